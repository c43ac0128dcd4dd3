namespace Utility.Standard.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class AppResources {
        
        public static string lbtnCdlis {
            get {
                return getResourceString("lbtnCdlis", resourceCulture);
            }
        }
        
        public static string lbtnClickHere {
            get {
                return getResourceString("lbtnClickHere", resourceCulture);
            }
        }
        
        public static string lbtnDisplayInvoice {
            get {
                return getResourceString("lbtnDisplayInvoice", resourceCulture);
            }
        }
        
        public static string lbtnDisplayTear {
            get {
                return getResourceString("lbtnDisplayTear", resourceCulture);
            }
        }
        
        public static string lbtnDlInq {
            get {
                return getResourceString("lbtnDlInq", resourceCulture);
            }
        }
        
        public static string lbtnFirstPage {
            get {
                return getResourceString("lbtnFirstPage", resourceCulture);
            }
        }
        
        public static string lbtnHideMap {
            get {
                return getResourceString("lbtnHideMap", resourceCulture);
            }
        }
        
        public static string lbtnLastPage {
            get {
                return getResourceString("lbtnLastPage", resourceCulture);
            }
        }
        
        public static string lbtnNdr {
            get {
                return getResourceString("lbtnNdr", resourceCulture);
            }
        }
        
        public static string lbtnNext {
            get {
                return getResourceString("lbtnNext", resourceCulture);
            }
        }
        
        public static string lbtnNextPage {
            get {
                return getResourceString("lbtnNextPage", resourceCulture);
            }
        }
        
        public static string lbtnPdps {
            get {
                return getResourceString("lbtnPdps", resourceCulture);
            }
        }
        
        public static string lbtnPrevious {
            get {
                return getResourceString("lbtnPrevious", resourceCulture);
            }
        }
        
        public static string lbtnPreviousPage {
            get {
                return getResourceString("lbtnPreviousPage", resourceCulture);
            }
        }
        
        public static string lbtnShowHandLog {
            get {
                return getResourceString("lbtnShowHandLog", resourceCulture);
            }
        }
        
        public static string lbtnShowHistory {
            get {
                return getResourceString("lbtnShowHistory", resourceCulture);
            }
        }
        
        public static string lbtnShowMap {
            get {
                return getResourceString("lbtnShowMap", resourceCulture);
            }
        }
        
        public static string lbtnSsolv {
            get {
                return getResourceString("lbtnSsolv", resourceCulture);
            }
        }
        
        public static string lbtnValidate {
            get {
                return getResourceString("lbtnValidate", resourceCulture);
            }
        }
        
        public static string lbtnVehicleTransaction {
            get {
                return getResourceString("lbtnVehicleTransaction", resourceCulture);
            }
        }
        
        public static string lbtnWgtGroup {
            get {
                return getResourceString("lbtnWgtGroup", resourceCulture);
            }
        }
        
        public static string lbtnWgtGroupSupplementBase {
            get {
                return getResourceString("lbtnWgtGroupSupplementBase", resourceCulture);
            }
        }
        
        public static string lnkbtnLogIn {
            get {
                return getResourceString("lnkbtnLogIn", resourceCulture);
            }
        }
        
        public static string lnkChangeUser {
            get {
                return getResourceString("lnkChangeUser", resourceCulture);
            }
        }
        
        public static string localRoadMessage {
            get {
                return getResourceString("localRoadMessage", resourceCulture);
            }
        }
        
        public static string logOutMessageForExternal {
            get {
                return getResourceString("logOutMessageForExternal", resourceCulture);
            }
        }
        
        public static string logOutMessageForInternal {
            get {
                return getResourceString("logOutMessageForInternal", resourceCulture);
            }
        }
        
        public static string lstItmDeleteVehicle {
            get {
                return getResourceString("lstItmDeleteVehicle", resourceCulture);
            }
        }
        
        public static string lstItmIRPSupplement {
            get {
                return getResourceString("lstItmIRPSupplement", resourceCulture);
            }
        }
        
        public static string lstItmRefresh {
            get {
                return getResourceString("lstItmRefresh", resourceCulture);
            }
        }
        
        public static string lstItmReport {
            get {
                return getResourceString("lstItmReport", resourceCulture);
            }
        }
        
        public static string lstItmSecondHalfPayment {
            get {
                return getResourceString("lstItmSecondHalfPayment", resourceCulture);
            }
        }
        
        public static string lstItmTEAR {
            get {
                return getResourceString("lstItmTEAR", resourceCulture);
            }
        }
        
        public static string lstItmUpdate {
            get {
                return getResourceString("lstItmUpdate", resourceCulture);
            }
        }
        
        public static string mailSentFail {
            get {
                return getResourceString("mailSentFail", resourceCulture);
            }
        }
        
        public static string mailSentSuccess {
            get {
                return getResourceString("mailSentSuccess", resourceCulture);
            }
        }
        
        public static string ManualReviewRestrictionExists {
            get {
                return getResourceString("ManualReviewRestrictionExists", resourceCulture);
            }
        }
        
        public static string msgEPaymentWarning {
            get {
                return getResourceString("msgEPaymentWarning", resourceCulture);
            }
        }
        
        public static string NonDivisible120 {
            get {
                return getResourceString("NonDivisible120", resourceCulture);
            }
        }
        
        public static string NonResident {
            get {
                return getResourceString("NonResident", resourceCulture);
            }
        }
        
        public static string NonResidentCustomCombineTax {
            get {
                return getResourceString("NonResidentCustomCombineTax", resourceCulture);
            }
        }
        
        public static string NonResidentFuel {
            get {
                return getResourceString("NonResidentFuel", resourceCulture);
            }
        }
        
        public static string NotificationSearchLbl {
            get {
                return getResourceString("NotificationSearchLbl", resourceCulture);
            }
        }
        
        public static string OOlbl {
            get {
                return getResourceString("OOlbl", resourceCulture);
            }
        }
        
        public static string OutstandingChk {
            get {
                return getResourceString("OutstandingChk", resourceCulture);
            }
        }
        
        public static string Oversize {
            get {
                return getResourceString("Oversize", resourceCulture);
            }
        }
        
        public static string OverweightOnBridge {
            get {
                return getResourceString("OverweightOnBridge", resourceCulture);
            }
        }
        
        public static string pay {
            get {
                return getResourceString("pay", resourceCulture);
            }
        }
        
        public static string PermitDetailsShort {
            get {
                return getResourceString("PermitDetailsShort", resourceCulture);
            }
        }
        
        public static string PermitVehicles {
            get {
                return getResourceString("PermitVehicles", resourceCulture);
            }
        }
        
        public static string PhysicalCashDrawerTitle {
            get {
                return getResourceString("PhysicalCashDrawerTitle", resourceCulture);
            }
        }
        
        public static string PreDefinedRoute {
            get {
                return getResourceString("PreDefinedRoute", resourceCulture);
            }
        }
        
        public static string Prepaid {
            get {
                return getResourceString("Prepaid", resourceCulture);
            }
        }
        
        public static string PrepaidStoredCreditEnquiry {
            get {
                return getResourceString("PrepaidStoredCreditEnquiry", resourceCulture);
            }
        }
        
        public static string PrepaidStoredCreditSearch {
            get {
                return getResourceString("PrepaidStoredCreditSearch", resourceCulture);
            }
        }
        
        public static string privacyPolicy1 {
            get {
                return getResourceString("privacyPolicy1", resourceCulture);
            }
        }
        
        public static string privacyPolicy2 {
            get {
                return getResourceString("privacyPolicy2", resourceCulture);
            }
        }
        
        public static string privacyPolicy3 {
            get {
                return getResourceString("privacyPolicy3", resourceCulture);
            }
        }
        
        public static string privacyPolicy4 {
            get {
                return getResourceString("privacyPolicy4", resourceCulture);
            }
        }
        
        public static string privacyPolicy5 {
            get {
                return getResourceString("privacyPolicy5", resourceCulture);
            }
        }
        
        public static string ProceedAndAddAnotherVehicle {
            get {
                return getResourceString("ProceedAndAddAnotherVehicle", resourceCulture);
            }
        }
        
        public static string ProceedAndUpdateAnotherVehicle {
            get {
                return getResourceString("ProceedAndUpdateAnotherVehicle", resourceCulture);
            }
        }
        
        public static string QueueHoldDays {
            get {
                return getResourceString("QueueHoldDays", resourceCulture);
            }
        }
        
        public static string radioSelectReissue {
            get {
                return getResourceString("radioSelectReissue", resourceCulture);
            }
        }
        
        public static string ReplacementVehicledetails {
            get {
                return getResourceString("ReplacementVehicledetails", resourceCulture);
            }
        }
        
        public static string ReRegistrationFees {
            get {
                return getResourceString("ReRegistrationFees", resourceCulture);
            }
        }
        
        public static string ResetAnalysis {
            get {
                return getResourceString("ResetAnalysis", resourceCulture);
            }
        }
        
        public static string Resident {
            get {
                return getResourceString("Resident", resourceCulture);
            }
        }
        
        public static string RestrictionsAndWarningsShort {
            get {
                return getResourceString("RestrictionsAndWarningsShort", resourceCulture);
            }
        }
        
        public static string RunAnalysis {
            get {
                return getResourceString("RunAnalysis", resourceCulture);
            }
        }
        
        public static string SaveAndSubmit {
            get {
                return getResourceString("SaveAndSubmit", resourceCulture);
            }
        }
        
        public static string Server {
            get {
                return getResourceString("Server", resourceCulture);
            }
        }
        
        public static string ShortFormToShowInCollapsedSidebar {
            get {
                return getResourceString("ShortFormToShowInCollapsedSidebar", resourceCulture);
            }
        }
        
        public static string SpecialSize {
            get {
                return getResourceString("SpecialSize", resourceCulture);
            }
        }
        
        public static string StateFee {
            get {
                return getResourceString("StateFee", resourceCulture);
            }
        }
        
        public static string StateFeeCredit {
            get {
                return getResourceString("StateFeeCredit", resourceCulture);
            }
        }
        
        public static string StateFeeExcessCredit {
            get {
                return getResourceString("StateFeeExcessCredit", resourceCulture);
            }
        }
        
        public static string hdrOPA {
            get {
                return getResourceString("hdrOPA", resourceCulture);
            }
        }
        
        public static string subCTSMCnowInvitation {
            get {
                return getResourceString("subCTSMCnowInvitation", resourceCulture);
            }
        }
        
        public static string subFleetInsuranceExpired {
            get {
                return getResourceString("subFleetInsuranceExpired", resourceCulture);
            }
        }
        
        public static string subVinCorrReq {
            get {
                return getResourceString("subVinCorrReq", resourceCulture);
            }
        }
        
        public static string subWebProcessingAcr {
            get {
                return getResourceString("subWebProcessingAcr", resourceCulture);
            }
        }
        
        public static string subWebProcessingApr {
            get {
                return getResourceString("subWebProcessingApr", resourceCulture);
            }
        }
        
        public static string subWVDMVMCSInvitation1 {
            get {
                return getResourceString("subWVDMVMCSInvitation1", resourceCulture);
            }
        }
        
        public static string Tax_Commission {
            get {
                return getResourceString("Tax_Commission", resourceCulture);
            }
        }
        
        public static string tbAccountBtn {
            get {
                return getResourceString("tbAccountBtn", resourceCulture);
            }
        }
        
        public static string tbCredentialBtn {
            get {
                return getResourceString("tbCredentialBtn", resourceCulture);
            }
        }
        
        public static string tbCredentials {
            get {
                return getResourceString("tbCredentials", resourceCulture);
            }
        }
        
        public static string tbEnquiries {
            get {
                return getResourceString("tbEnquiries", resourceCulture);
            }
        }
        
        public static string tbFleetBtn {
            get {
                return getResourceString("tbFleetBtn", resourceCulture);
            }
        }
        
        public static string tbInquiriesBtn {
            get {
                return getResourceString("tbInquiriesBtn", resourceCulture);
            }
        }
        
        public static string tbJurisdictionBtn {
            get {
                return getResourceString("tbJurisdictionBtn", resourceCulture);
            }
        }
        
        public static string tbMainMenu {
            get {
                return getResourceString("tbMainMenu", resourceCulture);
            }
        }
        
        public static string tbPaymentBtn {
            get {
                return getResourceString("tbPaymentBtn", resourceCulture);
            }
        }
        
        public static string tbPremitBtn {
            get {
                return getResourceString("tbPremitBtn", resourceCulture);
            }
        }
        
        public static string tbWgtGroup {
            get {
                return getResourceString("tbWgtGroup", resourceCulture);
            }
        }
        
        public static string TempTrailer {
            get {
                return getResourceString("TempTrailer", resourceCulture);
            }
        }
        
        public static string TermExcessWeightFees {
            get {
                return getResourceString("TermExcessWeightFees", resourceCulture);
            }
        }
        
        public static string TermFuelFees {
            get {
                return getResourceString("TermFuelFees", resourceCulture);
            }
        }
        
        public static string titleDeactivate {
            get {
                return getResourceString("titleDeactivate", resourceCulture);
            }
        }
        
        public static string titleFullScreen {
            get {
                return getResourceString("titleFullScreen", resourceCulture);
            }
        }
        
        public static string titleHome {
            get {
                return getResourceString("titleHome", resourceCulture);
            }
        }
        
        public static string titleIconToolbar {
            get {
                return getResourceString("titleIconToolbar", resourceCulture);
            }
        }
        
        public static string titlePan {
            get {
                return getResourceString("titlePan", resourceCulture);
            }
        }
        
        public static string titleSwitchBasemap {
            get {
                return getResourceString("titleSwitchBasemap", resourceCulture);
            }
        }
        
        public static string titleZoomFullExtent {
            get {
                return getResourceString("titleZoomFullExtent", resourceCulture);
            }
        }
        
        public static string titleZoomIn {
            get {
                return getResourceString("titleZoomIn", resourceCulture);
            }
        }
        
        public static string titleZoomMinus {
            get {
                return getResourceString("titleZoomMinus", resourceCulture);
            }
        }
        
        public static string titleZoomNext {
            get {
                return getResourceString("titleZoomNext", resourceCulture);
            }
        }
        
        public static string titleZoomOut {
            get {
                return getResourceString("titleZoomOut", resourceCulture);
            }
        }
        
        public static string titleZoomPlus {
            get {
                return getResourceString("titleZoomPlus", resourceCulture);
            }
        }
        
        public static string titleZoomPrev {
            get {
                return getResourceString("titleZoomPrev", resourceCulture);
            }
        }
        
        public static string TolerancePermit10 {
            get {
                return getResourceString("TolerancePermit10", resourceCulture);
            }
        }
        
        public static string tooltipLastInactiveDate {
            get {
                return getResourceString("tooltipLastInactiveDate", resourceCulture);
            }
        }
        
        public static string TriplesCabOverConventional {
            get {
                return getResourceString("TriplesCabOverConventional", resourceCulture);
            }
        }
        
        public static string TriplesConventional {
            get {
                return getResourceString("TriplesConventional", resourceCulture);
            }
        }
        
        public static string TriplesTotal {
            get {
                return getResourceString("TriplesTotal", resourceCulture);
            }
        }
        
        public static string TriplesTruck {
            get {
                return getResourceString("TriplesTruck", resourceCulture);
            }
        }
        
        public static string ttlconditions {
            get {
                return getResourceString("ttlconditions", resourceCulture);
            }
        }
        
        public static string ttlLoadDimensionDetails {
            get {
                return getResourceString("ttlLoadDimensionDetails", resourceCulture);
            }
        }
        
        public static string ttlPermitDetails {
            get {
                return getResourceString("ttlPermitDetails", resourceCulture);
            }
        }
        
        public static string ttlSVC {
            get {
                return getResourceString("ttlSVC", resourceCulture);
            }
        }
        
        public static string txtAllOffice {
            get {
                return getResourceString("txtAllOffice", resourceCulture);
            }
        }
        
        public static string txtBatchProcessLoading {
            get {
                return getResourceString("txtBatchProcessLoading", resourceCulture);
            }
        }
        
        public static string txtBatchProcessLoading2 {
            get {
                return getResourceString("txtBatchProcessLoading2", resourceCulture);
            }
        }
        
        public static string txtBatchRemittal {
            get {
                return getResourceString("txtBatchRemittal", resourceCulture);
            }
        }
        
        public static string txtCancelQuarter {
            get {
                return getResourceString("txtCancelQuarter", resourceCulture);
            }
        }
        
        public static string txtClickHere {
            get {
                return getResourceString("txtClickHere", resourceCulture);
            }
        }
        
        public static string txtCollected {
            get {
                return getResourceString("txtCollected", resourceCulture);
            }
        }
        
        public static string txtDimensionsTitle {
            get {
                return getResourceString("txtDimensionsTitle", resourceCulture);
            }
        }
        
        public static string txtDimensionsTitleTrip {
            get {
                return getResourceString("txtDimensionsTitleTrip", resourceCulture);
            }
        }
        
        public static string txtForgotPwd {
            get {
                return getResourceString("txtForgotPwd", resourceCulture);
            }
        }
        
        public static string txtIftaDecal {
            get {
                return getResourceString("txtIftaDecal", resourceCulture);
            }
        }
        
        public static string txtInsuranceWarning {
            get {
                return getResourceString("txtInsuranceWarning", resourceCulture);
            }
        }
        
        public static string txtInvalidUrl {
            get {
                return getResourceString("txtInvalidUrl", resourceCulture);
            }
        }
        
        public static string txtLoginTitle {
            get {
                return getResourceString("txtLoginTitle", resourceCulture);
            }
        }
        
        public static string txtMenuFinder {
            get {
                return getResourceString("txtMenuFinder", resourceCulture);
            }
        }
        
        public static string txtmidwaypoint {
            get {
                return getResourceString("txtmidwaypoint", resourceCulture);
            }
        }
        
        public static string txtNotRequired {
            get {
                return getResourceString("txtNotRequired", resourceCulture);
            }
        }
        
        public static string txtOverWeigthPermitWarning {
            get {
                return getResourceString("txtOverWeigthPermitWarning", resourceCulture);
            }
        }
        
        public static string txtOwner {
            get {
                return getResourceString("txtOwner", resourceCulture);
            }
        }
        
        public static string txtRegOnly {
            get {
                return getResourceString("txtRegOnly", resourceCulture);
            }
        }
        
        public static string txtTrailer {
            get {
                return getResourceString("txtTrailer", resourceCulture);
            }
        }
        
        public static string txtUserNameReqError {
            get {
                return getResourceString("txtUserNameReqError", resourceCulture);
            }
        }
        
        public static string txtWebUser10PercentMsg {
            get {
                return getResourceString("txtWebUser10PercentMsg", resourceCulture);
            }
        }
        
        public static string UpdateAnotherVehicle {
            get {
                return getResourceString("UpdateAnotherVehicle", resourceCulture);
            }
        }
        
        public static string UpdateExistingVehicle {
            get {
                return getResourceString("UpdateExistingVehicle", resourceCulture);
            }
        }
        
        public static string UsBusinessDayFlAmt {
            get {
                return getResourceString("UsBusinessDayFlAmt", resourceCulture);
            }
        }
        
        public static string VehicleHistoryInquiry {
            get {
                return getResourceString("VehicleHistoryInquiry", resourceCulture);
            }
        }
        
        public static string VehicleInquiry {
            get {
                return getResourceString("VehicleInquiry", resourceCulture);
            }
        }
        
        public static string VehicleType {
            get {
                return getResourceString("VehicleType", resourceCulture);
            }
        }
        
        public static string VinSearchCriteria {
            get {
                return getResourceString("VinSearchCriteria", resourceCulture);
            }
        }
        
        public static string VWAUsed {
            get {
                return getResourceString("VWAUsed", resourceCulture);
            }
        }
        
        public static string windowName {
            get {
                return getResourceString("windowName", resourceCulture);
            }
        }
        
        public static string Wire_Transfer {
            get {
                return getResourceString("Wire_Transfer", resourceCulture);
            }
        }
        
        public static string zipLbl {
            get {
                return getResourceString("zipLbl", resourceCulture);
            }
        }
        
        public static string lblAuditGoal {
            get {
                return getResourceString("lblAuditGoal", resourceCulture);
            }
        }
        
        public static string lblAuditSelectionDt {
            get {
                return getResourceString("lblAuditSelectionDt", resourceCulture);
            }
        }
        
        public static string lblAuditType {
            get {
                return getResourceString("lblAuditType", resourceCulture);
            }
        }
        
        public static string lblManageAudit {
            get {
                return getResourceString("lblManageAudit", resourceCulture);
            }
        }
        
        public static string lblAssignedDate {
            get {
                return getResourceString("lblAssignedDate", resourceCulture);
            }
        }
        
        public static string lblAuditAppoinmentDt {
            get {
                return getResourceString("lblAuditAppoinmentDt", resourceCulture);
            }
        }
        
        public static string lblAuditDeliveryDt {
            get {
                return getResourceString("lblAuditDeliveryDt", resourceCulture);
            }
        }
        
        public static string lblAuditId {
            get {
                return getResourceString("lblAuditId", resourceCulture);
            }
        }
        
        public static string lblAuditNotificationPackage {
            get {
                return getResourceString("lblAuditNotificationPackage", resourceCulture);
            }
        }
        
        public static string lblAuditorProgramCheckList {
            get {
                return getResourceString("lblAuditorProgramCheckList", resourceCulture);
            }
        }

        public static string lblFAuditorsNote {
            get
            {
                return getResourceString("lblFAuditorsNote", resourceCulture);
            }
        }

        public static string lblAuditSearch {
            get {
                return getResourceString("lblAuditSearch", resourceCulture);
            }
        }
        
        public static string lblCaseProfile {
            get {
                return getResourceString("lblCaseProfile", resourceCulture);
            }
        }
        
        public static string lblContactPhone {
            get {
                return getResourceString("lblContactPhone", resourceCulture);
            }
        }
        
        public static string lblDeliveryAndCompletion {
            get {
                return getResourceString("lblDeliveryAndCompletion", resourceCulture);
            }
        }
        
        public static string lblFieldWork {
            get {
                return getResourceString("lblFieldWork", resourceCulture);
            }
        }
        
        public static string lblIftaAuditPeriodFromDt {
            get {
                return getResourceString("lblIftaAuditPeriodFromDt", resourceCulture);
            }
        }
        
        public static string lblIftaAuditPeriodTo {
            get {
                return getResourceString("lblIftaAuditPeriodTo", resourceCulture);
            }
        }
        
        public static string lblIftaLicenseNbr {
            get {
                return getResourceString("lblIftaLicenseNbr", resourceCulture);
            }
        }
        
        public static string lblInterestBeginDt1 {
            get {
                return getResourceString("lblInterestBeginDt1", resourceCulture);
            }
        }
        
        public static string lblInterestBeginDt2 {
            get {
                return getResourceString("lblInterestBeginDt2", resourceCulture);
            }
        }
        
        public static string lblInterestBeginDt3 {
            get {
                return getResourceString("lblInterestBeginDt3", resourceCulture);
            }
        }
        
        public static string lblInternalControl {
            get {
                return getResourceString("lblInternalControl", resourceCulture);
            }
        }
        
        public static string lblIRPAuditPeriodfrom {
            get {
                return getResourceString("lblIRPAuditPeriodfrom", resourceCulture);
            }
        }
        
        public static string lblIRPAuditPeriodTo {
            get {
                return getResourceString("lblIRPAuditPeriodTo", resourceCulture);
            }
        }
        
        public static string lblIRPLicYr1 {
            get {
                return getResourceString("lblIRPLicYr1", resourceCulture);
            }
        }
        
        public static string lblIRPLicYr1From {
            get {
                return getResourceString("lblIRPLicYr1From", resourceCulture);
            }
        }
        
        public static string lblIRPLicYr1To {
            get {
                return getResourceString("lblIRPLicYr1To", resourceCulture);
            }
        }
        
        public static string lblIRPLicYr2 {
            get {
                return getResourceString("lblIRPLicYr2", resourceCulture);
            }
        }
        
        public static string lblIRPLicYr2From {
            get {
                return getResourceString("lblIRPLicYr2From", resourceCulture);
            }
        }
        
        public static string lblIRPLicYr2To {
            get {
                return getResourceString("lblIRPLicYr2To", resourceCulture);
            }
        }
        
        public static string lblIRPLicYr3 {
            get {
                return getResourceString("lblIRPLicYr3", resourceCulture);
            }
        }
        
        public static string lblIRPLicYr3From {
            get {
                return getResourceString("lblIRPLicYr3From", resourceCulture);
            }
        }
        
        public static string lblIRPLicYr3To {
            get {
                return getResourceString("lblIRPLicYr3To", resourceCulture);
            }
        }
        
        public static string lblMlgYr1From {
            get {
                return getResourceString("lblMlgYr1From", resourceCulture);
            }
        }
        
        public static string lblMlgYr1To {
            get {
                return getResourceString("lblMlgYr1To", resourceCulture);
            }
        }
        
        public static string lblMlgYr2From {
            get {
                return getResourceString("lblMlgYr2From", resourceCulture);
            }
        }
        
        public static string lblMlgYr2To {
            get {
                return getResourceString("lblMlgYr2To", resourceCulture);
            }
        }
        
        public static string lblMlgYr3From {
            get {
                return getResourceString("lblMlgYr3From", resourceCulture);
            }
        }
        
        public static string lblMlgYr3To {
            get {
                return getResourceString("lblMlgYr3To", resourceCulture);
            }
        }
        
        public static string lblNoOfJurs {
            get {
                return getResourceString("lblNoOfJurs", resourceCulture);
            }
        }
        
        public static string lblNoOfTrailers {
            get {
                return getResourceString("lblNoOfTrailers", resourceCulture);
            }
        }
        
        public static string lblNoOfTrucks {
            get {
                return getResourceString("lblNoOfTrucks", resourceCulture);
            }
        }
        
        public static string lblPostFieldWork {
            get {
                return getResourceString("lblPostFieldWork", resourceCulture);
            }
        }
        
        public static string lblPreliminaryAudit {
            get {
                return getResourceString("lblPreliminaryAudit", resourceCulture);
            }
        }
        
        public static string lblReviewTaxPayerFeedback {
            get {
                return getResourceString("lblReviewTaxPayerFeedback", resourceCulture);
            }
        }
        
        public static string lblSupervisorReview {
            get {
                return getResourceString("lblSupervisorReview", resourceCulture);
            }
        }
        
        public static string lblTaxPayersName {
            get {
                return getResourceString("lblTaxPayersName", resourceCulture);
            }
        }
        
        public static string lblTaxPayersPhone {
            get {
                return getResourceString("lblTaxPayersPhone", resourceCulture);
            }
        }
        
        public static string lblTravelTime {
            get {
                return getResourceString("lblTravelTime", resourceCulture);
            }
        }
        
        public static string lblUpdateEquipment {
            get {
                return getResourceString("lblUpdateEquipment", resourceCulture);
            }
        }
        
        public static string lblAuditDateTime {
            get {
                return getResourceString("lblAuditDateTime", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1B1 {
            get {
                return getResourceString("lblAuditHeader1B1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1B2 {
            get {
                return getResourceString("lblAuditHeader1B2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1B2A {
            get {
                return getResourceString("lblAuditHeader1B2A", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1B2B {
            get {
                return getResourceString("lblAuditHeader1B2B", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1B2C {
            get {
                return getResourceString("lblAuditHeader1B2C", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1B2D {
            get {
                return getResourceString("lblAuditHeader1B2D", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1B2E {
            get {
                return getResourceString("lblAuditHeader1B2E", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1B2F {
            get {
                return getResourceString("lblAuditHeader1B2F", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1C1 {
            get {
                return getResourceString("lblAuditHeader1C1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1C2 {
            get {
                return getResourceString("lblAuditHeader1C2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1C3 {
            get {
                return getResourceString("lblAuditHeader1C3", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1C4 {
            get {
                return getResourceString("lblAuditHeader1C4", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1C5 {
            get {
                return getResourceString("lblAuditHeader1C5", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1C6 {
            get {
                return getResourceString("lblAuditHeader1C6", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1C7 {
            get {
                return getResourceString("lblAuditHeader1C7", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1C8 {
            get {
                return getResourceString("lblAuditHeader1C8", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1D1 {
            get {
                return getResourceString("lblAuditHeader1D1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1D2 {
            get {
                return getResourceString("lblAuditHeader1D2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1E1 {
            get {
                return getResourceString("lblAuditHeader1E1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1E2 {
            get {
                return getResourceString("lblAuditHeader1E2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1E3 {
            get {
                return getResourceString("lblAuditHeader1E3", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1E4 {
            get {
                return getResourceString("lblAuditHeader1E4", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1E4a {
            get {
                return getResourceString("lblAuditHeader1E4a", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1E4b {
            get {
                return getResourceString("lblAuditHeader1E4b", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1E5 {
            get {
                return getResourceString("lblAuditHeader1E5", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1E6 {
            get {
                return getResourceString("lblAuditHeader1E6", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1E6a {
            get {
                return getResourceString("lblAuditHeader1E6a", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1E6b {
            get {
                return getResourceString("lblAuditHeader1E6b", resourceCulture);
            }
        }
        
        public static string lblAuditHeader1E6c {
            get {
                return getResourceString("lblAuditHeader1E6c", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2A1 {
            get {
                return getResourceString("lblAuditHeader2A1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2A2 {
            get {
                return getResourceString("lblAuditHeader2A2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2A3 {
            get {
                return getResourceString("lblAuditHeader2A3", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2B1 {
            get {
                return getResourceString("lblAuditHeader2B1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2B2 {
            get {
                return getResourceString("lblAuditHeader2B2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2B3 {
            get {
                return getResourceString("lblAuditHeader2B3", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2B4 {
            get {
                return getResourceString("lblAuditHeader2B4", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2B5 {
            get {
                return getResourceString("lblAuditHeader2B5", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2B6 {
            get {
                return getResourceString("lblAuditHeader2B6", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2B7 {
            get {
                return getResourceString("lblAuditHeader2B7", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2BA {
            get {
                return getResourceString("lblAuditHeader2BA", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2C1 {
            get {
                return getResourceString("lblAuditHeader2C1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2C2 {
            get {
                return getResourceString("lblAuditHeader2C2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2CA {
            get {
                return getResourceString("lblAuditHeader2CA", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2D1 {
            get {
                return getResourceString("lblAuditHeader2D1", resourceCulture);
            }
        }
    }
}
