/*
 * Reads exception-log records through one DAO in four ways: by log id, by user and session, by
 * session alone, and through a paged, sorted search that returns a DataSet. Each method logs a
 * debug line, makes one DAO call and returns its result. On failure the original exception goes to
 * the fatal log, and a bare Exception with no message and no inner exception is thrown. The cause
 * is therefore recorded only in the log, not in what the caller catches.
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
    public class ExceptionLogsQueryService : IExceptionLogsQueryService
    {
        private readonly ExceptionLogsDao _ExceptionLogsDao;

        /// <summary>
        /// This static logger is shared by every instance. All four methods write the same entry,
        /// exit and fatal text, so the log lines alone don't show which method ran.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(ExceptionLogsQueryService));

        public ExceptionLogsQueryService(ExceptionLogsDao exceptionLogsDao)
        {
            _ExceptionLogsDao = exceptionLogsDao;
        }

        /// <summary>
        /// The new ExceptionLogsDto is replaced by the DAO's return value, so a null from the DAO
        /// reaches the caller as null rather than as an empty DTO.
        /// </summary>
        public ExceptionLogsDto getExceptionLogsDto(int logId)
        {
            Applogger.debug("Entering in  ExceptionLogsServiceImpl.getExceptionLogsDto()");
            var exceptionLogsDto = new ExceptionLogsDto();
            try
            {
                exceptionLogsDto = _ExceptionLogsDao.getExceptionLogsDto(logId);
            }
            catch (Exception e)
            {
                Applogger.fatal(
                    "Exception in fetching ExceptionLogsServiceImpl().getExceptionLogsDto() from database." + e.Message,
                    e);
                throw new Exception();
            }
            Applogger.debug("Ending ExceptionLogsServiceImpl.getExceptionLogsDto()");
            return exceptionLogsDto;
        }

        /// <summary>
        /// A paged search: currentindex and count pick the page, sortExpression and sortdirection
        /// set its order, and the DAO fills Totalcount through the ref parameter. logId arrives
        /// here as a string, unlike the int key of the single-record lookup.
        /// </summary>
        public DataSet getExceptionLogDto(string logId, DateTime startdate, DateTime enddate, string loguserid,
            int currentindex, string sortExpression, SortDirection sortdirection, int count, ref int Totalcount)
        {
            Applogger.debug("Entering in  ExceptionLogsServiceImpl.getExceptionLogsDto()");
            var exceptionLogsDto = new DataSet();
            try
            {
                exceptionLogsDto = _ExceptionLogsDao.getExceptionLogDto(logId, startdate, enddate, loguserid,
                    currentindex, sortExpression, sortdirection, count, ref Totalcount);
            }
            catch (Exception e)
            {
                Applogger.fatal(
                    "Exception in fetching ExceptionLogsServiceImpl().getExceptionLogsDto() from database." + e.Message,
                    e);
                throw new Exception();
            }
            Applogger.debug("Ending ExceptionLogsServiceImpl.getExceptionLogsDto()");
            return exceptionLogsDto;
        }

        /// <summary>
        /// Follows the same pattern as the log-id lookup, keyed by the userId and sessionId pair. A
        /// null from the DAO is passed on as null.
        /// </summary>
        public ExceptionLogsDto getExceptionLogsDto(string userId, string sessionId)
        {
            Applogger.debug("Entering in  ExceptionLogsServiceImpl.getExceptionLogsDto()");
            var exceptionLogsDto = new ExceptionLogsDto();
            try
            {
                exceptionLogsDto = _ExceptionLogsDao.getExceptionLogsDto(userId, sessionId);
            }
            catch (Exception e)
            {
                Applogger.fatal(
                    "Exception in fetching ExceptionLogsServiceImpl().getExceptionLogsDto() from database." + e.Message,
                    e);
                throw new Exception();
            }
            Applogger.debug("Ending ExceptionLogsServiceImpl.getExceptionLogsDto()");
            return exceptionLogsDto;
        }

        /// <summary>
        /// Keyed by sessionId alone; the DAO decides which single record comes back.
        /// </summary>
        public ExceptionLogsDto getExceptionLogsDto(string sessionId)
        {
            Applogger.debug("Entering in  ExceptionLogsServiceImpl.getExceptionLogsDto()");
            var exceptionLogsDto = new ExceptionLogsDto();
            try
            {
                exceptionLogsDto = _ExceptionLogsDao.getExceptionLogsDto(sessionId);
            }
            catch (Exception e)
            {
                Applogger.fatal(
                    "Exception in fetching ExceptionLogsServiceImpl().getExceptionLogsDto() from database." + e.Message,
                    e);
                throw new Exception();
            }
            Applogger.debug("Ending ExceptionLogsServiceImpl.getExceptionLogsDto()");
            return exceptionLogsDto;
        }
    }
}
