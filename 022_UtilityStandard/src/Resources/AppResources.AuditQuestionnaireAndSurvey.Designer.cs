namespace Utility.Standard.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class AppResources {

        public static string lblAuditHeaderR3B1 {
            get {
                return getResourceString("lblAuditHeaderR3B1", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3B2 {
            get {
                return getResourceString("lblAuditHeaderR3B2", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3B3 {
            get {
                return getResourceString("lblAuditHeaderR3B3", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3B4 {
            get {
                return getResourceString("lblAuditHeaderR3B4", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3B5 {
            get {
                return getResourceString("lblAuditHeaderR3B5", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3B6 {
            get {
                return getResourceString("lblAuditHeaderR3B6", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3B6a {
            get {
                return getResourceString("lblAuditHeaderR3B6a", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3B6b {
            get {
                return getResourceString("lblAuditHeaderR3B6b", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3B7 {
            get {
                return getResourceString("lblAuditHeaderR3B7", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3B7a {
            get {
                return getResourceString("lblAuditHeaderR3B7a", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3B7b {
            get {
                return getResourceString("lblAuditHeaderR3B7b", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3C1 {
            get {
                return getResourceString("lblAuditHeaderR3C1", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3C2 {
            get {
                return getResourceString("lblAuditHeaderR3C2", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3C3 {
            get {
                return getResourceString("lblAuditHeaderR3C3", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR4A1 {
            get {
                return getResourceString("lblAuditHeaderR4A1", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR4A2 {
            get {
                return getResourceString("lblAuditHeaderR4A2", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR4A3 {
            get {
                return getResourceString("lblAuditHeaderR4A3", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR5A2 {
            get {
                return getResourceString("lblAuditHeaderR5A2", resourceCulture);
            }
        }
        
        public static string btnClearImage {
            get {
                return getResourceString("btnClearImage", resourceCulture);
            }
        }
        
        public static string btnReviewReconsideration {
            get {
                return getResourceString("btnReviewReconsideration", resourceCulture);
            }
        }
        
        public static string lblQuestionSecA1 {
            get {
                return getResourceString("lblQuestionSecA1", resourceCulture);
            }
        }
        
        public static string lblQuestionSecA2 {
            get {
                return getResourceString("lblQuestionSecA2", resourceCulture);
            }
        }
        
        public static string lblQuestionSecB1 {
            get {
                return getResourceString("lblQuestionSecB1", resourceCulture);
            }
        }
        
        public static string lblQuestionSecB10 {
            get {
                return getResourceString("lblQuestionSecB10", resourceCulture);
            }
        }
        
        public static string lblQuestionSecB10A {
            get {
                return getResourceString("lblQuestionSecB10A", resourceCulture);
            }
        }
        
        public static string lblQuestionSecB2 {
            get {
                return getResourceString("lblQuestionSecB2", resourceCulture);
            }
        }
        
        public static string lblQuestionSecB3 {
            get {
                return getResourceString("lblQuestionSecB3", resourceCulture);
            }
        }
        
        public static string lblQuestionSecB4 {
            get {
                return getResourceString("lblQuestionSecB4", resourceCulture);
            }
        }
        
        public static string lblQuestionSecB5 {
            get {
                return getResourceString("lblQuestionSecB5", resourceCulture);
            }
        }
        
        public static string lblQuestionSecB6 {
            get {
                return getResourceString("lblQuestionSecB6", resourceCulture);
            }
        }
        
        public static string lblQuestionSecB7 {
            get {
                return getResourceString("lblQuestionSecB7", resourceCulture);
            }
        }
        
        public static string lblQuestionSecB8 {
            get {
                return getResourceString("lblQuestionSecB8", resourceCulture);
            }
        }
        
        public static string lblQuestionSecB9 {
            get {
                return getResourceString("lblQuestionSecB9", resourceCulture);
            }
        }
        
        public static string lblQuestionSecC1 {
            get {
                return getResourceString("lblQuestionSecC1", resourceCulture);
            }
        }
        
        public static string lblQuestionSecC1a {
            get {
                return getResourceString("lblQuestionSecC1a", resourceCulture);
            }
        }
        
        public static string lblQuestionSecC1b {
            get {
                return getResourceString("lblQuestionSecC1b", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD1 {
            get {
                return getResourceString("lblQuestionSecD1", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD1a {
            get {
                return getResourceString("lblQuestionSecD1a", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD1b {
            get {
                return getResourceString("lblQuestionSecD1b", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD1c {
            get {
                return getResourceString("lblQuestionSecD1c", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD1d {
            get {
                return getResourceString("lblQuestionSecD1d", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD2 {
            get {
                return getResourceString("lblQuestionSecD2", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD2a {
            get {
                return getResourceString("lblQuestionSecD2a", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD2b {
            get {
                return getResourceString("lblQuestionSecD2b", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD2c {
            get {
                return getResourceString("lblQuestionSecD2c", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD2d {
            get {
                return getResourceString("lblQuestionSecD2d", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD3 {
            get {
                return getResourceString("lblQuestionSecD3", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD3a {
            get {
                return getResourceString("lblQuestionSecD3a", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD3b {
            get {
                return getResourceString("lblQuestionSecD3b", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD3c {
            get {
                return getResourceString("lblQuestionSecD3c", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD3d {
            get {
                return getResourceString("lblQuestionSecD3d", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD3e {
            get {
                return getResourceString("lblQuestionSecD3e", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD3f {
            get {
                return getResourceString("lblQuestionSecD3f", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD4 {
            get {
                return getResourceString("lblQuestionSecD4", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD4a {
            get {
                return getResourceString("lblQuestionSecD4a", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD4b {
            get {
                return getResourceString("lblQuestionSecD4b", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD4c {
            get {
                return getResourceString("lblQuestionSecD4c", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5 {
            get {
                return getResourceString("lblQuestionSecD5", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD54 {
            get {
                return getResourceString("lblQuestionSecD54", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5a {
            get {
                return getResourceString("lblQuestionSecD5a", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5b {
            get {
                return getResourceString("lblQuestionSecD5b", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5c {
            get {
                return getResourceString("lblQuestionSecD5c", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5d {
            get {
                return getResourceString("lblQuestionSecD5d", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5d1 {
            get {
                return getResourceString("lblQuestionSecD5d1", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5d2 {
            get {
                return getResourceString("lblQuestionSecD5d2", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5e {
            get {
                return getResourceString("lblQuestionSecD5e", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5f {
            get {
                return getResourceString("lblQuestionSecD5f", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5g {
            get {
                return getResourceString("lblQuestionSecD5g", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5h {
            get {
                return getResourceString("lblQuestionSecD5h", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5h1 {
            get {
                return getResourceString("lblQuestionSecD5h1", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5h2 {
            get {
                return getResourceString("lblQuestionSecD5h2", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5h3 {
            get {
                return getResourceString("lblQuestionSecD5h3", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5i {
            get {
                return getResourceString("lblQuestionSecD5i", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5j {
            get {
                return getResourceString("lblQuestionSecD5j", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5k {
            get {
                return getResourceString("lblQuestionSecD5k", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5l {
            get {
                return getResourceString("lblQuestionSecD5l", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5m {
            get {
                return getResourceString("lblQuestionSecD5m", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5m1 {
            get {
                return getResourceString("lblQuestionSecD5m1", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5n {
            get {
                return getResourceString("lblQuestionSecD5n", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5n1 {
            get {
                return getResourceString("lblQuestionSecD5n1", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD6a {
            get {
                return getResourceString("lblQuestionSecD6a", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD6b {
            get {
                return getResourceString("lblQuestionSecD6b", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD6b1 {
            get {
                return getResourceString("lblQuestionSecD6b1", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD6c {
            get {
                return getResourceString("lblQuestionSecD6c", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD6d {
            get {
                return getResourceString("lblQuestionSecD6d", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD7 {
            get {
                return getResourceString("lblQuestionSecD7", resourceCulture);
            }
        }
        
        public static string lblCommonCarrier {
            get {
                return getResourceString("lblCommonCarrier", resourceCulture);
            }
        }
        
        public static string lblContractCarrier {
            get {
                return getResourceString("lblContractCarrier", resourceCulture);
            }
        }
        
        public static string lblForHire {
            get {
                return getResourceString("lblForHire", resourceCulture);
            }
        }
        
        public static string lblForHireExempt {
            get {
                return getResourceString("lblForHireExempt", resourceCulture);
            }
        }
        
        public static string lblForHireRen {
            get {
                return getResourceString("lblForHireRen", resourceCulture);
            }
        }
        
        public static string lblHouseHoldGoods {
            get {
                return getResourceString("lblHouseHoldGoods", resourceCulture);
            }
        }
        
        public static string lblLogs {
            get {
                return getResourceString("lblLogs", resourceCulture);
            }
        }
        
        public static string lblPassengers {
            get {
                return getResourceString("lblPassengers", resourceCulture);
            }
        }
        
        public static string lblPvt {
            get {
                return getResourceString("lblPvt", resourceCulture);
            }
        }
        
        public static string lblQueHdr1 {
            get {
                return getResourceString("lblQueHdr1", resourceCulture);
            }
        }
        
        public static string lblQuestionnaire {
            get {
                return getResourceString("lblQuestionnaire", resourceCulture);
            }
        }
        
        public static string hdrIRPIFTAQuestionnaire {
            get {
                return getResourceString("hdrIRPIFTAQuestionnaire", resourceCulture);
            }
        }
        
        public static string chkBaggage {
            get {
                return getResourceString("chkBaggage", resourceCulture);
            }
        }
        
        public static string chkCommonCarrier {
            get {
                return getResourceString("chkCommonCarrier", resourceCulture);
            }
        }
        
        public static string lblCoverageLiabilityLimit {
            get {
                return getResourceString("lblCoverageLiabilityLimit", resourceCulture);
            }
        }
        
        public static string lblCoverageType {
            get {
                return getResourceString("lblCoverageType", resourceCulture);
            }
        }
        
        public static string lblInsuranceId {
            get {
                return getResourceString("lblInsuranceId", resourceCulture);
            }
        }
        
        public static string lblFormType {
            get {
                return getResourceString("lblFormType", resourceCulture);
            }
        }
        
        public static string lblHazardousMaterial {
            get {
                return getResourceString("lblHazardousMaterial", resourceCulture);
            }
        }
        
        public static string lblNoOfDoorDecals {
            get {
                return getResourceString("lblNoOfDoorDecals", resourceCulture);
            }
        }
        
        public static string lblNoOfWindowDecals {
            get {
                return getResourceString("lblNoOfWindowDecals", resourceCulture);
            }
        }
        
        public static string lblOperatingAuthorityDetails {
            get {
                return getResourceString("lblOperatingAuthorityDetails", resourceCulture);
            }
        }
        
        public static string lblOperatingAuthorityType {
            get {
                return getResourceString("lblOperatingAuthorityType", resourceCulture);
            }
        }
        
        public static string lblPublicLiabilityAndPropertyDamageInsurance {
            get {
                return getResourceString("lblPublicLiabilityAndPropertyDamageInsurance", resourceCulture);
            }
        }
        
        public static string lblReceivedDate {
            get {
                return getResourceString("lblReceivedDate", resourceCulture);
            }
        }
        
        public static string lblTemporaryAuthority {
            get {
                return getResourceString("lblTemporaryAuthority", resourceCulture);
            }
        }
        
        public static string lblTerminalAddress {
            get {
                return getResourceString("lblTerminalAddress", resourceCulture);
            }
        }
        
        public static string lblTypeofAuthority {
            get {
                return getResourceString("lblTypeofAuthority", resourceCulture);
            }
        }
        
        public static string hdrPhoto {
            get {
                return getResourceString("hdrPhoto", resourceCulture);
            }
        }
        
        public static string lblUserProfileImg {
            get {
                return getResourceString("lblUserProfileImg", resourceCulture);
            }
        }
        
        public static string lblBadgeNumber {
            get {
                return getResourceString("lblBadgeNumber", resourceCulture);
            }
        }
        
        public static string lblMe {
            get {
                return getResourceString("lblMe", resourceCulture);
            }
        }
        
        public static string lblPort {
            get {
                return getResourceString("lblPort", resourceCulture);
            }
        }
        
        public static string lblDocketNo {
            get {
                return getResourceString("lblDocketNo", resourceCulture);
            }
        }
        
        public static string lblIFTAFleetExpDt {
            get {
                return getResourceString("lblIFTAFleetExpDt", resourceCulture);
            }
        }
        
        public static string lblElectronicRenewal {
            get {
                return getResourceString("lblElectronicRenewal", resourceCulture);
            }
        }
        
        public static string lblOPADetails {
            get {
                return getResourceString("lblOPADetails", resourceCulture);
            }
        }
        
        public static string lblRating {
            get {
                return getResourceString("lblRating", resourceCulture);
            }
        }
        
        public static string lblSafetyFitness {
            get {
                return getResourceString("lblSafetyFitness", resourceCulture);
            }
        }
        
        public static string lblSafetyRated {
            get {
                return getResourceString("lblSafetyRated", resourceCulture);
            }
        }
        
        public static string lblQuestionSecBHdr {
            get {
                return getResourceString("lblQuestionSecBHdr", resourceCulture);
            }
        }
        
        public static string lblVanityPlateNo {
            get {
                return getResourceString("lblVanityPlateNo", resourceCulture);
            }
        }
        
        public static string lblNotProfitGroup {
            get {
                return getResourceString("lblNotProfitGroup", resourceCulture);
            }
        }
        
        public static string lblPerson1 {
            get {
                return getResourceString("lblPerson1", resourceCulture);
            }
        }
        
        public static string lblPerson2 {
            get {
                return getResourceString("lblPerson2", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5c2 {
            get {
                return getResourceString("lblQuestionSecD5c2", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5f1 {
            get {
                return getResourceString("lblQuestionSecD5f1", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5f2 {
            get {
                return getResourceString("lblQuestionSecD5f2", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5i1 {
            get {
                return getResourceString("lblQuestionSecD5i1", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5i2 {
            get {
                return getResourceString("lblQuestionSecD5i2", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD5i3 {
            get {
                return getResourceString("lblQuestionSecD5i3", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD6c1 {
            get {
                return getResourceString("lblQuestionSecD6c1", resourceCulture);
            }
        }
        
        public static string lblQuestionSecD6c2 {
            get {
                return getResourceString("lblQuestionSecD6c2", resourceCulture);
            }
        }
        
        public static string lblAUSurvey1 {
            get {
                return getResourceString("lblAUSurvey1", resourceCulture);
            }
        }
        
        public static string lblAUSurvey2 {
            get {
                return getResourceString("lblAUSurvey2", resourceCulture);
            }
        }
        
        public static string lblAUSurvey3 {
            get {
                return getResourceString("lblAUSurvey3", resourceCulture);
            }
        }
        
        public static string lblAUSurvey4 {
            get {
                return getResourceString("lblAUSurvey4", resourceCulture);
            }
        }
        
        public static string lblAUSurvey5 {
            get {
                return getResourceString("lblAUSurvey5", resourceCulture);
            }
        }
        
        public static string lblAUSurvey6 {
            get {
                return getResourceString("lblAUSurvey6", resourceCulture);
            }
        }
        
        public static string lblDidNotMeetExpectations {
            get {
                return getResourceString("lblDidNotMeetExpectations", resourceCulture);
            }
        }
        
        public static string lblExceededExpectations {
            get {
                return getResourceString("lblExceededExpectations", resourceCulture);
            }
        }
        
        public static string lblGeneralCommentsSuggestion {
            get {
                return getResourceString("lblGeneralCommentsSuggestion", resourceCulture);
            }
        }
        
        public static string lblMetExpectation {
            get {
                return getResourceString("lblMetExpectation", resourceCulture);
            }
        }
        
        public static string lblRRSurvey1 {
            get {
                return getResourceString("lblRRSurvey1", resourceCulture);
            }
        }
        
        public static string lblRRSurvey2 {
            get {
                return getResourceString("lblRRSurvey2", resourceCulture);
            }
        }
        
        public static string lblRRSurvey3 {
            get {
                return getResourceString("lblRRSurvey3", resourceCulture);
            }
        }
        
        public static string lblRRSurvey4 {
            get {
                return getResourceString("lblRRSurvey4", resourceCulture);
            }
        }
        
        public static string lblRRSurvey5 {
            get {
                return getResourceString("lblRRSurvey5", resourceCulture);
            }
        }
        
        public static string lblRRSurvey6 {
            get {
                return getResourceString("lblRRSurvey6", resourceCulture);
            }
        }
        
        public static string lblTaxPayerSurvey {
            get {
                return getResourceString("lblTaxPayerSurvey", resourceCulture);
            }
        }
        
        public static string hdrAuditDetails {
            get {
                return getResourceString("hdrAuditDetails", resourceCulture);
            }
        }
        
        public static string lblNameofRespondent {
            get {
                return getResourceString("lblNameofRespondent", resourceCulture);
            }
        }
        
        public static string lblFuelGas {
            get {
                return getResourceString("lblFuelGas", resourceCulture);
            }
        }
        
        public static string lblAnnually {
            get {
                return getResourceString("lblAnnually", resourceCulture);
            }
        }
        
        public static string lblCash {
            get {
                return getResourceString("lblCash", resourceCulture);
            }
        }
        
        public static string lblClear {
            get {
                return getResourceString("lblClear", resourceCulture);
            }
        }
        
        public static string lblCreditCard {
            get {
                return getResourceString("lblCreditCard", resourceCulture);
            }
        }
        
        public static string lblDistanceFuelRecord1 {
            get {
                return getResourceString("lblDistanceFuelRecord1", resourceCulture);
            }
        }
        
        public static string lblDistanceFuelRecord10 {
            get {
                return getResourceString("lblDistanceFuelRecord10", resourceCulture);
            }
        }
        
        public static string lblDistanceFuelRecord2 {
            get {
                return getResourceString("lblDistanceFuelRecord2", resourceCulture);
            }
        }
        
        public static string lblDistanceFuelRecord3 {
            get {
                return getResourceString("lblDistanceFuelRecord3", resourceCulture);
            }
        }
        
        public static string lblDistanceFuelRecord4 {
            get {
                return getResourceString("lblDistanceFuelRecord4", resourceCulture);
            }
        }
        
        public static string lblDistanceFuelRecord5 {
            get {
                return getResourceString("lblDistanceFuelRecord5", resourceCulture);
            }
        }
        
        public static string lblDistanceFuelRecord6 {
            get {
                return getResourceString("lblDistanceFuelRecord6", resourceCulture);
            }
        }
        
        public static string lblDistanceFuelRecord7 {
            get {
                return getResourceString("lblDistanceFuelRecord7", resourceCulture);
            }
        }
        
        public static string lblDistanceFuelRecord8 {
            get {
                return getResourceString("lblDistanceFuelRecord8", resourceCulture);
            }
        }
        
        public static string lblDistanceFuelRecord9 {
            get {
                return getResourceString("lblDistanceFuelRecord9", resourceCulture);
            }
        }
        
        public static string lblDistanceRecords1 {
            get {
                return getResourceString("lblDistanceRecords1", resourceCulture);
            }
        }
        
        public static string lblDistanceRecords10 {
            get {
                return getResourceString("lblDistanceRecords10", resourceCulture);
            }
        }
        
        public static string lblDistanceRecords11 {
            get {
                return getResourceString("lblDistanceRecords11", resourceCulture);
            }
        }
        
        public static string lblDistanceRecords12 {
            get {
                return getResourceString("lblDistanceRecords12", resourceCulture);
            }
        }
        
        public static string lblDistanceRecords2 {
            get {
                return getResourceString("lblDistanceRecords2", resourceCulture);
            }
        }
        
        public static string lblDistanceRecords3 {
            get {
                return getResourceString("lblDistanceRecords3", resourceCulture);
            }
        }
        
        public static string lblDistanceRecords4 {
            get {
                return getResourceString("lblDistanceRecords4", resourceCulture);
            }
        }
        
        public static string lblDistanceRecords5 {
            get {
                return getResourceString("lblDistanceRecords5", resourceCulture);
            }
        }
        
        public static string lblDistanceRecords6 {
            get {
                return getResourceString("lblDistanceRecords6", resourceCulture);
            }
        }
        
        public static string lblDistanceRecords7 {
            get {
                return getResourceString("lblDistanceRecords7", resourceCulture);
            }
        }
        
        public static string lblDistanceRecords8 {
            get {
                return getResourceString("lblDistanceRecords8", resourceCulture);
            }
        }
        
        public static string lblDistanceRecords9 {
            get {
                return getResourceString("lblDistanceRecords9", resourceCulture);
            }
        }
        
        public static string lbldriversCompensated1 {
            get {
                return getResourceString("lbldriversCompensated1", resourceCulture);
            }
        }
        
        public static string lbldriversCompensated2 {
            get {
                return getResourceString("lbldriversCompensated2", resourceCulture);
            }
        }
        
        public static string lbldriversCompensated3 {
            get {
                return getResourceString("lbldriversCompensated3", resourceCulture);
            }
        }
        
        public static string lbldyed {
            get {
                return getResourceString("lbldyed", resourceCulture);
            }
        }
        
        public static string lblFuelCard {
            get {
                return getResourceString("lblFuelCard", resourceCulture);
            }
        }
        
        public static string lblFuelDoc1 {
            get {
                return getResourceString("lblFuelDoc1", resourceCulture);
            }
        }
        
        public static string lblFuelDoc2 {
            get {
                return getResourceString("lblFuelDoc2", resourceCulture);
            }
        }
        
        public static string lblFuelDoc3 {
            get {
                return getResourceString("lblFuelDoc3", resourceCulture);
            }
        }
        
        public static string lblFuelDoc4 {
            get {
                return getResourceString("lblFuelDoc4", resourceCulture);
            }
        }
        
        public static string lblFuelDoc5 {
            get {
                return getResourceString("lblFuelDoc5", resourceCulture);
            }
        }
        
        public static string lblFuelDoc6 {
            get {
                return getResourceString("lblFuelDoc6", resourceCulture);
            }
        }
        
        public static string lblFuelPurchased1 {
            get {
                return getResourceString("lblFuelPurchased1", resourceCulture);
            }
        }
        
        public static string lblFuelPurchased2 {
            get {
                return getResourceString("lblFuelPurchased2", resourceCulture);
            }
        }
        
        public static string lblFuelPurchased3 {
            get {
                return getResourceString("lblFuelPurchased3", resourceCulture);
            }
        }
        
        public static string lblhdrQuestion {
            get {
                return getResourceString("lblhdrQuestion", resourceCulture);
            }
        }
        
        public static string lblJurDistanceType1 {
            get {
                return getResourceString("lblJurDistanceType1", resourceCulture);
            }
        }
        
        public static string lblJurDistanceType2 {
            get {
                return getResourceString("lblJurDistanceType2", resourceCulture);
            }
        }
        
        public static string lblJurDistanceType3 {
            get {
                return getResourceString("lblJurDistanceType3", resourceCulture);
            }
        }
        
        public static string lblJurDistanceType4 {
            get {
                return getResourceString("lblJurDistanceType4", resourceCulture);
            }
        }
        
        public static string lblNoNote {
            get {
                return getResourceString("lblNoNote", resourceCulture);
            }
        }
        
        public static string lblNotApplicable {
            get {
                return getResourceString("lblNotApplicable", resourceCulture);
            }
        }
        
        public static string lblOnAccount {
            get {
                return getResourceString("lblOnAccount", resourceCulture);
            }
        }
        
        public static string lblOperations {
            get {
                return getResourceString("lblOperations", resourceCulture);
            }
        }
        
        public static string lblPersonnel {
            get {
                return getResourceString("lblPersonnel", resourceCulture);
            }
        }
        
        public static string lblProcedures {
            get {
                return getResourceString("lblProcedures", resourceCulture);
            }
        }
        
        public static string lblQuarterly {
            get {
                return getResourceString("lblQuarterly", resourceCulture);
            }
        }
        
        public static string lblQuestionnaireDoc1 {
            get {
                return getResourceString("lblQuestionnaireDoc1", resourceCulture);
            }
        }
        
        public static string lblQuestionnaireDoc2 {
            get {
                return getResourceString("lblQuestionnaireDoc2", resourceCulture);
            }
        }
        
        public static string lblQuestionnaireDoc3 {
            get {
                return getResourceString("lblQuestionnaireDoc3", resourceCulture);
            }
        }
        
        public static string lblReqReconsiderationDoc1 {
            get {
                return getResourceString("lblReqReconsiderationDoc1", resourceCulture);
            }
        }
        
        public static string lblReqReconsiderationAdminDoc1 {
            get {
                return getResourceString("lblReqReconsiderationAdminDoc1", resourceCulture);
            }
        }
        
        public static string lblReqCopyAuditAssessment {
            get {
                return getResourceString("lblReqCopyAuditAssessment", resourceCulture);
            }
        }
        
        public static string lblReqHearingLetter {
            get {
                return getResourceString("lblReqHearingLetter", resourceCulture);
            }
        }
        
        public static string lblPenaltyWaiverReqLetter {
            get {
                return getResourceString("lblPenaltyWaiverReqLetter", resourceCulture);
            }
        }
        
        public static string lblReqReconsiderationDoc2 {
            get {
                return getResourceString("lblReqReconsiderationDoc2", resourceCulture);
            }
        }
        
        public static string lblInformalHearingReq {
            get {
                return getResourceString("lblInformalHearingReq", resourceCulture);
            }
        }
        
        public static string lblFormalHearingReq {
            get {
                return getResourceString("lblFormalHearingReq", resourceCulture);
            }
        }
        
        public static string lblRecordKeepingAgreement {
            get {
                return getResourceString("lblRecordKeepingAgreement", resourceCulture);
            }
        }
        
        public static string lblReqReconsiderationDoc3 {
            get {
                return getResourceString("lblReqReconsiderationDoc3", resourceCulture);
            }
        }
        
        public static string lblReqReconsiderationDoc4 {
            get {
                return getResourceString("lblReqReconsiderationDoc4", resourceCulture);
            }
        }
        
        public static string lblReqReconsiderationDoc5 {
            get {
                return getResourceString("lblReqReconsiderationDoc5", resourceCulture);
            }
        }
        
        public static string lblTankCapacity1 {
            get {
                return getResourceString("lblTankCapacity1", resourceCulture);
            }
        }
        
        public static string lblTankCapacity2 {
            get {
                return getResourceString("lblTankCapacity2", resourceCulture);
            }
        }
        
        public static string lblTankCapacity3 {
            get {
                return getResourceString("lblTankCapacity3", resourceCulture);
            }
        }
        
        public static string lblTankCapacity4 {
            get {
                return getResourceString("lblTankCapacity4", resourceCulture);
            }
        }
        
        public static string lblYou {
            get {
                return getResourceString("lblYou", resourceCulture);
            }
        }
        
        public static string hdrReason {
            get {
                return getResourceString("hdrReason", resourceCulture);
            }
        }
        
        public static string lblDefaultTitleLicense {
            get {
                return getResourceString("lblDefaultTitleLicense", resourceCulture);
            }
        }
        
        public static string hdrRPCPaymentAmount {
            get {
                return getResourceString("hdrRPCPaymentAmount", resourceCulture);
            }
        }
        
        public static string hdrTotalVehicleCount {
            get {
                return getResourceString("hdrTotalVehicleCount", resourceCulture);
            }
        }
        
        public static string hdrVehicleFailureCount {
            get {
                return getResourceString("hdrVehicleFailureCount", resourceCulture);
            }
        }
        
        public static string hdrVehicleSuccessCount {
            get {
                return getResourceString("hdrVehicleSuccessCount", resourceCulture);
            }
        }
        
        public static string lblResubmitFailRecords {
            get {
                return getResourceString("lblResubmitFailRecords", resourceCulture);
            }
        }
        
        public static string lblResubmitSuccessRecords {
            get {
                return getResourceString("lblResubmitSuccessRecords", resourceCulture);
            }
        }
        
        public static string hdrFailedRecordsDetails {
            get {
                return getResourceString("hdrFailedRecordsDetails", resourceCulture);
            }
        }
        
        public static string hdrSuccessRecordsDetails {
            get {
                return getResourceString("hdrSuccessRecordsDetails", resourceCulture);
            }
        }

        public static string hdrOPASearch {
            get {
                return getResourceString("hdrOPASearch", resourceCulture);
            }
        }
    }
}
