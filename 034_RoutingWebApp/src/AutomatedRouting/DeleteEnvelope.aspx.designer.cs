namespace RoutingWebApp.AutomatedRouting
{
    public partial class DeleteEnvelope
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal ltJSReference;
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        protected global::AjaxControlToolkit.ToolkitScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanelWizard;
        protected global::System.Web.UI.WebControls.Button btnTimeOut;
        protected global::System.Web.UI.WebControls.Button btnHelp;
    }
}
