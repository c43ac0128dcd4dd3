namespace PermitWebApp.Reports
{
    public partial class DailyProductionRevenueSearch
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Label lblHeaderTitle;
        protected global::System.Web.UI.WebControls.Panel pnlSearchRenewal;
        protected global::System.Web.UI.WebControls.Label lblRegion;
        protected global::System.Web.UI.WebControls.DropDownList ddlRegion;
        protected global::System.Web.UI.WebControls.Label lblOfficeId;
        protected global::System.Web.UI.WebControls.DropDownList ddlOfficeID;
        protected global::System.Web.UI.WebControls.Label lblIssuer;
        protected global::System.Web.UI.WebControls.TextBox txtIssuer;
        protected global::System.Web.UI.WebControls.Label lblPaymentDT;
        protected global::System.Web.UI.WebControls.TextBox txtpaymentDate;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender ExpDateFltExt;
        protected global::AjaxControlToolkit.CalendarExtender ClPaymentDT;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected global::System.Web.UI.WebControls.Label lblElecDelType;
        protected global::System.Web.UI.WebControls.DropDownList ddlElecDelType;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnEmail;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell lblColonEmail;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.HtmlControls.HtmlTable ButtonTable;
        protected global::System.Web.UI.WebControls.Button ProceedBtn;
        protected global::System.Web.UI.WebControls.Button RefreshBtn;
        protected global::System.Web.UI.WebControls.Button QuitBtn;
        protected global::System.Web.UI.WebControls.Button btnHelp;
    }
}
