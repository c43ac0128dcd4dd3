using System.Reflection;
using IRPMvc.Core.Controllers;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// A carrier's upload is saved only under the web upload folder: the account, VIN and document
    /// type fields that make up its path come from the posted form.
    /// </summary>
    public class WebSubmitControllerTests
    {
        private static bool insideUploadFolder(string path) =>
            (bool)typeof(WebSubmitController).GetMethod("IsInsideUploadFolder", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { path });

        [Fact]
        public void A_file_in_the_accounts_folder_under_the_upload_root_is_accepted()
        {
            Assert.True(insideUploadFolder(Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath + "1234-1-2-2025-3/HVUT/1234_5_2_1_0_VIN_3_HVUT.pdf"));
        }

        [Fact]
        public void A_path_that_climbs_out_of_the_upload_root_or_into_a_sibling_folder_is_refused()
        {
            Assert.False(insideUploadFolder(Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath + "../../etc/passwd"));
            Assert.False(insideUploadFolder(Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath.TrimEnd('/') + "Other/file.pdf"));
        }
    }
}
