namespace Utility.Standard.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class AppResources {

        public static string lblStreets {
            get {
                return getResourceString("lblStreets", resourceCulture);
            }
        }

        public static string lblStreetType {
            get {
                return getResourceString("lblStreetType", resourceCulture);
            }
        }

        public static string lblStructureRestriction {
            get {
                return getResourceString("lblStructureRestriction", resourceCulture);
            }
        }

        public static string lblstupdatetime {
            get {
                return getResourceString("lblstupdatetime", resourceCulture);
            }
        }

        public static string lblStyle {
            get {
                return getResourceString("lblStyle", resourceCulture);
            }
        }

        public static string lblSubCategory {
            get {
                return getResourceString("lblSubCategory", resourceCulture);
            }
        }

        public static string lblSubHeader {
            get {
                return getResourceString("lblSubHeader", resourceCulture);
            }
        }

        public static string lblSubmit {
            get {
                return getResourceString("lblSubmit", resourceCulture);
            }
        }

        public static string lblSubmitDate {
            get {
                return getResourceString("lblSubmitDate", resourceCulture);
            }
        }

        public static string lblSubmitProcess {
            get {
                return getResourceString("lblSubmitProcess", resourceCulture);
            }
        }

        public static string lblSubmittalMethod {
            get {
                return getResourceString("lblSubmittalMethod", resourceCulture);
            }
        }

        public static string lblSubmittedFromDate {
            get {
                return getResourceString("lblSubmittedFromDate", resourceCulture);
            }
        }

        public static string lblSubmittedToDate {
            get {
                return getResourceString("lblSubmittedToDate", resourceCulture);
            }
        }

        public static string lblSubscriptToMobileAlerts {
            get {
                return getResourceString("lblSubscriptToMobileAlerts", resourceCulture);
            }
        }

        public static string lblSubTitle {
            get {
                return getResourceString("lblSubTitle", resourceCulture);
            }
        }

        public static string lblSubTotal {
            get {
                return getResourceString("lblSubTotal", resourceCulture);
            }
        }

        public static string lblsuccess {
            get {
                return getResourceString("lblsuccess", resourceCulture);
            }
        }

        public static string lblsuccessfull {
            get {
                return getResourceString("lblsuccessfull", resourceCulture);
            }
        }

        public static string lblSuffix {
            get {
                return getResourceString("lblSuffix", resourceCulture);
            }
        }

        public static string lblSuggestion {
            get {
                return getResourceString("lblSuggestion", resourceCulture);
            }
        }

        public static string lblSuiteNumberFrom {
            get {
                return getResourceString("lblSuiteNumberFrom", resourceCulture);
            }
        }

        public static string lblSuitNbrInput {
            get {
                return getResourceString("lblSuitNbrInput", resourceCulture);
            }
        }

        public static string lblSuitNumberTo {
            get {
                return getResourceString("lblSuitNumberTo", resourceCulture);
            }
        }

        public static string lblSummary {
            get {
                return getResourceString("lblSummary", resourceCulture);
            }
        }

        public static string lblSummary4ExternalUser {
            get {
                return getResourceString("lblSummary4ExternalUser", resourceCulture);
            }
        }

        public static string lblSummary4IndividualUser {
            get {
                return getResourceString("lblSummary4IndividualUser", resourceCulture);
            }
        }

        public static string lblSummary4InternalUser {
            get {
                return getResourceString("lblSummary4InternalUser", resourceCulture);
            }
        }

        public static string lblSummaryDailyReceipt {
            get {
                return getResourceString("lblSummaryDailyReceipt", resourceCulture);
            }
        }

        public static string lblSummaryReport {
            get {
                return getResourceString("lblSummaryReport", resourceCulture);
            }
        }

        public static string lblsummarytransmittal {
            get {
                return getResourceString("lblsummarytransmittal", resourceCulture);
            }
        }

        public static string lblSupDocument {
            get {
                return getResourceString("lblSupDocument", resourceCulture);
            }
        }

        public static string lblSuperLoadReviewRequiredChanges {
            get {
                return getResourceString("lblSuperLoadReviewRequiredChanges", resourceCulture);
            }
        }

