using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Adds no members; everything comes from BasicDao and CdDistFactorDao.
    /// </summary>
    public class CdDistFactorDaoSql : BasicDao,CdDistFactorDao
    {
    }
}
