namespace Utility.Standard.Dto.UIC.DMS
{
    /// <summary>
    /// One file uploaded to a DMS scan queue entry (content in Base64 with its data prefix).
    /// </summary>
    public class ScanQueueFileUploadRequestDto
    {
        public string UserId { get; set; }
        public long QueueId { get; set; }
        public long LinkQueueId { get; set; }
        public string FileName { get; set; }
        public string FileContent { get; set; }
        public int FileNbr { get; set; }
        public int TotalFiles { get; set; }
    }
}
