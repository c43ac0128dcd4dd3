/*
 * Reads audit-selection criteria details through one injected DAO. It offers a single-record
 * lookup by analysis id, a single-record lookup by sample and criteria, and a list for a sample.
 * Each method logs entry, calls the DAO once and logs exit. On failure it logs at fatal level and
 * rethrows a plain Exception whose message holds the method name and the original message, with
 * the original exception kept as the inner exception.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using EntServiceLayer.Standard.Service.IQuery;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class AuditSelectionCriteriaDtlsQueryService : IAuditSelectionCriteriaDtlsQueryService
    {
        /// <summary>
        /// This DAO is the only data source for the class.
        /// </summary>
        private readonly AuditSelectionCriteriaDtlsDao _auditSelectionCriteriaDtlsDao;

        /// <summary>
        /// Stores the DAO without checking it, so a null one fails only when a lookup runs, and
        /// that failure is wrapped like any other.
        /// </summary>
        public AuditSelectionCriteriaDtlsQueryService(AuditSelectionCriteriaDtlsDao auditSelectionCriteriaDtlsDao)
        {
            _auditSelectionCriteriaDtlsDao = auditSelectionCriteriaDtlsDao;
        }

        /// <summary>
        /// Single-record lookup by analysis id. The DTO returned is whatever the DAO yields.
        /// </summary>
        public McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int analysisId)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtlsDto()");
            McsAuditSelectionCriteriaDtlsDto dto = null;
       
            try
            {
                dto = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDto(analysisId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSelectionCriteriaDtlsServiceImpl().getMcsAuditSelectionCriteriaDtlsDto() from database." + ex.Message, ex);
                throw new Exception("Exception while AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtlsDto() from database." + ex.Message, ex);
            }
            logger.debug("Ending AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtlsDto()");
            return dto;
        }

        /// <summary>
        /// Overload with two keys. Its callers pass sampleId first and criteriaId second.
        /// </summary>
        public McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int sampleId, int criteriaId)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtlsDto()");
            McsAuditSelectionCriteriaDtlsDto dto = null;
        
            try
            {
                // The arguments reach the DAO as criteriaId then sampleId, the reverse of this
                // method's own parameter order, so the DAO's signature decides which value means
                // what.
                dto = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDto(criteriaId, sampleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSelectionCriteriaDtlsServiceImpl().getMcsAuditSelectionCriteriaDtlsDto() from database." + ex.Message, ex);
                throw new Exception("Exception while AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtlsDto() from database." + ex.Message, ex);
            }
            logger.debug("Ending AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtlsDto()");
            return dto;
        }

        /// <summary>
        /// Returns the DAO's list for the sample unchanged. The variable is named dto but holds the
        /// whole list.
        /// </summary>
        public List<McsAuditSelectionCriteriaDtlsDto> getMcsAuditSelectionCriteriaDtlsDtos(int sampleId)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtlsDtos()");
            List<McsAuditSelectionCriteriaDtlsDto> dto = null;

            try
            {
                dto = _auditSelectionCriteriaDtlsDao.getMcsAuditSelectionCriteriaDtlsDtos(sampleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSelectionCriteriaDtlsServiceImpl().getMcsAuditSelectionCriteriaDtlsDtos() from database." + ex.Message, ex);
                throw new Exception("Exception while AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtlsDtos() from database." + ex.Message, ex);
            }
            logger.debug("Ending AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtlsDtos()");
            return dto;
        }

        /// <summary>
        /// This static logger is shared by all instances of this class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditSelectionCriteriaDtlsQueryService));
    }
}
