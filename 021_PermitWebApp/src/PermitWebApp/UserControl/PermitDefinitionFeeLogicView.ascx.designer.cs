namespace PermitWebApp.UserControl
{
    public partial class PermitDefinitionFeeLogicView
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Panel PermitDefPnl;
        protected global::System.Web.UI.WebControls.Panel FeesHeaderPnl;
        protected global::System.Web.UI.WebControls.Label feeDet;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Panel FeesDetPnl;
        protected global::System.Web.UI.WebControls.GridView FeesGrid;
        protected global::System.Web.UI.WebControls.Panel pnlEditsHeader;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Panel pnlEdits1;
        protected global::System.Web.UI.WebControls.GridView UCPermitEditsGrid;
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
