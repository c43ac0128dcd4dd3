/*
 * Tests the escorted-loads-by-type report. It issues a single trip with the pilot vehicle
 * condition and asks for the report as a PDF shown through DisplayPage. The PDF must hold the
 * account under its escort category PR; a search under category OP with the carrier's name finds
 * nothing.
 */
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

        /// <summary>
        /// Each call hands the session on again, then posts the travel dates 27/12/2026 to
        /// 31/12/2026, the legal name, the escort category and delivery D.
        /// </summary>
        string Search(PermitSite.Visit visit, string escortType, string legalName)
        {
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "EscortedLoadsByType", role: "ADMINISTRATOR"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            return PermitSite.Body(site.PostBack(Page, visit, PermitSite.Body(site.Get(Page, visit)), "ctl00$MainContent$txtFromTravelDate", "27/12/2026",
                "ctl00$MainContent$txtToTravelDate", "31/12/2026", "ctl00$MainContent$txtLegalName", legalName, "ctl00$MainContent$ddlEscortCategory", escortType,
                "ctl00$MainContent$ddlElecDevType", "D", "ctl00$MainContent$ProceedBtn", "Proceed"));
        }

        [Fact]
        public void ThePrivatelyEscortedTripIsShownAndNotUnderAnotherCategory()
        {
            // A single trip issued from an account made through the pages, its pilot vehicle condition chosen (escort PR).
            int can = new PermitApplicationTests(site).IssuedSingleTrip("CONVOY HEAVY LIFT", "555000061", out _, out _, escorted: true);
            var visit = new PermitSite.Visit();
            // The answer only points at DisplayPage.aspx; the report itself is fetched with the
            // next request on the same visit.
            Assert.Contains("DisplayPage.aspx", Search(visit, "PR", ""));
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new System.IO.MemoryStream())
            {
                shown.GetResponseStream().CopyTo(body);
                Assert.Equal("application/pdf", shown.ContentType);
                string text = PermitApplicationTests.PdfText(body.ToArray());
                // PdfText inflates the PDF's streams, where each printed cell shows up as
                // (text)Tj.
                Assert.Contains("(" + can + ")Tj", text);
                Assert.Contains("(PRIVATE)Tj", text); // ESCRTTYP's PR, its cell wrapped
            }
            // A fresh visit with category OP and the carrier's name narrows the search to this
            // trip, which is listed only under PR.
            Assert.Contains("No account matches the search.", Search(new PermitSite.Visit(), "OP", "CONVOY HEAVY LIFT")); // GEN4032
        }
    }
}
