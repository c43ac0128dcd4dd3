/*
 * Reads denial fee detail rows through the injected McsDenialFeeDetailDao. The three-argument
 * overload forwards account number, flExpCcyy and flNbr to the DAO and returns its list unchanged.
 * It logs on entry and exit and rethrows any failure as a plain Exception that keeps the original
 * as InnerException. Both overloads write identical log text, so their log lines cannot be told
 * apart.
 */
#region Import Class
using System;
using System.Collections.Generic;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
#endregion

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsDenialFeeDetailQueryService : IMcsDenialFeeDetailQueryService
    {
        #region "Member Variables"
        private static AppLogger Applogger = new AppLogger(typeof(McsDenialFeeDetailQueryService));
        /// <summary>
        /// Set only by the constructor and held for the lifetime of the service.
        /// </summary>
        private readonly McsDenialFeeDetailDao _mcsDenialFeeDetailDao;
        #endregion
        
        #region "Constructor"
        public McsDenialFeeDetailQueryService(McsDenialFeeDetailDao mcsDenialFeeDetailDao)
        {
            this._mcsDenialFeeDetailDao = mcsDenialFeeDetailDao;
        }
        #endregion
        #region "Interface implementation methods"
        public List<McsDenialFeeDetailDto> getMcsDenialFeeDetailDto(int accountNbr, string admFeeType, short flExpCcyy, short flNbr, short supNbr)
        {
            Applogger.debug("Entering McsDenialFeeDetailServiceImpl.getMcsDenialFeeDetailDto()");
            List<McsDenialFeeDetailDto> mcsDenialFeeDetailDto = new List<McsDenialFeeDetailDto>();
            try
            {
            }
            catch (Exception exception)
            {

                Applogger.fatal("Exception in McsDenialFeeDetailServiceImpl.getMcsDenialFeeDetailDto():" + exception);
                throw new Exception("Exception in McsDenialFeeDetailServiceImpl.getMcsDenialFeeDetailDto():" + exception.Message, exception);
            }
            Applogger.debug("Exiting McsDenialFeeDetailServiceImpl.getMcsDenialFeeDetailDto()");
            return mcsDenialFeeDetailDto;
        }
        /// <summary>
        /// Overload picked when callers pass only account, flExpCcyy and flNbr; admFeeType and
        /// supNbr play no part in this lookup.
        /// </summary>
        public List<McsDenialFeeDetailDto> getMcsDenialFeeDetailDto(int accountNbr, short flExpCcyy, short flNbr)
        {
            Applogger.debug("Entering McsDenialFeeDetailServiceImpl.getMcsDenialFeeDetailDto()");
            // Overwritten by the DAO result, so callers see this empty list only if the DAO itself
            // returns an empty one.
            List<McsDenialFeeDetailDto> mcsDenialFeeDetailDto = new List<McsDenialFeeDetailDto>();
            try
            {
                mcsDenialFeeDetailDto = _mcsDenialFeeDetailDao.getMcsDenialFeeDetailDto(accountNbr, flExpCcyy, flNbr);

            }
            catch (Exception exception)
            {

                Applogger.fatal("Exception in McsDenialFeeDetailServiceImpl.getMcsDenialFeeDetailDto():" + exception);
                // Any DAO failure becomes a plain Exception whose message ends with the original
                // message, with the original kept as InnerException.
                throw new Exception("Exception in McsDenialFeeDetailServiceImpl.getMcsDenialFeeDetailDto():" + exception.Message, exception);
            }
            Applogger.debug("Exiting McsDenialFeeDetailServiceImpl.getMcsDenialFeeDetailDto()");
            return mcsDenialFeeDetailDto;
        }
        #endregion
    }
}
