/*
 * Declares deposit track records keyed by an int, with insert, get and delete, plus lookups by
 * financial transaction that return one DepositTrackDto or an array.
 */
using System;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Dto.OO.Vo;
using System.Transactions;

namespace PermitDataLayer.Dao
{
    public interface DepositTrackDao
    {
        int insert(DepositTrackDto depositTrackDto);
        DepositTrackDto get(int intNbr);
        Boolean delete(int intNbr);
        /// <summary>
        /// Takes an actionInd string with the int, unlike the other financial transaction lookups.
        /// </summary>
        DepositTrackDto getDepositTrackForFinancialTrans(int intNbr, String actionInd);
        int getNewDepositTrackUId();
        DepositTrackDto getDepositTrackDtoForFinancialTrans(int financialTrans);
        DepositTrackDto[] getAllDepositTrackforFinancialTrans(int financialTransId);
    }
}
