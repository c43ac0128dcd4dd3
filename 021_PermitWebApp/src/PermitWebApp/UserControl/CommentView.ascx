<%@ Control Language="C#" Inherits="WebApp.UserControl.CommentView" %>
<asp:UpdatePanel ID="updatePnlCommentView" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Panel ID="pnlMainCommentView" runat="server" />
<asp:GridView ID="grdComment" runat="server" OnRowCommand="grdComment_RowCommand" OnSelectedIndexChanged="grdComment_SelectedIndexChanged" AutoPostBack="true" OnRowDeleting="grdComment_RowDeleting" OnRowDataBound="grdComment_RowDataBound" AutoGenerateColumns="false" />
<asp:CustomValidator ID="CustomValidator1" runat="server" OnServerValidate="CustomValidator1_ServerValidate" Display="None" />
<asp:Panel ID="searchPnl" runat="server" />
<asp:Label ID="CommentAstLbl" runat="server" />
<asp:Label ID="Label2" runat="server" />
<div id="colComment" runat="server"></div>
<asp:TextBox ID="commentTxt" runat="server" />
<img id="Img3" runat="server" />
<table><tr id="trAccessLevel" runat="server"><td></td></tr></table>
<asp:Label ID="lblAccessLevel" runat="server" />
<div id="colAccessLevel" runat="server"></div>
<asp:DropDownList ID="ddlAccessLevel" runat="server" />
<asp:CheckBox ID="deleteChk" runat="server" />
<asp:Label ID="Label1" runat="server" />
<div id="colCommentType" runat="server"></div>
<asp:DropDownList ID="commentTypeDDL" runat="server" />
<input type="hidden" id="historyTSHidden" runat="server" />
<input type="hidden" id="isInquiry" runat="server" />
<input type="hidden" id="validationgroup" runat="server" />
<input type="hidden" id="commentTypeHid" runat="server" />
<asp:Button ID="addUpdateCommentBtn" runat="server" OnClick="addUpdateCommentBtn_Click" Text="add Update Comment" />
<asp:Button ID="refreshCommentBtn" runat="server" OnClick="refreshCommentBtn_Click" Text="refresh Comment" />
