using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>The address suggestion dialog of 019 and 004, answered by the postal-code look-up (stubs/VELLENO) from the agency's postal codes.</summary>
    [Collection("IRP site")]
    public class AddressSuggestionTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite program;

        public AddressSuggestionTests(IrpSite program) { this.program = program; }

        private void postalCode(int uid, string city, string zip) => program.Execute("INSERT INTO dbo.CD_CITY (CITY_CD_UID, CITY, JUR, CD_EFF_DT) VALUES (" + uid + ", '" + city + "', 'ON', '2020-01-01');"
            + "INSERT INTO dbo.CD_POSTAL_CITY (CITY_CD_UID, POSTAL_CD, JUR, CD_EFF_DT) VALUES (" + uid + ", '" + zip + "', 'ON', '2020-01-01');");

        /// <summary>019's dialog (fleet/account pages): a known postal code lists its city; an unknown one none.</summary>
        [Fact]
        public void IrpDialogListsTheCityOfThePostalCode()
        {
            postalCode(500240, "KINGSTON", "K7L 3N6");
            IrpSite.User user = program.SignIn();
            user.Post("/IRP/AddressSuggestion/ProcessRequest/addressSuggestionView", ("zip", "K7L3N6"));
            Assert.Contains("KINGSTON ON K7L 3N6 CA", user.Text);
            user.Post("/IRP/AddressSuggestion/ProcessRequest/addressSuggestionView", ("zip", "K7L9Z9"));
            Assert.DoesNotContain("KINGSTON", user.Text);
            Assert.Contains("No address is found for the postal code.", user.Text);   // WEBPEN02
        }

        /// <summary>004's dialog (customer pages): the postal code as the clerk typed it, with its space.</summary>
        [Fact]
        public void CustomerDialogListsTheCityOfThePostalCode()
        {
            postalCode(500241, "BARRIE", "L4M 1A1");
            var user = new IrpSite.User(program);
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            user.Post("/Enterprise/AddressSuggestion/ProcessRequest/AddressSuggestion", ("zip", "L4M 1A1"));
            Assert.Contains("BARRIE ON L4M 1A1 CA", user.Text);
        }
    }
}
