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
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("REPRINTCLERK", "ReprintPermitSearch"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            page = PermitSite.Body(site.Get(Page, visit));
            return visit;
        }

        [Fact]
        public void TheCarriersIssuedPermitIsFoundForReprint()
        {
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7411, 1, 'REPRINT HAULING', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS) " +
                "VALUES (7411, 'AN01', 2026, 1, 1, 0, '2026-01-01', '2026-12-31', 'I')");
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, PERMIT_NBR, PERMIT_SEQ_NBR, APPLICATION_NBR, LAST_UPD_USERID) " +
                "VALUES (7411, 'AN01', 2026, 1, 1, 0, 'APR', 'C', 'AN26000411', 1, 7411, 'CLERK')");
            var visit = ClerkAtReprint(out string page);
            page = PermitSite.Body(site.PostBack(Page, visit, page, "ctl00$MainContent$txtAccountNbr", "7411", "ctl00$MainContent$btnSearch", "Search"));
            Assert.Contains("AN26000411", page);
            Assert.Contains("REPRINT HAULING", page);
            Assert.Contains("NEW PERMIT", page);

            // An account without an issued permit finds none.
            page = PermitSite.Body(site.PostBack(Page, visit, page, "ctl00$MainContent$txtAccountNbr", "7412", "ctl00$MainContent$btnSearch", "Search"));
            Assert.Contains("No account matches the search.", page);
            Assert.DoesNotContain("AN26000411", page);
        }
    }
}
