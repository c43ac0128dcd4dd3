<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCSpecialFieldView" %>
<table id="tblUCSpecialFieldView" runat="server"></table>
<asp:Panel ID="pnlUcMain" runat="server"><asp:PlaceHolder ID="placeholderMain" runat="server" /></asp:Panel>
<asp:Panel ID="pnlUcConfirm" runat="server"><asp:PlaceHolder ID="placeholderView" runat="server" /></asp:Panel>
