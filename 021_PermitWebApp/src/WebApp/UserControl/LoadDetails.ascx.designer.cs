namespace WebApp.UserControl
{
    public partial class LoadDetails
    {
        protected global::System.Web.UI.WebControls.Panel LoadPnl;
        protected global::System.Web.UI.WebControls.Label LoadTypeLbl;
        protected global::System.Web.UI.WebControls.DropDownList LoadTypeDdl;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.WebControls.Label LoadDescLbl;
        protected global::System.Web.UI.WebControls.DropDownList LoadDescDdl;
        protected global::System.Web.UI.WebControls.Panel LoadMakePnl;
        protected global::System.Web.UI.WebControls.Label LoadMakeLbl;
        protected global::System.Web.UI.WebControls.DropDownList LoadMakeDdl;
        protected global::System.Web.UI.WebControls.Panel OtherLoadPnl;
        protected global::System.Web.UI.WebControls.Label OtherLoadTypeLbl;
        protected global::System.Web.UI.WebControls.TextBox OtherLoadTypeTxt;
        protected global::System.Web.UI.WebControls.Panel ManufacturedHomePnl;
        protected global::System.Web.UI.WebControls.Label HouseMoveLicNoLbl;
        protected global::System.Web.UI.WebControls.TextBox HouseMoveLicNoTxt;
        protected global::System.Web.UI.WebControls.Label HouseMoverLicNoLbl;
        protected global::System.Web.UI.WebControls.TextBox HouseMoverLicNoTxt;
        protected global::System.Web.UI.WebControls.Panel ConLoadPnl;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label ConLoadTypeLbl;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label ConLoadDescLbl;
    }
}
