<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCPermitConditionsView" %>
<asp:Panel ID="Panel4" runat="server" />
<asp:Label ID="lblAccDetailsHdrConfm" runat="server" />
<asp:Label ID="lblRightHdrConfm" runat="server" />
<asp:Panel ID="Panel5" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="lblAccNoConfm" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="lblLegalNameConfm" runat="server" />
<asp:Label ID="Label32" runat="server" />
<asp:Label ID="lblConApplicationNo" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="lblCvorNoConfm" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="lblNcsNumberConfm" runat="server" />
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="lblExcemptionCodeConfm" runat="server" />
<asp:Panel ID="Panel6" runat="server" />
<asp:Label ID="hdrPermitDtlsConf" runat="server" />
<asp:Panel ID="Panel7" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="lblTransactionTypeConfm" runat="server" />
<asp:Label ID="lblPermitNoCon" runat="server" />
<asp:Label ID="lblPermitNoConfm" runat="server" />
<asp:Panel ID="pnlAgvwrHdrConf" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:Panel ID="pnlAgvwrDtlsConf" runat="server" />
<asp:Label ID="Label13" runat="server" />
<asp:Label ID="lblNormalAgvwrConf" runat="server" />
<asp:Label ID="Label14" runat="server" />
<asp:Label ID="lblReducedAgvwrConf" runat="server" />
<asp:Label ID="Label15" runat="server" />
<asp:Label ID="lblExceptionalAgvwrConf" runat="server" />
<asp:Panel ID="Panel8" runat="server" />
<asp:Label ID="Label12" runat="server" />
<asp:Panel ID="pnlStandardDetails" runat="server" />
<asp:GridView ID="gvStandardConfm" runat="server" AutoGenerateColumns="false" />
<asp:Panel ID="Panel3" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Panel ID="pnlNonStandard" runat="server" />
<asp:GridView ID="gvNonStandardConfm" runat="server" AutoGenerateColumns="false" />
<asp:Panel ID="pnlAdHocCondConf" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Panel ID="pnlAdHocDetails" runat="server" />
<asp:GridView ID="gvAdHocConfm" runat="server" AutoGenerateColumns="false" />
<asp:Panel ID="pnlAmendmentHdrConfm" runat="server" />
<asp:Label ID="Label17" runat="server" />
<asp:Panel ID="pnlAmendmentBodyConfm" runat="server" />
<asp:GridView ID="gvAmendmentConfm" runat="server" AutoGenerateColumns="false" />
