/*
 * Command service constructed with a GlobalDao. Its sessionShareService logs entry and exit, and
 * turns any exception raised in its try block into a new Exception after logging it as fatal.
 */
using System;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class GlobalCommandService : IGlobalCommandService
    {
        private AppLogger logger = new AppLogger(typeof(GlobalCommandService));

        private readonly GlobalDao _globalDao;

        public GlobalCommandService(GlobalDao globalDao)
        {
            _globalDao = globalDao;
        }


        public void sessionShareService()
        {
            logger.debug("Entering GlobalCommandService.sessionShareService()");
            try
            {
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GlobalCommandService.sessionShareService():" + ex.Message, ex);
                // The new exception keeps the original as its inner exception, so callers still
                // reach the first stack trace, and its message repeats the logged one.
                throw new Exception("Exception in GlobalCommandService.sessionShareService():" + ex.Message, ex);
            }
            logger.debug("Exiting GlobalCommandService.sessionShareService()");
        }

    }
}
