/*
 * Declares check storage: one insert that returns an int and two lookups that each return an array
 * of CheckDto.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Dto.OO.Vo;
using System.Transactions;

namespace PermitDataLayer.Dao
{
    public interface CheckDao
    {
        int insertCheck(CheckDto checkDto);
        CheckDto[] getCheckDetailForInquiry(int financialId);
        CheckDto[] getCheckDetailForMonthlyPaymentOdow(int accountno);
    }
}
