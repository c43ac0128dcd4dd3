<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.WIP.AppSummary" %>
<%@ Register TagPrefix="uc" TagName="UCApplicationSummary" Src="~/UserControl/UCApplicationSummary.ascx" %>
<%-- The application summary (the approval inquiry's AppSummary opens it in a window, the query naming the application). --%>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary2" runat="server" />
<asp:CustomValidator ID="CustomValidator2" runat="server" Display="None" />
<uc:UCApplicationSummary ID="UCApplicationSummary1" runat="server" />
<asp:Button ID="btnClose" runat="server" Text="Close" OnClientClick="window.close(); return false;" />
</asp:Content>
