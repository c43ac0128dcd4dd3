<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="WebApp.Supplement.TransactionEnquiry" %>
<%@ Register TagPrefix="uc" TagName="GridPager" Src="~/UserControl/GridPager.ascx" %>
<%@ Register TagPrefix="uc" TagName="InquiryTreeDetails" Src="~/UserControl/InquiryTreeDetails.ascx" %>
<%@ Register TagPrefix="uc" TagName="InquiryView" Src="~/UserControl/InquiryView.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Panel ID="pnlApplicationEnquiryMain" runat="server">
<asp:Panel ID="pnlApplicationEnquiryBody" runat="server">
<asp:Panel ID="pnlApplicationEnquiryHeader" runat="server">
<asp:Label ID="lblHdrOOAccountEnquiryLeft" runat="server" /> <asp:Label ID="lblHdrOOAccountEnquiryRight" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlBodyAccountEnquiry" runat="server">
<table>
<tr><td><asp:Label ID="lblAccountno" runat="server" Text="Account No" /></td>
<td><asp:TextBox ID="txtAccountNbr" runat="server" />
<asp:RangeValidator ID="RangeValAccountNbr" runat="server" ControlToValidate="txtAccountNbr" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtAccountNbr_FilteredTextBoxExtender3" runat="server" TargetControlID="txtAccountNbr" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="lblCvor" runat="server" Text="CVOR" /></td>
<td><asp:TextBox ID="txtCvor" runat="server" />
<asp:RangeValidator ID="RangeValCvor" runat="server" ControlToValidate="txtCvor" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtCvor_FilteredTextBoxExtender" runat="server" TargetControlID="txtCvor" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="lblNscNumber" runat="server" Text="NSC" /></td><td><asp:TextBox ID="txtNscNumber" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblLegalName" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="txtLegalName" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitVCETyp" runat="server" Text="Permit Type" /></td><td><asp:DropDownList ID="ddlPermitVCETyp" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblApplicationNo" runat="server" Text="Application No" /></td>
<td><asp:TextBox ID="txtApplicationNbr" runat="server" />
<asp:RangeValidator ID="RangeValApplicationNbr" runat="server" ControlToValidate="txtApplicationNbr" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtApplicationNbr_FilteredTextBoxExtender" runat="server" TargetControlID="txtApplicationNbr" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="lblApplicationStatus" runat="server" Text="Application Status" /></td><td><asp:DropDownList ID="ddlApplicationStatus" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitVCEStatus" runat="server" Text="Permit Status" /></td><td><asp:DropDownList ID="ddlPermitVCEStatus" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitVCENo" runat="server" Text="Transaction Type" /></td><td><asp:DropDownList ID="ddlTransactionType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblStartDate" runat="server" Text="Start Date" /></td>
<td><asp:TextBox ID="txtStartDate" runat="server" />
<ajaxToolkit:CalendarExtender ID="txtStartDate_CalendarExtender" runat="server" TargetControlID="txtStartDate" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="txtStartDate" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtStartDate_FilteredTextBoxExtender" runat="server" TargetControlID="txtStartDate" FilterType="Custom, Numbers" ValidChars="/" /></td></tr>
<tr><td><asp:Label ID="lblEndDate" runat="server" Text="End Date" /></td>
<td><asp:TextBox ID="txtEndDate" runat="server" />
<ajaxToolkit:CalendarExtender ID="txtEndDate_CalendarExtender" runat="server" TargetControlID="txtEndDate" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtEndDate" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtEndDate_FilteredTextBoxExtender" runat="server" TargetControlID="txtEndDate" FilterType="Custom, Numbers" ValidChars="/" /></td></tr>
<tr><td><asp:Label ID="lblExpiryYear" runat="server" Text="Expiry Year" /></td>
<td><asp:TextBox ID="txtExpiryYear" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtExpiryYear_FilteredTextBoxExtender" runat="server" TargetControlID="txtExpiryYear" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Issue From" /></td>
<td><asp:TextBox ID="txtIssueFrmoDt" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtIssueFrmoDt" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender2" runat="server" TargetControlID="txtIssueFrmoDt" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender3" runat="server" TargetControlID="txtIssueFrmoDt" FilterType="Custom, Numbers" ValidChars="/" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Issue To" /></td>
<td><asp:TextBox ID="txtIssueToDt" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtIssueToDt" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender4" runat="server" TargetControlID="txtIssueToDt" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender4" runat="server" TargetControlID="txtIssueToDt" FilterType="Custom, Numbers" ValidChars="/" /></td></tr>
<tr><td><asp:Label ID="lblInvoiceNo" runat="server" Text="Invoice No" /></td>
<td><asp:TextBox ID="txtInvoiceNo" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtInvoiceNo_FilteredTextBoxExtender" runat="server" TargetControlID="txtInvoiceNo" FilterType="Numbers" /></td></tr>
</table>
<asp:CustomValidator ID="CustValApplicationEnquiry" runat="server" Display="None" OnServerValidate="CustValApplicationEnquiry_ServerValidate" />
</asp:Panel>
<asp:Panel ID="pnlApplicationEnquiryButton" runat="server">
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
</asp:Panel>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlGridView" runat="server">
<asp:GridView ID="gvAccountEnquiry" runat="server" AutoGenerateColumns="false" AllowSorting="true"
  OnRowDataBound="gvAccountEnquiry_RowDataBound" OnSorting="GridView1_Sorting" OnRowCommand="GridView1_RowCommand">
