namespace Utility.Standard.Resources {
    public partial class AppResources {
        
        public static string hdrremanufacturedplatedetails {
            get {
                return getResourceString("hdrremanufacturedplatedetails", resourceCulture);
            }
        }
        
        public static string hdrrenewal {
            get {
                return getResourceString("hdrrenewal", resourceCulture);
            }
        }
        
        public static string hdrRenewalNotice {
            get {
                return getResourceString("hdrRenewalNotice", resourceCulture);
            }
        }
        
        public static string hdrRenewFleet {
            get {
                return getResourceString("hdrRenewFleet", resourceCulture);
            }
        }
        
        public static string hdrRenwalSelection {
            get {
                return getResourceString("hdrRenwalSelection", resourceCulture);
            }
        }
        
        public static string hdrReplaceCabCard {
            get {
                return getResourceString("hdrReplaceCabCard", resourceCulture);
            }
        }
        
        public static string hdrReplacePlate {
            get {
                return getResourceString("hdrReplacePlate", resourceCulture);
            }
        }
        
        public static string hdrReportFiles {
            get {
                return getResourceString("hdrReportFiles", resourceCulture);
            }
        }
        
        public static string hdrReportHeader {
            get {
                return getResourceString("hdrReportHeader", resourceCulture);
            }
        }
        
        public static string hdrReports {
            get {
                return getResourceString("hdrReports", resourceCulture);
            }
        }
        
        public static string hdrReprint {
            get {
                return getResourceString("hdrReprint", resourceCulture);
            }
        }
        
        public static string hdrReprintAuditInvoice {
            get {
                return getResourceString("hdrReprintAuditInvoice", resourceCulture);
            }
        }
        
        public static string hdrReprintCabCard {
            get {
                return getResourceString("hdrReprintCabCard", resourceCulture);
            }
        }
        
        public static string hdrReprintFS6T {
            get {
                return getResourceString("hdrReprintFS6T", resourceCulture);
            }
        }
        
        public static string hdrReprintInvoice {
            get {
                return getResourceString("hdrReprintInvoice", resourceCulture);
            }
        }
        
        public static string hdrReprintMV1MV2 {
            get {
                return getResourceString("hdrReprintMV1MV2", resourceCulture);
            }
        }
        
        public static string hdrReprintRenewalNotice {
            get {
                return getResourceString("hdrReprintRenewalNotice", resourceCulture);
            }
        }
        
        public static string hdrReprintRevocationLetters {
            get {
                return getResourceString("hdrReprintRevocationLetters", resourceCulture);
            }
        }
        
        public static string hdrReprintTaxReturn {
            get {
                return getResourceString("hdrReprintTaxReturn", resourceCulture);
            }
        }
        
        public static string hdrReprintTear {
            get {
                return getResourceString("hdrReprintTear", resourceCulture);
            }
        }
        
        public static string hdrReprintTempDecal {
            get {
                return getResourceString("hdrReprintTempDecal", resourceCulture);
            }
        }
        
        public static string hdrReprintVehiclePermit {
            get {
                return getResourceString("hdrReprintVehiclePermit", resourceCulture);
            }
        }
        
        public static string HdrRequest {
            get {
                return getResourceString("HdrRequest", resourceCulture);
            }
        }
        
        public static string hdrResetPassword {
            get {
                return getResourceString("hdrResetPassword", resourceCulture);
            }
        }
        
        public static string hdrRestriction {
            get {
                return getResourceString("hdrRestriction", resourceCulture);
            }
        }
        
        public static string hdrRestrictionDetails {
            get {
                return getResourceString("hdrRestrictionDetails", resourceCulture);
            }
        }
        
        public static string hdrRestrictionInquiry {
            get {
                return getResourceString("hdrRestrictionInquiry", resourceCulture);
            }
        }
        
        public static string hdrRestrictionManagement {
            get {
                return getResourceString("hdrRestrictionManagement", resourceCulture);
            }
        }
        
        public static string hdrRestrictionSearch {
            get {
                return getResourceString("hdrRestrictionSearch", resourceCulture);
            }
        }
        
        public static string hdrRestrictionSection {
            get {
                return getResourceString("hdrRestrictionSection", resourceCulture);
            }
        }
        
        public static string hdrReturnDetails {
            get {
                return getResourceString("hdrReturnDetails", resourceCulture);
            }
        }
        
