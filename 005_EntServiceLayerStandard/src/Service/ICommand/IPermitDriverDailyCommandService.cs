/*
 * Daily counterpart of the driver baseline steps. Both methods add a fromDate and toDate range.
 * Initialization also adds isOffline, and generateXML adds a currentTransaction string as its last
 * argument.
 */
using System;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;


namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IPermitDriverDailyCommandService
    {
        bool InitializeDataforPermitDaily(DateTime fromDate, DateTime toDate, StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto, Boolean isOffline);
        bool generateXML(DateTime fromDate, DateTime toDate, String transType, StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto, string currentTransaction);
    }
}
