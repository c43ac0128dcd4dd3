/*
 * Contract for inserting and updating AlertDto records, with a separate insert for announcements,
 * and for setting alert status from a list of AlertResponseDto under a SessionContext.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IAlertCommandService
    {
        void insertAlertDto(AlertDto alertDto);
        void insertAlertDtoForAnnouncement(AlertDto alertDto);
        void updateAlertDto(AlertDto alertDto);
        void updateAlertStatus(List<AlertResponseDto> alertResponseDtoList, SessionContext context);
    }
}
