namespace WebApp.Account
{
    public partial class AccountInquiry
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

        protected global::System.Web.UI.WebControls.Panel pnlAccountEnquiryMain;

        protected global::System.Web.UI.WebControls.Panel pnlAccountEnquiry;

        protected global::System.Web.UI.WebControls.Panel pnlHdrAccountEnquiry;

        protected global::System.Web.UI.WebControls.Label lblHdrOOAccountEnquiry;

        protected global::System.Web.UI.WebControls.Label lblHdrOOAccountEnquiryRigth;

        protected global::System.Web.UI.WebControls.Panel pnlBodyAccountEnquiry;

        protected global::System.Web.UI.WebControls.Label lblAccountno;

        protected global::System.Web.UI.WebControls.TextBox txtAccountNbr;

        protected global::System.Web.UI.WebControls.RangeValidator RangeValAccountNbr;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender txtAccountNbr_FilteredTextBoxExtender;

        protected global::System.Web.UI.WebControls.Label lblCvor;

        protected global::System.Web.UI.WebControls.TextBox txtCvor;

        protected global::System.Web.UI.WebControls.RangeValidator RangeValCvor;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender txtCvor_FilteredTextBoxExtender;

        protected global::System.Web.UI.WebControls.Label lblNscNumber;

        protected global::System.Web.UI.WebControls.TextBox txtNscNumber;

        protected global::System.Web.UI.WebControls.Label lblLegalName;

        protected global::System.Web.UI.WebControls.TextBox txtLegalName;

        protected global::System.Web.UI.WebControls.Label lblAccSts;

        protected global::System.Web.UI.WebControls.Label lblAccStsCol;

        protected global::System.Web.UI.WebControls.DropDownList ddlAccountStatus;

        protected global::System.Web.UI.WebControls.CustomValidator CustValAccountEnquiry;

        protected global::System.Web.UI.WebControls.Panel pnlAccountEnquiryButton;

        protected global::System.Web.UI.WebControls.Button btnProceed;

        protected global::System.Web.UI.WebControls.Button btnRefresh;

        protected global::System.Web.UI.WebControls.Button btnQuit;

        protected global::System.Web.UI.WebControls.Button btnHelp;

        protected global::System.Web.UI.WebControls.Panel pnlGridView;

        protected global::WebApp.UserControl.InquiryTreeDetails InquiryTree1;

        protected global::WebApp.UserControl.GridPager GridPager1;

        protected global::System.Web.UI.WebControls.GridView gvAccountEnquiry;

        protected global::System.Web.UI.WebControls.Panel pnlView;

        protected global::WebApp.UserControl.InquiryView InquiryView1;
    }
}
