<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCSingleRGVW" %>
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Panel ID="pnlRegisterddVehicleWeight" runat="server">
<asp:Panel ID="pnlRegisteredVWHdr" runat="server"><asp:Label ID="Label23" runat="server" Text="Registered Gross Vehicle Weight" /> <img id="Img24" runat="server" /></asp:Panel>
<asp:Panel ID="pnlRGVWDtl" runat="server">
<table>
<tr><td><asp:Label ID="Label145" runat="server" Text="Elreria Carriers" /></td><td><asp:Label ID="Label146" runat="server" Text="RGVW" /></td><td><asp:TextBox ID="txtSRGVWElreriaCarriers" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSRGVWElreriaCarriers" runat="server" TargetControlID="" /></td></tr>
<tr><td><asp:Label ID="Label147" runat="server" Text="Out Of Province Carriers" /></td><td><asp:Label ID="Label148" runat="server" Text="IRP Apportioned Cab Card" /></td><td><asp:RadioButtonList ID="rbtnListIRPCabCardFlag" runat="server" /></td></tr>
<tr><td></td><td><asp:Label ID="Label149" runat="server" Text="RGVW With IRP Cab Card" /></td><td><asp:TextBox ID="txtSOutOfProvinceRGVWYes" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSOutOfProvinceRGVWYes" runat="server" TargetControlID="" /></td></tr>
<tr><td></td><td><asp:Label ID="Label150" runat="server" Text="RGVW Without IRP Cab Card" /></td><td><asp:TextBox ID="txtSOutOfProvinceRGVWNO" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSOutOfProvinceRGVWNO" runat="server" TargetControlID="" /></td></tr>
</table>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlRegisterddVehicleWeightConfirm" runat="server">
<asp:Panel ID="pnlRegisteredVWHdrConfirm" runat="server"><asp:Label ID="Label1" runat="server" Text="Registered Gross Vehicle Weight" /></asp:Panel>
<asp:Panel ID="pnlRGVWDtlConfirm" runat="server">
<asp:Panel ID="pnlSingleRGVWDtlConfirm" runat="server">
<table>
<tr><td><asp:Label ID="Label2" runat="server" Text="Elreria Carriers" /></td><td><asp:Label ID="Label3" runat="server" Text="RGVW" /></td><td><asp:Label ID="lblSOntaCarrsRGVWConfirm" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Out Of Province Carriers" /></td><td><asp:Label ID="Label5" runat="server" Text="IRP Apportioned Cab Card" /></td><td><asp:Label ID="lblSIRPCabCardFlagConfirm" runat="server" /></td></tr>
<tr><td></td><td><asp:Label ID="Label6" runat="server" Text="RGVW With IRP Cab Card" /></td><td><asp:Label ID="lblSIRPCabCardYesRGVW" runat="server" /></td></tr>
<tr><td></td><td><asp:Label ID="Label7" runat="server" Text="RGVW Without IRP Cab Card" /></td><td><asp:Label ID="lblSIRPCabcardNoRGVW" runat="server" /></td></tr>
</table>
</asp:Panel>
</asp:Panel>
</asp:Panel>
