/*
 * Chooses where a permit-area menu action leads and builds the ActionResult for it. redirectToPage
 * reads the session context and turns the action argument into an action name through
 * _ServiceUtil. It then checks that the user may use that function: a fixed list of permit names,
 * a dynamic NewPermit menu entry, or a role-function assignment. On refusal it sends the user to
 * the common PRMT page with an error. Permitted actions go to another application through
 * BasePageController, take a case-specific hand-off (cart payment, routing, tab pages), or fall
 * back to a route redirect built from the function's stored URL, and the changed session context
 * is handed back to the web session before returning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Core.Util;
using Utility.Core.Models.OO;
using GenServiceLayer.Standard.Interface;
using Microsoft.Extensions.Primitives;
using Microsoft.Extensions.Configuration;

namespace Utility.Core.MVC
{
    /// <summary>
    /// Keeps no per-call state in its fields; the injected DAOs supply lookups, and
    /// BasePageController performs the redirects, log-off and tab selection.
    /// </summary>
    public class PageControllerForPermit
    {
        private readonly CdTabDao _cdTabDao;
        private readonly CdFunctionDao _cdFunctionDao;
        private readonly BasePageController _basePageController;
        private readonly MvRoleFunctionDao _MvRoleFunctionDao;
        private readonly MvUserSessionDao _MvUserSessionDao;
        private readonly IServiceUtil _ServiceUtil;
        private readonly IHttpContextAccessor httpContextAccessor;
        /// <summary>
        /// Captured once from the accessor at construction, so the instance works against the
        /// request that was current when it was built; the session read at the start of
        /// redirectToPage goes through the accessor instead.
        /// </summary>
        private readonly HttpContext HttpContext;
        private AppLogger logger = new AppLogger(typeof(PageControllerForPermit));

        public PageControllerForPermit(
            CdTabDao cdTabDao,
            CdFunctionDao cdFunctionDao,
            BasePageController basePageController,
            MvRoleFunctionDao mvRoleFunctionDao,
            MvUserSessionDao mvUserSessionDao,
            IServiceUtil IServiceUtil,
            IHttpContextAccessor httpContextAccessor
        )
            :base()
        {
            _ServiceUtil = IServiceUtil;
            this.httpContextAccessor = httpContextAccessor;
            this.HttpContext= httpContextAccessor.HttpContext;
            _cdTabDao = cdTabDao;
            _cdFunctionDao = cdFunctionDao;
            _basePageController = basePageController;
            _MvRoleFunctionDao = mvRoleFunctionDao;
            _MvUserSessionDao = mvUserSessionDao;
        }

        /// <summary>
        /// appType O/O runs the in-application case list, and any other value is passed on to
        /// redirectToOtherApplicationFunction. getRedirectUrl set to true keeps the session context
        /// from being reset for framework actions. Returns null when no branch produces a result
        /// and no route tuple was built, for example when the action name is blank.
        /// </summary>
        public ActionResult redirectToPage(string action, string appType, bool isPopup, bool getRedirectUrl = false)
        {
            
            
            logger.info("Entering PageControllerForPermit.redirectToPage() ");
            ActionResult actionResult = null;
            Tuple<string, RouteValueDictionary> tuple = null;
            var displayPage = string.Empty;

            try
            {

                // sess is the web session wrapper and sessionContext its working copy; every
                // change below is made on sessionContext and handed to sess at the end.
                WebSessionContext sess = httpContextAccessor.HttpContext.Session.GetSessionContext();
                SessionContext sessionContext = sess.ToSessionContext(); 

                // Every later check uses this returned value; the raw action argument is not read
                // again.
                string actionName = _ServiceUtil.getCelticDecrypted(action);

                // HasFormContentType is tested first because reading Request.Form on a request
                // without form content throws; only a form post carrying communicationString
                // copies a non-blank CurrentAction into IrpFunction.
                if (HttpContext.Request.HasFormContentType && HttpContext.Request.Form["communicationString"].Count > 0)
                { 
                    if (StringUtil.isNotBlank(sessionContext.CurrentAction))
                        sessionContext.IrpFunction = sessionContext.CurrentAction; 
                }


                // isFramework decides near the end whether the session context is reset for the
                // new action; the tilde prefix and many switch cases turn it off.
                bool isFramework = true;
                string role = string.Empty;
                string tabValue = actionName;
                string navigateUrl = string.Empty;
                string pageName = string.Empty;

                // A leading ~ turns isFramework off and puts the text after the first tilde into
                // pageName; a doubled ~~ first drops one tilde. Example: ~X gives actionName ~X
                // and pageName X; ~~X gives actionName ~X and pageName X; ~~~X gives actionName
                // ~~X and pageName ~X.
                if (actionName != null && actionName.Trim() != string.Empty && actionName.Substring(0, 1) == "~")
                {
                    if (actionName.Substring(1, 1) == "~")
                    {
                        actionName = actionName.Substring(1);
                        isFramework = false;
                    }
                    else
                    {
                        isFramework = false;
                    }

                    pageName = actionName.Substring(1);

                }

                // pageName is checked only while it still holds a tilde, otherwise actionName is
                // checked. Traced through the three examples above, ~X, ~~X and ~~~X all end up
                // checking ~X.
                string checkPageIsFunctionName = StringUtil.isNotBlank(pageName) && pageName.Contains("~") ? pageName : actionName;

                bool isPermit = false;

                // A blank name skips every check and leaves isPermit false; with no tuple built,
                // the method then returns null.
                if (StringUtil.isNotBlank(checkPageIsFunctionName))
                {
                    // These aliases change only the name used for the permission lookup;
                    // actionName, which drives the routing below, keeps its original spelling.
                    if (StringUtil.equalsIgnoreCaseOr(checkPageIsFunctionName, new string[] { "CARTPAYMENT_ICON", "CARTPAYMENT" }))
                    {
                        checkPageIsFunctionName = "CART_PAYMENT";
                    }

                    else if (StringUtil.equalsIgnoreCaseOr(checkPageIsFunctionName, new string[] { "~BATCH INQUIRY" }))
                    {
                        checkPageIsFunctionName = "BATCHPROCESS_OO";
                    }



                    else if (StringUtil.equalsIgnoreCase(checkPageIsFunctionName, "FORWARDTOENTCLIENTSEARCHINSERT"))
                    {
                        checkPageIsFunctionName = "APR";
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(checkPageIsFunctionName, new string[] { "PERMIT", "LOAD_AND_DIMENSION", "ROUTING_AUTOMATED", "PERMIT_CONDITIONS", "PERMIT_VERIFICATION",
                        "PERMIT_BILLING","PERMIT_QUEUE","Add Bridge Search"}))
                    {
                        // Names in this fixed list are granted without any database check.
                        isPermit = true;
                    }
                    else if ( checkPageIsFunctionName.Contains("NewPermit"))
                    {
                        // The text after NewPermit- is the permit code, so NewPermit-ABC gives
                        // ABC. It is accepted only if today's dynamic permit menu for the session
                        // role lists that code, compared without regard to case.
                        var permit_cd = checkPageIsFunctionName.Split(new string[] { "NewPermit-" }, StringSplitOptions.None)[1];
                        var permitsList = _cdTabDao.getDynamicPermitMenuList(DateTime.Today.Date, sessionContext.Role);
                        var permitDtl = permitsList.Where(a => StringUtil.equalsIgnoreCase(a.PermitCd, permit_cd)).FirstOrDefault();
                        // A code missing from the menu is not refused here; it falls through to
                        // the role-function check below.
                        if (permitDtl != null)
                        {
                            isPermit = true;
                        }
                    }

                    if (!isPermit)
                    {

                        // Fetched before the role check but used only on refusal, where its
                        // FunctionTxt decides whether the user is also logged off.
                        CdFunctionDto cdFunctionDto = _cdFunctionDao.getCdFunctionDto(checkPageIsFunctionName);

                        
                        // The last chance for access: the function must be assigned to the
                        // session's user id.
                        isPermit = _MvRoleFunctionDao.isFunctionAssignedToUser(sessionContext.UserId, checkPageIsFunctionName);

                        if (!isPermit)
                        {
                            // On refusal the default tab becomes the ENT Permits tab, message
                            // GEN40 is queued and the result is the common PRMT page. The isPermit
                            // branch below is skipped, so this result is what gets returned.
                            var cdTabs = _cdTabDao.getCdTabDtoByName("Permits", "ENT");
                            sessionContext.DefaultTabId = cdTabs.TabId.ToString();

                            sessionContext.AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN40"));

                            actionResult = _basePageController.redirectToCommonFunctions(sessionContext, "PRMT");

                            // When the function text contains a tilde the user is also logged off.
                            // With single-session mode set to Y, the stored session row is deleted
                            // only when its GUID matches this session, so another live session of
                            // the same user is left in place.
                            if (cdFunctionDto != null && cdFunctionDto.FunctionTxt.Contains("~"))
                            {
                                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowSingleSessionForUser, "Y"))
                                {
                                    // For single session check Ext. apps (IRP, IFTA)
                                    var mvUserSessionDto = _MvUserSessionDao.getMvUserSessionDto(sessionContext.UserId);
                                    if (mvUserSessionDto != null && StringUtil.equalsIgnoreCase(mvUserSessionDto.SessnGuid, sessionContext.SessionGUID))
                                    {
                                        _MvUserSessionDao.deleteMvUserSessionDto(sessionContext.UserId);
                                        sessionContext.SessionGUIDStored = false;
                                    }
                                }
                                _basePageController.logOffApplication(sessionContext);
                            }
                        }
                    }
                }

                // Only permitted actions reach the routing logic below; the route tuple and any
                // result from the cases replace nothing set by the refusal path.
                if (isPermit)
                {
                    // For a non-blank action exactly one of these two lookups runs, depending on
                    // whether a tilde produced pageName. Both look up by actionName, which in the
                    // tilde case still carries a leading tilde.
                    if (StringUtil.isNotBlank(actionName) && StringUtil.isBlank(pageName))
                    {
                        var cdFunctionVO = _cdFunctionDao.getCdFunctionDto(actionName);

                        if (cdFunctionVO != null)
                        {
                            // FunctionUrl is read as controller;key=value;key=value. For example,
                            // Permit;displayPage=PermitSearch gives controller Permit and route
                            // value displayPage=PermitSearch. Empty segments are dropped, a value
                            // is cut at any second '=', and a repeated key makes Add throw, which
                            // the catch wraps and rethrows.
                            string[] rowInfo = cdFunctionVO.FunctionUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                            RouteValueDictionary routes = new RouteValueDictionary();

                            for (int i = 1; i < rowInfo.Length; i++)
                            {

                                var item = rowInfo[i].Split(new char[] { '=' });
                                routes.Add(item[0], item[1]);

                            }

                            // This tuple is only a candidate: it becomes the redirect at the end
                            // only if no later step sets actionResult, and some cases below
                            // replace it.
                            tuple = new Tuple<string, RouteValueDictionary>(rowInfo[0].ToString(), routes);


                        }
                    }

                    if (StringUtil.isNotBlank(pageName))
                    {
                        // Same parsing as above; the lookup key is actionName with its tilde still
                        // in place.
                        var cdFunctionVO = _cdFunctionDao.getCdFunctionDto(actionName);

                        if (cdFunctionVO != null)
                        {
                            string[] rowInfo = cdFunctionVO.FunctionUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                            RouteValueDictionary routes = new RouteValueDictionary();

                            for (int i = 1; i < rowInfo.Length; i++)
                            {

                                var item = rowInfo[i].Split(new char[] { '=' });
                                routes.Add(item[0], item[1]);

                            }

                            tuple = new Tuple<string, RouteValueDictionary>(rowInfo[0].ToString(), routes);


                        }
                    }
                    
                    // Any appType other than O/O goes to redirectToOtherApplicationFunction
                    // together with the current query string, and the ref argument lets that call
                    // change isFramework.
                    if (appType != "O/O")
                    {
                        string querystr = string.Empty;
                        if (HttpContext.Request.Path.HasValue)
                        {
                            // QueryString.Value starts with ?, so the joined text is split on ?
                            // and the part after the first ? is kept. /Permit/Go with ?a=1&b=2
                            // gives a=1&b=2; without a query the array has one element and
                            // querystr stays empty.
                            var arrqrystring = (HttpContext.Request.Path.Value + HttpContext.Request.QueryString.Value).Split(new string[] { "?" }, StringSplitOptions.RemoveEmptyEntries);
                            if (arrqrystring.Length > 1)
                            {
                                querystr = arrqrystring[1];
                            }
                        }
                        actionResult = _basePageController.redirectToOtherApplicationFunction(sessionContext, appType, querystr, ref isFramework);
                    }
                    else
                    {
                        // An action with exactly one hyphen, such as NewPermit-ABC, is routed to
                        // controller Permit with displayPage=PermitSearch. actionName becomes ABC
                        // for the session updates below.
                        if (actionName.Split('-').Length == 2)
                        {

                            if (actionName.Split('-')[0] == "NewPermit")
                            {
                                navigateUrl = "Permit;displayPage=PermitSearch";
                            }
                            actionName = actionName.Split('-')[1];

                            var routeInfo = navigateUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                            RouteValueDictionary routes = new RouteValueDictionary();

                            for (int i = 1; i < routeInfo.Length; i++)
                            {

                                var item = routeInfo[i].Split(new char[] { '=' });
                                routes.Add(item[0], item[1]);

                            }

                            tuple = new Tuple<string, RouteValueDictionary>(routeInfo[0].ToString(), routes);
                        }
                        else
                        {
                            // Cases that only clear isFramework leave the redirect to the
                            // FunctionUrl tuple and keep the session reset below from running.
                            switch (actionName)
                            {
                                case "search_client":
                                    isFramework = false;
                                    break;
                                case "ReprintPermitSearch":
                                    navigateUrl = "~/Reprint/ReprintPermit.aspx";
                                    break;
                                case "ReprintShippingDocSearch":
                                    navigateUrl = "~/Reprint/ReprintPermit.aspx";
                                    break;
                                case "ReprintRenewalNoticeSearch":
                                    navigateUrl = "~/Reprint/ReprintPermit.aspx";
                                    break;
                                case "ConstructionInquirySearch":
                                    isFramework = false;
                                    break;
                                case "Billing":
                                    isFramework = false;
                                    break;
                                case "BATCHPROCESS_INQUIRY":
                                    isFramework = false;
                                    break;
                                case "PERMIT_VEHICLE_INQUIRY":
                                    isFramework = false;
                                    break;

                                case "BondInquirySearch":
                                    isFramework = false;
                                    break;
                                case "InsuranceInquirySearch":
                                    isFramework = false;
                                    break;
                                case "SupplementInquiry":
                                    isFramework = false;
                                    break;
                                case "MainMenu":
                                    navigateUrl = "~/ODOW_Default.aspx";
                                    break;
                                case "MonthlyBillingInquiry":
                                    isFramework = false;
                                    break;

                                case "PermitRequestQueue":
                                    isFramework = false;
                                    break;
                                case "PaymentCollectino":
                                    isFramework = false;
                                    break;
                                case ControllerConstants.ApplicationTabs.EnterpriseDesc:
                                case ControllerConstants.ApplicationTabs.IRPDesc:
                                case ControllerConstants.ApplicationTabs.OODesc:
                                case ControllerConstants.ApplicationTabs.IFTADesc:
                                case ControllerConstants.ApplicationTabs.FuelDesc:
                                case ControllerConstants.ApplicationTabs.CViewDesc:
                                case ControllerConstants.ApplicationTabs.TTLDesc:
                                case ControllerConstants.ApplicationTabs.DMVFIRSTDesc:
                                case ControllerConstants.ApplicationTabs.CMVSDesc:
                                case ControllerConstants.ApplicationTabs.LICENSED:

                                    actionResult = _basePageController.redirectToCommonFunctions(sessionContext, actionName);
                                    break;

                                // The three payment cases set the Enterprise application type and
                                // a payment module, select the finance tab, open a token window
                                // and send the user to
                                // CartPayment/ProcessRequest/CartPaymentSearch. IsSessionUsingDB
                                // equal to Y passes the session through the database; any other
                                // value passes it by form post.
                                case "CARTPAYMENT_ICON":
                                    isFramework = false;
                                    sessionContext.ApplicationType = ControllerConstants.ApplicationTabs.EnterpriseCd;
                                    sessionContext.IrpFunction = ControllerConstants.ApplicationModules.CartPaymentModule;
                                        _basePageController.setDefaultTabIdByFunctionText(ControllerConstants.ApplicationTabsText.FinanceText, sessionContext, false);
                                        sessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                        // The window runs from now to now plus RequestTimeOut
                                        // seconds; with 300, a call at 10:00:00 is valid until
                                        // 10:05:00.
                                        sessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                        var mergeRecordUrlCARTPAY = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/CartPayment/ProcessRequest/" + ControllerConstants.CartPayment.DisplayPage.CartPaymentSearch.ToString();


                                        if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                        {
                                            actionResult = _basePageController.RedirectToEnterpriseBydb(mergeRecordUrlCARTPAY, sessionContext);
                                        }
                                        else
                                        {
                                            actionResult = _basePageController.RedirectToEnterpriseByFormPost(mergeRecordUrlCARTPAY, sessionContext);
                                        }

                                        break;
                                case "ROUTING_AUTOMATED":
                                case "ROUTING_MANUAL":
                                    isFramework = false;
                                    actionResult = _basePageController.redirectToCommonFunctions(sessionContext, actionName);
                                    break;
                                // Unlike CARTPAYMENT_ICON, this case also marks the payment as
                                // direct and clears CurrentData and CurrentData2 before the
                                // hand-off.
                                case "CartPayment":
                                    isFramework = false;
                                    sessionContext.ApplicationType = ControllerConstants.ApplicationTabs.EnterpriseCd;
                                    sessionContext.IrpFunction = ControllerConstants.ApplicationModules.CartPaymentModule;
                                    _basePageController.setDefaultTabIdByFunctionText(ControllerConstants.ApplicationTabsText.FinanceText, sessionContext, false);
                                        sessionContext.IsDirectPayment = "Y";
                                        sessionContext.CurrentData = null;
                                        sessionContext.CurrentData2 = null;
                                        sessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                        sessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                        var mergeRecordUrlCART = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/CartPayment/ProcessRequest/" + ControllerConstants.CartPayment.DisplayPage.CartPaymentSearch.ToString();


                                        if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                        {
                                            actionResult = _basePageController.RedirectToEnterpriseBydb(mergeRecordUrlCART, sessionContext);
                                        }
                                        else
                                        {
                                            actionResult = _basePageController.RedirectToEnterpriseByFormPost(mergeRecordUrlCART, sessionContext);
                                        }

                                    break;
                                // Same hand-off as CartPayment except that IrpFunction is the
                                // post-payment module; the target page is the same cart search
                                // page.
                                case "PostPayment":
                                    isFramework = false;
                                    sessionContext.ApplicationType = ControllerConstants.ApplicationTabs.EnterpriseCd;
                                    sessionContext.IrpFunction = ControllerConstants.ApplicationModules.PostPaymentModule;
                                    _basePageController.setDefaultTabIdByFunctionText(ControllerConstants.ApplicationTabsText.FinanceText, sessionContext, false);
                                        sessionContext.IsDirectPayment = "Y";
                                        sessionContext.CurrentData = null;
                                        sessionContext.CurrentData2 = null;
                                        sessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                        sessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                        var mergeRecordUrlPOST = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/CartPayment/ProcessRequest/" + ControllerConstants.CartPayment.DisplayPage.CartPaymentSearch.ToString();


                                        if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                        {
                                            actionResult = _basePageController.RedirectToEnterpriseBydb(mergeRecordUrlPOST, sessionContext);
                                        }
                                        else
                                        {
                                            actionResult = _basePageController.RedirectToEnterpriseByFormPost(mergeRecordUrlPOST, sessionContext);
                                        }

                                    break;
                                // Leaves isFramework as it is, so the session reset below still
                                // runs unless a tilde cleared the flag.
                                case "FORWARD_TO_LOAD_AND_DIMENSION":
                                    break;
                                case "LOAD_AND_DIMENSION":
                                    isFramework = false;
                                    break;
                                // These three cases replace any FunctionUrl tuple with a fixed
                                // .aspx path that contains no ';'. The whole path therefore
                                // becomes the controller value and no other route values are
                                // added.
                                case "PERMIT_BILLING":
                                    isFramework = false;
                                    navigateUrl = "~/Billing/Billing.aspx";
                                    var routeInfo1 = navigateUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                    RouteValueDictionary routes1 = new RouteValueDictionary();

                                    for (int i = 1; i < routeInfo1.Length; i++)
                                    {

                                        var item = routeInfo1[i].Split(new char[] { '=' });
                                        routes1.Add(item[0], item[1]);

                                    }

                                    tuple = new Tuple<string, RouteValueDictionary>(routeInfo1[0].ToString(), routes1);
                                    break;
                                case "PERMIT_CONDITIONS":
                                    isFramework = false;
                                    navigateUrl = "~/Permit/PermitConditions.aspx";
                                    var routeInfo11 = navigateUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                    RouteValueDictionary routes11 = new RouteValueDictionary();

                                    for (int i = 1; i < routeInfo11.Length; i++)
                                    {

                                        var item = routeInfo11[i].Split(new char[] { '=' });
                                        routes11.Add(item[0], item[1]);

                                    }

                                    tuple = new Tuple<string, RouteValueDictionary>(routeInfo11[0].ToString(), routes11);
                                    break; 
                                // PERMIT is sent to the same conditions page as PERMIT_CONDITIONS.
                                case "PERMIT":
                                    isFramework = false;
                                    navigateUrl = "~/Permit/PermitConditions.aspx";
                                    var routeInfo12 = navigateUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                    RouteValueDictionary routes12 = new RouteValueDictionary();

                                    for (int i = 1; i < routeInfo12.Length; i++)
                                    {

                                        var item = routeInfo12[i].Split(new char[] { '=' });
                                        routes12.Add(item[0], item[1]);

                                    }

                                    tuple = new Tuple<string, RouteValueDictionary>(routeInfo12[0].ToString(), routes12);
                                    break;

                                // These routing functions build their target from the tuple parsed
                                // out of the function's FunctionUrl, giving StartUrl +
                                // _RoutingPath + /controller/ProcessRequest/displayPage. They
                                // depend on a CdFunction row existing for the action; a missing
                                // displayPage key leaves the last segment empty.
                                case "CREATEROUTEENVELOPE":
                                case "ENDROUTEENVELOPE":
                                case "~ROUTEENVELOPEINQUIRY":
                                case "RESTRICTION_MANAGEMENT":
                                case "~RESTRICTIONINQUIRY":
                                case "TEMP_RESTRICTION_REPORT":
                                case "GIS_ADHOC_QUERY":

                                case "AUTOMATEDCREATEROUTEENVELOPE":
                                case "~AUTOMATEDROUTEENVELOPEINQUIRY":
                                case "RESTRICTIONMANAGEMENT":
                                case "AUTOMATEDDELETEROUTEENVELOPE":
                                case "RESTRICTIONIMPORT":
                                case "ROUTINGCHART":
                                case "ROUTEUSAGES":
                                case "AUTOMATEDCREATETRIP":
                                case "AUTOMATEDDELETETRIP":
                                case "~AUTOMATEDTRIPINQUIRY":
                                case "AUTOMATEDROUTECONFIG":
                                case "AUTOMATEDUPDATEBRIDGE":

                                    isFramework = false;

                                        sessionContext.ApplicationType = ControllerConstants.ApplicationTabs.OODesc;
                                        // IrpFunction carries the routing function name so the
                                        // routing side receives it with the session.
                                        sessionContext.IrpFunction = actionName;
                                        sessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                        sessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                      

                                        var RouteRecordUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._RoutingPath + "/" + tuple.Item1 + "/ProcessRequest/" + tuple.Item2["displayPage"]?.ToString();


                                        if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                        {
                                            actionResult = _basePageController.RedirectToRoutingBydb(RouteRecordUrl, sessionContext);
                                        }
                                        else
                                        {
                                            actionResult = _basePageController.RedirectToRoutingByFormPost(RouteRecordUrl, sessionContext);
                                        }
                                    
                                    break;

                                // Routing maintenance and inquiry functions go through
                                // redirectToOtherApplicationFunction with the routing application
                                // code and the current query string. isFramework is forced to
                                // false afterwards, whatever the call set, so the session reset
                                // below is skipped.
                                case "ADDBRIDGE":
                                case "UPDATEBRIDGE":
                                case "~BRIDGEINQUIRY":

                                case "CREATEMAP":
                                case "UPDATEMAP":
                                case "~MAPINQUIRY":

                                case "CREATERESTRICTION":
                                case "UPDATERESTRICTION":
                                case "~INQUIRYRESTRICTION":

                                case "ADDSEGMENT":
                                case "UPDATESEGMENT":
                                case "~SEGMENTINQUIRY":

                                case "ADDENVELOPE":
                                case "UPDATEENVELOPE":
                                case "~ENVELOPEINQUIRY":
                                    string querystr = string.Empty;
                                    if (HttpContext.Request.Path.HasValue)
                                    {
                                        var arrqrystring = (HttpContext.Request.Path.Value + HttpContext.Request.QueryString.Value).Split(new string[] { "?" }, StringSplitOptions.RemoveEmptyEntries);
                                        if (arrqrystring.Length > 1)
                                        {
                                            querystr = arrqrystring[1];
                                        }
                                    }
                                    actionResult = _basePageController.redirectToOtherApplicationFunction(sessionContext, ControllerConstants.ApplicationTabs.RoutingCd, querystr, ref isFramework);
                                    isFramework = false;

                                    break;

                                // Does not use FunctionUrl; it goes straight to the bridge search
                                // page with fixed SelectionMode and ShowDirection query values.
                                // Unlike the routing cases above, it leaves IrpFunction untouched.
                                case "Add Bridge Search":
                                    isFramework = false;
                                    sessionContext.ApplicationType = ControllerConstants.ApplicationTabs.OODesc;
                                    sessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                    sessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));

                                    var RouteRecordUrl1 = Constants.UtilSettings.StartUrl + Constants.UtilSettings._RoutingPath +  "/Bridge/ProcessRequest/" + 
                                        ControllerConstants.Routing.DisplayPage.BridgeSearch.ToString() + "?SelectionMode=M&ShowDirection=Y";


                                    


                                    if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                        {
                                            actionResult = _basePageController.RedirectToRoutingBydb(RouteRecordUrl1, sessionContext);
                                        }
                                        else
                                        {
                                            actionResult = _basePageController.RedirectToRoutingByFormPost(RouteRecordUrl1, sessionContext);
                                        }
                                    break;

                                // Tab and preference pages force isFramework to true, so the
                                // session reset below runs for them unless getRedirectUrl is set.
                                case ControllerConstants.ApplicationTabsText.DashboardText:
                                case ControllerConstants.PermitsTabsText.DashboardText:
                                case ControllerConstants.PersonalTabsText.PrefChangeLocationText:
                                case ControllerConstants.PersonalTabsText.PrefUpdateProfileText:
                                case ControllerConstants.PersonalTabsText.PrefSettingsText:

                                    case  ControllerConstants.ApplicationTabsText.FinanceText:
                                    case ControllerConstants.PermitsTabsText.InventoryText:

                                    case ControllerConstants.PermitsTabsText.UserManagementText:
                                    case "PENDING":
                                    case "IFPENDING":
                                isFramework = true;
                                    actionResult = _basePageController.redirectToCommonFunctions(sessionContext, actionName);

                                    break;

                                // Only selects the OO role tab and side menu; no result is set
                                // here, so the FunctionUrl tuple, if any, decides the redirect.
                                case "WEB PENDING":

                                    _basePageController.setDefaultTabIdByFunctionText(ControllerConstants.ApplicationTabsText.OORoleText, sessionContext, true);
                                        sessionContext.ActiveSideMenu = ControllerConstants.ApplicationTabsText.OORoleText;
                                    break;

                                default:
                                    break;
                            }

                            // pageName keeps a leading tilde only when the action began with three
                            // tildes, so this matches ~~~ACCINQUIRYSEARCH.
                            if (pageName == "~ACCINQUIRYSEARCH")
                            {
                                isFramework = false;
                            }
                        }

                        // For framework actions the session context is reset and pointed at the
                        // new action; internal users also get PermitAccountNo 0. With
                        // getRedirectUrl true the context is left as it was.
                        if (actionName != null && isFramework && !getRedirectUrl)
                        {
                            sessionContext.reset();
                            sessionContext.IsAync = false;
                            sessionContext.CurrentAction = actionName;

                            sessionContext.ToProgram = string.Empty;
                            sessionContext.FromProgram = string.Empty;
                            sessionContext.IrpFunction = actionName;
                            sessionContext.OperationLevel = role;
                            if (sessionContext.IsInternal)
                            {
                                sessionContext.PermitAccountNo = 0;
                            }
                        }

                        // These wp keys are removed on every permitted O/O path, framework or not,
                        // so values stored under them by an earlier page do not reach the new one.
                        HttpContext.Session.Remove("wpAccountNbr");
                        HttpContext.Session.Remove("wpPermitType");
                        HttpContext.Session.Remove("wpPermitYear");
                        HttpContext.Session.Remove("wpPermitMm");
                        HttpContext.Session.Remove("wpApplicationNbr");
                        HttpContext.Session.Remove("wpTransactionNbr");
                        HttpContext.Session.Remove("wpSeqNbr");
                        HttpContext.Session.Remove("wpStatusInd");
                        HttpContext.Session.Remove("wpPriorityInd");
                        HttpContext.Session.Remove("wpSrvcLocation");
                    }
                }
                
                // Fallback redirect: when no case produced a result but a tuple exists, controller
                // and action ProcessRequest are added to its route values.
                // Permit;displayPage=PermitSearch, for example, becomes a redirect to
                // Permit/ProcessRequest with displayPage=PermitSearch.
                if (actionResult == null && tuple != null)
                {
                    tuple.Item2.Add("controller", tuple.Item1);
                    tuple.Item2.Add("action", "ProcessRequest");
                    // For these three tilde inquiry actions the Function route value is the action
                    // name passed through _ServiceUtil.getZenleVikForUrl.
                    if (StringUtil.equalsIgnoreCaseOr(actionName, new string[] { "~APPLICATIONINQUIRY", "~PERMITINQUIRY" , "~TRANSACTIONENQUIRY" }))
                    {
                        tuple.Item2.Add("Function", _ServiceUtil.getZenleVikForUrl(actionName));
                    }

                    actionResult = new RedirectToRouteResult(tuple.Item2);

                 }

                // Runs on every path that does not throw, the refusal path included, after all
                // changes to sessionContext have been made.
                sess.FromSessionContextVO(sessionContext);

                logger.info("Exiting PageControllerForPermit.redirectToPage() ");



                return actionResult;

            }
            catch (Exception ex)
            {
                // Every failure, including one raised inside a BasePageController or DAO call, is
                // logged as fatal and rethrown wrapped with the original as InnerException, so the
                // caller gets no partial result.
                logger.fatal("Exception in PageControllerForPermit.redirectToPage(). Exception: " + ex);
                throw new Exception("Exception in PageControllerForPermit.redirectToPage(). Exception: " + ex, ex);
            }

        }

    }
}
