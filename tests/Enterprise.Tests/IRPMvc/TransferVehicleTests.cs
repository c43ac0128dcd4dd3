using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// ADD WITH TRANSFER VEHICLE (AXV) on a paid fleet: the vehicle page's old-vehicle panel (the vehicle it replaces, copied from the fleet by its
    /// unit number), the new tractor given and confirmed, billed and paid in cash at 004's cart.
    /// </summary>
    [Collection("IRP site")]
    public class TransferVehicleTests : IClassFixture<TransferVehicleTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;

        public TransferVehicleTests(Counter counter) { program = counter.Site; }

        /// <summary>The old vehicle (unit 101) copied into the vehicle page's old-vehicle panel, then the new tractor given with the old one's deletion, Proceed.</summary>
        private static void copiedAndGiven(IrpSite.User user, string oldVin, string newVin, params (string, string)[] reason)
        {
            user.Press("VehicleCopyFrom", ("OldVehUnitNo", "101"));
            Assert.Empty(user.Messages());
            Assert.Contains("value=\"" + oldVin + "\"", user.Page);
            user.Press("Proceed", VehicleTests.tractor(newVin, "102").Concat(new[] { ("OldVehDeletionDate", IrpSite.Today), ("OldVehPlateStatus", "OTH"), ("plateReturnDate", IrpSite.Today),
                ("PlateReturndoc", "R") }).Concat(reason).ToArray());
        }

        [Fact]
        public void A_paid_fleets_tractor_is_replaced_by_a_transfer_vehicle_billed_and_paid()
        {
            IrpSite.User user = PaidFleetVehicleTests.onPaidFleet(program, 540402, "1XKAD49X0CJ540402", "ADD WITH TRANSFER VEHICLE");
            Assert.Equal("AXV", program.Scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 540402 AND SUP_NBR = 1"));   // the supplement opened
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS", user.Address);

            // The old vehicle copied from the fleet by its unit number: its VIN and plate filled in; the new tractor given with the old one's deletion: confirmed and saved.
            copiedAndGiven(user, "1XKAD49X0CJ540402", "1XKAD49X0CJ540412", ("OldVehDeletionResion", "OTH"));
            Assert.Empty(user.Messages());
            Assert.Contains("1XKAD49X0CJ540402", user.Page);
            user.Press("PROCEED");
            string row(string vin) => program.Scalar("SELECT VS.SRVC_TYPE_IND FROM dbo.MCS_IR_VEH_SUP VS JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = VS.VEH_ID AND V.SEQ_NBR = VS.SEQ_NBR WHERE VS.ACCOUNT_NBR = 540402 AND VS.SUP_NBR = 1 AND V.VIN_ID = '" + vin + "'")?.ToString();
            Assert.Equal("AXT", row("1XKAD49X0CJ540412"));   // the new tractor added with transfer
            Assert.Equal("AXF", row("1XKAD49X0CJ540402"));   // the old one taken off

            int invoice = PaidFleetVehicleTests.billedAndPaidInCash(program, user, 540402, "ORBIT CARRIERS", 1);
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal(11.00m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // the new tractor's fees credited by the old one's (same weight group): the administration fee
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 540402 AND SUP_NBR = 1"));
        }
    
        [Fact]
        public void A_transfer_vehicle_is_refused_an_old_unit_the_fleet_lacks_and_a_missing_deletion_reason()
        {
            IrpSite.User user = PaidFleetVehicleTests.onPaidFleet(program, 540403, "1XKAD49X0CJ540403", "ADD WITH TRANSFER VEHICLE");
            user.Press("VehicleCopyFrom", ("OldVehUnitNo", "999"));   // a unit the fleet does not have
            Assert.Equal(new[] { "No vehicle of the fleet matches the search." }, user.Messages());
            copiedAndGiven(user, "1XKAD49X0CJ540403", "1XKAD49X0CJ540413");
            Assert.Equal(new[] { "Enter a valid Deletion Reason." }, user.Messages());
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 540403 AND SUP_NBR = 1")));   // nothing saved
        }
    }
}
