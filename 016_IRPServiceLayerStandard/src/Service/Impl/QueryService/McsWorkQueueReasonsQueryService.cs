/*
 * Looks up work-queue reason records by forwarding each call to the injected
 * McsWorkQueueReasonsDao. Every method uses the same enter and exit logging and the same
 * log-fatal-then-wrap error handling. It holds no state beyond that DAO and a static logger. Log
 * and error messages name the class as McsWorkQueueReasons, without the QueryService suffix, which
 * matters when searching logs.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// McsWorkQueueReasonsQueryService class handles all the requests for query service related to McsWorkQueueReasons.
    /// </summary>
    public class McsWorkQueueReasonsQueryService : IMcsWorkQueueReasonsQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(McsWorkQueueReasonsQueryService));

        #region Private member variables
        /// <summary>
        /// Assigned once in the constructor; all three lookups read through it.
        /// </summary>
        private readonly McsWorkQueueReasonsDao _mcsWorkQueueReasonsDao;
        #endregion

        #region Parameterized Constructor
        //constructor for Dependency injection
        public McsWorkQueueReasonsQueryService(McsWorkQueueReasonsDao mcsWorkQueueReasonsDao)
        {
            this._mcsWorkQueueReasonsDao = mcsWorkQueueReasonsDao;
        }
        #endregion

        /// <summary>
        /// Returns the DAO's record for reasonId, which is null only if the DAO returns null.
        /// </summary>
        public McsWorkQueueReasonsDto getMcsWorkQueueReasonsDto(int reasonId)
        {
            logger.debug("Entering McsWorkQueueReasons.getMcsWorkQueueReasonsDto()");
            McsWorkQueueReasonsDto  mcsWorkQueueReasonsDto = null;

            try
            {
                mcsWorkQueueReasonsDto = _mcsWorkQueueReasonsDao.getMcsWorkQueueReasonsDto(reasonId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching McsWorkQueueReasons.getMcsWorkQueueReasonsDto() from database.", e);
                // Concatenating GetBaseException() adds the innermost exception's full ToString
                // text, stack trace included, to the message.
                throw new Exception("Exception while fetching McsWorkQueueReasons.getMcsWorkQueueReasonsDto() from database." + e.GetBaseException(), e);
            }

            logger.debug("Exiting McsWorkQueueReasons.getMcsWorkQueueReasonsDto()");
            return mcsWorkQueueReasonsDto;
        }

        /// <summary>
        /// Fetches the reason rows for one queue; the empty list created below is only a
        /// placeholder and is replaced by the DAO result.
        /// </summary>
        public List<McsWorkQueueReasonsDto> getMcsWorkQueueReasonsDtoListByQueueId(int queueId)
        {
            logger.debug("Entering McsWorkQueueReasons.getMcsWorkQueueReasonsDtoListByQueueId()");
            List <McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtoList = new List<McsWorkQueueReasonsDto>();

            try
            {
                mcsWorkQueueReasonsDtoList = _mcsWorkQueueReasonsDao.getMcsWorkQueueReasonsDtoListByQueueId(queueId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching McsWorkQueueReasons.getMcsWorkQueueReasonsDtoListByQueueId() from database.", e);
                throw new Exception("Exception while fetching McsWorkQueueReasons.getMcsWorkQueueReasonsDtoListByQueueId() from database." + e.GetBaseException(), e);
            }

            logger.debug("Exiting McsWorkQueueReasons.getMcsWorkQueueReasonsDtoListByQueueId()");
            return mcsWorkQueueReasonsDtoList;
        }

        /// <summary>
        /// Returns the DAO value unchanged. The 0 starting value is not returned on failure,
        /// because the exception propagates to the caller.
        /// </summary>
        public int getMaxUid()
        {
            logger.debug("Entering McsWorkQueueReasons.getMaxUid()");

            int UID = 0;

            try
            {
                UID = _mcsWorkQueueReasonsDao.getMaxUid();
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching McsWorkQueueReasons.getMaxUid() from database.", e);
                throw new Exception("Exception while fetching McsWorkQueueReasons.getMaxUid() from database." + e.GetBaseException(), e);
            }

            logger.debug("Exiting McsWorkQueueReasons.getMaxUid()");
            return UID;
        }
    }
}
