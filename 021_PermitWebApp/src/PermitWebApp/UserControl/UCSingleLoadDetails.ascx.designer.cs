namespace PermitWebApp.UserControl
{
    public partial class UCSingleLoadDetails
    {
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected global::System.Web.UI.WebControls.Panel pnlEditMode;
        protected global::System.Web.UI.WebControls.Label lblSLoadDetails;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtnListLoadDescription;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img19;
        protected global::System.Web.UI.WebControls.Label lblSLoadType;
        protected global::System.Web.UI.WebControls.DropDownList ddlSLoadType;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img20;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.TextBox txtSOther;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnMake;
        protected global::System.Web.UI.WebControls.Label lblMake0;
        protected global::System.Web.UI.WebControls.TextBox txtSMake;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SpnModelNo;
        protected global::System.Web.UI.WebControls.Label lblModelNo0;
        protected global::System.Web.UI.WebControls.TextBox txtSModelNo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SpnSerialNo;
        protected global::System.Web.UI.WebControls.Label lblSerialNo0;
        protected global::System.Web.UI.WebControls.TextBox txtSSerialNo;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender txtSerialNo_FilteredTextBoxExtender;
        protected global::System.Web.UI.WebControls.Label lblIsDisassemblyOrScrap;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtnListDisassemblyOrScrap;
        protected global::System.Web.UI.WebControls.Label lblNoOfItems;
        protected global::System.Web.UI.WebControls.TextBox txtNoOfItemsSelected;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender ExtFilterTxtNoOfItemsSelected;
        protected global::System.Web.UI.WebControls.Panel pnlViewMode;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label lblLoadDescriptionConfirm;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblLoadTypeConfirm;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label lblSOtherConfirm;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblMakeConfirm;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label lblModelNoConfirm;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label lblSerialNoConfirm;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Label lblIsDisassemblyOrScrapConfirm;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lblNoOfItemsConfirm;
    }
}
