/*
 * Requests a report for a single audit, identified only by AuditId.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Vo.AuditTracking
{
    public class ReportRequestVo
    {
        public int AuditId { get; set; }
    }
}
