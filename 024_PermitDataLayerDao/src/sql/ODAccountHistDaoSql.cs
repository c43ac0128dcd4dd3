/*
 * Reads and writes rows of coo.MCS_PERMIT_CLIENT_HISTORY, which are keyed by ACCOUNT_NBR and
 * HIST_UID, using the connection, command and parameter helpers inherited from BasicDaoSql. Each
 * public method opens its own connection, binds named parameters whose names match the @
 * placeholders in its SQL text, runs one statement and closes the connection in a finally block,
 * so calls share no connection or command state. Any failure is logged and rethrown as a
 * DaoException that wraps the original exception. The single-row lookups map the first reader row
 * into an ODAccountHistDto through rsToDto. The inquiry-tree pair returns a total count and one
 * page of history keys, ordered by last update with the newest first.
 */
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class ODAccountHistDaoSql : BasicDaoSql, ODAccountHistDao
    {
        #region STATEMENTS


        private static AppLogger logger = new AppLogger(typeof(ODAccountHistDaoSql));

        /// <summary>
        /// Yields the next history key as the current maximum plus one. On an empty table MAX is
        /// NULL and NULL + 1 is still NULL, which getMaxUID turns into 1.
        /// </summary>
        private String SQL_MAX_HIST_UID = "SELECT MAX(HIST_UID) +1 FROM MCS_PERMIT_CLIENT_HISTORY";

        /// <summary>
        /// Ten placeholders, which insertClientHist binds in the same order as the column list.
        /// HIST_UID is not generated by this statement, so the caller must supply it in the DTO.
        /// </summary>
        private String SQL_INSERT_OD_CLIENT_HIST = @"INSERT INTO coo.MCS_PERMIT_CLIENT_HISTORY 
             (ACCOUNT_NBR, HIST_UID, HISTORY_TS,MCS_PERMIT_CLIENT_UID, MCS_PERMIT_BUS_CLIENT_UID,
              MCS_PERMIT_CLIENT_ADDR_UID,MCS_PERMIT_REPORT_UID,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID)        
             VALUES(@ACCOUNT_NBR, @HIST_UID, @HISTORY_TS, @MCS_PERMIT_CLIENT_UID, @MCS_PERMIT_BUS_CLIENT_UID, 
              @MCS_PERMIT_CLIENT_ADDR_UID,@MCS_PERMIT_REPORT_UID, @LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID)";



        /// <summary>
        /// Looks up one history row by its composite key of account number and history key.
        /// </summary>
        private String SQL_FETCH_SINGLE_ACCOUNT_HIST = @" SELECT *  FROM coo.MCS_PERMIT_CLIENT_HISTORY  WHERE ACCOUNT_NBR= @ACCOUNT_NBR AND HIST_UID=@HIST_UID";

        /// <summary>
        /// Matches on the client key instead of HIST_UID. There is no ORDER BY, so if several
        /// history rows of one account share a client key, which row the reader returns first is
        /// not defined.
        /// </summary>
        private String SQL_FETCH_SINGLE_ACCOUNT_HIST_BY_ACCOUNT_UID = @" SELECT *  FROM coo.MCS_PERMIT_CLIENT_HISTORY  WHERE ACCOUNT_NBR= @ACCOUNT_NBR AND MCS_PERMIT_CLIENT_UID=@MCS_PERMIT_CLIENT_UID";


        /// <summary>
        /// Common table expression that numbers every history row of the account by LAST_UPD_TS,
        /// with the newest as ROW 1. It is not a complete statement on its own and must be followed
        /// directly by a SELECT, which is why it is concatenated with TREE3.
        /// </summary>
        private static string FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE1 = @"WITH TEMPDATA AS (SELECT ROW_NUMBER() OVER (ORDER BY LAST_UPD_TS DESC) ROW,HIST_UID,LAST_UPD_TS FROM coo.MCS_PERMIT_CLIENT_HISTORY WHERE ACCOUNT_NBR=@ACCOUNT_NBR)";
        /// <summary>
        /// Total row count for the account, aliased COUNT because
        /// fetchHistAccountsCountForInquiryTree reads the column by that name.
        /// </summary>
        private static string FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE2 = @"SELECT COUNT(*) COUNT FROM coo.MCS_PERMIT_CLIENT_HISTORY WHERE ACCOUNT_NBR=@ACCOUNT_NBR";
        private static string FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE3 = @"SELECT * FROM TEMPDATA WHERE ROW BETWEEN ((@STARTINDEX /@COUNT)*@COUNT + 1) AND ((@STARTINDEX/@COUNT)*@COUNT + @COUNT)";
        #endregion STATEMENTS
        #region CONSTRUCTOR
        public ODAccountHistDaoSql() : base() { }
        #endregion CONSTRUCTOR

        /// <summary>
        /// Returns the value SQL_MAX_HIST_UID produces, or 1 when that value is NULL, 0 or -1, so
        /// the smallest result is 1. For example, with a highest HIST_UID of 41 it returns 42.
        /// </summary>
        public int getMaxUID()
        {
            logger.debug("Entering in ODAccountHistDb2sp.getMaxUID()");
            DbConnection connection = null;
            DbCommand command = null;
            int ret = 0;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_MAX_HIST_UID);
                object result = command.ExecuteScalar();
                // The unboxing cast succeeds only when the provider returns a boxed int. Any other
                // numeric type, such as a long or a decimal, throws InvalidCastException, which
                // the catch below wraps in a DaoException.
                ret = (result == null || result == DBNull.Value) ? 0 : (int)result;
                if (ret == -1 || ret == 0)
                {
                    ret = 1;
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODAccountHistDb2sp.getMaxUID()- Exception : " + e);
                throw new DaoException("Exception : ODAccountHistDb2sp.getMaxUID(): " + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of ODAccountHistDb2sp.getMaxUID()");
            return ret;
        }


        /// <summary>
        /// Inserts one history row from the DTO and returns 0 whenever it succeeds. Every database
        /// error is thrown as a DaoException rather than being signalled through the return value.
        /// </summary>
        public int insertClientHist(ODAccountHistDto accountHistDto)
        {
            logger.debug("Entering in ODAccountHistDb2sp.insertClientHist()");
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_INSERT_OD_CLIENT_HIST);
                // Exactly ten parameters, one per placeholder. The running index i advances once
                // per call, so each name lands in its own slot, and adding a column means raising
                // this count as well.
                DbParameter[] sp = CreateDBParameter(command, 10);
                int i = 0;
                PopulateDBParameter(sp[i++], "ACCOUNT_NBR", accountHistDto.AccountNbr);
                PopulateDBParameter(sp[i++], "HIST_UID", accountHistDto.HistUID);
                PopulateDBParameter(sp[i++], "HISTORY_TS", accountHistDto.HistTS);
                PopulateDBParameter(sp[i++], "MCS_PERMIT_CLIENT_UID", accountHistDto.PermitClientUID);
                PopulateDBParameter(sp[i++], "MCS_PERMIT_BUS_CLIENT_UID", accountHistDto.PermitBusClientUID);
                PopulateDBParameter(sp[i++], "MCS_PERMIT_CLIENT_ADDR_UID", accountHistDto.PermitClientAddrUID);
                PopulateDBParameter(sp[i++], "MCS_PERMIT_REPORT_UID", accountHistDto.PermitReportUID);
                PopulateDBParameter(sp[i++], "LAST_UPD_TS", accountHistDto.LastUpdTs);
                // The user id and office id go through PopulateDBParameterToUpper, while every
                // other value uses PopulateDBParameter.
                PopulateDBParameterToUpper(sp[i++], "LAST_UPD_USERID", accountHistDto.LastUpdUserId);
                PopulateDBParameterToUpper(sp[i++], "OFFICE_ID", accountHistDto.OfficeId);
                command.Parameters.AddRange(sp);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The log entry includes the DTO's values as rendered by StringUtil.InvokeMethods,
                // alongside the exception message.
                logger.fatal("Exception in OODAccountHistDb2sp.insertClientHist()" + "-Data[" + StringUtil.InvokeMethods(accountHistDto) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODAccountHistDb2sp.insertClientHist(): " + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of OODAccountHistDb2sp.insertClientHist()");
            return 0;
        }


        /// <summary>
        /// Returns a DataSet holding one page of ROW, HIST_UID and LAST_UPD_TS values for the
        /// account, newest first. startIndex acts as a zero-based offset rounded down to a multiple
        /// of count, as traced at FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE3. An account with no history
        /// yields a DataSet with no rows rather than null.
        /// </summary>
        public DataSet fetchHistAccountsForInquiryTree(int acctNbr, int startIndex, int count)
        {
            logger.debug("Entering in ODAccountHistDb2sp.fetchHistAccountsForInquiryTree()");
            DbConnection connection = null;
            DbCommand command = null;
            DbParameter[] sp = null;
            DataSet ds = new DataSet();
            // The CTE and the page select run as one batch. TREE2 is not part of it; the total
            // comes from fetchHistAccountsCountForInquiryTree.
            string sql = FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE1 + FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE3;
            // Holds only the account number, and only for the error log, so startIndex and count
            // do not appear in a logged failure.
            Dictionary<string, Object> parameters = new Dictionary<string, Object>();
            parameters.Add("acctNbr", acctNbr);

            try
            {
                // The adapter is created from the DbProviderFactory registered under
                // getProviderName(), and then uses the bound command as its SelectCommand.
                DbDataAdapter adap = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, sql);
                sp = CreateDBParameter(command, 3);
                PopulateDBParameter(sp[0], "ACCOUNT_NBR", acctNbr);
                PopulateDBParameter(sp[1], "STARTINDEX", startIndex);
                PopulateDBParameter(sp[2], "COUNT", count);
                command.Parameters.AddRange(sp);
                adap.SelectCommand = command;
                adap.Fill(ds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountHistDb2sp.fetchHistAccountsForInquiryTree()-Data[" + StringUtil.GiveStringOfParas(parameters).ToString() + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODAccountHistDb2sp.fetchHistAccountsForInquiryTree(): " + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                {
                    command.Cancel();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of ODAccountHistDb2sp.fetchHistAccountsForInquiryTree()");
            return ds;

        }

        /// <summary>
        /// Returns the number of history rows for the account, which is the total that
        /// fetchHistAccountsForInquiryTree pages through. It returns 0 if the reader yields no row.
        /// </summary>
        public int fetchHistAccountsCountForInquiryTree(int acctNbr)
        {
            logger.debug("Entering in ODAccountHistDb2sp.fetchHistAccountsCountForInquiryTree()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            DbParameter[] sp = null;
            string sql = FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE2;
            int cnt = 0;
            Dictionary<string, Object> parameters = new Dictionary<string, Object>();
            parameters.Add("acctNbr", acctNbr);
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, sql);
                sp = CreateDBParameter(command, 1);
                PopulateDBParameter(sp[0], "ACCOUNT_NBR", acctNbr);
                command.Parameters.AddRange(sp);
                rs = command.ExecuteReader();
                // COUNT(*) produces a row even for an account with no history, so in that case the
                // result is 0 from the query itself.
                if (rs.Read())
                {
                    // Convert.ToInt32 accepts whatever integral type the provider returns for
                    // COUNT(*), which a direct unboxing cast would not.
                    cnt = Convert.ToInt32(rs["COUNT"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountHistDb2sp.fetchHistAccountsCountForInquiryTree()-Data[" + StringUtil.GiveStringOfParas(parameters).ToString() + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODAccountHistDb2sp.fetchHistAccountsCountForInquiryTree(): " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (command != null)
                {
                    command.Cancel();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of ODAccountHistDb2sp.fetchHistAccountsCountForInquiryTree()");
            return cnt;
        }



        /// <summary>
        /// Returns the history row for the account and HIST_UID, or null when none matches. Only
        /// the first reader row is mapped.
        /// </summary>
        public ODAccountHistDto fetchHistAccounts(int acctNbr, int uid)
        {
            logger.debug("Entering in ODAccountHistDb2sp.fetchHistAccounts()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            ODAccountHistDto accountHistDto = null;
            EntClientDto entClientDto = null;
            Dictionary<string, Object> parameters = new Dictionary<string, Object>();
            parameters.Add("acctNbr", acctNbr);
            parameters.Add("uid", uid);
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_FETCH_SINGLE_ACCOUNT_HIST);
                DbParameter[] sp = CreateDBParameter(command, 2);
                PopulateDBParameter(sp[0], "ACCOUNT_NBR", acctNbr);
                PopulateDBParameter(sp[1], "HIST_UID", uid);
                command.Parameters.AddRange(sp);
                rs = command.ExecuteReader();

                // A false Read() means no matching history row, which leaves accountHistDto null
                // for the caller.
                if (rs.Read())
                {
                    accountHistDto = new ODAccountHistDto();
                    accountHistDto = rsToDto(rs);
                    if (entClientDto != null)
                    {
                        accountHistDto.setEntClientDto(entClientDto);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountHistDb2sp.fetchHistAccounts()" + "-Data[" + StringUtil.GiveStringOfParas(parameters) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODAccountHistDb2sp.fetchHistAccounts(): " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (command != null)
                {
                    command.Cancel();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of ODAccountHistDb2sp.fetchHistAccounts()");
            return accountHistDto;
        }

        /// <summary>
        /// The same lookup as fetchHistAccounts but keyed on the client UID. It returns null when
        /// nothing matches, and only the first row when several do.
        /// </summary>
        public ODAccountHistDto fetchHistAccountsByAccUid(int acctNbr, int accUid)
        {
            logger.debug("Entering in ODAccountHistDb2sp.fetchHistAccountsByAccUid()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            ODAccountHistDto accountHistDto = null;
            EntClientDto entClientDto = null;
            Dictionary<string, Object> parameters = new Dictionary<string, Object>();
            parameters.Add("acctNbr", acctNbr);
            parameters.Add("accUid", accUid);
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_FETCH_SINGLE_ACCOUNT_HIST_BY_ACCOUNT_UID);
                DbParameter[] sp = CreateDBParameter(command, 2);
                PopulateDBParameter(sp[0], "ACCOUNT_NBR", acctNbr);
                PopulateDBParameter(sp[1], "MCS_PERMIT_CLIENT_UID", accUid);
                command.Parameters.AddRange(sp);
                rs = command.ExecuteReader();

                if (rs.Read())
                {
                    accountHistDto = new ODAccountHistDto();
                    accountHistDto = rsToDto(rs);
                    if (entClientDto != null)
                    {
                        accountHistDto.setEntClientDto(entClientDto);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountHistDb2sp.fetchHistAccountsByAccUid()" + "-Data[" + StringUtil.GiveStringOfParas(parameters) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODAccountHistDb2sp.fetchHistAccountsByAccUid(): " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (command != null)
                {
                    command.Cancel();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of ODAccountHistDb2sp.fetchHistAccountsByAccUid()");
            return accountHistDto;
        }






        /// <summary>
        /// Copies nine columns from the reader's current row into a new DTO through the base-class
        /// getters. It returns null only when the reader itself is null. The caller must already
        /// have advanced the reader with Read(), or the getters have no row to read.
        /// </summary>
        private ODAccountHistDto rsToDto(DbDataReader rs)
        {
            ODAccountHistDto accountHistDto = null;

            if (rs != null)
            {
                accountHistDto = new ODAccountHistDto();
                accountHistDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                accountHistDto.setHistTS(getDateTimeValue(rs, "HISTORY_TS"));
                accountHistDto.setHistUID(getIntValue(rs, "HIST_UID"));
                accountHistDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                accountHistDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                accountHistDto.setPermitBusClientUID(getIntValue(rs, "MCS_PERMIT_BUS_CLIENT_UID"));
                accountHistDto.setPermitClientAddrUID(getIntValue(rs, "MCS_PERMIT_CLIENT_ADDR_UID"));
                accountHistDto.setPermitClientUID(getIntValue(rs, "MCS_PERMIT_CLIENT_UID"));
                accountHistDto.setPermitReportUID(getIntValue(rs, "MCS_PERMIT_REPORT_UID"));
            }
            return accountHistDto;
        }
    }
}
