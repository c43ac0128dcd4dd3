/*
 * Serves the General area: ProcessRequest maps a DisplayPage value to a handler. The handlers
 * build the home dashboard, stream a report file held in the session, send the browser on to a
 * decrypted URL, take in document selections coming back from DMS, or show the disclaimer. Most
 * state moves through webContext, the per-session context from BaseController. Handlers read
 * report paths, messages, markers and menu selections that earlier requests left there, and clear
 * them once used. The other public methods answer calls from the page header: some return a
 * JavaScript call that opens a pop-up, others return JSON for menu search, cart count and profile
 * image, or save a screenshot. Menus are read from the cache under keys built from role and
 * language, and Default rebuilds that cache when the side-bar entry is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using GenServiceLayer.Standard.Interface;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.MVC;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Util;
using System.Web;
using Microsoft.AspNetCore.Hosting;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Utility.Core.Models;
using Utility.Core.Models.General;
using Utility.Core.Models.UserManagement;
using Utility.Core.Util;
using Utility.Core.Interface;
using SessionExtensions = Utility.Core.SessionExtensions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.Data;
using System.IO;
using Utility.Core.Models.DMS;
using System.Collections;
using System.Security.Claims;
using System.Text;
using System.Text.RegularExpressions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using Microsoft.Extensions.Options;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using GenDataLayer.Standard.Dao;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.TagHelpers.Cache;
using EntServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
	/// <summary>
	/// The attribute receives DisplayPage, UnauthorizedPage, ENT and Disclaimer as one
	/// comma-separated string; how it treats those pages is decided inside the attribute.
	/// </summary>
	[SecurityURlCopyValidate("DisplayPage,UnauthorizedPage,ENT,Disclaimer")]
	public class GeneralController : BaseController
	{

		private readonly ServiceUtil _ServiceUtil;

		private readonly IMcsTodaysThoughtsQueryService _mcsTodaysThoughtsQueryService;

		private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;

		private readonly IMcsClientSupportCommandService _mcsClientSupportCommandService;

		private readonly IAlertQueryService _alertQueryService;

		private readonly ICartQueryService _CartQueryService;

		private readonly ICodeTableQueryService _CodeTableQueryService;

		private readonly IMvUserQueryService _MvUserQueryService;

		private readonly IMvUserSecurityQueryService _MvUserSecurityQueryService;

		private readonly ICdLocationQueryService _CdLocationQueryService;

		private readonly PageControllerForEnterprise _PageControllerForEnterprise;

		private readonly Utility.Core.Util.BasePageController _BasePageController;

		private readonly ICoreUtil _CoreUtil;

		private readonly Utility.Standard.Interface.ICacheManager _CacheManager;

		private readonly IBusinessDayQueryService _BusinessDayQueryService;

		private readonly ICashDrawerQueryService _CashDrawerQueryService;

		/// <summary>
		/// Typed helper used only by GetUserProfileImageDetails, where its cSrcForImageTags builds
		/// the image source from an encrypted value and the application base URL.
		/// </summary>
		private readonly HtmlHelper<CreateUserVM> _HtmlHelperCreateUSerVMHelper;

		private readonly IUserQueryService _UserQueryService;

		private readonly CdFunctionDao _cdFunctionDao;

		/// <summary>
		/// Used only by getUrlForLCSTransCalls, for the getCanadianTime value that sets the start
		/// and end of the link's time window.
		/// </summary>
		private readonly Utility.Standard.Interface.IAppUtil appUtil;

		/// <summary>
		/// Together with _cdTabDao this backs the tab check in the header link methods: a missing
		/// tab assignment makes them fall back to the ENTERPRISE/ENT tab.
		/// </summary>
		private readonly MvRoleTabDao _mvRoleTab;

		private readonly CdTabDao _cdTabDao;

		private readonly IConfiguration _configuration;

		/// <summary>
		/// Receives the DMS rejection details and the fatal screenshot errors; both screenshot
		/// methods log here instead of throwing.
		/// </summary>
		private AppLogger logger = new AppLogger(typeof(GeneralController));

		/// <summary>
		/// A second accessor kept apart from the one passed to the base class; only
		/// getUrlForLCSTransCalls uses it, to read the session context straight from the current
		/// HttpContext.
		/// </summary>
		private readonly IHttpContextAccessor httpContextAccessors;

		/// <summary>
		/// The view-rendering services and the first IHttpContextAccessor go to BaseController,
		/// which builds webContext from them. The remaining services are stored for the handlers
		/// below.
		/// </summary>
		public GeneralController(IMcsTodaysThoughtsQueryService mcsTodaysThoughtsQueryService, ServiceUtil serviceUtil, IMcsSessionActivityCommandService mcsSessionActivityCommandService, IMcsClientSupportCommandService mcsClientSupportCommandService, IAlertQueryService alertQueryService, ICartQueryService cartQueryService, ICodeTableQueryService codeTableQueryService, IMvUserQueryService mvUserQueryService, ICdLocationQueryService cdLocationQueryService, IMvUserSecurityQueryService mvUserSecurityQueryService, PageControllerForEnterprise pageControllerForEnterprise, BasePageController basePageController, Utility.Standard.Interface.IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, HtmlHelper<CreateUserVM> htmlHelperCreateUSerVMHelper, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment, Utility.Standard.Interface.ICacheManager cacheManager, IBusinessDayQueryService businessDayQueryService, ICashDrawerQueryService cashDrawerQueryService, IUserQueryService userQueryService, CdFunctionDao cdFunctionDao, IHttpContextAccessor httpContextAccessors, Utility.Standard.Interface.IAppUtil appUtil, MvRoleTabDao mvRoleTab, CdTabDao cdTabDao, IConfiguration configuration)
			: base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
		{
			_CdLocationQueryService = cdLocationQueryService;
			_MvUserSecurityQueryService = mvUserSecurityQueryService;
			_MvUserQueryService = mvUserQueryService;
			_mcsTodaysThoughtsQueryService = mcsTodaysThoughtsQueryService;
			_ServiceUtil = serviceUtil;
			_mcsSessionActivityCommandService = mcsSessionActivityCommandService;
			_mcsClientSupportCommandService = mcsClientSupportCommandService;
			_alertQueryService = alertQueryService;
			_CartQueryService = cartQueryService;
			_CodeTableQueryService = codeTableQueryService;
			_PageControllerForEnterprise = pageControllerForEnterprise;
			_BasePageController = basePageController;
			_CoreUtil = coreUtil;
			_CacheManager = cacheManager;
			_BusinessDayQueryService = businessDayQueryService;
			_CashDrawerQueryService = cashDrawerQueryService;
			_HtmlHelperCreateUSerVMHelper = htmlHelperCreateUSerVMHelper;
			_UserQueryService = userQueryService;
			_cdFunctionDao = cdFunctionDao;
			this.httpContextAccessors = httpContextAccessors;
			this.appUtil = appUtil;
			_mvRoleTab = mvRoleTab;
			_cdTabDao = cdTabDao;
			_configuration = configuration;

		}
		#region Global Variable

		/// <summary>
		/// Route segment for this controller, matching the class name without its Controller
		/// suffix.
		/// </summary>
		public static string ControllerName
		{
			get { return "General"; }
		}

		#endregion

		#region All Page Process Method
		/// <summary>
		/// Any DisplayPage value that no case lists leaves actionResult null, and that null is what
		/// the method returns. Every listed value goes to exactly one handler.
		/// </summary>
		public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
		{
			ActionResult actionResult = null;
			switch (displayPage)
			{
				case ControllerConstants.DisplayPage.HOME: // Home: PVMenu, AuditSelection (the route binds "Home" as HOME)
				case ControllerConstants.DisplayPage.Home:
				case ControllerConstants.DisplayPage.Default:
				case ControllerConstants.DisplayPage.GENERALDashboard: // BasePageController: FINANCE, INVENTORY, USER_MANAGEMENT from another app (?item, tabId)
				case ControllerConstants.DisplayPage.GeneralSearch: // BusinessDay's open and close end here, with their message
				case ControllerConstants.DisplayPage.DEFAULT: // the payment collection's end (PaymentCollectionController.RedirectToApplication), with the receipt
				case ControllerConstants.DisplayPage.DashBoardTab: // BasePublicController.Quit once the home page has set the side menu and a default tab (the end of a user, role or customer job)
				case ControllerConstants.DisplayPage.ApplicationMenuDisplay: // the cancelled payment's end (CancelPaymentController), with its message
				case ControllerConstants.DisplayPage.GENERAL_MAIN: // an office saved (LocationController.LocationView_btnProceed), with its message
				case ControllerConstants.DisplayPage.MainMenu: // the bond's save (BondMgmtController.BondViewProceed), with its message
					actionResult = HandleDefault(incommingFormCollection);
					break;
				// All three values read the file path that an earlier request left in
				// webContext.CurrentData.
				case ControllerConstants.DisplayPage.DisplayPage:
				case ControllerConstants.DisplayPage.FileReportDownload: // 014 ServiceUtil.ShowOrPrintReport's pop-up: the report file the session holds
				case ControllerConstants.DisplayPage.FreeEntryTemplate: // CorrespondenceManagement's View Report pop-up: the letter's PDF the session holds
					actionResult = handleDisplayPage(incommingFormCollection);
					break;
				case ControllerConstants.DisplayPage.DASHBOARD: // 035 BasePageController's hand-on into 004 (RedirectToEnterpriseBydb/ByFormPost; the sign-off)
				case ControllerConstants.DisplayPage.ENT:
					actionResult = HandleENT(incommingFormCollection);
					break;
				// Handles query-string document selections for the DMS page; the request is
				// checked against the session user, a token and a time window before anything is
				// stored.
				case ControllerConstants.DisplayPage.DMS:
					actionResult = HandleDMS(incommingFormCollection);
					break;

				// Renders the unauthorized view with an empty BaseViewModel and uses no handler or
				// session data.
				case ControllerConstants.DisplayPage.UnauthorizedPage:
					actionResult = View(ControllerConstants.DisplayPage.UnauthorizedPage.ToString(), new BaseViewModel());
					break;
				case ControllerConstants.DisplayPage.Disclaimer:
					actionResult = HandleDisclaimer(incommingFormCollection);
					break;
			}
			return actionResult;
		}
		#endregion

		/// <summary>
		/// Clears everything in _CacheManager and returns a bare 200. The next Default call finds
		/// the side-bar key missing and reloads and recaches the menus.
		/// </summary>
		public ActionResult RefreshCache()
		{
			_CacheManager.ClearCache();
			return Ok();
		}

		#region All Sub Page methods
		/// <summary>
		/// On a postback the button name picks agree or cancel. On the first GET the view is filled
		/// with announcements for the user's role and internal or external status.
		/// </summary>
		private ActionResult HandleDisclaimer(IFormCollection incommingFormCollection)
		{
			ActionResult actionResult = null;
			DisclaimerVM viewModel = new DisclaimerVM();
			// Wait blocks until binding finishes, so form_button_Name and isAgree are set before
			// the switch reads them. The bool result is ignored, so the code goes on with default
			// values if binding fails.
			TryUpdateModelAsync<DisclaimerVM>(viewModel).Wait();
			if (IsPostBack)
			{
				// Done defers to the isAgree checkbox. A button name that matches no case leaves
				// actionResult null.
				switch (viewModel.form_button_Name)
				{
					case Buttons.Agree:
						actionResult = Disclaimer_Agree(viewModel);
						break;
					case Buttons.Decline:
						actionResult = Disclaimer_Cancel(viewModel);
						break;
					case Buttons.Done:
						if (viewModel.isAgree)
							actionResult = Disclaimer_Agree(viewModel);
						else
							actionResult = Disclaimer_Cancel(viewModel);
						break;
					case Buttons.Cancel:
						actionResult = Disclaimer_Cancel(viewModel);
						break;
				}
				return actionResult;
			}
			else
			{
				int roleId = webContext.RoleId;
				bool isInternalUser = webContext.IsInternal;
				viewModel.isInternalUser = isInternalUser;
				DataSet announcementSet = _alertQueryService.getAnnouncementsForDisplay(roleId, isInternalUser);
				// Only the first table of the DataSet is read. A null or 0 ALERT_ID becomes an
				// empty Id (0 gives "", 17 gives "17"). A null CONTENT becomes empty text before
				// ConvertUrlsToLinks runs.
				viewModel.Announcements = announcementSet.Tables[0].AsEnumerable().Select(t => new DisclaimerVM.AnnouncementVM
				{
					Id = ((t.Field<object>("ALERT_ID") ?? 0).ToString() == "0" ? string.Empty : t.Field<object>("ALERT_ID").ToString()),
					Text = Constants.ConvertUrlsToLinks((t.Field<object>("CONTENT") ?? string.Empty).ToString()),
				}).ToList();
				actionResult = View(ControllerConstants.DisplayPage.Disclaimer.ToString(), viewModel);

				return actionResult;

			}
		}

		/// <summary>
		/// A user linked to more than one location must pick one first. OfficeId is cleared and
		/// IrpFunction is set to CHANGE_LOCATION before the redirect to the UserProfile page. With
		/// one or no location, the user goes straight to the first side-bar menu.
		/// </summary>
		public ActionResult Disclaimer_Agree(BaseViewModel model)
		{
			ActionResult actionResult = null;
			List<CdLocationDto> cdLocationDtos = _CdLocationQueryService.getCdLocationGivenUserId(webContext.UserId);
			if (cdLocationDtos.Count > 1)
			{
				webContext.OfficeId = null;
				webContext.IrpFunction = "CHANGE_LOCATION";
				string url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/UserManagement/ProcessRequest/" + ControllerConstants.DisplayPage.UserProfile;
				actionResult = Redirect(url);
			}
			else
			{
				// Same key layout as in Default: menu pattern, side-bar suffix, then role and
				// language preference, each joined with Constants.Underscore.
				string mcsKeyTodisplaySideBar = CacheKey.CachePattern.MenuPattern + CacheKey.SideBarSuffix + Constants.Underscore + webContext.Role + Constants.Underscore + webContext.UserLanguagePref;
				GenMenus genMenus = Constants.AppUtil.getGenMenuFromMenuListVo(_CacheManager.GetData<List<MenuListVo>>(mcsKeyTodisplaySideBar), true, string.Empty, webContext.UserCulture);
				// The break means only the first menu is used. Its first item is the target if it
				// has items, otherwise the menu itself. param4 joins text, target and tab id with
				// "##", for example "Fees##FEE_PAGE##42". If Menus is empty, actionResult stays
				// null.
				foreach (GenMenus.Menu menu in genMenus.Menus)
				{
					if (menu.MenuItems != null && menu.MenuItems.Count > 0)
					{
						GenMenus.MenuItem firstMenuItem = menu.MenuItems[0];
						actionResult = RedirectToAction("ProcessRequest", "PVMenu", new { displayPage = ControllerConstants.DisplayPage.Enterprise.ToString(), param1 = firstMenuItem.Target, param2 = firstMenuItem.TabId, param3 = webContext.SessionGUID, param4 = firstMenuItem.Text + "##" + firstMenuItem.Target + "##" + firstMenuItem.TabId });
					}
					else
						actionResult = RedirectToAction("ProcessRequest", "PVMenu", new { displayPage = ControllerConstants.DisplayPage.Enterprise.ToString(), param1 = menu.Target, param2 = menu.TabId, param3 = webContext.SessionGUID, param4 = menu.Text + "##" + menu.Target + "##" + menu.TabId });
					// Set only when a redirect was chosen, so the flag is raised once per
					// successful entry from the disclaimer.
					webContext.SetWindowNameAfterLogin = true;
					break;

				}

			}

			return actionResult;
		}
		/// <summary>
		/// External users go to the identity server end-session action when that server is enabled.
		/// Everyone else is signed out here and sent to EntPath with its last 30 characters cut
		/// off.
		/// </summary>
		private ActionResult Disclaimer_Cancel(BaseViewModel model)
		{
			if (Constants.UtilSettings.IdentityServerEnabled && !webContext.IsInternal)
			{
				return new RedirectToActionResult("RedirectToIdentityEndSessionWebUser", "BasePage", "");
			}
			SignOut();


			return Redirect(Constants.UtilSettings.EntPath.Substring(0, Constants.UtilSettings.EntPath.Length - 30));
		}

		/// <summary>
		/// Moves pending report pop-ups and messages from the session into ViewBag and ModelState,
		/// then renders the dashboard through Default.
		/// </summary>
		private ActionResult HandleDefault(IFormCollection incommingFormCollection)
		{

			// This snapshot is taken before any report call and is passed back through
			// FromSessionContextVO once the call returns.
			SessionContext sessionContext = webContext.ToSessionContext();
			ActionResult actionResult = null;
			AppErrors tmpAppErrorsPopup = new AppErrors();
			// Path and title must both be present. Both are cleared once the script is built, so
			// the report pop-up is produced for one render only.
			if (!StringUtil.isBlank(webContext.ReportPath) && !StringUtil.isBlank(webContext.ReportTitle))
			{
				string script;
				tmpAppErrorsPopup.addAppErrors(_CoreUtil.ShowOrPrintReport(webContext.ReportPath, webContext.ReportTitle, "D",
						Constants.UtilSettings.AppUrl, out script, webContext));

				webContext.FromSessionContextVO(sessionContext);
				webContext.AppErrors.AddAppErrors(tmpAppErrorsPopup);

				// The Default view reads this script to open the report pop-up.
				ViewBag.InvoiceReportPopupScript = script;
				webContext.ReportPath = null;
				webContext.ReportTitle = null;
			}

			// DisplayPageInCredential carries a marker from an earlier request: REDIRECT_HOME asks
			// for the file open/save pop-up, and "D" asks for the payment report.
			if (StringUtil.isNotBlank(webContext.DisplayPageInCredential))
			{
				if (StringUtil.equalsIgnoreCase(webContext.DisplayPageInCredential, "REDIRECT_HOME"))
				{
					if (StringUtil.isNotBlank(webContext.ReportPath) && StringUtil.isNotBlank(webContext.ReportTitle))
					{
						webContext.AppErrors.AddAppErrors(DisplayFileOpenSave(this.webContext));

					}
				}

				// The payment report's errors join those already gathered in tmpAppErrorsPopup
				// from the first report block.
				if (StringUtil.isNotBlank(webContext.DisplayPageInCredential) && webContext.DisplayPageInCredential == "D")
				{

					tmpAppErrorsPopup.addAppErrors(DisplayPaymentReport(this.webContext));
				}

				// When any popup error exists, its text is appended as an extra li item to an
				// existing IrpMessage, or becomes the whole message when IrpMessage is blank.
				if (tmpAppErrorsPopup.extractErrors() != null)
				{
					if (StringUtil.isNotBlank(webContext.IrpMessage))
					{
						webContext.IrpMessage = webContext.IrpMessage + "<li>" + tmpAppErrorsPopup.extractString() + "</li>";
					}
					else
					{
						webContext.IrpMessage = tmpAppErrorsPopup.extractString();
					}
				}

			}
			// The pending message is shown as a non-error entry and then cleared, so it appears on
			// this render only.
			if (StringUtil.isNotBlank(webContext.IrpMessage))
            {
				webContext.AppErrors.AddAppError(new AppError(webContext.IrpMessage, false));
				webContext.IrpMessage = null;
			}
			// Errors and messages are copied into ModelState for the view, and the session list is
			// emptied so they are not shown again.
			if (webContext.AppErrors.Get().extractErrors() != null || webContext.AppErrors.Get().extractMessages() != null)
			{
				_CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
				webContext.AppErrors.Clear();
			}
			BaseViewModel viewModel = new BaseViewModel();
			TryUpdateModelAsync<BaseViewModel>(viewModel).Wait();
			actionResult = Default(viewModel);


			return actionResult;
		}

		/// <summary>
		/// Sends the browser to a URL handed over by another application. It signs the user in by
		/// cookie first when the request carries a communication string or an MCSToken.
		/// </summary>
		private ActionResult HandleENT(IFormCollection incommingFormCollection)
		{
			Base64Decoder myDecode = new Base64Decoder();
			ActionResult actionResult = null;
			string url = null;
			// With DB-held sessions the URL comes Base64-encoded in the "url" query value;
			// otherwise it comes from the posted UrlOriginal field. Either way it is then
			// decrypted by getCelticDecrypted.
			if (Constants.UtilSettings.IsSessionUsingDB == "Y")
			{
				url = myDecode.GetDecoded(Constants.AppUtil.getQueryStringValue("url"));
			}
			else
			{
				url = (string)incommingFormCollection["UrlOriginal"];
			}
			if (incommingFormCollection["CommunicationString"].Count > 0 || Request.Query["MCSToken"].Count > 0)
			{
				// CustomAuthorize, the filter before this action, has already taken the one-time token (its row is
				// deleted once read) into the session; it is read here only when the filter did not.
				if (StringUtil.isEmpty(webContext.UserId))
				{
					webContext.FromSessionContextVO(_ServiceUtil.ValidateCommunicationString(webContext.ToSessionContext()));
				}

				// The cookie holds one Name claim, the user id. Wait blocks so the cookie is set
				// before the redirect result is returned.
				if (StringUtil.isNotEmpty(webContext.UserId))
				{
					var claims = new List<Claim>
				{
					new Claim(ClaimTypes.Name, webContext.UserId),
				};
					ClaimsIdentity claimsIdentity = new ClaimsIdentity(claims, CookieAuthenticationDefaults.AuthenticationScheme);
					AuthenticationProperties authProperties = new AuthenticationProperties();
					HttpContext.SignInAsync(CookieAuthenticationDefaults.AuthenticationScheme, new ClaimsPrincipal(claimsIdentity), authProperties).Wait();
				}

			}

			url = _ServiceUtil.getCelticDecrypted(url);
			// Pop-ups opened from the menu finder keep the current ApplicationType; every other
			// handoff marks the session as ENT.
			if (!url.Contains("isPopupFromMenuFinder=Y"))
				webContext.ApplicationType = "ENT";

			actionResult = this.Redirect(url);
			return actionResult;

		}

		/// <summary>
		/// Builds a download-mode ("D") report script from the session's ReportPath and ReportTitle
		/// and puts it in ViewBag.javascript. It marks DisplayPageInCredential as
		/// FILE_OPEN_SAVE_CANCEL and returns the report errors for the caller to merge.
		/// </summary>
		private AppErrors DisplayFileOpenSave(WebSessionContext webContext)
		{
			SessionContext sessionContext = webContext.ToSessionContext();
			AppErrors tmpAppErrorsPopup = new AppErrors();
			webContext.DisplayPageInCredential = "FILE_OPEN_SAVE_CANCEL";
			string stringScript = "";
			tmpAppErrorsPopup.addAppErrors(_CoreUtil.ShowOrPrintReport(webContext.ReportPath, webContext.ReportTitle, "D",
					Constants.UtilSettings.AppUrl, out stringScript, webContext));


			webContext.FromSessionContextVO(sessionContext);
			ViewBag.javascript = stringScript;
			return tmpAppErrorsPopup;
		}


		/// <summary>
		/// Not routable because of NonAction. It assembles the dashboard model: today's thought,
		/// the breadcrumb and active side menu for DefaultTabId, and the card menu.
		/// </summary>
		[NonAction]
		public ActionResult Default(BaseViewModel model)
		{
			DefaultVM defaultVm = (DefaultVM)RouteData.Values["defaultvm"];
			defaultVm = new DefaultVM();
			defaultVm.TodaysThought = _mcsTodaysThoughtsQueryService.GetTodaysThought();
			model.defaultvm = defaultVm;
			bool actionAllowed = true;
			ActionResult actionResult = null;
			if (actionAllowed)
			{
				// Shared suffix. The side-bar key and the page (card) key differ only in
				// SideBarSuffix versus EntSuffix, so both follow the user's role and language.
				string sideMenucustomizedRole = Constants.Underscore + webContext.Role + Constants.Underscore + webContext.UserLanguagePref;
				string mcsKeyTodisplaySideBar = CacheKey.CachePattern.MenuPattern + CacheKey.SideBarSuffix + sideMenucustomizedRole;
				string mcsKeyToDisplayPage = CacheKey.CachePattern.MenuPattern + CacheKey.EntSuffix + sideMenucustomizedRole;


				// if the data is not present in the Cache (which may be cleared so now repopulating the cache)
				// Ideally this situation will not come in the middle of the session as cache is cleared only when new build is pulled over the server.
				if (_CacheManager.GetData<List<MenuListVo>>(mcsKeyTodisplaySideBar) == null)
				{
					// The ref flag is filled by getAllApplicationMenus and not read here. Menus
					// are cached only when the service returns a non-null list.
					bool menuPacketEsigRequired = false;
					List<Tuple<string, List<MenuListVo>>> applicationMenusTuple = _UserQueryService.getAllApplicationMenus(webContext.ToSessionContext(), ref menuPacketEsigRequired);
					if (applicationMenusTuple != null)
					{
						_UserQueryService.cacheMenus(applicationMenusTuple);
					}

				}
				// A tabId query value, first occurrence only, replaces the session's default tab.
				// Without one, the previous DefaultTabId stays.
				webContext.DefaultTabId = Request.Query["tabId"].Count > 0 ? Request.Query["tabId"][0] : webContext.DefaultTabId;
				List<MenuListVo> allMenuDetails = _CacheManager.GetData<List<MenuListVo>>(mcsKeyTodisplaySideBar);
				List<MenuListVo> subMenuList = new List<MenuListVo>();
				// Flattens the children of the top-level menus into one list. Only one level below
				// the top is gathered.
				allMenuDetails.Where(a => a.MenuList.Count > 0).Select(a => a.MenuList).ToList().ForEach(a => a.ForEach(b => subMenuList.Add(b)));
				IEnumerable<string[]> currentMenu;
				// French users get the TabNamef names; all others get TabName.
				if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
				{
					// Joins each top menu to its children and keeps the child whose TabId equals
					// DefaultTabId as an int. Each row is parent name, child name, parent function
					// text and parent tab id.
					currentMenu = (from temp1 in allMenuDetails
								   join temp2 in subMenuList on temp1.TabId equals temp2.TabParent
								   where temp2.TabId == StringUtil.ConvertToInt(webContext.DefaultTabId)
								   select new string[] { temp1.TabNamef, temp2.TabNamef, temp1.FunctionDto?.FunctionTxt, temp1.TabId.ToString() });
				}
				else
				{
					currentMenu = (from temp1 in allMenuDetails
								   join temp2 in subMenuList on temp1.TabId equals temp2.TabParent
								   where temp2.TabId == StringUtil.ConvertToInt(webContext.DefaultTabId)
								   select new string[] { temp1.TabName, temp2.TabName, temp1.FunctionDto?.FunctionTxt, temp1.TabId.ToString() });
				}
				// Example: parent "Finance", child "Cash", function "FIN", parent id 12 give
				// CurrentMenu "Finance##Cash" and ActiveSideMenu "Finance##FIN##12". The query is
				// deferred, so Count and each First run it again.
				if (currentMenu.Count() > 0)
				{
					defaultVm.CurrentMenu = currentMenu.First()[0] + "##" + currentMenu.First()[1];
					webContext.ActiveSideMenu = currentMenu.First()[0] + "##" + currentMenu.First()[2] + "##" + currentMenu.First()[3];
				}
				else
				{
					// No child matched the tab id, so the first child with a non-blank FunctionUrl
					// is taken. Its id, the fifth element, becomes DefaultTabId. If none exists,
					// CurrentMenu stays unset.
					if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
					{
						currentMenu = (from temp1 in allMenuDetails
									   join temp2 in subMenuList on temp1.TabId equals temp2.TabParent
									   where StringUtil.isNotBlank(temp2.FunctionDto?.FunctionUrl)
									   select new string[] { temp1.TabNamef, temp2.TabNamef, temp1.FunctionDto?.FunctionTxt, temp1.TabId.ToString(), temp2.TabId.ToString() });
					}
					else
					{
						currentMenu = (from temp1 in allMenuDetails
									   join temp2 in subMenuList on temp1.TabId equals temp2.TabParent
									   where StringUtil.isNotBlank(temp2.FunctionDto?.FunctionUrl)
									   select new string[] { temp1.TabName, temp2.TabName, temp1.FunctionDto?.FunctionTxt, temp1.TabId.ToString(), temp2.TabId.ToString() });
					}
					if (currentMenu.Any())
					{
						defaultVm.CurrentMenu = currentMenu.First()[0] + "##" + currentMenu.First()[1];
						webContext.ActiveSideMenu = currentMenu.First()[0] + "##" + currentMenu.First()[2] + "##" + currentMenu.First()[3];
						webContext.DefaultTabId = currentMenu.First()[4];
					}
				}

				// Card menus are built from the EntSuffix cache entry, and the chosen DefaultTabId
				// is passed so the builder can select that tab.
				List<MenuListVo> mcsKeyToRenderCard = _CacheManager.GetData<List<MenuListVo>>(mcsKeyToDisplayPage);
				defaultVm.CardMenu = Constants.AppUtil.getGenMenuFromMenuListVo(mcsKeyToRenderCard, false, webContext.DefaultTabId, webContext.UserCulture);
				actionResult = View("Default", defaultVm);


			}

			return actionResult;
		}


		/// <summary>
		/// True for null or a blank string. Any non-string object counts as present, whatever its
		/// content.
		/// </summary>
		private bool currentDataIsNullOrEmpty(object currentData)
		{
			bool isNullOrEmpty = false;
			if (currentData == null)
			{
				isNullOrEmpty = true;
			}
			else if (currentData is string && StringUtil.isBlank((string)currentData))
			{
				isNullOrEmpty = true;

			}
			return isNullOrEmpty;
		}
		#region Old methods which might not be required in NEW ENT

		/// <summary>
		/// In the given file and count in query string will take correct file path and does downlod.
		/// </summary>
		/// <param name="incommingFormCollection"></param>
		/// <returns></returns>
		[NonAction]
		private ActionResult handleDisplayPage(IFormCollection incommingFormCollection)
		{
			ActionResult actionResult = null;

			// CurrentData holds the file path to stream; without it the method goes straight to
			// FileNotFound.
			if (!currentDataIsNullOrEmpty(webContext.CurrentData))
			{
				string fileNameToDisplay = webContext.CurrentData.ToString();
				string fileNameTitle = webContext.ReportTitle;
				List<string> reports = webContext.Reports;
				// The Count query value picks one entry from the session's Reports list. Example:
				// Count=2 with three reports picks the third, and because that is the last one,
				// Reports is set to null.
				if (Constants.AppUtil.getQueryStringValue("Count") != null && reports != null)
				{
					int reportIndex = Convert.ToInt16(Constants.AppUtil.getQueryStringValue("Count"));
					fileNameToDisplay = reports[reportIndex];
					if (reports.Count == (reportIndex + 1))
					{
						webContext.Reports = null;
					}
				}
				FileInfo currentFile = new FileInfo(fileNameToDisplay);
				if (currentFile.Exists)
				{
					// Text, XLS and CSV files first get the FileFound view when no getFile value
					// is present; the file itself is sent only on a request that carries getFile.
					if (StringUtil.equalsIgnoreCaseOr(currentFile.Extension, CredentialFileSuffix.TEXT, CredentialFileSuffix.XLS, CredentialFileSuffix.CSV) && Constants.AppUtil.getQueryStringValue("getFile") == null)
					{
						actionResult = View("FileFound", new BaseViewModel());
					}
					else
					{
						// Both branches clear CurrentData and ReportTitle and replace a non-null
						// Reports with an empty list before streaming, so the session stops
						// pointing at the file once it has been sent. A getFile value other than Y
						// reaches the second branch and downloads too.
						if (StringUtil.equalsIgnoreCaseOr(currentFile.Extension, CredentialFileSuffix.TEXT, CredentialFileSuffix.XLS, CredentialFileSuffix.CSV) && Constants.AppUtil.getQueryStringValue("getFile").ToString() == "Y")
						{
							webContext.CurrentData = null;
							webContext.ReportTitle = null;
							if (webContext.Reports != null) webContext.Reports = new List<string>();
							actionResult = _CoreUtil.Download(currentFile);

						}
						else
						{
							webContext.CurrentData = null;
							webContext.ReportTitle = null;
							if (webContext.Reports != null) webContext.Reports = new List<string>();
							actionResult = _CoreUtil.Download(currentFile);

						}
					}

				}
				else
				{
					// A path whose file does not exist leaves the session values untouched and
					// shows FileNotFound.
					return View("FileNotFound", new BaseViewModel());
				}
			}
			else
			{
				return View("FileNotFound", new BaseViewModel());
			}
			return actionResult;
		}
		#endregion

		/// <summary>
		/// Passes the encrypted text "SIGN OFF" with application "ENT" and both flags false to
		/// redirectToPage, whose result is returned as is.
		/// </summary>
		public ActionResult GoToLogin_Click()
		{

			ActionResult resultPage = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("SIGN OFF"), "ENT", false, false);
			return resultPage;

		}


		/// <summary>
		/// All part in DMS not used for IRP DMS page is opening from all across location as popup page
		/// </summary>
		/// <param name="incommingFormCollection"></param>
		private ActionResult HandleDMS(IFormCollection incommingFormCollection)
		{
			// The request is accepted only when all three hold. The decrypted uId must equal the
			// session user, ignoring case. The decrypted tokenId must equal the Base64-decoded
			// ENCKEY/TOKEN code table description. The current time-zone time must lie between
			// startTime and endTime.
			Base64Decoder myDecode = new Base64Decoder();
			ActionResult actionResult = null;
			AppErrors tmpAppErrorsPopup = new AppErrors();
			Base64Decoder myDecoder = new Base64Decoder();
			string documentNumberSelection = Constants.AppUtil.getQueryStringValue("documentTypeSelectionArray");
			string fieldsNumberSelection = Constants.AppUtil.getQueryStringValue("documentNbrSelectionArray");
			string idType = Constants.AppUtil.getQueryStringValue("idType");
			string idNumber = Constants.AppUtil.getQueryStringValue("idNumber");
			string tokenId = _ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("tokenId"));
			string uId = _ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("uId"));
			string pId = _ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("pId"));
			DateTime startTime = DateTime.MinValue;
			DateTime endTime = DateTime.MinValue;
			// Missing start or end times leave both at DateTime.MinValue, so the endTime check
			// fails and the request is rejected.
			if (Constants.AppUtil.getQueryStringValue("startTime") != null && Constants.AppUtil.getQueryStringValue("endTime") != null)
			{
				startTime = _ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("startTime")).ConvertToDateTimeForDMSUrl();
				endTime = _ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("endTime")).ConvertToDateTimeForDMSUrl();
			}
			string backUrl = string.Empty;
			backUrl = _CodeTableQueryService.getCodeTableDesc("ENCKEY", "TOKEN", webContext.UserLanguagePref);
			if (string.Equals(webContext.UserId, uId, System.StringComparison.OrdinalIgnoreCase) && string.Equals(tokenId, myDecoder.GetDecoded(backUrl)) && (startTime <= Constants.AppUtil.getTimeAccordingToTimeZone() && endTime >= Constants.AppUtil.getTimeAccordingToTimeZone()))
			{
				if (StringUtil.isNotBlank(documentNumberSelection))
				{
					string struid = "";
					string strtid = "";

					if (StringUtil.isNotBlank(idType))
					{
						strtid = myDecoder.GetDecoded(idType);
					}
					if (StringUtil.isNotBlank(idNumber))
					{
						struid = myDecoder.GetDecoded(idNumber);
					}

					// Two parallel lists, each Base64-decoded and split at commas. Pairs with a
					// blank document or a field count of "0" are skipped. Example: "A,B,C" with
					// "2,0,1" stores A=2 and C=1.
					string[] docSelection = myDecoder.GetDecoded(documentNumberSelection).Split(',');
					string[] fieldsSelection = myDecoder.GetDecoded(fieldsNumberSelection).Split(',');

					// For VIN lookups the pairs are also kept per VIN number in
					// DocumentNameMultiple. The inner dictionary is created on first use, and
					// existing document keys are overwritten.
					if (strtid == "VIN")
					{
						Dictionary<string, string> documentNameDictMult = null;
						Dictionary<string, Dictionary<string, string>> documentNameArrayMultiple = webContext.DocumentNameMultiple;

						if (documentNameArrayMultiple.ContainsKey(struid))
						{
							documentNameDictMult = documentNameArrayMultiple[struid];
						}
						else
						{
							documentNameDictMult = new Dictionary<string, string>();
							documentNameArrayMultiple.Add(struid, documentNameDictMult);

						}
						webContext.DocumentNameMultiple = documentNameArrayMultiple;

						for (int i = 0; i < docSelection.Length; i++)
						{
							if (docSelection[i].Trim() != "" && fieldsSelection[i].Trim() != "0")
							{
								if (documentNameDictMult.ContainsKey(docSelection[i]))
								{
									documentNameDictMult[docSelection[i]] = fieldsSelection[i];
								}
								else
								{
									documentNameDictMult.Add(docSelection[i], fieldsSelection[i]);
								}
							}
						}
					}

					// Every id type also updates the flat DocumentNameArray, where a later value
					// for the same document replaces the earlier one.
					for (int i = 0; i < docSelection.Length; i++)
					{
						if (docSelection[i].Trim() != "" && fieldsSelection[i].Trim() != "0")
						{
							Dictionary<string, string> documentNameDict = webContext.DocumentNameArray;

							if (documentNameDict.ContainsKey(docSelection[i]))
							{
								documentNameDict[docSelection[i]] = fieldsSelection[i];
							}
							else
							{
								documentNameDict.Add(docSelection[i], fieldsSelection[i]);
							}
							webContext.DocumentNameArray = documentNameDict;
						}
					}
				}

				tmpAppErrorsPopup.addAppError(new AppError(AppResources.lblMessageTxt, false));
			}
			else
			{
				// Rejection shows an error on the DMS view and logs the start, end and current
				// times that decided it.
				tmpAppErrorsPopup.addAppError(new AppError(AppResources.lblErrorMessageTxt, true));
				logger.info("Logged out when redirecting from DMS to IRP.");
				logger.info("StartTime from DMS: " + startTime.ToString());
				logger.info("EndTime from DMS: " + endTime.ToString());
				logger.info("Current Time in IRP:" + Constants.AppUtil.getTimeAccordingToTimeZone().ToString());

			}

			// Both outcomes render the DMS view with an empty DMSRecieverVM; only the ModelState
			// message differs.
			_CoreUtil.setModelErrors(tmpAppErrorsPopup, ModelState);
			actionResult = View(ControllerConstants.DisplayPage.DMS.ToString(), new DMSRecieverVM());
			return actionResult;

		}



		/// <summary>
		/// Builds the payment report pop-up script for the "D" (display) or "P" marker in
		/// DisplayPageInCredential and consumes the session's report path and title.
		/// </summary>
		private AppErrors DisplayPaymentReport(WebSessionContext webContext)
		{
			SessionContext sessionContext = webContext.ToSessionContext();
			AppErrors tmpAppErrorsPopup = new AppErrors();
			string strDefaultPage = webContext.DisplayPageInCredential;
			if (StringUtil.isNotBlank(strDefaultPage))
			{
				// The local names are crossed: strReportPath holds ReportTitle and strReportTitle
				// holds ReportPath. The calls below therefore pass ReportPath first and the title
				// second, the same order as in HandleDefault.
				string strReportPath = webContext.ReportTitle;
				List<string> fileNames = webContext.Reports;
				// A null value becomes empty locally. A non-null value is cleared in the session,
				// so each report is taken once.
				if (strReportPath == null)
				{
					strReportPath = "";
				}
				else
				{
					webContext.ReportTitle = "";
				}

				string strReportTitle = webContext.ReportPath; ;
				if (strReportTitle == null)
				{
					strReportTitle = "";
				}
				else
				{
					webContext.ReportPath = "";
				}

				string stringScript = "";

				// "D" runs only with a non-blank path or a non-empty Reports list. "P" runs
				// regardless. Both strip "General/ProcessRequest/" from the script before it goes
				// to ViewBag.
				if (strDefaultPage == "D" && (strReportTitle.Trim() != "" || (fileNames != null && fileNames.Count > 0)))
				{
					tmpAppErrorsPopup.addAppErrors(_CoreUtil.ShowOrPrintReport(strReportTitle, strReportPath, "D", string.Empty, out stringScript, webContext));


					webContext.FromSessionContextVO(sessionContext);

					ViewBag.InvoiceReportPopupScript = stringScript.Replace("General/ProcessRequest/", string.Empty);
				}
				else if (strDefaultPage == "P")
				{
					tmpAppErrorsPopup.addAppErrors(_CoreUtil.ShowOrPrintReport(strReportTitle, strReportPath, "P", "", out stringScript, webContext));


					webContext.FromSessionContextVO(sessionContext);

					ViewBag.InvoiceReportPopupScript = stringScript.Replace("General/ProcessRequest/", string.Empty);
				}
				// Reached whenever a marker was present, so the marker and CurrentData2 are reset
				// even when neither report ran.
				webContext.DisplayPageInCredential = "";
				webContext.CurrentData2 = "";
			}
			return tmpAppErrorsPopup;
		}

		/// <summary>
		/// Without the DMS tab, the session falls back to the ENTERPRISE/ENT tab, GEN41 is queued,
		/// and an empty string is returned so no pop-up opens. Otherwise it returns an
		/// openPopupofDMS call for the DMS URL.
		/// </summary>
		public string DocumentTrackingFetchDmsLinkFromHeader(string data)
		{
			bool userRoleExists = false;
			userRoleExists = _mvRoleTab.isTabAssignedToUser(webContext.UserId, "DMS");
			if (!userRoleExists)
			{
				CdTabDto menuDto = _cdTabDao.getCdTabDtoByName("ENTERPRISE", "ENT");
				webContext.DefaultTabId = menuDto.TabId.ToString();
				webContext.AppErrors.AddAppError(Constants.UtilSettings.ErrorMessages("GEN41"));
				return string.Empty;
			}
			string url = _BasePageController.GetUrlForDMS(webContext);
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}
		/// <summary>
		/// Unlike the DMS link, this one checks no tab assignment before building the CVIEW pop-up
		/// call.
		/// </summary>
		public string getUrlForCVIEWFromHeader(string name)
		{
			string url = _BasePageController.GetUrlForCVIEW(webContext);
			string Script = "openPopupofCVIEW('" + url + "');";
			return Script;
		}
		/// <summary>
		/// Uses the same DMS tab check as the DMS link, then opens a fixed tracker address.
		/// </summary>
		public string getUrlForCITSFromHeader(string data)
		{
			bool userRoleExists = false;
			userRoleExists = _mvRoleTab.isTabAssignedToUser(webContext.UserId, "DMS");
			if (!userRoleExists)
			{
				CdTabDto menuDto = _cdTabDao.getCdTabDtoByName("ENTERPRISE", "ENT");
				webContext.DefaultTabId = menuDto.TabId.ToString();
				webContext.AppErrors.AddAppError(Constants.UtilSettings.ErrorMessages("GEN41"));
				return string.Empty;
			}
			Base64Encoder myEncoder = new Base64Encoder();
			string url = "https://issues.example/tracker/view_all_bug_page.php";
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}

		/// <summary>
		/// Same DMS tab check and fallback, then opens a fixed work-item address.
		/// </summary>
		public string getUrlForDevopsFromHeader(string data)
		{
			bool userRoleExists = false;
			userRoleExists = _mvRoleTab.isTabAssignedToUser(webContext.UserId, "DMS");
			if (!userRoleExists)
			{
				CdTabDto menuDto = _cdTabDao.getCdTabDtoByName("ENTERPRISE", "ENT");
				webContext.DefaultTabId = menuDto.TabId.ToString();
				webContext.AppErrors.AddAppError(Constants.UtilSettings.ErrorMessages("GEN41"));
				return string.Empty;
			}
			Base64Encoder myEncoder = new Base64Encoder();
			string url = "https://dev.azure.com/ExampleOrg/IRP%20Modernization/_workitems/recentlyupdated/";
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}

		/// <summary>
		/// Requires the FAQ tab. Language preference "E" opens the English FAQ file, and every
		/// other value opens the French one.
		/// </summary>
		public string getUrlForFAQFromHeader(string data)
		{
			bool userRoleExists = false;
			userRoleExists = _mvRoleTab.isTabAssignedToUser(webContext.UserId, "FAQ");
			if (!userRoleExists)
			{
				CdTabDto menuDto = _cdTabDao.getCdTabDtoByName("ENTERPRISE", "ENT");
				webContext.DefaultTabId = menuDto.TabId.ToString();
				webContext.AppErrors.AddAppError(Constants.UtilSettings.ErrorMessages("GEN41"));
				return string.Empty;
			}
			Base64Encoder myEncoder = new Base64Encoder();
			string url = "";
			if (webContext.UserLanguagePref == "E")
			{
				url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + Urls.FAQ_FILE_PATH;
			}
			else
			{
				url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + Urls.FAQ_FRENCH_FILE_PATH;
			}
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}
		/// <summary>
		/// This method and the Temp Tags, USDOT, Safety and IRP links open the address taken from
		/// their own setting, with no tab check.
		/// </summary>
		public string getUrlForIFTAFromHeader(string data)
		{
			Base64Encoder myEncoder = new Base64Encoder();
			string url = Constants.UtilSettings.IFTAUrlForSidebar;
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}
		public string getUrlForIRPFromHeader(string data)
		{
			Base64Encoder myEncoder = new Base64Encoder();
			string url = Constants.UtilSettings.IRPUrlForSidebar;
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}

		public string getUrlForIRPIncFromHeader(string data)
		{
			Base64Encoder myEncoder = new Base64Encoder();
			string url = "http://www.irponline.org/";
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}
		public string getUrlForCSETFromHeader(string data)
		{
			bool userRoleExists = false;
			userRoleExists = _mvRoleTab.isTabAssignedToUser(webContext.UserId, "DMS");
			if (!userRoleExists)
			{
				CdTabDto menuDto = _cdTabDao.getCdTabDtoByName("ENTERPRISE", "ENT");
				webContext.DefaultTabId = menuDto.TabId.ToString();
				webContext.AppErrors.AddAppError(Constants.UtilSettings.ErrorMessages("GEN41"));
				return string.Empty;
			}
			string url = string.Empty;
			url = _BasePageController.GetUrlForCSET(webContext);
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}

		public string getUrlForTempTagsFromHeader(string data)
		{
			Base64Encoder myEncoder = new Base64Encoder();
			string url = Constants.UtilSettings.TempTagsUrlForSidebar;
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}

		public string getUrlForUSDOTFromHeader(string data)
		{
			Base64Encoder myEncoder = new Base64Encoder();
			string url = Constants.UtilSettings.USDOTUrlForSidebar;
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}

		public string getUrlForSafetyFromHeader(string data)
		{
			Base64Encoder myEncoder = new Base64Encoder();
			string url = Constants.UtilSettings.SafetyUrlForSidebar;
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}
		/// <summary>
		/// The token is the user id followed by today's date in MM/dd/yyyy, encrypted by
		/// getCelticEncrypted and then URL-encoded.
		/// </summary>
		public string getUrlForIntraState(string data)
		{
			string url = Constants.UtilSettings.IntraStateURL + "?token=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(webContext.UserId + DateTime.Today.ToString("MM/dd/yyyy"))) + "&pId=" + webContext.UserPass;
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}

		public string getUrlForBridgeAnalysis(string data)
		{
			string url = Constants.UtilSettings.BridgeAnalysisUrl;
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}
		/// <summary>
		/// The stored password is decrypted using the user's security row LastUpdTs. User id and
		/// password are Base64-encoded and URL-encoded into the query; the license link works the
		/// same way.
		/// </summary>
		public string getUrlForAuditTrackFromHeader(string data)
		{
			Base64Encoder myEncoder = new Base64Encoder();
			MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(webContext.UserId);
			string decriptedPassword = Constants.AppUtil.getPasswordDecrypted(webContext.UserPass, mvUserSecurityDto.LastUpdTs, string.Empty);
			string url = Constants.UtilSettings.AuditTrackingUrl + "?uId=" + HttpUtility.UrlEncode(myEncoder.getEncoded(webContext.UserId)) + "&pId=" + HttpUtility.UrlEncode(myEncoder.getEncoded(decriptedPassword));
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}

		public string getUrlForLicenseFromHeader(string data)
		{
			Base64Encoder myEncoder = new Base64Encoder();
			MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(webContext.UserId);
			string decriptedPassword = Constants.AppUtil.getPasswordDecrypted(webContext.UserPass, mvUserSecurityDto.LastUpdTs, string.Empty);
			string url = Constants.UtilSettings.LicenseUrl + "?uId=" + HttpUtility.UrlEncode(myEncoder.getEncoded(webContext.UserId)) + "&pId=" + HttpUtility.UrlEncode(myEncoder.getEncoded(decriptedPassword));
			string Script = "openPopupofDMS('" + url + "');";
			return Script;
		}
		/// <summary>
		/// Returns the menu finder matches wrapped as {data: [...]}.
		/// </summary>
		public ActionResult GetMenuFinderSearchResult(string searchRequest)
		{
			List<GenMenus.MenuSearchItems> menuFinderItems = _ServiceUtil.getMenuFinderSearchResult(searchRequest, webContext.ToSessionContext());

			return Json(new { data = menuFinderItems });

		}

		/// <summary>
		/// Looks up the user's latest open, unexpired cart. The count is fetched only for a cart id
		/// above zero, so no cart gives 0. The session CartId is set except when BaseJuris is "ID".
		/// </summary>
		public ActionResult GetAddedCartCount()
		{
			int cartCount = 0;
			int lastCartId = 0;
			MvCartDto lastCartDto = _CartQueryService.getMaxOpenNotExpCartByUserId(webContext.UserId);
			if (lastCartDto != null)
			{
				lastCartId = lastCartDto.CartId;
			}

			if (lastCartId > 0)
			{
				if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
				{
					webContext.CartId = lastCartId;
				}
				cartCount = _CartQueryService.getAddedOrSavedCartCountGivenUserId(webContext.UserId, lastCartId);
			}
			// The count is stored on Constants.UtilSettings.SessionContext and also returned as
			// {data: {cartCount}}.
			Constants.UtilSettings.SessionContext.CartCount = cartCount;
			return Json(new { data = new { cartCount } });
		}

		public ActionResult saveScreenShot([FromBody] ScreenShotVM screenShotModel)
		{
			string saveScreenShotImagePath = SaveScreenShotImageToClientSupport(screenShotModel);
			return Json(new { saveScreenShotImagePath });
		}

		/// <summary>
		/// Exceptions from writing the file or the client-support row are logged as fatal and not
		/// passed to the caller.
		/// </summary>
		public string SaveScreenShotImageToClientSupport(ScreenShotVM screenShotModel)
		{
			string screenShotImagePath = "";
			try
			{
				screenShotImagePath = saveScreenShotImage(screenShotModel.ImageBase64);
				saveToClientSupport(screenShotImagePath, screenShotModel.BrowserInfo, screenShotModel.PdfReaderInfo, screenShotModel.PopUpInfo);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in GeneralController.SaveScreenShotImageToClientSupport.", e);
			}
			return screenShotImagePath = "";
		}
		/// <summary>
		/// Writes the image under the screen-capture folder, in a subfolder named yyyyMMdd, as
		/// ScreenShot_yyyyMMdd_HHmmssfff_userId with a PNG or JPG extension.
		/// </summary>
		private string saveScreenShotImage(string imageBase64)
		{
			string clientSupportPath = ReportFolderPath.Enterprise.ScreenCapturePath;
			string clientSupportFilePathWithTodaysDate = clientSupportPath + DateTime.Now.ToString("yyyyMMdd") + "\\";
			string screenShotImageName = "ScreenShot_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + "_" + webContext.UserId;
			string imageType = "";
			if (imageBase64.StartsWith("data:image/png", StringComparison.OrdinalIgnoreCase)) imageType = "PNG";
			else if (imageBase64.StartsWith("data:image/jpg", StringComparison.OrdinalIgnoreCase) || imageBase64.StartsWith("data:image/jpeg", StringComparison.OrdinalIgnoreCase)) imageType = "JPG";
			StringBuilder filesToSaveContent = new StringBuilder();
			screenShotImageName = screenShotImageName + "." + imageType;
			List<string> filesSaved = new List<string>();
			// The regex allows only png, jpg or jpeg data URIs. Anything else writes no file and
			// returns an empty path.
			MatchCollection matches = Regex.Matches(imageBase64, @"^data:image/(png|jpg|jpeg);base64,");
			bool isBase64DataVaild = false;
			foreach (Match match in matches)
			{
				isBase64DataVaild = true;
			}
			string currentFilePath = string.Empty;
			if (isBase64DataVaild)
			{
				currentFilePath = clientSupportFilePathWithTodaysDate + screenShotImageName;
				// Creates the day folder when missing; an existing folder is left as it is.
				Directory.CreateDirectory(Path.GetDirectoryName(currentFilePath));
				using (FileStream fs = new FileStream(currentFilePath, FileMode.Create))
				{
					using (BinaryWriter bw = new BinaryWriter(fs))
					{
						// Everything after the first comma is the Base64 payload. A malformed
						// payload throws FormatException, which the caller's catch logs.
						string data = imageBase64.Substring(imageBase64.IndexOf(',') + 1);
						byte[] tempFileContent = Convert.FromBase64String(data);
						bw.Write(tempFileContent);
						bw.Close();
					}
				}
			}
			return currentFilePath;
		}

		/// <summary>
		/// Records the screenshot in client support with a semicolon-separated context string.
		/// Example: account 123, application ENT and fleet 4 give
		/// "SCRN;AC#:123;APP#:ENT;FL#:4;FLYY#:…;FLMM#:…;SUP#:…;".
		/// </summary>
		private void saveToClientSupport(string imagePath, string browserInfo, string pdfReaderInfo, string popUpInfo)
		{
			try
			{
				McsClientSupportDto cSDto = new McsClientSupportDto();
				String programTxnData = "SCRN;";
				// The account part appears only for a positive account number, and the four fleet
				// parts only for a positive fleet number.
				if (webContext.AccountNumber > 0) programTxnData += "AC#:" + webContext.AccountNumber.ToString() + ";";
				programTxnData += "APP#:" + webContext.ApplicationType + ";";
				if (webContext.FleetNumber > 0)
				{
					programTxnData += "FL#:" + webContext.FleetNumber.ToString() + ";";
					programTxnData += "FLYY#:" + webContext.FleetExpCcYy.ToString() + ";";
					programTxnData += "FLMM#:" + webContext.FleetExpMm.ToString() + ";";
					programTxnData += "SUP#:" + webContext.SupplementNbr.ToString() + ";";
				}

				DateTime dateTime = DateTime.Now;
				string userId = webContext.UserId;
				cSDto.setImagePath(imagePath);
				cSDto.setCan(Convert.ToInt32(webContext.AccountNumber));
				cSDto.setBrowserInfo(browserInfo);
				cSDto.setAdobeReaderInfo(pdfReaderInfo);
				cSDto.setPopupBlockerInfoF(popUpInfo);
				cSDto.setProgramTxnData(programTxnData);
				cSDto.setDeleteStatInd(ClientSupportDeleteStatus.NotDeleted);
				cSDto.setWorkstationId(webContext.IPAddress);
				// Created and last-updated fields share one timestamp and one user id, so the row
				// looks new and unchanged.
				cSDto.setLastUpdTs(dateTime);
				cSDto.setLastUpdUserid(userId);
				cSDto.setCreateTs(dateTime);
				cSDto.setCreateUserid(userId);
				cSDto.setOfficeId(webContext.OfficeId);
				_mcsClientSupportCommandService.insertMcsClientSupportDto(cSDto);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in GeneralController.saveToClientSupport.", e);
			}
		}

		/// <summary>
		/// An unknown user or an empty detail string gives imageUrl "". Otherwise the detail is
		/// encrypted and turned into an image source under the application base URL.
		/// </summary>
		public ActionResult GetUserProfileImageDetails(string Uname, string ApplicationType)
		{
			string responseStr = string.Empty;
			string imageUrl = string.Empty;
			MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(Uname);
			if (mvUserDto != null)
			{
				responseStr = _MvUserQueryService.FetchUserProfileImageDetail(Uname, ApplicationType, mvUserDto);
				if (!StringUtil.equalsIgnoreCase(responseStr, string.Empty))
				{
					imageUrl = _HtmlHelperCreateUSerVMHelper.cSrcForImageTags(_ServiceUtil.getCelticEncrypted(responseStr), Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/").ToString();
				}
			}
			return Json(new { imageUrl });
		}

		/// <summary>
		/// The local webContext is read through httpContextAccessors and hides the base class field
		/// inside this method.
		/// </summary>
		public string getUrlForLCSTransCalls(string data)
		{
			Utility.Core.Util.WebSessionContext webContext = SessionExtensions.GetSessionContext(httpContextAccessors.HttpContext.Session);
			SessionContext sessionContext = webContext.ToSessionContext();
			string urlFunctionName = data;
			string fucntionName = "";
			// Only a value starting with "~" and containing NON_CORE_ is used as the function
			// name, for example "~/NON_CORE_X". Any other value, null included, falls back to the
			// session IrpFunction.
			if (urlFunctionName != null && urlFunctionName.Trim() != string.Empty
				&& urlFunctionName.Substring(0, 1) == "~"
				&& urlFunctionName.Contains("NON_CORE_"))
			{
				fucntionName = urlFunctionName;
			}
			else
			{
				fucntionName = sessionContext.IrpFunction;
			}
			CdFunctionDto dto = _cdFunctionDao.getCdFunctionDto(fucntionName);
			// An unknown function name returns an empty string, so no pop-up opens.
			if (dto == null)
			{
				return string.Empty;
			}

			string url = string.Empty;
			// Each parameter is encrypted by getCelticEncrypted and URL-encoded. The function URL
			// has "?functionName=" removed first so it is not repeated.
			url = Constants.UtilSettings.LcsTransactionUrl + "?functionName=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(dto.FunctionUrl.Replace("?functionName=", "")));

			url = url + "&UId=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(sessionContext.UserId));
			// The password parameter is added only when the identity server is off.
			if (!Constants.UtilSettings.IdentityServerEnabled)
			{
				url = url + "&PId=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(sessionContext.UserPass));
			}
			url = url + "&OfficeId=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(sessionContext.OfficeId));
			url = url + "&MainFrameUserId=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(sessionContext.MainFrameUserId));
			// The window runs from the current time given by getCanadianTime to RequestTimeOut
			// seconds later, both formatted ddMMyyyyHHmmss.
			url = url + "&startTime=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(appUtil.getCanadianTime().ToString("ddMMyyyyHHmmss")));
			url = url + "&endTime=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(appUtil.getCanadianTime().AddSeconds(Constants.UtilSettings.RequestTimeOut).ToString("ddMMyyyyHHmmss")));
			url = url + "&TokenId=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(_ServiceUtil.getTokenId()));
			url = url + "&ThemeSelected=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(sessionContext.UserThemePref));

			string Script = "openPopupofDMS('" + url + "');";



			return Script;
		}


		/// <summary>
		/// Clears the stored pop-up script from the session and answers with the JSON string
		/// "Success".
		/// </summary>
		public ActionResult ClearSessionForPopup()
		{
			webContext.ScriptToOpenActiveXForCredential = null;
			return Json("Success");
		}

		public ActionResult ChangeLanguagePreference(string selectedLanguage)
		{
			// The first character becomes the language preference and the full value the culture;
			// a value beginning with "E" gives preference "E", which getUrlForFAQFromHeader reads
			// as English.
			webContext.UserLanguagePref = selectedLanguage.Substring(0, 1);
			webContext.UserCulture = selectedLanguage;
			return Json("Success");

		}
		#endregion
	}

}
