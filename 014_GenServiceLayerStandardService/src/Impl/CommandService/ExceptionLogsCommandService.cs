/*
 * Inserts, updates and deletes exception log rows through ExceptionLogsDao. An insert takes the
 * highest stored log id plus one under a static lock. It then stamps the current time and the
 * session's user and workstation before writing the row, while an update restamps only the time.
 * Each method logs entry and exit, and any failure is logged as fatal and rethrown as a plain
 * Exception that keeps the original as its inner exception.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Writes exception log rows. A new row gets the next log id after the highest stored one and
    /// is stamped with the time, user and workstation of the session.
    /// </summary>
    public class ExceptionLogsCommandService : IExceptionLogsCommandService
    {
        private readonly ExceptionLogsDao _ExceptionLogsDao;

        private static AppLogger Applogger = new AppLogger(typeof(ExceptionLogsCommandService));

        /// <summary>
        /// Because the lock object is static, every instance in the process shares it, so the read
        /// of the maximum id and the insert that uses it are serialized together.
        /// </summary>
        private static readonly object logIdLock = new object();

        public ExceptionLogsCommandService(ExceptionLogsDao exceptionLogsDao)
        {
            _ExceptionLogsDao = exceptionLogsDao;
        }

        public void insertExceptionLogsDto(ExceptionLogsDto ExceptionLogsDto, SessionContext context)
        {
            Applogger.debug("Entering in  ExceptionLogsServiceImpl.insertExceptionLogsDto()");
            try
            {
                // Reading the maximum and inserting happen under one lock so that two inserts in
                // this process cannot compute the same id; for example, a stored maximum of 41
                // gives the new row the id 42.
                lock (logIdLock)
                {
                    ExceptionLogsDto.LogId = _ExceptionLogsDao.getMaxLogId() + 1;
                    ExceptionLogsDto.LastUpdTs = DateTime.Now;
                    // A null context leaves the user and workstation null instead of throwing.
                    ExceptionLogsDto.LastUpdUserid = context?.UserId;
                    ExceptionLogsDto.WorkStationId = context?.WorkstationId;
                    _ExceptionLogsDao.insertExceptionLogsDto(ExceptionLogsDto);
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in ExceptionLogsServiceImpl.insertExceptionLogsDto() from database." + e.Message, e);
                // Callers always see a plain Exception whose message carries the DAO message, with
                // the original failure kept as the inner exception.
                throw new Exception("Exception in ExceptionLogsServiceImpl.insertExceptionLogsDto():" + e.Message, e);
            }
            Applogger.debug("Ending ExceptionLogsServiceImpl.insertExceptionLogsDto()");
        }

        public void updateExceptionLogsDto(ExceptionLogsDto ExceptionLogsDto)
        {
            Applogger.debug("Entering in  ExceptionLogsServiceImpl.updateExceptionLogsDto()");
            try
            {
                // Only the timestamp is refreshed here; the user and workstation keep whatever the
                // caller set on the DTO.
                ExceptionLogsDto.LastUpdTs = DateTime.Now;
                _ExceptionLogsDao.updateExceptionLogsDto(ExceptionLogsDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in ExceptionLogsServiceImpl.updateExceptionLogsDto() from database." + e.Message, e);
                throw new Exception("Exception in ExceptionLogsServiceImpl.updateExceptionLogsDto():" + e.Message, e);
            }
            Applogger.debug("Ending ExceptionLogsServiceImpl.updateExceptionLogsDto()");
        }

        public void deleteExceptionLogsDto(int logId)
        {
            Applogger.debug("Entering in  ExceptionLogsServiceImpl.deleteExceptionLogsDto()");
            try
            {
                _ExceptionLogsDao.deleteExceptionLogsDto(logId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in ExceptionLogsServiceImpl.deleteExceptionLogsDto() from database." + e.Message, e);
                throw new Exception("Exception in ExceptionLogsServiceImpl.deleteExceptionLogsDto():" + e.Message, e);
            }
            Applogger.debug("Ending ExceptionLogsServiceImpl.deleteExceptionLogsDto()");
        }
    }
}
