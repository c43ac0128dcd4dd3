using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC.DMS
{
    /// <summary>
    /// The documents the DMS queued, each with its queue id.
    /// </summary>
    public class DocumentScanQueueUpdateResponseDto
    {
        public List<DocumentScanQueueUpdateDocDetailDto> DocumentDetails { get; set; }
    }
}
