namespace Utility.Standard.Resources {
    public partial class AppResources {
        
        public static string lblToSecond {
            get {
                return getResourceString("lblToSecond", resourceCulture);
            }
        }
        
        public static string lblTotal {
            get {
                return getResourceString("lblTotal", resourceCulture);
            }
        }
        
        public static string lblTotal5MphWeight {
            get {
                return getResourceString("lblTotal5MphWeight", resourceCulture);
            }
        }
        
        public static string lblTotalAccountLocked {
            get {
                return getResourceString("lblTotalAccountLocked", resourceCulture);
            }
        }
        
        public static string lblTotalAccounts {
            get {
                return getResourceString("lblTotalAccounts", resourceCulture);
            }
        }
        
        public static string lblTotalAccountShouldLocked {
            get {
                return getResourceString("lblTotalAccountShouldLocked", resourceCulture);
            }
        }
        
        public static string lblTotalAccountsShouldWarned {
            get {
                return getResourceString("lblTotalAccountsShouldWarned", resourceCulture);
            }
        }
        
        public static string lblTotalActualDistance {
            get {
                return getResourceString("lblTotalActualDistance", resourceCulture);
            }
        }
        
        public static string lblTotalAmntDue {
            get {
                return getResourceString("lblTotalAmntDue", resourceCulture);
            }
        }
        
        public static string lblTotalAmountDue {
            get {
                return getResourceString("lblTotalAmountDue", resourceCulture);
            }
        }
        
        public static string lblTotalAmountDueCredit {
            get {
                return getResourceString("lblTotalAmountDueCredit", resourceCulture);
            }
        }
        
        public static string lblTotalAmountPaid {
            get {
                return getResourceString("lblTotalAmountPaid", resourceCulture);
            }
        }
        
        public static string lblTotalAmountPaidForAllInvoices {
            get {
                return getResourceString("lblTotalAmountPaidForAllInvoices", resourceCulture);
            }
        }
        
        public static string lblTotalCanadianAmt {
            get {
                return getResourceString("lblTotalCanadianAmt", resourceCulture);
            }
        }
        
        public static string lblTotalColumnD {
            get {
                return getResourceString("lblTotalColumnD", resourceCulture);
            }
        }
        
        public static string lblTotalColumnG {
            get {
                return getResourceString("lblTotalColumnG", resourceCulture);
            }
        }
        
        public static string lblTotalCounty {
            get {
                return getResourceString("lblTotalCounty", resourceCulture);
            }
        }
        
        public static string lbltotalcustomer {
            get {
                return getResourceString("lbltotalcustomer", resourceCulture);
            }
        }
        
        public static string lblTotalDecalforView {
            get {
                return getResourceString("lblTotalDecalforView", resourceCulture);
            }
        }
        
        public static string lblTotalDecals {
            get {
                return getResourceString("lblTotalDecals", resourceCulture);
            }
        }
        
        public static string lbltotalDeposit {
            get {
                return getResourceString("lbltotalDeposit", resourceCulture);
            }
        }
        
        public static string lblTotalDist {
            get {
                return getResourceString("lblTotalDist", resourceCulture);
            }
        }
        
        public static string lblTotalDistance {
            get {
                return getResourceString("lblTotalDistance", resourceCulture);
            }
        }
        
        public static string lblTotalDistanceDet {
            get {
                return getResourceString("lblTotalDistanceDet", resourceCulture);
            }
        }
        
        public static string lblTotalDistanceforExcel {
            get {
                return getResourceString("lblTotalDistanceforExcel", resourceCulture);
            }
        }
        
        public static string lblTotalDue {
            get {
                return getResourceString("lblTotalDue", resourceCulture);
            }
        }
        
        public static string lblTotalDueAmount {
            get {
                return getResourceString("lblTotalDueAmount", resourceCulture);
            }
        }
        
        public static string lblTotalDueDoller {
            get {
                return getResourceString("lblTotalDueDoller", resourceCulture);
            }
        }
        
        public static string lblTotalDueK {
            get {
                return getResourceString("lblTotalDueK", resourceCulture);
            }
        }
        
        public static string lblTotalDW21 {
            get {
                return getResourceString("lblTotalDW21", resourceCulture);
            }
        }
        
        public static string lblTotalEscrowAmount {
            get {
                return getResourceString("lblTotalEscrowAmount", resourceCulture);
            }
        }
        