        public static string lblSupLvlAct {
            get {
                return getResourceString("lblSupLvlAct", resourceCulture);
            }
        }

        public static string lblsupnbr {
            get {
                return getResourceString("lblsupnbr", resourceCulture);
            }
        }

        public static string lblSupno {
            get {
                return getResourceString("lblSupno", resourceCulture);
            }
        }

        public static string lblSupPaidDate {
            get {
                return getResourceString("lblSupPaidDate", resourceCulture);
            }
        }

        public static string lblSuppCreateDateTime {
            get {
                return getResourceString("lblSuppCreateDateTime", resourceCulture);
            }
        }

        public static string lblSuppCreateUserId {
            get {
                return getResourceString("lblSuppCreateUserId", resourceCulture);
            }
        }

        public static string lblSuppDate {
            get {
                return getResourceString("lblSuppDate", resourceCulture);
            }
        }

        public static string lblSuppEffDate {
            get {
                return getResourceString("lblSuppEffDate", resourceCulture);
            }
        }

        public static string lblSuppInvoiceDate {
            get {
                return getResourceString("lblSuppInvoiceDate", resourceCulture);
            }
        }

        public static string lblSuppInvoiceNo {
            get {
                return getResourceString("lblSuppInvoiceNo", resourceCulture);
            }
        }

        public static string lblSupplement {
            get {
                return getResourceString("lblSupplement", resourceCulture);
            }
        }

        public static string lblSupplementDesc {
            get {
                return getResourceString("lblSupplementDesc", resourceCulture);
            }
        }

        public static string lblSupplementDescription {
            get {
                return getResourceString("lblSupplementDescription", resourceCulture);
            }
        }

        public static string lblSupplementDetails {
            get {
                return getResourceString("lblSupplementDetails", resourceCulture);
            }
        }

        public static string lblSupplementDocument {
            get {
                return getResourceString("lblSupplementDocument", resourceCulture);
            }
        }

        public static string lblSupplementEffDate {
            get {
                return getResourceString("lblSupplementEffDate", resourceCulture);
            }
        }

        public static string lblSupplementEffectiveDate {
            get {
                return getResourceString("lblSupplementEffectiveDate", resourceCulture);
            }
        }

        public static string lblSupplementFeeReport {
            get {
                return getResourceString("lblSupplementFeeReport", resourceCulture);
            }
        }

        public static string lblSupplementNo {
            get {
                return getResourceString("lblSupplementNo", resourceCulture);
            }
        }

        public static string lblSupplementNoNextLine {
            get {
                return getResourceString("lblSupplementNoNextLine", resourceCulture);
            }
        }

        public static string lblSupplementNotPaid {
            get {
                return getResourceString("lblSupplementNotPaid", resourceCulture);
            }
        }

        public static string lblSupplementNumber {
            get {
                return getResourceString("lblSupplementNumber", resourceCulture);
            }
        }

        public static string lblSupplementPaidButNotCompleted {
            get {
                return getResourceString("lblSupplementPaidButNotCompleted", resourceCulture);
            }
        }

        public static string lblSupplementPayment {
            get {
                return getResourceString("lblSupplementPayment", resourceCulture);
            }
        }

        public static string lblSupplementStatus {
            get {
                return getResourceString("lblSupplementStatus", resourceCulture);
            }
        }

        public static string lblSupplementStatusDesc {
            get {
                return getResourceString("lblSupplementStatusDesc", resourceCulture);
            }
        }

        public static string lblSupplementStatusNextLine {
            get {
                return getResourceString("lblSupplementStatusNextLine", resourceCulture);
            }
        }

        public static string lblSupplementType {
            get {
                return getResourceString("lblSupplementType", resourceCulture);
            }
        }

        public static string lblSupplementTypeNextLine {
            get {
                return getResourceString("lblSupplementTypeNextLine", resourceCulture);
            }
        }

        public static string lblSuppNo {
            get {
                return getResourceString("lblSuppNo", resourceCulture);
            }
        }

        public static string lblSuppNoXref {
            get {
                return getResourceString("lblSuppNoXref", resourceCulture);
            }
        }

