/*
 * Passes updates of user security records from the service layer to the security data-access
 * object, logging entry and exit at debug level. A failure in the data-access call is logged as
 * fatal and rethrown as a general exception. That exception's message names the method, and its
 * inner exception is the original error.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Http;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class MvUserSecurityCommandService : IMvUserSecurityCommandService
    {
        private readonly MvUserDao _MvUserDao;
        private readonly MvUserSecurityDao _MvUserSecurityDao;
        private static AppLogger logger = new AppLogger(typeof(MvUserSecurityCommandService));

        public MvUserSecurityCommandService(MvUserDao mvUserDao, MvUserSecurityDao mvUserSecurityDao)
        {
            _MvUserDao = mvUserDao;
            _MvUserSecurityDao = mvUserSecurityDao;
        }

        public void updateMvUserSecurityDto(MvUserSecurityDto mvUserSecurityDto)
        {
            logger.debug("Entering MvUserSecurityServiceImpl.updateMvUserSecurityDto()");

            try
            {
                _MvUserSecurityDao.updateMvUserSecurityDto(mvUserSecurityDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityServiceImpl.updateMvUserSecurityDto():" + e);
                // Callers see only the base Exception type. The original error, with its type and
                // stack trace, survives as the inner exception.
                throw new Exception("Exception in MvUserSecurityServiceImpl.updateMvUserSecurityDto():" + e.Message, e);
            }

            // The catch block always rethrows, so this exit message is logged only when the update
            // succeeds.
            logger.debug("Exiting MvUserSecurityServiceImpl.updateMvUserSecurityDto()");
        }
    }
}
