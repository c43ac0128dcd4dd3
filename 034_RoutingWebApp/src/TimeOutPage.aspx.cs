/*
 * Time-out page whose login button signs the user out, clears and abandons the session, then
 * redirects to the entry path with an encoded token and the encrypted LOGIN action.
 */
using System;
using System.Web;

namespace RoutingWebApp
{
    public partial class TimeOutPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
         
        }
        protected void LogInBtn_Click(object sender, EventArgs e)
        {
            
        System.Web.Security.FormsAuthentication.SignOut();
            // These steps run before the redirect, because Response.Redirect ends the request by
            // default.
            GenUtil.Util.UtilSettings.ClearSession();

            // Flush all session variables for the user
            System.Web.HttpContext.Current.Session.Abandon();
            Response.Redirect(GenUtil.Util.UtilSettings.EntPath + "?&token=" + HttpUtility.UrlEncode(GenServiceLayer.Util.ServiceUtil.getTokenId()) + "&action=" +
                     HttpUtility.UrlEncode(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("LOGIN")));

    }
}
}
