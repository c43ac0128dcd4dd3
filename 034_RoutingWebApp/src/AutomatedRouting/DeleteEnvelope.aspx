<%@ Page Language="C#" Inherits="RoutingWebApp.AutomatedRouting.DeleteEnvelope" %>
<html>
<head id="Head1" runat="server">
<asp:Literal ID="ltJSReference" runat="server" />
</head>
<body>
<form id="form2" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanelWizard" runat="server">
<ContentTemplate>
<asp:Button ID="btnTimeOut" runat="server" Text="Time out" OnClick="btnTimeOut_Click" />
<asp:Button ID="btnHelp" runat="server" Text="Help" />
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
