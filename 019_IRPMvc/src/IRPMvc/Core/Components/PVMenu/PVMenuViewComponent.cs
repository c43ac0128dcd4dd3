/*
 * Renders the site's menu partial views (entity, IRP, side bar and header-right menus) from a menu
 * cache, and renders the footer with an empty model. Invoke turns the requested display page into
 * a cache key made of the menu pattern, a section suffix and the user's role and language, then
 * hands it to GetMenu. GetMenu fills the cache from the user query service on a miss, builds a
 * SidebarVM from office, business-date, cash-drawer and menu data, and records the active side
 * menu in the session context. The session context is read once in the constructor and shared by
 * all methods. createMenu turns an XElement tree into nested HTML lists.
 */
using IRPMvc.Core.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;

using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;

using IRPServiceLayer.Standard.Service.IQuery;

using Microsoft.AspNetCore.Http;

using Microsoft.AspNetCore.Mvc;


using Utility.Core.MVC;
using Utility.Core.Util;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models;
using Utility.Core.Interface;
using Utility.Standard.Interface;
using Microsoft.AspNetCore.Mvc.ViewComponents;
using Utility.Core;

namespace IRPMvc.Core.Components.PVMenu
{
    public class PVMenuViewComponent : ViewComponent
    {
        private readonly PageControllerForIRP _pageControllerForIRP;
        private readonly ServiceUtil _serviceUtil;
        private readonly BasePageController _basePageController;
        private readonly IMcsSessionActivityCommandService _iMcsSessionActivityCommandService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly ICdLocationQueryService _iCdLocationQueryService;
        private readonly IMvUserSessionCommandService _iMvUserSessionCommandService;
        private readonly IMvUserSessionQueryService _iMvUserSessionQueryService;
        private readonly IHttpContextAccessor _HttpContextAccessor;
        /// <summary>
        /// Session context read once at construction; GetMenu writes ActiveSideMenu back into this
        /// same object.
        /// </summary>
        private readonly WebSessionContext webContext;
        private readonly ICacheManager _CacheManager;
        private readonly IUserQueryService _UserQueryService;
        /// <summary>
        /// Matches the framework's view component name, which is the class name without the
        /// "ViewComponent" suffix.
        /// </summary>
        public static string ComponentName { get { return "PVMenu"; } }
        private static AppLogger logger = new AppLogger(typeof(PVMenuViewComponent));
        private AppErrors errors = new AppErrors();

        public PVMenuViewComponent(PageControllerForIRP pageControllerForIRP, BasePageController basePageController, ServiceUtil serviceUtil, IMcsSessionActivityCommandService iMcsSessionActivityCommandService, ICdLocationQueryService iCdLocationQueryService,
            ICodeTableQueryService iCodeTableQueryService, IMvUserSessionCommandService iMvUserSessionCommandService, IMvUserSessionQueryService iMvUserSessionQueryService, IHttpContextAccessor httpContextAccessor, ICacheManager cacheManager, IUserQueryService userQueryService) {
            _iCdLocationQueryService = iCdLocationQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _basePageController = basePageController;
            _serviceUtil = serviceUtil;
            _pageControllerForIRP = pageControllerForIRP;
            _iMcsSessionActivityCommandService = iMcsSessionActivityCommandService;
            _iMvUserSessionCommandService = iMvUserSessionCommandService;
            _iMvUserSessionQueryService = iMvUserSessionQueryService;
            _HttpContextAccessor = httpContextAccessor;
            // Needs a live HttpContext with session; with no current request the constructor
            // throws a NullReferenceException.
            webContext = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
            _CacheManager = cacheManager;
            _UserQueryService = userQueryService;
        }

