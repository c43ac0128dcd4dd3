/*
 * Common root for the app's controllers. The constructor stores the injected MVC services, the
 * current HTTP session and the session context object, and each subclass must implement
 * ProcessRequest as its form-handling entry. IsPostBack is true only for POST requests. Quit
 * updates session-activity status when supplement locking is allowed, resets the context's module
 * fields and redirects to the main menu. MapPath turns an app-relative path into one under the web
 * root.
 */
using System;
using GenServiceLayer.Standard.Service;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.Options;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Core;
using GenServiceLayer.Standard;
using System.IO;
using Utility.Core.Interface;

namespace IRPMvc.Core.Controllers
{
    public abstract class BasePublicController : Controller
    {
        #region [Class_Variables]

        private readonly IMcsSessionActivityCommandService _iMcsSessionActivityCommandService;
        private readonly IUtilSettings utilSettings;

        private readonly IHtmlGenerator _HtmlGenerator;
        private readonly ICompositeViewEngine _CompositeViewEngine;
        private readonly IModelMetadataProvider _ModelMetadataProvider;
        private readonly IViewBufferScope _ViewBufferScope;
        private readonly IActionContextAccessor _ActionContextAccessor;
        private readonly IOptions<MvcViewOptions> _Options;

        private readonly IWebHostEnvironment _WebHostEnvironment;

        protected readonly ISession session;
        private readonly HtmlHelperOptions _HtmlHelperOptions;

        protected readonly WebSessionContext webContext;
        #endregion

        #region [Constructor]
        public BasePublicController(IMcsSessionActivityCommandService iMcsSessionActivityCommandService, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment)
        {
            _iMcsSessionActivityCommandService = iMcsSessionActivityCommandService;
            this.utilSettings = utilSettings;
            _HtmlGenerator = htmlGenerator;
            _CompositeViewEngine = compositeViewEngine;
            _ModelMetadataProvider = modelMetadataProvider;
            _ViewBufferScope = viewBufferScope;
            _ActionContextAccessor = actionContextAccessor;
            _Options = options;
            _WebHostEnvironment = webHostEnvironment;

            // Construction reads httpContextAccessor.HttpContext.Session, so it needs an active
            // request with session middleware configured; otherwise this line throws.
            session = httpContextAccessor.HttpContext.Session;
            _HtmlHelperOptions = options.Value.HtmlHelperOptions;

            // The context is fetched once here, and Quit and derived code work on this same object
            // for the rest of the request.
            webContext = session.GetSessionContext();
        }
        #endregion


        #region [Properties]
        public bool IsValid { get; set; }
        /// <summary>
        /// Only the POST method gives true; GET and any other method give false.
        /// </summary>
        public bool IsPostBack { get { return this.Request.Method == this.FormMethodPost; } }

        protected String FormMethodGet = "GET";
        protected String FormMethodPost = "POST";
        #endregion

        #region [ProcessRequest]
        /// <summary>
        /// Each concrete controller handles its form post and page display through this method;
        /// displayPage selects which page to produce.
        /// </summary>
        public abstract ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage);

        #endregion
        protected ActionResult Quit()
        {
            var sessionContext = session.GetSessionContext();
            // The status update runs only when supplement locking is on and SessionNbr is
            // positive; zero or negative skips it. It runs before the reset below, while
            // SessionNbr and UserId still hold their values.
            if (Constants.isSupplementlockingAllowed && webContext.SessionNbr > 0)
            {
                _iMcsSessionActivityCommandService.checkAndUpdateStatusOnQuit(webContext.SessionNbr, webContext.UserId, false);
            }

            // The module fields are cleared after the status call so the next module starts from
            // an empty context.
            webContext.cleanForNewModule();
            webContext.IsAync = false;
            webContext.ToProgram = string.Empty;
            webContext.FromProgram = string.Empty;
            webContext.IrpFunction = string.Empty;

            // The redirect goes to General's ProcessRequest with displayPage=MainMenu as a route
            // value.
            return RedirectToAction("ProcessRequest", "General", new { displayPage = ControllerConstants.DisplayPage.MainMenu });
        }

        protected string MapPath(string relativePath)
        {
            // Example: "~/images/a.png" becomes "images/a.png" and is joined to WebRootPath.
            // Without the trimming, a rooted second argument would make Path.Combine return it
            // alone. A null relativePath stays null and makes Path.Combine throw
            // ArgumentNullException.
            return Path.Combine(_WebHostEnvironment.WebRootPath, relativePath?.TrimStart('~').TrimStart('/', '\\'));
        }
    }
}
