using System;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>The suspension batch's warning letter (016 SUSPRO1, run as its batch runner calls 019's API and from the BATCH PROCESS page), its lock letter (SUSPRO2) and its reprint.</summary>
    [Collection("IRP site")]
    public class SuspensionLetterTests : IClassFixture<PaidFleetVehicleTests.Counter>
    {
        private readonly IrpSite program;

        public SuspensionLetterTests(PaidFleetVehicleTests.Counter counter) { program = counter.Site; }

        /// <summary>An active fleet (the fleet page's status) of the customer given, billed with a tractor and left unpaid: supplement 0 invoiced.</summary>
        private void unpaid(int can) => unpaid(program, can);

        internal static void unpaid(IrpSite program, int can)
        {
            VehicleTests.Customer(program, can, "SUMMIT FREIGHT");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, can, "A");
            BillingTests.OnBilling(program, can, user);
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1XKAD49X0CJ" + can, "101"));
            user.Press("PROCEED");
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
        }

        /// <summary>The suspension batch's warnings (SUSPRO1) run for tomorrow as its batch runner calls 019's API, in the mode given; its answer.</summary>
        private string runBatch(string mode)
        {
            var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, "http://localhost:" + program.IrpPort
                + "/IRP/api/BatchProcesses/getSuspensionBatch?runDt=" + DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") + "&letterType=SUSPRO1&eleDelType=D&processMode=" + mode);
            request.Headers.Referrer = new Uri("http://localhost:" + program.IrpPort + "/");
            var answer = new System.Net.Http.HttpClient().SendAsync(request).Result;
            string body = answer.Content.ReadAsStringAsync().Result;
            Assert.True(answer.IsSuccessStatusCode, body);
            return body;
        }

        [Fact]
        public void An_unpaid_supplements_warning_letter_is_written_by_the_suspension_batch_and_reprinted()
        {
            unpaid(563031);
            Assert.Equal("I", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 563031 AND SUP_NBR = 0"));
            string invoice = program.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 563031 AND SUP_NBR = 0").ToString();
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 563031 AND SUP_NBR = 0").ToString();
            string month = program.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 563031 AND SUP_NBR = 0").ToString();

            // The batch runner's call the day after the invoice, in update mode: the warning letter of the unpaid invoice.
            string body = runBatch("U");
            Assert.True(System.Text.Json.JsonDocument.Parse(body).RootElement.GetProperty("SuccessFlag").GetBoolean(), body);
            Assert.Equal("WRNG", program.Scalar("SELECT LETTER_VARIABLE1 FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = 563031 AND SUP_NBR = 0 AND LETTER_TYPE = 'SUSPRO1' AND INVOICE_NBR = " + invoice));
            Assert.Equal(1508m, program.Scalar("SELECT TOTAL_AMT_DUE FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = 563031 AND SUP_NBR = 0"));   // the invoice's amount due

            // REPRINT SUSPENSION: the warning letter shown again.
            IrpSite.User user = program.SignIn();
            user.Menu("REPRINT SUSPENSION");
            user.Press("CMD_PROCEED_REPRINT_SUSPENSION", ("AccountNo", "563031"), ("FleetNbr", "1"), ("FltExpMonth", month), ("FltExpYear", year), ("SupNo", "0"),
                ("InvoiceNo", invoice), ("LetterType", "WRNG"), ("SuspensionProcessType", "SUSPRO1"), ("ElecDelType", "D"));
            Assert.Contains("The Suspension is shown.", user.Text);
            byte[] letter = user.Download("/IRP/General/ProcessRequest/FileReportDownload");
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(letter, 0, 4));
        }

        [Fact]
        public void The_suspension_batch_in_report_mode_writes_no_letter()
        {
            unpaid(563032);
            Assert.Equal("I", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 563032 AND SUP_NBR = 0"));
            string body = runBatch("R");
            Assert.True(System.Text.Json.JsonDocument.Parse(body).RootElement.GetProperty("TotalRecords").GetInt32() >= 1, body);   // the warning reported
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = 563032")));
        }

        /// <summary>BATCH PROCESS's SUSPENSION entry run for the day given as a user runs it: the entry chosen, then the letter type and mode (OPRMODE U, or the one given); until the run ends.</summary>
        private void fromThePage(string letterType, DateTime runDate) => fromThePage(program, letterType, runDate);

        internal static void fromThePage(IrpSite program, string letterType, DateTime runDate, string mode = "U")
        {
            int runs = Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'SUSPENSION' AND STATUS <> 'P'"));
            IrpSite.User user = program.SignIn();
            user.Menu("BATCH PROCESS");
            user.Press("SelectChanged", ("BatchProcess", "SUSPENSION"));
            Assert.Contains("SUSPRO2 - ACCOUNT LOCKED NOTICE", user.Text);
            Assert.Contains(letterType + " - ", user.Text);   // the letter type run is one the page offers
            Assert.Contains("U - UPDATE", user.Text);
            user.Press("Proceed", ("RunDate", runDate.ToString("MM/dd/yyyy")), ("SuspensionBatchProcess", letterType), ("ProcessMmode", mode), ("ElecDevType", "D"));
            Assert.Contains(user.Messages(), m => m.Contains("The batch process has been started."));
            for (int i = 0; i < 300 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'SUSPENSION' AND STATUS <> 'P'")) == runs; i++) System.Threading.Thread.Sleep(200);
        }

        [Fact]
        public void The_batch_pages_suspension_entry_writes_the_warning_letter()
        {
            unpaid(563033);
            fromThePage("SUSPRO1", DateTime.Today.AddDays(1));
            Assert.Equal("WRNG", program.Scalar("SELECT LETTER_VARIABLE1 FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = 563033 AND SUP_NBR = 0 AND LETTER_TYPE = 'SUSPRO1'"));
        }

        [Fact]
        public void The_lock_letter_follows_the_warning_letter_of_an_invoice_still_unpaid()
        {
            unpaid(563034);
            fromThePage("SUSPRO2", DateTime.Today.AddDays(2));   // no warning yet: no lock letter
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = 563034")));
            fromThePage("SUSPRO1", DateTime.Today.AddDays(1));
            Assert.NotEqual("Y", program.Scalar("SELECT MAX(AC_LOCK_F) FROM dbo.MCS_IR_CLIENT WHERE ACCOUNT_NBR = 563034"));
            fromThePage("SUSPRO2", DateTime.Today.AddDays(2));
            Assert.Equal("LOCK", program.Scalar("SELECT LETTER_VARIABLE1 FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = 563034 AND SUP_NBR = 0 AND LETTER_TYPE = 'SUSPRO2'"));
            Assert.Equal("Y", program.Scalar("SELECT MAX(AC_LOCK_F) FROM dbo.MCS_IR_CLIENT WHERE ACCOUNT_NBR = 563034"));   // the account locked
        }
    }
}
