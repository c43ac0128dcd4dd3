using System;
using System.Net;
using GenUtil.Util;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    [Collection("PermitSite")]
    public class ArrivalTests
    {
        readonly PermitSite site;
        public ArrivalTests(PermitSite site) { this.site = site; }

        [Fact]
        public void AUserHandedOnWithATokenLandsOnThePermitHomeSignedIn()
        {
            var visit = new PermitSite.Visit();
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("PERMITCLERK"), visit);
            Assert.Equal(HttpStatusCode.Found, entry.StatusCode);
            Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", entry.Headers["Location"]);
            entry.Close();

            var home = site.Get("ODOW_Default.aspx", visit);
            Assert.Equal(HttpStatusCode.OK, home.StatusCode);
            string body = PermitSite.Body(home);
            Assert.Contains("id=\"form1\"", body);
            Assert.DoesNotContain("communicationString", body);
            Assert.Equal(0, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM dbo.MCS_SESSION_SERIALIZE WHERE USER_TOKEN LIKE 'PERMITCLERK%'")));
        }

        [Fact]
        public void AUserHandedOnBy004WithItsTokenTimesMonthFirstLandsOnThePermitHome()
        {
            // 004 with a US base jurisdiction writes the token's window as MM/dd/yyyy hh:mm:ss tt (022's StringUtil).
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ENTCLERK", null, "MM/dd/yyyy hh:mm:ss tt"), new PermitSite.Visit());
            Assert.Equal(HttpStatusCode.Found, entry.StatusCode);
            Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", entry.Headers["Location"]);
            entry.Close();

            // A token whose window has passed, in the same form, is refused.
            var expired = new PermitSite.Visit();
            string body = PermitSite.Body(site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("LATECLERK", null, "MM/dd/yyyy hh:mm:ss tt", -10), expired));
            Assert.Contains("/Enterprise/GeneralPublic/ProcessRequest/TimeOut';</script>", body);
        }

        [Fact]
        public void AMenuPickOn004OpensItsPermitPage()
        {
            // ADMIN signed in on 004 picks permit items (appType O/O): 004 hands on to the permit site, which opens the item's page.
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=LedgerReport&appType=O%2FO");
            Assert.EndsWith("/PermitWebApp/Ledger_Report/LedgerReport.aspx", admin.Address);
            Assert.Contains("id=\"ctl00_MainContent_ddlReportType\"", admin.Page);
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=UpdateDocumentOO&appType=O%2FO");
            Assert.EndsWith("/PermitWebApp/Documents/DocumentSearch.aspx", admin.Address);
            Assert.Contains("id=\"ctl00_MainContent_pnlDocumentSearch\"", admin.Page);
        }

        [Fact]
        public void ThePermitInquiryPopUpOpensFromThePermitMenuTheSignInBuilt()
        {
            // The pop-up pages open only when the permit menu 004's sign-in builds from the role's O/O tabs lists them.
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=" + Uri.EscapeDataString("~PERMITENQUIRY") + "&appType=O%2FO");
            Assert.EndsWith("/PermitWebApp/Supplement/TransactionEnquiry.aspx", admin.Address);
            void search()
            {
                var inquiry = admin.Form();
                inquiry.Item2.RemoveAll(f => f.Item1 == "ctl00$MainContent$txtAccountNbr");
                inquiry.Item2.Add(("ctl00$MainContent$txtAccountNbr", "530399"));
                inquiry.Item2.Add(("ctl00$MainContent$btnProceed", "Proceed"));
                admin.Post(new Uri(new Uri(admin.Address), inquiry.Item1).ToString(), inquiry.Item2.ToArray());
                Assert.Contains("No account matches the search.", admin.Page);
            }
            search();
            // The same item on 021's own menu (PERMITS, INQUIRY): its pop-up's address, under the site's folder, runs the search too.
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");
            var form = admin.Form();
            form.Item2.RemoveAll(f => f.Item1 == "__EVENTTARGET");
            form.Item2.Add(("__EVENTTARGET", "UcAodaMenu1$lnkBtnPERMIT_INQUIRY"));
            admin.Post(new Uri(new Uri(admin.Address), form.Item1).ToString(), form.Item2.ToArray());
            admin.Get(System.Text.RegularExpressions.Regex.Match(admin.Page, "window.open\\('([^']*)'").Groups[1].Value);
            Assert.EndsWith(":" + new Uri(admin.Address).Port + "/PermitWebApp/Supplement/TransactionEnquiry.aspx", admin.Address);
            search();
        }

        [Fact]
        public void TheTransactionTabsPermitInquiryOpensSingleSlashedAndAnswersItsSearch()
        {
            int can = AccountSearchTests.NewAccount(site, "TAB INQUIRY HAULERS", "555000122");
            // The permit menu's PERMIT INQUIRY first (the tab's link opens the page in the pop-up context the menu's item sets),
            // then ACCOUNT SEARCH: the account's details, under the transaction tab.
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");
            void press(params (string, string)[] fields)
            {
                var form = admin.Form();
                foreach (var f in fields) { form.Item2.RemoveAll(x => x.Item1 == f.Item1); form.Item2.Add(f); }
                admin.Post(new Uri(new Uri(admin.Address), form.Item1).ToString(), form.Item2.ToArray());
            }
            press(("__EVENTTARGET", "UcAodaMenu1$lnkBtnPERMIT_INQUIRY"));
            press(("__EVENTTARGET", "UcAodaMenu1$lnkBtnACCOUNT_SEARCH"));
            press(("ctl00$MainContent$txtUOOAccountNo", can.ToString()), ("ctl00$MainContent$btnProceed", "Proceed"));
            Assert.EndsWith("/PermitWebApp/Account/AccountDetails.aspx", admin.Address);

            // The tab's Permit VCE link: its window's address under the site's folder, single-slashed; its search answers.
            string link = System.Text.RegularExpressions.Regex.Match(admin.Page, "lbtnPermitVCE\" onclick=\"[^\"]*?window\\.open\\(&#39;([^&]*)&#39;").Groups[1].Value;
            admin.Get(link);
            Assert.Contains(":" + new Uri(admin.Address).Port + "/PermitWebApp/Supplement/TransactionEnquiry.aspx?IRPFunction=", admin.Address);
            press(("ctl00$MainContent$txtAccountNbr", can.ToString()), ("ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("No account matches the search.", admin.Page);
        }

        [Fact]
        public void ThePermitHomeShowsTheRolesPermitMenuWhoseItemsOpenTheirPages()
        {
            // PERMITS on 004's side bar: the permit home with the menu of the role's O/O tabs; CANCEL PERMIT opens its search.
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");
            Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", admin.Address);
            Assert.Contains(">LEDGER&nbsp;REPORT</a>", admin.Page);
            var form = admin.Form();
            form.Item2.RemoveAll(f => f.Item1 == "__EVENTTARGET");
            form.Item2.Add(("__EVENTTARGET", "UcAodaMenu1$lnkBtnCANCEL_PERMIT"));
            admin.Post(new Uri(new Uri(admin.Address), form.Item1).ToString(), form.Item2.ToArray());
            Assert.EndsWith("/PermitWebApp/Supplement/TransactionSearch.aspx", admin.Address);
            Assert.Contains("lblHeaderTitle\">Cancellation<", admin.Page);
            // PERMITS again on 004 (sent without a token, the user being in the permit site): the home, not the last item.
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");
            Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", admin.Address);
        }

        [Fact]
        public void TheEnvelopeDeletePickOn004OpensThePopUpControllerThatHandsOnToRouting()
        {
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=" + Uri.EscapeDataString("~ENVELOPE_DELETE") + "&appType=O%2FO");
            Assert.Contains("/PermitWebApp/OOPopupPageController.aspx?action=", admin.Address);
            Assert.Contains("/RoutingMain.aspx?MCSToken=", admin.Page);
            // The same item on 021's own menu (PERMITS, ROUTING): its pop-up opens the same controller's page.
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");
            var form = admin.Form();
            form.Item2.RemoveAll(f => f.Item1 == "__EVENTTARGET");
            form.Item2.Add(("__EVENTTARGET", "UcAodaMenu1$lnkBtnENVELOPE_DELETE"));
            admin.Post(new Uri(new Uri(admin.Address), form.Item1).ToString(), form.Item2.ToArray());
            admin.Get(System.Text.RegularExpressions.Regex.Match(admin.Page, "window.open\\('([^']*)'").Groups[1].Value);
            Assert.Contains("/PermitWebApp/OOPopupPageController.aspx?action=", admin.Address);
            Assert.Contains("/RoutingMain.aspx?MCSToken=", admin.Page);
        }

        [Fact]
        public void ARoutingPopUpLeavesTheUserSignedInOnThePermitSite()
        {
            // PERMITS, then 004's ~RESTRICTION_ENQUIRY twice: 021's pop-up controller's page posts on to 034, which signs the
            // user in there with its own cookie; back on 004's PERMITS the permit home still opens with the role's menu.
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");
            for (int popUp = 0; popUp < 2; popUp++)
            {
                admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=" + Uri.EscapeDataString("~RESTRICTION_ENQUIRY") + "&appType=O%2FO");
                var form = admin.Form();
                admin.Post(form.Item1, form.Item2.ToArray());   // the page's onload submit
                Assert.EndsWith("/RoutingWebApp/AutomatedRouting/RestrictionManagement.aspx", admin.Address);
                Assert.Contains("flashvars.UserId='ADMIN'", admin.Page);

                admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");
                Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", admin.Address);
                Assert.Contains(">LEDGER&nbsp;REPORT</a>", admin.Page);
            }
        }

        [Fact]
        public void APermitMenuItemTheRoleLacksIsRefusedOn004()
        {
            // An item the user's role (WEB USER) lacks is refused on 004, which stays on its home page.
            var web = new EntCounter(site.EntUrl, "WEBUSER", "Web#2000");
            web.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=LedgerReport&appType=O%2FO");
            Assert.DoesNotContain("/PermitWebApp/", web.Address);
            Assert.Contains("You are not authorized for this function.", web.Page);
        }

        [Fact]
        public void AVisitWithoutSignInIsSentToTheTimeOutPage()
        {
            string body = PermitSite.Body(site.Get("ODOW_Default.aspx", new PermitSite.Visit()));
            Assert.Contains("/Enterprise/GeneralPublic/ProcessRequest/TimeOut?MCSToken=", body);
        }

        [Fact]
        public void AnUnknownTokenIsSentToTheTimeOutPage()
        {
            string body = PermitSite.Body(site.Get("ODOWEnterprise.aspx?MCSToken=" + Uri.EscapeDataString(new Base64Encoder().getEncoded(
                ZenleVik.ZenleVik.EncryptData("NOSUCHTOKEN", "CELTICENC", AppUtil.getCanadianTime()))), new PermitSite.Visit()));
            Assert.Contains("/Enterprise/GeneralPublic/ProcessRequest/TimeOut';</script>", body);
        }
    }
}
