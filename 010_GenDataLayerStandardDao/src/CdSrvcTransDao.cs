namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for service transaction codes. CdSrvcTransDaoSql defines no operations yet, so the interface has no members.
    /// </summary>
    public interface CdSrvcTransDao
    {
    }
}
