/*
 * Drives the permit web app over HTTP as an administrator and then as a clerk would. The
 * administrator first defines the renewable type SN66 through postbacks on the definition page,
 * and the test checks both the duration rule and the stored flag. An issued annual permit is then
 * seeded straight into the database by IssuedAnnual, and Generate hands a clerk on with the
 * renewal-notice function, searches for that permit and posts Generate. The same Visit is passed
 * to every request of one user's sequence, so each step sees the pages reached before it.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>Reprint the renewal notice as a clerk runs it: handed on with ReprintRenewalNoticeSearch, a permit of a type whose
    /// definition allows renewal (set on the permit definition's general page) found and its notice generated.</summary>
    [Collection("PermitSite")]
    public class ReprintRenewalNoticeTests
    {
        /// <summary>
        /// The renewal notice shares the permit reprint's page; only the function named in the
        /// hand-on differs from the permit reprint.
        /// </summary>
        const string Page = "Reprint/ReprintPermit.aspx";
        readonly PermitSite site;
        public ReprintRenewalNoticeTests(PermitSite site) { this.site = site; }

        /// <summary>
        /// All rows are keyed by the one number: it serves as CAN, ACCOUNT_NBR, MCS_CAN and
        /// APPLICATION_NBR, so each seeded account stands alone.
        /// </summary>
        void IssuedAnnual(int can, string type, string permitNbr)
        {
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'A', 'B', GETDATE(), 'TEST')", "@c", can);
            // The business name written here is the legal name Generate types into the search, so
            // that filter matches.
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'RENEWAL CRANES', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO coo.MCS_PERMIT_CLIENT (ACCOUNT_NBR, ACCOUNT_UID, MCS_CAN, MCS_CLIENT_UID, AC_STAT_IND, AC_STAT_EFF_DT, OTHER_VIOLATION_F, CRED_LANG_PREF, LAST_UPD_TS, LAST_UPD_USERID) " +
                "VALUES (@c, 1, @c, 1, 'A', GETDATE(), 'N', 'E', GETDATE(), 'TEST')", "@c", can);
            site.Sql("INSERT INTO coo.MCS_PERMIT_ADDR (ACCOUNT_NBR, ADDR_UID, ADDR_TYPE_IND, ADDR_LINE1, ADDR_LINE2, CITY, JUR, COUNTRY, ZIP) VALUES (@c, 1, 'P', '66 CRANE ROAD', '', 'SUDBURY', 'ON', 'CA', 'P3A1A1')", "@c", can);
            // The permit and its supplement share the key (type, 2026, month 1, seq 1, sup 0); the
            // year 2026 must agree with the year Generate searches.
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS) " +
                "VALUES (@c, @t, 2026, 1, 1, 0, '2026-01-01', '2026-12-31', 'I')", "@c", can, "@t", type);
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, PERMIT_NBR, PERMIT_SEQ_NBR, APPLICATION_NBR, LAST_UPD_USERID) " +
                "VALUES (@c, @t, 2026, 1, 1, 0, 'APR', 'C', @n, 1, @c, 'CLERK')", "@c", can, "@t", type, "@n", permitNbr);
        }

        /// <summary>
        /// The hand-on must redirect to the reprint page before the page is loaded. The search
        /// result must show the permit number, and the same search values are then posted again
        /// together with Generate.
        /// </summary>
        string Generate(PermitSite.Visit visit, int can, string type, string permitNbr)
        {
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "ReprintRenewalNoticeSearch"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            string page = PermitSite.Body(site.Get(Page, visit));
            string[] search = { "ctl00$MainContent$txtAccountNbr", can.ToString(), "ctl00$MainContent$txtPermitNo", permitNbr, "ctl00$MainContent$txtPermitYear", "2026",
                "ctl00$MainContent$ddlPermitVCEType", type, "ctl00$MainContent$txtLegalName", "RENEWAL CRANES" };
            // Concat adds the button's name/value pair after the shared search fields, so the two
            // postbacks differ only in their trailing pairs.
            page = PermitSite.Body(site.PostBack(Page, visit, page, Concat(search, "ctl00$MainContent$btnSearch", "Search")));
            Assert.Contains(permitNbr, page);
            // The search's own row is generated (the renewal reprint shows no tick box).
            return PermitSite.Body(site.PostBack(Page, visit, page, Concat(search, "ctl00$MainContent$ddlElecDevType", "D", "ctl00$MainContent$btnGenerate", "Generate")));
        }

        /// <summary>
        /// For example, the ten search entries plus the two Search entries make a twelve-item
        /// array, with a first and b after it.
        /// </summary>
        static string[] Concat(string[] a, params string[] b) { var all = new string[a.Length + b.Length]; a.CopyTo(all, 0); b.CopyTo(all, a.Length); return all; }

        [Fact]
        public void ThePermitOfATypeAllowingRenewalGetsItsRenewalNoticeAndOneOfATypeWithoutIsRefused()
        {
            // The administrator defines SN66: project loads (option 3) with one load, renewal allowed; Done saves it complete.
            const string Def = "Permit/PermitDefinitionGeneral.aspx", Keep = "ctl00$MainContent$ddlPermitCategory|SN|ctl00$MainContent$LoadPanel|rdoLoadPanelOpt3";
            var admin = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", irpFunction: "PermitDefGeneral"), admin).Close();
            // Keep holds name/value pairs joined by '|' and is re-sent with every postback so that
            // category SN and load option 3 stay chosen. Splitting on '|' yields alternating names
            // and values, and __EVENTTARGET makes the server treat the request as the category
            // dropdown's auto-postback.
            string page = PermitSite.Body(site.PostBack(Def, admin, PermitSite.Body(site.Get(Def, admin)), ("__EVENTTARGET|ctl00$MainContent$ddlPermitCategory|" + Keep).Split('|')));
            // A second postback raises the load-option radio button's change, with Keep holding
            // the earlier choices.
            page = PermitSite.Body(site.PostBack(Def, admin, page, ("__EVENTTARGET|ctl00$MainContent$rdoLoadPanelOpt3|" + Keep).Split('|')));
            // This adds the single load of category C that the definition needs before Done can
            // save it.
            page = PermitSite.Body(site.PostBack(Def, admin, page, (Keep + "|ctl00$MainContent$ddlLoadCategory|C|ctl00$MainContent$txtTwoLane|3.7|ctl00$MainContent$txtMaxHeight|4.5"
                + "|ctl00$MainContent$txtMaxLoadLength|23|ctl00$MainContent$chkStdAnnual|on|ctl00$MainContent$txtAuthMvtOfE|STEEL BEAMS|ctl00$MainContent$txtAuthMvtOfF|POUTRES"
                + "|ctl00$MainContent$btnAddLoadDetails|Add Load Details").Split('|')));
            string done = Keep + "|ctl00$MainContent$txtPermitCode|SN66|ctl00$MainContent$txtPermitNameEn|SINGLE 66|ctl00$MainContent$txtPermitNameFr|PERMIS 66"
                + "|ctl00$MainContent$txtDuration|30|ctl00$MainContent$ddlDuration|D|ctl00$MainContent$chkAllowRenewal|on|ctl00$MainContent$btnDone|Done";
            // Renewal with a duration of 31 days or fewer is refused.
            page = PermitSite.Body(site.PostBack(Def, admin, page, done.Split('|')));
            // A 30-day duration is under the 31-day limit, so the page stays put and shows the
            // rule.
            Assert.Contains("A permit that can be renewed must last more than 31 days.", page);
            // Replace swaps only the duration value to 60; a successful save answers with a
            // redirect rather than a page.
            using (var response = site.PostBack(Def, admin, page, done.Replace("txtDuration|30|", "txtDuration|60|").Split('|')))
                Assert.EndsWith("/ODOW_Default.aspx", response.Headers["Location"]);
            // The ticked renewal box is expected to come back from the saved definition as Y.
            Assert.Equal("Y", site.Scalar("SELECT PROP_VAL FROM coo.CD_PERMIT_DEF WHERE PERMIT_CD = 'SN66' AND PERMIT_SEQ_NBR = 1 AND PROP_ID = 105"));

            // The menu's REPRINT RENEWAL NOTICE on 004 opens the reprint page headed for the renewal notice.
            var menu = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            // %2F is the URL encoding of '/', so appType arrives as O/O.
            menu.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=ReprintRenewalNoticeSearch&appType=O%2FO");
            Assert.EndsWith("/PermitWebApp/Reprint/ReprintPermit.aspx", menu.Address);
            Assert.Contains("Renewal Notice", menu.Page);

            // Its issued permit's notice is generated and shown (D) through DisplayPage.
            IssuedAnnual(566201, "SN66", "SN26566201");
            var visit = new PermitSite.Visit();
            // A fresh Visit keeps the clerk's steps apart from the administrator's.
            page = Generate(visit, 566201, "SN66", "SN26566201");
            Assert.Contains("../DisplayPage.aspx", page);
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new System.IO.MemoryStream())
            {
                shown.GetResponseStream().CopyTo(body);
                Assert.Equal("application/pdf", shown.ContentType);
                // Every PDF starts with the bytes %PDF. If the body is shorter than four bytes,
                // GetString throws and the test fails there.
                Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(body.ToArray(), 0, 4));
            }

            // AN01 (no renewal in its definition): refused.
            IssuedAnnual(566202, "AN01", "AN26566202");
            // A new Visit means nothing from the SN66 run is carried into the AN01 attempt.
            page = Generate(new PermitSite.Visit(), 566202, "AN01", "AN26566202");
            Assert.Contains("GEN4150 : Renewal notices are not available for this permit type.", page);
            // A refused generation must not offer the DisplayPage link.
            Assert.DoesNotContain("../DisplayPage.aspx", page);
        }
    }
}
