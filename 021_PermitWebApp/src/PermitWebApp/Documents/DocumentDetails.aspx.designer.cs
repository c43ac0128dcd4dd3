namespace PermitWebApp.Documents
{
    public partial class DocumentDetails
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Panel MainPnl;
        protected global::System.Web.UI.WebControls.Panel PermitHdr;
        protected global::System.Web.UI.WebControls.Label LeftHdrLbl;
        protected global::System.Web.UI.WebControls.Label RightHdr;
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
        protected global::System.Web.UI.WebControls.Panel pnlDocsCollection;
        protected global::PermitWebApp.UserControl.UCDocumentCollection UCDocumentCollection1;
        protected global::System.Web.UI.WebControls.Button btnProceed;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
        protected global::System.Web.UI.WebControls.Button btnQuit;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdHelp;
        protected global::System.Web.UI.WebControls.Button btnHelp;
        protected global::System.Web.UI.WebControls.Panel pnlConfirm;
        protected global::System.Web.UI.WebControls.Panel pnlPermitHdrConfm;
        protected global::System.Web.UI.WebControls.Label lblLeftHdrConfm;
        protected global::System.Web.UI.WebControls.Label lblRightHdrConfm;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblAccNoConfm;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lblLegalNameConfm;
        protected global::System.Web.UI.WebControls.Label Label44;
        protected global::System.Web.UI.WebControls.Label lblConApplicationNo;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label lblCvorConfm;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label lblNcsNoConfm;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblExcemptuibCdConrm;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::PermitWebApp.UserControl.UCDocumentCollection UCDocumentCollection2;
        protected global::System.Web.UI.WebControls.Button btnProceedConfm;
        protected global::System.Web.UI.WebControls.Button brnBack;
        protected global::System.Web.UI.WebControls.CustomValidator ValidateAll;
    }
}
