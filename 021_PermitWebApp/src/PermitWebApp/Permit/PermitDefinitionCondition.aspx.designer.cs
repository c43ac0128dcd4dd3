namespace PermitWebApp.Permit
{
	public partial class PermitDefinitionCondition
	{
		protected ODOWPermitDefTab ODOWPermitDefTab;
		protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected global::System.Web.UI.WebControls.Panel Headerpnl;
		protected global::System.Web.UI.WebControls.Label LeftHdrLbl;
		protected global::System.Web.UI.WebControls.Label RightHdrLbl;
		protected global::System.Web.UI.WebControls.Panel SpCondPnl;
		protected global::System.Web.UI.WebControls.Panel pnlSFRuleHeader;
		protected global::System.Web.UI.WebControls.Label Label25;
		protected global::System.Web.UI.WebControls.Panel SPConditionsPnl;
		protected global::WebApp.UserControl.UCCondition UCCondition1;
		protected global::System.Web.UI.WebControls.Panel pnlScRules;
		protected global::WebApp.UserControl.UCPermitRuleGroup UCPermitRuleGroupSC;
		protected global::System.Web.UI.WebControls.Button btnSaveSC;
		protected global::System.Web.UI.WebControls.Button btnClearSC;
		protected global::System.Web.UI.WebControls.Button btnCancelSC;
		protected global::System.Web.UI.WebControls.Panel pnlDynamicCode;
		protected global::PermitWebApp.UserControl.UCPermitDynamicRule UCPermitDynamicRuleEdit;
		protected global::System.Web.UI.WebControls.Button btnVerifyDE;
		protected global::System.Web.UI.WebControls.Button btnSaveDE;
		protected global::System.Web.UI.WebControls.Button btnClearDE;
		protected global::System.Web.UI.WebControls.Button btnCancelDE;
		protected global::System.Web.UI.WebControls.Panel PnlLoadConditionds;
		protected global::PermitWebApp.UserControl.UCConditionLoad UCConditionLoad1;
		protected global::System.Web.UI.WebControls.Button btnLoad;
		protected global::System.Web.UI.WebControls.Button btnBack;
		protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
		protected global::System.Web.UI.WebControls.Panel pnlNavigationControls;
		protected global::System.Web.UI.WebControls.Button btnLoadCondition;
		protected global::System.Web.UI.WebControls.Button btnProceed;
		protected global::System.Web.UI.WebControls.Button btnRefresh;
		protected global::System.Web.UI.WebControls.Button Back;
		protected global::System.Web.UI.WebControls.Button btnCancel;
		protected global::System.Web.UI.WebControls.Button btnHelp;
	}
}
