/*
 * Declares one batch step keyed by a deposit date and batch process id, taking the caller's
 * BatchResponse and session context.
 */
using System;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IPeopleSoftCommandService
    {
        void runPeopleSoftBatchProcess(BatchResponse BatchResponse, SessionContext context, DateTime depositDt, int batchProcessId);
    }
}
