namespace PermitWebApp.UserControl
{
    public partial class PermitCondition
    {
        protected global::System.Web.UI.WebControls.Panel pnlConfirm;
        protected global::System.Web.UI.WebControls.Panel PnlHdr;
        protected global::System.Web.UI.WebControls.Label lblLeftHdr;
        protected global::System.Web.UI.WebControls.Label lblRightHdr;
        protected global::System.Web.UI.WebControls.Panel pnlAccountDetails;
        protected global::System.Web.UI.WebControls.Label AccountNo;
        protected global::System.Web.UI.WebControls.Label lblAccountNbr;
        protected global::System.Web.UI.WebControls.Label LegalName;
        protected global::System.Web.UI.WebControls.Label lblLegalName;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblApplicationNbr;
        protected global::System.Web.UI.WebControls.Label CVOR;
        protected global::System.Web.UI.WebControls.Label lblCVOR;
        protected global::System.Web.UI.WebControls.Label NscNumber;
        protected global::System.Web.UI.WebControls.Label lblNscNumber;
        protected global::System.Web.UI.WebControls.Label ExcemptionCode;
        protected global::System.Web.UI.WebControls.Label lblExcemptionCode;
        protected global::System.Web.UI.WebControls.Panel pnlPermitDtlConfirmGroup;
        protected global::System.Web.UI.WebControls.Panel pnlPermitDtlConfirmHdr;
        protected global::System.Web.UI.WebControls.Label lblPermitVCEDetails;
        protected global::System.Web.UI.WebControls.Panel pnlPermitDtlConfirm;
        protected global::System.Web.UI.WebControls.Label PermitNoLbl;
        protected global::System.Web.UI.WebControls.Label lblPermitNbr;
        protected global::System.Web.UI.WebControls.Label PermitTypLbl;
        protected global::System.Web.UI.WebControls.Label lblPermitType;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label lblTransTypeConfm;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblTransStatus;
        protected global::System.Web.UI.WebControls.Panel pnlAgvwrHdrConf;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Panel pnlAgvwrDtlsConf;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.Label lblNormalAgvwrConf;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.Label lblReducedAgvwrConf;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.Label lblExceptionalAgvwrConf;
        protected global::System.Web.UI.WebControls.Panel Panel8;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.Panel pnlStandardDetails;
        protected global::System.Web.UI.WebControls.GridView gvStandardConfm;
        protected global::System.Web.UI.WebControls.Panel Panel3;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Panel pnlNonStandard;
        protected global::System.Web.UI.WebControls.GridView gvNonStandardConfm;
        protected global::System.Web.UI.WebControls.Panel Panel9;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Panel pnlAdHocDetails;
        protected global::System.Web.UI.WebControls.GridView gvAdHocConfm;
        protected global::System.Web.UI.WebControls.Panel pnlAmendmentHdrConfm;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::System.Web.UI.WebControls.Panel pnlAmendmentBodyConfm;
        protected global::System.Web.UI.WebControls.GridView gvAmendmentConfm;
    }
}
