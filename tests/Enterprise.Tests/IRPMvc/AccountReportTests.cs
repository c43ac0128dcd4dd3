/*
 * Runs the report search's account, carrier, audit and vehicle reports against two accounts. The
 * Accounts fixture creates these accounts once and every test in the class shares them. Each test
 * signs in, opens a report through report, proceeds with its criteria and reads the result as PDF
 * text through pdf or as a pipe-joined cell list through workbook. Positive cases look for the
 * fixture accounts' names, VINs or numbers. Negative cases shift the year, month, account or count
 * so the same report finds nothing. Two tests change data first, and one creates a customer of its
 * own.
 */
using System;
using System.Linq;
using System.Text;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The report search's account, carrier and audit reports (REPORTS card), on two accounts made through the pages
    /// once: each billed with a tractor and paid in cash at 004's cart (PaymentTests' steps).
    /// </summary>
    [Collection("IRP site")]
    public class AccountReportTests : IClassFixture<AccountReportTests.Accounts>
    {
        public sealed class Accounts : IDisposable
        {
            /// <summary>
            /// Account numbers of the two fixture accounts; the tests expect each one's USDOT to be
            /// the account plus 1000000, so 530971 gives 1530971.
            /// </summary>
            public const int First = 530971, Second = 530972;
            /// <summary>
            /// The site is created with the fixture and released in Dispose, so every test of the
            /// class works on the same site and data.
            /// </summary>
            public readonly IrpSite Site = new IrpSite(permitService: true);
            /// <summary>
            /// The first account's fleet expiry year and month, read after its payment; most
            /// reports take them as criteria and expect both accounts in that period.
            /// </summary>
            public readonly string Year, Month;

            public Accounts()
            {
                // Each account gets a customer and then a paid tractor whose VIN ends in its own
                // account number, so a VIN found in a report tells which account it belongs to.
                foreach ((int can, string name) in new[] { (First, "NORTH REPORT LINES"), (Second, "SOUTH REPORT LINES") })
                {
                    VehicleTests.Customer(Site, can, name);
                    PaymentTests.PaidInCash(Site, out _, can, name, "1XKAD49X0CJ" + can);
                }
                // Only the first account's expiry is read; the tests that expect both accounts in
                // one year's or month's report rely on both being made the same way.
                Year = Site.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + First).ToString();
                Month = Site.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + First).ToString();
            }

            public void Dispose() => Site.Dispose();
        }

        private readonly Accounts accounts;
        private readonly IrpSite program;

        public AccountReportTests(Accounts accounts) { this.accounts = accounts; program = accounts.Site; }

        /// <summary>The report of the item given, proceeded with these fields: the page's messages.</summary>
        private IrpSite.User report(string item, params (string, string)[] fields)
        {
            // Each call signs in anew and walks from the menu, so one report's page state does not
            // carry into the next.
            IrpSite.User user = program.SignIn();
            user.Menu(item);
            // Every report item opens the shared report maintenance page; a menu item that lands
            // elsewhere fails here before any field is posted.
            Assert.EndsWith("/IRP/Admin/ProcessRequest/ReportMaintenance", user.Address);
            // The user is returned on the page after Proceed, so callers can read its messages or
            // go on to download its file.
            user.Press("Proceed", fields);
            return user;
        }

        /// <summary>
        /// The file is flattened to text by LedgerReportTests.PdfText; the assertions expect names
        /// with their spaces gone, such as a three-word name run together.
        /// </summary>
        private static string pdf(IrpSite.User user) => LedgerReportTests.PdfText(user.Download("/IRP/General/ProcessRequest/FileReportDownload"));

        private static string workbook(IrpSite.User user)
        {
            user.Get("/IRP/General/ProcessRequest/FileReportDownload");      // an Excel file is offered first
            // The second request, with getFile=Y, returns the bytes, which are read as an Excel
            // 97-2003 workbook through NPOI's HSSF model.
            var book = new NPOI.HSSF.UserModel.HSSFWorkbook(new System.IO.MemoryStream(user.Download("/IRP/General/ProcessRequest/FileReportDownload?getFile=Y")));
            var sheet = book.GetSheetAt(0);
            // Only the first sheet is read; every cell of every non-null row is joined with '|',
            // so a test can match adjacent cells, such as a name followed by the bar that ends its
            // cell.
            return string.Join("|", Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null).SelectMany(r => r.Cells).Select(c => c.ToString()));
        }

        [Fact]
        public void The_non_renewed_account_report_lists_both_fleets_of_their_expiry_as_a_PDF_and_a_workbook_and_none_of_another_month()
        {
            // The page offers display (D) and Excel (X): EMAIL_SECURE is the display code its Proceed switches on.
            IrpSite.User user = report("NON-RENEWED_ACC_REPORT", ("FleetExpYear", accounts.Year), ("FleetExpMonth", accounts.Month), ("ElecDevType", "D"));
            // The D option still selected after Proceed shows the page kept the display type the
            // test posted.
            Assert.Contains("<option selected=\"selected\" value=\"D\">D - DISPLAY</option>", user.Page);
            string shown = pdf(user);
            Assert.Contains("NORTHREPORTLINES", shown);
            Assert.Contains("SOUTHREPORTLINES", shown);
            user = report("NON-RENEWED_ACC_REPORT", ("FleetExpYear", accounts.Year), ("FleetExpMonth", accounts.Month), ("ElecDevType", "X"));
            string book = workbook(user);
            Assert.Contains("NORTH REPORT LINES|", book);
            // 530971 + 1000000 = 1530971, formatted to nine digits as 001530971.
            Assert.Contains((Accounts.First + 1000000).ToString("000000000"), book);   // its US DOT #
            Assert.Contains("SOUTH REPORT LINES", book);
            // Next month with wrap-around in the same year: month 3 gives 3 % 12 + 1 = 4 and month
            // 12 gives 1, so neither account's fleet should match.
            user = report("NON-RENEWED_ACC_REPORT", ("FleetExpYear", accounts.Year), ("FleetExpMonth", (int.Parse(accounts.Month) % 12 + 1).ToString()), ("ElecDevType", "X"));
            Assert.DoesNotContain("REPORT LINES", workbook(user));
        }

        [Fact]
        public void The_carrier_report_of_the_registration_year_lists_both_carriers_and_none_of_the_year_before()
        {
            // The carrier report is posted without an output type and its file is read as a
            // workbook.
            string book = workbook(report("CARRIER_REPORT", ("RegistrationYear", accounts.Year)));
            Assert.Contains("NORTH REPORT LINES", book);
            // The second account's USDOT unpadded: 530972 + 1000000 = 1530972.
            Assert.Contains((Accounts.Second + 1000000).ToString(), book);
            // The year before the fixture's expiry year must list neither fixture account.
            Assert.DoesNotContain("REPORT LINES", workbook(report("CARRIER_REPORT", ("RegistrationYear", (int.Parse(accounts.Year) - 1).ToString()))));
        }

        [Fact]
        public void The_apportioned_vehicle_listing_of_an_account_lists_its_vehicle_and_an_unknown_account_has_none()
        {
            // Only the second account's fleet 1 is asked, so its own VIN must appear and the first
            // account's must not.
            IrpSite.User user = report("AUDIT_APPORTIONED_VEH_LISTING", ("AccountNO", Accounts.Second.ToString()), ("FleetNo", "1"), ("ElecDevType", "D"));
            string shown = pdf(user);
            Assert.Contains("1XKAD49X0CJ" + Accounts.Second, shown);
            Assert.DoesNotContain("1XKAD49X0CJ" + Accounts.First, shown);
            // An account number that no fixture creates yields this single info message in place
            // of a file.
            Assert.Equal(new[] { "[I] No data found for the given criteria." }, report("AUDIT_APPORTIONED_VEH_LISTING", ("AccountNO", "999999"), ("FleetNo", "1"), ("ElecDevType", "D")).Messages());
        }

        [Fact]
        public void The_jurisdiction_distance_fee_listing_of_an_account_lists_its_distances_and_an_unknown_account_has_none()
        {
            IrpSite.User user = report("JURIDICTIONAL_DIST/FEE_LISTING", ("AccountNO", Accounts.First.ToString()), ("FleetNo", "1"), ("ElecDevType", "D"));
            Assert.Contains("[I] The Jurisdiction Distance Fee Listing Report is shown.", user.Messages());
            string shown = pdf(user);
            Assert.Contains("NORTHREPORTLINES", shown);
            // The jurisdiction code and its distance appear run together in the PDF text, one line
            // for each jurisdiction of the fleet.
            Assert.Contains("OH60,000", shown);
            Assert.Contains("IN40,000", shown);
            Assert.Equal(new[] { "[I] No data found for the given criteria." }, report("JURIDICTIONAL_DIST/FEE_LISTING", ("AccountNO", "999999"), ("FleetNo", "1"), ("ElecDevType", "D")).Messages());
        }

        [Fact]
        public void The_large_accounts_report_lists_both_accounts_of_a_vehicle_as_a_PDF_and_a_workbook_and_none_of_two()
        {
            // With a vehicle count of 1 both accounts qualify, since each has one tractor; the
            // count of 2 below must find none.
            string shown = pdf(report("LARGE_ACCOUNTS", ("FleetExpYear", accounts.Year), ("NumberofVehicles", "1"), ("ElecDevType", "D")));
            Assert.Contains(Accounts.First + "NORTHREPORTLINES1", shown);   // the account, its name and its number of vehicles
            Assert.Contains(Accounts.Second + "SOUTHREPORTLINES1", shown);
            // In the workbook the account, name and vehicle count sit in adjacent cells, hence the
            // bars between them.
            Assert.Contains(Accounts.Second + "|SOUTH REPORT LINES|1", workbook(report("LARGE_ACCOUNTS", ("FleetExpYear", accounts.Year), ("NumberofVehicles", "1"), ("ElecDevType", "X"))));
            IrpSite.User user = report("LARGE_ACCOUNTS", ("FleetExpYear", accounts.Year), ("NumberofVehicles", "2"), ("ElecDevType", "X"));
            Assert.Equal(new[] { "[I] No data found for the given criteria." }, user.Messages());
            // The download is still asked after the no-data message and must not hold either
            // fixture account.
            Assert.DoesNotContain("REPORT LINES", workbook(user));
        }

        [Fact]
        public void The_inactive_account_report_lists_the_account_made_inactive_on_its_page_and_not_the_active_one()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("UPDATE ACCOUNT");
            user.Press("BTN_NX_NEXT", ("AccountNo", Accounts.Second.ToString()));
            user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED", ("AccountStatus", "I"), ("StatusEffectiveDate", IrpSite.Today));
            user.Press("BUTTON_PROCEED");
            Assert.Contains("Account " + Accounts.Second + " has been updated.", user.Text);

            // This report takes no criteria beyond the output type.
            user = report("INACTIVE_ACCOUNT", ("ElecDevType", "D"));
            Assert.Equal(new[] { "[I] The Inactive Accounts is shown." }, user.Messages());
            string shown = pdf(user);
            Assert.Contains(Accounts.Second + "I" + IrpSite.Today, shown);   // the account, its status and status date
            // The first account stays active, so its number must not appear anywhere in the
            // report.
            Assert.DoesNotContain(Accounts.First.ToString(), shown);
        }

        [Fact]
        public void The_equipment_by_USDOT_report_lists_the_vehicle_amended_with_its_safety_USDOT_and_none_for_a_USDOT_no_vehicle_has()
        {
            // AMEND VEHICLE WITHOUT FEE: the vehicle page draws the safety USDOT only on its amend panel (a new vehicle's is 0).
            IrpSite.User user = PaidFleetVehicleTests.onSupplement(program, PaymentTests.atTheCounter(program), Accounts.First, "AMEND VEHICLE WITHOUT FEE");
            // The first account's tractor is picked by its VIN on the amend panel.
            user.Press("VehicleAmend", ("ChangeVehVIN", "1XKAD49X0CJ" + Accounts.First));
            string usdot = (Accounts.First + 1000000).ToString();
            // The vehicle is given the first account's own USDOT, 1530971, along with the other
            // fields the amend panel posts.
            user.Press("Proceed", ("VehDtlColor", "WH"), ("VehDtlFuleType", "D"), ("VehDtlTitleJurisdiction", "OH"), ("VehDtlMake", "FRHT"), ("VehDtlSafetyUsdot", usdot));
            user.Press("PROCEED");
            // The amendment is billed and paid in cash so the report can see it.
            PaidFleetVehicleTests.billedAndPaidInCash(program, user, Accounts.First, "NORTH REPORT LINES", 1);

            user = report("EQUIPMENT_BY_USDOT", ("UsdotNo", usdot), ("FleetExpYear", accounts.Year), ("ElecDevType", "D"));
            Assert.Equal(new[] { "[I] The Equipment By Usdot Report is shown." }, user.Messages());
            Assert.Contains("1XKAD49X0CJ" + Accounts.First, pdf(user));
            Assert.Contains("1XKAD49X0CJ" + Accounts.First, workbook(report("EQUIPMENT_BY_USDOT", ("UsdotNo", usdot), ("FleetExpYear", accounts.Year), ("ElecDevType", "X"))));
            // The second account's USDOT, which no amended vehicle carries, gives no data.
            Assert.Equal(new[] { "[I] No data found for the given criteria." }, report("EQUIPMENT_BY_USDOT", ("UsdotNo", (Accounts.Second + 1000000).ToString()), ("FleetExpYear", accounts.Year), ("ElecDevType", "D")).Messages());
        }

        /// <summary>
        /// CMV_VEHICLE_REG_REPORT lists the vehicles of the intrastate fleets registered in the year given: a truck of a full
        /// fee fleet (NEW INTRASTATE FLEET) paid today, not the IRP fleets' tractors; none the year before.
        /// </summary>
        [Fact]
        public void The_CMV_vehicle_registration_report_lists_the_intrastate_fleets_vehicle_of_its_year_and_none_of_the_year_before()
        {
            // A third customer made only for this test, outside the shared fixture.
            const int can = 530973;
            VehicleTests.Customer(program, can, "INTRASTATE CMV CARRIERS");
            IrpSite.User user = NewFleetTests.onIntrastateVehicles(program, PaymentTests.atTheCounter(program), can, "FFF", "26000");
            // The tractor helper's fields with body style TK and weight 26000 appended; the VIN
            // ends in 530973 % 10000 = 973.
            user.Press("Proceed", VehicleTests.tractor("1FVACWDT0CHBK" + can % 10000, "601").Concat(new[] { ("VehDtlBodyStyle", "TK"), ("VehDtlMaxDesiredWeight", "26000") }).ToArray());
            user.Press("PROCEED");
            PaidFleetVehicleTests.billedAndPaidInCash(program, user, can, "INTRASTATE CMV CARRIERS", 0, null, 2);

            // The calendar year is used, since this fleet was paid today, unlike the fixture's
            // expiry year.
            user = report("CMV_VEHICLE_REG_REPORT", ("ReportYear", DateTime.Today.Year.ToString()), ("ElecDevType", "D"));
            Assert.Equal(new[] { "[I] The CMV Vehicle Registration is shown." }, user.Messages());
            string shown = pdf(user);
            Assert.Contains(can + "2FFF6011FVACWDT0CHBK" + can % 10000 + "TK26000", shown);   // account, fleet, its type, unit, VIN, (no plate,) body style, gross weight
            // The fixture's IRP tractor must not be listed, only the intrastate fleet's truck.
            Assert.DoesNotContain("1XKAD49X0CJ" + Accounts.First, shown);
            // The year before the current one has no intrastate registration.
            Assert.Equal(new[] { "[I] No data found for the given criteria." }, report("CMV_VEHICLE_REG_REPORT", ("ReportYear", (DateTime.Today.Year - 1).ToString()), ("ElecDevType", "D")).Messages());
        }

        [Fact]
        public void The_PRISM_suspension_and_denial_report_asks_its_dates_and_reads_the_census_inquiries_of_the_period()
        {
            // Empty dates fail validation before any search runs, with one message for each field.
            Assert.Equal(new[] { "Enter a valid From Date.", "Enter a valid To Date." }, report("PRISM SUSPENSION/DENIAL", ("FromDt", ""), ("ToDt", "")).Messages());
            // No census inquiry is made here (the census service is off): the period has none.
            Assert.Equal(new[] { "[I] No data found for the given criteria." }, report("PRISM SUSPENSION/DENIAL", ("FromDt", IrpSite.Today), ("ToDt", IrpSite.Today), ("SupplementType", "A")).Messages());
        }
    }
}
