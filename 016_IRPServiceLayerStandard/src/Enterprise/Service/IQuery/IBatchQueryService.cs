/*
 * Declares batch reads: pending jobs, single records by batch id or by account, fleet number,
 * expiry year and month and supplement number, and a sorted, paged list for an interface screen.
 * The paged query returns its total through ref totalNbr. It also takes a fetchAllRecords flag
 * beside the page number and size.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery
{
   public interface IBatchQueryService
    {
       BatchDto[] getPendingBatchJob();
       /// <summary>
       /// performCredential takes detailForAccount by ref. Each row holds six strings plus a nested
       /// tuple of five more strings.
       /// </summary>
       AppErrors performCredential(BatchDto batchDto, AppErrors irpErrors, BatchResponse batchResponse,
            ref List<Tuple<string, string, string, string,  string, string, Tuple<string, string, string, string,string>>> detailForAccount);
       BatchDto fetchBatchRecord(int accountNbr, short fl_nbr,  short fl_exp_ccyy, short fl_exp_mm, short sup_nbr);
       BatchDto fetchBatchRecordByBatchID(int BatchId);

       //RBFDP 13.10 interface - 362 1:
       //FetchBatchRecordsForInterface
       List<BatchDto> fetchBatchRecordsForInterface(string SortExpression, SortDirection SortDirection, int Account_nbr,
            short FlNbr, short FlExpYear, short supNbr, string billingType, string supStatus, int pageNbr, int pageSize,
            String batchType, bool fetchAllRecords, ref int totalNbr);

        BatchDto fetchBatchRecords(int accountNbr, short fl_nbr, short fl_exp_ccyy, short fl_exp_mm, short sup_nbr, string billingType);
    }
}
