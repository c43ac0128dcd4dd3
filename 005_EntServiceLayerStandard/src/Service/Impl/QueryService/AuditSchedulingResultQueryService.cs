/*
 * Exposes two lookups for audit scheduling results. Each logs entry and exit around a try block,
 * and any exception raised there is logged at fatal level and rethrown as a plain Exception
 * carrying the method name, the original message and the original as the inner exception.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using EntServiceLayer.Standard.Service.IQuery;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Util;
namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class AuditSchedulingResultQueryService : IAuditSchedulingResultQueryService
    {
        /// <summary>
        /// Takes a criteria id and a detail id. The dto starts as null and is returned as it stands
        /// after the try block.
        /// </summary>
        public McsAuditSchedulingResultDto getMcsAuditSchedulingResultDto(int criteriaId, int detailId)
        {
            logger.debug("Entering in AuditSchedulingResultServiceImpl.getMcsAuditSchedulingResultDto()");
            McsAuditSchedulingResultDto dto = null;
            try
            {
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSchedulingResultServiceImpl().getMcsAuditSchedulingResultDto() from database."
                                      + ex.Message, ex);
                throw new Exception("Exception while AuditSchedulingResultServiceImpl.getMcsAuditSchedulingResultDto() from database."
                                      + ex.Message, ex);
            }
            logger.debug("Ending AuditSchedulingResultServiceImpl.getMcsAuditSchedulingResultDto()");
            return dto;
        }

        /// <summary>
        /// Same pattern keyed by detail id alone. The exit log line is written only when no
        /// exception escapes.
        /// </summary>
        public McsAuditSchedulingResultDto fetchResultDetail(int detailId)
        {
            logger.debug("Entering in AuditSchedulingResultServiceImpl.fetchResultDetail()");
            McsAuditSchedulingResultDto dto = null;
            try
            {
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSchedulingResultServiceImpl().fetchResultDetail() from database."
                                      + ex.Message, ex);
                throw new Exception("Exception while AuditSchedulingResultServiceImpl.fetchResultDetail() from database."
                                      + ex.Message, ex);
            }
            logger.debug("Ending AuditSchedulingResultServiceImpl.fetchResultDetail()");
            return dto;
        }

        /// <summary>
        /// This static logger is shared by every instance and is created when the type initialises.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditSchedulingResultQueryService));
    }
}