        public static string hdrReviewQueue {
            get {
                return getResourceString("hdrReviewQueue", resourceCulture);
            }
        }
        
        public static string hdrRGVW {
            get {
                return getResourceString("hdrRGVW", resourceCulture);
            }
        }
        
        public static string hdrRInquiry {
            get {
                return getResourceString("hdrRInquiry", resourceCulture);
            }
        }
        
        public static string hdrRoadBuildingMachineVCEConfigurability {
            get {
                return getResourceString("hdrRoadBuildingMachineVCEConfigurability", resourceCulture);
            }
        }
        
        public static string hdrRole {
            get {
                return getResourceString("hdrRole", resourceCulture);
            }
        }
        
        public static string hdrRoleDetails {
            get {
                return getResourceString("hdrRoleDetails", resourceCulture);
            }
        }
        
        public static string hdrRoleManagement {
            get {
                return getResourceString("hdrRoleManagement", resourceCulture);
            }
        }
        
        public static string hdrRoleSearch {
            get {
                return getResourceString("hdrRoleSearch", resourceCulture);
            }
        }
        
        public static string hdrRouteEnvelope {
            get {
                return getResourceString("hdrRouteEnvelope", resourceCulture);
            }
        }
        
        public static string hdrRouteEnvelopeInquiry {
            get {
                return getResourceString("hdrRouteEnvelopeInquiry", resourceCulture);
            }
        }
        
        public static string hdrRouteUsages {
            get {
                return getResourceString("hdrRouteUsages", resourceCulture);
            }
        }
        
        public static string hdrRuleManagement {
            get {
                return getResourceString("hdrRuleManagement", resourceCulture);
            }
        }
        
        public static string hdrSameDayPaymentCancellation {
            get {
                return getResourceString("hdrSameDayPaymentCancellation", resourceCulture);
            }
        }
        
        public static string hdrSCFeesRpt {
            get {
                return getResourceString("hdrSCFeesRpt", resourceCulture);
            }
        }
        
        public static string hdrScndHlfPayRpt {
            get {
                return getResourceString("hdrScndHlfPayRpt", resourceCulture);
            }
        }
        
        public static string hdrSearchFuelAccount {
            get {
                return getResourceString("hdrSearchFuelAccount", resourceCulture);
            }
        }
        
        public static string hdrSearchGratisWorkQueue {
            get {
                return getResourceString("hdrSearchGratisWorkQueue", resourceCulture);
            }
        }
        
        public static string hdrSearchSupplement {
            get {
                return getResourceString("hdrSearchSupplement", resourceCulture);
            }
        }
        
        public static string hdrSegmentDetails {
            get {
                return getResourceString("hdrSegmentDetails", resourceCulture);
            }
        }
        
        public static string hdrSegmentSearch {
            get {
                return getResourceString("hdrSegmentSearch", resourceCulture);
            }
        }
        
        public static string hdrSelectFuelTaxDetailInput {
            get {
                return getResourceString("hdrSelectFuelTaxDetailInput", resourceCulture);
            }
        }
        
        public static string hdrShippingAddr {
            get {
                return getResourceString("hdrShippingAddr", resourceCulture);
            }
        }
        
        public static string hdrShippingDocument {
            get {
                return getResourceString("hdrShippingDocument", resourceCulture);
            }
        }
        
        public static string hdrShippingReport {
            get {
                return getResourceString("hdrShippingReport", resourceCulture);
            }
        }
        
        public static string hdrSingleTripConfigurability {
            get {
                return getResourceString("hdrSingleTripConfigurability", resourceCulture);
            }
        }
        
        public static string hdrSpanSection {
            get {
                return getResourceString("hdrSpanSection", resourceCulture);
            }
        }
        
        public static string hdrSpreadsheet {
            get {
                return getResourceString("hdrSpreadsheet", resourceCulture);
            }
        }
        
        public static string hdrSubBatchProcess {
            get {
                return getResourceString("hdrSubBatchProcess", resourceCulture);
            }
        }
        
        public static string hdrSubmitEntryForm {
            get {
                return getResourceString("hdrSubmitEntryForm", resourceCulture);
            }
        }
        
        public static string hdrSummaryExternalUser {
            get {
                return getResourceString("hdrSummaryExternalUser", resourceCulture);
            }
        }
        
