/*
 * Shows the history of one comment in a popup window. On the first load it sets the page title and
 * makes Quit close the window in the browser. After every load, including postbacks, it reads the
 * comment number and an optional history timestamp from the query string, passes each through
 * ServiceUtil.getWelvidexDecrypted, and hands both to the CommentHistInq1 control to fill.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenServiceLayer.Util;
using WebApp.UserControl;
using AjaxControlToolkit;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitGenUtil.Util;
using GenServiceLayer.service;
using GenUtil.Dto;
using PermitUICOutbound.Service;

namespace WebApp.Permit
{
    public partial class CommentHistoryInquiry : GenUtil.Util.McsPageForPopUps
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.setPageTitle(Resources.Text.ttlCommentHistoryEnquiry);
                // Attaching the Client side event to the Quit Button
                QuitBtn.Attributes.Add("OnClick", "window.open('','_self','');window.close();return false;");
            }
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            int CommentNbr = Convert.ToInt32(ServiceUtil.getWelvidexDecrypted(Request.QueryString["commentNbr"]));
            DateTime CommentTimestamp = DateTime.MinValue;
            // When HistTS decrypts to null or an empty string, CommentTimestamp stays
            // DateTime.MinValue, and that value is what the history control receives.
            if (ServiceUtil.getWelvidexDecrypted(Request.QueryString["HistTS"]) != null && ServiceUtil.getWelvidexDecrypted(Request.QueryString["HistTS"]) != "")
            {
                CommentTimestamp = StringUtil.ConvertToDateTime(ServiceUtil.getWelvidexDecrypted(Request.QueryString["HistTS"]));
            }
            // This runs in LoadComplete, after Page_Load, so the control is refilled from the
            // query string on every request, not only on the first.
            CommentHistInq1.FillCommentHistDetail(CommentNbr, CommentTimestamp);
        }
    }
}
