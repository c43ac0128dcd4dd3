using System;

namespace RMSAgent.Standard.Dto
{
    /// <summary>
    /// One row of ACCOUNTING_ENTRY; DebitFlag is "Y" for a debit and "N" for a credit.
    /// </summary>
    public class AccountingEntryDto
    {
        public int Id { get; set; }
        public string AccountIdentifier { get; set; }
        public int AccountingTransactionId { get; set; }
        public string CurrencyUomIdentifier { get; set; }
        public string DebitFlag { get; set; }
        public decimal TransactionAmt { get; set; }
    }
}
