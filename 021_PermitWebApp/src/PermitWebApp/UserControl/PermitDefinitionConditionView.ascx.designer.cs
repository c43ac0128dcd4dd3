namespace PermitWebApp.UserControl
{
    public partial class PermitDefinitionConditionView
    {
        protected global::System.Web.UI.WebControls.Panel SpCondPnl;
        protected global::System.Web.UI.WebControls.Panel pnlSFRuleHeader;
        protected global::System.Web.UI.WebControls.Label Label25;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Panel ConditionsPnl;
        protected global::System.Web.UI.WebControls.GridView ConditionsGrid;
        protected global::System.Web.UI.WebControls.Button ShowPopUPBtn;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
        protected global::System.Web.UI.WebControls.Panel popUpPnlSearchResult;
        protected global::System.Web.UI.WebControls.Panel popUpPnlSearchResultHeader;
        protected global::System.Web.UI.WebControls.Label lblSearchResult;
        protected global::System.Web.UI.WebControls.ImageButton ibtnClose;
        protected global::System.Web.UI.WebControls.Panel pnlEdits;
        protected global::System.Web.UI.WebControls.Panel pnlPERules;
        protected global::WebApp.UserControl.UCPermitRuleGroup UCPermitRuleGroupEdits;
        protected global::System.Web.UI.WebControls.Panel pnlDynamicCode;
        protected UCPermitDynamicRule UCPermitDynamicRuleEdit;
    }
}
