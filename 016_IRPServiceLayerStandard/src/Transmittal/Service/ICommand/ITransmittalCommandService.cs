/*
 * Declares transmittal batch commands: initialising from a Query with totals and a BatchResponse
 * passed by ref, clearing transmittal data, and building report text in a ref tempData string, per
 * account or per jurisdiction list. All but the clear call take a BatchLogger and an
 * OnlineBatchProcessDto.
 */
using IRPServiceLayer.Standard.Transmittal.Util;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Transmittal.Service.ICommand
{
    public interface ITransmittalCommandService
    {
        int initialiseTransmittal(Query query, BatchLogger batchLogger, ref BatchResponse batchResponse, ref int totalRecords, ref int successfullRecords, OnlineBatchProcessDto onlineBatchProcessDto);

        void clearTransmittalData();

        void printDistinctAccountsForRemittedBatch(Query query, ref string tempData, BatchLogger batchLogger, OnlineBatchProcessDto onlineBatchprocessDto);

        void generateReport(Query query, List<string> jurList, ref string tempData, ref int totalRecords, ref int sucessfullRecords, BatchLogger batchLogger, OnlineBatchProcessDto onlineBatchProcessDto);

    }
}
