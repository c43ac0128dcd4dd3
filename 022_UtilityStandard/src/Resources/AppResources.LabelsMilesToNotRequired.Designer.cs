namespace Utility.Standard.Resources {
    public partial class AppResources {

        public static string lblMileageRemoveMsg {
            get {
                return getResourceString("lblMileageRemoveMsg", resourceCulture);
            }
        }

        public static string lblmiles {
            get {
                return getResourceString("lblmiles", resourceCulture);
            }
        }

        public static string lblMilesInNonIftaJur {
            get {
                return getResourceString("lblMilesInNonIftaJur", resourceCulture);
            }
        }

        public static string lblMilesPercentage {
            get {
                return getResourceString("lblMilesPercentage", resourceCulture);
            }
        }

        public static string lblMinImpact {
            get {
                return getResourceString("lblMinImpact", resourceCulture);
            }
        }

        public static string lblMinimumEscrowBalanceAmount {
            get {
                return getResourceString("lblMinimumEscrowBalanceAmount", resourceCulture);
            }
        }

        public static string lblMinimumUnderClearance {
            get {
                return getResourceString("lblMinimumUnderClearance", resourceCulture);
            }
        }

        public static string lblMinimumVerticalClearance {
            get {
                return getResourceString("lblMinimumVerticalClearance", resourceCulture);
            }
        }

        public static string lblMinistryIssuedConfigurationNumber {
            get {
                return getResourceString("lblMinistryIssuedConfigurationNumber", resourceCulture);
            }
        }

        public static string lblMinusPaymentMade {
            get {
                return getResourceString("lblMinusPaymentMade", resourceCulture);
            }
        }

        public static string lblMinusPaymentMadeRefund {
            get {
                return getResourceString("lblMinusPaymentMadeRefund", resourceCulture);
            }
        }

        public static string lblMinusPrevPayMadeRefund {
            get {
                return getResourceString("lblMinusPrevPayMadeRefund", resourceCulture);
            }
        }

        public static string lblMinusPrevPaymentMade {
            get {
                return getResourceString("lblMinusPrevPaymentMade", resourceCulture);
            }
        }

        public static string lblMinValue {
            get {
                return getResourceString("lblMinValue", resourceCulture);
            }
        }

        public static string lblMiscellaneousFeeInvoiceReport {
            get {
                return getResourceString("lblMiscellaneousFeeInvoiceReport", resourceCulture);
            }
        }

        public static string lblMiscellaneousFeeReport {
            get {
                return getResourceString("lblMiscellaneousFeeReport", resourceCulture);
            }
        }

        public static string lblMiscFeeReport {
            get {
                return getResourceString("lblMiscFeeReport", resourceCulture);
            }
        }

        public static string lblMobileMachineryDistAmt {
            get {
                return getResourceString("lblMobileMachineryDistAmt", resourceCulture);
            }
        }

        public static string lblMobileNotification {
            get {
                return getResourceString("lblMobileNotification", resourceCulture);
            }
        }

        public static string lblMobileUserRegistration {
            get {
                return getResourceString("lblMobileUserRegistration", resourceCulture);
            }
        }

        public static string lblMobileUserRegStep1 {
            get {
                return getResourceString("lblMobileUserRegStep1", resourceCulture);
            }
        }

        public static string lblMobileUserRegStep2 {
            get {
                return getResourceString("lblMobileUserRegStep2", resourceCulture);
            }
        }

        public static string lblMobileUserRegStep3 {
            get {
                return getResourceString("lblMobileUserRegStep3", resourceCulture);
            }
        }

        public static string lblMobileUserRegStep4 {
            get {
                return getResourceString("lblMobileUserRegStep4", resourceCulture);
            }
        }

        public static string lblMode {
            get {
                return getResourceString("lblMode", resourceCulture);
            }
        }

        public static string lblModel {
            get {
                return getResourceString("lblModel", resourceCulture);
            }
        }

        public static string lblModelNO {
            get {
                return getResourceString("lblModelNO", resourceCulture);
            }
        }

        public static string lblModelYear {
            get {
                return getResourceString("lblModelYear", resourceCulture);
            }
        }

        public static string lblModule {
            get {
                return getResourceString("lblModule", resourceCulture);
            }
        }

        public static string lblMoneyOrder {
            get {
                return getResourceString("lblMoneyOrder", resourceCulture);
            }
        }

        public static string lblMonitoringWorkflow {
            get {
                return getResourceString("lblMonitoringWorkflow", resourceCulture);
            }
        }

        public static string lblMonitoringWorkflowReport {
            get {
                return getResourceString("lblMonitoringWorkflowReport", resourceCulture);
            }
        }

        public static string lblsynevel {
            get {
                return getResourceString("lblsynevel", resourceCulture);
            }
        }

        public static string lblSynevelCarriers {
            get {
                return getResourceString("lblSynevelCarriers", resourceCulture);
            }
        }

        public static string lblSynevelExcessWeight {
            get {
                return getResourceString("lblSynevelExcessWeight", resourceCulture);
            }
        }

        public static string lblSynevelRegistered {
            get {
                return getResourceString("lblSynevelRegistered", resourceCulture);
            }
        }

        public static string lblSynevelRegisteredRGVW {
            get {
                return getResourceString("lblSynevelRegisteredRGVW", resourceCulture);
            }
        }

        public static string lblSynevelRoute {
            get {
                return getResourceString("lblSynevelRoute", resourceCulture);
            }
        }

        public static string lblMonth {
            get {
                return getResourceString("lblMonth", resourceCulture);
            }
        }

        public static string lblMonthly {
            get {
                return getResourceString("lblMonthly", resourceCulture);
            }
        }

        public static string lblMonthlyRevenue {
            get {
                return getResourceString("lblMonthlyRevenue", resourceCulture);
            }
        }

        public static string lblMonthofManufacture {
            get {
                return getResourceString("lblMonthofManufacture", resourceCulture);
            }
        }

        public static string lblMonthsLate {
            get {
                return getResourceString("lblMonthsLate", resourceCulture);
            }
        }

        public static string lblmonthyear {
            get {
                return getResourceString("lblmonthyear", resourceCulture);
            }
        }

        public static string lblMore {
            get {
                return getResourceString("lblMore", resourceCulture);
            }
        }

        public static string lblMoreDocF {
            get {
                return getResourceString("lblMoreDocF", resourceCulture);
            }
        }

        public static string lblMortgageStat {
            get {
                return getResourceString("lblMortgageStat", resourceCulture);
            }
        }

        public static string lblMotorCarrSerDiv {
            get {
                return getResourceString("lblMotorCarrSerDiv", resourceCulture);
            }
        }

        public static string lblMozillForeFox {
            get {
                return getResourceString("lblMozillForeFox", resourceCulture);
            }
        }

        public static string lblMPG {
            get {
                return getResourceString("lblMPG", resourceCulture);
            }
        }

        public static string lblMsgForDash {
            get {
                return getResourceString("lblMsgForDash", resourceCulture);
            }
        }

        public static string lblMsgFrench {
            get {
                return getResourceString("lblMsgFrench", resourceCulture);
            }
        }

        public static string lblMSRPPrice {
            get {
                return getResourceString("lblMSRPPrice", resourceCulture);
            }
        }

        public static string lblMT {
            get {
                return getResourceString("lblMT", resourceCulture);
            }
        }

        public static string lblMTExcessAxle {
            get {
                return getResourceString("lblMTExcessAxle", resourceCulture);
            }
        }

        public static string lblMTLieuOfTaxCredit {
            get {
                return getResourceString("lblMTLieuOfTaxCredit", resourceCulture);
            }
        }

        public static string lblMTLieuOfTaxFee {
            get {
                return getResourceString("lblMTLieuOfTaxFee", resourceCulture);
            }
        }

        public static string lblMtLightVehCredit {
            get {
                return getResourceString("lblMtLightVehCredit", resourceCulture);
            }
        }

        public static string lblMTLightVehFee {
            get {
                return getResourceString("lblMTLightVehFee", resourceCulture);
            }
        }

        public static string lblMTOversize {
            get {
                return getResourceString("lblMTOversize", resourceCulture);
            }
        }

        public static string lblMTOverweight {
            get {
                return getResourceString("lblMTOverweight", resourceCulture);
            }
        }

        public static string lblMTRegCredit {
            get {
                return getResourceString("lblMTRegCredit", resourceCulture);
            }
        }

        public static string lblMTRegFee {
            get {
                return getResourceString("lblMTRegFee", resourceCulture);
            }
        }

        public static string lblMTWeightCredit {
            get {
                return getResourceString("lblMTWeightCredit", resourceCulture);
            }
        }

        public static string lblMTWeightExcessCredit {
            get {
                return getResourceString("lblMTWeightExcessCredit", resourceCulture);
            }
        }

        public static string lblMTWeightFee {
            get {
                return getResourceString("lblMTWeightFee", resourceCulture);
            }
        }

        public static string lblMultiLane {
            get {
                return getResourceString("lblMultiLane", resourceCulture);
            }
        }

        public static string lblMultipleInvoice {
            get {
                return getResourceString("lblMultipleInvoice", resourceCulture);
            }
        }

        public static string lblMV1 {
            get {
                return getResourceString("lblMV1", resourceCulture);
            }
        }

        public static string lblMV1Nbr {
            get {
                return getResourceString("lblMV1Nbr", resourceCulture);
            }
        }

        public static string lblMV2 {
            get {
                return getResourceString("lblMV2", resourceCulture);
            }
        }

        public static string lblMV215 {
            get {
                return getResourceString("lblMV215", resourceCulture);
            }
        }

        public static string lblMV2Nbr {
            get {
                return getResourceString("lblMV2Nbr", resourceCulture);
            }
        }

        public static string lblMV78B {
            get {
                return getResourceString("lblMV78B", resourceCulture);
            }
        }

        public static string lblMVIssueDate {
            get {
                return getResourceString("lblMVIssueDate", resourceCulture);
            }
        }

        public static string lblN {
            get {
                return getResourceString("lblN", resourceCulture);
            }
        }

        public static string lblNAICNo {
            get {
                return getResourceString("lblNAICNo", resourceCulture);
            }
        }

        public static string lblName {
            get {
                return getResourceString("lblName", resourceCulture);
            }
        }

        public static string lblNameAlpha {
            get {
                return getResourceString("lblNameAlpha", resourceCulture);
            }
        }

        public static string lblNameChangeCondition {
            get {
                return getResourceString("lblNameChangeCondition", resourceCulture);
            }
        }

        public static string lblnameofpayee {
            get {
                return getResourceString("lblnameofpayee", resourceCulture);
            }
        }

        public static string lblNationalSafetyCertificate {
            get {
                return getResourceString("lblNationalSafetyCertificate", resourceCulture);
            }
        }

        public static string lblNbrMnthsMismatch {
            get {
                return getResourceString("lblNbrMnthsMismatch", resourceCulture);
            }
        }

        public static string lblNbrOfTires {
            get {
                return getResourceString("lblNbrOfTires", resourceCulture);
            }
        }

        public static string lblNCOfGravity {
            get {
                return getResourceString("lblNCOfGravity", resourceCulture);
            }
        }

        public static string lblNegDue {
            get {
                return getResourceString("lblNegDue", resourceCulture);
            }
        }

        public static string lblNetAmount {
            get {
                return getResourceString("lblNetAmount", resourceCulture);
            }
        }

        public static string lblNetDueAmount {
            get {
                return getResourceString("lblNetDueAmount", resourceCulture);
            }
        }

        public static string lblNetAmountDue {
            get {
                return getResourceString("lblNetAmountDue", resourceCulture);
            }
        }

        public static string lblNetAmountDueChange {
            get {
                return getResourceString("lblNetAmountDueChange", resourceCulture);
            }
        }

        public static string lblNetAmountDueDoller {
            get {
                return getResourceString("lblNetAmountDueDoller", resourceCulture);
            }
        }

        public static string lblNetAmountPaid {
            get {
                return getResourceString("lblNetAmountPaid", resourceCulture);
            }
        }

        public static string lblnetamt {
            get {
                return getResourceString("lblnetamt", resourceCulture);
            }
        }

        public static string lblNetAmtorRegFee {
            get {
                return getResourceString("lblNetAmtorRegFee", resourceCulture);
            }
        }

        public static string lblNetDue {
            get {
                return getResourceString("lblNetDue", resourceCulture);
            }
        }

        public static string lblNetDue1 {
            get {
                return getResourceString("lblNetDue1", resourceCulture);
            }
        }

        public static string lblNetTaxableGallonsH {
            get {
                return getResourceString("lblNetTaxableGallonsH", resourceCulture);
            }
        }

        public static string lblNew {
            get {
                return getResourceString("lblNew", resourceCulture);
            }
        }

        public static string lblNewAccount {
            get {
                return getResourceString("lblNewAccount", resourceCulture);
            }
        }

        public static string lblNewAccountLegalName {
            get {
                return getResourceString("lblNewAccountLegalName", resourceCulture);
            }
        }

        public static string lblNewAccountOperatingAs {
            get {
                return getResourceString("lblNewAccountOperatingAs", resourceCulture);
            }
        }

        public static string lblNewAccountParentRin {
            get {
                return getResourceString("lblNewAccountParentRin", resourceCulture);
            }
        }

        public static string lblnewacountlegal {
            get {
                return getResourceString("lblnewacountlegal", resourceCulture);
            }
        }

        public static string lblnewacountno {
            get {
                return getResourceString("lblnewacountno", resourceCulture);
            }
        }

        public static string lblNewBond {
            get {
                return getResourceString("lblNewBond", resourceCulture);
            }
        }

        public static string lblNewCamelCase {
            get {
                return getResourceString("lblNewCamelCase", resourceCulture);
            }
        }

        public static string lblNewClient {
            get {
                return getResourceString("lblNewClient", resourceCulture);
            }
        }

        public static string lblNewCMVAccount {
            get {
                return getResourceString("lblNewCMVAccount", resourceCulture);
            }
        }

        public static string lblNewCustomer {
            get {
                return getResourceString("lblNewCustomer", resourceCulture);
            }
        }

        public static string lblNewCustomerWithoutTINUSDOT {
            get {
                return getResourceString("lblNewCustomerWithoutTINUSDOT", resourceCulture);
            }
        }

        public static string lblnewdba {
            get {
                return getResourceString("lblnewdba", resourceCulture);
            }
        }

        public static string lblnewdbaname {
            get {
                return getResourceString("lblnewdbaname", resourceCulture);
            }
        }

        public static string lblNewFee {
            get {
                return getResourceString("lblNewFee", resourceCulture);
            }
        }

        public static string lblNewGrossWghtAndTruckClass {
            get {
                return getResourceString("lblNewGrossWghtAndTruckClass", resourceCulture);
            }
        }

        public static string lblNewInventory {
            get {
                return getResourceString("lblNewInventory", resourceCulture);
            }
        }

        public static string lblNewIrpAccount {
            get {
                return getResourceString("lblNewIrpAccount", resourceCulture);
            }
        }

        public static string lblNewDalvaroTtl {
            get {
                return getResourceString("lblNewDalvaroTtl", resourceCulture);
            }
        }

        public static string lblnewlegalname {
            get {
                return getResourceString("lblnewlegalname", resourceCulture);
            }
        }

        public static string lblNewOOAccount {
            get {
                return getResourceString("lblNewOOAccount", resourceCulture);
            }
        }

        public static string lblNewPassword {
            get {
                return getResourceString("lblNewPassword", resourceCulture);
            }
        }

        public static string lblNewPermit {
            get {
                return getResourceString("lblNewPermit", resourceCulture);
            }
        }

        public static string lblNewPlate {
            get {
                return getResourceString("lblNewPlate", resourceCulture);
            }
        }

        public static string lblNewPlateRequired {
            get {
                return getResourceString("lblNewPlateRequired", resourceCulture);
            }
        }

        public static string lblNewSticker {
            get {
                return getResourceString("lblNewSticker", resourceCulture);
            }
        }

        public static string lblNewSupplementEffectiveDate {
            get {
                return getResourceString("lblNewSupplementEffectiveDate", resourceCulture);
            }
        }

        public static string lblNewTAExpirationDate {
            get {
                return getResourceString("lblNewTAExpirationDate", resourceCulture);
            }
        }

        public static string lblNewTitleApplication {
            get {
                return getResourceString("lblNewTitleApplication", resourceCulture);
            }
        }

        public static string lblNewVehInfo {
            get {
                return getResourceString("lblNewVehInfo", resourceCulture);
            }
        }

        public static string lblNext {
            get {
                return getResourceString("lblNext", resourceCulture);
            }
        }

        public static string lblnextAvlItem {
            get {
                return getResourceString("lblnextAvlItem", resourceCulture);
            }
        }

        public static string lblnextday {
            get {
                return getResourceString("lblnextday", resourceCulture);
            }
        }

        public static string lblNextYearBondF {
            get {
                return getResourceString("lblNextYearBondF", resourceCulture);
            }
        }

        public static string lblNickName {
            get {
                return getResourceString("lblNickName", resourceCulture);
            }
        }

        public static string lblNMOversize {
            get {
                return getResourceString("lblNMOversize", resourceCulture);
            }
        }

        public static string lblNMOversizeOverweight {
            get {
                return getResourceString("lblNMOversizeOverweight", resourceCulture);
            }
        }

        public static string lblNo {
            get {
                return getResourceString("lblNo", resourceCulture);
            }
        }

        public static string lblNoAAVTSent {
            get {
                return getResourceString("lblNoAAVTSent", resourceCulture);
            }
        }

        public static string lblNoAxlePerVehicle {
            get {
                return getResourceString("lblNoAxlePerVehicle", resourceCulture);
            }
        }

        public static string lblNoAxlePerVehicles {
            get {
                return getResourceString("lblNoAxlePerVehicles", resourceCulture);
            }
        }

        public static string lblNoDataMsg {
            get {
                return getResourceString("lblNoDataMsg", resourceCulture);
            }
        }

        public static string lblNoElementsAutoIss {
            get {
                return getResourceString("lblNoElementsAutoIss", resourceCulture);
            }
        }

        public static string lblNoFuelSoldForPeriod {
            get {
                return getResourceString("lblNoFuelSoldForPeriod", resourceCulture);
            }
        }

        public static string lblNoIftaAccount {
            get {
                return getResourceString("lblNoIftaAccount", resourceCulture);
            }
        }

        public static string lblNoLock {
            get {
                return getResourceString("lblNoLock", resourceCulture);
            }
        }

        public static string lblNonApportion {
            get {
                return getResourceString("lblNonApportion", resourceCulture);
            }
        }

        public static string lblNonDeliverableAddr {
            get {
                return getResourceString("lblNonDeliverableAddr", resourceCulture);
            }
        }

        public static string lblNonDivisible {
            get {
                return getResourceString("lblNonDivisible", resourceCulture);
            }
        }

        public static string lblNone {
            get {
                return getResourceString("lblNone", resourceCulture);
            }
        }

        public static string lblNonFilerBatchProcessType {
            get {
                return getResourceString("lblNonFilerBatchProcessType", resourceCulture);
            }
        }

        public static string lblNonFilerRevocationLetter {
            get {
                return getResourceString("lblNonFilerRevocationLetter", resourceCulture);
            }
        }

        public static string lblNonFilerWarningLetter {
            get {
                return getResourceString("lblNonFilerWarningLetter", resourceCulture);
            }
        }

        public static string lblNonhighwayFormerlyNonHighway {
            get {
                return getResourceString("lblNonhighwayFormerlyNonHighway", resourceCulture);
            }
        }

        public static string lblNonIftaIndicatorFlg {
            get {
                return getResourceString("lblNonIftaIndicatorFlg", resourceCulture);
            }
        }

        public static string lblNonIFTAJurisdictionGallonsHelp {
            get {
                return getResourceString("lblNonIFTAJurisdictionGallonsHelp", resourceCulture);
            }
        }

        public static string lblNonIFTAJurisdictionMilesHelp {
            get {
                return getResourceString("lblNonIFTAJurisdictionMilesHelp", resourceCulture);
            }
        }

        public static string lblNonIftaMileIndicatorColon {
            get {
                return getResourceString("lblNonIftaMileIndicatorColon", resourceCulture);
            }
        }

        public static string lblNonIFTAMiles {
            get {
                return getResourceString("lblNonIFTAMiles", resourceCulture);
            }
        }

        public static string lblNonIftaMlgIndColon {
            get {
                return getResourceString("lblNonIftaMlgIndColon", resourceCulture);
            }
        }

        public static string lblNonSynevel {
            get {
                return getResourceString("lblNonSynevel", resourceCulture);
            }
        }

        public static string lblNonSynevelRoute {
            get {
                return getResourceString("lblNonSynevelRoute", resourceCulture);
            }
        }

        public static string lblNonMotorCarrierDeclaration {
            get {
                return getResourceString("lblNonMotorCarrierDeclaration", resourceCulture);
            }
        }

        public static string lblNoNotification {
            get {
                return getResourceString("lblNoNotification", resourceCulture);
            }
        }

        public static string lblnonpartjurtotal {
            get {
                return getResourceString("lblnonpartjurtotal", resourceCulture);
            }
        }

        public static string lblNonPayerBatchProcessType {
            get {
                return getResourceString("lblNonPayerBatchProcessType", resourceCulture);
            }
        }

        public static string lblNonPayerBillingNotice {
            get {
                return getResourceString("lblNonPayerBillingNotice", resourceCulture);
            }
        }

        public static string lblNonPayerRevocationNotice {
            get {
                return getResourceString("lblNonPayerRevocationNotice", resourceCulture);
            }
        }

        public static string lblNonPdTrans {
            get {
                return getResourceString("lblNonPdTrans", resourceCulture);
            }
        }

        public static string lblNonRenwalAccReport {
            get {
                return getResourceString("lblNonRenwalAccReport", resourceCulture);
            }
        }

        public static string lblNonresidentFeeType {
            get {
                return getResourceString("lblNonresidentFeeType", resourceCulture);
            }
        }

        public static string lblNonResidentFuelFee {
            get {
                return getResourceString("lblNonResidentFuelFee", resourceCulture);
            }
        }

        public static string lblNonResidentFuelType {
            get {
                return getResourceString("lblNonResidentFuelType", resourceCulture);
            }
        }

        public static string lblNonStandard {
            get {
                return getResourceString("lblNonStandard", resourceCulture);
            }
        }

        public static string lblNonSuffFund {
            get {
                return getResourceString("lblNonSuffFund", resourceCulture);
            }
        }

        public static string lblNonUse {
            get {
                return getResourceString("lblNonUse", resourceCulture);
            }
        }

        public static string lblNonUseFeeOver {
            get {
                return getResourceString("lblNonUseFeeOver", resourceCulture);
            }
        }

        public static string lblNoOfActiveVehiclesw {
            get {
                return getResourceString("lblNoOfActiveVehiclesw", resourceCulture);
            }
        }

        public static string lblNoOfActVeh {
            get {
                return getResourceString("lblNoOfActVeh", resourceCulture);
            }
        }

        public static string lblNoOfAmendments {
            get {
                return getResourceString("lblNoOfAmendments", resourceCulture);
            }
        }

        public static string lblNoOfAxleOfBoomDolly {
            get {
                return getResourceString("lblNoOfAxleOfBoomDolly", resourceCulture);
            }
        }

        public static string lblNoOfAxlePowerUnit {
            get {
                return getResourceString("lblNoOfAxlePowerUnit", resourceCulture);
            }
        }

        public static string lblNoofAxles {
            get {
                return getResourceString("lblNoofAxles", resourceCulture);
            }
        }

        public static string lblNoOfAxlesPowerUnit {
            get {
                return getResourceString("lblNoOfAxlesPowerUnit", resourceCulture);
            }
        }

        public static string lblNoOfCertificate {
            get {
                return getResourceString("lblNoOfCertificate", resourceCulture);
            }
        }

        public static string lblNoOfCertificatesRequired {
            get {
                return getResourceString("lblNoOfCertificatesRequired", resourceCulture);
            }
        }

        public static string lblNoOfCurrActiveVeh {
            get {
                return getResourceString("lblNoOfCurrActiveVeh", resourceCulture);
            }
        }

        public static string lblNoOfDays {
            get {
                return getResourceString("lblNoOfDays", resourceCulture);
            }
        }

        public static string lblNoOfDaysForEastern {
            get {
                return getResourceString("lblNoOfDaysForEastern", resourceCulture);
            }
        }

        public static string lblNoOfDaysForSummer {
            get {
                return getResourceString("lblNoOfDaysForSummer", resourceCulture);
            }
        }

        public static string lblNoofEntries {
            get {
                return getResourceString("lblNoofEntries", resourceCulture);
            }
        }

        public static string lblNoOfFleetVehicles {
            get {
                return getResourceString("lblNoOfFleetVehicles", resourceCulture);
            }
        }

        public static string lblNoOfFS6t {
            get {
                return getResourceString("lblNoOfFS6t", resourceCulture);
            }
        }

        public static string lblNoOfHoldCashDrawers {
            get {
                return getResourceString("lblNoOfHoldCashDrawers", resourceCulture);
            }
        }

        public static string lblNoOfIdenticalPermit {
            get {
                return getResourceString("lblNoOfIdenticalPermit", resourceCulture);
            }
        }

        public static string lblNoofIFTADecal {
            get {
                return getResourceString("lblNoofIFTADecal", resourceCulture);
            }
        }

        public static string lblNoOfIftaVeh {
            get {
                return getResourceString("lblNoOfIftaVeh", resourceCulture);
            }
        }

        public static string lblNoOfJurisdiction {
            get {
                return getResourceString("lblNoOfJurisdiction", resourceCulture);
            }
        }

        public static string lblNoOfLargeAccounts {
            get {
                return getResourceString("lblNoOfLargeAccounts", resourceCulture);
            }
        }

        public static string lblNoofMediumAccounts {
            get {
                return getResourceString("lblNoofMediumAccounts", resourceCulture);
            }
        }

        public static string lblNoOfMonths {
            get {
                return getResourceString("lblNoOfMonths", resourceCulture);
            }
        }

        public static string lblNoOfMoves {
            get {
                return getResourceString("lblNoOfMoves", resourceCulture);
            }
        }

        public static string lblNoOfNonDepositedCashDrawers {
            get {
                return getResourceString("lblNoOfNonDepositedCashDrawers", resourceCulture);
            }
        }

        public static string lblNoOfOpenCashDrawers {
            get {
                return getResourceString("lblNoOfOpenCashDrawers", resourceCulture);
            }
        }

        public static string lblNoOfPermitsReq {
            get {
                return getResourceString("lblNoOfPermitsReq", resourceCulture);
            }
        }

        public static string lblNoOfPlates {
            get {
                return getResourceString("lblNoOfPlates", resourceCulture);
            }
        }

        public static string lblNoOfPowerUnit {
            get {
                return getResourceString("lblNoOfPowerUnit", resourceCulture);
            }
        }

        public static string lblNoOfReconcileCashDrawers {
            get {
                return getResourceString("lblNoOfReconcileCashDrawers", resourceCulture);
            }
        }

        public static string lblNoOfRowsPerPage {
            get {
                return getResourceString("lblNoOfRowsPerPage", resourceCulture);
            }
        }

        public static string lblNoOfRplc {
            get {
                return getResourceString("lblNoOfRplc", resourceCulture);
            }
        }

        public static string lblNoOfSeats {
            get {
                return getResourceString("lblNoOfSeats", resourceCulture);
            }
        }

        public static string lblNoOfSelected {
            get {
                return getResourceString("lblNoOfSelected", resourceCulture);
            }
        }

        public static string lblNoofSetsofDecals {
            get {
                return getResourceString("lblNoofSetsofDecals", resourceCulture);
            }
        }

        public static string lblNoofSmallAccounts {
            get {
                return getResourceString("lblNoofSmallAccounts", resourceCulture);
            }
        }

        public static string lblNoOftimesHold {
            get {
                return getResourceString("lblNoOftimesHold", resourceCulture);
            }
        }

        public static string lblNoOfVehicles {
            get {
                return getResourceString("lblNoOfVehicles", resourceCulture);
            }
        }

        public static string lblNoOfVehInSupp {
            get {
                return getResourceString("lblNoOfVehInSupp", resourceCulture);
            }
        }

        public static string lblNoOfYears {
            get {
                return getResourceString("lblNoOfYears", resourceCulture);
            }
        }

        public static string lblNoOperation {
            get {
                return getResourceString("lblNoOperation", resourceCulture);
            }
        }

        public static string lblNoOPfCabCard {
            get {
                return getResourceString("lblNoOPfCabCard", resourceCulture);
            }
        }

        public static string lblNoPhysicalAddress {
            get {
                return getResourceString("lblNoPhysicalAddress", resourceCulture);
            }
        }

        public static string lblnopnrenewed {
            get {
                return getResourceString("lblnopnrenewed", resourceCulture);
            }
        }

        public static string lblNoPurge {
            get {
                return getResourceString("lblNoPurge", resourceCulture);
            }
        }

        public static string lblNoQuPayDate {
            get {
                return getResourceString("lblNoQuPayDate", resourceCulture);
            }
        }

        public static string lblNoRecordFound {
            get {
                return getResourceString("lblNoRecordFound", resourceCulture);
            }
        }

        public static string lblNoRecordsFound {
            get {
                return getResourceString("lblNoRecordsFound", resourceCulture);
            }
        }

        public static string lblNormal {
            get {
                return getResourceString("lblNormal", resourceCulture);
            }
        }

        public static string lblNormalAGVWR {
            get {
                return getResourceString("lblNormalAGVWR", resourceCulture);
            }
        }

        public static string lblNormalAxleGroupRatio {
            get {
                return getResourceString("lblNormalAxleGroupRatio", resourceCulture);
            }
        }

        public static string lblNormalLoad {
            get {
                return getResourceString("lblNormalLoad", resourceCulture);
            }
        }

        public static string lblNormalLoadAxleKgs {
            get {
                return getResourceString("lblNormalLoadAxleKgs", resourceCulture);
            }
        }

        public static string lblNoSplitYearPayment {
            get {
                return getResourceString("lblNoSplitYearPayment", resourceCulture);
            }
        }

        public static string lblNoSuspension {
            get {
                return getResourceString("lblNoSuspension", resourceCulture);
            }
        }

        public static string lblNotActual {
            get {
                return getResourceString("lblNotActual", resourceCulture);
            }
        }

        public static string lblNoTears {
            get {
                return getResourceString("lblNoTears", resourceCulture);
            }
        }

        public static string lblNotes {
            get {
                return getResourceString("lblNotes", resourceCulture);
            }
        }

        public static string lblNotFound {
            get {
                return getResourceString("lblNotFound", resourceCulture);
            }
        }

        public static string lblNoticeaccountdetials {
            get {
                return getResourceString("lblNoticeaccountdetials", resourceCulture);
            }
        }

        public static string lblNoticeOfAccountlocked {
            get {
                return getResourceString("lblNoticeOfAccountlocked", resourceCulture);
            }
        }

        public static string lblNotificationForPermanentTrailers {
            get {
                return getResourceString("lblNotificationForPermanentTrailers", resourceCulture);
            }
        }

        public static string lblNotifications {
            get {
                return getResourceString("lblNotifications", resourceCulture);
            }
        }

        public static string lblNotificatoinType {
            get {
                return getResourceString("lblNotificatoinType", resourceCulture);
            }
        }

        public static string lblNotify {
            get {
                return getResourceString("lblNotify", resourceCulture);
            }
        }

        public static string lblNotifyCarrierAboutApplicationStatusChange {
            get {
                return getResourceString("lblNotifyCarrierAboutApplicationStatusChange", resourceCulture);
            }
        }

        public static string lblNotifyPrimaryApproverAboutMyStatusChange {
            get {
                return getResourceString("lblNotifyPrimaryApproverAboutMyStatusChange", resourceCulture);
            }
        }

        public static string lblNotPaid {
            get {
                return getResourceString("lblNotPaid", resourceCulture);
            }
        }

        public static string lblNotRequired {
            get {
                return getResourceString("lblNotRequired", resourceCulture);
            }
        }

        public static string lblNotRequiredBill {
            get {
                return getResourceString("lblNotRequiredBill", resourceCulture);
            }
        }
    }
}
