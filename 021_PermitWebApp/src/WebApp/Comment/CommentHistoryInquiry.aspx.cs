/*
 * Popup page that shows one comment's history. The first load sets the title, a client-side Quit
 * button and script references. Every LoadComplete decrypts the query-string values and hands them
 * to the CommentHistInq1 control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util;
using GenServiceLayer.Util;

namespace WebApp.Comment
{
    public partial class CommentHistoryInquiry: GenUtil.Util.McsPageForPopUps
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                setPageTitle(Resources.Text.ttlCommentHistoryEnquiry);
                // Returning false cancels the button's postback, so Quit only closes the window on
                // the client.
                QuitBtn.Attributes.Add("OnClick", "window.open('','_self','');window.close();return false;");
                AppUtil.setJavaScriptReference(this.ltJSReference, "O/O");
            }
            
        }
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            int CommentHistNbr = Convert.ToInt32(ServiceUtil.getCelticDecrypted(Request.QueryString["commentNbr"]));
            DateTime histTimestamp = DateTime.MinValue;
            // When HistTS is absent or decrypts to empty, the timestamp stays DateTime.MinValue
            // and FillCommentHistDetail receives that value.
            if(ServiceUtil.getCelticDecrypted(Request.QueryString["HistTS"]) != null && ServiceUtil.getCelticDecrypted(Request.QueryString["HistTS"]) != "")
            {
                histTimestamp = StringUtil.ConvertToDateTime(ServiceUtil.getCelticDecrypted(Request.QueryString["HistTS"]));
            }
            CommentHistInq1.FillCommentHistDetail(CommentHistNbr, histTimestamp);
        }
    }
}