        public static string hdrSummaryIndividualUser {
            get {
                return getResourceString("hdrSummaryIndividualUser", resourceCulture);
            }
        }
        
        public static string hdrSummaryInternalUser {
            get {
                return getResourceString("hdrSummaryInternalUser", resourceCulture);
            }
        }
        
        public static string hdrSummaryLedger {
            get {
                return getResourceString("hdrSummaryLedger", resourceCulture);
            }
        }
        
        public static string hdrSummaryOutOfState {
            get {
                return getResourceString("hdrSummaryOutOfState", resourceCulture);
            }
        }
        
        public static string hdrSuppKeyedByUser {
            get {
                return getResourceString("hdrSuppKeyedByUser", resourceCulture);
            }
        }
        
        public static string hdrSupplement {
            get {
                return getResourceString("hdrSupplement", resourceCulture);
            }
        }
        
        public static string hdrSupplementDate {
            get {
                return getResourceString("hdrSupplementDate", resourceCulture);
            }
        }
        
        public static string hdrSupplementDetails {
            get {
                return getResourceString("hdrSupplementDetails", resourceCulture);
            }
        }
        
        public static string hdrSupplementDocuments {
            get {
                return getResourceString("hdrSupplementDocuments", resourceCulture);
            }
        }
        
        public static string hdrSupplementInquiry {
            get {
                return getResourceString("hdrSupplementInquiry", resourceCulture);
            }
        }
        
        public static string hdrSupplementSearch {
            get {
                return getResourceString("hdrSupplementSearch", resourceCulture);
            }
        }
        
        public static string hdrSuppTrackingRpt {
            get {
                return getResourceString("hdrSuppTrackingRpt", resourceCulture);
            }
        }
        
        public static string hdrSuspDetailsVerification {
            get {
                return getResourceString("hdrSuspDetailsVerification", resourceCulture);
            }
        }
        
        public static string hdrSuspensionDetails {
            get {
                return getResourceString("hdrSuspensionDetails", resourceCulture);
            }
        }
        
        public static string hdrSuspensionLetter {
            get {
                return getResourceString("hdrSuspensionLetter", resourceCulture);
            }
        }
        
        public static string hdrSuspMain {
            get {
                return getResourceString("hdrSuspMain", resourceCulture);
            }
        }
        
        public static string hdrSuspRein {
            get {
                return getResourceString("hdrSuspRein", resourceCulture);
            }
        }
        
        public static string hdrSuspro02 {
            get {
                return getResourceString("hdrSuspro02", resourceCulture);
            }
        }
        
        public static string hdrTabDetails {
            get {
                return getResourceString("hdrTabDetails", resourceCulture);
            }
        }
        
        public static string hdrTabSearch {
            get {
                return getResourceString("hdrTabSearch", resourceCulture);
            }
        }
        
        public static string hdrTaDetails {
            get {
                return getResourceString("hdrTaDetails", resourceCulture);
            }
        }
        
        public static string hdrTaxPaidGallonsReport {
            get {
                return getResourceString("hdrTaxPaidGallonsReport", resourceCulture);
            }
        }
        
        public static string hdrTaxRates {
            get {
                return getResourceString("hdrTaxRates", resourceCulture);
            }
        }
        
        public static string hdrTaxRatesInq {
            get {
                return getResourceString("hdrTaxRatesInq", resourceCulture);
            }
        }
        
        public static string hdrTaxReturn {
            get {
                return getResourceString("hdrTaxReturn", resourceCulture);
            }
        }
        
        public static string hdrTaxReturnInformation {
            get {
                return getResourceString("hdrTaxReturnInformation", resourceCulture);
            }
        }
        
        public static string hdrTaxReturnInquiry {
            get {
                return getResourceString("hdrTaxReturnInquiry", resourceCulture);
            }
        }
        
        public static string hdrTaxReturnInvoiceReport {
            get {
                return getResourceString("hdrTaxReturnInvoiceReport", resourceCulture);
            }
        }
        
        public static string hdrTaxReturnSearch {
            get {
                return getResourceString("hdrTaxReturnSearch", resourceCulture);
            }
        }
        
        public static string hdrTaxreturnWIP {
            get {
                return getResourceString("hdrTaxreturnWIP", resourceCulture);
            }
        }
        