        public static string lblTotalEstimation2ndYear {
            get {
                return getResourceString("lblTotalEstimation2ndYear", resourceCulture);
            }
        }
        
        public static string lblTotalFees {
            get {
                return getResourceString("lblTotalFees", resourceCulture);
            }
        }
        
        public static string lblTotalFeesColon {
            get {
                return getResourceString("lblTotalFeesColon", resourceCulture);
            }
        }
        
        public static string lblTotalFeesPaid {
            get {
                return getResourceString("lblTotalFeesPaid", resourceCulture);
            }
        }
        
        public static string lblTotalFeeswithDollar {
            get {
                return getResourceString("lblTotalFeeswithDollar", resourceCulture);
            }
        }
        
        public static string lblTotalFleetDistance {
            get {
                return getResourceString("lblTotalFleetDistance", resourceCulture);
            }
        }
        
        public static string lblTotalGallons {
            get {
                return getResourceString("lblTotalGallons", resourceCulture);
            }
        }
        
        public static string lblTotalGaMiles {
            get {
                return getResourceString("lblTotalGaMiles", resourceCulture);
            }
        }
        
        public static string lblTotalGVW {
            get {
                return getResourceString("lblTotalGVW", resourceCulture);
            }
        }
        
        public static string lblTotalHighway {
            get {
                return getResourceString("lblTotalHighway", resourceCulture);
            }
        }
        
        public static string lblTotalIxtavanRegFee {
            get {
                return getResourceString("lblTotalIxtavanRegFee", resourceCulture);
            }
        }
        
        public static string lblTotalLanes {
            get {
                return getResourceString("lblTotalLanes", resourceCulture);
            }
        }
        
        public static string lblTotalMaxWeight {
            get {
                return getResourceString("lblTotalMaxWeight", resourceCulture);
            }
        }
        
        public static string lblTotalMileD {
            get {
                return getResourceString("lblTotalMileD", resourceCulture);
            }
        }
        
        public static string lblTotalMiles {
            get {
                return getResourceString("lblTotalMiles", resourceCulture);
            }
        }
        
        public static string lblTotalMilesI {
            get {
                return getResourceString("lblTotalMilesI", resourceCulture);
            }
        }
        
        public static string lblTotalMonths {
            get {
                return getResourceString("lblTotalMonths", resourceCulture);
            }
        }
        
        public static string lblTotalMTMiles {
            get {
                return getResourceString("lblTotalMTMiles", resourceCulture);
            }
        }
        
        public static string lblTotalNetAmount {
            get {
                return getResourceString("lblTotalNetAmount", resourceCulture);
            }
        }
        
        public static string lblTotalNoOfAxles {
            get {
                return getResourceString("lblTotalNoOfAxles", resourceCulture);
            }
        }
        
        public static string lblTotalNoOfVehicles {
            get {
                return getResourceString("lblTotalNoOfVehicles", resourceCulture);
            }
        }
        
        public static string lblTotalOutstandingDue {
            get {
                return getResourceString("lblTotalOutstandingDue", resourceCulture);
            }
        }
        
        public static string lblTotalPaidGallons {
            get {
                return getResourceString("lblTotalPaidGallons", resourceCulture);
            }
        }
        
        public static string lblTotalPercent {
            get {
                return getResourceString("lblTotalPercent", resourceCulture);
            }
        }
        
        public static string lblTotalPercentage {
            get {
                return getResourceString("lblTotalPercentage", resourceCulture);
            }
        }
        
        public static string lblTotalPowerUnits {
            get {
                return getResourceString("lblTotalPowerUnits", resourceCulture);
            }
        }
        
        public static string lblTotalPowerUnitsNbr {
            get {
                return getResourceString("lblTotalPowerUnitsNbr", resourceCulture);
            }
        }
        
        public static string lblTotalQues {
            get {
                return getResourceString("lblTotalQues", resourceCulture);
            }
        }
        
        public static string lblTotalRecords {
            get {
                return getResourceString("lblTotalRecords", resourceCulture);
            }
        }
        
        public static string lblTotalRegisteredVehicles {
            get {
                return getResourceString("lblTotalRegisteredVehicles", resourceCulture);
            }
        }
        
