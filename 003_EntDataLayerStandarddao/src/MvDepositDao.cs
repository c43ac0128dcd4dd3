/*
 * Data access for MvDepositDto records: single-row insert, update, delete and fetch by deposit id,
 * plus queries by location, deposit date, business date and date range. The report-style methods
 * return a DataSet page instead of a DTO list. They take a current index, a block size, a sort
 * expression and a SortDirection, and hand back the full row count through the ref totalCount
 * argument, so callers must supply a variable to receive it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface MvDepositDao
    {
        void insertMvDepositDto(MvDepositDto mvDepositDto);
        void updateMvDepositDto(MvDepositDto mvDepositDto);
        void deleteMvDepositDto(int depId);
        /// <summary>
        /// Returns one deposit for a location id rather than a list.
        /// </summary>
        MvDepositDto getPreviousBusinessDayDeposit(string locId);

        MvDepositDto getMvDepositDto(int depId);
        /// <summary>
        /// The maximum sequence number is an int scoped to one location id.
        /// </summary>
        int getMaxSequenceNumber(string LocId);
        /// <summary>
        /// Takes a count of business days alongside the location id.
        /// </summary>
        List<MvDepositDto> getAdjustDiscardDepositList(string locId, int noOfBusDays);
        /// <summary>
        /// Takes a start and end date, a location id and a report-by option string.
        /// </summary>
        List<MvDepositDto> getDepositefinalabystartDateEndDateLocid(DateTime startDate, DateTime endDate, String locId, String reportByOption);
        List<MvDepositDto> getMvDepositListByDepositDtLocId(DateTime depositDt);
        MvDepositDto getMvDepositListByDepositDtoLocIdBusDate(DateTime busdate, string locId);
        DataSet getDepositDetailsForReprint(DateTime businessDate, DateTime depositDate, string locId, int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, ref int totalCount);
        /// <summary>
        /// Takes only a deposit date, with no location or business-date filter.
        /// </summary>
        List<MvDepositDto> getMvDepositListByDepositDt(DateTime depositDt);
        DataSet getMvDepositListByDepositDtForFeeCodeDistribution(DateTime depositDt, int CurrentIndex, int BlockSize, string SortExpression, SortDirection direction, ref int totalCount);
        DataSet getMvDepositListByDepositGroupByDtForFeeCodeDistribution(DateTime depositDt, int CurrentIndex, int BlockSize, string SortExpression, SortDirection direction, ref int totalCount);
        /// <summary>
        /// Report variant keyed by location id alone, with no business-day count.
        /// </summary>
        List<MvDepositDto> getAdjustDiscardDepositListForReport(String locId);
    }
}
