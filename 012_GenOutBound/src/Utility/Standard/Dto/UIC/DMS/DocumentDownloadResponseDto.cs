using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC.DMS
{
    /// <summary>
    /// The files of a downloaded document; Success is 1 when the DMS found it.
    /// </summary>
    public class DocumentDownloadResponseDto
    {
        public int Success { get; set; }
        public string ErrorMessage { get; set; }
        public List<DocumentDownloadDetailDto> DocumentDownloadDetails { get; set; }
    }
}
