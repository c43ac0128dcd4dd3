/*
 * Holds a flat set of public string constants that name help modules. The class has no state and
 * no behavior. HelpUtil.setHelpLink takes a module name as a plain string and compares it against
 * "TransactionSearch", which is the value of one of these keys. It then passes the name on
 * unchanged to HelpVo.getContent, together with a function name and the user's language from the
 * session. Each member is const, so its value is compiled into any code that references it, and
 * changing a value means rebuilding those callers. Lookups go by each member's string value, not
 * by the member's name.
 */
namespace GenUtil.Util
{
	/// <summary>
	/// This is an ordinary public class rather than a static one, so it can be instantiated, but an
	/// instance carries nothing. Refer to the members through the type name.
	/// </summary>
	public class HelpModule
	{
		/// <summary>
		/// HelpUtil.getHelpFile compares ApplicationType against its own "IRP" literal, not against
		/// this member. Changing this value therefore does not change which help page is chosen.
		/// </summary>
		public const string IRP = "IRP";

		public const string NewAccount = "NewAccount";

		public const string AddAccount = "AddAccount";

		public const string AddFleet = "AddFleet";

		public const string AddJurisdictionDistance = "AddJurisdictionDistance";

		public const string AddWeightGroup = "AddWeightGroup";

		public const string AddVehicle = "AddVehicle";

		public const string PaymentDetails = "PaymentDetails";

		public const string CredentialAssignment = "CredentialAssignment";

		public const string CorrectInventory = "CorrectInventory";

		public const string WorkInProgress = "WorkInProgress";

		public const string DocumentUpdate = "DocumentUpdate";

		/// <summary>
		/// This member holds the same value as DocumentUpdate, so passing either one asks for the
		/// same help module.
		/// </summary>
		public const string ScanningDocument = "DocumentUpdate";

		public const string FleetSearch = "FleetSearch";

		public const string SupplementFunctions = "SupplementFunctions";

		public const string FleetRenewal = "FleetRenewal";

		public const string UpdateAccount = "UpdateAccount";

		public const string UpdateFleet = "UpdateFleet";

		public const string UpdateWeightGroup = "UpdateWeightGroup";

		public const string ProcessVehicle = "ProcessVehicle";

		public const string BillingProcess = "BillingProcess";

		public const string PaymentAndCredentials = "PaymentAndCredentials";

		public const string ReplaceVehicle = "ReplaceVehicle";

		public const string DeleteVehicle = "DeleteVehicle";

		public const string AddJurisdiction = "AddJurisdiction";

		public const string ReplaceCabCard = "ReplaceCabCard";

		public const string FleetToFleetTransfer = "FleetToFleetTransfer";

		public const string ReplacePlate = "ReplacePlate";

		public const string ChangeCarrierType = "ChangeCarrierType";

		public const string AmendVehicleWithFee = "AmendVehicleWithFee";

		public const string AmendVehicleWithoutFee = "AmendVehicleWithoutFee";

		public const string ChangeOperatingAs = "ChangeOperatingAs";

		public const string VINCorrection = "VINCorrection";

		public const string Reinstatement = "Reinstatement";

		public const string Combined = "Combined";

		public const string ReplaceValidationSticker = "ReplaceValidationSticker";

		public const string DoDistance = "DoDistance";

		public const string DoVehicle = "DoVehicle";

		public const string UNDOVehicle = "UNDOVehicle";

		public const string EnquiryFunction = "EnquiryFunction";

		public const string AdditionalFunctions = "AdditionalFunctions";

		public const string AccountMaintenance = "AccountMaintenance";

		public const string FleetMaintenance = "FleetMaintenance";

		public const string VehicleStatusMaintenance = "VehicleStatusMaintenance";

		public const string ReprintFunctionality = "ReprintFunctionality";

		public const string ReprintRenewalNotice = "ReprintRenewalNotice";

		public const string ReprintFeeNotice = "ReprintFeeNotice";

		public const string ReprintCabCards = "ReprintCabCards";

