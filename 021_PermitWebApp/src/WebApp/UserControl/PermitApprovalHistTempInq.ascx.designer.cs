namespace WebApp.UserControl
{
    public partial class PermitApprovalHistTempInq
    {
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnFirst;

        protected global::System.Web.UI.WebControls.LinkButton lnkbtnPrevious;

        protected global::System.Web.UI.WebControls.DataList DataList2;

        protected global::System.Web.UI.WebControls.LinkButton lnkbtnNext;

        protected global::System.Web.UI.WebControls.LinkButton lnkbtnLast;

        protected global::System.Web.UI.WebControls.FormView FormView1;
    }
}
