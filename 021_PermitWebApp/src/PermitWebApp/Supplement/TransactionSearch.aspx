<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Supplement.TransactionSearch" %>
<%@ Register TagPrefix="uc" TagName="GridPager" Src="~/UserControl/GridPager.ascx" %>
<%@ Register TagPrefix="uc" TagName="OverrideAuthenticator" Src="~/UserControl/OverrideAuthenticator.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<script type="text/javascript">
    // Page_PreRender's call with the permit type picked, and the list's own on a change: a type starting VC is searched
    // without its expiry dates (ProceedBtn_Click drops them), so their row is hidden for it.
    function HideExpiryDate(permitCode) {
        var row = document.getElementById('<%= trExpirydate.ClientID %>');
        if (row) row.style.display = permitCode.indexOf('VC') == 0 ? 'none' : '';
    }
</script>
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="CustomValidator_ServerValidate" />
<asp:Label ID="lblHeader" runat="server" /> <asp:Label ID="lblHeaderTitle" runat="server" />
<asp:Panel ID="pnlSearchRenewal" runat="server">
<uc:OverrideAuthenticator ID="OverrideAuthenticator1" runat="server" Visible="false" />
<table>
<tr><td><asp:Label ID="lblAccountNo" runat="server" Text="Account No" /></td>
<td><asp:TextBox ID="AccountnoTxt" runat="server" />
<asp:RangeValidator ID="RangeValidatorCan" runat="server" ControlToValidate="AccountnoTxt" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="Filtercan" runat="server" TargetControlID="AccountnoTxt" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Legal Name" /></td><td><asp:TextBox ID="RegNameTxt" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Permit No" /></td><td><asp:TextBox ID="txtPermitNbr" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Permit Year" /></td>
<td><asp:TextBox ID="PermityearTxt" runat="server" />
<asp:RangeValidator ID="RangeValidatorPermitYr" runat="server" ControlToValidate="PermityearTxt" Type="Integer" MinimumValue="1900" MaximumValue="9999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="Filtereyear" runat="server" TargetControlID="PermityearTxt" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Permit Type" /></td><td><asp:DropDownList ID="ddlPermitCode" runat="server" onchange="HideExpiryDate(this.value)" /></td></tr>
<tr id="trExpirydate" runat="server"><td><asp:Label ID="Label1" runat="server" Text="Expiry From" /></td>
<td><asp:TextBox ID="txtExpiryFrom" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExpDateFltExt" runat="server" TargetControlID="txtExpiryFrom" FilterType="Custom, Numbers" ValidChars="/" />
<ajaxToolkit:CalendarExtender ID="ExpDatetxtExpiryFrom" runat="server" TargetControlID="txtExpiryFrom" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtExpiryFrom" /></td>
<td><asp:Label ID="Label7" runat="server" Text="Expiry To" /></td>
<td><asp:TextBox ID="txtExpiryTo" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtExpiryTo" FilterType="Custom, Numbers" ValidChars="/" />
<ajaxToolkit:CalendarExtender ID="ExpDatetxtExpiryTo" runat="server" TargetControlID="txtExpiryTo" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="txtExpiryTo" /></td></tr>
<tr><td id="lblApplicationNo" runat="server" visible="false"><asp:Label ID="Label2" runat="server" Text="Application No" /></td>
<td id="lblApplicationNoColon" runat="server" visible="false"></td>
<td id="txtApplicationNbrField" runat="server" visible="false"><asp:TextBox ID="txtApplicationNbr" runat="server" />
<asp:RangeValidator ID="RangeValApplicationNbr" runat="server" ControlToValidate="txtApplicationNbr" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtApplicationNbr_FilteredTextBoxExtender" runat="server" TargetControlID="txtApplicationNbr" FilterType="Numbers" /></td></tr>
<tr id="trAmendmentOption" runat="server" visible="false"><td><asp:Label ID="lblDateChange" runat="server" Text="Date Change" /> <asp:CheckBox ID="chkDateChange" runat="server" /></td>
<td><asp:Label ID="lblLoadDimensionChange" runat="server" Text="Load/Dimension Change" /> <asp:CheckBox ID="chkLoadDimensionChange" runat="server" /></td>
<td><asp:Label ID="lblRouteChange" runat="server" Text="Route Change" /> <asp:CheckBox ID="chkRouteChange" runat="server" /></td></tr>
</table>
<table id="ButtonTable" runat="server"><tr><td>
<asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
<asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
<asp:Button ID="QuitBtn" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" /></td></tr></table>
</asp:Panel>
<asp:Panel ID="pnlSearchGrid" runat="server">
<asp:GridView ID="SupplementGV" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="SupplementGV_Sorting" OnSelectedIndexChanged="SupplementGV_SelectedIndexChanged">
<Columns>
<asp:TemplateField HeaderText="Account No" SortExpression="ACCOUNT_NBR"><ItemTemplate><asp:Label ID="lblAccountNogd" runat="server" Text='<%# Eval("ACCOUNT_NBR") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Permit Year" SortExpression="PERMIT_CCYY"><ItemTemplate><asp:Label ID="lblPermitYeargd" runat="server" Text='<%# Eval("PERMIT_CCYY") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Permit Type" SortExpression="PERMIT_CD"><ItemTemplate><asp:Label ID="PermitCdLbl" runat="server" Text='<%# Eval("PERMIT_CD") %>' /> <%# Eval("PERMIT_NAME") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Permit No" SortExpression="PERMIT_NBR"><ItemTemplate><asp:Label ID="PermitNoLbl" runat="server" Text='<%# Eval("PERMIT_NBR") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Application No" SortExpression="APPLICATION_NBR"><ItemTemplate><asp:Label ID="ApplcationNbrLbl" runat="server" Text='<%# Eval("APPLICATION_NBR") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Legal Name" SortExpression="BUS_NAME"><ItemTemplate><%# Eval("BUS_NAME") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Effective Date" SortExpression="PERMIT_EFF_DT"><ItemTemplate><asp:Label ID="PermitEFFNoLbl" runat="server" Text='<%# Eval("PERMIT_EFF_DT", "{0:dd/MM/yyyy}") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Expiry Date" SortExpression="PERMIT_EXP_DT"><ItemTemplate><asp:Label ID="PermitEXPLbl" runat="server" Text='<%# Eval("PERMIT_EXP_DT", "{0:dd/MM/yyyy}") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Permit Status"><ItemTemplate><asp:Label ID="lblPermitStaus" runat="server" Text='<%# Eval("PERMIT_STATUS") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="SeqNbrGdvLbl" runat="server" Text='<%# Eval("SEQ_NBR") %>' /><asp:Label ID="SupNbrGdvLbl" runat="server" Text='<%# Eval("SUP_NBR") %>' /><asp:Label ID="lblpermitMm" runat="server" Text='<%# Eval("PERMIT_MM") %>' /></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowSelectButton="true" SelectText="Select" />
</Columns>
</asp:GridView>
<uc:GridPager ID="GridPager" runat="server" GridName="SupplementGV" OnNavigate="OnNavigate_Handler" />
</asp:Panel>
</asp:Content>
