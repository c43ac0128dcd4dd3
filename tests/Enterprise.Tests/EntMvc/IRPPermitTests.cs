/*
 * Drives the Enterprise site's IRP permit pages end to end through an EntSite, seeding rows with
 * SQL and checking both the rendered pages and the rows the pages write. Each test gets its own
 * site from the field initializer and a customer seeded by the constructor, and Dispose releases
 * the site. The static helpers build on one another: details searches by account and lands on the
 * issuance page, proceed fetches the fee grid and posts the details with that fee, and issue runs
 * both, overrides a VIN not in IRP, then presses a permit view button. customer is also called
 * from other test classes.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// IRP permits on the Enterprise side as a clerk issues and finds them: the unladen weight permit's search by
    /// account, the permit details (fees from the page's fee grid, the VIN checked against IRP's vehicles and overridden),
    /// the permit view, the cart; the permit inquiry. 004 as EntSite starts it, with 019 (the account and VIN look-ups the
    /// permit pages ask it for) started with it.
    /// </summary>
    [Collection("EntMvc host")]
    public class IRPPermitTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test starts from its
        /// own site.
        /// </summary>
        private readonly EntSite site = new EntSite(irp: true);
        /// <summary>
        /// Computed on each read in MM/dd/yyyy form; the '/' in a custom .NET format is replaced by
        /// the current culture's date separator.
        /// </summary>
        private static string Today => DateTime.Today.ToString("MM/dd/yyyy");

        /// <summary>
        /// Every test starts with account 500001 seeded, which is the default account of details
        /// and issue.
        /// </summary>
        public IRPPermitTests() => customer(site, 500001);

        /// <summary>A business customer of the agency (ACME TRUCKING), with its physical and mailing addresses.</summary>
        internal static void customer(EntSite site, int can)
        {
            // Sends one batch of four INSERTs: the client row, the business name row, and physical
            // ('P') and mailing ('M') address rows. Keys are derived from can, so a test can seed
            // a second customer without colliding: for 500001 the TIN is can + 123000000 =
            // 123500001, and the address UID1 values are can * 10 + 1 = 5000011 and can * 10 + 2 =
            // 5000012.
            site.scalar("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (" + can + ", 1, 'F', " + (can + 123000000) + ", 'A', 'B', 'ENT', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (" + can + ", 1, 'ACME TRUCKING', 'ACME', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (" + can + ", " + (can * 10 + 1) + ", 'P', '100 MAIN ST', 'COLUMBUS', 'OH', '43215', 'US', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (" + can + ", " + (can * 10 + 2) + ", 'M', 'PO BOX 9', 'COLUMBUS', 'OH', '43216', 'US', '2026-01-01', 'TEST');");
        }

        /// <summary>
        /// xUnit calls Dispose after each test because the class implements IDisposable.
        /// </summary>
        public void Dispose() => site.Dispose();

        /// <summary>The unladen weight permit's search by account; the details page it leads to.</summary>
        internal static void details(EntSite site, int can = 500001)
        {
            site.menu("IRPUNLADENWGTPERMIT");
            // The assertions after this post require a redirect to the issuance page that shows
            // the seeded business name, so the account passed in must already be seeded by
            // customer.
            site.post("IRPPermit/ProcessRequest/PERMITSEARCH", ("form_button_Name", "PROCEED"), ("AccountNo", can.ToString()));
            Assert.EndsWith("/IRPPermit/ProcessRequest/PermitIssuance", site.Location);
            Assert.Contains("ACME TRUCKING", site.Page);
        }

        /// <summary>The details of a permit for <paramref name="vin"/>, the fee row the page's fee grid gives, and Proceed.</summary>
        internal static void proceed(EntSite site, string vin, string person)
        {
            // Asks the fee grid endpoint for one UWT permit for a non-vendor and keeps its raw
            // response text, which must carry a UWT row.
            string fees = site.grid("IRPPermit/PopulateFeesGrid", ("permitType", "UWT"), ("numOfPermits", "1"), ("isVendor", "false"));
            Assert.Contains("\"SrvFeeType\":\"UWT\"", fees);
            // Takes the first FeeAmount value in the grid's text and reuses it unchanged as the
            // row's amount, original amount and total due, so the posted fee always matches what
            // the grid quoted.
            string amount = Regex.Match(fees, "\"FeeAmount\":\"([^\"]+)\"").Groups[1].Value;
            // person is posted unchanged as PermittingPerson, so passing an empty string is how
            // the refusal test leaves out only the permitting person.
            site.post("IRPPermit/ProcessRequest/PermitIssuance", ("form_button_Name", "Permit_Proceed"), ("EffDate", Today), ("VIN", vin), ("UnitNbr", "U1"),
                ("Plate", "ABC123"), ("Make", "FORD"), ("modelYear", "2020"), ("BodyType", "TK"), ("PermittingPerson", person), ("IDViewed", "true"), ("IdentificationDetails", "DL 12345"),
                ("+FeeDetailRows[0].FeeDescription", "UNLADEN PERMIT"), ("+FeeDetailRows[0].FeeCode", "4100"), ("+FeeDetailRows[0].SrvFeeType", "UWT"),
                ("+FeeDetailRows[0].FeeAmount", amount), ("+FeeDetailRows[0].OriginalFeeAmount", amount), ("TotalAmtDue", amount));
        }

        /// <summary>
        /// Runs details and proceed, then presses button on the permit view. registered says
        /// whether the VIN is expected to be known to IRP; when it is not, a VIN override and a
        /// second Proceed are needed before the view appears. Callers pass cmdProceed, which is
        /// followed by the cart payment page, or cmdAddtoEnt, after which the permit appears in the
        /// work in progress list.
        /// </summary>
        internal static void issue(EntSite site, string vin, string button, int can = 500001, bool registered = false)
        {
            details(site, can);
            proceed(site, vin, "JOHN DOE");
            if (!registered)
            {
                Assert.Contains("is not registered in IRP", site.Text);       // IRPVEH398: no IRP vehicle has the VIN
                site.post("IRPPermit/ProcessRequest/PermitIssuance", ("form_button_Name", "Permit_VINOverride"));
                // This second Proceed posts no details at all, so the assertion that follows also
                // proves that the page kept the details from the first post.
                site.post("IRPPermit/ProcessRequest/PermitIssuance", ("form_button_Name", "Permit_Proceed"));
            }
            Assert.Contains(vin, site.Text);                               // the permit view
            // Nothing is asserted after the button press, so each caller checks where the button
            // led.
            site.post("IRPPermit/ProcessRequest/PERMITVIEW", ("form_button_Name", button));
        }

        [Fact]
        public void Permits_issued_from_the_details_page_are_stored_invoiced_and_found_by_the_inquiry()
        {
            site.signIn("ADMIN", "Admin#2000");
            // The VIN is not in IRP, so issue takes the override path before pressing cmdProceed.
            issue(site, "1HGCM82633A004352", "cmdProceed");
            Assert.EndsWith("/CartPayment/ProcessRequest/CART_PAYMENT", site.Location);
            // The second permit for the same account is kept with cmdAddtoEnt instead of being
            // paid.
            issue(site, "2FTRX18W1XCA01234", "cmdAddtoEnt");

            // Both permits must be stored as active UWT permits for the account, whichever button
            // left their view.
            Assert.Equal(2, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_PMT_PERMIT WHERE CAN = 500001 AND PERMIT_TYPE = 'UWT' AND PERMIT_STATUS = 'A'")));
            // The second VIN sits on the vehicle row of supplement 1, while the fee and invoice
            // checks below read supplement 0.
            Assert.Equal("2FTRX18W1XCA01234", site.scalar("SELECT VIN_ID FROM dbo.MCS_PMT_VEH_SUP WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 1"));
            Assert.Equal(20.00m, Convert.ToDecimal(site.scalar("SELECT ADM_FEE_M FROM dbo.MCS_PMT_SUP_FEE WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 0")));
            Assert.NotNull(site.scalar("SELECT INVOICE_NBR FROM dbo.MCS_PMT_SUP WHERE CAN = 500001 AND SUP_NBR = 0"));

            site.menu("IRPPERMITINQUIRY");
            site.post("IRPPermit/ProcessRequest/PERMITINQUIRYSEARCHPAGE", ("form_button_Name", "Proceed"), ("AccountNo", "500001"));
            // The inquiry grid is fetched with only the account number set and every other
            // criterion posted empty.
            string found = site.grid("IRPPermit/getPermitListForEnq", ("AccountNo", "500001"), ("PermitNo", ""), ("LegalName", ""), ("PermitYear", ""), ("PermitType", ""), ("PreviousPermitNo", ""), ("UnitNbr", ""));
            Assert.Contains("1HGCM82633A004352", found);
            Assert.Contains("2FTRX18W1XCA01234", found);
            // The grid shows the status as a code together with its description.
            Assert.Contains("A - ACTIVE", found);
        }

        [Fact]
        public void A_permit_saved_to_be_paid_later_is_listed_in_progress_and_opened_again()
        {
            site.signIn("ADMIN", "Admin#2000");
            issue(site, "1HGCM82633A004352", "cmdAddtoEnt");

            site.menu("PERMIT_WIP");
            // Lists the account's work in progress with every other filter left empty.
            string wip = site.grid("IRPPermit/getGvWIPList", ("AccountNo", "500001"), ("PermitType", ""), ("PermitNo", ""), ("PreviousPermitNo", ""), ("PermitYear", ""), ("LegalName", ""));
            Assert.Contains("NPMT - NEW PERMIT", wip);
            string row = Regex.Match(wip, "\"([^\"]+)\"\\]\\]").Groups[1].Value;   // the row's last cell: its key
            // Selecting the row posts its key as the grid argument, with the grid's name as the
            // target, and this reopens the stored permit.
            site.post("IRPPermit/ProcessRequest/WORKINPROGRESS", ("form_button_Name", "gridSelect"), ("grid_target", "PermitWIPGrid"), ("grid_argument", row));

            Assert.Contains("1HGCM82633A004352", site.Text);                // the permit view of the stored permit
            Assert.Contains("JOHN DOE", site.Text);
        }

        [Fact]
        public void A_trailer_added_on_the_details_page_is_listed_in_its_trailers()
        {
            site.signIn("ADMIN", "Admin#2000");
            details(site);
            // The VIN is not in IRP, so Proceed stops on the details page; the trailer is added
            // there without an override.
            proceed(site, "1HGCM82633A004352", "JOHN DOE");
            Assert.Contains("is not registered in IRP", site.Text);               // the details page again, with its trailer list
            string address = Regex.Match(site.Page, "function addVehicle\\(\\)[\\s\\S]*?url: '([^']*)'").Groups[1].Value;   // where the add button's script posts the form
            // The script's URL may be relative, so it is resolved against the issuance page's
            // address and only the path is posted, together with the fields the add button sends.
            site.post(new Uri(new Uri("http://localhost/Enterprise/IRPPermit/ProcessRequest/PermitIssuance"), address).AbsolutePath, ("sender_button", "Add"),
                ("CopyTrailerVIN", "1GRAA0621KB700001"), ("CopyTrailerMake", "GDAN"), ("CopyTrailerModelYear", "2019"));

            Assert.Contains("\"TrailerVIN\":\"1GRAA0621KB700001\"", site.Page);   // the trailer list the script redraws its grid from
        }

        [Fact]
        public void A_permit_without_its_permitting_person_is_refused()
        {
            site.signIn("ADMIN", "Admin#2000");
            details(site);
            // Because proceed is reused, every other field and the fee row are valid and only the
            // permitting person is missing.
            proceed(site, "1HGCM82633A004352", "");

            Assert.Contains("Enter a valid Permitting Person.", site.Text);
            // A refused permit writes no permit row.
            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_PMT_PERMIT")));
        }

        [Fact]
        public void A_permit_without_its_make_is_refused_naming_the_field()
        {
            site.signIn("ADMIN", "Admin#2000");
            details(site);
            // Posted directly rather than through proceed, with a blank Make and no fee rows,
            // unit, plate or ID fields.
            site.post("IRPPermit/ProcessRequest/PermitIssuance", ("form_button_Name", "Permit_Proceed"), ("EffDate", Today), ("VIN", "1HGCM82633A004352"), ("PermittingPerson", "JOHN DOE"), ("Make", ""));

            Assert.Contains("Enter a valid Make.", site.Text);   // GEN1226 with lblMake (blank before: "Enter a valid .")
            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_PMT_PERMIT")));
        }

        [Fact]
        public void The_first_permits_of_the_year_above_the_types_issuance_limit_are_refused()
        {
            // The yearly limit is lowered to 1, and then two permits are asked for in a single
            // post.
            site.scalar("UPDATE dbo.CD_PMT_TYPE SET ISSUANCE_LIMIT = 1 WHERE PERMIT_TYPE = 'UWT'");
            site.signIn("ADMIN", "Admin#2000");
            details(site);
            site.post("IRPPermit/ProcessRequest/PermitIssuance", ("form_button_Name", "Permit_Proceed"), ("EffDate", Today), ("VIN", "1HGCM82633A004352"), ("UnitNbr", "U1"), ("Plate", "ABC123"), ("Make", "FORD"),
                ("modelYear", "2020"), ("BodyType", "TK"), ("PermittingPerson", "JOHN DOE"), ("IDViewed", "true"), ("IdentificationDetails", "DL 12345"), ("NumberOfPermits", "2"));

            Assert.Contains("No more than 1 permits of this type can be issued.", site.Text);
            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_PMT_PERMIT")));
        }

        [Fact]
        public void The_handwritten_permit_report_of_a_day_without_handwritten_permits_says_so()
        {
            site.signIn("ADMIN", "Admin#2000");
            issue(site, "1HGCM82633A004352", "cmdAddtoEnt");                     // issued by the system, not by hand

            site.menu("HandWrittenPermitReport");
            // Asks for today's report at HQ with delivery type D; today's only permit was issued
            // by the system, so nothing matches.
            site.post("IRPPermit/ProcessRequest/HANDWRITTENPERMITREPORT", ("form_button_Name", "ButtonProceed"), ("IssuedFromDate", Today), ("IssuedToDate", Today),
                ("ServiceLocation", "HQ"), ("SelectedElectronicDelieveryType", "D"));

            Assert.Contains("No data found for the given criteria.", site.Text);   // GEN1355
        }

        [Fact]
        public void The_handwritten_permit_report_lists_a_day_with_a_hand_issued_permit()
        {
            // A second customer keeps this permit apart from the constructor's account 500001, so
            // only this account's rows are marked as hand issued.
            customer(site, 500202);
            site.signIn("ADMIN", "Admin#2000");
            issue(site, "1HGCM82633A004353", "cmdAddtoEnt", 500202);
            site.scalar("UPDATE dbo.MCS_PMT_PERMIT SET HAND_ISSUED_F = 'Y', HAND_ISSUED_NBR = 'H1001' WHERE CAN = 500202;"
                + "UPDATE dbo.MCS_PMT_SUP SET SUP_STAT_IND = 'C' WHERE CAN = 500202");   // written by hand at the counter and paid
            string folder = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.HandwrittenPermitReport;
            // Counts the files already in the folder, treating a missing folder as zero, so the
            // check below measures the growth rather than an absolute count.
            int before = System.IO.Directory.Exists(folder) ? System.IO.Directory.GetFiles(folder).Length : 0;

            site.menu("HandWrittenPermitReport");
            site.post("IRPPermit/ProcessRequest/HANDWRITTENPERMITREPORT", ("form_button_Name", "ButtonProceed"), ("IssuedFromDate", Today), ("IssuedToDate", Today),
                ("ServiceLocation", "HQ"), ("SelectedElectronicDelieveryType", "D"));

            Assert.DoesNotContain("No data found for the given criteria.", site.Text);
            // Directory.GetFiles throws DirectoryNotFoundException if the report did not create
            // the folder.
            Assert.Equal(before + 1, System.IO.Directory.GetFiles(folder).Length);   // the report of the day's hand-issued permit
        }

        [Fact]
        public void A_renewal_notice_is_reprinted_for_the_accounts_annual_permit()
        {
            customer(site, 500201);
            int year = DateTime.Today.Year;
            // The rows are written with the current year, so the permit is always this year's HAP
            // permit whatever day the test runs.
            site.scalar("INSERT INTO dbo.MCS_PMT_SUP (PERMIT_TYPE, CAN, FL_NBR, FL_EXP_CCYY, SUP_NBR, SUP_STAT_IND) VALUES ('HAP', 500201, 1, " + year + ", 1, 'C');"
                + "INSERT INTO dbo.MCS_PMT_VEH_SUP (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, VEH_ID, VIN_ID, UNIT_NBR, PLATE_NBR, REG_JUR) VALUES (500201, 1, " + year + ", 1, 1, '1FUJGLDR0CLBP8835', 'T1', 'HAP1234', 'OH');"
                + "INSERT INTO dbo.MCS_PMT_PERMIT (PERMIT_NBR, PERMIT_TYPE, PERMIT_CCYY, CAN, FL_NBR, FL_EXP_CCYY, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS) VALUES "
                + "('HAP0500201', 'HAP', " + year + ", 500201, 1, " + year + ", 1, '" + year + "-01-01', '" + year + "-12-31', 'A')");   // an annual permit paid this year
            // Matches only this account's HAP notice PDFs, so other notices in the folder don't
            // change the count.
            Func<int> printed = () => System.IO.Directory.GetFiles(Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.PermitRenewalNoticePath, "*Permit_Renewal_Notice_HAP_500201_*.pdf").Length;
            // The count is taken only when the folder exists, because GetFiles would throw on a
            // missing folder.
            int before = System.IO.Directory.Exists(Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.PermitRenewalNoticePath) ? printed() : 0;
            site.signIn("ADMIN", "Admin#2000");

            site.menu("PermitReprintRenewalNotice");
            site.post("IRPPermit/ProcessRequest/PERMANENTRENEWALNOTICE", ("form_button_Name", "PERMIT_RPN_PROCEED"), ("AccountNo", "500201"), ("SelectedElectronicDelieveryType", "D"));
            Assert.Contains("RenewalNoticeGrid", site.Page);
            string found = site.grid("IRPPermit/getDataForReprintRenewalNoticePermit", ("AccountNo", "500201"), ("LegalName", ""), ("PermitYear", ""), ("PermitType", ""), ("PermitExpDt", ""));
            Assert.Contains("\"HAP\"", found);
            string row = Regex.Match(found, "\"([^\"]+)\"\\]\\]").Groups[1].Value;   // the row's last cell: its key
            // Selecting the row with delivery type D must print exactly one new notice.
            site.post("IRPPermit/ProcessRequest/PERMANENTRENEWALNOTICE", ("form_button_Name", "PERMIT_RPN_GRID_SELECT"), ("grid_argument", row), ("AccountNo", "500201"), ("SelectedElectronicDelieveryType", "D"));

            Assert.Equal(before + 1, printed());
        }

        [Fact]
        public void The_permit_inquiry_without_criteria_is_refused()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("IRPPERMITINQUIRY");
            // Proceed is posted with no account number or any other criterion.
            site.post("IRPPermit/ProcessRequest/PERMITINQUIRYSEARCHPAGE", ("form_button_Name", "Proceed"));

            Assert.Contains("Enter at least one search criterion.", site.Text);   // ENTCLT105
            // A refused inquiry renders no grid.
            Assert.DoesNotContain("PermitInquiryGrid", site.Page);
        }
    }
}
