using System;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// A carrier's web submission: a document for a vehicle of the account's fleet uploaded from the submit page (its upload
    /// control posts the file and the fleet's keys, account#jurisdiction year#month#fleet#supplement#VIN#document type) is kept
    /// under the web upload folder; keys that lead the file's path out of that folder are refused.
    /// </summary>
    public class WebSubmissionTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite site;

        public WebSubmissionTests(IrpSite site) { this.site = site; }

        [Fact]
        public void A_web_users_upload_is_kept_under_the_upload_folder_and_one_leading_outside_it_is_refused()
        {
            // The carrier's web user signed in to 004 (its disclaimer agreed), IRP picked from the menu.
            var user = new IrpSite.User(site);
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "WEBUSER"), ("Password", "Web#2000"));
            user.Press("Agree");
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12");
            Assert.EndsWith("/IRP/General/ProcessRequest/Default", user.Address);
            // The upload folder's name and the file's stem (the path's '\\' separators are part of a name on Linux).
            string root = Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath, stem = "500001-2027-6-1-0-VIN500001";
            if (Directory.Exists(root)) foreach (string old in Directory.GetFiles(root, stem + "*")) File.Delete(old);

            string reply = user.Upload("/IRP/WebSubmit/UploadFiles?fileCount=0", "FileUpload", "title.pdf", Encoding.UTF8.GetBytes("%PDF-1.4 title"),
                ("fileInfo", "500001#2027#6#1#0#VIN500001#TTL"));
            Assert.Equal(new[] { "The file is uploaded." }, JArray.Parse(reply).Select(m => (string)m));   // GEN4073
            string saved = Directory.GetFiles(root, stem + "*500001_2027_6_1_0_VIN500001_1_TTL.pdf").Single();
            Assert.Equal("%PDF-1.4 title", File.ReadAllText(saved));

            string refused = user.Upload("/IRP/WebSubmit/UploadFiles?fileCount=0", "FileUpload", "title.pdf", Encoding.UTF8.GetBytes("%PDF-1.4 elsewhere"),
                ("fileInfo", "500001#2027#6#1#0#../../../tmp/out#TTL"));
            Assert.Equal(new[] { "Select at least one document." }, JArray.Parse(refused).Select(m => (string)m));   // IRPWEBP33
            Assert.False(Directory.Exists("/tmp/out\\TTL\\"));

            // A sixth file, not an image or a PDF: both refusals with their texts in the one-element reply (IRPWEBP32, IRPWEBP68), nothing saved.
            string wrong = user.Upload("/IRP/WebSubmit/UploadFiles?fileCount=5", "FileUpload", "title.txt", Encoding.UTF8.GetBytes("title"),
                ("fileInfo", "500001#2027#6#1#0#VIN500001#TTL"));
            Assert.Equal(new[] { "Only JPG, JPEG, PDF, GIF, BMP and PNG files can be uploaded.<li>At most 5 files can be uploaded for VIN500001.</li>" }, JArray.Parse(wrong).Select(m => (string)m));
            Assert.Empty(Directory.GetFiles(root, stem + "*.txt"));
        }

        [Fact]
        public void A_web_users_supplement_submitted_as_pending_is_approved_from_the_agencys_queue()
        {
            // The carrier's web user opens the customer's IRP account and its first fleet (supplement 000): its web process record starts in process.
            var user = new IrpSite.User(site);
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "WEBUSER"), ("Password", "Web#2000"));
            user.Press("Agree");
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12");
            user.Menu("NEW ACCOUNT");
            user.Press("TBL_FOOT_SEARCH", ("AccountNo", "500002"));
            user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED", ("StatusEffectiveDate", IrpSite.Today));
            user.Press("BUTTON_PROCEED");
            user.Press("Proceed", ("ContactName", "JOHN SMITH"), ("PhoneNumber", "6145550100"), ("Email", "fleet@zenith.example"), ("FltType", "Full_Fee_Fleet"), ("CommodityClass", "A"),
                ("InsuranceCompany", "STATE INS"), ("PolicyNbr", "P123"), ("InsuranceExpiryDate", DateTime.Today.AddYears(1).ToString("MM/dd/yyyy")), ("IftaAcctNbr", "OH123456789"));
            user.Press("Button_Proceed");
            string status = "SELECT STATUS_IND FROM dbo.MCS_IR_WEB_PROCESS WHERE ACCOUNT_NBR = 500002 AND SUP_NBR = 0";
            Assert.Equal("INP", site.Scalar(status));
            Assert.Equal("WEBUSER", site.Scalar("SELECT WEB_USERID FROM dbo.MCS_IR_WEB_PROCESS WHERE ACCOUNT_NBR = 500002"));

            // Submitted from WEB SUBMIT: pending.
            string year = Convert.ToString(site.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 500002"));
            string month = Convert.ToString(site.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 500002"));
            user.Get("/IRP/General/ProcessRequest/Default");
            user.Menu("WEB SUBMIT");
            user.Press("WebSubmitSubmit", ("AccountNo", ""), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMm", month), ("SupplementNo", "0"), ("OfficeLoc", "986"), ("Status", "PEN"));
            Assert.Contains("Enter a valid Account No.", user.Text);   // no account: its message (was the error page: the fleet not found read for its e-mail)
            user.Press("WebSubmitSubmit", ("AccountNo", "500002"), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMm", month), ("SupplementNo", "0"), ("OfficeLoc", "986"), ("Status", "PEN"));
            Assert.Equal(new[] { "[I] The supplement is submitted." }, user.Messages());
            Assert.Equal("PEN", site.Scalar(status));

            // The agency's queue lists it under the office picked on the submit page; picked, it is approved.
            IrpSite.User agent = site.SignIn();
            string grid = agent.Post("/IRP/WebProcessing/BindPendingGrid", ("sEcho", "1"), ("sColumns", "SUBMITTED_DT"), ("iSortCol_0", "0"), ("sSortDir_0", "desc"), ("iDisplayStart", "0"),
                ("Status", "PEN"), ("OfficeLoc", "986"), ("FrmDate", DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy")), ("ToDate", IrpSite.Today), ("Id", "true"), ("AssignedTo", "false"));
            string[] row = JArray.Parse((string)JObject.Parse(grid)["aaData"].ToString()).Select(r => r.ToObject<string[]>()).Single(r => r[2] == "500002");
            Assert.Equal(new[] { "000", "AAC", "PEN", "WEBUSER" }, new[] { row[9], row[10], row[14], row[18] });
            agent.Menu("PENDING");
            agent.Press("PendingProceed", ("Status", "PEN"), ("OfficeLoc", "986"));
            agent.Press("GridSelect", ("grid_argument", Uri.UnescapeDataString(row[19])));   // the row's key, URL-encoded for a link
            Assert.EndsWith("/_160WebPendingAssignmentList", agent.Address);
            agent.Press("app_btn_Submit", ("Status", "APR"));
            Assert.Contains("[I] The submission is updated.", agent.Messages());
            Assert.Equal("APR", site.Scalar(status));
            // The carrier's approval mail rendered from WEB_PROC_APR; outside production no mail domain is allowed, so it is not sent.
            Assert.Contains("No e-mail could be sent to fleet@zenith.example.", agent.Messages());
        }
    }
}
