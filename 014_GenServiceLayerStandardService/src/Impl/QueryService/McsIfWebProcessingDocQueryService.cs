/*
 * Reads web processing document records through the injected McsIfWebProcessDocDao. It offers the
 * highest uid, document lists by filing key and document type, an IFTA list without document type
 * or application type, and a count using the same filter as the general list. Each method logs
 * entry, makes one DAO call, logs exit and returns the DAO result unchanged. On any exception it
 * logs a fatal entry with the exception and rethrows a plain Exception whose message ends with the
 * original message, keeping the original as InnerException.
 */
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Data.SqlClient;
using GenDataLayer.Standard.Dao;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsIfWebProcessingDocQueryService : IMcsIfWebProcessingDocQueryService
    {
        #region Private Variables

        private static AppLogger Applogger = new AppLogger(typeof(McsIfWebProcessingDocQueryService));

        #endregion Private Variables
        /// <summary>
        /// The constructor stores the given DAO without checks, and every method below reads it.
        /// </summary>
        private readonly McsIfWebProcessDocDao _McsIfWebProcessDocDao;

        #region Constructor

        public McsIfWebProcessingDocQueryService(McsIfWebProcessDocDao mcsIfWebProcessDocDao)
        {
            _McsIfWebProcessDocDao = mcsIfWebProcessDocDao;
        }

        #endregion Constructor

        #region Implementation Methods

        /// <summary>
        /// Each call goes to the DAO; nothing is cached or adjusted here, so the value is exactly
        /// what the DAO returns.
        /// </summary>
        public int getMaxUid()
        {
            Applogger.debug("Entering in McsIfWebProcessingDocServiceImpl.getMaxUid()");
            int maxId = 0;
            try
            {
                maxId = _McsIfWebProcessDocDao.getMaxUid();
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception while Fetching McsIfWebProcessingDocServiceImpl.getMaxUid() from database.", exception);
                throw new Exception("Exception while Fetching McsIfWebProcessingDocServiceImpl.getMaxUid() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending of McsIfWebProcessingDocServiceImpl.getMaxUid()");
            return maxId;
        }

        /// <summary>
        /// To retrieve Supplement attachments based on it's document type
        /// </summary>
        /// <returns></returns>
        public List<McsIfWebProcessDocDto> getMcsIfWebProcessDocDtos(int can, short flNbr, short returnYear, short returnQtr, short amendNbr, string docType, string fuelType, string appTypeInd)
        {
            List<McsIfWebProcessDocDto> mcsIfWebProcessDocDto = null;
            Applogger.debug("Entering in McsIfWebProcessingDocServiceImpl.getMcsIfWebProcessDocDtos()");
            try
            {
                // The filter values are forwarded in the order they are declared; if the DAO
                // throws, the null initial value is never returned, because the catch rethrows.
                mcsIfWebProcessDocDto = _McsIfWebProcessDocDao.getMcsIfWebProcessDocDtos(can, flNbr, returnYear,
                    returnQtr, amendNbr, docType, fuelType, appTypeInd);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception while Fetching McsIfWebProcessingDocServiceImpl.getMcsIfWebProcessDocDtos() from database.", exception);
                throw new Exception("Exception while Fetching McsIfWebProcessingDocServiceImpl.getMcsIfWebProcessDocDtos() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending of McsIfWebProcessingDocServiceImpl.getMcsIfWebProcessDocDtos()");
            return mcsIfWebProcessDocDto;
        }

        /// <summary>
        /// To retrieve Supplement attachments for IFTA
        /// </summary>
        /// <returns></returns>
        public List<McsIfWebProcessDocDto> getMcsIfWebProcessDocDtosForIfta(int can, short flNbr, short returnYear, short returnQtr, short amendNbr, string fuelType)
        {
            List<McsIfWebProcessDocDto> mcsIfWebProcessDocDtos = null;
            Applogger.debug("Entering in McsIfWebProcessingDocServiceImpl.getMcsIfWebProcessDocDtosForIfta()");
            try
            {
                mcsIfWebProcessDocDtos = _McsIfWebProcessDocDao.getMcsIfWebProcessDocDtosForIfta(can, flNbr, returnYear,
                    returnQtr, amendNbr, fuelType);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception while Fetching McsIfWebProcessingDocServiceImpl.getMcsIfWebProcessDocDtosForIfta() from database.", exception);
                throw new Exception("Exception while Fetching McsIfWebProcessingDocServiceImpl.getMcsIfWebProcessDocDtosForIfta() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending of McsIfWebProcessingDocServiceImpl.getMcsIfWebProcessDocDtosForIfta()");
            return mcsIfWebProcessDocDtos;
        }

        /// <summary>
        /// Returns the DAO's count; a failure never yields the initial 0, because the catch
        /// rethrows.
        /// </summary>
        public int getMcsIfWebProcessDocDtosCount(int can, short flNbr, short returnYear, short returnQtr, short amendNbr, string docType, string fuelType, string appTypeInd)
        {
            Applogger.debug("Entering in McsIfWebProcessingDocServiceImpl.getMcsIfWebProcessDocDtosCount()");
            int count = 0;
            try
            {
                count = _McsIfWebProcessDocDao.getMcsIfWebProcessDocDtosCount(can, flNbr,
                    returnYear,
                    returnQtr,
                    amendNbr,
                    docType,
                    fuelType,
                    appTypeInd);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception while Fetching McsIfWebProcessingDocServiceImpl.getMcsIfWebProcessDocDtosCount() from database.", exception);
                throw new Exception("Exception while Fetching McsIfWebProcessingDocServiceImpl.getMcsIfWebProcessDocDtosCount() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending of McsIfWebProcessingDocServiceImpl.getMcsIfWebProcessDocDtosCount()");
            return count;
        }

        #endregion Implementation Methods
    }
}
