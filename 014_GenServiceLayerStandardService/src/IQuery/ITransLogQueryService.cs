/*
 * Declares transaction-log queries. Most are keyed by session number. Some return paged DataSets
 * with a ref total, others return DTOs or arrays of them. Identifier types vary between members:
 * int or long session numbers, and an int or string transaction id.
 */
using System;
using Utility.Standard.Dto.Enterprise;

using System.Data;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ITransLogQueryService
    {
        int getOldServiceTransId(int sessionNbr);
        DataSet fetchTransactionLog(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        DataSet fetchTransactionLogForAllApplication(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        int getMaxServiceTransId(int sessionNbr);
        /// <summary>
        /// Returns a string and writes the session number through out, so the caller gets two
        /// values from one call.
        /// </summary>
        string getApplicationAndSessionNbrForTransId(int TransID, out int SessionNbr);
        /// <summary>
        /// Takes transId as a string, while the other members take transaction ids as int or long.
        /// </summary>
        TransactionLogDto[] fetchTransRowImage(string transId, int translogUID, string tableName);
        TransLogDto getTanslogDto(long transUid, int transactionId);
        TransLogDto gettranslogDtosbySessionNbr(long sessionNbr);
        /// <summary>
        /// Takes long session and service transaction ids, while getMaxServiceTransId takes an int
        /// session number and returns an int.
        /// </summary>
        TransLogDto[] fetchTransLog(long sessionNbr, long serviceTransId);
        TransactionLogDto getTransactionLogDtoForPRMT(int sessionNbr);
        /// <summary>
        /// Only this per-application variant takes an extra Boolean, taxReturn.
        /// </summary>
        TransactionLogDto getTransactionLogDtoForIFTA(int sessionNbr, Boolean taxReturn);
        TransactionLogDto getTransactionLogDtoForIRP(int sessionNbr);
        TransactionLogDto getTransactionLogDtoForFTAX(int sessionNbr);
    }
}
