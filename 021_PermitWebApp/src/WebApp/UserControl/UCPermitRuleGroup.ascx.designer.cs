namespace WebApp.UserControl
{
    public partial class UCPermitRuleGroup
    {
        protected global::System.Web.UI.WebControls.GridView gvPermitRuleGroup;

        protected global::System.Web.UI.WebControls.ImageButton ImbAdd;

        protected global::System.Web.UI.WebControls.ImageButton imbDelete;
    }
}
