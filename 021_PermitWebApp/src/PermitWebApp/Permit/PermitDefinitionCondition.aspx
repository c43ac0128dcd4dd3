<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Permit.PermitDefinitionCondition" %>
<%@ Register TagPrefix="uc" TagName="ODOWPermitDefTab" Src="~/Permit/ODOWPermitDefTab.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCCondition" Src="~/UserControl/UCCondition.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCPermitRuleGroup" Src="~/UserControl/UCPermitRuleGroup.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCPermitDynamicRule" Src="~/UserControl/UCPermitDynamicRule.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCConditionLoad" Src="~/UserControl/UCConditionLoad.ascx" %>
<%-- The permit definition's conditions (the definition tabs' last step): the session's definition's conditions, a row's rule
     group and formula editors (shown when the row's button is pressed), the conditions to load; Proceed saves them. --%>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<uc:ODOWPermitDefTab ID="ODOWPermitDefTab" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Panel ID="Headerpnl" runat="server"><asp:Label ID="LeftHdrLbl" runat="server" /> <asp:Label ID="RightHdrLbl" runat="server" /></asp:Panel>
<asp:Panel ID="SpCondPnl" runat="server">
<asp:Panel ID="pnlSFRuleHeader" runat="server"><asp:Label ID="Label25" runat="server" Text="Conditions" /></asp:Panel>
<asp:Panel ID="SPConditionsPnl" runat="server"><uc:UCCondition ID="UCCondition1" runat="server" /></asp:Panel>
<asp:Panel ID="pnlScRules" runat="server" Visible="false">
<uc:UCPermitRuleGroup ID="UCPermitRuleGroupSC" runat="server" />
<asp:Button ID="btnSaveSC" runat="server" Text="Save" OnClick="btnSaveSC_Click" />
<asp:Button ID="btnClearSC" runat="server" Text="Clear" OnClick="btnClearSC_Click" CausesValidation="false" />
<asp:Button ID="btnCancelSC" runat="server" Text="Cancel" OnClick="btnCancelSC_Click" CausesValidation="false" />
</asp:Panel>
<asp:Panel ID="pnlDynamicCode" runat="server" Visible="false">
<uc:UCPermitDynamicRule ID="UCPermitDynamicRuleEdit" runat="server" />
<asp:Button ID="btnVerifyDE" runat="server" Text="Verify" OnClick="btnVerifyDE_Click" />
<asp:Button ID="btnSaveDE" runat="server" Text="Save" OnClick="btnSaveDE_Click" />
<asp:Button ID="btnClearDE" runat="server" Text="Clear" OnClick="btnClearDE_Click" CausesValidation="false" />
<asp:Button ID="btnCancelDE" runat="server" Text="Cancel" OnClick="btnCancelDE_Click" CausesValidation="false" />
</asp:Panel>
<asp:Panel ID="PnlLoadConditionds" runat="server">
<uc:UCConditionLoad ID="UCConditionLoad1" runat="server" />
<asp:Button ID="btnLoad" runat="server" Text="Load" OnClick="btnLoad_Click" CausesValidation="false" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" />
</asp:Panel>
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Panel ID="pnlNavigationControls" runat="server">
<asp:Button ID="btnLoadCondition" runat="server" Text="Load Condition" OnClick="btnLoadCondition_Click" CausesValidation="false" />
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
<asp:Button ID="Back" runat="server" Text="Back" OnClick="Back_Click" CausesValidation="false" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
</asp:Panel>
</asp:Panel>
</asp:Content>
