/*
 * Drives the IRP site's fleet pages as a signed-in user: first-fleet checks on NEW ACCOUNT, an
 * UPDATE FLEET that opens a fleet with an unset date, and an update refused while licensing is
 * stopped. Each test makes a customer under its own account number, walks the menus, and posts
 * form fields with Press. It then checks the page's messages, its HTML and rows read back with
 * Scalar. The UPDATE FLEET tests pick their fleet the way the page's grid does: they post to the
 * grid's data endpoint, load the search page, then press FleetSelect with the row's cells joined
 * by '#'. Both classes are in the "IRP site" collection, so xUnit runs them one after another with
 * the other tests in that collection.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>The fleet page's own checks, a first fleet's page saved again from the page its errors show on.</summary>
    [Collection("IRP site")]
    public class FleetPageTests : IClassFixture<IrpSite>
    {
        /// <summary>
        /// The site fixture, shared by this class's tests through IClassFixture.
        /// </summary>
        private readonly IrpSite program;

        public FleetPageTests(IrpSite program) { this.program = program; }

        [Fact]
        public void A_first_fleet_with_a_blank_or_malformed_IFTA_account_number_is_refused_then_saved_once_corrected()
        {
            // Its own account number, so the queries by ACCOUNT_NBR below read only this test's
            // fleet.
            VehicleTests.Customer(program, 550061, "ORBIT CARRIERS");
            IrpSite.User user = program.SignIn();
            user.Menu("NEW ACCOUNT");
            user.Press("TBL_FOOT_SEARCH", ("AccountNo", "550061"));
            // The account's detail is dated today; the BUTTON_PROCEED after it opens the fleet
            // page the next posts go to.
            user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED", ("StatusEffectiveDate", IrpSite.Today));
            user.Press("BUTTON_PROCEED");
            (string, string)[] fleet(string ifta) => new[] { ("ContactName", "JOHN SMITH"), ("PhoneNumber", "6145550100"), ("FltType", "FOR"), ("CommodityClass", "A"), ("InsuranceCompany", "STATE INS"),
                ("PolicyNbr", "P123"), ("InsuranceExpiryDate", DateTime.Today.AddYears(1).ToString("MM/dd/yyyy")), ("IftaAcctNbr", ifta), ("FltStatus", "A") };

            user.Press("Proceed", fleet(""));   // no IFTA account unticked: the format check's message (a 500 when the blank bound as null)
            Assert.Equal(new[] { "The IFTA account number must be two letters followed by nine digits." }, user.Messages());
            // A value present but too short gets the same single message, and the page stays put
            // for the corrected post.
            user.Press("Proceed", fleet("OH12"));
            Assert.Equal(new[] { "The IFTA account number must be two letters followed by nine digits." }, user.Messages());
            user.Press("Proceed", fleet("OH123456789"));   // saved again from the page its errors show on
            Assert.Empty(user.Messages());
            // This second proceed completes the save; the address then shows the flow moved on to
            // mileage.
            user.Press("Button_Proceed");
            Assert.EndsWith("/IRP/MILEAGE/ProcessRequest/MileageDetail", user.Address);
            // Read straight from the fleet table, so the check covers what was stored, not just
            // what the page shows.
            Assert.Equal("OH123456789", program.Scalar("SELECT IFTA_ACCT_NBR FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 550061"));
            Assert.Equal(444555061, Convert.ToInt32(program.Scalar("SELECT TIN FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 550061")));   // the customer's TIN, which the page posts as BN (was 0)
        }

        [Fact]
        public void A_first_fleet_with_no_contact_name_is_refused_its_message()
        {
            VehicleTests.Customer(program, 550062, "ORBIT CARRIERS");
            IrpSite.User user = program.SignIn();
            user.Menu("NEW ACCOUNT");
            user.Press("TBL_FOOT_SEARCH", ("AccountNo", "550062"));
            user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED", ("StatusEffectiveDate", IrpSite.Today));
            user.Press("BUTTON_PROCEED");

            // Every field is valid except the blank contact name, so the expected message can only
            // come from that check.
            user.Press("Proceed", ("ContactName", ""), ("PhoneNumber", "6145550100"), ("FltType", "FOR"), ("CommodityClass", "A"), ("InsuranceCompany", "STATE INS"),
                ("PolicyNbr", "P123"), ("InsuranceExpiryDate", DateTime.Today.AddYears(1).ToString("MM/dd/yyyy")), ("IftaAcctNbr", "OH123456789"), ("FltStatus", "A"));
            Assert.Contains("Enter a valid Contact Name.", user.Messages());   // GEN1226 (was a 500: the check read the empty name's ToString())
            // A count of zero shows the refused post wrote no fleet row.
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 550062")));
        }

        [Fact]
        public void A_fleet_with_no_insurance_expiry_date_opens_with_the_field_empty()
        {
            VehicleTests.Customer(program, 550613, "ORBIT CARRIERS");
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 550613, "A");
            // The date is cleared in the table after the fleet is made, so the page is opened on a
            // stored null.
            program.Execute("UPDATE dbo.MCS_IR_FL SET INS_EXP_DT = NULL WHERE ACCOUNT_NBR = 550613");

            user.Menu("UPDATE FLEET");
            user.Press("Proceed", ("AccountNO", "550613"));
            // Posts DataTables server-side parameters; sColumns lists the column names sent with
            // the request, and the other search fields are left blank so only the account filters.
            string rows = user.Post("/IRP/Fleet/getFleetListForEnq", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "desc"),
                ("sColumns", "ACCOUNT_NBR,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,REGISTRANT_NAME,USDOT_NBR,FL_CVOR,FL_DBA_NAME,FL_CARRIER_TYPE_IND"),
                ("AccountNo", "550613"), ("FleetNbr", ""), ("FltExpYear", ""), ("TinNbr", ""), ("RegistrantName", ""), ("USDOT", ""), ("DBA", ""));
            // Single fails the test unless exactly one fleet row comes back for the account.
            string[] fleet = JObject.Parse(rows)["aaData"].Single().ToObject<string[]>();
            // The search page is loaded first so FleetSelect is pressed from the page that holds
            // the grid.
            user.Get("/IRP/Fleet/ProcessRequest/UpdateFleetSearch");
            // The row's cells 1, 2, 3 and 9 joined with '#' make the selection key the FleetSelect
            // post carries.
            user.Press("FleetSelect", ("grid_argument", fleet[1] + "#" + fleet[2] + "#" + fleet[3] + "#" + fleet[9]));

            Assert.Contains("value=\"JOHN SMITH\"", user.Page);
            Assert.Matches("name=\"InsuranceExpiryDate\"[^>]*value=\"\"", user.Page);   // empty, as every unset date (was 01/01/0001)
        }
    }

    /// <summary>UPDATE FLEET while the licensing system is down: the fleet's change is sent to it, the failure shown on FLEETVIEWMASTER, nothing saved.</summary>
    [Collection("IRP site")]
    public class FleetLicensingDownTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite program;

        public FleetLicensingDownTests(IrpSite program) { this.program = program; }

        [Fact]
        public void A_fleets_dba_change_the_licensing_system_cannot_take_is_shown_on_the_fleet_view_and_not_saved()
        {
            VehicleTests.Customer(program, 550071, "ORBIT CARRIERS");
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 550071, "A");
            // The RIN is read before anything changes, for the final comparison.
            object rin = program.Scalar("SELECT FL_RIN FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 550071");
            // With licensing stopped, the update's call to it fails.
            program.StopLicensing();

            user.Menu("UPDATE FLEET");
            user.Press("Proceed", ("AccountNO", "550071"));
            string rows = user.Post("/IRP/Fleet/getFleetListForEnq", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "desc"),
                ("sColumns", "ACCOUNT_NBR,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,REGISTRANT_NAME,USDOT_NBR,FL_CVOR,FL_DBA_NAME,FL_CARRIER_TYPE_IND"),
                ("AccountNo", "550071"), ("FleetNbr", ""), ("FltExpYear", ""), ("TinNbr", ""), ("RegistrantName", ""), ("USDOT", ""), ("DBA", ""));
            string[] fleet = JObject.Parse(rows)["aaData"].Single().ToObject<string[]>();
            user.Get("/IRP/Fleet/ProcessRequest/UpdateFleetSearch");
            user.Press("FleetSelect", ("grid_argument", fleet[1] + "#" + fleet[2] + "#" + fleet[3] + "#" + fleet[9]));
            // Only the DBA field is posted, so the DBA is the fleet's one change.
            user.Press("Proceed", ("DBA", "ORBIT LINES"));
            user.Press("Button_Proceed");

            Assert.EndsWith("/IRP/Fleet/ProcessRequest/FleetView", user.Address);   // FLEETVIEWMASTER's form
            // Single also fails the test if any other message appears beside the service failure.
            Assert.Contains("The VRSX01DATALICENSINGUPDATE service failed", Assert.Single(user.Messages()));
            Assert.Contains("value=\"ORBIT LINES\"", user.Page);
            user.Press("Button_Proceed");                                          // tried again from the fleet view: refused again
            Assert.Contains("The VRSX01DATALICENSINGUPDATE service failed", Assert.Single(user.Messages()));
            // The expected text joins the DBA name as it stood with the RIN read earlier, so any
            // change to either fails the check.
            Assert.Equal("ORBIT " + rin, program.Scalar("SELECT FL_DBA_NAME + ' ' + CAST(FL_RIN AS varchar(12)) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 550071"));   // nothing saved
        }
    }
}
