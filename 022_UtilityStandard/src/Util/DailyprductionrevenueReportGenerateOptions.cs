/*
 * Option values selecting payment date or business period for the daily production and revenue
 * report.
 */
namespace Utility.Standard.Util
{
    public static class DailyprductionrevenueReportGenerateOptions
    {
        public const string PAYMENT_DATE = "PAYMENT_DATE";
        public const string BUSINESS_PERIOD = "BUSINESS_PERIOD";
    }

}
