<%@ Control Language="C#" Inherits="PermitWebApp.Permit.ODOWPermitDefTab" %>
<asp:ImageButton ID="btnGeneral" runat="server" OnClick="LinkBtn_Click" />
<asp:ImageButton ID="btnFeeAndLogic" runat="server" OnClick="LinkBtn_Click" />
<asp:ImageButton ID="btnCondition" runat="server" OnClick="LinkBtn_Click" />
