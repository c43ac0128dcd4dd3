/*
 * Records user activity. setActivityLogService completes a caller-supplied McsUserActivityDto with
 * a spaced-out timestamp, session details and a new id from ActivityLogDao, then inserts it
 * through McsUserActivityDao. insertUserActivity fills a local MvUserActivityLogDto from its
 * arguments and translates the web indicator. The timestamp and its lock are static, so the
 * spacing holds across all instances that share them.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;


namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class UserActivityLogCommandService : IUserActivityLogCommandService
    {
        private readonly McsUserActivityDao _mcsUserActivityDao;
        private readonly ActivityLogDao _ActivityLogDao ;
        private AppLogger logger = new AppLogger(typeof(UserActivityLogCommandService));

        public UserActivityLogCommandService(McsUserActivityDao mcsUserActivityDao, ActivityLogDao activityLogDao)
        {
            _mcsUserActivityDao = mcsUserActivityDao;
            _ActivityLogDao = activityLogDao;
        }

        public void insertUserActivity(string userid, int sessnId, int srvcTransId, string srvcTransName, string programArea, string webInd, string workstationId, string orFields, string orUserId)
        {
            logger.debug("Entering UserActivityLogCommandService.insertUserActivity()");

            MvUserActivityLogDto userActivityLogDto = new MvUserActivityLogDto();
            try
            {
                userActivityLogDto.UserId = userid;
                userActivityLogDto.SessnId = sessnId;
                userActivityLogDto.SrvcTransId = srvcTransId;
                userActivityLogDto.SrvcTransName = srvcTransName;
                userActivityLogDto.ProgramArea = programArea;
                // "I" becomes "N" and "W" becomes "Y", ignoring case. Any other value is kept as
                // given.
                if (StringUtil.equalsIgnoreCase(webInd, "I"))
                    webInd = "N";
                else if (StringUtil.equalsIgnoreCase(webInd, "W"))
                    webInd = "Y";
                userActivityLogDto.WebInd = webInd;
                userActivityLogDto.WorkstationId = workstationId;
                userActivityLogDto.OrFields = orFields;
                userActivityLogDto.OrUserid = orUserId;
                userActivityLogDto.CreateTs = DateTime.Now;

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in UserActivityLogCommandService.insertUserActivity():" + userid + "," + sessnId.ToString() + "," + srvcTransId.ToString() + "," + srvcTransName + "," + programArea + "," + webInd + "," + workstationId, exp);
                throw new Exception("Exception in UserActivityLogCommandService.insertUserActivity():" + exp.Message, exp);
            }
            logger.debug("Exiting UserActivityLogCommandService.insertUserActivity()");
        }

        /// <summary>
        /// Holds the last timestamp handed out. It is read and written only under
        /// lastUserTimeStampLock.
        /// </summary>
        private static DateTime lastUserTimeStamp = System.DateTime.Now;
        private static readonly object lastUserTimeStampLock = new object();

        public void setActivityLogService(char logMode, McsUserActivityDto activityDto, SessionContext sessionContext)
        {
            logger.debug("Entering ActivityLogServiceImpl : setActivityLogService()");

            try
            {
                DateTime currentTimeStamp;
                // The lock makes reading, adjusting and storing lastUserTimeStamp one step.
                // Concurrent callers therefore cannot receive timestamps within 4 ms of each
                // other.
                lock (lastUserTimeStampLock)
                {
                    currentTimeStamp = DateTime.Now;
                    // The time steps forward in 4 ms increments until it is more than 4 ms past
                    // the last one. Example: with last at 12:00:00.000 and now at 12:00:00.003,
                    // .003 is not past .004, so it becomes .007 and is stored.
                    while (currentTimeStamp <= lastUserTimeStamp.AddMilliseconds(4))
                    {
                        currentTimeStamp = currentTimeStamp.AddMilliseconds(4);
                    }
                    lastUserTimeStamp = currentTimeStamp;
                }

                activityDto.UserTs = currentTimeStamp;
                activityDto.LastUpdTs = DateTime.Now;
                activityDto.LastUpdUserid = sessionContext.getUserId();
                activityDto.OfficeId = sessionContext.getOfficeId();
                activityDto.WorkstationId = sessionContext.getWorkstationId();
                // Internal sessions are stored as "N" and external ones as "Y". This matches the
                // mapping insertUserActivity applies to its web indicator.
                activityDto.WebUser = sessionContext.IsInternal ? "N" : "Y";
                activityDto.IpAddr = sessionContext.IPAddress;
                // The id is fetched from ActivityLogDao just before insertion. A failure here or
                // in the insert is logged and rethrown wrapped.
                activityDto.UserActivityUid = _ActivityLogDao.getUserActivityUid();
                _mcsUserActivityDao.insertMcsUserActivityDto(activityDto);
            }
            catch (Exception exp)
            {
                logger.fatal("Entering ActivityLogServiceImpl : setActivityLogService()" + exp.Message, exp);
                throw new Exception("Error in ActivityLogServiceImpl:setActivityLogService() " + exp.Message, exp);
            }
            logger.debug("Entering ActivityLogServiceImpl : setActivityLogService()");
        }
    }
}
