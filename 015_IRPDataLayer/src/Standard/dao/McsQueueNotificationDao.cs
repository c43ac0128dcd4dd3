/*
 * Declares insert, fetch, update and delete for McsQueueNotificationDto records addressed by an
 * int notificationId, plus a parameterless getMaxUid returning an int.
 */
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using System.Data.SqlClient;
using Utility.Standard.Vo.Enterprise;
namespace IRPDataLayer.Standard.Dao
{
    public interface McsQueueNotificationDao
    {
        void insertMcsQueueNotificationDto(McsQueueNotificationDto mcsQueueNotificationDto);
        McsQueueNotificationDto getMcsQueueNotificationDto(int notificationId);
        void updateMcsQueueNotificationDto(McsQueueNotificationDto mcsQueueNotificationDto);
        void deleteMcsQueueNotificationDto(int notificationId);
        int getMaxUid();

    }
}
