namespace PermitWebApp.WebProcess
{
	public partial class WebProcessingPending
	{
		protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected global::System.Web.UI.WebControls.Panel pnlMain;
		protected global::System.Web.UI.WebControls.Panel pnlMainHeader;
		protected global::System.Web.UI.WebControls.Label lblHeaderLeft;
		protected global::System.Web.UI.WebControls.Label lblHeaderRight;
		protected global::System.Web.UI.WebControls.Panel pnlMainBody;
		protected global::System.Web.UI.WebControls.Label lblAccountno;
		protected global::System.Web.UI.WebControls.TextBox txtAccountNbr;
		protected global::System.Web.UI.WebControls.RangeValidator RangeValAccountNbr;
		protected global::AjaxControlToolkit.FilteredTextBoxExtender txtAccountNbr_FilteredTextBoxExtender;
		protected global::System.Web.UI.WebControls.Label lblPermitType;
		protected global::System.Web.UI.WebControls.DropDownList ddlPermiType;
		protected global::System.Web.UI.WebControls.Label lblWebProcessingStatus;
		protected global::System.Web.UI.WebControls.DropDownList ddlWebProcessStatus;
		protected global::System.Web.UI.WebControls.Label lblFromDate;
		protected global::System.Web.UI.WebControls.TextBox txtFromDate;
		protected global::AjaxControlToolkit.CalendarExtender FromDate_CalendarExtender;
		protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
		protected global::AjaxControlToolkit.FilteredTextBoxExtender extFromDate;
		protected global::System.Web.UI.WebControls.Label lblTodate;
		protected global::System.Web.UI.WebControls.TextBox txtToDate;
		protected global::AjaxControlToolkit.CalendarExtender ToDate_CalendarExtender;
		protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender3;
		protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
		protected global::System.Web.UI.WebControls.Label lblServiceLocation;
		protected global::System.Web.UI.WebControls.DropDownList ddlServiceLocation;
		protected global::System.Web.UI.WebControls.Label lblPriority;
		protected global::System.Web.UI.WebControls.DropDownList ddlPriority;
		protected global::System.Web.UI.WebControls.Label lblAppNbr;
		protected global::System.Web.UI.WebControls.TextBox txtAppNo;
		protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtend1;
		protected global::System.Web.UI.WebControls.Label lblInsert;
		protected global::System.Web.UI.WebControls.CheckBox chkInsert;
		protected global::System.Web.UI.WebControls.Label RepSerProLbl;
		protected global::System.Web.UI.WebControls.DropDownList ddlReportingSrvsProvider;
		protected global::System.Web.UI.WebControls.CustomValidator CustValWebProPen;
		protected global::System.Web.UI.WebControls.Panel pnlButton;
		protected global::System.Web.UI.WebControls.Button btnProceed;
		protected global::System.Web.UI.WebControls.Button btnRefresh;
		protected global::System.Web.UI.WebControls.Button btnQuit;
		protected global::System.Web.UI.WebControls.Button btnHelp;
		protected global::System.Web.UI.WebControls.Panel pnlGrid;
		protected global::WebApp.UserControl.GridPager GridPager1;
		protected global::System.Web.UI.WebControls.GridView gvWebProPen;
	}
}
