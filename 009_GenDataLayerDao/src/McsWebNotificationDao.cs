using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// McsWebNotificationDaoSql interface.
    /// </summary>	
    public interface McsWebNotificationDao
    {
        /// <summary>
        /// Inserts McsWebNotificationDto into the table
        /// </summary>
        /// <param name="mcsWebNotificationDto">McsWebNotificationDto</param>
        void insertMcsWebNotificationDto(McsWebNotificationDto mcsWebNotificationDto);

        /// <summary>
        /// Gets a McsWebNotificationDto from the table for the given officeId
        /// </summary>
        /// <param name="officeId">Office Id</param>
        /// <returns>McsWebNotificationDto</returns>
        McsWebNotificationDto getMcsWebNotificationDto(string officeId);
       
        /// <summary>
        /// Update McsWebNotificationDto
        /// </summary>
        /// <param name="mcsWebNotificationDto">MCsWebNotificationDto</param>
        void updateMcsWebNotificationDto(McsWebNotificationDto mcsWebNotificationDto);
    }
}
