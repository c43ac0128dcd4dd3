using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// Issue 35: credentials of a paid supplement. A tractor that keeps a plate the fleet already holds on the licensing
    /// system: 016's vehicle check asks the licensing system (VELLENO's vehicle/plate/registrant enquiry E10, stubs/VELLENO)
    /// who holds the plate; the supplement billed and paid in cash at 004's cart (PaymentTests' steps), the credential
    /// assignment gives the vehicle that plate.
    /// </summary>
    [Collection("IRP site")]
    public class CredentialTests : IClassFixture<CredentialTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;

        public CredentialTests(Counter counter) { program = counter.Site; }

        [Fact]
        public void A_tractor_keeping_the_fleets_plate_is_paid_and_given_that_plate()
        {
            // Last year's registration of the fleet carried plate 1234PA (the licensing system holds it under the fleet's RIN).
            program.Execute("INSERT INTO dbo.MCS_IR_REG (REG_ID, VEH_ID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, PLATE_NBR) VALUES (990001, 990001, 500001, 1, "
                + (DateTime.Today.Year - 1) + ", 12, '1234PA')");

            IrpSite.User user = PaymentTests.PaidInCash(program, out int invoice, ("IsUseExistingPlate", "true"), ("ExistingPlate", "1234PA"));

            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Contains("Credentials requested for 1 vehicle(s): 1 assigned, 0 not assigned.", user.Text);
            Assert.Contains("The payment receipt and the credentials are shown.", user.Text);
            const string registration = " FROM dbo.MCS_IR_REG R JOIN dbo.MCS_IR_VEH_SUP VS ON VS.REG_ID = R.REG_ID WHERE VS.ACCOUNT_NBR = 500001";
            Assert.Equal("1234PA", program.Scalar("SELECT R.PLATE_NBR" + registration));   // the plate it kept
            Assert.Equal(DateTime.Today, Convert.ToDateTime(program.Scalar("SELECT R.CAB_CARD_ISSUE_DT" + registration)));   // its cab card printed today
            Assert.NotEqual(DBNull.Value, program.Scalar("SELECT R.CAB_CARD_NBR" + registration));
        }

        [Fact]
        public void A_plate_the_licensing_system_does_not_hold_is_refused_on_the_vehicle_page()
        {
            IrpSite.User user = BillingTests.OnBilling(program, 500002, PaymentTests.atTheCounter(program));
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1FUJGLDR0CLBP9999", "201").Concat(new[] { ("IsUseExistingPlate", "true"), ("ExistingPlate", "9999PZ") }).ToArray());

            Assert.Contains("Plate 9999PZ is not found on the licensing system.", user.Messages());
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS", user.Address);
        }
    }
}
