/*
 * Result of a DMS operation: any AppErrors, the DMSRedirectionURL and the DocumentsVos list.
 */
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Standard.Vo.AuditTracking
{
    public class DMSResponseVo
    {
        public AppErrors AppErrors { get; set; }
        public string DMSRedirectionURL { get; set; }
        public List<DocumentsVo> DocumentsVos { get; set; }
    }
}