        public static string lblTotalRegularWeight {
            get {
                return getResourceString("lblTotalRegularWeight", resourceCulture);
            }
        }
        
        public static string lblTotalRequested {
            get {
                return getResourceString("lblTotalRequested", resourceCulture);
            }
        }
        
        public static string lblTotalState {
            get {
                return getResourceString("lblTotalState", resourceCulture);
            }
        }
        
        public static string lblTotalTaxableMileE {
            get {
                return getResourceString("lblTotalTaxableMileE", resourceCulture);
            }
        }
        
        public static string lblTotalTaxableMiles {
            get {
                return getResourceString("lblTotalTaxableMiles", resourceCulture);
            }
        }
        
        public static string lblTotalTaxableUnits {
            get {
                return getResourceString("lblTotalTaxableUnits", resourceCulture);
            }
        }
        
        public static string lblTotalTaxableUnitsLine {
            get {
                return getResourceString("lblTotalTaxableUnitsLine", resourceCulture);
            }
        }
        
        public static string lblTotalTrailerUnitsNbr {
            get {
                return getResourceString("lblTotalTrailerUnitsNbr", resourceCulture);
            }
        }
        
        public static string lblTotalUnit {
            get {
                return getResourceString("lblTotalUnit", resourceCulture);
            }
        }
        
        public static string lblTotalUSAmt {
            get {
                return getResourceString("lblTotalUSAmt", resourceCulture);
            }
        }
        
        public static string lblTotalVehCount {
            get {
                return getResourceString("lblTotalVehCount", resourceCulture);
            }
        }
        
        public static string lblTotalVehicles {
            get {
                return getResourceString("lblTotalVehicles", resourceCulture);
            }
        }
        
        public static string lblTotalVehiclesColon {
            get {
                return getResourceString("lblTotalVehiclesColon", resourceCulture);
            }
        }
        
        public static string lblTotalVehSpacing150 {
            get {
                return getResourceString("lblTotalVehSpacing150", resourceCulture);
            }
        }
        
        public static string lblTotalWarnedAccounts {
            get {
                return getResourceString("lblTotalWarnedAccounts", resourceCulture);
            }
        }
        
        public static string lblTotalWeight {
            get {
                return getResourceString("lblTotalWeight", resourceCulture);
            }
        }
        
        public static string lblTotalWeightRequested {
            get {
                return getResourceString("lblTotalWeightRequested", resourceCulture);
            }
        }
        
        public static string lblTotAmount {
            get {
                return getResourceString("lblTotAmount", resourceCulture);
            }
        }
        
        public static string lblTotCount {
            get {
                return getResourceString("lblTotCount", resourceCulture);
            }
        }
        
        public static string lblTotJurs {
            get {
                return getResourceString("lblTotJurs", resourceCulture);
            }
        }
        
        public static string lblToTravelDate {
            get {
                return getResourceString("lblToTravelDate", resourceCulture);
            }
        }
        
        public static string lblTovehicleDetails {
            get {
                return getResourceString("lblTovehicleDetails", resourceCulture);
            }
        }
        
        public static string lblTow {
            get {
                return getResourceString("lblTow", resourceCulture);
            }
        }
        
        public static string lblToWeightLbs {
            get {
                return getResourceString("lblToWeightLbs", resourceCulture);
            }
        }
        
        public static string lblTownship {
            get {
                return getResourceString("lblTownship", resourceCulture);
            }
        }
        
        public static string lblToYear {
            get {
                return getResourceString("lblToYear", resourceCulture);
            }
        }
        
        public static string lblTractorPlateNo {
            get {
                return getResourceString("lblTractorPlateNo", resourceCulture);
            }
        }
        
        public static string lblTrafficImpactF {
            get {
                return getResourceString("lblTrafficImpactF", resourceCulture);
            }
        }
        
        public static string lblTrailerDetails {
            get {
                return getResourceString("lblTrailerDetails", resourceCulture);
            }
        }
        
        public static string lblTrailerFleet {
            get {
                return getResourceString("lblTrailerFleet", resourceCulture);
            }
        }
        
        public static string lblTrailerLength {
            get {
                return getResourceString("lblTrailerLength", resourceCulture);
            }
        }
        
        public static string lblTrailerLengthFt {
            get {
                return getResourceString("lblTrailerLengthFt", resourceCulture);
            }
        }
        
