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
            foreach (string old in Directory.GetFiles(root, stem + "*")) File.Delete(old);

            string reply = user.Upload("/IRP/WebSubmit/UploadFiles?fileCount=0", "FileUpload", "title.pdf", Encoding.UTF8.GetBytes("%PDF-1.4 title"),
                ("fileInfo", "500001#2027#6#1#0#VIN500001#TTL"));
            Assert.Equal(new[] { "GEN4073" }, JArray.Parse(reply).Select(m => (string)m));
            string saved = Directory.GetFiles(root, stem + "*500001_2027_6_1_0_VIN500001_1_TTL.pdf").Single();
            Assert.Equal("%PDF-1.4 title", File.ReadAllText(saved));

            string refused = user.Upload("/IRP/WebSubmit/UploadFiles?fileCount=0", "FileUpload", "title.pdf", Encoding.UTF8.GetBytes("%PDF-1.4 elsewhere"),
                ("fileInfo", "500001#2027#6#1#0#../../../tmp/out#TTL"));
            Assert.Equal(new[] { "IRPWEBP33" }, JArray.Parse(refused).Select(m => (string)m));
            Assert.False(Directory.Exists("/tmp/out\\TTL\\"));
        }
    }
}
