namespace Utility.Standard.Resources {
    public partial class AppResources {

		public static string lblFleetExpDt {
			get {
				return getResourceString("lblFleetExpDt", resourceCulture);
			}
		}

		public static string lblFleetExpiration {
			get {
				return getResourceString("lblFleetExpiration", resourceCulture);
			}
		}

		public static string lblFleetExpirationDate {
			get {
				return getResourceString("lblFleetExpirationDate", resourceCulture);
			}
		}

		public static string lblFleetExpirationMonth {
			get {
				return getResourceString("lblFleetExpirationMonth", resourceCulture);
			}
		}

		public static string lblFleetExpirationMonthNextLine {
			get {
				return getResourceString("lblFleetExpirationMonthNextLine", resourceCulture);
			}
		}

		public static string lblFleetExpirationMonthYear {
			get {
				return getResourceString("lblFleetExpirationMonthYear", resourceCulture);
			}
		}

		public static string lblFleetExpirationYear {
			get {
				return getResourceString("lblFleetExpirationYear", resourceCulture);
			}
		}

		public static string lblFleetExpiryDay {
			get {
				return getResourceString("lblFleetExpiryDay", resourceCulture);
			}
		}

		public static string lblFleetExpMmColon {
			get {
				return getResourceString("lblFleetExpMmColon", resourceCulture);
			}
		}

		public static string lblFleetExpMMYYYY {
			get {
				return getResourceString("lblFleetExpMMYYYY", resourceCulture);
			}
		}

		public static string lblFleetExpMonthYear {
			get {
				return getResourceString("lblFleetExpMonthYear", resourceCulture);
			}
		}

		public static string lblFleetExpYearMonth {
			get {
				return getResourceString("lblFleetExpYearMonth", resourceCulture);
			}
		}

		public static string lblFleetExpYearNextLine {
			get {
				return getResourceString("lblFleetExpYearNextLine", resourceCulture);
			}
		}

		public static string lblFleetExpYrColon {
			get {
				return getResourceString("lblFleetExpYrColon", resourceCulture);
			}
		}

		public static string lblFleetInquiry {
			get {
				return getResourceString("lblFleetInquiry", resourceCulture);
			}
		}

		public static string lblFleetLegal {
			get {
				return getResourceString("lblFleetLegal", resourceCulture);
			}
		}

		public static string lblFleetMmccyy {
			get {
				return getResourceString("lblFleetMmccyy", resourceCulture);
			}
		}

		public static string lblfleetmmyy {
			get {
				return getResourceString("lblfleetmmyy", resourceCulture);
			}
		}

		public static string lblFleetMonth {
			get {
				return getResourceString("lblFleetMonth", resourceCulture);
			}
		}

		public static string lblFleetNo {
			get {
				return getResourceString("lblFleetNo", resourceCulture);
			}
		}

		public static string lblFleetNoColon {
			get {
				return getResourceString("lblFleetNoColon", resourceCulture);
			}
		}

		public static string lblFleetNoNextLine {
			get {
				return getResourceString("lblFleetNoNextLine", resourceCulture);
			}
		}

		public static string lblfleetnos {
			get {
				return getResourceString("lblfleetnos", resourceCulture);
			}
		}

		public static string lblFleetnRin {
			get {
				return getResourceString("lblFleetnRin", resourceCulture);
			}
		}

		public static string lblFleetNumber {
			get {
				return getResourceString("lblFleetNumber", resourceCulture);
			}
		}

		public static string lblFleetPermit {
			get {
				return getResourceString("lblFleetPermit", resourceCulture);
			}
		}

		public static string lblFleetRIN {
			get {
				return getResourceString("lblFleetRIN", resourceCulture);
			}
		}

		public static string lblFleetSrvcTs {
			get {
				return getResourceString("lblFleetSrvcTs", resourceCulture);
			}
		}

		public static string lblFleetStatus {
			get {
				return getResourceString("lblFleetStatus", resourceCulture);
			}
		}

		public static string lblFleetStatusAInd {
			get {
				return getResourceString("lblFleetStatusAInd", resourceCulture);
			}
		}