        public static string hdrTearInquiryViewPage {
            get {
                return getResourceString("hdrTearInquiryViewPage", resourceCulture);
            }
        }
        
        public static string hdrTearReport {
            get {
                return getResourceString("hdrTearReport", resourceCulture);
            }
        }
        
        public static string hdrTempAuthInquiry {
            get {
                return getResourceString("hdrTempAuthInquiry", resourceCulture);
            }
        }
        
        public static string hdrTempDecVehInfo {
            get {
                return getResourceString("hdrTempDecVehInfo", resourceCulture);
            }
        }
        
        public static string hdrTemplateDets {
            get {
                return getResourceString("hdrTemplateDets", resourceCulture);
            }
        }
        
        public static string hdrTemporararyDecals {
            get {
                return getResourceString("hdrTemporararyDecals", resourceCulture);
            }
        }
        
        public static string HdrTemporaryBreakdownPermit {
            get {
                return getResourceString("HdrTemporaryBreakdownPermit", resourceCulture);
            }
        }
        
        public static string hdrTempPermit {
            get {
                return getResourceString("hdrTempPermit", resourceCulture);
            }
        }
        
        public static string hdrTerm {
            get {
                return getResourceString("hdrTerm", resourceCulture);
            }
        }
        
        public static string hdrTermExcessWeight {
            get {
                return getResourceString("hdrTermExcessWeight", resourceCulture);
            }
        }
        
        public static string hdrTermSizePermits {
            get {
                return getResourceString("hdrTermSizePermits", resourceCulture);
            }
        }
        
        public static string hdrTimeStamp {
            get {
                return getResourceString("hdrTimeStamp", resourceCulture);
            }
        }
        
        public static string hdrTitleApplication {
            get {
                return getResourceString("hdrTitleApplication", resourceCulture);
            }
        }
        
        public static string hdrToReturnYearQuarter {
            get {
                return getResourceString("hdrToReturnYearQuarter", resourceCulture);
            }
        }
        
        public static string hdrTransaction {
            get {
                return getResourceString("hdrTransaction", resourceCulture);
            }
        }
        
        public static string hdrTransactiondeatils {
            get {
                return getResourceString("hdrTransactiondeatils", resourceCulture);
            }
        }
        
        public static string hdrTransactionInquiry {
            get {
                return getResourceString("hdrTransactionInquiry", resourceCulture);
            }
        }
        
        public static string hdrTransactionLog {
            get {
                return getResourceString("hdrTransactionLog", resourceCulture);
            }
        }
        
        public static string hdrTransactionLogEnquiry {
            get {
                return getResourceString("hdrTransactionLogEnquiry", resourceCulture);
            }
        }
        
        public static string hdrTransactionLogSearch {
            get {
                return getResourceString("hdrTransactionLogSearch", resourceCulture);
            }
        }
        
        public static string hdrTransmittalRecapCustomer {
            get {
                return getResourceString("hdrTransmittalRecapCustomer", resourceCulture);
            }
        }
        
        public static string hdrTripExcessWeight {
            get {
                return getResourceString("hdrTripExcessWeight", resourceCulture);
            }
        }
        
        public static string hdrTxtAI {
            get {
                return getResourceString("hdrTxtAI", resourceCulture);
            }
        }
        
        public static string hdrTxtBeforeAftrImg {
            get {
                return getResourceString("hdrTxtBeforeAftrImg", resourceCulture);
            }
        }
        
        public static string hdrTxtBOS {
            get {
                return getResourceString("hdrTxtBOS", resourceCulture);
            }
        }
        
        public static string hdrTxtCR {
            get {
                return getResourceString("hdrTxtCR", resourceCulture);
            }
        }
        
        public static string hdrtxtDepInvNo {
            get {
                return getResourceString("hdrtxtDepInvNo", resourceCulture);
            }
        }
        
        public static string hdrTxtDisabledVehID {
            get {
                return getResourceString("hdrTxtDisabledVehID", resourceCulture);
            }
        }
        
        public static string hdrTxtDocumentCode {
            get {
                return getResourceString("hdrTxtDocumentCode", resourceCulture);
            }
        }
        
        public static string hdrTxtETSAM {
            get {
                return getResourceString("hdrTxtETSAM", resourceCulture);
            }
        }
        
