/*
 * Create, read, update and delete for MvDepHistDto records, each row addressed by a deposit id and
 * a uid together.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface MvDepHistDao
    {
        void insertMvDepHistDto(MvDepHistDto mvDepHistDto);
        MvDepHistDto getMvDepHistDto(int depId, int uid);
        void updateMvDepHistDto(MvDepHistDto mvDepHistDto);
        void deleteMvDepHistDto(int depId, int uid);
    }
}