        public static string lblSupportingDocument {
            get {
                return getResourceString("lblSupportingDocument", resourceCulture);
            }
        }

        public static string lblSuppPaymentDateTime {
            get {
                return getResourceString("lblSuppPaymentDateTime", resourceCulture);
            }
        }

        public static string lblSuppPaymentUserId {
            get {
                return getResourceString("lblSuppPaymentUserId", resourceCulture);
            }
        }

        public static string lblSuppStatus {
            get {
                return getResourceString("lblSuppStatus", resourceCulture);
            }
        }

        public static string lblSuppStatusInd {
            get {
                return getResourceString("lblSuppStatusInd", resourceCulture);
            }
        }

        public static string lblSuppTracking {
            get {
                return getResourceString("lblSuppTracking", resourceCulture);
            }
        }

        public static string lblSuppType {
            get {
                return getResourceString("lblSuppType", resourceCulture);
            }
        }

        public static string lblSuppTypeInd {
            get {
                return getResourceString("lblSuppTypeInd", resourceCulture);
            }
        }

        public static string lblSupStatus {
            get {
                return getResourceString("lblSupStatus", resourceCulture);
            }
        }

        public static string lblSupStatuss {
            get {
                return getResourceString("lblSupStatuss", resourceCulture);
            }
        }

        public static string lblSup_Nbr {
            get {
                return getResourceString("lblSup_Nbr", resourceCulture);
            }
        }

        public static string lblSuretyBond {
            get {
                return getResourceString("lblSuretyBond", resourceCulture);
            }
        }

        public static string lblSuretyBondAmt {
            get {
                return getResourceString("lblSuretyBondAmt", resourceCulture);
            }
        }

        public static string lblSuretyBondExpiryDate {
            get {
                return getResourceString("lblSuretyBondExpiryDate", resourceCulture);
            }
        }

        public static string lblSuretyBondNo {
            get {
                return getResourceString("lblSuretyBondNo", resourceCulture);
            }
        }

        public static string lblSurvivingAccountNo {
            get {
                return getResourceString("lblSurvivingAccountNo", resourceCulture);
            }
        }

        public static string lblSurvivingParentRIN {
            get {
                return getResourceString("lblSurvivingParentRIN", resourceCulture);
            }
        }

        public static string lblSusp {
            get {
                return getResourceString("lblSusp", resourceCulture);
            }
        }

        public static string lblSuspAction {
            get {
                return getResourceString("lblSuspAction", resourceCulture);
            }
        }

        public static string lblSuspArea {
            get {
                return getResourceString("lblSuspArea", resourceCulture);
            }
        }

        public static string lblSuspBegDt {
            get {
                return getResourceString("lblSuspBegDt", resourceCulture);
            }
        }

        public static string lblSuspCd {
            get {
                return getResourceString("lblSuspCd", resourceCulture);
            }
        }

        public static string lblSuspended {
            get {
                return getResourceString("lblSuspended", resourceCulture);
            }
        }

        public static string lblSuspendedVehicle {
            get {
                return getResourceString("lblSuspendedVehicle", resourceCulture);
            }
        }

        public static string lblSuspension {
            get {
                return getResourceString("lblSuspension", resourceCulture);
            }
        }

        public static string lblSuspensionProcess {
            get {
                return getResourceString("lblSuspensionProcess", resourceCulture);
            }
        }

        public static string lblSuspensionReport {
            get {
                return getResourceString("lblSuspensionReport", resourceCulture);
            }
        }

        public static string lblSuspNbr {
            get {
                return getResourceString("lblSuspNbr", resourceCulture);
            }
        }

        public static string lblSuspRef {
            get {
                return getResourceString("lblSuspRef", resourceCulture);
            }
        }

        public static string lblSuspStatus {
            get {
                return getResourceString("lblSuspStatus", resourceCulture);
            }
        }

        public static string lblSVC {
            get {
                return getResourceString("lblSVC", resourceCulture);
            }
        }

        public static string lblSVCDetails {
            get {
                return getResourceString("lblSVCDetails", resourceCulture);
            }
        }

        public static string lblSVCSpecific {
            get {
                return getResourceString("lblSVCSpecific", resourceCulture);
            }
        }

