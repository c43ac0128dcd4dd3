using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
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
        public void A_fleets_outstanding_documents_are_each_listed_once()
        {
            // Two fleet documents (POA, SGN) outstanding on supplement 0 of a fleet of customer 500001's account.
            foreach (string type in new[] { "POA", "SGN" })
                site.Execute("DECLARE @d int = NEXT VALUE FOR dbo.SEQ_MCS_DOCUMENT__DOC_NBR;"
                    + "INSERT INTO dbo.MCS_DOCUMENT (DOC_NBR, ACCOUNT_NBR, APPLICATION_TYPE, DOC_STAT_IND, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@d, 500001, 'IRP', 'O', GETDATE(), 'TEST');"
                    + "INSERT INTO dbo.MCS_DOCUMENT_REL_IRP (DOC_NBR, ACCOUNT_NBR, DOC_TYPE, MODULE_NAME, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, LAST_UPD_TS, LAST_UPD_USERID) "
                    + "VALUES (@d, 500001, '" + type + "', 'FLT', 77, 2030, 6, 0, GETDATE(), 'TEST');");
            string reply = site.SignIn().Post("/IRP/WebSubmit/FleetDocumentFetchRecords", ("sEcho", "1"), ("AccountNo", "500001"), ("FleetNo", "77"), ("FleetExpYear", "2030"),
                ("FleetExpMonth", "6"), ("SupplementNo", "0"));
            Assert.Equal(new[] { "POA", "SGN" }, JObject.Parse(reply)["response"].Select(r => (string)JObject.Parse((string)r)["DOC_TYPE_IND"]).OrderBy(t => t));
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
            user.Press("Proceed", ("ContactName", "JOHN SMITH"), ("PhoneNumber", "6145550100"), ("Email", "fleet@zenith.example"), ("FltType", "FOR"), ("CommodityClass", "A"),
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

        [Fact]
        public void A_web_users_documents_are_listed_to_the_agency_which_assigns_the_submission_and_reassigns_it_to_another_office()
        {
            // The carrier's web user opens customer 500001's IRP account, its fleet, distance, a weight group and a tractor.
            var user = new IrpSite.User(site);
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "WEBUSER"), ("Password", "Web#2000"));
            user.Press("Agree");
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12");
            user.Menu("NEW ACCOUNT");
            user.Press("TBL_FOOT_SEARCH", ("AccountNo", "500001"));
            user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED", ("StatusEffectiveDate", IrpSite.Today));
            user.Press("BUTTON_PROCEED");
            user.Press("Proceed", ("ContactName", "JOHN SMITH"), ("PhoneNumber", "6145550100"), ("Email", "fleet@acme.example"), ("FltType", "FOR"), ("CommodityClass", "A"),
                ("InsuranceCompany", "STATE INS"), ("PolicyNbr", "P123"), ("InsuranceExpiryDate", DateTime.Today.AddYears(1).ToString("MM/dd/yyyy")), ("IftaAcctNbr", "OH123456789"));
            user.Press("Button_Proceed");
            user.Press("AGR", new[] { ("OH", "60000"), ("IN", "40000") }.SelectMany((j, i) => new[] { ("MileageDataVMList[" + i + "].JurCode", j.Item1), ("MileageDataVMList[" + i + "].Mileage", j.Item2),
                ("MileageDataVMList[" + i + "].MileageTypeString", "A"), ("MileageDataVMList[" + i + "].Percent", "0"), ("MileageDataVMList[" + i + "].SuppNbr", "0"), ("MileageDataVMList[" + i + "].TypeIndex", "0"),
                ("MileageDataVMList[" + i + "].VisibilityFlag", "0") }).Append(("DistanceType", "A")).ToArray());
            user.Press("btnNext");
            user.Press("APPLY_BUTTON", WeightGroupTests.comment.Concat(new[] { ("WgtGroupNo", "1"), ("MaxGrossWeight", "80000"), ("WeightList[0].WeightQ", "80000"), ("WeightList[1].WeightQ", "80000") }).ToArray());
            user.Press("BTNPROCEED");
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1FUJGLDR0CLBP8834", "101"));
            user.Press("PROCEED");
            string year = Convert.ToString(site.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 500001"));
            string month = Convert.ToString(site.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 500001"));

            // WEB SUBMIT: his submission listed, picked (its keys), the tractor's heavy vehicle use tax form (HVUT, VDOCTYP) uploaded, submitted to office 986; the document listed.
            (string, string)[] grid = { ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", ","), ("iSortCol_0", "0"), ("sSortDir_0", "asc") };
            user.Menu("WEB SUBMIT");
            Assert.Contains("[\"\",500001,1,\"" + month.PadLeft(2, '0') + "/" + year + "\",0,", user.Post("/IRP/WebSubmit/BindGrid",
                grid.Concat(new[] { ("AccountNo", "500001"), ("FleetNo", ""), ("FleetExpYear", ""), ("FleetExpMonth", ""), ("SupplementNo", "") }).ToArray()));
            user.Menu("WEB SUBMIT");
            user.Press("WebSubmitUpload", ("AccountNo", "500001"), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMm", month), ("SupplementNo", "0"));
            Assert.Contains("[I] An uploaded file cannot be larger than the upload size limit.", user.Messages());   // the picked submission's notices (GEN1285's [E] turned [I]: it read as a refusal)
            string keys = Regex.Match(user.Page, "name=\"gridHiddenValues\" value=\"([^\"]*)\"").Groups[1].Value;
            Assert.StartsWith("500001#1#" + year + "#" + month + "#0#AAC#", keys);
            user.Upload("/IRP/WebSubmit/ProcessRequest/WebSubmit", "VehicleDocFileControl_Name", "hvut.pdf", Encoding.UTF8.GetBytes("%PDF-1.4 form 2290"),
                ("form_button_Name", "WebSubmitCustSubmit"), ("Form_Dropdown_Name", "VehicleDocument"), ("gridHiddenValues", keys), ("AccountNo", "500001"), ("FleetNbr", "1"),
                ("FltExpYear", year), ("FltExpMm", month), ("SupplementNo", "0"), ("vin", "1FUJGLDR0CLBP8834"), ("vehDocumentName", "HVUT"), ("IsForAllDocument", "false"));
            Assert.Contains("HVUT  is uploaded.", user.Messages());   // IRPWEBP34
            user.Press("WebSubmitSubmit", ("OfficeLoc", "986"), ("Status", "PEN"));
            Assert.Equal(new[] { "[I] The supplement is submitted." }, user.Messages());
            string file = "500001_1_" + year + "_" + month + "_01FUJGLDR0CLBP8834_1_HVUT.PDF";
            Assert.Contains("\"1FUJGLDR0CLBP8834\",\"HVUT\",\"" + file + "\"", user.Post("/IRP/WebSubmit/BindVehiceDocument", grid.Append(("Arguments", keys)).ToArray()));

            IrpSite.User admin = site.SignIn();
            // The agency's DOCUMENT TRACKING of the supplement saved: the tractor's HVUT upload, not on that page, is kept.
            admin.Menu("DOCUMENT TRACKING");
            admin.Press("SearchButton", ("AccountNo", "500001"), ("FleetNo", "1"), ("FltExpYear", year), ("OutstandingF", "false"));
            admin.Press("BtnProceed", DocumentTests.TrackingRows(admin, "O"));   // the rows as the page's grid posts them, its first document marked outstanding
            Assert.Contains("[I] The documents are updated.", admin.Messages());
            Assert.Equal("O", site.Scalar("SELECT D.DOC_STAT_IND FROM dbo.MCS_DOCUMENT D JOIN dbo.MCS_DOCUMENT_REL_IRP R ON R.DOC_NBR = D.DOC_NBR WHERE R.ACCOUNT_NBR = 500001 AND R.DOC_TYPE = 'HVUT'"));
            // The agency's clerk at office 986 (CREATE USER, his first sign-in): PENDING lists the submission, Select opens it with its document.
            admin.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=CREATE_USER&tabId=1");
            admin.Press("ALL1099_PROCEED", ("UserId", "CLERK986"), ("UserName", "WEB CLERK"), ("UserType", "I"), ("Status", "A"), ("EmailAddress", "clerk986@example.com"),
                ("Password", "Temp#1234"), ("ConfirmPassword", "Temp#1234"), ("UserLanguagePref", "E"), ("DefaultLocationId", "986"), ("MainframeUserId", "CLERK986"),
                ("RoleList.index", "0"), ("RoleList[0].RoleId", "1"), ("RoleList[0].RoleName", "ADMINISTRATOR"), ("RoleList[0].LocationId", "986"), ("RoleList[0].Location", "986-EXTERNAL USERS"), ("RoleList[0].Status", "New"));
            admin.Press("PROCEED");
            var clerk = new IrpSite.User(site);
            clerk.Get("/Enterprise/");
            clerk.Press("Login", ("UserName", "CLERK986"), ("Password", "Temp#1234"));
            clerk.Press("PROCEED", ("SecretQuestion", "IN WHAT CITY WERE YOU BORN?"), ("SecretAnwer", "DAYTON"), ("Password", "Proc#5678x"), ("ConfirmPassword", "Proc#5678x"));
            clerk.Get("/Enterprise/");
            clerk.Press("Login", ("UserName", "CLERK986"), ("Password", "Proc#5678x"));
            clerk.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12");
            string[] queue(string office) => JArray.Parse(JObject.Parse(clerk.Post("/IRP/WebProcessing/BindPendingGrid", grid.Concat(new[] { ("Status", "PEN"), ("OfficeLoc", office),
                ("FrmDate", DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy")), ("ToDate", IrpSite.Today), ("Id", "true"), ("AssignedTo", "false") }).ToArray()))["aaData"].ToString())
                .Select(r => r.ToObject<string[]>()).SingleOrDefault(r => r[2] == "500001");
            clerk.Menu("PENDING");
            string[] row = queue("986");
            clerk.Menu("PENDING");
            clerk.Press("PendingProceed", ("Status", "PEN"), ("OfficeLoc", "986"));
            clerk.Press("GridSelect", ("grid_argument", Uri.UnescapeDataString(row[19])));
            // He assigns himself the submission (its document listed to him), then re-assigns it, ticked in the queue, to office 61, whose queue now lists it.
            clerk.Press("app_btn_SearchUsr", ("AssignUserId", "CLERK986"));
            Assert.Contains("[I] The Assigned User is saved.", clerk.Messages());
            Assert.Equal("CLERK986", site.Scalar("SELECT ASSIGNEE_USERID FROM dbo.MCS_IR_WEB_PROCESS WHERE ACCOUNT_NBR = 500001"));
            Assert.Contains(file, clerk.Post("/IRP/WebProcessing/BindVehiceDocument", grid.Append(("Arguments", "500001#1#" + year + "#" + month + "#0")).ToArray()));
            clerk.Menu("PENDING");
            clerk.Press("PendingProceed", ("Status", "PEN"), ("OfficeLoc", "986"));
            clerk.Press("PendingReAssignPopUpProceed", ("PendingVMs[0].isSelected", "true"), ("PendingVMs[0].AccountNo", row[2]), ("PendingVMs[0].FleetNbr", row[3]), ("PendingVMs[0].FltExpMm", row[4]),
                ("PendingVMs[0].FltExpYear", row[5]), ("PendingVMs[0].SupplementNo", row[9]), ("PendingVMs[0].Status", row[14]), ("PendingVMs[0].OfficeLoc", row[row.Length - 3]));
            Assert.Contains("EXTERNAL USERS #986", clerk.Text);   // the re-assignment's office and address
            clerk.Press("GridReAssign_UpdateLocation", ("ReassignOfficeLoc", "61"));
            Assert.Contains("[I] The web submissions are reassigned.", clerk.Messages());
            Assert.Null(queue("986"));
            Assert.Equal(new[] { "CLERK986", "61" }, new[] { queue("61")[17], queue("61")[row.Length - 3] });
        }
    }
}
