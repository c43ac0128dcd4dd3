/*
 * Supplies a fixed set of page-action strings as static read-only properties on a class that
 * cannot be instantiated. Each getter returns a string literal, so every call yields the same
 * value and nothing is cached or computed. Most literals equal their property name, but some use
 * underscores, a leading tilde or a different word, so a caller must use the returned value rather
 * than the property's name. No two members return the same value, so any lookup keyed on these
 * strings stays unambiguous.
 */
namespace PermitGenUtil
{
    /// <summary>
    /// This is a list of pages that are on the menu page.  It contains the string value that
    /// is in the database that corresponds to that page.
    /// </summary>
    public class ParmitPageActions
    {
        /// <summary>
        /// The private constructor blocks instances and outside subclassing, so members are reached
        /// only statically, as ParmitPageActions.Name.
        /// </summary>
        private ParmitPageActions () { }

        /// <summary>
        /// Unlike a const, a static property's value is not copied into calling assemblies when
        /// they are compiled, so a changed literal here reaches callers without rebuilding them.
        /// </summary>
        public static string ForeignJurisTransmittalTrack { get { return "ForeignJurisTransmittalTrack"; } }

        /// <summary>
        /// The Update and Delete variants return their own strings, so each tracking operation is
        /// matched apart from the plain ForeignJurisTransmittalTrack value.
        /// </summary>
        public static string ForeignJurisTransmittalTrackUpdate { get { return "ForeignJurisTransmittalTrackUpdate"; } }

        public static string ForeignJurisTransmittalTrackDelete { get { return "ForeignJurisTransmittalTrackDelete"; } }
        public static string GenerateBondReport { get { return "GenerateBondReport"; } }
        public static string ForeignJurisTransmittalTrackReport { get { return "ForeignJurisTransmittalTrackReport"; } }
        /// <summary>
        /// The value is the name exactly; changing the literal changes which stored value it
        /// matches, while renaming only the property leaves matching as it is.
        /// </summary>
        public static string MilesTraveledByCounty { get { return "MilesTraveledByCounty"; } } 
        public static string AuditDecalByCounty { get { return " AuditDecalByCounty"; } } 
        public static string TaxReturnAudit { get { return " TaxReturnAudit"; } }
        public static string ActiveCarrierReport { get { return "ActiveCarrierReport"; } }
        public static string LedgerReport { get { return "LedgerReport"; } }
        public static string Transmittal { get { return "Transmittal"; } }
        public static string ViewTransmittalReports { get { return "ViewTransmittalReports"; } }

        public static string NonPayerFirstNotice { get { return "NonPayerFirstNotice"; } }

        public static string NonPayerLetter { get { return "NonPayerLetter"; } }

        public static string SearchFleetForMaintenance { get { return "SearchFleetForMaintenance"; } }

        /// <summary>
        /// The value separates words with underscores, so it does not equal the property name;
        /// every member with Escrow in its name, down to EscrowReports, follows this pattern.
        /// </summary>
        public static string EscrowPrepayment { get { return "Escrow_Prepayment"; } }

        /// <summary>
        /// Cancel_Escrow_Prepayment contains Escrow_Prepayment as a substring, so only a
        /// whole-string comparison keeps these two actions apart.
        /// </summary>
        public static string CancelEscrowPrepayment { get { return "Cancel_Escrow_Prepayment"; } }

        public static string EscrowFundTransfer { get { return "Escrow_Fund_Transfer"; } }

        public static string EscrowInquiry { get { return "Escrow_Inquiry"; } }

        /// <summary>
        /// The four WorkInProgress values share that prefix and differ only in the rest of their
        /// text, so a prefix test would match all four.
        /// </summary>
        public static string WorkInProgressSearch { get { return "WorkInProgressSearch"; } }

        public static string TaxReturnPaymentSearch { get { return "TaxReturnPaymentSearch"; } }

        public static string WorkInProgressTaxSearch { get { return "WorkInProgressTaxSearch"; } }

        public static string WorkInProgressTaxReturnAuditInvoice { get { return "WorkInProgressTaxReturnAuditInvoice"; } }

        public static string WorkInProgressOfflineTaxReturn { get { return "WorkInProgressOfflineTaxReturn"; } }

        public static string TaxReturnSearch { get { return "TaxReturnSearch"; } }

