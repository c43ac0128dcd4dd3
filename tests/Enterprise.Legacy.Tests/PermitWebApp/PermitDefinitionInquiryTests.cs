using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>The permit definition inquiry as an administrator runs it: a category, its permit types, its definitions.</summary>
    [Collection("PermitSite")]
    public class PermitDefinitionInquiryTests
    {
        const string Page = "Permit/PermitDefinitionInquirySearch.aspx";
        readonly PermitSite site;
        public PermitDefinitionInquiryTests(PermitSite site) { this.site = site; }

        PermitSite.Visit Administrator()
        {
            var visit = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("DEFADMIN", permitMenu: "<Menu><SubMenu Url=\"~/Permit/PermitDefinitionInquirySearch.aspx\" /></Menu>"), visit).Close();
            return visit;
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
            Assert.DoesNotContain("SN01", page);
            page = PermitSite.Body(site.PostBack(Page, visit, page, "ctl00$MainContent$ddlPermitCategory", "AN",
                "ctl00$MainContent$ddlPermitType", "", "ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains(">AN01<", page);
            Assert.Contains("ANNUAL OVERSIZE", page);
            Assert.DoesNotContain(">SN01<", page);
        }

        [Fact]
        public void ASearchWithoutCategoryOrTypeIsRefused()
        {
            var visit = Administrator();
            string page = PermitSite.Body(site.Get(Page, visit));
            page = PermitSite.Body(site.PostBack(Page, visit, page, "ctl00$MainContent$ddlPermitCategory", "",
                "ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("Enter at least one search criterion.", page);
        }
    }
}
