/*
 * Turns an encrypted side-menu action into an MVC redirect for the current user. redirectToPage
 * loads the session context, decrypts the action and strips its tilde prefixes. It maps a few
 * aliases, then checks the user's role for the function; a denied user is sent to the common
 * functions page with an error and may be logged off. An allowed request is routed by appType and
 * action to BasePageController redirects, or else to a RedirectToRouteResult built from the
 * function's stored URL. The changed SessionContext is passed back to the web session context
 * before the result is returned.
 */
namespace Utility.Core.MVC
{
    using GenDataLayer.Standard.Dao;
    using GenServiceLayer.Standard.Interface;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Routing;
    using System;
    using System.Linq;
    using Utility.Core.Util;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;
    using static Utility.Standard.Util.ControllerConstants;

    /// <summary>
    /// This class holds methods for sideMenu redirection
    /// </summary>    
    public class PageControllerForAutomatedRouting
    {
        #region Variables

        /// <summary>
        /// Used only when the role check fails, to set DefaultTabId to the "Permits" tab of "ENT".
        /// </summary>
        private readonly CdTabDao _cdTabDao;

        /// <summary>
        /// Source of function rows: FunctionTxt decides logoff on denial, and FunctionUrl is parsed
        /// into controller and route values.
        /// </summary>
        private readonly CdFunctionDao _cdFunctionDao;

        /// <summary>
        /// Answers whether a user id has a function name assigned, which decides the allowed and
        /// denied paths.
        /// </summary>
        private readonly MvRoleFunctionDao _MvRoleFunctionDao;

        /// <summary>
        /// Builds every outgoing redirect result and performs the logoff and default-tab updates.
        /// </summary>
        private readonly BasePageController _basePageController;

        /// <summary>
        /// Read and deleted only on the denied path when AllowSingleSessionForUser is "Y".
        /// </summary>
        private readonly MvUserSessionDao _MvUserSessionDao;

        /// <summary>
        /// Decrypts the incoming action and encodes the "Function" route value for inquiry actions.
        /// </summary>
        private readonly IServiceUtil _ServiceUtil;

        /// <summary>
        /// The session is read through this accessor when redirectToPage runs.
        /// </summary>
        private readonly IHttpContextAccessor httpContextAccessor;

        /// <summary>
        /// Captured once in the constructor, so request form, path and query reads use the request
        /// that was current at construction, while the session is read through the accessor at call
        /// time.
        /// </summary>
        private readonly HttpContext HttpContext;

