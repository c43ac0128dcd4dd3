namespace WebApp.UserControl
{
    public partial class OverrideAuthenticator
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label ErrorMessage;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox UserIdTxt;
        protected global::System.Web.UI.WebControls.HiddenField OverrideUserActivityCodeHF;
    }
}
