namespace WebApp.UserControl
{
    public partial class AccountInquiry
    {
        protected global::System.Web.UI.WebControls.Label lblPageHeader;

        protected global::System.Web.UI.WebControls.Panel pnlAccountDetail;

        protected global::System.Web.UI.WebControls.Label lblAccountNbr;

        protected global::System.Web.UI.WebControls.Label lblLegalName;

        protected global::WebApp.UserControl.AccountHistInquiry SearchConfirmationPnl1;
    }
}
