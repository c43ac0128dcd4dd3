/*
 * Holds the state shared by every derived controller: the session and its WebSessionContext,
 * captured once in the constructor from IHttpContextAccessor, plus view-related services stored
 * for later use. Derived classes implement ProcessRequest to dispatch on a DisplayPage value. They
 * use Quit to return to the main menu, SignOut to end authentication and clear settings, and
 * MapPath to turn a site-relative path into a path under the web root.
 */
using System.IO;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Utility.Core.Models;
using Microsoft.Extensions.Primitives;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace Utility.Core.MVC.Controller
{
    public abstract class BasePublicController : Microsoft.AspNetCore.Mvc.Controller
    {
        public bool IsValid { get; set; }

        /// <summary>
        /// Uses an ordinal, case-sensitive comparison against FormMethodPost. Because that is a
        /// mutable protected field, a derived class that changes it also changes what counts as a
        /// post back.
        /// </summary>
        public bool IsPostBack { get { return this.Request.Method == FormMethodPost; } }

        protected string FormMethodGet = "GET";
        protected string FormMethodPost = "POST";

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

        /// <summary>
        /// This is the single entry point derived controllers implement; the DisplayPage value
        /// chooses which page method runs. The redirect built in Quit targets this action name.
        /// </summary>
        public abstract ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage);

        public BasePublicController(IUtilSettings utilSettings,
                        IHttpContextAccessor httpContextAccessor,
                        IHtmlGenerator htmlGenerator,
                        ICompositeViewEngine compositeViewEngine,
                        IModelMetadataProvider modelMetadataProvider,
                        IViewBufferScope viewBufferScope,
                        IActionContextAccessor actionContextAccessor,
                        IOptions<MvcViewOptions> options,
                        IWebHostEnvironment webHostEnvironment)
        {
            this.utilSettings = utilSettings;
            _HtmlGenerator = htmlGenerator;
            _CompositeViewEngine = compositeViewEngine;
            _ModelMetadataProvider = modelMetadataProvider;
            _ViewBufferScope = viewBufferScope;
            _ActionContextAccessor = actionContextAccessor;
            _Options = options;
            _WebHostEnvironment = webHostEnvironment;

            // Construction requires an active HttpContext with a session available. The session
            // and its context are read once here and reused for the controller's lifetime.
            session = httpContextAccessor.HttpContext.Session;
            // HtmlHelperOptions is read from options.Value once, at construction.
            _HtmlHelperOptions = options.Value.HtmlHelperOptions;
            webContext = session.GetSessionContext();
        }

        /// <summary>
        /// Cleans the session context for a new module and redirects to the main menu.
        /// </summary>
        protected ActionResult Quit()
        {
            // Reads the context fresh rather than using webContext, then resets it before the
            // navigation fields below are cleared.
            WebSessionContext webSessionContext = session.GetSessionContext();
            webSessionContext.cleanForNewModule();
            webSessionContext.IsAync = false;
            // WebSessionContext needs to be cleaned before these lines are executed.
            webSessionContext.ToProgram = string.Empty;
            webSessionContext.FromProgram = string.Empty;
            webSessionContext.IrpFunction = string.Empty;

            // Redirects to the General controller's ProcessRequest, passing displayPage MainMenu
            // as a route value.
            return RedirectToAction("ProcessRequest", "General", new { displayPage = ControllerConstants.DisplayPage.MainMenu });
        }

        //This method will sign out IRP Application by making invalid the IRP session.
        protected void SignOut()
        {
            // Blocks with Wait so that the settings are cleared only after the sign-out completes.
            // Any exception from the task arrives wrapped in an AggregateException.
            HttpContext.SignOutAsync().Wait();
            // ClearSession is called on the static Constants.UtilSettings, not on the injected
            // utilSettings field.
            Constants.UtilSettings.ClearSession();
        }

        // Replacement for Server.MapPath()
        protected string MapPath(string relativePath)
        {
            // A leading "~" and leading slashes are removed, so "/img/a.png" and "~/img/a.png"
            // both end up under WebRootPath.
            return Path.Combine(_WebHostEnvironment.WebRootPath, relativePath?.TrimStart('~').TrimStart('/', '\\'));
        }
    }
}
