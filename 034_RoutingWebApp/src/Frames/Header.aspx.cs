/*
 * Builds the application header frame. Its captions are set only on the first load, while the
 * title, office details, business date and visibility rules are applied on every request. The
 * office name comes from a location lookup by office id. For users who are not internal, the
 * office, business-day and internal-link controls are hidden. Clicking the DMS link registers a
 * script that opens a prepared URL in a new full-screen window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using GenServiceLayer.service;
using GenServiceLayer.Util;

namespace RoutingWebApp.Frames
{
    public partial class Header : McsPublicPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // sets javascript reference
                AppUtil.setJavaScriptReference(ltJSReference, "O/O");
                // sets user message
                LoginLbl.Text = Resources.Text.lblWelcome + " ";
                // Gives the business-day caption its own leading comma, so it reads as a
                // continuation of the welcome line.
                lblnm.Text = ", " + Resources.Text.BusinessDay + ": ";
                lbtnCSET.Text = Resources.Text.lblCSET;
                lbtnDMS.Text = Resources.Text.lblDMS;
                lblCITS.Text = Resources.Text.lblCITS;
            }

            // get  application name instance
            ConfigManager configManager = new ConfigManager(ConfigManager.AppLevel.APP, ConfigPropertiesKeys.CONFIG_FILE_NAME);

            // get application version
            String application_version = ApplicationVersion.getApplicationVersion();

            // sets global header labels
            CelticHeader.Text = UtilSettings.CelticHeader + " - O/O - " + application_version;

            SessionContext ctx = UtilSettings.SessionContext;

            // The lookup can return null, and the office name below then falls back to an empty
            // string.
            CdLocationDto dto = GenServiceFactory.getCdLocationService().getCdLocationDto(ctx.getOfficeId());

            // sets user info into header
            lblOfficeId.Text = "  " + ctx.getOfficeId();
            lblOfficeName.Text = dto != null ? StringUtil.trimToEmpty(dto.LocName) : "";


            // DateTime.MinValue means no business date is set; the date label stays unfilled in
            // that case.
            if (ctx.BusinessDate != DateTime.MinValue)
            {
                // This can be overridden later in the method, because the non-internal block below
                // hides lblnm again. That block therefore has to stay after this one.
                lblnm.Visible = true;
                lblBussDay.Text = StringUtil.DateToString(ctx.BusinessDate);
            }

            if (!ctx.IsFavOpen)
            {
                // Runs the client-side maximize function on the header's own window when the
                // favourites flag is off. The empty key means only one such block per page type.
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "", "<script type='text/javascript'>maximize(self,false);</script>");
            }

            // The link opens its configured URL client-side through openInPopup rather than
            // posting back.
            lbtnCSET.OnClientClick = "javascript: openInPopup('" + IrpSettings.CSETUrl + "');";

            AppUtil.setLangAttribute(html);

            // Hides the office id and name, business date, DMS, CSET and CITS links, and their
            // separator labels.
            if (!ctx.IsInternal)
            {
                lbtnDMS.Visible = false;
                lbtnCSET.Visible = false;
                Label7.Visible = false;
                lblCITS.Visible = false;
                lblOfficeId.Visible = false;
                lblOfficeName.Visible = false;
                lblnm.Visible = false;
                lblBussDay.Visible = false;
                Label6.Visible = false;
                Label4.Visible = false;
                Label5.Visible = false;
                Label3.Visible = false;
            }

        }

        protected void lbtnDMS_Click(object sender, EventArgs e)
        {
            SessionContext ctx = UtilSettings.SessionContext;

            // Builds the DMS URL with encrypted, URL-encoded user id, password, start and end
            // times and a token, plus a base64 location id. The time window is centred on now:
            // with RequestTimeOut 300, start is now minus 300 s and end is now plus 300 s, each
            // formatted ddMMyyyyHHmmss.
            string dmsStartupURL = UtilSettings.DMSUrl +
                                    "?fromWeb=Y&uId=" +                     // user id
                                    HttpContext.Current.Server.UrlEncode(ServiceUtil.getCelticEncrypted(ctx.UserId)) +
                                    "&pId=" +                               // password
                                    HttpContext.Current.Server.UrlEncode(ServiceUtil.getCelticEncrypted(ctx.UserPass)) +
                                    "&startTime=" +                         // time stamp (start)
                                    HttpContext.Current.Server.UrlEncode(ServiceUtil.getCelticEncrypted(AppUtil.getCanadianTime().AddSeconds(UtilSettings.RequestTimeOut * -1).ToString("ddMMyyyyHHmmss"))) +
                                    "&endTime=" +                           // time stamp (end)
                                    HttpContext.Current.Server.UrlEncode(ServiceUtil.getCelticEncrypted(AppUtil.getCanadianTime().AddSeconds(UtilSettings.RequestTimeOut).ToString("ddMMyyyyHHmmss"))) +
                                    "&tokenId=" +
                                    HttpContext.Current.Server.UrlEncode(ServiceUtil.getTokenId()) +
                                    "&userLocationId=" +                    // user office id
                                    new Base64Encoder().getEncoded(UtilSettings.SessionContext.LocId.ToString());
            // Waits 500 ms, then opens the URL in a new window sized to the screen's available
            // area and focuses it.
            string js = "setTimeout(function(){window.open('" + dmsStartupURL + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";

            // ScriptManager's startup registration lets the script also run after a partial
            // (async) postback.
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "DMSScript", js, true);
        }

    }
}
