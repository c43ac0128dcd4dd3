/*
 * Tests the permit definition inquiry for an administrator. It covers opening it from the
 * signed-in menu, listing a category's types and definitions, viewing one definition's tabs, and
 * refusing an empty search. Administrator hands DEFADMIN on with a permit menu that lists the
 * inquiry page, so the visit's cookies carry that session. Each test then reads the page and posts
 * it back step by step, and each post is built from the page before it. Assertions rest on the
 * SN01 and AN01 definitions the database already holds.
 */
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>The permit definition inquiry as an administrator runs it: a category, its permit types, its definitions.</summary>
    [Collection("PermitSite")]
    public class PermitDefinitionInquiryTests
    {
        /// <summary>
        /// The inquiry page, relative to the site's BaseUrl.
        /// </summary>
        const string Page = "Permit/PermitDefinitionInquirySearch.aspx";
        readonly PermitSite site;
        public PermitDefinitionInquiryTests(PermitSite site) { this.site = site; }

        PermitSite.Visit Administrator()
        {
            var visit = new PermitSite.Visit();
            // The permit menu lists the inquiry's URL, so the page opens for this session. Only
            // the cookies matter, so the response is closed unread.
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("DEFADMIN", permitMenu: "<Menu><SubMenu Url=\"~/Permit/PermitDefinitionInquirySearch.aspx\" /></Menu>"), visit).Close();
            return visit;
        }

        [Fact]
        public void ThePermitMenusDefinitionInquiryOpensFor004sAdministrator()
        {
            // ADMIN signed in on 004 picks PERMIT DEFINITION INQUIRY (the pop-up his sign-in's permit menu lists): the inquiry opens.
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            // The item is escaped for the query string. appType is posted already encoded as
            // O%2FO.
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=" + System.Uri.EscapeDataString("~PERMITDEFINQUIRY") + "&appType=O%2FO");
            // The final address must be the inquiry page under PermitWebApp, and the category list
            // must render.
            Assert.EndsWith("/PermitWebApp/" + Page, admin.Address);
            Assert.Contains("<option value=\"SN\">", admin.Page);
        }

        [Fact]
        public void TheAnnualCategoryListsItsDefinition()
        {
            var visit = Administrator();
            string page = PermitSite.Body(site.Get(Page, visit));
            Assert.Contains("<option value=\"AN\">ANNUAL</option>", page);

            // The category picked lists its permit types; Proceed lists its definitions.
            page = PermitSite.Body(site.PostBack(Page, visit, page, "__EVENTTARGET", "ctl00$MainContent$ddlPermitCategory",
                "ctl00$MainContent$ddlPermitCategory", "AN"));
            Assert.Contains("<option value=\"AN01\">ANNUAL OVERSIZE</option>", page);
            // SN01 missing shows the type list holds only the picked category's types.
            Assert.DoesNotContain("SN01", page);
            // An empty type with the category set searches every type in it.
            page = PermitSite.Body(site.PostBack(Page, visit, page, "ctl00$MainContent$ddlPermitCategory", "AN",
                "ctl00$MainContent$ddlPermitType", "", "ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains(">AN01<", page);
            Assert.Contains("ANNUAL OVERSIZE", page);
            Assert.DoesNotContain(">SN01<", page);
        }

        [Fact]
        public void ViewShowsTheDefinitionsGeneralFeesAndConditionsTabs()
        {
            var visit = Administrator();
            string page = PermitSite.Body(site.Get(Page, visit));
            page = PermitSite.Body(site.PostBack(Page, visit, page, "__EVENTTARGET", "ctl00$MainContent$ddlPermitCategory",
                "ctl00$MainContent$ddlPermitCategory", "SN"));
            page = PermitSite.Body(site.PostBack(Page, visit, page, "ctl00$MainContent$ddlPermitCategory", "SN",
                "ctl00$MainContent$ddlPermitType", "SN01", "ctl00$MainContent$btnProceed", "Proceed"));
            // WebForms names grid rows from ctl02 when the header takes ctl01, so this is the
            // first result row's View link.
            page = PermitSite.Body(site.PostBack(Page, visit, page, "ctl00$MainContent$ddlPermitCategory", "SN",
                "ctl00$MainContent$ddlPermitType", "SN01", "__EVENTTARGET", "ctl00$MainContent$gvDefinitionEnquiry$ctl02$lnkView"));
            // General: SN01's French name; fees: its new-permit fee of 45.00; conditions: its two, by category.
            Assert.Contains("DEPLACEMENT UNIQUE HORS NORMES", page);
            Assert.Contains("NPF - NEW PERMIT", page);
            Assert.Contains("45.00", page);
            Assert.Contains("A PILOT VEHICLE SHALL ACCOMPANY THE LOAD.", page);
            Assert.Contains("NON-STANDARD", page);
        }

        [Fact]
        public void ASearchWithoutCategoryOrTypeIsRefused()
        {
            var visit = Administrator();
            string page = PermitSite.Body(site.Get(Page, visit));
            // Neither category nor type has a value, so the page refuses the search.
            page = PermitSite.Body(site.PostBack(Page, visit, page, "ctl00$MainContent$ddlPermitCategory", "",
                "ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("Enter at least one search criterion.", page);
        }
    }
}
