<%@ Control Language="C#" Inherits="WebApp.UserControl.CommentHistInq" %>
<%@ Register TagPrefix="uc" TagName="GridNavigator" Src="~/UserControl/GridNavigator.ascx" %>
<asp:GridView ID="grdCommentHist" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="grdCommentHist_Sorting" OnPageIndexChanged="grdCommentHist_PageIndexChanged" OnPageIndexChanging="grdCommentHist_PageIndexChanging">
<Columns>
<asp:BoundField DataField="COMMENT_TXT" HeaderText="Comment" SortExpression="COMMENT_TXT" />
<asp:BoundField DataField="APPLICATION_TYPE" HeaderText="Application Type" SortExpression="APPLICATION_TYPE" />
<asp:BoundField DataField="ACCESS_LEVEL" HeaderText="Access Level" SortExpression="ACCESS_LEVEL" />
<asp:BoundField DataField="DEL_ALLOWED" HeaderText="Delete Allowed" SortExpression="DEL_ALLOWED" />
<asp:BoundField DataField="LOG_DEL" HeaderText="Deleted" SortExpression="LOG_DEL" />
<asp:BoundField DataField="LAST_UPD_TS" HeaderText="Last Updated" SortExpression="LAST_UPD_TS" />
<asp:BoundField DataField="LAST_UPD_USERID" HeaderText="User" SortExpression="LAST_UPD_USERID" />
</Columns>
</asp:GridView>
<uc:GridNavigator ID="GridNavigator1" runat="server" GridName="grdCommentHist" />
