namespace WebApp.UserControl
{
    public partial class DynamicImageControl
    {
        protected global::System.Web.UI.WebControls.Image DyImage;
    }
}
