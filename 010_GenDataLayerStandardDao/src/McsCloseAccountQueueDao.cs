/*
 * Declares the operations over McsCloseAccountQueueDto records: insert and update, a single fetch
 * and a delete that share one seven-value key, a filtered list, and two paged inquiry DataSets.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using System.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Vo.Enterprise;
using System.Data;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_CLOSE_ACCOUNT_QUEUE' that has to be implemented.
    /// </summary>
    public interface McsCloseAccountQueueDao
    {
        void insertMcsCloseAccountQueueDto(McsCloseAccountQueueDto mcsCloseAccountQueueDto);

        /// <summary>
        /// The key runs account, amendment, fleet, fuelType, returnQtr, returnYear, appTypeInd. The
        /// fetch and the delete take it in the same order, with the quarter before the year.
        /// </summary>
        McsCloseAccountQueueDto getMcsCloseAccountQueueDto(int accountNbr, int amendmentNbr, short flNbr, string fuelType, short returnQtr, short returnYear, string appTypeInd);

        List<McsCloseAccountQueueDto> getMcsCloseAccountQueueDtos(int accountNbr, int amendmentNbr, short flNbr, string fuelType, short returnQtr, short returnYear, string QueueStatus, string appType, string userid, DateTime createTs);

        void updateMcsCloseAccountQueueDto(McsCloseAccountQueueDto mcsCloseAccountQueueDto);

        void deleteMcsCloseAccountQueueDto(int accountNbr, int amendmentNbr, short flNbr, string fuelType, short returnQtr, short returnYear, string appTypeInd);

        DataSet SelectCloseAccountQueueInquiry(int accountNbr, string queueStatus, DateTime fromDate, DateTime toDate, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        /// <summary>
        /// Has the same parameter list as SelectCloseAccountQueueInquiry, so the two differ only by
        /// name.
        /// </summary>
        DataSet SelectCloseAccountQueueInquiryForFTAX(int accountNbr, string queueStatus, DateTime fromDate, DateTime toDate, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
    }
}
