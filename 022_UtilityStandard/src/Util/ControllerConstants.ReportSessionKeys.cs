namespace Utility.Standard.Util
{
    public partial class ControllerConstants
    {
        /// <summary>The action of a screen opened from the customer dashboard (019's reprints).</summary>
        public const string CUST_DASHBOARD = "CUST_DASHBOARD";

        /// <summary>
        /// Session keys of a report the next page shows or prints (the payment page reads them by
        /// these names).
        /// </summary>
        public static class Session
        {
            public const string DisplayPageInPayment = "DisplayPageInPayment";
            public const string REPORT_TITLE = "REPORT_TITLE";
            public const string REPORT_PATH = "REPORT_PATH";
        }
    }
}
