/*
 * Insert, update, delete and fetch for MvDepositPayTypeHistDto history rows, each identified by
 * deposit id, pay type and uid together.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface MvDepositPayTypeHistDao
    {
        void insertMvDepositPayTypeHistDto(MvDepositPayTypeHistDto mvDepositPayTypeHistDto);
        MvDepositPayTypeHistDto getMvDepositPayTypeHistDto(int depId, string payType, int uid);
        void updateMvDepositPayTypeHistDto(MvDepositPayTypeHistDto mvDepositPayTypeHistDto);
        void deleteMvDepositPayTypeHistDto(int depId, string payType, int uid);
    }
}