        public static string hdrTxtFleetExpMM {
            get {
                return getResourceString("hdrTxtFleetExpMM", resourceCulture);
            }
        }
        
        public static string hdrTxtFltExpCcyy {
            get {
                return getResourceString("hdrTxtFltExpCcyy", resourceCulture);
            }
        }
        
        public static string hdrTxtGroupID {
            get {
                return getResourceString("hdrTxtGroupID", resourceCulture);
            }
        }
        
        public static string hdrTxtLAPVBOSL {
            get {
                return getResourceString("hdrTxtLAPVBOSL", resourceCulture);
            }
        }
        
        public static string hdrTxtLogSrvcTs {
            get {
                return getResourceString("hdrTxtLogSrvcTs", resourceCulture);
            }
        }
        
        public static string hdrTxtLPA {
            get {
                return getResourceString("hdrTxtLPA", resourceCulture);
            }
        }
        
        public static string hdrTxtLR {
            get {
                return getResourceString("hdrTxtLR", resourceCulture);
            }
        }
        
        public static string hdrTxtLSA {
            get {
                return getResourceString("hdrTxtLSA", resourceCulture);
            }
        }
        
        public static string hdrTxtPlateReturnIndicator {
            get {
                return getResourceString("hdrTxtPlateReturnIndicator", resourceCulture);
            }
        }
        
        public static string hdrTxtPOE {
            get {
                return getResourceString("hdrTxtPOE", resourceCulture);
            }
        }
        
        public static string hdrTxtPOO {
            get {
                return getResourceString("hdrTxtPOO", resourceCulture);
            }
        }
        
        public static string hdrTxtPR {
            get {
                return getResourceString("hdrTxtPR", resourceCulture);
            }
        }
        
        public static string hdrTxtRefundAmt {
            get {
                return getResourceString("hdrTxtRefundAmt", resourceCulture);
            }
        }
        
        public static string hdrTxtRefundDocRecIndicator {
            get {
                return getResourceString("hdrTxtRefundDocRecIndicator", resourceCulture);
            }
        }
        
        public static string hdrTxtRefundTransNo {
            get {
                return getResourceString("hdrTxtRefundTransNo", resourceCulture);
            }
        }
        
        public static string hdrTxtRegYear {
            get {
                return getResourceString("hdrTxtRegYear", resourceCulture);
            }
        }
        
        public static string hdrTxtSrvcTsBinary {
            get {
                return getResourceString("hdrTxtSrvcTsBinary", resourceCulture);
            }
        }
        
        public static string hdrTxtSTA {
            get {
                return getResourceString("hdrTxtSTA", resourceCulture);
            }
        }
        
        public static string hdrTxtSTD {
            get {
                return getResourceString("hdrTxtSTD", resourceCulture);
            }
        }
        
        public static string hdrTxtSuppType {
            get {
                return getResourceString("hdrTxtSuppType", resourceCulture);
            }
        }
        
        public static string hdrTxtTableAction {
            get {
                return getResourceString("hdrTxtTableAction", resourceCulture);
            }
        }
        
        public static string hdrTxtTableName {
            get {
                return getResourceString("hdrTxtTableName", resourceCulture);
            }
        }
        
        public static string hdrTxtVI {
            get {
                return getResourceString("hdrTxtVI", resourceCulture);
            }
        }
        
        public static string hdrUnitStatusRpt {
            get {
                return getResourceString("hdrUnitStatusRpt", resourceCulture);
            }
        }
        
        public static string HdrUnladenWeightPermit {
            get {
                return getResourceString("HdrUnladenWeightPermit", resourceCulture);
            }
        }
        
        public static string hdrUpdate {
            get {
                return getResourceString("hdrUpdate", resourceCulture);
            }
        }
        
        public static string hdrUpdateAccount {
            get {
                return getResourceString("hdrUpdateAccount", resourceCulture);
            }
        }
        
        public static string hdrUpdateAccountNo {
            get {
                return getResourceString("hdrUpdateAccountNo", resourceCulture);
            }
        }
        
        public static string hdrUpdateCensus {
            get {
                return getResourceString("hdrUpdateCensus", resourceCulture);
            }
        }
        
        public static string hdrUpdateFleet {
            get {
                return getResourceString("hdrUpdateFleet", resourceCulture);
            }
        }
        
