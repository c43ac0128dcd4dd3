namespace PermitWebApp.Report
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Label lblHeaderTitle;
        protected global::System.Web.UI.WebControls.Panel pnlReportSearch;
        protected global::System.Web.UI.WebControls.Label lblFromTravelDate;
        protected global::System.Web.UI.WebControls.TextBox txtFromTravelDate;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender TxtBoxExt_txtFromTravelDate;
        protected global::System.Web.UI.WebControls.Label lblToTravelDate;
        protected global::System.Web.UI.WebControls.TextBox txtToTravelDate;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender TxtBoxExt_txtToTravelDate;
        protected global::System.Web.UI.WebControls.Label lblLegalName;
        protected global::System.Web.UI.WebControls.TextBox txtLegalName;
        protected global::System.Web.UI.WebControls.Label lblOrigin;
        protected global::System.Web.UI.WebControls.TextBox txtOrigin;
        protected global::System.Web.UI.WebControls.Label lblDestination;
        protected global::System.Web.UI.WebControls.TextBox txtDestination;
        protected global::System.Web.UI.WebControls.Label lblEscortCategory;
        protected global::System.Web.UI.WebControls.DropDownList ddlEscortCategory;
        protected global::System.Web.UI.WebControls.Label lblElecDevType;
        protected global::System.Web.UI.WebControls.DropDownList ddlElecDevType;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SpnEmail;
        protected global::System.Web.UI.WebControls.Label EMailLbl;
        protected global::System.Web.UI.WebControls.Label lblColon;
        protected global::System.Web.UI.WebControls.TextBox EmailTxt;
        protected global::System.Web.UI.HtmlControls.HtmlTable ButtonTable;
        protected global::System.Web.UI.WebControls.Button ProceedBtn;
        protected global::System.Web.UI.WebControls.Button RefreshBtn;
        protected global::System.Web.UI.WebControls.Button QuitBtn;
        protected global::System.Web.UI.WebControls.Button HelpBtn;
    }
}
