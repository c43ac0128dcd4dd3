<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="WebApp.Permit.PermitDefinitionInquirySearch" %>
<%@ Register TagPrefix="uc" TagName="GridPager" Src="~/UserControl/GridPager.ascx" %>
<%@ Register TagPrefix="uc" TagName="InquiryTreeDetails" Src="~/UserControl/InquiryTreeDetails.ascx" %>
<%@ Register TagPrefix="uc" TagName="InquiryPermitDefinitionView" Src="~/UserControl/InquiryPermitDefinitionView.ascx" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Panel ID="pnlDefinitionEnquiryMain" runat="server">
<asp:Panel ID="pnlDefinitionEnquiryBody" runat="server">
<asp:Panel ID="pnlDefinitionEnquiryHeader" runat="server">
<asp:Label ID="lblHdrOODefinitionEnquiryLeft" runat="server" /> <asp:Label ID="lblHdrOODefinitionEnquiryRight" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlBodyDefinitionEnquiry" runat="server">
<table>
<tr><td><asp:Label ID="lblPermitCategory" runat="server" Text="Permit Category" /></td>
<td><asp:DropDownList ID="ddlPermitCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPermitCategory_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblPermitType" runat="server" Text="Permit Type" /></td>
<td><asp:DropDownList ID="ddlPermitType" runat="server" /></td></tr>
</table>
<asp:CustomValidator ID="CustValAccountEnquiry" runat="server" Display="None" />
</asp:Panel>
<asp:Panel ID="pnlDefinitionEnquiryButton" runat="server">
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" CausesValidation="false" />
<asp:Button ID="btnHelp" runat="server" Text="Help" OnClick="btnHelp_Click" CausesValidation="false" />
</asp:Panel>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlGridView" runat="server">
<asp:GridView ID="gvDefinitionEnquiry" runat="server" AutoGenerateColumns="false" AllowSorting="true"
  OnRowDataBound="gvDefinitionEnquiry_RowDataBound" OnSorting="GridView1_Sorting" OnRowCommand="GridView1_RowCommand">
<Columns>
<asp:TemplateField HeaderText="Permit Code" SortExpression="PERMIT_CD"><ItemTemplate>
<asp:LinkButton ID="lnkSelect" runat="server" CommandName="Select" CommandArgument='<%# GetCommandArg(Eval("PERMIT_CD"), Eval("PERMIT_SEQ_NBR")) %>' CausesValidation="false"><asp:Label ID="lblPermitCode" runat="server" Text='<%# Eval("PERMIT_CD") %>' /></asp:LinkButton>
<asp:HiddenField ID="hdfPermitCD" runat="server" Value='<%# Eval("PERMIT_CD") %>' /><asp:HiddenField ID="hdfPermitseqNBR" runat="server" Value='<%# Eval("PERMIT_SEQ_NBR") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="Permit Name" DataField="PERMIT_NAME" SortExpression="PERMIT_NAME" />
<asp:BoundField HeaderText="Permit Category" DataField="PROP_VAL" SortExpression="PROP_VAL" />
<asp:TemplateField HeaderText="Version" SortExpression="PERMIT_SEQ_NBR"><ItemTemplate><asp:Label ID="lblPermitVersion" runat="server" Text='<%# Eval("PERMIT_SEQ_NBR") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="Effective Date" DataField="PERMIT_EFF_DT" SortExpression="PERMIT_EFF_DT" />
<asp:BoundField HeaderText="Expiry Date" DataField="PERMIT_EXP_DT" SortExpression="PERMIT_EXP_DT" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkView" runat="server" CommandName="View" CommandArgument='<%# GetCommandArg(Eval("PERMIT_CD"), Eval("PERMIT_SEQ_NBR")) %>' CausesValidation="false" Text="View" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<uc:GridPager ID="GridPager1" runat="server" GridName="gvDefinitionEnquiry" OnNavigate="OnNavigate_Handler" />
<uc:InquiryTreeDetails ID="InquiryTree1" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlView" runat="server">
<uc:InquiryPermitDefinitionView ID="InquiryPermitDefinitionView1" runat="server" />
</asp:Panel>
</asp:Content>
