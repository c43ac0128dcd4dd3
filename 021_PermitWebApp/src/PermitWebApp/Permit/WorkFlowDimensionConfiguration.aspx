<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="WebApp.Permit.WorkFlowDimensionConfiguration" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" OnServerValidate="CustomValidator1_ServerValidate" />
<asp:Panel ID="HeaderPnl" runat="server">
<asp:Label ID="ModuleLbl" runat="server" Text="Administration" />
<asp:Label ID="lblWorkFlowDimension" runat="server" Text="Workflow Dimension Configuration" />
</asp:Panel>
<asp:Panel ID="MainPnl" runat="server">
<ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
<ajaxToolkit:TabPanel ID="QueueAssignmentsTabPnl" runat="server" HeaderText="Queue Assignments">
<asp:Label ID="lblQueueAssignments" runat="server" Text="Queue Assignments" />
<table>
<tr><td><asp:Label ID="lblQueueType" runat="server" Text="Queue Type" /></td>
<td><asp:DropDownList ID="ddlQueueType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlQueueType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblWorkGrp" runat="server" Text="Default Work Group" /></td>
<td><asp:DropDownList ID="ddlWorkGrp" runat="server" OnSelectedIndexChanged="ddlWorkGrp_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblQueHoldDays" runat="server" Text="Queue Hold Days" /></td>
<td><asp:TextBox ID="txtQueueHoldDays" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ftetxtQueueHoldDays" runat="server" TargetControlID="txtQueueHoldDays" FilterType="Numbers" /></td></tr>
</table>
<asp:Panel ID="pnl1" runat="server">
<asp:Label ID="lblWorkGroupsWhomQueueCanBeAssigned" runat="server" Text="Work Groups the Queue Can Be Assigned To" />
<table>
<tr><td><asp:Label ID="lblUnassigned" runat="server" Text="Unassigned" /></td><td></td><td><asp:Label ID="lblAssigned" runat="server" Text="Assigned" /></td></tr>
<tr><td><asp:ListBox ID="lstUnassigned" runat="server" SelectionMode="Multiple" /></td>
<td><asp:Button ID="btnAddtoRight" runat="server" Text="&gt;" OnClick="btnAddtoRight_OnClick" CausesValidation="false" />
<asp:Button ID="btnAddtoLeft" runat="server" Text="&lt;" OnClick="btnAddtoLeft_OnClick" CausesValidation="false" /></td>
<td><asp:ListBox ID="lstAssigned" runat="server" SelectionMode="Multiple" /></td></tr>
</table>
</asp:Panel>
</ajaxToolkit:TabPanel>
<ajaxToolkit:TabPanel ID="WorkGroupTabPnl" runat="server" HeaderText="Work Group">
<table>
<tr><td><asp:Label ID="lblWGworkgroup" runat="server" Text="Work Group" /></td>
<td><asp:DropDownList ID="ddlWGwrkgrp" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlWGwrkgrp_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblCanApproveReject" runat="server" Text="Can Approve/Reject" /></td>
<td><asp:CheckBox ID="chkWGtCanApproveReject" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblEmail" runat="server" Text="Email" /></td>
<td><asp:TextBox ID="txtEmail" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" Display="None"
  ErrorMessage="Email is not valid." ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /></td></tr>
<tr><td><asp:Label ID="lblCanViewAllRecordsInQueue" runat="server" Text="Can See All Tasks From Any Queue" /></td>
<td><asp:CheckBox ID="chkWGViewAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkWGViewAll_CheckedChanged" /></td></tr>
<tr><td><asp:Label ID="lblCanOnlySeeTasks" runat="server" Text="Can Only See Tasks Assigned To Work Group" /></td>
<td><asp:CheckBox ID="chkCanOnlySeeTasks" runat="server" AutoPostBack="true" OnCheckedChanged="chkCanOnlySeeTasks_CheckedChanged" /></td></tr>
<tr><td><asp:Label ID="lblCanonlySeeTasksWhichAreAssignedThem" runat="server" Text="Can Only See Tasks Assigned To Them" /></td>
<td><asp:CheckBox ID="chkCanOnlySeeTasksWhichAreAssignedThem" runat="server" AutoPostBack="true" OnCheckedChanged="chkCanOnlySeeTasksWhichAreAssignedThem_CheckedChanged" /></td></tr>
</table>
<asp:Panel ID="pnl2" runat="server">
<asp:Label ID="lblIxterex" runat="server" Text="Work Groups Tasks Can Be Assigned To" />
<table>
<tr><td><asp:Label ID="lblWGUnassigned" runat="server" Text="Unassigned" /></td><td></td><td><asp:Label ID="lblWGAssigned" runat="server" Text="Assigned" /></td></tr>
<tr><td><asp:ListBox ID="lstWGUnassigned" runat="server" SelectionMode="Multiple" /></td>
<td><asp:Button ID="btnWGAddRight" runat="server" Text="&gt;" OnClick="btnWGAddRight_OnClick" CausesValidation="false" />
<asp:Button ID="btnWGAddLeft" runat="server" Text="&lt;" OnClick="btnWGAddLeft_OnClick" CausesValidation="false" /></td>
<td><asp:ListBox ID="lstWGAssigned" runat="server" SelectionMode="Multiple" /></td></tr>
</table>
</asp:Panel>
</ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" OnClick="btnHelp_Click" CausesValidation="false" />
</asp:Panel>
</asp:Content>
