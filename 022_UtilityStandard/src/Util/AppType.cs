/*
 * Groups the fixed codes the program stores and compares as strings or numbers: severity levels,
 * navigation actions, application types, document, batch, lock and plate statuses, clean-up modes,
 * ledger account numbers and data URI prefixes. Every class is static, so callers read values
 * directly with no setup or call order. APSabhrAccounts uses const strings, which the compiler
 * copies into referencing code, so changing one means rebuilding those callers.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Util
{
    public static class ServiceConstans
    {
        /// <summary>
        /// Values rise from info to fatal, so a comparison such as severity &gt;= 2 selects
        /// warnings and everything worse.
        /// </summary>
        public static int SEVERITY_INFO = 1;
        public static int SEVERITY_WARN = 2;
        public static int SEVERITY_ERROR = 3;
        public static int SEVERITY_FATAL = 4;
    }
    public static class neviagater
    {
        public static string PROCEED = "PROCEED";
        public static string LOAD = "LOAD";
    }
    public static partial class AppType
    {
        /// <summary>
        /// These are static fields rather than const, so they cannot serve as switch case labels.
        /// </summary>
        public static string IRP = "I";
        public static string IFTA = "F";
        public static string IRPTOIFTA = "IF";
        public static string IFTATOIRP = "FI";
        public static string ENTERPRISE = "E";
        public static string ENT_PERMIT = "H";
        public static string PREPAYMENT = "P";
        /// <summary>
        /// OO and PREPAYMENT both hold "P", so a stored "P" matches either name.
        /// </summary>
        public static string OO = "P";
        public static string Audit = "A";
        public static string CMV = "C";
        public static string ROUTING = "R";
        public static string FUEL_TAX = "X";
        public static string License = "L";
        public static string PERMIT = "O";
    }
    public static class RequiredDocumentStatus
    {
        public static string INVOICE = "INV";
        public static string SEARCH = "SRCH";
        public static string POSTPAYMENT = "PP";
        public static string CREDENTIALS = "CRD";
    }
    public static class InventoryBatchStatus
    {
        public static string NOT_PROCESSED = "N";
        public static string SUCCESS = "S";
        public static string FAILURE = "F";
        public static string VALIDATION_PROBLEM = "V";
    }
    public static class CleanUpMode
    {
        public static string cleanUp = "CLN";
        public static string cleanUpForReport = "RPT";
        public static string cleanUpLog = "CLNLOG";
    }
    public static class InventoryLockStatus
    {
        public static string ILock = "L";
        public static string IUnlock = "U";
    }
    public static class PlateCategory
    {
        public static string IP = "IP";
        public static string IC = "IC";
        public static string TA = "TA";
        public static string IR = "IR";
    }
    public static class UserActivityTimeStamp
    {
        /// <summary>
        /// Set once, when the type is initialized, no later than its first access; every later read
        /// returns that same moment, not the current time.
        /// </summary>
        public static DateTime DateTimeStamp = DateTime.Now;
    }
    public static class APSabhrAccounts
    {
        public const string AP_EVREVAN_ACCOUNT_LPG = "510252";
        /// <summary>
        /// Same value as AP_EVREVAN_ACCOUNT_LPG, whereas the diesel pair below holds two different
        /// accounts.
        /// </summary>
        public const string SB_EVREVAN_ACCOUNT_LPG = "510252";
        public const string AP_EVREVAN_ACCOUNT_DIESEL = "510222";
        public const string SB_EVREVAN_ACCOUNT_DIESEL = "510221";
        public const string AP_EVREVAN_ACCOUNT_IFTA_TRANSMITTALS = "510223";
        public const string SB_EVREVAN_ORG_UNIT_IFTA_TRANSMITTALS = "109602";

        public const string AP_EVREVAN_ACCOUNT_IRP_TRANSMITTALS = "2506C";
        public const string AP_EVREVAN_ACCOUNT_PERMIT_TRANSMITTALS = "501068";
        public const string AP_EVREVAN_ORG_UNIT_PERMIT_TRANSMITTALS = "097005";
        public const string AP_EVREVAN_ORG_UNIT_DIESEL = "109902";
        public const string AP_EVREVAN_ORG_UNIT_LPG = "109602";

        /// <summary>
        /// Builds a new dictionary on each read with a single entry, keyed by the SB diesel
        /// account: looking up "510221" yields ("510222", "109902"). Any other key is absent, so
        /// the indexer throws KeyNotFoundException, and changes a caller makes to the returned
        /// dictionary are not seen by later reads.
        /// </summary>
        public static Dictionary<String, Tuple<string, string>> EvrevanAccountMapToAPSabhrAccounts
        {
            get
            {
                Dictionary<String, Tuple<string, string>> aPSabhrAccounts = new Dictionary<string, Tuple<string, string>>();
                aPSabhrAccounts.Add(SB_EVREVAN_ACCOUNT_DIESEL, new Tuple<string, string>(AP_EVREVAN_ACCOUNT_DIESEL, AP_EVREVAN_ORG_UNIT_DIESEL));

                return aPSabhrAccounts;
            }
        }
    }

    public static class BASE_64_FILE_PREFIX
    {
        /// <summary>
        /// {0} takes the subtype, so JPEG becomes "data:image/jpeg;base64," and PDF becomes
        /// "data:application/pdf;base64,".
        /// </summary>
        private const string BASE_64_IMAGE_PREFIX_SKELETON = "data:image/{0};base64,";
        private const string BASE_64_PDF_PREFIX_SKELETON = "data:application/{0};base64,";
        public static readonly string JPEG = string.Format(BASE_64_IMAGE_PREFIX_SKELETON, "jpeg");
        public static readonly string PNG = string.Format(BASE_64_IMAGE_PREFIX_SKELETON, "png");
        public static readonly string GIF = string.Format(BASE_64_IMAGE_PREFIX_SKELETON, "gif");
        public static readonly string PDF = string.Format(BASE_64_PDF_PREFIX_SKELETON, "pdf");
    }
}
