/*
 * Writes audit sampling records through six data-access objects passed into the constructor.
 * Insert obtains a fresh sample id, stamps it and the caller's workstation id onto the DTO, stores
 * the DTO and returns that id. Update passes the DTO straight through. Cancel deletes every
 * selection record held under one sample id, then the sample itself. Each method logs entry and
 * exit through one shared static logger, and any exception is logged as fatal and rethrown as a
 * new Exception that wraps it.
 */
using System;
using System.Linq;
using Utility.Standard.Util;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class AuditSamplingCommandService : IAuditSamplingCommandService
    {
        private AuditSamplingDao _auditSamplingDao;
        private AuditSelectionIrpDtlsDao _auditSelectionIrpDtlsDao;
        private AuditSelectionCriteriaDtlsDao _auditSelectionCriteriaDtlsDao;
        private AuditSelectionAnalysisDao _auditSelectionAnalysisDao;
        private AuditSelectionCalcDtlsDao _auditSelectionCalcDtlsDao;
        private AuditSelectionIrpMlgDao _auditSelectionIrpMlgDao;

        /// <summary>
        /// Each dependency is stored as given, with no null check. A null one fails only when a
        /// method first calls it, and that failure is then wrapped like any other error.
        /// </summary>
        public AuditSamplingCommandService(AuditSamplingDao auditSamplingDao,
            AuditSelectionIrpDtlsDao auditSelectionIrpDtlsDao,
            AuditSelectionCriteriaDtlsDao auditSelectionCriteriaDtlsDao,
            AuditSelectionAnalysisDao auditSelectionAnalysisDao,
            AuditSelectionCalcDtlsDao auditSelectionCalcDtlsDao,
            AuditSelectionIrpMlgDao auditSelectionIrpMlgDao)
        {
            this._auditSamplingDao = auditSamplingDao;
            this._auditSelectionIrpDtlsDao = auditSelectionIrpDtlsDao;
            this._auditSelectionCriteriaDtlsDao = auditSelectionCriteriaDtlsDao;
            this._auditSelectionAnalysisDao = auditSelectionAnalysisDao;
            this._auditSelectionCalcDtlsDao = auditSelectionCalcDtlsDao;
            this._auditSelectionIrpMlgDao = auditSelectionIrpMlgDao;
        }

        /// <summary>
        /// Handles insert of a new audit sample
        /// </summary>
        public int insertMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto, String WorkstationId)
        {

            logger.debug("Entering in AuditSamplingServiceImpl.insertMcsAuditSamplingDto()");
            // The 0 is returned only if nothing is reassigned. Any failure throws instead, so a
            // caller never receives 0 from a failed insert.
            int SampleId = 0;
            try
            {
                // The id comes from the DAO before the insert and is set on the DTO. The stored
                // row therefore carries the same id this method returns.
                SampleId = _auditSamplingDao.getNewSampleId();
                mcsAuditSamplingDto.setSampleId(SampleId);
                // The caller's workstation id replaces whatever value the DTO already held.
                mcsAuditSamplingDto.WorkStationId = WorkstationId;
                _auditSamplingDao.insertMcsAuditSamplingDto(mcsAuditSamplingDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching AuditSamplingServiceImpl().insertMcsAuditSamplingDto() from database." + e.Message, e);
                // The original exception becomes the inner exception, and the message gains the
                // method name, so callers always see one exception type whatever the DAO threw.
                throw new Exception("Exception while AuditSamplingServiceImpl.insertMcsAuditSamplingDto() from database." + e.Message, e);
            }

            logger.debug("Ending AuditSamplingServiceImpl.insertMcsAuditSamplingDto()");
            return SampleId;
        }


        /// <summary>
        /// Handles update of an audit sample
        /// </summary>
        public void updateMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto)
        {

            logger.debug("Entering in AuditSamplingServiceImpl.updateMcsAuditSamplingDto()");
            try
            {
                // No id or workstation is set here, unlike insert, so the DAO receives whatever
                // values the DTO already holds.
                _auditSamplingDao.updateMcsAuditSamplingDto(mcsAuditSamplingDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching AuditSamplingServiceImpl().updateMcsAuditSamplingDto() from database." + e.Message, e);
                throw new Exception("Exception while AuditSamplingServiceImpl.updateMcsAuditSamplingDto() from database." + e.Message, e);
            }
            logger.debug("Ending AuditSamplingServiceImpl.updateMcsAuditSamplingDto()");

        }


        /// <summary>
        /// Handles cancel of an audit selection
        /// </summary>
        public void cancelAuditSelection(int sampleid)
        {

            logger.debug("Entering in AuditSamplingServiceImpl.cancelAuditSelection()");
            try
            {
                // All six deletes use the same sample id in a fixed order. If one throws, the
                // deletes after it in this list are not attempted.
                _auditSelectionCalcDtlsDao.deleteMcsAuditSelectionCalcDtlsDto(sampleid);
                _auditSelectionCriteriaDtlsDao.deleteMcsAuditSelectionCriteriaDtlsDto(sampleid);
                _auditSelectionAnalysisDao.deleteMcsAuditSelectionAnalysisDto(sampleid);
                _auditSelectionIrpMlgDao.deleteMcsAuditSelectionIrpMlgDto(sampleid);
                _auditSelectionIrpDtlsDao.deleteMcsAuditSelectionIrpDtlsDto(sampleid);
                // The sample record goes last, after the five selection DAOs have cleared their
                // records for this id.
                _auditSamplingDao.deleteMcsAuditSamplingDto(sampleid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching AuditSamplingServiceImpl().cancelAuditSelection() from database." + e.Message, e);
                throw new Exception("Exception while AuditSamplingServiceImpl.cancelAuditSelection() from database." + e.Message, e);
            }
            logger.debug("Ending AuditSamplingServiceImpl.cancelAuditSelection()");
        }
        
        /// <summary>
        /// As a static field it is set when the class is initialized, before any instance method
        /// runs, so its place at the bottom of the class does not matter.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditSamplingCommandService));
    }
}
