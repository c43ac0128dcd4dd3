/*
 * Carries the header fields of one accounting transaction as plain settable properties with no
 * validation. Any property left unset keeps its default value: 0 for the int fields, null for the
 * strings and DateTime.MinValue for the four DateTime fields. Those defaults are what get passed
 * on if a caller leaves a field unset.
 */
using System;

namespace RMSAgent.Standard.Dto
{
    /// <summary>
    /// One row of ACCOUNTING_TRANSACTION (columns as mapped by AccountingTransactionDaoSql).
    /// </summary>
    public class AccountingTransactionDto
    {
        public int Id { get; set; }
        public string BusinessProgramIdentifier { get; set; }
        public string ChannelTypeIdentifier { get; set; }
        public string CompanyIdentifier { get; set; }
        public string MtoRegionIdentifier { get; set; }
        public string OfficeIdentifier { get; set; }
        public string OperatorIdentifier { get; set; }
        public string RmsOfficeIdentifier { get; set; }
        public int ScanNumber { get; set; }
        public string ServiceProvideerIdentifier { get; set; }
        public DateTime SourceBusinessDate { get; set; }
        public DateTime SourceEffectiveDate { get; set; }
        public string SourceIdentifier { get; set; }
        public DateTime SourceSystemDatetime { get; set; }
        public string SourceSystemIdentifier { get; set; }
        public string StatusCode { get; set; }
        public string TransactionDesc { get; set; }
        /// <summary>
        /// DateTime is not nullable here, so a missing update time shows up as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime UpdateDatetime { get; set; }
        public string UpdateUser { get; set; }
    }
}
