/*
 * Declares a mainframe update batch step that returns success as a bool and hands back the record
 * count through ref totalRecords.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IMainframeCommandService
    {
        bool generateMainframeUpdateBatchProcess(DateTime runDate, ref int totalRecords, BatchResponse  batchResponse,BatchLogger batchlogger);
    }
}
