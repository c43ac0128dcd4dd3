using GenUtil.Dto;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services related to exception logs.
    /// @version 7.3 
    /// @since MC20.1 
    /// </summary>
    public interface ExceptionLogsService
    {


        /// <summary>
        /// This stores one exception log record.
        /// </summary>
        void insertExceptionLogsDto(ExceptionLogsDto ExceptionLogsDto);

        /// <summary>
        /// Lookup is by user and session. The overload below uses the session id alone.
        /// </summary>
        ExceptionLogsDto getExceptionLogsDto(string userId, string sessionId);
        ExceptionLogsDto getExceptionLogsDto(string sessionId);
    }
}