        public IViewComponentResult Invoke(ControllerConstants.DisplayPage displayPage)
        {
            //--[START]---get Language to bind localisation specific cache menu----------
            string langPreferece = Constants.Underscore + webContext.Role + Constants.Underscore + webContext.UserLanguagePref;
            //--[END]---get Language to bind localisation specific cache menu----------


            IViewComponentResult result = null;
            // Cases that only break leave result null, so the component returns null for those
            // pages.
            switch (displayPage)
            {

                case ControllerConstants.DisplayPage.Header:
                    break;
                case ControllerConstants.DisplayPage.Footer:
                    break;

                case ControllerConstants.DisplayPage.EntMenu:
                    // Key = menu pattern + section suffix + role/language part; GetMenu looks up
                    // exactly this key.
                    var cacheMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.EntSuffix + langPreferece;
                    result = GetMenu(cacheMenuKey, false);
                    break;

                case ControllerConstants.DisplayPage.IrpMenu:
                    var cacheMenuKeyIrp = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IrpSuffix + langPreferece;
                    result = GetMenu(cacheMenuKeyIrp, false);
                    break;

                case ControllerConstants.DisplayPage.BtmMenu:
                    break;
                case ControllerConstants.DisplayPage.AdminMenu:
                    break;
                case ControllerConstants.DisplayPage.LawEnfMenu:
                    break;
                case ControllerConstants.DisplayPage.ArtpMenu:
                    break;
                //Side Menu
                case ControllerConstants.DisplayPage.SideMenuPartialView:
                    var cacheMenuKeySideMenu = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.SideBarSuffix + langPreferece;
                    result = GetMenu(cacheMenuKeySideMenu, false);
                    break;

                //Header right menu
                case ControllerConstants.DisplayPage.HeaderRight:
                    var cacheMenuKeyHeaderRight = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.HeaderRightSuffix + langPreferece;
                    // HeaderRight is the only case that passes true, which makes GetMenu render
                    // _Header.cshtml instead of _SideBarMenu.cshtml.
                    result = GetMenu(cacheMenuKeyHeaderRight, true);
                    break;

                case ControllerConstants.DisplayPage.FooterRight:
                    var cacheMenuKeyFooterRight = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.FooterRightSuffix + langPreferece;
                    SidebarVM sidebarVMFooterRight = new SidebarVM();
                    // The footer is rendered with a new, empty SidebarVM; no menu is loaded and
                    // GetMenu is not called.
                    ViewViewComponentResult footerView = View("~/Views/Shared/PartialView/_Footer.cshtml", sidebarVMFooterRight);
                    result = footerView;
                    result = footerView;
                    break;
                case ControllerConstants.DisplayPage.AdminEntMenu:
                    break;
      
            }
            return result;
        }

        /// <summary>
        /// Loads the menu list for the key, builds a SidebarVM with office, date and menu data,
        /// sets the active menu in the session, and renders the header or side bar partial
        /// depending on isHeader.
        /// </summary>
        public IViewComponentResult GetMenu(string cacheMenuKey, bool isHeader)
        {
            IViewComponentResult result = null;
            // On a cache miss all application menus for the session are fetched and cached in one
            // go. The list is then read again from the cache rather than taken from items, so the
            // key must match one that cacheMenus stores, or menus stays null.
            if(_CacheManager.GetData<List<MenuListVo>>(cacheMenuKey) == null)
            {
                bool isDisableEvents = false;
                List<Tuple<string, List<MenuListVo>>> items = _UserQueryService.getAllApplicationMenus(webContext.ToSessionContext(), ref isDisableEvents);
                if (items != null)
                    _UserQueryService.cacheMenus(items);
            }
            List<MenuListVo> menus = _CacheManager.GetData<List<MenuListVo>>(cacheMenuKey);

            CdLocationDto cdLocationDto = _iCdLocationQueryService.getCdLocationDto(webContext.OfficeId);
            // A missing office location stops rendering with an exception that carries the
            // OfficeId.
            if (cdLocationDto == null) throw new Exception("cdLoc[" + webContext.OfficeId + "]not found.");

            SidebarVM sidebarVM = new SidebarVM();

            if (cdLocationDto != null)
            {
                sidebarVM.OfficeName = cdLocationDto.LocName.Trim();

                // DateTime.MinValue marks an unset business date; both the business day and the
                // cash-drawer date are then hidden. The cash-drawer date is only checked once a
                // business date exists.
                if(webContext.BusinessDate == DateTime.MinValue)
                {
                    sidebarVM.ShowBusinessDay = false;
                    sidebarVM.ShowCashDrawerDt = false;
                }
                else
                {
                    sidebarVM.ShowBusinessDay = true;
                    sidebarVM.BusinessDay = webContext.SidebarMenuBusinessDate;

                    if (webContext.CashDrawerDtByUserNLoc == DateTime.MinValue)
                        sidebarVM.ShowCashDrawerDt = false;
                    else
                    {
                        sidebarVM.ShowCashDrawerDt = true;
                        sidebarVM.CashDrawerDate = StringUtil.DateToString(webContext.CashDrawerDtByUserNLoc);
                    }
                }
            }

            // Turns the flat menu list into a GenMenus tree, using the default tab and the user
            // culture.
            sidebarVM.SidebarMenu = Constants.AppUtil.getGenMenuFromMenuListVo(menus, true, webContext.DefaultTabId, webContext.UserCulture);
            sidebarVM.ProfileMenu = new GenMenus();
            // Entries whose Text is "SIDEBAR_TABS" are copied to ProfileMenu before the next line
            // drops them from SidebarMenu, so this order must be kept.
            sidebarVM.ProfileMenu.Menus = sidebarVM.SidebarMenu.Menus.Where(a => a.Text == "SIDEBAR_TABS").ToList();
            sidebarVM.SidebarMenu.Menus = sidebarVM.SidebarMenu.Menus.Where(a => a.Text != "SIDEBAR_TABS").ToList();

            // The port location is filled only when the base jurisdiction setting equals "ID"
            // (case-insensitive) and a permit issue location exists. It is looked up in the
            // "PMTLOC" code table and is empty when no row is found.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.isNotBlank(webContext.PermitIssueLocation))
            {
                CodeTableDto codeTableDto = _iCodeTableQueryService.getCodeTableDtoByCode("PMTLOC", webContext.PermitIssueLocation);
                sidebarVM.PortLocation = codeTableDto != null ? codeTableDto.getTableE() : string.Empty;
            }


            string activeMenuName = string.Empty;
            // Active menu is the top-level entry whose TabId is DefaultTabId, else the parent
            // holding a child with it; if neither exists (SIDEBAR_TABS entries are already gone)
            // it stays empty.
            if (StringUtil.isNotBlank(webContext.DefaultTabId))
            {
                IEnumerable<Utility.Standard.Vo.Enterprise.GenMenus.Menu> sideBarMenu = sidebarVM.SidebarMenu.Menus.Where(a => a.TabId == webContext.DefaultTabId);
                if (sideBarMenu == null || sideBarMenu.Count() == 0)
                {
                    // If DefaultTabId T5 is not a top-level tab but is a child of the entry
                    // "Fees", the active menu name becomes "Fees".
                    activeMenuName = sidebarVM.SidebarMenu.Menus.FirstOrDefault(a => a.MenuItems != null && a.MenuItems.Any(b => b.TabId == webContext.DefaultTabId))?.Text ?? string.Empty;
                }
                else
                {
                    activeMenuName = sideBarMenu.First().Text;
                }
            }
            // Written even when empty, so a value left over from an earlier request is cleared.
            webContext.ActiveSideMenu = activeMenuName;

            if (isHeader)
                result = View("~/Views/Shared/PartialView/_Header.cshtml", sidebarVM);
            else
                result = View("~/Views/Shared/PartialView/_SideBarMenu.cshtml", sidebarVM);

            return result;
        }

