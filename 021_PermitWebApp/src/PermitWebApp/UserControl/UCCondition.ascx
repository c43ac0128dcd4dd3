<%@ Control Language="C#" Inherits="WebApp.UserControl.UCCondition" %>
<%-- The definition's conditions (PermitDefinitionCondition): one row per condition, its texts, category and flags as the code reads them back; a row's rule (Select) and formula (DynamicRule) buttons. --%>
<asp:UpdatePanel ID="UpnlCondition" runat="server"><ContentTemplate>
<asp:Label ID="Label1" runat="server" Text="Variables" />
<asp:CheckBox ID="chkShowEnglishOnly" runat="server" Text="Show English Only" />
<asp:DropDownList ID="ddlVariables" runat="server" />
<asp:Button ID="btnAddVariable" runat="server" Text="Add Variable" CausesValidation="false" />
<asp:Button ID="btnAttachCondition" runat="server" Text="Attach Condition" CausesValidation="false" />
<asp:HiddenField ID="hdfPnlConditionsPos" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Panel ID="pnlConditions" runat="server">
<asp:GridView ID="gvCondition" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvCondition_SelectedIndexChanged" OnRowCommand="gvCondition_RowCommand" OnRowDataBound="gvCondition_RowDataBound"><Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkDeleteCondition" runat="server" Checked='<%# Eval("DeleteChk") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Order"><ItemTemplate><asp:TextBox ID="txtOrderNo" runat="server" Text='<%# Eval("OrderNo") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Category"><ItemTemplate><asp:DropDownList ID="ddlConditionCategory" runat="server" DataSource='<%# ConditionCategory %>' DataTextField="Text" DataValueField="Value" SelectedValue='<%# Eval("Category") %>' /><asp:TextBox ID="txtcndCategory" runat="server" Text='<%# Eval("CondCategory") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="English"><ItemTemplate><asp:TextBox ID="txtEnglish" runat="server" TextMode="MultiLine" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="French"><ItemTemplate><asp:TextBox ID="txtFrench" runat="server" TextMode="MultiLine" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Notes"><ItemTemplate><asp:TextBox ID="txtNotes" runat="server" Text='<%# Eval("Notes") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Always"><ItemTemplate><asp:CheckBox ID="chkAllways" runat="server" Checked='<%# Eval("AllwaysInclude") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate>
<asp:ImageButton ID="btnAddRule" runat="server" CommandName="Select" AlternateText="Rule" CausesValidation="false" />
<asp:ImageButton ID="btnAddDynamicRule" runat="server" CommandName="DynamicRule" AlternateText="Formula" CausesValidation="false" />
<asp:HiddenField ID="hdfConditionId" runat="server" Value='<%# Eval("CondId") %>' /><asp:HiddenField ID="hdfConditionVersion" runat="server" Value='<%# Eval("CondVersion") %>' />
<asp:HiddenField ID="hdfRulesetID" runat="server" Value='<%# Eval("RulesetID") %>' /><asp:HiddenField ID="hdfRulsetVersion" runat="server" Value='<%# Eval("RulsetVersion") %>' />
<asp:HiddenField ID="hdfStatus" runat="server" Value='<%# Eval("Status") %>' /><asp:HiddenField ID="hdfRulegroup" runat="server" Value='<%# Eval("SerializePermitRuleGroupVo") %>' />
<asp:HiddenField ID="hdfPrismCondID" runat="server" Value='<%# Eval("PrismCondID") %>' /><asp:HiddenField ID="hdfDC" runat="server" Value='<%# Eval("DynamicCode") %>' />
<asp:HiddenField ID="hdfDCParams" runat="server" Value='<%# Eval("DynamicCodeParams") %>' /><asp:HiddenField ID="hdfISDCEnabled" runat="server" Value='<%# Eval("IsDEEnabled") %>' />
</ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
</asp:Panel>
<asp:Button ID="imbDeleteCondition" runat="server" Text="Delete" OnClick="imbDeleteCondition_Click" CausesValidation="false" />
<asp:Button ID="ImbAddCondition" runat="server" Text="Add" OnClick="ImbAddCondition_Click" CausesValidation="false" />
</ContentTemplate></asp:UpdatePanel>
