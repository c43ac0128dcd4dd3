/*
 * Reads and writes invoice rows in dbo.MCS_INVOICE as PermitEntInvoiceDto objects, and runs a few
 * lookups that join invoices to supplement and cart tables. Each public method follows one
 * pattern: get a connection, build a command from one of the SQL string fields at the bottom, bind
 * any parameters, execute, then release the reader, command and connection in a finally block.
 * Methods that return invoices pass each row through rsToDto, which relies on the column aliases
 * that the SELECT strings supply. Any exception is logged with the method's inputs and rethrown as
 * DaoException. Apart from the logger and the fixed query strings, no state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Data.Common;
using System.Linq;
using GenUtil.Util;
using GenUtil.Dto.OO;


namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements PermitEntInvoiceDao, doing all database work through the getDatabaseConnection,
    /// CreateDBCommand, CreateDBParameter and PopulateDBParameter helpers it calls without
    /// qualification.
    /// </summary>
    public class PermitEntInvoiceDaoSql : BasicDaoSql, PermitEntInvoiceDao
    {
        /// <summary>
        /// Static and shared by all instances; every public method logs its entry and exit at debug
        /// level and logs failures at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(
               PermitEntInvoiceDaoSql));

        /// <summary>
        /// Inserts one invoice row, writing the DTO's account and invoice numbers exactly as given.
        /// Nothing here assigns the invoice number, so the DTO must already carry one before this
        /// is called. After this insert, each _CAD and _USD column pair holds the same value.
        /// </summary>
        public void insertInv(PermitEntInvoiceDto entInvoiceDto)
        {
            logger.debug("Entering in EntInvoiceDaoDb2sp.insertInv()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_INSERT_INV_FOR);
                // Sixteen parameters, one for each placeholder in SQL_INSERT_INV_FOR; a new column
                // needs a higher count, an extra Populate call and a matching placeholder.
                DbParameter[] dbParameter = CreateDBParameter(dbCommand, 16);

                PopulateDBParameter(dbParameter[0], "CAN", entInvoiceDto.getAccountNo());
                PopulateDBParameter(dbParameter[1], "INVOICE_NBR", entInvoiceDto.getInvoiceNo());
                PopulateDBParameterToUpper(dbParameter[2], "INVOICE_STATUS", entInvoiceDto.getInvoiceStatus());
                // Trim is called directly on the batch flag, program area, transaction data, user
                // id and workstation id. A null in any of them raises NullReferenceException
                // before the command runs, which the catch below turns into DaoException, and no
                // row is inserted.
                PopulateDBParameter(dbParameter[3], "BATCH_F", entInvoiceDto.getBatchFlg().Trim());
                // One getter feeds both columns of a pair; for example, an amount due of 150.00 is
                // written to both INVOICE_AMT_DUE_CAD and INVOICE_AMT_DUE_USD. The original and
                // adjustment amounts work the same way.
                PopulateDBParameter(dbParameter[4], "INVOICE_AMT_DUE_CAD", entInvoiceDto.getInvoiceAmtDue());
                PopulateDBParameter(dbParameter[5], "INVOICE_AMT_DUE_USD", entInvoiceDto.getInvoiceAmtDue());
                PopulateDBParameter(dbParameter[6], "ORIGINAL_INVOICE_AMT_CAD", entInvoiceDto.getInvoiceAmt());
                PopulateDBParameter(dbParameter[7], "ORIGINAL_INVOICE_AMT_USD", entInvoiceDto.getInvoiceAmt());
                PopulateDBParameterToUpper(dbParameter[8], "PROGRAM_AREA", entInvoiceDto.getProgramArea().Trim());
                PopulateDBParameter(dbParameter[9], "PROGRAM_TXN_DATA", (entInvoiceDto.getProgramTxn()).Trim());
                PopulateDBParameter(dbParameter[10], "INVOICE_DT", entInvoiceDto.getInvoiceDt());
                PopulateDBParameter(dbParameter[11], "INVOICE_ADJ_AMT_CAD", entInvoiceDto.getInvoiceAdjAmt());
                PopulateDBParameter(dbParameter[12], "INVOICE_ADJ_AMT_USD", entInvoiceDto.getInvoiceAdjAmt());
                PopulateDBParameter(dbParameter[13], "LAST_UPD_TS", entInvoiceDto.getLastUpdTs());
                PopulateDBParameterToUpper(dbParameter[14], "LAST_UPD_USERID", entInvoiceDto.getLastUpdUserId().Trim());
                PopulateDBParameterToUpper(dbParameter[15], "WORKSTATION_ID", entInvoiceDto.getWorkStationId().Trim());

                dbCommand.Parameters.AddRange(dbParameter);
                dbCommand.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                // Logs the whole DTO's contents along with the error, then rethrows as
                // DaoException with the original exception as the inner one, so callers deal with
                // a single exception type whatever failed.
                logger.fatal("Exception EntInvoiceDaoDb2sp.insertInv()-Data[" + StringUtil.InvokeMethods(entInvoiceDto) + "]" + se.Message, se);
                throw new DaoException("Exception : EntInvoiceDaoDb2sp.insertInv(): " + se.Message, se);
            }
            finally
            {

                //close database connection 
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
                if (dbCommand != null)

                    dbCommand.Cancel();
                //close the database connection               
                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Ending of EntInvoiceDaoDb2sp.insertInv()");

        }

        /// <summary>
        /// Takes the next value from the invoice number sequence through SQL_GET_INV_NO. Each call
        /// uses up a number on the database side, so a number that is never inserted leaves a gap.
        /// </summary>
        public int getInvNo()
        {
            logger.debug("Entering in EntInvoiceDaoDb2sp.getInvNo()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader rs = null;
            // Starts at 1, so a result with no rows or a NULL value still yields 1.
            int invoiceNo = 1;
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_INV_NO);

                rs = dbCommand.ExecuteReader();
                while (rs.Read())
                {
                    // The loop keeps the value from the last row it reads, and the sequence query
                    // returns a single row. If the value is beyond Int32 range, Convert.ToInt32
                    // throws OverflowException, which the catch wraps in DaoException.
                    invoiceNo = rs[0] == DBNull.Value ? 1 : Convert.ToInt32(rs[0]);
                }
            }
            catch (Exception se)
            {
                logger.fatal("Exception EntInvoiceDaoDb2sp.getInvNo() from database." + se.Message, se);
                throw new DaoException("Exception : EntInvoiceDaoDb2sp.getInvNo(): " + se.Message, se);
            }
            finally
            {
                //close the resutl set
                if (rs != null)
                    rs.Close();

                if (dbCommand != null)
                    dbCommand.Cancel();
                //close the database connection               
                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Ending of EntInvoiceDaoDb2sp.getInvNo()");
            return invoiceNo;
        }

        /// <summary>
        /// update Invoice Amount
        /// </summary>
        /// <param name="entInvoiceDto"></param>
        /// <returns></returns>
        public bool updateEntInv(PermitEntInvoiceDto entInvoiceDto)
        {
            logger.debug("Entering in EntInvoiceDaoDb2sp.updateEntInv()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            // Becomes true only when ExecuteNonQuery returns without throwing; the affected row
            // count is not checked, so an update that matches no row still returns true. On
            // failure the method throws instead of returning false.
            bool flag = false;
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_UPDATE_INV);
                // Thirteen parameters are bound; unlike in insertInv, no string value is trimmed
                // here.
                DbParameter[] dbParameter = CreateDBParameter(dbCommand, 13);

                PopulateDBParameterToUpper(dbParameter[0], "INVOICE_STATUS", entInvoiceDto.getInvoiceStatus());
                PopulateDBParameter(dbParameter[1], "BATCH_F", entInvoiceDto.getBatchFlg());
                PopulateDBParameter(dbParameter[2], "INVOICE_AMT_DUE", entInvoiceDto.getInvoiceAmtDue());
                PopulateDBParameter(dbParameter[3], "ORIGINAL_INVOICE_AMT", entInvoiceDto.getInvoiceAmt());
                PopulateDBParameterToUpper(dbParameter[4], "PROGRAM_AREA", entInvoiceDto.getProgramArea());
                PopulateDBParameter(dbParameter[5], "PROGRAM_TXN_DATA", entInvoiceDto.getProgramTxn());
                PopulateDBParameter(dbParameter[6], "INVOICE_DT", entInvoiceDto.getInvoiceDt());
                PopulateDBParameter(dbParameter[7], "INVOICE_ADJ_AMT", entInvoiceDto.getInvoiceAdjAmt());
                PopulateDBParameter(dbParameter[8], "LAST_UPD_TS", entInvoiceDto.getLastUpdTs());
                PopulateDBParameterToUpper(dbParameter[9], "LAST_UPD_USERID", entInvoiceDto.getLastUpdUserId());
                // CAN and INVOICE_NBR fill the WHERE clause of SQL_UPDATE_INV, so both must match
                // the stored row for anything to change.
                PopulateDBParameter(dbParameter[10], "CAN", entInvoiceDto.getAccountNo());
                PopulateDBParameter(dbParameter[11], "INVOICE_NBR", entInvoiceDto.getInvoiceNo());
                PopulateDBParameter(dbParameter[12], "WORKSTATION_ID", entInvoiceDto.getWorkStationId());

                dbCommand.Parameters.AddRange(dbParameter);
                dbCommand.ExecuteNonQuery();

                flag = true;
            }

            catch (Exception se)
            {
                logger.fatal("Exception EntInvoiceDaoDb2sp.updateEntInv()-Data[" + StringUtil.InvokeMethods(entInvoiceDto) + "]" + se.Message, se);
                throw new DaoException("SQLException : EntInvoiceDaoDb2sp.updateEntInv(): " + se.Message, se);
            }
            finally
            {

                if (dbCommand != null)
                    dbCommand.Dispose();
                //close the database connection               
                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Ending of EntInvoiceDaoDb2sp.updateEntInv()");
            return flag;
        }

        /// <summary>
        /// fetchInvDtls
        /// </summary>
        /// <param name="invNo"></param>
        /// <returns></returns>
        public PermitEntInvoiceDto fetchInvDtls(int invNo)
        {
            logger.debug("Entering in EntInvoiceDaoDb2sp.fetchInvDtls()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader rs = null;
            // Stays null when no invoice has the given number, so callers get null rather than an
            // exception for a missing invoice.
            PermitEntInvoiceDto entInvoiceDto = null;
            // Used only to build the error log text; the query gets its value from dbParameter.
            Dictionary<string, Object> inputParams = new Dictionary<string, Object>();
            inputParams.Add("invNo", invNo);
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_INV_DTLS);
                DbParameter[] dbParameter = CreateDBParameter(dbCommand, 1);
                PopulateDBParameter(dbParameter[0], "INVOICE_NBR", invNo);
                dbCommand.Parameters.AddRange(dbParameter);
                rs = dbCommand.ExecuteReader();

                // Only the first row is mapped, and any further rows with the same INVOICE_NBR are
                // ignored.
                if (rs.Read())
                {
                    entInvoiceDto = rsToDto(rs);
                }
            }
            catch (Exception se)
            {
                logger.fatal("Exception EntInvoiceDaoDb2sp.fetchInvDtls()-Data[" + StringUtil.GiveStringOfParas(inputParams) + "]" + se.Message, se);
                throw new DaoException("Exception : EntInvoiceDaoDb2sp.fetchInvDtls(): " + se.Message, se);
            }
            finally
            {
                //close the resutl set
                if (rs != null)
                    rs.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
                //close the database connection               
                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Ending of EntInvoiceDaoDb2sp.fetchInvDtls()");
            return entInvoiceDto;

        }

        /// <summary>
        /// Delete Invoice
        /// </summary>
        /// <param name="invNo"></param>
        /// <returns></returns>
        public int DeleteInv(int invNo)
        {
            logger.debug("Entering in EntInvoiceDaoDb2sp.DeleteInv()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            Dictionary<string, Object> inputParams = new Dictionary<string, Object>();
            inputParams.Add("invNo", invNo);
            // Holds the affected row count from ExecuteNonQuery, so 0 means no invoice had that
            // number.
            int result = 0;

            try
            {
                dbConnection = getDatabaseConnection();
                // SQL_DEL_ENTINV matches on INVOICE_NBR alone, so every row with that number is
                // removed, whatever its CAN.
                dbCommand = CreateDBCommand(dbConnection, SQL_DEL_ENTINV);
                DbParameter[] dbParameter = CreateDBParameter(dbCommand, 1);
                PopulateDBParameter(dbParameter[0], "INVOICE_NBR", invNo);
                dbCommand.Parameters.AddRange(dbParameter);
                result = dbCommand.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                logger.fatal("Exception EntInvoiceDaoDb2sp.DeleteInv()-Data[" + StringUtil.GiveStringOfParas(inputParams) + "]" + se.Message, se);
                throw new DaoException("Exception : EntInvoiceDaoDb2sp.DeleteInv() : " + se.Message, se);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Cancel();
                //close the database connection               
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Ending of EntInvoiceDaoDb2sp.DeleteInv()");
            return result;
        }

        /// <summary>
        /// Fetch Invoice Details From financialTrans
        /// </summary>
        /// <param name="financialTrans"></param>
        /// <returns></returns>
        public PermitEntInvoiceDto[] fetchInvDetailsFromFinancialTrans(int financialTrans)
        {
            logger.debug("Entering in EntInvoiceDaoDb2sp.fetchInvDetailsFromFinancialTrans()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader rs = null;
            // Rows are gathered in an untyped ArrayList and turned into a typed array at the end;
            // with no matching rows the method returns an empty array, not null.
            ArrayList invDtlsDtls = new ArrayList();
            Dictionary<string, Object> inputParams = new Dictionary<string, Object>();
            inputParams.Add("financialTrans", financialTrans);
            try
            {
                dbConnection = getDatabaseConnection();
                // Invoices are joined to supplement rows through B.INV_NBR_IND, so one invoice
                // appears once for each matching supplement row with the given FINANCIAL_TRANS.
                dbCommand = CreateDBCommand(dbConnection, INV_DETAILS_FROM_FINANCIAL_TRANS);
                DbParameter[] dbParameter = CreateDBParameter(dbCommand, 1);
                PopulateDBParameter(dbParameter[0], "FINANCIAL_TRANS", financialTrans);
                dbCommand.Parameters.AddRange(dbParameter);
                rs = dbCommand.ExecuteReader();

                while (rs.Read())
                {
                    PermitEntInvoiceDto entInvoiceDto = rsToDto(rs);
                    if (entInvoiceDto != null)
                    {
                        invDtlsDtls.Add(entInvoiceDto);
                    }
                }
            }
            catch (Exception se)
            {
                logger.fatal("Exception EntInvoiceDaoDb2sp.fetchInvDetailsFromFinancialTrans()-Data[" + StringUtil.GiveStringOfParas(inputParams) + "]" + se.Message, se);
                throw new DaoException("Exception : EntInvoiceDaoDb2sp.fetchInvDetailsFromFinancialTrans(): " + se.Message, se);
            }
            finally
            {
                //close the resutl set
                if (rs != null)
                    rs.Close();
                if (dbCommand != null)
                    dbCommand.Cancel();
                //close the database connection               
                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Ending of EntInvoiceDaoDb2sp.fetchInvDetailsFromFinancialTrans()");

            // ToArray with the element type yields a PermitEntInvoiceDto[]; a non-DTO element
            // would throw here, but only DTOs are ever added.
            return (PermitEntInvoiceDto[])invDtlsDtls.ToArray(typeof(PermitEntInvoiceDto));
        }

        /// <summary>
        /// Builds the query at run time from the base join. It adds an account filter only when
        /// accountNbr is positive and a status filter only when supStatuses has entries. For
        /// example, accountNbr 0 with an empty array runs the bare join with no parameters, while
        /// accountNbr 42 appends the ACCOUNT_NBR clause and binds one parameter. A null supStatuses
        /// fails at the Length check and surfaces as DaoException.
        /// </summary>
        public List<PermitEntInvoiceDto> getEntInvoiceDtos(int accountNbr, String[] supStatuses)
        {
            logger.debug("Entering in EntInvoiceDaoDb2sp.getEntInvoiceDtos()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader rs = null;
            List<PermitEntInvoiceDto> entInvoiceDtos = new List<PermitEntInvoiceDto>();
            Dictionary<string, Object> inputParams = new Dictionary<string, Object>();
            inputParams.Add("accountNbr", accountNbr);
            inputParams.Add("supStatuses", supStatuses);

            // Counts only bound parameters. Status values reach the SQL text through addQueryArray
            // and add no parameters, so this count must match the PopulateDBParameter calls below.
            int noOfConditions = 0;

            try
            {
                String sqlQuery = GET_ENT_INVOICE_DTOS;

                if (accountNbr > 0)
                {
                    sqlQuery += " AND S.ACCOUNT_NBR = @ACCOUNT_NBR";
                    noOfConditions++;
                }

                if (supStatuses.Length > 0)
                {
                    sqlQuery += addQueryArray("S.SUP_STAT_IND", supStatuses);
                }

                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, sqlQuery);
                DbParameter[] dbParameter = CreateDBParameter(dbCommand, noOfConditions);
                // j moves through the parameter array in the same order the clauses were appended.
                // A new bound condition needs its own noOfConditions increment and its own slot
                // here.
                int j = 0;
                if (accountNbr > 0)
                {
                    PopulateDBParameter(dbParameter[j++], "ACCOUNT_NBR", accountNbr);
                }

                dbCommand.Parameters.AddRange(dbParameter);
                rs = dbCommand.ExecuteReader();

                while (rs.Read())
                {
                    // Every row goes through rsToDto, so GET_ENT_INVOICE_DTOS must keep the
                    // aliases that method reads.
                    entInvoiceDtos.Add(rsToDto(rs));
                }
            }
            catch (Exception se)
            {
                logger.fatal("Exception in EntInvoiceDaoDb2sp.getEntInvoiceDtos()-Data[" + StringUtil.GiveStringOfParas(inputParams) + "]" + se.Message, se);
                throw new DaoException("Exception in EntInvoiceDaoDb2sp.getEntInvoiceDtos(): " + se.Message, se);
            }
            finally
            {
                //close the resutl set
                if (rs != null)
                    rs.Close();
                if (dbCommand != null)
                    dbCommand.Cancel();
                //close the database connection               
                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Ending of EntInvoiceDaoDb2sp.getEntInvoiceDtos()");
            return entInvoiceDtos;
        }

        /// <summary>
        /// Builds its filters the same way as getEntInvoiceDtos, but on GET_TOTAL_INVOICE_AMT, and
        /// returns a single summed amount. A positive accountNbr adds the account clause and its
        /// parameter, and a non-empty supStatuses adds the status clause.
        /// </summary>
        public decimal getTotalInvoiceAmt(int accountNbr, String[] supStatuses)
        {
            logger.debug("Entering in EntInvoiceDaoDb2sp.getTotalInvoiceAmt()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader rs = null;
            decimal totalInvAmt = 0;
            Dictionary<string, Object> inputParams = new Dictionary<string, Object>();
            inputParams.Add("accountNbr", accountNbr);
            inputParams.Add("supStatuses", supStatuses);
            int noOfConditions = 0;

            try
            {
                String sqlQuery = GET_TOTAL_INVOICE_AMT;

                if (accountNbr > 0)
                {
                    sqlQuery += " AND S.ACCOUNT_NBR = @ACCOUNT_NBR";
                    noOfConditions++;
                }

                if (supStatuses.Length > 0)
                {
                    sqlQuery += addQueryArray(" AND S.SUP_STAT_IND", supStatuses);
                }

                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, sqlQuery);
                DbParameter[] dbParameter = CreateDBParameter(dbCommand, noOfConditions);
                int j = 0;
                if (accountNbr > 0)
                {
                    PopulateDBParameter(dbParameter[j++], "ACCOUNT_NBR", accountNbr);
                }

                dbCommand.Parameters.AddRange(dbParameter);
                rs = dbCommand.ExecuteReader();

                if (rs.Read())
                {
                    // SUM yields NULL when no row matches, which becomes 0 here; if no row is read
                    // at all, the starting value of 0 is returned.
                    totalInvAmt = rs[0] == DBNull.Value ? 0 : Convert.ToDecimal(rs[0]);
                }
            }
            catch (Exception se)
            {
                logger.fatal("Exception in EntInvoiceDaoDb2sp.getTotalInvoiceAmt()-Data[" + StringUtil.GiveStringOfParas(inputParams) + "]" + se.Message, se);
                throw new DaoException("Exception in EntInvoiceDaoDb2sp.getTotalInvoiceAmt(): " + se.Message, se);
            }
            finally
            {
                //close the resutl set
                if (rs != null)
                    rs.Close();
                if (dbCommand != null)
                    dbCommand.Cancel();
                //close the database connection               
                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Ending of EntInvoiceDaoDb2sp.getTotalInvoiceAmt()");
            return totalInvAmt;
        }

        /// <summary>
        /// Return list of sup_type and fin_trans ids associated with the given cartId,
        /// each entry as sup_type id and fin trans id separated by '-'
        /// </summary>
        /// <param name="cartId"></param>
        /// <returns></returns>
        public List<String> getSupTypeListFromCartId(int cartId)
        {
            logger.debug("Entering in PermitEntInvoiceDaoSql.getSupTypeListFromCartId()");
            // Stays empty when the cart has no matching invoices.
            List<String> supTypeList = new List<String> { };
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            Dictionary<string, Object> inputParams = new Dictionary<string, Object>();
            inputParams.Add("cartId", cartId);
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SUP_TYPE_FROM_CART_ID);
                DbParameter[] dbParameter = CreateDBParameter(dbCommand, 1);
                PopulateDBParameter(dbParameter[0], "CART_ID", cartId);
                dbCommand.Parameters.AddRange(dbParameter);
                dataReader = dbCommand.ExecuteReader();

                while (dataReader.Read())
                {
                    // For example, a type id of 3 and a transaction id of 17 give "3-17".
                    // Concatenating a DBNull column adds an empty string, so a NULL leaves that
                    // side of the dash blank.
                    supTypeList.Add(dataReader[0] + "-" + dataReader[1]);
                }
            }
            catch (Exception se)
            {
                logger.fatal("Exception in PermitEntInvoiceDaoSql.getSupTypeListFromCartId()-Data[" + StringUtil.GiveStringOfParas(inputParams) + "]" + se.Message, se);
                throw new DaoException("Exception in PermitEntInvoiceDaoSql.getSupTypeListFromCartId(): " + se.Message, se);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (dbCommand != null)
                    dbCommand.Cancel();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Ending of PermitEntInvoiceDaoSql.getSupTypeListFromCartId()");
            return supTypeList;
        }

        /// <summary>
        /// Copies one reader row into a new DTO by column name. The reader must expose CAN,
        /// INVOICE_NBR, INVOICE_STATUS, BATCH_F, INVOICE_AMT_DUE, ORIGINAL_INVOICE_AMT,
        /// PROGRAM_AREA, PROGRAM_TXN_DATA, INVOICE_DT, INVOICE_ADJ_AMT, LAST_UPD_TS,
        /// LAST_UPD_USERID and WORKSTATION_ID, or the indexer throws. Returns null only when the
        /// reader itself is null.
        /// </summary>
        private PermitEntInvoiceDto rsToDto(DbDataReader rs)
        {
            PermitEntInvoiceDto permitEntInvoiceDto = null;
            if (rs != null)
            {
                permitEntInvoiceDto = new PermitEntInvoiceDto();

                // NULL columns become 0, an empty string or DateTime.MinValue, so afterwards a
                // stored NULL looks the same as those values.
                permitEntInvoiceDto.setAccountNo(rs["CAN"] == DBNull.Value ? 0 : Convert.ToInt32(rs["CAN"]));
                permitEntInvoiceDto.setInvoiceNo(rs["INVOICE_NBR"] == DBNull.Value ? 0 : Convert.ToInt32(rs["INVOICE_NBR"]));
                permitEntInvoiceDto.setInvoiceStatus(rs["INVOICE_STATUS"] == DBNull.Value ? "" : Convert.ToString(rs["INVOICE_STATUS"]));
                permitEntInvoiceDto.setBatchFlg(rs["BATCH_F"] == DBNull.Value ? "" : Convert.ToString(rs["BATCH_F"]));
                // The due, original and adjustment amounts are converted to double for the DTO
                // setters.
                permitEntInvoiceDto.setInvoiceAmtDue(rs["INVOICE_AMT_DUE"] == DBNull.Value ? 0 : Convert.ToDouble(rs["INVOICE_AMT_DUE"]));
                permitEntInvoiceDto.setInvoiceAmt(rs["ORIGINAL_INVOICE_AMT"] == DBNull.Value ? 0 : Convert.ToDouble(rs["ORIGINAL_INVOICE_AMT"]));
                permitEntInvoiceDto.setProgramArea(rs["PROGRAM_AREA"] == DBNull.Value ? "" : Convert.ToString(rs["PROGRAM_AREA"]));
                permitEntInvoiceDto.setProgramTxn(rs["PROGRAM_TXN_DATA"] == DBNull.Value ? "" : Convert.ToString(rs["PROGRAM_TXN_DATA"]));
                permitEntInvoiceDto.setInvoiceDt(rs["INVOICE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["INVOICE_DT"]));
                permitEntInvoiceDto.setInvoiceAdjAmt(rs["INVOICE_ADJ_AMT"] == DBNull.Value ? 0 : Convert.ToDouble(rs["INVOICE_ADJ_AMT"]));
                permitEntInvoiceDto.setLastUpdTs(rs["LAST_UPD_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
                permitEntInvoiceDto.setLastUpdUserId(rs["LAST_UPD_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]));
                permitEntInvoiceDto.setWorkStationId(rs["WORKSTATION_ID"] == DBNull.Value ? "" : Convert.ToString(rs["WORKSTATION_ID"]));
            }
            return permitEntInvoiceDto;
        }

        private string SQL_INSERT_INV_FOR = @"INSERT INTO dbo.MCS_INVOICE
            (CAN,INVOICE_NBR,INVOICE_STATUS,BATCH_F, INVOICE_AMT_DUE_CAD,INVOICE_AMT_DUE_USD, ORIGINAL_INVOICE_AMT_CAD,ORIGINAL_INVOICE_AMT_USD,
            PROGRAM_AREA, PROGRAM_TXN_DATA, INVOICE_DT, INVOICE_ADJ_AMT_CAD,INVOICE_ADJ_AMT_USD, LAST_UPD_TS,LAST_UPD_USERID,WORKSTATION_ID)
            VALUES(@CAN,@INVOICE_NBR,@INVOICE_STATUS,@BATCH_F,@INVOICE_AMT_DUE_CAD,@INVOICE_AMT_DUE_USD,@ORIGINAL_INVOICE_AMT_CAD,@ORIGINAL_INVOICE_AMT_USD,@PROGRAM_AREA,
            @PROGRAM_TXN_DATA,@INVOICE_DT,@INVOICE_ADJ_AMT_CAD,@INVOICE_ADJ_AMT_USD,@LAST_UPD_TS,@LAST_UPD_USERID,@WORKSTATION_ID)";

        /// <summary>
        /// Used by updateEntInv; its WHERE clause limits the update to one CAN and INVOICE_NBR
        /// pair.
        /// </summary>
        private string SQL_UPDATE_INV = " UPDATE dbo.MCS_INVOICE SET" +
            "\t INVOICE_STATUS=@INVOICE_STATUS," +
            "BATCH_F=@BATCH_F, " +
            " INVOICE_AMT_DUE=@INVOICE_AMT_DUE, " +
            "ORIGINAL_INVOICE_AMT=@ORIGINAL_INVOICE_AMT, " +
            "PROGRAM_AREA=@PROGRAM_AREA, " +
            "  INVOICE_DT=@INVOICE_DT, " +
            "INVOICE_ADJ_AMT=@INVOICE_ADJ_AMT, " +
            " LAST_UPD_TS=@LAST_UPD_TS, " +
            "LAST_UPD_USERID=@LAST_UPD_USERID, " +
            "WORKSTATION_ID = @WORKSTATION_ID " +
            "WHERE CAN = @CAN " +
            " AND INVOICE_NBR=@INVOICE_NBR";

        /// <summary>
        /// NEXT VALUE FOR advances the sequence on every run, even when the transaction around it
        /// is later rolled back.
        /// </summary>
        private static string SQL_GET_INV_NO = "SELECT NEXT VALUE FOR dbo.SEQ_MCS_INVOICE__INVOICE_NBR AS seq";

        /// <summary>
        /// Gives the _CAD columns the plain names that rsToDto reads; the _USD columns are selected
        /// but not mapped.
        /// </summary>
        private string SQL_GET_INV_DTLS = "SELECT CAN,INVOICE_NBR,INVOICE_STATUS,BATCH_F,INVOICE_AMT_DUE_CAD AS INVOICE_AMT_DUE,INVOICE_AMT_DUE_USD,ORIGINAL_INVOICE_AMT_CAD AS ORIGINAL_INVOICE_AMT,ORIGINAL_INVOICE_AMT_USD,PROGRAM_AREA,PROGRAM_TXN_DATA,INVOICE_DT,\r\n                INVOICE_ADJ_AMT_CAD AS INVOICE_ADJ_AMT,INVOICE_ADJ_AMT_USD,LAST_UPD_TS,LAST_UPD_USERID,WORKSTATION_ID  FROM dbo.MCS_INVOICE   \r\n                WHERE INVOICE_NBR=@INVOICE_NBR ";

        private string SQL_DEL_ENTINV = "DELETE FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = @INVOICE_NBR";

        /// <summary>
        /// A comma-style join of invoices to supplement rows, with aliases that match rsToDto; no
        /// _USD columns are selected.
        /// </summary>
        private string INV_DETAILS_FROM_FINANCIAL_TRANS = " SELECT A.CAN,A.INVOICE_NBR,A.INVOICE_STATUS,  A.BATCH_F,A.INVOICE_AMT_DUE_CAD AS INVOICE_AMT_DUE,A.ORIGINAL_INVOICE_AMT_CAD AS ORIGINAL_INVOICE_AMT,  A.PROGRAM_AREA,A.PROGRAM_TXN_DATA,A.INVOICE_DT,A.INVOICE_ADJ_AMT_CAD AS INVOICE_ADJ_AMT,  A.LAST_UPD_TS,A.LAST_UPD_USERID,A.WORKSTATION_ID  FROM dbo.MCS_INVOICE A, dbo.MCS_IR_SUP B  WHERE A.INVOICE_NBR =B.INV_NBR_IND  AND B.FINANCIAL_TRANS =@FINANCIAL_TRANS ";

        /// <summary>
        /// Selects the invoice columns that rsToDto reads; the total method builds on
        /// GET_TOTAL_INVOICE_AMT instead.
        /// </summary>
        private static string GET_ENT_INVOICE_DTOS = @"Select I.CAN,I.INVOICE_NBR,I.INVOICE_STATUS,I.BATCH_F,I.INVOICE_AMT_DUE_CAD AS INVOICE_AMT_DUE,I.ORIGINAL_INVOICE_AMT_CAD AS ORIGINAL_INVOICE_AMT,I.PROGRAM_AREA,I.PROGRAM_TXN_DATA,I.INVOICE_DT,I.INVOICE_ADJ_AMT_CAD AS INVOICE_ADJ_AMT,I.LAST_UPD_TS,I.LAST_UPD_USERID,I.WORKSTATION_ID from dbo.MCS_INVOICE I, dbo.MCS_PERMIT_ODOW_SUP S
                WHERE S.INVOICE_NBR = I.INVOICE_NBR";

        /// <summary>
        /// The sum has no alias, so getTotalInvoiceAmt reads it by position; the account and status
        /// clauses are appended after this WHERE.
        /// </summary>
        private static string GET_TOTAL_INVOICE_AMT = @"Select sum(I.INVOICE_AMT_DUE) from dbo.MCS_INVOICE I, dbo.MCS_PERMIT_ODOW_SUP S
                WHERE S.INVOICE_NBR = I.INVOICE_NBR";

        /// <summary>
        /// Pairs each invoice listed for the given cart with its supplement rows;
        /// getSupTypeListFromCartId reads the two selected columns by position.
        /// </summary>
        private static string SUP_TYPE_FROM_CART_ID = @"SELECT C.SUP_TYPE_IND,C.FINANCIAL_TRANS FROM MCS_INVOICE A,
                            (SELECT INV_ID FROM dbo.MV_CART_INVOICE_PAY WHERE CART_ID=@CART_ID) B,coo.MCS_PERMIT_ODOW_SUP C
                            WHERE A.INVOICE_NBR=B.INV_ID AND A.INVOICE_NBR=C.INVOICE_NBR";
    }
}
