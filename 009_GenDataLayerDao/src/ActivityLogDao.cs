using System;
using System.Collections.Generic;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// ActivityLogDaoSql interface.
    /// </summary>	
    public interface ActivityLogDao
    {
        /// <summary>
        /// Adds an activity to either activity or permit activity log.
        /// </summary>
        /// <param name="logMode">
        /// Indicates log mode. 
        /// 'A' for applying changes.
        /// 'D' for data state transition.
        /// </param>
        /// <param name="activityLogDto">Value Object holding data to insert</param>
        void addActivityToLog(char logMode, ActivityLogDto activityLogDto);

        /// <summary>
        /// This method fetches the dto list based on the search criteria.
        /// </summary>
        /// <param name="accountNumber">AccountNbr</param>
        /// <param name="appNbr">Application number</param>
        /// <param name="activityCode">Activity Code</param>
        /// <param name="invId">Invitation number</param>
        /// <param name="payRefId">PayrefId</param>
        /// <returns>list of ActivityLogDtos</returns>
        List<ActivityLogDto> getMcsUserActivity(int accountNumber, string appNbr, string activityCode, int invId, int payRefId);


        /// <summary>
        /// This method updates the mcsUserActivity for the given activityLogDto.
        /// </summary>
        /// <param name="activityLogDto"></param>
        void updateMcsUserActivity(ActivityLogDto activityLogDto);
    }
}
