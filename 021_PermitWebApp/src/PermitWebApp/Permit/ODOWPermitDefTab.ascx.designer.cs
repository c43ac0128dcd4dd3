namespace PermitWebApp.Permit
{
    public partial class ODOWPermitDefTab
    {
        protected global::System.Web.UI.WebControls.ImageButton btnGeneral;

        protected global::System.Web.UI.WebControls.ImageButton btnFeeAndLogic;

        protected global::System.Web.UI.WebControls.ImageButton btnCondition;
    }
}
