using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The supplement card's vehicle amendments (AMEND VEHICLE WITH FEE, CVF; WITHOUT FEE, CVN) on a paid fleet's tractor, billed and
    /// paid at 004's cart as PaidFleetVehicleTests pays its supplements; its FLEET TO FLEET TRANSFER (XFF) up to the from-fleet's check.
    /// </summary>
    [Collection("IRP site")]
    public class AmendVehicleTests : IClassFixture<AmendVehicleTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;

        public AmendVehicleTests(Counter counter) { program = counter.Site; }

        /// <summary>The amendment picked on the customer's paid fleet, its tractor found by VIN on the vehicle page (its colour, fuel and title
        /// jurisdiction, held as "code - description", picked in their lists: the page posts them as drawn), the change and the safety USDOT given, Proceed.</summary>
        private IrpSite.User amending(int can, string vin, string item, string code, params (string, string)[] change)
        {
            IrpSite.User user = PaidFleetVehicleTests.onPaidFleet(program, can, vin, item);
            Assert.Equal(code, program.Scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 1"));   // the supplement opened
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS", user.Address);
            user.Press("VehicleAmend", ("ChangeVehVIN", vin));
            Assert.Contains(vin, user.Page);
            Assert.Contains("<option selected=\"selected\" value=\"WH\">", user.Page);   // nothing was selected: Proceed posted them empty (a 500)
            Assert.Contains("<option selected=\"selected\" value=\"D\">", user.Page);
            Assert.Contains("<option selected=\"selected\" value=\"OH\">", user.Page);
            string usdot = program.Scalar("SELECT USDOT_NBR FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can).ToString();
            user.Press("Proceed", new[] { ("VehDtlSafetyUsdot", usdot) }.Concat(change).ToArray());
            return user;
        }

        /// <summary>The amendment given, confirmed and saved on the supplement.</summary>
        private IrpSite.User amended(int can, string vin, string item, string code, params (string, string)[] change)
        {
            IrpSite.User user = amending(can, vin, item, code, change);
            Assert.Empty(user.Messages());
            user.Press("PROCEED");
            Assert.Equal(code, program.Scalar("SELECT SRVC_TYPE_IND FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 1"));
            return user;
        }

        [Fact]
        public void A_paid_fleets_tractor_is_amended_with_fee_billed_and_paid()
        {
            IrpSite.User user = amended(520761, "1XKAD49X0CJ520761", "AMEND VEHICLE WITH FEE", "CVF", ("VehDtlUnladenWeight", "19000"));
            Assert.Equal(19000, Convert.ToInt32(program.Scalar("SELECT V.UNLADEN_WGT FROM dbo.MCS_IR_VEH_SUP S JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = S.VEH_ID AND V.SEQ_NBR = S.SEQ_NBR WHERE S.ACCOUNT_NBR = 520761 AND S.SUP_NBR = 1")));
            int invoice = PaidFleetVehicleTests.billedAndPaidInCash(program, user, 520761, "ORBIT CARRIERS", 1);
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal(11.00m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // the administration fee
            Assert.Contains("[I] Credentials requested for 1 vehicle(s): 0 assigned, 1 not assigned.", user.Messages());
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 520761 AND SUP_NBR = 1"));
        }

        [Fact]
        public void A_paid_fleets_tractor_is_amended_without_fee_billed_and_paid()
        {
            IrpSite.User user = amended(520762, "1XKAD49X0CJ520762", "AMEND VEHICLE WITHOUT FEE", "CVN", ("VehDtlColor", "BK"));
            Assert.Equal("BK", program.Scalar("SELECT V.COLOR FROM dbo.MCS_IR_VEH_SUP S JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = S.VEH_ID AND V.SEQ_NBR = S.SEQ_NBR WHERE S.ACCOUNT_NBR = 520762 AND S.SUP_NBR = 1"));
            int invoice = PaidFleetVehicleTests.billedAndPaidInCash(program, user, 520762, "ORBIT CARRIERS", 1);
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal(11.00m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // the administration fee
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 520762 AND SUP_NBR = 1"));
        }
    

        /// <summary>Pay Now of a fleet's supplement while an earlier one is invoiced and unpaid: the payment edit matrix (XML/payment_edit_demo.xml,
        /// which no file held: a 500) lets an amendment without fee be paid before the amendment with fee, so its invoice goes on to the cart.</summary>
        [Fact]
        public void An_amendment_is_paid_now_while_an_earlier_amendment_is_unpaid()
        {
            IrpSite.User user = amended(520765, "1XKAD49X0CJ520765", "AMEND VEHICLE WITH FEE", "CVF", ("VehDtlUnladenWeight", "19000"));
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            Assert.Equal("I", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 520765 AND SUP_NBR = 1"));   // invoiced, left unpaid

            PaidFleetVehicleTests.onSupplement(program, user, 520765, "AMEND VEHICLE WITHOUT FEE");
            user.Press("VehicleAmend", ("ChangeVehVIN", "1XKAD49X0CJ520765"));
            user.Press("Proceed", ("VehDtlSafetyUsdot", program.Scalar("SELECT USDOT_NBR FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 520765").ToString()), ("VehDtlColor", "BK"));
            user.Press("PROCEED");
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            user.Press("Continue", ("Chk30daysTear", "false"));
            user.Press("InitPaymentProceed", ("ReceiptDate", IrpSite.Today));
            user.Press("InitpaymentConfirmProceed");
            Assert.EndsWith("/Enterprise/PaymentCollection/ProcessRequest/Payment_Collection", user.Address);
            Assert.Contains("SUPP#:002", user.Text);   // the amendment without fee in the cart
        }

        /// <summary>A tractor paid with the one plate of 004's inventory (PU761) amended without fee: the amendment keeps its plate (no new
        /// plate, NEW_PLATE_F N, as the paid supplement's plate was assigned, A), and its credentials, paid, are given that plate again.</summary>
        [Fact]
        public void A_plated_tractor_amended_without_fee_keeps_its_plate()
        {
            PaidFleetVehicleTests.PlatesAssigned(program, "761", "761");   // the one plate: a new plate for the amendment would find none
            IrpSite.User user = amended(520764, "1XKAD49X0CJ520764", "AMEND VEHICLE WITHOUT FEE", "CVN", ("VehDtlColor", "BK"));
            const string amendment = " FROM dbo.MCS_IR_VEH_SUP S JOIN dbo.MCS_IR_REG R ON R.REG_ID = S.REG_ID WHERE S.ACCOUNT_NBR = 520764 AND S.SUP_NBR = ";
            Assert.Equal("A PU761", program.Scalar("SELECT S.NEW_PLATE_F + ' ' + R.PLATE_NBR" + amendment + "0"));
            Assert.Equal("N PU761", program.Scalar("SELECT S.NEW_PLATE_F + ' ' + R.PLATE_NBR" + amendment + "1"));
            PaidFleetVehicleTests.billedAndPaidInCash(program, user, 520764, "ORBIT CARRIERS", 1);
            Assert.Contains("[I] Credentials requested for 1 vehicle(s): 1 assigned, 0 not assigned.", user.Messages());
            Assert.Equal("PU761", program.Scalar("SELECT R.PLATE_NBR" + amendment + "1"));
        }

        [Fact]
        public void An_amendment_without_fee_is_refused_a_change_of_unladen_weight()
        {
            IrpSite.User user = amending(520763, "1XKAD49X0CJ520763", "AMEND VEHICLE WITHOUT FEE", "CVN", ("VehDtlUnladenWeight", "19000"));
            Assert.Contains(user.Messages(), m => m.StartsWith("An amendment without fee may not change:"));   // the field's label is a text resource (none ship)
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 520763 AND SUP_NBR = 1")));   // nothing saved on the supplement
        }

        [Fact]
        public void A_fleet_to_fleet_transfer_from_the_fleet_itself_is_refused()
        {
            IrpSite.User user = PaidFleetVehicleTests.onPaidFleet(program, 520771, "1XKAD49X0CJ520771", "FLEET TO FLEET TRANSFER");
            Assert.Equal("XFF", program.Scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 520771 AND SUP_NBR = 1"));   // the supplement opened on the fleet picked
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/FLEET_TO_FLEET_VEHICLE_SELECTION", user.Address);   // the transfer's vehicle selection, asking the from-fleet
            user.Press("SUBMIT", ("FleetNo", "1"));
            Assert.Contains("The vehicles cannot be transferred from the fleet they are transferred to.", user.Text);
        }
    }
}
