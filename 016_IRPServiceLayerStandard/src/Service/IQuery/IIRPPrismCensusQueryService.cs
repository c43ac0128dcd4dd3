/*
 * Declares two batch entry points for vehicle safety checks. Both take the session context and a
 * text file path and return a BatchResponse, and the web service variant also takes an operation
 * code and an OnlineBatchProcessDto.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IIRPPrismCensusQueryService
    {
        BatchResponse executeVehicleSafetyCheck(SessionContext context, string textfilepath);
        BatchResponse executeVehicleSafetyCheckThroughWebService(SessionContext context, string textfilepath, string operationcode, OnlineBatchProcessDto onlineBatchProcessDto);
    }
}
