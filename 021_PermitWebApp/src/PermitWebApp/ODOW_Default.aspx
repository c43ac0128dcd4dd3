<%@ Page Language="C#" Inherits="WebApp._Default" %>
<html>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
