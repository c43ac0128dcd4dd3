/*
 * Partial BasicDao implementing VehicleSupplementDao, holding a SupplementDao reference.
 */
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Readonly, so only a constructor or initializer can assign it.
        /// </summary>
        private readonly SupplementDao supplementDao;
    }
}
