/*
 * Holds string constants naming report data tables, grouped in regions by report area. Most values
 * equal their member names. A few differ, such as TitleInfo, the two Permit entries and the Inv
 * variants that append 1. Because the members are const, each value is compiled into every caller,
 * so a changed value reaches another assembly only after that assembly is rebuilt.
 */
namespace Utility.Standard.Util
{
    public static class CRTables
    {
        public const string LargeAccountRpt = "LargeAccountRpt";
        public const string LargeAccountListRpt = "LargeAccountListRpt";
        public const string ReportInfo = "ReportInfo";
        public const string SearchParameters = "SearchParameters";
        /// <summary>
        /// Built at compile time by string concatenation: ReportInfo plus "1" gives "ReportInfo1",
        /// a second table name distinct from the first.
        /// </summary>
        public const string ReportInfoInv = ReportInfo + "1";
        public const string AccountInfo = "AccountInfo";
        /// <summary>
        /// Same pattern: "AccountInfo" plus "1" yields "AccountInfo1", so renaming the AccountInfo
        /// value also changes this one.
        /// </summary>
        public const string AccountInfoInv = AccountInfo + "1";
        public const string SPAccountList = "SPAccountList";
        public const string FleetInfo = "FleetInfo";
        /// <summary>
        /// Gives "FleetInfo1", and any change to FleetInfo carries into this value.
        /// </summary>
        public const string FleetInfoInv = FleetInfo + "1";
        /// <summary>
        /// The value is "MvTitle", not the member name, so searching the code for the value string
        /// will not find TitleInfo.
        /// </summary>
        public const string TitleInfo = "MvTitle";
        public const string VehicleInfo = "VehicleInfo";
        public const string JurInfo = "JurInfo";
        public const string UserInfo = "UserInfo";
        public const string SuppInfo = "SuppInfo";
        public const string TotalInfo = "TotalInfo";
        public const string InvoiceInfo = "InvoiceInfo";
        /// <summary>
        /// Gives "InvoiceInfo1".
        /// </summary>
        public const string InvoiceInfoInv = InvoiceInfo + "1";
        public const string FeesInfo = "FeesInfo";
        /// <summary>
        /// "FeesInfoProd" is a separate key from "FeesInfo". Its suffix is written into the value,
        /// not derived from FeesInfo as the Inv entries are.
        /// </summary>
        public const string FeesInfoProd = "FeesInfoProd";
        public const string CancelPaymentFeesInfo = "CancelPaymentFeesInfo";
        public const string GrandInfo = "GrandInfo";
        public const string PackageInfo = "PackageInfo";
        public const string DocumentInfo = "DocumentInfo";
        public const string Mcs150Info = "Mcs150Info";
        public const string Comment = "Comment";
        /// <summary>
        /// "Deposit_Info" and "Cash_Info" use underscores, while the nearby "BankDepositControl"
        /// does not, so each value must be written as it stands.
        /// </summary>
        public const string Deposit_Info = "Deposit_Info";
        public const string Cash_Info = "Cash_Info";
        public const string BankDepositControl = "BankDepositControl";
        /// <summary>
        /// The value keeps the capital N in "INfo". C# string equality is case-sensitive, so
        /// "AdminFeeRevenueInfo" would be a different key.
        /// </summary>
        public const string AdminFeeRevenueINfo = "AdminFeeRevenueINfo";
        public const string OfficeStatPerformance = "OfficeStatPerformance";
        public const string CertifiedChkNotification = "CertifiedChkNotification";
        public const string Summary_Int_Ext_user = "Summary_Int_Ext_user";
        /// <summary>
        /// Holds "Permit", the same value as UWTPermit. Code that switches on the value cannot use
        /// both as case labels, and a lookup by value cannot tell them apart.
        /// </summary>
        public const string TBTPermit = "Permit";
        public const string Jurisdiction = "Jurisdiction";
        public const string PrePaid_Account = "PrePaid_Account";
        public const string SummaryRefund = "SummaryRefund";
        public const string SummaryLedger = "SummaryLedger";
        /// <summary>
        /// "DepositeFinancial" keeps its extra e, so a caller writing "DepositFinancial" would not
        /// match.
        /// </summary>
        public const string DepositeFinancial = "DepositeFinancial";
        public const string Office = "Office";
        public const string Totals = "Totals";
        public const string CodeTable = "CodeTable";
        public const string ChequeDetails_CAD = "ChequeDetails_CAD";
        public const string ChequeDetails_USD = "ChequeDetails_USD";
        public const string Payment_Receipt = "Payment_Receipt";
        public const string PaymentTypeCA = "PaymentTypeCA";
        public const string PaymentTypeUS = "PaymentTypeUS";
        public const string SubTotals = "SubTotals";
        public const string GrandTotals = "GrandTotals";
        public const string CashDrTransUS = "CashDrTransUS";
        public const string CashDrTransCA = "CashDrTransCA";
        public const string CashDrawerTrans = "CashDrawerTrans";
        /// <summary>
        /// Equal to TBTPermit, so both names stand for the one table name "Permit".
        /// </summary>
        public const string UWTPermit = "Permit";
        public const string FeeCodeDistribution = "FeeCodeDistribution";
        public const string PermitOwnerAddr = "PermitOwnerAddr";
        /// <summary>
        /// "PermitInfo" differs from the two "Permit" entries above and stays a distinct key.
        /// </summary>
        public const string PermitInfo = "PermitInfo";
        public const string RefundNotice = "RefundNotice";
        public const string Inventory = "Inventory";
        public const string DHBTF = "DHBTF";
        public const string MiscFeeInvoice = "MiscFeeInvoice";
        public const string InventoryInfo = "InventoryInfo";
        public const string DeleteVehicleRefundLetter = "DeleteVehicleRefundLetter";
        public const string AuditSummary = "AuditSummary";
        public const string TearSuspension = "TearSuspension";
        public const string Suspension = "Suspension";
        public const string CriteriaSelection = "CriteriaSelection";
        public const string Auditselection = "Auditselection";
        public const string AccountListRpt = "AccountListRpt";
        public const string SupplementTracking = "SupplementTracking";
        public const string YearEndVehicle = "YearEndVehicle";
        public const string EquipmentByUSDOT = "EquipmentByUSDOT";
        public const string TotalRemaining = "TotalRemaining";
        public const string UnitStatusInfo = "UnitStatusInfo";
        public const string OriginalsNotPaid = "OriginalsNotPaid";
        public const string CMVSmart = "CMVSmart";
        public const string CountySmart = "CountySmart";
        public const string CountyTreasurer = "CountyTreasurer";
        public const string OutstandingPartialPayment = "OutstandingPartialPayment";
        public const string SalesSmart = "SalesSmart";
        public const string CGFRenewal = "CGFRenewal";
        public const string AccountPaidReport = "AccountPaidReport";
        public const string InactiveAccount = "InactiveAccount";
        public const string AuditLetterIntent = "AuditLetterIntent";
        public const string AAVTInfo = "AAVTInfo";
        public const string License_Info = "License_Info";
        #region FuelTax
        /// <summary>
        /// Every value from here to the end of the class equals its member name. Renaming a member
        /// here without changing its string leaves the two out of step.
        /// </summary>
        public const string DecalNumbers = "DecalNumbers";