        public static string lblTrailerLengthIn {
            get {
                return getResourceString("lblTrailerLengthIn", resourceCulture);
            }
        }
        
        public static string lblTrailerPlateNo {
            get {
                return getResourceString("lblTrailerPlateNo", resourceCulture);
            }
        }
        
        public static string lblTrailerPlateNo1 {
            get {
                return getResourceString("lblTrailerPlateNo1", resourceCulture);
            }
        }
        
        public static string lblTrailerPlateNo2 {
            get {
                return getResourceString("lblTrailerPlateNo2", resourceCulture);
            }
        }
        
        public static string lblTrailerPlateNo3 {
            get {
                return getResourceString("lblTrailerPlateNo3", resourceCulture);
            }
        }
        
        public static string lblTrailerUnitFee {
            get {
                return getResourceString("lblTrailerUnitFee", resourceCulture);
            }
        }
        
        public static string lbltrailerUnits {
            get {
                return getResourceString("lbltrailerUnits", resourceCulture);
            }
        }
        
        public static string lblTrailerWidth {
            get {
                return getResourceString("lblTrailerWidth", resourceCulture);
            }
        }
        
        public static string lblTrailerWidthFt {
            get {
                return getResourceString("lblTrailerWidthFt", resourceCulture);
            }
        }
        
        public static string lblTrailerWidthIn {
            get {
                return getResourceString("lblTrailerWidthIn", resourceCulture);
            }
        }
        
        public static string lblTrancationstatus {
            get {
                return getResourceString("lblTrancationstatus", resourceCulture);
            }
        }
        
        public static string lblTransaction {
            get {
                return getResourceString("lblTransaction", resourceCulture);
            }
        }
        
        public static string lblTransactionBalance {
            get {
                return getResourceString("lblTransactionBalance", resourceCulture);
            }
        }
        
        public static string lbltransactioncancel {
            get {
                return getResourceString("lbltransactioncancel", resourceCulture);
            }
        }
        
        public static string lblTransactionData {
            get {
                return getResourceString("lblTransactionData", resourceCulture);
            }
        }
        
        public static string lblTransactionDate {
            get {
                return getResourceString("lblTransactionDate", resourceCulture);
            }
        }
        
        public static string lblTransactionDescriptionFormat {
            get {
                return getResourceString("lblTransactionDescriptionFormat", resourceCulture);
            }
        }
        
        public static string lbltransactionfromdate {
            get {
                return getResourceString("lbltransactionfromdate", resourceCulture);
            }
        }
        
        public static string lblTransactionId {
            get {
                return getResourceString("lblTransactionId", resourceCulture);
            }
        }
        
        public static string lblTransactionInquiry {
            get {
                return getResourceString("lblTransactionInquiry", resourceCulture);
            }
        }
        
        public static string lblTransactionNo {
            get {
                return getResourceString("lblTransactionNo", resourceCulture);
            }
        }
        
        public static string lblTransactionSection {
            get {
                return getResourceString("lblTransactionSection", resourceCulture);
            }
        }
        
        public static string lblTransactionsRevenueReport {
            get {
                return getResourceString("lblTransactionsRevenueReport", resourceCulture);
            }
        }
        
        public static string lblTransactionStatus {
            get {
                return getResourceString("lblTransactionStatus", resourceCulture);
            }
        }
        
        public static string lbltransactiontodate {
            get {
                return getResourceString("lbltransactiontodate", resourceCulture);
            }
        }
        
        public static string lblTransactionTotal {
            get {
                return getResourceString("lblTransactionTotal", resourceCulture);
            }
        }
        
        public static string lblTransactionType {
            get {
                return getResourceString("lblTransactionType", resourceCulture);
            }
        }
        
        public static string lblTransCrtdToday {
            get {
                return getResourceString("lblTransCrtdToday", resourceCulture);
            }
        }
        
        public static string lblTransDateShort {
            get {
                return getResourceString("lblTransDateShort", resourceCulture);
            }
        }
        
        public static string lblTransDesc {
            get {
                return getResourceString("lblTransDesc", resourceCulture);
            }
        }
        
        public static string lblTransDescShort {
            get {
                return getResourceString("lblTransDescShort", resourceCulture);
            }
        }
        
        public static string lblTransferableRegistration {
            get {
                return getResourceString("lblTransferableRegistration", resourceCulture);
            }
        }
        
