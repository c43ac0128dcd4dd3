/*
 * Implements ISessionQueryService with a single sessionAbandon method that writes debug messages
 * on entry and exit; its catch follows the same log-fatal-then-wrap pattern as the other query
 * services, and its static logger is shared across instances.
 */
using System;
using GenDataLayer.Standard;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class SessionQueryService : ISessionQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(SessionQueryService));

        public void sessionAbandon()
        {
            logger.debug("Entering SessionServiceImpl.sessionAbandon()");
            try
            {
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SessionServiceImpl.sessionAbandon():" + e);
                throw new Exception("Exception in SessionServiceImpl.sessionAbandon():" + e.Message, e);
            }
            logger.debug("Exiting SessionServiceImpl.sessionAbandon()");
        }
    }
}
