/*
 * Returns one thought string from McsTodaysThoughtsDao, logging entry and exit and wrapping any
 * DAO failure in a new System.Exception that keeps the original as InnerException.
 */
using System;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsTodaysThoughtsQueryService : IMcsTodaysThoughtsQueryService
    {
        private readonly McsTodaysThoughtsDao _mcsTodaysThoughtsDao;

        private AppLogger logger = new AppLogger(typeof(McsTodaysThoughtsQueryService));

        public McsTodaysThoughtsQueryService(McsTodaysThoughtsDao mcsTodaysThoughtsDao)
        {
            _mcsTodaysThoughtsDao = mcsTodaysThoughtsDao;
        }

        public string GetTodaysThought()
        {
            // Starts as an empty string, but a failed call rethrows, so the caller only ever
            // receives what the DAO returned.
            string GetTodaysThought = "";
            logger.debug("Entering in McsTodaysThoughtsQueryService.GetTodaysThought()");
            try
            {
                GetTodaysThought = _mcsTodaysThoughtsDao.GetTodaysThought();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching McsTodaysThoughtsQueryService.GetTodaysThought() from database." +
                             ex.Message, ex);
                // Here the original message follows a " : " separator, and the original exception
                // is kept as InnerException.
                throw new Exception("Exception at McsTodaysThoughtsQueryService.GetTodaysThought()  : " + ex.Message,
                    ex);
            }

            logger.debug("Ending McsTodaysThoughtsQueryService.GetTodaysThought() ");
            return GetTodaysThought;
        }
    }
}
