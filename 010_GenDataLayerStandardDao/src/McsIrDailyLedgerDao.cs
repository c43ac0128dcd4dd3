namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for MCS_IR_DAILY_LEDGER. McsIrDailyLedgerDaoSql defines no operations yet, so the interface has no members.
    /// </summary>
    public interface McsIrDailyLedgerDao
    {
    }
}
