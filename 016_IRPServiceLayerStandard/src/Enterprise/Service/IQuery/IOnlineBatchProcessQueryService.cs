using System;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;


namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery
{
    /// <summary>
    /// Tracks online batch jobs so that duplicate runs can be spotted and past runs listed.
    /// </summary>
    public interface IOnlineBatchProcessQueryService
    {
        /// <summary>
        /// Call before starting a batch so that a second instance of the same process is not
        /// started while one is running.
        /// </summary>
        bool checkProcessIsRunning(OnlineBatchProcessDto batchProcessDto);
        //Method to get mismatched carrierinfo report
        string generateBatchMisMatchCarrierInfoReport(DateTime date, BatchResponse batchResponse);
        //To Get Details to Display in As Of Query
        DataSet getBatchProcessDtosForInquiry(OnlineBatchProcessDto batchProcessDto, string appType, int currentIndex, string SortExpression, SortDirection SortDirection, int count, ref int totalcount);
        List<OnlineBatchProcessDetailDto> getBatchProcessDetailDtos(int batchId);

        List<OnlineBatchProcessDto> getBatchProcessDtos(OnlineBatchProcessDto batchProcessDto);
        //To get all records with BatchCode and process status
        string getAllProcessingBatchProcessDtos(string batchCd, string processStat);
        /// <summary>
        /// Looks up a batch run that ended in success, selected only by batch code.
        /// </summary>
        OnlineBatchProcessDto getSuccessbatchDetail(String batchCode);
    }
}
