using GenUtil.Util;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// ExceptionLogsDaoSql interface.
    /// </summary>	
    public interface ExceptionLogsDao
    {
        // inserts ExceptionLogsDto
        void insertExceptionLogsDto(ExceptionLogsDto mcsExceptionLogsDto);

        // gets MAX(logId)
        int getMaxLogId();

        // gets ExceptionLogsDto
        ExceptionLogsDto getExceptionLogsDto(string userId, string sessionId);

        // gets ExceptionLogsDto
        ExceptionLogsDto getExceptionLogsDto(string sessionId);

    }
}
