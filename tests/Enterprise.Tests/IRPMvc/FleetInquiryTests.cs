using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>FLEET INQUIRY searched by a TIN as it is often written (its audit row is written before the TIN is checked).</summary>
    [Collection("IRP site")]
    public class FleetInquiryTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite program;

        public FleetInquiryTests(IrpSite program) { this.program = program; }

        [Fact]
        public void A_fleet_inquiry_by_a_TIN_written_with_a_dash_is_refused_its_message()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("FLEETINQUIRY");
            user.Press("Proceed", ("TinNbr", "12-3456789"));

            Assert.Equal(new[] { "TIN must be between 1 and 999999999." }, user.Messages());   // GEN1076 (was a 500: the audit row's TIN conversion threw)
        }
    }
}
