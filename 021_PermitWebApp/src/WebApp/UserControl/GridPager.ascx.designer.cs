namespace WebApp.UserControl
{
    public partial class GridPager
    {
        protected global::System.Web.UI.WebControls.Panel NavigatorPnl;

        protected global::System.Web.UI.WebControls.LinkButton FirstPage;

        protected global::System.Web.UI.WebControls.LinkButton PreviousPage;

        protected global::System.Web.UI.WebControls.LinkButton NextPage;

        protected global::System.Web.UI.WebControls.LinkButton LastPage;

        protected global::System.Web.UI.WebControls.Label CurrentPageLbl;

        protected global::System.Web.UI.WebControls.Label TotalPagesLbl;
    }
}
