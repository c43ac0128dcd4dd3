/*
 * Writes audit sampling records through an injected data-access object. Inserting first asks the
 * DAO for a new sample id, stamps it and the caller's workstation id onto the record, writes it,
 * and returns that id. Updating passes the record to the DAO unchanged. Both methods log entry and
 * exit, and turn any failure into a fatal log entry plus a new wrapping Exception.
 */
using System;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

using AuditSamplingDao = EntDataLayer.Standard.Dao.AuditSamplingDao;
namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class AuditSamplingCommandService : IAuditSamplingCommandService
    {
        private static AppLogger logger = new AppLogger(typeof(AuditSamplingCommandService));

        /// <summary>
        /// Shared by both methods and set only by the constructor, which does not check it for
        /// null.
        /// </summary>
        private readonly AuditSamplingDao _auditSamplingDao;

        public AuditSamplingCommandService(AuditSamplingDao auditSamplingDao)
        {
            this._auditSamplingDao = auditSamplingDao;
        }
        public int insertMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto, string WorkstationId)
        {
            logger.debug("Entering in AuditSamplingCommandService.insertMcsAuditSamplingDto()");
            // The caller never receives this 0: if fetching the id fails, the method throws
            // instead.
            int sampleId = 0;
            try
            {
                sampleId = _auditSamplingDao.getNewSampleId();
                // Setting the id before inserting makes the stored row and the return value carry
                // the same id. This changes the caller's object.
                mcsAuditSamplingDto.setSampleId(sampleId);
                // Replaces any workstation id the record already had.
                mcsAuditSamplingDto.WorkStationId = WorkstationId;
                _auditSamplingDao.insertMcsAuditSamplingDto(mcsAuditSamplingDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching AuditSamplingCommandService().insertMcsAuditSamplingDto() from database." + e.Message, e);
                // The original exception is kept as the inner exception. Its message is appended
                // with no separator. The exit log is skipped on this path.
                throw new Exception("Exception while AuditSamplingCommandService.insertMcsAuditSamplingDto() from database." + e.Message, e);

            }
            
            logger.debug("Ending AuditSamplingCommandService.insertMcsAuditSamplingDto()");
            return sampleId;
        }

        public void updateMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto)
        {
            logger.debug("Entering in AuditSamplingCommandService.updateMcsAuditSamplingDto()");
            try
            {
                _auditSamplingDao.updateMcsAuditSamplingDto(mcsAuditSamplingDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching AuditSamplingCommandService().updateMcsAuditSamplingDto() from database." + e.Message, e);
                // Failures are wrapped the same way as in the insert method.
                throw new Exception("Exception while AuditSamplingCommandService.updateMcsAuditSamplingDto() from database." + e.Message, e);

            }
           
            logger.debug("Ending AuditSamplingCommandService.updateMcsAuditSamplingDto()");
        }
    }


}
