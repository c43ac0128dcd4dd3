<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.BatchProcesses.BatchProcessInquiry" %>
<%@ Register TagPrefix="uc" TagName="GridPager" Src="~/UserControl/GridPager.ascx" %>
<%-- The batch process inquiry (the batch console's Batch Enquiry opens it in a window): the O/O batch runs and one run's steps. --%>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:Panel ID="MainPnl" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Label ID="BatchProcessLbl" runat="server" Text="Batch Process" /> <asp:Label ID="BatchProcessInquiryLbl" runat="server" Text="Inquiry" />
<asp:Panel ID="SearchPnl" runat="server">
<table>
<tr><td><asp:Label ID="appTypeLbl" runat="server" Text="Application Type" /></td><td><asp:DropDownList ID="appTypeDdl" runat="server" /></td></tr>
<tr><td><asp:Label ID="BatchCodeLbl" runat="server" Text="Batch Process" /></td><td><asp:DropDownList ID="BatchCodeDdl" runat="server" /></td></tr>
<tr><td><asp:Label ID="BatchProcessStatusLbl" runat="server" Text="Status" /></td><td><asp:DropDownList ID="BatchProcessStatusDdl" runat="server" /></td></tr>
<tr><td><asp:Label ID="FromDtLbl" runat="server" Text="From Date" /></td><td><asp:TextBox ID="FromDtTxt" runat="server" /><asp:ImageButton ID="ImageButton1" runat="server" CausesValidation="false" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="FromDtTxt" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="FromDtTxt" />
<ajaxToolkit:FilteredTextBoxExtender ID="FromDateFlt" runat="server" TargetControlID="FromDtTxt" FilterType="Custom, Numbers" ValidChars="/" /></td></tr>
<tr><td><asp:Label ID="ToDtLbl" runat="server" Text="To Date" /></td><td><asp:TextBox ID="ToDtTxt" runat="server" /><asp:ImageButton ID="ImageButton2" runat="server" CausesValidation="false" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="ToDtTxt" />
<ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="ToDtTxt" />
<ajaxToolkit:FilteredTextBoxExtender ID="ToDtFlt" runat="server" TargetControlID="ToDtTxt" FilterType="Custom, Numbers" ValidChars="/" /></td></tr>
<tr><td><asp:Label ID="IpLbl" runat="server" Text="IP Address" /></td><td><asp:TextBox ID="IpTxt" runat="server" /></td></tr>
<tr><td><asp:Label ID="UserIdLbl" runat="server" Text="User ID" /></td><td><asp:TextBox ID="UserIdTxt" runat="server" /></td></tr>
</table>
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" OnServerValidate="CustomValidator1_ServerValidate" />
<asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
<asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
</asp:Panel>
<asp:Panel ID="gridViewPnl" runat="server" Visible="false">
<asp:GridView ID="batchProcessGrid" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="batchProcessGrid_Sorting"
  OnRowDataBound="batchProcessGrid_RowDataBound" OnRowCommand="batchProcessGrid_RowCommand">
<Columns>
<asp:BoundField HeaderText="Batch ID" DataField="BATCH_ID" SortExpression="BATCH_ID" />
<asp:BoundField HeaderText="Batch Code" DataField="BATCH_CD" SortExpression="BATCH_CD" />
<asp:BoundField HeaderText="IP Address" DataField="IP_ADDR" SortExpression="IP_ADDR" />
<asp:BoundField HeaderText="Status" DataField="STATUS" SortExpression="STATUS" />
<asp:BoundField HeaderText="Start" DataField="START_TS" SortExpression="START_TS" />
<asp:BoundField HeaderText="End" DataField="END_TS" SortExpression="END_TS" />
<asp:BoundField HeaderText="User ID" DataField="CREATE_USERID" SortExpression="CREATE_USERID" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="ViewLnk" runat="server" CommandName="View" CommandArgument='<%# Eval("BATCH_ID") %>' CausesValidation="false" Text="View" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<uc:GridPager ID="batchProcessGVPager" runat="server" GridName="batchProcessGrid" OnNavigate="OnNavigate_Handler" />
</asp:Panel>
</asp:Panel>
<asp:Panel ID="ViewPnl" runat="server" Visible="false">
<asp:Panel ID="batchProcessHeadingPnl" runat="server"><asp:Label ID="Label4" runat="server" Text="Batch Process" /> <asp:Label ID="Label2" runat="server" Text="View" /></asp:Panel>
<table>
<tr><td><asp:Label ID="BatchIdLbl" runat="server" Text="Batch ID" /></td><td><asp:Label ID="BatchIdTxt" runat="server" /></td></tr>
<tr><td><asp:Label ID="ConBatchCodeLbl" runat="server" Text="Batch Code" /></td><td><asp:Label ID="BatchCodeTxt" runat="server" /></td></tr>
<tr><td><asp:Label ID="StatusLbl" runat="server" Text="Status" /></td><td><asp:Label ID="StatusTxt" runat="server" /></td></tr>
<tr><td><asp:Label ID="StartTsLbl" runat="server" Text="Start" /></td><td><asp:Label ID="StartTsTxt" runat="server" /></td></tr>
<tr><td><asp:Label ID="EndTsLbl" runat="server" Text="End" /></td><td><asp:Label ID="EndTsTxt" runat="server" /></td></tr>
<tr><td><asp:Label ID="IPAddressLbl" runat="server" Text="IP Address" /></td><td><asp:Label ID="IPAddressTxt" runat="server" /></td></tr>
<tr><td><asp:Label ID="CreateUsrIdLbl" runat="server" Text="Created By" /></td><td><asp:Label ID="CreateUsrIdTxt" runat="server" /></td></tr>
<tr><td><asp:Label ID="LastUpdUserIdLbl" runat="server" Text="Last Updated By" /></td><td><asp:Label ID="LastUpdUserIdTxt" runat="server" /></td></tr>
<tr><td><asp:Label ID="LastUpdTSLbl" runat="server" Text="Last Updated" /></td><td><asp:Label ID="LastUpdTSTxt" runat="server" /></td></tr>
</table>
<asp:GridView ID="batchProcessDetailsGridView" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField HeaderText="Activity" DataField="Activity" />
<asp:BoundField HeaderText="Time" DataField="ActivityTs" />
</Columns>
</asp:GridView>
<asp:Button ID="CBackBtn" runat="server" Text="Back" OnClick="CBackBtn_Click" CausesValidation="false" />
<asp:Button ID="CQuitBtn" runat="server" Text="Quit" CausesValidation="false" />
</asp:Panel>
</asp:Content>
