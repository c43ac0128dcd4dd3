<%@ Page Language="C#" Inherits="WebApp.DisplayPage" %>
<html>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
