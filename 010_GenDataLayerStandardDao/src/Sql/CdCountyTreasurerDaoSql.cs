/*
 * Connects a CdCountyTreasurerDao implementation to a supplied IDao. The constructor stores the
 * IDao, creates a class-specific logger and marks the object initialized, and the class declares
 * no SQL or methods of its own.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    public class CdCountyTreasurerDaoSql : BasicDao, CdCountyTreasurerDao
    {
        public CdCountyTreasurerDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdCountyTreasurerDaoSql));
            _isInitialized = true;
        }
    } // end class
}
