<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCPermitConditionsView" %>
<asp:Panel ID="Panel4" runat="server" />
<asp:Label ID="lblAccDetailsHdrConfm" runat="server" />
<asp:Label ID="lblRightHdrConfm" runat="server" />
<asp:Panel ID="Panel5" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="lblAccNoConfm" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="lblLegalNameConfm" runat="server" />
<asp:Label ID="Label32" runat="server" />
<asp:Label ID="lblConApplicationNo" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="lblCvorNoConfm" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="lblNcsNumberConfm" runat="server" />
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="lblExcemptionCodeConfm" runat="server" />
<asp:Panel ID="Panel6" runat="server" />
<asp:Label ID="hdrPermitDtlsConf" runat="server" />
<asp:Panel ID="Panel7" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="lblTransactionTypeConfm" runat="server" />
<asp:Label ID="lblPermitNoCon" runat="server" />
<asp:Label ID="lblPermitNoConfm" runat="server" />
<asp:Panel ID="pnlAgvwrHdrConf" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:Panel ID="pnlAgvwrDtlsConf" runat="server" />
<asp:Label ID="Label13" runat="server" />
<asp:Label ID="lblNormalAgvwrConf" runat="server" />
<asp:Label ID="Label14" runat="server" />
<asp:Label ID="lblReducedAgvwrConf" runat="server" />
<asp:Label ID="Label15" runat="server" />
<asp:Label ID="lblExceptionalAgvwrConf" runat="server" />
<asp:Panel ID="Panel8" runat="server" />
<asp:Label ID="Label12" runat="server" />
<asp:Panel ID="pnlStandardDetails" runat="server" />
<asp:GridView ID="gvStandardConfm" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblSequenceNO" runat="server" Text='<%# Eval("RowSeqNbr") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblCondCategory" runat="server" Text='<%# Eval("CondCategory") %>' /><asp:HiddenField ID="hdfPrismCondId" runat="server" Value='<%# Eval("PrismCondId") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblSelectCondition" runat="server" Text='<%# Eval("CondApplyF") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:HiddenField ID="hdfSelectConditionN" runat="server" Value='<%# Eval("WeightType") %>' /><asp:Label ID="lblWeightTypeN" runat="server" /><asp:HiddenField ID="hdfSelectConditionR" runat="server" Value='<%# Eval("WeightTypeR") %>' /><asp:Label ID="lblWeightTypeR" runat="server" /><asp:HiddenField ID="hdfSelectConditionE" runat="server" Value='<%# Eval("WeightTypeE") %>' /><asp:Label ID="lblWeightTypeE" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblEn" runat="server" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblFr" runat="server" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblNotes" runat="server" Text='<%# Eval("Notes") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Panel ID="Panel3" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Panel ID="pnlNonStandard" runat="server" />
<asp:GridView ID="gvNonStandardConfm" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblSequenceNO" runat="server" Text='<%# Eval("RowSeqNbr") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblCondCategory" runat="server" Text='<%# Eval("CondCategory") %>' /><asp:HiddenField ID="hdfPrismCondId" runat="server" Value='<%# Eval("PrismCondId") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblSelectCondition" runat="server" Text='<%# Eval("CondApplyF") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:HiddenField ID="hdfSelectConditionN" runat="server" Value='<%# Eval("WeightType") %>' /><asp:Label ID="lblWeightTypeN" runat="server" /><asp:HiddenField ID="hdfSelectConditionR" runat="server" Value='<%# Eval("WeightTypeR") %>' /><asp:Label ID="lblWeightTypeR" runat="server" /><asp:HiddenField ID="hdfSelectConditionE" runat="server" Value='<%# Eval("WeightTypeE") %>' /><asp:Label ID="lblWeightTypeE" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblEn" runat="server" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblFr" runat="server" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblNotes" runat="server" Text='<%# Eval("Notes") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Panel ID="pnlAdHocCondConf" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Panel ID="pnlAdHocDetails" runat="server" />
<asp:GridView ID="gvAdHocConfm" runat="server" AutoGenerateColumns="false" />
<asp:Panel ID="pnlAmendmentHdrConfm" runat="server" />
<asp:Label ID="Label17" runat="server" />
<asp:Panel ID="pnlAmendmentBodyConfm" runat="server" />
<asp:GridView ID="gvAmendmentConfm" runat="server" AutoGenerateColumns="false" />
