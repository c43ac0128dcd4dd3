/*
 * Forwards power of attorney inserts to PwrOfAttorneyDao, which it receives through the
 * constructor. insertPwrOfAttorney writes entry and exit debug lines around the DAO call. Any
 * exception is logged as fatal and rethrown as a new Exception that carries the original message
 * and keeps the original as its inner exception. The exit line therefore appears only after a
 * successful insert.
 */
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Interface;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class PwrOfAttorneyCommandService : IPwrOfAttorneyCommandService
    {
        private readonly PwrOfAttorneyDao _PwrOfAttorneyDao;
        public PwrOfAttorneyCommandService(PwrOfAttorneyDao pwrOfAttorneyDao) {
            _PwrOfAttorneyDao = pwrOfAttorneyDao;
        }

        /// <summary>
        /// logger
        /// </summary>
        static AppLogger Applogger = new AppLogger(typeof(PwrOfAttorneyCommandService));

        /**
         * Inserts the data into to the Power of Attorney table.
         * 
         * @param pwrOfAttorneyDto
         * @throws Exception
         */
        public void insertPwrOfAttorney(PwrOfAttorneyDto pwrOfAttorneyDto)
        {
            Applogger.debug("Entering PwrOfAttorneyServiceImpl.insertPwrOfAttorney()");
            try
            {
                // The DTO is passed to the DAO unchanged; this layer makes no checks of its own.
                _PwrOfAttorneyDao.insertPwrOfAttorney(pwrOfAttorneyDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in PwrOfAttorneyServiceImpl.insertPwrOfAttorney():" + e.Message, e);
                throw new Exception("Exception in PwrOfAttorneyServiceImpl.insertPwrOfAttorney():" + e.Message, e);
            }
            Applogger.debug("Exiting PwrOfAttorneyServiceImpl.insertPwrOfAttorney()");
        }

    }
}
