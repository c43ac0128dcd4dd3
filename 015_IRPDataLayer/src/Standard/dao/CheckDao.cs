/*
 * Declares insert of a CheckDto, returning an int, and an array read by financial id.
 */
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface CheckDao
    {
        int insertCheck(CheckDto checkDto);
        CheckDto[] getCheckDetailForInquiry(int financialId);
    }

}
