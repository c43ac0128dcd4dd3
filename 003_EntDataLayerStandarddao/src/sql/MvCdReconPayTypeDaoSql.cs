/*
 * Reads and writes rows of the MV_CD_RECON_PAY_TYPE table through an injected IDao that supplies
 * connections, commands, parameters and typed column readers. Each row is keyed by pay type, recon
 * id and UPD_CNT. Every public method follows the same path. It opens a connection and builds a
 * command from one of the static SQL strings, sometimes extended with optional filters. It fills a
 * parameter array sized to exactly the number of placeholders, executes, maps any rows, and closes
 * the command, reader and connection in finally. Failures are logged as fatal with the inputs and
 * rethrown as a new Exception wrapping the original, and list filters given as comma-separated
 * text are parsed by splitInList and bound one value per placeholder from inPlaceholders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.DataLayer;


namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements MvCdReconPayTypeDao on top of BasicDao and keeps no per-call state, so each
    /// method opens and closes its own connection and calls do not depend on one another.
    /// </summary>
    public class MvCdReconPayTypeDaoSql : BasicDao, MvCdReconPayTypeDao
    {
        /// <summary>
        /// Stores the IDao used by every query and marks the instance initialized; each method
        /// calls _daoImpl without checking it, so it must not be null.
        /// </summary>
        public MvCdReconPayTypeDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvCdReconPayTypeDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Writes all fifteen columns, including the three key columns PAY_TYPE, RECON_ID and
        /// UPD_CNT; this placeholder list must stay in step with the fifteen parameters built in
        /// insertMvCdReconPayTypeDto.
        /// </summary>
        private static string SQL_INSERT_MV_CD_RECON_PAY_TYPE =
            @"Insert into " + SCHEMA_TRANS + @".MV_CD_RECON_PAY_TYPE
            (ADJ_AMT,
             ADJ_REASON,
             AMT,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             MAX_FIN_TXN_ID,
             PAY_TYPE,
             RECON_ID,
             TOT_SYS_AMT,
             TXN_TYPE,
             UPD_CNT,
             WORKSTATION_ID,
             OFFICE_ID)
            values
            ( @ADJ_AMT,
                    @ADJ_REASON,
                    @AMT,
                    @CREATE_TS,
                    @CREATE_USERID,
                    @LAST_UPD_TS,
                    @LAST_UPD_USERID,
                    @MAX_FIN_TXN_ID,
                    @PAY_TYPE,
                    @RECON_ID,
                    @TOT_SYS_AMT,
                    @TXN_TYPE,
                    @UPD_CNT,
                    @WORKSTATION_ID,
                    @OFFICE_ID)";

        /// <summary>
        /// Matches one version of a pay-type row: the same pay type and recon can have several rows
        /// that differ only in UPD_CNT.
        /// </summary>
        private static string SQL_GET_MV_CD_RECON_PAY_TYPE =
            @"Select * from " + SCHEMA_TRANS + @".MV_CD_RECON_PAY_TYPE
            where PAY_TYPE = @PAY_TYPE
              and RECON_ID = @RECON_ID
              and UPD_CNT = @UPD_CNT";

        /// <summary>
        /// Sets every non-key column and finds the row by PAY_TYPE, RECON_ID and UPD_CNT, so those
        /// three values cannot be changed through an update; changing one takes a delete and an
        /// insert.
        /// </summary>
        private static string SQL_UPDATE_MV_CD_RECON_PAY_TYPE =
            @"Update " + SCHEMA_TRANS + @".MV_CD_RECON_PAY_TYPE
            set ADJ_AMT = @ADJ_AMT,
                ADJ_REASON = @ADJ_REASON,
                AMT = @AMT,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                MAX_FIN_TXN_ID = @MAX_FIN_TXN_ID,
                TOT_SYS_AMT = @TOT_SYS_AMT,
                TXN_TYPE = @TXN_TYPE,
                WORKSTATION_ID = @WORKSTATION_ID,
                OFFICE_ID = @OFFICE_ID
            where PAY_TYPE = @PAY_TYPE
              and RECON_ID = @RECON_ID
              and UPD_CNT = @UPD_CNT
";
           

        /// <summary>
        /// Removes the version named by all three key values; rows of the same pay type and recon
        /// at other UPD_CNT values stay.
        /// </summary>
        private static string SQL_DELETE_MV_CD_RECON_PAY_TYPE =
            @"Delete from " + SCHEMA_TRANS + @".MV_CD_RECON_PAY_TYPE
            where PAY_TYPE = @PAY_TYPE
              and RECON_ID = @RECON_ID
              and UPD_CNT = @UPD_CNT";

        /// <summary>
        /// Takes the highest UPD_CNT across every pay type and transaction type of a recon; the
        /// alias MAX_UPD_CNT is the name getMaxPaySeqNbr reads it by.
        /// </summary>
        private static string GET_MAX_PAY_SEQNUMBER = "SELECT MAX(UPD_CNT) as MAX_UPD_CNT FROM " + SCHEMA_TRANS
        + ".MV_CD_RECON_PAY_TYPE WHERE RECON_ID = @RECON_ID ";

        /// <summary>
        /// Sums AMT over rows whose TXN_TYPE is M or H; the trailing space matters because
        /// getTotalWithAmt appends its optional "AND PAY_TYPE" condition with no leading space.
        /// </summary>
        private static string GET_TOTAL_WITH_AMT = "SELECT SUM(AMT) AMT FROM " + SCHEMA + ".MV_CD_RECON_PAY_TYPE  WHERE \r\n        RECON_ID = @RECON_ID AND TXN_TYPE in ('M','H') ";

        /// <summary>
        /// Limits the sum to pay types whose code row has the given currency; the correlated
        /// subquery keeps only the CD_PAY_TYPE row with the latest CD_EFF_DT for each pay type, so
        /// a pay type with several effective dates is joined at its newest date instead of once per
        /// date, which would count its amounts repeatedly.
        /// </summary>
        private static string GET_TOTAL_WITH_AMT_BY_CURRENCY = 
            "SELECT SUM(R.AMT) AMT FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE R," + SCHEMA_CD + ".CD_PAY_TYPE P WHERE \r\n        "
            + "R.RECON_ID = @RECON_ID AND R.TXN_TYPE in ('M','H') AND R.PAY_TYPE=P.PAY_TYPE\r\n"
            + "And P.CD_EFF_DT = (select max(CD_EFF_DT)  from " + SCHEMA_CD + ".CD_PAY_TYPE where PAY_TYPE = R.PAY_TYPE) AND P.CURRENCY_TYPE= @CURRENCY_TYPE";

        /// <summary>
        /// Returns every UPD_CNT version for one recon and pay type.
        /// </summary>
        private static string GET_CD_RECON_PAY_TYPE_DTOS = "SELECT * FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE \r\n"
                                                            + "\t\t\t\t\t\t\t\t\t\t\t\t     WHERE RECON_ID = @RECON_ID AND PAY_TYPE = @PAY_TYPE";

        /// <summary>
        /// The subquery takes the highest UPD_CNT within the same recon, pay type and transaction
        /// type, so the outer query returns only the newest version of that combination.
        /// </summary>
        private static string SQL_GET_BY_REC_ID_PAY_TYPE_TXN_TYPE = "SELECT * FROM " + SCHEMA_TRANS + @".MV_CD_RECON_PAY_TYPE WHERE  RECON_ID = @RECON_ID AND  PAY_TYPE = @PAY_TYPE AND TXN_TYPE = @TXN_TYPE AND 
						 UPD_CNT = (SELECT MAX(UPD_CNT) FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE WHERE RECON_ID = @RECON_ID AND PAY_TYPE = @PAY_TYPE AND TXN_TYPE = @TXN_TYPE  ) ";

        /// <summary>
        /// Starts with WHERE 1=1 so getUpdCntArrayByReconIdTxnType can add either, both or neither
        /// of its optional conditions and still have a valid WHERE clause.
        /// </summary>
        private static string GET_UPD_CNT_FOR_BY_RECONID_TXN_TYPE = "SELECT DISTINCT(UPD_CNT) FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE WHERE 1=1";

        /// <summary>
        /// Distinct versions of a recon among its rows with TXN_TYPE M or H.
        /// </summary>
        private static string GET_UPD_CNT_FOR_DENOMINATION = "SELECT DISTINCT(UPD_CNT) FROM " + SCHEMA_TRANS + @".MV_CD_RECON_PAY_TYPE  WHERE 
                                    RECON_ID = @RECON_ID AND TXN_TYPE in ('M','H')";

        /// <summary>
        /// All versions of a recon for one transaction type, with no UPD_CNT filter.
        /// </summary>
        private static string GET_CD_RECON_PAY_TYPE_DTOS_BY_RECONID = "SELECT * FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE \r\n"
                                                            + "\t\t\t\t\t\t\t\t\t\t\t\t     WHERE RECON_ID = @RECON_ID AND TXN_TYPE = @TXN_TYPE";

        /// <summary>
        /// Base query that the status-array overload extends with a TXN_TYPE IN list; left as is,
        /// it returns every row of the recon.
        /// </summary>
        private static string GET_CD_RECON_PAY_TYPE_DTOS_BY_RECONID_STATUS = "SELECT * FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE \r\n"
                                                           + "\t\t\t\t\t\t\t\t\t\t\t\t     WHERE RECON_ID = @RECON_ID ";

        /// <summary>
        /// Joins each recon of a cash drawer to its pay-type rows of one transaction type. The
        /// subquery picks the highest UPD_CNT per recon for that transaction type, not per pay
        /// type, so only pay types stored at the recon's latest version come back. Example: recon 7
        /// has pay type A at UPD_CNT 1 and 2 and pay type B only at 1; the result holds just A at
        /// 2.
        /// </summary>
        private static string GET_CD_RECOND_PAY_TYPES_USING_CASH_DRAWER_ID_AND_TXN_TYPE = @"SELECT *
                                                                            FROM   " + SCHEMA_TRANS + @".MV_CD_RECON_PAY_TYPE RECON_PAY_TYPE,
                                                                                    " + SCHEMA_TRANS + @".MV_CD_RECON RECON
                                                                            WHERE  RECON.CASH_DR_ID = @CASH_DR_ID
                                                                                    AND RECON_PAY_TYPE.RECON_ID = RECON.RECON_ID
                                                                                    AND RECON_PAY_TYPE.TXN_TYPE = @TXN_TYPE
                                                                                    AND UPD_CNT = (SELECT Max(TEMP_CD_RECON_PAY_TYPE.UPD_CNT)
                                                                                                    FROM   " + SCHEMA_TRANS + @".MV_CD_RECON_PAY_TYPE TEMP_CD_RECON_PAY_TYPE
                                                                                                    WHERE  TEMP_CD_RECON_PAY_TYPE.RECON_ID = RECON_PAY_TYPE.RECON_ID
                                                                                                            AND TEMP_CD_RECON_PAY_TYPE.TXN_TYPE = @TXN_TYPE) ";

        /// <summary>
        /// Base query for searchByKeyReconIdWthPayType, which may add a PAY_TYPE IN list to it.
        /// </summary>
        private static string GET_CD_RECON_PAY_TYPE_DTOS_paytype = "SELECT * FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE \r\n"
                                                            + "\t\t\t\t\t\t\t\t\t\t\t\t     WHERE RECON_ID = @RECON_ID ";

        /// <summary>
        /// Binds each DTO property to its named parameter and runs the insert. The array is created
        /// with 15 slots and sidx walks it, so a new column means changing the SQL text, the count
        /// and the populate calls together. Otherwise an index runs out of range or a slot stays
        /// empty.
        /// </summary>
        public void insertMvCdReconPayTypeDto(MvCdReconPayTypeDto mvCdReconPayTypeDto)
        {
            logger.debug("Entering MvCdReconPayTypeDaoSql.insertMvCdReconPayTypeDto()");

            IDbConnection con = null;
            IDbCommand cmd = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_INSERT_MV_CD_RECON_PAY_TYPE);
                IDbDataParameter[] spa = _daoImpl.CreateIDbDataParameter(cmd, 15);

                int sidx = 0;
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "ADJ_AMT", mvCdReconPayTypeDto.AdjAmt);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "ADJ_REASON", mvCdReconPayTypeDto.AdjReason);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "AMT", mvCdReconPayTypeDto.Amt);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "CREATE_TS", mvCdReconPayTypeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "CREATE_USERID", mvCdReconPayTypeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "LAST_UPD_TS", mvCdReconPayTypeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "LAST_UPD_USERID", mvCdReconPayTypeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "MAX_FIN_TXN_ID", mvCdReconPayTypeDto.MaxFinTxnId);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "PAY_TYPE", mvCdReconPayTypeDto.PayType);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "RECON_ID", mvCdReconPayTypeDto.ReconId);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "TOT_SYS_AMT", mvCdReconPayTypeDto.TotSysAmt);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "TXN_TYPE", mvCdReconPayTypeDto.TxnType);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "UPD_CNT", mvCdReconPayTypeDto.UpdCnt);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "WORKSTATION_ID", mvCdReconPayTypeDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "OFFICE_ID", mvCdReconPayTypeDto.OfficeId);
                _daoImpl.AddRange(cmd, spa);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The fatal log carries the DTO's serialized values; the rethrown Exception keeps
                // the original as its inner exception, so callers lose the specific exception type
                // but not the cause.
                logger.fatal("Exception in MvCdReconPayTypeDaoSql.insertMvCdReconPayTypeDto()-Data[" + SerializationUtil.InvokeMethods(mvCdReconPayTypeDto) + "]:" + e.Message);
                throw new Exception("Exception in MvCdReconPayTypeDaoSql.insertMvCdReconPayTypeDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike, so the connection is closed even when the
                // insert throws.
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }

            logger.debug("Exiting MvCdReconPayTypeDaoSql.insertMvCdReconPayTypeDto()");
        }

        /// <summary>
        /// Looks up one version by its full key and returns the first matching row as a DTO, or
        /// null when nothing matches.
        /// </summary>
        public MvCdReconPayTypeDto getMvCdReconPayTypeDto(String payType, int reconId, short updCnt)
        {
            logger.debug("Entering MvCdReconPayTypeDaoSql.getMvCdReconPayTypeDto()");

            // Used only to describe the inputs in the failure log.
            Dictionary<String, Object> paraObj = new Dictionary<string, Object>();
            paraObj.Add("payType", payType);
            paraObj.Add("reconId", reconId);
            paraObj.Add("updCnt", updCnt);

            MvCdReconPayTypeDto mvCdReconPayTypeDto = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_MV_CD_RECON_PAY_TYPE);
                IDbDataParameter[] spa = _daoImpl.CreateIDbDataParameter(cmd, 3);

                int sidx = 0;
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "PAY_TYPE", payType);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "RECON_ID", reconId);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "UPD_CNT", updCnt);
                _daoImpl.AddRange(cmd, spa);

                dr = cmd.ExecuteReader();

                // Only the first row is mapped; a full key is expected to match at most one row.
                if (dr.Read())
                {
                    mvCdReconPayTypeDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql.getMvCdReconPayTypeDto()-Data[" + SerializationUtil.GiveStringOfParas(paraObj) + "]:" + e.Message);
                throw new Exception("Exception in MvCdReconPayTypeDaoSql.getMvCdReconPayTypeDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }

            logger.debug("Exiting MvCdReconPayTypeDaoSql.getMvCdReconPayTypeDto()");
            return mvCdReconPayTypeDto;
        }

        /// <summary>
        /// Writes the DTO over the stored version with the same PAY_TYPE, RECON_ID and UPD_CNT. The
        /// DTO's UpdCnt picks the row and is not incremented here. A DTO with no matching row
        /// changes nothing and raises no error, because the affected-row count from ExecuteNonQuery
        /// is ignored.
        /// </summary>
        public void updateMvCdReconPayTypeDto(MvCdReconPayTypeDto mvCdReconPayTypeDto)
        {
            logger.debug("Entering MvCdReconPayTypeDaoSql.updateMvCdReconPayTypeDto()");

            IDbConnection con = null;
            IDbCommand cmd = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_UPDATE_MV_CD_RECON_PAY_TYPE);
                IDbDataParameter[] spa = _daoImpl.CreateIDbDataParameter(cmd, 15);

                int sidx = 0;
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "ADJ_AMT", mvCdReconPayTypeDto.AdjAmt);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "ADJ_REASON", mvCdReconPayTypeDto.AdjReason);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "AMT", mvCdReconPayTypeDto.Amt);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "CREATE_TS", mvCdReconPayTypeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "CREATE_USERID", mvCdReconPayTypeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "LAST_UPD_TS", mvCdReconPayTypeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "LAST_UPD_USERID", mvCdReconPayTypeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "MAX_FIN_TXN_ID", mvCdReconPayTypeDto.MaxFinTxnId);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "TOT_SYS_AMT", mvCdReconPayTypeDto.TotSysAmt);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "TXN_TYPE", mvCdReconPayTypeDto.TxnType);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "WORKSTATION_ID", mvCdReconPayTypeDto.WorkstationId);
                // These three fill the WHERE clause rather than the SET list.
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "PAY_TYPE", mvCdReconPayTypeDto.PayType);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "RECON_ID", mvCdReconPayTypeDto.ReconId);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "UPD_CNT", mvCdReconPayTypeDto.UpdCnt);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "OFFICE_ID", mvCdReconPayTypeDto.OfficeId);
                _daoImpl.AddRange(cmd, spa);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql.updateMvCdReconPayTypeDto()-Data[" + SerializationUtil.InvokeMethods(mvCdReconPayTypeDto) + "]:" + e.Message);
                throw new Exception("Exception in MvCdReconPayTypeDaoSql.updateMvCdReconPayTypeDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }

            logger.debug("Exiting MvCdReconPayTypeDaoSql.updateMvCdReconPayTypeDto()");
        }

        /// <summary>
        /// Deletes the one version named by the key; as with update, a missing row is not reported.
        /// </summary>
        public void deleteMvCdReconPayTypeDto(String payType, int reconId, short updCnt)
        {
            logger.debug("Entering MvCdReconPayTypeDaoSql.deleteMvCdReconPayTypeDto()");

            Dictionary<String, Object> paraObj = new Dictionary<string, Object>();
            paraObj.Add("payType", payType);
            paraObj.Add("reconId", reconId);
            paraObj.Add("updCnt", updCnt);
            IDbConnection con = null;
            IDbCommand cmd = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_DELETE_MV_CD_RECON_PAY_TYPE);
                IDbDataParameter[] spa = _daoImpl.CreateIDbDataParameter(cmd, 3);

                int sidx = 0;
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "PAY_TYPE", payType);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "RECON_ID", reconId);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "UPD_CNT", updCnt);
                _daoImpl.AddRange(cmd, spa);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql.deleteMvCdReconPayTypeDto()-Data[" + SerializationUtil.GiveStringOfParas(paraObj) + "]:" + e.Message);
                throw new Exception("Exception in MvCdReconPayTypeDaoSql.deleteMvCdReconPayTypeDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }

            logger.debug("Exiting MvCdReconPayTypeDaoSql.deleteMvCdReconPayTypeDto()");
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO by column name, so the caller must
        /// already have advanced the reader with a successful Read. It returns null only when the
        /// reader itself is null, and any query passed in must select all fifteen of these columns.
        /// </summary>
        private MvCdReconPayTypeDto rsToDto(IDataReader dr)
        {
            MvCdReconPayTypeDto mvCdReconPayTypeDto = null;

            if (dr != null)
            {
                mvCdReconPayTypeDto = new MvCdReconPayTypeDto();

                mvCdReconPayTypeDto.AdjAmt = _daoImpl.getDecimalValue(dr, "ADJ_AMT");
                mvCdReconPayTypeDto.AdjReason = _daoImpl.getStringValue(dr, "ADJ_REASON");
                mvCdReconPayTypeDto.Amt = _daoImpl.getDecimalValue(dr, "AMT");
                mvCdReconPayTypeDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvCdReconPayTypeDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvCdReconPayTypeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvCdReconPayTypeDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvCdReconPayTypeDto.MaxFinTxnId = _daoImpl.getIntValue(dr, "MAX_FIN_TXN_ID");
                mvCdReconPayTypeDto.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
                mvCdReconPayTypeDto.ReconId = _daoImpl.getIntValue(dr, "RECON_ID");
                mvCdReconPayTypeDto.TotSysAmt = _daoImpl.getDecimalValue(dr, "TOT_SYS_AMT");
                mvCdReconPayTypeDto.TxnType = _daoImpl.getStringValue(dr, "TXN_TYPE");
                // UPD_CNT is read as a short here to match the short key parameters, while both
                // getUpdCntArray methods read the same column as int.
                mvCdReconPayTypeDto.UpdCnt = _daoImpl.getShortValue(dr, "UPD_CNT");
                mvCdReconPayTypeDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvCdReconPayTypeDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }

            return mvCdReconPayTypeDto;
        }

        /// <summary>
        /// Turns comma-separated text into values for IN parameters. An item may be wrapped in
        /// single quotes, in which case a doubled quote inside stands for one quote; unquoted items
        /// are trimmed. Example: "'M', 'H'" gives M and H, "A , B" gives A and B, and "'O''K',X"
        /// gives O'K and X. Empty text gives an empty list, and text that is not blank always gives
        /// at least one item.
        /// </summary>
        private static List<string> splitInList(string list)
        {
            List<string> values = new List<string>();
            int i = 0;
            while (i < list.Length)
            {
                while (i < list.Length && char.IsWhiteSpace(list[i])) i++;
                if (i >= list.Length) break;
                StringBuilder sb = new StringBuilder();
                if (list[i] == '\'')
                {
                    i++;
                    while (i < list.Length)
                    {
                        if (list[i] == '\'')
                        {
                            // A doubled quote inside a quoted item keeps one quote and consumes
                            // both characters before scanning on.
                            if (i + 1 < list.Length && list[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(list[i++]);
                    }
                    while (i < list.Length && list[i] != ',') i++;
                    values.Add(sb.ToString());
                }
                else
                {
                    while (i < list.Length && list[i] != ',') sb.Append(list[i++]);
                    values.Add(sb.ToString().Trim());
                }
                // Steps over the comma that ended the item, or past the end when the text is used
                // up.
                i++;
            }
            return values;
        }

        private static string inPlaceholders(string prefix, int count)
        {
            string[] names = new string[count];
            for (int i = 0; i < count; i++) names[i] = "@" + prefix + i;
            return string.Join(", ", names);
        }

        /// <summary>
        /// Returns the highest UPD_CNT stored for the recon across all its pay types and
        /// transaction types, or 0 if the reader yields no row. MAX always returns one row, so for
        /// a recon with no rows the result is whatever getShortValue gives for a NULL MAX_UPD_CNT.
        /// </summary>
        public short getMaxPaySeqNbr(int reconId)
        {
            logger.debug("Entering MvCdReconPayTypeDaoSql().getMaxPaySeqNbr()");

            short shortMaxPaySeqNbr = 0;

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
          
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, GET_MAX_PAY_SEQNUMBER);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int sidx = 0;
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "RECON_ID", reconId);                
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    shortMaxPaySeqNbr = _daoImpl.getShortValue(dr, "MAX_UPD_CNT");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql().getMaxPaySeqNbr():" + e.ToString());
                throw new Exception("Exception in MvCdReconPayTypeDaoSql().getMaxPaySeqNbr():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();              
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvCdReconPayTypeDaoSql().getMaxPaySeqNbr()");
            return shortMaxPaySeqNbr;
        }

        /// <summary>
        /// Sums AMT for the recon's M and H rows, for one pay type when payType is not blank and
        /// for all pay types otherwise. paramSize counts the placeholders actually in the text, 1,
        /// or 2 with the pay-type filter, so the parameter array matches. SUM over no matching rows
        /// still returns a row, with NULL, which getDecimalValue converts.
        /// </summary>
        public decimal getTotalWithAmt(int reconId, string payType)
        {
            logger.debug("Entering MvCdReconPayTypeDaoSql().getTotalWithAmt()");
            decimal totalWithAmt = 0.00m;
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                string getTotalWithAmt = GET_TOTAL_WITH_AMT;
                int paramSize = 1;
                int sidx = 0;
                // The same blank check is repeated when binding below; both must agree or the SQL
                // text and the parameter array differ in size.
                if (StringUtil.isNotBlank(payType))
                {
                    getTotalWithAmt += "AND PAY_TYPE = @PAY_TYPE";
                    paramSize++;
                }
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, getTotalWithAmt);
                IDbDataParameter[] spa = _daoImpl.CreateIDbDataParameter(cmd, paramSize);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "RECON_ID", reconId);
                if (StringUtil.isNotBlank(payType)) _daoImpl.PopulateIDbDataParameter(spa[sidx++], "PAY_TYPE", payType);
                _daoImpl.AddRange(cmd, spa);

                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    totalWithAmt = _daoImpl.getDecimalValue(dr, "AMT");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql().getTotalWithAmt():" + e.ToString());
                throw new Exception("Exception in MvCdReconPayTypeDaoSql().getTotalWithAmt():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvCdReconPayTypeDaoSql().getTotalWithAmt()");
            return totalWithAmt;
        }


        /// <summary>
        /// Computes the same total, but only for pay types whose latest code row carries
        /// currencyType. Parameters go in the order RECON_ID, CURRENCY_TYPE, then the optional
        /// PAY_TYPE, which is why paramSize starts at 2. Example: a blank payType with currency X
        /// gives a two-parameter query summing every M and H row of the recon whose pay type
        /// currently maps to X.
        /// </summary>
        public decimal getTotalWithAmt(int reconId, string payType, string currencyType)
        {
            logger.debug("Entering MvCdReconPayTypeDaoSql().getTotalWithAmt()");
            decimal totalWithAmt = 0.00m;
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                string getTotalWithAmt = GET_TOTAL_WITH_AMT_BY_CURRENCY;
                int paramSize = 2;
                int sidx = 0;
                if (StringUtil.isNotBlank(payType))
                {
                    // The leading space is needed because the base query ends with the currency
                    // placeholder, and the R alias is needed because both joined tables have a
                    // PAY_TYPE column.
                    getTotalWithAmt += " AND R.PAY_TYPE = @PAY_TYPE";
                    paramSize++;
                }
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, getTotalWithAmt);
                IDbDataParameter[] spa = _daoImpl.CreateIDbDataParameter(cmd, paramSize);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "RECON_ID", reconId);
                _daoImpl.PopulateIDbDataParameter(spa[sidx++], "CURRENCY_TYPE", currencyType);
                if (StringUtil.isNotBlank(payType)) _daoImpl.PopulateIDbDataParameter(spa[sidx++], "PAY_TYPE", payType);
                _daoImpl.AddRange(cmd, spa);

                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    totalWithAmt = _daoImpl.getDecimalValue(dr, "AMT");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql().getTotalWithAmt():" + e.ToString());
                throw new Exception("Exception in MvCdReconPayTypeDaoSql().getTotalWithAmt():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvCdReconPayTypeDaoSql().getTotalWithAmt()");
            return totalWithAmt;
        }


        /// <summary>
        /// Returns every stored version for the recon and pay type, in the order the database
        /// returns them, or an empty list when there are none.
        /// </summary>
        public List<MvCdReconPayTypeDto> searchByKeyReconId(int reconID, string payType)
        {

            logger.debug("Entering MvCdReconPayTypeDaoSql().searchByKeyReconId()");

            List<MvCdReconPayTypeDto> mvCdReconPayTypeDto = new List<MvCdReconPayTypeDto>();

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            
            try
            {
                con = _daoImpl.getDatabaseConnection();
                
                cmd = _daoImpl.CreateIDbCommand(con, GET_CD_RECON_PAY_TYPE_DTOS);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 2);

                int sidx = 0;
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "RECON_ID", reconID);
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "PAY_TYPE", payType);                
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    mvCdReconPayTypeDto.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql().searchByKeyReconId():" + e.ToString());
                throw new Exception("Exception in MvCdReconPayTypeDaoSql().searchByKeyReconId():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvCdReconPayTypeDaoSql().searchByKeyReconId()");
            return mvCdReconPayTypeDto;
        }


        /// <summary>
        /// Returns only the newest UPD_CNT version for the recon, pay type and transaction type, or
        /// null when that combination has no rows; the same three parameters feed both the outer
        /// query and its subquery.
        /// </summary>
        public MvCdReconPayTypeDto getByReconIdPayType(int reconId, String payType, string txnType)
        {

            logger.debug("Entering MvCdReconPayTypeDaoSql().getByReconIdPayType()");

            MvCdReconPayTypeDto mvCdReconPayTypeDto = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_BY_REC_ID_PAY_TYPE_TXN_TYPE);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 3);

                int sidx = 0;
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "RECON_ID", reconId);
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "PAY_TYPE", payType);
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "TXN_TYPE", txnType);
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    mvCdReconPayTypeDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql().getByReconIdPayType():" + e.ToString());
                throw new Exception("Exception in MvCdReconPayTypeDaoSql().getByReconIdPayType():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvCdReconPayTypeDaoSql().getByReconIdPayType()");
            return mvCdReconPayTypeDto;
        }

        /// <summary>
        /// Collects the distinct UPD_CNT values, optionally filtered by recon and by a list of
        /// transaction types. counter tracks how many placeholders were added so the parameter
        /// array has exactly that many slots. Example: reconId 5 with txntype "'M','H'" gives
        /// RECON_ID plus TXN_TYPE_0 and TXN_TYPE_1, three parameters. reconId 0 with a blank
        /// txntype adds no filter and returns the distinct values of the whole table.
        /// </summary>
        public int[] getUpdCntArrayByReconIdTxnType(int reconId, string txntype)
        {

            logger.debug("Entering MvCdReconPayTypeDaoSql().getUpdCntArrayByReconIdTxnType()");

            List<Int32> lst_mvCdReconPayTypeDto = new List<Int32>();

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            Int32 counter = 0;
            Int32 sidx = 0;
            try
            {
                string getCmd = GET_UPD_CNT_FOR_BY_RECONID_TXN_TYPE;
                List<string> txnTypes = new List<string>();
                // A recon id of zero or less means no recon filter.
                if (reconId > 0)
                {
                    getCmd = ConcateSqlQueryUtil.concateSqlQuery(getCmd, " RECON_ID = @RECON_ID ");
                    counter++;
                }
                if (StringUtil.isNotBlank(txntype))
                {
                    txnTypes = splitInList(txntype);
                    getCmd = ConcateSqlQueryUtil.concateSqlQuery(getCmd, " TXN_TYPE IN  ( " + inPlaceholders("TXN_TYPE_", txnTypes.Count) + ") ");
                    counter += txnTypes.Count;
                }
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, getCmd);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, counter);
                // Binding repeats the same conditions in the same order as the text built above,
                // so sidx ends exactly at counter.
                if (reconId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[sidx++], "RECON_ID", reconId);
                }
                for (int i = 0; i < txnTypes.Count; i++)
                {
                    _daoImpl.PopulateIDbDataParameter(param[sidx++], "TXN_TYPE_" + i, txnTypes[i]);
                }
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Read as int here, though rsToDto reads the same column as short.
                    lst_mvCdReconPayTypeDto.Add(_daoImpl.getIntValue(dr, "UPD_CNT"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql().getUpdCntArrayByReconIdTxnType():" + e.ToString());
                throw new Exception("Exception in MvCdReconPayTypeDaoSql().getUpdCntArrayByReconIdTxnType():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvCdReconPayTypeDaoSql().getUpdCntArrayByReconIdTxnType()");
            return lst_mvCdReconPayTypeDto.ToArray();
        }

        /// <summary>
        /// Returns the distinct UPD_CNT versions of the recon among its M and H rows, in database
        /// order since the query has no ORDER BY.
        /// </summary>
        public int[] getUpdCntArrayForDenomination(int reconId)
        {
            logger.debug("Entering MvCdReconPayTypeDaoSql().getUpdCntArrayForDenomination()");

            List<Int32> lst_mvCdReconPayTypeLst = new List<Int32>();

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, GET_UPD_CNT_FOR_DENOMINATION);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int sidx = 0;
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "RECON_ID", reconId);
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lst_mvCdReconPayTypeLst.Add(_daoImpl.getIntValue(dr, "UPD_CNT"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql().getUpdCntArrayForDenomination():" + e.ToString());
                throw new Exception("Exception in MvCdReconPayTypeDaoSql().getUpdCntArrayForDenomination():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvCdReconPayTypeDaoSql().getUpdCntArrayForDenomination()");
            return lst_mvCdReconPayTypeLst.ToArray();
        }


        /// <summary>
        /// Returns every version of the recon's rows for the one transaction type passed as status;
        /// the value is bound to TXN_TYPE, and no UPD_CNT filter is applied.
        /// </summary>
        public List<MvCdReconPayTypeDto> getMvCdreconPayTypebyReconId(int reconID, String status)
        {
            logger.debug("Entering MvCdReconPayTypeDaoSql().getMvCdreconPayTypebyReconId()");

            List<MvCdReconPayTypeDto> mvCdReconPayTypeDto = new List<MvCdReconPayTypeDto>();

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, GET_CD_RECON_PAY_TYPE_DTOS_BY_RECONID);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 2);

                int sidx = 0;
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "RECON_ID", reconID);
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "TXN_TYPE", status);
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    mvCdReconPayTypeDto.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql().getMvCdreconPayTypebyReconId():" + e.ToString());
                throw new Exception("Exception in MvCdReconPayTypeDaoSql().getMvCdreconPayTypebyReconId():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvCdReconPayTypeDaoSql().getMvCdreconPayTypebyReconId()");
            return mvCdReconPayTypeDto;
        }

        /// <summary>
        /// Does the same lookup for several transaction types at once. The array is joined into
        /// comma-separated text and split again by splitInList, so each value gets its own
        /// TXN_TYPE_n parameter. An empty array leaves only the recon filter and returns all of the
        /// recon's rows.
        /// </summary>
        public List<MvCdReconPayTypeDto> getMvCdreconPayTypebyReconId(int reconID, String[] statusary)
        {
            logger.debug("Entering MvCdReconPayTypeDaoSql().getMvCdreconPayTypebyReconId()");

            List<MvCdReconPayTypeDto> mvCdReconPayTypeDto = new List<MvCdReconPayTypeDto>();

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                string selectcmd = GET_CD_RECON_PAY_TYPE_DTOS_BY_RECONID_STATUS;
                List<string> statuses = new List<string>();
                if (statusary.Length != 0)
                {
                    statuses = splitInList(StringUtil.getCommaSeparatedStringFromArray(statusary));
                    selectcmd = selectcmd + " AND TXN_TYPE IN( " +
                    inPlaceholders("TXN_TYPE_", statuses.Count)
                    + " )";
                }
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, selectcmd);

                // One slot for RECON_ID plus one for each parsed status.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1 + statuses.Count);

                int sidx = 0;
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "RECON_ID", reconID);
                for (int i = 0; i < statuses.Count; i++)
                {
                    _daoImpl.PopulateIDbDataParameter(param[sidx++], "TXN_TYPE_" + i, statuses[i]);
                }
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    mvCdReconPayTypeDto.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql().getMvCdreconPayTypebyReconId():" + e.ToString());
                throw new Exception("Exception in MvCdReconPayTypeDaoSql().getMvCdreconPayTypebyReconId():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvCdReconPayTypeDaoSql().getMvCdreconPayTypebyReconId()");
            return mvCdReconPayTypeDto;
        }

        /// <summary>
        /// Returns, for each recon of the cash drawer, its pay-type rows of the given transaction
        /// type at that recon's latest version for that type. The join also selects the recon
        /// table's columns, but rsToDto reads only its fifteen columns by name.
        /// </summary>
        public List<MvCdReconPayTypeDto> getReconPayTypesUsingCashDrawerIdAndTransactionType(int cashDrawerId, string transactionType)
        {
            logger.debug("Entering MvCdReconPayTypeDaoSql().getReconPayTypesUsingCashDrawerIdAndTransactionType()");
            List<MvCdReconPayTypeDto> mvCdReconPayTypeDto = new List<MvCdReconPayTypeDto>();
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, GET_CD_RECOND_PAY_TYPES_USING_CASH_DRAWER_ID_AND_TXN_TYPE);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 2);

                int sidx = 0;
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "CASH_DR_ID", cashDrawerId);
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "TXN_TYPE", transactionType);
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    mvCdReconPayTypeDto.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql().getReconPayTypesUsingCashDrawerIdAndTransactionType():" + e.ToString());
                throw new Exception("Exception in MvCdReconPayTypeDaoSql().getReconPayTypesUsingCashDrawerIdAndTransactionType():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvCdReconPayTypeDaoSql().getReconPayTypesUsingCashDrawerIdAndTransactionType()");
            return mvCdReconPayTypeDto;
        }

        /// <summary>
        /// Returns every version of the recon's rows, limited to the listed pay types when payType
        /// is not blank. payType is comma-separated text, optionally quoted, that splitInList
        /// breaks into PAY_TYPE_0, PAY_TYPE_1 and so on. For "A,B" the query gets RECON_ID plus two
        /// pay-type parameters, three in all.
        /// </summary>
        public List<MvCdReconPayTypeDto> searchByKeyReconIdWthPayType(int reconID, String payType)
        {

            logger.debug("Entering MvCdReconPayTypeDaoSql().searchByKeyReconIdWthPayType()");

            List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoSrc = new List<MvCdReconPayTypeDto>();

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            
            try
            {
                string selectcmd = GET_CD_RECON_PAY_TYPE_DTOS_paytype;
                List<string> payTypes = new List<string>();

                if (StringUtil.isNotBlank(payType))
                {
                    payTypes = splitInList(payType);
                    // The base query already has its WHERE clause on RECON_ID, so only the IN
                    // condition is passed to concateSqlQuery.
                    selectcmd = ConcateSqlQueryUtil.concateSqlQuery(selectcmd, " PAY_TYPE IN  ( " +
                    inPlaceholders("PAY_TYPE_", payTypes.Count) + ") ");
                }

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, selectcmd);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1 + payTypes.Count);

                int sidx = 0;
                _daoImpl.PopulateIDbDataParameter(param[sidx++], "RECON_ID", reconID);                
                for (int i = 0; i < payTypes.Count; i++)
                {
                    _daoImpl.PopulateIDbDataParameter(param[sidx++], "PAY_TYPE_" + i, payTypes[i]);
                }
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    mvCdReconPayTypeDtoSrc.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCdReconPayTypeDaoSql().searchByKeyReconIdWthPayType():" + e.ToString());
                throw new Exception("Exception in MvCdReconPayTypeDaoSql().searchByKeyReconIdWthPayType():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting MvCdReconPayTypeDaoSql().searchByKeyReconIdWthPayType()");
            return mvCdReconPayTypeDtoSrc;
        }
     }
}
