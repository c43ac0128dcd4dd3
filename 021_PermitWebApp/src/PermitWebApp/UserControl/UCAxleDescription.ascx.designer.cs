namespace PermitWebApp.UserControl
{
    public partial class UCAxleDescription
    {
        protected global::System.Web.UI.HtmlControls.HtmlTable tblUCSpecialFieldView;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected global::System.Web.UI.WebControls.Panel pnlNoOfAxles;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblNoOfAxles;
        protected global::System.Web.UI.WebControls.Label lblNoOfAxles;
        protected global::System.Web.UI.WebControls.TextBox txtNoOfAxles;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender flteNoOfAxles;
        protected global::System.Web.UI.WebControls.Button btnNoOfAxles;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img10;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdNoOfAxlePU1;
        protected global::System.Web.UI.WebControls.Label lblNoOfAxlePowerUnit;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdNoOfAxlePU2;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdNoOfAxlePU3;
        protected global::System.Web.UI.WebControls.TextBox txtNoOfAxlesPowerUnit;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img23;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img12;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Td1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Td2;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Td3;
        protected global::System.Web.UI.WebControls.Panel pnlUcMain;
        protected global::System.Web.UI.WebControls.ListView lsvAxleDtlEdit;
        protected global::System.Web.UI.WebControls.Button copyBtn2;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img11;
        protected global::System.Web.UI.WebControls.Button DrawTruckBtn;
        protected global::System.Web.UI.WebControls.Button ClearBtn;
        protected global::System.Web.UI.WebControls.Button ResetBtn;
        protected global::System.Web.UI.WebControls.Panel pnlUcConfirm;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trNoOfAxlePuConf;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label lblNoOfAxlesPowerUnitConf;
        protected global::System.Web.UI.WebControls.ListView lsvAxleDtlConfirm;
    }
}
