/*
 * Wraps three lookups of audit selection criteria details over an injected DAO: one row by
 * analysis id, one row by sample and criteria id, and all rows for a sample. Each method logs
 * entry, calls the DAO, then logs exit. On any exception it logs a fatal entry and throws a new
 * Exception that carries the original as its inner exception and appends its message. Results,
 * including null, are returned exactly as the DAO gives them.
 */
using System;
using System.Collections.Generic;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

using AuditSelectionCriteriaDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionCriteriaDtlsDao;
namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class AuditSelectionCriteriaDtlsQueryService : IAuditSelectionCriteriaDtlsQueryService
    {
        /// <summary>
        /// The single DAO all three methods read from; it is assigned once in the constructor.
        /// </summary>
        private readonly AuditSelectionCriteriaDtlsDao _auditSelectionCriteriaDtlsDao;
        private static AppLogger logger = new AppLogger(typeof(AuditSelectionCriteriaDtlsQueryService));

        public AuditSelectionCriteriaDtlsQueryService(AuditSelectionCriteriaDtlsDao auditSelectionCriteriaDtlsDao)
        {
            this._auditSelectionCriteriaDtlsDao = auditSelectionCriteriaDtlsDao;
        }

        public McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int analysisId)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsQueryService.getMcsAuditSelectionCriteriaDtlsDto()");
            McsAuditSelectionCriteriaDtlsDto aMcsAuditSelectionCriteriaDtlsDto = null;
            try
            {
                // Keyed by analysis id alone. This overload is told apart from the next one only
                // by its parameter count.
                aMcsAuditSelectionCriteriaDtlsDto = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDto(analysisId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSelectionCriteriaDtlsQueryService().getMcsAuditSelectionCriteriaDtlsDto() from database."
                        + ex.Message, ex);
                throw new Exception("Exception while AuditSelectionCriteriaDtlsQueryService.getMcsAuditSelectionCriteriaDtlsDto() from database."
                        + ex.Message, ex);
            }
            logger.debug("Ending AuditSelectionCriteriaDtlsQueryService.getMcsAuditSelectionCriteriaDtlsDto()");
            return aMcsAuditSelectionCriteriaDtlsDto;
        }

        /// <summary>
        /// The DAO receives criteriaId first and sampleId second, the reverse of this method's
        /// parameter order; keep that mapping if either signature changes.
        /// </summary>
        public McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int sampleId, int criteriaId)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsQueryService.getMcsAuditSelectionCriteriaDtlsDto()");
            McsAuditSelectionCriteriaDtlsDto aMcsAuditSelectionCriteriaDtlsDto = null;
            try
            {
                aMcsAuditSelectionCriteriaDtlsDto = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDto(criteriaId, sampleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSelectionCriteriaDtlsQueryService().getMcsAuditSelectionCriteriaDtlsDto() from database."
                        + ex.Message, ex);
                // The exit debug line is not written when the DAO throws, because the throw leaves
                // the method first.
                throw new Exception("Exception while AuditSelectionCriteriaDtlsQueryService.getMcsAuditSelectionCriteriaDtlsDto() from database."
                        + ex.Message, ex);
            }
            logger.debug("Ending AuditSelectionCriteriaDtlsQueryService.getMcsAuditSelectionCriteriaDtlsDto()");
            return aMcsAuditSelectionCriteriaDtlsDto;
        }

        public List<McsAuditSelectionCriteriaDtlsDto> getMcsAuditSelectionCriteriaDtlsDtos(int sampleId)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsQueryService.getMcsAuditSelectionCriteriaDtlsDtos()");
            List<McsAuditSelectionCriteriaDtlsDto> aMcsAuditSelectionCriteriaDtlsDtos = null;
            try
            {
                // Returns every criteria-detail row the DAO finds for the sample; an empty list or
                // null passes through unchanged.
                aMcsAuditSelectionCriteriaDtlsDtos = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDtos(sampleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSelectionCriteriaDtlsQueryService().getMcsAuditSelectionCriteriaDtlsDtos() from database."
                        + ex.Message, ex);
                throw new Exception("Exception while AuditSelectionCriteriaDtlsQueryService.getMcsAuditSelectionCriteriaDtlsDtos() from database."
                        + ex.Message, ex);
            }
            logger.debug("Ending AuditSelectionCriteriaDtlsQueryService.getMcsAuditSelectionCriteriaDtlsDtos()");
            return aMcsAuditSelectionCriteriaDtlsDtos;
        }
    }
}
