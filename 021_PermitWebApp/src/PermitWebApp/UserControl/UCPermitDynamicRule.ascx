<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCPermitDynamicRule" %>
<%-- A condition's or edit's formula: the parameters, the code and whether it is enabled. --%>
<asp:Label ID="lblDynamicRule" runat="server" />
<asp:DropDownList ID="ddlParameters" runat="server" />
<asp:Button ID="btnAddVariable" runat="server" Text="Add Variable" CausesValidation="false" />
<asp:CheckBox ID="chkIsEnabled" runat="server" Text="Enabled" />
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Image ID="imgDynamicRuleHelp" runat="server" />
<asp:TextBox ID="txtDynamicCode" runat="server" TextMode="MultiLine" />
<div id="divDynamicCode" runat="server"></div>
