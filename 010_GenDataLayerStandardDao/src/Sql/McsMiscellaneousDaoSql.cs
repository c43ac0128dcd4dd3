/*
 * Stores and reads the header rows of miscellaneous fee transactions through the injected IDao,
 * which supplies the connection, commands, parameters, typed column getters, data adapters and
 * paging helpers. Insert and update bind every DTO field by name to fixed SQL texts. Get and
 * delete bind the three-part key through setKeyParameters, and get turns the first reader row into
 * a DTO with rsToDto. getMcsMiscellaneousDataSet fills a DataSet with the fee lines of one
 * transaction. The two paged searches each add an invoice status condition to one base query and
 * pass it to searchPaged, which appends optional filters, checks the sort text and asks IDao for a
 * count and a page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data access for MCS_MISCELLANEOUS, the header row of a miscellaneous fee transaction (one
    /// per account, invoice and session); its fee lines are in MCS_MISCELLANEOUS_FEE
    /// (McsMiscellaneousFeeDaoSql). Every method opens its own connection and closes it before
    /// returning.
    /// </summary>
    public class McsMiscellaneousDaoSql : BasicDao, McsMiscellaneousDao
    {
        /// <summary>
        /// Must run before any other member, because each method reaches the database only through
        /// _daoImpl and writes its entry, exit and failure lines through logger, and both are
        /// assigned only here. The class declares no fields of its own, so these come from
        /// BasicDao.
        /// </summary>
        public McsMiscellaneousDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsMiscellaneousDaoSql));
            _isInitialized = true;
        }

        #region SQL
        /// <summary>
        /// Columns and placeholders pair up by name and in the same order, twelve of each. Both the
        /// CREATE_ and the LAST_UPD_ pairs come from the DTO, so the caller fills both timestamps
        /// and both user ids; nothing in this statement defaults them.
        /// </summary>
        private static String SQL_INSERT_MCS_MISCELLANEOUS = @"Insert into " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS
            (ACCOUNT_NBR,
             CREATE_TS,
             CREATE_USERID,
             INVOICE_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             SESSION_NBR,
             RECEIPT_DT,
             TRANSACTION_ID,
             ELEC_DEL_TYPE,
             ELEC_DEL_DETAIL)
            values
            (@ACCOUNT_NBR,
             @CREATE_TS,
             @CREATE_USERID,
             @INVOICE_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @SESSION_NBR,
             @RECEIPT_DT,
             @TRANSACTION_ID,
             @ELEC_DEL_TYPE,
             @ELEC_DEL_DETAIL)";

        /// <summary>
        /// Account, invoice and session together select one row; update and delete use the same
        /// three keys.
        /// </summary>
        private static String SQL_GET_MCS_MISCELLANEOUS = @"Select * from " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and INVOICE_NBR = @INVOICE_NBR
              and SESSION_NBR = @SESSION_NBR";

        /// <summary>
        /// The key columns and the CREATE_ columns keep their inserted values.
        /// </summary>
        private static String SQL_UPDATE_MCS_MISCELLANEOUS = @"Update " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS
            set LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                RECEIPT_DT = @RECEIPT_DT,
                TRANSACTION_ID = @TRANSACTION_ID,
                ELEC_DEL_TYPE = @ELEC_DEL_TYPE,
                ELEC_DEL_DETAIL = @ELEC_DEL_DETAIL
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and INVOICE_NBR = @INVOICE_NBR
              and SESSION_NBR = @SESSION_NBR";

        /// <summary>
        /// Removes only the header row. The fee lines in MCS_MISCELLANEOUS_FEE that share its
        /// account and session are not touched by this statement.
        /// </summary>
        private static String SQL_DELETE_MCS_MISCELLANEOUS = @"Delete from " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and INVOICE_NBR = @INVOICE_NBR
              and SESSION_NBR = @SESSION_NBR";

        /// <summary>
        /// The fee lines of one transaction with the invoice date and the fee type description
        /// (the latest CD_SRVC_FEE_TYPE row of each type), as the invoice report prints them.
        /// </summary>
        private static String SQL_GET_MCS_MISCELLANEOUS_DATASET = @"SELECT A.ACCOUNT_NBR, A.INVOICE_NBR, A.SESSION_NBR, A.CREATE_USERID, C.INVOICE_DT,
                   B.SRVC_FEE_TYPE, G.CD_DESC AS SRVC_FEE_TYPE_DESC, B.QUANTITY, B.SRVC_FEE_AMT, B.Fee_AMT, B.ADJUSTMENT
              FROM " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS A
                   INNER JOIN " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS_FEE B
                           ON A.ACCOUNT_NBR = B.ACCOUNT_NBR
                          AND A.SESSION_NBR = B.SESSION_NBR
                   LEFT OUTER JOIN " + SCHEMA_TRANS + @".MCS_INVOICE C
                           ON C.INVOICE_NBR = A.INVOICE_NBR
                   LEFT OUTER JOIN " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE G
                           ON G.SRVC_FEE_TYPE = B.SRVC_FEE_TYPE
                          AND G.SRVC_FEE_TYPE_EFF_DT = (SELECT MAX(H.SRVC_FEE_TYPE_EFF_DT)
                                                          FROM " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE H
                                                         WHERE H.SRVC_FEE_TYPE = G.SRVC_FEE_TYPE)
             WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR
               AND A.SESSION_NBR = @SESSION_NBR
               AND A.INVOICE_NBR = @INVOICE_NBR";

        /// <summary>
        /// Miscellaneous fee transactions with the client name (the MCS_BUS_CLIENT row with the
        /// highest UID1). A transaction without an invoice row shows -1 as invoice date. The
        /// invoice status condition is appended by the caller.
        /// </summary>
        private static String SQL_SEARCH_MCS_MISCELLANEOUS = @"SELECT DISTINCT A.INVOICE_NBR, A.ACCOUNT_NBR, A.SESSION_NBR,
                   ISNULL(CONVERT(VARCHAR(10), I.INVOICE_DT, 101), '-1') AS INVOICE_DT,
                   C.BUS_NAME, C.DBA_NAME, A.CREATE_TS
              FROM " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS A
                   INNER JOIN " + SCHEMA_TRANS + @".MCS_BUS_CLIENT C
                           ON C.CAN = A.ACCOUNT_NBR
                          AND C.UID1 = (SELECT MAX(T1.UID1) FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT T1 WHERE T1.CAN = C.CAN)
                   LEFT OUTER JOIN " + SCHEMA_TRANS + @".MCS_INVOICE I
                           ON I.INVOICE_NBR = A.INVOICE_NBR";
        #endregion

        /// <summary>
        /// Inserts one row. The twelve parameters fill the twelve placeholders of the insert.
        /// </summary>
        public void insertMcsMiscellaneousDto(McsMiscellaneousDto mcsMiscellaneousDto)
        {
            logger.debug("Entering McsMiscellaneousDaoSql.insertMcsMiscellaneousDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                // The connection is obtained first because CreateIDbCommand needs it. If obtaining
                // it throws, conn and cmd stay null and the finally block skips both cleanups.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_MISCELLANEOUS);
                // idx advances once per bind, so the array size of 12 requested on the next line
                // must equal the number of PopulateIDbDataParameter calls; a thirteenth call would
                // throw IndexOutOfRangeException. Adding a column means changing the SQL text,
                // this count and the bind list together.
                int idx = 0;
                IDbDataParameter[] arrsqlparam = _daoImpl.CreateIDbDataParameter(cmd, 12);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "ACCOUNT_NBR", mcsMiscellaneousDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "CREATE_TS", mcsMiscellaneousDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "CREATE_USERID", mcsMiscellaneousDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "INVOICE_NBR", mcsMiscellaneousDto.InvoiceNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "LAST_UPD_TS", mcsMiscellaneousDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "LAST_UPD_USERID", mcsMiscellaneousDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "OFFICE_ID", mcsMiscellaneousDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "SESSION_NBR", mcsMiscellaneousDto.SessionNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "RECEIPT_DT", mcsMiscellaneousDto.ReceiptDate);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "TRANSACTION_ID", mcsMiscellaneousDto.TransactionId);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "ELEC_DEL_TYPE", mcsMiscellaneousDto.ElecDelType);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "ELEC_DEL_DETAIL", mcsMiscellaneousDto.ElecDelDetail);
                _daoImpl.AddRange(cmd, arrsqlparam);
                // The affected-row count is not checked. A duplicate key or any other database
                // error raises DbException here and goes to the catch below, which logs every DTO
                // property through SerializationUtil.InvokeMethods.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is wrapped. Anything else, such as a NullReferenceException
                // from a null DTO while binding, leaves the method unwrapped and without this
                // fatal log line, though finally still closes what was opened.
                logger.fatal("Exception in McsMiscellaneousDaoSql.insertMcsMiscellaneousDto()-Data[" + SerializationUtil.InvokeMethods(mcsMiscellaneousDto) + "]:" + e.Message, e);
                throw new DaoException("Exception in McsMiscellaneousDaoSql.insertMcsMiscellaneousDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before its connection is closed. This runs on success
                // and on failure, and the null checks cover a failure before either object
                // existed.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsMiscellaneousDaoSql.insertMcsMiscellaneousDto()");
        }

        /// <summary>
        /// Returns the row of this account, invoice and session, or null when none matches.
        /// </summary>
        public McsMiscellaneousDto getMcsMiscellaneousDto(string accountNbr, string invoiceNbr, string sessionNbr)
        {
            logger.debug("Entering McsMiscellaneousDaoSql.getMcsMiscellaneousDto()");
            // The dictionary only feeds the failure log through
            // SerializationUtil.GiveStringOfParas; the query itself is bound by setKeyParameters.
            Dictionary<String, Object> criteria = new Dictionary<String, Object>();
            criteria.Add("accountNbr", accountNbr);
            criteria.Add("invoiceNbr", invoiceNbr);
            criteria.Add("sessionNbr", sessionNbr);
            // Stays null unless the reader yields a row; a null return is how a caller learns that
            // the key does not exist.
            McsMiscellaneousDto mcsMiscellaneousDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_MISCELLANEOUS);
                setKeyParameters(cmd, accountNbr, invoiceNbr, sessionNbr);
                reader = cmd.ExecuteReader();
                // Only the first row is read and mapped. If more than one row matched, the rest
                // would be ignored, and which one comes first is not fixed because the SELECT has
                // no ORDER BY.
                if (reader.Read())
                {
                    mcsMiscellaneousDto = rsToDto(reader);
                }
            }
            catch (Exception e)
            {
                // Here every exception type is wrapped in DaoException, including one thrown while
                // rsToDto maps a column, whereas insert, update and delete catch only DbException.
                logger.fatal("Exception in McsMiscellaneousDaoSql.getMcsMiscellaneousDto()-Data[" + SerializationUtil.GiveStringOfParas(criteria) + "]:" + e.Message, e);
                throw new DaoException("Exception in McsMiscellaneousDaoSql.getMcsMiscellaneousDto():" + e.Message, e);
            }
            finally
            {
                // Closed in reverse order of opening, reader, then command, then connection, so
                // the connection is never closed under an open reader.
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsMiscellaneousDaoSql.getMcsMiscellaneousDto()");
            return mcsMiscellaneousDto;
        }

        /// <summary>
        /// Keyed on account, invoice and session. If no row matches, nothing changes.
        /// </summary>
        public void updateMcsMiscellaneousDto(McsMiscellaneousDto mcsMiscellaneousDto)
        {
            logger.debug("Entering McsMiscellaneousDaoSql.updateMcsMiscellaneousDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_MISCELLANEOUS);
                int idx = 0;
                // Ten slots, seven SET values and the three WHERE keys. The CREATE_ columns are
                // not bound because the statement does not name them, and the count must track the
                // placeholders of SQL_UPDATE_MCS_MISCELLANEOUS.
                IDbDataParameter[] arrsqlparam = _daoImpl.CreateIDbDataParameter(cmd, 10);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "LAST_UPD_TS", mcsMiscellaneousDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "LAST_UPD_USERID", mcsMiscellaneousDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "OFFICE_ID", mcsMiscellaneousDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "RECEIPT_DT", mcsMiscellaneousDto.ReceiptDate);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "TRANSACTION_ID", mcsMiscellaneousDto.TransactionId);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "ELEC_DEL_TYPE", mcsMiscellaneousDto.ElecDelType);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "ELEC_DEL_DETAIL", mcsMiscellaneousDto.ElecDelDetail);
                // The key values come from the same DTO and only locate the row. A DTO whose key
                // fields were changed after reading updates a different row, or none, and the
                // method does not report which.
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "ACCOUNT_NBR", mcsMiscellaneousDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "INVOICE_NBR", mcsMiscellaneousDto.InvoiceNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "SESSION_NBR", mcsMiscellaneousDto.SessionNbr);
                _daoImpl.AddRange(cmd, arrsqlparam);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsMiscellaneousDaoSql.updateMcsMiscellaneousDto()-Data[" + SerializationUtil.InvokeMethods(mcsMiscellaneousDto) + "]:" + e.Message, e);
                throw new DaoException("Exception in McsMiscellaneousDaoSql.updateMcsMiscellaneousDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsMiscellaneousDaoSql.updateMcsMiscellaneousDto()");
        }

        /// <summary>
        /// Deleting a key that does not exist is not an error.
        /// </summary>
        public void deleteMcsMiscellaneousDto(string accountNbr, string invoiceNbr, string sessionNbr)
        {
            logger.debug("Entering McsMiscellaneousDaoSql.deleteMcsMiscellaneousDto()");
            Dictionary<String, Object> criteria = new Dictionary<String, Object>();
            criteria.Add("accountNbr", accountNbr);
            criteria.Add("invoiceNbr", invoiceNbr);
            criteria.Add("sessionNbr", sessionNbr);
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_MISCELLANEOUS);
                // Same binder as the read, so SQL_DELETE_MCS_MISCELLANEOUS must keep the
                // placeholder names ACCOUNT_NBR, INVOICE_NBR and SESSION_NBR; a renamed
                // placeholder would be left without a value.
                setKeyParameters(cmd, accountNbr, invoiceNbr, sessionNbr);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsMiscellaneousDaoSql.deleteMcsMiscellaneousDto()-Data[" + SerializationUtil.GiveStringOfParas(criteria) + "]:" + e.Message, e);
                throw new DaoException("Exception in McsMiscellaneousDaoSql.deleteMcsMiscellaneousDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsMiscellaneousDaoSql.deleteMcsMiscellaneousDto()");
        }

        /// <summary>
        /// The fee lines of one transaction, for the miscellaneous fee invoice.
        /// </summary>
        public DataSet getMcsMiscellaneousDataSet(int accountNbr, int sessionNbr, int invoiceNbr)
        {
            logger.debug("Entering McsMiscellaneousDaoSql.getMcsMiscellaneousDataSet()");
            Dictionary<String, Object> criteria = new Dictionary<String, Object>();
            criteria.Add("accountNbr", accountNbr);
            criteria.Add("sessionNbr", sessionNbr);
            criteria.Add("invoiceNbr", invoiceNbr);
            // Created before the try, so a query with no rows still returns an empty DataSet, not
            // null; on failure it is discarded and DaoException is thrown instead.
            DataSet ds = new DataSet();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_MISCELLANEOUS_DATASET);
                // The arguments arrive as account, session, invoice but go to setKeyParameters as
                // account, invoice, session, while the query text names them account, session,
                // invoice; each value still reaches its placeholder because the parameters carry
                // the placeholder names. Swapping the two int arguments at a call site would not
                // be caught, since both are int.
                setKeyParameters(cmd, accountNbr, invoiceNbr, sessionNbr);
                adapter.SelectCommand = cmd;
                // Fill adds one table to ds. The inner join with MCS_MISCELLANEOUS_FEE means a
                // header with no fee lines produces an empty table, while the outer joins keep a
                // fee line whose invoice or fee type row is missing, with nulls in INVOICE_DT or
                // SRVC_FEE_TYPE_DESC.
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsMiscellaneousDaoSql.getMcsMiscellaneousDataSet()-Data[" + SerializationUtil.GiveStringOfParas(criteria) + "]:" + e.Message, e);
                throw new DaoException("Exception in McsMiscellaneousDaoSql.getMcsMiscellaneousDataSet():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsMiscellaneousDaoSql.getMcsMiscellaneousDataSet()");
            return ds;
        }

        /// <summary>
        /// One page of the transactions still in progress: no invoice yet, or an invoice not paid
        /// ('P'). can and invoiceNo of zero or less mean no filter. isInternal adds no filter.
        /// totalCount of -1 asks for a fresh count.
        /// </summary>
        public DataSet searchMiscelleneousFeeDetailsForWIP(int can, int invoiceNo, int currentindex, string sortExpression,
            SortDirection sortDirection, int count, bool isInternal, ref int totalCount)
        {
            logger.debug("Entering McsMiscellaneousDaoSql.searchMiscelleneousFeeDetailsForWIP()");
            // The status condition opens the WHERE clause that searchPaged extends with AND, and
            // the OR sits in parentheses so an appended filter applies to both branches. With can
            // 1234 and invoiceNo 0 the text ends WHERE (I.INVOICE_NBR IS NULL OR I.INVOICE_STATUS
            // != 'P') AND A.ACCOUNT_NBR = @ACCOUNT_NBR. An invoice whose status is null matches
            // neither branch and is left out.
            DataSet ds = searchPaged(SQL_SEARCH_MCS_MISCELLANEOUS + " WHERE (I.INVOICE_NBR IS NULL OR I.INVOICE_STATUS != 'P')",
                can, invoiceNo, currentindex, sortExpression, sortDirection, count, ref totalCount);
            logger.debug("Exiting McsMiscellaneousDaoSql.searchMiscelleneousFeeDetailsForWIP()");
            return ds;
        }

        /// <summary>
        /// One page of the paid transactions (invoice status 'P'), whose invoices can be printed
        /// again. Filters and paging as in searchMiscelleneousFeeDetailsForWIP.
        /// </summary>
        public DataSet getMiscelleneousFeeDetailsForReprint(int accountNo, int invoiceNo, int currentIndex, string sortingText,
            SortDirection sortDirection, int count, bool isInternal, ref int totalCount)
        {
            logger.debug("Entering McsMiscellaneousDaoSql.getMiscelleneousFeeDetailsForReprint()");
            // Testing I.INVOICE_STATUS in the WHERE clause drops the rows whose left join found no
            // invoice, since a null status is not equal to 'P', so this list holds only invoiced
            // transactions.
            DataSet ds = searchPaged(SQL_SEARCH_MCS_MISCELLANEOUS + " WHERE I.INVOICE_STATUS = 'P'",
                accountNo, invoiceNo, currentIndex, sortingText, sortDirection, count, ref totalCount);
            logger.debug("Exiting McsMiscellaneousDaoSql.getMiscelleneousFeeDetailsForReprint()");
            return ds;
        }

        /// <summary>
        /// Shared by both searches; query must already end in a WHERE condition. totalCount is read
        /// and written: -1 runs the count query and stores its result, and any other value is
        /// reused unchanged as the total handed to givePaged. currentindex, count, the checked
        /// sortExpression and the ASC or DESC text pass straight to givePaged, which builds the
        /// page command.
        /// </summary>
        private DataSet searchPaged(string query, int can, int invoiceNo, int currentindex, string sortExpression,
            SortDirection sortDirection, int count, ref int totalCount)
        {
            Dictionary<String, Object> criteria = new Dictionary<String, Object>();
            criteria.Add("can", can);
            criteria.Add("invoiceNo", invoiceNo);
            DataSet ds = new DataSet();
            IDbConnection conn = null;
            // Any value other than Ascending sorts descending.
            string sortDir = sortDirection == SortDirection.Ascending ? "ASC" : "DESC";
            try
            {
                // parmCount sizes the parameter array, so each optional filter appends its
                // condition and bumps the count in one step, and the bind block below must test
                // the same conditions in the same order so that every slot is filled. Zero or a
                // negative value turns a filter off, so account or invoice 0 cannot be searched
                // for.
                int parmCount = 0;
                if (can > 0)
                {
                    query = query + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR";
                    parmCount++;
                }
                if (invoiceNo > 0)
                {
                    query = query + " AND A.INVOICE_NBR = @INVOICE_NBR";
                    parmCount++;
                }
                // The sort column is spliced into the paged SQL, so only identifier characters
                // are accepted; a blank sort falls back to the invoice number.
                if (StringUtil.isBlank(sortExpression))
                {
                    sortExpression = "INVOICE_NBR";
                }
                // The check rejects rather than strips: "A.CREATE_TS DESC" passes and
                // "INVOICE_NBR)" throws. \s admits tabs and line breaks as well as spaces. The
                // exception is raised inside the try, so the caller receives it wrapped in
                // DaoException like a database error, logged with can and invoiceNo.
                if (!System.Text.RegularExpressions.Regex.IsMatch(sortExpression, @"^[A-Za-z0-9_.,\s]*$"))
                {
                    throw new ArgumentException("Invalid sort expression");
                }
                IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                IDbCommand cmd = _daoImpl.CreateIDbCommand(conn, query);
                // The array is handed to givePagedCount and givePaged rather than attached to cmd
                // here. With no filter its requested size is zero and neither bind block runs.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, parmCount);
                int i = 0;
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", can);
                }
                if (invoiceNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_NBR", invoiceNo);
                }
                // A caller can keep the total from the first page and pass it back on later pages
                // to skip the count query. The count runs on the same filtered query, so it
                // matches the rows the page is cut from.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, parms, query);
                }
                adapter.SelectCommand = _daoImpl.givePaged(conn, parms, query, currentindex, count, sortExpression, sortDir, totalCount);
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsMiscellaneousDaoSql.searchPaged()-Data[" + SerializationUtil.GiveStringOfParas(criteria) + "]:" + e.Message, e);
                throw new DaoException("Exception in McsMiscellaneousDaoSql.searchPaged():" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
            }
            return ds;
        }

        /// <summary>
        /// Binds the three key parameters: account, invoice and session.
        /// </summary>
        private void setKeyParameters(IDbCommand cmd, object accountNbr, object invoiceNbr, object sessionNbr)
        {
            // Takes object so that the string keys of get and delete and the int keys of the
            // dataset query share one binder. It creates and attaches exactly three parameters, so
            // it serves statements that use all three placeholders.
            IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 3);
            _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNbr);
            _daoImpl.PopulateIDbDataParameter(parms[1], "INVOICE_NBR", invoiceNbr);
            _daoImpl.PopulateIDbDataParameter(parms[2], "SESSION_NBR", sessionNbr);
            _daoImpl.AddRange(cmd, parms);
        }

        /// <summary>
        /// Reads by column name, so the column order returned by Select * does not matter; the
        /// reader must already be positioned on a row by Read.
        /// </summary>
        private McsMiscellaneousDto rsToDto(IDataReader dr)
        {
            McsMiscellaneousDto dto = new McsMiscellaneousDto();
            dto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
            dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
            dto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
            dto.InvoiceNbr = _daoImpl.getIntValue(dr, "INVOICE_NBR");
            dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
            dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
            dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            dto.SessionNbr = _daoImpl.getIntValue(dr, "SESSION_NBR");
            dto.ReceiptDate = _daoImpl.getDateTimeValue(dr, "RECEIPT_DT");
            dto.TransactionId = _daoImpl.getIntValue(dr, "TRANSACTION_ID");
            dto.ElecDelType = _daoImpl.getStringValue(dr, "ELEC_DEL_TYPE");
            dto.ElecDelDetail = _daoImpl.getStringValue(dr, "ELEC_DEL_DETAIL");
            return dto;
        }
    }
}
