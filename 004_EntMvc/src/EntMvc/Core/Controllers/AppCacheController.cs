/*
 * Builds the data for an application cache manifest page. ProcessRequest handles only the
 * AppCacheManifest display page: it gets a model from SetAppManifest and renders it with the
 * "AppCacheManifest" view. SetAppManifest fills that model with the assembly version and the
 * resolved URLs of shared script and style bundles. It adds two more style bundles when the user's
 * theme preference matches one of two theme names. GetPhysicalFilesToCache turns a folder listing
 * into absolute file URLs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Utility.Core.Models;
using Utility.Core.Models.AppCache;
using Utility.Standard.Util;

namespace EntMvc.Core.Controllers
{
    public class AppCacheController : BasePublicController
    {
        #region Class-Level Declarations

        /// <summary>
        /// Both services are assigned once in the constructor, and the command service is also
        /// passed to the base constructor.
        /// </summary>
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMcsSessionActivityQueryService _mcsSessionActivityQueryService;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for this Controller
        /// </summary>
        /// <param name="mcsSessionActivityCommandService"></param>
        /// <param name="mcsSessionActivityQueryService"></param>
        /// <param name="webHostEnvironment"></param>
        public AppCacheController(
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            IMcsSessionActivityQueryService mcsSessionActivityQueryService,
            Utility.Standard.Interface.IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            Microsoft.AspNetCore.Hosting.IWebHostEnvironment webHostEnvironment

            ) : base(
            utilSettings,
            httpContextAccessor,
            htmlGenerator,
            compositeViewEngine,
            modelMetadataProvider,
            viewBufferScope,
            actionContextAccessor,
            options,
            webHostEnvironment,
            mcsSessionActivityCommandService
            )
        {
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsSessionActivityQueryService = mcsSessionActivityQueryService;

        }


        #endregion

        #region AppCache Main Controller the Entry Point Methods.

        /// <summary>
        /// Any display page other than AppCacheManifest leaves viewResult null, so the caller
        /// receives null rather than a view.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult viewResult = null;

            if (displayPage == ControllerConstants.DisplayPage.AppCacheManifest)
            {
                AppCacheModel appCacheManifestModel = new AppCacheModel();

                #region Here we can setup the Folders we want to cache or sy Default values taken from SetAppManifest

                appCacheManifestModel = SetAppManifest();

                #endregion

                viewResult = View("AppCacheManifest", appCacheManifestModel);

            }

            return viewResult;
        }

        /// <summary>
        /// Entries are added in a fixed order: the three shared bundles first, then any theme
        /// bundles. For example, a theme preference of "AODATheme" gives five entries, while any
        /// unmatched value, including null, gives three.
        /// </summary>
        public AppCacheModel SetAppManifest( )
        {
            AppCacheModel appCacheManifestModel = new AppCacheModel();

            //Default Assembly Version as version
            appCacheManifestModel.AssemblyVersion = this.GetType().Assembly.GetName().Version.ToString();

            appCacheManifestModel.CacheCollection = new List<string>();

            appCacheManifestModel.CacheCollection.Add(WriteScriptBundle("~/bundles/allJs"));

            appCacheManifestModel.CacheCollection.Add(WriteScriptBundle("~/plugins/dashboardscripts"));

            appCacheManifestModel.CacheCollection.Add(WriteStyleBundle("~/bundles/allCss"));


            // The string == comparison is ordinal and case-sensitive, so "aodatheme" matches
            // neither branch.
            if (webContext.UserThemePref == "NORRINIXTheme")
            {
                appCacheManifestModel.CacheCollection.Add(WriteStyleBundle("~/bundles/NORRINIXThemeCss"));

                appCacheManifestModel.CacheCollection.Add(WriteStyleBundle("~/plugins/NORRINIXTheme/dashboardcss"));
            }
            else if (webContext.UserThemePref == "AODATheme")
            {
                appCacheManifestModel.CacheCollection.Add(WriteStyleBundle("~/bundles/AODAThemeCss"));

                appCacheManifestModel.CacheCollection.Add(WriteStyleBundle("~/plugins/AODATheme/dashboardcss"));
            }

            return appCacheManifestModel;
        }

        /// <summary>
        /// Url.Content resolves a leading "~/" against the application's base path. AppendLine then
        /// adds Environment.NewLine, so each manifest entry ends with its own line break. For
        /// example, with base path "/app", "~/bundles/allJs" becomes "/app/bundles/allJs" followed
        /// by a newline.
        /// </summary>
        private string WriteScriptBundle(string virtualPath)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(this.Url.Content(virtualPath));

            return sb.ToString();
        }

        /// <summary>
        /// Builds the same output as WriteScriptBundle: the resolved URL plus a trailing line
        /// break.
        /// </summary>
        private string WriteStyleBundle(string virtualPath)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(this.Url.Content(virtualPath));
            return sb.ToString();
        }

        /// <summary>
        /// Lists the files in the mapped folder that match the search pattern. Each file becomes
        /// StartUrl + _EntPath + prefix + "/" + file name, with every "~" removed. A non-empty
        /// cdnBucket replaces the folder only in the URL; files are still read from the folder. For
        /// example, folder "~/plugins/css", an empty bucket and file "site.css" give StartUrl +
        /// _EntPath + "/plugins/css/site.css\n".
        /// </summary>
        private List<string> GetPhysicalFilesToCache(string relativeFolderToAssets, string fileTypes, string cdnBucket)
        {
            List<string> allPhysicalFiles = new List<string>();

            // Example <filespath>: "~/plugins/css"
            // Example <filetypes> "*.css"
            DirectoryInfo directoryInfo = new DirectoryInfo(MapPath(relativeFolderToAssets));
            // DirectoryInfo.GetFiles throws DirectoryNotFoundException when the mapped folder does
            // not exist, so no list is returned in that case.
            FileInfo[] files = directoryInfo.GetFiles(fileTypes);

            foreach (FileInfo file in files)
            {
                string getCDNBucket = string.IsNullOrEmpty(cdnBucket) ? relativeFolderToAssets : cdnBucket;

                string tempStrings = getCDNBucket + "/" + file.Name + "";
                string fileHrefFullPath = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + tempStrings.Replace("~", string.Empty);
                // Each URL ends with a bare "\n", unlike the bundle writers, which end entries
                // with Environment.NewLine.
                allPhysicalFiles.Add(fileHrefFullPath + "\n");
            }

            return allPhysicalFiles;
        }

        #endregion

    }
}
