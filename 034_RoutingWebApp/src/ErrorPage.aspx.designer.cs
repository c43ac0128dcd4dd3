namespace RoutingWebApp
{
    public partial class ErrorPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Panel Panel1;

        protected global::System.Web.UI.WebControls.LinkButton BackLnkBtn;

        protected global::System.Web.UI.WebControls.LinkButton HyperLink1;

        protected global::System.Web.UI.WebControls.HyperLink CloseLB;

        protected global::System.Web.UI.WebControls.Label SessionLbl;

        protected global::System.Web.UI.WebControls.Label SessionNoLbl;

        protected global::System.Web.UI.WebControls.Label ExceptionIdlbl;

        protected global::System.Web.UI.WebControls.Label ExceptionIdlblView;

        protected global::System.Web.UI.WebControls.Panel ErrorStackpnl;

        protected global::System.Web.UI.WebControls.Label StatusLbl;

        protected global::System.Web.UI.WebControls.DataList ResultList;
    }
}
