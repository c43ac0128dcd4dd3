/*
 * Declares data access for batch run records and their detail rows, linked by an int batch id.
 * Separate getters hand out batch id, batch uid and inventory batch uid numbers. Lookups find runs
 * by batch code, status, date range or id, including a paged inquiry that reports the total count
 * by ref.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface OnlineBatchProcessDao
    {
        int getBatchIdNo();

        int getBatchUIdNo();

        void insertBatchProcess(OnlineBatchProcessDto batchProcessDto);

        void insertBatchProcessDetail(OnlineBatchProcessDetailDto batchProcessDetailDto);

        void updateBatchProcess(OnlineBatchProcessDto batchProcessDto);

        void updateBatchProcessDetail(OnlineBatchProcessDetailDto batchProcessDetailDto);

        /// <summary>
        /// Filters come from the fields of a batch DTO plus an application type string, and results
        /// come back one page at a time.
        /// </summary>
        DataSet getBatchProcessDtosForInquiry(OnlineBatchProcessDto batchProcessDto, string appType, int currentIndex, string SortExpression, SortDirection SortDirection, int count, ref int totalcount);

        List<OnlineBatchProcessDto> getBatchProcessDtos(OnlineBatchProcessDto batchProcessDto);

        List<OnlineBatchProcessDetailDto> getBatchProcessDetailDtos(int batchId);

        List<OnlineBatchProcessDto> getAllProcessingBatchProcessDtos(string batchCd, string processStat);

        int getInventoryBatchUIdNo();

        OnlineBatchProcessDto getPreviousSuccessbatchDetail(string batchCd);

        OnlineBatchProcessDto getSuccessbatchDetail(string batchCd);

        OnlineBatchProcessDto getbatchDetailByBatchID(string BatchCD, int BatchID);

        List<OnlineBatchProcessDto> getBatchProcessDtos(string batchCd, DateTime fromDate, DateTime toDate);
    }
}
