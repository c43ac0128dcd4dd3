namespace Utility.Standard.Resources {
    public partial class AppResources {
        
        public static string lblAmendVehicle {
            get {
                return getResourceString("lblAmendVehicle", resourceCulture);
            }
        }
       
        public static string lblAmount {
            get {
                return getResourceString("lblAmount", resourceCulture);
            }
        }
        
        public static string lblAmountCAN {
            get {
                return getResourceString("lblAmountCAN", resourceCulture);
            }
        }
        
        public static string lblAmountConsumed {
            get {
                return getResourceString("lblAmountConsumed", resourceCulture);
            }
        }
        
        public static string lblAmountDeposited {
            get {
                return getResourceString("lblAmountDeposited", resourceCulture);
            }
        }
        
        public static string lblAmountDue {
            get {
                return getResourceString("lblAmountDue", resourceCulture);
            }
        }
        
        public static string lblAmountDueCad {
            get {
                return getResourceString("lblAmountDueCad", resourceCulture);
            }
        }
        
        public static string lblAmountDueUs {
            get {
                return getResourceString("lblAmountDueUs", resourceCulture);
            }
        }
        
        public static string lblAmountOverweight {
            get {
                return getResourceString("lblAmountOverweight", resourceCulture);
            }
        }
        
        public static string lblAmountPaid {
            get {
                return getResourceString("lblAmountPaid", resourceCulture);
            }
        }

        public static string lblAmountUsd {
            get {
                return getResourceString("lblAmountUsd", resourceCulture);
            }
        }

        public static string lblAnalysisDurationYr {
            get {
                return getResourceString("lblAnalysisDurationYr", resourceCulture);
            }
        }

        public static string lblAnd {
            get {
                return getResourceString("lblAnd", resourceCulture);
            }
        }
        
        public static string lblAndholdfor {
            get {
                return getResourceString("lblAndholdfor", resourceCulture);
            }
        }
        
        public static string lblAnnaulTrailerFleet {
            get {
                return getResourceString("lblAnnaulTrailerFleet", resourceCulture);
            }
        }
        
        public static string lblAnnouncement {
            get {
                return getResourceString("lblAnnouncement", resourceCulture);
            }
        }
        
        public static string lblAnnouncementFor {
            get {
                return getResourceString("lblAnnouncementFor", resourceCulture);
            }
        }
        
        public static string lblAnnouncementId {
            get {
                return getResourceString("lblAnnouncementId", resourceCulture);
            }
        }
        
        public static string lblAnnouncements {
            get {
                return getResourceString("lblAnnouncements", resourceCulture);
            }
        }
        
        public static string lblAnnualActivityPlan {
            get {
                return getResourceString("lblAnnualActivityPlan", resourceCulture);
            }
        }
        
        public static string lblAnnualExpiryDate {
            get {
                return getResourceString("lblAnnualExpiryDate", resourceCulture);
            }
        }
        
        public static string lblAnnualInspection {
            get {
                return getResourceString("lblAnnualInspection", resourceCulture);
            }
        }
        
        public static string lblAnnualPermit {
            get {
                return getResourceString("lblAnnualPermit", resourceCulture);
            }
        }
        
        public static string lblAnnualPermitNo {
            get {
                return getResourceString("lblAnnualPermitNo", resourceCulture);
            }
        }
        
        public static string lblAnnualPermitStatus {
            get {
                return getResourceString("lblAnnualPermitStatus", resourceCulture);
            }
        }
        
        public static string lblApAddressId {
            get {
                return getResourceString("lblApAddressId", resourceCulture);
            }
        }
        
        public static string lblApp {
            get {
                return getResourceString("lblApp", resourceCulture);
            }
        }
        
        public static string lblAppealFlag {
            get {
                return getResourceString("lblAppealFlag", resourceCulture);
            }
        }
        
        public static string lblAppealReleaseDate {
            get {
                return getResourceString("lblAppealReleaseDate", resourceCulture);
            }
        }
        
        public static string lblApplExpDt {
            get {
                return getResourceString("lblApplExpDt", resourceCulture);
            }
        }
        
        public static string lblApplication {
            get {
                return getResourceString("lblApplication", resourceCulture);
            }
        }
        
        public static string lblApplicationApproval {
            get {
                return getResourceString("lblApplicationApproval", resourceCulture);
            }
        }
        
        public static string lblApplicationCd {
            get {
                return getResourceString("lblApplicationCd", resourceCulture);
            }
        }

        public static string lblApplicationDate {
            get {
                return getResourceString("lblApplicationDate", resourceCulture);
            }
        }

        public static string lblApplicationDetails {
            get {
                return getResourceString("lblApplicationDetails", resourceCulture);
            }
        }

        public static string lblApplicationForm {
            get {
                return getResourceString("lblApplicationForm", resourceCulture);
            }
        }
        
        public static string lblApplicationInquiry {
            get {
                return getResourceString("lblApplicationInquiry", resourceCulture);
            }
        }
        
        public static string lblApplicationName {
            get {
                return getResourceString("lblApplicationName", resourceCulture);
            }
        }
        
        public static string lblApplicationNo {
            get {
                return getResourceString("lblApplicationNo", resourceCulture);
            }
        }
        
        public static string lblApplicationReceiptDate {
            get {
                return getResourceString("lblApplicationReceiptDate", resourceCulture);
            }
        }
        
        public static string lblApplicationSubmitDate {
            get {
                return getResourceString("lblApplicationSubmitDate", resourceCulture);
            }
        }
        
        public static string lblApplicationSubmitFromDate {
            get {
                return getResourceString("lblApplicationSubmitFromDate", resourceCulture);
            }
        }
        
        public static string lblApplicationSubmitToDate {
            get {
                return getResourceString("lblApplicationSubmitToDate", resourceCulture);
            }
        }
        
        public static string lblApplicationType {
            get {
                return getResourceString("lblApplicationType", resourceCulture);
            }
        }
        
        public static string lblAppliedBy {
            get {
                return getResourceString("lblAppliedBy", resourceCulture);
            }
        }
        
        public static string lblApplyForAPermit {
            get {
                return getResourceString("lblApplyForAPermit", resourceCulture);
            }
        }
        
        public static string lblApplyRefundAdminFee {
            get {
                return getResourceString("lblApplyRefundAdminFee", resourceCulture);
            }
        }
        
        public static string lblAppNo {
            get {
                return getResourceString("lblAppNo", resourceCulture);
            }
        }
        
        public static string lblApportionedPercentage {
            get {
                return getResourceString("lblApportionedPercentage", resourceCulture);
            }
        }
        
        public static string lblApproval {
            get {
                return getResourceString("lblApproval", resourceCulture);
            }
        }
        
        public static string lblApprovalF {
            get {
                return getResourceString("lblApprovalF", resourceCulture);
            }
        }
        
        public static string lblapprovalUser {
            get {
                return getResourceString("lblapprovalUser", resourceCulture);
            }
        }
        
        public static string lblApprove {
            get {
                return getResourceString("lblApprove", resourceCulture);
            }
        }
        
        public static string lblApproveAnalysis {
            get {
                return getResourceString("lblApproveAnalysis", resourceCulture);
            }
        }
        
        public static string lblApproved {
            get {
                return getResourceString("lblApproved", resourceCulture);
            }
        }
        
        public static string lblApprovedUserId {
            get {
                return getResourceString("lblApprovedUserId", resourceCulture);
            }
        }
        
        public static string lblApproverType {
            get {
                return getResourceString("lblApproverType", resourceCulture);
            }
        }
        
        public static string lblAppStatus {
            get {
                return getResourceString("lblAppStatus", resourceCulture);
            }
        }
        
        public static string lblAppStatusDate {
            get {
                return getResourceString("lblAppStatusDate", resourceCulture);
            }
        }
        
        public static string lblAppType {
            get {
                return getResourceString("lblAppType", resourceCulture);
            }
        }
        
        public static string lblApril {
            get {
                return getResourceString("lblApril", resourceCulture);
            }
        }
        
        public static string lblAPServiceFlag {
            get {
                return getResourceString("lblAPServiceFlag", resourceCulture);
            }
        }
        
        public static string lblAPServiceURL {
            get {
                return getResourceString("lblAPServiceURL", resourceCulture);
            }
        }
        
        public static string lblApVendorId {
            get {
                return getResourceString("lblApVendorId", resourceCulture);
            }
        }

        public static string lblAreUApplyingFor {
            get {
                return getResourceString("lblAreUApplyingFor", resourceCulture);
            }
        }

        public static string lblArticleOfIncorporation {
            get {
                return getResourceString("lblArticleOfIncorporation", resourceCulture);
            }
        }
        
        public static string lblAssessmentChargeFee {
            get {
                return getResourceString("lblAssessmentChargeFee", resourceCulture);
            }
        }
        
        public static string lblAssessmentPercentage {
            get {
                return getResourceString("lblAssessmentPercentage", resourceCulture);
            }
        }
        
        public static string lblAssginedUser {
            get {
                return getResourceString("lblAssginedUser", resourceCulture);
            }
        }
        
        public static string lblAssign {
            get {
                return getResourceString("lblAssign", resourceCulture);
            }
        }
        
        public static string lblAssigned {
            get {
                return getResourceString("lblAssigned", resourceCulture);
            }
        }
        
        public static string lblAssignedGroup {
            get {
                return getResourceString("lblAssignedGroup", resourceCulture);
            }
        }
        
        public static string lblAssignedTo {
            get {
                return getResourceString("lblAssignedTo", resourceCulture);
            }
        }
        
        public static string lblAssignedToMe {
            get {
                return getResourceString("lblAssignedToMe", resourceCulture);
            }
        }
        
        public static string lblAssignedToUser {
            get {
                return getResourceString("lblAssignedToUser", resourceCulture);
            }
        }
        
        public static string lblAssignedUser {
            get {
                return getResourceString("lblAssignedUser", resourceCulture);
            }
        }
        
        public static string lblassignedusers {
            get {
                return getResourceString("lblassignedusers", resourceCulture);
            }
        }
        
        public static string lblAssignedWorkgroup {
            get {
                return getResourceString("lblAssignedWorkgroup", resourceCulture);
            }
        }

        public static string lblAssistedRouting {
            get {
                return getResourceString("lblAssistedRouting", resourceCulture);
            }
        }

        public static string lblAssumedRole {
            get {
                return getResourceString("lblAssumedRole", resourceCulture);
            }
        }
        
        public static string lblastupdtime {
            get {
                return getResourceString("lblastupdtime", resourceCulture);
            }
        }
        
        public static string lblATMMProductid {
            get {
                return getResourceString("lblATMMProductid", resourceCulture);
            }
        }
        
        public static string lblAttachCondition {
            get {
                return getResourceString("lblAttachCondition", resourceCulture);
            }
        }
        
        public static string lblAttached {
            get {
                return getResourceString("lblAttached", resourceCulture);
            }
        }
        
        public static string lblAttn {
            get {
                return getResourceString("lblAttn", resourceCulture);
            }
        }
        
        public static string lblAttnTo {
            get {
                return getResourceString("lblAttnTo", resourceCulture);
            }
        }
        
        public static string lblAudit {
            get {
                return getResourceString("lblAudit", resourceCulture);
            }
        }
        
        public static string lblAuditAdjFee {
            get {
                return getResourceString("lblAuditAdjFee", resourceCulture);
            }
        }
        
        public static string lblauditamt {
            get {
                return getResourceString("lblauditamt", resourceCulture);
            }
        }
        
        public static string lblauditapproaval {
            get {
                return getResourceString("lblauditapproaval", resourceCulture);
            }
        }
        
        public static string lblAuditApprovalDate {
            get {
                return getResourceString("lblAuditApprovalDate", resourceCulture);
            }
        }
        
        public static string lblauditapprovalnotification {
            get {
                return getResourceString("lblauditapprovalnotification", resourceCulture);
            }
        }
        
        public static string lblAuditApproved {
            get {
                return getResourceString("lblAuditApproved", resourceCulture);
            }
        }
        
        public static string lblAuditApproved2 {
            get {
                return getResourceString("lblAuditApproved2", resourceCulture);
            }
        }
        
        public static string lblAuditAssignDate {
            get {
                return getResourceString("lblAuditAssignDate", resourceCulture);
            }
        }
        
        public static string lblAuditBatchProcessType {
            get {
                return getResourceString("lblAuditBatchProcessType", resourceCulture);
            }
        }
        
        public static string lblauditbil {
            get {
                return getResourceString("lblauditbil", resourceCulture);
            }
        }
        
        public static string lblAuditBillingNotice {
            get {
                return getResourceString("lblAuditBillingNotice", resourceCulture);
            }
        }
        
        public static string lblAuditClickHere {
            get {
                return getResourceString("lblAuditClickHere", resourceCulture);
            }
        }

        public static string lblAuditCreationTime {
            get {
                return getResourceString("lblAuditCreationTime", resourceCulture);
            }
        }

        public static string lblAuditDate {
            get {
                return getResourceString("lblAuditDate", resourceCulture);
            }
        }

        public static string lblAuditedDistance {
            get {
                return getResourceString("lblAuditedDistance", resourceCulture);
            }
        }
        
        public static string lblAuditedRecently {
            get {
                return getResourceString("lblAuditedRecently", resourceCulture);
            }
        }
        
        public static string lblAuditedTier {
            get {
                return getResourceString("lblAuditedTier", resourceCulture);
            }
        }
        
        public static string lblAuditFeeF {
            get {
                return getResourceString("lblAuditFeeF", resourceCulture);
            }
        }
        
        public static string lblAuditFlag {
            get {
                return getResourceString("lblAuditFlag", resourceCulture);
            }
        }
        
        public static string lblAuditGenerateDetailFile {
            get {
                return getResourceString("lblAuditGenerateDetailFile", resourceCulture);
            }
        }
        
        public static string lblAuditIxtavanReg {
            get {
                return getResourceString("lblAuditIxtavanReg", resourceCulture);
            }
        }
        
        public static string lblAuditInfo {
            get {
                return getResourceString("lblAuditInfo", resourceCulture);
            }
        }
        
        public static string lblAuditInquiry {
            get {
                return getResourceString("lblAuditInquiry", resourceCulture);
            }
        }
        
        public static string lblAuditLetter {
            get {
                return getResourceString("lblAuditLetter", resourceCulture);
            }
        }
        
        public static string lblAuditor {
            get {
                return getResourceString("lblAuditor", resourceCulture);
            }
        }
        
        public static string lblAuditorName {
            get {
                return getResourceString("lblAuditorName", resourceCulture);
            }
        }
        
        public static string lblAuditPenalty {
            get {
                return getResourceString("lblAuditPenalty", resourceCulture);
            }
        }
        
        public static string lblAuditPeriod {
            get {
                return getResourceString("lblAuditPeriod", resourceCulture);
            }
        }
        
        public static string lblauditpermit {
            get {
                return getResourceString("lblauditpermit", resourceCulture);
            }
        }
        
        public static string lblauditprocessing {
            get {
                return getResourceString("lblauditprocessing", resourceCulture);
            }
        }
        
        public static string lblAuditQtr {
            get {
                return getResourceString("lblAuditQtr", resourceCulture);
            }
        }
        
        public static string lblAuditRefund {
            get {
                return getResourceString("lblAuditRefund", resourceCulture);
            }
        }
        
        public static string lblauditreporting {
            get {
                return getResourceString("lblauditreporting", resourceCulture);
            }
        }
        
        public static string lblAuditResult {
            get {
                return getResourceString("lblAuditResult", resourceCulture);
            }
        }
        
        public static string lblAuditResultDate {
            get {
                return getResourceString("lblAuditResultDate", resourceCulture);
            }
        }
        
        public static string lblAuditRevocationNotice {
            get {
                return getResourceString("lblAuditRevocationNotice", resourceCulture);
            }
        }
        
        public static string lblAuditSelectionReport {
            get {
                return getResourceString("lblAuditSelectionReport", resourceCulture);
            }
        }
        
        public static string lblAuditStatus {
            get {
                return getResourceString("lblAuditStatus", resourceCulture);
            }
        }
        
        public static string lblAssignQCR {
            get {
                return getResourceString("lblAssignQCR", resourceCulture);
            }
        }

        public static string lblReconsiderationStatus {
            get {
                return getResourceString("lblReconsiderationStatus", resourceCulture);
            }
        }

        public static string lblHearingRquestType {
            get {
                return getResourceString("lblHearingRquestType", resourceCulture);
            }
        }

        public static string lblAuditTaxReturnInquiry {
            get {
                return getResourceString("lblAuditTaxReturnInquiry", resourceCulture);
            }
        }

        public static string lblAuditTaxReturnSearch {
            get {
                return getResourceString("lblAuditTaxReturnSearch", resourceCulture);
            }
        }

        public static string lblAuditYear {
            get {
                return getResourceString("lblAuditYear", resourceCulture);
            }
        }
        
        public static string lblAugust {
            get {
                return getResourceString("lblAugust", resourceCulture);
            }
        }
        
        public static string lblAuthIssuThreshold {
            get {
                return getResourceString("lblAuthIssuThreshold", resourceCulture);
            }
        }
        
        public static string lblAuthMvtOf {
            get {
                return getResourceString("lblAuthMvtOf", resourceCulture);
            }
        }
        
        public static string lblAuthMvtOfE {
            get {
                return getResourceString("lblAuthMvtOfE", resourceCulture);
            }
        }
        
        public static string lblAuthMvtOfF {
            get {
                return getResourceString("lblAuthMvtOfF", resourceCulture);
            }
        }
        
        public static string lblAutoIssuance {
            get {
                return getResourceString("lblAutoIssuance", resourceCulture);
            }
        }
        
        public static string lblAutoIssuanceRenwl {
            get {
                return getResourceString("lblAutoIssuanceRenwl", resourceCulture);
            }
        }
        
        public static string lblAutoIssuanceRepl {
            get {
                return getResourceString("lblAutoIssuanceRepl", resourceCulture);
            }
        }
        
        public static string lblAutomated {
            get {
                return getResourceString("lblAutomated", resourceCulture);
            }
        }
        
        public static string lblAutomatedBridgeUpdate {
            get {
                return getResourceString("lblAutomatedBridgeUpdate", resourceCulture);
            }
        }
        
        public static string lblAutomatedRouting {
            get {
                return getResourceString("lblAutomatedRouting", resourceCulture);
            }
        }
        
        public static string lblAutonomousVehicle {
            get {
                return getResourceString("lblAutonomousVehicle", resourceCulture);
            }
        }
        
        public static string lblAutoStreet1 {
            get {
                return getResourceString("lblAutoStreet1", resourceCulture);
            }
        }
        
        public static string lblAutoStreet2 {
            get {
                return getResourceString("lblAutoStreet2", resourceCulture);
            }
        }
        
        public static string lblAuxiliaryWinchMustbeRemovedFromTheCarrier {
            get {
                return getResourceString("lblAuxiliaryWinchMustbeRemovedFromTheCarrier", resourceCulture);
            }
        }
        
        public static string lblAvailableAmt {
            get {
                return getResourceString("lblAvailableAmt", resourceCulture);
            }
        }
        
        public static string lblAvailableBalance {
            get {
                return getResourceString("lblAvailableBalance", resourceCulture);
            }
        }
        
        public static string lblavailableescrowreport {
            get {
                return getResourceString("lblavailableescrowreport", resourceCulture);
            }
        }
        
        public static string lblavgVehDistancechart {
            get {
                return getResourceString("lblavgVehDistancechart", resourceCulture);
            }
        }
        
        public static string lblAxle {
            get {
                return getResourceString("lblAxle", resourceCulture);
            }
        }
        
        public static string lblAxleDescription {
            get {
                return getResourceString("lblAxleDescription", resourceCulture);
            }
        }
        
        public static string lblAxleDescription1 {
            get {
                return getResourceString("lblAxleDescription1", resourceCulture);
            }
        }

        public static string lblAxleDescription2 {
            get {
                return getResourceString("lblAxleDescription2", resourceCulture);
            }
        }
        
        public static string lblAxleGroup {
            get {
                return getResourceString("lblAxleGroup", resourceCulture);
            }
        }
        
        public static string lblAxleGrpLoading {
            get {
                return getResourceString("lblAxleGrpLoading", resourceCulture);
            }
        }
        
        public static string lblAxles {
            get {
                return getResourceString("lblAxles", resourceCulture);
            }
        }
        
        public static string lblAxlesSeats {
            get {
                return getResourceString("lblAxlesSeats", resourceCulture);
            }
        }
        
        public static string lblAxleType {
            get {
                return getResourceString("lblAxleType", resourceCulture);
            }
        }
        
        public static string lblAxleUnitLoading {
            get {
                return getResourceString("lblAxleUnitLoading", resourceCulture);
            }
        }
        
        public static string lblAZAdminFee {
            get {
                return getResourceString("lblAZAdminFee", resourceCulture);
            }
        }
        
        public static string lblAZOversize {
            get {
                return getResourceString("lblAZOversize", resourceCulture);
            }
        }
        
        public static string lblAZOversizeOverweight {
            get {
                return getResourceString("lblAZOversizeOverweight", resourceCulture);
            }
        }
        
        public static string lblAZOverweight {
            get {
                return getResourceString("lblAZOverweight", resourceCulture);
            }
        }
        
        public static string lblTree {
            get {
                return getResourceString("lblTree", resourceCulture);
            }
        }

        public static string lblB3B15CustomsForm {
            get {
                return getResourceString("lblB3B15CustomsForm", resourceCulture);
            }
        }
        
        public static string lblBackFeePnltyDt {
            get {
                return getResourceString("lblBackFeePnltyDt", resourceCulture);
            }
        }
        
        public static string lblBackout {
            get {
                return getResourceString("lblBackout", resourceCulture);
            }
        }
        
        public static string lblBackToSearch {
            get {
                return getResourceString("lblBackToSearch", resourceCulture);
            }
        }
        
        public static string lblBadgeNo {
            get {
                return getResourceString("lblBadgeNo", resourceCulture);
            }
        }
        
        public static string lblBalanceDue {
            get {
                return getResourceString("lblBalanceDue", resourceCulture);
            }
        }
        
        public static string lblBankCode {
            get {
                return getResourceString("lblBankCode", resourceCulture);
            }
        }
        
        public static string lblBankDepositSummary {
            get {
                return getResourceString("lblBankDepositSummary", resourceCulture);
            }
        }
        
        public static string lblBankName {
            get {
                return getResourceString("lblBankName", resourceCulture);
            }
        }
        
        public static string lblBankruptcy {
            get {
                return getResourceString("lblBankruptcy", resourceCulture);
            }
        }
        
        public static string lblBankruptcyColon {
            get {
                return getResourceString("lblBankruptcyColon", resourceCulture);
            }
        }
        
        public static string lblBankruptcyEndDate {
            get {
                return getResourceString("lblBankruptcyEndDate", resourceCulture);
            }
        }
        
        public static string lblBankruptcyStrtDate {
            get {
                return getResourceString("lblBankruptcyStrtDate", resourceCulture);
            }
        }
        
        public static string lblBankruptEndDtColon {
            get {
                return getResourceString("lblBankruptEndDtColon", resourceCulture);
            }
        }
        
        public static string lblBankruptStrtDtColon {
            get {
                return getResourceString("lblBankruptStrtDtColon", resourceCulture);
            }
        }
        
        public static string lblBaseDL {
            get {
                return getResourceString("lblBaseDL", resourceCulture);
            }
        }
        
        public static string lblBaseJurFullName {
            get {
                return getResourceString("lblBaseJurFullName", resourceCulture);
            }
        }
        
        public static string lblBaseJurInt {
            get {
                return getResourceString("lblBaseJurInt", resourceCulture);
            }
        }
        
        public static string lblBaseJurisdiction {
            get {
                return getResourceString("lblBaseJurisdiction", resourceCulture);
            }
        }
        
        public static string lblBaseJurisdictionAmoun {
            get {
                return getResourceString("lblBaseJurisdictionAmoun", resourceCulture);
            }
        }
        
        public static string lblBaseJurisdictionColon {
            get {
                return getResourceString("lblBaseJurisdictionColon", resourceCulture);
            }
        }
        
        public static string lblBaseJurisdictionFee {
            get {
                return getResourceString("lblBaseJurisdictionFee", resourceCulture);
            }
        }
        
        public static string lblBaseJurisError {
            get {
                return getResourceString("lblBaseJurisError", resourceCulture);
            }
        }
        
        public static string lblBaseJurTax {
            get {
                return getResourceString("lblBaseJurTax", resourceCulture);
            }
        }
        
        public static string lblBaseJurWgt {
            get {
                return getResourceString("lblBaseJurWgt", resourceCulture);
            }
        }
        
        public static string lblBaseLength {
            get {
                return getResourceString("lblBaseLength", resourceCulture);
            }
        }
        
        public static string lblBaseTrlFeeMonth {
            get {
                return getResourceString("lblBaseTrlFeeMonth", resourceCulture);
            }
        }
        
        public static string lblBasicAmount {
            get {
                return getResourceString("lblBasicAmount", resourceCulture);
            }
        }
        
        public static string lblBatchBilling {
            get {
                return getResourceString("lblBatchBilling", resourceCulture);
            }
        }
        
        public static string lblBatchCode {
            get {
                return getResourceString("lblBatchCode", resourceCulture);
            }
        }
        
        public static string lblBatchCred {
            get {
                return getResourceString("lblBatchCred", resourceCulture);
            }
        }
        
        public static string lblBatchCredential {
            get {
                return getResourceString("lblBatchCredential", resourceCulture);
            }
        }
        
        public static string lblBatchFeeF {
            get {
                return getResourceString("lblBatchFeeF", resourceCulture);
            }
        }
        
        public static string lblBatchNumber {
            get {
                return getResourceString("lblBatchNumber", resourceCulture);
            }
        }
        
        public static string lblBatchProcess {
            get {
                return getResourceString("lblBatchProcess", resourceCulture);
            }
        }
        
        public static string lblBatchProcessDetails {
            get {
                return getResourceString("lblBatchProcessDetails", resourceCulture);
            }
        }
        
        public static string lblBatchProcessInquiry {
            get {
                return getResourceString("lblBatchProcessInquiry", resourceCulture);
            }
        }
        
        public static string lblBatchProcName {
            get {
                return getResourceString("lblBatchProcName", resourceCulture);
            }
        }
        
        public static string lblBatchProcSearch {
            get {
                return getResourceString("lblBatchProcSearch", resourceCulture);
            }
        }

        public static string lblBillDate {
            get {
                return getResourceString("lblBillDate", resourceCulture);
            }
        }

        public static string lblBilling {
            get {
                return getResourceString("lblBilling", resourceCulture);
            }
        }

        public static string lblBillingDate {
            get {
                return getResourceString("lblBillingDate", resourceCulture);
            }
        }

        public static string lblBillingFormat {
            get {
                return getResourceString("lblBillingFormat", resourceCulture);
            }
        }
        
        public static string lblBillingType {
            get {
                return getResourceString("lblBillingType", resourceCulture);
            }
        }
        
        public static string lblBillOfLadingNbr {
            get {
                return getResourceString("lblBillOfLadingNbr", resourceCulture);
            }
        }
        
        public static string lblBillofSale {
            get {
                return getResourceString("lblBillofSale", resourceCulture);
            }
        }
        
        public static string lblBioDieselFColon {
            get {
                return getResourceString("lblBioDieselFColon", resourceCulture);
            }
        }
        
        public static string lblBlankRenewalNotice {
            get {
                return getResourceString("lblBlankRenewalNotice", resourceCulture);
            }
        }
        
        public static string lblBlankReport {
            get {
                return getResourceString("lblBlankReport", resourceCulture);
            }
        }
        
        public static string lblblankshipping {
            get {
                return getResourceString("lblblankshipping", resourceCulture);
            }
        }
        
        public static string lblBloodAlcContent {
            get {
                return getResourceString("lblBloodAlcContent", resourceCulture);
            }
        }
        
        public static string lblBN {
            get {
                return getResourceString("lblBN", resourceCulture);
            }
        }
        
        public static string lblbnNomsg {
            get {
                return getResourceString("lblbnNomsg", resourceCulture);
            }
        }
        
        public static string lblBodyStyle {
            get {
                return getResourceString("lblBodyStyle", resourceCulture);
            }
        }

        public static string lblBondAmount {
            get {
                return getResourceString("lblBondAmount", resourceCulture);
            }
        }

        public static string lblBondAmt {
            get {
                return getResourceString("lblBondAmt", resourceCulture);
            }
        }
        
        public static string lblBondCertificate {
            get {
                return getResourceString("lblBondCertificate", resourceCulture);
            }
        }
        
        public static string lblBondDetails {
            get {
                return getResourceString("lblBondDetails", resourceCulture);
            }
        }
        
        public static string lblBondedCarrier {
            get {
                return getResourceString("lblBondedCarrier", resourceCulture);
            }
        }
        
        public static string lblBondEffDate {
            get {
                return getResourceString("lblBondEffDate", resourceCulture);
            }
        }

        public static string lblBondExpDate {
            get {
                return getResourceString("lblBondExpDate", resourceCulture);
            }
        }

        public static string lblBondHist {
            get {
                return getResourceString("lblBondHist", resourceCulture);
            }
        }
        
        public static string lblbondholder {
            get {
                return getResourceString("lblbondholder", resourceCulture);
            }
        }
        
        public static string lblBondHolderF {
            get {
                return getResourceString("lblBondHolderF", resourceCulture);
            }
        }
        
        public static string lblBondHolderFax {
            get {
                return getResourceString("lblBondHolderFax", resourceCulture);
            }
        }
        
        public static string lblBondHolderName {
            get {
                return getResourceString("lblBondHolderName", resourceCulture);
            }
        }
        
        public static string lblBondHolderPhone {
            get {
                return getResourceString("lblBondHolderPhone", resourceCulture);
            }
        }

        public static string lblBondNbr {
            get {
                return getResourceString("lblBondNbr", resourceCulture);
            }
        }

        public static string lblBondPrdFromDate {
            get {
                return getResourceString("lblBondPrdFromDate", resourceCulture);
            }
        }
        
        public static string lblBondPrdToDate {
            get {
                return getResourceString("lblBondPrdToDate", resourceCulture);
            }
        }
        
        public static string lblBondReason {
            get {
                return getResourceString("lblBondReason", resourceCulture);
            }
        }
        
        public static string lblBondSearch {
            get {
                return getResourceString("lblBondSearch", resourceCulture);
            }
        }
        
        public static string lblbondSelectReport {
            get {
                return getResourceString("lblbondSelectReport", resourceCulture);
            }
        }
        
        public static string lblBondStatus {
            get {
                return getResourceString("lblBondStatus", resourceCulture);
            }
        }
        
        public static string lblBondStatusDate {
            get {
                return getResourceString("lblBondStatusDate", resourceCulture);
            }
        }
        
        public static string lblBondType {
            get {
                return getResourceString("lblBondType", resourceCulture);
            }
        }
        
        public static string lblBondUnqId {
            get {
                return getResourceString("lblBondUnqId", resourceCulture);
            }
        }
        
        public static string lblBoomMustbeRemovedFromTheCarrier {
            get {
                return getResourceString("lblBoomMustbeRemovedFromTheCarrier", resourceCulture);
            }
        }
        
        public static string lblBoomMustbeScopedOutTo {
            get {
                return getResourceString("lblBoomMustbeScopedOutTo", resourceCulture);
            }
        }
        
        public static string lblBorderCrossing {
            get {
                return getResourceString("lblBorderCrossing", resourceCulture);
            }
        }

        public static string lblBorderCrossingsOnRoute {
            get {
                return getResourceString("lblBorderCrossingsOnRoute", resourceCulture);
            }
        }
        
        public static string lblBoth {
            get {
                return getResourceString("lblBoth", resourceCulture);
            }
        }

        public static string lblBrdgFormlCalDtl {
            get {
                return getResourceString("lblBrdgFormlCalDtl", resourceCulture);
            }
        }

        public static string lblBridge {
            get {
                return getResourceString("lblBridge", resourceCulture);
            }
        }

        public static string lblBridgeAnalysisCalculationHandlogMode {
            get {
                return getResourceString("lblBridgeAnalysisCalculationHandlogMode", resourceCulture);
            }
        }

        public static string lblBridgeAnalysisConditions {
            get {
                return getResourceString("lblBridgeAnalysisConditions", resourceCulture);
            }
        }

        public static string lblBridgeAnalysisHandlog {
            get {
                return getResourceString("lblBridgeAnalysisHandlog", resourceCulture);
            }
        }

        public static string lblBridgeAnalysisStatus {
            get {
                return getResourceString("lblBridgeAnalysisStatus", resourceCulture);
            }
        }
        
        public static string lblBridgeCalculationsOverridden {
            get {
                return getResourceString("lblBridgeCalculationsOverridden", resourceCulture);
            }
        }

        public static string lblBridgeDetails {
            get {
                return getResourceString("lblBridgeDetails", resourceCulture);
            }
        }

        public static string lblBridgeEngineeringReviewRequired {
            get {
                return getResourceString("lblBridgeEngineeringReviewRequired", resourceCulture);
            }
        }
    }
}
