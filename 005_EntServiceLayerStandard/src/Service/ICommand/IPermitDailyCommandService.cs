/*
 * Declares the daily permit feed step. It is like the baseline step but adds fromDate, toDate and
 * isOffline, and it places fleetType before the session context, not after it.
 */
using System;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IPermitDailyCommandService
    {
        int executePermitDaily(DateTime fromDate, DateTime toDate, string CviewOperationCode, StringBuilder logString, StringBuilder logFileString,
            OnlineBatchProcessDto onlineBatchProcessDto, string fleetType, SessionContext context, Boolean isOffline);
    }
}
