namespace WebApp.Flex
{
    public partial class VehicleDrawing
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField filePathHid;
    }
}
