namespace Utility.Standard.Util
{
    /// <summary>
    /// Code groups that 028 RMSAgent reads and 022 lacked (added by 028's helper).
    /// </summary>
    public partial class Constants
    {
        /// <summary>
        /// TOTAL_CODE values of the ACCOUNTING_CONTROL rows: one running total per scan number each.
        /// </summary>
        public static class RMSAccountingControlTotalCode
        {
            public const string ACCOUNTING_TRANSACTION_TOTAL = "ACCOUNTING_TRANSACTION_TOTAL";
            public const string ACCOUNTING_TRANSACTION_ALIAS_TOTAL = "ACCOUNTING_TRANSACTION_ALIAS_TOTAL";
            public const string ACCOUNTING_ENTRY_TOTAL = "ACCOUNTING_ENTRY_TOTAL";
            public const string ACCOUNTING_ENTRY_TOTAL_DEBIT = "ACCOUNTING_ENTRY_TOTAL_DEBIT";
            public const string ACCOUNTING_ENTRY_TOTAL_CREDIT = "ACCOUNTING_ENTRY_TOTAL_CREDIT";
            public const string ACCOUNTING_ENTRY_ALIAS_TOTAL = "ACCOUNTING_ENTRY_ALIAS_TOTAL";
            public const string ACCOUNTING_ENTRY_ITEM_TOTAL = "ACCOUNTING_ENTRY_ITEM_TOTAL";
        }
    }
}
