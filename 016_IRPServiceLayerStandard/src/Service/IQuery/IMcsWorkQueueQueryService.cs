/*
 * Declares reads over the work queue. It offers a paged, sorted DataSet search by report date,
 * VIN, account and status, lookups of one entry or of the entries for a run number, and getMaxUid.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;
using System.Data;
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{ 
    public interface IMcsWorkQueueQueryService
    {
        /// <summary>
        /// The count comes back through ref TotalCount, alongside the page of rows selected by
        /// PageNbr and PageSize.
        /// </summary>
        DataSet getMcsWorkQueueDetails(DateTime ReportDate, string VIN, int AccountNo, string Status,
            string SortExpression, SortDirection SortDirection, int PageNbr, int PageSize, ref int TotalCount);
        McsWorkQueueDto getMcsWorkQueueDto(int queueId);
        List<McsWorkQueueDto> getMcsWorkQueueDtoListByRunNbr(int runNbr);
        int getMaxUid();   
    }
}
