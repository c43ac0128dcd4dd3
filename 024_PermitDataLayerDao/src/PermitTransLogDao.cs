/*
 * Declares access to a transaction log keyed by session number, with fetchTransLog overloads that
 * narrow by transaction id, program group indicator or both. The DbDataReader from openCursor is
 * the argument fetchCursor and colseCursor both take, so the caller keeps it between those calls.
 */
using System.Data.Common;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface PermitTransLogDao
    {

    PermitTransLogDto[] fetchTransLog(long sessionNbr);

    PermitTransLogDto[] fetchTransLog(long sessionNbr, long serviceTransId);

    PermitTransLogDto[] fetchTransLog(long sessionNbr, string programGroupInd);

    PermitTransLogDto[] fetchTransLog(long sessionNbr, long transId, string programGroupInd);

    void insertTransLog(PermitTransLogDto transLog);

    void updateTransLog(long serviceTransID, System.DateTime logServiceTs, string Userid);

    PermitTransLogDto fetchFleetTransLog(long sessionNbr, long serviceTransID);

    /// <summary>
    /// Looks up an entry by table name and row image fields rather than by session number.
    /// </summary>
    PermitTransLogDto getSrvcTransId(string db2TableName, string controlRecordF, string rowImageTypeInd, string rowImageText);

    PermitTransLogDto fetchBeforeImage(long serviceTransId, string db2TableName, System.DateTime logServiceTs);

    DbDataReader openCursor(long sessionNbr, long serviceTransId);

    PermitTransLogDto fetchCursor(DbDataReader rs);

        void colseCursor(DbDataReader rs);   

    }
}
