using GenUtil.Dto;
using GenUtil.Util;

namespace GenServiceLayer.service
{
    /// <summary>
    /// There are two entry points. One takes a SessionContext, and the batch variant takes only a
    /// user id for callers that have no session context.
    /// </summary>
    public interface ActivityLogService
    {
        /// <summary>
        /// This method shall provide a call to the database that will
        /// store the activity log dto.
        /// </summary>
        /// <param name="logMode">Logging Mode</param>
        /// <param name="activityLogDto">the activity dto</param>
        /// <param name="context">the user context information</param>
        void setActivityLogService(char logMode, ActivityLogDto activityLogDto, SessionContext context);

        /// <summary>
        /// As setActivityLogService is removed for batch processing so this method is added and called for to log Login activity
        /// </summary>
        /// <param name="logMode"></param>
        /// <param name="activityLogDto"></param>
        /// <param name="userId"></param>
        void setActivityLogServiceForBatchProcess(char logMode, ActivityLogDto activityLogDto, string userId);
    }
}
