namespace PermitWebApp.Permit
{
    public partial class Verification
    {
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected global::WebApp.UserControl.ODOWTransactTab TransactTabMenu;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;
        protected global::WebApp.UserControl.OverrideAuthenticator OverrideAuthenticator1;
        protected global::System.Web.UI.WebControls.HiddenField hdfTotalReqWeight1;
        protected global::System.Web.UI.WebControls.HiddenField hdfTotalReqWeight2;
        protected global::System.Web.UI.WebControls.Button btnHidden;
        protected global::System.Web.UI.WebControls.HiddenField hdfTabIndex;
        protected global::System.Web.UI.WebControls.Panel pnlMainForDefBtn;
        protected global::System.Web.UI.WebControls.Panel pnlMain;
        protected global::System.Web.UI.WebControls.Panel pnlAccounthdr;
        protected global::System.Web.UI.WebControls.Label LeftHdrLbl;
        protected global::System.Web.UI.WebControls.Label lblRightHdrMain;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Button btnProceedTop;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::AjaxControlToolkit.TabContainer TabContainer1;
        protected global::AjaxControlToolkit.TabPanel tabPnlGeneral;
        protected global::System.Web.UI.WebControls.Panel pnlGeneral;
        protected global::System.Web.UI.WebControls.Panel Panel3;
        protected global::System.Web.UI.WebControls.Button btnEditGeneral;
        protected global::PermitWebApp.UserControl.UCPermitDetailsView UCPermitDetailsView1;
        protected global::AjaxControlToolkit.TabPanel tabPnlLoadDimension;
        protected global::System.Web.UI.WebControls.Panel pnlLoadDimension;
        protected global::System.Web.UI.WebControls.Panel Panel4;
        protected global::System.Web.UI.WebControls.Button btnEditLoadDimension;
        protected global::PermitWebApp.UserControl.UCLoadDimensionDetailsView UCLoadDimensionDetailsView1;
        protected global::AjaxControlToolkit.TabPanel tabPnlSvc;
        protected global::System.Web.UI.WebControls.Panel pnlSVC;
        protected global::System.Web.UI.WebControls.Panel Panel5;
        protected global::System.Web.UI.WebControls.Button btnEditSvc;
        protected global::PermitWebApp.UserControl.UCSVCView UCSVCView1;
        protected global::AjaxControlToolkit.TabPanel tabPnlRourting;
        protected global::System.Web.UI.WebControls.Panel pnlRouting;
        protected global::System.Web.UI.WebControls.Panel Panel6;
        protected global::System.Web.UI.WebControls.Button btnEditRouting;
        protected global::PermitWebApp.UserControl.RouteDetails RouteDetails1;
        protected global::AjaxControlToolkit.TabPanel tabPnlConditions;
        protected global::System.Web.UI.WebControls.Panel pnlCondition;
        protected global::System.Web.UI.WebControls.Panel Panel7;
        protected global::System.Web.UI.WebControls.Button btnEditConditions;
        protected global::PermitWebApp.UserControl.UCPermitConditionsView UCPermitConditionsView1;
        protected global::System.Web.UI.WebControls.Label lblLegenTextForInq;
        protected global::System.Web.UI.WebControls.Panel pnlbutton;
        protected global::System.Web.UI.WebControls.Button btnProceed;
        protected global::System.Web.UI.WebControls.Button QuitBtn;
    }
}
