namespace RoutingWebApp.AutomatedRouting
{
    public partial class RestrictionManagement
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.WebControls.Literal ltJSReference;

        protected global::System.Web.UI.HtmlControls.HtmlForm form2;

        protected global::System.Web.UI.UpdatePanel UpdatePanelWizard;

        protected global::AjaxControlToolkit.ToolkitScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Button RefreshBtn;

        protected global::System.Web.UI.WebControls.Button btnQuit;

        protected global::System.Web.UI.WebControls.Button btnHelp;

        protected global::System.Web.UI.WebControls.Button btnTimeOut;
    }
}
