<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCConditionLoad" %>
<%-- The conditions offered for loading into a definition, by category (S standard, N non-standard, A ad hoc); the ticked rows are loaded. --%>
<ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
<ajaxToolkit:TabPanel ID="tabpnlStandard" runat="server" HeaderText="Standard">
<asp:GridView ID="gvCondition" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvCondition_SelectedIndexChanged" OnRowDataBound="gvCondition_RowDataBound"><Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelectCondition" runat="server" /> <asp:Label ID="lblSequenceNO" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="English"><ItemTemplate><asp:TextBox ID="txtEnglish" runat="server" TextMode="MultiLine" ReadOnly="true" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="French"><ItemTemplate><asp:TextBox ID="txtFrench" runat="server" TextMode="MultiLine" ReadOnly="true" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Notes"><ItemTemplate><asp:TextBox ID="txtNotes" runat="server" ReadOnly="true" Text='<%# Eval("Notes") %>' /><asp:Label ID="lblCndCategory" runat="server" Text='<%# Eval("CondCategory") %>' />
<asp:HiddenField ID="hdfOrderNo" runat="server" Value='<%# Eval("OrderNo") %>' /><asp:HiddenField ID="hdfConditionId" runat="server" Value='<%# Eval("CondId") %>' /><asp:HiddenField ID="hdfConditionVersion" runat="server" Value='<%# Eval("CondVersion") %>' />
<asp:HiddenField ID="hdfRulesetID" runat="server" Value='<%# Eval("RulesetID") %>' /><asp:HiddenField ID="hdfRulsetVersion" runat="server" Value='<%# Eval("RulsetVersion") %>' /><asp:HiddenField ID="hdfStatus" runat="server" Value='<%# Eval("Status") %>' />
<asp:HiddenField ID="hdfAllways" runat="server" Value='<%# (bool)Eval("AllwaysInclude") ? "Y" : "N" %>' /><asp:HiddenField ID="hdfConditionCategory" runat="server" Value='<%# Eval("Category") %>' />
<asp:HiddenField ID="hdfRulegroup" runat="server" Value='<%# Eval("SerializePermitRuleGroupVo") %>' /><asp:HiddenField ID="hdfPrismCondID" runat="server" Value='<%# Eval("PrismCondID") %>' /></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabpnlNonStandard" runat="server" HeaderText="Non-Standard">
<asp:GridView ID="gvConditonNonStandard" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvCondition_RowDataBound"><Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelectCondition" runat="server" /> <asp:Label ID="lblSequenceNO" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="English"><ItemTemplate><asp:TextBox ID="txtEnglish" runat="server" TextMode="MultiLine" ReadOnly="true" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="French"><ItemTemplate><asp:TextBox ID="txtFrench" runat="server" TextMode="MultiLine" ReadOnly="true" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Notes"><ItemTemplate><asp:TextBox ID="txtNotes" runat="server" ReadOnly="true" Text='<%# Eval("Notes") %>' /><asp:Label ID="lblCndCategory" runat="server" Text='<%# Eval("CondCategory") %>' />
<asp:HiddenField ID="hdfOrderNo" runat="server" Value='<%# Eval("OrderNo") %>' /><asp:HiddenField ID="hdfConditionId" runat="server" Value='<%# Eval("CondId") %>' /><asp:HiddenField ID="hdfConditionVersion" runat="server" Value='<%# Eval("CondVersion") %>' />
<asp:HiddenField ID="hdfRulesetID" runat="server" Value='<%# Eval("RulesetID") %>' /><asp:HiddenField ID="hdfRulsetVersion" runat="server" Value='<%# Eval("RulsetVersion") %>' /><asp:HiddenField ID="hdfStatus" runat="server" Value='<%# Eval("Status") %>' />
<asp:HiddenField ID="hdfAllways" runat="server" Value='<%# (bool)Eval("AllwaysInclude") ? "Y" : "N" %>' /><asp:HiddenField ID="hdfConditionCategory" runat="server" Value='<%# Eval("Category") %>' />
<asp:HiddenField ID="hdfRulegroup" runat="server" Value='<%# Eval("SerializePermitRuleGroupVo") %>' /><asp:HiddenField ID="hdfPrismCondID" runat="server" Value='<%# Eval("PrismCondID") %>' /></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabpnlAdHoc" runat="server" HeaderText="Ad Hoc">
<asp:GridView ID="gvConditonAdHoc" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvCondition_RowDataBound"><Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelectCondition" runat="server" /> <asp:Label ID="lblSequenceNO" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="English"><ItemTemplate><asp:TextBox ID="txtEnglish" runat="server" TextMode="MultiLine" ReadOnly="true" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="French"><ItemTemplate><asp:TextBox ID="txtFrench" runat="server" TextMode="MultiLine" ReadOnly="true" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Notes"><ItemTemplate><asp:TextBox ID="txtNotes" runat="server" ReadOnly="true" Text='<%# Eval("Notes") %>' /><asp:Label ID="lblCndCategory" runat="server" Text='<%# Eval("CondCategory") %>' />
<asp:HiddenField ID="hdfOrderNo" runat="server" Value='<%# Eval("OrderNo") %>' /><asp:HiddenField ID="hdfConditionId" runat="server" Value='<%# Eval("CondId") %>' /><asp:HiddenField ID="hdfConditionVersion" runat="server" Value='<%# Eval("CondVersion") %>' />
<asp:HiddenField ID="hdfRulesetID" runat="server" Value='<%# Eval("RulesetID") %>' /><asp:HiddenField ID="hdfRulsetVersion" runat="server" Value='<%# Eval("RulsetVersion") %>' /><asp:HiddenField ID="hdfStatus" runat="server" Value='<%# Eval("Status") %>' />
<asp:HiddenField ID="hdfAllways" runat="server" Value='<%# (bool)Eval("AllwaysInclude") ? "Y" : "N" %>' /><asp:HiddenField ID="hdfConditionCategory" runat="server" Value='<%# Eval("Category") %>' />
<asp:HiddenField ID="hdfRulegroup" runat="server" Value='<%# Eval("SerializePermitRuleGroupVo") %>' /><asp:HiddenField ID="hdfPrismCondID" runat="server" Value='<%# Eval("PrismCondID") %>' /></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
</ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
