namespace WebApp.UserControl
{
    public partial class CommentView
    {
        protected global::System.Web.UI.UpdatePanel updatePnlCommentView;
        protected global::System.Web.UI.WebControls.Panel pnlMainCommentView;
        protected global::System.Web.UI.WebControls.GridView grdComment;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected global::System.Web.UI.WebControls.Panel searchPnl;
        protected global::System.Web.UI.WebControls.Label CommentAstLbl;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl colComment;
        protected global::System.Web.UI.WebControls.TextBox commentTxt;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img3;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trAccessLevel;
        protected global::System.Web.UI.WebControls.Label lblAccessLevel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl colAccessLevel;
        protected global::System.Web.UI.WebControls.DropDownList ddlAccessLevel;
        protected global::System.Web.UI.WebControls.CheckBox deleteChk;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl colCommentType;
        protected global::System.Web.UI.WebControls.DropDownList commentTypeDDL;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden historyTSHidden;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden isInquiry;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden validationgroup;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden commentTypeHid;
        protected global::System.Web.UI.WebControls.Button addUpdateCommentBtn;
        protected global::System.Web.UI.WebControls.Button refreshCommentBtn;
    }
}
