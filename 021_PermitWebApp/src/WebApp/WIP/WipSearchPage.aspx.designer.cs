namespace WebApp.WIP
{
    public partial class WipSearchPage
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

        protected global::System.Web.UI.WebControls.Label CommLbl;

        protected global::System.Web.UI.WebControls.Label TitleLbl;

        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;

        protected global::System.Web.UI.WebControls.Panel PanelSearchWIP;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox AccountnoTxt;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.DropDownList ddlPermitCode;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox PermityearTxt;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.TextBox txtPermitNbr;

        protected global::System.Web.UI.WebControls.Label lblAppNbr;

        protected global::System.Web.UI.WebControls.TextBox txtAppNo;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtend1;

        protected global::System.Web.UI.WebControls.RangeValidator RangeValApplicationNbr;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::System.Web.UI.WebControls.TextBox RegNameTxt;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender Filtereyear;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender Filtercan;

        protected global::System.Web.UI.HtmlControls.HtmlTable ButtonTable;

        protected global::System.Web.UI.WebControls.Button ProceedBtn;

        protected global::System.Web.UI.WebControls.Button RefreshBtn;

        protected global::System.Web.UI.WebControls.Button QuitBtn;

        protected global::System.Web.UI.WebControls.Button btnHelp;

        protected global::WebApp.UserControl.GridPager GridPager1;

        protected global::System.Web.UI.WebControls.GridView SupplementGV;

        protected global::System.Web.UI.WebControls.RangeValidator RangeValidatorCan;

        protected global::System.Web.UI.WebControls.RangeValidator RangeValidatorPermitYr;

        protected global::System.Web.UI.WebControls.CustomValidator customvaliacc;

        protected global::System.Web.UI.WebControls.Image btnToolTipHelpClose;
    }
}
