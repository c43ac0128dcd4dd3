namespace PermitWebApp.BatchProcesses
{
    public partial class BatchProcessInquiry
    {
        protected global::System.Web.UI.WebControls.Panel MainPnl;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Label BatchProcessLbl;
        protected global::System.Web.UI.WebControls.Label BatchProcessInquiryLbl;
        protected global::System.Web.UI.WebControls.Panel SearchPnl;
        protected global::System.Web.UI.WebControls.Label appTypeLbl;
        protected global::System.Web.UI.WebControls.DropDownList appTypeDdl;
        protected global::System.Web.UI.WebControls.Label BatchCodeLbl;
        protected global::System.Web.UI.WebControls.DropDownList BatchCodeDdl;
        protected global::System.Web.UI.WebControls.Label BatchProcessStatusLbl;
        protected global::System.Web.UI.WebControls.DropDownList BatchProcessStatusDdl;
        protected global::System.Web.UI.WebControls.Label FromDtLbl;
        protected global::System.Web.UI.WebControls.TextBox FromDtTxt;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FromDateFlt;
        protected global::System.Web.UI.WebControls.Label ToDtLbl;
        protected global::System.Web.UI.WebControls.TextBox ToDtTxt;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton2;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender ToDtFlt;
        protected global::System.Web.UI.WebControls.Label IpLbl;
        protected global::System.Web.UI.WebControls.TextBox IpTxt;
        protected global::System.Web.UI.WebControls.Label UserIdLbl;
        protected global::System.Web.UI.WebControls.TextBox UserIdTxt;
        protected global::System.Web.UI.WebControls.Button ProceedBtn;
        protected global::System.Web.UI.WebControls.Button RefreshBtn;
        protected global::System.Web.UI.WebControls.Button btnQuit;
        protected global::System.Web.UI.WebControls.Panel gridViewPnl;
        protected global::WebApp.UserControl.GridPager batchProcessGVPager;
        protected global::System.Web.UI.WebControls.GridView batchProcessGrid;
        protected global::System.Web.UI.WebControls.Panel ViewPnl;
        protected global::System.Web.UI.WebControls.Panel batchProcessHeadingPnl;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label BatchIdLbl;
        protected global::System.Web.UI.WebControls.Label BatchIdTxt;
        protected global::System.Web.UI.WebControls.Label ConBatchCodeLbl;
        protected global::System.Web.UI.WebControls.Label BatchCodeTxt;
        protected global::System.Web.UI.WebControls.Label StatusLbl;
        protected global::System.Web.UI.WebControls.Label StatusTxt;
        protected global::System.Web.UI.WebControls.Label StartTsLbl;
        protected global::System.Web.UI.WebControls.Label StartTsTxt;
        protected global::System.Web.UI.WebControls.Label EndTsLbl;
        protected global::System.Web.UI.WebControls.Label EndTsTxt;
        protected global::System.Web.UI.WebControls.Label IPAddressLbl;
        protected global::System.Web.UI.WebControls.Label IPAddressTxt;
        protected global::System.Web.UI.WebControls.Label CreateUsrIdLbl;
        protected global::System.Web.UI.WebControls.Label CreateUsrIdTxt;
        protected global::System.Web.UI.WebControls.Label LastUpdUserIdLbl;
        protected global::System.Web.UI.WebControls.Label LastUpdUserIdTxt;
        protected global::System.Web.UI.WebControls.Label LastUpdTSLbl;
        protected global::System.Web.UI.WebControls.Label LastUpdTSTxt;
        protected global::System.Web.UI.WebControls.GridView batchProcessDetailsGridView;
        protected global::System.Web.UI.WebControls.Button CBackBtn;
        protected global::System.Web.UI.WebControls.Button CQuitBtn;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
    }
}
