<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.PermitDefinitionFeeLogicView" %>
<%@ Register TagPrefix="uc" TagName="UCPermitRuleGroup" Src="~/UserControl/UCPermitRuleGroup.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCPermitDynamicRule" Src="~/UserControl/UCPermitDynamicRule.ascx" %>
<%-- The definition inquiry's fees and logic tab: the fee rows and the edits, a row's rule group or formula in the pop-up. --%>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Panel ID="PermitDefPnl" runat="server">
<asp:Panel ID="FeesHeaderPnl" runat="server"><asp:Label ID="feeDet" runat="server" Text="Fees" /> <asp:Label ID="Label1" runat="server" /></asp:Panel>
<asp:Panel ID="FeesDetPnl" runat="server">
<asp:GridView ID="FeesGrid" runat="server" AutoGenerateColumns="false"><Columns>
<asp:BoundField HeaderText="Fee Operation" DataField="FeeOperation" />
<asp:BoundField HeaderText="Fee Category" DataField="FeeCategory" />
<asp:BoundField HeaderText="Fixed Fee Type" DataField="FixedFeeType" />
<asp:BoundField HeaderText="Dynamic Fee Type" DataField="DynamicFeetype" />
<asp:BoundField HeaderText="Effective Date" DataField="EffDtStr" />
<asp:BoundField HeaderText="Expiry Date" DataField="ExpDtStr" />
<asp:BoundField HeaderText="Fee Logic" DataField="FeeLogic" HtmlEncode="false" />
</Columns></asp:GridView>
</asp:Panel>
<asp:Panel ID="pnlEditsHeader" runat="server"><asp:Label ID="Label9" runat="server" Text="Edits" /></asp:Panel>
<asp:Panel ID="pnlEdits1" runat="server">
<asp:GridView ID="UCPermitEditsGrid" runat="server" AutoGenerateColumns="false" OnRowCommand="UCPermitEditsGrid_RowCommand"><Columns>
<asp:BoundField HeaderText="Screen" DataField="ScreenIdString" />
<asp:BoundField HeaderText="Edit Type" DataField="EditType" />
<asp:BoundField HeaderText="Message" DataField="MessageE" />
<asp:BoundField HeaderText="Status" DataField="EditStatus" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbtnRule" runat="server" CommandName="Rule1" Text="Rule1" CausesValidation="false" /><asp:HiddenField ID="hdfRulegroup" runat="server" Value='<%# Eval("SerializePermitRuleGroupVo") %>' /><asp:HiddenField ID="hdfScreenid" runat="server" Value='<%# Eval("ScreenId") %>' /></ItemTemplate></asp:TemplateField>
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
