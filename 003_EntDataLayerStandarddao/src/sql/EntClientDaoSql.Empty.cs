using Utility.Standard.Util;
using Utility.Standard.Interface;
using EntDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;

namespace EntDataLayer.Standard.Dao.Sql
{
    public partial class EntClientDaoSql : BasicDao, EntClientDao
    {
    }
}
