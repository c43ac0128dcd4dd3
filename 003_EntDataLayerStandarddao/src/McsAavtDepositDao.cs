namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for deposits. McsAavtDepositDaoSql defines no operations yet, so the interface has no members.
    /// </summary>
    public interface McsAavtDepositDao
    {
    }
}
