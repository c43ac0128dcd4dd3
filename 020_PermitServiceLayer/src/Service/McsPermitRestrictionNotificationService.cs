/*
 * Declares storage for McsPermitRestrictionNotificationDto records keyed by notification id and
 * job id, with single and list insert overloads and a call that supplies a job id.
 */
#region

using System.Collections.Generic;
using GenUtil.Dto.OO;

#endregion

namespace PermitServiceLayer.Service
{
    public interface McsPermitRestrictionNotificationService
    {
        void insertMcsPermitRestrictionNotificationDto(
            McsPermitRestrictionNotificationDto mcsPermitRestrictionNotificationDto);

        void insertMcsPermitRestrictionNotificationDto(List<McsPermitRestrictionNotificationDto> mcsPermitRestrictionNotificationDtos);
            
        McsPermitRestrictionNotificationDto getMcsPermitRestrictionNotificationDto(int notificationId, int jobid);

        void updateMcsPermitRestrictionNotificationDto(
            McsPermitRestrictionNotificationDto mcsPermitRestrictionNotificationDto);

        void deleteMcsPermitRestrictionNotificationDto(int notificationId, int jobid);

        /// <summary>
        /// Reads, updates and deletes all need a job id alongside the notification id, and this
        /// argument-free method is the interface's only source of one.
        /// </summary>
        int getRestrictionNotificationJobId();
    }
}
