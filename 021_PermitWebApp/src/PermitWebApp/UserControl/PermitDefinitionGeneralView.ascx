<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.PermitDefinitionGeneralView" %>
<%-- The definition inquiry's general tab: each control its code-behind names (values as labels), each panel holding the controls
     declared after it; the document, role, authorised-movement, load detail and special field grids' rows. --%>
<asp:Panel ID="PermitDefPnl" runat="server">
</asp:Panel>
<asp:Panel ID="PermitInfoPnl" runat="server">
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="Label1" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlPermitInformation" runat="server">
<asp:Label ID="lblPermitCategory" runat="server" Text="Permit Category" />
<asp:Label ID="ddlPermitCategoryValue" runat="server" />
<asp:HiddenField ID="ddlPermitCategory" runat="server" />
<asp:Label ID="lblPermitType" runat="server" Text="Permit Type" />
<asp:Label ID="ddlPermitType" runat="server" />
<asp:Label ID="lblPermitCode" runat="server" Text="Permit Code" />
<asp:Label ID="txtPermitCode" runat="server" />
<asp:Label ID="lblPermitDesc" runat="server" Text="Permit Desc" />
<asp:Label ID="txtPermitDesc" runat="server" />
<asp:Label ID="lblPermitStatus" runat="server" Text="Permit Status" />
<asp:Label ID="ddlPermitStatus" runat="server" />
<asp:Label ID="lblPermitName" runat="server" Text="Permit Name" />
<asp:Label ID="txtPermitNameEn" runat="server" />
<asp:Label ID="lblPermitNameFr" runat="server" Text="Permit Name Fr" />
<asp:Label ID="txtPermitNameFr" runat="server" />
<asp:Label ID="lblDuration" runat="server" Text="Duration" />
<asp:Label ID="txtDuration" runat="server" />
<asp:HiddenField ID="ddlDuration" runat="server" />
<asp:Label ID="ddlDurationValue" runat="server" />
<asp:HiddenField ID="hdfDurationEditLogic" runat="server" />
<asp:HiddenField ID="hdfDurationEditLogicParam" runat="server" />
<asp:Label ID="lblEffDate" runat="server" Text="Eff Date" />
<asp:Label ID="txtEffDate" runat="server" />
<asp:Label ID="lblExpDate" runat="server" Text="Exp Date" />
<asp:Label ID="txtExpDate" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlTransaction" runat="server">
<asp:Label ID="lblAllowCancellation0" runat="server" Text="Allow Cancellation" />
<asp:Label ID="chkAllowCancellation" runat="server" />
<asp:Label ID="lblAllowReplace" runat="server" Text="Allow Replace" />
<asp:Label ID="chkAllowReplace" runat="server" />
<asp:Label ID="lblNoOfReplace" runat="server" Text="No Of Replace" />
<asp:Label ID="txtNoOfReplace" runat="server" />
<asp:Label ID="lblAllowHold" runat="server" Text="Allow Hold" />
<asp:Label ID="chkAllowHold" runat="server" />
<asp:Label ID="lblHoldDuration" runat="server" Text="Hold Duration" />
<asp:Label ID="txtHoldDuration" runat="server" />
<asp:Label ID="ddlHoldDuration" runat="server" />
<asp:Label ID="lblNoOftimesHold" runat="server" Text="No Oftimes Hold" />
<asp:Label ID="txtNoOftimesHold" runat="server" />
<asp:Label ID="lblAllowRenewal" runat="server" Text="Allow Renewal" />
<asp:Label ID="chkAllowRenewal" runat="server" />
<asp:Label ID="lblAllowAmendment" runat="server" Text="Allow Amendment" />
<asp:Label ID="chkAllowAmendment" runat="server" />
<asp:Label ID="lblNoOfAmendments" runat="server" Text="No Of Amendments" />
<asp:Label ID="txtNoOfAmendments" runat="server" />
<asp:Label ID="lblNoElementsAutoIss" runat="server" Text="No Elements Auto Iss" />
<asp:Label ID="txtNoOfElementsForAutoIss" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlPermitParameters" runat="server">
<asp:Label ID="lblAllowVehEvlConfNo" runat="server" Text="Allow Veh Evl Conf No" />
<asp:Label ID="chkAllowVehEvlConfNo" runat="server" />
<asp:Label ID="lblAllowIdenticaPermit" runat="server" Text="Allow Identica Permit" />
<asp:Label ID="chkAllowIdenticalPermits" runat="server" />
<asp:Label ID="lblNoOfIdenticalPermit0" runat="server" Text="No Of Identical Permit" />
<asp:Label ID="txtNoOfidenticalPermit" runat="server" />
<asp:Label ID="lblAllowFleetPermit" runat="server" Text="Allow Fleet Permit" />
<asp:Label ID="chkAllowFleetPermit" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlIssuanceInformation" runat="server">
<asp:Label ID="lblAutoIssuance" runat="server" Text="Auto Issuance" />
<asp:Label ID="chkAutoIssuance" runat="server" />
<asp:Label ID="lblForwardToHeadOffice" runat="server" Text="Forward To Head Office" />
<asp:Label ID="chkForwardToHeadOffice" runat="server" />
<asp:Label ID="lblForwToThunderBay" runat="server" Text="Forw To Thunder Bay" />
<asp:Label ID="chkForwToThunderBay" runat="server" />
<asp:Label ID="lblAutoIssuanceRenwl" runat="server" Text="Auto Issuance Renwl" />
<asp:Label ID="chkAutoIssuanceRenwl" runat="server" />
<asp:Label ID="lblSelfIssuance" runat="server" Text="Self Issuance" />
<asp:Label ID="chkSelfIssuance" runat="server" />
<asp:Label ID="lblAutoIssuanceRepl" runat="server" Text="Auto Issuance Repl" />
<asp:Label ID="chkAutoIssuanceRepl" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlProcessFlow" runat="server">
<asp:Label ID="lblLoadAndDimension" runat="server" Text="Load And Dimension" />
<asp:Label ID="chkLoadAndDimention" runat="server" />
<asp:Label ID="lblRouting" runat="server" Text="Routing" />
<asp:Label ID="chkRouting" runat="server" />
<asp:Label ID="lblSVC" runat="server" Text="SVC" />
<asp:Label ID="chkSVC" runat="server" />
<asp:Label ID="lblRunBridgeFormula" runat="server" Text="Run Bridge Formula" />
<asp:Label ID="chkRunBridgeFormula" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlOtherConfiguration" runat="server">
<asp:Label ID="lblAllowNoOfLoads" runat="server" Text="Allow No Of Loads" />
<asp:Label ID="chkAllowNoOfLoads" runat="server" />
</asp:Panel>
<asp:Panel ID="hdrPercentageRule" runat="server">
<asp:Label ID="lblAllowPercentageRule" runat="server" Text="Allow Percentage Rule" />
<asp:Label ID="chkAllowPercentageRule" runat="server" />
<asp:Label ID="lblPercentageValue" runat="server" />
<asp:Label ID="txtPercentageValue" runat="server" />
<asp:Label ID="lblAllowNoOfPermit" runat="server" Text="Allow No Of Permit" />
<asp:Label ID="txtAllowNoOfPermit" runat="server" />
<asp:Label ID="lblAppForm" runat="server" Text="App Form" />
<asp:Label ID="lblAppFormValue" runat="server" />
<asp:Label ID="lblPermitTemplate" runat="server" Text="Permit Template" />
<asp:Label ID="ddlPermitTemplate" runat="server" />
<asp:Label ID="Label46" runat="server" />
<asp:Label ID="txtStaleDatedApplications" runat="server" />
<asp:Label ID="lblPrintOnSecurePaper" runat="server" Text="Print On Secure Paper" />
<asp:Label ID="chkPrintOnSecurePaper" runat="server" />
<asp:Label ID="lblPrintOnSecurePaperForAmend" runat="server" Text="Print On Secure Paper For Amend" />
<asp:Label ID="chkPrintOnSecurePaperForAmend" runat="server" />
<asp:Label ID="lblNoOfCertificate" runat="server" Text="No Of Certificate" />
<asp:TextBox ID="txtNoOfCertificate" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtNoOfCertificate_filteredtextboxextender" runat="server" TargetControlID="txtNoOfCertificate" FilterType="Numbers" />
<asp:Label ID="lblPayment" runat="server" Text="Payment" />
<asp:Label ID="chkPayment" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlAddRolesGroup" runat="server">
</asp:Panel>
<asp:Panel ID="pnlAddRoles" runat="server">
<asp:Label ID="Label27" runat="server" />
<asp:Image ID="imgRolesArrow" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlpmtRolesAdd" runat="server">
<ajaxToolkit:CollapsiblePanelExtender ID="pnlAddRolesapsiblePnl" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlRolesMvtOfGrid" runat="server">
<asp:GridView ID="gvUserRoles" runat="server" AutoGenerateColumns="false"><Columns><asp:BoundField HeaderText="Role Name" DataField="RoleName" /></Columns></asp:GridView>
</asp:Panel>
<asp:Panel ID="pntDocument" runat="server">
<asp:Label ID="lblDocHeading" runat="server" Text="Doc Heading" />
<asp:Image ID="imgDocumentArrow" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlDocumentDesc" runat="server">
</asp:Panel>
<asp:Panel ID="pnlDocCollectionGridContainer" runat="server">
<asp:GridView ID="grvDocCollection" runat="server" AutoGenerateColumns="false"><Columns><asp:BoundField HeaderText="Doc Name" DataField="DocName" /><asp:BoundField HeaderText="Doc Desc" DataField="DocDesc" /><asp:BoundField HeaderText="Is Mandatory For New" DataField="IsMandatoryForNew" /><asp:BoundField HeaderText="Is Mandatory For Renewal" DataField="IsMandatoryForRenewal" /><asp:BoundField HeaderText="Is Mandatory For Replacement" DataField="IsMandatoryForReplacement" /><asp:BoundField HeaderText="Is Mandatory For Amendment" DataField="IsMandatoryForAmendment" /><asp:BoundField HeaderText="Is Mandatory For Hold" DataField="IsMandatoryForHold" /><asp:BoundField HeaderText="Is Mandatory For Cancellation" DataField="IsMandatoryForCancellation" /></Columns></asp:GridView>
<ajaxToolkit:CollapsiblePanelExtender ID="pnlDocCollectionCollapsible" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlAttachmentGroup" runat="server">
</asp:Panel>
<asp:Panel ID="pnlPmtAttUploadHdr" runat="server">
<asp:Label ID="lblPmtAttUpload" runat="server" Text="Pmt Att Upload" />
<asp:Image ID="imgAttachmentsArrow" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlpmtAttUpload" runat="server">
<ajaxToolkit:CollapsiblePanelExtender ID="pnlAttachmentCollapsiblePnl" runat="server" />
<asp:GridView ID="gvDocuments" runat="server" AutoGenerateColumns="false"><Columns><asp:BoundField HeaderText="Property Value" DataField="PropertyValue" /><asp:TemplateField /></Columns></asp:GridView>
</asp:Panel>
<asp:Panel ID="pnlAuthMvtOfGroup" runat="server">
</asp:Panel>
<asp:Panel ID="pnlAuthMvtOfHdr" runat="server">
<asp:Label ID="lblAuthMvtOf" runat="server" Text="Auth Mvt Of" />
<asp:Image ID="imgAuthMvtOfArrow" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlAuthMvtOf" runat="server">
<ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtender1" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlAuthMvtOfGrid" runat="server">
<asp:GridView ID="gvAuthMvrOf" runat="server" AutoGenerateColumns="false"><Columns><asp:BoundField HeaderText="Auth Mvt Of E" DataField="AuthMvtOfE" /><asp:BoundField HeaderText="Auth Mvt Of F" DataField="AuthMvtOfF" /><asp:BoundField HeaderText="Gen Svc Permit Name" DataField="GenSvcPermitName" /></Columns></asp:GridView>
</asp:Panel>
<asp:Panel ID="pnlLoadGroup" runat="server">
</asp:Panel>
<asp:Panel ID="pnlLoadDetailsHeading" runat="server">
<asp:Label ID="lblLoadDetailsHeading" runat="server" Text="Load Details Heading" />
<asp:Image ID="imgLoadDetailsArrow" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlLoadDetails" runat="server">
<ajaxToolkit:CollapsiblePanelExtender ID="pnlLoadDetailsCollapsiblePnl" runat="server" />
<asp:Label ID="lblLoadPanelType" runat="server" Text="Load Panel Type" />
<asp:Label ID="lblLoadPanelTypeValue" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlAnnualLoadDtl" runat="server">
</asp:Panel>
<asp:Panel ID="pnLoadDetailsGridContainer" runat="server">
<asp:GridView ID="grvLoadDetails" runat="server" AutoGenerateColumns="false"><Columns><asp:BoundField HeaderText="Load Category String" DataField="LoadCategoryString" /><asp:BoundField HeaderText="Load Sub Category String" DataField="LoadSubCategoryString" /><asp:BoundField HeaderText="Load Type String" DataField="LoadTypeString" /><asp:BoundField HeaderText="Equip Type String" DataField="EquipTypeString" /><asp:BoundField HeaderText="Width Fillable F" DataField="WidthFillableF" /><asp:BoundField HeaderText="Width Hta Only" DataField="WidthHtaOnly" /><asp:BoundField HeaderText="Allwd Width Two Lane" DataField="AllwdWidthTwoLane" /><asp:BoundField HeaderText="Allwd Width Multi Lane" DataField="AllwdWidthMultiLane" /><asp:BoundField HeaderText="Height Fillable F" DataField="HeightFillableF" /><asp:BoundField HeaderText="Height Hta Only" DataField="HeightHtaOnly" /><asp:BoundField HeaderText="Allwd Height" DataField="AllwdHeight" /><asp:BoundField HeaderText="Length Fillable F" DataField="LengthFillableF" /><asp:BoundField HeaderText="Length Hta Only" DataField="LengthHtaOnly" /><asp:BoundField HeaderText="Allwd Length" DataField="AllwdLength" /><asp:BoundField HeaderText="Weight Hta Only" DataField="WeightHtaOnly" /><asp:BoundField HeaderText="Weight Std Only" DataField="WeightStdOnly" /><asp:BoundField HeaderText="Weight Spc Only" DataField="WeightSpcOnly" /><asp:BoundField HeaderText="Weight Enh Only" DataField="WeightEnhOnly" /></Columns></asp:GridView>
</asp:Panel>
<asp:Panel ID="pnlSingleLoadDtl" runat="server">
<ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
<ajaxToolkit:TabPanel ID="tabpnlTow" runat="server" HeaderText="Tow"><asp:CheckBoxList ID="chklistSinglLoads" runat="server" /></ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabpnlCarry" runat="server" HeaderText="Carry"><asp:CheckBoxList ID="chklistSinglLoadsCarry" runat="server" /></ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabpnlOperate" runat="server" HeaderText="Operate"><asp:CheckBoxList ID="chklistSinglLoadsOperate" runat="server" /></ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
</asp:Panel>
<asp:Panel ID="SpFieldsPnl" runat="server">
<asp:Label ID="Label8" runat="server" />
<asp:Image ID="SpFieldsArrowsImg" runat="server" />
</asp:Panel>
<asp:Panel ID="SpecialFieldsGridPnl" runat="server">
</asp:Panel>
<asp:Panel ID="pnlSFGridContainer" runat="server">
<asp:GridView ID="SpecialFieldsGrid" runat="server" AutoGenerateColumns="false"><Columns><asp:BoundField HeaderText="Field Name" DataField="FieldName" /><asp:BoundField HeaderText="User Control Name" DataField="UserControlName" /><asp:BoundField HeaderText="Field Desc" DataField="FieldDesc" /><asp:BoundField HeaderText="Field Type Name" DataField="FieldTypeName" /><asp:BoundField HeaderText="Table Name" DataField="TableName" /><asp:BoundField HeaderText="Field Validations" DataField="FieldValidations" /><asp:BoundField HeaderText="Field Options" DataField="FieldOptions" /><asp:BoundField HeaderText="Field Stat Ind" DataField="FieldStatInd" /></Columns></asp:GridView>
<ajaxToolkit:CollapsiblePanelExtender ID="SpFieldsPnlCollapsiblePnl" runat="server" />
</asp:Panel>

