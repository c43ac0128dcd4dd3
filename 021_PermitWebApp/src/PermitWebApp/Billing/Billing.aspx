<%@ Page Language="C#" MasterPageFile="~/Permit.Master" Inherits="WebApp.Billing.Billing" %>
<%@ Register TagPrefix="uc" TagName="ODOWTransactTab" Src="~/UserControl/ODOWTransactTab.ascx" %>
<%@ Register TagPrefix="uc" TagName="OverrideAuthenticator" Src="~/UserControl/OverrideAuthenticator.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCDocumentCollection" Src="~/UserControl/UCDocumentCollection.ascx" %>
<%@ Register TagPrefix="uc" TagName="CommentView" Src="~/UserControl/CommentView.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<uc:ODOWTransactTab ID="TransactTabMenu" runat="server" />
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:Panel ID="MainPanel" runat="server" />
<uc:OverrideAuthenticator ID="OverrideAuthenticator1" runat="server" />
<asp:Panel ID="PnlHdr" runat="server" />
<asp:Label ID="lblLeftHdr" runat="server" />
<asp:Label ID="lblRightHdr" runat="server" />
<asp:Panel ID="pnlAccountDetails" runat="server" />
<asp:Label ID="lblAccountNo" runat="server" />
<asp:TextBox ID="txtAccountNo" runat="server" />
<asp:Label ID="lblLegalName" runat="server" />
<asp:TextBox ID="txtLegalName" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:TextBox ID="txtApplicationNo" runat="server" />
<asp:Label ID="lblCVOR" runat="server" />
<asp:TextBox ID="txtCVOR" runat="server" />
<asp:Label ID="lblNscNumber" runat="server" />
<asp:TextBox ID="txtNscNumber" runat="server" />
<asp:Label ID="lblExcemptionCode" runat="server" />
<asp:TextBox ID="txtExcemptionCode" runat="server" />
<asp:Panel ID="Panel4" runat="server" />
<asp:Label ID="lblHdrPermitBillDet" runat="server" />
<asp:Label ID="PermitTypLbl" runat="server" />
<asp:TextBox ID="PermitTypTxt" runat="server" />
<asp:Label ID="PermitNoLbl" runat="server" />
<asp:TextBox ID="PermitNoTxt" runat="server" />
<asp:Label ID="lblBillingDt" runat="server" />
<asp:Label ID="lblBillingDtCol" runat="server" />
<asp:TextBox ID="billingDtTxt" runat="server" />
<asp:Label ID="lblTransactionType" runat="server" />
<asp:TextBox ID="SupplementTypTxt" runat="server" />
<asp:HiddenField ID="hdfSupplementTypDesc" runat="server" />
<asp:Label ID="lblTransStatus" runat="server" />
<asp:TextBox ID="PermitStatusTxt" runat="server" />
<table><tr id="trStartEndDateSVC" runat="server"><td></td></tr></table>
<asp:Label ID="lblStartDate" runat="server" />
<asp:TextBox ID="txtStartDate" runat="server" OnTextChanged="txtStartDate_TextChanged" />
<ajaxToolkit:FilteredTextBoxExtender ID="StarDateExt" runat="server" TargetControlID="" />
<ajaxToolkit:CalendarExtender ID="StartDateCalExt" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="" />
<asp:Label ID="lblEndDate" runat="server" />
<asp:TextBox ID="txtEndDate" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="Filteredtextboxextender1" runat="server" TargetControlID="" />
<ajaxToolkit:CalendarExtender ID="Calendarextender1" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="" />
<asp:Panel ID="pnlSinglePermitDuration" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:TextBox ID="txtStartDate1" runat="server" OnTextChanged="txtStartDate1_TextChanged" />
<ajaxToolkit:CalendarExtender ID="txtStartDate1_CalendarExtender" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender2" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfStartDate1" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:TextBox ID="txtEndDate1" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender4" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfEndDate1" runat="server" />
<asp:HiddenField ID="hdfEndDate1BefOverride" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:TextBox ID="txtStartDate2" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender5" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfStartDate2" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:TextBox ID="txtEndDate2" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender4" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender6" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfEndDate2" runat="server" />
<asp:HiddenField ID="hdfEndDate2BefOverride" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:TextBox ID="txtStartDate3" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender5" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender8" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfStartDate3" runat="server" />
<asp:Label ID="Label8" runat="server" />
<asp:TextBox ID="txtEndDate3" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender6" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender9" runat="server" TargetControlID="" />
<asp:HiddenField ID="hdfEndDate3" runat="server" />
<asp:HiddenField ID="hdfEndDate3BefOverride" runat="server" />
<asp:Panel ID="pnlHdrFees" runat="server" />
<asp:Label ID="lblHdrFeesSection" runat="server" />
<asp:Label ID="lblPrepaidBalance" runat="server" />
<asp:TextBox ID="txtPrepaidBalance" runat="server" />
<asp:Label ID="lblStoredCreditBal" runat="server" />
<asp:TextBox ID="txtStoredCreditBal" runat="server" />
<asp:Label ID="lblManualAdjAmt" runat="server" />
<asp:Label ID="lblManAjdCol" runat="server" />
<asp:TextBox ID="txtManualAdjAmt" runat="server" />
<asp:HiddenField ID="hfManualAdjAmt" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtManualAdjAmt_FilteredTextBoxExtender" runat="server" TargetControlID="" />
<asp:TextBox ID="TotalDueTxt" runat="server" />
<table><tr id="trCredNetAmtDue" runat="server"><td></td></tr></table>
<asp:Label ID="lblCreditApllied" runat="server" />
<asp:TextBox ID="txtCreditApllied" runat="server" />
<asp:Label ID="lblNetAmountDue" runat="server" />
<asp:TextBox ID="txtNetAmountDue" runat="server" />
<asp:GridView ID="FeeDetailsGrid" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField><ItemTemplate><asp:Label ID="FeeCdLbl" runat="server" Text='<%# Eval("Adm_FeeType") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Fee_Description" />
<asp:TemplateField><ItemTemplate><asp:Label ID="GLCDLbl" runat="server" Text='<%# Eval("GlCode") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblNoOfPermitsReq" runat="server" Text="1" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="FeeAmtLbl" runat="server" Text='<%# Eval("Adm_FeeAmount") %>' /><asp:HiddenField ID="hfOriFeeAmount" runat="server" Value='<%# Eval("Ori_FeeAmount") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="GridWaiveChk" runat="server" Checked='<%# Eval("Waiveflag") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Panel ID="pnlDocsCollection" runat="server" />
<uc:UCDocumentCollection ID="UCDocumentCollection1" runat="server" />
<asp:Panel ID="pnlPmtAttUploadHdr" runat="server" />
<asp:Label ID="lblPmtAttUpload" runat="server" />
<asp:Panel ID="pnlpmtAttUpload" runat="server" />
<asp:FileUpload ID="fuPmtAtt" runat="server" />
<asp:Button ID="btnUpload" runat="server" OnClick="btnUpload_Click" Text="Upload" />
<asp:GridView ID="gvDocuments" runat="server" OnSelectedIndexChanged="gvDocuments_SelectedIndexChanged" AutoGenerateColumns="false" />
<asp:Panel ID="pnlHdrPermitDeliveryDet" runat="server" />
<asp:Label ID="Label1" runat="server" />
<img id="Img1" runat="server" />
<asp:Panel ID="pnlDeliveryDet" runat="server" />
<asp:Label ID="lblDeliveryMethod" runat="server" />
<asp:DropDownList ID="ddlDeliveryMethod" runat="server" OnSelectedIndexChanged="ddlDeliveryMethod_SelectedIndexChanged" AutoPostBack="true" />
<asp:Label ID="lblPickupLoction" runat="server" />
<asp:Label ID="lblPickupLocSep" runat="server" />
<asp:DropDownList ID="ddlPickupLocation" runat="server" />
<table><tr id="trCour" runat="server"><td></td></tr></table>
<asp:Label ID="spnCourierNameAstr" runat="server" />
<asp:Label ID="lblCourierName" runat="server" />
<asp:Label ID="lblCourierNameSep" runat="server" />
<asp:TextBox ID="txtCourierName" runat="server" />
<asp:Label ID="spnCourAccountNoAstr" runat="server" />
<asp:Label ID="lblCourierAccountNo" runat="server" />
<asp:Label ID="lblCourAccNoSep" runat="server" />
<asp:TextBox ID="txtCourAccountNo" runat="server" />
<asp:Label ID="spnCourPhNo1Astr" runat="server" />
<asp:Label ID="lblCourPhNo1" runat="server" />
<asp:Label ID="lblCourPhNoSep" runat="server" />
<asp:TextBox ID="txtCourPhNo" runat="server" />
<asp:Label ID="lblPhExt" runat="server" />
<asp:Label ID="lblPhExtSep" runat="server" />
<asp:TextBox ID="txtCourExt" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtTxt_FilteredTextBoxExtender" runat="server" TargetControlID="" />
<table><tr id="trElectronicDelivery" runat="server"><td></td></tr></table>
<asp:Label ID="EDelTypeLbl" runat="server" />
<asp:Label ID="lblEDelTypeCol" runat="server" />
<asp:DropDownList ID="ElecDelDdl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ElecDelDdl_SelectedIndexChanged" />
<asp:Label ID="EMailLbl" runat="server" />
<asp:Label ID="FaxLbl" runat="server" />
<asp:Label ID="lblColon" runat="server" />
<asp:TextBox ID="EmailTxt" runat="server" />
<asp:TextBox ID="txtFax" runat="server" />
<asp:Button ID="btnAddEmail" runat="server" OnClick="btnAddEmail_Click" Text="AddEmail" />
<asp:Panel ID="pnlEmailAddress" runat="server" />
<asp:GridView ID="gvEmail" runat="server" OnSelectedIndexChanged="gvEmail_SelectedIndexChanged" AutoGenerateColumns="false" />
<asp:Panel ID="pnlComment" runat="server" />
<uc:CommentView ID="CommentView1" runat="server" />
<asp:Button ID="ProceedBtn" runat="server" OnClick="ProceedBtn_Click" Text="ProceedBtn" />
<asp:Button ID="btnAddToCart" runat="server" OnClick="btnAddToCart_Click" Text="AddToCart" />
<asp:Button ID="CancelBillBtn" runat="server" Text="CancelBillBtn" />
<asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" Text="Cancel" />
<asp:Button ID="RefreshBtn" runat="server" Text="RefreshBtn" />
<asp:Button ID="QuitBtn" runat="server" Text="QuitBtn" />
<asp:Button ID="invoiceBtn" runat="server" Text="invoiceBtn" />
<asp:Button ID="IssueReportBtn" runat="server" Text="IssueReportBtn" />
<asp:Button ID="btnHelp" runat="server" Text="Help" />
<ajaxToolkit:CalendarExtender ID="BillingDtCalExt" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender7" runat="server" TargetControlID="" />
<asp:CustomValidator ID="CustomValidatorBilling" runat="server" Display="None" />
</asp:Content>
