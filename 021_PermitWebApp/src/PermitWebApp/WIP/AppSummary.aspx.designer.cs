namespace PermitWebApp.WIP
{
    public partial class AppSummary
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary2;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator2;
        protected global::PermitWebApp.UserControl.UCApplicationSummary UCApplicationSummary1;
        protected global::System.Web.UI.WebControls.Button btnClose;
    }
}
