/*
 * Master page code that tracks the session through a hidden field. On the first load it sets up
 * the processing image and script literals, and on every load it registers a startup script that
 * wires help buttons to a popup. The hidden field must carry the session GUID it first received; a
 * mismatch ends the response with a script that sends the top window to the time-out URL.
 */
using GenServiceLayer.Util;
using GenUtil.Util;
using GenUtil.Util.OO;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RoutingWebApp
{
    public partial class RoutingMaster : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            /*This is control to track users session*/
            if (StringUtil.isEmpty(hfSessionUid.Value))
            {
                // The first render stores the GUID, so later posts can be compared against the
                // current session.
                hfSessionUid.Value = UtilSettings.SessionContext.SessionGUID;
            }
            else if (hfSessionUid.Value != UtilSettings.SessionContext.SessionGUID)
            {
                string sessionExpireUrl = UtilSettings.TimeOutUrl;
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Write("<script>top.location = '" + sessionExpireUrl + "';</script>");
                // Response.End stops the request, so nothing below runs for a mismatched session.
                HttpContext.Current.Response.End();
            }
          
           

            if (!Page.IsPostBack)
            {
                imgProcessing.Src = ODOWSettings.PermitUrl + "/OpenFiles/Images/progressrotate.gif";
                AppUtil.setJavaScriptAtBottomOfPage(ltPageBottom, "O/O");
                AppUtil.setJavaScriptReference(ltJSReference, "O/O");
            }

            // The popup is attached only when the page defines helpDic; the close image's ClientID
            // is embedded so the script targets the rendered element.
            String js = @" $(document).ready(function () {
                if (typeof helpDic !== 'undefined') {
                    $(""[helpbutton='helpbutton']"").helpPopup({ ToolTipDiv: 'pnlToolTipHelp', HelpContainer: 'pnlhelpContainer', HelpDictionary: helpDic, CloseButtonID: '" + btnToolTipHelpClose.ClientID + @"' });
                }
            });";

            // Registered on every request, postbacks included, under the key helpScript; the final
            // argument true makes the script manager add the script tags.
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "helpScript", js, true);
        }

    }
}
