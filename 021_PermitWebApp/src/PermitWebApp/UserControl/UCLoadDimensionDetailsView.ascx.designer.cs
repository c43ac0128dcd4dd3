namespace PermitWebApp.UserControl
{
    public partial class UCLoadDimensionDetailsView
    {
        protected global::System.Web.UI.WebControls.Label lblAccountNameView;

        protected global::System.Web.UI.WebControls.Label lblPermitNbrView;

        protected global::System.Web.UI.WebControls.Label lblApplicationNbrView;

        protected global::System.Web.UI.WebControls.Label lblPowerUnitAxlesView;

        protected global::System.Web.UI.WebControls.Label lblTrailerAxlesView;

        protected global::System.Web.UI.WebControls.GridView gvLoadDetailsView;

        protected global::PermitWebApp.UserControl.UCSingleDimensionDetails UCSingleDimensionDetailsView;

        protected global::System.Web.UI.WebControls.GridView gvAxleDetailsView;

        protected global::System.Web.UI.WebControls.GridView gvAxleDetailsView2;

        protected global::System.Web.UI.WebControls.GridView gvSpecialFieldsView;

        protected global::System.Web.UI.WebControls.GridView gvCommentsView;
    }
}
