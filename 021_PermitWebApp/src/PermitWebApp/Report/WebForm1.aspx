<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Report.WebForm1" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="CustomValidator_ServerValidate" />
<asp:Label ID="lblHeader" runat="server" /><asp:Label ID="lblHeaderTitle" runat="server" />
<asp:Panel ID="pnlReportSearch" runat="server">
<table>
<tr><td><asp:Label ID="lblFromTravelDate" runat="server" Text="From Travel Date" /></td><td><asp:TextBox ID="txtFromTravelDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblToTravelDate" runat="server" Text="To Travel Date" /></td><td><asp:TextBox ID="txtToTravelDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblLegalName" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="txtLegalName" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblOrigin" runat="server" Text="Origin" /></td><td><asp:TextBox ID="txtOrigin" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDestination" runat="server" Text="Destination" /></td><td><asp:TextBox ID="txtDestination" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblEscortCategory" runat="server" Text="Escort Category" /></td><td><asp:DropDownList ID="ddlEscortCategory" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblElecDevType" runat="server" Text="Delivery" /></td><td><asp:DropDownList ID="ddlElecDevType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlElecDevType_SelectedIndexChanged" /></td></tr>
<tr><td colspan="2"><span id="SpnEmail" runat="server" visible="false"><asp:Label ID="EMailLbl" runat="server" Text="Email" Visible="false" /><asp:Label ID="lblColon" runat="server" Text=":" Visible="false" /> <asp:TextBox ID="EmailTxt" runat="server" Visible="false" /></span></td></tr>
</table>
</asp:Panel>
<table id="ButtonTable" runat="server"><tr><td>
<asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
<asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
<asp:Button ID="QuitBtn" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
<asp:Button ID="HelpBtn" runat="server" Text="Help" OnClick="HelpBtn_Click" CausesValidation="false" />
</td></tr></table>
</asp:Content>
