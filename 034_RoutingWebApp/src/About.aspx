<%@ Page Language="C#" Inherits="RoutingWebApp.About" %>
<html>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