        public static string lblTransferFee {
            get {
                return getResourceString("lblTransferFee", resourceCulture);
            }
        }
        
        public static string lblTransferFees {
            get {
                return getResourceString("lblTransferFees", resourceCulture);
            }
        }
        
        public static string lblTransferPlateFee {
            get {
                return getResourceString("lblTransferPlateFee", resourceCulture);
            }
        }
        
        public static string lblTransferPlateNo {
            get {
                return getResourceString("lblTransferPlateNo", resourceCulture);
            }
        }
        
        public static string lblTransId {
            get {
                return getResourceString("lblTransId", resourceCulture);
            }
        }
        
        public static string lblTransKey {
            get {
                return getResourceString("lblTransKey", resourceCulture);
            }
        }
        
        public static string lblTransmittalAmount {
            get {
                return getResourceString("lblTransmittalAmount", resourceCulture);
            }
        }
        
        public static string lblTransmittalPeriod {
            get {
                return getResourceString("lblTransmittalPeriod", resourceCulture);
            }
        }
        
        public static string lblTransmittalPeriodFrom {
            get {
                return getResourceString("lblTransmittalPeriodFrom", resourceCulture);
            }
        }
        
        public static string lblTransmittalPeriodTo {
            get {
                return getResourceString("lblTransmittalPeriodTo", resourceCulture);
            }
        }
        
        public static string lblTransmittalReport {
            get {
                return getResourceString("lblTransmittalReport", resourceCulture);
            }
        }
        
        public static string lblTransponderNo {
            get {
                return getResourceString("lblTransponderNo", resourceCulture);
            }
        }
        
        public static string lblTransRevenue {
            get {
                return getResourceString("lblTransRevenue", resourceCulture);
            }
        }
        
        public static string lblTransStatistics {
            get {
                return getResourceString("lblTransStatistics", resourceCulture);
            }
        }
        
        public static string lblTravellingOnTollHighway407ETR {
            get {
                return getResourceString("lblTravellingOnTollHighway407ETR", resourceCulture);
            }
        }
        
        public static string lblTravellingState {
            get {
                return getResourceString("lblTravellingState", resourceCulture);
            }
        }
        
        public static string lblTravelRestrictions {
            get {
                return getResourceString("lblTravelRestrictions", resourceCulture);
            }
        }
        
        public static string lblTridemAxleUnit {
            get {
                return getResourceString("lblTridemAxleUnit", resourceCulture);
            }
        }
        
        public static string lblTrip {
            get {
                return getResourceString("lblTrip", resourceCulture);
            }
        }
        
        public static string lblTripDescription {
            get {
                return getResourceString("lblTripDescription", resourceCulture);
            }
        }
        
        public static string lblTripInquiry {
            get {
                return getResourceString("lblTripInquiry", resourceCulture);
            }
        }
        
        public static string lblTriples {
            get {
                return getResourceString("lblTriples", resourceCulture);
            }
        }
        
        public static string lblTriplesFeeType {
            get {
                return getResourceString("lblTriplesFeeType", resourceCulture);
            }
        }
        
        public static string lblTripName {
            get {
                return getResourceString("lblTripName", resourceCulture);
            }
        }
        
        public static string lblTripPermit {
            get {
                return getResourceString("lblTripPermit", resourceCulture);
            }
        }
        
        public static string lblTripPermits {
            get {
                return getResourceString("lblTripPermits", resourceCulture);
            }
        }
        
        public static string lbltrpamount {
            get {
                return getResourceString("lbltrpamount", resourceCulture);
            }
        }
        
        public static string lbltrsndetails {
            get {
                return getResourceString("lbltrsndetails", resourceCulture);
            }
        }
        
        public static string lblTruckClass {
            get {
                return getResourceString("lblTruckClass", resourceCulture);
            }
        }
        
        public static string lblTruckingKsUrl {
            get {
                return getResourceString("lblTruckingKsUrl", resourceCulture);
            }
        }
        
        public static string lblTrunnions {
            get {
                return getResourceString("lblTrunnions", resourceCulture);
            }
        }
        
        public static string lblTrunnionsAxle {
            get {
                return getResourceString("lblTrunnionsAxle", resourceCulture);
            }
        }
        
