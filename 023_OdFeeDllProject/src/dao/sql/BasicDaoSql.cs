namespace OdFeeDllProject.dao.sql
{
    /// <summary>
    /// Base of the fee DAOs: the connection and parameter helpers of the permit data layer, with
    /// the permit tables' schema (coo) as SCHEMA.
    /// </summary>
    public class BasicDaoSql : PermitDataLayer.Dao.sql.BasicDaoSql
    {
        public new const string SCHEMA = OOSCHEMA;
    }
}