        public static string ErrorCorrectionSearch { get { return "ErrorCorrectionSearch"; } }

        /// <summary>
        /// ErrorCorrection is a prefix of ErrorCorrectionSearch just above, another pair that only
        /// exact matching separates.
        /// </summary>
        public static string ErrorCorrection { get { return "ErrorCorrection"; } }

        public static string SearchIfPayment { get { return "SearchIfPayment"; } }

        public static string TaxReturnInsert { get { return "TaxReturnInsert"; } }

        public static string TaxReturnPayment { get { return "TaxReturnPayment"; } }

        public static string TaxReturnCollection { get { return "TaxReturnCollection"; } }

        public static string PaymentFromTrans { get { return "PaymentFromTrans"; } }

        /// <summary>
        /// The value starts with a tilde that the name lacks; ClientInquiry, AccountInquiry,
        /// FleetInquirySearch, FleetInquiry and AccountInquirySearch do the same, while other
        /// inquiry members such as TempInquiry and InventoryInquiry return their plain names.
        /// </summary>
        public static string PaymentInquiry { get { return "~PaymentInquiry"; } }

        public static string FHWAReport { get { return "FHWAReport"; } }

        public static string CarrierReport { get { return "CarrierReport"; } }

        public static string NonFilerFirstNotice { get { return "NonFilerFirstNotice"; } }

        /// <summary>
        /// TempDoc, TempSupp, TempInquiry and TempWip are four separate values sharing the Temp
        /// prefix, and TempInquiry has no tilde.
        /// </summary>
        public static string TempDoc { get { return "TempDoc"; } }

        /// <summary>
        /// Permit is the start of several longer values such as PermitRoute and PermitPayment, so
        /// it matches only when compared as a whole string.
        /// </summary>
        public static string Permit { get { return "Permit"; } }

        public static string TempSupp { get { return "TempSupp"; } }

        public static string TempInquiry { get { return "TempInquiry"; } }

        public static string TempWip { get { return "TempWip"; } }

        public static string LogOff { get { return "LogOff"; } }

        /// <summary>
        /// ClientInsertSearch and ClientInsert below are different values, and the ReportingService
        /// members put those same words after a ReportingService prefix, giving two more values.
        /// </summary>
        public static string ClientInsertSearch { get { return "ClientInsertSearch"; } }

        public static string ReportingServiceClientInsertSearch { get { return "ReportingServiceClientInsertSearch"; } }

        public static string ClientUpdateSearch { get { return "ClientUpdateSearch"; } }

        public static string ClientInsert { get { return "ClientInsert"; } }

        public static string ReportingServiceClientInsert { get { return "ReportingServiceClientInsert"; } }

        public static string ClientUpdate { get { return "ClientUpdate"; } }

        public static string ClientInquiry { get { return "~ClientInquiry"; } }

        public static string ClientSearch { get { return "ClientSearch"; } }

        /// <summary>
        /// Each compound value such as FleetSearchClientSearch is a single string compared as a
        /// whole, not two page names looked up in turn.
        /// </summary>
        public static string FleetSearchClientSearch { get { return "FleetSearchClientSearch"; } }

        public static string AccountSearchClientInsert { get { return "AccountSearchClientInsert"; } }

        public static string FleetSearchClientInsert { get { return "FleetSearchClientInsert"; } }

        /// <summary>
        /// ClientInsertFleetSearch reverses the word order of FleetSearchClientInsert above, and
        /// the two strings are different values.
        /// </summary>
        public static string ClientInsertFleetSearch { get { return "ClientInsertFleetSearch"; } }

        public static string AccountInsertSearch { get { return "AccountInsertSearch"; } }

        public static string FleetInsertSearch { get { return "FleetInsertSearch"; } }

        public static string AccountInsert { get { return "AccountInsert"; } }

        public static string AccountUpdate { get { return "AccountUpdate"; } }

        public static string AccountInquiry { get { return "~AccountInquiry"; } }

        public static string FleetInquirySearch { get { return "~FleetInquirySearch"; } }

        /// <summary>
        /// NewFleetAccSearch and UpdateFleetAccSearch use the short Acc form while AccountInsert
        /// and AccountUpdate spell it out, so each literal must be used exactly as written.
        /// </summary>
        public static string NewFleetAccSearch { get { return "NewFleetAccSearch"; } }

