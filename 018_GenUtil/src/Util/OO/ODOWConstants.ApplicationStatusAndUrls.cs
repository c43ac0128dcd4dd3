/*
 * Holds the shared lookup values for the partial ODOWConstants class: short code strings for
 * permit supplement types, load codes, and application and approval statuses, plus a display-text
 * table for the status codes. It also builds report output folder paths from one configured base
 * directory, and lists application page addresses with four helpers that add an ID query parameter
 * to a routing page. Nearly every member is a plain field. The only run-time work is static
 * initialisation of the status dictionary and the folder paths, and string joining in the helpers.
 * The folder paths read the base directory once, when the nested Permit class is first
 * initialised, and later reads return those stored strings.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace GenUtil.Util.OO
{
    /// <summary>
    /// Summary description for ODOWConstants
    /// </summary>
    public partial class ODOWConstants
    {
        /// <summary>
        /// These codes are public static string fields rather than constants. They are read at run
        /// time, can be reassigned by any caller, and cannot be used as switch case labels or
        /// attribute arguments.
        /// </summary>
        public static class PermitSupplementType
        {
            public static string NEW_PERMIT = "APR";
            public static string AMEND_PERMIT = "CPR";
            public static string RENEW_PERMIT = "RWC";
            public static string REINSTATEMENT = "REI";
            public static string REPLACEMENT = "RPT";
            public static string HOLD_PERMIT = "HPT";
            public static string CANCEL_PERMIT = "CPT";
            public static string NEW_REQUEST = "VCE";
            /// <summary>
            /// The value "ST" is the same as ApplicationStatus.STALED_DATED, so a bare "ST" cannot
            /// tell a supplement type from a status unless the caller knows which group the value
            /// came from.
            /// </summary>
            public static string STALE_DATED = "ST";
            /// <summary>
            /// The last three values are spelled the same as their field names, unlike the short
            /// codes above them. A change to one of these strings changes what callers compare
            /// against.
            /// </summary>
            public static string UPDATE_PERMIT = "UPDATE_PERMIT";
            public static string BULK_HPT = "BULK_HPT";
            public static string BULK_CPR = "BULK_CPR";
        }

        /// <summary>
        /// This is a non-static class that holds only static fields, so it can be instantiated even
        /// though an instance carries no data. Every code here shares the "LS" prefix, and the
        /// codes run from four to six characters long.
        /// </summary>
        public class LoadCode
        {
            public static string CONSTRUCTION_EQUIPMENT = "LSCE";
            public static string CONSTRUCTION_EQUIPMENT_BACKHOE = "LSEB";
            public static string CONSTRUCTION_EQUIPMENT_DRILL = "LSED";
            public static string CONSTRUCTION_EQUIPMENT_DUMP_TRUCK = "LSEDT";
            public static string CONSTRUCTION_EQUIPMENT_EXCAVATOR = "LSEE";
            public static string CONSTRUCTION_EQUIPMENT_LOADER = "LSEL";
            public static string CONSTRUCTION_EQUIPMENT_ROCK_TRUCK = "LSERT";
            public static string CONSTRUCTION_EQUIPMENT_TRACKHOE = "LSET";
            public static string CONSTRUCTION_EQUIPMENT_TRACTOR_DOZER_NO_BLADE = "LSETDN";
            public static string CONSTRUCTION_EQUIPMENT_TRACTOR_DOZER_WITH_BLADE = "LSETDW";
        }

        /// <summary>
        /// These are const fields, so their values are copied into every assembly that compiles
        /// against them. A changed value takes effect elsewhere only after those assemblies are
        /// rebuilt.
        /// </summary>
        public class ApplicationStatus
        {
            public const string APPROVED = "A";
            public const string CANCELLED = "C";
            public const string CORRECTED = "CO";
            public const string DENIED = "D";
            /// <summary>
            /// "F" has the same value as ApprovalStatus.FEEDBACK, so the two groups agree for this
            /// one code.
            /// </summary>
            public const string FEEDBACK = "F";
            public const string NOT_SUBMITTED = "NS";
            public const string PENDING = "P";
            /// <summary>
            /// "R" here means REVIEW, but the same letter is ApprovalStatus.REJECTED. A stored "R"
            /// has to be read against the group it was written from.
            /// </summary>
            public const string REVIEW = "R";
            public const string SUBMITTED = "S";
            /// <summary>
            /// The field name STALED_DATED is used as it stands. Its code "ST" also appears in
            /// PermitSupplementType.STALE_DATED.
            /// </summary>
            public const string STALED_DATED = "ST";
            public const string HOLD = "HL";
            public const string INACTIVE = "IA";
            public const string DELETED = "DL";
            public const string COMPLETED = "CM";
            public const string PAID = "PD";

            /// <summary>
            /// Maps each of the fifteen status codes above to upper-case display text, one entry
            /// per constant. For example, looking up "NS" gives "NOT SUBMITTED" and looking up "ST"
            /// gives "STALED-DATED". The default comparer is ordinal and case-sensitive, so "ns" is
            /// not found. The indexer throws KeyNotFoundException for an unknown code, while
            /// TryGetValue returns false. If a duplicate key were added to the initialiser, Add
            /// would throw while the class is being initialised, and every later use of
            /// ApplicationStatus would fail. The field is readonly, but the dictionary it holds can
            /// still be changed by callers.
            /// </summary>
            public static readonly Dictionary<string, string> ApplicationStatusDictionary = new Dictionary<string, string>
            {
                { APPROVED,"APPROVED" },
                { CANCELLED,"CANCELLED" },
                { CORRECTED,"CORRECTED" },
                { DENIED,"DENIED" },
                { FEEDBACK,"FEEDBACK" },
                { NOT_SUBMITTED,"NOT SUBMITTED" },
                { PENDING,"PENDING" },
                { REVIEW,"REVIEW" },
                { SUBMITTED,"SUBMITTED" },
                { STALED_DATED,"STALED-DATED" },
                { HOLD,"HOLD" },
                { INACTIVE,"INACTIVE" },
                { DELETED,"DELETED" },
                { COMPLETED,"COMPLETED" },
                { PAID,"PAID" },
            };
        }
        /// <summary>
        /// These are mutable static strings, like PermitSupplementType, not const fields like
        /// ApplicationStatus, so they cannot be used directly in switch cases.
        /// </summary>
        public class ApprovalStatus
        {
            public static string APPROVED = "A";
            public static string REJECTED = "R";
            public static string FEEDBACK = "F";
        }
        /// <summary>
        /// Groups file system locations that all hang off one base directory taken from
        /// ODOWSettings.
        /// </summary>
        public static class ReportFolderPath
        {
            /// <summary>
            /// Read once, during static initialisation of ReportFolderPath, which starts the first
            /// time Permit reads this field. Every path below uses that captured value, so a later
            /// change to ODOWSettings.CurrentDirectory does not reach these strings.
            /// </summary>
            private static string currentDirectory = ODOWSettings.CurrentDirectory;
            /// <summary>
            /// Every field is built once, in declaration order, when Permit is first used. After
            /// that, each read returns the stored string.
            /// </summary>
            public static class Permit
            {
                /// <summary>
                /// The base and the suffix are joined with no separator in between, so
                /// CurrentDirectory has to end with one. For example, a base of C:\Data\ gives
                /// C:\Data\OOBatchProcessFiles\Transmittal\, but C:\Data gives
                /// C:\DataOOBatchProcessFiles\Transmittal\.
                /// </summary>
                public static string PermitTransmittalReportPath = currentDirectory + @"OOBatchProcessFiles\Transmittal\";
                public static string ExpiredRestrictionReportPath = currentDirectory + @"OOBatchProcessFiles\ExpiredRestriction\";                
                public static string PermitRemitalReportPath = currentDirectory + @"OOBatchProcessFiles\Remittal\";
                public static string MapsPath = currentDirectory + @"OO\Maps\";
                /// <summary>
                /// Resolves to the same folder as ShippingReportPdfPath further down, so files
                /// written through either name land together.
                /// </summary>
                public static string OOShippingReportPdfPath = currentDirectory + @"OO\ShippingReport\";
                /// <summary>
                /// Unlike its neighbours, this folder sits under the Enterprise subtree, not the OO
                /// or OOBatchProcessFiles subtrees.
                /// </summary>
                public static string OORefundNoticeReportPath = currentDirectory + @"Enterprise\EnterpriseBatchProcessFiles\OORefundNoticeReports\";
                public static string NotificationAnnualPermitReportPath = currentDirectory + @"OOBatchProcessFiles\NotificationAnnualPermit\";
                public static string UnusedRoutesReportpath = currentDirectory + @"OO\UnusedRoutesReportpath\";
                public static string RefundReportPath = currentDirectory + @"OO\RefundReport\";
                public static string PermitSummaryReportPath = currentDirectory + @"OO\PermitSummaryReport\";
                public static string HandWrittenPermitSummaryReportPath = currentDirectory + @"OO\HandWrittenPermitSummaryReport\";
                public static string RestrictionReportPath = currentDirectory + @"OO\RestrictionReport\";
                public static string RoutingDirectionAndRestrictionReportPath = currentDirectory + @"OO\RoutingDirectionAndRestrictionReport\";
                public static string HandWrittenPermitSummaryReportByBankCodePath = currentDirectory + @"OO\HandWrittenPermitSummaryReportByBankCode\";
                public static string PermitLedgerReport = currentDirectory + @"OO\PermitLedgerReport\";
                public static string GisAdhocQueryReportPath = currentDirectory + @"OO\GisAdhocQueryReportPath\";
                public static string InsuranceReportPath = currentDirectory + @"OO\InsuranceReport\";
                public static string BridgeAnalysisHandlogPath = currentDirectory + @"OO\BridgeAnalysisHandlog\";
                public static string PaymentReceiptOOPdfPath = currentDirectory + @"OO\PaymentReceiptOOReport\";
                /// <summary>
                /// The folder segments are used exactly as written. Changing their spelling points
                /// the code at a different folder on disk.
                /// </summary>
                public static string LedgerWebSummaryForOO = currentDirectory + @"OO\Legder\LedgerWebSummary\";
                /// <summary>
                /// This path uses forward slashes while most others use backslashes. Windows file
                /// APIs accept either separator, but a plain string comparison against a backslash
                /// form of the same folder will not match.
                /// </summary>
                public static string ReprintMerge = currentDirectory + @"OO/PrintPermit/Reprint/";
                public static string PrintPermitPdfPath = currentDirectory + @"OO/PrintPermit/Pdf/";
                public static string InvoicePdfPath = currentDirectory + @"OO\InvoiceReportFilePath\Pdf\";
                public static string TruckImages = currentDirectory + @"OO\TruckImages\";
                public static string AnnualPermitBarcodePath = currentDirectory + @"OO\PrintPermit\Barcode\";
                public static string VceReportPath = currentDirectory + @"OO\PrintPermit\VCE\";
                /// <summary>
                /// The folder names here contain spaces, and these are kept as part of the path.
                /// </summary>
                public static string EscortTypeReportPath = currentDirectory + @"OO/Escorted Loads by Type/";
                public static string PermitIssuanceSummaryReportPath = currentDirectory + @"OO/Permit Issuance Summary/";
                public static string PermitApplicationWorkflowQueueReportPath = currentDirectory + @"OO/Permit Application Workflow Queue Details/";
                public static string TransactionrevenueReportPath = currentDirectory + @"OO\Transaction Revenue\";                
                public static string PaymentReceiptPdfPath = currentDirectory + @"OO\PaymentReceipt\Pdf\";                
                public static string MapImages = currentDirectory + @"OO/MapImages/";
                public static string ApplicationFromPdfPath = currentDirectory + @"OO\ApplicationFromPdfPath\";
                public static string PermitAttachmentPdfPath = currentDirectory + @"OO\PermitAttachmentPdfPath\";
                public static string ApplicationFromPdfTempPath = currentDirectory + @"OO\PermitAttachmentPdfTempPath\";
                public static string ApplicationCertificatePath = currentDirectory + @"OO\ApplicationCertificatePath\";
                public static string ShippingReportPdfPath = currentDirectory + @"OO\ShippingReport\";
                public static string RenewalNoticePdfPath = currentDirectory + @"OO/RenewalNotice/";
                /// <summary>
                /// The batch-process paths from here down mix both separator styles. They all sit
                /// under OOBatchProcessFiles or OO, below the same base directory.
                /// </summary>
                public static string ExpiredPermitReportPath = currentDirectory + @"OOBatchProcessFiles/ExpiredPermits/";
                public static string RenewalNoticeBatchProcess = currentDirectory + @"OOBatchProcessFiles/RenewalNotice/";
                public static string ExpirationReminderNoticeReportPath = currentDirectory + @"OOBatchProcessFiles/ExpirationReminderNotice/";
                public static string StaleDatedPermitReportPath = currentDirectory + @"OOBatchProcessFiles/StaleDatedPermits/";
                public static string DailyDetailOOReport = currentDirectory + @"OO/DailyDetail/";
                public static string SummaryLedgerOOReport = currentDirectory + @"OO/SummaryLedger/";
                public static string DailyLedgerOOReport = currentDirectory + @"OO/DailyLedger/";                
                public static string ProductionPermitReport = currentDirectory + @"OO\ProductionPermitReport\";
                public static string RevenuePermitReport = currentDirectory + @"OO\RevenuePermitReport\";
                public static string DailyProductionRevenue = currentDirectory + @"OO/DailyProductionRevenue/";
                public static string WebProUserImagePathOO = currentDirectory + @"OO\WebProcessingfiles\";
                public static string RestrictionNotificationReportPath = currentDirectory + @"OOBatchProcessFiles/Restriction Notification/";
                public static string RestrictionReportPdfPath = currentDirectory + @"OO/TemporaryRestrictionReport/";
                public static string HoldQueueBatchReportPath = currentDirectory + @"OOBatchProcessFiles/Hold Queue Batch/";
                public static string UpcomingRestrictionExpirationReportPath = currentDirectory + @"OOBatchProcessFiles/Upcoming Restriction Expiration/";
                /// <summary>
                /// This is a subfolder of the RenewalNoticeBatchProcess folder, but it is written
                /// with backslashes where that path uses forward slashes. The two strings therefore
                /// share no common prefix beyond the base, even though one folder is inside the
                /// other.
                /// </summary>
                public static string RenewalNoticeBatchProcessSFTP = currentDirectory + @"OOBatchProcessFiles\RenewalNotice\SFTP\";
                public static string CoverSheet = currentDirectory + @"OO\Cover Sheet\";
                /// <summary>
                /// This is a full file path ending in a file name, not a folder, and it sits under
                /// the IRP subtree. Callers cannot append a file name to it the way they do with
                /// the other entries.
                /// </summary>
                public static string HandLogTempFilePath = currentDirectory + @"IRP\Handlog\HandlogExcel.xls";
                public static string PermitProductionRevenueReportPath = currentDirectory + @"OO/PermitProductionRevenue/";
                public static string PermitProductionDetailReportPath = currentDirectory + @"OO/PermitProductionDetail/";
                public static string PermitProductionSummaryReportPath = currentDirectory + @"OO/PermitProductionSummary/";
            }
        }
        /**
   * This class wraps the urls constants.
   */
        public static partial class Urls
        {
            /// <summary>
            /// Addresses that start with "~/" are relative to the application root. ASP.NET methods
            /// such as Response.Redirect and Control.ResolveUrl turn them into real URLs, but a
            /// browser cannot follow them as they stand.
            /// </summary>
            public const string MAIN_MENU_ACKNOWLEDGE = "~/Irp/IrpMainMenuAcknowledge.aspx";
            public const string PAGECONTROLLER_FORM = "~/Irp/PageController.aspx";
            public const string PERMIT_ACCOUNT_SEARCH = "~/Account/AccountSearch.aspx";
            public const string PERMIT_ACCOUNT_PAGE = "~/Account/AccountDetails.aspx";
            public const string PERMIT_ACCOUNT_INQUIRY = "~/Account/AccountInquiry.aspx";

            public const string PERMIT_VEHICLE_INQUIRY = "~/vehicle/VehicleInquiry.aspx";
            public const string PERMIT_VEHICLE_PAGE = "~/Vehicle/VehicleDetails.aspx";
            public const string PERMIT_VEHICLE_SEARCH = "~/Vehicle/VehicleSearch.aspx";

            public const string PERMIT_BRIDGE_SEARCH = "~/Bridge/BridgeSearch.aspx";
            public const string PERMIT_BRIDGE_PAGE = "~/Bridge/BridgeDetail.aspx";
            public const string PERMIT_ODOW = "~/Permit/PermitDetails.aspx";
            /// <summary>
            /// The path segment contains a space, which browsers send as %20.
            /// </summary>
            public const string TRIP_PERMIT_SEARCH = "~/Trip Permit/TripPermitSearch.aspx";
            public const string TRIP_PERMIT_DETAILS = "~/Trip Permit/TripPermitDetails.aspx";

            public const string PERMIT_INQUIRY = "~/Permit/PermitInquiry.aspx";
            /// <summary>
            /// The constant name is used as it stands.
            /// </summary>
            public const string PEMIT_SEARCH = "~/Permit/PermitSearchPage.aspx";
            public const string BOND_INQUIRY = "~/Bond Maintainence/BondInquiry.aspx";
            public const string VALIDATE_CERTIFICATE = "~/Certificate/ValidateCertificate.aspx";
            public const string DOCUMENT_DETAILS = "~/Document/DocumentDetails.aspx";

            public const string OD_PAGE_CONTROLLER = "~/ODPageController.aspx";

            public const string OO_POPUP_CONTROLLER = "~/OOPopupPageController.aspx";

            public const string PERMITENTERPRISEPAGE = "~/ODOWEnterprise.aspx";

            /// <summary>
            /// This address has no "~/" or "/" prefix, so it resolves relative to the current
            /// request's folder. The page it reaches depends on where the caller sits.
            /// </summary>
            public const string PERMIT_AUTOMATED_ROUTE_PAGE = "AutomatedRouting/NewMap.aspx";
            public const string PERMIT_ROUTE_PAGE = "~/Routing/NewMap.aspx";
            public const string PERMIT_LOADDIMENSION_PAGE = "~/LoadDimension/LoadDimensionDetails.aspx";
            public const string PERMIT_CONDITION_PAGE = "~/Permit/PermitConditions.aspx";
            public const string PERMIT_SVC = "~/Permit/SVC.aspx";
            public const string PERMIT_BILLING_PAGE = "~/Billing/Billing.aspx";
            public const string PERMIT_PAYMENT_PAGE = "~/Payment/MonthlyPaymentBilling.aspx";
            public const string MAIN_MENU = "~/ODOW_Default.aspx";

            public const string SUPP_INQUIRY = "~/Supplement/SupplementInquiry.aspx";
            public const string AMEND_PERMIT = "~/Supplement/SupplementSearch.aspx";
            public const string REPLACE_PERMIT = "~/Supplement/ReplacePermitSearch.aspx";
            public const string REPLACE_PERMIT_DETAILS = "~/Supplement/ReplacePermitDetails.aspx";
            /// <summary>
            /// The hold, cancel and maintenance constants in this block point to the same two pages
            /// used for replacement. The page address alone does not tell these actions apart.
            /// </summary>
            public const string HOLD_PERMIT = "~/Supplement/ReplacePermitSearch.aspx";
            public const string HOLD_PERMIT_DETAILS = "~/Supplement/ReplacePermitDetails.aspx";
            public const string CANCEL_PERMIT = "~/Supplement/ReplacePermitSearch.aspx";
            public const string CANCEL_PERMIT_DETAILS = "~/Supplement/ReplacePermitDetails.aspx";
            public const string PERMIT_MAINTENANCE = "~/Supplement/ReplacePermitSearch.aspx";
            public const string PERMIT_MAINTENANCE_DETAILS = "~/Supplement/ReplacePermitDetails.aspx";

            public const string CANCEL_PAYMENT = "~/Payment/CancelPaymentSearch.aspx";
            public const string MONTHLY_PAYMENT = "~/Payment/MonthlyPayment.aspx";

            public const string WIP_SEARCH = "~/WIP/WipSearchPage.aspx";

            public const string MONTHLY_BATCH = "~/Billing/MonthlyBatchProcess.aspx";
            public const string VIEW_REPORTS = "~/Reprint/ViewReport.aspx";
            public const string REPRINT_PERMIT = "~/Reprint/ReprintPermit.aspx";
            /// <summary>
            /// These three reprint constants share one page, so the address alone does not say
            /// which reprint is meant.
            /// </summary>
            public const string REPRINT_SHIPPING = "~/Reprint/ReprintPermit.aspx";
            public const string REPRINT_RENEWAL = "~/Reprint/ReprintPermit.aspx";
            public const string REPRINT_BRIDGE_ANALYSIS_REPORT = "~/Reprint/BridgeAnalysisReport.aspx";
            public const string REPRINT_STATEMENT = "~/Reprint/ReprintStatement.aspx";

            public const string ENTINTERMEDIATEPAGE = "~/Enterprise/IntermediatePage.aspx";
            public const string ENTERPRISE_POST_PAYMENT = "~/Enterprise/payment/EntPostPayment.aspx";

            /// <summary>
            /// A leading "/" without "~" is resolved from the site root, not the application root.
            /// When the application runs in a virtual directory, this reaches a different place
            /// than a "~/" address would.
            /// </summary>
            public const string ADD_CONSTRUCTION = "/Restriction/AddConstruction.aspx";
            public const string ROUTING_CONFIG = "/AutomatedRouting/RoutingAlgConfig.aspx";
            public const string UPDATE_CONSTRUCTION = "~/Construction/ConstructionInquiryByCounty.aspx";
            public const string CONSTRUCTION_INQUIRY = "~/Construction/ConstructionInquiry.aspx";
            public const string BOND_SEARCH = "~/Bond Maintainence/BondSearchPage.aspx";
            public const string INSURANCE_SEARCH = "~/Insurance/InsuranceSearchPage.aspx";
            public const string INSURANCE_INQUIRY = "~/Insurance/InsuranceInquiry.aspx";
            public const string RENEWAL_PERMIT = "~/Supplement/SupplementSearch.aspx";
            public const string MONTHLY_BILLING_INQUIRY = "~/Payment/MonthlyBillingInquiry.aspx";
            public const string SUPPLEMENT_SEARCH = "~/DocumentTracking/SupplementSearch.aspx";
            public const string PERMIT_REQUEST_QUEUE = "~/WIP/PermitApproval.aspx";
            public const string DIMENSION_CONFIGURATION = "~/Permit/DimensionConfiguration.aspx";
            public const string ROUTING_DIMENSION_CONFIGURATION = "~/Permit/RoutingDimensionConfiguration.aspx";
            public const string WORKFLOW_DIMENSION_CONFIGURATION = "~/Permit/WorkFlowDimensionConfiguration.aspx";
            public const string RESTRICTION_NOTIFICATION = "/Restriction/ConstructionBatch.aspx";
            public const string REBUILD_DATASET = "/Restriction/BuildNetworkDataset.aspx";
            public const string VERIFICATION = "~/Permit/Verification.aspx";
            public const string EDIT_CONSTRUCTION = "/Restriction/EditRestriction.aspx";
            /// <summary>
            /// This is the site-root form of the page that PERMIT_AUTOMATED_ROUTE_PAGE reaches
            /// relatively. GiveSaveEnvelope below does not use this constant.
            /// </summary>
            public const string SAVE_ENVELOPE = "/AutomatedRouting/NewMap.aspx";
            public const string LOAD_ENVELOPE = "/AutomatedRouting/EnvelopeInquiry.aspx";
            public const string RESTRICTION_REPORT = "/Restriction/RestrictionReportInquiry.aspx";
            public const string UPDATE_RESTRICTION = "/Restriction/UpdateRestriction.aspx";
            public const string RESTRICTION = "~/Restriction/Restriction.aspx";
            public const string ROUTING = "~/AutomatedRouting/Routing.aspx";
            public const string ROUTING_POPUP = "~/Routing/Routing.aspx";
            /// <summary>
            /// This is a site-root address, different from PAGECONTROLLER_FORM, which points under
            /// ~/Irp.
            /// </summary>
            public const string ROUTING_PAGECONTROLLER = "/PageController.aspx";

            public const string PAYMENT_COLLECTION = "~/Payment/PaymentCollection.aspx";
            public const string ESCROW_DEPOSIT = "~/Enterprise/Payment/EscrowDeposit.aspx";
            public const string ENTERPRISE_ACKNOWLEDGE = "~/Enterprise/Acknowledge.aspx";
            public const string ADHOC_REPORT = "~/Reprint/AdHocReport.aspx";
            public const string CODE_TABLE_MAINTENANCE = "~/Permit/CodeTableMaintenance.aspx";
            public const string LEDGER_REPORTS = "~/LedgerReport/LedgerReport.aspx";
            public const string CREATE_TEMPLATE = "~/Correspondence/LetterTemplate.aspx";
            public const string FEES_MAINTENANCE = "~/Permit/FeesCodeMaintenance.aspx";
            public const string VIEW_LETTER = "~/Correspondence/ViewLetters.aspx";
            public const string LETTER_NOTIFICATION = "~/Correspondence/NotificationDetails.aspx";
            public const string FREE_ENTRY_LETTER = "~/Correspondence/FreeFormEntryLetter.aspx";
            public const string EDIT_TEMPLATE = "~/Correspondence/EditTemplate.aspx";
            public const string CREATE_ANNOUNCEMENT = "~/Announcement/Create_Announcement.aspx";
            public const string EDIT_ANNOUNCEMENT = "~/Announcement/Edit_Announcement.aspx";
            /// <summary>
            /// This entry points to a schema file, not a page.
            /// </summary>
            public const string CRYSTAL_REPORT_XSD = "~/Permit Report/CrystalReport.xsd";
            public const string PERMIT_SUMMARY_REPORT = "~/Permit/PermitSummaryReport.aspx";
            public const string ODOW_INTERMEDIATE = "~/IntermediatePage.aspx";
            public const string PERMIT_WIZARD = "~/Wizard/PWizardStartup.aspx";
            public const string NEW_PERMIT_WIZARD = "~/Wizard/NewPermitForWizard.aspx";
            public const string PERMIT_DEFINITION = "~/Permit/PermitDefinition.aspx";
            /// <summary>
            /// The submit and pending constants share one page, so the address does not separate
            /// the two modes.
            /// </summary>
            public const string ODOW_FUNC_WEBPROCESSING_SUBMIT = "~/WebProcess/WebProcessingSubmitNPendingForm.aspx";
            public const string ODOW_FUNC_WEBPROCESSING_PENDING = "~/WebProcess/WebProcessingSubmitNPendingForm.aspx";
            public const string VEHICLE_CONFIGURATION_EVALUATION = "~/vehicle/VehicleConfigurationSearch.aspx";
            public const string VEHICLE_CONFIG_EVAL_DETAILS = "~/vehicle/VehicleConfigurationDetails.aspx";
            public const string VEHICLE_SELECTION_DETAILS = "~/vehicle/VehicleSelectionDetails.aspx";
            public const string POST_PAYMENT = "~/PostPayment.aspx";

            /* DTC-886 MOBILE VIEW URLS START */

            public const string PERMIT_MOBILE_MENU = "~/PermitMobileView/MVPermitMenu.aspx";
            public const string PERMIT_MOBILE_ACCOUNTDTLS = "~/PermitMobileView/MVPermitDtls.aspx";
            public const string PERMIT_MOBILE_PAGE_CONTROLLER = "~/PermitMobileView/MVPageController.aspx";
            public const string PERMIT_MOBILE_SRCH_TRIP_PERMIT = "~/PermitMobileView/MVTripPermitSrch.aspx";
            public const string MV_PAYMENT_COLLECTION = "~/PermitMobileView/MVPaymentCollection.aspx";
            public const string MV_BILLING = "~/PermitMobileView/MVBilling.aspx";
            /// <summary>
            /// This is a route-style path under the site root with no .aspx page. It is resolved by
            /// whatever handles that route, not by a Web Forms file.
            /// </summary>
            public const string LOGIN = "/Login/ProcessRequest/Login";


            /* DTC-886 MOBILE VIEW URLS END */
            public static string GiveSaveEnvelope()
            {
                // Builds the ROUTING page address with a fixed ID. The result is
                // "~/AutomatedRouting/Routing.aspx?ID=SAVEENVELOPE", which still needs "~"
                // resolution before a browser can use it.
                string action = "SAVEENVELOPE";
                string saveEnvelope = Urls.ROUTING + "?ID=" + action;
                return saveEnvelope;
            }

            /// <summary>
            /// Uses ROUTING_POPUP (~/Routing/Routing.aspx), not ROUTING, with the caller's action
            /// as the ID. For example, "LOADENVELOPE" gives
            /// "~/Routing/Routing.aspx?ID=LOADENVELOPE". A null action becomes
            /// "~/Routing/Routing.aspx?ID=", because string concatenation treats null as empty. The
            /// action is appended without URL encoding, so it must already be valid inside a query
            /// string.
            /// </summary>
            public static string GiveLoadEnvelope(string action)
            {
                string saveEnvelope = Urls.ROUTING_POPUP + "?ID=" + action;
                return saveEnvelope;
            }
            public static string GiveDeleteEnvelope()
            {
                // Targets the same ROUTING page as the save helper, with ID=DELETEENVELOPE. The
                // receiving page tells the two operations apart only by this value.
                string action = "DELETEENVELOPE";
                string saveEnvelope = Urls.ROUTING + "?ID=" + action;
                return saveEnvelope;
            }
            public static string GiveRoutingAlgoConfig()
            {
                // Targets ROUTING_POPUP with ID=ROUTINGALGOCONFIG, giving
                // "~/Routing/Routing.aspx?ID=ROUTINGALGOCONFIG". This is not the ROUTING_CONFIG
                // page address declared above.
                string action = "ROUTINGALGOCONFIG";
                string saveEnvelope = Urls.ROUTING_POPUP + "?ID=" + action;
                return saveEnvelope;
            }
        }
    }
}
