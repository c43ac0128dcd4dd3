/*
 * Declares read-only lookups that return alert DTOs, either unfiltered or for one user ID, and the
 * message DTOs for one integer alert ID.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Mobile;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMAlertQueryService
    {
        List<MAlertsDto> getMAlertsDto();
        List<MAlertsDto> getAlertsDtoWithUserID(String USER_ID);
        List<MAlertMessageDto> getMAlertMessagesDto(int Alert_ID);
    }   
}
