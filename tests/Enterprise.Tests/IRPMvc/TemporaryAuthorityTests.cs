using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The temporary authority (TA). On the shipped day limits (019 Config.xml TANoOfDays 30,30) the billing page offers
    /// the TA, the paid supplement's credential assignment draws the TA number and prints the TA, TA INQUIRY lists and views it, and
    /// REPRINT TA prints it again.
    /// </summary>
    [Collection("IRP site")]
    public class TemporaryAuthorityTests : IClassFixture<TemporaryAuthorityTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;

        public TemporaryAuthorityTests(Counter counter) { program = counter.Site; }

        /// <summary>The customer's supplement billed with a tractor and its TA, paid in cash at 004's cart (as PaymentTests pays).</summary>
        internal static IrpSite.User paidWithTA(IrpSite program, int can, string vin)
        {
            VehicleTests.Customer(program, can, "TERRA FREIGHT");
            IrpSite.User user = BillingTests.OnBilling(program, can, PaymentTests.atTheCounter(program));
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor(vin, "101"));
            user.Press("PROCEED");
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            Assert.Contains("name=\"Chk30daysTear\"", user.Page);   // the TA offered
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"),
                ("Chk30daysTear", "true"), ("NoOfdaysTear", "30"));   // the TA ticked, its day count as the page's script fills it (TANoOfDays' first)
            user.Press("Continue", ("Chk30daysTear", "false"));   // the invoice's page: the box disabled (DisableProp), so only its hidden false is posted
            Assert.EndsWith("/IRP/PAYMENT/ProcessRequest/InitPayment", user.Address);
            Assert.Equal("Y 30", program.Scalar("SELECT TMP_AUTH_F + ' ' + CAST(TMP_AUTH_DAYS_NBR AS varchar(5)) FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0"));

            // Paid in cash at 004's cart (as PaymentTests pays): the credential assignment draws the vehicle's TA number and prints its TA.
            user.Press("InitPaymentProceed", ("ReceiptDate", IrpSite.Today));
            user.Press("InitpaymentConfirmProceed");
            Assert.EndsWith("/Enterprise/PaymentCollection/ProcessRequest/Payment_Collection", user.Address);   // pay now: the invoice put in the user's open cart, the cart page takes it on to the payment collection
            int invoice = Convert.ToInt32(program.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0"));
            string due = Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)).ToString("0.00");
            user.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", due), ("netAmountPaid", due), ("totalAmount", due), ("outPutModelSelect", "D"));
            user.Press("PAYMENT_CONFIRM");
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
            return user;
        }

        [Fact]
        public void A_supplement_billed_with_its_TA_is_paid_given_its_TA_number_and_the_TA_is_reprinted()
        {
            IrpSite.User user = paidWithTA(program, 500041, "1XKAD49X0CJ302411");
            const string registration = " FROM dbo.MCS_IR_REG R JOIN dbo.MCS_IR_VEH_SUP VS ON VS.REG_ID = R.REG_ID WHERE VS.ACCOUNT_NBR = 500041 AND VS.SUP_NBR = 0";
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500041 AND SUP_NBR = 0").ToString();
            Assert.Equal(year.Substring(2) + "000001", program.Scalar("SELECT R.TMP_AUTH_NBR" + registration));   // the TA number: the expiry year's last two digits, the sequence's first
            Assert.Equal(DateTime.Today, Convert.ToDateTime(program.Scalar("SELECT R.TMP_AUTH_EFF_DT" + registration)).Date);
            Assert.Equal(DateTime.Today.AddDays(29), Convert.ToDateTime(program.Scalar("SELECT R.TMP_AUTH_EXP_DT" + registration)).Date);   // 30 days, today counted

            // TA INQUIRY: the account's vehicles under a TA (the grid's data call), the row's link views it (TAInquiryView: none before, a 500).
            user.Menu("TA INQUIRY");
            user.Press("Proceed", ("AccountNbr", "500041"));
            string[] inquired = Newtonsoft.Json.Linq.JObject.Parse(user.Post("/IRP/Vehicle/FillTAInqGrid", ("AccountNo", "500041"), ("FleetNo", ""), ("FleetExpYear", ""), ("FleetExpMonth", ""), ("SupplementNo", ""),
                ("VIN", ""), ("UnitNo", ""), ("PlateNo", ""), ("TearNo", ""), ("sColumns", "ACCOUNT_NBR"), ("iSortCol_0", "0"), ("sSortDir_0", "asc")))["aaData"].Single().ToObject<string[]>();
            Assert.Equal(year.Substring(2) + "000001", inquired[9]);
            user.Get("/IRP/Vehicle/TAInquiry_View_Click?arguments=" + inquired[0]);
            Assert.Contains("TERRA FREIGHT", user.Text);
            Assert.Contains(year.Substring(2) + "000001", user.Text);

            // REPRINT TA: the paid supplement's TA (type REP, all its vehicles) generated again, displayed.
            string month = program.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500041 AND SUP_NBR = 0").ToString();
            user.Menu("REPRINT TEAR");
            user.Press("btn_Search", ("AccountNo", "500041"), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMonth", month), ("SupNbr", "0"));
            Assert.Empty(user.Messages());
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Post("/IRP/Reprint/FillTAGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "0"),
                ("sSortDir_0", "asc"), ("sColumns", "UNIT_NBR"), ("AccountNo", "500041"), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMonth", month), ("SupNbr", "0"),
                ("VinNbr", ""), ("plateNbr", ""), ("unitNbr", ""), ("TAType", "REP"), ("NoOfDays", ""), ("UserID", "True")))["aaData"].Single().ToObject<string[]>();   // the vehicle with its TA, as the page's grid asks
            Assert.Equal(new[] { "101", "1XKAD49X0CJ302411", "30" }, new[] { row[1], row[2], row[4] });
            user.Menu("REPRINT TEAR");
            user.Press("btn_Generate", ("AccountNo", "500041"), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMonth", month), ("SupNbr", "0"),
                ("SelectedTAType", "REP"), ("SelectedElectronicDelieveryType", "D"),
                ("reprintTAVM[0].isSelected", "true"), ("reprintTAVM[0].VIN", row[2]), ("reprintTAVM[0].SupNbr", row[6]));   // its row ticked
            Assert.Equal(new[] { "[I] The Temporary Authority is shown." }, user.Messages());
            byte[] ta = user.Download("/IRP/General/ProcessRequest/FileReportDownload");
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(ta, 0, 4));
        }

        [Fact]
        public void The_TA_report_of_the_day_lists_the_vehicle_paid_with_its_TA()
        {
            IrpSite.User user = paidWithTA(program, 500043, "1XKAD49X0CJ302413");
            user.Menu("TA REPORT");
            user.Press("Proceed", ("FromDt", IrpSite.Today), ("ToDt", IrpSite.Today), ("ReportType", "P"));
            Assert.Contains("[I] The TEAR Report is shown.", user.Messages());
            string report = LedgerReportTests.PdfText(user.Download("/IRP/General/ProcessRequest/FileReportDownload"));
            // The paid supplement's vehicle: account, fleet, the TA's issue and expiry (30 days, today counted), its VIN.
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500043 AND SUP_NBR = 0").ToString();
            Assert.Contains(year + "001", report);
            Assert.Contains("000C" + DateTime.Today.AddDays(29).ToString("MM/dd/yyyy") + IrpSite.Today, report);
            Assert.Contains("1XKAD49X0CJ302413", report);
            Assert.Contains("TOTALPAIDTAs:", report);
        }

        [Fact]
        public void The_TA_ticked_without_its_day_count_is_refused()
        {
            VehicleTests.Customer(program, 500042, "TERRA FREIGHT");
            IrpSite.User user = BillingTests.OnBilling(program, 500042);
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"),
                ("Chk30daysTear", "true"), ("NoOfdaysTear", ""));
            Assert.Contains("No. of Days is required for the temporary authority.", user.Text);
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"),
                ("Chk30daysTear", "true"), ("NoOfdaysTear", "0"));
            Assert.Contains("No. of Days must be greater than zero.", user.Text);   // IRPVEH310
            Assert.NotEqual("I", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500042 AND SUP_NBR = 0"));   // not invoiced
        }
    }
}
