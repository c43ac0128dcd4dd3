namespace WebApp.Reprint
{

    public partial class ReprintPermit
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;

        protected global::System.Web.UI.WebControls.Panel pnlReprint;

        protected global::System.Web.UI.WebControls.Panel pnlReprintHeader;

        protected global::System.Web.UI.WebControls.Label lblhdrReprint;

        protected global::System.Web.UI.WebControls.Label lblRightHeader;

        protected global::System.Web.UI.WebControls.Panel pnlReprintBody;

        protected global::System.Web.UI.WebControls.Label lblAccountNo;

        protected global::System.Web.UI.WebControls.TextBox txtAccountNbr;

        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;

        protected global::System.Web.UI.WebControls.Label lblLegalName;

        protected global::System.Web.UI.WebControls.TextBox txtLegalName;

        protected global::System.Web.UI.WebControls.Label lblPermitNo;

        protected global::System.Web.UI.WebControls.TextBox txtPermitNo;

        protected global::System.Web.UI.WebControls.Label lblPermitYear;

        protected global::System.Web.UI.WebControls.TextBox txtPermitYear;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtendertxtPermitYear;

        protected global::System.Web.UI.WebControls.Label lblPermitVCEType;

        protected global::System.Web.UI.WebControls.DropDownList ddlPermitVCEType;

        protected global::System.Web.UI.WebControls.CheckBox chkOriginal;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow trIssueDt;

        protected global::System.Web.UI.WebControls.Label lblIssueDt;

        protected global::System.Web.UI.WebControls.TextBox txtIssueDt;

        protected global::AjaxControlToolkit.CalendarExtender txtIssueDt_CalendarExtender;

        protected global::AjaxControlToolkit.TextBoxWatermarkExtender txtIssueDt_TextBoxWatermarkExtender;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender txtIssueDt_FilteredTextBoxExtender;

        protected global::System.Web.UI.WebControls.Label lblElecDevType;

        protected global::System.Web.UI.WebControls.DropDownList ddlElecDevType;

        protected global::System.Web.UI.WebControls.HiddenField hfgridValue;

        protected global::System.Web.UI.WebControls.Label lblEmail;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell colEmail;

        protected global::System.Web.UI.WebControls.TextBox txtEmail;

        protected global::System.Web.UI.WebControls.TextBox txtFaxNbr;

        protected global::System.Web.UI.WebControls.HiddenField hfSupNbr;

        protected global::System.Web.UI.WebControls.Panel pnlReprintButton;

        protected global::System.Web.UI.WebControls.CustomValidator custValReprint;

        protected global::System.Web.UI.HtmlControls.HtmlTable ButtonTable;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Button btnGenerate;

        protected global::System.Web.UI.WebControls.Button btnRefresh;

        protected global::System.Web.UI.WebControls.Button btnQuit;

        protected global::System.Web.UI.WebControls.Button btnHelp;

        protected global::System.Web.UI.WebControls.Panel pnlReprintGrid;

        protected global::WebApp.UserControl.GridPager GridPager1;

        protected global::System.Web.UI.WebControls.GridView RePrintGrd;

        protected global::System.Web.UI.WebControls.RangeValidator RangeValAccount;
    }
}
