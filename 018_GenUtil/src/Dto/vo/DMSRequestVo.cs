/*
 * Holds the values for a document-management request: session context, application type, module
 * and key, redirect URL, document list, account and audit numbers, and a scan choice. All are
 * auto-properties with no defaults set.
 */
using System.Collections.Generic;
using GenUtil.Util;

namespace GenUtil.Dto.vo {
    public class DMSRequestVo {
        public SessionContext Context { get; set; }
        public string AppType { get; set; }
        public string Module { get; set; }
        public string ModuleKey { get; set; }
        public string DMSRedirectionURL { get; set; }
        public List<DocumentsVo> DocumentsVos { get; set; }
        public int AccountNbr { get; set; }
        public int AuditId { get; set; }
        public string ScanNowOrLater { get; set; }
    }
}
