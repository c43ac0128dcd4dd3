/*
 * Read-only access to audit sampling records. Each method forwards to the injected DAO inside a
 * try block, logs entry and exit at debug level, and on failure logs fatal and throws a new
 * Exception that appends the original message and keeps the original as its inner exception. The
 * two overloads named getMcsAuditSamplingDto return different things: the int form loads one
 * record by sample id, and the string form returns whether a sample with that name exists.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
  public class AuditSamplingQueryService : IAuditSamplingQueryService
    {
        private readonly AuditSamplingDao _auditSamplingDao;

        public AuditSamplingQueryService(AuditSamplingDao auditSamplingDao)
        {
            _auditSamplingDao = auditSamplingDao;
        }

        /// <summary>
        /// Static, so one logger serves every instance of the class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditSamplingQueryService));

        /// <summary>
        ///  Method to retrieve the McsAuditSamplingDto form db
        /// </summary>
        /// <param name="sampleId"></param>
        public McsAuditSamplingDto getMcsAuditSamplingDto(int sampleId)
        {
            logger.debug("Entering in AuditSamplingServiceImpl.getMcsAuditSamplingDto()");
           
            McsAuditSamplingDto mcsAuditSamplingDto = null;
            try
            {
                // No null check is applied; whatever the DAO returns goes to the caller.
                mcsAuditSamplingDto = _auditSamplingDao.getMcsAuditSamplingDto(sampleId);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching AuditSamplingServiceImpl().getMcsAuditSamplingDto() from database." + e.Message, e);
                throw new Exception("Exception while AuditSamplingServiceImpl.getMcsAuditSamplingDto() from database." + e.Message, e);

            }
            logger.debug("Ending AuditSamplingServiceImpl.getMcsAuditSamplingDto()");

            return mcsAuditSamplingDto;
        }

        /// <summary>
        ///  Method to retrieve the getAuditSampling form db
        /// </summary>
        public DataSet getAuditSampling(McsAuditSamplingDto mcsAuditSamplingDto, string sortingText, SortDirection dir, int pageNbr, int pageSize, ref int totalcount)
        {
            logger.debug("Entering in AuditSamplingServiceImpl.getAuditSampling()");
            
            DataSet dsAuditSampling = null;
            try
            {
                // The filter DTO, sort text, direction, page number and page size go to the DAO
                // unchanged; totalcount is set by the DAO through ref.
                dsAuditSampling = _auditSamplingDao.getAuditSampling(mcsAuditSamplingDto, sortingText, dir, pageNbr, pageSize, ref totalcount);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching AuditSamplingServiceImpl().getAuditSampling() from database." + e.Message, e);
                throw new Exception("Exception while AuditSamplingServiceImpl.getAuditSampling() from database." + e.Message, e);

            }
            logger.debug("Ending AuditSamplingServiceImpl.getAuditSampling()");

            return dsAuditSampling;
        }

        /// <summary>
        /// Checks whether an AuditSampling exists by Name
        /// </summary>
        /// <param name="sampleName"></param>
        public bool getMcsAuditSamplingDto(string sampleName)
        {            
            logger.debug("Entering in AuditSamplingServiceImpl.getMcsAuditSamplingDto()");           
            // Starts false, but a DAO failure throws rather than returning false, so a false
            // result means the DAO reported no match.
            bool boolExistOrNot = false;
            try
            {
                boolExistOrNot = _auditSamplingDao.getMcsAuditSamplingDto(sampleName);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching AuditSamplingServiceImpl().getMcsAuditSamplingDto() from database." + e.Message, e);
                throw new Exception("Exception while AuditSamplingServiceImpl.getMcsAuditSamplingDto() from database." + e.Message, e);

            }
            logger.debug("Ending AuditSamplingServiceImpl.getMcsAuditSamplingDto()");
            return boolExistOrNot;
        }
    }
}
