namespace PermitWebApp.Supplement
{
    public partial class TransactionSearch
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Label lblHeaderTitle;
        protected global::System.Web.UI.WebControls.Panel pnlSearchRenewal;
        protected global::WebApp.UserControl.OverrideAuthenticator OverrideAuthenticator1;
        protected global::System.Web.UI.WebControls.Label lblAccountNo;
        protected global::System.Web.UI.WebControls.TextBox AccountnoTxt;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidatorCan;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender Filtercan;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.TextBox RegNameTxt;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txtPermitNbr;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox PermityearTxt;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidatorPermitYr;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender Filtereyear;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.DropDownList ddlPermitCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trExpirydate;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtExpiryFrom;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender ExpDateFltExt;
        protected global::AjaxControlToolkit.CalendarExtender ExpDatetxtExpiryFrom;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.TextBox txtExpiryTo;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::AjaxControlToolkit.CalendarExtender ExpDatetxtExpiryTo;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell lblApplicationNo;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell lblApplicationNoColon;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell txtApplicationNbrField;
        protected global::System.Web.UI.WebControls.TextBox txtApplicationNbr;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValApplicationNbr;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender txtApplicationNbr_FilteredTextBoxExtender;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trAmendmentOption;
        protected global::System.Web.UI.WebControls.Label lblDateChange;
        protected global::System.Web.UI.WebControls.CheckBox chkDateChange;
        protected global::System.Web.UI.WebControls.Label lblLoadDimensionChange;
        protected global::System.Web.UI.WebControls.CheckBox chkLoadDimensionChange;
        protected global::System.Web.UI.WebControls.Label lblRouteChange;
        protected global::System.Web.UI.WebControls.CheckBox chkRouteChange;
        protected global::System.Web.UI.HtmlControls.HtmlTable ButtonTable;
        protected global::System.Web.UI.WebControls.Button ProceedBtn;
        protected global::System.Web.UI.WebControls.Button RefreshBtn;
        protected global::System.Web.UI.WebControls.Button QuitBtn;
        protected global::System.Web.UI.WebControls.Button btnHelp;
        protected global::WebApp.UserControl.GridPager GridPager;
        protected global::System.Web.UI.WebControls.Panel pnlSearchGrid;
        protected global::System.Web.UI.WebControls.GridView SupplementGV;
    }
}
