namespace PermitWebApp.UserControl
{
    public partial class ApplicationEnquiry
    {
        protected global::System.Web.UI.WebControls.Label lblPageHeader;

        protected global::PermitWebApp.UserControl.UCPermitDetailsView UCPermitDetailsView1;
    }
}
