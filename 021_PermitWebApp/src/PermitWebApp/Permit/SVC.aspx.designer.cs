namespace PermitWebApp.Permit
{
    public partial class SVC
    {
        protected global::WebApp.UserControl.ODOWTransactTab TransactTabMenu;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;
        protected global::System.Web.UI.WebControls.Panel MainPnl;
        protected global::WebApp.UserControl.OverrideAuthenticator OverrideAuthenticator1;
        protected global::System.Web.UI.WebControls.Panel PermitHdr;
        protected global::System.Web.UI.WebControls.Label LeftHdrLbl;
        protected global::System.Web.UI.WebControls.Label RightHdr;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;
        protected global::System.Web.UI.WebControls.Panel ClientPnl;
        protected global::System.Web.UI.WebControls.Label lblOOAccountNo;
        protected global::System.Web.UI.WebControls.TextBox txtAccNo;
        protected global::System.Web.UI.WebControls.Label lblLegalName;
        protected global::System.Web.UI.WebControls.TextBox txtLegalName;
        protected global::System.Web.UI.WebControls.Label Label31;
        protected global::System.Web.UI.WebControls.TextBox txtApplicationNo;
        protected global::System.Web.UI.WebControls.Label lblCVOR;
        protected global::System.Web.UI.WebControls.TextBox txtCvor;
        protected global::System.Web.UI.WebControls.Label lblNscNumber;
        protected global::System.Web.UI.WebControls.TextBox txtNcsNo;
        protected global::System.Web.UI.WebControls.Label lblExcemptionCode;
        protected global::System.Web.UI.WebControls.TextBox txtExcemptionCd;
        protected global::System.Web.UI.WebControls.Panel Panel4;
        protected global::System.Web.UI.WebControls.Panel Panel5;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Panel Panel6;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.TextBox txtTransactionType;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.TextBox txtPermitNbr;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::System.Web.UI.WebControls.Label hdrSVC;
        protected global::System.Web.UI.WebControls.Panel pnldetails;
        protected global::System.Web.UI.WebControls.Label lblStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtStartDate;
        protected global::System.Web.UI.WebControls.Label lblEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::PermitWebApp.UserControl.UCSpecialFieldView UCSpecialFieldViewEditSVC;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblAuthMvt;
        protected global::System.Web.UI.WebControls.Label lblAuthMvtE;
        protected global::System.Web.UI.WebControls.TextBox txtAuthMvtE;
        protected global::System.Web.UI.WebControls.HiddenField hfAuthMvtE;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trAuthMvtF;
        protected global::System.Web.UI.WebControls.Label lblAuthMvtF;
        protected global::System.Web.UI.WebControls.TextBox txtAuthMvtF;
        protected global::System.Web.UI.WebControls.HiddenField hfAuthMvtF;
        protected global::System.Web.UI.WebControls.Panel pnlComment;
        protected global::WebApp.UserControl.CommentView CommentView1;
        protected global::System.Web.UI.WebControls.Button ProceedBtn;
        protected global::System.Web.UI.WebControls.Button RefreshBtn;
        protected global::System.Web.UI.WebControls.Button QuitBtn;
        protected global::AjaxControlToolkit.ConfirmButtonExtender btnQuit_ConfirmButtonExtender;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::AjaxControlToolkit.ConfirmButtonExtender btnCancel_ConfirmButtonExtender;
        protected global::System.Web.UI.WebControls.Button HelpBtn;
        protected global::System.Web.UI.WebControls.Panel pnlConfirm;
        protected global::PermitWebApp.UserControl.UCSVCView UCSVCView1;
        protected global::System.Web.UI.WebControls.Button btnProceedConfm;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected global::System.Web.UI.WebControls.CustomValidator CustValSVCDetails;
    }
}
