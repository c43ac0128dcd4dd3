/*
 * Serves a popup page that, on its first load, disables response caching and, if the session's
 * current action is envelope delete or envelope inquiry, registers a client script. That script
 * defines initialize(flashvars), which fills the passed object with the user's language, service
 * URLs, user and office ids, theme, metric flag and a function code. Postbacks and any other
 * action register no script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.Enterprise;
using RoutingGenUtil;


namespace RoutingWebApp.AutomatedRouting
{
    public partial class DeleteEnvelope : McsPageForPopUps
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SessionContext ctx = RoutingGenUtil.Settings.SessionContext;
            // Marks the response as non-cacheable, so each time the popup opens it is built again
            // from the current session values.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            string curr_action = ctx.CurrentAction;

            // The script is registered only on the first request, so a postback returns a page
            // with no initialize block.
            if (!Page.IsPostBack)
            {                
                // overriding help link based on varied permit type
                HelpUtil.setHelpLink(btnHelp, ctx, "JalrotorCommonCorridor");

                // sets javascript references
                AppUtil.setJavaScriptReference(ltJSReference, "Routing");
                string metric_unit = string.Empty;

                // Only these two action codes produce a script; the branches differ only in the
                // permitFunction value they write.
                if (curr_action == "~ENVELOPE_DELETE")
                {
                    // Any setting other than exactly "Y", including null, becomes "N".
                    if (RoutingGenUtil.Settings.MetricUnit == "Y")
                    {
                        metric_unit = "Y";
                    }
                    else
                    {
                        metric_unit = "N";
                    }

                    // Each value is placed inside a single-quoted JavaScript string literal, so
                    // the client receives it as text.
                    string script = "function initialize(flashvars) {" + 
                        "flashvars.UserLanguage='" + ctx.UserLanguagePref + "';" +
                        "flashvars.webserviceUrl='" + ODOWSettings.RoutingUrl + "';" +
                        "flashvars.permitWebserviceUrl='" + ODOWSettings.PermitUrl + "';" +
                        "flashvars.UserId='" + ctx.UserId + "';" +
                        "flashvars.OfficeId='" + ctx.OfficeId + "';" +
                        "flashvars.theme='" + ctx.UserThemePref + "';" +
                        "flashvars.MetricUnit='" + metric_unit + "'; ";
                    
                    // Tells the client to run the delete flow, and passes the raw action code
                    // along with it.
                    script += "flashvars.permitFunction='DELETEENVELOPE';flashvars.currentAction='"+ctx.CurrentAction+"';";
                                
                    script += "}";
                    // Passing true makes ASP.NET wrap the code in script tags itself. Only one
                    // branch runs, so the "passPermitInfo" key is registered at most once per
                    // request.
                    Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "passPermitInfo", script, true);
                    return;
                }
                else if (curr_action == "~ENVELOPE_INQUIRY")
                {
                    if (RoutingGenUtil.Settings.MetricUnit == "Y")
                    {
                        metric_unit = "Y";
                    }
                    else
                    {
                        metric_unit = "N";
                    }

                    string script = "function initialize(flashvars) {" +
                        "flashvars.UserLanguage='" + ctx.UserLanguagePref + "';" +
                        "flashvars.webserviceUrl='" + ODOWSettings.RoutingUrl + "';" +
                        "flashvars.permitWebserviceUrl='" + ODOWSettings.PermitUrl + "';" +
                        "flashvars.UserId='" + ctx.UserId + "';" +
                        "flashvars.OfficeId='" + ctx.OfficeId + "';" +
                        "flashvars.theme='" + ctx.UserThemePref + "';" +
                        "flashvars.MetricUnit='" + metric_unit + "'; ";

                    // Same settings as the delete branch, but this one selects the inquiry flow.
                    script += "flashvars.permitFunction='ENVELOPEINQUIRY';flashvars.currentAction='" + ctx.CurrentAction + "';";

                    script += "}";
                    Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "passPermitInfo", script, true);
                    return;
                }
            }
        }

        /// <summary>
        /// Runs no server-side code when the timeout button is clicked.
        /// </summary>
        protected void btnTimeOut_Click(object sender, EventArgs e)
        {

        }
    }
}
