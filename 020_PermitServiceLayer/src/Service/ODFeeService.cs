/*
 * Declares fee operations. Fees are calculated for a session, base jurisdiction and effective
 * date, and a rate can be read by fee type. ODFeeDto records can be maintained, along with their
 * service effective and expiry dates. Paged add and update views each have a count method.
 */
#region

using GenUtil.Dto.OO;
using GenUtil.Util;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;

#endregion

namespace PermitServiceLayer.Service
{
    public interface ODFeeService
    {
        /// <summary>
        /// Returns an array, so one call can yield zero, one or several fees for the jurisdiction
        /// and date.
        /// </summary>
        ODFeeDto[] calculateFee(SessionContext irpSessionContext, string baseJuris, System.DateTime effDate);

        /// <summary>
        /// The rate is a double chosen by fee type, base jurisdiction and effective date together.
        /// </summary>
        double getFeeRate(string feeType, string baseJuris, System.DateTime effDt);

        List<ODFeeDto> getRecordsByFeeType(string feetype, string baseJuris);

        void insert(ODFeeDto mcsSrvcFeeDto);

        void delete(ODFeeDto mcsSrvcFeeDto);
        /// <summary>
        /// Adds lastUpdTs to getRecordsByFeeType's fee type and jurisdiction keys.
        /// </summary>
        List<ODFeeDto> getRecordsByFeeTypeForUpdate(string feetype, string baseJuris, System.DateTime lastUpdTs);
        void update(ODFeeDto odFeeDto);
        /// <summary>
        /// Each date change takes the existing ODFeeDto plus the new date as a separate argument,
        /// so both values are on hand during the call.
        /// </summary>
        void updateSrvEffectiveDate(ODFeeDto odFeeDto, System.DateTime newSrvcEffDt);
        void updateSrvExpiryDate(ODFeeDto odFeeDto, System.DateTime newSrvcExpDt);
        /// <summary>
        /// The add and update DataSet methods share one parameter list. Both take unitNbr and
        /// qtype, which the count methods lack, and the count methods take titlenbr instead.
        /// </summary>
        DataSet getDSRecordsByFeeTypeForAdd(int CurrentIndex, int BlockSize, string SortExpression,
            SortDirection SortDirection, int can, int tin,
            int usdot, string accname, short suppno, string dba,
            string Vinid, string platenbr,  string unitNbr,string qtype, string vehstatus,
            int invoiceno, out bool isTimeOut, ref int TotalRecordCount, bool isFirstTime, bool viewallrecord, List<string> availableQtypes);

        DataSet getDSRecordsByFeeTypeForUpdate(int CurrentIndex, int BlockSize, string SortExpression,
            SortDirection SortDirection, int can, int tin,
            int usdot, string accname, short suppno, string dba,
            string Vinid, string platenbr, string unitNbr, string qtype, string vehstatus,
            int invoiceno, out bool isTimeOut, ref int TotalRecordCount, bool isFirstTime,bool viewallrecord, List<string> availableQtypes);

        /// <summary>
        /// Counts rows for the add view. The update view's count method below takes the same
        /// parameters.
        /// </summary>
        int getDSRecordCountByFeeTypeForAdd(int can, int tin,
            int usdot, string accname, short suppno, string dba, string Vinid,
            string platenbr, string titlenbr, string vehstatus, int invoiceno, bool viewallrecord, List<string> availableQtypes);
        int getDSRecordCountByFeeTypeForUpdate(int can, int tin,
            int usdot, string accname, short suppno, string dba, string Vinid,
            string platenbr, string titlenbr, string vehstatus, int invoiceno,bool viewallrecord, List<string> availableQtypes);
    }
}
