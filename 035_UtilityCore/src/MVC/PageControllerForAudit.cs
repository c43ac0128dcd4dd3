/*
 * Turns an encrypted action token into a redirect for the audit application. redirectToPage
 * decrypts the token, strips leading "~" markers, maps a few alias names and checks that the
 * function is assigned to the user's role. A denied user gets the GEN41 error and the IRP common
 * page, and is logged off when the function text contains "~". For an allowed function, a route is
 * read from FunctionUrl; then the request is either handed to another application or, for "AUDT",
 * a switch on the action name sets session fields and picks a redirect. Session changes are copied
 * back into the web session before returning.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using System;
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.MVC
{
    public class PageControllerForAudit
    {
        private static AppLogger logger = new AppLogger(typeof(PageControllerForAudit));
        private readonly CdTabDao _cdTabDao;
        private readonly CdFunctionDao _cdFunctionDao;
        private readonly BasePageController _basePageController;
        private readonly MvRoleFunctionDao _MvRoleFunctionDao;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IServiceUtil _ServiceUtil;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly IAppUtil appUtil;
        /// <summary>
        /// Captured once in the constructor, so it refers to the request that was current when this
        /// object was built; redirectToPage reads the query string from it, while the session comes
        /// from the accessor.
        /// </summary>
        private readonly HttpContext  HttpContext;
        public PageControllerForAudit(CdTabDao cdTabDao,CdFunctionDao cdFunctionDao, BasePageController basePageController, MvRoleFunctionDao mvRoleFunctionDao, ICodeTableQueryService codeTableQueryService, IServiceUtil IServiceUtil, IHttpContextAccessor httpContextAccessor, IAppUtil appUtil)
        {
            _ServiceUtil = IServiceUtil;
            this.httpContextAccessor = httpContextAccessor;
            this.appUtil = appUtil;
            this.HttpContext = httpContextAccessor.HttpContext;
            _cdTabDao= cdTabDao;
            _cdFunctionDao = cdFunctionDao;
            _basePageController = basePageController;
            _MvRoleFunctionDao = mvRoleFunctionDao;
            _CodeTableQueryService = codeTableQueryService;
        }

        /// <summary>
        /// Returns the redirect chosen by a branch, the FunctionUrl route when no branch chose one,
        /// or null when neither exists. When getRedirectUrl is true, the session reset at the end
        /// of the AUDT branch is skipped.
        /// </summary>
        public ActionResult redirectToPage(string action, string appType, bool isPopup,bool getRedirectUrl=false)
        {
            logger.debug("Entering PageControllerForAudit.redirectToPage() ");
            ActionResult actionResult = null;
            Tuple<string, RouteValueDictionary> routeValueDictionary = null;
            String otherAppPath = String.Empty;
            try
            {
                WebSessionContext websessionContext = SessionExtensions.GetSessionContext(httpContextAccessor.HttpContext.Session);
                SessionContext sessionContext = websessionContext.ToSessionContext();
                string decryptedAction = _ServiceUtil.getCelticDecrypted(action);
                bool setData = true;
                string setLevel = String.Empty;
                string IrpFunction = decryptedAction;
                String otherAppFunc = String.Empty;
                string actionAppTemp = String.Empty;
                string supDesc = String.Empty;
                bool defaultTab = false;
                bool isOpInFleet = false;

                // Leading markers: "~AUDIT" gives actionAppTemp "AUDIT" and keeps decryptedAction
                // as "~AUDIT"; "~~AUDIT" turns decryptedAction into "~AUDIT" and actionAppTemp
                // into "AUDIT", and disables the session reset; a token without "~" is used
                // unchanged for both.
                if (StringUtil.isNotBlank(decryptedAction) && decryptedAction.Substring(0, 1) == "~")
                {
                    if (decryptedAction.Substring(1, 1) == "~")
                    {
                        decryptedAction = decryptedAction.Substring(1);
                        actionAppTemp = decryptedAction.Substring(1);
                        setData = false;
                    }
                    else
                        actionAppTemp = decryptedAction.Substring(1);
                }
                else
                    actionAppTemp = decryptedAction;

                // The name checked against roles keeps one leading "~" when the token had one, so
                // "~~AUDIT" and "~AUDIT" are both checked as "~AUDIT", and plain "AUDIT" as
                // "AUDIT".
                string functionName = StringUtil.isNotBlank(decryptedAction) && decryptedAction.Contains("~") ? decryptedAction : actionAppTemp;

                // Aliases change only the name used for the role check; actionAppTemp keeps its
                // value, so "CARTPAYMENT" still reaches its own case in the switch below.
                if (StringUtil.equalsIgnoreCaseOr(functionName, "CARTPAYMENT_ICON", "CARTPAYMENT"))
                {
                    functionName = "CART_PAYMENT";
                }
                else if (StringUtil.equalsIgnoreCaseOr(functionName, "~BATCH INQUIRY"))
                {
                    functionName = "BATCH PROCESS";
                }
                else if (StringUtil.equalsIgnoreCase(functionName,"FORWARDTOENTCLIENTSEARCHINSERT"))
                {
                    functionName = "NEW ACCOUNT";
                }

                // A blank name leaves functionExists false without entering either branch, so no
                // redirect is set and the method returns null.
                bool functionExists = false;
                if (StringUtil.isNotBlank(functionName))
                {
                    // The function record is read before the role check and is used only when
                    // access is denied, to decide whether to log off.
                    Utility.Standard.Dto.Enterprise.CdFunctionDto cdFunctionDto = _cdFunctionDao.getCdFunctionDto(functionName);
                    functionExists = _MvRoleFunctionDao.isFunctionAssignedToUser(sessionContext.UserId, functionName);
                    if (!functionExists)
                    {
                        // Denied access: the default tab becomes the IRP tab of ENT, GEN41 is
                        // added to the session errors, and the user is sent to the IRP common
                        // functions.
                        Utility.Standard.Dto.Enterprise.CdTabDto cdTabDto = _cdTabDao.getCdTabDtoByName(AppResources.lblIRPTabName, "ENT");
                        sessionContext.DefaultTabId = cdTabDto.TabId.ToString();
                        sessionContext.AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN41"));
                        actionResult = _basePageController.redirectToCommonFunctions(sessionContext, "IRP");
                        if (cdFunctionDto != null && cdFunctionDto.FunctionTxt.Contains("~"))
                        {
                            _basePageController.logOffApplication(sessionContext);
                        }
                    }
                }

                // Both lookups below parse FunctionUrl the same way; when both records exist, the
                // one for actionAppTemp replaces the one for decryptedAction.
                if (functionExists)
                {
                    if (StringUtil.isNotBlank(decryptedAction))
                    {
                        Utility.Standard.Dto.Enterprise.CdFunctionDto cdFunctionDto = _cdFunctionDao.getCdFunctionDto(decryptedAction);
                        if (cdFunctionDto != null)
                        {
                            // FunctionUrl holds the controller first and then key=value pairs
                            // separated by ";". For "Audit;mode=view;id=2" the controller is
                            // "Audit" and the route values are mode=view and id=2. Empty segments
                            // are dropped. A repeated key makes Add throw, and a segment without
                            // "=" fails on values[1]; both end in the catch below.
                            string[] functionArray = cdFunctionDto.FunctionUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            RouteValueDictionary value = new RouteValueDictionary();
                            for (int i = 1; i < functionArray.Length; i++)
                            {
                                string[] values = functionArray[i].Split(new char[] { '=' });
                                value.Add(values[0], values[1]);
                            }
                            routeValueDictionary = new Tuple<string, RouteValueDictionary>(functionArray[0].ToString(), value);
                        }
                    }
                    if (StringUtil.isNotBlank(actionAppTemp))
                    {
                        Utility.Standard.Dto.Enterprise.CdFunctionDto cdFunctionDto = _cdFunctionDao.getCdFunctionDto(actionAppTemp);
                        if (cdFunctionDto != null)
                        {
                            string[] functionArray = cdFunctionDto.FunctionUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            RouteValueDictionary value = new RouteValueDictionary();
                            for (int i = 1; i < functionArray.Length; i++)
                            {
                                string[] values = functionArray[i].Split(new char[] { '=' });
                                value.Add(values[0], values[1]);
                            }
                            routeValueDictionary = new Tuple<string, RouteValueDictionary>(functionArray[0].ToString(), value);
                        }
                    }
                    // Any appType other than "AUDT" is handed to
                    // redirectToOtherApplicationFunction together with the query string text after
                    // its "?". QueryString.Value starts with "?", so "?id=5&x=1" splits into ""
                    // and "id=5&x=1", and the second part is passed. setData goes by ref so the
                    // callee can change it.
                    if (appType != "AUDT") 
                    {                        
                        string specialCharacters = string.Empty;
                        if (HttpContext.Request.Path.HasValue)
                        {
                            string[] SpecialCharCheck = HttpContext.Request.QueryString.Value.Split(new string[] { "?" }, StringSplitOptions.None);
                            if (SpecialCharCheck.Length > 1)
                            {
                                specialCharacters = SpecialCharCheck[1];
                            }
                        }
                        actionResult = _basePageController.redirectToOtherApplicationFunction(sessionContext, appType, specialCharacters, ref setData);
                    }
                    else
                    {
                        // The switch matches actionAppTemp case-sensitively. Cases that leave
                        // actionResult null fall through to the FunctionUrl route at the end of
                        // the method.
                        switch (actionAppTemp)
                        {
                            case "TRAVEL INQUIRY":
                                // Only disables the session reset below.
                                setData = false;
                                break;

                            case "AUDIT":
                                // AUD becomes the session IrpFunction in the reset block below and
                                // is the key used to choose the supplement header.
                                IrpFunction = "AUD";
                                break;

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
                            case "AUDIT_TRACKING":
                            case "LICENSE":
                                // Application names redirect to that application's common
                                // functions.
                                actionResult = _basePageController.redirectToCommonFunctions(sessionContext, actionAppTemp);
                                break;

                            case "FORWARDTOENT":
                                break;

                            case "BACKTOWEBPENDING":
                                // Marks the session for web submit with direct payment; setData is
                                // cleared so the reset below does not overwrite IrpFunction.
                                setData = false;
                                RemotePost remoteBackForwardJurillisdictionList = new RemotePost(httpContextAccessor);
                                remoteBackForwardJurillisdictionList.Url = sessionContext.ReturnPath;
                                sessionContext.IrpFunction = "WEB_SUBMIT";
                                sessionContext.IsDirectPayment = "Y";
                                remoteBackForwardJurillisdictionList.Add("communicationString", string.Empty);
                                break;

                            case "WEBPENDING":
                                break;

                            case "CARTPAYMENT":
                                // setData is cleared so the reset below keeps the payment fields.
                                // The token window runs from now for RequestTimeOut seconds, so a
                                // value of 300 gives five minutes. The session is carried by the
                                // database when IsSessionUsingDB is "Y", and by a form post
                                // otherwise.
                                setData = false;
                                (sessionContext).ApplicationType = "ENT";
                                sessionContext.IrpFunction = "CART_PAYMENT";
                                _basePageController.setDefaultTabIdByFunctionText("FINANCE", sessionContext, false);
                                sessionContext.IsDirectPayment = "Y";
                                sessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                sessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                string url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/CartPayment/ProcessRequest/" + ControllerConstants.DisplayPage.index_view.ToString();
                                if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                {
                                    actionResult = _basePageController.RedirectToEnterpriseBydb(url, sessionContext);
                                }
                                else
                                {
                                    actionResult = _basePageController.RedirectToEnterpriseByFormPost(url, sessionContext);
                                }
                                break;

                            case "CARTPAYMENT_ICON":
                                // Same as CARTPAYMENT, but this case also sets the cart payment
                                // header and leaves IsDirectPayment unchanged.
                                setData = false;
                                (sessionContext).ApplicationType = "ENT";
                                sessionContext.IrpFunction = "CART_PAYMENT";
                                sessionContext.SupplementDescHeader = AppResources.lblCartPayment;
                                _basePageController.setDefaultTabIdByFunctionText("FINANCE", sessionContext, false);
                                sessionContext.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                sessionContext.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                string paymentURL = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/CartPayment/ProcessRequest/" + ControllerConstants.DisplayPage.index_view.ToString();
                                if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                {
                                    actionResult = _basePageController.RedirectToEnterpriseBydb(paymentURL, sessionContext);
                                }
                                else
                                {
                                    actionResult = _basePageController.RedirectToEnterpriseByFormPost(paymentURL, sessionContext);
                                }
                                break;

                            case "FORWARDTOENTCARTPAYMENT":
                                break;

                            case "Finish":
                                // Sets LOGIN as the session function; setData is cleared so the
                                // reset keeps it.
                                setData = false;
                                RemotePost remoteFinish = new RemotePost(httpContextAccessor);
                                sessionContext.IrpFunction = "LOGIN";
                                remoteFinish.Url = Constants.UtilSettings.EntPath;
                                remoteFinish.Add("communicationString", string.Empty);
                                break;

                            case "USER_DASHBOARD":
                            case "CUST_DASHBOARD":
                            case "CHANGE_LOCATION":
                            case "UPDATE_PROFILE":
                            case "SETTINGS":
                            case "FINANCE":
                            case "INVENTORY":
                            case "USER_MANAGEMENT":
                            case "IFPENDING":
                            case "WEB PENDING":
                            case "PERMIT_ISSUE_LOCATION":
                                // These pages reset the session below and redirect to the common
                                // function of the same name.
                                setData = true;
                                actionResult = _basePageController.redirectToCommonFunctions(sessionContext, actionAppTemp);
                                break;

                            case "PENDING":
                                // Sets only the IRP tab and side menu; with no actionResult, the
                                // FunctionUrl route is used.
                                _basePageController.setDefaultTabIdByFunctionText("IRP", sessionContext, true);
                                sessionContext.ActiveSideMenu = "IRP";
                                break;

                            default:
                                break;
                        }


                        // The session is reset only when no case cleared setData and the caller
                        // wants the redirect itself. The locals written here are not changed
                        // elsewhere in this method, so Action and OperationLevel become empty and
                        // both fleet flags false.
                        if (actionAppTemp != null && setData && !getRedirectUrl)
                        {
                            sessionContext.reset();
                            sessionContext.IsAync = false;
                            sessionContext.ToProgram = String.Empty;
                            sessionContext.FromProgram = String.Empty;
                            sessionContext.IrpFunction = IrpFunction;
                            sessionContext.Action = supDesc;
                            sessionContext.OperationLevel = setLevel;
                            sessionContext.IsTrailerFleet = defaultTab;
                            sessionContext.IsIntrastateFleet = isOpInFleet;
                            // The header is chosen after the reset because it reads the
                            // OperationLevel, Action and fleet flags that were just set.
                            setSupplementDescAndHeader(sessionContext, actionAppTemp, IrpFunction);
                        }
                    }
                }
                // Copies the edited session back into the web session on every path that does not
                // throw, including denied access.
                websessionContext.FromSessionContextVO(sessionContext);
            }
            catch (Exception e)
            {
                // Every failure inside the try, including route parsing errors, surfaces as one
                // wrapped exception with the original as its inner exception.
                throw new Exception("Exception in PageControllerForAudit.redirectTopPage():" + e.Message, e);

            }
            finally { }
            // When nothing produced a result, the redirect goes to the route taken from
            // FunctionUrl with action ProcessRequest. If no function record resolved,
            // routeValueDictionary is still null and the result stays null.
            if (actionResult == null && routeValueDictionary != null)
            {
                // If FunctionUrl already contained a controller or action key, these Add calls
                // throw, and they run outside the try block.
                routeValueDictionary.Item2.Add("controller", routeValueDictionary.Item1);
                routeValueDictionary.Item2.Add("action", "ProcessRequest");
                var retAction = new RedirectToRouteResult(routeValueDictionary.Item2);
                actionResult = retAction;

            }
            logger.debug("Exiting PageControllerForAudit.redirectToPage() ");
            return actionResult;
        }

        /// <summary>
        /// Sets the page header for a function. When irpFunction is a key of the SUPPTYPE code
        /// table in the user's language, the header is a fixed text, a resource or the proper-cased
        /// table text. Otherwise it comes from the tab that holds the function named by temp. In
        /// the English and French branches, any other language leaves the header unchanged.
        /// </summary>
        private void setSupplementDescAndHeader(SessionContext context, string temp, string irpFunction)
        {
            Dictionary<string, string> supplementDecAndHeader = _CodeTableQueryService.getAllCodeTable("SUPPTYPE", context.UserLanguagePref);
            if (supplementDecAndHeader.ContainsKey(irpFunction))
            {
                string supplementDesc = supplementDecAndHeader[irpFunction];

                // The checks run in this order, so for AFL a trailer fleet wins over an intrastate
                // fleet.
                if (StringUtil.equalsIgnoreCase(irpFunction, "VCV"))
                {
                    if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
                    {
                        context.SupplementDescHeader = "VIN Correction";
                    }
                    else if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                    {
                        context.SupplementDescHeader = "Correction NIV";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "AFL") && context.IsTrailerFleet)
                {
                    if (context.IsTrailerFleet)
                    {
                        context.SupplementDescHeader = "New Restricted Fleet";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "EOD"))
                {

                    if (StringUtil.equalsIgnoreCase(context.OperationLevel, Constants.ErrorCorrectionModule.Mileage))
                    {
                        context.SupplementDescHeader = "Do-Distance";
                    }
                    else
                    {
                        context.SupplementDescHeader = "Error Correction-Do Vehicle";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "AAC") && context.IsIntrastateFleet)
                {
                    context.SupplementDescHeader = AppResources.lblintrastateAccount;
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "AFL") && context.IsIntrastateFleet)
                {
                    context.SupplementDescHeader = AppResources.lblintrastatefleet;
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "CMB"))
                {
                    context.SupplementDescHeader = "Combined";
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "AJU"))
                {
                    context.SupplementDescHeader = "Add Jurisdiction";
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "CVF"))
                {
                    context.SupplementDescHeader = "Amend Vehicle With Fees";
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "CVN"))
                {
                    context.SupplementDescHeader = "Amend Vehicle Without Fees";
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "AVE") && StringUtil.equalsIgnoreCase(context.Action, temp))
                {
                    context.SupplementDescHeader = appUtil.ChangeToProperCasing(temp);
                }
                else
                {
                    // Both languages use the same table text, which getAllCodeTable already
                    // returned in the user's language.
                    if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
                    {
                        context.SupplementDescHeader = appUtil.ChangeToProperCasing(supplementDesc);
                    }
                    else if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                    {
                        context.SupplementDescHeader = appUtil.ChangeToProperCasing(supplementDesc);
                    }
                }
            }
            else
            {
                // With no table entry, the tab holding the function gives the header, using
                // TabName for English and TabNamef for French. For example, irpFunction "AUD"
                // without a SUPPTYPE entry looks up the function "AUDIT" and uses its tab name.
                Utility.Standard.Dto.Enterprise.CdFunctionDto cdFunctionDto_temp = _cdFunctionDao.getCdFunctionDto(temp);
                if (cdFunctionDto_temp != null)
                {
                    Utility.Standard.Dto.Enterprise.CdTabDto cdTabDto_temp = _cdTabDao.getCdTabDtoByFunctionID(cdFunctionDto_temp.FunctionId);
                    if (cdTabDto_temp != null)
                    {
                        if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
                        {
                            context.SupplementDescHeader = appUtil.ChangeToProperCasing(cdTabDto_temp.TabName);
                        }
                        else if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                        {
                            context.SupplementDescHeader = appUtil.ChangeToProperCasing(cdTabDto_temp.TabNamef);
                        }
                    }
                }
                else
                {
                    // An unknown function sets SupplementDesc, not the header, to the raw name.
                    context.SupplementDesc = temp;
                }
            }
        }
    }
}