        public const string AcctssFs = "AcctssFs";

        public const string CountyReportFs = "CountyReportFs";

        public const string CountyDistRpt = "CountyDistRpt";

        public const string Cwarrant = "Cwarrant";

        public const string EOYFundsCollectedFrom = "EOYFundsCollectedFrom";

        public const string EOYFundsDistributedTo = "EOYFundsDistributedTo";

        public const string RemanufacturedPlate = "RemanufacturedPlate";

        public const string MiscFee = "MiscFee";

        public const string TaxReturnJuris = "TaxReturnJuris";

        public const string TaxReturnInfo = "TaxReturnInfo";

        public const string AuditBillingInfo = "AuditBillingInfo";

        public const string IfAuditBillingInfo = "IfAuditBillingInfo";

        public const string AuditReportData = "AuditReportData";

        /// <summary>
        /// Each Total-suffixed audit value, such as "AuditReportDataTotal", is a separate key from
        /// its base value and is not derived from it.
        /// </summary>
        public const string AuditReportDataTotal = "AuditReportDataTotal";

        public const string AuditAssessmentSummaryInfo = "AuditAssessmentSummaryInfo";

        public const string AuditAssessmentSummaryData = "AuditAssessmentSummaryData";

        public const string AuditAssessmentSummaryDataTotal = "AuditAssessmentSummaryDataTotal";

        public const string AuditSummaryInfo = "AuditSummaryInfo";

        public const string AuditSummaryData = "AuditSummaryData";

        public const string AuditSummaryDataTotal = "AuditSummaryDataTotal";

        public const string AuditSummaryJuris = "AuditSummaryJuris";

        public const string AuditSummaryJurisTotal = "AuditSummaryJurisTotal";

        public const string AuditDetailQuarterTotal = "AuditDetailQuarterTotal";

        public const string AuditDetailQuarter = "AuditDetailQuarter";

