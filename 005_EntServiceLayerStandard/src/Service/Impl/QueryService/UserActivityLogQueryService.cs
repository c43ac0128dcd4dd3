/*
 * Passes database change-log and user-activity queries to McsUserActivityDao, logging around each
 * call. Any failure is rethrown as a new Exception that keeps the DAO error as InnerException. Log
 * and error text carries the prefix ActivityLogServiceImpl, and the logger here is per instance
 * rather than static.
 */
using System;
using System.Data;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class UserActivityLogQueryService : IUserActivityLogQueryService
    {
        private readonly McsUserActivityDao _mcsUserActivityDao;
        private AppLogger logger = new AppLogger(typeof(UserActivityLogQueryService));

        public UserActivityLogQueryService(McsUserActivityDao mcsUserActivityDao)
        {
            _mcsUserActivityDao = mcsUserActivityDao;
        }

        /// <summary>
        /// Paged read: currentindex, count and the sort arguments choose the page, DatabaseType is
        /// passed through, and totalCount comes back by ref with the full match count from the DAO.
        /// </summary>
        public DataSet getDatabaseChangeLog(int currentindex, string sortExpression, SortDirection SortDirection, int count, string DatabaseType, ref int totalCount)
        {
            logger.debug("Entering ActivityLogServiceImpl : getDatabaseChangeLog()");
            DataSet ds = null;
            try
            {
                ds = _mcsUserActivityDao.getDatabaseChangeLog(currentindex, sortExpression, SortDirection, count, DatabaseType, ref totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Entering ActivityLogServiceImpl : getDatabaseChangeLog()" + ex.Message, ex);
                throw new Exception("Error in ActivityLogServiceImpl:getDatabaseChangeLog() " + ex.Message, ex);
            }
            logger.debug("Entering ActivityLogServiceImpl : getDatabaseChangeLog()");
            return ds;
        }

        public McsUserActivityDto getMcsUserActivity(string activityCode, int invoiceNo)
        {
            logger.debug("Entering ActivityLogServiceImpl : getMcsUserActivity()");
            // Callers receive the DAO's result, not this empty object, since the assignment below
            // replaces it and a failure rethrows.
            McsUserActivityDto userActivityDto = new McsUserActivityDto();
            try
            {
                userActivityDto = _mcsUserActivityDao.getMcsUserActivity(activityCode, invoiceNo);
            }
            catch (Exception ex)
            {
                // This fatal log records only the message; the full exception survives as the
                // InnerException of the one thrown.
                logger.fatal("ActivityLogServiceImpl : getMcsUserActivity() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLogServiceImpl : getMcsUserActivity():" + ex.Message, ex);
            }
            logger.debug("End of ActivityLogServiceImpl : getMcsUserActivity()");
            return userActivityDto;
        }
    }
}