		public static string lblFleetType {
			get {
				return getResourceString("lblFleetType", resourceCulture);
			}
		}

		public static string lblFleetTypeErr {
			get {
				return getResourceString("lblFleetTypeErr", resourceCulture);
			}
		}

		public static string lblFleetYear {
			get {
				return getResourceString("lblFleetYear", resourceCulture);
			}
		}

		public static string lblflexpmm {
			get {
				return getResourceString("lblflexpmm", resourceCulture);
			}
		}

		public static string lblflexpyy {
			get {
				return getResourceString("lblflexpyy", resourceCulture);
			}
		}

		public static string lblFlNoFlExpMmYear {
			get {
				return getResourceString("lblFlNoFlExpMmYear", resourceCulture);
			}
		}

		public static string lblFltCellNo {
			get {
				return getResourceString("lblFltCellNo", resourceCulture);
			}
		}

		public static string lblFltExpMNT {
			get {
				return getResourceString("lblFltExpMNT", resourceCulture);
			}
		}

		public static string lblFltExpYr {
			get {
				return getResourceString("lblFltExpYr", resourceCulture);
			}
		}

		public static string lblFltFaxColon {
			get {
				return getResourceString("lblFltFaxColon", resourceCulture);
			}
		}

		public static string lblFltNo {
			get {
				return getResourceString("lblFltNo", resourceCulture);
			}
		}

		public static string lblFltType {
			get {
				return getResourceString("lblFltType", resourceCulture);
			}
		}

		public static string lblFl_Exp_CcYy {
			get {
				return getResourceString("lblFl_Exp_CcYy", resourceCulture);
			}
		}

		public static string lblFl_Exp_Mm {
			get {
				return getResourceString("lblFl_Exp_Mm", resourceCulture);
			}
		}

		public static string lblFocusField {
			get {
				return getResourceString("lblFocusField", resourceCulture);
			}
		}

		public static string lblFooteretxt {
			get {
				return getResourceString("lblFooteretxt", resourceCulture);
			}
		}

		public static string lblFooterText1 {
			get {
				return getResourceString("lblFooterText1", resourceCulture);
			}
		}

		public static string lblFor {
			get {
				return getResourceString("lblFor", resourceCulture);
			}
		}

		public static string lblForAlertType {
			get {
				return getResourceString("lblForAlertType", resourceCulture);
			}
		}

		public static string lblForBillingScreen {
			get {
				return getResourceString("lblForBillingScreen", resourceCulture);
			}
		}

		public static string lblforeighCorporation {
			get {
				return getResourceString("lblforeighCorporation", resourceCulture);
			}
		}

		public static string lblForeignJurCrdApplied {
			get {
				return getResourceString("lblForeignJurCrdApplied", resourceCulture);
			}
		}

		public static string lblForeignJurCreditApplied {
			get {
				return getResourceString("lblForeignJurCreditApplied", resourceCulture);
			}
		}

		public static string lblForeignJurFee {
			get {
				return getResourceString("lblForeignJurFee", resourceCulture);
			}
		}

		public static string lblForeignJurisdictionFeeCA {
			get {
				return getResourceString("lblForeignJurisdictionFeeCA", resourceCulture);
			}
		}

		public static string lblForeignJurFees {
			get {
				return getResourceString("lblForeignJurFees", resourceCulture);
			}
		}

		public static string lblForeignJurisdictionFee {
			get {
				return getResourceString("lblForeignJurisdictionFee", resourceCulture);
			}
		}

		public static string lblForeignJurisdictionPostdate {
			get {
				return getResourceString("lblForeignJurisdictionPostdate", resourceCulture);
			}
		}

		public static string lblForeignJurisdictionSummaryReport {
			get {
				return getResourceString("lblForeignJurisdictionSummaryReport", resourceCulture);
			}
		}

		public static string lblForeignJurisFee {
			get {
				return getResourceString("lblForeignJurisFee", resourceCulture);
			}
		}

		public static string lblForeignPowerFleet {
			get {
				return getResourceString("lblForeignPowerFleet", resourceCulture);
			}
		}

		public static string lblforgetUserId {
			get {
				return getResourceString("lblforgetUserId", resourceCulture);
			}
		}

