<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCLoadDimensionDetailsView" %>
<%@ Register TagPrefix="uc" TagName="UCSingleDimensionDetails" Src="~/UserControl/UCSingleDimensionDetails.ascx" %>
<asp:Label ID="lblAccountNameView" runat="server" />
<asp:Label ID="lblPermitNbrView" runat="server" />
<asp:Label ID="lblApplicationNbrView" runat="server" />
<asp:Label ID="lblPowerUnitAxlesView" runat="server" />
<asp:Label ID="lblTrailerAxlesView" runat="server" />
<asp:GridView ID="gvLoadDetailsView" runat="server" AutoGenerateColumns="false" />
<uc:UCSingleDimensionDetails ID="UCSingleDimensionDetailsView" runat="server" />
<asp:GridView ID="gvAxleDetailsView" runat="server" AutoGenerateColumns="false" />
<asp:GridView ID="gvAxleDetailsView2" runat="server" AutoGenerateColumns="false" />
<asp:GridView ID="gvSpecialFieldsView" runat="server" AutoGenerateColumns="false" />
<asp:GridView ID="gvCommentsView" runat="server" AutoGenerateColumns="false" />
