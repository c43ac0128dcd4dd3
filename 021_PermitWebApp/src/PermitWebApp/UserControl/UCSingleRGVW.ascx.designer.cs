namespace PermitWebApp.UserControl
{
    public partial class UCSingleRGVW
    {
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;

        protected global::System.Web.UI.WebControls.Panel pnlRegisterddVehicleWeight;

        protected global::System.Web.UI.WebControls.Panel pnlRegisteredVWHdr;

        protected global::System.Web.UI.WebControls.Label Label23;

        protected global::System.Web.UI.HtmlControls.HtmlImage Img24;

        protected global::System.Web.UI.WebControls.Panel pnlRGVWDtl;

        protected global::System.Web.UI.WebControls.Label Label145;

        protected global::System.Web.UI.WebControls.Label Label146;

        protected global::System.Web.UI.WebControls.TextBox txtSRGVWElreriaCarriers;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender ExtFilterTxtSRGVWElreriaCarriers;

        protected global::System.Web.UI.WebControls.Label Label147;

        protected global::System.Web.UI.WebControls.Label Label148;

        protected global::System.Web.UI.WebControls.RadioButtonList rbtnListIRPCabCardFlag;

        protected global::System.Web.UI.WebControls.Label Label149;

        protected global::System.Web.UI.WebControls.TextBox txtSOutOfProvinceRGVWYes;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender ExtFilterTxtSOutOfProvinceRGVWYes;

        protected global::System.Web.UI.WebControls.Label Label150;

        protected global::System.Web.UI.WebControls.TextBox txtSOutOfProvinceRGVWNO;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender ExtFilterTxtSOutOfProvinceRGVWNO;

        protected global::System.Web.UI.WebControls.Panel pnlRegisterddVehicleWeightConfirm;

        protected global::System.Web.UI.WebControls.Panel pnlRegisteredVWHdrConfirm;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Panel pnlRGVWDtlConfirm;

        protected global::System.Web.UI.WebControls.Panel pnlSingleRGVWDtlConfirm;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.Label lblSOntaCarrsRGVWConfirm;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::System.Web.UI.WebControls.Label lblSIRPCabCardFlagConfirm;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::System.Web.UI.WebControls.Label lblSIRPCabCardYesRGVW;

        protected global::System.Web.UI.WebControls.Label Label7;

        protected global::System.Web.UI.WebControls.Label lblSIRPCabcardNoRGVW;
    }
}
