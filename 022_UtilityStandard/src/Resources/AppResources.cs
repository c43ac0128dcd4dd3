/*
 * Exposes localized display text as static read-only string properties, each fetching one entry by
 * key when it is read. Every getter passes its own property name as a string literal, together
 * with the class's shared resourceCulture field, to the class's getResourceString method and
 * returns that result unchanged. Nothing is cached or stored by these properties, so each read is
 * a fresh lookup that uses whatever resourceCulture holds at that moment. Callers that want text
 * in a given culture must set that field before reading any property, because text already read
 * keeps the culture it was fetched with.
 */
namespace Utility.Standard.Resources {
    public partial class AppResources {
        
        /// <summary>
        /// The key literal matches the property name character for character, and this holds for
        /// every getter in this part of the class. When a label is added, copy this shape and keep
        /// the literal in step with the name; if only the name is changed, the lookup still uses
        /// the old key.
        /// </summary>
        public static string lblIftaAnnualRate {
            get {
                // The result goes straight back to the caller with no fallback, trimming or
                // formatting applied here, so any empty or absent text is whatever
                // getResourceString hands back.
                return getResourceString("lblIftaAnnualRate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The casing here is "IFTA" while the neighbouring keys use "Ifta". These literals are
        /// passed exactly as written, so keep each one's casing as it stands rather than making the
        /// set uniform.
        /// </summary>
        public static string lblIFTAAuditApprovalNotification {
            get {
                return getResourceString("lblIFTAAuditApprovalNotification", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter and lblIftaAuditPrdTodt below are read separately. If resourceCulture
        /// changes between the two reads, the pair can come back in different cultures, because
        /// each read picks up the field's value at that moment.
        /// </summary>
        public static string lblIftaAuditPrdFrmdt {
            get {
                return getResourceString("lblIftaAuditPrdFrmdt", resourceCulture);
            }
        }
        
        public static string lblIftaAuditPrdTodt {
            get {
                return getResourceString("lblIftaAuditPrdTodt", resourceCulture);
            }
        }
        
        public static string lblIftaBond {
            get {
                return getResourceString("lblIftaBond", resourceCulture);
            }
        }
        
        /// <summary>
        /// Upper-case "IFTA" key, looked up exactly as spelled.
        /// </summary>
        public static string lblIFTACredentialDocuments {
            get {
                return getResourceString("lblIFTACredentialDocuments", resourceCulture);
            }
        }
        
        public static string lblIFTACredit {
            get {
                return getResourceString("lblIFTACredit", resourceCulture);
            }
        }
        
        public static string lblIftaDoc {
            get {
                return getResourceString("lblIftaDoc", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblIftaEscrow and lblIFTAEscrowBalance below are separate keys that differ in more than
        /// casing. Each one gets its own independent lookup.
        /// </summary>
        public static string lblIftaEscrow {
            get {
                return getResourceString("lblIftaEscrow", resourceCulture);
            }
        }
        
        public static string lblIFTAEscrowBalance {
            get {
                return getResourceString("lblIFTAEscrowBalance", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblIftaFileUpload and lblIftaFileUploader are distinct keys, and each one returns its
        /// own entry.
        /// </summary>
        public static string lblIftaFileUpload {
            get {
                return getResourceString("lblIftaFileUpload", resourceCulture);
            }
        }
        
        public static string lblIftaFileUploader {
            get {
                return getResourceString("lblIftaFileUploader", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name and key are all lower case and passed exactly that way. Use it as it stands.
        /// </summary>
        public static string lbliftairp {
            get {
                return getResourceString("lbliftairp", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblIFTAJur and lblIFTAJurisdiction just below are two different keys, and reading one
        /// has no effect on the other.
        /// </summary>
        public static string lblIFTAJur {
            get {
                return getResourceString("lblIFTAJur", resourceCulture);
            }
        }
        
        public static string lblIFTAJurisdiction {
            get {
                return getResourceString("lblIFTAJurisdiction", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter adds no punctuation of its own. Any colon shown to the user comes entirely
        /// from the text stored under this key, which is distinct from lblIFTAJurisdiction.
        /// </summary>
        public static string lblIftaJurisdictionColon {
            get {
                return getResourceString("lblIftaJurisdictionColon", resourceCulture);
            }
        }
        
        public static string lblIFTAMileage {
            get {
                return getResourceString("lblIFTAMileage", resourceCulture);
            }
        }
        
        public static string lblIftaMonthlyRate {
            get {
                return getResourceString("lblIftaMonthlyRate", resourceCulture);
            }
        }
        
        public static string lblIFTAStatus {
            get {
                return getResourceString("lblIFTAStatus", resourceCulture);
            }
        }
        
        public static string lblIFTASummary {
            get {
                return getResourceString("lblIFTASummary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same pattern as the other "Colon" keys: the returned text is passed on as is, and this
        /// code does not append or strip a colon.
        /// </summary>
        public static string lblIftaVehCountColon {
            get {
                return getResourceString("lblIftaVehCountColon", resourceCulture);
            }
        }
        
        public static string lblIgnore {
            get {
                return getResourceString("lblIgnore", resourceCulture);
            }
        }
        
        public static string lblImmediateP {
            get {
                return getResourceString("lblImmediateP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is lower case after the prefix and is used exactly as it stands.
        /// </summary>
        public static string lblimp {
            get {
                return getResourceString("lblimp", resourceCulture);
            }
        }
        
        public static string lblImpactFactor {
            get {
                return getResourceString("lblImpactFactor", resourceCulture);
            }
        }
        
        public static string lblIn {
            get {
                return getResourceString("lblIn", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lower-case key lblinactive differs from lblInactiveAccount and is looked up
        /// separately.
        /// </summary>
        public static string lblinactive {
            get {
                return getResourceString("lblinactive", resourceCulture);
            }
        }
        
        public static string lblInactiveAccount {
            get {
                return getResourceString("lblInactiveAccount", resourceCulture);
            }
        }
        
        public static string lblInches {
            get {
                return getResourceString("lblInches", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblincometax and lblMOincometax below are separate keys, and neither getter reads the
        /// other.
        /// </summary>
        public static string lblincometax {
            get {
                return getResourceString("lblincometax", resourceCulture);
            }
        }
        
        public static string lblMOincometax {
            get {
                return getResourceString("lblMOincometax", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal is spelled exactly as the property name, so a lookup only matches an entry
        /// stored under this same spelling.
        /// </summary>
        public static string lblIncompleteTaReprt {
            get {
                return getResourceString("lblIncompleteTaReprt", resourceCulture);
            }
        }
        
        public static string lblInCompleteTaxReturn {
            get {
                return getResourceString("lblInCompleteTaxReturn", resourceCulture);
            }
        }
        
        public static string lblIndividual {
            get {
                return getResourceString("lblIndividual", resourceCulture);
            }
        }
        
        public static string lblIndividualName {
            get {
                return getResourceString("lblIndividualName", resourceCulture);
            }
        }
        
        public static string lblIndividualPermit {
            get {
                return getResourceString("lblIndividualPermit", resourceCulture);
            }
        }
        
        public static string lblInfoRelInd {
            get {
                return getResourceString("lblInfoRelInd", resourceCulture);
            }
        }
        
        public static string lblInformation {
            get {
                return getResourceString("lblInformation", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblInformation1, 2 and 3 are three independent keys. This code never joins them, so any
        /// combining or ordering of them happens wherever they are read.
        /// </summary>
        public static string lblInformation1 {
            get {
                return getResourceString("lblInformation1", resourceCulture);
            }
        }
        
        public static string lblInformation2 {
            get {
                return getResourceString("lblInformation2", resourceCulture);
            }
        }
        
        public static string lblInformation3 {
            get {
                return getResourceString("lblInformation3", resourceCulture);
            }
        }
        
        public static string lblInitAmount {
            get {
                return getResourceString("lblInitAmount", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblInitamountUs and lblInitamountUs1 are separate keys with their own entries. The
        /// trailing digit is just part of the key text.
        /// </summary>
        public static string lblInitamountUs {
            get {
                return getResourceString("lblInitamountUs", resourceCulture);
            }
        }
        
        public static string lblInitamountUs1 {
            get {
                return getResourceString("lblInitamountUs1", resourceCulture);
            }
        }
        
        public static string lblInitDisclaimer {
            get {
                return getResourceString("lblInitDisclaimer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lower-case key, distinct from lblinitialfloat and lblInitialRegDistanceDeclaration,
        /// which follow.
        /// </summary>
        public static string lblinitial {
            get {
                return getResourceString("lblinitial", resourceCulture);
            }
        }
        
        public static string lblinitialfloat {
            get {
                return getResourceString("lblinitialfloat", resourceCulture);
            }
        }
        
        public static string lblInitialRegDistanceDeclaration {
            get {
                return getResourceString("lblInitialRegDistanceDeclaration", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read calls getResourceString again, so repeated reads in a loop repeat the lookup
        /// every time. Read once into a local if the same text is needed many times with one
        /// culture.
        /// </summary>
        public static string lblInProcess {
            get {
                return getResourceString("lblInProcess", resourceCulture);
            }
        }
        
        public static string lblInquiry {
            get {
                return getResourceString("lblInquiry", resourceCulture);
            }
        }
        
        public static string lblInsCode {
            get {
                return getResourceString("lblInsCode", resourceCulture);
            }
        }
        
        public static string lblInsert {
            get {
                return getResourceString("lblInsert", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text comes back exactly as stored, whatever the grammar or tense of the message.
        /// </summary>
        public static string lblInsertedSuccessfully {
            get {
                return getResourceString("lblInsertedSuccessfully", resourceCulture);
            }
        }
        
        public static string lblInsertEntClient {
            get {
                return getResourceString("lblInsertEntClient", resourceCulture);
            }
        }
        
        public static string lblInsideCityLimit {
            get {
                return getResourceString("lblInsideCityLimit", resourceCulture);
            }
        }
        
        public static string lblInspectionFee {
            get {
                return getResourceString("lblInspectionFee", resourceCulture);
            }
        }
        
        public static string lblInspectionFeeCompliance {
            get {
                return getResourceString("lblInspectionFeeCompliance", resourceCulture);
            }
        }
        
        public static string lblInspectionReport {
            get {
                return getResourceString("lblInspectionReport", resourceCulture);
            }
        }
        
        public static string lblInspectorQualifications {
            get {
                return getResourceString("lblInspectorQualifications", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal keeps the name's spelling, so the stored entry must use that same spelling
        /// to be found.
        /// </summary>
        public static string lblInstallmenPlan {
            get {
                return getResourceString("lblInstallmenPlan", resourceCulture);
            }
        }
        
        public static string lblInstallment {
            get {
                return getResourceString("lblInstallment", resourceCulture);
            }
        }
        
        public static string lblInstallmentAgreement {
            get {
                return getResourceString("lblInstallmentAgreement", resourceCulture);
            }
        }
        
        public static string lblInstallmentNoticeDetails {
            get {
                return getResourceString("lblInstallmentNoticeDetails", resourceCulture);
            }
        }
        
        public static string lblInstallmentPaymentNotice {
            get {
                return getResourceString("lblInstallmentPaymentNotice", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblInstallmentPenalty_1 and _2 are fetched separately and never combined here. Any
        /// joining of the two pieces is up to whoever reads them.
        /// </summary>
        public static string lblInstallmentPenalty_1 {
            get {
                return getResourceString("lblInstallmentPenalty_1", resourceCulture);
            }
        }
        
        public static string lblInstallmentPenalty_2 {
            get {
                return getResourceString("lblInstallmentPenalty_2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lower-case key, passed unchanged.
        /// </summary>
        public static string lblinstockplates {
            get {
                return getResourceString("lblinstockplates", resourceCulture);
            }
        }
        
        public static string lblInsuranceCarrier {
            get {
                return getResourceString("lblInsuranceCarrier", resourceCulture);
            }
        }
        
        public static string lblInsuranceCompany {
            get {
                return getResourceString("lblInsuranceCompany", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblInsuranceCompany1 is its own key, apart from lblInsuranceCompany,
        /// lblInsuranceCompanyName and lblInsuranceCoName. All four are looked up independently.
        /// </summary>
        public static string lblInsuranceCompany1 {
            get {
                return getResourceString("lblInsuranceCompany1", resourceCulture);
            }
        }
        
        public static string lblInsuranceCompanyName {
            get {
                return getResourceString("lblInsuranceCompanyName", resourceCulture);
            }
        }
        
        public static string lblInsuranceCoName {
            get {
                return getResourceString("lblInsuranceCoName", resourceCulture);
            }
        }
        
        public static string lblInsuranceDetails {
            get {
                return getResourceString("lblInsuranceDetails", resourceCulture);
            }
        }
        
        /// <summary>
        /// This property sits outside the alphabetical run of its neighbours. Its position in the
        /// class has no effect on lookup, which depends only on the key literal.
        /// </summary>
        public static string lblCustomerAvailableInsuranceDetails {
            get {
                return getResourceString("lblCustomerAvailableInsuranceDetails", resourceCulture);
            }
        }
        
        public static string lblInsuranceDocument {
            get {
                return getResourceString("lblInsuranceDocument", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblInsuranceEffDate and lblInsuranceExpiryDate return label text only. No date value is
        /// formatted or parsed by these getters.
        /// </summary>
        public static string lblInsuranceEffDate {
            get {
                return getResourceString("lblInsuranceEffDate", resourceCulture);
            }
        }
        
        public static string lblInsuranceExpiryDate {
            get {
                return getResourceString("lblInsuranceExpiryDate", resourceCulture);
            }
        }
        
        public static string lblInsuranceFee {
            get {
                return getResourceString("lblInsuranceFee", resourceCulture);
            }
        }
        
        public static string lblInsurancePolicyNo {
            get {
                return getResourceString("lblInsurancePolicyNo", resourceCulture);
            }
        }
        
        public static string lblInsuranceWarning {
            get {
                return getResourceString("lblInsuranceWarning", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblIntAxlSpcExceedHta and lblIntAxlSpcWithinHta are paired keys read separately.
        /// Choosing between them is left to the caller.
        /// </summary>
        public static string lblIntAxlSpcExceedHta {
            get {
                return getResourceString("lblIntAxlSpcExceedHta", resourceCulture);
            }
        }
        
        public static string lblIntAxlSpcWithinHta {
            get {
                return getResourceString("lblIntAxlSpcWithinHta", resourceCulture);
            }
        }
        
        public static string lblIntEffDate {
            get {
                return getResourceString("lblIntEffDate", resourceCulture);
            }
        }
        
        public static string lblInterestAccrualDate {
            get {
                return getResourceString("lblInterestAccrualDate", resourceCulture);
            }
        }
        
        public static string lblInterestInquiry {
            get {
                return getResourceString("lblInterestInquiry", resourceCulture);
            }
        }
        
        public static string lblInterestLoad {
            get {
                return getResourceString("lblInterestLoad", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblInterestOnLateReturn and lblInterestOnLateReturnLine are separate entries, with the
        /// longer name holding its own text.
        /// </summary>
        public static string lblInterestOnLateReturn {
            get {
                return getResourceString("lblInterestOnLateReturn", resourceCulture);
            }
        }
        
        public static string lblInterestOnLateReturnLine {
            get {
                return getResourceString("lblInterestOnLateReturnLine", resourceCulture);
            }
        }
        
        public static string lblInterestRate {
            get {
                return getResourceString("lblInterestRate", resourceCulture);
            }
        }
        
        public static string lblInternal {
            get {
                return getResourceString("lblInternal", resourceCulture);
            }
        }
        
        public static string lblInternalCredit {
            get {
                return getResourceString("lblInternalCredit", resourceCulture);
            }
        }
        
        public static string lblInternalInvestigation {
            get {
                return getResourceString("lblInternalInvestigation", resourceCulture);
            }
        }
        
        public static string lblInternetExplorer {
            get {
                return getResourceString("lblInternetExplorer", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblInterstate, lblInterstateHaz and lblInterstateHwy each do their own lookup, and none
        /// derives from another.
        /// </summary>
        public static string lblInterstate {
            get {
                return getResourceString("lblInterstate", resourceCulture);
            }
        }
        
        public static string lblInterstateHaz {
            get {
                return getResourceString("lblInterstateHaz", resourceCulture);
            }
        }
        
        public static string lblInterstateHwy {
            get {
                return getResourceString("lblInterstateHwy", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key spelled as the property name, passed unchanged.
        /// </summary>
        public static string lblInterstDueJ {
            get {
                return getResourceString("lblInterstDueJ", resourceCulture);
            }
        }
        
        public static string lblIntrastate {
            get {
                return getResourceString("lblIntrastate", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key starts lower case after the prefix, unlike lblIntrastate above. The two are
        /// separate lookups.
        /// </summary>
        public static string lblintrastateAccount {
            get {
                return getResourceString("lblintrastateAccount", resourceCulture);
            }
        }
        
        public static string lblIntrastateAccountQue {
            get {
                return getResourceString("lblIntrastateAccountQue", resourceCulture);
            }
        }
        
        public static string lblIntrastateAudit {
            get {
                return getResourceString("lblIntrastateAudit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lower-case key, looked up exactly as written.
        /// </summary>
        public static string lblintrastatefleet {
            get {
                return getResourceString("lblintrastatefleet", resourceCulture);
            }
        }
        
        public static string lblIntrastateHaz {
            get {
                return getResourceString("lblIntrastateHaz", resourceCulture);
            }
        }
        
        public static string lblIntrastatePlate {
            get {
                return getResourceString("lblIntrastatePlate", resourceCulture);
            }
        }
        
        public static string lblIntrastatePltClass {
            get {
                return getResourceString("lblIntrastatePltClass", resourceCulture);
            }
        }
        
        public static string lblInvAssign {
            get {
                return getResourceString("lblInvAssign", resourceCulture);
            }
        }
        
        public static string lblInventoryDate {
            get {
                return getResourceString("lblInventoryDate", resourceCulture);
            }
        }
        
        public static string lblInventoryStatus {
            get {
                return getResourceString("lblInventoryStatus", resourceCulture);
            }
        }
        
        public static string lblInventoryType {
            get {
                return getResourceString("lblInventoryType", resourceCulture);
            }
        }
        
        public static string lblInventoryYear {
            get {
                return getResourceString("lblInventoryYear", resourceCulture);
            }
        }
        
        public static string lblInvestigated {
            get {
                return getResourceString("lblInvestigated", resourceCulture);
            }
        }
        
        public static string lblInvoice {
            get {
                return getResourceString("lblInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblInvoiceAmt, lblInvoiceAmtUs and lblInvoiceAdjAmtUsd are distinct keys. No currency
        /// conversion or amount formatting takes place in these getters.
        /// </summary>
        public static string lblInvoiceAdjAmtUsd {
            get {
                return getResourceString("lblInvoiceAdjAmtUsd", resourceCulture);
            }
        }
        
        public static string lblInvoiceAmt {
            get {
                return getResourceString("lblInvoiceAmt", resourceCulture);
            }
        }
        
        public static string lblInvoiceAmtUs {
            get {
                return getResourceString("lblInvoiceAmtUs", resourceCulture);
            }
        }
        
        public static string lblInvoiceDate {
            get {
                return getResourceString("lblInvoiceDate", resourceCulture);
            }
        }
        
        public static string lblInvoiceDelivery {
            get {
                return getResourceString("lblInvoiceDelivery", resourceCulture);
            }
        }
        
        public static string lblInvoiceEmail {
            get {
                return getResourceString("lblInvoiceEmail", resourceCulture);
            }
        }
        
        public static string lblInvoiceFax {
            get {
                return getResourceString("lblInvoiceFax", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblInvoiceFromDate and lblInvoiceToDate further down are independent reads. Each uses
        /// resourceCulture as it stands at its own read.
        /// </summary>
        public static string lblInvoiceFromDate {
            get {
                return getResourceString("lblInvoiceFromDate", resourceCulture);
            }
        }
        
        public static string lblInvoiceNo {
            get {
                return getResourceString("lblInvoiceNo", resourceCulture);
            }
        }
        
        public static string lblInvoiceNoInd {
            get {
                return getResourceString("lblInvoiceNoInd", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblInvoiceOrReportType and lblInvoiceReportType below differ only by "Or", and each has
        /// its own entry.
        /// </summary>
        public static string lblInvoiceOrReportType {
            get {
                return getResourceString("lblInvoiceOrReportType", resourceCulture);
            }
        }
        
        public static string lblInvoiceReportType {
            get {
                return getResourceString("lblInvoiceReportType", resourceCulture);
            }
        }
        
        public static string lblInvoicesPaidTogether {
            get {
                return getResourceString("lblInvoicesPaidTogether", resourceCulture);
            }
        }
        
        public static string lblInvoiceToDate {
            get {
                return getResourceString("lblInvoiceToDate", resourceCulture);
            }
        }
        
        public static string lblInvoiceType {
            get {
                return getResourceString("lblInvoiceType", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore is part of both the name and the key literal and must stay in both.
        /// </summary>
        public static string lblInvoice_Nbr {
            get {
                return getResourceString("lblInvoice_Nbr", resourceCulture);
            }
        }
        
        public static string lblInvolveConstructF {
            get {
                return getResourceString("lblInvolveConstructF", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblinvstatus and lblinvtype are lower-case keys, separate from lblInventoryStatus and
        /// lblInventoryType above.
        /// </summary>
        public static string lblinvstatus {
            get {
                return getResourceString("lblinvstatus", resourceCulture);
            }
        }
        
        public static string lblInvSupp {
            get {
                return getResourceString("lblInvSupp", resourceCulture);
            }
        }
        
        public static string lblinvtype {
            get {
                return getResourceString("lblinvtype", resourceCulture);
            }
        }
        
        public static string lblIPAddress {
            get {
                return getResourceString("lblIPAddress", resourceCulture);
            }
        }
        
        public static string lblIRP {
            get {
                return getResourceString("lblIRP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits are part of the key text only. No number is parsed or used.
        /// </summary>
        public static string lblirp31 {
            get {
                return getResourceString("lblirp31", resourceCulture);
            }
        }
        
        public static string lblIRPAccount {
            get {
                return getResourceString("lblIRPAccount", resourceCulture);
            }
        }
        
        public static string lblIRPAccountNo {
            get {
                return getResourceString("lblIRPAccountNo", resourceCulture);
            }
        }
        
        public static string lblIRPAccountQue {
            get {
                return getResourceString("lblIRPAccountQue", resourceCulture);
            }
        }
        
        public static string lblIrpAccountStatus {
            get {
                return getResourceString("lblIrpAccountStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblIrpAccStat and lblIrpAccountStatus above are separate keys with separate lookups.
        /// </summary>
        public static string lblIrpAccStat {
            get {
                return getResourceString("lblIrpAccStat", resourceCulture);
            }
        }
        
        public static string lblIRPActualEsti {
            get {
                return getResourceString("lblIRPActualEsti", resourceCulture);
            }
        }
        
        public static string lblIRPDistance {
            get {
                return getResourceString("lblIRPDistance", resourceCulture);
            }
        }
        
        public static string lblIRPDistancePercent {
            get {
                return getResourceString("lblIRPDistancePercent", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblIRPDistancePeriodFromDate and lblIRPDistancePeriodToDate are read one at a time, like
        /// the other from/to pairs.
        /// </summary>
        public static string lblIRPDistancePeriodFromDate {
            get {
                return getResourceString("lblIRPDistancePeriodFromDate", resourceCulture);
            }
        }
        
        public static string lblIRPDistancePeriodToDate {
            get {
                return getResourceString("lblIRPDistancePeriodToDate", resourceCulture);
            }
        }
        
        public static string lblIRPEquipmentByUsdotReport {
            get {
                return getResourceString("lblIRPEquipmentByUsdotReport", resourceCulture);
            }
        }
        
        public static string lblIRPEscrow {
            get {
                return getResourceString("lblIRPEscrow", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblirpfeeCad and lblirpfeeUsd are separate keys. The getters return label text and do no
        /// conversion between amounts.
        /// </summary>
        public static string lblirpfeeCad {
            get {
                return getResourceString("lblirpfeeCad", resourceCulture);
            }
        }
        
        public static string lblIRPFees {
            get {
                return getResourceString("lblIRPFees", resourceCulture);
            }
        }
        
        public static string lblIrpFeeType {
            get {
                return getResourceString("lblIrpFeeType", resourceCulture);
            }
        }
        
        public static string lblirpfeeUsd {
            get {
                return getResourceString("lblirpfeeUsd", resourceCulture);
            }
        }
        
        public static string lblIRPIFTADistance {
            get {
                return getResourceString("lblIRPIFTADistance", resourceCulture);
            }
        }
        
        public static string lblIRPInc {
            get {
                return getResourceString("lblIRPInc", resourceCulture);
            }
        }
        
        /// <summary>
        /// Even this long key is simply passed whole, and the getter does not split or parse it.
        /// </summary>
        public static string lblIRPINTRASTATEtoIRPINTRASTATE {
            get {
                return getResourceString("lblIRPINTRASTATEtoIRPINTRASTATE", resourceCulture);
            }
        }
        
        public static string lblIRPJur {
            get {
                return getResourceString("lblIRPJur", resourceCulture);
            }
        }
        
        public static string lblIRPJurisdiction {
            get {
                return getResourceString("lblIRPJurisdiction", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key mixes lower and upper case and is passed exactly as written.
        /// </summary>
        public static string lblirpLegacyNo {
            get {
                return getResourceString("lblirpLegacyNo", resourceCulture);
            }
        }
        
        public static string lblIRPPaid {
            get {
                return getResourceString("lblIRPPaid", resourceCulture);
            }
        }
        
        public static string lblIRPPermit {
            get {
                return getResourceString("lblIRPPermit", resourceCulture);
            }
        }
        
        public static string lblIRPPlates {
            get {
                return getResourceString("lblIRPPlates", resourceCulture);
            }
        }
        
        public static string lblIrpProgram {
            get {
                return getResourceString("lblIrpProgram", resourceCulture);
            }
        }
        
        public static string lblIRPprorate {
            get {
                return getResourceString("lblIRPprorate", resourceCulture);
            }
        }
        
        public static string lblIRPRefundReg {
            get {
                return getResourceString("lblIRPRefundReg", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblIrpRegYrFrm and lblIrpRegYrTo are independent lookups, and this code does not check
        /// them against each other.
        /// </summary>
        public static string lblIrpRegYrFrm {
            get {
                return getResourceString("lblIrpRegYrFrm", resourceCulture);
            }
        }
        
        public static string lblIrpRegYrTo {
            get {
                return getResourceString("lblIrpRegYrTo", resourceCulture);
            }
        }
        
        public static string lblIrpRemittanceAmt {
            get {
                return getResourceString("lblIrpRemittanceAmt", resourceCulture);
            }
        }
        
        public static string lblIRPRequirementsForm {
            get {
                return getResourceString("lblIRPRequirementsForm", resourceCulture);
            }
        }
        
        public static string lblIRPSchedule {
            get {
                return getResourceString("lblIRPSchedule", resourceCulture);
            }
        }
        
        public static string lblIRPSummary {
            get {
                return getResourceString("lblIRPSummary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Two closely related entries, lblIRPSupplementNotPaid and
        /// lblIRPSupplementPaidButNotCompleted, are fetched by separate getters. Which one is shown
        /// is decided outside these properties.
        /// </summary>
        public static string lblIRPSupplementNotPaid {
            get {
                return getResourceString("lblIRPSupplementNotPaid", resourceCulture);
            }
        }
        
        public static string lblIRPSupplementPaidButNotCompleted {
            get {
                return getResourceString("lblIRPSupplementPaidButNotCompleted", resourceCulture);
            }
        }
        
        public static string lblIRPTabName {
            get {
                return getResourceString("lblIRPTabName", resourceCulture);
            }
        }
        
        public static string lblIRPtoIRP {
            get {
                return getResourceString("lblIRPtoIRP", resourceCulture);
            }
        }
        
        public static string lblIRPtoOO {
            get {
                return getResourceString("lblIRPtoOO", resourceCulture);
            }
        }
        
        public static string lblIRPTransmittal {
            get {
                return getResourceString("lblIRPTransmittal", resourceCulture);
            }
        }
        
        public static string lblIrpUnit {
            get {
                return getResourceString("lblIrpUnit", resourceCulture);
            }
        }
        
        public static string lblIrpVehDetails {
            get {
                return getResourceString("lblIrpVehDetails", resourceCulture);
            }
        }
        
        public static string lblIRPWebPendingreview {
            get {
                return getResourceString("lblIRPWebPendingreview", resourceCulture);
            }
        }
        
        public static string lblIrsAnnualRate {
            get {
                return getResourceString("lblIrsAnnualRate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property returns text, not a boolean, even though the name reads as a question. This
        /// getter evaluates no condition.
        /// </summary>
        public static string lblIsChangeOverPaymentAllow {
            get {
                return getResourceString("lblIsChangeOverPaymentAllow", resourceCulture);
            }
        }
        
        public static string lblIsCODE1AddressServicesAvailable {
            get {
                return getResourceString("lblIsCODE1AddressServicesAvailable", resourceCulture);
            }
        }
        
        public static string lblIsCVIEWPrismAvailable {
            get {
                return getResourceString("lblIsCVIEWPrismAvailable", resourceCulture);
            }
        }
        
        public static string lblIsDisassemblyOrScrap {
            get {
                return getResourceString("lblIsDisassemblyOrScrap", resourceCulture);
            }
        }
        
        public static string lblIsGRATISServicesAvailable {
            get {
                return getResourceString("lblIsGRATISServicesAvailable", resourceCulture);
            }
        }
        
        public static string lblIsMandatory {
            get {
                return getResourceString("lblIsMandatory", resourceCulture);
            }
        }
        
        public static string lblIsSynevelRegistered {
            get {
                return getResourceString("lblIsSynevelRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblIsSynevelRegistered, its RGVW variant and its RGVWNot variant are three separate
        /// keys. Picking the right one is the caller's job.
        /// </summary>
        public static string lblIsSynevelRegisteredRGVW {
            get {
                return getResourceString("lblIsSynevelRegisteredRGVW", resourceCulture);
            }
        }
        
        public static string lblIsSynevelRegisteredRGVWNot {
            get {
                return getResourceString("lblIsSynevelRegisteredRGVWNot", resourceCulture);
            }
        }
        
        public static string lblIssuanceDetails {
            get {
                return getResourceString("lblIssuanceDetails", resourceCulture);
            }
        }
        
        public static string lblIssuanceInformation {
            get {
                return getResourceString("lblIssuanceInformation", resourceCulture);
            }
        }
        
        public static string lblIssuedAt {
            get {
                return getResourceString("lblIssuedAt", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblIssueDate and lblIssuedDate below are distinct keys that differ by one letter. Each
        /// returns its own entry.
        /// </summary>
        public static string lblIssueDate {
            get {
                return getResourceString("lblIssueDate", resourceCulture);
            }
        }
        
        public static string lblIssuedBy {
            get {
                return getResourceString("lblIssuedBy", resourceCulture);
            }
        }
        
        public static string lblIssuedDate {
            get {
                return getResourceString("lblIssuedDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblIssuedFromDate and lblIssuedToDate are separate reads, each taken with the culture
        /// current at that read.
        /// </summary>
        public static string lblIssuedFromDate {
            get {
                return getResourceString("lblIssuedFromDate", resourceCulture);
            }
        }
        
        public static string lblIssuedInventoryReport {
            get {
                return getResourceString("lblIssuedInventoryReport", resourceCulture);
            }
        }
        
        public static string lblIssuedLocation {
            get {
                return getResourceString("lblIssuedLocation", resourceCulture);
            }
        }
        
        public static string lblIssuedToDate {
            get {
                return getResourceString("lblIssuedToDate", resourceCulture);
            }
        }
        
        public static string lblIssueLoc {
            get {
                return getResourceString("lblIssueLoc", resourceCulture);
            }
        }
        
        public static string lblIssuer {
            get {
                return getResourceString("lblIssuer", resourceCulture);
            }
        }
        
        public static string lblIssuerName {
            get {
                return getResourceString("lblIssuerName", resourceCulture);
            }
        }
        
        public static string lblIssuerRegionNm {
            get {
                return getResourceString("lblIssuerRegionNm", resourceCulture);
            }
        }
        
        public static string lblIssuerSrvcLoc {
            get {
                return getResourceString("lblIssuerSrvcLoc", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits in this key are only text in the literal. No weight comparison is made here;
        /// the getter just returns the stored wording.
        /// </summary>
        public static string lblIsTheGrossVehicleWeightGreaterThan80000 {
            get {
                return getResourceString("lblIsTheGrossVehicleWeightGreaterThan80000", resourceCulture);
            }
        }
        
        public static string lblIsTheLeaseExpected {
            get {
                return getResourceString("lblIsTheLeaseExpected", resourceCulture);
            }
        }
        
        /// <summary>
        /// Month labels are fetched by key like any other label, not produced from culture
        /// date-format data. The text depends entirely on the stored entry for that culture.
        /// </summary>
        public static string lblJanuary {
            get {
                return getResourceString("lblJanuary", resourceCulture);
            }
        }
        
        public static string lblJavaRuntimeEnvironment {
            get {
                return getResourceString("lblJavaRuntimeEnvironment", resourceCulture);
            }
        }
        
        public static string lblJuly {
            get {
                return getResourceString("lblJuly", resourceCulture);
            }
        }
        
        public static string lblJune {
            get {
                return getResourceString("lblJune", resourceCulture);
            }
        }
        
        public static string lblJur {
            get {
                return getResourceString("lblJur", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key used as it stands, with its own lookup.
        /// </summary>
        public static string lblJurA {
            get {
                return getResourceString("lblJurA", resourceCulture);
            }
        }
        
        public static string lblJurAddedMsg {
            get {
                return getResourceString("lblJurAddedMsg", resourceCulture);
            }
        }
        
        public static string lblJurAmtDueI {
            get {
                return getResourceString("lblJurAmtDueI", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lower-case key, passed unchanged.
        /// </summary>
        public static string lbljurEnquiry {
            get {
                return getResourceString("lbljurEnquiry", resourceCulture);
            }
        }
        
        public static string lblJurisdiction {
            get {
                return getResourceString("lblJurisdiction", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal keeps the name's exact spelling, so any entry must be stored under that same
        /// spelling to be found.
        /// </summary>
        public static string lblJurisdictioName {
            get {
                return getResourceString("lblJurisdictioName", resourceCulture);
            }
        }
        
        public static string lblJurisdictionCode {
            get {
                return getResourceString("lblJurisdictionCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// Another colon variant. Any punctuation comes from the stored text, since this getter
        /// adds none.
        /// </summary>
        public static string lblJurisdictionCodeColon {
            get {
                return getResourceString("lblJurisdictionCodeColon", resourceCulture);
            }
        }
        
        public static string lblJurisdictionList {
            get {
                return getResourceString("lblJurisdictionList", resourceCulture);
            }
        }
        
        public static string lblJurisdictionNameColon {
            get {
                return getResourceString("lblJurisdictionNameColon", resourceCulture);
            }
        }
        
        public static string lblJurisdictions {
            get {
                return getResourceString("lblJurisdictions", resourceCulture);
            }
        }
        
        public static string lblJurisdictionTransmittal {
            get {
                return getResourceString("lblJurisdictionTransmittal", resourceCulture);
            }
        }
        
        public static string lblJurisdictNmColon {
            get {
                return getResourceString("lblJurisdictNmColon", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lower-case key, looked up exactly as written.
        /// </summary>
        public static string lbljurisupdate {
            get {
                return getResourceString("lbljurisupdate", resourceCulture);
            }
        }
        
        public static string lblJurNotInIRPMsg {
            get {
                return getResourceString("lblJurNotInIRPMsg", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lower-case key. The returned text is a label and does not total anything.
        /// </summary>
        public static string lbljurtotal {
            get {
                return getResourceString("lbljurtotal", resourceCulture);
            }
        }
        
        public static string lblKioskTerminalID {
            get {
                return getResourceString("lblKioskTerminalID", resourceCulture);
            }
        }
        
        public static string lblKIOSKUser {
            get {
                return getResourceString("lblKIOSKUser", resourceCulture);
            }
        }
        
        public static string lblKnowledge {
            get {
                return getResourceString("lblKnowledge", resourceCulture);
            }
        }
        
        /// <summary>
        /// The letters and digits together form the key, which is passed unchanged.
        /// </summary>
        public static string lblKSMCS150 {
            get {
                return getResourceString("lblKSMCS150", resourceCulture);
            }
        }
        
        public static string lblLabel {
            get {
                return getResourceString("lblLabel", resourceCulture);
            }
        }
        
        public static string lblLanes {
            get {
                return getResourceString("lblLanes", resourceCulture);
            }
        }
        
        public static string lblLanesBlocked {
            get {
                return getResourceString("lblLanesBlocked", resourceCulture);
            }
        }
        
        public static string lblLanguagePreference {
            get {
                return getResourceString("lblLanguagePreference", resourceCulture);
            }
        }
        
        public static string lblLAOversize {
            get {
                return getResourceString("lblLAOversize", resourceCulture);
            }
        }
        
        public static string lblLAOverweight {
            get {
                return getResourceString("lblLAOverweight", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblLargeAcc, lblLargeAccount, lblLargeAccounts and lbllargeacounts are four separate
        /// keys with four independent lookups. Each must be kept exactly as spelled.
        /// </summary>
        public static string lblLargeAcc {
            get {
                return getResourceString("lblLargeAcc", resourceCulture);
            }
        }
        
        public static string lblLargeAccount {
            get {
                return getResourceString("lblLargeAccount", resourceCulture);
            }
        }
        
        public static string lblLargeAccounts {
            get {
                return getResourceString("lblLargeAccounts", resourceCulture);
            }
        }
        
        public static string lbllargeacounts {
            get {
                return getResourceString("lbllargeacounts", resourceCulture);
            }
        }
        
        public static string lblLargeThreshold {
            get {
                return getResourceString("lblLargeThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore suffix is part of the key, making this separate from lblLargeThreshold
        /// above.
        /// </summary>
        public static string lblLargeThreshold_unit {
            get {
                return getResourceString("lblLargeThreshold_unit", resourceCulture);
            }
        }
        
        public static string lblLast {
            get {
                return getResourceString("lblLast", resourceCulture);
            }
        }
        
        /// <summary>
        /// lblLastAuditDate and lblLastAuditedDate are distinct keys. So are lblLastCalcDate and
        /// lblLastCalculatedDate below.
        /// </summary>
        public static string lblLastAuditDate {
            get {
                return getResourceString("lblLastAuditDate", resourceCulture);
            }
        }
        
        public static string lblLastAuditedDate {
            get {
                return getResourceString("lblLastAuditedDate", resourceCulture);
            }
        }
        
        public static string lblLastAuditFlag {
            get {
                return getResourceString("lblLastAuditFlag", resourceCulture);
            }
        }
        
        public static string lblLastCalcDate {
            get {
                return getResourceString("lblLastCalcDate", resourceCulture);
            }
        }
        
        public static string lblLastCalculatedDate {
            get {
                return getResourceString("lblLastCalculatedDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key names a name-order label, but this getter only returns stored text and formats
        /// no personal name.
        /// </summary>
        public static string lblLastFirstMiddleInitial {
            get {
                return getResourceString("lblLastFirstMiddleInitial", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same lookup as every other property here: the literal key plus resourceCulture at the
        /// time of the read, with the result returned unchanged.
        /// </summary>
        public static string lblLastInactiveDate {
            get {
                return getResourceString("lblLastInactiveDate", resourceCulture);
            }
        }
    }
}
