<%@ Control Language="C#" Inherits="WebApp.UserControl.GridPager" %>
<asp:Panel ID="NavigatorPnl" runat="server">
<asp:LinkButton ID="FirstPage" runat="server" CommandName="First" OnCommand="NavigationLink_Click" CausesValidation="false">&lt;&lt;</asp:LinkButton>
<asp:LinkButton ID="PreviousPage" runat="server" CommandName="Prev" OnCommand="NavigationLink_Click" CausesValidation="false">&lt;</asp:LinkButton>
<asp:Label ID="CurrentPageLbl" runat="server" /> / <asp:Label ID="TotalPagesLbl" runat="server" />
<asp:LinkButton ID="NextPage" runat="server" CommandName="Next" OnCommand="NavigationLink_Click" CausesValidation="false">&gt;</asp:LinkButton>
<asp:LinkButton ID="LastPage" runat="server" CommandName="Last" OnCommand="NavigationLink_Click" CausesValidation="false">&gt;&gt;</asp:LinkButton>
</asp:Panel>
