/*
 * Declares one batch operation over a from and to date range, with a bool switch for email,
 * returning a BatchResponse.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IIRPPrismCensusCommandService
    {
        BatchResponse executeVehicleSafetyBatchForVOLPE(SessionContext context,
                                                    DateTime fromDt, DateTime toDt, bool EmailToPrismTechSupportF);
    }
}
