/*
 * Writes audit selection criteria detail DTOs through an injected DAO. Insert and update follow
 * the same pattern: log entry, hand the DTO straight to the matching DAO method, and log exit. A
 * DAO failure is logged at fatal level and rethrown wrapped in a new System.Exception. The service
 * keeps no state of its own beyond the DAO reference and the shared static logger.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class AuditSelectionCriteriaDtlsCommandService : IAuditSelectionCriteriaDtlsCommandService
    {
        private static readonly AppLogger logger = new AppLogger(typeof(AuditSelectionCriteriaDtlsCommandService));

        /// <summary>
        /// Set once in the constructor; every write in this class goes through it.
        /// </summary>
        private readonly AuditSelectionCriteriaDtlsDao _auditSelectionCriteriaDtlsDao;

        /// <summary>
        /// The DAO is stored exactly as passed in, with no check before it is used.
        /// </summary>
        public AuditSelectionCriteriaDtlsCommandService(AuditSelectionCriteriaDtlsDao auditSelectionCriteriaDtlsDao)
        {
            _auditSelectionCriteriaDtlsDao = auditSelectionCriteriaDtlsDao;
        }

        /// <summary>
        /// Passes the DTO unchanged to the DAO insert. No fields are stamped or checked here, so
        /// the caller must fill it completely.
        /// </summary>
        public void insertMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsServiceImpl.insertMcsAuditSelectionCriteriaDtlsDto()");
            try
            {
                _auditSelectionCriteriaDtlsDao.insertMcsAuditSelectionCriteriaDtlsDto(mcsAuditSelectionCriteriaDtlsDto);
            }
            catch (System.Exception e)
            {
                // Logged at fatal level with the inner exception, so the DAO stack trace is kept.
                logger.fatal(
                    "Exception in fetching AuditSelectionCriteriaDtlsServiceImpl().insertMcsAuditSelectionCriteriaDtlsDto() from database." +
                    e.Message, e);
                // The new message joins a fixed prefix and the DAO message, and the original
                // exception becomes InnerException.
                throw new System.Exception(
                    "Exception while AuditSelectionCriteriaDtlsServiceImpl.insertMcsAuditSelectionCriteriaDtlsDto() from database." +
                    e.Message, e);
            }
            // Reached only when the DAO call returned normally.
            logger.debug("Ending AuditSelectionCriteriaDtlsServiceImpl.insertMcsAuditSelectionCriteriaDtlsDto()");
        }

        /// <summary>
        /// Same as insert, but calls the DAO update, so the DTO must already identify a stored
        /// record.
        /// </summary>
        public void updateMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsServiceImpl.updateMcsAuditSelectionCriteriaDtlsDto()");
            try
            {
                _auditSelectionCriteriaDtlsDao.updateMcsAuditSelectionCriteriaDtlsDto(mcsAuditSelectionCriteriaDtlsDto);
            }
            catch (System.Exception e)
            {
                logger.fatal(
                    "Exception in fetching AuditSelectionCriteriaDtlsServiceImpl().updateMcsAuditSelectionCriteriaDtlsDto() from database." +
                    e.Message, e);
                throw new System.Exception(
                    "Exception while AuditSelectionCriteriaDtlsServiceImpl.updateMcsAuditSelectionCriteriaDtlsDto() from database." +
                    e.Message, e);
            }
            logger.debug("Ending AuditSelectionCriteriaDtlsServiceImpl.updateMcsAuditSelectionCriteriaDtlsDto()");
        }
    }
}
