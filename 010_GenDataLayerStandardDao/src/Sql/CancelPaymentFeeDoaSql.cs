/*
 * Reads and writes invoice payment cancellation records in the transaction schema through an
 * injected IDao, which supplies every connection, command, parameter, adapter and typed column
 * read. The two report methods build a SELECT from a fixed base plus optional filters, bind one
 * parameter per filter in the same order, and fill a DataSet. Two lookup overloads find the
 * service transaction row for a session number or an invoice id and copy its first row into a DTO.
 * One method inserts a DTO as a new cancellation row. Each method gets its own connection and
 * closes it in finally, logging and rethrowing any failure.
 */
namespace GenDataLayer.Standard.Dao.Sql
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using Utility.Standard.DataLayer.Abstract;
    using Utility.Standard.Interface;
    using Utility.Standard.Util;
    using Utility.Standard.Dto.Enterprise;

    /// <summary>
    /// Keeps no state between calls beyond what the constructor sets; each method gets and releases
    /// its own connection and command.
    /// </summary>
    public class CancelPaymentFeeDoaSql : BasicDao, CancelPaymentFeeDao
    {
        /// <summary>
        /// Every method calls daoImpl without a null check, so a usable IDao must be passed here;
        /// the constructor also creates the logger and marks the instance initialized.
        /// </summary>
        public CancelPaymentFeeDoaSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CancelPaymentFeeDoaSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Ending with where 1=1 means the query already has a WHERE clause, so each optional
        /// filter below can be appended with no special case for the first one. SCHEMA_TRANS is
        /// spliced in once, when the static field is initialized.
        /// </summary>
        private static string SQL_GET_CANCEL_PAYMENT_FEE_REPORT = @"SELECT IPC.INV_ID, IPC.CANCEL_DT, IPC.FINANCIAL_TRANS,IPC.APP_TYPE
                                                              FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY_CANCEL IPC where 1=1";
        

        /// <summary>
        /// Returns cancellation rows filtered by date range and application type; locId and userID
        /// take no part in the query. The filters are tested twice, once to build the SQL and
        /// count, once to bind. Both passes must test the same conditions in the same order,
        /// because paramCount sizes the parameter array and index walks it.
        /// </summary>
        public DataSet getCancelPaymentDtoForReport(DateTime startDate, DateTime endDate, string locId, string userID, string appType)
        {
            logger.debug("Entering CancelPaymentFeeDoaSql.getCancelPaymentDtoForReport()");

            // input holds only the two dates and is used only to serialize them into the failure
            // log.
            Dictionary<string, object> input = new Dictionary<string, object>();
            input.Add("startDate", startDate);
            input.Add("endDate", endDate);
            IDbConnection connection = null;

            IDbCommand cmd = null;
            IDbDataAdapter adapter = null;
            DataSet dataSet = new DataSet();

            try
            {
                string sqlString = SQL_GET_CANCEL_PAYMENT_FEE_REPORT;
                int paramCount = 0;
                // START_DATE and END_DATE are appended, counted and bound only when not
                // DateTime.MinValue; passing MinValue for either leaves that side unbounded.
                if (startDate != DateTime.MinValue)
                {
                    sqlString = ConcateSqlQueryUtil.concateSqlQuery(sqlString, " IPC.CANCEL_DT >= @START_DATE");
                    paramCount++;
                }
                if (endDate != DateTime.MinValue)
                {
                    sqlString = ConcateSqlQueryUtil.concateSqlQuery(sqlString, " IPC.CANCEL_DT<= @END_DATE");
                    paramCount++;
                }
                // A null or blank appType adds no filter, so rows of every application type are
                // returned.
                if (StringUtil.isNotBlank(appType))
                {
                    sqlString = ConcateSqlQueryUtil.concateSqlQuery(sqlString, " IPC.APP_TYPE = @APP_TYPE");
                    paramCount++;
                }

                adapter = _daoImpl.CreateIDbDataAdapter();
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sqlString);

                //parameters
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, paramCount);

                // Example: startDate set, endDate MinValue and appType "X" give paramCount 2, so
                // START_DATE fills parameters[0] and APP_TYPE fills parameters[1]. Dropping or
                // reordering one branch here would leave a slot unpopulated or run past the array.
                int index = 0;
                if (startDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "START_DATE", startDate);
                }
                if (endDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "END_DATE", endDate);
                }
                if (StringUtil.isNotBlank(appType))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "APP_TYPE", appType);
                }
                _daoImpl.AddRange(cmd, parameters);
                adapter.SelectCommand = cmd;
                // Fill runs the SELECT and loads the result as a table in dataSet; a query that
                // matches nothing still returns the DataSet, without data rows, rather than null.
                adapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                // Logs the bound dates with the message, then rethrows as DaoException with the
                // original as inner exception, so callers see one exception type for any failure
                // in the try block.
                logger.fatal("Exception in CancelPaymentFeeDoaSql.getCancelPaymentDtoForReport()-Data[" + SerializationUtil.GiveStringOfParas(input) + "]:" + e.Message);
                throw new DaoException("Exception in CancelPaymentFeeDoaSql.getCancelPaymentDtoForReport():" + e.Message, e);
            }
            finally
            {
                // Only the command and connection are released here; the DataSet is returned after
                // the close because it holds its rows without the connection.
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting CancelPaymentFeeDoaSql.getCancelPaymentDtoForReport()");
            return dataSet;
        }

        /// <summary>
        /// Joins each cancellation to its service transaction distribution rows on FINANCIAL_TRANS,
        /// so one cancellation yields one row per fee line, each with a fee name and amount. The
        /// join condition already forms the WHERE clause, so the optional filters are appended the
        /// same way as in the first query.
        /// </summary>
        private static string SQL_GET_SRVC_TRANS_FEE_REPORT = @"SELECT IPC.INV_ID, IPC.CANCEL_DT, IPC.FINANCIAL_TRANS, MST.SRVC_TRANS_FEE_NM, MST.SRVC_FEE_AMT
                                                              FROM " + SCHEMA_TRANS + @".MV_INVOICE_PAY_CANCEL IPC, 
                                                                   " +
                                                                   SCHEMA_TRANS + @".MV_SRVC_TRANS_DIST MST                                                                 
                                                             WHERE IPC.FINANCIAL_TRANS = MST.FINANCIAL_TRANS";

        
        /// <summary>
        /// Follows the same build, count and bind pattern as getCancelPaymentDtoForReport, with a
        /// further optional filter on the financial transaction id. The end date here is compared
        /// with strict less-than, so rows dated exactly endDate are left out; userID takes no part
        /// in the query.
        /// </summary>
        public DataSet getSrvcTransFeeDtoForReport(DateTime startDate, DateTime endDate, string transId, string userID, string appType)
        {
            logger.debug("Entering CancelPaymentFeeDoaSql.getCancelPaymentDtoForReport()");

            Dictionary<string, object> input = new Dictionary<string, object>();
            input.Add("startDate", startDate);
            input.Add("endDate", endDate);
            input.Add("transId", transId);
            input.Add("appType", appType);
            IDbConnection connection = null;

            IDbCommand cmd = null;
            IDbDataAdapter adapter = null;
            DataSet dataSet = new DataSet();

            try
            {
                string sqlString = SQL_GET_SRVC_TRANS_FEE_REPORT;
                int paramCount = 0;
                if (startDate != DateTime.MinValue)
                {
                    sqlString = ConcateSqlQueryUtil.concateSqlQuery(sqlString, " IPC.CANCEL_DT >= @START_DATE");
                    paramCount++;
                }
                if (endDate != DateTime.MinValue)
                {
                    sqlString = ConcateSqlQueryUtil.concateSqlQuery(sqlString, " IPC.CANCEL_DT< @END_DATE");
                    paramCount++;
                }
                // transId is bound as a string against FINANCIAL_TRANS; a null or blank value
                // drops the filter.
                if (StringUtil.isNotBlank(transId))
                {
                    sqlString = ConcateSqlQueryUtil.concateSqlQuery(sqlString, " IPC.FINANCIAL_TRANS = @FINANCIAL_TRANS");
                    paramCount++;
                }
                if (StringUtil.isNotBlank(appType))
                {
                    sqlString = ConcateSqlQueryUtil.concateSqlQuery(sqlString, " IPC.APP_TYPE = @APP_TYPE");
                    paramCount++;
                }

                adapter = _daoImpl.CreateIDbDataAdapter();
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sqlString);

                //parameters
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, paramCount);

                // Binding order START_DATE, END_DATE, FINANCIAL_TRANS, APP_TYPE matches the order
                // in which the conditions were appended and counted; with all four filters set,
                // paramCount is 4 and index runs from 0 to 3.
                int index = 0;
                if (startDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "START_DATE", startDate);
                }
                if (endDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "END_DATE", endDate);
                }
                if (StringUtil.isNotBlank(transId))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "FINANCIAL_TRANS", transId);
                }
                if (StringUtil.isNotBlank(appType))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "APP_TYPE", appType);
                }
                _daoImpl.AddRange(cmd, parameters);
                adapter.SelectCommand = cmd;
                adapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                // input here also carries transId and appType, so the log line shows every filter
                // value.
                logger.fatal("Exception in CancelPaymentFeeDoaSql.getCancelPaymentDtoForReport()-Data[" + SerializationUtil.GiveStringOfParas(input) + "]:" + e.Message);
                throw new DaoException("Exception in CancelPaymentFeeDoaSql.getCancelPaymentDtoForReport():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting CancelPaymentFeeDoaSql.getCancelPaymentDtoForReport()");
            return dataSet;
        }

        /// <summary>
        /// Sorting by FINANCIAL_TRANS descending puts the session's highest financial transaction
        /// first, and that is the only row the reader loop keeps. The inner join to MCS_INVOICE
        /// drops distribution rows whose invoice number has no invoice row.
        /// </summary>
        private static string SQL_GETSESSIONID = @"select MST.INV_Id,MST.FINANCIAL_TRANS, MIV.PROGRAM_TXN_DATA 
                from " + SCHEMA_TRANS + ".MV_SRVC_TRANS_DIST MST, " + SCHEMA_TRANS + ".MCS_INVOICE MIV" + @"
                where MST.SESSION_NBR = @SESSION_NBR  
                AND MST.INV_ID = MIV.INVOICE_NBR order by MST.FINANCIAL_TRANS desc";

        /// <summary>
        /// Returns the invoice id, financial transaction and program data from the first row for
        /// the session. When nothing matches, the new DTO comes back with its default values rather
        /// than null; this overload leaves SrvcTransId unset.
        /// </summary>
        public MvInvoicePayCancelDto getMvSrvcTransDistInvId(string sessionIds)
        {
            logger.debug("Entering in MvInvoicePayCancelDaoSql.getMvSrvcTransDistInvId()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader result = null;
            MvInvoicePayCancelDto mvSrvcTransDistDto = new MvInvoicePayCancelDto();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_GETSESSIONID);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SESSION_NBR", sessionIds);
                _daoImpl.AddRange(cmd, parameters);

                // The while loop with break reads at most one row. For example, if the session has
                // rows for FINANCIAL_TRANS 7 and 9, only the row with 9 is copied.
                result = cmd.ExecuteReader();
                while (result.Read())
                {
                    mvSrvcTransDistDto.InvId = _daoImpl.getIntValue(result, "INV_Id");
                    mvSrvcTransDistDto.FinTransId = _daoImpl.getIntValue(result, "FINANCIAL_TRANS");
                    mvSrvcTransDistDto.ProgramTxtData = _daoImpl.getStringValue(result, "PROGRAM_TXN_DATA");
                    break;
                }
            }
            catch (Exception e)
            {
                // Logs the whole exception, not just its message, then rethrows as DaoException.
                logger.fatal("Exception in MvInvoicePayCancelDaoSql().getMvSrvcTransDistInvId():" + e);
                throw new DaoException("SQLException : MvInvoicePayCancelDaoSql.getMvSrvcTransDistInvId() : " + e.Message, e);
            }
            finally
            {
                // The reader and command are disposed before the connection is closed.
                if (result != null)
                    result.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                // The State check skips Close when the connection is already closed.
                if (connection != null && connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }
            logger.debug("Ending in MvInvoicePayCancelDaoSql.getMvSrvcTransDistInvId()");
            return mvSrvcTransDistDto;
        }

        /// <summary>
        /// Uses the same join and ordering as SQL_GETSESSIONID, but it is keyed by invoice id and
        /// selects SRVC_TRANS_ID in place of INV_ID.
        /// </summary>
        private static string SQL_GETINVOICEID = @"select MST.SRVC_TRANS_ID,MST.FINANCIAL_TRANS, MIV.PROGRAM_TXN_DATA 
                from " + SCHEMA_TRANS + ".MV_SRVC_TRANS_DIST MST, " + SCHEMA_TRANS + ".MCS_INVOICE MIV" + @"
                where MST.INV_ID = @INV_ID  
                AND MST.INV_ID = MIV.INVOICE_NBR order by MST.FINANCIAL_TRANS desc";

        /// <summary>
        /// Fills SrvcTransId, FinTransId and ProgramTxtData from the invoice's row with the highest
        /// FINANCIAL_TRANS and leaves InvId at its default. With no match, it returns a DTO holding
        /// default values.
        /// </summary>
        public MvInvoicePayCancelDto getMvSrvcTransDistInvId(int invoiceId)
        {
            logger.debug("Entering in MvInvoicePayCancelDaoSql.getMvSrvcTransDistInvId()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader result = null;
            MvInvoicePayCancelDto mvSrvcTransDistDto = new MvInvoicePayCancelDto();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_GETINVOICEID);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "INV_ID", invoiceId);
                _daoImpl.AddRange(cmd, parameters);

                result = cmd.ExecuteReader();
                while (result.Read())
                {
                    mvSrvcTransDistDto.SrvcTransId = _daoImpl.getIntValue(result, "SRVC_TRANS_ID");
                    mvSrvcTransDistDto.FinTransId = _daoImpl.getIntValue(result, "FINANCIAL_TRANS");
                    mvSrvcTransDistDto.ProgramTxtData = _daoImpl.getStringValue(result, "PROGRAM_TXN_DATA");
                    break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvInvoicePayCancelDaoSql().getMvSrvcTransDistInvId():" + e);
                throw new DaoException("SQLException : MvInvoicePayCancelDaoSql.getMvSrvcTransDistInvId() : " + e.Message, e);
            }
            finally
            {
                if (result != null)
                    result.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null && connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }
            logger.debug("Ending in MvInvoicePayCancelDaoSql.getMvSrvcTransDistInvId()");
            return mvSrvcTransDistDto;
        }
        /// <summary>
        /// Inserts all 14 columns. Each placeholder name here must match a name bound in
        /// insertMvInvoicePayCancelDto, one for one.
        /// </summary>
        private static string SQL_INSERT_MV_INVOICE_PAY_CANCEL = @"Insert into " + SCHEMA_TRANS + @".MV_INVOICE_PAY_CANCEL
            (CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             SUPPORT_USERID,
             OFFICE_ID,
             WORKSTATION_ID,
             INV_ID,      
             SESSION_NBR,
             SRVC_TRANS_ID,
             FINANCIAL_TRANS,
             APP_TYPE,
             CANCEL_DT,
             PROGRAM_TXT_DATA
            )
            values
            (@CREATE_TS,
             @CREATE_USERID,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @SUPPORT_USERID,
             @OFFICE_ID,
             @WORKSTATION_ID,
             @INV_ID,      
             @SESSION_NBR,
             @SRVC_TRANS_ID,
             @FINANCIAL_TRANS,
             @APP_TYPE,
             @CANCEL_DT,
             @PROGRAM_TXT_DATA)";


        /// <summary>
        /// Writes the DTO as one cancellation row with a single ExecuteNonQuery and opens no
        /// transaction of its own. Every field is bound as it is, so the DTO must carry each value
        /// the table requires, including CancelDt and the audit timestamps. A null DTO fails inside
        /// the try block and is wrapped like any other error.
        /// </summary>
        public void insertMvInvoicePayCancelDto(MvInvoicePayCancelDto mvTransFeeDistDto)
        {
            logger.debug("Entering MvInvoicePayCancelDaoSql.insertMvInvoicePayCancelDto()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MV_INVOICE_PAY_CANCEL);

                // The count 14 must equal the number of PopulateIDbDataParameter calls below and
                // the number of placeholders in SQL_INSERT_MV_INVOICE_PAY_CANCEL; adding a column
                // means changing all three.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 14);
                int index = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_TS", mvTransFeeDistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_USERID", mvTransFeeDistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_TS", mvTransFeeDistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_USERID", mvTransFeeDistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUPPORT_USERID", mvTransFeeDistDto.SupportUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OFFICE_ID", mvTransFeeDistDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WORKSTATION_ID", mvTransFeeDistDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "INV_ID", mvTransFeeDistDto.InvId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SESSION_NBR", mvTransFeeDistDto.SessionNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SRVC_TRANS_ID", mvTransFeeDistDto.SrvcTransId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FINANCIAL_TRANS", mvTransFeeDistDto.FinTransId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "APP_TYPE", mvTransFeeDistDto.AppType);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CANCEL_DT", mvTransFeeDistDto.CancelDt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PROGRAM_TXT_DATA", mvTransFeeDistDto.ProgramTxtData);
                _daoImpl.AddRange(cmd, parameters);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs the DTO's values through SerializationUtil.InvokeMethods and rethrows a
                // plain Exception wrapping the original, unlike the read methods, which throw
                // DaoException.
                logger.fatal("Exception in MvInvoicePayCancelDaoSql.insertMvInvoicePayCancelDto()-Data[" + SerializationUtil.InvokeMethods(mvTransFeeDistDto) + "]:" + e.Message);
                throw new Exception("Exception in MvInvoicePayCancelDaoSql.insertMvInvoicePayCancelDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvInvoicePayCancelDaoSql.insertMvInvoicePayCancelDto()");
        }
    }

}
