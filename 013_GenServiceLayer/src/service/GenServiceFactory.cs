/*
 * Hands out service objects by interface type. Each static getter builds a new implementation
 * instance on every call and returns it, so callers never name the Impl classes and no instance is
 * cached or shared. Any state an implementation keeps in its fields belongs only to the object
 * returned from that one call. Examples are the DAO that ActivityLogServiceImpl fetches in its
 * constructor and the session context that CdTabServiceImpl reads in a field initializer. The
 * factory itself holds no state.
 */
using System.Web;
using GenServiceLayer.service.Impl;

namespace GenServiceLayer.service
{
    /// <summary>
    /// GenServiceFactory all services of factory object. None of application should create instance 
    /// of any service implemented class except using factory object. Application using below code to
    /// get service object 
    /// 
    /// CdTabService service = GenServiceFactory.getCdTabService();
    /// 
    /// </summary>
    public class GenServiceFactory
    {
        /// <summary>
        /// CdTabServiceImpl reads UtilSettings.SessionContext in a field initializer, so the
        /// returned object keeps whatever context is current when this getter runs.
        /// </summary>
        public static CdTabService getCdTabService()
        {
            return new CdTabServiceImpl();
        }

        public static CdFunctionService getCdFunctionService()
        {
            return new CdFunctionServiceImpl();
        }

        public static CommentService getCommentService()
        {
            return new CommentServiceImpl();
        }

        public static ActivityLogService getActivityLogService()
        {
            // Each returned instance gets its own DAO, but the user timestamp sequence it draws
            // from is static and shared by every ActivityLogServiceImpl in the process.
            return new ActivityLogServiceImpl();
        }

        public static CartService getCartService()
        {
            // The returned cart service holds no DAO; it asks GenDaoFactory for one on every
            // method call.
            return new CartServiceImpl();
        }

        public static EntInvoiceService getEntInvoiceService()
        {
            return new EntInvoiceServiceImpl();
        }

        public static CodeTableService getCodeTableService()
        {
            return new CodeTableServiceImpl();
        }

        public static JurisdictionService getJurisdictionService()
        {
            return new JurisdictionServiceImpl();
        }

        public static DocumentService getDocumentService()
        {
            return new DocumentServiceImpl();
        }

        public static MvUserService getMvUserService()
        {
            return new MvUserServiceImpl();
        }
        public static MvUserSecurityService getMvUserSecurityService()
        {
            return new MvUserSecurityServiceImpl();
        }

        public static MvUserRoleService getMvUserRoleService()
        {
            return new MvUserRoleServiceImpl();
        }

        public static CdLocationService getCdLocationService()
        {
            return new CdLocationServiceImpl();
        }
        public static ExceptionLogsService getExceptionLogsService()
        {
            return new ExceptionLogsServiceImpl();
        }

        public static SecurityTokenService getSecurityTokenService()
        {
            return new SecurityTokenServiceImpl();
        }
        public static CorrespondenceService getCorrespondenceService()
        {
            return new CorrespondenceServiceImpl();
        }

        public static MvRoleService getMvRoleService()
        {
            return new MvRoleServiceImpl();
        }

        public static McsSessionSerializeService getMcsSessionSerializeService()
        {
            return new McsSessionSerializeServiceImpl();
        }
        public static McsWebNotificationService getMcsWebNotificationService()
        {
            return new McsWebNotificationServiceImpl();
        }
    }
}
