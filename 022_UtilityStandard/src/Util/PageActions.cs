/*
 * Provides a fixed set of named string keys, one read-only static property per screen, report or
 * action, so that other code can refer to a page action through a property instead of a typed
 * literal. Each getter returns a string literal. Most literals equal the property name, but some
 * use underscores, a leading tilde or spaces instead. Because the members are properties and not
 * constants, they are evaluated at run time and cannot be used as switch case labels or attribute
 * arguments, so comparisons against them must use if/else chains or lookups. The class holds no
 * state and declares no instance members.
 */
namespace Utility.Standard.Util
{
    /// <summary>
    /// Only static members are declared, so the class acts as a holder of keys and nothing else.
    /// </summary>
    public class PageActions
    {
        /// <summary>
        /// The private constructor stops callers from creating instances, so every key is reached
        /// through the type name.
        /// </summary>
        private PageActions()
        {

        }
        /// <summary>
        /// Each getter returns a literal, and C# interns identical literals, so repeated calls give
        /// the same string instance; == on strings compares contents in any case, so callers need
        /// not rely on that.
        /// </summary>
        public static string ForeignJurisTransmittalTrack { get { return "ForeignJurisTransmittalTrack"; }}
        public static string ForeignJurisTransmittalTrackUpdate { get { return "ForeignJurisTransmittalTrackUpdate"; }}
        public static string ForeignJurisTransmittalTrackDelete { get { return "ForeignJurisTransmittalTrackDelete"; }}
        public static string GenerateBondReport { get { return "GenerateBondReport"; }}
        public static string ForeignJurisTransmittalTrackReport { get { return "ForeignJurisTransmittalTrackReport"; }}
        public static string MilesTraveledByCounty { get { return "MilesTraveledByCounty"; }}
        public static string AuditDecalByCounty { get { return " AuditDecalByCounty"; }}
        public static string TaxReturnAudit { get { return " TaxReturnAudit"; }}
        public static string ActiveCarrierReport { get { return "ActiveCarrierReport"; }}
        public static string LedgerReport { get { return "LedgerReport"; }}
        public static string Transmittal { get { return "Transmittal"; }}
        public static string ViewTransmittalReports { get { return "ViewTransmittalReports"; }}
        public static string NonPayerFirstNotice { get { return "NonPayerFirstNotice"; }}
        public static string NonPayerLetter { get { return "NonPayerLetter"; }}
        public static string SearchFleetForMaintenance { get { return "SearchFleetForMaintenance"; }}
        /// <summary>
        /// The escrow keys and CancelBondPayment return words joined by underscores, so their
        /// values differ from their property names; code that builds a key with nameof would not
        /// match these values.
        /// </summary>
        public static string EscrowPrepayment { get { return "Escrow_Prepayment"; }}
        public static string CancelEscrowPrepayment { get { return "Cancel_Escrow_Prepayment"; }}
        public static string CancelBondPayment { get { return "Cancel_Bond_Payment"; }}
        public static string EscrowFundTransfer { get { return "Escrow_Fund_Transfer"; }}
        public static string EscrowInquiry { get { return "Escrow_Inquiry"; }}
        public static string WorkInProgressSearch { get { return "WorkInProgressSearch"; }}
        public static string TaxReturnPaymentSearch { get { return "TaxReturnPaymentSearch"; }}
        public static string WorkInProgressTaxSearch { get { return "WorkInProgressTaxSearch"; }}
        public static string WorkInProgressTaxReturnAuditInvoice { get { return "WorkInProgressTaxReturnAuditInvoice"; }}
        public static string WorkInProgressOfflineTaxReturn { get { return "WorkInProgressOfflineTaxReturn"; }}
        public static string TaxReturnSearch { get { return "TaxReturnSearch"; }}
        public static string ErrorCorrectionSearch { get { return "ErrorCorrectionSearch"; }}
        public static string ErrorCorrection { get { return "ErrorCorrection"; }}
        public static string SearchIfPayment { get { return "SearchIfPayment"; }}
        public static string TaxReturnInsert { get { return "TaxReturnInsert"; }}
        public static string TaxReturnPayment { get { return "TaxReturnPayment"; }}
        public static string TaxReturnCollection { get { return "TaxReturnCollection"; }}
        public static string PaymentFromTrans { get { return "PaymentFromTrans"; }}
        /// <summary>
        /// This value begins with a tilde, unlike its property name. The same prefix is used by
        /// ClientInquiry, AccountInquiry, FleetInquirySearch, FleetInquiry and
        /// AccountInquirySearch, but not by InventoryInquiry, EscrowInquiry or TempInquiry, so any
        /// code matching these keys must include the tilde exactly.
        /// </summary>
        public static string PaymentInquiry { get { return "~PaymentInquiry";}}
        public static string FHWAReport { get { return "FHWAReport"; }}
        public static string CarrierReport { get { return "CarrierReport"; }}
        public static string NonFilerFirstNotice { get { return "NonFilerFirstNotice"; }}
        public static string TempDoc { get { return "TempDoc"; }}
        public static string Permit { get { return "Permit"; }}
        public static string TempSupp { get { return "TempSupp"; }}
        public static string TempInquiry { get { return "TempInquiry"; }}
        public static string TempWip { get { return "TempWip"; }}
        public static string LogOff { get { return "LogOff"; }}
        public static string ClientInsertSearch { get { return "ClientInsertSearch"; }}
        public static string ReportingServiceClientInsertSearch { get { return "ReportingServiceClientInsertSearch"; }}
        public static string ClientUpdateSearch { get { return "ClientUpdateSearch"; }}
        /// <summary>
        /// ClientInsert and ClientUpdate return the phrases "New Client" and "Update Client" with a
        /// space, while the neighbouring search and reporting keys return their own names; a
        /// case-sensitive comparison must match those phrases character for character.
        /// </summary>
        public static string ClientInsert { get { return "New Client"; }}
        public static string ReportingServiceClientInsert { get { return "ReportingServiceClientInsert"; }}
        public static string ClientUpdate { get { return "Update Client"; }}
        public static string ClientInquiry { get { return "~ClientInquiry";}}
        public static string ClientSearch { get { return "ClientSearch";}}
        /// <summary>
        /// Compound keys such as FleetSearchClientSearch are whole strings that are distinct from
        /// ClientSearch. An equality check for one never matches the other, even though one name
        /// contains the other; matching by prefix or Contains would blur them.
        /// </summary>
        public static string FleetSearchClientSearch { get { return "FleetSearchClientSearch"; }}
        public static string AccountSearchClientInsert { get { return "AccountSearchClientInsert"; }}
        public static string FleetSearchClientInsert { get { return "FleetSearchClientInsert"; }}
        public static string ClientInsertFleetSearch { get { return "ClientInsertFleetSearch"; }}
        public static string AccountInsertSearch { get { return "AccountInsertSearch"; }}
        public static string FleetInsertSearch { get { return "FleetInsertSearch"; }}
        public static string AccountInsert { get { return "AccountInsert"; }}
        public static string AccountUpdate { get { return "AccountUpdate"; }}
        public static string AccountInquiry { get { return "~AccountInquiry";}}
        public static string FleetInquirySearch { get { return "~FleetInquirySearch";}}
        public static string NewFleetAccSearch { get { return "NewFleetAccSearch"; }}
        public static string UpdateFleetAccSearch { get { return "UpdateFleetAccSearch"; }}
        public static string NewFleetInsert { get { return "NewFleetInsert"; }}
        public static string NewFleetInsertFromAcc { get { return "NewFleetInsertFromAcc"; }}
        public static string UpdateFleet { get { return "UpdateFleet"; }}
        public static string ChangeFleet { get { return "ChangeFleet"; }}
        public static string Reinstatement { get { return "Reinstatement"; }}
        public static string FleetMaintenance { get { return "FleetMaintenance"; }}
        public static string FleetRenewal { get { return "FleetRenewal"; }}
        public static string FleetInquiry { get { return "~FleetInquiry";}}
        public static string JurisdictionInsert { get { return "JurisdictionInsert"; }}
        public static string BillingInsert { get { return "BillingInsert"; }}
        public static string BillingReprint { get { return "BillingReprint"; }}
        public static string DocTrackUpdateSearch { get { return "DocTrackUpdateSearch"; }}
        public static string DocTrackUpdate { get { return "DocTrackUpdate"; }}
        public static string LoadTaxRates { get { return "LoadTaxRates"; }}
        public static string InquireTaxRates { get { return "InquireTaxRates"; }}
        public static string UpdateTaxRates { get { return "UpdateTaxRates"; }}
        public static string AdditionalDecals { get { return "AdditionalDecals"; }}
        public static string AccountUpdateSearch { get { return "AccountUpdateSearch"; }}
        public static string AccountInquirySearch { get { return "~AccountInquirySearch";}}
        public static string AccountSearchAccountSearch { get { return "AccountSearchAccountSearch"; }}
        public static string AccountSearchClientSearch { get { return "AccountSearchClientSearch"; }}
        public static string DuplicateLicense { get { return "DuplicateLicense"; }}
        public static string ReprintLicense { get { return "ReprintLicense"; }}
        public static string ReprintShippingDocument { get { return "ReprintShippingDocument"; }}
        public static string ReprintPermit { get { return "ReprintPermit"; }}
        public static string ReprintExternalTaxReturn { get { return "ReprintExternalTaxReturn"; }}
        public static string ReprintTaxReturn { get { return "ReprintTaxReturn"; }}
        public static string InventoryInsert { get { return "InventoryInsert"; }}
        public static string InventoryUpdate { get { return "InventoryUpdate"; }}
        public static string InventoryInquiry { get { return "InventoryInquiry"; }}
        public static string InsertNewBond { get { return "InsertNewBond"; }}
        public static string UpdateBond { get { return "UpdateBond"; }}
        public static string SearchClientForNewBond { get { return "SearchClientForNewBond"; }}
        public static string SearchClientToUpdateBond { get { return "SearchClientToUpdateBond"; }}
        public static string InsertAdminFeeType { get { return "InsertAdminFeeType"; }}
        public static string UpdateAdminFeeType { get { return "UpdateAdminFeeType"; }}
        public static string InquiryAdminFeeType { get { return "InquiryAdminFeeType"; }}
        public static string InquiryJurisdiction { get { return "InquiryJurisdiction"; }}
        public static string UpdateJurisdiction { get { return "UpdateJurisdiction"; }}
        public static string AddressLabelGeneration { get { return "AddressLabelGeneration"; }}
        public static string RenewalNoticeGeneration { get { return "RenewalNoticeGeneration"; }}
        public static string RenewalNoticeReprint { get { return "RenewalNoticeReprint"; }}
        public static string UserActivityLog { get { return "UserActivityLog"; }}
        public static string QuarterlyTaxReturnReport { get { return "QuarterlyTaxReturnReport"; }}
        public static string SuspensionNotice { get { return "SuspensionNotice"; }}
        public static string ReprintNonFiler { get { return "ReprintNonFiler"; }}
        public static string ReprintNonPayer { get { return "ReprintNonPayer"; }}
        /// <summary>
        /// NewAcc, UpdateAcc and NewFleet are separate keys from AccountInsert, AccountUpdate and
        /// NewFleetInsert; each returns a different literal, so the two sets never compare equal.
        /// </summary>
        public static string NewAcc { get { return "NewAcc"; }}
        public static string UpdateAcc { get { return "UpdateAcc"; }}
        public static string NewFleet { get { return "NewFleet"; }}
        public static string AuditUploadFromFile { get { return "AuditUploadFromFile"; }}
        public static string TransmittalTrackHighWayReport { get { return "TransmittalTrackHighWayReport"; }}
        public static string TransmittalTrackLeadgerReport { get { return "TransmittalTrackLeadgerReport"; }}
        public static string InventoryReport { get { return "InventoryReport"; }}
        public static string TaxableMilesReport { get { return "TaxableMilesReport"; }}
        public static string AuditReports { get { return "AuditReports"; }}
        /// <summary>
        /// EscrowReports also uses an underscore, like the escrow keys above and unlike the report
        /// keys around it.
        /// </summary>
        public static string EscrowReports { get { return "Escrow_Reports"; }}
        public static string AssignClient { get { return "AssignClient"; }}
        public static string DeleteExternalUsers { get { return "DeleteExternalUsers"; }}
        public static string GnerateZeroMileageCarriers { get { return "GnerateZeroMileageCarriers"; }}
        public static string JurisGallonsTheSame { get { return "JurisGallonsTheSame"; }}
        public static string OfflineProcessing { get { return "OfflineProcessing"; }}
        public static string CredentialAssignment { get { return "CredentialAssignment"; }}
        /// <summary>
        /// Adding a key means adding another getter of this shape; callers receive the returned
        /// literal, not the property name, so the two can be chosen independently.
        /// </summary>
        public static string MainMenu { get { return "MainMenu"; }}
        public static string Notes { get { return "Notes"; }}
    }
}
