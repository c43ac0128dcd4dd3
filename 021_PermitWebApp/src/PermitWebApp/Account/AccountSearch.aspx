<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Account.AccountSearch" %>
<%@ Register TagPrefix="uc" TagName="OverrideAuthenticator" Src="~/UserControl/OverrideAuthenticator.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:CustomValidator ID="CustValForNewAccount" runat="server" Display="None" OnServerValidate="CustValForNewAccount_ServerValidate" />
<asp:CustomValidator ID="CustValForUpdateAccount" runat="server" Display="None" OnServerValidate="CustValForUpdateAccount_ServerValidate" />
<asp:Label ID="ShowCAnTinLbl" runat="server" />
<asp:Panel ID="NewSearchPnl" runat="server">
<uc:OverrideAuthenticator ID="OverrideAuthenticator1" runat="server" Visible="false" />
<asp:Label ID="lblHdrAccount" runat="server" Text="Account" /> <asp:Label ID="lblHdrNewAccount" runat="server" Text="New Account Search" />
<table>
<tr><td><asp:Label ID="lblClientId" runat="server" Text="Account No" /></td>
<td><asp:TextBox ID="txtClientId" runat="server" />
<asp:RangeValidator ID="RangeValClientId" runat="server" ControlToValidate="txtClientId" Type="Integer" MinimumValue="1" MaximumValue="999999999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtClientId_FilteredTextBoxExtender" runat="server" TargetControlID="txtClientId" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="lblCVOR" runat="server" Text="CVOR" /></td>
<td id="colNscNo" runat="server"><asp:TextBox ID="txtCVOR" runat="server" />
<asp:RangeValidator ID="RangeValCVOR" runat="server" ControlToValidate="txtCVOR" Type="Integer" MinimumValue="1" MaximumValue="999999999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtCVOR_FilteredTextBoxExtender" runat="server" TargetControlID="txtCVOR" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="lblNscNumber" runat="server" Text="NSC Number" /></td><td><asp:TextBox ID="txtNscNumber" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblLegalName" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="txtLegalName" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="UpdateSearchPnl" runat="server">
<asp:Label ID="lblHdrUpdateAccountL" runat="server" Text="Account" /> <asp:Label ID="lblHdrUpdateAccount" runat="server" Text="Account Search" />
<table>
<tr><td><asp:Label ID="lblUOOAccountNumber" runat="server" Text="Account No" /></td>
<td><asp:TextBox ID="txtUOOAccountNo" runat="server" />
<asp:RangeValidator ID="RangeValUOOAccountNumber" runat="server" ControlToValidate="txtUOOAccountNo" Type="Integer" MinimumValue="1" MaximumValue="999999999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtUOOAccountNo_FilteredTextBoxExtender" runat="server" TargetControlID="txtUOOAccountNo" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="lblUCVOR" runat="server" Text="CVOR" /></td>
<td id="colUNscNumber" runat="server"><asp:TextBox ID="txtUCVOR" runat="server" />
<asp:RangeValidator ID="RangeValUCVOR" runat="server" ControlToValidate="txtUCVOR" Type="Integer" MinimumValue="1" MaximumValue="999999999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredUCVOR" runat="server" TargetControlID="txtUCVOR" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="lblUNscNumber" runat="server" Text="NSC Number" /></td><td><asp:TextBox ID="txtUNscNumber" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblULegalName" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="txtULegalName" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" OnClick="btnHelp_Click" CausesValidation="false" />
<asp:Panel ID="pnlNewAccountGrid" runat="server">
<asp:GridView ID="gvNewAccount" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnSelectedIndexChanged="gvNewAccount_SelectedIndexChanged"
  OnPageIndexChanging="gvNewAccount_PageIndexChanging" OnPageIndexChanged="gvNewAccount_PageIndexChanged">
<Columns>
<asp:TemplateField HeaderText="Account No"><ItemTemplate><asp:Label ID="lblCan" runat="server" Text='<%# Eval("can") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Legal Name"><ItemTemplate><%# Eval("bussClient.BussName") %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="NSC Number" DataField="NscNo" />
<asp:CommandField ShowSelectButton="true" SelectText="Select" />
</Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="pnlUpdate" runat="server">
<asp:GridView ID="gvUpdateAcc" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnSelectedIndexChanged="UpAccGV_SelectedIndexChanged"
  OnPageIndexChanging="UpAccGV_PageIndexChanging" OnPageIndexChanged="UpAccGV_PageIndexChanged">
<Columns>
<asp:TemplateField HeaderText="Account No"><ItemTemplate><asp:Label ID="lblCan" runat="server" Text='<%# Eval("can") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Legal Name"><ItemTemplate><%# Eval("bussClient.BussName") %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="NSC Number" DataField="NscNo" />
<asp:CommandField ShowSelectButton="true" SelectText="Select" />
</Columns>
</asp:GridView>
</asp:Panel>
</asp:Content>
