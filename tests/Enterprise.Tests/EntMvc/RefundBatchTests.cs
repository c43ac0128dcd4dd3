using System;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Issue 31, the approved refunds batch (API/ENTBatchProcess/executeApprovedRefundsBatchProcess) on a refund the escrow
    /// refund and refund approval jobs (issue 28) wrote: run in update mode for the office, the approved refund's notice
    /// written and the refund marked paid (PYD), found so by the refund inquiry; run for an office that does not exist, refused.
    /// </summary>
    public class RefundBatchTests
    {
        [Fact]
        public void The_approved_refunds_batch_marks_the_days_approved_refund_paid_and_an_unknown_office_is_refused()
        {
            using var program = new CashierProgram();
            CashierProgram.Cashier clerk = EscrowRefundTests.escrow(program);
            EscrowRefundTests.refund(clerk, "100.00");
            string refund = program.Scalar("SELECT MAX(REFUND_TRANS) FROM dbo.MCS_REFUND_TRANS WHERE REFUND_STATUS_IND = 'PEN'").ToString();
            clerk.Menu("REFUND_APPROVAL");
            clerk.Press("PROCEED", ("ApplicationType", "I"), ("RefundStatus", "PEN"), ("AccountNo", "500001"));
            clerk.Press("REFUNDUPDATE", ("RefundGridRows[0].AccountNo", "500001"), ("RefundGridRows[0].RefundTransNo", refund), ("RefundGridRows[0].RefundStatus", "APP"), ("RefundGridRows[0].ReasonCode", "PREPAID"));
            clerk.Press("PROCEED");
            Assert.Equal("APP", program.Scalar("SELECT REFUND_STATUS_IND FROM dbo.MCS_REFUND_TRANS WHERE REFUND_TRANS = " + refund));

            string today = DateTime.Today.ToString("yyyy-MM-dd");
            JsonElement run = JsonDocument.Parse(clerk.Get("/API/ENTBatchProcess/executeApprovedRefundsBatchProcess?runDate=" + today + "&operationMode=U&officeId=HQ")).RootElement;
            Assert.True(run.GetProperty("SuccessFlag").GetBoolean(), run.ToString());
            Assert.Equal(1, run.GetProperty("TotalRecords").GetInt32());
            Assert.Equal("PYD", program.Scalar("SELECT REFUND_STATUS_IND FROM dbo.MCS_REFUND_TRANS WHERE REFUND_TRANS = " + refund));

            clerk.Menu("REFUND_INQUIRY");                                   // the refund inquiry (issue 28) finds it paid
            clerk.Press("PROCEED", ("AccountNo", "500001"));
            string rows = clerk.Post("/Refund/RefundInquiryFetchRecordsForInquiry", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"), ("StartRecordNo", "0"),
                ("AppType", "I"), ("RefStuts", ""), ("AccountNo", "500001"), ("InvoiceNbrs", ""), ("RefundAmt", ""), ("RefundAmtCad", ""), ("FromDate", ""), ("ToDate", ""), ("CaseNbr", ""),
                ("sColumns", "CAN"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"));
            string[] row = JsonDocument.Parse(rows).RootElement.GetProperty("aaData").EnumerateArray().Single().EnumerateArray().Select(c => c.GetString()).ToArray();
            Assert.Equal(("500001", "$100.00", "PYD - PAID"), (row[0], row[6], row[7]));

            JsonElement refused = JsonDocument.Parse(clerk.Get("/API/ENTBatchProcess/executeApprovedRefundsBatchProcess?runDate=" + today + "&operationMode=U&officeId=ZZ")).RootElement;
            Assert.False(refused.GetProperty("SuccessFlag").GetBoolean());
            Assert.Contains("Office Id", refused.GetProperty("MessageToUser").GetString());
        }
    }
}
