namespace WebApp.Frames
{
    public partial class Header
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl html;
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal ltJSReference;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label CelticHeader;
        protected global::System.Web.UI.WebControls.Label LoginLbl;
        protected global::System.Web.UI.WebControls.LoginName LoginName1;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label lblOfficeId;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label lblOfficeName;
        protected global::System.Web.UI.WebControls.Label lblnm;
        protected global::System.Web.UI.WebControls.Label lblBussDay;
        protected global::System.Web.UI.WebControls.LinkButton lbtnDMS;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.LinkButton lbtnCSET;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor CITSPath;
        protected global::System.Web.UI.WebControls.Label lblCITS;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor ixdaliaPath;
        protected global::System.Web.UI.WebControls.Label Label1;
    }
}
