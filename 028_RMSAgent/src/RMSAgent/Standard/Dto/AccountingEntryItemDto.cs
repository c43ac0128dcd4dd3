/*
 * Holds one accounting entry item as plain settable properties with no logic. The RMSServiceImpl
 * fee converters fill the category, program option, type, term, attribute and statistics fields.
 */
using System;

namespace RMSAgent.Standard.Dto
{
    /// <summary>
    /// One row of ACCOUNTING_ENTRY_ITEM (columns as mapped by AccountingEntryItemDaoSql).
    /// </summary>
    public class AccountingEntryItemDto
    {
        public int Id { get; set; }
        public int AccountingEntryId { get; set; }
        public string Attribute1Identifier { get; set; }
        public string Attribute2Identifier { get; set; }
        public string Attribute3Identifier { get; set; }
        public string Attribute4Identifier { get; set; }
        public DateTime EffectiveDate { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string MajorCategoryIdentifier { get; set; }
        public string ProgramOptionIdentifier { get; set; }
        /// <summary>
        /// The converters set this to the vehicle count, to zero for permit fees, or to -1 for CPT
        /// cancellations.
        /// </summary>
        public int StatisticsQty { get; set; }
        public string TermIdentifier { get; set; }
        public string TypeIdentifier { get; set; }
    }
}
