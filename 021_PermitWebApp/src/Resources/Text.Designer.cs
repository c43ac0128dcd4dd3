namespace Resources {
    using System;


    /// <summary>
    ///   The site's global resource class (App_GlobalResources/Text.resx in the original site):
    ///   one property per key the pages and controls read; the strings are embedded as
    ///   "Resources.Text.resources".
    /// </summary>
    internal class Text {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Text() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Resources.Text", typeof(Text).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string BusinessDay {
            get {
                return ResourceManager.GetString("BusinessDay", resourceCulture);
            }
        }

        internal static string FromDtLbl {
            get {
                return ResourceManager.GetString("FromDtLbl", resourceCulture);
            }
        }

        internal static string HdrRequest {
            get {
                return ResourceManager.GetString("HdrRequest", resourceCulture);
            }
        }

        internal static string HoldDurationLbl {
            get {
                return ResourceManager.GetString("HoldDurationLbl", resourceCulture);
            }
        }

        internal static string NoOfAmendmentsLbl {
            get {
                return ResourceManager.GetString("NoOfAmendmentsLbl", resourceCulture);
            }
        }

        internal static string NoOfRplcLbl {
            get {
                return ResourceManager.GetString("NoOfRplcLbl", resourceCulture);
            }
        }

        internal static string NoOftimesHoldLbl {
            get {
                return ResourceManager.GetString("NoOftimesHoldLbl", resourceCulture);
            }
        }

        internal static string QueueHoldDays {
            get {
                return ResourceManager.GetString("QueueHoldDays", resourceCulture);
            }
        }

        internal static string btnBack {
            get {
                return ResourceManager.GetString("btnBack", resourceCulture);
            }
        }

        internal static string btnFind {
            get {
                return ResourceManager.GetString("btnFind", resourceCulture);
            }
        }

        internal static string btnUpdate {
            get {
                return ResourceManager.GetString("btnUpdate", resourceCulture);
            }
        }

        internal static string hdrAmendment {
            get {
                return ResourceManager.GetString("hdrAmendment", resourceCulture);
            }
        }

        internal static string hdrCancellation {
            get {
                return ResourceManager.GetString("hdrCancellation", resourceCulture);
            }
        }

        internal static string hdrContactInfo {
            get {
                return ResourceManager.GetString("hdrContactInfo", resourceCulture);
            }
        }

        internal static string hdrDailyPermitProductionRevenue {
            get {
                return ResourceManager.GetString("hdrDailyPermitProductionRevenue", resourceCulture);
            }
        }

        internal static string hdrEscortedLoadsbyType {
            get {
                return ResourceManager.GetString("hdrEscortedLoadsbyType", resourceCulture);
            }
        }

        internal static string hdrHold {
            get {
                return ResourceManager.GetString("hdrHold", resourceCulture);
            }
        }

        internal static string hdrLoadDimensionDetailsReport {
            get {
                return ResourceManager.GetString("hdrLoadDimensionDetailsReport", resourceCulture);
            }
        }

        internal static string hdrPermitDefinition {
            get {
                return ResourceManager.GetString("hdrPermitDefinition", resourceCulture);
            }
        }

        internal static string hdrPermitDtls {
            get {
                return ResourceManager.GetString("hdrPermitDtls", resourceCulture);
            }
        }

        internal static string hdrPermitMaintenance {
            get {
                return ResourceManager.GetString("hdrPermitMaintenance", resourceCulture);
            }
        }

        internal static string hdrPrimaryQueueDetails {
            get {
                return ResourceManager.GetString("hdrPrimaryQueueDetails", resourceCulture);
            }
        }

        internal static string hdrReplacement {
            get {
                return ResourceManager.GetString("hdrReplacement", resourceCulture);
            }
        }

        internal static string hdrTransaction {
            get {
                return ResourceManager.GetString("hdrTransaction", resourceCulture);
            }
        }

        internal static string hdrUploadCertificate {
            get {
                return ResourceManager.GetString("hdrUploadCertificate", resourceCulture);
            }
        }

        internal static string hdrUploadSnBatchCertificate {
            get {
                return ResourceManager.GetString("hdrUploadSnBatchCertificate", resourceCulture);
            }
        }

        internal static string hdrValidateCertificate {
            get {
                return ResourceManager.GetString("hdrValidateCertificate", resourceCulture);
            }
        }

        internal static string hdrValidateSnBatchCertificate {
            get {
                return ResourceManager.GetString("hdrValidateSnBatchCertificate", resourceCulture);
            }
        }

        internal static string hdrWebSummary {
            get {
                return ResourceManager.GetString("hdrWebSummary", resourceCulture);
            }
        }

        internal static string lbAGVWR {
            get {
                return ResourceManager.GetString("lbAGVWR", resourceCulture);
            }
        }

        internal static string lbl10AxleConf {
            get {
                return ResourceManager.GetString("lbl10AxleConf", resourceCulture);
            }
        }

        internal static string lbl11AxleConf {
            get {
                return ResourceManager.GetString("lbl11AxleConf", resourceCulture);
            }
        }

        internal static string lbl12AxleConf {
            get {
                return ResourceManager.GetString("lbl12AxleConf", resourceCulture);
            }
        }

        internal static string lbl13AxleConf {
            get {
                return ResourceManager.GetString("lbl13AxleConf", resourceCulture);
            }
        }

        internal static string lbl6AxleConf {
            get {
                return ResourceManager.GetString("lbl6AxleConf", resourceCulture);
            }
        }

        internal static string lbl7AxleConf {
            get {
                return ResourceManager.GetString("lbl7AxleConf", resourceCulture);
            }
        }

        internal static string lbl8AxleConf {
            get {
                return ResourceManager.GetString("lbl8AxleConf", resourceCulture);
            }
        }

        internal static string lbl9AxleConf {
            get {
                return ResourceManager.GetString("lbl9AxleConf", resourceCulture);
            }
        }

        internal static string lblAccNo {
            get {
                return ResourceManager.GetString("lblAccNo", resourceCulture);
            }
        }

        internal static string lblAddressLine1 {
            get {
                return ResourceManager.GetString("lblAddressLine1", resourceCulture);
            }
        }

        internal static string lblAll {
            get {
                return ResourceManager.GetString("lblAll", resourceCulture);
            }
        }

        internal static string lblAllowNoOfPermit {
            get {
                return ResourceManager.GetString("lblAllowNoOfPermit", resourceCulture);
            }
        }

        internal static string lblAmendExternal {
            get {
                return ResourceManager.GetString("lblAmendExternal", resourceCulture);
            }
        }

        internal static string lblAppForm {
            get {
                return ResourceManager.GetString("lblAppForm", resourceCulture);
            }
        }

        internal static string lblAppStatus {
            get {
                return ResourceManager.GetString("lblAppStatus", resourceCulture);
            }
        }

        internal static string lblApplicationNo {
            get {
                return ResourceManager.GetString("lblApplicationNo", resourceCulture);
            }
        }

        internal static string lblApproved {
            get {
                return ResourceManager.GetString("lblApproved", resourceCulture);
            }
        }

        internal static string lblAssgndtoGrp {
            get {
                return ResourceManager.GetString("lblAssgndtoGrp", resourceCulture);
            }
        }

        internal static string lblAssgndtoUser {
            get {
                return ResourceManager.GetString("lblAssgndtoUser", resourceCulture);
            }
        }

        internal static string lblAttached {
            get {
                return ResourceManager.GetString("lblAttached", resourceCulture);
            }
        }

        internal static string lblAuthIssuThreshold {
            get {
                return ResourceManager.GetString("lblAuthIssuThreshold", resourceCulture);
            }
        }

        internal static string lblAuthMvtOf {
            get {
                return ResourceManager.GetString("lblAuthMvtOf", resourceCulture);
            }
        }

        internal static string lblAuthMvtOfE {
            get {
                return ResourceManager.GetString("lblAuthMvtOfE", resourceCulture);
            }
        }

        internal static string lblAuthMvtOfF {
            get {
                return ResourceManager.GetString("lblAuthMvtOfF", resourceCulture);
            }
        }

        internal static string lblAutoIssuance {
            get {
                return ResourceManager.GetString("lblAutoIssuance", resourceCulture);
            }
        }

        internal static string lblAutoIssuanceRenwl {
            get {
                return ResourceManager.GetString("lblAutoIssuanceRenwl", resourceCulture);
            }
        }

        internal static string lblAutoIssuanceRepl {
            get {
                return ResourceManager.GetString("lblAutoIssuanceRepl", resourceCulture);
            }
        }

        internal static string lblAutoSelected {
            get {
                return ResourceManager.GetString("lblAutoSelected", resourceCulture);
            }
        }

        internal static string lblAxleDescription {
            get {
                return ResourceManager.GetString("lblAxleDescription", resourceCulture);
            }
        }

        internal static string lblAxleDescription1 {
            get {
                return ResourceManager.GetString("lblAxleDescription1", resourceCulture);
            }
        }

        internal static string lblAxleDescription2 {
            get {
                return ResourceManager.GetString("lblAxleDescription2", resourceCulture);
            }
        }

        internal static string lblAxleGrpLoading {
            get {
                return ResourceManager.GetString("lblAxleGrpLoading", resourceCulture);
            }
        }

        internal static string lblAxleUnitLoading {
            get {
                return ResourceManager.GetString("lblAxleUnitLoading", resourceCulture);
            }
        }

        internal static string lblAxleWeightThreshold {
            get {
                return ResourceManager.GetString("lblAxleWeightThreshold", resourceCulture);
            }
        }

        internal static string lblBilling {
            get {
                return ResourceManager.GetString("lblBilling", resourceCulture);
            }
        }

        internal static string lblBillingDt {
            get {
                return ResourceManager.GetString("lblBillingDt", resourceCulture);
            }
        }

        internal static string lblBorderCrossing {
            get {
                return ResourceManager.GetString("lblBorderCrossing", resourceCulture);
            }
        }

        internal static string lblBulkAmendment {
            get {
                return ResourceManager.GetString("lblBulkAmendment", resourceCulture);
            }
        }

        internal static string lblBulkHold {
            get {
                return ResourceManager.GetString("lblBulkHold", resourceCulture);
            }
        }

        internal static string lblBussPhNo {
            get {
                return ResourceManager.GetString("lblBussPhNo", resourceCulture);
            }
        }

        internal static string lblCITS {
            get {
                return ResourceManager.GetString("lblCITS", resourceCulture);
            }
        }

        internal static string lblCSET {
            get {
                return ResourceManager.GetString("lblCSET", resourceCulture);
            }
        }

        internal static string lblCVOR {
            get {
                return ResourceManager.GetString("lblCVOR", resourceCulture);
            }
        }

        internal static string lblCancelled {
            get {
                return ResourceManager.GetString("lblCancelled", resourceCulture);
            }
        }

        internal static string lblCellPhoneNo {
            get {
                return ResourceManager.GetString("lblCellPhoneNo", resourceCulture);
            }
        }

        internal static string lblCertificateNo {
            get {
                return ResourceManager.GetString("lblCertificateNo", resourceCulture);
            }
        }

        internal static string lblCertifiedCheque {
            get {
                return ResourceManager.GetString("lblCertifiedCheque", resourceCulture);
            }
        }

        internal static string lblCertifiedChequedate {
            get {
                return ResourceManager.GetString("lblCertifiedChequedate", resourceCulture);
            }
        }

        internal static string lblChangeInQueueReason {
            get {
                return ResourceManager.GetString("lblChangeInQueueReason", resourceCulture);
            }
        }

        internal static string lblCity {
            get {
                return ResourceManager.GetString("lblCity", resourceCulture);
            }
        }

        internal static string lblClosed {
            get {
                return ResourceManager.GetString("lblClosed", resourceCulture);
            }
        }

        internal static string lblComment {
            get {
                return ResourceManager.GetString("lblComment", resourceCulture);
            }
        }

        internal static string lblConVceConf {
            get {
                return ResourceManager.GetString("lblConVceConf", resourceCulture);
            }
        }

        internal static string lblCondition {
            get {
                return ResourceManager.GetString("lblCondition", resourceCulture);
            }
        }

        internal static string lblConditions {
            get {
                return ResourceManager.GetString("lblConditions", resourceCulture);
            }
        }

        internal static string lblContactName {
            get {
                return ResourceManager.GetString("lblContactName", resourceCulture);
            }
        }

        internal static string lblCourierAccountNo {
            get {
                return ResourceManager.GetString("lblCourierAccountNo", resourceCulture);
            }
        }

        internal static string lblCourierName {
            get {
                return ResourceManager.GetString("lblCourierName", resourceCulture);
            }
        }

        internal static string lblCraneWeightsOnDate {
            get {
                return ResourceManager.GetString("lblCraneWeightsOnDate", resourceCulture);
            }
        }

        internal static string lblCreatedUpdated {
            get {
                return ResourceManager.GetString("lblCreatedUpdated", resourceCulture);
            }
        }

        internal static string lblCustomerNameNo {
            get {
                return ResourceManager.GetString("lblCustomerNameNo", resourceCulture);
            }
        }

        internal static string lblDMS {
            get {
                return ResourceManager.GetString("lblDMS", resourceCulture);
            }
        }

        internal static string lblDate {
            get {
                return ResourceManager.GetString("lblDate", resourceCulture);
            }
        }

        internal static string lblDates {
            get {
                return ResourceManager.GetString("lblDates", resourceCulture);
            }
        }

        internal static string lblDenied {
            get {
                return ResourceManager.GetString("lblDenied", resourceCulture);
            }
        }

        internal static string lblDestination {
            get {
                return ResourceManager.GetString("lblDestination", resourceCulture);
            }
        }

        internal static string lblDistTravel {
            get {
                return ResourceManager.GetString("lblDistTravel", resourceCulture);
            }
        }

        internal static string lblDocument {
            get {
                return ResourceManager.GetString("lblDocument", resourceCulture);
            }
        }

        internal static string lblDraftVCE {
            get {
                return ResourceManager.GetString("lblDraftVCE", resourceCulture);
            }
        }

        internal static string lblDualAxleUnit {
            get {
                return ResourceManager.GetString("lblDualAxleUnit", resourceCulture);
            }
        }

        internal static string lblDuration {
            get {
                return ResourceManager.GetString("lblDuration", resourceCulture);
            }
        }

        internal static string lblDynamicRule {
            get {
                return ResourceManager.GetString("lblDynamicRule", resourceCulture);
            }
        }

        internal static string lblEffective {
            get {
                return ResourceManager.GetString("lblEffective", resourceCulture);
            }
        }

        internal static string lblEffectiveDate {
            get {
                return ResourceManager.GetString("lblEffectiveDate", resourceCulture);
            }
        }

        internal static string lblElecDevTypePmtVce {
            get {
                return ResourceManager.GetString("lblElecDevTypePmtVce", resourceCulture);
            }
        }

        internal static string lblEmail {
            get {
                return ResourceManager.GetString("lblEmail", resourceCulture);
            }
        }

        internal static string lblEndDate {
            get {
                return ResourceManager.GetString("lblEndDate", resourceCulture);
            }
        }

        internal static string lblEndDate1 {
            get {
                return ResourceManager.GetString("lblEndDate1", resourceCulture);
            }
        }

        internal static string lblEndDate2 {
            get {
                return ResourceManager.GetString("lblEndDate2", resourceCulture);
            }
        }

        internal static string lblEndDate3 {
            get {
                return ResourceManager.GetString("lblEndDate3", resourceCulture);
            }
        }

        internal static string lblEquipmentType {
            get {
                return ResourceManager.GetString("lblEquipmentType", resourceCulture);
            }
        }

        internal static string lblError {
            get {
                return ResourceManager.GetString("lblError", resourceCulture);
            }
        }

        internal static string lblErrorMessageTxt {
            get {
                return ResourceManager.GetString("lblErrorMessageTxt", resourceCulture);
            }
        }

        internal static string lblEvaluationOnly {
            get {
                return ResourceManager.GetString("lblEvaluationOnly", resourceCulture);
            }
        }

        internal static string lblExceptional {
            get {
                return ResourceManager.GetString("lblExceptional", resourceCulture);
            }
        }

        internal static string lblExemptionCode {
            get {
                return ResourceManager.GetString("lblExemptionCode", resourceCulture);
            }
        }

        internal static string lblExpiration {
            get {
                return ResourceManager.GetString("lblExpiration", resourceCulture);
            }
        }

        internal static string lblExpiryDate {
            get {
                return ResourceManager.GetString("lblExpiryDate", resourceCulture);
            }
        }

        internal static string lblExpiryFrom {
            get {
                return ResourceManager.GetString("lblExpiryFrom", resourceCulture);
            }
        }

        internal static string lblExpiryTo {
            get {
                return ResourceManager.GetString("lblExpiryTo", resourceCulture);
            }
        }

        internal static string lblExpiryYear {
            get {
                return ResourceManager.GetString("lblExpiryYear", resourceCulture);
            }
        }

        internal static string lblExstAPmtNo {
            get {
                return ResourceManager.GetString("lblExstAPmtNo", resourceCulture);
            }
        }

        internal static string lblFaxNo {
            get {
                return ResourceManager.GetString("lblFaxNo", resourceCulture);
            }
        }

        internal static string lblFieldLength {
            get {
                return ResourceManager.GetString("lblFieldLength", resourceCulture);
            }
        }

        internal static string lblFieldMaxLength {
            get {
                return ResourceManager.GetString("lblFieldMaxLength", resourceCulture);
            }
        }

        internal static string lblFieldMinLength {
            get {
                return ResourceManager.GetString("lblFieldMinLength", resourceCulture);
            }
        }

        internal static string lblFile {
            get {
                return ResourceManager.GetString("lblFile", resourceCulture);
            }
        }

        internal static string lblForBillingScreen {
            get {
                return ResourceManager.GetString("lblForBillingScreen", resourceCulture);
            }
        }

        internal static string lblForCondScreen {
            get {
                return ResourceManager.GetString("lblForCondScreen", resourceCulture);
            }
        }

        internal static string lblForLDScreen {
            get {
                return ResourceManager.GetString("lblForLDScreen", resourceCulture);
            }
        }

        internal static string lblForSvcScreen {
            get {
                return ResourceManager.GetString("lblForSvcScreen", resourceCulture);
            }
        }

        internal static string lblFormula {
            get {
                return ResourceManager.GetString("lblFormula", resourceCulture);
            }
        }

        internal static string lblForwToThunderBay {
            get {
                return ResourceManager.GetString("lblForwToThunderBay", resourceCulture);
            }
        }

        internal static string lblForwardToHeadOffice {
            get {
                return ResourceManager.GetString("lblForwardToHeadOffice", resourceCulture);
            }
        }

        internal static string lblFourAxleGrp {
            get {
                return ResourceManager.GetString("lblFourAxleGrp", resourceCulture);
            }
        }

        internal static string lblFromTravelDate {
            get {
                return ResourceManager.GetString("lblFromTravelDate", resourceCulture);
            }
        }

        internal static string lblGreater {
            get {
                return ResourceManager.GetString("lblGreater", resourceCulture);
            }
        }

        internal static string lblHQReviewRequired {
            get {
                return ResourceManager.GetString("lblHQReviewRequired", resourceCulture);
            }
        }

        internal static string lblHdrAddressInformation {
            get {
                return ResourceManager.GetString("lblHdrAddressInformation", resourceCulture);
            }
        }

        internal static string lblHdrNewAccount {
            get {
                return ResourceManager.GetString("lblHdrNewAccount", resourceCulture);
            }
        }

        internal static string lblHdrServiceProvider {
            get {
                return ResourceManager.GetString("lblHdrServiceProvider", resourceCulture);
            }
        }

        internal static string lblHdrUpdateAccount {
            get {
                return ResourceManager.GetString("lblHdrUpdateAccount", resourceCulture);
            }
        }

        internal static string lblHeight {
            get {
                return ResourceManager.GetString("lblHeight", resourceCulture);
            }
        }

        internal static string lblHistory {
            get {
                return ResourceManager.GetString("lblHistory", resourceCulture);
            }
        }

        internal static string lblIntAxlSpcExceedHta {
            get {
                return ResourceManager.GetString("lblIntAxlSpcExceedHta", resourceCulture);
            }
        }

        internal static string lblIntAxlSpcWithinHta {
            get {
                return ResourceManager.GetString("lblIntAxlSpcWithinHta", resourceCulture);
            }
        }

        internal static string lblIssuedToDate {
            get {
                return ResourceManager.GetString("lblIssuedToDate", resourceCulture);
            }
        }

        internal static string lblIssuedfromdate {
            get {
                return ResourceManager.GetString("lblIssuedfromdate", resourceCulture);
            }
        }

        internal static string lblIssuer {
            get {
                return ResourceManager.GetString("lblIssuer", resourceCulture);
            }
        }

        internal static string lblJur {
            get {
                return ResourceManager.GetString("lblJur", resourceCulture);
            }
        }

        internal static string lblLastUpdatedDate {
            get {
                return ResourceManager.GetString("lblLastUpdatedDate", resourceCulture);
            }
        }

        internal static string lblLdDestDisassembly {
            get {
                return ResourceManager.GetString("lblLdDestDisassembly", resourceCulture);
            }
        }

        internal static string lblLdDestined {
            get {
                return ResourceManager.GetString("lblLdDestined", resourceCulture);
            }
        }

        internal static string lblLdWgtExcHta {
            get {
                return ResourceManager.GetString("lblLdWgtExcHta", resourceCulture);
            }
        }

        internal static string lblLdWgtWitHta {
            get {
                return ResourceManager.GetString("lblLdWgtWitHta", resourceCulture);
            }
        }

        internal static string lblLegalName {
            get {
                return ResourceManager.GetString("lblLegalName", resourceCulture);
            }
        }

        internal static string lblLegendTextForInq {
            get {
                return ResourceManager.GetString("lblLegendTextForInq", resourceCulture);
            }
        }

        internal static string lblLength {
            get {
                return ResourceManager.GetString("lblLength", resourceCulture);
            }
        }

        internal static string lblLoadAndDimension {
            get {
                return ResourceManager.GetString("lblLoadAndDimension", resourceCulture);
            }
        }

        internal static string lblLoadCategory {
            get {
                return ResourceManager.GetString("lblLoadCategory", resourceCulture);
            }
        }

        internal static string lblLoadDescription {
            get {
                return ResourceManager.GetString("lblLoadDescription", resourceCulture);
            }
        }

        internal static string lblLoadDetails {
            get {
                return ResourceManager.GetString("lblLoadDetails", resourceCulture);
            }
        }

        internal static string lblLoadPanel1 {
            get {
                return ResourceManager.GetString("lblLoadPanel1", resourceCulture);
            }
        }

        internal static string lblLoadPanel2 {
            get {
                return ResourceManager.GetString("lblLoadPanel2", resourceCulture);
            }
        }

        internal static string lblLoadPanel3 {
            get {
                return ResourceManager.GetString("lblLoadPanel3", resourceCulture);
            }
        }

        internal static string lblLoadType {
            get {
                return ResourceManager.GetString("lblLoadType", resourceCulture);
            }
        }

        internal static string lblLogicChecks {
            get {
                return ResourceManager.GetString("lblLogicChecks", resourceCulture);
            }
        }

        internal static string lblMake {
            get {
                return ResourceManager.GetString("lblMake", resourceCulture);
            }
        }

        internal static string lblManualAdjAmt {
            get {
                return ResourceManager.GetString("lblManualAdjAmt", resourceCulture);
            }
        }

        internal static string lblMaxValue {
            get {
                return ResourceManager.GetString("lblMaxValue", resourceCulture);
            }
        }

        internal static string lblMaxWidth {
            get {
                return ResourceManager.GetString("lblMaxWidth", resourceCulture);
            }
        }

        internal static string lblMaximumHeight {
            get {
                return ResourceManager.GetString("lblMaximumHeight", resourceCulture);
            }
        }

        internal static string lblMaximumLength {
            get {
                return ResourceManager.GetString("lblMaximumLength", resourceCulture);
            }
        }

        internal static string lblMenuWebProc {
            get {
                return ResourceManager.GetString("lblMenuWebProc", resourceCulture);
            }
        }

        internal static string lblMessageEnglish {
            get {
                return ResourceManager.GetString("lblMessageEnglish", resourceCulture);
            }
        }

        internal static string lblMessageFrench {
            get {
                return ResourceManager.GetString("lblMessageFrench", resourceCulture);
            }
        }

        internal static string lblMinValue {
            get {
                return ResourceManager.GetString("lblMinValue", resourceCulture);
            }
        }

        internal static string lblMobCraneVceConf {
            get {
                return ResourceManager.GetString("lblMobCraneVceConf", resourceCulture);
            }
        }

        internal static string lblModel {
            get {
                return ResourceManager.GetString("lblModel", resourceCulture);
            }
        }

        internal static string lblModelNO {
            get {
                return ResourceManager.GetString("lblModelNO", resourceCulture);
            }
        }

        internal static string lblMonth {
            get {
                return ResourceManager.GetString("lblMonth", resourceCulture);
            }
        }

        internal static string lblMsgEng {
            get {
                return ResourceManager.GetString("lblMsgEng", resourceCulture);
            }
        }

        internal static string lblMsgFrench {
            get {
                return ResourceManager.GetString("lblMsgFrench", resourceCulture);
            }
        }

        internal static string lblMultiLane {
            get {
                return ResourceManager.GetString("lblMultiLane", resourceCulture);
            }
        }

        internal static string lblNSCNumber {
            get {
                return ResourceManager.GetString("lblNSCNumber", resourceCulture);
            }
        }

        internal static string lblNbrOfTires {
            get {
                return ResourceManager.GetString("lblNbrOfTires", resourceCulture);
            }
        }

        internal static string lblNew {
            get {
                return ResourceManager.GetString("lblNew", resourceCulture);
            }
        }

        internal static string lblNewPermitVCE {
            get {
                return ResourceManager.GetString("lblNewPermitVCE", resourceCulture);
            }
        }

        internal static string lblNext {
            get {
                return ResourceManager.GetString("lblNext", resourceCulture);
            }
        }

        internal static string lblNo {
            get {
                return ResourceManager.GetString("lblNo", resourceCulture);
            }
        }

        internal static string lblNoOfAxleOfBoomDolly {
            get {
                return ResourceManager.GetString("lblNoOfAxleOfBoomDolly", resourceCulture);
            }
        }

        internal static string lblNoOfCertificatesRequired {
            get {
                return ResourceManager.GetString("lblNoOfCertificatesRequired", resourceCulture);
            }
        }

        internal static string lblNoOfDays {
            get {
                return ResourceManager.GetString("lblNoOfDays", resourceCulture);
            }
        }

        internal static string lblNoOfDaysForEastern {
            get {
                return ResourceManager.GetString("lblNoOfDaysForEastern", resourceCulture);
            }
        }

        internal static string lblNoOfDaysForSummer {
            get {
                return ResourceManager.GetString("lblNoOfDaysForSummer", resourceCulture);
            }
        }

        internal static string lblNoOfIdenticalPermit {
            get {
                return ResourceManager.GetString("lblNoOfIdenticalPermit", resourceCulture);
            }
        }

        internal static string lblNormal {
            get {
                return ResourceManager.GetString("lblNormal", resourceCulture);
            }
        }

        internal static string lblOO {
            get {
                return ResourceManager.GetString("lblOO", resourceCulture);
            }
        }

        internal static string lblOOAccDetailsVer {
            get {
                return ResourceManager.GetString("lblOOAccDetailsVer", resourceCulture);
            }
        }

        internal static string lblOOAccountNo {
            get {
                return ResourceManager.GetString("lblOOAccountNo", resourceCulture);
            }
        }

        internal static string lblOR {
            get {
                return ResourceManager.GetString("lblOR", resourceCulture);
            }
        }

        internal static string lblOrigin {
            get {
                return ResourceManager.GetString("lblOrigin", resourceCulture);
            }
        }

        internal static string lblOtherDisplay {
            get {
                return ResourceManager.GetString("lblOtherDisplay", resourceCulture);
            }
        }

        internal static string lblOverLength {
            get {
                return ResourceManager.GetString("lblOverLength", resourceCulture);
            }
        }

        internal static string lblOverallHight {
            get {
                return ResourceManager.GetString("lblOverallHight", resourceCulture);
            }
        }

        internal static string lblOverallHightForFbt {
            get {
                return ResourceManager.GetString("lblOverallHightForFbt", resourceCulture);
            }
        }

        internal static string lblOverallWeight {
            get {
                return ResourceManager.GetString("lblOverallWeight", resourceCulture);
            }
        }

        internal static string lblOverallWidth {
            get {
                return ResourceManager.GetString("lblOverallWidth", resourceCulture);
            }
        }

        internal static string lblOverhang {
            get {
                return ResourceManager.GetString("lblOverhang", resourceCulture);
            }
        }

        internal static string lblPaymentDate {
            get {
                return ResourceManager.GetString("lblPaymentDate", resourceCulture);
            }
        }

        internal static string lblPaymentEndDate {
            get {
                return ResourceManager.GetString("lblPaymentEndDate", resourceCulture);
            }
        }

        internal static string lblPaymentStartDate {
            get {
                return ResourceManager.GetString("lblPaymentStartDate", resourceCulture);
            }
        }

        internal static string lblPercentageValue {
            get {
                return ResourceManager.GetString("lblPercentageValue", resourceCulture);
            }
        }

        internal static string lblPermitCode {
            get {
                return ResourceManager.GetString("lblPermitCode", resourceCulture);
            }
        }

        internal static string lblPermitEdits {
            get {
                return ResourceManager.GetString("lblPermitEdits", resourceCulture);
            }
        }

        internal static string lblPermitExpiryYear {
            get {
                return ResourceManager.GetString("lblPermitExpiryYear", resourceCulture);
            }
        }

        internal static string lblPermitNameEN {
            get {
                return ResourceManager.GetString("lblPermitNameEN", resourceCulture);
            }
        }

        internal static string lblPermitNameFR {
            get {
                return ResourceManager.GetString("lblPermitNameFR", resourceCulture);
            }
        }

        internal static string lblPermitNo {
            get {
                return ResourceManager.GetString("lblPermitNo", resourceCulture);
            }
        }

        internal static string lblPermitSpecialField {
            get {
                return ResourceManager.GetString("lblPermitSpecialField", resourceCulture);
            }
        }

        internal static string lblPermitType {
            get {
                return ResourceManager.GetString("lblPermitType", resourceCulture);
            }
        }

        internal static string lblPermitVCE {
            get {
                return ResourceManager.GetString("lblPermitVCE", resourceCulture);
            }
        }

        internal static string lblPermitVCENo {
            get {
                return ResourceManager.GetString("lblPermitVCENo", resourceCulture);
            }
        }

        internal static string lblPermitVCEReport {
            get {
                return ResourceManager.GetString("lblPermitVCEReport", resourceCulture);
            }
        }

        internal static string lblPermitYear {
            get {
                return ResourceManager.GetString("lblPermitYear", resourceCulture);
            }
        }

        internal static string lblPhoneNoCourier {
            get {
                return ResourceManager.GetString("lblPhoneNoCourier", resourceCulture);
            }
        }

        internal static string lblPmtAttUpload {
            get {
                return ResourceManager.GetString("lblPmtAttUpload", resourceCulture);
            }
        }

        internal static string lblPmtIssueFrmDt {
            get {
                return ResourceManager.GetString("lblPmtIssueFrmDt", resourceCulture);
            }
        }

        internal static string lblPmtIssueToDt {
            get {
                return ResourceManager.GetString("lblPmtIssueToDt", resourceCulture);
            }
        }

        internal static string lblPostPayment {
            get {
                return ResourceManager.GetString("lblPostPayment", resourceCulture);
            }
        }

        internal static string lblPostalZipCode {
            get {
                return ResourceManager.GetString("lblPostalZipCode", resourceCulture);
            }
        }

        internal static string lblPreThreshold {
            get {
                return ResourceManager.GetString("lblPreThreshold", resourceCulture);
            }
        }

        internal static string lblPrev {
            get {
                return ResourceManager.GetString("lblPrev", resourceCulture);
            }
        }

        internal static string lblProjectConf {
            get {
                return ResourceManager.GetString("lblProjectConf", resourceCulture);
            }
        }

        internal static string lblProvider {
            get {
                return ResourceManager.GetString("lblProvider", resourceCulture);
            }
        }

        internal static string lblPvmtConsForEachGrp {
            get {
                return ResourceManager.GetString("lblPvmtConsForEachGrp", resourceCulture);
            }
        }

        internal static string lblPvmtConsideration {
            get {
                return ResourceManager.GetString("lblPvmtConsideration", resourceCulture);
            }
        }

        internal static string lblQuadAxleUnit {
            get {
                return ResourceManager.GetString("lblQuadAxleUnit", resourceCulture);
            }
        }

        internal static string lblQueueHistory {
            get {
                return ResourceManager.GetString("lblQueueHistory", resourceCulture);
            }
        }

        internal static string lblRearOverhang {
            get {
                return ResourceManager.GetString("lblRearOverhang", resourceCulture);
            }
        }

        internal static string lblReduced {
            get {
                return ResourceManager.GetString("lblReduced", resourceCulture);
            }
        }

        internal static string lblRenewalNotice {
            get {
                return ResourceManager.GetString("lblRenewalNotice", resourceCulture);
            }
        }

        internal static string lblReportTitle {
            get {
                return ResourceManager.GetString("lblReportTitle", resourceCulture);
            }
        }

        internal static string lblReqFromDt {
            get {
                return ResourceManager.GetString("lblReqFromDt", resourceCulture);
            }
        }

        internal static string lblReqToDt {
            get {
                return ResourceManager.GetString("lblReqToDt", resourceCulture);
            }
        }

        internal static string lblRoadBulMachineVceConf {
            get {
                return ResourceManager.GetString("lblRoadBulMachineVceConf", resourceCulture);
            }
        }

        internal static string lblRole {
            get {
                return ResourceManager.GetString("lblRole", resourceCulture);
            }
        }

        internal static string lblRouting {
            get {
                return ResourceManager.GetString("lblRouting", resourceCulture);
            }
        }

        internal static string lblRule1 {
            get {
                return ResourceManager.GetString("lblRule1", resourceCulture);
            }
        }

        internal static string lblSVCSpecific {
            get {
                return ResourceManager.GetString("lblSVCSpecific", resourceCulture);
            }
        }

        internal static string lblSelectBatchProcess {
            get {
                return ResourceManager.GetString("lblSelectBatchProcess", resourceCulture);
            }
        }

        internal static string lblSerialNo {
            get {
                return ResourceManager.GetString("lblSerialNo", resourceCulture);
            }
        }

        internal static string lblServiceLocation {
            get {
                return ResourceManager.GetString("lblServiceLocation", resourceCulture);
            }
        }

        internal static string lblShipping {
            get {
                return ResourceManager.GetString("lblShipping", resourceCulture);
            }
        }

        internal static string lblSingleAxleUnit {
            get {
                return ResourceManager.GetString("lblSingleAxleUnit", resourceCulture);
            }
        }

        internal static string lblSingleConf {
            get {
                return ResourceManager.GetString("lblSingleConf", resourceCulture);
            }
        }

        internal static string lblSpecialWts {
            get {
                return ResourceManager.GetString("lblSpecialWts", resourceCulture);
            }
        }

        internal static string lblStartDate {
            get {
                return ResourceManager.GetString("lblStartDate", resourceCulture);
            }
        }

        internal static string lblStartDate1 {
            get {
                return ResourceManager.GetString("lblStartDate1", resourceCulture);
            }
        }

        internal static string lblStartDate2 {
            get {
                return ResourceManager.GetString("lblStartDate2", resourceCulture);
            }
        }

        internal static string lblStartDate3 {
            get {
                return ResourceManager.GetString("lblStartDate3", resourceCulture);
            }
        }

        internal static string lblStatus {
            get {
                return ResourceManager.GetString("lblStatus", resourceCulture);
            }
        }

        internal static string lblStdAnnual {
            get {
                return ResourceManager.GetString("lblStdAnnual", resourceCulture);
            }
        }

        internal static string lblStdProject {
            get {
                return ResourceManager.GetString("lblStdProject", resourceCulture);
            }
        }

        internal static string lblSubCategory {
            get {
                return ResourceManager.GetString("lblSubCategory", resourceCulture);
            }
        }

        internal static string lblThreeAxleGrp {
            get {
                return ResourceManager.GetString("lblThreeAxleGrp", resourceCulture);
            }
        }

        internal static string lblToTravelDate {
            get {
                return ResourceManager.GetString("lblToTravelDate", resourceCulture);
            }
        }

        internal static string lblToalWgtReqestedN {
            get {
                return ResourceManager.GetString("lblToalWgtReqestedN", resourceCulture);
            }
        }

        internal static string lblToalWgtReqestedR {
            get {
                return ResourceManager.GetString("lblToalWgtReqestedR", resourceCulture);
            }
        }

        internal static string lblTodate {
            get {
                return ResourceManager.GetString("lblTodate", resourceCulture);
            }
        }

        internal static string lblTotalDistance {
            get {
                return ResourceManager.GetString("lblTotalDistance", resourceCulture);
            }
        }

        internal static string lblTotalNoOfAxles {
            get {
                return ResourceManager.GetString("lblTotalNoOfAxles", resourceCulture);
            }
        }

        internal static string lblTotalWeightRequestedThreshold {
            get {
                return ResourceManager.GetString("lblTotalWeightRequestedThreshold", resourceCulture);
            }
        }

        internal static string lblTransRevenue {
            get {
                return ResourceManager.GetString("lblTransRevenue", resourceCulture);
            }
        }

        internal static string lblTransaction {
            get {
                return ResourceManager.GetString("lblTransaction", resourceCulture);
            }
        }

        internal static string lblTridemAxleUnit {
            get {
                return ResourceManager.GetString("lblTridemAxleUnit", resourceCulture);
            }
        }

        internal static string lblTwoAxleGrp {
            get {
                return ResourceManager.GetString("lblTwoAxleGrp", resourceCulture);
            }
        }

        internal static string lblTwoLane {
            get {
                return ResourceManager.GetString("lblTwoLane", resourceCulture);
            }
        }

        internal static string lblTypeAddress {
            get {
                return ResourceManager.GetString("lblTypeAddress", resourceCulture);
            }
        }

        internal static string lblUCIntraAxleSpacing {
            get {
                return ResourceManager.GetString("lblUCIntraAxleSpacing", resourceCulture);
            }
        }

        internal static string lblUCMfgRate {
            get {
                return ResourceManager.GetString("lblUCMfgRate", resourceCulture);
            }
        }

        internal static string lblUCRequestedWeight {
            get {
                return ResourceManager.GetString("lblUCRequestedWeight", resourceCulture);
            }
        }

        internal static string lblUCRequestedWeightE {
            get {
                return ResourceManager.GetString("lblUCRequestedWeightE", resourceCulture);
            }
        }

        internal static string lblUCRequestedWeightN {
            get {
                return ResourceManager.GetString("lblUCRequestedWeightN", resourceCulture);
            }
        }

        internal static string lblUCRequestedWeightR {
            get {
                return ResourceManager.GetString("lblUCRequestedWeightR", resourceCulture);
            }
        }

        internal static string lblUCTireSize {
            get {
                return ResourceManager.GetString("lblUCTireSize", resourceCulture);
            }
        }

        internal static string lblUcTireRating {
            get {
                return ResourceManager.GetString("lblUcTireRating", resourceCulture);
            }
        }

        internal static string lblUpdatePermit {
            get {
                return ResourceManager.GetString("lblUpdatePermit", resourceCulture);
            }
        }

        internal static string lblUpdatePermitVCE {
            get {
                return ResourceManager.GetString("lblUpdatePermitVCE", resourceCulture);
            }
        }

        internal static string lblUpload {
            get {
                return ResourceManager.GetString("lblUpload", resourceCulture);
            }
        }

        internal static string lblUserId {
            get {
                return ResourceManager.GetString("lblUserId", resourceCulture);
            }
        }

        internal static string lblVCE {
            get {
                return ResourceManager.GetString("lblVCE", resourceCulture);
            }
        }

        internal static string lblVCEDetails {
            get {
                return ResourceManager.GetString("lblVCEDetails", resourceCulture);
            }
        }

        internal static string lblVCERequestDetails {
            get {
                return ResourceManager.GetString("lblVCERequestDetails", resourceCulture);
            }
        }

        internal static string lblVCEType {
            get {
                return ResourceManager.GetString("lblVCEType", resourceCulture);
            }
        }

        internal static string lblValue {
            get {
                return ResourceManager.GetString("lblValue", resourceCulture);
            }
        }

        internal static string lblVceNo {
            get {
                return ResourceManager.GetString("lblVceNo", resourceCulture);
            }
        }

        internal static string lblViaStop {
            get {
                return ResourceManager.GetString("lblViaStop", resourceCulture);
            }
        }

        internal static string lblWaivingFee {
            get {
                return ResourceManager.GetString("lblWaivingFee", resourceCulture);
            }
        }

        internal static string lblWeight {
            get {
                return ResourceManager.GetString("lblWeight", resourceCulture);
            }
        }

        internal static string lblWeightRestriction {
            get {
                return ResourceManager.GetString("lblWeightRestriction", resourceCulture);
            }
        }

        internal static string lblWelcome {
            get {
                return ResourceManager.GetString("lblWelcome", resourceCulture);
            }
        }

        internal static string lblWgt {
            get {
                return ResourceManager.GetString("lblWgt", resourceCulture);
            }
        }

        internal static string lblWgtChart {
            get {
                return ResourceManager.GetString("lblWgtChart", resourceCulture);
            }
        }

        internal static string lblWidth {
            get {
                return ResourceManager.GetString("lblWidth", resourceCulture);
            }
        }

        internal static string lblWidthM {
            get {
                return ResourceManager.GetString("lblWidthM", resourceCulture);
            }
        }

        internal static string lblWip {
            get {
                return ResourceManager.GetString("lblWip", resourceCulture);
            }
        }

        internal static string lblWithinElreria {
            get {
                return ResourceManager.GetString("lblWithinElreria", resourceCulture);
            }
        }

        internal static string lblYear {
            get {
                return ResourceManager.GetString("lblYear", resourceCulture);
            }
        }

        internal static string lblYes {
            get {
                return ResourceManager.GetString("lblYes", resourceCulture);
            }
        }

        internal static string ttlAccountDetails {
            get {
                return ResourceManager.GetString("ttlAccountDetails", resourceCulture);
            }
        }

        internal static string ttlAccountEnquiry {
            get {
                return ResourceManager.GetString("ttlAccountEnquiry", resourceCulture);
            }
        }

        internal static string ttlAccountSearch {
            get {
                return ResourceManager.GetString("ttlAccountSearch", resourceCulture);
            }
        }

        internal static string ttlApplicationEnquiry {
            get {
                return ResourceManager.GetString("ttlApplicationEnquiry", resourceCulture);
            }
        }

        internal static string ttlBatchProcess {
            get {
                return ResourceManager.GetString("ttlBatchProcess", resourceCulture);
            }
        }

        internal static string ttlBatchProcessEnquiry {
            get {
                return ResourceManager.GetString("ttlBatchProcessEnquiry", resourceCulture);
            }
        }

        internal static string ttlBilling {
            get {
                return ResourceManager.GetString("ttlBilling", resourceCulture);
            }
        }

        internal static string ttlBridgeFormula {
            get {
                return ResourceManager.GetString("ttlBridgeFormula", resourceCulture);
            }
        }

        internal static string ttlBridgeWegCal {
            get {
                return ResourceManager.GetString("ttlBridgeWegCal", resourceCulture);
            }
        }

        internal static string ttlCertificateSearch {
            get {
                return ResourceManager.GetString("ttlCertificateSearch", resourceCulture);
            }
        }

        internal static string ttlClientSelect {
            get {
                return ResourceManager.GetString("ttlClientSelect", resourceCulture);
            }
        }

        internal static string ttlCommentHistoryEnquiry {
            get {
                return ResourceManager.GetString("ttlCommentHistoryEnquiry", resourceCulture);
            }
        }

        internal static string ttlDailyProductionRevenueSearch {
            get {
                return ResourceManager.GetString("ttlDailyProductionRevenueSearch", resourceCulture);
            }
        }

        internal static string ttlDisplayPage {
            get {
                return ResourceManager.GetString("ttlDisplayPage", resourceCulture);
            }
        }

        internal static string ttlHeader {
            get {
                return ResourceManager.GetString("ttlHeader", resourceCulture);
            }
        }

        internal static string ttlLedgerReport {
            get {
                return ResourceManager.GetString("ttlLedgerReport", resourceCulture);
            }
        }

        internal static string ttlLoadDimensionDetails {
            get {
                return ResourceManager.GetString("ttlLoadDimensionDetails", resourceCulture);
            }
        }

        internal static string ttlMonitoringWorkflowSearch {
            get {
                return ResourceManager.GetString("ttlMonitoringWorkflowSearch", resourceCulture);
            }
        }

        internal static string ttlPermitConditions {
            get {
                return ResourceManager.GetString("ttlPermitConditions", resourceCulture);
            }
        }

        internal static string ttlPermitDefinitionCondition {
            get {
                return ResourceManager.GetString("ttlPermitDefinitionCondition", resourceCulture);
            }
        }

        internal static string ttlPermitDefinitionFeeLogic {
            get {
                return ResourceManager.GetString("ttlPermitDefinitionFeeLogic", resourceCulture);
            }
        }

        internal static string ttlPermitDefinitionGeneral {
            get {
                return ResourceManager.GetString("ttlPermitDefinitionGeneral", resourceCulture);
            }
        }

        internal static string ttlPermitSearch {
            get {
                return ResourceManager.GetString("ttlPermitSearch", resourceCulture);
            }
        }

        internal static string ttlProductionRevenueSearch {
            get {
                return ResourceManager.GetString("ttlProductionRevenueSearch", resourceCulture);
            }
        }

        internal static string ttlReportSearch {
            get {
                return ResourceManager.GetString("ttlReportSearch", resourceCulture);
            }
        }

        internal static string ttlReprintPermit {
            get {
                return ResourceManager.GetString("ttlReprintPermit", resourceCulture);
            }
        }

        internal static string ttlReprintRenewalNotice {
            get {
                return ResourceManager.GetString("ttlReprintRenewalNotice", resourceCulture);
            }
        }

        internal static string ttlSVC {
            get {
                return ResourceManager.GetString("ttlSVC", resourceCulture);
            }
        }

        internal static string ttlTransactionEnquiry {
            get {
                return ResourceManager.GetString("ttlTransactionEnquiry", resourceCulture);
            }
        }

        internal static string ttlTransactionSearch {
            get {
                return ResourceManager.GetString("ttlTransactionSearch", resourceCulture);
            }
        }

        internal static string ttlTransactionsRevenue {
            get {
                return ResourceManager.GetString("ttlTransactionsRevenue", resourceCulture);
            }
        }

        internal static string ttlWebProcessingPending {
            get {
                return ResourceManager.GetString("ttlWebProcessingPending", resourceCulture);
            }
        }

        internal static string ttlWebProcessingSubmit {
            get {
                return ResourceManager.GetString("ttlWebProcessingSubmit", resourceCulture);
            }
        }

        internal static string ttlWipSearchPage {
            get {
                return ResourceManager.GetString("ttlWipSearchPage", resourceCulture);
            }
        }

        internal static string ttlWorkFlowDimensionConfiguration {
            get {
                return ResourceManager.GetString("ttlWorkFlowDimensionConfiguration", resourceCulture);
            }
        }

        internal static string txtAllOffices {
            get {
                return ResourceManager.GetString("txtAllOffices", resourceCulture);
            }
        }

        internal static string txtdays {
            get {
                return ResourceManager.GetString("txtdays", resourceCulture);
            }
        }

        internal static string txtyears {
            get {
                return ResourceManager.GetString("txtyears", resourceCulture);
            }
        }
    }
}
