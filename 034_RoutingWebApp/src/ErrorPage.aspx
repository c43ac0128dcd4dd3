<%@ Page Language="C#" Inherits="RoutingWebApp.ErrorPage" %>
<html>
<head id="Head1" runat="server"></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="Panel1" runat="server">
<asp:LinkButton ID="BackLnkBtn" runat="server" Text="Back" OnClick="BackLnkBtn_Click" />
<asp:LinkButton ID="HyperLink1" runat="server" Text="Log off" OnClick="HyperLink1_Click" />
<asp:HyperLink ID="CloseLB" runat="server" Text="Close" NavigateUrl="javascript:window.close();" />
<asp:Label ID="SessionLbl" runat="server" Text="Session" /> <asp:Label ID="SessionNoLbl" runat="server" />
<asp:Label ID="ExceptionIdlbl" runat="server" Text="Exception" /> <asp:Label ID="ExceptionIdlblView" runat="server" />
<asp:Panel ID="ErrorStackpnl" runat="server">
<asp:Label ID="StatusLbl" runat="server" />
<asp:DataList ID="ResultList" runat="server">
<ItemTemplate><%# Eval("Message") %> <%# Eval("StackTrace") %></ItemTemplate>
</asp:DataList>
</asp:Panel>
</asp:Panel>
</form>
</body>
</html>
