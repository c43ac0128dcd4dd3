/*
 * Returns the weigh location list through CdWeighLocationDao, logs entry and exit at debug level,
 * and wraps any DAO failure in a new Exception after a fatal log.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Holds only the injected DAO and a static logger, so calls share no state.
    /// </summary>
    public class CdWeighLocationQueryService : ICdWeighLocationQueryService
    {
        #region Declarations
        private readonly CdWeighLocationDao _CdWeighLocationDao;

        private static AppLogger Applogger = new AppLogger(typeof(CdWeighLocationQueryService));
        #endregion

        #region Constructor
        public CdWeighLocationQueryService(CdWeighLocationDao cdWeighLocationDao)
        {
            _CdWeighLocationDao = cdWeighLocationDao;
        }
        #endregion

        #region getMCdWeighLocationDtoList
        /**
		* Method Description		: This method returns the List of the MCdWeighLocationDto Objects from dao layer.
		**/
        public List<CdWeighLocationDto> getMCdWeighLocationDtoList()
        {
            // The log texts name CdWeighLocationDaoSql rather than this class, so search the logs
            // under that name.
            Applogger.debug("Entering CdWeighLocationDaoSql.getMCdWeighLocationDtoList()");
            // The empty list is overwritten by the DAO result, so callers receive exactly what the
            // DAO returns, null included.
            List<CdWeighLocationDto> cdTabDtoList = new List<CdWeighLocationDto>();
            try
            {
                cdTabDtoList = _CdWeighLocationDao.getMCdWeighLocationDtoList();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdWeighLocationDaoSql.getMCdWeighLocationDtoList():" + e);
                // Keeps the original exception as InnerException and puts the method name in front
                // of its message.
                throw new Exception("Exception in CdWeighLocationDaoSql.getMCdWeighLocationDtoList():" + e.Message, e);
            }
            Applogger.debug("Exiting CdWeighLocationDaoSql.getMCdWeighLocationDtoList()");
            return cdTabDtoList;
        }
        #endregion getMCdWeighLocationDtoList
    }
}