        /// <summary>
        /// logger is a private attribute of the type Logger
        /// It is assigned the instance of the logger
        /// We have instance of the logger in Utility
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PageControllerForAutomatedRouting));


        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PageControllerForAutomatedRouting(CdTabDao cdTabDao, CdFunctionDao cdFunctionDao, BasePageController basePageController, MvRoleFunctionDao mvRoleFunctionDao, MvUserSessionDao mvUserSessionDao, IServiceUtil IServiceUtil, IHttpContextAccessor httpContextAccessor)
        {
            this._cdTabDao = cdTabDao;
            _ServiceUtil = IServiceUtil;
            this.httpContextAccessor = httpContextAccessor;
            // If the accessor has no current context when the instance is built, this field is
            // null and the first request read in redirectToPage throws, which the catch block
            // wraps.
            HttpContext = httpContextAccessor.HttpContext;
            this._cdFunctionDao = cdFunctionDao;
            this._basePageController = basePageController;
            this._MvRoleFunctionDao = mvRoleFunctionDao;
            this._MvUserSessionDao = mvUserSessionDao;

        }

        /// <summary>
        /// Returns the redirect for an encrypted action, or null when no branch and no function URL
        /// yields one (for example a blank decrypted action). appType "O/O" (any case) selects the
        /// action switch; any other value goes to the other-application redirect. getRedirectUrl
        /// true suppresses the session reset.
        /// </summary>
        public ActionResult redirectToPage(string action, string appType, bool isPopup, bool getRedirectUrl = false)
        {
            logger.info("Entering PageControllerForAutomatedRouting.redirectToPage() ");
            // Stays null unless a branch or the route fallback assigns it, so callers can receive
            // null.
            ActionResult locActionResult = null;
            // Item1 is the controller segment of the function URL, Item2 the key=value pairs that
            // follow it.
            Tuple<string, RouteValueDictionary> routeValues = null;
            string url = string.Empty;
            try
            {
                // All later session reads and writes go through locSessionContext, which is passed
                // back through FromSessionContextVO at the end of the try block.
                WebSessionContext locWebSessionContext = Utility.Core.SessionExtensions.GetSessionContext(httpContextAccessor.HttpContext.Session);
                SessionContext locSessionContext = locWebSessionContext.ToSessionContext();
                // From here on all matching uses locAction; the encrypted argument is not read
                // again.
                string locAction = _ServiceUtil.getCelticDecrypted(action);

                // Request.Form throws on requests without form content, so HasFormContentType is
                // checked first. Only a form post with a "communicationString" field copies the
                // previous CurrentAction into IrpFunction.
                if (HttpContext.Request.HasFormContentType && HttpContext.Request.Form["communicationString"].Count > 0)
                {
                    if (StringUtil.isNotBlank(locSessionContext.CurrentAction))
                    {
                        locSessionContext.IrpFunction = locSessionContext.CurrentAction;
                    }
                }

                // True means the session is reset after the switch, but only on the "O/O" path and
                // only when getRedirectUrl is false.
                bool toSendAwayCommand = true;
                string toSendAway = string.Empty;
                string tempAction = locAction;
                string strippedFuntion = string.Empty;
                // Non-empty only for actions that start with "~"; it selects which of the two
                // function URL lookups below runs.
                string function = string.Empty;

                // Tilde handling, traced: "~~X" becomes locAction "~X" with function "X" and no
                // session reset; "~X" keeps locAction "~X", sets function "X", turns off the reset
                // and sets isPopup. Either way locAction keeps one leading "~", which the "~..."
                // switch cases rely on.
                if (locAction != null && locAction.Trim() != string.Empty && locAction.Substring(0, 1) == "~")
                {
                    if (locAction.Substring(1, 1) == "~")
                    {
                        locAction = locAction.Substring(1);
                        toSendAwayCommand = false;
                    }
                    else
                    {
                        toSendAwayCommand = false;
                        isPopup = true;
                    }

                    function = locAction.Substring(1);
                }

                // function is used only if it still contains "~": "~~~X" gives locAction "~~X",
                // function "~X", so functionName is "~X". In every other case functionName is the
                // full locAction, e.g. "~BATCH INQUIRY".
                string functionName = StringUtil.isNotBlank(function) && function.Contains("~") ? function : locAction;
                // True means the request may proceed to routing; it is set either by the bypass
                // list below or by the role check.
                bool defaultCondition = false;
                if (StringUtil.isNotBlank(functionName))
                {
                    // The aliases rename only functionName, which feeds the role check. locAction
                    // is unchanged, so "CARTPAYMENT_ICON" is role-checked as "CART_PAYMENT" but
                    // still dispatched to case "CARTPAYMENT_ICON".
                    if (StringUtil.equalsIgnoreCaseOr(functionName, "CARTPAYMENT_ICON", "CARTPAYMENT"))
                    {
                        functionName = "CART_PAYMENT";
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(functionName, "~BATCH INQUIRY"))
                    {
                        functionName = "BATCHPROCESS_OO";
                    }
                    else if (StringUtil.equalsIgnoreCase(functionName, "FORWARDTOENTCLIENTSEARCHINSERT"))
                    {
                        functionName = "APR";
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(functionName, "PERMIT", "LOAD_AND_DIMENSION", "ROUTING_AUTOMATED", "PERMIT_CONDITIONS", "PERMIT_VERIFICATION", "PERMIT_BILLING", "PERMIT_QUEUE", "Add Bridge Search"))
                    {
                        defaultCondition = true;
                    }
                    if (!defaultCondition)
                    {
                        // The function row is loaded before the role check because the denial path
                        // below reads FunctionTxt from it. If the row is missing, that step is
                        // skipped.
                        CdFunctionDto locCdFunctionDto = _cdFunctionDao.getCdFunctionDto(functionName);

                        // The role check uses the aliased functionName, not locAction.
                        defaultCondition = _MvRoleFunctionDao.isFunctionAssignedToUser(locSessionContext.UserId, functionName);

                        // On denial defaultCondition stays false, so the routing block is skipped
                        // and routeValues stays null; the result returned is the common-functions
                        // redirect built below.
                        if (!defaultCondition)
                        {
                            CdTabDto locCdTabDto = _cdTabDao.getCdTabDtoByName("Permits", "ENT");
                            locSessionContext.DefaultTabId = locCdTabDto.TabId.ToString();

                            // The error is added before the redirect result is built, so it is on
                            // the session when that result is created.
                            locSessionContext.AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN40"));

                            locActionResult = _basePageController.redirectToCommonFunctions(locSessionContext, "PRMT");

                            // Logoff happens only when the function row exists and its FunctionTxt
                            // contains "~"; other denied requests keep the session and just
                            // redirect.
                            if (locCdFunctionDto != null && locCdFunctionDto.FunctionTxt.Contains("~"))
                            {
                                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowSingleSessionForUser, "Y"))
                                {
                                    MvUserSessionDto locMvUserSessionDto1 = _MvUserSessionDao.getMvUserSessionDto(locSessionContext.UserId);
                                    // The stored user-session row is deleted only when its GUID
                                    // matches this session's GUID, so a row belonging to another
                                    // session is left in place.
                                    if (locMvUserSessionDto1 != null && StringUtil.equalsIgnoreCase(locMvUserSessionDto1.SessnGuid, locSessionContext.SessionGUID))
                                    {
                                        _MvUserSessionDao.deleteMvUserSessionDto(locSessionContext.UserId);
                                        locSessionContext.SessionGUIDStored = false;
                                    }
                                }
                                // Runs after the redirect result was chosen; the result from the
                                // common-functions call is still the one returned.
                                _basePageController.logOffApplication(locSessionContext);

                            }
                        }
                    }
                }

                if (defaultCondition)
                {
                    // Plain actions look up the function row by locAction, not by the aliased
                    // functionName. FunctionUrl is split on ';' with empty parts dropped:
                    // "Inquiry;mode=view;id=3" gives controller "Inquiry" and route values
                    // mode=view, id=3. Each later part must contain '='; text after a second '='
                    // is dropped.
                    if (StringUtil.isNotBlank(locAction) && StringUtil.isBlank(function))
                    {
                        CdFunctionDto cdFunctionDto = _cdFunctionDao.getCdFunctionDto(locAction);
                        if (cdFunctionDto != null)
                        {
                            string[] values = cdFunctionDto.FunctionUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            RouteValueDictionary routeValuesDictionary = new RouteValueDictionary();

                            for (int i = 1; i < values.Length; i++)
                            {
                                string[] values1 = values[i].Split(new Char[] { '=' });
                                routeValuesDictionary.Add(values1[0], values1[1]);
                            }

                            routeValues = new Tuple<string, RouteValueDictionary>(values[0].ToString(), routeValuesDictionary);
                        }
                    }

                    // Tilde actions use the same parsing, looking up locAction with its leading
                    // "~" (e.g. "~BRIDGEINQUIRY"). This block and the previous one never both run,
                    // since function is either blank or not.
                    if (StringUtil.isNotBlank(function))
                    {
                        CdFunctionDto locCdFunctionDto = _cdFunctionDao.getCdFunctionDto(locAction);

                        if (locCdFunctionDto != null)
                        {
                            string[] values = locCdFunctionDto.FunctionUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                            RouteValueDictionary routeValues1 =
                                       new RouteValueDictionary();
                            for (int i = 1; i < values.Length; i++)
                            {
                                string[] values1 = values[i].Split(new Char[] { '=' });
                                routeValues1.Add(values1[0], values1[1]);
                            }

                            routeValues = new
                                Tuple<string, RouteValueDictionary>(values[0].ToString(), routeValues1);
                        }
                    }

                    // Any appType other than "O/O" goes to the other-application redirect. That
                    // call may change toSendAwayCommand through ref. The query text is taken from
                    // anything after "?" in the request URL.
                    if (!StringUtil.equalsIgnoreCase(appType, "O/O"))
                    {
                        string queryParams = string.Empty;
                        if (StringUtil.isNotBlank(HttpContext.Request.Path))
                        {
                            // QueryString.Value carries its leading "?", so "/Home/Go" plus
                            // "?a=1&b=2" splits into "/Home/Go" and "a=1&b=2", and queryParams
                            // becomes "a=1&b=2". With no query string only one part exists and
                            // queryParams stays empty; text after a second "?" is dropped.
                            string[] componentsQuery = (HttpContext.Request.Path.Value + HttpContext.Request.QueryString.Value).Split(new string[] { "?" }, StringSplitOptions.RemoveEmptyEntries);

                            if (componentsQuery.Length > 1)
                            {
                                queryParams = componentsQuery[1];
                            }
                        }
                        locActionResult = _basePageController.redirectToOtherApplicationFunction(locSessionContext, appType, queryParams, ref toSendAwayCommand);
                    }
                    else
                    {
                        // This switch is exact and case-sensitive, unlike the ignore-case checks
                        // above: "permit" bypasses the role check but lands in default, not case
                        // "PERMIT".
                        switch (locAction)
                        {
                            // Sends to PermitPath as given, with no page segment appended, and
                            // clears IrpFunction; toSendAwayCommand keeps its earlier value.
                            case "O/O":
                                locSessionContext.ReturnPath = Constants.UtilSettings.EntPath;
                                locSessionContext.IrpFunction = string.Empty;
                                locSessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                // The token window runs from now to now plus RequestTimeOut
                                // seconds: a setting of "300" gives five minutes. A non-numeric
                                // setting makes Convert.ToInt32 throw, which the catch block
                                // wraps.
                                locSessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Convert.ToInt32(Constants.UtilSettings.RequestTimeOut)));
                                locSessionContext.ApplicationType = "O/O";
                                string SendAway = Constants.UtilSettings.PermitPath;
                                // The static Equals compares the two strings by value and is
                                // case-sensitive, so only exactly "Y" picks the db-backed handoff;
                                // any other value uses a form post.
                                if (Equals(Constants.UtilSettings.IsSessionUsingDB, "Y"))
                                {
                                    locActionResult = _basePageController.RedirectToPermitBydb(SendAway, locSessionContext);
                                }
                                else
                                {
                                    locActionResult = _basePageController.RedirectToPermitByFormPost(SendAway, locSessionContext);
                                }
                                break;

                            // The target URL is StartUrl, then _PermitPath, then a controller
                            // path, then the DisplayPage member name from ToString, e.g. ending in
                            // "/LoadDimension/ProcessRequest/LoadAndDimension".
                            case "LOAD_AND_DIMENSION":
                                toSendAwayCommand = false;
                                locSessionContext.ApplicationType = "O/O";
                                locSessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                locSessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Convert.ToInt32(Constants.UtilSettings.RequestTimeOut)));
                                string startUrl13 = Constants.UtilSettings.StartUrl;
                                string permitPath13 = Constants.UtilSettings._PermitPath;
                                string dimensionPath = "/LoadDimension/ProcessRequest/";
                                ControllerConstants.OO.DisplayPage indexDisplayPage13 = ControllerConstants.OO.DisplayPage.LoadAndDimension;
                                string url13 = startUrl13 + permitPath13 + dimensionPath + indexDisplayPage13.ToString();
                                if (Equals(Constants.UtilSettings.IsSessionUsingDB, "Y"))
                                {
                                    locActionResult = _basePageController.RedirectToPermitBydb(url13, locSessionContext);
                                }
                                else
                                {
                                    locActionResult = _basePageController.RedirectToPermitByFormPost(url13, locSessionContext);
                                }
                                break;

                            // Same steps as above; only the controller path and DisplayPage member
                            // differ. The same holds for the permit cases that follow.
                            case "PERMIT":
                                toSendAwayCommand = false;
                                locSessionContext.ApplicationType = "O/O";
                                locSessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                locSessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Convert.ToInt32(Constants.UtilSettings.RequestTimeOut)));
                                string startUrl = Constants.UtilSettings.StartUrl;
                                string permitPath = Constants.UtilSettings._PermitPath;
                                string generalPage = "/GeneralPage/ProcessRequest/";
                                ControllerConstants.OO.DisplayPage indexDisplayPage = ControllerConstants.OO.DisplayPage.GeneralPage;
                                string url1 = startUrl + permitPath + generalPage + indexDisplayPage.ToString();
                                if (Equals(Constants.UtilSettings.IsSessionUsingDB, "Y"))
                                {
                                    locActionResult = _basePageController.RedirectToPermitBydb(url1, locSessionContext);
                                }
                                else
                                {
                                    locActionResult = _basePageController.RedirectToPermitByFormPost(url1, locSessionContext);
                                }
                                break;

                            case "PERMIT_VERIFICATION":
                                toSendAwayCommand = false;
                                locSessionContext.ApplicationType = "O/O";
                                locSessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                locSessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Convert.ToInt32(Constants.UtilSettings.RequestTimeOut)));
                                string startUrl2 = Constants.UtilSettings.StartUrl;
                                string permitPath2 = Constants.UtilSettings._PermitPath;
                                string verification = "/Verification/ProcessRequest/";
                                ControllerConstants.OO.DisplayPage indexDisplayPage2 = ControllerConstants.OO.DisplayPage.Verification;
                                string url2 = startUrl2 + permitPath2 + verification + indexDisplayPage2.ToString();
                                if (Equals(Constants.UtilSettings.IsSessionUsingDB, "Y"))
                                {
                                    locActionResult = _basePageController.RedirectToPermitBydb(url2, locSessionContext);
                                }
                                else
                                {
                                    locActionResult = _basePageController.RedirectToPermitByFormPost(url2, locSessionContext);
                                }
                                break;

                            // "PERMIT_SVC" is not on the bypass list, so it reaches this case only
                            // after the role check passes.
                            case "PERMIT_SVC":
                                toSendAwayCommand = false;
                                locSessionContext.ApplicationType = "O/O";
                                locSessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                locSessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Convert.ToInt32(Constants.UtilSettings.RequestTimeOut)));
                                string startUrl3 = Constants.UtilSettings.StartUrl;
                                string permitPath3 = Constants.UtilSettings._PermitPath;
                                string svcpage = "/SVC/ProcessRequest/";
                                ControllerConstants.OO.DisplayPage indexDisplayPage3 = ControllerConstants.OO.DisplayPage.SVC;
                                string url3 = startUrl3 + permitPath3 + svcpage + indexDisplayPage3.ToString();
                                if (Equals(Constants.UtilSettings.IsSessionUsingDB, "Y"))
                                {
                                    locActionResult = _basePageController.RedirectToPermitBydb(url3, locSessionContext);
                                }
                                else
                                {
                                    locActionResult = _basePageController.RedirectToPermitByFormPost(url3, locSessionContext);
                                }
                                break;

                            case "PERMIT_BILLING":
                                toSendAwayCommand = false;
                                locSessionContext.ApplicationType = "O/O";
                                locSessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                locSessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Convert.ToInt32(Constants.UtilSettings.RequestTimeOut)));
                                string startUrl4 = Constants.UtilSettings.StartUrl;
                                string permitPath4 = Constants.UtilSettings._PermitPath;
                                string billingPath = "/Billing/ProcessRequest/";
                                ControllerConstants.OO.DisplayPage indexDisplayPage4 = ControllerConstants.OO.DisplayPage.Billing;
                                string url4 = startUrl4 + permitPath4 + billingPath + indexDisplayPage4.ToString();
                                if (Equals(Constants.UtilSettings.IsSessionUsingDB, "Y"))
                                {
                                    locActionResult = _basePageController.RedirectToPermitBydb(url4, locSessionContext);
                                }
                                else
                                {
                                    locActionResult = _basePageController.RedirectToPermitByFormPost(url4, locSessionContext);
                                }
                                break;

                            case "PERMIT_QUEUE":
                                toSendAwayCommand = false;
                                locSessionContext.ApplicationType = "O/O";
                                locSessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                locSessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Convert.ToInt32(Constants.UtilSettings.RequestTimeOut)));
                                string startUrl6 = Constants.UtilSettings.StartUrl;
                                string permitPath6 = Constants.UtilSettings._PermitPath;
                                string permitQueue = "/PermitQueue/ProcessRequest/";
                                ControllerConstants.OO.DisplayPage indexDisplayPage6 = ControllerConstants.OO.DisplayPage.PermitQueue;
                                string url6 = startUrl6 + permitPath6 + permitQueue + indexDisplayPage6.ToString();
                                if (Equals(Constants.UtilSettings.IsSessionUsingDB, "Y"))
                                {
                                    locActionResult = _basePageController.RedirectToPermitBydb(url6, locSessionContext);
                                }
                                else
                                {
                                    locActionResult = _basePageController.RedirectToPermitByFormPost(url6, locSessionContext);
                                }
                                break;

                            case "PERMIT_CONDITIONS":
                                toSendAwayCommand = false;
                                locSessionContext.ApplicationType = "O/O";
                                locSessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                locSessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Convert.ToInt32(Constants.UtilSettings.RequestTimeOut)));
                                string startUrl5 = Constants.UtilSettings.StartUrl;
                                string permitPath5 = Constants.UtilSettings._PermitPath;
                                string permitCondition = "/Conditions/ProcessRequest/";
                                ControllerConstants.OO.DisplayPage indexDisplayPage5 = ControllerConstants.OO.DisplayPage.PermitCondition;
                                string url5 = startUrl5 + permitPath5 + permitCondition + indexDisplayPage5.ToString();
                                if (Equals(Constants.UtilSettings.IsSessionUsingDB, "Y"))
                                {
                                    locActionResult = _basePageController.RedirectToPermitBydb(url5, locSessionContext);
                                }
                                else
                                {
                                    locActionResult = _basePageController.RedirectToPermitByFormPost(url5, locSessionContext);
                                }
                                break;

                            // These edit actions set no result here, so the redirect comes from
                            // the routeValues fallback below. toSendAwayCommand true lets the
                            // session reset run first.
                            case "ADDBRIDGE":
                            case "UPDATEBRIDGE":
                            case "CREATEMAP":
                            case "UPDATEMAP":
                            case "CREATERESTRICTION":
                            case "UPDATERESTRICTION":
                            case "ADDSEGMENT":
                            case "UPDATESEGMENT":
                            case "ADDENVELOPE":
                            case "UPDATEENVELOPE":
                                toSendAwayCommand = true;
                                break;
                            // These inquiry actions also leave the result to the fallback. They
                            // skip the session reset, and the fallback adds a "Function" route
                            // value for them.
                            case "~BRIDGEINQUIRY":
                            case "~MAPINQUIRY":
                            case "~INQUIRYRESTRICTION":
                            case "~SEGMENTINQUIRY":
                            case "~ENVELOPEINQUIRY":
                                toSendAwayCommand = false;
                                break;

                            // Switches the session to the "ENT" application with IrpFunction
                            // "CART_PAYMENT" and the FINANCE tab, marks the payment as direct, and
                            // clears CurrentData and CurrentData2 before redirecting to the
                            // enterprise cart payment page.
                            case "CartPayment":
                                toSendAwayCommand = false;
                                locSessionContext.ApplicationType = "ENT";
                                locSessionContext.IrpFunction = "CART_PAYMENT";
                                _basePageController.setDefaultTabIdByFunctionText("FINANCE", locSessionContext, false);
                                locSessionContext.IsDirectPayment = "Y";
                                locSessionContext.CurrentData = null;
                                locSessionContext.CurrentData2 = null;

                                locSessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                locSessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Convert.ToInt32(Constants.UtilSettings.RequestTimeOut)));

                                string startUrl12 = Constants.UtilSettings.StartUrl;
                                string EntPath12 = Constants.UtilSettings._EntPath;
                                string cpayment = "/CartPayment/ProcessRequest/";
                                DisplayPage indexDisplayPage12 = DisplayPage.CartPayment;

                                string url12 = startUrl12 + EntPath12 + cpayment + indexDisplayPage12.ToString();

                                if (Equals(Constants.UtilSettings.IsSessionUsingDB, "Y"))
                                {
                                    locActionResult = _basePageController.RedirectToEnterpriseBydb(url12, locSessionContext);
                                }
                                else
                                {
                                    locActionResult = _basePageController.RedirectToEnterpriseByFormPost(url12, locSessionContext);
                                }

                                break;
                            // Same as "CartPayment" except IrpFunction is "POST_PAYMENT"; the
                            // target page is still the CartPayment display page.
                            case "PostPayment":
                                toSendAwayCommand = false;
                                locSessionContext.ApplicationType = "ENT";
                                locSessionContext.IrpFunction = "POST_PAYMENT";
                                _basePageController.setDefaultTabIdByFunctionText("FINANCE", locSessionContext, false);
                                locSessionContext.IsDirectPayment = "Y";
                                locSessionContext.CurrentData = null;
                                locSessionContext.CurrentData2 = null;

                                locSessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                locSessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Convert.ToInt32(Constants.UtilSettings.RequestTimeOut)));

                                string startUrl7 = Constants.UtilSettings.StartUrl;
                                string EntPath7 = Constants.UtilSettings._EntPath;
                                string cpayment7 = "/CartPayment/ProcessRequest/";
                                DisplayPage indexDisplayPage7 = DisplayPage.CartPayment;

                                string url7 = startUrl7 + EntPath7 + cpayment7 + indexDisplayPage7.ToString();

                                if (Equals(Constants.UtilSettings.IsSessionUsingDB, "Y"))
                                {
                                    locActionResult = _basePageController.RedirectToEnterpriseBydb(url7, locSessionContext);
                                }
                                else
                                {
                                    locActionResult = _basePageController.RedirectToEnterpriseByFormPost(url7, locSessionContext);
                                }

                                break;

                            // The redirect result is built before the session reset runs, since
                            // toSendAwayCommand true lets the reset below clear the session
                            // afterwards.
                            case "USER_DASHBOARD":
                            case "CUST_DASHBOARD":
                            case "CHANGE_LOCATION":
                            case "UPDATE_PROFILE":
                            case "SETTINGS":
                            case "FINANCE":
                            case "INVENTORY":
                            case "USER_MANAGEMENT":
                            case "PENDING":

                            case "WEB PENDING":
                            case "IFPENDING":
                            case "AUDIT_TRACKING":
                                toSendAwayCommand = true;
                                locActionResult = _basePageController.redirectToCommonFunctions(locSessionContext, locAction);
                                break;

                            // Like "CartPayment" but leaves IsDirectPayment, CurrentData and
                            // CurrentData2 untouched.
                            case "CARTPAYMENT_ICON": // added this case for CartPayment_Icon
                                toSendAwayCommand = false;
                                locSessionContext.ApplicationType = "ENT";
                                locSessionContext.IrpFunction = "CART_PAYMENT";
                                _basePageController.setDefaultTabIdByFunctionText("FINANCE", locSessionContext, false);
                                locSessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                locSessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Convert.ToInt32(Constants.UtilSettings.RequestTimeOut)));

                                string startUrl9 = Constants.UtilSettings.StartUrl;
                                string EntPath9 = Constants.UtilSettings._EntPath;
                                string cpayment9 = "/CartPayment/ProcessRequest/";
                                DisplayPage indexDisplayPage9 = DisplayPage.CartPayment;

                                string url9 = startUrl9 + EntPath9 + cpayment9 + indexDisplayPage9.ToString();
                                if (Equals(Constants.UtilSettings.IsSessionUsingDB, "Y"))
                                {
                                    locActionResult = _basePageController.RedirectToEnterpriseBydb(url9, locSessionContext);
                                }
                                else
                                {
                                    locActionResult = _basePageController.RedirectToEnterpriseByFormPost(url9, locSessionContext);
                                }
                                break;
                            default:
                                string queryparams = string.Empty;
                                // Same query extraction as the non-"O/O" branch, but guarded by
                                // Path.HasValue. appType here is some case form of "O/O", and the
                                // callee may change toSendAwayCommand through ref.
                                if (HttpContext.Request.Path.HasValue)
                                {
                                    string[] componentsQuery = (HttpContext.Request.Path.Value + HttpContext.Request.QueryString.Value).Split(new string[] { "?" }, StringSplitOptions.RemoveEmptyEntries);

                                    if (componentsQuery.Length > 1)
                                    {
                                        queryparams = componentsQuery[1];
                                    }
                                }
                                locActionResult = _basePageController.redirectToOtherApplicationFunction(locSessionContext, appType, queryparams, ref toSendAwayCommand);
                                break;
                        }

                        // For these two actions getRedirectUrl is forced to false, so whether the
                        // session resets below depends only on toSendAwayCommand.
                        if (StringUtil.equalsIgnoreCaseOr(locAction, "~ROUTEENVELOPEINQUIRY", "~RESTRICTIONINQUIRY"))
                        {
                            CdFunctionDto cdTabDto11 = _cdFunctionDao.getCdFunctionDto(locAction);
                            isPopup = false;
                            getRedirectUrl = false;
                            if (cdTabDto11 != null)
                            {
                                url = cdTabDto11.FunctionUrl;
                            };
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(locAction, "CREATEROUTEENVELOPE", "ENDROUTEENVELOPE", "TEMP_RESTRICTION_REPORT"))
                        {
                            CdFunctionDto cdTabDto11 = _cdFunctionDao.getCdFunctionDto(locAction);
                            if (cdTabDto11 != null)
                            {
                                url = cdTabDto11.FunctionUrl;
                            }
                        }

                        // If condition added to reset session for the whichever action the button fired
                        if (locAction != null && toSendAwayCommand && !getRedirectUrl)
                        {
                            // After reset, CurrentAction and IrpFunction are reseeded with
                            // locAction, including any leading "~", and the program fields are
                            // cleared.
                            locSessionContext.reset();
                            locSessionContext.IsAync = false;
                            locSessionContext.CurrentAction = locAction;
                            locSessionContext.ToProgram = string.Empty;
                            locSessionContext.FromProgram = string.Empty;
                            locSessionContext.IrpFunction = locAction;
                            if (locSessionContext.IsInternal)
                            {
                                // The permit account number is zeroed only for internal users;
                                // external users keep theirs.
                                locSessionContext.PermitAccountNo = 0;
                            }
                        }
                    }
                }

                // When no branch produced a result, routing falls back to the parsed function URL.
                // If no function row was found, routeValues is still null and the result stays
                // null. Adding "controller" or "action" throws when the stored URL already defines
                // either key.
                if (locActionResult == null && routeValues != null)
                {
                    routeValues.Item2.Add("controller", routeValues.Item1);
                    routeValues.Item2.Add("action", "ProcessRequest");
                    if (StringUtil.equalsIgnoreCaseOr(locAction, "~APPLICATIONINQUIRY", "~PERMITINQUIRY", "~TRANSACTIONENQUIRY", "~RESTRICTIONINQUIRY", "~BRIDGEINQUIRY", "~MAPINQUIRY", "~INQUIRYRESTRICTION", "~SEGMENTINQUIRY", "~ENVELOPEINQUIRY"))
                    {
                        // Only the listed inquiry actions get an encoded "Function" value; names
                        // such as "~APPLICATIONINQUIRY" have no switch case and reach here through
                        // the fallback alone.
                        routeValues.Item2.Add("Function", _ServiceUtil.getZenleVikForUrl(locAction));
                    }
                    // The dictionary holds controller, action and the stored key=value pairs.
                    locActionResult = new RedirectToRouteResult(routeValues.Item2);

                }
                // Runs on every non-throwing path, including denial and a null result, so session
                // changes made above are passed back even when nothing redirects.
                locWebSessionContext.FromSessionContextVO(locSessionContext);

                logger.info("Exiting PageControllerForAutomatedRouting.redirectToPage() ");

                return locActionResult;
            }

            catch (Exception ex)
            {
                // The wrapped exception embeds the full text of the original and keeps it as
                // InnerException. On this path the session context is not passed back, so changes
                // made before the failure are not written back.
                logger.fatal("Exception in PageControllerForAutomatedRouting.redirectToPage(). Exception: " + ex);
                throw new Exception("Exception in PageControllerForAutomatedRouting.redirectToPage(). Exception: " + ex, ex);
            }
        }
    }
}
