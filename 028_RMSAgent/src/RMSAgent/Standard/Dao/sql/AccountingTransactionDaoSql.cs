/*
 * Reads and writes rows of an accounting-transaction table and reads cart and payment data through
 * an injected IDao helper, which supplies connections, commands, parameters and typed column
 * readers. Each public method opens its own connection, builds a command from one of the static
 * SQL strings or a procedure name, binds named parameters, runs it, and closes command, reader and
 * connection in a finally block. Query results become DTOs through rsToDto or rsToMvCartDto, and
 * the three cart queries share rsToMvCartDto. The insert path may first call
 * getAccountingTransactionIdSeq on its own connection to assign an ID. Database errors are logged
 * and rethrown as a plain Exception that wraps the DbException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using RMSAgent.Standard.Dto;

namespace RMSAgent.Standard.Dao.sql
{
    /// <summary>
    /// Data-access class over the injected _daoImpl; the _daoImpl, logger and _isInitialized
    /// members it sets are inherited from BasicDao, and calls share no other state, so each call
    /// stands alone.
    /// </summary>
    public class AccountingTransactionDaoSql:BasicDao, AccountingTransactionDao
    {
        /// <summary>
        /// The column list and the values list are matched by position, so adding a column means
        /// changing both lists, the parameter count of 19 in insertAccountingTransactionDto and its
        /// Populate calls. ID is written explicitly rather than generated by the insert.
        /// </summary>
        private static string SQL_INSERT_ACCOUNTING_TRANSACTION = "Insert into " + SCHEMA + @".ACCOUNTING_TRANSACTION
            (BUSINESS_PROGRAM_IDENTIFIER,
             CHANNEL_TYPE_IDENTIFIER,
             COMPANY_IDENTIFIER,
             ID,
             MTO_REGION_IDENTIFIER,
             OFFICE_IDENTIFIER,
             OPERATOR_IDENTIFIER,
             RMS_OFFICE_IDENTIFIER,
             SCAN_NUMBER,
             SERVICE_PROVIDER_IDENTIFIER,
             SOURCE_BUSINESS_DATE,
             SOURCE_EFFECTIVE_DATE,
             SOURCE_IDENTIFIER,
             SOURCE_SYSTEM_DATETIME,
             SOURCE_SYSTEM_IDENTIFIER,
             STATUS_CODE,
             TRANSACTION_DESC,
             UPDATE_DATETIME,
             UPDATE_USER)
            values
            (@BUSINESS_PROGRAM_IDENTIFIER,
             @CHANNEL_TYPE_IDENTIFIER,
             @COMPANY_IDENTIFIER,
             @ID,
             @MTO_REGION_IDENTIFIER,
             @OFFICE_IDENTIFIER,
             @OPERATOR_IDENTIFIER,
             @RMS_OFFICE_IDENTIFIER,
             @SCAN_NUMBER,
             @SERVICE_PROVIDER_IDENTIFIER,
             @SOURCE_BUSINESS_DATE,
             @SOURCE_EFFECTIVE_DATE,
             @SOURCE_IDENTIFIER,
             @SOURCE_SYSTEM_DATETIME,
             @SOURCE_SYSTEM_IDENTIFIER,
             @STATUS_CODE,
             @TRANSACTION_DESC,
             @UPDATE_DATETIME,
             @UPDATE_USER)";

        /// <summary>
        /// Only ID is filtered on; rsToDto reads columns by name, so the order of the columns
        /// returned by the star does not matter, but each column it reads must exist.
        /// </summary>
        private static string SQL_GET_ACCOUNTING_TRANSACTION = "Select * from " + SCHEMA + @".ACCOUNTING_TRANSACTION
            where ID = @ID";

        /// <summary>
        /// Every column except ID is overwritten from the DTO, so a DTO holding default values
        /// writes those defaults over the stored row. ID appears only in the WHERE clause.
        /// </summary>
        private static string SQL_UPDATE_ACCOUNTING_TRANSACTION = "Update " + SCHEMA + @".ACCOUNTING_TRANSACTION
            set BUSINESS_PROGRAM_IDENTIFIER = @BUSINESS_PROGRAM_IDENTIFIER,
                CHANNEL_TYPE_IDENTIFIER = @CHANNEL_TYPE_IDENTIFIER,
                COMPANY_IDENTIFIER = @COMPANY_IDENTIFIER,
                MTO_REGION_IDENTIFIER = @MTO_REGION_IDENTIFIER,
                OFFICE_IDENTIFIER = @OFFICE_IDENTIFIER,
                OPERATOR_IDENTIFIER = @OPERATOR_IDENTIFIER,
                RMS_OFFICE_IDENTIFIER = @RMS_OFFICE_IDENTIFIER,
                SCAN_NUMBER = @SCAN_NUMBER,
                SERVICE_PROVIDER_IDENTIFIER = @SERVICE_PROVIDER_IDENTIFIER,
                SOURCE_BUSINESS_DATE = @SOURCE_BUSINESS_DATE,
                SOURCE_EFFECTIVE_DATE = @SOURCE_EFFECTIVE_DATE,
                SOURCE_IDENTIFIER = @SOURCE_IDENTIFIER,
                SOURCE_SYSTEM_DATETIME = @SOURCE_SYSTEM_DATETIME,
                SOURCE_SYSTEM_IDENTIFIER = @SOURCE_SYSTEM_IDENTIFIER,
                STATUS_CODE = @STATUS_CODE,
                TRANSACTION_DESC = @TRANSACTION_DESC,
                UPDATE_DATETIME = @UPDATE_DATETIME,
                UPDATE_USER = @UPDATE_USER
            where ID = @ID
";

        /// <summary>
        /// Deleting an ID that has no row affects zero rows and raises no error.
        /// </summary>
        private static string SQL_DELETE_ACCOUNTING_TRANSACTION = "Delete from " + SCHEMA + @".ACCOUNTING_TRANSACTION
            where ID = @ID";

        /// <summary>
        /// Joins a cart to its invoice payments and financial payments for one cart whose status
        /// indicator is 'P', limited to payments from FIN_PAY_DT up to but excluding
        /// FIN_PAY_END_DT. The correlated PROGRAM_AREA subquery yields NULL when no invoice
        /// matches; under SQL Server it raises an error when more than one invoice row shares
        /// INVOICE_NBR. The MV_ and MCS_INVOICE tables carry no SCHEMA prefix, so they resolve
        /// against the connection's default schema.
        /// </summary>
        private static string SQL_GET_MV_CART_DTO = @"SELECT A.*,
                                                             I.FINANCIAL_TRANS,
                                                             F.FIN_PAY_DT,
                                                             (SELECT PROGRAM_AREA FROM MCS_INVOICE WHERE INVOICE_NBR=I.INV_ID) as PROGRAM_AREA 
                                                      FROM   MV_CART A,
                                                             MV_INVOICE_PAY I,
                                                             MV_FIN_PAY F
                                                      WHERE  CART_STAT_IND = 'P'
                                                             AND A.CART_ID = I.CART_ID
                                                             AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
                                                             AND A.CART_ID = @CART_ID
                                                             AND F.FIN_PAY_DT >= @FIN_PAY_DT
                                                             AND F.FIN_PAY_DT < @FIN_PAY_END_DT
                                                      ORDER  BY CART_ID DESC 
                                                      ";

        /// <summary>
        /// Reads stored scan numbers whose PAYMENT_DT falls between two bound dates, comparing
        /// against the parameters after CONVERT turns them into 10-character text with style 10, so
        /// the comparison depends on how the server converts that text back to a date.
        /// </summary>
        private static string SQL_GET_OLD_SCAN_NBR = "Select SCAN_NBR from " + SCHEMA + @".MCS_RMS_SCAN_NBR_SEQUENCES
            where PAYMENT_DT >= CONVERT(VARCHAR(10),@PAYMENT_DT,10) AND PAYMENT_DT < CONVERT(VARCHAR(10),@PAYMENT_END_DT,10)";


        /// <summary>
        /// Same join and 'P' filter as SQL_GET_MV_CART_DTO, but across all carts in a date window,
        /// and only for carts that have at least one MV_CART_INVOICE_PAY row whose INV_ID matches
        /// an MCS_INVOICE row. A cart with several payment rows in the window yields one result row
        /// for each, ordered by payment date ascending.
        /// </summary>
        private static String SQL_GET_CART_DTO_LIST = @"SELECT A.*,
                                                               I.FINANCIAL_TRANS,
                                                               F.FIN_PAY_DT,
                                                               (SELECT PROGRAM_AREA FROM MCS_INVOICE WHERE INVOICE_NBR=I.INV_ID) as PROGRAM_AREA 
                                                        FROM   MV_CART A,
                                                               MV_INVOICE_PAY I,
                                                               MV_FIN_PAY F
                                                               
                                                        WHERE  CART_STAT_IND = 'P'
                                                               AND A.CART_ID = I.CART_ID
                                                               AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
                                                               AND F.FIN_PAY_DT >= @FIN_PAY_DT
                                                               AND F.FIN_PAY_DT < @PAY_END_DT
                                                               AND EXISTS (SELECT 1
                                                                           FROM   MCS_INVOICE i,
                                                                                  MV_CART_INVOICE_PAY cip
                                                                           WHERE  i.INVOICE_NBR = cip.INV_ID
                                                                                  AND cip.CART_ID = a.CART_ID)                                                                                  
                                                        ORDER  BY F.FIN_PAY_DT
                                                        ";
        /// <summary>
        /// Used directly as command text with the default command type;
        /// getAccountingTransactionIdSeq expects it to return a column named seq.
        /// </summary>
        private static string GET_ACCOUNTING_TRANSACTION_ID_SEQ = SCHEMA+ ".ACCOUNTING_TRANSACTION_ID_SEQUENCE";
        /// <summary>
        /// The same cart query as SQL_GET_MV_CART_DTO without the payment-date window or the ORDER
        /// BY, so any qualifying payment row of the cart can come first.
        /// </summary>
        private static string SQL_GET_MV_CART = "select A.*,I.FINANCIAL_TRANS,F.FIN_PAY_DT,(SELECT PROGRAM_AREA FROM MCS_INVOICE WHERE INVOICE_NBR=I.INV_ID) as PROGRAM_AREA " +
                                                " from MV_CART A," +
                                                "MV_INVOICE_PAY I,MV_FIN_PAY F " +
                                                " where CART_STAT_IND='P' and A.CART_ID=I.CART_ID " +
                                                " and F.FINANCIAL_TRANS=I.FINANCIAL_TRANS " +
                                                " and A.CART_ID=@CART_ID";

        /// <summary>
        /// The helper is required by every method, because each one gets its connection, command
        /// and parameters from it.
        /// </summary>
        public AccountingTransactionDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(AccountingTransactionDaoSql));
            this._isInitialized = true;
        }

        public void insertAccountingTransactionDto(AccountingTransactionDto accountingTransactionDto)
        {
            // Entry and exit debug lines bracket only the success path; when an exception is
            // thrown the exit line is not written.
            logger.debug("Entering AccountingTransactionDaoSql.insertAccountingTransactionDto()");
            
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                // An Id of 0 means no ID has been assigned yet. The sequence value is written back
                // into the caller's DTO, so the caller sees the new ID after the call.
                // getAccountingTransactionIdSeq opens and closes its own connection before this
                // method opens the insert connection, and if the sequence returns no row the
                // insert goes ahead with 0.
                if (accountingTransactionDto.Id == 0)
                {
                    accountingTransactionDto.Id = getAccountingTransactionIdSeq();
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_ACCOUNTING_TRANSACTION);

                // The array size must equal the number of Populate calls below: idx++ fills slots
                // 0 to 18 in order, and any slot left unfilled would still be added to the
                // command.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 19);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "BUSINESS_PROGRAM_IDENTIFIER", accountingTransactionDto.BusinessProgramIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "CHANNEL_TYPE_IDENTIFIER", accountingTransactionDto.ChannelTypeIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "COMPANY_IDENTIFIER", accountingTransactionDto.CompanyIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "ID", accountingTransactionDto.Id);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "MTO_REGION_IDENTIFIER", accountingTransactionDto.MtoRegionIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "OFFICE_IDENTIFIER", accountingTransactionDto.OfficeIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "OPERATOR_IDENTIFIER", accountingTransactionDto.OperatorIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "RMS_OFFICE_IDENTIFIER", accountingTransactionDto.RmsOfficeIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SCAN_NUMBER", accountingTransactionDto.ScanNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SERVICE_PROVIDER_IDENTIFIER", accountingTransactionDto.ServiceProvideerIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SOURCE_BUSINESS_DATE", accountingTransactionDto.SourceBusinessDate);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SOURCE_EFFECTIVE_DATE", accountingTransactionDto.SourceEffectiveDate);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SOURCE_IDENTIFIER", accountingTransactionDto.SourceIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SOURCE_SYSTEM_DATETIME", accountingTransactionDto.SourceSystemDatetime);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SOURCE_SYSTEM_IDENTIFIER", accountingTransactionDto.SourceSystemIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "STATUS_CODE", accountingTransactionDto.StatusCode);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "TRANSACTION_DESC", accountingTransactionDto.TransactionDesc);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "UPDATE_DATETIME", accountingTransactionDto.UpdateDatetime);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "UPDATE_USER", accountingTransactionDto.UpdateUser);
                // All parameters are attached at once after they are filled, so the command holds
                // no parameters until this point.
                _daoImpl.AddRange(cmd, dbParams);

                // The affected-row count is not used; a successful insert is signalled only by the
                // absence of an exception.
                cmd.ExecuteNonQuery();
            }
            catch (DbException dbex)
            {
                // Only DbException is caught here. Other exceptions, such as the one thrown when
                // the DTO is null and its Id is read, pass up unwrapped, but the finally block
                // still runs.
                logger.fatal("Exception in AccountingTransactionDaoSql.insertAccountingTransactionDto()-Data[" + AppUtil.InvokeMethods(accountingTransactionDto) + "]:" + dbex.Message);
                throw new Exception("Exception in AccountingTransactionDaoSql.insertAccountingTransactionDto():" + dbex.Message, dbex);
            }
            finally
            {
                // Runs on success and on failure, so the command is disposed and the connection
                // closed on every path; the null checks cover a failure before either was created.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting AccountingTransactionDaoSql.insertAccountingTransactionDto()");
        }

        public AccountingTransactionDto getAccountingTransactionDto(int id)
        {
            logger.debug("Entering AccountingTransactionDaoSql.getAccountingTransactionDto()");
            // The map is built only so the logger can print the requested id when the query fails.
            Dictionary<string, object> conditionMap = new Dictionary<string, object>();
            conditionMap.Add("id", id);
            AccountingTransactionDto accountingTransactionDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ACCOUNTING_TRANSACTION);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int idx = 0;
                // The same id value also goes into the logging map above, so the logged data
                // matches the bound parameter.
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "ID", id);
                _daoImpl.AddRange(cmd, dbParams);

                dr = cmd.ExecuteReader();
                // Only the first row is mapped. When no row has the ID the method returns null
                // rather than throwing, so callers must check for null.
                if (dr.Read())
                {
                    // rsToDto is called only after Read has returned true, so the reader is on a
                    // valid row.
                    accountingTransactionDto = rsToDto(dr);
                }
            }
            catch (DbException dbex)
            {
                logger.fatal("Exception in AccountingTransactionDaoSql.getAccountingTransactionDto()-Data[" + AppUtil.GiveStringOfParas(conditionMap) + "]:" + dbex.Message);
                throw new Exception("Exception in AccountingTransactionDaoSql.getAccountingTransactionDto():" + dbex.Message, dbex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                // The reader is closed after the command is disposed; the null check covers a
                // failure before ExecuteReader returned.
                if(dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting AccountingTransactionDaoSql.getAccountingTransactionDto()");
            return accountingTransactionDto;
        }

        public void updateAccountingTransactionDto(AccountingTransactionDto accountingTransactionDto)
        {
            logger.debug("Entering AccountingTransactionDaoSql.updateAccountingTransactionDto()");
            
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_ACCOUNTING_TRANSACTION);

                // Same 19 values as the insert, but ID is bound last because it feeds only the
                // WHERE clause. Any column not copied from the DTO before this call is overwritten
                // with what the DTO holds.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 19);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "BUSINESS_PROGRAM_IDENTIFIER", accountingTransactionDto.BusinessProgramIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "CHANNEL_TYPE_IDENTIFIER", accountingTransactionDto.ChannelTypeIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "COMPANY_IDENTIFIER", accountingTransactionDto.CompanyIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "MTO_REGION_IDENTIFIER", accountingTransactionDto.MtoRegionIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "OFFICE_IDENTIFIER", accountingTransactionDto.OfficeIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "OPERATOR_IDENTIFIER", accountingTransactionDto.OperatorIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "RMS_OFFICE_IDENTIFIER", accountingTransactionDto.RmsOfficeIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SCAN_NUMBER", accountingTransactionDto.ScanNumber);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SERVICE_PROVIDER_IDENTIFIER", accountingTransactionDto.ServiceProvideerIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SOURCE_BUSINESS_DATE", accountingTransactionDto.SourceBusinessDate);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SOURCE_EFFECTIVE_DATE", accountingTransactionDto.SourceEffectiveDate);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SOURCE_IDENTIFIER", accountingTransactionDto.SourceIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SOURCE_SYSTEM_DATETIME", accountingTransactionDto.SourceSystemDatetime);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "SOURCE_SYSTEM_IDENTIFIER", accountingTransactionDto.SourceSystemIdentifier);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "STATUS_CODE", accountingTransactionDto.StatusCode);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "TRANSACTION_DESC", accountingTransactionDto.TransactionDesc);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "UPDATE_DATETIME", accountingTransactionDto.UpdateDatetime);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "UPDATE_USER", accountingTransactionDto.UpdateUser);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "ID", accountingTransactionDto.Id);
                _daoImpl.AddRange(cmd, dbParams);

                // When no row has the DTO's Id the update affects zero rows and the method returns
                // normally, so a missing row goes unnoticed.
                cmd.ExecuteNonQuery();
            }
            catch (DbException dbex)
            {
                // The log line carries the DTO as rendered by AppUtil.InvokeMethods, along with
                // the database message.
                logger.fatal("Exception in AccountingTransactionDaoSql.updateAccountingTransactionDto()-Data[" + AppUtil.InvokeMethods(accountingTransactionDto) + "]:" + dbex.Message);
                throw new Exception("Exception in AccountingTransactionDaoSql.updateAccountingTransactionDto():" + dbex.Message, dbex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting AccountingTransactionDaoSql.updateAccountingTransactionDto()");
        }

        public void deleteAccountingTransactionDto(int id)
        {
            logger.debug("Entering AccountingTransactionDaoSql.deleteAccountingTransactionDto()");
            Dictionary<string, object> conditionMap = new Dictionary<string, object>();
            // Used only for the failure log, in the same way as in getAccountingTransactionDto.
            conditionMap.Add("id", id);
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_ACCOUNTING_TRANSACTION);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "ID", id);
                _daoImpl.AddRange(cmd, dbParams);

                // The affected-row count is not checked, so deleting an unknown ID succeeds
                // silently.
                cmd.ExecuteNonQuery();
            }
            catch (DbException dbex)
            {
                logger.fatal("Exception in AccountingTransactionDaoSql.deleteAccountingTransactionDto()-Data[" + AppUtil.GiveStringOfParas(conditionMap) + "]:" + dbex.Message);
                throw new Exception("Exception in AccountingTransactionDaoSql.deleteAccountingTransactionDto():" + dbex.Message, dbex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting AccountingTransactionDaoSql.deleteAccountingTransactionDto()");
        }

        /// <summary>
        /// Maps the reader's current row to a new DTO, reading each column by name with the
        /// helper's typed getters; ID and SCAN_NUMBER go through getIntValue, and the four date
        /// columns go through getDateTimeValue. A null reader gives null. The caller must have
        /// already advanced the reader to a row.
        /// </summary>
        private AccountingTransactionDto rsToDto(IDataReader dr)
        {
            AccountingTransactionDto accountingTransactionDto = null;
            if (dr != null)
            {
                accountingTransactionDto = new AccountingTransactionDto();
                accountingTransactionDto.BusinessProgramIdentifier = _daoImpl.getStringValue(dr, "BUSINESS_PROGRAM_IDENTIFIER");
                accountingTransactionDto.ChannelTypeIdentifier = _daoImpl.getStringValue(dr, "CHANNEL_TYPE_IDENTIFIER");
                accountingTransactionDto.CompanyIdentifier = _daoImpl.getStringValue(dr, "COMPANY_IDENTIFIER");
                accountingTransactionDto.Id = _daoImpl.getIntValue(dr, "ID");
                accountingTransactionDto.MtoRegionIdentifier = _daoImpl.getStringValue(dr, "MTO_REGION_IDENTIFIER");
                accountingTransactionDto.OfficeIdentifier = _daoImpl.getStringValue(dr, "OFFICE_IDENTIFIER");
                accountingTransactionDto.OperatorIdentifier = _daoImpl.getStringValue(dr, "OPERATOR_IDENTIFIER");
                accountingTransactionDto.RmsOfficeIdentifier = _daoImpl.getStringValue(dr, "RMS_OFFICE_IDENTIFIER");
                accountingTransactionDto.ScanNumber = _daoImpl.getIntValue(dr, "SCAN_NUMBER");
                accountingTransactionDto.ServiceProvideerIdentifier = _daoImpl.getStringValue(dr, "SERVICE_PROVIDER_IDENTIFIER");
                accountingTransactionDto.SourceBusinessDate = _daoImpl.getDateTimeValue(dr, "SOURCE_BUSINESS_DATE");
                accountingTransactionDto.SourceEffectiveDate = _daoImpl.getDateTimeValue(dr, "SOURCE_EFFECTIVE_DATE");
                accountingTransactionDto.SourceIdentifier = _daoImpl.getStringValue(dr, "SOURCE_IDENTIFIER");
                accountingTransactionDto.SourceSystemDatetime = _daoImpl.getDateTimeValue(dr, "SOURCE_SYSTEM_DATETIME");
                accountingTransactionDto.SourceSystemIdentifier = _daoImpl.getStringValue(dr, "SOURCE_SYSTEM_IDENTIFIER");
                accountingTransactionDto.StatusCode = _daoImpl.getStringValue(dr, "STATUS_CODE");
                accountingTransactionDto.TransactionDesc = _daoImpl.getStringValue(dr, "TRANSACTION_DESC");
                accountingTransactionDto.UpdateDatetime = _daoImpl.getDateTimeValue(dr, "UPDATE_DATETIME");
                accountingTransactionDto.UpdateUser = _daoImpl.getStringValue(dr, "UPDATE_USER");
            }
            return accountingTransactionDto;
        }

        /// <summary>
        /// Returns the first cart-and-payment row for cartId whose payment falls within the
        /// calendar day that starts at paymentDate, or null when none does.
        /// </summary>
        public MvCartDto getMvCartDto(int cartId, DateTime paymentDate)
        {
            logger.debug("Entering AccountingTransactionDaoSql().getMvCartDto()");
            MvCartDto mvCartDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_CART_DTO);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "CART_ID", cartId);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "FIN_PAY_DT", paymentDate);
                // The window is half-open and keeps any time of day in paymentDate: a paymentDate
                // at midnight of day D covers all of day D, while a paymentDate at noon covers
                // noon of D to noon of D+1.
                DateTime endFinPayDate = paymentDate.AddDays(1);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "FIN_PAY_END_DT", endFinPayDate);

                _daoImpl.AddRange(cmd, dbParams);

                dr = cmd.ExecuteReader();
                // Only the first row is mapped. All rows carry the requested CART_ID, so the ORDER
                // BY on CART_ID does not decide which of several payment rows comes first.
                if (dr.Read())
                {
                    mvCartDto = rsToMvCartDto(dr);
                }
            }
            catch (DbException dbex)
            {
                // The whole exception, not just its message, is concatenated into the log here, so
                // the log includes what the exception's ToString gives.
                logger.fatal("Exception in AccountingTransactionDaoSql().getMvCartDto():" + dbex);
                throw new Exception("Exception in AccountingTransactionDaoSql().getMvCartDto():" + dbex.Message, dbex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting AccountingTransactionDaoSql().getMvCartDto()");
            return mvCartDto;
        }

        /// <summary>
        /// Shared mapper for all three cart queries, so each of those queries must return every
        /// column read here, including FINANCIAL_TRANS, FIN_PAY_DT and PROGRAM_AREA from the join
        /// and subquery. A null reader gives null.
        /// </summary>
        private MvCartDto rsToMvCartDto(IDataReader dr)
        {
            MvCartDto mvCartDto = null;
            if (dr != null)
            {
                mvCartDto = new MvCartDto();
                mvCartDto.CartExpDt = _daoImpl.getDateTimeValue(dr, "CART_EXP_DT");
                mvCartDto.CartId = _daoImpl.getIntValue(dr, "CART_ID");
                mvCartDto.CartStatInd = _daoImpl.getStringValue(dr, "CART_STAT_IND");
                mvCartDto.CartTs = _daoImpl.getDateTimeValue(dr, "CART_TS");
                mvCartDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvCartDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                // The only column read through the nullable integer getter; every other integer
                // column uses getIntValue.
                mvCartDto.EscrowLckNbr = _daoImpl.getIntValueNullable(dr, "ESCROW_LCK_NBR");
                mvCartDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvCartDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvCartDto.LocId = _daoImpl.getStringValue(dr, "LOC_ID");
                mvCartDto.PayerCan = _daoImpl.getIntValue(dr, "PAYER_CAN");
                mvCartDto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
                mvCartDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvCartDto.MultipleInvAllowedF = _daoImpl.getStringValue(dr, "MULTIPLE_INV_ALLOWED_F");
                mvCartDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                // Comes from the MV_INVOICE_PAY side of the join rather than from the cart's own
                // columns.
                mvCartDto.FinTransId = _daoImpl.getIntValue(dr, "FINANCIAL_TRANS");
                mvCartDto.FinPayDt = _daoImpl.getDateTimeValue(dr, "FIN_PAY_DT");
                // Holds the subquery result, which can be NULL when the cart's invoice has no
                // MCS_INVOICE row.
                mvCartDto.ProgramArea = _daoImpl.getStringValue(dr, "PROGRAM_AREA");
                mvCartDto.Can = _daoImpl.getIntValue(dr, "CAN");
            }
            return mvCartDto;
        }

        /// <summary>
        /// Calls a stored procedure with the payment date and returns the seq column of its first
        /// result row, or 0 when it returns no row.
        /// </summary>
        public int getNextScanNbr(DateTime paymentDate)
        {
            logger.debug("Entering AccountingTransactionDaoSql().getNextScanNbr()");
            // Built on each call from SCHEMA, so the procedure name follows the same schema as the
            // tables above.
            string storedProcedureName = SCHEMA + ".MCS_RMS_SCAN_NBR_SEQUENCE";

            int scanNbr = 0;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, storedProcedureName);
                // Must be set so the provider treats the command text as a procedure name rather
                // than as SQL text.
                cmd.CommandType = CommandType.StoredProcedure;
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int idx = 0;
                // The full DateTime is passed, including any time of day; how the procedure uses
                // it depends on its own code.
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "PAYMENT_DT", paymentDate);


                _daoImpl.AddRange(cmd, dbParams);

                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Reads the column by the name seq, so the procedure's result set must use
                    // exactly that column name.
                    scanNbr = _daoImpl.getIntValue(dr, "seq");
                }

            }
            catch (DbException dbex)
            {
                logger.fatal("Exception in AccountingTransactionDaoSql().getNextScanNbr():" + dbex);
                throw new Exception("Exception in AccountingTransactionDaoSql().getNextScanNbr():" + dbex.Message, dbex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting AccountingTransactionDaoSql().getNextScanNbr()");
            return scanNbr;

        }
        /// <summary>
        /// Looks up a scan number already stored for the day starting at paymentDate and returns
        /// the first one found, or 0 when there is none, so a result of 0 means no stored row was
        /// read.
        /// </summary>
        public int fetchScanNoifExist(DateTime paymentDate)
        {
            logger.debug("Entering AccountingTransactionDaoSql().fetchScanNoifExist()");

            int scanNbr = 0;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_OLD_SCAN_NBR);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "PAYMENT_DT", paymentDate);
                // Same one-day half-open window as getMvCartDto, passed through the CONVERT in
                // SQL_GET_OLD_SCAN_NBR before the comparison.
                DateTime payEndDate = paymentDate.AddDays(1);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "PAYMENT_END_DT", payEndDate);

                _daoImpl.AddRange(cmd, dbParams);

                dr = cmd.ExecuteReader();
                // The query has no ORDER BY, so if several rows fall within the day, which one is
                // read first is not fixed.
                if (dr.Read())
                {
                    scanNbr =_daoImpl.getIntValue(dr, "SCAN_NBR");
                }

            }
            catch (DbException dbex)
            {
                logger.fatal("Exception in AccountingTransactionDaoSql().fetchScanNoifExist():" + dbex);
                throw new Exception("Exception in AccountingTransactionDaoSql().fetchScanNoifExist():" + dbex.Message, dbex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting AccountingTransactionDaoSql().fetchScanNoifExist()");
            return scanNbr;
        }
        /// <summary>
        /// Returns every qualifying cart-and-payment row in a window that ends at the end of
        /// paymentDate's day and reaches back a configured number of days. Each row becomes one
        /// DTO, so a cart can appear more than once. An empty list, never null, comes back when
        /// nothing matches.
        /// </summary>
        public List<MvCartDto> getCartDtoList(DateTime paymentDate)
        {
            logger.debug("Entering AccountingTransactionDaoSql().getCartDtoList()");
            List<MvCartDto> cartDtoList = new List<MvCartDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_CART_DTO_LIST);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int idx = 0;
                // The window length comes from the RMSNoOfDays setting and is parsed on each call,
                // so a changed setting takes effect on the next call.
                int noofDays = StringUtil.ConvertToInt(UtilSettings.RMSNoOfDays);
                // Turns a day count into a start offset that includes paymentDate's own day. With
                // a setting of 3, newDays is -2, so the rows run from two days before paymentDate
                // up to but excluding one day after it, which is three days when paymentDate is at
                // midnight. A setting of 0 gives +1, which makes the start equal to the end, so
                // the list is empty.
                int newDays = (noofDays * (-1)) + 1;
                var datepayBusiness = paymentDate.AddDays(newDays);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "FIN_PAY_DT", datepayBusiness);
                DateTime payEndDate = paymentDate.AddDays(1);
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "PAY_END_DT", payEndDate);

                _daoImpl.AddRange(cmd, dbParams);

                dr = cmd.ExecuteReader();
                // Unlike the single-cart lookups, every row is read and mapped, in the query's
                // ascending payment-date order.
                while (dr.Read())
                {
                    cartDtoList.Add(rsToMvCartDto(dr));
                }
            }
            catch (DbException dbex)
            {
                logger.fatal("Exception in AccountingTransactionDaoSql().getCartDtoList():" + dbex);
                throw new Exception("Exception in AccountingTransactionDaoSql().getCartDtoList():" + dbex.Message, dbex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting ClassName().getCartDtoList()");
            return cartDtoList;
        }

        /// <summary>
        /// Runs the sequence command and returns its seq column as an int, or 0 when no row comes
        /// back. insertAccountingTransactionDto calls it for a DTO whose Id is 0.
        /// </summary>
        public int getAccountingTransactionIdSeq()
        {
            logger.debug("Entering AccountingTransactionDaoSql.getAccountingTransactionIdSeq()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            int id = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // No parameters and no command type are set, so the text from
                // GET_ACCOUNTING_TRANSACTION_ID_SEQ is run as it stands.
                cmd = _daoImpl.CreateIDbCommand(conn, GET_ACCOUNTING_TRANSACTION_ID_SEQ);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Convert.ToInt32 on a DBNull value throws InvalidCastException, which the
                    // second catch below logs and wraps.
                    id = Convert.ToInt32(dr["seq"]);

                }
            }
            catch (DbException dbex)
            {
                logger.fatal("DbException in AccountingTransactionDaoSql.getAccountingTransactionIdSeq():" + dbex);
                throw new Exception("DbException in AccountingTransactionDaoSql.getAccountingTransactionIdSeq():" + dbex.Message, dbex);
            }
            catch (Exception ex)
            {
                // Catches every non-database failure, such as a conversion error, and wraps it.
                // The exception thrown from the DbException clause is not caught here again,
                // because sibling catch clauses apply only to the try block.
                logger.fatal("Exception in AccountingTransactionDaoSql.getAccountingTransactionIdSeq():" + ex);
                throw new Exception("Exception in AccountingTransactionDaoSql.getAccountingTransactionIdSeq():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting AccountingTransactionDaoSql.getAccountingTransactionIdSeq()");
            return id;
        }
        /// <summary>
        /// Overload with no payment-date window: returns the first joined row for a cart whose
        /// status indicator is 'P', or null when there is none.
        /// </summary>
        public MvCartDto getMvCartDto(int cartId)
        {
            logger.debug("Entering AccountingTransactionDaoSql().getMvCartDto()");
            MvCartDto mvCartDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_CART);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int idx = 0;
                // Only CART_ID is bound, matching the single parameter in SQL_GET_MV_CART.
                _daoImpl.PopulateIDbDataParameter(dbParams[idx++], "CART_ID", cartId);

                _daoImpl.AddRange(cmd, dbParams);

                dr = cmd.ExecuteReader();
                // Only the first row is mapped. With no ORDER BY, which payment row's
                // FINANCIAL_TRANS and FIN_PAY_DT end up in the DTO is left to the database when
                // the cart has several.
                if (dr.Read())
                {
                    mvCartDto = rsToMvCartDto(dr);
                }
            }
            catch (DbException dbex)
            {
                logger.fatal("Exception in AccountingTransactionDaoSql().getMvCartDto():" + dbex);
                throw new Exception("Exception in AccountingTransactionDaoSql().getMvCartDto():" + dbex.Message, dbex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting AccountingTransactionDaoSql().getMvCartDto()");
            return mvCartDto;
        }
    }
}
