/*
 * Adds the fee and payment columns to AccountPaidDto; the compiler joins this partial part with
 * the invoice and deposit part into one type, and every decimal here starts at 0 until set.
 */
namespace Utility.Standard.Dto.IRP
{
    /// <summary>Fee columns of the paid-accounts report (016's GenerateReport fills them).</summary>
    public partial class AccountPaidDto
    {
        /// <summary>
        /// No code relates an amount to its Credit and Due columns.
        /// </summary>
        public decimal IrpGA { get; set; }

        public decimal IrpGACredit { get; set; }

        public decimal IrpGADue { get; set; }

        public decimal GAAAVT { get; set; }

        public decimal GAAAVTCredit { get; set; }

        public decimal GAAAVTDue { get; set; }

        public decimal TotalGAAdmin { get; set; }

        public decimal ForeignIRP { get; set; }

        public decimal ForeignIRPCredit { get; set; }

        public decimal ForeignIRPDue { get; set; }

        public decimal CountyCreditConsumed { get; set; }

        public decimal Refund { get; set; }

        public decimal PaymentAmount { get; set; }
    }
}
