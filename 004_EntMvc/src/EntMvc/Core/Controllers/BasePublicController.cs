/*
 * Base for the MVC controllers: it captures the session and its session context when it is
 * constructed, and it requires each subclass to handle requests through ProcessRequest. Quit
 * resets per-module fields on that context. It then picks a redirect from ActiveSideMenu and
 * DefaultTabId. SignOut clears the authentication cookie, the session and the shared settings, in
 * that order. MapPath resolves paths under the web root.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.IO;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Interface;
using Utility.Standard.Util;

using static Utility.Standard.Util.StringUtil;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Core.SessionExtensions;

namespace EntMvc.Core.Controllers
{
    public abstract class BasePublicController : Controller
    {
        private readonly IUtilSettings utilSettings;
        private readonly IHtmlGenerator _HtmlGenerator;
        private readonly ICompositeViewEngine _CompositeViewEngine;
        private readonly IModelMetadataProvider _ModelMetadataProvider;
        private readonly IViewBufferScope _ViewBufferScope;
        private readonly IActionContextAccessor _ActionContextAccessor;
        private readonly IOptions<MvcViewOptions> _Options;
        private readonly IWebHostEnvironment _WebHostEnvironment;
        private readonly IMcsSessionActivityCommandService _McsSessionActivityCommandService;

        protected readonly ISession session;
        private readonly HtmlHelperOptions _HtmlHelperOptions;
        protected readonly Utility.Core.Util.WebSessionContext webContext;
        /// <summary>
        /// Every derived controller handles its pages through this single entry point, with the
        /// posted form and the DisplayPage to render.
        /// </summary>
        public abstract ActionResult
            ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage);
        protected string FormMethodGet = "GET";
        protected string FormMethodPost = "POST";

        public BasePublicController() { }

        public BasePublicController(
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            IWebHostEnvironment webHostEnvironment,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService
        )
        {
            this.utilSettings = utilSettings;
            _HtmlGenerator = htmlGenerator;
            _CompositeViewEngine = compositeViewEngine;
            _ModelMetadataProvider = modelMetadataProvider;
            _ViewBufferScope = viewBufferScope;
            _ActionContextAccessor = actionContextAccessor;
            _Options = options;
            _WebHostEnvironment = webHostEnvironment;
            _McsSessionActivityCommandService = mcsSessionActivityCommandService;
            // Read once at construction, so an HttpContext with session middleware must exist by
            // then; HttpContext.Session throws InvalidOperationException when sessions are not
            // configured.
            session = httpContextAccessor.HttpContext.Session;
            // webContext is fetched once per controller instance, and Quit mutates this same
            // object.
            webContext = session.GetSessionContext();
            _HtmlHelperOptions = options.Value.HtmlHelperOptions;
        }

        public bool IsValid { get; set; }
        /// <summary>
        /// Plain == comparison, so it is case-sensitive and true only for a method of exactly
        /// "POST".
        /// </summary>
        public bool IsPostBack => Request.Method == FormMethodPost;

        protected ActionResult Quit()
        {
            // The session activity status is updated only when supplement locking is allowed and a
            // positive session number exists.
            if (Constants.isSupplementlockingAllowed && webContext.SessionNbr > 0)
                _McsSessionActivityCommandService.checkAndUpdateStatusOnQuit(webContext.SessionNbr, webContext.UserId, false);

            webContext.cleanForNewModule();
            webContext.IsAync = false;
            webContext.ToProgram = string.Empty;
            webContext.FromProgram = string.Empty;
            webContext.IrpFunction = string.Empty;

            // ActiveSideMenu is split on "##"; "X##PVLIST##2" gives currentView "PVLIST" and index
            // "2", while any other segment count keeps the whole trimmed string with an empty
            // index.
            string currentView = trimToEmpty(webContext.ActiveSideMenu);
            string index = string.Empty;
            if (isNotBlank(currentView)) {
                var x = webContext.ActiveSideMenu.Split(
                    new string[] { "##" },
                    StringSplitOptions.RemoveEmptyEntries
                );
                if (x.Length == 3) {
                    currentView = x[1];
                    index = x[2];
                }
            }
            else {
                // A blank ActiveSideMenu falls back to the user dashboard view.
                currentView = "USER_DASHBOARD";
            }

            // With a default tab set, any view other than the two dashboards sends the user to the
            // General dashboard tab instead of the menu.
            if (isNotBlank(webContext.DefaultTabId) && !equalsIgnoreCaseOr(
                    currentView,
                    "USER_DASHBOARD",
                    "CUST_DASHBOARD"
                ))
                return RedirectToAction(
                    "ProcessRequest",
                    "General",
                    new { displayPage = DisplayPage.DashBoardTab }
                );

            // Otherwise the menu controller receives currentView and index as route values.
            return RedirectToAction(
                "ProcessRequest",
                "PVMenu",
                new
                {
                    displayPage = DisplayPage.ProcessRequest.ToString(),
                    currentView,
                    index
                }
            );
        }

        protected void SignOut()
        {
            // Wait blocks until sign-out of the default scheme completes, so the session and
            // shared settings are cleared only afterwards.
            HttpContext.SignOutAsync().Wait();
            HttpContext.Session.Clear();
            Constants.UtilSettings.ClearSession();
        }

        /// <summary>
        /// A leading "~" and leading slashes are removed, so "/img/a.png" and "~/img/a.png" both
        /// end up under the web root.
        /// </summary>
        protected string MapPath(string relativePath) =>
            Path.Combine(_WebHostEnvironment.WebRootPath, relativePath?.TrimStart('~').TrimStart('/', '\\'));
    }
}
