namespace WebApp.UserControl
{
    public partial class ODOWTransactTab
    {
        protected global::System.Web.UI.WebControls.ImageButton btnAccount;
        protected global::System.Web.UI.WebControls.ImageButton btnPermit;
        protected global::System.Web.UI.WebControls.ImageButton btnSvc;
        protected global::System.Web.UI.WebControls.ImageButton btnLoadDim;
        protected global::System.Web.UI.WebControls.ImageButton btnRoute;
        protected global::System.Web.UI.WebControls.ImageButton btnCond;
        protected global::System.Web.UI.WebControls.ImageButton btnVerification;
        protected global::System.Web.UI.WebControls.ImageButton btnBilling;
        protected global::System.Web.UI.WebControls.ImageButton btnPermitQueue;
        protected global::System.Web.UI.WebControls.ImageButton btnMainMenu;
        protected global::System.Web.UI.WebControls.ImageButton btnInquiry;
        protected global::System.Web.UI.WebControls.Panel InquiryPopPanel;
        protected global::System.Web.UI.WebControls.LinkButton lbtnAccount;
        protected global::System.Web.UI.WebControls.LinkButton lbtnApplication;
        protected global::System.Web.UI.WebControls.LinkButton lbtnPermitVCE;
        protected global::System.Web.UI.WebControls.LinkButton lbtnTransaction;
        protected global::AjaxControlToolkit.HoverMenuExtender InquiryHoverExtender;
    }
}
