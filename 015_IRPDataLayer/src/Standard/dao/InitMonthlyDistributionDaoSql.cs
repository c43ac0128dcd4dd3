/*
 * Maps InitMonthlyDistributionDto objects to and from rows of the live distribution table, and
 * copies them into its history table, all through the IDao helper passed to the constructor. Each
 * public method follows the same path: get a connection from the helper, build a command from one
 * of the static SQL strings, fill named parameters, execute, and release the command, reader and
 * connection in a finally block. Both inserts and the update share the private write method, and
 * the reads turn rows into DTOs through rsToDto. A DbException is logged with the input values and
 * rethrown wrapped in a DaoException, while other exceptions pass through unwrapped after the same
 * cleanup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for MCS_INIT_MNTH_DIST, the county monthly distribution rows (one per county,
    /// service fee type, year and month), and its history table MCS_INIT_MNTH_DIST_HIST, the table
    /// names the county distribution batch reports. Each call opens and closes its own connection.
    /// </summary>
    public class InitMonthlyDistributionDaoSql : BasicDao, InitMonthlyDistributionDao
    {
        /// <summary>
        /// The parameter names in this statement and the next two must match the ten names that
        /// write binds, because all three share that one method. A column added here therefore
        /// needs a matching parameter in write.
        /// </summary>
        private static string SQL_INSERT_MCS_INIT_MNTH_DIST = @"Insert into " + SCHEMA_TRANS + @".MCS_INIT_MNTH_DIST
            (UID1,
             YEAR,
             MONTH,
             FIPS_CNTY_CD,
             SRVC_FEE_TYPE,
             DIST_FEE_M,
             CREATE_TS,
             CREATE_USERID,
             OFFICE_ID,
             WORKSTATION_ID)
            values
            (@UID1,
             @YEAR,
             @MONTH,
             @FIPS_CNTY_CD,
             @SRVC_FEE_TYPE,
             @DIST_FEE_M,
             @CREATE_TS,
             @CREATE_USERID,
             @OFFICE_ID,
             @WORKSTATION_ID)";

        /// <summary>
        /// HIST_TS comes from the database server's clock through GETDATE(), not from the DTO, so
        /// write needs no eleventh parameter. The other ten columns copy the DTO as it is,
        /// including its UID1 and CREATE_TS.
        /// </summary>
        private static string SQL_INSERT_MCS_INIT_MNTH_DIST_HIST = @"Insert into " + SCHEMA_TRANS + @".MCS_INIT_MNTH_DIST_HIST
            (UID1,
             YEAR,
             MONTH,
             FIPS_CNTY_CD,
             SRVC_FEE_TYPE,
             DIST_FEE_M,
             CREATE_TS,
             CREATE_USERID,
             OFFICE_ID,
             WORKSTATION_ID,
             HIST_TS)
            values
            (@UID1,
             @YEAR,
             @MONTH,
             @FIPS_CNTY_CD,
             @SRVC_FEE_TYPE,
             @DIST_FEE_M,
             @CREATE_TS,
             @CREATE_USERID,
             @OFFICE_ID,
             @WORKSTATION_ID,
             GETDATE())";

        /// <summary>
        /// Relies on SELECT * returning all ten columns that rsToDto reads by name.
        /// </summary>
        private static string SQL_GET_MCS_INIT_MNTH_DIST = @"Select * from " + SCHEMA_TRANS + @".MCS_INIT_MNTH_DIST
            where UID1 = @UID1";

        /// <summary>
        /// The month condition is appended when a month is given.
        /// </summary>
        private static string SQL_GET_MCS_INIT_MNTH_DIST_BY_DATE = @"Select * from " + SCHEMA_TRANS + @".MCS_INIT_MNTH_DIST
            where YEAR = @YEAR";

        /// <summary>
        /// UID1 appears only in the WHERE clause. A DTO whose Uid1 matches no row updates nothing,
        /// and nothing checks the affected row count.
        /// </summary>
        private static string SQL_UPDATE_MCS_INIT_MNTH_DIST = @"Update " + SCHEMA_TRANS + @".MCS_INIT_MNTH_DIST
            set YEAR = @YEAR,
                MONTH = @MONTH,
                FIPS_CNTY_CD = @FIPS_CNTY_CD,
                SRVC_FEE_TYPE = @SRVC_FEE_TYPE,
                DIST_FEE_M = @DIST_FEE_M,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                OFFICE_ID = @OFFICE_ID,
                WORKSTATION_ID = @WORKSTATION_ID
            where UID1 = @UID1";

        /// <summary>
        /// Deletes every row of one month of one year across all counties and fee types.
        /// </summary>
        private static string SQL_DELETE_MCS_INIT_MNTH_DIST_BY_DATE = @"Delete from " + SCHEMA_TRANS + @".MCS_INIT_MNTH_DIST
            where MONTH = @MONTH AND YEAR = @YEAR";

        /// <summary>
        /// On an empty table MAX still returns one row, with a NULL MAX_ID, rather than no row at
        /// all.
        /// </summary>
        private static string GET_MAX_ID = @"SELECT MAX(UID1) AS MAX_ID FROM " + SCHEMA_TRANS + @".MCS_INIT_MNTH_DIST";

        /// <summary>
        /// Stores the helper and a logger in inherited fields and marks the object ready. No
        /// connection is opened here, only inside each method.
        /// </summary>
        public InitMonthlyDistributionDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(InitMonthlyDistributionDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// The insert takes the key from the DTO instead of generating it, so Uid1 must be set
        /// before the call, for example from getNewUID1.
        /// </summary>
        public void insertInitMonthlyDistributionDto(InitMonthlyDistributionDto initMonthlyDistributionDto)
        {
            logger.debug("Entering InitMonthlyDistributionDaoSql.insertInitMonthlyDistributionDto()");
            write(SQL_INSERT_MCS_INIT_MNTH_DIST, initMonthlyDistributionDto, "insertInitMonthlyDistributionDto");
        }

        /// <summary>
        /// Copies the row into the history table with the time of the copy; the live row stays.
        /// </summary>
        public void insertInitMonthlyDistributionHistDto(InitMonthlyDistributionDto initMonthlyDistributionDto)
        {
            logger.debug("Entering InitMonthlyDistributionDaoSql.insertInitMonthlyDistributionHistDto()");
            write(SQL_INSERT_MCS_INIT_MNTH_DIST_HIST, initMonthlyDistributionDto, "insertInitMonthlyDistributionHistDto");
        }

        /// <summary>
        /// Every column except UID1 is overwritten from the DTO.
        /// </summary>
        public void updateInitMonthlyDistributionDto(InitMonthlyDistributionDto initMonthlyDistributionDto)
        {
            logger.debug("Entering InitMonthlyDistributionDaoSql.updateInitMonthlyDistributionDto()");
            write(SQL_UPDATE_MCS_INIT_MNTH_DIST, initMonthlyDistributionDto, "updateInitMonthlyDistributionDto");
        }

        /// <summary>
        /// The insert, the history insert and the update name the same 10 parameters.
        /// </summary>
        private void write(string sql, InitMonthlyDistributionDto initMonthlyDistributionDto, string methodName)
        {
            // Declared outside the try so that finally can release whatever was created before a
            // failure.
            IDbConnection aConnection = null;
            IDbCommand command = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, sql);
                // Exactly ten slots are created and filled in order through i. If this count
                // differed from the number of Populate calls, a slot would be left empty or the
                // index would run past the array.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 10);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "UID1", initMonthlyDistributionDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(param[i++], "YEAR", initMonthlyDistributionDto.Year);
                _daoImpl.PopulateIDbDataParameter(param[i++], "MONTH", initMonthlyDistributionDto.Month);
                _daoImpl.PopulateIDbDataParameter(param[i++], "FIPS_CNTY_CD", initMonthlyDistributionDto.FipsCntyCd);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SRVC_FEE_TYPE", initMonthlyDistributionDto.SrvcFeeType);
                _daoImpl.PopulateIDbDataParameter(param[i++], "DIST_FEE_M", initMonthlyDistributionDto.DistFeeM);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_TS", initMonthlyDistributionDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_USERID", initMonthlyDistributionDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "OFFICE_ID", initMonthlyDistributionDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", initMonthlyDistributionDto.WorkstationId);
                _daoImpl.AddRange(command, param);
                // For the update, the value bound to UID1 selects the row to change; for both
                // inserts it is stored as the key.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The whole DTO is serialized into the log so the failing values can be traced.
                // The rethrown DaoException carries only the message and the inner exception.
                logger.fatal("Exception in InitMonthlyDistributionDaoSql." + methodName + "()-Data[" + SerializationUtil.InvokeMethods(initMonthlyDistributionDto) + "]:" + e.Message);
                throw new DaoException("Exception in InitMonthlyDistributionDaoSql." + methodName + "():" + e.Message, e);
            }
            finally
            {
                // Either object can still be null here if getting the connection or building the
                // command threw.
                if (command != null)
                    command.Dispose();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting InitMonthlyDistributionDaoSql." + methodName + "()");
        }

        /// <summary>
        /// Returns null when no row has this uid1.
        /// </summary>
        public InitMonthlyDistributionDto getInitMonthlyDistributionDto(int uid1)
        {
            logger.debug("Entering InitMonthlyDistributionDaoSql.getInitMonthlyDistributionDto()");
            // paraMap only feeds the error log; it is never bound to the query.
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("uid1", uid1);
            InitMonthlyDistributionDto dto = null;
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_GET_MCS_INIT_MNTH_DIST);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(param[0], "UID1", uid1);
                _daoImpl.AddRange(command, param);
                reader = command.ExecuteReader();
                // Only the first row is read, and any further rows are ignored.
                if (reader.Read())
                {
                    dto = rsToDto(reader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in InitMonthlyDistributionDaoSql.getInitMonthlyDistributionDto()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new DaoException("Exception in InitMonthlyDistributionDaoSql.getInitMonthlyDistributionDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting InitMonthlyDistributionDaoSql.getInitMonthlyDistributionDto()");
            return dto;
        }

        /// <summary>
        /// The rows of the year, or of one month of it when month is above 0.
        /// </summary>
        public List<InitMonthlyDistributionDto> getInitMonthlyDistributionDtoByDate(short year, short month = 0)
        {
            logger.debug("Entering InitMonthlyDistributionDaoSql.getInitMonthlyDistributionDtoByDate()");
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("year", year);
            paraMap.Add("month", month);
            List<InitMonthlyDistributionDto> dtos = new List<InitMonthlyDistributionDto>();
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                // Appending creates a new string, so the static query text stays unchanged for
                // later calls.
                string sql = SQL_GET_MCS_INIT_MNTH_DIST_BY_DATE;
                // The SQL text and the parameter count must agree. Month 3 appends the MONTH
                // condition and needs two parameters, while 0 or any negative value keeps the year
                // filter alone with one parameter.
                if (month > 0)
                {
                    sql += " AND MONTH = @MONTH";
                }
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, sql);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, month > 0 ? 2 : 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "YEAR", year);
                if (month > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "MONTH", month);
                }
                _daoImpl.AddRange(command, param);
                reader = command.ExecuteReader();
                // When the year or month has no rows, the caller gets an empty list, never null.
                while (reader.Read())
                {
                    dtos.Add(rsToDto(reader));
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in InitMonthlyDistributionDaoSql.getInitMonthlyDistributionDtoByDate()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new DaoException("Exception in InitMonthlyDistributionDaoSql.getInitMonthlyDistributionDtoByDate():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting InitMonthlyDistributionDaoSql.getInitMonthlyDistributionDtoByDate()");
            return dtos;
        }

        /// <summary>
        /// The arguments come as month then year, the reverse of
        /// getInitMonthlyDistributionDtoByDate. Because both are short, swapped arguments still
        /// compile and target a different period.
        /// </summary>
        public void removeMonthlyDistDtosByDate(short month, short year)
        {
            logger.debug("Entering InitMonthlyDistributionDaoSql.removeMonthlyDistDtosByDate()");
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            paraMap.Add("month", month);
            paraMap.Add("year", year);
            IDbConnection aConnection = null;
            IDbCommand command = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_DELETE_MCS_INIT_MNTH_DIST_BY_DATE);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 2);
                _daoImpl.PopulateIDbDataParameter(param[0], "MONTH", month);
                _daoImpl.PopulateIDbDataParameter(param[1], "YEAR", year);
                _daoImpl.AddRange(command, param);
                // The number of deleted rows is not returned, so removing a period that has no
                // rows is not an error.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in InitMonthlyDistributionDaoSql.removeMonthlyDistDtosByDate()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new DaoException("Exception in InitMonthlyDistributionDaoSql.removeMonthlyDistDtosByDate():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting InitMonthlyDistributionDaoSql.removeMonthlyDistDtosByDate()");
        }

        /// <summary>
        /// The current maximum UID1 plus one (1 on an empty table).
        /// </summary>
        public int getNewUID1()
        {
            logger.debug("Entering InitMonthlyDistributionDaoSql.getNewUID1()");
            // Stays empty and only feeds the error log.
            Dictionary<String, object> paraMap = new Dictionary<String, object>();
            int maxId = 0;
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, GET_MAX_ID);
                // No parameters are bound, because the statement has none.
                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    maxId = _daoImpl.getIntValue(reader, "MAX_ID");
                }
                // The increment runs whether or not a row was read, so the result is always the
                // value read plus one. For example, a largest UID1 of 41 yields 42.
                maxId++;
            }
            catch (DbException e)
            {
                logger.fatal("Exception in InitMonthlyDistributionDaoSql.getNewUID1()-Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "]:" + e.Message);
                throw new DaoException("Exception in InitMonthlyDistributionDaoSql.getNewUID1():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting InitMonthlyDistributionDaoSql.getNewUID1()");
            return maxId;
        }

        /// <summary>
        /// Reads the row at the reader's current position, so the caller must already have called
        /// Read and got true. Columns are fetched by name, so their order in the SELECT does not
        /// matter. YEAR and MONTH are read as short and FIPS_CNTY_CD as int.
        /// </summary>
        private InitMonthlyDistributionDto rsToDto(IDataReader reader)
        {
            InitMonthlyDistributionDto dto = new InitMonthlyDistributionDto();
                dto.Uid1 = _daoImpl.getIntValue(reader, "UID1");
                dto.Year = _daoImpl.getShortValue(reader, "YEAR");
                dto.Month = _daoImpl.getShortValue(reader, "MONTH");
                dto.FipsCntyCd = _daoImpl.getIntValue(reader, "FIPS_CNTY_CD");
                dto.SrvcFeeType = _daoImpl.getStringValue(reader, "SRVC_FEE_TYPE");
                dto.DistFeeM = _daoImpl.getDecimalValue(reader, "DIST_FEE_M");
                dto.CreateTs = _daoImpl.getDateTimeValue(reader, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(reader, "CREATE_USERID");
                dto.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_ID");
                dto.WorkstationId = _daoImpl.getStringValue(reader, "WORKSTATION_ID");
            return dto;
        }
    }
}