<Columns>
<asp:TemplateField HeaderText="Account No" SortExpression="ACCOUNT_NBR"><ItemTemplate>
<asp:LinkButton ID="lnkSelect" runat="server" CommandName="Select" CausesValidation="false"
  CommandArgument='<%# string.Join(GenUtil.Util.OO.ODOWConstants.CmndStrSep.ToString(), Eval("ACCOUNT_NBR"), Eval("PERMIT_CCYY"), Eval("PERMIT_MM"), Eval("PERMIT_CD"), Eval("SUP_NBR_S"), Eval("SEQ_NBR"), Eval("PERMIT_NBR"), Eval("APPLICATION_NBR")) %>'><asp:Label ID="lblAccountNbr" runat="server" Text='<%# Eval("ACCOUNT_NBR") %>' /></asp:LinkButton>
<asp:HiddenField ID="hdfSeqNbr" runat="server" Value='<%# Eval("SEQ_NBR") %>' /><asp:HiddenField ID="hdfSupNbr" runat="server" Value='<%# Eval("SUP_NBR") %>' />
<asp:HiddenField ID="hdfSupNbrS" runat="server" Value='<%# Eval("SUP_NBR_S") %>' /><asp:HiddenField ID="hdfPermitMm" runat="server" Value='<%# Eval("PERMIT_MM") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="Legal Name" DataField="BUS_NAME" SortExpression="BUS_NAME" />
<asp:BoundField HeaderText="CVOR" DataField="PARENT_RIN" SortExpression="PARENT_RIN" />
<asp:BoundField HeaderText="NSC" DataField="NSC" SortExpression="NSC" />
<asp:BoundField HeaderText="Application No" DataField="APPLICATION_NBR" SortExpression="APPLICATION_NBR" />
<asp:TemplateField HeaderText="Permit Type" SortExpression="PERMIT_CD"><ItemTemplate><asp:Label ID="lblPermitType" runat="server" Text='<%# Eval("PERMIT_CD") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Application Status" SortExpression="PERMIT_APP_STATUS"><ItemTemplate><asp:Label ID="lblAppStatus" runat="server" Text='<%# Eval("PERMIT_APP_STATUS1") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Transaction Type" SortExpression="SUP_TYPE_IND"><ItemTemplate><asp:Label ID="lblTransactionType" runat="server" Text='<%# Eval("SUP_TYPE_IND1") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Expiry Year" SortExpression="PERMIT_CCYY"><ItemTemplate><asp:Label ID="lblExpiryYear" runat="server" Text='<%# Eval("PERMIT_CCYY") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Start Date" SortExpression="PERMIT_EFF_DT"><ItemTemplate><asp:Label ID="lblStartDate" runat="server" Text='<%# Eval("PERMIT_EFF_DT1") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="Permit No" DataField="PERMIT_NBR" SortExpression="PERMIT_NBR" />
<asp:TemplateField HeaderText="End Date" SortExpression="PERMIT_EXP_DT"><ItemTemplate><asp:Label ID="lblEndDate" runat="server" Text='<%# Eval("PERMIT_EXP_DTS") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Permit Status" SortExpression="PERMIT_STATUS"><ItemTemplate><asp:Label ID="lblPermitStatus" runat="server" Text='<%# Eval("PERMIT_STATUS") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Issued" SortExpression="PERMIT_ISSUE_TS"><ItemTemplate><asp:Label ID="lblIssuedDate" runat="server" Text='<%# Eval("PERMIT_ISSUE_TS") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Invoice No" SortExpression="INVOICE_NBR"><ItemTemplate><%# Eval("INVOICE_NBR") %>
<asp:LinkButton ID="lnkView" runat="server" CommandName="View" CausesValidation="false" Text="View"
  CommandArgument='<%# string.Join(GenUtil.Util.OO.ODOWConstants.CmndStrSep.ToString(), Eval("ACCOUNT_NBR"), Eval("PERMIT_CCYY"), Eval("PERMIT_MM"), Eval("PERMIT_CD"), Eval("SUP_NBR_S"), Eval("SEQ_NBR"), Eval("PERMIT_NBR"), Eval("APPLICATION_NBR")) %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<uc:GridPager ID="GridPager1" runat="server" GridName="gvAccountEnquiry" OnNavigate="OnNavigate_Handler" />
<uc:InquiryTreeDetails ID="InquiryTree1" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlView" runat="server">
<uc:InquiryView ID="InquiryView1" runat="server" />
</asp:Panel>
</asp:Content>
