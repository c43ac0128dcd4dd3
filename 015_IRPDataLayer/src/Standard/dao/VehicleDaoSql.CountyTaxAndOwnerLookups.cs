/*
 * Reads vehicle, fee, county tax and owner data through one part of the vehicle data-access class.
 * Each public method opens its own connection through _daoImpl, binds named parameters, runs one
 * SQL statement and maps the rows into a scalar, a DataSet, DTOs or a flat string array. Scalar,
 * list and array results are read row by row from a data reader, while the DataSet methods hand
 * the command to a data adapter whose Fill loads the results. The methods share no state apart
 * from _daoImpl, logger and the SQL constants, so they can be called in any order. Failures inside
 * each try block are logged at fatal level and rethrown as a plain Exception that keeps the
 * original as its inner exception, and each finally block releases whichever reader, command and
 * connection the method created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto;
using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleDaoSql : BasicDao, VehicleDao
    {
        # region Added for IRP42 - Begin
        /// <summary>
        /// Sums the fees of one fee type for a service location over a date range. Only the first
        /// row of the result is read, and the method returns 0 when no row comes back or when the
        /// Total column is NULL.
        /// </summary>
        public decimal getTotalVehFeesNyFeesType(DateTime startDate, DateTime endDate, string serviceLocation, string feesType)
        {
            logger.debug("Entering VehicleDaoSql().getTotalVehFeesNyFeesType()");
            decimal totalFees = 0;
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_TOTAL_VEHFEES_FEESTYPE);
                IDbDataParameter[] stmt_params = _daoImpl.CreateIDbDataParameter(stmt, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "StartDate", startDate);
                // The bound sent for EndDate is the day after endDate, so a range ending on day D
                // is queried with D+1. AddDays keeps any time part of endDate unchanged.
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "EndDate", endDate.AddDays(1));
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "OfficeID", serviceLocation);
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "FeesType", feesType);
                _daoImpl.AddRange(stmt, stmt_params);
                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    // A NULL Total maps to 0 here instead of reaching Convert.ToDecimal, which
                    // throws on DBNull.
                    totalFees = rs["Total"] == DBNull.Value ? 0 : Convert.ToDecimal(rs["Total"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql().getTotalVehFeesNyFeesType():" + e);
                // The wrapper keeps the original exception as its inner exception, so callers
                // still see the first stack trace.
                throw new Exception("Exception in VehicleDaoSql().getTotalVehFeesNyFeesType():" + e.Message, e);
            }
            finally
            {
                // These releases sit in finally so the connection is closed even when
                // ExecuteReader or the conversion throws.
                if (stmt != null) stmt.Dispose();
                if (rs != null) rs.Close();
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting VehicleDaoSql().getTotalVehFeesNyFeesType()");
            return totalFees;
        }
        #endregion

        #region IRP671 Error when do batch update to provide Tear and waive tear.
        /// <summary>
        /// Takes the two flag strings, binds them to a command built from a shared SQL constant and
        /// executes it through a reader. No row is read and nothing is returned.
        /// </summary>
        public void updateVehicleForTear(string provideTear, string waiveTearFee)
        {
            logger.debug("Entering VehicleDaoSql().updateVehicleForTear()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_TOTAL_VEHFEES_FEESTYPE);
                IDbDataParameter[] stmt_params = _daoImpl.CreateIDbDataParameter(stmt, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "StartDate", provideTear);
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "EndDate", waiveTearFee);
                _daoImpl.AddRange(stmt, stmt_params);
                rs = stmt.ExecuteReader();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql().updateVehicleForTear():" + e);
                throw new Exception("Exception in VehicleDaoSql().updateVehicleForTear():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (rs != null) rs.Close();
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting VehicleDaoSql().updateVehicleForTear()");           
        }
        #endregion

        /// <summary>
        /// Returns a DataSet of county amounts for vehicles in a date range, filtered on
        /// ADM_FEE_TYPE either by the given counties or, when the array is empty, by fee types
        /// starting with HUT. counties must not be null, because its Length is read first.
        /// </summary>
        public System.Data.DataSet fetchCountyTaxAmt(DateTime fromDate, DateTime toDate, string[] counties)
        {
            logger.debug("Entering VehicleDaoSql().fetchCountyTaxAmt()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDbDataAdapter da = null;
            System.Data.DataSet ds = new System.Data.DataSet();
            try
            {
                string sSQL = "";                
                // The filter clause is substituted into the {0} placeholder of
                // SQL_COUNTY_AMT_VEHICLES by string.Format. With counties, addQueryArray renders
                // the list against D.ADM_FEE_TYPE; without them, a fixed LIKE 'HUT%' clause
                // matches every fee type beginning with HUT.
                if (counties.Length > 0) sSQL = string.Format(SQL_COUNTY_AMT_VEHICLES, _daoImpl.addQueryArray(" AND D.ADM_FEE_TYPE", counties, true));
                else sSQL = string.Format(SQL_COUNTY_AMT_VEHICLES, " AND D.ADM_FEE_TYPE LIKE 'HUT%'");
                da = _daoImpl.CreateIDbDataAdapter();
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, sSQL);

                // toDate is moved one day ahead before it is bound, so a toDate of day D is sent
                // as D+1. getCountyTaxAmtByDate below sends its toDate unchanged, so the two
                // methods treat the end of a range differently.
                toDate = toDate.AddDays(1);

                IDbDataParameter[] stmt_params = _daoImpl.CreateIDbDataParameter(stmt, 2);
                int i = 0;
                // Both dates are sent as ToShortDateString text, formatted by the current culture
                // with any time part dropped, so the database has to accept that format.
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "FromDate", fromDate.ToShortDateString());
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "ToDate", toDate.ToShortDateString());
                _daoImpl.AddRange(stmt, stmt_params);

                // For adapters deriving from DbDataAdapter, Fill opens a closed connection itself
                // and closes it afterwards, so no explicit Open appears here.
                da.SelectCommand = stmt;
                da.Fill(ds);                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql().fetchCountyTaxAmt():" + e);
                throw new Exception("Exception in VehicleDaoSql().fetchCountyTaxAmt():" + e.Message, e);
            }
            finally
            {
                // No reader exists in this method because the adapter does the reading, so only
                // the connection and command are released.
                if (cn != null) cn.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("Exiting VehicleDaoSql().fetchCountyTaxAmt()");           
            return ds;
        }


        /// <summary>
        /// Returns the county use tax rows for a date range. Both bounds are bound as DateTime
        /// values exactly as passed, with no extra day added to toDate.
        /// </summary>
        public DataSet getCountyTaxAmtByDate(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering VehicleDaoSql().getCountyTaxAmtByDate()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDbDataAdapter da = null;
            DataSet ds = new DataSet();
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_COUNTY_USE_TAX);
                IDbDataParameter[] stmt_params = _daoImpl.CreateIDbDataParameter(stmt, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "FROMDATE", fromDate);
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "TODATE", toDate);
                _daoImpl.AddRange(stmt, stmt_params);
                // Fill loads each result set the statement returns into ds as its own table.
                da.SelectCommand = stmt;
                da.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql().getCountyTaxAmtByDate():" + e);
                throw new Exception("Exception in VehicleDaoSql().getCountyTaxAmtByDate():" + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("Exiting VehicleDaoSql().getCountyTaxAmtByDate()");
            return ds;
        }

        /// <summary>
        /// Returns one VehicleDto per row matched for the account, fleet number, fleet expiry month
        /// and year, and weight group. It returns an empty list when nothing matches.
        /// </summary>
        public List<VehicleDto> fetchUnladenWgt(int accountNbr, short fleetNo, short fleetExpCcYy, short fleetExpMm, int WgtGrpNo)
        {
            logger.debug("Entering VehicleDaoSql.fetchUnladenWgt()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            List<VehicleDto> vehicleList = new List<VehicleDto>();
            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, GET_UNLADEN_WEIGHT);
                IDbDataParameter[] stmt_params = _daoImpl.CreateIDbDataParameter(stmt, 5);
                // Parameters are filled by fixed index and name. The month comes before the year
                // in the array even though the signature takes the year first, so the names must
                // stay in step with the placeholders in GET_UNLADEN_WEIGHT.
                _daoImpl.PopulateIDbDataParameter(stmt_params[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(stmt_params[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(stmt_params[2], "FL_EXP_MM", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(stmt_params[3], "FL_EXP_CCYY", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(stmt_params[4], "WGT_GROUP_NBR", WgtGrpNo);
                _daoImpl.AddRange(stmt, stmt_params);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    // rsToDto maps the current reader row and is called once per Read, so the list
                    // keeps the query's row order.
                    vehicleList.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql.fetchUnladenWgt()@" + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.fetchUnladenWgt()@" + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("Exiting VehicleDaoSql.fetchUnladenWgt()");
            return vehicleList;
        }

        /// <summary>
        /// Returns the county fee amount for transmittal for one fleet supplement, optionally
        /// narrowed by a fee type prefix and by a vehicle. It returns 0.00 when no row matches.
        /// </summary>
        public decimal getCountyFeesForTranmittal(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehId, string admFeeType)
        {
            logger.debug("Entering VehicleDaoSql.getCountyFeesForTranmittal()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            decimal amtDue = 0.00M;
            // The inputs dictionary is only serialized into the fatal log entry if the query
            // fails.
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("accountNbr", accountNo);
            inputs.Add("fltNbr", fleetNo);
            inputs.Add("fltExpMm", fltExpMonth);
            inputs.Add("fltExpCcYy", fltExpYear);
            inputs.Add("supNbr", supNbr);
            inputs.Add("vehicleID", vehId);
            string sQry = SQL_COUNTY_FEES_TRANSMITTAL;
            int paramLen = 6;
            try
            {
                // When admFeeType has text, concateSqlQuery joins a LIKE condition onto the query.
                // The value is bound later in upper case with a trailing %, so "hut" becomes
                // "HUT%" and matches every fee type starting with HUT.
                if (StringUtil.isNotBlank(admFeeType))
                {
                    sQry = ConcateSqlQueryUtil.concateSqlQuery(sQry, " ADM_FEE_TYPE LIKE @ADM_FEE_TYPE");
                }
                if (vehId > 0)
                {
                    // The vehicle condition is appended only for a positive vehId. That raises the
                    // parameter count to 7 so that index 6 exists for VEH_ID_IN.
                    sQry = sQry + " AND VEH_ID= @VEH_ID_IN";
                    paramLen = 7;
                }

                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, sQry);
                IDbDataParameter[] stmt_params = _daoImpl.CreateIDbDataParameter(stmt, paramLen);
                _daoImpl.PopulateIDbDataParameter(stmt_params[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(stmt_params[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(stmt_params[2], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(stmt_params[3], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(stmt_params[4], "SUP_NBR_IN", supNbr);
                if (StringUtil.isNotBlank(admFeeType))
                {
                    _daoImpl.PopulateIDbDataParameter(stmt_params[5], "ADM_FEE_TYPE", admFeeType.ToUpper() + "%");
                }
                if (vehId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(stmt_params[6], "VEH_ID_IN", vehId);
                }
                _daoImpl.AddRange(stmt, stmt_params);
                rs = stmt.ExecuteReader();
                // Each row overwrites amtDue, so when several rows come back the last one read is
                // returned.
                while (rs.Read())
                {
                    amtDue = _daoImpl.getDecimalValue(rs, "COUNTY_FEES_TRANS");
                }
            }
            catch (Exception e)
            {
                // The log line includes the serialized inputs, but the rethrown message carries
                // only e.Message.
                logger.fatal("Exception in VehicleDaoSql.getCountyFeesForTranmittal() -Data[" + SerializationUtil.GiveStringOfParas(inputs) + "] Exception @ " + e);
                throw new Exception("Exception :VehicleDaoSql.getCountyFeesForTranmittal() @ " + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting VehicleDaoSql.getCountyFeesForTranmittal()");
            return amtDue;
        }

        /// <summary>
        /// Looks up a vehicle by VIN and returns a VINInquiryDto, or null when no row matches. A
        /// new DTO is built for each row read, so when several rows come back only the last one is
        /// returned.
        /// </summary>
        public VINInquiryDto getvehiclebyVIN(string VIN)
        {
            logger.debug("Entering VehicleDaoSql.getvehiclebyVIN()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            VINInquiryDto vehicleList = null;
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("VIN", VIN);
            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_FETCH_VIN_DATA);
                IDbDataParameter[] stmt_params = _daoImpl.CreateIDbDataParameter(stmt, 1);
                _daoImpl.PopulateIDbDataParameter(stmt_params[0], "VIN_ID", VIN);
                _daoImpl.AddRange(stmt, stmt_params);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    vehicleList = new VINInquiryDto();
                    vehicleList.Vehiclenumber = _daoImpl.getStringValue(rs, "UNIT_NBR");
                    vehicleList.Vehicleid = _daoImpl.getIntValue(rs, "VEH_ID");
                    vehicleList.Vin = _daoImpl.getStringValue(rs, "VIN_ID");
                    vehicleList.Grossvehicleweight = _daoImpl.getIntValue(rs, "GROSS_WGT_LBS");
                    vehicleList.Axlecount = _daoImpl.getShortValue(rs, "AXLES");
                    vehicleList.Vehicleyear = _daoImpl.getStringValue(rs, "MODEL_CCYY");
                    vehicleList.Vehicletype = _daoImpl.getStringValue(rs, "LCS_BODY_TYPE");
                    vehicleList.Fueltype = _daoImpl.getStringValue(rs, "FUEL_TYPE_IND");
                    vehicleList.Vehicleunladenweight = _daoImpl.getIntValue(rs, "UNLADEN_WGT");
                    vehicleList.Numberofcylinders = _daoImpl.getShortValue(rs, "CYLINDERS_N");
                    vehicleList.Vehiclemake = _daoImpl.getStringValue(rs, "MODEL_MAKE_IND");
                    vehicleList.Bodystyle = _daoImpl.getStringValue(rs, "BODY_STYLE_IND");
                    // Both colour codes come from the same COLOR column, which is passed to
                    // AppUtil.getColor with a different Colours selector for each.
                    vehicleList.Colorcode1 = AppUtil.getColor(_daoImpl.getStringValue(rs, "COLOR"), Colours.Color1);
                    vehicleList.Colorcode2 = AppUtil.getColor(_daoImpl.getStringValue(rs, "COLOR"), Colours.Color2);
                    vehicleList.RegId = _daoImpl.getIntValue(rs, "REG_ID");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleDaoSql.getvehiclebyVIN() -Data[" + SerializationUtil.GiveStringOfParas(inputs) + "] Exception : " + e);
                throw new Exception("SQLException : VehicleDaoSql.getvehiclebyVIN() : " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
                if (cn != null) cn.Close();
            }
            logger.debug("Ending VehicleDaoSql.getvehiclebyVIN()");
            return vehicleList;
        }

        /// <summary>
        /// Returns vehicles matched on exactly one key: VIN first, else plate number, else unit
        /// number. Each row is mapped by rsToDto, and its purchase date is added on top.
        /// </summary>
        public List<VehicleDto> getVehicleDtoByVinOrPlateNo(string vin, string plateNo, string unitNo)
        {
            logger.debug("Entering VehicleDaoSql.getVehicleDtoByVinOrPlateNo()");
            List<VehicleDto> colVehicleDto = new List<VehicleDto>();
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            string str = string.Empty;
            str = SQL_FETCH_VEHINFO_BY_VIN_OR_PLATE;
            // Only the first non-empty key picks the condition. For example, an empty vin with
            // plateNo "P1" and unitNo "U1" filters on the plate alone and ignores unitNo. The
            // condition is appended directly after SQL_FETCH_VEHINFO_BY_VIN_OR_PLATE.
            if (!StringUtil.equalsIgnoreCase(vin, string.Empty))
                str += " V.VIN_ID = @Vin";
            else if (!StringUtil.equalsIgnoreCase(plateNo, string.Empty))
                str += " R.PLATE_NBR = @PlateNo";
            else if (!StringUtil.equalsIgnoreCase(unitNo, string.Empty))
                str += " R.UNIT_NBR = @UnitNo";
            // Descending SEQ_NBR lists the highest sequence numbers first.
            str += " ORDER BY V.SEQ_NBR DESC";
            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, str);
                IDbDataParameter[] stmt_params = _daoImpl.CreateIDbDataParameter(stmt, 1);
                // This branch repeats the precedence used when building the query, so both must
                // change together or the bound name will not match the placeholder.
                if (!StringUtil.equalsIgnoreCase(vin, string.Empty))
                    _daoImpl.PopulateIDbDataParameter(stmt_params[0], "vin", vin);
                else if (!StringUtil.equalsIgnoreCase(plateNo, string.Empty))
                    _daoImpl.PopulateIDbDataParameter(stmt_params[0], "plateNo", plateNo);
                else if (!StringUtil.equalsIgnoreCase(unitNo, string.Empty))
                    _daoImpl.PopulateIDbDataParameter(stmt_params[0], "unitNo", unitNo);
                _daoImpl.AddRange(stmt, stmt_params);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    VehicleDto vehDto = rsToDto(rs);
                    // PurchaseDt is set after rsToDto's mapping, converted from the PURCH_DT
                    // column to a string by StringUtil.DateToString.
                    vehDto.PurchaseDt = StringUtil.DateToString(_daoImpl.getDateTimeValue(rs, "PURCH_DT"));
                    colVehicleDto.Add(vehDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql.getVehicleDtoByVinOrPlateNo()@" + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.getVehicleDtoByVinOrPlateNo()@" + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting VehicleDaoSql.getVehicleDtoByVinOrPlateNo()");
            return colVehicleDto;
        }

        /// <summary>
        /// Returns a DataSet of rows for a VIN and a fleet expiry year. VIN is trimmed before
        /// binding, so it must not be null.
        /// </summary>
        public DataSet findVehicleIfInIRP(string VIN, short Year)
        {
            logger.debug("Entering VehicleDaoSql.findVehicleIfInIRP()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("VIN", VIN);
            inputs.Add("FL_EXP_CCYY", Year);

            DataSet dsVeh = new DataSet();
            IDbDataAdapter da2;
            try
            {
                da2 = _daoImpl.CreateIDbDataAdapter();
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, SQL_GET_VEH_IF_IN_IRP);
                IDbDataParameter[] stmt_params = _daoImpl.CreateIDbDataParameter(stmt, 2);
                _daoImpl.PopulateIDbDataParameter(stmt_params[0], "VIN_ID", VIN.Trim());
                _daoImpl.PopulateIDbDataParameter(stmt_params[1], "FL_EXP_CCYY", Year);
                // Both parameters are attached one at a time directly to stmt.Parameters.
                for (int i = 0; i < stmt_params.Length; i++)
                    stmt.Parameters.Add(stmt_params[i]);

                da2.SelectCommand = stmt;
                da2.Fill(dsVeh);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql.findVehicleIfInIRP()@" + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.findVehicleIfInIRP()@" + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting VehicleDaoSql.findVehicleIfInIRP()");
            return dsVeh;
        }      

        /// <summary>
        /// Returns a DataSet of vehicles for one registration year, read with SQL_GET_VEH_POLK.
        /// </summary>
        public DataSet fetchPolkBatch(SessionContext context, short RegYear)
        {
            logger.debug("Entering VehicleDaoSql.fetchPolkBatch()");
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            DataSet dsVeh = new DataSet();
            IDbDataAdapter da;
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                string sSQL = "";
                // The year is appended to the query as a literal after " AND ", so
                // SQL_GET_VEH_POLK has to end where another condition can follow. Because RegYear
                // is a short, its text contains only digits and possibly a minus sign.
                sSQL = SQL_GET_VEH_POLK + " AND FV.FL_EXP_CCYY = " + RegYear.ToString();
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, sSQL);

                da.SelectCommand = stmt;
                da.Fill(dsVeh);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql.fetchPolkBatch()@" + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.fetchPolkBatch()@" + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting VehicleDaoSql.fetchPolkBatch()");
            return dsVeh;
        }        

        /// <summary>
        /// Returns up to count distinct owner names that start with prefixText for one fleet,
        /// sorted by name and trimmed. contextKey carries the fleet as account, fleet number and
        /// expiry year joined by '#'.
        /// </summary>
        public string[] getOwnerNames(string prefixText, int count, string contextKey)
        {
            // contextKey needs at least three '#'-separated parts, or the indexing below throws.
            // For example, "100#2#25" gives account "100", fleet "2" and year "25", each bound as
            // a string. The split runs before the try block, so a null contextKey throws without
            // the fatal log entry.
            string[] contextVal = contextKey.Split(new Char[] { '#' });
            // count is placed directly after TOP. The inner DISTINCT removes the duplicate names
            // that the join with owner addresses produces, and the outer ORDER BY makes TOP keep
            // the alphabetically first names. For example, count 10 returns at most ten names.
            String sqlQuery = " SELECT TOP " + count + " * FROM (SELECT * FROM " +
                               " (SELECT DISTINCT R.OWNER_NAME AS name FROM " +
                               SCHEMA_TRANS + ".MCS_IR_REG R                          INNER JOIN " + SCHEMA_TRANS +
                               ".MCS_IR_REG_OWNER_ADDR O                                  ON O.REG_ID = R.REG_ID                   WHERE  R.ACCOUNT_NBR = @ACCOUNT_NBR                           AND FL_NBR= @FL_NBR                           AND FL_EXP_CCYY= @FL_EXP_CCYY                           AND R.OWNER_NAME LIKE @OWNER_NAME                   ) AS a             ) AS b ORDER  BY b.name";

            logger.debug("Entering VehicleDaoSql.getOwnerNames()");
            List<String> ownerList = new List<String>();
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            String str = string.Empty;
            str = sqlQuery;
            try
            {
                logger.debug("entering VehicleDaoSql.getOwnerNames()");
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, str);
                IDbDataParameter[] stmt_params = _daoImpl.CreateIDbDataParameter(stmt, 4);
                _daoImpl.PopulateIDbDataParameter(stmt_params[0], "ACCOUNT_NBR", contextVal[0]);
                _daoImpl.PopulateIDbDataParameter(stmt_params[1], "FL_NBR", contextVal[1]);
                _daoImpl.PopulateIDbDataParameter(stmt_params[2], "FL_EXP_CCYY", contextVal[2]);
                // The trailing % turns the owner name comparison into a prefix match.
                _daoImpl.PopulateIDbDataParameter(stmt_params[3], "OWNER_NAME", prefixText + "%");
                _daoImpl.AddRange(stmt, stmt_params);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    ownerList.Add((_daoImpl.getStringValue(rs, "name")).Trim());
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql.getOwnerNames()@" + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.getOwnerNames()@" + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting VehicleDaoSql.getOwnerNames()");
            return ownerList.ToArray();
        }

        public string[] getOwnerAddresses(int AccountNo, string OwnerName, short FleetNo, short FltExpM, short FltExpYr, short SuppNo, int VehID, string AddrType)
        {
            logger.debug("Entering VehicleDaoSql.getOwnerAddresses()");
            List<string> AddList = new List<string>();
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            string str = string.Empty;
            str = SQL_GET_OWNER_ADDRESSES;
            try
            {
                int i = 0;
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, str);
                // The eight parameters are filled in sequence through i. The supplement number
                // comes before the expiry month, unlike the signature, so the names must match the
                // placeholders in SQL_GET_OWNER_ADDRESSES.
                IDbDataParameter[] stmt_params = _daoImpl.CreateIDbDataParameter(stmt, 8);
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "ACCOUNT_NBR", AccountNo);
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "OWNER_NAME", OwnerName);
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "FL_NBR", FleetNo);
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "SUP_NBR", SuppNo);
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "FL_EXP_MM", FltExpM);
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "FL_EXP_CCYY", FltExpYr);
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "VEH_ID", VehID);
                _daoImpl.PopulateIDbDataParameter(stmt_params[i++], "ADDR_TYPE", AddrType);
                _daoImpl.AddRange(stmt, stmt_params);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    AddList.Add((_daoImpl.getStringValue(rs, "ADDR_LINE1")).Trim());
                    AddList.Add((_daoImpl.getStringValue(rs, "ADDR_LINE2")).Trim());
                    AddList.Add((_daoImpl.getStringValue(rs, "CITY")).Trim());
                    AddList.Add((_daoImpl.getStringValue(rs, "ZIP")).Trim());
                    AddList.Add((_daoImpl.getStringValue(rs, "JUR")).Trim());

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql.getOwnerAddresses()@" + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.getOwnerAddresses()@" + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting VehicleDaoSql.getOwnerAddresses()");
            return AddList.ToArray();
        }

        public string[] GetOwnerNamesRelated(string ownerName)
        {
            logger.debug("Entering VehicleDaoSql.GetOwnerNamesRelated()");
            List<string> AddList = new List<string>();
            IDbConnection cn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            String str = string.Empty;
            str = SQL_GET_OWNER_NAMES_RELATED1;
            try
            {
                cn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cn, str);
                IDbDataParameter[] stmt_params = _daoImpl.CreateIDbDataParameter(stmt, 1);
                _daoImpl.PopulateIDbDataParameter(stmt_params[0], "OWNERNAME", ownerName);
                _daoImpl.AddRange(stmt, stmt_params);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    AddList.Add((_daoImpl.getStringValue(rs, "ADDR_LINE1")).Trim());
                    AddList.Add((_daoImpl.getStringValue(rs, "CITY")).Trim());
                    AddList.Add((_daoImpl.getStringValue(rs, "JUR")).Trim());
                    AddList.Add((_daoImpl.getStringValue(rs, "ZIP")).Trim());
                    AddList.Add((_daoImpl.getStringValue(rs, "CNTY")).Trim());
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql.GetOwnerNamesRelated()@" + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.GetOwnerNamesRelated()@" + e.Message, e);
            }
            finally
            {
                if (cn != null) cn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting VehicleDaoSql.GetOwnerNamesRelated()");
            return AddList.ToArray();
        }
    }
}