        public static string lblSwornAffidavit {
            get {
                return getResourceString("lblSwornAffidavit", resourceCulture);
            }
        }

        public static string lblSwornStatFamilyGift {
            get {
                return getResourceString("lblSwornStatFamilyGift", resourceCulture);
            }
        }

        public static string lblSwornStatTransfrUsedVeh {
            get {
                return getResourceString("lblSwornStatTransfrUsedVeh", resourceCulture);
            }
        }

        public static string lblSystem {
            get {
                return getResourceString("lblSystem", resourceCulture);
            }
        }

        public static string lblSystemCollected {
            get {
                return getResourceString("lblSystemCollected", resourceCulture);
            }
        }

        public static string lblSystemComment {
            get {
                return getResourceString("lblSystemComment", resourceCulture);
            }
        }

        public static string lblSystemCommentForStatus {
            get {
                return getResourceString("lblSystemCommentForStatus", resourceCulture);
            }
        }

        public static string lblsystemcrdt {
            get {
                return getResourceString("lblsystemcrdt", resourceCulture);
            }
        }

        public static string lblSystemCreditDetailreport {
            get {
                return getResourceString("lblSystemCreditDetailreport", resourceCulture);
            }
        }

        public static string lblSystemCreditSummaryReport {
            get {
                return getResourceString("lblSystemCreditSummaryReport", resourceCulture);
            }
        }

        public static string lblSystemId {
            get {
                return getResourceString("lblSystemId", resourceCulture);
            }
        }

        public static string lblSystemTotal {
            get {
                return getResourceString("lblSystemTotal", resourceCulture);
            }
        }

        public static string lblSystemTotalOfCashCheckCertifiedFunds {
            get {
                return getResourceString("lblSystemTotalOfCashCheckCertifiedFunds", resourceCulture);
            }
        }

        public static string lblSystemTotalOfCashCheckCertifiedFundsForCad {
            get {
                return getResourceString("lblSystemTotalOfCashCheckCertifiedFundsForCad", resourceCulture);
            }
        }

        public static string lblSystemVin {
            get {
                return getResourceString("lblSystemVin", resourceCulture);
            }
        }

        public static string lblta {
            get {
                return getResourceString("lblta", resourceCulture);
            }
        }

        public static string lblTab {
            get {
                return getResourceString("lblTab", resourceCulture);
            }
        }

        public static string lblTabAllocation {
            get {
                return getResourceString("lblTabAllocation", resourceCulture);
            }
        }

        public static string lblTabDesc {
            get {
                return getResourceString("lblTabDesc", resourceCulture);
            }
        }

        public static string lblTable {
            get {
                return getResourceString("lblTable", resourceCulture);
            }
        }

        public static string lblTables {
            get {
                return getResourceString("lblTables", resourceCulture);
            }
        }

        public static string lblTabLevel {
            get {
                return getResourceString("lblTabLevel", resourceCulture);
            }
        }

        public static string lblTabName {
            get {
                return getResourceString("lblTabName", resourceCulture);
            }
        }

        public static string lblTabs {
            get {
                return getResourceString("lblTabs", resourceCulture);
            }
        }

        public static string lblTabSeqNo {
            get {
                return getResourceString("lblTabSeqNo", resourceCulture);
            }
        }

        public static string lblTAEffectiveDate {
            get {
                return getResourceString("lblTAEffectiveDate", resourceCulture);
            }
        }

        public static string lblTaExpdates {
            get {
                return getResourceString("lblTaExpdates", resourceCulture);
            }
        }

        public static string lblTAFax {
            get {
                return getResourceString("lblTAFax", resourceCulture);
            }
        }

        public static string lblTAFeeOverride {
            get {
                return getResourceString("lblTAFeeOverride", resourceCulture);
            }
        }

        public static string lblTAIndicator {
            get {
                return getResourceString("lblTAIndicator", resourceCulture);
            }
        }

        public static string lbltainquiry {
            get {
                return getResourceString("lbltainquiry", resourceCulture);
            }
        }

        public static string lblTAIssueDate {
            get {
                return getResourceString("lblTAIssueDate", resourceCulture);
            }
        }

