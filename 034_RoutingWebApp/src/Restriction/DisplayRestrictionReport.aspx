<%@ Page Language="C#" Inherits="RoutingWebApp.Restriction.DisplayRestrictionReport" %>
<html>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
