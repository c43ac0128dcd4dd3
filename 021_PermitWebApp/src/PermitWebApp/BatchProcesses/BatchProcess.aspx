<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.BatchProcesses.BatchProcess" %>
<%-- The O/O batch console (the menu's function BatchProcess): a batch's reports and logs, and the batch process inquiry. --%>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="CustomValidator_ServerValidate" />
<asp:Label ID="lblHeader" runat="server" Text="Batch Process" /> <asp:Label ID="lblHeaderTitle" runat="server" />
<asp:Panel ID="MainPnl" runat="server">
<asp:UpdatePanel ID="BatchProcessUpdatePnl" runat="server"><ContentTemplate>
<asp:Panel ID="BatchProcessPnl" runat="server">
<table>
<tr><td><asp:Label ID="lblSelectBatch" runat="server" Text="Batch Process" /></td>
<td><asp:DropDownList ID="ddlBatchProcess" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBatchProcess_SelectedIndexChanged" /></td></tr>
<tr id="monthyear" runat="server"><td><span id="Span2" runat="server">*</span><asp:Label ID="lblMonth" runat="server" Text="Month" /></td>
<td><asp:TextBox ID="txtMonth" runat="server" /><ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtMonth" FilterType="Numbers" />
<asp:RangeValidator ID="RngtxtMonth" runat="server" ControlToValidate="txtMonth" Type="Integer" MinimumValue="1" MaximumValue="12" Display="None" />
<span id="Span4" runat="server">*</span><asp:Label ID="lblYear" runat="server" Text="Year" />
<asp:TextBox ID="txtYear" runat="server" /><ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="txtYear" FilterType="Numbers" />
<asp:RangeValidator ID="RngtxtYear" runat="server" ControlToValidate="txtYear" Type="Integer" MinimumValue="1900" MaximumValue="9999" Display="None" />
<asp:Label ID="lblAccountNo" runat="server" Text="Account No" />
<asp:TextBox ID="txtAccountNo" runat="server" /><ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender3" runat="server" TargetControlID="txtAccountNo" FilterType="Numbers" />
<asp:RangeValidator ID="RangeValAccountNbr" runat="server" ControlToValidate="txtAccountNo" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="None" /></td></tr>
<tr id="dateopertaion" runat="server"><td><span id="Span1" runat="server">*</span><asp:Label ID="lblRunDate" runat="server" Text="Run Date" /></td>
<td><asp:TextBox ID="txtRunDate" runat="server" /><ajaxToolkit:FilteredTextBoxExtender ID="ExpDateFltExt" runat="server" TargetControlID="txtRunDate" FilterType="Custom, Numbers" ValidChars="/" />
<ajaxToolkit:CalendarExtender ID="txtRunDate_CalendarExtender" runat="server" TargetControlID="txtRunDate" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="txtRunDate" />
<span id="Span3" runat="server">*</span><asp:Label ID="Label8" runat="server" Text="Operation Mode" /><asp:DropDownList ID="ddlOperationMode" runat="server" /></td></tr>
</table>
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
<asp:Panel ID="BtnPnl" runat="server">
<asp:Button ID="btnProceed" runat="server" Text="Proceed" />
<asp:Button ID="btnViewReports" runat="server" Text="View Reports" OnClick="ViewReportsBtn_Click" />
<asp:Button ID="btnViewLog" runat="server" Text="View Log" OnClick="btnViewLog_Click" />
<asp:Button ID="btnBatchEnquiry" runat="server" Text="Batch Enquiry" OnClick="btnBatchEnquiry_Click" CausesValidation="false" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
<asp:HiddenField ID="hfBtnClick" runat="server" />
</asp:Panel>
<asp:Panel ID="GridViewPnl" runat="server" Visible="false">
<asp:GridView ID="reportFilesGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnRowCommand="reportFilesGridView_RowCommand"
  OnPageIndexChanging="reportFilesGridView_PageIndexChanging" OnPageIndexChanged="reportFilesGridView_PageIndexChanged">
<Columns>
<asp:TemplateField><HeaderTemplate><asp:CheckBox ID="ChkHeader" runat="server" /></HeaderTemplate>
<ItemTemplate><asp:CheckBox ID="ChkDelete" runat="server" AutoPostBack="true" OnCheckedChanged="ChkDelete_CheckedChanged" /><asp:Label ID="lblPath" runat="server" Text='<%# Eval("FullName") %>' Visible="false" /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="File" DataField="Name" />
<asp:BoundField HeaderText="Created" DataField="CreationTime" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="ViewLnk" runat="server" CommandName="View" CausesValidation="false" Text="View"
  CommandArgument='<%# GenServiceLayer.Util.ServiceUtil.getCelticEncrypted(Eval("FullName").ToString()) %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Button ID="deleteRepBtn" runat="server" Text="Delete" OnClick="deleteRepBtn_Click" CausesValidation="false" />
</asp:Panel>
</asp:Panel>
</asp:Content>
