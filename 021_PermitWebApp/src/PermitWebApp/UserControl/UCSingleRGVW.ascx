<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCSingleRGVW" %>
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Panel ID="pnlRegisterddVehicleWeight" runat="server" />
<asp:Panel ID="pnlRegisteredVWHdr" runat="server" />
<asp:Label ID="Label23" runat="server" />
<img id="Img24" runat="server" />
<asp:Panel ID="pnlRGVWDtl" runat="server" />
<asp:Label ID="Label145" runat="server" />
<asp:Label ID="Label146" runat="server" />
<asp:TextBox ID="txtSRGVWElreriaCarriers" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSRGVWElreriaCarriers" runat="server" TargetControlID="" />
<asp:Label ID="Label147" runat="server" />
<asp:Label ID="Label148" runat="server" />
<asp:RadioButtonList ID="rbtnListIRPCabCardFlag" runat="server" />
<asp:Label ID="Label149" runat="server" />
<asp:TextBox ID="txtSOutOfProvinceRGVWYes" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSOutOfProvinceRGVWYes" runat="server" TargetControlID="" />
<asp:Label ID="Label150" runat="server" />
<asp:TextBox ID="txtSOutOfProvinceRGVWNO" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSOutOfProvinceRGVWNO" runat="server" TargetControlID="" />
<asp:Panel ID="pnlRegisterddVehicleWeightConfirm" runat="server" />
<asp:Panel ID="pnlRegisteredVWHdrConfirm" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Panel ID="pnlRGVWDtlConfirm" runat="server" />
<asp:Panel ID="pnlSingleRGVWDtlConfirm" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="lblSOntaCarrsRGVWConfirm" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="lblSIRPCabCardFlagConfirm" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="lblSIRPCabCardYesRGVW" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="lblSIRPCabcardNoRGVW" runat="server" />
