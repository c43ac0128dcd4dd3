<%@ Page Language="C#" MasterPageFile="~/Permit.Master" Inherits="PermitWebApp.Permit.SVC" %>
<%@ Register TagPrefix="uc" TagName="ODOWTransactTab" Src="~/UserControl/ODOWTransactTab.ascx" %>
<%@ Register TagPrefix="uc" TagName="OverrideAuthenticator" Src="~/UserControl/OverrideAuthenticator.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCSpecialFieldView" Src="~/UserControl/UCSpecialFieldView.ascx" %>
<%@ Register TagPrefix="uc" TagName="CommentView" Src="~/UserControl/CommentView.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCSVCView" Src="~/UserControl/UCSVCView.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:CustomValidator ID="CustValSVCDetails" runat="server" OnServerValidate="CustValPermitDetails_ServerValidate" Display="None" />
<uc:ODOWTransactTab ID="TransactTabMenu" runat="server" />
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:Panel ID="MainPnl" runat="server">
<uc:OverrideAuthenticator ID="OverrideAuthenticator1" runat="server" Visible="false" />
<asp:Panel ID="PermitHdr" runat="server"><asp:Label ID="LeftHdrLbl" runat="server" /> <asp:Label ID="RightHdr" runat="server" /><img id="Img1" runat="server" alt="" /></asp:Panel>
<asp:Panel ID="ClientPnl" runat="server">
<table>
<tr><td><asp:Label ID="lblOOAccountNo" runat="server" Text="Account No" /></td><td><asp:TextBox ID="txtAccNo" runat="server" ReadOnly="true" /></td>
<td><asp:Label ID="lblLegalName" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="txtLegalName" runat="server" ReadOnly="true" /></td>
<td><asp:Label ID="Label31" runat="server" Text="Application No" /></td><td><asp:TextBox ID="txtApplicationNo" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:Label ID="lblCVOR" runat="server" Text="CVOR" /></td><td><asp:TextBox ID="txtCvor" runat="server" ReadOnly="true" /></td>
<td><asp:Label ID="lblNscNumber" runat="server" Text="NSC No" /></td><td><asp:TextBox ID="txtNcsNo" runat="server" ReadOnly="true" /></td>
<td><asp:Label ID="lblExcemptionCode" runat="server" Text="Exemption Code" /></td><td><asp:TextBox ID="txtExcemptionCd" runat="server" ReadOnly="true" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="Panel4" runat="server">
<asp:Panel ID="Panel5" runat="server"><asp:Label ID="Label8" runat="server" Text="Permit Details" /></asp:Panel>
<asp:Panel ID="Panel6" runat="server">
<asp:Label ID="Label9" runat="server" Text="Transaction Type" /> <asp:TextBox ID="txtTransactionType" runat="server" ReadOnly="true" />
<asp:Label ID="Label11" runat="server" Text="Permit No" /> <asp:TextBox ID="txtPermitNbr" runat="server" ReadOnly="true" />
</asp:Panel>
</asp:Panel>
<asp:Panel ID="Panel2" runat="server"><asp:Label ID="hdrSVC" runat="server" Text="SVC Details" /></asp:Panel>
<asp:Panel ID="pnldetails" runat="server">
<asp:Label ID="lblStartDate" runat="server" Text="Start Date" /> <asp:TextBox ID="txtStartDate" runat="server" />
<asp:Label ID="lblEndDate" runat="server" Text="End Date" /> <asp:TextBox ID="txtEndDate" runat="server" />
</asp:Panel>
<uc:UCSpecialFieldView ID="UCSpecialFieldViewEditSVC" runat="server" />
<table id="tblAuthMvt" runat="server">
<tr><td><asp:Label ID="lblAuthMvtE" runat="server" Text="Authorized Movement Of (English)" /></td>
<td><asp:TextBox ID="txtAuthMvtE" runat="server" TextMode="MultiLine" /><asp:HiddenField ID="hfAuthMvtE" runat="server" /></td></tr>
<tr id="trAuthMvtF" runat="server"><td><asp:Label ID="lblAuthMvtF" runat="server" Text="Authorized Movement Of (French)" /></td>
<td><asp:TextBox ID="txtAuthMvtF" runat="server" TextMode="MultiLine" /><asp:HiddenField ID="hfAuthMvtF" runat="server" /></td></tr>
</table>
<asp:Panel ID="pnlComment" runat="server"><uc:CommentView ID="CommentView1" runat="server" /></asp:Panel>
<asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
<asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
<asp:Button ID="QuitBtn" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
<ajaxToolkit:ConfirmButtonExtender ID="btnQuit_ConfirmButtonExtender" runat="server" TargetControlID="QuitBtn" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
<ajaxToolkit:ConfirmButtonExtender ID="btnCancel_ConfirmButtonExtender" runat="server" TargetControlID="btnCancel" />
<asp:Button ID="HelpBtn" runat="server" Text="Help" CausesValidation="false" />
</asp:Panel>
<asp:Panel ID="pnlConfirm" runat="server" Visible="false">
<uc:UCSVCView ID="UCSVCView1" runat="server" />
<asp:Button ID="btnProceedConfm" runat="server" Text="Proceed" OnClick="btnProceedConfm_Click" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" />
</asp:Panel>
</asp:Content>
