/*
 * Declares a batch mailing run for a run date and operation mode that reports into a
 * BatchResponse, plus a call that logs a list of entries.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IBatchMailingCommandService
    {

        void processBatchMailing(SessionContext context, DateTime rundate, string operationMode, BatchResponse batchResponse);
         /// <summary>
         /// Each log entry is a tuple of an int, four shorts, a DateTime, a string and a nested
         /// one-string tuple, because Tuple holds at most seven items before the rest slot.
         /// </summary>
         void LogToTable(SessionContext context, List<Tuple<Int32, Int16, Int16, Int16, Int16, DateTime, string, Tuple<string>>> logToTable);
    }

}
