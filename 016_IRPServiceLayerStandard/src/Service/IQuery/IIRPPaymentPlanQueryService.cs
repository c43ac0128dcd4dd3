/*
 * Declares one batch entry point that runs a quarterly payment notification for a given run date
 * and reports the outcome as a BatchResponse.
 */
using System;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IIRPPaymentPlanQueryService
    {
        BatchResponse executeQuaterPaymentNotification(DateTime runDt);
    }
}
