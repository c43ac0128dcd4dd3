/*
 * Inserts, updates and deletes user session records by forwarding each call unchanged to the
 * session data-access object. Each method follows the same pattern: a debug entry log, the
 * data-access call inside a try block, and a debug exit log. Any exception from the call is logged
 * as fatal and rethrown as a base Exception. Its message carries the method name and its inner
 * exception is the original, so the exit log appears only on success.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class MvUserSessionCommandService : IMvUserSessionCommandService
    {
        private readonly MvUserSessionDao _MvUserSessionDao;
        private static AppLogger logger = new AppLogger(typeof(MvUserSessionCommandService));

        public MvUserSessionCommandService(MvUserSessionDao mvUserSessionDao)
        {
            _MvUserSessionDao = mvUserSessionDao;
        }

        public void insertMvUserSessionDto(MvUserSessionDto mvUserSessionDto)
        {
            logger.debug("Entering MvUserSessionServiceImpl.insertMvUserSessionDto()");

            try
            {
                _MvUserSessionDao.insertMvUserSessionDto(mvUserSessionDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSessionServiceImpl.insertMvUserSessionDto():" + e);
                // Wrapping keeps the original error as the inner exception, so its type and stack
                // trace stay available to whoever catches this one.
                throw new Exception("Exception in MvUserSessionServiceImpl.insertMvUserSessionDto():" + e.Message, e);
            }

            logger.debug("Exiting MvUserSessionServiceImpl.insertMvUserSessionDto()");
        }

        /// <summary>
        /// Deletion is keyed by the user id string alone. It is passed through as given, with no
        /// check for null or empty.
        /// </summary>
        public void deleteMvUserSessionDto(string userId)
        {
            logger.debug("Entering MvUserSessionServiceImpl.deleteMvUserSessionDto()");

            try
            {
                _MvUserSessionDao.deleteMvUserSessionDto(userId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSessionServiceImpl.deleteMvUserSessionDto():" + e);
                throw new Exception("Exception in MvUserSessionServiceImpl.deleteMvUserSessionDto():" + e.Message, e);
            }

            logger.debug("Exiting MvUserSessionServiceImpl.deleteMvUserSessionDto()");
        }

        public void updateMvUserSessionDto(MvUserSessionDto mvUserSessionDto)
        {
            logger.debug("Entering MvUserSessionServiceImpl.updateMvUserSessionDto()");

            try
            {
                _MvUserSessionDao.updateMvUserSessionDto(mvUserSessionDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSessionServiceImpl.updateMvUserSessionDto():" + e);
                throw new Exception("Exception in MvUserSessionServiceImpl.updateMvUserSessionDto():" + e.Message, e);
            }

            logger.debug("Exiting MvUserSessionServiceImpl.updateMvUserSessionDto()");
        }
    }
}
