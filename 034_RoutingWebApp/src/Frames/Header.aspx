<%@ Page Language="C#" Inherits="RoutingWebApp.Frames.Header" %>
<html id="html" runat="server">
<head id="Head1" runat="server">
<asp:Literal ID="ltJSReference" runat="server" />
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="CelticHeader" runat="server" />
<asp:Label ID="LoginLbl" runat="server" /><asp:LoginName ID="LoginName1" runat="server" />
<asp:Label ID="Label7" runat="server" /><asp:Label ID="lblOfficeId" runat="server" />
<asp:Label ID="Label6" runat="server" /><asp:Label ID="lblOfficeName" runat="server" />
<asp:Label ID="lblnm" runat="server" Visible="false" /><asp:Label ID="lblBussDay" runat="server" />
<asp:LinkButton ID="lbtnDMS" runat="server" OnClick="lbtnDMS_Click" /><asp:Label ID="Label4" runat="server" />
<asp:LinkButton ID="lbtnCSET" runat="server" /><asp:Label ID="Label5" runat="server" />
<a id="CITSPath" runat="server"><asp:Label ID="lblCITS" runat="server" /></a><asp:Label ID="Label3" runat="server" />
<a id="scdmvPath" runat="server"><asp:Label ID="Label1" runat="server" /></a>
</form>
</body>
</html>
