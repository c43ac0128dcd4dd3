namespace Utility.Standard.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class AppResources {
        
        /// <summary>
        ///   Looks up a localized string similar to Points.
        /// </summary>
        public static string lblPoints {
            get {
                return getResourceString("lblPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Points added.
        /// </summary>
        public static string lblPointsAdded {
            get {
                return getResourceString("lblPointsAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point effective date.
        /// </summary>
        public static string lblPointsEffDt {
            get {
                return getResourceString("lblPointsEffDt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Points expiration date.
        /// </summary>
        public static string lblPointsExpDt {
            get {
                return getResourceString("lblPointsExpDt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point Summary.
        /// </summary>
        public static string lblPointSummary {
            get {
                return getResourceString("lblPointSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Police Report.
        /// </summary>
        public static string lblPoliceReport {
            get {
                return getResourceString("lblPoliceReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Police report or other evidence that these plates were seized/stolen (If recovered, they should be returned):.
        /// </summary>
        public static string lblPoliceRepotSeizedPlates {
            get {
                return getResourceString("lblPoliceRepotSeizedPlates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Policy Number.
        /// </summary>
        public static string lblPolicyNo {
            get {
                return getResourceString("lblPolicyNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Policy Number.
        /// </summary>
        public static string lblPolicyNumber {
            get {
                return getResourceString("lblPolicyNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polygon restrictions.
        /// </summary>
        public static string lblPolygonRestrictions {
            get {
                return getResourceString("lblPolygonRestrictions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pop-up blocked!.
        /// </summary>
        public static string lblPopUpBlock {
            get {
                return getResourceString("lblPopUpBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pop-up blocker is disabled in your browser..
        /// </summary>
        public static string lblPopUpBlocker {
            get {
                return getResourceString("lblPopUpBlocker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enable pop-up blocker to view the receipt summary..
        /// </summary>
        public static string lblPopUpBlockerEnabled {
            get {
                return getResourceString("lblPopUpBlockerEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port Location Details.
        /// </summary>
        public static string lblPortlocationdetails {
            get {
                return getResourceString("lblPortlocationdetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Postal Code.
        /// </summary>
        public static string lblPostalZipCode {
            get {
                return getResourceString("lblPostalZipCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Posted Speed source used.
        /// </summary>
        public static string lblPostedSpeed {
            get {
                return getResourceString("lblPostedSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Postmark Date.
        /// </summary>
        public static string lblPostmarkDate {
            get {
                return getResourceString("lblPostmarkDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Post Payment.
        /// </summary>
        public static string lblPostPayment {
            get {
                return getResourceString("lblPostPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Post Payment Search.
        /// </summary>
        public static string lblPostPaymentSearch {
            get {
                return getResourceString("lblPostPaymentSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Post Payment Verification.
        /// </summary>
        public static string lblPostPaymentVer {
            get {
                return getResourceString("lblPostPaymentVer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Potential for Audit.
        /// </summary>
        public static string lblPotentialforAudit {
            get {
                return getResourceString("lblPotentialforAudit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power of attorney effecive date.
        /// </summary>
        public static string lblPowerOfAttEffDate {
            get {
                return getResourceString("lblPowerOfAttEffDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power of attorney expiration date.
        /// </summary>
        public static string lblPowerOfAttExpDate {
            get {
                return getResourceString("lblPowerOfAttExpDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power of attoney.
        /// </summary>
        public static string lblPowerofAttoney {
            get {
                return getResourceString("lblPowerofAttoney", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power of Attoney.
        /// </summary>
        public static string lblPowerOfAttony {
            get {
                return getResourceString("lblPowerOfAttony", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 
        ///Power Unit
        ///.
        /// </summary>
        public static string lblPowerUnitFee {
            get {
                return getResourceString("lblPowerUnitFee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pre-defined route.
        /// </summary>
        public static string lblPreDefinedRoute {
            get {
                return getResourceString("lblPreDefinedRoute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A &#039;Pre-defined Route&#039; has been selected. If you change the start or end, that will impact the &#039;Pre-defined Route&#039; which is currently selected..
        /// </summary>
        public static string lblPredefinedRouteHasBeenSelected {
            get {
                return getResourceString("lblPredefinedRouteHasBeenSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preferred location.
        /// </summary>
        public static string lblPreferredLoc {
            get {
                return getResourceString("lblPreferredLoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prefix.
        /// </summary>
        public static string lblPrefix {
            get {
                return getResourceString("lblPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pre office location.
        /// </summary>
        public static string lblPreOfficeLoc {
            get {
                return getResourceString("lblPreOfficeLoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pre-Paid.
        /// </summary>
        public static string lblPrePaid {
            get {
                return getResourceString("lblPrePaid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepaid Accounts.
        /// </summary>
        public static string lblPrepaidAccounts {
            get {
                return getResourceString("lblPrepaidAccounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepaid Amount(CAD).
        /// </summary>
        public static string lblPrepaidAmountCad {
            get {
                return getResourceString("lblPrepaidAmountCad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepaid Amount(USD).
        /// </summary>
        public static string lblPrepaidAmountUsd {
            get {
                return getResourceString("lblPrepaidAmountUsd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepaid Balance.
        /// </summary>
        public static string lblPrepaidBalance {
            get {
                return getResourceString("lblPrepaidBalance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepaid IRP.
        /// </summary>
        public static string lblPrePaidIrp {
            get {
                return getResourceString("lblPrePaidIrp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IRP Prepaid(CAD).
        /// </summary>
        public static string lblPrePaidIrpUs {
            get {
                return getResourceString("lblPrePaidIrpUs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepaid Original Oper.
        /// </summary>
        public static string lblPrePaidOO {
            get {
                return getResourceString("lblPrePaidOO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepaid Original Operations(CAD).
        /// </summary>
        public static string lblPrePaidOOUs {
            get {
                return getResourceString("lblPrePaidOOUs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepaid Report Stored.
        /// </summary>
        public static string lblPrepaidStoredReport {
            get {
                return getResourceString("lblPrepaidStoredReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A total balance of &lt;%AMT%&gt; &lt;%CUR%&gt; is available in Prepaid IRP account..
        /// </summary>
        public static string lblPrepaidThreshold {
            get {
                return getResourceString("lblPrepaidThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepay Amount.
        /// </summary>
        public static string lblPrePayAmt {
            get {
                return getResourceString("lblPrePayAmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepayment.
        /// </summary>
        public static string lblPrepayment {
            get {
                return getResourceString("lblPrepayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepayment Verification.
        /// </summary>
        public static string lblPrepaymentVer {
            get {
                return getResourceString("lblPrepaymentVer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PrePayment Amt: .
        /// </summary>
        public static string lblprepeaymentamt {
            get {
                return getResourceString("lblprepeaymentamt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prerequisites.
        /// </summary>
        public static string lblprerequi {
            get {
                return getResourceString("lblprerequi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prerequisites.
        /// </summary>
        public static string lblPreRequisites {
            get {
                return getResourceString("lblPreRequisites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepaid Return Tax.
        /// </summary>
        public static string lblPreReturnTax {
            get {
                return getResourceString("lblPreReturnTax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepaid to Refund.
        /// </summary>
        public static string lblPreStoreToRefund {
            get {
                return getResourceString("lblPreStoreToRefund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev.
        /// </summary>
        public static string lblPrev {
            get {
                return getResourceString("lblPrev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev. Audit Due.
        /// </summary>
        public static string lblPrevAudDue {
            get {
                return getResourceString("lblPrevAudDue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Audit Due.
        /// </summary>
        public static string lblPrevAudlabel {
            get {
                return getResourceString("lblPrevAudlabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev. Interest/Penalty.
        /// </summary>
        public static string lblPrevIntPen {
            get {
                return getResourceString("lblPrevIntPen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev Interest/Penalty.
        /// </summary>
        public static string lblPrevIntPnlt {
            get {
                return getResourceString("lblPrevIntPnlt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev. Inv. Date.
        /// </summary>
        public static string lblPrevInvDate {
            get {
                return getResourceString("lblPrevInvDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev. Invoice Date.
        /// </summary>
        public static string lblPrevInvoiceDate {
            get {
                return getResourceString("lblPrevInvoiceDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev. Invoice #.
        /// </summary>
        public static string lblPrevInvoiceNo {
            get {
                return getResourceString("lblPrevInvoiceNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous AmountCAD.
        /// </summary>
        public static string lblPreviousAmountCAD {
            get {
                return getResourceString("lblPreviousAmountCAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Balance.
        /// </summary>
        public static string lblPreviousBalance {
            get {
                return getResourceString("lblPreviousBalance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous payments made credit.
        /// </summary>
        public static string lblPreviousPaymentsMadeCredit {
            get {
                return getResourceString("lblPreviousPaymentsMadeCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Permit.
        /// </summary>
        public static string lblPreviousPermit {
            get {
                return getResourceString("lblPreviousPermit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Return.
        /// </summary>
        public static string lblPreviousReturn {
            get {
                return getResourceString("lblPreviousReturn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Vehicles VIN (s).
        /// </summary>
        public static string lblPreviousVehiclesVin {
            get {
                return getResourceString("lblPreviousVehiclesVin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Jurisdiction License Details.
        /// </summary>
        public static string lblPrevJurLicDtls {
            get {
                return getResourceString("lblPrevJurLicDtls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev. Pay Made/Refund.
        /// </summary>
        public static string lblPrevPayMadeRefund {
            get {
                return getResourceString("lblPrevPayMadeRefund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev Payment Nbr.
        /// </summary>
        public static string lblPrevPmtNbr {
            get {
                return getResourceString("lblPrevPmtNbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev. Return Interest/Penalty.
        /// </summary>
        public static string lblPrevReturnInterestPenalty {
            get {
                return getResourceString("lblPrevReturnInterestPenalty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proof of Ownership.
        /// </summary>
        public static string lblPrfOwnrshp {
            get {
                return getResourceString("lblPrfOwnrshp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        public static string lblPrimary {
            get {
                return getResourceString("lblPrimary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary Assigned User.
        /// </summary>
        public static string lblPrimaryAssignedUser {
            get {
                return getResourceString("lblPrimaryAssignedUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary User Email.
        /// </summary>
        public static string lblPrimaryAssignUserEmail {
            get {
                return getResourceString("lblPrimaryAssignUserEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary User Name.
        /// </summary>
        public static string lblPrimaryAssignUserName {
            get {
                return getResourceString("lblPrimaryAssignUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary Contact Email.
        /// </summary>
        public static string lblPrimaryContactEmail {
            get {
                return getResourceString("lblPrimaryContactEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary Contact Name.
        /// </summary>
        public static string lblPrimaryContactName {
            get {
                return getResourceString("lblPrimaryContactName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary document.
        /// </summary>
        public static string lblPrimaryDoc {
            get {
                return getResourceString("lblPrimaryDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary Phone No.
        /// </summary>
        public static string lblPrimaryPhoneNo {
            get {
                return getResourceString("lblPrimaryPhoneNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary Queue Details.
        /// </summary>
        public static string lblPrimaryQueueDetails {
            get {
                return getResourceString("lblPrimaryQueueDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary Workgroup.
        /// </summary>
        public static string lblPrimaryWorkgroup {
            get {
                return getResourceString("lblPrimaryWorkgroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer.
        /// </summary>
        public static string lblPrinter {
            get {
                return getResourceString("lblPrinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer Destination.
        /// </summary>
        public static string lblPrinterDestination {
            get {
                return getResourceString("lblPrinterDestination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printer Name.
        /// </summary>
        public static string lblPrinterName {
            get {
                return getResourceString("lblPrinterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print on secure paper.
        /// </summary>
        public static string lblPrintOnSecurePaper {
            get {
                return getResourceString("lblPrintOnSecurePaper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print on secure paper for amend.
        /// </summary>
        public static string lblPrintOnSecurePaperForAmend {
            get {
                return getResourceString("lblPrintOnSecurePaperForAmend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print Side.
        /// </summary>
        public static string lblPrintSide {
            get {
                return getResourceString("lblPrintSide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print Title.
        /// </summary>
        public static string lblPrintTitle {
            get {
                return getResourceString("lblPrintTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        public static string lblPriority {
            get {
                return getResourceString("lblPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PRISM.
        /// </summary>
        public static string lblprism {
            get {
                return getResourceString("lblprism", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PRISM Carrier File.
        /// </summary>
        public static string lblPrismCarrierFile {
            get {
                return getResourceString("lblPrismCarrierFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PRISM Implementation.
        /// </summary>
        public static string lblprismimpl {
            get {
                return getResourceString("lblprismimpl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PRISM Out of Service.
        /// </summary>
        public static string lblPrismOutOfService {
            get {
                return getResourceString("lblPrismOutOfService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PRISM Suspension.
        /// </summary>
        public static string lblPrismSuspension {
            get {
                return getResourceString("lblPrismSuspension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prism Suspension type.
        /// </summary>
        public static string lblPrismSuspensionType {
            get {
                return getResourceString("lblPrismSuspensionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Have questions about Prism?.
        /// </summary>
        public static string lblPrismTechSupportEmailSubjectLine {
            get {
                return getResourceString("lblPrismTechSupportEmailSubjectLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prism Vehicle File.
        /// </summary>
        public static string lblPrismVehicleFile {
            get {
                return getResourceString("lblPrismVehicleFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prism_F.
        /// </summary>
        public static string lblPrism_F {
            get {
                return getResourceString("lblPrism_F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prison Term.
        /// </summary>
        public static string lblPrisonTerm {
            get {
                return getResourceString("lblPrisonTerm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prison Unit.
        /// </summary>
        public static string lblPrisonUnit {
            get {
                return getResourceString("lblPrisonUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy Policy.
        /// </summary>
        public static string lblPrivacyPolicy {
            get {
                return getResourceString("lblPrivacyPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy Consent.
        /// </summary>
        public static string lblDisclaimerHeader {
            get {
                return getResourceString("lblDisclaimerHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Private.
        /// </summary>
        public static string lblPrivate {
            get {
                return getResourceString("lblPrivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privilege Tax.
        /// </summary>
        public static string lblPrivilegeTax {
            get {
                return getResourceString("lblPrivilegeTax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surety Bond or Collateral.
        /// </summary>
        public static string lblPrmtBond {
            get {
                return getResourceString("lblPrmtBond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Process.
        /// </summary>
        public static string lblProcess {
            get {
                return getResourceString("lblProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Process Audit.
        /// </summary>
        public static string lblprocessaudit {
            get {
                return getResourceString("lblprocessaudit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Process Audit Fleet Distance.
        /// </summary>
        public static string lblProcessAuditFleetDistance {
            get {
                return getResourceString("lblProcessAuditFleetDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Process date.
        /// </summary>
        public static string lblProcessDate {
            get {
                return getResourceString("lblProcessDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Process flow.
        /// </summary>
        public static string lblProcessFlow {
            get {
                return getResourceString("lblProcessFlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing Mode.
        /// </summary>
        public static string lblProcessMode {
            get {
                return getResourceString("lblProcessMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product Control No.
        /// </summary>
        public static string lblProdCntlNo {
            get {
                return getResourceString("lblProdCntlNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Production Permit Report.
        /// </summary>
        public static string lblProductionPermitReport {
            get {
                return getResourceString("lblProductionPermitReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Progress image text.
        /// </summary>
        public static string lblProgressImageTxt {
            get {
                return getResourceString("lblProgressImageTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project Choice Fee.
        /// </summary>
        public static string lblProjectChoiceFee {
            get {
                return getResourceString("lblProjectChoiceFee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proof Of ID Date.
        /// </summary>
        public static string lblProofIdDt {
            get {
                return getResourceString("lblProofIdDt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proof of errors and corrections.
        /// </summary>
        public static string lblProofOfErrorCorr {
            get {
                return getResourceString("lblProofOfErrorCorr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proof of ID required.
        /// </summary>
        public static string lblProofOfIdReq {
            get {
                return getResourceString("lblProofOfIdReq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proof of Insurance.
        /// </summary>
        public static string lblproofofIns {
            get {
                return getResourceString("lblproofofIns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proof of residency.
        /// </summary>
        public static string lblProofOfResidency {
            get {
                return getResourceString("lblProofOfResidency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proof of Sale.
        /// </summary>
        public static string lblProofOfsale {
            get {
                return getResourceString("lblProofOfsale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proof of Secretary of State articles of incorporation or all amendments filed with the state of incorporation.
        /// </summary>
        public static string lblProofOfSecretary {
            get {
                return getResourceString("lblProofOfSecretary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proof Total.
        /// </summary>
        public static string lblProofTotalleddoc {
            get {
                return getResourceString("lblProofTotalleddoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proof Of UCR.
        /// </summary>
        public static string lblproofUCR {
            get {
                return getResourceString("lblproofUCR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property Tax.
        /// </summary>
        public static string lblPropertyTax {
            get {
                return getResourceString("lblPropertyTax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property Tax Owners Name.
        /// </summary>
        public static string lblPropertyTaxOwnerName {
            get {
                return getResourceString("lblPropertyTaxOwnerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property Tax Owners TIN.
        /// </summary>
        public static string lblPropertyTaxOwnerTin {
            get {
                return getResourceString("lblPropertyTaxOwnerTin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Provide Tear/Void Sheet.
        /// </summary>
        public static string lblProvideTear {
            get {
                return getResourceString("lblProvideTear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Province/State.
        /// </summary>
        public static string lblProvince {
            get {
                return getResourceString("lblProvince", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PR Registration.
        /// </summary>
        public static string lblPrRegistration {
            get {
                return getResourceString("lblPrRegistration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prv. Int/Pen.
        /// </summary>
        public static string lblPrvIntPen {
            get {
                return getResourceString("lblPrvIntPen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous Int/Pen.
        /// </summary>
        public static string lblPrvIntPen1 {
            get {
                return getResourceString("lblPrvIntPen1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prv. Paid Amt.
        /// </summary>
        public static string lblPrvPaidAmt {
            get {
                return getResourceString("lblPrvPaidAmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prv. Pay Made.
        /// </summary>
        public static string lblPrvPayMade {
            get {
                return getResourceString("lblPrvPayMade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prv. Return Int.
        /// </summary>
        public static string lblPrvReturnInt {
            get {
                return getResourceString("lblPrvReturnInt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prev. Tax Paid Gallons.
        /// </summary>
        public static string lblPrvTaxPaidGallons {
            get {
                return getResourceString("lblPrvTaxPaidGallons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prv. Total Miles.
        /// </summary>
        public static string lblPrvTotalMiles {
            get {
                return getResourceString("lblPrvTotalMiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prv. Tot. Taxable Miles.
        /// </summary>
        public static string lblPrvTotalTaxableMiles {
            get {
                return getResourceString("lblPrvTotalTaxableMiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PSC Form 4.
        /// </summary>
        public static string lblPSCForm4 {
            get {
                return getResourceString("lblPSCForm4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Annual Registration Fee.
        /// </summary>
        public static string lblPsrANFee1 {
            get {
                return getResourceString("lblPsrANFee1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optional Hazmat Diamond.
        /// </summary>
        public static string lblPsrANFee10 {
            get {
                return getResourceString("lblPsrANFee10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add. Pages.
        /// </summary>
        public static string lblPsrANFee11 {
            get {
                return getResourceString("lblPsrANFee11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optional Processing.
        /// </summary>
        public static string lblPsrANFee2 {
            get {
                return getResourceString("lblPsrANFee2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Job Exp. Surcharge.
        /// </summary>
        public static string lblPsrANFee3 {
            get {
                return getResourceString("lblPsrANFee3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drool Drop Fee.
        /// </summary>
        public static string lblPsrANFee4 {
            get {
                return getResourceString("lblPsrANFee4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Over size Fee.
        /// </summary>
        public static string lblPsrANFee5 {
            get {
                return getResourceString("lblPsrANFee5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EN Inspection Fee.
        /// </summary>
        public static string lblPsrANFee6 {
            get {
                return getResourceString("lblPsrANFee6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Route Survey Surcharge.
        /// </summary>
        public static string lblPsrANFee7 {
            get {
                return getResourceString("lblPsrANFee7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Railroad Surcharge.
        /// </summary>
        public static string lblPsrANFee8 {
            get {
                return getResourceString("lblPsrANFee8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OverWidth/OverHeight Surcharge.
        /// </summary>
        public static string lblPsrANFee9 {
            get {
                return getResourceString("lblPsrANFee9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flat Tax.
        /// </summary>
        public static string lblPsrSTFee1 {
            get {
                return getResourceString("lblPsrSTFee1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trip Tax.
        /// </summary>
        public static string lblPsrSTFee2 {
            get {
                return getResourceString("lblPsrSTFee2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Class F Tax.
        /// </summary>
        public static string lblPsrSTFee3 {
            get {
                return getResourceString("lblPsrSTFee3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bucket Truck Over 61&apos;.
        /// </summary>
        public static string lblPsrSTFee4 {
            get {
                return getResourceString("lblPsrSTFee4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snow Plow Blade.
        /// </summary>
        public static string lblPsrSTFee5 {
            get {
                return getResourceString("lblPsrSTFee5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 70 Ft. Utility Trailer Tax.
        /// </summary>
        public static string lblPsrSTFee6 {
            get {
                return getResourceString("lblPsrSTFee6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hauling Meters.
        /// </summary>
        public static string lblPsrSTFee7 {
            get {
                return getResourceString("lblPsrSTFee7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Train Tax.
        /// </summary>
        public static string lblPsrSTFee8 {
            get {
                return getResourceString("lblPsrSTFee8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Public Comment.
        /// </summary>
        public static string lblPublicComment {
            get {
                return getResourceString("lblPublicComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Public comment.
        /// </summary>
        public static string lblPublicNotes {
            get {
                return getResourceString("lblPublicNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Publish.
        /// </summary>
        public static string lblPublish {
            get {
                return getResourceString("lblPublish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Publish Date.
        /// </summary>
        public static string lblPublishDt {
            get {
                return getResourceString("lblPublishDt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Published.
        /// </summary>
        public static string lblPublished {
            get {
                return getResourceString("lblPublished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purchase/Brought into KS date.
        /// </summary>
        public static string lblPurchaseBroughtIntoKsDate {
            get {
                return getResourceString("lblPurchaseBroughtIntoKsDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purchase Date.
        /// </summary>
        public static string lblPurchaseDate {
            get {
                return getResourceString("lblPurchaseDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purchase date within supplemental effective date (mm/yy).
        /// </summary>
        public static string lblPurchaseDateWithinSupEffMMYY {
            get {
                return getResourceString("lblPurchaseDateWithinSupEffMMYY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purchase Location.
        /// </summary>
        public static string lblPurchaseLoc {
            get {
                return getResourceString("lblPurchaseLoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purchase Price.
        /// </summary>
        public static string lblPurchasePrice {
            get {
                return getResourceString("lblPurchasePrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Push &amp; Close.
        /// </summary>
        public static string lblPushClose {
            get {
                return getResourceString("lblPushClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Push &amp; Close.
        /// </summary>
        public static string lblPushCloseCashDrSearch {
            get {
                return getResourceString("lblPushCloseCashDrSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pvmnt Factor.
        /// </summary>
        public static string lblPvmntFactor {
            get {
                return getResourceString("lblPvmntFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pavement Consideration calculation for each group.
        /// </summary>
        public static string lblPvmtConsForEachGrp {
            get {
                return getResourceString("lblPvmtConsForEachGrp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pavement Consideration calculation for each unit.
        /// </summary>
        public static string lblPvmtConsideration {
            get {
                return getResourceString("lblPvmtConsideration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attorney Phone No.
        /// </summary>
        public static string lblPwrAttorneyPhoneNo {
            get {
                return getResourceString("lblPwrAttorneyPhoneNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power of Attorney.
        /// </summary>
        public static string lblPwrOfAttorney {
            get {
                return getResourceString("lblPwrOfAttorney", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power of Attorney:.
        /// </summary>
        public static string lblPwrOfAttorneyColon {
            get {
                return getResourceString("lblPwrOfAttorneyColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attorney ID.
        /// </summary>
        public static string lblPwrOfAttorneyId {
            get {
                return getResourceString("lblPwrOfAttorneyId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Class 1.
        /// </summary>
        public static string lblQ32JClass1 {
            get {
                return getResourceString("lblQ32JClass1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Class 2.
        /// </summary>
        public static string lblQ32JClass2 {
            get {
                return getResourceString("lblQ32JClass2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Class 3.
        /// </summary>
        public static string lblQ32JClass3 {
            get {
                return getResourceString("lblQ32JClass3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quad-axle Unit.
        /// </summary>
        public static string lblQuadAxleUnit {
            get {
                return getResourceString("lblQuadAxleUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quantity.
        /// </summary>
        public static string lblQuantity {
            get {
                return getResourceString("lblQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quarter.
        /// </summary>
        public static string lblQuarter {
            get {
                return getResourceString("lblQuarter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quartely Payment.
        /// </summary>
        public static string lblQuarterlyPay {
            get {
                return getResourceString("lblQuarterlyPay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quarterly Penalty.
        /// </summary>
        public static string lblQuarterlyPenalty {
            get {
                return getResourceString("lblQuarterlyPenalty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quarterly Report.
        /// </summary>
        public static string lblQuarterlyReport {
            get {
                return getResourceString("lblQuarterlyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quarterly Tax Return.
        /// </summary>
        public static string lblQuarterlyTaxReturn {
            get {
                return getResourceString("lblQuarterlyTaxReturn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quarterly Tax Return Report.
        /// </summary>
        public static string lblQuarterlyTaxReturnReport {
            get {
                return getResourceString("lblQuarterlyTaxReturnReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quarter Payment.
        /// </summary>
        public static string lblQuarterPayment {
            get {
                return getResourceString("lblQuarterPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue Hold Days.
        /// </summary>
        public static string lblQueHoldDays {
            get {
                return getResourceString("lblQueHoldDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Questionaire Result.
        /// </summary>
        public static string lblQuesRslt {
            get {
                return getResourceString("lblQuesRslt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue Approve.
        /// </summary>
        public static string LblQueueApprove {
            get {
                return getResourceString("LblQueueApprove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue Assignments.
        /// </summary>
        public static string lblQueueAssignments {
            get {
                return getResourceString("lblQueueAssignments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue Date Time.
        /// </summary>
        public static string lblQueueDateTime {
            get {
                return getResourceString("lblQueueDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue History.
        /// </summary>
        public static string lblQueueHistory {
            get {
                return getResourceString("lblQueueHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue Name.
        /// </summary>
        public static string lblQueueName {
            get {
                return getResourceString("lblQueueName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue Priority.
        /// </summary>
        public static string lblQueuePriority {
            get {
                return getResourceString("lblQueuePriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue Reasons.
        /// </summary>
        public static string lblQueueReasons {
            get {
                return getResourceString("lblQueueReasons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue Status.
        /// </summary>
        public static string lblQueueStatus {
            get {
                return getResourceString("lblQueueStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queue Type.
        /// </summary>
        public static string lblQueueType {
            get {
                return getResourceString("lblQueueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quick Link.
        /// </summary>
        public static string lblQuickLink {
            get {
                return getResourceString("lblQuickLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quick Links.
        /// </summary>
        public static string lblQuickLinks {
            get {
                return getResourceString("lblQuickLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate.
        /// </summary>
        public static string lblRate {
            get {
                return getResourceString("lblRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate $100.00 Maximum Base Fee.
        /// </summary>
        public static string lblRateC {
            get {
                return getResourceString("lblRateC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate Effective Date.
        /// </summary>
        public static string lblRateEffectiveDate {
            get {
                return getResourceString("lblRateEffectiveDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rate Point.
        /// </summary>
        public static string lblRatePoint {
            get {
                return getResourceString("lblRatePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ratio 5mph..
        /// </summary>
        public static string lblRatio5Mph {
            get {
                return getResourceString("lblRatio5Mph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ratio Centerline.
        /// </summary>
        public static string lblRatioCenterLine {
            get {
                return getResourceString("lblRatioCenterLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ratio No Restriction.
        /// </summary>
        public static string lblRatioNoRestriction {
            get {
                return getResourceString("lblRatioNoRestriction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Records for Eye Exam.
        /// </summary>
        public static string lblRcrdEyeExam {
            get {
                return getResourceString("lblRcrdEyeExam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residency High Peer Restriction.
        /// </summary>
        public static string lblRcrdRtnsn {
            get {
                return getResourceString("lblRcrdRtnsn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residency High W/I Restriction.
        /// </summary>
        public static string lblRDestination {
            get {
                return getResourceString("lblRDestination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Real (if applicable).
        /// </summary>
        public static string lblRealId {
            get {
                return getResourceString("lblRealId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rear Overhang (ft) .
        /// </summary>
        public static string lblRearOverhang {
            get {
                return getResourceString("lblRearOverhang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rear Overhang(Feet).
        /// </summary>
        public static string lblRearOverhangFt {
            get {
                return getResourceString("lblRearOverhangFt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rear Overhang(Inch).
        /// </summary>
        public static string lblRearOverhangIn {
            get {
                return getResourceString("lblRearOverhangIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rear Overhang Measured From.
        /// </summary>
        public static string lblRearOverhangMeasuredfrm {
            get {
                return getResourceString("lblRearOverhangMeasuredfrm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reason.
        /// </summary>
        public static string lblReason {
            get {
                return getResourceString("lblReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reason Code.
        /// </summary>
        public static string lblReasonCode {
            get {
                return getResourceString("lblReasonCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reason for Audit.
        /// </summary>
        public static string lblReasonForAudit {
            get {
                return getResourceString("lblReasonForAudit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reason(s).
        /// </summary>
        public static string lblReasons {
            get {
                return getResourceString("lblReasons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re-calculate.
        /// </summary>
        public static string lblRecalculate {
            get {
                return getResourceString("lblRecalculate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt Date.
        /// </summary>
        public static string lblReceiptDate {
            get {
                return getResourceString("lblReceiptDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recipient Email.
        /// </summary>
        public static string lblRecipientEmai {
            get {
                return getResourceString("lblRecipientEmai", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reconciliation.
        /// </summary>
        public static string lblreconcilation {
            get {
                return getResourceString("lblreconcilation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reconcile.
        /// </summary>
        public static string lblReconcile {
            get {
                return getResourceString("lblReconcile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reconcile Adjustment.
        /// </summary>
        public static string lblReconcileAdjustment {
            get {
                return getResourceString("lblReconcileAdjustment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reconcile Cash Drawer.
        /// </summary>
        public static string lblReconcileCashDrawer {
            get {
                return getResourceString("lblReconcileCashDrawer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reconcile Date.
        /// </summary>
        public static string lblReconcileDate {
            get {
                return getResourceString("lblReconcileDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reconcile Link.
        /// </summary>
        public static string lblReconcileLink {
            get {
                return getResourceString("lblReconcileLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recon. Id.
        /// </summary>
        public static string lblReconId {
            get {
                return getResourceString("lblReconId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record.
        /// </summary>
        public static string lblRecord {
            get {
                return getResourceString("lblRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record Count.
        /// </summary>
        public static string lblRecordCount {
            get {
                return getResourceString("lblRecordCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record Id.
        /// </summary>
        public static string lblRecordId {
            get {
                return getResourceString("lblRecordId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record Not Found.
        /// </summary>
        public static string lblRecordNotFound {
            get {
                return getResourceString("lblRecordNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Records Private.
        /// </summary>
        public static string lblRecordsPrivate {
            get {
                return getResourceString("lblRecordsPrivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Record Status.
        /// </summary>
        public static string lblRecordStatus {
            get {
                return getResourceString("lblRecordStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Red Route.
        /// </summary>
        public static string lblRedRoute {
            get {
                return getResourceString("lblRedRoute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reduced.
        /// </summary>
        public static string lblReduced {
            get {
                return getResourceString("lblReduced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reduced AGVWR.
        /// </summary>
        public static string lblReducedAGVWR {
            get {
                return getResourceString("lblReducedAGVWR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reduced Axle Group Ratio.
        /// </summary>
        public static string lblReducedAxleGroupRatio {
            get {
                return getResourceString("lblReducedAxleGroupRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reduced Load.
        /// </summary>
        public static string lblReducedLoad {
            get {
                return getResourceString("lblReducedLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re-enter Email Address.
        /// </summary>
        public static string lblReEnterEmailAddress {
            get {
                return getResourceString("lblReEnterEmailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ref..
        /// </summary>
        public static string lblRef {
            get {
                return getResourceString("lblRef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to INTERCEPT API Refinements.
        /// </summary>
        public static string lblrefinements {
            get {
                return getResourceString("lblrefinements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ref Nbr.
        /// </summary>
        public static string lblRefNbr {
            get {
                return getResourceString("lblRefNbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refund.
        /// </summary>
        public static string lblRefund {
            get {
                return getResourceString("lblRefund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refund AmountCAD.
        /// </summary>
        public static string lblRefundAmountCad {
            get {
                return getResourceString("lblRefundAmountCad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refund Amount:.
        /// </summary>
        public static string lblRefundAmountColon {
            get {
                return getResourceString("lblRefundAmountColon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refund AmountUSD.
        /// </summary>
        public static string lblRefundAmountUsd {
            get {
                return getResourceString("lblRefundAmountUsd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refund Amt.
        /// </summary>
        public static string lblRefundAmt {
            get {
                return getResourceString("lblRefundAmt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refund Approval.
        /// </summary>
        public static string lblRefundApproval {
            get {
                return getResourceString("lblRefundApproval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refund Details.
        /// </summary>
        public static string lblRefundDetails {
            get {
                return getResourceString("lblRefundDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refund Eff Date.
        /// </summary>
        public static string lblRefundEffDt {
            get {
                return getResourceString("lblRefundEffDt", resourceCulture);
            }
        }
    }
}