        public static string UpdateFleetAccSearch { get { return "UpdateFleetAccSearch"; } }

        public static string NewFleetInsert { get { return "NewFleetInsert"; } }

        /// <summary>
        /// NewFleetInsertFromAcc extends NewFleetInsert, and NewFleet further down is shorter
        /// still; all three are distinct values.
        /// </summary>
        public static string NewFleetInsertFromAcc { get { return "NewFleetInsertFromAcc"; } }

        public static string UpdateFleet { get { return "UpdateFleet"; } }

        public static string ChangeFleet { get { return "ChangeFleet"; } }

        public static string Reinstatement { get { return "Reinstatement"; } }

        public static string FleetMaintenance { get { return "FleetMaintenance"; } }

        public static string FleetRenewal { get { return "FleetRenewal"; } }

        public static string FleetInquiry { get { return "~FleetInquiry"; } }

        public static string JurisdictionInsert { get { return "JurisdictionInsert"; } }

        public static string BillingInsert { get { return "BillingInsert"; } }

        public static string BillingReprint { get { return "BillingReprint"; } }

        public static string DocTrackUpdateSearch { get { return "DocTrackUpdateSearch"; } }

        public static string DocTrackUpdate { get { return "DocTrackUpdate"; } }

        /// <summary>
        /// LoadTaxRates, InquireTaxRates and UpdateTaxRates all return their plain names, the
        /// inquiry one included, with no tilde.
        /// </summary>
        public static string LoadTaxRates { get { return "LoadTaxRates"; } }

        public static string InquireTaxRates { get { return "InquireTaxRates"; } }

        public static string UpdateTaxRates { get { return "UpdateTaxRates"; } }

        public static string AdditionalDecals { get { return "AdditionalDecals"; } }

        public static string AccountUpdateSearch { get { return "AccountUpdateSearch"; } }

        public static string AccountInquirySearch { get { return "~AccountInquirySearch"; } }

        /// <summary>
        /// AccountSearchAccountSearch repeats the same phrase twice as written and differs from
        /// AccountSearchClientSearch only in its second half.
        /// </summary>
        public static string AccountSearchAccountSearch { get { return "AccountSearchAccountSearch"; } }

        public static string AccountSearchClientSearch { get { return "AccountSearchClientSearch"; } }

        public static string DuplicateLicense { get { return "DuplicateLicense"; } }

        public static string ReprintLicense { get { return "ReprintLicense"; } }

        public static string ReprintShippingDocument { get { return "ReprintShippingDocument"; } }

        /// <summary>
        /// ReprintPermit is a prefix of ReprintPermitSearch further down, so the two are told apart
        /// only by whole-string comparison.
        /// </summary>
        public static string ReprintPermit { get { return "ReprintPermit"; } }

        public static string ReprintExternalTaxReturn { get { return "ReprintExternalTaxReturn"; } }

        public static string ReprintTaxReturn { get { return "ReprintTaxReturn"; } }

        public static string InventoryInsert { get { return "InventoryInsert"; } }

        public static string InventoryUpdate { get { return "InventoryUpdate"; } }

        public static string InventoryInquiry { get { return "InventoryInquiry"; } }

        public static string InsertNewBond { get { return "InsertNewBond"; } }

        public static string UpdateBond { get { return "UpdateBond"; } }

        public static string SearchClientForNewBond { get { return "SearchClientForNewBond"; } }

        public static string SearchClientToUpdateBond { get { return "SearchClientToUpdateBond"; } }

        public static string InsertAdminFeeType { get { return "InsertAdminFeeType"; } }

        public static string UpdateAdminFeeType { get { return "UpdateAdminFeeType"; } }

        /// <summary>
        /// InquiryAdminFeeType and InquiryJurisdiction put Inquiry first and, like the tax-rate
        /// inquiry, return no tilde.
        /// </summary>
        public static string InquiryAdminFeeType { get { return "InquiryAdminFeeType"; } }

        public static string InquiryJurisdiction { get { return "InquiryJurisdiction"; } }

        public static string UpdateJurisdiction { get { return "UpdateJurisdiction"; } }

        public static string AddressLabelGeneration { get { return "AddressLabelGeneration"; } }

