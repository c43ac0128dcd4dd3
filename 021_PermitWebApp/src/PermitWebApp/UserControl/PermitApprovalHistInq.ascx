<%@ Control Language="C#" Inherits="WebApp.UserControl.PermitApprovalHistInq" %>
<%@ Register TagPrefix="uc" TagName="GridPager" Src="~/UserControl/GridPager.ascx" %>
<%-- The queue entry's approval history (View History): the entry as it stood before each change, and its assignments'. --%>
<asp:Panel ID="pnlQueueHistory" runat="server">
<asp:Panel ID="pnlQueueHistoryDtl" runat="server">
<asp:Label ID="lblApplDetails" runat="server" Text="Permit Queue History Details" />
<uc:GridPager ID="GridPager1" runat="server" GridName="gvQueueHistory" OnNavigate="GridPager1_Navigate" />
<asp:GridView ID="gvQueueHistory" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gvQueueHistory_Sorting">
<Columns>
<asp:BoundField DataField="HISTORY_TS" HeaderText="History Date/Time" SortExpression="HISTORY_TS" />
<asp:BoundField DataField="ACCOUNT_NBR" HeaderText="Account No" SortExpression="ACCOUNT_NBR" />
<asp:BoundField DataField="QUEUE_TYPE" HeaderText="Queue Type" SortExpression="QUEUE_TYPE" />
<asp:BoundField DataField="STATUS" HeaderText="Queue Status" SortExpression="STATUS" />
<asp:BoundField DataField="QUEUE_AGENT" HeaderText="Queue Agent" SortExpression="QUEUE_AGENT" />
<asp:BoundField DataField="QUEUE_PRIORITY" HeaderText="Queue Priority" SortExpression="QUEUE_PRIORITY" />
<asp:BoundField DataField="DUE_DATE" HeaderText="Due Date" SortExpression="DUE_DATE" />
<asp:BoundField DataField="LAST_UPD_TS" HeaderText="Last Updated" SortExpression="LAST_UPD_TS" />
<asp:BoundField DataField="LAST_UPD_USERID" HeaderText="Updated By" SortExpression="LAST_UPD_USERID" />
</Columns>
</asp:GridView>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlQueueAssignHistory" runat="server">
<asp:Panel ID="pnlQueueAssignHistoryDtl" runat="server">
<asp:Label ID="Label2" runat="server" Text="Permit Queue Approval History Details" />
<uc:GridPager ID="GridPager2" runat="server" GridName="gvQueueAssignHistory" OnNavigate="GridPager2_Navigate" />
<asp:GridView ID="gvQueueAssignHistory" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gvQueueAssignHistory_Sorting">
<Columns>
<asp:BoundField DataField="APPROVAL_ORDER" HeaderText="Approval Order" SortExpression="APPROVAL_ORDER" />
<asp:BoundField DataField="ASSIGN_TO_GROUP" HeaderText="Work Group" SortExpression="ASSIGN_TO_GROUP" />
<asp:BoundField DataField="ASSIGN_TO_USER" HeaderText="Assigned User" SortExpression="ASSIGN_TO_USER" />
<asp:BoundField DataField="LOC_NAME" HeaderText="Service Location" SortExpression="SRVC_LOC_ID" />
<asp:BoundField DataField="STATUS" HeaderText="Status" SortExpression="STATUS" />
<asp:BoundField DataField="CREATE_USERID" HeaderText="Created By" SortExpression="CREATE_USERID" />
<asp:BoundField DataField="CREATE_TS" HeaderText="Created" SortExpression="CREATE_TS" />
<asp:BoundField DataField="LAST_UPD_TS" HeaderText="Last Updated" SortExpression="LAST_UPD_TS" />
<asp:BoundField DataField="LAST_UPD_USERID" HeaderText="Updated By" SortExpression="LAST_UPD_USERID" />
</Columns>
</asp:GridView>
</asp:Panel>
</asp:Panel>
