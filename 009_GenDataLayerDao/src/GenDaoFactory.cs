/*
 * Hands out data-access objects through static methods, each of which builds and returns a new
 * SQL-backed implementation typed as its DAO interface, so callers never name the concrete class.
 * The class keeps no state and caches nothing: two calls to the same method give two separate
 * instances, and any connection handling is left to the returned object. Most implementations come
 * from the imported GenDataLayer.Dao.Sql namespace. A few are qualified explicitly because they
 * live elsewhere: the lowercase GenDataLayer.Dao.sql namespace, or EntDataLayer.dao.sql. Adding a
 * DAO means adding one more method of the same shape.
 */
using GenDataLayer.Dao.Sql;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// Every member is static, so callers use GenDaoFactory.getXxxDao() directly and nothing needs
    /// to be created first.
    /// </summary>
    public class GenDaoFactory
    {

        /// <summary>
        /// C# names are case-sensitive, so callers must match the lowercase "cd" in this method
        /// name exactly.
        /// </summary>
        public static CdTabDao getcdTabDao()
        {
            return new CdTabDaoSql();
        }

        public static CdFunctionDao getCdFunctionDao()
        {
            return new CdFunctionDaoSql();
        }

        public static CommentDao getCommentDao()
        {
            return new CommentDaoSql();
        }

        public static CommentHistDao getCommentHistDao()
        {
            return new CommentHistDaoSql();
        }

        public static CommentRelCparsDao getCommentRelCparsDao()
        {
            return new CommentRelCparsDaoSql();
        }

        public static TransLogDao getTransLogDao()
        {
            return new TransLogDaoSql();
        }

        public static ActivityLogDao getActivityLogDao()
        {
            return new ActivityLogDaoSql();
        }

        public static ServiceTransDao getServiceTransDao()
        {
            return new ServiceTransDaoSql();
        }

        public static SessionNbrDao getSessionNbrDao()
        {
            return new SessionNbrDaoSql();
        }

        public static MvCartDao getMvCartDao()
        {
            return new MvCartDaoSql();
        }
        public static EntInvoiceDao getEntInvoiceDao()
        {
            return new EntInvoiceDaoSql();
        }
        public static MvCartInvPayDao getMvCartInvPayDao()
        {
            return new MvCartInvPayDaoSql();
        }


        public static CodeTableDao getCodeTableDao()
        {
            return new CodeTableDaoSql();
        }

        public static JurisdictionDao getJurisdictionDao()
        {
            return new JurisdictionDaoSql();
        }

        public static McsDocumentDao getMcsDocumentDao()
        {
            return new McsDocumentDaoSql();
        }

        public static McsDocumentRelCparsDao getMcsDocumentRelCparsDao()
        {
            return new McsDocumentRelCparsDaoSql();
        }

        public static MvUserDao getMvUserDao()
        {
            return new MvUserDaoSql();
        }

        public static MvUserSecurityDao getMvUserSecurityDao()
        {
            return new MvUserSecurityDaoSql();
        }
        public static MvUserRoleDao getMvUserRoleDao()
        {
            return new MvUserRoleDaoSql();
        }

        public static CdLocationDao getCdLocationDao()
        {
            return new CdLocationDaoSql();
        }


        /// <summary>
        /// Inside namespace GenDataLayer.Dao, "Dao.sql" resolves to GenDataLayer.Dao.sql. That is
        /// lowercase "sql", a different namespace from the imported Dao.Sql, which is why it is
        /// written out here.
        /// </summary>
        public static Dao.McsRefundTransDao getMcsRefundTransDao()
        {
            return new Dao.sql.McsRefundTransDaoSql();
        }

		public static MvSrvcTransFeeDao getMvSrvcTransFeeDao()
		{
			return new MvSrvcTransFeeDaoSql();
		}

        /// <summary>
        /// ExceptionLogsDaoSql is in the lowercase GenDataLayer.Dao.sql namespace, so both the
        /// interface and the implementation are qualified.
        /// </summary>
        public static Dao.ExceptionLogsDao getExceptionLogsDao() {
            return new Dao.sql.ExceptionLogsDaoSql();
        }
        /// <summary>
        /// Both the interface and the implementation come from the EntDataLayer assembly's
        /// namespaces, so they are fully qualified rather than imported.
        /// </summary>
        public static EntDataLayer.dao.MvCustCrEscrowDao getMvCustCrEscrowDao()
        {
            return new EntDataLayer.dao.sql.MvCustCrEscrowDaoSql();
        }
        public static EntDataLayer.dao.MvInvPayDao getMvInvPayDao()
        {
            return new EntDataLayer.dao.sql.MvInvPayDaoSql();
        }
        public static SecurityTokenDao getSecurityTokenDao()
        {
            return new SecurityTokenDaoSql();
        }

        public static OnlineBatchProcessDao getOnlineBatchProcesDao()
        {
            return new OnlineBatchProcessDaoSql();
        }

        public static LetterTemplateDao getLetterTemplateDao()
        {
            return new LetterTemplateDaoDbSql();
        }

        public static MvRoleDao getMvRoleDao()
        {
            return new MvRoleDaoSql();
        }

        public static CdHolidayDao getCdHolidayDao()
        {
            return new CdHolidayDaoSql();
        }
        public static MvWebPayDao getMvWebPayDao()
        {
            return new MvWebPayDaoSql();
        }
        public static MvRoleFunctionDao getMvRoleFunctionDao()
        {
            return new MvRoleFunctionDaoSql();
        }

        public static McsSessionSerializeDao getMcsSessionSerializeDao()
        {
			return new McsSessionSerializeDaoSql();
		}

		public static McsWebNotificationDao getMcsWebNotificationDao()
		{
			return new McsWebNotificationDaoSql();
		}
		public static UICMasterDao getUICMasterDao()
		{
			return new UICMasterDaoSQL();
		}

		
	}
}
