/*
 * Runs the PrePass tax file generation against a temporary folder: one text file is written into
 * the load folder, settings point the run at that folder, and the response and the audit calls
 * show the file was read. The global Constants.UtilSettings and Constants.AppUtil are swapped
 * inside try and put back in finally. The folder is also deleted there, so later tests see the
 * published values and no leftover files.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>The PrePass tax file run reads the text files of its load folder (OnlineBatchProcessCommandService.generateTaxFileForPrePass).</summary>
    public class PrePassTaxFileTests
    {
        /// <summary>
        /// Unique per test run and ending in a slash, because every path below is built by plain
        /// concatenation such as Dir + "in/".
        /// </summary>
        private static readonly string Dir = Path.Combine(Path.GetTempPath(), "prepass-" + Guid.NewGuid().ToString("N")) + "/";

        /// <summary>The test settings, with the batch log written under the test's folder.</summary>
        public class LogSettings : IrpTestSettings
        {
            /// <summary>
            /// Only the output path getter is redirected, so the batch log lands inside Dir and is
            /// deleted with it; every other setting comes from IrpTestSettings.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                targetMethod.Name == "get_OutPutPath" ? Dir : base.Invoke(targetMethod, args);
        }

        [Fact]
        public void A_text_file_in_the_load_folder_is_read()
        {
            IUtilSettings publishedSettings = Constants.UtilSettings;
            IAppUtil publishedAppUtil = Constants.AppUtil;
            Directory.CreateDirectory(Dir + "in/");
            File.WriteAllText(Dir + "in/trucks.txt", "0000012345VIN00000000000000001\n");
            IrpFakes fakes = new IrpFakes();
            fakes.Of<IIrpSettings>().Returns["get_CurrentDirectory"] = a => Dir;
            fakes.Of<IIrpSettings>().Returns["get_PrePassReadFiles"] = a => "in/";
            fakes.Of<IIrpSettings>().Returns["get_PrePassBatchProcessPath"] = a => Dir + "out/";
            try
            {
                Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, LogSettings>();
                Constants.AppUtil = (IAppUtil)fakes.Get(typeof(IAppUtil));
                var response = fakes.Build<OnlineBatchProcessCommandService>().generateTaxFileForPrePass(new AppErrors(), new SessionContext());

                // The VIN is unknown, so the file is read and its VIN reported as not found.
                Assert.Contains("No active vehicle found for vin : VIN00000000000000001", response.Info.ToString());
                // Exactly one file-upload record must reach the audit service, matching the single
                // file placed in the load folder.
                Assert.Single(fakes.Of<global::GenServiceLayer.Standard.Service.ICommand.IAuditCommandService>().Calls.Where(c => c.Method == "insertMcsFileUploadDto"));
            }
            finally
            {
                Constants.UtilSettings = publishedSettings;
                Constants.AppUtil = publishedAppUtil;
                Directory.Delete(Dir, true);
            }
        }
    }
}
