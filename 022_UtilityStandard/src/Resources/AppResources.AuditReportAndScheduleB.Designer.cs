namespace Utility.Standard.Resources {
    public partial class AppResources {
        
        public static string lblAuditHeader2D2 {
            get {
                return getResourceString("lblAuditHeader2D2", resourceCulture);
            }
        }
        
        public static string lblAuditLocation {
            get {
                return getResourceString("lblAuditLocation", resourceCulture);
            }
        }
        
        public static string lblAuditorsNote {
            get {
                return getResourceString("lblAuditorsNote", resourceCulture);
            }
        }
        
        public static string lblAuditSB2A {
            get {
                return getResourceString("lblAuditSB2A", resourceCulture);
            }
        }
        
        public static string lblAuditSB2B {
            get {
                return getResourceString("lblAuditSB2B", resourceCulture);
            }
        }
        
        public static string lblAuditSB2C {
            get {
                return getResourceString("lblAuditSB2C", resourceCulture);
            }
        }
        
        public static string lblAuditSB2D {
            get {
                return getResourceString("lblAuditSB2D", resourceCulture);
            }
        }
        
        public static string lblAuditSB2E {
            get {
                return getResourceString("lblAuditSB2E", resourceCulture);
            }
        }
        
        public static string lblDiscussedWith {
            get {
                return getResourceString("lblDiscussedWith", resourceCulture);
            }
        }
        
        public static string lbl1IRP {
            get {
                return getResourceString("lbl1IRP", resourceCulture);
            }
        }
        
        public static string lbl2IFTA {
            get {
                return getResourceString("lbl2IFTA", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3B1 {
            get {
                return getResourceString("lblAuditHeader3B1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3B2 {
            get {
                return getResourceString("lblAuditHeader3B2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3B3 {
            get {
                return getResourceString("lblAuditHeader3B3", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3A4 {
            get {
                return getResourceString("lblAuditHeader3A4", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3A5 {
            get {
                return getResourceString("lblAuditHeader3A5", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3B5A {
            get {
                return getResourceString("lblAuditHeader3B5A", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3B5B {
            get {
                return getResourceString("lblAuditHeader3B5B", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3B5C {
            get {
                return getResourceString("lblAuditHeader3B5C", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3B5D {
            get {
                return getResourceString("lblAuditHeader3B5D", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3B5E {
            get {
                return getResourceString("lblAuditHeader3B5E", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C1 {
            get {
                return getResourceString("lblAuditHeader3C1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C10 {
            get {
                return getResourceString("lblAuditHeader3C10", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3B11 {
            get {
                return getResourceString("lblAuditHeader3B11", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C11A {
            get {
                return getResourceString("lblAuditHeader3C11A", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C11B {
            get {
                return getResourceString("lblAuditHeader3C11B", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C11C {
            get {
                return getResourceString("lblAuditHeader3C11C", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3B11D {
            get {
                return getResourceString("lblAuditHeader3B11D", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C11E {
            get {
                return getResourceString("lblAuditHeader3C11E", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C2 {
            get {
                return getResourceString("lblAuditHeader3C2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C3 {
            get {
                return getResourceString("lblAuditHeader3C3", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C4 {
            get {
                return getResourceString("lblAuditHeader3C4", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3B4 {
            get {
                return getResourceString("lblAuditHeader3B4", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C5 {
            get {
                return getResourceString("lblAuditHeader3C5", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C6 {
            get {
                return getResourceString("lblAuditHeader3C6", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C7 {
            get {
                return getResourceString("lblAuditHeader3C7", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C8 {
            get {
                return getResourceString("lblAuditHeader3C8", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3C9 {
            get {
                return getResourceString("lblAuditHeader3C9", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3D1 {
            get {
                return getResourceString("lblAuditHeader3D1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3D2 {
            get {
                return getResourceString("lblAuditHeader3D2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader3D3 {
            get {
                return getResourceString("lblAuditHeader3D3", resourceCulture);
            }
        }
        
        public static string lblAuditSB3A {
            get {
                return getResourceString("lblAuditSB3A", resourceCulture);
            }
        }
        
        public static string lblAuditSB3B {
            get {
                return getResourceString("lblAuditSB3B", resourceCulture);
            }
        }
        
        public static string lblAuditSB3C {
            get {
                return getResourceString("lblAuditSB3C", resourceCulture);
            }
        }
        
        public static string lblAuditSB3D {
            get {
                return getResourceString("lblAuditSB3D", resourceCulture);
            }
        }
        
        public static string lblAuditSB3E {
            get {
                return getResourceString("lblAuditSB3E", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4B1 {
            get {
                return getResourceString("lblAuditHeader4B1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4C1 {
            get {
                return getResourceString("lblAuditHeader4C1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4C2 {
            get {
                return getResourceString("lblAuditHeader4C2", resourceCulture);
            }
        }

        public static string lblAuditHeader4C3 {
            get {
                return getResourceString("lblAuditHeader4C3", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4C4 {
            get {
                return getResourceString("lblAuditHeader4C4", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4C5 {
            get {
                return getResourceString("lblAuditHeader4C5", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4D1 {
            get {
                return getResourceString("lblAuditHeader4D1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4E1 {
            get {
                return getResourceString("lblAuditHeader4E1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4F1 {
            get {
                return getResourceString("lblAuditHeader4F1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4F1A {
            get {
                return getResourceString("lblAuditHeader4F1A", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4F1B {
            get {
                return getResourceString("lblAuditHeader4F1B", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4F2 {
            get {
                return getResourceString("lblAuditHeader4F2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4F3 {
            get {
                return getResourceString("lblAuditHeader4F3", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4F4 {
            get {
                return getResourceString("lblAuditHeader4F4", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4F5 {
            get {
                return getResourceString("lblAuditHeader4F5", resourceCulture);
            }
        }
        
        public static string lblAuditHeader4F6 {
            get {
                return getResourceString("lblAuditHeader4F6", resourceCulture);
            }
        }
        
        public static string lblAuditSB4A {
            get {
                return getResourceString("lblAuditSB4A", resourceCulture);
            }
        }
        
        public static string lblAuditSB4B {
            get {
                return getResourceString("lblAuditSB4B", resourceCulture);
            }
        }
        
        public static string lblAuditSB4C {
            get {
                return getResourceString("lblAuditSB4C", resourceCulture);
            }
        }
        
        public static string lblAuditSB4D {
            get {
                return getResourceString("lblAuditSB4D", resourceCulture);
            }
        }
        
        public static string lblAuditSB4E {
            get {
                return getResourceString("lblAuditSB4E", resourceCulture);
            }
        }
        
        public static string lblAuditSB4F {
            get {
                return getResourceString("lblAuditSB4F", resourceCulture);
            }
        }
        
        public static string lblAuditSB4G {
            get {
                return getResourceString("lblAuditSB4G", resourceCulture);
            }
        }
        
        public static string lblA {
            get {
                return getResourceString("lblA", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5A1 {
            get {
                return getResourceString("lblAuditHeader5A1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5A2 {
            get {
                return getResourceString("lblAuditHeader5A2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5A3 {
            get {
                return getResourceString("lblAuditHeader5A3", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5A4 {
            get {
                return getResourceString("lblAuditHeader5A4", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5A5 {
            get {
                return getResourceString("lblAuditHeader5A5", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5A6 {
            get {
                return getResourceString("lblAuditHeader5A6", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5A7 {
            get {
                return getResourceString("lblAuditHeader5A7", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5A8 {
            get {
                return getResourceString("lblAuditHeader5A8", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5A9 {
            get {
                return getResourceString("lblAuditHeader5A9", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5A9A {
            get {
                return getResourceString("lblAuditHeader5A9A", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5A9B {
            get {
                return getResourceString("lblAuditHeader5A9B", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5B1 {
            get {
                return getResourceString("lblAuditHeader5B1", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5B2 {
            get {
                return getResourceString("lblAuditHeader5B2", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5B3 {
            get {
                return getResourceString("lblAuditHeader5B3", resourceCulture);
            }
        }
        
        public static string lblAuditHeader5B4 {
            get {
                return getResourceString("lblAuditHeader5B4", resourceCulture);
            }
        }
        
        public static string lblAuditHeader6A1 {
            get {
                return getResourceString("lblAuditHeader6A1", resourceCulture);
            }
        }
        
        public static string lblAuditSB5A {
            get {
                return getResourceString("lblAuditSB5A", resourceCulture);
            }
        }
        
        public static string lblAuditSB5B {
            get {
                return getResourceString("lblAuditSB5B", resourceCulture);
            }
        }
        
        public static string lblAuditSB5C {
            get {
                return getResourceString("lblAuditSB5C", resourceCulture);
            }
        }
        
        public static string lblAuditSB6A {
            get {
                return getResourceString("lblAuditSB6A", resourceCulture);
            }
        }
        
        public static string lblB {
            get {
                return getResourceString("lblB", resourceCulture);
            }
        }
        
        public static string lblC {
            get {
                return getResourceString("lblC", resourceCulture);
            }
        }
        
        public static string lblFromLocation {
            get {
                return getResourceString("lblFromLocation", resourceCulture);
            }
        }
        
        public static string lblLocation {
            get {
                return getResourceString("lblLocation", resourceCulture);
            }
        }
        
        public static string lblSupervisorNotes {
            get {
                return getResourceString("lblSupervisorNotes", resourceCulture);
            }
        }
        
        public static string lblToLocation {
            get {
                return getResourceString("lblToLocation", resourceCulture);
            }
        }
        
        public static string lblTravelInquiry {
            get {
                return getResourceString("lblTravelInquiry", resourceCulture);
            }
        }
        
        public static string lbIFTAAuditPeriod {
            get {
                return getResourceString("lbIFTAAuditPeriod", resourceCulture);
            }
        }
        
        public static string lblIRPAuditPeriod {
            get {
                return getResourceString("lblIRPAuditPeriod", resourceCulture);
            }
        }
        
        public static string lblIRPLicYr1Dt {
            get {
                return getResourceString("lblIRPLicYr1Dt", resourceCulture);
            }
        }
        
        public static string lblIRPLicYr2Dt {
            get {
                return getResourceString("lblIRPLicYr2Dt", resourceCulture);
            }
        }
        
        public static string lblIRPLicYr3Dt {
            get {
                return getResourceString("lblIRPLicYr3Dt", resourceCulture);
            }
        }
        
        public static string lblMlgYr1Dt {
            get {
                return getResourceString("lblMlgYr1Dt", resourceCulture);
            }
        }
        
        public static string lblMlgYr2Dt {
            get {
                return getResourceString("lblMlgYr2Dt", resourceCulture);
            }
        }
        
        public static string lblMlgYr3Dt {
            get {
                return getResourceString("lblMlgYr3Dt", resourceCulture);
            }
        }
        
        public static string lblChooseFile {
            get {
                return getResourceString("lblChooseFile", resourceCulture);
            }
        }
        
        public static string lblD {
            get {
                return getResourceString("lblD", resourceCulture);
            }
        }
        
        public static string lblE {
            get {
                return getResourceString("lblE", resourceCulture);
            }
        }
        
        public static string lblF {
            get {
                return getResourceString("lblF", resourceCulture);
            }
        }
        
        public static string lblG {
            get {
                return getResourceString("lblG", resourceCulture);
            }
        }
        
        public static string lblAuditReport {
            get {
                return getResourceString("lblAuditReport", resourceCulture);
            }
        }
        
        public static string lblPostApproval {
            get {
                return getResourceString("lblPostApproval", resourceCulture);
            }
        }
        
        public static string lblExchangeReport {
            get {
                return getResourceString("lblExchangeReport", resourceCulture);
            }
        }
        
        public static string lblAuditHeader2BB {
            get {
                return getResourceString("lblAuditHeader2BB", resourceCulture);
            }
        }
        
        public static string lblAssignToSupervisorForReview {
            get {
                return getResourceString("lblAssignToSupervisorForReview", resourceCulture);
            }
        }
        
        public static string lblSupervisor {
            get {
                return getResourceString("lblSupervisor", resourceCulture);
            }
        }
        
        public static string lblAuditExchangeReport {
            get {
                return getResourceString("lblAuditExchangeReport", resourceCulture);
            }
        }
        
        public static string lblAuditReportHeader1 {
            get {
                return getResourceString("lblAuditReportHeader1", resourceCulture);
            }
        }
        
        public static string lblAuditReportHeader2 {
            get {
                return getResourceString("lblAuditReportHeader2", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader1_1 {
            get {
                return getResourceString("lblAuditReportSubHeader1_1", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader1_10 {
            get {
                return getResourceString("lblAuditReportSubHeader1_10", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader1_11 {
            get {
                return getResourceString("lblAuditReportSubHeader1_11", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader1_2 {
            get {
                return getResourceString("lblAuditReportSubHeader1_2", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader1_3 {
            get {
                return getResourceString("lblAuditReportSubHeader1_3", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader1_4 {
            get {
                return getResourceString("lblAuditReportSubHeader1_4", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader1_5 {
            get {
                return getResourceString("lblAuditReportSubHeader1_5", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader1_6 {
            get {
                return getResourceString("lblAuditReportSubHeader1_6", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader1_7 {
            get {
                return getResourceString("lblAuditReportSubHeader1_7", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader1_8 {
            get {
                return getResourceString("lblAuditReportSubHeader1_8", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader1_9 {
            get {
                return getResourceString("lblAuditReportSubHeader1_9", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader2_1 {
            get {
                return getResourceString("lblAuditReportSubHeader2_1", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader2_2 {
            get {
                return getResourceString("lblAuditReportSubHeader2_2", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader2_3 {
            get {
                return getResourceString("lblAuditReportSubHeader2_3", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader2_4 {
            get {
                return getResourceString("lblAuditReportSubHeader2_4", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader2_5 {
            get {
                return getResourceString("lblAuditReportSubHeader2_5", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader2_6 {
            get {
                return getResourceString("lblAuditReportSubHeader2_6", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader2_7 {
            get {
                return getResourceString("lblAuditReportSubHeader2_7", resourceCulture);
            }
        }
        
        public static string lblAuditReportSubHeader2_8 {
            get {
                return getResourceString("lblAuditReportSubHeader2_8", resourceCulture);
            }
        }
        
        public static string lblFreeFormText {
            get {
                return getResourceString("lblFreeFormText", resourceCulture);
            }
        }
        
        public static string lblScannedCopy {
            get {
                return getResourceString("lblScannedCopy", resourceCulture);
            }
        }
        
        public static string lblHideFullMenu {
            get {
                return getResourceString("lblHideFullMenu", resourceCulture);
            }
        }
        
        public static string lblShowFullMenu {
            get {
                return getResourceString("lblShowFullMenu", resourceCulture);
            }
        }
        
        public static string lblAudited {
            get {
                return getResourceString("lblAudited", resourceCulture);
            }
        }
        
        public static string lblIRPAuditedDistance {
            get {
                return getResourceString("lblIRPAuditedDistance", resourceCulture);
            }
        }
        
        public static string lblReported {
            get {
                return getResourceString("lblReported", resourceCulture);
            }
        }
        
        public static string lblAuditVsSummary {
            get {
                return getResourceString("lblAuditVsSummary", resourceCulture);
            }
        }
        
        public static string lblAuditWorkbook {
            get {
                return getResourceString("lblAuditWorkbook", resourceCulture);
            }
        }
        
        public static string lblOdometerMileage {
            get {
                return getResourceString("lblOdometerMileage", resourceCulture);
            }
        }
        
        public static string lblOverTheRoadPurchase {
            get {
                return getResourceString("lblOverTheRoadPurchase", resourceCulture);
            }
        }
        
        public static string lblProMilesPreTest {
            get {
                return getResourceString("lblProMilesPreTest", resourceCulture);
            }
        }
        
        public static string lblQuarter1 {
            get {
                return getResourceString("lblQuarter1", resourceCulture);
            }
        }
        
        public static string lblQuarter2 {
            get {
                return getResourceString("lblQuarter2", resourceCulture);
            }
        }
        
        public static string lblQuarter3 {
            get {
                return getResourceString("lblQuarter3", resourceCulture);
            }
        }
        
        public static string lblQuarter4 {
            get {
                return getResourceString("lblQuarter4", resourceCulture);
            }
        }
        
        public static string lblSamplePeriodsVeh {
            get {
                return getResourceString("lblSamplePeriodsVeh", resourceCulture);
            }
        }
        
        public static string hdrRecapsVsReported {
            get {
                return getResourceString("hdrRecapsVsReported", resourceCulture);
            }
        }

        public static string lblAuditedVsReportedIFTADist {
            get {
                return getResourceString("lblAuditedVsReportedIFTADist", resourceCulture);
            }
        }
        
        public static string lblBegining {
            get {
                return getResourceString("lblBegining", resourceCulture);
            }
        }
        
        public static string lblEnding {
            get {
                return getResourceString("lblEnding", resourceCulture);
            }
        }
        
        public static string lblFuel {
            get {
                return getResourceString("lblFuel", resourceCulture);
            }
        }
        
        public static string lblGallons {
            get {
                return getResourceString("lblGallons", resourceCulture);
            }
        }
        
        public static string lblNonIFTA {
            get {
                return getResourceString("lblNonIFTA", resourceCulture);
            }
        }
        
        public static string lblOdometer {
            get {
                return getResourceString("lblOdometer", resourceCulture);
            }
        }
        
        public static string lblOwner {
            get {
                return getResourceString("lblOwner", resourceCulture);
            }
        }
        
        public static string lblRecap {
            get {
                return getResourceString("lblRecap", resourceCulture);
            }
        }
        
        public static string lblSchAdjustmentDistance {
            get {
                return getResourceString("lblSchAdjustmentDistance", resourceCulture);
            }
        }
        
        public static string lblSchAdjustment {
            get {
                return getResourceString("lblSchAdjustment", resourceCulture);
            }
        }
        
        public static string lblSchAudited {
            get {
                return getResourceString("lblSchAudited", resourceCulture);
            }
        }
        
        public static string lblSchBApplication {
            get {
                return getResourceString("lblSchBApplication", resourceCulture);
            }
        }
        
        public static string lblSchBCalculation {
            get {
                return getResourceString("lblSchBCalculation", resourceCulture);
            }
        }
        
        public static string lblSchBHeading1 {
            get {
                return getResourceString("lblSchBHeading1", resourceCulture);
            }
        }
        
        public static string lblSchBHeading2 {
            get {
                return getResourceString("lblSchBHeading2", resourceCulture);
            }
        }
        
        public static string lblSchBOdometer {
            get {
                return getResourceString("lblSchBOdometer", resourceCulture);
            }
        }
        
        public static string lblSchBSummary {
            get {
                return getResourceString("lblSchBSummary", resourceCulture);
            }
        }
        
        public static string lblSchB0 {
            get {
                return getResourceString("lblSchB0", resourceCulture);
            }
        }
        
        public static string lblSchB1 {
            get {
                return getResourceString("lblSchB1", resourceCulture);
            }
        }
        
        public static string lblSchB2 {
            get {
                return getResourceString("lblSchB2", resourceCulture);
            }
        }
        
        public static string lblSchBdivision {
            get {
                return getResourceString("lblSchBdivision", resourceCulture);
            }
        }
        
        public static string lblSchBequal {
            get {
                return getResourceString("lblSchBequal", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter1 {
            get {
                return getResourceString("lblSchBlabelletter1", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter10 {
            get {
                return getResourceString("lblSchBlabelletter10", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter11 {
            get {
                return getResourceString("lblSchBlabelletter11", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter12 {
            get {
                return getResourceString("lblSchBlabelletter12", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter13 {
            get {
                return getResourceString("lblSchBlabelletter13", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter14 {
            get {
                return getResourceString("lblSchBlabelletter14", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter15 {
            get {
                return getResourceString("lblSchBlabelletter15", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter16 {
            get {
                return getResourceString("lblSchBlabelletter16", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter17 {
            get {
                return getResourceString("lblSchBlabelletter17", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter2 {
            get {
                return getResourceString("lblSchBlabelletter2", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter3 {
            get {
                return getResourceString("lblSchBlabelletter3", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter4 {
            get {
                return getResourceString("lblSchBlabelletter4", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter5 {
            get {
                return getResourceString("lblSchBlabelletter5", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter6 {
            get {
                return getResourceString("lblSchBlabelletter6", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter7 {
            get {
                return getResourceString("lblSchBlabelletter7", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter8 {
            get {
                return getResourceString("lblSchBlabelletter8", resourceCulture);
            }
        }
        
        public static string lblSchBlabelletter9 {
            get {
                return getResourceString("lblSchBlabelletter9", resourceCulture);
            }
        }
        
        public static string lblSchBMultiply {
            get {
                return getResourceString("lblSchBMultiply", resourceCulture);
            }
        }
        
        public static string lblSchBQtrNbrFirst {
            get {
                return getResourceString("lblSchBQtrNbrFirst", resourceCulture);
            }
        }
        
        public static string lblSchBQtrNbrFour {
            get {
                return getResourceString("lblSchBQtrNbrFour", resourceCulture);
            }
        }
        
        public static string lblSchBQtrNbrSecond {
            get {
                return getResourceString("lblSchBQtrNbrSecond", resourceCulture);
            }
        }
        
        public static string lblSchBQtrNbrThird {
            get {
                return getResourceString("lblSchBQtrNbrThird", resourceCulture);
            }
        }
        
        public static string lblSchBQuarter {
            get {
                return getResourceString("lblSchBQuarter", resourceCulture);
            }
        }
        
        public static string lblSchBSeeSch {
            get {
                return getResourceString("lblSchBSeeSch", resourceCulture);
            }
        }
        
        public static string lblSchBTotals {
            get {
                return getResourceString("lblSchBTotals", resourceCulture);
            }
        }
        
        public static string lblSchBDistance {
            get {
                return getResourceString("lblSchBDistance", resourceCulture);
            }
        }
        
        public static string lblSchFactor {
            get {
                return getResourceString("lblSchFactor", resourceCulture);
            }
        }
        
        public static string lblSchAdjusted {
            get {
                return getResourceString("lblSchAdjusted", resourceCulture);
            }
        }
        
        public static string lblOperationTypes {
            get {
                return getResourceString("lblOperationTypes", resourceCulture);
            }
        }
        
        public static string lblCredentials {
            get {
                return getResourceString("lblCredentials", resourceCulture);
            }
        }
        
        public static string lblBodyEB {
            get {
                return getResourceString("lblBodyEB", resourceCulture);
            }
        }
        
        public static string lblSubjectEB {
            get {
                return getResourceString("lblSubjectEB", resourceCulture);
            }
        }
        
        public static string hdrIFTAAuditStratificationReport {
            get {
                return getResourceString("hdrIFTAAuditStratificationReport", resourceCulture);
            }
        }
        
        public static string lblCount {
            get {
                return getResourceString("lblCount", resourceCulture);
            }
        }
        
        public static string lblIFTAMiles {
            get {
                return getResourceString("lblIFTAMiles", resourceCulture);
            }
        }
        
        public static string lblRank {
            get {
                return getResourceString("lblRank", resourceCulture);
            }
        }
        
        public static string lblStratum {
            get {
                return getResourceString("lblStratum", resourceCulture);
            }
        }

        public static string TotalGallons {
            get {
                return getResourceString("TotalGallons", resourceCulture);
            }
        }

        public static string lblpaymentamount {
            get {
                return getResourceString("lblpaymentamount", resourceCulture);
            }
        }
        
        public static string lblcitsissueId {
            get {
                return getResourceString("lblcitsissueId", resourceCulture);
            }
        }
        
        public static string lblconfirmationno {
            get {
                return getResourceString("lblconfirmationno", resourceCulture);
            }
        }
        
        public static string lblnewusdot {
            get {
                return getResourceString("lblnewusdot", resourceCulture);
            }
        }
        
        public static string lbloldtin {
            get {
                return getResourceString("lbloldtin", resourceCulture);
            }
        }
        
        public static string lbloldusdot {
            get {
                return getResourceString("lbloldusdot", resourceCulture);
            }
        }
        
        public static string lblpaytype {
            get {
                return getResourceString("lblpaytype", resourceCulture);
            }
        }
        
        public static string lblwebpayuid {
            get {
                return getResourceString("lblwebpayuid", resourceCulture);
            }
        }
        
        public static string lblAuditNotification {
            get {
                return getResourceString("lblAuditNotification", resourceCulture);
            }
        }
        
        public static string lblAuditReqReconsideration {
            get {
                return getResourceString("lblAuditReqReconsideration", resourceCulture);
            }
        }
        
        public static string lblAuditReqhearing {
            get {
                return getResourceString("lblAuditReqhearing", resourceCulture);
            }
        }
        
        public static string lblHearingOfficer {
            get {
                return getResourceString("lblHearingOfficer", resourceCulture);
            }
        }

        public static string lblHaearingDateTime {
            get {
                return getResourceString("lblHaearingDateTime", resourceCulture);
            }
        }

        public static string lblAuditReqPenaltyWaiver {
            get {
                return getResourceString("lblAuditReqPenaltyWaiver", resourceCulture);
            }
        }
        
        public static string lblAuditReconsiderationApprove {
            get {
                return getResourceString("lblAuditReconsiderationApprove", resourceCulture);
            }
        }
        
        public static string lblRecordReview {
            get {
                return getResourceString("lblRecordReview", resourceCulture);
            }
        }
        
        public static string lbl {
            get {
                return getResourceString("lbl", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR1C1 {
            get {
                return getResourceString("lblAuditHeaderR1C1", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR1C2 {
            get {
                return getResourceString("lblAuditHeaderR1C2", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR1C3 {
            get {
                return getResourceString("lblAuditHeaderR1C3", resourceCulture);
            }
        }
        
        public static string lblReviewNotificationPackage {
            get {
                return getResourceString("lblReviewNotificationPackage", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR2B1 {
            get {
                return getResourceString("lblAuditHeaderR2B1", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3A1 {
            get {
                return getResourceString("lblAuditHeaderR3A1", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3A2 {
            get {
                return getResourceString("lblAuditHeaderR3A2", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3A3 {
            get {
                return getResourceString("lblAuditHeaderR3A3", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3A4 {
            get {
                return getResourceString("lblAuditHeaderR3A4", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3A4a {
            get {
                return getResourceString("lblAuditHeaderR3A4a", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3A4b {
            get {
                return getResourceString("lblAuditHeaderR3A4b", resourceCulture);
            }
        }
        
        public static string lblAuditHeaderR3A4c {
            get {
                return getResourceString("lblAuditHeaderR3A4c", resourceCulture);
            }
        }
    }
}
