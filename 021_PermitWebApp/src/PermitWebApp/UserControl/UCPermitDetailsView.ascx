<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCPermitDetailsView" %>
<%@ Register TagPrefix="uc" TagName="CommentView" Src="~/UserControl/CommentView.ascx" %>
<asp:Panel ID="pnlPermitHdrConfm" runat="server" />
<asp:HiddenField ID="filePathHid1" runat="server" />
<asp:HiddenField ID="filePathHid2" runat="server" />
<asp:Label ID="lblLeftHdrConfm" runat="server" />
<asp:Label ID="lblRightHdrConfm" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lblAccNoConfm" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="lblLegalNameConfm" runat="server" />
<asp:Label ID="Label44" runat="server" />
<asp:Label ID="lblConApplicationNo" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="lblCvorConfm" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="lblNcsNoConfm" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="lblExcemptuibCdConrm" runat="server" />
<asp:Panel ID="Panel4" runat="server" />
<asp:Label ID="Label17" runat="server" />
<asp:Panel ID="Panel5" runat="server" />
<asp:Label ID="Label18" runat="server" />
<asp:Label ID="lblAddrLine1PAConfm" runat="server" />
<asp:Label ID="Label19" runat="server" />
<asp:Label ID="lblAddrLine2PAConfm" runat="server" />
<asp:Label ID="Label21" runat="server" />
<asp:Label ID="lblCityPAConfm" runat="server" />
<asp:Label ID="Label22" runat="server" />
<asp:Label ID="lblJurPAConfm" runat="server" />
<asp:Label ID="Label23" runat="server" />
<asp:Label ID="lblPostalZipPAConfm" runat="server" />
<asp:Label ID="Label24" runat="server" />
<asp:Label ID="lblCountryPAConfm" runat="server" />
<asp:Panel ID="Panel6" runat="server" />
<asp:Label ID="Label25" runat="server" />
<asp:Panel ID="Panel7" runat="server" />
<asp:Label ID="Label15" runat="server" />
<asp:Label ID="ConlblMailingAddr" runat="server" />
<asp:Label ID="Label26" runat="server" />
<asp:Label ID="lblAddrLine1MAConfm" runat="server" />
<asp:Label ID="Label28" runat="server" />
<asp:Label ID="lblAddrLine2MAConfm" runat="server" />
<asp:Label ID="Label30" runat="server" />
<asp:Label ID="lblCityMAConfm" runat="server" />
<asp:Label ID="Label32" runat="server" />
<asp:Label ID="lblJurMAConfm" runat="server" />
<asp:Label ID="Label34" runat="server" />
<asp:Label ID="lblPostalZipMAConfm" runat="server" />
<asp:Label ID="Label36" runat="server" />
<asp:Label ID="lblCountryMAConfm" runat="server" />
<asp:Panel ID="pnlIssueHConf" runat="server" />
<asp:Label ID="Label27" runat="server" />
<asp:Panel ID="pnlIssueDConf" runat="server" />
<asp:Label ID="Label16" runat="server" />
<asp:Label ID="lblServiceLocationConfm" runat="server" />
<asp:Label ID="Label29" runat="server" />
<asp:Label ID="lblAddrLine1IAConfm" runat="server" />
<asp:Label ID="Label33" runat="server" />
<asp:Label ID="lblAddrLine2IAConfm" runat="server" />
<asp:Label ID="Label37" runat="server" />
<asp:Label ID="lblCityIAConfm" runat="server" />
<asp:Label ID="Label39" runat="server" />
<asp:Label ID="lblJurIAConfm" runat="server" />
<asp:Label ID="Label41" runat="server" />
<asp:Label ID="lblPostalZipIAConfm" runat="server" />
<asp:Label ID="Label43" runat="server" />
<asp:Label ID="lblCountryIAConfm" runat="server" />
<asp:Panel ID="Panel8" runat="server" />
<asp:Label ID="Label49" runat="server" />
<asp:Panel ID="Panel9" runat="server" />
<asp:Label ID="Label50" runat="server" />
<asp:Label ID="lblContactNameConfm" runat="server" />
<asp:Label ID="Label51" runat="server" />
<asp:Label ID="lblBussPhConfm" runat="server" />
<asp:Label ID="Label52" runat="server" />
<asp:Label ID="lblExtensionConfm" runat="server" />
<asp:Label ID="Label53" runat="server" />
<asp:Label ID="lblEmailIdConfm" runat="server" />
<asp:Label ID="Label54" runat="server" />
<asp:Label ID="lblCellPhConfm" runat="server" />
<asp:Label ID="Label55" runat="server" />
<asp:Label ID="lblFaxConfm" runat="server" />
<asp:Panel ID="Panel2" runat="server" />
<asp:Label ID="hdrConPermitDtls" runat="server" />
<asp:Panel ID="Panel3" runat="server" />
<table><tr id="trSvcPnmConf" runat="server"><td></td></tr></table>
<asp:Label ID="Labelpnm" runat="server" />
<asp:Label ID="lblPermitNameConf" runat="server" />
<asp:Label ID="lblOthr" runat="server" />
<div id="spnColOthrConf" runat="server"></div>
<asp:Label ID="lblOthrConf" runat="server" />
<table><tr id="trFleetPermitConf" runat="server"><td></td></tr></table>
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="lblIndividualPermit" runat="server" />
<asp:Label ID="Label9" runat="server" />
<asp:Label ID="lblFleetPermit" runat="server" />
<asp:Label ID="lblConPermitType" runat="server" />
<asp:Label ID="lblPermitTypeConfrm" runat="server" />
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="lblTransTypeConfm" runat="server" />
<asp:Label ID="lblConNoOfPermitsReq" runat="server" />
<asp:Label ID="lblNoOfPmtReqConfm" runat="server" />
<asp:Label ID="lblConEvaluationOnly" runat="server" />
<asp:Label ID="Label10" runat="server" />
<asp:Label ID="lblBillingFormatConrm" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="lblAppStsConfrm" runat="server" />
<asp:Label ID="Label12" runat="server" />
<asp:Label ID="lblStartDateConfm" runat="server" />
<asp:Label ID="Label13" runat="server" />
<asp:Label ID="lblEndDateConfm" runat="server" />
<asp:Label ID="Label14" runat="server" />
<asp:Label ID="lblAppStsDateConfm" runat="server" />
<table><tr id="trForCPermit" runat="server"><td></td></tr></table>
<asp:Label ID="lblPermitNoConf" runat="server" />
<asp:Label ID="lblPermiNoConfm" runat="server" />
<asp:Label ID="lblFarmPlatedVehConfLbl" runat="server" />
<asp:Label ID="lblFarmPlatedVehConfCol" runat="server" />
<asp:Label ID="lblFarmPlatedVehConrm" runat="server" />
<asp:Label ID="lblFarmPlatedNbrConfirm" runat="server" />
<div id="FarmPlatedNbrConfirmColon" runat="server"></div>
<asp:Label ID="lblFarmPlatedNbrConfirmValue" runat="server" />
<asp:Label ID="lblNoOfLoads" runat="server" />
<asp:Label ID="lblNoOfLoadsCol" runat="server" />
<asp:Label ID="lblNoOfLoadsConrm" runat="server" />
<asp:Label ID="lblWeekendConfirmLabel" runat="server" />
<div id="WeekendTravelRequestedConfirmColon" runat="server"></div>
<asp:Label ID="lblWeekendTravelConfirm" runat="server" />
<table><tr id="percentageVarianceConfirmSection" runat="server"><td></td></tr></table>
<asp:Label ID="lblPreviousNbrOfPermitsPurchasedConfirm" runat="server" />
<div id="PrevNbrOfPermitsPurchasedColon" runat="server"></div>
<asp:Label ID="PreviousNbrOfPermitsPurchasedConfirm" runat="server" />
<asp:Label ID="lblNumberOfActivePermitsConfirm" runat="server" />
<div id="NumberOfActivePermitsColon" runat="server"></div>
<asp:Label ID="lblNumberOfActivePermits" runat="server" />
<asp:Label ID="lblPercentageVariance" runat="server" />
<div id="PercentageVarianceColon" runat="server"></div>
<asp:Label ID="lblPercentageVarianceConfirm" runat="server" />
<table><tr id="trTT1Conf" runat="server"><td></td></tr></table>
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="lblAnnualPermitNoConf" runat="server" />
<table><tr id="trTT2Conf" runat="server"><td></td></tr></table>
<asp:Label ID="Label35" runat="server" />
<asp:Label ID="lblAnnualPermitStatusConf" runat="server" />
<asp:Label ID="Label38" runat="server" />
<asp:Label ID="lblAnnualExpiryDateConf" runat="server" />
<table><tr id="trConPermitStatus" runat="server"><td></td></tr></table>
<asp:Label ID="PermitStatus" runat="server" />
<asp:Label ID="lblConPermitStatus" runat="server" />
<asp:Panel ID="UCSpecialFieldViewConfirmPMTDET" runat="server" />
<asp:Panel ID="PanelPermitSelection" runat="server" />
<asp:Label ID="PermitSelection" runat="server" />
<asp:Panel ID="viewPermitSelection" runat="server" />
<div id="scrollingDiv" runat="server"></div>
<asp:GridView ID="gvPermitSelection" runat="server" AutoGenerateColumns="false" />
<asp:Panel ID="viewComment" runat="server" />
<uc:CommentView ID="CommentView2" runat="server" />
