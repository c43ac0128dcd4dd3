using System;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// A fee adjustment by jurisdiction made by an audit: the distance, its percentage and the fee due, with the reason.
    /// </summary>
    [Serializable]
    public partial class McsIrAuditFeeAdjustmentDto
    {
        public decimal FeeDueM { get; set; }

        public string Jur { get; set; }

        public int AccountNbr { get; set; }

        public string AdjustmentReason { get; set; }

        public string Comment { get; set; }

        public DateTime CreateTs { get; set; }

        public string CreateUserid { get; set; }

        public short FlExpCcyy { get; set; }

        public short FlExpMm { get; set; }

        public short FlNbr { get; set; }

        public DateTime InvoiceDt { get; set; }

        public int InvoiceNbr { get; set; }

        public DateTime LastUpdTs { get; set; }

        public string LastUpdUserid { get; set; }

        public int Mlg { get; set; }

        public decimal MlgPercent { get; set; }

        public short SupNbr { get; set; }

        public string OfficeId { get; set; }

        public string WorkStationId { get; set; }
    }
}
