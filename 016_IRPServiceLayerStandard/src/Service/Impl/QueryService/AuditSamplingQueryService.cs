/*
 * Audit sampling lookups, passed to an injected DAO: one sample DTO by id, and a sorted, paged
 * DataSet of samples with the total count returned by ref. Each method logs entry and exit at
 * debug level. On any DAO exception it logs a fatal entry and throws a new Exception that keeps
 * the original as its inner exception and appends its message.
 */
using System;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Data;

using AuditSamplingDao = EntDataLayer.Standard.Dao.AuditSamplingDao;
namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class AuditSamplingQueryService : IAuditSamplingQueryService
    {
        /// <summary>
        /// The only DAO both methods read from; it is assigned once in the constructor.
        /// </summary>
        private readonly AuditSamplingDao _auditSamplingDao;
        private static AppLogger logger = new AppLogger(typeof(AuditSamplingQueryService));

        public AuditSamplingQueryService(AuditSamplingDao auditSamplingDao)
        {
            this._auditSamplingDao = auditSamplingDao;
        }

        public McsAuditSamplingDto getMcsAuditSamplingDto(int sampleId)
        {
            logger.debug("Entering in AuditSamplingQueryService.getMcsAuditSamplingDto()");
            McsAuditSamplingDto aMcsAuditSamplingDto = null;
            try
            {
                // Whatever the DAO returns, including null for a missing sample, is returned
                // unchanged.
                aMcsAuditSamplingDto = _auditSamplingDao.getMcsAuditSamplingDto(sampleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSamplingQueryService().getMcsAuditSamplingDto() from database." + ex.Message, ex);
                // Callers see only System.Exception here, so they must inspect InnerException to
                // find the DAO's original exception type.
                throw new Exception("Exception while AuditSamplingQueryService.getMcsAuditSamplingDto() from database." + ex.Message, ex);
            }
            logger.debug("Ending AuditSamplingQueryService.getMcsAuditSamplingDto()");
            return aMcsAuditSamplingDto;
        }

        public DataSet getAuditSampling(McsAuditSamplingDto mcsAuditSamplingDto, string sortingText, SortDirection dir, int pageNbr, int pageSize, ref int totalcount)
        {
            logger.debug("Entering in AuditSamplingQueryService.getAuditSampling()");
            DataSet ds = null;
            try
            {
                // totalcount is passed by ref so the DAO's total row count reaches the caller
                // alongside the requested page. If the DAO throws, the exit debug line is never
                // written.
                ds = _auditSamplingDao.getAuditSampling(mcsAuditSamplingDto, sortingText, dir, pageNbr, pageSize, ref totalcount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching AuditSamplingQueryService().getAuditSampling() from database."
                        + ex.Message, ex);
                throw new Exception("Exception while AuditSamplingQueryService.getAuditSampling() from database."
                        + ex.Message, ex);
            }
            logger.debug("Ending AuditSamplingQueryService.getAuditSampling()");
            return ds;
        }
    }
}
