<%@ Page Language="C#" MasterPageFile="~/Permit.Master" Inherits="PermitWebApp.Permit.PermitConditions" %>
<%@ Register TagPrefix="uc" TagName="ODOWTransactTab" Src="~/UserControl/ODOWTransactTab.ascx" %>
<%@ Register TagPrefix="uc" TagName="UCPermitConditionsView" Src="~/UserControl/UCPermitConditionsView.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<uc:ODOWTransactTab ID="TransactTabMenu" runat="server" />
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:HiddenField ID="hfASynch" runat="server" />
<asp:Panel ID="pnlMain" runat="server">
<asp:Panel ID="pnlAccounthdr" runat="server"><asp:Label ID="LeftHdrLbl" runat="server" Text="Account Details" /> <asp:Label ID="lblRightHdrMain" runat="server" /></asp:Panel>
<asp:Panel ID="pnlAccountDtl" runat="server">
<table>
<tr><td><asp:Label ID="AccountNoLbl" runat="server" Text="Account No" /></td><td><asp:TextBox ID="txtAccNo" runat="server" ReadOnly="true" /></td><td><asp:Label ID="DbaNameLbl" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="txtLegalName" runat="server" ReadOnly="true" /></td><td><asp:Label ID="Label31" runat="server" Text="Application No" /></td><td><asp:TextBox ID="txtApplicationNo" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:Label ID="USDOTNOLbl" runat="server" Text="CVOR" /></td><td><asp:TextBox ID="txtCvor" runat="server" ReadOnly="true" /></td><td><asp:Label ID="TinNewLbl" runat="server" Text="NSC Number" /></td><td><asp:TextBox ID="txtNcsNo" runat="server" ReadOnly="true" /></td><td><asp:Label ID="CarrierAppTypeLbl" runat="server" Text="Exemption Code" /></td><td><asp:TextBox ID="txtExcemptionCd" runat="server" ReadOnly="true" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnlPermitDtlhdr" runat="server"><asp:Label ID="hdrPermitDtls" runat="server" Text="Permit Details" /></asp:Panel>
<asp:Panel ID="pnlPermitDtl" runat="server">
<table><tr><td><asp:Label ID="lblTransactionType" runat="server" Text="Transaction Type" /></td><td><asp:TextBox ID="txtTransationType" runat="server" ReadOnly="true" /></td><td><asp:Label ID="lblPermitNo" runat="server" Text="Permit No" /></td><td><asp:TextBox ID="txtPermitNo" runat="server" ReadOnly="true" /></td></tr></table>
</asp:Panel>
<asp:Panel ID="pnlAgvwrHdr" runat="server" Visible="false"><asp:Label ID="Label9" runat="server" Text="Actual Gross Vehicle Weight" /></asp:Panel>
<asp:Panel ID="pnlAgvwrDtls" runat="server" Visible="false">
<table><tr><td><asp:Label ID="lblNormalAgvwr" runat="server" Text="Normal" /></td><td><asp:TextBox ID="txtNormalAgvwr" runat="server" ReadOnly="true" /></td><td><asp:Label ID="lblReducedlAgvwr" runat="server" Text="Reduced" /></td><td><asp:TextBox ID="txtReducedAgvwr" runat="server" ReadOnly="true" /></td><td><asp:Label ID="lblExceptionalAgvwr" runat="server" Text="Exceptional" /></td><td><asp:TextBox ID="txtExceptionalAgvwr" runat="server" ReadOnly="true" /></td></tr></table>
</asp:Panel>
<asp:Panel ID="Panel1" runat="server"><asp:Label ID="Label1" runat="server" Text="Conditions" /></asp:Panel>
<asp:Panel ID="Panel9" runat="server">
<table id="Table1" runat="server"><tr><td>
<asp:Label ID="Label16" runat="server" Text="Condition Category" />
<asp:DropDownList ID="ddlCondCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCondCategory_SelectedIndexChanged" />
</td></tr></table>
</asp:Panel>
<asp:Panel ID="Panel2" runat="server">
<ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
<ajaxToolkit:TabPanel ID="tabpnlStandard" runat="server" HeaderText="Standard">
<asp:GridView ID="gvCondition" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gvCondition_Sorting" OnRowDataBound="gvCondition_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="No"><ItemTemplate><asp:Label ID="lblSequenceNO" runat="server" Text='<%# Eval("RowSeqNbr") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Category"><ItemTemplate><asp:Label ID="lblCondCategory" runat="server" Text='<%# Eval("CondCategory") %>' /><asp:HiddenField ID="hdfConditionCategory" runat="server" Value='<%# Eval("Category") %>' /><asp:HiddenField ID="hdfConditionId" runat="server" Value='<%# Eval("CondId") %>' /><asp:HiddenField ID="hdfConditionVersion" runat="server" Value='<%# Eval("CondVersion") %>' /><asp:HiddenField ID="hdfEscortType" runat="server" Value='<%# Eval("EscortType") %>' /><asp:HiddenField ID="hdfPrismCondId" runat="server" Value='<%# Eval("PrismCondId") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkSelectCondition" runat="server" Checked='<%# Eval("CondApplyF").ToString() == "Y" %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Weight Type"><ItemTemplate><asp:HiddenField ID="hdfSelectConditionN" runat="server" Value='<%# Eval("WeightType") %>' /><asp:CheckBox ID="chkSelectConditionN" runat="server" Checked='<%# Eval("CondApplyF").ToString() == "Y" %>' /><asp:Label ID="lblWeightTypeN" runat="server" /><asp:HiddenField ID="hdfSelectConditionR" runat="server" Value='<%# Eval("WeightTypeR") %>' /><asp:CheckBox ID="chkSelectConditionR" runat="server" Checked='<%# Convert.ToString(Eval("CondApplyReducedF")) == "Y" %>' /><asp:Label ID="lblWeightTypeR" runat="server" /><asp:HiddenField ID="hdfSelectConditionE" runat="server" Value='<%# Eval("WeightTypeE") %>' /><asp:CheckBox ID="chkSelectConditionE" runat="server" Checked='<%# Convert.ToString(Eval("CondApplyExceptionalF")) == "Y" %>' /><asp:Label ID="lblWeightTypeE" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="English"><ItemTemplate><asp:TextBox ID="txtEnglish" runat="server" TextMode="MultiLine" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="French"><ItemTemplate><asp:TextBox ID="txtFrench" runat="server" TextMode="MultiLine" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Notes"><ItemTemplate><asp:TextBox ID="txtNotes" runat="server" Text='<%# Eval("Notes") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabpnlNonStandard" runat="server" HeaderText="Non Standard">
<asp:GridView ID="gvConditonNonStandard" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gvConditonNonStandard_Sorting">
<Columns>
<asp:TemplateField HeaderText="No"><ItemTemplate><asp:Label ID="lblSequenceNO" runat="server" Text='<%# Eval("RowSeqNbr") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Category"><ItemTemplate><asp:Label ID="lblCondCategory" runat="server" Text='<%# Eval("CondCategory") %>' /><asp:HiddenField ID="hdfConditionCategory" runat="server" Value='<%# Eval("Category") %>' /><asp:HiddenField ID="hdfConditionId" runat="server" Value='<%# Eval("CondId") %>' /><asp:HiddenField ID="hdfConditionVersion" runat="server" Value='<%# Eval("CondVersion") %>' /><asp:HiddenField ID="hdfEscortType" runat="server" Value='<%# Eval("EscortType") %>' /><asp:HiddenField ID="hdfPrismCondId" runat="server" Value='<%# Eval("PrismCondId") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkSelectCondition" runat="server" Checked='<%# Eval("CondApplyF").ToString() == "Y" %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="English"><ItemTemplate><asp:TextBox ID="txtEnglish" runat="server" TextMode="MultiLine" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="French"><ItemTemplate><asp:TextBox ID="txtFrench" runat="server" TextMode="MultiLine" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Notes"><ItemTemplate><asp:TextBox ID="txtNotes" runat="server" Text='<%# Eval("Notes") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabpnlAdHoc" runat="server" HeaderText="Ad Hoc">
<asp:GridView ID="gvConditonAdHoc" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="No"><ItemTemplate><asp:Label ID="lblSequenceNO" runat="server" Text='<%# Eval("RowSeqNbr") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Category"><ItemTemplate><asp:Label ID="lblCondCategory" runat="server" Text='<%# Eval("CondCategory") %>' /><asp:HiddenField ID="hdfConditionCategory" runat="server" Value='<%# Eval("Category") %>' /><asp:HiddenField ID="hdfConditionId" runat="server" Value='<%# Eval("CondId") %>' /><asp:HiddenField ID="hdfConditionVersion" runat="server" Value='<%# Eval("CondVersion") %>' /><asp:HiddenField ID="hdfEscortType" runat="server" Value='<%# Eval("EscortType") %>' /><asp:HiddenField ID="hdfPrismCondId" runat="server" Value='<%# Eval("PrismCondId") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkSelectCondition" runat="server" Checked='<%# Eval("CondApplyF").ToString() == "Y" %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="English"><ItemTemplate><asp:TextBox ID="txtEnglish" runat="server" TextMode="MultiLine" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="French"><ItemTemplate><asp:TextBox ID="txtFrench" runat="server" TextMode="MultiLine" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Notes"><ItemTemplate><asp:TextBox ID="txtNotes" runat="server" Text='<%# Eval("Notes") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:ImageButton ID="ibtnAddCond" runat="server" AlternateText="Add" OnClick="ibtnAddCond_Click" />
<asp:ImageButton ID="ibtnDelCond" runat="server" AlternateText="Delete" OnClick="ibtnDelCond_Click" />
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="tabpnlAmendment" runat="server" HeaderText="Amendment">
<asp:GridView ID="gvAmendment" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="No"><ItemTemplate><asp:Label ID="lblSequenceNO" runat="server" Text='<%# Eval("RowSeqNbr") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Category"><ItemTemplate><asp:Label ID="lblCondCategory" runat="server" Text='<%# Eval("CondCategory") %>' /><asp:HiddenField ID="hdfConditionCategory" runat="server" Value='<%# Eval("Category") %>' /><asp:HiddenField ID="hdfConditionId" runat="server" Value='<%# Eval("CondId") %>' /><asp:HiddenField ID="hdfConditionVersion" runat="server" Value='<%# Eval("CondVersion") %>' /><asp:HiddenField ID="hdfEscortType" runat="server" Value='<%# Eval("EscortType") %>' /><asp:HiddenField ID="hdfPrismCondId" runat="server" Value='<%# Eval("PrismCondId") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkSelectCondition" runat="server" Checked='<%# Eval("CondApplyF").ToString() == "Y" %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="English"><ItemTemplate><asp:TextBox ID="txtEnglish" runat="server" TextMode="MultiLine" Text='<%# Eval("EnText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="French"><ItemTemplate><asp:TextBox ID="txtFrench" runat="server" TextMode="MultiLine" Text='<%# Eval("FrText") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Notes"><ItemTemplate><asp:TextBox ID="txtNotes" runat="server" Text='<%# Eval("Notes") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
</asp:Panel>
<asp:Panel ID="pnlbutton" runat="server">
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" />
<ajaxToolkit:ConfirmButtonExtender ID="ConfirmButtonExtender1" runat="server" TargetControlID="btnQuit" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<ajaxToolkit:ConfirmButtonExtender ID="btnCancel_ConfirmButtonExtender" runat="server" TargetControlID="btnCancel" />
<asp:Button ID="btnHelp" runat="server" Text="Help" />
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlConfirm" runat="server" Visible="false">
<uc:UCPermitConditionsView ID="UCPermitConditionsView1" runat="server" />
<asp:Panel ID="Panel10" runat="server">
<asp:Button ID="btnProceeConfrm" runat="server" Text="Proceed" OnClick="btnProceeConfrm_Click" />
<asp:Button ID="btnBackConfrm" runat="server" Text="Back" OnClick="btnBackConfrm_Click" />
</asp:Panel>
</asp:Panel>
</asp:Content>
