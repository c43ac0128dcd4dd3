/*
 * Declares bond records and their history. A bond can be read, inserted or updated, and history
 * entries can be derived and stored. An int sequence call serves history, and a paged inquiry
 * comes with a matching count.
 */
#region

using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;

#endregion

namespace PermitServiceLayer.Service
{
    public interface ODBondService
    {
        ODBondDto getBondDetails(int accno);
        /// <summary>
        /// insertBondDetails, insertBondHistoryDetails and updateBondDetails return bool rather
        /// than void, so callers can test the result.
        /// </summary>
        bool insertBondDetails(ODBondDto odBondDto);
        /// <summary>
        /// Produces an ODBondHistoryDto from an ODBondDto, in the form insertBondHistoryDetails
        /// accepts.
        /// </summary>
        ODBondHistoryDto getBondHistoryDto(ODBondDto odBondDto);
        bool insertBondHistoryDetails(ODBondHistoryDto odBondHistoryDto);
        bool updateBondDetails(ODBondDto odBondDto);


        int getBondDtoCountForInquiry(int can, int tin,
            int usdot, int accountno, int invoiceno, string accname, short suppno, string dba,
            System.DateTime fromDate, System.DateTime toDate, string bondStatus);

        /// <summary>
        /// Repeats getBondDtoCountForInquiry's filters, including the fromDate to toDate range and
        /// bondStatus, and adds paging. isTimeOut is out, and TotalRecordCount is ref.
        /// </summary>
        DataSet getDsBondDtosForInquiry(int CurrentIndex, int BlockSize, string SortExpression,
            SortDirection SortDirection, int can, int tin,
            int usdot, int accountno, int invoiceno, string accname, short suppno, string dba,
            System.DateTime fromDate, System.DateTime toDate, string bondStatus, out bool isTimeOut,
            ref int TotalRecordCount, bool isFirstTime);

        int ExecuteBondHistorySEQ();
        ODBondHistoryDto GetBondHistory(int accno);
    }
}
