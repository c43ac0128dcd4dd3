/*
 * Service that inserts and updates AuditSelectionIrpDtlsVO records through a DAO. Insert runs in a
 * fixed order: ask the DAO for a new detail id, write it onto the VO, then insert the VO, so the
 * row is saved with that id. The id is returned to the caller. Update passes the VO on unchanged.
 * Both methods log any exception at fatal level and rethrow it wrapped in a new Exception.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;

using System;

using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

using AuditSelectionIrpDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionIrpDtlsDao;
namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class AuditSelectionIrpDtlsCommandService : IAuditSelectionIrpDtlsCommandService
    {
        private readonly AuditSelectionIrpDtlsDao _auditSelectionIrpDtlsDao;

        private static AppLogger logger = new AppLogger(typeof(AuditSelectionIrpDtlsCommandService));

        public AuditSelectionIrpDtlsCommandService(AuditSelectionIrpDtlsDao auditSelectionIrpDtlsDao)
        {
            this._auditSelectionIrpDtlsDao = auditSelectionIrpDtlsDao;
        }

        public int insertMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto()");
            // Starts at 0, but that value never reaches the caller on failure, because the catch
            // always throws.
            int detailId = 0;
            try
            {
                // Must happen before the insert; otherwise the VO would reach the DAO without its
                // detail id.
                detailId = _auditSelectionIrpDtlsDao.getNewDetailId();
                // Changes the caller's object, so the VO keeps the new id even if the insert below
                // throws.
                mcsAuditSelectionIrpDtlsDto.setDetailId(detailId);
                _auditSelectionIrpDtlsDao.insertMcsAuditSelectionIrpDtlsDto(mcsAuditSelectionIrpDtlsDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching AuditSelectionIrpDtlsCommandService().insertMcsAuditSelectionIrpDtlsDto() from database." +
                    e.Message, e);
                throw new Exception("Exception while AuditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto() from database." +
                    e.Message, e);
            }
            logger.debug("Ending AuditSelectionIrpDtlsCommandService.insertMcsAuditSelectionIrpDtlsDto()");
            // For example, if the DAO hands out 42, the VO is saved with id 42 and 42 is returned.
            return detailId;
        }
        
        public void updateMcsAuditSelectionIrpDtlsDto(AuditSelectionIrpDtlsVO mcsAuditSelectionIrpDtlsDto)
        {
            logger.debug("Entering in AuditSelectionIrpDtlsCommandService.updateMcsAuditSelectionIrpDtlsDto()");
            try
            {
                // Unlike insert, no id is assigned here; the VO is passed exactly as the caller
                // built it.
                _auditSelectionIrpDtlsDao.updateMcsAuditSelectionIrpDtlsDto(mcsAuditSelectionIrpDtlsDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching AuditSelectionIrpDtlsCommandService().updateMcsAuditSelectionIrpDtlsDto() from database." +
                    e.Message, e);
                throw new Exception("Exception while AuditSelectionIrpDtlsCommandService.updateMcsAuditSelectionIrpDtlsDto() from database." +
                    e.Message, e);
            }
            logger.debug("Ending AuditSelectionIrpDtlsCommandService.updateMcsAuditSelectionIrpDtlsDto()");
        }
    }
}
