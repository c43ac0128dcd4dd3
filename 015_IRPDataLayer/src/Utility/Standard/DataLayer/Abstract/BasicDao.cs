/*
 * Gives every derived DAO its own DaoImpl helper and a logger created for BasicDao's type.
 */
namespace Utility.Standard.DataLayer.Abstract
{
    using Utility.Standard.Util;

    public abstract class BasicDao
    {
        #region fields
        protected DaoImpl _daoImpl = new DaoImpl();
        protected AppLogger logger = new AppLogger(typeof(BasicDao));
        #endregion
    }
}
