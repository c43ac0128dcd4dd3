/*
 * Shares one IrpSite across these tests through the class fixture. Each test signs in, opens a
 * menu item, presses one of its page's buttons with little or no input, and then checks the
 * messages, address or page that comes back. An Assert.Equal on Messages() holds only when that
 * exact list comes back, in that order, with nothing more. An Assert.Contains holds as long as the
 * text appears somewhere among the messages.
 */
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>019's menu items whose first page's button, pressed without input, showed bare message codes or ended 500.</summary>
    [Collection("IRP site")]
    public class MenuSweepTests : IClassFixture<IrpSite>
    {
        /// <summary>
        /// The fixture instance is shared by every test in this class, so data one test makes, such
        /// as account 500001's fleet, can still be there when another test runs.
        /// </summary>
        private readonly IrpSite program;

        public MenuSweepTests(IrpSite program) { this.program = program; }

        [Fact]
        public void The_reprints_searched_without_input_name_what_is_missing()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("REPRINT SHIPPING");
            // No fields are sent, so the shipping reprint has to name both of its keys.
            user.Press("FormProceed");
            Assert.Contains("Account Number is required.", user.Messages());
            Assert.Contains("Fleet Number is required.", user.Messages());
            user.Menu("REPRINT SHIPPING");
            // With a full key that matches nothing, the only message must be the not-found one;
            // any required-field message would make the Equal fail.
            user.Press("FormProceed", ("AccountNo", "571001"), ("FleetNbr", "1"), ("FltExpYear", "2026"));
            Assert.Equal(new[] { "No record found." }, user.Messages());

            user.Menu("REPRINT INVOICE");
            user.Press("PROCEED");
            Assert.Equal(new[] { "Enter at least one search criterion." }, user.Messages());
            user.Menu("REPRINT SUSPENSION");
            user.Press("CMD_PROCEED_REPRINT_SUSPENSION");
            Assert.Equal(new[] { "Enter at least one search criterion." }, user.Messages());
            user.Menu("REPRINT MV1 MV2");
            user.Press("GENERATE");
            Assert.Equal(new[] { "Select the form to be reprinted: MV1, MV2 or both." }, user.Messages());
        }

        [Fact]
        public void Cancel_payment_searched_without_input_names_the_fleets_key()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("CANCEL PAYMENT");
            user.Press("PROCEED");
            // All three messages must come back in this order: account, fleet, then expiration
            // year.
            Assert.Equal(new[] { "Account Number is required.", "Fleet Number is required.", "Fleet Expiration Year is required." }, user.Messages());
        }

        [Fact]
        public void The_batch_inquiry_without_run_dates_names_them()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("IRP BATCH INQUIRY");
            user.Press("PROCEED");
            Assert.Equal(new[] { "Run From Date is required.", "Run To Date is required." }, user.Messages());
        }

        [Fact]
        public void Pending_refreshed_shows_the_pending_page_again()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("PENDING");
            user.Press("PendingRefresh");
            // EndsWith is used because the address also carries the site's scheme and host; the
            // refresh has to land back on the submitted-pending page.
            Assert.EndsWith("/IRP/WebProcessing/ProcessRequest/SR_Submitted_WP", user.Address);
            Assert.Contains("id=\"PendingProceed\"", user.Page);
        }

        [Fact]
        public void The_jurisdiction_fee_inquirys_own_Search_button_runs_the_inquiry()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("JURISDICTION FEE INQUIRY");
            // Checks the page draws its own Search button before pressing it, so a missing button
            // fails here and not later in the press.
            Assert.Contains("id=\"Search\"", user.Page);
            user.Press("Search", ("AccountNo", "571001"), ("FleetNo", "1"), ("FleetExpYear", "2026"), ("SupplementNo", "0"));
            Assert.Contains("No vehicle fees are found for the search values given.", user.Text);
        }

        [Fact]
        public void Supplement_documents_own_Proceed_button_opens_the_accounts_supplement()
        {
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 500001);                  // this site's own customer: its new fleet's supplement
            user.Menu("SUPPLEMENT DOCUMENTS");
            Assert.Contains("id=\"btnProceed\"", user.Page);
            // chkOutstanding is sent as false along with the account number.
            user.Press("btnProceed", ("AccountNo", "500001"), ("chkOutstanding", "false"));
            Assert.EndsWith("/IRP/Document/ProcessRequest/SupplementDocumentsDetails", user.Address);
            user.Menu("SUPPLEMENT DOCUMENTS");
            // Return has to lead from the supplement documents page back to the main menu.
            user.Press("btnReturn");
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
        }
    }
}
