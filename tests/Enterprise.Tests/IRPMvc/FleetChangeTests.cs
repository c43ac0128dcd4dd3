using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// UPDATE FLEET (the fleet searched, picked in the grid, its page saved), and the fleet changes of the supplement card, CHANGE DBA NAME (CFN) and CHANGE CARRIER TYPE (CFF), on a paid fleet:
    /// the supplement search opens the supplement on the fleet page, the change saved, billed and paid in cash at 004's cart.
    /// </summary>
    [Collection("IRP site")]
    public class FleetChangeTests : IClassFixture<FleetChangeTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;

        public FleetChangeTests(Counter counter) { program = counter.Site; }

        /// <summary>The customer's fleet paid in cash, then the menu item picked, the account's fleet picked in the search's grid: on the fleet page.</summary>
        private IrpSite.User onPaidFleet(int can, string vin, string item)
        {
            VehicleTests.Customer(program, can, "ORBIT CARRIERS");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, can, "A");
            PaymentTests.PaidInCash(program, out _, can, "ORBIT CARRIERS", vin, user);
            user.Menu(item);
            user.Press("Proceed", ("AccountNo", can.ToString()), ("suppEffectiveDate", IrpSite.Today));
            Assert.Empty(user.Messages());
            string fleets = user.Post("/IRP/Supplement/getFeetList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"),
                ("sColumns", "Fl_EXP_CCYY,ACCOUNT_NBR,FL_NBR,FL_EXP_MM,FL_EXP_CCYY,CMV_FL_TYPE,"), ("iSortCol_0", "1"), ("sSortDir_0", "desc"),
                ("AccountNo", can.ToString()), ("FleetNbr", "0"), ("FltExpYear", "0"), ("FltExpMonth", "0"));
            string[] fleet = JObject.Parse(fleets)["aaData"].Single().ToObject<string[]>();
            user.Get("/IRP/Supplement/ProcessRequest/SupplementSearch");
            user.Press("Search", ("grid_argument", fleet[1] + "#" + fleet[2] + "#" + fleet[4] + "#" + fleet[3]), ("suppEffectiveDate", IrpSite.Today));
            Assert.EndsWith("/IRP/Fleet/ProcessRequest/IRP112_FLEET", user.Address);
            return user;
        }

        /// <summary>The fleet page checked and saved, the supplement billed (its documents satisfied) and its invoice paid in cash at 004's cart; the amount paid.</summary>
        private string savedBilledAndPaid(IrpSite.User user, int can, params (string, string)[] changed)
        {
            user.Press("Proceed", changed);
            Assert.Empty(user.Messages());
            user.Press("Button_Proceed");
            Assert.EndsWith("/IRP/BILLING/ProcessRequest/BILLING", user.Address);
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            user.Press("Continue", ("Chk30daysTear", "false"));   // the TA box disabled on the invoice's page: only its hidden false posted
            Assert.EndsWith("/IRP/PAYMENT/ProcessRequest/InitPayment", user.Address);
            Assert.Contains("[I] The invoice is generated.", user.Messages());
            user.Press("InitPaymentProceed", ("ReceiptDate", IrpSite.Today));
            user.Press("InitpaymentConfirmProceed");
            Assert.EndsWith("/Enterprise/PaymentCollection/ProcessRequest/Payment_Collection", user.Address);
            int invoice = Convert.ToInt32(program.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 1"));
            string paid = PaymentTests.InCashAtTheCart(program, user, invoice, can, "ORBIT CARRIERS");
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            return paid;
        }

        [Fact]
        public void A_paid_fleets_dba_name_is_changed_on_its_supplement_billed_and_paid()
        {
            IrpSite.User user = onPaidFleet(530011, "1XKAD49X0CJ353011", "CHANGE DBA NAME");
            Assert.Contains("value=\"ORBIT\"", user.Page);   // the fleet's DBA name and addresses as they stand
            Assert.Contains("value=\"PO BOX 40\"", user.Page);
            string paid = savedBilledAndPaid(user, 530011, ("DBA", "ORBIT EXPRESS"));
            Assert.Equal("ORBIT EXPRESS", program.Scalar("SELECT FL_DBA_NAME FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 530011"));
            Assert.Equal("CFN C", program.Scalar("SELECT SUP_TYPE_IND + ' ' + SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 530011 AND SUP_NBR = 1"));
            Assert.Equal("11.00", paid);   // the administration fee: a name change bills no vehicle
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
        }

        [Fact]
        public void A_paid_fleets_carrier_type_is_changed_on_its_supplement_billed_and_paid()
        {
            IrpSite.User user = onPaidFleet(530012, "1XKAD49X0CJ353012", "CHANGE CARRIER TYPE");
            Assert.Equal("FOR", program.Scalar("SELECT FL_CARRIER_TYPE_IND FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 530012"));   // as the new fleet was saved
            string paid = savedBilledAndPaid(user, 530012, ("FltType", "PVT"));
            Assert.Equal("11.00", paid);   // the administration fee: the fee calculator bills the change of the fleet's tractor (old carrier type from the fleet's history), whose 80,000 lb rates are the same for both types
            Assert.Equal("PVT", program.Scalar("SELECT FL_CARRIER_TYPE_IND FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 530012"));
            Assert.Equal("CFF C", program.Scalar("SELECT SUP_TYPE_IND + ' ' + SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 530012 AND SUP_NBR = 1"));
        }

        [Fact]
        public void A_dba_name_change_with_part_of_the_mailing_address_cleared_is_refused_its_missing_fields()
        {
            IrpSite.User user = onPaidFleet(530013, "1XKAD49X0CJ353013", "CHANGE DBA NAME");
            user.Press("Proceed", ("DBA", "ORBIT EXPRESS"), ("Addressess[1].AddrLine1", ""), ("Addressess[1].City", ""));   // the mailing address's street and city cleared
            Assert.Equal(new[] { "Mailing address city is required.", "Mailing address line 1 is required." }, user.Messages());
            Assert.EndsWith("/IRP/Fleet/ProcessRequest/FleetEdit", user.Address);
            Assert.Equal("ORBIT", program.Scalar("SELECT FL_DBA_NAME FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 530013"));   // nothing saved
        }

        /// <summary>UPDATE FLEET: the account's fleets searched (the grid's data call, as its script makes it after Proceed), one picked: its fleet page.</summary>
        private IrpSite.User toUpdate(int can)
        {
            VehicleTests.Customer(program, can, "ORBIT CARRIERS");
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, can, "A");
            user.Menu("UPDATE FLEET");
            user.Press("Proceed", ("AccountNO", can.ToString()));
            Assert.Empty(user.Messages());
            Assert.Contains("id=\"FleetUpdateSearchGrid\"", user.Page);   // the fleets' grid shown
            string rows = user.Post("/IRP/Fleet/getFleetListForEnq", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "desc"),
                ("sColumns", "ACCOUNT_NBR,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,REGISTRANT_NAME,USDOT_NBR,FL_CVOR,FL_DBA_NAME,FL_CARRIER_TYPE_IND"),
                ("AccountNo", can.ToString()), ("FleetNbr", ""), ("FltExpYear", ""), ("TinNbr", ""), ("RegistrantName", ""), ("USDOT", ""), ("DBA", ""));
            string[] fleet = JObject.Parse(rows)["aaData"].Single().ToObject<string[]>();
            user.Get("/IRP/Fleet/ProcessRequest/UpdateFleetSearch");
            user.Press("FleetSelect", ("grid_argument", fleet[1] + "#" + fleet[2] + "#" + fleet[3] + "#" + fleet[9]));   // the row's Select
            Assert.EndsWith("/IRP/Fleet/ProcessRequest/FleetEdit", user.Address);
            return user;
        }

        [Fact]
        public void A_fleets_contact_details_are_updated_from_update_fleet()
        {
            IrpSite.User user = toUpdate(530014);
            user.Press("Proceed", ("PhoneNumber", "6145550199"), ("DBA", "ORBIT LINES"));
            Assert.Empty(user.Messages());
            user.Press("Button_Proceed");
            Assert.Equal(new[] { "[I] The fleet is updated." }, user.Messages());
            Assert.Equal("ORBIT LINES 6145550199", program.Scalar("SELECT FL_DBA_NAME + ' ' + FL_PHONE FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 530014"));
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 530014 AND FL_RIN > 0")));   // the fleet keeps its licensing RIN (the page posts it back)
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 530014 AND SUP_NBR > 0")));   // no supplement: an update bills nothing
        }

        [Fact]
        public void An_update_fleet_search_with_no_criterion_is_refused()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("UPDATE FLEET");
            user.Press("Proceed");
            Assert.Contains("Enter at least one search criterion.", user.Text);
            Assert.DoesNotContain("id=\"FleetUpdateSearchGrid\"", user.Page);   // no fleets' grid
        }
    }
}
