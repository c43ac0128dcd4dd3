using System;

namespace RMSAgent.Standard.Dto
{
    /// <summary>
    /// One row of ACCOUNTING_TRANSACTION_ALIAS (columns as mapped by AccountingTransactionAliasDaoSql).
    /// </summary>
    public class AccountingTransactionAliasDto
    {
        public int Id { get; set; }
        public int AccountingTransactionId { get; set; }
        public string AliasTypeIdentifier { get; set; }
        public string AlternateIdentifier { get; set; }
    }
}
