using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>021's document details, opened from the document search's Select (function UpdateDocumentOO).</summary>
    [Collection("PermitSite")]
    public class DocumentDetailsTests
    {
        readonly PermitSite site;
        public DocumentDetailsTests(PermitSite site) { this.site = site; }

        [Fact]
        public void AClerkMarksAnOutstandingDocumentReceivedAndTheSearchNoLongerListsIt()
        {
            // Account 7100's closed single trip (application 7100) with document OTHR1 outstanding, as billing keeps it.
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7100, 1, 'A', 'B', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7100, 1, 'LEDGERLINE CARTAGE', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR, PERMIT_NBR, PERMIT_SEQ_NBR) " +
                "VALUES (7100, 'SN01', 2026, 1, 1, 0, 'NPF', 'C', 7100, 'DOC7100', 1)");
            site.Sql("INSERT INTO dbo.MCS_DOCUMENT (DOC_NBR, ACCOUNT_NBR, APPLICATION_TYPE, DOC_REF_NBR, DOC_STAT_IND) VALUES (7100, 7100, 'O/O', 0, 'O')");
            site.Sql("INSERT INTO coo.MCS_DOCUMENT_REL_CPARS (DOC_NBR, ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, DOC_TYPE, MODULE_NAME) " +
                "VALUES (7100, 7100, 'SN01', 2026, 1, 1, 0, 'DOC7100', 'OTHR1', 'Billing')");
            const string Search = "Documents/DocumentSearch.aspx", Details = "Documents/DocumentDetails.aspx";
            var visit = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "UpdateDocumentOO", role: "ADMIN"), visit).Close();
            System.Func<string> search = () => PermitSite.Body(site.PostBack(Search, visit, PermitSite.Body(site.Get(Search, visit)),
                "ctl00$MainContent$txtAccNo", "7100", "ctl00$MainContent$btnProceed", "Proceed"));
            string found = search();
            Assert.Contains("DOC7100", found);
            var select = site.PostBack(Search, visit, found, "__EVENTTARGET", "ctl00$MainContent$gvDocumentUpdate", "__EVENTARGUMENT", "Select$0");
            Assert.EndsWith("/" + Details, select.Headers["Location"]);
            select.Close();
            string details = PermitSite.Body(site.Get(Details, visit));
            Assert.Contains("LEDGERLINE CARTAGE", details);
            Assert.Contains("OTHR1", details);
            string status = Regex.Match(details, "name=\"([^\"]*ddlStatus)\"").Groups[1].Value;
            string confirm = PermitSite.Body(site.PostBack(Details, visit, details, status, "R", "ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("RECEIVED", confirm);
            var saved = site.PostBack(Details, visit, confirm, "ctl00$MainContent$btnProceedConfm", "Proceed");
            Assert.EndsWith("/ODOW_Default.aspx", saved.Headers["Location"]);
            saved.Close();
            Assert.Equal("R", site.Scalar("SELECT DOC_STAT_IND FROM dbo.MCS_DOCUMENT WHERE DOC_NBR = 7100"));
            Assert.Contains("No account matches the search.", search());
        }
    }
}
