<%@ Page Language="C#" MasterPageFile="~/Permit.Master" Inherits="WebApp.Billing.Billing" %>
<%@ Register TagPrefix="uc" TagName="ODOWTransactTab" Src="~/UserControl/ODOWTransactTab.ascx" %>
<%@ Register TagPrefix="uc" TagName="OverrideAuthenticator" Src="~/UserControl/OverrideAuthenticator.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCDocumentCollection" Src="~/UserControl/UCDocumentCollection.ascx" %>
<%@ Register TagPrefix="uc" TagName="CommentView" Src="~/UserControl/CommentView.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<uc:ODOWTransactTab ID="TransactTabMenu" runat="server" />
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:Panel ID="MainPanel" runat="server">
<uc:OverrideAuthenticator ID="OverrideAuthenticator1" runat="server" />
<asp:Panel ID="PnlHdr" runat="server"><asp:Label ID="lblLeftHdr" runat="server" Text="Account Details" /> <asp:Label ID="lblRightHdr" runat="server" /></asp:Panel>
<asp:Panel ID="pnlAccountDetails" runat="server">
<table>
<tr><td><asp:Label ID="lblAccountNo" runat="server" Text="Account No" /></td><td><asp:TextBox ID="txtAccountNo" runat="server" /></td><td><asp:Label ID="lblLegalName" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="txtLegalName" runat="server" /></td><td><asp:Label ID="Label2" runat="server" Text="Application No" /></td><td><asp:TextBox ID="txtApplicationNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCVOR" runat="server" Text="CVOR" /></td><td><asp:TextBox ID="txtCVOR" runat="server" /></td><td><asp:Label ID="lblNscNumber" runat="server" Text="NSC Number" /></td><td><asp:TextBox ID="txtNscNumber" runat="server" /></td><td><asp:Label ID="lblExcemptionCode" runat="server" Text="Exemption Code" /></td><td><asp:TextBox ID="txtExcemptionCode" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="Panel4" runat="server">
<asp:Label ID="lblHdrPermitBillDet" runat="server" Text="Permit Billing Details" />
<table>
<tr><td><asp:Label ID="PermitTypLbl" runat="server" Text="Permit Type" /></td><td><asp:TextBox ID="PermitTypTxt" runat="server" /></td><td><asp:Label ID="PermitNoLbl" runat="server" Text="Permit No" /></td><td><asp:TextBox ID="PermitNoTxt" runat="server" /></td><td><asp:Label ID="lblBillingDt" runat="server" Text="Billing Date" /><asp:Label ID="lblBillingDtCol" runat="server" Text=":" /></td><td><asp:TextBox ID="billingDtTxt" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblTransactionType" runat="server" Text="Transaction Type" /></td><td><asp:TextBox ID="SupplementTypTxt" runat="server" /><asp:HiddenField ID="hdfSupplementTypDesc" runat="server" /></td><td><asp:Label ID="lblTransStatus" runat="server" Text="Status" /></td><td><asp:TextBox ID="PermitStatusTxt" runat="server" /></td></tr>
</table>
<table>
<tr id="trStartEndDateSVC" runat="server" visible="false"><td><asp:Label ID="lblStartDate" runat="server" Text="Start Date" /></td><td><asp:TextBox ID="txtStartDate" runat="server" OnTextChanged="txtStartDate_TextChanged" />
<ajaxToolkit:FilteredTextBoxExtender ID="StarDateExt" runat="server" TargetControlID="" />
<ajaxToolkit:CalendarExtender ID="StartDateCalExt" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="" /></td>
<td><asp:Label ID="lblEndDate" runat="server" Text="End Date" /></td><td><asp:TextBox ID="txtEndDate" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="Filteredtextboxextender1" runat="server" TargetControlID="" />
<ajaxToolkit:CalendarExtender ID="Calendarextender1" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnlSinglePermitDuration" runat="server">
<table>
<tr><td><asp:Label ID="Label3" runat="server" Text="Start Date 1" /></td><td><asp:TextBox ID="txtStartDate1" runat="server" OnTextChanged="txtStartDate1_TextChanged" />
<ajaxToolkit:CalendarExtender ID="txtStartDate1_CalendarExtender" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender2" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfStartDate1" runat="server" /></td>
<td><asp:Label ID="Label4" runat="server" Text="End Date 1" /></td><td><asp:TextBox ID="txtEndDate1" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender4" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfEndDate1" runat="server" />
<asp:HiddenField ID="hdfEndDate1BefOverride" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Start Date 2" /></td><td><asp:TextBox ID="txtStartDate2" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender5" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfStartDate2" runat="server" /></td>
<td><asp:Label ID="Label6" runat="server" Text="End Date 2" /></td><td><asp:TextBox ID="txtEndDate2" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender4" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender6" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfEndDate2" runat="server" />
<asp:HiddenField ID="hdfEndDate2BefOverride" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label7" runat="server" Text="Start Date 3" /></td><td><asp:TextBox ID="txtStartDate3" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender5" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender8" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfStartDate3" runat="server" /></td>
<td><asp:Label ID="Label8" runat="server" Text="End Date 3" /></td><td><asp:TextBox ID="txtEndDate3" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender6" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender9" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfEndDate3" runat="server" />
<asp:HiddenField ID="hdfEndDate3BefOverride" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnlHdrFees" runat="server">
<asp:Label ID="lblHdrFeesSection" runat="server" Text="Fees" />
<table>
<tr><td><asp:Label ID="lblPrepaidBalance" runat="server" Text="Prepaid Balance" /></td><td><asp:TextBox ID="txtPrepaidBalance" runat="server" /></td><td><asp:Label ID="lblStoredCreditBal" runat="server" Text="Stored Credit Balance" /></td><td><asp:TextBox ID="txtStoredCreditBal" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblManualAdjAmt" runat="server" Text="Manual Adjustment Amount" /><asp:Label ID="lblManAjdCol" runat="server" Text=":" /></td><td><asp:TextBox ID="txtManualAdjAmt" runat="server" /><asp:HiddenField ID="hfManualAdjAmt" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtManualAdjAmt_FilteredTextBoxExtender" runat="server" TargetControlID="" /></td><td>Total Due</td><td><asp:TextBox ID="TotalDueTxt" runat="server" /></td></tr>
</table>
<table>
<tr id="trCredNetAmtDue" runat="server" visible="false"><td><asp:Label ID="lblCreditApllied" runat="server" Text="Credit Applied" /></td><td><asp:TextBox ID="txtCreditApllied" runat="server" /></td><td><asp:Label ID="lblNetAmountDue" runat="server" Text="Net Amount Due" /></td><td><asp:TextBox ID="txtNetAmountDue" runat="server" /></td></tr>
</table>
<asp:GridView ID="FeeDetailsGrid" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="Fee Code"><ItemTemplate><asp:Label ID="FeeCdLbl" runat="server" Text='<%# Eval("Adm_FeeType") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Fee_Description" HeaderText="Description" />
<asp:TemplateField HeaderText="GL Code"><ItemTemplate><asp:Label ID="GLCDLbl" runat="server" Text='<%# Eval("GlCode") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="No Of Permits"><ItemTemplate><asp:Label ID="lblNoOfPermitsReq" runat="server" Text="1" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Amount"><ItemTemplate><asp:Label ID="FeeAmtLbl" runat="server" Text='<%# Eval("Adm_FeeAmount") %>' /><asp:HiddenField ID="hfOriFeeAmount" runat="server" Value='<%# Eval("Ori_FeeAmount") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Waive"><ItemTemplate><asp:CheckBox ID="GridWaiveChk" runat="server" Checked='<%# Eval("Waiveflag") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="pnlDocsCollection" runat="server">
<uc:UCDocumentCollection ID="UCDocumentCollection1" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlPmtAttUploadHdr" runat="server"><asp:Label ID="lblPmtAttUpload" runat="server" Text="Payment Attachment" /></asp:Panel>
<asp:Panel ID="pnlpmtAttUpload" runat="server">
<asp:FileUpload ID="fuPmtAtt" runat="server" />
<asp:Button ID="btnUpload" runat="server" OnClick="btnUpload_Click" Text="Upload" />
<asp:GridView ID="gvDocuments" runat="server" OnSelectedIndexChanged="gvDocuments_SelectedIndexChanged" AutoGenerateColumns="false" />
</asp:Panel>
<asp:Panel ID="pnlHdrPermitDeliveryDet" runat="server"><asp:Label ID="Label1" runat="server" Text="Permit Delivery Details" /> <img id="Img1" runat="server" /></asp:Panel>
<asp:Panel ID="pnlDeliveryDet" runat="server">
<table>
<tr><td><asp:Label ID="lblDeliveryMethod" runat="server" Text="Delivery Method" /></td><td><asp:DropDownList ID="ddlDeliveryMethod" runat="server" OnSelectedIndexChanged="ddlDeliveryMethod_SelectedIndexChanged" AutoPostBack="true" /></td><td><asp:Label ID="lblPickupLoction" runat="server" Text="Pickup Location" /><asp:Label ID="lblPickupLocSep" runat="server" Text=":" /></td><td><asp:DropDownList ID="ddlPickupLocation" runat="server" /></td></tr>
</table>
<table>
<tr id="trCour" runat="server" visible="false"><td><asp:Label ID="spnCourierNameAstr" runat="server" Text="*" /><asp:Label ID="lblCourierName" runat="server" Text="Courier Name" /><asp:Label ID="lblCourierNameSep" runat="server" Text=":" /></td><td><asp:TextBox ID="txtCourierName" runat="server" /></td>
<td><asp:Label ID="spnCourAccountNoAstr" runat="server" Text="*" /><asp:Label ID="lblCourierAccountNo" runat="server" Text="Courier Account No" /><asp:Label ID="lblCourAccNoSep" runat="server" Text=":" /></td><td><asp:TextBox ID="txtCourAccountNo" runat="server" /></td>
<td><asp:Label ID="spnCourPhNo1Astr" runat="server" Text="*" /><asp:Label ID="lblCourPhNo1" runat="server" Text="Courier Phone No" /><asp:Label ID="lblCourPhNoSep" runat="server" Text=":" /></td><td><asp:TextBox ID="txtCourPhNo" runat="server" /></td>
<td><asp:Label ID="lblPhExt" runat="server" Text="Ext" /><asp:Label ID="lblPhExtSep" runat="server" Text=":" /></td><td><asp:TextBox ID="txtCourExt" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtTxt_FilteredTextBoxExtender" runat="server" TargetControlID="" /></td></tr>
</table>
<table>
<tr id="trElectronicDelivery" runat="server"><td><asp:Label ID="EDelTypeLbl" runat="server" Text="Electronic Delivery" /><asp:Label ID="lblEDelTypeCol" runat="server" Text=":" /></td><td><asp:DropDownList ID="ElecDelDdl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ElecDelDdl_SelectedIndexChanged" /></td>
<td><asp:Label ID="EMailLbl" runat="server" Text="Email" /><asp:Label ID="FaxLbl" runat="server" Text="Fax" /><asp:Label ID="lblColon" runat="server" Text=":" /></td><td><asp:TextBox ID="EmailTxt" runat="server" /><asp:TextBox ID="txtFax" runat="server" /> <asp:Button ID="btnAddEmail" runat="server" OnClick="btnAddEmail_Click" Text="Add Email" /></td></tr>
</table>
<asp:Panel ID="pnlEmailAddress" runat="server">
<asp:GridView ID="gvEmail" runat="server" OnSelectedIndexChanged="gvEmail_SelectedIndexChanged" AutoGenerateColumns="false" />
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlComment" runat="server"><uc:CommentView ID="CommentView1" runat="server" /></asp:Panel>
<asp:Button ID="ProceedBtn" runat="server" OnClick="ProceedBtn_Click" Text="Proceed" />
<asp:Button ID="btnAddToCart" runat="server" OnClick="btnAddToCart_Click" Text="Add To Cart" />
<asp:Button ID="CancelBillBtn" runat="server" Text="Cancel Bill" />
<asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" Text="Cancel" />
<asp:Button ID="RefreshBtn" runat="server" Text="Refresh" />
<asp:Button ID="QuitBtn" runat="server" Text="Quit" />
<asp:Button ID="invoiceBtn" runat="server" Text="Invoice" />
<asp:Button ID="IssueReportBtn" runat="server" Text="Issue Report" />
<asp:Button ID="btnHelp" runat="server" Text="Help" />
<ajaxToolkit:CalendarExtender ID="BillingDtCalExt" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender7" runat="server" TargetControlID="" />
</asp:Panel>
<asp:CustomValidator ID="CustomValidatorBilling" runat="server" Display="None" />
</asp:Content>
