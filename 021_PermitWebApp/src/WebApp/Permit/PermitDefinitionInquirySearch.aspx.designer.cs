namespace WebApp.Permit
{
    public partial class PermitDefinitionInquirySearch
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

        protected global::System.Web.UI.WebControls.Panel pnlDefinitionEnquiryMain;

        protected global::System.Web.UI.WebControls.Panel pnlDefinitionEnquiryBody;

        protected global::System.Web.UI.WebControls.Panel pnlDefinitionEnquiryHeader;

        protected global::System.Web.UI.WebControls.Label lblHdrOODefinitionEnquiryLeft;

        protected global::System.Web.UI.WebControls.Label lblHdrOODefinitionEnquiryRight;

        protected global::System.Web.UI.WebControls.Panel pnlBodyDefinitionEnquiry;

        protected global::System.Web.UI.WebControls.Label lblPermitCategory;

        protected global::System.Web.UI.WebControls.DropDownList ddlPermitCategory;

        protected global::System.Web.UI.WebControls.Label lblPermitType;

        protected global::System.Web.UI.WebControls.DropDownList ddlPermitType;

        protected global::System.Web.UI.WebControls.CustomValidator CustValAccountEnquiry;

        protected global::System.Web.UI.WebControls.Panel pnlDefinitionEnquiryButton;

        protected global::System.Web.UI.WebControls.Button btnProceed;

        protected global::System.Web.UI.WebControls.Button btnRefresh;

        protected global::System.Web.UI.WebControls.Button btnQuit;

        protected global::System.Web.UI.WebControls.Button btnHelp;

        protected global::System.Web.UI.WebControls.Panel pnlGridView;

        protected global::WebApp.UserControl.InquiryTreeDetails InquiryTree1;

        protected global::WebApp.UserControl.GridPager GridPager1;

        protected global::System.Web.UI.WebControls.GridView gvDefinitionEnquiry;

        protected global::System.Web.UI.WebControls.Panel pnlView;

        protected global::WebApp.UserControl.InquiryPermitDefinitionView InquiryPermitDefinitionView1;
    }
}
