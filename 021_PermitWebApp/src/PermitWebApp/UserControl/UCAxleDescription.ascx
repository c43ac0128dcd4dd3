<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCAxleDescription" %>
<%@ Register TagPrefix="uc" TagName="UCSingleDimensionDetails" Src="~/UserControl/UCSingleDimensionDetails.ascx" %>
<uc:UCSingleDimensionDetails ID="UCSingleDimensionDetailsEdit" runat="server" />
<table id="tblUCSpecialFieldView" runat="server"></table>
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Panel ID="pnlNoOfAxles" runat="server" />
<table id="tblNoOfAxles" runat="server"></table>
<asp:Label ID="lblNoOfAxles" runat="server" />
<asp:TextBox ID="txtNoOfAxles" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="flteNoOfAxles" runat="server" TargetControlID="" />
<asp:Button ID="btnNoOfAxles" runat="server" OnClick="btnNoOfAxles_Click" Text="No Of Axles" />
<img id="Img10" runat="server" />
<table><tr><td id="tdNoOfAxlePU1" runat="server"></td></tr></table>
<asp:Label ID="lblNoOfAxlePowerUnit" runat="server" />
<table><tr><td id="tdNoOfAxlePU2" runat="server"></td></tr></table>
<table><tr><td id="tdNoOfAxlePU3" runat="server"></td></tr></table>
<asp:TextBox ID="txtNoOfAxlesPowerUnit" runat="server" />
<img id="Img23" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="" />
<img id="Img12" runat="server" />
<table><tr><td id="Td1" runat="server"></td></tr></table>
<table><tr><td id="Td2" runat="server"></td></tr></table>
<table><tr><td id="Td3" runat="server"></td></tr></table>
<asp:Panel ID="pnlUcMain" runat="server" />
<asp:ListView ID="lsvAxleDtlEdit" runat="server" OnItemDataBound="lsvAxleDtlEdit_ItemDataBound" />
<asp:Button ID="copyBtn2" runat="server" Text="copy Btn2" />
<img id="Img11" runat="server" />
<asp:Button ID="DrawTruckBtn" runat="server" OnClick="DrawTruckBtn_Click" Text="Draw Truck" />
<asp:Button ID="ClearBtn" runat="server" OnClick="ClearBtn_Click" Text="Clear" />
<asp:Button ID="ResetBtn" runat="server" OnClick="ResetBtn_Click" Text="Reset" />
<asp:Panel ID="pnlUcConfirm" runat="server" />
<table><tr id="trNoOfAxlePuConf" runat="server"><td></td></tr></table>
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="lblNoOfAxlesPowerUnitConf" runat="server" />
<asp:ListView ID="lsvAxleDtlConfirm" runat="server" />
