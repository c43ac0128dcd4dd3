/*
 * Declares insert and update for daily detail ledger records, and a delete keyed on a run date and
 * a service location.
 */
using System;
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsIrDailyLedgerCommandService
    {
        void insertDailyDetailLedger(McsIrDailyDetailLedgerDto mcsIrDailyDetailLedgerDto);
        void updateDailyDetailLedger(McsIrDailyDetailLedgerDto mcsIrDailyDetailLedgerDto);
        void deleteDailyDetailLedger(DateTime rundate,string SrvcLocation);
    }
}
