/*
 * Renders the override-authenticator partial view for a model that an earlier step has placed in
 * the route values. ProcessRequest ignores the form and displayPage it is given and always renders
 * the same view. The user, role and security query services are stored by the constructor only.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Utility.Core;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;
namespace EntMvc.Core.Controllers
{
    public class PVOverrideAuthenticatorController : BaseController
    {
        
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly IMvUserSecurityQueryService _MvUserSecurityQueryService;
        private readonly IMvUserRoleQueryService _MvUserRoleQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMvRoleQueryService _MvRoleQueryService;
        /// <summary>
        /// Passes the shared MVC services and the session-activity command service to
        /// BaseController and keeps the user and role query services.
        /// </summary>
        public PVOverrideAuthenticatorController(IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            IMvUserQueryService mvUserQueryService,
            IMvUserSecurityQueryService mvUserSecurityQueryService,
            IMvUserRoleQueryService mvUserRoleQueryService,
            GenServiceLayer.Standard.Service.IQuery.IMvRoleQueryService mvRoleQueryService,
            ServiceUtil serviceUtil,
            Utility.Standard.Interface.IUtilSettings utilSettings,
           IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            IWebHostEnvironment webHostEnvironment) : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _MvRoleQueryService = mvRoleQueryService;
            _MvUserSecurityQueryService = mvUserSecurityQueryService;
            _MvUserQueryService = mvUserQueryService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _MvUserRoleQueryService = mvUserRoleQueryService;
        }
        public new static string ControllerName
        {
            get { return "PVOverrideAuthenticator"; }
        }
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            // The model must be stored under overrideAuthenticatorVM. A missing entry gives a null
            // model, and a value of another type throws InvalidCastException.
            OverrideAuthenticatorVM model = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
            // The file name comes from the enum member's name, so this resolves to
            // normalOverride.cshtml in the shared partial-view folder, and renaming the member
            // changes the path.
            return PartialView("~/Views/Shared/PartialView/" + DisplayPage.normalOverride.ToString() + ".cshtml", model);
        }
    }
}
