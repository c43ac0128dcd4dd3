namespace PermitWebApp.UserControl
{
    public partial class UCSingleDimensionDetails
    {
        protected global::System.Web.UI.WebControls.TextBox txtOverAllHeight;

        protected global::System.Web.UI.WebControls.TextBox txtOverAllWidth;

        protected global::System.Web.UI.WebControls.TextBox txtOverAllLength;

        protected global::System.Web.UI.WebControls.TextBox txtLdWeigth;

        public global::System.Web.UI.WebControls.HiddenField GrossWeightHtaF;

        protected global::System.Web.UI.WebControls.Label lblOverAllHeightConfirm;

        protected global::System.Web.UI.WebControls.Label lblOverAllWidthConfirm;

        protected global::System.Web.UI.WebControls.Label lblOverAllLengthConfirm;

        protected global::System.Web.UI.WebControls.Label lblLdWeigthConfirm;
    }
}
