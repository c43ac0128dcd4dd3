/*
 * Option values choosing payment date or deposit date for the ledger report.
 */
namespace Utility.Standard.Util
{
    public static class LedgerReportGenerateOptions
    {
        public const string PAYMENT_DATE = "PAYMENT_DATE";
        public const string DEPOSIT_DATE = "DEPOSIT_DATE";
    }
}
