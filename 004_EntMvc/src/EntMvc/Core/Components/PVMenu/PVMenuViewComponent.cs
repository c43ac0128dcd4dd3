/*
 * Renders the sidebar, header or footer partial view for the current user from a cached menu list
 * chosen by page, role and language. Invoke builds the cache key and picks the header or footer
 * flag. GetMenu fills the cache on a miss and reads the list back. It also looks up the session
 * office's location, open business day and the user's cash drawer, sets the dates it finds on the
 * WebSessionContext taken from the session, and builds a SidebarVM. The menu tree is split into a
 * profile menu and a sidebar menu, and the flags select the view path.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Interface;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Components.PVMenu
{
    /// <summary>
    /// All fields are set once by the constructor from dependency injection. Per-request state
    /// comes from the HTTP session on each call, not from fields.
    /// </summary>
    public class PVMenuViewComponent : ViewComponent
    {
        private readonly IHttpContextAccessor _HttpContextAccessor;
        private readonly IServiceUtil _ServiceUtil;
        private readonly IMvUserSessionQueryService _MvUserSessionQueryService;
        private readonly IMvUserSessionCommandService _MvUserSessionCommandService;
        private readonly IMcsSessionActivityCommandService _McsSessionActivityCommandService;
        private readonly IBusinessDayQueryService _BusinessDayQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly ICashDrawerQueryService _CashDrawerQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly BasePageController _BasePageController;
        private readonly PageControllerForEnterprise _PageControllerForEnterprise;
        private readonly ICacheManager _CacheManager;
        private readonly IUserQueryService _UserQueryService;

        public PVMenuViewComponent(IHttpContextAccessor httpContextAccessor,
                                    IServiceUtil serviceUtil,
                                    IUserQueryService userQueryService,
                                    IMvUserSessionQueryService mvUserSessionQueryService,
                                    IMvUserSessionCommandService mvUserSessionCommandService,
                                    IMcsSessionActivityCommandService mcsSessionActivityCommandService,
                                    IBusinessDayQueryService businessDayQueryService,
                                    ICdLocationQueryService cdLocationQueryService,
                                    ICashDrawerQueryService cashDrawerQueryService,
                                    ICodeTableQueryService codeTableQueryService,
                                    BasePageController basePageController,
                                    PageControllerForEnterprise pageControllerForEnterprise,
                                    ICacheManager cacheManager
                                    )
        {
            _HttpContextAccessor = httpContextAccessor;
            _ServiceUtil = serviceUtil;
            _MvUserSessionQueryService = mvUserSessionQueryService;
            _MvUserSessionCommandService = mvUserSessionCommandService;
            _McsSessionActivityCommandService = mcsSessionActivityCommandService;
            _BusinessDayQueryService = businessDayQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _CashDrawerQueryService = cashDrawerQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _BasePageController = basePageController;
            _PageControllerForEnterprise = pageControllerForEnterprise;
            _CacheManager = cacheManager;
            _UserQueryService = userQueryService;
        }

        /// <summary>
        /// "PVMenu" is the class name without the ViewComponent suffix, which ASP.NET Core uses as
        /// a view component's default name.
        /// </summary>
        public static string ComponentName
        {
            get { return "PVMenu"; }
        }

        /// <summary>
        /// Maps the page being drawn to a menu cache key and to the isHeader and isFooter flags for
        /// GetMenu. Login and any page not listed return null.
        /// </summary>
        public IViewComponentResult Invoke(ControllerConstants.DisplayPage displayPage)
        {
            WebSessionContext webSessionContext = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
            IViewComponentResult retResult = null;
            // With Role R and language L the suffix is Underscore + R + Underscore + L, so each
            // role and language pair reads its own cached menu list under every pattern below.
            string countryRole = Constants.Underscore + webSessionContext.Role + Constants.Underscore + webSessionContext.UserLanguagePref;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.BaseMaster:
                    string enterpriseMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.EntSuffix + countryRole;
                    // The base master page uses the enterprise menu with neither flag set, so
                    // GetMenu renders the sidebar view.
                    retResult = GetMenu(enterpriseMenuKey, false, false);
                    break;
                case ControllerConstants.DisplayPage.MvSearch:
                    string sidebarMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.SideBarSuffix + countryRole;
                    retResult = GetMenu(sidebarMenuKey, false, false);
                    break;
                case ControllerConstants.DisplayPage.MvSearchRecall:
                    string irpMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IrpSuffix + countryRole;
                    retResult = GetMenu(irpMenuKey, false, false);
                    break;
                case ControllerConstants.DisplayPage.EntIfta:
                    string iftaMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IftaSuffix + countryRole;
                    retResult = GetMenu(iftaMenuKey, false, false);
                    break;
                case ControllerConstants.DisplayPage.Header:
                    string headerMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.HeaderRightSuffix + countryRole;
                    // Only the header case sets isHeader, which selects _Header.cshtml.
                    retResult = GetMenu(headerMenuKey, true, false);
                    break;
                case ControllerConstants.DisplayPage.Footer:
                    string footerMenuKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.FooterRightSuffix + countryRole;
                    // Only the footer case sets isFooter, which selects _Footer.cshtml.
                    retResult = GetMenu(footerMenuKey, false, true);
                    break;
                case ControllerConstants.DisplayPage.Login:
                    retResult = null;
                    break;
                default:
                    retResult = null;
                    break;
            }

            return retResult;
        }

        /// <summary>
        /// Builds one SidebarVM and returns one of three partial views. isHeader is checked before
        /// isFooter, and with neither flag set the sidebar view is used. It throws when the session
        /// has an office id but no location row is found, or when the business day query returns
        /// null.
        /// </summary>
        public IViewComponentResult GetMenu(string cacheMenuKey, bool isHeader, bool isFooter)
        {
            WebSessionContext webSessionContext = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
            List<MenuListVo> menuListVos;
            CdLocationDto cdLocationDto;
            List<MvBusinessDayDto> businessDayDtos;

            // On a cache miss every application menu is loaded and handed to cacheMenus. The key
            // is then read from the cache again instead of being taken from result. If cacheMenus
            // does not store this key, menuListVos stays null and the view gets an empty GenMenus.
            if (_CacheManager.GetData<List<MenuListVo>>(cacheMenuKey) == null)
            {
                // Passed by ref. The value the service leaves in it is not read here.
                bool includeUserDetails = false;
                var result = _UserQueryService.getAllApplicationMenus(webSessionContext.ToSessionContext(), ref includeUserDetails);

                if (result != null)
                {
                    _UserQueryService.cacheMenus(result);
                }
            }

            menuListVos = _CacheManager.GetData<List<MenuListVo>>(cacheMenuKey);

            cdLocationDto = null;
            businessDayDtos = new List<MvBusinessDayDto>();

            // The lookups run only for a non-blank office id. Otherwise cdLocationDto stays null,
            // and the office, business day and cash drawer parts of the model keep their defaults.
            if (StringUtil.isNotBlank(webSessionContext.OfficeId))
            {
                cdLocationDto = _CdLocationQueryService.getCdLocationDto(webSessionContext.OfficeId);
                if (cdLocationDto == null)
                {
                    throw new Exception("cdLoc[" + webSessionContext.OfficeId + "]not found.");
                }

                // These are the two status codes the business day query is filtered on.
                string[] busDaySimpleFilterStatus = { "O", "P" };
                businessDayDtos = _BusinessDayQueryService.fetchBusinessDay(webSessionContext.OfficeId, DateTime.MinValue, busDaySimpleFilterStatus);
                // A null list throws. An empty list is allowed and leads to ShowBusinessDay =
                // false below.
                if (businessDayDtos == null)
                {
                    throw new Exception("Businsess Day not found for cdLoc[" + webSessionContext.OfficeId + "].");
                }
            }

            SidebarVM sidebarVM = new SidebarVM();

            if (cdLocationDto != null)
            {
                sidebarVM.OfficeName = cdLocationDto.LocName.Trim();

                // Only the first returned business day is used, so the order the query returns
                // decides which date is shown and stored.
                if (businessDayDtos.Count > 0)
                {
                    webSessionContext.BusinessDate = businessDayDtos[0].BusDt;


                    // Searches the user's cash drawers at this office with status "O". The first
                    // result's date goes onto the session and into the sidebar.
                    var cashDrawers = _CashDrawerQueryService.searchByUserIdLocIdBusDtStatus(webSessionContext.UserId, DateTime.MinValue, webSessionContext.OfficeId, "O");
                    if (cashDrawers.Count > 0)
                    {
                        webSessionContext.CashDrawerDtByUserNLoc = cashDrawers[0].BusDt;
                        sidebarVM.ShowCashDrawerDt = true;
                        sidebarVM.CashDrawerDate = StringUtil.DateToString(webSessionContext.CashDrawerDtByUserNLoc);
                    }
                    else
                    {
                        sidebarVM.ShowCashDrawerDt = false;
                        // When there is no drawer, the session date is reset to DateTime.MinValue
                        // so a date from an earlier request does not remain.
                        webSessionContext.CashDrawerDtByUserNLoc = DateTime.MinValue;
                    }

                    sidebarVM.ShowBusinessDay = true;
                    sidebarVM.BusinessDay = StringUtil.DateToString(businessDayDtos[0].BusDt);
                    // The same formatted string shown in the sidebar is also kept on the session.
                    webSessionContext.SidebarMenuBusinessDate = sidebarVM.BusinessDay;
                }
                else
                {
                    sidebarVM.ShowBusinessDay = false;
                    // When no business day is found, the session business date is reset to
                    // DateTime.MinValue.
                    webSessionContext.BusinessDate = DateTime.MinValue;
                }
            }

            // This default keeps SidebarMenu non-null for the views when no cached menus exist or
            // the list is empty.
            sidebarVM.SidebarMenu = new GenMenus();

            if (StringUtil.IsNotNull(menuListVos) && menuListVos.Count > 0)
            {
                // The conversion result is checked below because either it or its Menus may be
                // null.
                sidebarVM.SidebarMenu = Constants.AppUtil.getGenMenuFromMenuListVo(menuListVos, true, webSessionContext.DefaultTabId, webSessionContext.UserCulture);
                if (sidebarVM.SidebarMenu != null && sidebarVM.SidebarMenu.Menus != null)
                {
                    // Top-level entries whose Text is "SIDEBAR_TABS" move to ProfileMenu and all
                    // others stay in SidebarMenu, so each entry ends up in exactly one list.
                    // ProfileMenu is assigned only here, so it stays null when no menus were
                    // built.
                    sidebarVM.ProfileMenu = new GenMenus();
                    sidebarVM.ProfileMenu.Menus = sidebarVM.SidebarMenu.Menus.Where(a => a.Text == "SIDEBAR_TABS").ToList();
                    sidebarVM.SidebarMenu.Menus = sidebarVM.SidebarMenu.Menus.Where(a => a.Text != "SIDEBAR_TABS").ToList();
                }
            }

            // The port location is looked up only when the base jurisdiction setting equals "ID"
            // ignoring case and the session has a permit issue location. A missing code row gives
            // an empty string.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.isNotBlank(webSessionContext.PermitIssueLocation))
            {
                CodeTableDto codeTableDto = _CodeTableQueryService.getCodeTableDtoByCode("PMTLOC", webSessionContext.PermitIssueLocation);
                sidebarVM.PortLocation = codeTableDto != null ? codeTableDto.getTableE() : string.Empty;
            }

            // The three view paths differ only by file. All of them receive the same SidebarVM.
            if (isHeader)
            {
                return View("~/Views/Shared/PartialView/_Header.cshtml", sidebarVM);
            }
            else if (isFooter)
            {
                return View("~/Views/Shared/PartialView/_Footer.cshtml", sidebarVM);
            }
            else
            {
                return View("~/Views/Shared/PartialView/_SideBarMenu.cshtml", sidebarVM);
            }
        }
    }
}
