/*
 * Declares restriction notifications keyed by notificationId and jobid, with a job id query and an
 * insert overloaded for one DTO or a List.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitRestrictionNotificationDao
    {
        void insertMcsPermitRestrictionNotificationDto(McsPermitRestrictionNotificationDto mcsPermitRestrictionNotificationDto);
        /// <summary>
        /// Overload resolution picks this form when a List is passed, so single and batch inserts
        /// share one name.
        /// </summary>
        void insertMcsPermitRestrictionNotificationDto(List<McsPermitRestrictionNotificationDto> mcsPermitRestrictionNotificationDtos);
        McsPermitRestrictionNotificationDto getMcsPermitRestrictionNotificationDto(int notificationId, int jobid);
        void updateMcsPermitRestrictionNotificationDto(McsPermitRestrictionNotificationDto mcsPermitRestrictionNotificationDto);
        void deleteMcsPermitRestrictionNotificationDto(int notificationId, int jobid);
        int getRestrictionNotificationJobId();
    }
}
