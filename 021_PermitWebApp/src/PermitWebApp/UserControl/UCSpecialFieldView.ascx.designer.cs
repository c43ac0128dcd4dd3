namespace PermitWebApp.UserControl
{
    public partial class UCSpecialFieldView
    {
        protected global::System.Web.UI.HtmlControls.HtmlTable tblUCSpecialFieldView;

        protected global::System.Web.UI.WebControls.Panel pnlUcMain;

        protected global::System.Web.UI.WebControls.PlaceHolder placeholderMain;

        protected global::System.Web.UI.WebControls.Panel pnlUcConfirm;

        protected global::System.Web.UI.WebControls.PlaceHolder placeholderView;
    }
}
