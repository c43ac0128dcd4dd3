/*
 * Writes activity-log records through ActivityLogDao. addActivityToLog hands the DTO straight to
 * the DAO. The other two methods first reserve a unique user timestamp and fill in dates and audit
 * fields, then insert. The timestamp comes from the shared UserActivityTimeStamp.DateTimeStamp,
 * guarded by one static lock, so every instance draws from the same sequence. Each method logs a
 * failure at fatal level and rethrows it as a plain Exception, with the original as the inner
 * exception.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Http;
using System;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class ActivityLogCommandService : IActivityLogCommandService
    {
        private static readonly AppLogger Applogger = new AppLogger(typeof(ActivityLogCommandService));
        /// <summary>
        /// Static, so every instance of this service locks on the same object around the shared
        /// timestamp. Being internal, other code in the same assembly can also reach it.
        /// </summary>
        internal static readonly object TimeStampLock = new object();
        private readonly ActivityLogDao _ActivityLogDao;
        private readonly IUtilSettings utilSettings;
        private readonly IHttpContextAccessor httpContextAccessor;
        /// <summary>
        /// Read from the accessor once, in the constructor, so it holds whatever request was
        /// current when the service was built. It is only ever tested for null, in the batch
        /// method.
        /// </summary>
        private readonly HttpContext HttpContext;
        public ActivityLogCommandService(ActivityLogDao activityLogDao, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor)
        {
            _ActivityLogDao = activityLogDao;
            this.utilSettings = utilSettings;
            this.httpContextAccessor = httpContextAccessor;
            this.HttpContext = httpContextAccessor.HttpContext;
        }
        /// <summary>
        /// Adds nothing to the DTO: whatever the caller filled in, including the user timestamp,
        /// goes to the DAO as is.
        /// </summary>
        public void addActivityToLog(char logMode, ActivityLogDto activityLogDto)
        {
            Applogger.debug("Entering ActivityLogServiceImpl.addActivityToLog()");
            try
            {
                _ActivityLogDao.addActivityToLog(logMode, activityLogDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in ActivityLogServiceImpl.addActivityToLog():" + ex);
                // The wrapping keeps the DAO's exception as InnerException, so the caller can
                // still inspect the original failure.
                throw new Exception("Exception in ActivityLogServiceImpl.addActivityToLog():" + ex.Message, ex);
            }
            Applogger.debug("Exiting ActivityLogServiceImpl.addActivityToLog()");

        }

        /// <summary>
        /// Expects a non-null session context, since it reads the user, office and workstation from
        /// it; a null context ends up as the wrapped exception.
        /// </summary>
        public void setActivityLogService(char logMode, ActivityLogDto activityLogDto, SessionContext context)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : setActivityLogService()");
            try
            {
                DateTime dt = System.DateTime.Now;

                // The shared stamp is read and written under a lock, so two threads cannot pick
                // the same value.
                lock (TimeStampLock)
                {
                    // Moves dt forward in 4 ms steps until it is more than 4 ms past the last
                    // stamp handed out. For example, with the last stamp at .000 and now at .002:
                    // .002 is not after .004, so dt becomes .006, which passes, and .006 is
                    // stored. A clock already well past the stamp is kept unchanged.
                    while (dt <= UserActivityTimeStamp.DateTimeStamp.AddMilliseconds(4))
                    {
                        dt = dt.AddMilliseconds(4);
                    }
                    // Storing dt while still inside the lock makes it the floor for the next
                    // caller, so the reserved stamps keep rising.
                    UserActivityTimeStamp.DateTimeStamp = dt;
                }

                activityLogDto.setUserId(context.UserId);
                // FromDate, ToDate and LastUpdTs each read the clock separately, so they can
                // differ slightly from one another and from the reserved user timestamp.
                activityLogDto.setFromDate(System.DateTime.Now);
                activityLogDto.setToDate(System.DateTime.Now);
                activityLogDto.setUserTimeStamp(dt);
                activityLogDto.setLastUpdTs(System.DateTime.Now);
                activityLogDto.setLastUpdUserId(context.UserId);
                // An internal session user is recorded as "N" and any other user as "Y".
                activityLogDto.setWebUser(context.IsInternal ? "N" : "Y");
                activityLogDto.setOfficeId(context.OfficeId);
                activityLogDto.setWorkStationId(context.WorkstationId);

                _ActivityLogDao.addActivityToLog(logMode, activityLogDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Entering ActivityLogServiceImpl : setActivityLogService()" + ex.Message, ex);
                throw new Exception("Error in ActivityLogServiceImpl:setActivityLogService() " + ex.Message, ex);
            }
            Applogger.debug("Entering ActivityLogServiceImpl : setActivityLogService()");
        }

        /// <summary>
        /// Meant for callers that may have no request or session. The explicit userId supplies the
        /// last-update user, and the DTO's user, office and workstation ids are left as the caller
        /// set them.
        /// </summary>
        public void setActivityLogServiceForBatchProcess(char logMode, ActivityLogDto activityLogDto, string userId, SessionContext context)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : setActivityLogServiceForBatchProcess()");
            try
            {
               
                DateTime dt = System.DateTime.Now;

                // The whole && chain is the condition of the ternary. If there is no HTTP context
                // from construction, no session, or no user id, the user counts as internal. For
                // example, a null context gives true and so WebUser "N".
                var isInternal = HttpContext != null && context != null && context.getUserId() != null ? context.IsInternal : true;

                lock (TimeStampLock)
                {
                    // Uses the same 4 ms stepping and the same shared lock as
                    // setActivityLogService, so stamps from both methods never collide.
                    while (dt <= UserActivityTimeStamp.DateTimeStamp.AddMilliseconds(4))
                    {
                        dt = dt.AddMilliseconds(4);
                    }

                    UserActivityTimeStamp.DateTimeStamp = dt;
                }
                activityLogDto.setFromDate(System.DateTime.Now);
                activityLogDto.setToDate(System.DateTime.Now);
                activityLogDto.setUserTimeStamp(dt);
                activityLogDto.setLastUpdTs(System.DateTime.Now);
                // Comes from the userId parameter rather than the session, so a valid context is
                // not required.
                activityLogDto.setLastUpdUserId(userId);
                activityLogDto.setWebUser(isInternal ? "N" : "Y");

                _ActivityLogDao.addActivityToLog(logMode, activityLogDto);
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
