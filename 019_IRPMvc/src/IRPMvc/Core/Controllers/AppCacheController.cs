/*
 * Builds the model behind an application cache manifest partial view. ProcessRequest switches on
 * the requested display page and, for the manifest page, calls SetAppManifest. SetAppManifest
 * records the running assembly's version and a list of bundle paths chosen by the user's theme
 * preference. The private helpers either turn a virtual path into one manifest line or list the
 * files in a folder as URL lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Interface;

namespace IRPMvc.Core.Controllers
{
    public class AppCacheController : BasePublicController
    {

        #region Private Properties

        private readonly ICoreUtil _CoreUtil;

        #endregion Private Properties
        #region Init

        public AppCacheController(GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService iMcsSessionActivityCommandService, Utility.Standard.Interface.IUtilSettings utilSettings,
            Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor, Microsoft.AspNetCore.Mvc.ViewFeatures.IHtmlGenerator htmlGenerator,
            Microsoft.AspNetCore.Mvc.ViewEngines.ICompositeViewEngine compositeViewEngine, Microsoft.AspNetCore.Mvc.ModelBinding.IModelMetadataProvider modelMetadataProvider,
            Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers.IViewBufferScope viewBufferScope, Microsoft.AspNetCore.Mvc.Infrastructure.IActionContextAccessor actionContextAccessor,
            Microsoft.Extensions.Options.IOptions<Microsoft.AspNetCore.Mvc.MvcViewOptions> options, Utility.Core.Interface.ICoreUtil coreUtil
            , Microsoft.AspNetCore.Hosting.IWebHostEnvironment webHostEnvironment)
            : base(iMcsSessionActivityCommandService, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
            {
            this._CoreUtil = coreUtil;
        }
        public override ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
        {
            // Stays null for any display page other than AppCacheManifest, so callers receive null
            // in that case.
            ActionResult strReturnDetailWithSuccess = null;
            switch (displayPage)
            {
                case Utility.Standard.Util.ControllerConstants.DisplayPage.AppCacheManifest:
                    Utility.Core.Models.AppCache.AppCacheModel appCacheM = new Utility.Core.Models.AppCache.AppCacheModel();
                    appCacheM = SetAppManifest();
                    strReturnDetailWithSuccess = PartialView("AppCacheManifest", appCacheM);
                    break;
                default:
                    break;

            }

            return strReturnDetailWithSuccess;

        }

        public Utility.Core.Models.AppCache.AppCacheModel SetAppManifest()
        {
            Utility.Core.Models.AppCache.AppCacheModel appCacheM = new Utility.Core.Models.AppCache.AppCacheModel();
            
            // Version of the assembly containing this controller, formatted as dotted parts such
            // as 1.2.0.0.
            appCacheM.AssemblyVersion = this.GetType().Assembly.GetName().Version.ToString();
            appCacheM.CacheCollection = new List<string>();
            appCacheM.CacheCollection.Add(this.WriteScriptBundle("~/bundles/allJs"));
            appCacheM.CacheCollection.Add(this.WriteStyleBundle("~/bundles/allCss"));
            // The theme names are compared exactly and case-sensitively. Any other preference,
            // including null, adds nothing here and leaves just the two shared bundle entries.
            if (webContext.UserThemePref == "ONMODTheme")
            {
                appCacheM.CacheCollection.Add(this.WriteStyleBundle("~/bundles/ONMODThemeCss"));
                appCacheM.CacheCollection.Add(this.WriteStyleBundle("~/plugins/ONMODTheme/dashboardcss"));
            }
            else if(webContext.UserThemePref == "AODATheme")
            {
                appCacheM.CacheCollection.Add(this.WriteStyleBundle("~/bundles/AODAThemeCss"));
                appCacheM.CacheCollection.Add(this.WriteStyleBundle("~/plugins/AODATheme/dashboardcss"));
            }

            return appCacheM;
           }

        private string WriteScriptBundle(string virtualPath)
        {
            var stb = new StringBuilder();
            // AppendLine adds Environment.NewLine, so each entry carries its own trailing line
            // break, for example "~/bundles/allJs\r\n" on Windows.
            stb.AppendLine(virtualPath);

            return stb.ToString();
        }
        /// <summary>
        /// Produces exactly the same text as WriteScriptBundle for the same path.
        /// </summary>
        private string WriteStyleBundle(string virtualPath)
        {
            var stb = new StringBuilder();
            stb.AppendLine(virtualPath);

            return stb.ToString();
        }
        private List<string> GetPhysicalFilesToCache(string relativeFolderToAssets, string fileTypes, string cdnBucket)
        {
            List<string> lstCacheFile = new List<string>();

            // MapPath resolves the virtual folder to a disk path; GetFiles throws if that folder
            // does not exist.
            var dir = new System.IO.DirectoryInfo(MapPath(relativeFolderToAssets));
            // fileTypes is used as a file search pattern, such as "*.css", and only top-level
            // files are matched.
            foreach (var item in dir.GetFiles(fileTypes))
            {
                // The URL is the start URL plus the IRP path plus the folder and file name, with
                // the folder replaced by cdnBucket when that is non-empty. Every "~" is removed
                // from the folder-and-name part only, and the line ends with "\n". For example,
                // folder "~/Content" and file a.css give StartUrl + _IRPPath + "/Content/a.css\n".
                lstCacheFile.Add(Utility.Standard.Util.Constants.UtilSettings.StartUrl + Utility.Standard.Util.Constants.UtilSettings._IRPPath + ((! string.IsNullOrEmpty(cdnBucket) ? cdnBucket : relativeFolderToAssets) + "/" + item.Name).Replace("~", string.Empty) + "\n");
            }

            return lstCacheFile;
        }
        #endregion Init
    }

    
}
