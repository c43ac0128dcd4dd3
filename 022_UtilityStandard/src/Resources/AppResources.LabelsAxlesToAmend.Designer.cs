namespace Utility.Standard.Resources {
    public partial class AppResources {

        public static string lbl120ftNDLdFeeType {
            get {
                return getResourceString("lbl120ftNDLdFeeType", resourceCulture);
            }
        }

        public static string lbl120FtNDTermPermitNo {
            get {
                return getResourceString("lbl120FtNDTermPermitNo", resourceCulture);
            }
        }

        public static string lbl120ftNondivisibleTermPermit {
            get {
                return getResourceString("lbl120ftNondivisibleTermPermit", resourceCulture);
            }
        }

        public static string lbl120FtNonDivisibleTermPermitNo {
            get {
                return getResourceString("lbl120FtNonDivisibleTermPermitNo", resourceCulture);
            }
        }

        public static string lbl12AxleConf {
            get {
                return getResourceString("lbl12AxleConf", resourceCulture);
            }
        }

        public static string lbl13AxleConf {
            get {
                return getResourceString("lbl13AxleConf", resourceCulture);
            }
        }

        public static string lbl1stYearDistance {
            get {
                return getResourceString("lbl1stYearDistance", resourceCulture);
            }
        }

        public static string lbl2290 {
            get {
                return getResourceString("lbl2290", resourceCulture);
            }
        }

        public static string lbl2Axles {
            get {
                return getResourceString("lbl2Axles", resourceCulture);
            }
        }

        public static string lbl2ndYearDistance {
            get {
                return getResourceString("lbl2ndYearDistance", resourceCulture);
            }
        }

        public static string lbl30DaysTearElcDel {
            get {
                return getResourceString("lbl30DaysTearElcDel", resourceCulture);
            }
        }

        public static string lbl30DaysTearInd {
            get {
                return getResourceString("lbl30DaysTearInd", resourceCulture);
            }
        }

        public static string lbl32J {
            get {
                return getResourceString("lbl32J", resourceCulture);
            }
        }

        public static string lbl32JClass3 {
            get {
                return getResourceString("lbl32JClass3", resourceCulture);
            }
        }

        public static string lbl32JOverride {
            get {
                return getResourceString("lbl32JOverride", resourceCulture);
            }
        }

        public static string lbl32JTrip {
            get {
                return getResourceString("lbl32JTrip", resourceCulture);
            }
        }

        public static string lbl3Axles {
            get {
                return getResourceString("lbl3Axles", resourceCulture);
            }
        }

        public static string lbl407ETR {
            get {
                return getResourceString("lbl407ETR", resourceCulture);
            }
        }

        public static string lbl45DaysTearInd {
            get {
                return getResourceString("lbl45DaysTearInd", resourceCulture);
            }
        }

        public static string lbl5mph {
            get {
                return getResourceString("lbl5mph", resourceCulture);
            }
        }

        public static string lbl5mphExcessWgt {
            get {
                return getResourceString("lbl5mphExcessWgt", resourceCulture);
            }
        }

        public static string lbl5mphWeight {
            get {
                return getResourceString("lbl5mphWeight", resourceCulture);
            }
        }

        public static string lbl6AxleConf {
            get {
                return getResourceString("lbl6AxleConf", resourceCulture);
            }
        }

        public static string lbl7AxleConf {
            get {
                return getResourceString("lbl7AxleConf", resourceCulture);
            }
        }

        public static string lbl8AxleConf {
            get {
                return getResourceString("lbl8AxleConf", resourceCulture);
            }
        }

        public static string lbl95ftDoublesTermPermit {
            get {
                return getResourceString("lbl95ftDoublesTermPermit", resourceCulture);
            }
        }

        public static string lbl95FtDoubleTermPermitNo {
            get {
                return getResourceString("lbl95FtDoubleTermPermitNo", resourceCulture);
            }
        }

        public static string lbl9AxleConf {
            get {
                return getResourceString("lbl9AxleConf", resourceCulture);
            }
        }

        public static string lblA361 {
            get {
                return getResourceString("lblA361", resourceCulture);
            }
        }

        public static string lblA55 {
            get {
                return getResourceString("lblA55", resourceCulture);
            }
        }

        public static string lblA55FColon {
            get {
                return getResourceString("lblA55FColon", resourceCulture);
            }
        }

        public static string lblAAll {
            get {
                return getResourceString("lblAAll", resourceCulture);
            }
        }

        public static string lblAAVTAmount {
            get {
                return getResourceString("lblAAVTAmount", resourceCulture);
            }
        }

        public static string lblAAVTCreditApplied {
            get {
                return getResourceString("lblAAVTCreditApplied", resourceCulture);
            }
        }

        public static string lblAAVTFee {
            get {
                return getResourceString("lblAAVTFee", resourceCulture);
            }
        }

        public static string lblAAVTLatePenalty {
            get {
                return getResourceString("lblAAVTLatePenalty", resourceCulture);
            }
        }

        public static string lblAAVTLatePenalyCredit {
            get {
                return getResourceString("lblAAVTLatePenalyCredit", resourceCulture);
            }
        }

        public static string lblAAVTManagement {
            get {
                return getResourceString("lblAAVTManagement", resourceCulture);
            }
        }

        public static string lblAboveJurGridMsg {
            get {
                return getResourceString("lblAboveJurGridMsg", resourceCulture);
            }
        }

        public static string lblAbrInd {
            get {
                return getResourceString("lblAbrInd", resourceCulture);
            }
        }

        public static string lblaccBywgt {
            get {
                return getResourceString("lblaccBywgt", resourceCulture);
            }
        }

        public static string lblAccess {
            get {
                return getResourceString("lblAccess", resourceCulture);
            }
        }

        public static string lblAccessLevel {
            get {
                return getResourceString("lblAccessLevel", resourceCulture);
            }
        }

        public static string lblAccidentDate {
            get {
                return getResourceString("lblAccidentDate", resourceCulture);
            }
        }

        public static string lblAccidentId {
            get {
                return getResourceString("lblAccidentId", resourceCulture);
            }
        }

        public static string lblAccidents {
            get {
                return getResourceString("lblAccidents", resourceCulture);
            }
        }

        public static string lblAccLock {
            get {
                return getResourceString("lblAccLock", resourceCulture);
            }
        }

        public static string lblacclosed {
            get {
                return getResourceString("lblacclosed", resourceCulture);
            }
        }

        public static string lblAccount {
            get {
                return getResourceString("lblAccount", resourceCulture);
            }
        }

        public static string lblAccountbyWeight {
            get {
                return getResourceString("lblAccountbyWeight", resourceCulture);
            }
        }

        public static string lblAccountCredit {
            get {
                return getResourceString("lblAccountCredit", resourceCulture);
            }
        }

        public static string lblAccountCredit1 {
            get {
                return getResourceString("lblAccountCredit1", resourceCulture);
            }
        }

        public static string lblAccountCreditUS {
            get {
                return getResourceString("lblAccountCreditUS", resourceCulture);
            }
        }

        public static string lblAccountListReport {
            get {
                return getResourceString("lblAccountListReport", resourceCulture);
            }
        }

        public static string lblAccountListRpt {
            get {
                return getResourceString("lblAccountListRpt", resourceCulture);
            }
        }

        public static string lblaccountlocked {
            get {
                return getResourceString("lblaccountlocked", resourceCulture);
            }
        }

        public static string lblAccountLockedNoticeSend {
            get {
                return getResourceString("lblAccountLockedNoticeSend", resourceCulture);
            }
        }

        public static string lblAccountLockedNoticeShouldSend {
            get {
                return getResourceString("lblAccountLockedNoticeShouldSend", resourceCulture);
            }
        }

        public static string lblaccountmsg {
            get {
                return getResourceString("lblaccountmsg", resourceCulture);
            }
        }

        public static string lblAccountName {
            get {
                return getResourceString("lblAccountName", resourceCulture);
            }
        }

        public static string lblAccountNo {
            get {
                return getResourceString("lblAccountNo", resourceCulture);
            }
        }

        public static string lblPayerUserId {
            get {
                return getResourceString("lblPayerUserId", resourceCulture);
            }
        }

        public static string lblCreditCardMaskNBR {
            get {
                return getResourceString("lblCreditCardMaskNBR", resourceCulture);
            }
        }

        public static string lblCreditCardAmonut {
            get {
                return getResourceString("lblCreditCardAmonut", resourceCulture);
            }
        }

        public static string lblPaymentStatus {
            get {
                return getResourceString("lblPaymentStatus", resourceCulture);
            }
        }

        public static string lblMCECustomerID {
            get {
                return getResourceString("lblMCECustomerID", resourceCulture);
            }
        }

        public static string lblAccountNumber {
            get {
                return getResourceString("lblAccountNumber", resourceCulture);
            }
        }

        public static string lblAccountPaid {
            get {
                return getResourceString("lblAccountPaid", resourceCulture);
            }
        }

        public static string lblAccountPer {
            get {
                return getResourceString("lblAccountPer", resourceCulture);
            }
        }

        public static string lblAccountSearch {
            get {
                return getResourceString("lblAccountSearch", resourceCulture);
            }
        }

        public static string lblaccountspaid {
            get {
                return getResourceString("lblaccountspaid", resourceCulture);
            }
        }

        public static string lblAccountSummary {
            get {
                return getResourceString("lblAccountSummary", resourceCulture);
            }
        }

        public static string lblAccountType {
            get {
                return getResourceString("lblAccountType", resourceCulture);
            }
        }

        public static string lblAccountUpdateMode {
            get {
                return getResourceString("lblAccountUpdateMode", resourceCulture);
            }
        }

        public static string lblAccount_Nbr {
            get {
                return getResourceString("lblAccount_Nbr", resourceCulture);
            }
        }

        public static string lblACHdetail {
            get {
                return getResourceString("lblACHdetail", resourceCulture);
            }
        }

        public static string lblACHDFeeCredit {
            get {
                return getResourceString("lblACHDFeeCredit", resourceCulture);
            }
        }

        public static string lblAchdFees {
            get {
                return getResourceString("lblAchdFees", resourceCulture);
            }
        }

        public static string lblAcknowledgementF {
            get {
                return getResourceString("lblAcknowledgementF", resourceCulture);
            }
        }

        public static string lblAcountno {
            get {
                return getResourceString("lblAcountno", resourceCulture);
            }
        }

        public static string lblAcquisitionCode {
            get {
                return getResourceString("lblAcquisitionCode", resourceCulture);
            }
        }

        public static string lblAction {
            get {
                return getResourceString("lblAction", resourceCulture);
            }
        }

        public static string lblActionRequired {
            get {
                return getResourceString("lblActionRequired", resourceCulture);
            }
        }

        public static string lblactive {
            get {
                return getResourceString("lblactive", resourceCulture);
            }
        }

        public static string lblActiveCarriers {
            get {
                return getResourceString("lblActiveCarriers", resourceCulture);
            }
        }

        public static string lblActiveCust {
            get {
                return getResourceString("lblActiveCust", resourceCulture);
            }
        }

        public static string lblActiveNoOfPwrUnits {
            get {
                return getResourceString("lblActiveNoOfPwrUnits", resourceCulture);
            }
        }

        public static string lblActivePermitList {
            get {
                return getResourceString("lblActivePermitList", resourceCulture);
            }
        }

        public static string lblActivePermits {
            get {
                return getResourceString("lblActivePermits", resourceCulture);
            }
        }

        public static string lblActiveVehicle {
            get {
                return getResourceString("lblActiveVehicle", resourceCulture);
            }
        }

        public static string lblActiveVehicles {
            get {
                return getResourceString("lblActiveVehicles", resourceCulture);
            }
        }

        public static string lblActivities {
            get {
                return getResourceString("lblActivities", resourceCulture);
            }
        }

        public static string lblActivity {
            get {
                return getResourceString("lblActivity", resourceCulture);
            }
        }

        public static string lblActivityDets {
            get {
                return getResourceString("lblActivityDets", resourceCulture);
            }
        }

        public static string lblActivityTs {
            get {
                return getResourceString("lblActivityTs", resourceCulture);
            }
        }

        public static string lblActual {
            get {
                return getResourceString("lblActual", resourceCulture);
            }
        }

        public static string lblActualDeposit {
            get {
                return getResourceString("lblActualDeposit", resourceCulture);
            }
        }

        public static string lblActualDistance {
            get {
                return getResourceString("lblActualDistance", resourceCulture);
            }
        }

        public static string lblActualDistConfirmation {
            get {
                return getResourceString("lblActualDistConfirmation", resourceCulture);
            }
        }

        public static string lblActualSpeed {
            get {
                return getResourceString("lblActualSpeed", resourceCulture);
            }
        }

        public static string lblAcVerification {
            get {
                return getResourceString("lblAcVerification", resourceCulture);
            }
        }

        public static string lblIFTADistanceVerify {
            get {
                return getResourceString("lblIFTADistanceVerify", resourceCulture);
            }
        }

        public static string lblAddAcc {
            get {
                return getResourceString("lblAddAcc", resourceCulture);
            }
        }

        public static string lblAddAlert {
            get {
                return getResourceString("lblAddAlert", resourceCulture);
            }
        }

        public static string lblAddBalanceInCashdrawer {
            get {
                return getResourceString("lblAddBalanceInCashdrawer", resourceCulture);
            }
        }

        public static string lblAddBridge {
            get {
                return getResourceString("lblAddBridge", resourceCulture);
            }
        }

        public static string lblAddBridgeBtn {
            get {
                return getResourceString("lblAddBridgeBtn", resourceCulture);
            }
        }

        public static string lblAddBridgeByEnvelope {
            get {
                return getResourceString("lblAddBridgeByEnvelope", resourceCulture);
            }
        }

        public static string lblAddBridgeBySegment {
            get {
                return getResourceString("lblAddBridgeBySegment", resourceCulture);
            }
        }

        public static string lblAddContact {
            get {
                return getResourceString("lblAddContact", resourceCulture);
            }
        }

        public static string lblAddDecals {
            get {
                return getResourceString("lblAddDecals", resourceCulture);
            }
        }

        public static string lblAddedDate {
            get {
                return getResourceString("lblAddedDate", resourceCulture);
            }
        }

        public static string lblAddEdit {
            get {
                return getResourceString("lblAddEdit", resourceCulture);
            }
        }

        public static string lblAddedVehicle {
            get {
                return getResourceString("lblAddedVehicle", resourceCulture);
            }
        }

        public static string lblAddendumSwornStat {
            get {
                return getResourceString("lblAddendumSwornStat", resourceCulture);
            }
        }

        public static string lblAddEnvelop {
            get {
                return getResourceString("lblAddEnvelop", resourceCulture);
            }
        }

        public static string lblAddForwording {
            get {
                return getResourceString("lblAddForwording", resourceCulture);
            }
        }

        public static string lblAddHandWrtPermit {
            get {
                return getResourceString("lblAddHandWrtPermit", resourceCulture);
            }
        }

        public static string lblAddHandWrtPermitConf {
            get {
                return getResourceString("lblAddHandWrtPermitConf", resourceCulture);
            }
        }

        public static string lblAddingNames {
            get {
                return getResourceString("lblAddingNames", resourceCulture);
            }
        }

        public static string lblAddInt {
            get {
                return getResourceString("lblAddInt", resourceCulture);
            }
        }

        public static string lbladditiionalInquiries {
            get {
                return getResourceString("lbladditiionalInquiries", resourceCulture);
            }
        }

        public static string lblAdditionalAddressType {
            get {
                return getResourceString("lblAdditionalAddressType", resourceCulture);
            }
        }

        public static string lblAdditionalApprovers {
            get {
                return getResourceString("lblAdditionalApprovers", resourceCulture);
            }
        }

        public static string lblAdditionalAssignedUser {
            get {
                return getResourceString("lblAdditionalAssignedUser", resourceCulture);
            }
        }

        public static string lblAdditionalEmail {
            get {
                return getResourceString("lblAdditionalEmail", resourceCulture);
            }
        }

        public static string lblAdditionalInterestDue {
            get {
                return getResourceString("lblAdditionalInterestDue", resourceCulture);
            }
        }

        public static string lblAdditionalJurButSame {
            get {
                return getResourceString("lblAdditionalJurButSame", resourceCulture);
            }
        }

        public static string lblAdditionalMoneyClrhouse {
            get {
                return getResourceString("lblAdditionalMoneyClrhouse", resourceCulture);
            }
        }

        public static string lblAdditionalQueueStatus {
            get {
                return getResourceString("lblAdditionalQueueStatus", resourceCulture);
            }
        }

        public static string lblAdditionalTrailerDetails {
            get {
                return getResourceString("lblAdditionalTrailerDetails", resourceCulture);
            }
        }

        public static string lblAdditionalWorkgroup {
            get {
                return getResourceString("lblAdditionalWorkgroup", resourceCulture);
            }
        }

        public static string lblAddMap {
            get {
                return getResourceString("lblAddMap", resourceCulture);
            }
        }

        public static string lblAddNewEnvelope {
            get {
                return getResourceString("lblAddNewEnvelope", resourceCulture);
            }
        }

        public static string lblAddNewLocation {
            get {
                return getResourceString("lblAddNewLocation", resourceCulture);
            }
        }

        public static string lblAddNewRestriction {
            get {
                return getResourceString("lblAddNewRestriction", resourceCulture);
            }
        }

        public static string lblAddNewTrip {
            get {
                return getResourceString("lblAddNewTrip", resourceCulture);
            }
        }

        public static string lblAddRatePoint {
            get {
                return getResourceString("lblAddRatePoint", resourceCulture);
            }
        }

        public static string lblAddrChangeDetails {
            get {
                return getResourceString("lblAddrChangeDetails", resourceCulture);
            }
        }

        public static string lbladdrefund {
            get {
                return getResourceString("lbladdrefund", resourceCulture);
            }
        }

        public static string lblAddress {
            get {
                return getResourceString("lblAddress", resourceCulture);
            }
        }

        public static string lblAddress1Colon {
            get {
                return getResourceString("lblAddress1Colon", resourceCulture);
            }
        }

        public static string lblAddress2Colon {
            get {
                return getResourceString("lblAddress2Colon", resourceCulture);
            }
        }

        public static string lblAddressColon {
            get {
                return getResourceString("lblAddressColon", resourceCulture);
            }
        }

        public static string lblAddressDets {
            get {
                return getResourceString("lblAddressDets", resourceCulture);
            }
        }

        public static string lblAddressID {
            get {
                return getResourceString("lblAddressID", resourceCulture);
            }
        }

        public static string lblAddressInformation {
            get {
                return getResourceString("lblAddressInformation", resourceCulture);
            }
        }

        public static string lblAddressLine1 {
            get {
                return getResourceString("lblAddressLine1", resourceCulture);
            }
        }

        public static string lblAddressLine2 {
            get {
                return getResourceString("lblAddressLine2", resourceCulture);
            }
        }

        public static string lblAddressTown {
            get {
                return getResourceString("lblAddressTown", resourceCulture);
            }
        }

        public static string lblAddressType {
            get {
                return getResourceString("lblAddressType", resourceCulture);
            }
        }

        public static string lblAddRestriction {
            get {
                return getResourceString("lblAddRestriction", resourceCulture);
            }
        }

        public static string lblAddRole {
            get {
                return getResourceString("lblAddRole", resourceCulture);
            }
        }

        public static string lbladdrsOverridenFlag {
            get {
                return getResourceString("lbladdrsOverridenFlag", resourceCulture);
            }
        }

        public static string lblAddSegment {
            get {
                return getResourceString("lblAddSegment", resourceCulture);
            }
        }

        public static string lblAddstop {
            get {
                return getResourceString("lblAddstop", resourceCulture);
            }
        }

        public static string lblAddTemporaryBridge {
            get {
                return getResourceString("lblAddTemporaryBridge", resourceCulture);
            }
        }

        public static string lblAddtoEnterrise {
            get {
                return getResourceString("lblAddtoEnterrise", resourceCulture);
            }
        }

        public static string lbladdtransmittal {
            get {
                return getResourceString("lbladdtransmittal", resourceCulture);
            }
        }

        public static string lblAddTrip {
            get {
                return getResourceString("lblAddTrip", resourceCulture);
            }
        }

        public static string lblAddVehicle {
            get {
                return getResourceString("lblAddVehicle", resourceCulture);
            }
        }

        public static string lblAddViaRoute {
            get {
                return getResourceString("lblAddViaRoute", resourceCulture);
            }
        }

        public static string lblAdhoc {
            get {
                return getResourceString("lblAdhoc", resourceCulture);
            }
        }

        public static string lblAdHocSQL {
            get {
                return getResourceString("lblAdHocSQL", resourceCulture);
            }
        }

        public static string lblAdjAmount {
            get {
                return getResourceString("lblAdjAmount", resourceCulture);
            }
        }

        public static string lblAdjAmt {
            get {
                return getResourceString("lblAdjAmt", resourceCulture);
            }
        }

        public static string lblAdjPoints {
            get {
                return getResourceString("lblAdjPoints", resourceCulture);
            }
        }

        public static string lblAdjTotalAmt {
            get {
                return getResourceString("lblAdjTotalAmt", resourceCulture);
            }
        }

        public static string lblAdjusDiffAmt {
            get {
                return getResourceString("lblAdjusDiffAmt", resourceCulture);
            }
        }

        public static string lblAdjust {
            get {
                return getResourceString("lblAdjust", resourceCulture);
            }
        }

        public static string lblAdjustCashDrawer {
            get {
                return getResourceString("lblAdjustCashDrawer", resourceCulture);
            }
        }

        public static string lblAdjustDiscardDeposit {
            get {
                return getResourceString("lblAdjustDiscardDeposit", resourceCulture);
            }
        }

        public static string lblAdjustMailingFee {
            get {
                return getResourceString("lblAdjustMailingFee", resourceCulture);
            }
        }

        public static string lblAdjustment {
            get {
                return getResourceString("lblAdjustment", resourceCulture);
            }
        }

        public static string lblAdjustmentReason {
            get {
                return getResourceString("lblAdjustmentReason", resourceCulture);
            }
        }

        public static string lblAdjustOrDiscardDepositCashDrawer {
            get {
                return getResourceString("lblAdjustOrDiscardDepositCashDrawer", resourceCulture);
            }
        }

        public static string lblAdmFeeType {
            get {
                return getResourceString("lblAdmFeeType", resourceCulture);
            }
        }

        public static string lbladminapprovaldt {
            get {
                return getResourceString("lbladminapprovaldt", resourceCulture);
            }
        }

        public static string lblAdminFee {
            get {
                return getResourceString("lblAdminFee", resourceCulture);
            }
        }

        public static string lblAdminFees {
            get {
                return getResourceString("lblAdminFees", resourceCulture);
            }
        }

        public static string lblAdminFeeTitle {
            get {
                return getResourceString("lblAdminFeeTitle", resourceCulture);
            }
        }

        public static string lblAdminFeeType {
            get {
                return getResourceString("lblAdminFeeType", resourceCulture);
            }
        }

        public static string lblAdministrationFeeRevenue {
            get {
                return getResourceString("lblAdministrationFeeRevenue", resourceCulture);
            }
        }

        public static string lblAdministrationFees {
            get {
                return getResourceString("lblAdministrationFees", resourceCulture);
            }
        }

        public static string lblAdministrativeFee {
            get {
                return getResourceString("lblAdministrativeFee", resourceCulture);
            }
        }

        public static string lblAdminOver {
            get {
                return getResourceString("lblAdminOver", resourceCulture);
            }
        }

        public static string lblAdminReports {
            get {
                return getResourceString("lblAdminReports", resourceCulture);
            }
        }

        public static string lblAdobe {
            get {
                return getResourceString("lblAdobe", resourceCulture);
            }
        }

        public static string lblAdobeBlock {
            get {
                return getResourceString("lblAdobeBlock", resourceCulture);
            }
        }

        public static string lblAdvalorem {
            get {
                return getResourceString("lblAdvalorem", resourceCulture);
            }
        }

        public static string lblAdvance {
            get {
                return getResourceString("lblAdvance", resourceCulture);
            }
        }

        public static string lblAFT {
            get {
                return getResourceString("lblAFT", resourceCulture);
            }
        }

        public static string lblAgencyRoads {
            get {
                return getResourceString("lblAgencyRoads", resourceCulture);
            }
        }

        public static string lblAgingReport {
            get {
                return getResourceString("lblAgingReport", resourceCulture);
            }
        }

        public static string lblAgree {
            get {
                return getResourceString("lblAgree", resourceCulture);
            }
        }

        public static string lblAgreementMaintainRecord {
            get {
                return getResourceString("lblAgreementMaintainRecord", resourceCulture);
            }
        }

        public static string lblAgreePayF {
            get {
                return getResourceString("lblAgreePayF", resourceCulture);
            }
        }

        public static string lblAGVWR {
            get {
                return getResourceString("lblAGVWR", resourceCulture);
            }
        }

        public static string lblAGVWRDetails {
            get {
                return getResourceString("lblAGVWRDetails", resourceCulture);
            }
        }

        public static string lblAlert {
            get {
                return getResourceString("lblAlert", resourceCulture);
            }
        }

        public static string lblAlertAccStatus {
            get {
                return getResourceString("lblAlertAccStatus", resourceCulture);
            }
        }

        public static string lblAlertAnnoucement {
            get {
                return getResourceString("lblAlertAnnoucement", resourceCulture);
            }
        }

        public static string lblAlertCredDownload {
            get {
                return getResourceString("lblAlertCredDownload", resourceCulture);
            }
        }

        public static string lblAlertFleetStatus {
            get {
                return getResourceString("lblAlertFleetStatus", resourceCulture);
            }
        }

        public static string lblAlertNotification {
            get {
                return getResourceString("lblAlertNotification", resourceCulture);
            }
        }

        public static string lblAlertPayReminder {
            get {
                return getResourceString("lblAlertPayReminder", resourceCulture);
            }
        }

        public static string lblAlertPermitAccStatus {
            get {
                return getResourceString("lblAlertPermitAccStatus", resourceCulture);
            }
        }

        public static string lblAlertPermitStatus {
            get {
                return getResourceString("lblAlertPermitStatus", resourceCulture);
            }
        }

        public static string lblAlertPermitTrans {
            get {
                return getResourceString("lblAlertPermitTrans", resourceCulture);
            }
        }

        public static string lblAlertRestNotification {
            get {
                return getResourceString("lblAlertRestNotification", resourceCulture);
            }
        }

        public static string lblAlertRWCNotice {
            get {
                return getResourceString("lblAlertRWCNotice", resourceCulture);
            }
        }

        public static string lblAlerts {
            get {
                return getResourceString("lblAlerts", resourceCulture);
            }
        }

        public static string lblAlertSuppStatus {
            get {
                return getResourceString("lblAlertSuppStatus", resourceCulture);
            }
        }

        public static string lblAlertSuspension {
            get {
                return getResourceString("lblAlertSuspension", resourceCulture);
            }
        }

        public static string lblAlertType {
            get {
                return getResourceString("lblAlertType", resourceCulture);
            }
        }

        public static string lblAlertVehStatus {
            get {
                return getResourceString("lblAlertVehStatus", resourceCulture);
            }
        }

        public static string lblAll {
            get {
                return getResourceString("lblAll", resourceCulture);
            }
        }

        public static string lblAllCarriers {
            get {
                return getResourceString("lblAllCarriers", resourceCulture);
            }
        }

        public static string lblAllCounterWeightsMustbeRemovedFromTheCarrier {
            get {
                return getResourceString("lblAllCounterWeightsMustbeRemovedFromTheCarrier", resourceCulture);
            }
        }

        public static string lblAllInstallments {
            get {
                return getResourceString("lblAllInstallments", resourceCulture);
            }
        }

        public static string lblAllocatedFleetF {
            get {
                return getResourceString("lblAllocatedFleetF", resourceCulture);
            }
        }

        public static string lblAllow {
            get {
                return getResourceString("lblAllow", resourceCulture);
            }
        }

        public static string lblAllowableGroupWeigth {
            get {
                return getResourceString("lblAllowableGroupWeigth", resourceCulture);
            }
        }

        public static string lblAllowableGVW {
            get {
                return getResourceString("lblAllowableGVW", resourceCulture);
            }
        }

        public static string lblAllowAmendment {
            get {
                return getResourceString("lblAllowAmendment", resourceCulture);
            }
        }

        public static string lblAllowBridgeWts {
            get {
                return getResourceString("lblAllowBridgeWts", resourceCulture);
            }
        }

        public static string lblAllowCancellation {
            get {
                return getResourceString("lblAllowCancellation", resourceCulture);
            }
        }

        public static string lblAllowFleetPermit {
            get {
                return getResourceString("lblAllowFleetPermit", resourceCulture);
            }
        }

        public static string lblAllowHeightEdit {
            get {
                return getResourceString("lblAllowHeightEdit", resourceCulture);
            }
        }

        public static string lblAllowHold {
            get {
                return getResourceString("lblAllowHold", resourceCulture);
            }
        }

        public static string lblAllowIdenticaPermit {
            get {
                return getResourceString("lblAllowIdenticaPermit", resourceCulture);
            }
        }

        public static string lblAllowLengthEdit {
            get {
                return getResourceString("lblAllowLengthEdit", resourceCulture);
            }
        }

        public static string lblAllowNegativeEsc {
            get {
                return getResourceString("lblAllowNegativeEsc", resourceCulture);
            }
        }

        public static string lblAllowPvmntWts {
            get {
                return getResourceString("lblAllowPvmntWts", resourceCulture);
            }
        }

        public static string lblAllowRenewal {
            get {
                return getResourceString("lblAllowRenewal", resourceCulture);
            }
        }

        public static string lblAllowReplace {
            get {
                return getResourceString("lblAllowReplace", resourceCulture);
            }
        }

        public static string lblAllowVehEvlConfNo {
            get {
                return getResourceString("lblAllowVehEvlConfNo", resourceCulture);
            }
        }

        public static string lblAllowWidthEdit {
            get {
                return getResourceString("lblAllowWidthEdit", resourceCulture);
            }
        }

        public static string lblAllowWithOtherLoad {
            get {
                return getResourceString("lblAllowWithOtherLoad", resourceCulture);
            }
        }

        public static string lblAllRecord {
            get {
                return getResourceString("lblAllRecord", resourceCulture);
            }
        }

        public static string lblAllTrailersPlateF {
            get {
                return getResourceString("lblAllTrailersPlateF", resourceCulture);
            }
        }

        public static string lblAllTransaction {
            get {
                return getResourceString("lblAllTransaction", resourceCulture);
            }
        }

        public static string lblalluser {
            get {
                return getResourceString("lblalluser", resourceCulture);
            }
        }

        public static string lblAlternatePhoneNo {
            get {
                return getResourceString("lblAlternatePhoneNo", resourceCulture);
            }
        }

        public static string lblAlternativeNm {
            get {
                return getResourceString("lblAlternativeNm", resourceCulture);
            }
        }

        public static string lblAmdStatus {
            get {
                return getResourceString("lblAmdStatus", resourceCulture);
            }
        }

        public static string lblAmend {
            get {
                return getResourceString("lblAmend", resourceCulture);
            }
        }

        public static string lblAmendedReturn {
            get {
                return getResourceString("lblAmendedReturn", resourceCulture);
            }
        }

        public static string lblAmendedVehicles {
            get {
                return getResourceString("lblAmendedVehicles", resourceCulture);
            }
        }

        public static string lblAmendExternal {
            get {
                return getResourceString("lblAmendExternal", resourceCulture);
            }
        }

        public static string lblAmendment {
            get {
                return getResourceString("lblAmendment", resourceCulture);
            }
        }

        public static string lblAmendmentListing {
            get {
                return getResourceString("lblAmendmentListing", resourceCulture);
            }
        }

        public static string lblAmendmentNo {
            get {
                return getResourceString("lblAmendmentNo", resourceCulture);
            }
        }

        public static string lblAmendNo {
            get {
                return getResourceString("lblAmendNo", resourceCulture);
            }
        }

        public static string lblAmendNoShort {
            get {
                return getResourceString("lblAmendNoShort", resourceCulture);
            }
        }

        public static string lblAmendVehFee {
            get {
                return getResourceString("lblAmendVehFee", resourceCulture);
            }
        }
    }
}
