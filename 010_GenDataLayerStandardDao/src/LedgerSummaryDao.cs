/*
 * Declares three report fetches that each take a date range and return a list of
 * LedgerSummaryDtoVO. They differ in the extra filters each one accepts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Util.IRP;
using Utility.Standard.Dto.IRP;

namespace GenDataLayer.Standard.Dao
{
    public interface LedgerSummaryDao
    {
        List<LedgerSummaryDtoVO> getAllsupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, String UserID, String officeID, bool isSuperRole, bool isSummary, string ledgerReportOption);
        List<LedgerSummaryDtoVO> getAllTransactionforLedgerReportForFuelTax(DateTime fromDate, DateTime toDate, String UserID, String officeID, string ledgerReportOption);
        /// <summary>
        /// officeId comes before userId here, the reverse of the two methods above; both are
        /// strings, so swapped arguments still compile.
        /// </summary>
        List<LedgerSummaryDtoVO> getAllsuppForLedgerWebSummary(DateTime fromDate, DateTime toDate, String officeId, String userId, DateTime paymentDate, string webReportType);
    }
}
