/*
 * Fetches one payment type record for a permit type code through CdPmtTypeDao, logs entry and exit
 * at debug level, and wraps any failure in a new Exception after a fatal log.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Holds only the injected DAO and a static logger, so calls share no state.
    /// </summary>
    public class CdPmtTypeQueryService : ICdPmtTypeQueryService
    {
        #region Declarations
        private readonly CdPmtTypeDao _CdPmtTypeDao;

        private static AppLogger  Applogger = new AppLogger(typeof(CdPmtTypeQueryService));
        #endregion

        #region Constructor
        public CdPmtTypeQueryService(CdPmtTypeDao cdPmtTypeDao)
        {
            _CdPmtTypeDao = cdPmtTypeDao;
        }
        #endregion

        #region getCdPmtTypeDto
        /// <summary>
        /// Method Description:	    This method returns a CdPmtTypeDto object based on permitType value
        /// </summary>
        /// <param name="permitType"></param>
        public CdPmtTypeDto getCdPmtTypeDto(string permitType)
        {
            // The log texts name PermitServiceImpl rather than this class, so search the logs
            // under that name.
            Applogger.debug("Entering PermitServiceImpl.getCdPmtTypeDto()");
            CdPmtTypeDto cdPmtTypeDto = null;
            try
            {
                // The DAO result is returned unchanged, with no null check on it or on permitType.
                cdPmtTypeDto = _CdPmtTypeDao.getCdPmtTypeDto(permitType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in PermitServiceImpl.getCdPmtTypeDto():" + e.Message, e);
                throw new Exception("Exception in PermitServiceImpl.getCdPmtTypeDto():" + e.Message, e);
            }
            Applogger.debug("Exiting PermitServiceImpl.getCdPmtTypeDto()");
            return cdPmtTypeDto;
        }
        #endregion
    }
}
