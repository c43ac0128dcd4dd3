/*
 * Inserts and looks up rows of coo.MCS_PERMIT_REPORT_ADDRESS_XREF through ODReportAddressDto. Each
 * row holds an account number, a report sequence number, a permit id and a client address id, plus
 * update audit columns. insertReportAddress binds six values through setStatement and runs the
 * insert. getReportAddress selects by account, report sequence and permit, and maps the first row
 * with rsToDto. Each method opens its own connection from the base class, logs failures and
 * rethrows them as DaoException, and closes the connection in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PermitDataLayer.Dao;
using GenUtil.Dto.OO;
using GenUtil.Util;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    public class ODReportAddressDaoSql : BasicDaoSql, ODReportAddressDao
    {
        private static AppLogger logger = new AppLogger(typeof(ODReportAddressDaoSql));
        /// <summary>
        /// The placeholders carry an _IN suffix, and setStatement must use exactly these names for
        /// the values to bind.
        /// </summary>
        private static String INSERT_REPORT_ADDRESS = "INSERT INTO coo.MCS_PERMIT_REPORT_ADDRESS_XREF\r\n                   (REPORT_SEQ_NBR,ACCOUNT_NBR,PERMIT_UID,MCS_PERMIT_CLIENT_ADDR_UID,LAST_UPD_TS,LAST_UPD_USERID) VALUES\r\n                   (@REPORT_SEQ_NBR_IN,@ACCOUNT_NBR_IN,@PERMIT_UID_IN,@MCS_PERMIT_CLIENT_ADDR_UID_IN,@LAST_UPD_TS_IN,@LAST_UPD_USERID_IN)";

        /// <summary>
        /// Writes one cross-reference row from the DTO. Any database error, such as a rejected
        /// duplicate key, is logged with the DTO's getter values and rethrown as DaoException.
        /// </summary>
        public void insertReportAddress(ODReportAddressDto reportAddressDto)
        {
            logger.debug("Entering in ODReportAddressDaoDb2sp.insertReportAddress()");
            DbCommand cmd = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            try
            {
                // Get Connection
                conn = getDatabaseConnection();
                // Get callable statement
                cmd = CreateDBCommand(conn, INSERT_REPORT_ADDRESS);
                setStatement(null, cmd, reportAddressDto);
                cmd.ExecuteNonQuery();


            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODReportAddressDaoDb2sp.insertReportAddress()-Data[" + StringUtil.InvokeMethods(reportAddressDto) + "]:" + e.Message, e);
                throw new DaoException("Exception in ODReportAddressDaoDb2sp.insertReportAddress():" + e.Message, e);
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
            logger.debug("Exiting of ODReportAddressDaoDb2sp.insertReportAddress()");
        }
        /// <summary>
        /// Unlike the queue-notification version, methodName is ignored here, and all six
        /// parameters are always attached to the command. The array order differs from the column
        /// order; each value pairs with its placeholder by name.
        /// </summary>
        public void setStatement(String methodName, DbCommand cStmt, ODReportAddressDto reportAddressDto)
        {
            DbParameter[] parameter = CreateDBParameter(cStmt, 6);
            PopulateDBParameter(parameter[0], "ACCOUNT_NBR_IN", reportAddressDto.getAccountNbr());
            PopulateDBParameter(parameter[1], "REPORT_SEQ_NBR_IN", reportAddressDto.getReportSeqNbr());
            PopulateDBParameter(parameter[2], "LAST_UPD_TS_IN", reportAddressDto.getLastUpdTs());
            // Only the user id goes through the ToUpper variant; the numeric ids and the timestamp
            // are bound as given.
            PopulateDBParameterToUpper(parameter[3], "LAST_UPD_USERID_IN", reportAddressDto.getLastUpdUserId());
            PopulateDBParameter(parameter[4], "MCS_PERMIT_CLIENT_ADDR_UID_IN", reportAddressDto.getPermitClientAddrUID());
            PopulateDBParameter(parameter[5], "PERMIT_UID_IN", reportAddressDto.getPermitUID());
            cStmt.Parameters.AddRange(parameter);
        }

        /// <summary>
        /// The lookup needs all three of account number, report sequence number and permit id. The
        /// client address id is returned from the row, not used to select it.
        /// </summary>
        private static String SQL_GET_REPORT_ADDRESS = "SELECT * FROM  coo.MCS_PERMIT_REPORT_ADDRESS_XREF\r\n                   WHERE ACCOUNT_NBR =@ACCOUNT_NBR AND REPORT_SEQ_NBR = @REPORT_SEQ_NBR AND PERMIT_UID=@PERMIT_UID";

        /// <summary>
        /// Returns the DTO for the first matching row, or null when no row matches the three
        /// values.
        /// </summary>
        public ODReportAddressDto getReportAddress(int accountNbr, int reportSeqNbr, int permitUID)
        {
            logger.debug("Entering in ODReportAddressDaoDb2sp.getReportAddress()");
            ODReportAddressDto reportAddressDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            ArrayList outValue = new ArrayList();
            Dictionary<String, Object> inputValues = new Dictionary<String, Object>();
            inputValues.Add("accountNbr", accountNbr);
            inputValues.Add("reportSeqNbr", reportSeqNbr);
            inputValues.Add("permitUID", permitUID);
            try
            {

                conn = getDatabaseConnection();
                // Get callable statement
                cmd = CreateDBCommand(conn, SQL_GET_REPORT_ADDRESS);
                DbParameter[] parameter = CreateDBParameter(cmd, 3);
                PopulateDBParameter(parameter[0], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(parameter[1], "REPORT_SEQ_NBR", reportSeqNbr);
                PopulateDBParameter(parameter[2], "PERMIT_UID", permitUID);
                cmd.Parameters.AddRange(parameter);
                rs = cmd.ExecuteReader();
                // Only the first row is mapped; any further matches are ignored.
                if (rs.Read())
                {
                    reportAddressDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                // Concatenating the exception itself, rather than its Message, writes its full
                // ToString text into the log, including type and stack trace.
                logger.fatal("Exception occured in ODReportAddressDaoDb2sp.getReportAddress()-Data[" + StringUtil.GiveStringOfParas(inputValues) + "]" + e);
                throw new DaoException("Exception : ODReportAddressDaoDb2sp.getReportAddress() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of ODReportAddressDaoDb2sp.getReportAddress()");
            return reportAddressDto;
        }
        /// <summary>
        /// Replaces each database NULL with a fixed default. A NULL account number becomes -1, so a
        /// missing account can be told apart from account 0. The other numbers become 0, a NULL
        /// timestamp becomes DateTime.MinValue and a NULL user id becomes an empty string.
        /// </summary>
        private ODReportAddressDto rsToDto(DbDataReader rs)
        {
            ODReportAddressDto reportAddressDto = new ODReportAddressDto();
            reportAddressDto.setAccountNbr((rs["ACCOUNT_NBR"] == DBNull.Value) ? -1 : Convert.ToInt32((rs["ACCOUNT_NBR"])));
            // Reads the column MCS_PERMIT_CLIENT_ADDR_UID, the same one the insert writes.
            // The name read here must exist in the result of SELECT *,
            // or the indexer throws.
            reportAddressDto.setPermitClientAddrUID((rs["MCS_PERMIT_CLIENT_ADDR_UID"] == DBNull.Value) ? 0 : Convert.ToInt32((rs["MCS_PERMIT_CLIENT_ADDR_UID"])));
            reportAddressDto.setReportSeqNbr((rs["REPORT_SEQ_NBR"] == DBNull.Value) ? 0 : Convert.ToInt32((rs["REPORT_SEQ_NBR"])));
            reportAddressDto.setPermitUID((rs["PERMIT_UID"] == DBNull.Value) ? 0 : Convert.ToInt32((rs["PERMIT_UID"])));
            reportAddressDto.setLastUpdTs((rs["LAST_UPD_TS"] == DBNull.Value) ? System.DateTime.MinValue : Convert.ToDateTime((rs["LAST_UPD_TS"])));
            reportAddressDto.setLastUpdUserId((rs["LAST_UPD_USERID"] == DBNull.Value) ? "" : Convert.ToString((rs["LAST_UPD_USERID"])));
            return reportAddressDto;
        }
    }
}
