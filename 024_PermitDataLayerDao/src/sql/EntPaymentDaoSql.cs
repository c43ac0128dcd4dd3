using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using GenUtil.Dto.OO;
using GenUtil.Util;


namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// This class <c>EntPaymentDaoSql</c> will contain the methods, which will have the database functionality for payment collection
    /// </summary>
    public class EntPaymentDaoSql : BasicDaoSql, EntPaymentDao
    {
        static AppLogger logger = new AppLogger(typeof(EntPaymentDaoSql));

        # region SQL Statements -------- SQL Statements -----------
        private static string FETCH_ENT_PAYMENT_DETAILS = "SELECT PAY_REF_NBR, INVOICE_NBR, FINANCIAL_TRANS" +
                                                          ",STATUS,SRVC_TRANS_ID, LAST_UPD_TS, LAST_UPD_USERID" +
                                                          " FROM coo.MCS_PAY_COLLECTION" +
                                                          " WHERE INVOICE_NBR =@INVOICE_NBR_IN" +
                                                          " AND PAY_REF_NBR =@PAY_REF_NBR_IN";
        /// <summary>
        /// Matches on PAY_REF_NBR alone, so every row with that reference number is updated
        /// whatever its invoice. UPDATE_SQL_REF_ID_ODOW adds INVOICE_NBR to limit the update to one
        /// invoice's row.
        /// </summary>
        private static string UPDATE_SQL_REF_ID = "UPDATE coo.MCS_PAY_COLLECTION " +
                                   "SET STATUS=@STATUS,FINANCIAL_TRANS=@FINANCIAL_TRANS " +
                                   "WHERE PAY_REF_NBR=@PAY_REF_NBR ";
        private static string UPDATE_SQL_REF_ID_ODOW = "UPDATE coo.MCS_PAY_COLLECTION " +
                                   "SET STATUS=@STATUS,FINANCIAL_TRANS=@FINANCIAL_TRANS " +
                                   "WHERE PAY_REF_NBR=@PAY_REF_NBR AND INVOICE_NBR=@INVOICE_NBR";
        private static string INSERT_ENT_PAY = "INSERT INTO coo.MCS_PAY_COLLECTION(" +
                                               "PAY_REF_NBR,INVOICE_NBR,FINANCIAL_TRANS" +
                                               ",SRVC_TRANS_ID,STATUS,LAST_UPD_TS,LAST_UPD_USERID)" +
                                                "VALUES(@PAY_REF_NBR_IN,@INVOICE_NBR_IN,@FINANCIAL_TRANS_IN" +
                                                ",@SRVC_TRANS_ID_IN,@STATUS_IN,@LAST_UPD_TS_IN,@LAST_UPD_USERID_IN)";
        private static string UPDATE_ENT_PAY = "UPDATE coo.MCS_PAY_COLLECTION SET " +
                                               "FINANCIAL_TRANS = @FINANCIAL_TRANS_IN,STATUS = @STATUS_IN" +
                                               ",SRVC_TRANS_ID=@SRVC_TRANS_ID_IN,LAST_UPD_TS = @LAST_UPD_TS_IN" +
                                               ",LAST_UPD_USERID = @LAST_UPD_USERID_IN" +
                                               " WHERE PAY_REF_NBR = @PAY_REF_NBR_IN AND INVOICE_NBR = @INVOICE_NBR_IN";

        private static string GET_RECORD = "SELECT COUNT(PAY_REF_NBR) AS ROWS FROM coo.MCS_PAY_COLLECTION" +
                                           " WHERE PAY_REF_NBR = @PAY_REF_NBR_IN" +
                                           " AND INVOICE_NBR = @INVOICE_NBR_IN";
        /// <summary>
        /// This query reads from the coo schema, like every other statement in this class.
        /// MAX(PAY_REF_NBR) picks the highest reference number for the invoice, e.g. references
        /// 101, 105 and 103 yield the row for 105, whatever the timestamps say.
        /// </summary>
        private static string SEARCH_LATEST_PAY_INFO = " SELECT * " +
                                                        " FROM coo.MCS_PAY_COLLECTION A WHERE A.INVOICE_NBR = @INVOICE_NBR_IN " +
                                                        " AND A.PAY_REF_NBR = " +
                                                        " (SELECT MAX(B.PAY_REF_NBR) " +
                                                        " FROM coo.MCS_PAY_COLLECTION B " +
                                                        " WHERE B.INVOICE_NBR = @INVOICE_NBR_IN ) ";
        /// <summary>
        /// Rows come newest first by LAST_UPD_TS, so the first list item is the most recently
        /// updated payment, which may differ from the highest reference number picked by
        /// SEARCH_LATEST_PAY_INFO.
        /// </summary>
        private static string SEARCH_PAY_INFO = "SELECT * FROM coo.MCS_PAY_COLLECTION A WHERE A.INVOICE_NBR = @INVOICE_NBR_IN order by LAST_UPD_TS desc";
        private static string DELETE_ENT_PAYMENT = "DELETE FROM coo.MCS_PAY_COLLECTION " +
                                                   "WHERE INVOICE_NBR = @INVOICE_NBR_IN " +
                                                   "AND PAY_REF_NBR=@PAY_REF_NBR_IN ";
        /// <summary>
        /// Rows whose FINANCIAL_TRANS is 0 are left out of the inquiry result.
        /// </summary>
        private static string GET_ENT_INV_INQUIRY = "SELECT * FROM coo.MCS_PAY_COLLECTION " +
                                                    "WHERE INVOICE_NBR = @INVOICE_NBR_IN " +
                                                    "AND FINANCIAL_TRANS != 0 ";
 
        private static string SEARCH_PAYMENT_DETAIL = "SELECT *  FROM coo.MCS_PAY_COLLECTION " +
                                                 " WHERE PAY_REF_NBR = @PAY_REF_NBR_IN ";

        #endregion

        /// <summary>
        /// This method is used to fetch the EntPayment records from db based on the passed value of Invc Nbr.
        /// </summary>
        /// <param name="invceNbr"> <see cref="int" /> invoice nbr</param>
        /// <param name="payRefId"></param>
        /// <returns>Returns the EntPaymentDto object fetched</returns>
        public EntPaymentDto fetchEntPayment(int invceNbr, int payRefId)
        {
            logger.debug("Entering in EntPaymentDaoDb2sp.fetchEntPayment()");
            DbCommand cStmt = null;
            DbConnection dbConnection = null;
            DbDataReader rs = null;
            // Starts as an empty dto, so a caller gets a default object, not null, when no row
            // matches the invoice and reference number.
            EntPaymentDto entPayDto = new EntPaymentDto();
            Dictionary<string, Object> messageParam = new Dictionary<string, Object>();

            messageParam.Add("invceNbr", invceNbr);
            messageParam.Add("payRefId", payRefId);

            try
            {
                dbConnection = getDatabaseConnection();
                cStmt = CreateDBCommand(dbConnection, FETCH_ENT_PAYMENT_DETAILS);
                DbParameter[] cStmtParams = CreateDBParameter(cStmt, 2);
                PopulateDBParameter(cStmtParams[0], "INVOICE_NBR_IN", invceNbr);
                PopulateDBParameter(cStmtParams[1], "PAY_REF_NBR_IN", payRefId);
                cStmt.Parameters.AddRange(cStmtParams);
                rs = cStmt.ExecuteReader();

                // At most one row is mapped; any further rows matching the same invoice and
                // reference number are ignored.
                if (rs.Read())
                {
                    entPayDto = rsToDto(rs);
                }//end of if
            }

            catch (Exception e)
            {
                logger.fatal("Exception in EntPaymentDaoDb2sp.fetchEntPayment()" +
                            "-Data[" + StringUtil.GiveStringOfParas(messageParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EntPaymentDaoDb2sp.fetchEntPayment(): " + e.Message, e);
            }//end of catch
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }//end of if
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }//end of if
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }//end of if
            }//end of finally

            logger.debug("Ending of EntPaymentDaoDb2sp.fetchEntPayment()");
            return entPayDto;
        }//end of fetchEntPayment

        /// <summary>
        /// This method is used to update the EntPayment records from db based on the passed PayRefId.
        /// </summary>
        /// <param name="payRefId"></param>
        /// <param name="financialTransId">financialTransactionId</param>
        /// <param name="status">status</param>
        /// <returns>Returns the int 1 or 0 for updation status</returns>
        public int updateForPayRefId(int payRefId, int financialTransId, string status)
        {
            logger.debug("Entering in EntPaymentDaoDb2sp.updateForPayRefId()");

            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            int insertStatus = 0;

            status = StringUtil.trimToEmpty(status);
            // Trimming happens before the check, so surrounding spaces do not count toward length.
            // Only a status of zero or one character passes, e.g. " A " becomes "A" and is
            // accepted, while "AB" is rejected. An empty status also passes and is written as an
            // empty value.
            if ((status != null) && (status.Length > 1))
            {
                throw new DaoException("Status argument should not be NULL.");
            }//end of if
            //end of data validation
            Dictionary<string, Object> messageParam = new Dictionary<string, Object>();
            messageParam.Add("payRefId", payRefId);
            messageParam.Add("financialTransId", financialTransId);
            messageParam.Add("status", status);

            try
            {
                connection = getDatabaseConnection();
                // The update touches only STATUS and FINANCIAL_TRANS; LAST_UPD_TS, LAST_UPD_USERID
                // and SRVC_TRANS_ID keep their stored values.
                cStmt = CreateDBCommand(connection, UPDATE_SQL_REF_ID);
                DbParameter[] cStmtParams = CreateDBParameter(cStmt, 3);
                PopulateDBParameterToUpper(cStmtParams[0], "STATUS", status);
                PopulateDBParameter(cStmtParams[1], "FINANCIAL_TRANS", financialTransId);
                PopulateDBParameter(cStmtParams[2], "PAY_REF_NBR", payRefId);
                cStmt.Parameters.AddRange(cStmtParams);
                cStmt.ExecuteNonQuery();
                // Set to 1 whenever the statement runs without throwing, even if no row matched
                // the reference number. A failure throws a DaoException instead of returning 0.
                insertStatus = 1;
            }//end of try

            catch (Exception e)
            {
                logger.fatal("Exception in EntPaymentDaoDb2sp.updateForPayRefId()" +
                            "-Data[" + StringUtil.GiveStringOfParas(messageParam) + "]" + e.Message, e);
                throw new DaoException("Exception :EntPaymentDaoDb2sp.updateForPayRefId(): " + e.Message, e);
            }//end of catch
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }//end of if
                if (cStmt != null)
                {
                    cStmt.Dispose();
                }//end of if

                if (connection != null)
                {
                    connection.Close();
                }//end of if
            }//end of finally

            logger.debug("Ending of EntPaymentDaoDb2sp.updateForPayRefId()");
            return insertStatus;
        }//end of method updateForPayRefId

        /// <summary>
        /// This method is used to update the EntPayment records from db based on the passed PayRefId.
        /// </summary>
        /// <param name="payRefId"></param>
        /// <param name="financialTransId">financialTransactionId</param>
        /// <param name="status">status</param>
        /// <param name="invoiceno">invoice no</param>
        /// <returns>Returns the int 1 or 0 for updation status</returns>
        public int updateForPayRefIdODOW(int payRefId, int financialTransId, string status,int invoiceno)
        {
            logger.debug("Entering in EntPaymentDaoDb2sp.updateForPayRefIdODOW()");

            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            int insertStatus = 0;

            status = StringUtil.trimToEmpty(status);
            // Same length rule as updateForPayRefId: after trimming, only a status of zero or one
            // character may reach the update.
            if ((status != null) && (status.Length > 1))
            {
                throw new DaoException("Status argument should not be NULL.");
            }//end of if
             //end of data validation
            Dictionary<string, Object> messageParam = new Dictionary<string, Object>();
            messageParam.Add("payRefId", payRefId);
            messageParam.Add("financialTransId", financialTransId);
            messageParam.Add("status", status);
            messageParam.Add("invoiceno", invoiceno);

            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, UPDATE_SQL_REF_ID_ODOW);
                DbParameter[] cStmtParams = CreateDBParameter(cStmt, 4);
                PopulateDBParameterToUpper(cStmtParams[0], "STATUS", status);
                PopulateDBParameter(cStmtParams[1], "FINANCIAL_TRANS", financialTransId);
                PopulateDBParameter(cStmtParams[2], "PAY_REF_NBR", payRefId);
                PopulateDBParameter(cStmtParams[3], "INVOICE_NBR", invoiceno);
                cStmt.Parameters.AddRange(cStmtParams);
                cStmt.ExecuteNonQuery();
                // As in updateForPayRefId, 1 means the statement ran without error, not that a row
                // with this reference and invoice number was found.
                insertStatus = 1;
            }//end of try

            catch (Exception e)
            {
                logger.fatal("Exception in EntPaymentDaoDb2sp.updateForPayRefIdODOW()" +
                            "-Data[" + StringUtil.GiveStringOfParas(messageParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EntPaymentDaoDb2sp.updateForPayRefIdODOW(): " + e.Message, e);
            }//end of catch
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }//end of if
                if (cStmt != null)
                {
                    cStmt.Dispose();
                }//end of if

                if (connection != null)
                {
                    connection.Close();
                }//end of if
            }//end of finally

            logger.debug("Ending in EntPaymentDaoDb2sp.updateForPayRefIdODOW()");
            return insertStatus;
        }//end of method updateForPayRefIdODOW


        /// <summary>
        /// This method is used to set entpaymentdto to cstatement 
        /// </summary>
        /// <param name="methodName">method name</param>
        /// <param name="cStmt">cstatement</param>
        /// <param name="entPaymentDto">entpaymentdto</param>
        private void setStatement(string methodName, DbCommand cStmt, EntPaymentDto entPaymentDto)
        {
            // Parameters are added only when methodName is null; insert always passes null, so any
            // other value leaves the command with no parameters.
            if (methodName == null)
            {
                DbParameter[] cStmtParams = CreateDBParameter(cStmt, 7);
                PopulateDBParameter(cStmtParams[0], "PAY_REF_NBR_IN", entPaymentDto.getPaymentId());
                PopulateDBParameter(cStmtParams[1], "INVOICE_NBR_IN", entPaymentDto.getInvoiceNo());
                PopulateDBParameter(cStmtParams[2], "FINANCIAL_TRANS_IN", entPaymentDto.getFinancialTrans());
                // STATUS and LAST_UPD_USERID go through the upper-casing helper, so stored values
                // differ in case from the dto's values when these are given in lower case.
                PopulateDBParameterToUpper(cStmtParams[3], "STATUS_IN", entPaymentDto.getStatus());
                PopulateDBParameter(cStmtParams[4], "LAST_UPD_TS_IN", entPaymentDto.getLastUpdTs());
                PopulateDBParameterToUpper(cStmtParams[5], "LAST_UPD_USERID_IN", entPaymentDto.getLastUpdUserId());
                PopulateDBParameter(cStmtParams[6], "SRVC_TRANS_ID_IN", entPaymentDto.getSrvcTransId());

                cStmt.Parameters.AddRange(cStmtParams);
            }//end of if
        }//end of setStatement

        /// <summary>
        /// This method is used to save the record.
        /// </summary>
        /// <param name="entPaymentDto">Dto which has the record values</param>
        public void insert(EntPaymentDto entPaymentDto)
        {
            logger.debug("Entering in EntPaymentDaoDb2sp.insert()");

            DbCommand cStmt = null;
            DbConnection dbConnection = null;
            DbDataReader rs = null;
            try
            {
                // The existence check runs on its own connection before the write, so the choice
                // between UPDATE_ENT_PAY and INSERT_ENT_PAY is made in a separate round trip from
                // the write itself.
                if (DoesRecordExist(entPaymentDto))
                {
                    dbConnection = getDatabaseConnection();
                    cStmt = CreateDBCommand(dbConnection, UPDATE_ENT_PAY);
                    // UPDATE_ENT_PAY and INSERT_ENT_PAY use the same seven parameter names, so one
                    // call to setStatement fills either statement.
                    setStatement(null, cStmt, entPaymentDto); ;
                }//end of if
                else
                {
                    dbConnection = getDatabaseConnection();
                    cStmt = CreateDBCommand(dbConnection, INSERT_ENT_PAY);
                    setStatement(null, cStmt, entPaymentDto); ;
                }//end of else

                cStmt.ExecuteNonQuery();
            }//end of try
            catch (Exception e)
            {
                logger.fatal("Exception in EntPaymentDaoDb2sp.insert()" +
                            "-Data[" + StringUtil.InvokeMethods(entPaymentDto) + "]" + e.Message, e);
                throw new DaoException("Exception : EntPaymentDaoDb2sp.insert(): " + e.Message, e);
            }//end of catch
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }//end of if
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }//end of if

                if (cStmt != null)
                {
                    cStmt.Cancel();
                }//end of if
            }//end of finally

            logger.debug("Ending of EntPaymentDaoDb2sp.insert()");
        }//end of insert


        /// <summary>
        /// This method is used to check if the record exists.
        /// </summary>
        /// <param name="entPaymentDto">Dto which has the record values</param>
        public bool DoesRecordExist(EntPaymentDto entPaymentDto)
        {
            logger.debug("Entering in EntPaymentDaoDb2sp.DoesRecordExist()");
            DbConnection dbConnection = null;
            DbCommand cStmt = null;
            bool exists = false;
            try
            {
                dbConnection = getDatabaseConnection();
                cStmt = CreateDBCommand(dbConnection, GET_RECORD);

                DbParameter[] cStmtParams = CreateDBParameter(cStmt, 2);
                PopulateDBParameter(cStmtParams[0], "PAY_REF_NBR_IN", entPaymentDto.getPaymentId());
                PopulateDBParameter(cStmtParams[1], "INVOICE_NBR_IN", entPaymentDto.getInvoiceNo());
                cStmt.Parameters.AddRange(cStmtParams);


                // COUNT always returns one row, so ExecuteScalar never gives null here; any count
                // above zero, including duplicates for the same pair, counts as existing.
                if (Convert.ToInt32(cStmt.ExecuteScalar()) > 0)
                {
                    exists = true;
                }//end of if
            }//end of try
            catch (Exception e)
            {
                logger.fatal("Exception in EntPaymentDaoDb2sp.DoesRecordExist()" +
                            "-Data[" + StringUtil.InvokeMethods(entPaymentDto) + "]" + e.Message, e);
                throw new DaoException("Exception : EntPaymentDaoDb2sp.DoesRecordExist(): " + e.Message, e);
            }//end of catch
            finally
            {
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }//end of if
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }//end of if
            }//end of finally
            logger.debug("Ending of EntPaymentDaoDb2sp.DoesRecordExist()");
            return exists;
        }//end of method DoesRecordExist

        /// <summary>
        /// This method is used to search the latest payment detail values from db 
        /// </summary>
        /// <param name="invoiceNbr"></param>
        /// <returns>Returns the EntPaymentDto object fetched</returns>
        public EntPaymentDto searchLatestPaymentDetail(int invoiceNbr)
        {
            logger.debug("Entering in EntPaymentDaoDb2sp.searchLatestPaymentDetail()");

            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            EntPaymentDto entPayDto = null;

            Dictionary<string, Object> messageParam = new Dictionary<string, Object>();
            messageParam.Add("invoiceNbr", invoiceNbr);

            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SEARCH_LATEST_PAY_INFO);
                DbParameter[] cStmtParams = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(cStmtParams[0], "INVOICE_NBR_IN", invoiceNbr);
                cStmt.Parameters.AddRange(cStmtParams);
                rs = cStmt.ExecuteReader();
                // Only the first row is read, and null is returned when the invoice has no
                // payments, unlike fetchEntPayment, which returns an empty dto.
                if (rs.Read())
                {
                    entPayDto = rsToDto(rs);
                }//end of if
            }//end of try
            catch (Exception e)
            {
                logger.fatal("Exception in EntPaymentDaoDb2sp.searchLatestPaymentDetail()" +
                            "-Data[" + StringUtil.GiveStringOfParas(messageParam) + "] " + e.Message, e);
                throw new DaoException("Exception : EntPaymentDaoDb2sp.searchLatestPaymentDetail(): " + e.Message, e);
            }//end of catch
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }//end of if
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }//end of if
                if (connection != null)
                {
                    connection.Close();
                }//end of if
            }//end of finally
            logger.debug("Ending of EntPaymentDaoDb2sp.searchLatestPaymentDetail()");
            return entPayDto;
        }//end of method searchLatestPaymentDetail


        /// <summary>
        /// This method is used to search the payment detail values from db 
        /// </summary>
        /// <param name="invoiceNbr"></param>
        /// <returns>Returns the List<EntPaymentDto> object fetched</returns>
        public List<EntPaymentDto> searchPaymentDetail(int invoiceNbr)
        {
            logger.debug("Entering in EntPaymentDaoDb2sp.searchPaymentDetail()");

            List<EntPaymentDto> entPayDtoList = new List<EntPaymentDto>();
            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;


            Dictionary<string, Object> messageParam = new Dictionary<string, Object>();
            messageParam.Add("invoiceNbr", invoiceNbr);

            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SEARCH_PAY_INFO);
                DbParameter[] cStmtParams = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(cStmtParams[0], "INVOICE_NBR_IN", invoiceNbr);
                cStmt.Parameters.AddRange(cStmtParams);
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    EntPaymentDto entPaymentDto = null;
                    entPaymentDto = rsToDto(rs);
                    entPayDtoList.Add(entPaymentDto);
                }//end of while
            }//end of try
            catch (Exception e)
            {
                logger.fatal("Exception in EntPaymentDaoDb2sp.searchPaymentDetail()" +
                            "-Data[" + StringUtil.GiveStringOfParas(messageParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EntPaymentDaoDb2sp.searchPaymentDetail(): " + e.Message, e);
            }//end of catch
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }//end of if
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }//end of if
                if (connection != null)
                {
                    connection.Close();
                }//end of if
            }//end of finally
            logger.debug("Ending of EntPaymentDaoDb2sp.searchPaymentDetail()");
            // The list is empty, never null, when the invoice has no payments.
            return entPayDtoList;
        }//end of method searchPaymentDetail

        /// <summary>
        /// This method is used to convert the rs to dto
        /// </summary>
        /// <param name="rs">result set</param>
        /// <returns>Returns the EntPaymentDto object fetched</returns>
        private EntPaymentDto rsToDto(DbDataReader rs)
        {
            EntPaymentDto entPayDto = null;
            if (rs != null)
            {
                entPayDto = new EntPaymentDto();
                entPayDto.setPaymentId((rs["PAY_REF_NBR"] == DBNull.Value ? 0 : Convert.ToInt32(rs["PAY_REF_NBR"])));
                entPayDto.setInvoiceNo((rs["INVOICE_NBR"] == DBNull.Value ? 0 : Convert.ToInt32(rs["INVOICE_NBR"])));
                entPayDto.setFinancialTrans((rs["FINANCIAL_TRANS"] == DBNull.Value ? 0 : Convert.ToInt32(rs["FINANCIAL_TRANS"])));
                entPayDto.setSrvcTransId((rs["SRVC_TRANS_ID"] == DBNull.Value ? 0 : Convert.ToInt32(rs["SRVC_TRANS_ID"])));
                entPayDto.setStatus((rs["STATUS"] == DBNull.Value ? "" : Convert.ToString(rs["STATUS"])));
                entPayDto.setLastUpdTs((rs["LAST_UPD_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"])));
                entPayDto.setLastUpdUserId((rs["LAST_UPD_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"])));
            }//end of if
            return entPayDto;
        }//end of rsToDto

        /// <summary>
        /// This method is used to delete a ENT_PAYMENT record
        /// </summary>
        /// <param name="invceNbr"></param>
        /// <param name="payRefId"></param>
        /// <returns>Returns the affected record</returns>
        public int deleteEntPayment(int invceNbr, int payRefId)
        {
            logger.debug("Entering in EntPaymentDaoDb2sp.deleteEntPayment()");
            DbCommand cStmt = null;
            DbConnection dbConnection = null;
            DbDataReader rs = null;

            int rowAffected = 0;
            Dictionary<string, Object> messageParam = new Dictionary<string, Object>();


            messageParam.Add("invceNbr", invceNbr);
            messageParam.Add("payRefId", payRefId);

            try
            {
                dbConnection = getDatabaseConnection();
                cStmt = CreateDBCommand(dbConnection, DELETE_ENT_PAYMENT);
                DbParameter[] cStmtParams = CreateDBParameter(cStmt, 2);
                PopulateDBParameter(cStmtParams[0], "INVOICE_NBR_IN", invceNbr);
                PopulateDBParameter(cStmtParams[1], "PAY_REF_NBR_IN", payRefId);
                cStmt.Parameters.AddRange(cStmtParams);

                // Returns the number of rows removed; 0 when no row matches the invoice and
                // reference pair.
                rowAffected = cStmt.ExecuteNonQuery();
            }//end of try

            catch (Exception e)
            {
                logger.fatal("Exception in EntPaymentDaoDb2sp.deleteEntPayment(" +
                            "-Data[" + StringUtil.GiveStringOfParas(messageParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EntPaymentDaoDb2sp.deleteEntPayment(: " + e.Message, e);
            }//end of catch
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }//end of if
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }//end of if
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }//end of if
            }//end of finally

            logger.debug("Ending of EntPaymentDaoDb2sp.deleteEntPayment(");
            return rowAffected;
        }//end of method deleteEntPayment

        /// <summary>
        /// This method is used to fetch the EntPayment records from db based on the passed value.
        /// </summary>
        /// <param name="invoiceNbr"> <see cref="int" /> invoice nbr</param>
        /// <returns>Returns the EntPaymentDTO</returns>
        public EntPaymentDto[] getEntInvoiceForInquiry(int invoiceNbr)
        {
            logger.debug("Entering in EntPaymentDaoDb2sp.getEntInvoiceForInquiry()");

            DbCommand cStmt = null;
            DbConnection dbConnection = null;
            DbDataReader rs = null;
            ArrayList entPayList = new ArrayList();
            Dictionary<string, Object> messageParam = new Dictionary<string, Object>();

            messageParam.Add("invoiceNbr", invoiceNbr);

            try
            {
                dbConnection = getDatabaseConnection();
                cStmt = CreateDBCommand(dbConnection, GET_ENT_INV_INQUIRY);
                DbParameter[] cStmtParams = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(cStmtParams[0], "INVOICE_NBR_IN", invoiceNbr);
                cStmt.Parameters.AddRange(cStmtParams);
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    EntPaymentDto entPaymentDto = rsToEntPayDto(rs);
                    entPayList.Add(entPaymentDto);
                }//end of while
            }//end of try

            catch (DbException dbe)
            {
                logger.fatal("Exception in EntPaymentDaoDb2sp.getEntInvoiceForInquiry()(" +
                            "-Data[" + StringUtil.GiveStringOfParas(messageParam) + "]" + dbe.Message, dbe);
                throw new DaoException("Exception : EntPaymentDaoDb2sp.getEntInvoiceForInquiry()(: " + dbe.Message, dbe);
            }//end of catch
            finally
            {
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }//end of if
                if (rs != null)
                {
                    rs.Close();
                }//end of if
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }//end of if
            }//end of finally
            entPayList.TrimToSize();
            logger.debug("Ending of EntPaymentDaoDb2sp.getEntInvoiceForInquiry()");
            // The result is an empty array, not null, when no row passes the filter.
            return (EntPaymentDto[])entPayList.ToArray(typeof(EntPaymentDto));
        }//end of getEntInvoiceForInquiry
        /// <summary>
        /// This method is used to convert the resultset into dto object 
        /// </summary>
        /// <param name="rs">Result Set</param>
        /// <returns>Returns the EntPaymentDto object fetched</returns>
        private EntPaymentDto rsToEntPayDto(DbDataReader rs)
        {
            EntPaymentDto entPayDto = null;
            if (rs != null)
            {
                entPayDto = new EntPaymentDto();
                entPayDto.setPaymentId(rs.GetInt32(rs.GetOrdinal("PAY_REF_NBR")));
                entPayDto.setInvoiceNo(rs.GetInt32(rs.GetOrdinal("INVOICE_NBR")));
                entPayDto.setFinancialTrans(rs.GetInt32(rs.GetOrdinal("FINANCIAL_TRANS")));
                entPayDto.setStatus(rs.GetString(rs.GetOrdinal("STATUS")));
                entPayDto.setLastUpdTs(rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS")));
                entPayDto.setLastUpdUserId(rs.GetString(rs.GetOrdinal("LAST_UPD_USERID")));
            }//end of if
            return entPayDto;
        }//end of rsToEntPayDto


        /// <summary>
        /// Returns every row with this reference number across all invoices, mapped through
        /// rsToDto, as an array that is empty when nothing matches.
        /// </summary>
        public EntPaymentDto[] searchPaymentDetailsByPayRefId(int payRefId)
        {
            logger.debug("Entering in EntPaymentDaoDb2sp.searchPaymentDetailsByPayRefId()");

            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            List<EntPaymentDto> entPaymentDtoList= new List<EntPaymentDto>();

            Dictionary<string, Object> messageParam = new Dictionary<string, Object>();
            messageParam.Add("payRefId", payRefId);

            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SEARCH_PAYMENT_DETAIL);
                DbParameter[] cStmtParams = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(cStmtParams[0], "PAY_REF_NBR_IN", payRefId);
                cStmt.Parameters.AddRange(cStmtParams);
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    EntPaymentDto entPaymentDto = new EntPaymentDto();
                    entPaymentDto = rsToDto(rs);
                    entPaymentDtoList.Add(entPaymentDto);
                }//end of while
            }//end of try
            catch (Exception e)
            {
                logger.fatal("Exception in EntPaymentDaoDb2sp.searchPaymentDetailsByPayRefId() " +
                    "-Data[" + StringUtil.GiveStringOfParas(messageParam) + "] Exception : " + e.Message, e);
                throw new DaoException("Exception : EntPaymentDaoDb2sp.searchPaymentDetailsByPayRefId() : " + e.Message, e);
            }//end of catch
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }//end of if
                if (connection != null)
                {
                    connection.Close();
                }//end of if
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }//end of if               
            }//end of finally
            logger.debug("Ending of EntPaymentDaoDb2sp.searchPaymentDetailsByPayRefId()");
            return entPaymentDtoList.ToArray();
        }


    }//end of class EntPaymentDaoSql
}//end of namespace PermitDataLayer.Dao.sql
