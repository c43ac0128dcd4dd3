<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCSingleDimensionDetails" %>
<asp:TextBox ID="txtOverAllHeight" runat="server" />
<asp:TextBox ID="txtOverAllWidth" runat="server" />
<asp:TextBox ID="txtOverAllLength" runat="server" />
<asp:TextBox ID="txtLdWeigth" runat="server" />
<asp:HiddenField ID="GrossWeightHtaF" runat="server" />
<asp:Label ID="lblOverAllHeightConfirm" runat="server" />
<asp:Label ID="lblOverAllWidthConfirm" runat="server" />
<asp:Label ID="lblOverAllLengthConfirm" runat="server" />
<asp:Label ID="lblLdWeigthConfirm" runat="server" />
