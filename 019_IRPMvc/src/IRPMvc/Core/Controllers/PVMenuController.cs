/*
 * Serves the menu requests for the application shell. ProcessRequest dispatches on the display
 * page. Three cases build a cache key from a menu pattern, a menu-kind suffix, and the user's role
 * and language, then call GetMenu to render the sidebar partial. The menu-item cases go to
 * HandleEntMenuItem, which copies query-string values into webContext and then either signs the
 * user off or redirects to the chosen page. All other cases return null. GetMenu fills the menu
 * cache on a miss and builds a SidebarVM from the cached menus, the office record and the session
 * dates. createMenu renders an XML menu tree as nested ul/li HTML.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core.Models;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Configuration.UserSecrets;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Most of its state is the injected services; per-user data such as role, tab and session GUID
    /// is read from and written to the inherited webContext.
    /// </summary>
    public class PVMenuController : BaseController
    {
        private readonly PageControllerForIRP _pageControllerForIRP;
        private readonly ServiceUtil _serviceUtil; 
        private readonly BasePageController _basePageController;
        private readonly IMcsSessionActivityCommandService _iMcsSessionActivityCommandService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly ICdLocationQueryService _iCdLocationQueryService;
        private readonly IMvUserSessionCommandService _iMvUserSessionCommandService;
        private readonly IMvUserSessionQueryService _iMvUserSessionQueryService;
        private readonly ICacheManager _CacheManager;
        private readonly IUserQueryService _UserQueryService;

        private AppErrors errors = new AppErrors();

        private static AppLogger logger = new AppLogger(typeof(PVMenuController));

        public PVMenuController(PageControllerForIRP pageControllerForIRP, BasePageController basePageController, ServiceUtil serviceUtil, IMcsSessionActivityCommandService iMcsSessionActivityCommandService, ICdLocationQueryService iCdLocationQueryService, ICodeTableQueryService iCodeTableQueryService, IMvUserSessionCommandService iMvUserSessionCommandService, IMvUserSessionQueryService iMvUserSessionQueryService, ICacheManager cacheManager,IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, Utility.Standard.Interface.IAppUtil appUtil, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment, IUserQueryService userQueryService) : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _iCdLocationQueryService = iCdLocationQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _basePageController = basePageController;
            _serviceUtil = serviceUtil;
            _pageControllerForIRP = pageControllerForIRP;
            _iMcsSessionActivityCommandService = iMcsSessionActivityCommandService;
            _iMvUserSessionCommandService = iMvUserSessionCommandService;
            _iMvUserSessionQueryService = iMvUserSessionQueryService;
            _CacheManager = cacheManager;
            _UserQueryService = userQueryService;
        }

        /// <summary>
        /// Same controller segment that createMenu's generated links target through Url.Action.
        /// </summary>
        public static string ControllerName
        {
            get
            {
                return "PVMenu";
            }

        }

        
        public override ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // The role and language are appended to every menu cache key, each preceded by
            // Constants.Underscore, so users with a different role or language preference get
            // separate cached menu lists.
            string suffix = Constants.Underscore + webContext.Role + Constants.Underscore + webContext.UserLanguagePref;
            ActionResult theResult = null;
            // Only the three menu cases and the three menu-item cases assign theResult; every
            // other display page, including default, returns null.
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.DISPLAY_KEY_LOOKUP:
                    break;
                case ControllerConstants.DisplayPage.VIEW_REDIRECT_PAGE:
                    break;
                case ControllerConstants.DisplayPage.HANDLE_MENU_ENT:
                    // The ENT, IRP and sidebar cases differ only in the middle suffix of the key,
                    // so all three render through the same GetMenu and sidebar partial.
                    string cacheEntMenukey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.EntSuffix + suffix;
                    theResult = GetMenu(cacheEntMenukey);
                    break;
                case ControllerConstants.DisplayPage.PROCESS_REQUEST: // BasePageController's menu picks (item, tabId)
                case ControllerConstants.DisplayPage.MPFDisplayPage2: // ServiceUtil's menu finder
                case ControllerConstants.DisplayPage.HANDLE_ENT_MENU_ITEM:
                    theResult = HandleEntMenuItem(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.HandleIRPMenu:
                    string cacheIRPMenukey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IrpSuffix + suffix;
                    theResult = GetMenu(cacheIRPMenukey);
                    break;
                case ControllerConstants.DisplayPage.BACKUP_RESTORE:
                    break;
                case ControllerConstants.DisplayPage.IMPORT_EXPORT_DATA_VIEW:
                    break;
                case ControllerConstants.DisplayPage.USER_SETTING_AND_LOOKUP_VIEW:
                    break;
                case ControllerConstants.DisplayPage.HANDLE_PAGE_HEADER:
                    string cacheKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.SideBarSuffix + suffix;
                    theResult = GetMenu(cacheKey);
                    break;
                case ControllerConstants.DisplayPage.GENERATE_PRINTABLE_QR_CODE:
                    break;
                case ControllerConstants.DisplayPage.APP_TABS_VIEW:
                    break;
                default:
                    break;
            }
                       
            return theResult;
        }                

        private ActionResult HandleEntMenuItem(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            ActionResult theResult = null;
            string appType = "IRP";
            // The if branch is left empty on purpose: tabId is stored as the default tab only when
            // it is present and the request is not a popup opened from the menu finder.
            if ((!StringUtil.isNotBlank(Constants.AppUtil.getQueryStringValue("tabId"))) || StringUtil.equalsIgnoreCase(Constants.AppUtil.getQueryStringValue("isPopupFromMenuFinder"), "Y"))
            {
            }
            else
            {
                webContext.DefaultTabId = Constants.AppUtil.getQueryStringValue("tabId");
            }

            // activeSideMenu and appType are only overwritten when supplied; otherwise the
            // existing ActiveSideMenu is kept and appType stays "IRP".
            if (StringUtil.isNotBlank(Constants.AppUtil.getQueryStringValue("activeSideMenu")))
            {
                webContext.ActiveSideMenu = Constants.AppUtil.getQueryStringValue("activeSideMenu");
            }

            if (StringUtil.isNotBlank(Constants.AppUtil.getQueryStringValue("appType")))
            {
                appType = Constants.AppUtil.getQueryStringValue("appType");
            }
            // A missing item parameter falls through to the redirect to the General controller. A
            // present but blank item skips the switch and is still passed to redirectToPage.
            if (null != Constants.AppUtil.getQueryStringValue("item"))
            {
                string stringEnt = Constants.AppUtil.getQueryStringValue("item").ToString();
                if (StringUtil.isNotBlank(stringEnt))
                {
                    // "SIGN OFF" is the only special value. Every other item value leaves the
                    // switch and is redirected at the end of the method.
                    switch (stringEnt)
                    {
                        case "SIGN OFF":
                            
                            // When single-session mode is on, the stored user session record is
                            // deleted only if its GUID matches this session's GUID. A sign-off
                            // from a session with a different GUID leaves the stored record in
                            // place.
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowSingleSessionForUser, "Y"))
                            {
                                var mvUserSessionDto = _iMvUserSessionQueryService.getMvUserSessionDto(webContext.UserId);
                                if (mvUserSessionDto != null && StringUtil.equalsIgnoreCase(mvUserSessionDto.SessnGuid, webContext.SessionGUID))
                                {
                                    _iMvUserSessionCommandService.deleteMvUserSessionDto(webContext.UserId);
                                    webContext.SessionGUIDStored = false;
                                }
                            }
                            // Session-activity rows for the user are marked for deletion only when
                            // supplement locking is enabled and a user id is known.
                            if (Constants.isSupplementlockingAllowed == true)
                            {
                                if (StringUtil.isNotBlank(webContext.UserId))
                                {
                                    _iMcsSessionActivityCommandService.updateSessionActivityToDeleteByUser(webContext.UserId);
                                }
                            }
                            // Returning here skips the page redirect below, so a sign-off never
                            // reaches redirectToPage.
                            return _basePageController.logOffApplication(webContext.ToSessionContext());
                    }
                }
                // The raw item value is passed through _serviceUtil.getCelticEncrypted before
                // being handed to the IRP page controller together with the resolved appType.
                theResult = _pageControllerForIRP.redirectToPage(_serviceUtil.getCelticEncrypted(stringEnt), appType, false);
            }
            else
            {
                theResult = RedirectToAction("ProcessRequest", "General", new {displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.DISPLAY_PAGE});
            }
            return theResult;
        }


        #region private methods

        /// <summary>
        /// The key selects which cached menu list (ENT, IRP or sidebar) feeds the sidebar. It
        /// throws when the user's office has no location record.
        /// </summary>
        public ActionResult GetMenu(string cacheMenuKey)
        {
            List<MenuListVo> entMenuListVo;
            // On a cache miss, all application menus are loaded for the session and handed to
            // cacheMenus. The key is then read again, so if it is still absent, entMenuListVo is
            // null when the menu is built.
            if (_CacheManager.GetData<List<MenuListVo>>(cacheMenuKey) == null)
            {
                bool sessionExpired = false;
                var menusTuple = _UserQueryService.getAllApplicationMenus(webContext.ToSessionContext(), ref sessionExpired);
                if (menusTuple != null) {
                    _UserQueryService.cacheMenus( menusTuple);
                }
               
            }
            entMenuListVo = _CacheManager.GetData<List<MenuListVo>>(cacheMenuKey);

            // The office name is required for the sidebar, so a missing location row aborts
            // rendering with an exception that names the office id.
            CdLocationDto cDLocationDto = _iCdLocationQueryService.getCdLocationDto(webContext.OfficeId);
            if(cDLocationDto == null)
            {
                throw new Exception("cdLoc[" + webContext.OfficeId + "]not found.");
            }

            SidebarVM sidebarVM = new SidebarVM();
            
            if (cDLocationDto != null)
            {
                sidebarVM.OfficeName = cDLocationDto.LocName.Trim();
                // DateTime.MinValue means no business date is set. The business day and cash
                // drawer date are then both hidden, and the cash drawer date can only appear
                // alongside a business day.
                if (webContext.BusinessDate == DateTime.MinValue)
                {
                    sidebarVM.ShowBusinessDay = false;
                    sidebarVM.ShowCashDrawerDt = false;
                }
                else
                {
                    sidebarVM.ShowBusinessDay = true;
                    sidebarVM.BusinessDay = webContext.SidebarMenuBusinessDate;
                    if (webContext.CashDrawerDtByUserNLoc == DateTime.MinValue)
                    {
                        sidebarVM.ShowCashDrawerDt = false;
                    }
                    else
                    {
                        sidebarVM.ShowCashDrawerDt = true;                        
                        sidebarVM.CashDrawerDate = StringUtil.DateToString(webContext.CashDrawerDtByUserNLoc); 
                    }
                }
            }




            // The true flag and the default tab id are passed to getGenMenuFromMenuListVo along
            // with the user's culture.
            sidebarVM.SidebarMenu = Constants.AppUtil.getGenMenuFromMenuListVo(entMenuListVo, true,webContext.DefaultTabId, webContext.UserCulture);

            //cloning profile menu from sidebarmenu by slicing
            sidebarVM.ProfileMenu = new GenMenus();
            // Order matters: the profile menu is taken from the full list first, then the sidebar
            // is narrowed. Entries whose Text is "SIDEBAR_TABS" end up only in ProfileMenu and all
            // others only in SidebarMenu.
            sidebarVM.ProfileMenu.Menus = sidebarVM.SidebarMenu.Menus.Where((Func<GenMenus.Menu, bool>)(a => a.Text == "SIDEBAR_TABS")).ToList<GenMenus.Menu>();
            sidebarVM.SidebarMenu.Menus = sidebarVM.SidebarMenu.Menus.Where((Func<GenMenus.Menu, bool>)(a => a.Text != "SIDEBAR_TABS")).ToList<GenMenus.Menu>();

            //populate the port / location information if the base jurisdiction matches and the user is assigned at a port
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.isNotBlank(webContext.PermitIssueLocation))
            {
                //fetch code_table description
                CodeTableDto codeTableDto = _iCodeTableQueryService.getCodeTableDtoByCode("PMTLOC", webContext.PermitIssueLocation);
                // A code not found in the code table yields an empty port location rather than
                // null.
                sidebarVM.PortLocation = codeTableDto != null ? codeTableDto.getTableE() : string.Empty;
            }
            //default activeSideMenu to the default tab id
            string activeSideMenu = string.Empty;
            // The active side menu is the top-level entry whose TabId equals the default tab, or
            // else the parent whose items contain it. If neither matches, it stays empty.
            // With no default tab it stays empty.
            if (StringUtil.isNotBlank(webContext.DefaultTabId))
            {
                // Where never returns null, so in practice the null check below never applies and
                // only the count decides. The query is deferred, so it runs again when First() is
                // called.
                var defaultTab = sidebarVM.SidebarMenu.Menus.Where((Func<GenMenus.Menu, bool>)(a => a.TabId == webContext.DefaultTabId));
                if (defaultTab == null || defaultTab.Count() == 0)
                {
                    //if third level was default, get tabId from parent sidebar.
                    activeSideMenu = sidebarVM.SidebarMenu.Menus.FirstOrDefault((Func<GenMenus.Menu, bool>)(a => a.MenuItems != null && a.MenuItems.Any((Func<GenMenus.MenuItem, bool>)(b => b.TabId == webContext.DefaultTabId))))?.Text ?? string.Empty;
                }
                else
                {
                    // If several top-level entries share the default TabId, the first one's Text
                    // is used.
                    activeSideMenu = defaultTab.First().Text;
                }
            }            
            // Overwrites any ActiveSideMenu stored earlier, including the value copied from the
            // query string, and clears it when no match is found.
            webContext.ActiveSideMenu = activeSideMenu;
            return PartialView("~/Views/Shared/PartialView/_SideBarMenu.cshtml", sidebarVM);
            
        }

        
        /// <summary>
        /// Returns an empty string when root has no NodeName children, so leaf items add nothing
        /// after their anchor. totalLoop is the nesting depth: it is raised before recursing and
        /// restored afterwards. Example: top item A (Target "x") with child B (Target "y~") gives A
        /// a parent anchor with the pointer class and href item=x, then a div-wrapped ul in which
        /// B, at depth 1 with no children, gets a child anchor plus the openPopup onclick.
        /// </summary>
        private string createMenu(XElement root, string NodeName, bool AppendRootDiv, ref int totalLoop)
        {
            StringBuilder sb = new StringBuilder();
            string text, target, innerOnclick;
            if (root.Elements(NodeName).Count<XElement>() > 0)
            {
                if (AppendRootDiv) { sb.Append("<div>"); }

                sb.Append("<ul>");
                innerOnclick = string.Empty;
                foreach (XElement child in root.Elements(NodeName))
                {
                    // A child lacking a Text or Target attribute makes Attribute(...) return null,
                    // and .Value then throws a NullReferenceException.
                    text = child.Attribute("Text").Value;
                    target = child.Attribute("Target").Value;
                    //if the  target includes ~ , append onclick function to open menu href in child window
                    if (target.Contains("~"))
                        innerOnclick = "onClick = \"return openPopup(event,this);\"";
                    else
                        innerOnclick = string.Empty;

                    sb.Append("<li>");
                    // Top-level items and any item that has children get the "parent" header style
                    // and an href only when their target is non-blank. Deeper leaves always get
                    // the "child" style and an href.
                    if (totalLoop == 0 || child.Elements(NodeName).Count() > 0)
                        sb.Append("<a  class='parent ui-widget-header" + (child.Elements(NodeName).Count() > 0 ? " ui-widget-header-pointer" : "") + "' target='_self' " + (StringUtil.isNotBlank(target) ? "href=\"" + Url.Action("ProcessRequest", "PVMenu", new { displayPage = ControllerConstants.DisplayPage.HANDLE_ENT_MENU_ITEM.ToString(), item = target , g = webContext.SessionGUID }) + "\"" : "") + " title='" + text + "'" + innerOnclick + ">");
                    else
                        sb.Append("<a  class='child' target='_self' href='" + Url.Action("ProcessRequest", "PVMenu", new { displayPage = ControllerConstants.DisplayPage.HANDLE_ENT_MENU_ITEM.ToString(), item = target, g = webContext.SessionGUID }) + "' title='" + text + "'" + innerOnclick + ">");
                    
                    sb.Append("<span>" + text + "</span>");
                    sb.Append("</a>");
                    totalLoop = totalLoop + 1;

                    // Recursive calls always wrap their nested list in a div, whatever the caller
                    // passed for AppendRootDiv.
                    string childMenu = createMenu(child, NodeName, true, ref totalLoop);

                    totalLoop = totalLoop - 1;

                    sb.Append(childMenu);
                    sb.Append("</li>");
                }
                sb.Append("</ul>");
                if (AppendRootDiv) { sb.Append("</div>"); }
            }
            return sb.ToString();
        }
        #endregion private methods
    }
}
