/*
 * Reads, writes and deletes rows of coo.MCS_REFUND_TRANS, moving each row in and out of
 * McsRefundTransDto. Every public method that reaches the database opens its own connection
 * through getDatabaseConnection, builds a text command with named parameters, runs it, and in a
 * finally block closes the reader, cancels or disposes the command and closes the connection.
 * Single-row writes share one parameter builder, setStatement; reads go through one of three row
 * mappers that differ in how they handle NULL columns and which columns they read. The batch
 * update methods run one UPDATE per DTO over a single connection and either return true or throw.
 * No state is kept between calls apart from the static logger and the SQL text fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PermitDataLayer.Dao;
using System.Data;
using System.Data.Common;
using GenUtil.Dto;
using GenUtil.Util;
using PermitGenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements PermitRefundTransDao on top of BasicDaoSql, whose getDatabaseConnection,
    /// getParameterString, CreateDBCommand, CreateDBParameter and PopulateDBParameter helpers the
    /// methods below depend on for connections and parameters.
    /// </summary>
    public class PermitRefundTransDaoSql : BasicDaoSql, PermitRefundTransDao
    {
        /// <summary>
        /// Shared by all instances. Each public method except findRefunds logs entry and exit at
        /// debug level and, on failure, logs at fatal level with its inputs before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitRefundTransDaoSql));

        /// <summary>
        /// The column list and the VALUES list are in the same order, and each of the twelve
        /// placeholders is bound by setStatement. The placeholder names end in _IN, which is the
        /// suffix setStatement uses.
        /// </summary>
        private static String INSERT_REFUND = "INSERT INTO coo.MCS_REFUND_TRANS("
           + "REFUND_TRANS,FINANCIAL_TRANS,REFUND_M,REFUND_APPV_USERID,WARRANT_NBR,REFUND_TYPE_IND,"
           + "REFUND_STATUS_IND,REFUND_STATUS_DT,CREATE_TS,CREATE_USERID,LAST_UPD_TS,LAST_UPD_USERID)"
           + "VALUES(@REFUND_TRANS_IN,@FINANCIAL_TRANS_IN,@REFUND_M_IN,@REFUND_APPV_USERID_IN,"
           + "@WARRANT_NBR_IN,@REFUND_TYPE_IND_IN,@REFUND_STATUS_IND_IN,@REFUND_STATUS_DT_IN,"
           + "@CREATE_TS_IN,@CREATE_USERID_IN,@LAST_UPD_TS_IN,@LAST_UPD_USERID_IN)";

        /// <summary>
        /// The alias REFUND_TRANS_IN is the column name fetchMaxRefundTrans reads back, so the
        /// alias and that read must change together.
        /// </summary>
        private static String GET_MAX_REFUND_TRANS = " SELECT MAX(REFUND_TRANS) AS REFUND_TRANS_IN"
                + " FROM coo.MCS_REFUND_TRANS";

        /// <summary>
        /// Selects every column so that rsToDto can read each one by name. At most one row is
        /// expected per key, and getRefund uses only the first.
        /// </summary>
        private static String GET_REFUND_TRANS = "  SELECT * FROM coo.MCS_REFUND_TRANS WHERE REFUND_TRANS = @REFUND_TRANS_IN";
        /// <summary>
        /// Deletes by key only. A key that matches no row is not an error here.
        /// </summary>
        private static String DELETE_REFUND = " DELETE FROM coo.MCS_REFUND_TRANS"
                + " WHERE REFUND_TRANS = @REFUND_TRANS_IN";

        /// <summary>
        /// Overwrites every column of the row, including CREATE_TS and CREATE_USERID. The DTO
        /// passed to updateRefund must therefore carry the row's existing creation values, or they
        /// are replaced. It shares the twelve _IN parameters with INSERT_REFUND, and
        /// REFUND_TRANS_IN is used here only in the WHERE clause.
        /// </summary>
        private String UPDATE_REFUND = "Update coo.MCS_REFUND_TRANS set FINANCIAL_TRANS=@FINANCIAL_TRANS_IN, "
                + "REFUND_M = @REFUND_M_IN, REFUND_APPV_USERID = @REFUND_APPV_USERID_IN, WARRANT_NBR = @WARRANT_NBR_IN, "
                + "REFUND_TYPE_IND = @REFUND_TYPE_IND_IN, REFUND_STATUS_IND = @REFUND_STATUS_IND_IN, REFUND_STATUS_DT = @REFUND_STATUS_DT_IN, "
                + " CREATE_TS = @CREATE_TS_IN, CREATE_USERID = @CREATE_USERID_IN, LAST_UPD_TS = @LAST_UPD_TS_IN, "
                + " LAST_UPD_USERID = @LAST_UPD_USERID_IN where REFUND_TRANS = @REFUND_TRANS_IN";

        /// <summary>
        /// Not SQL in the usual sense: getNewRefundTransId runs this text as a plain text command
        /// and converts the scalar it returns to an int.
        /// </summary>
        private static String SQL_REFUND_TRANS_ID = "coo.REFUND_TRANS_SEQUENCE";

        /// <summary>
        /// Returns refunds of any type and status for one financial transaction.
        /// getRefundDetailForInquiry binds the parameter under the name FINANCIAL_TRANS, without
        /// the _IN suffix.
        /// </summary>
        private static String GET_REFUND_DETAIL_FOR_IFTA_INQUIRY = "SELECT * FROM coo.MCS_REFUND_TRANS WHERE "
            + "FINANCIAL_TRANS = @FINANCIAL_TRANS ";

        /// <summary>
        /// Same lookup as the inquiry query, narrowed to rows whose status is exactly 'APV'.
        /// </summary>
        private static String GET_REFUND_DETAIL_FOR_BATCHPROCESS_INQUIRY = "SELECT * FROM coo.MCS_REFUND_TRANS"
             + " WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS AND REFUND_STATUS_IND='APV'";

        /// <summary>
        /// Changes only status, financial transaction, type, approver and last-update columns.
        /// Amount, warrant number, status date and creation columns are left as they are in the
        /// row. updateRefundTransDtos supplies the seven parameters.
        /// </summary>
        private static String SQL_UPDATE_REFUND_TRANS_RECORDS = "UPDATE MCS_REFUND_TRANS "
            + "SET REFUND_STATUS_IND = @REFUND_STATUS_IND, "
            + "FINANCIAL_TRANS = @FINANCIAL_TRANS, "
            + "REFUND_TYPE_IND = @REFUND_TYPE_IND, "
            + "REFUND_APPV_USERID = @REFUND_APPV_USERID, "
            + "LAST_UPD_TS = @LAST_UPD_TS, "
            + "LAST_UPD_USERID = @LAST_UPD_USERID "
            + "WHERE REFUND_TRANS = @REFUND_TRANS";

        /// <summary>
        /// Picks type 'E' rows in status 'APP' whose status date is strictly earlier than the bound
        /// run date, so a row dated exactly at the run date is excluded.
        /// </summary>
        private String GET_REFUND_DETAILS_ = "SELECT * FROM coo.MCS_REFUND_TRANS "
            + " WHERE REFUND_TYPE_IND = 'E' AND REFUND_STATUS_IND = 'APP' AND REFUND_STATUS_DT < @REFUND_STATUS_DT";

        /// <summary>
        /// Changes status, status date and last-update columns of one row by key.
        /// updateRefundTransDtosPostRegisterGeneration binds its five parameters.
        /// </summary>
        private static String SQL_UPDATE_REFUND_TRANS_POST_REG_GEN = " UPDATE MCS_REFUND_TRANS "
              + " SET REFUND_STATUS_IND = @REFUND_STATUS_IND, "
              + " REFUND_STATUS_DT = @REFUND_STATUS_DT, "
              + " LAST_UPD_TS = @LAST_UPD_TS, "
              + " LAST_UPD_USERID = @LAST_UPD_USERID "
              + " WHERE REFUND_TRANS = @REFUND_TRANS ";

        /// <summary>
        /// Same filter as GET_REFUND_DETAILS_ but for type 'I'. The embedded line break and spaces
        /// are only whitespace inside the SQL text.
        /// </summary>
        private string SQL_GET_REFUND_DETAILS_FOR_IRP = "SELECT * FROM MCS_REFUND_TRANS WHERE "
          + " REFUND_TYPE_IND = 'I'\r\n            AND REFUND_STATUS_IND='APP' AND REFUND_STATUS_DT < @REFUND_STATUS_DT";


        /// <summary>
        /// Same filter again for type 'V'. getRefundDetailForIRPVehicle maps its rows with
        /// rsToRefTransDtoForIRP.
        /// </summary>
        private string SQL_GET_REFUND_DETAILS_FOR_IRP_VEHICLE = "SELECT * FROM MCS_REFUND_TRANS WHERE "
            + " REFUND_TYPE_IND = 'V'\r\n            AND REFUND_STATUS_IND='APP' AND REFUND_STATUS_DT <@REFUND_STATUS_DT";

        /// <summary>
        /// getNewRefundRegSeqId runs this text as a command and converts the returned scalar to an
        /// int, the same way getNewRefundTransId does.
        /// </summary>
        private static string SQL_REFUNDREG_SEQ_ID = "coo.REFUNDREG_VEH_SEQUENCE";
        /// <summary>
        /// Changes status, status date and last-update columns. Unlike the post-register update,
        /// the status date here goes through getProperDate before it is bound.
        /// </summary>
        private static string SQL_UPDATE_REFUND_TRANS_RECORDS_FOR_DENIAL_LETTERS = "UPDATE MCS_REFUND_TRANS "
          + "SET REFUND_STATUS_IND = @REFUND_STATUS_IND, "
          + "LAST_UPD_TS = @LAST_UPD_TS, "
          + "LAST_UPD_USERID = @LAST_UPD_USERID, "
          + "REFUND_STATUS_DT = @REFUND_STATUS_DT "
          + "WHERE REFUND_TRANS = @REFUND_TRANS";

        /// <summary>
        /// Adds the twelve _IN parameters used by both INSERT_REFUND and UPDATE_REFUND to cStmt. It
        /// adds nothing unless methodName is null, and insertRefund and updateRefund both pass
        /// null. Any other value leaves the command without parameters.
        /// </summary>
        private void setStatement(string methodName, DbCommand cStmt, McsRefundTransDto refundTransDto)
        {


            // Apart from the null check, methodName is not read, so the parameter set is the same
            // for insert and update.
            if (methodName == null)
            {
                // One parameter per placeholder. Each is created from the command, so its type
                // matches the command's provider.
                DbParameter[] dbParams = new DbParameter[12];

                for (var i = 0; i <= 11; i++)
                {
                    dbParams[i] = cStmt.CreateParameter();
                }
                dbParams[0].ParameterName = getParameterString("REFUND_TRANS_IN");
                dbParams[0].Value = refundTransDto.getRefundTrans();

                dbParams[1].ParameterName = getParameterString("FINANCIAL_TRANS_IN");
                dbParams[1].Value = refundTransDto.getFinancialTrans();

                dbParams[2].ParameterName = getParameterString("REFUND_M_IN");
                dbParams[2].Value = refundTransDto.getRefundM();

                // The comparison is case-sensitive and runs on the raw status, before any ToUpper.
                // For example, a status of "app" stores an empty approver while the status itself
                // is written as "APP". Only "APP" and "DEN" keep the approver id.
                if (refundTransDto.RefundStatusInd == "APP" || refundTransDto.RefundStatusInd == "DEN")
                {
                    dbParams[3].ParameterName = getParameterString("REFUND_APPV_USERID_IN");
                    // Requires a non-null approver id when the status is "APP" or "DEN". A null
                    // here throws NullReferenceException, and the caller sees it wrapped in
                    // DaoException.
                    dbParams[3].Value = refundTransDto.getRefundAppvUserid().ToUpper();
                }

                else
                {
                    dbParams[3].ParameterName = getParameterString("REFUND_APPV_USERID_IN");
                    // For any other status, the approver column is written as an empty string, not
                    // as NULL.
                    dbParams[3].Value = "";
                }

                dbParams[4].ParameterName = getParameterString("WARRANT_NBR_IN");
                dbParams[4].Value = refundTransDto.getWarrantNbr();

                dbParams[5].ParameterName = getParameterString("REFUND_TYPE_IND_IN");
                // Type, status, creation user and last-update user are all upper-cased. Each must
                // be non-null, or ToUpper throws before the command runs.
                dbParams[5].Value = refundTransDto.getRefundTypeInd().ToUpper();

                dbParams[6].ParameterName = getParameterString("REFUND_STATUS_IND_IN");
                dbParams[6].Value = refundTransDto.getRefundStatusInd().ToUpper();

                dbParams[7].ParameterName = getParameterString("REFUND_STATUS_DT_IN");
                // Dates and timestamps are bound exactly as the DTO holds them, with no adjustment
                // such as getProperDate.
                dbParams[7].Value = refundTransDto.getRefundStatusDt();

                dbParams[8].ParameterName = getParameterString("CREATE_TS_IN");
                dbParams[8].Value = refundTransDto.getCreateTs();

                dbParams[9].ParameterName = getParameterString("CREATE_USERID_IN");
                dbParams[9].Value = refundTransDto.getCreateUserid().ToUpper();

                dbParams[10].ParameterName = getParameterString("LAST_UPD_TS_IN");
                dbParams[10].Value = refundTransDto.getLastUpdTs();

                dbParams[11].ParameterName = getParameterString("LAST_UPD_USERID_IN");
                dbParams[11].Value = refundTransDto.getLastUpdUserid().ToUpper();


                // Parameters are added only after all twelve are named and valued, so a
                // NullReferenceException on an earlier field leaves the command with no
                // parameters.
                cStmt.Parameters.AddRange(dbParams);
            }
        }

        /**
        * This method returns RefundDto for ResultSet.
        * @param rs
        * @return
        */
        private McsRefundTransDto rsToDto(DbDataReader rs)
        {
            // Returns null only when rs itself is null. Otherwise it builds a DTO from the
            // reader's current row, so the caller must have called Read() first.
            McsRefundTransDto refundTransDto = null;
            if (rs != null)
            {
                refundTransDto = new McsRefundTransDto();

                // Every column is read through the indexer and checked for DBNull. NULL becomes 0
                // for numbers, "" for strings and DateTime.MinValue for dates, so this mapper
                // never fails on a NULL column. Only getRefund uses it.
                refundTransDto.setRefundTrans(rs["REFUND_TRANS"] == DBNull.Value ? 0 : Convert.ToInt32(rs["REFUND_TRANS"]));
                refundTransDto.setFinancialTrans(rs["FINANCIAL_TRANS"] == DBNull.Value ? 0 : Convert.ToInt32(rs["FINANCIAL_TRANS"]));
                refundTransDto.setRefundM(rs["REFUND_M"] == DBNull.Value ? 0 : Convert.ToDecimal(rs["REFUND_M"]));
                refundTransDto.setRefundAppvUserid(rs["REFUND_APPV_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["REFUND_APPV_USERID"]));
                refundTransDto.setWarrantNbr(rs["WARRANT_NBR"] == DBNull.Value ? "" : Convert.ToString(rs["WARRANT_NBR"]));
                refundTransDto.setRefundTypeInd(rs["REFUND_TYPE_IND"] == DBNull.Value ? "" : Convert.ToString(rs["REFUND_TYPE_IND"]));
                refundTransDto.setRefundStatusInd(rs["REFUND_STATUS_IND"] == DBNull.Value ? "" : Convert.ToString(rs["REFUND_STATUS_IND"]));
                // A NULL status date comes back as DateTime.MinValue. Callers can test for that
                // value to detect an unset date.
                refundTransDto.setRefundStatusDt(rs["REFUND_STATUS_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["REFUND_STATUS_DT"]));
                refundTransDto.setCreateTs(rs["CREATE_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["CREATE_TS"]));
                refundTransDto.setCreateUserid(rs["CREATE_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["CREATE_USERID"]));
                refundTransDto.setLastUpdTs(rs["LAST_UPD_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
                refundTransDto.setLastUpdUserid(rs["LAST_UPD_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]));
               
            }
            return refundTransDto;
        }

        /// <summary>
        /// Inserts one refund row and returns the REFUND_TRANS that was inserted for it.
        /// The key is whatever the caller put on the DTO;
        /// nothing is generated here.
        /// </summary>
        public int insertRefund(McsRefundTransDto refundTransDto)
        {

            logger.debug("Entering in  RefundTransDaoDb2sp.insertRefund()");
            DbCommand cmd = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            int refundTransInd = 0;

            // The key is taken from the DTO before the insert. The same value is what the method
            // returns after a successful insert.
            int refundTrans = refundTransDto.getRefundTrans();

            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                cmd.CommandText = INSERT_REFUND;
                cmd.CommandType = CommandType.Text;
                // Binds all twelve columns from the DTO, so every NOT NULL rule of the table is
                // checked against the DTO's values.
                setStatement(null, cmd, refundTransDto);
                cmd.ExecuteNonQuery();
                // This returns the REFUND_TRANS bound in the insert itself.
                refundTransInd = refundTrans;
            }
            catch (DbException e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.insertRefund()-Data[" + StringUtil.InvokeMethods(refundTransDto) + "] " + e.Message, e);
                // A database error and any other failure, such as a NullReferenceException from
                // setStatement, are both rethrown as DaoException with the original as inner
                // exception.
                throw new DaoException("SQLException : RefundTransDaoDb2sp.insertPayment() : " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.insertRefund()-Data[" + StringUtil.InvokeMethods(refundTransDto) + "] " + e.Message, e);
                throw new DaoException("Exception : RefundTransDaoDb2sp.insertPayment() : " + e.Message, e);
            }

            finally
            {
                // Clean-up order is reader, then command, then connection. The reader is never
                // opened in this method, so only the command and connection steps do anything.
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending RefundTransDaoDb2sp.insertRefund()");
            return refundTransInd;
        }

        /// <summary>
        /// Returns the largest REFUND_TRANS in the table, or 0 when the table is empty. For
        /// example, rows with keys 5 and 9 give 9. No lock is taken, so the value may already be
        /// stale when the caller uses it.
        /// </summary>
        public int fetchMaxRefundTrans()
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.fetchMaxRefundTrans()");
            DbCommand cmd = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            int refundTrans = 0;

            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                cmd.CommandText = GET_MAX_REFUND_TRANS;
                cmd.CommandType = CommandType.Text;
                rs = cmd.ExecuteReader();
                // MAX always returns one row. The DBNull test covers the empty table, where that
                // row holds NULL.
                if (rs.Read())
                {
                    // Convert.ToInt32 throws if the maximum does not fit in an int, and that error
                    // is rethrown as DaoException.
                    refundTrans = rs["REFUND_TRANS_IN"] == DBNull.Value ? 0 : Convert.ToInt32(rs["REFUND_TRANS_IN"]);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.fetchMaxRefundTrans() from database." + e.Message, e);
                throw new DaoException("SQLException : IfRefundTransDaoDb2sp.fetchMaxRefundTrans(): " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.fetchMaxRefundTrans() from database." + e.Message, e);
                throw new DaoException("Exception : IfRefundTransDaoDb2sp.fetchMaxRefundTrans(): " + e.Message, e);
            }

            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending RefundTransDaoDb2sp.fetchMaxRefundTrans()");
            return refundTrans;
        }

        /// <summary>
        /// Rewrites all columns of the row whose REFUND_TRANS equals the DTO's key. If no row has
        /// that key, nothing changes and no error is raised.
        /// </summary>
        public void updateRefund(McsRefundTransDto refundTransDto)
        {
            DbConnection conn = null;
            DbCommand insStmt = null;

            logger.debug("Entering RefundTransDaoDb2sp.updateRefund()");
            try
            {
                conn = getDatabaseConnection();
                // Uses the base-class CreateDBCommand helper instead of conn.CreateCommand, and
                // then the same twelve-parameter binding as the insert.
                insStmt = CreateDBCommand(conn, UPDATE_REFUND);
                setStatement(null, insStmt, refundTransDto);
                insStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // All failures, database or not, are logged with the DTO's contents and rethrown
                // as DaoException.
                logger.fatal("Exception in RefundTransDaoDb2sp.updateRefund()-Data[" + StringUtil.InvokeMethods(refundTransDto) + "]:" + e.Message, e);
                throw new DaoException("Exception in RefundTransDaoDb2sp.updateRefund():" + e.Message, e);
            }

            finally
            {
                // This method disposes the command, whereas the sibling methods call Cancel on
                // theirs.
                if (insStmt != null)
                { insStmt.Dispose(); }
                if (conn != null)
                { conn.Close(); }
            }

            logger.debug("Exiting RefundTransDaoDb2sp.updateRefund()");
        }

        /// <summary>
        /// Returns the row with the given key mapped through rsToDto, or null when no row matches.
        /// </summary>
        public McsRefundTransDto getRefund(int refundTransId)
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.getRefund()");
            DbCommand cmd = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            McsRefundTransDto retVal = null;
            Dictionary<string, object> argsList = new Dictionary<string, object>();

            // argsList is used only for the failure log message. It plays no part in the query.
            argsList.Add("refundTransId", refundTransId);
            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                cmd.CommandText = GET_REFUND_TRANS;
                cmd.CommandType = CommandType.Text;
                DbParameter[] dbParams = new DbParameter[1];
                dbParams[0] = cmd.CreateParameter();
                dbParams[0].ParameterName = getParameterString("REFUND_TRANS_IN");
                dbParams[0].Value = refundTransId;
                cmd.Parameters.AddRange(dbParams);
                rs = cmd.ExecuteReader();
                // Only the first row is read. Any further rows with the same key are ignored.
                if (rs.Read())
                {
                    retVal = rsToDto(rs);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getRefund()-Data[" + StringUtil.GiveStringOfParas(argsList) + "] " + e.Message, e);
                throw new DaoException("SQLException : RefundTransDaoDb2sp.getRefund() : " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getRefund()-Data[" + StringUtil.GiveStringOfParas(argsList) + "] " + e.Message, e);
                throw new DaoException("Exception : RefundTransDaoDb2sp.getRefund() : " + e.Message, e);
            }

            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Cancel();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending RefundTransDaoDb2sp.getRefund()");
            return retVal;
        }

        public McsRefundTransDto[] findRefunds(McsRefundTransDto query)
        {
            return null;
        }

        /// <summary>
        /// Deletes the row with the given key. It returns true whenever the DELETE runs without an
        /// exception, including when no row matched, because the affected-row count from
        /// ExecuteNonQuery is not checked.
        /// </summary>
        public bool remove(int refundTransId)
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.remove()");
            DbCommand cmd = null;
            DbConnection conn = null;
            bool returnValue = false;
            DbDataReader rs = null;
            Dictionary<string, object> argsList = new Dictionary<string, object>();

            argsList.Add("refundTransId", refundTransId);
            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                cmd.CommandText = DELETE_REFUND;
                cmd.CommandType = CommandType.Text;
                DbParameter[] dbParams = new DbParameter[1];
                dbParams[0] = cmd.CreateParameter();
                dbParams[0].ParameterName = getParameterString("REFUND_TRANS_IN");
                dbParams[0].Value = refundTransId;
                cmd.Parameters.AddRange(dbParams);
                cmd.ExecuteNonQuery();
                // Reached only after a successful execute. Failures throw DaoException, so false
                // is never returned.
                returnValue = true;
            }
            catch (DbException e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.remove()-Data[" + StringUtil.GiveStringOfParas(argsList) + "] " + e.Message, e);
                throw new DaoException("SQLException : RefundTransDaoDb2sp.delete() : " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.remove()-Data[" + StringUtil.GiveStringOfParas(argsList) + "] " + e.Message, e);
                throw new DaoException("Exception : RefundTransDaoDb2sp.delete() : " + e.Message, e);
            }

            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending RefundTransDaoDb2sp.remove()");

            return returnValue;
        }
        /// <summary>
        /// Runs SQL_REFUND_TRANS_ID and returns its scalar result as an int.
        /// </summary>
        public int getNewRefundTransId()
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.getNewRefundTransId()");
            DbConnection conn = null;
            DbCommand cmd = null;
            int returnValue = 0;

            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                cmd.CommandText = SQL_REFUND_TRANS_ID;
                cmd.CommandType = CommandType.Text;
                // ExecuteScalar returns the first column of the first row. A null result converts
                // to 0, while a DBNull or a non-numeric value throws, and the throw is rethrown as
                // DaoException.
                returnValue = Convert.ToInt32(cmd.ExecuteScalar());
            }

            catch (DbException e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getNewRefundTransId() from database." + e.Message, e);
                throw new DaoException("SQLException : RefundTransDaoDb2sp.getNewRefundTransId() : " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getNewRefundTransId() from database." + e.Message, e);
                throw new DaoException("Exception : RefundTransDaoDb2sp.getNewRefundTransId() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending RefundTransDaoDb2sp.getNewRefundTransId()");

            return returnValue;
        }

        /// <summary>
        /// Returns every 'APV' refund for the given financial transaction, in whatever order the
        /// database produces. An empty array means there are no matches.
        /// </summary>
        public McsRefundTransDto[] getRefundDetailForBatchProcess(int financialTransId)
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.getRefundDetailForBatchProcess()");

            DbCommand cmd = null;
            DbConnection conn = null;
            DbDataReader dr = null;
            ArrayList returnList = new ArrayList();

            Dictionary<string, object> argsList = new Dictionary<string, object>();

            argsList.Add("financialTransId", financialTransId);

            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                cmd.CommandText = GET_REFUND_DETAIL_FOR_BATCHPROCESS_INQUIRY;
                cmd.CommandType = CommandType.Text;

                DbParameter[] dbParams = new DbParameter[1];

                dbParams[0] = cmd.CreateParameter();
                dbParams[0].ParameterName = getParameterString("FINANCIAL_TRANS");
                dbParams[0].Value = financialTransId;

                cmd.Parameters.AddRange(dbParams);

                dr = cmd.ExecuteReader();

                // Each row goes through rsToRefTransDto, whose typed getters do not map NULL to a
                // default. Any NULL column in a matching row fails the read.
                while (dr.Read())
                {
                    McsRefundTransDto refundTransDto = rsToRefTransDto(dr);
                    returnList.Add(refundTransDto);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getRefundDetailForBatchProcess() -Data[" + StringUtil.GiveStringOfParas(argsList) + "]" + ex.Message, ex);
                // Only DbException is caught, logged and rethrown. Other exceptions, such as a
                // cast failure in the mapper, still run the finally block but propagate without
                // the fatal log entry.
                throw ex;
            }

            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of RefundTransDaoDb2sp.getRefundDetailForBatchProcess()");
            // ArrayList.ToArray with the element type produces a typed McsRefundTransDto array.
            // With no rows, the result is an empty array, not null.
            return (McsRefundTransDto[])returnList.ToArray(typeof(McsRefundTransDto));
        }

        /// <summary>
        /// Returns refunds of every status for the given financial transaction. It reads rows the
        /// same way getRefundDetailForBatchProcess does, differing only in the query.
        /// </summary>
        public McsRefundTransDto[] getRefundDetailForInquiry(int financialTransId)
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.getRefundDetailForInquiry()");
            DbCommand cmd = null;
            DbConnection conn = null;
            DbDataReader dr = null;
            ArrayList returnList = new ArrayList();

            Dictionary<string, object> argsList = new Dictionary<string, object>();

            argsList.Add("financialTransId", financialTransId);

            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                cmd.CommandText = GET_REFUND_DETAIL_FOR_IFTA_INQUIRY;
                cmd.CommandType = CommandType.Text;

                DbParameter[] dbParams = new DbParameter[1];

                dbParams[0] = cmd.CreateParameter();
                dbParams[0].ParameterName = getParameterString("FINANCIAL_TRANS");
                dbParams[0].Value = financialTransId;

                cmd.Parameters.AddRange(dbParams);

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    McsRefundTransDto refundTransDto = rsToRefTransDto(dr);
                    returnList.Add(refundTransDto);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getRefundDetailForInquiry()-Data[" + StringUtil.GiveStringOfParas(argsList) + "]" + ex.Message, ex);
                // As in the batch-process lookup, only DbException is logged here before
                // rethrowing.
                throw ex;
            }

            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending RefundTransDaoDb2sp.getRefundDetailForInquiry()");
            return (McsRefundTransDto[])returnList.ToArray(typeof(McsRefundTransDto));
        }

        /// <summary>
        /// Maps the current row with typed getters looked up by column ordinal. Unlike rsToDto, no
        /// column may be NULL: GetInt32, GetString and GetDateTime do not turn DBNull into a
        /// default, so a NULL value fails the read. It returns null only when rs is null.
        /// </summary>
        private McsRefundTransDto rsToRefTransDto(DbDataReader rs)
        {
            McsRefundTransDto refundTransDto = null;

            if (rs != null)
            {
                refundTransDto = new McsRefundTransDto();

                // GetInt32 also requires the column's provider type to be a 32-bit integer. A
                // wider numeric column throws instead of converting.
                refundTransDto.setRefundTrans(rs.GetInt32(rs.GetOrdinal("REFUND_TRANS")));
                refundTransDto.setFinancialTrans(rs.GetInt32(rs.GetOrdinal("FINANCIAL_TRANS")));
                // The amount is the one column read through the indexer and Convert.ToDecimal, so
                // any numeric type is accepted. A NULL amount still throws, because DBNull cannot
                // be converted to decimal.
                refundTransDto.setRefundM(Convert.ToDecimal(rs["REFUND_M"]));
                refundTransDto.setRefundAppvUserid(rs.GetString(rs.GetOrdinal("REFUND_APPV_USERID")));
                refundTransDto.setWarrantNbr(rs.GetString(rs.GetOrdinal("WARRANT_NBR")));
                refundTransDto.setRefundTypeInd(rs.GetString(rs.GetOrdinal("REFUND_TYPE_IND")));
                refundTransDto.setRefundStatusInd(rs.GetString(rs.GetOrdinal("REFUND_STATUS_IND")));
                refundTransDto.setRefundStatusDt(rs.GetDateTime(rs.GetOrdinal("REFUND_STATUS_DT")));
                refundTransDto.setCreateTs(rs.GetDateTime(rs.GetOrdinal("CREATE_TS")));
                refundTransDto.setCreateUserid(rs.GetString(rs.GetOrdinal("CREATE_USERID")));
                refundTransDto.setLastUpdTs(rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS")));
                refundTransDto.setLastUpdUserid(rs.GetString(rs.GetOrdinal("LAST_UPD_USERID")));
            }

            return refundTransDto;
        }

        /// <summary>
        /// Returns refunds of one type filtered by status. The special status value "NON" instead
        /// selects every row of that type whose status is not 'PYD'.
        /// </summary>
        public McsRefundTransDto[] getRefundInfoForApplnTypeAndStatus(string ApplicationType, string RefundStatus)
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.getRefundInfoForApplnTypeAndStatus()");
            List<McsRefundTransDto> RetDtos = new List<McsRefundTransDto>();

            // Both queries are built as locals on every call and, unlike most fields, name
            // MCS_REFUND_TRANS without the coo prefix.
            string GET_REFUND_DETAILS_FOR_NON_PAYMENT = "SELECT * FROM MCS_REFUND_TRANS "
                + "WHERE REFUND_TYPE_IND = @REFUND_TYPE_IND " +
                " AND REFUND_STATUS_IND <> 'PYD'";

            string GET_REFUND_DETAILS_FOR_APPLTYPE_AND_REFUNDTYPE = "SELECT * FROM MCS_REFUND_TRANS "
    + "WHERE REFUND_TYPE_IND = @REFUND_TYPE_IND " +
    " AND REFUND_STATUS_IND = @REFUND_STATUS_IND";

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            Dictionary<string, object> argsList = new Dictionary<string, object>();

            argsList.Add("ApplicationType", ApplicationType);
            argsList.Add("RefundStatus", RefundStatus);

            try
            {
                conn = getDatabaseConnection();


                // The "NON" test trims and upper-cases its input, so " non " also takes the
                // not-'PYD' branch. A null RefundStatus throws here, and the failure is wrapped in
                // Exception.
                if (RefundStatus.ToString().Trim().ToUpper() != "NON")
                {

                    cmd = conn.CreateCommand();
                    cmd.CommandText = GET_REFUND_DETAILS_FOR_APPLTYPE_AND_REFUNDTYPE;
                    cmd.CommandType = CommandType.Text;
                    DbParameter[] dbParams = new DbParameter[2];
                    for (var i = 0; i < 2; i++)
                        dbParams[i] = cmd.CreateParameter();
                    dbParams[0].ParameterName = getParameterString("REFUND_TYPE_IND");
                    dbParams[0].Value = ApplicationType;

                    dbParams[1].ParameterName = getParameterString("REFUND_STATUS_IND");
                    // Outside the "NON" branch, the status is bound exactly as passed, with no
                    // trim or upper-casing. " APP" therefore matches only rows stored with that
                    // leading space.
                    dbParams[1].Value = RefundStatus;

                    cmd.Parameters.AddRange(dbParams);
                    rs = cmd.ExecuteReader();
                }
                else
                {


                    cmd = conn.CreateCommand();
                    cmd.CommandText = GET_REFUND_DETAILS_FOR_NON_PAYMENT;
                    cmd.CommandType = CommandType.Text;

                    DbParameter dbParam = cmd.CreateParameter();

                    dbParam.ParameterName = getParameterString("REFUND_TYPE_IND");
                    dbParam.Value = ApplicationType;
                    cmd.Parameters.Add(dbParam);
                    rs = cmd.ExecuteReader();

                }



                // Both branches leave rs set to an open reader, and every row is mapped with
                // rsToRefTransDto.
                while (rs.Read())
                {
                    RetDtos.Add(rsToRefTransDto(rs));
                }
                // Clearing parameters and closing the reader inside the try releases them on
                // success. The finally block repeats the close so that the reader is also released
                // when reading throws.
                cmd.Parameters.Clear();
                if (rs != null)
                { rs.Close(); }



            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getRefundInfoForApplnTypeAndStatus()-Data[" + StringUtil.GiveStringOfParas(argsList) + "] " + ex.Message, ex);
                // Failures are rethrown as a plain Exception carrying the inputs in the log, not
                // as DaoException.
                throw new Exception("Exception while RefundTransDaoDb2sp.getRefundInfoForApplnTypeAndStatus(string ApplicationType) from database." + ex.Message, ex);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();

            }

            logger.debug("Ending RefundTransDaoDb2sp.getRefundInfoForApplnTypeAndStatus()");
            return RetDtos.ToArray();
        }

        /// <summary>
        /// Applies SQL_UPDATE_REFUND_TRANS_RECORDS to each DTO in order, over one connection. It
        /// returns true when every update ran, throws on the first failure, and never returns
        /// false. An empty array returns true without touching the database. A null array throws
        /// and is reported as a wrapped Exception.
        /// </summary>
        public bool updateRefundTransDtos(McsRefundTransDto[] refundTransDtosFinal)
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.updateRefundTransDtos()");
            bool retVal = false;
            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                // A new command is created for each DTO, so parameters never carry over from one
                // row to the next.
                for (int i = 0; i < refundTransDtosFinal.Length; i++)
                {
                    cmd = conn.CreateCommand();
                    cmd.CommandText = SQL_UPDATE_REFUND_TRANS_RECORDS;
                    cmd.CommandType = CommandType.Text;
                    DbParameter[] dbParams = new DbParameter[7];
                    for (var dbcounter = 0; dbcounter < 7; dbcounter++)
                        dbParams[dbcounter] = cmd.CreateParameter();

                    dbParams[0].ParameterName = getParameterString("REFUND_STATUS_IND");
                    // Status, type and last-update user are upper-cased and must be non-null for
                    // every DTO.
                    dbParams[0].Value = refundTransDtosFinal[i].getRefundStatusInd().ToUpper();

                    dbParams[1].ParameterName = getParameterString("REFUND_TYPE_IND");
                    dbParams[1].Value = refundTransDtosFinal[i].getRefundTypeInd().ToUpper();
                    // Same approver rule as setStatement: the approver is kept only for the exact
                    // strings "APP" or "DEN", checked before upper-casing, and otherwise written
                    // as an empty string.
                    if (refundTransDtosFinal[i].RefundStatusInd == "APP" || refundTransDtosFinal[i].RefundStatusInd == "DEN")
                    {
                        dbParams[2].ParameterName = getParameterString("REFUND_APPV_USERID");
                        dbParams[2].Value = refundTransDtosFinal[i].getRefundAppvUserid().ToUpper();
                    }
                    else
                    {
                        dbParams[2].ParameterName = getParameterString("REFUND_APPV_USERID");
                        dbParams[2].Value = "";
                    }
                    dbParams[3].ParameterName = getParameterString("LAST_UPD_TS");
                    dbParams[3].Value = refundTransDtosFinal[i].getLastUpdTs();

                    dbParams[4].ParameterName = getParameterString("LAST_UPD_USERID");
                    dbParams[4].Value = refundTransDtosFinal[i].getLastUpdUserid().ToUpper();

                    dbParams[5].ParameterName = getParameterString("REFUND_TRANS");
                    // REFUND_TRANS identifies the row to change. A key with no matching row
                    // updates nothing, and the loop continues.
                    dbParams[5].Value = refundTransDtosFinal[i].getRefundTrans();

                    dbParams[6].ParameterName = getParameterString("FINANCIAL_TRANS");
                    dbParams[6].Value = refundTransDtosFinal[i].getFinancialTrans();

                    cmd.Parameters.AddRange(dbParams);

                    // Each DTO is executed on its own. When one fails, the loop stops, and rows
                    // updated before it are not undone by this method.
                    cmd.ExecuteNonQuery();

                }
                retVal = true;


            }
            catch (Exception ex)
            {
                // The log entry includes the whole array, not just the DTO that failed.
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.updateRefundTransDtos() -Data[" + StringUtil.InvokeMethods(refundTransDtosFinal) + "]" + ex.Message, ex);
                throw new Exception("Exception while RefundTransDaoDb2sp.updateRefundTransDtos() from database." + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();

            }

            logger.debug("Ending RefundTransDaoDb2sp.updateRefundTransDtos()");
            return retVal;
        }


        /// <summary>
        /// To update the status indicator, date for Refund transactions
        /// </summary>
        /// <param name="refundTransDtos"> Array of RefundTrans dtos</param>
        /// <returns> true if update is successfull</returns>
        public bool updateRefundTransDtosPostRegisterGeneration(McsRefundTransDto[] refundTransDtos)
        {

            logger.debug("Entering in  RefundTransDaoDb2sp.updateRefundTransDtosPostRegisterGeneration()");
            bool retVal = false;
            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                // One UPDATE per DTO on a shared connection, with the same true-or-throw result as
                // updateRefundTransDtos.
                for (int i = 0; i < refundTransDtos.Length; i++)
                {
                    cmd = conn.CreateCommand();
                    cmd.CommandText = SQL_UPDATE_REFUND_TRANS_POST_REG_GEN;
                    cmd.CommandType = CommandType.Text;

                    // The base helper creates the five parameters, and PopulateDBParameter names
                    // and values each one. Their names match the placeholders in
                    // SQL_UPDATE_REFUND_TRANS_POST_REG_GEN.
                    DbParameter[] dbParams = CreateDBParameter(cmd, 5);

                    // The status is passed as the DTO holds it. Among these five values, only
                    // LAST_UPD_USERID goes through the ToUpper variant of the helper.
                    PopulateDBParameter(dbParams[0], "REFUND_STATUS_IND", refundTransDtos[i].RefundStatusInd);
                    PopulateDBParameter(dbParams[1], "REFUND_STATUS_DT", refundTransDtos[i].RefundStatusDt);
                    PopulateDBParameter(dbParams[2], "LAST_UPD_TS", refundTransDtos[i].LastUpdTs);
                    PopulateDBParameterToUpper(dbParams[3], "LAST_UPD_USERID", refundTransDtos[i].LastUpdUserid);
                    PopulateDBParameter(dbParams[4], "REFUND_TRANS", refundTransDtos[i].RefundTrans);


                    cmd.Parameters.AddRange(dbParams);

                    cmd.ExecuteNonQuery();
                    // Clearing parameters after each execute happens on a command that is replaced
                    // on the next iteration anyway.
                    cmd.Parameters.Clear();
                }
                retVal = true;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.updateRefundTransDtosPostRegisterGeneration() -Data[" + StringUtil.InvokeMethods(refundTransDtos) + "]" + ex.Message, ex);
                throw new Exception("Exception while RefundTransDaoDb2sp.updateRefundTransDtosPostRegisterGeneration() from database." + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending RefundTransDaoDb2sp.updateRefundTransDtosPostRegisterGeneration()");
            return retVal;
        }

        /// <summary>
        /// To get the refund recodts with status indcator APP and refund date before the rundate
        /// </summary>
        /// <param name="RunDate">just before this date should have status indicator "APP"</param>
        /// <returns> array of Refund transactions</returns>
        public McsRefundTransDto[] getRefundTrans(DateTime RunDate)
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.getRefundTrans()");

            Dictionary<string, object> argsList = new Dictionary<string, object>();
            argsList.Add("RunDate", RunDate);

            List<McsRefundTransDto> listDto = new List<McsRefundTransDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                // Binds RunDate to REFUND_STATUS_DT for the strict "earlier than" comparison in
                // GET_REFUND_DETAILS_.
                cmd.CommandText = GET_REFUND_DETAILS_;
                cmd.CommandType = CommandType.Text;
                DbParameter dbParam1 = cmd.CreateParameter();
                dbParam1.ParameterName = getParameterString("REFUND_STATUS_DT");
                dbParam1.Value = RunDate;
                cmd.Parameters.Add(dbParam1);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    listDto.Add(rsToRefTransDto(rs));
                }
                cmd.Parameters.Clear();
                if (rs != null)
                { rs.Close(); }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getRefundTrans()-Data[" + StringUtil.GiveStringOfParas(argsList) + "]" + ex.Message, ex);
                throw new Exception("Exception while RefundTransDaoDb2sp.getRefundTrans() from database." + ex.Message, ex);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending RefundTransDaoDb2sp.getRefundTrans()");
            return listDto.ToArray();
        }

        /// <summary>
        /// Returns type 'I' refunds in status 'APP' dated strictly before RunDate, mapped with
        /// rsToRefTransDtoForIRP.
        /// </summary>
        public McsRefundTransDto[] getRefundDetailForIRP(DateTime RunDate)
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.getRefundDetailForIRP()");

            List<McsRefundTransDto> refundtransDto = new List<McsRefundTransDto>();

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            Dictionary<string, object> argsList = new Dictionary<string, object>();
            argsList.Add("RunDate", RunDate);

            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                cmd.CommandText = SQL_GET_REFUND_DETAILS_FOR_IRP;
                cmd.CommandType = CommandType.Text;

                DbParameter dbParam1 = cmd.CreateParameter();
                dbParam1.ParameterName = getParameterString("REFUND_STATUS_DT");
                dbParam1.Value = RunDate;

                cmd.Parameters.Add(dbParam1);
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // This mapper reads no WARRANT_NBR, so the returned DTOs do not get a warrant
                    // number from the row.
                    refundtransDto.Add(rsToRefTransDtoForIRP(rs));
                }
                cmd.Parameters.Clear();
                if (rs != null)
                { rs.Close(); }
            }
            catch (Exception e)
            {
                // Logs the exception's ToString() instead of its message alone, so the stack trace
                // is written too.
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getRefundDetailForIRP() -Data[" + StringUtil.GiveStringOfParas(argsList) + "] Exception : " + e);
                throw new Exception("Exception while RefundTransDaoDb2sp.getRefundDetailForIRP() from database." + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending of RefundTransDaoDb2sp.getRefundDetailForIRP()");

            return refundtransDto.ToArray();
        }

        /// <summary>
        /// Works like rsToRefTransDto, with the same non-NULL requirement on every column it reads,
        /// but skips WARRANT_NBR. The IRP queries can therefore return rows whose warrant number is
        /// NULL without failing.
        /// </summary>
        private McsRefundTransDto rsToRefTransDtoForIRP(DbDataReader rs)
        {
            McsRefundTransDto refundTransDto = null;

            if (rs != null)
            {
                refundTransDto = new McsRefundTransDto();

                refundTransDto.setRefundTrans(rs.GetInt32(rs.GetOrdinal("REFUND_TRANS")));
                refundTransDto.setFinancialTrans(rs.GetInt32(rs.GetOrdinal("FINANCIAL_TRANS")));
                refundTransDto.setRefundM(Convert.ToDecimal(rs["REFUND_M"]));
                // The approver id must be non-NULL even for these rows. Rows written through
                // setStatement store "" rather than NULL for statuses other than "APP" and "DEN".
                refundTransDto.setRefundAppvUserid(rs.GetString(rs.GetOrdinal("REFUND_APPV_USERID")));
                refundTransDto.setRefundTypeInd(rs.GetString(rs.GetOrdinal("REFUND_TYPE_IND")));
                refundTransDto.setRefundStatusInd(rs.GetString(rs.GetOrdinal("REFUND_STATUS_IND")));
                refundTransDto.setRefundStatusDt(rs.GetDateTime(rs.GetOrdinal("REFUND_STATUS_DT")));
                refundTransDto.setCreateTs(rs.GetDateTime(rs.GetOrdinal("CREATE_TS")));
                refundTransDto.setCreateUserid(rs.GetString(rs.GetOrdinal("CREATE_USERID")));
                refundTransDto.setLastUpdTs(rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS")));
                refundTransDto.setLastUpdUserid(rs.GetString(rs.GetOrdinal("LAST_UPD_USERID")));
            }

            return refundTransDto;
        }

        /// <summary>
        /// Same as getRefundDetailForIRP, but selects type 'V' rows.
        /// </summary>
        public McsRefundTransDto[] getRefundDetailForIRPVehicle(DateTime RunDate)
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.getRefundDetailForIRPVehicle()");

            List<McsRefundTransDto> refundtransDto = new List<McsRefundTransDto>();

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            Dictionary<string, object> argsList = new Dictionary<string, object>();            
            argsList.Add("RunDate", RunDate);
           

            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                cmd.CommandText = SQL_GET_REFUND_DETAILS_FOR_IRP_VEHICLE;
                cmd.CommandType = CommandType.Text;

                DbParameter dbParam1 = cmd.CreateParameter();
                dbParam1.ParameterName = getParameterString("REFUND_STATUS_DT");
                dbParam1.Value = RunDate;

                cmd.Parameters.Add(dbParam1);
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // Uses the IRP mapper, so the returned DTOs likewise carry no warrant number
                    // from the row.
                    refundtransDto.Add(rsToRefTransDtoForIRP(rs));
                }
                cmd.Parameters.Clear();
                if (rs != null)
                { rs.Close(); }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getRefundDetailForIRPVehicle() -Data[" + StringUtil.GiveStringOfParas(argsList) + "] Exception : " + e);
                throw new Exception("Exception while RefundTransDaoDb2sp.getRefundDetailForIRPVehicle() from database." + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending RefundTransDaoDb2sp.getRefundDetailForIRPVehicle()");

            return refundtransDto.ToArray();
        }

        /// <summary>
        /// Runs SQL_REFUNDREG_SEQ_ID and returns its scalar result as an int. Failures are rethrown
        /// as DaoException.
        /// </summary>
        public int getNewRefundRegSeqId()
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.getNewRefundRegSeqId()");
            DbConnection conn = null;
            DbCommand cmd = null;
            int returnValue = 0;

            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                cmd.CommandText = SQL_REFUNDREG_SEQ_ID;
                cmd.CommandType = CommandType.Text;
                // As in getNewRefundTransId, a null scalar converts to 0, and a DBNull or
                // non-numeric value throws.
                returnValue = Convert.ToInt32(cmd.ExecuteScalar());
            }

            catch (DbException e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getNewRefundRegSeqId() from database." + e.Message, e);
                throw new DaoException("SQLException : RefundTransDaoDb2sp.getNewRefundRegSeqId() : " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getNewRefundRegSeqId() from database." + e.Message, e);
                throw new DaoException("Exception : RefundTransDaoDb2sp.getNewRefundRegSeqId() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Ending RefundTransDaoDb2sp.getNewRefundRegSeqId()");

            return returnValue;
        }

        /// <summary>
        /// Writes status, status date and last-update columns for each DTO, one UPDATE per DTO on
        /// one connection. It returns true when all updates ran, throws on the first failure, and
        /// returns true for an empty array.
        /// </summary>
        public bool updateRefundTransDtosForRefundDenialLetter(McsRefundTransDto[] refundTransDtosFinal)
        {

            logger.debug("Entering in  RefundTransDaoDb2sp.updateRefundTransDtosForRefundDenialLetter()");
            bool retVal = false;
            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                for (int i = 0; i < refundTransDtosFinal.Length; i++)
                {
                    cmd = conn.CreateCommand();
                    cmd.CommandText = SQL_UPDATE_REFUND_TRANS_RECORDS_FOR_DENIAL_LETTERS;
                    cmd.CommandType = CommandType.Text;
                    DbParameter[] dbParams = new DbParameter[5];
                    for (var dbcounter = 0; dbcounter < 5; dbcounter++)
                        dbParams[dbcounter] = cmd.CreateParameter();

                    dbParams[0].ParameterName = getParameterString("REFUND_STATUS_IND");
                    // Status and last-update user are upper-cased, so both must be non-null for
                    // every DTO.
                    dbParams[0].Value = refundTransDtosFinal[i].getRefundStatusInd().ToUpper();

                    dbParams[1].ParameterName = getParameterString("REFUND_STATUS_DT");
                    // The status date is converted by getProperDate before binding, unlike the
                    // post-register update, which binds the DTO's date directly.
                    dbParams[1].Value = getProperDate(refundTransDtosFinal[i].getRefundStatusDt());

                    dbParams[2].ParameterName = getParameterString("LAST_UPD_TS");
                    dbParams[2].Value = refundTransDtosFinal[i].getLastUpdTs();

                    dbParams[3].ParameterName = getParameterString("LAST_UPD_USERID");
                    dbParams[3].Value = refundTransDtosFinal[i].getLastUpdUserid().ToUpper();

                    dbParams[4].ParameterName = getParameterString("REFUND_TRANS");
                    dbParams[4].Value = refundTransDtosFinal[i].getRefundTrans();

                    cmd.Parameters.AddRange(dbParams);

                    // Executes each DTO on its own. When one fails, the loop stops, and earlier
                    // rows remain as updated.
                    cmd.ExecuteNonQuery();

                }
                retVal = true;


            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.updateRefundTransDtosForRefundDenialLetter()-Data[" + StringUtil.InvokeMethods(refundTransDtosFinal) + "]" + ex.Message, ex);
                throw new Exception("Exception while RefundTransDaoDb2sp.updateRefundTransDtosForRefundDenialLetter() from database." + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();

            }

            logger.debug("Ending RefundTransDaoDb2sp.updateRefundTransDtosForRefundDenialLetter()");
            return retVal;
        }



        /// <summary>
        /// Returns the refunds for one financial transaction whose type is anything but 'V', mapped
        /// with rsToRefTransDto.
        /// </summary>
        public McsRefundTransDto[] getRefundDetailForLedger(int financialTransId)
        {
            logger.debug("Entering in  RefundTransDaoDb2sp.getRefundDetailForLedger()");

            DbCommand cmd = null;
            DbConnection conn = null;
            DbDataReader dr = null;
            ArrayList returnList = new ArrayList();

            Dictionary<string, object> argsList = new Dictionary<string, object>();

            argsList.Add("financialTransId", financialTransId);

            try
            {
                conn = getDatabaseConnection();
                // Command and parameters come from the base-class helpers, and
                // GET_REFUND_DETAIL_FOR_LEDGER supplies the SQL.
                cmd = CreateDBCommand(conn, GET_REFUND_DETAIL_FOR_LEDGER);


                DbParameter[] dbParams = CreateDBParameter(cmd, 1);

                PopulateDBParameter(dbParams[0], "FINANCIAL_TRANS", financialTransId);

                cmd.Parameters.AddRange(dbParams);

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // With rsToRefTransDto, a NULL column in any matching row fails the call.
                    McsRefundTransDto refundTransDto = rsToRefTransDto(dr);
                    returnList.Add(refundTransDto);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching RefundTransDaoDb2sp.getRefundDetailForLedger()-Data[" + OdowUtil.GiveStringOfParas(argsList) + "]" + ex.Message, ex);
                // Only DbException is logged and rethrown. Other failures propagate after the
                // finally block without a log entry.
                throw ex;
            }

            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending RefundTransDaoDb2sp.getRefundDetailForLedger()");
            return (McsRefundTransDto[])returnList.ToArray(typeof(McsRefundTransDto));
        }

        /// <summary>
        /// A static field declared after the method that uses it is still initialised before any
        /// instance exists. NOT IN also drops rows whose REFUND_TYPE_IND is NULL, because a
        /// comparison with NULL is never true in SQL.
        /// </summary>
        private static string GET_REFUND_DETAIL_FOR_LEDGER = "SELECT * FROM coo.MCS_REFUND_TRANS WHERE "
         + "FINANCIAL_TRANS = @FINANCIAL_TRANS AND REFUND_TYPE_IND NOT IN( 'V') ";

    }
}
