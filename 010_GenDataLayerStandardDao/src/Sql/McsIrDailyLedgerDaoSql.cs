using System.Data.SqlClient;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;


namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// This class is used to MCS_IR_DAILY_LEDGER Dao class for SQL.
    /// </summary>
    public class McsIrDailyLedgerDaoSql : BasicDao, McsIrDailyLedgerDao
    {
        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="daoImpl">daoImpl</param>
        public McsIrDailyLedgerDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            // This class only sets up its dependencies. It defines no ledger operations, so
            // nothing here touches the database.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrDailyLedgerDaoSql));
            _isInitialized = true;
        }
    }
}
