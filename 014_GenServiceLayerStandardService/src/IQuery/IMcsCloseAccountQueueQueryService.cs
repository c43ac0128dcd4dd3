/*
 * Declares reads of the close account queue. They return one DTO or a list matched on account,
 * amendment, fleet, fuel type and return quarter and year. Two paged inquiry DataSets filter by
 * account, queue status and date range and pass a total back through ref totalCount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsCloseAccountQueueQueryService
    {
        McsCloseAccountQueueDto getMcsCloseAccountQueueDto(int accountNbr, int amendmentNbr, short flNbr, string fuelType, short returnQtr, short returnYear, string appTypeInd);
        /// <summary>
        /// Besides most keys of the single-record read, it filters on queue status, app type, user
        /// id and a creation timestamp, but takes no appTypeInd.
        /// </summary>
        List<McsCloseAccountQueueDto> getMcsCloseAccountQueueDtos(int accountNbr, int amendmentNbr, short flNbr, string fuelType, short returnQtr, short returnYear,string QueueStatus,string appType,string userid,DateTime createTs);
        DataSet SelectCloseAccountQueueInquiry(int accountNbr, string queueStatus, DateTime fromDate, DateTime toDate, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        /// <summary>
        /// Takes exactly the same arguments as SelectCloseAccountQueueInquiry, so the caller
        /// chooses between the two by name alone.
        /// </summary>
        DataSet SelectCloseAccountQueueInquiryForFTAX(int accountNbr, string queueStatus, DateTime fromDate, DateTime toDate, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
    }
}
