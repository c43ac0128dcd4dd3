using System;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The approved refunds batch (API/ENTBatchProcess/executeApprovedRefundsBatchProcess) on a refund the escrow
    /// refund and refund approval jobs wrote: run in update mode for the office, the approved refund's notice
    /// written and the refund marked paid (PYD), found so by the refund inquiry; run for an office that does not exist, refused.
    /// </summary>
    public class RefundBatchTests
    {
        [Fact]
        public void The_approved_refunds_batch_marks_the_days_approved_refund_paid_and_an_unknown_office_is_refused()
        {
            using var program = new CashierProgram(permitService: true);
            CashierProgram.Cashier clerk = EscrowRefundTests.escrow(program);
            EscrowRefundTests.refund(clerk, "100.00");
            string refund = program.Scalar("SELECT MAX(REFUND_TRANS) FROM dbo.MCS_REFUND_TRANS WHERE REFUND_STATUS_IND = 'PEN'").ToString();
            clerk.Menu("REFUND_APPROVAL");
            clerk.Press("PROCEED", ("ApplicationType", "I"), ("RefundStatus", "PEN"), ("AccountNo", "500001"));
            clerk.Press("REFUNDUPDATE", ("RefundGridRows[0].AccountNo", "500001"), ("RefundGridRows[0].RefundTransNo", refund), ("RefundGridRows[0].RefundStatus", "APP"), ("RefundGridRows[0].ReasonCode", "PREPAID"));
            clerk.Press("PROCEED");
            Assert.Equal("APP", program.Scalar("SELECT REFUND_STATUS_IND FROM dbo.MCS_REFUND_TRANS WHERE REFUND_TRANS = " + refund));

            string today = DateTime.Today.ToString("yyyy-MM-dd");
            var scheduler = new CashierProgram.Cashier(program);            // the batch is started as its scheduler starts it, in no user's session (it takes its session over as BATCHPROC)
            JsonElement run = JsonDocument.Parse(scheduler.Get("/API/ENTBatchProcess/executeApprovedRefundsBatchProcess?runDate=" + today + "&operationMode=U&officeId=HQ")).RootElement;
            Assert.True(run.GetProperty("SuccessFlag").GetBoolean(), run.ToString());
            Assert.Equal(1, run.GetProperty("TotalRecords").GetInt32());
            Assert.Equal("PYD", program.Scalar("SELECT REFUND_STATUS_IND FROM dbo.MCS_REFUND_TRANS WHERE REFUND_TRANS = " + refund));

            clerk.Menu("REFUND_INQUIRY");                                   // the refund inquiry finds it paid
            clerk.Press("cbConfirmReturn", ("ApplicationType", "I"), ("AccountNo", "500001"));
            Assert.Contains("id=\"gvRefundInquiry\"", clerk.Page);          // its grid, whose rows the page's script asks for with the search it shows
            string rows = clerk.Post("/Refund/RefundInquiryFetchRecordsForInquiry", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"), ("StartRecordNo", "0"),
                ("AppType", clerk.Field("ApplicationType")), ("RefStuts", clerk.Field("RefundStatus")), ("AccountNo", clerk.Field("AccountNo")), ("InvoiceNbrs", clerk.Field("InvoiceNbr")),
                ("RefundAmt", clerk.Field("RefundAmount")), ("RefundAmtCad", clerk.Field("RefundAmountCad")), ("FromDate", clerk.Field("StatusFromDate")), ("ToDate", clerk.Field("StatusToDate")),
                ("CaseNbr", clerk.Field("CaseNbr")), ("sColumns", "CAN"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"));
            string[] row = JsonDocument.Parse(rows).RootElement.GetProperty("aaData").EnumerateArray().Single().EnumerateArray().Select(c => c.GetString()).ToArray();
            Assert.Equal(("500001", "$100.00", "PYD - PAID"), (row[0], row[6], row[7]));

            JsonElement refused = JsonDocument.Parse(scheduler.Get("/API/ENTBatchProcess/executeApprovedRefundsBatchProcess?runDate=" + today + "&operationMode=U&officeId=ZZ")).RootElement;
            Assert.False(refused.GetProperty("SuccessFlag").GetBoolean());
            Assert.Contains("Office Id", refused.GetProperty("MessageToUser").GetString());
        }
    }
}
