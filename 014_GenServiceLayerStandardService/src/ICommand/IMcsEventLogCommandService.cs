/*
 * Declares insert and update for event log records; both take a SessionContext together with the
 * McsEventLogDto.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsEventLogCommandService
    {
        void insertMcsEventLogDto(McsEventLogDto mcsEventLogDto, SessionContext context);
        void updateMcsEventLogDto(McsEventLogDto mcsEventLogDto, SessionContext context);
    }
}
