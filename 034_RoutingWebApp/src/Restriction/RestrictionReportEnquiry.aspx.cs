/*
 * Code-behind for a restriction report enquiry page that passes the user's settings to client
 * script and turns a posted report file path into a shown or printed report. On first load it sets
 * the help link and the script reference, then registers a startup script that defines
 * initialize(flashvars). That function fills the object it is given with the user's language,
 * theme, user and office ids and the routing and permit service URLs. Generate reads the hidden
 * file path, stores it as the session's current data and shows the report when the path is not
 * blank, while Refresh and Quit redirect away.
 */
using GenServiceLayer.Util;
using GenUtil.Util;
using GenUtil.Util.OO;
using RoutingGenUtil;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RoutingWebApp.Restriction
{
    public partial class RestrictionReportEnquiry : McsPage
    {

        private static AppLogger logger = new AppLogger(typeof(RestrictionReportEnquiry));

        #region EventHandler

        protected void Page_Load(object sender, EventArgs e)
        {
            SessionContext sessionContext = Settings.SessionContext;
            // Quit and Refresh are registered as full postback controls, so their
            // Response.Redirect runs as a normal request and not as a partial postback.
            ToolkitScriptManager1.RegisterPostBackControl(btnQuit);
            ToolkitScriptManager1.RegisterPostBackControl(btnRefresh);

            if (!this.Page.IsPostBack)
            {
                HelpUtil.setHelpLink(btnHelp, sessionContext, "Restriction");
                GenUtil.Util.AppUtil.setJavaScriptReference(ltJSReference, "Routing");
                string script = "  function initialize(flashvars) {" +
                    "flashvars.UserLanguage='" + sessionContext.UserLanguagePref + "';" +
                    "flashvars.webserviceUrl='" + ODOWSettings.RoutingUrl + "';" +
                    "flashvars.permitWebserviceUrl='" + ODOWSettings.PermitUrl + "';" +
                    "flashvars.UserId='" + sessionContext.UserId + "';" +
                    "flashvars.OfficeId='" + sessionContext.OfficeId + "';" +
                    "flashvars.theme='" + sessionContext.UserThemePref + "';" +
                    " }";
                // The script is registered under the key "passReportInfo" and only defines
                // initialize, so client code must call it with an object to fill.
                this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "passReportInfo", script, true);
            }
        }

        protected void btnGenerate_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in RestrictionReportEnquiry.btnGenerate_Click()");
            string filpath = filePathHid.Value;
            // The path goes into the session even when it is blank, replacing any earlier value.
            Settings.SessionContext.CurrentData = filpath;

            if (StringUtil.isNotBlank(filpath))
            {
                AppUtil.ShowOrPrintReport(this.Page, filpath, "Dire", "D", "../");
            }
            logger.debug("Ending in RestrictionReportEnquiry.btnGenerate_Click()");
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the raw URL issues a fresh GET, so the page loads again as a first
            // visit and rebuilds its startup script.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnQuit_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in RestrictionReportEnquiry.btnQuit_Click()");
            PageControllerForAutomatedRouting.redirectToPage(ServiceUtil.getCelticEncrypted("O/O"), false, false);
            logger.debug("Ending in RestrictionReportEnquiry.btnQuit_Click()");
        }

        #endregion EventHandler
    }
}