        public static string lblTaissuedates {
            get {
                return getResourceString("lblTaissuedates", resourceCulture);
            }
        }

        public static string lblTargetHistDate {
            get {
                return getResourceString("lblTargetHistDate", resourceCulture);
            }
        }

        public static string lblTargetHistInd {
            get {
                return getResourceString("lblTargetHistInd", resourceCulture);
            }
        }

        public static string lblTargetSiteColon {
            get {
                return getResourceString("lblTargetSiteColon", resourceCulture);
            }
        }

        public static string lblTAType {
            get {
                return getResourceString("lblTAType", resourceCulture);
            }
        }

        public static string lblTaxablAmnt {
            get {
                return getResourceString("lblTaxablAmnt", resourceCulture);
            }
        }

        public static string lblTaxableGallonsF {
            get {
                return getResourceString("lblTaxableGallonsF", resourceCulture);
            }
        }

        public static string lblTaxableUnits {
            get {
                return getResourceString("lblTaxableUnits", resourceCulture);
            }
        }

        public static string lblTaxableUnitsLine {
            get {
                return getResourceString("lblTaxableUnitsLine", resourceCulture);
            }
        }

        public static string lblTaxAdjAmnt {
            get {
                return getResourceString("lblTaxAdjAmnt", resourceCulture);
            }
        }

        public static string lblTaxAmount {
            get {
                return getResourceString("lblTaxAmount", resourceCulture);
            }
        }

        public static string lblTaxDue {
            get {
                return getResourceString("lblTaxDue", resourceCulture);
            }
        }

        public static string lblTaxDueI {
            get {
                return getResourceString("lblTaxDueI", resourceCulture);
            }
        }

        public static string lblTaxDueLine {
            get {
                return getResourceString("lblTaxDueLine", resourceCulture);
            }
        }

        public static string lblTaxesPaid {
            get {
                return getResourceString("lblTaxesPaid", resourceCulture);
            }
        }

        public static string lblTaxFilling {
            get {
                return getResourceString("lblTaxFilling", resourceCulture);
            }
        }

        public static string lblMOTaxFilling {
            get {
                return getResourceString("lblMOTaxFilling", resourceCulture);
            }
        }

        public static string lblTaxPaidGallonsG {
            get {
                return getResourceString("lblTaxPaidGallonsG", resourceCulture);
            }
        }

        public static string lblTaxRate {
            get {
                return getResourceString("lblTaxRate", resourceCulture);
            }
        }

        public static string lblTaxRatesLoad {
            get {
                return getResourceString("lblTaxRatesLoad", resourceCulture);
            }
        }

        public static string lblTaxReturn {
            get {
                return getResourceString("lblTaxReturn", resourceCulture);
            }
        }

        public static string lblTaxReturnAmend {
            get {
                return getResourceString("lblTaxReturnAmend", resourceCulture);
            }
        }

        public static string lblTaxReturnCorrection {
            get {
                return getResourceString("lblTaxReturnCorrection", resourceCulture);
            }
        }

        public static string lblTaxReturnOriginal {
            get {
                return getResourceString("lblTaxReturnOriginal", resourceCulture);
            }
        }

        public static string lblTaxReturnStatus {
            get {
                return getResourceString("lblTaxReturnStatus", resourceCulture);
            }
        }

        public static string lblTaxType {
            get {
                return getResourceString("lblTaxType", resourceCulture);
            }
        }

        public static string lblTaxUnit {
            get {
                return getResourceString("lblTaxUnit", resourceCulture);
            }
        }

        public static string lblTaxUpload {
            get {
                return getResourceString("lblTaxUpload", resourceCulture);
            }
        }

        public static string lblTBTEnquiry {
            get {
                return getResourceString("lblTBTEnquiry", resourceCulture);
            }
        }

        public static string lblTearDate {
            get {
                return getResourceString("lblTearDate", resourceCulture);
            }
        }

        public static string lblTearEffectiveDate {
            get {
                return getResourceString("lblTearEffectiveDate", resourceCulture);
            }
        }

        public static string lblTEAREmail {
            get {
                return getResourceString("lblTEAREmail", resourceCulture);
            }
        }

