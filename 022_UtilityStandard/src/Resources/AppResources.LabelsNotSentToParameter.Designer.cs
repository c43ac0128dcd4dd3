namespace Utility.Standard.Resources {
    public partial class AppResources {
        
        public static string lblNotSent {
            get {
                return getResourceString("lblNotSent", resourceCulture);
            }
        }
        
        public static string lblNotSubmitted {
            get {
                return getResourceString("lblNotSubmitted", resourceCulture);
            }
        }
        
        public static string lblNovember {
            get {
                return getResourceString("lblNovember", resourceCulture);
            }
        }
        
        public static string lblNSCExemptionCode {
            get {
                return getResourceString("lblNSCExemptionCode", resourceCulture);
            }
        }
        
        public static string lblNSCNo {
            get {
                return getResourceString("lblNSCNo", resourceCulture);
            }
        }
        
        public static string lblNscNumber {
            get {
                return getResourceString("lblNscNumber", resourceCulture);
            }
        }
        
        public static string lblNSF {
            get {
                return getResourceString("lblNSF", resourceCulture);
            }
        }
        
        public static string lblNSFCheck {
            get {
                return getResourceString("lblNSFCheck", resourceCulture);
            }
        }
        
        public static string lblNSFColon {
            get {
                return getResourceString("lblNSFColon", resourceCulture);
            }
        }
        
        public static string lblNSFFees {
            get {
                return getResourceString("lblNSFFees", resourceCulture);
            }
        }
        
        public static string lblNsfUs {
            get {
                return getResourceString("lblNsfUs", resourceCulture);
            }
        }
        
        public static string lblNumberOfDaysTA {
            get {
                return getResourceString("lblNumberOfDaysTA", resourceCulture);
            }
        }
        
        public static string lblNumberOfPermits {
            get {
                return getResourceString("lblNumberOfPermits", resourceCulture);
            }
        }
        
        public static string lblNumberofVehicle {
            get {
                return getResourceString("lblNumberofVehicle", resourceCulture);
            }
        }
        
        public static string lblNumberofVehicles {
            get {
                return getResourceString("lblNumberofVehicles", resourceCulture);
            }
        }
        
        public static string lblNVOversize {
            get {
                return getResourceString("lblNVOversize", resourceCulture);
            }
        }
        
        public static string lblNVOverweight {
            get {
                return getResourceString("lblNVOverweight", resourceCulture);
            }
        }
        
        public static string lblNY {
            get {
                return getResourceString("lblNY", resourceCulture);
            }
        }
        
        public static string lblNYInsrncCvrg {
            get {
                return getResourceString("lblNYInsrncCvrg", resourceCulture);
            }
        }
        
        public static string lblNYMaxWgt {
            get {
                return getResourceString("lblNYMaxWgt", resourceCulture);
            }
        }
        
        public static string lblOctober {
            get {
                return getResourceString("lblOctober", resourceCulture);
            }
        }
        
        public static string lblOf {
            get {
                return getResourceString("lblOf", resourceCulture);
            }
        }
        
        public static string lblOffice {
            get {
                return getResourceString("lblOffice", resourceCulture);
            }
        }
        
        public static string lblOfficeId {
            get {
                return getResourceString("lblOfficeId", resourceCulture);
            }
        }
        
        public static string lblOfficeLoc {
            get {
                return getResourceString("lblOfficeLoc", resourceCulture);
            }
        }
        
        public static string lblOfficePhone {
            get {
                return getResourceString("lblOfficePhone", resourceCulture);
            }
        }
        
        public static string lblOfficePhoneNo {
            get {
                return getResourceString("lblOfficePhoneNo", resourceCulture);
            }
        }
        
        public static string lblOfficeRevenue {
            get {
                return getResourceString("lblOfficeRevenue", resourceCulture);
            }
        }
        
        public static string lblOfficeReviewRequired {
            get {
                return getResourceString("lblOfficeReviewRequired", resourceCulture);
            }
        }
        
        public static string lblOfficeStatistics {
            get {
                return getResourceString("lblOfficeStatistics", resourceCulture);
            }
        }
        
        public static string lblOfficeType {
            get {
                return getResourceString("lblOfficeType", resourceCulture);
            }
        }
        
        public static string lblOKOversize {
            get {
                return getResourceString("lblOKOversize", resourceCulture);
            }
        }
        
        public static string lblOKOversizeOverweight {
            get {
                return getResourceString("lblOKOversizeOverweight", resourceCulture);
            }
        }
        
        public static string lblOKOverweight {
            get {
                return getResourceString("lblOKOverweight", resourceCulture);
            }
        }
        
        public static string lblOldAccountLegalName {
            get {
                return getResourceString("lblOldAccountLegalName", resourceCulture);
            }
        }
        
        public static string lblOldAccountNo {
            get {
                return getResourceString("lblOldAccountNo", resourceCulture);
            }
        }
        
        public static string lblOldAccountOperatingAs {
            get {
                return getResourceString("lblOldAccountOperatingAs", resourceCulture);
            }
        }
        
        public static string lblOldAccountParentRin {
            get {
                return getResourceString("lblOldAccountParentRin", resourceCulture);
            }
        }
        
        public static string lblOldCarrierType {
            get {
                return getResourceString("lblOldCarrierType", resourceCulture);
            }
        }
        
        public static string lblOldCarrierTypeInd {
            get {
                return getResourceString("lblOldCarrierTypeInd", resourceCulture);
            }
        }
        
        public static string lblOldCommClass {
            get {
                return getResourceString("lblOldCommClass", resourceCulture);
            }
        }
        
        public static string lblOldCommodityClass {
            get {
                return getResourceString("lblOldCommodityClass", resourceCulture);
            }
        }
        
        public static string lblOldCommodityClassInd {
            get {
                return getResourceString("lblOldCommodityClassInd", resourceCulture);
            }
        }
        
        public static string lblolddba {
            get {
                return getResourceString("lblolddba", resourceCulture);
            }
        }
        
        public static string lblolddbaname {
            get {
                return getResourceString("lblolddbaname", resourceCulture);
            }
        }
        
        public static string lblOldFee {
            get {
                return getResourceString("lblOldFee", resourceCulture);
            }
        }
        
        public static string lblOldFleetDetails {
            get {
                return getResourceString("lblOldFleetDetails", resourceCulture);
            }
        }
        
        public static string lblOldFleetExpMonth {
            get {
                return getResourceString("lblOldFleetExpMonth", resourceCulture);
            }
        }
        
        public static string lblOldFleetExpYear {
            get {
                return getResourceString("lblOldFleetExpYear", resourceCulture);
            }
        }
        
        public static string lblOldFleetNo {
            get {
                return getResourceString("lblOldFleetNo", resourceCulture);
            }
        }
        
        public static string lbloldFlNo {
            get {
                return getResourceString("lbloldFlNo", resourceCulture);
            }
        }
        
        public static string lblOldIrpAccountNo {
            get {
                return getResourceString("lblOldIrpAccountNo", resourceCulture);
            }
        }
        
        public static string lbloldlegalname {
            get {
                return getResourceString("lbloldlegalname", resourceCulture);
            }
        }
        
        public static string lblOldParentRIN {
            get {
                return getResourceString("lblOldParentRIN", resourceCulture);
            }
        }
        
        public static string lblOldPassword {
            get {
                return getResourceString("lblOldPassword", resourceCulture);
            }
        }
        
        public static string lblOldSupplementEffectiveDate {
            get {
                return getResourceString("lblOldSupplementEffectiveDate", resourceCulture);
            }
        }
        
        public static string lblOldSuppNo {
            get {
                return getResourceString("lblOldSuppNo", resourceCulture);
            }
        }
        
        public static string lblOldVehicleDetails {
            get {
                return getResourceString("lblOldVehicleDetails", resourceCulture);
            }
        }
        
        public static string lblOldVinId {
            get {
                return getResourceString("lblOldVinId", resourceCulture);
            }
        }
        
        public static string lblOldWeight {
            get {
                return getResourceString("lblOldWeight", resourceCulture);
            }
        }
        
        public static string lblONdashELRERIA {
            get {
                return getResourceString("lblONdashELRERIA", resourceCulture);
            }
        }
        
        public static string lblOnDate {
            get {
                return getResourceString("lblOnDate", resourceCulture);
            }
        }
        
        public static string lblOneLaneDF {
            get {
                return getResourceString("lblOneLaneDF", resourceCulture);
            }
        }
        
        public static string lblOneLaneDFShort {
            get {
                return getResourceString("lblOneLaneDFShort", resourceCulture);
            }
        }
        
        public static string lblOneTimeMailingAddress {
            get {
                return getResourceString("lblOneTimeMailingAddress", resourceCulture);
            }
        }
        
        public static string lblOneWayRestriction {
            get {
                return getResourceString("lblOneWayRestriction", resourceCulture);
            }
        }
        
        public static string lblOntTaxablePrice {
            get {
                return getResourceString("lblOntTaxablePrice", resourceCulture);
            }
        }
        
        public static string lblOO {
            get {
                return getResourceString("lblOO", resourceCulture);
            }
        }
        
        public static string lblOOAccDetails {
            get {
                return getResourceString("lblOOAccDetails", resourceCulture);
            }
        }
        
        public static string lblOOAccountApplicationForm {
            get {
                return getResourceString("lblOOAccountApplicationForm", resourceCulture);
            }
        }
        
        public static string lblOOAccountDetailsVerification {
            get {
                return getResourceString("lblOOAccountDetailsVerification", resourceCulture);
            }
        }
        
        public static string lblOOAccountInquiry {
            get {
                return getResourceString("lblOOAccountInquiry", resourceCulture);
            }
        }
        
        public static string lblOOAccountStatus {
            get {
                return getResourceString("lblOOAccountStatus", resourceCulture);
            }
        }
        
        public static string lblOOCountyCredit {
            get {
                return getResourceString("lblOOCountyCredit", resourceCulture);
            }
        }
        
        public static string lblooReportFooter {
            get {
                return getResourceString("lblooReportFooter", resourceCulture);
            }
        }
        
        public static string lblOos {
            get {
                return getResourceString("lblOos", resourceCulture);
            }
        }
        
        public static string lblOosCredNbr {
            get {
                return getResourceString("lblOosCredNbr", resourceCulture);
            }
        }
        
        public static string lblOosJur {
            get {
                return getResourceString("lblOosJur", resourceCulture);
            }
        }
        
        public static string lblOosoInstatementFees {
            get {
                return getResourceString("lblOosoInstatementFees", resourceCulture);
            }
        }
        
        public static string lblOOSReinstatementFee {
            get {
                return getResourceString("lblOOSReinstatementFee", resourceCulture);
            }
        }
        
        public static string lblOOtoIRP {
            get {
                return getResourceString("lblOOtoIRP", resourceCulture);
            }
        }
        
        public static string lblOOtoOO {
            get {
                return getResourceString("lblOOtoOO", resourceCulture);
            }
        }
        
        public static string lblOOutStanding {
            get {
                return getResourceString("lblOOutStanding", resourceCulture);
            }
        }
        
        public static string lblManageBusinessDay {
            get {
                return getResourceString("lblManageBusinessDay", resourceCulture);
            }
        }
        
        public static string lblOpenBusDate {
            get {
                return getResourceString("lblOpenBusDate", resourceCulture);
            }
        }
        
        public static string lblOpenBusinessPeriod {
            get {
                return getResourceString("lblOpenBusinessPeriod", resourceCulture);
            }
        }
        
        public static string lblOpeningBusinessDay {
            get {
                return getResourceString("lblOpeningBusinessDay", resourceCulture);
            }
        }
        
        public static string lblOpenningDate {
            get {
                return getResourceString("lblOpenningDate", resourceCulture);
            }
        }
        
        public static string lblOpenTransactions {
            get {
                return getResourceString("lblOpenTransactions", resourceCulture);
            }
        }
        
        public static string lblOperartionCode {
            get {
                return getResourceString("lblOperartionCode", resourceCulture);
            }
        }
        
        public static string lblOperate {
            get {
                return getResourceString("lblOperate", resourceCulture);
            }
        }
        
        public static string lblOperatingAs {
            get {
                return getResourceString("lblOperatingAs", resourceCulture);
            }
        }
        
        public static string lblOperatingCapacity {
            get {
                return getResourceString("lblOperatingCapacity", resourceCulture);
            }
        }
        
        public static string lblOperation {
            get {
                return getResourceString("lblOperation", resourceCulture);
            }
        }
        
        public static string lblOperationMode {
            get {
                return getResourceString("lblOperationMode", resourceCulture);
            }
        }
        
        public static string lblOperationType {
            get {
                return getResourceString("lblOperationType", resourceCulture);
            }
        }
        
        public static string lblOperator {
            get {
                return getResourceString("lblOperator", resourceCulture);
            }
        }
        
        public static string lblopnedfor {
            get {
                return getResourceString("lblopnedfor", resourceCulture);
            }
        }
        
        public static string lblOption {
            get {
                return getResourceString("lblOption", resourceCulture);
            }
        }
        
        public static string lblOr {
            get {
                return getResourceString("lblOr", resourceCulture);
            }
        }
        
        public static string lblOrderNo {
            get {
                return getResourceString("lblOrderNo", resourceCulture);
            }
        }
        
        public static string lblOrderSeq {
            get {
                return getResourceString("lblOrderSeq", resourceCulture);
            }
        }
        
        public static string lblOrdrSuspInfo {
            get {
                return getResourceString("lblOrdrSuspInfo", resourceCulture);
            }
        }
        
        public static string lblOrdrSuspStsInfo {
            get {
                return getResourceString("lblOrdrSuspStsInfo", resourceCulture);
            }
        }
        
        public static string lblOrganDnr {
            get {
                return getResourceString("lblOrganDnr", resourceCulture);
            }
        }
        
        public static string lblOrigin {
            get {
                return getResourceString("lblOrigin", resourceCulture);
            }
        }
        
        public static string lblOriginal {
            get {
                return getResourceString("lblOriginal", resourceCulture);
            }
        }
        
        public static string lblOriginalApplicationNbr {
            get {
                return getResourceString("lblOriginalApplicationNbr", resourceCulture);
            }
        }
        
        public static string lblOriginalCaCustform1 {
            get {
                return getResourceString("lblOriginalCaCustform1", resourceCulture);
            }
        }
        
        public static string lblOriginalFileDt {
            get {
                return getResourceString("lblOriginalFileDt", resourceCulture);
            }
        }
        
        public static string lblOriginalFuelTax {
            get {
                return getResourceString("lblOriginalFuelTax", resourceCulture);
            }
        }
        
        public static string lblOriginalLetOfPaymentAuth {
            get {
                return getResourceString("lblOriginalLetOfPaymentAuth", resourceCulture);
            }
        }
        
        public static string lblOriginalNVIS {
            get {
                return getResourceString("lblOriginalNVIS", resourceCulture);
            }
        }
        
        public static string lblOriginalOutOfProvince {
            get {
                return getResourceString("lblOriginalOutOfProvince", resourceCulture);
            }
        }
        
        public static string lblOriginalOwnerShip {
            get {
                return getResourceString("lblOriginalOwnerShip", resourceCulture);
            }
        }
        
        public static string lblOriginalPaidReport {
            get {
                return getResourceString("lblOriginalPaidReport", resourceCulture);
            }
        }
        
        public static string lbloriginalPayFees {
            get {
                return getResourceString("lbloriginalPayFees", resourceCulture);
            }
        }
        
        public static string lblOriginalPlatePortionOwnership {
            get {
                return getResourceString("lblOriginalPlatePortionOwnership", resourceCulture);
            }
        }
        
        public static string lblOriginalPowerOfAtony {
            get {
                return getResourceString("lblOriginalPowerOfAtony", resourceCulture);
            }
        }
        
        public static string lblOriginalSaftyStandrdCertificate {
            get {
                return getResourceString("lblOriginalSaftyStandrdCertificate", resourceCulture);
            }
        }
        
        public static string lblOriginalsNotPaid {
            get {
                return getResourceString("lblOriginalsNotPaid", resourceCulture);
            }
        }
        
        public static string lblOriginalStrucIntigrity {
            get {
                return getResourceString("lblOriginalStrucIntigrity", resourceCulture);
            }
        }
        
        public static string lblOriginalTitle {
            get {
                return getResourceString("lblOriginalTitle", resourceCulture);
            }
        }
        
        public static string lblOriginalVehPortionOwnerShip {
            get {
                return getResourceString("lblOriginalVehPortionOwnerShip", resourceCulture);
            }
        }
        
        public static string lblOriginalWeightSlip {
            get {
                return getResourceString("lblOriginalWeightSlip", resourceCulture);
            }
        }
        
        public static string lblOrigination {
            get {
                return getResourceString("lblOrigination", resourceCulture);
            }
        }
        
        public static string lblOriginState {
            get {
                return getResourceString("lblOriginState", resourceCulture);
            }
        }
        
        public static string lblOrigInvoiceDate {
            get {
                return getResourceString("lblOrigInvoiceDate", resourceCulture);
            }
        }
        
        public static string lblOrigInvoiceNo {
            get {
                return getResourceString("lblOrigInvoiceNo", resourceCulture);
            }
        }
        
        public static string lblOrigionalDistance {
            get {
                return getResourceString("lblOrigionalDistance", resourceCulture);
            }
        }
        
        public static string lblOrigionalTier {
            get {
                return getResourceString("lblOrigionalTier", resourceCulture);
            }
        }
        
        public static string lblOrignalCertfOrigin {
            get {
                return getResourceString("lblOrignalCertfOrigin", resourceCulture);
            }
        }
        
        public static string lblOROversize {
            get {
                return getResourceString("lblOROversize", resourceCulture);
            }
        }
        
        public static string lblOROversizeOverweight {
            get {
                return getResourceString("lblOROversizeOverweight", resourceCulture);
            }
        }
        
        public static string lblOssOrder {
            get {
                return getResourceString("lblOssOrder", resourceCulture);
            }
        }
        
        public static string lblOT {
            get {
                return getResourceString("lblOT", resourceCulture);
            }
        }
        
        public static string lblOther {
            get {
                return getResourceString("lblOther", resourceCulture);
            }
        }
        
        public static string lblOtherAdministrativeFees {
            get {
                return getResourceString("lblOtherAdministrativeFees", resourceCulture);
            }
        }
        
        public static string lblothercarrier {
            get {
                return getResourceString("lblothercarrier", resourceCulture);
            }
        }
        
        public static string lblOtherDate {
            get {
                return getResourceString("lblOtherDate", resourceCulture);
            }
        }
        
        public static string lblOtherDisplay {
            get {
                return getResourceString("lblOtherDisplay", resourceCulture);
            }
        }
        
        public static string lblOtherDoc {
            get {
                return getResourceString("lblOtherDoc", resourceCulture);
            }
        }
        
        public static string lblOtherDocF {
            get {
                return getResourceString("lblOtherDocF", resourceCulture);
            }
        }
        
        public static string lblOtherExam {
            get {
                return getResourceString("lblOtherExam", resourceCulture);
            }
        }
        
        public static string lblOtherFees {
            get {
                return getResourceString("lblOtherFees", resourceCulture);
            }
        }
        
        public static string lblOtherFuel {
            get {
                return getResourceString("lblOtherFuel", resourceCulture);
            }
        }
        
        public static string lblOtherFuelIColon {
            get {
                return getResourceString("lblOtherFuelIColon", resourceCulture);
            }
        }
        
        public static string lblOtherInformation {
            get {
                return getResourceString("lblOtherInformation", resourceCulture);
            }
        }
        
        public static string lblOtherJurInt {
            get {
                return getResourceString("lblOtherJurInt", resourceCulture);
            }
        }
        
        public static string lblOtherJurTax {
            get {
                return getResourceString("lblOtherJurTax", resourceCulture);
            }
        }
        
        public static string lblOtherOptions {
            get {
                return getResourceString("lblOtherOptions", resourceCulture);
            }
        }
        
        public static string lblothers {
            get {
                return getResourceString("lblothers", resourceCulture);
            }
        }
        
        public static string lblothersupps {
            get {
                return getResourceString("lblothersupps", resourceCulture);
            }
        }
        
        public static string lblOtherUpperCase {
            get {
                return getResourceString("lblOtherUpperCase", resourceCulture);
            }
        }
        
        public static string lblOutOfProvinceCarriers {
            get {
                return getResourceString("lblOutOfProvinceCarriers", resourceCulture);
            }
        }
        
        public static string lblOutOfProvinceCountyLetter {
            get {
                return getResourceString("lblOutOfProvinceCountyLetter", resourceCulture);
            }
        }
        
        public static string lblOutriggerBeamsMustbeRemoveFromTheCarrier {
            get {
                return getResourceString("lblOutriggerBeamsMustbeRemoveFromTheCarrier", resourceCulture);
            }
        }
        
        public static string lblOutstanding {
            get {
                return getResourceString("lblOutstanding", resourceCulture);
            }
        }
        
        public static string lblOutstandingBill {
            get {
                return getResourceString("lblOutstandingBill", resourceCulture);
            }
        }
        
        public static string lblOutstandingDocOnly {
            get {
                return getResourceString("lblOutstandingDocOnly", resourceCulture);
            }
        }
        
        public static string lblOutstandingDueWarning {
            get {
                return getResourceString("lblOutstandingDueWarning", resourceCulture);
            }
        }
        
        public static string lblOutstandingPartialPay {
            get {
                return getResourceString("lblOutstandingPartialPay", resourceCulture);
            }
        }
        
        public static string lbloutStatndngPaymentReq {
            get {
                return getResourceString("lbloutStatndngPaymentReq", resourceCulture);
            }
        }
        
        public static string lblOutstdBal {
            get {
                return getResourceString("lblOutstdBal", resourceCulture);
            }
        }
        
        public static string lblOverallHeightFt {
            get {
                return getResourceString("lblOverallHeightFt", resourceCulture);
            }
        }
        
        public static string lblOverallHeightIn {
            get {
                return getResourceString("lblOverallHeightIn", resourceCulture);
            }
        }
        
        public static string lblOverallHight {
            get {
                return getResourceString("lblOverallHight", resourceCulture);
            }
        }
        
        public static string lblOverallHightForFbt {
            get {
                return getResourceString("lblOverallHightForFbt", resourceCulture);
            }
        }
        
        public static string lblOverallLength {
            get {
                return getResourceString("lblOverallLength", resourceCulture);
            }
        }
        
        public static string lblOverallLengthIn {
            get {
                return getResourceString("lblOverallLengthIn", resourceCulture);
            }
        }
        
        public static string lblOverallWeight {
            get {
                return getResourceString("lblOverallWeight", resourceCulture);
            }
        }
        
        public static string lblOverallWeightKgs {
            get {
                return getResourceString("lblOverallWeightKgs", resourceCulture);
            }
        }
        
        public static string lblOverallWidth {
            get {
                return getResourceString("lblOverallWidth", resourceCulture);
            }
        }
        
        public static string lblOverallWidthFt {
            get {
                return getResourceString("lblOverallWidthFt", resourceCulture);
            }
        }
        
        public static string lblOverallWidthIn {
            get {
                return getResourceString("lblOverallWidthIn", resourceCulture);
            }
        }
        
        public static string lblOverhang {
            get {
                return getResourceString("lblOverhang", resourceCulture);
            }
        }
        
        public static string lbloveridecabcard {
            get {
                return getResourceString("lbloveridecabcard", resourceCulture);
            }
        }
        
        public static string lblOverLegalHeigth {
            get {
                return getResourceString("lblOverLegalHeigth", resourceCulture);
            }
        }
        
        public static string lblOverLegalLength {
            get {
                return getResourceString("lblOverLegalLength", resourceCulture);
            }
        }
        
        public static string lblOverLegalWidth {
            get {
                return getResourceString("lblOverLegalWidth", resourceCulture);
            }
        }
        
        public static string lblOverLength {
            get {
                return getResourceString("lblOverLength", resourceCulture);
            }
        }
        
        public static string lblOverLengthFt {
            get {
                return getResourceString("lblOverLengthFt", resourceCulture);
            }
        }
        
        public static string lblOverlLegalWeight {
            get {
                return getResourceString("lblOverlLegalWeight", resourceCulture);
            }
        }
        
        public static string lblOverPayment {
            get {
                return getResourceString("lblOverPayment", resourceCulture);
            }
        }
        
        public static string lblOverriddenMPG {
            get {
                return getResourceString("lblOverriddenMPG", resourceCulture);
            }
        }
        
        public static string lblOverrideAdministrativeFee {
            get {
                return getResourceString("lblOverrideAdministrativeFee", resourceCulture);
            }
        }
        
        public static string lblOverrideAmt {
            get {
                return getResourceString("lblOverrideAmt", resourceCulture);
            }
        }
        
        public static string lblOverrideBridgeCalculations {
            get {
                return getResourceString("lblOverrideBridgeCalculations", resourceCulture);
            }
        }
        
        public static string lblOverrideCabCardFee {
            get {
                return getResourceString("lblOverrideCabCardFee", resourceCulture);
            }
        }
        
        public static string lblOverrideContiguousJur {
            get {
                return getResourceString("lblOverrideContiguousJur", resourceCulture);
            }
        }
        
        public static string lblOverrideExcessWeightCalculationF {
            get {
                return getResourceString("lblOverrideExcessWeightCalculationF", resourceCulture);
            }
        }
        
        public static string lblOverrideF {
            get {
                return getResourceString("lblOverrideF", resourceCulture);
            }
        }
        
        public static string lblOverrideInspectionFee {
            get {
                return getResourceString("lblOverrideInspectionFee", resourceCulture);
            }
        }
        
        public static string lblOverrideLateInspectionFee {
            get {
                return getResourceString("lblOverrideLateInspectionFee", resourceCulture);
            }
        }
        
        public static string lblOverrideLatePenalty {
            get {
                return getResourceString("lblOverrideLatePenalty", resourceCulture);
            }
        }
        
        public static string lbloverridenChkbox {
            get {
                return getResourceString("lbloverridenChkbox", resourceCulture);
            }
        }
        
        public static string lblOverrideNoPlate {
            get {
                return getResourceString("lblOverrideNoPlate", resourceCulture);
            }
        }
        
        public static string lblOverridePlateFee {
            get {
                return getResourceString("lblOverridePlateFee", resourceCulture);
            }
        }
        
        public static string lblOverrideReason {
            get {
                return getResourceString("lblOverrideReason", resourceCulture);
            }
        }
        
        public static string lblOverrideReInspectionFee {
            get {
                return getResourceString("lblOverrideReInspectionFee", resourceCulture);
            }
        }
        
        public static string lbloverridesubregfee {
            get {
                return getResourceString("lbloverridesubregfee", resourceCulture);
            }
        }
        
        public static string lblOverrideTAFee {
            get {
                return getResourceString("lblOverrideTAFee", resourceCulture);
            }
        }
        
        public static string lblOverSize {
            get {
                return getResourceString("lblOverSize", resourceCulture);
            }
        }
        
        public static string lblOversizeFeeType {
            get {
                return getResourceString("lblOversizeFeeType", resourceCulture);
            }
        }
        
        public static string lblOversizePermit {
            get {
                return getResourceString("lblOversizePermit", resourceCulture);
            }
        }
        
        public static string lblOverSizeTermPermit {
            get {
                return getResourceString("lblOverSizeTermPermit", resourceCulture);
            }
        }
        
        public static string lblOversizeTermPermitNo {
            get {
                return getResourceString("lblOversizeTermPermitNo", resourceCulture);
            }
        }
        
        public static string lblOverTAFee {
            get {
                return getResourceString("lblOverTAFee", resourceCulture);
            }
        }
        
        public static string lblOverWeight {
            get {
                return getResourceString("lblOverWeight", resourceCulture);
            }
        }
        
        public static string lblOverWeightOrTowTruck {
            get {
                return getResourceString("lblOverWeightOrTowTruck", resourceCulture);
            }
        }
        
        public static string lblOverWeightPermit {
            get {
                return getResourceString("lblOverWeightPermit", resourceCulture);
            }
        }
        
        public static string lblOverWeightPermitWarning {
            get {
                return getResourceString("lblOverWeightPermitWarning", resourceCulture);
            }
        }
        
        public static string lblOverweightType {
            get {
                return getResourceString("lblOverweightType", resourceCulture);
            }
        }
        
        public static string lblOverwgtBridgeFeeType {
            get {
                return getResourceString("lblOverwgtBridgeFeeType", resourceCulture);
            }
        }
        
        public static string lblOverwgtOnBridge {
            get {
                return getResourceString("lblOverwgtOnBridge", resourceCulture);
            }
        }
        
        public static string lblOverwgtOnBridgeLbs {
            get {
                return getResourceString("lblOverwgtOnBridgeLbs", resourceCulture);
            }
        }
        
        public static string lblOvrStkrFee {
            get {
                return getResourceString("lblOvrStkrFee", resourceCulture);
            }
        }
        
        public static string lblOvrWgtPrmt {
            get {
                return getResourceString("lblOvrWgtPrmt", resourceCulture);
            }
        }
        
        public static string lblOwnCity {
            get {
                return getResourceString("lblOwnCity", resourceCulture);
            }
        }
        
        public static string lblOwnCustNo {
            get {
                return getResourceString("lblOwnCustNo", resourceCulture);
            }
        }
        
        public static string lblOwnerAddr {
            get {
                return getResourceString("lblOwnerAddr", resourceCulture);
            }
        }
        
        public static string lblOwnerAddress {
            get {
                return getResourceString("lblOwnerAddress", resourceCulture);
            }
        }
        
        public static string lblOwnerAddrs {
            get {
                return getResourceString("lblOwnerAddrs", resourceCulture);
            }
        }
        
        public static string lblOwnerCounty {
            get {
                return getResourceString("lblOwnerCounty", resourceCulture);
            }
        }
        
        public static string lblOwnerMailAddr {
            get {
                return getResourceString("lblOwnerMailAddr", resourceCulture);
            }
        }
        
        public static string lblOwnerName {
            get {
                return getResourceString("lblOwnerName", resourceCulture);
            }
        }
        
        public static string lblOwnerName1 {
            get {
                return getResourceString("lblOwnerName1", resourceCulture);
            }
        }
        
        public static string lblOwnerName2 {
            get {
                return getResourceString("lblOwnerName2", resourceCulture);
            }
        }
        
        public static string lblOwnerPermissionToRegister {
            get {
                return getResourceString("lblOwnerPermissionToRegister", resourceCulture);
            }
        }
        
        public static string lblOwnerPhoneNo {
            get {
                return getResourceString("lblOwnerPhoneNo", resourceCulture);
            }
        }
        
        public static string lblOwnerPhyAddr {
            get {
                return getResourceString("lblOwnerPhyAddr", resourceCulture);
            }
        }
        
        public static string lblOwnerRin {
            get {
                return getResourceString("lblOwnerRin", resourceCulture);
            }
        }
        
        public static string lblownerRinmsg {
            get {
                return getResourceString("lblownerRinmsg", resourceCulture);
            }
        }
        
        public static string lblOwnership {
            get {
                return getResourceString("lblOwnership", resourceCulture);
            }
        }
        
        public static string lblOwnershipChange {
            get {
                return getResourceString("lblOwnershipChange", resourceCulture);
            }
        }
        
        public static string lblOwnersName {
            get {
                return getResourceString("lblOwnersName", resourceCulture);
            }
        }
        
        public static string lblOwnJur {
            get {
                return getResourceString("lblOwnJur", resourceCulture);
            }
        }
        
        public static string lblOwnStreet {
            get {
                return getResourceString("lblOwnStreet", resourceCulture);
            }
        }
        
        public static string lblOwnZip {
            get {
                return getResourceString("lblOwnZip", resourceCulture);
            }
        }
        
        public static string lblPackageName {
            get {
                return getResourceString("lblPackageName", resourceCulture);
            }
        }
        
        public static string lblPackageType {
            get {
                return getResourceString("lblPackageType", resourceCulture);
            }
        }
        
        public static string lblPage {
            get {
                return getResourceString("lblPage", resourceCulture);
            }
        }
        
        public static string lblPageNo {
            get {
                return getResourceString("lblPageNo", resourceCulture);
            }
        }
        
        public static string lblPageSpace {
            get {
                return getResourceString("lblPageSpace", resourceCulture);
            }
        }
        
        public static string lblPaid {
            get {
                return getResourceString("lblPaid", resourceCulture);
            }
        }
        
        public static string lblPaidButNotCompleted {
            get {
                return getResourceString("lblPaidButNotCompleted", resourceCulture);
            }
        }
        
        public static string lblPanaltyOver {
            get {
                return getResourceString("lblPanaltyOver", resourceCulture);
            }
        }
        
        public static string lblPanaltyPercent {
            get {
                return getResourceString("lblPanaltyPercent", resourceCulture);
            }
        }
        
        public static string lblParameter {
            get {
                return getResourceString("lblParameter", resourceCulture);
            }
        }
        
        public static string lblParameterOperatoLessThenEqual {
            get {
                return getResourceString("lblParameterOperatoLessThenEqual", resourceCulture);
            }
        }
        
        public static string lblParameterOperatorContains {
            get {
                return getResourceString("lblParameterOperatorContains", resourceCulture);
            }
        }
        
        public static string lblParameterOperatorEqual {
            get {
                return getResourceString("lblParameterOperatorEqual", resourceCulture);
            }
        }
        
        public static string lblParameterOperatorGreaterThen {
            get {
                return getResourceString("lblParameterOperatorGreaterThen", resourceCulture);
            }
        }
    }
}
