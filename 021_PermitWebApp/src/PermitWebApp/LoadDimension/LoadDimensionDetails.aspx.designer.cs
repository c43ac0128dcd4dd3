namespace PermitWebApp.LoadDimension
{
    /// <summary>
    /// Controls of the report part (LoadDimensionDetails.11) that the inline declarations of
    /// LoadDimensionDetails.aspx.cs do not hold.
    /// </summary>
    public partial class LoadDimensionDetails
    {
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;

        protected global::System.Web.UI.WebControls.TextBox txtToDate;

        protected global::System.Web.UI.WebControls.DropDownList ddlStatus;

        protected global::System.Web.UI.WebControls.DropDownList ddlOfficeID;

        protected global::System.Web.UI.WebControls.TextBox txtContactName;
    }
}
