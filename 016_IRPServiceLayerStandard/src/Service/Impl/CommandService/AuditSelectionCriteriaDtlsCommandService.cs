/*
 * Thin service layer that saves and updates McsAuditSelectionCriteriaDtlsDto records through a
 * DAO. The alias pins the DAO type to the one in EntDataLayer.Standard.Dao. Each method follows
 * the same path: log entry, hand the DTO straight to the DAO, and on any exception log it at fatal
 * level and throw a new Exception that wraps the original. The exit message is logged only on
 * success. The only state is the injected DAO and a logger shared by all instances.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;

using System;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

using AuditSelectionCriteriaDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionCriteriaDtlsDao;
namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class AuditSelectionCriteriaDtlsCommandService : IAuditSelectionCriteriaDtlsCommandService
    {
        /// <summary>
        /// Set once in the constructor with no null check, so a null DAO only shows up on the first
        /// call, as a wrapped exception.
        /// </summary>
        private readonly AuditSelectionCriteriaDtlsDao _auditSelectionCriteriaDtlsDao;

        /// <summary>
        /// Static, so one logger serves every instance of this service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditSelectionCriteriaDtlsCommandService));

        public AuditSelectionCriteriaDtlsCommandService(AuditSelectionCriteriaDtlsDao auditSelectionCriteriaDtlsDao)
        {
            this._auditSelectionCriteriaDtlsDao = auditSelectionCriteriaDtlsDao;
        }

        public void insertMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsCommandService.insertMcsAuditSelectionCriteriaDtlsDto()");
            try
            {
                _auditSelectionCriteriaDtlsDao.insertMcsAuditSelectionCriteriaDtlsDto(mcsAuditSelectionCriteriaDtlsDto);
            }
            catch (Exception e)
            {
                // The DAO message is appended with no separator, so it runs straight on from the
                // fixed text.
                logger.fatal("Exception in fetching AuditSelectionCriteriaDtlsCommandService().insertMcsAuditSelectionCriteriaDtlsDto() from database." +
                    e.Message, e);
                // Callers always get a plain Exception, whatever the DAO threw, and must read
                // InnerException for the real type.
                throw new Exception("Exception while AuditSelectionCriteriaDtlsCommandService.insertMcsAuditSelectionCriteriaDtlsDto() from database." +
                    e.Message, e);
            }
            // Skipped on failure, because the catch block always throws.
            logger.debug("Ending AuditSelectionCriteriaDtlsCommandService.insertMcsAuditSelectionCriteriaDtlsDto()");
        }

        public void updateMcsAuditSelectionCriteriaDtlsDto(McsAuditSelectionCriteriaDtlsDto mcsAuditSelectionCriteriaDtlsDto)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsCommandService.updateMcsAuditSelectionCriteriaDtlsDto()");
            try
            {
                _auditSelectionCriteriaDtlsDao.updateMcsAuditSelectionCriteriaDtlsDto(mcsAuditSelectionCriteriaDtlsDto);
            }
            catch (Exception e)
            {
                // Same handling as insert: logged at fatal, then wrapped and rethrown.
                logger.fatal("Exception in fetching AuditSelectionCriteriaDtlsCommandService().updateMcsAuditSelectionCriteriaDtlsDto() from database." +
                    e.Message, e);
                throw new Exception("Exception while AuditSelectionCriteriaDtlsCommandService.updateMcsAuditSelectionCriteriaDtlsDto() from database." +
                    e.Message, e);
            }
            logger.debug("Ending AuditSelectionCriteriaDtlsCommandService.updateMcsAuditSelectionCriteriaDtlsDto()");
        }
    }

}
