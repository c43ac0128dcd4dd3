namespace PermitWebApp.Reports {
    public partial class TransactionsRevenue {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Label lblHeaderTitle;
        protected global::System.Web.UI.WebControls.Panel pnlSearch;
        protected global::System.Web.UI.WebControls.Label lblAcctNo;
        protected global::System.Web.UI.WebControls.TextBox txtAcctNo;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender TxtBoxExt_txtAcctNo;
        protected global::System.Web.UI.WebControls.Label lblPermitType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPermitType;
        protected global::System.Web.UI.WebControls.Label lblIssuedLoc;
        protected global::System.Web.UI.WebControls.DropDownList ddlIssuedLocation;
        protected global::System.Web.UI.WebControls.Label lblPaymentStartDt;
        protected global::System.Web.UI.WebControls.TextBox txtPaymentStartDt;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender TxtBoxExt_txtPaymentStartDt;
        protected global::AjaxControlToolkit.CalendarExtender ClExtPaymentStartDt;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected global::System.Web.UI.WebControls.Label lblPaymentEndDt;
        protected global::System.Web.UI.WebControls.TextBox txtPaymentEndDt;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender TxtBoxExt_PaymentEndDt;
        protected global::AjaxControlToolkit.CalendarExtender ClExtPaymentEndDt;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected global::System.Web.UI.WebControls.Label lblRepSerPro;
        protected global::System.Web.UI.WebControls.DropDownList ddlReportingSrvsProvider;
        protected global::System.Web.UI.WebControls.Label lblElecDelType;
        protected global::System.Web.UI.WebControls.DropDownList ddlElecDelType;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spEmail;
        protected global::System.Web.UI.WebControls.Label EMailLbl;
        protected global::System.Web.UI.WebControls.TextBox EmailTxt;
        protected global::System.Web.UI.HtmlControls.HtmlTable ButtonTable;
        protected global::System.Web.UI.WebControls.Button ProceedBtn;
        protected global::System.Web.UI.WebControls.Button RefreshBtn;
        protected global::System.Web.UI.WebControls.Button QuitBtn;
        protected global::System.Web.UI.WebControls.Button btnHelp;
    }
}
