/*
 * Passes the decrypted AxlesinGrid query value to client script. On first load it stores the value
 * in a hidden field and registers an initialize() function that sets flashvars.AxlesinGrid and
 * flashvars.UserLanguage, the latter from the session's upper-cased language preference.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GenUtil.Util;
using GenServiceLayer.Util;

namespace WebApp.Flex
{
    public partial class VehicleDrawing : System.Web.UI.Page
    {
               protected void Page_Load(object sender, EventArgs e)
        {
            String sAxlesinGrid = ServiceUtil.getCelticDecrypted(Request.QueryString["AxlesinGrid"]);
            if (!this.Page.IsPostBack)
            {
                if (sAxlesinGrid != "")
                {
                    filePathHid.Value = sAxlesinGrid;
                    SessionContext oSessionContext = UtilSettings.SessionContext;
                    // JavaScriptStringEncode escapes quotes and backslashes so both values stay
                    // inside their single-quoted JavaScript literals.
                    string script = "  function initialize() {flashvars.AxlesinGrid='" + HttpUtility.JavaScriptStringEncode(sAxlesinGrid) + "'; flashvars.UserLanguage='" + HttpUtility.JavaScriptStringEncode(oSessionContext.UserLanguagePref.ToUpper())+ "'; }";
                    this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "passReportInfo", script, true);
                }

            }
        }
    }
}
