/*
 * Reads and writes invoice rows in the dbo.MCS_INVOICE table, moving them to and from
 * EntInvoiceDto objects. Each public method opens its own connection through
 * getDatabaseConnection, builds a parameterized command from one of the SQL text fields, runs it,
 * and closes the connection in a finally block, so no connection or command is shared between
 * calls. Writes bind 18 DTO values to parameters, and reads turn the current reader row into a DTO
 * through rsToDto. insertInv does not draw an invoice number itself; it writes whatever InvoiceNo
 * holds, so a number from getInvNo has to be placed in the DTO first if the sequence is to supply
 * it. Every failure is logged at fatal level with the input values and rethrown as a DaoException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;

using GenUtil.Util;
using GenUtil.Dto.Phoenix;
namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// EntInvoiceDaoSql 
    /// Purpose: This Class is responsible to get the Enterprise Invoice from the database
    /// Description: This Class is responsible to get the Enterprise Invoice from the database
    /// </summary>
    public class EntInvoiceDaoSql : BasicDaoSql, EntInvoiceDao
    {
        /// <summary>
        /// One logger is shared by all instances; every method logs its entry and normal exit at
        /// debug level and any failure at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(EntInvoiceDaoSql));

        /// <summary>
        /// Lists 18 columns and 18 matching placeholders; insertInv creates exactly 18 parameters
        /// for them, so adding a column means adding a placeholder, a PopulateDBParameter call and
        /// raising that count together.
        /// </summary>
        private String SQL_INSERT_INV_FOR = @"INSERT INTO dbo.MCS_INVOICE   
                                          (BATCH_F,                                  
                                           CAN,                 
                                           INVOICE_DT,                               
                                           INVOICE_NBR,                              
                                           INVOICE_STATUS,                           
                                           LAST_UPD_TS,                              
                                           LAST_UPD_USERID,  
                                            PROGRAM_AREA,                             
                                            PROGRAM_TXN_DATA,
                                            SESSION_NBR,
                                            INVOICE_ADJ_AMT_CAD,
                                            INVOICE_ADJ_AMT_USD,
                                            INVOICE_AMT_DUE_CAD,
                                            INVOICE_AMT_DUE_ROUNDED_USD,
                                            INVOICE_AMT_DUE_USD,
                                            OFFICE_ID,
                                            ORIGINAL_INVOICE_AMT_CAD,
                                            ORIGINAL_INVOICE_AMT_USD)                         
                                    VALUES                                           
                                          (@BATCH_F,                                 
                                           @CAN,                                     
                                                                 
                                           @INVOICE_DT,                              
                                           @INVOICE_NBR,                             
                                           @INVOICE_STATUS,                          
                                           @LAST_UPD_TS,                             
                                           @LAST_UPD_USERID, 
                                           @PROGRAM_AREA,                            
                                           @PROGRAM_TXN_DATA,@SESSION_NBR,
                                            @INVOICE_ADJ_AMT_CAD,
                                            @INVOICE_ADJ_AMT_USD,
                                            @INVOICE_AMT_DUE_CAD,
                                            @INVOICE_AMT_DUE_ROUNDED_USD,
                                            @INVOICE_AMT_DUE_USD,
                                            @OFFICE_ID,
                                            @ORIGINAL_INVOICE_AMT_CAD,
                                            @ORIGINAL_INVOICE_AMT_USD)";

        /// <summary>
        /// Sets 16 columns; CAN and INVOICE_NBR appear only in the WHERE clause, so they pick the
        /// row and are never changed by an update, which gives the same 18 parameters as the
        /// insert.
        /// </summary>
        private string SQL_UPDATE_INV = @" UPDATE dbo.MCS_INVOICE 
                            SET	INVOICE_STATUS=@INVOICE_STATUS,
                                BATCH_F=@BATCH_F, 
                                PROGRAM_AREA=@PROGRAM_AREA, 
                                INVOICE_DT=@INVOICE_DT,
                                PROGRAM_TXN_DATA=@PROGRAM_TXN_DATA, 
                                LAST_UPD_TS=@LAST_UPD_TS, 
                                LAST_UPD_USERID=@LAST_UPD_USERID,
                                SESSION_NBR=@SESSION_NBR,
                                INVOICE_ADJ_AMT_CAD = @INVOICE_ADJ_AMT_CAD,
                                INVOICE_ADJ_AMT_USD = @INVOICE_ADJ_AMT_USD,
                                INVOICE_AMT_DUE_CAD = @INVOICE_AMT_DUE_CAD,
                                INVOICE_AMT_DUE_ROUNDED_USD = @INVOICE_AMT_DUE_ROUNDED_USD,
                                INVOICE_AMT_DUE_USD = @INVOICE_AMT_DUE_USD,
                                OFFICE_ID = @OFFICE_ID,
                                ORIGINAL_INVOICE_AMT_CAD = @ORIGINAL_INVOICE_AMT_CAD,
                                ORIGINAL_INVOICE_AMT_USD = @ORIGINAL_INVOICE_AMT_USD

                          WHERE CAN =@CAN AND
                                INVOICE_NBR=@INVOICE_NBR";


        /// <summary>
        /// Uses SELECT *, so the columns returned follow the table, and rsToDto reads the ones it
        /// needs by name.
        /// </summary>
        private string SQL_GET_INV_DTLS = @"Select * from dbo.MCS_INVOICE
            where INVOICE_NBR = @INVOICE_NBR";

        /// <summary>
        /// Each execution advances the SQL Server sequence whether or not the number is later
        /// stored, so invoice numbers drawn here can leave gaps; unlike the other statements this
        /// text is held in a static field.
        /// </summary>
        private static String SQL_GET_INV_NO = @"SELECT NEXT VALUE FOR dbo.SEQ_MCS_INVOICE__INVOICE_NBR AS seq";

        /// <summary>
        /// Removes every row with the given invoice number, whatever its CAN.
        /// </summary>
        private String SQL_DEL_ENTINV = @" DELETE FROM dbo.MCS_INVOICE 
                    WHERE INVOICE_NBR = @INVOICE_NBR";


        #region PAYMENT_METHOD
        /// <summary>
        /// Matches rows that have either the invoice number or the CAN; chosen when one of the two
        /// inputs is zero.
        /// </summary>
        private string SQL_GET_PAYMENT_FOR_INVOICE_NBR_OR_CAN = @"SELECT  *                        
                FROM  dbo.MCS_INVOICE                      
                            WHERE  INVOICE_NBR = @INVOICE_NBR OR  
                                    CAN = @CAN
                            ORDER BY INVOICE_NBR";

        /// <summary>
        /// Matches only rows that have both the invoice number and the CAN.
        /// </summary>
        private string SQL_GET_PAYMENT_FOR_INVOICE_NBR_AND_CAN_NEW = @"SELECT  *                        
                FROM dbo.MCS_INVOICE                      
                            WHERE  INVOICE_NBR = @INVOICE_NBR AND  
                                    CAN = @CAN
                            ORDER BY INVOICE_NBR";

        #endregion

        #region METHODS

        /// <summary>
        /// Insert into INV Table
        /// </summary>
        /// <param name="mcsInvoiceDto"></param>
        /// <returns></returns>
        public void insertInv(GenUtil.Dto.Phoenix.EntInvoiceDto mcsInvoiceDto)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.insertInv()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                // The connection comes open from the base class and is closed in the finally block
                // below.
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_INV_FOR);
                // The count of 18 must equal the number of PopulateDBParameter calls below,
                // because i++ walks the array: fewer calls leave a slot unfilled, more index past
                // the end and raise IndexOutOfRangeException, which the general catch rethrows as
                // a DaoException.
                DbParameter[] paramArray = CreateDBParameter(cmd, 18);
                int i = 0;
                // Each call pairs one slot with a column name and a DTO value; the slots are
                // filled in alphabetical order of column name, not in the column order of the
                // statement.
                PopulateDBParameter(paramArray[i++], "BATCH_F", mcsInvoiceDto.BatchFlg);
                PopulateDBParameter(paramArray[i++], "CAN", mcsInvoiceDto.AccountNo);
                PopulateDBParameter(paramArray[i++], "INVOICE_ADJ_AMT_CAD", mcsInvoiceDto.InvoiceAdjAmtCad);
                PopulateDBParameter(paramArray[i++], "INVOICE_ADJ_AMT_USD", mcsInvoiceDto.InvoiceAdjAmtUsd);
                PopulateDBParameter(paramArray[i++], "INVOICE_AMT_DUE_CAD", mcsInvoiceDto.InvoiceAmtDueCad);
                PopulateDBParameter(paramArray[i++], "INVOICE_AMT_DUE_ROUNDED_USD", mcsInvoiceDto.InvoiceAmtDueRoundedUsd);
                PopulateDBParameter(paramArray[i++], "INVOICE_AMT_DUE_USD", mcsInvoiceDto.InvoiceAmtDueUsd);
                PopulateDBParameter(paramArray[i++], "INVOICE_DT", mcsInvoiceDto.InvoiceDt);
                PopulateDBParameter(paramArray[i++], "INVOICE_NBR", mcsInvoiceDto.InvoiceNo);
                PopulateDBParameter(paramArray[i++], "INVOICE_STATUS",mcsInvoiceDto.InvoiceStatus);
                PopulateDBParameter(paramArray[i++], "LAST_UPD_TS",mcsInvoiceDto.LastUpdTs);
                PopulateDBParameter(paramArray[i++], "LAST_UPD_USERID", mcsInvoiceDto.LastUpdUserId);
                PopulateDBParameter(paramArray[i++], "OFFICE_ID",mcsInvoiceDto.OfficeId);
                PopulateDBParameter(paramArray[i++], "ORIGINAL_INVOICE_AMT_CAD", mcsInvoiceDto.OriginalInvoiceAmtCad);
                PopulateDBParameter(paramArray[i++], "ORIGINAL_INVOICE_AMT_USD",mcsInvoiceDto.OriginalInvoiceAmtUsd);
                PopulateDBParameter(paramArray[i++], "PROGRAM_AREA", mcsInvoiceDto.ProgramArea);
                // Description is the DTO property that feeds the PROGRAM_TXN_DATA column.
                PopulateDBParameter(paramArray[i++], "PROGRAM_TXN_DATA", mcsInvoiceDto.Description);
                PopulateDBParameter(paramArray[i++], "SESSION_NBR", mcsInvoiceDto.SessionNbr);
                cmd.Parameters.AddRange(paramArray);
                // The affected-row count is discarded, so a failed insert, such as one with a
                // duplicate key, shows up only as an exception.
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // The DbException path keeps the provider message both in the log and in the
                // DaoException text.
                logger.fatal("Exception in  EntInvoiceDaoSql.insertInv() -Data[" + AppUtil.InvokeMethods(mcsInvoiceDto) + "] Exception @ " + ex.Message, ex);
                throw new DaoException("DbException @ EntInvoiceDaoSql.insertInv() @ " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.insertInv()-Data[" + AppUtil.InvokeMethods(mcsInvoiceDto) + "]" + ex.Message, ex);
                // Non-database failures are rethrown with an empty message, so their cause is
                // found only on the inner exception.
                throw new DaoException("", ex);
            }
            finally
            {
                // Runs on success and also while an exception is being rethrown, so the connection
                // is released on both paths.
                if (conn != null)
                {
                    conn.Close();
                }
            }
            // Reached only when no exception was thrown.
            logger.debug("Ending EntInvoiceDaoSql.insertInv()");
        }

        /// <summary>
        /// Get the new INV Number
        /// </summary>
        /// <returns> Invoice Number</returns>
        public int getInvNo()
        {
            logger.debug("Entering in  EntInvoiceDaoSql.getInvNo()");
            DbConnection conn = null;
            DbDataReader dr = null;
            // Starts at 1, which is the value returned if the query yields no row.
            int seqNo = 1;

            try
            {
                conn = getDatabaseConnection();

                // The command is created inline and not kept; only the reader is held so that it
                // can be closed in finally.
                dr = CreateDBCommand(conn, SQL_GET_INV_NO).ExecuteReader();

                // The sequence query returns one row; if more came back, the loop would keep the
                // last value.
                while (dr.Read())
                {
                    // Fetch sequence no from sequence.

                    seqNo = getIntValue(dr, "seq");
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.getInvNo() from database." + ex.Message, ex);
                throw new DaoException("DbException @ EntInvoiceDaoSql.getInvNo() @ " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.getInvNo() from database." + ex.Message, ex);
                // Both catch paths rethrow with the same message prefix, so the DaoException text
                // alone does not tell a provider error from any other failure.
                throw new DaoException("DbException @ EntInvoiceDaoSql.getInvNo() @ " + ex.Message, ex);

            }
            finally
            {
                // The reader is closed before its connection.
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EntInvoiceDaoSql.getInvNo()");
            return seqNo;
        }

        /// <summary>
        /// Update the Enterprise Invoice
        /// </summary>
        /// <param name="mcsInvoiceDto"></param>
        /// <returns></returns>
        public bool updateEntInv(GenUtil.Dto.Phoenix.EntInvoiceDto mcsInvoiceDto)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.updateEntInv()");
            // Every failure throws, so false is never returned; the method returns true on each
            // normal completion.
            bool result = false;
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_INV);
                DbParameter[] paramArray = CreateDBParameter(cmd, 18);
                int i = 0;
                // Same 18 slots as the insert; CAN and INVOICE_NBR here feed the WHERE clause
                // rather than the SET list.
                PopulateDBParameter(paramArray[i++], "BATCH_F", mcsInvoiceDto.BatchFlg);
                PopulateDBParameter(paramArray[i++], "CAN", mcsInvoiceDto.AccountNo);
                PopulateDBParameter(paramArray[i++], "INVOICE_ADJ_AMT_CAD", mcsInvoiceDto.InvoiceAdjAmtCad);
                PopulateDBParameter(paramArray[i++], "INVOICE_ADJ_AMT_USD", mcsInvoiceDto.InvoiceAdjAmtUsd);
                PopulateDBParameter(paramArray[i++], "INVOICE_AMT_DUE_CAD", mcsInvoiceDto.InvoiceAmtDueCad);
                PopulateDBParameter(paramArray[i++], "INVOICE_AMT_DUE_ROUNDED_USD", mcsInvoiceDto.InvoiceAmtDueRoundedUsd);
                PopulateDBParameter(paramArray[i++], "INVOICE_AMT_DUE_USD", mcsInvoiceDto.InvoiceAmtDueUsd);
                PopulateDBParameter(paramArray[i++], "INVOICE_DT", mcsInvoiceDto.InvoiceDt);
                PopulateDBParameter(paramArray[i++], "INVOICE_STATUS", mcsInvoiceDto.InvoiceStatus);
                PopulateDBParameter(paramArray[i++], "LAST_UPD_TS", mcsInvoiceDto.LastUpdTs);
                PopulateDBParameter(paramArray[i++], "LAST_UPD_USERID", mcsInvoiceDto.LastUpdUserId);
                PopulateDBParameter(paramArray[i++], "OFFICE_ID", mcsInvoiceDto.OfficeId);
                PopulateDBParameter(paramArray[i++], "ORIGINAL_INVOICE_AMT_CAD", mcsInvoiceDto.OriginalInvoiceAmtCad);
                PopulateDBParameter(paramArray[i++], "ORIGINAL_INVOICE_AMT_USD", mcsInvoiceDto.OriginalInvoiceAmtUsd);
                PopulateDBParameter(paramArray[i++], "PROGRAM_AREA", mcsInvoiceDto.ProgramArea);
                PopulateDBParameter(paramArray[i++], "PROGRAM_TXN_DATA",mcsInvoiceDto.Description);
                PopulateDBParameter(paramArray[i++], "SESSION_NBR", mcsInvoiceDto.SessionNbr);
                PopulateDBParameter(paramArray[i++], "INVOICE_NBR", mcsInvoiceDto.InvoiceNo);
                cmd.Parameters.AddRange(paramArray);
                // Rows affected are not checked, so the result is true even when no row matches
                // the CAN and invoice number pair; for example, updating invoice 42 under the
                // wrong account changes nothing and still returns true.
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.updateEntInv()-Data[" + AppUtil.InvokeMethods(mcsInvoiceDto) + "]" + ex.Message, ex);
                throw new DaoException("DbException @ EntInvoiceDaoSql.updateEntInv() @ " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.updateEntInv()-Data[" + AppUtil.InvokeMethods(mcsInvoiceDto) + "]" + ex.Message, ex);
                throw new DaoException("DbException @ EntInvoiceDaoSql.updateEntInv() @ " + ex.Message, ex);

            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

            }
            logger.debug("Ending EntInvoiceDaoSql.updateEntInv()");
            return result;
        }

        /// <summary>
        ///  Fetch Inv Details
        /// </summary>
        /// <param name="invNo"></param>
        /// <returns></returns>
        public GenUtil.Dto.Phoenix.EntInvoiceDto fetchInvDtls(int invNo)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.fetchInvDtls()");
            DbConnection conn = null;
            DbDataReader dr = null;
            GenUtil.Dto.Phoenix.EntInvoiceDto account = null;
            // The dictionary serves only to put the input into the error log text through
            // AppUtil.GiveStringOfParas.
            Dictionary<string, Object> paras = new Dictionary<string, object>();
            paras.Add("invNo", invNo);
            try
            {
                conn = getDatabaseConnection();
                DbCommand dc = CreateDBCommand(conn, SQL_GET_INV_DTLS);
                DbParameter param = dc.CreateParameter();
                // A single parameter binds the invoice number to the WHERE clause.
                PopulateDBParameter(param, "INVOICE_NBR", invNo);
                dc.Parameters.Add(param);
                dr = dc.ExecuteReader();
                // Only the first row is read; when no invoice has this number the method returns
                // null.
                if (dr.Read())
                {
                    account = rsToDto(dr);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.fetchInvDtls()-Data[" + AppUtil.GiveStringOfParas(paras) + "]" + ex.Message, ex);
                throw new DaoException("DbException @ EntInvoiceDaoSql.fetchInvDtls() @ " + ex.Message, ex);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.fetchInvDtls()-Data[" + AppUtil.GiveStringOfParas(paras) + "]" + ex.Message, ex);
                throw new DaoException("DbException @ EntInvoiceDaoSql.fetchInvDtls() @ " + ex.Message, ex);

            }
            finally
            {
                // The reader is closed before its connection, and each close is skipped when that
                // object was never created.
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }

            }
            logger.debug("Ending EntInvoiceDaoSql.fetchInvDtls()");
            return account;
        }


        /// <summary>
        /// Delete Inv
        /// </summary>
        /// <param name="invNo"></param>
        /// <returns></returns>
        public int DeleteInv(int invNo)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.DeleteInv()");
            DbConnection conn = null;
            int deleteRows = 0;
            Dictionary<string, Object> paras = new Dictionary<string, object>();
            paras.Add("invNo", invNo);
            try
            {
                conn = getDatabaseConnection();
                DbCommand dc = CreateDBCommand(conn, SQL_DEL_ENTINV);
                DbParameter param = dc.CreateParameter();
                PopulateDBParameter(param, "INVOICE_NBR", invNo);
                dc.Parameters.Add(param);
                // Returns the number of rows removed, which is 0 when the invoice number does not
                // exist; that case is not treated as an error.
                deleteRows = dc.ExecuteNonQuery();

            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.DeleteInv()-Data[" + AppUtil.GiveStringOfParas(paras) + "]" + ex.Message, ex);
                throw new DaoException("DbException @ EntInvoiceDaoSql.DeleteInv() @ " + ex.Message, ex);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.DeleteInv()-Data[" + AppUtil.GiveStringOfParas(paras) + "]" + ex.Message, ex);
                throw new DaoException("Exception @ EntInvoiceDaoSql.DeleteInv() @ " + ex.Message, ex);

            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

            }
            logger.debug("Ending EntInvoiceDaoSql.DeleteInv()");
            // Callers that need to know whether anything was deleted must test this count for
            // zero.
            return deleteRows;
        }

        /// <summary>
        /// Returns a filled up object
        /// </summary>
        /// <param name="dr">DataReader Object</param>
        /// <returns>filled up object</returns>

        private GenUtil.Dto.Phoenix.EntInvoiceDto rsToDto(System.Data.Common.DbDataReader dr)
        {
            // Returns null only when the reader itself is null; the caller must already have moved
            // the reader onto a row with a Read that returned true.
            GenUtil.Dto.Phoenix.EntInvoiceDto accountObj = null;

            if (dr != null)
            {
                accountObj = new GenUtil.Dto.Phoenix.EntInvoiceDto();
                accountObj.BatchFlg = getStringValue(dr, "BATCH_F");
                // Each column name read here must be present in the result set, which holds
                // because the queries that call this method select every column.
                accountObj.AccountNo = getIntValue(dr, "CAN");
                accountObj.InvoiceAdjAmtCad = getDecimalValue(dr, "INVOICE_ADJ_AMT_CAD");
                accountObj.InvoiceAdjAmtUsd = getDecimalValue(dr, "INVOICE_ADJ_AMT_USD");
                accountObj.InvoiceAmtDueCad = getDecimalValue(dr, "INVOICE_AMT_DUE_CAD");
                accountObj.InvoiceAmtDueRoundedUsd = getDecimalValue(dr, "INVOICE_AMT_DUE_ROUNDED_USD");
                accountObj.InvoiceAmtDueUsd = getDecimalValue(dr, "INVOICE_AMT_DUE_USD");
                // Both timestamps come back through getDateTimeValue; what it returns for a NULL
                // column depends on the base class.
                accountObj.InvoiceDt = getDateTimeValue(dr, "INVOICE_DT");
                accountObj.InvoiceNo = getIntValue(dr, "INVOICE_NBR");
                accountObj.InvoiceStatus = getStringValue(dr, "INVOICE_STATUS");
                accountObj.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                accountObj.LastUpdUserId = getStringValue(dr, "LAST_UPD_USERID");
                accountObj.OfficeId = getStringValue(dr, "OFFICE_ID");
                accountObj.OriginalInvoiceAmtCad = getDecimalValue(dr, "ORIGINAL_INVOICE_AMT_CAD");
                accountObj.OriginalInvoiceAmtUsd = getDecimalValue(dr, "ORIGINAL_INVOICE_AMT_USD");
                accountObj.ProgramArea = getStringValue(dr, "PROGRAM_AREA");
                // PROGRAM_TXN_DATA maps back to Description, mirroring the write side.
                accountObj.Description = getStringValue(dr, "PROGRAM_TXN_DATA");
                accountObj.SessionNbr = getIntValue(dr, "SESSION_NBR");
                // These lines assign the same columns again with the same values, so the DTO ends
                // up as it was after the first set of assignments.
                accountObj.InvoiceAdjAmtCad = getDecimalValue(dr, "INVOICE_ADJ_AMT_CAD");
                accountObj.InvoiceAdjAmtUsd = getDecimalValue(dr, "INVOICE_ADJ_AMT_USD");
                accountObj.InvoiceAmtDueCad = getDecimalValue(dr, "INVOICE_AMT_DUE_CAD");
                accountObj.InvoiceAmtDueRoundedUsd = getDecimalValue(dr, "INVOICE_AMT_DUE_ROUNDED_USD");
                accountObj.InvoiceAmtDueUsd = getDecimalValue(dr, "INVOICE_AMT_DUE_USD");
                accountObj.OfficeId = getStringValue(dr, "OFFICE_ID");
                accountObj.OriginalInvoiceAmtCad = getDecimalValue(dr, "ORIGINAL_INVOICE_AMT_CAD");
                accountObj.OriginalInvoiceAmtUsd = getDecimalValue(dr, "ORIGINAL_INVOICE_AMT_USD");


            }
            return accountObj;
        }
        #endregion

        #region PAYMENT_METHOD

   
        /// <summary>
        /// TO GET THE EntInvoice For given INVOICE and  CAN
        /// </summary>
        /// <param name="invoiceNbr"></param>
        /// <param name="Can"></param>
        /// <returns></returns>
        public EntInvoiceDto getEntInvoiceForCANandInvoiceNbr(int invoiceNbr, int Can)
        {
            logger.debug("Entering in  EntInvoiceDaoSql.getEntInvoiceForCANandInvoiceNbr()");
            EntInvoiceDto mcsInvDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;


            // Both inputs are recorded only for the error log text.
            Dictionary<string, Object> paras = new Dictionary<string, object>();
            paras.Add("invoiceNbr", invoiceNbr);
            paras.Add("Can", Can);

            try
            {
                conn = getDatabaseConnection();

                // Zero marks an input as not supplied; for invoiceNbr = 0 and Can = 500 the OR
                // query runs as INVOICE_NBR = 0 OR CAN = 500, which returns every invoice of
                // account 500.
                if ((invoiceNbr == 0 || Can == 0))
                {
                    cmd = CreateDBCommand(conn, SQL_GET_PAYMENT_FOR_INVOICE_NBR_OR_CAN);
                }

                // Condition to check if both Invoice and Can not null and passed as particular value
                else if (invoiceNbr != 0 && Can != 0)
                {
                    // The else-if condition is always true whenever the first test fails, so cmd
                    // is assigned on every path before it is used.
                    cmd = CreateDBCommand(conn, SQL_GET_PAYMENT_FOR_INVOICE_NBR_AND_CAN_NEW);
                }

                // Sets plain-text mode explicitly, since the statement is SQL text rather than a
                // stored procedure name.
                cmd.CommandType = CommandType.Text;
                // Both statements use both placeholders, so two parameters are always bound, and
                // in the OR case a zero value is still sent.
                DbParameter[] prs = new DbParameter[2];
                for (int i = 0; i < 2; i++)
                {
                    prs[i] = cmd.CreateParameter();
                }

                PopulateDBParameter(prs[0], "INVOICE_NBR", invoiceNbr);
                PopulateDBParameter(prs[1], "CAN", Can);
                cmd.Parameters.AddRange(prs);
                dr = cmd.ExecuteReader();
                // Each row overwrites the previous DTO, and rows come ordered by INVOICE_NBR
                // ascending, so the invoice with the highest number is returned; if account 500
                // has invoices 7, 12 and 30, the DTO for 30 comes back.
                while (dr.Read())
                {
                    mcsInvDto = rsToDto(dr);
                }
                // The reader is closed here on the normal path; the finally block closes it again
                // and also covers the failure path.
                if (dr != null)
                {
                    dr.Close();
                }
                // Clearing leaves the command with no parameters once the query has finished.
                cmd.Parameters.Clear();
            


            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.getEntInvoiceForCANandInvoiceNbr() -Data[" + AppUtil.GiveStringOfParas(paras) + "]" + ex.Message, ex);
                throw new DaoException("DbException @ EntInvoiceDaoSql.getEntInvoiceForCANandInvoiceNbr() @ " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching EntInvoiceDaoSql.getEntInvoiceForCANandInvoiceNbr() -Data[" + AppUtil.GiveStringOfParas(paras) + "]" + ex.Message, ex);
                throw new DaoException("DbException @ EntInvoiceDaoSql.getEntInvoiceForCANandInvoiceNbr() @ " + ex.Message, ex);
            }
            finally
            {
                // The reader and then the connection are closed whether the method succeeds or
                // throws.
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EntInvoiceDaoSql.getEntInvoiceForCANandInvoiceNbr()");
            // Null when no row matched; when both inputs are zero this means no invoice numbered 0
            // exists and no row has CAN 0.
            return mcsInvDto;
        }
        #endregion
    }
}
