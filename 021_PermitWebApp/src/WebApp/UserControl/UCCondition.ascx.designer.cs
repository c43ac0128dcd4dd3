namespace WebApp.UserControl
{
    public partial class UCCondition
    {
        protected global::System.Web.UI.UpdatePanel UpnlCondition;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.CheckBox chkShowEnglishOnly;

        protected global::System.Web.UI.WebControls.DropDownList ddlVariables;

        protected global::System.Web.UI.WebControls.Button btnAddVariable;

        protected global::System.Web.UI.WebControls.Button btnAttachCondition;

        protected global::System.Web.UI.WebControls.HiddenField hdfPnlConditionsPos;

        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;

        protected global::System.Web.UI.WebControls.Panel pnlConditions;

        protected global::System.Web.UI.WebControls.GridView gvCondition;

        protected global::System.Web.UI.WebControls.Button imbDeleteCondition;

        protected global::System.Web.UI.WebControls.Button ImbAddCondition;
    }
}
