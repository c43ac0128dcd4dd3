/*
 * Works through client support pages of the Enterprise site from an IRP session. One test moves a
 * fleet's supplement to web processing through the data defect form. Two send a screenshot through
 * the IRP save endpoint, then sign in as ADMIN to list it, view it, download it and delete it. The
 * class shares one IrpSite through xUnit's class fixture, so rows from the other tests can sit in
 * the same grid; each screenshot test tells its own row apart by a distinct browser string.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Enterprise.Tests.IRPMvc;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Client support's screenshot report (ClientSupport ScreenShotReport, from 004's menu): a screenshot the user
    /// sent from 019's page (General/saveScreenShot: its image kept, its row in MCS_CLIENT_SUPPORT) found by its user, none
    /// by another user; one sent with a pop-up-blocker value is listed too.
    /// </summary>
    public class ScreenShotReportTests : IClassFixture<IrpSite>
    {
        /// <summary>
        /// The one fixture instance that xUnit hands to every test in this class.
        /// </summary>
        private readonly IrpSite site;

        public ScreenShotReportTests(IrpSite site) { this.site = site; }

        /// <summary>
        /// A base64 image, sent as a data:image/png URL by both screenshot tests.
        /// </summary>
        private const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==";

        /// <summary>Client support's data defect management (DATA_DEFECT_MANAGEMENT): a fleet's open supplement moved to web processing.</summary>
        [Fact]
        public void A_supplement_is_moved_to_web_processing_for_a_web_user_once()
        {
            IrpSite.User user = site.SignIn();
            site.AccountWithFleet(user, 500001);
            // The fleet's expiry year and month are read back, so the form names the same fleet
            // that was set up for account 500001.
            string year = Convert.ToString(site.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 500001"));
            string month = Convert.ToString(site.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 500001"));
            user.Get("/Enterprise/");                                            // the support clerk signs in to 004
            user.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=DATA_DEFECT_MANAGEMENT&tabId=11");
            (string, string)[] fields = { ("Operationname", "CONV_WEB_PRO"), ("AccountNo", "500001"), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMonth", month),
                ("SupplementNo", "0"), ("web_userid", "WEBUSER"), ("CitsIssueID_inv", "4711") };
            user.Press("CMD_PROCEED", fields);
            Assert.DoesNotContain("web processing.", user.Text);
            Assert.Equal("INP", site.Scalar("SELECT STATUS_IND FROM dbo.MCS_IR_WEB_PROCESS WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 0 AND WEB_USERID = 'WEBUSER'"));
            // The same fields sent again are refused, and the count below shows that no second row
            // was added.
            user.Press("CMD_PROCEED", fields);
            Assert.Contains("The supplement is already in web processing.", user.Text);
            Assert.Equal(1, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_WEB_PROCESS WHERE ACCOUNT_NBR = 500001")));
        }

        [Fact]
        public void A_screenshot_sent_from_a_page_is_found_by_its_user()
        {
            IrpSite.User user = site.SignIn();
            // PopUpInfo Y and an empty PdfReaderInfo are sent; the JSON answer's response property
            // holds the path of the saved image.
            user.PostJson("/IRP/General/saveScreenShot", "{\"ImageBase64\":\"data:image/png;base64," + Png + "\",\"BrowserInfo\":\"Chromium 120\",\"PdfReaderInfo\":\"\",\"PopUpInfo\":\"Y\"}");
            string image = JsonDocument.Parse(user.Page).RootElement.GetProperty("response").GetString();
            Assert.True(File.Exists(image), user.Page);

            user.Get("/Enterprise/");                                            // the support clerk signs in to 004
            user.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=SCREENSHOTS&tabId=11");
            user.Press("CMD_PROCEED", ("UserId", "ADMIN"));
            // The page must reference its grid's data action; the address and text go into the
            // failure message to show where the press landed.
            Assert.True(user.Page.Contains("BindClientSupportGrid"), user.Address + " " + user.Text);
            user.Post("/Enterprise/ClientSupport/BindClientSupportGrid", ("UserID", "ADMIN"), ("AccountNo", ""), ("FromDate", ""), ("ToDate", ""), ("LocationId", ""),
                ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"), ("sColumns", "CREATE_USERID"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"));
            // Single fails unless exactly one row carries this test's browser string, which keeps
            // the other tests' rows in the shared site out.
            string[] row = JsonDocument.Parse(user.Page).RootElement.GetProperty("aaData").EnumerateArray()
                .Select(r => r.EnumerateArray().Select(c => c.GetString()).ToArray()).Single(r => r[4] == "CHROMIUM 120");        // kept upper-cased
            Assert.StartsWith("SCRN;", row[3]);                                   // sent from an IRP page
            Assert.Equal("HQ - HEAD OFFICE", row[2]);
            Assert.Equal("Y", row[5]);                                            // a pop-up-blocker value the full forms do not hold, shown as it is
            Assert.StartsWith(IrpSite.Today, row[7]);
            // The same search for WEBUSER finds no rows, so the list is filtered by user.
            Assert.Contains("\"iTotalRecords\":0", user.Post("/Enterprise/ClientSupport/BindClientSupportGrid", ("UserID", "WEBUSER"), ("AccountNo", ""), ("FromDate", ""), ("ToDate", ""),
                ("LocationId", ""), ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"), ("sColumns", "CREATE_USERID"), ("iSortCol_0", "0"), ("sSortDir_0", "asc")));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=SCREENSHOTS&tabId=11");
            string tomorrow = DateTime.Today.AddDays(1).ToString("MM/dd/yyyy");
            // A From and To date of tomorrow are both future dates for the checker.
            user.Press("CMD_PROCEED", ("UserId", "ADMIN"), ("FromDate", tomorrow), ("ToDate", tomorrow));
            Assert.Contains("From Date cannot be a future date.", user.Text);          // the date checker (GEN03): the grid withheld, the page says why
            // The image file this test caused to be written is removed at the end.
            File.Delete(image);
        }

        [Fact]
        public void A_screenshot_found_is_viewed_downloaded_and_deleted()
        {
            IrpSite.User user = site.SignIn();
            user.PostJson("/IRP/General/saveScreenShot", "{\"ImageBase64\":\"data:image/png;base64," + Png + "\",\"BrowserInfo\":\"Chromium 121\",\"PdfReaderInfo\":\"\",\"PopUpInfo\":\"\"}");
            string image = JsonDocument.Parse(user.Page).RootElement.GetProperty("response").GetString();
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=SCREENSHOTS&tabId=11");
            user.Press("CMD_PROCEED", ("UserId", "ADMIN"));
            Assert.Contains("CMD_QUICK_USERID_DELETE", user.Page);                // the grid's rows, each with Select (view), Delete and Download
            string[] row = JsonDocument.Parse(user.Post("/Enterprise/ClientSupport/BindClientSupportGrid", ("UserID", "ADMIN"), ("AccountNo", ""), ("FromDate", ""), ("ToDate", ""), ("LocationId", ""),
                ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"), ("sColumns", "CREATE_USERID"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"))).RootElement.GetProperty("aaData")
                .EnumerateArray().Select(r => r.EnumerateArray().Select(c => c.GetString()).ToArray()).Single(r => r[4] == "CHROMIUM 121");
            string argument = Uri.UnescapeDataString(row[8]) + "#" + Uri.UnescapeDataString(row[9]);   // the row's keys as the page's script posts them

            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=SCREENSHOTS&tabId=11");
            // After View, the generic file download must return exactly the bytes of the saved
            // image.
            user.Press("CMD_QUICK_USERID_VIEW", ("grid_argument", argument));
            Assert.Equal(File.ReadAllBytes(image), user.Download("/Enterprise/General/ProcessRequest/FileReportDownload"));
            // IHDR is the header chunk name that every PNG carries, so the download answer holds
            // the image.
            Assert.Contains("IHDR", user.Press("CMD_SCREENSHOT_DOWNLOAD", ("grid_argument", argument)));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=SCREENSHOTS&tabId=11");
            // The page is opened afresh before Delete, as it was before View.
            user.Press("CMD_QUICK_USERID_DELETE", ("grid_argument", argument));
            Assert.Contains("Record deleted successfully.", user.Text);
            // Deleting removes both the image file and its MCS_CLIENT_SUPPORT row, matched below
            // by its upper-cased browser string.
            Assert.False(File.Exists(image));
            Assert.Equal(0, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM dbo.MCS_CLIENT_SUPPORT WHERE BROWSER_INFO = 'CHROMIUM 121'")));
        }
    }
}
