<%@ Page Language="C#" MasterPageFile="~/Permit.Master" %>
<%@ Register TagPrefix="uc" TagName="InquiryView" Src="~/UserControl/InquiryView.ascx" %>
<%-- The approval of a queued application (Billing's Proceed and the transaction tab's queue button name this page): the
     inquiry's permit approval, opened on the queue entry the query names. No code-behind of this page exists. --%>
<script runat="server">
    // The inquiry's Back (outside its history view) hands on to the page; the queue comes after the bill in the
    // application's steps, so Back returns the clerk to the bill.
    protected void Page_Init(object sender, EventArgs e)
    {
        InquiryView1.BackBtnEvent += delegate { Response.Redirect(new PermitServiceLayer.Util.OdowTabAction().GotoMenu(GenUtil.Util.OO.ODOWConstants.ModulesName.BILLING)); };
    }

    // The query's values come encrypted (Billing's redirect); the inquiry's PermitApproval node is its kind, the
    // account, the permit code and the queue id. Opened after the controls have loaded their lists.
    protected void Page_LoadComplete(object sender, EventArgs e)
    {
        if (!IsPostBack && Request.QueryString["queueId"] != null)
        {
            InquiryView1.DoShowHidePnls(new string[] { "PermitApproval",
                GenServiceLayer.Util.ServiceUtil.getCelticDecrypted(Request.QueryString["accountNbr"]),
                GenServiceLayer.Util.ServiceUtil.getCelticDecrypted(Request.QueryString["permitCd"]),
                GenServiceLayer.Util.ServiceUtil.getCelticDecrypted(Request.QueryString["queueId"]) }, string.Empty);
        }
    }
</script>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<uc:InquiryView ID="InquiryView1" runat="server" />
</asp:Content>
