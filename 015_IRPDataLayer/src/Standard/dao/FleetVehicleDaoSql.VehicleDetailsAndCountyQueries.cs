/*
 * Reads fleet-vehicle, deleted-vehicle, per-county account and temporary-authority rows from the
 * database and turns each row into a DTO or a count. Every method follows the same path: open a
 * connection through _daoImpl, build a command from a SQL text, bind the parameter array in order,
 * read all rows, then release the reader, command and connection in finally. Most vehicle rows go
 * through the shared rsToDto or rsToDeleteVehicleDto mappers, while the county, count and
 * temporary-authority queries read their columns inline. Any failure is logged as fatal and
 * rethrown as a new Exception whose message carries the method name and whose inner exception is
 * the original, so callers see one exception type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class FleetVehicleDaoSql : BasicDao, FleetVehicleDao
    {
        /// <summary>
        /// Returns every row of FETCH_ACTIVE_VEHICLES_IN_YEAR for the account, vehicle effective
        /// year and month, and vehicle id, each mapped by rsToDto; no matching rows gives an empty
        /// list, never null.
        /// </summary>
        public List<FleetVehicleDto> fetchActiveVehiclesInYear(int accountNo, short vehEffectiveYear, short vehEffectiveMonth, int vehId)
        {
            IDbConnection dbConn = null;
            IDbCommand sqlStatement = null;
            IDataReader sqlResults = null;

            List<FleetVehicleDto> returnVehicleDto = new List<FleetVehicleDto>();

            logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehiclesInYear()");
            try
            {

                // Each call opens its own connection and closes it in finally, so no connection is
                // shared between methods or kept after a call.
                dbConn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(dbConn, FETCH_ACTIVE_VEHICLES_IN_YEAR);
                // The array size must equal the number of bound values; the four
                // PopulateIDbDataParameter calls below fill slots 0 to 3 in the same order.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(sqlStatement, 4);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(param[1], "VEH_EFF_CCYY_IN", vehEffectiveYear);
                _daoImpl.PopulateIDbDataParameter(param[2], "VEH_EFF_MM_IN", vehEffectiveMonth);
                _daoImpl.PopulateIDbDataParameter(param[3], "VEH_ID", vehId);

                _daoImpl.AddRange(sqlStatement, param);

                // The whole result set is read before returning, so the list is complete by the
                // time the connection is closed.
                sqlResults = sqlStatement.ExecuteReader();
                while (sqlResults.Read())
                {
                    // Each row is handed to rsToDto while the reader is positioned on it; the
                    // mapper must read the current row only and not advance the reader.
                    returnVehicleDto.Add(this.rsToDto(sqlResults));
                }

            }
            catch (Exception e)
            {
                // The original exception is logged with its stack and then kept as the inner
                // exception of the rethrown one, so nothing of the cause is lost; the Exiting
                // debug line below is skipped on this path.
                logger.fatal("Exception in FleetVehicleDaoSql.fetchActiveVehiclesInYear()@" + e.Message, e);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchActiveVehiclesInYear()@" + e.Message, e);
            }
            finally
            {
                // Each resource is released only if it was created, so a failure while opening the
                // connection leaves the command and reader null and they are skipped.
                if (dbConn != null)
                    dbConn.Close();
                if (sqlStatement != null)
                    sqlStatement.Dispose();
                if (sqlResults != null)
                    sqlResults.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehiclesInYear()");
            return returnVehicleDto;
        }
        /// <summary>
        /// Overload that filters by the fleet expiry year instead of the vehicle effective year and
        /// month, using GET_ACTIVE_VEHICLES_IN_YEAR with three parameters; rows are mapped by
        /// rsToDto as in the other overload.
        /// </summary>
        public List<FleetVehicleDto> fetchActiveVehiclesInYear(int accountNo, short fltExpYear, int vehId)
        {
            IDbConnection dbConn = null;
            IDbCommand sqlStatement = null;
            IDataReader sqlResults = null;

            List<FleetVehicleDto> returnVehicleDto = new List<FleetVehicleDto>();

            logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehiclesInYear()");
            try
            {

                dbConn = _daoImpl.getDatabaseConnection();
                // This overload uses a different query constant from the four-argument one, so
                // changing one query does not change the other.
                sqlStatement = _daoImpl.CreateIDbCommand(dbConn, GET_ACTIVE_VEHICLES_IN_YEAR);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(sqlStatement, 3);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[2], "VEH_ID", vehId);

                _daoImpl.AddRange(sqlStatement, param);

                sqlResults = sqlStatement.ExecuteReader();
                while (sqlResults.Read())
                {
                    returnVehicleDto.Add(this.rsToDto(sqlResults));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in FleetVehicleDaoSql.fetchActiveVehiclesInYear()@" + e.Message, e);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchActiveVehiclesInYear()@" + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (sqlStatement != null)
                    sqlStatement.Dispose();
                if (sqlResults != null)
                    sqlResults.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehiclesInYear()");
            return returnVehicleDto;
        }
        /// <summary>
        /// Returns the rows of FETCH_DELETED_VEHICLES for one fleet, identified by account, fleet
        /// number, expiry year and expiry month, as an array; an empty result gives a zero-length
        /// array.
        /// </summary>
        public FleetVehicleDto[] fetchDeletedVehicles(int accountNo, short fltNo, short fltExpYear, short fltExpMonth)
        {
            IDbConnection dbConn = null;
            IDbCommand sqlStatement = null;
            IDataReader sqlResults = null;

            List<FleetVehicleDto> returnVehicleDto = new List<FleetVehicleDto>();

            logger.debug("Entering FleetVehicleDaoSql.fetchDeletedVehicles()");

            try
            {

                dbConn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(dbConn, FETCH_DELETED_VEHICLES);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(sqlStatement, 4);

                // The fleet key is bound as four separate values, and every value must match for a
                // row to belong to the fleet.
                _daoImpl.PopulateIDbDataParameter(param[0], "account_nbr", accountNo);
                _daoImpl.PopulateIDbDataParameter(param[1], "fl_nbr", fltNo);
                _daoImpl.PopulateIDbDataParameter(param[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[3], "fl_exp_mm", fltExpMonth);

                _daoImpl.AddRange(sqlStatement, param);

                sqlResults = sqlStatement.ExecuteReader();
                while (sqlResults.Read())
                {
                    returnVehicleDto.Add(this.rsToDto(sqlResults));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in FleetVehicleDaoSql.fetchDeletedVehicles()@" + e.Message, e);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchDeletedVehicles()@" + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (sqlStatement != null)
                    sqlStatement.Dispose();
                if (sqlResults != null)
                    sqlResults.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchDeletedVehicles()");
            // Results are collected in a list and copied to an array only at the end, because the
            // row count is unknown until the reader is exhausted.
            return returnVehicleDto.ToArray();
        }
        /// <summary>
        /// Lists the fleets registered in a county for one expiry year, returning DTOs that carry
        /// only account number, fleet number and expiry year; all other DTO fields keep their
        /// defaults.
        /// </summary>
        public FleetVehicleDto[] fetchAccountPerCounty(Int16 regYear, int countyCode)
        {
            logger.debug("Entering FleetVehicleDaoSql.fetchAccountPerCounty()");
            IDbConnection dbConn = null;
            IDbCommand sqlStatement = null;
            IDataReader sqlResults = null;
            ArrayList fleetVehicleDtoArray = new ArrayList();
            // Holds the inputs only for the failure log message below, so the logged text shows
            // which year and county failed.
            Dictionary<string, object> CriteriaMap = new Dictionary<string, object>();
            CriteriaMap.Add("regYear", regYear);
            CriteriaMap.Add("countyCode", countyCode);

            try
            {

                dbConn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_ACCOUNT_PER_COUNTY);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(sqlStatement, 2);

                _daoImpl.PopulateIDbDataParameter(param[0], "FL_EXP_CCYY", regYear);
                _daoImpl.PopulateIDbDataParameter(param[1], "CNTY_CD", countyCode);
                _daoImpl.AddRange(sqlStatement, param);

                // Unlike most methods here, rows are not passed to rsToDto; only the three columns
                // below are read, so the query needs to return only those.
                sqlResults = sqlStatement.ExecuteReader();
                while (sqlResults.Read())
                {
                    // A fresh DTO per row, so each array element is a separate object, and a
                    // county with no fleets yields a zero-length array.
                    FleetVehicleDto dto = new FleetVehicleDto();
                    int accountNo = _daoImpl.getIntValue(sqlResults, "ACCOUNT_NBR");
                    dto.setAccountNo(accountNo);
                    Int16 fltNbr = _daoImpl.getShortValue(sqlResults, "FL_NBR");
                    dto.setFltNbr(fltNbr);
                    Int16 fltExpCcYy = _daoImpl.getShortValue(sqlResults, "FL_EXP_CCYY");
                    dto.setFltExpCcYy(fltExpCcYy);
                    fleetVehicleDtoArray.Add(dto);
                }

            }
            catch (Exception e)
            {
                // The criteria are serialized into the fatal log, while the rethrown message
                // carries only the method name and the cause.
                logger.fatal("Exception occured in FleetVehicleDaoSql.fetchAccountPerCounty() -Data[" + SerializationUtil.GiveStringOfParas(CriteriaMap) + "]@ " + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.fetchAccountPerCounty() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (sqlResults != null)
                    sqlResults.Close();
                if (sqlStatement != null)
                    sqlStatement.Dispose();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchAccountPerCounty()");
            // ToArray with the element type turns the untyped ArrayList into a typed
            // FleetVehicleDto[]; it would throw if anything but a FleetVehicleDto had been added.
            return (FleetVehicleDto[])fleetVehicleDtoArray.ToArray(typeof(FleetVehicleDto));
            
        }
        /// <summary>
        /// Counts the power units or the trailer units of one fleet, chosen by isPower, and returns
        /// them in a map under the key "PowerUnits" or "TrailerUnits" respectively.
        /// </summary>
        public Dictionary<string, int> fetchAccountPerCountyCounts(int accountNbr, short fltNbr, short fltExpYr, short fltExpMonth, bool isPower)
        {
            logger.debug("Entering FleetVehicleDaoSql.fetchAccountPerCountyCounts()");
            IDbConnection dbConn = null;
            IDbCommand sqlStatement = null;
            IDataReader sqlResults = null;
            // The map ends up empty if the query returns no row, so callers must check for the key
            // before reading it.
            Dictionary<string, int> fleetCountMap = new Dictionary<string, int>();
            string strQry = "";
            Dictionary<string, object> CriteriaMap = new Dictionary<string, object>();
            CriteriaMap.Add("accountNbr", accountNbr);
            CriteriaMap.Add("fltNbr", fltNbr);
            CriteriaMap.Add("fltExpYr", fltExpYr);
            CriteriaMap.Add("fltExpMonth", fltExpMonth);
            try
            {
                // isPower picks both the query here and the map key in the read loop below; both
                // decisions must stay in step, or a power count would be stored under the trailer
                // key.
                if (isPower) strQry = FleetVehicleDaoSql.SQL_FETCH_POWERUNITS_COUNT;
                else strQry = FleetVehicleDaoSql.SQL_FETCH_TRAILERUNITS_COUNT;
                dbConn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(dbConn, strQry);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(sqlStatement, 4);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM", fltExpMonth);

                _daoImpl.AddRange(sqlStatement, param);

                sqlResults = sqlStatement.ExecuteReader();                

                // Dictionary.Add throws on a key already present, so a second row from the count
                // query would fail the call through the catch block; the map holds at most one
                // entry.
                while (sqlResults.Read())
                {
                    // The count is read from the CNT column; for example isPower true and a row
                    // with CNT 12 gives { "PowerUnits": 12 }.
                    if (isPower)
                        fleetCountMap.Add("PowerUnits", _daoImpl.getIntValue(sqlResults, "CNT"));
                    else
                        fleetCountMap.Add("TrailerUnits", _daoImpl.getIntValue(sqlResults, "CNT"));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.fetchAccountPerCountyCounts() -Data[" + SerializationUtil.GiveStringOfParas(CriteriaMap) + "]@ " + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.fetchAccountPerCountyCounts() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (sqlStatement != null)
                    sqlStatement.Dispose();
                if (sqlResults != null)
                    sqlResults.Close();

            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchAccountPerCountyCounts()");
            // The returned map never holds both keys, since one call runs only one of the two
            // queries.
            return fleetCountMap;
            
        }
        /// <summary>
        /// Reads one page of temporary-authority rows from FETCH_CURRENT_TA for a start date and
        /// maps each to a CurrentTADto; the paging values are passed to the query unchanged, so how
        /// they select rows is set by the query.
        /// </summary>
        public CurrentTADto[] GenerateCurrentTA(DateTime fromdate, int PAGE_INDEX, int PAGE_SIZE)
        {
            IDbConnection dbConn = null;
            IDbCommand sqlStatement = null;
            IDataReader sqlResults = null;
            List<CurrentTADto> returnCTA = new List<CurrentTADto>();

            logger.debug("Entering FleetVehicleDaoSql.GenerateCurrentTA()");

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(dbConn, FETCH_CURRENT_TA);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(sqlStatement, 3);

                // The start date and both paging values are bound as three separate parameters;
                // their names must match those used in the query.
                _daoImpl.PopulateIDbDataParameter(param[0], "FROMDATE", fromdate);
                _daoImpl.PopulateIDbDataParameter(param[1], "PAGE_INDEX", PAGE_INDEX);
                _daoImpl.PopulateIDbDataParameter(param[2], "PAGE_SIZE", PAGE_SIZE);

                _daoImpl.AddRange(sqlStatement, param);

                sqlResults = sqlStatement.ExecuteReader();
                while (sqlResults.Read())
                {
                    // Each of the nine columns is read with a type-specific getter, so a column's
                    // database type must suit the getter used for it.
                    CurrentTADto dto = new CurrentTADto();
                    dto.setAccountNo(_daoImpl.getIntValue(sqlResults, "ACCOUNT_NBR"));
                    dto.setFltNbr(_daoImpl.getShortValue(sqlResults, "FL_NBR"));
                    dto.setSupNo(_daoImpl.getShortValue(sqlResults, "SUP_NBR"));
                    dto.setTmpAuthNbr(_daoImpl.getStringValue(sqlResults, "TMP_AUTH_NBR"));
                    dto.setUnitNo(_daoImpl.getStringValue(sqlResults, "UNIT_NBR"));
                    dto.setVin(_daoImpl.getStringValue(sqlResults, "VIN_ID"));
                    dto.setTmpAuthEffDt(_daoImpl.getDateTimeValue(sqlResults, "TMP_AUTH_EFF_DT"));
                    dto.setTmpAuthExpDt(_daoImpl.getDateTimeValue(sqlResults, "TMP_AUTH_EXP_DT"));
                    dto.setSuppStateInd(_daoImpl.getStringValue(sqlResults, "SUP_STAT_IND"));
                    returnCTA.Add(dto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in FleetVehicleDaoSql.GenerateCurrentTA()@" + e.Message, e);
                throw new Exception("Exception in FleetVehicleDaoSql.GenerateCurrentTA()@" + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (sqlStatement != null)
                    sqlStatement.Dispose();
                if (sqlResults != null)
                    sqlResults.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.GenerateCurrentTA()");
            return returnCTA.ToArray();

        }
        /// <summary>
        /// Returns one fleet vehicle found by account, fleet number, expiry year, expiry month and
        /// VIN, or null when no row matches.
        /// </summary>
        public FleetVehicleDto fetchFleetVehicleDetails(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, string VinID)
        {

            IDbConnection dbConn = null;
            IDbCommand sqlStatement = null;
            IDataReader sqlResults = null;
            // Stays null unless the reader yields a row, which is how the caller learns that no
            // vehicle matched.
            FleetVehicleDto returnfleetVehicleDtos = null;

            logger.debug("Entering FleetVehicleDaoSql.fetchFleetVehicleDetails()");

            try
            {

                dbConn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(dbConn, FETCH_FLTVEH_FOR_VIN);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(sqlStatement, 5);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY", fleetYear);
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM", fleetExpMm);
                // The VIN is trimmed before binding, so surrounding spaces in the input do not
                // stop a match; a null VinID throws here and comes back as the wrapped exception.
                _daoImpl.PopulateIDbDataParameter(param[4], "VIN_ID", VinID.Trim());

                _daoImpl.AddRange(sqlStatement, param);

                sqlResults = sqlStatement.ExecuteReader();
                // Each row overwrites the previous result, so if the query returns several rows
                // only the last one read is returned.
                while (sqlResults.Read())
                {
                    returnfleetVehicleDtos = this.rsToDto(sqlResults);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in FleetVehicleDaoSql.fetchFleetVehicleDetails()@" + e.Message, e);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchFleetVehicleDetails()@" + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (sqlStatement != null)
                    sqlStatement.Dispose();
                if (sqlResults != null)
                    sqlResults.Close();
            }

            logger.debug("Exiting FleetVehicleDaoSql.fetchFleetVehicleDetails()");
            // Returns either the single mapped DTO or null; no list is built in this overload.
            return returnfleetVehicleDtos;
        }
        /// <summary>
        /// Returns every vehicle row of one fleet from MCS_IR_FL_VEH using SQL built here rather
        /// than a class constant, each row mapped by rsToDto; a fleet with no vehicles gives an
        /// empty list.
        /// </summary>
        public List<FleetVehicleDto> fetchFleetVehicleDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth)
        {

            IDbConnection dbConn = null;
            IDbCommand sqlStatement = null;
            IDataReader sqlResults = null;
            List<FleetVehicleDto> returnVehicleDtos = new List<FleetVehicleDto>();
            Dictionary<string, object> CriteriaMap = new Dictionary<string, object>();
            CriteriaMap.Add("accountNbr", accountNbr);
            CriteriaMap.Add("fltNbr", fltNbr);
            CriteriaMap.Add("fltExpYear", fltExpYear);
            CriteriaMap.Add("fltExpMonth", fltExpMonth);

            try
            {
                logger.debug("Entering FleetVehicleDaoSql.fetchFleetVehicleDetails()");

                // The schema name comes from BasicDao.SCHEMA_TRANS at call time, while every
                // filter value is bound as a parameter; the selected columns are the ones rsToDto
                // reads from this query.
                string query = @"Select ACCOUNT_NBR,
                    FL_EXP_CCYY,
                    FL_EXP_MM,
                    FL_NBR,
                    LAST_UPD_TS,
                    LAST_UPD_USERID,
                    REG_ID,
                    SEQ_NBR,
                    VEH_ID,
                    VEH_SRVC_TS,
                    VEH_STATUS_IND,OFFICE_ID,WORKSTATION_ID
                    from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL_VEH
                     where account_nbr = @Account_nbr
                     and fl_nbr= @Fl_nbr
                     and fl_exp_ccyy= @Fl_exp_ccyy
                     and fl_exp_mm= @Fl_exp_mm";

                dbConn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(dbConn, query);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(sqlStatement, 4);

                // Four values bound in the same order as the four placeholders in the WHERE clause
                // above.
                _daoImpl.PopulateIDbDataParameter(param[0], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[3], "fl_exp_mm", fltExpMonth);

                _daoImpl.AddRange(sqlStatement, param);

                sqlResults = sqlStatement.ExecuteReader();
                while (sqlResults.Read())
                {
                    returnVehicleDtos.Add(this.rsToDto(sqlResults));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in FleetVehicleDaoSql.fetchFleetVehicleDetails() - Data [" + SerializationUtil.GiveStringOfParas(CriteriaMap) + "]@" + e.Message, e);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchFleetVehicleDetails()@" + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (sqlStatement != null)
                    sqlStatement.Dispose();
                if (sqlResults != null)
                    sqlResults.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchFleetVehicleDetails()");
            return returnVehicleDtos;

        }
        /// <summary>
        /// Lists the deleted-vehicle records of one supplement, joining the vehicle-supplement,
        /// vehicle and registration tables, with optional filters on unit number, VIN and plate
        /// number and an optional list of service types.
        /// </summary>
        public List<DeleteVehicleDto> fetchDeleteVehicleDtoInThisSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string unitNbr, string vin, string plateNbr, String[] srvcTypes)
        {

            IDbConnection dbConn = null;
            IDbCommand sqlStatement = null;
            IDataReader sqlResults = null;
            List<DeleteVehicleDto> deleteVehicleDtosArray = new List<DeleteVehicleDto>();
            // The five fixed parameters are account, fleet number, expiry year, expiry month and
            // supplement number; each optional filter used below adds one.
            int paramSize = 5;
            logger.debug("Entering FleetVehicleDaoSql.fetchDeleteVehicleDtoInThisSupplement()");
            Dictionary<string, object> CriteriaMap = new Dictionary<string, object>();
            CriteriaMap.Add("accountNbr", accountNbr);
            CriteriaMap.Add("fltNbr", fltNbr);
            CriteriaMap.Add("fltExpYear", fltExpYear);
            CriteriaMap.Add("fltExpMonth", fltExpMonth);
            CriteriaMap.Add("supNbr", supNbr);
            CriteriaMap.Add("unitNbr", unitNbr);
            CriteriaMap.Add("vin", vin);
            CriteriaMap.Add("plateNbr", plateNbr);

            try
            {


                string sql = @"SELECT A.PLATE_RETURN_F,
                             A.CAB_CARD_RETURN_F,
                             A.DEL_REASON_IND,
                             A.DELETE_DT,
                             A.PLATE_RETURN_DT,
                             A.MCS_COMMENT,
                             B.VIN_ID,
                             C.UNIT_NBR,
                             C.PLATE_NBR,
                             A.VEH_ID,
                             A.SEQ_NBR,
                             C.USDOT_NBR,
                             A.BASE_JUR_CREDIT_WAIVE_F,
                             A.REFUND_IND,
                             A.NON_USE_F FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP A,
                             " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH B,
                             " + BasicDao.SCHEMA_TRANS + @".MCS_IR_REG C
                      WHERE  A.VEH_ID = B.VEH_ID
                             AND A.SEQ_NBR = B.SEQ_NBR
                             AND A.REG_ID = C.REG_ID
                             AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                             AND A.FL_NBR = @FL_NBR_IN
                             AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                             AND A.FL_EXP_MM = @FL_EXP_MM_IN
                             AND A.SUP_NBR = @SUP_NBR_IN
                             AND A.SRVC_TYPE_IND IN ( 'DEV' ) 
                      ";
                // An empty string means the filter is off; a filter turns on only for a non-empty
                // value, and each turned-on filter appends its clause and raises paramSize by one.
                if (unitNbr != "")
                {
                    sql += " AND C.UNIT_NBR = @UNIT_NBR_IN ";
                    paramSize++;
                }
                if (vin != "")
                {
                    sql += " AND B.VIN_ID = @VIN_ID_IN ";
                    paramSize++;
                }
                if (plateNbr != "")
                {
                    sql += " AND C.PLATE_NBR = @PLATE_NBR_IN ";
                    paramSize++;
                }

                // The service-type clause is built by addQueryArray and adds no entry to the
                // parameter array, so paramSize is not raised here; an empty array leaves the SQL
                // without this clause.
                if (srvcTypes.Length != 0)
                {
                    // Adding check for Transaction type.
                    sql += _daoImpl.addQueryArray(" AND A.SRVC_TYPE_IND ", srvcTypes, true);
                }
                dbConn = _daoImpl.getDatabaseConnection();

                sqlStatement = _daoImpl.CreateIDbCommand(dbConn, sql);

                // The array is sized from the final count, e.g. unitNbr "12", vin "" and plateNbr
                // "AB1" give 5 + 2 = 7 slots.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(sqlStatement, paramSize);
                // paramSize is reused as the next free slot index from here on, so the optional
                // values must be bound in the same unit, VIN, plate order in which their clauses
                // were added, or slots would be left empty or overrun.
                paramSize = 0;

                _daoImpl.PopulateIDbDataParameter(param[paramSize++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[paramSize++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(param[paramSize++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[paramSize++], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(param[paramSize++], "SUP_NBR_IN", supNbr);

                // Each optional value is bound under the same test as its clause, so clause and
                // parameter are always added together; values are trimmed before binding while the
                // test uses the untrimmed value.
                if (unitNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(param[paramSize++], "UNIT_NBR_IN", unitNbr.Trim());
                }
                if (vin != "")
                {
                    _daoImpl.PopulateIDbDataParameter(param[paramSize++], "VIN_ID_IN", vin.Trim());
                }
                if (plateNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(param[paramSize++], "PLATE_NBR_IN", plateNbr.Trim());
                }
                _daoImpl.AddRange(sqlStatement, param);

                sqlResults = sqlStatement.ExecuteReader();

                // Each row is mapped by rsToDeleteVehicleDto, and the list keeps the order in
                // which the query returns the rows.
                while (sqlResults.Read())
                {
                    DeleteVehicleDto dto = new DeleteVehicleDto();
                    dto = this.rsToDeleteVehicleDto(sqlResults);
                    deleteVehicleDtosArray.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtoInThisSupplement()-Data[" + SerializationUtil.GiveStringOfParas(CriteriaMap) + "]@" + e.Message, e);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtoInThisSupplement()@" + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (sqlStatement != null)
                    sqlStatement.Dispose();
                if (sqlResults != null)
                    sqlResults.Close();

            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchDeleteVehicleDtoInThisSupplement()");
            return deleteVehicleDtosArray;
        }
        /// <summary>
        /// Lists deleted-vehicle records for a renewal, built on the FETCH_DEL_VEH_FOR_RWC query,
        /// choosing the DEV or RWC service type through deleted, applying the same optional unit,
        /// VIN and plate filters, and filling document fields from extra columns.
        /// </summary>
        public List<DeleteVehicleDto> fetchDeleteVehicleDtosForRenewal(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, bool deleted, string unitNbr, string vin, string plateNbr)
        {

            IDbConnection dbConn = null;
            IDbCommand sqlStatement = null;
            IDataReader sqlResults = null;
            List<DeleteVehicleDto> deleteVehicleDtosArray = new List<DeleteVehicleDto>();
            Dictionary<string, object> CriteriaMap = new Dictionary<string, object>();
            CriteriaMap.Add("accountNbr", accountNbr);
            CriteriaMap.Add("fltNbr", fltNbr);
            CriteriaMap.Add("fltExpYear", fltExpYear);
            CriteriaMap.Add("fltExpMonth", fltExpMonth);
            CriteriaMap.Add("supNbr", supNbr);
            CriteriaMap.Add("unitNbr", unitNbr);
            CriteriaMap.Add("plateNbr", plateNbr);

            int paramSize = 5;
            logger.debug("Entering FleetVehicleDaoSql.fetchDeleteVehicleDtosForRenewal()");

            try
            {



                // The base query supplies the joins and the five fixed placeholders; the
                // service-type condition and optional filters are appended to it.
                string sql = FleetVehicleDaoSql.FETCH_DEL_VEH_FOR_RWC;
                // The service type is placed as a literal chosen from two fixed values rather than
                // taken from input, so it needs no parameter slot: deleted true selects DEV, false
                // selects RWC.
                sql += ("AND A.SRVC_TYPE_IND = '" + (deleted ? "DEV" : "RWC") + "'");
                // Same filter scheme as fetchDeleteVehicleDtoInThisSupplement: an empty string
                // turns a filter off, and each non-empty filter adds one clause and one parameter.
                if (unitNbr != "")
                {
                    sql += " AND C.UNIT_NBR = @UNIT_NBR_IN ";
                    paramSize++;
                }
                if (vin != "")
                {
                    sql += " AND B.VIN_ID = @VIN_ID_IN ";
                    paramSize++;
                }
                if (plateNbr != "")
                {
                    sql += " AND C.PLATE_NBR = @PLATE_NBR_IN ";
                    paramSize++;
                }

                dbConn = _daoImpl.getDatabaseConnection();

                sqlStatement = _daoImpl.CreateIDbCommand(dbConn, sql);

                // The parameter count is again 5 plus one per active filter, and the bind order
                // below must follow the order of the appended clauses.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(sqlStatement, paramSize);
                paramSize = 0;
                _daoImpl.PopulateIDbDataParameter(param[paramSize++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[paramSize++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(param[paramSize++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[paramSize++], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(param[paramSize++], "SUP_NBR_IN", supNbr);

                if (unitNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(param[paramSize++], "UNIT_NBR_IN", unitNbr.Trim());
                }
                if (vin != "")
                {
                    _daoImpl.PopulateIDbDataParameter(param[paramSize++], "VIN_ID_IN", vin.Trim());
                }
                if (plateNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(param[paramSize++], "PLATE_NBR_IN", plateNbr.Trim());
                }
                _daoImpl.AddRange(sqlStatement, param);

                sqlResults = sqlStatement.ExecuteReader();

                // Each row is first mapped by rsToDeleteVehicleDto, then the document fields are
                // set from columns that this query adds.
                while (sqlResults.Read())
                {
                    DeleteVehicleDto dto = new DeleteVehicleDto();
                    dto = this.rsToDeleteVehicleDto(sqlResults);

                    // BOSDocument is always set to empty here, while the other four document
                    // fields come from the REG, POS, POT and TRL columns of the same row.
                    dto.BOSDocument = string.Empty;
                    dto.CRDocument = _daoImpl.getStringValue(sqlResults, "REG");
                    dto.ProofOfSale = _daoImpl.getStringValue(sqlResults, "POS");
                    dto.ProofOfTotaled = _daoImpl.getStringValue(sqlResults, "POT");
                    dto.TerminatedLease = _daoImpl.getStringValue(sqlResults, "TRL");

                    // An empty plate-return value from the mapper is replaced by "N", so callers
                    // do not see an empty string in that field; any other value is kept.
                    if (dto.PlateReturnDocument == "")

                        dto.PlateReturnDocument = "N";
                    deleteVehicleDtosArray.Add(dto);

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtosForRenewal()@" + e.Message, e);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtosForRenewal()@" + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (sqlStatement != null)
                    sqlStatement.Dispose();
                if (sqlResults != null)
                    sqlResults.Close();

            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchDeleteVehicleDtosForRenewal()");
            // Returns an empty list when no rows match, never null.
            return deleteVehicleDtosArray;
        }
    }
}
