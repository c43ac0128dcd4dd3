/*
 * Writes a script block that defines a JavaScript variable named url, holding the page to go to
 * next. The target comes from two sources. One is a posted communicationString, validated into a
 * session context whose IrpFunction the routing controller maps to a page. The other is the
 * decrypted Show query value.
 */
using GenServiceLayer.Util;
using GenUtil.Util;
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RoutingWebApp
{
    public partial class RoutingMain : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<script type=\"text/javascript\">");
            String pageURL = string.Empty;
            string value = ServiceUtil.getCelticDecrypted(Request.QueryString["Show"]);
            Base64Decoder base64Decoder = new Base64Decoder();
            // A posted communicationString starts the session; an empty user id ends the response
            // with a plain message and no script.
            if (Request.Form["communicationString"] != null)
            {
                SessionContext sessionContext = ServiceUtil.ValidateCommunicationString();
                if (StringUtil.isEmpty(sessionContext.UserId))
                {
                    Response.Write("User id not found.");
                    return;
                }
                // ApplicationType is set to ROUTING on the shared session context before the
                // IrpFunction lookup; a blank IrpFunction leaves the URL empty.
                UtilSettings.SessionContext.ApplicationType = "ROUTING";
                if (StringUtil.isNotBlank(UtilSettings.SessionContext.IrpFunction))
                {
                    pageURL = PageControllerForAutomatedRouting.redirectToPage(ServiceUtil.getCelticEncrypted(UtilSettings.SessionContext.IrpFunction), false, true);
                }

            }
            // App-relative paths lose their ~/ prefix, so ~/Page.aspx becomes Page.aspx.
            if (pageURL.StartsWith("~/"))
            {
                pageURL = pageURL.Replace("~/", string.Empty);
            }
            // Show is checked after the communication string, so M, T or PC replaces any URL found
            // above; any other value keeps it.
            if (value == "M")
            {
                pageURL = "ODOW_Default.aspx";
            }
            else if (value == "T") ////Track the session 
            {
                pageURL = "TimeOutPage.aspx";

            }
            else if (value == "PC")
            {
                // The action and RedirectRoute query values are URL-encoded before they are passed
                // on to PageController.aspx.
                pageURL = "PageController.aspx?action=" + HttpUtility.UrlEncode(Request.QueryString["action"]) + "&RedirectRoute=" + HttpUtility.UrlEncode(Request.QueryString["RedirectRoute"]);
            }
            sb.Append("var url = '" + pageURL + "';");
            sb.Append("</script>");
            Literal1.Text = sb.ToString();
        }
    }
}