        public static string RenewalNoticeGeneration { get { return "RenewalNoticeGeneration"; } }

        /// <summary>
        /// RenewalNoticeReprint puts Reprint last, unlike the Reprint-first members above, so a
        /// test for a Reprint prefix would not match it.
        /// </summary>
        public static string RenewalNoticeReprint { get { return "RenewalNoticeReprint"; } }

        public static string UserActivityLog { get { return "UserActivityLog"; } }

        public static string QuarterlyTaxReturnReport { get { return "QuarterlyTaxReturnReport"; } }

        public static string SuspensionNotice { get { return "SuspensionNotice"; } }

        /// <summary>
        /// ReprintNonFiler and ReprintNonPayer carry no Notice or Letter suffix and so do not equal
        /// NonFilerFirstNotice, NonPayerFirstNotice or NonPayerLetter.
        /// </summary>
        public static string ReprintNonFiler { get { return "ReprintNonFiler"; } }

        public static string ReprintNonPayer { get { return "ReprintNonPayer"; } }

        /// <summary>
        /// NewAcc, UpdateAcc and NewFleet are short forms distinct from NewAccSearch,
        /// UpdateAccSearch and the NewFleet-prefixed values.
        /// </summary>
        public static string NewAcc { get { return "NewAcc"; } }

        public static string UpdateAcc { get { return "UpdateAcc"; } }

        public static string NewFleet { get { return "NewFleet"; } }

        public static string AuditUploadFromFile { get { return "AuditUploadFromFile"; } }

        public static string TransmittalTrackHighWayReport { get { return "TransmittalTrackHighWayReport"; } }

        public static string TransmittalTrackLeadgerReport { get { return "TransmittalTrackLeadgerReport"; } }

        public static string InventoryReport { get { return "InventoryReport"; } }
        public static string TaxableMilesReport { get { return "TaxableMilesReport"; } }

        public static string AuditReports { get { return "AuditReports"; } }
        public static string EscrowReports { get { return "Escrow_Reports"; } }
        public static string AssignClient { get { return "AssignClient"; } }
        public static string DeleteExternalUsers { get { return "DeleteExternalUsers"; } }
       
      
        public static string GnerateZeroMileageCarriers { get { return "GnerateZeroMileageCarriers"; } }
        public static string JurisGallonsTheSame { get { return "JurisGallonsTheSame"; } }

