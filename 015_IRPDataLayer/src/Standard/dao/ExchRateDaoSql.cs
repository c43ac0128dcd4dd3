/*
 * Reads and writes exchange-rate rows in the MCS_EXCHG_RATE table through an injected IDao that
 * supplies connections, commands, parameters and typed column readers. Each public method runs one
 * fixed SQL statement: it opens its own connection, builds the command, binds positional
 * parameters from an ExchRateDto or a date, executes, then closes the reader, command and
 * connection in a finally block. No state is shared between calls beyond the IDao and logger set
 * in the constructor, so the methods can be called in any order. Every database failure is logged
 * and rethrown as a plain Exception that wraps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
 
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
  
    /// <summary>
    /// Implements ExchRateDao on top of BasicDao; the SQL texts below are static and built once,
    /// each prefixed with the schema name held in SCHEMA_CD.
    /// </summary>
    public class ExchRateDaoSql : BasicDao, ExchRateDao
    {
        /// <summary>
        /// Picks the row for a country whose effective date is the latest one on or before the
        /// given date; the country is used twice, once in the outer query and once in the subquery,
        /// so it needs two separate placeholders. For example, with rows effective on day 10 and
        /// day 20 and an input of day 15, the subquery yields day 10 and that row is returned.
        /// </summary>
        private static string SQL_EXCH_DTLS = " Select COUNTRY_CD,EFF_DT,EXCHG_RATE,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID,WORKSTATION_ID\r\n                FROM " + SCHEMA_CD + ".MCS_EXCHG_RATE \r\n                where COUNTRY_CD= @COUNTRY_CD_IN_1 \r\n                   AND EFF_DT = \r\n                        (select max(EFF_DT) \r\n                           from " + SCHEMA_CD + ".MCS_EXCHG_RATE\r\n                           where COUNTRY_CD= @COUNTRY_CD_IN_2\r\n                           AND EFF_DT <= @EFF_DT_IN_2)";
        /// <summary>
        /// Inserts one full row; the seven placeholders are bound in this exact column order by
        /// insertExchRate.
        /// </summary>
        private static string SQL_INS_EXCH_TBL = " INSERT INTO " + SCHEMA_CD + ".MCS_EXCHG_RATE \r\n       (COUNTRY_CD,EFF_DT,EXCHG_RATE,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID,WORKSTATION_ID)\r\nVALUES( @COUNTRY_CD, @EFF_DT, @EXCHG_RATE, @LAST_UPD_TS, @LAST_UPD_USERID, @OFFICE_ID, @WORKSTATION_ID)";
        /// <summary>
        /// Unfiltered select of every row and column, with no ORDER BY, so callers get rows in
        /// whatever order the database returns them.
        /// </summary>
        private static string SQL_SEARCH_FLEET_ACC = " SELECT *\r\n              FROM " + SCHEMA_CD + ".MCS_EXCHG_RATE ";
        /// <summary>
        /// Deletes only when country, effective date and the stored rate all match, so a caller
        /// holding a stale rate deletes nothing.
        /// </summary>
        private static string DELETE_EXCHNAGE_RATE = "DELETE FROM " + SCHEMA_CD + ".MCS_EXCHG_RATE  WHERE  EXCHG_RATE = @EXCHG_RATE AND COUNTRY_CD = @COUNTRY_CD AND EFF_DT = @EFF_DT ";
        private static string UPDATE_EXCHNAGE_RATE1 = "UPDATE " + SCHEMA_CD + ".MCS_EXCHG_RATE \r\n            SET EXCHG_RATE = @EXCHG_RATE, LAST_UPD_TS  = @LAST_UPD_TS,\r\n                 LAST_UPD_USERID   = @LAST_UPD_USERID, OFFICE_ID = @OFFICE_ID,WORKSTATION_ID= @WORKSTATION_ID\r\n             WHERE COUNTRY_CD = @COUNTRY_CD AND EFF_DT = @EFF_DT ";
        /// <summary>
        /// Changes only the rate for one country and effective date; the audit columns keep their
        /// stored values.
        /// </summary>
        private static string UPDATE_EXCHNAGE_RATE = "UPDATE " + SCHEMA_CD + ".MCS_EXCHG_RATE \r\n            SET EXCHG_RATE = @EXCHG_RATE\r\n             WHERE COUNTRY_CD = @COUNTRY_CD AND EFF_DT = @EFF_DT ";
        /// <summary>
        /// Exact match on country and effective date, with no "latest on or before" lookup, used to
        /// test whether a specific row already exists.
        /// </summary>
        private static string FETCH_EXCHANGE_RATE_FOR_VALIDATION = " SELECT *\r\n                FROM " + SCHEMA_CD + ".MCS_EXCHG_RATE WHERE  COUNTRY_CD = @COUNTRY_CD  AND  EFF_DT = @EFF_DT ";
        /// <summary>
        /// Filters on a fixed country code and sorts newest first, so the first row read is the
        /// latest rate effective on or before the parameter.
        /// </summary>
        private static string SQL_FETCH_CURRENT_EXCHANGE_RATE = "Select EXCHG_RATE as ExchangRate  from " + SCHEMA_CD + ".MCS_EXCHG_RATE\r\n            where EFF_DT <= @EFF_DT and COUNTRY_CD='AA' order by EFF_DT desc ";

        /// <summary>
        /// Stores the data-access helper and sets the inherited logger and initialised flag; every
        /// other method relies on _daoImpl being set here.
        /// </summary>
        public ExchRateDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(ExchRateDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Writes one new row built from the DTO; nothing is returned, and any database error, such
        /// as a rejected duplicate, surfaces as a wrapped Exception.
        /// </summary>
        public void insertExchRate(ExchRateDto exchRateDto)
        {
            logger.debug("Entering ExchRateDaoSql.insertExchRate()");   
            IDbConnection con = null;
            IDbCommand command = null;
            IDataReader result = null;
            try
            {     
                    con = _daoImpl.getDatabaseConnection();
                    command = _daoImpl.CreateIDbCommand(con, SQL_INS_EXCH_TBL);
                
                    // The array size must equal the number of parameters populated below; adding a
                    // column means raising this count and adding a matching placeholder to
                    // SQL_INS_EXCH_TBL.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 7);

                    int paramCount = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "COUNTRY_CD", exchRateDto.getCountryCode());
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "EFF_DT", exchRateDto.getEffDate());
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "EXCHG_RATE", exchRateDto.getExchangeRate());
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "LAST_UPD_TS", exchRateDto.getLastUpdTs());
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "LAST_UPD_USERID", exchRateDto.getLastUpdUserid());
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "OFFICE_ID", exchRateDto.OfficeId);   
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "WORKSTATION_ID", exchRateDto.WorkStationId);   

                    _daoImpl.AddRange(command, parameters);
                    // The affected-row count is not checked; success means only that the statement
                    // raised no error.
                    command.ExecuteNonQuery();
              
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ExchRateDaoSql.insertExchRate() -Data[" + SerializationUtil.InvokeMethods(exchRateDto) + "] Exception @ " + e.Message, e);
                // Rethrowing keeps the original exception as InnerException, so callers can still
                // inspect the driver's error.
                throw new Exception("SQLException @ ExchRateDaoSql.insertExchRate() @ " + e.Message, e);
            }
            finally
            {
                logger.debug("Exiting ExchRateDaoSql.insertExchRate()");
                if (result != null)
                    result.Close();
                if (command != null)
                    command.Dispose();
                if (con != null)
                    con.Close();
            }

        }

        /// <summary>
        /// Returns the rate in force for the DTO's country on its effective date by running
        /// SQL_EXCH_DTLS and copying the first row into a new DTO. OfficeId is not copied onto the
        /// result.
        /// </summary>
        public ExchRateDto getExchRate(ExchRateDto exchRateDto)
        {
            logger.debug("entering FleetDaoDb2sp.getExchRate()");  
            // Created up front so the method never returns null; when no row qualifies, the caller
            // gets a DTO with only default values.
            ExchRateDto exchRateDtoRet = new ExchRateDto();

            IDbConnection con = null;
            IDbCommand command = null;
            IDataReader result = null;
            try
            {          
                con = _daoImpl.getDatabaseConnection();                    

                command = _daoImpl.CreateIDbCommand(con, SQL_EXCH_DTLS);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 3);
                int paramCount = 0;
                
                // Both country parameters carry the same value because the query references the
                // country in two places.
                _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "COUNTRY_CD_IN_1", exchRateDto.getCountryCode());
                _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "COUNTRY_CD_IN_2", exchRateDto.getCountryCode());
                _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "EFF_DT_IN_2", exchRateDto.getEffDate());

                _daoImpl.AddRange(command, parameters);

                result = command.ExecuteReader();

                // Only the first row is read; if several rows share the maximum effective date for
                // a country, which one is returned depends on the database.
                if (result.Read())
                {
                    exchRateDtoRet.setCountryCode(_daoImpl.getStringValue(result, "COUNTRY_CD")); 
                    exchRateDtoRet.setEffDate(_daoImpl.getDateTimeValue(result, "EFF_DT")); 
                    exchRateDtoRet.setExchangeRate(_daoImpl.getDecimalValue(result, "EXCHG_RATE")); 
                    exchRateDtoRet.setLastUpdTs(_daoImpl.getDateTimeValue(result, "LAST_UPD_TS")); 
                    exchRateDtoRet.setLastUpdUserid(_daoImpl.getStringValue(result, "LAST_UPD_USERID")); 
                    exchRateDtoRet.WorkStationId = _daoImpl.getStringValue(result, "WORKSTATION_ID"); 
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ExchRateDaoSql.getExchRate() -Data[" + SerializationUtil.InvokeMethods(exchRateDto) + "] Exception @ " + e.Message, e);
                throw new Exception("SQLException @ ExchRateDaoSql.getExchRate() @ " + e.Message, e);
            }
            finally
            {
                if (result != null)
                    result.Close();
                if (command != null)
                    command.Dispose();
                if (con != null)
                    con.Close();
            }

            logger.debug("exiting ExchRateDaoSql.getExchRate()");  
            return exchRateDtoRet;              
        }

        /// <summary>
        /// Loads the whole table into DTOs, one per row, including OfficeId and WorkStationId.
        /// </summary>
        public ExchRateDto[] fetchExchRate()
        {
            logger.debug("entering FleetDaoDb2sp.fetchExchRate()");
            IDbConnection con = null;
            IDbCommand command = null;
            IDataReader result = null;
            List<ExchRateDto> arrData = new List<ExchRateDto>();
            try
            {

                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, SQL_SEARCH_FLEET_ACC);

                // No parameters are bound because SQL_SEARCH_FLEET_ACC has no placeholders.
                result = command.ExecuteReader();
                while (result.Read())
                {
                    ExchRateDto exchRateDto = new ExchRateDto();
                    exchRateDto.setCountryCode(_daoImpl.getStringValue(result, "COUNTRY_CD"));
                    exchRateDto.setEffDate(_daoImpl.getDateTimeValue(result, "EFF_DT"));
                    exchRateDto.setExchangeRate(_daoImpl.getDecimalValue(result, "EXCHG_RATE"));
                    exchRateDto.setLastUpdTs(_daoImpl.getDateTimeValue(result, "LAST_UPD_TS"));
                    exchRateDto.setLastUpdUserid(_daoImpl.getStringValue(result, "LAST_UPD_USERID"));
                    exchRateDto.OfficeId = _daoImpl.getStringValue(result, "OFFICE_ID");
                    exchRateDto.WorkStationId = _daoImpl.getStringValue(result, "WORKSTATION_ID"); 
                    arrData.Add(exchRateDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ExchRateDaoSql.fetchExchRate() -Data Exception @ " + e.Message, e);
                throw new Exception("SQLException @ ExchRateDaoSql.fetchExchRate() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (result != null)
                        result.Close();
                    if (command != null)
                        command.Dispose();
                }
                catch (Exception e)
                {
                    throw new Exception("Exception @ ExchRateDaoSql.fetchExchRate() @ " + e.Message, e);
                }

                if (con != null)
                    con.Close();
            }

            logger.debug("exiting ExchRateDaoSql.fetchExchRate()");
            // When the table is empty, the result is an empty array rather than null.
            return arrData.ToArray();
        }

        /// <summary>
        /// Removes the row matching the DTO's country, effective date and rate.
        /// </summary>
        public void deleteExchRate(ExchRateDto exchRateDto)
        {
            logger.debug("Entering of ExchRateDaoSql.deleteExchRate() ");
            IDbConnection con = null;
            IDbCommand command = null;
            IDataReader result = null;
   
            try
            {                
                    con = _daoImpl.getDatabaseConnection();

                    command = _daoImpl.CreateIDbCommand(con, DELETE_EXCHNAGE_RATE);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 3);
                    // Parameter positions 0 to 2 are filled directly here, and the names must
                    // match the placeholders in DELETE_EXCHNAGE_RATE.
                    _daoImpl.PopulateIDbDataParameter(parameters[0], "EXCHG_RATE", exchRateDto.getExchangeRate());
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "COUNTRY_CD", exchRateDto.getCountryCode());
                    _daoImpl.PopulateIDbDataParameter(parameters[2], "EFF_DT", exchRateDto.getEffDate());
                    
                    _daoImpl.AddRange(command, parameters);

                    // If no row matches, for example because the rate differs, nothing is deleted
                    // and no error is raised.
                    command.ExecuteNonQuery();                        
   

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ExchRateDaoSql.deleteExchRate()[" + SerializationUtil.InvokeMethods(exchRateDto)
                    + "] - Exception @ " + e);
                throw new Exception("SQLException @ ExchRateDaoSql.deleteExchRate() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (result != null)
                        result.Close();
                    if (command != null)
                        command.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in  ExchRateDaoSql.deleteExchRate() - ["
                        + SerializationUtil.InvokeMethods(exchRateDto) + "] Exception @ " + e);
                    throw new Exception("SQLException @ ExchRateDaoSql.deleteExchRate() @ " + e.Message, e);
                }

                if (con != null)
                    con.Close();
            }

            logger.debug("Exiting of ExchRateDaoSql.deleteExchRate() ");

        }


        /// <summary>
        /// Overwrites the rate of the existing row identified by the DTO's country and effective
        /// date; no new row is inserted when none matches.
        /// </summary>
        public void updateExchRate(ExchRateDto exchRateDto)
        {
            logger.debug("Entering of ExchRateDaoSql.updateExchRate() ");
            IDbConnection con = null;
            IDbCommand command = null;
            IDataReader result = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();

                // Uses the three-parameter statement, so LAST_UPD_TS, LAST_UPD_USERID, OFFICE_ID
                // and WORKSTATION_ID are left as they were.
                command = _daoImpl.CreateIDbCommand(con, UPDATE_EXCHNAGE_RATE);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 3);
                   _daoImpl.PopulateIDbDataParameter(parameters[0], "EXCHG_RATE", exchRateDto.getExchangeRate());
                _daoImpl.PopulateIDbDataParameter(parameters[1], "COUNTRY_CD", exchRateDto.getCountryCode());
                    _daoImpl.PopulateIDbDataParameter(parameters[2], "EFF_DT", exchRateDto.getEffDate());

                    _daoImpl.AddRange(command, parameters);

                    // A zero affected-row count is not reported, so updating a missing country and
                    // date pair silently does nothing.
                    command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ExchRateDaoSql.updateExchRate() - [" + SerializationUtil.InvokeMethods(exchRateDto)
                    + "]Exception :Input@ " + e);
                throw new Exception("SQLException @ ExchRateDaoSql.updateExchRate() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (result != null)
                        result.Close();
                    if (command != null)
                        command.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in  ExchRateDaoSql.updateExchRate() -[" + SerializationUtil.InvokeMethods(exchRateDto)
                        + "]Exception :Input@ " + e);
                    throw new Exception("SQLException @ ExchRateDaoSql.updateExchRate() @ " + e.Message, e);
                }

                if (con != null)
                    con.Close();
            }

            logger.debug("Exiting of ExchRateDaoSql.updateExchRate() ");

        }

        /// <summary>
        /// Looks up the row with exactly the DTO's country and effective date and returns it, or
        /// null when there is none, letting callers tell an existing entry from a new one.
        /// </summary>
        public ExchRateDto fetchExchForValidation(ExchRateDto exchRateDto)
        {
            logger.debug("entering ExchRateDaoSql.fetchExchForValidation()");  
            // Unlike getExchRate, the result stays null unless a row is found, so callers must
            // check for null.
            ExchRateDto exchRateDtoRet = null;

            IDbConnection con = null;
            IDbCommand command = null;
            IDataReader result = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();                

                command = _daoImpl.CreateIDbCommand(con, FETCH_EXCHANGE_RATE_FOR_VALIDATION);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
                                                
                _daoImpl.PopulateIDbDataParameter(parameters[0], "COUNTRY_CD", exchRateDto.getCountryCode()); 
                _daoImpl.PopulateIDbDataParameter(parameters[1], "EFF_DT", exchRateDto.getEffDate()); 

                _daoImpl.AddRange(command, parameters);

                result = command.ExecuteReader();

                // A single read is enough because country and effective date identify at most one
                // row here.
                if (result.Read())
                {
                    exchRateDtoRet = new ExchRateDto();
                    exchRateDtoRet.setCountryCode(_daoImpl.getStringValue(result, "COUNTRY_CD")); 
                    exchRateDtoRet.setEffDate(_daoImpl.getDateTimeValue(result, "EFF_DT")); 
                    exchRateDtoRet.setExchangeRate(_daoImpl.getDecimalValue(result, "EXCHG_RATE")); 
                    exchRateDtoRet.setLastUpdTs(_daoImpl.getDateTimeValue(result, "LAST_UPD_TS")); 
                    exchRateDtoRet.setLastUpdUserid(_daoImpl.getStringValue(result, "LAST_UPD_USERID")); 
                    exchRateDtoRet.WorkStationId = _daoImpl.getStringValue(result, "WORKSTATION_ID"); 
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ExchRateDaoSql.fetchExchForValidation() - [" 
                    + SerializationUtil.InvokeMethods(exchRateDto) + "]Exception @ " + e);
                throw new Exception("SQLException @ ExchRateDaoSql.fetchExchForValidation() @ " + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                try
                {
                    if (result != null)
                        result.Close();
                    if (command != null)
                        command.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in  ExchRateDaoSql.fetchExchForValidation() - Exception @[" 
                        + SerializationUtil.InvokeMethods(exchRateDto) + "] " + e);
                    throw new Exception("SQLException @ ExchRateDaoSql.fetchExchForValidation() @ " + e.Message, e);
                }
            }

            logger.debug("exiting ExchRateDaoSql.fetchExchForValidation()");  
            return exchRateDtoRet;
        }

        /// <summary>
        /// Returns the latest rate for the fixed country in SQL_FETCH_CURRENT_EXCHANGE_RATE that is
        /// effective on or before currentDate.
        /// </summary>
        public decimal getCurrentExchangeRate(DateTime currentDate)
        {
            logger.debug("Entering ExchRateDaoSql().getCurrentExchangeRate()");
            // Stays 0 when no row is effective on or before currentDate, so a result of 0 means
            // either no rate was found or a stored rate of 0.
            decimal exchangerate=0;
            IDbConnection con = null;
            IDbCommand command = null;
            IDataReader result = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, SQL_FETCH_CURRENT_EXCHANGE_RATE);


                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                int paramCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "EFF_DT", currentDate);
 
                _daoImpl.AddRange(command, parameters);
                result = command.ExecuteReader();
                // Because of the descending sort, the first row is the most recent qualifying one;
                // older rows are not read.
                if (result.Read())
                {
                    // The column is read under its alias ExchangRate, which must match the alias
                    // spelled in the SQL text.
                    exchangerate = _daoImpl.getDecimalValue(result, "ExchangRate");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ExchRateDaoSql().getCurrentExchangeRate():" + e);
                throw new Exception("Exception in ExchRateDaoSql().getCurrentExchangeRate():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (result != null)
                    result.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting ExchRateDaoSql().getCurrentExchangeRate()");
            return exchangerate;
        }
    }
}
