using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.DMS
{
    /// <summary>
    /// Request to put an account's documents in the DMS scan queue: the application, account,
    /// fleet and supplement they belong to, and one detail per document.
    /// </summary>
    public class DocumentScanQueueUpdateRequestDto
    {
        public SessionContext Context { get; set; }
        public string TokenId { get; set; }
        public string AppType { get; set; }
        public string Module { get; set; }
        public int Can { get; set; }
        public string AccountName { get; set; }
        public int FleetNo { get; set; }
        public short FleetExpCcYy { get; set; }
        public string Jur { get; set; }
        public string UniqueId { get; set; }
        public string UniqueIdType { get; set; }
        public string SupplementType { get; set; }
        public short SuppNo { get; set; }
        public int TIN { get; set; }
        public string USDOT { get; set; }
        public List<DocumentScanQueueUpdateDocDetailDto> DocumentDetails { get; set; }
    }
}
