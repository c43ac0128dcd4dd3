/*
 * Declares insurance lookups by policy number, by account with policy and type, or by account and
 * type. It also declares insert, update, and a paged inquiry with a count.
 */
#region

using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;

#endregion

namespace PermitServiceLayer.Service
{
    public interface ODInsuranceService
    {
        ODInsuranceDto getPolicyNo(string policyno);

        /// <summary>
        /// The overload with insType returns one ODInsuranceDto. The two-argument form below
        /// returns an array, so several records can match one account and policy.
        /// </summary>
        ODInsuranceDto getInsuranceInfo(int accountno, string policyno, string insType);

        void UpdateInsuranceDetails(ODInsuranceDto NewInsuranceDto);

        ODInsuranceDto[] getInsuranceInfo(int accountno, string policyno);

        /// <summary>
        /// Takes qType and isFirstTime, which getDsDtosForInsuranceCountInquiry lacks. isTimeOut is
        /// out, and totalCount is ref.
        /// </summary>
        DataSet getDsDtosForInsuranceInquiry(int pageindex,
            int pagesize, string sortexpression, SortDirection direction, int can, int tin,
            int usdot, string accname, short suppno, string dba, string Vinid, string platenbr,
            string titlenbr, string qType, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount,
            bool isFirstTime, bool viewallrecordsinQueue, List<string> availableQTypes);

        int getDsDtosForInsuranceCountInquiry(int can, int tin,
            int usdot, string accname, short suppno, string dba, string Vinid, string platenbr,
            string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes);

        void insertInsurance(GenUtil.Dto.OO.ODInsuranceDto oDInsuranceDto);
        ODInsuranceDto getInsuranceDetail(int accountno, string insType);
    }
}
