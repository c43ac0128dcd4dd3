/*
 * Declares, inside the partial GenerateReport class, an enum naming three ledger report kinds:
 * detail, summary and refund.
 */
using Utility.Standard.Dto.IRP;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        public enum LedgerReportType
        {
            Detail,
            Summary,
            Refund
        }
    }
}
