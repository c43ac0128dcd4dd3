<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="WebApp.Reprint.ReprintPermit" %>
<%@ Register TagPrefix="uc" TagName="GridPager" Src="~/UserControl/GridPager.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:Panel ID="pnlReprint" runat="server">
<asp:Panel ID="pnlReprintHeader" runat="server"><asp:Label ID="lblhdrReprint" runat="server" /> <asp:Label ID="lblRightHeader" runat="server" /></asp:Panel>
<asp:Panel ID="pnlReprintBody" runat="server">
<table>
<tr><td><asp:Label ID="lblAccountNo" runat="server" Text="Account No" /></td>
<td><asp:TextBox ID="txtAccountNbr" runat="server" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtAccountNbr" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" />
<asp:RangeValidator ID="RangeValAccount" runat="server" ControlToValidate="txtAccountNbr" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtAccountNbr" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="lblLegalName" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="txtLegalName" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitNo" runat="server" Text="Permit No" /></td><td><asp:TextBox ID="txtPermitNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitYear" runat="server" Text="Permit Year" /></td><td><asp:TextBox ID="txtPermitYear" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtendertxtPermitYear" runat="server" TargetControlID="txtPermitYear" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="lblPermitVCEType" runat="server" Text="Permit Type" /></td><td><asp:DropDownList ID="ddlPermitVCEType" runat="server" />
<asp:CheckBox ID="chkOriginal" runat="server" Text="Original" OnCheckedChanged="chkOriginal_CheckedChanged" /></td></tr>
<tr id="trIssueDt" runat="server" visible="false"><td><asp:Label ID="lblIssueDt" runat="server" Text="Issue Date" /></td><td><asp:TextBox ID="txtIssueDt" runat="server" />
<ajaxToolkit:CalendarExtender ID="txtIssueDt_CalendarExtender" runat="server" TargetControlID="txtIssueDt" />
<ajaxToolkit:TextBoxWatermarkExtender ID="txtIssueDt_TextBoxWatermarkExtender" runat="server" TargetControlID="txtIssueDt" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtIssueDt_FilteredTextBoxExtender" runat="server" TargetControlID="txtIssueDt" FilterType="Custom" ValidChars="0123456789/" /></td></tr>
<tr><td><asp:Label ID="lblElecDevType" runat="server" /></td><td><asp:DropDownList ID="ddlElecDevType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlElecDevType_SelectedIndexChanged" /></td></tr>
<tr><td id="colEmail" runat="server" visible="false"><asp:Label ID="lblEmail" runat="server" Visible="false" /></td><td><asp:TextBox ID="txtEmail" runat="server" Visible="false" /><asp:TextBox ID="txtFaxNbr" runat="server" Visible="false" /></td></tr>
</table>
<asp:HiddenField ID="hfgridValue" runat="server" /><asp:HiddenField ID="hfSupNbr" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlReprintButton" runat="server">
<asp:CustomValidator ID="custValReprint" runat="server" Display="None" OnServerValidate="custValReprint_ServerValidate" />
<table id="ButtonTable" runat="server"><tr><td>
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnGenerate" runat="server" Text="Generate" OnClick="btnGenerate_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
</td></tr></table>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlReprintGrid" runat="server" Visible="false">
<asp:GridView ID="RePrintGrd" runat="server" AutoGenerateColumns="false" AllowSorting="true"
  OnSorting="RePrintGrd_Sorting" OnRowCommand="RePrintGrd_RowCommand" OnRowDataBound="RePrintGrd_RowDataBound">
<Columns>
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="Link_select" runat="server" CommandName="Select" CausesValidation="false" Text="Select"
  CommandArgument='<%# GetCommandArg(Eval("ACCOUNT_NBR"), Eval("BUS_NAME"), Eval("PERMIT_CD"), Eval("PERMIT_CCYY"), Eval("PERMIT_MM"), Eval("PERMIT_SEQ_NBR"), Eval("PERMIT_NBR"), Eval("SEQ_NBR"), Eval("SUP_NBR"), Eval("LAST_UPD_USERID"), Eval("REQUEST_NBR"), Eval("SUP_TYPE_IND"), Eval("FLEET_PERMIT_F"), Eval("APPLICATION_NBR")) %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkSelectAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAll_CheckedChanged" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Account No" SortExpression="ACCOUNT_NBR"><ItemTemplate><asp:Label ID="lblAccountNbr" runat="server" Text='<%# Eval("ACCOUNT_NBR") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="Legal Name" DataField="BUS_NAME" SortExpression="BUS_NAME" />
<asp:TemplateField HeaderText="Permit No" SortExpression="PERMIT_NBR"><ItemTemplate><asp:Label ID="lblPermitVCENo" runat="server" Text='<%# Eval("PERMIT_NBR") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Permit Type" SortExpression="PERMIT_NAME"><ItemTemplate><asp:Label ID="lblPermitVCEType" runat="server" Text='<%# Eval("PERMIT_NAME") %>' /><asp:HiddenField ID="hdfPermitVCECode" runat="server" Value='<%# Eval("PERMIT_CD") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Year" SortExpression="PERMIT_CCYY"><ItemTemplate><asp:Label ID="lblPermitYear" runat="server" Text='<%# Eval("PERMIT_CCYY") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Month" SortExpression="PERMIT_MM"><ItemTemplate><asp:Label ID="lblPermitMm" runat="server" Text='<%# Eval("PERMIT_MM") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Seq No" SortExpression="SEQ_NBR"><ItemTemplate><asp:Label ID="lblseqno" runat="server" Text='<%# Eval("SEQ_NBR") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Supplement" SortExpression="SUP_NBR"><ItemTemplate><asp:Label ID="lblSuppNbr" runat="server" Text='<%# Eval("SUP_NBR") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Version" SortExpression="PERMIT_SEQ_NBR"><ItemTemplate><asp:Label ID="lblPermitDefSeqNor" runat="server" Text='<%# Eval("PERMIT_SEQ_NBR") %>' /><asp:HiddenField ID="hdfRequestNbr" runat="server" Value='<%# Eval("REQUEST_NBR") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="Transaction" DataField="SUP_TYPE_DESC" SortExpression="SUP_TYPE_DESC" />
<asp:TemplateField HeaderText="Updated By" SortExpression="LAST_UPD_USERID"><ItemTemplate><asp:Label ID="lblLastUpdUserId" runat="server" Text='<%# Eval("LAST_UPD_USERID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="Effective Date" DataField="PERMIT_EFF_DT" SortExpression="PERMIT_EFF_DT" Visible="false" />
<asp:BoundField HeaderText="Expiry Date" DataField="PERMIT_EXP_DT" SortExpression="PERMIT_EXP_DT" Visible="false" />
</Columns>
</asp:GridView>
<uc:GridPager ID="GridPager1" runat="server" GridName="RePrintGrd" OnNavigate="OnNavigate_Handler" />
</asp:Panel>
</asp:Content>
