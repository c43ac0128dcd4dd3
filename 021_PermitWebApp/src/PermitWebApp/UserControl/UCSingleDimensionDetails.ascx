<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCSingleDimensionDetails" %>
<table>
<tr><td>Overall Height</td><td><asp:TextBox ID="txtOverAllHeight" runat="server" /></td><td><asp:Label ID="lblOverAllHeightConfirm" runat="server" /></td></tr>
<tr><td>Overall Width</td><td><asp:TextBox ID="txtOverAllWidth" runat="server" /></td><td><asp:Label ID="lblOverAllWidthConfirm" runat="server" /></td></tr>
<tr><td>Overall Length</td><td><asp:TextBox ID="txtOverAllLength" runat="server" /></td><td><asp:Label ID="lblOverAllLengthConfirm" runat="server" /></td></tr>
<tr><td>Load Weight</td><td><asp:TextBox ID="txtLdWeigth" runat="server" /></td><td><asp:Label ID="lblLdWeigthConfirm" runat="server" /></td></tr>
</table>
<asp:HiddenField ID="GrossWeightHtaF" runat="server" />
