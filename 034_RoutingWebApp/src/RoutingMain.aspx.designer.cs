namespace RoutingWebApp
{
    public partial class RoutingMain
    {
        protected global::System.Web.UI.WebControls.Literal Literal1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
