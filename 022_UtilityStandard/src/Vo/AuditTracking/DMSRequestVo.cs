/*
 * Request for a DMS operation: the session context, AppType, Module and ModuleKey identify the
 * calling context, DocumentsVos holds the documents, and AccountNbr and AuditId tie it to an
 * audit.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Standard.Vo.AuditTracking
{
    public class DMSRequestVo
    {
        public SessionContext Context { get; set; }
        public String AppType { get; set; }
        public String Module { get; set; }
        public String ModuleKey { get; set; }
        public string DMSRedirectionURL { get; set; }
        public List<DocumentsVo> DocumentsVos { get; set; }
        public int AccountNbr { get; set; }
        public int AuditId { get; set; }
        public String ScanNowOrLater { get; set; }
    }
}
