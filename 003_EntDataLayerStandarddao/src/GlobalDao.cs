namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for shared application data. GlobalDaoSql defines no operations yet, so the interface has no members.
    /// </summary>
    public interface GlobalDao
    {
    }
}
