/*
 * Turns an encoded menu action into the response for an IFTA page request. redirectToPage reads
 * the action through _ServiceUtil.getCelticDecrypted, strips one or two leading '~' marks and
 * builds a controller route from the matching function row's FunctionUrl. For appType 'IFTA', a
 * switch on the icon text maps it to a function code, a common function, an enterprise payment
 * redirect or the IFTA pending tab. Any other appType is handed to another application. The
 * session context is changed throughout and handed back at the end. setSupplementDescAndHeader
 * fills its supplement header and description when the menu context is rebuilt.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Interface;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Primitives;
using System;
using System.IO;
using Unity;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;

namespace Utility.Core.MVC
{
    public class PageControllerForIFTA
    {
        private readonly CdTabDao _cdTabDao;
        private readonly CdFunctionDao _cdFunctionDao;
        private readonly BasePageController _basePageController;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IServiceUtil _ServiceUtil;
        private readonly IAppUtil appUtil;
        private readonly IHttpContextAccessor httpContextAccessor;

        private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(PageControllerForIRP));
        /// <summary>
        /// Set once in the constructor from the accessor. redirectToPage reads the query string
        /// from this field but gets the session through httpContextAccessor each time it runs.
        /// </summary>
        private readonly HttpContext HttpContext;
        public PageControllerForIFTA(CdTabDao cdTabDao, CdFunctionDao cdFunctionDao, BasePageController basePageController, ICodeTableQueryService codeTableQueryService, IServiceUtil IServiceUtil, IAppUtil appUtil, IHttpContextAccessor httpContextAccessor)
        {
            _ServiceUtil = IServiceUtil;
            this.appUtil = appUtil;
            this.httpContextAccessor = httpContextAccessor;
            HttpContext = httpContextAccessor.HttpContext;
            _cdTabDao = cdTabDao;
            _cdFunctionDao = cdFunctionDao;
            _basePageController = basePageController;
            _CodeTableQueryService = codeTableQueryService;
        }

        /// <summary>
        /// Returns the redirect a switch case or the handoff produced; if there is none, it builds
        /// a route from the function table; if neither exists, it returns null. getRedirectUrl true
        /// only skips resetting and refilling the context after the switch.
        /// </summary>
        public ActionResult redirectToPage(string action, string appType, bool isPopup, bool getRedirectUrl = false)
        {
            logger.debug("Entering PageControllerForIRP.redirectToPage() ");
            ActionResult returnValue = null;
            Tuple<string, RouteValueDictionary> tupleUrl = null;
            string hexaString = string.Empty;
            try
            {
                // Every change made to context below reaches the session through
                // FromSessionContextVO at the end of the try block.
                var webSessionContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
                var context = webSessionContext.ToSessionContext();
                var temp = _ServiceUtil.getCelticDecrypted(action);
                // When true, the context is reset and its supplement fields rebuilt after the
                // switch. A '~~' prefix or several cases clear it.
                bool existingMenu = true;
                string operationLevel = string.Empty;
                string irpFunction = temp;
                string goToEnterpriseFromFeatures = string.Empty;
                string pendingIcon = string.Empty;
                bool IsTrailerFleet = false;
                // Prefix examples: '~X' gives pendingIcon 'X' while temp stays '~X'; '~~X' turns
                // temp into '~X' and pendingIcon into 'X', and clears existingMenu; 'X' with no
                // prefix sets pendingIcon to 'X'. A blank or null result is copied to pendingIcon
                // unchanged.
                if (StringUtil.isNotBlank(temp) && "~" == temp.Substring(0, 1))
                {
                    if ("~" == temp.Substring(1, 1))
                    {
                        temp = temp.Substring(1);
                        pendingIcon = temp.Substring(1);
                        existingMenu = false;
                    }
                    else
                        pendingIcon = temp.Substring(1);
                }
                else
                    pendingIcon = temp;

                // Two lookups run, one for temp and one for pendingIcon. If both find a row, the
                // pendingIcon route replaces tupleUrl because it is built second.
                if (StringUtil.isNotBlank(temp))
                {
                    var cdFunctionDto = _cdFunctionDao.getCdFunctionDto(temp);
                    if (cdFunctionDto != null)
                    {
                        // FunctionUrl is read as 'Controller;key=value;...'. For
                        // 'IftaFleet;mode=new;id=5', sb[0] gives the controller and the dictionary
                        // gets mode=new and id=5. Empty segments from doubled ';' are dropped. A
                        // segment 'a=b=c' stores key 'a' with value 'b'.
                        string[] sb = cdFunctionDto.FunctionUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        RouteValueDictionary routeValueDictionary = new RouteValueDictionary();
                        for (int i = 1; i < sb.Length; i++)
                        {
                            string[] components = sb[i].Split('=');
                            // RouteValueDictionary.Add throws on a repeated key, so each key
                            // should appear once per FunctionUrl. The keys 'controller' and
                            // 'action' are added later, so FunctionUrl should not carry them.
                            routeValueDictionary.Add(components[0], components[1]);
                        }
                        tupleUrl = Tuple.Create(sb[0].ToString(), routeValueDictionary);

                    }
                }
                if (StringUtil.isNotBlank(pendingIcon))
                {
                    var cdFunctionDto = _cdFunctionDao.getCdFunctionDto(pendingIcon);
                    if (cdFunctionDto != null)
                    {
                        String[] sa = cdFunctionDto.FunctionUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        RouteValueDictionary routeValueDictionary = new RouteValueDictionary();
                        for (int i = 1; i < sa.Length; i++)
                        {
                            string[] components = sa[i].Split('=');
                            routeValueDictionary.Add(components[0], components[1]);
                        }
                        tupleUrl = Tuple.Create(sa[0].ToString(), routeValueDictionary);
                    }
                }
                // Any application type other than "IFTA" is sent to the other application, along
                // with the text after "?" in the query string.
                if (appType != "IFTA")
                {
                    string path = string.Empty;
                    if (HttpContext.Request.QueryString.HasValue)
                    {
                        // QueryString.Value starts with '?', so the first part of the split is
                        // empty: '?a=1&b=2' yields path 'a=1&b=2'.
                        String[] pathvalues = HttpContext.Request.QueryString.Value.Split(new string[] { "?" }, 2, StringSplitOptions.None);
                        if (pathvalues.Length > 1)
                        {
                            path = pathvalues[1];
                        }
                    }
                    // existingMenu is passed by reference and may be changed by the called method.
                    // This branch skips the switch and the reset block.
                    returnValue = _basePageController.redirectToOtherApplicationFunction(context, appType, path, ref existingMenu);
                }
                else
                {
                    // Case matching is exact and case-sensitive ('Fleet Inquiry' differs from
                    // 'IFTAFLEETINQUIRY'). An unmatched value leaves returnValue null, so the
                    // stored route is used and the reset block runs when existingMenu is true.
                    switch (pendingIcon)
                    {
                        // Cases that only map the icon text to a code leave returnValue null. The
                        // page opens through the stored route, and the code, here 'AAC', becomes
                        // IrpFunction and the IFSUPPTYPE lookup key in the reset block.
                        case "NEW IFTA ACCOUNT":
                            irpFunction = "AAC";
                            break;


                        case "UPDATE IFTA ACCOUNT":
                            irpFunction = "update_account";
                            break;

                        // The header is set before the reset block. When that block runs,
                        // setSupplementDescAndHeader replaces it if 'AFL' is in IFSUPPTYPE or the
                        // icon's tab is found, for an English or French user.
                        case "NEW IFTA FLEET":
                            irpFunction = "AFL";
                            context.SupplementDescHeader = AppResources.hdrNewFleet;
                            break;

                        case "CHANGE FLEET":
                            irpFunction = "CFN";
                            break;

                        case "FLEET MAINTENANCE":
                            irpFunction = "Fleet Maintenance";
                            break;

                        case "FILE RETURN":
                            irpFunction = "OriginTaxReturn";
                            break;

                        // Same order as 'NEW IFTA FLEET': the header may be replaced later, with
                        // 'ADC' as the lookup key.
                        case "ADD DECALS":
                            context.SupplementDescHeader = AppResources.hdrAddDecal;
                            irpFunction = "ADC";
                            break;
                        case "CORRECTION":
                            irpFunction = "ErrorCorrection";
                            break;

                        case "DUPLICATE LICENSE":
                            irpFunction = "DUL";
                            break;

                        case "RENEW FLEET":
                            irpFunction = "RWC";
                            break;

                        case "IFREINSTATEMENT":
                            irpFunction = "REI";
                            break;

                        case "AUDIT RETURN WIP":
                            irpFunction = "WorkInProgressAuditTaxSearch";
                            break;

                        case "AUDIT TAX RETURN":
                            irpFunction = "AuditTaxReturn";
                            break;

                        case "AUDIT TAX RETURN INQUIRY":
                            irpFunction = "AuditTaxReturnInquiry";
                            existingMenu = false;
                            break;

                        case "IF REPRINT TAX RETURN":
                            irpFunction = "ReprintTaxReturn";
                            break;

                        case "IF REPRINT AUDIT INVOICE":
                            irpFunction = "Reprint Audit Invoice";
                            break;

                        case "IF REPRINT LICENSE":
                            irpFunction = "ReprintLicense";
                            break;

                        case "IFTA_REPRINT_INVOICE":
                            irpFunction = "ReprintInvoice";
                            break;

                        case "IFTA_REPRINT_REVOCATION":
                            irpFunction = "ReprintRevocationLetters";
                            break;

                        case "IF REPRINT SHIPPING DOCUMENT":
                            irpFunction = "ReprintShippingDocument";
                            break;

                        case "IF REPRINT PERMIT":
                            irpFunction = "ReprintPermit";
                            break;

                        case "IF REPRINT RENEWAL NOTICE":
                            irpFunction = "RenewalNoticeReprint";
                            break;

                        case "IF REPRINT QUARTERLY RETURN":
                            irpFunction = "QuarterlyTaxReturnReport";
                            break;

                        case "IFTA COVER SHEET":
                            irpFunction = "IftaCoverSheet";
                            break;

                        case "HIGH LOW MPG REPORT":
                            irpFunction = "High Low MPG Report";
                            break;

                        case "CONSISTENT MPG REPORT":
                            irpFunction = "Consistent MPG Report";
                            break;

                        // The inquiry cases only clear existingMenu, so the reset block is skipped
                        // and the page opens through the stored route with the context left as the
                        // switch found it.
                        case "TAX RETURN INQUIRY":
                            existingMenu = false;
                            break;

                        case "IFTAACCOUNTINQUIRY":
                            existingMenu = false;
                            break;

                        case "IFTA TAX RATE INQUIRY":
                            existingMenu = false;
                            break;

                        case "IFTA SUPPLEMENT INQUIRY":
                            existingMenu = false;
                            break;

                        case "IFTA JURISDICTION INQUIRY":
                            existingMenu = false;
                            break;

                        case "Fleet Inquiry":
                            existingMenu = false;
                            break;

                        case "IFTAFLEETINQUIRY":
                            existingMenu = false;
                            break;

                        case "INTEREST RATE INQUIRY":
                            existingMenu = false;
                            break;



                        // These hand off to redirectToCommonFunctions. existingMenu keeps its
                        // value, so the reset block may still run after the handoff has used the
                        // context.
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

                            returnValue = _basePageController.redirectToCommonFunctions(context, pendingIcon);
                            break;

                        // Both cart entries send the context to the enterprise cart review page
                        // under the FINANCE tab. Only 'CARTPAYMENT' sets IsDirectPayment to 'Y';
                        // 'CARTPAYMENT_ICON' leaves it as it was.
                        case "CARTPAYMENT":
                        case "CARTPAYMENT_ICON":
                            existingMenu = false;
                            context.IrpFunction = "CART_PAYMENT";

                            if ("CARTPAYMENT" == pendingIcon)
                            {
                                context.IsDirectPayment = "Y";
                            }
                            _basePageController.setDefaultTabIdByFunctionText("FINANCE", context);
                            context.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                            // The token window starts now and lasts RequestTimeOut seconds; for
                            // example, 300 gives a window of five minutes.
                            context.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));

                            context.ApplicationType = "ENT";
                            string RedirectUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/CartPayment/ProcessRequest/" + ControllerConstants.DisplayPage.CartReview.ToString();
                            // Only the exact value 'Y' sends the context through
                            // RedirectToEnterpriseBydb. Any other value, including empty, uses a
                            // form post.
                            if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                            {
                                returnValue = _basePageController.RedirectToEnterpriseBydb(RedirectUrl, context);
                            }
                            else
                            {
                                returnValue = _basePageController.RedirectToEnterpriseByFormPost(RedirectUrl, context);
                            }
                            break;

                        // Sets the login function and fills a RemotePost with EntPath and an empty
                        // communicationString. returnValue stays null, so the result is the stored
                        // route if one was found.
                        case "Finish":
                            existingMenu = false;
                            RemotePost postTrip = new RemotePost(httpContextAccessor);
                            context.IrpFunction = "LOGIN";
                            postTrip.Url = Constants.UtilSettings.EntPath;
                            postTrip.Add("communicationString", string.Empty);
                            break;
                        // Prepares the enterprise post-payment search: POST_PAYMENT function,
                        // PostPayment action, FINANCE tab and a fixed header. IsDirectPayment is
                        // 'N' here, where the cart case uses 'Y'. Clearing existingMenu keeps the
                        // reset block from running after these assignments.
                        case "GoToEntPostPayFromWebPending":
                            context.IrpFunction = "POST_PAYMENT";
                            context.CurrentAction = "PostPayment";
                            _basePageController.setDefaultTabIdByFunctionText("FINANCE", context);
                            context.SupplementDescHeader = "Post Payment";
                            existingMenu = false;

                            context.IsDirectPayment = "N";
                            context.ApplicationType = "ENT";
                            context.tokenValidfromTime = StringUtil.DateTimeToString(DateTime.Now);
                            context.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));

                            // Same token window and session-mode choice as the cart case, but the
                            // target is the post-payment search page.
                            string RedirectUrl1 = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Payment/ProcessRequest/PostPaymentSearch";
                            if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                            {
                                returnValue = _basePageController.RedirectToEnterpriseBydb(RedirectUrl1, context);
                            }
                            else
                            {
                                returnValue = _basePageController.RedirectToEnterpriseByFormPost(RedirectUrl1, context);
                            }
                            break;
                        // existingMenu is forced true, so even after a '~~' prefix the reset block
                        // runs unless getRedirectUrl is set.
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
                            existingMenu = true;
                            returnValue = _basePageController.redirectToCommonFunctions(context, pendingIcon);
                            break;

                        // Unlike the pending entries above, this case picks the IFTA tab itself,
                        // passing true as the third argument, and marks IFTA as the active side
                        // menu. returnValue stays null, so the stored route is used, and the reset
                        // block then runs when existingMenu is true.
                        case "IFPENDING":
                            _basePageController.setDefaultTabIdByFunctionText("IFTA", context, true);
                            context.ActiveSideMenu = "IFTA";
                            break;

                    }
                    // irpFunction holds the code from the switch, or else the full decrypted text
                    // with any '~' marks. For '~X' it stays '~X', while setSupplementDescAndHeader
                    // receives 'X'.
                    if (pendingIcon != null && existingMenu && !getRedirectUrl)
                    {
                        // To initialize the context.
                        context.reset();
                        context.IsAync = false;
                        context.ToProgram = string.Empty;
                        context.FromProgram = string.Empty;
                        context.IrpFunction = irpFunction;
                        context.OperationLevel = operationLevel;
                        context.IsTrailerFleet = IsTrailerFleet;
                        setSupplementDescAndHeader(context, pendingIcon, irpFunction);
                    }
                }

                // Runs for every branch that finishes without an exception, the handoff branch
                // included.
                webSessionContext.FromSessionContextVO(context);
            }
            catch (Exception ex)
            {
                // The new message adds the inner message, and ex is kept as InnerException. Route
                // building below sits outside the try, so its exceptions pass through unwrapped.
                throw new Exception("Exception in PageControllerForIFTA.redirectTopPage():" + ex.Message, ex);
            }
            finally
            {

            }
            // Reached when no branch produced a redirect. tupleUrl is null if neither lookup found
            // a function row, and then the result stays null.
            if (returnValue == null && tupleUrl != null)
            {

                // Controller and action are added last. 'IftaFleet;mode=new' becomes controller
                // IftaFleet, action ProcessRequest, mode new. The action is always ProcessRequest.
                tupleUrl.Item2.Add("controller", tupleUrl.Item1);
                tupleUrl.Item2.Add("action", "ProcessRequest");
                var RedirectucancelIrpUrl = new RedirectToRouteResult(tupleUrl.Item2);
                returnValue = RedirectucancelIrpUrl;
            }

            logger.debug("Exiting PageControllerForIRP.redirectToPage() ");
            return returnValue;
        }

        /// <summary>
        /// temp is the icon text and irpFunction the code from the switch. The IFSUPPTYPE code
        /// table in the user's language is tried first with irpFunction as key; if that fails, the
        /// tab of the icon's function row names the page. Language values other than English and
        /// French set no header.
        /// </summary>
        private void setSupplementDescAndHeader(SessionContext context, string temp, string irpFunction)
        {
            var supplementTypeList = _CodeTableQueryService.getAllCodeTable("IFSUPPTYPE", context.UserLanguagePref);
            if (supplementTypeList.ContainsKey(irpFunction))
            {
                string description = supplementTypeList[irpFunction];
                // English sets both the proper-cased header and the raw description. French sets
                // only the header, so SupplementDesc keeps its earlier value.
                if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.ENGLISH))
                {
                    context.SupplementDescHeader = appUtil.ChangeToProperCasing(description);
                    context.SupplementDesc = description;
                }
                else if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.FRENCH))
                {
                    context.SupplementDescHeader = appUtil.ChangeToProperCasing(description);
                }
            }
            else
            {
                // The fallback goes from the function row to its tab. If no tab is found,
                // SupplementDesc becomes null; if no function row is found, it becomes the raw
                // icon text and no header is set.
                var cdFunctionDao = _cdFunctionDao;
                CdFunctionDto dto = cdFunctionDao.getCdFunctionDto(temp);
                if (dto != null)
                {
                    var cdTabDao = _cdTabDao;
                    CdTabDto dto1 = cdTabDao.getCdTabDtoByFunctionID(dto.FunctionId);
                    context.SupplementDesc = dto1?.TabName;
                    if (dto1 != null)
                    {
                        if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.ENGLISH))
                        {
                            context.SupplementDescHeader = appUtil.ChangeToProperCasing(dto1.TabName);
                        }
                        else if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, LanguagePreferences.FRENCH))
                        {
                            // The French header comes from TabNamef, while SupplementDesc above
                            // always takes TabName.
                            context.SupplementDescHeader = appUtil.ChangeToProperCasing(dto1.TabNamef);
                        }
                    }
                }
                else
                {
                    context.SupplementDesc = temp;
                }
            }
        }
    }
}
