namespace WebApp.LoadDimension
{

    public partial class BridgeWegCal
    {

        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// ToolkitScriptManager1 control.
        /// </summary>
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;

        /// <summary>
        /// ValidationSummary control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary;

        /// <summary>
        /// DisAxlVal control.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator DisAxlVal;

        /// <summary>
        /// HdPnl control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel HdPnl;

        /// <summary>
        /// BrFrWgCalPnl control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel BrFrWgCalPnl;

        /// <summary>
        /// DisLbl control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label DisLbl;

        /// <summary>
        /// DisFtTxt control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox DisFtTxt;

        /// <summary>
        /// Label1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label1;

        /// <summary>
        /// DisInTxt control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox DisInTxt;

        /// <summary>
        /// Label2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label2;

        /// <summary>
        /// AxleLbl control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label AxleLbl;

        /// <summary>
        /// AxleTxt control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox AxleTxt;

        /// <summary>
        /// MaxWgLbl control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label MaxWgLbl;

        /// <summary>
        /// Label3 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label3;

        /// <summary>
        /// MaxWgTxt control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox MaxWgTxt;

        /// <summary>
        /// CalBtn control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button CalBtn;

        /// <summary>
        /// RefreshBtn control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button RefreshBtn;

        /// <summary>
        /// QuitBtn control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button QuitBtn;

        /// <summary>
        /// AxleTxtVal control.
        /// </summary>
        protected global::AjaxControlToolkit.FilteredTextBoxExtender AxleTxtVal;

        /// <summary>
        /// DisFtTxtVal control.
        /// </summary>
        protected global::AjaxControlToolkit.FilteredTextBoxExtender DisFtTxtVal;

        /// <summary>
        /// DisInTxtVal control.
        /// </summary>
        protected global::AjaxControlToolkit.FilteredTextBoxExtender DisInTxtVal;
    }
}
