/*
 * Reads and writes base vehicle fee data for one account, fleet, fleet expiration year and month,
 * and supplement. Two methods return a single decimal credit-fee total, optionally narrowed to one
 * vehicle. Others load fee rows into BaseVehFeesDto or VehicleFeeDto objects, and one inserts a
 * row. The data methods follow the same path: get a connection from _daoImpl, build a command from
 * a SQL constant, create a parameter array of fixed size, fill it slot by slot, attach it,
 * execute, map the rows, and release the reader, command and connection in finally.
 * rsToBaseVehFeesDto is the shared row mapper and setStatementForBaseVehFees binds the insert
 * values; each method opens its own connection, and failures are logged as fatal and rethrown
 * wrapped around the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleFeeDaoSql : BasicDao, VehicleFeeDao
    {
        #region Methods

        #region getBaseVehicleCreditFeesForNY

        /// <summary>
        ///  This method returns the total Base Vehicle Credit Fee for NY for the given account number,fleet number,fleet expiration year, fleet expiration month and supplement number
        /// </summary>
        /// <param name="accountNo">Accoutn No of the Account</param>
        /// <param name="fleetNo">Fleet No of the Account</param>
        /// <param name="fltExpYear">Flet Expiration year of the fleet</param>
        /// <param name="fltExpMonth">Fleet Expiration month</param>
        /// <param name="supNbr">Supplement Number</param>
        /// <param name="vehId">Vehicle Id, used only when greater than zero</param>
        /// <returns>Total Base Vehicle Credit Fee</returns> 
        ///  
        /// <exception cref="Exception">If there is any problem with accessing the Data Base</exception>
        public decimal getBaseVehicleCreditFeesForNY(int accountNo, short fleetNo,
            short fltExpYear, short fltExpMonth, short supNbr, int vehId)
        {
            logger.debug("Entering VehicleFeeDaoSql.getBaseVehicleCreditFeesForNY()");

            // Declared outside the try so the finally block can release whichever of them was
            // created; any still null when an exception occurs is skipped by the ?. calls.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            var result = 0.00M;
            // Used only to serialize the inputs into the fatal log entry when the query fails; it
            // plays no part in building the command.
            var dataDictonary = new Dictionary<string, object>
            {
                {"accountNbr", accountNo},
                {"fltNbr", fleetNo},
                {"fltExpMm", fltExpMonth},
                {"fltExpCcYy", fltExpYear},
                {"supNbr", supNbr},
                {"vehicleID", vehId}
            };

            // Local copy of the SQL text, so the optional vehicle filter can be appended without
            // changing the shared constant.
            var sql = SQL_BASE_VEH_CREDIT_FEES_NY;

            // Must equal the number of placeholders in the final SQL text. For example, vehId = 0
            // leaves 5 slots, and vehId = 42 adds the VEH_ID clause and raises the count to 6.
            var paramarray = 5; // IF veh id present then pass 6 else 5

            try
            {
                // Zero or negative vehIds select the whole supplement. The clause is appended to
                // the end of the constant's text, so that text has to end where one more AND
                // condition can follow.
                if (vehId > 0)
                {
                    sql = sql + " AND VEH_ID= @VEH_ID_IN";
                    paramarray = 6;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // Creates paramarray empty slots; the slots are filled by fixed index below, so
                // the indexes and the array size have to stay in step.
                var parameters = _daoImpl.CreateIDbDataParameter(cmd, paramarray);

                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", supNbr);
                // Slot 5 exists only when the array was sized to 6 under the same vehId > 0 test;
                // binding it without that test would index past the end of a 5-slot array.
                if (vehId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[5], "VEH_ID_IN", vehId);
                }

                // Parameters are attached only after every slot is filled, so the command executes
                // with the full set.
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();

                // Each row overwrites result, so the value from the last row read is returned.
                // With no rows the initial 0.00M is returned.
                while (rs.Read())
                {
                    result = _daoImpl.getDecimalValue(rs, "BASE_VEHICLE_CRD_FEES_NY");
                }
            }
            catch (Exception ex)
            {
                // The log entry carries the serialized inputs; the rethrown exception keeps the
                // original as its inner exception so the cause reaches callers.
                logger.fatal("Exception in VehicleFeeDaoSql.getBaseVehicleCreditFeesForNY() -Data[" +
                             SerializationUtil.GiveStringOfParas(dataDictonary) + "] Exception @ " + ex);

                throw new Exception(
                    "Exception :VehicleFeeDaoSql.getBaseVehicleCreditFeesForNY() @ " + ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure alike. If getDatabaseConnection itself throws,
                // all three are still null and nothing is closed.
                conn?.Close();
                rs?.Close();
                cmd?.Dispose();
            }

            // Reached only when no exception was thrown, since the catch block always rethrows.
            logger.debug("exiting VehicleFeeDaoSql.getBaseVehicleCreditFeesForNY()");

            return result;
        }

        #endregion

        #region getBaseVehicleCreditFeesForTranmittal

        /// <summary>
        ///  This method returns the total Base Vehicle Credit Fee for Transmittal for the given account number,fleet number,fleet expiration year, fleet expiration month and supplement number
        /// </summary>
        /// <param name="accountNo">Accoutn No of the Account</param>
        /// <param name="fleetNo">Fleet No of the Account</param>
        /// <param name="fltExpYear">Flet Expiration year of the fleet</param>
        /// <param name="fltExpMonth">Fleet Expiration month</param>
        /// <param name="supNbr">Supplement Number</param>
        /// <param name="vehId">Vehicle Id, used only when greater than zero</param>
        /// <returns>Total Base Vehicle Credit Fee</returns> 
        ///  
        /// <exception cref="Exception">If there is any problem with accessing the Data Base</exception>
        public decimal getBaseVehicleCreditFeesForTranmittal(int accountNo, short fleetNo,
            short fltExpYear, short fltExpMonth, short supNbr, int vehId)
        {
            // Same flow as getBaseVehicleCreditFeesForNY, but uses the transmittal SQL constant
            // and reads the BASE_VEHICLE_CRD_FEES_TRANS column.
            logger.debug("Entering VehicleFeeDaoSql.getBaseVehicleCreditFeesForTranmittal()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            var result = 0.00M;

            var dataDictonary = new Dictionary<string, object>
            {
                {"accountNbr", accountNo},
                {"fltNbr", fleetNo},
                {"fltExpMm", fltExpMonth},
                {"fltExpCcYy", fltExpYear},
                {"supNbr", supNbr},
                {"vehicleID", vehId}
            };
            var sql = SQL_BASE_VEH_CREDIT_FEES_TRANSMITTAL;
            // Five slots for the base filters, six when a vehicle id greater than zero adds the
            // VEH_ID condition below.
            var paramarray = 5; // IF veh id present then pass 6 else 5
            try
            {
                if (vehId > 0)
                {
                    // Narrows the total to a single vehicle; the appended text and the sixth
                    // parameter must both be added, or both left out.
                    sql = sql + " AND VEH_ID= @VEH_ID_IN";
                    paramarray = 6;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                var parameters = _daoImpl.CreateIDbDataParameter(cmd, paramarray);

                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", supNbr);
                // Guarded by the same test that sized the array to 6, so index 5 exists whenever
                // it is written.
                if (vehId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[5], "VEH_ID_IN", vehId);
                }

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();

                // As in the NY method, the last row read wins, and an empty result leaves 0.00M.
                while (rs.Read())
                {
                    result = _daoImpl.getDecimalValue(rs, "BASE_VEHICLE_CRD_FEES_TRANS");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleFeeDaoSql.getBaseVehicleCreditFeesForTranmittal() -Data[" +
                             SerializationUtil.GiveStringOfParas(dataDictonary) + "] Exception @ " + ex);

                throw new Exception(
                    "Exception :VehicleFeeDaoSql.getBaseVehicleCreditFeesForTranmittal() @ " + ex.Message, ex);
            }
            finally
            {
                // Resources are released whether the query succeeded or threw.
                conn?.Close();
                rs?.Close();
                cmd?.Dispose();
            }

            logger.debug("exiting VehicleFeeDaoSql.getBaseVehicleCreditFeesForTranmittal()");

            return result;
        }

        #endregion

        #region getBaseVehFeesDtos

        /// <summary>
        ///  This method returns the List of Base Vehicle FeeDtos 
        ///  for the given account number,fleet number,
        ///  fleet expiration year, fleet expiration month and supplement number
        /// </summary>
        /// <param name="accountNbr">Accoutn No of the Account</param>
        /// <param name="fltNbr">Fleet No of the Account</param>
        /// <param name="fltExpCcyy">Flet Expiration year of the fleet</param>
        /// <param name="fltExpmnth">Fleet Expiration month</param>
        /// <param name="supNbr">Supplement Number</param>
        /// <returns>List of BaseVehFeesDto</returns> 
        ///  
        /// <exception cref="Exception">If there is any problem with accessing the Data Base</exception>

        public List<BaseVehFeesDto> getBaseVehFeesDtos(int accountNbr, short fltNbr,
            short fltExpCcyy, short fltExpmnth, short supNbr)
        {
            // Returns every fee row for the supplement, one BaseVehFeesDto per row in reader
            // order. With no rows it returns an empty list, not null.
            logger.debug("Entering VehicleFeeDaoSql.getBaseVehFeesDtos()");

            IDbConnection conn = null; 
            IDbCommand cmd = null;
            IDataReader rs = null;
            var baseVehFeesDtos = new List<BaseVehFeesDto>();
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_BASE_VEH_FEE_DTOS);
                // Five slots matching the five filter columns bound below.
                var parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                // n++ moves each binding into the next slot, so slot order follows the order of
                // these lines: account, fleet, year, month, supplement.
                var n = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "FL_EXP_CCYY", fltExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "FL_EXP_MM", fltExpmnth);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "SUP_NBR", supNbr);
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // Each row is mapped while the reader is positioned on it, before the next
                    // Read moves on.
                    baseVehFeesDtos.Add(rsToBaseVehFeesDto(rs));
                }
            }
            catch (Exception ex)
            {
                // The exception itself is passed to the logger along with its message, and then
                // rethrown wrapped with the original as inner.
                logger.fatal("Exception in VehicleFeeDaoSql.getBaseVehFeesDtos():" + ex.Message, ex);

                throw new Exception("Exception in VehicleFeeDaoSql.getBaseVehFeesDtos():" + ex.Message, ex);
            }
            finally
            {
                // Runs even when the mapper or the query throws, so a failed read does not leave
                // the connection open.
                conn?.Close();
                rs?.Close();
                cmd?.Dispose();
            }

            logger.debug("Exiting VehicleFeeDaoSql.getBaseVehFeesDtos()");

            return baseVehFeesDtos;
        }

        #endregion

        #region rsToBaseVehFeesDto

        /// <summary>
        /// This method is used to get the BaseVehFeesDto from the Result Set
        /// </summary>
        /// <param name="rs">ResultSet containing the BaseVehFeesDto details of a fee</param>
        /// <returns>BaseVehFeesDto containinig the fee details of a Vehicle</returns>
        /// <exception cref="Exception"></exception>
        private BaseVehFeesDto rsToBaseVehFeesDto(IDataReader rs)
        {
            // Callers invoke this only inside while (rs.Read()), so the reader is always
            // positioned on a valid row when the columns are read.
            logger.debug("entering VehicleFeeDaoSql.rsToBaseVehFeesDto()");

            // Fields are assigned one column at a time; if a read throws, this partly filled
            // object is discarded along with the exception.
            var baseVehFees = new BaseVehFeesDto();

            try
            {
                // Each value is read by column name, so the order of these reads does not depend
                // on the column order of the query; a column missing from the result makes the
                // read fail and reach the catch below.
                baseVehFees.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                baseVehFees.FltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                baseVehFees.FltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                baseVehFees.FltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                baseVehFees.SupNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                baseVehFees.VehId = _daoImpl.getIntValue(rs, "VEH_ID");
                baseVehFees.BaseM = _daoImpl.getDecimalValue(rs, "BASE_M");
                baseVehFees.BaseCreditM = _daoImpl.getDecimalValue(rs, "BASE_CREDIT_M");
                baseVehFees.BaseExtraM = _daoImpl.getDecimalValue(rs, "BASE_EXTRA_M");
                baseVehFees.LightVehFeeM = _daoImpl.getDecimalValue(rs, "LIGHT_VEH_FEE_M");
                baseVehFees.LightVehCreditM = _daoImpl.getDecimalValue(rs, "LIGHT_VEH_CREDIT_M");
                baseVehFees.AdvaloremTaxM = _daoImpl.getDecimalValue(rs, "ADVALOREM_TAX_M");
                baseVehFees.PermitCreditFeeM = _daoImpl.getDecimalValue(rs, "PERMIT_CREDIT_FEE_M");
                // The trailer fee is read as a string. On insert, a null trailer fee is written as
                // "0", so rows saved through this class carry a value in this column.
                baseVehFees.TrailerFeeF = _daoImpl.getStringValue(rs, "TRAILER_FEE_F");
                baseVehFees.AgeFeeM = _daoImpl.getDecimalValue(rs, "AGE_FEE_M");
                baseVehFees.AgeCreditM = _daoImpl.getDecimalValue(rs, "AGE_CREDIT_M");
                baseVehFees.WeightCreditM = _daoImpl.getDecimalValue(rs, "WEIGHT_CREDIT_M");
                baseVehFees.WeightExcessCreditM = _daoImpl.getDecimalValue(rs, "WEIGHT_EXCESS_CREDIT_M");
                baseVehFees.WeightFeeM = _daoImpl.getDecimalValue(rs, "WEIGHT_FEE_M");
                baseVehFees.BaseCntyRegM = _daoImpl.getDecimalValue(rs, "BASE_CNTY_REG_M");
                baseVehFees.BaseCntyRegCreditM = _daoImpl.getDecimalValue(rs, "BASE_CNTY_REG_CREDIT_M");
                baseVehFees.HybridFeeM = _daoImpl.getDecimalValue(rs, "HYBRID_FEE_M");
                baseVehFees.HybridCreditM = _daoImpl.getDecimalValue(rs, "HYBRID_CREDIT_M");
                baseVehFees.ElectricFeeM = _daoImpl.getDecimalValue(rs, "ELECTRIC_FEE_M");
                baseVehFees.ElectricCreditM = _daoImpl.getDecimalValue(rs, "ELECTRIC_CREDIT_M");
                baseVehFees.EqualHWYFeeM = _daoImpl.getDecimalValue(rs, "EQUAL_HWY_FEE_M");
                baseVehFees.EqualHWYFeeCreditM = _daoImpl.getDecimalValue(rs, "EQUAL_HWY_FEE_CREDIT_M");
                baseVehFees.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                // Timestamp and user audit fields are copied as stored, so the DTO keeps the row's
                // own last-update values.
                baseVehFees.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                baseVehFees.LastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                baseVehFees.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            }
            catch (Exception ex)
            {
                // Any column read failure is logged and rethrown wrapped, so callers see one
                // exception type no matter which field failed.
                logger.fatal("Exception occured in SupplementDaoSql.rsToBaseVehFeesDto()-Data[" + ex.ToString());

                throw new Exception(
                    "Exception @ SupplementDaoSql.rsToBaseVehFeesDto() @ " + ex.Message, ex);
            }

            logger.debug("Exiting VehicleFeeDaoSql.rsToBaseVehFeesDto()");

            return baseVehFees;
        }

        #endregion

        #region insertIntoBaseVehFees

        /// <summary>
        /// This method is used to insert the data into MCS_IR_BASE_VEH_FEES
        /// </summary>
        /// <param name="baseVehFeesDto">BaseVehFeesDto containing the fleet details</param>
        /// <exception cref="Exception">If there is any problem with accessing the data</exception>
        public void insertIntoBaseVehFees(BaseVehFeesDto baseVehFeesDto)
        {
            // Writes a single BaseVehFeesDto as one new row through the INSERT constant.
            logger.debug("Entering VehicleFeeDaoSql.insertIntoBaseVehFees()");

            IDbConnection conn = null; 
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The command text must hold a placeholder for each of the 32 values that
                // setStatementForBaseVehFees binds.
                cmd = _daoImpl.CreateIDbCommand(conn, INSERT_INTO_MCS_IR_BASE_VEH_FEES);
                // Passing null as methodName selects the branch that binds all 32 insert
                // parameters; a non-null value would leave the command with no parameters.
                setStatementForBaseVehFees(null, cmd, baseVehFeesDto);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // InvokeMethods serializes the DTO into the log, so the failing row's values can
                // be seen in the fatal entry.
                logger.fatal("Exception in  VehicleFeeDaoSql.insertIntoBaseVehFees() -Data[" +
                             SerializationUtil.InvokeMethods(baseVehFeesDto) + "]" + ex);

                throw new Exception(
                    "Exception @ VehicleFeeDaoSql.insertIntoBaseVehFees() @ " + ex.Message, ex);
            }
            finally
            {
                // Releasing is wrapped in its own try, so a failure while disposing the command or
                // closing the connection is passed on to the caller.
                try
                {
                    rs?.Close();
                    cmd?.Dispose();
                    conn?.Close();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            logger.debug("Exiting VehicleFeeDaoSql.insertIntoBaseVehFees()");
        }

        #endregion

        #region getBaseJurisFeeFromBaseVehFeeByDate

        /// <summary>
        /// Runs SQL_GET_MTA_FEES over a date range, binding fromDate and toDate to the FROMDATE and
        /// TODATE parameters, and returns the double held in cost.
        /// </summary>
        public double getBaseJurisFeeFromBaseVehFeeByDate(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering VehicleFeeDaoSql.getBaseJurisFeeFromBaseVehFeeByDate()");
            var cost = 0.0;

            IDbConnection conn = null; 
            IDbCommand pStmt = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MTA_FEES);

                // Two slots, one for each end of the date range.
                var parameters = _daoImpl.CreateIDbDataParameter(pStmt, 2);

                var n = 0;
                // The start date goes into slot 0 and the end date into slot 1, in that order.
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "FROMDATE", fromDate);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "TODATE", toDate);
                _daoImpl.AddRange(pStmt, parameters);

                rs = pStmt.ExecuteReader();
                if (rs.Read())
                {
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleFeeDaoSql.getBaseJurisFeeFromBaseVehFeeByDate():" + ex);

                throw new Exception(
                    "Exception in VehicleFeeDaoSql.getBaseJurisFeeFromBaseVehFeeByDate():" + ex.Message, ex);
            }
            finally
            {
                // Cleanup disposes the command first, then closes the reader and the connection,
                // each only if it was created.
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }

                if (rs != null)
                {
                    rs.Close();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Exiting VehicleFeeDaoSql.getBaseJurisFeeFromBaseVehFeeByDate()");
            return cost;
        }

        #endregion

        #region setStatementForBaseVehFees

        /// <summary>
        /// This method is used to Set the Prepared Statement for baseVehFeesDto with the fleet details
        /// </summary>
        /// <param name="methodName">Method Name</param>
        /// <param name="pStmt">IDbCommand containing the statement for Query</param>
        /// <param name="baseVehFeesDto">BaseVehFeesDto containing the Fee Details of the fleet</param>
        /// <exception cref="Exception">If there is any problem with accessing the data</exception>
        private void setStatementForBaseVehFees(string methodName, IDbCommand pStmt, BaseVehFeesDto baseVehFeesDto)

        {
            // insertIntoBaseVehFees passes null, which is the only case that binds parameters; any
            // other value returns with the command left unchanged.
            if (methodName == null)
            {
                // The size must equal the number of bindings below, which is 32. Adding or
                // removing a column means changing this number, the bindings and the INSERT text
                // together.
                var parameters = _daoImpl.CreateIDbDataParameter(pStmt, 32);

                // n++ fills the slots in the order of these lines, from ACCOUNT_NBR in slot 0 to
                // OFFICE_ID in slot 31; inserting a binding shifts every later slot by one.
                var n = 0;
                // The six key values come first: account, fleet, expiration year, expiration
                // month, supplement and vehicle id. Together they identify the row in the same way
                // the select methods filter it.
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "ACCOUNT_NBR", baseVehFeesDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "FL_NBR", baseVehFeesDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "FL_EXP_CCYY", baseVehFeesDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "FL_EXP_MM", baseVehFeesDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "SUP_NBR", baseVehFeesDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "VEH_ID", baseVehFeesDto.getVehId());
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "BASE_M", baseVehFeesDto.getBaseM());
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "BASE_CREDIT_M", baseVehFeesDto.BaseCreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "BASE_EXTRA_M", baseVehFeesDto.getBaseExtraM());
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "BASE_CNTY_REG_M",
                    baseVehFeesDto.BaseCntyRegM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "BASE_CNTY_REG_CREDIT_M",
                    baseVehFeesDto.BaseCntyRegCreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "BASE_CNTY_EXCESS_CREDIT_M",
                    baseVehFeesDto.BaseCntyExcessCreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "LIGHT_VEH_FEE_M", baseVehFeesDto.LightVehFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "LIGHT_VEH_CREDIT_M",
                    baseVehFeesDto.LightVehCreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "ADVALOREM_TAX_M",
                    baseVehFeesDto.getAdvaloremTaxM());
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "PERMIT_CREDIT_FEE_M ",
                    baseVehFeesDto.getPermitCreditFeeM());
                // A null trailer fee is replaced with "0", so this column is never written as null
                // through this method.
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "TRAILER_FEE_F", baseVehFeesDto.getTrailerFeeF() ?? "0");
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "AGE_FEE_M", baseVehFeesDto.AgeFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "AGE_CREDIT_M", baseVehFeesDto.AgeCreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "WEIGHT_CREDIT_M", baseVehFeesDto.WeightCreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "WEIGHT_EXCESS_CREDIT_M",
                    baseVehFeesDto.WeightExcessCreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "WEIGHT_FEE_M", baseVehFeesDto.WeightFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "HYBRID_FEE_M", baseVehFeesDto.HybridFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "HYBRID_CREDIT_M", baseVehFeesDto.HybridCreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "ELECTRIC_FEE_M", baseVehFeesDto.ElectricFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "ELECTRIC_CREDIT_M", baseVehFeesDto.ElectricCreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "EQUAL_HWY_FEE_M", baseVehFeesDto.EqualHWYFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "EQUAL_HWY_FEE_CREDIT_M",
                    baseVehFeesDto.EqualHWYFeeCreditM);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "WORKSTATION_ID", baseVehFeesDto.WorkStationId);
                // The audit timestamp and user id are taken from the DTO as given; nothing here
                // fills them in automatically.
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "LAST_UPD_TS", baseVehFeesDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "LAST_UPD_USERID",
                    baseVehFeesDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "OFFICE_ID", baseVehFeesDto.OfficeId);
                _daoImpl.AddRange(pStmt, parameters);
            }
        }

        #endregion

        #region getVehicleFeesForVehicle

        /// <summary>
        /// This method is used to get the Fee Details available for the vehicle 
        /// </summary> 
        /// <param name="accountNbr">AccountNumber</param>
        /// <param name="fltNbr">Fleet Number</param>
        /// <param name="fltExpCcYy">Fleet Expiration Year</param>
        /// <param name="fltExpMm">Fleet Expiration Month</param>
        /// <param name="suppNbr">Supplement Number</param>
        /// <param name="vehicleId">Veicle Id</param>
        /// <returns>VehicleFeeDto[] </returns>
        public VehicleFeeDto[] getVehicleFeesForVehicle(int accountNbr, short fltNbr, short fltExpCcYy,
            short fltExpMm, short suppNbr, int vehicleId)
        {
            // Returns the VehicleFeeDto rows for one vehicle in a supplement as a typed array;
            // with no rows the array is empty.
            logger.debug("Entering VehicleFeeDaoSql getVehicleFeesForVehicle()");

            IDbConnection conn = null; 
            IDbCommand cmd = null;
            IDataReader rs = null;

            // An untyped ArrayList collects the rows, and it is turned into a typed array only at
            // the return.
            var fees = new ArrayList();

            var dataDictonary = new Dictionary<string, object>
            {
                {"accountNbr", accountNbr},
                {"fltNbr", fltNbr},
                {"fltExpMm", fltExpMm},
                {"fltExpCcYy", fltExpCcYy},
                {"supNbr", suppNbr}
            };
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_FEE_FOR_VEHICLE);
                // Six slots: the five supplement filters plus the vehicle id.
                var parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);

                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                // The slots are filled out of line order. Slot 2 holds the expiration year and
                // slot 3 the month, so the array still runs account, fleet, year, month,
                // supplement, vehicle.
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "VEH_ID", vehicleId);


                // Adds the parameters one by one in array order, which gives the same order that
                // AddRange produces in the other methods.
                for (var i = 0; i < parameters.Length; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // rsToDto maps the current row before Read advances the reader.
                    var fee = rsToDto(rs);
                    fees.Add(fee);
                }
            }
            catch (DbException de)
            {
                // Database errors are caught before the general handler and wrapped in
                // DaoException. Every other failure is wrapped in DaoException as well, so this
                // method's callers see DaoException rather than Exception.
                logger.fatal("Exception in VehicleFeeDaoSql getVehicleFeesForVehicle() -Data[" +
                             SerializationUtil.GiveStringOfParas(dataDictonary) + "] Exception @ " + de);

                throw new DaoException(
                    "DbException @VehicleFeeDaoSql getVehicleFeesForVehicle() @ " + de.Message, de);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql getVehicleFeesForVehicle() -Data[" +
                             SerializationUtil.GiveStringOfParas(dataDictonary) + "] Exception @ " + ex);

                throw new DaoException(
                    "Exception @VehicleFeeDaoSql  getVehicleFeesForVehicle() @ " + ex.Message, ex);
            }
            finally
            {
                // Releases the resources on every path, including when rsToDto throws part way
                // through the rows.
                conn?.Close();
                rs?.Close();
                cmd?.Dispose();
            }

            logger.debug("exiting VehicleFeeDaoSql getVehicleFeesForVehicle()");

            // ToArray(typeof(VehicleFeeDto)) copies the list into a VehicleFeeDto[]; an element of
            // any other type would make the copy throw InvalidCastException.
            return (VehicleFeeDto[]) fees.ToArray(typeof(VehicleFeeDto));
        }
        #endregion
        #region getBaseVehFeesDtosByVehicle

        /// <summary>
        /// Same query shape as getBaseVehFeesDtos with a VEH_ID filter added, but it returns one
        /// DTO instead of a list.
        /// </summary>
        public BaseVehFeesDto getBaseVehFeesDtosByVehicle(int accountNbr,
            short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr,
            int vehicleId)
        {
            logger.debug("Entering VehicleFeeDaoSql.getBaseVehFeesDtosByVehicle()");

            IDbConnection conn = null; 
            IDbCommand cmd = null;
            IDataReader rs = null;
            // Starts as a new empty DTO, so a vehicle with no fee row produces a
            // default-constructed object, not null.
            var baseVehFeesDtos = new BaseVehFeesDto();
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_BASE_VEH_FEE_DTOS_BY_VEHICLE);
                var parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                // n++ fills the six slots in the order of these lines, ending with VEH_ID in slot
                // 5.
                int n = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "FL_EXP_CCYY", fltExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "FL_EXP_MM", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[n++], "VEH_ID", vehicleId);
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();

                // Each row replaces the previous one, so when several rows match, the last one
                // read is returned.
                while (rs.Read())
                {
                    baseVehFeesDtos = (rsToBaseVehFeesDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleFeeDaoSql.getBaseVehFeesDtosByVehicle():" + ex.Message, ex);

                throw new Exception(
                    "Exception in VehicleFeeDaoSql.getBaseVehFeesDtosByVehicle():" + ex.Message,
                    ex);
            }
            finally
            {
                // Disposes the command, then closes the connection, then the reader, each only if
                // it was created before any failure.
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }

                if (rs != null)
                {
                    rs.Close();
                }
            }

            logger.debug("Exiting VehicleFeeDaoSql.getBaseVehFeesDtosByVehicle()");


            return baseVehFeesDtos;
        }

        #endregion
        #endregion
    }
}
