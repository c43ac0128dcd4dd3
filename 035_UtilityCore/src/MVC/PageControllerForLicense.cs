/*
 * Routes a license-menu request to its target. The encrypted action is decrypted into a function
 * name, checked against the user's role assignments, and turned into an MVC redirect. A function's
 * stored URL is parsed into a controller name plus route values. Special menu entries such as cart
 * payment, common tabs and fly-out items go through BasePageController instead, and requests for
 * other application types are forwarded with the current query string. The session context is read
 * from the HTTP session at the start of a call, changed along the way, and written back before the
 * result is returned. When a page reset is due, the supplement header is also set from the
 * SUPPTYPE code table or from the function's tab name.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace Utility.Core.MVC
{
    /// <summary>
    /// Holds no per-request state except the HttpContext captured in the constructor. Everything
    /// else a call changes lives in the session context.
    /// </summary>
    public class PageControllerForLicense
    {
        private readonly CdTabDao _cdTabDao;
        private readonly CdFunctionDao _cdFunctionDao;
        private readonly BasePageController _basePageController;
        private readonly MvRoleFunctionDao _MvRoleFunctionDao;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IServiceUtil _ServiceUtil;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly IAppUtil appUtil;
        /// <summary>
        /// Static, so one logger is shared by every instance.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PageControllerForLicense));
        /// <summary>
        /// Captured once when the object is built. The query-string step reads the request from
        /// here, while the session is read through the accessor at call time.
        /// </summary>
        private readonly HttpContext? HttpContext;
        /// <summary>
        /// Only stores the injected collaborators and snapshots the current HttpContext; it does no
        /// lookups.
        /// </summary>
        public PageControllerForLicense(CdTabDao cdTabDao, CdFunctionDao cdFunctionDao, BasePageController basePageController, MvRoleFunctionDao mvRoleFunctionDao,
            ICodeTableQueryService codeTableQueryService, IServiceUtil IServiceUtil, IHttpContextAccessor httpContextAccessor, IAppUtil appUtil)
        {
            this._ServiceUtil = IServiceUtil;
            this.httpContextAccessor = httpContextAccessor;
            this.appUtil = appUtil;
            this.HttpContext = httpContextAccessor.HttpContext;
            _cdTabDao = cdTabDao;
            _cdFunctionDao = cdFunctionDao;
            _basePageController = basePageController;
            _MvRoleFunctionDao = mvRoleFunctionDao;
            _CodeTableQueryService = codeTableQueryService;
        }

        /// <summary>
        /// Returns the redirect for the encrypted action, or null when nothing was resolved.
        /// Session changes are saved back even when the result is null. getRedirectUrl only
        /// suppresses the context reset and supplement header step near the end.
        /// </summary>
        public ActionResult? redirectToPage(string action, string appType, bool isPopup, bool getRedirectUrl = false)
        {
            logger.debug("Entering PageControllerForAudit.redirectToPage() ");
            ActionResult actionResult = null;
            Tuple<string, RouteValueDictionary>? actionName = null;
            string temp = string.Empty;
            try
            {
                // The session context is converted to a plain SessionContext for editing and
                // copied back at the end of the try block.
                WebSessionContext webSessionContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
                SessionContext context = webSessionContext.ToSessionContext();
                // irpFunction is taken from the decrypted text before any tilde trimming, so it
                // keeps the leading tildes unless a switch case replaces it.
                string decyptedString = _ServiceUtil.getCelticDecrypted(action);
                bool refreshPage = true;
                string operationLevel = string.Empty;
                string irpFunction = decyptedString;
                string urlToRedirect = string.Empty;
                string tabChangeFunction = string.Empty;
                string actionParam = string.Empty;
                bool isTrailerFleet = false;
                bool isIntrastateFleet = false;
                // A leading "~" is stripped to get the tab function. A doubled "~~" also drops one
                // tilde from the decrypted text and turns off the page refresh. Example:
                // "~FINANCE" gives tab function "FINANCE" and refresh on; "~~FINANCE" gives
                // decrypted "~FINANCE", tab function "FINANCE" and refresh off.
                if (StringUtil.isNotBlank(decyptedString) && decyptedString.Substring(0, 1) == "~")
                {
                    if (decyptedString.Substring(1, 1) == "~")
                    {
                        decyptedString = decyptedString.Substring(1);
                        tabChangeFunction = decyptedString.Substring(1);
                        refreshPage = false;
                    }
                    else
                        tabChangeFunction = decyptedString.Substring(1);
                }
                else
                    tabChangeFunction = decyptedString;

                // The name used for the permission check keeps a single leading tilde when there
                // was one. So "~LIC_BATCH_INQUIRY" is checked as written, while "X" is checked as
                // "X".
                string tempInner = (StringUtil.isNotBlank(decyptedString) && decyptedString.Contains("~")) ? decyptedString : tabChangeFunction;

                // These aliases only change the name used for the role check; the switch below
                // still uses tabChangeFunction. For example, CARTPAYMENT is checked as
                // CART_PAYMENT but dispatched as CARTPAYMENT.
                if (StringUtil.equalsIgnoreCaseOr(tempInner, LicenseMenuConstants.CARTPAYMENT_ICON, LicenseMenuConstants.CARTPAYMENT))
                {
                    tempInner = LicenseMenuConstants.CART_PAYMENT;
                }
                else if (StringUtil.equalsIgnoreCaseOr(tempInner, "~LIC_BATCH_INQUIRY"))
                {
                    tempInner = "LIC_BATCH_PROCESS";
                }
                else if (StringUtil.equalsIgnoreCase(tempInner, LicenseMenuConstants.FORWARDTOENTCLIENTSEARCHINSERT))
                {
                    tempInner = "NEW ACCOUNT";
                }



                // This stays false for a blank function. Nothing is resolved in that case, so
                // actionResult and actionName stay null and the final redirect step is skipped.
                bool _isFunctionAssigned = false;
                // Check whether the function is assigned to the user.
                if (StringUtil.isNotBlank(tempInner))
                {
                    var cdFunctionObj = _cdFunctionDao.getCdFunctionDto(tempInner);
                    // Assignment is checked by the current user id against the aliased name. The
                    // function record fetched just before is used only to decide on log-off below.
                    _isFunctionAssigned = _MvRoleFunctionDao.isFunctionAssignedToUser(context.UserId, tempInner);
                    // if function is assigned, get the value of function else show alert message and redirect to main page.
                    if (!_isFunctionAssigned)
                    {
                        // Denied access sends the user to the IRP common page under the ENT tab
                        // and queues the GEN41 message. actionName stays null, so the fallback
                        // redirect at the end is skipped.
                        CdTabDto cdTabDto = _cdTabDao.getCdTabDtoByName(AppResources.lblIRPTabName, ApplicationTypes.ENT);
                        context.DefaultTabId = cdTabDto.TabId.ToString();
                        context.AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN41"));
                        actionResult = _basePageController.redirectToCommonFunctions(context, ApplicationTypes.IRP);
                        // A denied function whose stored text contains a tilde also logs the user
                        // off after the redirect result has been built.
                        if (cdFunctionObj != null && cdFunctionObj.FunctionTxt.Contains("~"))
                        {
                            _basePageController.logOffApplication(context);
                        }
                    }
                }

                if (_isFunctionAssigned)
                {
                    if (StringUtil.isNotBlank(decyptedString))
                    {
                        // FunctionUrl is read as "Controller;key=value;key=value". Empty segments
                        // are dropped, the first part becomes the controller, and the rest become
                        // route values. Example: "Fleet;mode=new" gives ("Fleet", {mode: "new"}).
                        var cdFunction = _cdFunctionDao.getCdFunctionDto(decyptedString);
                        if (cdFunction != null)
                        {
                            var actionResultparam = cdFunction.FunctionUrl.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            var valuses = new RouteValueDictionary();
                            for (int i = 1; i < actionResultparam.Length; i++)
                            {
                                // Only the text between the first and second "=" is kept as the
                                // value. A repeated key makes RouteValueDictionary.Add throw,
                                // which ends up in the catch below.
                                var values = actionResultparam[i].Split('=');
                                valuses.Add(values[0], values[1]);
                            }
                            actionName = new Tuple<string, RouteValueDictionary>(actionResultparam[0].ToString(), valuses);
                        }
                    }

                    // The tab function is resolved second, so when both lookups find a record, its
                    // route replaces the one from the full decrypted text.
                    if (StringUtil.isNotBlank(tabChangeFunction))
                    {
                        var cdFunction = _cdFunctionDao.getCdFunctionDto(tabChangeFunction);
                        if (cdFunction != null)
                        {
                            var actionResultparam = cdFunction.FunctionUrl.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            var valuses = new RouteValueDictionary();
                            for (int i = 1; i < actionResultparam.Length; i++)
                            {
                                var values = actionResultparam[i].Split('=');
                                valuses.Add(values[0], values[1]);
                            }
                            actionName = new Tuple<string, RouteValueDictionary>(actionResultparam[0].ToString(), valuses);
                        }

                    }

                    if (appType != ApplicationTypes.LIC)
                    {
                        string? queryString = string.Empty;

                        // The raw query string starts with "?", so splitting on "?" puts the
                        // parameters at index 1. Example: "?a=1&b=2" gives "a=1&b=2". Any text
                        // after a second "?" is dropped.
                        if (HttpContext.Request.Path.HasValue)
                        {
                            string[] decQueryArr = HttpContext.Request.QueryString.Value.Split(new[] { "?" }, StringSplitOptions.None);
                            if (decQueryArr.Length > 1)
                            {
                                queryString = decQueryArr[1];
                            }
                        }
                        // refreshPage is passed by ref, but this branch skips the reset block
                        // below, so its returned value is not used here.
                        actionResult = _basePageController.redirectToOtherApplicationFunction(context, appType, queryString, ref refreshPage);

                    }
                    else
                    {
                        // Only license requests reach this switch. Cases either map the tab
                        // function to an IRP function code, build a redirect directly, or just
                        // change session fields. The reset block after it then decides whether the
                        // context is cleared.
                        switch (tabChangeFunction)
                        {
                            case "NEW_OPA":
                                irpFunction = OpaConstants.NEW;
                                break;
                            case "RWC_OPA":
                                irpFunction = OpaConstants.REN;
                                break;
                            case "AMEND_OPA":
                                irpFunction = OpaConstants.AMD;
                                break;
                            case "CANCEL_OPA":
                                irpFunction = OpaConstants.CAN;
                                break;
                            case "RST_OPA":
                                irpFunction = OpaConstants.REP;
                                break;
                            case "TRF_OPA":
                                irpFunction = OpaConstants.TRF;
                                break;
                            case "ADD_HOUSEMOVER_LICENSE":
                                irpFunction = "NEWH";
                                break;
                            case "RENEW_HOUSEMOVER_LICENSE":
                                irpFunction = "RENH";
                                break;
                            case "AMEND_HOUSEMOVER_LICENSE":
                                irpFunction = "AMDH";
                                break;
                            case "CANCEL_HOUSEMOVER_LICENSE":
                                irpFunction = "CANH";
                                break;
                            case "HOUSEMOVERLICENSE INQUIRY":
                                refreshPage = false;
                                break;
                            
                            #region Common Function Indicators

                            case "ENTERPRISE":
                            case "HAZTRIPPERMIT":
                            case "IRP":
                            case "O/O":
                            case "IFTA":
                            case "FUEL TAX":
                            case "CVIEW":
                            case "TTL":
                            case "DMVFIRST":
                            case "CMVS":
                            case ApplicationTabIds.AUDIT_TRACKING:
                            case "LICENSE":

                                actionResult = _basePageController.redirectToCommonFunctions(context, tabChangeFunction);
                                break;

                            #endregion

                            // These entries do nothing here, so the result comes from the
                            // FunctionUrl fallback and refreshPage keeps the value set by the
                            // tilde handling.
                            case LicenseMenuConstants.FORWARDTOENT:

                                break;

                            #region Web Pending 

                            case LicenseMenuConstants.BACKTOWEBPENDING:
                                refreshPage = false;
                                // Points the post back to the stored return path and marks the
                                // context for a direct web submit. Refresh is turned off so the
                                // reset below does not overwrite these fields.
                                RemotePost backToWebPending = new RemotePost(httpContextAccessor);
                                backToWebPending.Url = context.ReturnPath;
                                context.IrpFunction = "WEB_SUBMIT";
                                context.IsDirectPayment = ApplicationConstants.YES;
                                backToWebPending.Add("communicationString", string.Empty);
                                break;

                            #endregion

                            case LicenseMenuConstants.WEBPENDING:
                                break;

                            #region Cart Payment

                            case LicenseMenuConstants.CARTPAYMENT:
                                refreshPage = false;
                                context.ApplicationType = ApplicationTypes.ENT;
                                context.IrpFunction = LicenseMenuConstants.CART_PAYMENT;
                                _basePageController.setDefaultTabIdByFunctionText("FINANCE", context, false);
                                context.IsDirectPayment = ApplicationConstants.YES;
                                // The token is valid from now until RequestTimeOut seconds later;
                                // with a timeout of 300, it expires five minutes after this call.
                                context.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                context.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                var cartPaymentUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/CartPayment/ProcessRequest/" + ControllerConstants.DisplayPage.CARTPAYMENT_SELECTION;
                                // The enterprise cart page is reached one of two ways, depending
                                // on where sessions are kept: through a database-backed hand-off
                                // when that setting equals the YES constant, otherwise through a
                                // form post.
                                if (Constants.UtilSettings.IsSessionUsingDB == ApplicationConstants.YES)
                                {
                                    actionResult = _basePageController.RedirectToEnterpriseBydb(cartPaymentUrl, context);
                                }
                                else
                                {
                                    actionResult = _basePageController.RedirectToEnterpriseByFormPost(cartPaymentUrl, context);
                                }
                                break;
                            // Works the same as the menu cart payment above but also sets the
                            // header label and leaves IsDirectPayment as it was.
                            case LicenseMenuConstants.CARTPAYMENT_ICON:
                                refreshPage = false;
                                context.ApplicationType = ApplicationTypes.ENT;
                                context.IrpFunction = LicenseMenuConstants.CART_PAYMENT;
                                context.SupplementDescHeader = AppResources.lblCartPayment;
                                _basePageController.setDefaultTabIdByFunctionText("FINANCE", context, false);
                                context.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                context.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                var cartPaymentUrl2 = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/CartPayment/ProcessRequest/" + ControllerConstants.DisplayPage.CARTPAYMENT_SELECTION;
                                if (Constants.UtilSettings.IsSessionUsingDB == ApplicationConstants.YES)
                                {
                                    actionResult = _basePageController.RedirectToEnterpriseBydb(cartPaymentUrl2, context);
                                }
                                else
                                {
                                    actionResult = _basePageController.RedirectToEnterpriseByFormPost(cartPaymentUrl2, context);
                                }
                                break;
                            case LicenseMenuConstants.FORWARDTOENTCARTPAYMENT:


                                break;

                            #endregion

                            #region Timer Action

                            // Marks the session for login and points the post at the enterprise
                            // path, with refresh off so the reset block leaves IrpFunction as
                            // "LOGIN".
                            case "Finish":
                                refreshPage = false;
                                RemotePost timeOutRemotePost = new RemotePost(httpContextAccessor);
                                context.IrpFunction = "LOGIN";
                                timeOutRemotePost.Url = Constants.UtilSettings.EntPath;
                                timeOutRemotePost.Add("communicationString", string.Empty);
                                break;

                            #endregion

                            #region Fly Out Action

                            case "USER_DASHBOARD":
                            case LicenseMenuConstants.CUST_DASHBOARD:
                            case LicenseMenuConstants.CHANGE_LOCATION:
                            case LicenseMenuConstants.UPDATE_PROFILE:
                            case LicenseMenuConstants.SETTINGS:
                            case "FINANCE":
                            case LicenseMenuConstants.INVENTORY:
                            case "USER_MANAGEMENT":
                            case "IFPENDING":
                            case "WEB PENDING":
                            case LicenseMenuConstants.PERMIT_ISSUE_LOCATION:
                                // Forces refreshPage back on even after a "~~" prefix, so these
                                // items always reset the context after the common redirect is
                                // built.
                                refreshPage = true;
                                actionResult = _basePageController.redirectToCommonFunctions(context, tabChangeFunction);
                                break;

                            #endregion

                            #region Pending Tab

                            // Refresh keeps its earlier value, so with a single tilde or none, the
                            // reset block runs after these fields are set.
                            case "PENDING":

                                _basePageController.setDefaultTabIdByFunctionText("IRP", context, true);
                                context.ActiveSideMenu = "IRP";
                                break;

                                #endregion
                        }


                        // Runs after the switch, so every field it assigns replaces what a case
                        // set. Cases that turned refresh off keep their changes. operationLevel,
                        // actionParam and both fleet flags are still at their initial values here.
                        if (tabChangeFunction != null && refreshPage && !getRedirectUrl)
                        {
                            context.reset();
                            context.IsAync = false;
                            context.ToProgram = string.Empty;
                            context.FromProgram = string.Empty;
                            context.IrpFunction = irpFunction;
                            context.Action = actionParam;
                            context.OperationLevel = operationLevel;
                            context.IsTrailerFleet = isTrailerFleet;
                            context.IsIntrastateFleet = isIntrastateFleet;
                            setSupplementDescAndHeader(context, tabChangeFunction, irpFunction);
                        }
                    }
                }
                // Copies the edited context back into the web session. Without this, none of the
                // changes above would last past the request. It is skipped when an exception is
                // thrown.
                webSessionContext.FromSessionContextVO(context);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the original exception as the inner exception, so
                // callers see one exception type.
                throw new Exception("Exception in PageControllerForLicense.redirectTopPage():" + ex.Message, ex);
            }
            finally
            {
            }

            // With no result chosen, the redirect goes to ProcessRequest on the controller from
            // FunctionUrl. The result stays null if no function was resolved, and Add throws if
            // the FunctionUrl already defines "controller" or "action".
            if (actionResult == null && actionName != null)
            {
                actionName.Item2.Add("controller", actionName.Item1);
                actionName.Item2.Add("action", "ProcessRequest");
                actionResult = new RedirectToRouteResult(actionName.Item2);
            }

            logger.debug("Exiting PageControllerForLicense.redirectToPage() ");
            return actionResult;
        }

        /// <summary>
        /// Sets the page header from the SUPPTYPE code table when irpFunction is a known supplement
        /// type. Otherwise it uses the tab of the function named by temp, and when temp names no
        /// function it stores temp as the plain description.
        /// </summary>
        private void setSupplementDescAndHeader(SessionContext context, string temp, string irpFunction)
        {
            // The table is loaded per call in the user's language, so the stored descriptions
            // follow the language preference.
            Dictionary<string, string> supplementDesc = _CodeTableQueryService.getAllCodeTable(CodeTableCache.SUPPTYPE, context.UserLanguagePref);
            if (supplementDesc.ContainsKey(irpFunction))
            {
                var ff = supplementDesc[irpFunction];
                if (StringUtil.equalsIgnoreCase(irpFunction, IrpFunctionIndicator.VCV))
                {
                    if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.ENGLISH))
                    {
                        context.SupplementDescHeader = "VIN Correction";
                    }
                    else if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.FRENCH))
                    {
                        context.SupplementDescHeader = "Correction NIV";
                    }
                }

                // Only the first matching branch of this chain sets the header. An AFL request
                // with the trailer flag takes the first branch even when the intrastate flag is
                // also set.
                if (StringUtil.equalsIgnoreCase(irpFunction, IrpFunctionIndicator.AFL) && context.IsTrailerFleet)
                {
                    if (context.IsTrailerFleet)
                    {
                        context.SupplementDescHeader = "New Restricted Fleet";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, IrpFunctionIndicator.EOD))
                {
                    // Error corrections are labelled by operation level: Mileage gives the
                    // distance header, and any other level gives the vehicle header.
                    if (StringUtil.equalsIgnoreCase(context.OperationLevel, ErrorCorrectionModule.Mileage))
                    {
                        context.SupplementDescHeader = "Do-Distance";
                    }
                    else
                    {
                        context.SupplementDescHeader = "Error Correction-Do Vehicle";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, IrpFunctionIndicator.AAC) && context.IsIntrastateFleet)
                {
                    context.SupplementDescHeader = AppResources.lblintrastateAccount;
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, IrpFunctionIndicator.AFL) && context.IsIntrastateFleet)
                {
                    context.SupplementDescHeader = AppResources.lblintrastatefleet;
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, IrpFunctionIndicator.CMB))
                {
                    context.SupplementDescHeader = "Combined";
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, IrpFunctionIndicator.AJU))
                {
                    context.SupplementDescHeader = "Add Jurisdiction";
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, IrpFunctionIndicator.CVF))
                {
                    context.SupplementDescHeader = "Amend Vehicle With Fees";
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, IrpFunctionIndicator.CVN))
                {
                    context.SupplementDescHeader = "Amend Vehicle Without Fees";
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, IrpFunctionIndicator.AVE) && StringUtil.equalsIgnoreCase(context.Action, temp))
                {

                    // The header is the proper-cased menu name instead of the table text, but only
                    // when the stored action equals that menu name, ignoring case.
                    context.SupplementDescHeader = appUtil.ChangeToProperCasing(temp);
                }
                else
                {
                    // Any other known type uses the proper-cased table description. A language
                    // other than English or French leaves the header unchanged.
                    if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.ENGLISH))
                    {
                        context.SupplementDescHeader = appUtil.ChangeToProperCasing(supplementDesc[irpFunction]);
                    }
                    else if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.FRENCH))
                    {
                        context.SupplementDescHeader = appUtil.ChangeToProperCasing(supplementDesc[irpFunction]);
                    }

                }

            }
            else
            {
                // Fallback for codes missing from the table. Example: "ADD_HOUSEMOVER_LICENSE"
                // maps to "NEWH"; if "NEWH" is not in SUPPTYPE, the header comes from the tab that
                // owns the ADD_HOUSEMOVER_LICENSE function.
                var cdFunctionObj = _cdFunctionDao.getCdFunctionDto(temp);
                if (cdFunctionObj != null)
                {
                    CdTabDto cdTabDto = _cdTabDao.getCdTabDtoByFunctionID(cdFunctionObj.FunctionId);
                    if (cdTabDto != null)
                    {
                        if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.ENGLISH))
                        {
                            context.SupplementDescHeader = appUtil.ChangeToProperCasing(cdTabDto.TabName);

                        }
                        else if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.FRENCH))
                        {
                            context.SupplementDescHeader = appUtil.ChangeToProperCasing(cdTabDto.TabNamef);
                        }
                    }
                }
                else
                {
                    // With no matching function, the raw name is stored as the description, not
                    // the header, so the header keeps its current value.
                    context.SupplementDesc = temp;
                }
            }

        }
    }
}