        public static string lblTtlDocType {
            get {
                return getResourceString("lblTtlDocType", resourceCulture);
            }
        }
        
        public static string lblttlrecord {
            get {
                return getResourceString("lblttlrecord", resourceCulture);
            }
        }
        
        public static string lblTVCFee {
            get {
                return getResourceString("lblTVCFee", resourceCulture);
            }
        }
        
        public static string lblTwoAxleGrp {
            get {
                return getResourceString("lblTwoAxleGrp", resourceCulture);
            }
        }
        
        public static string lblTwoLane {
            get {
                return getResourceString("lblTwoLane", resourceCulture);
            }
        }
        
        public static string lblTwoLaneDF {
            get {
                return getResourceString("lblTwoLaneDF", resourceCulture);
            }
        }
        
        public static string lblTwoLaneDFShort {
            get {
                return getResourceString("lblTwoLaneDFShort", resourceCulture);
            }
        }
        
        public static string lblTXOversize {
            get {
                return getResourceString("lblTXOversize", resourceCulture);
            }
        }
        
        public static string lblTXOversizeOverweight {
            get {
                return getResourceString("lblTXOversizeOverweight", resourceCulture);
            }
        }
        
        public static string lblType {
            get {
                return getResourceString("lblType", resourceCulture);
            }
        }
        
        public static string lblTypeofAccount {
            get {
                return getResourceString("lblTypeofAccount", resourceCulture);
            }
        }
        
        public static string lblTypeofRoute {
            get {
                return getResourceString("lblTypeofRoute", resourceCulture);
            }
        }
        
        public static string lblTypeofTransaction {
            get {
                return getResourceString("lblTypeofTransaction", resourceCulture);
            }
        }
        
        public static string lblTypesOfChart {
            get {
                return getResourceString("lblTypesOfChart", resourceCulture);
            }
        }
        
        public static string lblUCIntraAxleSpacing {
            get {
                return getResourceString("lblUCIntraAxleSpacing", resourceCulture);
            }
        }
        
        public static string lblUCIntraAxleSpacingInch {
            get {
                return getResourceString("lblUCIntraAxleSpacingInch", resourceCulture);
            }
        }
        
        public static string lblUCMfgRate {
            get {
                return getResourceString("lblUCMfgRate", resourceCulture);
            }
        }
        
        public static string lblUCRequestedWeight {
            get {
                return getResourceString("lblUCRequestedWeight", resourceCulture);
            }
        }
        
        public static string lblUCRequestedWeightE {
            get {
                return getResourceString("lblUCRequestedWeightE", resourceCulture);
            }
        }
        
        public static string lblUCRequestedWeightN {
            get {
                return getResourceString("lblUCRequestedWeightN", resourceCulture);
            }
        }
        
        public static string lblUCRequestedWeightR {
            get {
                return getResourceString("lblUCRequestedWeightR", resourceCulture);
            }
        }
        
        public static string lblUCRRegistration {
            get {
                return getResourceString("lblUCRRegistration", resourceCulture);
            }
        }
        
        public static string lblUcTireRating {
            get {
                return getResourceString("lblUcTireRating", resourceCulture);
            }
        }
        
        public static string lblUCTireSize {
            get {
                return getResourceString("lblUCTireSize", resourceCulture);
            }
        }
        
        public static string lblUid {
            get {
                return getResourceString("lblUid", resourceCulture);
            }
        }
        
        public static string lblUnassigned {
            get {
                return getResourceString("lblUnassigned", resourceCulture);
            }
        }
        
        public static string lblUnAssignedFunction {
            get {
                return getResourceString("lblUnAssignedFunction", resourceCulture);
            }
        }
        
        public static string lblUnathorizedPage {
            get {
                return getResourceString("lblUnathorizedPage", resourceCulture);
            }
        }
        
        public static string lblUnchecking {
            get {
                return getResourceString("lblUnchecking", resourceCulture);
            }
        }
        
        public static string lblUnconditional {
            get {
                return getResourceString("lblUnconditional", resourceCulture);
            }
        }
        
        public static string lblUnderAppeal {
            get {
                return getResourceString("lblUnderAppeal", resourceCulture);
            }
        }
        
        public static string lblUnderConstruction {
            get {
                return getResourceString("lblUnderConstruction", resourceCulture);
            }
        }
        
        public static string lblunit {
            get {
                return getResourceString("lblunit", resourceCulture);
            }
        }
        
