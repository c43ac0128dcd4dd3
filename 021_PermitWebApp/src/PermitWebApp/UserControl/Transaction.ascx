<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.Transaction" %>
<%@ Register TagPrefix="uc" TagName="UCDocumentCollection" Src="~/UserControl/UCDocumentCollection.ascx" %>
<%@ Register TagPrefix="uc" TagName="CommentView" Src="~/UserControl/CommentView.ascx" %>
<%-- The inquiry's billing tab: the fields loadTransation fills. --%>
<asp:Label ID="lblAccountNbr" runat="server" />
<asp:Label ID="lblLegalName" runat="server" />
<asp:Label ID="lblApplicationNbr" runat="server" />
<asp:Label ID="lblCVOR" runat="server" />
<asp:Label ID="lblNscNumber" runat="server" />
<asp:Label ID="lblExcemptionCode" runat="server" />
<asp:Label ID="PermitTypLbl" runat="server" /> <asp:Label ID="lblPermitType" runat="server" />
<asp:Label ID="PermitNoLbl" runat="server" /> <asp:Label ID="lblPermitNbr" runat="server" />
<asp:Label ID="lblBillingDate" runat="server" />
<asp:Label ID="lblTransactionType" runat="server" />
<asp:Label ID="lblTransStatus" runat="server" />
<asp:Label ID="lblViewInvoiceNo" runat="server" />
<asp:Label ID="lblPaymentDate" runat="server" />
<asp:Label ID="lblInvoiceAmount" runat="server" />
<table id="tblSvcDate" runat="server"><tr><td><asp:Label ID="lblStartDate" runat="server" /></td><td><asp:Label ID="lblEndDate" runat="server" /></td></tr></table>
<asp:Panel ID="pnlSinglePermitDuration" runat="server">
<asp:Label ID="lblStartDate1" runat="server" /> <asp:Label ID="lblEndDate1" runat="server" />
<asp:Label ID="lblStartDate2" runat="server" /> <asp:Label ID="lblEndDate2" runat="server" />
<asp:Label ID="lblStartDate3" runat="server" /> <asp:Label ID="lblEndDate3" runat="server" />
</asp:Panel>
<asp:Label ID="lblPrepaidBalance" runat="server" />
<asp:Label ID="lblStoredCreditBal" runat="server" />
<asp:Label ID="lblTotalDue" runat="server" />
<asp:Label ID="lblManualAdjAmt" runat="server" />
<table><tr id="trCredNetAmtDue" runat="server"><td><asp:Label ID="lblConCreditApllied" runat="server" /></td><td><asp:Label ID="lblConNetAmountDue" runat="server" /></td></tr></table>
<asp:GridView ID="FeeDetailsGrid" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnRowDataBound="FeeDetailsGrid_RowDataBound">
<Columns>
<asp:BoundField DataField="Adm_FeeType" />
<asp:BoundField DataField="Fee_Description" />
<asp:BoundField DataField="IdenticalPermits" />
<asp:TemplateField><ItemTemplate><%# Eval("Adm_FeeAmount") %></ItemTemplate><FooterTemplate><asp:Label ID="lblTotalDueAmt" runat="server" /></FooterTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<uc:UCDocumentCollection ID="UCDocumentCollection1" runat="server" />
<asp:GridView ID="gvDocuments" runat="server" />
<asp:Label ID="lblDeliveryMethod" runat="server" />
<asp:Label ID="lblPickupLoction" runat="server" /><asp:Label ID="lblPickupLocSep" runat="server" /><asp:Label ID="lblPickupLoc" runat="server" />
<table>
<tr id="trCour" runat="server"><td><asp:Label ID="lblCourName" runat="server" /></td><td><asp:Label ID="lblCourAccountNo" runat="server" /></td><td><asp:Label ID="lblCourPhNo" runat="server" /></td><td><asp:Label ID="lblCourExt" runat="server" /></td></tr>
<tr id="trElectronicDelivery" runat="server"><td><asp:Label ID="lblElecDelType" runat="server" /></td><td><asp:Label ID="FaxLbl" runat="server" /><asp:Label ID="lblFaxColon" runat="server" /><asp:Label ID="lblFax" runat="server" /></td></tr>
</table>
<asp:GridView ID="gvEmail" runat="server" />
<uc:CommentView ID="CommentView1" runat="server" />
