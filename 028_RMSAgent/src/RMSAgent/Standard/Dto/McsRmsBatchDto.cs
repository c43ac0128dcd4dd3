using System;

namespace RMSAgent.Standard.Dto
{
    /// <summary>
    /// One row of MCS_RMS_BATCH: the scan number and record count of a batch sent to RMS per carrier and request type.
    /// </summary>
    public class McsRmsBatchDto
    {
        public int CmcsId { get; set; }
        public DateTime FinPayDt { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public int RecordCount { get; set; }
        public string RequestType { get; set; }
        public int ScanNbr { get; set; }
        public string Status { get; set; }
    }
}
