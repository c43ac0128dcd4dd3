/*
 * Sets up IRP accounts with a fleet through the New Account pages, then exercises the open
 * new-registrant supplement through supplement inquiry, work in progress, cancel and the update
 * effective date search. The helper accountWithFleet seeds a customer with direct SQL, then drives
 * the pages until the account sits on its mileage step, and does this only when the account has no
 * fleet yet. Each test names its own account number, so tests that change or delete a supplement
 * never touch another test's rows. Two inquiry tests share 500011 because they only read it.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The supplements a new account leaves open (supplement 000, new registrant): found by the supplement inquiry and
    /// resumed from the work-in-progress list, its effective date moved. The customers are the agency's (as 004's customer pages leave them); the
    /// account and its fleet are made through New Account.
    /// </summary>
    public class SupplementWorkTests : IClassFixture<IrpProgram>
    {
        private readonly IrpProgram program;
        /// <summary>
        /// Static so that every test instance locks the same object.
        /// </summary>
        private static readonly object accounts = new object();

        public SupplementWorkTests(IrpProgram program) { this.program = program; }

        /// <summary>The customer made an IRP account with its first fleet (New Account, the fleet page saved), once.</summary>
        private IrpProgram.User accountWithFleet(int can)
        {
            // Sign-in happens before the existence check, so a reused account returns a user on
            // the post-sign-in page rather than on MileageDetail; callers therefore always start
            // from a menu.
            IrpProgram.User user = program.SignIn();
            // Makes the fleet check and the creation one step, so two concurrent callers with the
            // same number cannot both see no fleet and both insert the customer rows.
            lock (accounts)
            {
                // A fleet row means the New Account flow already ran for this customer, so nothing
                // is repeated.
                if (Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can)) > 0) return user;
                // Keys are derived from the account number so each customer gets distinct values.
                // For 500011, TIN is 123500011, USDOT is 1500011, PARENT_RIN is 10011, and the two
                // address UID1s are 11*10+1 = 111 and 112.
                program.Execute("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, USDOT_NBR, PARENT_RIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, REG_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) "
                    + "VALUES (" + can + ", 1, 'F', " + (can + 123000000) + ", " + (can + 1000000) + ", " + (can - 490000) + ", 'A', 'B', 'ENT', 'B', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                    + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (" + can + ", 1, 'CARRIER " + can + "', 'C" + can + "', '2026-01-01', 'TEST');"
                    + "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                    + "(" + can + ", " + (can % 1000 * 10 + 1) + ", 'P', '1 MAIN ST', 'COLUMBUS', 'OH', '43215', 'US', '2026-01-01', 'TEST'), (" + can + ", " + (can % 1000 * 10 + 2) + ", 'M', 'PO BOX 10', 'COLUMBUS', 'OH', '43215', 'US', '2026-01-01', 'TEST');");
                // Pressing the buttons in this order is the New Account walk: search the customer,
                // give the status effective date (today, which becomes the fleet's date), proceed,
                // then fill the fleet page and save.
                user.Menu("NEW ACCOUNT");
                user.Press("TBL_FOOT_SEARCH", ("AccountNo", can.ToString()));
                user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED", ("StatusEffectiveDate", DateTime.Today.ToString("MM/dd/yyyy")));
                user.Press("BUTTON_PROCEED");
                user.Press("Proceed", ("ContactName", "JOHN SMITH"), ("PhoneNumber", "6145550100"), ("FltType", "FOR"), ("CommodityClass", "A"),
                    ("InsuranceCompany", "STATE INS"), ("PolicyNbr", "P123"), ("InsuranceExpiryDate", DateTime.Today.AddYears(1).ToString("MM/dd/yyyy")), ("IftaAcctNbr", "OH123456789"));
                user.Press("Button_Proceed");
                // Saving the fleet lands on the mileage step. The WIP tests expect the open
                // supplement to resume here.
                Assert.EndsWith("/MileageDetail", user.Address);
            }
            return user;
        }

        [Fact]
        public void The_supplement_inquiry_lists_the_accounts_open_supplement()
        {
            IrpProgram.User user = accountWithFleet(500011);
            user.Menu("SUPPLEMENT INQUIRY");
            user.Press("SEARCH_AND_PROCEED", ("AccountNO", "500011"));
            Assert.Empty(user.Messages());

            // Only AccountNo narrows the search; the other criteria are sent empty. In the
            // returned row, index 1 is the account, 2 the fleet, 4 the supplement, 5 its date, 6
            // its type and 8 its status.
            JObject grid = JObject.Parse(user.Grid("/IRP/Supplement/getSupplementInqDS", ("sColumns", ",ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,SUP_NBR,SUP_EFF_DT,SUP_TYPE_IND,SUP_STAT_IND"),
                ("AccountNo", "500011"), ("FleetNo", ""), ("FleetExpYear", ""), ("FleetExpMonth", ""), ("SupplementNo", ""), ("InvoiceNo", ""), ("CVOR", ""), ("TIN", ""),
                ("CMVFleetType", ""), ("SupplementStatus", ""), ("SupplementType", "")));
            string[] row = grid["ReturnedRecords"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "500011", "001", "000", DateTime.Today.ToString("MM/dd/yyyy"), "NEW Registrant" }, new[] { row[1], row[2], row[4], row[5], row[6] });
            Assert.Equal("O - OPEN", row[8]);

            // The URL the grid hands back for a single match is escaped because it travels as the
            // id query value.
            user.Get("/IRP/Supplement/ProcessRequest/SupplementInquiryView?id=" + Uri.EscapeDataString((string)grid["autoOpenSuppDetailsUrl"]));   // the one found opens by itself
            Assert.Contains("value=\"500011\"", user.Page);
        }

        /// <summary>The supplement's page opened from the inquiry is left with its Quit, for the IRP main menu.</summary>
        [Fact]
        public void The_supplement_inquiry_views_quit_goes_to_the_main_menu()
        {
            IrpProgram.User user = accountWithFleet(500011);
            user.Menu("SUPPLEMENT INQUIRY");
            user.Press("SEARCH_AND_PROCEED", ("AccountNO", "500011"));
            JObject grid = JObject.Parse(user.Grid("/IRP/Supplement/getSupplementInqDS", ("sColumns", ",ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,SUP_NBR,SUP_EFF_DT,SUP_TYPE_IND,SUP_STAT_IND"),
                ("AccountNo", "500011"), ("FleetNo", ""), ("FleetExpYear", ""), ("FleetExpMonth", ""), ("SupplementNo", ""), ("InvoiceNo", ""), ("CVOR", ""), ("TIN", ""),
                ("CMVFleetType", ""), ("SupplementStatus", ""), ("SupplementType", "")));
            user.Get("/IRP/Supplement/ProcessRequest/SupplementInquiryView?id=" + Uri.EscapeDataString((string)grid["autoOpenSuppDetailsUrl"]));

            user.Press("Quit");
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
        }

        [Fact]
        public void A_supplement_inquiry_without_a_search_value_is_refused()
        {
            IrpProgram.User user = program.SignIn();
            user.Menu("SUPPLEMENT INQUIRY");
            // No fields at all are posted, so the page's own check rejects the search.
            user.Press("SEARCH_AND_PROCEED");
            Assert.Equal(new[] { "Enter at least one search value." }, user.Messages());
        }

        [Fact]
        public void The_work_in_progress_of_an_account_resumes_its_open_supplement_at_its_step()
        {
            IrpProgram.User user = accountWithFleet(500012);
            // The WIP menu item is chosen starting from the IRP default page.
            user.Get("/IRP/General/ProcessRequest/Default");
            user.Menu("WIP");
            user.Press("PROCEED", ("AccountNo", "500012"));
            Assert.EndsWith("/IRP/MILEAGE/ProcessRequest/MileageDetail", user.Address);  // the new registrant's supplement stands at its distance step
            Assert.Contains("value=\"500012\"", user.Page);
        }

        [Fact]
        public void The_work_in_progress_lists_the_open_supplements_found_and_resumes_the_one_picked()
        {
            accountWithFleet(500015);
            IrpProgram.User user = accountWithFleet(500016);
            user.Get("/IRP/General/ProcessRequest/Default");
            user.Menu("WIP");
            // With no account and only fleet 1 given, both 500015 and 500016 match, so WIP shows
            // its list instead of jumping straight to a step.
            user.Press("PROCEED", ("AccountNo", ""), ("FleetNo", "1"));           // every account's fleet 001: more than one open supplement
            Assert.EndsWith("/IRP/WIP/ProcessRequest/WIP", user.Address);

            JObject grid = JObject.Parse(user.Grid("/IRP/WIP/getGvWIPList", ("sColumns", ",ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,CMV_FL_TYPE,SUP_TYPE_IND,SUP_STAT_IND"),
                ("AccountNo", ""), ("FleetNo", "1"), ("FleetExpYear", ""), ("FleetExpMonth", ""), ("SupplementNo", ""), ("CMVFleetType", ""), ("SupplementType", ""), ("SupplementStatus", "")));
            // The grid also holds rows of any other account with a fleet 001, so the assertions
            // only look for these two accounts.
            var rows = grid["aaData"].Select(r => r.ToObject<string[]>()).ToList();
            Assert.Contains(rows, r => r[1] == "500015");
            // Single fails if 500016 appears twice, which would mean its account was created more
            // than once.
            string[] row = rows.Single(r => r[1] == "500016");
            // Here the supplement number comes back unpadded as "0", unlike the "000" of the
            // inquiry and update grids.
            Assert.Equal(new[] { "001", "0", "AAC", "O - OPEN" }, new[] { row[2], row[5], row[7], row[8] });

            // Column 9 of the row carries the argument the grid's select button posts.
            user.Press("GRID_SELECT", ("grid_argument", row[9]));
            Assert.EndsWith("/IRP/MILEAGE/ProcessRequest/MileageDetail", user.Address);
            Assert.Contains("value=\"500016\"", user.Page);
        }

        [Fact]
        public void A_resumed_supplement_cancelled_is_backed_out()
        {
            IrpProgram.User user = accountWithFleet(500017);
            user.Get("/IRP/General/ProcessRequest/Default");
            user.Menu("WIP");
            user.Press("PROCEED", ("AccountNo", "500017"));
            // Cancelling a resumed new registrant deletes both its supplement and its fleet, so no
            // other test may use 500017.
            user.Press("BAN");
            Assert.EndsWith("/IRP/General/ProcessRequest/Default", user.Address);
            Assert.Equal(new[] { "[I] The transaction is cancelled." }, user.Messages());
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500017")));   // the new account's supplement and fleet are gone
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 500017")));
        }
    
        /// <summary>The account's open supplement picked in the update effective date search (its grid's Select) and given the date.</summary>
        private static void newEffectiveDate(IrpProgram.User user, int can, DateTime date)
        {
            // Requires exactly one supplement on the account (Single below), so it cannot serve
            // 500018, which gets a second one.
            user.Menu("UPDATE EFFECTIVE DATE");
            user.Press("BUTTON_PROCEED", ("AccountNO", can.ToString()));
            JObject grid = JObject.Parse(user.Grid("/IRP/UpdateSuppEffctDate/getSupplementList", ("sColumns", "Fl_EXP_CCYY,SUP_NBR,SUP_TYPE_IND,SUP_STAT_IND,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM"),
                ("AccountNo", can.ToString()), ("FleetNo", ""), ("FleetExpYear", ""), ("SupplementNo", "")));
            string[] row = grid["aaData"].Single().ToObject<string[]>();
            // After the first column come supplement number, type and status. Column 0 is the grid
            // argument used by the select.
            Assert.Equal(new[] { "000", "AAC", "O - OPEN" }, row.Skip(1).Take(3));
            user.Press("BUTTON_GRID_SELECT_SUPPLEMENT", ("grid_argument", row[0]));
            user.Press("BUTTON_PROCEED", ("newSupEffDate", date.ToString("MM/dd/yyyy")));
        }

        [Fact]
        public void A_supplements_effective_date_is_moved_to_the_date_given()
        {
            IrpProgram.User user = accountWithFleet(500013);
            newEffectiveDate(user, 500013, DateTime.Today.AddDays(10));
            Assert.Empty(user.Messages());
            // The date is checked on the confirmation page shown before the update is pressed.
            Assert.Contains(DateTime.Today.AddDays(10).ToString("MM/dd/yyyy"), user.Text);       // the new date and the registration months, to confirm
            user.Press("BUTTON_UPDATE");
            Assert.Equal(new[] { "[I] Record updated." }, user.Messages());
            // SUP_NBR 0 is the new registrant's supplement, stored unpadded.
            Assert.Equal(DateTime.Today.AddDays(10), Convert.ToDateTime(program.Scalar("SELECT SUP_EFF_DT FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500013 AND SUP_NBR = 0")));
        }

        /// <summary>The update effective date grid sorted by its Supplement No header (its columns named as the page's script names them) lists the account's open supplements by number.</summary>
        [Fact]
        public void The_update_effective_date_grid_sorts_by_the_header_clicked()
        {
            IrpProgram.User user = accountWithFleet(500018);
            // The copy is made only while the account has exactly one supplement, so reruns
            // against the same database never add a third. It duplicates that row under number 1.
            if (Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500018")) == 1)   // a second open supplement
                program.Execute("INSERT INTO dbo.MCS_IR_SUP (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, SUP_EFF_DT, CREATE_TS, LAST_UPD_TS, LAST_UPD_USERID) "
                    + "SELECT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, 1, SUP_TYPE_IND, SUP_STAT_IND, SUP_EFF_DT, CREATE_TS, LAST_UPD_TS, LAST_UPD_USERID FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500018");
            user.Menu("UPDATE EFFECTIVE DATE");
            user.Press("BUTTON_PROCEED", ("AccountNO", "500018"));
            // The sColumns value is rebuilt from the page's own sName entries, so sort column 1
            // means whatever the page's second column is named. Sorting it descending should give
            // 001 before 000.
            string columns = string.Join(",", System.Text.RegularExpressions.Regex.Matches(user.Page, "\"sName\": \"([^\"]*)\"").Select(m => m.Groups[1].Value));
            JObject grid = JObject.Parse(user.Grid("/IRP/UpdateSuppEffctDate/getSupplementList", ("sColumns", columns), ("iSortCol_0", "1"), ("sSortDir_0", "desc"),
                ("AccountNo", "500018"), ("FleetNo", ""), ("FleetExpYear", ""), ("SupplementNo", "")));
            Assert.Equal(new[] { "001", "000" }, grid["aaData"].Select(r => (string)r[1]));
        }

        [Fact]
        public void A_new_registrants_effective_date_before_the_fleets_is_refused()
        {
            IrpProgram.User user = accountWithFleet(500014);
            // Ten days before today is earlier than the fleet's effective date, which the New
            // Account walk set to today.
            newEffectiveDate(user, 500014, DateTime.Today.AddDays(-10));
            Assert.Equal(new[] { "The supplement effective date cannot be earlier than the fleet effective date." }, user.Messages());
            // The refused date leaves the supplement's effective date at today.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(program.Scalar("SELECT SUP_EFF_DT FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500014 AND SUP_NBR = 0")));
        }
    }
}
