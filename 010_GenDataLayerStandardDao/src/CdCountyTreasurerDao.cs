namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for county treasurers. CdCountyTreasurerDaoSql defines no operations yet, so the interface has no members.
    /// </summary>
    public interface CdCountyTreasurerDao
    {
    }
}
