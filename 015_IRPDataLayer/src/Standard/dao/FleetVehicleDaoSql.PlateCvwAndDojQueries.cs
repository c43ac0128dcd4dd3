/*
 * Partial part of FleetVehicleDaoSql that runs read-only fleet vehicle queries: lookups by plate,
 * non-renewed vehicle lists for a fleet expiration year and month, an inquiry and an
 * account-by-status search returned as DataSets, VIN lists and an active-vehicle count. Every
 * method follows one sequence: get a connection from _daoImpl, build a command from a SQL
 * constant, create a parameter array of a fixed size, fill it by name, attach it with AddRange,
 * then either read rows through rsToDto or let a data adapter fill a DataSet. The only shared
 * state is _daoImpl, logger and the SQL constants, so calls need no particular order. Errors are
 * logged as fatal and rethrown wrapped with the original as inner exception, and the finally
 * blocks close whatever was opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using System.Data.Common;


namespace IRPDataLayer.Standard.Dao
{
    public partial class FleetVehicleDaoSql : BasicDao, FleetVehicleDao
    {
        /// <summary>
        /// Runs GET_MAXIMUM_EXP_FLEET_VEH_FOR_GIVEN_PLATE for one account and plate and maps only
        /// the first row with rsToDto. Any further rows are ignored, so which vehicle comes back
        /// depends on the query's own ordering. Returns null when no row matches.
        /// </summary>
        public FleetVehicleDto getMaximumExpirationFleetVehicleForGivenPlate(int accountNbr, string plateNbr)
        {
            logger.debug("Entering FleetVehicleDaoSql.getMaximumExpirationFleetVehicleForGivenPlate()");

            FleetVehicleDto vehicle = null;
            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                databaseConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, GET_MAXIMUM_EXP_FLEET_VEH_FOR_GIVEN_PLATE);
                // The array size of 2 must equal the number of parameters populated below, because
                // AddRange attaches the whole array to the command.
                IDbDataParameter[] sqlPara = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(sqlPara[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(sqlPara[1], "PLATE_NBR", plateNbr);
                _daoImpl.AddRange(cmd, sqlPara);
                dr = cmd.ExecuteReader();
                // A single Read takes the first row only; when there is none, vehicle stays null.
                if (dr.Read())
                {
                    vehicle = new FleetVehicleDto();
                    vehicle = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                // Any failure, including one raised while mapping the row, is logged and rethrown
                // as a plain Exception whose message carries the original message, with the
                // original kept as the inner exception.
                logger.fatal("Exception occured in FleetVehicleDaoSql.getMaximumExpirationFleetVehicleForGivenPlate()", e);
                throw new Exception("SQLException : FleetVehicleDaoSql.getMaximumExpirationFleetVehicleForGivenPlate() : " + e.Message, e);
            }
            finally
            {
                // Each resource is checked for null because the exception may be raised before it
                // was assigned; here the reader is closed first, then the command is disposed,
                // then the connection is closed.
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (databaseConnection != null)
                    databaseConnection.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.getMaximumExpirationFleetVehicleForGivenPlate()");
            return vehicle;
        }

        /// <summary>
        /// Same single-row lookup as the method above, but filtered by plate alone, with no account
        /// number; null when nothing matches.
        /// </summary>
        public FleetVehicleDto getFleetVehicleForGivenPlate(string plateNbr)
        {
            // The log text names FleetVehicleDaoOracle even though this is the Sql class, so log
            // searches for this method must use that name.
            logger.debug("Entering FleetVehicleDaoOracle.getFleetVehicleForGivenPlate()");
            FleetVehicleDto vehicle = null;
            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                databaseConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, GET_FLEET_VEH_FOR_GIVEN_PLATE);
                IDbDataParameter[] sqlPara = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(sqlPara[0], "PLATE_NBR", plateNbr);
                _daoImpl.AddRange(cmd, sqlPara);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    vehicle = new FleetVehicleDto();
                    vehicle = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoOracle.getFleetVehicleForGivenPlate()", e);
                throw new Exception("SQLException : FleetVehicleDaoOracle.getFleetVehicleForGivenPlate() : " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (databaseConnection != null)
                    databaseConnection.Close();
            }
            logger.debug("Exiting FleetVehicleDaoOracle.getFleetVehicleForGivenPlate()");
            return vehicle;
        }

        /// <summary>
        /// Returns every row of the non-renewed query for one fleet expiration year and month as
        /// DTOs. On success the list is empty, never null, when no rows match.
        /// </summary>
        public List<FleetVehicleDto> fetchNonRenewedFleetVehiclesForCVW(short fleetExpYear, short fleetExpMonth, bool isBaseline)
        {
            List<FleetVehicleDto> list = new List<FleetVehicleDto>();
            logger.debug("Entering FleetVehicleDaoSql.fetchNonRenewedFleetVehiclesForCVW()");

            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            string sql = string.Empty;

            // isBaseline only chooses which SQL constant runs; both variants are bound to the same
            // two parameters, FL_EXP_CCYY and FL_EXP_MM.
            if (isBaseline)
                sql = SQL_FETCH_NON_RENEWED_FL_VEH_FOR_CVW_BL;
            else
                sql = SQL_FETCH_NON_RENEWED_FL_VEH_FOR_CVW_DAILY;

            try
            {
                databaseConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, sql);
                IDbDataParameter[] sqlPara = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(sqlPara[0], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(sqlPara[1], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.AddRange(cmd, sqlPara);
                dr = cmd.ExecuteReader();

                // Each row is mapped into its own new DTO, so list entries never share an
                // instance.
                while (dr.Read())
                {
                    FleetVehicleDto fleetVehicle = new FleetVehicleDto();
                    fleetVehicle = rsToDto(dr);
                    list.Add(fleetVehicle);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.fetchNonRenewedFleetVehiclesForCVW()", e);
                throw new Exception("SQLException : FleetVehicleDaoSql.fetchNonRenewedFleetVehiclesForCVW() : " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (databaseConnection != null)
                    databaseConnection.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchNonRenewedFleetVehiclesForCVW()");
            return list;
        }

        /// <summary>
        /// Same flow as fetchNonRenewedFleetVehiclesForCVW, but it runs the _CMV variants of the
        /// baseline and daily queries with the same year and month parameters.
        /// </summary>
        public List<FleetVehicleDto> fetchNonRenewedFleetVehiclesForCVWIntrastate(short fleetExpYear, short fleetExpMonth, bool isBaseline)
        {
            List<FleetVehicleDto> list = new List<FleetVehicleDto>();

            logger.debug("Entering FleetVehicleDaoSql.fetchNonRenewedFleetVehiclesForCVWIntrastate()");

            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            string sql = string.Empty;

            if (isBaseline)
                sql = SQL_FETCH_NON_RENEWED_FL_VEH_FOR_CVW_BL_CMV;
            else
                sql = SQL_FETCH_NON_RENEWED_FL_VEH_FOR_CVW_DAILY_CMV;

            try
            {
                databaseConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, sql);
                IDbDataParameter[] sqlPara = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(sqlPara[0], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(sqlPara[1], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.AddRange(cmd, sqlPara);

                dr = cmd.ExecuteReader();
                // Rows are appended in reader order, so the list keeps whatever ordering the
                // chosen query produces.
                while (dr.Read())
                {
                    FleetVehicleDto fleetVehicle = new FleetVehicleDto();
                    fleetVehicle = rsToDto(dr);
                    list.Add(fleetVehicle);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.fetchNonRenewedFleetVehiclesForCVWIntrastate()", e);
                throw new Exception("SQLException : FleetVehicleDaoSql.fetchNonRenewedFleetVehiclesForCVWIntrastate() : " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (databaseConnection != null)
                    databaseConnection.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchNonRenewedFleetVehiclesForCVWIntrastate()");
            return list;
        }

        /// <summary>
        /// Binds all four search values by name and returns the raw DataSet rather than DTOs. The
        /// values are passed through exactly as given, so how empty or null arguments filter rows
        /// is decided entirely by GET_VEHICLE_INQUIRY_FOR_DOJ.
        /// </summary>
        public DataSet getVehicleInquiryForDOJService(string vin, string plate_no, string usdot_no, string name)
        {
            logger.debug("Entering FleetVehicleDaoSql.getVehicleInquiryForDOJService()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            IDbDataAdapter dataAdapter = null;
            ArrayList parameters = new ArrayList();
            DataSet ds = new DataSet();

            try
            {
                // The adapter is created before the connection, and it runs the command itself
                // through Fill instead of the method opening a reader.
                dataAdapter = _daoImpl.CreateIDbDataAdapter();
                string query = GET_VEHICLE_INQUIRY_FOR_DOJ;

                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, query);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 4);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "VIN", vin);
                _daoImpl.PopulateIDbDataParameter(parameter[1], "PLATE_NBR", plate_no);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "USDOT_NBR", usdot_no);
                _daoImpl.PopulateIDbDataParameter(parameter[3], "REGISTRANT_NAME", name);
                _daoImpl.AddRange(cmd, parameter);
                dataAdapter.SelectCommand = cmd;
                // Fill executes SelectCommand and loads its result into ds. dr is never assigned
                // in this method, so its null check in finally always skips it.
                dataAdapter.Fill(ds);
                
            }
            catch (Exception e)
            {
                // Unlike the plate lookups, both the log entry and the rethrown message put the
                // original message after an @ separator.
                logger.fatal("Exception occured in FleetVehicleDaoSql.getVehicleInquiryForDOJService() @ " + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.getVehicleInquiryForDOJService() @ " + e.Message, e);

            }
            finally
            {
                // Here the connection is closed before the command is disposed, which is the
                // reverse of the order used by the plate and non-renewed methods.
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting FleetVehicleDaoSql.getVehicleInquiryForDOJService()");
            return ds;
        }

        /// <summary>
        /// Builds GET_VEHICLE_OF_ACCOUNT_FOR_PARTICULAR_STATUS by putting optional filter clauses
        /// into its {0} placeholder, then fills a DataSet. Account number and the from and to fleet
        /// expiration years are always bound. Registration id, the fleet triple and the supplement
        /// number are each bound only when their condition holds.
        /// </summary>
        public DataSet GetVehicleOfAccountForParticularStatus(int accountNo, short toFleetExpCCYY, short fromFleetExpCCYY, short fleetNbr, short flExpYear, short flExpMonth, short suppNbr, String fleetVehStatus, String regID, String[] statuses)
        {
            logger.debug("Entering into FleetVehicleDaoSql.GetVehicleOfAccountForParticularStatus()");

            Dictionary<string, object> inputList = new Dictionary<string, object>();
            inputList.Add("accountNo", accountNo);
            inputList.Add("toFleetExpCCYY", toFleetExpCCYY);
            inputList.Add("fromFleetExpCCYY", fromFleetExpCCYY);
            inputList.Add("fleetVehStatus", fleetVehStatus);
            inputList.Add("regID", regID);
            String sql = String.Empty;
            int index = 0;
            DataSet dataSet = new DataSet();
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDbDataAdapter dataAdapter = null;


            try
            {
                sql = GET_VEHICLE_OF_ACCOUNT_FOR_PARTICULAR_STATUS;
                string appendingSql = "";
                // The starting count of 3 covers ACCOUNT_NBR, FROM_FL_EXP_CCYY and TO_FL_EXP_CCYY,
                // which are always filled last.
                int paraLength = 3;
                
                if (StringUtil.isNotBlank(regID))
                {
                    appendingSql = "AND R.REG_ID = @REG_ID ";
                    paraLength += 1;
                }

                // A fleetNbr of 0 or less drops the whole fleet filter, and flExpYear and
                // flExpMonth are then never bound.
                if (fleetNbr > 0)
                {
                    appendingSql += " AND F.FL_NBR = @FL_NBR AND F.FL_EXP_CCYY = @FL_EXP_CCYY AND F.FL_EXP_MM = @FL_EXP_MM ";
                    paraLength += 3;
                }

                // The test is > -1, so supplement 0 is a real filter value; pass -1 to omit the
                // supplement filter.
                if (suppNbr > -1)
                {
                    appendingSql += " AND R.SUP_NBR = @SUP_NBR";
                    paraLength += 1;
                }

                // The status clause adds nothing to paraLength, so whatever addQueryArray returns
                // must not need slots in the parameter array.
                if (statuses != null && statuses.Count() > 0)
                {
                    appendingSql += _daoImpl.addQueryArray(" AND R.REG_STATUS_CD ", statuses, true);
                }

                // Both branches call String.Format so the {0} placeholder is always replaced; with
                // no filters it becomes empty. Any literal braces in the constant would have to be
                // escaped for Format to succeed.
                if (StringUtil.isNotBlank(appendingSql))
                {
                    sql = String.Format(sql, appendingSql);
                }
                else
                {
                    sql = String.Format(sql, String.Empty);
                }

                connection = _daoImpl.getDatabaseConnection();
                dataAdapter = _daoImpl.CreateIDbDataAdapter();
                cmd = _daoImpl.CreateIDbCommand(connection, sql);
                // Worked example: with a non-blank regID, fleetNbr 5 and suppNbr 0, paraLength is
                // 3+1+3+1 = 8. The slots are then filled as REG_ID, FL_NBR, FL_EXP_CCYY,
                // FL_EXP_MM, SUP_NBR, ACCOUNT_NBR, FROM_FL_EXP_CCYY and TO_FL_EXP_CCYY, leaving
                // index at 8.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, paraLength);

                // These conditions must match the ones used to count paraLength exactly; if they
                // differ, index either runs past the array or leaves slots unfilled.
                if (StringUtil.isNotBlank(regID))
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[index++], "REG_ID", regID);
                }

                if (fleetNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_NBR", fleetNbr);
                    _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_CCYY", flExpYear);
                    _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_MM", flExpMonth);
                }

                if (suppNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[index++], "SUP_NBR", suppNbr);
                }

                _daoImpl.PopulateIDbDataParameter(parameter[index++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FROM_FL_EXP_CCYY", fromFleetExpCCYY);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "TO_FL_EXP_CCYY", toFleetExpCCYY);

                _daoImpl.AddRange(cmd, parameter);
                dataAdapter.SelectCommand = cmd;

                dataAdapter.Fill(dataSet);
            }
            catch (DbException e)
            {
                // Database errors and all other errors are both wrapped in DaoException; only the
                // message prefix, SQLException or Exception, tells them apart.
                logger.fatal("Exception occured in FleetVehicleDaoSql.GetVehicleOfAccountForParticularStatus()",e);
                throw new DaoException("SQLException : FleetVehicleDaoSql.GetVehicleOfAccountForParticularStatus() : " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.GetVehicleOfAccountForParticularStatus()", e);
                throw new DaoException("Exception : FleetVehicleDaoSql.GetVehicleOfAccountForParticularStatus() : " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("Exiting from FleetVehicleDaoSql.GetVehicleOfAccountForParticularStatus()");
            return dataSet;
        }

        /// <summary>
        /// Returns the rows of GET_VINA_CHECK_VINS for one fleet expiration year. When accountNo is
        /// 0 or less, the account condition is never added and only the year is bound.
        /// </summary>
        public List<FleetVehicleDto> getVINForVINAChecks(int accountNo, short fltExpYear)
        {
            logger.debug("Entering FleetVehicleDaoOracle.getVINForVINAChecks()");
            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            List<FleetVehicleDto> vehicles = new List<FleetVehicleDto>();
            // This dictionary is used only to write the inputs into the failure log.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("Account Number", accountNo);
            data.Add("Flt Exp Year", fltExpYear);

            try
            {
                // The counter starts at 1 for FL_EXP_CCYY_IN, which is always bound, and is raised
                // to 2 only when the account condition is appended.
                int paramCounter = 1;
                string strSQL = GET_VINA_CHECK_VINS;
                if (accountNo > 0)
                {
                    strSQL = ConcateSqlQueryUtil.concateSqlQuery(strSQL, " ACCOUNT_NBR = @ACCOUNT_NBR ");
                    paramCounter++;
                }
                databaseConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, strSQL);
                IDbDataParameter[] sqlPara = _daoImpl.CreateIDbDataParameter(cmd, paramCounter);
                int i = 0;
                // The year goes into slot 0 and the optional account number into slot 1, matching
                // the order in which the counter was raised.
                _daoImpl.PopulateIDbDataParameter(sqlPara[i++], "FL_EXP_CCYY_IN", fltExpYear);
                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlPara[i++], "ACCOUNT_NBR", accountNo);
                }
                _daoImpl.AddRange(cmd, sqlPara);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    FleetVehicleDto fleetVehicle = new FleetVehicleDto();
                    fleetVehicle = rsToDto(dr);
                    vehicles.Add(fleetVehicle);
                }
            }
            catch (Exception e)
            {
                // The log records the serialized inputs and only the exception message, not the
                // exception itself; the stack trace survives only through the rethrown exception's
                // inner exception.
                logger.fatal("Exception in FleetVehicleDaoOracle.getVINForVINAChecks() - Data[" + SerializationUtil.GiveStringOfParas(data) + "]@" + e.Message);
                throw new Exception("Exception in FleetVehicleDaoOracle.getVINForVINAChecks()@" + e.Message, e);
            }
            finally
            {
                // The connection is closed first here, then the command is disposed, then the
                // reader is closed.
                if (databaseConnection != null)
                    databaseConnection.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting from FleetVehicleDaoOracle.getVINForVINAChecks()");
            return vehicles;
        }

        /// <summary>
        /// Counts active vehicles for an account, fleet number and fleet expiration year,
        /// optionally limited to the given body styles. bodyStyle must be non-null because its
        /// Length is read directly. Only DbException is caught, so any other error leaves the
        /// method without logging or wrapping.
        /// </summary>
        public short getNoOfActiveVehicles(int accountNbr, short fltNbr, short fltExpYear, String[] bodyStyle)
        {
            logger.debug("Entering FleetVehicleDaoSql.getNoOfActiveVehicles()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            short count = 0;

            try
            {
                String sql = SQL_GET_NO_OF_ACTIVE_VEHICLES;

                // An empty bodyStyle array adds no body style filter; the clause from
                // addQueryArray adds no bound parameters, so the array stays at 3.
                if (bodyStyle.Length > 0)
                {
                    sql += _daoImpl.addQueryArray(" and V.BODY_STYLE_IND", bodyStyle, true);

                }
                
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[i++], "ACCOUNT_NBR",accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[i++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.AddRange(cmd, parameter);
                dataReader = cmd.ExecuteReader();
                if (dataReader.Read())
                {
                    // A NULL count becomes 0. Otherwise Convert.ToInt16 throws OverflowException
                    // for values above 32767, and that exception is not a DbException, so it
                    // propagates unwrapped.
                    count = dataReader[0] == DBNull.Value ? (short)0 : Convert.ToInt16(dataReader[0]);
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in FleetVehicleDaoSql.getNoOfActiveVehicles():"
                                    + dbe.ToString());
                throw new DaoException("Exception in FleetVehicleDaoSql.getNoOfActiveVehicles():" + dbe.Message, dbe);
            }
            finally
            {
                // Here the command is disposed before the reader is closed, then the connection is
                // closed last.
                if (cmd != null)
                    cmd.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.getNoOfActiveVehicles()");
            return count;
        }
    }
}
