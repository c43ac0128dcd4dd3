namespace WebApp.Comment
{
    public partial class CommentHistoryInquiry
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl html1;
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal ltJSReference;
        protected global::System.Web.UI.WebControls.Label hdrCommentHistInq;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::WebApp.UserControl.CommentHistInq CommentHistInq1;
        protected global::System.Web.UI.WebControls.Button QuitBtn;
    }
}
