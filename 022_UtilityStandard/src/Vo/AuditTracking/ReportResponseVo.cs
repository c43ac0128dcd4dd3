/*
 * Carries a report's FilePath together with any AppErrors from producing it.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Vo.AuditTracking
{
    public class ReportResponseVo
    {
        public string FilePath { get; set; }
        public AppErrors AppErrors { get; set; }
    }
}
