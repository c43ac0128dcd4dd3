using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>Reprint a permit as a clerk runs it: handed on with the reprint function, the carrier's issued permit found.</summary>
    [Collection("PermitSite")]
    public class ReprintPermitTests
    {
        const string Page = "Reprint/ReprintPermit.aspx";
        readonly PermitSite site;
        public ReprintPermitTests(PermitSite site) { this.site = site; }

        PermitSite.Visit ClerkAtReprint(out string page)
        {
            var visit = new PermitSite.Visit();
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "ReprintPermitSearch"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            page = PermitSite.Body(site.Get(Page, visit));
            return visit;
        }

        [Fact]
        public void TheCarriersIssuedPermitIsFoundAndGeneratedAsItsDocument()
        {
            // The carrier's single trip issued from his account made through the pages.
            int can = new PermitApplicationTests(site).IssuedSingleTrip("REPRINT HAULING", "555000041", out _, out _);
            string permitNbr = System.Convert.ToString(site.Scalar("SELECT PERMIT_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @c", "@c", can)).Trim();
            var visit = ClerkAtReprint(out string page);
            page = PermitSite.Body(site.PostBack(Page, visit, page, "ctl00$MainContent$txtAccountNbr", can.ToString(), "ctl00$MainContent$btnSearch", "Search"));
            Assert.Contains(permitNbr, page);
            Assert.Contains("REPRINT HAULING", page);
            Assert.Contains("NEW PERMIT", page);
            var generated = site.PostBack(Page, visit, page, "ctl00$MainContent$txtAccountNbr", can.ToString(),
                "ctl00$MainContent$ddlElecDevType", "D", "ctl00$MainContent$RePrintGrd$ctl02$chkSelect", "on", "ctl00$MainContent$btnGenerate", "Generate");
            page = PermitSite.Body(generated);
            // Shown (D): the permit's PDF made (generatePermitReport), merged into the reprint folder and opened through DisplayPage.
            Assert.Contains("../DisplayPage.aspx", page);
            // The page it opens sends the merged permit.
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new System.IO.MemoryStream())
            {
                shown.GetResponseStream().CopyTo(body);
                Assert.Equal("application/pdf", shown.ContentType);
                Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(body.ToArray(), 0, 4));
            }

            // An account without an issued permit finds none.
            page = PermitSite.Body(site.PostBack(Page, visit, PermitSite.Body(site.Get(Page, visit)), "ctl00$MainContent$txtAccountNbr", "7412", "ctl00$MainContent$btnSearch", "Search"));
            Assert.Contains("No account matches the search.", page);

            // A permit year outside Config.xml's MinYear/MaxYear is refused with GEN1225's text (018 AppUtil.ValidateYear).
            page = PermitSite.Body(site.PostBack(Page, visit, PermitSite.Body(site.Get(Page, visit)), "ctl00$MainContent$txtPermitYear", "1999", "ctl00$MainContent$btnSearch", "Search"));
            Assert.Contains("Permit Year must be between 2000 and 2099.", page);
        }
    }
}
