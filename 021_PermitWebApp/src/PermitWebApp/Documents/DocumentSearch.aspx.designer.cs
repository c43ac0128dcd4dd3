namespace PermitWebApp.Documents
{
    public partial class DocumentSearch
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Panel pnlDocumentSearch;
        protected global::System.Web.UI.WebControls.Label lblHdrLeft;
        protected global::System.Web.UI.WebControls.Label lblHdrRight;
        protected global::System.Web.UI.WebControls.Label lblAccNo;
        protected global::System.Web.UI.WebControls.TextBox txtAccNo;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValUOOAccountNumber;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender fteAccNo;
        protected global::System.Web.UI.WebControls.Label lblPermitVCEType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPermitVCEType;
        protected global::System.Web.UI.WebControls.Label lblApplicationNbr;
        protected global::System.Web.UI.WebControls.TextBox txtApplicationNo;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtend1;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValApplicationNbr;
        protected global::System.Web.UI.WebControls.Label lblLegalName;
        protected global::System.Web.UI.WebControls.TextBox txtLegalName;
        protected global::System.Web.UI.WebControls.Button btnProceed;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
        protected global::System.Web.UI.WebControls.Button btnQuit;
        protected global::System.Web.UI.WebControls.Button btnHelp;
        protected global::WebApp.UserControl.GridPager GridPager1;
        protected global::System.Web.UI.WebControls.GridView gvDocumentUpdate;
        protected global::System.Web.UI.WebControls.CustomValidator ValidateAll;
    }
}