        public static string lblTearExpDate {
            get {
                return getResourceString("lblTearExpDate", resourceCulture);
            }
        }

        public static string lblTearFee {
            get {
                return getResourceString("lblTearFee", resourceCulture);
            }
        }

        public static string lblTearFeeOvrd {
            get {
                return getResourceString("lblTearFeeOvrd", resourceCulture);
            }
        }

        public static string lblTearInquiry {
            get {
                return getResourceString("lblTearInquiry", resourceCulture);
            }
        }

        public static string lblTearNo {
            get {
                return getResourceString("lblTearNo", resourceCulture);
            }
        }

        public static string lblTearNoOfDays {
            get {
                return getResourceString("lblTearNoOfDays", resourceCulture);
            }
        }

        public static string lblTearSuspension {
            get {
                return getResourceString("lblTearSuspension", resourceCulture);
            }
        }

        public static string lblTearSuspensionDate {
            get {
                return getResourceString("lblTearSuspensionDate", resourceCulture);
            }
        }

        public static string lblTearType {
            get {
                return getResourceString("lblTearType", resourceCulture);
            }
        }

        public static string lblTempAuth {
            get {
                return getResourceString("lblTempAuth", resourceCulture);
            }
        }

        public static string lblTempAuthDaysNo {
            get {
                return getResourceString("lblTempAuthDaysNo", resourceCulture);
            }
        }

        public static string lblTempAuthF {
            get {
                return getResourceString("lblTempAuthF", resourceCulture);
            }
        }

        public static string lblTempAuthority {
            get {
                return getResourceString("lblTempAuthority", resourceCulture);
            }
        }

        public static string lblTempDieselFuel {
            get {
                return getResourceString("lblTempDieselFuel", resourceCulture);
            }
        }

        public static string lblTempFuelF {
            get {
                return getResourceString("lblTempFuelF", resourceCulture);
            }
        }

        public static string lblTempFuelFee {
            get {
                return getResourceString("lblTempFuelFee", resourceCulture);
            }
        }

        public static string lblTempFuelFeeType {
            get {
                return getResourceString("lblTempFuelFeeType", resourceCulture);
            }
        }

        public static string lblTemplate {
            get {
                return getResourceString("lblTemplate", resourceCulture);
            }
        }

        public static string lblTemplateCatagory {
            get {
                return getResourceString("lblTemplateCatagory", resourceCulture);
            }
        }

        public static string lblTemplateDate {
            get {
                return getResourceString("lblTemplateDate", resourceCulture);
            }
        }

        public static string lblTemplateEnable {
            get {
                return getResourceString("lblTemplateEnable", resourceCulture);
            }
        }

        public static string lblTemplateFile {
            get {
                return getResourceString("lblTemplateFile", resourceCulture);
            }
        }

        public static string lblTemplateFileName {
            get {
                return getResourceString("lblTemplateFileName", resourceCulture);
            }
        }

        public static string lblTemplateId {
            get {
                return getResourceString("lblTemplateId", resourceCulture);
            }
        }

        public static string lblTemplatePreview {
            get {
                return getResourceString("lblTemplatePreview", resourceCulture);
            }
        }

        public static string lblTemplateRpt {
            get {
                return getResourceString("lblTemplateRpt", resourceCulture);
            }
        }

        public static string lblTemplateStatus {
            get {
                return getResourceString("lblTemplateStatus", resourceCulture);
            }
        }

        public static string lblTemplateVer {
            get {
                return getResourceString("lblTemplateVer", resourceCulture);
            }
        }

        public static string lblTemplateVersion {
            get {
                return getResourceString("lblTemplateVersion", resourceCulture);
            }
        }

        public static string lblTemplatName {
            get {
                return getResourceString("lblTemplatName", resourceCulture);
            }
        }

        public static string lblTempMailAddr {
            get {
                return getResourceString("lblTempMailAddr", resourceCulture);
            }
        }

        public static string lblTemporary {
            get {
                return getResourceString("lblTemporary", resourceCulture);
            }
        }

        public static string lblTemporary4Title {
            get {
                return getResourceString("lblTemporary4Title", resourceCulture);
            }
        }

