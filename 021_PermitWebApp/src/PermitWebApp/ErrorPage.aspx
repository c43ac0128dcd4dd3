<%@ Page Language="C#" %>
<html>
<body>
<form id="form1" runat="server">
Error
</form>
</body>
</html>
