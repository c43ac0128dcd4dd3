<%@ Control Language="C#" Inherits="WebApp.UserControl.InquiryPermitDefinitionView" %>
<%-- The definition's view (the grid's View, a version's node): its header, tabs and Back; the three tabs' views are not held here. --%>
<asp:Label ID="lblPageHeader" runat="server" />
<ajaxToolkit:TabContainer ID="MainPnlContainer" runat="server">
<ajaxToolkit:TabPanel ID="tabPnlGeneral" runat="server" />
<ajaxToolkit:TabPanel ID="tabPnlFeeLogic" runat="server" />
<ajaxToolkit:TabPanel ID="tabPnlCondition" runat="server" />
</ajaxToolkit:TabContainer>
<asp:Button ID="BackBtn" runat="server" Text="Back" OnClick="BackBtn_Click" CausesValidation="false" />