        public static string lblTemporaryAuthorityFee {
            get {
                return getResourceString("lblTemporaryAuthorityFee", resourceCulture);
            }
        }

        public static string lblTemporaryMailing {
            get {
                return getResourceString("lblTemporaryMailing", resourceCulture);
            }
        }

        public static string lblTemporaryPermit {
            get {
                return getResourceString("lblTemporaryPermit", resourceCulture);
            }
        }

        public static string lblTempTrailer1Fee {
            get {
                return getResourceString("lblTempTrailer1Fee", resourceCulture);
            }
        }

        public static string lblTempTrailer1FeeType {
            get {
                return getResourceString("lblTempTrailer1FeeType", resourceCulture);
            }
        }

        public static string lblTempTrailer2Fee {
            get {
                return getResourceString("lblTempTrailer2Fee", resourceCulture);
            }
        }

        public static string lblTempTrailer2FeeType {
            get {
                return getResourceString("lblTempTrailer2FeeType", resourceCulture);
            }
        }

        public static string lblTempTrailer3Fee {
            get {
                return getResourceString("lblTempTrailer3Fee", resourceCulture);
            }
        }

        public static string lblTempTrailer3FeeType {
            get {
                return getResourceString("lblTempTrailer3FeeType", resourceCulture);
            }
        }

        public static string lblTempTruckFee {
            get {
                return getResourceString("lblTempTruckFee", resourceCulture);
            }
        }

        public static string lblTempTruckFeeType {
            get {
                return getResourceString("lblTempTruckFeeType", resourceCulture);
            }
        }

        public static string lblTerminatedLeaseDoc {
            get {
                return getResourceString("lblTerminatedLeaseDoc", resourceCulture);
            }
        }

        public static string lblTermPermit {
            get {
                return getResourceString("lblTermPermit", resourceCulture);
            }
        }

        public static string lblTest {
            get {
                return getResourceString("lblTest", resourceCulture);
            }
        }

        public static string lblTestFees {
            get {
                return getResourceString("lblTestFees", resourceCulture);
            }
        }

        public static string lblTestImageTxt {
            get {
                return getResourceString("lblTestImageTxt", resourceCulture);
            }
        }

        public static string lblTextMessage {
            get {
                return getResourceString("lblTextMessage", resourceCulture);
            }
        }

        public static string lblTfr180Day {
            get {
                return getResourceString("lblTfr180Day", resourceCulture);
            }
        }

        public static string lblTfrFromAccountNo {
            get {
                return getResourceString("lblTfrFromAccountNo", resourceCulture);
            }
        }

        public static string lblTfrFromFltMonth {
            get {
                return getResourceString("lblTfrFromFltMonth", resourceCulture);
            }
        }

        public static string lblTfrFromFltNo {
            get {
                return getResourceString("lblTfrFromFltNo", resourceCulture);
            }
        }

        public static string lblTfrFromFltYear {
            get {
                return getResourceString("lblTfrFromFltYear", resourceCulture);
            }
        }

        public static string lblTfrFromSupNo {
            get {
                return getResourceString("lblTfrFromSupNo", resourceCulture);
            }
        }

        public static string lblTfrPlateType {
            get {
                return getResourceString("lblTfrPlateType", resourceCulture);
            }
        }

        public static string lblTfrPlateYear {
            get {
                return getResourceString("lblTfrPlateYear", resourceCulture);
            }
        }

        public static string lblThirdPartyAccountNo {
            get {
                return getResourceString("lblThirdPartyAccountNo", resourceCulture);
            }
        }

        public static string lblThirdPartyCustomerID {
            get {
                return getResourceString("lblThirdPartyCustomerID", resourceCulture);
            }
        }

        public static string lblThirdPartyCustomerName {
            get {
                return getResourceString("lblThirdPartyCustomerName", resourceCulture);
            }
        }

        public static string lblThirdPartyInformation {
            get {
                return getResourceString("lblThirdPartyInformation", resourceCulture);
            }
        }

        public static string lblThirdPartyNameCustomerID {
            get {
                return getResourceString("lblThirdPartyNameCustomerID", resourceCulture);
            }
        }

