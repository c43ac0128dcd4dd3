<%@ Page Language="C#" Inherits="RoutingWebApp.Restriction.RestrictionReportEnquiry" %>
<html>
<head id="Head1" runat="server">
<asp:Literal ID="ltJSReference" runat="server" />
</head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanelWizard" runat="server">
<ContentTemplate>
<asp:HiddenField ID="filePathHid" runat="server" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
<asp:Button ID="btnGenerate" runat="server" Text="Generate" OnClick="btnGenerate_Click" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" />
<asp:Button ID="btnHelp" runat="server" Text="Help" />
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
