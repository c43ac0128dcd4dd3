/*
 * Declares access to routing transaction log rows: array lookups by session number, optionally
 * narrowed by transaction id, program group indicator or both; single-row fetches; insert and
 * update; and a before-image lookup by transaction, table name and timestamp.
 */
using System;
using RoutingGenUtil.Dto;
using System.Data.Common;

namespace RoutingDataLayer.Dao
{
    public interface RoutingTransLogDao
    {
        RoutingTransLogDto[] fetchTransLog(long sessionNbr);
        RoutingTransLogDto[] fetchTransLog(long sessionNbr, long serviceTransId);
        RoutingTransLogDto[] fetchTransLog(long sessionNbr, string programGroupInd);
        RoutingTransLogDto[] fetchTransLog(long sessionNbr, long transId, string programGroupInd);
        void insertTransLog(RoutingTransLogDto transLog);
        void updateTransLog(long serviceTransID, DateTime logServiceTs, String Userid);
        RoutingTransLogDto fetchFleetTransLog(long sessionNbr, long serviceTransID);
        RoutingTransLogDto getSrvcTransId(String db2TableName, string controlRecordF, String rowImageTypeInd, String rowImageText);

        RoutingTransLogDto fetchBeforeImage(long serviceTransId, string db2TableName, System.DateTime logServiceTs);
        /// <summary>
        /// openCursor, fetchCursor and colseCursor are meant as a sequence: open a reader for a
        /// session and transaction, fetch one DTO per call from it, then close it.
        /// </summary>
        DbDataReader openCursor(long sessionNbr, long serviceTransId);
        RoutingTransLogDto fetchCursor(DbDataReader rs);
        void colseCursor(DbDataReader rs);
    }
}
