/*
 * Holds constants, code-to-text lookup tables, application-relative page paths and small URL
 * helpers that other code reads by name. Nearly every member is static. The one instance
 * constructor only copies two settings objects into static fields, and EntPhyAddJuris and
 * LedgerReportTypes read those fields later, so an instance must be built before either property
 * is read. GiveIFTAFunctionSeq turns a function code into an ordered list of module names, and
 * GiveUrl turns each of those names into a page path. Each dictionary or collection property
 * builds a new collection on every read.
 */
using System.Collections.Generic;
using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    public partial class IFTAConstants
    {
        #region Declarations

        /// <summary>
        /// Set only by the constructor and read by EntPhyAddJuris. It stays null until an
        /// IFTAConstants instance has been built. Because the field is static, each new instance
        /// replaces the value for every caller in the process.
        /// </summary>
        static IAppSettings appSettings;
        /// <summary>
        /// Set only by the constructor and read by LedgerReportTypes for its
        /// ForeignJurSummaryReport flag. Like appSettings, it is shared process-wide, null until
        /// the first construction and overwritten by each later one. GetRetrunYears does not use
        /// it; that method reads Constants.UtilSettings instead.
        /// </summary>
        static IUtilSettings utilSettings;

        /// <summary>
        /// These five tax codes carry the same text as the matching static fields of
        /// TaxReturnFeeTypes. As const values they are compiled into each caller and can serve as
        /// switch case labels, which the static fields cannot. A change to one copy does not reach
        /// the other, so both have to be edited together.
        /// </summary>
        public const string BTAX = "BTAX";
        public const string OTAX = "OTAX";
        public const string BINT = "BINT";
        public const string OINT = "OINT";
        public const string TPEN = "TPEN";

        /// <summary>
        /// ADJ, AINT and PPEN also appear as writable static fields of TaxReturnFeeTypes with
        /// identical text. ADDI has no counterpart there.
        /// </summary>
        public const string ADDI = "ADDI";
        public const string AINT = "AINT";
        public const string ADJ = "ADJ";
        public const string PPEN = "PPEN";

        public const int ExpYear = 2009;
        public const int EffYear = 2009;
        /// <summary>
        /// These four codes are the keys of NonFilerNonPayerBatchProcessTypes. That table is built
        /// from these constants rather than from literals, so editing a value here also changes its
        /// key there.
        /// </summary>
        public const string NONFILER_WARNING_LETTER = "NFWL";
        public const string NONFILER_REVOCATION_PROCESS = "NFRP";
        public const string NONPAYER_FIRST_ASSESSMENT_LETTER = "NPFL";
        public const string NONPAYER_REVOCATION_PROCESS = "NPRP";
        /// <summary>
        /// The letter-type codes in this block are all four characters long, while the process
        /// identifier strings are longer. None of the constants from here to the end of the block
        /// is referenced by any other member of this class. Treat the values as fixed, opaque text.
        /// </summary>
        public const string NONFILER_FIRST_NOTICE_PROCESS_UID = "NFFLOOSPROCESS";
        public const string NONFILER_FIRST_LETTER_TYPE_SUSPENSION = "NFFS";
        public const string NONFILER_FIRST_NOTICE_PROCESS_UID_SUSPENSION = "NFFLOOSSTATUSPROCESS";
        public const string NONFILER_SECOND_LETTER_TYPE_REVOCATION = "NFSL";
        public const string NONFILER_SECOND_NOTICE_PROCESS_UID_REVOCATION = "NFSLOORPROCESS";
        public const string NONFILER_SECOND_NOTICE_PROCESS_UID_REVOCATION_STATUS = "NFSLOORSTATUSPROCESS";
        public const string NONFILER_INTENT_TO_SUSP_LETTER_TYPE = "ITSL";
        public const string NONFILER_INTENT_TO_SUSP_PROCESS_UID = "NFITSPROCESS";
        public const string NONFILER_SUSPENSION_LETTER_TYPE = "SNFL";
        public const string NONFILER_SUSPENSION_PROCESS_UID = "SNFLPROCESS";
        /// <summary>
        /// The non-payer codes here begin with a digit, unlike the non-filer ones above. Code that
        /// checks these strings must not assume they start with a letter.
        /// </summary>
        public const string NONPAYER_INTENT_TO_SUSP_LETTER_TYPE = "2STB";
        public const string NONPAYER_INTENT_TO_SUSP_PROCESS_UID = "2STBPRCS";
        public const string NONPAYER_SUSPENSION_LETTER_TYPE = "SNPA";
        public const string NONPAYER_SUSPENSION_PROCESS_UID = "SNPAPRCS";
        /// <summary>
        /// TRANSMITTAL_PROCESS is the only constant in this block whose value contains a space.
        /// </summary>
        public const string TRANSMITTAL_PROCESS = "TRANSMITTAL PROCESS";
        public const string BatchUser = "BatchUser";
        public const string RefundRegisterGeneration = "RefundRegisterGeneration";
        /// <summary>
        /// The audit codes follow the same shape as the non-filer ones: four-character types such
        /// as AUFL and AOSS sit next to longer process identifier strings.
        /// </summary>
        public const string AUDIT_FIRST_ASSESSMENT_LETTER = "AUFL";
        public const string AUDIT_REVOCATION_PROCESS = "AURP";
        public const string AUDIT_LETTER_SUSPENSION_PROCESS_UID = "AUDTOOSLPROCESS";
        public const string AUDIT_LETTER_SUSPENSION_STATUS_TYPE = "AOSS";
        public const string AUDIT_LETTER_SUSPENSION_STATUS_PROCESS_UID = "AUDTOOSSTATUSPROCESS";

        public const string BILLING_NOTICE_BEFORE_DUE_DATE_SUSPENSION_TYPE = "BNBD";
        public const string BILLING_NOTICE_BEFORE_DUE_DATE_SUSPENSION_PROCESS_UID = "BNBDDTPROCESS";
        public const string PRE_PAYMENT = "PREPAYMENT";

        /// <summary>
        /// The four NON_PAYER_* process strings start with the digits 1 to 4 in declaration order.
        /// An ordinal sort of those strings therefore lists the collection notice first and the
        /// revocation status last.
        /// </summary>
        public const string NON_PAYER_COLLECTION_NOTICE = "NPCN";
        public const string NON_PAYER_COLLECTION_NOTICE_PROCESS = "1NPCNOPROCESS";
        public const string NON_PAYER_SUSPENSION_LETTER = "NPSL";
        public const string NON_PAYER_SUSPENSION_LETTER_PROCESS = "2NPSLOOSPROCESS";

        public const string NON_PAYER_SUSPENSION_STATUS = "NPSS";
        public const string NON_PAYER_SUSPENSION_STATUS_PROCESS = "3NPSSOOSOBSTATUSPROCESS";
        public const string NON_PAYER_REVOCATION_STATUS = "NPRS";
        public const string NON_PAYER_REVOCATION_STATUS_PROCESS = "4NPRSOORSOLSTATUSPROCESS";


        /// <summary>
        /// This is the only instance member, and it does nothing but copy its two arguments into
        /// the static fields, so the instance itself can be discarded. Null arguments are accepted
        /// here and only fail later, when EntPhyAddJuris or LedgerReportTypes dereferences them.
        /// </summary>
        public IFTAConstants(IAppSettings appSettings, IUtilSettings utilSettings)
        {
            // The class name qualifies the static fields because the parameters share their names.
            // Without it, each assignment would write the parameter to itself and leave both
            // statics null.
            IFTAConstants.appSettings = appSettings;
            IFTAConstants.utilSettings = utilSettings;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Returns the ordered module names that a function code steps through; GiveUrl can resolve
        /// each of them to a page. Comparison is exact and case-sensitive, and a null, empty or
        /// unknown code yields an empty list, never null. In every list, modules keep the order
        /// account, fleet, jurisdiction, billing, permit, payment, credentialAssignment. For
        /// example, GiveIFTAFunctionSeq("DUL") returns billing, payment, credentialAssignment, and
        /// GiveUrl("billing") then gives the billing page.
        /// </summary>
        public static List<string> GiveIFTAFunctionSeq(string IrpFunction)
        {
            // A new list is built on each call, so a caller may add or remove steps without
            // affecting the next caller.
            List<string> SeqCheckList = new List<string>();

            // AAC is tested by its own if rather than as part of the else-if chain that starts at
            // AFL, so the chain is still evaluated after this block. Since "AAC" equals none of
            // the later codes, nothing more is added. A branch added to that chain that also
            // matched "AAC" would append its steps to these seven.
            if (IrpFunction == "AAC")
            {
                // These seven steps for AAC form the longest sequence here and the only one that
                // covers every module from account to credentialAssignment.
                SeqCheckList.Add("account");
                SeqCheckList.Add("fleet");
                SeqCheckList.Add("jurisdiction");
                SeqCheckList.Add("billing");
                SeqCheckList.Add("permit");
                SeqCheckList.Add("payment");
                SeqCheckList.Add("credentialAssignment");
            }
            if (IrpFunction == "AFL")
            {
                // AFL lists the same steps as AAC without account. CANCEL SUPPLEMENT further down
                // produces exactly this six-step list.
                SeqCheckList.Add("fleet");
                SeqCheckList.Add("jurisdiction");
                SeqCheckList.Add("billing");
                SeqCheckList.Add("permit");
                SeqCheckList.Add("payment");
                SeqCheckList.Add("credentialAssignment");
            }
            else if (IrpFunction == "RWC")
            {
                // RWC starts with account like AAC but has no permit step, giving six entries.
                SeqCheckList.Add("account");
                SeqCheckList.Add("fleet");
                SeqCheckList.Add("jurisdiction");
                SeqCheckList.Add("billing");
                SeqCheckList.Add("payment");
                SeqCheckList.Add("credentialAssignment");
            }
            else if (IrpFunction == "Fleet Maintenance")
            {
                // "Fleet Maintenance" is matched with a space and mixed case, the same text as
                // IftaFunctions.FLEET_MAINTENANCE. Its list is the only one here that ends with
                // neither credentialAssignment nor mainmenu.
                SeqCheckList.Add("fleet");
                SeqCheckList.Add("jurisdiction");
            }
            else if (IrpFunction == "CFN")
            {
                // CFN skips account and permit, giving fleet, jurisdiction, billing, payment,
                // credentialAssignment.
                SeqCheckList.Add("fleet");
                SeqCheckList.Add("jurisdiction");
                SeqCheckList.Add("billing");
                SeqCheckList.Add("payment");
                SeqCheckList.Add("credentialAssignment");
            }
            else if (IrpFunction == "DUL")
            {
                // DUL starts at billing, so none of the account, fleet or jurisdiction modules
                // appear.
                SeqCheckList.Add("billing");
                SeqCheckList.Add("payment");
                SeqCheckList.Add("credentialAssignment");
            }
            else if (IrpFunction == "ADC")
            {
                // ADC matches DUL with permit inserted between billing and payment.
                SeqCheckList.Add("billing");
                SeqCheckList.Add("permit");
                SeqCheckList.Add("payment");
                SeqCheckList.Add("credentialAssignment");
            }
            else if (IrpFunction == "REI")
            {
                // REI goes from fleet straight to billing. It is the only sequence that has fleet
                // but no jurisdiction.
                SeqCheckList.Add("fleet");
                SeqCheckList.Add("billing");
                SeqCheckList.Add("payment");
                SeqCheckList.Add("credentialAssignment");
            }
            else if (IrpFunction == "CANCEL SUPPLEMENT")
            {
                // The text "CANCEL SUPPLEMENT" equals IftaFunctions.CANCEL_SUPPLEMENT. It differs
                // from ModulesName.CANCEL_SUPPLEMENT ("CancelSupplement"), which is a GiveUrl
                // module name, not a function code.
                SeqCheckList.Add("fleet");
                SeqCheckList.Add("jurisdiction");
                SeqCheckList.Add("billing");
                SeqCheckList.Add("permit");
                SeqCheckList.Add("payment");
                SeqCheckList.Add("credentialAssignment");
            }
            else if (IrpFunction == "AJU")
            {
                // AJU runs account, fleet and jurisdiction and then goes straight to
                // credentialAssignment, with no billing, permit or payment step.
                SeqCheckList.Add("account");
                SeqCheckList.Add("fleet");
                SeqCheckList.Add("jurisdiction");
                SeqCheckList.Add("credentialAssignment");
            }
            else if (IrpFunction == "OriginTaxReturn" || IrpFunction == "ErrorCorrection" || IrpFunction == "AuditTaxReturn"
                || IrpFunction == "WorkInProgressAuditTaxSearch" || IrpFunction == "CANCEL TAX RETURN PAYMENT"
                || IrpFunction == "CANCEL AUDIT TAXRETURN PAYMENT")
            {
                // All six codes in the condition share this three-step list. The strings equal
                // IftaFunctions.TAX_RETURN_FILE_RETURN, TAX_RETURN_CORRECTION, AUDIT_TAX_RETURN,
                // WIP_AUDIT_TAX_RETURN_SEARCH, CANCEL_PAYMENT and CANCEL_AUDIT_TAX_RETURN_PAYMENT.
                // Through GiveUrl, "taxreturn" resolves to the tax entry page and "mainmenu" to
                // the main menu.
                SeqCheckList.Add("taxreturn");
                SeqCheckList.Add("payment");
                SeqCheckList.Add("mainmenu");
            }

            return SeqCheckList;
        }

        /// <summary>
        /// Maps one module name, as produced by GiveIFTAFunctionSeq or taken from ModulesName, to
        /// an application-relative page path. Matching is exact and case-sensitive, so "Fleet" or
        /// "FLEET" finds nothing. A null, empty or unknown name returns an empty string rather than
        /// throwing. The paths are literals that are also repeated in the Urls class, so moving a
        /// page means changing both places.
        /// </summary>
        public static string GiveUrl(string ModuleName)
        {
            // This starting value is what the method returns when no branch matches.
            string l_Url = "";
            if (ModuleName == "account")
            {
                // This is the same text as Urls.ACCOUNT_FORM. Likewise, fleet, jurisdiction,
                // billing and credentialAssignment below repeat FLEET_DETAIL_FORM,
                // JURISDICTION_FORM, BILLING_FORM and CREDENTIAL_ASSIGMENT_FORM.
                l_Url = "~/IFTA/Account/AccountDetails.aspx";
            }
            else if (ModuleName == "fleet")
            {
                l_Url = "~/IFTA/Fleet/If_Fleet_Details.aspx";
            }
            else if (ModuleName == "jurisdiction")
            {
                l_Url = "~/IFTA/Jurisdiction/If_Jurisdiction.aspx";
            }
            else if (ModuleName == "billing")
            {
                l_Url = "~/IFTA/BillingService/if_billing.aspx";
            }
            else if (ModuleName == "credentialAssignment")
            {
                l_Url = "~/IFTA/CredentialAssignment/If_CredentialAssignment.aspx";
            }
            else if (ModuleName == "acknowledge")
            {
                // acknowledge and mainmenu return the same paths as Urls.MAIN_MENU_ACKNOWLEDGE and
                // Urls.MAIN_MENU.
                l_Url = "~/IFTA/IFTAMainMenuAcknowledge.aspx";
            }
            else if (ModuleName == "mainmenu")
            {
                l_Url = "~/IFTA/IftaDefault.aspx";
            }
            else if (ModuleName == "taxreturn")
            {
                l_Url = "~/IFTA/TaxReturn/TaxEntryPage.aspx";
            }
            else if (ModuleName == "taxreturn_payment")
            {
                // This path uses the "Ifta" and lower-case "taxreturn" folder spelling, the same
                // text as Urls.TAX_RETURN_PAYMENT. Keep the two identical if either changes.
                l_Url = "~/Ifta/taxreturn/TaxReturnInitPayment.aspx";
            }
            else if (ModuleName == "auditTaxReturn")
            {
                l_Url = "~/IFTA/AuditTaxReturn/AuditTaxEntryPage.aspx";
            }
            else if (ModuleName == "permit")
            {
                // This is the same path as Urls.PERMIT.
                l_Url = "~/IFTA/TempPermit/Permit.aspx";
            }
            else if (ModuleName == "CancelTaxReturnPayment")
            {
                l_Url = "~/IFTA/AuditTaxReturn/AuditTaxReturnPaymentSearch.aspx";
            }
            else if (ModuleName == "CancelSupplement")
            {
                l_Url = "~/IFTA/Supplement/Cancel_Supplement.aspx";
            }
            else if (ModuleName == "CancelAuditTaxReturnPayment")
            {
                l_Url = "~/IFTA/TaxReturn/TaxReturnPaymentSearch.aspx";
            }
            return l_Url;
        }

        /// <summary>
        /// Maps a fuel name in capitals to its three-letter code; the codes are the fourteen values
        /// of FuelTypeCodes. Because the getter fills a new Dictionary on every read, callers get a
        /// private copy they may change, and each read in a loop allocates again. Keys are
        /// case-sensitive: FuelTypes["DIESEL"] gives "DSL", while FuelTypes["Diesel"] throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> FuelTypes
        {
            get
            {
                // Dictionary.Add throws ArgumentException on a repeated key. A duplicated entry in
                // this list would therefore make every read of the property fail, not just the
                // lookup of that key.
                Dictionary<string, string> _fuelTypes = new Dictionary<string, string>();
                _fuelTypes.Add("GASOLINE", "GAS");
                _fuelTypes.Add("DIESEL", "DSL");
                _fuelTypes.Add("GASOHOL", "GSH");
                _fuelTypes.Add("PROPANE", "PRO");
                _fuelTypes.Add("BIODIESEL", "BIO");
                // Names keep their hyphens, so "A-55" is the key and "A55" the value; "A55" itself
                // is not a key.
                _fuelTypes.Add("A-55", "A55");
                _fuelTypes.Add("CNG", "CNG");
                _fuelTypes.Add("E-85", "E85");
                _fuelTypes.Add("ETHANOL", "ETH");
                _fuelTypes.Add("LNG", "LNG");
                _fuelTypes.Add("M-85", "M85");
                _fuelTypes.Add("METHANOL", "MTH");
                // ELECTRICITY and HYDROGEN give ELC and HDR. Those codes exist in
                // QuarterlyTaxReturnFuelType but not in TaxReturnAuditToFuelMap or
                // TaxReturnAuditUploadFuelMap, so an audit lookup with either code throws
                // KeyNotFoundException through the indexer.
                _fuelTypes.Add("ELECTRICITY", "ELC");
                _fuelTypes.Add("HYDROGEN", "HDR");
                return _fuelTypes;
            }
        }

        /// <summary>
        /// A two-entry table from batch process type code to display text, rebuilt on each read.
        /// Its keys are the values of NonFilerBatchProcessTypesCode, so
        /// NonFilerBatchProcessTypes[NonFilerBatchProcessTypesCode.NFRPRO2] returns "Non Filer
        /// Revocation Process".
        /// </summary>
        public static Dictionary<string, string> NonFilerBatchProcessTypes
        {
            get
            {
                Dictionary<string, string> _NonFilerBatchProcessTypes = new Dictionary<string, string>();
                _NonFilerBatchProcessTypes.Add("NFRPRO1", "Non Filer Revocation Warning Letter");
                _NonFilerBatchProcessTypes.Add("NFRPRO2", "Non Filer Revocation Process");
                return _NonFilerBatchProcessTypes;
            }
        }

        /// <summary>
        /// The non-payer counterpart of the table above. Its keys are the values of
        /// NonPayerBatchProcessTypesCode, so looking up NPRPRO1 returns "Non Payer First Assessment
        /// Letter".
        /// </summary>
        public static Dictionary<string, string> NonPayerBatchProcessTypes
        {
            get
            {
                Dictionary<string, string> _NonPayerBatchProcessTypes = new Dictionary<string, string>();
                _NonPayerBatchProcessTypes.Add("NPRPRO1", "Non Payer First Assessment Letter");
                _NonPayerBatchProcessTypes.Add("NPRPRO2", "Non Payer Revocation Process");
                return _NonPayerBatchProcessTypes;
            }
        }

        /// <summary>
        /// Joins the non-filer and non-payer letter and process codes into one four-entry table. It
        /// is keyed by the NONFILER_* and NONPAYER_* constants at the top of the class, not by the
        /// NFRPRO and NPRPRO codes used by the two tables above, so the two kinds of key are not
        /// interchangeable.
        /// </summary>
        public static Dictionary<string, string> NonFilerNonPayerBatchProcessTypes
        {
            get
            {
                Dictionary<string, string> _NonFilerNonPayerBatchProcessTypes = new Dictionary<string, string>();
                _NonFilerNonPayerBatchProcessTypes.Add(NONFILER_WARNING_LETTER, "Non Filer Revocation Warming Letter");
                _NonFilerNonPayerBatchProcessTypes.Add(NONFILER_REVOCATION_PROCESS, "Non Filer Revocation Process");
                _NonFilerNonPayerBatchProcessTypes.Add(NONPAYER_FIRST_ASSESSMENT_LETTER, "Non Payer First Assessment Letter");
                _NonFilerNonPayerBatchProcessTypes.Add(NONPAYER_REVOCATION_PROCESS, "Non Payer Revocation Process");
                return _NonFilerNonPayerBatchProcessTypes;
            }
        }
        /// <summary>
        /// Translates a three-letter fuel code into the shorter form used on quarterly returns. Its
        /// fourteen keys are exactly the values of FuelTypes, so the two chain: FuelTypes["DIESEL"]
        /// gives "DSL", and QuarterlyTaxReturnFuelType["DSL"] gives "D". Some codes map to
        /// themselves, namely CNG, LNG, BIO, A55, E85 and M85.
        /// </summary>
        public static Dictionary<string, string> QuarterlyTaxReturnFuelType
        {
            get
            {
                Dictionary<string, string> _fuelTypes = new Dictionary<string, string>();
                _fuelTypes.Add("GAS", "G");
                _fuelTypes.Add("DSL", "D");
                // GSH becomes "GH" here but "H" in TaxReturnAuditUploadFuelMap, and BIO stays
                // "BIO" here but becomes "B" there. Quarterly and audit short codes therefore
                // cannot be swapped for each other.
                _fuelTypes.Add("GSH", "GH");
                _fuelTypes.Add("PRO", "P");
                _fuelTypes.Add("CNG", "CNG");
                _fuelTypes.Add("LNG", "LNG");
                _fuelTypes.Add("BIO", "BIO");
                _fuelTypes.Add("ETH", "E");
                _fuelTypes.Add("A55", "A55");
                _fuelTypes.Add("E85", "E85");
                _fuelTypes.Add("M85", "M85");
                _fuelTypes.Add("MTH", "M");
                // ELC and HDR get two-letter forms here, EL and HD. They are the only fuels with
                // no entry in either audit map.
                _fuelTypes.Add("ELC", "EL");
                _fuelTypes.Add("HDR", "HD");
                return _fuelTypes;
            }
        }

        /// <summary>
        /// Reads the one-character fuel code of an audit tax return back to its three-letter code.
        /// It is the exact inverse of TaxReturnAuditUploadFuelMap, with all twelve pairs swapped,
        /// so converting a code there and back here returns the starting value; for example, "GSH"
        /// becomes "H" and "H" becomes "GSH" again. Only the twelve listed keys exist, and anything
        /// else, including lower-case "g", throws through the indexer.
        /// </summary>
        public static Dictionary<string, string> TaxReturnAuditToFuelMap
        {
            get
            {
                Dictionary<string, string> _fuelTypes = new Dictionary<string, string>();
                // Most keys are a letter from the fuel code, but E85 and M85 use the digits "8"
                // and "5", while "E" and "M" are the keys for ETH and MTH.
                _fuelTypes.Add("A", "A55");
                _fuelTypes.Add("B", "BIO");
                _fuelTypes.Add("C", "CNG");
                _fuelTypes.Add("D", "DSL");
                _fuelTypes.Add("8", "E85");
                _fuelTypes.Add("E", "ETH");
                _fuelTypes.Add("G", "GAS");
                _fuelTypes.Add("H", "GSH");
                _fuelTypes.Add("L", "LNG");
                _fuelTypes.Add("5", "M85");
                _fuelTypes.Add("M", "MTH");
                _fuelTypes.Add("P", "PRO");
                return _fuelTypes;
            }
        }

        /// <summary>
        /// Converts a three-letter fuel code to the single character used for audit upload,
        /// mirroring TaxReturnAuditToFuelMap entry for entry. Any change to one of the two maps has
        /// to be made in the other too, or a round trip will no longer return the original code.
        /// </summary>
        public static Dictionary<string, string> TaxReturnAuditUploadFuelMap
        {
            get
            {
                Dictionary<string, string> _fuelTypes = new Dictionary<string, string>();
                _fuelTypes.Add("A55", "A");
                _fuelTypes.Add("BIO", "B");
                _fuelTypes.Add("CNG", "C");
                _fuelTypes.Add("DSL", "D");
                _fuelTypes.Add("E85", "8");
                _fuelTypes.Add("ETH", "E");
                _fuelTypes.Add("GAS", "G");
                _fuelTypes.Add("GSH", "H");
                _fuelTypes.Add("LNG", "L");
                _fuelTypes.Add("M85", "5");
                _fuelTypes.Add("MTH", "M");
                _fuelTypes.Add("PRO", "P");
                return _fuelTypes;
            }
        }

        /// <summary>
        /// Describes each one-letter supplement status code, ten entries in all. The codes in
        /// SupplementStatusCode are keys here; for example,
        /// SupplementStatus[SupplementStatusCode.INVOICED] gives "INVOICED". Any letter not listed
        /// throws through the indexer, so codes from outside the program need TryGetValue or
        /// ContainsKey.
        /// </summary>
        public static Dictionary<string, string> SupplementStatus
        {
            get
            {
                Dictionary<string, string> _supplementStatus = new Dictionary<string, string>();
                _supplementStatus.Add("A", "INVENTORY ASSIGNED");
                _supplementStatus.Add("C", "COMPLETED");
                _supplementStatus.Add("D", "DELETED");
                _supplementStatus.Add("F", "FEES COMPUTED");
                _supplementStatus.Add("I", "INVOICED");
                _supplementStatus.Add("O", "OPEN");
                _supplementStatus.Add("P", "PAID");
                _supplementStatus.Add("R", "REMITTED");
                _supplementStatus.Add("U", "UNPAID");
                _supplementStatus.Add("W", "CONVERTED");
                return _supplementStatus;
            }

        }
        /// <summary>
        /// Describes each escrow transaction code, twelve entries in all. Every value in
        /// EscrowCreditDebitTypes is a key here, so
        /// DepositTrackTransDetails[EscrowCreditDebitTypes.Overpayment] returns "Overpayment.". The
        /// descriptions keep their trailing full stops, which then appear in any text built from
        /// them.
        /// </summary>
        public static Dictionary<string, string> DepositTrackTransDetails
        {
            get
            {
                Dictionary<string, string> _depositTrackTransDetail = new Dictionary<string, string>();
                _depositTrackTransDetail.Add("ESCPAY", "Payment using escrow fund.");
                _depositTrackTransDetail.Add("OVPMNT", "Overpayment.");
                _depositTrackTransDetail.Add("ESCDEP", "Escrow Deposit.");
                _depositTrackTransDetail.Add("EXPRPY", "Excess Prepayment.");
                _depositTrackTransDetail.Add("BNDTRN", "Bond Transfer to Escrow.");
                // PRETRN and IPRETR differ only in their first letter. Of the two, only PRETRN has
                // a named field in EscrowCreditDebitTypes (PrepaymentTransfer).
                _depositTrackTransDetail.Add("PRETRN", "Ifta Prepayment Transfer to Escrow.");
                _depositTrackTransDetail.Add("IPRETR", "Irp Prepayment Transfer to Escrow.");
                _depositTrackTransDetail.Add("SUPCNL", "Supplement Payment Cancellation.");
                _depositTrackTransDetail.Add("TAXCNL", "Tax Return Payment Cancellation.");
                _depositTrackTransDetail.Add("ACCCRD", "Underpayment amount credit.");
                _depositTrackTransDetail.Add("ESCADJ", "Tax Return Negative Total Due.");
                _depositTrackTransDetail.Add("ESCTRN", "Escrow Refund To Carrier.");
                return _depositTrackTransDetail;
            }

        }
        /// <summary>
        /// Returns a one-entry NameValueCollection whose key is the upper-cased BaseJurisDetails
        /// and whose value is the upper-cased BaseJuris from the stored app settings. It depends on
        /// the constructor having run: while appSettings is still null the getter throws
        /// NullReferenceException, and it also throws if either setting is null.
        /// </summary>
        public static System.Collections.Specialized.NameValueCollection EntPhyAddJuris
        {
            get
            {
                System.Collections.Specialized.NameValueCollection _entPhyAddJurs = new System.Collections.Specialized.NameValueCollection();
                // ToUpper uses the current culture, so the casing of both values depends on the
                // culture of the calling thread.
                _entPhyAddJurs.Add(appSettings.BaseJurisDetails.ToUpper(), appSettings.BaseJuris.ToUpper());
                return _entPhyAddJurs;
            }
        }
        public static Dictionary<string, string> AppTypeCodeDesc
        {
            get
            {
                Dictionary<string, string> _AppTypeCodeDesc = new Dictionary<string, string>();
                _AppTypeCodeDesc.Add("E", "ESCROW");
                _AppTypeCodeDesc.Add("F", "IFTA");
                _AppTypeCodeDesc.Add("I", "IRP");
                return _AppTypeCodeDesc;
            }
        }
        /// <summary>
        /// Gives the full name for each status letter, five entries in all. The keys are exactly
        /// the values of PrePayStatusCode, so EscrowStatus[PrePayStatusCode.CANCELLED] returns
        /// "CANCELLED" even though the stored letter is "N".
        /// </summary>
        public static Dictionary<string, string> EscrowStatus
        {
            get
            {
                Dictionary<string, string> _EscrowStatus = new Dictionary<string, string>();
                _EscrowStatus.Add("O", "OPEN");
                _EscrowStatus.Add("A", "AVAILABLE");
                _EscrowStatus.Add("C", "CONSUMED");
                _EscrowStatus.Add("T", "TRANSFERRED");
                _EscrowStatus.Add("N", "CANCELLED");
                return _EscrowStatus;
            }
        }

        /// <summary>
        /// Normalizes a country code to three letters and accepts both forms for two countries:
        /// "US" and "U" give "USA", and "CA" and "C" give "CAN". Mexico has only the one-letter key
        /// "M", so a lookup with "MX" or "MEX" throws through the indexer.
        /// </summary>
        public static Dictionary<string, string> CountryByCode
        {
            get
            {
                Dictionary<string, string> _CountryByCode = new Dictionary<string, string>();
                _CountryByCode.Add("US", "USA");
                _CountryByCode.Add("CA", "CAN");
                _CountryByCode.Add("U", "USA");
                _CountryByCode.Add("C", "CAN");
                _CountryByCode.Add("M", "MEX");
                return _CountryByCode;
            }
        }

        /// <summary>
        /// Shortens a four-letter return kind to two letters. Its keys are the values of
        /// TaxReturnStatus.ORIGINAL, AMEND, PADJ and AUDIT, so
        /// TransmittalReturnType[TaxReturnStatus.AMEND] gives "AR". Other TaxReturnStatus values,
        /// such as OPEN or PAID, are not keys.
        /// </summary>
        public static Dictionary<string, string> TransmittalReturnType
        {
            get
            {
                Dictionary<string, string> _TransmittalReturnType = new Dictionary<string, string>();
                _TransmittalReturnType.Add("ORIG", "OR");
                _TransmittalReturnType.Add("AMND", "AR");
                _TransmittalReturnType.Add("PADJ", "PA");
                _TransmittalReturnType.Add("AUDT", "AU");

                return _TransmittalReturnType;
            }
        }
        /// <summary>
        /// Lists ledger report names as keys and their one- or two-letter codes as values, in
        /// display order. NameValueCollection keeps insertion order and, unlike Dictionary, accepts
        /// a repeated key by joining the values with a comma rather than throwing, so a duplicated
        /// name would silently merge two codes. The getter reads utilSettings, so the constructor
        /// must run first or a NullReferenceException follows.
        /// </summary>
        public static System.Collections.Specialized.NameValueCollection LedgerReportTypes
        {
            get
            {
                System.Collections.Specialized.NameValueCollection _ledgerReportTypes = new System.Collections.Specialized.NameValueCollection();
                // This blank pair occupies index 0, so the first real report is at index 1.
                _ledgerReportTypes.Add("", "");
                _ledgerReportTypes.Add("IFTA Summary Daily Receipt Report", "S");
                _ledgerReportTypes.Add("Daily Detail Report", "D");
                _ledgerReportTypes.Add("Daily Foreign Jurisdiction Detail Receipt Report", "J");
                // The foreign jurisdiction summary is listed only when the setting equals "Y"
                // exactly; "y", "Yes" or null leave it out. With it the collection holds nine
                // pairs, blank included, and without it eight. It sits right after the "J" report,
                // so including it shifts the index of every later entry by one.
                if (utilSettings.ForeignJurSummaryReport == "Y")
                { _ledgerReportTypes.Add("Foreign Jurisdiction Summary Report", "JS"); }
                _ledgerReportTypes.Add("Daily Receipt Prepayment", "C");
                _ledgerReportTypes.Add("IFTA Summary", "F");
                _ledgerReportTypes.Add("IFTA Web Summary", "W");
                _ledgerReportTypes.Add("Daily Ledger Summary", "A");
                return _ledgerReportTypes;
            }
        }
        /// <summary>
        /// A shorter list with the blank pair and two reports, whose codes are the ledger codes
        /// with a "U" prefix. "Daily Detail Report" is "D" in LedgerReportTypes but "UD" here, and
        /// "Daily Receipt Prepayment" is "C" there but "UC" here, so the same display name maps to
        /// different codes depending on the list it came from.
        /// </summary>
        public static System.Collections.Specialized.NameValueCollection CSRLedgerReportTypes
        {
            get
            {
                System.Collections.Specialized.NameValueCollection _csrledgerReportTypes = new System.Collections.Specialized.NameValueCollection();
                _csrledgerReportTypes.Add("", "");
                _csrledgerReportTypes.Add("Daily Detail Report", "UD");
                _csrledgerReportTypes.Add("Daily Receipt Prepayment", "UC");
                return _csrledgerReportTypes;
            }
        }
        /// <summary>
        /// Escrow report names with their codes, again led by a blank pair. The two balance reports
        /// differ only by the trailing "S" in "OBS".
        /// </summary>
        public static System.Collections.Specialized.NameValueCollection EscrowReportTypes
        {
            get
            {
                System.Collections.Specialized.NameValueCollection _escrowReportTypes = new System.Collections.Specialized.NameValueCollection();
                _escrowReportTypes.Add("", "");
                _escrowReportTypes.Add("Escrow Current Balance Report", "OB");
                _escrowReportTypes.Add("Escrow Detail Report", "ED");
                _escrowReportTypes.Add("Escrow Current Balance Summary Report", "OBS");
                return _escrowReportTypes;
            }
        }

        /// <summary>
        /// Four jurisdiction transmittal report names with their codes. Unlike the ledger and
        /// escrow lists, it has no leading blank pair, so index 0 is a real report. The display
        /// names contain a literal "$" and are stored exactly as written.
        /// </summary>
        public static System.Collections.Specialized.NameValueCollection JurisdictionReportTypes
        {
            get
            {
                System.Collections.Specialized.NameValueCollection _JurisdictionReportTypes = new System.Collections.Specialized.NameValueCollection();
                _JurisdictionReportTypes.Add("Foreign Transmittals $ owed to Sc", "INTOSC");
                _JurisdictionReportTypes.Add("Foreign Transmittals Sc owes $", "INFROMSC");
                _JurisdictionReportTypes.Add("Sc Transmittals $ owed to Sc", "OUTTOSC");
                _JurisdictionReportTypes.Add("Sc Transmittals Sc owes $", "OUTFROMSC");

                return _JurisdictionReportTypes;
            }
        }

        /// <summary>
        /// Builds the list of return years, newest first, counting back from the current year. The
        /// count comes from Constants.UtilSettings.IFTATaxReturnNoOfReturnYear, not from the
        /// utilSettings field set by this class's constructor. With a count of 3 and a current year
        /// Y, the list is Y, Y-1, Y-2; a count of zero or less gives an empty list.
        /// </summary>
        public static List<int> GetRetrunYears()
        {
            List<int> year = new List<int>();
            // The condition reads DateTime.Now on every pass, and the loop stops once _currentyear
            // drops to the current year minus the count, so exactly that many years are added. The
            // year comes from local time, not UTC.
            for (int _currentyear = System.DateTime.Now.Year; _currentyear > System.DateTime.Now.Year - Constants.UtilSettings.IFTATaxReturnNoOfReturnYear; _currentyear--)
                year.Add(_currentyear);
            return year;
        }
        /// <summary>
        /// Builds the enterprise page URL, adding "?Show=" and the tag only when the tag is neither
        /// null nor empty; for example, GiveEntToIftaUrl("M") returns
        /// "~/Ifta/IftaEnterprise.aspx?Show=M". The tag is appended as given, without URL encoding.
        /// Urls.GiveEntToIFTAUrl does the same from Urls.IFTA_ENTERPRISE, which holds the same
        /// path.
        /// </summary>
        public static string GiveEntToIftaUrl(string showtag)
        {
            string l_url = "~/Ifta/IftaEnterprise.aspx";
            string l_generatedUrl = l_url;
            // A tag made only of spaces passes this test and is appended as it is.
            if (showtag != null && showtag != "")
                l_generatedUrl = l_generatedUrl + "?Show=" + showtag;

            return l_generatedUrl;
        }

        /// <summary>
        /// Gives the display name for each batch process code, twenty entries in all. Every key
        /// matches a value in IftaBatchProcessCodes; for example,
        /// BatchProcessCodeNameDictonary[IftaBatchProcessCodes.SmallBalanceProcess] is "Small
        /// Balance Process". TPP, NFR, NPR and AUR from that class are not keys and throw through
        /// the indexer. "RWC" is also a function code in GiveIFTAFunctionSeq, but the two uses are
        /// separate.
        /// </summary>
        public static Dictionary<string, string> BatchProcessCodeNameDictonary
        {
            get
            {
                Dictionary<string, string> _batchProcessCodeName = new Dictionary<string, string>();
                _batchProcessCodeName.Add("RWC", "Renewal Notice");
                _batchProcessCodeName.Add("QTR", "Notice For Quarterly Tax Return");
                _batchProcessCodeName.Add("IFCSC", "Carrier Status Check Report");
                _batchProcessCodeName.Add("DEM", "Demographic Process");
                _batchProcessCodeName.Add("IFBNC", "Billing Notice Before Due Date");
                _batchProcessCodeName.Add("IFRFN", "Refund");
                _batchProcessCodeName.Add("SBP", "Small Balance Process");
                _batchProcessCodeName.Add("COT", "Cancel Open Tax Return");
                _batchProcessCodeName.Add("MTR", "Monthly Transmittal");
                _batchProcessCodeName.Add("IFCLR", "Transmittal Clearing House");
                _batchProcessCodeName.Add("TSR", "Transmittal Set Remitted Date");
                _batchProcessCodeName.Add("CNR", "Close Non-Renewed Accounts");
                _batchProcessCodeName.Add("IFIRM", "IRP Mileage");
                _batchProcessCodeName.Add("IFNCN", "Non Payer Collection Notice");
                _batchProcessCodeName.Add("IFNSL", "Non Payer Suspension Letter");
                _batchProcessCodeName.Add("IFNSS", "Non Payer Suspension Status");
                _batchProcessCodeName.Add("IFNRS", "Non Payer Revocation Status");
                _batchProcessCodeName.Add("AGR", "Aging Report");
                _batchProcessCodeName.Add("DUC", "Decal Upload to Clearinghouse");
                _batchProcessCodeName.Add("APP", "Audit Payment Plan Invoice");
                return _batchProcessCodeName;
            }
        }

        /// <summary>
        /// Client-side script text, stored with \r\n breaks and spaces as written, that schedules
        /// DoFocus one millisecond later. DoFocus moves focus to the element with id
        /// REQUEST_LASTFOCUS and discards any error, such as the one raised when that element is
        /// absent. The field is static but not readonly, so it can be reassigned at runtime, and
        /// every later user in the process would see the change.
        /// </summary>
        public static string SCRIPT_DOFOCUS = "window.setTimeout('DoFocus()', 1);\r\n        function DoFocus()\r\n        {\r\n            try {\r\n                document.getElementById('REQUEST_LASTFOCUS').focus();\r\n            } catch (ex) {}\r\n        }";

        #endregion
        /// <summary>
        /// Holds two compile-time constants. Const values are copied into callers when those
        /// callers are compiled, so changing either one requires those callers to be rebuilt.
        /// </summary>
        public class Settings
        {
            public const string DEFAULT_FLEET_NBR = "";
            public const bool IS_ADD_FLEETLIST_TREE_NODE_ALWAYS = true;
        }

        /// <summary>
        /// Holds message code strings grouped by prefix. Members up to IFTADOC02 are const, and the
        /// rest are static fields that are not readonly. The const ones can be switch case labels
        /// and are baked into callers at compile time. The static ones are read at run time, and
        /// any code can overwrite them for the whole process. Outside the IFTAGEN group, each value
        /// is the member's own name.
        /// </summary>
        public static class ErrorMessages
        {
            public const string PHOENIX01 = "PHOENIX01";
            public const string PHOENIX04 = "PHOENIX04";
            /// <summary>
            /// These are the only entries whose value differs from their name: IFTAGEN01 to
            /// IFTAGEN10 hold "GEN3001" to "GEN3010", so IFTAGEN05 is "GEN3005". Searching the
            /// stored codes for the text "IFTAGEN" therefore finds none of them.
            /// </summary>
            public const string IFTAGEN01 = "GEN3001";
            public const string IFTAGEN02 = "GEN3002";
            public const string IFTAGEN03 = "GEN3003";
            public const string IFTAGEN04 = "GEN3004";
            public const string IFTAGEN05 = "GEN3005";
            public const string IFTAGEN06 = "GEN3006";
            public const string IFTAGEN07 = "GEN3007";
            public const string IFTAGEN08 = "GEN3008";
            public const string IFTAGEN09 = "GEN3009";
            public const string IFTAGEN10 = "GEN3010";
            /// <summary>
            /// IFTAACC00 to IFTAACC54 are fifty-five const codes, numbered from 00 with two-digit
            /// padding, so their text order matches their numeric order.
            /// </summary>
            public const string IFTAACC00 = "IFTAACC00";
            public const string IFTAACC01 = "IFTAACC01";
            public const string IFTAACC02 = "IFTAACC02";
            public const string IFTAACC03 = "IFTAACC03";
            public const string IFTAACC04 = "IFTAACC04";
            public const string IFTAACC05 = "IFTAACC05";
            public const string IFTAACC06 = "IFTAACC06";
            public const string IFTAACC07 = "IFTAACC07";
            public const string IFTAACC08 = "IFTAACC08";
            public const string IFTAACC09 = "IFTAACC09";
            public const string IFTAACC10 = "IFTAACC10";
            public const string IFTAACC11 = "IFTAACC11";
            public const string IFTAACC12 = "IFTAACC12";
            public const string IFTAACC13 = "IFTAACC13";
            public const string IFTAACC14 = "IFTAACC14";
            public const string IFTAACC15 = "IFTAACC15";
            public const string IFTAACC16 = "IFTAACC16";
            public const string IFTAACC17 = "IFTAACC17";
            public const string IFTAACC18 = "IFTAACC18";
            public const string IFTAACC19 = "IFTAACC19";
            public const string IFTAACC20 = "IFTAACC20";
            public const string IFTAACC21 = "IFTAACC21";
            public const string IFTAACC22 = "IFTAACC22";
            public const string IFTAACC23 = "IFTAACC23";
            public const string IFTAACC24 = "IFTAACC24";
            public const string IFTAACC25 = "IFTAACC25";
            public const string IFTAACC26 = "IFTAACC26";
            public const string IFTAACC27 = "IFTAACC27";
            public const string IFTAACC28 = "IFTAACC28";
            public const string IFTAACC29 = "IFTAACC29";
            public const string IFTAACC30 = "IFTAACC30";
            public const string IFTAACC31 = "IFTAACC31";
            public const string IFTAACC32 = "IFTAACC32";
            public const string IFTAACC33 = "IFTAACC33";
            public const string IFTAACC34 = "IFTAACC34";
            public const string IFTAACC35 = "IFTAACC35";
            public const string IFTAACC36 = "IFTAACC36";
            public const string IFTAACC37 = "IFTAACC37";
            public const string IFTAACC38 = "IFTAACC38";
            public const string IFTAACC39 = "IFTAACC39";
            public const string IFTAACC40 = "IFTAACC40";
            public const string IFTAACC41 = "IFTAACC41";
            public const string IFTAACC42 = "IFTAACC42";
            public const string IFTAACC43 = "IFTAACC43";
            public const string IFTAACC44 = "IFTAACC44";
            public const string IFTAACC45 = "IFTAACC45";
            public const string IFTAACC46 = "IFTAACC46";
            public const string IFTAACC47 = "IFTAACC47";
            public const string IFTAACC48 = "IFTAACC48";
            public const string IFTAACC49 = "IFTAACC49";
            public const string IFTAACC50 = "IFTAACC50";
            public const string IFTAACC51 = "IFTAACC51";
            public const string IFTAACC52 = "IFTAACC52";
            public const string IFTAACC53 = "IFTAACC53";
            public const string IFTAACC54 = "IFTAACC54";
            /// <summary>
            /// The two IFTADOC codes are the last const members; every member after them is a
            /// writable static field.
            /// </summary>
            public const string IFTADOC01 = "IFTADOC01";
            public const string IFTADOC02 = "IFTADOC02";
            /// <summary>
            /// IFTAFLT00 to IFTAFLT176 are 177 static fields. Padding stops at two digits, so as
            /// text "IFTAFLT100" sorts before "IFTAFLT11", and an ordinal sort of these codes stops
            /// following their numbers past 99.
            /// </summary>
            public static string IFTAFLT00 = "IFTAFLT00";
            public static string IFTAFLT01 = "IFTAFLT01";
            public static string IFTAFLT02 = "IFTAFLT02";
            public static string IFTAFLT03 = "IFTAFLT03";
            public static string IFTAFLT04 = "IFTAFLT04";
            public static string IFTAFLT05 = "IFTAFLT05";
            public static string IFTAFLT06 = "IFTAFLT06";
            public static string IFTAFLT07 = "IFTAFLT07";
            public static string IFTAFLT08 = "IFTAFLT08";
            public static string IFTAFLT09 = "IFTAFLT09";
            public static string IFTAFLT10 = "IFTAFLT10";
            public static string IFTAFLT11 = "IFTAFLT11";
            public static string IFTAFLT12 = "IFTAFLT12";
            public static string IFTAFLT13 = "IFTAFLT13";
            public static string IFTAFLT14 = "IFTAFLT14";
            public static string IFTAFLT15 = "IFTAFLT15";
            public static string IFTAFLT16 = "IFTAFLT16";
            public static string IFTAFLT17 = "IFTAFLT17";
            public static string IFTAFLT18 = "IFTAFLT18";
            public static string IFTAFLT19 = "IFTAFLT19";
            public static string IFTAFLT20 = "IFTAFLT20";
            public static string IFTAFLT21 = "IFTAFLT21";
            public static string IFTAFLT22 = "IFTAFLT22";
            public static string IFTAFLT23 = "IFTAFLT23";
            public static string IFTAFLT24 = "IFTAFLT24";
            public static string IFTAFLT25 = "IFTAFLT25";
            public static string IFTAFLT26 = "IFTAFLT26";
            public static string IFTAFLT27 = "IFTAFLT27";
            public static string IFTAFLT28 = "IFTAFLT28";
            public static string IFTAFLT29 = "IFTAFLT29";
            public static string IFTAFLT30 = "IFTAFLT30";
            public static string IFTAFLT31 = "IFTAFLT31";
            public static string IFTAFLT32 = "IFTAFLT32";
            public static string IFTAFLT33 = "IFTAFLT33";
            public static string IFTAFLT34 = "IFTAFLT34";
            public static string IFTAFLT35 = "IFTAFLT35";
            public static string IFTAFLT36 = "IFTAFLT36";
            public static string IFTAFLT37 = "IFTAFLT37";
            public static string IFTAFLT38 = "IFTAFLT38";
            public static string IFTAFLT39 = "IFTAFLT39";
            public static string IFTAFLT40 = "IFTAFLT40";
            public static string IFTAFLT41 = "IFTAFLT41";
            public static string IFTAFLT42 = "IFTAFLT42";
            public static string IFTAFLT43 = "IFTAFLT43";
            public static string IFTAFLT44 = "IFTAFLT44";
            public static string IFTAFLT45 = "IFTAFLT45";
            public static string IFTAFLT46 = "IFTAFLT46";
            public static string IFTAFLT47 = "IFTAFLT47";
            public static string IFTAFLT48 = "IFTAFLT48";
            public static string IFTAFLT49 = "IFTAFLT49";
            public static string IFTAFLT50 = "IFTAFLT50";
            public static string IFTAFLT51 = "IFTAFLT51";
            public static string IFTAFLT52 = "IFTAFLT52";
            public static string IFTAFLT53 = "IFTAFLT53";
            public static string IFTAFLT54 = "IFTAFLT54";
            public static string IFTAFLT55 = "IFTAFLT55";
            public static string IFTAFLT56 = "IFTAFLT56";
            public static string IFTAFLT57 = "IFTAFLT57";
            public static string IFTAFLT58 = "IFTAFLT58";
            public static string IFTAFLT59 = "IFTAFLT59";
            public static string IFTAFLT60 = "IFTAFLT60";
            public static string IFTAFLT61 = "IFTAFLT61";
            public static string IFTAFLT62 = "IFTAFLT62";
            public static string IFTAFLT63 = "IFTAFLT63";
            public static string IFTAFLT64 = "IFTAFLT64";
            public static string IFTAFLT65 = "IFTAFLT65";
            public static string IFTAFLT66 = "IFTAFLT66";
            public static string IFTAFLT67 = "IFTAFLT67";
            public static string IFTAFLT68 = "IFTAFLT68";
            public static string IFTAFLT69 = "IFTAFLT69";
            public static string IFTAFLT70 = "IFTAFLT70";
            public static string IFTAFLT71 = "IFTAFLT71";
            public static string IFTAFLT72 = "IFTAFLT72";
            public static string IFTAFLT73 = "IFTAFLT73";
            public static string IFTAFLT74 = "IFTAFLT74";
            public static string IFTAFLT75 = "IFTAFLT75";
            public static string IFTAFLT76 = "IFTAFLT76";
            public static string IFTAFLT77 = "IFTAFLT77";
            public static string IFTAFLT78 = "IFTAFLT78";
            public static string IFTAFLT79 = "IFTAFLT79";
            public static string IFTAFLT80 = "IFTAFLT80";
            public static string IFTAFLT81 = "IFTAFLT81";
            public static string IFTAFLT82 = "IFTAFLT82";
            public static string IFTAFLT83 = "IFTAFLT83";
            public static string IFTAFLT84 = "IFTAFLT84";
            public static string IFTAFLT85 = "IFTAFLT85";
            public static string IFTAFLT86 = "IFTAFLT86";
            public static string IFTAFLT87 = "IFTAFLT87";
            public static string IFTAFLT88 = "IFTAFLT88";
            public static string IFTAFLT89 = "IFTAFLT89";
            public static string IFTAFLT90 = "IFTAFLT90";
            public static string IFTAFLT91 = "IFTAFLT91";
            public static string IFTAFLT92 = "IFTAFLT92";
            public static string IFTAFLT93 = "IFTAFLT93";
            public static string IFTAFLT94 = "IFTAFLT94";
            public static string IFTAFLT95 = "IFTAFLT95";
            public static string IFTAFLT96 = "IFTAFLT96";
            public static string IFTAFLT97 = "IFTAFLT97";
            public static string IFTAFLT98 = "IFTAFLT98";
            public static string IFTAFLT99 = "IFTAFLT99";
            public static string IFTAFLT100 = "IFTAFLT100";
            public static string IFTAFLT101 = "IFTAFLT101";
            public static string IFTAFLT102 = "IFTAFLT102";
            public static string IFTAFLT103 = "IFTAFLT103";
            public static string IFTAFLT104 = "IFTAFLT104";
            public static string IFTAFLT105 = "IFTAFLT105";
            public static string IFTAFLT106 = "IFTAFLT106";
            public static string IFTAFLT107 = "IFTAFLT107";
            public static string IFTAFLT108 = "IFTAFLT108";
            public static string IFTAFLT109 = "IFTAFLT109";
            public static string IFTAFLT110 = "IFTAFLT110";
            public static string IFTAFLT111 = "IFTAFLT111";
            public static string IFTAFLT112 = "IFTAFLT112";
            public static string IFTAFLT113 = "IFTAFLT113";
            public static string IFTAFLT114 = "IFTAFLT114";
            public static string IFTAFLT115 = "IFTAFLT115";
            public static string IFTAFLT116 = "IFTAFLT116";
            public static string IFTAFLT117 = "IFTAFLT117";
            public static string IFTAFLT118 = "IFTAFLT118";
            public static string IFTAFLT119 = "IFTAFLT119";
            public static string IFTAFLT120 = "IFTAFLT120";
            public static string IFTAFLT121 = "IFTAFLT121";
            public static string IFTAFLT122 = "IFTAFLT122";
            public static string IFTAFLT123 = "IFTAFLT123";
            public static string IFTAFLT124 = "IFTAFLT124";
            public static string IFTAFLT125 = "IFTAFLT125";
            public static string IFTAFLT126 = "IFTAFLT126";
            public static string IFTAFLT127 = "IFTAFLT127";
            public static string IFTAFLT128 = "IFTAFLT128";
            public static string IFTAFLT129 = "IFTAFLT129";
            public static string IFTAFLT130 = "IFTAFLT130";
            public static string IFTAFLT131 = "IFTAFLT131";
            public static string IFTAFLT132 = "IFTAFLT132";
            public static string IFTAFLT133 = "IFTAFLT133";
            public static string IFTAFLT134 = "IFTAFLT134";
            public static string IFTAFLT135 = "IFTAFLT135";
            public static string IFTAFLT136 = "IFTAFLT136";
            public static string IFTAFLT137 = "IFTAFLT137";
            public static string IFTAFLT138 = "IFTAFLT138";
            public static string IFTAFLT139 = "IFTAFLT139";
            public static string IFTAFLT140 = "IFTAFLT140";
            public static string IFTAFLT141 = "IFTAFLT141";
            public static string IFTAFLT142 = "IFTAFLT142";
            public static string IFTAFLT143 = "IFTAFLT143";
            public static string IFTAFLT144 = "IFTAFLT144";
            public static string IFTAFLT145 = "IFTAFLT145";
            public static string IFTAFLT146 = "IFTAFLT146";
            public static string IFTAFLT147 = "IFTAFLT147";
            public static string IFTAFLT148 = "IFTAFLT148";
            public static string IFTAFLT149 = "IFTAFLT149";
            public static string IFTAFLT150 = "IFTAFLT150";
            public static string IFTAFLT151 = "IFTAFLT151";
            public static string IFTAFLT152 = "IFTAFLT152";
            public static string IFTAFLT153 = "IFTAFLT153";
            public static string IFTAFLT154 = "IFTAFLT154";
            public static string IFTAFLT155 = "IFTAFLT155";
            public static string IFTAFLT156 = "IFTAFLT156";
            public static string IFTAFLT157 = "IFTAFLT157";
            public static string IFTAFLT158 = "IFTAFLT158";
            public static string IFTAFLT159 = "IFTAFLT159";
            public static string IFTAFLT160 = "IFTAFLT160";
            public static string IFTAFLT161 = "IFTAFLT161";
            public static string IFTAFLT162 = "IFTAFLT162";
            public static string IFTAFLT163 = "IFTAFLT163";
            public static string IFTAFLT164 = "IFTAFLT164";
            public static string IFTAFLT165 = "IFTAFLT165";
            public static string IFTAFLT166 = "IFTAFLT166";
            public static string IFTAFLT167 = "IFTAFLT167";
            public static string IFTAFLT168 = "IFTAFLT168";
            public static string IFTAFLT169 = "IFTAFLT169";
            public static string IFTAFLT170 = "IFTAFLT170";
            public static string IFTAFLT171 = "IFTAFLT171";
            public static string IFTAFLT172 = "IFTAFLT172";
            public static string IFTAFLT173 = "IFTAFLT173";
            public static string IFTAFLT174 = "IFTAFLT174";
            public static string IFTAFLT175 = "IFTAFLT175";
            public static string IFTAFLT176 = "IFTAFLT176";
            /// <summary>
            /// IFTASUP01 to IFTASUP70 are seventy codes that start at 01 rather than 00.
            /// </summary>
            public static string IFTASUP01 = "IFTASUP01";
            public static string IFTASUP02 = "IFTASUP02";
            public static string IFTASUP03 = "IFTASUP03";
            public static string IFTASUP04 = "IFTASUP04";
            public static string IFTASUP05 = "IFTASUP05";
            public static string IFTASUP06 = "IFTASUP06";
            public static string IFTASUP07 = "IFTASUP07";
            public static string IFTASUP08 = "IFTASUP08";
            public static string IFTASUP09 = "IFTASUP09";
            public static string IFTASUP10 = "IFTASUP10";
            public static string IFTASUP11 = "IFTASUP11";
            public static string IFTASUP12 = "IFTASUP12";
            public static string IFTASUP13 = "IFTASUP13";
            public static string IFTASUP14 = "IFTASUP14";
            public static string IFTASUP15 = "IFTASUP15";
            public static string IFTASUP16 = "IFTASUP16";
            public static string IFTASUP17 = "IFTASUP17";
            public static string IFTASUP18 = "IFTASUP18";
            public static string IFTASUP19 = "IFTASUP19";
            public static string IFTASUP20 = "IFTASUP20";
            public static string IFTASUP21 = "IFTASUP21";
            public static string IFTASUP22 = "IFTASUP22";
            public static string IFTASUP23 = "IFTASUP23";
            public static string IFTASUP24 = "IFTASUP24";
            public static string IFTASUP25 = "IFTASUP25";
            public static string IFTASUP26 = "IFTASUP26";
            public static string IFTASUP27 = "IFTASUP27";
            public static string IFTASUP28 = "IFTASUP28";
            public static string IFTASUP29 = "IFTASUP29";
            public static string IFTASUP30 = "IFTASUP30";
            public static string IFTASUP31 = "IFTASUP31";
            public static string IFTASUP32 = "IFTASUP32";
            public static string IFTASUP33 = "IFTASUP33";
            public static string IFTASUP34 = "IFTASUP34";
            public static string IFTASUP35 = "IFTASUP35";
            public static string IFTASUP36 = "IFTASUP36";
            public static string IFTASUP37 = "IFTASUP37";
            public static string IFTASUP38 = "IFTASUP38";
            public static string IFTASUP39 = "IFTASUP39";
            public static string IFTASUP40 = "IFTASUP40";
            public static string IFTASUP41 = "IFTASUP41";
            public static string IFTASUP42 = "IFTASUP42";
            public static string IFTASUP43 = "IFTASUP43";
            public static string IFTASUP44 = "IFTASUP44";
            public static string IFTASUP45 = "IFTASUP45";
            public static string IFTASUP46 = "IFTASUP46";
            public static string IFTASUP47 = "IFTASUP47";
            public static string IFTASUP48 = "IFTASUP48";
            public static string IFTASUP49 = "IFTASUP49";
            public static string IFTASUP50 = "IFTASUP50";
            public static string IFTASUP51 = "IFTASUP51";
            public static string IFTASUP52 = "IFTASUP52";
            public static string IFTASUP53 = "IFTASUP53";
            public static string IFTASUP54 = "IFTASUP54";
            public static string IFTASUP55 = "IFTASUP55";
            public static string IFTASUP56 = "IFTASUP56";
            public static string IFTASUP57 = "IFTASUP57";
            public static string IFTASUP58 = "IFTASUP58";
            public static string IFTASUP59 = "IFTASUP59";
            public static string IFTASUP60 = "IFTASUP60";
            public static string IFTASUP61 = "IFTASUP61";
            public static string IFTASUP62 = "IFTASUP62";
            public static string IFTASUP63 = "IFTASUP63";
            public static string IFTASUP64 = "IFTASUP64";
            public static string IFTASUP65 = "IFTASUP65";
            public static string IFTASUP66 = "IFTASUP66";
            public static string IFTASUP67 = "IFTASUP67";
            public static string IFTASUP68 = "IFTASUP68";
            public static string IFTASUP69 = "IFTASUP69";
            public static string IFTASUP70 = "IFTASUP70";
            /// <summary>
            /// MCEGEN08 and GEN6030 break the IFTA prefix pattern. GEN6030 shares the GEN prefix
            /// with the stored values of the IFTAGEN members, so a check on the text "GEN" alone
            /// would match both.
            /// </summary>
            public static string MCEGEN08 = "MCEGEN08";
            public static string GEN6030 = "GEN6030";
            /// <summary>
            /// Seven IFTAJUR codes are followed by four IFTABIL codes.
            /// </summary>
            public static string IFTAJUR01 = "IFTAJUR01";
            public static string IFTAJUR02 = "IFTAJUR02";
            public static string IFTAJUR03 = "IFTAJUR03";
            public static string IFTAJUR04 = "IFTAJUR04";
            public static string IFTAJUR05 = "IFTAJUR05";
            public static string IFTAJUR06 = "IFTAJUR06";
            public static string IFTAJUR07 = "IFTAJUR07";
            public static string IFTABIL01 = "IFTABIL01";
            public static string IFTABIL02 = "IFTABIL02";
            public static string IFTABIL03 = "IFTABIL03";
            public static string IFTABIL04 = "IFTABIL04";
            /// <summary>
            /// IFTATAX01 to IFTATAX255 form the largest group. As with the IFTAFLT codes, numbers
            /// above 99 have three digits while 01 to 99 keep two, so text order and numeric order
            /// diverge after IFTATAX99.
            /// </summary>
            public static string IFTATAX01 = "IFTATAX01";
            public static string IFTATAX02 = "IFTATAX02";
            public static string IFTATAX03 = "IFTATAX03";
            public static string IFTATAX04 = "IFTATAX04";
            public static string IFTATAX05 = "IFTATAX05";
            public static string IFTATAX06 = "IFTATAX06";
            public static string IFTATAX07 = "IFTATAX07";
            public static string IFTATAX08 = "IFTATAX08";
            public static string IFTATAX09 = "IFTATAX09";
            public static string IFTATAX10 = "IFTATAX10";
            public static string IFTATAX11 = "IFTATAX11";
            public static string IFTATAX12 = "IFTATAX12";
            public static string IFTATAX13 = "IFTATAX13";
            public static string IFTATAX14 = "IFTATAX14";
            public static string IFTATAX15 = "IFTATAX15";
            public static string IFTATAX16 = "IFTATAX16";
            public static string IFTATAX17 = "IFTATAX17";
            public static string IFTATAX18 = "IFTATAX18";
            public static string IFTATAX19 = "IFTATAX19";
            public static string IFTATAX20 = "IFTATAX20";
            public static string IFTATAX21 = "IFTATAX21";
            public static string IFTATAX22 = "IFTATAX22";
            public static string IFTATAX23 = "IFTATAX23";
            public static string IFTATAX24 = "IFTATAX24";
            public static string IFTATAX25 = "IFTATAX25";
            public static string IFTATAX26 = "IFTATAX26";
            public static string IFTATAX27 = "IFTATAX27";
            public static string IFTATAX28 = "IFTATAX28";
            public static string IFTATAX29 = "IFTATAX29";
            public static string IFTATAX30 = "IFTATAX30";
            public static string IFTATAX31 = "IFTATAX31";
            public static string IFTATAX32 = "IFTATAX32";
            public static string IFTATAX33 = "IFTATAX33";
            public static string IFTATAX34 = "IFTATAX34";
            public static string IFTATAX35 = "IFTATAX35";
            public static string IFTATAX36 = "IFTATAX36";
            public static string IFTATAX37 = "IFTATAX37";
            public static string IFTATAX38 = "IFTATAX38";
            public static string IFTATAX39 = "IFTATAX39";
            public static string IFTATAX40 = "IFTATAX40";
            public static string IFTATAX41 = "IFTATAX41";
            public static string IFTATAX42 = "IFTATAX42";
            public static string IFTATAX43 = "IFTATAX43";
            public static string IFTATAX44 = "IFTATAX44";
            public static string IFTATAX45 = "IFTATAX45";
            public static string IFTATAX46 = "IFTATAX46";
            public static string IFTATAX47 = "IFTATAX47";
            public static string IFTATAX48 = "IFTATAX48";
            public static string IFTATAX49 = "IFTATAX49";
            public static string IFTATAX50 = "IFTATAX50";
            public static string IFTATAX51 = "IFTATAX51";
            public static string IFTATAX52 = "IFTATAX52";
            public static string IFTATAX53 = "IFTATAX53";
            public static string IFTATAX54 = "IFTATAX54";
            public static string IFTATAX55 = "IFTATAX55";
            public static string IFTATAX56 = "IFTATAX56";
            public static string IFTATAX57 = "IFTATAX57";
            public static string IFTATAX58 = "IFTATAX58";
            public static string IFTATAX59 = "IFTATAX59";
            public static string IFTATAX60 = "IFTATAX60";
            public static string IFTATAX61 = "IFTATAX61";
            public static string IFTATAX62 = "IFTATAX62";
            public static string IFTATAX63 = "IFTATAX63";
            public static string IFTATAX64 = "IFTATAX64";
            public static string IFTATAX65 = "IFTATAX65";
            public static string IFTATAX66 = "IFTATAX66";
            public static string IFTATAX67 = "IFTATAX67";
            public static string IFTATAX68 = "IFTATAX68";
            public static string IFTATAX69 = "IFTATAX69";
            public static string IFTATAX70 = "IFTATAX70";
            public static string IFTATAX71 = "IFTATAX71";
            public static string IFTATAX72 = "IFTATAX72";
            public static string IFTATAX73 = "IFTATAX73";
            public static string IFTATAX74 = "IFTATAX74";
            public static string IFTATAX75 = "IFTATAX75";
            public static string IFTATAX76 = "IFTATAX76";
            public static string IFTATAX77 = "IFTATAX77";
            public static string IFTATAX78 = "IFTATAX78";
            public static string IFTATAX79 = "IFTATAX79";
            public static string IFTATAX80 = "IFTATAX80";
            public static string IFTATAX81 = "IFTATAX81";
            public static string IFTATAX82 = "IFTATAX82";
            public static string IFTATAX83 = "IFTATAX83";
            public static string IFTATAX84 = "IFTATAX84";
            public static string IFTATAX85 = "IFTATAX85";
            public static string IFTATAX86 = "IFTATAX86";
            public static string IFTATAX87 = "IFTATAX87";
            public static string IFTATAX88 = "IFTATAX88";
            public static string IFTATAX89 = "IFTATAX89";
            public static string IFTATAX90 = "IFTATAX90";
            public static string IFTATAX91 = "IFTATAX91";
            public static string IFTATAX92 = "IFTATAX92";
            public static string IFTATAX93 = "IFTATAX93";
            public static string IFTATAX94 = "IFTATAX94";
            public static string IFTATAX95 = "IFTATAX95";
            public static string IFTATAX96 = "IFTATAX96";
            public static string IFTATAX97 = "IFTATAX97";
            public static string IFTATAX98 = "IFTATAX98";
            public static string IFTATAX99 = "IFTATAX99";
            public static string IFTATAX100 = "IFTATAX100";
            public static string IFTATAX101 = "IFTATAX101";
            public static string IFTATAX102 = "IFTATAX102";
            public static string IFTATAX103 = "IFTATAX103";
            public static string IFTATAX104 = "IFTATAX104";
            public static string IFTATAX105 = "IFTATAX105";
            public static string IFTATAX106 = "IFTATAX106";
            public static string IFTATAX107 = "IFTATAX107";
            public static string IFTATAX108 = "IFTATAX108";
            public static string IFTATAX109 = "IFTATAX109";
            public static string IFTATAX110 = "IFTATAX110";
            public static string IFTATAX111 = "IFTATAX111";
            public static string IFTATAX112 = "IFTATAX112";
            public static string IFTATAX113 = "IFTATAX113";
            public static string IFTATAX114 = "IFTATAX114";
            public static string IFTATAX115 = "IFTATAX115";
            public static string IFTATAX116 = "IFTATAX116";
            public static string IFTATAX117 = "IFTATAX117";
            public static string IFTATAX118 = "IFTATAX118";
            public static string IFTATAX119 = "IFTATAX119";
            public static string IFTATAX120 = "IFTATAX120";
            public static string IFTATAX121 = "IFTATAX121";
            public static string IFTATAX122 = "IFTATAX122";
            public static string IFTATAX123 = "IFTATAX123";
            public static string IFTATAX124 = "IFTATAX124";
            public static string IFTATAX125 = "IFTATAX125";
            public static string IFTATAX126 = "IFTATAX126";
            public static string IFTATAX127 = "IFTATAX127";
            public static string IFTATAX128 = "IFTATAX128";
            public static string IFTATAX129 = "IFTATAX129";
            public static string IFTATAX130 = "IFTATAX130";
            public static string IFTATAX131 = "IFTATAX131";
            public static string IFTATAX132 = "IFTATAX132";
            public static string IFTATAX133 = "IFTATAX133";
            public static string IFTATAX134 = "IFTATAX134";
            public static string IFTATAX135 = "IFTATAX135";
            public static string IFTATAX136 = "IFTATAX136";
            public static string IFTATAX137 = "IFTATAX137";
            public static string IFTATAX138 = "IFTATAX138";
            public static string IFTATAX139 = "IFTATAX139";
            public static string IFTATAX140 = "IFTATAX140";
            public static string IFTATAX141 = "IFTATAX141";
            public static string IFTATAX142 = "IFTATAX142";
            public static string IFTATAX143 = "IFTATAX143";
            public static string IFTATAX144 = "IFTATAX144";
            public static string IFTATAX145 = "IFTATAX145";
            public static string IFTATAX146 = "IFTATAX146";
            public static string IFTATAX147 = "IFTATAX147";
            public static string IFTATAX148 = "IFTATAX148";
            public static string IFTATAX149 = "IFTATAX149";
            public static string IFTATAX150 = "IFTATAX150";
            public static string IFTATAX151 = "IFTATAX151";
            public static string IFTATAX152 = "IFTATAX152";
            public static string IFTATAX153 = "IFTATAX153";
            public static string IFTATAX154 = "IFTATAX154";
            public static string IFTATAX155 = "IFTATAX155";
            public static string IFTATAX156 = "IFTATAX156";
            public static string IFTATAX157 = "IFTATAX157";
            public static string IFTATAX158 = "IFTATAX158";
            public static string IFTATAX159 = "IFTATAX159";
            public static string IFTATAX160 = "IFTATAX160";
            public static string IFTATAX161 = "IFTATAX161";
            public static string IFTATAX162 = "IFTATAX162";
            public static string IFTATAX163 = "IFTATAX163";
            public static string IFTATAX164 = "IFTATAX164";
            public static string IFTATAX165 = "IFTATAX165";
            public static string IFTATAX166 = "IFTATAX166";
            public static string IFTATAX167 = "IFTATAX167";
            public static string IFTATAX168 = "IFTATAX168";
            public static string IFTATAX169 = "IFTATAX169";
            public static string IFTATAX170 = "IFTATAX170";
            public static string IFTATAX171 = "IFTATAX171";
            public static string IFTATAX172 = "IFTATAX172";
            public static string IFTATAX173 = "IFTATAX173";
            public static string IFTATAX174 = "IFTATAX174";
            public static string IFTATAX175 = "IFTATAX175";
            public static string IFTATAX176 = "IFTATAX176";
            public static string IFTATAX177 = "IFTATAX177";
            public static string IFTATAX178 = "IFTATAX178";
            public static string IFTATAX179 = "IFTATAX179";
            public static string IFTATAX180 = "IFTATAX180";
            public static string IFTATAX181 = "IFTATAX181";
            public static string IFTATAX182 = "IFTATAX182";
            public static string IFTATAX183 = "IFTATAX183";
            public static string IFTATAX184 = "IFTATAX184";
            public static string IFTATAX185 = "IFTATAX185";
            public static string IFTATAX186 = "IFTATAX186";
            public static string IFTATAX187 = "IFTATAX187";
            public static string IFTATAX188 = "IFTATAX188";
            public static string IFTATAX189 = "IFTATAX189";
            public static string IFTATAX190 = "IFTATAX190";
            public static string IFTATAX191 = "IFTATAX191";
            public static string IFTATAX192 = "IFTATAX192";
            public static string IFTATAX193 = "IFTATAX193";
            public static string IFTATAX194 = "IFTATAX194";
            public static string IFTATAX195 = "IFTATAX195";
            public static string IFTATAX196 = "IFTATAX196";
            public static string IFTATAX197 = "IFTATAX197";
            public static string IFTATAX198 = "IFTATAX198";
            public static string IFTATAX199 = "IFTATAX199";
            public static string IFTATAX200 = "IFTATAX200";
            public static string IFTATAX201 = "IFTATAX201";
            public static string IFTATAX202 = "IFTATAX202";
            public static string IFTATAX203 = "IFTATAX203";
            public static string IFTATAX204 = "IFTATAX204";
            public static string IFTATAX205 = "IFTATAX205";
            public static string IFTATAX206 = "IFTATAX206";
            public static string IFTATAX207 = "IFTATAX207";
            public static string IFTATAX208 = "IFTATAX208";
            public static string IFTATAX209 = "IFTATAX209";
            public static string IFTATAX210 = "IFTATAX210";
            public static string IFTATAX211 = "IFTATAX211";
            public static string IFTATAX212 = "IFTATAX212";
            public static string IFTATAX213 = "IFTATAX213";
            public static string IFTATAX214 = "IFTATAX214";
            public static string IFTATAX215 = "IFTATAX215";
            public static string IFTATAX216 = "IFTATAX216";
            public static string IFTATAX217 = "IFTATAX217";
            public static string IFTATAX218 = "IFTATAX218";
            public static string IFTATAX219 = "IFTATAX219";
            public static string IFTATAX220 = "IFTATAX220";
            public static string IFTATAX221 = "IFTATAX221";
            public static string IFTATAX222 = "IFTATAX222";
            public static string IFTATAX223 = "IFTATAX223";
            public static string IFTATAX224 = "IFTATAX224";
            public static string IFTATAX225 = "IFTATAX225";
            public static string IFTATAX226 = "IFTATAX226";
            public static string IFTATAX227 = "IFTATAX227";
            public static string IFTATAX228 = "IFTATAX228";
            public static string IFTATAX229 = "IFTATAX229";
            public static string IFTATAX230 = "IFTATAX230";
            public static string IFTATAX231 = "IFTATAX231";
            public static string IFTATAX232 = "IFTATAX232";
            public static string IFTATAX233 = "IFTATAX233";
            public static string IFTATAX234 = "IFTATAX234";
            public static string IFTATAX235 = "IFTATAX235";
            public static string IFTATAX236 = "IFTATAX236";
            public static string IFTATAX237 = "IFTATAX237";
            public static string IFTATAX238 = "IFTATAX238";
            public static string IFTATAX239 = "IFTATAX239";
            public static string IFTATAX240 = "IFTATAX240";
            public static string IFTATAX241 = "IFTATAX241";
            public static string IFTATAX242 = "IFTATAX242";
            public static string IFTATAX243 = "IFTATAX243";
            public static string IFTATAX244 = "IFTATAX244";
            public static string IFTATAX245 = "IFTATAX245";
            public static string IFTATAX246 = "IFTATAX246";
            public static string IFTATAX247 = "IFTATAX247";
            public static string IFTATAX248 = "IFTATAX248";
            public static string IFTATAX249 = "IFTATAX249";
            public static string IFTATAX250 = "IFTATAX250";
            public static string IFTATAX251 = "IFTATAX251";
            public static string IFTATAX252 = "IFTATAX252";
            public static string IFTATAX253 = "IFTATAX253";
            public static string IFTATAX254 = "IFTATAX254";
            public static string IFTATAX255 = "IFTATAX255";
            /// <summary>
            /// The IFTAREP codes are numbered from 00 to 48 with two-digit padding.
            /// </summary>
            public static string IFTAREP00 = "IFTAREP00";
            public static string IFTAREP01 = "IFTAREP01";
            public static string IFTAREP02 = "IFTAREP02";
            public static string IFTAREP03 = "IFTAREP03";
            public static string IFTAREP04 = "IFTAREP04";
            public static string IFTAREP05 = "IFTAREP05";
            public static string IFTAREP06 = "IFTAREP06";
            public static string IFTAREP07 = "IFTAREP07";
            public static string IFTAREP08 = "IFTAREP08";
            public static string IFTAREP09 = "IFTAREP09";
            public static string IFTAREP10 = "IFTAREP10";
            public static string IFTAREP11 = "IFTAREP11";
            public static string IFTAREP12 = "IFTAREP12";
            public static string IFTAREP13 = "IFTAREP13";
            public static string IFTAREP14 = "IFTAREP14";
            public static string IFTAREP15 = "IFTAREP15";
            public static string IFTAREP16 = "IFTAREP16";
            public static string IFTAREP18 = "IFTAREP18";
            public static string IFTAREP19 = "IFTAREP19";
            public static string IFTAREP20 = "IFTAREP20";
            public static string IFTAREP21 = "IFTAREP21";
            public static string IFTAREP22 = "IFTAREP22";
            public static string IFTAREP23 = "IFTAREP23";
            public static string IFTAREP24 = "IFTAREP24";
            public static string IFTAREP25 = "IFTAREP25";
            public static string IFTAREP26 = "IFTAREP26";
            public static string IFTAREP27 = "IFTAREP27";
            public static string IFTAREP28 = "IFTAREP28";
            public static string IFTAREP29 = "IFTAREP29";
            public static string IFTAREP30 = "IFTAREP30";
            public static string IFTAREP31 = "IFTAREP31";
            public static string IFTAREP32 = "IFTAREP32";
            public static string IFTAREP33 = "IFTAREP33";
            public static string IFTAREP34 = "IFTAREP34";
            public static string IFTAREP35 = "IFTAREP35";
            public static string IFTAREP36 = "IFTAREP36";
            public static string IFTAREP37 = "IFTAREP37";
            public static string IFTAREP38 = "IFTAREP38";
            public static string IFTAREP39 = "IFTAREP39";
            public static string IFTAREP40 = "IFTAREP40";
            public static string IFTAREP41 = "IFTAREP41";
            public static string IFTAREP42 = "IFTAREP42";
            public static string IFTAREP43 = "IFTAREP43";
            public static string IFTAREP44 = "IFTAREP44";
            public static string IFTAREP45 = "IFTAREP45";
            public static string IFTAREP46 = "IFTAREP46";
            public static string IFTAREP47 = "IFTAREP47";
            public static string IFTAREP48 = "IFTAREP48";
            /// <summary>
            /// PAY01 to PAY18 have no IFTA prefix, unlike most groups here.
            /// </summary>
            public static string PAY01 = "PAY01";
            public static string PAY02 = "PAY02";
            public static string PAY03 = "PAY03";
            public static string PAY04 = "PAY04";
            public static string PAY05 = "PAY05";
            public static string PAY06 = "PAY06";
            public static string PAY07 = "PAY07";
            public static string PAY08 = "PAY08";
            public static string PAY09 = "PAY09";
            public static string PAY10 = "PAY10";
            public static string PAY11 = "PAY11";
            public static string PAY12 = "PAY12";
            public static string PAY13 = "PAY13";
            public static string PAY14 = "PAY14";
            public static string PAY15 = "PAY15";
            public static string PAY16 = "PAY16";
            public static string PAY17 = "PAY17";
            public static string PAY18 = "PAY18";
            /// <summary>
            /// IFTALEDGER00 to IFTALEDGER15 are sixteen codes numbered from 00.
            /// </summary>
            public static string IFTALEDGER00 = "IFTALEDGER00";
            public static string IFTALEDGER01 = "IFTALEDGER01";
            public static string IFTALEDGER02 = "IFTALEDGER02";
            public static string IFTALEDGER03 = "IFTALEDGER03";
            public static string IFTALEDGER04 = "IFTALEDGER04";
            public static string IFTALEDGER05 = "IFTALEDGER05";
            public static string IFTALEDGER06 = "IFTALEDGER06";
            public static string IFTALEDGER07 = "IFTALEDGER07";
            public static string IFTALEDGER08 = "IFTALEDGER08";
            public static string IFTALEDGER09 = "IFTALEDGER09";
            public static string IFTALEDGER10 = "IFTALEDGER10";
            public static string IFTALEDGER11 = "IFTALEDGER11";
            public static string IFTALEDGER12 = "IFTALEDGER12";
            public static string IFTALEDGER13 = "IFTALEDGER13";
            public static string IFTALEDGER14 = "IFTALEDGER14";
            public static string IFTALEDGER15 = "IFTALEDGER15";
            /// <summary>
            /// The ten batch process codes run from IFTABATCHPRC01 to IFTABATCHPRC10.
            /// </summary>
            public static string IFTABATCHPRC01 = "IFTABATCHPRC01";
            public static string IFTABATCHPRC02 = "IFTABATCHPRC02";
            public static string IFTABATCHPRC03 = "IFTABATCHPRC03";
            public static string IFTABATCHPRC04 = "IFTABATCHPRC04";
            public static string IFTABATCHPRC05 = "IFTABATCHPRC05";
            public static string IFTABATCHPRC06 = "IFTABATCHPRC06";
            public static string IFTABATCHPRC07 = "IFTABATCHPRC07";
            public static string IFTABATCHPRC08 = "IFTABATCHPRC08";
            public static string IFTABATCHPRC09 = "IFTABATCHPRC09";
            public static string IFTABATCHPRC10 = "IFTABATCHPRC10";
            /// <summary>
            /// The ten IFTAADMIN codes run from 01 to 10.
            /// </summary>
            public static string IFTAADMIN01 = "IFTAADMIN01";
            public static string IFTAADMIN02 = "IFTAADMIN02";
            public static string IFTAADMIN03 = "IFTAADMIN03";
            public static string IFTAADMIN04 = "IFTAADMIN04";
            public static string IFTAADMIN05 = "IFTAADMIN05";
            public static string IFTAADMIN06 = "IFTAADMIN06";
            public static string IFTAADMIN07 = "IFTAADMIN07";
            public static string IFTAADMIN08 = "IFTAADMIN08";
            public static string IFTAADMIN09 = "IFTAADMIN09";
            public static string IFTAADMIN10 = "IFTAADMIN10";
            /// <summary>
            /// IFTACRED1 to IFTACRED10 have no zero padding. As text, "IFTACRED10" therefore sorts
            /// between "IFTACRED1" and "IFTACRED2", and a pattern that expects two digits after the
            /// prefix misses the first nine.
            /// </summary>
            public static string IFTACRED1 = "IFTACRED1";
            public static string IFTACRED2 = "IFTACRED2";
            public static string IFTACRED3 = "IFTACRED3";
            public static string IFTACRED4 = "IFTACRED4";
            public static string IFTACRED5 = "IFTACRED5";
            public static string IFTACRED6 = "IFTACRED6";
            public static string IFTACRED7 = "IFTACRED7";
            public static string IFTACRED8 = "IFTACRED8";
            public static string IFTACRED9 = "IFTACRED9";
            public static string IFTACRED10 = "IFTACRED10";
            /// <summary>
            /// IFTAWEBP01 to IFTAWEBP10 are the last ten message codes.
            /// </summary>
            public static string IFTAWEBP01 = "IFTAWEBP01";
            public static string IFTAWEBP02 = "IFTAWEBP02";
            public static string IFTAWEBP03 = "IFTAWEBP03";
            public static string IFTAWEBP04 = "IFTAWEBP04";
            public static string IFTAWEBP05 = "IFTAWEBP05";
            public static string IFTAWEBP06 = "IFTAWEBP06";
            public static string IFTAWEBP07 = "IFTAWEBP07";
            public static string IFTAWEBP08 = "IFTAWEBP08";
            public static string IFTAWEBP09 = "IFTAWEBP09";
            public static string IFTAWEBP10 = "IFTAWEBP10";
        }

        /// <summary>
        /// Holds page paths plus helpers that build PageController and enterprise URLs. Nearly
        /// every path starts with "~/", which ASP.NET resolves against the application root;
        /// ENTERPRISE and BATCH_PROCESS_INQUIRY are the exceptions. Several constants share one
        /// path, so a path alone does not show which report or function was asked for.
        /// </summary>
        public static class Urls
        {
            /// <summary>
            /// NEW_FLEET_SEARCH and SUPPLEMENT_SEARCH both end in If_Acc_Search_Fleet.aspx, but
            /// they sit in different folders (Fleet and Supplement) and so name different pages.
            /// </summary>
            public const string NEW_FLEET_SEARCH = "~/IFTA/Fleet/If_Acc_Search_Fleet.aspx";
            public const string FLEET_DETAIL_FORM = "~/IFTA/Fleet/If_Fleet_Details.aspx";
            public const string ACCOUNT_SEARCH = "~/IFTA/Account/AccountSearch.aspx";
            /// <summary>
            /// This is the base for both GivePageController overloads. The "~" is kept for normal
            /// pages and cut off for pop-ups, so changing this text changes both URL forms.
            /// </summary>
            public const string PAGECONTROLLER_FORM = "~/IFTA/PageController.aspx";
            public const string ACCOUNT_FORM = "~/IFTA/Account/AccountDetails.aspx";
            public const string MAIN_MENU = "~/IFTA/IftaDefault.aspx";
            public const string SUPPLEMENT_SEARCH = "~/IFTA/Supplement/If_Acc_Search_Fleet.aspx";
            public const string JURISDICTION_FORM = "~/IFTA/Jurisdiction/If_Jurisdiction.aspx";
            public const string BILLING_FORM = "~/IFTA/BillingService/if_billing.aspx";
            public const string WIP_SUPP_SEARCH_FORM = "~/IFTA/WIP/if_common_supp_search_page.aspx";
            public const string FLEET_INQUIRY = "~/IFTA/Fleet/IfFleetInquiry.aspx";
            public const string ACCOUNT_INQUIRY = "~/IFTA/Account/AccountInquiry.aspx";
            public const string SUPPLEMENT_INQUIRY = "~/IFTA/Supplement/IfSupplementInquiry.aspx";
            public const string MAIN_MENU_ACKNOWLEDGE = "~/IFTA/IFTAMainMenuAcknowledge.aspx";
            public const string ADDITINAL_DECALS_FORM = "~/IFTA/Supplement/If_Additional_Decal.aspx";
            public const string JURIS_INQUIRY = "~/IFTA/Jurisdiction/IfJurisInquiry.aspx";
            public const string CREDENTIAL_ASSIGMENT_FORM = "~/IFTA/CredentialAssignment/If_CredentialAssignment.aspx";
            public const string REPRINT_SEARCH_PAGE = "~/IFTA/Reprint/ReprintSearchPage.aspx";
            public const string REPRINT_TAX_RETURN_SEARCH_PAGE = "~/IFTA/Reprint/ReprintTaxReturn.aspx";
            public const string TAX_RETURN_SEARCH = "~/IFTA/TaxReturn/TaxEntrySearchPage.aspx";
            public const string TAX_RETURN_FORM = "~/IFTA/TaxReturn/TaxEntryPage.aspx";
            public const string WIP_TAX_RETURN_SEARCH_FORM = "~/IFTA/WIP/TaxReturnWipSearch.aspx";
            public const string TAX_RETURN_PAYMENT = "~/Ifta/taxreturn/TaxReturnInitPayment.aspx";
            public const string TAX_RATE_LOAD_FORM = "~/Ifta/taxreturn/LoadTaxRate.aspx";
            public const string TAX_RATE_UPDATE_FORM = "~/IFTA/TaxReturn/TaxRateUpdate.aspx";
            public const string TAX_RATES_INQUIRY = "~/IFTA/taxreturn/TaxRateInquiry.aspx";
            public const string TAX_RETURN_INQUIRY = "~/IFTA/taxreturn/TaxReturnInquiry.aspx";
            public const string REPRINT_RENEWAL_NOTICE_SEARCH = "~/IFTA/Reprint/RenewalNoticeReprint.aspx";
            public const string CARRIER_REPORT = "~/IFTA/CarrierReport/CRReport.aspx";
            public const string ACCOUNT_ADDED_REPORT = "~/IFTA/Reports/AccountAddedSearchPage.aspx";
            /// <summary>
            /// ACCOUNT_ADDED_REPORT, DECAL_REPORT and REFUND_ISSUED_REPORT all point to
            /// AccountAddedSearchPage.aspx.
            /// </summary>
            public const string DECAL_REPORT = "~/IFTA/Reports/AccountAddedSearchPage.aspx";
            public const string REFUND_ISSUED_REPORT = "~/IFTA/Reports/AccountAddedSearchPage.aspx";
            public const string Transmittal = "~/IFTA/Transmittal/Transmittal.aspx";
            public const string VIEW_TRANSMITTAL_REPORTS = "~/IFTA/Transmittal/ViewTransmittalReports.aspx";
            /// <summary>
            /// ACCOUNT_RECEIVABLE_AGING_REPORT, OPEN_TAX_RETURN_REPORT, ACTIVITY_REPORT,
            /// MASTER_FILE_LIST_SUMMARY and, further down, ZERO_MILEAGE_REPORT all share
            /// TaxReturnReportSearch.aspx.
            /// </summary>
            public const string ACCOUNT_RECEIVABLE_AGING_REPORT = "~/IFTA/Reports/TaxReturnReportSearch.aspx";
            public const string OPEN_TAX_RETURN_REPORT = "~/IFTA/Reports/TaxReturnReportSearch.aspx";
            public const string ACTIVITY_REPORT = "~/IFTA/Reports/TaxReturnReportSearch.aspx";
            public const string MASTER_FILE_LIST_SUMMARY = "~/IFTA/Reports/TaxReturnReportSearch.aspx";
            public const string BATCH_PROCESS_REPORT = "~/IFTA/CarrierReport/ViewReports.aspx";
            public const string RENEWAL_NOTICE = "~/IFTA/RenewalNotice/RenewalNotice.aspx";
            public const string AUDIT_TAX_RETURN_SEARCH = "~/IFTA/AuditTaxReturn/AuditTaxEntrySearchPage.aspx";
            public const string AUDIT_DOWNLOAD = "~/IFTA/AuditTaxReturn/AuditDownloadSearchPage.aspx";
            public const string AUDIT_TAX_RETURN_FORM = "~/IFTA/AuditTaxReturn/AuditTaxEntryPage.aspx";
            public const string AUDIT_TAX_RETURN_INQUIRY = "~/IFTA/AuditTaxReturn/AuditTaxReturnInquiry.aspx";
            public const string REPRINT_QUATERLY_TAX_RETURN_SEARCH_PAGE = "~/IFTA/Reprint/IfQuarterlyTaxReturnReport.aspx";
            public const string REPRINT_LETTERS = "~/IFTA/Reprint/ReprintSuspension.aspx";
            public const string TAXABLE_MILES_REPORT = "~/IFTA/Countyreport/TaxableMilesReport.aspx";
            /// <summary>
            /// COUNTY_GALLONS_REPORT and AVERAGE_MPG_REPORT share a page, as do HIGH_LOW_MPG_REPORT
            /// and CONSISTENT_MPG_REPORT further down.
            /// </summary>
            public const string COUNTY_GALLONS_REPORT = "~/IFTA/Countyreport/AuditJurGallonsSameReport.aspx";
            public const string AVERAGE_MPG_REPORT = "~/IFTA/Countyreport/AuditJurGallonsSameReport.aspx";
            public const string UPDATE_ADMIN_FEE_TYPE = "~/Enterprise/AdministrativeFunction/Administrative_ Fee_Form.aspx";
            public const string ACKNOWLEDGE_FORM = "~/Enterprise/Acknowledge.aspx";
            public const string REPRINT_AUDIT_INVOICE = "~/IFTA/Reprint/ReprintAuditInvoice.aspx";
            public const string WIP_AUDIT_TAX_RETURN_SEARCH_FORM = "~/IFTA/WIP/AuditTaxReturnWipSearch.aspx";
            public const string MILES_TRAVELLED_BY_COUNTY = "~/IFTA/Countyreport/MilesTraveledBycounty.aspx";
            public const string PERMIT = "~/IFTA/TempPermit/Permit.aspx";
            public const string REPRINT_PERMIT = "~/IFTA/Reprint/ReprintTempPermit.aspx";
            public const string NON_FILER_PROCESS = "~/IFTA/NonFilerProcess/NonFilerFirstNotice.aspx";
            /// <summary>
            /// Unlike its neighbours, this path has no "~", so it resolves from the site root
            /// rather than the application root. The two agree only when the application is
            /// installed at the site root.
            /// </summary>
            public const string ENTERPRISE = "/Enterprise/Default.aspx";
            /// <summary>
            /// NON_PAYER_PROCESS and AUDIT_SUSPENSION_PROCESS contain a space in the folder name
            /// "1st bill", which a browser sends as %20.
            /// </summary>
            public const string NON_PAYER_PROCESS = "~/IFTA/1st bill/FirstBillForNonPayer.aspx";
            public const string IFTA_ENTERPRISE = "~/IFTA/IftaEnterprise.aspx";
            public const string ADD_DECALS = "~/IFTA/Supplement/AddDecalsSearchPage.aspx";
            public const string CANCEL_PAYMENT_SEARCH = "~/IFTA/TaxReturn/TaxReturnPaymentSearch.aspx";
            public const string CANCEL_SUPPLEMENT_SEARCH = "~/IFTA/Supplement/Cancel_Supplement.aspx";
            public const string LEDGER_REPORT = "~/IFTA/LedgerReports/If_Ledger_Reports.aspx";
            public const string CoverSheet = "~/IFTA/Reprint/ReprintCoverSheet.aspx";
            public const string AddressLabel = "~/IFTA/Reports/AddressLabel.aspx";
            public const string BATCH_PROCESS = "~/IFTA/BatchProcesses/OnlineBatchProcesses.aspx";
            /// <summary>
            /// This path is relative to the current page: "../../" climbs two folders from wherever
            /// the requesting page sits, so the target depends on the caller's location.
            /// </summary>
            public const string BATCH_PROCESS_INQUIRY = "../../IFTA/BatchProcesses/OnlineBatchProcessInquiry.aspx";
            public const string ZERO_MILEAGE_REPORT = "~/IFTA/Reports/TaxReturnReportSearch.aspx";
            public const string CANCEL_AUDIT_TAX_RETURN_PAYMENT_SEARCH = "~/IFTA/AuditTaxReturn/AuditTaxReturnPaymentSearch.aspx";
            public const string COUNTY_MILES = "~/IFTA/Countyreport/CountyMilesReport.aspx";
            public const string HIGH_LOW_MPG_REPORT = "~/IFTA/Countyreport/MPGReports.aspx";
            public const string CONSISTENT_MPG_REPORT = "~/IFTA/Countyreport/MPGReports.aspx";
            public const string AUDIT_SUSPENSION_PROCESS = "~/IFTA/1st bill/AuditSuspensionLetter.aspx";
            /// <summary>
            /// Builds the normal, non-pop-up PageController URL for an action by calling the
            /// two-argument overload with isPopup set to false.
            /// </summary>
            public static string GivePageController(string action)
            {
                return GivePageController(action, false);
            }

            /// <summary>
            /// Returns the PageController path with an optional "?action=" query. For a pop-up, the
            /// "~/" form is split at '~' and the second piece taken, leaving
            /// "/IFTA/PageController.aspx" rooted at the site; otherwise the "~" path is returned.
            /// GivePageController("Finish", true) gives "/IFTA/PageController.aspx?action=Finish".
            /// The action is appended without URL encoding, so Actions values such as "NEW IFTA
            /// ACCOUNT" go in with their spaces.
            /// </summary>
            public static string GivePageController(string action, bool isPopup)
            {
                string l_generatedUrl = "";
                if (!isPopup)
                    l_generatedUrl = PAGECONTROLLER_FORM;
                else
                    l_generatedUrl = PAGECONTROLLER_FORM.Split('~')[1];
                // A null or empty action leaves the bare path with no query string, while text
                // made only of spaces still counts as an action.
                if (action != null && action != "")
                    l_generatedUrl = l_generatedUrl + "?action=" + action;

                return l_generatedUrl;
            }

            /// <summary>
            /// Behaves like the outer GiveEntToIftaUrl but builds from IFTA_ENTERPRISE instead of a
            /// literal. The two produce identical strings only while that constant and the outer
            /// literal stay equal.
            /// </summary>
            public static string GiveEntToIFTAUrl(string showtag)
            {
                string l_url = IFTA_ENTERPRISE;
                if (showtag != null && showtag != "")
                    l_url = l_url + "?Show=" + showtag;

                return l_url;
            }
        }

        /// <summary>
        /// Code values for escrow credit and debit entries. Each one is a key in
        /// DepositTrackTransDetails, which supplies its description. The fields are writable
        /// statics rather than const, so they cannot be switch case labels.
        /// </summary>
        public class EscrowCreditDebitTypes
        {
            public static string EscrowPayment = "ESCPAY";
            public static string Overpayment = "OVPMNT";
            public static string EscrowDeposit = "ESCDEP";
            public static string ExcessPrepayment = "EXPRPY";
            public static string BondTransfer = "BNDTRN";
            public static string PrepaymentTransfer = "PRETRN";
            public static string SuppPaymntCancel = "SUPCNL";
            public static string TaxPaymntCancel = "TAXCNL";
            public static string UnderpaymntCredit = "ACCCRD";
            public static string TaxReturnNegDue = "ESCADJ";
            public static string EscrowRefundToCarrier = "ESCTRN";
        }

        /// <summary>
        /// Fee type codes. The first seven repeat the text of the outer const fields of the same
        /// names (BTAX, BINT, OTAX, OINT, AINT, TPEN, PPEN), and ADJ repeats the outer ADJ. These
        /// copies are writable static fields, so a runtime change to one would not touch the
        /// matching const.
        /// </summary>
        public class TaxReturnFeeTypes
        {
            public static string BTAX = "BTAX";
            public static string BINT = "BINT";
            public static string OTAX = "OTAX";
            public static string OINT = "OINT";
            public static string AINT = "AINT";
            public static string TPEN = "TPEN";
            public static string PPEN = "PPEN";
            /// <summary>
            /// ADMFEETYPE, PAYFEETYPE and TAX_RETURN_REPRINTFEE are three-letter codes starting
            /// with F, unlike the four-letter tax codes above them.
            /// </summary>
            public static string ADMFEETYPE = "FLF";
            public static string PAYFEETYPE = "FLP";
            public static string TAX_RETURN_REPRINTFEE = "FRT";
            public static string ADJ = "ADJ";
            /// <summary>
            /// REI here has the same text as the REI function code in GiveIFTAFunctionSeq and as
            /// ReprintLicenseSupplementTypes.REINSTATEMENT. The strings are equal but belong to
            /// different lookups.
            /// </summary>
            public static string REI = "REI";
            public static string LIF = "LIF";
            public static string DEF = "DEF";
        }

        /// <summary>
        /// Tax return status codes as const strings, so they can be switch case labels. Every value
        /// is exactly four characters long. ORIGINAL, AMEND, PADJ and AUDIT are the keys of
        /// TransmittalReturnType.
        /// </summary>
        public class TaxReturnStatus
        {
            public const string OPEN = "OPEN";
            public const string INVOICED = "INVC";
            public const string PAID = "PAID";
            public const string PART = "PART";
            public const string CLOSED = "CLOS";
            public const string ORIGINAL = "ORIG";
            public const string AMEND = "AMND";
            public const string PADJ = "PADJ";
            public const string AUDIT = "AUDT";
            public const string CALCULATED = "CALC";
        }

        /// <summary>
        /// Full-word supplement statuses. OPEN, INVOICED and PAID match the text that
        /// SupplementStatus returns for the corresponding letters in SupplementStatusCode.
        /// </summary>
        public class SupplementStatusDescription
        {
            public static string OPEN = "OPEN";
            public static string INVOICED = "INVOICED";
            public static string PAID = "PAID";
            public static string CLOSED = "CLOSED";
        }

        /// <summary>
        /// One-letter forms of the same four statuses; each one is a key in SupplementStatus.
        /// </summary>
        public class SupplementStatusCode
        {
            public static string OPEN = "O";
            public static string INVOICED = "I";
            public static string PAID = "P";
            public static string CLOSED = "C";
        }

        public class AppTypeCode
        {
            public static string ESCROW = "E";
            public static string IFTA = "F";
            public static string IRP = "I";
            public static string IFTATaxReturn = "Q";
        }

        /// <summary>
        /// Prepayment status letters. Each one is a key in EscrowStatus, which gives its full name;
        /// for example, "T" gives "TRANSFERRED".
        /// </summary>
        public class PrePayStatusCode
        {
            public static string OPEN = "O";
            public static string AVAILABLE = "A";
            public static string CONSUMED = "C";
            public static string TRANSFERRED = "T";
            public static string CANCELLED = "N";
        }

        /// <summary>
        /// Deposit kinds by single letter. "E" equals AppTypeCode.ESCROW and "P" equals
        /// SupplementStatusCode.PAID, so a bare letter can only be read when the field it came from
        /// is known.
        /// </summary>
        public class EscrowDepositType
        {
            public static string ESCROW = "E";
            public static string PREPAYMENT = "P";
            public static string BOND = "B";
        }
        /// <summary>
        /// Five business type letters, each a single character.
        /// </summary>
        public class BusinessTypeCode
        {
            public static string Corporation = "C";
            public static string Partnership = "P";
            public static string LimitedLiabilityCorporation = "L";
            public static string Individual = "I";
            public static string Other = "O";
        }

        /// <summary>
        /// Fleet status letters. ACTIVE, CLOSED and REVOKED match AccountStatusCodes letter for
        /// letter, and SUSPENDED ("S") exists only for fleets.
        /// </summary>
        public static class FleetStatusCodes
        {
            public static string ACTIVE = "A";
            public static string CLOSED = "C";
            public static string REVOKED = "R";
            public static string SUSPENDED = "S";
        }

        public static class AccountStatusCodes
        {
            public static string ACTIVE = "A";
            public static string CLOSED = "C";
            public static string REVOKED = "R";
        }

        /// <summary>
        /// Six three-letter fleet type codes.
        /// </summary>
        public static class IFTALicenseFleetType
        {
            public static string Apportioned = "APD";
            public static string Leased = "LES";
            public static string BeyondLocal = "BYL";
            public static string Local = "LOC";
            public static string Farm = "FRM";
            public static string Dealer = "DLR";
        }

        /// <summary>
        /// Start parts of generated file names, which pair with a CredentialFileSuffix extension;
        /// for example, LICENSE plus PDF gives "IF_LIC.pdf". Several prefixes end with an
        /// underscore, so joining one straight to an extension leaves that underscore in place, as
        /// in "IF_RENEWAL_NOTICE_LOG_.txt".
        /// </summary>
        public class CredentialFilePrefix
        {
            public static string LICENSE = "IF_LIC";
            public static string SHIPPINGREPORT = "IF_SHP";
            public static string TEMPPERMIT = "IF_TEMP_PERMIT";
            public static string TAX_RETURN = "IF_TAX_RETURN";
            public static string TAX_RETURN_INVOICE = "IF_TAX_RETURN_INVOICE";
            public static string COVERSHEET = "IF_COVER_LETTER";
            public static string RENEWAL_NOTICE = "IF_RENEWAL_NOTICE";
            public static string CARRIER_REPORT_FOR = "CARRIER_REPORT_FOR_";
            public static string IF_DAILY_RECEIPT_PREPAYMENT = "IF_DAILY_RECEIPT_PREPAYMENT";
            public static string DAILY_RECEIPT_SUMMARY = "IF_SUMMARY_DAILY_RECEIPT";
            public static string DAILY_DETAIL = "IF_DAILY_DETAIL";
            public static string DISCREPANCY = "IF_DISCREPANCY_SUMMARY";
            public static string IFTA_SUMMARY = "IF_SUMMARY";
            public static string IFTA_DAILY_LEDGER_SUMMARY = "IF_DAILY_LEDGER_SUMMARY";
            /// <summary>
            /// QUARTERLY_TAX_RETURN and Tax_Paid_Gallons_Report use mixed case, so any
            /// case-sensitive match on file names must use them exactly as written.
            /// </summary>
            public static string QUARTERLY_TAX_RETURN = "Notice_For_Quarterly_Tax_Return";
            public static string RENEWAL_NOTICE_LOG_FILE = "IF_RENEWAL_NOTICE_LOG_";
            public static string IFTA_FOR_JUR_TRACK_RCVD_DT = "IF_TRANSMITTAL_TRACK_RCVD_DT_";
            public static string IFTA_FOR_JUR_TRACK_TRNS_DT = "IF_TRANSMITTAL_TRACK_TNSMTL_DT_";
            public static string IFTA_BOND_REPORT_EXP_DT = "IF_BOND_REPORT_EXP_DT_";
            public static string IFTA_BOND_REPORT_SUS_CARRIER_WITH_BOND = "IF_BOND_REPORT_SUS_CARRIER_WITH_BOND_";
            public static string IFTA_BOND_DETAIL_REPORT = "IFTA_BOND_DETAIL_REPORT";
            public static string IFTA_TAX_RETURN_AUDIT = "IF_TAX_RETURN_AUDIT_";
            public static string IFTA_TAX_RETURN_AUDIT_INVOICE = "IF_TAX_RETURN_AUDIT_INVOICE_";
            public static string IFTA_LEEWAY_FILE = "LEEWAY_RUN_REPORT_";
            public static string IFTA_TRANSMITTAL_WEBP_FILE = "TRANSMITTAL_CALC_RUN_REPORT_";
            public static string FOEIGN_JUR_DAILY_DETAIL_RECEIPT = "IF_DAILY_FOREIGN_JUR_DETAIL_RECPT";
            public static string ESCROW_CURRENT_BALANCE = "ESCROW_CURRENT_BALANCE_REPORT_";
            public static string ESCROW_DETAIL = "ESCROW_DETAIL_REPORT_";
            public static string ESCROW_CURRENT_BALANCE_SUMMARY = "ESCROW_CURRENT_BALANCE_SUMMARY_REPORT_";
            public static string IFTA_IRP_ACCOUNT_MERGE = "ACC_MERGE_";
            public static string NON_FILER_FIRST_NOTICE_LETTERS = "NON_FILER_FIRST_NOTICE_LETTERS_";
            public static string NON_PAYER_FIRST_NOTICE_LETTERS = "NON_PAYER_FIRST_NOTICE_LETTERS_";
            public static string NON_PAYER_SUSPENSION_LETTERS = "NON_PAYER_SUSPENSION_LETTERS_";
            public static string Tax_Paid_Gallons_Report = "Tax_Paid_Gallons_Report_";
            public static string TAXABLE_MILES_REPORT = "TAXABLE_MILES_REPORT_";
            public static string IFTA_WEB_SUMMARY = "IF_WEB_SUMMARY";
            public static string CSR_DAILY_DETAIL = "CSR_DAILY_DETAIL";
            public static string CSR_DAILY_RECEIPT_PREPAYMENT = "CSR_DAILY_RECEIPT_PREPAYMENT";
            public static string IFTA_FOEIGN_JUR_SUMMARY = "IF_FOREIGN_JUR_SUMMARY";
        }



        /// <summary>
        /// File extensions, each with its leading dot, so each one is appended directly to a prefix
        /// without adding a separator.
        /// </summary>
        public class CredentialFileSuffix
        {
            public static string PDF = ".pdf";
            public static string RPT = ".rpt";
            public static string TEXT = ".txt";
            public static string XML = ".xml";
            public static string JPG = ".jpg";
            public static string XLS = ".xls";
            public static string DOC = ".doc";
            public static string DOCX = ".docx";
            public static string CSV = ".csv";
        }
        /// <summary>
        /// Name prefixes for demographic and jurisdiction report files. The two demographic
        /// prefixes end with an underscore, while JURISDICTIONREPORTFILE and
        /// DECALUPLOADTOCLEARINGHOUSE do not.
        /// </summary>
        public class CarrierStatusReportingFilePrefix
        {
            public static string CLEARINGHOUSEFILE = "MTIFTA_DEMOGRAPHICFILE_";
            public static string CLEARINGHOUSEFILE_BASELINE = "MTIFTA_DEMOGRAPHIC_BASELINE_";
            public static string JURISDICTIONREPORTFILE = "MTIFTA_JRF";
            public static string DECALUPLOADTOCLEARINGHOUSE = "DECAL_UPLOAD_TO_CLEARINGHOUSE";
        }
        /// <summary>
        /// Extensions for those files; the text one equals CredentialFileSuffix.TEXT and the Excel
        /// one equals CredentialFileSuffix.XLS.
        /// </summary>
        public class CarrierStatusReportingFileSuffix
        {
            public static string CARRIERSTATUSREPORTINGFILE_TEXT = ".txt";
            public static string CARRIERSTATUSREPORTINGFILE_EXCEL = ".xls";
        }
        /// <summary>
        /// Extensions for address label output. XSL (".xsl") and CredentialFileSuffix.XLS (".xls")
        /// differ only in letter order.
        /// </summary>
        public class AddressLabelFileSuffix
        {
            public static string PDF = ".pdf";
            public static string XML = ".xml";
            public static string XSL = ".xsl";
            public static string FO = ".fo";
        }

        /// <summary>
        /// Client application letters. "F" and "I" repeat AppTypeCode.IFTA and AppTypeCode.IRP,
        /// while "R" and "T" have no AppTypeCode counterpart.
        /// </summary>
        public class ClientAppTypeCode
        {
            public static string REPORTING_SERV_CLIENT = "R";
            public static string ENT_IF_CLIENT = "F";
            public static string ENT_FT_CLIENT = "T";
            public static string ENT_IR_CLIENT = "I";
        }

        public static class Common
        {
            /// <summary>
            /// Date formats in one array, matching the DateTime.ParseExact and TryParseExact
            /// overloads that take a string array and accept input matching any one of them. The
            /// readonly modifier fixes only the array reference; its elements can still be
            /// replaced, which would change parsing for every caller. The patterns separate
            /// milliseconds with a colon (ss:fff), so text with a dot, such as "12:30:45.123",
            /// matches none of them. Only the last pattern has the tt AM/PM designator.
            /// </summary>
            public static readonly string[] DateTimeFormats = { "yyyyMMdd HH:mm:ss:fff", "yyyyMMdd", "yyyy-MM-dd HH:mm:ss:fff", "yyyy-MM-dd", "yyyy/MM/dd HH:mm:ss:fff", "yyyy/MM/dd", "yyyyMMdd HH:mm:ss", "yyyy-MM-dd HH:mm:ss", "yyyy/MM/dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss:fff tt" };
        }

        /// <summary>
        /// Direction groups for transmittal tracking, stored as the words "IN" and "OUT".
        /// </summary>
        public class TransmitttalTrackGrp
        {
            public static string IN = "IN";
            public static string OUT = "OUT";
        }

        /// <summary>
        /// The to/from indicator letters "T" and "F"; the same letters carry unrelated meanings in
        /// other classes here.
        /// </summary>
        public class TransmitttalTrackToFromInd
        {
            public static string TO = "T";
            public static string FROM = "F";
        }

        /// <summary>
        /// Supplement type codes. Apart from RENEW_FLEETS ("REN"), each value is also a function
        /// code handled by GiveIFTAFunctionSeq; for example, DUP_LICENSE ("DUL") gives billing,
        /// payment, credentialAssignment. GiveIFTAFunctionSeq("REN") returns an empty list.
        /// </summary>
        public static class ReprintLicenseSupplementTypes
        {
            public static string NEW_ACCOUNT = "AAC";
            public static string NEW_FLEET = "AFL";
            public static string CHANGE_FLEET = "CFN";
            public static string DUP_LICENSE = "DUL";
            public static string REINSTATEMENT = "REI";
            public static string RENEW_FLEET = "RWC";
            public static string RENEW_FLEETS = "REN";
            public static string ADD_DECAL = "ADC";
        }

        /// <summary>
        /// OPEN here has the same text as TaxReturnStatus.OPEN but is a writable static field, not
        /// a const.
        /// </summary>
        public class TaxReturnAuditStatus
        {
            public static string OPEN = "OPEN";
        }

        /// <summary>
        /// Single-letter credit and debit markers for escrow transactions.
        /// </summary>
        public class EscrowTransType
        {
            public static string CREDIT = "C";
            public static string DEBIT = "D";
        }

        /// <summary>
        /// This report file prefix ends with an underscore, so any text joined after it follows
        /// that separator.
        /// </summary>
        public static class TransmittalTrackReports
        {
            public static string IF_TRANSMITTAL_TRACK_HIGHWAY_REPORT = "IF_TRANSMITTAL_TRACK_HIGHWAY_REPORT_";
        }

        /// <summary>
        /// Like the transmittal prefix above, this prefix ends with an underscore.
        /// </summary>
        public static class InventoryReport
        {
            public static string IF_INVENTORY_REPORT = "IF_INVENTORY_REPORT_";
        }

        /// <summary>
        /// Client status letters. ACTIVE and CLOSED use the same letters as AccountStatusCodes.
        /// Here "I" means INACTIVE, and "S" is SUSPENDEDOTHERS, which has the same letter as the
        /// fleet SUSPENDED but a different name.
        /// </summary>
        public static class EntClientStatusCodes
        {
            public static string ACTIVE = "A";
            public static string CLOSED = "C";
            public static string INACTIVE = "I";
            public static string SUSPENDEDPAYMENT = "P";
            public static string SUSPENDEDOTHERS = "S";
        }


        /// <summary>
        /// Address type codes whose values equal those of AddressTypeCode further down, one for
        /// one. The owner types use two characters, "M1" to "M3", so code that takes only the first
        /// character reads all three as "M", the mailing type.
        /// </summary>
        public static class IFTAAddressType
        {
            public static string PhysicalAddressType = "P";
            public static string MailingAddressType = "M";
            public static string ShippingAddressType = "S";
            public static string LocationAddressType = "L";
            public static string Owner1AddressType = "M1";
            public static string Owner2AddressType = "M2";
            public static string Owner3AddressType = "M3";
        }

        /// <summary>
        /// Only two address types, with the same letters as PhysicalAddressType and
        /// MailingAddressType.
        /// </summary>
        public static class PhoenixAddressType
        {
            public static string Physical = "P";
            public static string Mail = "M";
        }

        /// <summary>
        /// Five three-letter invoice report type codes.
        /// </summary>
        public static class InvoiceType
        {
            public static string QUARTER_WISE_REPORT = "SBQ";
            public static string JURIS_WISE_REPORT = "SBJ";
            public static string QUARTER_WISE_DETAIL_REPORT = "DBQ";
            public static string ISSUE_EFFECT_REPORT = "IER";
            public static string SUMMARY_PAGE = "SMP";
        }

        /// <summary>
        /// Level identifiers, each made of a level prefix followed by "OUTR".
        /// </summary>
        public static class Level
        {
            public static string Enterprise = "ENTOUTR";
            public static string IFTA = "IFTAOUTR";
            public static string IRP = "IRPOUTR";
        }

        /// <summary>
        /// Action names as const strings, written in mixed styles: some are upper-case phrases,
        /// some are title case and some are joined words. Wherever they are compared exactly, case
        /// and spacing matter, so "Fleet Inquiry" and "FLEET INQUIRY" count as different actions.
        /// GivePageController appends them unencoded as the action query value.
        /// </summary>
        public static class Actions
        {
            public const string NewAccount = "NEW IFTA ACCOUNT";
            public const string UpdateAccount = "UPDATE IFTA ACCOUNT";
            public const string AccountInquiry = "IFTAACCOUNTINQUIRY";
            public const string FleetMaintenance = "FLEET MAINTENANCE";
            public const string FleetInquiry = "Fleet Inquiry";
            public const string TaxRateLoad = "Tax Rate Load";
            public const string TaxRateUpdate = "Tax Rate Update";
            public const string GenerateRenewalNotice = "Generate Renewal Notice";
            public const string FileReturn = "FILE RETURN";
            public const string Correction = "CORRECTION";
            public const string TaxReturnInquiry = "TAX RETURN INQUIRY";
            public const string TaxRateInquiry = "IFTA TAX RATE INQUIRY";
            public const string AuditReturn = "AUDIT TAX RETURN";
            public const string AuditDownload = "Audit Download";
            public const string ReprintLicense = "IF REPRINT LICENSE";
            public const string ReprintInvoice = "IFTA_REPRINT_INVOICE";
            public const string ReprintShippingDocument = "IF REPRINT SHIPPING DOCUMENT";
            public const string ReprintPermit = "IF REPRINT PERMIT";
            public const string ReprintRenewalNotice = "IF REPRINT RENEWAL NOTICE";
            public const string ReprintQuarterlyTaxReturn = "IF REPRINT QUARTERLY RETURN";
            public const string ReprintTaxReturn = "IF REPRINT TAX RETURN";
            public const string ReprintRevocationLetters = "IFTA_REPRINT_REVOCATION";
            public const string ReprintLetters = "Reprint Letters";
            public const string NewFleet = "NEW IFTA FLEET";
            public const string AddDecal = "ADD DECALS";
            public const string RenewalFleet = "RENEW FLEET";
            public const string ChangeFleet = "CHANGE FLEET";
            public const string DuplicateLicense = "DUPLICATE LICENSE";
            public const string CarrierReinstatement = "Carrier Reinstatement";
            public const string JurisdictionInquiry = "IFTA JURISDICTION INQUIRY";
            public const string SupplementInquiry = "IFTA SUPPLEMENT INQUIRY";
            /// <summary>
            /// SupplementSearchWIP here, IftaFunctions.WIP_SUPP_SEARCH and
            /// IftaFunctions.SupplementSearchWIP all hold "SEARCH SUPPLEMENT WIP", so code that
            /// receives that text cannot tell which constant it came from.
            /// </summary>
            public const string SupplementSearchWIP = "SEARCH SUPPLEMENT WIP";
            public const string TaxReturnWIP = "TAX RETURN WIP";
            public const string AuditReturnWIP = "AUDIT RETURN WIP";
            public const string CarrierReport = "Carrier Reports";
            public const string AccountAddedReport = "Account Added Report";
            public const string DecalReport = "Decal Report";
            public const string RefundIssuedReport = "Refund Issued Report";
            public const string ZeroMileageReport = "Zero Mileage Report";
            /// <summary>
            /// Several action names have the same text as IftaFunctions values: Transmittal,
            /// ViewTransmittalReports, AddressLabel, LedgerReport, CSRLedgerReport and CountyMiles
            /// all match the IftaFunctions member of the matching name.
            /// </summary>
            public const string Transmittal = "Transmittal";
            public const string ViewTransmittalReports = "View Transmittal Reports";
            public const string AccountReceivableAgingReport = "Account Receivable Aging Report";
            public const string OpenTaxReturnReport = "Open Tax Return Report";
            public const string ActivityReport = "Activity Report";
            public const string AccountClosedOrRevoked = "Account Closed Or Revoked";
            public const string BatchProcessReport = "Batch Process Reports";
            public const string MileageReport = "Mileage Report";
            public const string TaxableMiles = "Taxable Miles";
            public const string IFTAReinstatement = "REINSTATEMENT";
            public const string NonFilerFirstLetter = "Non Filer First Letter";
            public const string NonFileIntendToSuspLetter = "Non Filer Intent To Susp Letter";
            public const string NonFilerSuspensionLetter = "Non Filer Suspension Letter";
            public const string NonFilerFirstLetterSuspension = "First Letter Order of Sus";
            public const string NonFilerFirstLetterSuspensionStatus = "FIRST LETTER ORDER SUS STAT";
            public const string NonFilerSecondLetterRevocation = "SECOND LETTER ORDER REV";
            public const string NonFilerSecondLetterRevocationStatus = "SECOND LETTER ORDER REV STAT";
            public const string NonPayerFirstLetterSuspension = "Non Payer First Letter Suspension";
            public const string NonPayerFirstLetterSuspensionStatus = "Non Payer First Letter Suspension Status";
            public const string NonPayerSecondLetterRevocation = "Non Payer Second Letter Revocation";
            public const string NonPayerSecondLetterRevocationStatus = "Non Payer Second Letter Revocation Status";
            public const string CountyGallons = "County Gallons";
            public const string AverageMPGReport = "Average MPG Report";
            public const string MasterFileListSummary = "Master File List Summary";
            public const string ReprintAuditInvoice = "IF REPRINT AUDIT INVOICE";
            public const string AuditTaxReturnInquiry = "AUDIT TAX RETURN INQUIRY";
            public const string Enterprise = "Enterprise";
            public const string Finish = "Finish";
            public const string CancelPayment = "Cancel Tax Return Payment";
            public const string LedgerReport = "Ledger Report";
            public const string CoverSheet = "IFTA COVER SHEET";
            public const string AddressLabel = "AddressLabel";
            public const string NonPayerFirstLetter = "Non Payer First Letter";
            public const string NonPayerIntendToSuspLetter = "Non Payer Intent To Susp Letter";
            public const string NonPayerSuspensionLetter = "Non Payer Suspension Letter";
            public const string BatchProcess = "Batch Process";
            public const string RefundApproval = "Refund Approval";
            public const string CancelPrepayment = "Cancel Prepayment";
            public const string CountyMiles = "County Miles";
            public const string HighLowMPGReport = "HIGH LOW MPG REPORT";
            public const string ConsistentMPGReport = "CONSISTENT MPG REPORT";
            public const string AuditLetterSuspension = "Audit Letter Suspension";
            public const string AuditLetterSuspensionStatus = "Audit Letter Suspension Status";
            public const string CSRLedgerReport = "CSR Ledger Report";
            public const string Reinstatement = "IFREINSTATEMENT";
            public const string LicenseInquiry = "IFTAFLEETINQUIRY";
            public const string InterestRateInq = "INTEREST RATE INQUIRY";
            public const string SupplementDocument = "IFTA_SUPPLEMENT_DOCUMENTS";
        }
        /// <summary>
        /// Holds the same seven values as IFTAAddressType, but as const fields, so these can be
        /// switch case labels while those cannot.
        /// </summary>
        public static class AddressTypeCode
        {
            public const string PHYSICAL_ADDRESS = "P";//Physical
            public const string MAILING_ADDRESS = "M";//Mailing
            public const string SHIPPING_ADDRESS = "S";//Shipping
            public const string LOCATION_OF_RECORDS_ADDRESS = "L";//Location
            public const string OWNER1_ADDRESS = "M1";//Owner1
            public const string OWNER2_ADDRESS = "M2";//Owner2
            public const string OWNER3_ADDRESS = "M3";//Owner3
        }

        /// <summary>
        /// Audit batch process type codes. Unlike the NFRPRO and NPRPRO codes, they have no
        /// description table in this class.
        /// </summary>
        public static class AuditBatchProcessTypesCode
        {
            public const string AURPRO1 = "AURPRO1";
            public const string AURPRO2 = "AURPRO2";
        }

        /// <summary>
        /// Three-letter module codes, separate from the lower-case ModulesName values. "INV" is the
        /// code for BILLING and "PMT" for PERMIT, so the letters do not always echo the member
        /// name.
        /// </summary>
        public static class DocumentCollectModuleNames
        {
            public const string ACCOUNT = "ACC";
            public const string FLEET = "FLT";
            public const string JURISDICTION = "JUR";
            public const string BILLING = "INV";
            public const string PERMIT = "PMT";
            public const string PAYMENT = "PAY";
            public const string TaxReturn = "TXR";
        }

        /// <summary>
        /// Day 31 and month 12 combine with a year to give December 31 of that year, as in new
        /// DateTime(year, FltExpDate.Month, FltExpDate.Day). December always has 31 days, so that
        /// call does not throw for any year DateTime accepts.
        /// </summary>
        public static class FltExpDate
        {
            public const int Day = 31;
            public const int Month = 12;
        }
        /// <summary>
        /// The fourteen fuel codes as const fields. They are exactly the values of FuelTypes and
        /// the keys of QuarterlyTaxReturnFuelType. All but ELECTRICITY and HYDROGEN, twelve in all,
        /// are also keys of TaxReturnAuditUploadFuelMap.
        /// </summary>
        public static class FuelTypeCodes
        {
            public const string A55 = "A55";
            public const string BIODIESEL = "BIO";
            public const string CNG = "CNG";
            public const string DIESEL = "DSL";
            public const string E85 = "E85";
            public const string ETHANOL = "ETH";
            public const string GASOLINE = "GAS";
            public const string GASOHOL = "GSH";
            public const string LNG = "LNG";
            public const string M85 = "M85";
            public const string METHANOL = "MTH";
            public const string PROPANE = "PRO";
            public const string ELECTRICITY = "ELC";
            public const string HYDROGEN = "HDR";
        }

        /// <summary>
        /// Three plain folder names with no path separators.
        /// </summary>
        public static class IFTATransmittalFolder
        {
            public const string MonthlyTransmittal = "MonthlyTransmittal";
            public const string MergeFile = "MergeFile";
            public const string ClearingHouse = "ClearingHouse";
        }

        /// <summary>
        /// Batch process codes as const strings. Twenty of them are keys in
        /// BatchProcessCodeNameDictonary, but TPP, NFR, NPR and AUR are not, so their display names
        /// cannot come from that table. RenewalNotice shares the text "RWC" with a function code
        /// accepted by GiveIFTAFunctionSeq.
        /// </summary>
        public static class IftaBatchProcessCodes
        {
            public const string RenewalNotice = "RWC";
            public const string NoticeForQuarterlyTaxReturn = "QTR";
            /// <summary>
            /// MisMatchCarrierInfo holds "IFCSC", which BatchProcessCodeNameDictonary describes as
            /// "Carrier Status Check Report"; the member name and that description do not share
            /// words.
            /// </summary>
            public const string MisMatchCarrierInfo = "IFCSC";
            public const string DemographicProcess = "DEM";
            public const string BillingNoticeBeforeDueDate = "IFBNC";
            public const string Refund = "IFRFN";
            public const string SmallBalanceProcess = "SBP";
            public const string TransmittalPartiallyProcessed = "TPP";//Monthly transmittal
            public const string MonthlyTransmittal = "MTR";
            public const string TransClearingHouse = "IFCLR";
            public const string TransRemittedDate = "TSR";
            public const string CloseNonRenewedAccouts = "CNR";
            public const string IRPMileage = "IFIRM";
            public const string CancelOpenTaxReturn = "COT";
            public const string NonPayerCollectionNotice = "IFNCN";
            public const string NonPayerSuspensionLetter = "IFNSL";
            public const string NonPayerSuspensionStatus = "IFNSS";
            public const string NonPayerRevocationStatus = "IFNRS";
            public const string NonFilerRevocation = "NFR";
            public const string NonPayerRevocation = "NPR";
            public const string AuditRevocation = "AUR";
            public const string AgingReport = "AGR";
            public const string DecalUploadtoClearinghouse = "DUC";
            public const string AuditPaymentPlanInvoice = "APP";
        }

        /// <summary>
        /// Function codes. Eight of them are accepted by GiveIFTAFunctionSeq: FLEET_MAINTENANCE,
        /// TAX_RETURN_FILE_RETURN, TAX_RETURN_CORRECTION, AUDIT_TAX_RETURN,
        /// WIP_AUDIT_TAX_RETURN_SEARCH, CANCEL_SUPPLEMENT, CANCEL_PAYMENT and
        /// CANCEL_AUDIT_TAX_RETURN_PAYMENT. That method compares exact literals, so a value changed
        /// here stops matching there unless both are edited.
        /// </summary>
        public static class IftaFunctions
        {
            public const string SEARCH_NEW_ACCOUNT = "SEARCH_NEW_ACC";
            public const string UPDATE_ACCOUNT = "update_account";
            public const string UPDATE_FLEET = "UpdateFleetAccSearch";
            public const string TAX_RETURN_CORRECTION = "ErrorCorrection";
            public const string TAX_RETURN_OFFLINE_PROCESSING = "OfflineProcessing";
            public const string TAX_RETURN_FILE_RETURN = "OriginTaxReturn";
            public const string UPLOAD_ENTRY = "AuditUpload";
            public const string UPLOAD_FROM_FILE = "AuditUploadFromFile";
            public const string AUDIT_REPORTS = "AuditReports";
            public const string FLEET_MAINTENANCE = "Fleet Maintenance";
            public const string WIP_SUPP_SEARCH = "SEARCH SUPPLEMENT WIP";
            /// <summary>
            /// WorkInProgressTaxSearch is not among the codes GiveIFTAFunctionSeq accepts, so that
            /// method returns an empty list for it, unlike for WIP_AUDIT_TAX_RETURN_SEARCH.
            /// </summary>
            public const string WIP_TAX_RETURN_SEARCH = "WorkInProgressTaxSearch";
            public const string FLEET_INQUIRY = "FleetInquirySearch";
            public const string ACCOUNT_INQUIRY = "ACCOUNT_INQIRY";
            public const string JURIS_INQUIRY = "JurisInquirySearch";
            public const string REPRINT_LICENSE = "ReprintLicense";
            public const string REPRINT_INVOICE = "ReprintInvoice";
            public const string TAX_RATE_LOAD = "LoadTaxRates";
            public const string TAX_RATE_UPDATE = "UpdateTaxRates";
            public const string REPRINT_TAXRETURN = "ReprintTaxReturn";
            public const string REPRINT_REVOCATIONLETTERS = "ReprintRevocationLetters";
            public const string TAX_RATES_INQUIRY = "InquireTaxRates";
            public const string TAX_RETURN_INQUIRY = "TaxReturnInquiry";
            public const string REPRINT_SHIPPING = "ReprintShippingDocument";
            public const string REPRINT_RENEWAL_NOTICE = "RenewalNoticeReprint";
            public const string SUPPLEMENT_INQUIRY = "SuppInquirySearch";
            public const string CARRIER_REPORT = "CARRIER REPORT";
            public const string ACCOUNT_ADDED_REPORT = "ACCOUNT ADDED REPORT";
            public const string DECAL_REPORT = "DecalReport";
            public const string Transmittal = "Transmittal";
            public const string VIEW_TRANSMITTAL_REPORTS = "View Transmittal Reports";
            public const string AGING_REPORT = "AGING REPORT";
            public const string OPEN_TAX_RETURN_REPORT = "OPENTAXRETURNREPORT";
            public const string ACTIVITY_REPORT = "ACTIVITY REPORT";
            public const string ACCOUNT_CLOSED_OR_REVOKED = "ACCOUNT CLS_OR_RVK REPORT";
            public const string BATCH_PROCESS_REPORT = "BatchProcessReports";
            public const string RENEWAL_NOTICE = "RenewalNoticeGeneration";
            public const string AUDIT_TAX_RETURN = "AuditTaxReturn";
            public const string AUDIT_DOWNLOAD = "AuditDownload";
            public const string REPRINT_QUARTERLY_TAXRETURN = "QuarterlyTaxReturnReport";
            public const string REPRINT_LETTERS = "ReprintLetters";
            public const string TAXABLE_MILES_REPORT = "TaxableMilesReport";
            public const string COUNTY_GALLONS_REPORT = "COUNTY GALLONS";
            public const string AVERAGE_MPG_REPORT = "AVERAGE MPG REPORT";
            public const string MASTER_FILE_SUMMARY = "ANNUAL MASTER FILE SUMMARY";
            public const string ZERO_MILEAGE_REPORT = "ZERO TAX DUE REPORT";
            public const string WIP_AUDIT_TAX_RETURN_SEARCH = "WorkInProgressAuditTaxSearch";
            public const string MILES_TRAVELLED_BY_COUNTY = "MilesTraveledByCounty";
            public const string REPRINT_PERMIT = "ReprintPermit";
            public const string UPDATE_ADMIN_FEE_TYPE = "UpdateAdminFeeType";
            public const string REPRINT_AUDIT_INVOICE = "Reprint Audit Invoice";
            public const string NON_FILER_FIRST_LETTER = "NonFilerLetter";
            public const string NON_FILER_INTENT_TO_SUSPEND = "IntentToSusp";
            public const string NON_FILER_SUSPENSION = "nonFilerSuspension";
            public const string AUDIT_TAX_RETURN_INQUIRY = "AuditTaxReturnInquiry";
            public const string NON_PAYER_FIRST_LETTER = "NonPayerFirstLetter";
            public const string NON_PAYER_SUSPENSION_LETTER = "NonPayerFirstNotice";
            public const string NON_PAYER_INTENT_TO_SUSPEND = "NonPayerIntentToSusp";
            public const string ADD_DECALS = "Add Decals";
            public const string CANCEL_SUPPLEMENT = "CANCEL SUPPLEMENT";
            public const string CANCEL_PAYMENT = "CANCEL TAX RETURN PAYMENT";
            public const string CANCEL_AUDIT_TAX_RETURN_PAYMENT = "CANCEL AUDIT TAXRETURN PAYMENT";
            public const string LEDGER_REPORT = "Ledger Report";
            public const string CoverSheet = "IftaCoverSheet";
            public const string AddressLabel = "AddressLabel";
            public const string COUNTY_MILES = "County Miles";
            public const string HIGH_LOW_MPG_REPORT = "High Low MPG Report";
            public const string CONSISTENT_MPG_REPORT = "Consistent MPG Report";
            public const string AUDIT_LETTER_SUSPENSION = "AuditLetterSuspension";
            public const string AUDIT_LETTER_SUSPENSION_STATUS = "AuditLetterSuspensionStatus";
            public const string CSR_LEDGER_REPORT = "CSR Ledger Report";
            /// <summary>
            /// This holds the same text as WIP_SUPP_SEARCH above and as
            /// Actions.SupplementSearchWIP.
            /// </summary>
            public const string SupplementSearchWIP = "SEARCH SUPPLEMENT WIP";
            public const string AUDIT_STRATIFICATION_REPORT = "AUDIT STRATIFICATION REPORT";
            public const string DECAL_REQUEST_REPORT = "DECAL REQUEST REPORT";
            public const string OFF_ROAD_CARRIER_REPORT = "OFF ROAD CARRIER REPORT";
            public const string REFUND_REQUESTED_REPORT = "REFUND REQUESTED REPORT";
            public const string ACCOUNT_DISTANCE_REPORT = "ACCOUNT DISTANCE REPORT";
            public const string WEB_PROCESSIN_SUBMIT = "SUBMIT";
        }

        /// <summary>
        /// Module names passed from GiveIFTAFunctionSeq to GiveUrl, stored in the exact case those
        /// methods compare against. Fourteen of these seventeen values have a GiveUrl branch.
        /// PAYMENT, ADDITIONALDECALS and AUDIT_TAX_RETURN_WIP do not, so GiveUrl returns an empty
        /// string for them.
        /// </summary>
        public static class ModulesName
        {
            public const string ACCOUNT = "account";
            public const string FLEET = "fleet";
            public const string JURISDICTION = "jurisdiction";
            public const string BILLING = "billing";
            public const string PAYMENT = "payment";
            public const string ADDITIONALDECALS = "additionalDecals";
            public const string PERMIT = "permit";
            public const string CREDENTIAL = "credentialAssignment";
            public const string MAINMENU = "mainmenu";
            public const string TAXRETURN = "taxreturn";
            public const string AUDIT_TAX_RETURN = "auditTaxReturn";
            public const string AUDIT_TAX_RETURN_WIP = "auditTaxReturnWIP";
            public const string TAXRETURN_PAYMENT = "taxreturn_payment";
            public const string ACKNOWLEDGE = "acknowledge";
            public const string CANCEL_PAYMENT = "CancelTaxReturnPayment";
            public const string CANCEL_SUPPLEMENT = "CancelSupplement";
            public const string CANCEL_AUDIT_TAX_RETURN_PAYMENT = "CancelAuditTaxReturnPayment";

            /// <summary>
            /// Values for the Show query parameter built by GiveEntToIftaUrl and
            /// Urls.GiveEntToIFTAUrl; for example, ToIftaMainPage adds "?Show=M".
            /// </summary>
            public static class ShowTypes
            {
                /// <summary>
                /// iftaAccountSearchToClientSearch and ClientDetailsToiftaAccountDetails both hold
                /// "CS", so the receiving page gets the same tag for either and cannot tell them
                /// apart.
                /// </summary>
                public const string iftaAccountSearchToClientSearch = "CS";
                public const string ClientDetailsToiftaAccountDetails = "CS";
                public const string ToLoginPage = "L";

                public const string ToTimeOutPage = "T";
                public const string ToIftaMainPage = "M";
                public const string ToSelectClientId = "SCI";

                public const string NewTabNotAllowed = "NT";
            }
        }

        /// <summary>
        /// The keys of NonFilerBatchProcessTypes, stored as const so they can be switch case
        /// labels.
        /// </summary>
        public static class NonFilerBatchProcessTypesCode
        {
            public const string NFRPRO1 = "NFRPRO1";
            public const string NFRPRO2 = "NFRPRO2";
        }

        /// <summary>
        /// The keys of NonPayerBatchProcessTypes, also const.
        /// </summary>
        public static class NonPayerBatchProcessTypesCode
        {
            public const string NPRPRO1 = "NPRPRO1";
            public const string NPRPRO2 = "NPRPRO2";
        }
    }
}
