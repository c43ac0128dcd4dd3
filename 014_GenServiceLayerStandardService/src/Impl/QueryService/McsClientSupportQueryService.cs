/*
 * Reads client-support records through one injected DAO, either as a paged, sorted search
 * returning a DataSet or as one record by uid. Both methods log on entry and exit and return the
 * DAO result unchanged. On failure they log the exception as fatal and rethrow a new Exception
 * whose message adds the method name and whose inner exception is the original.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsClientSupportQueryService : IMcsClientSupportQueryService
    {
        private readonly McsClientSupportDao _McsClientSupportDao;

        private static AppLogger Applogger =
            new AppLogger(typeof(McsClientSupportQueryService));

        public McsClientSupportQueryService(McsClientSupportDao mcsClientSupportDao)
        {
            _McsClientSupportDao = mcsClientSupportDao;
        }

        /// <summary>
        /// Filters by userId, can, the fromDate to toDate range and locationId, all passed through
        /// as given. currentindex and count pick the page, and the DAO writes totalCount through
        /// the ref parameter.
        /// </summary>
        public DataSet getMcsClientSupportDto(string userId, int can,
            DateTime fromDate, DateTime toDate, string locationId, int currentindex,
            string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            Applogger.debug("Entering McsClientSupportServiceImpl.getMcsClientSupportDto()");
            var shortDescriptionData = new DataSet();

            try
            {
                shortDescriptionData = _McsClientSupportDao.getMcsClientSupportDto(userId, can, fromDate, toDate,
                    locationId, currentindex,
                    sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception Ex)
            {
                // Concatenating Ex logs its whole ToString, stack trace included, as text; no
                // separate exception argument is passed to fatal.
                Applogger.fatal("Exception in McsClientSupportServiceImpl.getMcsClientSupportDto():" + Ex);
                throw new Exception("Exception in McsClientSupportServiceImpl.getMcsClientSupportDto():" + Ex.Message,
                    Ex);
            }
            Applogger.debug("Exiting McsClientSupportServiceImpl.getMcsClientSupportDto()");
            return shortDescriptionData;
        }

        public McsClientSupportDto getMcsClientSupportDtoByUID(int uid)
        {
            Applogger.debug("Entering McsClientSupportServiceImpl.getMcsClientSupportDtoByUID()");

            // Starts as null, so if the DAO returns null the caller receives null and must check
            // for it.
            McsClientSupportDto mcsClientSupportDto = null;

            try
            {
                mcsClientSupportDto = _McsClientSupportDao.getMcsClientSupportDtoByUID(uid);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in McsClientSupportServiceImpl.getMcsClientSupportDtoByUID():" + Ex);
                throw new Exception(
                    "Exception in McsClientSupportServiceImpl.getMcsClientSupportDtoByUID():" + Ex.Message, Ex);
            }
            Applogger.debug("Exiting McsClientSupportServiceImpl.getMcsClientSupportDtoByUID()");
            return mcsClientSupportDto;
        }
    }
}
