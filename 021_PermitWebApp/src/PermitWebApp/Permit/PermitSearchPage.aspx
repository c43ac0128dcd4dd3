<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="WebApp.Permit.PermitSearchPage" %>
<%@ Register TagPrefix="uc" TagName="GridPager" Src="~/UserControl/GridPager.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:CustomValidator ID="ValidateAll" runat="server" OnServerValidate="ValidateAll_ServerValidate" Display="None" />
<asp:Panel ID="PermitSearchPnl" runat="server">
<asp:Label ID="NewPermitLbl" runat="server" />
<asp:Label ID="SearchPermitLbl" runat="server" />
<table>
<tr><td><asp:Label ID="lblAccNo" runat="server" Text="Account No" /></td>
<td><asp:TextBox ID="txtAccNo" runat="server" />
<asp:RangeValidator ID="RangeValUOOAccountNumber" runat="server" ControlToValidate="txtAccNo" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" />
<ajaxToolkit:FilteredTextBoxExtender ID="fteAccNo" runat="server" TargetControlID="txtAccNo" FilterType="Numbers" /></td></tr>
<tr><td><asp:Label ID="lblLegalName" runat="server" Text="Legal Name" /></td>
<td><asp:TextBox ID="txtLegalName" runat="server" /></td></tr>
<tr><td id="tdPermitNoLbl" runat="server"><asp:Label ID="lblPermitNo" runat="server" Text="Permit No" /></td>
<td id="tdPermitNoSep" runat="server"></td>
<td id="tdPermitNoTxt" runat="server"><asp:TextBox ID="txtPermitNo" runat="server" /></td></tr>
</table>
<table><tr><td><asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" /></td>
<td id="tdCpyFrm" runat="server"><asp:Button ID="btnCopyFrom" runat="server" Text="Copy From" OnClick="btnCopyFrom_Click" /></td>
<td><asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" /></td>
<td><asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" /></td>
<td id="tdHelp" runat="server"><asp:Button ID="btnHelp" runat="server" Text="Help" OnClick="btnHelp_Click" CausesValidation="false" /></td></tr></table>
</asp:Panel>
<asp:GridView ID="grvPermitDetails" runat="server" AutoGenerateColumns="false" AllowSorting="true"
  OnSelectedIndexChanged="grvPermitDetails_SelectedIndexChanged" OnPageIndexChanged="grvPermitDetails_PageIndexChanged"
  OnPageIndexChanging="grvPermitDetails_PageIndexChanging" OnSorting="grvPermitDetails_Sorting">
<Columns>
<asp:TemplateField HeaderText="Account No" SortExpression="CAN"><ItemTemplate><asp:LinkButton runat="server" CommandName="Select" CausesValidation="false"><asp:Label ID="lblAccNo" runat="server" Text='<%# Eval("can") %>' /></asp:LinkButton></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Legal Name" SortExpression="BUS_NAME"><ItemTemplate><%# Eval("bussClient.BussName") %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<uc:GridPager ID="GridPager1" runat="server" GridName="grvPermitDetails" OnNavigate="OnNavigate_grvPermitDetails" />
<asp:GridView ID="grvPermitDetailsCF" runat="server" AutoGenerateColumns="false" AllowSorting="true"
  OnSelectedIndexChanged="grvPermitDetailsCF_SelectedIndexChanged" OnPageIndexChanging="grvPermitDetailsCF_PageIndexChanging" OnSorting="grvPermitDetailsCF_sorting">
<Columns>
<asp:TemplateField HeaderText="Account No" SortExpression="ACCOUNT_NBR"><ItemTemplate><asp:LinkButton runat="server" CommandName="Select" CausesValidation="false"><asp:Label ID="lblAccNo" runat="server" Text='<%# Eval("ACCOUNT_NBR") %>' /></asp:LinkButton>
<asp:HiddenField ID="hfCurYear" runat="server" Value='<%# Eval("PERMIT_CCYY") %>' /><asp:HiddenField ID="hfSeqNbr" runat="server" Value='<%# Eval("SEQ_NBR") %>' />
<asp:HiddenField ID="hdfSupNbr" runat="server" Value='<%# Eval("SUP_NBR") %>' /><asp:HiddenField ID="hdfPermitMm" runat="server" Value='<%# Eval("PERMIT_MM") %>' />
<asp:HiddenField ID="hdfPermitCd" runat="server" Value='<%# Eval("PERMIT_CD") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="Legal Name" DataField="BUS_NAME" SortExpression="BUS_NAME" />
<asp:BoundField HeaderText="Permit No" DataField="PERMIT_NBR" SortExpression="PERMIT_NBR" />
<asp:BoundField HeaderText="Expiry" DataField="PERMIT_EXP_DT" SortExpression="PERMIT_EXP_DT" />
</Columns>
</asp:GridView>
<uc:GridPager ID="GridPager2" runat="server" GridName="grvPermitDetailsCF" OnNavigate="OnNavigate_grvPermitDetailsCF" />
</asp:Content>
