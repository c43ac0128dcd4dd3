/*
 * Reads and writes payment records in the coo.MCS_PAY table and answers payment report queries
 * against it. Each public method opens its own connection through the inherited
 * getDatabaseConnection, builds a command from one of the SQL strings below, binds parameters by
 * name, and closes the reader, command and connection in its finally block. Single-row reads go
 * through rsToDto, so every fetch that returns PaymentDto objects maps columns the same way. Any
 * failure is logged as fatal and rethrown as a DaoException that wraps the original exception.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Util;
using System.Data;

using PermitGenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Data access class for payments. It holds no per-instance state, so every call stands alone
    /// and shares nothing with other calls except the static logger and the SQL text fields.
    /// </summary>
    public class PaymentDaoSql : BasicDaoSql,PaymentDao
    {
        /// <summary>
        /// A single logger is shared by all instances. It records entry and exit at debug level and
        /// every failure at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PaymentDaoSql));
        /// <summary>
        /// The command text for a new financial transaction id. getNewFinancialTransId expects the
        /// result to have a column named seqNo.
        /// </summary>
        private static string SQL_FIN_TRANS_ID = "coo.FINANCIAL_TRANS_SEQUENCE";
        /// <summary>
        /// The twenty column names are matched by position to the twenty @..._IN placeholders.
        /// setStatement binds those placeholders by name, so adding a column means adding a
        /// placeholder here and a parameter there, and enlarging its array.
        /// </summary>
        private static string INSERT_PAYMENT = "INSERT INTO coo.MCS_PAY(FINANCIAL_TRANS,PAY_REF_NBR,USER_ID,OPEN_TS,PAY_CASH_M,PAY_WIRE_TFR_M,PAY_CHECK_M,MCS_COMMENT,PAY_CREDIT_CARD_M,PAY_RECEIPT_NBR_IND,PAY_WIRE_TFR_NBR_IND,PAY_CREDIT_CARD_NBR_IND,PAY_RECEIPT_DT,LAST_UPD_TS,LAST_UPD_USERID,PAY_ESCROW_M,PAY_ESCROW_NBR_IND,PAY_ESCROW_APP_IND,PREPAY_ID,PREPAY_M)VALUES(@FINANCIAL_TRANS_IN,@PAY_REF_NBR_IN,@USERID_IN,@OPEN_TS_IN,@PAY_CASH_M_IN,@PAY_WIRE_TFR_M_IN,@PAY_CHECK_M_IN,@COMMENT_IN,@PAY_CREDIT_CARD_M_IN,@PAY_RECEIPT_NBR_IND_IN,@PAY_WIRE_TFR_NBR_IND_IN,@PAY_CREDIT_CARD_NBR_IND_IN,@PAY_RECEIPT_DT_IN,@LAST_UPD_TS_IN,@LAST_UPD_USERID_IN,@PAY_ESCROW_M_IN,@PAY_ESCROW_NBR_IND_IN,@PAY_ESCROW_APP_IND_IN,@PREPAY_ID_IN,@PREPAY_M_IN)";
        private static string SQL_PAY_REF_ID = "coo.IF_PAY_REF_NBR_SEQUENCE";
        private static string GET_PAYMENT = " SELECT * FROM coo.MCS_PAY WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS_IN";
        private static string GET_PAYMENT_FOR_INVOICE = " SELECT * FROM coo.MCS_PAY WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS_IN";
        /// <summary>
        /// Adds the five payment amount columns of one row into Total_Amt, and PREPAY_M is not part
        /// of the sum. For example, cash 100 + wire 0 + check 50 + card 25 + escrow 0 gives 175.
        /// </summary>
        private static string SQL_GetTotalAmount = " SELECT (PAY_CASH_M + PAY_WIRE_TFR_M + PAY_CHECK_M + PAY_CREDIT_CARD_M + PAY_ESCROW_M)as Total_Amt FROM coo.MCS_PAY WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS";
        /// <summary>
        /// Groups by receipt date and last-update user. Because the WHERE clause fixes a single
        /// date, the query returns one row per user who recorded payments that day. Escrow amounts
        /// are not summed.
        /// </summary>
        private static string SQL_GetDailyPaymentLog = " SELECT SUM(PAY_CASH_M) as TOTAL_CASH, SUM(PAY_WIRE_TFR_M) as TOTAL_WIRE_TRANSFER, SUM(PAY_CHECK_M) as TOTAL_CHECK,  SUM(PAY_CREDIT_CARD_M) as TOTAL_CREDIT_CARD,   PAY_RECEIPT_DT as CUR_DATE, LAST_UPD_USERID as PAY_USER FROM coo.MCS_PAY A WHERE PAY_RECEIPT_DT = @payReceiptDate group by PAY_RECEIPT_DT,LAST_UPD_USERID";
        /// <summary>
        /// The range is half-open: it includes fromdate but excludes todate. With no GROUP BY, the
        /// aggregate returns a single row even when nothing matches.
        /// </summary>
        private static string SQL_GET_WKLY_RVNU = "SELECT SUM(PAY_CASH_M) as TOTAL_CASH, SUM(PAY_WIRE_TFR_M) as TOTAL_WIRE_TRANSFER, SUM(PAY_CHECK_M) as TOTAL_CHECK,  SUM(PAY_CREDIT_CARD_M) as TOTAL_CREDIT_CARD  FROM coo.MCS_PAY A WHERE PAY_RECEIPT_DT >= @fromdate AND PAY_RECEIPT_DT < @todate ";
        /// <summary>
        /// Runs the financial-transaction sequence command and returns its seqNo column as an int.
        /// It returns 0 when the command produces no row.
        /// </summary>
        public int getNewFinancialTransId()
        {
            logger.debug("Entering in  PaymentDaoDb2sp.getNewFinancialTransId()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            int value = 0;
            try
            {
              
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_FIN_TRANS_ID);
                rs = command.ExecuteReader();
                // Only the first row is read, and any further rows are ignored.
                if (rs.Read()) {

                    // Convert.ToInt32 throws if seqNo is DBNull or too large for an int, and the
                    // general catch turns that into a DaoException.
                    value = Convert.ToInt32(rs["seqNo"]);
                }
              
            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp().getNewFinancialTransId() from database." + sqlex.Message, sqlex);
                throw new DaoException("SQLException : PaymentDaoDb2sp.getNewFinancialTransId() : " + sqlex.Message, sqlex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp().getNewFinancialTransId() from database." + ex.Message, ex);
                throw new DaoException("Exception : PaymentDaoDb2sp.getNewFinancialTransId() : " + ex.Message, ex);
            }
            finally
            {
                // Each cleanup step is guarded by a null check, because a failure while opening
                // the connection or building the command leaves the later objects unassigned.
                if (connection != null)
                    connection.Close();
                
                if (rs != null)
                    rs.Close();
                
                if (command != null)
                    command.Cancel();
                
            }

            logger.debug("Ending PaymentDaoDb2sp.getNewFinancialTransId()");
            return value;
        }//end of method

        /// <summary>
        /// Inserts one MCS_PAY row built from paymentDto. The caller supplies every value,
        /// including FINANCIAL_TRANS and PAY_REF_NBR, because this method generates no ids.
        /// </summary>
        public void insertPayment(PaymentDto paymentDto)
        {
            logger.debug("Entering in  PaymentDaoDb2sp.insertPayment()");
            DbCommand cStmt = null;
            DbConnection connection = null;
            DbDataReader rs = null;
            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, INSERT_PAYMENT);                
                // A null methodName selects the branch that binds all twenty insert parameters.
                setStatement(null, cStmt, paymentDto);                
                cStmt.ExecuteNonQuery();
            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in PaymentDaoDb2sp().insertPayment()-Data[" + StringUtil.InvokeMethods(paymentDto) + "] Exception:" + sqlex.Message, sqlex);
                throw new DaoException("SQLException : PaymentDaoDb2sp.insertPayment() : " + sqlex.Message, sqlex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentDaoDb2sp().insertPayment()-Data[" + StringUtil.InvokeMethods(paymentDto) + "] Exception:" + ex.Message, ex);
                throw new DaoException("Exception : PaymentDaoDb2sp.insertPayment() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (cStmt != null)
                    cStmt.Cancel();

                if (connection != null)
                  connection.Close();
            }

            logger.debug("Ending PaymentDaoDb2sp.insertPayment()");
        }

        /// <summary>
        /// Binds the PaymentDto fields to the INSERT_PAYMENT placeholders. Only a null methodName
        /// binds anything; any other value leaves the command without parameters. insertPayment
        /// always passes null.
        /// </summary>
        private void setStatement(string methodName, DbCommand cStmt, PaymentDto paymentDto)
        {
            if (methodName == null)
            {
                // The array size of 20 must equal the number of placeholders in INSERT_PAYMENT,
                // and each index from 0 to 19 is filled below.
                DbParameter[] param = CreateDBParameter(cStmt, 20);
                PopulateDBParameter(param[0], "FINANCIAL_TRANS_IN", paymentDto.getFinancialTrans());
                PopulateDBParameter(param[1], "PAY_REF_NBR_IN", paymentDto.getPayRefNbr());
                // Calling ToUpper on a null user id or comment throws a NullReferenceException.
                // insertPayment's general catch turns that into a DaoException.
                PopulateDBParameter(param[2], "USERID_IN", paymentDto.getUserid().ToUpper());
                PopulateDBParameter(param[3], "OPEN_TS_IN", paymentDto.getOpenTs());
                PopulateDBParameter(param[4], "PAY_CASH_M_IN", paymentDto.getPayCashM());
                PopulateDBParameter(param[5], "PAY_WIRE_TFR_M_IN", paymentDto.getPayWireTfrM());
                PopulateDBParameter(param[6], "PAY_CHECK_M_IN", paymentDto.getPayCheckM());
                PopulateDBParameter(param[7], "COMMENT_IN", paymentDto.getComment().ToUpper());
                PopulateDBParameter(param[8], "PAY_CREDIT_CARD_M_IN", paymentDto.getPayCreditCardM());
                PopulateDBParameter(param[9], "PAY_RECEIPT_NBR_IND_IN", paymentDto.getPayReceiptNbrInd());
                PopulateDBParameter(param[10], "PAY_WIRE_TFR_NBR_IND_IN", paymentDto.getPayWireTfrNbrInd());
                PopulateDBParameter(param[11], "PAY_CREDIT_CARD_NBR_IND_IN", paymentDto.getPayCreditCardNbrInd());
                PopulateDBParameter(param[12], "PAY_RECEIPT_DT_IN", paymentDto.getPayReceiptDt());
                PopulateDBParameter(param[13], "LAST_UPD_TS_IN", paymentDto.getLastUpdTs());
                PopulateDBParameterToUpper(param[14], "LAST_UPD_USERID_IN", paymentDto.getLastUpdUserId());
                PopulateDBParameter(param[15], "PAY_ESCROW_M_IN", paymentDto.getPayEscrowM());
                PopulateDBParameter(param[16], "PAY_ESCROW_NBR_IND_IN", paymentDto.getPayEscrowNbrInd());
                PopulateDBParameter(param[17], "PAY_ESCROW_APP_IND_IN", paymentDto.getPayEscrowAppInd());
                PopulateDBParameter(param[18], "PREPAY_ID_IN", paymentDto.getPrepayId());
                PopulateDBParameter(param[19], "PREPAY_M_IN", paymentDto.getPrepayM());
                // The parameters are attached to the command only after all twenty are populated,
                // so a failure partway through leaves the command without any of them.
                cStmt.Parameters.AddRange(param);
            }
        }

        /// <summary>
        /// Runs SQL_PAY_REF_ID as plain text through ExecuteScalar and returns the first column of
        /// the first row as an int.
        /// </summary>
        public int getNewPayRefId()
        {
            logger.debug("Entering in  PaymentDaoDb2sp.getNewPayRefId()");
            DbConnection connection = null;
            DbCommand command = null;
            int seqNo = 0;
            try
            {
                connection = getDatabaseConnection();
                command = connection.CreateCommand();
                command.CommandText = SQL_PAY_REF_ID;
                command.CommandType = CommandType.Text;
                object result = command.ExecuteScalar();
                // A DBNull result becomes 0 before conversion. If the query returns no rows at
                // all, ExecuteScalar gives null, and Convert.ToInt32(null) also yields 0.
                seqNo = Convert.ToInt32(result != DBNull.Value ? result : 0);
            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp().getNewPayRefId() from database." + sqlex.Message, sqlex);
                throw new DaoException("SQLException : PaymentDaoDb2sp.getNewPayRefId() : " + sqlex.Message, sqlex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp().getNewPayRefId() from database." + ex.Message, ex);
                throw new DaoException("Exception : PaymentDaoDb2sp.getNewPayRefId() : " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                
                if (command != null)
                    command.Cancel();                
            }
            
            logger.debug("Ending PaymentDaoDb2sp.getNewPayRefId()");
            return seqNo;
        }

        /// <summary>
        /// Looks up the payment row whose FINANCIAL_TRANS equals financialTransId. It returns null
        /// when no row matches, so callers must check the result.
        /// </summary>
        public PaymentDto getPayment(int financialTransId)
        {
            logger.debug("Entering in  PaymentDaoDb2sp.getPayment()");
            DbCommand command = null;
            DbConnection connection = null;
            DbDataReader rs = null;
            PaymentDto paymentDto = null;
            // This dictionary is used only to print the input in the fatal log message when a
            // failure occurs.
            Dictionary<string, Object> D = new Dictionary<string, object>();
            D.Add("financialTransId", financialTransId);
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, GET_PAYMENT);
                DbParameter[] param = CreateDBParameter(command, 1);
                PopulateDBParameter(param[0], "FINANCIAL_TRANS_IN", financialTransId);
                command.Parameters.AddRange(param);
                rs = command.ExecuteReader();
                // FINANCIAL_TRANS is treated as a single-row key: only the first matching row is
                // mapped.
                if (rs.Read())
                {
                    paymentDto = rsToDto(rs);
                }

            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp().getPayment()-Data[" + OdowUtil.GiveStringOfParas(D) + "]" + sqlex.Message, sqlex);
                throw new DaoException("SQLException : PaymentDaoDb2sp.getPayment() : " + sqlex.Message, sqlex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp().getPayment()-Data[" + OdowUtil.GiveStringOfParas(D) + "] " + ex.Message, ex);
                throw new DaoException("Exception : PaymentDaoDb2sp.getPayment() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close(); 
                
                if (command != null)
                    command.Cancel();
                
                if (connection != null)
                    connection.Close();
            }
            
            logger.debug("Ending PaymentDaoDb2sp.getPayment()");
            return paymentDto;
        }//end of method

        /// <summary>
        /// Copies the reader's current row into a new PaymentDto, so the caller must already have
        /// called Read with a true result. Column names must match those returned by SELECT * on
        /// MCS_PAY. A null reader gives a null result.
        /// </summary>
        private PaymentDto rsToDto(DbDataReader rs)
        {
            PaymentDto payment = null;
            if (rs != null)
            {
                payment = new PaymentDto();
                payment.setFinancialTrans(getIntValue(rs, "FINANCIAL_TRANS"));
                payment.setPayRefNbr(getIntValue(rs, "PAY_REF_NBR"));
                payment.setUserid(getStringValue(rs, "USER_ID"));
                payment.setOpenTs(getDateTimeValue(rs, "OPEN_TS"));
                payment.setPayCashM(getDecimalValue(rs, "PAY_CASH_M"));
                payment.setPayWireTfrM(getDecimalValue(rs, "PAY_WIRE_TFR_M"));
                payment.setPayCheckM(getDecimalValue(rs, "PAY_CHECK_M"));
                payment.setComment(getStringValue(rs, "MCS_COMMENT"));
                payment.setPayCreditCardM(getDecimalValue(rs, "PAY_CREDIT_CARD_M"));
                payment.setPayReceiptNbrInd(getStringValue(rs, "PAY_RECEIPT_NBR_IND"));
                payment.setPayWireTfrNbrInd(getStringValue(rs, "PAY_WIRE_TFR_NBR_IND"));
                payment.setPayCreditCardNbrInd(getStringValue(rs, "PAY_CREDIT_CARD_NBR_IND"));
                payment.setPayReceiptDt(getDateTimeValue(rs, "PAY_RECEIPT_DT"));
                payment.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                payment.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                payment.setPayEscrowM(getDecimalValue(rs, "PAY_ESCROW_M"));
                payment.setPayEscrowNbrInd(getStringValue(rs, "PAY_ESCROW_NBR_IND"));
                payment.setPayEscrowAppInd(getStringValue(rs, "PAY_ESCROW_APP_IND"));
                payment.setPrepayId(getIntValue(rs, "PREPAY_ID"));
                payment.setPrepayM(getDecimalValue(rs, "PREPAY_M"));
            }
            return payment;
        }//end of method

        /// <summary>
        /// Fetches the payment for each EntPaymentDto financial transaction across all the arrays
        /// in the list, keeping input order. For example, two arrays of 2 and 3 entries run five
        /// queries. Transactions with no row are skipped, so the result can be shorter than the
        /// input, and a repeated transaction id appears once for each occurrence.
        /// </summary>
        public List<PaymentDto> getPaymentForInvoice(List<EntPaymentDto[]> entPaymentDtosForInvoice)
        {
            logger.debug("Entering in  PaymentDaoDb2sp.getPaymentForInvoice()");
            List<PaymentDto> paymentDtos = new List<PaymentDto>();          
            DbCommand command = null;
            DbConnection connection = null;
            DbDataReader rs = null;
            EntPaymentDto[] entPaymentDtos = null;
            try
            {
                // One connection serves every lookup in the loop. An empty list still opens and
                // closes it, and the method returns an empty list.
                connection = getDatabaseConnection();
                for (int j = 0; j < entPaymentDtosForInvoice.Count; j++)
                {
                    entPaymentDtos = entPaymentDtosForInvoice[j];
                    for (int i = 0; i < entPaymentDtos.Length; i++)
                    {
                        // A new command is created for each transaction. The command variable
                        // keeps only the latest one, so the finally block cancels only that last
                        // command.
                        command = connection.CreateCommand();
                        command.CommandText = GET_PAYMENT_FOR_INVOICE;
                        command.CommandType = CommandType.Text;
                        DbParameter[] param = new DbParameter[1];
                        param[0] = command.CreateParameter();
                        param[0].ParameterName = getParameterString("FINANCIAL_TRANS_IN");                        
                        param[0].Value = entPaymentDtos[i].getFinancialTrans();
                        command.Parameters.AddRange(param);
                        rs = command.ExecuteReader();
                        // Only the first matching row per transaction is added.
                        if (rs.Read())
                        {
                            paymentDtos.Add(rsToDto(rs));
                        }
                        // The reader must be closed before the next ExecuteReader on the same
                        // connection, because a connection normally allows only one open reader at
                        // a time.
                        if (rs != null)
                            rs.Close();
                        
                        // Clearing the parameters here only affects the current command, which is
                        // replaced on the next pass.
                        command.Parameters.Clear();
                    }
                }

            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp().getPaymentForInvoice()-Data[" + StringUtil.InvokeMethods(entPaymentDtosForInvoice) + "]" + sqlex.Message, sqlex);
                throw new DaoException("SQLException : PaymentDaoDb2sp.getPaymentForInvoice(List<EntPaymentDto[]> entPaymentDtosForInvoice) : " + sqlex.Message, sqlex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp().getPaymentForInvoice()-Data[" + StringUtil.InvokeMethods(entPaymentDtosForInvoice) + "] " + ex.Message, ex);
                throw new DaoException("Exception : PaymentDaoDb2sp.getPaymentForInvoice(List<EntPaymentDto[]> entPaymentDtosForInvoice) : " + ex.Message, ex);
            }
            finally
            { 
                if (rs != null)
                    rs.Close();      
                
                if (command != null)
                    command.Cancel();
                
                if (connection != null)
                    connection.Close();
            }
            
            logger.debug("Ending PaymentDaoDb2sp.getPaymentForInvoice()");
            return paymentDtos;
        }//end of method

        /// <summary>
        /// Lists paid supplements with their payment reference. A value of zero or less for a
        /// number, or a blank PermitCode, means that filter is skipped. Calling it with all filters
        /// off returns every match of the base query. The results are sorted from the newest to the
        /// oldest pay reference number.
        /// </summary>
        public List<PostPaymentSearchDto> fetchPostPaymentSearchDtos(int PermitAccountNo, 
                            string PermitCode, int PermitNo, int PermitYear)
        {
            logger.debug("Entering in PaymentDaoDb2sp.fetchPostPaymentSearchDtos()");
            List<PostPaymentSearchDto> dashBoardPendingInstmntLst = new List<PostPaymentSearchDto>();
            DbCommand command = null;
            DbConnection connection = null;
            DbDataReader rs = null;
            int paramCount = 0;
            Dictionary<string, Object> D = new Dictionary<string, object>();
            D.Add("PermitAccountNo", PermitAccountNo);
            D.Add("PermitCode", PermitCode);
            D.Add("PermitNo", PermitNo);
            D.Add("PermitYear", PermitYear);
            
            try
            {
                // The base query joins payment collection, supplement and permit rows. It keeps
                // only supplements with status 'P' whose SEQ_NBR is the highest for their account,
                // permit code, year and supplement number.
                string SQL_POSTPAYMNTLOV_SEARCH = @"SELECT 
                    S.ACCOUNT_NBR, S.PERMIT_CD, S.PERMIT_CCYY, S.SEQ_NBR, 
                    PO.PERMIT_NBR, S.PAYMENT_DT, P.PAY_REF_NBR, S.SUP_NBR, P.FINANCIAL_TRANS
                FROM coo.MCS_PAY_COLLECTION P, coo.MCS_PERMIT_ODOW_SUP S, coo.MCS_PERMIT_ODOW PO WHERE S.INVOICE_NBR = P.INVOICE_NBR
                        AND S.SUP_STAT_IND='P'
                        AND S.SEQ_NBR = (SELECT MAX(SEQ_NBR) FROM coo.MCS_PERMIT_ODOW_SUP
                        WHERE ACCOUNT_NBR = S.ACCOUNT_NBR
                        AND S.PERMIT_CD = PERMIT_CD
                        AND S.PERMIT_CCYY = PERMIT_CCYY
                        AND S.SUP_NBR = SUP_NBR)
                        AND S.FINANCIAL_TRANS =  P.FINANCIAL_tRANS
                        AND S.ACCOUNT_NBR = PO.ACCOUNT_NBR
                        AND S.PERMIT_CD = PO.PERMIT_CD
                        AND S.PERMIT_CCYY = PO.PERMIT_CCYY
                        AND S.SEQ_NBR = PO.SEQ_NBR";

                connection = getDatabaseConnection();
                // The first pass appends one condition for each active filter and counts it in
                // paramCount. The second pass below must use exactly the same tests, so the
                // parameter array is filled without gaps.
                if (PermitAccountNo > 0)
                {
                    SQL_POSTPAYMNTLOV_SEARCH = SQL_POSTPAYMNTLOV_SEARCH + @" AND S.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    ++paramCount;
                }
                if (StringUtil.isNotBlank(PermitCode) && !StringUtil.isEmpty(PermitCode))
                {
                    SQL_POSTPAYMNTLOV_SEARCH = SQL_POSTPAYMNTLOV_SEARCH + @" AND S.PERMIT_CD = @PERMIT_CD ";
                    ++paramCount;
                }
                if (PermitYear > 0)
                {
                    SQL_POSTPAYMNTLOV_SEARCH = SQL_POSTPAYMNTLOV_SEARCH + @"  AND S.PERMIT_CCYY = @PERMIT_CCYY ";
                    ++paramCount;
                }
                if (PermitNo > 0)
                {
                    SQL_POSTPAYMNTLOV_SEARCH = SQL_POSTPAYMNTLOV_SEARCH + @"  AND PO.PERMIT_NBR = @PERMIT_NBR ";
                    ++paramCount;
                }
                // ORDER BY must come after every appended AND condition, so it is added last.
                SQL_POSTPAYMNTLOV_SEARCH = SQL_POSTPAYMNTLOV_SEARCH + " ORDER BY P.PAY_REF_NBR DESC ";

                command = CreateDBCommand(connection, SQL_POSTPAYMNTLOV_SEARCH);
                // The array is sized by paramCount. For example, account 1234, blank code, year 0
                // and permit 7 give a count of 2: slot 0 holds ACCOUNT_NBR and slot 1 holds
                // PERMIT_NBR.
                DbParameter[] param = CreateDBParameter(command, paramCount);
                // index advances only for active filters, and it ends equal to paramCount when
                // both passes agree.
                int index = 0;
                if (PermitAccountNo > 0)
                {
                    PopulateDBParameter(param[index++], "ACCOUNT_NBR", PermitAccountNo);
                }
                if (StringUtil.isNotBlank(PermitCode) && !StringUtil.isEmpty(PermitCode))
                {
                    PopulateDBParameter(param[index++], "PERMIT_CD", PermitCode);
                }
                if (PermitYear > 0)
                {
                    PopulateDBParameter(param[index++], "PERMIT_CCYY", PermitYear);
                }
                if (PermitNo > 0)
                {
                    PopulateDBParameter(param[index++], "PERMIT_NBR", PermitNo);
                }
                command.Parameters.AddRange(param);
                rs = command.ExecuteReader();

                // Each row becomes one PostPaymentSearchDto, so a permit with several matching
                // collection rows appears several times.
                while (rs.Read())
                {
                    PostPaymentSearchDto postPaymentSearchDto = new PostPaymentSearchDto();
                    postPaymentSearchDto.PermitAccountNo = getIntValue(rs, "ACCOUNT_NBR");
                    postPaymentSearchDto.PermitCode = getStringValue(rs, "PERMIT_CD");
                    postPaymentSearchDto.PermitCCYY = getIntValue(rs, "PERMIT_CCYY");
                    postPaymentSearchDto.SeqNbr = getIntValue(rs, "SEQ_NBR");
                    postPaymentSearchDto.PermitNo = getIntValue(rs, "PERMIT_NBR");
                    postPaymentSearchDto.PaymentDt = getDateTimeValue(rs, "PAYMENT_DT");
                    postPaymentSearchDto.PayRefNbr = getIntValue(rs, "PAY_REF_NBR");
                    postPaymentSearchDto.FinancialTransId = getIntValue(rs, "FINANCIAL_TRANS");
                    dashBoardPendingInstmntLst.Add(postPaymentSearchDto);
                }
            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp().fetchPostPaymentSearchDtos()-Data[" + OdowUtil.GiveStringOfParas(D) + "]" + sqlex.Message, sqlex);
                throw new DaoException("SQLException : PaymentDaoDb2sp.fetchPostPaymentSearchDtos() : " + sqlex.Message, sqlex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp().fetchPostPaymentSearchDtos()-Data[" + OdowUtil.GiveStringOfParas(D) + "] " + ex.Message, ex);
                throw new DaoException("Exception : PaymentDaoDb2sp.fetchPostPaymentSearchDtos() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (command != null)
                    command.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending PaymentDaoDb2sp.fetchPostPaymentSearchDtos()");
            return dashBoardPendingInstmntLst;
        }

        /// <summary>
        /// Returns the sum of the five amount columns for one financial transaction as a double. It
        /// returns 0 when no row matches.
        /// </summary>
        public double getTotalAmount(int financialtransID)
        {
            logger.debug("Entering in  PaymentDaoDb2sp.getTotalAmount()");
            DbCommand command = null;
            DbConnection connection = null;
            DbDataReader rs = null;
            double TotalAmountValue = 0;

            Dictionary<string, Object> D = new Dictionary<string, object>();
            D.Add("financialtransID", financialtransID);

            try
            {

                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_GetTotalAmount);
                DbParameter[] param = CreateDBParameter(command, 1);
                PopulateDBParameter(param[0], "FINANCIAL_TRANS", financialtransID);
                command.Parameters.AddRange(param);
                rs = command.ExecuteReader();
                if (rs.Read())
                {
                    TotalAmountValue = Convert.ToDouble(rs[0]);
                }
            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp.getTotalAmount()-Data[" + OdowUtil.GiveStringOfParas(D) + "]" + sqlex.Message, sqlex);
                throw new DaoException("SQLException : PaymentDaoDb2sp.getTotalAmount() : " + sqlex.Message, sqlex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp.getTotalAmount()-Data[" + OdowUtil.GiveStringOfParas(D) + "] " + ex.Message, ex);
                throw new DaoException("Exception : PaymentDaoDb2sp.getTotalAmount() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (command != null)
                    command.Cancel();

                if (connection != null)
                    connection.Close();
            }

            logger.debug("Ending PaymentDaoDb2sp.getTotalAmount()");
            return TotalAmountValue;
        }

        /// <summary>
        /// Builds one DailyPaymentLogVo per user for payments with the given receipt date. The date
        /// is compared for equality, so any time part of payReceiptDate must match the stored value
        /// exactly.
        /// </summary>
        public List<DailyPaymentLogVo> getDailyPaymentLogVos(DateTime payReceiptDate)
        {
            logger.debug("Entering in  PaymentDaoDb2sp.getDailyPaymentLogVos()");
            List<DailyPaymentLogVo> LstdailyPaymentLogVo = new List<DailyPaymentLogVo>();
            DailyPaymentLogVo dailyPaymentLogVo = null;
            DbCommand command = null;
            DbConnection connection = null;
            DbDataReader rs = null;
            Dictionary<string, Object> D = new Dictionary<string, object>();
            D.Add("payReceiptDate", payReceiptDate);
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_GetDailyPaymentLog);
                DbParameter[] param = CreateDBParameter(command, 1);
                PopulateDBParameter(param[0], "payReceiptDate", payReceiptDate);
                command.Parameters.AddRange(param);
                rs = command.ExecuteReader();
                // An empty list means no payments were recorded on that date.
                while (rs.Read())
                {
                    dailyPaymentLogVo = new DailyPaymentLogVo();
                    dailyPaymentLogVo.TotalCash = getDecimalValue(rs, "TOTAL_CASH");
                    dailyPaymentLogVo.TotalCheck = getDecimalValue(rs, "TOTAL_CHECK");
                    dailyPaymentLogVo.TotalWireTrans = getDecimalValue(rs, "TOTAL_WIRE_TRANSFER");
                    dailyPaymentLogVo.TotalCrdtCard = getDecimalValue(rs, "TOTAL_CREDIT_CARD");
                    dailyPaymentLogVo.CurDate = getDateTimeValue(rs, "CUR_DATE");
                    dailyPaymentLogVo.PayUser = getStringValue(rs, "PAY_USER");
                    LstdailyPaymentLogVo.Add(dailyPaymentLogVo);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp.getDailyPaymentLogVos()-Data[" + OdowUtil.GiveStringOfParas(D) + "] " + ex.Message, ex);
                throw new DaoException("Exception : PaymentDaoDb2sp.getDailyPaymentLogVos() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (command != null)
                    command.Cancel();

                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending PaymentDaoDb2sp.getDailyPaymentLogVos()");
            return LstdailyPaymentLogVo;
        }

        /// <summary>
        /// Totals cash, wire, check and card payments with receipt dates from fromdate up to, but
        /// not including, todate. It reuses DailyPaymentLogVo without setting the date or user
        /// fields.
        /// </summary>
        public List<DailyPaymentLogVo> getWklyRvnuVos(DateTime fromdate, DateTime todate)
        {
            logger.debug("Entering in  PaymentDaoDb2sp.getWklyRvnuVos()");
            List<DailyPaymentLogVo> LstdailyPaymentLogVo = new List<DailyPaymentLogVo>();
            DailyPaymentLogVo dailyPaymentLogVo = null;
            DbCommand command = null;
            DbConnection connection = null;
            DbDataReader rs = null;
            Dictionary<string, Object> D = new Dictionary<string, object>();
            D.Add("fromdate", fromdate);
            D.Add("todate", todate);
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_GET_WKLY_RVNU);
                DbParameter[] param = CreateDBParameter(command, 2);
                PopulateDBParameter(param[0], "fromdate", fromdate);
                PopulateDBParameter(param[1], "todate", todate);
                command.Parameters.AddRange(param);
                rs = command.ExecuteReader();
                // This loop runs once, because the ungrouped aggregate query returns a single row.
                // When nothing falls in the range, that row holds NULL sums, which are passed to
                // getDecimalValue.
                while (rs.Read())
                {
                    dailyPaymentLogVo = new DailyPaymentLogVo();
                    dailyPaymentLogVo.TotalCash = getDecimalValue(rs, "TOTAL_CASH");
                    dailyPaymentLogVo.TotalCheck = getDecimalValue(rs, "TOTAL_CHECK");
                    dailyPaymentLogVo.TotalWireTrans = getDecimalValue(rs, "TOTAL_WIRE_TRANSFER");
                    dailyPaymentLogVo.TotalCrdtCard = getDecimalValue(rs, "TOTAL_CREDIT_CARD");
                    LstdailyPaymentLogVo.Add(dailyPaymentLogVo);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching PaymentDaoDb2sp.getWklyRvnuVos()-Data[" + OdowUtil.GiveStringOfParas(D) + "] " + ex.Message, ex);
                throw new DaoException("Exception : PaymentDaoDb2sp.getWklyRvnuVos() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (command != null)
                    command.Cancel();

                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending PaymentDaoDb2sp.getWklyRvnuVos()");
            return LstdailyPaymentLogVo;
        }
    }//end of class
}
