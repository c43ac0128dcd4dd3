namespace PermitWebApp
{
    public partial class OOPopupPageController
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
