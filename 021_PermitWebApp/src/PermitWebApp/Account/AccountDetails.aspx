<%@ Page Language="C#" MasterPageFile="~/Permit.Master" Inherits="WebApp.Account.AccountDetails" %>
<%@ Register TagPrefix="uc" TagName="CommentView" Src="~/UserControl/CommentView.ascx" %>
<%@ Register TagPrefix="uc" TagName="ODOWTransactTab" Src="~/UserControl/ODOWTransactTab.ascx" %>
<%@ Register TagPrefix="uc" TagName="OverrideAuthenticator" Src="~/UserControl/OverrideAuthenticator.ascx" %>
<%@ Register TagPrefix="uc" TagName="ReportingService" Src="~/UserControl/ReportingService.ascx" %>
<%@ Register TagPrefix="uc" TagName="UcContactsInfo" Src="~/UserControl/UcContactsInfo.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<uc:ODOWTransactTab ID="TransactTabMenu" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Panel ID="MainPnl" runat="server">
<uc:OverrideAuthenticator ID="OverrideAuthenticator1" runat="server" Visible="false" />
<asp:Panel ID="pnlCustomerVerifivationHeader" runat="server"><asp:Label ID="Label31" runat="server" Text="Customer Verification" /> <asp:Label ID="lblSubModule" runat="server" /></asp:Panel>
<asp:Panel ID="pnlCustomerVerifivationBody" runat="server">
<table>
<tr><td><asp:Label ID="Label517" runat="server" Text="Account No" /></td><td><asp:TextBox ID="txtOOAccountNo" runat="server" /></td>
<td><asp:Label ID="Label535" runat="server" Text="CVOR" /></td><td><asp:TextBox ID="txtCvor" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Client Status" /></td><td><asp:TextBox ID="txtClientStatus" runat="server" /></td>
<td><asp:Label ID="Label1" runat="server" Text="NSC Number" /></td><td><asp:TextBox ID="txtNscNumber" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label551" runat="server" Text="BN" /></td><td><asp:TextBox ID="txtBN" runat="server" /></td>
<td><asp:Label ID="Label534" runat="server" Text="Exemption Code" /></td><td><asp:TextBox ID="txtExemptionCode" runat="server" /> <asp:CheckBox ID="chkExemptionCodeF" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="BusinessPnl" runat="server">
<asp:Panel ID="pnlBusinessCustomerDetailHeader" runat="server"><asp:Label ID="Label25" runat="server" Text="Business Customer Details" /></asp:Panel>
<asp:Panel ID="pnlBusinessCustomerDetailsBody" runat="server">
<table>
<tr><td><asp:Label ID="Label9" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="txtLegalName" runat="server" /></td>
<td><asp:Label ID="Label11" runat="server" Text="Contact Name" /></td><td><asp:TextBox ID="txtContactName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label502" runat="server" Text="Email" /></td><td><asp:TextBox ID="txtEmail" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="None" /></td>
<td><asp:Label ID="lblPhNo1" runat="server" Text="Phone No" /></td><td><asp:TextBox ID="txtPhNo" runat="server" /> <asp:Label ID="Label12" runat="server" Text="Ext" /> <asp:TextBox ID="txtExt" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label14" runat="server" Text="Fax No" /></td><td><asp:TextBox ID="txtFaxNo" runat="server" /></td>
<td><asp:Label ID="Label511" runat="server" Text="Cell No" /></td><td><asp:TextBox ID="txtCellNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAccTypeLbl" runat="server" Text="Exemption Type" /><asp:Label ID="lblAccTypeCol" runat="server" Text=":" /></td><td><asp:DropDownList ID="ddlExemptionType" runat="server" /></td>
<td><asp:Label ID="Label23" runat="server" Text="Courier Name" /></td><td><asp:TextBox ID="txtCourCourierName" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAccountNo" runat="server" Text="Courier Account No" /></td><td><asp:TextBox ID="txtCourAccountNo" runat="server" /></td>
<td><asp:Label ID="lblCourPhNo1" runat="server" Text="Courier Phone No" /></td><td><asp:TextBox ID="txtCourPhNo" runat="server" /> <asp:Label ID="Label30" runat="server" Text="Ext" /> <asp:TextBox ID="txtCourExt" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtTxt_FilteredTextBoxExtender" runat="server" TargetControlID="txtCourExt" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="lblServiceLocation" runat="server" Text="Service Location" /></td><td><asp:DropDownList ID="ddlServiceLocation" runat="server" /></td>
<td><asp:Label ID="Label19" runat="server" Text="Prepaid Threshold" /></td><td><asp:TextBox ID="txtPreThreshold" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtPreThreshold_FilteredTextBoxExtender" runat="server" TargetControlID="txtPreThreshold" FilterType="Numbers" /></td></tr>
</table>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlAddress" runat="server">
<asp:Panel ID="pnlAddressHeader" runat="server"><asp:Label ID="Label2" runat="server" Text="Address Information" /></asp:Panel>
<asp:Panel ID="pnlMailingAddressBody" runat="server">
<asp:Panel ID="pnlMailGrid" runat="server">
<asp:GridView ID="gvMailingAddress" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvMailingAddress_RowDataBound"><Columns><asp:TemplateField HeaderText="Type"><ItemTemplate><asp:LinkButton ID="btnType" runat="server" Text='<%# Eval("AddressTypeCode") + "-" + Eval("AddressType") %>' OnClick="lblTypeAddress_OnCilck" /><asp:Label ID="lblPhyType" runat="server" Text='<%# Eval("AddressTypeCode") + "-" + Eval("AddressType") %>' Visible="false" /><asp:Label ID="lblType" runat="server" Text='<%# Eval("AddressTypeCode") + "-" + Eval("AddressType") %>' Visible="false" /><asp:HiddenField ID="hdfAddressTypeCode" runat="server" Value='<%# Eval("AddressTypeCode") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Address Line 1"><ItemTemplate><asp:Label ID="lblMailAdd1" runat="server" Text='<%# Eval("AddLine1") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Address Line 2"><ItemTemplate><asp:Label ID="lblMailAdd2" runat="server" Text='<%# Eval("AddLine2") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="City"><ItemTemplate><asp:Label ID="lblMailCity" runat="server" Text='<%# Eval("City") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Jurisdiction"><ItemTemplate><asp:Label ID="lblMailJur" runat="server" Text='<%# Eval("Jur") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Postal/Zip Code"><ItemTemplate><asp:Label ID="lblMailPostZip" runat="server" Text='<%# Eval("PostZip") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Country"><ItemTemplate><asp:Label ID="lblCountry" runat="server" Text='<%# Eval("Country") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="ChkDelete" runat="server" /></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
</asp:Panel>
<asp:Panel ID="pnlMailBody" runat="server">
<table>
<tr><td><asp:Label ID="Label24" runat="server" Text="Address Type" /></td><td><asp:DropDownList ID="ddlAddressType" runat="server" OnSelectedIndexChanged="ddlAddressType_SelectedIndexChanged" AutoPostBack="true" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Address Line 1" /></td><td><asp:TextBox ID="txtMailAdd1" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label8" runat="server" Text="Address Line 2" /></td><td><asp:TextBox ID="txtMailAdd2" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label10" runat="server" Text="City" /></td><td><asp:TextBox ID="txtMailCity" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label15" runat="server" Text="Jurisdiction" /></td><td><asp:DropDownList ID="ddlMailJur" runat="server" OnSelectedIndexChanged="ddlMailJur_SelectedIndexChanged" AutoPostBack="true" /></td></tr>
<tr><td><asp:Label ID="lblMailPostalZipCode" runat="server" Text="Postal/Zip Code" /></td><td><asp:TextBox ID="txtMailPostalZipCode" runat="server" />
<asp:LinkButton ID="lbnMAddressSuggestion" runat="server" Text="Address Suggestion" OnClick="lbMailZipCode_Click" /> <asp:Image ID="HelpImg" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label549" runat="server" Text="Country" /></td><td><asp:TextBox ID="txtMailCountry" runat="server" /></td></tr>
</table>
<asp:HiddenField ID="HiddenAddressString" runat="server" />
<asp:HiddenField ID="hfMailingAdd1" runat="server" />
<asp:HiddenField ID="hfMailingAdd2" runat="server" />
<asp:HiddenField ID="hfMailingAdd3" runat="server" />
<asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnMailAdd_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
<asp:Button ID="MOverrideBtn" runat="server" Text="Override" OnClick="btnOverride_Click" />
</asp:Panel>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlServiceProvider" runat="server">
<asp:Panel ID="pnlRepprtingServiceHeader" runat="server"><asp:Label ID="Label36" runat="server" Text="Reporting Service Providers" /></asp:Panel>
<asp:Panel ID="pnlServiceProviderBody" runat="server"><uc:ReportingService ID="ReportingService1" runat="server" /></asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlContactsMain" runat="server">
<asp:Panel ID="pnlContactsHeader" runat="server"><asp:Label ID="Label20" runat="server" Text="Contacts" /></asp:Panel>
<asp:Panel ID="pnlContactsBody" runat="server"><uc:UcContactsInfo ID="UcContactsInfoEdit" runat="server" /></asp:Panel>
</asp:Panel>
<asp:Panel ID="HeaderPnl" runat="server">
<asp:Label ID="lblDocumentReq" runat="server" Text="Documents" />
<table><tr><td id="rdoDmsScan" runat="server"><asp:RadioButton ID="rdoScanNow" runat="server" GroupName="Scan" Text="Scan Now" /></td>
<td><asp:RadioButton ID="rdoScanLater" runat="server" GroupName="Scan" Text="Scan Later" /></td>
<td><asp:RadioButton ID="rdoNoScan" runat="server" GroupName="Scan" Text="No Scan" /></td></tr></table>
</asp:Panel>
<asp:Panel ID="pnlDocsCollection" runat="server">
<table>
<tr><td><asp:Label ID="lblNationalSafetyCertificate" runat="server" Text="National Safety Certificate" /></td><td><asp:DropDownList ID="ddlNationalSafetyCertificate" runat="server" />
<asp:LinkButton ID="lbnNationalSafetyCertificate" runat="server" Visible="false" OnClick="lbnNationalSafetyCertificate_Click" />
<asp:ImageButton ID="ibnNationalSafetyCertificate" runat="server" Visible="false" OnClick="ibnNationalSafetyCertificate_Click" />
<asp:HiddenField ID="hfNationalSafetyCertificate" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblOOAccountApplicationform" runat="server" Text="O/O Account Application Form" /></td><td><asp:DropDownList ID="ddlOOAccountApplicationform" runat="server" />
<asp:LinkButton ID="lbnOOAccountApplicationform" runat="server" Visible="false" OnClick="lbnOOAccountApplicationform_Click" />
<asp:ImageButton ID="ibnOOAccountApplicationform" runat="server" Visible="false" OnClick="ibnOOAccountApplicationform_Click" />
<asp:HiddenField ID="hfOOAccountApplicationform" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitapplicationform" runat="server" Text="Permit Application Form" /></td><td><asp:DropDownList ID="ddlPermitapplicationform" runat="server" />
<asp:LinkButton ID="lbnPermitapplicationform" runat="server" Visible="false" OnClick="lbnPermitapplicationform_Click" />
<asp:ImageButton ID="ibnPermitapplicationform" runat="server" Visible="false" OnClick="ibnPermitapplicationform_Click" />
<asp:HiddenField ID="hfPermitapplicationform" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnlAccountDetail" runat="server">
<asp:Panel ID="pnlAccountDetailHeader" runat="server"><asp:Label ID="Label26" runat="server" Text="Account Details" /></asp:Panel>
<asp:Panel ID="pnlAccountDetailBody" runat="server">
<table>
<tr><td><asp:Label ID="lblOoAccStsLbl" runat="server" Text="Account Status" /><asp:Label ID="lblOoAccStsCol" runat="server" Text=":" /></td><td><asp:DropDownList ID="ddlAccountStatus" runat="server" OnSelectedIndexChanged="AccountStatusDdl_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblLanguagePreference" runat="server" Text="Language Preference" /></td><td id="colLanguagePreference" runat="server"><asp:DropDownList ID="ddlLanguagePreference" runat="server" /></td></tr>
<tr><td><asp:Label ID="EFilerFlbl1" runat="server" Text="Email Notification" /></td><td><asp:CheckBox ID="chkEmailNotification" runat="server" /></td></tr>
</table>
<table><tr id="UpdateItemsRow" runat="server">
<td><asp:Label ID="lblHQReviewRequired" runat="server" Text="HQ Review Required" /></td>
<td id="colHQReviewRequired" runat="server"><asp:CheckBox ID="chkHQReviewRequired" runat="server" /></td>
<td><asp:Label ID="lblCertifiedCheque" runat="server" Text="Certified Cheque" /></td>
<td id="colCertifiedCheque" runat="server"><asp:CheckBox ID="chkCertifiedCheque" runat="server" OnCheckedChanged="chkCertifiedCheque_CheckedChanged" AutoPostBack="true" /></td>
<td><asp:Label ID="lblCertifiedChequeDate" runat="server" Text="Certified Cheque Date" /></td>
<td id="colCertifiedChequeDate" runat="server"><asp:TextBox ID="txtcertifiedcheckDate" runat="server" /></td>
<td><ajaxToolkit:CalendarExtender ID="txtcertifiedcheckDate_CalendarExtender" runat="server" TargetControlID="txtcertifiedcheckDate" /></td>
<td><ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="txtcertifiedcheckDate" /></td>
</tr></table>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlComment" runat="server"><uc:CommentView ID="CommentView1" runat="server" /></asp:Panel>
<asp:Panel ID="pnlbutton" runat="server">
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" />
<asp:Button ID="btnHelp" runat="server" Text="Help" />
</asp:Panel>
</asp:Panel>
<asp:Panel ID="ConfirmPnl" runat="server" Visible="false">
<asp:Panel ID="pnlViewCustDetailHeader" runat="server"><asp:Label ID="CustDetailsVerification" runat="server" Text="Customer Verification" /> <asp:Label ID="lblCSubModule" runat="server" /></asp:Panel>
<asp:Panel ID="pnlViewCustDetailBody" runat="server">
<table>
<tr><td><asp:Label ID="Label34" runat="server" Text="Account No" /></td><td><asp:Label ID="lblCOOAccountNo" runat="server" /></td>
<td><asp:Label ID="Label35" runat="server" Text="CVOR" /></td><td><asp:Label ID="lblCCVOR" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label39" runat="server" Text="Client Status" /></td><td><asp:Label ID="lblCClientStatus" runat="server" /></td>
<td><asp:Label ID="Label104" runat="server" Text="NSC Number" /></td><td><asp:Label ID="lblCNSCNumber" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label552" runat="server" Text="BN" /><asp:Label ID="lblSep" runat="server" /></td><td><asp:Label ID="lblCBN" runat="server" /></td>
<td><asp:Label ID="Label537" runat="server" Text="Exemption Code" /></td><td><asp:Label ID="lblCExemptionCode" runat="server" /> <asp:Label ID="lblCExemptionCodeF" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnvViewBusinessCustomerDetailHeader" runat="server"><asp:Label ID="Label27" runat="server" Text="Business Customer Details" /></asp:Panel>
<asp:Panel ID="pnvViewBusinessCustomerDetailBody" runat="server">
<table>
<tr><td><asp:Label ID="Label538" runat="server" Text="Legal Name" /></td><td><asp:Label ID="lblCLegalName" runat="server" /></td>
<td><asp:Label ID="Label539" runat="server" Text="Contact Name" /></td><td><asp:Label ID="lblCContactName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label543" runat="server" Text="Email" /></td><td><asp:Label ID="lblCEmail" runat="server" /></td>
<td><asp:Label ID="lblPhNo2" runat="server" Text="Phone No" /></td><td><asp:Label ID="lblCPhoneNo" runat="server" /> <asp:Label ID="Label3" runat="server" Text="Ext" /> <asp:Label ID="lblCExtention" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label542" runat="server" Text="Fax No" /></td><td><asp:Label ID="lblCFaxNo" runat="server" /></td>
<td><asp:Label ID="Label18" runat="server" Text="Cell No" /></td><td><asp:Label ID="lblCCellPhoneNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAccTypeLblConf" runat="server" Text="Exemption Type" /><asp:Label ID="lblAccTypeColConf" runat="server" Text=":" /></td><td><asp:Label ID="lblCExemptionType" runat="server" /></td>
<td><asp:Label ID="Label550" runat="server" Text="Courier Name" /></td><td><asp:Label ID="lblCCurCourierName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label49" runat="server" Text="Courier Account No" /></td><td><asp:Label ID="lblCCurAccountNo" runat="server" /></td>
<td><asp:Label ID="Label536" runat="server" Text="Courier Phone No" /></td><td><asp:Label ID="lblCCurPhoneNo" runat="server" /> <asp:Label ID="Label7" runat="server" Text="Ext" /> <asp:Label ID="lblCCurExtention" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Service Location" /></td><td><asp:Label ID="lblCServiceLocation" runat="server" /></td>
<td><asp:Label ID="Label17" runat="server" Text="Prepaid Threshold" /></td><td><asp:Label ID="lblPreThresholdConfm" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnlViewMailAdderssHeader" runat="server"><asp:Label ID="Label29" runat="server" Text="Address Information" /></asp:Panel>
<asp:Panel ID="pnlViewMailAdderssbody" runat="server">
<asp:GridView ID="gvViewMailingAddress" runat="server" AutoGenerateColumns="false"><Columns><asp:TemplateField HeaderText="Type"><ItemTemplate><asp:Label ID="lblType" runat="server" Text='<%# Eval("AddressTypeCode") + "-" + Eval("AddressType") %>' /><asp:HiddenField ID="hdfAddressTypeCode" runat="server" Value='<%# Eval("AddressTypeCode") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Address Line 1"><ItemTemplate><asp:Label ID="lblMailAdd1" runat="server" Text='<%# Eval("AddLine1") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Address Line 2"><ItemTemplate><asp:Label ID="lblMailAdd2" runat="server" Text='<%# Eval("AddLine2") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="City"><ItemTemplate><asp:Label ID="lblMailCity" runat="server" Text='<%# Eval("City") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Jurisdiction"><ItemTemplate><asp:Label ID="lblMailJur" runat="server" Text='<%# Eval("Jur") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Postal/Zip Code"><ItemTemplate><asp:Label ID="lblMailPostZip" runat="server" Text='<%# Eval("PostZip") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Country"><ItemTemplate><asp:Label ID="lblCountry" runat="server" Text='<%# Eval("Country") %>' /></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
</asp:Panel>
<asp:Panel ID="pnlViewServiceProviderHeader" runat="server"><asp:Label ID="Label52" runat="server" Text="Reporting Service Providers" /></asp:Panel>
<asp:Panel ID="pnlViewServiceProviderBody" runat="server"><uc:ReportingService ID="ReportingService2" runat="server" /></asp:Panel>
<asp:Panel ID="pnlContactsConf" runat="server">
<asp:Panel ID="pnlContactsHeaderConf" runat="server"><asp:Label ID="Label21" runat="server" Text="Contacts" /></asp:Panel>
<asp:Panel ID="pnlContactsBodyConf" runat="server"><uc:UcContactsInfo ID="UcContactsInfoConf" runat="server" ViewMode="View" /></asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlCDocument" runat="server">
<asp:Panel ID="pnlCHeader" runat="server"><asp:Label ID="Label16" runat="server" Text="Documents" />
<table><tr><td id="lblrdoDmsScan" runat="server"><asp:RadioButton ID="lblScanNow" runat="server" GroupName="CScan" Text="Scan Now" /></td>
<td><asp:RadioButton ID="lblScanLater" runat="server" GroupName="CScan" Text="Scan Later" /></td>
<td><asp:RadioButton ID="lblNoScan" runat="server" GroupName="CScan" Text="No Scan" /></td></tr></table>
<asp:HiddenField ID="HiddenDmsScan" runat="server" />
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlCDocsCollection" runat="server">
<table>
<tr><td><asp:Label ID="lblCNationalSafetyCertificate" runat="server" Text="National Safety Certificate" /></td><td><asp:Label ID="lblValNationalSafetyCertificate" runat="server" />
<asp:LinkButton ID="lbnCNationalSafetyCertificate" runat="server" Visible="false" OnClick="lbnCNationalSafetyCertificate_Click" />
<asp:ImageButton ID="ibnCNationalSafetyCertificate" runat="server" Visible="false" OnClick="ibnCNationalSafetyCertificate_Click" /></td></tr>
<tr><td><asp:Label ID="lblCOOAccountApplicationform" runat="server" Text="O/O Account Application Form" /></td><td><asp:Label ID="lblValOOAccountApplicationform" runat="server" />
<asp:LinkButton ID="lbnCOOAccountApplicationform" runat="server" Visible="false" OnClick="lbnCOOAccountApplicationform_Click" />
<asp:ImageButton ID="ibnCOOAccountApplicationform" runat="server" Visible="false" OnClick="ibnCOOAccountApplicationform_Click" /></td></tr>
<tr><td><asp:Label ID="lblCPermitapplicationform" runat="server" Text="Permit Application Form" /></td><td><asp:Label ID="lblValPermitapplicationform" runat="server" />
<asp:LinkButton ID="lbnCPermitapplicationform" runat="server" Visible="false" OnClick="lbnCPermitapplicationform_Click" />
<asp:ImageButton ID="ibnCPermitapplicationform" runat="server" Visible="false" OnClick="ibnCPermitapplicationform_Click" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnlViewAccountDetailsHeader" runat="server"><asp:Label ID="Label61" runat="server" Text="Account Details" /></asp:Panel>
<asp:Panel ID="pnlViewAccountDetailsBody" runat="server">
<table>
<tr><td><asp:Label ID="lblOoAccStsLblConf" runat="server" Text="Account Status" /><asp:Label ID="lblOoAccStsColConf" runat="server" Text=":" /></td><td><asp:Label ID="lblCAccountStatus" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label13" runat="server" Text="Language Preference" /></td><td id="colCLanguagePreferance" runat="server"><asp:Label ID="lblCLanguagePreference" runat="server" /></td></tr>
<tr><td><asp:Label ID="EFilerFlbl0" runat="server" Text="Email Notification" /></td><td><asp:Label ID="lblCEmailNotification" runat="server" /></td></tr>
</table>
<table><tr id="CUpdateItemsRow" runat="server">
<td><asp:Label ID="lblVHQReviewRequired" runat="server" Text="HQ Review Required" /></td>
<td><asp:Label ID="lblVHQReviewRequiredColConf" runat="server" Text=":" /></td>
<td><asp:Label ID="lblCHQReviewRequired" runat="server" /></td>
<td><asp:Label ID="lblVCertifiedCheque" runat="server" Text="Certified Cheque" /></td>
<td><asp:Label ID="lblCCertifiedCheque" runat="server" /></td>
<td><asp:Label ID="lblVCertifiedChequedate" runat="server" Text="Certified Cheque Date" /></td>
<td><asp:Label ID="lblCCertifiedChequedate" runat="server" /></td>
</tr></table>
</asp:Panel>
<asp:Panel ID="viewComment" runat="server"><uc:CommentView ID="CommentView2" runat="server" /></asp:Panel>
<asp:Label ID="lblLegenTextForInq" runat="server" Visible="false" />
<asp:Panel ID="pnlviewButton" runat="server">
<asp:Button ID="btnCProceed" runat="server" Text="Proceed" OnClick="btnCProceed_Click" />
<asp:Button ID="CBackBtn" runat="server" Text="Back" OnClick="CBackBtn_Click" />
</asp:Panel>
</asp:Panel>
<asp:CustomValidator ID="CustValAccountDetails" runat="server" Display="None" OnServerValidate="CustValAccountDetails_ServerValidate" />
<asp:Label ID="lblPcLooupHelpHdr" runat="server" />
<asp:Label ID="lblPcLookupHelpDtl" runat="server" />
</asp:Content>
