/*
 * Tests the document details page over HTTP against the shared PermitSite fixture. Each test first
 * seeds a client, a closed supplement and an outstanding document with SQL. It then opens the
 * search through a hand-on token, selects the first grid row and posts a status on the details
 * page. ClosedPermitWithDocument must run before OpenDetails, which asserts that the seeded permit
 * number is listed. One test marks the document received; the other two expect a mandatory
 * definition document left at O to be refused.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>021's document details, opened from the document search's Select (function UpdateDocumentOO).</summary>
    [Collection("PermitSite")]
    public class DocumentDetailsTests
    {
        /// <summary>
        /// Supplied by xUnit for the PermitSite collection, so the same site and database serve
        /// every test class in it; each test here seeds its own account number (7100, 7101, 7102)
        /// so that rows from one test do not match another's search.
        /// </summary>
        readonly PermitSite site;
        public DocumentDetailsTests(PermitSite site) { this.site = site; }

        const string Search = "Documents/DocumentSearch.aspx", Details = "Documents/DocumentDetails.aspx";

        /// <summary>A closed single trip of the account (application = account) with one document outstanding, as billing keeps it.</summary>
        void ClosedPermitWithDocument(int account, string name, int definitionSeq, string docType)
        {
            // The account number is used as CAN, application number and DOC_NBR; for 7100 the
            // permit number is DOC7100, which OpenDetails looks for in the search result.
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@a, 1, 'A', 'B', GETDATE(), 'TEST')", "@a", account);
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@a, 1, @n, GETDATE(), 'TEST')", "@a", account, "@n", name);
            // SUP_STAT_IND C is a closed supplement; PERMIT_SEQ_NBR takes definitionSeq, which
            // links it to the MCS_PERMIT_DEF_DOC rows that the refusal tests insert under the same
            // number.
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR, PERMIT_NBR, PERMIT_SEQ_NBR) " +
                "VALUES (@a, 'SN01', 2026, 1, 1, 0, 'NPF', 'C', @a, @p, @d)", "@a", account, "@p", "DOC" + account, "@d", definitionSeq);
            // DOC_STAT_IND O is the outstanding state that the tests change or keep.
            site.Sql("INSERT INTO dbo.MCS_DOCUMENT (DOC_NBR, ACCOUNT_NBR, APPLICATION_TYPE, DOC_REF_NBR, DOC_STAT_IND) VALUES (@a, @a, 'O/O', 0, 'O')", "@a", account);
            // The key columns (SN01, 2026, 1, 1, 0) and the permit number must match the
            // supplement inserted above for the document to belong to it.
            site.Sql("INSERT INTO coo.MCS_DOCUMENT_REL_CPARS (DOC_NBR, ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, DOC_TYPE, MODULE_NAME) " +
                "VALUES (@a, @a, 'SN01', 2026, 1, 1, 0, @p, @t, 'Billing')", "@a", account, "@p", "DOC" + account, "@t", docType);
        }

        /// <summary>
        /// The search page is fetched fresh on each call and posted back with the account number
        /// and Proceed, so it can be called again after a save to check what is still listed.
        /// </summary>
        string SearchAccount(PermitSite.Visit visit, int account)
        {
            return PermitSite.Body(site.PostBack(Search, visit, PermitSite.Body(site.Get(Search, visit)),
                "ctl00$MainContent$txtAccNo", account.ToString(), "ctl00$MainContent$btnProceed", "Proceed"));
        }

        /// <summary>The document search from the menu's hand-on, the account found and its row selected: the details page.</summary>
        string OpenDetails(PermitSite.Visit visit, int account)
        {
            // Only the session held by the visit matters here, so the response is closed unread.
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "UpdateDocumentOO", role: "ADMINISTRATOR"), visit).Close();
            string found = SearchAccount(visit, account);
            Assert.Contains("DOC" + account, found);
            // Select$0 picks the first grid row; each seeded account has exactly one supplement,
            // so that row is the seeded one.
            var select = site.PostBack(Search, visit, found, "__EVENTTARGET", "ctl00$MainContent$gvDocumentUpdate", "__EVENTARGUMENT", "Select$0");
            // Select answers with a redirect; its Location is checked and then the details page is
            // requested separately.
            Assert.EndsWith("/" + Details, select.Headers["Location"]);
            select.Close();
            return PermitSite.Body(site.Get(Details, visit));
        }

        /// <summary>
        /// Returns the full posted name of the select whose name ends in ddlStatus, or an empty
        /// string if the page has none.
        /// </summary>
        static string StatusList(string page) { return Regex.Match(page, "name=\"([^\"]*ddlStatus)\"").Groups[1].Value; }

        [Fact]
        public void AClerkMarksAnOutstandingDocumentReceivedAndTheSearchNoLongerListsIt()
        {
            ClosedPermitWithDocument(7100, "LEDGERLINE CARTAGE", 1, "OTHR1");
            var visit = new PermitSite.Visit();
            string details = OpenDetails(visit, 7100);
            Assert.Contains("LEDGERLINE CARTAGE", details);
            Assert.Contains("OTHR1", details);
            // R is posted as the new status; the confirmation page must spell it out as RECEIVED
            // before anything is saved.
            string confirm = PermitSite.Body(site.PostBack(Details, visit, details, StatusList(details), "R", "ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("RECEIVED", confirm);
            // Only the confirmation's own button saves; it redirects to the home page.
            var saved = site.PostBack(Details, visit, confirm, "ctl00$MainContent$btnProceedConfm", "Proceed");
            Assert.EndsWith("/ODOW_Default.aspx", saved.Headers["Location"]);
            saved.Close();
            Assert.Equal("R", site.Scalar("SELECT DOC_STAT_IND FROM dbo.MCS_DOCUMENT WHERE DOC_NBR = 7100"));
            // Once the status is no longer O, the same search finds no account.
            Assert.Contains("No account matches the search.", SearchAccount(visit, 7100)); // GEN4032
        }

        [Fact]
        public void ADocumentTheDefinitionRequiresLeftOutstandingIsRefused()
        {
            // Definition 7101 of SN01 requires its document INS7101 (a document type of the agency's code table) for a new permit.
            site.Sql("INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES ('OODOCTYP', 'INS7101', 'PROOF OF INSURANCE', 'PREUVE D ASSURANCE', GETDATE(), 'TEST')");
            // MANDATORY_F Y and PERMIT_SEQ_NBR 7101 make this document required for the supplement
            // seeded on the next line with definitionSeq 7101.
            site.Sql("INSERT INTO coo.MCS_PERMIT_DEF_DOC (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, DOC_ID, DOC_NAME, DOC_DESC, MANDATORY_F) VALUES ('OH', 'SN01', 7101, 1, 'INS7101', 'PROOF OF INSURANCE', 'Y')");
            ClosedPermitWithDocument(7101, "BRIDGEWAY FREIGHT", 7101, "INS7101");
            var visit = new PermitSite.Visit();
            string details = OpenDetails(visit, 7101);
            // Posting O keeps the document outstanding, which the required definition document
            // does not allow.
            string refused = PermitSite.Body(site.PostBack(Details, visit, details, StatusList(details), "O", "ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("The document PROOF OF INSURANCE is outstanding", refused); // GEN4261
            // The refusal page has no confirmation button, so no save can follow.
            Assert.DoesNotContain("btnProceedConfm", refused);
            // The stored status is still O after the refusal.
            Assert.Equal("O", site.Scalar("SELECT DOC_STAT_IND FROM dbo.MCS_DOCUMENT WHERE DOC_NBR = 7101"));
        }

        [Fact]
        public void ADocumentTheDefinitionRequiresUnderACodeLongerThanOthrIsRefusedWhenOutstanding()
        {
            // Definition 7102 of SN01 requires OTHR7102, a document type of the agency's code table whose code starts with the OTHR
            // group code but is not that code (the grid shows it under the OTHR group's description).
            site.Sql("INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES ('OODOCTYP', 'OTHR7102', 'ROUTE SURVEY', 'ETUDE DU PARCOURS', GETDATE(), 'TEST')");
            // Same set-up as the previous test, except that the document code OTHR7102 begins with
            // the OTHR group code.
            site.Sql("INSERT INTO coo.MCS_PERMIT_DEF_DOC (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, DOC_ID, DOC_NAME, DOC_DESC, MANDATORY_F) VALUES ('OH', 'SN01', 7102, 1, 'OTHR7102', 'ROUTE SURVEY', 'Y')");
            ClosedPermitWithDocument(7102, "HILLCREST HAULAGE", 7102, "OTHR7102");
            var visit = new PermitSite.Visit();
            string details = OpenDetails(visit, 7102);
            string refused = PermitSite.Body(site.PostBack(Details, visit, details, StatusList(details), "O", "ctl00$MainContent$btnProceed", "Proceed"));
            // The message names the document OTHER, the group's description, not ROUTE SURVEY from
            // the code table.
            Assert.Contains("The document OTHER is outstanding", refused); // GEN4261
            Assert.DoesNotContain("btnProceedConfm", refused);
        }
    }
}
