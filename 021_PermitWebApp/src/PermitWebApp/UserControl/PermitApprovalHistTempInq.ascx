<%@ Control Language="C#" Inherits="WebApp.UserControl.PermitApprovalHistTempInq" %>
<%-- The approval history's temporary permit pages: one record a page, with its page links. --%>
<asp:LinkButton ID="lnkbtnFirst" runat="server" OnClick="lnkbtnFirst_Click" CausesValidation="false" Text="First" />
<asp:LinkButton ID="lnkbtnPrevious" runat="server" OnClick="lnkbtnPrevious_Click" CausesValidation="false" Text="Previous" />
<asp:DataList ID="DataList2" runat="server" RepeatDirection="Horizontal" OnItemCommand="DataList2_ItemCommand" OnItemDataBound="DataList2_ItemDataBound">
<ItemTemplate><asp:LinkButton ID="lnkbtnPaging" runat="server" CommandName="lnkbtnPaging" CommandArgument='<%# Eval("PageIndex") %>' Text='<%# Eval("PageText") %>' CausesValidation="false" /></ItemTemplate>
</asp:DataList>
<asp:LinkButton ID="lnkbtnNext" runat="server" OnClick="lnkbtnNext_Click" CausesValidation="false" Text="Next" />
<asp:LinkButton ID="lnkbtnLast" runat="server" OnClick="lnkbtnLast_Click" CausesValidation="false" Text="Last" />
<asp:FormView ID="FormView1" runat="server" />