		public static string lblForgetYourPassword {
			get {
				return getResourceString("lblForgetYourPassword", resourceCulture);
			}
		}

		public static string lblforgivencriteria {
			get {
				return getResourceString("lblforgivencriteria", resourceCulture);
			}
		}

		public static string lblForgotPassword {
			get {
				return getResourceString("lblForgotPassword", resourceCulture);
			}
		}

		public static string lblForHireRental {
			get {
				return getResourceString("lblForHireRental", resourceCulture);
			}
		}

		public static string lblForm1Doc {
			get {
				return getResourceString("lblForm1Doc", resourceCulture);
			}
		}

		public static string lblForm2Doc {
			get {
				return getResourceString("lblForm2Doc", resourceCulture);
			}
		}

		public static string lblForm3Doc {
			get {
				return getResourceString("lblForm3Doc", resourceCulture);
			}
		}

		public static string lblForm4Doc {
			get {
				return getResourceString("lblForm4Doc", resourceCulture);
			}
		}

		public static string lblFormula {
			get {
				return getResourceString("lblFormula", resourceCulture);
			}
		}

		public static string lblForPrefLoc {
			get {
				return getResourceString("lblForPrefLoc", resourceCulture);
			}
		}

		public static string lblForwardToHeadOffice {
			get {
				return getResourceString("lblForwardToHeadOffice", resourceCulture);
			}
		}

		public static string lblForwToThunderBay {
			get {
				return getResourceString("lblForwToThunderBay", resourceCulture);
			}
		}

		public static string lblFourAxleGrp {
			get {
				return getResourceString("lblFourAxleGrp", resourceCulture);
			}
		}

		public static string lblFreeEntry {
			get {
				return getResourceString("lblFreeEntry", resourceCulture);
			}
		}

		public static string lblFrenchReasons {
			get {
				return getResourceString("lblFrenchReasons", resourceCulture);
			}
		}

		public static string lblFrom {
			get {
				return getResourceString("lblFrom", resourceCulture);
			}
		}

		public static string lblFromDate {
			get {
				return getResourceString("lblFromDate", resourceCulture);
			}
		}

		public static string lblFromEffectiveDate {
			get {
				return getResourceString("lblFromEffectiveDate", resourceCulture);
			}
		}

		public static string lblFromMinutes {
			get {
				return getResourceString("lblFromMinutes", resourceCulture);
			}
		}

		public static string lblFromNo {
			get {
				return getResourceString("lblFromNo", resourceCulture);
			}
		}

		public static string lblFromPermitTravelDate {
			get {
				return getResourceString("lblFromPermitTravelDate", resourceCulture);
			}
		}

		public static string lblFromQtr {
			get {
				return getResourceString("lblFromQtr", resourceCulture);
			}
		}

		public static string lblFromQuarterAndYear {
			get {
				return getResourceString("lblFromQuarterAndYear", resourceCulture);
			}
		}

		public static string lblFromSecond {
			get {
				return getResourceString("lblFromSecond", resourceCulture);
			}
		}

		public static string lblFromTravelDate {
			get {
				return getResourceString("lblFromTravelDate", resourceCulture);
			}
		}

		public static string lblFromVehicleDetails {
			get {
				return getResourceString("lblFromVehicleDetails", resourceCulture);
			}
		}

		public static string lblFromWeightLbs {
			get {
				return getResourceString("lblFromWeightLbs", resourceCulture);
			}
		}

		public static string lblFromYear {
			get {
				return getResourceString("lblFromYear", resourceCulture);
			}
		}

		public static string lblFrpMlgQue {
			get {
				return getResourceString("lblFrpMlgQue", resourceCulture);
			}
		}

		public static string lblFS6T {
			get {
				return getResourceString("lblFS6T", resourceCulture);
			}
		}

		public static string lblFS6TAssignment {
			get {
				return getResourceString("lblFS6TAssignment", resourceCulture);
			}
		}

		public static string lblFS6Tissuedt {
			get {
				return getResourceString("lblFS6Tissuedt", resourceCulture);
			}
		}

		public static string lblFS6TList {
			get {
				return getResourceString("lblFS6TList", resourceCulture);
			}
		}

