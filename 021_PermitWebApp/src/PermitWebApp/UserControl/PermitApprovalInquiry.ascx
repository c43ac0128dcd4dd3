<%@ Control Language="C#" Inherits="WebApp.UserControl.PermitApprovalInquiry" %>
<%@ Register TagPrefix="uc" TagName="CommentView" Src="~/UserControl/CommentView.ascx" %>
<asp:Panel ID="pnlHdrWIP" runat="server"><asp:Label ID="hdrWIP" runat="server" Text="WIP" /> <asp:Label ID="hdrPermitApproval" runat="server" Text="Permit Approval" /></asp:Panel>
<asp:CustomValidator ID="AdditionalApproverCustVal" runat="server" OnServerValidate="AdditionalApproverCustVal_ServerValidate" ValidationGroup="g1" Display="None" />
<asp:Panel ID="pnlAcountDtlConfirmGroup" runat="server">
<asp:Panel ID="pnlAcountDtlConfirmhdr" runat="server"><asp:Label ID="lblLeftHdrConfm" runat="server" Text="Account Details" /></asp:Panel>
<asp:Panel ID="pnlAcountDtlConfirm" runat="server">
<table>
<tr><td><asp:Label ID="Label4" runat="server" Text="Account No" /></td><td><asp:Label ID="lblAccNoConfm" runat="server" /></td><td><asp:Label ID="Label5" runat="server" Text="Legal Name" /></td><td><asp:Label ID="lblLegalNameConfm" runat="server" /></td><td><asp:Label ID="Label1" runat="server" Text="Application No" /></td><td><asp:Label ID="lblConApplicationNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="CVOR" /></td><td><asp:Label ID="lblCvorConfm" runat="server" /></td><td><asp:Label ID="Label7" runat="server" Text="NSC Number" /></td><td><asp:Label ID="lblNcsNoConfm" runat="server" /></td><td><asp:Label ID="Label8" runat="server" Text="Exemption Code" /></td><td><asp:Label ID="lblExcemptionCdConrm" runat="server" /></td></tr>
</table>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="ViewDealerPnl" runat="server">
<asp:Panel ID="Panel16" runat="server"><asp:Label ID="lblApplDetails" runat="server" Text="Application Details" /></asp:Panel>
<table>
<tr><td><asp:Label ID="lblPermitType" runat="server" Text="Permit Type" /></td><td><asp:Label ID="CnfPermitType" runat="server" /></td><td><asp:Label ID="lblApplNo" runat="server" Text="Application No" /></td><td><asp:Label ID="CnfApplicationNo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitStatus" runat="server" Text="Permit Status" /></td><td><asp:Label ID="CnfPermitStatus" runat="server" /><asp:HiddenField ID="hdfPermitStstusDesc" runat="server" /></td><td><asp:Label ID="lblPermitStatusDate" runat="server" Text="Status Date" /></td><td><asp:Label ID="CnfPermitStatusDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPermitEffDt" runat="server" Text="Effective Date" /></td><td><asp:Label ID="CnfPermitEffDt" runat="server" /></td><td><asp:Label ID="lblPermitExpDt" runat="server" Text="Expiry Date" /></td><td><asp:Label ID="CnfPermitExpDt" runat="server" /></td></tr>
</table>
<table>
<tr id="trSingleSecondDate" runat="server"><td>Effective Date 2</td><td><asp:Label ID="lblPermitEffDate2" runat="server" /></td><td>Expiry Date 2</td><td><asp:Label ID="lblPermitExpDt2" runat="server" /></td></tr>
<tr id="trSingleThirdDate" runat="server"><td><asp:Label ID="Label2" runat="server" Text="Effective Date 3" /></td><td><asp:Label ID="lblPermitEffDate3" runat="server" /></td><td><asp:Label ID="Label9" runat="server" Text="Expiry Date 3" /></td><td><asp:Label ID="lblPermitExpDt3" runat="server" /></td></tr>
</table>
<table>
<tr><td><asp:Label ID="lblLastUpdTs" runat="server" Text="Last Updated" /></td><td><asp:Label ID="CnfLastUpdTs" runat="server" /></td><td><asp:Label ID="lblLastUpdUserId" runat="server" Text="Last Updated By" /></td><td><asp:Label ID="CnfLastUpdUserId" runat="server" /></td><td><asp:Label ID="lblIdenticalPermitCount" runat="server" Text="Identical Permits" /></td><td><asp:Label ID="CnfIdenticalPermitCount" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="permitStatuspnl" runat="server"><asp:Label ID="lblPermitQDetails" runat="server" Text="Primary Queue Details" /></asp:Panel>
<asp:Panel ID="permitQueuePnl" runat="server">
<table>
<tr><td><asp:Label ID="lblQueueName" runat="server" Text="Queue" /></td><td><asp:Label ID="qTypeLbl" runat="server" /></td><td><asp:Label ID="Label10" runat="server" Text="Submitted By" /></td><td><asp:Label ID="qAgentLbl" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAssignedtoGrp" runat="server" Text="Assigned To Group" /></td><td><asp:DropDownList ID="ddlAssignedtoGrp" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAssignedtoGrp_SelectedChanged" /></td><td><asp:Label ID="lblAssignedtoUser" runat="server" Text="Assigned To User" /></td><td><asp:DropDownList ID="ddlAssignedtoUser" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblServiceLocation0" runat="server" Text="Service Location" /></td><td><asp:DropDownList ID="ddlDefaultServiceLocation" runat="server" /></td><td><asp:Label ID="lblAppStatus" runat="server" Text="Application Status" /></td><td><asp:DropDownList ID="ddlApplStatus" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPriority" runat="server" Text="Priority" /></td><td><asp:DropDownList ID="ddlPriority" runat="server" /></td><td><asp:Label ID="Label35" runat="server" Text="Notification Type" /></td><td><asp:Label ID="notificationTypeLbl" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblEmail" runat="server" Text="Email" /></td><td><asp:TextBox ID="emailIdTxt" runat="server" /></td><td colspan="2"><asp:LinkButton ID="BAnalysisBtn" runat="server" OnClick="BAnalysisBtn_Click" Text="Bridge Analysis" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="Panel1" runat="server"><asp:Label ID="lblAdditionalApprovers" runat="server" Text="Additional Approvers" /></asp:Panel>
<asp:Panel ID="pnlAssignment" runat="server">
<table>
<tr><td><asp:Label ID="lblAddAssgndtoGrp" runat="server" Text="Assigned To Group" /></td><td><asp:DropDownList ID="ddlAddAssignedtoGrp" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAddAssignedtoGrp_SelectedChanged" /></td><td><asp:Label ID="lblAddAssgndtoUser" runat="server" Text="Assigned To User" /></td><td><asp:DropDownList ID="ddlAddAssignedtoUser" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAddAssignedtoUser_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblServiceLocation" runat="server" Text="Service Location" /></td><td><asp:DropDownList ID="ddlServiceLocation" runat="server" /><asp:HiddenField ID="hdfAssignId" runat="server" /></td><td><asp:Label ID="lblStatus" runat="server" Text="Status" /></td><td><asp:DropDownList ID="ddlStatus" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblLastUpdDate" runat="server" Text="Last Updated" /></td><td><asp:Label ID="CnfLastUpdDate" runat="server" /></td><td><asp:Label ID="lblAddLastUpdUserid" runat="server" Text="Last Updated By" /></td><td><asp:Label ID="CnfAddLastUpdUserId" runat="server" /></td></tr>
</table>
<asp:Button ID="btnAdd" runat="server" OnClick="btnAdd_Click" Text="Add" />
<asp:Button ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" Text="Update" />
<asp:Button ID="btnDelete" runat="server" OnClick="btnDelete_Click" Text="Delete" />
<asp:Button ID="btnClear" runat="server" OnClick="btnClear_Click" Text="Clear" />
</asp:Panel>
<asp:GridView ID="grdSecApprover" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="grdSecApprover_SelectedIndexChanged" OnRowDataBound="grdSecApprover_RowDataBound">
<Columns>
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="selectLbtn" runat="server" CommandName="Select" CausesValidation="false" Text="Select" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="No"><ItemTemplate><asp:Label ID="lblrowIndex" runat="server" Text='<%# Convert.ToInt32(Eval("Row")) + 1 %>' /><asp:Label ID="lblqueueId" runat="server" Text='<%# Eval("QUEUE_ID") %>' /><asp:Label ID="lblAssignId" runat="server" Text='<%# Eval("ASSIGN_ID") %>' /><asp:HiddenField ID="hdfAdd" runat="server" Value='<%# Eval("ChkAdd") %>' /><asp:HiddenField ID="hdfUpdate" runat="server" Value='<%# Eval("ChkUpdate") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Assigned To Group"><ItemTemplate><asp:Label ID="lblAssigntoGrp" runat="server" Text='<%# Eval("ASSIGN_TO_GROUP") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Assigned To User"><ItemTemplate><asp:Label ID="lblAssigntoUser" runat="server" Text='<%# Eval("ASSIGN_TO_USER") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Service Location"><ItemTemplate><asp:Label ID="lblLocId" runat="server" Text='<%# Eval("LOC_ID") %>' /><asp:Label ID="lblLocName" runat="server" Text='<%# Eval("LOC_ID") + "-" + Eval("LOC_NAME") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Status"><ItemTemplate><asp:Label ID="lblstatuscd" runat="server" Text='<%# Eval("STATUS") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Last Updated"><ItemTemplate><asp:Label ID="lblLastUpdDate" runat="server" Text='<%# Eval("LAST_UPD_TS") %>' /><asp:Label ID="lblLastupdUsrId" runat="server" Text='<%# Eval("LAST_UPD_USERID") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="chkDelAdditionalApprovers" runat="server" Checked='<%# (bool)Eval("ChkDelete") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:GridView ID="grdDelSecApprover" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="selectLbtn" runat="server" CommandName="Select" CausesValidation="false" Text="Select" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="No"><ItemTemplate><asp:Label ID="lblrowIndex" runat="server" Text='<%# Convert.ToInt32(Eval("Row")) + 1 %>' /><asp:Label ID="lblqueueId" runat="server" Text='<%# Eval("QUEUE_ID") %>' /><asp:Label ID="lblAssignId" runat="server" Text='<%# Eval("ASSIGN_ID") %>' /><asp:HiddenField ID="hdfAdd" runat="server" Value='<%# Eval("ChkAdd") %>' /><asp:HiddenField ID="hdfUpdate" runat="server" Value='<%# Eval("ChkUpdate") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Assigned To Group"><ItemTemplate><asp:Label ID="lblAssigntoGrp" runat="server" Text='<%# Eval("ASSIGN_TO_GROUP") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Assigned To User"><ItemTemplate><asp:Label ID="lblAssigntoUser" runat="server" Text='<%# Eval("ASSIGN_TO_USER") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Service Location"><ItemTemplate><asp:Label ID="lblLocId" runat="server" Text='<%# Eval("LOC_ID") %>' /><asp:Label ID="lblLocName" runat="server" Text='<%# Eval("LOC_ID") + "-" + Eval("LOC_NAME") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Status"><ItemTemplate><asp:Label ID="lblstatuscd" runat="server" Text='<%# Eval("STATUS") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Last Updated"><ItemTemplate><asp:Label ID="lblLastUpdDate" runat="server" Text='<%# Eval("LAST_UPD_TS") %>' /><asp:Label ID="lblLastupdUsrId" runat="server" Text='<%# Eval("LAST_UPD_USERID") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="chkDelAdditionalApprovers" runat="server" Checked='<%# (bool)Eval("ChkDelete") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Panel ID="pnlLoadDetailsHeading" runat="server"><asp:Label ID="lblLoadDetailsHeading" runat="server" Text="Queue Reasons" /> <asp:Image ID="imgLoadDetailsArrow" runat="server" /></asp:Panel>
<asp:Panel ID="reasonDetails" runat="server"><asp:GridView ID="gvReasonDetails" runat="server" AutoGenerateColumns="false"><Columns><asp:BoundField HeaderText="Reason" DataField="ReasonEnText" /><asp:BoundField HeaderText="Applies" DataField="ReasonValue" /></Columns></asp:GridView></asp:Panel>
<asp:HiddenField ID="hdfWarning" runat="server" />
<ajaxToolkit:CollapsiblePanelExtender ID="pnlQueueReasonsClPnl" runat="server" TargetControlID="reasonDetails" />
<asp:Panel ID="pnlComment" runat="server">
<asp:Panel ID="Panel3" runat="server"><uc:CommentView ID="CommentView1" runat="server" /></asp:Panel>
</asp:Panel>
