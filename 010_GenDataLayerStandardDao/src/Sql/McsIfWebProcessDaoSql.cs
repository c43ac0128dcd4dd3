/*
 * Reads and writes rows of the MCS_IF_WEB_PROCESS table through an injected IDao, which supplies
 * connections, commands, parameter arrays, paged queries and typed column readers. Inserts take a
 * UID1 from a database sequence when the DTO carries none. Single-row reads map the first matching
 * row to a McsIfWebProcessDto through rsToDto. Updates and deletes address rows by account, fleet,
 * year, quarter and amendment values. The two search methods pick one of two joined queries by
 * application type, add optional filters, check the sort text, count matches when asked and fill a
 * DataSet with one page. Each method that touches the database opens its own connection and closes
 * it in a finally block, so calls share no connection state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implementation of the McsIfWebProcessDao used to connect
    /// and process the McsIfWebProcess object from the SQL Server database.
    /// 
    /// 
    /// </summary>
    public class McsIfWebProcessDaoSql : BasicDao, McsIfWebProcessDao
    {
        #region Constructors

        /// <summary>
        /// Keeps the IDao that every query in this class goes through. The _daoImpl, logger and
        /// _isInitialized fields are not declared here, so they come from BasicDao. A null IDao is
        /// not rejected here; it shows up later as a failure on the first database call.
        /// </summary>
        public McsIfWebProcessDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new Utility.Standard.Util.AppLogger(typeof(McsIfWebProcessDaoSql));
            this._isInitialized = true;
        }


        #endregion

        #region SQL Constants

        /// <summary>
        /// Lists 19 columns and 19 named placeholders in matching order, and
        /// insertMcsIfWebProcessDto asks for exactly 19 parameters, so adding or removing a column
        /// means changing this text and that count together. The schema name from BasicDao is
        /// joined in once, when the static field is initialized.
        /// </summary>
        private static string SQL_INSERT_MCS_IF_WEB_PROCESS =
            @"Insert into " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_WEB_PROCESS
            (CAN,
            FL_NBR,
            RETURN_YEAR,
            RETURN_QTR,
            AMENDMENT_NBR,
            WEB_USERID,
            CREATE_TS,
            UID1,
            FUEL_TYPE,
            SUP_TYPE_IND,
            APP_TYPE_IND,
            STATUS_IND,
            SUBMITTED_DT,
            MCS_COMMENT,
            SRVC_LOCATION,
            WORKSTATION_ID,
            LAST_UPD_TS,
            LAST_UPD_USERID,
            OFFICE_ID)
            values
            (@CAN, @FL_NBR, @RETURN_YEAR, @RETURN_QTR, @AMENDMENT_NBR, @WEB_USERID, @CREATE_TS, @UID1, @FUEL_TYPE, @SUP_TYPE_IND, @APP_TYPE_IND, @STATUS_IND, @SUBMITTED_DT, @MCS_COMMENT, @SRVC_LOCATION, @WORKSTATION_ID, @LAST_UPD_TS, @LAST_UPD_USERID, @OFFICE_ID)";


        /// <summary>
        /// Matches on the five key columns plus UID1. getMcsIfWebProcessDto binds all six values
        /// and maps only the first row returned.
        /// </summary>
        private static string SQL_GET_MCS_IF_WEB_PROCESS1 = "Select * from " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_WEB_PROCESS
            WHERE CAN = @CAN
                AND FL_NBR = @FL_NBR
                AND RETURN_YEAR = @RETURN_YEAR
                AND RETURN_QTR = @RETURN_QTR
                AND AMENDMENT_NBR = @AMENDMENT_NBR
                AND UID1 = @UID1 ";


        /// <summary>
        /// Sets eight columns and filters on CAN, FL_NBR, RETURN_YEAR, RETURN_QTR and
        /// AMENDMENT_NBR. UID1 is not in the WHERE clause, so every row sharing those five values
        /// is changed at once. CREATE_TS, UID1, FUEL_TYPE, SUP_TYPE_IND, APP_TYPE_IND and
        /// WORKSTATION_ID are never changed by an update. updateMcsIfWebProcessDto may append a
        /// FUEL_TYPE condition to narrow the match.
        /// </summary>
        private static String SQL_UPDATE_MCS_IF_WEB_PROCESS = @"Update " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_WEB_PROCESS
            SET WEB_USERID = @WEB_USERID,
                MCS_COMMENT =@MCS_COMMENT,
                STATUS_IND = @STATUS_IND,
                SUBMITTED_DT = @SUBMITTED_DT,
                SRVC_LOCATION = @SRVC_LOCATION,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID
            WHERE CAN = @CAN
                AND FL_NBR = @FL_NBR
                AND RETURN_YEAR = @RETURN_YEAR
                AND RETURN_QTR = @RETURN_QTR
                AND AMENDMENT_NBR = @AMENDMENT_NBR
                ";

        /// <summary>
        /// Removes a row only when all seven values match, WEB_USERID included. A request carrying
        /// another user id deletes nothing and raises no error.
        /// </summary>
        private static String SQL_DELETE_MCS_IF_WEB_PROCESS = "Delete from " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_WEB_PROCESS
            WHERE CAN = @CAN
                AND FL_NBR = @FL_NBR
                AND RETURN_YEAR = @RETURN_YEAR
                AND RETURN_QTR = @RETURN_QTR
                AND AMENDMENT_NBR = @AMENDMENT_NBR
                AND UID1 = @UID1               
                AND WEB_USERID = @WEB_USERID ";

        /// <summary>
        /// Draws the next value from a SQL Server sequence object. Each call uses up one number
        /// even if the insert that receives it later fails, which leaves a gap in UID1 values.
        /// </summary>
        private static String SQL_GET_UID1_FOR_WEB_PROC = "SELECT NEXT VALUE FOR " + BasicDao.IftaSCHEMA_TRANS + ".SEQ_MCS_IF_WEB_PROCESS__UID1 AS seq";

        /// <summary>
        /// ISNULL turns the NULL that MAX gives on an empty table into 0, so getMaxUid returns 0
        /// there instead of failing to convert DBNull. Unlike the other SQL texts, this is an
        /// instance field and is built for each object.
        /// </summary>
        private string GET_MAX_UID = "SELECT ISNULL( MAX(UID1) , 0) maxid FROM " + BasicDao.IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS ";

        /// <summary>
        /// Used when the application type is F. SUP_STAT_IND comes from the tax return row when
        /// SUP_TYPE_IND is TAX, and from the supplement row otherwise. Both of those tables are
        /// left-joined, so a missing match gives NULL and does not drop the web row. The inner join
        /// on MCS_IF_FL does drop web rows that have no fleet row for the same CAN, fleet and year.
        /// The text ends in a WHERE clause that the search methods extend.
        /// </summary>
        public static string SQL_SEARCH_WEB_INFORMATION_IFTA = @"SELECT (CASE WHEN WEB.SUP_TYPE_IND='TAX' THEN  TAX.RETURN_STATUS ELSE SUP.SUP_STAT_IND END ) AS SUP_STAT_IND,
                    WEB.CAN,
                    WEB.FL_NBR,
                    WEB.RETURN_YEAR,
                    WEB.RETURN_QTR,
                    WEB.AMENDMENT_NBR,
                    WEB.WEB_USERID,
                    WEB.CREATE_TS,
                    WEB.UID1,
                    WEB.FUEL_TYPE,
                    WEB.SUP_TYPE_IND,
                    WEB.APP_TYPE_IND,
                    WEB.STATUS_IND,
                    WEB.SUBMITTED_DT,
                    WEB.MCS_COMMENT,
                    WEB.SRVC_LOCATION,
                    WEB.WORKSTATION_ID,
                    WEB.LAST_UPD_TS,
                    WEB.LAST_UPD_USERID,
                    WEB.SUPPORT_USERID,
                    WEB.OFFICE_ID,
                    FL.REGISTRANT_NAME REGISTRANT_NAME
                    FROM " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_WEB_PROCESS WEB
                    INNER JOIN " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_FL FL
                    ON FL.CAN = WEB.CAN
                    AND FL.FL_NBR = WEB.FL_NBR 
                    AND FL.FL_EXP_CCYY = WEB.RETURN_YEAR  
               LEFT OUTER JOIN " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_SUP SUP
               ON SUP.CAN  = WEB.CAN
               AND SUP.FL_NBR      = WEB.FL_NBR
               AND SUP.FL_EXP_CCYY = WEB.RETURN_YEAR 
               AND SUP.SUP_NBR     = WEB.AMENDMENT_NBR
               LEFT OUTER JOIN " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN TAX
               ON TAX.CAN = WEB.CAN
               AND TAX.FL_NBR = WEB.FL_NBR 
               AND TAX.RETURN_YEAR = WEB.RETURN_YEAR  
               AND TAX.RETURN_QTR = WEB.RETURN_QTR  
               AND TAX.FUEL_TYPE = WEB.FUEL_TYPE  
               AND TAX.AMENDMENT_NBR = WEB.AMENDMENT_NBR  
               WHERE WEB.STATUS_IND NOT IN ('DEL')";

        /// <summary>
        /// Used for every application type other than F. It joins the fuel-tax location table on
        /// FL_NBR equal to LOC_NBR and exposes REG_NAME under the same REGISTRANT_NAME alias as the
        /// IFTA query, so callers see one column name. It has no SUP_STAT_IND column. Rows with
        /// status DEL are left out here too.
        /// </summary>
        public static string SQL_SEARCH_WEB_INFORMATION_FTAX = @" SELECT WEB.CAN,
                    WEB.FL_NBR,
                    WEB.RETURN_YEAR,
                    WEB.RETURN_QTR,
                    WEB.AMENDMENT_NBR,
                    WEB.WEB_USERID,
                    WEB.CREATE_TS,
                    WEB.UID1,
                    WEB.FUEL_TYPE,
                    WEB.SUP_TYPE_IND,
                    WEB.APP_TYPE_IND,
                    WEB.STATUS_IND,
                    WEB.SUBMITTED_DT,
                    WEB.MCS_COMMENT,
                    WEB.SRVC_LOCATION,
                    WEB.WORKSTATION_ID,
                    WEB.LAST_UPD_TS,
                    WEB.LAST_UPD_USERID,
                    WEB.SUPPORT_USERID,
                    WEB.OFFICE_ID,
                    FL.REG_NAME REGISTRANT_NAME
                    FROM " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_WEB_PROCESS WEB
                    INNER JOIN " + BasicDao.FuelTaxSCHEMA_TRANS + @".MCS_FT_LOCATION FL
                    ON FL.CAN = WEB.CAN
                    AND FL.LOC_NBR = WEB.FL_NBR  
                    WHERE WEB.STATUS_IND NOT IN ('DEL') ";

        /// <summary>
        /// Has no WHERE clause of its own. getIfWebProcessDto appends the conditions it builds, and
        /// with no conditions the statement reads the whole table.
        /// </summary>
        private static string SQL_GET_IF_WEB_PROCESS_DETAIL = "Select * from " + BasicDao.IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS ";

        #endregion


        #region Public Methods

        /// <summary>
        /// Gets the UID1 from the Server for the given record.
        /// </summary>
        /// <returns>The UID1 of the record if successfull, 
        /// -1 if no value was returned.</returns>
        public int getUid()
        {
            logger.debug("Entering McsIfWebProcessDaoSql.getUid()");

            // Stays -1 when the sequence query returns no row. insertMcsIfWebProcessDto would then
            // store -1 as UID1, since it does not check the result.
            int uid1 = -1;

            // Initial Values.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {

                // Get a database connection
                conn = _daoImpl.getDatabaseConnection();

                // Create the command object
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_UID1_FOR_WEB_PROC);

                // Execute the query with the appropriate parameters.
                dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    // Convert.ToInt32 throws OverflowException when the sequence value is above
                    // Int32.MaxValue. The catch below takes that and rethrows it.
                    uid1 = Convert.ToInt32(dr["seq"]);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIfWebProcessDaoSql.getUid()" + ex.Message, ex);
                // Rethrows as a plain Exception, not DaoException, and keeps the original as the
                // inner exception. insertMcsIfWebProcessDto catches this and wraps it again as
                // DaoException.
                throw new Exception("Exception in McsIfWebProcessDaoSql.getUid()" + ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, releasing reader, command and connection in the
                // reverse order of creation. Each null check covers a failure that happened before
                // that object was made.
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            // Reached only when no exception escaped. A failure leaves through the throw above,
            // after the finally block has run.
            logger.debug("Exiting McsIfWebProcessDaoSql.getUid()");

            return uid1;
        }


        /// <summary>
        /// Returns the largest UID1 in the table, or 0 when the table is empty, from a scalar query
        /// on its own connection. The value reflects only the moment of the query, so two callers
        /// can read the same maximum.
        /// </summary>
        public int getMaxUid()
        {
            logger.debug("Entering in McsIfWebProcessDaoSql.getMaxUid()");
            int maxUID = 0;

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                // Get a database connection
                conn = _daoImpl.getDatabaseConnection();

                // Create the command object
                cmd = _daoImpl.CreateIDbCommand(conn, GET_MAX_UID);


                // Execute the query with the appropriate parameters.

                maxUID = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception e)
            {
                // Logs the failure with the exception attached and rethrows a plain Exception that
                // carries the original as its inner exception.
                logger.fatal("Exception in  McsIfWebProcessDaoSql.getMaxUid()-" + e.Message, e);
                throw new Exception("Exception in McsIfWebProcessDaoSql.getMaxUid()-" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();

            }

            logger.debug("Exiting of McsIfWebProcessDaoSql.getMaxUid() ");

            return maxUID;

        }
        /// <summary>
        /// Insert MCS_IF_WEB_PROCESS Record
        /// 
        /// 
        /// </summary>
        /// <param name="mcsIfWebProcessDto">
        ///  Data which needs to be inserted into MCS_IF_WEB_PROCESS
        /// </param>
        public void insertMcsIfWebProcessDto(McsIfWebProcessDto mcsIfWebProcessDto)
        {
            logger.debug("Entering McsIfWebProcessDaoSql.insertMcsIfWebProcessDto()");

            // Initial Values.
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {

                // A Uid of 0 counts as unset and is replaced with the next sequence value. getUid
                // opens and closes its own connection before this method opens the insert
                // connection, so the number is used up even if the insert then fails. Any nonzero
                // Uid, negative values included, is inserted as given.
                if (mcsIfWebProcessDto.Uid == 0)
                    // Get the UID1 for the record.
                    mcsIfWebProcessDto.Uid = getUid();

                // Get a database connection
                conn = _daoImpl.getDatabaseConnection();

                // Create the command object
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IF_WEB_PROCESS);

                // Create parameter array.               
                IDbDataParameter[] workparams = _daoImpl.CreateIDbDataParameter(cmd, 19);

                // Counter variable for assigning params.
                int assignCtr = 0;

                // Assign the parameters
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "CAN", mcsIfWebProcessDto.Can);
                // Each call fills the next slot of the array requested with size 19. The names
                // must match the @ placeholders in SQL_INSERT_MCS_IF_WEB_PROCESS, and a twentieth
                // call would run past the end of the array with IndexOutOfRangeException.
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "FL_NBR", mcsIfWebProcessDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "RETURN_YEAR", mcsIfWebProcessDto.ReturnYear);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "RETURN_QTR", mcsIfWebProcessDto.ReturnQtr);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "AMENDMENT_NBR", mcsIfWebProcessDto.AmendNbr);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "WEB_USERID", mcsIfWebProcessDto.WebUserId);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "CREATE_TS", mcsIfWebProcessDto.CreatedTs);
                // UID1 is either the caller's value or the one getUid just drew. Because the DTO
                // itself was updated above, the caller can read the new key from it after the
                // method returns.
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "UID1", mcsIfWebProcessDto.Uid);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "FUEL_TYPE", mcsIfWebProcessDto.FuelType);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "SUP_TYPE_IND", mcsIfWebProcessDto.SuppTypeInd);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "APP_TYPE_IND", mcsIfWebProcessDto.AppTypeInd);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "STATUS_IND", mcsIfWebProcessDto.StatusInd);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "SUBMITTED_DT", mcsIfWebProcessDto.SubmittedDt);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "MCS_COMMENT", mcsIfWebProcessDto.Comment);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "SRVC_LOCATION", mcsIfWebProcessDto.SrvcLocation);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "WORKSTATION_ID", mcsIfWebProcessDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "LAST_UPD_TS", mcsIfWebProcessDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "LAST_UPD_USERID", mcsIfWebProcessDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(workparams[assignCtr++], "OFFICE_ID", mcsIfWebProcessDto.OfficeId);

                // Add the parameters to command object.
                _daoImpl.AddRange(cmd, workparams);

                // Run query not expecting return values
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // The log line shows the DTO's values as rendered by
                // SerializationUtil.InvokeMethods. The exception is then rethrown as DaoException
                // with the original inside.
                logger.fatal("Exception in McsIfWebProcessDaoSql.insertMcsIfWebProcessDto()-Data[" + SerializationUtil.InvokeMethods(mcsIfWebProcessDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.insertMcsIfWebProcessDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIfWebProcessDaoSql.insertMcsIfWebProcessDto()");
        }

        /// <summary>
        /// Used for selecting particular Mcs web Process record to update 
        /// the data in that record
        /// </summary>
        /// <param name="can">
        /// Account number.
        /// </param>
        /// <param name="flNbr">
        /// Fleet number.
        /// </param>
        /// <param name="returnYear">
        /// Return Year.
        /// </param>
        /// <param name="returnQtr">
        /// Return Quarter
        /// </param>
        /// <param name="amendNbr">
        /// Amendment number.
        /// </param>
        /// <param name="appType">
        /// Application Type.
        /// </param>
        /// <param name="fuelType">
        /// Fuel Type.
        /// </param>
        /// <returns>Mcs Web Process Dto</returns>
        public McsIfWebProcessDto fetchRecordForUpdate(int can, short flNbr, short returnYear,
                short returnQtr, short amendNbr, String appType, String fuelType)
        {

            logger.debug("Entering McsIfWebProcessDaoSql.fetchRecordForUpdate()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            McsIfWebProcessDto mcsIfWebProcessDto = null;

            // Filled only so that the failure log can print the arguments; it plays no part in
            // building or binding the query.
            Dictionary<string, object> sqlParas = new Dictionary<string, object>();
            sqlParas.Add("can", can);
            sqlParas.Add("flNbr", flNbr);
            sqlParas.Add("returnYear", returnYear);
            sqlParas.Add("returnQtr", returnQtr);
            sqlParas.Add("amendNbr", amendNbr);
            sqlParas.Add("appType", appType);
            sqlParas.Add("fuelType", fuelType);

            String queryAddition = "";
            String selectPart = "Select * from " + IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS ";
            try
            {
                // Conditions are built in two passes that must stay in step. This first pass
                // appends a clause and counts one parameter for each argument that is not its
                // unset value: -1 for numbers, null or empty for strings. The second pass below
                // fills parameters in exactly the same order. Example: can 5 and returnQtr 3 with
                // everything else unset gives assignCtr 2, then the parameters CAN_IN and
                // RETURN_QTR_IN.
                int assignCtr = 0;
                if (can != -1)
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " CAN = @CAN_IN ");
                    assignCtr++;
                }

                if (flNbr != -1)
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " FL_NBR = @FL_NBR_IN ");
                    assignCtr++;
                }
                if (returnYear != -1)
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " RETURN_YEAR = @RETURN_YEAR_IN ");
                    assignCtr++;
                }
                if (returnQtr != -1)
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " RETURN_QTR = @RETURN_QTR_IN ");
                    assignCtr++;
                }
                if (amendNbr != -1)
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " AMENDMENT_NBR = @AMENDMENT_NBR_IN ");
                    assignCtr++;
                }
                // Strings count as unset only when null or empty. A string of spaces is still sent
                // as a filter.
                if (appType != null && !appType.Equals(""))
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " APP_TYPE_IND = @APP_TYPE_IND_IN ");
                    assignCtr++;
                }

                if (fuelType != null && !fuelType.Equals(""))
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " FUEL_TYPE = @FUEL_TYPE_IN ");
                    assignCtr++;
                }

                // When every argument is unset, queryAddition stays empty and the statement
                // selects the whole table. Only the first row returned is then mapped.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, selectPart + queryAddition);

                // Sized by the count from the first pass. If a condition is added to one pass but
                // not the other, the array is either too short and fails with
                // IndexOutOfRangeException, or it keeps a slot that is never populated.
                IDbDataParameter[] iDbDataParameter = _daoImpl.CreateIDbDataParameter(cmd, assignCtr);

                int innerAssignCtr = 0;
                if (can != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "CAN_IN", can);
                }

                if (flNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "FL_NBR_IN", flNbr);
                }
                if (returnYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "RETURN_YEAR_IN", returnYear);
                }
                if (returnQtr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "RETURN_QTR_IN", returnQtr);
                }
                if (amendNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "AMENDMENT_NBR_IN", amendNbr);
                }
                if (appType != null && !appType.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "APP_TYPE_IND_IN", appType);
                }

                if (fuelType != null && !fuelType.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "FUEL_TYPE_IN", fuelType);
                }

                _daoImpl.AddRange(cmd, iDbDataParameter);

                // Only the first row is mapped and any further matches are ignored. When nothing
                // matches, the method returns null.
                dr = cmd.ExecuteReader();

                // Check for the record returned in the datareader.
                if (dr.Read())
                {
                    // Populate the dto object.
                    mcsIfWebProcessDto = rsToDto(dr);
                }

            }
            catch (Exception ex)
            {
                // Logs the arguments held in sqlParas, including any -1 unset values, and then
                // rethrows as DaoException.
                logger.fatal("Exception in McsIfWebProcessDaoSql.fetchRecordForUpdate()-Data[" + SerializationUtil.GiveStringOfParas(sqlParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.fetchRecordForUpdate():" + ex.Message, ex);
            }
            finally
            {
                // Releases the command, the reader and the connection whether or not the query
                // succeeded. The null checks cover a failure that happened before each object was
                // created.
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIfWebProcessDaoSql.fetchRecordForUpdate()");
            return mcsIfWebProcessDto;

        }

        /// <summary>
        /// Retrieve the record for MCS_IF_WEB_PROCESS for primary
        /// key.
        /// </summary>
        /// <param name="can">
        /// Account number
        /// </param>
        /// <param name="flNbr">
        /// Fleet number
        /// </param>
        /// <param name="returnYear">
        /// Return Year
        /// </param>
        /// <param name="returnQtr">
        /// Return Qtr
        /// </param>
        /// <param name="amendNbr">
        /// Amendment number.
        /// </param>
        /// <param name="uid1">
        /// Unique ID
        /// </param>
        /// <returns>
        /// McsIfWebProcessDto object
        /// </returns>
        public McsIfWebProcessDto getMcsIfWebProcessDto(int can, short flNbr, short returnYear, short returnQtr, short amendNbr,
                int uid1)
        {
            logger.debug("Entering McsIfWebProcessDaoSql.getMcsIfWebProcessDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            McsIfWebProcessDto mcsIfWebProcessDto = null;

            Dictionary<string, object> sqlParas = new Dictionary<string, object>();
            sqlParas.Add("can", can);
            sqlParas.Add("flNbr", flNbr);
            sqlParas.Add("returnYear", returnYear);
            sqlParas.Add("returnQtr", returnQtr);
            sqlParas.Add("amendNbr", amendNbr);
            sqlParas.Add("uid1", uid1);

            try
            {
                int assignCtr = 0;

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IF_WEB_PROCESS1);

                // Unlike the filter-building methods, this one always binds all six values, so -1
                // here is matched literally instead of being treated as unset.
                IDbDataParameter[] iDbDataParameter = _daoImpl.CreateIDbDataParameter(cmd, 6);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameter[assignCtr++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameter[assignCtr++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameter[assignCtr++], "RETURN_YEAR", returnYear);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameter[assignCtr++], "RETURN_QTR", returnQtr);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameter[assignCtr++], "AMENDMENT_NBR", amendNbr);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameter[assignCtr++], "UID1", uid1);
                _daoImpl.AddRange(cmd, iDbDataParameter);

                // Returns the first matching row, mapped through rsToDto, or null when no row
                // matches.
                dr = cmd.ExecuteReader();

                // Check for the record returned in the datareader.
                if (dr.Read())
                {
                    // Populate the dto object.
                    mcsIfWebProcessDto = rsToDto(dr);
                }

            }
            catch (Exception ex)
            {
                // Logs the six key arguments through SerializationUtil.GiveStringOfParas and
                // rethrows as DaoException with the original inside.
                logger.fatal("Exception in McsIfWebProcessDaoSql.getMcsIfWebProcessDto()-Data[" + SerializationUtil.GiveStringOfParas(sqlParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.getMcsIfWebProcessDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIfWebProcessDaoSql.getMcsIfWebProcessDto()");
            return mcsIfWebProcessDto;
        }


        /// <summary>
        /// Update a record in the McsIfWebProcess
        /// 
        /// The following fields are optional:
        /// WEB_USERID,MCS_COMMENT,STATUS_IND,SUBMITTED_DT,SRVC_LOCATION,
        /// LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID
        /// </summary>
        /// <param name="mcsIfWebProcessDto">
        /// Data for updation
        /// </param>
        public void updateMcsIfWebProcessDto(McsIfWebProcessDto mcsIfWebProcessDto)
        {
            logger.debug("Entering McsIfWebProcessDaoSql.updateMcsIfWebProcessDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                // FUEL_TYPE is added to the WHERE clause only when the DTO has a non-blank fuel
                // type. Otherwise rows are matched on the five key columns alone, whatever their
                // fuel type.
                String fuelTypeCondition = " AND FUEL_TYPE=@FUEL_TYPE";
                IDbDataParameter[] iDbDataParameters = null;
                // Thirteen parameters cover the eight SET columns and the five key columns; the
                // fuel-type variant needs one more, fourteen. The array size chosen here and the
                // conditional FUEL_TYPE fill below use the same StringUtil.isBlank test, which
                // keeps them in step.
                if (StringUtil.isBlank(mcsIfWebProcessDto.FuelType))
                {
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IF_WEB_PROCESS);
                    iDbDataParameters = _daoImpl.CreateIDbDataParameter(cmd, 13);
                }
                else
                {
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IF_WEB_PROCESS + fuelTypeCondition);
                    iDbDataParameters = _daoImpl.CreateIDbDataParameter(cmd, 14);
                }


                int assignCtr = 0;

                // Populate the parameters
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "WEB_USERID", mcsIfWebProcessDto.WebUserId);
                // Each call takes the next slot. The total must equal the array size chosen above:
                // 13 when FuelType is blank, 14 otherwise.
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "MCS_COMMENT", mcsIfWebProcessDto.Comment);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "STATUS_IND", mcsIfWebProcessDto.StatusInd);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "SUBMITTED_DT", mcsIfWebProcessDto.SubmittedDt);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "SRVC_LOCATION", mcsIfWebProcessDto.SrvcLocation);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "LAST_UPD_TS", mcsIfWebProcessDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "LAST_UPD_USERID", mcsIfWebProcessDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "OFFICE_ID", mcsIfWebProcessDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "CAN", mcsIfWebProcessDto.Can);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "FL_NBR", mcsIfWebProcessDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "RETURN_YEAR", mcsIfWebProcessDto.ReturnYear);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "RETURN_QTR", mcsIfWebProcessDto.ReturnQtr);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "AMENDMENT_NBR", mcsIfWebProcessDto.AmendNbr);

                // Fills the fourteenth slot only in the fuel-type case, matching the choice of SQL
                // text and array size above.
                if (!StringUtil.isBlank(mcsIfWebProcessDto.FuelType))
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "FUEL_TYPE", mcsIfWebProcessDto.FuelType);
                }

                // The affected-row count from the execute that follows is discarded, so an update
                // that matches no row completes without error.
                _daoImpl.AddRange(cmd, iDbDataParameters);

                // Run query not expecting return values
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // The log shows the DTO through SerializationUtil.InvokeMethods, and the exception
                // is rethrown as DaoException.
                logger.fatal("Exception in McsIfWebProcessDaoSql.updateMcsIfWebProcessDto()-Data[" + SerializationUtil.InvokeMethods(mcsIfWebProcessDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.updateMcsIfWebProcessDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIfWebProcessDaoSql.updateMcsIfWebProcessDto()");

        }

        /// <summary>
        /// Deletes a record from the MCS_IF_WEB_PROCESS.
        /// </summary>
        /// <param name="can">
        /// Account number
        /// </param>
        /// <param name="flNbr">
        /// Fleet number
        /// </param>
        /// <param name="returnYear">
        /// Return year
        /// </param>
        /// <param name="returnQtr">
        /// Return Qtr
        /// </param>
        /// <param name="amendNbr">
        /// Amend Nbr
        /// </param>
        /// <param name="uid1">
        /// Uid
        /// </param>
        /// <param name="webUserId">
        /// Web user id.
        /// </param>
        public void deleteMcsIfWebProcessDto(int can, short flNbr, short returnYear, short returnQtr, short amendNbr, int uid1,
                string webUserId)
        {
            logger.debug("Entering McsIfWebProcessDaoSql.deleteMcsIfWebProcessDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            Dictionary<string, object> sqlParas = new Dictionary<string, object>();
            sqlParas.Add("can", can);
            sqlParas.Add("flNbr", flNbr);
            sqlParas.Add("returnYear", returnYear);
            sqlParas.Add("returnQtr", returnQtr);
            sqlParas.Add("amendNbr", amendNbr);
            sqlParas.Add("uid1", uid1);
            sqlParas.Add("webUserId", webUserId);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IF_WEB_PROCESS);

                // Seven parameters for the seven WHERE conditions. Nothing here is optional, so
                // every argument is bound as given and none is treated as unset.
                IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(cmd, 7);
                int assignCtr = 0;
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "RETURN_YEAR", returnYear);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "RETURN_QTR", returnQtr);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "AMENDMENT_NBR", amendNbr);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "UID1", uid1);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[assignCtr++], "WEB_USERID", webUserId);
                _daoImpl.AddRange(cmd, iDbDataParameters);
                // The affected-row count is not checked. Deleting a row that does not exist, or
                // that belongs to another web user, returns normally.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Logs all seven delete arguments before rethrowing as DaoException.
                logger.fatal("Exception in McsIfWebProcessDaoSql.deleteMcsIfWebProcessDto()-Data[" + SerializationUtil.GiveStringOfParas(sqlParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.deleteMcsIfWebProcessDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsIfWebProcessDaoSql.deleteMcsIfWebProcessDto()");
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Converts a DataReader to a McsIfWebProcessDto
        /// </summary>
        /// <param name="dr">
        ///       A DataReader
        /// </param>
        /// <returns>
        ///       A McsIfWebProcessDto
        /// </returns>
        private McsIfWebProcessDto rsToDto(IDataReader dr)
        {
            // Initial Values.
            McsIfWebProcessDto mcsIfWebProcessDto = null;

            // A null reader gives null. Otherwise the reader must already be positioned on a row,
            // which both callers ensure by calling Read first. It must also expose every column
            // named below, and the SELECT * queries that feed it supply all of them.
            if (dr != null)
            {

                mcsIfWebProcessDto = new McsIfWebProcessDto();

                mcsIfWebProcessDto.Can = _daoImpl.getIntValue(dr, "CAN");
                mcsIfWebProcessDto.FleetNo = _daoImpl.getShortValue(dr, "FL_NBR");
                mcsIfWebProcessDto.ReturnYear = _daoImpl.getIntValue(dr, "RETURN_YEAR");
                mcsIfWebProcessDto.ReturnQtr = _daoImpl.getIntValue(dr, "RETURN_QTR");
                mcsIfWebProcessDto.AmendNbr = _daoImpl.getIntValue(dr, "AMENDMENT_NBR");
                mcsIfWebProcessDto.WebUserId = _daoImpl.getStringValue(dr, "WEB_USERID");
                // Dates and strings are read through the IDao helpers, which decide how a database
                // NULL appears in the DTO.
                mcsIfWebProcessDto.CreatedTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsIfWebProcessDto.Uid = _daoImpl.getIntValue(dr, "UID1");
                mcsIfWebProcessDto.FuelType = _daoImpl.getStringValue(dr, "FUEL_TYPE");
                mcsIfWebProcessDto.SuppTypeInd = _daoImpl.getStringValue(dr, "SUP_TYPE_IND");
                mcsIfWebProcessDto.AppTypeInd = _daoImpl.getStringValue(dr, "APP_TYPE_IND");
                mcsIfWebProcessDto.StatusInd = _daoImpl.getStringValue(dr, "STATUS_IND");
                mcsIfWebProcessDto.SubmittedDt = _daoImpl.getDateTimeValue(dr, "SUBMITTED_DT");
                mcsIfWebProcessDto.Comment = _daoImpl.getStringValue(dr, "MCS_COMMENT");
                mcsIfWebProcessDto.SrvcLocation = _daoImpl.getStringValue(dr, "SRVC_LOCATION");
                mcsIfWebProcessDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsIfWebProcessDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIfWebProcessDto.LastUpdUserId = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIfWebProcessDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");

            }
            return mcsIfWebProcessDto;

        }

        /// <summary>
        /// Checks that a sort expression holds only column names,
        /// separators and sort keywords.
        /// </summary>
        private static bool isSafeSortExpression(String sortExpression)
        {
            // Accepts only a non-null string of one or more letters, digits, underscores, periods,
            // commas and whitespace. For example, WEB.CAN, WEB.FL_NBR DESC passes, while text
            // containing a quote, parenthesis, semicolon or dash fails. An empty string fails
            // because the pattern needs at least one character. Passing says nothing about whether
            // the named columns exist.
            return sortExpression != null && Regex.IsMatch(sortExpression, @"^[A-Za-z0-9_.,\s]+$");
        }
        #endregion

        #region  IFTA SP'S

        /// <summary>
        /// Search  IfWeb  Information
        /// 
        /// The records are returned as DataSet rather than a DTO result set.
        /// 
        /// 
        /// </summary>
        /// <param name="currentindex">
        /// Current index 
        /// </param>
        /// <param name="sortExpression">
        /// Sort Expression 
        /// </param>
        /// <param name="SortDirection">
        /// Sort Direction 
        /// Ascending or Descending
        /// </param>
        /// <param name="count">
        /// Record Count which should be return in a page 
        /// </param> 
        /// <param name="totalCount">
        /// Count Of total number of records present satisfying all conditions 
        /// </param> 
        /// <param name="can">
        /// Account number 
        /// </param> 
        /// <param name="flNbr">
        /// Fleet Number 
        /// </param> 
        /// <param name="returnYear">
        /// Return Year 
        /// </param> 
        /// <param name="returnQtr">
        /// Return Qtr 
        /// </param> 
        /// <param name="amendNbr">
        /// Amendment number
        /// </param> 
        /// <param name="appType">
        /// Application type
        /// </param> 
        /// <param name="fuelType">
        /// fuel type 
        /// </param> 
        /// <param name="taxReturn">
        /// Type Of supplemental
        /// </param> 
        /// <returns>
        /// DataSet reference.
        /// </returns>
        public DataSet searchWebInformation(int currentindex, String sortExpression, SortDirection SortDirection,
                   int count, ref int totalCount, int can, short flNbr, short returnYear,
                          short returnQtr, short amendNbr, String appType,
                          String fuelType, bool taxReturn)
        {
            logger.debug("Entering McsIfWebProcessDaoSql.searchWebInformation()");

            // Initial Values
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            DataSet ds = new DataSet();
            List<McsIfWebProcessDto> resultList = new List<McsIfWebProcessDto>();
            IDbDataAdapter adapter = null;

            // The adapter is created before the try block, so a failure here is neither logged nor
            // wrapped as DaoException.
            adapter = _daoImpl.CreateIDbDataAdapter();

            // Collected only so that the failure log can show the search arguments.
            Dictionary<string, object> sqlParas = new Dictionary<string, object>();
            sqlParas.Add("SortExpression", sortExpression);
            sqlParas.Add("SortDirection", SortDirection);
            sqlParas.Add("can", can);
            sqlParas.Add("flNbr", flNbr);
            sqlParas.Add("returnYear", returnYear);
            sqlParas.Add("returnQtr", returnQtr);
            sqlParas.Add("amendNbr", amendNbr);
            sqlParas.Add("appType", appType);
            sqlParas.Add("fuelType", fuelType);

            String selectPart, orderByPart;

            // Set sort direction.
            if (SortDirection == SortDirection.Ascending)
            {
                // Any direction other than Ascending becomes DESC.
                orderByPart = "ASC";
            }
            else
            {
                orderByPart = "DESC";
            }
            String queryAddition;

            /// If Application type is tax return, then 
            /// one more column should be selected from TAX_RETURN table
            if ("F".Equals(appType))
            {
                // Only an exact upper-case F selects the IFTA query here. A lower-case f or any
                // other value, null included, uses the fuel-tax query, whose joins and columns
                // differ.
                selectPart = SQL_SEARCH_WEB_INFORMATION_IFTA;
            }
            else
            {
                selectPart = SQL_SEARCH_WEB_INFORMATION_FTAX;
            }

            try
            {
                // First pass of the count-then-fill pattern. Each argument that is not its unset
                // value (-1, or a null or empty string) appends a WEB-qualified condition and adds
                // one to assignCtr. The fill pass after the sort check must test the same
                // conditions in the same order so that the parameter array lines up.
                int assignCtr = 0;
                if (can != -1)
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.CAN = @CAN_IN ");
                    assignCtr++;
                }

                if (flNbr != -1)
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.FL_NBR = @FL_NBR_IN ");
                    assignCtr++;
                }
                if (returnYear != -1)
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.RETURN_YEAR = @RETURN_YEAR_IN ");
                    assignCtr++;
                }
                if (returnQtr != -1)
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.RETURN_QTR = @RETURN_QTR_IN ");
                    assignCtr++;
                }
                if (amendNbr != -1)
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.AMENDMENT_NBR = @AMENDMENT_NBR_IN ");
                    assignCtr++;
                }
                // The app type also filters APP_TYPE_IND. Passing F both selects the IFTA query
                // and limits rows to that type, while null or empty searches every type against
                // the fuel-tax query.
                if (appType != null && !appType.Equals(""))
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.APP_TYPE_IND = @APP_TYPE_IND_IN ");
                    assignCtr++;
                }

                if (fuelType != null && !fuelType.Equals(""))
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.FUEL_TYPE = @FUEL_TYPE_IN ");
                    assignCtr++;
                }

                /// Whether supplemental type is Tax or not decides the requirement of SUPP_TYPE_IND field.
                if (taxReturn.Equals(false))
                {
                    // The supplemental-type conditions are fixed literals, not parameters, so they
                    // do not add to assignCtr. Because SQL comparisons with NULL are never true, a
                    // row whose SUP_TYPE_IND is NULL matches neither branch.
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.SUP_TYPE_IND != 'TAX' ");
                }
                else
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.SUP_TYPE_IND = 'TAX' ");
                }

                // Checked before any connection is opened, because the sort text is pasted into
                // the SQL. Anything outside the allowed characters stops the search with an
                // ArgumentException, which the catch below logs and wraps as DaoException.
                if (!isSafeSortExpression(sortExpression))
                {
                    throw new ArgumentException("Invalid sort expression.");
                }

                /// Append the sorting condition.
                selectPart = selectPart + "order by " + sortExpression + " " + orderByPart + ", WEB.SUBMITTED_DT ASC";

                /// Create the command object.
                conn = _daoImpl.getDatabaseConnection();
                // selectPart now ends with the caller's sort followed by WEB.SUBMITTED_DT ASC as a
                // tie-breaker. For example, sort WEB.CAN with a descending direction ends in order
                // by WEB.CAN DESC, WEB.SUBMITTED_DT ASC.
                cmd = _daoImpl.CreateIDbCommand(conn, selectPart);

                /// Create the parameters.
                int innerAssignCtr = 0;
                // Sized by the first pass. If can 7 and fuelType D are the only set values,
                // assignCtr is 2 and the slots hold CAN_IN, then FUEL_TYPE_IN.
                IDbDataParameter[] iDbDataParameter = _daoImpl.CreateIDbDataParameter(cmd, assignCtr);

                if (can != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "CAN_IN", can);
                }

                if (flNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "FL_NBR_IN", flNbr);
                }
                if (returnYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "RETURN_YEAR_IN", returnYear);
                }
                if (returnQtr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "RETURN_QTR_IN", returnQtr);
                }
                if (amendNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "AMENDMENT_NBR_IN", amendNbr);
                }
                if (appType != null && !appType.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "APP_TYPE_IND_IN", appType);
                }

                if (fuelType != null && !fuelType.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "FUEL_TYPE_IN", fuelType);
                }


                // A totalCount of -1 asks for a fresh count of all matching rows, written back
                // through the ref parameter. Any other value is passed on unchanged, so a caller
                // paging through results can count once and reuse the number. The count gets the
                // same parameter array as the page query.
                if (totalCount == -1)
                {
                    // Find out total count.
                    totalCount = _daoImpl.givePagedCount(conn, iDbDataParameter, selectPart);

                }

                // Paging is handed to givePaged, which receives the full ordered query, the
                // parameters, currentindex, count, the sort text and direction, and the total. The
                // command it returns is what the adapter fills from.
                adapter.SelectCommand = _daoImpl.givePaged(conn, iDbDataParameter, selectPart, currentindex,
                                      count, sortExpression, orderByPart, totalCount);

                // ds was created before the try block, so a search with no matches still returns a
                // DataSet, not null.
                adapter.Fill(ds);


            }
            catch (Exception ex)
            {
                // Logs the sort and filter arguments, then rethrows as DaoException with the
                // original inside.
                logger.fatal("Exception in McsIfWebProcessDaoSql.searchWebInformation()-Data[" + SerializationUtil.GiveStringOfParas(sqlParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.searchWebInformation():" + ex.Message, ex);
            }
            finally
            {
                // Closes the connection used for both the count and the page, whether or not the
                // fill succeeded.
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIfWebProcessDaoSql.searchWebInformation()");

            return ds;
        }

        /// <summary>
        /// Search Information from IfWeb For Pending Application.
        /// 
        /// The records are returned as DataSet rather than a DTO result set.
        /// 
        /// </summary>
        /// <param name="currentindex">
        /// Current index
        /// </param>
        /// <param name="sortExpression">
        /// Sort Expression 
        /// </param>
        /// <param name="SortDirection">
        /// Sort Direction 
        /// Ascending or Descending
        /// </param>
        /// <param name="count">
        /// Record Count which should be return in a page 
        /// </param> 
        ///  <param name="totalCount">
        /// Count Of total number of records present satisfying all conditions 
        /// </param> 
        /// 
        /// <param name="accountNo">
        /// Account number
        /// </param> 
        /// <param name="fleetNo">
        /// Fleet number
        /// </param> 
        /// <param name="fromDt">
        /// The starting date to search for client's submission.
        /// </param> 
        /// <param name="toDt">
        /// The end date to search for client's submission.
        /// </param> 
        /// <param name="status">
        /// Status Indicator
        /// </param> 
        /// <param name="appType">
        /// Application Type.
        /// </param> 
        /// <param name="suppTypeCode">
        /// Type of Supplemental return ( in IFTA )
        /// </param> 
        /// <param name="fuelType">
        /// Fuel type
        /// </param> 
        /// <param name="legalName">
        /// Legal Name of the registrant
        /// </param> 
        /// <param name="IsIncludeTaxReturn"></param>
        /// <returns>
        /// DataSet reference 
        /// </returns>
        public DataSet searchWebInformationForPending(int currentindex, String sortExpression, SortDirection SortDirection,
                   int count, ref int totalCount, int accountNo, short fleetNo, DateTime fromDt,
                          DateTime toDt, String status, String appType,
                          String suppTypeCode, String fuelType, String legalName,
                          bool IsIncludeTaxReturn = true)
        {
            logger.debug("Entering McsIfWebProcessDaoSql.searchWebInformationForPending()");

            // Initial Values
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            DataSet ds = new DataSet();
            List<McsIfWebProcessDto> resultList = new List<McsIfWebProcessDto>();
            IDbDataAdapter adapter = null;

            adapter = _daoImpl.CreateIDbDataAdapter();

            // Gathered only for the failure log.
            Dictionary<string, object> sqlParas = new Dictionary<string, object>();
            sqlParas.Add("SortExpression", sortExpression);
            sqlParas.Add("SortDirection", SortDirection);
            sqlParas.Add("accountNo", accountNo);
            sqlParas.Add("fromDt", fromDt);
            sqlParas.Add("toDt", toDt);
            sqlParas.Add("status", status);
            sqlParas.Add("appType", appType);
            sqlParas.Add("suppTypeCode", suppTypeCode);
            sqlParas.Add("fuelType", fuelType);
            sqlParas.Add("legalName", legalName);

            String selectPart, orderByPart;

            // Set sort direction
            if (SortDirection == SortDirection.Ascending)
            {
                // Any direction other than Ascending sorts descending.
                orderByPart = "ASC";
            }
            else
            {
                orderByPart = "DESC";
            }

            String queryAddition;

            /// If Application type is tax return, then 
            /// one more column should be selected from TAX_RETURN table
            if (string.Equals(appType, "F", StringComparison.OrdinalIgnoreCase))
            {
                // Here the F test ignores case, so f also selects the IFTA query. The same test
                // below chooses REGISTRANT_NAME or REG_NAME for the name filter, which keeps the
                // column in step with the joined table.
                selectPart = SQL_SEARCH_WEB_INFORMATION_IFTA;
            }
            else
            {
                selectPart = SQL_SEARCH_WEB_INFORMATION_FTAX;
            }

            try
            {
                int assignCtr = 0;
                // App type is both the query choice above and a filter here; it is sent
                // upper-cased, and the "F" test above ignores case.
                if (StringUtil.isNotBlank(appType))
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.APP_TYPE_IND = @APP_TYPE_IND_IN ");
                    assignCtr++;
                }

                // Account and fleet use -1 as their unset value.
                if (accountNo != -1)
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.CAN = @CAN_IN ");
                    assignCtr++;
                }

                // The fleet placeholder here is @FL_NBR, not @FL_NBR_IN, and the fill pass below
                // binds that same name, so the two must change together.
                if (fleetNo != -1)
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.FL_NBR = @FL_NBR ");
                    assignCtr++;
                }
                // The date range applies only when both ends are set, with DateTime.MinValue
                // meaning unset. It adds two parameters, which is why the counter is incremented
                // twice. CONVERT(date, ...) drops the time on both sides, so a search from and to
                // the same day matches every submission on that day whatever its time.
                if (fromDt != DateTime.MinValue && toDt != DateTime.MinValue)
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " CONVERT(date, WEB.SUBMITTED_DT) BETWEEN CONVERT(date, @FROM_DT_IN) AND CONVERT(date, @TO_DT_IN)");
                    assignCtr++;
                    assignCtr++;
                }

                // A blank status, or DEL, adds no status filter. The base query already leaves out
                // DEL rows, so filtering for them would match nothing.
                if ((StringUtil.isNotBlank(status)) && (status != "DEL"))
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.STATUS_IND = @STATUS_IND_IN ");
                    assignCtr++;
                }
                // A supplemental-type code filters SUP_TYPE_IND by parameter. With
                // IsIncludeTaxReturn false and code TAX, the two conditions contradict each other
                // and no row matches.
                if (StringUtil.isNotBlank(suppTypeCode))
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.SUP_TYPE_IND = @SUP_TYPE_IND_IN ");
                    assignCtr++;
                }

                // Defaults to true, which keeps tax-return rows. False adds a literal condition
                // with no parameter, so assignCtr is unchanged.
                if (!IsIncludeTaxReturn)
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.SUP_TYPE_IND NOT IN ('TAX') ");
                }

                if (StringUtil.isNotBlank(fuelType))
                {
                    selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " WEB.FUEL_TYPE = @FUEL_TYPE ");
                    assignCtr++;
                }

                // Matches by LIKE against the column that the chosen query joins: REGISTRANT_NAME
                // from the IFTA fleet table when the app type is F in any case, otherwise REG_NAME
                // from the fuel-tax location table. Either way it adds one parameter.
                if (StringUtil.isNotBlank(legalName))
                {
                    if (string.Equals(appType, "F", StringComparison.OrdinalIgnoreCase))
                    {
                        selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " FL.REGISTRANT_NAME LIKE @REGISTRANT_NAME_IN");
                        assignCtr++;
                    }
                    else
                    {
                        selectPart = ConcateSqlQueryUtil.concateSqlQuery(selectPart, " FL.REG_NAME LIKE @REGISTRANT_NAME_IN");
                        assignCtr++;
                    }
                }

                // As in searchWebInformation, the sort text is checked before it is pasted into
                // ORDER BY, with WEB.SUBMITTED_DT ASC added after it as a tie-breaker. The leading
                // space keeps ORDER BY apart from the last condition.
                if (!isSafeSortExpression(sortExpression))
                {
                    throw new ArgumentException("Invalid sort expression.");
                }

                /// Append the sorting condition.
                selectPart = selectPart + " order by "
                        + sortExpression + " " + orderByPart + ", WEB.SUBMITTED_DT ASC";

                /// Create the command object.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, selectPart);

                /// Create the parameters.
                int innerAssignCtr = 0;
                // Filled in the order the first pass counted: app type, account, fleet, the two
                // dates, status, supplemental type, fuel type, then name. For example, appType f,
                // fleetNo 3 and status A give three slots: APP_TYPE_IND_IN holding F, FL_NBR
                // holding 3 and STATUS_IND_IN holding A.
                IDbDataParameter[] iDbDataParameter = _daoImpl.CreateIDbDataParameter(cmd, assignCtr);
                if (StringUtil.isNotBlank(appType))
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "APP_TYPE_IND_IN", appType.ToUpper());
                }
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "CAN_IN", accountNo);
                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "FL_NBR", fleetNo);
                }
                if (fromDt != DateTime.MinValue && toDt != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "FROM_DT_IN", fromDt);
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "TO_DT_IN", toDt);
                }

                if ((StringUtil.isNotBlank(status)) && (status != "DEL"))
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "STATUS_IND_IN", status);
                }
                if (StringUtil.isNotBlank(suppTypeCode))
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "SUP_TYPE_IND_IN", suppTypeCode);
                }
                if (StringUtil.isNotBlank(fuelType))
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "FUEL_TYPE", fuelType);
                }
                if (StringUtil.isNotBlank(legalName))
                {
                    // The name is trimmed and upper-cased before getNameSearchWildCard shapes it
                    // into a LIKE pattern. The caller's letter case and surrounding spaces
                    // therefore do not change the pattern.
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "REGISTRANT_NAME_IN", _daoImpl.getNameSearchWildCard(legalName.Trim().ToUpper()));
                }

                // Same counting rule as searchWebInformation: -1 triggers a count that is returned
                // through totalCount, and any other value is reused as given.
                if (totalCount == -1)
                {
                    // Find out total count.
                    totalCount = _daoImpl.givePagedCount(conn, iDbDataParameter, selectPart);

                }

                adapter.SelectCommand = _daoImpl.givePaged(conn, iDbDataParameter, selectPart, currentindex,
                                      count, sortExpression, orderByPart, totalCount);

                // ds exists from the start of the method, so an empty search still returns a
                // DataSet, not null.
                adapter.Fill(ds);


            }
            catch (Exception ex)
            {
                // Logs every search argument collected above and rethrows as DaoException.
                logger.fatal("Exception in McsIfWebProcessDaoSql.searchWebInformationForPending()-Data[" + SerializationUtil.GiveStringOfParas(sqlParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.searchWebInformationForPending():" + ex.Message, ex);
            }
            finally
            {
                // Releases the connection used for both the count and the page, on success or
                // failure.
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIfWebProcessDaoSql.searchWebInformationForPending()");

            return ds;

        }

        #endregion

        #region  IFTA SQLS

        /// <summary>
        /// Retrieve IFTA IfWebProcess Detail from IfWeb
        /// for given information
        /// </summary>
        /// <param name="can">
        /// Account Number
        /// </param>
        /// <param name="fleetNo">
        /// Fleet number
        /// </param>
        /// <param name="returnYear">
        /// Return year
        /// </param>
        /// <param name="returnQtr">
        /// Return quarter
        /// </param>
        /// <param name="amendNbr">
        /// Amendment number
        /// </param>
        /// <param name="fuelType">
        /// Fuel type
        /// </param>
        /// <param name="appType">
        /// Application type
        /// </param>
        /// <returns>
        /// McsIfWebProcessDto
        /// </returns>
        public McsIfWebProcessDto getIfWebProcessDto(int can, short fleetNo, short returnYear, short returnQtr,
            short amendNbr, String fuelType, String appType)
        {
            logger.debug("Entering McsIrWebProcessDaoSql.getIfWebProcessDto()");

            Dictionary<string, object> sqlParas = new Dictionary<string, object>();

            McsIfWebProcessDto mcsIfWebProcessDto = null;

            // Initial Values.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            /// Append the Where clause.
            String queryAddition = string.Empty;
            try
            {
                // Uses the same two-pass build as fetchRecordForUpdate. Each set argument appends
                // a condition and counts one parameter: -1 means unset for numbers, null or empty
                // for fuelType, and blank for appType. The fill pass below repeats the same tests
                // in the same order.
                int assignCtr = 0;
                if (can != -1)
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, "CAN = @CAN_IN ");
                    assignCtr++;
                }

                if (fleetNo != -1)
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " FL_NBR = @FL_NBR ");
                    assignCtr++;
                }

                if (returnYear != -1)
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " RETURN_YEAR = @RETURN_YEAR_IN ");
                    assignCtr++;
                }

                if (returnQtr != -1)
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " RETURN_QTR = @RETURN_QTR_IN ");
                    assignCtr++;
                }

                if (amendNbr != -1)
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " AMENDMENT_NBR = @AMENDMENT_NBR_IN ");
                    assignCtr++;
                }

                if (fuelType != null && !fuelType.Equals(""))
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " FUEL_TYPE = @FUEL_TYPE_IN ");
                    assignCtr++;
                }
                // appType is tested with StringUtil.isNotBlank and later bound upper-cased, so f
                // and F bind the same value.
                if (StringUtil.isNotBlank(appType))
                {
                    queryAddition = ConcateSqlQueryUtil.concateSqlQuery(queryAddition, " APP_TYPE_IND = @APP_TYPE_IND_IN ");
                    assignCtr++;
                }
                /// Construct the queryis object.
                String selectSql = SQL_GET_IF_WEB_PROCESS_DETAIL + queryAddition;


                /// Create necessary objects.
                conn = _daoImpl.getDatabaseConnection();
                // With no argument set, queryAddition stays empty and the statement reads the
                // whole table. Only the first row is then mapped.
                cmd = _daoImpl.CreateIDbCommand(conn, selectSql);

                // Example: can 12, returnQtr 2 and appType f give assignCtr 3, with slots CAN_IN,
                // RETURN_QTR_IN, and APP_TYPE_IND_IN holding F.
                IDbDataParameter[] iDbDataParameter = _daoImpl.CreateIDbDataParameter(cmd, assignCtr);
                int innerAssignCtr = 0;
                if (can != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "CAN_IN", can);
                }

                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "FL_NBR", fleetNo);
                }

                if (returnYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "RETURN_YEAR_IN", returnYear);
                }

                if (returnQtr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "RETURN_QTR_IN", returnQtr);
                }

                if (amendNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "AMENDMENT_NBR_IN", amendNbr);
                }

                if (fuelType != null && !fuelType.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "FUEL_TYPE_IN", fuelType);
                }
                if (StringUtil.isNotBlank(appType))
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameter[innerAssignCtr++], "APP_TYPE_IND_IN", appType.ToUpper());
                }
                _daoImpl.AddRange(cmd, iDbDataParameter);


                // Only the first row is mapped. When several rows match, which one comes first is
                // up to the database, since the query has no ORDER BY. When no row matches, the
                // method returns null.
                dr = cmd.ExecuteReader();


                /// Check if there are records in the reader.
                if (dr.Read())
                {
                    /// populate the Dto object.
                    mcsIfWebProcessDto = rsToDto(dr);
                }


            }
            catch (Exception ex)
            {
                // Logs through SerializationUtil.GiveStringOfParas and rethrows as DaoException
                // with the original inside.
                logger.fatal("Exception in McsIfWebProcessDaoSql.getIfWebProcessDto()-Data[" + SerializationUtil.GiveStringOfParas(sqlParas) + "]:" + ex.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.getIfWebProcessDto():" + ex.Message, ex);
            }
            finally
            {
                // Releases the command, the reader and the connection whether or not the lookup
                // succeeded.
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIfWebProcessDaoSql.getIfWebProcessDto()");
            return mcsIfWebProcessDto;
        }
        #endregion
    }
}
