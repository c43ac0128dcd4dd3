/*
 * Reads vehicle supplement rows, report rows and an invoice vehicle count from the transaction
 * schema, and returns them as DTO arrays, lists, a single DTO or an int. Every public method runs
 * the same cycle: get a connection from _daoImpl, create a command from inline, constant or
 * incrementally built SQL, fill a parameter array sized to the placeholders, execute a reader and
 * read each row. The reader, command and connection are closed in that order in finally, whether
 * the query succeeds or fails. Failures are logged as fatal and rethrown as a new Exception that
 * wraps the original. Each call uses only local variables plus the inherited logger, _daoImpl and
 * SQL constants, so calls share no per-call state.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;


using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System.Collections;
using Utility.Standard.DataLayer.Abstract;
using System.Data;

namespace IRPDataLayer.Standard.Dao
{
   public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
   {
       /// <summary>
       /// Returns the supplement rows for one account, fleet, expiration year and month, and
       /// supplement number, but only those whose vehicle also has a fleet-vehicle row with a
       /// status indicator other than 'D'. An empty array, not null, comes back when nothing
       /// matches.
       /// </summary>
       public VehicleSupplementDto[] fetchVehicleSuppDetailsForCredentialsAllVehicles(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
       {
           logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsForCredentialsAllVehicles()");
           IDbConnection con = null;
           IDbCommand ps = null;
           IDataReader rs = null;
           List<VehicleSupplementDto> vehSuppDto = new List<VehicleSupplementDto>();
           // The join to MCS_IR_FL_VEH on account, fleet, expiration and vehicle id only filters
           // rows. Only veh.* is selected, so rsToDto receives supplement columns alone.
           String sql = "SELECT veh.*\r\n" +
                        "FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP veh,\r\n" +
                             "" + SCHEMA_TRANS + ".MCS_IR_FL_VEH fveh\r\n" +
                        "WHERE veh.ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                          "AND veh.FL_NBR = @FL_NBR\r\n" +
                          "AND veh.FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
                          "AND veh.FL_EXP_MM = @FL_EXP_MM\r\n" +
                          "AND veh.SUP_NBR = @SUP_NBR\r\n" +
                          "AND fveh.ACCOUNT_NBR=veh.ACCOUNT_NBR\r\n" +
                          "AND veh.FL_NBR=fveh.FL_NBR\r\n" +
                          "AND veh.FL_EXP_CCYY = fveh.FL_EXP_CCYY\r\n" +
                          "AND veh.FL_EXP_MM=fveh.FL_EXP_MM\r\n" +
                          "AND veh.VEH_ID=fveh.VEH_ID\r\n" +
                          "AND fveh.VEH_STATUS_IND !='D'";

           // This copy of the inputs is used only to build the fatal log message, so a failure
           // records which keys were queried. It is never bound to the command.
           Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
           param.Add("accountNbr", accountNbr);
           param.Add("fleetNumber", fleetNumber);
           param.Add("fleetExpYear", fleetExpYear);
           param.Add("fleetExpMonth", fleetExpMonth);
           param.Add("suppNo", suppNo);

           try
           {
               con = _daoImpl.getDatabaseConnection();
               ps = _daoImpl.CreateIDbCommand(con, sql);
               // There is one slot for each of the five @ placeholders above, and the names
               // populated below must match those placeholder names exactly.
               IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(ps, 5);

               int index = 0;
               _daoImpl.PopulateIDbDataParameter(parms[index++], "ACCOUNT_NBR", accountNbr);
               _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_NBR", fleetNumber);
               _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_CCYY", fleetExpYear);
               _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_MM", fleetExpMonth);
               _daoImpl.PopulateIDbDataParameter(parms[index++], "SUP_NBR", suppNo);
               _daoImpl.AddRange(ps, parms);
               rs = ps.ExecuteReader();
               // Each row is handed to rsToDto and appended in reader order. The list starts
               // empty, so a query with no rows yields a zero-length array.
               while (rs.Read())
               {
                   vehSuppDto.Add(rsToDto(rs));
               }
           }
           catch (Exception e)
           {
               // The serialized inputs are logged first. The new Exception keeps the database
               // error as its inner exception, so callers still see the original stack.
               logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppDetailsForCredentialsAllVehicles() -Data[" + SerializationUtil.GiveStringOfParas(param) + "] Exception @ " + e);
               throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsForCredentialsAllVehicles() @ " + e.Message, e);
           }
           finally
           {
               // Cleanup runs after success and after failure. Each object is null-checked because
               // the exception may come before it exists; if getDatabaseConnection throws, all
               // three are still null and nothing is closed.
               if (rs != null)
               {
                   rs.Close();
               }
               if (ps != null)
               {
                   ps.Dispose();
               }
               if (con != null)
               {
                   con.Close();
               }
           }
           logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppDetailsForCredentialsAllVehicles()");
           return vehSuppDto.ToArray();
       }

       /// <summary>
       /// Takes the same inputs and returns the same shape as
       /// fetchVehicleSuppDetailsForCredentialsAllVehicles. The SQL comes from
       /// SQL_FETCH_SUPPLEMENT_DETAILS_FOR_CRED, whose placeholders carry an _IN suffix.
       /// </summary>
       public VehicleSupplementDto[] fetchVehicleSuppDetailsForCredentials(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
       {
           logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsForCredentials()");

           IDbConnection con = null;
           IDbCommand ps = null;
           IDataReader rs = null;
           List<VehicleSupplementDto> vehSuppDto = new List<VehicleSupplementDto>();

           Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
           param.Add("accountNbr", accountNbr);
           param.Add("fleetNumber", fleetNumber);
           param.Add("fleetExpYear", fleetExpYear);
           param.Add("fleetExpMonth", fleetExpMonth);
           param.Add("suppNo", suppNo);
           
           try
           {
               con = _daoImpl.getDatabaseConnection();
               ps = _daoImpl.CreateIDbCommand(con, SQL_FETCH_SUPPLEMENT_DETAILS_FOR_CRED);
               IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(ps, 5);
               
               int index = 0;
               // The names here must follow the _IN placeholders of the constant query. The
               // post-incremented index fills slots 0 to 4 in order.
               _daoImpl.PopulateIDbDataParameter(parms[index++], "ACCOUNT_NBR_IN", accountNbr);
               _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_NBR_IN", fleetNumber);
               _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_CCYY_IN", fleetExpYear);
               _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_MM_IN", fleetExpMonth);
               _daoImpl.PopulateIDbDataParameter(parms[index++], "SUP_NBR_IN", suppNo);
               _daoImpl.AddRange(ps, parms);
               rs = ps.ExecuteReader();


               while (rs.Read())
               {
                   vehSuppDto.Add(rsToDto(rs));

               }
           }
           catch (Exception e)
           {
               logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppDetailsForCredentials() -Data[" + SerializationUtil.GiveStringOfParas(param) + "] Exception @ " + e);
               throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsForCredentials() @ " + e.Message, e);
           }
           finally
           {
               if (rs != null)
               {
                   rs.Close();
               }
               if (ps != null)
               {
                   ps.Dispose();
               }
               if (con != null)
               {
                   con.Close();
               }
           }
           logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppDetailsForCredentials()");
           return vehSuppDto.ToArray();
       }
       #region fetchVehicleSuppCountInv

       /// <summary>
       /// Counts supplement vehicles with SQL_FETCH_VEHICLE_COUNT_FOR_INVOICE. The base query is
       /// extended with optional conditions on the new-plate flag, the service type indicator list
       /// and the body style array; a null filter adds nothing, and so does an empty list or array.
       /// The method returns 0 when the query yields no row.
       /// </summary>
       public int fetchVehicleSuppCountInv(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, List<string> notInSrvcTypeInd, string? plateFlag, string? stickerFlag, string? []? bodyType)
       {
           logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppCountInv()");
           IDbConnection con = null;
           IDbCommand ps = null;
           IDataReader rs = null;
           String sql = SQL_FETCH_VEHICLE_COUNT_FOR_INVOICE;
           int count = 0;
           int indexArray = 0;
           int index = 0;

           Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
           param.Add("accountNbr", accountNbr);
           param.Add("fleetNumber", fleetNumber);
           param.Add("fleetExpYear", fleetExpYear);
           param.Add("fleetExpMonth", fleetExpMonth);
           param.Add("suppNo", suppNo);

           try
           {
               //for constructing the query
               if (plateFlag != null)
               {
                   // Every optional condition has to be appended before CreateIDbCommand is
                   // called, because the command receives the string as it stands at that moment,
                   // and later appends to sql would not reach it.
                   sql = sql + " AND NEW_PLATE_F = @NEW_PLATE_F";
                   // Only the plate filter increments indexArray, so the parameter array below is
                   // sized 5 or 6. For example, a plateFlag of "y" together with a non-empty
                   // bodyType gives 5 + 1 = 6 slots.
                   indexArray++;
               }

               if (notInSrvcTypeInd != null && notInSrvcTypeInd.Count > 0)
               {
                   // addQueryArray builds the clause text for the service type list, with false as
                   // its flag. That text is joined to the existing conditions through the literal
                   // " and".
                   sql = sql + " and" + _daoImpl.addQueryArray("VS.SRVC_TYPE_IND", notInSrvcTypeInd.ToArray(), false);
               }

               if (bodyType != null && bodyType.Length > 0)
               {
                   // The body style array goes through the same helper, but with true as the flag.
                   sql = sql + " and" + _daoImpl.addQueryArray("V.BODY_STYLE_IND", bodyType, true);
               }

               con = _daoImpl.getDatabaseConnection();
               ps = _daoImpl.CreateIDbCommand(con, sql);
               // The NEW_PLATE_F slot exists only when plateFlag was given. Populating it without
               // that slot would index past the end of the array.
               IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(ps, 5 + indexArray);


               // The five key parameters always occupy slots 0 to 4. The optional plate value,
               // when present, takes slot 5.
               _daoImpl.PopulateIDbDataParameter(parms[index++], "ACCOUNT_NBR_IN", accountNbr);
               _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_NBR_IN", fleetNumber);
               _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_CCYY_IN", fleetExpYear);
               _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_EXP_MM_IN", fleetExpMonth);
               _daoImpl.PopulateIDbDataParameter(parms[index++], "SUP_NBR_IN", suppNo);
               if (plateFlag != null)
               {
                   // The flag is trimmed and upper-cased before binding, so an input of " y " is
                   // compared as "Y".
                   _daoImpl.PopulateIDbDataParameter(parms[index++], "NEW_PLATE_F", plateFlag.Trim().ToUpper());
               }
               _daoImpl.AddRange(ps, parms);
               rs = ps.ExecuteReader();

               // Each row read overwrites count. If several rows came back, the CNT of the last
               // one would be returned.
               while (rs.Read())
               {
                   count = _daoImpl.getIntValue(rs, "CNT");

               }
           }
           catch (Exception e)
           {
               logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppCountInv() -Data[" + SerializationUtil.GiveStringOfParas(param) + "] Exception @ " + e);
               throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppCountInv() @ " + e.Message, e);
           }
           finally
           {
               if (rs != null)
               {
                   rs.Close();
               }
               if (ps != null)
               {
                   ps.Dispose();
               }
               if (con != null)
               {
                   con.Close();
               }
           }
           logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppCountInv()");
           return count;

       }
       #endregion

       #region getGVWFeeReportData

       /// <summary>
       /// Loads GVW fee report rows for a date range and a CMV fleet type. The query constant
       /// depends on Constants.IsBaseJurfeesSplits. The result is an empty list when no rows match.
       /// </summary>
       public List<GVWReportDto> getGVWFeeReportData(DateTime fromDate, DateTime toDate, string cmvFleetType)
       {
           logger.debug("Entering VehicleSupplementDaoSql.getGVWFeeReportData()");
           List<GVWReportDto> gvwReportdDataList = new List<GVWReportDto>();
           IDbConnection con = null;
           IDbCommand ps = null;
           IDataReader rs = null;
           string sql = "";
           // GET_GVW_DATA_Ct is used when the flag is false, and GET_GVW_DATA when it is true.
           // Both must accept the same three parameters bound below.
           if (!Constants.IsBaseJurfeesSplits)
           {
               sql = GET_GVW_DATA_Ct;
           }
           else
           {
               sql = GET_GVW_DATA;
           }

           try
           {
               con = _daoImpl.getDatabaseConnection();

               ps = _daoImpl.CreateIDbCommand(con, sql);
               IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(ps, 3);
               _daoImpl.PopulateIDbDataParameter(parms[0], "FROM_DT", fromDate);
               // The upper bound is sent as one day after toDate. For a toDate at midnight, the
               // bound becomes midnight of the following day, so the whole of toDate falls inside
               // the range.
               _daoImpl.PopulateIDbDataParameter(parms[1], "TO_DT", toDate.AddDays(1));
               _daoImpl.PopulateIDbDataParameter(parms[2], "CMV_FL_TYPE", cmvFleetType);

               _daoImpl.AddRange(ps, parms);

               rs = ps.ExecuteReader();
               while (rs.Read())
               {
                   gvwReportdDataList.Add(rsToGVWDto(rs));
               }
           }
           catch (Exception e)
           {
               // This log line carries neither the inputs nor the exception text. The original
               // exception survives only as the inner exception of the one rethrown.
               logger.fatal("Exception in VehicleSupplementDaoSql.getGVWFeeReportData()");
               throw new Exception("Exception@ VehicleSupplementDaoSql.getGVWFeeReportData()" + e.Message, e);
           }
           finally
           {
               if (rs != null)
               {
                   rs.Close();
               }
               if (ps != null)
               {
                   ps.Dispose();
               }
               if (con != null)
               {
                   con.Close();
               }
           }
           return gvwReportdDataList;
       }
       #endregion

       #region getReinstatementReportData

       /// <summary>
       /// Returns reinstatement report rows for one year, which is bound as YEAR in
       /// GET_DATA_FOR_REINS_REPORT. Each row is mapped by rsToReinstatementDto, and the result is
       /// an empty list when nothing matches.
       /// </summary>
       public List<ReinstatementReportDto> getReinstatementReportData(short year)
       {
           logger.debug("Entering VehicleSupplementDaoSql.getReinstatementReportData()");
           IDbConnection con = null;
           IDbCommand ps = null;
           IDataReader rs = null;
           List<ReinstatementReportDto> reinstatementreportDataList = new List<ReinstatementReportDto>();

           try
           {
               con = _daoImpl.getDatabaseConnection();
               ps = _daoImpl.CreateIDbCommand(con, GET_DATA_FOR_REINS_REPORT);
               IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(ps, 1);

               _daoImpl.PopulateIDbDataParameter(parms[0], "YEAR", year);

               _daoImpl.AddRange(ps, parms);
               rs = ps.ExecuteReader();

               while (rs.Read())
               {
                   reinstatementreportDataList.Add(rsToReinstatementDto(rs));
               }
           }
           catch (Exception e)
           {
               logger.fatal("Exception in VehicleSupplementDaoSql.getReinstatementReportData()" + e.Message, e);
               throw new Exception("Exception in VehicleSupplementDaoSql.getReinstatementReportData()" + e.Message, e);
           }
           finally
           {
               if (rs != null)
               {
                   rs.Close();
               }
               if (ps != null)
               {
                   ps.Dispose();
               }
               if (con != null)
               {
                   con.Close();
               }
           }
           logger.debug("Exiting from VehicleSupplementDaoSql.getReinstatementReportData()");
           return reinstatementreportDataList;
       }       
       #endregion

       /// <summary>
       /// Looks up one vehicle's supplement row with VEHICLE_EXISTS_IN_PREVIOUS_MAX_SUPPLEMENT,
       /// keyed by account, fleet, expiration year and month, supplement number and vehicle id. It
       /// returns null when no row matches, so callers must treat null as not found.
       /// </summary>
       public VehicleSupplementDto vehicleExistsInPreviousMaxSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int vehicleId)
       {
           IDbConnection con = null;
           IDbCommand ps = null;
           VehicleSupplementDto vehSuppDto = null;
           IDataReader rs = null;

           logger.debug("Entering VehicleSupplementDaoSql.vehicleExistsInPreviousMaxSupplement()");
           Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
           param.Add("accountNo", accountNo);
           param.Add("fltNo", fltNo);
           param.Add("fltExpYear", fltExpYear);
           param.Add("fltExpMonth", fltExpMonth);
           param.Add("suppNo", suppNo);
           param.Add("vehicleId", vehicleId);

           try
           {
               con = _daoImpl.getDatabaseConnection();
               ps = _daoImpl.CreateIDbCommand(con, VEHICLE_EXISTS_IN_PREVIOUS_MAX_SUPPLEMENT);
               // Six fixed slots are filled by explicit index, so the slot order here is tied to
               // the six names given.
               IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(ps, 6);
               _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNo);
               _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR", fltNo);
               _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY", fltExpYear);
               _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM", fltExpMonth);
               _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR", suppNo);
               _daoImpl.PopulateIDbDataParameter(parms[5], "VEH_ID", vehicleId);

               _daoImpl.AddRange(ps, parms);

               rs = ps.ExecuteReader();
               // When the query returns several rows, each one overwrites vehSuppDto and only the
               // last is returned.
               while (rs.Read())
               {
                   vehSuppDto = rsToDto(rs);
               }
           }
           catch (Exception e)
           {
               logger.fatal("Exception in VehicleSupplementDaoSql.vehicleExistsInPreviousMaxSupplement()-Data[" + SerializationUtil.GiveStringOfParas(param) + "]@" + e.Message, e);
               throw new Exception("Exception in VehicleSupplementDaoSql.vehicleExistsInPreviousMaxSupplement()@" + e.Message, e);
           }
           finally
           {
               if (rs != null)
               {
                   rs.Close();
               }
               if (ps != null)
               {
                   ps.Dispose();
               }
               if (con != null)
               {
                   con.Close();

               }
           }
           logger.debug("Exiting VehicleSupplementDaoSql.vehicleExistsInPreviousMaxSupplement()");
           return vehSuppDto;
       }

       /// <summary>
       /// Searches vehicle supplement rows by any combination of filters. The query joins
       /// MCS_IR_VEH_SUP with MCS_IR_SUP, MCS_IR_VEH and MCS_IR_REG and drops fixed lists of
       /// service type and supplement type codes. A value of -1 turns a numeric filter off, and a
       /// string that StringUtil.isNotEmpty rejects turns a text filter off. With every filter off,
       /// the query still runs and returns all rows that pass the joins and exclusions.
       /// </summary>
       public VehicleSupplementDto[] searchVehicleSupplementDtosForCancelVehicle(int accountNbr, short flNbr, short flExpYear, short supNbr, string? plateNbr, string? vin, string? unitNbr)
       {
           IDbConnection con = null;
           IDbCommand ps = null;
           VehicleSupplementDto vehSuppDto = null;
           IDataReader rs = null;
           ArrayList vehicleSuppDtoList = new ArrayList();
           logger.debug("Entering VehicleSupplementDao.searchVehicleSupplementDtosForCancelVehicle()");

           try
           {
               Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
               param.Add("accountNo", accountNbr);
               param.Add("fleetNo", flNbr);
               param.Add("fleetExpYear", flExpYear);
               param.Add("suppNo", supNbr);
               param.Add("vinId", vin);
               param.Add("plateNbr", plateNbr);
               param.Add("unitNbr", unitNbr);

               // The vehicle join matches on both VEH_ID and SEQ_NBR, so each supplement row pairs
               // only with the vehicle row carrying its own sequence number. The registration join
               // uses REG_ID, VEH_ID and the expiration year and month.
               String sql = "SELECT VS.* FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_VEH V, "
                   + "" + SCHEMA_TRANS + ".MCS_IR_SUP S, " + SCHEMA_TRANS + ".MCS_IR_REG R\r\n"
                   + "WHERE VS.ACCOUNT_NBR=S.ACCOUNT_NBR\r\n"
                   + "AND VS.FL_NBR=S.FL_NBR\r\n"
                   + "AND VS.FL_EXP_CCYY=S.FL_EXP_CCYY\r\n"
                   + "AND VS.FL_EXP_MM=S.FL_EXP_MM\r\n"
                   + "AND VS.SUP_NBR=S.SUP_NBR\r\n"
                   + "AND VS.REG_ID=R.REG_ID\r\n"
                   + "AND VS.VEH_ID=R.VEH_ID\r\n"
                   + "AND VS.FL_EXP_CCYY=R.FL_EXP_CCYY\r\n"
                   + "AND VS.FL_EXP_MM=R.FL_EXP_MM\r\n"
                   + "AND VS.VEH_ID=V.VEH_ID\r\n"
                   + "AND VS.SEQ_NBR=V.SEQ_NBR\r\n"
                   + "AND VS.SRVC_TYPE_IND NOT IN ('RWC','VCF','AXF','AFF')\r\n"
                   + "AND S.SUP_TYPE_IND NOT IN ('CFF','CFN','AJU','CWT','AUD','EOD')";

               // paramsCount counts the optional conditions appended below, so the parameter array
               // gets exactly one slot per placeholder. It stays 0 when no filter is active.
               int paramsCount = 0;

               if (accountNbr != -1)
               {
                   sql += " AND vs.ACCOUNT_NBR = @ACCOUNT_NBR";
                   paramsCount++;
               }
               if (flNbr != -1)
               {
                   sql += " AND vs.FL_NBR = @FL_NBR";
                   paramsCount++;
               }
               if (flExpYear != -1)
               {
                   sql += " AND vs.FL_EXP_CCYY = @FL_EXP_CCYY";
                   paramsCount++;
               }
               if (supNbr != -1)
               {
                   sql += " AND vs.SUP_NBR = @SUP_NBR";
                   paramsCount++;
               }
               if (StringUtil.isNotEmpty(vin))
               {
                   sql += " AND V.VIN_ID = @VIN_ID";
                   paramsCount++;
               }
               if (StringUtil.isNotEmpty(plateNbr))
               {
                   sql += " AND R.PLATE_NBR = @PLATE_NBR";
                   paramsCount++;
               }
               if (StringUtil.isNotEmpty(unitNbr))
               {
                   sql += " AND R.UNIT_NBR = @UNIT_NBR";
                   paramsCount++;
               }

               con = _daoImpl.getDatabaseConnection();
               ps = _daoImpl.CreateIDbCommand(con, sql);
               IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(ps, paramsCount);

               // These checks must keep the same order and the same conditions as the ones that
               // built the SQL; otherwise index drifts from paramsCount. For example, accountNbr
               // 100, flNbr -1, flExpYear -1, supNbr 2 and vin " ABC " give paramsCount 3, with
               // ACCOUNT_NBR in slot 0, SUP_NBR in slot 1 and VIN_ID "ABC" in slot 2.
               int index = 0;

               if (accountNbr != -1)
               {
                   _daoImpl.PopulateIDbDataParameter(parms[index], "ACCOUNT_NBR", accountNbr);
                   index++;
               }
               if (flNbr != -1)
               {
                   _daoImpl.PopulateIDbDataParameter(parms[index], "FL_NBR", flNbr);
                   index++;
               }
               if (flExpYear != -1)
               {
                   _daoImpl.PopulateIDbDataParameter(parms[index], "FL_EXP_CCYY", flExpYear);
                   index++;
               }
               if (supNbr != -1)
               {
                   _daoImpl.PopulateIDbDataParameter(parms[index], "SUP_NBR", supNbr);
                   index++;
               }
               if (StringUtil.isNotEmpty(vin))
               {
                   // Text values are trimmed before binding, so spaces around the input do not
                   // stop an exact match against the stored value.
                   _daoImpl.PopulateIDbDataParameter(parms[index], "VIN_ID", vin.Trim());
                   index++;
               }
               if (StringUtil.isNotEmpty(plateNbr))
               {
                   _daoImpl.PopulateIDbDataParameter(parms[index], "PLATE_NBR", plateNbr.Trim());
                   index++;
               }
               if (StringUtil.isNotEmpty(unitNbr))
               {
                   _daoImpl.PopulateIDbDataParameter(parms[index], "UNIT_NBR", unitNbr.Trim());
                   index++;
               }

               _daoImpl.AddRange(ps, parms);

               rs = ps.ExecuteReader();
               while (rs.Read())
               {
                   vehSuppDto = rsToDto(rs);
                   vehicleSuppDtoList.Add(vehSuppDto);
               }
           }
           catch (Exception e)
           {
               logger.fatal("SqlExecption@ Exception in VehicleSupplementDao.searchVehicleSupplementDtosForCancelVehicle()" + e.Message, e);
               throw new Exception("SqlExecption@ Exception in VehicleSupplementDao.searchVehicleSupplementDtosForCancelVehicle()" + e.Message, e);
           }
           finally
           {
               if (rs != null)
               {
                   rs.Close();
               }
               if (ps != null)
               {
                   ps.Dispose();
               }
               if (con != null)
               {
                   con.Close();
               }
           }
           vehicleSuppDtoList.TrimToSize();
           logger.debug("Exiting VehicleSupplementDao.searchVehicleSupplementDtosForCancelVehicle()");
           // ToArray with the element type builds a typed array, which makes the cast valid. An
           // empty search returns a zero-length array.
           return (VehicleSupplementDto[])vehicleSuppDtoList.ToArray(typeof(VehicleSupplementDto));
       }

       #region fetchDataForUnitStatusReport

       /// <summary>
       /// Maps the current row of either unit status query to a UnitStatusReportDto. The column
       /// names must exist in both SQL_FETCH_DATA_FOR_UNIT_STATUS and
       /// SQL_FETCH_DATA_FOR_UNIT_STATUS_All_VEH, because fetchDataForUnitStatusReport feeds rows
       /// from both into this method. MODEL_CCYY is read as a string, not a number.
       /// </summary>
       private UnitStatusReportDto rsToUnitStatReportDto(IDataReader rs)
       {
           logger.debug("entering VehicleSupplementDao.rsToUnitStatReportDto()");
           UnitStatusReportDto dto = new UnitStatusReportDto();
           dto.setCustomerNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
           dto.setFlNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
           dto.setStatus(_daoImpl.getStringValue(rs, "VEH_STATUS_IND"));
           dto.setSupNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));
           dto.setRegId(_daoImpl.getIntValue(rs, "REG_ID"));
           dto.setVehId(_daoImpl.getIntValue(rs, "VEH_ID"));
           dto.setUnitNbr(_daoImpl.getStringValue(rs, "UNIT_NBR"));
           dto.setVinId(_daoImpl.getStringValue(rs, "VIN_ID"));
           dto.setPlateNbr(_daoImpl.getStringValue(rs, "PLATE_NBR"));
           dto.setWgtGroupNbr(_daoImpl.getIntValue(rs, "WGT_GROUP_NBR"));
           dto.setBodyStyleInd(_daoImpl.getStringValue(rs, "BODY_STYLE_IND"));
           dto.setModelYear(_daoImpl.getStringValue(rs, "MODEL_CCYY"));
           dto.setModelMake(_daoImpl.getStringValue(rs, "MODEL_MAKE_IND"));
           dto.setusdot(_daoImpl.getIntValue(rs, "USDOT_NBR"));
           dto.setRegStatus(_daoImpl.getStringValue(rs, "REG_STATUS_CD"));
           logger.debug("Exiting VehicleSupplementDao.rsToUnitStatReportDto()");
           return dto;
       }

       /// <summary>
       /// Fetches unit status rows for one fleet expiration. A supNbr of 0 or more, such as 0 or 3,
       /// narrows the result to that supplement. Any negative supNbr, such as -1, switches to the
       /// all-vehicle query, which binds only four parameters and ignores the supplement number.
       /// </summary>
       public UnitStatusReportDto[] fetchDataForUnitStatusReport(int accountNo, short flNbr, short flExpYear, short flExpMm, short supNbr)
       {

           logger.debug("Entering VehicleSupplementDaoSql.fetchDataForUnitStatusReport()");
           IDbConnection con = null;
           IDbCommand ps = null;
           IDataReader rs = null;
           ArrayList unitStatusList = new ArrayList();
           UnitStatusReportDto dto = null;
           try
           {
               if (supNbr > -1)
               {
                   // The connection and command are created inside each branch because the SQL
                   // text and the parameter count (5 or 4) differ. Both branches assign ps, so
                   // execution below is shared.
                   con = _daoImpl.getDatabaseConnection();
                   ps = _daoImpl.CreateIDbCommand(con, SQL_FETCH_DATA_FOR_UNIT_STATUS);
                   IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(ps, 5);

                   _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                   _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", flNbr);
                   _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", flExpYear);
                   _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", flExpMm);
                   _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN", supNbr);
                   _daoImpl.AddRange(ps, parms);
               }
               else
               {
                   con = _daoImpl.getDatabaseConnection();
                   ps = _daoImpl.CreateIDbCommand(con, SQL_FETCH_DATA_FOR_UNIT_STATUS_All_VEH);
                   IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(ps, 4);

                   _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                   _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", flNbr);
                   _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", flExpYear);
                   _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", flExpMm);

                   _daoImpl.AddRange(ps, parms);
               }

               rs = ps.ExecuteReader();

               // Each row is mapped by rsToUnitStatReportDto and kept in reader order, and no rows
               // give a zero-length array.
               while (rs.Read())
               {
                   dto = rsToUnitStatReportDto(rs);
                   unitStatusList.Add(dto);
               }
           }
           catch (Exception e)
           {
               logger.fatal("Exception in VehicleSupplementDaoSql.fetchDataForUnitStatusReport()" + e.Message, e);
               throw new Exception("Exception in VehicleSupplementDaoSql.fetchDataForUnitStatusReport()" + e.Message, e);
           }
           finally
           {
               if (rs != null)
               {
                   rs.Close();
               }
               if (ps != null)
               {
                   ps.Dispose();
               }
               if (con != null)
               {
                   con.Close();

               }
           }
           unitStatusList.TrimToSize();
           logger.debug("Exiting from VehicleSupplementDaoSql.fetchDataForUnitStatusReport()");
           return (UnitStatusReportDto[])unitStatusList.ToArray(typeof(UnitStatusReportDto));
       }
       #endregion

       /// <summary>
       /// Builds a TearReportDto from one row that carries temporary authority number and dates,
       /// supplement type and number, and payment date, along with the fleet keys.
       /// </summary>
       private TearReportDto rsToTearReportDto(IDataReader rs)
       {
           logger.debug("entering VehicleSupplementDao.rsToTearReportDto()");

           TearReportDto tearReportDto = new TearReportDto();

           // A null reader yields a DTO on which no setter was called, rather than an exception.
           if (rs != null)
           {
               tearReportDto.setCustomerNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
               tearReportDto.setFlNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
               tearReportDto.setFlExpYear(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
               tearReportDto.setFlExpMon(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
               tearReportDto.setTearNo(_daoImpl.getStringValue(rs, "TMP_AUTH_NBR"));
               tearReportDto.setIssueDate(_daoImpl.getDateTimeValue(rs, "TMP_AUTH_ISSUE_DT"));
               tearReportDto.setExpDate(_daoImpl.getDateTimeValue(rs, "TMP_AUTH_EXP_DT"));
               tearReportDto.setSuppType(_daoImpl.getStringValue(rs, "SUP_TYPE_IND"));
               tearReportDto.setSupNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));
               tearReportDto.setPaidDate(_daoImpl.getDateTimeValue(rs, "PAYMENT_DT"));
           }

           logger.debug("Exiting VehicleSupplementDao.rsToTearReportDto()");
           return tearReportDto;
       }
    }//end of class
}//end of namespace
