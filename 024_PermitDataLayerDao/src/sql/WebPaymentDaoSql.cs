/*
 * Reads and writes rows of the coo.MCS_WEB_PAYMENT table through parameterized SQL, addressing a
 * single row by the pair PAY_REF_NBR and UNIQUE_ID. Every public method follows the same sequence:
 * get a connection from getDatabaseConnection, build a command and a fixed-size parameter array,
 * fill the array in order, execute, then in finally dispose the command, close any reader and
 * close the connection. Reads pass each returned row through rsToDto. A DbException is logged at
 * fatal level and rethrown as DaoException; any other exception passes through unwrapped.
 */
using System;
using System.Collections.Generic;
using GenUtil;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Has no instance fields, and every call opens and closes its own connection; the only shared
    /// state is the static logger and the static SQL strings below.
    /// </summary>
    public class WebPaymentDaoSql : BasicDaoSql, WebPaymentDao
    {
        #region private Class variables
        /// <summary>
        /// Log messages in this class use the text McsWebPaymentDaoSql as their prefix, so search
        /// logs by that name.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(WebPaymentDaoSql));
        /// <summary>
        /// Writes all fifteen columns. insertMcsWebPaymentDto fills a parameter array of exactly 15
        /// entries, so adding a column means changing this SQL, the array size and the populate
        /// calls together.
        /// </summary>
        private static string SQL_INSERT_MCS_WEB_PAYMENT =
            @"Insert into coo.MCS_WEB_PAYMENT
            (CAN,
             CONFIRMATION_NBR,
            FINANCIAL_TRANS,
             INVOICE_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OPC_SEND_TS,
             PAY_REF_NBR,
             PAYMENT_DT,
             PAYMENT_M,
             PAYMENT_TYPE_IND,
             PAYMENT_USERID,
             PAY_AUTHORIZATION,
             STATUS_IND,
             UNIQUE_ID)
            values
            (@CAN,
             @CONFIRMATION_NBR,
            @FINANCIAL_TRANS,
             @INVOICE_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OPC_SEND_TS,
             @PAY_REF_NBR,
             @PAYMENT_DT,
             @PAYMENT_M,
             @PAYMENT_TYPE_IND,
             @PAYMENT_USERID,
            @PAY_AUTHORIZATION,
             @STATUS_IND,
             @UNIQUE_ID)";

        /// <summary>
        /// Selects by the composite key PAY_REF_NBR plus UNIQUE_ID; the caller maps at most the
        /// first returned row.
        /// </summary>
        private static string SQL_GET_MCS_WEB_PAYMENT = @"Select * from coo.MCS_WEB_PAYMENT
            where PAY_REF_NBR = @PAY_REF_NBR
              and UNIQUE_ID = @UNIQUE_ID";

        /// <summary>
        /// PAY_REF_NBR and UNIQUE_ID appear only in the WHERE clause, so an update never changes a
        /// row's key, while the other thirteen columns are all overwritten from the DTO on each
        /// call.
        /// </summary>
        private static string SQL_UPDATE_MCS_WEB_PAYMENT = @"Update coo.MCS_WEB_PAYMENT
            set CAN = @CAN,
                CONFIRMATION_NBR = @CONFIRMATION_NBR,
                FINANCIAL_TRANS=@FINANCIAL_TRANS,
                INVOICE_NBR = @INVOICE_NBR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OPC_SEND_TS = @OPC_SEND_TS,
                PAYMENT_DT = @PAYMENT_DT,
                PAYMENT_M = @PAYMENT_M,
                PAYMENT_TYPE_IND = @PAYMENT_TYPE_IND,
                PAYMENT_USERID = @PAYMENT_USERID,
                PAY_AUTHORIZATION=@PAY_AUTHORIZATION,
                STATUS_IND = @STATUS_IND
            where PAY_REF_NBR = @PAY_REF_NBR
              and UNIQUE_ID = @UNIQUE_ID
";

        /// <summary>
        /// Removes the row matching the same composite key; when nothing matches, nothing is
        /// deleted and no error is raised.
        /// </summary>
        private static string SQL_DELETE_MCS_WEB_PAYMENT = @"Delete from coo.MCS_WEB_PAYMENT
            where PAY_REF_NBR = @PAY_REF_NBR
              and UNIQUE_ID = @UNIQUE_ID";

        /// <summary>
        /// Counts rows for a UNIQUE_ID without the PAY_AUTHORIZATION and STATUS_IND filters, so it
        /// can be nonzero while getWebPaymentByUniqueId returns null.
        /// </summary>
        private static string GET_WEB_PAYMENT_COUNT_BY_UNIQUE_ID =
            @"SELECT count(*) AS RecordCount
		FROM
			coo.MCS_WEB_PAYMENT WHERE
            UNIQUE_ID = @UNIQUE_ID ";
        /// <summary>
        /// Filters on PAY_REF_NBR only, so it returns every row under a reference number across all
        /// UNIQUE_ID values; without an ORDER BY their order is up to the database.
        /// </summary>
        private static string GET_WEB_PAYMENT_LIST_BY_REF = @"Select * from coo.MCS_WEB_PAYMENT
            where PAY_REF_NBR = @PAY_REF_NBR";

        /// <summary>
        /// Keeps only rows with a non-null PAY_AUTHORIZATION and a STATUS_IND other than 'U'. Under
        /// SQL comparison rules, a row whose STATUS_IND is NULL also fails the != test and is
        /// excluded.
        /// </summary>
        private static string GET_WEB_PAYMENT_BY_UNIQUE_ID = @"SELECT * FROM coo.MCS_WEB_PAYMENT
		WHERE UNIQUE_ID = @UNIQUE_ID
	    AND PAY_AUTHORIZATION IS NOT NULL AND STATUS_IND != 'U' ";

        #endregion

        /// <summary>
        /// Inserts one row from the DTO. A null DTO raises NullReferenceException inside the try;
        /// that is not a DbException, so it propagates unwrapped, though the finally block still
        /// releases the command and connection.
        /// </summary>
        public void insertMcsWebPaymentDto(WebPaymentDto mcsWebPaymentDto)
        {
            logger.debug("Entering McsWebPaymentDaoSql.insertMcsWebPaymentDto()");
            DbConnection conn = null;
            DbCommand stmt = null;

            try
            {
                // The connection is obtained inside the try, so the finally block can close
                // whatever was opened even if building the command fails.
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_INSERT_MCS_WEB_PAYMENT);
                // The size 15 must equal the number of PopulateDBParameter calls below: with fewer
                // entries, dbParams[i++] throws IndexOutOfRangeException.
                DbParameter[] dbParams = CreateDBParameter(stmt, 15);
                int i = 0;
                PopulateDBParameter(dbParams[i++], "CAN", mcsWebPaymentDto.getCan());
                PopulateDBParameter(dbParams[i++], "CONFIRMATION_NBR", mcsWebPaymentDto.getConfirmationNbr());
                PopulateDBParameter(dbParams[i++], "FINANCIAL_TRANS", mcsWebPaymentDto.getFinancialTrans());
                PopulateDBParameter(dbParams[i++], "INVOICE_NBR", mcsWebPaymentDto.getInvoiceNbr());
                PopulateDBParameter(dbParams[i++], "LAST_UPD_TS", mcsWebPaymentDto.getLastUpdTs());
                PopulateDBParameter(dbParams[i++], "LAST_UPD_USERID", mcsWebPaymentDto.getLastUpdUserid());
                PopulateDBParameter(dbParams[i++], "OPC_SEND_TS", mcsWebPaymentDto.getOpcSendTs());
                PopulateDBParameter(dbParams[i++], "PAY_REF_NBR", mcsWebPaymentDto.getPayRefNbr());
                PopulateDBParameter(dbParams[i++], "PAYMENT_DT", mcsWebPaymentDto.getPaymentDt());
                PopulateDBParameter(dbParams[i++], "PAYMENT_M", mcsWebPaymentDto.getPaymentM());
                PopulateDBParameter(dbParams[i++], "PAYMENT_TYPE_IND", mcsWebPaymentDto.getPaymentTypeInd());
                PopulateDBParameter(dbParams[i++], "PAYMENT_USERID", mcsWebPaymentDto.getPaymentUserid());
                PopulateDBParameter(dbParams[i++], "PAY_AUTHORIZATION", mcsWebPaymentDto.getPayAuthorization());
                PopulateDBParameter(dbParams[i++], "STATUS_IND", mcsWebPaymentDto.getStatusInd());
                PopulateDBParameter(dbParams[i++], "UNIQUE_ID", mcsWebPaymentDto.getUniqueId());
                stmt.Parameters.AddRange(dbParams);
                // The affected-row count is discarded, so success means only that the provider
                // raised no exception; a duplicate key or constraint breach arrives as a provider
                // exception.
                stmt.ExecuteNonQuery();

            }
            catch (DbException dbe)
            {
                // Logs a string built from the failing DTO by StringUtil.InvokeMethods, then
                // rethrows as DaoException with the original exception kept as the inner
                // exception.
                logger.fatal("Exception in McsWebPaymentDaoSql.insertMcsWebPaymentDto()-Data[" + StringUtil.InvokeMethods(mcsWebPaymentDto) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsWebPaymentDaoSql.insertMcsWebPaymentDto():" + dbe.Message, dbe);
            }
            finally
            {
                // Runs on success and failure alike, so the command and connection are released
                // even when DaoException is thrown.
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            // Not reached when an exception escapes, so an Entering line without a matching
            // Exiting line in the log marks a failed call.
            logger.debug("Exiting McsWebPaymentDaoSql.insertMcsWebPaymentDto()");
        }

        /// <summary>
        /// Returns the row for the key pair, or null when none matches, so callers must check the
        /// result for null.
        /// </summary>
        public WebPaymentDto getMcsWebPaymentDto(int payRefNbr, string uniqueId)
        {
            logger.debug("Entering McsWebPaymentDaoSql.getMcsWebPaymentDto()");
            // The map is used only by the catch block to log the arguments; it plays no part in
            // the query.
            Dictionary<string, Object> paramMap = new Dictionary<string, Object>();
            paramMap.Add("payRefNbr", payRefNbr);
            paramMap.Add("uniqueId", uniqueId);
            WebPaymentDto mcsWebPaymentDto = null;
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader dr = null;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_GET_MCS_WEB_PAYMENT);
                DbParameter[] dbParams = CreateDBParameter(stmt, 2);
                int i = 0;
                PopulateDBParameter(dbParams[i++], "PAY_REF_NBR", payRefNbr);
                PopulateDBParameter(dbParams[i++], "UNIQUE_ID", uniqueId);
                stmt.Parameters.AddRange(dbParams);
                dr = stmt.ExecuteReader();
                // Only the first row is mapped; if the key pair matched several rows, the rest
                // would be ignored.
                if (dr.Read())
                {
                    mcsWebPaymentDto = rsToDto(dr);
                };
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsWebPaymentDaoSql.getMcsWebPaymentDto()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsWebPaymentDaoSql.getMcsWebPaymentDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsWebPaymentDaoSql.getMcsWebPaymentDto()");
            return mcsWebPaymentDto;
        }

        /// <summary>
        /// Overwrites the row identified by the DTO's PayRefNbr and UniqueId. If none matches,
        /// nothing changes and no error is raised, because the affected-row count from
        /// ExecuteNonQuery is discarded.
        /// </summary>
        public void updateMcsWebPaymentDto(WebPaymentDto mcsWebPaymentDto)
        {
            logger.debug("Entering McsWebPaymentDaoSql.updateMcsWebPaymentDto()");
            DbConnection conn = null;
            DbCommand stmt = null;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_UPDATE_MCS_WEB_PAYMENT);
                DbParameter[] dbParams = CreateDBParameter(stmt, 15);
                int i = 0;
                PopulateDBParameter(dbParams[i++], "CAN", mcsWebPaymentDto.getCan());
                PopulateDBParameter(dbParams[i++], "CONFIRMATION_NBR", mcsWebPaymentDto.getConfirmationNbr());
                PopulateDBParameter(dbParams[i++], "FINANCIAL_TRANS", mcsWebPaymentDto.getFinancialTrans());
                PopulateDBParameter(dbParams[i++], "INVOICE_NBR", mcsWebPaymentDto.getInvoiceNbr());
                PopulateDBParameter(dbParams[i++], "LAST_UPD_TS", mcsWebPaymentDto.getLastUpdTs());
                PopulateDBParameter(dbParams[i++], "LAST_UPD_USERID", mcsWebPaymentDto.getLastUpdUserid());
                PopulateDBParameter(dbParams[i++], "OPC_SEND_TS", mcsWebPaymentDto.getOpcSendTs());
                PopulateDBParameter(dbParams[i++], "PAYMENT_DT", mcsWebPaymentDto.getPaymentDt());
                PopulateDBParameter(dbParams[i++], "PAYMENT_M", mcsWebPaymentDto.getPaymentM());
                PopulateDBParameter(dbParams[i++], "PAYMENT_TYPE_IND", mcsWebPaymentDto.getPaymentTypeInd());
                PopulateDBParameter(dbParams[i++], "PAYMENT_USERID", mcsWebPaymentDto.getPaymentUserid());
                PopulateDBParameter(dbParams[i++], "PAY_AUTHORIZATION", mcsWebPaymentDto.getPayAuthorization());
                PopulateDBParameter(dbParams[i++], "STATUS_IND", mcsWebPaymentDto.getStatusInd());
                // Unlike insert, the key values come last, matching their place in the WHERE
                // clause; the array still holds 15 entries, thirteen for SET plus two for the key.
                PopulateDBParameter(dbParams[i++], "PAY_REF_NBR", mcsWebPaymentDto.getPayRefNbr());
                PopulateDBParameter(dbParams[i++], "UNIQUE_ID", mcsWebPaymentDto.getUniqueId());
                stmt.Parameters.AddRange(dbParams);
                stmt.ExecuteNonQuery();

            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsWebPaymentDaoSql.updateMcsWebPaymentDto()-Data[" + StringUtil.InvokeMethods(mcsWebPaymentDto) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsWebPaymentDaoSql.updateMcsWebPaymentDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsWebPaymentDaoSql.updateMcsWebPaymentDto()");
        }

        /// <summary>
        /// Deletes by key pair; deleting a row that is not there is silent.
        /// </summary>
        public void deleteMcsWebPaymentDto(int payRefNbr, string uniqueId)
        {
            logger.debug("Entering McsWebPaymentDaoSql.deleteMcsWebPaymentDto()");
            Dictionary<string, Object> paramMap = new Dictionary<string, Object>();
            paramMap.Add("payRefNbr", payRefNbr);
            paramMap.Add("uniqueId", uniqueId);
            DbConnection conn = null;
            DbCommand stmt = null;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_DELETE_MCS_WEB_PAYMENT);
                DbParameter[] dbParams = CreateDBParameter(stmt, 2);
                int i = 0;
                PopulateDBParameter(dbParams[i++], "PAY_REF_NBR", payRefNbr);
                PopulateDBParameter(dbParams[i++], "UNIQUE_ID", uniqueId);
                stmt.Parameters.AddRange(dbParams);
                stmt.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsWebPaymentDaoSql.deleteMcsWebPaymentDto()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsWebPaymentDaoSql.deleteMcsWebPaymentDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsWebPaymentDaoSql.deleteMcsWebPaymentDto()");
        }
        /// <summary>
        /// Returns the number of rows with this UNIQUE_ID: for example, three stored rows sharing
        /// the id give 3, and no rows give 0, because COUNT(*) still yields one row with value 0.
        /// </summary>
        public int getWebPaymentCount(string uniqueId)
        {
            // Holds the result and starts at 0, so it stays 0 if the reader yields no row.
            int i = 0;
            Dictionary<string, Object> paramMap = new Dictionary<string, Object>();
            paramMap.Add("uniqueId", uniqueId);
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, GET_WEB_PAYMENT_COUNT_BY_UNIQUE_ID);
                DbParameter[] dbParams = CreateDBParameter(stmt, 1);
                // A separate index j walks the parameter array because i already holds the count
                // result.
                int j = 0;
                PopulateDBParameter(dbParams[j++], "UNIQUE_ID", uniqueId);
                stmt.Parameters.AddRange(dbParams);
                dr = stmt.ExecuteReader();
                // COUNT(*) without GROUP BY returns one row, so the body runs once and i ends as
                // that row's value.
                while (dr.Read())
                {
                    // The DBNull guard maps a NULL count to 0, and Convert.ToInt32 accepts
                    // whichever numeric type the provider returns for the count.
                    i = dr["RecordCount"] == System.DBNull.Value ? 0 : Convert.ToInt32(dr["RecordCount"]);
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsWebPaymentDaoSql.webPaymentCount()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsWebPaymentDaoSql.webPaymentCount():" + dbe.Message, dbe);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsWebPaymentDaoSql.webPaymentCount()");
            return i;
        }

        /// <summary>
        /// Returns a list that is empty, never null, when no row matches the reference number; each
        /// row becomes a new DTO through rsToDto.
        /// </summary>
        public List<WebPaymentDto> getWebPaymentDtoList(int payRefNbr)
        {
            logger.debug("Entering McsWebPaymentDaoSql.getWebPaymentDtoList()");
            Dictionary<string, Object> paramMap = new Dictionary<string, Object>();
            paramMap.Add("payRefNbr", payRefNbr);
            WebPaymentDto mcsWebPaymentDto = null;
            List<WebPaymentDto> mcsWebPaymentDtoList = new List<WebPaymentDto>();
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader dr = null;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, GET_WEB_PAYMENT_LIST_BY_REF);
                DbParameter[] dbParams = CreateDBParameter(stmt, 1);
                int i = 0;
                PopulateDBParameter(dbParams[i++], "PAY_REF_NBR", payRefNbr);
                stmt.Parameters.AddRange(dbParams);
                dr = stmt.ExecuteReader();
                while (dr.Read())
                {
                    mcsWebPaymentDto = rsToDto(dr);
                    mcsWebPaymentDtoList.Add(mcsWebPaymentDto);
                };
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsWebPaymentDaoSql.getWebPaymentDtoList()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsWebPaymentDaoSql.getWebPaymentDtoList():" + dbe.Message, dbe);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsWebPaymentDaoSql.getWebPaymentDtoList()");
            return mcsWebPaymentDtoList;
        }

        /// <summary>
        /// Returns the first row for the id that passes the authorization and status filter in the
        /// SQL, or null. When several rows qualify, which one comes first is up to the database,
        /// since the query has no ORDER BY.
        /// </summary>
        public WebPaymentDto getWebPaymentByUniqueId(string uniqueId)
        {
            logger.debug("Entering McsWebPaymentDaoSql.getWebPaymentByUniqueId()");
            Dictionary<string, Object> paramMap = new Dictionary<string, Object>();
            paramMap.Add("uniqueId", uniqueId);
            WebPaymentDto webPaymentDto = null;
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader dr = null;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, GET_WEB_PAYMENT_BY_UNIQUE_ID);
                DbParameter[] dbParams = CreateDBParameter(stmt, 1);
                int i = 0;
                PopulateDBParameter(dbParams[i++], "UNIQUE_ID", uniqueId);
                stmt.Parameters.AddRange(dbParams);
                dr = stmt.ExecuteReader();
                if (dr.Read())
                {
                    webPaymentDto = rsToDto(dr);
                };
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsWebPaymentDaoSql.getWebPaymentByUniqueId()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsWebPaymentDaoSql.getWebPaymentByUniqueId():" + dbe.Message, dbe);
            }
            finally
            {
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsWebPaymentDaoSql.getWebPaymentByUniqueId()");
            return webPaymentDto;
        }
        /// <summary>
        /// Maps the reader's current row to a new DTO by column name, so it is only valid after
        /// Read() has returned true. It returns null only for a null reader, which none of the
        /// callers here pass.
        /// </summary>
        private WebPaymentDto rsToDto(DbDataReader dr)
        {
            WebPaymentDto mcsWebPaymentDto = null;
            if (dr != null)
            {
                // The fifteen columns read here are the same fifteen that insert writes: integers
                // for CAN, FINANCIAL_TRANS, INVOICE_NBR and PAY_REF_NBR, a decimal for PAYMENT_M,
                // date-times for the three timestamp columns, and strings for the rest.
                mcsWebPaymentDto = new WebPaymentDto();
                // FINANCIAL_TRANS and PAY_AUTHORIZATION are written by insert and update, so they
                // are read back here as well.
                mcsWebPaymentDto.setCan(getIntValue(dr, "CAN"));
                mcsWebPaymentDto.setConfirmationNbr(getStringValue(dr, "CONFIRMATION_NBR"));
                mcsWebPaymentDto.setFinancialTrans(getIntValue(dr, "FINANCIAL_TRANS"));
                mcsWebPaymentDto.setPayAuthorization(getStringValue(dr, "PAY_AUTHORIZATION"));
                mcsWebPaymentDto.setInvoiceNbr(getIntValue(dr, "INVOICE_NBR"));
                mcsWebPaymentDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsWebPaymentDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                mcsWebPaymentDto.setOpcSendTs(getDateTimeValue(dr, "OPC_SEND_TS"));
                mcsWebPaymentDto.setPayRefNbr(getIntValue(dr, "PAY_REF_NBR"));
                mcsWebPaymentDto.setPaymentDt(getDateTimeValue(dr, "PAYMENT_DT"));
                mcsWebPaymentDto.setPaymentM(getDecimalValue(dr, "PAYMENT_M"));
                mcsWebPaymentDto.setPaymentTypeInd(getStringValue(dr, "PAYMENT_TYPE_IND"));
                mcsWebPaymentDto.setPaymentUserid(getStringValue(dr, "PAYMENT_USERID"));
                mcsWebPaymentDto.setStatusInd(getStringValue(dr, "STATUS_IND"));
                mcsWebPaymentDto.setUniqueId(getStringValue(dr, "UNIQUE_ID"));
            };
            return mcsWebPaymentDto;
        }
    }
}