        //menu list XElement to string
        private string createMenu(XElement root, string NodeName, bool AppendRootDiv, ref int totalLoop)
        {
            StringBuilder menuHtml = new StringBuilder();
            if (root.Elements(NodeName).Count() > 0)
            {
                if (AppendRootDiv == true)
                {
                    menuHtml.Append("<div>");
                }

                menuHtml.Append("<ul>");
                string strText; string strTarget;
                string strClick = string.Empty;
                foreach (var item in root.Elements(NodeName))
                {
                    // An element without a Text or Target attribute throws a
                    // NullReferenceException here.
                    strText = item.Attribute("Text").Value;
                    strTarget = item.Attribute("Target").Value;
                    //for popup
                    if (strTarget.Contains("~"))
                    {
                        strClick = "onClick = \"return openPopup(event,this);\"";
                    }
                    else
                    {
                        strClick = string.Empty;
                    }
                    menuHtml.Append("<li>");
                    if (totalLoop == 0 || item.Elements(NodeName).Count() > 0)
                    {
                        menuHtml.Append("<a  class='parent ui-widget-header" + (item.Elements(NodeName).Count() > 0 ? " ui-widget-header-pointer" : "")
                            + "' target='_self' " +
                            (StringUtil.isNotBlank(strTarget) ? "href=\"" + Url.Action("ProcessRequest", PVMenuController.ControllerName,
                            new { displayPageCode = ControllerConstants.DisplayPage.WebPage.ToString(), inTarget = strTarget, sessionGuid = webContext.SessionGUID }) + "\"" : "")
                            + " title='" + strText + "'" + strClick + ">");
                    }
                    else
                    {
                        menuHtml.Append("<a  class='child' target='_self' href='" + Url.Action("ProcessRequest", PVMenuController.ControllerName,
                             new { displayPageCode = ControllerConstants.DisplayPage.WebPage.ToString(), inTarget = strTarget, sessionGuid = webContext.SessionGUID }) + "' title='" + strText + "'" + strClick + ">");
                    }
                    menuHtml.Append("<span>" + strText + "</span>");
                    menuHtml.Append("</a>");
                    //for managing next level of bullets of the menu
                    totalLoop = totalLoop + 1;
                    string NodeVal = createMenu(item, NodeName, true, ref totalLoop);
                    totalLoop = totalLoop - 1;
                    menuHtml.Append(NodeVal);
                    menuHtml.Append("</li>");
                }
                menuHtml.Append("</ul>");

                if (AppendRootDiv == true)
                {
                    menuHtml.Append("</div>");
                }

            }
            return menuHtml.ToString();
        }
    }
}
