namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for audit scheduling results. AuditSchedulingResultDaoSql defines no operations yet, so the interface has no members.
    /// </summary>
    public interface AuditSchedulingResultDao
    {
    }
}