		public const string ReprintShippingDocument = "ReprintShippingDocument";

		public const string ReprintVehiclePermit = "ReprintVehiclePermit";

		public const string ReprintMV1_MV2 = "ReprintMV1_MV2";

		public const string AdministrativeFunctions = "AdministrativeFunctions";

		public const string Reports = "Reports";

		public const string AnnualAuditActivity = "AnnualAuditActivity";

		public const string TransmittalReport = "TransmittalReport";

		public const string AdministrationFeeRevenue = "AdministrationFeeRevenue";

		public const string OfficeStatistics = "OfficeStatistics";

		public const string ViewCertifiedChequeNotification = "ViewCertifiedChequeNotification";

		public const string Ledger = "Ledger";

		public const string BatchProcesses = "BatchProcesses";

		public const string Overview = "Overview";

		public const string EstimateDistance = "EstimateDistance";

		public const string TransmittalReports = "TransmittalReports";

		public const string RemittalProcess = "RemittalProcess";

		public const string RenewalNotice = "RenewalNotice";

		public const string RMS = "RMS";

		public const string StaleDate = "StaleDate";

		public const string SalesTax = "SalesTax";

		public const string GenerateAddressLabel = "GenerateAddressLabel";

		public const string UpdateSupplementEffectiveDate = "UpdateSupplementEffectiveDate";

		public const string ChangeOperating = "ChangeOperating";

		public const string WebProcessingSubmit = "WebProcessingSubmit";

		public const string AuditSelection = "AuditSelection";

		public const string AuditProcessing = "AuditProcessing";

		public const string AuditGenerateFile = "AuditGenerateFile";

		public const string Client = "Client";

		public const string CashDrawer = "CashDrawer";

		public const string Enquiry = "Enquiry";

		public const string BusinessDay = "BusinessDay";

		public const string Initialize = "Initialize";

		public const string Hold = "Hold";

		public const string Maintain = "Maintain";

		public const string TransactionEnquiry = "TransactionEnquiry";

		public const string ReconcileEnquiry = "ReconcileEnquiry";

		public const string Reconcile = "Reconcile";

		public const string Deposit = "Deposit";

		public const string ReconcileAdjustment = "ReconcileAdjustment";

		public const string AdjustDiscardDeposit = "AdjustDiscardDeposit";

		/// <summary>
		/// The value is "Payment", not the member name. A lookup made through this member uses
		/// "Payment" as the module key, so renaming the member leaves lookups unchanged, but
		/// editing the string changes them.
		/// </summary>
		public const string EntPayment = "Payment";

		public const string CartPayment = "CartPayment";

		public const string PaymentCollcetion = "PaymentCollection";

		public const string PostPayment = "PostPayment";

		public const string PrePaidDeposit = "PrePaidDeposit";

		public const string CancelPrePaid = "CancelPrePaid";

		public const string Refund = "Refund";

		public const string RefundApproval = "RefundApproval";

		public const string RefundEnquiry = "RefundEnquiry";

		public const string CancelPayment = "CancelPayment";

		public const string CancelCreditCardPayment = "CancelCreditCardPayment";

		public const string PrePaidStoredCredittoRefund = "PrePaidStoredCredittoRefund";

		public const string PrePaidStoredCreditEnquiry = "PrePaidStoredCreditEnquiry";

		public const string IRPPermit = "IRPPermit";

		public const string UnladenWeightPermit = "UnladenWeightPermit";

		public const string TemporaryBreakdownPermit = "TemporaryBreakdownPermit";

		public const string PermitInquiry = "PermitInquiry";

		public const string PermitReprint = "PermitReprint";

		public const string Administrative = "Administrative";

		public const string User = "User";

		public const string UpdateUser = "UpdateUser";

		public const string ResetPassword = "ResetPassword";

		public const string ChangePassword = "ChangePassword";

		public const string Role = "Role";

		public const string CreateRole = "CreateRole";

		public const string EditRole = "EditRole";

