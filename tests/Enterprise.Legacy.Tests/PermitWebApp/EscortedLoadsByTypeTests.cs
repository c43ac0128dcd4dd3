using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>021's escorted loads by type report (function "EscortedLoadsByType", Report/WebForm1.aspx).</summary>
    [Collection("PermitSite")]
    public class EscortedLoadsByTypeTests
    {
        readonly PermitSite site;
        public EscortedLoadsByTypeTests(PermitSite site) { this.site = site; }

        const string Page = "Report/WebForm1.aspx";

        /// <summary>The account's single trip of 02/12/2026 with its route, load and an escort condition of the type.</summary>
        void EscortedTrip(int account, string name, string escortType)
        {
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@a, 1, @n, GETDATE(), 'TEST')", "@a", account, "@n", name);
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_APP_STATUS, PERMIT_EFF_DT, PERMIT_EXP_DT) " +
                "VALUES (@a, 'SN01', 2026, 12, 1, 0, 'A', '2026-12-02', '2026-12-06')", "@a", account);
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR, PERMIT_SEQ_NBR, ROUTE_UID, LD_UID) " +
                "VALUES (@a, 'SN01', 2026, 12, 1, 0, 'NPF', 'C', @a, 1, @a, @a)", "@a", account);
            site.Sql("INSERT INTO coo.MCS_PERMIT_ROUTE (ROUTE_UID, SEQ_NBR, ORIGIN, DESTINATION, TOTAL_DIST) VALUES (@a, 1, 'COLUMBUS', 'DAYTON', '110')", "@a", account);
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_LOAD_DIM (LD_UID, OVER_ALL_LENGTH, OVER_ALL_WIDTH, OVER_ALL_HEIGHT) VALUES (@a, 30.5, 4.1, 4.8)", "@a", account);
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_COND (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, COND_ID, COND_VERSION, COND_UID, ESCORT_TYPE, COND_APPLY_F) " +
                "VALUES (@a, 'SN01', 2026, 12, 1, 0, 1, 1, @a, @t, 'Y')", "@a", account, "@t", escortType);
        }

        string Search(PermitSite.Visit visit, string escortType, string legalName)
        {
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "EscortedLoadsByType", role: "ADMINISTRATOR"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            return PermitSite.Body(site.PostBack(Page, visit, PermitSite.Body(site.Get(Page, visit)), "ctl00$MainContent$txtFromTravelDate", "01/12/2026",
                "ctl00$MainContent$txtToTravelDate", "10/12/2026", "ctl00$MainContent$txtLegalName", legalName, "ctl00$MainContent$ddlEscortCategory", escortType,
                "ctl00$MainContent$ddlElecDevType", "D", "ctl00$MainContent$ProceedBtn", "Proceed"));
        }

        [Fact]
        public void ThePrivatelyEscortedTripIsShownAndThePoleCarOneIsNot()
        {
            EscortedTrip(510730, "CONVOY HEAVY LIFT", "PR");
            EscortedTrip(510731, "POLESTAR TRANSPORT", "PC");
            var visit = new PermitSite.Visit();
            Assert.Contains("DisplayPage.aspx", Search(visit, "PR", ""));
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new System.IO.MemoryStream())
            {
                shown.GetResponseStream().CopyTo(body);
                Assert.Equal("application/pdf", shown.ContentType);
                string text = PermitApplicationTests.PdfText(body.ToArray());
                Assert.Contains("(510730)Tj", text);
                Assert.Contains("(PRIVATE)Tj", text); // ESCRTTYP's PR, its cell wrapped
                Assert.DoesNotContain("(510731)Tj", text);
            }
        }

        [Fact]
        public void ACategoryNoTripHasFindsNothing()
        {
            EscortedTrip(510732, "OPENROAD ESCORTS", "PR");
            Assert.Contains("No account matches the search.", Search(new PermitSite.Visit(), "OP", "OPENROAD ESCORTS")); // GEN4032
        }
    }
}
