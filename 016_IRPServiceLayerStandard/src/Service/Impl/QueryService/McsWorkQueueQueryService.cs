/*
 * Serves read-only work-queue lookups by passing each call straight to the injected
 * McsWorkQueueDao. Every public method logs entry, calls one DAO method and logs exit. On failure
 * it logs at fatal level and throws a new Exception whose message carries the innermost
 * exception's text, with the caught exception kept as InnerException. The service holds no state
 * beyond the DAO reference and a logger shared by all instances.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// McsWorkQueueQueryService class handles all the requests for query service related to McsWorkQueue.
    /// </summary>
    public class McsWorkQueueQueryService : IMcsWorkQueueQueryService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsWorkQueueQueryService));

        #region Private member variables
        /// <summary>
        /// Set once by constructor injection and never replaced.
        /// </summary>
        private readonly McsWorkQueueDao _mcsWorkQueueDao;
        #endregion

        #region Parameterized Constructor
        //constructor for Dependency injection
        public McsWorkQueueQueryService(McsWorkQueueDao mcsWorkQueueDao)
        {
            this._mcsWorkQueueDao = mcsWorkQueueDao;
        }
        #endregion

        /// <summary>
        /// Filtering, sorting and paging are all passed to the DAO unchanged. TotalCount is passed
        /// by ref so the DAO can set it alongside the returned DataSet.
        /// </summary>
        public DataSet getMcsWorkQueueDetails(DateTime ReportDate, string VIN, int AccountNo, string Status, 
                             string SortExpression, SortDirection SortDirection, int PageNbr, int PageSize, ref int TotalCount)
        {
            logger.debug("Entering McsWorkQueueQueryService.getMcsWorkQueueDetails()");
            DataSet mcsWorkQueueDetails = null;

            try
            {
                mcsWorkQueueDetails = _mcsWorkQueueDao.getMcsWorkQueueDetails(ReportDate, VIN, AccountNo, Status, SortExpression, SortDirection, PageNbr, PageSize, ref TotalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching McsWorkQueueQueryService.getMcsWorkQueueDetails() from database.", e);
                // Concatenating GetBaseException() appends the innermost exception's ToString
                // text, type and stack trace included, so the message can be long.
                throw new Exception("Exception while fetching McsWorkQueueQueryService.getMcsWorkQueueDetails() from database." + e.GetBaseException(), e);
            }
            finally
            {

            }
            logger.debug("Exiting McsWorkQueueQueryService.getMcsWorkQueueDetails()");
            return mcsWorkQueueDetails;
        }

        /// <summary>
        /// Returns whatever the DAO yields for queueId; the null starting value reaches the caller
        /// only if the DAO itself returns null.
        /// </summary>
        public McsWorkQueueDto getMcsWorkQueueDto(int queueId)
        {
            logger.debug("Entering McsWorkQueueQueryService.getMcsWorkQueueDto()");
            McsWorkQueueDto mcsWorkQueueDto = null;

            try
            {
                mcsWorkQueueDto = _mcsWorkQueueDao.getMcsWorkQueueDto(queueId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching McsWorkQueueQueryService.getMcsWorkQueueDto() from database.", e);
                throw new Exception("Exception while fetching McsWorkQueueQueryService.getMcsWorkQueueDto() from database." + e.GetBaseException(), e);
            }

            logger.debug("Exiting McsWorkQueueQueryService.getMcsWorkQueueDto()");
            return mcsWorkQueueDto;
        }

        /// <summary>
        /// The empty list created below is replaced by the DAO result, so the caller gets an empty
        /// list only when the DAO returns one.
        /// </summary>
        public List<McsWorkQueueDto> getMcsWorkQueueDtoListByRunNbr(int runNbr)
        {
            logger.debug("Entering McsWorkQueueQueryService.getMcsWorkQueueDtoListByRunNbr()");
            List<McsWorkQueueDto> mcsWorkQueueDtoList = new List<McsWorkQueueDto>();

            try
            {
                mcsWorkQueueDtoList = _mcsWorkQueueDao.getMcsWorkQueueDtoListByRunNbr(runNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching McsWorkQueueQueryService.getMcsWorkQueueDtoListByRunNbr() from database.", e);
                throw new Exception("Exception while fetching McsWorkQueueQueryService.getMcsWorkQueueDtoListByRunNbr() from database." + e.GetBaseException(), e);
            }

            logger.debug("Exiting McsWorkQueueQueryService.getMcsWorkQueueDtoListByRunNbr()");
            return mcsWorkQueueDtoList;
        }

        /// <summary>
        /// Returns the DAO's highest UID as it is. The 0 starting value never reaches the caller on
        /// failure, because the exception is rethrown.
        /// </summary>
        public int getMaxUid()
        {
            logger.debug("Entering McsWorkQueueQueryService.getMaxUid()");
            
            int UID = 0;

            try
            {
                UID = _mcsWorkQueueDao.getMaxUid();
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching McsWorkQueueQueryService.getMaxUid() from database.", e);
                throw new Exception("Exception while fetching McsWorkQueueQueryService.getMaxUid() from database." + e.GetBaseException(), e);
            }

            logger.debug("Exiting McsWorkQueueQueryService.getMaxUid()");
            return UID;
        }
    }
}