        public static string lblUnitNo {
            get {
                return getResourceString("lblUnitNo", resourceCulture);
            }
        }
        
        public static string lblUnitNoNoSpace {
            get {
                return getResourceString("lblUnitNoNoSpace", resourceCulture);
            }
        }
        
        public static string lblunits {
            get {
                return getResourceString("lblunits", resourceCulture);
            }
        }
        
        public static string lblUnitType {
            get {
                return getResourceString("lblUnitType", resourceCulture);
            }
        }
        
        public static string lblUnknown {
            get {
                return getResourceString("lblUnknown", resourceCulture);
            }
        }
        
        public static string lblUnknwnRcrdType {
            get {
                return getResourceString("lblUnknwnRcrdType", resourceCulture);
            }
        }
        
        public static string lblUnladenWeight {
            get {
                return getResourceString("lblUnladenWeight", resourceCulture);
            }
        }
        
        public static string lblUnladenWeightHelp {
            get {
                return getResourceString("lblUnladenWeightHelp", resourceCulture);
            }
        }
        
        public static string lblUnladenWgt {
            get {
                return getResourceString("lblUnladenWgt", resourceCulture);
            }
        }
        
        public static string lblUnpin {
            get {
                return getResourceString("lblUnpin", resourceCulture);
            }
        }
        
        public static string lblunusedescrow {
            get {
                return getResourceString("lblunusedescrow", resourceCulture);
            }
        }
        
        public static string lblUnUsedFlag {
            get {
                return getResourceString("lblUnUsedFlag", resourceCulture);
            }
        }
        
        public static string lblunusedprepay {
            get {
                return getResourceString("lblunusedprepay", resourceCulture);
            }
        }
        
        public static string lblUnusedRouteReport {
            get {
                return getResourceString("lblUnusedRouteReport", resourceCulture);
            }
        }
        
        public static string lblunusedroutes {
            get {
                return getResourceString("lblunusedroutes", resourceCulture);
            }
        }
        
        public static string lblupdate {
            get {
                return getResourceString("lblupdate", resourceCulture);
            }
        }
        
        public static string lblUpdateAccountNoVerification {
            get {
                return getResourceString("lblUpdateAccountNoVerification", resourceCulture);
            }
        }
        
        public static string lblUpdateAccountSearch {
            get {
                return getResourceString("lblUpdateAccountSearch", resourceCulture);
            }
        }
        
        public static string lblUpdateAccountStatusContext {
            get {
                return getResourceString("lblUpdateAccountStatusContext", resourceCulture);
            }
        }
        
        public static string lblUpdateBond {
            get {
                return getResourceString("lblUpdateBond", resourceCulture);
            }
        }
        
        public static string lblUpdateBridge {
            get {
                return getResourceString("lblUpdateBridge", resourceCulture);
            }
        }
        
        public static string lblUpdateBussinessDay {
            get {
                return getResourceString("lblUpdateBussinessDay", resourceCulture);
            }
        }
        
        public static string lblUpdateClient {
            get {
                return getResourceString("lblUpdateClient", resourceCulture);
            }
        }
        
        public static string lblUpdateCustSearch {
            get {
                return getResourceString("lblUpdateCustSearch", resourceCulture);
            }
        }
        
        public static string lblUpdated {
            get {
                return getResourceString("lblUpdated", resourceCulture);
            }
        }
        
        public static string lblUpdateDate {
            get {
                return getResourceString("lblUpdateDate", resourceCulture);
            }
        }
        
        public static string lblUpdateDelete {
            get {
                return getResourceString("lblUpdateDelete", resourceCulture);
            }
        }
        
        public static string lblUpdateEntClient {
            get {
                return getResourceString("lblUpdateEntClient", resourceCulture);
            }
        }
        
        public static string lblUpdateEnvelope {
            get {
                return getResourceString("lblUpdateEnvelope", resourceCulture);
            }
        }
        
        public static string lblUpdateJurisdiction {
            get {
                return getResourceString("lblUpdateJurisdiction", resourceCulture);
            }
        }
        
        public static string lblUpdateMap {
            get {
                return getResourceString("lblUpdateMap", resourceCulture);
            }
        }
        
        public static string lblUpdateMode {
            get {
                return getResourceString("lblUpdateMode", resourceCulture);
            }
        }
        
