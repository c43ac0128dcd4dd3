<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Reports.TransactionsRevenue" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="CustomValidator_ServerValidate" />
<asp:Panel ID="pnlSearch" runat="server">
<table>
<tr><td><asp:Label ID="lblAcctNo" runat="server" Text="Account No." /></td><td><asp:TextBox ID="txtAcctNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitType" runat="server" Text="Permit Type" /></td><td><asp:DropDownList ID="ddlPermitType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblIssuedLoc" runat="server" Text="Issued Location" /></td><td><asp:DropDownList ID="ddlIssuedLocation" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPaymentStartDt" runat="server" Text="Payment Start Date" /></td><td><asp:TextBox ID="txtPaymentStartDt" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPaymentEndDt" runat="server" Text="Payment End Date" /></td><td><asp:TextBox ID="txtPaymentEndDt" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblRepSerPro" runat="server" Text="Reporting Service Provider" /></td><td><asp:DropDownList ID="ddlReportingSrvsProvider" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblElecDelType" runat="server" Text="Delivery" /></td><td><asp:DropDownList ID="ddlElecDelType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlElecDelType_SelectedIndexChanged" /></td></tr>
<tr><td colspan="2"><span id="spEmail" runat="server" visible="false"><asp:Label ID="EMailLbl" runat="server" Text="Email" /> <asp:TextBox ID="EmailTxt" runat="server" /></span></td></tr>
</table>
</asp:Panel>
<table id="ButtonTable" runat="server"><tr><td>
<asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
<asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
<asp:Button ID="QuitBtn" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
</td></tr></table>
</asp:Content>
