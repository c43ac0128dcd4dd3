<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="PermitWebApp.Permit.PermitDefinitionFeeLogic" %>
<%@ Register TagPrefix="uc" TagName="ODOWPermitDefTab" Src="~/Permit/ODOWPermitDefTab.ascx" %>
<%@ Register TagPrefix="uc" TagName="PermitDefinitionFeeLogicView" Src="~/UserControl/PermitDefinitionFeeLogicView.ascx" %>
<%-- The permit definition's fees and logic (the definition tabs' second step): the session's definition's fees and edits (the
     inquiry's view), a fee to add to it (its type, dates, amount or fee logic); Proceed goes on to the conditions. --%>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<uc:ODOWPermitDefTab ID="ODOWPermitDefTab" runat="server" />
<uc:PermitDefinitionFeeLogicView ID="PermitDefinitionFeeLogicView1" runat="server" />
<asp:Panel ID="pnlAddFee" runat="server">
<asp:Label ID="lblFeeType" runat="server" Text="Fee Type" />
<asp:DropDownList ID="ddlFeeType" runat="server" DataTextField="FeeDescE" DataValueField="FeeType" />
<asp:Label ID="lblEffDate" runat="server" Text="Effective Date" />
<asp:TextBox ID="txtEffDate" runat="server" />
<asp:Label ID="lblExpDate" runat="server" Text="Expiry Date" />
<asp:TextBox ID="txtExpDate" runat="server" />
<asp:Label ID="lblFeeAmt" runat="server" Text="Fee Amount" />
<asp:TextBox ID="txtFeeAmt" runat="server" />
<asp:Label ID="lblFeeLogic" runat="server" Text="Fee Logic" />
<asp:TextBox ID="txtFeeLogic" runat="server" TextMode="MultiLine" />
<asp:Button ID="btnAddFee" runat="server" Text="Add Fee" OnClick="btnAddFee_Click" />
</asp:Panel>
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Panel ID="pnlNavigationControls" runat="server">
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
<asp:Button ID="Back" runat="server" Text="Back" OnClick="Back_Click" CausesValidation="false" />
</asp:Panel>
</asp:Content>
