/*
 * Top frame showing a welcome line, the application version, the office and business day, and
 * links to CSET and DMS. Page_Load sets the static captions only on the first request, but
 * rebuilds the title, version text, office lookup and CSET link script on every request. Sessions
 * that are not internal get the office, business-day, DMS and CITS elements hidden. The DMS click
 * builds an encrypted, time-bounded URL and opens it in a new window through startup script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using GenServiceLayer.service;
using GenServiceLayer.Util;

namespace WebApp.Frames
{
    public partial class Header : GenUtil.Util.McsPublicPage
    {
	 private AppLogger logger = new AppLogger(typeof(Header));
	 protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                AppUtil.setJavaScriptReference(this.ltJSReference, "O/O");
                LoginLbl.Text = Resources.Text.lblWelcome + " ";
                this.lblnm.Text = ", " + Resources.Text.BusinessDay +": ";
                this.lbtnCSET.Text = Resources.Text.lblCSET;
                this.lbtnDMS.Text = Resources.Text.lblDMS;
                this.lblCITS.Text = Resources.Text.lblCITS;
            }
            setPageTitle(Resources.Text.ttlHeader);

            ConfigManager oACM = new ConfigManager(ConfigManager.AppLevel.eApplication, ConfigPropertiesKeys.CONFIG_FILE_NAME);
            string appversion = ApplicationVersion.getApplicationVersion();
            CelticHeader.Text = UtilSettings.CelticHeader + " - O/O - " + appversion;
            
            SessionContext oSessionContext = UtilSettings.SessionContext;

            CdLocationDto dto = GenServiceLayer.service.GenServiceFactory.getCdLocationService().getCdLocationDto(oSessionContext.getOfficeId());
            lblOfficeId.Text = "  " + oSessionContext.getOfficeId();
            // A missing location record shows an empty office name instead of reading dto.LocName.
            lblOfficeName.Text = dto != null ? StringUtil.trimToEmpty(dto.LocName) : "";

            // DateTime.MinValue means no business date is set, so lblnm is only made visible when
            // a real date exists.
            if (oSessionContext.BusinessDate != DateTime.MinValue)
            {
                this.lblnm.Visible = true;
                this.lblBussDay.Text = StringUtil.DateToString(oSessionContext.BusinessDate);
            }

            if (!oSessionContext.IsFavOpen)
            {
                Page.ClientScript.RegisterClientScriptBlock(base.GetType(), "", "<script type='text/javascript'>maximize(self,false);</script>");
            }
            lbtnCSET.OnClientClick = "javascript: openInPopup('" + IrpSettings.CSETUrl + "');";
	     AppUtil.setLangAttribute(html);
            // This runs after the business-date block, so for non-internal sessions the hiding
            // wins even when a business date made lblnm visible.
            if(!oSessionContext.IsInternal)
            {
                this.lbtnDMS.Visible = false;
                this.Label7.Visible = false;
			 this.lblCITS.Visible = false;
			 this.lblOfficeId.Visible = false;
			 this.lblOfficeName.Visible = false;
			 this.lblnm.Visible = false;
			 this.lblBussDay.Visible = false;
			 this.Label6.Visible = false;
                this.Label4.Visible = false;
                this.Label5.Visible = false;
                this.Label3.Visible = false;
            }



        }

        protected void lbtnDMS_Click(object sender, EventArgs e)
        {
            SessionContext oSessionContext = UtilSettings.SessionContext;

            // startTime and endTime bracket the current Canadian time by RequestTimeOut seconds
            // each way. With 300 and a current time of 14:00:00, they become 13:55:00 and
            // 14:05:00. Each is formatted as 14 digits (ddMMyyyyHHmmss), then encrypted and
            // URL-encoded, while the location id is only Base64-encoded.
            string url = UtilSettings.DMSUrl + "?fromWeb=Y&uId=" +
                         Server.UrlEncode(ServiceUtil.getCelticEncrypted(oSessionContext.UserId.ToUpper().Trim())) +
                         "&startTime=" +
                         Server.UrlEncode(ServiceUtil.getCelticEncrypted(
                             AppUtil.getCanadianTime().AddSeconds(UtilSettings.RequestTimeOut * -1)
                             .ToString("ddMMyyyyHHmmss"))) +
                         "&endTime=" +
                         Server.UrlEncode(ServiceUtil.getCelticEncrypted(AppUtil.getCanadianTime()
                             .AddSeconds(UtilSettings.RequestTimeOut)
                             .ToString("ddMMyyyyHHmmss"))) + 
                             "&tokenId=" + Server.UrlEncode(ServiceUtil.getTokenId()) +
                         "&userLocationId=" + new Base64Encoder().getEncoded(UtilSettings.SessionContext.LocId.ToString());



            // window.open runs 500 ms after the script executes, sizing the new window to the
            // screen's available area and focusing it.
            string script = "setTimeout(function(){window.open('" + url + "','_blank','height='+ window.screen.availHeight +',width='+ window.screen.availWidth +',scrollbars=yes,status=yes,left=0,top=0, toolbar=no,menubar=no,location=center,resizable=yes').focus();},500);";
            // ScriptManager.RegisterStartupScript lets the script run after a partial postback as
            // well as a full one.
            System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "DMSScript", script, true);
        }
    }
}
