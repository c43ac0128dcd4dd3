<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCMobileCraneVCEInfo" %>
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Panel ID="pnlEditMode" runat="server">
<table id="Table1" runat="server"></table>
<table>
<tr><td><asp:Label ID="lblBoomRemoved" runat="server" Text="Boom Removed" /></td><td><asp:CheckBox ID="chkBoomRemoved" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCounterWeights" runat="server" Text="Counter Weights Removed" /></td><td><asp:CheckBox ID="chkCounterWeights" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblOutriggers" runat="server" Text="Outriggers Removed" /></td><td><asp:CheckBox ID="chkOutriggers" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAuxillarry" runat="server" Text="Auxiliary Equipment Removed" /></td><td><asp:CheckBox ID="chkAuxillarry" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBoomScopedOut" runat="server" Text="Boom Scoped Out" /></td><td><asp:CheckBox ID="chkBoomScopedOut" runat="server" /> <asp:TextBox ID="txtBoomScopedOut" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender_txtBoomScopedOut" runat="server" TargetControlID="" /></td></tr>
<tr><td><asp:Label ID="lblCraneWeights" runat="server" Text="Crane Weights Carried To" /></td><td><asp:CheckBox ID="chkCraneWeights" runat="server" /> <asp:TextBox ID="txtCraneWeightsLoc" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblOnDate" runat="server" Text="On Date" /></td><td><asp:TextBox ID="txtOnDate" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="OnDateExt" runat="server" TargetControlID="" />
<ajaxToolkit:CalendarExtender ID="OnDateCalExt" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnlViewMode" runat="server">
<table>
<tr><td><asp:Label ID="lblBoomRemovedconfm" runat="server" Text="Boom Removed" /></td><td><asp:Label ID="lblBoomRemovedval" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCounterWeightsconfm" runat="server" Text="Counter Weights Removed" /></td><td><asp:Label ID="lblCounterWeightsval" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblOutriggersconfm" runat="server" Text="Outriggers Removed" /></td><td><asp:Label ID="lblOutriggersval" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAuxillarryconfm" runat="server" Text="Auxiliary Equipment Removed" /></td><td><asp:Label ID="lblAuxillarryval" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblBoomScopedOutconfm" runat="server" Text="Boom Scoped Out" /></td><td><asp:Label ID="lblBoomScopedOutval" runat="server" /> <asp:Label ID="lblBoomScopedOuttxtval" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCraneWeightsconfm" runat="server" Text="Crane Weights Carried To" /></td><td><asp:Label ID="lblCraneWeightsval" runat="server" /> <asp:Label ID="lblCraneWeightstxtval" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblOnDateconfm" runat="server" Text="On Date" /></td><td><asp:Label ID="lblOnDatetxtval" runat="server" /></td></tr>
</table>
</asp:Panel>
