<%@ Page Language="C#" Inherits="RoutingWebApp.TimeOutPage" %>
<html>
<body>
<form id="form1" runat="server">
<asp:LinkButton ID="LogInBtn" runat="server" Text="Login" OnClick="LogInBtn_Click" />
</form>
</body>
</html>
