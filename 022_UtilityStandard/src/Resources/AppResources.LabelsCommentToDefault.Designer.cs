namespace Utility.Standard.Resources {
    public partial class AppResources {
        
        public static string lblComment {
            get {
                return getResourceString("lblComment", resourceCulture);
            }
        }
        
        
        public static string lblCommentColon {
            get {
                return getResourceString("lblCommentColon", resourceCulture);
            }
        }
        
        public static string lblComments {
            get {
                return getResourceString("lblComments", resourceCulture);
            }
        }
        
        public static string lblcommentsis {
            get {
                return getResourceString("lblcommentsis", resourceCulture);
            }
        }
        
        public static string lblCommentType {
            get {
                return getResourceString("lblCommentType", resourceCulture);
            }
        }
        
        public static string lblCommercialVehFee {
            get {
                return getResourceString("lblCommercialVehFee", resourceCulture);
            }
        }
        
        public static string lblCommercialVehicleRegistrationSystem {
            get {
                return getResourceString("lblCommercialVehicleRegistrationSystem", resourceCulture);
            }
        }
        
        public static string lblCommodity {
            get {
                return getResourceString("lblCommodity", resourceCulture);
            }
        }
        
        public static string lblCommodityClass {
            get {
                return getResourceString("lblCommodityClass", resourceCulture);
            }
        }
        
        public static string lblCommodityInd {
            get {
                return getResourceString("lblCommodityInd", resourceCulture);
            }
        }
        
        public static string lblCompanyName {
            get {
                return getResourceString("lblCompanyName", resourceCulture);
            }
        }
        
        public static string lblCompanyowned {
            get {
                return getResourceString("lblCompanyowned", resourceCulture);
            }
        }
        
        public static string lblCompanyPrimaryContactEmail {
            get {
                return getResourceString("lblCompanyPrimaryContactEmail", resourceCulture);
            }
        }
        
        public static string lblCompanyPrimaryContactName {
            get {
                return getResourceString("lblCompanyPrimaryContactName", resourceCulture);
            }
        }
        
        public static string lblCompleteClosure {
            get {
                return getResourceString("lblCompleteClosure", resourceCulture);
            }
        }
        
        public static string lblCompleteClosureRestriction {
            get {
                return getResourceString("lblCompleteClosureRestriction", resourceCulture);
            }
        }
        
        public static string lblCompleteReturn {
            get {
                return getResourceString("lblCompleteReturn", resourceCulture);
            }
        }
        
        public static string lblCondition {
            get {
                return getResourceString("lblCondition", resourceCulture);
            }
        }
        
        public static string lblConditions {
            get {
                return getResourceString("lblConditions", resourceCulture);
            }
        }
        
        public static string lblConditionSelectMsg {
            get {
                return getResourceString("lblConditionSelectMsg", resourceCulture);
            }
        }
        
        public static string lblConfiguration {
            get {
                return getResourceString("lblConfiguration", resourceCulture);
            }
        }
        
        public static string lblConfirmation_Nbr {
            get {
                return getResourceString("lblConfirmation_Nbr", resourceCulture);
            }
        }
        
        public static string lblConfirmDeleteText {
            get {
                return getResourceString("lblConfirmDeleteText", resourceCulture);
            }
        }
        
        public static string lblConfirmEmail {
            get {
                return getResourceString("lblConfirmEmail", resourceCulture);
            }
        }
        
        public static string lblConfRefund {
            get {
                return getResourceString("lblConfRefund", resourceCulture);
            }
        }
        
        public static string lblConPassword {
            get {
                return getResourceString("lblConPassword", resourceCulture);
            }
        }
        
        public static string lblconsumeAmt {
            get {
                return getResourceString("lblconsumeAmt", resourceCulture);
            }
        }
        
        public static string lblConsumedEscrow {
            get {
                return getResourceString("lblConsumedEscrow", resourceCulture);
            }
        }
        
        public static string lblConsumedGVWCredit {
            get {
                return getResourceString("lblConsumedGVWCredit", resourceCulture);
            }
        }
        
        public static string lblConsumeInvNo {
            get {
                return getResourceString("lblConsumeInvNo", resourceCulture);
            }
        }
        
        public static string lblContactEmail {
            get {
                return getResourceString("lblContactEmail", resourceCulture);
            }
        }
        
        public static string lblContactInfo {
            get {
                return getResourceString("lblContactInfo", resourceCulture);
            }
        }
        
        public static string lblContactInformation {
            get {
                return getResourceString("lblContactInformation", resourceCulture);
            }
        }
        
        public static string lblContactName {
            get {
                return getResourceString("lblContactName", resourceCulture);
            }
        }
        
        public static string lblContactNmColon {
            get {
                return getResourceString("lblContactNmColon", resourceCulture);
            }
        }
        
        public static string lblContacts {
            get {
                return getResourceString("lblContacts", resourceCulture);
            }
        }
        
        public static string lblContactSuper {
            get {
                return getResourceString("lblContactSuper", resourceCulture);
            }
        }
        
        public static string lblContactTitle {
            get {
                return getResourceString("lblContactTitle", resourceCulture);
            }
        }
        
        public static string lblContCustNo {
            get {
                return getResourceString("lblContCustNo", resourceCulture);
            }
        }
        
        public static string lblContent {
            get {
                return getResourceString("lblContent", resourceCulture);
            }
        }
        
        public static string lblContinue {
            get {
                return getResourceString("lblContinue", resourceCulture);
            }
        }
        
        public static string lblControlRatePoint {
            get {
                return getResourceString("lblControlRatePoint", resourceCulture);
            }
        }
        
        public static string lblContType {
            get {
                return getResourceString("lblContType", resourceCulture);
            }
        }
        
        public static string lblConvEffDt {
            get {
                return getResourceString("lblConvEffDt", resourceCulture);
            }
        }
        
        public static string lblConvictionDate {
            get {
                return getResourceString("lblConvictionDate", resourceCulture);
            }
        }
        
        public static string lblConvictions {
            get {
                return getResourceString("lblConvictions", resourceCulture);
            }
        }
        
        public static string lblConvictionState {
            get {
                return getResourceString("lblConvictionState", resourceCulture);
            }
        }
        
        public static string lblConvictionStatus {
            get {
                return getResourceString("lblConvictionStatus", resourceCulture);
            }
        }
        
        public static string lblConvId {
            get {
                return getResourceString("lblConvId", resourceCulture);
            }
        }
        
        public static string lblConvJur {
            get {
                return getResourceString("lblConvJur", resourceCulture);
            }
        }
        
        public static string lblConvReceiveDt {
            get {
                return getResourceString("lblConvReceiveDt", resourceCulture);
            }
        }
        
        public static string lblConvSpeed {
            get {
                return getResourceString("lblConvSpeed", resourceCulture);
            }
        }
        
        public static string lblCoordinatedF {
            get {
                return getResourceString("lblCoordinatedF", resourceCulture);
            }
        }
        
        public static string lblCOOversize {
            get {
                return getResourceString("lblCOOversize", resourceCulture);
            }
        }
        
        public static string lblCOOversizeOverweight {
            get {
                return getResourceString("lblCOOversizeOverweight", resourceCulture);
            }
        }
        
        public static string lblCopy {
            get {
                return getResourceString("lblCopy", resourceCulture);
            }
        }
        
        public static string lblCopyFromWgt {
            get {
                return getResourceString("lblCopyFromWgt", resourceCulture);
            }
        }
        
        public static string lblCopyOwnerAddr {
            get {
                return getResourceString("lblCopyOwnerAddr", resourceCulture);
            }
        }
        
        public static string lblCoreUID {
            get {
                return getResourceString("lblCoreUID", resourceCulture);
            }
        }
        
        public static string lblCorPeron {
            get {
                return getResourceString("lblCorPeron", resourceCulture);
            }
        }
        
        public static string lblcorporation {
            get {
                return getResourceString("lblcorporation", resourceCulture);
            }
        }
        
        public static string lblMOcorporation {
            get {
                return getResourceString("lblMOcorporation", resourceCulture);
            }
        }
        
        public static string lblCorrection {
            get {
                return getResourceString("lblCorrection", resourceCulture);
            }
        }
        
        public static string lblCorrectionSupplement {
            get {
                return getResourceString("lblCorrectionSupplement", resourceCulture);
            }
        }
        
        public static string lblCorSuppNo {
            get {
                return getResourceString("lblCorSuppNo", resourceCulture);
            }
        }
        
        public static string lblCorUid {
            get {
                return getResourceString("lblCorUid", resourceCulture);
            }
        }
        
        public static string lblCOSpecialTruck {
            get {
                return getResourceString("lblCOSpecialTruck", resourceCulture);
            }
        }
        
        public static string lblCounties {
            get {
                return getResourceString("lblCounties", resourceCulture);
            }
        }
        
        public static string lblCountry {
            get {
                return getResourceString("lblCountry", resourceCulture);
            }
        }
        
        public static string lblCountryCode {
            get {
                return getResourceString("lblCountryCode", resourceCulture);
            }
        }
        
        public static string lblCountryCodeColon {
            get {
                return getResourceString("lblCountryCodeColon", resourceCulture);
            }
        }
        
        public static string lblCountryName {
            get {
                return getResourceString("lblCountryName", resourceCulture);
            }
        }
        
        public static string lblCountryName1 {
            get {
                return getResourceString("lblCountryName1", resourceCulture);
            }
        }
        
        public static string lblCounty {
            get {
                return getResourceString("lblCounty", resourceCulture);
            }
        }
        
        public static string lblCountyAppraiser {
            get {
                return getResourceString("lblCountyAppraiser", resourceCulture);
            }
        }
        
        public static string lblCountyCode {
            get {
                return getResourceString("lblCountyCode", resourceCulture);
            }
        }
        
        public static string lblCountyCredential {
            get {
                return getResourceString("lblCountyCredential", resourceCulture);
            }
        }
        
        public static string lblCountyCredit {
            get {
                return getResourceString("lblCountyCredit", resourceCulture);
            }
        }
        
        public static string lblCountyDetailReport {
            get {
                return getResourceString("lblCountyDetailReport", resourceCulture);
            }
        }
        
        public static string lblCountyFee {
            get {
                return getResourceString("lblCountyFee", resourceCulture);
            }
        }
        
        public static string lblCountyHwy {
            get {
                return getResourceString("lblCountyHwy", resourceCulture);
            }
        }
        
        public static string lblCountyName {
            get {
                return getResourceString("lblCountyName", resourceCulture);
            }
        }
        
        public static string lblCountyNo {
            get {
                return getResourceString("lblCountyNo", resourceCulture);
            }
        }
        
        public static string lblCountyOfficeAddr {
            get {
                return getResourceString("lblCountyOfficeAddr", resourceCulture);
            }
        }
        
        public static string lblCountyOfficelSedgwickAddr {
            get {
                return getResourceString("lblCountyOfficelSedgwickAddr", resourceCulture);
            }
        }
        
        public static string lblCountyOfficeMarshallAddr {
            get {
                return getResourceString("lblCountyOfficeMarshallAddr", resourceCulture);
            }
        }
        
        public static string lblCountyPlate {
            get {
                return getResourceString("lblCountyPlate", resourceCulture);
            }
        }
        
        public static string lblCountyPlateExpiration {
            get {
                return getResourceString("lblCountyPlateExpiration", resourceCulture);
            }
        }
        
        public static string lblCountyPlateFee {
            get {
                return getResourceString("lblCountyPlateFee", resourceCulture);
            }
        }
        
        public static string lblCountyPlateNo {
            get {
                return getResourceString("lblCountyPlateNo", resourceCulture);
            }
        }
        
        public static string lblCountyPlateType {
            get {
                return getResourceString("lblCountyPlateType", resourceCulture);
            }
        }
        
        public static string lblCountyRegDoc {
            get {
                return getResourceString("lblCountyRegDoc", resourceCulture);
            }
        }
        
        public static string lblCountyregistrationCredit {
            get {
                return getResourceString("lblCountyregistrationCredit", resourceCulture);
            }
        }
        
        public static string lblCountyregistrationFee {
            get {
                return getResourceString("lblCountyregistrationFee", resourceCulture);
            }
        }
        
        public static string lblCountySitus {
            get {
                return getResourceString("lblCountySitus", resourceCulture);
            }
        }
        
        public static string lblCountyStateFeeamount {
            get {
                return getResourceString("lblCountyStateFeeamount", resourceCulture);
            }
        }
        
        public static string lblCountyTax {
            get {
                return getResourceString("lblCountyTax", resourceCulture);
            }
        }
        
        public static string lblCountyUseTaxReport {
            get {
                return getResourceString("lblCountyUseTaxReport", resourceCulture);
            }
        }
        
        public static string lblCourierAccountName {
            get {
                return getResourceString("lblCourierAccountName", resourceCulture);
            }
        }
        
        public static string lblCourierAccountNo {
            get {
                return getResourceString("lblCourierAccountNo", resourceCulture);
            }
        }
        
        public static string lblCourierAccountNumber {
            get {
                return getResourceString("lblCourierAccountNumber", resourceCulture);
            }
        }
        
        public static string lblCourierName {
            get {
                return getResourceString("lblCourierName", resourceCulture);
            }
        }
        
        public static string lblCourierNo {
            get {
                return getResourceString("lblCourierNo", resourceCulture);
            }
        }
        
        public static string lblCourierPhoneNo {
            get {
                return getResourceString("lblCourierPhoneNo", resourceCulture);
            }
        }
        
        public static string lblCourtJur {
            get {
                return getResourceString("lblCourtJur", resourceCulture);
            }
        }
        
        public static string lblCourtLocatorNbr {
            get {
                return getResourceString("lblCourtLocatorNbr", resourceCulture);
            }
        }
        
        public static string lblCourtName {
            get {
                return getResourceString("lblCourtName", resourceCulture);
            }
        }
        
        public static string lblCourtType {
            get {
                return getResourceString("lblCourtType", resourceCulture);
            }
        }
        
        public static string lblCoverSheetDate {
            get {
                return getResourceString("lblCoverSheetDate", resourceCulture);
            }
        }
        
        public static string lblCraneWeightsOnDate {
            get {
                return getResourceString("lblCraneWeightsOnDate", resourceCulture);
            }
        }
        
        public static string lblCraneWeightsWereVerifiedAtTheMTOScalesAtLocation {
            get {
                return getResourceString("lblCraneWeightsWereVerifiedAtTheMTOScalesAtLocation", resourceCulture);
            }
        }
        
        public static string lblCreatedBy {
            get {
                return getResourceString("lblCreatedBy", resourceCulture);
            }
        }
        
        public static string lblCreatedDate {
            get {
                return getResourceString("lblCreatedDate", resourceCulture);
            }
        }
        
        public static string lblCreatedTimeandStamp {
            get {
                return getResourceString("lblCreatedTimeandStamp", resourceCulture);
            }
        }
        
        public static string lblCreatedTimeStamp {
            get {
                return getResourceString("lblCreatedTimeStamp", resourceCulture);
            }
        }
        
        public static string lblCreatedTs {
            get {
                return getResourceString("lblCreatedTs", resourceCulture);
            }
        }
        
        public static string lblCreatedUpdated {
            get {
                return getResourceString("lblCreatedUpdated", resourceCulture);
            }
        }
        
        public static string lblCreatedUserId {
            get {
                return getResourceString("lblCreatedUserId", resourceCulture);
            }
        }
        
        public static string lblCreateEnvelope {
            get {
                return getResourceString("lblCreateEnvelope", resourceCulture);
            }
        }
        
        public static string lblCreateLetters {
            get {
                return getResourceString("lblCreateLetters", resourceCulture);
            }
        }
        
        public static string lblCreateMap {
            get {
                return getResourceString("lblCreateMap", resourceCulture);
            }
        }
        
        public static string lblCreateNew {
            get {
                return getResourceString("lblCreateNew", resourceCulture);
            }
        }
        
        public static string lblCreateNewCart {
            get {
                return getResourceString("lblCreateNewCart", resourceCulture);
            }
        }
        
        public static string lblCreateRestriction {
            get {
                return getResourceString("lblCreateRestriction", resourceCulture);
            }
        }
        
        public static string lblCreateSegment {
            get {
                return getResourceString("lblCreateSegment", resourceCulture);
            }
        }
        
        public static string lblCreateTimeStamp {
            get {
                return getResourceString("lblCreateTimeStamp", resourceCulture);
            }
        }
        
        public static string lblCreateUserId {
            get {
                return getResourceString("lblCreateUserId", resourceCulture);
            }
        }
        
        public static string lblCredAval {
            get {
                return getResourceString("lblCredAval", resourceCulture);
            }
        }
        
        public static string lblCredentialAssignment {
            get {
                return getResourceString("lblCredentialAssignment", resourceCulture);
            }
        }
        
        public static string lblCredentialDownload {
            get {
                return getResourceString("lblCredentialDownload", resourceCulture);
            }
        }
        
        public static string lblCredentialIssueDate {
            get {
                return getResourceString("lblCredentialIssueDate", resourceCulture);
            }
        }
        
        public static string lblCredentialIssueOn {
            get {
                return getResourceString("lblCredentialIssueOn", resourceCulture);
            }
        }
        
        public static string lblCredentialNo {
            get {
                return getResourceString("lblCredentialNo", resourceCulture);
            }
        }
        
        public static string lblCredentialType {
            get {
                return getResourceString("lblCredentialType", resourceCulture);
            }
        }
        
        public static string lblCredit {
            get {
                return getResourceString("lblCredit", resourceCulture);
            }
        }
        
        public static string lblCreditApplied {
            get {
                return getResourceString("lblCreditApplied", resourceCulture);
            }
        }
        
        public static string lblCreditAppliedFees {
            get {
                return getResourceString("lblCreditAppliedFees", resourceCulture);
            }
        }
        
        public static string lblCreditCardAuthForm {
            get {
                return getResourceString("lblCreditCardAuthForm", resourceCulture);
            }
        }
        
        public static string lblCreditCardDetails {
            get {
                return getResourceString("lblCreditCardDetails", resourceCulture);
            }
        }
        
        public static string lblCreditCardPayStatus {
            get {
                return getResourceString("lblCreditCardPayStatus", resourceCulture);
            }
        }
        
        public static string lblCreditCardTotal {
            get {
                return getResourceString("lblCreditCardTotal", resourceCulture);
            }
        }
        
        public static string lblCreditCardVoucher {
            get {
                return getResourceString("lblCreditCardVoucher", resourceCulture);
            }
        }
        
        public static string lblCreditCard_ECheckPay {
            get {
                return getResourceString("lblCreditCard_ECheckPay", resourceCulture);
            }
        }
        
        public static string lblCreditEcheck {
            get {
                return getResourceString("lblCreditEcheck", resourceCulture);
            }
        }
        
        public static string lblCreditedVIN {
            get {
                return getResourceString("lblCreditedVIN", resourceCulture);
            }
        }
        
        public static string lblCreditMonthNo {
            get {
                return getResourceString("lblCreditMonthNo", resourceCulture);
            }
        }
        
        public static string lblcreditpermitamt1 {
            get {
                return getResourceString("lblcreditpermitamt1", resourceCulture);
            }
        }
        
        public static string lblcreditpermitamt2 {
            get {
                return getResourceString("lblcreditpermitamt2", resourceCulture);
            }
        }
        
        public static string lblcreditpermitamt3 {
            get {
                return getResourceString("lblcreditpermitamt3", resourceCulture);
            }
        }
        
        public static string lblcreditpermitissuedate1 {
            get {
                return getResourceString("lblcreditpermitissuedate1", resourceCulture);
            }
        }
        
        public static string lblcreditpermitissuedate2 {
            get {
                return getResourceString("lblcreditpermitissuedate2", resourceCulture);
            }
        }
        
        public static string lblcreditpermitissuedate3 {
            get {
                return getResourceString("lblcreditpermitissuedate3", resourceCulture);
            }
        }
        
        public static string lblcreditpermitno1 {
            get {
                return getResourceString("lblcreditpermitno1", resourceCulture);
            }
        }
        
        public static string lblcreditpermitno2 {
            get {
                return getResourceString("lblcreditpermitno2", resourceCulture);
            }
        }
        
        public static string lblcreditpermitno3 {
            get {
                return getResourceString("lblcreditpermitno3", resourceCulture);
            }
        }
        
        public static string lblCreditType {
            get {
                return getResourceString("lblCreditType", resourceCulture);
            }
        }
        
        public static string lblCredLangPref {
            get {
                return getResourceString("lblCredLangPref", resourceCulture);
            }
        }
        
        public static string lblCriteriaDescription {
            get {
                return getResourceString("lblCriteriaDescription", resourceCulture);
            }
        }
        
        public static string lblCrossXref {
            get {
                return getResourceString("lblCrossXref", resourceCulture);
            }
        }
        
        public static string lblCrsAccountListReport {
            get {
                return getResourceString("lblCrsAccountListReport", resourceCulture);
            }
        }
        
        public static string lblCRSCHAccountNo {
            get {
                return getResourceString("lblCRSCHAccountNo", resourceCulture);
            }
        }
        
        public static string lblCSET {
            get {
                return getResourceString("lblCSET", resourceCulture);
            }
        }
        
        public static string lblCTS_IRP {
            get {
                return getResourceString("lblCTS_IRP", resourceCulture);
            }
        }
        
        public static string lblCTS_Permit {
            get {
                return getResourceString("lblCTS_Permit", resourceCulture);
            }
        }
        
        public static string lblCTypeBusiness {
            get {
                return getResourceString("lblCTypeBusiness", resourceCulture);
            }
        }
        
        public static string lblCTypeIndividual {
            get {
                return getResourceString("lblCTypeIndividual", resourceCulture);
            }
        }
        
        public static string lblcurmerge {
            get {
                return getResourceString("lblcurmerge", resourceCulture);
            }
        }
        
        public static string lblCurrencyType {
            get {
                return getResourceString("lblCurrencyType", resourceCulture);
            }
        }
        
        public static string lblCurrentActiveUser {
            get {
                return getResourceString("lblCurrentActiveUser", resourceCulture);
            }
        }
        
        public static string lblCurrentBaseStateRegDocument {
            get {
                return getResourceString("lblCurrentBaseStateRegDocument", resourceCulture);
            }
        }
        
        public static string lblCurrentDate {
            get {
                return getResourceString("lblCurrentDate", resourceCulture);
            }
        }
        
        public static string lblCurrentPermitNo {
            get {
                return getResourceString("lblCurrentPermitNo", resourceCulture);
            }
        }
        
        public static string lblCurrentReturn {
            get {
                return getResourceString("lblCurrentReturn", resourceCulture);
            }
        }
        
        public static string lblCurrentStatus {
            get {
                return getResourceString("lblCurrentStatus", resourceCulture);
            }
        }
        
        public static string lblCurrentTaxReturn {
            get {
                return getResourceString("lblCurrentTaxReturn", resourceCulture);
            }
        }
        
        public static string lblCurrPoints {
            get {
                return getResourceString("lblCurrPoints", resourceCulture);
            }
        }
        
        public static string lblCusDtls {
            get {
                return getResourceString("lblCusDtls", resourceCulture);
            }
        }
        
        public static string lblCustBusiness {
            get {
                return getResourceString("lblCustBusiness", resourceCulture);
            }
        }
        
        public static string lblCustCom {
            get {
                return getResourceString("lblCustCom", resourceCulture);
            }
        }
        
        public static string lblCustDetVerification {
            get {
                return getResourceString("lblCustDetVerification", resourceCulture);
            }
        }
        
        public static string lblCustDrvInfo {
            get {
                return getResourceString("lblCustDrvInfo", resourceCulture);
            }
        }
        
        public static string lblCustHarvesterIndi {
            get {
                return getResourceString("lblCustHarvesterIndi", resourceCulture);
            }
        }
        
        public static string lblCustInd {
            get {
                return getResourceString("lblCustInd", resourceCulture);
            }
        }
        
        public static string lblCustMain {
            get {
                return getResourceString("lblCustMain", resourceCulture);
            }
        }
        
        public static string lblcustmergeverification {
            get {
                return getResourceString("lblcustmergeverification", resourceCulture);
            }
        }
        
        public static string lblCustomCombine {
            get {
                return getResourceString("lblCustomCombine", resourceCulture);
            }
        }
        
        public static string lblCustomer {
            get {
                return getResourceString("lblCustomer", resourceCulture);
            }
        }
        
        public static string lblCustomerAdd {
            get {
                return getResourceString("lblCustomerAdd", resourceCulture);
            }
        }
        
        public static string lblCustomerCVOR {
            get {
                return getResourceString("lblCustomerCVOR", resourceCulture);
            }
        }
        
        public static string lblCustomerDashboard {
            get {
                return getResourceString("lblCustomerDashboard", resourceCulture);
            }
        }
        
        public static string lblCustomerInventory {
            get {
                return getResourceString("lblCustomerInventory", resourceCulture);
            }
        }
        
        public static string lblCustomerMergeType {
            get {
                return getResourceString("lblCustomerMergeType", resourceCulture);
            }
        }
        
        public static string lblCustomerName {
            get {
                return getResourceString("lblCustomerName", resourceCulture);
            }
        }
        
        public static string lblCustomerNo {
            get {
                return getResourceString("lblCustomerNo", resourceCulture);
            }
        }
        
        public static string lblCustomerNoColon {
            get {
                return getResourceString("lblCustomerNoColon", resourceCulture);
            }
        }
        
        public static string lblCustomerNoFrom {
            get {
                return getResourceString("lblCustomerNoFrom", resourceCulture);
            }
        }
        
        public static string lblCustomerNoto {
            get {
                return getResourceString("lblCustomerNoto", resourceCulture);
            }
        }
        
        public static string lblCustomerRin {
            get {
                return getResourceString("lblCustomerRin", resourceCulture);
            }
        }
        
        public static string lblCustomerSummary {
            get {
                return getResourceString("lblCustomerSummary", resourceCulture);
            }
        }
        
        public static string lblCustomerType {
            get {
                return getResourceString("lblCustomerType", resourceCulture);
            }
        }
        
        public static string lblCustomerView {
            get {
                return getResourceString("lblCustomerView", resourceCulture);
            }
        }
        
        public static string lblcustomerwidgetdetails {
            get {
                return getResourceString("lblcustomerwidgetdetails", resourceCulture);
            }
        }
        
        public static string lblcustomerwidgets {
            get {
                return getResourceString("lblcustomerwidgets", resourceCulture);
            }
        }
        
        public static string lblCustOrganization {
            get {
                return getResourceString("lblCustOrganization", resourceCulture);
            }
        }
        
        public static string lblCustStatus {
            get {
                return getResourceString("lblCustStatus", resourceCulture);
            }
        }
        
        public static string lblCview {
            get {
                return getResourceString("lblCview", resourceCulture);
            }
        }
        
        public static string lblCViewDatabase1 {
            get {
                return getResourceString("lblCViewDatabase1", resourceCulture);
            }
        }
        
        public static string lblCViewDatabase2 {
            get {
                return getResourceString("lblCViewDatabase2", resourceCulture);
            }
        }
        
        public static string lblCVIEWURL {
            get {
                return getResourceString("lblCVIEWURL", resourceCulture);
            }
        }
        
        public static string lblCViewValidationReport {
            get {
                return getResourceString("lblCViewValidationReport", resourceCulture);
            }
        }
        
        public static string lblCviewWidget {
            get {
                return getResourceString("lblCviewWidget", resourceCulture);
            }
        }
        
        public static string lblCviewWidgetDetails {
            get {
                return getResourceString("lblCviewWidgetDetails", resourceCulture);
            }
        }
        
        public static string lblCvisnActivityHdr {
            get {
                return getResourceString("lblCvisnActivityHdr", resourceCulture);
            }
        }
        
        public static string lblcvor {
            get {
                return getResourceString("lblcvor", resourceCulture);
            }
        }
        
        public static string lblcvormsg {
            get {
                return getResourceString("lblcvormsg", resourceCulture);
            }
        }
        
        public static string lblCvorRin {
            get {
                return getResourceString("lblCvorRin", resourceCulture);
            }
        }
        
        public static string lblCylinders {
            get {
                return getResourceString("lblCylinders", resourceCulture);
            }
        }
        
        public static string lblDaily {
            get {
                return getResourceString("lblDaily", resourceCulture);
            }
        }
        
        public static string lblDailyActivityLog {
            get {
                return getResourceString("lblDailyActivityLog", resourceCulture);
            }
        }
        
        public static string lblDailyDetailLedger {
            get {
                return getResourceString("lblDailyDetailLedger", resourceCulture);
            }
        }
        
        public static string lblDailyDetailRepoer {
            get {
                return getResourceString("lblDailyDetailRepoer", resourceCulture);
            }
        }
        
        public static string lbldailydetailsuppfee {
            get {
                return getResourceString("lbldailydetailsuppfee", resourceCulture);
            }
        }
        
        public static string lblDailyForeignJurisdictionDetailReport {
            get {
                return getResourceString("lblDailyForeignJurisdictionDetailReport", resourceCulture);
            }
        }
        
        public static string lblDailyInventory {
            get {
                return getResourceString("lblDailyInventory", resourceCulture);
            }
        }
        
        public static string lblDailyInveUsage {
            get {
                return getResourceString("lblDailyInveUsage", resourceCulture);
            }
        }
        
        public static string lblDailyPayment {
            get {
                return getResourceString("lblDailyPayment", resourceCulture);
            }
        }
        
        public static string lblDailyPermitProductionReport {
            get {
                return getResourceString("lblDailyPermitProductionReport", resourceCulture);
            }
        }
        
        public static string lblDailyRevenue {
            get {
                return getResourceString("lblDailyRevenue", resourceCulture);
            }
        }
        
        public static string lblDailysummaryReport {
            get {
                return getResourceString("lblDailysummaryReport", resourceCulture);
            }
        }
        
        public static string lblDatabase {
            get {
                return getResourceString("lblDatabase", resourceCulture);
            }
        }
        
        public static string lblCodeTableDatabase {
            get {
                return getResourceString("lblCodeTableDatabase", resourceCulture);
            }
        }
        
        public static string lblTransactionDatabase {
            get {
                return getResourceString("lblTransactionDatabase", resourceCulture);
            }
        }
        
        public static string lblDate {
            get {
                return getResourceString("lblDate", resourceCulture);
            }
        }
        
        public static string lblDateApplied {
            get {
                return getResourceString("lblDateApplied", resourceCulture);
            }
        }
        
        public static string lblDateChange {
            get {
                return getResourceString("lblDateChange", resourceCulture);
            }
        }
        
        public static string lblDateCheckReceived {
            get {
                return getResourceString("lblDateCheckReceived", resourceCulture);
            }
        }
        
        public static string lblDateColon {
            get {
                return getResourceString("lblDateColon", resourceCulture);
            }
        }
        
        public static string lblDateModified {
            get {
                return getResourceString("lblDateModified", resourceCulture);
            }
        }
        
        public static string lblDates {
            get {
                return getResourceString("lblDates", resourceCulture);
            }
        }
        
        public static string lbldatespaid {
            get {
                return getResourceString("lbldatespaid", resourceCulture);
            }
        }
        
        public static string lblDateTransmittalReceived {
            get {
                return getResourceString("lblDateTransmittalReceived", resourceCulture);
            }
        }
        
        public static string lblDays {
            get {
                return getResourceString("lblDays", resourceCulture);
            }
        }
        
        public static string lblDbaName {
            get {
                return getResourceString("lblDbaName", resourceCulture);
            }
        }
        
        public static string lblDBAShortName {
            get {
                return getResourceString("lblDBAShortName", resourceCulture);
            }
        }
        
        public static string lblDdlValues {
            get {
                return getResourceString("lblDdlValues", resourceCulture);
            }
        }
        
        public static string lblDeadLoadComment {
            get {
                return getResourceString("lblDeadLoadComment", resourceCulture);
            }
        }
        
        public static string lblDealDate {
            get {
                return getResourceString("lblDealDate", resourceCulture);
            }
        }
        
        public static string lblDecal {
            get {
                return getResourceString("lblDecal", resourceCulture);
            }
        }
        
        public static string lblDecalFee {
            get {
                return getResourceString("lblDecalFee", resourceCulture);
            }
        }
        
        public static string lblDecalIssueDate {
            get {
                return getResourceString("lblDecalIssueDate", resourceCulture);
            }
        }
        
        public static string lblDecalNo {
            get {
                return getResourceString("lblDecalNo", resourceCulture);
            }
        }
        
        public static string lblDecalsFee {
            get {
                return getResourceString("lblDecalsFee", resourceCulture);
            }
        }
        
        public static string lblDecalYear {
            get {
                return getResourceString("lblDecalYear", resourceCulture);
            }
        }
        
        public static string lblDeceased {
            get {
                return getResourceString("lblDeceased", resourceCulture);
            }
        }
        
        public static string lblDeceasedDt {
            get {
                return getResourceString("lblDeceasedDt", resourceCulture);
            }
        }
        
        public static string lblDecember {
            get {
                return getResourceString("lblDecember", resourceCulture);
            }
        }
        
        public static string lblDeclined {
            get {
                return getResourceString("lblDeclined", resourceCulture);
            }
        }
        
        public static string lblDefaultLocation {
            get {
                return getResourceString("lblDefaultLocation", resourceCulture);
            }
        }
        
        public static string lblDefaultPage1 {
            get {
                return getResourceString("lblDefaultPage1", resourceCulture);
            }
        }
    }
}
