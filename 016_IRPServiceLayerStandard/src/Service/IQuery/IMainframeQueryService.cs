/*
 * Declares one mainframe update batch step for a run date that returns a bool. The record count
 * comes back through ref totalRecords, so callers must assign it before the call.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IMainframeQueryService
    {
        bool generateMainframeUpdateBatchProcess(DateTime runDate, ref int totalRecords,
            BatchResponse batchResponse, BatchLogger batchlogger);
    }
}
