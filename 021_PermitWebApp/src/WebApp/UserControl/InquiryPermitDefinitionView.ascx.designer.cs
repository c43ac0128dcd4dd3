namespace WebApp.UserControl
{
    public partial class InquiryPermitDefinitionView
    {
        protected global::System.Web.UI.WebControls.Label lblPageHeader;

        protected global::AjaxControlToolkit.TabContainer MainPnlContainer;

        protected global::AjaxControlToolkit.TabPanel tabPnlGeneral;

        protected global::PermitWebApp.UserControl.PermitDefinitionGeneralView PermitDefinitionGeneralView1;

        protected global::AjaxControlToolkit.TabPanel tabPnlFeeLogic;

        protected global::PermitWebApp.UserControl.PermitDefinitionFeeLogicView PermitDefinitionFeeLogicView1;

        protected global::AjaxControlToolkit.TabPanel tabPnlCondition;

        protected global::PermitWebApp.UserControl.PermitDefinitionConditionView PermitDefinitionConditionView1;

        protected global::System.Web.UI.WebControls.Button BackBtn;
    }
}
