/*
 * Declares data access for mobile alerts: reading all alerts or one user's alerts, updating them,
 * writing history rows, recording per-user status, and reading an alert's messages.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Mobile;

namespace EntDataLayer.Standard.Dao
{
     public interface MAlertDao
    {
         List<MAlertsDto> getMAlertDto();

         void updateMAlertsDto(List<MAlertsDto> mAlertsDtoList);

         void insertMAlertsHistDto(List<MAlertsDto> mAlertsDtoList);

         List<MAlertsDto> getAlertsDtoWithUserID(string USER_ID);

         int updateAlertsMobileUserDto(MAlertStatusDtoList mdAlertStatusDto);

         void insertAlertsMobileUserDto(string UserId);

         List<MAlertMessageDto> getMAlertMessagesDto(int Alert_ID);
    }
}
