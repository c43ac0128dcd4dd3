<%@ Page Language="C#" MasterPageFile="~/Permit.Master" Inherits="PermitWebApp.LoadDimension.LoadDimensionDetails" %>
<%@ Register TagPrefix="uc" TagName="CommentView" Src="~/UserControl/CommentView.ascx" %>
<%@ Register TagPrefix="uc" TagName="ODOWTransactTab" Src="~/UserControl/ODOWTransactTab.ascx" %>
<%@ Register TagPrefix="uc" TagName="OverrideAuthenticator" Src="~/UserControl/OverrideAuthenticator.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCLoadDimensionDetailsView" Src="~/UserControl/UCLoadDimensionDetailsView.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCMobileCraneVCEInfo" Src="~/UserControl/UCMobileCraneVCEInfo.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCSingleDimensionDetails" Src="~/UserControl/UCSingleDimensionDetails.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCSingleLoadDetails" Src="~/UserControl/UCSingleLoadDetails.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCSingleRGVW" Src="~/UserControl/UCSingleRGVW.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCSpecialFieldView" Src="~/UserControl/UCSpecialFieldView.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:CustomValidator ID="CustomValidator1" runat="server" OnServerValidate="CustomValidator1_ServerValidate" Display="None" />
<uc:ODOWTransactTab ID="TransactTabMenu" runat="server" />
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<uc:OverrideAuthenticator ID="OverrideAuthenticator1" runat="server" />
<asp:Panel ID="PnlMain" runat="server" />
<asp:Panel ID="pnlAccountDtlGroup" runat="server" />
<asp:Panel ID="pnlAccounthdr" runat="server" />
<asp:Label ID="LeftHdrLbl" runat="server" />
<asp:Label ID="lblRightHdrMain" runat="server" />
<asp:Panel ID="pnlAccountDtl" runat="server" />
<asp:Label ID="AccountNoLbl" runat="server" />
<asp:TextBox ID="txtAccNo" runat="server" />
<asp:Label ID="DbaNameLbl" runat="server" />
<asp:TextBox ID="txtLegalName" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:TextBox ID="txtApplicationNo" runat="server" />
<asp:Label ID="USDOTNOLbl" runat="server" />
<asp:TextBox ID="txtCvor" runat="server" />
<asp:Label ID="TinNewLbl" runat="server" />
<asp:TextBox ID="txtNcsNo" runat="server" />
<asp:Label ID="CarrierAppTypeLbl" runat="server" />
<asp:TextBox ID="txtExcemptionCd" runat="server" />
<asp:Panel ID="pnlPermitDtlGroup" runat="server" />
<asp:Panel ID="pnlPermitDtlhdr" runat="server" />
<asp:Label ID="Label20" runat="server" />
<asp:Panel ID="pnlPermitDtl" runat="server" />
<asp:Label ID="lblTransactionType" runat="server" />
<asp:TextBox ID="txtTransationType" runat="server" />
<asp:Label ID="lblPermitNo" runat="server" />
<asp:TextBox ID="txtPermitNo" runat="server" />
<asp:Panel ID="pnlLoadDtlGroup" runat="server" />
<asp:Panel ID="pnlLoadDtlhdr" runat="server" />
<asp:Label ID="Label1" runat="server" />
<img id="Img1Annual" runat="server" />
<asp:Panel ID="pnlLoadDtl" runat="server" />
<uc:UCSpecialFieldView ID="UCSpecialFieldViewEditLDDET" runat="server" />
<asp:Panel ID="pnlAnualLoadDetails" runat="server" />
<table><tr id="trAnLoad" runat="server"><td></td></tr></table>
<asp:Label ID="lblLoadCategory" runat="server" />
<img id="Img25" runat="server" />
<asp:HiddenField ID="hdfLoadCatForDisable" runat="server" />
<asp:Label ID="lblLoadSubCategory" runat="server" />
<asp:Label ID="lblLoadType" runat="server" />
<asp:TextBox ID="txtLoadType" runat="server" />
<asp:Label ID="lblEquipmentType" runat="server" />
<asp:TextBox ID="txtOtherEquipmentType" runat="server" />
<table><tr id="trProjLoad" runat="server"><td></td></tr></table>
<asp:Label ID="lblSLoadDetails" runat="server" />
<asp:Label ID="lblTow" runat="server" />
<asp:Label ID="lblCarry" runat="server" />
<asp:Label ID="lblOperate" runat="server" />
<img id="Img13" runat="server" />
<table><tr id="trProjLoad2" runat="server"><td></td></tr></table>
<asp:Label ID="lblLoadTypePr" runat="server" />
<asp:TextBox ID="txtLoadTypePr" runat="server" />
<asp:Label ID="lblEquipmentTypePr" runat="server" />
<asp:TextBox ID="txtOtherEquipmentTypePr" runat="server" />
<img id="Img14" runat="server" />
<asp:Label ID="lblOther" runat="server" />
<asp:TextBox ID="txtOther" runat="server" />
<asp:HiddenField ID="hdfLoadId" runat="server" />
<asp:HiddenField ID="hdfSWgtRequsted" runat="server" />
<asp:HiddenField ID="hfAuthMvtOfE" runat="server" />
<asp:HiddenField ID="hfAuthMvtOfF" runat="server" />
<asp:HiddenField ID="hdfListofCategory" runat="server" />
<asp:HiddenField ID="hdfLoadCategoryVal" runat="server" />
<asp:HiddenField ID="hdfis" runat="server" />
<asp:HiddenField ID="hdfListofSubCategory" runat="server" />
<asp:HiddenField ID="hdfSubCategoryVal" runat="server" />
<asp:HiddenField ID="hdfListofLoadTypes" runat="server" />
<asp:HiddenField ID="hdfLoadTypeVal" runat="server" />
<asp:HiddenField ID="hdfListOfEquipTypes" runat="server" />
<asp:HiddenField ID="hdfEquipTypeVal" runat="server" />
<asp:HiddenField ID="hdfOtherEquipmentTypeTextVal" runat="server" />
<asp:HiddenField ID="hdfIsMakeFromVCENbr" runat="server" />
<asp:HiddenField ID="hdfIsModelNoFromVCENbr" runat="server" />
<asp:HiddenField ID="hdfIsSerialFromVCENbr" runat="server" />
<asp:HiddenField ID="hdfIsUnitNbrFromVCENbr" runat="server" />
<asp:HiddenField ID="hdfIsNoOfAxleFromVCENbr" runat="server" />
<asp:HiddenField ID="hdfIsNoOfAxleBoomDollyFromVCENbr" runat="server" />
<asp:Label ID="lblVCENoAn" runat="server" />
<asp:TextBox ID="txtVCENoAn" runat="server" />
<img id="Img2" runat="server" />
<asp:HiddenField ID="hdfVCENoFromFind" runat="server" />
<asp:Button ID="btnPopulateVCEDet" runat="server" OnClick="btnPopulateVCEDet_Click" Text="Populate VCEDet" />
<asp:Panel ID="pnlTransaction" runat="server" />
<img id="Img3Annual" runat="server" />
<img id="Img15Project" runat="server" />
<asp:Label ID="lblHtaWidth" runat="server" />
<asp:CheckBox ID="chkHtaWidth" runat="server" />
<asp:Label ID="Label38" runat="server" />
<asp:Label ID="lblTwoLane" runat="server" />
<asp:TextBox ID="txtTwoLane" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtTwoLane_FilteredTextBoxExtender" runat="server" TargetControlID="txtTwoLane" />
<asp:Label ID="lblMultiLane" runat="server" />
<asp:Label ID="lblMultiLaneCol" runat="server" />
<asp:TextBox ID="txtMultiLane" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtMultiLane_FilteredTextBoxExtender" runat="server" TargetControlID="txtMultiLane" />
<asp:HiddenField ID="hdfFillableWidth" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
<img id="Img4Annual" runat="server" />
<img id="Img16Project" runat="server" />
<asp:Label ID="lblHtaLength" runat="server" />
<asp:CheckBox ID="chkHtaLength" runat="server" />
<asp:Label ID="Label39" runat="server" />
<asp:Label ID="lblMaxLength" runat="server" />
<asp:TextBox ID="txtMaxLoadLength" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtMaxLoadLength_FilteredTextBoxExtender" runat="server" TargetControlID="txtMaxLoadLength" />
<asp:HiddenField ID="hdfFillableLength" runat="server" />
<asp:Panel ID="Panel2" runat="server" />
<img id="Img5Annual" runat="server" />
<img id="Img17Project" runat="server" />
<asp:Label ID="lblHtaHeight" runat="server" />
<asp:CheckBox ID="chkHtaHeight" runat="server" />
<asp:Label ID="Label32" runat="server" />
<asp:Label ID="lblMaxHeight" runat="server" />
<asp:TextBox ID="txtMaxHeight" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtMaxHeight_FilteredTextBoxExtender" runat="server" TargetControlID="txtMaxHeight" />
<asp:HiddenField ID="hdfFillableHeight" runat="server" />
<asp:Panel ID="Panel3" runat="server" />
<img id="Img6Annual" runat="server" />
<img id="Img18Project" runat="server" />
<asp:Label ID="lblHtaWeight" runat="server" />
<asp:CheckBox ID="chkHtaWeight" runat="server" />
<asp:Label ID="Label33" runat="server" />
<asp:Label ID="lblStdAnnual" runat="server" />
<asp:CheckBox ID="chkStdAnnual" runat="server" />
<asp:Label ID="Label44" runat="server" />
<table><tr><td id="lblSpecialWtstd" runat="server"></td></tr></table>
<asp:Label ID="lblSpecialWts" runat="server" />
<table><tr><td id="specialwgtsColon" runat="server"></td></tr></table>
<table><tr><td id="chkSpecialWtstd" runat="server"></td></tr></table>
<asp:CheckBox ID="chkSpecialWts" runat="server" />
<asp:Label ID="lblSpclWeightOr" runat="server" />
<table><tr><td id="lblEnhancedPermitWeighttd" runat="server"></td></tr></table>
<asp:Label ID="lblEnhancedPermitWeight" runat="server" />
<table><tr><td id="enhacedwgtsColon" runat="server"></td></tr></table>
<table><tr><td id="chkEnhancedWgttd" runat="server"></td></tr></table>
<asp:CheckBox ID="chkEnhancedWgt" runat="server" />
<asp:HiddenField ID="hdfIsAllDimensionsAreHTAReadOnly" runat="server" />
<img id="Img7" runat="server" />
<div id="MakeMandatory" runat="server"></div>
<asp:Label ID="lblMake" runat="server" />
<asp:TextBox ID="txtMake" runat="server" />
<asp:HiddenField ID="hdfMake" runat="server" />
<div id="ModelMandatory" runat="server"></div>
<asp:Label ID="lblModelNo" runat="server" />
<asp:TextBox ID="txtModelNo" runat="server" />
<asp:HiddenField ID="hdfModel" runat="server" />
<div id="SerialNoMandatory" runat="server"></div>
<asp:Label ID="lblSerialNo" runat="server" />
<asp:TextBox ID="txtSerialNo" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtSerialNo_FilteredTextBoxExtender" runat="server" TargetControlID="txtSerialNo" />
<asp:HiddenField ID="hdfSerialNo" runat="server" />
<asp:Label ID="lblUnitNo" runat="server" />
<asp:TextBox ID="txtUnitNo" runat="server" />
<asp:HiddenField ID="hdfUnitNo" runat="server" />
<div id="NoOfAxlesMandatory" runat="server"></div>
<asp:Label ID="lblNoOfAxles" runat="server" />
<asp:TextBox ID="txtNoOfAxle" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtNoOfAxle_FilteredTextBoxExtender" runat="server" TargetControlID="txtNoOfAxle" />
<asp:HiddenField ID="hdfNoOfAxle" runat="server" />
<asp:Label ID="Label37" runat="server" />
<asp:TextBox ID="txtNoOfAxleOfBoomDolly" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfNoOfAxleOfBoomDolly" runat="server" />
<asp:Label ID="lblRearOverHang" runat="server" />
<asp:TextBox ID="txtRearOverhang" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="fltExtTxtRearOverhang" runat="server" TargetControlID="txtRearOverhang" />
<asp:HiddenField ID="hdfRearOverhang" runat="server" />
<asp:Label ID="lblCommercialVehicleIndicator" runat="server" />
<asp:RadioButton ID="rdoYes" runat="server" />
<asp:RadioButton ID="rdoNo" runat="server" />
<table><tr id="trVin" runat="server"><td></td></tr></table>
<asp:Label ID="lblVin" runat="server" />
<asp:TextBox ID="txtVin" runat="server" />
<asp:HiddenField ID="hdfVin" runat="server" />
<asp:Button ID="btnAddLoadDetails" runat="server" Text="Add Load Details" />
<asp:Button ID="btnUpdateLoadDetails" runat="server" Text="Update Load Details" />
<asp:Button ID="btnClearLoadDetails" runat="server" Text="Clear Load Details" />
<asp:Panel ID="pnLoadDetailsGridContainer" runat="server" />
<asp:GridView ID="gvLoadDetails" runat="server" OnRowDataBound="gvLoadDetails_RowDataBound" AutoGenerateColumns="false" />
<asp:Button ID="ibtnDeleteLoadDetails" runat="server" Text="Delete Load Details" />
<asp:Panel ID="pnlSingleLoadDetails" runat="server" />
<uc:UCSingleLoadDetails ID="UCSingleLoadDetailsEdit" runat="server" />
<asp:Panel ID="pnlDimensionDtlGroup" runat="server" />
<asp:HiddenField ID="hdfTotalReqWeight1" runat="server" />
<asp:HiddenField ID="hdfTotalReqWeight2" runat="server" />
<asp:Panel ID="pnlDimensionDtlHdr" runat="server" />
<asp:Label ID="Label27" runat="server" />
<img id="Img21" runat="server" />
<uc:UCSpecialFieldView ID="UCSpecialFieldViewEditDimDET" runat="server" />
<asp:Panel ID="pnlDimensionDtl" runat="server" />
<uc:UCSingleDimensionDetails ID="UCSingleDimensionDetailsEdit" runat="server" />
<asp:Panel ID="pnlVehicleDetailsVCE" runat="server" />
<asp:Panel ID="pnlVehicleDetailsVCEHeader" runat="server" />
<asp:Label ID="Label15" runat="server" />
<asp:Panel ID="pnlVehicleDetailsVCEBody" runat="server" />
<asp:Label ID="Label16" runat="server" />
<asp:TextBox ID="txtCarrierIdentification" runat="server" />
<table><tr id="tr2Main" runat="server"><td></td></tr></table>
<asp:Label ID="lblMakeVCE" runat="server" />
<asp:TextBox ID="txtMakeVCE" runat="server" />
<asp:Label ID="lblModel" runat="server" />
<asp:TextBox ID="txtModel" runat="server" />
<asp:Label ID="lblSerialNoVCE" runat="server" />
<asp:TextBox ID="txtSerialNoVCE" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtSerialNoVCE_FilteredTextBoxExtender" runat="server" TargetControlID="txtSerialNoVCE" />
<table><tr id="tr3Main" runat="server"><td></td></tr></table>
<asp:Label ID="lblWidth" runat="server" />
<asp:CheckBox ID="chkHTA" runat="server" OnCheckedChanged="chkHTA_CheckedChanged" AutoPostBack="true" />
<asp:TextBox ID="txtWidth" runat="server" OnTextChanged="txtWidth_TextChanged" AutoPostBack="true" />
<ajaxToolkit:FilteredTextBoxExtender ID="WidthExt" runat="server" TargetControlID="" />
<asp:Label ID="lblLength" runat="server" />
<asp:CheckBox ID="chkLengthHTA" runat="server" OnCheckedChanged="chkLengthHTA_CheckedChanged" AutoPostBack="true" />
<asp:TextBox ID="txtLength" runat="server" OnTextChanged="txtLength_TextChanged" AutoPostBack="true" />
<ajaxToolkit:FilteredTextBoxExtender ID="LengthExt" runat="server" TargetControlID="" />
<asp:Label ID="lblExstAPmtNo" runat="server" />
<asp:TextBox ID="txtExstAPmtNo" runat="server" />
<asp:Panel ID="pnlAxleDtlParent" runat="server" />
<asp:Panel ID="pnlAxleDtlHdr" runat="server" />
<asp:Label ID="lblAxleDesc1Header" runat="server" />
<img id="Img8" runat="server" />
<ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
<ajaxToolkit:TabPanel ID="tabpnlAxleDescription1" runat="server" HeaderText="tabpnl Axle Description1">
</ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:Panel ID="pnlAxleDtlGroup" runat="server" />
<asp:Panel ID="pnlAxleDtl" runat="server" />
<asp:PlaceHolder ID="UCSpecialFieldViewEditAXLDETPH" runat="server" />
<asp:Panel ID="pnlAnnualAxleDtl" runat="server" />
<table id="Table1" runat="server"></table>
<table><tr id="Tr1" runat="server"><td></td></tr></table>
<table><tr><td id="Td1" runat="server"></td></tr></table>
<asp:Label ID="Label35" runat="server" />
<table><tr><td id="Td2" runat="server"></td></tr></table>
<table><tr><td id="Td3" runat="server"></td></tr></table>
<asp:TextBox ID="txtUnitNbrGroup" runat="server" />
<table><tr><td id="Td4" runat="server"></td></tr></table>
<asp:Label ID="Label36" runat="server" />
<table><tr><td id="Td5" runat="server"></td></tr></table>
<table><tr><td id="Td6" runat="server"></td></tr></table>
<asp:TextBox ID="txtVinGroup" runat="server" />
<table><tr><td id="Td7" runat="server"></td></tr></table>
<asp:Label ID="Label34" runat="server" />
<table><tr><td id="Td8" runat="server"></td></tr></table>
<table><tr><td id="Td9" runat="server"></td></tr></table>
<asp:TextBox ID="txtPlateNbrGroup" runat="server" />
<asp:Panel ID="pnlSingleAxleDtl" runat="server" />
<table id="Table3" runat="server"></table>
<table><tr id="Tr2" runat="server"><td></td></tr></table>
<table><tr><td id="Td10" runat="server"></td></tr></table>
<table><tr><td id="Td11" runat="server"></td></tr></table>
<table><tr><td id="Td12" runat="server"></td></tr></table>
<table><tr><td id="Td13" runat="server"></td></tr></table>
<table><tr><td id="Td14" runat="server"></td></tr></table>
<table><tr><td id="Td15" runat="server"></td></tr></table>
<table><tr><td id="Td16" runat="server"></td></tr></table>
<table><tr id="Tr1stAxleVCENbrRow" runat="server"><td></td></tr></table>
<table><tr><td id="Td17" runat="server"></td></tr></table>
<asp:Label ID="Label31" runat="server" />
<table><tr><td id="Td18" runat="server"></td></tr></table>
<table><tr><td id="Td19" runat="server"></td></tr></table>
<asp:TextBox ID="txtSVceNO" runat="server" />
<asp:HiddenField ID="hfSVceNo" runat="server" />
<table><tr><td id="Td20" runat="server"></td></tr></table>
<asp:Label ID="Label29" runat="server" />
<table><tr><td id="Td21" runat="server"></td></tr></table>
<table><tr><td id="Td22" runat="server"></td></tr></table>
<asp:RadioButtonList ID="rbtnListVceWeightType" runat="server" />
<table><tr><td id="Td23" runat="server"></td></tr></table>
<asp:Button ID="btnFindVce" runat="server" OnClick="btnFindVce_Click" Text="Find Vce" />
<img id="Img9" runat="server" />
<table><tr><td id="Td24" runat="server"></td></tr></table>
<table><tr><td id="Td25" runat="server"></td></tr></table>
<asp:PlaceHolder ID="UCAxleDescriptionEditPH" runat="server" />
<ajaxToolkit:TabContainer ID="tabpnlAxleDescription2Container" runat="server">
<ajaxToolkit:TabPanel ID="tabpnlAxleDescription2" runat="server" HeaderText="tabpnl Axle Description2">
</ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:Panel ID="pnlAxleDtlGroup2" runat="server" />
<asp:Panel ID="pnlAxleDtl2" runat="server" />
<asp:Panel ID="pnlSingleAxleDtl2" runat="server" />
<table id="Table5" runat="server"></table>
<table><tr id="Tr4" runat="server"><td></td></tr></table>
<table><tr><td id="Td26" runat="server"></td></tr></table>
<table><tr><td id="Td27" runat="server"></td></tr></table>
<table><tr><td id="Td28" runat="server"></td></tr></table>
<table><tr><td id="Td29" runat="server"></td></tr></table>
<table><tr><td id="Td30" runat="server"></td></tr></table>
<table><tr><td id="Td31" runat="server"></td></tr></table>
<table><tr><td id="Td32" runat="server"></td></tr></table>
<table><tr id="Tr2ndAxleVCENbrRow" runat="server"><td></td></tr></table>
<table><tr><td id="Td33" runat="server"></td></tr></table>
<asp:Label ID="Label312" runat="server" />
<table><tr><td id="Td34" runat="server"></td></tr></table>
<table><tr><td id="Td35" runat="server"></td></tr></table>
<asp:TextBox ID="txtSVceNO2" runat="server" />
<asp:HiddenField ID="hfSVceNo2" runat="server" />
<table><tr><td id="Td36" runat="server"></td></tr></table>
<asp:Label ID="Label292" runat="server" />
<table><tr><td id="Td37" runat="server"></td></tr></table>
<table><tr><td id="Td38" runat="server"></td></tr></table>
<asp:RadioButtonList ID="rbtnListVceWeightType2" runat="server" />
<table><tr><td id="Td39" runat="server"></td></tr></table>
<asp:Button ID="btnFindVce2" runat="server" Text="Find Vce2" />
<img id="Img09" runat="server" />
<table><tr><td id="Td40" runat="server"></td></tr></table>
<table><tr><td id="Td41" runat="server"></td></tr></table>
<asp:PlaceHolder ID="UCAxleDescriptionEdit2PH" runat="server" />
<uc:UCSingleRGVW ID="UCSingleRGVWEdit" runat="server" />
<uc:UCMobileCraneVCEInfo ID="UCMobileCraneVCEInfoEdit" runat="server" />
<asp:Panel ID="pnlComment" runat="server" />
<uc:CommentView ID="CommentView1" runat="server" />
<asp:Panel ID="pnlbutton" runat="server" />
<asp:Button ID="btnProceed" runat="server" OnClick="btnProceed_Click" Text="Proceed" />
<asp:Button ID="btnRefresh" runat="server" OnClick="btnRefresh_Click" Text="Refresh" />
<asp:Button ID="btnQuit" runat="server" OnClick="btnQuit_Click" Text="Quit" />
<ajaxToolkit:ConfirmButtonExtender ID="btnQuit_ConfirmButtonExtender" runat="server" TargetControlID="btnQuit" />
<table><tr><td id="tdSaveQuit" runat="server"></td></tr></table>
<asp:Button ID="btnQuitSave" runat="server" OnClick="btnQuitSave_Click" Text="Quit Save" />
<asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" Text="Cancel" />
<ajaxToolkit:ConfirmButtonExtender ID="btnCancel_ConfirmButtonExtender" runat="server" TargetControlID="btnCancel" />
<asp:Button ID="btnHelp" runat="server" Text="Help" />
<asp:Panel ID="PnlConfirm" runat="server" />
<uc:UCLoadDimensionDetailsView ID="UCLoadDimensionDetailsView1" runat="server" />
<table id="ConButtonTable" runat="server"></table>
<asp:Button ID="btnConProceed" runat="server" OnClick="btnConProceed_Click" Text="Con Proceed" />
<asp:Button ID="btnConBack" runat="server" OnClick="btnConBack_Click" Text="Con Back" />
<asp:Button ID="btnUpdateAxle" runat="server" OnClick="btnUpdateAxle_Click" Text="Update Axle" />
</asp:Content>