		public const string Jurisdiction = "Jurisdiction";

		public const string UpdateJurisdiction = "UpdateJurisdiction";

		public const string EnquiryJurisdiction = "EnquiryJurisdiction";

		public const string AdminFee = "AdminFee";

		public const string UserActivity = "UserActivity";

		public const string DepositFinancialSummary = "DepositFinancialSummary";

		public const string PrePaidStoredCredit = "PrePaidStoredCredit";

		public const string BankDepositSummary = "BankDepositSummary";

		public const string AdminReport = "AdminReport";

		public const string AdHoc = "AdHoc";

		public const string Transaction = "Transaction";

		public const string BatchProcess = "BatchProcess";

		public const string MergeCustomer = "MergeCustomer";

		public const string EmailManagement = "EmailManagement";

		public const string EditTemplate = "EditTemplate";

		public const string SenderRecipientManagement = "SenderRecipientManagement";

		public const string Correspondence = "Correspondence";

		public const string Reprint = "Reprint";

		public const string ForgotPassword = "ForgotPassword";

		public const string WebProcessing = "WebProcessing";

		public const string AccountSearch = "AccountSearch";

		public const string AccountDetails = "AccountDetails";

		public const string AccountInquiry = "AccountInquiry";

		public const string PermitSearch = "PermitSearch";

		public const string PermitSearchExternal = "PermitSearchExternal";

		public const string PermitSearchInternal = "PermitSearchInternal";

		public const string General = "General";

		public const string GeneralExternal = "GeneralExternal";

		public const string LoadAndDimensions = "LoadAndDimensions";

		public const string LoadDimensionExternal = "LoadDimensionExternal";

		public const string SVC = "SVC";

		public const string Conditions = "Conditions";

		public const string Billing = "Billing";

		public const string BillingExternal = "BillingExternal  ";

		public const string DefinitionGeneral = "DefinitionGeneral";

		public const string DefinitionFeesAndLogic = "DefinitionFeesAndLogic";

		public const string DefinitionConditions = "DefinitionConditions";

		/// <summary>
		/// HelpUtil treats this key specially. When the session's CurrentAction is BULK_CPR or
		/// BULK_HPT, that action replaces the function name in the lookup. For example,
		/// TransactionSearch with CurrentAction "BULK_HPT" calls
		/// HelpVo.getContent("TransactionSearch", "BULK_HPT", language). That check uses == on
		/// strings, so it matches only this exact text, case included.
		/// </summary>
		public const string TransactionSearch = "TransactionSearch";

		public const string CertificateSearch = "CertificateSearch";

		public const string ValidateCertificate = "ValidateCertificate";

		public const string TransactionsRevenue = "TransactionsRevenue";

		public const string ProductionRevenueSearch = "ProductionRevenueSearch";

		public const string DailyProductionRevenueSearch = "DailyProductionRevenueSearch";

		public const string EscortedLoadsByType = "EscortedLoadsByType";

		public const string MonitoringWorkflow = "MonitoringWorkflow";

		public const string UpdateDocumentOO = "UpdateDocumentOO";

		public const string LedgerReport = "LedgerReport";

		public const string Workflow = "Workflow";

		public const string Inquiry = "Inquiry";

		public const string WIP = "WIP";

		public const string PermitQueue = "PermitQueue";

		public const string Submit = "Submit";

		public const string Pending = "Pending";

		public const string TransactionInquiry = "TransactionInquiry";

		public const string Routing = "Routing";

		public const string JalrotorCommonCorridor = "JalrotorCommonCorridor";

		public const string Restriction = "Restriction";

		public const string RestrictionReport = "RestrictionReport";

		/// <summary>
		/// Adding a key here only gives callers a name to pass. The text shown comes from the
		/// HelpVo that HelpUtil builds by deserializing ~/Xml/HelpVo.xml on each lookup, and
		/// matching content is looked up in what that file holds.
		/// </summary>
		public const string Configurability = "Configurability";
	}
}
