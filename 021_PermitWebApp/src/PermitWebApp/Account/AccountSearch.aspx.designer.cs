namespace PermitWebApp.Account {

    /// <summary>
    /// AccountSearch class.
    /// Screen to create a new account or update an existing account.
    /// </summary>

    public partial class AccountSearch {
        /// <summary>
        /// ValidationSummary1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

        /// <summary>
        /// ShowCAnTinLbl control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label ShowCAnTinLbl;

        /// <summary>
        /// NewSearchPnl control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel NewSearchPnl;

        /// <summary>
        /// OverrideAuthenticator1 control.
        /// </summary>
        protected global::WebApp.UserControl.OverrideAuthenticator OverrideAuthenticator1;

        /// <summary>
        /// lblHdrAccount control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblHdrAccount;

        /// <summary>
        /// lblHdrNewAccount control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblHdrNewAccount;

        /// <summary>
        /// lblClientId control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblClientId;

        /// <summary>
        /// txtClientId control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtClientId;

        /// <summary>
        /// RangeValClientId control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator RangeValClientId;

        /// <summary>
        /// txtClientId_FilteredTextBoxExtender control.
        /// </summary>
        protected global::AjaxControlToolkit.FilteredTextBoxExtender txtClientId_FilteredTextBoxExtender;

        /// <summary>
        /// lblCVOR control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCVOR;

        /// <summary>
        /// colNscNo control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell colNscNo;

        /// <summary>
        /// txtCVOR control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtCVOR;

        /// <summary>
        /// RangeValCVOR control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator RangeValCVOR;

        /// <summary>
        /// txtCVOR_FilteredTextBoxExtender control.
        /// </summary>
        protected global::AjaxControlToolkit.FilteredTextBoxExtender txtCVOR_FilteredTextBoxExtender;

        /// <summary>
        /// lblNscNumber control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblNscNumber;

        /// <summary>
        /// txtNscNumber control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtNscNumber;

        /// <summary>
        /// lblLegalName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblLegalName;

        /// <summary>
        /// txtLegalName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtLegalName;

        /// <summary>
        /// UpdateSearchPnl control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel UpdateSearchPnl;

        /// <summary>
        /// lblHdrUpdateAccountL control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblHdrUpdateAccountL;

        /// <summary>
        /// lblHdrUpdateAccount control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblHdrUpdateAccount;

        /// <summary>
        /// lblUOOAccountNumber control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblUOOAccountNumber;

        /// <summary>
        /// txtUOOAccountNo control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtUOOAccountNo;

        /// <summary>
        /// RangeValUOOAccountNumber control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator RangeValUOOAccountNumber;

        /// <summary>
        /// txtUOOAccountNo_FilteredTextBoxExtender control.
        /// </summary>
        protected global::AjaxControlToolkit.FilteredTextBoxExtender txtUOOAccountNo_FilteredTextBoxExtender;

        /// <summary>
        /// lblUCVOR control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblUCVOR;

        /// <summary>
        /// colUNscNumber control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell colUNscNumber;

        /// <summary>
        /// txtUCVOR control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtUCVOR;

        /// <summary>
        /// RangeValUCVOR control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator RangeValUCVOR;

        /// <summary>
        /// FilteredUCVOR control.
        /// </summary>
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredUCVOR;

        /// <summary>
        /// lblUNscNumber control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblUNscNumber;

        /// <summary>
        /// txtUNscNumber control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtUNscNumber;

        /// <summary>
        /// lblULegalName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblULegalName;

        /// <summary>
        /// txtULegalName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtULegalName;

        /// <summary>
        /// btnProceed control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnProceed;

        /// <summary>
        /// btnRefresh control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnRefresh;

        /// <summary>
        /// btnQuit control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnQuit;

        /// <summary>
        /// btnHelp control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnHelp;

        /// <summary>
        /// pnlNewAccountGrid control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel pnlNewAccountGrid;

        /// <summary>
        /// gvNewAccount control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gvNewAccount;

        /// <summary>
        /// pnlUpdate control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel pnlUpdate;

        /// <summary>
        /// gvUpdateAcc control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gvUpdateAcc;

        /// <summary>
        /// CustValForNewAccount control.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator CustValForNewAccount;

        /// <summary>
        /// CustValForUpdateAccount control.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator CustValForUpdateAccount;
    }
}
