/*
 * Decides where a page request goes once an encrypted action code has been decrypted, reading and
 * updating the shared SessionContext. A leading "~" on the action seeds a child session context.
 * Permit-related actions are posted to the permit site's ODOWEnterprise.aspx, routing and
 * restriction actions map to local pages, and some actions take their URL from the CdFunction
 * service. Unless the caller asks only for the URL, a found page is reached through
 * Response.Redirect; otherwise the path, or an empty string, is returned.
 */
#region using

using System;
using System.Web;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil;
using GenServiceLayer.service;
using System.Web.UI.HtmlControls;
using GenServiceLayer;
using System.Web.UI.WebControls;

#endregion using

namespace GenServiceLayer.Util
{
    /// <summary>
    /// Holds only the static redirectToPage method and its logger. Because it reads
    /// HttpContext.Current, it works only inside an ASP.NET request.
    /// </summary>
    public class PageControllerForAutomatedRouting
    {
        #region Local declarations

        private static AppLogger logger = new AppLogger(typeof(PageControllerForAutomatedRouting));
        #endregion

        #region Open non-apl pages in new window

        /// <summary>
        /// action is the encrypted action code. isPopup is overwritten before use, and
        /// getRedirectUrl true suppresses the redirect so the caller gets the path back.
        /// </summary>
        public static String redirectToPage(String action, Boolean isPopup, Boolean getRedirectUrl = false)
        {
            logger.info("Entering PageControllerForAutomatedRouting.redirectToPage() ");
            string strurl = string.Empty;
            String newWindowUrl = ODOWSettings.PermitUrl + "/OpenFiles/Images/ajax-loader-big.gif";
            // The cast needs the current handler to be a System.Web.UI.Page; any other handler
            // type throws InvalidCastException here.
            String Theme = ((System.Web.UI.Page)HttpContext.Current.Handler).Theme;
            SessionContext context = UtilSettings.SessionContext;
            String currentAction = "";
            currentAction = ServiceUtil.getCelticDecrypted(action);

            // When the request has an MCSToken query value, the function stored as CurrentAction
            // is copied into IrpFunction before the rest of the method changes the context.
            if (HttpContext.Current.Request.QueryString["MCSToken"] != null && StringUtil.isNotBlank(context.CurrentAction))
            {
                context.IrpFunction = context.CurrentAction;
            }

            context.CurrentData2 = null;
            Boolean isAutomatedRouting = true;
            String currentActionBeforDecrypt = currentAction;
            string redirect = "";

            // The caller's isPopup is discarded; only a single leading "~" on the action sets it
            // true again.
            isPopup = false;

            String batchModalOpener = string.Empty;
            // Leaves ApplicationType with a trimmed value of "ROUTING"; any other value is
            // replaced.
            if (context.ApplicationType.Equals(null) || context.ApplicationType.Trim().Equals(string.Empty) || !context.ApplicationType.Trim().Equals("ROUTING"))
            {
                context.ApplicationType = "ROUTING";
            }

            // "~~X" loses one tilde and stays non-popup, while "~X" becomes a popup. In both cases
            // batchModalOpener is "X" and currentAction keeps one leading "~", e.g.
            // "~~ENVELOPE_DELETE" gives currentAction "~ENVELOPE_DELETE".
            if (currentAction != null && currentAction.Trim() != string.Empty && currentAction.Substring(0, 1) == "~")
            {
                if (currentAction.Substring(1, 1) == "~")
                {
                    currentAction = currentAction.Substring(1);
                }
                else
                {
                    isPopup = true;
                }

                batchModalOpener = currentAction.Substring(1);

                // The child context is reset and given the action, the parent's internal flag and
                // language, and an "O/O" application type.
                SessionContext newContext = UtilSettings.ChildSessionContext;
                newContext.reset();
                newContext.IrpFunction = currentAction;
                newContext.IsInternal = context.IsInternal;
                newContext.UserLanguagePref = context.UserLanguagePref;
                //For AR modifyHpt which launch irp access tool
                if (newContext.ApplicationType.Equals(null) || newContext.ApplicationType.Trim().Equals(string.Empty) || !newContext.ApplicationType.Trim().Equals("O/O"))
                {
                    newContext.ApplicationType = "O/O";
                }
            }
            // The match runs on the action after tilde handling, so an action that starts with "~"
            // matches none of these cases.
            switch (currentAction)
            {
                case "O/O":
                    RemotePost redirectPermit = new RemotePost();
                    // Each permit post sets a token window from now to now plus
                    // UtilSettings.RequestTimeOut seconds. ServiceUtil.RedirectBydb builds the
                    // URL, with the permit page passed as both URL arguments, and the form is
                    // posted with the page theme and the loader image.
                    context.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                    context.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));
                    context.ApplicationType = "O/O";
                    context.IrpFunction = "FORWARD_TO_PERMIT";
                    context.ScriptToOpenActiveXForCredential = null;
                    Base64Encoder encoder = new Base64Encoder();

                    String permitOfficialUrlPermit = ODOWSettings.PermitUrl + "/ODOWEnterprise.aspx";
                    redirectPermit.Url = ServiceUtil.RedirectBydb(context, redirectPermit, permitOfficialUrlPermit, permitOfficialUrlPermit);
                    redirectPermit.Post(Theme, newWindowUrl, true);

