/*
 * Declares the contract for the transaction log: inserting and updating log rows, fetching them by
 * session number, service transaction id and program group, and reading before-images and row
 * images by table name. Reads come back in three forms: as arrays or single dtos, as sorted
 * DataSet pages for each application area, or row by row through a reader cursor.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;


namespace GenDataLayer.Standard.Dao
{
    public interface TransLogDao
    {
        /// <summary>
        /// Four overloads of fetchTransLog select by session number alone, or add a service
        /// transaction id, a program group indicator, or both, with all ids as long.
        /// </summary>
        TransLogDto[] fetchTransLog(long sessionNbr);
        TransLogDto[] fetchTransLog(long sessionNbr,long serviceTransId);
        TransLogDto[] fetchTransLog(long sessionNbr, string programGroupInd);
        TransLogDto[] fetchTransLog(long sessionNbr, long transId,string programGroupInd);
        void insertTransLog(TransLogDto transLog);
        long getTransLogUid();
        void updateTransLog(long serviceTransID, long transLogUid,string Userid);
        TransLogDto fetchFleetTransLog(long sessionNbr,long serviceTransID);
        TransLogDto getSrvcTransId(string db2TableName, string controlRecordF, string rowImageTypeInd, string rowImageText);
        TransLogDto fetchBeforeImage(long serviceTransId, string db2TableName, int logServiceTs);
        /// <summary>
        /// openCursor returns an IDataReader that the caller passes to fetchCursor for one dto per
        /// call and then to colseCursor. The interface holds no cursor itself, so the reader the
        /// caller keeps is the only link between the three calls.
        /// </summary>
        IDataReader openCursor(long sessionNbr, long serviceTransId);
        TransLogDto fetchCursor(IDataReader rs);
        void colseCursor(IDataReader rs);
        TransactionLogDto[] fetchRowImg(string transId, string ts);
        TransactionLogDto[] fetchTransRowImage(string transId, int trnaslogUID, string tableName);
        /// <summary>
        /// Each paged log search takes the same TransactionLogDto filter and paging arguments, and
        /// only the application area differs. totalCount is passed by ref so the implementation can
        /// write the full match count back.
        /// </summary>
        DataSet fetchTransactionLog(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        DataSet fetchTaxReturnTransactionLog(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        DataSet fetchIrpTransactionLog(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        DataSet fetchIrpPermitTransactionLog(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        TransLogDto getDtobySessionNbrLastUID(long sessionNbr);
        TransLogDto getTanslogDtobyUID(long tranLogUid, int transId);

        void updateTransLogForError(long serviceTransID, long transLogUid, string Userid, string rowImageText);

        void updateTransLogDto(TransLogDto transLogDto);

        DataSet fetchOOPermitTransactionLog(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        List<TransLogDto> fetchTranslogImage(string prgrmGrpInd, string db2TableName);


        DataSet fetchIrpTransactionLogForAllApplication(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        /// <summary>
        /// Returns the application as a string and the session number through out, so an
        /// implementation has to assign SessionNbr before every normal return.
        /// </summary>
        string getApplicationAndSessionNbrForTransId(int TransID, out int SessionNbr);

        TransactionLogDto getTransactionLogDtoForPRMT(int SessionNbr);

        TransactionLogDto getTransactionLogDtoForIFTA(int SessionNbr, bool taxReturn);

        TransactionLogDto getTransactionLogDtoForIRP(int SessionNbr);

        TransactionLogDto getTransactionLogDtoForFTAX(int SessionNbr);
    }
}
