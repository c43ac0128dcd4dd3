/*
 * Code-behind for a page whose client-side component is configured by an injected JavaScript
 * initialize function. On the first request it sets the help link and script reference, then
 * builds initialize(flashvars) from session values and settings and registers it. Refresh reloads
 * the same URL, and Quit either closes the parent window or redirects, depending on the session's
 * IRP function.
 */
using AjaxControlToolkit;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenServiceLayer.Util;
using RoutingGenUtil;
using System;
using System.Web.UI;

namespace RoutingWebApp.AutomatedRouting
{
    public partial class RestrictionManagement : McsPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SessionContext sessionContext = Settings.SessionContext;

            // These buttons are registered to trigger full postbacks instead of asynchronous
            // partial ones through the script manager.
            ScriptManager1.RegisterPostBackControl(btnQuit);
            ScriptManager1.RegisterPostBackControl(RefreshBtn);

            // The help link and the initialize script are set up only on the first request, not on
            // postbacks.
            if (!Page.IsPostBack)
            {
                HelpUtil.setHelpLink(btnHelp, sessionContext, "Restriction");
                AppUtil.setJavaScriptReference(ltJSReference, "Routing");

                string metricUnitValue = "";

                // Any value other than exactly "Y", including null or "y", gives "N".
                if (Settings.MetricUnit == "Y")
                {
                    metricUnitValue = "Y";
                }
                else
                {
                    metricUnitValue = "N";
                }

                // Substring(1) drops the first character of the IRP function, so "XABC" becomes
                // "ABC"; a null or empty value throws here.
                string src = "function initialize(flashvars) {" + "flashvars.UserLanguage='" + sessionContext.UserLanguagePref + "';" +
                                "flashvars.webserviceUrl='" + ODOWSettings.RoutingUrl + "';" +
                                "flashvars.permitWebserviceUrl='" + ODOWSettings.PermitUrl + "';" +
                                "flashvars.UserId='" + sessionContext.UserId + "';" +
                                "flashvars.OfficeId='" + sessionContext.OfficeId + "';" +
                                "flashvars.theme='" + sessionContext.UserThemePref + "';" +
                                "flashvars.MetricUnit='" + metricUnitValue + "';" +
                                " flashvars.irpfunction='" + sessionContext.getIrpFunction().Substring(1) + "';";
                src = src + "}";
                Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "passPermitInfo", src, true);
            }
        }

        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            // RawUrl keeps the query string, so the page reloads with the same parameters but none
            // of the postback state.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnQuit_Click(object sender, EventArgs e)
        {
            SessionContext sessionContext = Settings.SessionContext;
            // The comparison is case-insensitive, with the same first character dropped as in
            // Page_Load.
            if (StringUtil.equalsIgnoreCaseOr(sessionContext.getIrpFunction().Substring(1), new string[] { "RESTRICTION_ENQUIRY" }))
            {
                string src = "function initialize(flashvars) {}" + "parent.window.close();";
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "RESTRICTION_ENQUIRY", src, true);
            }
            else
            {
                PageControllerForAutomatedRouting.redirectToPage(ServiceUtil.getCelticEncrypted("O/O"), false, false);
            }
        }

        protected void btnTimeOut_Click(object sender, EventArgs e)
        {
        }
    }
}
