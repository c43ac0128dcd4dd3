<%@ Control Language="C#" Inherits="WebApp.UserControl.CommentView" %>
<asp:UpdatePanel ID="updatePnlCommentView" runat="server" UpdateMode="Conditional"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Panel ID="pnlMainCommentView" runat="server" />
<asp:GridView ID="grdComment" runat="server" OnRowCommand="grdComment_RowCommand" OnSelectedIndexChanged="grdComment_SelectedIndexChanged" AutoPostBack="true" OnRowDeleting="grdComment_RowDeleting" OnRowDataBound="grdComment_RowDataBound" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField><ItemTemplate><asp:LinkButton runat="server" CommandName="Select" CausesValidation="false" Text="Select" /><asp:Label ID="rowIndexLbl" runat="server" Text='<%# Eval("TempRowIndex") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Comment"><ItemTemplate><asp:Label ID="commentLbl" runat="server" Text='<%# Eval("CommentTxt") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Comment Type"><ItemTemplate><asp:Label ID="commentType" runat="server" Text='<%# Eval("CommentType") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Access Level"><ItemTemplate><asp:Label ID="lblAccessLevel" runat="server" Text='<%# Eval("AccessLevel") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Date"><ItemTemplate><asp:Label ID="timeStampLbl" runat="server" Text='<%# Eval("LastUpdTs", "{0:dd/MM/yyyy HH:mm:ss}") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="User"><ItemTemplate><asp:Label ID="userIdLbl" runat="server" Text='<%# Eval("LastUpdUserid") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Delete Allowed"><ItemTemplate><asp:LinkButton ID="LinkButton2" runat="server" CommandName="Delete" CausesValidation="false" Text="Delete" /><asp:Label ID="deleteChkLbl" runat="server" Text='<%# Eval("DelAllowed") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="History"><ItemTemplate><asp:LinkButton ID="HistoryLbtn" runat="server" OnClick="HistoryLbtn_Click" CausesValidation="false" Text="History" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Comment No"><ItemTemplate><asp:Label ID="commentNbrLbl" runat="server" Text='<%# Eval("CommentNbr") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:CustomValidator ID="CustomValidator1" runat="server" OnServerValidate="CustomValidator1_ServerValidate" Display="None" />
<asp:Panel ID="searchPnl" runat="server">
<table>
<tr><td><asp:Label ID="CommentAstLbl" runat="server" Text="*" Visible="false" /><asp:Label ID="Label2" runat="server" Text="Comment" /></td><td><div id="colComment" runat="server"></div><asp:TextBox ID="commentTxt" runat="server" /><img id="Img3" runat="server" /></td></tr>
<tr id="trAccessLevel" runat="server"><td><asp:Label ID="lblAccessLevel" runat="server" Text="Access Level" /></td><td><div id="colAccessLevel" runat="server"></div><asp:DropDownList ID="ddlAccessLevel" runat="server" /> <asp:CheckBox ID="deleteChk" runat="server" Text="Delete Allowed" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Comment Type" /></td><td><div id="colCommentType" runat="server"></div><asp:DropDownList ID="commentTypeDDL" runat="server" /></td></tr>
</table>
<asp:Button ID="addUpdateCommentBtn" runat="server" OnClick="addUpdateCommentBtn_Click" Text="Add/Update Comment" />
<asp:Button ID="refreshCommentBtn" runat="server" OnClick="refreshCommentBtn_Click" Text="Refresh Comment" />
</asp:Panel>
<input type="hidden" id="historyTSHidden" runat="server" />
<input type="hidden" id="isInquiry" runat="server" />
<input type="hidden" id="validationgroup" runat="server" />
<input type="hidden" id="commentTypeHid" runat="server" />
