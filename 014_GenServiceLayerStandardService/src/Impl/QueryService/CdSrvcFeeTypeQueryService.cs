/*
 * Fetches one service fee type record through CdSrvcFeeTypeDao, logs entry and exit at debug
 * level, and logs any failure as fatal before passing it on to the caller.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Has no state beyond the injected DAO and a static logger shared by all instances.
    /// </summary>
    public class CdSrvcFeeTypeQueryService:ICdSrvcFeeTypeQueryService
    {
        #region Declarations
        private readonly CdSrvcFeeTypeDao _CdSrvcFeeTypeDao;

        private static AppLogger  Applogger = new AppLogger(typeof(CdSrvcFeeTypeQueryService));
        #endregion

        #region Constructor

        public CdSrvcFeeTypeQueryService(CdSrvcFeeTypeDao cdSrvcFeeTypeDao)
        {
            _CdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
        }
        #endregion

        #region Interface Implementation
        #region getCdSrvcFeeTypeDto


        /// <summary>
        /// Method to get CdSrvcFeeTypeDto
        /// </summary>
        /// <param name="srvcFeeType"></param>
        public CdSrvcFeeTypeDto getCdSrvcFeeTypeDto(string srvcFeeType)
        {
            Applogger.debug("Entering CdSrvcFeeTypeService.getCdSrvcFeeTypeDto()");
            CdSrvcFeeTypeDto cdSrvcFeeTypeDto = null;
            try
            {
                // The DAO result is returned as is, with no null check on it or on srvcFeeType.
                cdSrvcFeeTypeDto = _CdSrvcFeeTypeDao.getCdSrvcFeeTypeDto(srvcFeeType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception from CdSrvcFeeTypeService.getCdSrvcFeeTypeDto()" + e.Message, e);
                // Unlike the sibling query services, this rethrows the caught exception object
                // itself instead of wrapping it, so callers see the DAO's own exception type and
                // message.
                throw e;
            }
            Applogger.debug("Exiting CdSrvcFeeTypeService.getCdSrvcFeeTypeDto()");
            return cdSrvcFeeTypeDto;
        }

        #endregion
        #endregion
    }
}
