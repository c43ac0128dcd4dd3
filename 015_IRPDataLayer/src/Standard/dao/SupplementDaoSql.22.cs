using System.Data.SqlClient;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;


namespace IRPDataLayer.Standard.Dao
{
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
    }
}
