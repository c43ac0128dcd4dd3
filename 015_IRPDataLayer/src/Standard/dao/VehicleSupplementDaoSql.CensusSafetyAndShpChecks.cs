/*
 * Reads vehicle supplement rows from the transaction schema for the supplement, census-fail,
 * carrier-safety-fail and second-half checks, and works out which page a selected vehicle falls
 * on. Every method follows the same path: it gets a connection from _daoImpl, builds a command
 * from SQL text, fills a parameter array sized to the number of placeholders, runs a reader and
 * maps rows with rsToDto. The single-row methods return null when nothing matches, and the list
 * methods return an empty list. Two methods also pass back a second-half supplement number through
 * a ref parameter. On any failure the method logs through logger.fatal, rethrows a new Exception
 * that wraps the original, and closes the connection and reader in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary> 
        /// fetchVehicleSelectionDtosPageNo
        /// </summary> 
        /// <param name="SortExpression"></param> 
        /// <param name="SortDirection"></param> 
        /// <param name="accountNbr"></param> 
        /// <param name="fleetNo"></param> 
        /// <param name="fleetExpYear"></param> 
        /// <param name="fleetExpMonth"></param> 
        /// <param name="suppNo"></param> 
        /// <param name="unitNbr"></param> 
        /// <param name="vin"></param> 
        /// <param name="titleNbr"></param> 
        /// <param name="pageSize"></param> 
        /// <returns></returns> 
        public int fetchVehicleSelectionDtosPageNo(String SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear,
            short fleetExpMonth, short suppNo, String unitNbr, String vin, String titleNbr, int pageSize)
        {
            // These are declared before the try so that finally can close whatever was opened
            // before a failure.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Stays -1 when the query returns no row, so callers can tell "vehicle not in this
            // supplement" apart from a real page number, which is 1 or more.
            int returnValue = -1;

            Dictionary<string, dynamic> inputMap = new Dictionary<string, dynamic>();
            inputMap.Add("SortExpression", SortExpression);
            inputMap.Add("SortDirection", SortDirection);
            inputMap.Add("accountNbr", accountNbr);
            inputMap.Add("fleetNo", fleetNo);
            inputMap.Add("fleetExpYear", fleetExpYear);
            inputMap.Add("fleetExpMonth", fleetExpMonth);
            inputMap.Add("suppNo", suppNo);
            inputMap.Add("unitNbr", unitNbr);
            inputMap.Add("vin", vin);
            inputMap.Add("titleNbr", titleNbr);
            inputMap.Add("pageSize", pageSize);

            // Only SortDirection.ASC gives ascending order; every other value falls through to
            // DESC.
            String sortDirection = (SortDirection == SortDirection.ASC ? "ASC" : "DESC");
            // Counts the parameters to create. The five fixed ones are account, fleet, expiration
            // year, expiration month and supplement, and each non-empty filter below adds one. The
            // array size therefore equals the number of @ placeholders in the final SQL.
            int index = 5;

            // Only these five column names get a table alias, matched without regard to case. Any
            // other sort expression passes through unchanged.
            if (StringUtil.equalsIgnoreCaseOr(SortExpression, "UNIT_NBR", "PLATE_NBR"))
            {
                SortExpression = "R." + SortExpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(SortExpression, "VIN_ID", "VEH_ID", "SEQ_NBR"))
            {
                SortExpression = "V." + SortExpression;
            }

            // The debug entry log comes after the sort expression is rewritten but before any
            // database work, so a failure in the alias step is not preceded by this log line.
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSelectionDtosPageNo()");

            try
            {
                // Column names cannot be bound as parameters, so the sort column is concatenated
                // into ORDER BY after sanitizeSortExpression. Everything up to and including the
                // first '.' is removed. For example, "R.UNIT_NBR" becomes "UNIT_NBR" and ORDER BY
                // reads result.UNIT_NBR. With no dot, IndexOf gives -1, so Substring(0) keeps the
                // whole string. A null or empty expression sorts by UNIT_NBR.
                string orderCol = String.IsNullOrEmpty(SortExpression) ? "UNIT_NBR" : sanitizeSortExpression(SortExpression.Substring(SortExpression.IndexOf('.') + 1));
                // The inner query joins supplement, registration and vehicle rows on REG_ID,
                // VEH_ID and SEQ_NBR for one account, fleet, expiration and supplement, and leaves
                // out service type 'AXF'. ROW_NUMBER is assigned over this whole joined set before
                // any unit, VIN or title filter is applied. ROWValue is therefore a row's position
                // in the full sorted list, which is what the page calculation needs.
                string strsql = " select * from \r\n                     (Select ROW_NUMBER() OVER(ORDER BY result." + orderCol + " " + sortDirection + ") as ROWValue,result.* from \r\n                     ( select R.UNIT_NBR,R.PLATE_NBR,R.TITLE_NBR,VS.SRVC_TYPE_IND,VS.TMP_AUTH_F,VS.TEMP_AUTH_FEE_OVERRIDE_F,V.* \r\n                     FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS ," + SCHEMA_TRANS + ".MCS_IR_REG R," + SCHEMA_TRANS + ".MCS_IR_VEH V\r\n                     WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
          " AND VS.FL_NBR = @FL_NBR_IN \r\n                     AND VS.FL_EXP_CCYY= @FL_EXP_CCYY_IN " +
          " AND VS.FL_EXP_MM= @FL_EXP_MM_IN " +
          " AND VS.SUP_NBR= @SUP_NBR_IN AND VS.REG_ID=R.REG_ID " +
          " AND \r\n                     VS.VEH_ID=V.VEH_ID AND VS.SEQ_NBR=V.SEQ_NBR AND VS.SRVC_TYPE_IND NOT IN ('AXF')) ";

                bool first = true; //To indicate whether it is the first query param and we need to add the 'where' keyword or 'and'.
                // Closes the ROW_NUMBER select by naming the joined set "result". The outer select
                // still needs its own alias, which condStr provides with its leading " result".
                strsql = strsql + " result)";
                // Starts with the outer alias followed by "where". It is replaced below by the
                // bare alias if no filter is added, so the SQL never ends in a dangling "where".
                string condStr = " result where ";

                // Only the exact empty string skips a filter, so callers pass "" rather than null
                // to leave a filter out. The check uses the untrimmed value, so a value of only
                // spaces still adds the condition and binds an empty string after Trim.
                if (unitNbr != "")
                {
                    condStr = condStr + " UNIT_NBR = @UNIT_NBR_IN ";
                    index++;
                    first = false;
                }
                if (vin != "")
                {
                    // The first flag decides whether AND is needed before this condition. The
                    // filters are appended in the order unit, VIN, title, and the binding code
                    // below must use the same order.
                    condStr = condStr + (first ? " VIN_ID = @VIN_ID_IN " : " AND VIN_ID = @VIN_ID_IN ");
                    index++;
                    first = false;
                }
                if (titleNbr != "")
                {
                    // This placeholder has no _IN suffix, and its parameter name below must match
                    // it exactly.
                    condStr = condStr + (first ? " TITLE_NBR = @TITLE_NBR " : " AND TITLE_NBR = @TITLE_NBR ");
                    index++;
                    first = false;
                }

                // No filter was given, so the outer select keeps only its alias and returns every
                // numbered row.
                if (first)
                    condStr = " result ";
                strsql = strsql + condStr;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, strsql);
                // The array size comes from the count built above. Binding more parameters than
                // were counted would index past the end of the array.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, index);


                // The index is reset and reused as a write position. The array is filled strictly
                // in order: the five fixed parameters first, then the filters in the same order
                // their conditions were appended.
                index = 0;
                _daoImpl.PopulateIDbDataParameter(param[index++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(param[index++], "SUP_NBR_IN", suppNo);
                // The value is trimmed only when it is bound. The empty check above used the raw
                // value.
                if (unitNbr != "")
                    _daoImpl.PopulateIDbDataParameter(param[index++], "UNIT_NBR_IN", unitNbr.Trim());
                if (vin != "")
                    _daoImpl.PopulateIDbDataParameter(param[index++], "VIN_ID_IN", vin.Trim());
                if (titleNbr != "")
                    _daoImpl.PopulateIDbDataParameter(param[index++], "TITLE_NBR", titleNbr.Trim());

                _daoImpl.AddRange(cmd, param);
                // The reader runs over the outer select, which has no ORDER BY of its own.
                // ROWValue carries the sort order, not the order in which rows are returned.
                rs = cmd.ExecuteReader();

                // Only the first returned row is used to work out the page number.
                if (rs.Read())
                {
                    // The page is floor((ROWValue - 1) / pageSize) + 1, worked out in decimal and
                    // then truncated. For example, ROWValue 23 with pageSize 10 gives 22/10 = 2.2,
                    // which becomes 2, so page 3. ROWValue 10 gives 9/10 = 0.9, which becomes 0,
                    // so page 1. A pageSize of 0 throws DivideByZeroException, which is caught and
                    // rethrown below.
                    returnValue = (int)Math.Truncate((decimal)(_daoImpl.getIntValue(rs, "ROWValue") - 1) / pageSize) + 1;
                }
            }
            catch (Exception e)
            {
                // Logs the message and the exception, then throws a new Exception that carries the
                // original as its inner exception. Callers see only the wrapped type.
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSelectionDtosPageNo()" + "@" + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleSelectionDtosPageNo()()" + "@" + e.Message, e);
            }
            finally
            {
                // Both objects are checked for null because the failure may happen before the
                // connection is opened or the reader is created.
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSelectionDtosPageNo()");

            return returnValue;
        }//End of method fetchVehicleSelectionDtosPageNo 

        /// <summary>
        /// fetchVehicleSuppDetailsByVinIndWithRegId
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="regId"></param>
        /// <param name="vinId"></param>
        /// <returns></returns>
        public VehicleSupplementDto fetchVehicleSuppDetailsByVinIndWithRegId(int accountNbr, short fleetNumber, short fleetExpYear,
            short fleetExpMonth, int regId, String vinId)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinIndWithRegId()");

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            VehicleSupplementDto vehicleSupplementDto = null;

            // This map is used only to write the input values into the failure log through
            // SerializationUtil.GiveStringOfParas.
            Dictionary<string, dynamic> inputMap = new Dictionary<string, dynamic>();
            inputMap.Add("accountNbr", accountNbr);
            inputMap.Add("fleetNumber", fleetNumber);
            inputMap.Add("fleetExpYear", fleetExpYear);
            inputMap.Add("fleetExpMonth", fleetExpMonth);
            inputMap.Add("regId", regId);
            inputMap.Add("vinId", vinId);

            try
            {
                con = _daoImpl.getDatabaseConnection();
                // Uses the class's SQL_FETCH_SUPPLEMENT_DETAILS_BY_VIN_REG_ID text, which takes
                // six named parameters.
                cmd = _daoImpl.CreateIDbCommand(con, SQL_FETCH_SUPPLEMENT_DETAILS_BY_VIN_REG_ID);

                // The size 6 must equal the number of Populate calls that follow, or the last
                // calls index past the array.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(param[index++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_MM_IN", fleetExpMonth);
                // This name is lowercase and has no _IN suffix. It must match the placeholder
                // spelling in the SQL text.
                _daoImpl.PopulateIDbDataParameter(param[index++], "reg_id", regId);
                // A null vinId throws on Trim inside the try, so it surfaces as the wrapped
                // exception, not as a null result.
                _daoImpl.PopulateIDbDataParameter(param[index++], "VIN_ID_IN", vinId.Trim());

                _daoImpl.AddRange(cmd, param);
                rs = cmd.ExecuteReader();

                // Only the first matching row is mapped. The method returns null when no row
                // matches.
                if (rs.Read())
                {
                    vehicleSupplementDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                // The failure log includes the serialized inputs so that a failing lookup can be
                // traced to its parameter values.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinIndWithRegId() -Data["
                    + SerializationUtil.GiveStringOfParas(inputMap) + "] Exception @ " + e?.ToString());

                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinIndWithRegId() @ " +
                    e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                // The command is disposed after the connection and reader are closed. All three
                // are null-checked because any of them may be unassigned if an earlier step threw.
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinIndWithRegId()");

            return vehicleSupplementDto;
        }//End of method fetchVehicleSuppDetailsByVinIndWithRegId 

        /// <summary>
        /// fetchVehicleForCensusFail
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        public List<VehicleSupplementDto> fetchVehicleForCensusFail(int accountNbr, short fltNbr, short fltExpYear, short supNbr)
        {
            logger.debug("Entering at VehicleSupplementDaoSql.fetchVehicleForCensusFail()");

            IDataReader resultSet = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;

            // The list is created before the try, so a query with no rows returns an empty list,
            // not null.
            List<VehicleSupplementDto> returnValue = new List<VehicleSupplementDto>();

            // Used only in the failure log. It records the four inputs this query binds.
            Dictionary<string, dynamic> inputMap = new Dictionary<string, dynamic>();
            inputMap.Add("accountNbr", accountNbr);
            inputMap.Add("fltNbr", fltNbr);
            inputMap.Add("fltExpYear", fltExpYear);
            inputMap.Add("supNbr", supNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Uses the class's FETCH_VEHICLE_FOR_CENSUS_FAIL text. It binds account, fleet,
                // expiration year and supplement, but no expiration month.
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEHICLE_FOR_CENSUS_FAIL);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 4);
                // The parameters are written to fixed positions 0 to 3, so the count of 4 above
                // and these positions must change together.
                _daoImpl.PopulateIDbDataParameter(param[0], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[3], "sup_nbr", supNbr);

                _daoImpl.AddRange(cmd, param);

                resultSet = cmd.ExecuteReader();

                // Every row is mapped through rsToDto and added in the order the reader returns
                // it.
                while (resultSet.Read())
                {
                    returnValue.Add(rsToDto(resultSet));
                }
            }
            catch (Exception e)
            {

                // Logs the inputs and the full exception text, then wraps and rethrows below.
                logger.fatal("Exception occured at VehicleSupplementDaoSql.fetchVehicleForCensusFail() -Data[" +
                       SerializationUtil.GiveStringOfParas(inputMap) + "] " + e?.ToString());

                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleForCensusFail() @ "
                    + e.Message, e);
            }
            finally
            {
                // The connection is closed before the reader.
                if (conn != null)
                    conn.Close();

                if (resultSet != null)
                    resultSet.Close();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleForCensusFail()");

            return returnValue;
        }//End of method fetchVehicleForCensusFail 

        /// <summary>
        /// fetchVehicleForCarrierSafetyFail
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        public List<VehicleSupplementDto> fetchVehicleForCarrierSafetyFail(int accountNbr, short fltNbr, short fltExpYear, short supNbr)
        {
            logger.debug("Entering at VehicleSupplementDaoSql.fetchVehicleForCarrierSafetyFail()");

            IDataReader resultSet = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;

            // The list is created before the try, so an empty result returns an empty list.
            List<VehicleSupplementDto> returnValue = new List<VehicleSupplementDto>();

            Dictionary<string, dynamic> inputMap = new Dictionary<string, dynamic>();
            inputMap.Add("accountNbr", accountNbr);
            inputMap.Add("fltNbr", fltNbr);
            inputMap.Add("fltExpYear", fltExpYear);
            inputMap.Add("supNbr", supNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Uses the class's FETCH_VEHICLE_FOR_CARRIER_SAFETY_FAIL text. It has the same
                // four bindings as the census-fail query and no expiration month.
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEHICLE_FOR_CARRIER_SAFETY_FAIL);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 4);
                // Fixed positions 0 to 3 must match the array size of 4 created above.
                _daoImpl.PopulateIDbDataParameter(param[0], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[3], "sup_nbr", supNbr);

                _daoImpl.AddRange(cmd, param);

                resultSet = cmd.ExecuteReader();

                // Each returned row becomes one DTO in the returned list.
                while (resultSet.Read())
                {
                    returnValue.Add(rsToDto(resultSet));
                }
            }
            catch (Exception e)
            {
                // The failure log names this method and serializes the four inputs before the
                // exception is wrapped and rethrown.
                logger.fatal("Exception occured at VehicleSupplementDaoSql.fetchVehicleForCarrierSafetyFail() -Data[" +
                       SerializationUtil.GiveStringOfParas(inputMap) + "] " + e?.ToString());

                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleForCarrierSafetyFail() @ "
                    + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();

                if (resultSet != null)
                    resultSet.Close();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleForCarrierSafetyFail()");

            return returnValue;
        }//End of method fetchVehicleForCarrierSafetyFail 

        /// <summary>
        /// vehicleExistsInPreviousSupplement
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fltNo"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="vehicleId"></param>
        /// <returns></returns>
        public List<VehicleSupplementDto> vehicleExistsInPreviousSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int vehicleId)
        {
            IDbConnection conn = null;
            IDbCommand cmd = null;

            // This method returns the matching rows as DTOs, not a boolean. An empty list means
            // the query found no row for this vehicle.
            List<VehicleSupplementDto> vehicleSupplementDtoList = new List<VehicleSupplementDto>();
            IDataReader rs = null;

            logger.debug("Entering VehicleSupplementDaoSql.vehicleExistsInPreviousSupplement()");

            Dictionary<string, dynamic> inputMap = new Dictionary<string, dynamic>();
            inputMap.Add("accountNo", accountNo);
            inputMap.Add("fltNo", fltNo);
            inputMap.Add("fltExpYear", fltExpYear);
            inputMap.Add("fltExpMonth", fltExpMonth);
            inputMap.Add("suppNo", suppNo);
            inputMap.Add("vehicleId", vehicleId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Uses the class's VEHICLE_EXISTS_IN_PREVIOUS_SUPPLEMENT text, which binds six
                // parameters named without the _IN suffix.
                cmd = _daoImpl.CreateIDbCommand(conn, VEHICLE_EXISTS_IN_PREVIOUS_SUPPLEMENT);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(param[4], "SUP_NBR", suppNo);
                // The vehicle id is the sixth and last binding, so it fills the final slot of the
                // six-element array.
                _daoImpl.PopulateIDbDataParameter(param[5], "VEH_ID", vehicleId);
                _daoImpl.AddRange(cmd, param);
                rs = cmd.ExecuteReader();

                // Every returned row is mapped and kept, so duplicates from the query stay in the
                // list.
                while (rs.Read())
                {
                    vehicleSupplementDtoList.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                // Unlike the other failure logs here, this one passes e.Message and the exception
                // object separately.
                logger.fatal("Exception in VehicleSupplementDaoSql.vehicleExistsInPreviousSupplement()-Data[" +
                    SerializationUtil.GiveStringOfParas(inputMap) + "]" + "@" + e.Message, e);

                throw new Exception("Exception in VehicleSupplementDaoSql.vehicleExistsInPreviousSupplement()"
                    + "@" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.vehicleExistsInPreviousSupplement()");

            return vehicleSupplementDtoList;
        }//End of method vehicleExistsInPreviousSupplement 

        /// <summary>
        /// fetchVehicleSupplementDetailsWithMaxSuppNbr
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="vehicleId"></param>
        /// <returns></returns>
        public VehicleSupplementDto fetchVehicleSupplementDetailsWithMaxSuppNbr(int accountNbr, short fleetNo, short fleetExpYear,
            short fleetExpMonth, short suppNo, int vehicleId)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSupplementDetailsWithMaxSuppNbr()");

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Stays null unless the query returns a row.
            VehicleSupplementDto vehicleSupplementDto = null;


            Dictionary<string, dynamic> inputMap = new Dictionary<string, dynamic>();
            inputMap.Add("accountNbr", accountNbr);
            inputMap.Add("fleetNo", fleetNo);
            inputMap.Add("fleetExpYear", fleetExpYear);
            inputMap.Add("fleetExpMonth", fleetExpMonth);
            inputMap.Add("suppNo", suppNo);
            inputMap.Add("vehicleId", vehicleId);

            try
            {
                con = _daoImpl.getDatabaseConnection();
                // Uses the class's FETCH_VEH_SUPP_MAX_SUP_NBR text with six _IN parameters, the
                // last of which is the vehicle id.
                cmd = _daoImpl.CreateIDbCommand(con, FETCH_VEH_SUPP_MAX_SUP_NBR);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(param[index++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(param[index++], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(param[index++], "VEH_ID_IN", vehicleId);
                _daoImpl.AddRange(cmd, param);
                rs = cmd.ExecuteReader();

                // Only the first row is mapped. Any further rows the query returns are ignored.
                if (rs.Read())
                {
                    vehicleSupplementDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSupplementDetailsWithMaxSuppNbr() -Data["
                    + SerializationUtil.GiveStringOfParas(inputMap) + "] Exception @ " + e?.ToString());
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSupplementDetailsWithMaxSuppNbr() @ "
                    + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSupplementDetailsWithMaxSuppNbr()");

            return vehicleSupplementDto;
        }//End of method fetchVehicleSupplementDetailsWithMaxSuppNbr 

        /// <summary>
        /// CheckSHPForDEVSup
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMnth"></param>
        /// <param name="supNbr"></param>
        /// <param name="SHPSupNbr"></param>
        /// <returns></returns>
        public VehicleSupplementDto CheckSHPForDEVSup(int accountNbr, short fltNbr, short fltExpYear, short fltExpMnth,
            short supNbr, ref short SHPSupNbr)
        {
            logger.debug("Entering VehicleSupplementDaoSql.CheckSHPForDEVSup()");

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Stays null when the reader returns no rows. The ref argument is then left as the
            // caller passed it.
            VehicleSupplementDto vehicleSupplementDto = null;
            List<SupplementDto> supplementDtolst = new List<SupplementDto>();


            Dictionary<string, dynamic> inputMap = new Dictionary<string, dynamic>();
            inputMap.Add("accountNbr", accountNbr);
            inputMap.Add("fltNbr", fltNbr);
            inputMap.Add("fltExpYear", fltExpYear);
            inputMap.Add("supNbr", supNbr);
            inputMap.Add("fltExpMnth", fltExpMnth);

            try
            {
                con = _daoImpl.getDatabaseConnection();
                // Uses the class's FETCH_SSHP_FOR_DEV_CANCEL text. It binds five parameters with
                // no vehicle id, so it can match several vehicle rows.
                cmd = _daoImpl.CreateIDbCommand(con, FETCH_SSHP_FOR_DEV_CANCEL);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int index = 0;

                _daoImpl.PopulateIDbDataParameter(param[index++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_MM_IN", fltExpMnth);
                _daoImpl.PopulateIDbDataParameter(param[index++], "SUP_NBR_IN", supNbr);

                _daoImpl.AddRange(cmd, param);
                rs = cmd.ExecuteReader();

                // Each row overwrites both the DTO and SHPSupNbr, so after the loop both hold the
                // values from the last row read.
                while (rs.Read())
                {
                    // This new instance is replaced at once by the object rsToDto returns.
                    vehicleSupplementDto = new VehicleSupplementDto();
                    vehicleSupplementDto = rsToDto(rs);
                    // Reads the secHlfSupNbr column from the same row. The result set of this SQL
                    // must include that column under that name.
                    SHPSupNbr = _daoImpl.getShortValue(rs, "secHlfSupNbr");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.CheckSHPForDEVSup() -Data["
                    + SerializationUtil.GiveStringOfParas(inputMap) + "] Exception @ " + e?.ToString());
                throw new Exception("Exception @ VehicleSupplementDaoSql.CheckSHPForDEVSup() @ "
                    + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.CheckSHPForDEVSup()");

            return vehicleSupplementDto;
        }//End of method CheckSHPForDEVSup 

        /// <summary>
        /// fetchVehicleSupplementDetailsToValidateForSHP
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="vehicleId"></param>
        /// <param name="SecHalfSupNo"></param>
        /// <returns></returns>
        public VehicleSupplementDto fetchVehicleSupplementDetailsToValidateForSHP(int accountNbr, short fleetNo,
            short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, ref short SecHalfSupNo)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSupplementDetailsToValidateForSHP()");

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Stays null unless a row is read. SecHalfSupNo is then left unchanged.
            VehicleSupplementDto vehicleSupplementDto = null;


            Dictionary<string, dynamic> inputMap = new Dictionary<string, dynamic>();
            inputMap.Add("accountNbr", accountNbr);
            inputMap.Add("fleetNo", fleetNo);
            inputMap.Add("fleetExpYear", fleetExpYear);
            inputMap.Add("fleetExpMonth", fleetExpMonth);
            inputMap.Add("suppNo", suppNo);
            inputMap.Add("vehicleId", vehicleId);

            try
            {
                con = _daoImpl.getDatabaseConnection();
                // Uses the class's FETCH_VEH_SUPP_VALIDATE_FOR_SHP text with six parameters named
                // without the _IN suffix.
                cmd = _daoImpl.CreateIDbCommand(con, FETCH_VEH_SUPP_VALIDATE_FOR_SHP);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(param[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(param[index++], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(param[index++], "VEH_ID", vehicleId);
                _daoImpl.AddRange(cmd, param);
                rs = cmd.ExecuteReader();

                // Only the first row is used. The DTO and the ref value are both taken from that
                // one row.
                if (rs.Read())
                {
                    vehicleSupplementDto = rsToDto(rs);
                    // The column name here is secHalfSup, not the secHlfSupNbr read by
                    // CheckSHPForDEVSup. Each name must match its own query's result columns.
                    SecHalfSupNo = _daoImpl.getShortValue(rs, "secHalfSup");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSupplementDetailsToValidateForSHP() -Data["
                    + SerializationUtil.GiveStringOfParas(inputMap) + "] Exception @ " + e?.ToString());

                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSupplementDetailsToValidateForSHP() @ " +
                    e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSupplementDetailsToValidateForSHP()");

            return vehicleSupplementDto;
        }//End of method fetchVehicleSupplementDetailsToValidateForSHP 

        /// <summary>
        /// getVehSuppDtoForRefundForWhichSecondHalfNotPaid
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="supNbr"></param>
        /// <param name="vinId"></param>
        /// <returns></returns>
        public VehicleSupplementDto getVehSuppDtoForRefundForWhichSecondHalfNotPaid(int accountNbr, short fltNbr,
            short fltExpYear, short supNbr, String vinId)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getVehSuppDtoForRefundForWhichSecondHalfNotPaid()");

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            VehicleSupplementDto vehicleSupplementDto = null;


            // The failure log lists only the four numeric inputs; vinId is not included in this
            // map.
            Dictionary<string, dynamic> inputMap = new Dictionary<string, dynamic>();
            inputMap.Add("accountNbr", accountNbr);
            inputMap.Add("fltNbr", fltNbr);
            inputMap.Add("fltExpYear", fltExpYear);
            inputMap.Add("supNbr", supNbr);

            try
            {
                con = _daoImpl.getDatabaseConnection();
                // Uses the class's GET_VEH_SUPP_DTO_FOR_REFUND_FOR_WHICH_SECOND_HALF_NOT_PAID
                // text. It binds five lowercase parameters, with no expiration month.
                cmd = _daoImpl.CreateIDbCommand(con, GET_VEH_SUPP_DTO_FOR_REFUND_FOR_WHICH_SECOND_HALF_NOT_PAID);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(param[index++], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[index++], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(param[index++], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[index++], "sup_nbr", supNbr);
                // The VIN is trimmed before binding. A null vinId throws here and comes back as
                // the wrapped exception.
                _daoImpl.PopulateIDbDataParameter(param[index++], "vin_id", vinId.Trim());

                _daoImpl.AddRange(cmd, param);
                rs = cmd.ExecuteReader();

                // Only the first row is mapped. The method returns null when no vehicle row
                // matches.
                if (rs.Read())
                {
                    vehicleSupplementDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.getVehSuppDtoForRefundForWhichSecondHalfNotPaid() -Data["
                    + SerializationUtil.GiveStringOfParas(inputMap) + "] Exception @ " + e?.ToString());

                throw new Exception("Exception @ VehicleSupplementDaoSql.getVehSuppDtoForRefundForWhichSecondHalfNotPaid() @ " +
                    e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.getVehSuppDtoForRefundForWhichSecondHalfNotPaid()");

            return vehicleSupplementDto;
        }//End of method getVehSuppDtoForRefundForWhichSecondHalfNotPaid 
    }//End of VehicleSupplementDaoSql 
}//End of namespace IRPDataLayer.Standard.Dao 
