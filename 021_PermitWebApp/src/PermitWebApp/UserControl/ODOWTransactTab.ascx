<%@ Control Language="C#" Inherits="WebApp.UserControl.ODOWTransactTab" %>
<asp:ImageButton ID="btnAccount" runat="server" />
<asp:ImageButton ID="btnPermit" runat="server" />
<asp:ImageButton ID="btnSvc" runat="server" />
<asp:ImageButton ID="btnLoadDim" runat="server" />
<asp:ImageButton ID="btnRoute" runat="server" />
<asp:ImageButton ID="btnCond" runat="server" />
<asp:ImageButton ID="btnVerification" runat="server" />
<asp:ImageButton ID="btnBilling" runat="server" />
<asp:ImageButton ID="btnPermitQueue" runat="server" OnClick="btnPermitQueue_Click" />
<asp:ImageButton ID="btnMainMenu" runat="server" />
<asp:ImageButton ID="btnInquiry" runat="server" />
<asp:Panel ID="InquiryPopPanel" runat="server" />
<asp:LinkButton ID="lbtnAccount" runat="server" Text="Account" />
<asp:LinkButton ID="lbtnApplication" runat="server" Text="Application" />
<asp:LinkButton ID="lbtnPermitVCE" runat="server" Text="Permit VCE" />
<asp:LinkButton ID="lbtnTransaction" runat="server" Text="Transaction" />
<ajaxToolkit:HoverMenuExtender ID="InquiryHoverExtender" runat="server" TargetControlID="" />