        public static string OfflineProcessing { get { return "OfflineProcessing"; } }
        public static string CredentialAssignment { get { return "CredentialAssignment"; } }
        /// <summary>
        /// MainMenu is itself one of the values, so the menu page has an action string alongside
        /// the pages listed here.
        /// </summary>
        public static string MainMenu { get { return "MainMenu"; } }
        public static string Notes { get { return "Notes"; } }
        public static string NewAccSearch { get { return "NewAccSearch"; } }
        public static string PermitSearchClientSearch { get { return "PermitSearchClientSearch"; } }
        public static string PermitSearchClientInsert { get { return "PermitSearchClientInsert"; } }
        public static string ClientInsertAccountSearch { get { return "ClientInsertAccountSearch"; } }
        /// <summary>
        /// NewODOWAcc and UpdateODOWAcc are separate values from NewAcc and UpdateAcc above, though
        /// they share the New and Update starts.
        /// </summary>
        public static string NewODOWAcc { get { return "NewODOWAcc"; } }
        public static string UpdateAccSearch { get { return "UpdateAccSearch"; } }
        public static string UpdateODOWAcc { get { return "UpdateODOWAcc"; } }
        /// <summary>
        /// AccInquirySearch returns its plain name, while AccountInquirySearch carries a tilde, so
        /// the two differ in more than the shortened word.
        /// </summary>
        public static string AccInquirySearch { get { return "AccInquirySearch"; } }
        public static string NewVehSearch { get { return "NewVehSearch"; } }
        public static string VehicleSelection { get { return "VehicleSelection"; } }
        /// <summary>
        /// NewODOWVehicle spells Vehicle in full while its neighbours use Veh, so each literal must
        /// be copied exactly rather than built from a pattern.
        /// </summary>
        public static string NewODOWVehicle { get { return "NewODOWVehicle"; } }
        public static string UpdateVehSearch { get { return "UpdateVehSearch"; } }
        public static string AddUpdateVeh { get { return "AddUpdateVeh"; } }
        public static string VehInquirySearch { get { return "VehInquirySearch"; } }
        public static string UpdateBrdgSearch { get { return "UpdateBrdgSearch"; } }
        /// <summary>
        /// NewPermit is a prefix of NewPermitFromMenu below, so only whole-string comparison
        /// separates them.
        /// </summary>
        public static string NewPermit { get { return "NewPermit"; } }
        /// <summary>
        /// The value is CPR, which does not contain the property name, and it differs from
        /// PermitAmendment further down; code that needs an amendment action must choose between
        /// these two values.
        /// </summary>
        public static string AmendPermit { get { return "CPR"; } }
        public static string NewInsurance { get { return "NewInsurance"; } }
        public static string UpdateInsurance { get { return "UpdateInsurance"; } }
        public static string NewPermitFromMenu { get { return "NewPermitFromMenu"; } }
        public static string UpdatePermit { get { return "UpdatePermit"; } }
        /// <summary>
        /// PermitRoute is the ending of UpdatePermitRoute on the next line, so suffix tests would
        /// join them while whole-string tests keep them apart.
        /// </summary>
        public static string PermitRoute { get { return "PermitRoute"; } }
        public static string UpdatePermitRoute { get { return "UpdatePermitRoute"; } }
        public static string LoadAndDimension { get { return "LoadAndDimension"; } }
        public static string PermitBilling { get { return "PermitBilling"; } }
        public static string PermitPayment { get { return "PermitPayment"; } }
        public static string AnnualODSearch { get { return "AnnualODSearch"; } }
        public static string AnnualOWSearch { get { return "AnnualOWSearch"; } }
        /// <summary>
        /// AnnualODOWSearch is a third value and matches neither AnnualODSearch nor AnnualOWSearch.
        /// </summary>
        public static string AnnualODOWSearch { get { return "AnnualODOWSearch"; } }
        public static string MultiTripSearch { get { return "MultiTripSearch"; } }
        public static string SingleTripSearch { get { return "SingleTripSearch"; } }
        public static string RawMilkTransSearch { get { return "RawMilkTransSearch"; } }
        public static string BridgeExemptSearch { get { return "BridgeExemptSearch"; } }
        public static string PaymentSearch { get { return "PaymentSearch"; } }
        /// <summary>
        /// PermitPaymentInquiry has no tilde while PaymentInquiry does, so the two inquiry values
        /// differ in more than the Permit prefix.
        /// </summary>
        public static string PermitPaymentInquiry { get { return "PermitPaymentInquiry"; } }
        public static string PermitInquirySearch { get { return "PermitInquirySearch"; } }
        public static string NewBondSearch { get { return "NewBondSearch"; } }
        public static string UpdateBondSearch { get { return "UpdateBondSearch"; } }
        public static string BondInquirySearch { get { return "BondInquirySearch"; } }
        public static string ReprintPermitSearch { get { return "ReprintPermitSearch"; } }
        public static string WIPPermitSearch { get { return "WIPPermitSearch"; } }
        public static string InsuranceSearch { get { return "InsuranceSearch"; } }
        public static string UpdateInsuranceSearch { get { return "UpdateInsuranceSearch"; } }
        public static string SuspensionSearch { get { return "SuspensionSearch"; } }
        public static string PermitAmendment { get { return "PermitAmendment"; } }
        public static string ReinstatePermit { get { return "ReinstatePermit"; } }
        public static string RenewalPermit { get { return "RenewalPermit"; } }
        public static string NewConstruction { get { return "NewConstruction"; } }
        public static string UpdateConstrction { get { return "UpdateConstrction"; } }
        public static string RestrictionNotification { get { return "RestrictionNotification"; } }
        public static string MonthlyPaymentSearch { get { return "MonthlyPaymentSearch"; } }
        public static string SaveEnvelope { get { return "SaveEnvelope"; } }
        public static string DeleteEnvelope { get { return "DeleteEnvelope"; } }
        /// <summary>
        /// A new page action is added in the same way, as a get-only static property returning a
        /// literal that no other member returns.
        /// </summary>
        public static string AdHocReport { get { return "AdHocReport"; } }
        
        
    }
}