        public static string lblThirtyDaysTemp {
            get {
                return getResourceString("lblThirtyDaysTemp", resourceCulture);
            }
        }

        public static string lblThirtyDaysTempDecal {
            get {
                return getResourceString("lblThirtyDaysTempDecal", resourceCulture);
            }
        }

        public static string lblThreeAxleGrp {
            get {
                return getResourceString("lblThreeAxleGrp", resourceCulture);
            }
        }

        public static string lblTicket {
            get {
                return getResourceString("lblTicket", resourceCulture);
            }
        }

        public static string lblTier {
            get {
                return getResourceString("lblTier", resourceCulture);
            }
        }

        public static string lblTimeFormet {
            get {
                return getResourceString("lblTimeFormet", resourceCulture);
            }
        }

        public static string lblTimeout {
            get {
                return getResourceString("lblTimeout", resourceCulture);
            }
        }

        public static string lblTimeoutTitle {
            get {
                return getResourceString("lblTimeoutTitle", resourceCulture);
            }
        }

        public static string lblTin {
            get {
                return getResourceString("lblTin", resourceCulture);
            }
        }

        public static string lblTINColon {
            get {
                return getResourceString("lblTINColon", resourceCulture);
            }
        }

        public static string lblTINType {
            get {
                return getResourceString("lblTINType", resourceCulture);
            }
        }

        public static string lblTitle {
            get {
                return getResourceString("lblTitle", resourceCulture);
            }
        }

        public static string lblMOTitleReceipt {
            get {
                return getResourceString("lblMOTitleReceipt", resourceCulture);
            }
        }

        public static string lblTitleApplicationForm {
            get {
                return getResourceString("lblTitleApplicationForm", resourceCulture);
            }
        }

        public static string lblTitleDocument {
            get {
                return getResourceString("lblTitleDocument", resourceCulture);
            }
        }

        public static string lblTitleJurisdiction {
            get {
                return getResourceString("lblTitleJurisdiction", resourceCulture);
            }
        }

        public static string lblTitleNo {
            get {
                return getResourceString("lblTitleNo", resourceCulture);
            }
        }

        public static string lblTitleStatusChkReport {
            get {
                return getResourceString("lblTitleStatusChkReport", resourceCulture);
            }
        }

        public static string lblTmpSpecialFuelFeeType {
            get {
                return getResourceString("lblTmpSpecialFuelFeeType", resourceCulture);
            }
        }

        public static string lblTo {
            get {
                return getResourceString("lblTo", resourceCulture);
            }
        }

        public static string lblToalWgtReqested {
            get {
                return getResourceString("lblToalWgtReqested", resourceCulture);
            }
        }

        public static string lblToalWgtReqestedN {
            get {
                return getResourceString("lblToalWgtReqestedN", resourceCulture);
            }
        }

        public static string lblToalWgtReqestedR {
            get {
                return getResourceString("lblToalWgtReqestedR", resourceCulture);
            }
        }

        public static string lblTOD {
            get {
                return getResourceString("lblTOD", resourceCulture);
            }
        }

        public static string lblTOD1 {
            get {
                return getResourceString("lblTOD1", resourceCulture);
            }
        }

        public static string lblTOD2 {
            get {
                return getResourceString("lblTOD2", resourceCulture);
            }
        }

        public static string lblToDate {
            get {
                return getResourceString("lblToDate", resourceCulture);
            }
        }

        public static string lblToEffectiveDate {
            get {
                return getResourceString("lblToEffectiveDate", resourceCulture);
            }
        }

        public static string lblToMinutes {
            get {
                return getResourceString("lblToMinutes", resourceCulture);
            }
        }

        public static string lblToNo {
            get {
                return getResourceString("lblToNo", resourceCulture);
            }
        }

        public static string lblToPermitTravelDate {
            get {
                return getResourceString("lblToPermitTravelDate", resourceCulture);
            }
        }

        public static string lblToQtr {
            get {
                return getResourceString("lblToQtr", resourceCulture);
            }
        }

        public static string lblToQuarterAndYear {
            get {
                return getResourceString("lblToQuarterAndYear", resourceCulture);
            }
        }
    }
}
