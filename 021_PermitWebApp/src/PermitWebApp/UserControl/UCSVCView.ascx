<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCSVCView" %>
<%@ Register TagPrefix="uc" TagName="CommentView" Src="~/UserControl/CommentView.ascx" %>
<asp:Panel ID="pnlPermitHdrConfm" runat="server" />
<asp:Label ID="lblLeftHdrConfm" runat="server" />
<asp:Label ID="lblRightHdrConfm" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lblAccNoConfm" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="lblLegalNameConfm" runat="server" />
<asp:Label ID="Label44" runat="server" />
<asp:Label ID="lblConApplicationNo" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="lblCvorConfm" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="lblNcsNoConfm" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="lblExcemptuibCdConrm" runat="server" />
<asp:Panel ID="pnlPermitDtlConfirmGroup" runat="server" />
<asp:Panel ID="pnlPermitDtlConfirmHdr" runat="server" />
<asp:Label ID="lblPermitVCEDetails" runat="server" />
<asp:Panel ID="pnlPermitDtlConfirm" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="lblConTransType" runat="server" />
<asp:Label ID="PermitNoLbl" runat="server" />
<asp:Label ID="lblConPermitNbr" runat="server" />
<asp:Panel ID="Panel3" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Panel ID="pnldetailsConf" runat="server" />
<asp:Label ID="Label12" runat="server" />
<asp:Label ID="lblStartDateConfm" runat="server" />
<asp:Label ID="Label13" runat="server" />
<asp:Label ID="lblEndDateConfm" runat="server" />
<asp:Panel ID="UCSpecialFieldViewConfirmSVC" runat="server" />
<table id="tblAuthMvtConf" runat="server"></table>
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="lblAuthMvtEConf" runat="server" />
<table><tr id="trAuthMvtFConfm" runat="server"><td></td></tr></table>
<asp:Label ID="Label14" runat="server" />
<asp:Label ID="lblAuthMvtFConf" runat="server" />
<asp:Panel ID="Panel7" runat="server" />
<uc:CommentView ID="CommentView2" runat="server" />
