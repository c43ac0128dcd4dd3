using System;
using System.Net;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>The OS/OW permit application as a clerk runs it: the permit type from the menu, the carrier, the details.</summary>
    [Collection("PermitSite")]
    public class PermitApplicationTests
    {
        readonly PermitSite site;
        public PermitApplicationTests(PermitSite site) { this.site = site; }

        /// <summary>A carrier with a permit account, as the account jobs leave it; the clerk handed on with a permit type.</summary>
        PermitSite.Visit ClerkAtPermitDetails(int can, string name, string permitCd)
        {
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'A', 'B', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, @n, GETDATE(), 'TEST')", "@c", can, "@n", name);
            site.Sql("INSERT INTO coo.MCS_PERMIT_CLIENT (ACCOUNT_NBR, ACCOUNT_UID, MCS_CAN, MCS_CLIENT_UID, AC_STAT_IND, AC_STAT_EFF_DT, OTHER_VIOLATION_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, @c, 1, 'A', GETDATE(), 'N', GETDATE(), 'TEST')", "@c", can);
            var visit = new PermitSite.Visit();
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("CLERK" + can, "NewPermit-" + permitCd), visit);
            Assert.EndsWith("/Permit/PermitSearchPage.aspx", entry.Headers["Location"]);
            entry.Close();
            string search = PermitSite.Body(site.Get("Permit/PermitSearchPage.aspx", visit));
            var found = site.PostBack("Permit/PermitSearchPage.aspx", visit, search,
                "ctl00$MainContent$txtLegalName", name, "ctl00$MainContent$btnProceed", "Proceed");
            Assert.EndsWith("/Permit/PermitDetails.aspx", found.Headers["Location"]);
            found.Close();
            return visit;
        }

        [Fact]
        public void TheCarrierFoundByNameGetsAnApplicationFromThePermitDetails()
        {
            var visit = ClerkAtPermitDetails(7001, "NORTHERN CRANES", "SN01");
            string details = PermitSite.Body(site.Get("Permit/PermitDetails.aspx", visit));
            Assert.Contains("Single Trip Oversize", details);

            var proceed = site.PostBack("Permit/PermitDetails.aspx", visit, details,
                "ctl00$MainContent$txtEffDate", "20/12/2026", "ctl00$MainContent$btnProceed", "Proceed");
            Assert.Equal(HttpStatusCode.Found, proceed.StatusCode);
            Assert.EndsWith("/Permit/PermitConditions.aspx", proceed.Headers["Location"]);
            proceed.Close();
            Assert.Equal(new DateTime(2026, 12, 20), Convert.ToDateTime(site.Scalar(
                "SELECT PERMIT_EFF_DT FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7001 AND PERMIT_CD = 'SN01'")));
            Assert.True(Convert.ToInt32(site.Scalar(
                "SELECT APPLICATION_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7001 AND SUP_STAT_IND = 'O'")) > 0);
        }

        [Fact]
        public void PermitDetailsWithoutAnEffectiveDateAreRefused()
        {
            var visit = ClerkAtPermitDetails(7002, "SOUTHERN HAULERS", "AN01");
            string details = PermitSite.Body(site.Get("Permit/PermitDetails.aspx", visit));
            var refused = site.PostBack("Permit/PermitDetails.aspx", visit, details,
                "ctl00$MainContent$txtEffDate", "", "ctl00$MainContent$btnProceed", "Proceed");
            Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
            Assert.Contains("GEN4223 : Effective Date is required.", PermitSite.Body(refused));
            Assert.Equal(0, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7002")));
        }
    }
}
