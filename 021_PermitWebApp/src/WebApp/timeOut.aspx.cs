/*
 * Signs the user out of Forms Authentication whenever the time-out page loads. Pressing the login
 * button repeats the sign-out, clears and abandons the session, and then redirects to the entry
 * path with a token and an encrypted action value.
 */
using GenServiceLayer.Util;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GenUtil.Util;
using PermitGenUtil.Util;

namespace WebApp
{
    public class TimeOutPage : McsPublicPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected LinkButton LogInBtn;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // End the Forms-Authentication session.
            FormsAuthentication.SignOut();
        }

        protected void LogInBtn_Click(object sender, EventArgs e)
        {
            // End the Forms-Authentication session.
            FormsAuthentication.SignOut();
            // clear your session
            UtilSettings.ClearSession();
            // Abandon the current session.
            HttpContext.Current.Session.Abandon();

            // Both query values are URL-encoded so that reserved characters in them stay part of
            // the values, and the one-argument Response.Redirect ends the response after sending
            // the redirect.
            Response.Redirect(UtilSettings.EntPath
                + "?&token=" + HttpUtility.UrlEncode(ServiceUtil.getTokenId())
                + "&action=" + HttpUtility.UrlEncode(ServiceUtil.getCelticEncrypted("LOGIN")));
        }
    }
}