		public static string lblFS6TNo {
			get {
				return getResourceString("lblFS6TNo", resourceCulture);
			}
		}

		public static string lblFt {
			get {
				return getResourceString("lblFt", resourceCulture);
			}
		}

		public static string lblFTFFrom {
			get {
				return getResourceString("lblFTFFrom", resourceCulture);
			}
		}

		public static string lblFTPDwd {
			get {
				return getResourceString("lblFTPDwd", resourceCulture);
			}
		}

		public static string lblFTPPath {
			get {
				return getResourceString("lblFTPPath", resourceCulture);
			}
		}

		public static string lblFTPUpd {
			get {
				return getResourceString("lblFTPUpd", resourceCulture);
			}
		}

		public static string lblFuelA55 {
			get {
				return getResourceString("lblFuelA55", resourceCulture);
			}
		}

		public static string lblFuelBioDiesel {
			get {
				return getResourceString("lblFuelBioDiesel", resourceCulture);
			}
		}

		public static string lblFuelCNG {
			get {
				return getResourceString("lblFuelCNG", resourceCulture);
			}
		}

		public static string lblFuelDiesel {
			get {
				return getResourceString("lblFuelDiesel", resourceCulture);
			}
		}

		public static string lblFuelE85 {
			get {
				return getResourceString("lblFuelE85", resourceCulture);
			}
		}

		public static string lblFuelElectricity {
			get {
				return getResourceString("lblFuelElectricity", resourceCulture);
			}
		}

		public static string lblFuelEthanol {
			get {
				return getResourceString("lblFuelEthanol", resourceCulture);
			}
		}

		public static string lblFuelGasohol {
			get {
				return getResourceString("lblFuelGasohol", resourceCulture);
			}
		}

		public static string lblFuelGasoline {
			get {
				return getResourceString("lblFuelGasoline", resourceCulture);
			}
		}

		public static string lblFuelHydrogen {
			get {
				return getResourceString("lblFuelHydrogen", resourceCulture);
			}
		}

		public static string lblFuelLNG {
			get {
				return getResourceString("lblFuelLNG", resourceCulture);
			}
		}

		public static string lblFuelLPG {
			get {
				return getResourceString("lblFuelLPG", resourceCulture);
			}
		}

		public static string lblFuelM85 {
			get {
				return getResourceString("lblFuelM85", resourceCulture);
			}
		}

		public static string lblFuelMethanol {
			get {
				return getResourceString("lblFuelMethanol", resourceCulture);
			}
		}

		public static string lblFuelPercentage {
			get {
				return getResourceString("lblFuelPercentage", resourceCulture);
			}
		}

		public static string lblFuelPropane {
			get {
				return getResourceString("lblFuelPropane", resourceCulture);
			}
		}

		public static string lblFuelTaxCredentialDocument {
			get {
				return getResourceString("lblFuelTaxCredentialDocument", resourceCulture);
			}
		}

		public static string lblFuelTaxDetailManually {
			get {
				return getResourceString("lblFuelTaxDetailManually", resourceCulture);
			}
		}

		public static string lblFuelTaxLicense {
			get {
				return getResourceString("lblFuelTaxLicense", resourceCulture);
			}
		}

		public static string lblFuelTaxReturn {
			get {
				return getResourceString("lblFuelTaxReturn", resourceCulture);
			}
		}

		public static string lblFuelTaxSummary {
			get {
				return getResourceString("lblFuelTaxSummary", resourceCulture);
			}
		}

		public static string lblFuelType {
			get {
				return getResourceString("lblFuelType", resourceCulture);
			}
		}

		public static string lblFullFeeFleet {
			get {
				return getResourceString("lblFullFeeFleet", resourceCulture);
			}
		}

		public static string lblFullFeeIndicator {
			get {
				return getResourceString("lblFullFeeIndicator", resourceCulture);
			}
		}

		public static string lblFullFeePower {
			get {
				return getResourceString("lblFullFeePower", resourceCulture);
			}
		}

		public static string lblFullFleetWarning {
			get {
				return getResourceString("lblFullFleetWarning", resourceCulture);
			}
		}

