/*
 * Provides permit queries by passing each call straight to an injected PermitSuppDao and returning
 * its list unchanged. Both methods follow one pattern: a debug log on entry, the DAO call inside a
 * try, then a fatal log and a rethrow on failure, and a debug log on exit. The exit log and the
 * return are reached only when the DAO call succeeds. A failure surfaces to callers as a plain
 * Exception whose message names the method and repeats the original message.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using EntUICOutbound.Standard.Service.ICommand;
using EntUICOutbound.Standard.Service.IQuery;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    public class EntPermitQueryService : IEntPermitQueryService
    {
        private AppLogger logger = new AppLogger(typeof(EntPermitQueryService));
        /// <summary>
        /// Set once by the constructor and only read afterwards, so both methods share the same DAO
        /// instance.
        /// </summary>
        private readonly PermitSuppDao _PermitSuppDao;

        public EntPermitQueryService(PermitSuppDao permitSuppDao)
        {
            _PermitSuppDao = permitSuppDao;
        }

        public List<PermitCountDto> getPermitCountListForUserActivityService(string userID, string badgeNumber, string portLocation,
               DateTime ActivityDate, DateTime FromDate, DateTime ToDate)
        {
            logger.debug("Entering EntPermitQueryService.getPermitCountListForUserActivityService()");
            // The method returns whatever the DAO returns, including null; on failure it throws
            // instead of returning this initial null.
            List<PermitCountDto> permitCounts = null;
            try
            {
                permitCounts = _PermitSuppDao.getPermitCountListForUserActivityService(userID, badgeNumber, portLocation, ActivityDate, FromDate, ToDate);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntPermitQueryService.getPermitCountListForUserActivityService():" + ex.Message, ex);
                // The original exception is kept as InnerException, so its stack trace stays
                // reachable, but its specific type is lost and callers can only catch plain
                // Exception.
                throw new Exception("Exception in EntPermitQueryService.getPermitCountListForUserActivityService():" + ex.Message, ex);
            }
            logger.debug("Exiting EntPermitQueryService.getPermitCountListForUserActivityService()");
            return permitCounts;
        }

        public List<PermitInfoServiceDto> getPermitDetails(int accountNbr, string vin)
        {
            logger.debug("Entering EntPermitQueryService.getPermitDetails()");
            List<PermitInfoServiceDto> permitDetails = null;
            try
            {
                // The DAO member called here is getPermitDetailsForService, not a method of the
                // same name as this one.
                permitDetails = _PermitSuppDao.getPermitDetailsForService(accountNbr, vin);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntPermitQueryService.getPermitDetails():" + ex.Message, ex);
                throw new Exception("Exception in EntPermitQueryService.getPermitDetails():" + ex.Message, ex);
            }
            logger.debug("Exiting EntPermitQueryService.getPermitDetails()");
            return permitDetails;
        }
    }
}
