/*
 * Declares monthly invoice operations. Invoices are inserted, read one at a time, or read as
 * arrays by year and month, optionally narrowed by account. Another call builds monthly permit
 * entries for a session, and a paged inquiry comes with a count.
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
    public interface ODMonthlyBillingService
    {
        void insertMonthlyInv(ODMonthlyBillingDto odMonthlyInvDto);

        ODMonthlyBillingDto getMonthlyInvDetails(int accountNbr, int invoiceNbr);

        /// <summary>
        /// invoiceCCYY together with invoiceMM selects the period, and the array return allows any
        /// number of matches.
        /// </summary>
        ODMonthlyBillingDto[] getMonthlyInv(int invoiceCCYY, int invoiceMM);

        ODMonthlyBillingDto[] getMonthlyInvDetAccountWise(int accountNbr, int invoiceCCYY, int invoiceMM);

        ODMonthlyBillingDto getMonthlyBillingSingleRecord(int accountno, int invoiceyear, int invoicemm, int seqno);

        /// <summary>
        /// Returns void despite its name, so it gives nothing back to the caller directly.
        /// </summary>
        void getMonthlyPermitEntry(SessionContext context);

        /// <summary>
        /// Takes the same three ints as getMonthlyInvDetAccountWise in a different order, with year
        /// and month first and the account last. Swapped arguments still compile.
        /// </summary>
        ODMonthlyBillingDto[] getMonthlyInvAccountnoWise(int invoiceCCYY, int invoiceMM, int accountno);

        /// <summary>
        /// Adds permitMm to the usual inquiry filters. qType and isFirstTime appear only here, not
        /// in the count method.
        /// </summary>
        DataSet ODMonthlyBillingInquiryDS(int pageindex, int pagesize, string sortexpression, SortDirection direction, int can,
           int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr,
           string titlenbr, string qType, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount,
           bool isFirstTime, bool viewallrecordinQueue, List<string> availableQTypes,short permitMm);

        int ODMonthlyBillingInquiryDSForCount(int can, int tin,
            int usdot, string accname, short suppno, string dba, string Vinid, string platenbr,
            string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes,short permtiMm);

        /// <summary>
        /// Uses the same argument order as getMonthlyInvAccountnoWise: year, month, then account.
        /// </summary>
        ODMonthlyBillingDto[] getMonthlyPaidAccountnoWise(int invoiceCCYY, int invoiceMM, int accountno);
    }
}