		public static string lblFunction {
			get {
				return getResourceString("lblFunction", resourceCulture);
			}
		}

		public static string lblFunctionName {
			get {
				return getResourceString("lblFunctionName", resourceCulture);
			}
		}

		public static string lblFunctions {
			get {
				return getResourceString("lblFunctions", resourceCulture);
			}
		}

		public static string lblFVUT {
			get {
				return getResourceString("lblFVUT", resourceCulture);
			}
		}

		public static string lblFVUTF {
			get {
				return getResourceString("lblFVUTF", resourceCulture);
			}
		}

		public static string lblGAAAVTCredit {
			get {
				return getResourceString("lblGAAAVTCredit", resourceCulture);
			}
		}

		public static string lblGAAAVTFees {
			get {
				return getResourceString("lblGAAAVTFees", resourceCulture);
			}
		}

		public static string lblGAREGCredit {
			get {
				return getResourceString("lblGAREGCredit", resourceCulture);
			}
		}

		public static string lblGAREGFees {
			get {
				return getResourceString("lblGAREGFees", resourceCulture);
			}
		}

		public static string lblGasaholfLblColon {
			get {
				return getResourceString("lblGasaholfLblColon", resourceCulture);
			}
		}

		public static string lblGasolineFColon {
			get {
				return getResourceString("lblGasolineFColon", resourceCulture);
			}
		}

		public static string lblGAWR {
			get {
				return getResourceString("lblGAWR", resourceCulture);
			}
		}

		public static string lblGender {
			get {
				return getResourceString("lblGender", resourceCulture);
			}
		}

		public static string lblGenDtl {
			get {
				return getResourceString("lblGenDtl", resourceCulture);
			}
		}

		public static string lblGeneral {
			get {
				return getResourceString("lblGeneral", resourceCulture);
			}
		}

		public static string lblGeneralDetails {
			get {
				return getResourceString("lblGeneralDetails", resourceCulture);
			}
		}

		public static string lblGeneralInformation {
			get {
				return getResourceString("lblGeneralInformation", resourceCulture);
			}
		}

		public static string lblgenerateEmisionReport {
			get {
				return getResourceString("lblgenerateEmisionReport", resourceCulture);
			}
		}

		public static string lblgenerateRenewalNotice {
			get {
				return getResourceString("lblgenerateRenewalNotice", resourceCulture);
			}
		}

		public static string lblGenerateTransactionStatement {
			get {
				return getResourceString("lblGenerateTransactionStatement", resourceCulture);
			}
		}

		public static string lblGeometryType {
			get {
				return getResourceString("lblGeometryType", resourceCulture);
			}
		}

		public static string lblGISAdhocQuery {
			get {
				return getResourceString("lblGISAdhocQuery", resourceCulture);
			}
		}

		public static string lblGlCode {
			get {
				return getResourceString("lblGlCode", resourceCulture);
			}
		}

		public static string lblGlCodeDesc {
			get {
				return getResourceString("lblGlCodeDesc", resourceCulture);
			}
		}

		public static string lblGLCodeDistribution {
			get {
				return getResourceString("lblGLCodeDistribution", resourceCulture);
			}
		}

		public static string lblGotoDocumentCollection {
			get {
				return getResourceString("lblGotoDocumentCollection", resourceCulture);
			}
		}

		public static string lblGoToLoginPage {
			get {
				return getResourceString("lblGoToLoginPage", resourceCulture);
			}
		}

		public static string lblGovernmentFeeOverride {
			get {
				return getResourceString("lblGovernmentFeeOverride", resourceCulture);
			}
		}

		public static string lblGrand {
			get {
				return getResourceString("lblGrand", resourceCulture);
			}
		}

		public static string lblGrandTotal {
			get {
				return getResourceString("lblGrandTotal", resourceCulture);
			}
		}

		public static string lblGratisCustomerId {
			get {
				return getResourceString("lblGratisCustomerId", resourceCulture);
			}
		}

		public static string lblGRATISTransId {
			get {
				return getResourceString("lblGRATISTransId", resourceCulture);
			}
		}

		public static string lblGratisUserId {
			get {
				return getResourceString("lblGratisUserId", resourceCulture);
			}
		}

