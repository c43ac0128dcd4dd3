<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Reports.ProductionRevenueSearch" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="CustomValidator_ServerValidate" />
<asp:Panel ID="pnlSearchRenewal" runat="server">
<table>
<tr><td><asp:Label ID="lblReportType" runat="server" Text="Report Type" /></td><td><asp:DropDownList ID="ddlReportType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitCategory" runat="server" Text="Permit Category" /></td><td><asp:DropDownList ID="ddlPermitCategory" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitVCENo" runat="server" Text="Transaction Type" /></td><td><asp:DropDownList ID="ddlTransactionType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblOfficeID" runat="server" Text="Office" /></td><td><asp:DropDownList ID="ddlOfficeID" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPrWorkGroup" runat="server" Text="Work Group" /></td><td><asp:DropDownList ID="ddlPrWorkGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPrWorkGroup_SelectedChanged" /></td></tr>
<tr><td><asp:Label ID="lblPrUser" runat="server" Text="User" /></td><td><asp:ListBox ID="lstPrUser" runat="server" SelectionMode="Multiple" /></td></tr>
<tr><td><asp:Label ID="lblFromDT" runat="server" Text="From Date" /></td><td><asp:TextBox ID="txtFromDT" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblToDate" runat="server" Text="To Date" /></td><td><asp:TextBox ID="txtToDate" runat="server" /></td></tr>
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
