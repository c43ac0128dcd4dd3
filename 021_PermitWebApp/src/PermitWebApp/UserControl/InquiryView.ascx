<%@ Control Language="C#" Inherits="WebApp.UserControl.InquiryView" %>
<%@ Register TagPrefix="uc" TagName="PermitApprovalHistInq" Src="~/UserControl/PermitApprovalHistInq.ascx" %>
<%@ Register TagPrefix="uc" TagName="PermitApprovalHistTempInq" Src="~/UserControl/PermitApprovalHistTempInq.ascx" %>
<%@ Register TagPrefix="uc" TagName="PermitApprovalInquiry" Src="~/UserControl/PermitApprovalInquiry.ascx" %>
<%@ Register TagPrefix="uc" TagName="Transaction" Src="~/UserControl/Transaction.ascx" %>
<%-- The inquiry's panels and buttons; of its inquiries the permit approval's control, its history (View History), the temporary permit history (Back resets its page) and the permit's billing tab (the View's) are held here. --%>
<ajaxToolkit:TabContainer ID="MainPnlContainer" runat="server">
<ajaxToolkit:TabPanel ID="tabPnlGeneral" runat="server"><asp:Panel ID="pnlApplicationEnquiry" runat="server" /></ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabPnlSvc" runat="server"><asp:Panel ID="pnlSVC" runat="server" /></ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabPnlLoadDim" runat="server"><asp:Panel ID="pnlLoadDimension" runat="server" /></ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabPnlRouting" runat="server"><asp:Panel ID="pnlRouteDetails" runat="server" /></ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabPnlCond" runat="server"><asp:Panel ID="pnlConditions" runat="server" /></ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabPnlBilling" runat="server"><asp:Panel ID="pnlTransaction" runat="server"><uc:Transaction ID="Transaction1" runat="server" /></asp:Panel></ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:Panel ID="pnlAccountInqiryView" runat="server" />
<asp:Panel ID="pnlAccountHist" runat="server" />
<asp:Panel ID="pnlPermitApprovalInquiryView" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" ValidationGroup="g1" />
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<uc:PermitApprovalInquiry ID="PermitApprovalInquiry1" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlPermitApprovalHistInq" runat="server"><uc:PermitApprovalHistInq ID="PermitApprovalHistInq1" runat="server" /></asp:Panel>
<asp:Panel ID="pnlPermitHistTempInqView" runat="server"><uc:PermitApprovalHistTempInq ID="PermitApprovalHistTempInq1" runat="server" /></asp:Panel>
<asp:Panel ID="pnlApplicationSummary" runat="server" />
<asp:Label ID="lblLegenTextForInq" runat="server" />
<asp:Panel ID="pnlBackClose" runat="server" />
<asp:HiddenField ID="appHistBackBtn" runat="server" />
<asp:Button ID="DoneBtn" runat="server" OnClick="DoneBtn_Click" Text="Done" />
<asp:Button ID="btnWIP" runat="server" OnClick="btnWIP_Click" Text="WIP" />
<asp:Button ID="BackBtn" runat="server" OnClick="BackBtn_Click" Text="Back" />
<asp:Button ID="closebtn" runat="server" Text="Close" />
<asp:Button ID="ViewMapBtn" runat="server" OnClick="ViewMapBtn_Click" Text="View Map" />
<asp:Button ID="viewHisBtn" runat="server" OnClick="viewHisBtn_Click" Text="View History" />
<asp:Button ID="btnApplInquiry" runat="server" OnClick="btnApplInquiry_Click" Text="Application Inquiry" />
<asp:Button ID="btnQuit" runat="server" OnClick="btnQuit_Click" Text="Quit" />
<asp:Button ID="btnAppSummary" runat="server" OnClick="btnAppSummary_Click" Text="Application Summary" />
<asp:Button ID="btnHidden" runat="server" Text="Hidden" style="display:none" />
<asp:HiddenField ID="hdfTabIndex" runat="server" />
