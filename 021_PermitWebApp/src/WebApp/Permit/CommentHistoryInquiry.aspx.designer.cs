namespace WebApp.Permit
{
    public partial class CommentHistoryInquiry
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::WebApp.UserControl.CommentHistInq CommentHistInq1;

        protected global::System.Web.UI.WebControls.Button QuitBtn;
    }
}
