<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCApplicationSummary" %>
<%@ Register TagPrefix="uc" TagName="InquiryTreeDetails" Src="~/UserControl/InquiryTreeDetails.ascx" %>
<%-- The application summary: the application as a queue cycle saved it (Original) beside the cycle or application it is
     compared with; the amendments' tree. --%>
<div id="divResult" runat="server">
<asp:Panel ID="pnlGridView" runat="server"><uc:InquiryTreeDetails ID="InquiryTreeSumbitList" runat="server" /></asp:Panel>
<asp:CustomValidator ID="UCAppSummaryCustomValidator" runat="server" Display="None" OnServerValidate="UCAppSummaryCustomValidator_ServerValidate" />
<asp:Label ID="lblOriginal" runat="server" Text="Original" /> <asp:DropDownList ID="ddlOriginal" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOriginal_SelectedIndexChanged" />
<asp:HiddenField ID="hdnOriginalValue" runat="server" />
<asp:Label ID="lblCompareWith" runat="server" Text="Compare With" /> <asp:Label ID="lblCompareWithValue" runat="server" />
<asp:DropDownList ID="ddlCompareWith" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCompareWith_SelectedIndexChanged" />
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Account No" /></td><td><asp:Label ID="lblAccountNbr" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Application No" /></td><td><asp:Label ID="lblAppNbr" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Permit Type" /></td><td><asp:Label ID="lblPermitVceType" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Legal Name" /></td><td><asp:Label ID="lblLegalName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Company Name" /></td><td><asp:Label ID="lblCompanyName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Primary Contact" /></td><td><asp:Label ID="lblPrmryCntName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label7" runat="server" Text="Primary Contact E-mail" /></td><td><asp:Label ID="lblPrmryCntEmail" runat="server" /></td></tr>
<tr id="trPrmryAsgUName" runat="server"><td><asp:Label ID="Label8" runat="server" Text="Assigned To" /></td><td><asp:Label ID="lblPrmryAsgUName" runat="server" /></td></tr>
<tr id="trPrmryAsgUEmail" runat="server"><td><asp:Label ID="Label9" runat="server" Text="Assigned To E-mail" /></td><td><asp:Label ID="lblPrmryAsgUEmail" runat="server" /></td></tr>
<tr id="trOrigin" runat="server"><td><asp:Label ID="Label10" runat="server" Text="Origin" /></td><td><asp:Label ID="lblOrigin" runat="server" /></td></tr>
<tr id="trDestination" runat="server"><td><asp:Label ID="Label11" runat="server" Text="Destination" /></td><td><asp:Label ID="lblDestination" runat="server" /></td></tr>
<tr id="trVia" runat="server"><td><asp:Label ID="Label12" runat="server" Text="Via" /></td><td><asp:Label ID="lblVia" runat="server" /></td></tr>
<tr id="trTotDistKHighway" runat="server"><td><asp:Label ID="Label13" runat="server" Text="Total Distance (km)" /></td><td><asp:Label ID="lblTotDistKHighway" runat="server" /></td></tr>
<tr id="trTravelDate" runat="server"><td><asp:Label ID="Label14" runat="server" Text="Travel Date" /></td><td><asp:Label ID="lblTravelDate" runat="server" /></td></tr>
<tr id="trLdDesc" runat="server"><td><asp:Label ID="Label15" runat="server" Text="Load Description" /></td><td><asp:Label ID="lblLdDesc" runat="server" /></td></tr>
<tr id="trOverLength" runat="server"><td><asp:Label ID="Label16" runat="server" Text="Overall Length" /></td><td><asp:Label ID="lblOverLength" runat="server" /></td></tr>
<tr id="trOverallWidth" runat="server"><td><asp:Label ID="Label17" runat="server" Text="Overall Width" /></td><td><asp:Label ID="lblOverallWidth" runat="server" /></td></tr>
<tr id="trOverallHight" runat="server"><td><asp:Label ID="Label18" runat="server" Text="Overall Height" /></td><td><asp:Label ID="lblOverallHight" runat="server" /></td></tr>
<tr id="trOverallWeight" runat="server"><td><asp:Label ID="Label19" runat="server" Text="Overall Weight" /></td><td><asp:Label ID="lblOverallWeight" runat="server" /></td></tr>
<tr id="trAxleDescription1" runat="server"><td><asp:Label ID="Label20" runat="server" Text="Axle Description" /></td><td><asp:Label ID="lblAxleDescription1" runat="server" /></td></tr>
<tr id="trNormalAgvwr1" runat="server"><td><asp:Label ID="Label21" runat="server" Text="Normal" /></td><td><asp:Label ID="lblNormalAgvwr1" runat="server" /></td></tr>
<tr id="trReducedAgvwr1" runat="server"><td><asp:Label ID="Label22" runat="server" Text="Reduced" /></td><td><asp:Label ID="lblReducedAgvwr1" runat="server" /></td></tr>
<tr id="trExceptionalAgvwr1" runat="server"><td><asp:Label ID="Label23" runat="server" Text="Exceptional" /></td><td><asp:Label ID="lblExceptionalAgvwr1" runat="server" /></td></tr>
<tr id="trAxleDescription2" runat="server"><td><asp:Label ID="Label24" runat="server" Text="Axle Description" /></td><td><asp:Label ID="lblAxleDescription2" runat="server" /></td></tr>
<tr id="trNormalAgvwr2" runat="server"><td><asp:Label ID="Label25" runat="server" Text="Normal" /></td><td><asp:Label ID="lblNormalAgvwr2" runat="server" /></td></tr>
<tr id="trReducedAgvwr2" runat="server"><td><asp:Label ID="Label26" runat="server" Text="Reduced" /></td><td><asp:Label ID="lblReducedAgvwr2" runat="server" /></td></tr>
<tr id="trExceptionalAgvwr2" runat="server"><td><asp:Label ID="Label27" runat="server" Text="Exceptional" /></td><td><asp:Label ID="lblExceptionalAgvwr2" runat="server" /></td></tr>
<tr id="trConditions" runat="server"><td><asp:Label ID="Label28" runat="server" Text="Conditions" /></td><td><asp:Label ID="lblConditions" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label ID="Label29" runat="server" /></td></tr>
<tr id="trgeneralCom" runat="server"><td><asp:Label ID="Label30" runat="server" Text="General Comments" /></td><td><asp:Label ID="lblgeneralCom" runat="server" /></td></tr>
<tr id="trloadnDimCom" runat="server"><td><asp:Label ID="Label31" runat="server" Text="Load and Dimension Comments" /></td><td><asp:Label ID="lblloadnDimCom" runat="server" /></td></tr>
<tr id="trSVCPageCom" runat="server"><td><asp:Label ID="Label32" runat="server" Text="SVC Comments" /></td><td><asp:Label ID="lblSVCCom" runat="server" /></td></tr>
<tr id="trAssRoutingCom" runat="server"><td><asp:Label ID="Label33" runat="server" Text="Routing Comments" /></td><td><asp:Label ID="lblAssRoutingCom" runat="server" /></td></tr>
<tr id="trBillingCom" runat="server"><td><asp:Label ID="Label35" runat="server" Text="Billing Comments" /></td><td><asp:Label ID="lblBillingCom" runat="server" /></td></tr>
</table>
<asp:HiddenField ID="hfPrimaryKey" runat="server" />
<asp:HiddenField ID="hdfPrmryAsgUName" runat="server" />
<asp:HiddenField ID="hdfPrmryAsgUEmail" runat="server" />
<asp:Label ID="lblLegenTextForInq" runat="server" />
<asp:Button ID="btnRestrictionReport" runat="server" Text="Restriction Report" />
</div>
