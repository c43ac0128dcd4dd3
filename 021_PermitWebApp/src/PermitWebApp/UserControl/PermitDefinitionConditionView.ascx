<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.PermitDefinitionConditionView" %>
<%@ Register TagPrefix="uc" TagName="UCPermitRuleGroup" Src="~/UserControl/UCPermitRuleGroup.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCPermitDynamicRule" Src="~/UserControl/UCPermitDynamicRule.ascx" %>
<%-- The definition inquiry's conditions tab: the condition rows, a row's rule group or formula in the pop-up. --%>
<asp:Panel ID="SpCondPnl" runat="server">
<asp:Panel ID="pnlSFRuleHeader" runat="server"><asp:Label ID="Label25" runat="server" Text="Conditions" /> <asp:Label ID="Label2" runat="server" /></asp:Panel>
<asp:Panel ID="ConditionsPnl" runat="server">
<asp:GridView ID="ConditionsGrid" runat="server" AutoGenerateColumns="false" OnRowCommand="UCPermitEditsGrid_RowCommand"><Columns>
<asp:BoundField HeaderText="Category" DataField="Category" />
<asp:BoundField HeaderText="English" DataField="EnText" />
<asp:BoundField HeaderText="French" DataField="FrText" />
<asp:BoundField HeaderText="Status" DataField="Status" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbtnRule" runat="server" CommandName="Rule1" Text="Rule1" CausesValidation="false" /><asp:HiddenField ID="hdfRulegroup" runat="server" Value='<%# Eval("SerializePermitRuleGroupVo") %>' /><asp:HiddenField ID="hdfAllwaysInclude" runat="server" Value='<%# Eval("AllwaysInclude") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbtnFormula" runat="server" CommandName="Formula" Text="Formula" CausesValidation="false" /><asp:HiddenField ID="hdfDC" runat="server" Value='<%# Eval("DynamicCode") %>' /><asp:HiddenField ID="hdfISDCEnabled" runat="server" Value='<%# Eval("IsDEEnabled") %>' /></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
</asp:Panel>
</asp:Panel>
<asp:Button ID="ShowPopUPBtn" runat="server" Style="display:none" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="ShowPopUPBtn" PopupControlID="popUpPnlSearchResult" />
<asp:Panel ID="popUpPnlSearchResult" runat="server">
<asp:Panel ID="popUpPnlSearchResultHeader" runat="server"><asp:Label ID="lblSearchResult" runat="server" /> <asp:ImageButton ID="ibtnClose" runat="server" AlternateText="Close" OnClick="ibtnClose_Click" CausesValidation="false" /></asp:Panel>
<asp:Panel ID="pnlEdits" runat="server">
<asp:Panel ID="pnlPERules" runat="server"><uc:UCPermitRuleGroup ID="UCPermitRuleGroupEdits" runat="server" /></asp:Panel>
<asp:Panel ID="pnlDynamicCode" runat="server"><uc:UCPermitDynamicRule ID="UCPermitDynamicRuleEdit" runat="server" /></asp:Panel>
</asp:Panel>
</asp:Panel>
