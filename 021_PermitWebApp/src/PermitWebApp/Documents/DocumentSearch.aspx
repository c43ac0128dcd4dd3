<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Documents.DocumentSearch" %>
<%@ Register TagPrefix="uc" TagName="GridPager" Src="~/UserControl/GridPager.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Panel ID="pnlDocumentSearch" runat="server">
<asp:Label ID="lblHdrLeft" runat="server" /> <asp:Label ID="lblHdrRight" runat="server" />
<table>
<tr><td><asp:Label ID="lblAccNo" runat="server" Text="Account No" /></td>
<td><asp:TextBox ID="txtAccNo" runat="server" />
<asp:RangeValidator ID="RangeValUOOAccountNumber" runat="server" ControlToValidate="txtAccNo" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="fteAccNo" runat="server" TargetControlID="txtAccNo" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="lblPermitVCEType" runat="server" Text="Permit Type" /></td><td><asp:DropDownList ID="ddlPermitVCEType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblApplicationNbr" runat="server" Text="Application No" /></td>
<td><asp:TextBox ID="txtApplicationNo" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtend1" runat="server" TargetControlID="txtApplicationNo" FilterType="Numbers" />
<asp:RangeValidator ID="RangeValApplicationNbr" runat="server" ControlToValidate="txtApplicationNo" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" /></td></tr>
<tr><td><asp:Label ID="lblLegalName" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="txtLegalName" runat="server" /></td></tr>
</table>
<asp:CustomValidator ID="ValidateAll" runat="server" Display="None" OnServerValidate="ValidateAll_ServerValidate" />
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
</asp:Panel>
<asp:GridView ID="gvDocumentUpdate" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnRowDataBound="gvDocumentUpdate_RowDataBound"
  OnSorting="gvDocumentUpdate_Sorting" OnSelectedIndexChanged="gvDocumentUpdate_SelectedIndexChanged" OnPageIndexChanging="gvDocumentUpdate_PageIndexChanging" OnPageIndexChanged="gvDocumentUpdate_PageIndexChanged">
<Columns>
<asp:TemplateField HeaderText="Account No" SortExpression="ACCOUNT_NBR"><ItemTemplate><asp:Label ID="lblAccNo" runat="server" Text='<%# Eval("ACCOUNT_NBR") %>' />
<asp:HiddenField ID="hdfPermitVCECode" runat="server" Value='<%# Eval("PERMIT_CD") %>' /><asp:HiddenField ID="hdfSeqNbr" runat="server" Value='<%# Eval("SEQ_NBR") %>' />
<asp:HiddenField ID="HdfSupNbr" runat="server" Value='<%# Eval("SUP_NBR") %>' /><asp:HiddenField ID="hdfPermitCcyy" runat="server" Value='<%# Eval("PERMIT_CCYY") %>' />
<asp:HiddenField ID="hdfPermitMm" runat="server" Value='<%# Eval("PERMIT_MM") %>' /><asp:HiddenField ID="hdfPermitSeqNbr" runat="server" Value='<%# Eval("PERMIT_SEQ_NBR") %>' />
<asp:HiddenField ID="hdfSupTypeInd" runat="server" Value='<%# Eval("SUP_TYPE_IND") %>' /><asp:HiddenField ID="hdfPermitNbr" runat="server" Value='<%# Eval("PERMIT_NBR") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Application No" SortExpression="APPLICATION_NBR"><ItemTemplate><asp:Label ID="lblAppNo" runat="server" Text='<%# Eval("APPLICATION_NBR") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Legal Name" SortExpression="BUS_NAME"><ItemTemplate><%# Eval("BUS_NAME") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Permit Type" SortExpression="PERMIT_CD"><ItemTemplate><asp:Label ID="lblPermitVCEType" runat="server" Text='<%# Eval("PERMIT_CD") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Permit No" SortExpression="PERMIT_NBR"><ItemTemplate><%# Eval("PERMIT_NBR") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Transaction Type" SortExpression="SUP_TYPE_IND"><ItemTemplate><%# Eval("SUP_TYPE_IND") %></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowSelectButton="true" SelectText="Select" />
</Columns>
</asp:GridView>
<uc:GridPager ID="GridPager1" runat="server" GridName="gvDocumentUpdate" OnNavigate="OnNavigate_Handler" />
</asp:Content>
