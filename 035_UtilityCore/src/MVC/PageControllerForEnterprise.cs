/*
 * Turns a requested enterprise function into an MVC ActionResult or a direct Response.Redirect,
 * and updates the user's session along the way. redirectToPage decrypts the requested action with
 * IServiceUtil and may sign the user in from an MCSToken query string. It then strips leading
 * tilde markers and checks that the user's role holds the function, unless the function is on a
 * fixed dashboard list. After that it splits the function's stored URL into route values and
 * dispatches on the function text. The WebSessionContext is turned into a SessionContext, changed
 * throughout, and written back near the end. setSupplementDescAndHeader fills the page description
 * and header from the function text or its tab name.
 */
using System;
using System.Web;

using GenDataLayer.Standard.Dao;

using GenServiceLayer.Standard.Interface;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;

using Utility.Core.Util;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.MVC
{
	/// <summary>
	/// Built with its DAOs and services injected; all of its per-request work runs through
	/// redirectToPage.
	/// </summary>
	public class PageControllerForEnterprise
	{

		/// <summary>
		/// Reads tab rows: the enterprise tab on access denial, and a function's tab for the page
		/// header.
		/// </summary>
		private readonly CdTabDao _cdTabDao;

		/// <summary>
		/// Reads function rows by function text; FunctionUrl and FunctionTxt from these rows drive
		/// routing and the denial logic.
		/// </summary>
		private readonly CdFunctionDao _cdFunctionDao;

		/// <summary>
		/// Does the actual redirects, log-off and default-tab selection; most switch cases delegate
		/// to it.
		/// </summary>
		private readonly BasePageController _basePageController;

		/// <summary>
		/// Decrypts and encrypts query values and URL parameters, validates MCSToken values and
		/// supplies token ids.
		/// </summary>
		private readonly IServiceUtil _ServiceUtil;

		/// <summary>
		/// Answers whether a function is assigned to a user; this is the access check for functions
		/// outside the fixed dashboard list.
		/// </summary>
		private readonly MvRoleFunctionDao _MvRoleFunctionDao;

		/// <summary>
		/// Stored user-session rows, deleted when single-session mode is on and an access denial
		/// must end the session.
		/// </summary>
		private readonly MvUserSessionDao _MvUserSessionDao;

		private readonly GenServiceLayer.Standard.Service.IQuery.IUserQueryService _userQueryService;

		private readonly IHttpContextAccessor httpContextAccessor;

		private readonly IAppUtil appUtil;

		/// <summary>
		/// Captured once in the constructor, so every later use in redirectToPage reads the request
		/// that was current at construction.
		/// </summary>
		private readonly HttpContext HttpContext;

		/// <summary>
		/// Static, so one logger is shared by every instance.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(PageControllerForEnterprise));

		public PageControllerForEnterprise(
			CdTabDao cdTabDao,
			CdFunctionDao cdFunctionDao,
			BasePageController basePageController,
			IServiceUtil serviceUtil,
			MvRoleFunctionDao mvRoleFunctionDao,
			MvUserSessionDao mvUserSessionDao,
			GenServiceLayer.Standard.Service.IQuery.IUserQueryService userQueryService,
			IHttpContextAccessor httpContextAccessor,
			IAppUtil appUtil
			)
		{
			_cdTabDao = cdTabDao;
			_cdFunctionDao = cdFunctionDao;
			_basePageController = basePageController;
			_ServiceUtil = serviceUtil;
			_MvRoleFunctionDao = mvRoleFunctionDao;
			_MvUserSessionDao = mvUserSessionDao;
			_userQueryService = userQueryService;
			this.httpContextAccessor = httpContextAccessor;
			this.appUtil = appUtil;
			// The session in redirectToPage is still read through the accessor, while Request,
			// Response and User go through this captured copy.
			HttpContext = httpContextAccessor.HttpContext;
		}

		/// <summary>
		/// action is the encrypted function text. appType "ENT" (any casing) selects the local
		/// switch, and any other value hands off to another application. isPopup suppresses the
		/// final redirect. getRedirectUrl skips most Response.Redirect calls. The result may be
		/// null when the work was done through Response.Redirect instead.
		/// </summary>
		public ActionResult redirectToPage(string action, string appType, bool isPopup, bool getRedirectUrl = false)
		{
			logger.debug("Entering PageControllerForEnterprise.redirectToPage()");
			ActionResult actionResult = null;
			Tuple<string, RouteValueDictionary> tuple = null;
			string pageName = string.Empty;
			// Used only by the account-page branch, which takes the scheme and host from this
			// setting.
			string psIssuanceUrl = Constants.UtilSettings.PSAuthorizationServerId;
			string str = string.Empty;
			// The web session is turned into a SessionContext that is edited in place. It is
			// copied back with FromSessionContextVO before the normal return.
			WebSessionContext session = httpContextAccessor.HttpContext.Session.GetSessionContext();
			SessionContext userContext = session.ToSessionContext();
			var rowUrl = Constants.UtilSettings.EntPath.Replace("/Enterprise.aspx", string.Empty) + "/Content/themes/" + userContext.UserThemePref + "Theme/images/ajax-loader.gif";
			// Every later comparison and switch uses this decrypted text. An empty result sends
			// the method to the session's IrpFunction instead.
			string function = _ServiceUtil.getCelticDecrypted(action);
			if (HttpContext.Request != null)
			{
				// Token sign-in runs only when an MCSToken query value is present and the service
				// accepts it.
				string MCSToken = appUtil.getQueryStringValue("MCSToken");
				if (StringUtil.isNotBlank(MCSToken) && _ServiceUtil.getTokenIdAuthenticated(MCSToken))
				{
					// The userId query value is decrypted and compared case-insensitively with the
					// current identity. A new sign-in happens only when there is no identity or
					// the name differs.
					string currentUserId = _ServiceUtil.getCelticDecrypted(appUtil.getQueryStringValue("userId"));
					if (HttpContext.User.Identity == null || !StringUtil.equalsIgnoreCase(HttpContext.User.Identity.Name, currentUserId))
					{
						string redirecturl = string.Empty;
						bool isRedirect = false;
						bool authenticated = false;
						// The password query value is decrypted twice, so it must arrive encrypted
						// twice. The block runs when the call returns true or sets either ref
						// flag.
						if (_userQueryService.AuthenticateUser(
							userContext,
							new  AppErrors(),
							 currentUserId,
							_ServiceUtil.getCelticDecrypted(_ServiceUtil.getCelticDecrypted(appUtil.getQueryStringValue("password"))),
							ref authenticated,
							ref isRedirect,
							ref redirecturl,
							false, string.Empty)
								|| authenticated || isRedirect
							)
						{
							if (authenticated)
							{
								_userQueryService.loadMenu(userContext);
								throw new Exception("Not implemented");
							}
							else if (isRedirect)
							{
								// In ASP.NET Core this only sets the redirect response; execution
								// continues through the rest of the method.
								HttpContext.Response.Redirect(redirecturl);
							}
						}
					}
				}
			}
			// temp keeps the decrypted text unchanged, tildes included, for the function-table
			// lookups. function holds the stripped form for the switch. hTemp stays empty and
			// becomes OperationLevel.
			string temp = "";
			bool redirectFlag = true;
			string hTemp = "";
			if (StringUtil.isNotBlank(function))
			{
				temp = function;
				// A double-tilde prefix is stripped and clears redirectFlag, so the session reset
				// near the end is skipped. For example, "~~WEB_WIP" becomes "WEB_WIP" with no
				// reset, and "~IRP" becomes "IRP" with redirectFlag still true.
				if (function.Substring(0, 2) == "~~")
				{
					function = function.Substring(2);
					redirectFlag = false;
				}
				else if (function.Substring(0, 1) == "~")
				{
					if (function.Substring(1, 1) == "~")
					{
						function = function.Substring(1);
						function = function.Substring(1);
						redirectFlag = false;
					}
					else
					{
						function = function.Substring(1);
					}
				}
			}
			else
			{
				// With no action, the session's current IrpFunction is used for the lookups while
				// function stays blank. Only the blank-function routes further down can then
				// match.
				temp = userContext.IrpFunction;
			}
			bool hasFunction = false;
			string pageUrl = "";

			if (StringUtil.isNotBlank(temp))
			{
				String tempCopy = temp;
				// These dashboard-forward texts bypass the role check entirely.
				if (StringUtil.equalsIgnoreCaseOr(tempCopy,
					"FORWARD_TO_FUELTAX_TAX_WIP_FROM_USER_DASHBOARD", "FORWARD_TO_IFTA_AUDIT_WIP_FROM_USER_DASHBOARD", "FORWARD_TO_IFTA_TAX_WIP_FROM_USER_DASHBOARD", "FORWARD_TO_IFTA_WIP_FROM_USER_DASHBOARD", "FORWARD_TO_IRP_WIP_FROM_USER_DASHBOARD", "FORWARD_TO_PERMIT_WIP_FROM_USER_DASHBOARD", "FORWARD_TO_ENT_PMT_WIP_FROM_USER_DASHBOARD", "FORWARD_TO_LIC_WIP_FROM_USER_DASHBOARD", "FORWARD_TO_AUDIT_WIP_FROM_USER_DASHBOARD", "CREDENCIALASSIGNMENT"
				))
				{
					hasFunction = true;
				}

				if (!hasFunction)
				{
					// The function row is read before the role check so that its text can be
					// tested if access is denied.
					CdFunctionDto cdfunctionDTO = _cdFunctionDao.getCdFunctionDto(tempCopy);
					hasFunction = _MvRoleFunctionDao.isFunctionAssignedToUser(userContext.UserId, tempCopy);
					if (!hasFunction)
					{
						// Denial path: the default tab becomes the enterprise tab, message GEN41
						// is queued, and the result is a redirect to the enterprise common
						// functions.
						CdTabDto cdTabDTO = _cdTabDao.getCdTabDtoByName("ENTERPRISE", "ENT");
						userContext.DefaultTabId = cdTabDTO.TabId.ToString();
						userContext.AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN41"));
						actionResult = _basePageController.redirectToCommonFunctions(userContext, "ENTERPRISE");
						// When the stored function text contains a tilde, a denial also ends the
						// session. Under single-session mode the stored session row is removed
						// only if its GUID matches this session. The user is then logged off, and
						// the result stays the common-functions redirect.
						if (cdfunctionDTO != null && cdfunctionDTO.FunctionTxt.Contains("~"))
						{
							// Closing session for wrong access to URL,
							if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowSingleSessionForUser, Constants.YES))
							{
								MvUserSessionDto userSessionDTO = _MvUserSessionDao.getMvUserSessionDto(userContext.UserId);
								if (userSessionDTO != null && StringUtil.equalsIgnoreCase(userSessionDTO.SessnGuid, userContext.SessionGUID))
								{
									_MvUserSessionDao.deleteMvUserSessionDto(userContext.UserId);
									userContext.SessionGUIDStored = false;
								}
							}
							_basePageController.logOffApplication(userContext);
						}
					}
				}
			}
			// Without access, none of this runs; only the session write-back and the denial
			// redirect remain.
			if (hasFunction)
			{
				if (StringUtil.isNotBlank(temp))
				{
					CdFunctionDto cfDto = _cdFunctionDao.getCdFunctionDto(temp);
					if (!StringUtil.equalsIgnoreCase(function, "CVIEW") && cfDto != null)
					{
						// FunctionUrl is split on ';'. The first segment names the controller, and
						// each later "key=value" segment becomes a route value. For example,
						// "Irp;displayPage=WIP;mode=1" gives controller "Irp" with displayPage=WIP
						// and mode=1. A repeated key makes Add throw.
						string[] functionStr = cfDto.FunctionUrl.Split([';'], StringSplitOptions.RemoveEmptyEntries);
						RouteValueDictionary rvd = new RouteValueDictionary();
						// Index 0 is the controller name, so the route values start at 1.
						for (int j = 1; j < functionStr.Length; j++)
						{
							string[] param = functionStr[j].Split(['=']);
							rvd.Add(param[0], param[1]);
						}
						if (temp == "My Elreria Account")
						{
							//This is to open My Elreria Account outside the Enterprise Page.
							userContext.reset();
							userContext.IsAync = false;
							userContext.CurrentAction = function;
							userContext.ToProgram = string.Empty;
							userContext.FromProgram = string.Empty;
							userContext.IrpFunction = function;
							userContext.OperationLevel = hTemp;
							setSupplementDescAndHeader(userContext, function);
							var pattern = @"^(https?://[^/]*\.ca)";
							var match = System.Text.RegularExpressions.Regex.Match(psIssuanceUrl, pattern);
							if (match.Success)
							{
								str = match.Groups[1].Value;
								return new RedirectResult(str + functionStr[0]);
							}
						}
						// This route is used at the end only if no case produced an ActionResult.
						tuple = new Tuple<string, RouteValueDictionary>(functionStr[0].ToString(), rvd);
					}
					//CVIEW don't save function text, so this if condition is to avoid the situation of overwriting SupplementDesc and SupplementDescHeader.
					if (!userContext.IsInternal && function != "SIGN OFF" && userContext.IrpFunction != "My Elreria Account")
					{
						if (StringUtil.equalsIgnoreCase(function, "O/O") || tuple != null && !StringUtil.equalsIgnoreCaseOr(tuple.Item2["displayPage"].ToString(), ControllerConstants.DisplayPage.LOST_FOUND_UPDATE.ToString(), ControllerConstants.DisplayPage.MANAGE_PERMIT_ISSUE_LOCATION.ToString()))
						{
							int accountNumber = userContext.AccountNumber;
							//Exclude error message for Service provider utility dashboard
							if (accountNumber == 0 && StringUtil.equalsIgnoreCase(userContext.Role, CustomRoles.ServiceProvider))
							{
							}
						}
					}
					// Other applications get the current query string without its leading '?'. For
					// example, "?x=1&y=2" becomes "x=1&y=2". redirectFlag is passed by ref, so the
					// callee's change decides whether the session reset below runs.
					if (!StringUtil.equalsIgnoreCase(appType, "ENT"))
					{
						String queryStr = string.Empty;
						if (HttpContext.Request.Path.HasValue)
						{
							string rawUrl = HttpContext.Request.QueryString.Value;
							string[] temp1 = rawUrl.Split(new string[] { "?" }, StringSplitOptions.None);
							if (temp1.Length > 1)
							{
								queryStr = temp1[1];
							}
						}
						actionResult = _basePageController.redirectToOtherApplicationFunction(userContext, appType, queryStr, ref redirectFlag);
					}
					else
					{
						string url;
						// This switch uses the stripped text. Cases that append to pageUrl start
						// from an empty string, so pageUrl becomes only a query such as
						// "?CUST_TYPE=I", which is then redirected below.
						switch (function)
						{
							case "CREATE_IND_CUSTOMER":
								pageUrl = pageUrl + "?CUST_TYPE=I";
								break;
							// Organization customer
							case "CREATE_ORG_CUSTOMER":
								pageUrl = pageUrl + "?CUST_TYPE=B";
								break;

							case "CASH_DRAWER_INITIALIZE":
								// The cash-drawer type is sent encrypted and URL-encoded, like the
								// other encrypted query values in this method.
								pageUrl = pageUrl + "?CASH_DR_TYPE=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted("CASH_INT"));
								break;
							case "CASH_DRAWER_MAINTAIN":
								pageUrl = pageUrl + "?CASH_DR_TYPE=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted("CASH_MNT"));
								break;
							case "CASH_DRAWER_HOLD":
								pageUrl = pageUrl + "?CASH_DR_TYPE=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted("CASH_HOLD"));
								break;
							// These inquiry cases only clear redirectFlag, which keeps the current
							// session fields from being reset below.
							case "CLIENTINQUIRY":
								redirectFlag = false;
								break;
							case "Escrow Enquiry":
								redirectFlag = false;
								break;
							case "IRPPERMITINQUIRY":
								redirectFlag = false;
								break;
							case "ENT_BATCH_INQUIRY":
								redirectFlag = false;
								break;
							// These tab-level functions all go to the common-functions redirect
							// named by the function text.
							case "ENTERPRISE":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "IRP":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "HAZTRIPPERMIT":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "O/O":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "FUEL TAX":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "IFTA":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "CVIEW":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "DMVFIRST":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "CMVS":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "TTL":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "AUDIT_TRACKING":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "LICENSE":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "FINANCE":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "INVENTORY":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;

							case "USER_MANAGEMENT":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "PENDING":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "IFPENDING":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "WEB PENDING":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;
							case "WEBPROCESSING_DASHBOARD":
								actionResult = _basePageController.redirectToCommonFunctions(userContext, function);
								break;

							// If both a cartId and an MCSToken are present, a direct payment is
							// set up in the session and the response goes to the cart page. With
							// only a cartId, the id is re-encrypted into pageUrl. In both cases
							// the FINANCE tab becomes the default.
							case "CART_PAYMENT":
								String cartId = _ServiceUtil.getCelticDecrypted(appUtil.getQueryStringValue("cartId"));
								String MCSToken = appUtil.getQueryStringValue("MCSToken");
								if (StringUtil.isBlank(function))
								{
									pageUrl = "Payment/CartPayment.aspx";
									if (!getRedirectUrl) HttpContext.Response.Redirect(pageUrl);
								}
								else if (StringUtil.isNotBlank(cartId) && StringUtil.isNotBlank(MCSToken))
								{
									cartId = _ServiceUtil.getCelticDecrypted(appUtil.getQueryStringValue("cartId"));
									userContext.CartId = StringUtil.ConvertToInt(cartId);
									userContext.IsDirectPayment = Constants.YES;
									userContext.SupplementDescHeader = "Title Application";
									pageUrl = "Payment/CartPayment.aspx";
									if (!getRedirectUrl) HttpContext.Response.Redirect(pageUrl);
								}
								else if (StringUtil.isNotBlank(cartId))
								{
									if (!StringUtil.isBlank(cartId))
									{
										pageUrl = pageUrl + "?cartId=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(cartId));
									}
								}
								_basePageController.setDefaultTabIdByFunctionText("FINANCE", userContext, false);
								break;

							// Dashboard forward: the code clears redirectFlag so the values it
							// sets survive, sets the application type and tab, and opens a token
							// window from now to now plus RequestTimeOut seconds. With 300, the
							// window is five minutes. Then it hands off by DB session or by form
							// post, depending on IsSessionUsingDB.
							case "FORWARD_TO_ENT_PMT_WIP_FROM_USER_DASHBOARD":
								redirectFlag = false;
								userContext.ApplicationType = "PMT";
								userContext.IrpFunction = function;
								_basePageController.setDefaultTabIdByFunctionText("HAZTRIPPERMIT", userContext, false);
								userContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
								userContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));

								url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/IRPPermit/ProcessRequest/" + ControllerConstants.DisplayPage.PERMIT_WIP_PROCESS.ToString();
								if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
									actionResult = _basePageController.RedirectToEnterpriseBydb(url, userContext);
								else
									actionResult = _basePageController.RedirectToEnterpriseByFormPost(url, userContext);
								break;
							case "FORWARD_TO_IRP_WIP_FROM_USER_DASHBOARD":
								redirectFlag = false;
								userContext.ApplicationType = "IRP";
								userContext.IrpFunction = function;
								_basePageController.setDefaultTabIdByFunctionText("IRP", userContext, false);
								userContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
								userContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
								url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IRPPath + "/WIP/ProcessRequest/" + ControllerConstants.DisplayPage.WIP.ToString();
								if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
									actionResult = _basePageController.RedirectToIrpBydb(url, userContext);
								else
									actionResult = _basePageController.RedirectToIrpByFormPost(url, userContext);
								break;
							case "FORWARD_TO_AUDIT_WIP_FROM_USER_DASHBOARD":
								redirectFlag = false;
								userContext.ApplicationType = "AUDT";
								userContext.IrpFunction = function;
								setSupplementDescAndHeader(userContext, AppResources.lblauditprocessing);
								_basePageController.setDefaultTabIdByFunctionText("AUDIT_TRACKING", userContext, false);
								// This fixed value is set after setDefaultTabIdByFunctionText, so
								// it replaces whatever tab that call chose.
								userContext.DefaultTabId = "24";
								userContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
								userContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
								url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._AuditTrackingPath + "/AUDIT/ProcessRequest/" + ControllerConstants.DisplayPage.AUDIT_TRACKING_WIP.ToString();
								if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
									actionResult = _basePageController.RedirectToAuditTrackingBydb(url, userContext);
								else
									actionResult = _basePageController.RedirectToAuditTrackingByFormPost(url, userContext);
								break;
							case "FORWARD_TO_LIC_WIP_FROM_USER_DASHBOARD":
								redirectFlag = false;
								userContext.ApplicationType = "LIC";
								userContext.IrpFunction = function;
								_basePageController.setDefaultTabIdByFunctionText("LICENSE", userContext, false);
								userContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
								userContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
								url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._LicensePath + "/WIP/ProcessRequest/" + ControllerConstants.DisplayPage.WIP.ToString();
								if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
									actionResult = _basePageController.RedirectToLicenseBydb(url, userContext);
								else
									actionResult = _basePageController.RedirectToLicenseByFormPost(url, userContext);
								break;
							case "FORWARD_TO_IFTA_WIP_FROM_USER_DASHBOARD":
							case "FORWARD_TO_IFTA_TAX_WIP_FROM_USER_DASHBOARD":
							case "FORWARD_TO_IFTA_AUDIT_WIP_FROM_USER_DASHBOARD":
								redirectFlag = false;
								userContext.ApplicationType = "IFTA";
								userContext.IrpFunction = function;
								_basePageController.setDefaultTabIdByFunctionText("IFTA", userContext, false);
								userContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
								userContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
								String targetUrl = "";
								// The three IFTA forwards share the setup and differ only in the
								// display page chosen here. targetUrl is declared in this case and
								// reused by the CREDENTIAL_ASSIGNMENT case.
								switch (function)
								{
									case "FORWARD_TO_IFTA_WIP_FROM_USER_DASHBOARD":
										targetUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IFTAPath + "/WIP/ProcessRequest/" + ControllerConstants.DisplayPage.IFTA_WIP.ToString();
										break;
									case "FORWARD_TO_IFTA_TAX_WIP_FROM_USER_DASHBOARD":
										targetUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IFTAPath + "/WIP/ProcessRequest/" + ControllerConstants.DisplayPage.IFTA_TAX_WIP.ToString();
										break;
									case "FORWARD_TO_IFTA_AUDIT_WIP_FROM_USER_DASHBOARD":
										targetUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IFTAPath + "/WIP/ProcessRequest/" + ControllerConstants.DisplayPage.IFTA_AUDIT_WIP.ToString();
										break;
								}
								if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
									actionResult = _basePageController.RedirectToIFTABydb(targetUrl, userContext);
								else
									actionResult = _basePageController.RedirectToIFTAByFormPost(targetUrl, userContext);
								break;
							case "FORWARD_TO_FUELTAX_TAX_WIP_FROM_USER_DASHBOARD":
								redirectFlag = false;
								userContext.ApplicationType = "FTAX";
								userContext.IrpFunction = function;
								_basePageController.setDefaultTabIdByFunctionText("FUEL TAX", userContext, false);
								userContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
								userContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
								// Reset before an inner switch that has a single case, so url is
								// empty for any other text.
								url = "";
								switch (function)
								{
									case "FORWARD_TO_FUELTAX_TAX_WIP_FROM_USER_DASHBOARD":
										url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._FuelTaxPath + "/WIP/ProcessRequest/" + ControllerConstants.DisplayPage.IFTA_TAX_WIP.ToString();
										break;
								}
								if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
									actionResult = _basePageController.RedirectToFuelTaxBydb(url, userContext);
								else
									actionResult = _basePageController.RedirectToFuelTaxByFormPost(url, userContext);
								break;
							case "FORWARD_TO_PERMIT_WIP_FROM_USER_DASHBOARD":
								redirectFlag = false;
								userContext.ApplicationType = "O/O";
								userContext.IrpFunction = function;
								_basePageController.setDefaultTabIdByFunctionText("O/O", userContext, false);
								userContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
								userContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
								// The permit target uses the OO display-page enum, not the general
								// one.
								url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._PermitPath + "/WIP/ProcessRequest/" + ControllerConstants.OO.DisplayPage.PERMIT_WIP_PROCESS.ToString();
								if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
									actionResult = _basePageController.RedirectToPermitBydb(url, userContext);
								else
									actionResult = _basePageController.RedirectToPermitByFormPost(url, userContext);
								break;
							// Same hand-off pattern as the dashboard forwards, but ApplicationType
							// is left unchanged.
							case "CREDENTIAL_ASSIGNMENT":
								userContext.IrpFunction = function;
								redirectFlag = false;
								userContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
								userContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
								_basePageController.setDefaultTabIdByFunctionText("IRP", userContext, false);
								//call credential assignment method

								targetUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IRPPath + "/CredentialAssignment/ProcessRequest/" + ControllerConstants.DisplayPage.CREDENTIAL_ASSIGNMENT.ToString();
								if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
									actionResult = _basePageController.RedirectToIrpBydb(targetUrl, userContext);
								else
									actionResult = _basePageController.RedirectToIrpByFormPost(targetUrl, userContext);
								break;
							case "OLD_CREDENTIAL_ASSIGNMENT":
								// These cases record ReturnPath and IrpFunction in the session and
								// prepare a post to the IRP path with an empty
								// communicationString. They return no ActionResult, and they leave
								// redirectFlag as it was.
								RemotePost postn05 = new RemotePost(httpContextAccessor);
								postn05.Url = Constants.UtilSettings.IRPPath;
								userContext.ReturnPath = Constants.UtilSettings.EntPath;
								userContext.IrpFunction = "OLD_CREDENTIAL_ASSIGNMENT";
								postn05.Add("communicationString", string.Empty);
								break;
							case "INTERMEDIATEPAGE_4_OLD_CREDENTIAL_ASSIGNMENT":
								RemotePost post03 = new RemotePost(httpContextAccessor);
								post03.Url = Constants.UtilSettings.IRPPath;
								userContext.ReturnPath = Constants.UtilSettings.EntPath;
								userContext.IrpFunction = "INTERMEDIATEPAGE_4_OLD_CREDENTIAL_ASSIGNMENT";
								post03.Add("communicationString", string.Empty);
								break;
							case "POST_PAYMENT":
								RemotePost post1 = new RemotePost(httpContextAccessor);
								post1.Url = Constants.UtilSettings.IRPPath;
								userContext.ReturnPath = Constants.UtilSettings.EntPath;
								userContext.IrpFunction = "POST_PAYMENT";
								post1.Add("communicationString", string.Empty);
								break;
							case "TRANSFER_TO_IRP_FOR_AAC":
								RemotePost post2 = new RemotePost(httpContextAccessor);
								post2.Url = Constants.UtilSettings.IRPPath;
								userContext.ReturnPath = Constants.UtilSettings.EntPath;
								userContext.IrpFunction = "TRANSFER_TO_IRP_FOR_AAC";
								post2.Add("communicationString", string.Empty);
								break;
							case "WEB_PENDING":
								RemotePost post3 = new RemotePost(httpContextAccessor);
								post3.Url = Constants.UtilSettings.IRPPath;
								userContext.ReturnPath = Constants.UtilSettings.EntPath;
								userContext.IrpFunction = "WEB_PENDING";
								post3.Add("communicationString", string.Empty);
								break;
							case "WEB_WIP":
								RemotePost post4 = new RemotePost(httpContextAccessor);
								post4.Url = Constants.UtilSettings.IRPPath;
								userContext.ReturnPath = Constants.UtilSettings.EntPath;
								userContext.IrpFunction = "WEB_WIP";
								post4.Add("communicationString", string.Empty);
								break;
							case "SIGN OFF":
								actionResult = _basePageController.logOffApplication(userContext);
								break;
							case "DEFAULT":
								// A plain text "DEFAULT" matches both here and the temp check
								// below, so the redirect is set twice.
								pageUrl = "~/Enterprise.aspx";
								if (!getRedirectUrl) HttpContext.Response.Redirect(pageUrl);
								break;
							case "LOGIN":
								actionResult = _basePageController.logOffApplication(userContext);
								break;
							case "search_client":
								setSupplementDescAndHeader(userContext, "NEW CLIENT");
								redirectFlag = false;
								pageUrl = "Client/ClientSearchPage.aspx";
								if (!getRedirectUrl) HttpContext.Response.Redirect(pageUrl);
								break;
							case "GoToEntCartPayFromWebPending":
								pageUrl = "Payment/CartPayment.aspx";
								break;
							// The target depends on the SupplementDesc left by an earlier request.
							// IFTA and fuel-tax text pick their applications, and anything else
							// goes to IRP. Only the IFTA branch rewrites SupplementDesc to "NEW
							// ACCOUNT".
							case "NEW ACCOUNT":
								userContext.IrpFunction = function;
								redirectFlag = false;
								userContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
								userContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
								url = "";
								if (userContext.SupplementDesc == "NEW IFTA ACCOUNT")
								{
									userContext.SupplementDesc = "NEW ACCOUNT";
									userContext.ApplicationType = "IFTA";
									url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IFTAPath + "/IftaAccount/ProcessRequest/" + ControllerConstants.DisplayPage.ENQUIRY.ToString();
									_basePageController.setDefaultTabIdByFunctionText("IFTA", userContext, false);
									if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
										actionResult = _basePageController.RedirectToIFTABydb(url, userContext);
									else
										actionResult = _basePageController.RedirectToIFTAByFormPost(url, userContext);
								}
								else if (userContext.SupplementDesc == "NEW FUEL TAX ACCOUNT")
								{
									userContext.ApplicationType = "FTAX";
									url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._FuelTaxPath + "/FuelTaxAccount/ProcessRequest/" + ControllerConstants.DisplayPage.ENQUIRY.ToString();
									_basePageController.setDefaultTabIdByFunctionText("FUEL TAX", userContext, false);
									if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
									{
										actionResult = _basePageController.RedirectToFuelTaxBydb(url, userContext);
									}
									else
									{
										actionResult = _basePageController.RedirectToFuelTaxByFormPost(url, userContext);
									}
								}
								else
								{
									userContext.ApplicationType = "IRP";
									url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IRPPath + "/IRPAccount/ProcessRequest/" + ControllerConstants.DisplayPage.ENQUIRY.ToString();
									_basePageController.setDefaultTabIdByFunctionText("IRP", userContext, false);
									if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
										actionResult = _basePageController.RedirectToIrpBydb(url, userContext);
									else
										actionResult = _basePageController.RedirectToIrpByFormPost(url, userContext);
								}
								break;
							case "APR":
								redirectFlag = false;
								userContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
								// The permit account page is opened with an empty header, inside
								// the same token window as the forwards.
								url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._PermitPath + "/Account/ProcessRequest/" + ControllerConstants.OO.DisplayPage.PERMIT_ACCOUNT.ToString();
								userContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
								_basePageController.setDefaultTabIdByFunctionText("O/O", userContext, false);
								userContext.SupplementDescHeader = string.Empty;
								if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
									actionResult = _basePageController.RedirectToPermitBydb(url, userContext);
								else
									actionResult = _basePageController.RedirectToPermitByFormPost(url, userContext);
								break;
							case "CHANGE_LOCATION":
							case "UPDATE_PROFILE":
							case "SETTINGS":
								// These cases set the default tab and mark the side-menu button
								// active.
								_basePageController.setDefaultTabIdByFunctionText("ENTERPRISE", userContext, false);
								// To enable the side menu bar button ACTIVE
								userContext.ActiveSideMenu = "ENTERPRISE";
								break;
							case "PERMIT_ISSUE_LOCATION":
								_basePageController.setDefaultTabIdByFunctionText("USER_MANAGEMENT", userContext, false);
								// To enable the side menu bar button ACTIVE
								userContext.ActiveSideMenu = "USER_MANAGEMENT";
								break;
							case "STATUS INQUIRY":
								// Set explicitly, so a leading double tilde on these texts still
								// ends in a session reset.
								redirectFlag = true;
								break;
							case "INVENTORY INQUIRY":
								redirectFlag = true;
								break;
							case "AD HOC":
								redirectFlag = false;
								break;
							case "CREDENCIALASSIGNMENT":
								// The misspelled dashboard text is mapped to the
								// CREDENTIAL_ASSIGNMENT function and sent to the same IRP page.
								userContext.IrpFunction = "CREDENTIAL_ASSIGNMENT";
								userContext.ApplicationType = "IRP";
								userContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
								userContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
								url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IRPPath + "/CredentialAssignment/ProcessRequest/" + ControllerConstants.DisplayPage.CREDENTIAL_ASSIGNMENT.ToString();
								_basePageController.setDefaultTabIdByFunctionText("IRP", userContext, false);
								if (Constants.UtilSettings.IsSessionUsingDB == Constants.YES)
									actionResult = _basePageController.RedirectToIrpBydb(url, userContext);
								else
									actionResult = _basePageController.RedirectToIrpByFormPost(url, userContext);
								break;

							case "SUPPORT":
								_basePageController.setDefaultTabIdByFunctionText("SUPPORT", userContext, false);
								// To enable the side menu bar button ACTIVE
								userContext.ActiveSideMenu = "SUPPORT";
								break;
						}
						// These checks use temp, so they match only when the text had no tilde
						// prefix.
						if ("DEFAULT".Equals(temp))
						{
							pageUrl = "~/Enterprise.aspx";
							if (!getRedirectUrl) HttpContext.Response.Redirect(pageUrl);
						}
						else if ("LOGIN".Equals(temp))
						{
							actionResult = _basePageController.logOffApplication(userContext);
						}
						else if (StringUtil.isBlank(function))
						{
							if ("WEB_SUBMIT".Equals(temp))
							{
								pageUrl = "WebProcessing/PendingWebProc.aspx";
								if (!getRedirectUrl) HttpContext.Response.Redirect(pageUrl);
							}
							else if ("WEB_WIP".Equals(temp))
							{
								pageUrl = "~/Enterprise.aspx?Show=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted("WIP"));
								if (!getRedirectUrl) HttpContext.Response.Redirect(pageUrl);
							}
						}
						// NON_CORE_ functions go to the LCS transaction URL. Each parameter is
						// encrypted, then URL-encoded. PId is added only when the identity server
						// is disabled. The times use "ddMMyyyyHHmmss", and endTime is
						// RequestTimeOut seconds after startTime.
						if (function.Contains("NON_CORE_"))
						{
							pageUrl = Constants.UtilSettings.LcsTransactionUrl
								+ "?functionName="
								+ HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(cfDto.FunctionUrl.Replace("?functionName=", "")));
							pageUrl = pageUrl + "&UId=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(userContext.UserId));
							if (!Constants.UtilSettings.IdentityServerEnabled)
							{
								pageUrl = pageUrl + "&PId=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(userContext.UserPass));
							}
							pageUrl = pageUrl + "&OfficeId=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(userContext.OfficeId));
							pageUrl = pageUrl + "&MainFrameUserId=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(userContext.MainFrameUserId));
							pageUrl = pageUrl + "&startTime=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(appUtil.getCanadianTime().ToString("ddMMyyyyHHmmss")));
							pageUrl = pageUrl + "&endTime=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(appUtil.getCanadianTime().AddSeconds(Constants.UtilSettings.RequestTimeOut).ToString("ddMMyyyyHHmmss")));
							pageUrl = pageUrl + "&TokenId=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(_ServiceUtil.getTokenId()));
							pageUrl = pageUrl + "&ThemeSelected=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(userContext.UserThemePref));
							// The log shows the same parameters unencrypted and leaves out PId.
							String logMsg = "\nfunctionName=" + cfDto.FunctionUrl.Replace("?functionName=", "");
							logMsg += "\nUId=" + userContext.UserId;
							logMsg += "\nOfficeId=" + userContext.OfficeId;
							logMsg += "\nMainFrameUserId=" + userContext.MainFrameUserId;
							logMsg += "\nstartTime=" + appUtil.getCanadianTime().ToString("ddMMyyyyHHmmss");
							logMsg += "\nendTime=" + appUtil.getCanadianTime().AddSeconds(Constants.UtilSettings.RequestTimeOut).ToString("ddMMyyyyHHmmss");
							logMsg += "\nTokenId=" + _ServiceUtil.getTokenId();
							logMsg += "\nThemeSelected=" + userContext.UserThemePref;
							logger.info("LCS URL : " + Constants.UtilSettings.LcsTransactionUrl);
							logger.info("LCS Parameters : " + logMsg.Replace("\n", System.Environment.NewLine));
							if (!getRedirectUrl)
							{
								HttpContext.Response.Redirect(pageUrl);
							}
						}
						// The reset runs for normal navigation or for a popup URL request. It
						// replaces CurrentAction, IrpFunction, OperationLevel and the description
						// fields, which is why cases that prepare their own session values clear
						// redirectFlag.
						if ((function != null && redirectFlag && !getRedirectUrl) || (isPopup && getRedirectUrl))
						{
							userContext.reset();
							userContext.IsAync = false;
							userContext.CurrentAction = function;
							userContext.ToProgram = string.Empty;
							userContext.FromProgram = string.Empty;
							userContext.IrpFunction = function;
							userContext.OperationLevel = hTemp;
							setSupplementDescAndHeader(userContext, function);
						}
					}
				}
				// Any pageUrl built above becomes a direct redirect unless this is a popup or a
				// URL-only request.
				if (pageUrl != string.Empty)
				{
					if (!isPopup && !getRedirectUrl) HttpContext.Response.Redirect(pageUrl);
				}
				if (getRedirectUrl && StringUtil.isNotBlank(pageUrl)) pageName = pageUrl;
			}
			// This write-back comes after every session change in the method; changes made after
			// it would be lost.
			session.FromSessionContextVO(userContext);
			// If no case produced a result, the code routes to the FunctionUrl controller's
			// ProcessRequest action with its route values. For example, "Irp;displayPage=WIP"
			// gives controller Irp, action ProcessRequest, displayPage WIP. CVIEW never takes this
			// path.
			if (actionResult == null && tuple != null && !StringUtil.equalsIgnoreCase(function, "CVIEW"))
			{
				tuple.Item2.Add("controller", tuple.Item1);
				tuple.Item2.Add("action", "ProcessRequest");
				var rtrdd = new RedirectToRouteResult(tuple.Item2);
				actionResult = rtrdd;
			}
			logger.debug("Exiting PageControllerForEnterprise.redirectToPage() ");
			return actionResult;
		}
		/// <summary>
		/// Both description and header start as the text with underscores turned into spaces;
		/// "NEW_CLIENT" becomes "NEW CLIENT". If the text matches a function row with a tab, the
		/// header becomes that tab's English or French name in proper casing. Other languages keep
		/// the spaced text.
		/// </summary>
		private void setSupplementDescAndHeader(SessionContext context, string temp)
		{
			context.SupplementDesc = temp.Replace("_", " ");
			context.SupplementDescHeader = temp.Replace("_", " ");
			var functionDto = _cdFunctionDao.getCdFunctionDto(temp);
			if (functionDto != null)
			{
				var tabDto = _cdTabDao.getCdTabDtoByFunctionID(functionDto.FunctionId);
				if (tabDto != null)
				{
					if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
					{
						context.SupplementDescHeader = appUtil.ChangeToProperCasing(tabDto.TabName);
					}
					else if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
					{
						context.SupplementDescHeader = appUtil.ChangeToProperCasing(tabDto.TabNamef);
					}
				}
			}
		}
	}
}
