<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCPermitConditionsView" %>
<asp:Panel ID="Panel4" runat="server"><asp:Label ID="lblAccDetailsHdrConfm" runat="server" Text="Account Details" /> <asp:Label ID="lblRightHdrConfm" runat="server" /></asp:Panel>
<asp:Panel ID="Panel5" runat="server">
<table>
<tr><td><asp:Label ID="Label4" runat="server" Text="Account No" /></td><td><asp:Label ID="lblAccNoConfm" runat="server" /></td><td><asp:Label ID="Label5" runat="server" Text="Legal Name" /></td><td><asp:Label ID="lblLegalNameConfm" runat="server" /></td><td><asp:Label ID="Label32" runat="server" Text="Application No" /></td><td><asp:Label ID="lblConApplicationNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="CVOR" /></td><td><asp:Label ID="lblCvorNoConfm" runat="server" /></td><td><asp:Label ID="Label7" runat="server" Text="NSC Number" /></td><td><asp:Label ID="lblNcsNumberConfm" runat="server" /></td><td><asp:Label ID="Label8" runat="server" Text="Exemption Code" /></td><td><asp:Label ID="lblExcemptionCodeConfm" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="Panel6" runat="server"><asp:Label ID="hdrPermitDtlsConf" runat="server" Text="Permit Details" /></asp:Panel>
<asp:Panel ID="Panel7" runat="server">
<table><tr><td><asp:Label ID="Label10" runat="server" Text="Transaction Type" /></td><td><asp:Label ID="lblTransactionTypeConfm" runat="server" /></td><td><asp:Label ID="lblPermitNoCon" runat="server" Text="Permit No" /></td><td><asp:Label ID="lblPermitNoConfm" runat="server" /></td></tr></table>
</asp:Panel>
<asp:Panel ID="pnlAgvwrHdrConf" runat="server" Visible="false"><asp:Label ID="Label11" runat="server" Text="Actual Gross Vehicle Weight" /></asp:Panel>
<asp:Panel ID="pnlAgvwrDtlsConf" runat="server" Visible="false">
<table><tr><td><asp:Label ID="Label13" runat="server" Text="Normal" /></td><td><asp:Label ID="lblNormalAgvwrConf" runat="server" /></td><td><asp:Label ID="Label14" runat="server" Text="Reduced" /></td><td><asp:Label ID="lblReducedAgvwrConf" runat="server" /></td><td><asp:Label ID="Label15" runat="server" Text="Exceptional" /></td><td><asp:Label ID="lblExceptionalAgvwrConf" runat="server" /></td></tr></table>
</asp:Panel>
<asp:Panel ID="Panel8" runat="server"><asp:Label ID="Label12" runat="server" Text="Standard Conditions" /></asp:Panel>
<asp:Panel ID="pnlStandardDetails" runat="server">
<asp:GridView ID="gvStandardConfm" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="No"><ItemTemplate><asp:Label ID="lblSequenceNO" runat="server" Text='<%# Eval("RowSeqNbr") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Category"><ItemTemplate><asp:Label ID="lblCondCategory" runat="server" Text='<%# Eval("CondCategory") %>' /><asp:HiddenField ID="hdfPrismCondId" runat="server" Value='<%# Eval("PrismCondId") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Select"><ItemTemplate><asp:Label ID="lblSelectCondition" runat="server" Text='<%# Eval("CondApplyF") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Weight Type"><ItemTemplate><asp:HiddenField ID="hdfSelectConditionN" runat="server" Value='<%# Eval("WeightType") %>' /><asp:Label ID="lblWeightTypeN" runat="server" /><asp:HiddenField ID="hdfSelectConditionR" runat="server" Value='<%# Eval("WeightTypeR") %>' /><asp:Label ID="lblWeightTypeR" runat="server" /><asp:HiddenField ID="hdfSelectConditionE" runat="server" Value='<%# Eval("WeightTypeE") %>' /><asp:Label ID="lblWeightTypeE" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="English"><ItemTemplate><asp:Label ID="lblEn" runat="server" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="French"><ItemTemplate><asp:Label ID="lblFr" runat="server" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Notes"><ItemTemplate><asp:Label ID="lblNotes" runat="server" Text='<%# Eval("Notes") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="Panel3" runat="server"><asp:Label ID="Label2" runat="server" Text="Non Standard Conditions" /></asp:Panel>
<asp:Panel ID="pnlNonStandard" runat="server">
<asp:GridView ID="gvNonStandardConfm" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="No"><ItemTemplate><asp:Label ID="lblSequenceNO" runat="server" Text='<%# Eval("RowSeqNbr") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Category"><ItemTemplate><asp:Label ID="lblCondCategory" runat="server" Text='<%# Eval("CondCategory") %>' /><asp:HiddenField ID="hdfPrismCondId" runat="server" Value='<%# Eval("PrismCondId") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Select"><ItemTemplate><asp:Label ID="lblSelectCondition" runat="server" Text='<%# Eval("CondApplyF") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Weight Type"><ItemTemplate><asp:HiddenField ID="hdfSelectConditionN" runat="server" Value='<%# Eval("WeightType") %>' /><asp:Label ID="lblWeightTypeN" runat="server" /><asp:HiddenField ID="hdfSelectConditionR" runat="server" Value='<%# Eval("WeightTypeR") %>' /><asp:Label ID="lblWeightTypeR" runat="server" /><asp:HiddenField ID="hdfSelectConditionE" runat="server" Value='<%# Eval("WeightTypeE") %>' /><asp:Label ID="lblWeightTypeE" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="English"><ItemTemplate><asp:Label ID="lblEn" runat="server" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="French"><ItemTemplate><asp:Label ID="lblFr" runat="server" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Notes"><ItemTemplate><asp:Label ID="lblNotes" runat="server" Text='<%# Eval("Notes") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="pnlAdHocCondConf" runat="server">
<asp:Label ID="Label3" runat="server" Text="Ad Hoc Conditions" />
<asp:Panel ID="pnlAdHocDetails" runat="server">
<asp:GridView ID="gvAdHocConfm" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="No"><ItemTemplate><asp:Label ID="lblSequenceNO" runat="server" Text='<%# Eval("RowSeqNbr") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Category"><ItemTemplate><asp:Label ID="lblCondCategory" runat="server" Text='<%# Eval("CondCategory") %>' /><asp:HiddenField ID="hdfPrismCondId" runat="server" Value='<%# Eval("PrismCondId") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Select"><ItemTemplate><asp:Label ID="lblSelectCondition" runat="server" Text='<%# Eval("CondApplyF") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Weight Type"><ItemTemplate><asp:HiddenField ID="hdfSelectConditionN" runat="server" Value='<%# Eval("WeightType") %>' /><asp:Label ID="lblWeightTypeN" runat="server" /><asp:HiddenField ID="hdfSelectConditionR" runat="server" Value='<%# Eval("WeightTypeR") %>' /><asp:Label ID="lblWeightTypeR" runat="server" /><asp:HiddenField ID="hdfSelectConditionE" runat="server" Value='<%# Eval("WeightTypeE") %>' /><asp:Label ID="lblWeightTypeE" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="English"><ItemTemplate><asp:Label ID="lblEn" runat="server" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="French"><ItemTemplate><asp:Label ID="lblFr" runat="server" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Notes"><ItemTemplate><asp:Label ID="lblNotes" runat="server" Text='<%# Eval("Notes") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlAmendmentHdrConfm" runat="server" Visible="false"><asp:Label ID="Label17" runat="server" Text="Amendment" /></asp:Panel>
<asp:Panel ID="pnlAmendmentBodyConfm" runat="server" Visible="false">
<asp:GridView ID="gvAmendmentConfm" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="No"><ItemTemplate><asp:Label ID="lblSequenceNO" runat="server" Text='<%# Eval("RowSeqNbr") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Category"><ItemTemplate><asp:Label ID="lblCondCategory" runat="server" Text='<%# Eval("CondCategory") %>' /><asp:HiddenField ID="hdfPrismCondId" runat="server" Value='<%# Eval("PrismCondId") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Select"><ItemTemplate><asp:Label ID="lblSelectCondition" runat="server" Text='<%# Eval("CondApplyF") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Weight Type"><ItemTemplate><asp:HiddenField ID="hdfSelectConditionN" runat="server" Value='<%# Eval("WeightType") %>' /><asp:Label ID="lblWeightTypeN" runat="server" /><asp:HiddenField ID="hdfSelectConditionR" runat="server" Value='<%# Eval("WeightTypeR") %>' /><asp:Label ID="lblWeightTypeR" runat="server" /><asp:HiddenField ID="hdfSelectConditionE" runat="server" Value='<%# Eval("WeightTypeE") %>' /><asp:Label ID="lblWeightTypeE" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="English"><ItemTemplate><asp:Label ID="lblEn" runat="server" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="French"><ItemTemplate><asp:Label ID="lblFr" runat="server" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Notes"><ItemTemplate><asp:Label ID="lblNotes" runat="server" Text='<%# Eval("Notes") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</asp:Panel>
