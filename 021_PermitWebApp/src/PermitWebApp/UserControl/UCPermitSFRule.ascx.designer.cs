namespace PermitWebApp.UserControl
{
    public partial class UCPermitSFRule
    {
        protected global::System.Web.UI.WebControls.GridView gvSFBusinessRule;

        protected global::System.Web.UI.WebControls.ImageButton ImbAddEdits;

        protected global::System.Web.UI.WebControls.ImageButton imbDeleteEdits;

        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
    }
}
