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
<uc:OverrideAuthenticator ID="OverrideAuthenticator1" runat="server" Visible="false" />
<asp:Panel ID="PnlMain" runat="server">
<asp:Panel ID="pnlAccountDtlGroup" runat="server">
<asp:Panel ID="pnlAccounthdr" runat="server"><asp:Label ID="LeftHdrLbl" runat="server" Text="Account Details" /> <asp:Label ID="lblRightHdrMain" runat="server" /></asp:Panel>
<asp:Panel ID="pnlAccountDtl" runat="server">
<table>
<tr><td><asp:Label ID="AccountNoLbl" runat="server" Text="Account No" /></td><td><asp:TextBox ID="txtAccNo" runat="server" /></td><td><asp:Label ID="DbaNameLbl" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="txtLegalName" runat="server" /></td><td><asp:Label ID="Label3" runat="server" Text="Application No" /></td><td><asp:TextBox ID="txtApplicationNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="USDOTNOLbl" runat="server" Text="CVOR" /></td><td><asp:TextBox ID="txtCvor" runat="server" /></td><td><asp:Label ID="TinNewLbl" runat="server" Text="NSC Number" /></td><td><asp:TextBox ID="txtNcsNo" runat="server" /></td><td><asp:Label ID="CarrierAppTypeLbl" runat="server" Text="Exemption Code" /></td><td><asp:TextBox ID="txtExcemptionCd" runat="server" /></td></tr>
</table>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlPermitDtlGroup" runat="server">
<asp:Panel ID="pnlPermitDtlhdr" runat="server"><asp:Label ID="Label20" runat="server" Text="Permit Details" /></asp:Panel>
<asp:Panel ID="pnlPermitDtl" runat="server">
<table><tr><td><asp:Label ID="lblTransactionType" runat="server" Text="Transaction Type" /></td><td><asp:TextBox ID="txtTransationType" runat="server" /></td><td><asp:Label ID="lblPermitNo" runat="server" Text="Permit No" /></td><td><asp:TextBox ID="txtPermitNo" runat="server" /></td></tr></table>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlLoadDtlGroup" runat="server">
<asp:Panel ID="pnlLoadDtlhdr" runat="server"><asp:Label ID="Label1" runat="server" Text="Load Details" /> <img id="Img1Annual" runat="server" /></asp:Panel>
<asp:Panel ID="pnlLoadDtl" runat="server">
<uc:UCSpecialFieldView ID="UCSpecialFieldViewEditLDDET" runat="server" />
<asp:Panel ID="pnlAnualLoadDetails" runat="server">
<table>
<tr id="trAnLoad" runat="server"><td></td></tr>
<tr><td><asp:Label ID="lblLoadCategory" runat="server" Text="Load Category" /></td><td><img id="Img25" runat="server" /><asp:HiddenField ID="hdfLoadCatForDisable" runat="server" /></td><td><asp:Label ID="lblLoadSubCategory" runat="server" Text="Load Sub Category" /></td></tr>
<tr><td><asp:Label ID="lblLoadType" runat="server" Text="Load Type" /></td><td><asp:TextBox ID="txtLoadType" runat="server" /></td><td><asp:Label ID="lblEquipmentType" runat="server" Text="Equipment Type" /></td><td><asp:TextBox ID="txtOtherEquipmentType" runat="server" /></td></tr>
<tr id="trProjLoad" runat="server"><td></td></tr>
<tr><td><asp:Label ID="lblSLoadDetails" runat="server" Text="Load Description" /></td><td><asp:Label ID="lblTow" runat="server" /> <asp:Label ID="lblCarry" runat="server" /> <asp:Label ID="lblOperate" runat="server" /> <img id="Img13" runat="server" /></td></tr>
<tr id="trProjLoad2" runat="server"><td></td></tr>
<tr><td><asp:Label ID="lblLoadTypePr" runat="server" Text="Load Type" /></td><td><asp:TextBox ID="txtLoadTypePr" runat="server" /></td><td><asp:Label ID="lblEquipmentTypePr" runat="server" Text="Equipment Type" /></td><td><asp:TextBox ID="txtOtherEquipmentTypePr" runat="server" /> <img id="Img14" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblOther" runat="server" Text="Other" /></td><td><asp:TextBox ID="txtOther" runat="server" /></td></tr>
</table>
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
<table><tr><td><asp:Label ID="lblVCENoAn" runat="server" Text="VCE No" /></td><td><asp:TextBox ID="txtVCENoAn" runat="server" /> <img id="Img2" runat="server" /><asp:HiddenField ID="hdfVCENoFromFind" runat="server" /> <asp:Button ID="btnPopulateVCEDet" runat="server" OnClick="btnPopulateVCEDet_Click" Text="Populate VCE Details" /></td></tr></table>
<asp:Panel ID="pnlTransaction" runat="server">
<img id="Img3Annual" runat="server" /><img id="Img15Project" runat="server" />
<table>
<tr><td><asp:Label ID="lblHtaWidth" runat="server" Text="Width Within HTA" /></td><td><asp:CheckBox ID="chkHtaWidth" runat="server" /></td><td><asp:Label ID="Label38" runat="server" Text="Width" /></td><td><asp:Label ID="lblTwoLane" runat="server" Text="Two Lane" /></td><td><asp:TextBox ID="txtTwoLane" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtTwoLane_FilteredTextBoxExtender" runat="server" TargetControlID="txtTwoLane" /></td><td><asp:Label ID="lblMultiLane" runat="server" Text="Multi Lane" /><asp:Label ID="lblMultiLaneCol" runat="server" Text=":" /></td><td><asp:TextBox ID="txtMultiLane" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtMultiLane_FilteredTextBoxExtender" runat="server" TargetControlID="txtMultiLane" /><asp:HiddenField ID="hdfFillableWidth" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="Panel1" runat="server">
<img id="Img4Annual" runat="server" /><img id="Img16Project" runat="server" />
<table>
<tr><td><asp:Label ID="lblHtaLength" runat="server" Text="Length Within HTA" /></td><td><asp:CheckBox ID="chkHtaLength" runat="server" /></td><td><asp:Label ID="Label39" runat="server" Text="Length" /></td><td><asp:Label ID="lblMaxLength" runat="server" Text="Maximum Length" /></td><td><asp:TextBox ID="txtMaxLoadLength" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtMaxLoadLength_FilteredTextBoxExtender" runat="server" TargetControlID="txtMaxLoadLength" /><asp:HiddenField ID="hdfFillableLength" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="Panel2" runat="server">
<img id="Img5Annual" runat="server" /><img id="Img17Project" runat="server" />
<table>
<tr><td><asp:Label ID="lblHtaHeight" runat="server" Text="Height Within HTA" /></td><td><asp:CheckBox ID="chkHtaHeight" runat="server" /></td><td><asp:Label ID="Label32" runat="server" Text="Height" /></td><td><asp:Label ID="lblMaxHeight" runat="server" Text="Maximum Height" /></td><td><asp:TextBox ID="txtMaxHeight" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtMaxHeight_FilteredTextBoxExtender" runat="server" TargetControlID="txtMaxHeight" /><asp:HiddenField ID="hdfFillableHeight" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="Panel3" runat="server">
<img id="Img6Annual" runat="server" /><img id="Img18Project" runat="server" />
<table>
<tr><td><asp:Label ID="lblHtaWeight" runat="server" Text="Weight Within HTA" /></td><td><asp:CheckBox ID="chkHtaWeight" runat="server" /></td><td><asp:Label ID="Label33" runat="server" Text="Weight" /></td><td><asp:Label ID="lblStdAnnual" runat="server" Text="Standard Annual" /></td><td><asp:CheckBox ID="chkStdAnnual" runat="server" /></td><td><asp:Label ID="Label44" runat="server" Text="or" /></td>
<td id="lblSpecialWtstd" runat="server"></td><td><asp:Label ID="lblSpecialWts" runat="server" Text="Special Weights" /></td><td id="specialwgtsColon" runat="server"></td><td id="chkSpecialWtstd" runat="server"></td><td><asp:CheckBox ID="chkSpecialWts" runat="server" /></td><td><asp:Label ID="lblSpclWeightOr" runat="server" Text="or" /></td>
<td id="lblEnhancedPermitWeighttd" runat="server"></td><td><asp:Label ID="lblEnhancedPermitWeight" runat="server" Text="Enhanced Permit Weight" /></td><td id="enhacedwgtsColon" runat="server"></td><td id="chkEnhancedWgttd" runat="server"></td><td><asp:CheckBox ID="chkEnhancedWgt" runat="server" /></td></tr>
</table>
<asp:HiddenField ID="hdfIsAllDimensionsAreHTAReadOnly" runat="server" />
<img id="Img7" runat="server" />
<table>
<tr><td><div id="MakeMandatory" runat="server"></div><asp:Label ID="lblMake" runat="server" Text="Make" /></td><td><asp:TextBox ID="txtMake" runat="server" /><asp:HiddenField ID="hdfMake" runat="server" /></td><td><div id="ModelMandatory" runat="server"></div><asp:Label ID="lblModelNo" runat="server" Text="Model No" /></td><td><asp:TextBox ID="txtModelNo" runat="server" /><asp:HiddenField ID="hdfModel" runat="server" /></td><td><div id="SerialNoMandatory" runat="server"></div><asp:Label ID="lblSerialNo" runat="server" Text="Serial No" /></td><td><asp:TextBox ID="txtSerialNo" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtSerialNo_FilteredTextBoxExtender" runat="server" TargetControlID="txtSerialNo" /><asp:HiddenField ID="hdfSerialNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblUnitNo" runat="server" Text="Unit No" /></td><td><asp:TextBox ID="txtUnitNo" runat="server" /><asp:HiddenField ID="hdfUnitNo" runat="server" /></td><td><div id="NoOfAxlesMandatory" runat="server"></div><asp:Label ID="lblNoOfAxles" runat="server" Text="No Of Axles" /></td><td><asp:TextBox ID="txtNoOfAxle" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtNoOfAxle_FilteredTextBoxExtender" runat="server" TargetControlID="txtNoOfAxle" /><asp:HiddenField ID="hdfNoOfAxle" runat="server" /></td><td><asp:Label ID="Label37" runat="server" Text="No Of Axles Of Boom Dolly" /></td><td><asp:TextBox ID="txtNoOfAxleOfBoomDolly" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="" /><asp:HiddenField ID="hdfNoOfAxleOfBoomDolly" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblRearOverHang" runat="server" Text="Rear Overhang" /></td><td><asp:TextBox ID="txtRearOverhang" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="fltExtTxtRearOverhang" runat="server" TargetControlID="txtRearOverhang" /><asp:HiddenField ID="hdfRearOverhang" runat="server" /></td><td><asp:Label ID="lblCommercialVehicleIndicator" runat="server" Text="Commercial Vehicle" /></td><td><asp:RadioButton ID="rdoYes" runat="server" Text="Yes" /><asp:RadioButton ID="rdoNo" runat="server" Text="No" /></td></tr>
<tr id="trVin" runat="server"><td></td></tr>
<tr><td><asp:Label ID="lblVin" runat="server" Text="VIN" /></td><td><asp:TextBox ID="txtVin" runat="server" /><asp:HiddenField ID="hdfVin" runat="server" /></td></tr>
</table>
<asp:Button ID="btnAddLoadDetails" runat="server" Text="Add Load Details" />
<asp:Button ID="btnUpdateLoadDetails" runat="server" Text="Update Load Details" />
<asp:Button ID="btnClearLoadDetails" runat="server" Text="Clear Load Details" />
<asp:Panel ID="pnLoadDetailsGridContainer" runat="server" Visible="false">
<asp:GridView ID="gvLoadDetails" runat="server" OnRowDataBound="gvLoadDetails_RowDataBound" AutoGenerateColumns="false" />
<asp:Button ID="ibtnDeleteLoadDetails" runat="server" Text="Delete Load Details" />
</asp:Panel>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlSingleLoadDetails" runat="server">
<uc:UCSingleLoadDetails ID="UCSingleLoadDetailsEdit" runat="server" />
</asp:Panel>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlDimensionDtlGroup" runat="server">
<asp:HiddenField ID="hdfTotalReqWeight1" runat="server" />
<asp:HiddenField ID="hdfTotalReqWeight2" runat="server" />
<asp:Panel ID="pnlDimensionDtlHdr" runat="server"><asp:Label ID="Label27" runat="server" Text="Dimension Details" /> <img id="Img21" runat="server" /></asp:Panel>
<uc:UCSpecialFieldView ID="UCSpecialFieldViewEditDimDET" runat="server" />
<asp:Panel ID="pnlDimensionDtl" runat="server">
<uc:UCSingleDimensionDetails ID="UCSingleDimensionDetailsEdit" runat="server" />
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlVehicleDetailsVCE" runat="server">
<asp:Panel ID="pnlVehicleDetailsVCEHeader" runat="server"><asp:Label ID="Label15" runat="server" Text="Vehicle Details" /></asp:Panel>
<asp:Panel ID="pnlVehicleDetailsVCEBody" runat="server">
<table>
<tr><td><asp:Label ID="Label16" runat="server" Text="Carrier Identification" /></td><td><asp:TextBox ID="txtCarrierIdentification" runat="server" /></td></tr>
<tr id="tr2Main" runat="server"><td></td></tr>
<tr><td><asp:Label ID="lblMakeVCE" runat="server" Text="Make" /></td><td><asp:TextBox ID="txtMakeVCE" runat="server" /></td><td><asp:Label ID="lblModel" runat="server" Text="Model" /></td><td><asp:TextBox ID="txtModel" runat="server" /></td><td><asp:Label ID="lblSerialNoVCE" runat="server" Text="Serial No" /></td><td><asp:TextBox ID="txtSerialNoVCE" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtSerialNoVCE_FilteredTextBoxExtender" runat="server" TargetControlID="txtSerialNoVCE" /></td></tr>
<tr id="tr3Main" runat="server"><td></td></tr>
<tr><td><asp:Label ID="lblWidth" runat="server" Text="Width" /></td><td><asp:CheckBox ID="chkHTA" runat="server" OnCheckedChanged="chkHTA_CheckedChanged" AutoPostBack="true" /> <asp:TextBox ID="txtWidth" runat="server" OnTextChanged="txtWidth_TextChanged" AutoPostBack="true" />
<ajaxToolkit:FilteredTextBoxExtender ID="WidthExt" runat="server" TargetControlID="" /></td><td><asp:Label ID="lblLength" runat="server" Text="Length" /></td><td><asp:CheckBox ID="chkLengthHTA" runat="server" OnCheckedChanged="chkLengthHTA_CheckedChanged" AutoPostBack="true" /> <asp:TextBox ID="txtLength" runat="server" OnTextChanged="txtLength_TextChanged" AutoPostBack="true" />
<ajaxToolkit:FilteredTextBoxExtender ID="LengthExt" runat="server" TargetControlID="" /></td><td><asp:Label ID="lblExstAPmtNo" runat="server" Text="Existing Annual Permit No" /></td><td><asp:TextBox ID="txtExstAPmtNo" runat="server" /></td></tr>
</table>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlAxleDtlParent" runat="server">
<asp:Panel ID="pnlAxleDtlHdr" runat="server"><asp:Label ID="lblAxleDesc1Header" runat="server" Text="Axle Details" /> <img id="Img8" runat="server" /></asp:Panel>
<ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
<ajaxToolkit:TabPanel ID="tabpnlAxleDescription1" runat="server" HeaderText="Axle Description 1">
</ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:Panel ID="pnlAxleDtlGroup" runat="server">
<asp:Panel ID="pnlAxleDtl" runat="server">
<asp:PlaceHolder ID="UCSpecialFieldViewEditAXLDETPH" runat="server" />
<asp:Panel ID="pnlAnnualAxleDtl" runat="server">
<table id="Table1" runat="server"></table>
<table>
<tr id="Tr1" runat="server"><td></td></tr>
<tr><td id="Td1" runat="server"></td><td><asp:Label ID="Label35" runat="server" Text="Unit No" /></td><td id="Td2" runat="server"></td><td id="Td3" runat="server"></td><td><asp:TextBox ID="txtUnitNbrGroup" runat="server" /></td><td id="Td4" runat="server"></td><td><asp:Label ID="Label36" runat="server" Text="VIN" /></td><td id="Td5" runat="server"></td><td id="Td6" runat="server"></td><td><asp:TextBox ID="txtVinGroup" runat="server" /></td><td id="Td7" runat="server"></td><td><asp:Label ID="Label34" runat="server" Text="Plate No" /></td><td id="Td8" runat="server"></td><td id="Td9" runat="server"></td><td><asp:TextBox ID="txtPlateNbrGroup" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnlSingleAxleDtl" runat="server">
<table id="Table3" runat="server"></table>
<table>
<tr id="Tr2" runat="server"><td></td></tr>
<tr><td id="Td10" runat="server"></td><td id="Td11" runat="server"></td><td id="Td12" runat="server"></td><td id="Td13" runat="server"></td><td id="Td14" runat="server"></td><td id="Td15" runat="server"></td><td id="Td16" runat="server"></td></tr>
<tr id="Tr1stAxleVCENbrRow" runat="server"><td></td></tr>
<tr><td id="Td17" runat="server"></td><td><asp:Label ID="Label31" runat="server" Text="VCE No" /></td><td id="Td18" runat="server"></td><td id="Td19" runat="server"></td><td><asp:TextBox ID="txtSVceNO" runat="server" /><asp:HiddenField ID="hfSVceNo" runat="server" /></td><td id="Td20" runat="server"></td><td><asp:Label ID="Label29" runat="server" Text="VCE Weight Type" /></td><td id="Td21" runat="server"></td><td id="Td22" runat="server"></td><td><asp:RadioButtonList ID="rbtnListVceWeightType" runat="server" /></td><td id="Td23" runat="server"></td><td><asp:Button ID="btnFindVce" runat="server" OnClick="btnFindVce_Click" Text="Find VCE" /> <img id="Img9" runat="server" /></td><td id="Td24" runat="server"></td><td id="Td25" runat="server"></td></tr>
</table>
<asp:PlaceHolder ID="UCAxleDescriptionEditPH" runat="server" />
</asp:Panel>
</asp:Panel>
</asp:Panel>
<ajaxToolkit:TabContainer ID="tabpnlAxleDescription2Container" runat="server">
<ajaxToolkit:TabPanel ID="tabpnlAxleDescription2" runat="server" HeaderText="Axle Description 2">
</ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:Panel ID="pnlAxleDtlGroup2" runat="server">
<asp:Panel ID="pnlAxleDtl2" runat="server">
<asp:Panel ID="pnlSingleAxleDtl2" runat="server">
<table id="Table5" runat="server"></table>
<table>
<tr id="Tr4" runat="server"><td></td></tr>
<tr><td id="Td26" runat="server"></td><td id="Td27" runat="server"></td><td id="Td28" runat="server"></td><td id="Td29" runat="server"></td><td id="Td30" runat="server"></td><td id="Td31" runat="server"></td><td id="Td32" runat="server"></td></tr>
<tr id="Tr2ndAxleVCENbrRow" runat="server"><td></td></tr>
<tr><td id="Td33" runat="server"></td><td><asp:Label ID="Label312" runat="server" Text="VCE No" /></td><td id="Td34" runat="server"></td><td id="Td35" runat="server"></td><td><asp:TextBox ID="txtSVceNO2" runat="server" /><asp:HiddenField ID="hfSVceNo2" runat="server" /></td><td id="Td36" runat="server"></td><td><asp:Label ID="Label292" runat="server" Text="VCE Weight Type" /></td><td id="Td37" runat="server"></td><td id="Td38" runat="server"></td><td><asp:RadioButtonList ID="rbtnListVceWeightType2" runat="server" /></td><td id="Td39" runat="server"></td><td><asp:Button ID="btnFindVce2" runat="server" Text="Find VCE" /> <img id="Img09" runat="server" /></td><td id="Td40" runat="server"></td><td id="Td41" runat="server"></td></tr>
</table>
<asp:PlaceHolder ID="UCAxleDescriptionEdit2PH" runat="server" />
</asp:Panel>
</asp:Panel>
</asp:Panel>
</asp:Panel>
<uc:UCSingleRGVW ID="UCSingleRGVWEdit" runat="server" />
<uc:UCMobileCraneVCEInfo ID="UCMobileCraneVCEInfoEdit" runat="server" />
<asp:Panel ID="pnlComment" runat="server"><uc:CommentView ID="CommentView1" runat="server" /></asp:Panel>
<asp:Panel ID="pnlbutton" runat="server">
<asp:Button ID="btnProceed" runat="server" OnClick="btnProceed_Click" Text="Proceed" />
<asp:Button ID="btnRefresh" runat="server" OnClick="btnRefresh_Click" Text="Refresh" />
<asp:Button ID="btnQuit" runat="server" OnClick="btnQuit_Click" Text="Quit" />
<ajaxToolkit:ConfirmButtonExtender ID="btnQuit_ConfirmButtonExtender" runat="server" TargetControlID="btnQuit" />
<table><tr><td id="tdSaveQuit" runat="server"></td></tr></table>
<asp:Button ID="btnQuitSave" runat="server" OnClick="btnQuitSave_Click" Text="Save and Quit" />
<asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" Text="Cancel" />
<ajaxToolkit:ConfirmButtonExtender ID="btnCancel_ConfirmButtonExtender" runat="server" TargetControlID="btnCancel" />
<asp:Button ID="btnHelp" runat="server" Text="Help" />
<asp:Button ID="btnUpdateAxle" runat="server" OnClick="btnUpdateAxle_Click" Text="Update Axle" />
</asp:Panel>
</asp:Panel>
<asp:Panel ID="PnlConfirm" runat="server" Visible="false">
<uc:UCLoadDimensionDetailsView ID="UCLoadDimensionDetailsView1" runat="server" />
<table id="ConButtonTable" runat="server"></table>
<asp:Button ID="btnConProceed" runat="server" OnClick="btnConProceed_Click" Text="Proceed" />
<asp:Button ID="btnConBack" runat="server" OnClick="btnConBack_Click" Text="Back" />
</asp:Panel>
</asp:Content>
