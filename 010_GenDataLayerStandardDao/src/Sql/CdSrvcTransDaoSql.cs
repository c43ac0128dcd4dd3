/*
 * Wraps a supplied IDao in a BasicDao subclass implementing CdSrvcTransDao; only its constructor
 * is added.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using System.Data.SqlClient;
using Utility.Standard.Interface;

namespace GenDataLayer.Standard.Dao.Sql
{
	public class CdSrvcTransDaoSql : BasicDao, CdSrvcTransDao
	{
        public CdSrvcTransDaoSql(IDao daoImpl)
        {
             _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdSrvcTransDaoSql));
             // Set only after both inherited fields above are assigned.
             _isInitialized = true;
        }
	}
}
