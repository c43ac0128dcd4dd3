/*
 * Tests the document search: an account whose supplement has an outstanding document is listed
 * with its name and permit number. A search for an account with no such rows gets the no-match
 * message. The rows are seeded with SQL; the search is entered through a hand-on token for ADMIN.
 */
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>021's document search (the menu's function UpdateDocumentOO): the permits whose documents are outstanding.</summary>
    [Collection("PermitSite")]
    public class DocumentSearchTests
    {
        readonly PermitSite site;
        public DocumentSearchTests(PermitSite site) { this.site = site; }

        [Fact]
        public void AnAccountsPermitWithADocumentOutstandingIsListedAndAnAccountWithoutNoneIs()
        {
            // Account 7080's submitted single trip (application 7080) with an outstanding (O) document.
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7080, 1, 'PAPERTRAIL HAULING', GETDATE(), 'TEST')");
            // SUP_STAT_IND P and permit number DOC7080, which the search result must show.
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR, PERMIT_NBR, PERMIT_SEQ_NBR) " +
                "VALUES (7080, 'SN01', 2026, 1, 1, 0, 'NPF', 'P', 7080, 'DOC7080', 1)");
            // Document 7080 is seeded as outstanding (O) and tied to the supplement below by its
            // key columns.
            site.Sql("INSERT INTO dbo.MCS_DOCUMENT (DOC_NBR, ACCOUNT_NBR, APPLICATION_TYPE, DOC_STAT_IND) VALUES (7080, 7080, 'O/O', 'O')");
            site.Sql("INSERT INTO coo.MCS_DOCUMENT_REL_CPARS (DOC_NBR, ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR) VALUES (7080, 7080, 'SN01', 2026, 1, 1, 0)");
            const string Page = "Documents/DocumentSearch.aspx";
            var visit = new PermitSite.Visit();
            // The hand-on's redirect must point at the search page before the search is posted.
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "UpdateDocumentOO", role: "ADMINISTRATOR"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            // Each call fetches the search page again and posts the given account with Proceed, so
            // the two searches share no form state.
            System.Func<string, string> search = account => PermitSite.Body(site.PostBack(Page, visit, PermitSite.Body(site.Get(Page, visit)),
                "ctl00$MainContent$txtAccNo", account, "ctl00$MainContent$btnProceed", "Proceed"));
            string found = search("7080");
            Assert.Contains("PAPERTRAIL HAULING", found);
            Assert.Contains("DOC7080", found);
            // Account 7081 has no seeded rows at all.
            Assert.Contains("No account matches the search.", search("7081")); // GEN4032
        }
    }
}
