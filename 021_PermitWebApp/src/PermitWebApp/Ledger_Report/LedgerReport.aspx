<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Ledger_Report.LedgerReport" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="CustomValidator_ServerValidate" />
<asp:Panel ID="pnlSearchRenewal" runat="server">
<table>
<tr><td><asp:Label ID="lblReportType" runat="server" Text="Report Type" /></td><td><asp:DropDownList ID="ddlReportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlReportType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblServiceLoc" runat="server" Text="Office" /></td><td><asp:DropDownList ID="ddlOfficeID" runat="server" /></td></tr>
</table>
<div id="divFromToDate" runat="server">
<asp:Label ID="lblFromDT" runat="server" Text="From Date" /> <asp:TextBox ID="txtFromDT" runat="server" />
<asp:Label ID="lblToDate" runat="server" Text="To Date" /> <asp:TextBox ID="txtToDate" runat="server" />
</div>
<div id="divPaymentDate" runat="server" visible="false">
<asp:Label ID="lblPaymentDT" runat="server" Text="Payment Date" /> <asp:TextBox ID="txtPaymentDate" runat="server" />
</div>
<asp:Label ID="lblElecDelType" runat="server" Text="Delivery" /> <asp:DropDownList ID="ddlElecDelType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlElecDelType_SelectedIndexChanged" />
<div id="divEmail" runat="server" visible="false">
<asp:Label ID="lblEmail" runat="server" Text="Email" /> <asp:TextBox ID="txtEmail" runat="server" />
</div>
</asp:Panel>
<table id="ButtonTable" runat="server"><tr><td>
<asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
<asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
<asp:Button ID="QuitBtn" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
</td></tr></table>
</asp:Content>
