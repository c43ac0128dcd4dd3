namespace PermitWebApp.Certificate
{
    public partial class CertificateSearchPage
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Panel PermitSearchPnl;
        protected global::System.Web.UI.WebControls.Label NewPermitLbl;
        protected global::System.Web.UI.WebControls.Label SearchPermitLbl;
        protected global::System.Web.UI.WebControls.Label lblAccNo;
        protected global::System.Web.UI.WebControls.TextBox txtAccNo;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValUOOAccountNumber;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender fteAccNo;
        protected global::System.Web.UI.WebControls.Label lblPermitNo;
        protected global::System.Web.UI.WebControls.TextBox txtPermitNo;
        protected global::System.Web.UI.WebControls.Label lblApplicationNbr;
        protected global::System.Web.UI.WebControls.TextBox txtApplicationNo;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtend1;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValApplicationNbr;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdDt1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdDt2;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdDt3;
        protected global::System.Web.UI.WebControls.TextBox txtPmtStsFrom;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender ExpDateFltExt;
        protected global::AjaxControlToolkit.CalendarExtender ExpDatetxtExpiryFrom;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdDt4;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdDt5;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdDt6;
        protected global::System.Web.UI.WebControls.TextBox txtPmtStsTo;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::AjaxControlToolkit.CalendarExtender ExpDatetxtExpiryTo;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdCerSts1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdCerSts2;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdCerSts3;
        protected global::System.Web.UI.WebControls.DropDownList ddlCertificateStatus;
        protected global::System.Web.UI.WebControls.Button btnProceed;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
        protected global::System.Web.UI.WebControls.Button btnQuit;
        protected global::System.Web.UI.WebControls.Button btnHelp;
        protected global::WebApp.UserControl.GridPager GridPager1;
        protected global::System.Web.UI.WebControls.GridView grvPermitDetailsCF;
        protected global::System.Web.UI.WebControls.CustomValidator ValidateAll;
    }
}
