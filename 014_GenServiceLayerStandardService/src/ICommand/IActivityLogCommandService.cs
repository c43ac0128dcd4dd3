/*
 * Contract for writing an ActivityLogDto under a char log mode, in three variants: bare, with a
 * SessionContext, or for batch runs with an explicit user id as well.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IActivityLogCommandService
    {
        void addActivityToLog(char logMode, ActivityLogDto activityLogDto);
        void setActivityLogService(char logMode, ActivityLogDto activityLogDto, SessionContext context);
        void setActivityLogServiceForBatchProcess(char logMode, ActivityLogDto activityLogDto, string userId, SessionContext context);
    }
}
