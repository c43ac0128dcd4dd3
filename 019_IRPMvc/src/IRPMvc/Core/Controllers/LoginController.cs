/*
 * Handles the public IRP landing page and sends requests for an invalid page back to a path
 * derived from the enterprise path. ProcessRequest maps both the general view page and the
 * ContactInformation page to handleGeneralIrpView. That method moves any errors or messages
 * pending in the web session into ModelState and renders GeneralIRPView.cshtml.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

using Utility.Core.Util;
using Microsoft.AspNetCore.Hosting;
using Utility.Core.MVC;
using IRPDataLayer.Standard.Dao;

namespace IRPMvc.Core.Controllers
{
    public class LoginController : BasePublicController
    {
        public static string ControllerName { get { return "Login"; } }
        public LoginController(
            IMcsSessionActivityCommandService iMcsSessionActivityCommandService
            , IUtilSettings utilSettings
            , IHttpContextAccessor httpContextAccessor
            , IHtmlGenerator htmlGenerator
            , ICompositeViewEngine compositeViewEngine
            , IModelMetadataProvider modelMetadataProvider
            , IViewBufferScope viewBufferScope
            , IActionContextAccessor actionContextAccessor
            , IOptions<MvcViewOptions> options
            , IAppUtil appUtil
            , Utility.Core.Interface.ICoreUtil coreUtil
            , IWebHostEnvironment webHostEnvironment
            ) : base(
                iMcsSessionActivityCommandService
                , utilSettings
                , httpContextAccessor
                , htmlGenerator
                , compositeViewEngine
                , modelMetadataProvider
                , viewBufferScope
                , actionContextAccessor
                , options
                , webHostEnvironment)
        {
        }

        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Pages other than the three listed leave retView null.
            ActionResult retView = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.ContactInformation: // the default route's page (035 ConfigurePipelineForMvc, "IRP")
                case ControllerConstants.DisplayPage.GENERAL_IRP_VIEW:
                    retView = handleGeneralIrpView(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.INVALID_PAGE:
                    // Drops the last 30 characters of EntPath and redirects there. An EntPath
                    // shorter than 30 characters makes Substring throw
                    // ArgumentOutOfRangeException.
                    retView = Redirect(Constants.UtilSettings.EntPath.Substring(0, Constants.UtilSettings.EntPath.Length - 30));
                    break;

            }
            return retView;
        }

        [NonAction]
        private ActionResult handleGeneralIrpView(IFormCollection incommingFormCollection)
        {
            ActionResult retView = null;
            // A non-null ReturnPath leaves retView null, so in that case this method renders
            // nothing.
            if (webContext.ReturnPath != null)
            {
            }
            else
            {
                // Errors or messages queued in the session are shown once. Their combined text is
                // added as a model-level error under the empty key, and the queue is then cleared
                // so a reload does not repeat them.
                if (webContext.AppErrors.Get().extractErrors() != null || webContext.AppErrors.Get().extractMessages() != null)
                {
                    ModelState.AddModelError("",webContext.AppErrors.Get().extractString());
                    webContext.AppErrors.Clear();
                }
                // An explicit view path is used, so the same view is found whichever of the two
                // pages routed here.
                retView = View("~/Views/Login/GeneralIRPView.cshtml");
            }

            return retView;
        }

    }
}
