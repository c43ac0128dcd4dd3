<%@ Page Language="C#" Inherits="WebApp.Comment.CommentHistoryInquiry" %>
<%@ Register TagPrefix="uc" TagName="CommentHistInq" Src="~/UserControl/CommentHistInq.ascx" %>
<%-- A comment's history (CommentView's History link opens it in a window, the query naming the comment). --%>
<html id="html1" runat="server">
<head id="Head1" runat="server"><asp:Literal ID="ltJSReference" runat="server" /></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="hdrCommentHistInq" runat="server" Text="Comment History" />
<uc:CommentHistInq ID="CommentHistInq1" runat="server" />
<asp:Button ID="QuitBtn" runat="server" Text="Quit" />
</form>
</body>
</html>
