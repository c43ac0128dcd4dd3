/*
 * Declares bond storage and inquiry for ODBondDto and ODBondHistoryDto, keyed by account number.
 * Inserts and the update return a bool rather than void. Inquiries filter by a from/to DateTime
 * range and a bond status.
 */
using GenUtil.Dto.OO;
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace PermitDataLayer.Dao
{
    public interface ODBondDao
    {
        ODBondDto getBondDetails(int accno);
        bool insertBondDetails(ODBondDto odBondDto);
        bool insertBondHistoryDetails(ODBondHistoryDto odBondHistoryDto);
        bool updateBondDetails(ODBondDto odBondDto);
        /// <summary>
        /// The count method takes the same date range and status as the paged DataSet below, which
        /// adds sort and page arguments.
        /// </summary>
        int getBondDtoCountForInquiry(DateTime fromDate,DateTime toDate,string bondStatus);
        DataSet getDsBondDtosForInquiry(DateTime fromDate, DateTime toDate ,string bondStatus,string sortexpression, SortDirection direction, int pagesize, int pageindex);
        /// <summary>
        /// An int getter with no arguments, used alongside insertBondHistoryDetails and
        /// GetBondHistory for history records.
        /// </summary>
        int ExecuteBondHistorySEQ();
        ODBondHistoryDto GetBondHistory(int accno);
    }
}
