/*
 * Reads and writes rows of the MCS_IR_CLIENT_HIST table, one account number at a time. It turns
 * result rows into AccountHistDto objects and turns a DTO back into insert parameters. Each public
 * method gets its own connection through the injected IDao, builds a command from one of the SQL
 * strings declared at the top, binds named parameters through the IDao helpers, executes the
 * command, and closes what it opened in a finally block. The methods that return DTOs share
 * rsToDto, setHistAccount relies on setStatement to bind the insert values, and getMaxUID supplies
 * the next UID1 for an account. Every public method except rsToDto logs a failure and rethrows it
 * wrapped in a new Exception.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;

namespace IRPDataLayer.Standard.Dao
{
	/// <summary>
	/// AccountHistDaoSql provides sql implementation for dao based interfaces
	/// </summary>
    public class AccountHistDaoSql : BasicDao, AccountHistDao
    {

        /// <summary>
        /// Lists every history row of an account, newest LAST_UPD_TS first, and getHistAccounts
        /// keeps this order in the array it returns. SCHEMA_TRANS comes from BasicDao and is joined
        /// into the text when the field is initialized.
        /// </summary>
        private static string FETCH_ACCOUNT_HIST = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT_HIST        \r\n"
                                                    + "                      WHERE ACCOUNT_NBR= @ACCOUNT_NBR           \r\n"
                                                    + "                      ORDER BY LAST_UPD_TS DESC";

	    /// <summary>
	    /// Selects the history row identified by account number and UID1. fetchHistAccounts uses it
	    /// and maps only the first row the reader yields if more than one matches.
	    /// </summary>
	    private string SQL_FETCH_SINGLE_ACCOUNT_HIST = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT_HIST       \r\n"
												+ "                       WHERE ACCOUNT_NBR= @ACCOUNT_NBR        \r\n"
												+ "                       AND UID1= @UID1";

        /// <summary>
        /// Inserts one history row with 45 columns. The placeholder names must match the names
        /// bound in setStatement. Adding or removing a column means changing the column list, the
        /// VALUES list, the parameter array size, the setStatement bindings and the rsToDto mapping
        /// together.
        /// </summary>
        private string SQL_SET_ACCOUNT_HIST_QUERY = "INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_CLIENT_HIST\r\n" +
                                    "                             (AC_AUDIT_LOCK_F,\r\n" +
                                    "                              AC_PARENT_RIN_IND,\r\n" +
                                    "                              AC_LOCK_F,\r\n" +
                                    "                              AC_PRIVACY_IND,\r\n" +
                                    "                              AC_PARENT_RIN,\r\n" +
                                    "                              AC_STAT_EFF_DT,\r\n" +
                                    "                              AC_STAT_IND,\r\n" +
                                    "                              ACCOUNT_NBR,\r\n" +
                                    "                              CASH_ONLY_LAST_DT,\r\n" +
                                    "                              BATCH_RENEWAL_F,\r\n" +
                                    "                              CAN,\r\n" +
                                    "                              CLIENT_SRVC_TS,\r\n" +
                                    "                              CRED_LANG_PREF,\r\n" +
                                    "                              DESTROY_PLATE_IND,\r\n" +
                                    "                              EMAIL_IND,\r\n" +
                                    "                              FEE_COMP_IND,\r\n" +
                                    "                              LAST_UPD_TS,\r\n" +
                                    "                              LAST_UPD_USERID,\r\n" +
                                    "                              MCS_COMMENT,\r\n" +
                                    "                              NO_SPLT_YR,\r\n" +
                                    "                              NO_TEAR,\r\n" +
                                    "                              CASH_ONLY_F,\r\n" +
                                    "                              OFFICE_ID,\r\n" +
                                    "                              PRISM_OOS,\r\n" +
                                    "                              UID1,\r\n" +
                                    "                              NO_LOCK_F,\r\n" +
                                    "                              NO_SUSP_F,\r\n" +
                                    "                              AC_TEAR_LOCK_F,\r\n" +
                                    "                              NO_TEAR_DT,\r\n" +
                                    "                              NO_PURGE_F,\r\n" +
                                    "                              CONTACT_SUPERVISOR_F,\r\n" +
                                    "                              AC_RETENTION_IND,\r\n" +
                                    "                              FAX_IND,\r\n" +
                                    "                              RETURN_NOTICE_F,\r\n" +
                                    "                              RETURN_NOTICE_DT,\r\n" +
                                    "                              MCSIP_LEVEL,WORKSTATION_ID,\r\n" +
                                    "                              IFTA_ACCT_NBR,\r\n" +
                                    "                              RETURN_NOTICE_TYPE,\r\n" +
                                    "                              AC_LOCK_LP_F,AC_LOCK_PAYMENT_PLAN_F,\r\n" +
									"                              AC_OTHER_LOCK_F,\r\n" +
									"                              BAD_CHECK_LAST_DT,\r\n" +
									"                              NSF_F,\r\n" +
									"                              NSF_US_FLAG)\r\n" +
                                    "                 VALUES      ( @AC_AUDIT_LOCK_F,\r\n" +
			"				@AC_PARENT_RIN_IND,\r\n" +
			"				@AC_LOCK_F,\r\n" +
			"				@AC_PRIVACY_IND,\r\n" +
			"				@AC_PARENT_RIN,\r\n" +
			"				@AC_STAT_EFF_DT,\r\n"  +
			"				@AC_STAT_IND,\r\n" +
			"				@ACCOUNT_NBR,\r\n" +
			"				@CASH_ONLY_LAST_DT,\r\n" +
			"				@BATCH_RENEWAL_F,\r\n" +
			"				@CAN,\r\n" +
			"				@CLIENT_SRVC_TS,\r\n" +
			"				@CRED_LANG_PREF,\r\n" +
			"				@DESTROY_PLATE_IND,\r\n" +
			"				@EMAIL_IND,\r\n" +
			"				@FEE_COMP_IND,\r\n" +
			"				@LAST_UPD_TS,\r\n" +
			"				@LAST_UPD_USERID,\r\n" +
			"				@MCS_COMMENT,\r\n" +
			"				@NO_SPLT_YR,\r\n" +
			"				@NO_TEAR,\r\n" +
			"				@CASH_ONLY_F,\r\n" +
			"				@OFFICE_ID,\r\n" +
			"				@PRISM_OOS,\r\n" +
			"				@UID1,\r\n" +
			"				@NO_LOCK_F,\r\n" +
			"				@NO_SUSP_F,\r\n" +
			"				@AC_TEAR_LOCK_F,\r\n" +
			"				@NO_TEAR_DT,\r\n" +
			"				@NO_PURGE_F,\r\n" +
			"				@CONTACT_SUPERVISOR_F,\r\n" +
			"				@AC_RETENTION_IND,\r\n" +
			"				@FAX_IND,\r\n" +
			"				@RETURN_NOTICE_F,\r\n" +
			"				@RETURN_NOTICE_DT,\r\n" +
			"				@MCSIP_LEVEL, @WORKSTATION_ID,\r\n" +
			"				@IFTA_ACCT_NBR,\r\n" +
			"				@RETURN_NOTICE_TYPE,\r\n" +
			"				@AC_LOCK_LP_F,@AC_LOCK_PAYMENT_PLAN_F,\r\n" +
				"                @AC_OTHER_LOCK_F,\r\n" +
				"                @BAD_CHECK_LAST_DT,\r\n" +
				"                @NSF_F,\r\n" +
				"                @NSF_US_FLAG) \r\n" +
                                    "                 ";
        private string SQL_FETCH_HIST_ACCOUNT = " SELECT A.* FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT_HIST A     \r\n"
                                                + "                   WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR     \r\n"
                                                + "                   AND Last_UPD_TS = (select Max(LAST_UPD_TS) FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT_HIST B \r\n"
                                                + "                   Where B.Account_NBR = @ACCOUNT_NBR and LAST_UPD_TS <@LAST_UPD_TS)";


        /// <summary>
        /// Opens a common table expression that numbers the account's history rows 1, 2, 3 from the
        /// highest UID1 down, carrying only UID1, LAST_UPD_TS and CLIENT_SRVC_TS. It is not a
        /// complete statement: fetchHistAccountsForInquiryTree appends
        /// FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE3 directly after it.
        /// </summary>
        private static string FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE1 = "WITH TEMPDATA AS (SELECT row_number() over (ORDER BY UID1 DESC) row1,UID1,LAST_UPD_TS,CLIENT_SRVC_TS \r\n"
                                                            +"            FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT_HIST WHERE ACCOUNT_NBR= @ACCOUNT_NBR)";

        /// <summary>
        /// Counts all history rows for the account under the alias totalRecords, which
        /// fetchHistAccountsCountForInquiryTree reads by name. It runs on its own, apart from the
        /// paged query.
        /// </summary>
        private static string FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE2 = "SELECT COUNT(1) totalRecords \r\n"
                                                            +"            FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT_HIST WHERE ACCOUNT_NBR= @ACCOUNT_NBR";

        private static string FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE3 = "SELECT * FROM TEMPDATA\r\n"
                                                            +"            WHERE row1 BETWEEN (( @STARTINDEX /@COUNT)* @COUNT + 1) AND (( @STARTINDEX/@COUNT)*@COUNT + @COUNT)";

        /// <summary>
        /// Deletes one history row by account number and UID1. Its placeholders carry an _IN
        /// suffix, so removeHistAccounts binds ACCOUNT_NBR_IN and UID_IN rather than the names the
        /// select statements use.
        /// </summary>
        private string SQL_REMOVE_SINGLE_ACCOUNT_HIST = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT_HIST\r\n"
												+ "                 WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN \r\n"
												+ "                     AND UID1 = @UID_IN ";

	    /// <summary>
	    /// Returns a single value: the highest UID1 for the account, or NULL when the account has
	    /// no history rows. getMaxUID turns that value into the next UID.
	    /// </summary>
	    private string SQL_MAX_UID = "SELECT MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT_HIST WHERE ACCOUNT_NBR= @ACCOUNT_NBR";

        /// <summary>
        /// Deletes every history row of one account. removeHistAllAccounts runs it with the
        /// ACCOUNT_NBR_IN placeholder.
        /// </summary>
        private string SQL_REMOVE_ACCOUNT_HIST = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT_HIST\r\n"
                                                + "                 WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN ";


        public AccountHistDaoSql(IDao daoImpl)
        {
            // _daoImpl, logger and _isInitialized are declared in BasicDao. Every method here
            // reaches the database only through the IDao passed in, so that object supplies the
            // connections, commands, parameters and column getters.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(AccountHistDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Fetch an Account Details        
        /// </summary>
        /// <param name="accountNbr" > input accountNo</param>
        /// <param name="LastUpdTs" > Last recorded Lease DateTime</param> 
        /// <returns>AccountHistDto</returns>
        public AccountHistDto fetchAccountHistDtoByAccountNoAndLastUpdTs(int accountNbr, DateTime LastUpdTs)
        {
            // Returns the history row that precedes LastUpdTs for the account, as selected by
            // SQL_FETCH_HIST_ACCOUNT, or null when there is none. If several rows share that
            // earlier timestamp, only the first row the reader yields is mapped, and the database
            // decides which one that is.
            logger.debug("entering AccountDao.fetchAccountHistDtoByAccountNoAndLastUpdTs()");
            IDbConnection conn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            AccountHistDto accountHisDto = null;
            // imap holds the inputs only for the failure log message. It plays no part in binding
            // parameters.
            Dictionary<string, Object> imap = new Dictionary<string, Object>();
            imap.Add("accountNbr", accountNbr);
            imap.Add("LAST_UPD_TS", LastUpdTs);

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_HIST_ACCOUNT);
                // Two parameter slots are created and filled by name. The single ACCOUNT_NBR
                // binding serves both places where @ACCOUNT_NBR appears in the query.
                IDbDataParameter[] dBParameters = _daoImpl.CreateIDbDataParameter(cStmt, 2);
                _daoImpl.PopulateIDbDataParameter(dBParameters[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dBParameters[1], "LAST_UPD_TS", LastUpdTs);

                _daoImpl.AddRange(cStmt, dBParameters);
                rs = cStmt.ExecuteReader();
                // Read returns false when no earlier row exists, which leaves accountHisDto null
                // for the caller.
                if (rs.Read())
                {
                    accountHisDto = new AccountHistDto();
                    // rsToDto maps the row the reader is on, so it relies on the successful Read
                    // just above.
                    accountHisDto = rsToDto(rs);

                }

            }
            catch (Exception e)
            {
                // The log line carries the inputs from imap. The rethrown Exception wraps the
                // original as its inner exception and puts the base exception's text in its
                // message, so callers get one wrapped exception type whatever failed.
                logger.fatal("Excepton AccountDaoSql.fetchAccountHistDtoByAccountNoAndLastUpdTs()" +"-Data[" 
                            + SerializationUtil.GiveStringOfParas(imap) + "] Exception @ " +  e.Message, e);
                throw new Exception("Exception AccountDaoSql.fetchAccountHistDtoByAccountNoAndLastUpdTs() @ " 
                    + e.GetBaseException()?.ToString(),e);
            }
            finally
            {
                // Cleanup runs on success and failure alike, in reverse order of creation: first
                // the reader, then the command, then the connection.
                if (rs != null)
                {
                    rs.Close();
                }
                if (cStmt != null)
                {
                    cStmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            // This exit log is skipped when an exception propagates, because it sits after the
            // finally block.
            logger.debug("exiting AccountDaoSql.fetchAccountHistDtoByAccountNoAndLastUpdTs()");
            return accountHisDto;
        }

        /// <summary>
        /// Fetch the count for History accounts for a Can
        /// </summary>
        public int fetchHistAccountsCountForInquiryTree(int acctNbr)
        {
            // Returns how many history rows the account has, to go with the pages from
            // fetchHistAccountsForInquiryTree. An account with no history gives 0.
            logger.debug("entering AccountHistDaoSql.fetchHistAccountsCountForInquiryTree()");

            IDbConnection conn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            IDbDataParameter[] dBParameters = null;
            string SQL_FETCH_ALL_HIST_ACCOUNTS = FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE2;
            int totalRecords = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_ALL_HIST_ACCOUNTS);


                dBParameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);

                _daoImpl.PopulateIDbDataParameter(dBParameters[0], "ACCOUNT_NBR", acctNbr);

                _daoImpl.AddRange(cStmt, dBParameters);

                rs = cStmt.ExecuteReader();

                // COUNT yields exactly one row even when nothing matches, so Read normally
                // succeeds. The initial 0 stays only if it does not.
                if (rs.Read())
                {

                    // The value is read by its alias and passed through Convert.ToInt32, so a
                    // provider that returns COUNT as some other numeric type still yields an int
                    // here.
                    totalRecords = Convert.ToInt32(rs["totalRecords"]);

                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AccountHistDaoSql.fetchHistAccountsCountForInquiryTree()          @ " + e.Message, e);
                throw new Exception("Exception @ AccountHistDaoSql.fetchHistAccountsCountForInquiryTree() @ " + e.Message, e);
            }
            finally
            {
                // Because the exit log is inside finally, it is written on failure too, unlike in
                // the methods that log after their finally block.
                logger.debug("exiting AccountHistDaoSql.fetchHistAccountsCountForInquiryTree()");

                if (rs != null)
                {
                    rs.Close();
                }
                if (cStmt != null)
                {
                    cStmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }

            return totalRecords;
        }

        /// <summary>
        /// Fetch the History accounts for a Can
        /// </summary>
        public DataSet fetchHistAccountsForInquiryTree(int acctNbr, int startIndex, int count)
        {
            // Returns one page of the account's history, highest UID1 first, as a DataSet whose
            // table holds row1, UID1, LAST_UPD_TS and CLIENT_SRVC_TS. The SQL rounds startIndex
            // down to a multiple of count, so any index inside a page fetches that whole page.
            logger.debug("entering AccountHistDaoSql.fetchHistAccountsForInquiryTree()");

            IDbConnection conn = null;
            IDbCommand cStmt = null;
            IDbDataParameter[] dBParameters = null;
            DataSet ds = new DataSet();
            IDbDataAdapter adapter = null;
            // The CTE and the page select are concatenated into one statement. TREE1 ends with the
            // closing parenthesis and TREE3 begins with SELECT, so TREE1 must always come first.
            string SQL_FETCH_ALL_HIST_ACCOUNTS = FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE1 + FETCH_ACCOUNT_HIST_FOR_INQUIRY_TREE3;

            // Only acctNbr goes into the failure log; startIndex and count are not recorded there.
            Dictionary<string, Object> imap = new Dictionary<string, object>();
            imap.Add("acctNbr", acctNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();


                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_ALL_HIST_ACCOUNTS);

                adapter = _daoImpl.CreateIDbDataAdapter();

                // Three parameter slots. STARTINDEX and COUNT each appear several times in the
                // page select and are each bound once by name.
                dBParameters = _daoImpl.CreateIDbDataParameter(cStmt, 3);

                _daoImpl.PopulateIDbDataParameter(dBParameters[0], "ACCOUNT_NBR", acctNbr);
                _daoImpl.PopulateIDbDataParameter(dBParameters[1], "STARTINDEX", startIndex);
                _daoImpl.PopulateIDbDataParameter(dBParameters[2], "COUNT", count);

                _daoImpl.AddRange(cStmt, dBParameters);
                adapter.SelectCommand = cStmt;
                // Fill executes SelectCommand and loads the returned rows into a new table of ds.
                // No separate reader is kept, so the finally block only has the command and the
                // connection to release.
                adapter.Fill(ds);


            }
            catch (Exception e)
            {
                logger.fatal("Exception in AccountHistDaoSql.fetchHistAccountsForInquiryTree() -Data[" + SerializationUtil.GiveStringOfParas(imap).ToString() + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ AccountHistDaoSql.fetchHistAccountsForInquiryTree() @ " + e.Message, e);
            }
            finally
            {
                logger.debug("exiting AccountHistDaoSql.fetchHistAccountsForInquiryTree()");


                if (cStmt != null)
                {
                    cStmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }

            return ds;
        }

        /// <summary>
        /// Sets History accounts for a Can
        /// </summary>
        public void setHistAccount(AccountHistDto accountHistDto)
        {
            // Inserts the DTO as a new history row. The caller supplies every column value, UID1
            // included. getMaxUID is the method here that computes a next UID1, and this method
            // does not call it.
            logger.debug("entering AccountDao.setHistAccount()");
            IDbConnection conn = null;
            IDbCommand cStmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_SET_ACCOUNT_HIST_QUERY);
                // A null method name selects the only branch of setStatement that binds
                // parameters, so all 45 insert values are attached before the insert runs.
                setStatement(null, cStmt, accountHistDto);
                cStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The DTO itself, rather than an input map, is handed to the serializer for the
                // failure log line.
                logger.fatal("Excepton AccountHistDaoSql.setHistAccount()" +"-Data[" 
                           + SerializationUtil.InvokeMethods(accountHistDto) + "] Exception @ " +  e.Message, e);
                throw new Exception("Exception @ AccountHistDaoSql.setHistAccount() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("exiting AccountHistDaoSql.setHistAccount()");
        }

	/// <summary>
	/// setStatement         
	/// </summary>
	/// <param name="methodName"></param>
	/// <param name="cStmt"></param>
	/// <param name="accountHistDto"></param>
	/// An exception will be thrown if the Dto object or cStmt is null
	private void setStatement(String methodName, IDbCommand cStmt, AccountHistDto accountHistDto)
        {

            // Creates 45 parameter slots to match the 45 placeholders in
            // SQL_SET_ACCOUNT_HIST_QUERY. The slot order below differs from the INSERT column
            // order; each slot carries its own placeholder name.
            IDbDataParameter[] dBParameters = _daoImpl.CreateIDbDataParameter(cStmt, 45);

            // Only a null methodName binds values; any other value returns with no parameters
            // attached to the command.
            if (methodName == null)
            {

                    // Each call pairs a slot index, a placeholder name without the @ and a DTO
                    // property, and indexes 0 to 44 are each used once. A null DTO fails at this
                    // first property read, before anything is attached, and setHistAccount then
                    // logs and rethrows the failure.
                    _daoImpl.PopulateIDbDataParameter(dBParameters[0], "CAN", accountHistDto.Can);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[1], "ACCOUNT_NBR", accountHistDto.AccountNbr);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[2], "AC_STAT_IND", accountHistDto.AcStatusInd);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[3], "FEE_COMP_IND", accountHistDto.FeeCompInd);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[4], "AC_PRIVACY_IND", accountHistDto.AcPrivacyInd);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[5], "MCS_COMMENT", accountHistDto.Comment);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[6], "DESTROY_PLATE_IND", accountHistDto.DestroyPlateInd);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[7], "AC_STAT_EFF_DT", accountHistDto.AcStatEffDt);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[8], "LAST_UPD_TS", accountHistDto.LastUpdTs);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[9], "LAST_UPD_USERID", accountHistDto.LastUpdUserId);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[10], "UID1", accountHistDto.Uid);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[11], "EMAIL_IND", accountHistDto.EmailInd);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[12], "BATCH_RENEWAL_F", accountHistDto.BatchRenewalF);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[13], "NO_SPLT_YR", accountHistDto.NoSplitYear);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[14], "PRISM_OOS", accountHistDto.PrismOos);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[15], "NO_TEAR", accountHistDto.NoTear);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[16], "AC_LOCK_F", accountHistDto.AcLockF);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[17], "AC_AUDIT_LOCK_F", accountHistDto.AuditLockF);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[18], "AC_PARENT_RIN_IND", accountHistDto.AcParentRinInd);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[19], "CASH_ONLY_LAST_DT", accountHistDto.CashOnlyLastDt);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[20], "CRED_LANG_PREF", accountHistDto.CredLangPref);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[21], "CASH_ONLY_F", accountHistDto.CashOnlyF);
                    // AC_PARENT_RIN is taken from AcRin, and rsToDto reads the column back into
                    // that same property.
                    _daoImpl.PopulateIDbDataParameter(dBParameters[22], "AC_PARENT_RIN", accountHistDto.AcRin);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[23], "CLIENT_SRVC_TS", accountHistDto.ClientSrvcTs);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[24], "OFFICE_ID", accountHistDto.OfficeId);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[25], "NO_LOCK_F", accountHistDto.NoLockF);
                    // NO_SUSP_F, AC_TEAR_LOCK_F and NO_TEAR_DT are fed from SuspensionF, TearSusF
                    // and TearSusDate. rsToDto maps the same column and property pairs in the
                    // other direction.
                    _daoImpl.PopulateIDbDataParameter(dBParameters[26], "NO_SUSP_F", accountHistDto.SuspensionF);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[27], "AC_TEAR_LOCK_F", accountHistDto.TearSusF);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[28], "NO_TEAR_DT", accountHistDto.TearSusDate);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[29], "NO_PURGE_F", accountHistDto.NoPurgeF);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[30], "CONTACT_SUPERVISOR_F", accountHistDto.ContactSupervisorF);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[31], "AC_RETENTION_IND", accountHistDto.AcRetenInd);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[32], "FAX_IND", accountHistDto.FaxInd);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[33], "RETURN_NOTICE_F", accountHistDto.ReturnNoticeF);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[34], "RETURN_NOTICE_DT", accountHistDto.ReturnDate);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[35], "MCSIP_LEVEL", accountHistDto.MCSIP_LEVEL);

                    _daoImpl.PopulateIDbDataParameter(dBParameters[36], "IFTA_ACCT_NBR", accountHistDto.IFTAAccountNo);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[37], "RETURN_NOTICE_TYPE", accountHistDto.ReturnNoticeType);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[38], "AC_LOCK_LP_F", accountHistDto.AccountLockLatePF);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[39], "WORKSTATION_ID", accountHistDto.WorkStationId);
                    _daoImpl.PopulateIDbDataParameter(dBParameters[40], "AC_LOCK_PAYMENT_PLAN_F", accountHistDto.AccountLockPaymentPlanF);
			_daoImpl.PopulateIDbDataParameter(dBParameters[41], "AC_OTHER_LOCK_F", accountHistDto.AcOtherLockF);
			_daoImpl.PopulateIDbDataParameter(dBParameters[42], "BAD_CHECK_LAST_DT", accountHistDto.BadCheckLastDt);
			_daoImpl.PopulateIDbDataParameter(dBParameters[43], "NSF_F", accountHistDto.NsfF);
			_daoImpl.PopulateIDbDataParameter(dBParameters[44], "NSF_US_FLAG", accountHistDto.NsfUsFlag);
			                    

                    // The whole array is attached in one step, after every slot has been filled.
                    _daoImpl.AddRange(cStmt, dBParameters);

            }
        }

        /// <summary>
        /// Fetch the History accounts for a Can
        /// </summary>
        /// <param name="acctNbr"></param>
        /// <returns>AccountHistDto[]</returns> 
        public AccountHistDto[] getHistAccounts(int acctNbr)
        {
            // Returns every history row for the account as an array, newest LAST_UPD_TS first,
            // with each row mapped through rsToDto. An account without history yields an empty
            // array, not null.
            logger.debug("entering AccountHistDaoSql.getHistAccounts()");

            IDbConnection conn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            IDbDataParameter[] dBParameters = null;
            List<AccountHistDto> accounts = new List<AccountHistDto>();

            Dictionary<string, Object> imap = new Dictionary<string, object>();
            imap.Add("acctNbr", acctNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();


                cStmt = _daoImpl.CreateIDbCommand(conn, FETCH_ACCOUNT_HIST);

                dBParameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);

                _daoImpl.PopulateIDbDataParameter(dBParameters[0], "ACCOUNT_NBR", acctNbr);

                _daoImpl.AddRange(cStmt, dBParameters);

                rs = cStmt.ExecuteReader();

                // Each Read advances to the next row, and rsToDto maps whatever row the reader is
                // on, so the mapping has to happen inside the loop.
                while (rs.Read())
                {

                    AccountHistDto accountHistDto = rsToDto(rs);
                    accounts.Add(accountHistDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AccountHistDaoSql.getHistAccounts() -Data[" 
                            + SerializationUtil.GiveStringOfParas(imap).ToString() + "] Exception @ " +  e.Message, e);
                throw new Exception("Exception @ AccountHistDaoSql.getHistAccounts() @ " + e.Message, e);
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

            return accounts.ToArray();
        }

        /// <summary>
        /// Fetch the History accounts for a Can and UID
        /// </summary>
        /// <param name="acctNbr"></param>
        /// <param name="uid"></param> 
        /// <returns>AccountHistDto</returns> 
        public AccountHistDto fetchHistAccounts(int acctNbr, int uid)
        {
            // Returns the history row for an account and UID1, or null when no row matches. A
            // match is mapped through rsToDto, so it carries the same fields as the entries from
            // getHistAccounts.
            logger.debug("entering AccountHistDaoSql.fetchHistAccounts()");

            IDbConnection conn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            AccountHistDto accountHistDto = null;

            Dictionary<string, Object> imap = new Dictionary<string, object>();
            imap.Add("acctNbr", acctNbr);
            imap.Add("uid", uid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();


                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SINGLE_ACCOUNT_HIST);
                IDbDataParameter[] dBParameters = _daoImpl.CreateIDbDataParameter(cStmt, 2);
                _daoImpl.PopulateIDbDataParameter(dBParameters[0], "ACCOUNT_NBR", acctNbr);
                // The UID is bound as UID1, the placeholder name used in
                // SQL_FETCH_SINGLE_ACCOUNT_HIST.
                _daoImpl.PopulateIDbDataParameter(dBParameters[1], "UID1", uid);
                _daoImpl.AddRange(cStmt, dBParameters);
                rs = cStmt.ExecuteReader();
                if (rs.Read())
                {
                    accountHistDto = new AccountHistDto();
                    accountHistDto = rsToDto(rs);

                }


            }
            catch (Exception e)
            {
                logger.fatal("Exception in AccountHistDaoSql.fetchHistAccounts() -Data[" 
                            + SerializationUtil.GiveStringOfParas(imap) + "] Exception @ " +  e.Message, e);
                throw new Exception("Exception @ AccountHistDaoSql.fetchHistAccounts() @ " + e.Message, e);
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
            logger.debug("exiting AccountHistDaoSql.fetchHistAccounts()");
            return accountHistDto;
        }


        /// <summary>
        /// Remove those accounts with a acctNbr = @accountNbr and uid = @uid
        /// </summary>
        /// <param name="acctNbr"></param>
	    ///<param name="uid"></param>
        /// <returns>The number of rows affected</returns>
        public int removeHistAccounts(int acctNbr, int uid)
        {
            // Deletes the history row keyed by account number and UID1 and returns the
            // affected-row count reported by ExecuteNonQuery, which is 0 when nothing matched.
            logger.debug("entering AccountHistDaoSql.removeHistAccounts()");

            IDbConnection conn = null;
            IDbCommand cStmt = null;
            int numRows = 0;

            Dictionary<string, Object> imap = new Dictionary<string, object>();
            imap.Add("acctNbr", acctNbr);
            imap.Add("uid", uid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();


                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_REMOVE_SINGLE_ACCOUNT_HIST);

                IDbDataParameter[] dBParameters = _daoImpl.CreateIDbDataParameter(cStmt, 2);

                // The parameter names carry the _IN suffix because the DELETE uses @ACCOUNT_NBR_IN
                // and @UID_IN. The names bound here have to match those placeholders.
                _daoImpl.PopulateIDbDataParameter(dBParameters[0], "ACCOUNT_NBR_IN", acctNbr);
                _daoImpl.PopulateIDbDataParameter(dBParameters[1], "UID_IN", uid);

                _daoImpl.AddRange(cStmt, dBParameters);

                numRows = cStmt.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AccountHistDaoSql.removeHistAccounts()" +"-Data[" 
                            + SerializationUtil.GiveStringOfParas(imap) + "] Exception @ " +  e.Message, e);
                throw new Exception("Exception @ AccountHistDaoSql.removeHistAccounts() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("exiting AccountHistDaoSql.removeHistAccounts()");
            return numRows;
        }

        /// <summary>
        ///  Returns the next UID for the history of the given account
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <returns>maximum of registered uid for a particular account plus one</returns>
        public int getMaxUID(int accountNbr)
        {
            // Computes the next UID1 for an account: one past the current maximum, or 1 for an
            // account with no history. For existing UIDs 3, 5 and 7 the result is 8, so gaps left
            // by deleted rows are not reused.
            logger.debug("entering AccountHistDao.getMaxUID()");

            IDbConnection conn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            // Starting at 1 means an empty result, or a reader that returns no row, also yields 1.
            int UID = 1;
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_MAX_UID);
                IDbDataParameter[] dBParameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(dBParameters[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.AddRange(cStmt, dBParameters);
                rs = cStmt.ExecuteReader();
                if (rs.Read())
                {
                    // MAX over no rows still returns one row whose value is NULL, which arrives as
                    // DBNull. That case is handled before conversion, since Convert.ToInt32 does
                    // not accept DBNull.
                    if (rs[0] == DBNull.Value)
                    {
                        UID = 1;
                    }
                    else
                    {
                        UID = Convert.ToInt32(rs[0]) + 1;
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the other methods, this one writes the whole exception object to the log,
                // and the log line includes no input data.
                logger.fatal("Exception in AccountHistDaoSql.getMaxUID() - Exception @ " + e);
                throw new Exception("Exception @ AccountHistDaoSql.getMaxUID() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (cStmt != null)
                {
                    cStmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("exiting AccountHistDaoSql.getMaxUID()");
            return UID;
        }

	/// <summary>
	/// Populates the database rs to an dto object
	/// </summary>
	/// <param name="rs"></param>
	/// <returns> AccountHistDto</returns>
        public AccountHistDto rsToDto(IDataReader rs)
        {
            // Builds a DTO from the row the reader is currently on, so the caller must already
            // have called Read and got true; a null reader returns null. Columns are read by name
            // through the IDao getters, so the reader must expose every column named here, as the
            // SELECT * queries do. How a NULL column value is converted is left to those getters.
            logger.debug("entering AccountHistDaoSql.rsToDto()");
            AccountHistDto accountHisDto = null;

            if (rs != null)
            {
                accountHisDto = new AccountHistDto();
                    accountHisDto.Can = _daoImpl.getIntValue(rs, "CAN");
                    accountHisDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    accountHisDto.AcStatusInd = _daoImpl.getStringValue(rs, "AC_STAT_IND");
                    accountHisDto.FeeCompInd = _daoImpl.getStringValue(rs, "FEE_COMP_IND");
                    accountHisDto.AcPrivacyInd = _daoImpl.getStringValue(rs, "AC_PRIVACY_IND");
                    accountHisDto.DestroyPlateInd = _daoImpl.getStringValue(rs, "DESTROY_PLATE_IND");
                    accountHisDto.Comment = _daoImpl.getStringValue(rs, "MCS_COMMENT");
                    accountHisDto.AcStatEffDt = _daoImpl.getDateTimeValue(rs, "AC_STAT_EFF_DT");
                    accountHisDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                    accountHisDto.LastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                    accountHisDto.Uid = _daoImpl.getIntValue(rs, "UID1");
                    accountHisDto.EmailInd = _daoImpl.getStringValue(rs, "EMAIL_IND");
                    accountHisDto.BatchRenewalF = _daoImpl.getStringValue(rs, "BATCH_RENEWAL_F");
                    accountHisDto.NoSplitYear = _daoImpl.getStringValue(rs, "NO_SPLT_YR");
                    accountHisDto.PrismOos = _daoImpl.getStringValue(rs, "PRISM_OOS");
                    accountHisDto.NoTear = _daoImpl.getStringValue(rs, "NO_TEAR");
                    accountHisDto.AcLockF = _daoImpl.getStringValue(rs, "AC_LOCK_F");
                    accountHisDto.AuditLockF = _daoImpl.getStringValue(rs, "AC_AUDIT_LOCK_F");
                    accountHisDto.AcParentRinInd = _daoImpl.getStringValue(rs, "AC_PARENT_RIN_IND");
                    // AC_PARENT_RIN is read as an int into AcRin, matching the binding in
                    // setStatement.
                    accountHisDto.AcRin = _daoImpl.getIntValue(rs, "AC_PARENT_RIN");
                    accountHisDto.CashOnlyLastDt = _daoImpl.getDateTimeValue(rs, "CASH_ONLY_LAST_DT");
                    accountHisDto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                    accountHisDto.CashOnlyF = _daoImpl.getStringValue(rs, "CASH_ONLY_F");
                    accountHisDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                    accountHisDto.NoLockF = _daoImpl.getStringValue(rs, "NO_LOCK_F");
                    accountHisDto.SuspensionF = _daoImpl.getStringValue(rs, "NO_SUSP_F");
                    accountHisDto.TearSusF = _daoImpl.getStringValue(rs, "AC_TEAR_LOCK_F");
                    accountHisDto.TearSusDate = _daoImpl.getDateTimeValue(rs, "NO_TEAR_DT");
                    accountHisDto.NoPurgeF = _daoImpl.getStringValue(rs, "NO_PURGE_F");
                    accountHisDto.ContactSupervisorF = _daoImpl.getStringValue(rs, "CONTACT_SUPERVISOR_F");
                    accountHisDto.AcRetenInd = _daoImpl.getStringValue(rs, "AC_RETENTION_IND");
                    accountHisDto.FaxInd = _daoImpl.getStringValue(rs, "FAX_IND");
                    accountHisDto.ReturnNoticeF = _daoImpl.getStringValue(rs, "RETURN_NOTICE_F");
                    accountHisDto.ReturnDate = _daoImpl.getDateTimeValue(rs, "RETURN_NOTICE_DT");
                    accountHisDto.MCSIP_LEVEL = _daoImpl.getStringValue(rs, "MCSIP_LEVEL");
                    accountHisDto.IFTAAccountNo = _daoImpl.getStringValue(rs, "IFTA_ACCT_NBR");
                    accountHisDto.ReturnNoticeType = _daoImpl.getStringValue(rs, "RETURN_NOTICE_TYPE");
                    accountHisDto.AccountLockLatePF = _daoImpl.getStringValue(rs, "AC_LOCK_LP_F");
                    accountHisDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

                    accountHisDto.AccountLockPaymentPlanF = _daoImpl.getStringValue(rs, "AC_LOCK_PAYMENT_PLAN_F");
			accountHisDto.AcOtherLockF = _daoImpl.getStringValue(rs, "AC_OTHER_LOCK_F");
			// BAD_CHECK_LAST_DT is read as a date, like the other _DT and _TS columns, through
			// getDateTimeValue.
			accountHisDto.BadCheckLastDt = _daoImpl.getDateTimeValue(rs, "BAD_CHECK_LAST_DT");
			accountHisDto.NsfF = _daoImpl.getStringValue(rs, "NSF_F");
			accountHisDto.NsfUsFlag = _daoImpl.getStringValue(rs, "NSF_US_FLAG");
			
            }
            logger.debug("exiting AccountHistDaoSql.rsToDto()");
            return accountHisDto;

        }

        /// <summary>
        /// Remove those accounts with a acctNbr = @accountNbr
        /// </summary>
        /// <param name="acctNbr"></param>
        /// <returns>The number of rows affected</returns>
        public int removeHistAllAccounts(int acctNbr)
        {
            // Deletes all history rows of the account and returns how many were removed, which is
            // 0 when it had none. Afterwards fetchHistAccountsCountForInquiryTree reports 0 for
            // the account, and getMaxUID starts again from 1.
            logger.debug("entering AccountHistDaoSql.removeHistAllAccounts()");

            IDbConnection conn = null;
            IDbCommand cStmt = null;
            int numRows = 0;

            Dictionary<string, Object> imap = new Dictionary<string, object>();
            imap.Add("acctNbr", acctNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();


                cStmt = _daoImpl.CreateIDbCommand(conn, SQL_REMOVE_ACCOUNT_HIST);

                IDbDataParameter[] dBParameters = _daoImpl.CreateIDbDataParameter(cStmt, 1);

                // ACCOUNT_NBR_IN matches the placeholder in SQL_REMOVE_ACCOUNT_HIST.
                _daoImpl.PopulateIDbDataParameter(dBParameters[0], "ACCOUNT_NBR_IN", acctNbr);


                _daoImpl.AddRange(cStmt, dBParameters);

                // ExecuteNonQuery returns the number of deleted rows, which becomes the method's
                // result.
                numRows = cStmt.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AccountHistDaoSql.removeHistAllAccounts()" +"-Data[" 
                            + SerializationUtil.GiveStringOfParas(imap) + "] Exception @ " +  e.Message, e);
                throw new Exception("Exception @ AccountHistDaoSql.removeHistAllAccounts() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("exiting AccountHistDaoSql.removeHistAllAccounts()");
            return numRows;
        }

    }
}
