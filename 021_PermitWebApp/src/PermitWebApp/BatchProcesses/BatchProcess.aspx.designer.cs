namespace PermitWebApp.BatchProcesses
{
    public partial class BatchProcess
    {
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator;
        protected global::System.Web.UI.WebControls.Label lblHeader;
        protected global::System.Web.UI.WebControls.Label lblHeaderTitle;
        protected global::System.Web.UI.WebControls.Panel MainPnl;
        protected global::System.Web.UI.UpdatePanel BatchProcessUpdatePnl;
        protected global::System.Web.UI.WebControls.Panel BatchProcessPnl;
        protected global::System.Web.UI.WebControls.Label lblSelectBatch;
        protected global::System.Web.UI.WebControls.DropDownList ddlBatchProcess;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow monthyear;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span2;
        protected global::System.Web.UI.WebControls.Label lblMonth;
        protected global::System.Web.UI.WebControls.TextBox txtMonth;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::System.Web.UI.WebControls.RangeValidator RngtxtMonth;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span4;
        protected global::System.Web.UI.WebControls.Label lblYear;
        protected global::System.Web.UI.WebControls.TextBox txtYear;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
        protected global::System.Web.UI.WebControls.RangeValidator RngtxtYear;
        protected global::System.Web.UI.WebControls.Label lblAccountNo;
        protected global::System.Web.UI.WebControls.TextBox txtAccountNo;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender3;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValAccountNbr;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow dateopertaion;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span1;
        protected global::System.Web.UI.WebControls.Label lblRunDate;
        protected global::System.Web.UI.WebControls.TextBox txtRunDate;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender ExpDateFltExt;
        protected global::AjaxControlToolkit.CalendarExtender txtRunDate_CalendarExtender;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span3;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.DropDownList ddlOperationMode;
        protected global::System.Web.UI.WebControls.Panel BtnPnl;
        protected global::System.Web.UI.WebControls.Button btnProceed;
        protected global::System.Web.UI.WebControls.Button btnViewReports;
        protected global::System.Web.UI.WebControls.Button btnViewLog;
        protected global::System.Web.UI.WebControls.Button btnBatchEnquiry;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
        protected global::System.Web.UI.WebControls.Button btnQuit;
        protected global::System.Web.UI.WebControls.Button btnHelp;
        protected global::System.Web.UI.WebControls.HiddenField hfBtnClick;
        protected global::System.Web.UI.WebControls.Panel GridViewPnl;
        protected global::System.Web.UI.WebControls.GridView reportFilesGridView;
        protected global::System.Web.UI.WebControls.Button deleteRepBtn;
    }
}
