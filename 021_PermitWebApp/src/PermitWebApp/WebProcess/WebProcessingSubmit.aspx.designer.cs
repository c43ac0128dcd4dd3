namespace PermitWebApp.WebProcess
{
    public partial class WebProcessingSubmit
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;

        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator;

        protected global::System.Web.UI.WebControls.Label lblHeader;

        protected global::System.Web.UI.WebControls.Label lblHeaderTitle;

        protected global::System.Web.UI.WebControls.Label lblAccountNo;

        protected global::System.Web.UI.WebControls.TextBox TxtAccountNo;

        protected global::System.Web.UI.WebControls.RangeValidator RangeValidatorCan;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender Filtercan;

        protected global::System.Web.UI.WebControls.Label lblAppNbr;

        protected global::System.Web.UI.WebControls.TextBox txtAppNo;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtend1;

        protected global::System.Web.UI.WebControls.Label lblPermitYear;

        protected global::System.Web.UI.WebControls.TextBox TxtPermityear;

        protected global::System.Web.UI.WebControls.RangeValidator RangeValidatorPermitYr;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender Filtereyear;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.DropDownList ddlPermitCode;

        protected global::System.Web.UI.WebControls.Label lblTransactionNo;

        protected global::System.Web.UI.WebControls.Label lblTranNoCol;

        protected global::System.Web.UI.WebControls.TextBox txtTransactionNo;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender txtTransactionNo_FilteredTextBoxExtender;

        protected global::System.Web.UI.WebControls.Label lblOfficeID;

        protected global::System.Web.UI.WebControls.Label lblSrvcLocCol;

        protected global::System.Web.UI.WebControls.DropDownList ddlOfficeID;

        protected global::System.Web.UI.WebControls.Label lblPriority;

        protected global::System.Web.UI.WebControls.Label lblPriorityCol;

        protected global::System.Web.UI.WebControls.DropDownList ddlPriority;

        protected global::System.Web.UI.WebControls.Label lblStatus;

        protected global::System.Web.UI.WebControls.Label lblStatusCol;

        protected global::System.Web.UI.WebControls.DropDownList ddlWPStatus;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow trFileUpload;

        protected global::System.Web.UI.WebControls.Label CommentAstLbl;

        protected global::System.Web.UI.WebControls.Label Enterfilelbl;

        protected global::System.Web.UI.WebControls.FileUpload FileUploadjpg;

        protected global::System.Web.UI.WebControls.Button btnUpload;

        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;

        protected global::System.Web.UI.WebControls.GridView gvDocuments;

        protected global::System.Web.UI.WebControls.GridView gvReqDocuments;

        protected global::System.Web.UI.WebControls.Panel pnlComment;

        protected global::WebApp.UserControl.CommentView CommentView1;

        protected global::System.Web.UI.HtmlControls.HtmlTable ButtonTable;

        protected global::System.Web.UI.WebControls.Button ProceedBtn;

        protected global::System.Web.UI.WebControls.Button btnViewList;

        protected global::System.Web.UI.WebControls.Button RefreshBtn;

        protected global::System.Web.UI.WebControls.Button QuitBtn;

        protected global::System.Web.UI.WebControls.Button btnBack;

        protected global::System.Web.UI.WebControls.Button btnHelp;

        protected global::System.Web.UI.WebControls.Panel viewListPnl;

        protected global::WebApp.UserControl.GridPager GridPager1;

        protected global::System.Web.UI.WebControls.GridView gvWebSubmit;

        protected global::System.Web.UI.WebControls.HiddenField hdfWarning;

        protected global::System.Web.UI.WebControls.Image btnToolTipHelpClose;
    }
}
