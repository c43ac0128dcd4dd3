/*
 * Records and reads exception log entries. An insert assigns the next log ID from the stored
 * maximum, stamps the time, user and workstation from the session context, and writes the row, all
 * under one lock. The two reads look up an entry by session ID, one of them also by user ID. Every
 * failure is logged at fatal with its message and replaced by a BusinessException that carries no
 * inner exception, so the cause appears only in the log.
 */
using GenDataLayer.Dao;
using GenDataLayer.Dao.Sql;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Util;
using System;

namespace GenServiceLayer.service.Impl
{
    public class ExceptionLogsServiceImpl : ExceptionLogsService
    {

        private ExceptionLogsDao exceptionLogsDao;

        private static AppLogger logger = new AppLogger(typeof(ExceptionLogsServiceImpl));

        /// <summary>
        /// Static, so all instances share it. It keeps the read of the maximum ID and the insert of
        /// the next row as one step for every thread in this process.
        /// </summary>
        private static readonly object logIdLock = new object();

        public ExceptionLogsServiceImpl()
        {
            exceptionLogsDao = GenDaoFactory.getExceptionLogsDao();
        }

        public void insertExceptionLogsDto(ExceptionLogsDto ExceptionLogsDto)
        {
            logger.debug("Entering in  ExceptionLogsServiceImpl.insertExceptionLogsDto()");

            int maxID = 0;

            try
            {
                // Read before the lock. A null session context raises a NullReferenceException
                // when the user ID is stamped, and that exception ends in the catch below.
                SessionContext context = UtilSettings.SessionContext;

                lock (logIdLock)
                {
                maxID = exceptionLogsDao.getMaxLogId();

                // The new ID is one above what getMaxLogId returns: 41 gives 42.
                ExceptionLogsDto.LogId = maxID + 1;
                // Any LastUpdTs, LastUpdUserid and WorkStationId the caller set are overwritten
                // here.
                ExceptionLogsDto.LastUpdTs = System.DateTime.Now;
                ExceptionLogsDto.LastUpdUserid = context.UserId;
                ExceptionLogsDto.WorkStationId = context.WorkstationId;

                exceptionLogsDao.insertExceptionLogsDto(ExceptionLogsDto);
                }

            }

            catch (Exception exception)
            {

                logger.fatal("Exception in fetching ExceptionLogsServiceImpl().insertExceptionLogsDto() from database." + exception.Message, exception);
                throw new BusinessException();


            }

            logger.debug("Ending ExceptionLogsServiceImpl.insertExceptionLogsDto()");
        }

        /// <summary>
        /// Looks up by both user ID and session ID; the overload below uses the session ID alone.
        /// </summary>
        public ExceptionLogsDto getExceptionLogsDto(string userId, string sessionId)
        {
            logger.debug("Entering in  ExceptionLogsServiceImpl.getExceptionLogsDto()");

            ExceptionLogsDto ExceptionLogsDto = new ExceptionLogsDto();

            try
            {

                ExceptionLogsDto = exceptionLogsDao.getExceptionLogsDto(userId, sessionId);

            }

            catch (Exception exception)
            {

                logger.fatal("Exception in fetching ExceptionLogsServiceImpl().getExceptionLogsDto() from database." + exception.Message, exception);
                throw new BusinessException();


            }

            logger.debug("Ending ExceptionLogsServiceImpl.getExceptionLogsDto()");

            return ExceptionLogsDto;
        }

        public ExceptionLogsDto getExceptionLogsDto(string sessionId)
        {
            logger.debug("Entering in  ExceptionLogsServiceImpl.getExceptionLogsDto()");

            ExceptionLogsDto ExceptionLogsDto = new ExceptionLogsDto();

            try
            {

                ExceptionLogsDto = exceptionLogsDao.getExceptionLogsDto(sessionId);

            }

            catch (Exception exception)
            {

                logger.fatal("Exception in fetching ExceptionLogsServiceImpl().getExceptionLogsDto() from database." + exception.Message, exception);
                throw new BusinessException();


            }

            logger.debug("Ending ExceptionLogsServiceImpl.getExceptionLogsDto()");

            return ExceptionLogsDto;
        }
    }
}
