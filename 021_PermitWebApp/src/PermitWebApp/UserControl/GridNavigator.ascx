<%@ Control Language="C#" Inherits="WebApp.UserControl.GridNavigator" %>
<asp:Panel ID="NavigatorPnl" runat="server">
<asp:LinkButton ID="FirstPage" runat="server" CommandName="First" OnCommand="NavigationLink_Click" CausesValidation="false" Text="First" />
<asp:LinkButton ID="PreviousPage" runat="server" CommandName="Prev" OnCommand="NavigationLink_Click" CausesValidation="false" Text="Previous" />
<asp:Label ID="Label1" runat="server" Text="Page" /> <asp:Label ID="CurrentPageLbl" runat="server" />
<asp:Label ID="Label2" runat="server" Text="of" /> <asp:Label ID="TotalPagesLbl" runat="server" />
<asp:LinkButton ID="NextPage" runat="server" CommandName="Next" OnCommand="NavigationLink_Click" CausesValidation="false" Text="Next" />
<asp:LinkButton ID="LastPage" runat="server" CommandName="Last" OnCommand="NavigationLink_Click" CausesValidation="false" Text="Last" />
</asp:Panel>
<asp:CustomValidator ID="CustomValidatorNav" runat="server" Display="Dynamic" />
<asp:HiddenField ID="ThemeForWidgetHf" runat="server" />
