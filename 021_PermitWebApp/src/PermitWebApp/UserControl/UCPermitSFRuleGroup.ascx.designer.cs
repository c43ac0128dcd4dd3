namespace PermitWebApp.UserControl
{
    public partial class UCPermitSFRuleGroup
    {
        protected global::System.Web.UI.WebControls.GridView gvSFBusinessRuleGroup;

        protected global::System.Web.UI.WebControls.ImageButton ImbAdd;

        protected global::System.Web.UI.WebControls.ImageButton imbDelete;

        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
    }
}
