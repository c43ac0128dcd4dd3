namespace Utility.Standard.Dto.UIC.DMS
{
    /// <summary>
    /// Request for the files of one stored document.
    /// </summary>
    public class DocumentDownloadRequestDto
    {
        public string TokenId { get; set; }
        public string DocumentNbr { get; set; }
        public string UserId { get; set; }
    }
}