        public static string hdrUpdateInv {
            get {
                return getResourceString("hdrUpdateInv", resourceCulture);
            }
        }
        
        public static string hdrUpdateLicense {
            get {
                return getResourceString("hdrUpdateLicense", resourceCulture);
            }
        }
        
        public static string hdrUpdateLocation {
            get {
                return getResourceString("hdrUpdateLocation", resourceCulture);
            }
        }
        
        public static string hdrUpdateLocationSearch {
            get {
                return getResourceString("hdrUpdateLocationSearch", resourceCulture);
            }
        }
        
        public static string hdrUpdateSupplementEffectiveDate {
            get {
                return getResourceString("hdrUpdateSupplementEffectiveDate", resourceCulture);
            }
        }
        
        public static string hdrUpdateUser {
            get {
                return getResourceString("hdrUpdateUser", resourceCulture);
            }
        }
        
        public static string hdrUploadBatchPermit {
            get {
                return getResourceString("hdrUploadBatchPermit", resourceCulture);
            }
        }
        
        public static string hdrUploadCertificates {
            get {
                return getResourceString("hdrUploadCertificates", resourceCulture);
            }
        }
        
        public static string hdrUploadedTaxReturn {
            get {
                return getResourceString("hdrUploadedTaxReturn", resourceCulture);
            }
        }
        
        public static string hdrUploadTaxReturn {
            get {
                return getResourceString("hdrUploadTaxReturn", resourceCulture);
            }
        }
        
        public static string hdrUSDotNo {
            get {
                return getResourceString("hdrUSDotNo", resourceCulture);
            }
        }
        
        public static string hdrUseMapPoppupTemplate {
            get {
                return getResourceString("hdrUseMapPoppupTemplate", resourceCulture);
            }
        }
        
        public static string hdrUser {
            get {
                return getResourceString("hdrUser", resourceCulture);
            }
        }
        
        public static string hdrUserDetails {
            get {
                return getResourceString("hdrUserDetails", resourceCulture);
            }
        }
        
        public static string hdrUserManagement {
            get {
                return getResourceString("hdrUserManagement", resourceCulture);
            }
        }
        
        public static string hdrUserSearch {
            get {
                return getResourceString("hdrUserSearch", resourceCulture);
            }
        }
        
        public static string hdrUserStats {
            get {
                return getResourceString("hdrUserStats", resourceCulture);
            }
        }
        
        public static string hdrValidateSingleTripPermit {
            get {
                return getResourceString("hdrValidateSingleTripPermit", resourceCulture);
            }
        }
        
        public static string hdrValidateTowingCertificates {
            get {
                return getResourceString("hdrValidateTowingCertificates", resourceCulture);
            }
        }
        
        public static string HdrVCEDIMENSION {
            get {
                return getResourceString("HdrVCEDIMENSION", resourceCulture);
            }
        }
        
        public static string hdrvehcredential {
            get {
                return getResourceString("hdrvehcredential", resourceCulture);
            }
        }
        
        public static string hdrVehGvWFeesRpt {
            get {
                return getResourceString("hdrVehGvWFeesRpt", resourceCulture);
            }
        }
        
        public static string hdrVehicleCabCardFailInquiry {
            get {
                return getResourceString("hdrVehicleCabCardFailInquiry", resourceCulture);
            }
        }
        
        public static string hdrVehicleCabCardFailSearch {
            get {
                return getResourceString("hdrVehicleCabCardFailSearch", resourceCulture);
            }
        }
        
        public static string hdrVehicleDetails {
            get {
                return getResourceString("hdrVehicleDetails", resourceCulture);
            }
        }
        
        public static string hdrVehicleDetailsVerification {
            get {
                return getResourceString("hdrVehicleDetailsVerification", resourceCulture);
            }
        }
        
        public static string hdrVehicleInfo {
            get {
                return getResourceString("hdrVehicleInfo", resourceCulture);
            }
        }
        
        public static string hdrVehicleInquiry {
            get {
                return getResourceString("hdrVehicleInquiry", resourceCulture);
            }
        }
        
        public static string hdrVehicleMaintenance {
            get {
                return getResourceString("hdrVehicleMaintenance", resourceCulture);
            }
        }
        
        public static string hdrVehicleSearch {
            get {
                return getResourceString("hdrVehicleSearch", resourceCulture);
            }
        }
        
