/*
 * Declares one operation that records an activity string against an OnlineBatchProcessDto.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Enterprise.Service.ICommand
{
    public interface IBatchProcessUtiltiyCommandService
    {
        void insertBatchProcessDetail(OnlineBatchProcessDto batchProcessDto, String activity);
    }
}