		public static string lblGratisWorkQueue {
			get {
				return getResourceString("lblGratisWorkQueue", resourceCulture);
			}
		}

		public static string lblGratisWorkQueueDetails {
			get {
				return getResourceString("lblGratisWorkQueueDetails", resourceCulture);
			}
		}

		public static string lblGreater {
			get {
				return getResourceString("lblGreater", resourceCulture);
			}
		}

		public static string lblGreater1 {
			get {
				return getResourceString("lblGreater1", resourceCulture);
			}
		}

		public static string lblGrgPhyAddr {
			get {
				return getResourceString("lblGrgPhyAddr", resourceCulture);
			}
		}

		public static string lblGrossWeight {
			get {
				return getResourceString("lblGrossWeight", resourceCulture);
			}
		}

		public static string lblGrossWeightZeros {
			get {
				return getResourceString("lblGrossWeightZeros", resourceCulture);
			}
		}

		public static string lblGrossWght {
			get {
				return getResourceString("lblGrossWght", resourceCulture);
			}
		}

		public static string lblGroup {
			get {
				return getResourceString("lblGroup", resourceCulture);
			}
		}

		public static string lblGrpOperator {
			get {
				return getResourceString("lblGrpOperator", resourceCulture);
			}
		}

		public static string lblGvw {
			get {
				return getResourceString("lblGvw", resourceCulture);
			}
		}

		public static string lblGVWAccounts {
			get {
				return getResourceString("lblGVWAccounts", resourceCulture);
			}
		}

		public static string lblGVWAdjustAmount {
			get {
				return getResourceString("lblGVWAdjustAmount", resourceCulture);
			}
		}

		public static string lblGVWAppliedFor {
			get {
				return getResourceString("lblGVWAppliedFor", resourceCulture);
			}
		}

		public static string lblgvwFeeType {
			get {
				return getResourceString("lblgvwFeeType", resourceCulture);
			}
		}

		public static string lblGVWFleets {
			get {
				return getResourceString("lblGVWFleets", resourceCulture);
			}
		}

		public static string lblGVWGreaterThan54999 {
			get {
				return getResourceString("lblGVWGreaterThan54999", resourceCulture);
			}
		}

		public static string lblGVWGreaterThanReport {
			get {
				return getResourceString("lblGVWGreaterThanReport", resourceCulture);
			}
		}

		public static string lblgvwreport {
			get {
				return getResourceString("lblgvwreport", resourceCulture);
			}
		}

		public static string lblGVWVehicles {
			get {
				return getResourceString("lblGVWVehicles", resourceCulture);
			}
		}

		public static string lblHair {
			get {
				return getResourceString("lblHair", resourceCulture);
			}
		}

		public static string lblHairClr {
			get {
				return getResourceString("lblHairClr", resourceCulture);
			}
		}

		public static string lblHandCalcDetail {
			get {
				return getResourceString("lblHandCalcDetail", resourceCulture);
			}
		}

		public static string lblHandIssued {
			get {
				return getResourceString("lblHandIssued", resourceCulture);
			}
		}

		public static string lblHandIssuedNo {
			get {
				return getResourceString("lblHandIssuedNo", resourceCulture);
			}
		}

		public static string lblHandlogMode {
			get {
				return getResourceString("lblHandlogMode", resourceCulture);
			}
		}

		public static string lblHandwrittenPermitReport {
			get {
				return getResourceString("lblHandwrittenPermitReport", resourceCulture);
			}
		}

		public static string lblHandwrittenPermitReportEmailSubject {
			get {
				return getResourceString("lblHandwrittenPermitReportEmailSubject", resourceCulture);
			}
		}

		public static string lblHandWrtPermit {
			get {
				return getResourceString("lblHandWrtPermit", resourceCulture);
			}
		}

		public static string lblHandWrtPermitHome {
			get {
				return getResourceString("lblHandWrtPermitHome", resourceCulture);
			}
		}

		public static string lblhasbeenissued {
			get {
				return getResourceString("lblhasbeenissued", resourceCulture);
			}
		}

		public static string lblHazMat {
			get {
				return getResourceString("lblHazMat", resourceCulture);
			}
		}

