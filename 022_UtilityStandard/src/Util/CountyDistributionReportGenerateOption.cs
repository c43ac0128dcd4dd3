/*
 * Report option values choosing monthly or yearly county distribution output; each value equals
 * its name.
 */
namespace Utility.Standard.Util
{
    public static class CountyDistributionReportGenerateOption
    {
        public const string REPORT_MONTHLY = "REPORT_MONTHLY";
        public const string REPORT_YEARLY = "REPORT_YEARLY";
    }

}
