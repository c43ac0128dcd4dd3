<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Documents.DocumentDetails" %>
<%@ Register TagPrefix="uc" TagName="UCDocumentCollection" Src="~/UserControl/UCDocumentCollection.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:CustomValidator ID="ValidateAll" runat="server" Display="None" OnServerValidate="ValidateAll_ServerValidate" />
<asp:Panel ID="MainPnl" runat="server">
<asp:Panel ID="PermitHdr" runat="server"><asp:Label ID="LeftHdrLbl" runat="server" /> <asp:Label ID="RightHdr" runat="server" /></asp:Panel>
<asp:Panel ID="ClientPnl" runat="server">
<table>
<tr><td><asp:Label ID="lblOOAccountNo" runat="server" Text="Account No" /></td><td><asp:TextBox ID="txtAccNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblLegalName" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="txtLegalName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label31" runat="server" Text="Application No" /></td><td><asp:TextBox ID="txtApplicationNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCVOR" runat="server" Text="CVOR" /></td><td><asp:TextBox ID="txtCvor" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblNscNumber" runat="server" Text="NSC No" /></td><td><asp:TextBox ID="txtNcsNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblExcemptionCode" runat="server" Text="Exemption Code" /></td><td><asp:TextBox ID="txtExcemptionCd" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnlDocsCollection" runat="server"><uc:UCDocumentCollection ID="UCDocumentCollection1" runat="server" /></asp:Panel>
<table><tr><td>
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" CausesValidation="false" /></td>
<td id="tdHelp" runat="server"><asp:Button ID="btnHelp" runat="server" Text="Help" OnClick="btnHelp_Click" CausesValidation="false" /></td></tr></table>
</asp:Panel>
<asp:Panel ID="pnlConfirm" runat="server" Visible="false">
<asp:Panel ID="pnlPermitHdrConfm" runat="server"><asp:Label ID="lblLeftHdrConfm" runat="server" /> <asp:Label ID="lblRightHdrConfm" runat="server" /></asp:Panel>
<asp:Panel ID="Panel1" runat="server">
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Account No" /></td><td><asp:Label ID="lblAccNoConfm" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Legal Name" /></td><td><asp:Label ID="lblLegalNameConfm" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label44" runat="server" Text="Application No" /></td><td><asp:Label ID="lblConApplicationNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="CVOR" /></td><td><asp:Label ID="lblCvorConfm" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="NSC No" /></td><td><asp:Label ID="lblNcsNoConfm" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Exemption Code" /></td><td><asp:Label ID="lblExcemptuibCdConrm" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="Panel2" runat="server"><uc:UCDocumentCollection ID="UCDocumentCollection2" runat="server" ViewMode="false" /></asp:Panel>
<asp:Button ID="btnProceedConfm" runat="server" Text="Proceed" OnClick="btnProceedConfm_Click" />
<asp:Button ID="brnBack" runat="server" Text="Back" OnClick="brnBack_Click" CausesValidation="false" />
</asp:Panel>
</asp:Content>
