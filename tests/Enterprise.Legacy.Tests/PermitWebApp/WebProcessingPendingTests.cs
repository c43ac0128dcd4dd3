using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>021's web processing pending list (function "Web Pending"): a clerk's Insert puts an application on the queue.</summary>
    [Collection("PermitSite")]
    public class WebProcessingPendingTests
    {
        readonly PermitSite site;
        public WebProcessingPendingTests(PermitSite site) { this.site = site; }

        const string Pending = "WebProcess/WebProcessingPending.aspx";

        /// <summary>An application (number = account + month) of the account's single trip, its supplement and permit in the given statuses.</summary>
        void Application(int account, int month, string supplementStatus, string applicationStatus)
        {
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR, PERMIT_SEQ_NBR) " +
                "VALUES (@a, 'SN01', 2026, @m, @m, 0, 'NPF', @s, @n, 1)", "@a", account, "@m", month, "@s", supplementStatus, "@n", account + month);
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_APP_STATUS) VALUES (@a, 'SN01', 2026, @m, @m, 0, @p)",
                "@a", account, "@m", month, "@p", applicationStatus);
        }

        string Insert(int application)
        {
            var visit = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "Web Pending", role: "ADMIN"), visit).Close();
            string page = PermitSite.Body(site.Get(Pending, visit));
            Assert.Contains("No records found.", page); // ENTCLT104: nothing queued in the preselected status
            return PermitSite.Body(site.PostBack(Pending, visit, page, "ctl00$MainContent$txtAppNo", application.ToString(),
                "ctl00$MainContent$chkInsert", "on", "ctl00$MainContent$btnProceed", "Proceed"));
        }

        [Fact]
        public void AClerksInsertPutsASubmittedApplicationOnTheQueueInProcessOnce()
        {
            Application(7200, 1, "O", "S");
            Assert.Contains("The application is added to the web processing queue.", Insert(7201)); // GEN4174
            Assert.Equal("INP/L/ADMIN", site.Scalar("SELECT STATUS_IND + '/' + PRIORITY_IND + '/' + WEB_USERID FROM coo.MCS_PERMIT_WEB_PROCESS WHERE APPLICATION_NBR = 7201"));
            Assert.Contains("No records found.", Insert(7201)); // already queued
            Assert.Equal(1, System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_WEB_PROCESS WHERE APPLICATION_NBR = 7201")));
        }

        [Fact]
        public void APaidApplicationIsRefused()
        {
            Application(7210, 2, "P", "A");
            Assert.Contains("The application is PAID: it cannot be added to the web processing queue.", Insert(7212)); // GEN4175
            Assert.Equal(0, System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_WEB_PROCESS WHERE APPLICATION_NBR = 7212")));
        }
    }
}
