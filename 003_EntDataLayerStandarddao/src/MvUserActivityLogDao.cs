/*
 * Create, read, update and delete for MvUserActivityLogDto rows keyed by a long uid, plus one
 * ledger report query.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

namespace EntDataLayer.Standard.Dao
{
    public interface MvUserActivityLogDao
    {
        void insertMvUserActivityLogDto(MvUserActivityLogDto mvUserActivityLogDto);
        MvUserActivityLogDto getMvUserActivityLogDto(long uid);
        void updateMvUserActivityLogDto(MvUserActivityLogDto mvUserActivityLogDto);
        void deleteMvUserActivityLogDto(long uid);
        /// <summary>
        /// Takes a from/to range and a payment date, user and office id strings, super-role and
        /// summary flags, and a report option string, and returns LedgerSummaryDtoVO rows.
        /// </summary>
        List<LedgerSummaryDtoVO> getAllsupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, String UserID, String officeID, Boolean isSuperRole, Boolean isSummary, string ledgerReportOption);
    }
}
