/*
 * Declares two ways to log user activity: an insert from nine separate fields, and a call taking a
 * char log mode with an activity DTO.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IUserActivityLogCommandService
    {
        void insertUserActivity(String userid, int sessnId, int srvcTransId, String srvcTransName, String programArea, String webInd, String workstationId, String orFields, String orUserId);

        void setActivityLogService(char logMode, McsUserActivityDto activityLogDto, SessionContext sessionContext);
    }
}
