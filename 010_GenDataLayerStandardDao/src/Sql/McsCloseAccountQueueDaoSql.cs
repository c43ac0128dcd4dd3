/*
 * Reads and writes rows of the MCS_CLOSE_ACCOUNT_QUEUE table through an injected IDao, which
 * supplies connections, commands, named parameters, typed column readers and paging. Single-row
 * insert, fetch, update and delete all identify a row by the same seven columns, and every fetched
 * row is mapped back to a McsCloseAccountQueueDto by rsToDto. Two paged inquiries join the queue
 * to tax-return and license or location tables in other schemas and return a DataSet. A filtered
 * search returns a list of DTOs. Each method opens its own connection, closes it in a finally
 * block, and wraps any DbException in a DaoException after logging the input data.
 */
using Utility.Standard.Dto.Enterprise;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;




namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements McsCloseAccountQueueDao on top of BasicDao; the fields _daoImpl, logger and
    /// _isInitialized are inherited, since this class assigns them without declaring them.
    /// </summary>
    public class McsCloseAccountQueueDaoSql : BasicDao, McsCloseAccountQueueDao
    {
        /// <summary>
        /// Lists all fifteen columns, and the insert method binds exactly fifteen parameters by
        /// name, so a column added here also needs a matching parameter there and a larger count
        /// passed to CreateIDbDataParameter.
        /// </summary>
        private static string SQL_INSERT_MCS_CLOSE_ACCOUNT_QUEUE = "Insert into " + BasicDao.SCHEMA_TRANS + ".MCS_CLOSE_ACCOUNT_QUEUE\r\n" +
                                                                   "            (ACCOUNT_NBR,\r\n" +
                                                                   "             AMENDMENT_NBR,\r\n" +
                                                                   "             APP_TYPE_IND,\r\n" +
                                                                   "             CREATE_TS,\r\n" +
                                                                   "             FL_NBR,\r\n" +
                                                                   "             FUEL_TYPE,\r\n" +
                                                                   "             LAST_UPD_TS,\r\n" +
                                                                   "             LAST_UPD_USERID,\r\n" +
                                                                   "             OFFICE_ID,\r\n" +
                                                                   "             RETURN_QTR,\r\n" +
                                                                   "             RETURN_YEAR,\r\n" +
                                                                   "             STATUS_IND,\r\n" +
                                                                   "             SUBMITTED_DT,\r\n" +
                                                                   "             USERID,\r\n" +
                                                                   "             WORKSTATION_ID)\r\n" +
                                                                   "            values\r\n" +
                                                                   "            (@ACCOUNT_NBR,\r\n" +
                                                                   "             @AMENDMENT_NBR,\r\n" +
                                                                   "             @APP_TYPE_IND,\r\n" +
                                                                   "             @CREATE_TS,\r\n" +
                                                                   "             @FL_NBR,\r\n" +
                                                                   "             @FUEL_TYPE,\r\n" +
                                                                   "             @LAST_UPD_TS,\r\n" +
                                                                   "             @LAST_UPD_USERID,\r\n" +
                                                                   "             @OFFICE_ID,\r\n" +
                                                                   "             @RETURN_QTR,\r\n" +
                                                                   "             @RETURN_YEAR,\r\n" +
                                                                   "             @STATUS_IND,\r\n" +
                                                                   "             @SUBMITTED_DT,\r\n" +
                                                                   "             @USERID,\r\n" +
                                                                   "             @WORKSTATION_ID)";

        /// <summary>
        /// Matches on seven columns: account, amendment, FL number, fuel type, return quarter,
        /// return year and application type. The update and delete statements use the same seven,
        /// so all three always address the same row.
        /// </summary>
        private static string SQL_GET_MCS_CLOSE_ACCOUNT_QUEUE = "Select * from " + BasicDao.SCHEMA_TRANS + ".MCS_CLOSE_ACCOUNT_QUEUE\r\n" +
                                                                "            where ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                                                                "              and AMENDMENT_NBR = @AMENDMENT_NBR\r\n" +
                                                                "              and FL_NBR = @FL_NBR\r\n" +
                                                                "              and FUEL_TYPE = @FUEL_TYPE\r\n" +
                                                                "              and RETURN_QTR = @RETURN_QTR\r\n" +
                                                                "              and RETURN_YEAR = @RETURN_YEAR\r\n" +
                                                                "              and APP_TYPE_IND = @APP_TYPE_IND";

        /// <summary>
        /// Rewrites only the timestamp, user, office, status and workstation columns; the seven key
        /// columns, CREATE_TS, SUBMITTED_DT and USERID keep their stored values.
        /// </summary>
        private static string SQL_UPDATE_MCS_CLOSE_ACCOUNT_QUEUE = "Update " + BasicDao.SCHEMA_TRANS + ".MCS_CLOSE_ACCOUNT_QUEUE\r\n" +
                                                                    "            set LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
                                                                    "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
                                                                    "                OFFICE_ID = @OFFICE_ID,\r\n" +
                                                                    "                STATUS_IND = @STATUS_IND,\r\n" +
                                                                    "                WORKSTATION_ID = @WORKSTATION_ID\r\n" +
                                                                    "            where ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                                                                    "              and AMENDMENT_NBR = @AMENDMENT_NBR\r\n" +
                                                                    "              and FL_NBR = @FL_NBR\r\n" +
                                                                    "              and FUEL_TYPE = @FUEL_TYPE\r\n" +
                                                                    "              and RETURN_QTR = @RETURN_QTR\r\n" +
                                                                    "              and RETURN_YEAR = @RETURN_YEAR\r\n" +
                                                                    "              and APP_TYPE_IND = @APP_TYPE_IND\r\n";

        /// <summary>
        /// Uses the same seven-column match as the fetch and update statements.
        /// </summary>
        private static string SQL_DELETE_MCS_CLOSE_ACCOUNT_QUEUE = "Delete from " + BasicDao.SCHEMA_TRANS + ".MCS_CLOSE_ACCOUNT_QUEUE\r\n" +
                                                                    "            where ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                                                                    "              and AMENDMENT_NBR = @AMENDMENT_NBR\r\n" +
                                                                    "              and FL_NBR = @FL_NBR\r\n" +
                                                                    "              and FUEL_TYPE = @FUEL_TYPE\r\n" +
                                                                    "              and RETURN_QTR = @RETURN_QTR\r\n" +
                                                                    "              and RETURN_YEAR = @RETURN_YEAR\r\n" +
                                                                    "              and APP_TYPE_IND = @APP_TYPE_IND";

        /// <summary>
        /// Base query for the IFTA inquiry; it takes no WHERE text of its own, and
        /// SelectCloseAccountQueueInquiry appends the filters, the IFTA condition and ORDER BY to
        /// it. The inner joins drop any queue row that has no matching tax return, or no FL row
        /// whose FL_EXP_CCYY equals the queue's return year.
        /// </summary>
        private static string CloseAccountQueueInquiryForIFTA = "SELECT Q.*,\r\n" +
                                                                "       TR.CANCELLATION_DATE,\r\n" +
                                                                "       FL.FL_DBA_NAME,\r\n" +
                                                                "       TR.RETURN_STATUS,FL.REGISTRANT_NAME\r\n" +
                                                                "FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLOSE_ACCOUNT_QUEUE Q\r\n" +
                                                                "       INNER JOIN " + BasicDao.IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN TR\r\n" +
                                                                "               ON ( Q.ACCOUNT_NBR = TR.CAN\r\n" +
                                                                "                    AND Q.RETURN_QTR = TR.RETURN_QTR\r\n" +
                                                                "                    AND Q.FUEL_TYPE = TR.FUEL_TYPE\r\n" +
                                                                "                    AND Q.AMENDMENT_NBR = TR.AMENDMENT_NBR\r\n" +
                                                                "                    AND Q.FL_NBR = TR.FL_NBR\r\n" +
                                                                "                    AND Q.RETURN_YEAR = TR.RETURN_YEAR )\r\n" +
                                                                "       INNER JOIN " + BasicDao.IftaSCHEMA_TRANS + ".MCS_IF_FL FL\r\n" +
                                                                "               ON ( FL.FL_NBR = Q.FL_NBR\r\n" +
                                                                "                    AND FL.CAN = Q.ACCOUNT_NBR\r\n" +
                                                                "                    AND FL.FL_EXP_CCYY = Q.RETURN_YEAR )";

        /// <summary>
        /// Base query for the fuel-tax inquiry, joined to the MCS_FT tables, with queue FL_NBR
        /// matched to LOC_NBR. Unlike the IFTA query, the location join does not match on year. The
        /// extra columns have different names here (CANCELLATION_DT, LOC_DBA_NAME, REG_NAME), so
        /// callers must read the DataSet columns by the names of this query.
        /// </summary>
        private static string CloseAccountQueueInquiryForFTAX = "SELECT Q.*,\r\n" +
                                                                "       TR.CANCELLATION_DT,\r\n" +
                                                                "       FL.LOC_DBA_NAME,\r\n" +
                                                                "       TR.RETURN_STATUS,FL.REG_NAME\r\n" +
                                                                "FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLOSE_ACCOUNT_QUEUE Q\r\n" +
                                                                "       INNER JOIN " + BasicDao.FuelTaxSCHEMA_TRANS + ".MCS_FT_TAX_RETURN TR\r\n" +
                                                                "               ON ( Q.ACCOUNT_NBR = TR.CAN\r\n" +
                                                                "                    AND Q.RETURN_QTR = TR.RETURN_QTR\r\n" +
                                                                "                    AND Q.FUEL_TYPE = TR.FUEL_TYPE\r\n" +
                                                                "                    AND Q.AMENDMENT_NBR = TR.AMENDMENT_NBR\r\n" +
                                                                "                    AND Q.FL_NBR = TR.LOC_NBR\r\n" +
                                                                "                    AND Q.RETURN_YEAR = TR.RETURN_YEAR )\r\n" +
                                                                "       INNER JOIN " + BasicDao.FuelTaxSCHEMA_TRANS + ".MCS_FT_LOCATION FL\r\n" +
                                                                "               ON ( FL.LOC_NBR = Q.FL_NBR\r\n" +
                                                                "                    AND FL.CAN = Q.ACCOUNT_NBR) ";

        /// <summary>
        /// Unfiltered base for getMcsCloseAccountQueueDtos; the alias Q is required because the
        /// appended filter clauses refer to Q columns.
        /// </summary>
        private static string SQL_SEARCH_MCS_CLOSE_ACCOUNT_QUEUE = "Select * from " + BasicDao.SCHEMA_TRANS + ".MCS_CLOSE_ACCOUNT_QUEUE Q";

        /// <summary>
        /// Accepts only letters, digits, underscore, dot, comma and whitespace. A sort expression
        /// such as "RETURN_YEAR DESC, FL_NBR" passes, while any text containing a semicolon, quote
        /// or parenthesis fails and is replaced by the default sort before being pasted into ORDER
        /// BY.
        /// </summary>
        private static readonly Regex SAFE_SORT_EXPRESSION = new Regex(@"^[A-Za-z0-9_.,\s]+$");

        /// <summary>
        /// All database access goes through the supplied IDao; the instance keeps no connection
        /// between calls.
        /// </summary>
        public McsCloseAccountQueueDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsCloseAccountQueueDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Writes one queue row from every DTO field. Duplicate-key or constraint errors from the
        /// database arrive as a DbException and are rethrown as a DaoException.
        /// </summary>
        public void insertMcsCloseAccountQueueDto(McsCloseAccountQueueDto mcsCloseAccountQueueDto)
        {
            logger.debug("Entering McsCloseAccountQueueDaoSql.insertMcsCloseAccountQueueDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_CLOSE_ACCOUNT_QUEUE);
                // Asks for fifteen parameter slots; the idx counter below must end at exactly this
                // number, one slot per PopulateIDbDataParameter call.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 15);

                int idx = 0;
                // Parameters are matched to the @ placeholders by name, so this order only has to
                // agree with the slot count, not with the column order in the SQL.
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "ACCOUNT_NBR", mcsCloseAccountQueueDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "AMENDMENT_NBR", mcsCloseAccountQueueDto.AmendmentNbr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "APP_TYPE_IND", mcsCloseAccountQueueDto.AppTypeInd);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "CREATE_TS", mcsCloseAccountQueueDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "FL_NBR", mcsCloseAccountQueueDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "FUEL_TYPE", mcsCloseAccountQueueDto.FuelType);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "LAST_UPD_TS", mcsCloseAccountQueueDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "LAST_UPD_USERID", mcsCloseAccountQueueDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "OFFICE_ID", mcsCloseAccountQueueDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "RETURN_QTR", mcsCloseAccountQueueDto.ReturnQtr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "RETURN_YEAR", mcsCloseAccountQueueDto.ReturnYear);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "STATUS_IND", mcsCloseAccountQueueDto.StatusInd);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "SUBMITTED_DT", mcsCloseAccountQueueDto.SubmittedDt);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "USERID", mcsCloseAccountQueueDto.Userid);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "WORKSTATION_ID", mcsCloseAccountQueueDto.WorkstationId);

                // Parameters are only attached to the command here, after all slots are filled,
                // and just before execution.
                _daoImpl.AddRange(cmd, parms);
                cmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                // Logs the whole DTO through SerializationUtil.InvokeMethods so the failing data
                // is visible, then rethrows a DaoException that keeps the DbException as its inner
                // exception; exceptions of any other type are not caught and pass through
                // unlogged.
                this.logger.fatal("Exception in McsCloseAccountQueueDaoSql.insertMcsCloseAccountQueueDto()-Data[" + SerializationUtil.InvokeMethods(mcsCloseAccountQueueDto) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCloseAccountQueueDaoSql.insertMcsCloseAccountQueueDto():" + dbe.Message, dbe);
            }
            finally
            {
                // Runs on success and on failure alike, so the command and connection are released
                // even when the DaoException is thrown.
                if (cmd != null) { cmd.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting McsCloseAccountQueueDaoSql.insertMcsCloseAccountQueueDto()");
        }

        /// <summary>
        /// Returns the row matching all seven key values, or null when none matches. If several
        /// rows match, only the first one the reader returns is mapped.
        /// </summary>
        public McsCloseAccountQueueDto getMcsCloseAccountQueueDto(int accountNbr, int amendmentNbr, short flNbr, string fuelType, short returnQtr, short returnYear, string appTypeInd)
        {
            logger.debug("Entering McsCloseAccountQueueDaoSql.getMcsCloseAccountQueueDto()");
            // Built only so that the catch block can log the inputs; it plays no part in the query
            // itself.
            var parameterList = new Dictionary<string, object>
            {
                { "accountNbr", accountNbr },
                { "amendmentNbr", amendmentNbr },
                { "flNbr", flNbr },
                { "fuelType", fuelType },
                { "returnQtr", returnQtr },
                { "returnYear", returnYear },
                { "appTypeInd", appTypeInd },
            };
            
            McsCloseAccountQueueDto dto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_CLOSE_ACCOUNT_QUEUE);
                // Seven slots, one for each placeholder in SQL_GET_MCS_CLOSE_ACCOUNT_QUEUE.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 7);

                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "AMENDMENT_NBR", amendmentNbr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "FUEL_TYPE", fuelType);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "RETURN_QTR", returnQtr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "RETURN_YEAR", returnYear);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "APP_TYPE_IND", appTypeInd);

                _daoImpl.AddRange(cmd, parms);
                // Select * returns every table column, which rsToDto then reads by name.
                dr = cmd.ExecuteReader();
                

                // An if rather than a loop: at most one row is read, and dto stays null when the
                // reader is empty.
                if (dr.Read())
                {
                    dto = rsToDto(dr);
                }
            }
            catch (DbException dbe)
            {
                // Logs the key values collected in parameterList, since there is no DTO to
                // serialize here.
                this.logger.fatal("Exception in McsCloseAccountQueueDaoSql.getMcsCloseAccountQueueDto()-Data[" + SerializationUtil.GiveStringOfParas(parameterList) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCloseAccountQueueDaoSql.getMcsCloseAccountQueueDto():" + dbe.Message, dbe);
            }
            finally
            {
                // Releases the command, reader and connection whether the read succeeded or
                // failed.
                if (cmd != null) { cmd.Dispose(); }
                if (dr != null) { dr.Close(); }
                if (conn != null) { conn.Close(); }
            }
            
            logger.debug("Exiting McsCloseAccountQueueDaoSql.getMcsCloseAccountQueueDto()");
            return dto;
        }

        /// <summary>
        /// Rewrites the status and audit columns of the row whose seven key values are carried in
        /// the DTO. The affected-row count is not checked, so a DTO that matches no row produces no
        /// error and changes nothing.
        /// </summary>
        public void updateMcsCloseAccountQueueDto(McsCloseAccountQueueDto mcsCloseAccountQueueDto)
        {
            logger.debug("Entering McsCloseAccountQueueDaoSql.updateMcsCloseAccountQueueDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_CLOSE_ACCOUNT_QUEUE);
                // Twelve slots: five SET columns plus the seven WHERE columns.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 12);

                int idx = 0;
                // APP_TYPE_IND is bound first here but used last in the SQL; binding is by name,
                // so the position does not matter.
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "APP_TYPE_IND", mcsCloseAccountQueueDto.AppTypeInd);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "LAST_UPD_TS", mcsCloseAccountQueueDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "LAST_UPD_USERID", mcsCloseAccountQueueDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "OFFICE_ID", mcsCloseAccountQueueDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "STATUS_IND", mcsCloseAccountQueueDto.StatusInd);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "WORKSTATION_ID", mcsCloseAccountQueueDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "ACCOUNT_NBR", mcsCloseAccountQueueDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "AMENDMENT_NBR", mcsCloseAccountQueueDto.AmendmentNbr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "FL_NBR", mcsCloseAccountQueueDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "FUEL_TYPE", mcsCloseAccountQueueDto.FuelType);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "RETURN_QTR", mcsCloseAccountQueueDto.ReturnQtr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "RETURN_YEAR", mcsCloseAccountQueueDto.ReturnYear);

                _daoImpl.AddRange(cmd, parms);
                // The count returned by ExecuteNonQuery is discarded.
                cmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                this.logger.fatal("Exception in McsCloseAccountQueueDaoSql.updateMcsCloseAccountQueueDto()-Data[" + SerializationUtil.InvokeMethods(mcsCloseAccountQueueDto) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCloseAccountQueueDaoSql.updateMcsCloseAccountQueueDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting McsCloseAccountQueueDaoSql.updateMcsCloseAccountQueueDto()");
        }

        /// <summary>
        /// Deletes the row matching all seven key values. Because the affected-row count is
        /// ignored, deleting a row that does not exist completes without error.
        /// </summary>
        public void deleteMcsCloseAccountQueueDto(int accountNbr, int amendmentNbr, short flNbr, string fuelType, short returnQtr, short returnYear, string appTypeInd)
        {
            logger.debug("Entering McsCloseAccountQueueDaoSql.deleteMcsCloseAccountQueueDto()");
            var parameterList = new Dictionary<string, object>
            {
                { "accountNbr", accountNbr },
                { "amendmentNbr", amendmentNbr },
                { "flNbr", flNbr },
                { "fuelType", fuelType },
                { "returnQtr", returnQtr },
                { "returnYear", returnYear },
                { "appTypeInd", appTypeInd },
            };
            
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_CLOSE_ACCOUNT_QUEUE);
                // Seven slots, matching the seven WHERE placeholders of
                // SQL_DELETE_MCS_CLOSE_ACCOUNT_QUEUE.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 7);
                
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "AMENDMENT_NBR", amendmentNbr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "FUEL_TYPE", fuelType);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "RETURN_QTR", returnQtr);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "RETURN_YEAR", returnYear);
                _daoImpl.PopulateIDbDataParameter(parms[idx++], "APP_TYPE_IND", appTypeInd);

                _daoImpl.AddRange(cmd, parms);
                // Any rows matching the seven values are removed; ExecuteNonQuery's row count is
                // not returned to the caller.
                cmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                this.logger.fatal("Exception in McsCloseAccountQueueDaoSql.deleteMcsCloseAccountQueueDto()-Data[" + SerializationUtil.GiveStringOfParas(parameterList) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCloseAccountQueueDaoSql.deleteMcsCloseAccountQueueDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting McsCloseAccountQueueDaoSql.deleteMcsCloseAccountQueueDto()");
        }        
        
        /// <summary>
        /// Paged inquiry over IFTA queue rows. Pass accountNbr below zero, a blank queueStatus, or
        /// DateTime.MinValue for either date to skip that filter. When totalCount is -1 on entry,
        /// the full match count is computed and written back through the ref; otherwise the
        /// caller's value is passed to givePaged unchanged, so later pages can skip the count
        /// query.
        /// </summary>
        public DataSet SelectCloseAccountQueueInquiry(int accountNbr, string queueStatus, DateTime fromDate, DateTime toDate, int currentindex, string sortExpression, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering McsCloseAccountQueueDaoSql.SelectCloseAccountQueueInquiry()");
            var parameterList = new Dictionary<string, object>
             {
                 {"accountNbr", accountNbr},
                 {"queueStatus", queueStatus},
                 {"fromDate", fromDate},
                 {"flNbr", toDate},
             };
            // The direction comes from the enum, so only ASC or DESC is ever appended after the
            // sort expression.
            string sortDirection = SortDirection == Utility.Standard.Vo.Enterprise.SortDirection.Ascending ? "ASC" : "DESC";
            // A blank or rejected expression falls back to the default. With Ascending, that
            // default yields "ORDER BY CAN, RETURN_YEAR, CREATE_TS desc , FL_NBR ASC", so the
            // direction applies only to the last column, while CREATE_TS stays descending.
            sortExpression = StringUtil.isEmptyTrim(sortExpression) || !SAFE_SORT_EXPRESSION.IsMatch(sortExpression) ? "CAN, RETURN_YEAR, CREATE_TS desc , FL_NBR" : sortExpression;
            string queryForIFTA = CloseAccountQueueInquiryForIFTA;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            // The adapter is created before the try and has no SelectCommand until givePaged
            // supplies one.
            IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
            DataSet ds = new DataSet();

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                string Database_Query = "";
                int paramCount = 0;
                // Each active filter adds one clause and raises paramCount by one. The parameter
                // block below must test the same conditions in the same order; otherwise slots go
                // unfilled or the index runs past the array.
                if (accountNbr >= 0) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.ACCOUNT_NBR = @ACCOUNT_NBR"); paramCount++; }
                if (!String.IsNullOrWhiteSpace(queueStatus)) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.STATUS_IND = @STATUS_IND"); paramCount++; }
                if (fromDate != DateTime.MinValue) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.SUBMITTED_DT >= @FROM_DATE"); paramCount++; }
                if (toDate != DateTime.MinValue) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.SUBMITTED_DT <= @TO_DATE"); paramCount++; }

                // The IFTA license flag and the 'IF' application type are always added after the
                // optional filters, followed by ORDER BY with the checked sort expression and
                // direction.
                Database_Query += " AND TR.CAN_IFTA_LICENSE_F = 'Y' AND APP_TYPE_IND='IF' ORDER BY " + sortExpression + " " + sortDirection;
                String query = queryForIFTA + Database_Query;

                cmd = _daoImpl.CreateIDbCommand(conn, query);
                // The slot count equals the number of filters that passed their tests above, so
                // zero filters yields an empty parameter array.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                int Param_Cntr = 0;
                // Fills slots in the same order the clauses were added; Param_Cntr should equal
                // paramCount when this block ends.
                if (accountNbr >= 0) { _daoImpl.PopulateIDbDataParameter(parms[Param_Cntr++], "ACCOUNT_NBR", accountNbr); }
                if (!String.IsNullOrWhiteSpace(queueStatus)) { _daoImpl.PopulateIDbDataParameter(parms[Param_Cntr++], "STATUS_IND", queueStatus); }

                if (fromDate != DateTime.MinValue) { _daoImpl.PopulateIDbDataParameter(parms[Param_Cntr++], "FROM_DATE", fromDate); }
                if (toDate != DateTime.MinValue) { _daoImpl.PopulateIDbDataParameter(parms[Param_Cntr++], "TO_DATE", toDate); }

                // With -1 as a sentinel, the count query runs on the first request only; later
                // pages pass back the stored total.
                if (totalCount == -1) { totalCount = _daoImpl.givePagedCount(conn, parms, query); }
                // givePaged receives the full query text together with the page start, page size,
                // sort and total. It builds the SelectCommand the adapter fills from; the cmd
                // created above is only the source of the parameter objects and is disposed in
                // finally.
                adapter.SelectCommand = _daoImpl.givePaged(conn, parms, query, currentindex, count, sortExpression, sortDirection, totalCount);
                adapter.Fill(ds);
            }
            catch (DbException dbe)
            {
                this.logger.fatal("Exception in McsCloseAccountQueueDaoSql.SelectCloseAccountQueueInquiry()-Data[" + SerializationUtil.GiveStringOfParas(parameterList) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCloseAccountQueueDaoSql.SelectCloseAccountQueueInquiry():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting McsCloseAccountQueueDaoSql.SelectCloseAccountQueueInquiry()");
            return ds;
        }

        /// <summary>
        /// Fuel-tax version of the paged inquiry. It follows the same filter, sort and totalCount
        /// rules as SelectCloseAccountQueueInquiry, but uses the MCS_FT query and different fixed
        /// conditions.
        /// </summary>
        public DataSet SelectCloseAccountQueueInquiryForFTAX(int accountNbr, String queueStatus, DateTime fromDate, DateTime toDate, int currentindex, String sortExpression, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering McsCloseAccountQueueDaoSql.SelectCloseAccountQueueInquiryForFTAX()");
            var parameterList = new Dictionary<string, object>
             {
                 {"accountNbr", accountNbr},
                 {"queueStatus", queueStatus},
                 {"fromDate", fromDate},
                 {"flNbr", toDate},
             };
            String sortDirection = SortDirection == Utility.Standard.Vo.Enterprise.SortDirection.Ascending ? "ASC" : "DESC";
            // Falls back to a default that ends in LOC_NBR instead of FL_NBR. For example, with
            // Descending this produces "CAN, RETURN_YEAR, CREATE_TS desc , LOC_NBR DESC".
            sortExpression = StringUtil.isEmptyTrim(sortExpression) || !SAFE_SORT_EXPRESSION.IsMatch(sortExpression) ? "CAN, RETURN_YEAR, CREATE_TS desc , LOC_NBR" : sortExpression;

            string queryForFTAX = CloseAccountQueueInquiryForFTAX;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
            DataSet ds = new DataSet();

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                String Database_Query = "";
                int paramCount = 0;
                // Filter clauses and paramCount follow the same pattern as the IFTA inquiry, and
                // must stay in step with the population block below.
                if (accountNbr >= 0) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.ACCOUNT_NBR = @ACCOUNT_NBR"); paramCount++; }
                if (!String.IsNullOrWhiteSpace(queueStatus)) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.STATUS_IND = @STATUS_IND"); paramCount++; }
                if (fromDate != DateTime.MinValue) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.SUBMITTED_DT >= @FROM_DATE"); paramCount++; }
                if (toDate != DateTime.MinValue) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.SUBMITTED_DT <= @TO_DATE"); paramCount++; }

                // Limits results to returns with CANCELLATION_F = 'Y' whose application type is
                // CNG or LPG. The parentheses keep the OR from escaping the other conditions.
                Database_Query += " AND TR.CANCELLATION_F = 'Y' AND (APP_TYPE_IND='CNG' OR APP_TYPE_IND='LPG')  ORDER BY " + sortExpression + " " + sortDirection;
                String query = queryForFTAX + Database_Query;

                cmd = _daoImpl.CreateIDbCommand(conn, query);
                // Sized from paramCount, so it holds exactly one slot per active filter.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                int Param_Cntr = 0;
                if (accountNbr >= 0) { _daoImpl.PopulateIDbDataParameter(parms[Param_Cntr++], "ACCOUNT_NBR", accountNbr); }
                if (!String.IsNullOrWhiteSpace(queueStatus)) { _daoImpl.PopulateIDbDataParameter(parms[Param_Cntr++], "STATUS_IND", queueStatus); }

                if (fromDate != DateTime.MinValue) { _daoImpl.PopulateIDbDataParameter(parms[Param_Cntr++], "FROM_DATE", fromDate); }
                if (toDate != DateTime.MinValue) { _daoImpl.PopulateIDbDataParameter(parms[Param_Cntr++], "TO_DATE", toDate); }

                // Same sentinel rule as the IFTA inquiry: the total is computed only when the
                // caller passes -1.
                if (totalCount == -1) { totalCount = _daoImpl.givePagedCount(conn, parms, query); }
                adapter.SelectCommand = _daoImpl.givePaged(conn, parms, query, currentindex, count, sortExpression, sortDirection, totalCount);
                adapter.Fill(ds);
            }
            catch (DbException dbe)
            {
                this.logger.fatal("Exception in McsCloseAccountQueueDaoSql.SelectCloseAccountQueueInquiryForFTAX()-Data[" + SerializationUtil.GiveStringOfParas(parameterList) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCloseAccountQueueDaoSql.SelectCloseAccountQueueInquiryForFTAX():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting McsCloseAccountQueueDaoSql.SelectCloseAccountQueueInquiryForFTAX()");
            return ds;
        }        
        
        /// <summary>
        /// Returns all queue rows matching the given filters, as a list that is empty (never null)
        /// when nothing matches. Each argument switches its filter off with its own sentinel: below
        /// zero for accountNbr, -1 or less for amendmentNbr, zero or less for flNbr, returnQtr and
        /// returnYear, blank for the strings, and DateTime.MinValue for createTs.
        /// </summary>
        public List<McsCloseAccountQueueDto> getMcsCloseAccountQueueDtos(int accountNbr, int amendmentNbr, short flNbr, string fuelType, short returnQtr, short returnYear, string QueueStatus, string appType, string userid, DateTime createTs)
        {
            logger.debug("Entering McsCloseAccountQueueDaoSql.getMcsCloseAccountQueueDtos()");
            var parameterList = new Dictionary<string, object>
            {
                { "accountNbr", accountNbr},
                { "amendmentNbr", amendmentNbr},
                { "flNbr", flNbr},
                { "fuelType", fuelType},
                { "returnQtr", returnQtr},
                { "returnYear", returnYear},
                { "QueueStatus", QueueStatus},
                { "appType", appType},
                { "userid", userid},
                { "createTs", createTs},
            };

            // Created before the query runs, so a search with no matches returns this empty list.
            List<McsCloseAccountQueueDto> dtos = new List<McsCloseAccountQueueDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            string Database_Query = "";
            int paramCount = 0;
            // Clause building happens before the try, so no connection is opened until the full
            // query text is known.
            if (accountNbr >= 0) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.ACCOUNT_NBR = @ACCOUNT_NBR"); paramCount++; }
            // amendmentNbr > -1 matches the >= 0 test on accountNbr; an amendment number of 0 is a
            // real filter value, not a skip.
            if (amendmentNbr > -1) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.AMENDMENT_NBR = @AMENDMENT_NBR"); paramCount++; }
            // Removes the milliseconds from the stored CREATE_TS before comparing. A row stored at
            // 10:15:30.457 compares as 10:15:30.000, so it matches a createTs of 10:15:30. A
            // createTs that carries its own milliseconds can never equal a truncated value and
            // matches no row.
            if (createTs != DateTime.MinValue) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "DATEADD(ms, -DATEPART(ms, Q.CREATE_TS), Q.CREATE_TS) = @CREATE_TS"); paramCount++; }
            // Unlike account and amendment, a value of 0 here means no filter, so rows with FL_NBR
            // 0 cannot be selected by this argument.
            if (flNbr > 0) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.FL_NBR = @FL_NBR"); paramCount++; }
            if (!String.IsNullOrWhiteSpace(fuelType)) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.FUEL_TYPE = @FUEL_TYPE"); paramCount++; }
            if (returnQtr > 0) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.RETURN_QTR = @RETURN_QTR"); paramCount++; }
            if (returnYear > 0) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.RETURN_YEAR = @RETURN_YEAR"); paramCount++; }
            // The userid, status and application-type filters each apply only when the argument
            // contains a non-whitespace character.
            if (!String.IsNullOrWhiteSpace(userid)) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.USERID = @USERID"); paramCount++; }
            if (!String.IsNullOrWhiteSpace(QueueStatus)) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.STATUS_IND = @STATUS_IND"); paramCount++; }
            if (!String.IsNullOrWhiteSpace(appType)) { Database_Query = ConcateSqlQueryUtil.concateSqlQuery(Database_Query, "Q.APP_TYPE_IND = @APP_TYPE_IND"); paramCount++; }

            try
            {
                // With every filter skipped, the query is just SQL_SEARCH_MCS_CLOSE_ACCOUNT_QUEUE
                // and returns the whole table.
                String query = SQL_SEARCH_MCS_CLOSE_ACCOUNT_QUEUE + Database_Query;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, query);

                // paramCount was fixed while the clauses were built, so this array has one slot
                // per appended placeholder.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                int idx = 0;
                // These tests repeat the clause conditions above in identical order; changing one
                // list without the other misaligns idx with the array.
                if (accountNbr >= 0) _daoImpl.PopulateIDbDataParameter(parms[idx++], "ACCOUNT_NBR", accountNbr);
                if (amendmentNbr > -1) _daoImpl.PopulateIDbDataParameter(parms[idx++], "AMENDMENT_NBR", amendmentNbr);
                if (createTs != DateTime.MinValue) _daoImpl.PopulateIDbDataParameter(parms[idx++], "CREATE_TS", createTs);
                if (flNbr > 0) _daoImpl.PopulateIDbDataParameter(parms[idx++], "FL_NBR", flNbr);
                if (!String.IsNullOrWhiteSpace(fuelType)) _daoImpl.PopulateIDbDataParameter(parms[idx++], "FUEL_TYPE", fuelType);
                if (returnQtr > 0) _daoImpl.PopulateIDbDataParameter(parms[idx++], "RETURN_QTR", returnQtr);
                if (returnYear > 0) _daoImpl.PopulateIDbDataParameter(parms[idx++], "RETURN_YEAR", returnYear);
                if (!String.IsNullOrWhiteSpace(userid)) _daoImpl.PopulateIDbDataParameter(parms[idx++], "USERID", userid);
                if (!String.IsNullOrWhiteSpace(QueueStatus)) _daoImpl.PopulateIDbDataParameter(parms[idx++], "STATUS_IND", QueueStatus);
                if (!String.IsNullOrWhiteSpace(appType)) _daoImpl.PopulateIDbDataParameter(parms[idx++], "APP_TYPE_IND", appType);

                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();
                // Every row is mapped, in whatever order the database returns them, since this
                // query has no ORDER BY.
                while (dr.Read())
                {
                    dtos.Add(rsToDto(dr));
                }
            }
            catch (DbException dbe)
            {
                this.logger.fatal("Exception in McsCloseAccountQueueDaoSql.getMcsCloseAccountQueueDtos()-Data[" + SerializationUtil.GiveStringOfParas(parameterList) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsCloseAccountQueueDaoSql.getMcsCloseAccountQueueDtos():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
                if (dr != null) { dr.Close(); }
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting McsCloseAccountQueueDaoSql.getMcsCloseAccountQueueDtos()");
            return dtos;
        }

        /// <summary>
        /// Maps the reader's current row to a new DTO by column name, so it works with any result
        /// that includes these fifteen columns, including Select *. It must be called only after
        /// Read() has returned true.
        /// </summary>
        private McsCloseAccountQueueDto rsToDto(IDataReader dr)
        {
            McsCloseAccountQueueDto dto = null;
            // A null reader yields a null DTO rather than an exception.
            if (dr != null)
            {
                dto = new McsCloseAccountQueueDto();
                // Each typed getter on _daoImpl reads one named column; the getter's type follows
                // the DTO property, such as short for FL_NBR, RETURN_QTR and RETURN_YEAR.
                dto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                dto.AmendmentNbr = _daoImpl.getIntValue(dr, "AMENDMENT_NBR");
                dto.AppTypeInd = _daoImpl.getStringValue(dr, "APP_TYPE_IND");
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                dto.FuelType = _daoImpl.getStringValue(dr, "FUEL_TYPE");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                dto.ReturnQtr = _daoImpl.getShortValue(dr, "RETURN_QTR");
                dto.ReturnYear = _daoImpl.getShortValue(dr, "RETURN_YEAR");
                dto.StatusInd = _daoImpl.getStringValue(dr, "STATUS_IND");
                dto.SubmittedDt = _daoImpl.getDateTimeValue(dr, "SUBMITTED_DT");
                dto.Userid = _daoImpl.getStringValue(dr, "USERID");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return dto;
        }
    }
}
