namespace PermitWebApp.UserControl
{
    public partial class SVC
    {
        protected global::System.Web.UI.WebControls.Panel pnlPermitHdrConfm;
        protected global::System.Web.UI.WebControls.Label lblLeftHdrConfm;
        protected global::System.Web.UI.WebControls.Label lblRightHdrConfm;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblAccNoConfm;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lblLegalNameConfm;
        protected global::System.Web.UI.WebControls.Label Label44;
        protected global::System.Web.UI.WebControls.Label lblConApplicationNo;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label lblCvorConfm;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label lblNcsNoConfm;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblExcemptuibCdConrm;
        protected global::System.Web.UI.WebControls.Panel pnlPermitDtlConfirmGroup;
        protected global::System.Web.UI.WebControls.Panel pnlPermitDtlConfirmHdr;
        protected global::System.Web.UI.WebControls.Label lblPermitVCEDetails;
        protected global::System.Web.UI.WebControls.Panel pnlPermitDtlConfirm;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label lblConTransType;
        protected global::System.Web.UI.WebControls.Label PermitNoLbl;
        protected global::System.Web.UI.WebControls.Label lblConPermitNbr;
        protected global::System.Web.UI.WebControls.Panel Panel3;
        protected global::System.Web.UI.WebControls.Label lblSVC;
        protected global::System.Web.UI.WebControls.Panel Panel4;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblGeneric;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.Label lblStartDateConfm;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.Label lblEndDateConfm;
        protected global::System.Web.UI.WebControls.PlaceHolder phUCSpecialFieldView;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblAuthMvtConf;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.Label lblAuthMvtEConf;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trAuthMvtF;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.Label lblAuthMvtFConf;
        protected global::System.Web.UI.WebControls.Panel pnlCommentConfirm;
        protected global::WebApp.UserControl.CommentView CommentViewConfirm;
    }
}
