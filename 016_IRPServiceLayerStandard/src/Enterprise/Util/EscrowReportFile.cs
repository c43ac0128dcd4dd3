/*
 * Static helpers for escrow report files. getFileName builds a name from a prefix, the unpadded
 * month, day, year, hour, minute and second of the run time, the user ID up to the first '@' in
 * upper case, and a suffix.
 */
using System;
using System.Text;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Util
{
    public class EscrowReportFile
    {
        /// <summary>
        /// Generates escrow account current balance by runDate.
        /// </summary>
        /// <param name="runDt"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string generateEscrowCurrentBalanceReportFile(DateTime runDt, string userId, bool toPrint)
        {
            throw new Exception("Not Implemented");
        }

        public static string generateEscrowDetailReportFile(DateTime paymentDt, DateTime runDt, string userId, bool toPrint)
        {
            throw new Exception("Not Implemented");
        }

        public static string generateEscrowCurrentBalanceSummaryReportFile(DateTime paymentDt, DateTime runDt, string userId, bool toPrint)
        {
            throw new Exception("Not Implemented");
        }

        /// <summary>
        /// For example, prefix "ESC_", month 3, day 7, hour 9, minute 5, second 0, userId
        /// "ops@host" and suffix ".txt" give "ESC_3_7_&lt;year&gt;_9HR_5MIN_0SEC_OPS.txt". A null
        /// userId throws NullReferenceException.
        /// </summary>
        private static string getFileName(string prefix, DateTime runDt, string suffix, string userId)
        {
            StringBuilder sb = new StringBuilder(prefix);
            int monthInt = runDt.Month;
            int dateInt = runDt.Day;
            int yearInt = runDt.Year;
            // If the user ID has no '@', parts[0] is the whole user ID.
            string[] parts = userId.Split('@');

            sb.Append(monthInt);
            sb.Append("_").Append(dateInt);
            sb.Append("_").Append(yearInt);
            sb.Append("_").Append(runDt.Hour).Append("HR");
            sb.Append("_").Append(runDt.Minute).Append("MIN");
            sb.Append("_").Append(runDt.Second).Append("SEC");
            sb.Append("_").Append(parts[0].ToUpper());
            sb.Append(suffix);
            return sb.ToString();
        }
    }
}
