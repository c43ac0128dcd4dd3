/*
 * Passes insert, update and delete requests for fee records straight through to the DAO given to
 * the constructor, adding debug logs on entry and on successful exit. Each method puts its single
 * DAO call in a try block; any exception is logged as fatal and rethrown wrapped in a plain
 * Exception, with the original kept as InnerException.
 */
#region

using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

#endregion

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class MvTransmittalFeesCommandService : IMvTransmittalFeesCommandService
    {
        /// <summary>
        /// The constructor stores this without a null check, so a null DAO only shows up as a
        /// NullReferenceException inside the try blocks, which is then logged and wrapped like any
        /// DAO failure.
        /// </summary>
        private readonly MvTransmittalFeesDao _MvTransmittalFeesDao;
        /// <summary>
        /// Static, so one logger is shared by every instance of this service.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(MvTransmittalFeesCommandService));

        /// <summary>
        ///     Construct with parameter
        /// </summary>
        public MvTransmittalFeesCommandService(MvTransmittalFeesDao mvTransmittalFeesDao)
        {
            _MvTransmittalFeesDao = mvTransmittalFeesDao;
        }

        public void insertMvTransmittalFeesDto(MvTransmittalFeesDto mvTransmittalFeesDto)
        {
            Applogger.debug("Entering MvTransmittalFeesServiceImpl.insertMvTransmittalFeesDto()");
            try
            {
                _MvTransmittalFeesDao.insertMvTransmittalFeesDto(mvTransmittalFeesDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in MvTransmittalFeesServiceImpl.insertMvTransmittalFeesDto():" + e);
                // The specific exception type is lost in the wrapper, so callers can only catch
                // Exception and must read InnerException to tell failures apart.
                throw new Exception("Exception in MvTransmittalFeesServiceImpl.insertMvTransmittalFeesDto():" + e.Message, e);
            }
            // Reached only when the DAO call succeeds, since the catch always rethrows.
            Applogger.debug("Exiting MvTransmittalFeesServiceImpl.insertMvTransmittalFeesDto()");
        }

        public void updateMvTransmittalFeesDto(MvTransmittalFeesDto mvTransmittalFeesDto)
        {
            Applogger.debug("Entering MvTransmittalFeesServiceImpl.updateMvTransmittalFeesDto()");
            try
            {
                _MvTransmittalFeesDao.updateMvTransmittalFeesDto(mvTransmittalFeesDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in MvTransmittalFeesServiceImpl.updateMvTransmittalFeesDto():" + e);
                throw new Exception("Exception in MvTransmittalFeesServiceImpl.updateMvTransmittalFeesDto():" + e.Message, e);
            }
            Applogger.debug("Exiting MvTransmittalFeesServiceImpl.updateMvTransmittalFeesDto()");
        }

        /// <summary>
        /// The id goes to the DAO unchanged; zero or negative values are not rejected here.
        /// </summary>
        public void deleteMvTransmittalFeesDto(int uid1)
        {
            Applogger.debug("Entering MvTransmittalFeesServiceImpl.deleteMvTransmittalFeesDto()");
            try
            {
                _MvTransmittalFeesDao.deleteMvTransmittalFeesDto(uid1);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in MvTransmittalFeesServiceImpl.deleteMvTransmittalFeesDto():" + e);
                throw new Exception("Exception in MvTransmittalFeesServiceImpl.deleteMvTransmittalFeesDto():" + e.Message, e);
            }
            Applogger.debug("Exiting MvTransmittalFeesServiceImpl.deleteMvTransmittalFeesDto()");
        }
    }
}
