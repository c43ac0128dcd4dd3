/*
 * Reads audit-selection criteria definitions through one injected DAO, by criteria id or as a list
 * for an application. Each method logs entry, calls the DAO once and logs exit. On failure it logs
 * at fatal level and rethrows a plain Exception with the method name and the original message,
 * keeping the original as the inner exception.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using EntServiceLayer.Standard.Service.IQuery;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class AuditSelectionCriteriaQueryService : IAuditSelectionCriteriaQueryService
    {
        /// <summary>
        /// This is the criteria-definition DAO, not the criteria-details DAO used for per-sample
        /// rows.
        /// </summary>
        private readonly AuditSelectionCriteriaDao _auditSelectionCriteriaDao;

        public AuditSelectionCriteriaQueryService(AuditSelectionCriteriaDao auditSelectionCriteriaDao)
        {
            _auditSelectionCriteriaDao = auditSelectionCriteriaDao;
        }

        /// <summary>
        /// Single criteria definition by id. The log messages name the details service, but this
        /// lookup goes to the definition DAO.
        /// </summary>
        public McsAuditSelectionCriteriaDto getMcsAuditSelectionCriteriaDto(int criteriaId)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDto()");
            McsAuditSelectionCriteriaDto dto = null;
            try
            {
                dto = _auditSelectionCriteriaDao.getMcsAuditSelectionCriteriaDto(criteriaId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSelectionCriteriaDtlsServiceImpl().getMcsAuditSelectionCriteriaDto() from database." + ex.Message, ex);
                throw new Exception("Exception while AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDto() from database." + ex.Message, ex);
            }
            logger.debug("Ending AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDto()");
            return dto;
        }

        /// <summary>
        /// Lists the criteria definitions for the given application string, forwarded as received.
        /// </summary>
        public List<McsAuditSelectionCriteriaDto> getMcsAuditSelectionCriteriaDtos(string Application)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtos()");
            List<McsAuditSelectionCriteriaDto> dto = null;
            try
            {
                dto = _auditSelectionCriteriaDao.getMcsAuditSelectionCriteriaDtos(Application);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSelectionCriteriaDtlsServiceImpl().getMcsAuditSelectionCriteriaDtos() from database." + ex.Message, ex);
                throw new Exception("Exception while AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtos() from database." + ex.Message, ex);
            }
            logger.debug("Ending AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtos()");
            return dto;
        }

        /// <summary>
        /// This static logger is shared by every instance and created at type initialisation.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditSelectionCriteriaQueryService));
    }
}
