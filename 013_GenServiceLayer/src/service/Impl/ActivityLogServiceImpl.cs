/*
 * Stamps activity-log records and hands them to the DAO for writing. Both public methods draw a
 * user timestamp from one static sequence guarded by one lock, so stamps from all instances and
 * threads in the process rise by more than 4 ms each time. They then fill the date, last-update
 * and web-user fields and pass the record to addActivityToLog with the caller's log mode. The
 * online path takes user, office and workstation from a SessionContext. The batch path takes only
 * a user id and marks the record as not from a web user. Failures are logged and rethrown wrapped.
 */
using System;
using System.Web;
using GenDataLayer.Dao;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Util;
using GenServiceLayer.Util;

namespace GenServiceLayer.service.Impl
{
    /// <summary>
    /// Activity log business operations implemented in this class
    /// </summary>
    public class ActivityLogServiceImpl : ActivityLogService
    {
        private static AppLogger Applogger = new AppLogger(typeof(ActivityLogServiceImpl));
        private ActivityLogDao activityLogDao;
        /// <summary>
        /// Last stamp handed out, starting at the time the class loads. A call made within 4 ms of
        /// loading is therefore pushed forward too.
        /// </summary>
        private static DateTime lastUserTimeStamp = DateTime.Now;
        /// <summary>
        /// Guards lastUserTimeStamp so that reading it, stepping past it and storing the new value
        /// happen as one step across threads.
        /// </summary>
        private static readonly object lastUserTimeStampLock = new object();

        public ActivityLogServiceImpl()
        {
            // The DAO is fetched once per instance and reused by both methods.
            activityLogDao = GenDaoFactory.getActivityLogDao();
        }
       
        public void setActivityLogService(char logMode, ActivityLogDto activityLogDto, SessionContext context)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : setActivityLogService()");
            try
            {
                DateTime userTimeStamp = DateTime.Now;
                // Steps forward in 4 ms moves until the stamp is more than 4 ms after the last
                // one. Example: last 10:00:00.000, now 10:00:00.002, giving .006 after one step.
                // The static field is read and written under a lock.
                lock (lastUserTimeStampLock)
                {
                    while (userTimeStamp <= lastUserTimeStamp.AddMilliseconds(4)) { userTimeStamp = userTimeStamp.AddMilliseconds(4); }
                    lastUserTimeStamp = userTimeStamp;
                }

                // From, to and last-update dates each read the clock separately. They can differ
                // slightly from each other and from userTimeStamp, which may run ahead of the
                // clock after stepping.
                activityLogDto.setFromDate(DateTime.Now);
                activityLogDto.setToDate(DateTime.Now);
                activityLogDto.setUserTimeStamp(userTimeStamp);
                activityLogDto.setLastUpdTs(DateTime.Now);
                activityLogDto.setLastUpdUserId(context.UserId);
                // The flag comes from the user id already on the DTO, not from context.UserId: an
                // internal id gives "N" and any other gives "Y".
                activityLogDto.setWebUser(Authenticator.IsInternal(activityLogDto.getUserId()) ? "N" : "Y");
                activityLogDto.setOfficeId(context.OfficeId);
                activityLogDto.setWorkStationId(context.WorkstationId);
                activityLogDao.addActivityToLog(logMode, activityLogDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Entering ActivityLogServiceImpl : setActivityLogService()" + ex.Message, ex);
                // The original exception is kept as the inner exception, but callers see only the
                // general Exception type.
                throw new Exception("Error in ActivityLogServiceImpl:setActivityLogService() " + ex.Message, ex);
            }

            Applogger.debug("Entering ActivityLogServiceImpl : setActivityLogService()");
        }

        public void setActivityLogServiceForBatchProcess(char logMode, ActivityLogDto activityLogDto, String userId)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : setActivityLogServiceForBatchProcess()");
            try
            {
                DateTime userTimeStamp = DateTime.Now;
                // Uses the same static field and lock as the online path, so batch and online
                // stamps never repeat each other.
                lock (lastUserTimeStampLock)
                {
                    while (userTimeStamp <= lastUserTimeStamp.AddMilliseconds(4)) { userTimeStamp = userTimeStamp.AddMilliseconds(4); }
                    lastUserTimeStamp = userTimeStamp;
                }

                activityLogDto.setFromDate(DateTime.Now);
                activityLogDto.setToDate(DateTime.Now);
                activityLogDto.setUserTimeStamp(userTimeStamp);
                activityLogDto.setLastUpdTs(DateTime.Now);
                activityLogDto.setLastUpdUserId(userId);
                // Batch records are always flagged "N". Office and workstation ids are not set
                // here, so they keep whatever the DTO already holds.
                activityLogDto.setWebUser("N");
                activityLogDao.addActivityToLog(logMode, activityLogDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Entering ActivityLogServiceImpl : setActivityLogServiceForBatchProcess()" + ex.Message, ex);
                throw new Exception("Error in ActivityLogServiceImpl:setActivityLogServiceForBatchProcess() " + ex.Message, ex);
            }

            Applogger.debug("Entering ActivityLogServiceImpl : setActivityLogServiceForBatchProcess()");
        }
    }
}
