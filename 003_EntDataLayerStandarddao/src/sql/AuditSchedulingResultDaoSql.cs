/*
 * Data-access object for audit scheduling results that, as shown, only takes an IDao and sets up
 * its logger and initialized flag, with no queries of its own.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System.Runtime.CompilerServices;
using System.Dynamic;

namespace EntDataLayer.Standard.Dao.Sql {
    /// <summary>
    /// Implementation of AuditSchedulingResultDao for Ent Data Layer
    /// </summary>
    public class AuditSchedulingResultDaoSql : BasicDao, AuditSchedulingResultDao {

        public AuditSchedulingResultDaoSql(IDao daoImpl) {
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(AuditSchedulingResultDaoSql));
            this._isInitialized = true;
        }
    }
}