        public static string hdrVehicleSelectionDetails {
            get {
                return getResourceString("hdrVehicleSelectionDetails", resourceCulture);
            }
        }
        
        public static string hdrvehicleStatsReport {
            get {
                return getResourceString("hdrvehicleStatsReport", resourceCulture);
            }
        }
        
        public static string hdrVehicletDocuments {
            get {
                return getResourceString("hdrVehicletDocuments", resourceCulture);
            }
        }
        
        public static string hdrVehicleTransactionDetails {
            get {
                return getResourceString("hdrVehicleTransactionDetails", resourceCulture);
            }
        }
        
        public static string hdrVehicleTransactionInquiry {
            get {
                return getResourceString("hdrVehicleTransactionInquiry", resourceCulture);
            }
        }
        
        public static string hdrVehicleUSDotInquiry {
            get {
                return getResourceString("hdrVehicleUSDotInquiry", resourceCulture);
            }
        }
        
        public static string hdrVehRepStatus {
            get {
                return getResourceString("hdrVehRepStatus", resourceCulture);
            }
        }
        
        public static string hdrVersioninfo {
            get {
                return getResourceString("hdrVersioninfo", resourceCulture);
            }
        }
        
        public static string hdrViewCarrier {
            get {
                return getResourceString("hdrViewCarrier", resourceCulture);
            }
        }
        
        public static string hdrViewCensus {
            get {
                return getResourceString("hdrViewCensus", resourceCulture);
            }
        }
        
        public static string hdrViewCensusVehicle {
            get {
                return getResourceString("hdrViewCensusVehicle", resourceCulture);
            }
        }
        
        public static string hdrViewFleet {
            get {
                return getResourceString("hdrViewFleet", resourceCulture);
            }
        }
        
        public static string hdrViewLetter {
            get {
                return getResourceString("hdrViewLetter", resourceCulture);
            }
        }
        
        public static string hdrVinCorrection {
            get {
                return getResourceString("hdrVinCorrection", resourceCulture);
            }
        }
        
        public static string hdrWebPaymentAmt {
            get {
                return getResourceString("hdrWebPaymentAmt", resourceCulture);
            }
        }
        
        public static string hdrWebSummary {
            get {
                return getResourceString("hdrWebSummary", resourceCulture);
            }
        }
        
        public static string hdrWebUnpaidTaxReturnReport {
            get {
                return getResourceString("hdrWebUnpaidTaxReturnReport", resourceCulture);
            }
        }
        
        public static string hdrWeightGroup {
            get {
                return getResourceString("hdrWeightGroup", resourceCulture);
            }
        }
        
        public static string hdrweightGroupDetails {
            get {
                return getResourceString("hdrweightGroupDetails", resourceCulture);
            }
        }
        
        public static string hdrWeightGroupInquiry {
            get {
                return getResourceString("hdrWeightGroupInquiry", resourceCulture);
            }
        }
        
        public static string hdrWeightGroupSearch {
            get {
                return getResourceString("hdrWeightGroupSearch", resourceCulture);
            }
        }
        
        public static string hdrWeightGroupSummary {
            get {
                return getResourceString("hdrWeightGroupSummary", resourceCulture);
            }
        }
        
        public static string hdrWeightGroupSupplementBaseInquiry {
            get {
                return getResourceString("hdrWeightGroupSupplementBaseInquiry", resourceCulture);
            }
        }
        
        public static string hdrWgtGrpSelDetails {
            get {
                return getResourceString("hdrWgtGrpSelDetails", resourceCulture);
            }
        }
        
        public static string hdrWidgets {
            get {
                return getResourceString("hdrWidgets", resourceCulture);
            }
        }
        
        public static string hdrWipPermit {
            get {
                return getResourceString("hdrWipPermit", resourceCulture);
            }
        }
        
        public static string hdrWorkFlow {
            get {
                return getResourceString("hdrWorkFlow", resourceCulture);
            }
        }
        
        public static string hdrWorkInProgressIfta {
            get {
                return getResourceString("hdrWorkInProgressIfta", resourceCulture);
            }
        }
        
        public static string hdrWrkInPrgress {
            get {
                return getResourceString("hdrWrkInPrgress", resourceCulture);
            }
        }
        
