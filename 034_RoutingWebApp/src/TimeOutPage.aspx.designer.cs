namespace RoutingWebApp
{
    public partial class TimeOutPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.LinkButton LogInBtn;
    }
}
