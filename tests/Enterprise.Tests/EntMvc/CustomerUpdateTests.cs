/*
 * Drives the customer pages through an EntSite session by signing in, entering customers with
 * CustomerTests.enter, posting forms and reading back pages, grid JSON and database scalars. Each
 * test builds and disposes its own site, so no customer carries over between tests. The first test
 * finds a customer by account number, has an empty mailing country refused, saves a changed
 * contact, checks the new version rows, and opens the earlier version from the inquiry tree. The
 * other two enter a new client under a legal name already on file and check the grid of matching
 * customers and the row picked from it.
 */
using System;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Update Customer (004 CustomerController with 019's account service and 026's permit contacts, as the page
    /// reads them): a customer entered through New Client is found by his account number, changed on his details page and
    /// confirmed; the change is stored as his next version, and his history tree opens the one before. A required field left empty keeps
    /// the details page.
    /// </summary>
    public class CustomerUpdateTests
    {
        [Fact]
        public void A_customer_s_contact_changed_on_his_details_is_saved_as_his_next_version_kept_in_his_history_and_an_empty_country_refused()
        {
            using var site = new EntSite(irp: true, permitService: true);
            site.signIn("ADMIN", "Admin#2000");
            CustomerTests.enter(site, "KAPPA TRUCKING", "572000001", "kappa@example.com");
            // The account number is read from the client row by the TIN just entered; it keys the
            // update search, the SQL checks and the inquiry grid below.
            string can = Convert.ToString(site.scalar("SELECT CAN FROM dbo.MCS_CLIENT WHERE TIN = 572000001"));

            site.menu("Update Customer");
            site.post("Customer/ProcessRequest/CustomerUpdateSearch", ("form_button_Name", "PROCEED"), ("Can", can));
            Assert.EndsWith("/Customer/ProcessRequest/CustomerProfileDetails", site.Location);
            Assert.Contains("KAPPA TRUCKING", site.Page);
            // Only the country of Addressess[1] is emptied; the asserted message shows that entry
            // is the mailing address.
            site.post("Customer/ProcessRequest/PGKSP", ("form_button_Name", "cmdSubmit"), ("EmailID", "kappa2@example.com"), ("PrimaryContactName", "JANE ROE"), ("Addressess[1].Country", ""));
            Assert.Contains("Mailing address country is required.", site.Text);      // the mailing country emptied, the details page again

            // Both address countries are now set, so the same changes pass validation and reach
            // the confirmation.
            site.post("Customer/ProcessRequest/PGKSP", ("form_button_Name", "cmdSubmit"), ("EmailID", "kappa2@example.com"), ("PrimaryContactName", "JANE ROE"),
                ("Addressess[0].Country", "US"), ("Addressess[1].Country", "US"));
            Assert.Contains("JANE ROE", site.Text);                                    // the confirmation
            // The rows are checked only after Proceed on the view page.
            site.post("Customer/ProcessRequest/CustomerView", ("form_button_Name", "Proceed"));
            // ORDER BY UID1 DESC takes the newest version row of this account.
            Assert.Equal("JANE ROE", site.scalar("SELECT TOP 1 CONTACT_NAME FROM dbo.MCS_BUS_CLIENT WHERE CAN = " + can + " ORDER BY UID1 DESC"));
            // The email was posted in lower case and is expected back in upper case.
            Assert.Equal("KAPPA2@EXAMPLE.COM", site.scalar("SELECT TOP 1 EMAIL_ADDR FROM dbo.MCS_BUS_CLIENT WHERE CAN = " + can + " ORDER BY UID1 DESC"));
            // A maximum of 2 shows a second version row after the one New Client wrote.
            Assert.Equal(2, Convert.ToInt32(site.scalar("SELECT MAX(UID1) FROM dbo.MCS_CLIENT WHERE CAN = " + can)));

            // His history: the inquiry's tree (getTreeView, the found customer's key), its dated link opens the version before the change.
            site.menu("CLIENTINQUIRY");
            // The grid is filtered by account number alone, with history off; its DriverCAN value
            // is the key the tree request takes.
            string key = System.Text.Json.JsonDocument.Parse(site.grid("Customer/getCustListForEnq", ("AccountNo", can), ("USDOT", ""), ("BN", ""), ("ParentRin", ""), ("NscNumber", ""),
                ("LegalName", ""), ("ClientType", ""), ("DbaName", ""), ("HistCheck", "False"))).RootElement.GetProperty("DriverCAN").GetString();
            site.get("Customer/getTreeView?args=" + Uri.EscapeDataString(key));
            // The tree arrives as a JSON string holding HTML; the regex keeps the first
            // CustomerHistoryDetails link, query string included.
            string version = System.Text.RegularExpressions.Regex.Match(System.Text.Json.JsonDocument.Parse(site.Page).RootElement.GetString(), "href=\"(CustomerHistoryDetails\\?id=[^\"]*)\"").Groups[1].Value;
            site.get("Customer/ProcessRequest/" + version);
            // The earlier version still shows the contact and email from before the change.
            Assert.Contains("JOHN DOE", site.Text);
            Assert.Contains("KAPPA@EXAMPLE.COM", site.Text);
        }

        [Fact]
        public void A_new_customer_of_a_name_on_file_is_shown_the_customers_of_that_name_and_the_one_picked_opens_to_update()
        {
            using var site = new EntSite(irp: true, permitService: true);
            site.signIn("ADMIN", "Admin#2000");
            CustomerTests.enter(site, "ACME TRUCKING", "123456789", "acme@example.com");
            site.menu("New Client");
            // A different TIN with the legal name already on file.
            site.post("Customer/ProcessRequest/CustomerSearch", ("form_button_Name", "Proceed"), ("TIN", "530700701"), ("LegalName", "ACME TRUCKING"), ("ChkExempCode", "true"), ("cviewCheck", "false"));

            Assert.Contains("Customer/getCustomerListForInsert", site.Page);          // the same page, with the customers of that name
            // Column 3 of each row holds the name and column 4 the argument posted back to pick
            // that row.
            var rows = System.Text.Json.JsonDocument.Parse(site.grid("Customer/getCustomerListForInsert", ("CustomerName", "ACME TRUCKING"))).RootElement.GetProperty("aaData");
            Assert.Equal(1, rows.GetArrayLength());
            Assert.Equal("ACME TRUCKING", rows[0][3].GetString());
            site.post("Customer/ProcessRequest/CustomerSearch", ("form_button_Name", "Grid"), ("grid_target", "CustomerUpdateGrid"), ("grid_argument", rows[0][4].GetString()));

            Assert.EndsWith("/Customer/ProcessRequest/CustomerNewUpdate", site.Location);
            Assert.Contains("value=\"ACME@EXAMPLE.COM\"", site.Page);                   // his details, to update
            // A count of 1 shows that picking the row opens the existing customer and inserts no
            // new client.
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_CLIENT")));
        }

        [Fact]
        public void The_customers_of_a_name_on_file_are_counted_for_their_grid()
        {
            using var site = new EntSite(irp: true, permitService: true);
            site.signIn("ADMIN", "Admin#2000");
            CustomerTests.enter(site, "ACME TRUCKING", "123456789", "acme@example.com");
            site.menu("New Client");
            site.post("Customer/ProcessRequest/CustomerSearch", ("form_button_Name", "Proceed"), ("TIN", "530700701"), ("LegalName", "ACME TRUCKING"), ("ChkExempCode", "true"), ("cviewCheck", "false"));

            var grid = System.Text.Json.JsonDocument.Parse(site.grid("Customer/getCustomerListForInsert", ("CustomerName", "ACME TRUCKING"))).RootElement;
            // One customer of that name is on file, so both the total and the displayed counts are
            // 1.
            Assert.Equal(1, grid.GetProperty("iTotalRecords").GetInt32());
            Assert.Equal(1, grid.GetProperty("iTotalDisplayRecords").GetInt32());
        }
    }
}
