namespace RoutingWebApp.Restriction
{
    public partial class DisplayRestrictionReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
