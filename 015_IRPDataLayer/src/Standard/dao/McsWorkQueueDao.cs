/*
 * Declares data access for McsWorkQueueDto records addressed by an int queueId, plus a list query
 * by run number and a paged report query returning a DataSet.
 */
using System;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Vo.Enterprise; 
namespace IRPDataLayer.Standard.Dao
{
    public interface McsWorkQueueDao
    {
        void insertMcsWorkQueueDto(McsWorkQueueDto mcsWorkQueueDto);
        McsWorkQueueDto getMcsWorkQueueDto(int queueId);
        void updateMcsWorkQueueDto(McsWorkQueueDto mcsWorkQueueDto);
        void deleteMcsWorkQueueDto(int queueId);
        int getMaxUid();
        List<McsWorkQueueDto> getMcsWorkQueueDtoListByRunNbr(int runNbr);
        /// <summary>
        /// Filters by report date, VIN, account and status, sorts by SortExpression and
        /// SortDirection, and pages by PageNbr and PageSize. TotalCount is passed by ref so a count
        /// can come back alongside the page, and the caller must pass an assigned variable.
        /// </summary>
        DataSet getMcsWorkQueueDetails(DateTime ReportDate,
                                       string VIN,
                                       int AccountNo,
                                       string Status,
                                       string SortExpression,
                                       SortDirection SortDirection,
                                       int PageNbr,
                                       int PageSize,
                                       ref int TotalCount);
    }
}
