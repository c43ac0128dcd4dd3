using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// Issue 35: credentials of a paid supplement. A tractor that keeps a plate it already holds on the licensing system:
    /// 016's vehicle check asks the licensing system (VELLENO's vehicle/plate/registrant enquiry E10, stubs/VELLENO) who
    /// holds the plate.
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
