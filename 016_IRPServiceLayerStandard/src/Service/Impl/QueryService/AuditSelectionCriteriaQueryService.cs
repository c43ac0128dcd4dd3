/*
 * Reads audit selection criteria through an injected DAO: either one criteria row by id, or the
 * list of criteria for the IRP application. Both methods log entry and exit at debug level. Any
 * DAO exception becomes a fatal log entry plus a new Exception that keeps the original as its
 * inner exception and appends its message.
 */
using System;
using System.Collections.Generic;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

using AuditSelectionCriteriaDao = EntDataLayer.Standard.Dao.AuditSelectionCriteriaDao;
namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class AuditSelectionCriteriaQueryService : IAuditSelectionCriteriaQueryService
    {
        /// <summary>
        /// Assigned once in the constructor and shared by both methods.
        /// </summary>
        private readonly AuditSelectionCriteriaDao _auditSelectionCriteriaDao;
        private static AppLogger logger = new AppLogger(typeof(AuditSelectionCriteriaQueryService));

        public AuditSelectionCriteriaQueryService(AuditSelectionCriteriaDao auditSelectionCriteriaDao)
        {
            this._auditSelectionCriteriaDao = auditSelectionCriteriaDao;
        }

        public McsAuditSelectionCriteriaDto getMcsAuditSelectionCriteriaDto(int criteriaId)
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDto()");
            McsAuditSelectionCriteriaDto aMcsAuditSelectionCriteriaDto = null;
            try
            {
                // A null from the DAO, such as for an unknown criteria id, reaches the caller
                // unchanged.
                aMcsAuditSelectionCriteriaDto = _auditSelectionCriteriaDao.getMcsAuditSelectionCriteriaDto(criteriaId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSelectionCriteriaDtlsServiceImpl().getMcsAuditSelectionCriteriaDto() from database."
                        + ex.Message, ex);
                throw new Exception("Exception while AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtlsDto() from database."
                        + ex.Message, ex);
            }
            logger.debug("Ending AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDto()");
            return aMcsAuditSelectionCriteriaDto;
        }

        /// <summary>
        /// Returns the IRP criteria rows, exactly as the DAO gives them.
        /// </summary>
        public List<McsAuditSelectionCriteriaDto> getMcsAuditSelectionCriteriaDtos()
        {
            logger.debug("Entering in AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtos()");
            List<McsAuditSelectionCriteriaDto> aMcsAuditSelectionCriteriaDto = null;
            try
            {
                // The application code is fixed at IRP here, and no caller-supplied filter is
                // passed to the DAO.
                aMcsAuditSelectionCriteriaDto = _auditSelectionCriteriaDao.getMcsAuditSelectionCriteriaDtos("IRP");
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSelectionCriteriaDtlsServiceImpl().getMcsAuditSelectionCriteriaDtos() from database."
                        + ex.Message, ex);
                throw new Exception("Exception while AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtos() from database."
                        + ex.Message, ex);
            }
            logger.debug("Ending AuditSelectionCriteriaDtlsServiceImpl.getMcsAuditSelectionCriteriaDtos()");
            return aMcsAuditSelectionCriteriaDto;
        }
    }
}
