/*
 * Reads transmittal fee records through MvTransmittalFeesDao: either one record by the numeric key
 * uid1, or the list the DAO returns from its AbDistDate-is-null query, which takes no arguments.
 * Both methods log entry and exit, return the DAO's result unchanged, and on failure log the full
 * exception and rethrow a plain Exception that keeps the original as InnerException.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvTransmittalFeesQueryService : IMvTransmittalFeesQueryService
    {
        /// <summary>
        /// Static, so all instances share it; this class names it Applogger, unlike the logger
        /// fields in the other services.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(MvTransmittalFeesQueryService));

        private readonly MvTransmittalFeesDao _MvTransmittalFeesDao;

        public MvTransmittalFeesQueryService(MvTransmittalFeesDao mvTransmittalFeesDao)
        {
            _MvTransmittalFeesDao = mvTransmittalFeesDao;
        }

        /// <summary>
        /// uid1 goes to the DAO unchanged, so a key with no record returns whatever the DAO gives
        /// for it, which may be null.
        /// </summary>
        public MvTransmittalFeesDto getMvTransmittalFeesDto(Int32 uid1)
        {
            Applogger.debug("Entering MvTransmittalFeesServiceImpl.getMvTransmittalFeesDto()");
            MvTransmittalFeesDto mvTransmittalFeesDto = null;

            try
            {
                mvTransmittalFeesDto = _MvTransmittalFeesDao.getMvTransmittalFeesDto(uid1);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in MvTransmittalFeesServiceImpl.getMvTransmittalFeesDto():" + ex);
                // InnerException keeps the DAO's original exception and its stack trace for
                // callers that need the cause.
                throw new Exception("Exception in MvTransmittalFeesServiceImpl.getMvTransmittalFeesDto():" + ex.Message, ex);
            }

            Applogger.debug("Exiting MvTransmittalFeesServiceImpl.getMvTransmittalFeesDto()");
            return mvTransmittalFeesDto;
        }


        /// <summary>
        /// This function returns a list of transmittal.
        /// </summary>
        /// <returns></returns>
        public List<MvTransmittalFeesDto> getMvTransmittalFeesDtosByAbDistDateIsNull()
        {
            Applogger.debug("Entering MvTransmittalFeesServiceImpl.getMvTransmittalFeesDtosByAbDistDateIsNull()");
            List<MvTransmittalFeesDto> mvTransmittalFeesDtos = null;

            try
            {
                // No filter arguments are passed, so the DAO method alone decides which records
                // are selected.
                mvTransmittalFeesDtos = _MvTransmittalFeesDao.getMvTransmittalFeesDtosByAbDistDateIsNull();
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in MvTransmittalFeesServiceImpl.getMvTransmittalFeesDtosByAbDistDateIsNull():" + ex);
                throw new Exception("Exception in MvTransmittalFeesServiceImpl.getMvTransmittalFeesDtosByAbDistDateIsNull():" + ex.Message, ex);
            }

            Applogger.debug("Exiting MvTransmittalFeesServiceImpl.getMvTransmittalFeesDtosByAbDistDateIsNull()");
            return mvTransmittalFeesDtos;
        }
    }
}
