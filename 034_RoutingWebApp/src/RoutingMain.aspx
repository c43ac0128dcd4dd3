<%@ Page Language="C#" Inherits="RoutingWebApp.RoutingMain" %>
<html>
<body>
<form id="form1" runat="server">
<asp:Literal ID="Literal1" runat="server" />
<script type="text/javascript">if (url != '') window.location = url;</script>
</form>
</body>
</html>
