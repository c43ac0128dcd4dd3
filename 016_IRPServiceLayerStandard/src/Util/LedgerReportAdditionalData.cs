/*
 * Holds four decimal fee amounts (error-correction, audit and supplement foreign fees, plus a
 * refund fee) as plain read/write properties over private fields that start at zero.
 */
namespace IRPServiceLayer.Standard.Util
{
    public class LedgerReportAdditionalData
    {
        private decimal errorCorrectionForeignFee = 0;
        private decimal auditForeignFee = 0;
        private decimal supplementForeignFee = 0;
        private decimal refundFee = 0;
        /// <summary>
        /// None of the setters validate their input, so negative values are stored as given.
        /// </summary>
        public decimal ErrorCorrectionForeignFee
        {
            get => this.errorCorrectionForeignFee;
            set => this.errorCorrectionForeignFee = value;
        }
        public decimal AuditForeignFee
        {
            get => this.auditForeignFee;
            set => this.auditForeignFee = value;
        }
        public decimal SupplementForeignFee
        {
            get => this.supplementForeignFee;
            set => this.supplementForeignFee = value;
        }
        public decimal RefundFee
        {
            get => this.refundFee;
            set => this.refundFee = value;
        }
    }
}
