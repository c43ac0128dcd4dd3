/*
 * Declares monthly invoice storage and queries for ODMonthlyBillingDto. A single invoice is
 * fetched by account and invoice number or by account, year, month and sequence number, and
 * getNewSeqNbrForMonthlyInv supplies an int sequence per account. Batch lookups by invoice year
 * and month return arrays, some narrowed to one account. The inquiry returns a paged DataSet with
 * a matching count method.
 */
using GenUtil.Dto.OO;
using System.Data;
using System.Web.UI.WebControls;

namespace PermitDataLayer.Dao
{
    public interface ODMonthlyBillingDao
    {
        void insertMonthlyInv(ODMonthlyBillingDto odMonthlyInvDto);
        /// <summary>
        /// Takes the account number, so the returned sequence belongs to that account.
        /// </summary>
        int getNewSeqNbrForMonthlyInv(int accountNo);
        ODMonthlyBillingDto getMonthlyInvDetails(int accountNbr, int invoiceNbr);

        /// <summary>
        /// Year and month only, so the array covers every account for that period.
        /// </summary>
        ODMonthlyBillingDto[] getMonthlyInv(int invoiceCCYY, int invoiceMM);
        ODMonthlyBillingDto[] getMonthlyInvDetAccountWise(int accountNbr, int invoiceCCYY, int invoiceMM);

        /// <summary>
        /// Returns an int, while insertMonthlyInv is void.
        /// </summary>
        int updateMonthlyInvoice(ODMonthlyBillingDto oDMonthlyBillingDto);
        /// <summary>
        /// Delete and single-record get share the four-part key of account, invoice year, month and
        /// sequence number.
        /// </summary>
        void deleteOdowMonthlyInvoice(int accountno, int invoiceyear, int invoicemm, int seqno);
        ODMonthlyBillingDto getMonthlyBillingSingleRecord(int accountno, int invoiceyear, int invoicemm, int seqno);
        ODMonthlyBillingDto[] getMonthlyInvAccountnoWise(int invoiceCCYY, int invoiceMM, int accountno);
        /// <summary>
        /// Paged and sorted; ODMonthlyBillingInquiryDSForCount takes the same panid, year and
        /// month.
        /// </summary>
        DataSet ODMonthlyBillingInquiryDS(int panid, int invoiceyear, int invoicemonth, string sortexpression, SortDirection direction, int pagesize, int pageindex);

        int ODMonthlyBillingInquiryDSForCount(int panid,int invoiceyear,int invoicemonth);

        /// <summary>
        /// Same argument order as getMonthlyInvAccountnoWise (year, month, then account), returning
        /// an array.
        /// </summary>
        ODMonthlyBillingDto[] getMonthlyPaidAccountnoWise(int invoiceCCYY, int invoiceMM, int accountno);
      
    }
}
