/*
 * Declares the contract for queue notifications addressed by queue id and notification id:
 * lookups, insert, update, delete and a maximum notification id.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao {
public interface ODQueueNotificationDao
{

    int GetMaxNotificationId();
    void insertQueueNotification(ODQueueNotificationDto queueNotifDto);
    ODQueueNotificationDto getQueueNotificationDto(int queueId);
    ODQueueNotificationDto getQueueNotificationDtoByQueueIdNotificationId(int queueId, int notificationId);
    ODQueueNotificationDto deleteQueueNotificationDto(int queueId, int notificationId);
    void updateQueueNotificationDto(ODQueueNotificationDto workQueueNotificationDto);

}
}
