namespace Utility.Standard.Dto.UIC.DMS
{
    /// <summary>
    /// The DMS answer to a file upload: 0 in Success when stored, with the file's id and reference.
    /// </summary>
    public class ScanQueueFileUploadResponseDto
    {
        public int Success { get; set; }
        public string FileId { get; set; }
        public string FileRefId { get; set; }
        public string ErrorMessage { get; set; }
    }
}