        public static string lblUpdateOOAccount {
            get {
                return getResourceString("lblUpdateOOAccount", resourceCulture);
            }
        }
        
        public static string lblUpdatePermitStatus {
            get {
                return getResourceString("lblUpdatePermitStatus", resourceCulture);
            }
        }
        
        public static string lblUpdatePermitVCE {
            get {
                return getResourceString("lblUpdatePermitVCE", resourceCulture);
            }
        }
        
        public static string lblUpdateRestriction {
            get {
                return getResourceString("lblUpdateRestriction", resourceCulture);
            }
        }
        
        public static string lblUpdateSegment {
            get {
                return getResourceString("lblUpdateSegment", resourceCulture);
            }
        }
        
        public static string lblUpdateStatus {
            get {
                return getResourceString("lblUpdateStatus", resourceCulture);
            }
        }
        
        public static string lblUpdateVehicleInfo {
            get {
                return getResourceString("lblUpdateVehicleInfo", resourceCulture);
            }
        }
        
        public static string lblUpdCarrierVehicleFile {
            get {
                return getResourceString("lblUpdCarrierVehicleFile", resourceCulture);
            }
        }
        
        public static string lblUpdCensusFile {
            get {
                return getResourceString("lblUpdCensusFile", resourceCulture);
            }
        }
        
        public static string lblUpdExtendby {
            get {
                return getResourceString("lblUpdExtendby", resourceCulture);
            }
        }
        
        public static string lblUpdHandWrtPermit {
            get {
                return getResourceString("lblUpdHandWrtPermit", resourceCulture);
            }
        }
        
        public static string lblUpdHandWrtPermitConf {
            get {
                return getResourceString("lblUpdHandWrtPermitConf", resourceCulture);
            }
        }
        
        public static string lblUpload511 {
            get {
                return getResourceString("lblUpload511", resourceCulture);
            }
        }
        
        public static string lblUploadAudit {
            get {
                return getResourceString("lblUploadAudit", resourceCulture);
            }
        }
        
        public static string lblUploadDate {
            get {
                return getResourceString("lblUploadDate", resourceCulture);
            }
        }
        
        public static string lblUploadedCer {
            get {
                return getResourceString("lblUploadedCer", resourceCulture);
            }
        }
        
        public static string lblUploadedFile {
            get {
                return getResourceString("lblUploadedFile", resourceCulture);
            }
        }
        
        public static string lblUploadedFileName {
            get {
                return getResourceString("lblUploadedFileName", resourceCulture);
            }
        }
        
        public static string lblUploadEmisionReport {
            get {
                return getResourceString("lblUploadEmisionReport", resourceCulture);
            }
        }
        
        public static string lblUploadFile {
            get {
                return getResourceString("lblUploadFile", resourceCulture);
            }
        }
        
        public static string lblUploadFuelTaxDetail {
            get {
                return getResourceString("lblUploadFuelTaxDetail", resourceCulture);
            }
        }
        
        public static string lblUploadIFTAMiles {
            get {
                return getResourceString("lblUploadIFTAMiles", resourceCulture);
            }
        }
        
        public static string lblUploadPhoto {
            get {
                return getResourceString("lblUploadPhoto", resourceCulture);
            }
        }
        
        public static string lblUrl {
            get {
                return getResourceString("lblUrl", resourceCulture);
            }
        }
        
        public static string lblUS {
            get {
                return getResourceString("lblUS", resourceCulture);
            }
        }
        
        public static string lblUsChequeDtls {
            get {
                return getResourceString("lblUsChequeDtls", resourceCulture);
            }
        }
        
        public static string lblUSCitizen {
            get {
                return getResourceString("lblUSCitizen", resourceCulture);
            }
        }
        
        public static string lblUSD {
            get {
                return getResourceString("lblUSD", resourceCulture);
            }
        }
        
        public static string lblUsdAccount {
            get {
                return getResourceString("lblUsdAccount", resourceCulture);
            }
        }
        
        public static string lblUSDAmountDueCashOnly {
            get {
                return getResourceString("lblUSDAmountDueCashOnly", resourceCulture);
            }
        }
        
        public static string lblUSDAmountDue {
            get {
                return getResourceString("lblUSDAmountDue", resourceCulture);
            }
        }
    }
}
