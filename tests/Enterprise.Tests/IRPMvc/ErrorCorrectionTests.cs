using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The error-correction inquiry (IRP menu, ERROR CORRECTION INQUIRY): an account's search with its fleet expiration year
    /// opens the list of its corrections; an account number of more than nine digits is refused.
    /// </summary>
    public class ErrorCorrectionTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite site;

        public ErrorCorrectionTests(IrpSite site) { this.site = site; }

        [Fact]
        public void The_inquiry_of_an_accounts_corrections_opens_their_list()
        {
            IrpSite.User user = site.SignIn();
            user.Menu("ERROR CORRECTION INQUIRY");
            Assert.EndsWith("/IRP/ErrorCorrection/ProcessRequest/ERRORCORRVEHICLEINQUIRY", user.Address);
            user.Press("PROCEED", ("AccountNo", "500001"), ("FleetNo", "1"), ("FleetExpirationMonth", "2027"));
            Assert.Empty(user.Messages());
            Assert.Contains("id=\"gvErrCorrList\"", user.Page);
        }

        [Fact]
        public void An_inquiry_of_an_account_number_of_ten_digits_is_refused()
        {
            IrpSite.User user = site.SignIn();
            user.Menu("ERROR CORRECTION INQUIRY");
            user.Press("PROCEED", ("AccountNo", "1234567890"), ("FleetNo", "1"), ("FleetExpirationMonth", "2027"));
            Assert.Single(user.Messages());
            Assert.DoesNotContain("id=\"gvErrCorrList\"", user.Page);
        }
    }
}
