using GenServiceLayer.Util;
using GenUtil.Util;
using System;

namespace PermitWebApp
{
    /// <summary>
    /// The permit site's entry from the other applications (UtilSettings.PermitPath, ODOWSettings.PermitUrl +
    /// "/ODOWEnterprise.aspx"): takes the session they saved under MCSToken, as RoutingMain does for routing,
    /// and goes on to the function it carries (a menu pick's item), or to the permit home.
    /// </summary>
    public partial class ODOWEnterprise : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // 004 hands on with the token once; a user already in the permit site comes back without one.
            if (Request.QueryString["MCSToken"] != null)
            {
                ServiceUtil.ValidateCommunicationString();
                // 004's session carries the user's id, not his name, which the permit services record (the work
                // queue's notification), nor his type, which 004's cart reads (add to cart): taken from his user record.
                GenUtil.Dto.Enterprise.MvUserDto user = GenServiceLayer.service.GenServiceFactory.getMvUserService().getMvUserDto(UtilSettings.SessionContext.UserId);
                if (user != null) { UtilSettings.SessionContext.UserName = user.UserName; UtilSettings.SessionContext.UserType = user.UserType; }
                // A menu pick (035 redirectToOtherApplicationFunction) names its item in the url handed on with the token
                // (.../PVMenu/ProcessRequest/PROCESS_REQUEST?item=...), as 019's arrival reads it; the saved session's
                // IrpFunction is set by 004 only after the token is written (the pick before). The url is not URL-encoded.
                string url = Request.QueryString["url"];
                if (url != null)
                {
                    string target = ServiceUtil.getCelticDecrypted(new Base64Decoder().GetDecoded(url.Replace(" ", "+")));
                    string item = target.Contains("?") ? System.Web.HttpUtility.ParseQueryString(target.Substring(target.IndexOf('?') + 1))["item"] : null;
                    if (item != null) UtilSettings.SessionContext.IrpFunction = item;
                }
            }
            UtilSettings.SessionContext.ApplicationType = "O/O";
            // Only a hand-on names a function (as RoutingMain goes to one only with the hand-off): a user already in the permit
            // site who picks it again on 004 (sent without a token) comes to its home, not to the function handed on before.
            if (Request.QueryString["MCSToken"] != null && StringUtil.isNotBlank(UtilSettings.SessionContext.IrpFunction))
            {
                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted(UtilSettings.SessionContext.IrpFunction), false);
            }
            Response.Redirect("~/ODOW_Default.aspx");
        }
    }
}
