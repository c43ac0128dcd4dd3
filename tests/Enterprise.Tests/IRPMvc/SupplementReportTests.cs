using System;
using System.IO;
using System.Linq;
using System.Threading;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The report search's supplement, payment and TA reports (REPORTS card) on accounts made once through the pages:
    /// A and B billed with a TA and paid at the counter (the TA issued), their payments cancelled (CANCEL PAYMENT: invoiced again);
    /// C and D paid at the counter, the browser closed before 019's credential assignment (paid, not completed); E and F paid,
    /// then an added vehicle billed and not paid.
    /// </summary>
    [Collection("IRP site")]
    public class SupplementReportTests : IClassFixture<SupplementReportTests.Accounts>
    {
        public sealed class Accounts : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public const int A = 599101, B = 599102, C = 599103, D = 599104, E = 599105, F = 599106;
            public readonly string Year, Month;

            public Accounts()
            {
                foreach (int can in new[] { A, B }) TemporaryAuthorityTests.paidWithTA(Site, can, "1XKAD49X0CJ" + can);
                foreach (int can in new[] { C, D })
                {
                    VehicleTests.Customer(Site, can, "PENDING LINES");
                    IrpSite.User clerk = PaymentTests.InTheCart(Site, out int invoice, can, "1XKAD49X0CJ" + can);
                    string due = PaymentTests.ToPaymentCollection(Site, clerk, invoice, can, "PENDING LINES");
                    clerk.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", due), ("netAmountPaid", due), ("totalAmount", due), ("outPutModelSelect", "D"));
                    clerk.StayOnRedirect = true;   // the payment confirmed, the hand-on to 019's credential assignment not followed
                    clerk.Press("PAYMENT_CONFIRM");
                }
                foreach (int can in new[] { E, F })
                {
                    IrpSite.User clerk = PaidFleetVehicleTests.onPaidFleet(Site, can, "1XKAD49X0CJ" + can, "ADD VEHICLE");
                    clerk.Press("Proceed", VehicleTests.tractor("1XKAD49X0CK" + can, "102"));
                    clerk.Press("PROCEED");
                    clerk.Get("/IRP/BILLING/ProcessRequest/BILLING");
                    clerk.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
                    clerk.Press("Continue", ("Chk30daysTear", "false"));
                }
                // A's and B's payments cancelled as PaymentTests cancels one: sent to RMS, the drawer closed, the supervisor's cancel.
                IrpSite.User user = Site.SignIn();
                user.Menu("BATCH PROCESS");
                user.Press("Proceed", ("BatchProcess", "RMS_BATCH_PROCESS"), ("ProcessDate", IrpSite.Today));
                for (int i = 0; i < 300 && Convert.ToInt32(Site.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'RMS_BATCH_PROCESS' AND STATUS <> 'P'")) == 0; i++) Thread.Sleep(200);
                PaymentTests.DrawerClosed(Site, Site.Scalar("SELECT CASH_DR_ID FROM dbo.MV_CASH_DR WHERE USER_ID = 'ADMIN' AND DR_STAT <> 'C'").ToString());
                Year = Site.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + A).ToString();
                Month = Site.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + A).ToString();
                var supervisor = new IrpSite.User(Site);
                supervisor.Get("/Enterprise/");
                supervisor.Press("Login", ("UserName", "SUPER"), ("Password", "Super#2000"));
                supervisor.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12");
                foreach (int can in new[] { A, B })
                {
                    supervisor.Menu("CANCEL PAYMENT");
                    string[] row = Newtonsoft.Json.Linq.JObject.Parse(supervisor.Post("/IRP/Supplement/getCancelPaymentSearchList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"),
                        ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("sColumns", "SUP_NBR"), ("AccountNo", can.ToString()), ("FleetNo", "1"), ("FleetExpYear", Year), ("CMVFleetType", "")))["aaData"].Single().ToObject<string[]>();
                    supervisor.Menu("CANCEL PAYMENT");
                    supervisor.Press("PROCEED", ("AccountNo", can.ToString()), ("FleetNbr", "1"), ("FltExpYear", Year));
                    supervisor.Press("SELECT", ("grid_argument", row[1] + "#" + row[4] + "#" + row[5] + "#" + row[6]));
                    supervisor.Press("InitPaymentCancel");
                }
                Assert.Equal("AAC I,AAC I,AAC P,AAC P,AAC C,AVE I,AAC C,AVE I", Site.Scalar("SELECT STRING_AGG(SUP_TYPE_IND + ' ' + SUP_STAT_IND, ',') WITHIN GROUP (ORDER BY ACCOUNT_NBR, SUP_NBR) FROM dbo.MCS_IR_SUP"));
            }

            public void Dispose() => Site.Dispose();
        }

        private readonly Accounts accounts;

        public SupplementReportTests(Accounts accounts) { this.accounts = accounts; }

        /// <summary>The report's item from 019's menu, Proceed with the fields given.</summary>
        private IrpSite.User report(string item, params (string, string)[] fields)
        {
            IrpSite.User user = accounts.Site.SignIn();
            user.Menu(item);
            user.Press("Proceed", fields);
            return user;
        }

        private static string pdf(IrpSite.User user) => LedgerReportTests.PdfText(user.Download("/IRP/General/ProcessRequest/FileReportDownload"));

        /// <summary>The first sheet of an Excel workbook the page offers, a line a row, its cells joined by '|'.</summary>
        private static string workbook(IrpSite.User user, string path = "/IRP/General/ProcessRequest/FileReportDownload?getFile=Y")
        {
            var sheet = new HSSFWorkbook(new MemoryStream(user.Download(path))).GetSheetAt(0);
            return string.Join("\n", Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null).Select(r => string.Join("|", r.Cells.Select(c => c.ToString()))));
        }

        [Fact]
        public void The_supplement_report_lists_the_added_vehicles_not_paid_and_the_supplements_paid_not_completed()
        {
            IrpSite.User user = report("SUPPLEMENT_REPORT", ("Year", accounts.Year), ("Month", accounts.Month), ("SupplementType", "N"), ("ElecDevType", "X"));
            Assert.Contains("[I] The Supplement Not Paid is shown.", user.Messages());
            string book = workbook(user);
            Assert.Contains("|" + Accounts.E + "|001|001|ADD VEHICLE|", book);
            Assert.Contains("|" + Accounts.F + "|001|001|ADD VEHICLE|", book);
            Assert.DoesNotContain("|" + Accounts.A + "|", book);   // an original (NEW REGISTRANT) is no supplement of this report

            string shown = pdf(report("SUPPLEMENT_REPORT", ("Year", accounts.Year), ("Month", accounts.Month), ("SupplementType", "P")));   // the page's first delivery type: display
            Assert.Contains("001000PENDINGLINESNEWREGISTRANT" + accounts.Month.PadLeft(2, '0') + Accounts.C + "1,519.00", shown);   // fleet, supplement, name, type, month, account, amount
            Assert.DoesNotContain("ADDVEHICLE", shown);
        }

        [Fact]
        public void The_supplement_tracking_report_counts_the_days_supplements_by_type_and_status()
        {
            IrpSite.User user = report("SUPPLEMENT_TRACKING", ("FromDate", IrpSite.Today), ("ToDate", IrpSite.Today));   // all fleet types, displayed
            Assert.Contains("[I] The Supplement Tracking Report is shown.", user.Messages());   // was a 500: no supplement type had its name
            string shown = pdf(user);
            Assert.Contains("NEWACCOUNT022206", shown);   // opened 0, invoiced 2 (A, B), paid 2 (C, D), completed 2 (E, F), remitted 0, total 6
            Assert.Contains("ADDVEHICLE020002", shown);
            Assert.Contains("NEWACCOUNT000000", pdf(report("SUPPLEMENT_TRACKING", ("FromDate", IrpSite.Today), ("ToDate", IrpSite.Today), ("CMVFleetType", "PVT"))));
        }

        [Fact]
        public void The_supplements_keyed_report_lists_each_supplement_made_in_the_period_by_its_user()
        {
            IrpSite.User user = report("SUPPLEMENT_KEYED", ("StartDate", IrpSite.Today), ("EndDate", IrpSite.Today));
            Assert.Contains("[I] The Supplements Keyed By User is shown.", user.Messages());   // was 'No data found' beside the rows (the intrastate part found none)
            user = report("SUPPLEMENT_KEYED", ("StartDate", IrpSite.Today), ("EndDate", IrpSite.Today), ("ElecDevType", "X"));   // was a 500: the workbook's unstyled heads
            string book = workbook(user);
            foreach (int can in new[] { Accounts.A, Accounts.B, Accounts.C, Accounts.D, Accounts.E, Accounts.F }) Assert.Contains(can + "|001|", book);
            Assert.Contains(Accounts.E + "|001|" + accounts.Year + "/" + accounts.Month.PadLeft(2, '0') + "|FOR|ORBIT CARRIERS|001|ADD VEHICLE|1|", book);
            Assert.Contains("Record Count|8", book);
            Assert.Contains("Enter a valid Start Date.", report("SUPPLEMENT_KEYED", ("StartDate", ""), ("EndDate", IrpSite.Today)).Messages());
        }

        [Fact]
        public void The_supplements_paid_not_completed_report_lists_the_paid_supplements_without_credentials()
        {
            string shown = pdf(report("SUPPLEMENTS_PAID_NOT_COMPLETED", ("Year", accounts.Year), ("Month", accounts.Month)));
            Assert.Contains("001000PENDINGLINESNEWREGISTRANT" + accounts.Month.PadLeft(2, '0') + Accounts.C + "1,519.00", shown);
            Assert.Contains("001000PENDINGLINESNEWREGISTRANT" + accounts.Month.PadLeft(2, '0') + Accounts.D + "1,519.00", shown);
            Assert.DoesNotContain("ORBITCARRIERS", shown);   // E's and F's supplements, completed
            Assert.Contains("Enter a valid Fleet Expiration Year.", report("SUPPLEMENTS_PAID_NOT_COMPLETED", ("Year", ""), ("Month", accounts.Month)).Messages());
        }

        [Fact]
        public void The_originals_not_paid_report_lists_the_invoiced_new_registrants()
        {
            string book = workbook(report("ORIGINALS_NOT_PAID", ("Year", accounts.Year), ("Month", accounts.Month), ("ElecDevType", "X")));
            Assert.Matches(Accounts.A + "\\|001\\|IRP\\|\\$[0-9.]+\\|SUPER\\|TERRA FREIGHT", book);   // its fleet, amount due, last user (the cancel's) and name
            Assert.Contains(Accounts.B + "|001|IRP|", book);
            Assert.DoesNotContain(Accounts.C + "|", book);   // paid
            Assert.DoesNotContain(Accounts.E + "|", book);   // its added vehicle is no original
            Assert.Contains("Enter a valid Fleet Expiration Month.", report("ORIGINALS_NOT_PAID", ("Year", accounts.Year), ("Month", "")).Messages());
        }

        [Fact]
        public void The_account_paid_report_lists_the_offices_payments_of_the_period()
        {
            string tomorrow = DateTime.Today.AddDays(1).ToString("MM/dd/yyyy");   // the To date is compared with the payment's date and time
            string book = workbook(report("ACCOUNT_PAID_REPORT", ("FromDt", IrpSite.Today), ("ToDt", tomorrow), ("ServiceLocation", "HQ"), ("ElecDevType", "X")));
            foreach (int can in new[] { Accounts.C, Accounts.D, Accounts.E, Accounts.F }) Assert.Contains(can + "|001|" + accounts.Month.PadLeft(2, '0') + "/" + accounts.Year + "|000|", book);
            Assert.Contains("[I] No data found for the given criteria.", report("ACCOUNT_PAID_REPORT", ("FromDt", IrpSite.Today), ("ToDt", tomorrow), ("ServiceLocation", "WEB")).Messages());
        }

        [Fact]
        public void The_non_billed_TA_report_lists_the_TAs_of_the_cancelled_payments()
        {
            IrpSite.User user = report("NON BILLED TA", ("FromDt", IrpSite.Today), ("ToDt", IrpSite.Today));
            Assert.Contains("[I] The Non Billed TA Report is shown.", user.Messages());
            string shown = pdf(user);
            Assert.Contains("TERRAFREIGHT001", shown);
            Assert.Contains("1XKAD49X0CJ" + Accounts.A, shown);
            Assert.Contains("1XKAD49X0CJ" + Accounts.B, shown);
            Assert.DoesNotContain("1XKAD49X0CJ" + Accounts.C, shown);   // no TA
            Assert.Contains("TOTALTAs:2", shown);
        }

        [Fact]
        public void The_aging_report_ages_the_invoices_due()
        {
            IrpSite.User user = report("AGING_REPORT", ("ElecDevType", "X"));
            Assert.Contains("AGING_REPORT?id=2", user.Page);
            string book = workbook(user, "/IRP/General/ProcessRequest/AGING_REPORT?id=1&getFile=Y");   // was a 500: nothing answered the workbooks' page
            Assert.Contains(Accounts.A + "|001|" + accounts.Month.PadLeft(2, '0') + "/" + accounts.Year + "|000|" + IrpSite.Today + "|$", book);   // its invoice's date and amount due, aged 0-30 days
            Assert.Contains(Accounts.B + "|001|", book);
            Assert.Contains(Accounts.E + "|001|" + accounts.Month.PadLeft(2, '0') + "/" + accounts.Year + "|001|", book);
            Assert.Contains(Accounts.F + "|001|", book);
            Assert.DoesNotContain(Accounts.C + "|", book);   // paid
        }
    }
}
