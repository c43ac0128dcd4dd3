/*
 * Serves the IRP landing page, the report-download and DMS hand-off pages, and a set of small
 * header, sidebar and AJAX endpoints for the signed-in user. ProcessRequest, which the existing
 * comment says BaseController calls, sets the resource culture from the session's language and
 * routes each DisplayPage value to one private handler. Most of the shared state lives in
 * webContext, the per-session context from the base class. Errors, report paths and file names,
 * menu selection, document numbers and culture are written there by one request and read or
 * cleared by a later one. The header endpoints return a JavaScript call string, not a page. The
 * notification endpoints read and update rows keyed by the session's current account, fleet and
 * supplement.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.UserManagement;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    [SecurityURlCopyValidateAttribute("DisplayPage,Error,IRP")]
    public class GeneralController : BaseController
    {
        readonly GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService _MvUserQueryService;

        /// <summary>
        /// Instance logger used by HandleDMS and the screenshot methods; ErrorPage creates its own
        /// local logger instead.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(GeneralController));
        readonly GenServiceLayer.Standard.Util.ServiceUtil _serviceUtil;
        private PageControllerForEnterprise _pageControllerForEnterprise;
        readonly BasePageController _basePageController;
        private GenServiceLayer.Standard.Service.IQuery.ICartQueryService _iCartQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMvUserSecurityQueryService _iMvUserSecurityQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IExceptionLogsQueryService _iExceptionLogsQueryService;
        readonly GenServiceLayer.Standard.Service.ICommand.IMcsClientSupportCommandService _iMcsClientSupportCommandService;

        /// <summary>
        /// Notification and notification-child DAOs: the status update writes both tables, while
        /// the list and count endpoints read only the parent table.
        /// </summary>
        private readonly IRPDataLayer.Standard.Dao.McsIrRwcNotificationDao _mcsIrRwcNotificationDao;
        private readonly IRPDataLayer.Standard.Dao.McsIrRwcNotificationChildDao _mcsIrRwcNotificationChildDao;

        readonly ICoreUtil _CoreUtil;
        readonly Utility.Standard.Interface.ICacheManager _CacheManager;
        readonly GenServiceLayer.Standard.Service.IQuery.IUserQueryService _UserQueryService;
        /// <summary>
        /// Kept separately from the httpContextAccessor passed to the base class; only
        /// getUrlForLCSTransCalls reads the session through this one.
        /// </summary>
        private readonly IHttpContextAccessor httpContextAccessors;
        private readonly GenDataLayer.Standard.Dao.CdFunctionDao _cdFunctionDao;
        readonly Utility.Standard.Interface.IAppUtil appUtil;
        private readonly GenDataLayer.Standard.Dao.MvRoleTabDao _mvRoleTab;
        private readonly GenDataLayer.Standard.Dao.CdTabDao _cdTabDao;


        /// <summary>
        /// Services needed only by the base class (session activity, settings, view engine, HTML
        /// generator, options and host environment) are forwarded there and not stored. Everything
        /// this controller uses itself is kept in a field.
        /// </summary>
        public GeneralController(PageControllerForEnterprise pageControllerForEnterprise, BasePageController basePageController, GenServiceLayer.Standard.Util.ServiceUtil serviceUtil, GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService iMcsSessionActivityCommandService, GenServiceLayer.Standard.Service.IQuery.IMvUserSecurityQueryService iMvUserSecurityQueryService, GenServiceLayer.Standard.Service.IQuery.ICartQueryService iCartQueryService, GenServiceLayer.Standard.Service.IQuery.IExceptionLogsQueryService iExceptionLogsQueryService, GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService, GenServiceLayer.Standard.Service.ICommand.IMcsClientSupportCommandService iMcsClientSupportCommandService, Utility.Standard.Interface.IUtilSettings utilSettings, Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor, Microsoft.AspNetCore.Mvc.ViewFeatures.IHtmlGenerator htmlGenerator, Microsoft.AspNetCore.Mvc.ViewEngines.ICompositeViewEngine compositeViewEngine, Microsoft.AspNetCore.Mvc.ModelBinding.IModelMetadataProvider modelMetadataProvider, Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers.IViewBufferScope viewBufferScope, Microsoft.AspNetCore.Mvc.Infrastructure.IActionContextAccessor actionContextAccessor, Microsoft.Extensions.Options.IOptions<Microsoft.AspNetCore.Mvc.MvcViewOptions> options, Utility.Standard.Interface.IAppUtil appUtil, Utility.Core.Interface.ICoreUtil coreUtil, Utility.Standard.Interface.ICacheManager cacheManager, GenServiceLayer.Standard.Service.IQuery.IUserQueryService userQueryService, Microsoft.AspNetCore.Hosting.IWebHostEnvironment webHostEnvironment, GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService mvUserQueryService, IRPDataLayer.Standard.Dao.McsIrRwcNotificationDao mcsIrRwcNotificationDao, IRPDataLayer.Standard.Dao.McsIrRwcNotificationChildDao mcsIrRwcNotificationChildDao, Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessors, GenDataLayer.Standard.Dao.CdFunctionDao cdFunctionDao, GenDataLayer.Standard.Dao.MvRoleTabDao mvRoleTab, GenDataLayer.Standard.Dao.CdTabDao cdTabDao) : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            //Injecting 
            _iExceptionLogsQueryService = iExceptionLogsQueryService;
            _iMvUserSecurityQueryService = iMvUserSecurityQueryService;
            _MvUserQueryService = mvUserQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iCartQueryService = iCartQueryService;
            _basePageController = basePageController;
            _pageControllerForEnterprise = pageControllerForEnterprise;
            _serviceUtil = serviceUtil;

            _iMcsClientSupportCommandService = iMcsClientSupportCommandService;
            _CoreUtil = coreUtil;
            _CacheManager = cacheManager;
            _UserQueryService = userQueryService;
            _mcsIrRwcNotificationDao = mcsIrRwcNotificationDao;
            _mcsIrRwcNotificationChildDao = mcsIrRwcNotificationChildDao;
            this.httpContextAccessors = httpContextAccessors;
            _cdFunctionDao = cdFunctionDao;
            this.appUtil = appUtil;
            _mvRoleTab = mvRoleTab;
            _cdTabDao = cdTabDao;
        }

        /// <summary>
        /// Strips the "Controller" suffix from the type name, so "GeneralController" becomes
        /// "General".
        /// </summary>
        public static string ControllerName { get { return nameof(GeneralController).Remove(nameof(GeneralController).IndexOf(nameof(Controller))); } }

        #region "Properties"

        /// <summary>
        /// Always returns null, so GetUserProfileImageDetails passes a null helper to
        /// cSrcForImageTags.
        /// </summary>
        private HtmlHelper<CreateUserVM> CreateUSerVMHelper
        {
            get
            {
                return null;
            }
        }

        #endregion


        /// <summary>
        /// Common Method called by BaseController
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <param name="displayPage"></param>
        /// <returns></returns>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
        {


            // The language preference is compared with the FRENCH constant: a match selects the
            // French culture, and any other non-empty value selects English.
            if (webContext.UserLanguagePref != null && webContext.UserLanguagePref != "")
            {
                AppResources.Culture = new CultureInfo(webContext.UserLanguagePref.Equals(Constants.LanguagePreferences.FRENCH) ? Constants.CulturePreferences.FRENCH : Constants.CulturePreferences.ENGLISH);

            }
            else
            {
                // A null or empty preference falls back to the neutral "en" culture, not the
                // English culture constant.
                AppResources.Culture = new CultureInfo("en");
            }

            // Stays null for the status pages below that only break, and for any DisplayPage value
            // not listed, so the caller receives a null result for those.
            ActionResult result = null;

            switch (displayPage)
            {
                case Utility.Standard.Util.ControllerConstants.DisplayPage.Default:
                case Utility.Standard.Util.ControllerConstants.DisplayPage.HOME: // the home returns (Audit selection, Billing, Supplement, batch billing; the route binds "Home" as HOME)
                case Utility.Standard.Util.ControllerConstants.DisplayPage.Home:
                case Utility.Standard.Util.ControllerConstants.DisplayPage.MainMenu: // BasePublicController
                case Utility.Standard.Util.ControllerConstants.DisplayPage.IRP110A_Main_Menu: // the transaction tabs' main menu
                case Utility.Standard.Util.ControllerConstants.DisplayPage.IRPDEFAULT: // CredentialAssignment's return to the IRP default page
                case Utility.Standard.Util.ControllerConstants.DisplayPage.Confirmation: // the supplement documents' return, with their message (IRPDOCT22)
                case Utility.Standard.Util.ControllerConstants.DisplayPage.EXECLIB_FORWARD: // UPDATE FLEET's return once the fleet is saved, with its message (IRPFLT38)
                    result = HandleDefault(incommingFormCollection);
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.UnderConstructionPage:
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.PasswordExpireNotification:
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.ErrorPage:
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.NotSupportedPage:
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.GoToLogin:
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.ForceChangePassword:
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.DISPLAY_PAGE: // PVMenu without a menu item
                case Utility.Standard.Util.ControllerConstants.DisplayPage.DisplayPage:
                case Utility.Standard.Util.ControllerConstants.DisplayPage.FileReportDownload: // 014 ServiceUtil.ShowOrPrintReport's pop-up: the report file the session holds
                case Utility.Standard.Util.ControllerConstants.DisplayPage.AGING_REPORT: // the aging report's two workbooks (id 1 and 2, AdminController)
                case Utility.Standard.Util.ControllerConstants.DisplayPage.INVOICE_REPORT_DELIVERY_POPUP: // the payment page's invoice and TA pop-up (PaymentController): the merged file the session holds
                    result = handleDisplayPage(incommingFormCollection);
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.IRPDASHBOARD: // 035 BasePageController's hand-on (RedirectToIrpBydb/ByFormPost)
                case Utility.Standard.Util.ControllerConstants.DisplayPage.IRP:
                    result = HandleIRP(incommingFormCollection);
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.DMS:
                    result = HandleDMS(incommingFormCollection);
                    break;
            }

            // Holds the handler's result, or null when no handler ran.
            return result;
        }

        /// <summary>
        /// Finishes a hand-off into IRP. It takes the target address either from the query string
        /// or from the posted form, signs the user in with a cookie when a communication string or
        /// token arrived, and then redirects to the decrypted address.
        /// </summary>
        private ActionResult HandleIRP(IFormCollection incommingFormCollection)
        {
            Base64Decoder base64Decoder = new Base64Decoder();
            ActionResult ViewName = null;
            string url = null;
            // With database-backed sessions the address arrives Base64-encoded in the "url" query
            // value. Otherwise it is posted as the raw "UrlOriginal" form field. In both cases it
            // is still Celtic-encrypted and is decrypted further down.
            if (Utility.Standard.Util.Constants.UtilSettings.IsSessionUsingDB == "Y")
            {
                url = base64Decoder.GetDecoded(Utility.Standard.Util.Constants.AppUtil.getQueryStringValue("url"));
            }
            else
            {
                url = (string)incommingFormCollection["UrlOriginal"];
            }

            // The sign-in block runs only when the form carries CommunicationString or the query
            // carries MCSToken; other hand-offs rely on the existing session.
            if (incommingFormCollection["CommunicationString"].Count > 0 || Request.Query["MCSToken"].Count > 0)
            {
                // CustomAuthorize, the filter before this action, has already taken the one-time token (its row is
                // deleted once read) into the session; it is read here only when the filter did not.
                if (StringUtil.isEmpty(webContext.UserId))
                {
                    // Validation returns a session context that replaces the web context's
                    // contents, so a valid string fills UserId for the check below.
                    this.webContext.FromSessionContextVO(_serviceUtil.ValidateCommunicationString(this.webContext.ToSessionContext()));
                }
                // A single Name claim holding the user id is all the cookie identity carries. The
                // sign-in is blocked on with Wait because this method is synchronous.
                if (StringUtil.isNotEmpty(webContext.UserId))
                {
                    var claims = new List<Claim>
                    {
                        new Claim(ClaimTypes.Name, webContext.UserId),
                    };

                    var userIdentity = new ClaimsIdentity(claims, CookieAuthenticationDefaults.AuthenticationScheme);
                    var authProperties = new AuthenticationProperties();
                    HttpContext.SignInAsync(CookieAuthenticationDefaults.AuthenticationScheme, new ClaimsPrincipal(userIdentity), authProperties).Wait();
                }
            }
            // Both input paths converge here, so the decrypted value is what the user is
            // redirected to.
            url = _serviceUtil.getCelticDecrypted(url);

            // Pop-ups opened from the menu finder keep the session's current ApplicationType;
            // every other hand-off switches the session to IRP.
            if (!(url).Contains("isPopupFromMenuFinder=Y"))
            {
                this.webContext.ApplicationType = "IRP";
            }
            ViewName = Redirect(url);
            return ViewName;
        }

        /// <summary>
        /// Handles the Default Page.
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        private ActionResult HandleDefault(IFormCollection incommingFormCollection)
        {
            // Every landing-page DisplayPage value ends here, using a fresh, empty view model; the
            // form collection is not read.
            BaseViewModel baseViewModel = new BaseViewModel();
            return Default(baseViewModel);

        }



        /// <summary>
        /// The main landing page
        /// </summary>
        /// <param name="baseViewModel"></param>
        /// <returns></returns>
        private ActionResult Default(BaseViewModel baseViewModel)
        {
            // Builds the landing page in stages. It first flushes any pending report and session
            // messages into ModelState, then makes sure the menus are cached, works out the
            // current sidebar entry from the tab id, builds the card menu, and finally adds
            // account-related messages.
            Utility.Core.Models.DefaultVM defaultVM = new Utility.Core.Models.DefaultVM();
            this.webContext.ApplicationType = "IRP";
            AppErrors appErrors = new AppErrors();
            // A pending report hand-off (DisplayPageInCredential set by an earlier request) is
            // processed first, so its errors join this page's messages.
            if (StringUtil.isNotBlank(webContext.DisplayPageInCredential))
            {
                appErrors.addAppErrors(DisplayPaymentReport());
            }

            // The IRP message is copied into the local list only when the session already holds
            // errors or messages. It is then added to the session again below, so it can be queued
            // twice.
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                if (StringUtil.isNotBlank(webContext.IrpMessage))
                {
                    appErrors.addAppError(webContext.IrpMessage);
                }
            }

            if (webContext.AppErrors == null)
                webContext.AppErrors.Clear();

            // The local errors, including any from the report hand-off, are merged into the
            // session list, so the check further down sees them and moves them to ModelState.
            webContext.AppErrors.AddAppErrors(appErrors);
            if (StringUtil.isNotBlank(webContext.IsDirectPayment))
            {
                // The direct-payment marker is reset on every landing-page visit.
                webContext.IsDirectPayment = "";
            }
            // The IRP message is shown once: it is moved into the session errors and then nulled.
            if (webContext.IrpMessage != null && webContext.IrpMessage.Trim() != "")
            {
                webContext.AppErrors.AddAppError(webContext.IrpMessage);
                webContext.IrpMessage = null;
            }

            // Session errors are moved into ModelState and cleared, so they display on this render
            // and do not reappear on the next one. The local list is reset here because its
            // contents were already merged into the session.
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                webContext.AppErrors.Clear();
                webContext.AppErrors.Clear();
                appErrors = new AppErrors();
            }

            // The cache keys are per role and per language. For role ADMIN and language E, the
            // suffix is the Underscore constant, ADMIN, the Underscore constant again, then E. The
            // sidebar and IRP keys share that suffix and differ only in their middle part.
            string suffixForCacheKey = Constants.Underscore + webContext.Role + Constants.Underscore + webContext.UserLanguagePref;
            string sideMenuCacheKey = Utility.Standard.Util.Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.SideBarSuffix + suffixForCacheKey;
            string mainMenuCacheKey = Utility.Standard.Util.Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IrpSuffix + suffixForCacheKey;

            // The menus are loaded from the database only when the sidebar key is missing from the
            // cache. The main-menu key is read further down without its own check, and the expiry
            // flag filled by the call is not used.
            if (_CacheManager.GetData<List<MenuListVo>>(sideMenuCacheKey) == null)
            {
                bool isExpired = false;
                List<Tuple<string, List<MenuListVo>>> applicationMenus = _UserQueryService.getAllApplicationMenus(webContext.ToSessionContext(), ref isExpired);
                if (applicationMenus != null)
                {
                    _UserQueryService.cacheMenus(applicationMenus);
                }
            }
            // A tabId in the query string becomes the session's default tab and persists for later
            // requests; without one, the previous default is kept.
            webContext.DefaultTabId = (Request.Query["tabId"].Count > 0) ? Request.Query["tabId"][0] : webContext.DefaultTabId;
            // An empty list keeps the joins below working when the menus could not be loaded or
            // cached.
            List<MenuListVo> applicationMenuList = _CacheManager.GetData<List<MenuListVo>>(sideMenuCacheKey) ?? new List<MenuListVo>();
            List<MenuListVo> subMenuList = new List<MenuListVo>();


            // Flattens the children of every top-level menu into one list. Only one level is
            // collected, so the join below pairs top-level entries with their direct children
            // only.
            applicationMenuList.Where(a => a.MenuList.Count > 0).Select(a => a.MenuList).ToList().ForEach(a => a.ForEach(b => subMenuList.Add(b)));
            IEnumerable<string[]> sidebarItem;
            // The French branch differs from the other only in using the TabNamef columns instead
            // of TabName.
            if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
            {

                // Each parent is paired with each child whose TabParent equals the parent's TabId,
                // and only the child whose TabId matches the default tab is kept. The query is
                // deferred and runs when FirstOrDefault is called.
                sidebarItem = applicationMenuList.Join(subMenuList, temp1 => temp1.TabId, temp2 => temp2.TabParent, (temp1, temp2) => new { temp1, temp2 }).Where(a => a.temp2.TabId == StringUtil.ConvertToInt(webContext.DefaultTabId)).Select(a => new string[] { a.temp1.TabNamef, a.temp2.TabNamef });
            }
            else
            {
                sidebarItem = applicationMenuList.Join(subMenuList, temp1 => temp1.TabId, temp2 => temp2.TabParent, (temp1, temp2) => new { temp1, temp2 }).Where(a => a.temp2.TabId == StringUtil.ConvertToInt(webContext.DefaultTabId)).Select(a => new string[] { a.temp1.TabName, a.temp2.TabName });
            }

            string[] firstSidebarItem = sidebarItem.FirstOrDefault();
            // The pair is joined with "##": parent "Services" and child "IRP" give
            // "Services##IRP". When no child matches the tab, the result is empty.
            string currentSideMenu = firstSidebarItem != null ? firstSidebarItem[0] + "##" + firstSidebarItem[1] : string.Empty;
            defaultVM.CurrentMenu = currentSideMenu;
            // The card menu is built from the cached IRP menu for the current default tab, using
            // the user's culture.
            defaultVM.CardMenu = Constants.AppUtil.getGenMenuFromMenuListVo(_CacheManager.GetData<List<MenuListVo>>(mainMenuCacheKey), false, webContext.DefaultTabId, webContext.UserCulture);
            webContext.ActiveSideMenu = currentSideMenu;
            // Only external users with a positive account number go through the menu-assignment
            // check against their account.
            if (!webContext.IsInternal && defaultVM.CardMenu.Menus != null && webContext.Can > 0)
            {
                var dt = defaultVM.CardMenu;
                _UserQueryService.CheckAppAccountforMenuAssignment(webContext.ToSessionContext(), defaultVM.CardMenu);
            }
            // The dashboard entry is redirected to the IRP service view: both the label and the
            // active sidebar entry become "Services##IRP", and the card menu is rebuilt for tab
            // "11".
            if (StringUtil.equalsIgnoreCase(defaultVM.CurrentMenu, "Web Processing##Dashboard"))
            {
                defaultVM.CurrentMenu = "Services##IRP";
                defaultVM.CardMenu = Constants.AppUtil.getGenMenuFromMenuListVo(_CacheManager.GetData<List<MenuListVo>>(mainMenuCacheKey), false, "11", webContext.UserCulture);
                webContext.ActiveSideMenu = "Services##IRP";
            }
            if (defaultVM.CardMenu.Menus != null)
            {
                // An external user whose first card group holds more than one item gets GEN1448.
                // It goes into the session list, which was already flushed above, so it surfaces
                // on a later render.
                if (defaultVM.CardMenu.Menus.Count > 0 && !webContext.IsInternal && defaultVM.CardMenu.Menus[0] != null && defaultVM.CardMenu.Menus[0].MenuItems.Count > 1)
                {
                    appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1448));
                    webContext.AppErrors.AddAppErrors(appErrors);
                }
            }
            // appErrors still holds GEN1448 if that was added, so for an external user without a
            // new IRP account, both messages reach ModelState here, with the help telephone number
            // filled into IRPWEBP44.
            if (!webContext.IsInternal && !webContext.isIrpNewAccountAssigned)
            {
                appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP44, new string[] { Utility.Standard.Util.Constants.UtilSettings.TelNoHelp }));
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                webContext.ReportTitle = string.Empty;
            }

            // The view path is absolute, so this page renders the same view whatever action name
            // the request came through.
            return View("~/Views/General/Default.cshtml", defaultVM);
        }

        /// <summary>
        /// Turns the session's report hand-off into a pop-up. In mode "D" it displays a report, but
        /// only when a report path or a report list exists. In mode "P" it prints the report even
        /// without a path. Any other mode only clears the hand-off.
        /// </summary>
        private AppErrors DisplayPaymentReport()
        {
            AppErrors appErrors = new AppErrors();
            string displayPageInCredential = webContext.DisplayPageInCredential;
            SessionContext sessionContext = webContext.ToSessionContext();
            if (StringUtil.isNotBlank(displayPageInCredential))
            {
                string reportTitle = webContext.ReportTitle;
                List<string> reports = webContext.Reports;
                // The title and path are read and then cleared in the session in the same step, so
                // a report is offered only once.
                if (StringUtil.isEmpty(reportTitle) || reportTitle == null)
                {
                    reportTitle = "";
                }
                else
                {
                    //  clear data to avoid displaying data if user ends up on same page
                    webContext.ReportTitle = "";
                }
                string reportPath = webContext.ReportPath;
                if (reportPath == null)
                {
                    reportPath = "";
                }
                else
                {
                    //  clear data to avoid displaying data if user ends up on same page
                    webContext.ReportPath = "";
                }
                string pdfFileName = "";
                // In "D" mode, either a single path or a non-empty Reports list is enough to open
                // the pop-up.
                if ("D" == displayPageInCredential && (reportPath.Trim() != "" || (reports != null && reports.Count > 0)))
                {
                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportPath, reportTitle, "D", string.Empty, out pdfFileName, webContext));
                    // The returned file name has the controller and action prefix removed, so the
                    // view receives a shorter, relative pop-up target.
                    ViewBag.ReportPopupScript = pdfFileName.Replace("General/ProcessRequest/", string.Empty);
                }
                else if ("P" == displayPageInCredential)
                {
                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportPath, reportTitle, "P", "", out pdfFileName, webContext));
                    ViewBag.ReportPopupScript = pdfFileName.Replace("General/ProcessRequest/", string.Empty);
                }
                // The mode and CurrentData2 are always cleared, even when no report was shown.
                webContext.DisplayPageInCredential = "";
                webContext.CurrentData2 = "";
            }
            return appErrors;

        }

        /// <summary>
        /// True for null or for a blank string. Any other object, including a non-string value,
        /// counts as present.
        /// </summary>
        private bool currentDataIsNullOrEmpty(object currentData)
        {
            bool retVal = false;
            if (currentData == null)
            {
                retVal = true;
            }
            else if (currentData is string && StringUtil.isBlank((string)currentData))
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Sends the report file that an earlier request left in the session. "id" picks
        /// CurrentData or CurrentData2, "Count" picks one entry of the Reports list, and the file
        /// is either downloaded or announced with a FileFound page.
        /// </summary>
        [NonAction]
        private ActionResult handleDisplayPage(IFormCollection incommingFormCollection)
        {
            ActionResult result = null;
            // The page proceeds when at least one of the two session slots holds data; when both
            // are empty, FileNotFound is returned.
            if (!(currentDataIsNullOrEmpty(webContext.CurrentData) && currentDataIsNullOrEmpty(webContext.CurrentData2)))
            {
                string Title = webContext.ReportTitle;
                string Report = String.Empty;
                // id=1 and id=2 select and consume one slot, as with the two aging-report
                // workbooks. Any other id value leaves the report path empty.
                if (Constants.AppUtil.getQueryStringValue("id") != null)
                {
                    if (Constants.AppUtil.getQueryStringValue("id").ToString() == "1")
                    {
                        Report = webContext.CurrentData.ToString();
                        webContext.CurrentData = null;
                    }
                    else if (Constants.AppUtil.getQueryStringValue("id").ToString() == "2")
                    {
                        Report = webContext.CurrentData2.ToString();
                        webContext.CurrentData2 = null;
                    }
                }
                else
                {
                    // Without an id, CurrentData wins and CurrentData2 is the fallback, and
                    // neither slot is cleared here.
                    Report = currentDataIsNullOrEmpty(webContext.CurrentData) ? webContext.CurrentData2.ToString() : webContext.CurrentData.ToString();
                }

                // When a Count is given, it indexes into the session's report list and overrides
                // the choice made above.
                List<String> multiReports = webContext.Reports;
                if (Constants.AppUtil.getQueryStringValue("Count") != null && multiReports != null)
                {
                    // Count must be numeric: Convert.ToInt16 throws a FormatException otherwise.
                    Int16 count = Convert.ToInt16(Constants.AppUtil.getQueryStringValue("Count"));

                    Report = multiReports[Convert.ToInt32(count)];
                    // Reading the last entry drops the list. For example, with 3 reports, Count=2
                    // matches Count+1 == 3, so Reports becomes null.
                    if (multiReports.Count == count + 1)
                    {
                        webContext.Reports = null;
                    }
                }


                // The report value is treated as a server file path and is checked on disk before
                // anything is sent.
                FileInfo reportFile = new FileInfo(Report);
                if (reportFile.Exists)
                {

                    // Text, XLS and CSV files without getFile get an intermediate FileFound page
                    // and keep the session data. A follow-up request with getFile=Y then downloads
                    // the file.
                    if ((StringUtil.equalsIgnoreCaseOr(reportFile.Extension, Constants.CredentialFileSuffix.TEXT, Constants.CredentialFileSuffix.XLS, Constants.CredentialFileSuffix.CSV)) && (Constants.AppUtil.getQueryStringValue("getFile") == null))
                    {
                        result = View("FileFound", new BaseViewModel());
                    }
                    else if ((StringUtil.equalsIgnoreCaseOr(reportFile.Extension, Constants.CredentialFileSuffix.TEXT, Constants.CredentialFileSuffix.XLS, Constants.CredentialFileSuffix.CSV)) && (Constants.AppUtil.getQueryStringValue("getFile").ToString() == "Y"))
                    {
                        // The download clears CurrentData, the title and any report list, but not
                        // CurrentData2.
                        webContext.CurrentData = null;
                        webContext.ReportTitle = null;
                        if (webContext.Reports != null)
                            webContext.Reports = new List<string>();
                        result = _CoreUtil.Download(reportFile);
                    }
                    else
                    {

                        // All other file types, and text-like files whose getFile is present but
                        // not "Y", are downloaded at once, with the same clearing.
                        webContext.CurrentData = null;
                        webContext.ReportTitle = null;
                        if (webContext.Reports != null)
                            webContext.Reports = new List<string>();
                        result = _CoreUtil.Download(reportFile);

                    }
                }
                else
                {
                    // Returned both for a missing file and, below, when both session slots are
                    // empty.
                    return View("FileNotFound", new BaseViewModel());
                }

            }
            else
            {
                return View("FileNotFound", new BaseViewModel());
            }
            return result;
        }

        /// <summary>
        /// Builds the error page from the exception log stored for this session. Each logged
        /// exception is copied into the view model and written to the log as fatal.
        /// </summary>
        [NonAction]
        public ActionResult ErrorPage()
        {
            ErrorVM errorVM = new ErrorVM();
            // Binds any matching request values onto the model before the session and log values
            // below are added; the call is blocked on with Wait.
            TryUpdateModelAsync<ErrorVM>(errorVM).Wait();

            if (this.session != null && this.session.Get<string>("SessionID") != null)
            {
                errorVM.SessionNbr = this.session.Get<string>("SessionID");
            }


            AppLogger logger = new AppLogger(typeof(GeneralController));

            // All three links start shown, and the branch hides exactly one: Phoenix clients lose
            // the login link, and all other clients lose the close link.
            errorVM.isDisplayBackLink = true;
            errorVM.isDisplayGoToLoginLink = true;
            errorVM.isDisplayCloseLink = true;

            if (webContext.IsFromPhoenixClient)
            {
                errorVM.isDisplayGoToLoginLink = false;
            }
            else
            {
                errorVM.isDisplayCloseLink = false;
            }
            // The log is looked up first by user id and session id together. If nothing is found,
            // it falls back to the session id alone, which covers errors logged before a user id
            // was known.
            var exceptionLogsDto = _iExceptionLogsQueryService.getExceptionLogsDto(webContext.ToSessionContext().getUserId(), this.session.Get<string>("SessionID"));
            if (exceptionLogsDto == null)
            {
                exceptionLogsDto = _iExceptionLogsQueryService.getExceptionLogsDto(this.session.Get<string>("SessionID"));
            }

            if (exceptionLogsDto != null)
            {
                errorVM.BackLink = exceptionLogsDto.LastPageUrl;
                // The log detail is a serialized list of exceptions. When it cannot be read, an
                // empty list is used, so the page renders with no entries.
                var exceptionVos = SerializationUtil.DeSerializeObject<List<ExceptionVo>>(exceptionLogsDto.LogDetail, new List<ExceptionVo>());
                errorVM.ExceptionList = new List<Utility.Core.Models.ExceptionModel>();
                foreach (var exceptionVo in exceptionVos)
                {
                    var exceptionModel = new Utility.Core.Models.ExceptionModel();
                    exceptionModel.Message = exceptionVo.Message;
                    exceptionModel.StackTrace = exceptionVo.StackTrace;
                    exceptionModel.HelpLink = exceptionVo.HelpLink;
                    exceptionModel.Source = exceptionVo.Source;
                    exceptionModel.TargetSite = exceptionVo.TargetSite;

                    errorVM.ExceptionList.Add(exceptionModel);
                    logger.fatal("ErrorPage() : " + exceptionVo.Message + exceptionVo.StackTrace);
                }
            }
            return View("ErrorPage", errorVM);
        }

        /// <summary>
        /// Sends the user to the sign-off page of the ENT application, passing the page name
        /// Celtic-encrypted as redirectToPage expects.
        /// </summary>
        public ActionResult GoToLogin_Click()
        {
            ActionResult result = _pageControllerForEnterprise.redirectToPage(_serviceUtil.getCelticEncrypted("SIGN OFF"), "ENT", false, false);
            return result;
        }

        /// <summary>
        /// Receives the return from DMS. It checks that the request belongs to this user, carries
        /// the stored token and falls inside its time window. It then records the selected document
        /// types and numbers in the session and renders the DMS receiver page with a success or
        /// error message.
        /// </summary>
        private ActionResult HandleDMS(IFormCollection incommingFormCollection)
        {
            Base64Decoder base64Decoder = new Base64Decoder();
            ActionResult ViewName = null;
            AppErrors appErrors = new AppErrors();
            Base64Decoder base64decoded = new Base64Decoder();
            string DocumentType = Constants.AppUtil.getQueryStringValue("documentTypeSelectionArray");
            string DocumentNbr = Constants.AppUtil.getQueryStringValue("documentNbrSelectionArray");
            string idType = Constants.AppUtil.getQueryStringValue("idType");
            string idNumber = Constants.AppUtil.getQueryStringValue("idNumber");
            // The token, user id and pId arrive Celtic-encrypted and are decrypted here.
            string tokenId = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("tokenId"));
            string userId = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("uId"));
            string pId = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("pId"));
            // When either time is missing, both stay at MinValue. The window check below then
            // fails, because an end time of MinValue can never be at or after the current time.
            DateTime startTime = DateTime.MinValue;
            DateTime endTime = DateTime.MinValue;
            if (Constants.AppUtil.getQueryStringValue("startTime") != null && Constants.AppUtil.getQueryStringValue("endTime") != null)
            {
                startTime = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("startTime")).ConvertToDateTimeForDMSUrl();
                endTime = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("endTime")).ConvertToDateTimeForDMSUrl();
            }

            // The code-table value ENCKEY/TOKEN is read in the user's language and Base64-decoded.
            // It is then compared with the decrypted token.
            string url = string.Empty;


            //****To retrieve the encryption key***//
            url = _iCodeTableQueryService.getCodeTableDesc("ENCKEY", "TOKEN", this.webContext.UserLanguagePref);

            // The user id comparison ignores case, and the token comparison is ordinal and
            // case-sensitive. The current time is taken from the time-zone helper for both window
            // bounds.
            if (string.Equals(webContext.UserId, userId, StringComparison.OrdinalIgnoreCase)
                && string.Equals(tokenId, base64decoded.GetDecoded(url))
                && (startTime <= Constants.AppUtil.getTimeAccordingToTimeZone() && endTime >= Constants.AppUtil.getTimeAccordingToTimeZone()))
            {
                // The document data is optional: with no document types, the success message is
                // still shown.
                if (StringUtil.isNotBlank(DocumentType))
                {
                    string idNbr = "";
                    string idKey = "";
                    if (StringUtil.isNotBlank(idType))
                    {
                        idKey = base64decoded.GetDecoded(idType);
                    }

                    if (StringUtil.isNotBlank(idNumber))
                    {
                        idNbr = base64decoded.GetDecoded(idNumber);
                    }

                    // The types and numbers are parallel comma lists read with the same index, so
                    // the numbers list needs at least as many entries as the types list.
                    string[] inputArray1 = base64decoded.GetDecoded(DocumentType).Split(',');
                    string[] inputArray2 = base64decoded.GetDecoded(DocumentNbr).Split(',');
                    // For a VIN, the pairs are also kept per vehicle: the outer key is the decoded
                    // id number, and its inner dictionary is created on first use.
                    if (idKey == "VIN")
                    {
                        Dictionary<string, string> sampleDictionary = null;

                        Dictionary<string, Dictionary<string, string>> nestedDictionary = webContext.DocumentNameMultiple;
                        if (nestedDictionary.ContainsKey(idNbr))
                        {
                            sampleDictionary = nestedDictionary[idNbr];
                        }
                        else
                        {
                            sampleDictionary = new Dictionary<string, string>();
                            nestedDictionary.Add(idNbr, sampleDictionary);
                        }
                        webContext.DocumentNameMultiple = nestedDictionary;
                        for (int i = 0; i < inputArray1.Length; i++)
                        {
                            if (inputArray1[i].Trim() != "")
                            {
                                // A blank type or a number of "0" is skipped. Only the number is
                                // trimmed before that check: the stored key keeps any spaces
                                // around the type.
                                if (inputArray2[i].Trim() != "0")
                                {
                                    if (sampleDictionary.ContainsKey(inputArray1[i]))
                                    {
                                        sampleDictionary[inputArray1[i]] = inputArray2[i];
                                    }
                                    else
                                    {
                                        sampleDictionary.Add(inputArray1[i], inputArray2[i]);
                                    }
                                }
                            }
                        }

                    }

                    // Every id type, VIN included, also updates the flat type-to-number map. For
                    // example, types "A,B,C" with numbers "12,0,7" store A→12 and C→7, skip B, and
                    // overwrite any earlier value for A or C.
                    for (int i = 0; i < inputArray1.Length; i++)
                    {
                        if (inputArray1[i].Trim() != "")
                        {
                            if (inputArray2[i].Trim() != "0")
                            {
                                Dictionary<string, string> sampleDictionary = webContext.DocumentNameArray;
                                if (sampleDictionary.ContainsKey(inputArray1[i]))
                                {
                                    sampleDictionary[inputArray1[i]] = inputArray2[i];
                                }
                                else
                                {
                                    sampleDictionary.Add(inputArray1[i], inputArray2[i]);
                                }

                                webContext.DocumentNameArray = sampleDictionary;
                            }
                        }
                    }
                }
                // The Boolean flag distinguishes the success message (false) from the error
                // message (true) below.
                appErrors.addAppError(new AppError(AppResources.lblMessageTxt, false));

            }
            else
            {
                // A failed check logs the received window and the current time, so a clock or
                // time-zone mismatch can be seen in the log.
                appErrors.addAppError(new AppError(AppResources.lblErrorMessageTxt, true));
                logger.info("Logged out when redirecting from DMS to IRP.");
                logger.info("StartTime from DMS: " + startTime.ToString());
                logger.info("EndTime from DMS: " + endTime.ToString());
                logger.info("Current Time in IRP:" + Constants.AppUtil.getTimeAccordingToTimeZone().ToString());
            }
            if (!IsPostBack)
            {

            }
            // The messages reach the view only through ModelState; the receiver view model is
            // always new and empty.
            _CoreUtil.setModelErrors(appErrors, this.ModelState);
            ViewName = View(Utility.Standard.Util.ControllerConstants.DisplayPage.DMS.ToString(), new Utility.Core.Models.DMS.DMSRecieverVM());
            return ViewName;

        }

        /// <summary>
        /// Only users with the DMS tab get the pop-up script. Others are moved to the ENTERPRISE
        /// tab, receive GEN41 through the session errors, and get an empty string, which the caller
        /// can treat as nothing to open.
        /// </summary>
        public String DocumentTrackingFetchDmsLinkFromHeader(string data)
        {
            bool checkMenuAccess = false;
            checkMenuAccess = _mvRoleTab.isTabAssignedToUser(webContext.UserId, "DMS");
            if (!checkMenuAccess)
            {
                var cdTabDto = _cdTabDao.getCdTabDtoByName("ENTERPRISE", "ENT");
                webContext.DefaultTabId = cdTabDto.TabId.ToString();
                webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages("GEN41"));
                return string.Empty;
            }
            String url = _basePageController.GetUrlForDMS(webContext);
            // The result is JavaScript for the page to run, with the address placed inside single
            // quotes.
            String script = "openPopupofDMS('" + url + "');";
            return script;
        }

        /// <summary>
        /// Has no tab check and ignores its argument; the address comes from BasePageController.
        /// </summary>
        public String getUrlForCVIEWFromHeader(string name)
        {

            String url = _basePageController.GetUrlForCVIEW(webContext);
            String script = "openPopupofCVIEW('" + url + "');";
            return script;
        }

        /// <summary>
        /// Uses the same DMS tab gate as the DMS link, then opens a fixed address through the same
        /// pop-up function. The Base64 encoder is created but not used.
        /// </summary>
        public String getUrlForCITSFromHeader(string data)
        {
            bool checkMenuAccess = false;
            checkMenuAccess = _mvRoleTab.isTabAssignedToUser(webContext.UserId, "DMS");
            if (!checkMenuAccess)
            {
                var cdTabDto = _cdTabDao.getCdTabDtoByName("ENTERPRISE", "ENT");
                webContext.DefaultTabId = cdTabDto.TabId.ToString();
                webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages("GEN41"));
                return string.Empty;
            }
            Base64Encoder base64Encoder = new Base64Encoder();
            String url = "https://cits.example/cits/view_all_bug_page.php";
            String script = "openPopupofDMS('" + url + "');";
            return script;
        }

        /// <summary>
        /// Opens a fixed public address without any tab check, through the DMS pop-up function.
        /// </summary>
        public String getUrlForIRPIncFromHeader(string data)
        {
            Base64Encoder base64Encoder = new Base64Encoder();
            String url = "http://www.irponline.org/";

            String script = "openPopupofDMS('" + url + "');";
            return script;
        }

        /// <summary>
        /// Uses the same DMS tab gate and fixed-address pattern as the CITS link.
        /// </summary>
        public String getUrlForDevopsFromHeader(string data)
        {

            bool checkMenuAccess = false;
            checkMenuAccess = _mvRoleTab.isTabAssignedToUser(webContext.UserId, "DMS");
            if (!checkMenuAccess)
            {
                var cdTabDto = _cdTabDao.getCdTabDtoByName("ENTERPRISE", "ENT");
                webContext.DefaultTabId = cdTabDto.TabId.ToString();
                webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages("GEN41"));
                return string.Empty;
            }
            Base64Encoder base64Encoder = new Base64Encoder();
            String url = "https://dev.azure.com/ExampleOrg/IRP%20Modernization/_workitems/recentlyupdated/";
            String script = "openPopupofDMS('" + url + "');";
            return script;
        }

        /// <summary>
        /// Uses the same DMS tab gate, then builds the FAQ address from the start URL, the ENT path
        /// and the FAQ file path.
        /// </summary>
        public String getUrlForFAQFromHeader(string data)
        {
            bool checkMenuAccess = false;
            checkMenuAccess = _mvRoleTab.isTabAssignedToUser(webContext.UserId, "DMS");
            if (!checkMenuAccess)
            {
                var cdTabDto = _cdTabDao.getCdTabDtoByName("ENTERPRISE", "ENT");
                webContext.DefaultTabId = cdTabDto.TabId.ToString();
                webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages("GEN41"));
                return string.Empty;
            }
            Base64Encoder base64Encoder = new Base64Encoder();
            String url = Utility.Standard.Util.Constants.UtilSettings.StartUrl + Utility.Standard.Util.Constants.UtilSettings._EntPath + Utility.Standard.Util.Constants.Urls.FAQ_FILE_PATH;
            // A ".htm" address gets "_F" before its extension whatever the language preference, so
            // "faq.htm" becomes "faq_F.htm". Other extensions are left as they are.
            if (url.EndsWith(".htm"))
            {
                url = url.Substring(0, url.Length - 4) + "_F.htm";
            }
            String script = "openPopupofDMS('" + url + "');";
            return script;
        }

        /// <summary>
        /// Uses the same DMS tab gate; the address itself comes from
        /// BasePageController.GetUrlForCSET.
        /// </summary>
        public String getUrlForCSETFromHeader(string data)
        {
            bool checkMenuAccess = false;
            checkMenuAccess = _mvRoleTab.isTabAssignedToUser(webContext.UserId, "DMS");
            if (!checkMenuAccess)
            {
                var cdTabDto = _cdTabDao.getCdTabDtoByName("ENTERPRISE", "ENT");
                webContext.DefaultTabId = cdTabDto.TabId.ToString();
                webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages("GEN41"));
                return string.Empty;
            }

            String url = string.Empty;
            url = _basePageController.GetUrlForCSET(webContext);

            String script = "openPopupofDMS('" + url + "');";
            return script;
        }

        /// <summary>
        /// The temp-tags, USDOT, safety and bridge-analysis links below have no tab check and open
        /// a configured address as is.
        /// </summary>
        public String getUrlForTempTagsFromHeader(string data)
        {
            Base64Encoder base64Encoder = new Base64Encoder();
            String url = Utility.Standard.Util.Constants.UtilSettings.TempTagsUrlForSidebar;
            String script = "openPopupofDMS('" + url + "');";
            return script;
        }

        public String getUrlForUSDOTFromHeader(string data)
        {
            Base64Encoder base64Encoder = new Base64Encoder();
            String url = Utility.Standard.Util.Constants.UtilSettings.USDOTUrlForSidebar;
            String script = "openPopupofDMS('" + url + "');";
            return script;
        }

        public String getUrlForSafetyFromHeader(string data)
        {
            Base64Encoder base64Encoder = new Base64Encoder();
            String url = Utility.Standard.Util.Constants.UtilSettings.SafetyUrlForSidebar;
            String script = "openPopupofDMS('" + url + "');";
            return script;
        }

        public String getUrlForIntraState(string data)
        {
            SessionContext sessContext = webContext.ToSessionContext();
            // The token is the Celtic-encrypted user id followed by today's local date in
            // MM/dd/yyyy form, so it changes at midnight. The pId value is the session's stored
            // password field, added without encoding.
            String url = Utility.Standard.Util.Constants.UtilSettings.IntraStateURL + "?token=" + HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(webContext.UserId + DateTime.Today.ToString("MM/dd/yyyy"))) + "&pId=" + webContext.UserPass;

            String script = "openPopupofDMS('" + url + "');";
            return script;
        }

        public String getUrlForBridgeAnalysis(string data)
        {
            string url = Utility.Standard.Util.Constants.UtilSettings.BridgeAnalysisUrl;

            String script = "openPopupofDMS('" + url + "');";
            return script;

        }

        public String getUrlForAuditTrackFromHeader(string data)
        {
            Base64Encoder base64Encoder = new Base64Encoder();
            Utility.Standard.Dto.Enterprise.MvUserSecurityDto mvUserSecurityDto = _iMvUserSecurityQueryService.getMvUserSecurityDtoByUserId(webContext.UserId);
            // The stored password is decrypted using the user's security-record timestamp. The
            // user id and the decrypted password are then Base64-encoded and URL-encoded into the
            // query string.
            string actualPass = Constants.AppUtil.getPasswordDecrypted(webContext.UserPass, mvUserSecurityDto.LastUpdTs, "");


            String url = Utility.Standard.Util.Constants.UtilSettings.AuditTrackingUrl + "?uId=" + HttpUtility.UrlEncode(base64Encoder.getEncoded(webContext.UserId)) + "&pId=" + HttpUtility.UrlEncode(base64Encoder.getEncoded(actualPass));
            String script = "openPopupofDMS('" + url + "');";
            return script;
        }

        /// <summary>
        /// Returns the menu-finder matches for the search text as JSON under "response".
        /// </summary>
        public ActionResult GetMenuFinderSearchResult(string searchRequest)
        {
            SessionContext sessCtx = webContext.ToSessionContext();
            List<Utility.Standard.Vo.Enterprise.GenMenus.MenuSearchItems> searchResults = _serviceUtil.getMenuFinderSearchResult(searchRequest, sessCtx);
            return Json(new { response = searchResults });
        }

        public ActionResult GetAddedCartCount()
        {
            int count = 0;
            int cartId = 0;
            // Only the user's latest open, unexpired cart is counted. Without one, the count stays
            // 0.
            MvCartDto mvCartDto = _iCartQueryService.getMaxOpenNotExpCartByUserId(webContext.UserId);
            if (mvCartDto != null)
            {
                cartId = mvCartDto.CartId;
            }
            if (cartId > 0)
            {
                count = _iCartQueryService.getAddedOrSavedCartCountGivenUserId(webContext.UserId, cartId);
            }
            // The count is also stored on the shared settings' session context before it is
            // returned as response.count.
            Constants.UtilSettings.SessionContext.CartCount = count;
            var cartCount = new { count = count };
            return Json(new { response = cartCount });
        }

        /// <summary>
        /// Takes the screenshot as a JSON body and returns the saved path. The path is empty when
        /// no image was written or when saving failed.
        /// </summary>
        public ActionResult saveScreenShot([FromBody] Utility.Core.Models.ScreenShotVM screenShotModel)
        {
            string imagePath = SaveScreenShotImageToClientSupport(screenShotModel);
            return Json(new { response = imagePath });
        }

        public string SaveScreenShotImageToClientSupport(Utility.Core.Models.ScreenShotVM screenShotModel)
        {
            string imagePath = "";
            // Saving the image and recording it are both inside one try. If the image write
            // throws, no support row is inserted and the path stays empty. A failure while
            // recording is caught inside saveToClientSupport, so the path is still returned.
            try
            {
                imagePath = saveScreenShotImage(screenShotModel.ImageBase64);
                saveToClientSupport(imagePath, screenShotModel.BrowserInfo, screenShotModel.PdfReaderInfo, screenShotModel.PopUpInfo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GeneralController.SaveScreenShotImageToClientSupport.", ex);
            }
            return imagePath;
        }

        /// <summary>
        /// Writes a Base64 data-URL image to a per-day folder under the screen-capture path. It
        /// returns the full file path, or an empty string when the data does not start with a PNG
        /// or JPEG header.
        /// </summary>
        private string saveScreenShotImage(string imageBase64)
        {
            string screenShotPath = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.ScreenCapturePath;
            string dateFolder = DateTime.Now.ToString("yyyyMMdd") + "\\";
            string completePath = screenShotPath + dateFolder;
            // File names combine the time down to milliseconds with the user id, for example
            // ScreenShot_<yyyyMMdd_HHmmssfff>_<user id>.PNG, so repeated captures by one user do
            // not collide.
            string filename = "ScreenShot_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + "_" + webContext.UserId;

            string imageType = "";
            // This type check ignores case, but the header regex below is case-sensitive. An
            // upper-case "data:image/PNG" header therefore gets a type here, yet no file is
            // written and an empty path is returned.
            if (imageBase64.StartsWith("data:image/png", StringComparison.OrdinalIgnoreCase))
                imageType = "PNG";
            else if (imageBase64.StartsWith("data:image/jpg", StringComparison.OrdinalIgnoreCase) || imageBase64.StartsWith("data:image/jpeg", StringComparison.OrdinalIgnoreCase))
                imageType = "JPG";

            StringBuilder builder = new StringBuilder();
            filename = filename + "." + imageType;
            //--to cater multiple files sent as single string
            List<string> imageBase64StringList = new List<string>();

            // The pattern is anchored at the start, so it matches at most once, and only when the
            // whole string begins with a PNG, JPG or JPEG data-URL header.
            var matches = Regex.Matches(imageBase64, "^data:image/(png|jpg|jpeg);base64,");
            bool containsAnImage = false;
            foreach (Match match in matches)
            {
                containsAnImage = true;
            }
            string retPath = string.Empty;
            if (containsAnImage)
            {
                retPath = completePath + filename;
                // Creates the day folder on first use; when it already exists, the call does
                // nothing.
                Directory.CreateDirectory(Path.GetDirectoryName(retPath));
                using (var fileStream = new FileStream(retPath, FileMode.Create))
                {
                    using (var writer = new BinaryWriter(fileStream))
                    {
                        //--Trim the header to get the file content
                        string byte64File = imageBase64.Substring(imageBase64.IndexOf(',') + 1);
                        // Everything after the first comma is decoded. Invalid Base64 throws a
                        // FormatException, which the caller catches and logs.
                        byte[] bytes = Convert.FromBase64String(byte64File);
                        writer.Write(bytes);
                        writer.Close();
                    }
                }

            }

            return retPath;
        }

        /// <summary>
        /// Records one client-support row for the screenshot, with the browser, PDF-reader and
        /// pop-up details and a summary of the session's current account and fleet.
        /// </summary>
        private void saveToClientSupport(string imagePath, string browserInfo, string pdfReaderInfo, string popUpInfo)
        {
            try
            {
                McsClientSupportDto mcsClientSupportDto = new McsClientSupportDto();

                // The summary is a semicolon list. For example, account 1234 in IRP with no fleet
                // gives "SCRN;AC#:1234;APP#:IRP;". A positive fleet number appends FL#, FLYY#,
                // FLMM# and SUP#, in that order.
                string programTxnData = "SCRN;";
                if (webContext.AccountNumber > 0)
                    programTxnData = programTxnData + "AC#:" + webContext.AccountNumber + ";";
                programTxnData = programTxnData + "APP#:" + webContext.ApplicationType + ";";
                if (webContext.FleetNumber > 0)
                {
                    programTxnData = programTxnData + "FL#:" + webContext.FleetNumber + ";";
                    programTxnData = programTxnData + "FLYY#:" + webContext.FleetExpCcYy + ";";
                    programTxnData = programTxnData + "FLMM#:" + webContext.FleetExpMm + ";";
                    programTxnData = programTxnData + "SUP#:" + webContext.SupplementNbr + ";";
                }

                // One timestamp and one user id are used for both the create and the last-update
                // columns, so a new row has identical values in each pair.
                DateTime insertTimestamp = DateTime.Now;
                string userId = webContext.UserId;

                mcsClientSupportDto.setImagePath(imagePath);
                mcsClientSupportDto.setCan(Convert.ToInt32(webContext.AccountNumber));
                mcsClientSupportDto.setBrowserInfo(browserInfo);
                mcsClientSupportDto.setAdobeReaderInfo(pdfReaderInfo);
                mcsClientSupportDto.setPopupBlockerInfoF(popUpInfo);
                mcsClientSupportDto.setProgramTxnData(programTxnData);
                mcsClientSupportDto.setDeleteStatInd(Constants.ClientSupportDeleteStatus.NotDeleted);
                mcsClientSupportDto.setWorkstationId(webContext.IPAddress);
                mcsClientSupportDto.setLastUpdTs(insertTimestamp);
                mcsClientSupportDto.setLastUpdUserid(userId);
                mcsClientSupportDto.setCreateTs(insertTimestamp);
                mcsClientSupportDto.setCreateUserid(userId);
                mcsClientSupportDto.setOfficeId(webContext.OfficeId);

                // Any exception from building or inserting the row is logged and swallowed, so the
                // screenshot request still returns its path.
                _iMcsClientSupportCommandService.insertMcsClientSupportDto(mcsClientSupportDto);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GeneralController.saveToClientSupport.", ex);
            }
        }

        /// <summary>
        /// Returns the image-tag source for a user's profile picture as JSON, or an empty string
        /// when the user or the image location is not found.
        /// </summary>
        public ActionResult GetUserProfileImageDetails(string Uname, string ApplicationType)
        {
            string imageLocation = string.Empty;
            string Base64Decodedimage = string.Empty;

            MvUserDto SearchUserDto = _MvUserQueryService.getMvUserDto(Uname);
            if (SearchUserDto != null)
            {
                imageLocation = _MvUserQueryService.FetchUserProfileImageDetail(Uname, ApplicationType, SearchUserDto);

                if (!StringUtil.equalsIgnoreCase(imageLocation, string.Empty))
                {
                    // The image location is Celtic-encrypted and combined with the IRP base
                    // address by the HTML helper. The helper argument is the property above, which
                    // is null.
                    Base64Decodedimage = CelticHtmlHelper.cSrcForImageTags(CreateUSerVMHelper, _serviceUtil.getCelticEncrypted(imageLocation), Utility.Standard.Util.Constants.UtilSettings.StartUrl + Utility.Standard.Util.Constants.UtilSettings._IRPPath + "/").ToString();

                }


            }
            return Json(new { response = Base64Decodedimage });

        }

        /// <summary>
        /// Signs the application out through the base class and returns an empty JSON object.
        /// </summary>
        public ActionResult ApplicationSignOut()
        {
            AppSignOut();
            return Json(new { });
        }

        /// <summary>
        /// Clears the stored credential pop-up script, so it is not replayed on the next page.
        /// </summary>
        public ActionResult ClearSessionForPopup()
        {
            webContext.ScriptToOpenActiveXForCredential = null;
            return Json("Success");
        }

        public ActionResult ChangeLanguagePreference(string selectedLanguage)
        {
            // The preference is the first character of the selected value, and the culture is the
            // whole value: "fr-CA" gives "f" and "fr-CA". An empty or null value makes Substring
            // throw before the check below, so that check always sees one character.
            webContext.UserLanguagePref = selectedLanguage.Substring(0, 1);
            webContext.UserCulture = selectedLanguage;
            if (webContext.UserLanguagePref != null && webContext.UserLanguagePref != "")
            {
                AppResources.Culture = new CultureInfo(webContext.UserLanguagePref.Equals(Constants.LanguagePreferences.FRENCH) ? Constants.CulturePreferences.FRENCH : Constants.CulturePreferences.ENGLISH);

            }
            else
            {
                AppResources.Culture = new CultureInfo("en");
            }
            return Json("Success");
        }

        /// <summary>
        /// Marks one notification as read. It inserts a child row naming the reader and
        /// workstation, and stamps the parent's last-update user and time. A non-blank
        /// LastUpdUserid is what the list and count endpoints below treat as read.
        /// </summary>
        public ActionResult McsIrRwcNotificationStatusUpdate(string args)
        {
            var mcsIrRwcNotificationChildDto = new McsIrRwcNotificationChildDto();
            // The same converted id is used for the child's NotificationUid and for the parent's
            // Uid.
            mcsIrRwcNotificationChildDto.NotificationUid = StringUtil.ConvertToInt(args);
            mcsIrRwcNotificationChildDto.CreateTs = DateTime.Now;
            mcsIrRwcNotificationChildDto.CreateUserid = webContext.UserId;
            mcsIrRwcNotificationChildDto.WorkstationId = webContext.WorkstationId;
            _mcsIrRwcNotificationChildDao.insertMcsIrRwcNotificationChildDto(mcsIrRwcNotificationChildDto);
            var mcsIrRwcNotificationDto = new McsIrRwcNotificationDto();
            mcsIrRwcNotificationDto.LastUpdUserid = webContext.UserId;
            mcsIrRwcNotificationDto.LastUpdTs = DateTime.Now;
            mcsIrRwcNotificationDto.Uid = StringUtil.ConvertToInt(args);
            _mcsIrRwcNotificationDao.updateMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
            // The response echoes the raw argument text, not the converted number.
            var result = new { Content = "UID " + args + " updated." };
            return Json(result);
        }

        /// <summary>
        /// Lists the notifications for the session's current account, fleet, expiry and supplement
        /// as JSON strings, each in the form uid#text#True/False#user#timestamp|.
        /// </summary>
        public ActionResult GetMcsIrRwcNotificationList()
        {

            int accountNumber = webContext.AccountNumber;
            short fleetNumber = webContext.FleetNumber;
            short fleetExpCcYy = webContext.FleetExpCcYy;
            short fleetExpMm = webContext.FleetExpMm;
            short supplementNbr = webContext.SupplementNbr;

            var result = _mcsIrRwcNotificationDao.getMcsIrRwcNotificationDtoBySupplement(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr);
            List<string> list = new List<string>();
            // One view model is reused for every row. Each row's string is built before the next
            // iteration overwrites it, so the rows do not mix.
            var vo = new McsIrRwcNotificationVM();

            foreach (var notification in result)
            {
                vo.Uid = notification.Uid;
                // The text is lower-cased and then title-cased, and every single-quoted part is
                // upper-cased. For example, "VEHICLE 'ab12' ADDED" becomes "Vehicle 'AB12' Added".
                TextInfo txtInfo = new CultureInfo("en-US", false).TextInfo;
                vo.NotificationTxt = txtInfo.ToTitleCase(notification.NotificationTxt.ToLower());
                var pattern = new Regex(@"'.*?'");
                var matches = pattern.Matches(vo.NotificationTxt);
                foreach (var match in matches)
                {
                    vo.NotificationTxt = vo.NotificationTxt.Replace(match.ToString(), match.ToString().ToUpper());
                }
                // A row counts as read once any user id is stored in its last-update user column.
                vo.IsRead = StringUtil.isBlank(notification.LastUpdUserid) ? false : true;
                vo.LastUpdUserid = notification.LastUpdUserid;
                vo.LastUpdTs = notification.LastUpdTs;

                // The fields are joined with "#" and each entry ends with "|". The client splits
                // on these characters, so any "#" or "|" inside the text would shift the fields.
                list.Add(vo.Uid.ToString() + "#" + vo.NotificationTxt + "#" + vo.IsRead.ToString() + "#" + vo.LastUpdUserid + "#" + vo.LastUpdTs.ToString() + "|");
            }
            return Json(list);
        }

        /// <summary>
        /// Counts the unread notifications for the same supplement key as the list. A row is unread
        /// when its last-update user is null or empty.
        /// </summary>
        public ActionResult GetMcsIrRwcNotificationCount()
        {

            int accountNumber = webContext.AccountNumber;
            short fleetNumber = webContext.FleetNumber;
            short fleetExpCcYy = webContext.FleetExpCcYy;
            short fleetExpMm = webContext.FleetExpMm;
            short supplementNbr = webContext.SupplementNbr;

            var result = _mcsIrRwcNotificationDao.getMcsIrRwcNotificationDtoBySupplement(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr);
            int notificationCount = result.Where(x => x.LastUpdUserid == "" || x.LastUpdUserid == null).Count();

            var resut = new { Content = notificationCount };
            return Json(resut);
        }

        /// <summary>
        /// Builds the pop-up script for an LCS transaction call. It takes the function from the
        /// argument or from the session, looks up its address, and appends the session's identity,
        /// a time window, a token and the theme, each Celtic-encrypted and URL-encoded.
        /// </summary>
        public string getUrlForLCSTransCalls(String data)
        {

            HttpContext httpContext = this.httpContextAccessors.HttpContext;
            // The session context is read through the stored HttpContext accessor rather than
            // webContext.
            WebSessionContext webSessionContext = httpContext.Session.GetSessionContext();
            SessionContext sessContext = webSessionContext.ToSessionContext();

            string urlfunctionname = data;
            string getIrpFunction = "";
            // The argument is used only when it starts with "~" and contains "NON_CORE_", for
            // example "~NON_CORE_X". Any other value, including null or blank, falls back to the
            // session's IRP function.
            if (urlfunctionname != null && urlfunctionname.Trim() != string.Empty && urlfunctionname.Substring(0, 1) == "~" && urlfunctionname.Contains("NON_CORE_"))
            {
                getIrpFunction = urlfunctionname;
            }
            else
            {
                getIrpFunction = sessContext.IrpFunction;
            }
            // An unknown function name returns an empty string, so the page has no script to run.
            var cdFunction = _cdFunctionDao.getCdFunctionDto(getIrpFunction);
            if (cdFunction == null)
            {
                return string.Empty;
            }
            String url = string.Empty;
            // The function address is stored with its "?functionName=" part. That part is removed
            // so only the name is encrypted and then appended after this URL's own functionName
            // key.
            url = Utility.Standard.Util.Constants.UtilSettings.LcsTransactionUrl + "?functionName=" + HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(cdFunction.FunctionUrl.Replace("?functionName=", "")));
            url = url + "&UId=" + HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(sessContext.UserId));
            url = url + "&PId=" + HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(sessContext.UserPass));
            url = url + "&OfficeId=" + HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(sessContext.OfficeId));
            url = url + "&MainFrameUserId=" + HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(sessContext.MainFrameUserId));
            // The window runs from the current time from getCanadianTime to RequestTimeOut seconds
            // later, both in ddMMyyyyHHmmss form. A timeout of 300, for example, gives a
            // five-minute window.
            url = url + "&startTime=" + HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(appUtil.getCanadianTime().ToString("ddMMyyyyHHmmss")));
            url = url + "&endTime=" + HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted((appUtil.getCanadianTime().AddSeconds(Constants.UtilSettings.RequestTimeOut)).ToString("ddMMyyyyHHmmss")));
            // The token comes from ServiceUtil and is encrypted like the other values.
            url = url + "&TokenId=" + HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(_serviceUtil.getTokenId()));
            url = url + "&ThemeSelected=" + HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(sessContext.UserThemePref));

            String script = "openPopupofDMS('" + url + "');";
            return script;
        }
    }
}
