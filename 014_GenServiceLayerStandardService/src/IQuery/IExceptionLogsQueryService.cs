/*
 * Declares exception log lookups by numeric log id, by user and session, or by session alone. It
 * also declares a paged DataSet search in which logId is taken as a string.
 */
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IExceptionLogsQueryService
    {
        ExceptionLogsDto getExceptionLogsDto(int logId);

        ExceptionLogsDto getExceptionLogsDto(String userId, String sessionId);

        ExceptionLogsDto getExceptionLogsDto(String sessionId);

        DataSet getExceptionLogDto(string logId, DateTime startdate, DateTime enddate, string loguserid, int currentindex, string sortExpression, SortDirection sortdirection, int count, ref int Totalcount);
    }
}
