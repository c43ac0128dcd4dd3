/*
 * Builds a fixed set of accounts once through the site's own pages, then checks what each report
 * page produces from them. The Accounts fixture starts a mail server process that writes into a
 * temporary folder. It then pays two agency fleets in cash, bills a third without paying it, and
 * has the web user submit two fleets with an uploaded 2290 that the agency approves, resumes and
 * bills. Each test signs in through proceed, runs one report item, and reads the output through
 * pdf (text of the downloaded PDF), workbook (rows of the spreadsheet) or the raw CSV download, so
 * the counts and sums asserted are those of these accounts.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;
using Enterprise.Tests.EntMvc;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The report search's vehicle, fee and revenue reports (REPORTS card), each from its item on accounts made
    /// through the pages once: two fleets paid today at HQ whose distance takes CT (a tractor at 80,000, two on one supplement at 60,000 lb), one billed and not
    /// paid, and two web users' fleets (80,000 and 60,000 lb) whose tractors' 2290 (HVUT) the web user uploaded, billed by the agency.
    /// </summary>
    [Collection("IRP site")]
    public class VehicleAndFeeReportTests : IClassFixture<VehicleAndFeeReportTests.Accounts>
    {
        /// <summary>
        /// Each number is the account number and also ends the first tractor's VIN ("1XKAD49X0CJ" +
        /// number), so a report row can be tied to its account by VIN; Bravo's second tractor uses
        /// "1XKAD49X0CK" + number so its VIN differs from the first.
        /// </summary>
        public const int Alpha = 598101, Bravo = 598102, Charlie = 598103, Delta = 598104, Echo = 598105;

        /// <summary>
        /// xUnit builds this once before the class's tests and disposes it after them; the
        /// constructor's order matters because the mail server is started before any page is used.
        /// </summary>
        public sealed class Accounts : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            /// <summary>
            /// Folder where the mail server writes each message it receives as a file; the
            /// certified cheque test reads it back.
            /// </summary>
            public readonly string Mails = System.IO.Directory.CreateTempSubdirectory("mails").FullName;
            private readonly System.Diagnostics.Process mailServer;

            public Accounts()
            {
                // The mail server is launched from its build output, found relative to the test
                // binaries, with the site's mail port and the folder as arguments; Wait is then
                // called on that port before any account is made.
                mailServer = CashierProgram.Start(System.IO.Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/Smtp/bin/Debug/net10.0"), "Smtp.dll " + Site.MailPort + " " + Mails);
                CashierProgram.Wait(Site.MailPort);
                // One counter user makes both paid fleets and Charlie's billing.
                IrpSite.User counter = PaymentTests.atTheCounter(Site);
                paid(counter, Alpha, "ALPHA HAULERS", "80000");
                paid(counter, Bravo, "BRAVO FREIGHT", "60000", "1XKAD49X0CK" + Bravo);
                // Charlie takes the same vehicle and billing steps as paid but stops once
                // invoiced, so the reports that count only paid supplements must leave it out.
                VehicleTests.Customer(Site, Charlie, "CHARLIE LINES");   // billed, not paid
                IrpSite.User user = BillingTests.OnBilling(Site, Charlie, counter);
                user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
                user.Press("BTN_DONE");
                user.Press("Proceed", VehicleTests.tractor("1XKAD49X0CJ" + Charlie, "101"));
                user.Press("PROCEED");
                user.Get("/IRP/BILLING/ProcessRequest/BILLING");
                user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
                // Delta at 80,000 and Echo at 60,000 lb are both above 54,999, which the GVW
                // greater-than-54999 test relies on.
                submittedWith2290(Delta, "DELTA CARTAGE", "80000");
                submittedWith2290(Echo, "ECHO TRANSPORT", "60000");
            }

            /// <summary>The customer's new fleet: its distance OH 60,000, IN 30,000 and CT 10,000 (CT not contiguous: the override and its comment), a tractor at the weight given (and the second given), billed and paid in cash at 004's cart.</summary>
            private void paid(IrpSite.User user, int can, string name, string weight, string second = null)
            {
                VehicleTests.Customer(Site, can, name);
                Site.AccountWithFleet(user, can);
                user.Get("/IRP/MILEAGE/ProcessRequest/MileageDetail");
                // Four grid fields are posted per jurisdiction, indexed by position: CT is index
                // 2, giving MileageDataVMList[2].JurCode=CT and
                // MileageDataVMList[2].Mileage=10000; the distance type and the contiguous
                // override flag are appended once.
                var distance = new[] { ("OH", "60000"), ("IN", "30000"), ("CT", "10000") }.SelectMany((j, i) => new[] { ("MileageDataVMList[" + i + "].JurCode", j.Item1),
                    ("MileageDataVMList[" + i + "].Mileage", j.Item2), ("MileageDataVMList[" + i + "].MileageTypeString", "A"), ("MileageDataVMList[" + i + "].Percent", "0") })
                    .Append(("DistanceType", "A")).Append(("OverrideContJur", "true")).ToArray();
                user.Press("AGR", distance);
                // The first AGR, without a comment, must be refused with only this message; the
                // second press repeats the same fields plus a new comment row (CommentNbr -1) so
                // the distance is accepted.
                Assert.Equal(new[] { "A comment is required to override the contiguous jurisdictions." }, user.Messages());   // the comment panel shown
                user.Press("AGR", distance.Concat(new[] { ("commentsVM1.CommentList[0].CommentTxt", "CT LANE"), ("commentsVM1.CommentList[0].AccessLevel", "I"),
                    ("commentsVM1.CommentList[0].commentType", "MLG"), ("commentsVM1.CommentList[0].CommentNbr", "-1") }).ToArray());
                user.Press("btnNext");
                // Three weight entries, matching the three jurisdictions of the distance above;
                // submittedWith2290 posts two for its two.
                user.Press("APPLY_BUTTON", WeightGroupTests.comment.Concat(new[] { ("WgtGroupNo", "1"), ("MaxGrossWeight", weight), ("WeightList[0].WeightQ", weight), ("WeightList[1].WeightQ", weight), ("WeightList[2].WeightQ", weight) }).ToArray());
                user.Press("BTNPROCEED");
                user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
                user.Press("BTN_DONE");
                // VehDtlMaxDesiredWeight is appended so the tractor carries the fleet's weight,
                // which the GVW reports group by.
                user.Press("Proceed", VehicleTests.tractor("1XKAD49X0CJ" + can, "101").Append(("VehDtlMaxDesiredWeight", weight)).ToArray());
                user.Press("PROCEED");
                // The second tractor joins the same supplement 0: Bravo's two 60,000 lb vehicles
                // behind the GVW test's 2 × fee and the fee revenue's 22.00.
                if (second != null)
                {
                    user.Get("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS");
                    user.Press("Proceed", VehicleTests.tractor(second, "102").Append(("VehDtlMaxDesiredWeight", weight)).ToArray());
                    user.Press("PROCEED");
                }
                user.Get("/IRP/BILLING/ProcessRequest/BILLING");
                user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
                // The invoice page's second Continue posts the TA box as false, so no temporary
                // authority is billed.
                user.Press("Continue", ("Chk30daysTear", "false"));
                user.Press("InitPaymentProceed", ("ReceiptDate", IrpSite.Today));
                user.Press("InitpaymentConfirmProceed");
                // No SUP_NBR in the query: it relies on the new account having only its supplement
                // 0 at this point.
                int invoice = Convert.ToInt32(Site.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can));
                PaymentTests.InCashAtTheCart(Site, user, invoice, can, name);
                // C marks the supplement completed after payment; the reports that count paid
                // supplements depend on this status.
                Assert.Equal("C", Site.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can));
            }

            /// <summary>
            /// The web user's new fleet for the customer (as WebSubmissionTests makes it) with a tractor at the weight given, its 2290 (HVUT) uploaded
            /// on WEB SUBMIT and submitted to office 986; the agency approves it (PENDING), resumes it from WIP and bills it.
            /// </summary>
            private void submittedWith2290(int can, string name, string weight)
            {
                VehicleTests.Customer(Site, can, name);
                // A user made directly rather than by SignIn: it logs in as the web user on the
                // Enterprise login, agrees, then opens the IRP tab.
                var user = new IrpSite.User(Site);
                user.Get("/Enterprise/");
                user.Press("Login", ("UserName", "WEBUSER"), ("Password", "Web#2000"));
                user.Press("Agree");
                user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12");
                user.Menu("NEW ACCOUNT");
                user.Press("TBL_FOOT_SEARCH", ("AccountNo", can.ToString()));
                user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED", ("StatusEffectiveDate", IrpSite.Today));
                user.Press("BUTTON_PROCEED");
                user.Press("Proceed", ("ContactName", "JOHN SMITH"), ("PhoneNumber", "6145550100"), ("Email", "fleet@example.com"), ("FltType", "FOR"), ("CommodityClass", "A"),
                    ("InsuranceCompany", "STATE INS"), ("PolicyNbr", "P123"), ("InsuranceExpiryDate", DateTime.Today.AddYears(1).ToString("MM/dd/yyyy")), ("IftaAcctNbr", "OH123456789"));
                user.Press("Button_Proceed");
                // Only OH and IN, no CT, so these fleets carry no CT fee and stay out of the CT
                // fees summed by the GVW fees report.
                user.Press("AGR", new[] { ("OH", "60000"), ("IN", "40000") }.SelectMany((j, i) => new[] { ("MileageDataVMList[" + i + "].JurCode", j.Item1), ("MileageDataVMList[" + i + "].Mileage", j.Item2),
                    ("MileageDataVMList[" + i + "].MileageTypeString", "A"), ("MileageDataVMList[" + i + "].Percent", "0") }).Append(("DistanceType", "A")).ToArray());
                user.Press("btnNext");
                user.Press("APPLY_BUTTON", WeightGroupTests.comment.Concat(new[] { ("WgtGroupNo", "1"), ("MaxGrossWeight", weight), ("WeightList[0].WeightQ", weight), ("WeightList[1].WeightQ", weight) }).ToArray());
                user.Press("BTNPROCEED");
                user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
                user.Press("BTN_DONE");
                string vin = "1XKAD49X0CJ" + can;
                user.Press("Proceed", VehicleTests.tractor(vin, "101").Append(("VehDtlMaxDesiredWeight", weight)).ToArray());
                user.Press("PROCEED");
                // Year and month are read from the fleet row to key the WEB SUBMIT fields; fleet 1
                // and supplement 0 are the new account's first.
                string year = Site.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can).ToString(), month = Site.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can).ToString();
                var fleet = new[] { ("AccountNo", can.ToString()), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMm", month), ("SupplementNo", "0") };
                user.Menu("WEB SUBMIT");
                user.Press("WebSubmitUpload", fleet);
                // The page's gridHiddenValues is read and posted back unchanged with the upload;
                // an empty match would post an empty value.
                string keys = System.Text.RegularExpressions.Regex.Match(user.Page, "name=\"gridHiddenValues\" value=\"([^\"]*)\"").Groups[1].Value;
                // Uploads a small payload starting with the PDF header as the HVUT document of
                // this VIN only (IsForAllDocument false).
                user.Upload("/IRP/WebSubmit/ProcessRequest/WebSubmit", "VehicleDocFileControl_Name", "hvut.pdf", Encoding.UTF8.GetBytes("%PDF-1.4 form 2290"), fleet.Concat(new[] { ("form_button_Name", "WebSubmitCustSubmit"),
                    ("Form_Dropdown_Name", "VehicleDocument"), ("gridHiddenValues", keys), ("vin", vin), ("vehDocumentName", "HVUT"), ("IsForAllDocument", "false") }).ToArray());
                // Submitted with status PEN to office 986; the agency's pending grid below filters
                // on both.
                user.Press("WebSubmitSubmit", fleet.Append(("OfficeLoc", "986")).Append(("Status", "PEN")).ToArray());
                Assert.Equal(new[] { "[I] The supplement is submitted." }, user.Messages());

                IrpSite.User agent = Site.SignIn();
                // The pending grid's data from yesterday to today, newest first; Single picks the
                // row whose column 2 is the account number and fails if there are none or several.
                string grid = agent.Post("/IRP/WebProcessing/BindPendingGrid", ("sEcho", "1"), ("sColumns", "SUBMITTED_DT"), ("iSortCol_0", "0"), ("sSortDir_0", "desc"), ("iDisplayStart", "0"),
                    ("Status", "PEN"), ("OfficeLoc", "986"), ("FrmDate", DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy")), ("ToDate", IrpSite.Today), ("Id", "true"), ("AssignedTo", "false"));
                string[] row = JArray.Parse(JObject.Parse(grid)["aaData"].ToString()).Select(r => r.ToObject<string[]>()).Single(r => r[2] == can.ToString());
                agent.Menu("PENDING");
                agent.Press("PendingProceed", ("Status", "PEN"), ("OfficeLoc", "986"));
                // Column 19 holds the row's URL-encoded argument, unescaped before it is posted as
                // the selection.
                agent.Press("GridSelect", ("grid_argument", Uri.UnescapeDataString(row[19])));
                agent.Press("app_btn_Submit", ("Status", "APR"));
                agent.Menu("WIP");
                string shipped = System.IO.File.ReadAllText(Site.IrpConfig);   // WIP asks 019's own API: README's addresses, as RenewalVehicleDoneTests puts them
                // Three regex replacements point InternalUrlForRestApi, IRPPath and EntPath at
                // this site; for example IRPPath becomes ":" + IrpPort + "/IRP", joined to the
                // localhost address.
                System.IO.File.WriteAllText(Site.IrpConfig, System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(shipped,
                    "key=\"InternalUrlForRestApi\" value=\"[^\"]*\"", "key=\"InternalUrlForRestApi\" value=\"http://localhost\""), "key=\"IRPPath\" value=\"[^\"]*\"", "key=\"IRPPath\" value=\":" + Site.IrpPort + "/IRP\""),
                    "key=\"EntPath\" value=\"[^\"]*\"", "key=\"EntPath\" value=\":" + Site.WebPort + "/Enterprise\""));
                // The finally writes the shipped text back even if the press throws, so later
                // tests on the shared site see the original config.
                try { agent.Press("PROCEED", ("AccountNo", can.ToString())); }   // resumed at its vehicles
                finally { System.IO.File.WriteAllText(Site.IrpConfig, shipped); }
                agent.Get("/IRP/BILLING/ProcessRequest/BILLING");
                agent.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
                // I: invoiced and unpaid, so these fleets add nothing to the paid-fee sums.
                Assert.Equal("I", Site.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can));
            }

            public void Dispose()
            {
                // Kill(true) also ends child processes; the InvalidOperationException raised when
                // the process is already gone is caught so the site is still disposed.
                try { if (!mailServer.HasExited) mailServer.Kill(true); } catch (InvalidOperationException) { }
                Site.Dispose();
            }
        }

        private readonly Accounts accounts;
        private readonly IrpSite program;

        public VehicleAndFeeReportTests(Accounts accounts) { this.accounts = accounts; program = accounts.Site; }

        /// <summary>ADMIN on the report's page (its REPORTS item), Proceed with the fields given (the delivery type the page preselects, display, unless given).</summary>
        private IrpSite.User proceed(string item, params (string, string)[] fields)
        {
            // Each call signs in a new user, so two calls in one test run independently.
            IrpSite.User user = program.SignIn();
            user.Menu(item);
            // Every report item must land on ReportMaintenance before its fields are posted;
            // another page fails here rather than at Proceed.
            Assert.EndsWith("/IRP/Admin/ProcessRequest/ReportMaintenance", user.Address);
            user.Press("Proceed", fields);
            return user;
        }

        private static string pdf(IrpSite.User user) => LedgerReportTests.PdfText(user.Download("/IRP/General/ProcessRequest/FileReportDownload"));

        private static string[] workbook(IrpSite.User user)
        {
            // The download address is first fetched without getFile, then the file itself with
            // getFile=Y, parsed as an HSSF (.xls) workbook.
            user.Get("/IRP/General/ProcessRequest/FileReportDownload");
            var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(new System.IO.MemoryStream(user.Download("/IRP/General/ProcessRequest/FileReportDownload?getFile=Y"))).GetSheetAt(0);
            // Rows 0 to LastRowNum inclusive, null rows skipped, each row's cells joined with "|",
            // e.g. "598104|001|FOR|101|1XKAD49X0CJ598104".
            return Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null).Select(r => string.Join("|", r.Cells.Select(c => c.ToString()))).ToArray();
        }

        /// <summary>
        /// Fleet expiry year from the fleet row; the query assumes one fleet per account.
        /// </summary>
        private string year(int can) => program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can).ToString();

        [Fact]
        public void The_vehicle_GVW_fees_report_sums_the_paid_fleets_CT_fees_by_gross_weight()
        {
            // By gross weight of the paid supplements' vehicles: its CT fee, its vehicles; the unpaid and those without CT left out.
            string fee = Convert.ToDecimal(program.Scalar("SELECT IRP_FEE_M FROM dbo.MCS_IR_VEH_FEES WHERE JUR = 'CT' AND ACCOUNT_NBR = " + Alpha)).ToString("0");
            IrpSite.User user = proceed("VEHICLE_GVW_REPORT", ("FromDate", IrpSite.Today), ("ToDate", IrpSite.Today), ("CMVFleetType", "IRP"));
            Assert.Contains("[I] The Vehicle GVW Fees Report is shown.", user.Messages());
            string report = pdf(user);
            // PDF text runs columns together: fee sum, vehicle count, then weight. If the CT fee
            // were 150, this looks for "300" + "2" + "60000" = "300260000".
            Assert.Contains(2 * int.Parse(fee) + "260000", report);   // 60,000 lb: its two tractors' fees, two vehicles
            // The fee, count 1 and 80000 run together, followed by the total count 3.
            Assert.Contains(fee + "1800003", report);   // 80,000 lb, one vehicle; three in all
            user = proceed("VEHICLE_GVW_REPORT", ("ElecDevType", "X"), ("FromDate", IrpSite.Today), ("ToDate", IrpSite.Today), ("CMVFleetType", "IRP"));
            // X delivery gives a spreadsheet whose total is 3 × fee, e.g. "$450.0" for a fee of
            // 150.
            Assert.Contains("$" + 3 * int.Parse(fee) + ".0", string.Join("|", workbook(user)));   // the total fees
        }

        [Fact]
        public void The_GVW_greater_than_54999_report_lists_the_heavy_vehicles_with_their_2290()
        {
            // Selected only by the fleet expiry year of Delta, taken to be the year of every fleet
            // here since all were made today.
            IrpSite.User user = proceed("GVW_GREATER_THAN54999", ("ElecDevType", "X"), ("FleetExpYear", year(Delta)));
            string rows = string.Join("\n", workbook(user));
            Assert.Contains(Delta + "|001|FOR|101|1XKAD49X0CJ" + Delta, rows);
            Assert.Contains("1XKAD49X0CJ" + Echo, rows);
            // Alpha is above 54,999 lb at 80,000 but still absent, since only the web fleets have
            // a 2290 uploaded.
            Assert.DoesNotContain("1XKAD49X0CJ" + Alpha, rows);   // no 2290 on record for the agency's fleets
            user = proceed("GVW_GREATER_THAN54999", ("FleetExpYear", year(Delta)));
            // The PDF row runs unit, VIN and weight together.
            Assert.Contains("1011XKAD49X0CJ" + Delta + "180000", pdf(user));
        }

        [Fact]
        public void The_annual_report_of_plan_activity_counts_the_years_completed_fleets_and_asks_its_year()
        {
            IrpSite.User user = proceed("Annual Report of Plan Activity", ("ReportYear", DateTime.Today.Year.ToString()));
            Assert.Contains("[I] The Annual Report of Planning Activity is shown.", user.Messages());
            // Of the paid new accounts (not the billed and unpaid ones): no renewal, 3 power units, 2 registrants, 2 new fleets, 2 fleets.
            Assert.Contains("Dec31\\03222", pdf(user));
            user = proceed("Annual Report of Plan Activity", ("ReportYear", ""));
            // An empty year is refused with only this message.
            Assert.Equal(new[] { "Enter a valid Report Year." }, user.Messages());
        }

        [Fact]
        public void The_year_end_vehicle_item_names_its_report_and_asks_its_year()
        {
            // The handler it shares with the annual report makes a file for the annual report only (left as it is).
            Assert.Contains("The Renewals Calculated Not Paid is shown.", proceed("YEAR END VEHICLE", ("ReportYear", DateTime.Today.Year.ToString())).Text);
            // The same empty-year check on the YEAR END VEHICLE item.
            Assert.Equal(new[] { "Enter a valid Report Year." }, proceed("YEAR END VEHICLE", ("ReportYear", "")).Messages());
        }

        [Fact]
        public void The_administration_fee_revenue_counts_the_offices_paid_administration_fees()
        {
            IrpSite.User user = proceed("ADMINISTRATION FEE REVENUE", ("FromDt", IrpSite.Today), ("ToDt", IrpSite.Today), ("ServiceLocation", "HQ"));
            Assert.Contains("The fee revenue report is generated.", user.Text);
            // The dates run into the amounts; 3 × 11.00 = 33.00 matches the text's run of values.
            Assert.Contains(IrpSite.Today + IrpSite.Today + "$11.003$33.00", pdf(user));   // the two paid supplements' administration fee (BMV, billed a vehicle: 11.00 and Bravo's two tractors' 22.00) at HQ
        }

        [Fact]
        public void The_office_statistics_count_the_offices_paid_supplements_by_type()
        {
            // C delivery gives a CSV read straight from the getFile=Y download; mode M, report
            // type SC.
            IrpSite.User user = proceed("OFFICE STATISTICS", ("ElecDevType", "C"), ("FromDt", IrpSite.Today), ("ToDt", IrpSite.Today), ("ServiceLocation", "HQ"), ("ProccessMode", "M"), ("ReportType", "SC"));
            Assert.Contains("The office statistics report is generated.", user.Text);
            string csv = Encoding.UTF8.GetString(user.Download("/IRP/General/ProcessRequest/FileReportDownload?getFile=Y"));
            Assert.Contains("AAC,2,2", csv);   // the two paid new accounts (not the billed and unpaid ones)
            user = proceed("OFFICE STATISTICS", ("FromDt", IrpSite.Today), ("ToDt", IrpSite.Today), ("ServiceLocation", "HQ"), ("ProccessMode", "M"), ("ReportType", "VC"));
            // Without ElecDevType the page's preselected display delivery is kept, so the VC
            // report is read as PDF.
            Assert.Contains("MonthNameAAC3" + DateTime.Today.ToString("yyyyMM"), pdf(user));   // the vehicles of the paid new accounts, by month
        }

        [Fact]
        public void The_certified_cheque_report_lists_the_accounts_and_is_mailed()
        {
            IrpSite.User user = proceed("CERTIFIED CHEQUE REPORT", ("ElecDevType", "C"), ("FromDate", IrpSite.Today));
            string csv = Encoding.UTF8.GetString(user.Download("/IRP/General/ProcessRequest/FileReportDownload?getFile=Y"));
            // Alpha's row has an empty column before ACTIVE; names are quoted, as BRAVO FREIGHT
            // shows.
            Assert.Contains(Alpha + ",,ACTIVE", csv);
            Assert.Contains("\"BRAVO FREIGHT\"", csv);
            // E delivery with an address sends the report through the site's mail port to the
            // fixture's mail server.
            user = proceed("CERTIFIED CHEQUE REPORT", ("ElecDevType", "E"), ("FromDate", IrpSite.Today), ("EmailId", "reports@example.com"));
            Assert.Contains("[I] The Email is sent to reports@example.com.", user.Messages());
            // Exactly one file in the folder may have this subject; a second cheque report mailed
            // during the fixture's life would fail Single.
            string mail = Assert.Single(System.IO.Directory.GetFiles(accounts.Mails).Select(System.IO.File.ReadAllText).Where(m => m.Contains("Subject: Cheque Notification Report")));
            Assert.Contains("To: reports@example.com", mail);
            Assert.Contains("application/pdf", mail);   // the report attached
        }

        [Fact]
        public void The_jurisdiction_fee_summary_sums_the_paid_fees_by_jurisdiction()
        {
            IrpSite.User user = proceed("JUR_FEE_REPORT", ("FromDt", IrpSite.Today), ("ToDt", IrpSite.Today), ("CMVFleetType", "ALL"));
            Assert.Contains("[I] The Jurisdiction Fee Summary is shown.", user.Messages());
            string report = pdf(user);
            // Three paid tractors × 1,020.00 = 3,060.00.
            Assert.Contains("OHIO$3,060.00ALL", report);   // the two paid fleets' OH fees (1,020.00 a tractor); the unpaid left out
            // CT's fee comes only from the three paid agency tractors; the web fleets have no CT
            // distance.
            Assert.Contains("CONNECTICUT$450.00", report);
            // Without dates both messages are returned, From before To.
            Assert.Equal(new[] { "Enter a valid From Date.", "Enter a valid To Date." }, proceed("JUR_FEE_REPORT", ("CMVFleetType", "ALL")).Messages());
        }

        [Fact]
        public void The_IRP_IFTA_report_lists_the_fleets_IRP_distance_by_jurisdiction()
        {
            // Month and year of Alpha's fleet 1 select its fleet on the report page.
            string month = program.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + Alpha).ToString();
            IrpSite.User user = proceed("IRP_IFTA_REPORT", ("ElecDevType", "X"), ("AccountNO", Alpha.ToString()), ("FleetNo", "1"), ("FleetExpYear", year(Alpha)), ("FleetExpMonth", month), ("DistanceType", "AT"));
            Assert.Contains("[I] The Distance Analysis - IRP/IFTA is shown.", user.Messages());
            string rows = string.Join("\n", workbook(user));
            Assert.Contains("ALPHA HAULERS", rows);
            // The CT row carries the 10000 actual distance given in paid.
            Assert.Contains("CT|10000", rows);
            user = proceed("IRP_IFTA_REPORT", ("ElecDevType", "X"), ("AccountNO", Alpha.ToString()), ("FleetNo", "1"), ("FleetExpYear", year(Alpha)), ("FleetExpMonth", month), ("DistanceType", "EM"));
            // paid posts only actual (type A) distance, so the estimated type EM finds no CT row.
            Assert.DoesNotContain("CT|10000", string.Join("\n", workbook(user)));   // no estimated distance
        }
    }
}
