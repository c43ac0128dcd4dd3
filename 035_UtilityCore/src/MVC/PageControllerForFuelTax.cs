/*
 * Turns an encoded menu action into the response for a fuel tax page request. redirectToPage reads
 * the action through _ServiceUtil.getCelticDecrypted, strips one or two leading '~' marks, and
 * builds a controller route from the FunctionUrl of the matching function row. The appType and the
 * icon text then decide the outcome: a handoff to another application, a common function, a cart
 * payment redirect or the stored route. The session context is read at the start, changed along
 * the way and handed back before the method returns. setSupplementDescAndHeader fills the
 * context's supplement fields when the menu context is rebuilt.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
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
    public class PageControllerForFuelTax
    {
        private readonly CdTabDao _cdTabDao;
        private readonly CdFunctionDao _cdFunctionDao;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly BasePageController _basePageController;
        private readonly IServiceUtil _ServiceUtil;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly IAppUtil appUtil;

        private static AppLogger logger = new AppLogger(typeof(PageControllerForFuelTax));
        /// <summary>
        /// Set once in the constructor; redirectToPage reads the request query string from this
        /// field but reads the session through httpContextAccessor on each call.
        /// </summary>
        private readonly HttpContext HttpContext;
        public PageControllerForFuelTax(CdTabDao cdTabDao, CdFunctionDao cdFunctionDao, BasePageController basePageController, ICodeTableQueryService codeTableQueryService, IServiceUtil IServiceUtil, IHttpContextAccessor httpContextAccessor, IAppUtil appUtil)
        {
            _ServiceUtil = IServiceUtil;
            this.httpContextAccessor = httpContextAccessor;
            this.appUtil = appUtil;
            HttpContext = httpContextAccessor.HttpContext;
            _cdTabDao = cdTabDao;
            _cdFunctionDao = cdFunctionDao;
            _basePageController = basePageController;
            _CodeTableQueryService = codeTableQueryService;
        }

        /// <summary>
        /// Returns the first redirect a switch case or the handoff produces, otherwise a route
        /// built from the function table, otherwise null. getRedirectUrl only decides whether the
        /// context is reset and refilled after the switch.
        /// </summary>
        public ActionResult redirectToPage(string action, string appType, bool isPopup, bool getRedirectUrl = false)
        {
            logger.debug("Entering PageControllerForFuelTax.redirectToPage() ");
            ActionResult returnValue = null;
            Tuple<string, RouteValueDictionary> tupleUrl = null;
            string hexaString = string.Empty;
            try
            {
                // Changes made to context below reach the session only through
                // FromSessionContextVO at the end of the try block.
                var webSessionContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
                var context = webSessionContext.ToSessionContext();
                var temp = _ServiceUtil.getCelticDecrypted(action);
                bool existingMenu = true;
                string operationLevel = string.Empty;
                string irpFunction = temp;
                string goToEnterpriseFromFeatures = string.Empty;
                string pendingIcon = string.Empty;
                bool IsTrailerFleet = false;
                // Prefix examples: '~X' gives pendingIcon 'X' and keeps temp '~X'; '~~X' turns
                // temp into '~X' and pendingIcon into 'X', and clears existingMenu; 'X' sets
                // pendingIcon to 'X'. A blank or null result is copied to pendingIcon as it is.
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

                // Both temp and pendingIcon are looked up. When both find a row, the pendingIcon
                // route wins because it is built second and replaces tupleUrl.
                if (StringUtil.isNotBlank(temp))
                {
                    var cdFunctionDto = _cdFunctionDao.getCdFunctionDto(temp);
                    if (cdFunctionDto != null)
                    {
                        // FunctionUrl is read as 'Controller;key=value;...'. For
                        // 'FuelTaxAccount;mode=new;id=5', sb[0] is the controller and the
                        // dictionary gets mode=new and id=5. Empty segments from doubled ';' are
                        // dropped, and 'a=b=c' keeps only 'b' as the value.
                        string[] sb = cdFunctionDto.FunctionUrl.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        RouteValueDictionary routeValueDictionary = new RouteValueDictionary();
                        for (int i = 1; i < sb.Length; i++)
                        {
                            string[] components = sb[i].Split('=');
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
                // Any application type other than "FTAX" is sent to the other application, along
                // with the text after "?" in the request URL.
                if (appType != "FTAX")
                {
                    string path = string.Empty;
                    if (HttpContext.Request.QueryString.HasValue)
                    {
                        // Path and query string are joined and split at the first '?', and the
                        // rest is kept: '/Home/Go' with '?a=1&b=2' gives path 'a=1&b=2'.
                        String[] pathvalues = (HttpContext.Request.Path.Value + HttpContext.Request.QueryString.Value).Split(new char[] { '?' }, 2);
                        if (pathvalues.Length > 1)
                        {
                            path = pathvalues[1];
                        }
                    }
                    // existingMenu goes by reference, so the called method may change it. This
                    // branch skips the switch and the reset block.
                    returnValue = _basePageController.redirectToOtherApplicationFunction(context, appType, path, ref existingMenu);
                }
                else
                {
                    // Matching is exact and case-sensitive. An unmatched value leaves returnValue
                    // null, so the stored route is used and the reset block still runs when
                    // existingMenu is true.
                    switch (pendingIcon)
                    {
                        // Only irpFunction changes, so the page opens through the stored route and
                        // 'AAC' becomes IrpFunction and the IFSUPPTYPE lookup key in the reset
                        // block.
                        case "NEW FUEL TAX ACCOUNT":
                            irpFunction = "AAC";
                            break;

                        case "UPDATE FUEL TAX ACCOUNT":
                            irpFunction = "UPDATE FUEL TAX ACCOUNT";
                            break;

                        case "FUELTAXACCOUNTINQUIRY":
                            existingMenu = false;
                            break;

                        case "LOCATIONINQUIRY":
                            existingMenu = false;
                            break;
                        case "FUEL TAX RETURN INQUIRY":
                            existingMenu = false;
                            break;


                        // existingMenu keeps its value here, so the reset block can still run
                        // after redirectToCommonFunctions has used the context.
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




                        // Both cart entries switch the context to the enterprise application with
                        // a token window of RequestTimeOut seconds from now (for example, 300
                        // gives five minutes), then redirect to cart review. Only 'CARTPAYMENT'
                        // marks the payment as direct.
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
                            context.tokenValidToTime = StringUtil.DateTimeToString(DateTime.Now.AddSeconds(Constants.UtilSettings.RequestTimeOut));

                            context.ApplicationType = "ENT";
                            string RedirectUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/CartPayment/ProcessRequest/" + ControllerConstants.DisplayPage.CartReview.ToString();
                            // Only the exact value 'Y' selects RedirectToEnterpriseBydb; any other
                            // value, including empty, uses a form post.
                            if (Constants.UtilSettings.IsSessionUsingDB == "Y")
                            {
                                returnValue = _basePageController.RedirectToEnterpriseBydb(RedirectUrl, context);
                            }
                            else
                            {
                                returnValue = _basePageController.RedirectToEnterpriseByFormPost(RedirectUrl, context);
                            }
                            break;

                        // returnValue stays null in this case, so the result is the stored route
                        // if a function row was found.
                        case "Finish":
                            existingMenu = false;
                            RemotePost postTrip = new RemotePost(httpContextAccessor);
                            context.IrpFunction = "LOGIN";
                            postTrip.Url = Constants.UtilSettings.EntPath;
                            postTrip.Add("communicationString", string.Empty);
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
                        case "IFPENDING":
                        case "WEB SUBMIT":
                            existingMenu = true;
                            returnValue = _basePageController.redirectToCommonFunctions(context, pendingIcon);
                            break;

                    }
                    // irpFunction still holds the full decrypted text, '~' marks included, unless
                    // a case replaced it. For '~X' it stays '~X'.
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

                webSessionContext.FromSessionContextVO(context);
            }
            catch (Exception ex)
            {
                // The message adds the inner message, and ex is kept as InnerException. The route
                // building below is outside the try, so its exceptions are not wrapped.
                throw new Exception("Exception in PageControllerForFuelTax.redirectTopPage():" + ex.Message, ex);
            }
            finally
            {
            }
            // Reached when no branch produced a redirect. tupleUrl is null if neither lookup found
            // a function row, and then the result stays null.
            if (returnValue == null && tupleUrl != null)
            {

                // Controller and action come last. 'FuelTaxAccount;mode=new' becomes controller
                // FuelTaxAccount, action ProcessRequest, mode new.
                tupleUrl.Item2.Add("controller", tupleUrl.Item1);
                tupleUrl.Item2.Add("action", "ProcessRequest");
                var RedirectucancelIrpUrl = new RedirectToRouteResult(tupleUrl.Item2);
                returnValue = RedirectucancelIrpUrl;
            }

            logger.debug("Exiting PageControllerForFuelTax.redirectToPage() ");
            return returnValue;
        }

        /// <summary>
        /// temp is the icon text and irpFunction the code chosen by the switch. The IFSUPPTYPE code
        /// table in the user's language is tried first; if it fails, the tab of the icon's function
        /// row is used. Only English and French set a header.
        /// </summary>
        private void setSupplementDescAndHeader(SessionContext context, string temp, string irpFunction)
        {
            var supplementTypeList = _CodeTableQueryService.getAllCodeTable("IFSUPPTYPE", context.UserLanguagePref);
            if (supplementTypeList.ContainsKey(irpFunction))
            {
                string description = supplementTypeList[irpFunction];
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
                var cdFunctionDao = _cdFunctionDao;
                // If no tab is found, SupplementDesc becomes null. If no function row is found, it
                // becomes the raw icon text.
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
