namespace PermitWebApp.Permit
{
	public partial class PermitDefinitionFeeLogic
	{
		protected ODOWPermitDefTab ODOWPermitDefTab;
		protected global::PermitWebApp.UserControl.PermitDefinitionFeeLogicView PermitDefinitionFeeLogicView1;
		protected global::System.Web.UI.WebControls.Panel pnlAddFee;
		protected global::System.Web.UI.WebControls.Label lblFeeType;
		protected global::System.Web.UI.WebControls.DropDownList ddlFeeType;
		protected global::System.Web.UI.WebControls.Label lblEffDate;
		protected global::System.Web.UI.WebControls.TextBox txtEffDate;
		protected global::System.Web.UI.WebControls.Label lblExpDate;
		protected global::System.Web.UI.WebControls.TextBox txtExpDate;
		protected global::System.Web.UI.WebControls.Label lblFeeAmt;
		protected global::System.Web.UI.WebControls.TextBox txtFeeAmt;
		protected global::System.Web.UI.WebControls.Label lblFeeLogic;
		protected global::System.Web.UI.WebControls.TextBox txtFeeLogic;
		protected global::System.Web.UI.WebControls.Button btnAddFee;
		protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
		protected global::System.Web.UI.WebControls.Panel pnlNavigationControls;
		protected global::System.Web.UI.WebControls.Button btnProceed;
		protected global::System.Web.UI.WebControls.Button Back;
	}
}
