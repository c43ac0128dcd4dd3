using System;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// The audit percentage assessed on a fleet supplement by an audit, with its invoice.
    /// </summary>
    [Serializable]
    public partial class McsIrClientAuditPercentDto
    {
        public int AccountNbr { get; set; }

        public short FlExpCcyy { get; set; }

        public short FlExpMm { get; set; }

        public short FlNbr { get; set; }

        public DateTime InvoiceDt { get; set; }

        public DateTime LastUpdTs { get; set; }

        public string LastUpdUserid { get; set; }

        public int PercentAssessed { get; set; }

        public short SupNbr { get; set; }

        public string OfficeId { get; set; }

        public string WorkstationId { get; set; }

        public int Uid { get; set; }

        public string UiStatus { get; set; }
    }
}
