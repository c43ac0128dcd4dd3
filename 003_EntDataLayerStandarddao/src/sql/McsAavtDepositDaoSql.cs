using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data access class for deposits, built on the common BasicDao base with its own logger.
    /// </summary>
    public class McsAavtDepositDaoSql : BasicDao, McsAavtDepositDao
    {

        public McsAavtDepositDaoSql(IDao daoImpl) {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsAavtDepositDaoSql));
            _isInitialized = true;
        }

    }
}
