/*
 * Holds errors, a redirect URL and a document list, and every property stays null until set.
 */
using GenUtil.Util;
using System.Collections.Generic;

namespace GenUtil.Dto.vo {
    public class DMSResponseVo {
        public AppErrors AppErrors { get; set; }
        public string DMSRedirectionURL { get; set; }
        public List<DocumentsVo> DocumentsVos { get; set; }
    }
}
