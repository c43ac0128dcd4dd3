namespace PermitWebApp.UserControl
{
    public partial class UCSVCView
    {
        protected System.Web.UI.WebControls.Panel pnlPermitHdrConfm;
        protected System.Web.UI.WebControls.Label lblLeftHdrConfm;
        protected System.Web.UI.WebControls.Label lblRightHdrConfm;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label lblAccNoConfm;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label lblLegalNameConfm;
        protected System.Web.UI.WebControls.Label Label44;
        protected System.Web.UI.WebControls.Label lblConApplicationNo;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label lblCvorConfm;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label lblNcsNoConfm;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label lblExcemptuibCdConrm;
        protected System.Web.UI.WebControls.Panel pnlPermitDtlConfirmGroup;
        protected System.Web.UI.WebControls.Panel pnlPermitDtlConfirmHdr;
        protected System.Web.UI.WebControls.Label lblPermitVCEDetails;
        protected System.Web.UI.WebControls.Panel pnlPermitDtlConfirm;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.Label lblConTransType;
        protected System.Web.UI.WebControls.Label PermitNoLbl;
        protected System.Web.UI.WebControls.Label lblConPermitNbr;
        protected System.Web.UI.WebControls.Panel Panel3;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.Panel pnldetailsConf;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.Label lblStartDateConfm;
        protected System.Web.UI.WebControls.Label Label13;
        protected System.Web.UI.WebControls.Label lblEndDateConfm;
        protected System.Web.UI.WebControls.Panel UCSpecialFieldViewConfirmSVC;
        protected UCSpecialFieldView UCSpecialFieldView1;
        protected System.Web.UI.HtmlControls.HtmlTable tblAuthMvtConf;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.Label lblAuthMvtEConf;
        protected System.Web.UI.HtmlControls.HtmlTableRow trAuthMvtFConfm;
        protected System.Web.UI.WebControls.Label Label14;
        protected System.Web.UI.WebControls.Label lblAuthMvtFConf;
        protected System.Web.UI.WebControls.Panel Panel7;
        protected WebApp.UserControl.CommentView CommentView2;
    }
}
