<%@ Control Language="C#" Inherits="WebApp.UserControl.InquiryPermitDefinitionView" %>
<%@ Register TagPrefix="uc" TagName="PermitDefinitionGeneralView" Src="~/UserControl/PermitDefinitionGeneralView.ascx" %>
<%@ Register TagPrefix="uc" TagName="PermitDefinitionFeeLogicView" Src="~/UserControl/PermitDefinitionFeeLogicView.ascx" %>
<%@ Register TagPrefix="uc" TagName="PermitDefinitionConditionView" Src="~/UserControl/PermitDefinitionConditionView.ascx" %>
<%-- The definition's view (the grid's View, a version's node): its header, the general, fees-and-logic and conditions tabs, and Back. --%>
<asp:Label ID="lblPageHeader" runat="server" />
<ajaxToolkit:TabContainer ID="MainPnlContainer" runat="server">
<ajaxToolkit:TabPanel ID="tabPnlGeneral" runat="server" HeaderText="General"><uc:PermitDefinitionGeneralView ID="PermitDefinitionGeneralView1" runat="server" /></ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabPnlFeeLogic" runat="server" HeaderText="Fees and Logic"><uc:PermitDefinitionFeeLogicView ID="PermitDefinitionFeeLogicView1" runat="server" /></ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabPnlCondition" runat="server" HeaderText="Conditions"><uc:PermitDefinitionConditionView ID="PermitDefinitionConditionView1" runat="server" /></ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:Button ID="BackBtn" runat="server" Text="Back" OnClick="BackBtn_Click" CausesValidation="false" />
