using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// 004's menu finder (General/GetMenuFinderSearchResult, the header's search box) with the O/O permit site
    /// deployed (Config.xml IsOOAvailable Y): the role's permit menu, loaded at sign-in, is searched with the others, and the
    /// item found hands on its function to the permit site.
    /// </summary>
    public class MenuFinderTests
    {
        [Fact]
        public void The_menu_finder_lists_a_permit_item_of_the_roles_permit_menu()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.get("General/GetMenuFinderSearchResult?searchRequest=" + System.Uri.EscapeDataString("cancel permit"));
            Assert.Contains("\"SiteMapPath\":\"PERMITS / OVERSIZE/OVERWEIGHT / MAINTENANCE / CANCEL PERMIT\"", site.Page);
            Assert.Contains("AppType=O/O", site.Page);
            Assert.DoesNotContain("PERMIT INQUIRY", site.Page);                // both words must match

            string item = System.Text.RegularExpressions.Regex.Match(site.Page, "\"Url\":\"\\.\\./\\.\\./([^\"]*)\"").Groups[1].Value;
            Assert.Contains("item=CANCELLATION_OO&", item);                     // the tab's function, not its name
            site.get(item);
            Assert.Contains("/PermitWebApp/ODOWEnterprise.aspx?MCSToken=", site.Location);   // the permit site's arrival
        }

        [Fact]
        public void The_menu_finder_lists_a_shipped_permit_type_of_the_users_role()
        {
            // PROJECT OVERSIZE (PR01, of 004's base jurisdiction) names the administrator role (definition property 155):
            // listed under the permit menu's top tab (Constants.DynamicMenus), its link the type's new permit.
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.get("General/GetMenuFinderSearchResult?searchRequest=" + System.Uri.EscapeDataString("project"));
            string item = System.Text.RegularExpressions.Regex.Match(site.Page,
                "\"SiteMapPath\":\"SERVICES / OO / PERMITS / PROJECT OVERSIZE\",\"Remark\":\"\",\"Url\":\"\\.\\./\\.\\./([^\"]*)\"").Groups[1].Value;
            Assert.Contains("item=NewPermit-PR01&", item);
            site.get(item);
            Assert.Contains("/PermitWebApp/ODOWEnterprise.aspx?MCSToken=", site.Location);
        }
    }
}
