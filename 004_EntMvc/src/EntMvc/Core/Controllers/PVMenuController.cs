/*
 * Builds the enterprise menus and routes menu picks for the signed-in user. ProcessRequest
 * dispatches on the DisplayPage. The four menu pages each build a cache key from a menu pattern,
 * an area suffix and the session's role and language, and GetMenu turns the cached menu list, the
 * office's business day and the cash drawer into the side-bar partial view. Menu picks and the
 * first page after sign-in go through HandleEntMenuItem or HandleLandingMenuItem. These read
 * query-string values, record the tab on webContext and pass the encrypted item to
 * PageControllerForEnterprise.redirectToPage, while sign-off clears stored session records and
 * logs off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Options;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Core.MVC;
using Utility.Core.Models;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    public class PVMenuController : BaseController
    {
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly IBusinessDayQueryService _businessDayQueryService;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMcsSessionActivityQueryService _mcsSessionActivityQueryService;
        private readonly IMvUserSessionCommandService _mvUserSessionCommandService;
        private readonly IMvUserSessionQueryService _mvUserSessionQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        /// <summary>
        /// _PageControllerForEnterprise opens a chosen menu item and _BasePageController performs
        /// the log-off; both are injected, not created here.
        /// </summary>
        private readonly PageControllerForEnterprise _PageControllerForEnterprise;
        private readonly BasePageController _BasePageController;
        private readonly ServiceUtil _ServiceUtil;
        /// <summary>
        /// Holds the prebuilt menu lists that GetMenu reads by key; this controller only reads from
        /// it.
        /// </summary>
        private readonly Utility.Standard.Interface.ICacheManager _CacheManager;
        private readonly IHttpContextAccessor _HttpContextAccessor;

        /// <summary>
        /// Hides the base ControllerName, so code building links through
        /// PVMenuController.ControllerName gets PVMenu.
        /// </summary>
        public new static string ControllerName
        {
            get { return "PVMenu"; }
        }

        private AppErrors errors = new AppErrors();

        /// <summary>
        /// Passes the shared MVC services and the session-activity command service on to
        /// BaseController and keeps the query and command services this controller calls itself.
        /// </summary>
        public PVMenuController(
        ICashDrawerQueryService cashDrawerQueryService,
        IBusinessDayQueryService businessDayQueryService,
        IMcsSessionActivityCommandService mcsSessionActivityCommandService,
        IMcsSessionActivityQueryService mcsSessionActivityQueryService,
        IMvUserSessionCommandService mvUserSessionCommandService,
        IMvUserSessionQueryService mvUserSessionQueryService,
        ICodeTableQueryService codeTableQueryService,
        ICdLocationQueryService cdLocationQueryService,
        PageControllerForEnterprise pageControllerForEnterprise,
        BasePageController basePageController,
        ServiceUtil serviceUtil,
        Utility.Standard.Interface.ICacheManager cacheManager,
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
        _ServiceUtil = serviceUtil;
        _businessDayQueryService = businessDayQueryService;
        _cashDrawerQueryService = cashDrawerQueryService;
        _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
        _mcsSessionActivityQueryService = mcsSessionActivityQueryService;
        _mvUserSessionCommandService = mvUserSessionCommandService;
        _mvUserSessionQueryService = mvUserSessionQueryService;
        _CodeTableQueryService = codeTableQueryService;
        _CdLocationQueryService = cdLocationQueryService;
        _PageControllerForEnterprise = pageControllerForEnterprise;
        _BasePageController = basePageController;
        _CacheManager = cacheManager;
        _HttpContextAccessor = httpContextAccessor;
        }

        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            ActionResult mv = null;
            // Each request needs a session, because the role and language from the session context
            // go into every menu cache key.
            var webSessionContext = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
            // The suffix sets the cache entry apart by role and language, so users with a
            // different role or language preference read a different menu list.
            string suffix = Constants.Underscore + webSessionContext.Role + Constants.Underscore + webSessionContext.UserLanguagePref;
            switch (displayPage)
            {
                case DisplayPage.TopMenu: // ENT top Menu
                    // The four menu pages differ only in the area suffix of the key, and each
                    // renders the same side-bar partial through GetMenu.
                    string cacheMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.EntSuffix + suffix;
                    mv = GetMenu(cacheMenuKey);
                    break;
                case DisplayPage.SideBarMenu: // ENT side bar Menu
                    string sideBarCacheMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.SideBarSuffix + suffix;
                    mv = GetMenu(sideBarCacheMenuKey);
                    break;
                case DisplayPage.MainIrpMenu: // IRP top Menu
                    string irpCacheMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IrpSuffix + suffix;
                    mv = GetMenu(irpCacheMenuKey);
                    break;
                case DisplayPage.MainIftaMenu: // IFTA top Menu
                    string iftaCacheMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IftaSuffix + suffix;
                    mv = GetMenu(iftaCacheMenuKey);
                    break;
                // These four pages all treat the request as a menu pick read from the query
                // string.
                case DisplayPage.PROCESS_REQUEST: // BasePageController's menu picks (item, tabId)
                case DisplayPage.ProcessRequest: // BasePublicController.Quit's return (currentView, no item: the home page)
                case DisplayPage.MPFDisplayPage2: // ServiceUtil's menu finder
                case DisplayPage.MainMenuIftaOrIrpOrEnt: // New approach to deal with locating Menu tabs for both ifta and irp from one spot.
                    mv = HandleEntMenuItem();
                    break;
                // The first page after sign-in: LoginController sends LEFT_MENU (menuId, tabId), the
                // disclaimer's Agree sends Enterprise (param1, param2), each with the first side-bar item.
                case DisplayPage.LEFT_MENU:
                case DisplayPage.Enterprise:
                    // LEFT_MENU reads menuId and tabId, Enterprise reads param1 and param2; after
                    // that both are handled the same way.
                    mv = HandleLandingMenuItem(displayPage == DisplayPage.LEFT_MENU ? "menuId" : "param1", displayPage == DisplayPage.LEFT_MENU ? "tabId" : "param2");
                    break;
                // The short-cut page and any page not listed return null, so the caller gets no
                // result to render.
                case DisplayPage.SideBarShortCutMenu: // side bar short cut
                    mv = null;
                    break;
                default:
                    mv = null;
                        break;
            }
            return mv;
        }
        /// <summary>
        /// Handles a menu pick. The query-string values first adjust webContext, then the item
        /// decides the result: no item means the home page, a blank item leaves the result null,
        /// SIGN OFF logs off, and any other item is encrypted and opened through redirectToPage for
        /// the chosen application type.
        /// </summary>
        private ActionResult HandleEntMenuItem()
        {
            ActionResult mv = null;
            // Falls back to ENT when the query string has no appType.
            string appType = "ENT";
            // A pick from the menu finder popup carries isPopupFromMenuFinder=Y (in any case) and
            // leaves the default tab unchanged.
            if (StringUtil.isNotBlank(Constants.AppUtil.getQueryStringValue("tabId")) && !StringUtil.equalsIgnoreCase(Constants.AppUtil.getQueryStringValue("isPopupFromMenuFinder"), "Y"))
            {
                webContext.DefaultTabId = Constants.AppUtil.getQueryStringValue("tabId");
            }
            if (StringUtil.isNotBlank(Constants.AppUtil.getQueryStringValue("activeSideMenu")))
            {
                webContext.ActiveSideMenu = Constants.AppUtil.getQueryStringValue("activeSideMenu");
            }
            if (StringUtil.isNotBlank(Constants.AppUtil.getQueryStringValue("appType")))
            {
                appType = Constants.AppUtil.getQueryStringValue("appType");
            }
            // A missing item (null) goes to the home page, but an item that is present and blank
            // skips both branches and returns null.
            if (Constants.AppUtil.getQueryStringValue("item") != null)
            {
                string selectedMenuItem = Constants.AppUtil.getQueryStringValue("item");
                if (StringUtil.isNotBlank(selectedMenuItem))
                {
                    switch (selectedMenuItem)
                    {
                        case "SIGN OFF":
                            // With one session per user allowed, the stored session row is deleted
                            // only when its GUID matches this session's, so signing off here
                            // leaves the record of another session of the same user.
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowSingleSessionForUser, "Y"))
                            {
                                MvUserSessionDto mvUserSessionDto = _mvUserSessionQueryService.getMvUserSessionDto(webContext.UserId);
                                if (mvUserSessionDto != null && StringUtil.equalsIgnoreCase(mvUserSessionDto.SessnGuid, webContext.SessionGUID))
                                {
                                    _mvUserSessionCommandService.deleteMvUserSessionDto(webContext.UserId);
                                    webContext.SessionGUIDStored = false;
                                }
                            }
                            // When supplement locking is on, the user's session activity is
                            // updated by user id; this is skipped for a blank user id.
                            if (Constants.isSupplementlockingAllowed)
                            {
                                if (StringUtil.isNotBlank(webContext.UserId))
                                {
                                    _mcsSessionActivityCommandService.updateSessionActivityToDeleteByUser(webContext.UserId);
                                }
                            }

                            // TempData carries the sign-off flag to the next request and sets the
                            // login-page culture to null.
                            TempData["SignOffEvent"] = "Y";
                            TempData["UserCultureOnLoginpage"] = null;
                            // Returns at once, so sign-off never reaches the redirect below.
                            return _BasePageController.logOffApplication(webContext.ToSessionContext());
                        
                        // The terminal operations only set a payload on webContext and then break,
                        // so the item is still opened through redirectToPage like any other pick.
                        case "^STATUS CHECK": 
                            webContext.ScriptToOpenActiveXForCredential = GetTerminalPayload("StatusCheck");
                            break;
                        case "^CLOSE BATCH":
                            webContext.ScriptToOpenActiveXForCredential = GetTerminalPayload("CloseBatch");
                            break;
                        case "^REPRINT RECEIPT":
                            webContext.ScriptToOpenActiveXForCredential = GetTerminalPayload("ReprintReceipt");
                            break;
                    }
                    // Every non-blank item except SIGN OFF ends here, with the item encrypted and
                    // false as the third argument.
                    mv = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted(selectedMenuItem), appType, false);
                }
            }
            else
            {
                mv = RedirectToAction("ProcessRequest", "General", new
                {
                    displayPage = DisplayPage.Home
                });
            }
            return mv;
        }

        /// <summary>
        /// Opens the menu item (its function name) the sign-in hands on, on its tab, as a pick from the
        /// menu does; with no item, the home page.
        /// </summary>
        private ActionResult HandleLandingMenuItem(string itemKey, string tabKey)
        {
            string menuItem = Constants.AppUtil.getQueryStringValue(itemKey);
            string tabId = Constants.AppUtil.getQueryStringValue(tabKey);
            // The tab is stored before the item is checked, so even the home-page redirect keeps
            // the tab from sign-in.
            if (StringUtil.isNotBlank(tabId))
            {
                webContext.DefaultTabId = tabId;
            }
            if (StringUtil.isBlank(menuItem))
            {
                return RedirectToAction("ProcessRequest", "General", new { displayPage = DisplayPage.Home });
            }
            // Unlike HandleEntMenuItem, the application type here is always ENT and no appType or
            // activeSideMenu is read.
            return _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted(menuItem), "ENT", false);
        }

        /// <summary>
        /// Builds the side-bar view model from the cached menu list for cacheMenuKey and from the
        /// current office. The office's location, business day and cash drawer set the header
        /// values and update webContext. The menu list is then split into side-bar and profile
        /// menus.
        /// </summary>
        public ActionResult GetMenu(string cacheMenuKey)
        {
            List<MenuListVo> lstMenu = _CacheManager.GetData<List<MenuListVo>>(cacheMenuKey);

            CdLocationDto cdLoc = null;
            IList<MvBusinessDayDto> lstMvBusDt = new List<MvBusinessDayDto>();
            // Office data is looked up only when webContext has an office id; without one the view
            // shows neither the office name nor the business day.
            if (StringUtil.isNotBlank(webContext.OfficeId))
            {
                cdLoc = _CdLocationQueryService.getCdLocationDto(webContext.OfficeId);
                if (cdLoc == null)
                {
                    // An office id with no location row, or a null business-day list, stops the
                    // request with an exception instead of rendering the menu.
                    throw new Exception("cdLoc[" + webContext.OfficeId + "]not found.");
                }
                string[] mvBusDtStatArray = { "O", "P" };
                // Searches from DateTime.MinValue for business days in status O or P; only the
                // first returned entry is used below.
                lstMvBusDt = _businessDayQueryService.fetchBusinessDay(webContext.OfficeId, DateTime.MinValue, mvBusDtStatArray);
                if (lstMvBusDt == null)
                {
                    throw new Exception("Businsess Day not found for cdLoc[" + webContext.OfficeId + "].");
                }
            }
            SidebarVM viewModel = new SidebarVM();
            if (cdLoc != null)
            {
                viewModel.OfficeName = cdLoc.LocName.Trim();
                // An empty list is allowed: the business day is hidden and webContext.BusinessDate
                // is reset to DateTime.MinValue.
                if (lstMvBusDt.Count > 0)
                {
                    webContext.BusinessDate = lstMvBusDt[0].BusDt;
                    // Looks up the user's cash drawers at this office in status O. The first one's
                    // business date is shown; with none, the date is hidden and reset to
                    // DateTime.MinValue.
                    IList<MvCashDrDto> lstMvCshDr = _cashDrawerQueryService.searchByUserIdLocIdBusDtStatus(webContext.UserId, DateTime.MinValue, webContext.OfficeId, "O");
                    if (lstMvCshDr.Count > 0)
                    {
                        webContext.CashDrawerDtByUserNLoc = lstMvCshDr[0].BusDt;
                        viewModel.ShowCashDrawerDt = true;
                        viewModel.CashDrawerDate = StringUtil.DateToString(webContext.CashDrawerDtByUserNLoc);
                    }
                    else
                    {
                        viewModel.ShowCashDrawerDt = false;
                        webContext.CashDrawerDtByUserNLoc = DateTime.MinValue;
                    }
                    viewModel.ShowBusinessDay = true;
                    viewModel.BusinessDay = StringUtil.DateToString(lstMvBusDt[0].BusDt);
                    // Keeps the formatted business day on webContext as well as in the view model.
                    webContext.SidebarMenuBusinessDate = viewModel.BusinessDay;
                }
                else
                {
                    viewModel.ShowBusinessDay = false;
                    webContext.BusinessDate = DateTime.MinValue;
                }

            }
            viewModel.SidebarMenu = new GenMenus();
            // A null or empty cached list leaves the view with the empty GenMenus set above.
            if (lstMenu != null && lstMenu.Count > 0)
            {
                // Passes the default tab and the user's culture to the menu builder.
                viewModel.SidebarMenu = Constants.AppUtil.getGenMenuFromMenuListVo(lstMenu, true, webContext.DefaultTabId, webContext.UserCulture);
                if (viewModel.SidebarMenu != null && viewModel.SidebarMenu.Menus != null)
                {
                    viewModel.ProfileMenu = new GenMenus();
                    // Entries whose Text is SIDEBAR_TABS move to ProfileMenu and the rest stay,
                    // e.g. menus A, SIDEBAR_TABS, B give ProfileMenu [SIDEBAR_TABS] and
                    // SidebarMenu [A, B].
                    viewModel.ProfileMenu.Menus = viewModel.SidebarMenu.Menus.Where(a => a.Text == "SIDEBAR_TABS").ToList();
                    viewModel.SidebarMenu.Menus = viewModel.SidebarMenu.Menus.Where(a => a.Text != "SIDEBAR_TABS").ToList();
                }
            }
            // The port location is looked up only when BaseJuris equals ID (ignoring case) and a
            // permit issue location is set; a code with no table row gives an empty string.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.isNotBlank(webContext.PermitIssueLocation))
            {
                CodeTableDto codeTable = _CodeTableQueryService.getCodeTableDtoByCode("PMTLOC", webContext.PermitIssueLocation);
                viewModel.PortLocation = codeTable != null ? codeTable.getTableE() : string.Empty;
            }
            return PartialView("~/Views/Shared/PartialView/_SideBarMenu.cshtml", viewModel);
        }

        /// <summary>
        /// Builds a JSON text with ApplicationType pospaid and the given Operation. Its RequestArgs
        /// is a second JSON text, escaped inside a string, holding the session's language
        /// preference and webContext.UserId. For example, StatusCheck yields Operation
        /// "StatusCheck".
        /// </summary>
        private string GetTerminalPayload(string operation)
        {
            var langPref = _HttpContextAccessor.HttpContext.Session.GetSessionContext().UserLanguagePref;
            return "{\r\n  \"ApplicationType\": \"pospaid\",\r\n  \"Operation\": \"" + operation + "\",\r\n  \"RequestArgs\": \"{\\r\\n \\\"LangPref\\\": \\\"" + langPref + "\\\",\\r\\n  \\\"MainFrameUserId\\\": \\\"" + webContext.UserId + "\\\"\\r\\n}\"\r\n}";
        }

        private static AppLogger logger = new AppLogger(typeof(PVMenuController));
       
    }
}
