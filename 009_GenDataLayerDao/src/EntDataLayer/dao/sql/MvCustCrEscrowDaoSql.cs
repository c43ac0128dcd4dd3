/*
 * Reads and writes rows of the dbo.MV_CUST_CR_ESCROW table, one escrow record per ESCROW_NBR,
 * using the connection, command and parameter helpers inherited from BasicDaoSql. Each public
 * method opens its own connection, binds named parameters, runs its statement and disposes the
 * command and closes the connection in a finally block, so no connection is held between calls.
 * Reads pass each row through rsToDto, the single place where columns become MvCustCrEscrowDto
 * properties, while insert and update bind the same 23 columns the other way. Insert draws a new
 * key from getCustCrEscrowIdSeq when the DTO has none. Caught errors are logged with the input
 * values and rethrown as a plain Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenDataLayer.Dao.Sql;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;

namespace EntDataLayer.dao.sql
{
    /// <summary>
    /// This is a Sql Dao implementation of the MvCustCrEscrowDao
    /// </summary>
    public class MvCustCrEscrowDaoSql : BasicDaoSql, MvCustCrEscrowDao
    {
        /// <summary>
        /// Static, so all instances share it; it writes the entry and exit debug lines and the
        /// fatal line before each rethrow.
        /// </summary>
        private static AppLogger logger =
            new AppLogger(typeof(MvCustCrEscrowDaoSql));

        /// <summary>
        /// The column list and the @-placeholder list must keep the same order and count, 23 each;
        /// insertMvCustCrEscrowDto fills one parameter per placeholder, so a new column means
        /// changing both lists, the count passed to CreateDBParameter and the populate calls.
        /// </summary>
        private static string SQL_INSERT_MV_CUST_CR_ESCROW = @"Insert into dbo.MV_CUST_CR_ESCROW
            (APP_TYPE,
             CAN,
             CR_AMT_CUR,
             CR_AMT_PREV,
             CR_DT,
             CREATE_TS,
             CREATE_USERID,
             ESCROW_NBR,
             ESCROW_PAY_TYPE,
             ESCROW_STAT_IND,
             FINANCIAL_TRANS,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             PAY_REF_ID,
             PRE_PAY_IND,
             PRE_PAY_SESSION_NBR,
             REFUND_IND,
             TRANS_DT,
             WORKSTATION_ID,
             OFFICE_ID,
             SESSION_NBR,
             SRVC_TRANS_ID,
             ESCROW_REASON
            )
            values
            (@APP_TYPE,
             @CAN,
             @CR_AMT_CUR,
             @CR_AMT_PREV,
             @CR_DT,
             @CREATE_TS,
             @CREATE_USERID,
             @ESCROW_NBR,
             @ESCROW_PAY_TYPE,
             @ESCROW_STAT_IND,
             @FINANCIAL_TRANS,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @PAY_REF_ID,
             @PRE_PAY_IND,
             @PRE_PAY_SESSION_NBR,
             @REFUND_IND,
             @TRANS_DT,
             @WORKSTATION_ID,
             @OFFICE_ID,
             @SESSION_NBR,
             @SRVC_TRANS_ID,
             @ESCROW_REASON)";
        /// <summary>
        /// Select * returns every column, and rsToDto reads them by name, so the table's column
        /// order does not matter, but each name rsToDto reads must exist.
        /// </summary>
        private static string SQL_GET_MV_CUST_CR_ESCROW = @"Select * from dbo.MV_CUST_CR_ESCROW
            where ESCROW_NBR = @ESCROW_NBR";
        /// <summary>
        /// ESCROW_NBR is the key and appears only in the where clause; every other column,
        /// including CREATE_TS and CREATE_USERID, is overwritten from the DTO, so callers must
        /// carry the original creation values in the DTO or those values are replaced.
        /// </summary>
        private static string SQL_UPDATE_MV_CUST_CR_ESCROW = @"Update dbo.MV_CUST_CR_ESCROW
            set APP_TYPE = @APP_TYPE,
                CAN = @CAN,
                CR_AMT_CUR = @CR_AMT_CUR,
                CR_AMT_PREV = @CR_AMT_PREV,
                CR_DT = @CR_DT,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                ESCROW_PAY_TYPE = @ESCROW_PAY_TYPE,
                ESCROW_STAT_IND = @ESCROW_STAT_IND,
                FINANCIAL_TRANS = @FINANCIAL_TRANS,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                PAY_REF_ID = @PAY_REF_ID,
                PRE_PAY_IND = @PRE_PAY_IND,
                PRE_PAY_SESSION_NBR = @PRE_PAY_SESSION_NBR,
                REFUND_IND = @REFUND_IND,
                TRANS_DT = @TRANS_DT,
                WORKSTATION_ID = @WORKSTATION_ID,
                OFFICE_ID = @OFFICE_ID,
                SESSION_NBR = @SESSION_NBR,
                SRVC_TRANS_ID = @SRVC_TRANS_ID,
                ESCROW_REASON = @ESCROW_REASON
            where ESCROW_NBR = @ESCROW_NBR
";
        private static string SQL_DELETE_MV_CUST_CR_ESCROW = @"Delete from dbo.MV_CUST_CR_ESCROW
            where ESCROW_NBR = @ESCROW_NBR";
        /// <summary>
        /// Passed as command text to CreateDBCommand; getCustCrEscrowIdSeq expects it to return a
        /// row with a column named seq.
        /// </summary>
        private static string GET_CUST_CR_ESCROW_ID_SEQ = "dbo.MV_CCR_ESCROW_SEQUENCE";
        private static string GET_ESCROW_DTOS = @"SELECT * FROM dbo.MV_CUST_CR_ESCROW A "+
                                 " WHERE CAN = @CAN "+
                                 " AND ESCROW_STAT_IND = @ESCROW_STAT_IND "+
                                 " AND ESCROW_NBR IN (SELECT ESCROW_NBR FROM dbo.MV_CUST_CR_ESCROW B "+
                                 " WHERE A.ESCROW_PAY_TYPE = B.ESCROW_PAY_TYPE AND A.APP_TYPE = B.APP_TYPE)";

        /// <summary>
        /// Insert a record into the MV_CUST_CR_ESCROW table.
        /// </summary>
        /// <param name="mvCustCrEscrowDto">
        /// The record to be inserted.
        /// </param>
        public void insertMvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrowDto)
        {
            logger.debug("Entering MvCustCrEscrowDaoSql.insertMvCustCrEscrowDto()");
            DbConnection cn = null;
            DbCommand cmd = null;
            try
            {
                // Zero means the DTO has no key yet: the next sequence value is fetched on a
                // separate connection and written back into the DTO, so after the call the
                // caller's object holds the number of the inserted row. A nonzero EscrowNbr is
                // inserted as given.
                if (mvCustCrEscrowDto.EscrowNbr == 0)
                {
                    mvCustCrEscrowDto.EscrowNbr = getCustCrEscrowIdSeq();
                }
                cn = getDatabaseConnection();
                cmd = CreateDBCommand(cn, SQL_INSERT_MV_CUST_CR_ESCROW);
                // One parameter per placeholder, 23 in all; cntPara walks the array so each
                // populate call fills the next slot, and a call past the end would throw
                // IndexOutOfRangeException, which the DbException handler below does not catch.
                DbParameter[] paras = CreateDBParameter(cmd, 23);
                int cntPara = 0;
                PopulateDBParameter(paras[cntPara++], "APP_TYPE", mvCustCrEscrowDto.AppType);
                PopulateDBParameter(paras[cntPara++], "CAN", mvCustCrEscrowDto.Can);
                PopulateDBParameter(paras[cntPara++], "CR_AMT_CUR", mvCustCrEscrowDto.CrAmtCur);
                PopulateDBParameter(paras[cntPara++], "CR_AMT_PREV", mvCustCrEscrowDto.CrAmtPrev);
                PopulateDBParameter(paras[cntPara++], "CR_DT", mvCustCrEscrowDto.CrDt);
                PopulateDBParameter(paras[cntPara++], "CREATE_TS", mvCustCrEscrowDto.CreateTs);
                PopulateDBParameter(paras[cntPara++], "CREATE_USERID", mvCustCrEscrowDto.CreateUserid);
                PopulateDBParameter(paras[cntPara++], "ESCROW_NBR", mvCustCrEscrowDto.EscrowNbr);
                PopulateDBParameter(paras[cntPara++], "ESCROW_PAY_TYPE", mvCustCrEscrowDto.EscrowPayType);
                PopulateDBParameter(paras[cntPara++], "ESCROW_STAT_IND", mvCustCrEscrowDto.EscrowStatInd);
                // Property and column names differ here: FinTransId feeds FINANCIAL_TRANS, and
                // below PrePaySessionId feeds PRE_PAY_SESSION_NBR.
                PopulateDBParameter(paras[cntPara++], "FINANCIAL_TRANS", mvCustCrEscrowDto.FinTransId);
                PopulateDBParameter(paras[cntPara++], "LAST_UPD_TS", mvCustCrEscrowDto.LastUpdTs);
                PopulateDBParameter(paras[cntPara++], "LAST_UPD_USERID", mvCustCrEscrowDto.LastUpdUserid);
                PopulateDBParameter(paras[cntPara++], "PAY_REF_ID", mvCustCrEscrowDto.PayRefId);
                PopulateDBParameter(paras[cntPara++], "PRE_PAY_IND", mvCustCrEscrowDto.PrePayInd);
                PopulateDBParameter(paras[cntPara++], "PRE_PAY_SESSION_NBR", mvCustCrEscrowDto.PrePaySessionId);
                PopulateDBParameter(paras[cntPara++], "REFUND_IND", mvCustCrEscrowDto.RefundInd);
                PopulateDBParameter(paras[cntPara++], "TRANS_DT", mvCustCrEscrowDto.TransDt);
                PopulateDBParameter(paras[cntPara++], "WORKSTATION_ID", mvCustCrEscrowDto.WorkstationId);
                PopulateDBParameter(paras[cntPara++], "OFFICE_ID", mvCustCrEscrowDto.OfficeId);
                PopulateDBParameter(paras[cntPara++], "SESSION_NBR", mvCustCrEscrowDto.SessionNbr);
                PopulateDBParameter(paras[cntPara++], "SRVC_TRANS_ID", mvCustCrEscrowDto.SrvcTransId);
                PopulateDBParameter(paras[cntPara++], "ESCROW_REASON", mvCustCrEscrowDto.EscrowReason);
                cmd.Parameters.AddRange(paras);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // StringUtil.InvokeMethods puts the DTO's values into the log line so the failing
                // record can be seen; only DbException is caught here, so other exceptions pass
                // through unlogged, though the finally block still runs.
                logger.fatal("Exception in MvCustCrEscrowDaoSql.insertMvCustCrEscrowDto()-Data[" +
                        StringUtil.InvokeMethods(mvCustCrEscrowDto) + "]:" + e.Message);
                throw new Exception("Exception in MvCustCrEscrowDaoSql.insertMvCustCrEscrowDto():" + e.Message, e);
            }
            finally
            {
                // Cleanup runs on success and on failure; the null checks cover a failure that
                // happens before the command or connection was created.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (cn != null)
                {
                    cn.Close();
                }
            }
            logger.debug("Exiting MvCustCrEscrowDaoSql.insertMvCustCrEscrowDto()");
        }

        /// <summary>
        /// Returns the next escrow number by reading the seq column of the first row the sequence
        /// command returns; if no row comes back the result stays 0.
        /// </summary>
        public int getCustCrEscrowIdSeq()
        {
            logger.debug("Entering MvCustCrEscrowDaoSql.getCustCrEscrowIdSeq()");
            int returnNbr = 0;
            DbConnection cn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                cn = getDatabaseConnection();
                cmd = this.CreateDBCommand(cn, GET_CUST_CR_ESCROW_ID_SEQ);               
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Convert.ToInt32 throws if seq is DBNull or does not fit in an int; the
                    // general catch below logs and wraps that case.
                    returnNbr = Convert.ToInt32(dr["seq"]);
                }
            }
            catch (DbException e)
            {
                // DbException is caught first so database errors get their own message; the catch
                // below takes every other exception.
                logger.fatal("DbException in MvCustCrEscrowDaoSql.getCustCrEscrowIdSeq():" + e);
                throw new Exception("DbException in MvCustCrEscrowDaoSql.getCustCrEscrowIdSeq():" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCustCrEscrowDaoSql.getCustCrEscrowIdSeq():" + e);
                throw new Exception("Exception in MvCustCrEscrowDaoSql.getCustCrEscrowIdSeq():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (cn != null)
                {
                    cn.Close();
                }
            }
            logger.debug("Exiting MvCustCrEscrowDaoSql.getCustCrEscrowIdSeq()");
            return returnNbr;
        }

        /// <summary>
        /// Gets a record from the MV_CUST_CR_ESCROW table matching the specified id.
        /// </summary>
        /// <param name="escrowNbr">
        /// The escrowNbr of the record to be fetched.
        /// </param>       
        public MvCustCrEscrowDto getMvCustCrEscrowDto(int escrowNbr)
        {
            logger.debug("Entering MvCustCrEscrowDaoSql.getMvCustCrEscrowDto()");
            // paramMap only feeds the error log through StringUtil.GiveStringOfParas; the query
            // itself gets its value through paras.
            Dictionary<string, Object> paramMap = new Dictionary<string, object>();
            paramMap.Add("escrowNbr", escrowNbr);
            MvCustCrEscrowDto mvCustCrEscrowDto = null;
            DbConnection cn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                cn = getDatabaseConnection();
                cmd = this.CreateDBCommand(cn, SQL_GET_MV_CUST_CR_ESCROW);
                DbParameter[] paras = CreateDBParameter(cmd, 1);
                int cntPara = 0;
                PopulateDBParameter(paras[cntPara++], "ESCROW_NBR", escrowNbr);
                cmd.Parameters.AddRange(paras);
                dr = cmd.ExecuteReader();
                // Only the first row is mapped; with no matching row mvCustCrEscrowDto stays null
                // and the method returns null.
                if (dr.Read())
                {
                    mvCustCrEscrowDto = this.rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvCustCrEscrowDaoSql.getMvCustCrEscrowDto()-Data[" +
                    StringUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new Exception("Exception in MvCustCrEscrowDaoSql.getMvCustCrEscrowDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (cn != null)
                {
                    cn.Close();
                }
            }
            logger.debug("Exiting MvCustCrEscrowDaoSql.getMvCustCrEscrowDto()");
            return mvCustCrEscrowDto;
        }

        /// <summary>
        /// Update data in MV_CUST_CR_ESCROW for the given record.
        /// </summary>
        /// <param name="mvCustCrEscrowDto">
        /// The record to be updated.
        /// </param>       
        public void updateMvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrowDto)
        {
            logger.debug("Entering MvCustCrEscrowDaoSql.updateMvCustCrEscrowDto()");
            DbConnection cn = null;
            DbCommand cmd = null;
            try
            {
                cn = getDatabaseConnection();
                cmd = this.CreateDBCommand(cn, SQL_UPDATE_MV_CUST_CR_ESCROW);
                // Same 23 columns as the insert, but ESCROW_NBR sits after WORKSTATION_ID in the
                // array; each parameter is given the name of its placeholder in
                // SQL_UPDATE_MV_CUST_CR_ESCROW.
                DbParameter[] paras = this.CreateDBParameter(cmd, 23);
                int cntPara = 0;
                PopulateDBParameter(paras[cntPara++], "APP_TYPE", mvCustCrEscrowDto.AppType);
                PopulateDBParameter(paras[cntPara++], "CAN", mvCustCrEscrowDto.Can);
                PopulateDBParameter(paras[cntPara++], "CR_AMT_CUR", mvCustCrEscrowDto.CrAmtCur);
                PopulateDBParameter(paras[cntPara++], "CR_AMT_PREV", mvCustCrEscrowDto.CrAmtPrev);
                PopulateDBParameter(paras[cntPara++], "CR_DT", mvCustCrEscrowDto.CrDt);
                PopulateDBParameter(paras[cntPara++], "CREATE_TS", mvCustCrEscrowDto.CreateTs);
                PopulateDBParameter(paras[cntPara++], "CREATE_USERID", mvCustCrEscrowDto.CreateUserid);
                PopulateDBParameter(paras[cntPara++], "ESCROW_PAY_TYPE", mvCustCrEscrowDto.EscrowPayType);
                PopulateDBParameter(paras[cntPara++], "ESCROW_STAT_IND", mvCustCrEscrowDto.EscrowStatInd);
                PopulateDBParameter(paras[cntPara++], "FINANCIAL_TRANS", mvCustCrEscrowDto.FinTransId);
                PopulateDBParameter(paras[cntPara++], "LAST_UPD_TS", mvCustCrEscrowDto.LastUpdTs);
                PopulateDBParameter(paras[cntPara++], "LAST_UPD_USERID", mvCustCrEscrowDto.LastUpdUserid);
                PopulateDBParameter(paras[cntPara++], "PAY_REF_ID", mvCustCrEscrowDto.PayRefId);
                PopulateDBParameter(paras[cntPara++], "PRE_PAY_IND", mvCustCrEscrowDto.PrePayInd);
                PopulateDBParameter(paras[cntPara++], "PRE_PAY_SESSION_NBR", mvCustCrEscrowDto.PrePaySessionId);
                PopulateDBParameter(paras[cntPara++], "REFUND_IND", mvCustCrEscrowDto.RefundInd);
                PopulateDBParameter(paras[cntPara++], "TRANS_DT", mvCustCrEscrowDto.TransDt);
                PopulateDBParameter(paras[cntPara++], "WORKSTATION_ID", mvCustCrEscrowDto.WorkstationId);
                PopulateDBParameter(paras[cntPara++], "ESCROW_NBR", mvCustCrEscrowDto.EscrowNbr);
                PopulateDBParameter(paras[cntPara++], "OFFICE_ID", mvCustCrEscrowDto.OfficeId);
                PopulateDBParameter(paras[cntPara++], "SESSION_NBR", mvCustCrEscrowDto.SessionNbr);
                PopulateDBParameter(paras[cntPara++], "SRVC_TRANS_ID", mvCustCrEscrowDto.SrvcTransId);
                PopulateDBParameter(paras[cntPara++], "ESCROW_REASON", mvCustCrEscrowDto.EscrowReason);
                cmd.Parameters.AddRange(paras);
                // The affected-row count is discarded: an EscrowNbr with no matching row updates
                // nothing and raises no error.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvCustCrEscrowDaoSql.updateMvCustCrEscrowDto()-Data[" +
                        StringUtil.InvokeMethods(mvCustCrEscrowDto) + "]:" + e.Message);
                throw new Exception("Exception in MvCustCrEscrowDaoSql.updateMvCustCrEscrowDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (cn != null)
                {
                    cn.Close();
                }
            }
            logger.debug("Exiting MvCustCrEscrowDaoSql.updateMvCustCrEscrowDto()");
        }

        /// <summary>
        /// Delete matching records from MV_CUST_CR_ESCROW.
        /// </summary>
        /// <param name="escrowNbr">
        /// The escrowNbr to be used to select records to be deleted.
        /// </param>        
        public void deleteMvCustCrEscrowDto(int escrowNbr)
        {
            logger.debug("Entering MvCustCrEscrowDaoSql.deleteMvCustCrEscrowDto()");
            Dictionary<string, Object> paramMap = new Dictionary<string, object>();
            paramMap.Add("escrowNbr", escrowNbr);
            DbConnection cn = null;
            DbCommand cmd = null;
            try
            {
                cn = getDatabaseConnection();
                cmd = this.CreateDBCommand(cn, SQL_DELETE_MV_CUST_CR_ESCROW);
                DbParameter[] paras = CreateDBParameter(cmd, 1);
                int cntPara = 0;
                PopulateDBParameter(paras[cntPara++], "ESCROW_NBR", escrowNbr);
                cmd.Parameters.AddRange(paras);
                // Removes every row with this ESCROW_NBR; a number with no row deletes nothing and
                // raises no error, since the row count is ignored.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvCustCrEscrowDaoSql.deleteMvCustCrEscrowDto()-Data[" +
                    StringUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new Exception("Exception in MvCustCrEscrowDaoSql.deleteMvCustCrEscrowDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (cn != null)
                {
                    cn.Close();
                }
            }
            logger.debug("Exiting MvCustCrEscrowDaoSql.deleteMvCustCrEscrowDto()");
        }

        /// <summary>
        /// This method creates MvCustCrEscrowDto from a DbDataReader
        /// row.
        /// </summary>
        /// <param name="dr">
        /// A row from DbDataReader.
        /// </param>
        /// <returns>
        /// MvCustCrEscrowDto set to values in the record from the passed dr.
        /// </returns>
        private MvCustCrEscrowDto rsToDto(DbDataReader dr)
        {
            // Returns null only when dr is null; otherwise it maps the reader's current row, so
            // the caller must first call Read and get true. FINANCIAL_TRANS, SESSION_NBR and
            // SRVC_TRANS_ID are read with getIntNullableValue, the other int columns with
            // getIntValue.
            MvCustCrEscrowDto mvCustCrEscrowDto = null;
            if (dr != null)
            {
                mvCustCrEscrowDto = new MvCustCrEscrowDto();
                mvCustCrEscrowDto.AppType = getStringValue(dr, "APP_TYPE");
                mvCustCrEscrowDto.Can = getIntValue(dr, "CAN");
                mvCustCrEscrowDto.CrAmtCur = getDecimalValue(dr, "CR_AMT_CUR");
                mvCustCrEscrowDto.CrAmtPrev = getDecimalValue(dr, "CR_AMT_PREV");
                mvCustCrEscrowDto.CrDt = getDateTimeValue(dr, "CR_DT");
                mvCustCrEscrowDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                mvCustCrEscrowDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                mvCustCrEscrowDto.EscrowNbr = getIntValue(dr, "ESCROW_NBR");
                mvCustCrEscrowDto.EscrowPayType = getStringValue(dr, "ESCROW_PAY_TYPE");
                mvCustCrEscrowDto.EscrowStatInd = getStringValue(dr, "ESCROW_STAT_IND");
                mvCustCrEscrowDto.FinTransId = getIntNullableValue(dr, "FINANCIAL_TRANS");
                mvCustCrEscrowDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mvCustCrEscrowDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mvCustCrEscrowDto.PayRefId = getIntValue(dr, "PAY_REF_ID");
                mvCustCrEscrowDto.PrePayInd = getStringValue(dr, "PRE_PAY_IND");
                mvCustCrEscrowDto.PrePaySessionId = getIntValue(dr, "PRE_PAY_SESSION_NBR");
                mvCustCrEscrowDto.RefundInd = getStringValue(dr, "REFUND_IND");
                mvCustCrEscrowDto.TransDt = getDateTimeValue(dr, "TRANS_DT");
                mvCustCrEscrowDto.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
                mvCustCrEscrowDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mvCustCrEscrowDto.SessionNbr = getIntNullableValue(dr, "SESSION_NBR");
                mvCustCrEscrowDto.SrvcTransId = getIntNullableValue(dr, "SRVC_TRANS_ID");
                mvCustCrEscrowDto.EscrowReason = getStringValue(dr, "ESCROW_REASON");
            }
            return mvCustCrEscrowDto;
        }

        /// <summary>
        /// Returns the customer's escrow rows that have the given status, with the highest escrow
        /// number first, optionally narrowed to the listed pay types and app types. An empty list
        /// adds no IN condition, so it means no filter on that column rather than no match. When
        /// considerCurAmtF is false only rows with CR_AMT_CUR above zero are kept; when true the
        /// amount is not checked.
        /// </summary>
        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can,
            List<string> programArea, List<int> sessionId, List<string> paymentList, string escrowPaymentStatus,
            bool considerCurAmtF)
        {
            List<MvCustCrEscrowDto> dtoList = new List<MvCustCrEscrowDto>();
            DbConnection cn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            int intCntr = 0;
            try
            {
                // Placeholder names are numbered by list position and must match the names used in
                // the populate loops below; only the list values go through parameters, never into
                // the SQL text. Example: programArea [A, B] and paymentList [X] give
                // @APP_TYPE_0,@APP_TYPE_1 and @ESCROW_PAY_TYPE_0.
                List<string> programParas = new List<string>();
                for (int i = 0; i < programArea.Count; i++)
                {
                    programParas.Add("@APP_TYPE_" + i);
                }
                List<string> paymentParas = new List<string>();
                for (int i = 0; i < paymentList.Count; i++)
                {
                    paymentParas.Add("@ESCROW_PAY_TYPE_" + i);
                }
                String strPrograms = String.Join(",", programParas);
                String strPayments = String.Join(",", paymentParas);
                string sqlWhereClause = GET_ESCROW_DTOS;
                // String.Join over an empty list returns an empty string, so length zero means the
                // list was empty and the IN clause is left out, because IN with nothing inside is
                // not valid SQL. With the example above the SQL gains AND ESCROW_PAY_TYPE IN
                // (@ESCROW_PAY_TYPE_0) AND APP_TYPE IN (@APP_TYPE_0,@APP_TYPE_1).
                if (strPayments.Length > 0)
                {
                    sqlWhereClause = sqlWhereClause + "  AND " +
                        "ESCROW_PAY_TYPE IN (" + strPayments + ") ";
                }
                if (strPrograms.Length > 0)
                {
                    sqlWhereClause = sqlWhereClause + " AND APP_TYPE IN (" + strPrograms + ") ";
                }
                if(!considerCurAmtF)
                {
                    sqlWhereClause = sqlWhereClause + " AND CR_AMT_CUR > 0.00 ";
                }
                // Descending order puts the highest escrow number first in the returned list.
                sqlWhereClause = sqlWhereClause + " order by ESCROW_NBR desc";
                cn = getDatabaseConnection();
                cmd = CreateDBCommand(cn, sqlWhereClause);
                // Two fixed parameters plus one per list entry; with the example above that is 2 +
                // 1 + 2 = 5, filled in the order CAN, ESCROW_STAT_IND, pay types, then app types.
                DbParameter[] paras = CreateDBParameter(cmd, 2 + paymentList.Count + programArea.Count);
                PopulateDBParameter(paras[intCntr++], "CAN", can);
                PopulateDBParameter(paras[intCntr++], "ESCROW_STAT_IND", escrowPaymentStatus);
                for (int i = 0; i < paymentList.Count; i++)
                {
                    PopulateDBParameter(paras[intCntr++], "ESCROW_PAY_TYPE_" + i, paymentList[i]);
                }
                for (int i = 0; i < programArea.Count; i++)
                {
                    PopulateDBParameter(paras[intCntr++], "APP_TYPE_" + i, programArea[i]);
                }
                cmd.Parameters.AddRange(paras);
                dr = cmd.ExecuteReader();
                // Every matching row is mapped and added, so no match gives an empty list, not
                // null.
                while (dr.Read())
                {
                    MvCustCrEscrowDto returnDto = rsToDto(dr);
                    dtoList.Add(returnDto);
                }
            }
            catch (Exception e)
            {
                // Catches every exception, not only DbException, so a null list argument also
                // reaches the caller as the wrapped Exception.
                logger.fatal("Exception while fetching InvoiceDaoSpringImpl.getMaxAvailableProcessedCustCrEscrowDtoList() from database.", e);
                throw new Exception("Exception while InvoiceDaoSpringImpl.getMaxAvailableProcessedCustCrEscrowDtoList() from database." + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (cn != null)
                {
                    cn.Close();
                }
            }
            return dtoList;
        }
    }

    }
