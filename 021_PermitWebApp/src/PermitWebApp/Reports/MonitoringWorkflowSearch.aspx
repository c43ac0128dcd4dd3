<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Reports.MonitoringWorkflowSearch" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="CustomValidator_ServerValidate" />
<asp:Panel ID="pnlSearchRenewal" runat="server">
<table>
<tr><td><asp:Label ID="lblReportType" runat="server" Text="Report Type" /></td><td><asp:DropDownList ID="ddlReportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlReportType_SelectedIndexChanged" /></td></tr>
<tr><td id="lblIssueLoc" runat="server"><asp:Label ID="lblIssuedLoc" runat="server" Text="Issued Location" /></td><td id="IssuerSrvcLoc" runat="server" visible="false"><asp:Label ID="Label1" runat="server" Text="Service Location" /></td><td><asp:DropDownList ID="ddlIssuedLocation" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitType" runat="server" Text="Permit Type" /></td><td><asp:DropDownList ID="ddlPermitType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPrimaryAssignedWG" runat="server" Text="Assigned Workgroup" /></td><td><asp:DropDownList ID="ddlAssignWorkGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAssignWorkGroup_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblAssignUser" runat="server" Text="Assigned User" /></td><td><asp:DropDownList ID="ddlAssignedUser" runat="server" /></td></tr>
<tr><td id="LastUpdatedDateLbl" runat="server"><asp:Label ID="lblLastUpdatedDate" runat="server" Text="Last Updated Date" /></td><td id="LastUpdatedDateCol" runat="server"></td><td id="LastUpdatedDateDate" runat="server"><asp:TextBox ID="txtLastUpdatedDate" runat="server" /></td></tr>
<tr id="IssueDateSection" runat="server"><td><asp:Label ID="lblIssuedFromDT" runat="server" Text="Issued From Date" /></td><td><asp:TextBox ID="txtIssuedFromDT" runat="server" /></td><td><asp:Label ID="lblIssuedToDate" runat="server" Text="Issued To Date" /></td><td><asp:TextBox ID="txtIssuedToDate" runat="server" /></td></tr>
<tr id="PaymentDateSection" runat="server"><td><asp:Label ID="lblPaymentStartDate" runat="server" Text="Payment Start Date" /></td><td><asp:TextBox ID="txtPaymentStartDate" runat="server" /></td><td><asp:Label ID="lblPaymentEndDate" runat="server" Text="Payment End Date" /></td><td><asp:TextBox ID="txtPaymentEndDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblElecDelType" runat="server" Text="Delivery" /></td><td><asp:DropDownList ID="ddlElecDelType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlElecDelType_SelectedIndexChanged" /></td></tr>
<tr><td id="spEmail" runat="server" visible="false"><asp:Label ID="EMailLbl" runat="server" Text="Email" /></td><td id="spEmailCol" runat="server" visible="false"></td><td id="spEmailtxt" runat="server" visible="false"><asp:TextBox ID="EmailTxt" runat="server" /></td></tr>
</table>
</asp:Panel>
<table id="ButtonTable" runat="server"><tr><td>
<asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
<asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
<asp:Button ID="QuitBtn" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
<asp:Button ID="HelpBtn" runat="server" Text="Help" CausesValidation="false" />
</td></tr></table>
</asp:Content>
