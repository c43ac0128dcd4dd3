<%@ Page Language="C#" Inherits="RoutingWebApp.AutomatedRouting.RestrictionManagement" %>
<html>
<head id="Head1" runat="server">
<asp:Literal ID="ltJSReference" runat="server" />
</head>
<body>
<form id="form2" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanelWizard" runat="server">
<ContentTemplate>
<asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" />
<asp:Button ID="btnHelp" runat="server" Text="Help" />
<asp:Button ID="btnTimeOut" runat="server" Text="Time out" OnClick="btnTimeOut_Click" />
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
