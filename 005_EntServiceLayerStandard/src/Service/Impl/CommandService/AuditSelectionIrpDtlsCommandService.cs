/*
 * Inserts and updates audit selection IRP detail value objects through an injected DAO. Before an
 * insert, a new detail id is fetched from the DAO and written onto the object, and that id is
 * returned to the caller. Update hands the object to the DAO as it is. Both paths log entry and
 * exit, and they wrap any failure in a new Exception after a fatal log entry.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class AuditSelectionIrpDtlsCommandService : IAuditSelectionIrpDtlsCommandService
    {
        private static readonly AppLogger logger = new AppLogger(typeof(AuditSelectionIrpDtlsCommandService));

        /// <summary>
        /// Injected through the constructor and used for id generation as well as for writes.
        /// </summary>
        private readonly AuditSelectionIrpDtlsDao _auditSelectionIrpDtlsDao;

        public AuditSelectionIrpDtlsCommandService(AuditSelectionIrpDtlsDao auditSelectionIrpDtlsDao)
        {
            _auditSelectionIrpDtlsDao = auditSelectionIrpDtlsDao;
        }

        /// <summary>
        /// Returns the generated detail id. For example, if getNewDetailId yields 42, the object
        /// gets detail id 42, is inserted, and 42 is returned.
        /// </summary>
        public int insertMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto()");
            // Starts at 0, but a failure rethrows, so the caller only ever receives an id that was
            // fetched.
            int result = 0;
            try
            {
                // The id must be fetched and set before the insert, so that the stored row carries
                // it.
                result = _auditSelectionIrpDtlsDao.getNewDetailId();
                mcsAuditSelectionIrpDtlsDto.setDetailId(result);
                _auditSelectionIrpDtlsDao.insertMcsAuditSelectionIrpDtlsDto(mcsAuditSelectionIrpDtlsDto);
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in fetching AuditSelectionIrpDtlsCommandService().insertMcsAuditSelectionIrpDtlsDto() from database." +
                    e.Message, e);
                // Wraps the DAO or id-generation failure and keeps it as the inner exception.
                throw new Exception(
                    "Exception while AuditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto() from database." + e.Message, e);
            }
            logger.debug("Ending AuditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto()");
            return result;
        }

        /// <summary>
        /// No id is generated here. The object must already hold the detail id of an existing row.
        /// </summary>
        public void updateMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSelectionIrpDtlsCommandService.updateMcsAuditSelectionIrpDtlsDto()");
            try
            {
                _auditSelectionIrpDtlsDao.updateMcsAuditSelectionIrpDtlsDto(mcsAuditSelectionIrpDtlsDto);
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in fetching AuditSelectionIrpDtlsCommandService().updateMcsAuditSelectionIrpDtlsDto() from database." +
                    e.Message, e);
                throw new Exception(
                    "Exception while AuditSelectionIrpDtlsCommandService.updateMcsAuditSelectionIrpDtlsDto() from database." + e.Message, e);
            }
            logger.debug("Ending AuditSelectionIrpDtlsCommandService.updateMcsAuditSelectionIrpDtlsDto()");
        }
    }
}
