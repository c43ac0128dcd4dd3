/*
 * Declares one batch step that runs the pay receipt financial interface for a deposit date and
 * batch process id, taking the caller's BatchResponse.
 */
using System;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IPayReceiptFinancialInterfaceCommandService
    {
        void runPayReceiptFinancialInterfaceBatchProcess(BatchResponse batchResponse, SessionContext context, string operationType, DateTime depositDt, int batchProcessId);
    }
}
