namespace PermitWebApp.Client
{
    public partial class ClientSelectPage
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected global::System.Web.UI.WebControls.Label lblServiceBuero;
        protected global::System.Web.UI.WebControls.Panel Panel;
        protected global::System.Web.UI.WebControls.Label lblAppType;
        protected global::System.Web.UI.WebControls.DropDownList ddlAppType;
        protected global::System.Web.UI.WebControls.Label lblCustNo;
        protected global::System.Web.UI.WebControls.DropDownList ddlCustNo;
        protected global::System.Web.UI.WebControls.Panel buttonPanel;
        protected global::System.Web.UI.WebControls.Button Proceedbtn;
        protected global::System.Web.UI.WebControls.Button Refreshbtn;
        protected global::System.Web.UI.WebControls.Button Quitbtn;
        protected global::System.Web.UI.WebControls.Button HelpBtn;
    }
}
