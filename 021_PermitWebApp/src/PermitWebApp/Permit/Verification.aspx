<%@ Page Language="C#" MasterPageFile="~/Permit.Master" Inherits="PermitWebApp.Permit.Verification" %>
<%@ Register TagPrefix="uc" TagName="ODOWTransactTab" Src="~/UserControl/ODOWTransactTab.ascx" %>
<%@ Register TagPrefix="uc" TagName="OverrideAuthenticator" Src="~/UserControl/OverrideAuthenticator.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCPermitDetailsView" Src="~/UserControl/UCPermitDetailsView.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCLoadDimensionDetailsView" Src="~/UserControl/UCLoadDimensionDetailsView.ascx" %>
<%@ Register TagPrefix="uc" TagName="RouteDetails" Src="~/UserControl/RouteDetails.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCPermitConditionsView" Src="~/UserControl/UCPermitConditionsView.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCSVCView" Src="~/UserControl/UCSVCView.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:CustomValidator ID="CustomValidator1" runat="server" OnServerValidate="CustomValidator1_ServerValidate" Display="None" />
<uc:ODOWTransactTab ID="TransactTabMenu" runat="server" />
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<uc:OverrideAuthenticator ID="OverrideAuthenticator1" runat="server" Visible="false" />
<asp:HiddenField ID="hdfTotalReqWeight1" runat="server" />
<asp:HiddenField ID="hdfTotalReqWeight2" runat="server" />
<asp:Button ID="btnHidden" runat="server" Text="Hidden" />
<asp:HiddenField ID="hdfTabIndex" runat="server" />
<asp:Panel ID="pnlMainForDefBtn" runat="server" />
<asp:Panel ID="pnlMain" runat="server" />
<asp:Panel ID="pnlAccounthdr" runat="server" />
<asp:Label ID="LeftHdrLbl" runat="server" />
<asp:Label ID="lblRightHdrMain" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
<asp:Button ID="btnProceedTop" runat="server" Text="ProceedTop" />
<asp:Panel ID="Panel2" runat="server" />
<ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
<ajaxToolkit:TabPanel ID="tabPnlGeneral" runat="server">
<asp:Panel ID="pnlGeneral" runat="server" />
<asp:Panel ID="Panel3" runat="server" />
<asp:Button ID="btnEditGeneral" runat="server" OnClick="btnEditGeneral_Click" Text="EditGeneral" />
<uc:UCPermitDetailsView ID="UCPermitDetailsView1" runat="server" />
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabPnlLoadDimension" runat="server">
<asp:Panel ID="pnlLoadDimension" runat="server" />
<asp:Panel ID="Panel4" runat="server" />
<asp:Button ID="btnEditLoadDimension" runat="server" OnClick="btnEditLoadDimension_Click" Text="EditLoadDimension" />
<uc:UCLoadDimensionDetailsView ID="UCLoadDimensionDetailsView1" runat="server" />
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabPnlSvc" runat="server">
<asp:Panel ID="pnlSVC" runat="server" />
<asp:Panel ID="Panel5" runat="server" />
<asp:Button ID="btnEditSvc" runat="server" OnClick="btnEditSvc_Click" Text="EditSvc" />
<uc:UCSVCView ID="UCSVCView1" runat="server" />
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabPnlRourting" runat="server">
<asp:Panel ID="pnlRouting" runat="server" />
<asp:Panel ID="Panel6" runat="server" />
<asp:Button ID="btnEditRouting" runat="server" OnClick="btnEditRouting_Click" Text="EditRouting" />
<uc:RouteDetails ID="RouteDetails1" runat="server" />
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabPnlConditions" runat="server">
<asp:Panel ID="pnlCondition" runat="server" />
<asp:Panel ID="Panel7" runat="server" />
<asp:Button ID="btnEditConditions" runat="server" OnClick="btnEditConditions_Click" Text="EditConditions" />
<uc:UCPermitConditionsView ID="UCPermitConditionsView1" runat="server" />
</ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:Label ID="lblLegenTextForInq" runat="server" />
<asp:Panel ID="pnlbutton" runat="server" />
<asp:Button ID="btnProceed" runat="server" OnClick="btnProceed_Click" Text="Proceed" />
<asp:Button ID="QuitBtn" runat="server" OnClick="QuitBtn_Click" Text="QuitBtn" />
</asp:Content>
