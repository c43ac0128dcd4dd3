/*
 * Returns highway district records for a county by passing the county code straight to an injected
 * CdHighwayDistDao. It logs entry and exit at debug level, and on any exception logs a fatal
 * message and rethrows a new Exception that keeps the original as InnerException.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class CdHighwayDistQueryService : ICdHighwayDistQueryService
    {
        /// <summary>
        /// Static logger shared by every instance, used for the entry, exit and fatal messages of
        /// GetHighwayDistList.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(CdHighwayDistQueryService));
        private readonly CdHighwayDistDao _CdHighwayDistDao;

        /// <summary>
        /// constructor with param cdHighwayDistDao
        /// </summary>
        /// <param name="cdHighwayDistDao"></param>
        public CdHighwayDistQueryService(CdHighwayDistDao cdHighwayDistDao) {
            _CdHighwayDistDao = cdHighwayDistDao;
        }

        /// <summary>
        /// gets HighwayDistList on basis of county code
        /// </summary>
        /// <param name="countyCd">county code</param>
        /// <returns>List<CdHighwayDistDto></returns>
        public List<CdHighwayDistDto> GetHighwayDistList(string countyCd)
        {
            Applogger.debug("Entering CdHighwayDistServiceImpl.GetHighwayDistList()");
            List<CdHighwayDistDto> cdHighwayDistDtoList = new List<CdHighwayDistDto>();
            try
            {
                // countyCd is a string and is forwarded without checks, so its format and the
                // handling of null or empty values are left to the DAO.
                cdHighwayDistDtoList = this._CdHighwayDistDao.GetHighwayDistList(countyCd);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdHighwayDistServiceImpl.GetHighwayDistList():" + e);
                throw new Exception("Exception in CdHighwayDistServiceImpl.GetHighwayDistList():" + e.Message, e);
            }
            Applogger.debug("Exiting CdHighwayDistServiceImpl.GetHighwayDistList()");
            return cdHighwayDistDtoList;
        }
    }
}
