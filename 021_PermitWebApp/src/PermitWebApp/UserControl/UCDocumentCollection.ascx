<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCDocumentCollection" %>
<asp:Panel ID="Panel1" runat="server" />
<asp:Panel ID="pnlDocumentMain" runat="server" />
<asp:Panel ID="HeaderPnl" runat="server" />
<asp:Label ID="lblDocumentReq" runat="server" />
<table><tr><td id="rdoDmsScan" runat="server"></td></tr></table>
<asp:RadioButton ID="rdoScanNow" runat="server" />
<asp:RadioButton ID="rdoScanLater" runat="server" />
<asp:RadioButton ID="rdoNoScan" runat="server" />
<asp:Panel ID="DocDetailPnl" runat="server" />
<asp:DropDownList ID="ddlPrimaryDocs" runat="server" />
<asp:Button ID="btnAdd" runat="server" OnClick="btnAdd_Click" Text="Add" />
<asp:GridView ID="gvDocuments" runat="server" OnSelectedIndexChanged="gvDocuments_SelectedIndexChanged" AutoGenerateColumns="false" />
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" />
<asp:Panel ID="pnlConDocuments" runat="server" />
<asp:Panel ID="pnlConDocumentsHeader" runat="server" />
<asp:Label ID="Label1" runat="server" />
<table><tr><td id="lblrdoDmsScan" runat="server"></td></tr></table>
<asp:RadioButton ID="lblScanNow" runat="server" />
<asp:RadioButton ID="lblScanLater" runat="server" />
<asp:RadioButton ID="lblNoScan" runat="server" />
<asp:HiddenField ID="HiddenDmsScan" runat="server" />
<asp:Panel ID="Panel2" runat="server" />
<asp:GridView ID="gvConDocuments" runat="server" AutoGenerateColumns="false" />
