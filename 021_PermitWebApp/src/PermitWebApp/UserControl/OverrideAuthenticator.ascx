<%@ Control Language="C#" Inherits="WebApp.UserControl.OverrideAuthenticator" %>
<asp:Panel ID="Panel1" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Override" />
<asp:Label ID="ErrorMessage" runat="server" />
<asp:Label ID="Label1" runat="server" Text="User Id" />
<asp:TextBox ID="UserIdTxt" runat="server" />
<asp:HiddenField ID="OverrideUserActivityCodeHF" runat="server" />