        public static string hdrYears {
            get {
                return getResourceString("hdrYears", resourceCulture);
            }
        }
        
        public static string hdrZeroMilesReport {
            get {
                return getResourceString("hdrZeroMilesReport", resourceCulture);
            }
        }
        
        public static string hdtcarrierReport {
            get {
                return getResourceString("hdtcarrierReport", resourceCulture);
            }
        }
        
        public static string hdtSuspro01 {
            get {
                return getResourceString("hdtSuspro01", resourceCulture);
            }
        }
        
        public static string hdtTxtB3CSFOWGTS {
            get {
                return getResourceString("hdtTxtB3CSFOWGTS", resourceCulture);
            }
        }
        
        public static string hdtTxtIRRPLPLCRP {
            get {
                return getResourceString("hdtTxtIRRPLPLCRP", resourceCulture);
            }
        }
        
        public static string hdtTxtLSAGRLRELS {
            get {
                return getResourceString("hdtTxtLSAGRLRELS", resourceCulture);
            }
        }
        
        public static string hdtTxtOPPOSOOSP {
            get {
                return getResourceString("hdtTxtOPPOSOOSP", resourceCulture);
            }
        }
        
        public static string hdtTxtOSSCFEMTST {
            get {
                return getResourceString("hdtTxtOSSCFEMTST", resourceCulture);
            }
        }
        
        public static string hdtTxtOTLEOCFO {
            get {
                return getResourceString("hdtTxtOTLEOCFO", resourceCulture);
            }
        }
        
        public static string hdtTxtPRSZPSTFMG {
            get {
                return getResourceString("hdtTxtPRSZPSTFMG", resourceCulture);
            }
        }
        
        public static string hdtTxtSRLV6OCSTF {
            get {
                return getResourceString("hdtTxtSRLV6OCSTF", resourceCulture);
            }
        }
        
        public static string Header1 {
            get {
                return getResourceString("Header1", resourceCulture);
            }
        }
        
        public static string Header2 {
            get {
                return getResourceString("Header2", resourceCulture);
            }
        }
        
        public static string Header3 {
            get {
                return getResourceString("Header3", resourceCulture);
            }
        }
        
        public static string Header4 {
            get {
                return getResourceString("Header4", resourceCulture);
            }
        }
        
        public static string hsrTxtSTRNUADENS {
            get {
                return getResourceString("hsrTxtSTRNUADENS", resourceCulture);
            }
        }
        
        public static string Instructions {
            get {
                return getResourceString("Instructions", resourceCulture);
            }
        }
        
        public static string InternalEPayment {
            get {
                return getResourceString("InternalEPayment", resourceCulture);
            }
        }
        
        public static string IRPCountyFee {
            get {
                return getResourceString("IRPCountyFee", resourceCulture);
            }
        }
        
        public static string IssueNewDecal {
            get {
                return getResourceString("IssueNewDecal", resourceCulture);
            }
        }
        
        public static string labelDocumentScanLater {
            get {
                return getResourceString("labelDocumentScanLater", resourceCulture);
            }
        }
        
        public static string labelDocumentScanNotRequired {
            get {
                return getResourceString("labelDocumentScanNotRequired", resourceCulture);
            }
        }
        
        public static string labelDocumentScanNow {
            get {
                return getResourceString("labelDocumentScanNow", resourceCulture);
            }
        }
        
        public static string lbAGVWR {
            get {
                return getResourceString("lbAGVWR", resourceCulture);
            }
        }
        
        public static string lbApprovalDt {
            get {
                return getResourceString("lbApprovalDt", resourceCulture);
            }
        }
        
        public static string lbIInstrastateAccount {
            get {
                return getResourceString("lbIInstrastateAccount", resourceCulture);
            }
        }
        
        public static string lbl100ftDFeeType {
            get {
                return getResourceString("lbl100ftDFeeType", resourceCulture);
            }
        }
        
        public static string lbl10AxleConf {
            get {
                return getResourceString("lbl10AxleConf", resourceCulture);
            }
        }
        
        public static string lbl10TolerenceFee {
            get {
                return getResourceString("lbl10TolerenceFee", resourceCulture);
            }
        }
        
        public static string lbl11AxleConf {
            get {
                return getResourceString("lbl11AxleConf", resourceCulture);
            }
        }
    }
}
