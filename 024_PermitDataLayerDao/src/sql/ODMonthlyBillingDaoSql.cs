/*
 * Reads and writes monthly permit invoice rows in MCS_PERMIT_MONTHLY_INV, and pages through
 * MCS_PERMIT_MONTHLY_STMT rows for an inquiry, using provider-neutral ADO.NET types. Each public
 * method opens its own connection through getDatabaseConnection from BasicDaoSql and builds a
 * command from one of the static SQL strings or from a query assembled at run time. It binds named
 * parameters with CreateDBParameter and PopulateDBParameter, and closes the connection in a
 * finally block. Reader rows become ODMonthlyBillingDto objects through rsToDto, which every
 * row-returning query shares. A failure inside each try block is logged with the inputs and
 * rethrown as a DaoException that wraps the original exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements ODMonthlyBillingDao on top of BasicDaoSql, whose helpers for connections,
    /// commands, parameters and typed column reads every method here relies on.
    /// </summary>
    public class ODMonthlyBillingDaoSql : BasicDaoSql, ODMonthlyBillingDao
    {
        /// <summary>
        /// A single logger shared by all instances: methods log entry and exit at debug level and
        /// failures at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODMonthlyBillingDaoSql));

        /// <summary>
        /// Inserts one row with all 11 columns. Its placeholders match the names that setStatement
        /// binds, so a column added here also needs a matching parameter there and a larger
        /// parameter array.
        /// </summary>
        static string SQL_INSERT_MONTHLY_INV = @"INSERT INTO [MCS_PERMIT_MONTHLY_INV] ([ACCOUNT_NBR],[INVOICE_CCYY],[INVOICE_MM]
           ,[SEQ_NBR],[PERMIT_NBR],[PERMIT_ISSUE_DT],[INVOICE_NBR],[INVOICE_DT],[INVOICE_AMT_DUE]
           ,[LAST_UPD_TS],[LAST_UPD_USERID])
     VALUES
           (@ACCOUNT_NBR,@INVOICE_CCYY,@INVOICE_MM,@SEQ_NBR,@PERMIT_NBR,@PERMIT_ISSUE_DT,@INVOICE_NBR
           ,@INVOICE_DT,@INVOICE_AMT_DUE,@LAST_UPD_TS,@LAST_UPD_USERID)";

        /// <summary>
        /// Gives the next sequence number for an account as the highest existing SEQ_NBR plus one;
        /// for SEQ_NBR values 1, 2 and 5 it yields 6. As an aggregate it returns one row even when
        /// the account has no rows, and MAX is then NULL.
        /// </summary>
        static String GET_MONTHLY_INV_NEW_SEQ_NBR = "SELECT MAX(SEQ_NBR)+1 AS NEW_SEQNBR FROM MCS_PERMIT_MONTHLY_INV " +
                                                    "WHERE ACCOUNT_NBR=@ACCOUNT_NBR";

        /// <summary>
        /// Filters only by account and invoice number, so it can match several rows that differ in
        /// year, month or sequence number.
        /// </summary>
        static String GET_MONTHLY_INV_DETAILS = "SELECT * FROM MCS_PERMIT_MONTHLY_INV WHERE ACCOUNT_NBR=@ACCOUNT_NBR " +
                                                "AND INVOICE_NBR=@INVOICE_NBR";
        /// <summary>
        /// Joins each monthly row to MCS_INVOICE, where the account number equals I.CAN and the
        /// invoice numbers match. It keeps only invoices with status 'B' for one year and month
        /// across all accounts, ordered by account.
        /// </summary>
        static String GET_MONTHLY_INV = "SELECT M.* FROM MCS_PERMIT_MONTHLY_INV M, MCS_INVOICE I WHERE M.ACCOUNT_NBR=I.CAN AND M.INVOICE_NBR=I.INVOICE_NBR AND " +
                                            "INVOICE_CCYY=@INVOICE_CCYY AND INVOICE_MM=@INVOICE_MM AND I.INVOICE_STATUS= 'B' ORDER BY M.ACCOUNT_NBR ASC ";
        /// <summary>
        /// Uses the same join and 'B' status filter as GET_MONTHLY_INV, narrowed to a single
        /// account.
        /// </summary>
        static String GET_MONTHLY_INV_ACCOUNTNBRWISE = "SELECT M.* FROM MCS_PERMIT_MONTHLY_INV M, MCS_INVOICE I WHERE M.ACCOUNT_NBR=I.CAN AND M.INVOICE_NBR=I.INVOICE_NBR AND " +
                                            "INVOICE_CCYY=@INVOICE_CCYY AND INVOICE_MM=@INVOICE_MM AND M.ACCOUNT_NBR =@ACCOUNT_NBR AND I.INVOICE_STATUS= 'B' ORDER BY M.ACCOUNT_NBR ASC ";
        /// <summary>
        /// Reads every monthly row for one account, year and month without joining MCS_INVOICE, so
        /// invoice status does not limit the result.
        /// </summary>
        static String GET_MONTHLY_INV_ACCOUNTNBR_WISE = "SELECT * FROM MCS_PERMIT_MONTHLY_INV WHERE " +
                                                "ACCOUNT_NBR=@ACCOUNT_NBR AND INVOICE_CCYY=@INVOICE_CCYY " +
                                                "AND INVOICE_MM=@INVOICE_MM";

        /// <summary>
        /// Sets the non-key columns of the row identified by the four-part key of account, year,
        /// month and sequence number; rows with any other key are left untouched.
        /// </summary>
        static String SQL_UPDATE_MONTHLY_INVOICE = " UPDATE " +
        "coo.MCS_PERMIT_MONTHLY_INV " +
        " SET  " +
        "PERMIT_NBR = @PERMIT_NBR, PERMIT_ISSUE_DT = @PERMIT_ISSUE_DT, INVOICE_NBR = @INVOICE_NBR, INVOICE_DT = @INVOICE_DT, INVOICE_AMT_DUE = @INVOICE_AMT_DUE, LAST_UPD_TS = @LAST_UPD_TS, LAST_UPD_USERID = @LAST_UPD_USERID  WHERE " +
        " ACCOUNT_NBR = @ACCOUNT_NBR AND INVOICE_CCYY = @INVOICE_CCYY " +
        "AND INVOICE_MM = @INVOICE_MM " +
        "AND SEQ_NBR = @SEQ_NBR";

        /// <summary>
        /// Deletes by the same four-part key that the update and the single-record read use.
        /// </summary>
        static String SQL_DELETE_MONTHLY_INVOICE = " DELETE " +
       " FROM coo.MCS_PERMIT_MONTHLY_INV " +
       "WHERE " +
       " ACCOUNT_NBR = @ACCOUNT_NBR " +
       " AND INVOICE_CCYY = @INVOICE_CCYY" +
       " AND INVOICE_MM = @INVOICE_MM" +
       " AND SEQ_NBR = @SEQ_NBR";

        /// <summary>
        /// Selects the row with the four-part key; getMonthlyBillingSingleRecord maps only the
        /// first row returned.
        /// </summary>
        static String SQL_GET_MONTHLY_INVOICE_DTO = "SELECT * FROM coo.MCS_PERMIT_MONTHLY_INV " +
" WHERE" +
        " ACCOUNT_NBR = @ACCOUNT_NBR" +
" AND INVOICE_CCYY = @INVOICE_CCYY" +
" AND INVOICE_MM = @INVOICE_MM" +
" AND SEQ_NBR = @SEQ_NBR";

        /// <summary>
        /// Uses the same join as GET_MONTHLY_INV_ACCOUNTNBRWISE but keeps invoices whose status is
        /// 'P' instead of 'B'.
        /// </summary>
        static String GET_MONTHLY_PAID_ACCOUNTNBRWISE = @"SELECT M.* FROM MCS_PERMIT_MONTHLY_INV M, MCS_INVOICE I 
                    WHERE 
                            M.ACCOUNT_NBR=I.CAN AND 
                            M.INVOICE_NBR=I.INVOICE_NBR AND 
                            INVOICE_CCYY=@INVOICE_CCYY AND 
                            INVOICE_MM=@INVOICE_MM AND 
                            M.ACCOUNT_NBR =@ACCOUNT_NBR AND 
                            I.INVOICE_STATUS= 'P' ORDER BY M.ACCOUNT_NBR ASC ";

        public ODMonthlyBillingDaoSql()
        { }

        /// <summary>
        /// Writes one row from the DTO. SEQ_NBR is inserted from the DTO as well, so the caller
        /// supplies it, for example from getNewSeqNbrForMonthlyInv.
        /// </summary>
        public void insertMonthlyInv(ODMonthlyBillingDto odMonthlyInvDto)
        {
            logger.debug("Entering ODMonthlyBillingDaoDb2sp.insertMonthlyInv()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_INSERT_MONTHLY_INV);
                // Passing null as the method name is what makes setStatement bind the parameters;
                // with any other value the command would run without them.
                setStatement(null, dbCmd, odMonthlyInvDto);
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log entry dumps the DTO through StringUtil.InvokeMethods so the failing
                // row's values are recorded, and the DaoException keeps the original as its inner
                // exception.
                logger.fatal("Excepton ODMonthlyBillingDaoDb2sp.insertMonthlyInv()-Data[" + StringUtil.InvokeMethods(odMonthlyInvDto) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : ODMonthlyBillingDaoDb2sp.insertMonthlyInv() : " + e.Message, e);
            }
            finally
            {
                // The finally block runs on both success and failure, so the connection is closed
                // either way.
                if (dbCmd != null)
                    dbCmd.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting ODMonthlyBillingDaoDb2sp.insertMonthlyInv()");
        }

        /// <summary>
        /// Binds the 11 insert parameters from the DTO onto cStmt. Only a null methodName does any
        /// binding; for any other value the method creates the parameter array and returns without
        /// attaching it.
        /// </summary>
        public void setStatement(String methodName, DbCommand cStmt,
                 ODMonthlyBillingDto odMonthlyInvDto)
        {
            // 11 columns to updated
            DbParameter[] dbParam = CreateDBParameter(cStmt, 11);
            if (methodName == null)
            {
                // The names match the @ placeholders in SQL_INSERT_MONTHLY_INV, and each index
                // fixes a slot, so every slot from 0 to 10 must be filled before AddRange.
                PopulateDBParameter(dbParam[0], "ACCOUNT_NBR", odMonthlyInvDto.getAccountNbr());
                PopulateDBParameter(dbParam[1], "INVOICE_CCYY", odMonthlyInvDto.getInvoicCCYY());
                PopulateDBParameter(dbParam[2], "INVOICE_MM", odMonthlyInvDto.getInvoicMM());
                PopulateDBParameter(dbParam[3], "SEQ_NBR", odMonthlyInvDto.getSeqNbr());
                PopulateDBParameter(dbParam[4], "PERMIT_NBR", odMonthlyInvDto.getPermitNbr());
                PopulateDBParameter(dbParam[5], "PERMIT_ISSUE_DT", odMonthlyInvDto.getPermitIssueDt());
                PopulateDBParameter(dbParam[6], "INVOICE_NBR", odMonthlyInvDto.getInvoiceNbr());
                PopulateDBParameter(dbParam[7], "INVOICE_DT", odMonthlyInvDto.getInvoiceDt());
                PopulateDBParameter(dbParam[8], "INVOICE_AMT_DUE", odMonthlyInvDto.getInvAmtDue());
                PopulateDBParameter(dbParam[9], "LAST_UPD_TS", odMonthlyInvDto.getLastUpdTs());
                // The user id goes through PopulateDBParameterToUpper rather than
                // PopulateDBParameter, unlike every other column bound here.
                PopulateDBParameterToUpper(dbParam[10], "LAST_UPD_USERID", odMonthlyInvDto.getLastUpdUserId());
                
                // The parameters are attached only after all 11 slots are populated, and only
                // inside the null-methodName branch.
                cStmt.Parameters.AddRange(dbParam);
            }
        }

        /// <summary>
        /// Returns the next SEQ_NBR for the account as computed by GET_MONTHLY_INV_NEW_SEQ_NBR, or
        /// -1 if the reader yields no row. The value is read as a 16-bit short and widened to int
        /// on return.
        /// </summary>
        public int getNewSeqNbrForMonthlyInv(int accountNo)
        {
            logger.debug("Entering ODMonthlyBillingDaoDb2sp.getNewSeqNbrForMonthlyInv()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader rs = null;
            Int16 lSeqno = -1;
            // Used only to format the inputs into the fatal log entry; the query parameter is
            // built separately below.
            var paraDictionary = new Dictionary<String, Object> { { "ACCOUNT_NBR", accountNo } };

            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, GET_MONTHLY_INV_NEW_SEQ_NBR);
                DbParameter[] dbParam = CreateDBParameter(dbCmd, 1);
                PopulateDBParameter(dbParam[0], "ACCOUNT_NBR", accountNo);
                dbCmd.Parameters.AddRange(dbParam);
                rs = dbCmd.ExecuteReader();
                // The aggregate query produces a single row, so one Read is enough.
                if (rs.Read())
                {
                    lSeqno = getShortValue(rs, "NEW_SEQNBR");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODMonthlyBillingDaoDb2sp.getNewSeqNbrForMonthlyInv()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "] " + e);
                throw new DaoException("Exception : ODMonthlyBillingDaoDb2sp.getNewSeqNbrForMonthlyInv() : " + e.Message, e);
            }
            finally
            {
                // The reader is closed before the command and connection it came from are
                // released.
                if (rs != null)
                    rs.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting ODMonthlyBillingDaoDb2sp.getNewSeqNbrForMonthlyInv()");
            return lSeqno;

        }

        /// <summary>
        /// Returns the monthly row for an account and invoice number, or null when none matches.
        /// Because the loop reassigns the result on each row, when several rows match, the one read
        /// last is returned.
        /// </summary>
        public ODMonthlyBillingDto getMonthlyInvDetails(int accountNbr,
                                                int invoiceNbr)
        {
            logger.debug("Entering ODMonthlyBillingDaoDb2sp.getMonthlyInvDetails()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader rs = null;
            // These keys are labels for the log message only; they are not the SQL parameter
            // names.
            var paraDictionary = new Dictionary<String, Object> { { "accountNo", accountNbr }  , 
                                                                  { "invoiceNbr", invoiceNbr } };

            ODMonthlyBillingDto odMonthlyInvDto = null;
            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, GET_MONTHLY_INV_DETAILS);
                DbParameter[] dbParam = CreateDBParameter(dbCmd, 2);
                PopulateDBParameter(dbParam[0], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbParam[1], "INVOICE_NBR", invoiceNbr);
                dbCmd.Parameters.AddRange(dbParam);
                rs = dbCmd.ExecuteReader();
                while (rs.Read())
                {
                    odMonthlyInvDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODMonthlyBillingDaoDb2sp.getMonthlyInvDetails()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "]" + e.Message, e);
                throw new DaoException("Exception : ODMonthlyBillingDaoDb2sp.getMonthlyInvDetails() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (dbCmd != null)
                    dbCmd.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting ODMonthlyBillingDaoDb2sp.getMonthlyInvDetails()");
            return odMonthlyInvDto;
        }

        /// <summary>
        /// Maps the reader's current row to a new DTO, with one setter per column of
        /// MCS_PERMIT_MONTHLY_INV, so the caller must already have advanced the reader with Read.
        /// It returns null only when rs itself is null.
        /// </summary>
        private ODMonthlyBillingDto rsToDto(DbDataReader rs)
        {
            ODMonthlyBillingDto odMonthlyInvDto = null;
            if (rs != null)
            {
                odMonthlyInvDto = new ODMonthlyBillingDto();
                // Each typed getter looks its value up by column name, so these names must match
                // the table and the M.* projection of the join queries.
                odMonthlyInvDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                odMonthlyInvDto.setInvoicCCYY(getIntValue(rs, "INVOICE_CCYY"));
                odMonthlyInvDto.setInvoicMM(getIntValue(rs, "INVOICE_MM"));
                odMonthlyInvDto.setSeqNbr(getIntValue(rs, "SEQ_NBR"));
                odMonthlyInvDto.setPermitNbr(getStringValue(rs, "PERMIT_NBR"));
                odMonthlyInvDto.setPermitIssueDt(getDateTimeValue(rs, "PERMIT_ISSUE_DT"));
                odMonthlyInvDto.setInvoiceNbr(getIntValue(rs, "INVOICE_NBR"));
                odMonthlyInvDto.setInvoiceDt(getDateTimeValue(rs, "INVOICE_DT"));
                // INVOICE_AMT_DUE is read as a double and stored in the DTO as such.
                odMonthlyInvDto.setInvAmtDue(getDoubleValue(rs, "INVOICE_AMT_DUE"));
                odMonthlyInvDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                odMonthlyInvDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
            }
            return odMonthlyInvDto;
        }

        /// <summary>
        /// Returns every 'B'-status monthly row for a year and month across all accounts, ordered
        /// by account.
        /// </summary>
        public ODMonthlyBillingDto[] getMonthlyInv(int invoiceCCYY, int invoiceMM)
        {
            List<ODMonthlyBillingDto> odMonthlyInvDto = new List<ODMonthlyBillingDto>();
            logger.debug("Entering ODMonthlyBillingDaoDb2sp.getMonthlyInv()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader rs = null;
            var paraDictionary = new Dictionary<String, Object> { { "invoiceCCYY", invoiceCCYY }  , 
                                                                  { "invoiceMM", invoiceMM } };

            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, GET_MONTHLY_INV);
                DbParameter[] dbParam = CreateDBParameter(dbCmd, 2);
                PopulateDBParameter(dbParam[0], "INVOICE_CCYY", invoiceCCYY);
                PopulateDBParameter(dbParam[1], "INVOICE_MM", invoiceMM);
                dbCmd.Parameters.AddRange(dbParam);
                rs = dbCmd.ExecuteReader();
                while (rs.Read())
                {
                    // Each row is mapped to its own new DTO, so the list holds independent
                    // objects.
                    odMonthlyInvDto.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODMonthlyBillingDaoDb2sp.getMonthlyInv()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "]" + e.Message, e);
                throw new DaoException("Exception : ODMonthlyBillingDaoDb2sp.getMonthlyInv() : " + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting ODMonthlyBillingDaoDb2sp.getMonthlyInv()");
            // ToArray turns an empty result into a zero-length array, so a successful call returns
            // an array rather than null.
            return odMonthlyInvDto.ToArray();
        }

        /// <summary>
        /// Returns the 'B'-status rows of one account for a year and month, in the same shape as
        /// getMonthlyInv, or an empty array when none match.
        /// </summary>
        public ODMonthlyBillingDto[] getMonthlyInvAccountnoWise(int invoiceCCYY, int invoiceMM, int accountno)
        {
            List<ODMonthlyBillingDto> odMonthlyInvDto = new List<ODMonthlyBillingDto>();
            logger.debug("Entering ODMonthlyBillingDaoDb2sp.getMonthlyInvAccountnoWise()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader rs = null;
            var paraDictionary = new Dictionary<String, Object> { { "invoiceCCYY", invoiceCCYY }  , 
                                                                  { "invoiceMM", invoiceMM }, 
                                                                 { "accountno", accountno }  };

            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, GET_MONTHLY_INV_ACCOUNTNBRWISE);
                DbParameter[] dbParam = CreateDBParameter(dbCmd, 3);
                PopulateDBParameter(dbParam[0], "INVOICE_CCYY", invoiceCCYY);
                PopulateDBParameter(dbParam[1], "INVOICE_MM", invoiceMM);
                PopulateDBParameter(dbParam[2], "ACCOUNT_NBR", accountno);
                dbCmd.Parameters.AddRange(dbParam);
                rs = dbCmd.ExecuteReader();
                while (rs.Read())
                {
                    odMonthlyInvDto.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODMonthlyBillingDaoDb2sp.getMonthlyInvAccountnoWise()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "]" + e.Message, e);
                throw new DaoException("Exception : ODMonthlyBillingDaoDb2sp.getMonthlyInvAccountnoWise() : " + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting ODMonthlyBillingDaoDb2sp.getMonthlyInvAccountnoWise()");
            // As in getMonthlyInv, no matching rows gives a zero-length array.
            return odMonthlyInvDto.ToArray();
        }

        /// <summary>
        /// Returns all rows for an account, year and month regardless of invoice status, because
        /// GET_MONTHLY_INV_ACCOUNTNBR_WISE has no MCS_INVOICE join. The account comes first in this
        /// signature, unlike in getMonthlyInvAccountnoWise and getMonthlyPaidAccountnoWise.
        /// </summary>
        public ODMonthlyBillingDto[] getMonthlyInvDetAccountWise(int accountNbr,
                                                int invoiceCCYY, int invoiceMM)
        {
            logger.debug("Entering ODMonthlyBillingDaoDb2sp.getMonthlyInvDetAccountWise()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader rs = null;
            List<ODMonthlyBillingDto> odMonthlyInvDto = new List<ODMonthlyBillingDto>();
            var paraDictionary = new Dictionary<String, Object> { { "accountNo", accountNbr }  , 
                                                                  { "invoiceCCYY", invoiceCCYY }, 
                                                                 { "invoiceMM", invoiceMM }  };
            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, GET_MONTHLY_INV_ACCOUNTNBR_WISE);
                DbParameter[] dbParam = CreateDBParameter(dbCmd, 3);
                PopulateDBParameter(dbParam[0], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbParam[1], "INVOICE_CCYY", invoiceCCYY);
                PopulateDBParameter(dbParam[2], "INVOICE_MM", invoiceMM);
                dbCmd.Parameters.AddRange(dbParam);
                rs = dbCmd.ExecuteReader();
                while (rs.Read())
                {
                    odMonthlyInvDto.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODMonthlyBillingDaoDb2sp.getMonthlyInvDetAccountWise()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "]" + e.Message, e);
                throw new DaoException("Exception : ODMonthlyBillingDaoDb2sp.getMonthlyInvDetAccountWise() : " + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting ODMonthlyBillingDaoDb2sp.getMonthlyInvDetAccountWise()");
            // No matching rows gives a zero-length array.
            return odMonthlyInvDto.ToArray();
        }


        /// <summary>
        /// Overwrites the non-key columns of the row whose account, year, month and sequence number
        /// match the DTO. The method returns the constant 0 whenever it completes; the result of
        /// ExecuteNonQuery is not read.
        /// </summary>
        public int updateMonthlyInvoice(ODMonthlyBillingDto oDMonthlyBillingDto)
        {
            logger.debug("Entering ODMonthlyBillingDaoDb2sp.updateMonthlyInvoice()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;

            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_UPDATE_MONTHLY_INVOICE);
                DbParameter[] dbParam = CreateDBParameter(dbCmd, 11);
                // counter walks the 11 slots in order, so adding or removing a line shifts every
                // later slot, and the array size of 11 has to change with it.
                int counter = 0;
                PopulateDBParameter(dbParam[counter++], "ACCOUNT_NBR", oDMonthlyBillingDto.getAccountNbr());
                PopulateDBParameter(dbParam[counter++], "INVOICE_CCYY", oDMonthlyBillingDto.getInvoicCCYY());
                PopulateDBParameter(dbParam[counter++], "INVOICE_MM", oDMonthlyBillingDto.getInvoicMM());
                PopulateDBParameter(dbParam[counter++], "SEQ_NBR", oDMonthlyBillingDto.getSeqNbr());
                PopulateDBParameter(dbParam[counter++], "PERMIT_NBR", oDMonthlyBillingDto.getPermitNbr());
                PopulateDBParameter(dbParam[counter++], "PERMIT_ISSUE_DT", oDMonthlyBillingDto.getPermitIssueDt());
                PopulateDBParameter(dbParam[counter++], "INVOICE_NBR", oDMonthlyBillingDto.getInvoiceNbr());
                PopulateDBParameter(dbParam[counter++], "INVOICE_DT", oDMonthlyBillingDto.getInvoiceDt());
                PopulateDBParameter(dbParam[counter++], "INVOICE_AMT_DUE", oDMonthlyBillingDto.getInvAmtDue());
                PopulateDBParameter(dbParam[counter++], "LAST_UPD_TS", oDMonthlyBillingDto.getLastUpdTs());
                // Here the user id is bound with plain PopulateDBParameter, unlike in
                // setStatement.
                PopulateDBParameter(dbParam[counter++], "LAST_UPD_USERID", oDMonthlyBillingDto.getLastUpdUserId());
                dbCmd.Parameters.AddRange(dbParam);
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODMonthlyBillingDaoDb2sp.updateMonthlyInvoice()-Data[" + StringUtil.InvokeMethods(oDMonthlyBillingDto) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : ODMonthlyBillingDaoDb2sp.updateMonthlyInvoice() : " + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting ODMonthlyBillingDaoDb2sp.updateMonthlyInvoice()");
            return 0;
        }

        /// <summary>
        /// Deletes the one row with the given four-part key; a key that matches nothing deletes
        /// nothing, and ExecuteNonQuery raises no error for that.
        /// </summary>
        public void deleteOdowMonthlyInvoice(Int32 accountno, Int32 invoiceyear, Int32 invoicemm, Int32 seqno)
        {
            logger.debug("Entering ODMonthlyBillingDaoDb2sp.deleteOdowMonthlyInvoice()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            var paraDictionary = new Dictionary<String, Object> { { "accountno", accountno }  , 
                                                                  { "invoiceyear", invoiceyear}, 
                                                                 { "invoicemm", invoicemm }  ,
                                                                  {"seqno",seqno}};


            try
            {
                dbConn = getDatabaseConnection();
                // The key values go in as parameters; no input is concatenated into the SQL text.
                dbCmd = CreateDBCommand(dbConn,SQL_DELETE_MONTHLY_INVOICE);
                DbParameter[] dbParam = CreateDBParameter(dbCmd, 4);
                PopulateDBParameter(dbParam[0], "ACCOUNT_NBR", accountno);
                PopulateDBParameter(dbParam[1], "INVOICE_CCYY", invoiceyear);
                PopulateDBParameter(dbParam[2], "INVOICE_MM", invoicemm);
                PopulateDBParameter(dbParam[3], "SEQ_NBR", seqno);

                dbCmd.Parameters.AddRange(dbParam);
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // This log entry records the inputs and the message, while the DaoException
                // carries the original exception as its inner exception.
                logger.fatal("Exception occured in ODMonthlyBillingDaoDb2sp.deleteOdowMonthlyInvoice()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "] :" + e.Message);
                throw new DaoException("Exception : ODMonthlyBillingDaoDb2sp.deleteOdowMonthlyInvoice(): " + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting ODMonthlyBillingDaoDb2sp.deleteOdowMonthlyInvoice()");
           
        }

        /// <summary>
        /// Returns the row with the four-part key, or null when no row matches; only the first row
        /// read is mapped.
        /// </summary>
        public ODMonthlyBillingDto getMonthlyBillingSingleRecord(Int32 accountno, Int32 invoiceyear, Int32 invoicemm, Int32 seqno)
        {
            logger.debug("Entering ODMonthlyBillingDaoDb2sp.getMonthlyBillingSingleRecord()");
            DbConnection dbConn = null;
            DbDataReader rs = null;
            DbCommand dbCmd = null;
            ODMonthlyBillingDto ODMonthlyBillingDto = null;
            var paraDictionary = new Dictionary<String, Object> { { "accountno", accountno }  ,
                                                                 { "invoiceyear", invoiceyear}, 
                                                                 { "invoicemm", invoicemm }  ,
                                                                  {"seqno",seqno}};
            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_GET_MONTHLY_INVOICE_DTO);
                DbParameter[] dbParam = CreateDBParameter(dbCmd, 4);
                PopulateDBParameter(dbParam[0], "ACCOUNT_NBR", accountno);
                PopulateDBParameter(dbParam[1], "INVOICE_CCYY", invoiceyear);
                PopulateDBParameter(dbParam[2], "INVOICE_MM", invoicemm);
                PopulateDBParameter(dbParam[3], "SEQ_NBR", seqno);
                dbCmd.Parameters.AddRange(dbParam);
                rs = dbCmd.ExecuteReader();
                if (rs.Read())
                {
                    ODMonthlyBillingDto = rsToDto(rs);
                }


            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ODMonthlyBillingDaoDb2sp.getMonthlyBillingSingleRecord()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "]" + e.Message, e);
                throw new DaoException("Exception in ODMonthlyBillingDaoDb2sp.getMonthlyBillingSingleRecord()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (dbConn != null)
                    dbConn.Close();


            }
            logger.debug("Exiting from ODMonthlyBillingDaoDb2sp.getMonthlyBillingSingleRecord() ");
            return ODMonthlyBillingDto;

        }

        /// <summary>
        /// Returns one page of MCS_PERMIT_MONTHLY_STMT rows as a DataSet, with optional filters, a
        /// caller-chosen sort column and direction, and paging that starts at page 1. A filter
        /// argument of -1 leaves that filter out, and only the statement with the highest
        /// CONTROL_NBR per account, year and month is kept.
        /// </summary>
        public DataSet ODMonthlyBillingInquiryDS(int panid, int invoiceyear, int invoicemonth,

                                          String sortexpression, SortDirection direction, Int32 pagesize, Int32 pageindex)
        {
            logger.debug("Entering in ODMonthlyBillingDaoDb2sp.ODMonthlyBillingInquiryDS() ");
            var paraDictionary = new Dictionary<String, Object> { { "panid", panid }  ,
                                                                 { "invoiceyear", invoiceyear}, 
                                                                 { "invoicemonth", invoicemonth }  };
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DataSet dsODMonthlyBilling = new DataSet();
            string SQLString = "";

            int count = 0;
            // Any direction other than Ascending sorts descending.
            string Order = direction == SortDirection.Ascending ? "ASC" : "DESC";

            // The three key columns are prefixed with the table alias A that the query gives
            // MCS_PERMIT_MONTHLY_STMT; for example, "INVOICE_MM" becomes "A.INVOICE_MM".
            if (StringUtil.equalsIgnoreCaseOr(sortexpression, "ACCOUNT_NBR", "INVOICE_CCYY", "INVOICE_MM"))
            {
                sortexpression = "A." + sortexpression;
            }

            // The sort text is concatenated into the SQL, so only a single identifier, optionally
            // with one dotted prefix, is let through. Null or anything else falls back to
            // A.ACCOUNT_NBR; "STMT_STATUS" passes unchanged, while "ACCOUNT_NBR DESC" fails
            // because of its space and is replaced.
            if (sortexpression == null || !Regex.IsMatch(sortexpression, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
            {
                sortexpression = "A.ACCOUNT_NBR";
            }

            try
            {
                // ROW_NUMBER numbers the rows in the chosen order inside the CTE, and the outer
                // query then selects the page by that number, so the sort decides which rows fall
                // on each page.
                String Query1 = "WITH TempEntries AS " +
                "(SELECT ROW_NUMBER() OVER (ORDER BY " + sortexpression + " " + Order + " )Row , A.ACCOUNT_NBR,A.INVOICE_CCYY,A.INVOICE_MM,A.STMT_STATUS,A.CONTROL_NBR";

                String Query2 = " FROM coo.MCS_PERMIT_MONTHLY_STMT A ";


                int paracounter = 0;

                DbDataAdapter dbAdapter = null;
                dbConn = getDatabaseConnection();
                // The data adapter comes from the provider factory named by getProviderName, so it
                // belongs to the same provider as the connection.
                dbAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                // This correlated subquery keeps, for each account, year and month, only the
                // statement row with the highest CONTROL_NBR. It is the first clause appended, so
                // SQLString is still empty for this call and becomes a single space for every
                // later one.
                Query2 += ConcateSqlQueryUtil.concateSqlQuery(SQLString, "A.CONTROL_NBR= (SELECT" +
                " MAX(S.CONTROL_NBR) FROM coo.MCS_PERMIT_MONTHLY_STMT S WHERE S.ACCOUNT_NBR=" +
                " A.ACCOUNT_NBR AND S.INVOICE_CCYY=A.INVOICE_CCYY AND S.INVOICE_MM=A.INVOICE_MM)");
                SQLString = " ";

                // -1 means no filter for each of the three inputs, and each clause appended
                // increments paracounter so the parameter array can be sized to match.
                if (panid != -1)
                {
                    Query2 += ConcateSqlQueryUtil.concateSqlQuery(SQLString, "A.ACCOUNT_NBR = @ACCOUNT_NBR");
                    SQLString = " ";
                    paracounter++;
                }
                if (invoiceyear != -1)
                {
                    Query2 += ConcateSqlQueryUtil.concateSqlQuery(SQLString, "A.INVOICE_CCYY = @INVOICE_CCYY");
                    SQLString = " ";
                    paracounter++;
                }
                if (invoicemonth != -1)
                {
                    Query2 += ConcateSqlQueryUtil.concateSqlQuery(SQLString, "A.INVOICE_MM=@INVOICE_MM");
                    SQLString = " ";
                    paracounter++;
                }

                // The page bounds are computed in SQL: with PageIndex 3 and PageSize 10, the rows
                // kept are numbered 21 to 30.
                String Query3 = Query1 + Query2 +
                     " )SELECT *  FROM TempEntries WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";

                dbCmd = CreateDBCommand(dbConn, Query3);

                // This adds two slots for PageIndex and PageSize. For panid 7 with year and month
                // both -1, the array has 3 entries: ACCOUNT_NBR, PageIndex and PageSize.
                paracounter = paracounter + 2;
                DbParameter[] dbParam = CreateDBParameter(dbCmd, paracounter);

                // The slots are filled in the same order and under the same conditions as the
                // clauses were appended, so count ends equal to the array length.
                if (panid != -1)
                {
                    PopulateDBParameter(dbParam[count++], "ACCOUNT_NBR", panid);
                }
                if (invoiceyear != -1)
                {
                    PopulateDBParameter(dbParam[count++], "INVOICE_CCYY", invoiceyear);
                }
                if (invoicemonth != -1)
                {
                    PopulateDBParameter(dbParam[count++], "INVOICE_MM", invoicemonth);
                }

                PopulateDBParameter(dbParam[count++], "PageIndex", pageindex);
                PopulateDBParameter(dbParam[count++], "PageSize", pagesize);
                dbAdapter.SelectCommand = dbCmd;
                dbCmd.Parameters.AddRange(dbParam);

                // Fill runs the select command and loads the page's rows into a table of
                // dsODMonthlyBilling.
                dbAdapter.Fill(dsODMonthlyBilling);

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODMonthlyBillingDaoDb2sp.ODMonthlyBillingInquiryDS()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "] : " + e.Message, e);
                throw new DaoException(
                           "Exception : ODMonthlyBillingDaoDb2sp.ODMonthlyBillingInquiryDS() : " +
                e.Message, e);
            }
            finally
            {
                // closing Connection
                if (dbConn != null && dbConn.State != System.Data.ConnectionState.Closed)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting from ODMonthlyBillingDaoDb2sp.ODMonthlyBillingInquiryDS() ");
            return dsODMonthlyBilling;
        }

        /// <summary>
        /// Returns how many MCS_PERMIT_MONTHLY_STMT rows match the filters of
        /// ODMonthlyBillingInquiryDS, without paging. Its clause-building steps mirror that method,
        /// so a change to the filters in one needs the same change in the other, or the total will
        /// not match the pages.
        /// </summary>
        public int ODMonthlyBillingInquiryDSForCount(int panid, int invoiceyear, int invoicemonth)
        {
            logger.debug("Entering in ODMonthlyBillingDaoDb2sp.ODMonthlyBillingInquiryDSForCount() ");
            var paraDictionary = new Dictionary<String, Object> { { "panid", panid }  ,
                                                                 { "invoiceyear", invoiceyear}, 
                                                                 { "invoicemonth", invoicemonth }  };
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader rs = null;
            int getCount = 0;
            string SQLString = "";
            // The whole count query is wrapped in parentheses when queryString is assembled below.
            string Query1 = "(SELECT COUNT (*) AS RecordCount ";
            string Query2 = "FROM coo.MCS_PERMIT_MONTHLY_STMT A";
            string queryString = "";
            try
            {
                dbConn = getDatabaseConnection();
                int parameterCnt = 0;
                // This is the same latest-CONTROL_NBR clause as in the paged query, appended first
                // with an empty SQLString.
                Query2 += ConcateSqlQueryUtil.concateSqlQuery(SQLString, "A.CONTROL_NBR= (SELECT" +
                " MAX(S.CONTROL_NBR) FROM coo.MCS_PERMIT_MONTHLY_STMT S WHERE S.ACCOUNT_NBR=" +
                " A.ACCOUNT_NBR AND S.INVOICE_CCYY=A.INVOICE_CCYY AND S.INVOICE_MM=A.INVOICE_MM)");
                SQLString = " ";

                if (panid != -1)
                {
                    Query2 += ConcateSqlQueryUtil.concateSqlQuery(SQLString, "A.ACCOUNT_NBR = @ACCOUNT_NBR");
                    SQLString = " ";
                    parameterCnt++;
                }
                if (invoiceyear != -1)
                {
                    Query2 += ConcateSqlQueryUtil.concateSqlQuery(SQLString, "A.INVOICE_CCYY = @INVOICE_CCYY");
                    SQLString = " ";
                    parameterCnt++;
                }

                if (invoicemonth != -1)
                {
                    Query2 += ConcateSqlQueryUtil.concateSqlQuery(SQLString, "A.INVOICE_MM=@INVOICE_MM");
                    SQLString = " ";
                    parameterCnt++;
                }

                queryString = Query1 + Query2 + ")";
                dbCmd = CreateDBCommand(dbConn, queryString);
                // The array is sized for the filters only, with no paging slots; with all three
                // inputs at -1 it is empty.
                DbParameter[] dbParam = CreateDBParameter(dbCmd, parameterCnt);
                int count = 0;
                if (panid != -1)
                {
                    PopulateDBParameter(dbParam[count++], "ACCOUNT_NBR", panid);
                }
                if (invoiceyear != -1)
                {
                    PopulateDBParameter(dbParam[count++], "INVOICE_CCYY", invoiceyear);
                }

                if (invoicemonth != -1)
                {
                    PopulateDBParameter(dbParam[count++], "INVOICE_MM", invoicemonth);
                }
                dbCmd.Parameters.AddRange(dbParam);
                rs = dbCmd.ExecuteReader();
                // The count query returns a single row. A DBNull count is treated as 0, and
                // getCount stays 0 if no row is read.
                while (rs.Read())
                {
                    getCount = rs["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODMonthlyBillingDaoDb2sp.ODMonthlyBillingInquiryDSForCount() -Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "] Exception : " + e.Message, e);
                throw new DaoException("Exception : ODMonthlyBillingDaoDb2sp.ODMonthlyBillingInquiryDSForCount() : " + e.Message, e);
            }
            finally
            {
                // closing Connection
                if (dbConn != null && dbConn.State != System.Data.ConnectionState.Closed)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting from ODMonthlyBillingDaoDb2sp.ODMonthlyBillingInquiryDSForCount() ");
            return getCount;
        }

        /// <summary>
        /// Returns one account's rows for a year and month whose MCS_INVOICE status is 'P', or an
        /// empty array when none match.
        /// </summary>
        public ODMonthlyBillingDto[] getMonthlyPaidAccountnoWise(int invoiceCCYY, int invoiceMM, int accountno)
        {
            List<ODMonthlyBillingDto> odMonthlyInvDto = new List<ODMonthlyBillingDto>();
            logger.debug("Entering ODMonthlyBillingDaoDb2sp.getMonthlyPaidAccountnoWise()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader rs = null;
            var paraDictionary = new Dictionary<String, Object> { { "invoiceCCYY", invoiceCCYY }  , 
                                                                  { "invoiceMM", invoiceMM }, 
                                                                 { "accountno", accountno }  };

            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, GET_MONTHLY_PAID_ACCOUNTNBRWISE);
                DbParameter[] dbParam = CreateDBParameter(dbCmd, 3);
                PopulateDBParameter(dbParam[0], "INVOICE_CCYY", invoiceCCYY);
                PopulateDBParameter(dbParam[1], "INVOICE_MM", invoiceMM);
                PopulateDBParameter(dbParam[2], "ACCOUNT_NBR", accountno);
                dbCmd.Parameters.AddRange(dbParam);
                rs = dbCmd.ExecuteReader();
                while (rs.Read())
                {
                    // These rows share the rsToDto mapping, so they come back in the same DTO
                    // shape as the 'B'-status queries.
                    odMonthlyInvDto.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODMonthlyBillingDaoDb2sp.getMonthlyPaidAccountnoWise()-Data[" + StringUtil.GiveStringOfParas(paraDictionary) + "]" + e.Message, e);
                throw new DaoException("Exception : ODMonthlyBillingDaoDb2sp.getMonthlyPaidAccountnoWise() : " + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Cancel();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting ODMonthlyBillingDaoDb2sp.getMonthlyPaidAccountnoWise()");
            return odMonthlyInvDto.ToArray();
        }
    }
}
