<%@ Page Language="C#" Inherits="PermitWebApp.OOPopupPageController" %>
<html>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
