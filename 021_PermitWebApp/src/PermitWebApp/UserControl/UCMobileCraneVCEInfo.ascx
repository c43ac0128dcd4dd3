<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCMobileCraneVCEInfo" %>
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Panel ID="pnlEditMode" runat="server" />
<table id="Table1" runat="server"></table>
<asp:CheckBox ID="chkBoomRemoved" runat="server" />
<asp:Label ID="lblBoomRemoved" runat="server" />
<asp:CheckBox ID="chkCounterWeights" runat="server" />
<asp:Label ID="lblCounterWeights" runat="server" />
<asp:CheckBox ID="chkOutriggers" runat="server" />
<asp:Label ID="lblOutriggers" runat="server" />
<asp:CheckBox ID="chkAuxillarry" runat="server" />
<asp:Label ID="lblAuxillarry" runat="server" />
<asp:CheckBox ID="chkBoomScopedOut" runat="server" />
<asp:Label ID="lblBoomScopedOut" runat="server" />
<asp:TextBox ID="txtBoomScopedOut" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender_txtBoomScopedOut" runat="server" TargetControlID="" />
<asp:CheckBox ID="chkCraneWeights" runat="server" />
<asp:Label ID="lblCraneWeights" runat="server" />
<asp:TextBox ID="txtCraneWeightsLoc" runat="server" />
<asp:Label ID="lblOnDate" runat="server" />
<asp:TextBox ID="txtOnDate" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="OnDateExt" runat="server" TargetControlID="" />
<ajaxToolkit:CalendarExtender ID="OnDateCalExt" runat="server" TargetControlID="" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="" />
<asp:Panel ID="pnlViewMode" runat="server" />
<asp:Label ID="lblBoomRemovedval" runat="server" />
<asp:Label ID="lblBoomRemovedconfm" runat="server" />
<asp:Label ID="lblCounterWeightsval" runat="server" />
<asp:Label ID="lblCounterWeightsconfm" runat="server" />
<asp:Label ID="lblOutriggersval" runat="server" />
<asp:Label ID="lblOutriggersconfm" runat="server" />
<asp:Label ID="lblAuxillarryval" runat="server" />
<asp:Label ID="lblAuxillarryconfm" runat="server" />
<asp:Label ID="lblBoomScopedOutval" runat="server" />
<asp:Label ID="lblBoomScopedOutconfm" runat="server" />
<asp:Label ID="lblBoomScopedOuttxtval" runat="server" />
<asp:Label ID="lblCraneWeightsval" runat="server" />
<asp:Label ID="lblCraneWeightsconfm" runat="server" />
<asp:Label ID="lblCraneWeightstxtval" runat="server" />
<asp:Label ID="lblOnDateconfm" runat="server" />
<asp:Label ID="lblOnDatetxtval" runat="server" />