		public static string lblHeading1 {
			get {
				return getResourceString("lblHeading1", resourceCulture);
			}
		}

		public static string lblHeading2 {
			get {
				return getResourceString("lblHeading2", resourceCulture);
			}
		}

		public static string lblHeight {
			get {
				return getResourceString("lblHeight", resourceCulture);
			}
		}

		public static string lblHeightFillable {
			get {
				return getResourceString("lblHeightFillable", resourceCulture);
			}
		}

		public static string lblHeightM {
			get {
				return getResourceString("lblHeightM", resourceCulture);
			}
		}

		public static string lblHeightRestriction {
			get {
				return getResourceString("lblHeightRestriction", resourceCulture);
			}
		}

		public static string lblHelpColaradoTrailer {
			get {
				return getResourceString("lblHelpColaradoTrailer", resourceCulture);
			}
		}

		public static string lblHelpCalrario10kIndicator {
			get {
				return getResourceString("lblHelpCalrario10kIndicator", resourceCulture);
			}
		}

		public static string lblHelpCOSpecialTruck {
			get {
				return getResourceString("lblHelpCOSpecialTruck", resourceCulture);
			}
		}

		public static string lblHelpForResidencyProof {
			get {
				return getResourceString("lblHelpForResidencyProof", resourceCulture);
			}
		}

		public static string lblHelpLinkColon {
			get {
				return getResourceString("lblHelpLinkColon", resourceCulture);
			}
		}

		public static string lblHelpRalrorelSpecialTruck {
			get {
				return getResourceString("lblHelpRalrorelSpecialTruck", resourceCulture);
			}
		}

		public static string lblHighMileageAC {
			get {
				return getResourceString("lblHighMileageAC", resourceCulture);
			}
		}

		public static string lblHighMPG {
			get {
				return getResourceString("lblHighMPG", resourceCulture);
			}
		}

		public static string lblHighP {
			get {
				return getResourceString("lblHighP", resourceCulture);
			}
		}

		public static string lblHighwayDistrict {
			get {
				return getResourceString("lblHighwayDistrict", resourceCulture);
			}
		}

		public static string lblHighwayName {
			get {
				return getResourceString("lblHighwayName", resourceCulture);
			}
		}

		public static string lblHistCheck {
			get {
				return getResourceString("lblHistCheck", resourceCulture);
			}
		}

		public static string lblHistory {
			get {
				return getResourceString("lblHistory", resourceCulture);
			}
		}

		public static string lblHold {
			get {
				return getResourceString("lblHold", resourceCulture);
			}
		}

		public static string lblHoldDuration {
			get {
				return getResourceString("lblHoldDuration", resourceCulture);
			}
		}

		public static string lblholdfor {
			get {
				return getResourceString("lblholdfor", resourceCulture);
			}
		}

		public static string lblHomeImageTxt {
			get {
				return getResourceString("lblHomeImageTxt", resourceCulture);
			}
		}

		public static string lblHorizontalClearance {
			get {
				return getResourceString("lblHorizontalClearance", resourceCulture);
			}
		}

		public static string lblHorsePowerBuses {
			get {
				return getResourceString("lblHorsePowerBuses", resourceCulture);
			}
		}

		public static string lblHQReviewRequired {
			get {
				return getResourceString("lblHQReviewRequired", resourceCulture);
			}
		}

		public static string lblHs20 {
			get {
				return getResourceString("lblHs20", resourceCulture);
			}
		}

		public static string lblHST {
			get {
				return getResourceString("lblHST", resourceCulture);
			}
		}

		public static string lblHSTbuyerDealerNo {
			get {
				return getResourceString("lblHSTbuyerDealerNo", resourceCulture);
			}
		}

		public static string lblHSTBuyerDealerOverrideNo {
			get {
				return getResourceString("lblHSTBuyerDealerOverrideNo", resourceCulture);
			}
		}

		public static string lblHSTExemptionCode {
			get {
				return getResourceString("lblHSTExemptionCode", resourceCulture);
			}
		}

		public static string lblHSTNo {
			get {
				return getResourceString("lblHSTNo", resourceCulture);
			}
		}

