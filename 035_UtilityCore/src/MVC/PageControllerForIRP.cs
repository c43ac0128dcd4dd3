/*
 * Turns an encrypted menu action into an MVC redirect for the IRP application or another
 * application, after checking that the user is assigned the requested function. redirectToPage
 * decrypts the action and strips one or two leading "~" to get a lookup name. It maps a few
 * aliases for the role check, then either hands off to BasePageController helpers or builds a
 * route to the controller named in the function's FunctionUrl, using action ProcessRequest. Along
 * the way it changes the session's SessionContext (IRP function code, fleet flags, headers, tab)
 * and writes it back to the web session. setSupplementDescAndHeader picks the page header from the
 * SUPPTYPE code table or the function's tab, and reads context flags the caller must set first.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace Utility.Core.MVC
{
    /// <summary>
    /// Builds per-request redirects, so it depends on the request captured at construction and on
    /// the session reached through the accessor.
    /// </summary>
    public class PageControllerForIRP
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
        /// Read once from the accessor in the constructor; the Enterprise branch reads the request
        /// path and query string through this field, while the session is fetched through
        /// httpContextAccessor on each call.
        /// </summary>
        private readonly HttpContext HttpContext;
        /// <summary>
        /// Shared by all instances; used only for entry and exit trace messages.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PageControllerForIRP));

        public PageControllerForIRP(CdTabDao cdTabDao, CdFunctionDao cdFunctionDao,
            BasePageController basePageController, MvRoleFunctionDao mvRoleFunctionDao, ICodeTableQueryService codeTableQueryService, IServiceUtil IServiceUtil,
            IHttpContextAccessor httpContextAccessor, IAppUtil appUtil)
        {
            _ServiceUtil = IServiceUtil;
            this.httpContextAccessor = httpContextAccessor;
            this.appUtil = appUtil;
            this.HttpContext = httpContextAccessor.HttpContext;

            this._cdTabDao = cdTabDao;
            this._cdFunctionDao = cdFunctionDao;
            this._basePageController = basePageController;
            this._MvRoleFunctionDao = mvRoleFunctionDao;
            this._CodeTableQueryService = codeTableQueryService;
        }
        /// <summary>
        /// action is the encrypted function name. appType "IRP" (case-sensitive) selects the IRP
        /// switch and any other value the other-application branch. When getRedirectUrl is true,
        /// the context reset after the switch is skipped. The result is null when the action is
        /// blank, or when no case sets a view and neither function lookup finds a row.
        /// </summary>
        public ActionResult redirectToPage(string action, string appType, bool isPopup, bool getRedirectUrl = false)
        {
            logger.debug("Entering PageControllerForIRP.redirectToPage() ");
            ActionResult returnView = null;

            // Only used for the "My Elreria Account" case, where the scheme and host up to the
            // first ".ca" are cut from this setting and prefixed to the function URL.
            string PSAuthorizationServerId = Constants.UtilSettings.PSAuthorizationServerId;
            string psAuthorisationServerId = string.Empty;
            Tuple<string, RouteValueDictionary> redirectuState = null;
            string strDestPage = string.Empty;

            try
            {
                // The web session context is converted to a SessionContext that the whole method
                // edits; it is written back near the end, or earlier on the early-return path.
                WebSessionContext webSessionContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
                SessionContext context = webSessionContext.ToSessionContext();

                // The decrypted name may begin with "~" or "~~", which the next block interprets.
                string actionId = _ServiceUtil.getCelticDecrypted(action);
                bool newPageRedirect = true;
                string operationLevel = string.Empty;
                // Holds the untranslated action until the IRP switch overwrites it with a
                // transaction code such as "AAC"; the "My Elreria Account" check further down
                // compares against this original value.
                string actionTest = actionId;
                string blank = string.Empty;
                string intermediate = string.Empty;

                string action2 = string.Empty;
                bool isTrailerFleet = false;
                bool isIntrastateFleet = false;
                // Traced cases: "X" gives actionId "X" and intermediate "X". "~X" keeps actionId
                // "~X" and gives intermediate "X". "~~X" shortens actionId to "~X", gives
                // intermediate "X" and clears newPageRedirect, so the context reset after the
                // switch does not run unless a case sets the flag again.
                if (StringUtil.isNotBlank(actionId) && actionId.Substring(0, 1) == "~")
                {
                    if (actionId.Substring(1, 1) == "~")
                    {
                        actionId = actionId.Substring(1);
                        intermediate = actionId.Substring(1);
                        newPageRedirect = false;

                    }
                    else
                        intermediate = actionId.Substring(1);
                }
                else
                    intermediate = actionId;
                // The role-check name keeps one tilde for tilde actions, so "~X" and "~~X" are
                // both checked as "~X" and a plain "X" as "X".
                string actionEncr = StringUtil.isNotBlank(actionId) && actionId.Contains("~") ? actionId : intermediate;
                // These aliases change only the name used for the role check; the switch below
                // still sees the unaliased intermediate, which is why it has its own "CARTPAYMENT"
                // and "FORWARDTOENTCLIENTSEARCHINSERT" cases.
                if (StringUtil.equalsIgnoreCaseOr(actionEncr, "CARTPAYMENT_ICON", "CARTPAYMENT"))
                {
                    actionEncr = "CART_PAYMENT";
                }
                else if (StringUtil.equalsIgnoreCaseOr(actionEncr, "~BATCH INQUIRY"))
                {
                    actionEncr = "BATCH PROCESS";
                }
                else if (StringUtil.equalsIgnoreCase(actionEncr, "FORWARDTOENTCLIENTSEARCHINSERT"))

                {
                    actionEncr = "NEW ACCOUNT";
                }
                else if (StringUtil.equalsIgnoreCase(actionEncr, "GoToEntPostPayFromWebPending"))
                {
                    actionEncr = "PostPayment";
                }
                // Stays false when the action is blank, which skips all routing and leaves
                // returnView null; the final route step is then skipped too.
                bool isRoleAssigned = false;
                if (StringUtil.isNotBlank(actionEncr))
                {
                    // Fetched before the role check but read only on the denied path, to decide
                    // whether to log off.
                    CdFunctionDto actionCdFunctionDto = _cdFunctionDao.getCdFunctionDto(actionEncr);

                    // The check runs against the aliased name, so the function table must hold
                    // rows for the aliased names, for example "CART_PAYMENT" rather than
                    // "CARTPAYMENT".
                    isRoleAssigned = _MvRoleFunctionDao.isFunctionAssignedToUser(((BaseSessionContext)context).UserId, actionEncr);

                    if (!isRoleAssigned)
                    {
                        // On denial the user lands on the IRP tab of the "ENT" tab set with the
                        // GEN41 message queued, and this view is returned because the fallback
                        // route is built only when no view exists.
                        CdTabDto cdTabDtos = _cdTabDao.getCdTabDtoByName(AppResources.lblIRPTabName, "ENT");
                        context.DefaultTabId = cdTabDtos.TabId.ToString();
                        context.AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN41"));

                        returnView = _basePageController.redirectToCommonFunctions(context, "IRP");

                        // Denied tilde functions also end the application session.
                        // An action with no function row skips this step.
                        if (actionCdFunctionDto != null && actionCdFunctionDto.FunctionTxt.Contains("~"))
                        {
                            _basePageController.logOffApplication(context);
                        }
                    }

                }
                if (isRoleAssigned)
                {
                    if (StringUtil.isNotBlank(actionId))
                    {
                        CdFunctionDto cdFunctionDto = _cdFunctionDao.getCdFunctionDto(actionId);
                        if (cdFunctionDto != null)
                        {
                            // FunctionUrl is read as a controller name followed by ";key=value"
                            // pairs. For example "Fleet;mode=add;step=1" gives controller token
                            // "Fleet" and route values mode=add and step=1. Empty segments from
                            // doubled or trailing semicolons are dropped.
                            string[] actionTokens = cdFunctionDto.FunctionUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            RouteValueDictionary routeValues = new RouteValueDictionary();
                            // The loop starts at 1 because token 0 is the controller name, which
                            // is added under the "controller" key only when the final route is
                            // built.
                            for (int i1 = 1; i1 < actionTokens.Length; i1++)
                            {
                                string[] keyValues = actionTokens[i1].Split(new char[] { '=' });
                                routeValues.Add(keyValues[0], keyValues[1]);
                            }
                            // actionTest still holds the decrypted text, tildes included, so only
                            // the exact untilded account string reaches this branch.
                            if (actionTest == "My Elreria Account")
                            {
                                // Resets and refills the context the same way as the reset block
                                // after the switch, because the early return below skips that
                                // block.
                                context.reset();
                                context.IsAync = false;
                                context.ToProgram = string.Empty;
                                context.FromProgram = string.Empty;
                                context.IrpFunction = actionTest;
                                context.Action = action2;
                                context.OperationLevel = operationLevel;
                                context.IsTrailerFleet = isTrailerFleet;
                                context.IsIntrastateFleet = isIntrastateFleet;
                                setSupplementDescAndHeader(context, intermediate, actionTest);

                                // The session must be saved here: the return below leaves before
                                // the normal save and before the fallback route is built.
                                webSessionContext.FromSessionContextVO(context);

                                // Define the regular expression pattern to match the first .ca URL
                                string pattern = @"^(https?://[^/]*\.ca)";
                                // Match the pattern against the input URL
                                Match match = Regex.Match(PSAuthorizationServerId, pattern);
                                // Check if the match is successful
                                if (match.Success)
                                {
                                    psAuthorisationServerId = match.Groups[1].Value;
                                    // Only the scheme and host up to ".ca" are kept from the
                                    // setting, and the first FunctionUrl token is appended as is,
                                    // so that token supplies its own leading slash. If the setting
                                    // does not match, the code falls through to the ordinary route
                                    // below.
                                    return new RedirectResult(psAuthorisationServerId + actionTokens[0]);
                                }

                            }

                            // Stored rather than returned, so a case in the switch can still
                            // supply its own view; the lookup by intermediate below replaces this
                            // when it also finds a row.
                            redirectuState = new Tuple<string, RouteValueDictionary>(
                              (actionTokens[0]).ToString(), routeValues);
                        }
                    }
                    // For a plain action, actionId and intermediate are equal, so the same row is
                    // fetched and parsed a second time with the same result. For a tilde action,
                    // the untilded row wins when it exists.
                    if (StringUtil.isNotBlank(intermediate))
                    {
                        CdFunctionDto cdFunctionDto = _cdFunctionDao.getCdFunctionDto(intermediate);
                        if (cdFunctionDto != null)
                        {
                            string[] actionTokens = cdFunctionDto.FunctionUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            RouteValueDictionary routeValues = new RouteValueDictionary();
                            for (int i1 = 1; i1 < actionTokens.Length; i1++)
                            {
                                string[] keyValues = actionTokens[i1].Split(new char[] { '=' });
                                routeValues.Add(keyValues[0], keyValues[1]);
                            }
                            redirectuState = new Tuple<string, RouteValueDictionary>(
                                       (actionTokens[0]).ToString(), routeValues);
                        }
                    }
                    #region Fetching Controller and action based on the Action(Enterprise, IRP)
                    // Any appType other than exactly "IRP", including null or "irp", is treated as
                    // another application.
                    if (appType != "IRP") //Enterprise
                    {
                        string queryStringAppendText = string.Empty;
                        if (HttpContext.Request.Path.HasValue)
                        {

                            // QueryString.Value begins with "?", so splitting "?a=1&b=2" yields ""
                            // and "a=1&b=2", and the second element is passed on without the
                            // question mark.
                            var queryStringValue = HttpContext.Request.QueryString.Value.Split(new string[] { "?" }, StringSplitOptions.None);

                            if (queryStringValue.Length > 1)
                            {
                                queryStringAppendText = queryStringValue[1];
                            }

                        }
                        // newPageRedirect is passed by reference, but this branch does not read it
                        // afterward, and no context reset runs here.
                        returnView = _basePageController.redirectToOtherApplicationFunction(context, appType, queryStringAppendText, ref newPageRedirect);
                    }
                    else //IRP
                    {
                        // The switch maps IRP menu names to transaction codes in actionTest and
                        // sets flags. Cases that leave newPageRedirect true have their context
                        // changes overwritten by the reset that follows, apart from the values the
                        // reset block copies back.
                        switch(intermediate) {
                        case "NEW ACCOUNT":
                            actionTest = "AAC";

                            if (intermediate == "NEW INTRASTATE ACCOUNT")
                            {
                                isIntrastateFleet = true;
                            }
                            break;
                        // Sets both flags, so after the reset the context carries trailer and
                        // intrastate flags with code "AAC", and the header helper picks the
                        // intrastate account label.
                        case "NEW INTRASTATE ACCOUNT":
                            actionTest = "AAC";

                            if (intermediate == "NEW INTRASTATE ACCOUNT")
                            {
                                isIntrastateFleet = true;
                                isTrailerFleet = true;
                            }
                            break;
                        case "REPLACE PLATE":
                            actionTest = "RTG";
                            break;
                        case "REPLACE STICKER":
                            actionTest = "RST";
                            break;
                        // Clears newPageRedirect so the IrpFunction and header set here survive
                        // into the saved session instead of being reset.
                        case "TRANSFER_TO_IRP_FOR_AAC":
                            actionTest = "AAC";
                            context.IrpFunction = actionTest;
                            newPageRedirect = false;
                            setSupplementDescAndHeader(context, intermediate, actionTest);
                            strDestPage = "Account/AccountSearch.aspx";
                            break;
                        case "UPDATE ACCOUNT":
                            actionTest = "update_account";
                            break;
                            case "LARGE ACCOUNTS":
                                actionTest = "LARGE_ACCOUNTS";
                                break;
                        case "NEW FLEET":
                                actionTest = "AFL";
                            break;
                            // This header is wiped by the reset that follows, but the reset
                            // restores IsTrailerFleet and the helper then gives "AFL" with a
                            // trailer flag the same "New Restricted Fleet" header.
                            case "NEW RESTRICTED FLEET":
                                actionTest = "AFL";
                                isTrailerFleet = true;
                                context.SupplementDescHeader = "New Restricted Fleet";
                                break;
                            case "UPDATE FLEET": actionTest = "update_fleet"; break;
                            case "VIN CORRECTION": actionTest = "VCV"; break;
                            // Inquiry cases only suppress the reset; the redirect itself comes
                            // from the route built from the function row.
                            case "CARRIER SEARCH": newPageRedirect = false; break;
                            case "CENSUS SEARCH": newPageRedirect = false; break;
                            case "VEHICLE SEARCH": newPageRedirect = false; break;
                            case "VEH CABCARD INQUIRY": newPageRedirect = false; break;
                            case "WEIGHT GROUP ENQUIRY": newPageRedirect = false; break;
                            case "WGT GROUP SUPP BASE ENQUIRY": newPageRedirect = false; break;
                            case "DISTANCE ENQUIRY": newPageRedirect = false; break;
                            case "FLEETINQUIRY": newPageRedirect = false; break;
                            case "SUPPLEMENT INQUIRY": newPageRedirect = false; break;
                            case "TA INQUIRY": newPageRedirect = false; break;
                            case "FACTORY PRICE INQUIRY": newPageRedirect = false; break;
                            case "USDOT VEHICLE INQUIRY": newPageRedirect = false; break;
                            case "VEHICLE INQUIRY": newPageRedirect = false; break;
                            case "VEHICLE MAINTENANCE": newPageRedirect = false; break;
                            case "ACCOUNTINQUIRY": newPageRedirect = false; break;
                            case "VEHICLE TRANSACTION INQUIRY": newPageRedirect = false; break;
                            case "DELETE_VEH_GVW": newPageRedirect = false; break;
                            case "CLIENTINQUIRY": newPageRedirect = false; break;
                            case "ERROR CORRECTION INQUIRY": newPageRedirect = false; break;
                            case "BATCH_INQUIRY": newPageRedirect = false; break;
                            case "EntClient Inquiry":
                                newPageRedirect = false;
                                strDestPage = "~/Inquires/ClientInquiry.aspx";
                                break;
                            case "ADD JURISDICTION": actionTest = "AJU"; break;
                            case "UPDATE WEIGHT GROUP": actionTest = "CWT"; break;
                            case "ADD VEHICLE": actionTest = "AVE"; break;
                            case "DELETE VEHICLE": actionTest = "DEV"; break;
                            case "ADD WITH TRANSFER VEHICLE": actionTest = "AXV"; break;
                            case "AMEND VEHICLE WITH FEE": actionTest = "CVF"; break;
                            case "CHANGE DBA NAME": actionTest = "CFN"; break;
                            case "AMEND VEHICLE WITHOUT FEE": actionTest = "CVN"; break;
                            case "FLEET TO FLEET TRANSFER": actionTest = "XFF"; break;
                            case "RENEWAL": actionTest = "RWC"; break;
                            case "CHANGE Operating As": actionTest = "CFN"; break;
                            case "CHANGE CARRIER TYPE": actionTest = "CFF"; break;

                            case "REPLACE CAB CARD": actionTest = "RCC"; break;

                            case "COMBINED": actionTest = "CMB"; break;
                            // action2 carries the menu name into context.Action, which lets the
                            // header helper title the page from this name instead of the
                            // code-table description for "AVE".
                            case "VEHICLE REINSTATEMENT": actionTest = "AVE"; action2 = intermediate; break;
                            case "WEB SUBMIT":
                                ((BaseSessionContext)context).ApplicationType = AppType.IRP;
                                break;
                            case "REPRINT RENEWAL NOTICE": actionTest = "REPRINT_RENEWAL_NOTICE"; break;
                            case "REPRINT INVOICE": actionTest = "REPRINT_INVOICE"; break;
                            case "REPRINT CAB CARD": actionTest = "REPRINT_CABCARD"; break;
                            case "REPRINT TEAR": actionTest = "REPRINT_TA"; break;

                            case "REINSTATEMENT": actionTest = "REI"; break;
                            case "SECOND HALF PAYMENT": actionTest = "SHP"; break;
                            case "AUDIT": actionTest = "AUD"; break;
                            case "AUDIT_APPORTIONED_VEH_LISTING": break;
                            // Error-correction cases share codes and differ by operation level;
                            // the header helper tells apart only the distance level for "EOD", so
                            // both fleet and vehicle get the vehicle header.
                            case "DO DISTANCE":
                                actionTest = "EOD"; operationLevel = ErrorCorrectionModule.Mileage;
                                break;
                            case "DO FLEET":
                                actionTest = "EOD"; operationLevel = ErrorCorrectionModule.Fleet;
                                break;
                            case "DO VEHICLE":
                                actionTest = "EOD"; operationLevel = ErrorCorrectionModule.Vehicle;
                                break;
                            case "UNDO VEHICLE":
                                actionTest = "EOU"; operationLevel = ErrorCorrectionModule.Vehicle;
                                break;
                            case "JURISDICTION FEE INQUIRY": newPageRedirect = false; break;
                            case "NEW INTRASTATE FLEET":
                                actionTest = "AFL";
                                isIntrastateFleet = true;
                                break;
                            // These pass the menu name to redirectToCommonFunctions, and the view
                            // it returns blocks the fallback route. newPageRedirect is left as it
                            // was, so the reset below still runs for untilded or single-tilde
                            // actions.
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
                                // The label itself is passed as the target application or function
                                // name.
                                returnView = _basePageController.redirectToCommonFunctions(context, intermediate);
                                break;
                            case "FORWARDTOENT":
                                break;

                            // Marks a web submission with direct payment and suppresses the reset,
                            // so these values reach the saved session.
                            case "BACKTOWEBPENDING":
                                RemotePost backRP = new RemotePost(httpContextAccessor);
                                backRP.Url = context.ReturnPath;
                                context.IrpFunction = "WEB_SUBMIT";
                                newPageRedirect = false;
                                context.IsDirectPayment = "Y";
                                backRP.Add("communicationString", string.Empty);
                                break;

                            case "WEBPENDING":
                                break;

                            // Builds an Enterprise cart-payment URL from StartUrl, _EntPath and
                            // the cart-payment page constant, stamps a token validity window, and
                            // hands the context over by database or form post.
                            case "CARTPAYMENT":
                                newPageRedirect = false;
                                ((BaseSessionContext)context).ApplicationType = "ENT";
                                context.IrpFunction = "CART_PAYMENT";
                                _basePageController.setDefaultTabIdByFunctionText("FINANCE", context);
                                context.IsDirectPayment = "Y";
                                context.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                // The window runs from now for RequestTimeOut seconds; with a
                                // setting of 300, a token stamped at 10:00:00 is valid until
                                // 10:05:00.
                                context.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                string cartPaymentUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath +
                                                        "/CartPayment/ProcessRequest/" +
                                                        ControllerConstants.DisplayPage.Cart_payment;
                                // Only the exact value "Y" selects the database hand-off; any
                                // other value, including "y" or blank, uses the form post.
                                if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                {
                                    returnView = _basePageController.RedirectToEnterpriseBydb(cartPaymentUrl, context);
                                }
                                else
                                {
                                    returnView = _basePageController.RedirectToEnterpriseByFormPost(cartPaymentUrl, context);
                                }
                                break;

                            // Same hand-off as "CARTPAYMENT", but it also sets the cart-payment
                            // header and does not set the direct-payment flag.
                            case "CARTPAYMENT_ICON":
                                newPageRedirect = false;
                                ((BaseSessionContext)context).ApplicationType = "ENT";
                                context.IrpFunction = "CART_PAYMENT";
                                context.SupplementDescHeader = AppResources.lblCartPayment;
                                _basePageController.setDefaultTabIdByFunctionText("FINANCE", context);
                                context.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                context.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                string cartPaymentIconUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath +
                                       "/CartPayment/ProcessRequest/" +
                                       ControllerConstants.DisplayPage.Cart_payment;
                                if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                {
                                    returnView = _basePageController.RedirectToEnterpriseBydb(cartPaymentIconUrl, context);
                                }
                                else
                                {
                                    returnView = _basePageController.RedirectToEnterpriseByFormPost(cartPaymentIconUrl, context);
                                }
                                break;
                            case "FORWARDTOENTCARTPAYMENT":
                                break;

                            case "search_client":
                                RemotePost clientsearch = new RemotePost(httpContextAccessor);
                                clientsearch.Url = context.ReturnPath;
                                context.IrpFunction = "search_client";
                                clientsearch.Add("communicationString", string.Empty);
                                break;


                            // Reached only when the decrypted name is exactly this text; the role
                            // check used "NEW ACCOUNT". It switches the context to Enterprise
                            // client search before handing over.
                            case "FORWARDTOENTCLIENTSEARCHINSERT":
                                newPageRedirect = false;
                                context.IrpFunction = "New Client";
                                context.CurrentAction = PageActions.ClientInsertSearch;
                                _basePageController.setDefaultTabIdByFunctionText("ENTERPRISE", context);
                                context.IsDirectPayment = "N";
                                context.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                context.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                ((BaseSessionContext)context).ApplicationType = "ENT";
                                string enterpriseClientUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath +
                                                        "/Customer/ProcessRequest/CustomerSearch";
                                if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                {
                                    returnView = _basePageController.RedirectToEnterpriseBydb(enterpriseClientUrl, context);
                                }
                                else
                                {
                                    returnView = _basePageController.RedirectToEnterpriseByFormPost(enterpriseClientUrl, context);
                                }

                                break;

                            case "FEES SCHEDULE INQUIRY": newPageRedirect = false; break;
                            // Only records a destination page. newPageRedirect stays as it was, so
                            // the reset runs and routing comes from the function row.
                            case "OLD_CREDENTIAL_ASSIGNMENT":
                                {
                                    strDestPage = "Payment/CredentialAssignment.aspx";
                                    break;
                                }
                            // Sets the IRP function to the old credential assignment code, but
                            // leaves newPageRedirect unchanged, so the reset then writes
                            // actionTest back into IrpFunction with the same value.
                            case "INTERMEDIATEPAGE_4_OLD_CREDENTIAL_ASSIGNMENT":
                                {
                                    actionTest = "OLD_CREDENTIAL_ASSIGNMENT";
                                    context.IrpFunction = actionTest;
                                    strDestPage = "IntermediatePage.aspx?Action=" +
                                                  HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted("OLD_CREDENTIAL_ASSIGNMENT"));
                                    break;
                                }
                            // Sets the IRP function to login and suppresses the reset; the view
                            // comes from the function row route, if one exists.
                            case "Finish":
                                RemotePost rPost = new RemotePost(httpContextAccessor);
                                context.IrpFunction = "LOGIN";
                                newPageRedirect = false;
                                rPost.Url = Constants.UtilSettings.EntPath;
                                rPost.Add("communicationString", string.Empty);
                                break;

                            // Switches to Enterprise post-payment search with direct payment off,
                            // using the same token window and session hand-off rule as the cart
                            // cases.
                            case "GoToEntPostPayFromWebPending":
                                RemotePost remotePost = new RemotePost(httpContextAccessor);
                                context.IrpFunction = "POST_PAYMENT";
                                context.CurrentAction = "PostPayment";
                                _basePageController.setDefaultTabIdByFunctionText("FINANCE", context);
                                remotePost.Url = Constants.UtilSettings.EntPath;
                                context.SupplementDescHeader = "Post Payment";
                                remotePost.Add("communicationString", string.Empty);
                                newPageRedirect = false;
                                context.IsDirectPayment = "N";
                                ((BaseSessionContext)context).ApplicationType = "ENT";
                                context.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                context.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                string EntPostPaymentUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath +
                                                        "/Payment/ProcessRequest/PostPaymentSearch";
                                if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                {
                                    returnView = _basePageController.RedirectToEnterpriseBydb(EntPostPaymentUrl, context);
                                }
                                else
                                {
                                    returnView = _basePageController.RedirectToEnterpriseByFormPost(EntPostPaymentUrl, context);
                                }
                                break;

                            // Like the cart cases, with direct payment off and the case label
                            // itself stored as the IRP function.
                            case "GoToEntCartPayFromWebPending":
                                newPageRedirect = false;
                                context.SupplementDescHeader = AppResources.lblCartPayment;
                                ((BaseSessionContext)context).ApplicationType = "ENT";
                                context.IrpFunction = "GoToEntCartPayFromWebPending";
                                _basePageController.setDefaultTabIdByFunctionText("FINANCE", context);
                                context.IsDirectPayment = "N";
                                context.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                                context.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));
                                string goToEntCartPayFromWebPendingUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath +
                                      "/CartPayment/ProcessRequest/" +
                                      ControllerConstants.DisplayPage.Cart_payment;

                                if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                {
                                    returnView = _basePageController.RedirectToEnterpriseBydb(goToEntCartPayFromWebPendingUrl, context);
                                }
                                else
                                {
                                    returnView = _basePageController.RedirectToEnterpriseByFormPost(goToEntCartPayFromWebPendingUrl, context);
                                }
                                break;

                            // Sets newPageRedirect to true again, which overrides the false from a
                            // "~~" prefix, so these always get the context reset once the
                            // common-functions view is built.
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
                                newPageRedirect = true;
                                returnView = _basePageController.redirectToCommonFunctions(context, intermediate);
                                break;

                            // Sets the IRP default tab and side menu but returns no view, so the
                            // result is the route from the function row; the reset still follows
                            // for untilded actions.
                            case "PENDING":
                                _basePageController.setDefaultTabIdByFunctionText("IRP", context, true);
                                context.ActiveSideMenu = "IRP";
                                break;

                            // Hands over to the Enterprise support page. newPageRedirect is not
                            // cleared, so the reset runs after the hand-off for untilded or
                            // single-tilde actions.
                            case "SUPPORT":
                                ((BaseSessionContext)context).ApplicationType = "ENT";
                                _basePageController.setDefaultTabIdByFunctionText("SUPPORT", context);
                                context.ActiveSideMenu = "SUPPORT";
                                string supportUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath +
                                                         "/Support/ProcessRequest/" +
                                                         ControllerConstants.DisplayPage.Support;
                                if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                                {
                                    returnView = _basePageController.RedirectToEnterpriseBydb(supportUrl, context);
                                }
                                else
                                {
                                    returnView = _basePageController.RedirectToEnterpriseByFormPost(supportUrl, context);
                                }
                                break;
                            }

                            // getRedirectUrl true leaves the context exactly as the case left it.
                            if (intermediate != null && newPageRedirect == true && getRedirectUrl == false)
                            {
                                // Order matters here: Action, OperationLevel and both fleet flags
                                // must be on the context before setSupplementDescAndHeader runs,
                                // because the helper reads them from the context rather than from
                                // its arguments.
                                context.reset();
                                context.IsAync = false;
                                context.ToProgram = string.Empty;
                                context.FromProgram = string.Empty;
                                context.IrpFunction = actionTest;
                                context.Action = action2;
                                context.OperationLevel = operationLevel;
                                context.IsTrailerFleet = isTrailerFleet;
                                context.IsIntrastateFleet = isIntrastateFleet;
                                setSupplementDescAndHeader(context, intermediate, actionTest);
                            }


                    }
                    #endregion

                }

                // Saves the edited context for every path that reaches here, including the denied
                // and blank-action paths.
                webSessionContext.FromSessionContextVO(context);

            }
            catch (Exception ex)
            {
                // Wraps any failure with a method prefix and keeps the original as the inner
                // exception; no fallback route is built when this is thrown.
                throw new Exception("Exception in PageControllerForIRP.redirectTopPage():" + ex.Message, ex);
            }
            finally
            {

            }

            // The fallback route needs redirectuState. It stays null when neither lookup found a
            // function row, and then the result stays null.
            if (returnView == null && redirectuState != null)
            {
                // RouteValueDictionary.Add rejects duplicate keys, so a FunctionUrl that already
                // carries a controller or action pair makes these calls throw. The result is a
                // route to the parsed controller's ProcessRequest action.
                redirectuState.Item2.Add("controller", redirectuState.Item1);
                redirectuState.Item2.Add("action", "ProcessRequest");
                RedirectToRouteResult route = new RedirectToRouteResult(redirectuState.Item2);
                returnView = route;
            }
            logger.debug("Exiting PageControllerForIRP.redirectToPage() ");
            return returnView;
        }

        /// <summary>
        /// temp is the lookup name used for the function row and the AVE comparison; irpFunction is
        /// the transaction code looked up in the code table. The context's OperationLevel, Action
        /// and fleet flags must already be set.
        /// </summary>
        private void setSupplementDescAndHeader(SessionContext context, string temp, string irpFunction)
        {
            // The SUPPTYPE table maps transaction codes to descriptions in the user's language
            // preference; codes missing from it take the tab-name fallback below.
            Dictionary<string, string> systemCodeTable = _CodeTableQueryService.getAllCodeTable("SUPPTYPE", context.UserLanguagePref);
            if (systemCodeTable.ContainsKey(irpFunction))
            {
                string suppDesc = systemCodeTable[irpFunction];
                // VCV sets a fixed header here, and the conditions below are then skipped.
                if (StringUtil.equalsIgnoreCase(irpFunction, "VCV"))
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
                else if (StringUtil.equalsIgnoreCase(irpFunction, "AFL") && context.IsTrailerFleet)
                {
                    // This branch is entered only with the trailer flag, so an "AFL" carrying both
                    // trailer and intrastate flags gets the restricted header, because this test
                    // comes before the intrastate fleet test.
                    if (context.IsTrailerFleet)
                    {
                        context.SupplementDescHeader = "New Restricted Fleet";
                    }

                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "EOD"))
                {
                    // With "DO DISTANCE" the level is Mileage and the header is "Do-Distance";
                    // with "DO FLEET" or "DO VEHICLE" the header is the vehicle text.
                    if (StringUtil.equalsIgnoreCase(context.OperationLevel, ErrorCorrectionModule.Mileage))
                    {
                        context.SupplementDescHeader = "Do-Distance";
                    }
                    else
                    {
                        context.SupplementDescHeader = "Error Correction-Do Vehicle";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "EOU"))
                {
                    context.SupplementDescHeader = AppResources.lblErrorCorrUndoVehicle;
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
                else if (StringUtil.equalsIgnoreCase(irpFunction, "CVN") && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                {
                    // The two "CVN" branches are split on whether the BaseJuris setting equals
                    // "MO" ignoring case, which selects one of two fixed English headers.
                    context.SupplementDescHeader = "Amend Vehicle Without Fees";
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "CVN") && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                {
                    context.SupplementDescHeader = "Change Cab Card";
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "AVE") && StringUtil.equalsIgnoreCase(context.Action, temp))
                {
                    // For "VEHICLE REINSTATEMENT", context.Action equals temp, so the header is
                    // the proper-cased menu name. A plain "ADD VEHICLE" has an empty Action and
                    // falls to the code-table description.
                    context.SupplementDescHeader = appUtil.ChangeToProperCasing(temp);
                }
                else
                {
                    // Both languages proper-case the same code-table description. Any other
                    // language preference leaves the header unassigned here.
                    if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.ENGLISH))
                    {
                        context.SupplementDescHeader = appUtil.ChangeToProperCasing(suppDesc);
                    }
                    else if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.FRENCH))
                    {
                        context.SupplementDescHeader = appUtil.ChangeToProperCasing(suppDesc);
                    }
                }

            }
            else
            {
                // For codes not in the code table, for example unmapped inquiry names, the header
                // comes from the tab that owns the function row.
                CdFunctionDto cdFunction = _cdFunctionDao.getCdFunctionDto(temp);
                if (cdFunction != null)
                {
                    CdTabDto _cdTabDtos = _cdTabDao.getCdTabDtoByFunctionID(cdFunction.FunctionId);
                    if (_cdTabDtos != null)
                    {
                        if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.ENGLISH))
                        {
                            // "CSR Ledger Report" is kept as stored instead of being proper-cased;
                            // the French branch keeps the raw French tab name in the same case.
                            context.SupplementDescHeader = _cdTabDtos.TabName == "CSR Ledger Report" ? _cdTabDtos.TabName : appUtil.ChangeToProperCasing(_cdTabDtos.TabName);
                        }
                        else if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.FRENCH))
                        {
                            context.SupplementDescHeader = _cdTabDtos.TabName == "CSR Ledger Report" ? _cdTabDtos.TabNamef : appUtil.ChangeToProperCasing(_cdTabDtos.TabNamef);
                        }
                    }
                }
                else
                {
                    // With no function row, the name goes into SupplementDesc and the header is
                    // not assigned.
                    context.SupplementDesc = temp;
                }
            }



        }

    }
}
