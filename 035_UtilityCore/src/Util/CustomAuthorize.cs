/*
 * Runs before each MVC action to decide whether the request may reach it. It first refreshes the
 * web session from a validated communication token on script calls, form posts that carry one, or
 * requests with an MCSToken query value. It then lets through API paths, sessions with a user and
 * the password-recovery pages, and sends anything else to the public home page. For page routes it
 * passes the displayPage value to GetFunctionAndValidateAccess, which maps the page to function
 * names, any one of which grants access. ValidateAccessFunctionList then checks those names
 * against the role's cached menus, or the database when no menu is cached, and returns an
 * access-denied redirect or null; a null result lets the action run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Constants = Utility.Standard.Util.Constants;
using ControllerConstants = Utility.Standard.Util.ControllerConstants;

namespace Utility.Core.Util
{
    /// <summary>
    /// Handler with Authorize option included.
    /// </summary>
    public class CustomAuthorize : ActionFilterAttribute
    {
        /// <summary>
        /// One logger shared by every instance of the filter; it records the parsed page, pages
        /// that map to no function, password-recovery passes and each denial.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CustomAuthorize));

        /// <summary>
        /// Used only to validate the communication string in OnActionExecuting; it carries Unity's
        /// dependency attribute and is also assigned by the constructor.
        /// </summary>
        [Unity.Dependency]
        private readonly IServiceUtil serviceUtil;
        /// <summary>
        /// Consulted for a user's assigned function only when none of the role's five menu lists is
        /// cached with entries.
        /// </summary>
        private readonly MvRoleFunctionDao _MvRoleFunctionDao;
        /// <summary>
        /// Read once for each function name checked in ValidateAccessFunctionList, to load the
        /// session user's record by UserId.
        /// </summary>
        private readonly MvUserDao _MvUserDao;
        private readonly BasePageController _BasePageController;
        /// <summary>
        /// Source of the role's menu lists; ValidateAccessFunctionList builds its keys from the
        /// menu pattern, a per-menu suffix, the role and the language preference.
        /// </summary>
        private readonly ICacheManager _CacheManager;

        /// <summary>
        /// Set from the route's displayPage in OnActionExecuting and kept on the filter instance
        /// between calls; GetFunctionAndValidateAccess works from its own parameter of the same
        /// name, not from this field.
        /// </summary>
        private string actionName = string.Empty;

        /// <summary>
        /// Interface for dependency injection.
        /// </summary>
        /// <param name="cacheManager"></param>
        /// <param name="serviceUtil"></param>
        /// <param name="mvRoleFunctionDao"></param>
        /// <param name="basePageController"></param>
        /// <param name="mvUserDao"></param>
        public CustomAuthorize(IServiceUtil serviceUtil, MvRoleFunctionDao mvRoleFunctionDao,
             BasePageController basePageController, ICacheManager cacheManager, MvUserDao mvUserDao)
        {
            // Each dependency is stored as given with no null check, so a missing one only
            // surfaces when the step that reads it runs.
            this.serviceUtil = serviceUtil;
            _MvRoleFunctionDao = mvRoleFunctionDao;
            _BasePageController = basePageController;
            _MvUserDao = mvUserDao;
            _CacheManager = cacheManager;
        }

        /// <inheritdoc/>
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            //#MCSDT-2456
            WebSessionContext wsContext = context.HttpContext.Session.GetSessionContext();

            // The request counts as a script call only when the first x-requested-with value is
            // exactly XMLHttpRequest; the Count test keeps the [0] index from running on a missing
            // header, and == compares with case.
            bool isXRequestedWith = false;
            if (context.HttpContext.Request.Headers["x-requested-with"].Count > 0 &&
                context.HttpContext.Request.Headers["x-requested-with"][0] == "XMLHttpRequest")
            {
                isXRequestedWith = true;
            }

            // The token is validated in three cases: a script call, a form POST that carries
            // CommunicationString, or any request with an MCSToken query value. HasFormContentType
            // is tested before Form is read, so non-form bodies are not parsed; every other
            // request keeps the session exactly as loaded.
            if (isXRequestedWith || (context.HttpContext.Request.Method == HttpMethod.Post.Method &&
                context.HttpContext.Request.HasFormContentType && context.HttpContext.Request.Form["CommunicationString"].Count > 0) ||
                context.HttpContext.Request.Query["MCSToken"].Count > 0)
            {
                //have to validate Communication string here, cannot be validated in the model
                // A token refused (used already, out of its window, or none on a page's script call) comes back null, which
                // FromSessionContextVO cannot load (it threw): the session stays as it is, and one with no user is sent home below.
                SessionContext validated = this.serviceUtil.ValidateCommunicationString(wsContext.ToSessionContext());
                // The validated values overwrite the web session before the user check below reads
                // UserId, so this step has to stay ahead of that check.
                if (validated != null) wsContext.FromSessionContextVO(validated);
            }

            // to restrict session based user from accessing API methods
            bool isAuthorized = false;
            // Paths starting with /API pass without a session user; StartsWith here compares with
            // case, so a path such as /api/... goes to the user check instead.
            if (context.HttpContext.Request.Path.HasValue && context.HttpContext.Request.Path.Value.StartsWith("/API"))
            {
                isAuthorized = true;
            }
            else
            {
                // Cheking session added, to get the login page even the session url is copied and pased
                if (wsContext?.UserId != null)
                {
                    // Any UserId that is not null counts, including an empty one; a null wsContext
                    // yields false here through the ?. operator.
                    isAuthorized = true;
                }
            }

            // MCSDT-521
            string url_ProcessRequest = "UserManagement/ProcessRequest/";
            // Concatenating the enum member writes its name, so the value is
            // UserManagement/ProcessRequest/ followed by the name MODIFY_CHANGE_PASS_PAGE; the
            // test below uses Contains, so whatever precedes it in the path does not matter.
            string modifyPasswordURL = url_ProcessRequest + ControllerConstants.DisplayPage.MODIFY_CHANGE_PASS_PAGE;
            string contactemail = "/UserManagement/ContactEmailLoad";
            PathString path = context.HttpContext.Request.Path;
            // Password-recovery pages open even without a session user. When the session's
            // function is the forget-password one, the change-password page, the forget-password
            // page and the contact-email load pass. When the function held in
            // Constants.UtilSettings.SessionContext is the secret-question or reset-password one,
            // only the change-password page passes. This block can only turn a request authorized,
            // never the reverse.
            if (((wsContext.IrpFunction == Constants.ENTFunctions.FORGET_PASSWORD && (path.Value.Contains(modifyPasswordURL) ||
                path.Value.Contains(url_ProcessRequest + ControllerConstants.DisplayPage.MODIFY_PASS_CINIC_FORGET_PWD_PAGE) || path.Value.Contains(contactemail))) ||
                ((Constants.UtilSettings.SessionContext.IrpFunction == Constants.ENTFunctions.SECRET_QUE_ANS ||
                Constants.UtilSettings.SessionContext.IrpFunction == Constants.ENTFunctions.RESETPASSWORD) &&
                path.Value.Contains(modifyPasswordURL))))
            {
                logger.debug("AuthorizeCore Constants.UtilSettings.SessionContext.IrpFunction == Constants.ENTFunctions.FORGET_PASSWORD.");
                isAuthorized = true;
            }

            // A request that passed none of the checks above is redirected here and never reaches
            // the page function check.
            if (!isAuthorized)
            {
                // The target is StartUrl + _EntPath + /GeneralPublic/ + the general
                // process-request action + / + HOME + ?IsPopUpPage=false; setting context.Result
                // keeps the action from running.
                context.Result = new RedirectResult(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/GeneralPublic/"
                                     + ControllerConstants.GENERAL_PROCESS_REQUEST + "/" + ControllerConstants.DisplayPage.HOME + "?IsPopUpPage=false");
            }
            else if (context.RouteData.Values["displayPage"] != null)
            {
                // The API routes (let through above) carry no page: the function check is for pages.
                actionName = context.RouteData.Values["displayPage"].ToString();

                ActionResult validationResult = null;
                // Only requests whose route has a displayPage value are checked. A null return
                // leaves context.Result unset so the action runs, and any other result replaces
                // the action.
                validationResult = GetFunctionAndValidateAccess(actionName, wsContext, context);
                if (validationResult != null)
                    context.Result = validationResult;
            }
        }

        /// <summary>
        /// Validate function access.
        /// </summary>
        /// <param name="actionName"></param>
        /// <param name="webContext"></param>
        /// <returns>Controller.</returns>
        public ActionResult GetFunctionAndValidateAccess(string actionName, WebSessionContext webContext, ActionExecutingContext context)
        {
            // Stays null unless ValidateAccessFunctionList returns a redirect; every path that
            // finds no function to check returns it as null, which allows the page.
            ActionResult result = null;
            // Enum.TryParse compares against the DisplayPage names with case, and the result is
            // boxed so that a failed parse can become null. A null value, or a name with no case
            // below, reaches default and leaves the list empty, so the method returns null and the
            // page runs with only a log entry.
            var actionValue = Enum.TryParse(actionName, out Utility.Standard.Util.ControllerConstants.DisplayPage parsedPage) ? (object)parsedPage : null;
            string strActionValue = string.Empty;
            // Each case fills this list with function names, and holding any one of them is
            // enough. Order matters only in that the first name found ends the search in
            // ValidateAccessFunctionList.
            List<string> functionNameList = new List<string>();

            logger.info("GetFunctionAndValidateAccess(). actionValue = " + actionValue?.ToString());

            // Switching on object makes each case a constant pattern tested against the boxed
            // enum, so a null actionValue matches none of them.
            switch (actionValue)
            {
                // These pages map to DEFAULT, which ValidateAccessFunctionList accepts before
                // reading any cache; ACCESSDENIED being among them keeps the denial redirect
                // itself from being denied.
                case ControllerConstants.DisplayPage.HOME:
                case ControllerConstants.DisplayPage.HOMEPOPUP:
                case ControllerConstants.DisplayPage.ACCESSDENIED:
                case ControllerConstants.DisplayPage.JURISDICTIONALIGNMENT:
                case ControllerConstants.DisplayPage.MY_PROFILE:
                case ControllerConstants.DisplayPage.SAVE_MY_PROFILE:
                case ControllerConstants.DisplayPage.CONFIRM:
                    functionNameList.Add(Constants.ENTFunctions.DEFAULT);
                    break;
                case ControllerConstants.DisplayPage.SEARCH_TRANSACTION:
                    functionNameList.Add(Constants.ENTFunctions.AD_HOC);
                    break;

                // Both the load and the initialize routes need ADMIN_FEE, so the form cannot be
                // posted by a user without the function that opens it.
                case ControllerConstants.DisplayPage.CASH_DR_ROLLS_INITIALIZE_LOAD:
                case ControllerConstants.DisplayPage.CASH_DR_ROLLS_INITIALIZE:
                    functionNameList.Add(Constants.ENTFunctions.ADMIN_FEE);
                    break;
                case ControllerConstants.DisplayPage.UPDATE_ANNOUNCEMENT:
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_ANNOUNCEMENT);
                    break;
                case ControllerConstants.DisplayPage.CREATE_ANNOUNCEMENT:
                    functionNameList.Add(Constants.ENTFunctions.ANNOUNCEMENT);
                    break;
                // Either announcement function opens the inquiry. For a role holding only
                // UPDATE_ANNOUNCEMENT, the first name misses, the second matches, functionCount
                // becomes 1 and the page opens.
                case ControllerConstants.DisplayPage.ANNOUNCEMENT_INQUIRY:
                    functionNameList.Add(Constants.ENTFunctions.ANNOUNCEMENT);
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_ANNOUNCEMENT);
                    break;
                // Several reports share this page, so only the function the session currently
                // holds is added. Equals compares with case and is called on IrpFunction, so that
                // value must be set. When none of the three matches, the list stays empty and the
                // page is treated like an unmapped one.
                case ControllerConstants.DisplayPage.ADMIN_REPORTS:
                    // USER_ACTIVITY is upper-cased both for the comparison and in the added name,
                    // so the session and the stored function text must use its upper-case form.
                    if (webContext.IrpFunction.Equals(Constants.ENTFunctions.USER_ACTIVITY.ToUpper()))
                    {
                        functionNameList.Add(Constants.ENTFunctions.USER_ACTIVITY.ToUpper());
                    }

                    if (webContext.IrpFunction.Equals(Constants.ENTFunctions.DEPOSIT_FINANCIAL_SUMMARY))
                    {
                        functionNameList.Add(Constants.ENTFunctions.DEPOSIT_FINANCIAL_SUMMARY);
                    }

                    if (webContext.IrpFunction.Equals(Constants.ENTFunctions.BANK_DEPOSIT_CONTROL))
                    {
                        functionNameList.Add(Constants.ENTFunctions.BANK_DEPOSIT_CONTROL);
                    }
                    break;
                // The shift page opens for a user holding either the fee-code distribution or the
                // closed payment batch function.
                case ControllerConstants.DisplayPage.OFFICESHIFT_OPEN_CLOSED:
                    functionNameList.Add(Constants.ENTFunctions.FEE_CODE_DISTRIBUTION);
                    functionNameList.Add(Constants.ENTFunctions.CLOSED_PAYMENT_BATCH);
                    break;
                case ControllerConstants.DisplayPage.FORM_GENERATION_OPTION:
                    functionNameList.Add(Constants.ENTFunctions.ESCROW_REPORTS);
                    break;
                case ControllerConstants.DisplayPage.ENT_BATCH_INITIALIZE:
                    functionNameList.Add(Constants.ENTFunctions.ENT_BATCH_PROCESS);
                    break;
                case ControllerConstants.DisplayPage.ROLLING_STOCK:
                    functionNameList.Add(Constants.ENTFunctions.ENT_BATCH_INQUIRY);
                    break;
                case ControllerConstants.DisplayPage.CREATE:
                    functionNameList.Add(Constants.ENTFunctions.OPEN_BUSINESS_DAY);
                    break;
                case ControllerConstants.DisplayPage.UPDATE:
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_BUSINESS_DAY);
                    break;
                // The payment page accepts either business-day function, while the CREATE and
                // UPDATE pages above each require their own one.
                case ControllerConstants.DisplayPage.CASH_DR_ROLLS_PAYMENT:
                    functionNameList.Add(Constants.ENTFunctions.OPEN_BUSINESS_DAY);
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_BUSINESS_DAY);
                    break;

                case ControllerConstants.DisplayPage.CANCEL_RECEIPTS_INQUIRY_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.CANCEL_CREDITCARD_PAYMENT);
                    break;
                // Issue 236316 - Allow user to Cancel EFT rejected Transactions
                case ControllerConstants.DisplayPage.UPDATE_PAYMENT_FORWARD:
                    functionNameList.Add(Constants.ENTFunctions.CANCEL_PAYMENT);
                    break;
                // The receipts page and its forward route both need CART_PAYMENT, so reaching the
                // forward route directly needs the same function as the page.
                case ControllerConstants.DisplayPage.RECEIPTS:
                case ControllerConstants.DisplayPage.RECEIPTSFORWARD:
                    functionNameList.Add(Constants.ENTFunctions.CART_PAYMENT);
                    break;
                // Each pair of load and action routes in this block maps to one function, so every
                // step of a cash-drawer screen needs the same right as opening it.
                case ControllerConstants.DisplayPage.CASH_DRAWER_INITIALIZE_LOAD:
                case ControllerConstants.DisplayPage.CASH_DRAWER_INITIALIZE:
                    functionNameList.Add(Constants.ENTFunctions.CASH_DRAWER_INITIALIZE);
                    break;
                case ControllerConstants.DisplayPage.CASH_DRAWER_HOLD_LOAD:
                case ControllerConstants.DisplayPage.RECONCILE_INDEX:
                    functionNameList.Add(Constants.ENTFunctions.CASH_DRAWER_HOLD);
                    break;
                case ControllerConstants.DisplayPage.CASH_DRAWER_MAINTAIN_LOAD:
                case ControllerConstants.DisplayPage.RECONCILE_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.CASH_DRAWER_MAINTAIN);
                    break;
                case ControllerConstants.DisplayPage.CASH_DRAWER_TRANS_INQ_LOAD:
                case ControllerConstants.DisplayPage.CASH_DRAWER_TRANS_INQ:
                    functionNameList.Add(Constants.ENTFunctions.CASH_DR_TRANS_INQUIRY);
                    break;
                // Search, confirm and home of the reconcile flow all need RECONCILE_SEARCH, while
                // RECONCILE_INDEX and RECONCILE_LOAD above map to the hold and maintain functions.
                case ControllerConstants.DisplayPage.RECONCILE_SEARCH:
                case ControllerConstants.DisplayPage.RECONCILE_CONFIRM:
                case ControllerConstants.DisplayPage.RECONCILE_HOME:
                    functionNameList.Add(Constants.ENTFunctions.RECONCILE_SEARCH);
                    break;
                case ControllerConstants.DisplayPage.CASH_REG_INQ:
                case ControllerConstants.DisplayPage.CASH_REG_INQ_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.CASH_DR_INQUIRY);
                    break;
                case ControllerConstants.DisplayPage.CASH_DRAWER_DEPOSIT_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.CASH_DR_DEPOSIT);
                    break;

                case ControllerConstants.DisplayPage.ADJUST_DISCARD_DPST_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.ADJUST_DISCARD_DEPOSIT);
                    break;
                case ControllerConstants.DisplayPage.CASH_REG_CASH_DRAWERS_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.CASH_DR_DEPOSIT);
                    break;
                case ControllerConstants.DisplayPage.EXCEPTION_VIEWER:
                    functionNameList.Add(Constants.ENTFunctions.EXCEPTION_VIEWER);
                    break;
                case ControllerConstants.DisplayPage.SCREENSHOTS:
                    functionNameList.Add(Constants.ENTFunctions.SCREENSHOTS);
                    break;
                case ControllerConstants.DisplayPage.SUSTAIN_ADMIN_CRITERIA:
                    functionNameList.Add(Constants.ENTFunctions.APPLICATION_LOG);
                    break;
                case ControllerConstants.DisplayPage.DATA_DEFECT_MANAGEMENT:
                    functionNameList.Add(Constants.ENTFunctions.DATA_DEFECT_MANAGEMENT);
                    break;
                case ControllerConstants.DisplayPage.CLONE_TEMPLATE:
                    functionNameList.Add(Constants.ENTFunctions.REPORTEDITTEMP);
                    break;
                case ControllerConstants.DisplayPage.CREATE_TEMPLATE_VIEW:
                    functionNameList.Add(Constants.ENTFunctions.CREATE_TEMPLATE);
                    break;
                case ControllerConstants.DisplayPage.FREE_ENTRY_LETTER_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.FREE_ENTRY_LETTER);
                    break;
                case ControllerConstants.DisplayPage.VIEW_LETTER:
                    functionNameList.Add(Constants.ENTFunctions.VIEW_LETTER);
                    break;
                case ControllerConstants.DisplayPage.ALERTS:
                    functionNameList.Add(Constants.ENTFunctions.LETTER_NOTIFICATION);
                    break;
                case ControllerConstants.DisplayPage.CREATE_INDIVIDUAL_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.NEW_CLIENT);
                    break;
                case ControllerConstants.DisplayPage.UPDATE_CUSTOMER_LOAD:
                // The update and name-search pages accept creating, updating or inquiring on a
                // customer, so any of the three grants access, while the separate create, update
                // and information pages each need one.
                case ControllerConstants.DisplayPage.CUSTOMER_NAME_SEARCH:
                    functionNameList.Add(Constants.ENTFunctions.NEW_CLIENT);
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_CUSTOMER);
                    functionNameList.Add(Constants.ENTFunctions.CLIENTINQUIRY);
                    break;
                case ControllerConstants.DisplayPage.UPDATE_INDIVIDUAL:
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_CUSTOMER);
                    break;
                case ControllerConstants.DisplayPage.CUSTOMER_INFORMATION:
                    functionNameList.Add(Constants.ENTFunctions.CLIENTINQUIRY);
                    break;
                case ControllerConstants.DisplayPage.CUSTOMER_MERGE_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.CUSTOMER_MERGE);
                    break;
                //MCSDT-1320
                case ControllerConstants.DisplayPage.USER_DASHBOARD_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.USER_DASHBOARD);
                    break;
                case ControllerConstants.DisplayPage.CUST_DASHBOARD_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.CUST_DASHBOARD);
                    break;
                case ControllerConstants.DisplayPage.EMAILCREATETEMP_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.EMAILCREATETEMP);
                    break;
                case ControllerConstants.DisplayPage.EMAILEDITTEMP:
                    functionNameList.Add(Constants.ENTFunctions.EMAILEDITTEMP);
                    break;
                case ControllerConstants.DisplayPage.EMAILTEMP_LOADEDITTEMP:
                case ControllerConstants.DisplayPage.EMAILTEMP_SENDRECIPIANT:
                    functionNameList.Add(Constants.ENTFunctions.SENDRECIPIANT);
                    break;
                case ControllerConstants.DisplayPage.EMAILCREATETEMP_SANDBOX:
                    functionNameList.Add(Constants.ENTFunctions.EMAILCREATETEMP);
                    break;
                case ControllerConstants.DisplayPage.JURISDICTION_UPDATE:
                case ControllerConstants.DisplayPage.JURISDICTION_UPDATE_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_JURISDICTION);
                    break;
                case ControllerConstants.DisplayPage.JURISDICTION_INQUIRY_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.JURIS_INQUIRY);
                    break;
                case ControllerConstants.DisplayPage.UPDATE_PAYMENT_SUBMIT:
                    functionNameList.Add(Constants.ENTFunctions.POSTPAYMENT);
                    break;

                // Submit and display of the escrow deposit need the same function, and the refund
                // pair below follows the same rule.
                case ControllerConstants.DisplayPage.ESCROW_DEPOSIT_SUBMIT:
                case ControllerConstants.DisplayPage.ESCROW_DEPOSIT:
                    functionNameList.Add(Constants.ENTFunctions.ESCROW_DEPOSIT);
                    break;

                case ControllerConstants.DisplayPage.ESCROW_TO_REFUND_SUBMIT:
                case ControllerConstants.DisplayPage.ESCROW_TO_REFUND_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.ESCROW_TO_REFUND);
                    break;
                case ControllerConstants.DisplayPage.X15_SEARCH_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.ESCROW_INQUIRY);
                    break;
                // Approving and loading the approval page both need REFUND_APPROVAL; inquiry alone
                // is not enough to approve.
                case ControllerConstants.DisplayPage.REFUND_APPROVAL_APPROVE:
                case ControllerConstants.DisplayPage.REFUND_APPROVAL_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.REFUND_APPROVAL);
                    break;
                case ControllerConstants.DisplayPage.REFUND_INQUIRY_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.REFUND_INQUIRY);
                    break;
                // MCSDT-1307
                case ControllerConstants.DisplayPage.REPORT_PRINT:
                    functionNameList.Add(Constants.ENTFunctions.PAYMENT_RECEIPT);
                    break;
                //Issue 235416
                case ControllerConstants.DisplayPage.ADD_ROLE_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.ADD_ROLE);
                    break;
                case ControllerConstants.DisplayPage.EDIT_ROLE_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.EDIT_ROLE);
                    break;
                // Saving a role serves both adding and editing, so either role function lets the
                // save through.
                case ControllerConstants.DisplayPage.ADD_ROLE_SAVE:
                    functionNameList.Add(Constants.ENTFunctions.ADD_ROLE);
                    functionNameList.Add(Constants.ENTFunctions.EDIT_ROLE);
                    break;
                case ControllerConstants.DisplayPage.SEARCH_TRANSACTION_SUMMARY:
                case ControllerConstants.DisplayPage.SEARCH_TRANSACTION_SUMMARY_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.SEARCH_TRANSACTION);
                    break;
                // When the session's current action is the profile update, only UPDATE_PROFILE is
                // needed; otherwise CREATE_USER is required. The update-user and save-user pages
                // below follow the same test.
                case ControllerConstants.DisplayPage.CREATE_IRP_USER_LOAD:
                    if (StringUtil.equalsIgnoreCase(webContext.CurrentAction, Constants.UpdateProfileAction.UPDATE_PROFILE))
                    {
                        functionNameList.Add(Constants.ENTFunctions.UPDATE_PROFILE);
                    }
                    else
                    {
                        functionNameList.Add(Constants.ENTFunctions.CREATE_USER);
                    }
                    break;
                case ControllerConstants.DisplayPage.UPDATE_IRP_USER_LOAD:
                    if (StringUtil.equalsIgnoreCase(webContext.CurrentAction, Constants.UpdateProfileAction.UPDATE_PROFILE))
                    {
                        functionNameList.Add(Constants.ENTFunctions.UPDATE_PROFILE);
                    }
                    else
                    {
                        functionNameList.Add(Constants.ENTFunctions.UPDATE_USER);
                    }
                    break;
                // Saving serves both creating and updating, so outside the profile action either
                // user-administration function is enough.
                case ControllerConstants.DisplayPage.SAVE_USER:
                    if (StringUtil.equalsIgnoreCase(webContext.CurrentAction, Constants.UpdateProfileAction.UPDATE_PROFILE))
                    {
                        functionNameList.Add(Constants.ENTFunctions.UPDATE_PROFILE);
                    }
                    else
                    {
                        functionNameList.Add(Constants.ENTFunctions.CREATE_USER);
                        functionNameList.Add(Constants.ENTFunctions.UPDATE_USER);
                    }
                    break;
                // The function depends on two form flags. isDisplayOldPassword False with
                // isDisplayLoginLink True gives CHANGE_PASSWORD, False without that link gives
                // RESET_PASSWORD, and anything else, including a request with no form body, gives
                // CHANGE_PASSWORD. Both names are also matched by the password rule at the end of
                // ValidateAccessFunctionList.
                case ControllerConstants.DisplayPage.MODIFY_CHANGE_PASS_PAGE:
                    {
                        // HasFormContentType is tested before Form is read, and the Count test
                        // guards the [0] index on a missing field.
                        if (context.HttpContext.Request.HasFormContentType && context.HttpContext.Request.Form["isDisplayOldPassword"].Count > 0 && StringUtil.equalsIgnoreCase(context.HttpContext.Request.Form["isDisplayOldPassword"][0], "False"))
                        {
                            // Reached only after the outer test, so Form is a form body here; a
                            // missing isDisplayLoginLink counts as not True and leads to
                            // RESET_PASSWORD.
                            if (context.HttpContext.Request.Form["isDisplayLoginLink"].Count > 0 && StringUtil.equalsIgnoreCase(context.HttpContext.Request.Form["isDisplayLoginLink"][0], "True"))
                            {
                                functionNameList.Add(Constants.ENTFunctions.CHANGE_PASSWORD); // MCSDT-5090
                            }
                            else
                            {
                                functionNameList.Add(Constants.ENTFunctions.RESET_PASSWORD);
                            }
                        }
                        else
                        {
                            functionNameList.Add(Constants.ENTFunctions.CHANGE_PASSWORD);
                        }
                        break;
                    }
                case ControllerConstants.DisplayPage.USERADMIN_REPORTS_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.USER_REPORT);
                    break;
                // Maps to FORGET_PASSWORD, which ValidateAccessFunctionList accepts without a
                // database lookup when no menu is cached.
                case ControllerConstants.DisplayPage.MODIFY_PASS_CINIC_FORGET_PWD_PAGE:
                    functionNameList.Add(Constants.ENTFunctions.FORGET_PASSWORD);
                    break;
                case ControllerConstants.DisplayPage.IW_VERIFY_STATION_FORWARD:
                    functionNameList.Add(Constants.ENTFunctions.VERIFYWORKSTATION);
                    break;
                case ControllerConstants.DisplayPage.VERSION_INFO_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.VERSION_INFO);
                    break;
                // The four weight-certificate pages open for a user holding either the unladen
                // weight permit or the temporary breakdown function.
                case ControllerConstants.DisplayPage.PERMIT_WEIGHTCERTIFICATE:
                case ControllerConstants.DisplayPage.PERMIT_WEIGHTCERTIFICATE_LOAD:
                case ControllerConstants.DisplayPage.PERMIT_SEARCH_WEIGHTCERTIFICATE:
                case ControllerConstants.DisplayPage.PERMIT_ISSUE_WEIGHTCERTIFICATE:
                    functionNameList.Add(Constants.ENTFunctions.IRPUNLADENWGTPERMIT);
                    functionNameList.Add(Constants.ENTFunctions.TEMPORARYBREAKDOWN);
                    break;
                case ControllerConstants.DisplayPage.PERMIT_WIP_FORWARD:
                    functionNameList.Add(Constants.ENTFunctions.WIP_PERMIT);
                    break;
                case ControllerConstants.DisplayPage.PERMIT_INQUIRY_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.PERMIT_ENQUIRY);
                    break;
                // The name is a literal, so it must match the cached FunctionTxt exactly, with
                // case, for the menu check to find it.
                case ControllerConstants.DisplayPage.PERMIT_REPRINT:
                    functionNameList.Add("IRPREPRINTPERMIT");
                    break;
                case ControllerConstants.DisplayPage.VIEW_CANCEL_PERMIT_PAYMENT:
                    functionNameList.Add(Constants.ENTFunctions.CANCEL_PERMIT_PAYMENT);
                    break;
                case ControllerConstants.DisplayPage.LEDGER_REPORT:
                    functionNameList.Add(Constants.ENTFunctions.LEDGER_REPORT);
                    break;
                case ControllerConstants.DisplayPage.REPORT_TRANSMITTAL_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.VIEW_TRANSMITTAL_REPORT);
                    break;
                case ControllerConstants.DisplayPage.GEN_ADDRESS_LBL_FROM_PLT:
                    {
                        functionNameList.Add(Utility.Standard.Util.Constants.ENTFunctions.MANUAL_LABEL);
                    }
                    break;
                // The report page accepts any of the four reporting functions, so a user needs
                // only one of them.
                case ControllerConstants.DisplayPage.AR_74:
                    functionNameList.Add(Constants.ENTFunctions.ANNUAL_REPORT);
                    functionNameList.Add(Constants.ENTFunctions.OFFICE_STATISTICS);
                    functionNameList.Add(Constants.ENTFunctions.CERTIFIED_CHEQUE_REPORT);
                    functionNameList.Add(Constants.ENTFunctions.ADMINISTRATION_FEE_REVENUE);
                    break;
                case ControllerConstants.DisplayPage.AUDIT_SELECTION:
                    functionNameList.Add(Constants.ENTFunctions.AUDIT_SELECTION);
                    break;
                case ControllerConstants.DisplayPage.AUDIT_PROCESS:
                case ControllerConstants.DisplayPage.AUDIT_MONITOR:
                case ControllerConstants.DisplayPage.AUDIT_RESULT:
                    functionNameList.Add(Constants.ENTFunctions.AUDIT_PROCESS);
                    break;
                case ControllerConstants.DisplayPage.AUDIT_GEN_DETAIL_FILE:
                    functionNameList.Add(Constants.ENTFunctions.AUDIT_GEN_DETAIL_FILE);
                    break;
                case ControllerConstants.DisplayPage.UPDATE_BATCH_CREDENTIAL_GROUP_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.BATCH_CREDENTIAL);
                    break;
                case ControllerConstants.DisplayPage.INITIATE_BATCH_TEST:
                    functionNameList.Add(Constants.ENTFunctions.BATCH_PROCESS);
                    break;
                // Loading and submitting the document update need the same function, and the list
                // load and save below follow the same rule.
                case ControllerConstants.DisplayPage.UPDATE_DOCUMENT_LOAD:
                case ControllerConstants.DisplayPage.UPDATE_DOCUMENT_SUBMIT:
                    functionNameList.Add(Constants.ENTFunctions.SUPPLEMENTDOCUMENT);
                    break;
                case ControllerConstants.DisplayPage.DOCUMENT_UPDATE_LIST_LOAD:
                case ControllerConstants.DisplayPage.DOCUMENT_UPDATE_LIST_SAVE:
                    functionNameList.Add(Constants.ENTFunctions.DOCUMENT_UPDATE);
                    break;
                // The page serves vehicle and distance changes, so any of the three functions
                // opens it.
                case ControllerConstants.DisplayPage.DO_VEH_UN_DO_VEH_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.DO_VEHICLE);
                    functionNameList.Add(Constants.ENTFunctions.UNDO_VEHICLE);
                    functionNameList.Add(Constants.ENTFunctions.DO_DISTANCE);
                    break;
                case ControllerConstants.DisplayPage.FACTORY_PRICE_INQ_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.FACTORY_PRICE_INQUIRY);
                    break;
                case ControllerConstants.DisplayPage.FEES_SCHEDULE_INQ_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.FEES_SCHEDULE_INQUIRY);
                    break;
                case ControllerConstants.DisplayPage.FLEET_CREATE:
                    functionNameList.Add(Constants.ENTFunctions.NEW_FLEET);
                    break;
                case ControllerConstants.DisplayPage.FLEET_UPDATE:
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_FLEET);
                    break;
                // Search and result pages accept creating, updating or inquiring on a fleet, while
                // FLEET_RESULT_LOAD below needs the inquiry function alone.
                case ControllerConstants.DisplayPage.FLEET_SEARCH:
                case ControllerConstants.DisplayPage.FLEET_RESULT:
                    functionNameList.Add(Constants.ENTFunctions.NEW_FLEET);
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_FLEET);
                    functionNameList.Add(Constants.ENTFunctions.FLEETINQUIRY);
                    break;
                case ControllerConstants.DisplayPage.FLEET_RESULT_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.FLEETINQUIRY);
                    break;
                case ControllerConstants.DisplayPage.ACCT_SHIPPING_INIT:
                    functionNameList.Add(Constants.ENTFunctions.NEW_ACCOUNT);
                    break;
                case ControllerConstants.DisplayPage.ACCT_INQUIRY_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.ACCOUNTINQUIRY);
                    break;
                case ControllerConstants.DisplayPage.ACCT_SHIPPING_UPDATE:
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_ACCOUNT);
                    break;
                // In the renewal flow, where the session function equals RWC, only RENEWAL is
                // required; in any other flow any of the three account functions opens the page.
                case ControllerConstants.DisplayPage.ACCT_SHIPPING:
                case ControllerConstants.DisplayPage.ACCT_RESULT:
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, Constants.ENTFunctions.RWC))
                    {
                        functionNameList.Add(Constants.ENTFunctions.RENEWAL);
                    }
                    else
                    {
                        functionNameList.Add(Constants.ENTFunctions.NEW_ACCOUNT);
                        functionNameList.Add(Constants.ENTFunctions.UPDATE_ACCOUNT);
                        functionNameList.Add(Constants.ENTFunctions.ACCOUNTINQUIRY);
                    }
                    break;
                case ControllerConstants.DisplayPage.JURISDICTION_FEE_INQUIRY_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.JURISDICTION_FEE_INQUIRY);
                    break;
                case ControllerConstants.DisplayPage.DISTANCE_INQUIRY:
                case ControllerConstants.DisplayPage.DISTANCE_INQUIRY_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.DISTANCE_INQUIRY);
                    break;
                // The fleet search load and shipping load accept either fleet create or fleet
                // update, but not fleet inquiry.
                case ControllerConstants.DisplayPage.FLEET_SEARCH_LOAD:
                case ControllerConstants.DisplayPage.SHIPPING_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.NEW_FLEET);
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_FLEET);
                    break;
                case ControllerConstants.DisplayPage.REPRINT_REN_NTCE_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.REPRINT_RENEWAL_NOTICE);
                    break;
                case ControllerConstants.DisplayPage.REPRINT_INV_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.REPRINT_INVOICE);
                    break;
                case ControllerConstants.DisplayPage.REPRINT_CC_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.REPRINT_CAB_CARD);
                    break;
                case ControllerConstants.DisplayPage.SEND_SHPPNG_DOC_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.SHIPPING_DOCUMENT);
                    break;
                case ControllerConstants.DisplayPage.SEND_SHPPNG_DOC_MV1MV2_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.MV1MV2);
                    break;
                case ControllerConstants.DisplayPage.REPRINT_VEH_PERMIT_LOAD:
                case ControllerConstants.DisplayPage.REPRINT_VEH_PERMIT_SEARCH:
                    functionNameList.Add(Constants.ENTFunctions.REPRINT_VEHICLE_PERMIT);
                    break;



                //MCSDT-484
                case ControllerConstants.DisplayPage.APPL_LOAD:
                    // The list is replaced here rather than appended to; since it is still empty
                    // at this point, the effect is the same as adding. Renewal needs only RENEWAL,
                    // and any other flow accepts any of the thirteen supplement functions below.
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, Constants.ENTFunctions.RWC))
                    {
                        functionNameList = new string[] { Constants.ENTFunctions.RENEWAL }.ToList();
                    }
                    else
                    {
                        functionNameList = new string[] {
                                Constants.ENTFunctions.CHANGE_CARRIER_TYPE,
                                Constants.ENTFunctions.CHANGE_DBA_NAME,
                                Constants.ENTFunctions.REINSTATEMENT,
                                Constants.ENTFunctions.UPDATE_WEIGHT_GROUP,
                                Constants.ENTFunctions.ADD_VEHICLE,
                                Constants.ENTFunctions.DELETE_VEHICLE,
                                Constants.ENTFunctions.ADD_WITH_TRANSFER_VEHICLE,
                                Constants.ENTFunctions.AMEND_VEHICLE_WITH_FEE,
                                Constants.ENTFunctions.AMEND_VEHICLE_WITHOUT_FEE,
                                Constants.ENTFunctions.COMBINED,
                                Constants.ENTFunctions.REPLACE_CAB_CARD,
                                Constants.ENTFunctions.REPLACE_PLATE,
                                Constants.ENTFunctions.REPLACE_STICKER
                            }.ToList();
                    }
                    break;
                case ControllerConstants.DisplayPage.REPL_SUPPL_IR_LOAD:
                case ControllerConstants.DisplayPage.REPL_SUPPL_ID_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.SUPPLEMENT_INQUIRY);
                    break;
                case ControllerConstants.DisplayPage.REPLICATE_SUPP_COMMENT_LOAD:
                case ControllerConstants.DisplayPage.COMMENT_INQ_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.COMMENT_INQUIRY);
                    break;
                case ControllerConstants.DisplayPage.PENDING_REINSTATEMENT:
                case ControllerConstants.DisplayPage.PENDING_REINSTATEMENT_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.CANCEL_REINSTATEMENT);
                    break;
                // Written as a literal with a space; it must equal the stored function text
                // exactly for the cached comparison to match.
                case ControllerConstants.DisplayPage.LATE_PAYMENT_CALC_WAIVE:
                    functionNameList.Add("CANCEL PAYMENT");
                    break;
                //MCSDT-560 : Search Transaction Modification.
                case ControllerConstants.DisplayPage.SEARCH_TRANSACTION_PREVBAL:
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_SUPP_EFF_DATE);
                    break;
                // These vehicle and account result pages, including their sort and paging
                // variants, open for any of the seventeen names in the array below.
                case ControllerConstants.DisplayPage.VEH_SHIPPING_INIT:
                case ControllerConstants.DisplayPage.VEH_INQUIRY_SEARCH:
                case ControllerConstants.DisplayPage.VEH_SHIPPING:
                case ControllerConstants.DisplayPage.VEH_RESULT:
                case ControllerConstants.DisplayPage.VEHICLE_RESULT:
                case ControllerConstants.DisplayPage.VEHICLE_RESULT_PAGINATION:
                case ControllerConstants.DisplayPage.VEHICLE_RESULT_SORT:
                case ControllerConstants.DisplayPage.VEHICLE_RESULT_SORTPAGI:
                case ControllerConstants.DisplayPage.ACCT_RESULT_SORT:
                case ControllerConstants.DisplayPage.ACCT_RESULT_SORTPAGI:
                case ControllerConstants.DisplayPage.ACCT_RESULT_PAGINATION:
                case ControllerConstants.DisplayPage.VIEW_HISTORY:
                case ControllerConstants.DisplayPage.PENDING_ACCT_SEARCH:
                    // A local declared in a case is scoped to the whole switch block, which is why
                    // the later weight-calculation array needs a different name.
                    string[] functionNames = new string[] {
                            Constants.ENTFunctions.RENEWAL,
                            Constants.ENTFunctions.CHANGE_CARRIER_TYPE,
                            Constants.ENTFunctions.CHANGE_DBA_NAME,
                            Constants.ENTFunctions.REINSTATEMENT,
                            Constants.ENTFunctions.UPDATE_WEIGHT_GROUP,
                            Constants.ENTFunctions.ADD_VEHICLE,
                            Constants.ENTFunctions.DELETE_VEHICLE,
                            Constants.ENTFunctions.ADD_WITH_TRANSFER_VEHICLE,
                            Constants.ENTFunctions.AMEND_VEHICLE_WITH_FEE,
                            Constants.ENTFunctions.AMEND_VEHICLE_WITHOUT_FEE,
                            Constants.ENTFunctions.COMBINED,
                            Constants.ENTFunctions.REPLACE_CAB_CARD,
                            Constants.ENTFunctions.REPLACE_PLATE,
                            Constants.ENTFunctions.REPLACE_STICKER,
                            Constants.ENTFunctions.CART_PAYMENT,
                            Constants.ENTFunctions.VEHICLE_INQUIRY,
                            Constants.ENTFunctions.VEHICLE_TRANSACTION_INQUIRY
                        };
                    functionNameList.AddRange(functionNames);
                    break;
                case ControllerConstants.DisplayPage.VEH_INQUIRY_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.VEHICLE_INQUIRY);
                    break;
                case ControllerConstants.DisplayPage.VEH_TRANSACTIONS_INQUIRY_A:
                    functionNameList.Add(Constants.ENTFunctions.VEHICLE_TRANSACTION_INQUIRY);
                    break;
                // Loading and submitting the VIN correction both need VIN_CORRECTION, and the
                // cab-card pair below follows the same rule with REPLACE_CAB_CARD.
                case ControllerConstants.DisplayPage.VIN_CORRECTION_LOAD:
                case ControllerConstants.DisplayPage.VIN_CORRECTION_RESULT:
                    functionNameList.Add(Constants.ENTFunctions.VIN_CORRECTION);
                    break;
                case ControllerConstants.DisplayPage.VEH_MAINTAIN_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.VEHICLE_MAINTAIN);
                    break;
                case ControllerConstants.DisplayPage.INQUIRY_SUPP_ERROR_CORRECTION_LOAD:
                case ControllerConstants.DisplayPage.INQUIRY_SUPP_ERROR_CORRECTION:
                    functionNameList.Add(Constants.ENTFunctions.ERROR_CORRECTION_INQUIRY);
                    break;
                case ControllerConstants.DisplayPage.REPL_CC_LOAD:
                case ControllerConstants.DisplayPage.POST_REPL_CC:
                    functionNameList.Add(Constants.ENTFunctions.REPLACE_CAB_CARD);
                    break;
                // Fleet shipping accepts the renewal function as well as the two fleet functions,
                // so renewals can reach it without fleet rights.
                case ControllerConstants.DisplayPage.FLT_SHIPPING_INIT:
                    functionNameList.Add(Constants.ENTFunctions.RENEWAL);
                    functionNameList.Add(Constants.ENTFunctions.NEW_FLEET);
                    functionNameList.Add(Constants.ENTFunctions.UPDATE_FLEET);
                    break;
                case ControllerConstants.DisplayPage.PENDING_SEARCH:
                    functionNameList.Add(Constants.ENTFunctions.PENDING);
                    break;
                case ControllerConstants.DisplayPage.WEB_PROCESSING_DASHBOARD:
                    functionNameList.Add(Constants.ENTFunctions.WEBPROCESSING_DASHBOARD);
                    break;
                //Issue 235416
                case ControllerConstants.DisplayPage.REG_PERMIT_UPLOAD:
                    functionNameList.Add(Constants.ENTFunctions.WEB_SUBMIT);
                    break;

                case ControllerConstants.DisplayPage.WEIGHT_GROUP_INQUIRY_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.WEIGHT_GROUP_INQUIRY);
                    break;
                case ControllerConstants.DisplayPage.WGT_GROUP_BASE_INQUIRY_LOAD:
                    functionNameList.Add(Constants.ENTFunctions.WGT_GROUP_SUPP_BASE_INQUIRY);
                    break;

                //Issue 243648 - Need to determine the staus of the transaction prior to calculating Fees for this transaction.
                case ControllerConstants.DisplayPage.WEIGHT_CALC:
                // The three weight-calculation pages accept the supplement functions, renewal, the
                // fleet functions and the weight-group inquiries, eighteen names in all; the route
                // must spell roWEIGHT_CALCULATE with that exact case to parse.
                case ControllerConstants.DisplayPage.roWEIGHT_CALCULATE:
                case ControllerConstants.DisplayPage.CEWEIGHT_CALCULATE:
                    string[] functionNames1 = new string[] {
                            Constants.ENTFunctions.RENEWAL,
                            Constants.ENTFunctions.CHANGE_CARRIER_TYPE,
                            Constants.ENTFunctions.CHANGE_DBA_NAME,
                            Constants.ENTFunctions.REINSTATEMENT,
                            Constants.ENTFunctions.UPDATE_WEIGHT_GROUP,
                            Constants.ENTFunctions.ADD_VEHICLE,
                            Constants.ENTFunctions.DELETE_VEHICLE,
                            Constants.ENTFunctions.ADD_WITH_TRANSFER_VEHICLE,
                            Constants.ENTFunctions.AMEND_VEHICLE_WITH_FEE,
                            Constants.ENTFunctions.AMEND_VEHICLE_WITHOUT_FEE,
                            Constants.ENTFunctions.COMBINED,
                            Constants.ENTFunctions.REPLACE_CAB_CARD,
                            Constants.ENTFunctions.REPLACE_PLATE,
                            Constants.ENTFunctions.REPLACE_STICKER,
                            Constants.ENTFunctions.NEW_FLEET,
                            Constants.ENTFunctions.UPDATE_FLEET,
                            Constants.ENTFunctions.WEIGHT_GROUP_INQUIRY,
                            Constants.ENTFunctions.WGT_GROUP_SUPP_BASE_INQUIRY
                    };
                    functionNameList.AddRange(functionNames1);
                    break;
                case ControllerConstants.DisplayPage.WIP_SEARCH:
                    // Another literal name; it must equal the cached FunctionTxt exactly, with
                    // case.
                    functionNameList.Add("WIP");
                    break;
                // Pages with no case leave the list empty, which skips the function check.
                default:
                    break;
            }

            
            // An empty list skips validation entirely: the URL and page name are logged and null
            // is returned, so the page runs without a function check.
            if (functionNameList.Count > 0)
            {
                result = ValidateAccessFunctionList(functionNameList, webContext, context);
            }
            else
            {
                logger.info("From GetFunctionAndValidateAccess(): Function Not Found URL: "
                    + (context.HttpContext.Request.Path.HasValue ? context.HttpContext.Request.Path.Value : string.Empty)
                    + " , DisplayPage: " + actionName);
            }

            return result;
        }

        /// <summary>
        /// Validate function access list.
        /// </summary>
        /// <param name="functionNameList"></param>
        /// <param name="webContext"></param>
        /// <returns>Controller.</returns>
        public ActionResult ValidateAccessFunctionList(List<string> functionNameList, WebSessionContext webContext, ActionExecutingContext context)
        {
            logger.info("Entering ValidateAccessFunctionList()");
            ActionResult result = null;
            int functionCount = 0;
            //Jira issue 235050 - Please note that login is the function to access irp application.
            if (functionNameList.Count > 0 && (StringUtil.equalsIgnoreCase(functionNameList[0], Constants.ENTFunctions.DEFAULT)))
                return result;


            // Example: for Role ADMIN and language preference EN this is Underscore + ADMIN +
            // Underscore + EN, and the side-bar key is MenuPattern + SideBarSuffix followed by it.
            // Every user with the same role and language reads the same five entries.
            string cacheKeyWithRoleLang = Constants.Underscore + webContext.Role + Constants.Underscore + webContext.UserLanguagePref;
            string cacheKeyForSideBarFunctions = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.SideBarSuffix + cacheKeyWithRoleLang;
            string cacheKeyForEntFunctions = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.EntSuffix + cacheKeyWithRoleLang;
            string cacheKeyForIrpFunctions = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IrpSuffix + cacheKeyWithRoleLang;
            string cacheKeyForPermitFunctions = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.PermitSuffix + cacheKeyWithRoleLang;
            string cacheKeyForwebprocessing = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.WebprocessingSuffix + cacheKeyWithRoleLang;

            // Any of the five reads may return null when its entry is not cached; each list gets
            // its own null and count checks below.
            List<Utility.Standard.Vo.Enterprise.MenuListVo> menuListSidebar = _CacheManager.GetData<List<MenuListVo>>(cacheKeyForSideBarFunctions);
            List<Utility.Standard.Vo.Enterprise.MenuListVo> menuListEnt = _CacheManager.GetData<List<MenuListVo>>(cacheKeyForEntFunctions);
            List<Utility.Standard.Vo.Enterprise.MenuListVo> menuListirp = _CacheManager.GetData<List<MenuListVo>>(cacheKeyForIrpFunctions);
            List<Utility.Standard.Vo.Enterprise.MenuListVo> menuListfpermit = _CacheManager.GetData<List<MenuListVo>>(cacheKeyForPermitFunctions);
            List<Utility.Standard.Vo.Enterprise.MenuListVo> menuListEntwebprocessing = _CacheManager.GetData<List<MenuListVo>>(cacheKeyForwebprocessing);
            // The ENT, IRP and permit entries hold nested menus, so they are flattened one level
            // into their MenuList children and the parents' own FunctionDto is no longer searched.
            // The side-bar and web-processing entries are matched at the top level as stored.
            if (menuListEnt != null) menuListEnt = menuListEnt.SelectMany(a => a.MenuList)?.ToList();
            if (menuListirp != null) menuListirp = menuListirp.SelectMany(a => a.MenuList)?.ToList();
            if (menuListfpermit != null) menuListfpermit = menuListfpermit.SelectMany(a => a.MenuList)?.ToList();
            // The loop stops at the first name the user holds: every break below leaves the
            // foreach, not just the if, so functionCount ends as either 0 or 1.
            foreach (var functionName in functionNameList)
            {
                bool isAccessAvailable = false;

                // The cached menus are used when at least one of the five lists has entries, and
                // only when all are null or empty does the check go to the database. The lists do
                // not change inside the loop, so every name takes the same branch.
                if ((menuListSidebar != null && menuListSidebar.Count > 0) || (menuListEnt != null && menuListEnt.Count > 0)
                    || (menuListirp != null && menuListirp.Count > 0)
                    || (menuListfpermit != null && menuListfpermit.Count > 0)
                    || (menuListEntwebprocessing != null && menuListEntwebprocessing.Count > 0)
                    )
                {
                    // Lists are searched in a fixed order: side bar, ENT, IRP, permit, then web
                    // processing. Entries without a FunctionDto are skipped, and FunctionTxt must
                    // equal the name exactly, with case.
                    if (menuListSidebar != null && menuListSidebar.Count > 0)
                    {
                        isAccessAvailable = menuListSidebar.Where(x => x.FunctionDto != null).Select(a => a.FunctionDto).Any(b => b.FunctionTxt.Equals(functionName));
                        if (isAccessAvailable)
                        {
                            functionCount++;
                            break;
                        }
                    }
                    if (menuListEnt != null && menuListEnt.Count > 0)
                    {
                        isAccessAvailable = menuListEnt.Where(x => x.FunctionDto != null)
                        .Select(x => x.FunctionDto).Any(u => u.FunctionTxt.Equals(functionName));
                        if (isAccessAvailable)
                        {
                            functionCount++;
                            break;
                        }
                    }
                    if (menuListirp != null && menuListirp.Count > 0)
                    {
                        isAccessAvailable = menuListirp.Where(x => x.FunctionDto != null)
                      .Select(x => x.FunctionDto).Any(u => u.FunctionTxt.Equals(functionName));
                        if (isAccessAvailable)
                        {
                            functionCount++;
                            break;
                        }
                    }
                    if (menuListfpermit != null && menuListfpermit.Count > 0)
                    {
                        isAccessAvailable = menuListfpermit.Where(x => x.FunctionDto != null)
                      .Select(x => x.FunctionDto).Any(u => u.FunctionTxt.Equals(functionName));
                        if (isAccessAvailable)
                        {
                            functionCount++;
                            break;
                        }
                    }
                    // A name missing from all five lists falls through to the password rule below
                    // before the next name is tried.
                    if (menuListEntwebprocessing != null && menuListEntwebprocessing.Count > 0)
                    {
                        isAccessAvailable = menuListEntwebprocessing.Where(x => x.FunctionDto != null)
                      .Select(x => x.FunctionDto).Any(u => u.FunctionTxt.Equals(functionName));
                        if (isAccessAvailable)
                        {
                            functionCount++;
                            break;
                        }
                    }
                }
                else
                {
                    //cot MCSDT-533
                    if(StringUtil.equalsIgnoreCase(functionName, Constants.ENTFunctions.FORGET_PASSWORD))
                    {
                        functionCount++;
                        break;
                    }

                    // Asks the DAO whether the named function is assigned to the session's user; a
                    // true result ends the search like a cache hit, and a false one moves on to
                    // the password rule.
                    isAccessAvailable = _MvRoleFunctionDao.isFunctionAssignedToUser(webContext.UserId, functionName);

                    if (isAccessAvailable)
                    {
                        functionCount++;
                        break;
                    }
                }
                // MCSDT-1307
                // added for "Check Password" option in sidebar (as another_mcs module)
                Utility.Standard.Dto.Enterprise.MvUserDto mvUserDto = _MvUserDao.getMvUserDto(webContext.UserId);
                // && binds tighter than ||, so CHANGE_PASSWORD passes on its own, while
                // RESET_PASSWORD passes only when the posted UserId equals the session's user.
                // This runs only after the name missed the cache or the database. Example: a user
                // with no password function who posts their own id to the reset page is let
                // through, and the same post with another user's id is not.
                if (StringUtil.equalsIgnoreCaseOr(functionName, Constants.ENTFunctions.RESET_PASSWORD)
                    && context.HttpContext.Request.Form["UserId"].Count > 0
                    && StringUtil.equalsIgnoreCase(context.HttpContext.Request.Form["UserId"][0], webContext.UserId)
                    || StringUtil.equalsIgnoreCaseOr(functionName, Constants.ENTFunctions.CHANGE_PASSWORD)) // MCSDT-5090
                {
                    functionCount++;
                    break;
                }
                    
            }

            // No name matched, so the GEN41 message is added to the session's errors and the
            // request is redirected to the access-denied page. That page maps to DEFAULT and is
            // accepted at once.
            if (functionCount == 0)
            {
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("GEN41"));
                // RedirectToActionResult takes the action, the controller and the route values, so
                // this targets the general controller's process-request action with displayPage
                // set to the ACCESSDENIED name.
                result = new RedirectToActionResult(ControllerConstants.GENERAL_PROCESS_REQUEST,
                    ControllerConstants.CONTROLLER_GENERAL, new { displayPage = ControllerConstants.DisplayPage.ACCESSDENIED.ToString() });
                logger.info("ValidateAccessFunctionList(). GEN41 : [E] You are not authorized to access this menu.");
                return result;
            }

            // Reaching here means a name matched, so result is still null and the action runs.
            return result;
        }
    }
}
