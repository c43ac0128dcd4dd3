/*
 * Drives the permit web application end to end through EntCounter sessions against a shared
 * PermitSite. Rows are seeded with SQL and results read back with scalar queries. Press fills a
 * page's form and posts it; OpenSearch, OpenDetails and OpenNewAccount walk the menus to the
 * account search or details pages. Account seeds a complete permit account directly, while
 * NewAccount creates one through the pages. Tests assert on page text, the landing address and
 * stored rows, covering account creation, service location, couriers, reporting service providers,
 * comment history and search validation.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>
    /// xUnit gives every class in the PermitSite collection the same PermitSite instance and does
    /// not run those classes in parallel, so rows seeded here stay in the shared database. The
    /// tests therefore use distinct account numbers, names and TINs.
    /// </summary>
    [Collection("PermitSite")]
    public class AccountSearchTests
    {
        readonly PermitSite site;
        public AccountSearchTests(PermitSite site) { this.site = site; }

        /// <summary>
        /// Takes the current page's form and replaces any field of the same name with each given
        /// pair, keeping the other posted values. It then posts to the form's action, resolved
        /// against the current address. Pressing a button means posting its name and value, or
        /// setting __EVENTTARGET for a link postback.
        /// </summary>
        static void Press(EntCounter user, params (string, string)[] fields)
        {
            var form = user.Form();
            foreach (var f in fields) { form.Item2.RemoveAll(x => x.Item1 == f.Item1); form.Item2.Add(f); }
            user.Post(new Uri(new Uri(user.Address), form.Item1).ToString(), form.Item2.ToArray());
        }

        /// <summary>
        /// The ADMIN session goes straight to the permit home through the menu request, then posts
        /// the menu link as a postback target. Each Address assertion checks that the redirect
        /// landed where expected.
        /// </summary>
        static EntCounter OpenSearch(PermitSite site)
        {
            // PERMITS on 004's side bar: the permit home, whose menu's ACCOUNT SEARCH opens the account search.
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");
            Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", admin.Address);
            Press(admin, ("__EVENTTARGET", "UcAodaMenu1$lnkBtnACCOUNT_SEARCH"));
            Assert.EndsWith("/PermitWebApp/Account/AccountSearch.aspx", admin.Address);
            return admin;
        }

        /// <summary>
        /// Seeds one complete account whose permit account number equals its customer number can:
        /// the customer, its business name, permit client version 1, a physical address and one
        /// contact. A null nsc is written as SQL NULL.
        /// </summary>
        void Account(int can, string name, string nsc)
        {
            // Sql takes the statement followed by alternating parameter names and values.
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, NSC, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'A', 'B', @n, GETDATE(), 'TEST')", "@c", can, "@n", (object)nsc ?? DBNull.Value);
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, @n, GETDATE(), 'TEST')", "@c", can, "@n", name);
            site.Sql("INSERT INTO coo.MCS_PERMIT_CLIENT (ACCOUNT_NBR, ACCOUNT_UID, MCS_CAN, MCS_CLIENT_UID, AC_STAT_IND, AC_STAT_EFF_DT, OTHER_VIOLATION_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, @c, 1, 'A', GETDATE(), 'N', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, @c, 'P', '3 ASPEN WAY', 'OTTAWA', 'ON', 'K1A0B1', 'CA', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO coo.MCS_PERMIT_CONTACTS (CONTACT_UID, ACCOUNT_NBR, ACCOUNT_UID, CONTACT_NAME, BUS_PHONE, EMAIL_ID) VALUES (@c, @c, 1, 'ALDER ASPEN', '6135550121', 'alder@aspen.test')", "@c", can);
        }

        /// <summary>
        /// Searches by permit account number from a fresh ADMIN session. On success the session is
        /// left on the details page; otherwise it stays on the search page with its message.
        /// </summary>
        static EntCounter OpenDetails(PermitSite site, int can)
        {
            var admin = OpenSearch(site);
            Press(admin, ("ctl00$MainContent$txtUOOAccountNo", can.ToString()), ("ctl00$MainContent$btnProceed", "Proceed"));
            return admin;
        }

        /// <summary>A customer entered on 004 (New Client, exempt, addresses in the base jurisdiction), made a permit account through the permit
        /// menu's NEW ACCOUNT (found by its number; a contact and the service location given); its number.</summary>
        internal static int NewAccount(PermitSite site, string name, string tin)
        {
            // The customer is created through the New Client page with both addresses in OH. Its
            // CAN is then found by business name, so this relies on the name matching a single row
            // of MCS_BUS_CLIENT.
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Menu("New Client");
            // The first Proceed sends the TIN, name and exemption checkbox; the submit then
            // repeats TIN and name along with the remaining details.
            admin.Press("Proceed", ("TIN", tin), ("LegalName", name), ("ChkExempCode", "true"));
            admin.Press("cmdSubmit", ("TIN", tin), ("BN", tin), ("LegalName", name), ("EmailID", "ops@" + tin + ".example"), ("CredLangPref", "E"),
                ("McsStatusID", "A"), ("PrimaryContactName", "ANNA MAPLE"), ("BusinessPhone", "6145551234"), ("Addressess[0].AddrLine1", "100 MAIN ST"),
                ("Addressess[0].City", "COLUMBUS"), ("Addressess[0].Jur", "OH"), ("Addressess[0].Zip", "43215"), ("Addressess[0].Country", "US"), ("Addressess[1].AddrLine1", "PO BOX 9"),
                ("Addressess[1].City", "COLUMBUS"), ("Addressess[1].Jur", "OH"), ("Addressess[1].Zip", "43216"), ("Addressess[1].Country", "US"));
            // The submit stops on a confirmation page with its own Proceed button, which the next
            // press accepts.
            Assert.Contains("id=\"Proceed\"", admin.Page); // the confirmation
            admin.Press("Proceed");
            int can = Convert.ToInt32(site.Scalar("SELECT CAN FROM dbo.MCS_BUS_CLIENT WHERE BUS_NAME = @n", "@n", name));
            admin = OpenNewAccount(site, can);
            Assert.EndsWith("/PermitWebApp/Account/AccountDetails.aspx", admin.Address);
            // This Proceed is made before any contact exists, to show that it is refused.
            Press(admin, ("ctl00$MainContent$ddlServiceLocation", "PO"), ("ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("GEN4291 : Contact Info is required.", admin.Page); // no contact added: refused
            const string Contact = "ctl00$MainContent$UcContactsInfoEdit$";
            // Adds the permit contact through the embedded contact control; after that, Proceed
            // reaches the confirmation and btnCProceed saves.
            Press(admin, (Contact + "txtConNm", "ANNA MAPLE"), (Contact + "txtBussPhNo", "4165550199"), (Contact + "txtEmailId", "anna@" + tin + ".example"), (Contact + "btnAddCont", "Add"));
            Press(admin, ("ctl00$MainContent$ddlServiceLocation", "PO"), ("ctl00$MainContent$btnProceed", "Proceed"));
            Press(admin, ("ctl00$MainContent$btnCProceed", "Proceed"));
            Assert.Contains("Account " + can + " is created.", admin.Page); // PERMITACC13
            return can;
        }

        /// <summary>004's permit pick of NEW ACCOUNT (APR), the customer's number searched for.</summary>
        static EntCounter OpenNewAccount(PermitSite site, int can)
        {
            // The APR menu request lands on the same AccountSearch page. The search there is by
            // customer number in txtClientId, not by permit account number.
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=APR&appType=O%2FO");
            Assert.EndsWith("/PermitWebApp/Account/AccountSearch.aspx", admin.Address);
            Press(admin, ("ctl00$MainContent$txtClientId", can.ToString()), ("ctl00$MainContent$btnProceed", "Proceed"));
            return admin;
        }

        [Fact]
        public void ANewAccountIsMadeOnceFromA004Customer()
        {
            int can = NewAccount(site, "MAPLE HEAVY HAUL", "555666701");
            // The concatenation checks four stored values at once: status A, service location PO,
            // contact type C1 and the contact's name.
            Assert.Equal("A/PO/C1/ANNA MAPLE", site.Scalar("SELECT p.AC_STAT_IND + '/' + p.SRVC_LOCATION + '/' + c.CONTACT_TYPE_IND + '/' + c.CONTACT_NAME"
                + " FROM coo.MCS_PERMIT_CLIENT p JOIN coo.MCS_PERMIT_CONTACTS c ON c.ACCOUNT_NBR = p.ACCOUNT_NBR WHERE p.ACCOUNT_NBR = @c", "@c", can));
            // A second NEW ACCOUNT for the same customer is refused with PERMITACC04. A customer
            // number with no match is refused with PERMITACC67.
            Assert.Contains("PERMITACC04 : The customer already has a permit account.", OpenNewAccount(site, can).Page);
            Assert.Contains("PERMITACC67 : No customer matches the search.", OpenNewAccount(site, 99999).Page);
        }

        [Fact]
        public void TheDetailsProceedSavesTheServiceLocationPicked()
        {
            Account(520521, "ASPEN CARTAGE", "NSC520521");
            var admin = OpenDetails(site, 520521);
            // The service location list must offer PO, checked against the option's exact rendered
            // markup.
            Assert.Contains("<option value=\"PO\">PO-PERMIT OFFICE</option>", admin.Page); // the shipped office of type O
            // Proceed only shows a confirmation naming the picked location; btnCProceed is what
            // saves.
            Press(admin, ("ctl00$MainContent$ddlServiceLocation", "PO"), ("ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("PO-PERMIT OFFICE", admin.Page); // the confirmation
            Press(admin, ("ctl00$MainContent$btnCProceed", "Proceed"));
            Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", admin.Address);
            Assert.Contains("Account 520521 is updated.", admin.Page); // PERMITACC16
            // A new version of the account with the location, the one it replaces in the history, its contact under the new version.
            Assert.Equal("PO", site.Scalar("SELECT SRVC_LOCATION FROM coo.MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR = 520521 AND ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR = 520521)"));
            // The history row refers to UID 1, the seeded version.
            Assert.Equal(1, Convert.ToInt32(site.Scalar("SELECT MCS_PERMIT_CLIENT_UID FROM coo.MCS_PERMIT_CLIENT_HISTORY WHERE ACCOUNT_NBR = 520521")));
            Assert.Equal("C1", site.Scalar("SELECT CONTACT_TYPE_IND FROM coo.MCS_PERMIT_CONTACTS WHERE ACCOUNT_NBR = 520521 AND ACCOUNT_UID > 1"));
            // A fresh session reopening the details shows PO selected, so the value is read back
            // from the stored version.
            Assert.Contains("selected=\"selected\" value=\"PO\"", OpenDetails(site, 520521).Page); // read back
        }

        [Fact]
        public void ACourierNameWithoutItsAccountNumberIsRefused()
        {
            Account(520522, "BEECH LINES", "NSC520522");
            var admin = OpenDetails(site, 520522);
            // A courier name alone is refused. The page has no confirmation button, and the
            // account still has only its seeded version.
            Press(admin, ("ctl00$MainContent$ddlServiceLocation", "PO"), ("ctl00$MainContent$txtCourCourierName", "SWIFT COURIER"), ("ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("Enter both the courier name and the courier account number, or neither.", admin.Page); // GEN4076
            Assert.DoesNotContain("btnCProceed", admin.Page);
            Assert.Equal(1, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR = 520522")));
        }

        [Fact]
        public void AReportingServiceProviderAddedOnTheDetailsIsSavedWithTheAccount()
        {
            // The account's details offer the enterprise's service providers (customers of type S) in their reporting service control.
            Account(560601, "DOGWOOD LINES", "NSC560601");
            // The provider is a customer of type S with a name and address but no permit account.
            // Its option text is the name and number joined by a dash.
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (560611, 1, 'A', 'S', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (560611, 1, 'SWIFT PERMIT AGENTS', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (560611, 560611, 'P', '8 FIR ST', 'OTTAWA', 'ON', 'K1A0B2', 'CA', GETDATE(), 'TEST')");
            const string Control = "ctl00$MainContent$ReportingService1$";
            var admin = OpenDetails(site, 560601);
            Assert.Contains(">SWIFT PERMIT AGENTS-560611</option>", admin.Page);
            // Add with no provider picked is refused. Adding the same provider twice is refused
            // the second time, leaving one row.
            Press(admin, (Control + "btnSerAdd", "Add"));
            Assert.Contains("Provider is required.", admin.Page); // GEN4223 with no provider picked
            Press(admin, (Control + "ddlReportingSrvsProvider", "560611"), (Control + "btnSerAdd", "Add"));
            Assert.Matches("ProviderLbl[^\"]*\">SWIFT PERMIT AGENTS<", admin.Page);
            Press(admin, (Control + "ddlReportingSrvsProvider", "560611"), (Control + "btnSerAdd", "Add"));
            Assert.Contains("Provider is already in the list.", admin.Page); // GEN4016: once only
            Press(admin, ("ctl00$MainContent$ddlServiceLocation", "PO"), ("ctl00$MainContent$btnProceed", "Proceed"));
            Press(admin, ("ctl00$MainContent$btnCProceed", "Proceed"));
            Assert.Contains("Account 560601 is updated.", admin.Page);
            // Reads the single stored SRVC_PRVDR_ID, which is the provider's CAN.
            Assert.Equal(560611, Convert.ToInt32(site.Scalar("SELECT SRVC_PRVDR_ID FROM coo.MCS_PERMIT_SRVC_PROVIDER WHERE ACCOUNT_NBR = 560601")));
            Assert.Matches("ProviderLbl[^\"]*\">SWIFT PERMIT AGENTS<", OpenDetails(site, 560601).Page); // read back
        }

        /// <summary>An account's comment saved, then changed and saved: its History link opens the comment history with the earlier text.</summary>
        [Fact]
        public void ACommentsHistoryShowsItsEarlierText()
        {
            // Each pass opens the details afresh and saves. The second pass first clicks the ctl02
            // row link of the comment grid, so the new text edits the saved comment.
            int can = NewAccount(site, "CEDAR FREIGHT", "555000031"); // an account made through the pages
            const string Comment = "ctl00$MainContent$CommentView1$";
            foreach (var text in new[] { "Escort booked", "Escort cancelled" })
            {
                var admin = OpenDetails(site, can);
                if (text == "Escort cancelled") Press(admin, ("__EVENTTARGET", Comment + "grdComment$ctl02$ctl00"));
                // Comments come back upper case, as the later assertions on ESCORT BOOKED and
                // ESCORT CANCELLED expect.
                Press(admin, (Comment + "commentTxt", text), (Comment + "addUpdateCommentBtn", "add Update Comment"));
                Press(admin, ("ctl00$MainContent$ddlServiceLocation", "PO"), ("ctl00$MainContent$btnProceed", "Proceed"));
                Press(admin, ("ctl00$MainContent$btnCProceed", "Proceed"));
                Assert.Contains("Account " + can + " is updated.", admin.Page);
            }
            var user = OpenDetails(site, can);
            Assert.Contains("ESCORT CANCELLED", user.Page);
            Press(user, ("__EVENTTARGET", Comment + "grdComment$ctl02$HistoryLbtn"));
            // The History postback renders a script with the history page URL in single quotes.
            // The regex takes that URL, which is then fetched in the same session.
            string link = System.Text.RegularExpressions.Regex.Match(user.Page, @"[^']*/Comment/CommentHistoryInquiry\.aspx\?[^']+").Value; // the window it opens
            string history = user.Get(new Uri(new Uri(user.Address), link).ToString());
            // The history holds the replaced text only; the current text appears on the details
            // page.
            Assert.Contains("ESCORT BOOKED", history);
            Assert.DoesNotContain("ESCORT CANCELLED", history);
        }

        /// <summary>A comment whose earlier text was internal: a web user who opens its history is not shown that text.</summary>
        [Fact]
        public void AWebUserIsNotShownACommentsInternalEarlierText()
        {
            int can = NewAccount(site, "ELM FREIGHT", "555000032");
            const string Comment = "ctl00$MainContent$CommentView1$";
            foreach (var text in new[] { "Yard note", "Public note" })
            {
                var admin = OpenDetails(site, can);
                if (text == "Public note") Press(admin, ("__EVENTTARGET", Comment + "grdComment$ctl02$ctl00"));
                Press(admin, (Comment + "commentTxt", text), (Comment + "addUpdateCommentBtn", "add Update Comment"));
                Press(admin, ("ctl00$MainContent$ddlServiceLocation", "PO"), ("ctl00$MainContent$btnProceed", "Proceed"));
                Press(admin, ("ctl00$MainContent$btnCProceed", "Proceed"));
                Assert.Contains("Account " + can + " is updated.", admin.Page);
            }
            // The mark is set directly in MCS_COMMENT_HIST after both saves, so only the earlier
            // text carries access level I.
            site.Sql("UPDATE dbo.MCS_COMMENT_HIST SET ACCESS_LEVEL = 'I' WHERE COMMENT_TXT = 'YARD NOTE'"); // the earlier text was internal
            var user = OpenDetails(site, can);
            Press(user, ("__EVENTTARGET", Comment + "grdComment$ctl02$HistoryLbtn"));
            string link = System.Text.RegularExpressions.Regex.Match(user.Page, @"[^']*/Comment/CommentHistoryInquiry\.aspx\?[^']+").Value;
            // A separate WEBUSER session visits the permit home, then requests the history URL
            // taken from the admin's page. The page must render but leave out the internal text.
            var web = new EntCounter(site.EntUrl, "WEBUSER", "Web#2000");
            web.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");                   // the permit home
            string history = web.Get(new Uri(new Uri(user.Address), link).ToString());
            Assert.Contains("Comment History Enquiry", history);
            Assert.DoesNotContain("YARD NOTE", history);
        }

        [Fact]
        public void AnAccountWithNeitherNscNorExemptionIsNotOpened()
        {
            // The null NSC leaves the customer with neither an NSC nor an exemption code. The
            // search therefore stays on AccountSearch with PERMITACC30 instead of opening the
            // details.
            Account(520523, "CEDAR LINES", null);
            var admin = OpenDetails(site, 520523);
            Assert.EndsWith("/PermitWebApp/Account/AccountSearch.aspx", admin.Address);
            Assert.Contains("An account without a CVOR needs an NSC Number or the Exemption Code Y.", admin.Page); // PERMITACC30
        }

        [Fact]
        public void AnAccountFoundByItsNumberOpensItsDetails()
        {
            // Seeds the same rows as Account, inline, with distinct values that the details page
            // must echo back.
            int can = 520501;
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, NSC, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'A', 'B', 'NSC520501', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'BIRCH HAULING', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO coo.MCS_PERMIT_CLIENT (ACCOUNT_NBR, ACCOUNT_UID, MCS_CAN, MCS_CLIENT_UID, AC_STAT_IND, AC_STAT_EFF_DT, OTHER_VIOLATION_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, @c, 1, 'A', GETDATE(), 'N', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, @c, 'P', '12 BIRCH RD', 'TORONTO', 'ON', 'M5V1A1', 'CA', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO coo.MCS_PERMIT_CONTACTS (CONTACT_UID, ACCOUNT_NBR, ACCOUNT_UID, CONTACT_NAME, BUS_PHONE, EMAIL_ID) VALUES (@c, @c, 1, 'ROWAN BIRCH', '4165550101', 'rowan@birch.test')", "@c", can);
            var admin = OpenSearch(site);
            Press(admin, ("ctl00$MainContent$txtUOOAccountNo", can.ToString()), ("ctl00$MainContent$btnProceed", "Proceed"));
            Assert.EndsWith("/PermitWebApp/Account/AccountDetails.aspx", admin.Address);
            // The details show the account found: its number, legal name, NSC and its permit contact and physical address.
            Assert.Contains("value=\"520501\"", admin.Page);
            Assert.Contains("value=\"BIRCH HAULING\"", admin.Page);
            Assert.Contains("value=\"NSC520501\"", admin.Page);
            Assert.Contains("ROWAN BIRCH", admin.Page);
            Assert.Contains("12 BIRCH RD", admin.Page);
        }

        [Fact]
        public void ASearchByTwoCriteriaIsRefused()
        {
            var admin = OpenSearch(site);
            // Two criteria are refused whatever they would match; no row is seeded for 520502.
            Press(admin, ("ctl00$MainContent$txtUOOAccountNo", "520502"), ("ctl00$MainContent$txtULegalName", "BIRCH"), ("ctl00$MainContent$btnProceed", "Proceed"));
            Assert.EndsWith("/PermitWebApp/Account/AccountSearch.aspx", admin.Address);
            Assert.Contains("Enter only one search criterion.", admin.Page);
        }
    }
}
