/*
 * Binds this data-access object to an injected IDao: the constructor stores it, makes a logger and
 * sets the initialized flag, and a static field keeps a SCHEMA-qualified name.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    public class GlobalDaoSql : BasicDao,GlobalDao
    {
        public GlobalDaoSql(IDao daoImpl) {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(GlobalDaoSql));
            _isInitialized = true;
        }
        static string INS_SHARED_APP_ID = SCHEMA + ".InsertSharedApplicationId";
    }
}
