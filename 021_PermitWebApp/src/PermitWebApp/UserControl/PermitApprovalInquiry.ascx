<%@ Control Language="C#" Inherits="WebApp.UserControl.PermitApprovalInquiry" %>
<%@ Register TagPrefix="uc" TagName="CommentView" Src="~/UserControl/CommentView.ascx" %>
<asp:Panel ID="pnlHdrWIP" runat="server" />
<asp:CustomValidator ID="AdditionalApproverCustVal" runat="server" OnServerValidate="AdditionalApproverCustVal_ServerValidate" ValidationGroup="g1" Display="None" />
<asp:Label ID="hdrWIP" runat="server" />
<asp:Label ID="hdrPermitApproval" runat="server" />
<asp:Panel ID="pnlAcountDtlConfirmGroup" runat="server" />
<asp:Panel ID="pnlAcountDtlConfirmhdr" runat="server" />
<asp:Label ID="lblLeftHdrConfm" runat="server" />
<asp:Panel ID="pnlAcountDtlConfirm" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="lblAccNoConfm" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="lblLegalNameConfm" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lblConApplicationNo" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="lblCvorConfm" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="lblNcsNoConfm" runat="server" />
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="lblExcemptionCdConrm" runat="server" />
<asp:Panel ID="ViewDealerPnl" runat="server" />
<asp:Panel ID="Panel16" runat="server" />
<asp:Label ID="lblApplDetails" runat="server" />
<asp:Label ID="lblPermitType" runat="server" />
<asp:Label ID="CnfPermitType" runat="server" />
<asp:Label ID="lblApplNo" runat="server" />
<asp:Label ID="CnfApplicationNo" runat="server" />
<asp:Label ID="lblPermitStatus" runat="server" />
<asp:Label ID="CnfPermitStatus" runat="server" />
<asp:HiddenField ID="hdfPermitStstusDesc" runat="server" />
<asp:Label ID="lblPermitEffDt" runat="server" />
<asp:Label ID="CnfPermitEffDt" runat="server" />
<asp:Label ID="lblPermitExpDt" runat="server" />
<asp:Label ID="CnfPermitExpDt" runat="server" />
<asp:Label ID="lblPermitStatusDate" runat="server" />
<asp:Label ID="CnfPermitStatusDate" runat="server" />
<table><tr id="trSingleSecondDate" runat="server"><td></td></tr></table>
<asp:Label ID="lblPermitEffDate2" runat="server" />
<asp:Label ID="lblPermitExpDt2" runat="server" />
<table><tr id="trSingleThirdDate" runat="server"><td></td></tr></table>
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="lblPermitEffDate3" runat="server" />
<asp:Label ID="Label9" runat="server" />
<asp:Label ID="lblPermitExpDt3" runat="server" />
<asp:Label ID="lblLastUpdTs" runat="server" />
<asp:Label ID="CnfLastUpdTs" runat="server" />
<asp:Label ID="lblLastUpdUserId" runat="server" />
<asp:Label ID="CnfLastUpdUserId" runat="server" />
<asp:Label ID="lblIdenticalPermitCount" runat="server" />
<asp:Label ID="CnfIdenticalPermitCount" runat="server" />
<asp:Panel ID="permitStatuspnl" runat="server" />
<asp:Label ID="lblPermitQDetails" runat="server" />
<asp:Panel ID="permitQueuePnl" runat="server" />
<asp:Label ID="lblQueueName" runat="server" />
<asp:Label ID="qTypeLbl" runat="server" />
<asp:Label ID="lblAssignedtoGrp" runat="server" />
<asp:DropDownList ID="ddlAssignedtoGrp" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAssignedtoGrp_SelectedChanged" />
<asp:Label ID="lblAssignedtoUser" runat="server" />
<asp:DropDownList ID="ddlAssignedtoUser" runat="server" />
<asp:Label ID="lblServiceLocation0" runat="server" />
<asp:DropDownList ID="ddlDefaultServiceLocation" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="qAgentLbl" runat="server" />
<asp:Label ID="lblAppStatus" runat="server" />
<asp:DropDownList ID="ddlApplStatus" runat="server" />
<asp:Label ID="lblPriority" runat="server" />
<asp:DropDownList ID="ddlPriority" runat="server" />
<asp:Label ID="Label35" runat="server" />
<asp:Label ID="notificationTypeLbl" runat="server" />
<asp:Label ID="lblEmail" runat="server" />
<asp:TextBox ID="emailIdTxt" runat="server" />
<asp:LinkButton ID="BAnalysisBtn" runat="server" OnClick="BAnalysisBtn_Click" Text="BAnalysis" />
<asp:Panel ID="Panel1" runat="server" />
<asp:Label ID="lblAdditionalApprovers" runat="server" />
<asp:Panel ID="pnlAssignment" runat="server" />
<asp:Label ID="lblAddAssgndtoGrp" runat="server" />
<asp:DropDownList ID="ddlAddAssignedtoGrp" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAddAssignedtoGrp_SelectedChanged" />
<asp:Label ID="lblAddAssgndtoUser" runat="server" />
<asp:DropDownList ID="ddlAddAssignedtoUser" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAddAssignedtoUser_SelectedIndexChanged" />
<asp:Label ID="lblServiceLocation" runat="server" />
<asp:DropDownList ID="ddlServiceLocation" runat="server" />
<asp:HiddenField ID="hdfAssignId" runat="server" />
<asp:Label ID="lblStatus" runat="server" />
<asp:DropDownList ID="ddlStatus" runat="server" />
<asp:Label ID="lblLastUpdDate" runat="server" />
<asp:Label ID="CnfLastUpdDate" runat="server" />
<asp:Label ID="lblAddLastUpdUserid" runat="server" />
<asp:Label ID="CnfAddLastUpdUserId" runat="server" />
<asp:Button ID="btnAdd" runat="server" OnClick="btnAdd_Click" Text="Add" />
<asp:Button ID="btnUpdate" runat="server" OnClick="btnUpdate_Click" Text="Update" />
<asp:Button ID="btnDelete" runat="server" OnClick="btnDelete_Click" Text="Delete" />
<asp:Button ID="btnClear" runat="server" OnClick="btnClear_Click" Text="Clear" />
<asp:GridView ID="grdSecApprover" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="grdSecApprover_SelectedIndexChanged" OnRowDataBound="grdSecApprover_RowDataBound">
<Columns>
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="selectLbtn" runat="server" CommandName="Select" CausesValidation="false" Text="Select" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblrowIndex" runat="server" Text='<%# Convert.ToInt32(Eval("Row")) + 1 %>' /><asp:Label ID="lblqueueId" runat="server" Text='<%# Eval("QUEUE_ID") %>' /><asp:Label ID="lblAssignId" runat="server" Text='<%# Eval("ASSIGN_ID") %>' /><asp:HiddenField ID="hdfAdd" runat="server" Value='<%# Eval("ChkAdd") %>' /><asp:HiddenField ID="hdfUpdate" runat="server" Value='<%# Eval("ChkUpdate") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblAssigntoGrp" runat="server" Text='<%# Eval("ASSIGN_TO_GROUP") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblAssigntoUser" runat="server" Text='<%# Eval("ASSIGN_TO_USER") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblLocId" runat="server" Text='<%# Eval("LOC_ID") %>' /><asp:Label ID="lblLocName" runat="server" Text='<%# Eval("LOC_ID") + "-" + Eval("LOC_NAME") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblstatuscd" runat="server" Text='<%# Eval("STATUS") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblLastUpdDate" runat="server" Text='<%# Eval("LAST_UPD_TS") %>' /><asp:Label ID="lblLastupdUsrId" runat="server" Text='<%# Eval("LAST_UPD_USERID") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkDelAdditionalApprovers" runat="server" Checked='<%# (bool)Eval("ChkDelete") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:GridView ID="grdDelSecApprover" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="selectLbtn" runat="server" CommandName="Select" CausesValidation="false" Text="Select" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblrowIndex" runat="server" Text='<%# Convert.ToInt32(Eval("Row")) + 1 %>' /><asp:Label ID="lblqueueId" runat="server" Text='<%# Eval("QUEUE_ID") %>' /><asp:Label ID="lblAssignId" runat="server" Text='<%# Eval("ASSIGN_ID") %>' /><asp:HiddenField ID="hdfAdd" runat="server" Value='<%# Eval("ChkAdd") %>' /><asp:HiddenField ID="hdfUpdate" runat="server" Value='<%# Eval("ChkUpdate") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblAssigntoGrp" runat="server" Text='<%# Eval("ASSIGN_TO_GROUP") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblAssigntoUser" runat="server" Text='<%# Eval("ASSIGN_TO_USER") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblLocId" runat="server" Text='<%# Eval("LOC_ID") %>' /><asp:Label ID="lblLocName" runat="server" Text='<%# Eval("LOC_ID") + "-" + Eval("LOC_NAME") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblstatuscd" runat="server" Text='<%# Eval("STATUS") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:Label ID="lblLastUpdDate" runat="server" Text='<%# Eval("LAST_UPD_TS") %>' /><asp:Label ID="lblLastupdUsrId" runat="server" Text='<%# Eval("LAST_UPD_USERID") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkDelAdditionalApprovers" runat="server" Checked='<%# (bool)Eval("ChkDelete") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Panel ID="pnlLoadDetailsHeading" runat="server" />
<asp:Label ID="lblLoadDetailsHeading" runat="server" />
<asp:Image ID="imgLoadDetailsArrow" runat="server" />
<asp:Panel ID="reasonDetails" runat="server" />
<asp:GridView ID="gvReasonDetails" runat="server" />
<asp:HiddenField ID="hdfWarning" runat="server" />
<ajaxToolkit:CollapsiblePanelExtender ID="pnlQueueReasonsClPnl" runat="server" TargetControlID="reasonDetails" />
<asp:Panel ID="pnlComment" runat="server" />
<asp:Panel ID="Panel3" runat="server" />
<uc:CommentView ID="CommentView1" runat="server" />