        /// <summary>
        /// The If-prefixed ledger values, such as "IfSummaryLedger", are separate from the
        /// unprefixed "SummaryLedger" defined earlier.
        /// </summary>
        public const string IfSummaryLedger = "IfSummaryLedger";

        public const string IfRefundSummaryLedger = "IfRefundSummaryLedger";

        public const string IfForeignJurFeesByMon = "IfForeignJurFeesByMon";

        public const string WriteOffData = "WriteOffData";

        public const string WriteOff = "WriteOff";

        public const string TransmittalReport = "TransmittalReport";

        public const string TransmittalLetters = "TransmittalLetters";

        public const string TransmittalReturnRefund = "TransmittalReturnRefund";

        public const string AverageMPGReport = "AverageMPGReport";

        public const string MPGReport = "MPGReport";

        public const string CarrierInfo = "CarrierInfo";

        public const string AnnualMasterFileSummary = "AnnualMasterFileSummary";

        public const string MisMatchCarrierInfo = "MisMatchCarrierInfo";

        public const string BIllingNoticeBeforeDue = "BIllingNoticeBeforeDue";

        public const string CountyGallons = "CountyGallons";

        public const string AuditStratification = "AuditStratification";

        public const string WebUnpaidtaxReturn = "WebUnpaidtaxReturn";

        public const string DecalRequest = "DecalRequest";

        public const string RefundIssued = "RefundIssued";

        public const string AuditDetail = "AuditDetail";

        public const string AvdChart = "AvdChart";

        public const string VehicleSafety = "VehicleSafety";

        public const string TaxRatesDetail = "TaxRatesDetail";

        public const string CancelNotice = "CancelNotice";

        /// <summary>
        /// "SuppFeesinfo" ends in a lowercase "info" and is separate from both "SuppInfo" and
        /// "FeesInfo".
        /// </summary>
        public const string SuppFeesinfo = "SuppFeesinfo";

        public const string TransmittalRecapByCustomer = "TransmittalRecapByCustomer";

        #endregion End FuelTax region

        #region FuelTax - 3rd level Sub reports
        /// <summary>
        /// Underscore-separated values such as "Location_Info" differ from a run-together spelling,
        /// because the underscore is part of the key.
        /// </summary>
        public const string Location_Info = "Location_Info";
        public const string RefundRequested_Info = "RefundRequested_Info";
        public const string AgingReport_Info = "AgingReport_Info";
        #endregion

        #region OSCAR Fuel Tax Reports

        public const string FTAXLedger = "FTAXLedger";
        /// <summary>
        /// This differs from FTAXLedger only by the Sub suffix, and each is its own key.
        /// </summary>
        public const string FTAXLedgerSub = "FTAXLedgerSub";

        #endregion

        #region BondReport
        public const string BondReport = "BondReport";
        #endregion

        #region EOYFundIFTAReport

        public const string IftaCrdRmv = "IftaCrdRmv";

        #endregion

        #region Add widget reports

        public const string WidgetInfo = "WidgetInfo";

        #endregion

        #region OSCAR TBT Reports

        public const string BankDepRep = "BankDepRep";

        public const string AmountDecimal = "AmountDecimal";

        public const string PaymentPlanWaive = "PaymentPlanWaive";

        public const string CHDataUploadVerifyRep = "CHDataUploadVerifyRep";

        /// <summary>
        /// This has the same stem as CHDataUploadVerifyRep with a lowercase "_sub" suffix, which
        /// makes it a separate key.
        /// </summary>
        public const string CHDataUploadVerifyRep_sub = "CHDataUploadVerifyRep_sub";

        #endregion

        #region CVR Reports
        /// <summary>
        /// None of the CVR values collides with an earlier one. For example, "LicenseInfo" here and
        /// "License_Info" above are different keys.
        /// </summary>
        public const string AuditInfo = "AuditInfo";
        public const string HearingInfo = "HearingInfo";
        public const string VehicleRejectionInfo = "VehicleRejectionInfo";
        public const string LicenseInfo = "LicenseInfo";
        public const string OrganizationOfficerInfo = "OrganizationOfficerInfo";
        public const string HazClassInfo = "HazClassInfo";
        #endregion

        #region Aging Reports
        /// <summary>
        /// "SummaryAging" differs from "AgingReport_Info" in the sub-report region, and both are
        /// kept as separate keys.
        /// </summary>
        public const string SummaryAging = "SummaryAging";
        public const string PermitWiseFees = "PermitWiseFees";
        #endregion
        /* OOSCAR/CITA - DAILY PRODUCTION & REVENUE  */
        public const string PaymentTypes = "PaymentTypes";

        // new card payment data
        public const string CC_Payment_Data = "CC_Payment_Data";
    }
}
