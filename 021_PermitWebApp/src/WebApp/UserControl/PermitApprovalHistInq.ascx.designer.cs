namespace WebApp.UserControl
{
    public partial class PermitApprovalHistInq
    {
        protected global::System.Web.UI.WebControls.Panel pnlQueueHistory;
        protected global::System.Web.UI.WebControls.Panel pnlQueueHistoryDtl;
        protected global::System.Web.UI.WebControls.Label lblApplDetails;
        protected GridPager GridPager1;
        protected global::System.Web.UI.WebControls.GridView gvQueueHistory;
        protected global::System.Web.UI.WebControls.Panel pnlQueueAssignHistory;
        protected global::System.Web.UI.WebControls.Panel pnlQueueAssignHistoryDtl;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected GridPager GridPager2;
        protected global::System.Web.UI.WebControls.GridView gvQueueAssignHistory;
    }
}
