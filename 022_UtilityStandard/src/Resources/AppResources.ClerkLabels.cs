namespace Utility.Standard.Resources {
    public partial class AppResources {
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblAddSupptoRenewalYear {
            get {
                // The key literal must match the entry name in the resource file exactly,
                // including case. Renaming this property does not rename the key, so callers keep
                // working only while the literal is left unchanged.
                return getResourceString("lblAddSupptoRenewalYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPrivateRental {
            get {
                // Each read looks up the text again for resourceCulture, so the value follows
                // whatever culture that field holds at the time of the call.
                return getResourceString("lblPrivateRental", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCustomerID {
            get {
                return getResourceString("lblCustomerID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblSecondPlateOverride {
            get {
                return getResourceString("lblSecondPlateOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string btnReviewReconsiderationAdm {
            get {
                return getResourceString("btnReviewReconsiderationAdm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblIFTAPreviousYearDecals {
            get {
                return getResourceString("lblIFTAPreviousYearDecals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblIRPTotalvehicles {
            get {
                return getResourceString("lblIRPTotalvehicles", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblTempDeliveryType {
            get {
                return getResourceString("lblTempDeliveryType", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblviewTemporary {
            get {
                return getResourceString("lblviewTemporary", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblMOScheduleI {
            get {
                return getResourceString("lblMOScheduleI", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblMOScheduleICreditApplied {
            get {
                return getResourceString("lblMOScheduleICreditApplied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblMOScheduleII {
            get {
                return getResourceString("lblMOScheduleII", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblMOScheduleIICreditApplied {
            get {
                return getResourceString("lblMOScheduleIICreditApplied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string ddlWaiveReasion {
            get {
                return getResourceString("ddlWaiveReasion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblLease {
            get {
                return getResourceString("lblLease", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblMVID {
            get {
                return getResourceString("lblMVID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblNSCNu {
            get {
                return getResourceString("lblNSCNu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string hdrClientDetails {
            get {
                return getResourceString("hdrClientDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string hdrClientSearch {
            get {
                return getResourceString("hdrClientSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string hdrBusinessClientDetails {
            get {
                return getResourceString("hdrBusinessClientDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblClientDetVerification {
            get {
                return getResourceString("lblClientDetVerification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCarrierType {
            get {
                return getResourceString("lblCarrierType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUseIftamileage {
            get {
                return getResourceString("lblUseIftamileage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblAuthorizedRepresentation {
            get {
                return getResourceString("lblAuthorizedRepresentation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblInsuranceExpiryDate1 {
            get {
                return getResourceString("lblInsuranceExpiryDate1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblFleetExpiryYear {
            get {
                return getResourceString("lblFleetExpiryYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblNsfUsFlag {
            get {
                return getResourceString("lblNsfUsFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPrePaidAccount {
            get {
                return getResourceString("lblPrePaidAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblServiceProviderAuthorization {
            get {
                return getResourceString("lblServiceProviderAuthorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUserAccount {
            get {
                return getResourceString("lblUserAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string toolTipSuggestion {
            get {
                return getResourceString("toolTipSuggestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblFirstTimeUserInfo1 {
            get {
                return getResourceString("lblFirstTimeUserInfo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lnkSuggestion {
            get {
                return getResourceString("lnkSuggestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPcLooupHelpHdr {
            get {
                return getResourceString("lblPcLooupHelpHdr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPcLookupHelp {
            get {
                return getResourceString("lblPcLookupHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPcLookupHelpDtl {
            get {
                return getResourceString("lblPcLookupHelpDtl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblFeeEstimator {
            get {
                return getResourceString("lblFeeEstimator", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblEnglish {
            // This entry and lblFrench are separate keys. Each language name is itself read
            // through resourceCulture, so it is shown in the current culture's wording.
            get {
                return getResourceString("lblEnglish", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblFrench {
            get {
                return getResourceString("lblFrench", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPermitNumber {
            get {
                return getResourceString("lblPermitNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblMCOFProvided {
            get {
                return getResourceString("lblMCOFProvided", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string lblLCSBodyType {
            get {
                return getResourceString("lblLCSBodyType", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblColour {
            get {
                return getResourceString("lblColour", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrcartmanagement {
            get {
                return getResourceString("hdrcartmanagement", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCadInvoiceAmount {
            // The CAD and USD amount labels are separate keys, so each currency's wording can be
            // changed on its own. Adding a currency needs a new key and a new property.
            get {
                return getResourceString("lblCadInvoiceAmount", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblTransactiondetails {
            get {
                return getResourceString("lblTransactiondetails", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUsdInvoiceAmount {
            get {
                return getResourceString("lblUsdInvoiceAmount", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrcartview {
            get {
                return getResourceString("hdrcartview", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrReprintFeeNotice {
            get {
                return getResourceString("hdrReprintFeeNotice", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblFeeNoticeType {
            get {
                return getResourceString("lblFeeNoticeType", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string CashDrawerCorrectTotalUSD {
            get {
                return getResourceString("CashDrawerCorrectTotalUSD", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string CashDrawerSystemTotalUSD {
            get {
                return getResourceString("CashDrawerSystemTotalUSD", resourceCulture);
            }
        } 

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblIRPPaymentDetails {
            get {
                return getResourceString("lblIRPPaymentDetails", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblHandlogExpiryCcyy {
            get {
                return getResourceString("lblHandlogExpiryCcyy", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblExpiryMonth {
            get {
                return getResourceString("lblExpiryMonth", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblStoredCredit {
            get {
                return getResourceString("lblStoredCredit", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUsdPrepaidAmount {
            get {
                return getResourceString("lblUsdPrepaidAmount", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCadStoredCredit {
            get {
                return getResourceString("lblCadStoredCredit", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUsdStoredCredit {
            get {
                return getResourceString("lblUsdStoredCredit", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string EmailWithPdf {
            get {
                return getResourceString("EmailWithPdf", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblRPCMaxWgt {
            get {
                return getResourceString("lblRPCMaxWgt", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrUpdateDeleteAdminFees {
            get {
                return getResourceString("hdrUpdateDeleteAdminFees", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrReprintSearch {
            get {
                return getResourceString("hdrReprintSearch", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUSDDepositAmount {
            get {
                return getResourceString("lblUSDDepositAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblBankDepositControl {
            get {
                return getResourceString("lblBankDepositControl", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCadIrpPrepaidEnq {
            get {
                return getResourceString("lblCadIrpPrepaidEnq", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCadIrpPrepaid {
            get {
                return getResourceString("lblCadIrpPrepaid", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUsdIrpPrepaidEnq {
            get {
                return getResourceString("lblUsdIrpPrepaidEnq", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUsdIrpPrepaid {
            get {
                return getResourceString("lblUsdIrpPrepaid", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCadOOPrepaid {
            get {
                return getResourceString("lblCadOOPrepaid", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUsdOOPrepaid {
            get {
                return getResourceString("lblUsdOOPrepaid", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCadIrpStoredCrd {
            get {
                return getResourceString("lblCadIrpStoredCrd", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUSDIrpStoredCrd {
            get {
                return getResourceString("lblUSDIrpStoredCrd", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCadOoStoredCrd {
            get {
                return getResourceString("lblCadOoStoredCrd", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUsdOoStoredCrd {
            get {
                return getResourceString("lblUsdOoStoredCrd", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lbltotalAdminFees {
            get {
                return getResourceString("lbltotalAdminFees", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPrePaidStoredCreditReport {
            get {
                return getResourceString("lblPrePaidStoredCreditReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCreditCardReportPayment {
            get {
                return getResourceString("lblCreditCardReportPayment", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblForm1 {
            get {
                return getResourceString("lblForm1", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblForm2 {
            get {
                return getResourceString("lblForm2", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblForm3 {
            get {
                return getResourceString("lblForm3", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblForm4 {
            get {
                return getResourceString("lblForm4", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUSPaymentType {
            get {
                return getResourceString("lblUSPaymentType", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPrePaidStoredCredit {
            get {
                return getResourceString("lblPrePaidStoredCredit", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPrePaidStoredCreditEnq {
            get {
                return getResourceString("lblPrePaidStoredCreditEnq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrbatchprocesssearch {
            get {
                return getResourceString("hdrbatchprocesssearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrLCSEnquiryPlateDetails {
            get {
                return getResourceString("hdrLCSEnquiryPlateDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrLCSEnquiryVehicleDetails {
            get {
                return getResourceString("hdrLCSEnquiryVehicleDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrPlateEnquiry {
            get {
                return getResourceString("hdrPlateEnquiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblRIN {
            get {
                return getResourceString("lblRIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblVersionNo {
            get {
                return getResourceString("lblVersionNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblStickerExpiryDate {
            get {
                return getResourceString("lblStickerExpiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblRGW {
            get {
                return getResourceString("lblRGW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblEmissionTestDate {
            get {
                return getResourceString("lblEmissionTestDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblOldStickerExpiryDate {
            get {
                return getResourceString("lblOldStickerExpiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrTxtOPOATOOSP {
            get {
                return getResourceString("hdrTxtOPOATOOSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrTxtONVISOOPRV {
            get {
                return getResourceString("hdrTxtONVISOOPRV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrTxtOPCNLLRELS {
            get {
                return getResourceString("hdrTxtOPCNLLRELS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrFundTransfer {
            get {
                return getResourceString("hdrFundTransfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrFundTransferVerification {
            get {
                return getResourceString("hdrFundTransferVerification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrFundTransferRefund {
            get {
                return getResourceString("hdrFundTransferRefund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblRefundStatusOnly {
            get {
                return getResourceString("lblRefundStatusOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblRefundAmtUsd {
            get {
                return getResourceString("lblRefundAmtUsd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblOriginalPlatePortionOwnership1 {
            get {
                return getResourceString("lblOriginalPlatePortionOwnership1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDuplicate {
            get {
                return getResourceString("lblDuplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPendingDuplicates {
            get {
                return getResourceString("lblPendingDuplicates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCAMaxGrossWgt {
            get {
                return getResourceString("lblCAMaxGrossWgt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPlateDetails {
            get {
                return getResourceString("lblPlateDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPowerUnit {
            get {
                return getResourceString("lblPowerUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblIncludeAccWithEmailNot {
            get {
                return getResourceString("lblIncludeAccWithEmailNot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDisclaimerPoint25 {
            get {
                // The disclaimer points are numbered only in their key names. Nothing here fixes
                // the order they are shown in; each one is looked up independently by its literal
                // key.
                return getResourceString("lblDisclaimerPoint25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDisclaimerPoint26 {
            get {
                return getResourceString("lblDisclaimerPoint26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDisclaimerPoint27 {
            get {
                return getResourceString("lblDisclaimerPoint27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDisclaimerPoint28 {
            get {
                return getResourceString("lblDisclaimerPoint28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDisclaimerPoint29 {
            get {
                return getResourceString("lblDisclaimerPoint29", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDisclaimerPoint30 {
            get {
                return getResourceString("lblDisclaimerPoint30", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDisclaimerPoint31 {
            get {
                return getResourceString("lblDisclaimerPoint31", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDisclaimerPoint32 {
            get {
                return getResourceString("lblDisclaimerPoint32", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDisclaimerPoint33 {
            get {
                return getResourceString("lblDisclaimerPoint33", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDisclaimerPoint34 {
            get {
                return getResourceString("lblDisclaimerPoint34", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblIAgree {
            get {
                // lblIAgree and lblIDisagree are separate entries, so the wording of the two
                // choices can differ by culture without either affecting the other.
                return getResourceString("lblIAgree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblIDisagree {
            get {
                return getResourceString("lblIDisagree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrFleetTransferTO {
            get {
                return getResourceString("hdrFleetTransferTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblLCSVehStatus {
            get {
                return getResourceString("lblLCSVehStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblTittlejurisdiction {
            get {
                return getResourceString("lblTittlejurisdiction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string statuslbl {
            get {
                return getResourceString("statuslbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblRevisedCreditErr {
            get {
                return getResourceString("lblRevisedCreditErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblRunCommandLine {
            get {
                return getResourceString("lblRunCommandLine", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblWebSummary {
            get {
                return getResourceString("lblWebSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>   
        public static string hdrCorrespondenceManagement {
            get {
                return getResourceString("hdrCorrespondenceManagement", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblAppTypes {
            get {
                return getResourceString("lblAppTypes", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblIsLatestVersion {
            get {
                return getResourceString("lblIsLatestVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string hdrReportReviewPage {
            get {
                return getResourceString("hdrReportReviewPage", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string hdrEditReportTemplate {
            get {
                return getResourceString("hdrEditReportTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblTemplatePDF {
            get {
                return getResourceString("lblTemplatePDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary> 
        public static string lblAverageProcTime {
            get {
                return getResourceString("lblAverageProcTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDashboard {
            get {
                return getResourceString("lblDashboard", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDisplayMetricsForOffice {
            get {
                return getResourceString("lblDisplayMetricsForOffice", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblLastRefresh {
            get {
                return getResourceString("lblLastRefresh", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblRenewalSubmissionOverMonths {
            get {
                return getResourceString("lblRenewalSubmissionOverMonths", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblTransactionDistribution {
            get {
                return getResourceString("lblTransactionDistribution", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblEmissionRequired {
            get {
                return getResourceString("lblEmissionRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblAcknowledgeRequired {
            get {
                return getResourceString("lblAcknowledgeRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblWebProcessingDashboard {
            get {
                return getResourceString("lblWebProcessingDashboard", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblReassignBodyTitle1 {
            get {
                return getResourceString("lblReassignBodyTitle1", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblReassignBodyTitle2 {
            get {
                return getResourceString("lblReassignBodyTitle2", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblReassignModalTitle {
            get {
                return getResourceString("lblReassignModalTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblReassign {
            get {
                return getResourceString("lblReassign", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPrePaidPaymentReceipt {
            get {
                return getResourceString("lblPrePaidPaymentReceipt", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string hdrirppermit {
            get {
                return getResourceString("hdrirppermit", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblNotificationBulletTitle {
            get {
                return getResourceString("lblNotificationBulletTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblAppTypeOO {
            get {
                return getResourceString("lblAppTypeOO", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblClientDashboard {
            get {
                return getResourceString("lblClientDashboard", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblClientSummary {
            get {
                return getResourceString("lblClientSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblClientView {
            get {
                return getResourceString("lblClientView", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblSearchClient {
            get {
                return getResourceString("lblSearchClient", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCardPaymentServiceProxy {
            get {
                return getResourceString("lblCardPaymentServiceProxy", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblVELLENOProxyURL {
            get {
                return getResourceString("lblVELLENOProxyURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPCLookupProxyURL {
            get {
                return getResourceString("lblPCLookupProxyURL", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblrequired {
            get {
                return getResourceString("lblrequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblIRPDistanceEnquiry {
            get {
                return getResourceString("lblIRPDistanceEnquiry", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblVehicleSuppEnquiry {
            get {
                return getResourceString("lblVehicleSuppEnquiry", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblVehicleTransactionInquiry {
            get {
                return getResourceString("lblVehicleTransactionInquiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblweightEnquiry {
            get {
                return getResourceString("lblweightEnquiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblClientEnquiry {
            get {
                return getResourceString("lblClientEnquiry", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblClientHistoryEnquiry {
            get {
                return getResourceString("lblClientHistoryEnquiry", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblexceptionviewer {
            get {
                return getResourceString("lblexceptionviewer", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPermitHistoryEnquiry {
            get {
                return getResourceString("lblPermitHistoryEnquiry", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblFeesDLLVerison {
            get {
                return getResourceString("lblFeesDLLVerison", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblNodataintable {
            get {
                return getResourceString("lblNodataintable", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string btnClickheretologin {
            get {
                return getResourceString("btnClickheretologin", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string confimvehinwgtgrpchangedchgwgtgrpsup {
            get {
                // Confirmation prompts are plain text entries. Any placeholders inside them are
                // filled by callers, not by this getter.
                return getResourceString("confimvehinwgtgrpchangedchgwgtgrpsup", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string confirmareusurecancelcart {
            get {
                return getResourceString("confirmareusurecancelcart", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string confirmcashdrisholdsuretocancelcart {
            get {
                return getResourceString("confirmcashdrisholdsuretocancelcart", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string confirmsurewanttoproceed {
            get {
                return getResourceString("confirmsurewanttoproceed", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string confirmsureoverpayment {
            get {
                return getResourceString("confirmsureoverpayment", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string confirmsureremoveall {
            get {
                return getResourceString("confirmsureremoveall", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblInvoicedTransactions {
            get {
                return getResourceString("lblInvoicedTransactions", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lbltodayspayment {
            get {
                return getResourceString("lbltodayspayment", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblAcknowledgeEmissionTest {
            get {
                return getResourceString("lblAcknowledgeEmissionTest", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblChanged {
            get {
                return getResourceString("lblChanged", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblNotChanged {
            get {
                return getResourceString("lblNotChanged", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblConfirmVehicleEmission {
            get {
                return getResourceString("lblConfirmVehicleEmission", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUploadForAllVin {
            get {
                return getResourceString("lblUploadForAllVin", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUploadForSingleVin {
            get {
                return getResourceString("lblUploadForSingleVin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string btnAddDocumentType {
            get {
                return getResourceString("btnAddDocumentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string hdrEditDelete {
            get {
                return getResourceString("hdrEditDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblTitleView {
            get {
                return getResourceString("lblTitleView", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCustomerStatus {
            get {
                return getResourceString("lblCustomerStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblContactNameJ {
            get {
                return getResourceString("lblContactNameJ", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblEmailHintText {
            get {
                return getResourceString("lblEmailHintText", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblAddress2 {
            get {
                return getResourceString("lblAddress2", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblEmailAddressNew {
            get {
                return getResourceString("lblEmailAddressNew", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblJurisdictionShortF {
            get {
                return getResourceString("lblJurisdictionShortF", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblRinTypeF {
            get {
                return getResourceString("lblRinTypeF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPayerNameAccountNo {
            get {
                return getResourceString("lblPayerNameAccountNo", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblVisaEF {
            get {
                return getResourceString("lblVisaEF", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblMastercardEF {
            get {
                return getResourceString("lblMastercardEF", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblVisaDebitEF {
            get {
                return getResourceString("lblVisaDebitEF", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblMastercardDebitEF {
            get {
                return getResourceString("lblMastercardDebitEF", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblDebitEF {
            get {
                return getResourceString("lblDebitEF", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCreditEF {
            get {
                return getResourceString("lblCreditEF", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblTxtSuppType {
            get {
                return getResourceString("lblTxtSuppType", resourceCulture);
            }
        }
        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblReplaceVehicle {
            get {
                return getResourceString("lblReplaceVehicle", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPrePaidEnquiry {
            get {
                return getResourceString("lblPrePaidEnquiry", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblStoredCreditEnquiry {
            get {
                return getResourceString("lblStoredCreditEnquiry", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblNewParentRIN {
            get {
                return getResourceString("lblNewParentRIN", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblMissingPlateExplanation {
            get {
                return getResourceString("lblMissingPlateExplanation", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblBadFileEmailSubject {
            get {
                // The subject line and the three body parts of this notice are separate keys.
                // Callers put the message together from them, so each part can be edited without
                // touching the others.
                return getResourceString("lblBadFileEmailSubject", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblBadFileTextBody1 {
            get {
                return getResourceString("lblBadFileTextBody1", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblBadFileTextBody2 {
            get {
                return getResourceString("lblBadFileTextBody2", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblBadFileTextBody3 {
            get {
                return getResourceString("lblBadFileTextBody3", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPMCVI {
            get {
                return getResourceString("lblPMCVI", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPrepaidDepositReport {
            get {
                return getResourceString("lblPrepaidDepositReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblAuthorizationNo {
            get {
                return getResourceString("lblAuthorizationNo", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPrePaidType {
            get {
                return getResourceString("lblPrePaidType", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblUsdPaymentAmount {
            get {
                return getResourceString("lblUsdPaymentAmount", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPaymentMethodCd {
            get {
                return getResourceString("lblPaymentMethodCd", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPaymentMethod {
            get {
                return getResourceString("lblPaymentMethod", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblCorrespondenceNotification {
            get {
                return getResourceString("lblCorrespondenceNotification", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lbSSOlRegistrationCodeNotification {
            get {
                // This property reads the key given in the literal here, not a key built from the
                // property name.
                return getResourceString("lblSSORegistrationCodeNotification", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblRegistrationCode {
            get {
                // This property reads the key given in the literal here, not a key built from the
                // property name.
                return getResourceString("lbtnRegistrationCode", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblAzureAuthentication {
            get {
                return getResourceString("lblAzureAuthentication", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPublicSecureAuthentication {
            get {
                return getResourceString("lblPublicSecureAuthentication", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblResendRegistrationCode {
            get {
                return getResourceString("lblResendRegistrationCode", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblEnterCode {
            get {
                return getResourceString("lblEnterCode", resourceCulture);
            }
        }

        /// <summary>
        ///   Gets the string value for the Clerk resx keys
        /// </summary>
        public static string lblPsUserEmail {
            get {
                return getResourceString("lblPsUserEmail", resourceCulture);
            }
        }
    }
}
