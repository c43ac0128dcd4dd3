namespace WebApp.UserControl
{
    public partial class InquiryView
    {
        protected global::AjaxControlToolkit.TabContainer MainPnlContainer;

        protected global::AjaxControlToolkit.TabPanel tabPnlGeneral;

        protected global::System.Web.UI.WebControls.Panel pnlApplicationEnquiry;

        protected global::PermitWebApp.UserControl.ApplicationEnquiry ApplicationEnquiry1;

        protected global::AjaxControlToolkit.TabPanel tabPnlSvc;

        protected global::System.Web.UI.WebControls.Panel pnlSVC;

        protected global::PermitWebApp.UserControl.SVC SVC1;

        protected global::AjaxControlToolkit.TabPanel tabPnlLoadDim;

        protected global::System.Web.UI.WebControls.Panel pnlLoadDimension;

        protected global::PermitWebApp.UserControl.LoadAndDimension LoadAndDimension1;

        protected global::AjaxControlToolkit.TabPanel tabPnlRouting;

        protected global::System.Web.UI.WebControls.Panel pnlRouteDetails;

        protected global::PermitWebApp.UserControl.RouteDetails RouteDetails1;

        protected global::AjaxControlToolkit.TabPanel tabPnlCond;

        protected global::System.Web.UI.WebControls.Panel pnlConditions;

        protected global::PermitWebApp.UserControl.PermitCondition Conditions1;

        protected global::AjaxControlToolkit.TabPanel tabPnlBilling;

        protected global::System.Web.UI.WebControls.Panel pnlTransaction;

        protected global::PermitWebApp.UserControl.Transaction Transaction1;

        protected global::System.Web.UI.WebControls.Panel pnlAccountInqiryView;

        protected AccountInquiry AccountInquiryView1;

        protected global::System.Web.UI.WebControls.Panel pnlAccountHist;

        protected global::System.Web.UI.WebControls.Panel pnlPermitApprovalInquiryView;

        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;

        protected PermitApprovalInquiry PermitApprovalInquiry1;

        protected global::System.Web.UI.WebControls.Panel pnlPermitApprovalHistInq;

        protected PermitApprovalHistInq PermitApprovalHistInq1;

        protected global::System.Web.UI.WebControls.Panel pnlPermitHistTempInqView;

        protected PermitApprovalHistTempInq PermitApprovalHistTempInq1;

        protected global::System.Web.UI.WebControls.Panel pnlApplicationSummary;

        protected global::PermitWebApp.UserControl.UCApplicationSummary UCApplicationSummary1;

        protected global::System.Web.UI.WebControls.Label lblLegenTextForInq;

        protected global::System.Web.UI.WebControls.Panel pnlBackClose;

        protected global::System.Web.UI.WebControls.HiddenField appHistBackBtn;

        protected global::System.Web.UI.WebControls.Button DoneBtn;

        protected global::System.Web.UI.WebControls.Button btnWIP;

        protected global::System.Web.UI.WebControls.Button BackBtn;

        protected global::System.Web.UI.WebControls.Button closebtn;

        protected global::System.Web.UI.WebControls.Button ViewMapBtn;

        protected global::System.Web.UI.WebControls.Button viewHisBtn;

        protected global::System.Web.UI.WebControls.Button btnApplInquiry;

        protected global::System.Web.UI.WebControls.Button btnQuit;

        protected global::System.Web.UI.WebControls.Button btnAppSummary;

        protected global::System.Web.UI.WebControls.Button btnHidden;

        protected global::System.Web.UI.WebControls.HiddenField hdfTabIndex;
    }
}
