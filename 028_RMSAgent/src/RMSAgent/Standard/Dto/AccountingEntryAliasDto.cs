using System;

namespace RMSAgent.Standard.Dto
{
    /// <summary>
    /// One row of ACCOUNTING_ENTRY_ALIAS (columns as mapped by AccountingEntryAliasDaoSql).
    /// </summary>
    public class AccountingEntryAliasDto
    {
        public int Id { get; set; }
        public int AccountingEntryId { get; set; }
        public string AliasTypeIdentifier { get; set; }
        public string AlternateIdentifier { get; set; }
    }
}
