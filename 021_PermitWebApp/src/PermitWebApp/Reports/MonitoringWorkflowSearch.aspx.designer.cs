namespace PermitWebApp.Reports
{
    public partial class MonitoringWorkflowSearch
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Label lblHeaderTitle;
        protected global::System.Web.UI.WebControls.Panel pnlSearchRenewal;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell lblIssueLoc;
        protected global::System.Web.UI.WebControls.Label lblIssuedLoc;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell IssuerSrvcLoc;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList ddlIssuedLocation;
        protected global::System.Web.UI.WebControls.Label lblPermitType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPermitType;
        protected global::System.Web.UI.WebControls.Label lblPrimaryAssignedWG;
        protected global::System.Web.UI.WebControls.DropDownList ddlAssignWorkGroup;
        protected global::System.Web.UI.WebControls.Label lblAssignUser;
        protected global::System.Web.UI.WebControls.DropDownList ddlAssignedUser;
        protected global::System.Web.UI.WebControls.Label lblReportType;
        protected global::System.Web.UI.WebControls.DropDownList ddlReportType;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell LastUpdatedDateLbl;
        protected global::System.Web.UI.WebControls.Label lblLastUpdatedDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell LastUpdatedDateCol;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell LastUpdatedDateDate;
        protected global::System.Web.UI.WebControls.TextBox txtLastUpdatedDate;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender4;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender3;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender5;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow IssueDateSection;
        protected global::System.Web.UI.WebControls.Label lblIssuedFromDT;
        protected global::System.Web.UI.WebControls.TextBox txtIssuedFromDT;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender ExpDateFltExt;
        protected global::AjaxControlToolkit.CalendarExtender ClExtIssuedFromDT;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected global::System.Web.UI.WebControls.Label lblIssuedToDate;
        protected global::System.Web.UI.WebControls.TextBox txtIssuedToDate;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::AjaxControlToolkit.CalendarExtender ExpDatetxtExpiryTo;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow PaymentDateSection;
        protected global::System.Web.UI.WebControls.Label lblPaymentStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtPaymentStartDate;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender2;
        protected global::System.Web.UI.WebControls.Label lblPaymentEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtPaymentEndDate;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender3;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender4;
        protected global::System.Web.UI.WebControls.Label lblElecDelType;
        protected global::System.Web.UI.WebControls.DropDownList ddlElecDelType;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell spEmail;
        protected global::System.Web.UI.WebControls.Label EMailLbl;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell spEmailCol;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell spEmailtxt;
        protected global::System.Web.UI.WebControls.TextBox EmailTxt;
        protected global::System.Web.UI.HtmlControls.HtmlTable ButtonTable;
        protected global::System.Web.UI.WebControls.Button ProceedBtn;
        protected global::System.Web.UI.WebControls.Button RefreshBtn;
        protected global::System.Web.UI.WebControls.Button QuitBtn;
        protected global::System.Web.UI.WebControls.Button HelpBtn;
    }
}
