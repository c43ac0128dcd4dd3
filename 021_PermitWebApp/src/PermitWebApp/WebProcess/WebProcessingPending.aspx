<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.WebProcess.WebProcessingPending" %>
<%@ Register TagPrefix="uc" TagName="GridPager" Src="~/UserControl/GridPager.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Panel ID="pnlMain" runat="server">
<table>
<tr><td><asp:Label ID="lblAccountno" runat="server" Text="Account No" /></td>
<td><asp:TextBox ID="txtAccountNbr" runat="server" />
<asp:RangeValidator ID="RangeValAccountNbr" runat="server" ControlToValidate="txtAccountNbr" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" /></td></tr>
<tr><td><asp:Label ID="lblPermitType" runat="server" Text="Permit Type" /></td><td><asp:DropDownList ID="ddlPermiType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblWebProcessingStatus" runat="server" Text="Status" /></td><td><asp:DropDownList ID="ddlWebProcessStatus" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblFromDate" runat="server" Text="From Date" /></td><td><asp:TextBox ID="txtFromDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblTodate" runat="server" Text="To Date" /></td><td><asp:TextBox ID="txtToDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblServiceLocation" runat="server" Text="Service Location" /></td><td><asp:DropDownList ID="ddlServiceLocation" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPriority" runat="server" Text="Priority" /></td><td><asp:DropDownList ID="ddlPriority" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAppNbr" runat="server" Text="Application No" /></td><td><asp:TextBox ID="txtAppNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblInsert" runat="server" Text="Insert" /></td><td><asp:CheckBox ID="chkInsert" runat="server" /></td></tr>
<tr><td><asp:Label ID="RepSerProLbl" runat="server" Text="Reporting Service Provider" /></td><td><asp:DropDownList ID="ddlReportingSrvsProvider" runat="server" /></td></tr>
</table>
<asp:CustomValidator ID="CustValWebProPen" runat="server" Display="None" OnServerValidate="CustValWebProPen_ServerValidate" />
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
</asp:Panel>
<asp:Panel ID="pnlGrid" runat="server">
<asp:GridView ID="gvWebProPen" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnRowDataBound="gvWebProPen_RowDataBound"
  OnSorting="gvWebProPen_Sorting" OnRowCommand="gvWebProPen_RowCommand">
<Columns>
<asp:TemplateField HeaderText="Account No" SortExpression="ACCOUNT_NBR"><ItemTemplate><asp:LinkButton ID="lnkBtnACCOUNT" runat="server" Text='<%# Eval("ACCOUNT_NBR") %>' OnClick="lnkBtnACCOUNT_Click" CausesValidation="false"
  CommandArgument='<%# Eval("ACCOUNT_NBR") + "#" + Eval("PERMIT_CD") + "#" + Eval("APPLICATION_NBR") + "#" + Eval("PERMIT_CCYY") + "#" + Eval("PERMIT_MM") + "#" + Eval("SEQ_NBR") + "#" + Eval("SUP_NBR") + "#" + Eval("SUP_STAT_IND") + "#" + Eval("STATUS_IND") + "#" + Eval("PRIORITY_IND") + "#" + Eval("SRVC_LOCATION") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Permit Type" SortExpression="PERMIT_CD"><ItemTemplate><asp:Label ID="lblPermitType" runat="server" Text='<%# Eval("PERMIT_CD") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Application No" SortExpression="APPLICATION_NBR"><ItemTemplate><%# Eval("APPLICATION_NBR") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Priority" SortExpression="PRIORITY_IND"><ItemTemplate><asp:Label ID="lblPriority" runat="server" Text='<%# Eval("PRIORITY_IND") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Transaction Type" SortExpression="SUP_TYPE_IND"><ItemTemplate><asp:Label ID="lblTransactionType" runat="server" Text='<%# Eval("SUP_TYPE_IND") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Transaction No" SortExpression="SUP_NBR"><ItemTemplate><%# Eval("SUP_NBR") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Application Status" SortExpression="PERMIT_APP_STATUS"><ItemTemplate><asp:Label ID="lblAppStatus" runat="server" Text='<%# Eval("PERMIT_APP_STATUS") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Status" SortExpression="STATUS_IND"><ItemTemplate><%# Eval("STATUS_IND") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Web User" SortExpression="WEB_USERID"><ItemTemplate><%# Eval("WEB_USERID") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Submitted" SortExpression="SUBMITTED_DT"><ItemTemplate><asp:Label ID="lblSubmitDate" runat="server" Text='<%# Eval("SUBMITTED_DT") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Image" SortExpression="IMAGEFILE"><ItemTemplate><asp:LinkButton ID="lnkBtnImage" runat="server" OnClick="lnkBtnImage_Click" CausesValidation="false" CommandArgument='<%# Eval("IMAGEFILE") %>'><asp:Label ID="btnImage" runat="server" Text='<%# Eval("IMAGEFILE") %>' /></asp:LinkButton></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkBtnWIP" runat="server" Text='<%# Eval("SUP_STAT_IND") %>' OnClick="lnkBtnWIP_Click" CausesValidation="false"
  CommandArgument='<%# Eval("ACCOUNT_NBR") + "#" + Eval("PERMIT_CD") + "#" + Eval("APPLICATION_NBR") + "#" + Eval("PERMIT_CCYY") + "#" + Eval("PERMIT_MM") + "#" + Eval("SEQ_NBR") + "#" + Eval("SUP_NBR") + "#" + Eval("SUP_STAT_IND") + "#" + Eval("STATUS_IND") + "#" + Eval("PRIORITY_IND") + "#" + Eval("SRVC_LOCATION") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<uc:GridPager ID="GridPager1" runat="server" GridName="gvWebProPen" OnNavigate="OnNavigate_Handler" />
</asp:Panel>
</asp:Content>
