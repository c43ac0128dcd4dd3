namespace Utility.Standard.Dto.UIC.DMS
{
    /// <summary>
    /// One document of a scan queue update: sent with its type, number and status, returned with
    /// the queue id the DMS gave it.
    /// </summary>
    public class DocumentScanQueueUpdateDocDetailDto
    {
        public string DocType { get; set; }
        public long DocRefNbr { get; set; }
        public string DocStatusInd { get; set; }
        public long QueueId { get; set; }
    }
}
