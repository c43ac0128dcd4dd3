namespace WebApp.UserControl
{
    public partial class ReportingService
    {
        protected global::System.Web.UI.UpdatePanel reportingServiceUpdatePnl;

        protected global::System.Web.UI.WebControls.CustomValidator CustValReportingService;

        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;

        protected global::System.Web.UI.WebControls.Panel pnlMain;

        protected global::System.Web.UI.WebControls.Panel pnlGrid;

        protected global::System.Web.UI.WebControls.Panel ReportingServicePnl;

        protected global::System.Web.UI.WebControls.Label RepSerProLbl;

        protected global::System.Web.UI.WebControls.DropDownList ddlReportingSrvsProvider;

        protected global::System.Web.UI.WebControls.Button btnSerAdd;

        protected global::System.Web.UI.WebControls.GridView gvSerPro;

        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
