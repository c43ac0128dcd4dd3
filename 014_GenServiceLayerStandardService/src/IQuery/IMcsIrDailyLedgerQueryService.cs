/*
 * Declares two daily detail ledger reads for a run date: one takes a single location string, the
 * other a list of them.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsIrDailyLedgerQueryService
    {
        McsIrDailyDetailLedgerDto getMcsIrDailyDetailLedgerDto(DateTime rundate, string SrvcLocation);
        McsIrDailyDetailLedgerDto getMcsIrDailyDetailLocByCnty(DateTime rundate, List<string> SrvcLocation);
    }
}
