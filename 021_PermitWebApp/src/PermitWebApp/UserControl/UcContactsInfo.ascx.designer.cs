namespace PermitWebApp.UserControl
{
    public partial class UcContactsInfo
    {
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;

        protected global::System.Web.UI.WebControls.Panel pnlMain;

        protected global::System.Web.UI.WebControls.Panel pnlContGrid;

        protected global::System.Web.UI.WebControls.GridView grvCont;

        protected global::System.Web.UI.WebControls.Button btnDeleteContact;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ValSpan;

        protected global::System.Web.UI.WebControls.Label Label21;

        protected global::System.Web.UI.WebControls.TextBox txtConNm;

        protected global::System.Web.UI.WebControls.Label Label22;

        protected global::System.Web.UI.WebControls.TextBox txtBussPhNo;

        protected global::System.Web.UI.WebControls.Label Label37;

        protected global::System.Web.UI.WebControls.TextBox txtExtBussPh;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender6;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Span1;

        protected global::System.Web.UI.WebControls.Label Label28;

        protected global::System.Web.UI.WebControls.TextBox txtEmailId;

        protected global::System.Web.UI.WebControls.Label Label32;

        protected global::System.Web.UI.WebControls.TextBox txtCellPh;

        protected global::System.Web.UI.WebControls.Label Label33;

        protected global::System.Web.UI.WebControls.TextBox txtFaxNoCont;

        protected global::System.Web.UI.WebControls.Button btnAddCont;

        protected global::System.Web.UI.WebControls.Button btnUpdateCont;

        protected global::System.Web.UI.WebControls.Panel pnlConfm;

        protected global::System.Web.UI.WebControls.GridView grvContGridConf;
    }
}
