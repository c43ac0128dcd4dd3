/*
 * Declares insert, update and delete for exception log records; only the insert takes a
 * SessionContext, and the delete goes by log id.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IExceptionLogsCommandService
    {
    
        void insertExceptionLogsDto(ExceptionLogsDto ExceptionLogsDto, SessionContext context);
        void updateExceptionLogsDto(ExceptionLogsDto ExceptionLogsDto);
        void deleteExceptionLogsDto(int logId);
    }
}
