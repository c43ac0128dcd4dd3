<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.WebProcess.WebProcessingSubmit" %>
<%@ Register TagPrefix="uc" TagName="GridPager" Src="~/UserControl/GridPager.ascx" %>
<%@ Register TagPrefix="uc" TagName="CommentView" Src="~/UserControl/CommentView.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary" runat="server" />
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="CustomValidator_ServerValidate" />
<table>
<tr><td><asp:Label ID="lblAccountNo" runat="server" Text="Account No" /></td>
<td><asp:TextBox ID="TxtAccountNo" runat="server" />
<asp:RangeValidator ID="RangeValidatorCan" runat="server" ControlToValidate="TxtAccountNo" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" /></td></tr>
<tr><td><asp:Label ID="lblAppNbr" runat="server" Text="Application No" /></td><td><asp:TextBox ID="txtAppNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitYear" runat="server" Text="Permit Year" /></td>
<td><asp:TextBox ID="TxtPermityear" runat="server" />
<asp:RangeValidator ID="RangeValidatorPermitYr" runat="server" ControlToValidate="TxtPermityear" Type="Integer" MinimumValue="1900" MaximumValue="9999" Display="None" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Permit Type" /></td><td><asp:DropDownList ID="ddlPermitCode" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblTransactionNo" runat="server" Text="Transaction No" /><asp:Label ID="lblTranNoCol" runat="server" Text=":" /></td><td><asp:TextBox ID="txtTransactionNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblOfficeID" runat="server" Text="Service Location" /><asp:Label ID="lblSrvcLocCol" runat="server" Text=":" /></td><td><asp:DropDownList ID="ddlOfficeID" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPriority" runat="server" Text="Priority" /><asp:Label ID="lblPriorityCol" runat="server" Text=":" /></td><td><asp:DropDownList ID="ddlPriority" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblStatus" runat="server" Text="Status" /><asp:Label ID="lblStatusCol" runat="server" Text=":" /></td><td><asp:DropDownList ID="ddlWPStatus" runat="server" /></td></tr>
<tr id="trFileUpload" runat="server"><td><asp:Label ID="Enterfilelbl" runat="server" Text="File" /></td>
<td><asp:FileUpload ID="FileUploadjpg" runat="server" /><asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" CausesValidation="false" /></td></tr>
</table>
<asp:GridView ID="gvDocuments" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvDocuments_SelectedIndexChanged">
<Columns>
<asp:TemplateField HeaderText="File"><ItemTemplate><asp:Label ID="lblFile" runat="server" Text='<%# Container.DataItem %>' /></ItemTemplate></asp:TemplateField>
<asp:CommandField ShowSelectButton="true" SelectText="Delete" />
</Columns>
</asp:GridView>
<asp:GridView ID="gvReqDocuments" runat="server" AutoGenerateColumns="false">
<Columns><asp:BoundField HeaderText="Required Documents" DataField="DocDesc" /></Columns>
</asp:GridView>
<uc:CommentView ID="CommentView1" runat="server" />
<asp:HiddenField ID="hdfWarning" runat="server" />
<asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
<asp:Button ID="btnViewList" runat="server" Text="View List" OnClick="btnViewList_Click" CausesValidation="false" />
<asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
<asp:Button ID="QuitBtn" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" Visible="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
<asp:Image ID="btnToolTipHelpClose" runat="server" Visible="false" />
<asp:Panel ID="viewListPnl" runat="server" Visible="false">
<asp:GridView ID="gvWebSubmit" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gvWebSubmit_Sorting">
<Columns>
<asp:TemplateField HeaderText="Account No" SortExpression="ACCOUNT_NBR"><ItemTemplate><asp:LinkButton ID="lblAccountNbr" runat="server" Text='<%# Eval("ACCOUNT_NBR") %>' OnClick="lblAccountNbr_Click" CausesValidation="false"
  CommandArgument='<%# Eval("ACCOUNT_NBR") + "#" + Eval("PERMIT_CD") + "#" + Eval("APPLICATION_NBR") + "#" + Eval("PERMIT_CCYY") + "#" + Eval("PERMIT_MM") + "#" + Eval("SEQ_NBR") + "#" + Eval("SUP_NBR") + "#" + Eval("SUP_STAT_IND") + "#" + Eval("STATUS_IND") + "#" + Eval("PRIORITY_IND") + "#" + Eval("SRVC_LOCATION") + "#" + Eval("PERMIT_CD") + "#" + Eval("SUP_TYPE_IND") + "#" + Eval("PERMIT_SEQ_NBR") + "#" + Eval("IMAGEFILE") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Permit Type" SortExpression="PERMIT_CD"><ItemTemplate><%# Eval("PERMIT_CD") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Application No" SortExpression="APPLICATION_NBR"><ItemTemplate><%# Eval("APPLICATION_NBR") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Permit Year" SortExpression="PERMIT_CCYY"><ItemTemplate><%# Eval("PERMIT_CCYY") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Transaction No" SortExpression="SUP_NBR"><ItemTemplate><%# Eval("SUP_NBR") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Submitted" SortExpression="SUBMITTED_DT"><ItemTemplate><%# Eval("SUBMITTED_DT") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Status" SortExpression="STATUS_IND"><ItemTemplate><%# Eval("STATUS_IND") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Priority" SortExpression="PRIORITY_IND"><ItemTemplate><%# Eval("PRIORITY_IND") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Service Location" SortExpression="SRVC_LOCATION"><ItemTemplate><%# Eval("SRVC_LOCATION") %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<uc:GridPager ID="GridPager1" runat="server" GridName="gvWebSubmit" OnNavigate="OnNavigate_Handler" />
</asp:Panel>
</asp:Content>
