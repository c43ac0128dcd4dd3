/*
 * Serves a prerequisites check page. ProcessRequest routes the EPVR display page to
 * HandleVerifyPrerequisitesView, which binds the request form into a VerifyPrerequisitesVM. On a
 * first load it fills the model with the product version of Fees.dll and renders the EPVR view. On
 * postback the Quit button defers to the base Quit. The DLL path depends on whether the deployment
 * environment is "DEVT", and any failure while reading the version is shown as "Not Found" rather
 * than thrown.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.Diagnostics;
using Utility.Core;
using Utility.Core.Models.VerifyPrerequisites;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    public class VerifyPrerequisitesController : BaseController
    {
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        AppErrors appErrors = new AppErrors();

        public VerifyPrerequisitesController(IMcsSessionActivityCommandService mcsSessionActivityCommandService, ServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment)
           : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
        }
        /// <summary>
        /// The new modifier hides the base static ControllerName, so calls made through this type
        /// get "VerifyPrerequisites".
        /// </summary>
        public static new string ControllerName()
        {
            return "VerifyPrerequisites";
        }

        /// <summary>
        /// Any display page other than EPVR falls through the switch and returns null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.EPVR:
                    actionResult = HandleVerifyPrerequisitesView(incommingFormCollection);
                    break;
            }
            return actionResult;
        }
        [NonAction]
        public ActionResult HandleVerifyPrerequisitesView(IFormCollection incommingFormCollection)
        {
            VerifyPrerequisitesVM mdlVerifyPrerequisites = new VerifyPrerequisitesVM();
            ActionResult actionResult = null;
            // Binding is forced to finish with Wait, so form_button_Name is populated before the
            // postback switch reads it.
            TryUpdateModelAsync(mdlVerifyPrerequisites).Wait();
            if (IsPostBack)
            {
                switch (mdlVerifyPrerequisites.form_button_Name)
                {
                    case Buttons.CMD_QUIT:
                        actionResult = VerifyPrerequisitesView_btnQuit();
                        break;
                    // Proceed, and any button name not listed, leave actionResult null, so those
                    // postbacks return null.
                    case Buttons.CMD_PROCEED:
                        break;
                }
            }
            else
            {
                actionResult = VerifyPrerequisitesView(mdlVerifyPrerequisites);
            }
            return actionResult;
        }
        [NonAction]
        public ActionResult VerifyPrerequisitesView_btnQuit()
        {
            return Quit();
        }

        [NonAction]
        public ActionResult VerifyPrerequisitesView(VerifyPrerequisitesVM mdlVerifyPrerequisites)
        {
            // Load runs first, so PopUpBlocker is reset to an empty string before the version is
            // filled in.
            VerifyPrerequisitesView_Load(mdlVerifyPrerequisites);
            string irpdllpath = null;
            string irpdllneedpath = null;
            try
            {
                if (Constants.IrpSettings.DeploymentEnvironmentVariable != "DEVT")
                {
                    irpdllpath = Constants.AppUtil.getPhysicalPath("~/Fees.dll");
                    // Replace swaps every "Enterprise" in the resolved path for "IRP". For
                    // example, a path ending Enterprise\Fees.dll becomes IRP\Fees.dll. A path
                    // without "Enterprise" is left unchanged.
                    irpdllneedpath = irpdllpath.Replace("Enterprise", "IRP");
                    mdlVerifyPrerequisites.FeesDLLVerion = FileVersionInfo.GetVersionInfo(irpdllneedpath).ProductVersion;
                }
                else
                {
                    // Under DEVT, a relative path that climbs two levels into ImpDlls is resolved
                    // instead of the app-root path. It then gets the same Enterprise-to-IRP
                    // rewrite.
                    irpdllpath = Constants.AppUtil.getPhysicalPath("/../../ImpDlls/Fees.dll");
                    irpdllneedpath = irpdllpath.Replace("Enterprise", "IRP");
                    mdlVerifyPrerequisites.FeesDLLVerion = FileVersionInfo.GetVersionInfo(irpdllneedpath).ProductVersion;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try, such as a missing file at the rewritten path, is
                // replaced by this text, so the view still renders.
                mdlVerifyPrerequisites.FeesDLLVerion = "Not Found";
            }
            // The view name is the enum member's name, so the view must be named EPVR.
            return View(ControllerConstants.DisplayPage.EPVR.ToString(), mdlVerifyPrerequisites);
        }
        public void VerifyPrerequisitesView_Load(VerifyPrerequisitesVM mdlVerifyPrerequisites)
        {
            mdlVerifyPrerequisites.PopUpBlocker = "";
        }
        
        /// <summary>
        /// A single static logger is shared by every instance and is tagged with this controller's
        /// type.
        /// </summary>
        public static AppLogger logger = new AppLogger(typeof(VerifyPrerequisitesController));
    }
}