		public static string lblHstNumber {
			get {
				return getResourceString("lblHstNumber", resourceCulture);
			}
		}

		public static string lblHStorRST {
			get {
				return getResourceString("lblHStorRST", resourceCulture);
			}
		}

		public static string lblHstSalesType {
			get {
				return getResourceString("lblHstSalesType", resourceCulture);
			}
		}

		public static string lblHSTSalesTypeIndicator {
			get {
				return getResourceString("lblHSTSalesTypeIndicator", resourceCulture);
			}
		}

		public static string lblHSTSellDealerNo {
			get {
				return getResourceString("lblHSTSellDealerNo", resourceCulture);
			}
		}

		public static string lblHSTSellDealerOverrideNo {
			get {
				return getResourceString("lblHSTSellDealerOverrideNo", resourceCulture);
			}
		}

		public static string lblHta {
			get {
				return getResourceString("lblHta", resourceCulture);
			}
		}

		public static string lblhunterpermit {
			get {
				return getResourceString("lblhunterpermit", resourceCulture);
			}
		}

		public static string lblhunterprmtinquiry {
			get {
				return getResourceString("lblhunterprmtinquiry", resourceCulture);
			}
		}

		public static string lblHUT {
			get {
				return getResourceString("lblHUT", resourceCulture);
			}
		}

		public static string lblHVUT {
			get {
				return getResourceString("lblHVUT", resourceCulture);
			}
		}

		public static string lblhvuts {
			get {
				return getResourceString("lblhvuts", resourceCulture);
			}
		}

		public static string lblHybridFeeCredit {
			get {
				return getResourceString("lblHybridFeeCredit", resourceCulture);
			}
		}

		public static string lblHybridFees {
			get {
				return getResourceString("lblHybridFees", resourceCulture);
			}
		}

		public static string lblIccNbr1 {
			get {
				return getResourceString("lblIccNbr1", resourceCulture);
			}
		}

		public static string lblIccNbr2 {
			get {
				return getResourceString("lblIccNbr2", resourceCulture);
			}
		}

		public static string lblIccNbr3 {
			get {
				return getResourceString("lblIccNbr3", resourceCulture);
			}
		}

		public static string lblIcon {
			get {
				return getResourceString("lblIcon", resourceCulture);
			}
		}

		public static string lblIconConfig {
			get {
				return getResourceString("lblIconConfig", resourceCulture);
			}
		}

		public static string lblIxtavanMiles {
			get {
				return getResourceString("lblIxtavanMiles", resourceCulture);
			}
		}

		public static string lblIdenticalActualDistance {
			get {
				return getResourceString("lblIdenticalActualDistance", resourceCulture);
			}
		}

		public static string lblIdenticalEstimatedDistance {
			get {
				return getResourceString("lblIdenticalEstimatedDistance", resourceCulture);
			}
		}

		public static string lblIdenticalPermitCount {
			get {
				return getResourceString("lblIdenticalPermitCount", resourceCulture);
			}
		}

		public static string lblIdentificationDetails {
			get {
				return getResourceString("lblIdentificationDetails", resourceCulture);
			}
		}

		public static string lblIDOversize {
			get {
				return getResourceString("lblIDOversize", resourceCulture);
			}
		}

		public static string lblIDOversizeOverweight {
			get {
				return getResourceString("lblIDOversizeOverweight", resourceCulture);
			}
		}

		public static string lblIDViewed {
			get {
				return getResourceString("lblIDViewed", resourceCulture);
			}
		}

		public static string lblIFTA {
			get {
				return getResourceString("lblIFTA", resourceCulture);
			}
		}

		public static string lblIFTAAccountNo {
			get {
				return getResourceString("lblIFTAAccountNo", resourceCulture);
			}
		}

		public static string lblIftaAccountNoFlag {
			get {
				return getResourceString("lblIftaAccountNoFlag", resourceCulture);
			}
		}

		public static string lblIFTAAccountNumber {
			get {
				return getResourceString("lblIFTAAccountNumber", resourceCulture);
			}
		}

		public static string lblIFTAAccountStatus {
			get {
				return getResourceString("lblIFTAAccountStatus", resourceCulture);
			}
		}
	}
}
