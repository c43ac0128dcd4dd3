<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Permit.PermitDetails" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:CustomValidator ID="ValidateAll" runat="server" Display="None" />
<asp:Label ID="lblPermitType" runat="server" />
<table>
<tr><td><asp:Label ID="lblEffDate" runat="server" /></td><td><asp:TextBox ID="txtEffDate" runat="server" /></td></tr>
<tr><td>Contact</td><td><asp:DropDownList ID="ddlContact" runat="server" /></td></tr>
</table>
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" CausesValidation="false" />
</asp:Content>
