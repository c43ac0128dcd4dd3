<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCAxleDescription" %>
<table id="tblUCSpecialFieldView" runat="server"></table>
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Panel ID="pnlNoOfAxles" runat="server">
<table id="tblNoOfAxles" runat="server"><tr>
<td><asp:Label ID="lblNoOfAxles" runat="server" Text="Number of Axles" /></td>
<td><asp:TextBox ID="txtNoOfAxles" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="flteNoOfAxles" runat="server" TargetControlID="" />
<asp:Button ID="btnNoOfAxles" runat="server" OnClick="btnNoOfAxles_Click" Text="No Of Axles" /><img id="Img10" runat="server" /></td>
<td id="tdNoOfAxlePU1" runat="server"><asp:Label ID="lblNoOfAxlePowerUnit" runat="server" Text="Number of Power Unit Axles" /></td>
<td id="tdNoOfAxlePU2" runat="server"></td>
<td id="tdNoOfAxlePU3" runat="server"><asp:TextBox ID="txtNoOfAxlesPowerUnit" runat="server" /><img id="Img23" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="" /></td>
<td><img id="Img12" runat="server" /></td><td id="Td1" runat="server"></td><td id="Td2" runat="server"></td><td id="Td3" runat="server"></td>
</tr></table>
</asp:Panel>
<asp:Panel ID="pnlUcMain" runat="server">
<asp:ListView ID="lsvAxleDtlEdit" runat="server" OnItemDataBound="lsvAxleDtlEdit_ItemDataBound" OnPreRender="lsvAxleDtlEdit_PreRender">
<LayoutTemplate>
<table id="itemPlaceholderContainer" runat="server">
<tr runat="server"><th runat="server" rowspan="2">Axle</th><th runat="server" rowspan="2">Equipment Type</th><th runat="server" rowspan="2">No Of Tires</th><th runat="server" rowspan="2">Mfg Rating</th><th runat="server" rowspan="2">Tire Size</th><th runat="server" rowspan="2">Tire Rating</th><th id="Th17" runat="server">Requested Weight</th><th runat="server" rowspan="2">Intra Axle Spacing</th></tr>
<tr runat="server"><th id="Th7" runat="server">Normal</th><th id="Th8" runat="server">Reduced</th><th id="Th9" runat="server">Exceptional</th></tr>
<tr id="itemPlaceholder" runat="server"></tr>
<tr runat="server"><td runat="server" colspan="6"><asp:Button ID="btnBridgeFormula" runat="server" OnClick="btnBridgeFormula_Click" Text="Bridge Formula" /> Total Requested Weight</td><td runat="server"><asp:TextBox ID="txtTotalWgtRequested" runat="server" /></td><td runat="server"><asp:TextBox ID="txtTotalWgtRequestedRed" runat="server" /></td><td runat="server"><asp:TextBox ID="txtTotalWgtRequestedExc" runat="server" /></td></tr>
</table>
</LayoutTemplate>
<ItemTemplate>
<tr runat="server">
<td runat="server"><asp:Label ID="lblAxleNbr" runat="server" /></td>
<td runat="server"><asp:DropDownList ID="ddlEquipmentType" runat="server" DataSource="<%# EquipmentType %>" DataTextField="TableE" DataValueField="TableCode" /><asp:TextBox ID="txtEquipmentType" runat="server" Text='<%# Eval("EquipType") %>' /></td>
<td runat="server"><asp:TextBox ID="txtNoOfTire" runat="server" Text='<%# Eval("NbrOfTires") %>' /></td>
<td runat="server"><asp:TextBox ID="txtMfgRate" runat="server" Text='<%# Eval("MfgRating") %>' /></td>
<td runat="server"><asp:TextBox ID="txtTireSize" runat="server" Text='<%# Eval("TireWidth") %>' /></td>
<td runat="server"><asp:TextBox ID="txtTireRate" runat="server" Text='<%# Eval("TireRating") %>' /></td>
<td runat="server"><asp:TextBox ID="txtRequestedWeight" runat="server" Text='<%# Eval("ReqWgtPerAxle") %>' /></td>
<td runat="server" Visible='<%# ReducedLoad %>'><asp:TextBox ID="txtReducedLoad" runat="server" Text='<%# Eval("ReducedLoad") %>' /></td>
<td runat="server" Visible='<%# ExceptionalLoad %>'><asp:TextBox ID="txtExceptionalLoad" runat="server" Text='<%# Eval("ExceptionalLoad") %>' /></td>
<td runat="server"><asp:Label ID="lblIntraAxleSpacing" runat="server" /><asp:TextBox ID="txtIntraAxleSpacing" runat="server" Text='<%# Eval("InterAxleSpacing") %>' /></td>
</tr>
</ItemTemplate>
</asp:ListView>
<asp:Button ID="copyBtn2" runat="server" Text="Copy" />
<img id="Img11" runat="server" />
<asp:Button ID="DrawTruckBtn" runat="server" OnClick="DrawTruckBtn_Click" Text="Draw Truck" />
<asp:Button ID="ClearBtn" runat="server" OnClick="ClearBtn_Click" Text="Clear" />
<asp:Button ID="ResetBtn" runat="server" OnClick="ResetBtn_Click" Text="Reset" />
</asp:Panel>
<asp:Panel ID="pnlUcConfirm" runat="server">
<table><tr id="trNoOfAxlePuConf" runat="server"><td><asp:Label ID="Label11" runat="server" Text="Number of Power Unit Axles" /></td><td><asp:Label ID="lblNoOfAxlesPowerUnitConf" runat="server" /></td></tr></table>
<asp:ListView ID="lsvAxleDtlConfirm" runat="server" OnPreRender="lsvAxleDtlConfirm_PreRender">
<LayoutTemplate>
<table id="itemPlaceholderContainer" runat="server">
<tr runat="server"><th runat="server" rowspan="2">Axle</th><th runat="server" rowspan="2">Equipment Type</th><th runat="server" rowspan="2">No Of Tires</th><th runat="server" rowspan="2">Mfg Rating</th><th runat="server" rowspan="2">Tire Size</th><th runat="server" rowspan="2">Tire Rating</th><th id="Th17" runat="server">Requested Weight</th><th runat="server" rowspan="2">Intra Axle Spacing</th></tr>
<tr runat="server"><th id="Th7" runat="server">Normal</th><th id="Th8" runat="server">Reduced</th><th id="Th9" runat="server">Exceptional</th></tr>
<tr id="itemPlaceholder" runat="server"></tr>
<tr runat="server"><td runat="server" colspan="6">Total Requested Weight</td><td runat="server"><asp:Label ID="lblTotalWgtRequestedValue" runat="server" /></td><td runat="server"><asp:Label ID="lblTotalWgtRequestedRedValue" runat="server" /></td><td runat="server"><asp:Label ID="lblTotalWgtRequestedExcValue" runat="server" /></td></tr>
</table>
</LayoutTemplate>
<ItemTemplate>
<tr runat="server">
<td runat="server"><asp:Label ID="lblAxleNbr" runat="server" Text='<%# Eval("AxleNbr") %>' /></td>
<td runat="server"><asp:Label ID="lblEquipmentType" runat="server" Text='<%# Eval("EquipType") %>' /></td>
<td runat="server"><asp:Label ID="lblNoOfTire" runat="server" Text='<%# Eval("NbrOfTires") %>' /></td>
<td runat="server"><asp:Label ID="lblMfgRate" runat="server" Text='<%# Eval("MfgRating") %>' /></td>
<td runat="server"><asp:Label ID="lblTireSize" runat="server" Text='<%# Eval("TireWidth") %>' /></td>
<td runat="server"><asp:Label ID="lblTireRate" runat="server" Text='<%# Eval("TireRating") %>' /></td>
<td runat="server"><asp:Label ID="lblRequestedWeight" runat="server" Text='<%# Eval("ReqWgtPerAxle") %>' /></td>
<td runat="server" Visible='<%# ReducedLoad %>'><asp:Label ID="lblReducedLoad" runat="server" Text='<%# Eval("ReducedLoad") %>' /></td>
<td runat="server" Visible='<%# ExceptionalLoad %>'><asp:Label ID="lblExceptionalLoad" runat="server" Text='<%# Eval("ExceptionalLoad") %>' /></td>
<td runat="server"><asp:Label ID="lblIntraAxleSpacing" runat="server" Text='<%# Eval("InterAxleSpacing") %>' /></td>
</tr>
</ItemTemplate>
</asp:ListView>
</asp:Panel>
