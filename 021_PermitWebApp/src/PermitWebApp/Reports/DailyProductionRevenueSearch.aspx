<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Reports.DailyProductionRevenueSearch" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="CustomValidator_ServerValidate" />
<asp:Panel ID="pnlSearchRenewal" runat="server">
<table>
<tr><td><asp:Label ID="lblRegion" runat="server" Text="Region" /></td><td><asp:DropDownList ID="ddlRegion" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRegion_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblOfficeId" runat="server" Text="Office" /></td><td><asp:DropDownList ID="ddlOfficeID" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblIssuer" runat="server" Text="Issuer" /></td><td><asp:TextBox ID="txtIssuer" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPaymentDT" runat="server" Text="Payment Date" /></td><td><asp:TextBox ID="txtpaymentDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblElecDelType" runat="server" Text="Delivery" /></td><td><asp:DropDownList ID="ddlElecDelType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlElecDelType_SelectedIndexChanged" /></td></tr>
<tr><td><span id="spnEmail" runat="server" visible="false"></span><asp:Label ID="lblEmail" runat="server" Text="Email" Visible="false" /></td><td id="lblColonEmail" runat="server" visible="false"></td><td><asp:TextBox ID="txtEmail" runat="server" Visible="false" /></td></tr>
</table>
</asp:Panel>
<table id="ButtonTable" runat="server"><tr><td>
<asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
<asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
<asp:Button ID="QuitBtn" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
</td></tr></table>
</asp:Content>
