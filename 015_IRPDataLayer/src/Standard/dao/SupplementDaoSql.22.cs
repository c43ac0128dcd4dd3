using System.Data.SqlClient;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;

using IRPDataLayer.Standard.Cache;
using IRPDataLayer.Standard.Dao.Criteria;
using IRPDataLayer.Standard.Dao.Hydrate;
using IRPDataLayer.Standard.Dao.Strategy;
using Utility.Standard.Infos;
using Utility.Standard.Dto.Criteria.IRP;
using IRPDataLayer.Standard.Dto.Criteria;

namespace IRPDataLayer.Standard.Dao
{
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
    }
}