                    break;
                case "FORWARD_TO_LOAD_AND_DIMENSION":
                    RemotePost redirectLad = new RemotePost();
                    context.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                    context.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));
                    context.IrpFunction = "LOAD_AND_DIMENSION";
                    context.ApplicationType = "O/O";
                    context.ScriptToOpenActiveXForCredential = null;
                    Base64Encoder enc = new Base64Encoder();

                    String permitOfficialUrl = ODOWSettings.PermitUrl + "/ODOWEnterprise.aspx";
                    redirectLad.Url = ServiceUtil.RedirectBydb(context, redirectLad, permitOfficialUrl, permitOfficialUrl);
                    redirectLad.Post(Theme, newWindowUrl,true);
                    break;
                case "FORWARD_TO_PERMIT_CONDITIONS":
                    RemotePost redirectPermitCondtion = new RemotePost();
                    context.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now);
                    context.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddSeconds(UtilSettings.RequestTimeOut));
                    context.IrpFunction = "FORWARD_TO_PERMIT_CONDITIONS";
                    context.ApplicationType = "O/O";
                    context.ScriptToOpenActiveXForCredential = null;
                    Base64Encoder encoderPermitCondition = new Base64Encoder();

                    String permitOfficialUrlPermitCondition = ODOWSettings.PermitUrl + "/ODOWEnterprise.aspx";
                    redirectPermitCondtion.Url = ServiceUtil.RedirectBydb(context, redirectPermitCondtion, permitOfficialUrlPermitCondition, permitOfficialUrlPermitCondition);
                    redirectPermitCondtion.Post(Theme, newWindowUrl, true);
                    break;

                // Only the four routing and restriction cases clear isAutomatedRouting; they set a
                // local page and skip the context reset further down.
                case "FORWARD_TO_ROUTING_AUTOMATED":
                    isAutomatedRouting = false;
                    redirect = "~/AutomatedRouting/Routing.aspx";
                    break;
                case "ROUTING_AUTOMATED":
                    isAutomatedRouting = false;
                    redirect = "~/AutomatedRouting/Routing.aspx";
                    break;

                case "FORWARD_TO_RESTRICTION":
                    // currentActionBeforDecrypt holds the decrypted action as it was before tilde
                    // handling.
                    context.IrpFunction = currentActionBeforDecrypt;
                    isAutomatedRouting = false;
                    redirect = "~/AutomatedRouting/RestrictionManagement.aspx";
                    break;
                case "FORWARD_TO_TEMPRESTREPORT":
                    context.IrpFunction = currentActionBeforDecrypt;
                    isAutomatedRouting = false;
                    redirect = "~/Restriction/RestrictionReportEnquiry.aspx";
                    break;
            }

            // The match uses batchModalOpener, but the lookup uses currentAction with its tilde. A
            // found URL always leads to Response.Redirect, because both the popup and URL-only
            // flags are cleared.
            if (StringUtil.equalsIgnoreCaseOr(batchModalOpener, "ENVELOPE_DELETE", "ENVELOPE_INQUIRY", "RESTRICTION_ENQUIRY"))
            {
                CdFunctionDto dto = GenServiceLayer.service.GenServiceFactory.getCdFunctionService().getCdFunctionDto(currentAction);
                isPopup = false;
                getRedirectUrl = false;
                if (dto != null)
                {
                    redirect = dto.FunctionUrl;
                }
            }

            else if (StringUtil.equalsIgnoreCaseOr(currentAction, "ENVELOPE_CREATE", "TempRestrictionReport"))
            {
                // These two actions also take their URL from the function table, but the popup and
                // URL-only flags keep their values.
                CdFunctionDto dto = GenServiceLayer.service.GenServiceFactory.getCdFunctionService().getCdFunctionDto(currentAction);
                if (dto != null)
                {
                    redirect = dto.FunctionUrl;
                }
            }
            else if (StringUtil.equalsIgnoreCase(context.CurrentAction, "BULK_CPR"))
            {
                // The BULK_ checks read CurrentAction as stored before this call, since the reset
                // below has not run yet.
                context.setIrpFunction("CPR");
            }
            else if (StringUtil.equalsIgnoreCase(context.CurrentAction, "BULK_HPT"))
            {
                context.setIrpFunction("HPT");
            }

            // For every action except the four routing and restriction cases, the context is reset
            // and rebuilt around the new action, including after a permit post. For internal users
            // the permit account number is also set to 0.
            if (currentAction != null && isAutomatedRouting)
            {
                context.reset();
                context.IsAync = false;
                context.CurrentAction = currentAction;
                //Reset account,fleet,permit and vehicle
                context.setToProgram(string.Empty);
                context.setFromProgram(string.Empty);
                context.setIrpFunction(currentAction);
                if (context.IsInternal)
                {
                    context.setPermitAccountNo(0);//reset Permit Account in case of Internal User
                }
            }

            // Redirects only for a non-popup request that did not ask just for the URL.
            // Response.Redirect(string) ends the response, so the lines below run only when no
            // redirect happened.
            if (!isPopup && !getRedirectUrl && redirect != string.Empty)
            {
                HttpContext.Current.Response.Redirect(redirect);
            }

            // Returns the page path or an empty string; e.g. "ROUTING_AUTOMATED" with
            // getRedirectUrl true returns "~/AutomatedRouting/Routing.aspx" without a redirect.
            if (StringUtil.isNotBlank(redirect))
            {
                strurl = redirect;
            }
            logger.info("Exiting PageControllerForAutomatedRouting.redirectToPage() ");
            return strurl;
        }

        #endregion
    }
}
