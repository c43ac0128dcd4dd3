using GenUtil.Dto;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services related to MCS_WEB_NOTIFICATION database
    /// table.
    /// @version 4.1
    /// @since MC20.1 
    /// </summary>
    public interface McsWebNotificationService
    {

        /// <summary>
        /// This inserts a web notification record.
        /// </summary>
        void insertMcsWebnotification(McsWebNotificationDto mcsWebNotificationDto);


        void updateMcsWebNotificationDto(McsWebNotificationDto mcsWebNotificationDto);


        /// <summary>
        /// Notifications are looked up by office id.
        /// </summary>
        McsWebNotificationDto getMcsWebNotificationDto(string officeid);
    }
}
