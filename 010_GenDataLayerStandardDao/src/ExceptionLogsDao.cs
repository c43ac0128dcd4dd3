using System;
using Utility.Standard.Dto.Enterprise;
using System.Data.SqlClient;
using Utility.Standard.Vo.Enterprise;
using System.Data;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_EXCEPTION_LOGS' that has to be implemented.
    /// </summary>
    public interface ExceptionLogsDao
    {
        void insertExceptionLogsDto(ExceptionLogsDto mcsExceptionLogsDto);

        /// <summary>
        /// Overloaded getter: by log id, by user and session, or by session alone.
        /// </summary>
        ExceptionLogsDto getExceptionLogsDto(int logId);

        void updateExceptionLogsDto(ExceptionLogsDto mcsExceptionLogsDto);

        void deleteExceptionLogsDto(int logId);

        /// <summary>
        /// Highest existing log id; a new id derived from it by the caller only stays unique while
        /// no other writer inserts in between.
        /// </summary>
        int getMaxLogId();

        ExceptionLogsDto getExceptionLogsDto(string userId, string sessionId);
        ExceptionLogsDto getExceptionLogsDto(string sessionId);
        
        /// <summary>
        /// Get the exceptionLog details based on log id, dates and user id.
        /// </summary>
        /// <returns>ExceptionLogs DataSet</returns>
        DataSet getExceptionLogDto(string logId, DateTime startdate, DateTime enddate, string loguserid, int currentindex, string sortExpression, SortDirection sortdirection, int count, ref int Totalcount);
    }
}
