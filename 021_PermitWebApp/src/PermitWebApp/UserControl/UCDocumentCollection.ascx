<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCDocumentCollection" %>
<asp:Panel ID="Panel1" runat="server">
<asp:Panel ID="pnlDocumentMain" runat="server">
<asp:Panel ID="HeaderPnl" runat="server">
<asp:Label ID="lblDocumentReq" runat="server" Text="Documents" />
<table><tr><td id="rdoDmsScan" runat="server"><asp:RadioButton ID="rdoScanNow" runat="server" Text="Scan now" /><asp:RadioButton ID="rdoScanLater" runat="server" Text="Scan later" /><asp:RadioButton ID="rdoNoScan" runat="server" Text="No scan" /></td></tr></table>
</asp:Panel>
<asp:Panel ID="DocDetailPnl" runat="server">
Document <asp:DropDownList ID="ddlPrimaryDocs" runat="server" />
<asp:Button ID="btnAdd" runat="server" OnClick="btnAdd_Click" Text="Add" />
<asp:GridView ID="gvDocuments" runat="server" OnSelectedIndexChanged="gvDocuments_SelectedIndexChanged" OnRowDeleting="gvDocuments_RowDeleting" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="Document"><ItemTemplate><asp:HiddenField ID="hfDocId" runat="server" Value='<%# Eval("DocName") %>' /><asp:Label ID="lblDocName" runat="server" Text='<%# Eval("DocDesc") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Status"><ItemTemplate><asp:DropDownList ID="ddlStatus" runat="server" DataSource='<%# Eval("DocumentStatuses") %>' DataTextField="Value" DataValueField="Key" SelectedValue='<%# Eval("Status") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Document No"><ItemTemplate><asp:LinkButton ID="lbtnDocumentNo" runat="server" Text='<%# Eval("DocumentRefNo") %>' CommandArgument='<%# Eval("DocumentRefNo") %>' OnClick="lbtnDocumentNo_Click" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbtnDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</asp:Panel>
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" />
</asp:Panel>
<asp:Panel ID="pnlConDocuments" runat="server">
<asp:Panel ID="pnlConDocumentsHeader" runat="server">
<asp:Label ID="Label1" runat="server" Text="Documents" />
<table><tr><td id="lblrdoDmsScan" runat="server"><asp:RadioButton ID="lblScanNow" runat="server" Text="Scan now" /><asp:RadioButton ID="lblScanLater" runat="server" Text="Scan later" /><asp:RadioButton ID="lblNoScan" runat="server" Text="No scan" /></td></tr></table>
<asp:HiddenField ID="HiddenDmsScan" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel2" runat="server">
<asp:GridView ID="gvConDocuments" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField HeaderText="Document" DataField="DocDesc" />
<asp:BoundField HeaderText="Status" DataField="Status" />
<asp:TemplateField HeaderText="Document No"><ItemTemplate><asp:LinkButton ID="btnDocumentNo" runat="server" Text='<%# Eval("DocumentRefNo") %>' CommandArgument='<%# Eval("DocumentRefNo") %>' OnClick="btnDocumentNo_Click" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</asp:Panel>
</asp:Panel>
</asp:Panel>
