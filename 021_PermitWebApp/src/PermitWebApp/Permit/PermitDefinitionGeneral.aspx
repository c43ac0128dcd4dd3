<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Permit.PermitDefinitionGeneral" %>
<%@ Register TagPrefix="uc" TagName="ODOWPermitDefTab" Src="~/Permit/ODOWPermitDefTab.ascx" %>
<%-- The permit definition's general page (the menu's PermitDefGeneral, the definition tabs' first step): each control its code-behind
     names, its buttons; the document, role, load detail and special field grids' rows (an absent limit shows N/A, as the code reads it back); the other grids without rows but the columns the code hides. Proceed saves the definition and goes on to the fees. --%>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<uc:ODOWPermitDefTab ID="ODOWPermitDefTab" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Panel ID="Headerpnl" runat="server" />
<asp:Label ID="LeftHdrLbl" runat="server" />
<asp:Label ID="RightHdrLbl" runat="server" />
<asp:Panel ID="PermitDefPnl" runat="server" />
<asp:Panel ID="PermitInfoPnl" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Panel ID="pnlPermitInformation" runat="server" />
<asp:Label ID="lblPermitCategory" runat="server" Text="Permit Category" />
<asp:DropDownList ID="ddlPermitCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="PermitCategoryDdl_SelectedIndexChanged" />
<asp:Label ID="lblPermitType" runat="server" Text="Permit Type" />
<asp:DropDownList ID="ddlPermitType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="PermitTypeDdl_SelectedIndexChanged" />
<asp:Label ID="lblPermitCode" runat="server" Text="Permit Code" />
<asp:TextBox ID="txtPermitCode" runat="server" />
<asp:Label ID="lblPermitDesc" runat="server" Text="Permit Desc" />
<asp:TextBox ID="txtPermitDesc" runat="server" />
<asp:Label ID="lblPermitStatus" runat="server" Text="Permit Status" />
<asp:DropDownList ID="ddlPermitStatus" runat="server" />
<asp:Label ID="lblPermitName" runat="server" Text="Permit Name" />
<asp:TextBox ID="txtPermitNameEn" runat="server" />
<asp:Label ID="lblPermitNameFr" runat="server" Text="Permit Name Fr" />
<asp:TextBox ID="txtPermitNameFr" runat="server" />
<span id="spanDurEst" runat="server"></span>
<asp:Label ID="lblDuration" runat="server" Text="Duration" />
<asp:TextBox ID="txtDuration" runat="server" />
<asp:DropDownList ID="ddlDuration" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDuration_selectedIndexChanged" />
<asp:HiddenField ID="hdfDurationEditLogic" runat="server" />
<asp:HiddenField ID="hdfDurationEditLogicParam" runat="server" />
<asp:Button ID="btnAdvanceDuration" runat="server" Text="Advance Duration" OnClick="btnAdvanceDuration_Click" CausesValidation="false" />
<asp:Label ID="lblEffDate" runat="server" Text="Eff Date" />
<asp:TextBox ID="txtEffDate" runat="server" />
<asp:Label ID="lblExpDate" runat="server" Text="Exp Date" />
<asp:TextBox ID="txtExpDate" runat="server" />
<asp:Panel ID="pnlTransaction" runat="server" />
<asp:Label ID="lblAllowCancellation0" runat="server" Text="Allow Cancellation" />
<asp:CheckBox ID="chkAllowCancellation" runat="server" />
<asp:Label ID="lblAllowReplace" runat="server" Text="Allow Replace" />
<asp:CheckBox ID="chkAllowReplace" runat="server" />
<asp:Label ID="lblNoOfReplace" runat="server" Text="No Of Replace" />
<asp:TextBox ID="txtNoOfReplace" runat="server" />
<asp:Label ID="lblAllowHold" runat="server" Text="Allow Hold" />
<asp:CheckBox ID="chkAllowHold" runat="server" />
<asp:Label ID="lblHoldDuration" runat="server" Text="Hold Duration" />
<asp:TextBox ID="txtHoldDuration" runat="server" />
<asp:DropDownList ID="ddlHoldDuration" runat="server" />
<asp:Label ID="lblNoOftimesHold" runat="server" Text="No Oftimes Hold" />
<asp:TextBox ID="txtNoOftimesHold" runat="server" />
<asp:Label ID="lblAllowRenewal" runat="server" Text="Allow Renewal" />
<asp:CheckBox ID="chkAllowRenewal" runat="server" />
<asp:Label ID="lblAllowAmendment" runat="server" Text="Allow Amendment" />
<asp:CheckBox ID="chkAllowAmendment" runat="server" />
<asp:Label ID="lblNoOfAmendments" runat="server" Text="No Of Amendments" />
<asp:TextBox ID="txtNoOfAmendments" runat="server" />
<asp:Label ID="lblNoElementsAutoIss" runat="server" Text="No Elements Auto Iss" />
<asp:TextBox ID="txtNoOfElementsForAutoIss" runat="server" />
<asp:Panel ID="pnlPermitParameters" runat="server" />
<asp:Label ID="lblAllowVehEvlConfNo" runat="server" Text="Allow Veh Evl Conf No" />
<asp:CheckBox ID="chkAllowVehEvlConfNo" runat="server" />
<asp:Label ID="lblAllowIdenticaPermit" runat="server" Text="Allow Identica Permit" />
<asp:CheckBox ID="chkAllowIdenticalPermits" runat="server" />
<asp:Label ID="lblNoOfIdenticalPermit0" runat="server" Text="No Of Identical Permit" />
<asp:TextBox ID="txtNoOfidenticalPermit" runat="server" />
<asp:Label ID="lblAllowFleetPermit" runat="server" Text="Allow Fleet Permit" />
<asp:CheckBox ID="chkAllowFleetPermit" runat="server" />
<asp:Panel ID="pnlIssuanceInformation" runat="server" />
<asp:Label ID="lblAutoIssuance" runat="server" Text="Auto Issuance" />
<asp:CheckBox ID="chkAutoIssuance" runat="server" />
<asp:Label ID="lblForwardToHeadOffice" runat="server" Text="Forward To Head Office" />
<asp:CheckBox ID="chkForwardToHeadOffice" runat="server" />
<asp:Label ID="lblForwToThunderBay" runat="server" Text="Forw To Thunder Bay" />
<asp:CheckBox ID="chkForwToThunderBay" runat="server" />
<asp:Label ID="lblAutoIssuanceRenwl" runat="server" Text="Auto Issuance Renwl" />
<asp:CheckBox ID="chkAutoIssuanceRenwl" runat="server" />
<asp:Label ID="lblSelfIssuance" runat="server" Text="Self Issuance" />
<asp:CheckBox ID="chkSelfIssuance" runat="server" />
<asp:Label ID="lblAutoIssuanceRepl" runat="server" Text="Auto Issuance Repl" />
<asp:CheckBox ID="chkAutoIssuanceRepl" runat="server" />
<asp:Panel ID="pnlProcessFlow" runat="server" />
<asp:Label ID="lblLoadAndDimension" runat="server" Text="Load And Dimension" />
<asp:CheckBox ID="chkLoadAndDimention" runat="server" />
<asp:Label ID="lblRouting" runat="server" Text="Routing" />
<asp:CheckBox ID="chkRouting" runat="server" />
<asp:Label ID="lblSVC" runat="server" Text="SVC" />
<asp:CheckBox ID="chkSVC" runat="server" />
<asp:Label ID="lblRunBridgeFormula" runat="server" Text="Run Bridge Formula" />
<asp:CheckBox ID="chkRunBridgeFormula" runat="server" />
<asp:Panel ID="pnlOtherConfiguration" runat="server" />
<asp:Label ID="lblAllowNoOfLoads" runat="server" Text="Allow No Of Loads" />
<asp:CheckBox ID="chkAllowNoOfLoads" runat="server" />
<asp:Panel ID="hdrPercentageRule" runat="server" />
<asp:Label ID="lblAllowPercentageRule" runat="server" Text="Allow Percentage Rule" />
<asp:CheckBox ID="chkAllowPercentageRule" runat="server" />
<asp:Label ID="lblPercentageValue" runat="server" Text="Percentage Value" />
<asp:TextBox ID="txtPercentageValue" runat="server" />
<asp:Label ID="lblAllowNoOfPermit" runat="server" Text="Allow No Of Permit" />
<asp:TextBox ID="txtAllowNoOfPermit" runat="server" />
<asp:Label ID="lblAppForm" runat="server" Text="App Form" />
<asp:FileUpload ID="fuAppForm" runat="server" />
<asp:Label ID="lblPermitTemplate" runat="server" Text="Permit Template" />
<asp:DropDownList ID="ddlPermitTemplate" runat="server" />
<asp:Label ID="Label46" runat="server" />
<asp:TextBox ID="txtStaleDatedApplications" runat="server" />
<asp:Label ID="lblPrintOnSecurePaper" runat="server" Text="Print On Secure Paper" />
<asp:CheckBox ID="chkPrintOnSecurePaper" runat="server" />
<asp:Label ID="lblPrintOnSecurePaperForAmend" runat="server" Text="Print On Secure Paper For Amend" />
<asp:CheckBox ID="chkPrintOnSecurePaperForAmend" runat="server" />
<asp:Label ID="lblNoOfCertificate" runat="server" Text="No Of Certificate" />
<asp:TextBox ID="txtNoOfCertificate" runat="server" />
<asp:Label ID="lblPayment" runat="server" Text="Payment" />
<asp:CheckBox ID="chkPayment" runat="server" />
<asp:Panel ID="pnlAddRolesGroup" runat="server" />
<asp:Panel ID="pnlAddRoles" runat="server" />
<asp:Label ID="Label27" runat="server" />
<asp:Image ID="imgRolesArrow" runat="server" />
<asp:Panel ID="pnlpmtRolesAdd" runat="server" />
<asp:Label ID="lblRole" runat="server" Text="Role" />
<asp:DropDownList ID="ddlRoles" runat="server" />
<asp:Button ID="btnRoleAddDoc" runat="server" Text="Role Add Doc" OnClick="btnRoleAddDoc_Click" CausesValidation="false" />
<asp:Button ID="btnRoleUpdate" runat="server" Text="Role Update" OnClick="btnRoleUpdate_Click" CausesValidation="false" />
<asp:Button ID="btnRoleDelete" runat="server" Text="Role Delete" OnClick="btnRoleDelete_Click" CausesValidation="false" />
<asp:Button ID="btnRoleClear" runat="server" Text="Role Clear" OnClick="btnRoleClear_Click" CausesValidation="false" />
<asp:Panel ID="pnlRolesMvtOfGrid" runat="server" />
<asp:GridView ID="gvUserRoles" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvUserRoles_SelectedIndexChanged"><Columns><asp:TemplateField><ItemTemplate>
<asp:CheckBox ID="chkDelete" runat="server" /><asp:HiddenField ID="hdfRoleName" runat="server" Value='<%# Eval("RoleName") %>' />
<asp:LinkButton ID="lbtnRoleName" runat="server" CommandName="Select" CausesValidation="false" Text='<%# Eval("RoleName") %>' />
</ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Panel ID="pntDocument" runat="server" />
<asp:Label ID="lblDocHeading" runat="server" Text="Doc Heading" />
<asp:Image ID="imgDocumentArrow" runat="server" />
<asp:Panel ID="pnlDocumentDesc" runat="server" />
<asp:Label ID="lblDocumentName" runat="server" Text="Document Name" />
<asp:DropDownList ID="ddlDocType" runat="server" />
<asp:Button ID="btnAddDoc" runat="server" Text="Add Doc" OnClick="btnAddDoc_Click" />
<asp:Label ID="lblDocName" runat="server" Text="Doc Name" />
<asp:TextBox ID="txtDocName" runat="server" />
<asp:Label ID="lblDocDesc" runat="server" Text="Doc Desc" />
<asp:TextBox ID="txtDocDesc" runat="server" />
<asp:Panel ID="pnlDocCollectionGridContainer" runat="server" />
<asp:GridView ID="grvDocCollection" runat="server" AutoGenerateColumns="false" OnRowDataBound="grvDocCollection_RowDataBound"><Columns><asp:TemplateField><ItemTemplate>
<asp:CheckBox ID="chkDelDocCollection" runat="server" /><asp:LinkButton ID="lbtnDocName" runat="server" CausesValidation="false" Text='<%# Eval("DocName") %>' />
<asp:Label ID="lblDocDesc" runat="server" Text='<%# Eval("DocDesc") %>' />
<asp:CheckBox ID="chkNew" runat="server" Text="New" Checked='<%# Eval("IsMandatoryForNew") %>' />
<asp:CheckBox ID="chkRenewal" runat="server" Text="Renewal" Checked='<%# Eval("IsMandatoryForRenewal") %>' />
<asp:CheckBox ID="chkReplacement" runat="server" Text="Replacement" Checked='<%# Eval("IsMandatoryForReplacement") %>' />
<asp:CheckBox ID="chkAmendment" runat="server" Text="Amendment" Checked='<%# Eval("IsMandatoryForAmendment") %>' />
<asp:CheckBox ID="chkHold" runat="server" Text="Hold" Checked='<%# Eval("IsMandatoryForHold") %>' />
<asp:CheckBox ID="chkCancellation" runat="server" Text="Cancellation" Checked='<%# Eval("IsMandatoryForCancellation") %>' />
</ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Button ID="btnDeleteDoc" runat="server" Text="Delete Doc" OnClick="btnDeleteDoc_Click" CausesValidation="false" />
<ajaxToolkit:CollapsiblePanelExtender ID="pnlDocCollectionCollapsible" runat="server" TargetControlID="pnlDocCollectionGridContainer" />
<asp:Panel ID="pnlAttachmentGroup" runat="server" />
<asp:Panel ID="pnlPmtAttUploadHdr" runat="server" />
<asp:Label ID="lblPmtAttUpload" runat="server" Text="Pmt Att Upload" />
<asp:Image ID="imgAttachmentsArrow" runat="server" />
<asp:Panel ID="pnlpmtAttUpload" runat="server" />
<td id="tdGenSvcPermitName1" runat="server"></td>
<asp:Label ID="Label4" runat="server" />
<td id="tdGenSvcPermitName2" runat="server"></td>
<td id="tdGenSvcPermitName3" runat="server"></td>
<asp:DropDownList ID="ddlPermitName" runat="server" />
<asp:FileUpload ID="fuPmtAtt" runat="server" />
<asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" CausesValidation="false" />
<asp:GridView ID="gvDocuments" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvDocuments_SelectedIndexChanged" OnRowDataBound="gvDocuments_RowDataBound"><Columns><asp:TemplateField /><asp:TemplateField /><asp:TemplateField /></Columns></asp:GridView>
<asp:Button ID="btnDeleteAttachments" runat="server" Text="Delete Attachments" OnClick="btnDeleteAttachments_Click" CausesValidation="false" />
<asp:Panel ID="pnlAuthMvtOfGroup" runat="server" />
<asp:Panel ID="pnlAuthMvtOfHdr" runat="server" />
<asp:Label ID="lblAuthMvtOf" runat="server" Text="Auth Mvt Of" />
<asp:Image ID="imgAuthMvtOfArrow" runat="server" />
<asp:Panel ID="pnlAuthMvtOf" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:TextBox ID="txtAuthMvtOfESVC" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:TextBox ID="txtAuthMvtOfFSVC" runat="server" />
<tr id="trPermitNameAuthMvrOf" runat="server"><td></td></tr>
<asp:Label ID="Label9" runat="server" />
<asp:DropDownList ID="ddlPermitNameAuthMvtOf" runat="server" />
<asp:Button ID="btnAddAuthMvtOf" runat="server" Text="Add Auth Mvt Of" OnClick="btnAddAuthMvtOf_Click" CausesValidation="false" />
<asp:Button ID="btnUpdateAuthMvtOf" runat="server" Text="Update Auth Mvt Of" OnClick="btnUpdateAuthMvtOf_Click" CausesValidation="false" />
<asp:Button ID="btnClearAuthMvtOf" runat="server" Text="Clear Auth Mvt Of" OnClick="btnClearAuthMvtOf_Click" CausesValidation="false" />
<asp:Panel ID="pnlAuthMvtOfGrid" runat="server" />
<asp:GridView ID="gvAuthMvrOf" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvAuthMvrOf_SelectedIndexChanged" OnRowDataBound="gvAuthMvrOf_RowDataBound"><Columns><asp:TemplateField /><asp:TemplateField /><asp:TemplateField /><asp:TemplateField /></Columns></asp:GridView>
<asp:Button ID="ibtnDelAuthMvtOf" runat="server" Text="Del Auth Mvt Of" OnClick="ibtnDelAuthMvtOf_Click" CausesValidation="false" />
<asp:Panel ID="pnlLoadGroup" runat="server" />
<asp:Panel ID="pnlLoadDetailsHeading" runat="server" />
<asp:Label ID="lblLoadDetailsHeading" runat="server" Text="Load Details Heading" />
<asp:Image ID="imgLoadDetailsArrow" runat="server" />
<asp:Panel ID="pnlLoadDetails" runat="server" />
<ajaxToolkit:CollapsiblePanelExtender ID="pnlLoadDetailsCollapsiblePnl" runat="server" TargetControlID="pnlLoadDetails" />
<tr id="trProjLoad" runat="server"><td></td></tr>
<asp:Label ID="lblLoadPanelType" runat="server" Text="Load Panel Type" />
<td id="rdoLoadPanelType" runat="server"></td>
<asp:RadioButton ID="rdoLoadPanelOpt0" runat="server" GroupName="LoadPanel" AutoPostBack="true" OnCheckedChanged="rdoLoadPanel_CheckedChanged" />
<asp:RadioButton ID="rdoLoadPanelOpt1" runat="server" GroupName="LoadPanel" AutoPostBack="true" OnCheckedChanged="rdoLoadPanel_CheckedChanged" />
<asp:RadioButton ID="rdoLoadPanelOpt2" runat="server" GroupName="LoadPanel" AutoPostBack="true" OnCheckedChanged="rdoLoadPanel_CheckedChanged" />
<asp:RadioButton ID="rdoLoadPanelOpt3" runat="server" GroupName="LoadPanel" AutoPostBack="true" OnCheckedChanged="rdoLoadPanel_CheckedChanged" />
<asp:Panel ID="pnlAnnualLoadDtl" runat="server" />
<asp:Label ID="lblLoadCategory" runat="server" Text="Load Category" />
<asp:DropDownList ID="ddlLoadCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlLoadCategory_SelectedIndexChanged" />
<td id="tdSubCat1" runat="server"></td>
<asp:Label ID="lblLoadSubCategory" runat="server" Text="Load Sub Category" />
<td id="tdSubCat2" runat="server"></td>
<td id="tdSubCat3" runat="server"></td>
<asp:DropDownList ID="ddlSubCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSubCategory_SelectedIndexChanged" />
<td id="tdLoadAutoSelected1" runat="server"></td>
<asp:Label ID="lblAutoSelectedLD" runat="server" Text="Auto Selected LD" />
<td id="tdLoadAutoSelected2" runat="server"></td>
<td id="tdLoadAutoSelected3" runat="server"></td>
<asp:CheckBox ID="chkAutoSelected" runat="server" />
<asp:Label ID="lblLoadType" runat="server" Text="Load Type" />
<asp:DropDownList ID="ddlLoadType" runat="server" />
<asp:Label ID="lblEquipmentType" runat="server" Text="Equipment Type" />
<asp:DropDownList ID="ddlEquipmentType" runat="server" />
<td id="tdLoadAutoIssu1" runat="server"></td>
<asp:Label ID="lblAutoIssuanceLD" runat="server" Text="Auto Issuance LD" />
<td id="tdLoadAutoIssu2" runat="server"></td>
<td id="tdLoadAutoIssu3" runat="server"></td>
<asp:CheckBox ID="chkAutoIssuanceLD" runat="server" />
<asp:Label ID="lblAuthMvtOfE" runat="server" Text="Auth Mvt Of E" />
<asp:TextBox ID="txtAuthMvtOfE" runat="server" />
<asp:Label ID="lblAuthMvtOfF" runat="server" Text="Auth Mvt Of F" />
<asp:TextBox ID="txtAuthMvtOfF" runat="server" />
<asp:Panel ID="pnlWidth" runat="server" />
<asp:Label ID="Label43" runat="server" />
<asp:CheckBox ID="chkWidthFillable" runat="server" />
<asp:Label ID="Label37" runat="server" />
<asp:Label ID="lblHtaWidth" runat="server" Text="Hta Width" />
<asp:CheckBox ID="chkHtaWidth" runat="server" />
<asp:Label ID="Label38" runat="server" />
<asp:Label ID="lblTwoLane" runat="server" Text="Two Lane" />
<asp:Label ID="lblMultiLane" runat="server" Text="Multi Lane" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="lblColon" runat="server" Text="Colon" />
<asp:TextBox ID="txtTwoLane" runat="server" />
<asp:TextBox ID="txtMultiLane" runat="server" />
<asp:Panel ID="pnlHeight" runat="server" />
<asp:Label ID="Label45" runat="server" />
<asp:CheckBox ID="chkHeightFillable" runat="server" />
<asp:Label ID="Label42" runat="server" />
<asp:Label ID="lblHtaHeight" runat="server" Text="Hta Height" />
<asp:CheckBox ID="chkHtaHeight" runat="server" />
<asp:Label ID="Label40" runat="server" />
<asp:Label ID="lblMaxHeight" runat="server" Text="Max Height" />
<asp:TextBox ID="txtMaxHeight" runat="server" />
<asp:Panel ID="pnlLength0" runat="server" />
<asp:Label ID="Label44" runat="server" />
<asp:CheckBox ID="chkLengthFillable" runat="server" />
<asp:Label ID="Label41" runat="server" />
<asp:Label ID="lblHtaLength" runat="server" Text="Hta Length" />
<asp:CheckBox ID="chkHtaLength" runat="server" />
<asp:Label ID="Label39" runat="server" />
<asp:Label ID="lblMaxLength" runat="server" Text="Max Length" />
<asp:TextBox ID="txtMaxLoadLength" runat="server" />
<asp:Panel ID="pnlWeight" runat="server" />
<asp:Label ID="lblHtaWeight" runat="server" Text="Hta Weight" />
<asp:CheckBox ID="chkHtaWeight" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lblStdAnnual" runat="server" Text="Std Annual" />
<asp:CheckBox ID="chkStdAnnual" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="lblSpecialWts" runat="server" Text="Special Wts" />
<asp:CheckBox ID="chkSpecialWts" runat="server" />
<asp:Label ID="Label25" runat="server" />
<asp:Label ID="lblEnhanceWts" runat="server" Text="Enhance Wts" />
<asp:CheckBox ID="chkEnhancedWgt" runat="server" />
<asp:Button ID="btnAddLoadDetails" runat="server" Text="Add Load Details" OnClick="btnAddLoadDetails_Click" />
<asp:Button ID="btnUpdateLoadDetails" runat="server" Text="Update Load Details" OnClick="btnUpdateLoadDetails_Click" />
<asp:Button ID="btnClearLoadDetails" runat="server" Text="Clear Load Details" OnClick="btnClearLoadDetails_Click" CausesValidation="false" />
<asp:Panel ID="pnLoadDetailsGridContainer" runat="server" />
<asp:GridView ID="grvLoadDetails" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="grvLoadDetails_SelectedIndexChanged" OnRowCreated="grvLoadDetails_RowCreated"><Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkDelLoadDetails" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:HiddenField ID="hfLoadCategoryCd" runat="server" Value='<%# Eval("LoadCategoryCd") %>' /><asp:LinkButton ID="lnkbtnLoadCategoryString" runat="server" CommandName="Select" CausesValidation="false" Text='<%# Eval("LoadCategoryString") %>' /><asp:HiddenField ID="hfAuthMvtOfE" runat="server" Value='<%# Eval("AuthorizingLoadDescE") %>' /><asp:HiddenField ID="hfAuthMvtOfF" runat="server" Value='<%# Eval("AuthorizingLoadDescF") %>' /><asp:Label ID="lblAllwAutoIssuance" runat="server" Text='<%# Eval("AllwAutoIssuance") %>' /><asp:Label ID="lblAutoSelecte" runat="server" Text='<%# Eval("AllwAutoSelected") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:HiddenField ID="hdfLoadSubCategoryCd" runat="server" Value='<%# Eval("LoadSubCategoryCd") %>' /><asp:HiddenField ID="hdfLoadSubCategoryE" runat="server" Value='<%# Eval("LoadSubCategoryE") %>' /><asp:HiddenField ID="hdfLoadSubCategoryF" runat="server" Value='<%# Eval("LoadSubCategoryF") %>' /><asp:Label ID="lblLoadSubCategoryString" runat="server" Text='<%# Eval("LoadSubCategoryString") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:HiddenField ID="hfLoadTypeCd" runat="server" Value='<%# Eval("LoadTypeCd") %>' /><asp:HiddenField ID="hfLoadTypeE" runat="server" Value='<%# Eval("LoadTypeE") %>' /><asp:HiddenField ID="hfLoadTypeF" runat="server" Value='<%# Eval("LoadTypeF") %>' /><asp:Label ID="lblLoadTypeString" runat="server" Text='<%# Eval("LoadTypeString") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:HiddenField ID="hfEquipTypeCd" runat="server" Value='<%# Eval("EquipTypeCd") %>' /><asp:HiddenField ID="hfEquipTypeE" runat="server" Value='<%# Eval("EquipTypeE") %>' /><asp:HiddenField ID="hfEquipTypeF" runat="server" Value='<%# Eval("EquipTypeF") %>' /><asp:Label ID="lblEquipTypeString" runat="server" Text='<%# Eval("EquipTypeString") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblWidthFillableF" runat="server" Text='<%# Eval("WidthFillableF") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblWidthHtaOnly" runat="server" Text='<%# Eval("WidthHtaOnly") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblAllwdWidthTwoLane" runat="server" Text='<%# (decimal)Eval("AllwdWidthTwoLane") == 0 ? "N/A" : Eval("AllwdWidthTwoLane") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblAllwdWidthMultiLane" runat="server" Text='<%# (decimal)Eval("AllwdWidthMultiLane") == 0 ? "N/A" : Eval("AllwdWidthMultiLane") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblHeightFillableF" runat="server" Text='<%# Eval("HeightFillableF") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblHeightHtaOnly" runat="server" Text='<%# Eval("HeightHtaOnly") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblAllwdHeight" runat="server" Text='<%# (decimal)Eval("AllwdHeight") == 0 ? "N/A" : Eval("AllwdHeight") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblLengthFillableF" runat="server" Text='<%# Eval("LengthFillableF") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblLengthHtaOnly" runat="server" Text='<%# Eval("LengthHtaOnly") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblAllwdLength" runat="server" Text='<%# (decimal)Eval("AllwdLength") == 0 ? "N/A" : Eval("AllwdLength") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblWeightHtaOnly" runat="server" Text='<%# Eval("WeightHtaOnly") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblWeightStdOnly" runat="server" Text='<%# Eval("WeightStdOnly") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblWeightSpcOnly" runat="server" Text='<%# Eval("WeightSpcOnly") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblWeightEnhOnly" runat="server" Text='<%# Eval("WeightEnhOnly") %>' /></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
<asp:Button ID="ibtnDeleteLoadDetails" runat="server" Text="Delete Load Details" OnClick="ibtnDeleteLoadDetails_Click" CausesValidation="false" />
<asp:Panel ID="pnlSingleLoadDtl" runat="server" />
<ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
<ajaxToolkit:TabPanel ID="tabpnlTow" runat="server" HeaderText="Tow"><ContentTemplate>
<asp:CheckBoxList ID="chklistSinglLoads" runat="server" />
</ContentTemplate></ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabpnlCarry" runat="server" HeaderText="Carry"><ContentTemplate>
<asp:CheckBoxList ID="chklistSinglLoadsCarry" runat="server" />
</ContentTemplate></ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabpnlOperate" runat="server" HeaderText="Operate"><ContentTemplate>
<asp:CheckBoxList ID="chklistSinglLoadsOperate" runat="server" />
</ContentTemplate></ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:Panel ID="SpFieldsPnl" runat="server" />
<asp:Label ID="Label8" runat="server" />
<asp:Image ID="SpFieldsArrowsImg" runat="server" />
<asp:Panel ID="SpecialFieldsGridPnl" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:DropDownList ID="ddlScreen" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlScreen_SelectedIndexChanged" />
<asp:HiddenField ID="hdfIsStoredInDBEdit" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:DropDownList ID="ddlSection" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSection_SelectedIndexChanged" />
<asp:HiddenField ID="hdfPermitSeqNbr" runat="server" />
<asp:Label ID="Label12" runat="server" />
<asp:TextBox ID="txtFieldName" runat="server" />
<asp:Label ID="Label30" runat="server" />
<asp:TextBox ID="txtFieldNameFr" runat="server" />
<asp:Label ID="Label15" runat="server" />
<asp:TextBox ID="txtFieldDescription" runat="server" />
<asp:Label ID="Label47" runat="server" />
<asp:TextBox ID="txtFieldDescriptionFr" runat="server" />
<asp:Label ID="Label17" runat="server" />
<asp:DropDownList ID="ddlFieldType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFieldType_SelectedIndexChanged" />
<asp:Label ID="Label13" runat="server" />
<asp:TextBox ID="txtDropDownValues" runat="server" />
<asp:Image ID="HelpImg" runat="server" />
<asp:Label ID="Label14" runat="server" />
<asp:TextBox ID="txtDefaultValue" runat="server" />
<asp:CheckBox ID="chkDefaultValue" runat="server" />
<asp:Label ID="Label29" runat="server" />
<asp:DropDownList ID="ddlFieldTable" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFieldTable_SelectedIndexChanged"><asp:ListItem Value="     " Text="None" /></asp:DropDownList>
<asp:Label ID="Label16" runat="server" />
<asp:DropDownList ID="ddlFieldStatus" runat="server" />
<asp:Label ID="Label18" runat="server" />
<asp:DropDownList ID="ddlFieldRow" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem></asp:DropDownList>
<asp:Label ID="Label28" runat="server" />
<asp:DropDownList ID="ddlColumn" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem></asp:DropDownList>
<asp:Label ID="Label26" runat="server" />
<asp:Label ID="Label19" runat="server" />
<asp:CheckBox ID="chkRequired" runat="server" />
<asp:Label ID="Label20" runat="server" />
<asp:DropDownList ID="ddlFieldDataType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFieldDataType_SelectedIndexChanged" />
<asp:Label ID="Label21" runat="server" />
<asp:CheckBox ID="chkIsMultiline" runat="server" />
<asp:Label ID="Label23" runat="server" />
<asp:TextBox ID="txtMinValue" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtMinValue_FilteredTextBoxExtender" runat="server" TargetControlID="txtMinValue" />
<ajaxToolkit:CalendarExtender ID="txtMinValue_CalendarExtender" runat="server" TargetControlID="txttemp" />
<asp:Label ID="Label22" runat="server" />
<asp:TextBox ID="txtMaxValue" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtMaxValue_FilteredTextBoxExtender" runat="server" TargetControlID="txtMaxValue" />
<ajaxToolkit:CalendarExtender ID="txtMaxValue_CalendarExtender" runat="server" TargetControlID="txttemp" />
<asp:Label ID="Label24" runat="server" />
<asp:TextBox ID="txtMaxLength" runat="server" />
<asp:HiddenField ID="hdfDSFW" runat="server" />
<asp:HiddenField ID="hdfUSFW" runat="server" />
<asp:TextBox ID="txttemp" runat="server" />
<asp:Button ID="btnAddField" runat="server" Text="Add Field" OnClick="btnAddField_Click" />
<asp:Button ID="btnUpdateField" runat="server" Text="Update Field" OnClick="btnUpdateField_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" CausesValidation="false" />
<asp:Panel ID="pnlSFGridContainer" runat="server" />
<asp:GridView ID="SpecialFieldsGrid" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="SpecialFieldsGrid_SelectedIndexChanged"><Columns><asp:TemplateField><ItemTemplate>
<asp:CheckBox ID="SPFieldDelChk" runat="server" /><asp:LinkButton ID="lnkSPFieldName" runat="server" CommandName="Select" CausesValidation="false" Text='<%# Eval("FieldName") %>' /><asp:HiddenField ID="hdfFieldNameFr" runat="server" Value='<%# Eval("FieldNameF") %>' />
<asp:HiddenField ID="hdfScreenid" runat="server" Value='<%# Eval("ScreenIdString") %>' /><asp:Label ID="lblScreenName" runat="server" Text='<%# Eval("ScreenName") %>' /><asp:HiddenField ID="hdfSectionid" runat="server" Value='<%# Eval("UserControlIdString") %>' /><asp:Label ID="lblSectionName" runat="server" Text='<%# Eval("UserControlName") %>' />
<asp:Label ID="txtSPFieldDesc" runat="server" Text='<%# Eval("FieldDesc") %>' /><asp:HiddenField ID="hdfFieldDescFr" runat="server" Value='<%# Eval("FieldDescF") %>' /><asp:HiddenField ID="hdfFieldtype" runat="server" Value='<%# Eval("FieldType") %>' /><asp:Label ID="lblFieldTypeName" runat="server" Text='<%# Eval("FieldTypeName") %>' /><asp:Label ID="lblFieldTableName" runat="server" Text='<%# Eval("TableName") %>' />
<asp:Label ID="txtSPFieldValidations" runat="server" Text='<%# Eval("FieldValidations") %>' /><asp:Label ID="txtSPFieldOptions" runat="server" Text='<%# Eval("FieldOptions") %>' /><asp:HiddenField ID="hdfDefaultValue" runat="server" Value='<%# Eval("DefaultValue") %>' /><asp:HiddenField ID="hdfStatusInd" runat="server" Value='<%# Eval("FieldStatInd") %>' />
<asp:HiddenField ID="hdfrow" runat="server" Value='<%# Eval("RowID") %>' /><asp:HiddenField ID="hdfColumn" runat="server" Value='<%# Eval("ColumnID") %>' /><asp:HiddenField ID="hdfIsStoredInDB" runat="server" Value='<%# Eval("IsStoredInDB") %>' />
</ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Button ID="ibtnDeleteSF" runat="server" Text="Delete SF" OnClick="btnDelete_Click" CausesValidation="false" />
<ajaxToolkit:CollapsiblePanelExtender ID="SpFieldsPnlCollapsiblePnl" runat="server" TargetControlID="SpecialFieldsGridPnl" />
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
<asp:Button ID="btnDone" runat="server" Text="Done" OnClick="btnDone_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" CausesValidation="false" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<asp:Button ID="btnQuitBtn" runat="server" Text="Quit Btn" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="CustomValidator_ServerValidate" />
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<ajaxToolkit:ModalPopupExtender ID="AdvanceDurationModalPopup" runat="server" TargetControlID="hiddenTargetControlForModalPopup" PopupControlID="pnlAdvanceDuration" />
<asp:Button ID="hiddenTargetControlForModalPopup" runat="server" CausesValidation="false" />
<asp:Panel ID="pnlAdvanceDuration" runat="server" />
<asp:Panel ID="pnlAdvanceDurationDragHandle" runat="server" />
<asp:ValidationSummary ID="ValidationSummary2" runat="server" />
<asp:Label ID="lblDynamicRule" runat="server" Text="Dynamic Rule" />
<asp:DropDownList ID="ddlParameters" runat="server" />
<asp:Button ID="btnAddVariable" runat="server" Text="Add Variable" CausesValidation="false" />
<asp:CheckBox ID="chkIsEnabled" runat="server" />
<asp:Image ID="imgDynamicRuleHelp" runat="server" />
<asp:TextBox ID="txtDynamicCode" runat="server" />
<asp:Button ID="btnVerifyDE" runat="server" Text="Verify DE" OnClick="btnVerifyDE_Click" CausesValidation="false" />
<asp:Button ID="btnSaveDE" runat="server" Text="Save DE" OnClick="btnSaveDE_Click" CausesValidation="false" />
<asp:Button ID="btnClearDE" runat="server" Text="Clear DE" OnClick="btnClearDE_Click" CausesValidation="false" />
<asp:Button ID="btnCancelDE" runat="server" Text="Cancel DE" OnClick="btnCancelDE_Click" CausesValidation="false" />
</asp:Content>
