/*
 * Carries one paid-account row as plain get/set properties with no logic of its own, so every rule
 * about the values lies with whoever fills it. The [Serializable] attribute covers the whole
 * partial type, fee columns included. An unset DateTime member reads as DateTime.MinValue, not
 * null.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// An account's invoice with its payment, deposit and amounts, for the paid-accounts report.
    /// </summary>
    [Serializable]
    public partial class AccountPaidDto
    {
        /// <summary>
        /// AccountNbr and AccountNo, further down, are two separate properties; nothing here copies
        /// one to the other, so a reader must use whichever one the filler set.
        /// </summary>
        public int AccountNbr { get; set; }

        public int FleetExpCCYY { get; set; }

        public int FleetExpMM { get; set; }

        public int FleetNbr { get; set; }

        public int CartId { get; set; }

        public string InvoicePayStatus { get; set; }

        public DateTime FinancePayDate { get; set; }

        public string OfficeId { get; set; }

        public int PaymentRefId { get; set; }

        /// <summary>
        /// InvoiceNbr and InvoiceNo are likewise independent of each other.
        /// </summary>
        public int InvoiceNbr { get; set; }

        public int FinancialTrans { get; set; }

        public int SupNbr { get; set; }

        public decimal FinPayAmtUsd { get; set; }

        public DateTime CreateTs { get; set; }

        public string CreateUserid { get; set; }

        public int DepId { get; set; }

        public DateTime DepositDt { get; set; }

        public decimal EndFlAmtCad { get; set; }

        public decimal USEndFlAmt { get; set; }

        public DateTime LastUpdTs { get; set; }

        public string LastUpdUserid { get; set; }

        public string LocId { get; set; }

        public DateTime BusDt { get; set; }

        public string WorkstationId { get; set; }

        public int DepStatSeqNbr { get; set; }

        public string DepStatInd { get; set; }

        public int InvoiceNo { get; set; }

        public int AccountNo { get; set; }

        public DateTime InvoiceDt { get; set; }

        public string InvoiceStatus { get; set; }

        public int SessionNbr { get; set; }

        public string ProgramArea { get; set; }

        public string BatchFlg { get; set; }

        /// <summary>
        /// Amounts are kept in CAD and USD pairs and nothing converts between them, so each side of
        /// a pair must be set on its own.
        /// </summary>
        public decimal OriginalInvoiceAmtCad { get; set; }

        public decimal OriginalInvoiceAmtUsd { get; set; }

        public decimal InvoiceAmtDueCad { get; set; }

        public decimal InvoiceAmtDueUsd { get; set; }

        public decimal InvoiceAmtDueRoundedUsd { get; set; }

        public decimal InvoiceAdjAmtCad { get; set; }

        public decimal InvoiceAdjAmtUsd { get; set; }

        public string Description { get; set; }
    }
}
