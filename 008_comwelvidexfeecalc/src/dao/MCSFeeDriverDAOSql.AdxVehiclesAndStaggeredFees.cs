/*
 * Reads vehicle, admin-fee and staggered-rate data from the fee database and turns it into values
 * and beans for the fee calculation. Each data method opens its own connection and builds a
 * command with named parameters: stored procedures get names through getParameterString, while
 * inline SQL uses literal @ names. Each then reads the results and passes reader, command and
 * connection to disConnect in a finally block on every path. Database exceptions are logged and
 * rethrown, while other exceptions are logged and replaced by a plain Exception naming the
 * command. getStaggeredFeeRate stores results in rateFeeMap so each request key is fetched once,
 * and getListAsString relies on filterIdenticalVehicles to drop repeats before joining.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// Controls All Data Access For Accross the IFTA Application
    /// </summary>
    public partial class MCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {
        /// <summary>
        /// Builds one VehicleBase from up to four result sets of a stored procedure: vehicle flags,
        /// vehicle details, supplemental price and weight data, and a fallback set read only when
        /// the third set yields no rows. Every row read overwrites fields of the same bean, so when
        /// a set has several rows the last row's values win. On success the bean is never null;
        /// with no rows at all it is a fresh VehicleBase with its defaults.
        /// </summary>
        public VehicleBase getOldVehicles_ADX(Query query, int srvcTransId)
        {
            logger.Debug("ENTRY");

            VehicleBase vb = null;
            DbConnection con = null;
            DbCommand cmd           = null;
            DbDataReader rs         = null;
            // The query values are captured once up front; fleetExpMM and flteetExpYYYY are reused
            // below as the end point of the month count.
            int accountNbr          = query.getCarrierAccountNumber();
            int fltNbr              = query.getFleetNumber();
            int flteetExpYYYY       = query.getRegYear();
            int fleetExpMM          = query.getRegMonth();
            int supplementNbr       = query.getSupplementNumber();
            DbParameter[] parameters = null;
            logger.Debug("getOldVehicles_ADX --> (accountNbr : " + accountNbr.ToString() + " fleetNbr : " + fltNbr.ToString()
                                             + " flteetExpCCYY : " + flteetExpYYYY.ToString() + " fleetExpMM : " + fleetExpMM.ToString()
                                             + " supplementNbr : " + supplementNbr.ToString() + ")");

            try
            {
                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // as getOldVehicles_ADX() is also called for ERROR_CORRECTION changing the condition from AUDIT to AUDIT and ERROR_CORRECTION  
                int paramsCount = 0;
                // Audit and error-correction runs use the E_ procedure, which takes an extra
                // corUid input, so the array is one slot longer; the same test is repeated below
                // and both must agree or an index falls outside the array.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT,FeeComputationTypes.ERROR_CORRECTION)) 
                {
                    // Comp flow through ADX get audit requests.;
                    paramsCount = 8;
                    cmd.CommandText = E_ADX_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[paramsCount];
                }
                else
                {
                    paramsCount = 7;
                    cmd.CommandText = ADX_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[paramsCount];
                }
                // Every slot is created from the command first so the named assignments below can
                // fill them in place.
                for (int i = 0; i < paramsCount; i++)
                {
                    parameters[i] = cmd.CreateParameter();
                }
              
                // Parameters 0 to 5 are common to both procedures; only the tail differs.
                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNbr;
                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = fltNbr;
                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = fleetExpMM;
                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = flteetExpYYYY;
                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = supplementNbr;
                parameters[5].ParameterName = getParameterString("srvcTransId");
                parameters[5].Value = srvcTransId;
                // as getOldVehicles_ADX() is also called for ERROR_CORRECTION changing the condition from AUDIT to AUDIT and ERROR_CORRECTION  
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT,FeeComputationTypes.ERROR_CORRECTION))
                {
                    // The corUid input sits at index 6 and pushes the OUT_SQLCODE output to index
                    // 7, the last slot of the 8-element array.
                    parameters[6].ParameterName = getParameterString("corUid");
                    parameters[6].Value = query.getCorUid();
                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = ParameterDirection.Output;
                    parameters[7].DbType = DbType.Int32;
                }
                else
                {
                    // Without corUid, the OUT_SQLCODE output takes index 6, the last slot of the
                    // 7-element array.
                    parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[6].Direction = ParameterDirection.Output;;
                    parameters[6].DbType = DbType.Int32;
                }

                // Parameters are added in array order, after all names, values and directions are
                // set.
                for (int i = 0; i < paramsCount; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }

                // A reader is used because the procedure's results are walked as several result
                // sets in order, moving between them with NextResult.
                rs = cmd.ExecuteReader();

                // The bean is created before reading, so it is returned even when the first result
                // set is empty.
                vb = new VehicleBase();
                while (rs != null && rs.Read())
                {
                    // VEH_ID arrives as an integer and is stored in the bean as its string form.
                    int i_VEH_ID = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                    String VEH_ID = Convert.ToString(i_VEH_ID);

                    // added for testing
                    vb.setVehicleId(VEH_ID);

                    // These GetString and GetDateTime reads expect non-null columns; a database
                    // null here raises an exception that the generic catch rewraps.
                    String divisionI = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    // This path always marks the second-half flag "N".
                    vb.setSecondHalfFlag("N");

                    // A null trailer invoice date becomes DateTime.MinValue rather than leaving
                    // the bean's date unset.
                    vb.setTrailerBillReceiptDate(Convert.ToDateTime((rs["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue  : rs["TRL_FEE_INV_DT"])));

                    // The supplement effective date serves both as the fee computation date and as
                    // the start of the month count.
                    DateTime vehSuppFromDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    vb.setFeeComputationDate(vehSuppFromDate);

                    int monthTo = fleetExpMM;
                    int yearTo = flteetExpYYYY;
                    int monthFrom = vehSuppFromDate.Month;
                    int yearFrom = vehSuppFromDate.Year;
                    // Counts months inclusively from the supplement effective month to the fleet
                    // expiry month; for example, an expiry month of 3 in the year after a start
                    // month of 4 gives 3 + 12 + 1 - 4 = 12. A start month after the expiry month
                    // gives zero or a negative count.
                    int monthsTo = (monthTo + (yearTo - yearFrom) * 12) + 1 - monthFrom;
                    vb.setMonths(monthsTo);

                    String admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    vb.setAdmFlag(admFlag);

                    String calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    vb.setCalrarioFlag(calrarioFlag);

                    String calrarioTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    vb.setCalrarioTrailerFlag(calrarioTrailerFlag);

                    String ralrorelSpecialTrackIndicator = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vb.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    String calrarioSpecialTrackIndicator = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vb.setCalrarioSpecialTrackIndicator(calrarioSpecialTrackIndicator);

                    String mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    vb.setMcoFlag(mcoFlag);

                    String plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    vb.setPlateReturnedFlag(plateReturnedFlag);

                    DateTime VEH_SERVICE_TS = rs.GetDateTime(rs.GetOrdinal("VEH_SERVICE_TS"));

                    String personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    vb.setPersonalizedFlag(personalizedFlag);

                    String distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vb.setDistinctiveTagFlag(distinctiveTagFlag);

                    String citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    vb.setCitationFlag(citationFlag);

                    String changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    vb.setChangeOwnerFlag(changeOwnerFlag);

                    //if the following flags are Y , then it is considered as replace tag Y
                    String flagFlag = "N";

                    String newPlateFlag = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    String xferPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    String xferPlateNbr = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));

                    // Replace tag becomes "Y" only when NEW_PLATE_F is exactly "Y"
                    // (case-sensitive) and both transfer plate type and number are non-empty;
                    // every other combination leaves "N".
                    if (newPlateFlag != null 
                        && newPlateFlag.Equals("Y") 
                        && xferPlateNbr != null 
                        && xferPlateNbr.Length > 0 
                        && xferPlateType != null 
                        && xferPlateType.Length > 0)
                    {
                        flagFlag = "Y";
                    }

                    vb.setReplaceTag(flagFlag);

                    // The penalty flag is always "N" on this path.
                    String penaltyFlag = "N";
                    vb.setPenaltyFlag(penaltyFlag);

                    logger.Debug("getOldVehicles_ADX -->  SERVICE_TYPE_I : " + divisionI
                      + " VEH_SUPP_EFF_D :  CALRARIO_F : " + calrarioFlag
                      + " CALRARIO_TRL_F : " + calrarioTrailerFlag
                      + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrackIndicator
                      + " MCO_F : " + mcoFlag
                      + " PLATE_RETURNED_F : " + plateReturnedFlag
                      + " PERSONALIZED_F : " + personalizedFlag
                      + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                      + " CITATION_F : " + citationFlag 
                      + " CHNG_OWNER_F : " + changeOwnerFlag
                      + " NEW_PLATE_F : " + newPlateFlag
                      + " XFR_PLATE_TYPE : " + xferPlateType
                      + " XFR_PLATE_NBR : " + xferPlateNbr + " )");
                } //END - while (rs != null && rs.Read())

                int rowCount = 0;
                // The second result set carries vehicle details; if the procedure returns no
                // further set, NextResult is false and these bean fields keep their defaults.
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        ++rowCount;

                        // Vehicle
                        int VEH_ID = rs.GetInt32(rs.GetOrdinal("VEH_ID")); 
                        String vin_i = rs.GetString(rs.GetOrdinal("VIN_I"));
                        vb.setVin(vin_i);

                        int unladen_weight_q = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        vb.setUnladenWeight(unladen_weight_q);
  
                        String fuelTypeCode = Convert.ToString(rs.GetString(rs.GetOrdinal("FUEL_TYPE_I")));
                        vb.setFuelType(fuelTypeCode);

                        // MODEL_CCYY comes back as a string and is parsed; a non-numeric value
                        // throws FormatException, which the generic catch rewraps.
                        int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                        vb.setModelYear(modelYear);

                        int axels_q = Convert.ToInt32(rs["AXLES_Q"]);
                        vb.setAxels(axels_q);

                        String bodyStyleCode = Convert.ToString(rs.GetString(rs.GetOrdinal("BODY_STYLE_I")));
                        // The body style code is not stored as it stands; it is handed to
                        // setVehicleType together with the bean.
                        setVehicleType(vb, bodyStyleCode);// Jurisdiction related Vehicle Type

                        int seats_q = Convert.ToInt32(rs["SEATS_Q"]);
                        vb.setSeats(seats_q);

                        int combined_axels_q = Convert.ToInt32(rs["COMBINED_AXLES_Q"]);
                        vb.setCombinedAxels(combined_axels_q);
                    } //END - while (rs != null && rs.Read())
                } 

                // Records whether the third result set produced any row, which decides whether the
                // fallback set is read.
                Boolean oneRowRetrieved = false;

                // Supplemental data
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        oneRowRetrieved = true;
                   
                        // Null sticker columns become empty strings.
                        vb.setStickerType(rs["STKR_TYPE"] == DBNull.Value ? "" : rs["STKR_TYPE"].ToString());
                        vb.setStickerCCYY(rs["STKR_CCYY"] == DBNull.Value ? "" : rs["STKR_CCYY"].ToString());

                        int VEH_ID = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                      
                        // WEIGHT_GROUP_NBR is read as a 16-bit value and widened to int for the
                        // bean.
                        short weightGroup = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vb.setWeightGroupNumber(Convert.ToInt32(weightGroup));

                        // Dont need to multiply by 100 since it will be taken care of in weight group logic
                        // get factory weight from weight group table based on year model, weight group number
                        decimal factoryPrice = getDecimalValue(rs,"FACTORY_M");
                        // The factory price goes through getDecimalValue and is kept as double.
                        // The purchase price below is read with GetDecimal and narrowed to float,
                        // which holds about seven significant digits.
                        vb.setFactoryPrice((double)factoryPrice);

                        // Dont need to multiply by 100 since it will be taken care of in price depreciation logic
                        decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                        vb.setPurchasePrice((float)purchasePrice);

                        DateTime PURCHASE_DATE =
                            rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("PURCHASE_D"))); 
                        // Only the date part of the purchase timestamp is kept.
                        vb.setPurchaseDate(PURCHASE_DATE.Date);
                        decimal cnvt_price_cad;
                        cnvt_price_cad = 0;
                        {
                            com.welvidex.feecalc.busobj.Query query_cnvt = new com.welvidex.feecalc.busobj.Query();
                            query_cnvt.setInvoiceDate(PURCHASE_DATE);
                            cnvt_price_cad = purchasePrice; 
                        }

                        // The CAD purchase price stored is the purchase amount exactly as read
                        // from PURCHASE_M.
                        vb.setPurchasePriceCad((float)cnvt_price_cad);

                        int GROSS_WEIGHT_Q = getIntValue(rs, "GROSS_WEIGHT_Q");
                        vb.setGrossWeight(GROSS_WEIGHT_Q);
                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + VEH_ID.ToString() 
                          + " FACTORY_M : " + factoryPrice.ToString() 
                          + " PURCHASE_M : " + purchasePrice.ToString()
                          + " PURCHASE_D  : " + PURCHASE_DATE.ToString()
                          + " GROSS_WEIGHT_Q : " + GROSS_WEIGHT_Q.ToString() + ")" );
                    } //END while (rs != null && rs.Read()) 
                } 
                // The fallback set is consumed only when the third set had no rows. Because of
                // short-circuiting, NextResult is not even called after a populated third set. Its
                // columns and handling match the third set.
                if (!oneRowRetrieved && rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        oneRowRetrieved = true;
                   
                        vb.setStickerType(rs["STKR_TYPE"] == DBNull.Value ? "" : rs["STKR_TYPE"].ToString());
                        vb.setStickerCCYY(rs["STKR_CCYY"] == DBNull.Value ? "" : rs["STKR_CCYY"].ToString());

                        int VEH_ID = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                      
                        short weightGroup = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vb.setWeightGroupNumber(Convert.ToInt32(weightGroup));

                        // Dont need to multiply by 100 since it will be taken care of in weight group logic
                        // get factory weight from weight group table based on year model, weight group number
                        decimal factoryPrice = getDecimalValue(rs,"FACTORY_M");
                        vb.setFactoryPrice((double)factoryPrice);

                        // Dont need to multiply by 100 since it will be taken care of in price depreciation logic
                        decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCHASE_M"));
                        vb.setPurchasePrice((float)purchasePrice);

                        DateTime PURCHASE_DATE = 
                            rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("PURCHASE_D"))); 
                        vb.setPurchaseDate(PURCHASE_DATE.Date);
                        decimal cnvt_price_cad;
                        cnvt_price_cad = 0;
                        {
                            com.welvidex.feecalc.busobj.Query query_cnvt = new com.welvidex.feecalc.busobj.Query();
                            query_cnvt.setInvoiceDate(PURCHASE_DATE);
                            cnvt_price_cad = purchasePrice; 
                        }
                        vb.setPurchasePriceCad((float)cnvt_price_cad);

                        int GROSS_WEIGHT_Q = getIntValue(rs, "GROSS_WEIGHT_Q");
                        vb.setGrossWeight(GROSS_WEIGHT_Q);
                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + VEH_ID.ToString() 
                          + " FACTORY_M : " + factoryPrice.ToString() 
                          + " PURCHASE_M : " + purchasePrice.ToString()
                          + " PURCHASE_D  : " + PURCHASE_DATE.ToString()
                          + " GROSS_WEIGHT_Q : " + GROSS_WEIGHT_Q.ToString() + ")" );
                    }
                }
            } //END - try
            catch (DbException sqle)
            {
                // Database errors are logged with their stack trace and rethrown as the same
                // exception object.
                logger.Error(sqle.StackTrace);
                throw sqle;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Any other error is logged at Warn and replaced by a plain Exception naming the
                // command constant; the original is not attached as an inner exception.
                throw new Exception("Exception while executing the query :: " + ADX_OLD_VEHICLE_INFO);
            }
            finally
            {
                // Runs on every path, including when the connection, command or reader was never
                // assigned and is still null.
                disConnect(rs, cmd, con);
            }

            return vb;
        }

        /// <summary>
        /// Returns a map from ADM_FEE_TYPE to ADM_FEE_M for fee rows whose service period covers
        /// effectiveDate, optionally limited to the given fee types. The IN list is built from
        /// numbered placeholders, so every fee type travels as a parameter value and never as SQL
        /// text.
        /// </summary>
        public virtual Dictionary<string, decimal> getAdminFees(List<string> adminFeeTypes, String baseJuris, String effectiveDate)
        {
            logger.Debug("ENTRY");
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int rowcount = 0;
            StringBuilder query = new StringBuilder("SELECT ADM_FEE_TYPE, ADM_FEE_M FROM " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE WHERE ");
            // BETWEEN makes the match inclusive, so rows starting or ending exactly on
            // effectiveDate are included.
            query.Append("@effectiveDate BETWEEN SRVC_EFF_DT AND SRVC_EXP_DT");
            string admFeeType = "";
            StringBuilder feeTypes = new StringBuilder("");
            List<String> feeTypeValues = new List<String>();
            int listedLength = 0;

            // Each type adds a placeholder @feeType0, @feeType1 and so on, numbered by the list
            // count before the add, so each name matches its index in feeTypeValues. A null
            // adminFeeTypes throws here, before the try block.
            foreach (String feeType in adminFeeTypes)
            {
                admFeeType = feeType;
                feeTypes.Append("@feeType").Append(feeTypeValues.Count).Append(",");
                feeTypeValues.Add(admFeeType);
                // listedLength adds each type's length plus 3 and is used only to decide whether
                // to filter.
                listedLength += (admFeeType == null ? 0 : admFeeType.Length) + 3;
            }
            //remove the last comma from string
            bool filterByFeeType = feeTypes != null && listedLength > 3;
            if (filterByFeeType)
            {
                // Drops the trailing comma, turning "@feeType0,@feeType1," into
                // "@feeType0,@feeType1".
                feeTypes.Remove(feeTypes.Length - 1, 1);

                query.Append(" AND ADM_FEE_TYPE IN (").Append(feeTypes).Append(")");
            }

            logger.Debug("Query = " + query.ToString());
            Dictionary<String, decimal> results = new Dictionary<String, decimal>();
            try
            {
                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();
                cmd.CommandText = query.ToString();
                cmd.CommandType = System.Data.CommandType.Text;

                DbParameter effectiveDateParam = cmd.CreateParameter();
                // Names are written with @ directly to match the placeholders in the SQL text; a
                // null date is sent as an empty string.
                effectiveDateParam.ParameterName = "@effectiveDate";
                effectiveDateParam.Value = effectiveDate ?? "";
                cmd.Parameters.Add(effectiveDateParam);
                if (filterByFeeType)
                {
                    for (int i = 0; i < feeTypeValues.Count; i++)
                    {
                        DbParameter feeTypeParam = cmd.CreateParameter();
                        feeTypeParam.ParameterName = "@feeType" + i;
                        // Null fee types are sent as empty strings, bound in the same order as
                        // their placeholders.
                        feeTypeParam.Value = feeTypeValues[i] ?? "";
                        cmd.Parameters.Add(feeTypeParam);
                    }
                }

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // Dictionary.Add throws on a repeated ADM_FEE_TYPE, so two rows for one type
                    // in effect on the date fail the whole call through the generic catch.
                    results.Add(Convert.ToString(rs.GetValue(0)), Convert.ToDecimal(rs.GetValue(1)));
                }
                logger.Debug("Query Result = " + results);
            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw sqle;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + query);
            }
            finally
            {
                disConnect(rs, cmd, con);
            }
            logger.Debug(query.ToString() + " :: " + rowcount);
            logger.Debug("EXIT");
            return results;
        }

        /// <summary>
        /// Looks up VEH_ID for a VIN through inline SQL. Returns null when no row matches; when
        /// several rows match, the loop keeps the VEH_ID of the last row read.
        /// </summary>
        public String getVehidFromVin(String vin)
        {
            DbConnection con = null;
            DbCommand cmd    = null;
            DbDataReader rs  = null;

            String vehid = null;
            Hashtable results = new Hashtable();
            String query = "SELECT VEH_ID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH WHERE VIN_ID = @vin";
            try
            {
                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();
                cmd.CommandText = query;
                cmd.CommandType = System.Data.CommandType.Text;

                DbParameter vinParam = cmd.CreateParameter();
                vinParam.ParameterName = "@vin";
                // A null VIN is sent as an empty string rather than a database null.
                vinParam.Value = vin ?? "";
                cmd.Parameters.Add(vinParam);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    vehid = Convert.ToString(rs.GetValue(0));
                }
            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw sqle;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + query);
            }
            finally
            {
                disConnect(rs, cmd, con);
            }
            logger.Debug("Veh_id = " + vehid +" for vin : "+ vin);
            return vehid;
        }


        /// <summary>
        /// Returns fee to be charged for old Vehicle in Return scenario
        /// </summary>
        /// <param name="query">Query query to Fee Calc
        ///          <br> MCSFeeSweeper.computeFee(Query query, VehicleBase, Jurisdiction)
        /// </param>
        /// <param name="vb">VehicleBase class object</param> 
        /// <param name="juris">Jurisdiction class object</param> 
        public virtual Double getFeeToReturn(Query query, VehicleBase vb, Jurisdiction juris)
        {
            logger.Debug("ENTRY");
            DbConnection dbConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            double fee = 0.0;

            try
            {
                dbConn = getDatabaseConnectionSql();
                cmd = dbConn.CreateCommand();
                // Runs E_GET_FEE_RETURN_SC1 as command text with eight named parameters for the
                // account, fleet, jurisdiction, vehicle and supplement. It returns IRP_FEE_M from
                // the first row only, or 0.0 when no row comes back.
                cmd.CommandText = E_GET_FEE_RETURN_SC1;
                cmd.CommandType = CommandType.Text;

                DbParameter[] parameters = new DbParameter[8];
                for (int i = 0; i < 8; i++) parameters[i] = cmd.CreateParameter();

                // Initialize the parameter elements
                parameters[0].ParameterName = getParameterString("accountNbr");
                parameters[0].Value = query.getCarrierAccountNumber();
                parameters[1].ParameterName = getParameterString("fltNbr");
                // Fleet number, expiry year and expiry month are sent as short values, so they
                // must fit the range of short.
                parameters[1].Value = (short)query.getFleetNumber();
                parameters[2].ParameterName = getParameterString("fltExpCCYY");
                parameters[2].Value = (short)query.getRegYear();
                parameters[3].ParameterName = getParameterString("fltExpMM");
                parameters[3].Value = (short)query.getRegMonth();
                parameters[4].ParameterName = getParameterString("corUid");
                parameters[4].Value = query.getCorUid();
                parameters[5].ParameterName = getParameterString("jur");
                parameters[5].Value = juris.getJurisdiction();
                parameters[6].ParameterName = getParameterString("vehId");
                // The vehicle id string in the bean must parse as an integer; otherwise
                // FormatException is thrown and rewrapped by the generic catch.
                parameters[6].Value = Convert.ToInt32(vb.getVehicleId());
                parameters[7].ParameterName = getParameterString("SUP_NBR");
                parameters[7].Value = query.getSupplementNumber();


                for (int i = 0; i < 8; i++) cmd.Parameters.Add(parameters[i]);
                rs = cmd.ExecuteReader();

                if (rs.Read())
                {
                    fee = Convert.ToDouble(rs["IRP_FEE_M"]);
                }
            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw sqle;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + E_GET_FEE_RETURN_SC1);
            }
            finally
            {
                disConnect(rs, cmd, dbConn);
            }
            return fee;
        }

        /**
        * Method that retrieves a staggered fee from the DB
        * @param request
        * @return fee for MD
        */
        public double getStaggeredFeeRate(StaggeredFeeRequest request)
        {
            logger.Debug("ENTRY");
            logger.Debug("StaggeredFeeRequest --> " + request);
            if (rateFeeMap.ContainsKey(request.getKey())) {
                String cachedRate = rateFeeMap[request.getKey()].ToString();
                return Convert.ToDouble(cachedRate);
            }

            double staggeredFeeRate = 0;
            DbConnection dbConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            try
            {
                // Requests flagged for Canadian weight in kilograms use a separate stored
                // procedure; both procedures receive the same eleven parameters.
                if(request.isCanadianWgtInKgs()){
                    dbConn = getDatabaseConnectionSql();
                    cmd = dbConn.CreateCommand();
                    cmd.CommandText = GetStaggeredInfoForKgs;
                }else{
                    dbConn = getDatabaseConnectionSql();
                    cmd = dbConn.CreateCommand();
                    cmd.CommandText = GetStaggeredInfo;
                }
                cmd.CommandType = CommandType.StoredProcedure;
                DbParameter[] parameters = new DbParameter[11];
                for (int i = 0; i < 11; i++){
                    parameters[i] = cmd.CreateParameter();
                }
                // Initialize the parameter elements
                parameters[0].ParameterName = getParameterString("in_juris");
                parameters[0].Value = request.getJurisdiction();
                parameters[1].ParameterName = getParameterString("feetype");
                parameters[1].Value = request.getFeeType();
                parameters[2].ParameterName = getParameterString("vehicletype");
                parameters[2].Value = request.getVehicleType();
                parameters[3].ParameterName = getParameterString("axels_seats");
                // Axles and years in service are converted to Int16, so values outside that range
                // make Convert.ToInt16 throw before the command runs.
                parameters[3].Value = Convert.ToInt16(request.getAxles());
                parameters[4].ParameterName = getParameterString("in_carrierType");
                parameters[4].Value = request.getCarrierType();
                parameters[5].ParameterName = getParameterString("in_commodityclass");
                parameters[5].Value = request.getCommadityClass();
                parameters[6].ParameterName = getParameterString("in_yearsinservice");
                parameters[6].Value = Convert.ToInt16(request.getYearsInService());
                parameters[7].ParameterName = getParameterString("in_vehweight");
                parameters[7].Value = request.getWeight();
                parameters[8].ParameterName = getParameterString("in_effec_ccyymm");
                parameters[8].Value = request.getEffectiveDate();
                parameters[9].ParameterName = getParameterString("month");
                // The month count is passed to the procedure and is also used below to choose
                // which rates to combine.
                parameters[9].Value = request.getMonths();
                parameters[10].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[10].Direction = ParameterDirection.Output;
                parameters[10].DbType = DbType.Int32;
                for (int i = 0; i < 11; i++){
                    cmd.Parameters.Add(parameters[i]);
                }
                rs = cmd.ExecuteReader();

                // The rates are stored in reverse order: FEE_RATE_1_M lands at index 11 and
                // FEE_RATE_12_M at index 0. The branches below read index m - 1 for m months, so 3
                // months reads index 2 (FEE_RATE_10_M), and index 11 (FEE_RATE_1_M) serves as the
                // twelve-month rate.
                double[] DoubleArray = new double[12];
                if (rs != null && rs.Read()){
                    DoubleArray[11] = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("FEE_RATE_1_M")));
                    DoubleArray[10] = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("FEE_RATE_2_M")));
                    DoubleArray[9] = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("FEE_RATE_3_M")));
                    DoubleArray[8] = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("FEE_RATE_4_M")));
                    DoubleArray[7] = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("FEE_RATE_5_M")));
                    DoubleArray[6] = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("FEE_RATE_6_M")));
                    DoubleArray[5] = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("FEE_RATE_7_M")));
                    DoubleArray[4] = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("FEE_RATE_8_M")));
                    DoubleArray[3] = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("FEE_RATE_9_M")));
                    DoubleArray[2] = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("FEE_RATE_10_M")));
                    DoubleArray[1] = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("FEE_RATE_11_M")));
                    DoubleArray[0] = Convert.ToDouble(rs.GetDecimal(rs.GetOrdinal("FEE_RATE_12_M")));

                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[0] ]" + DoubleArray[0]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[1] ]" + DoubleArray[1]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[2] ]" + DoubleArray[2]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[3] ]" + DoubleArray[3]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[4] ]" + DoubleArray[4]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[5] ]" + DoubleArray[5]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[6] ]" + DoubleArray[6]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[7] ]" + DoubleArray[7]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[8] ]" + DoubleArray[8]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[9] ]" + DoubleArray[9]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[10] ]"+ DoubleArray[10]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[11] ]"+ DoubleArray[11]);
                }else {
                     // Only the first row is used. With no row, this exception carries the key;
                     // the generic catch rewraps it, and its message keeps the key through
                     // e.Message.
                     throw new Exception("Can not find value in stagered rate table. Key value: "+request.getKey());
                }

                // Periods over twelve months take the twelve-month rate at index 11 and add a part
                // for the extra months.
                if (request.getMonths() > 12){
                    if (request.isProratedFee()){
                        // Prorated: the twelve-month rate plus the rate for the months beyond
                        // twelve; 15 months adds index 11 and index 2. Counts above 24 index past
                        // the array and throw.
                        staggeredFeeRate = DoubleArray[11] + DoubleArray[request.getMonths()-12-1];
                        logger.Debug("[Prorated Fee From Staggered Rate:MORE THEN 12 Months+"+(request.getMonths()-12-1));
                        logger.Debug("[For 12 Months: +"+ DoubleArray[11] + " and for  "+ (request.getMonths()-12-1)+ " Months "+ DoubleArray[request.getMonths()-12-1]);
                    }else{
                        // Not prorated: the twelve-month rate plus one twelfth of it for each
                        // extra month; a rate of 120 over 15 months gives 120 + 10 * 3 = 150.
                        staggeredFeeRate = DoubleArray[11];
                        double fourtyPercent = (DoubleArray[11]/12)*(request.getMonths()-12);
                        staggeredFeeRate += fourtyPercent;
                        logger.Debug("[Not Prorated Fee From Staggered Rate: MORE THEN 12 Months + "+(request.getMonths()-12));
                        logger.Debug("[For 12 Months: +"+ DoubleArray[11] + " and for  "+ (request.getMonths()-12-1)+ " Months "+ fourtyPercent);
                    }
                }else {
                    if (request.isProratedFee()){
                        // Prorated up to twelve months reads index months - 1 directly; months
                        // must be at least 1, because 0 or less indexes below the array and
                        // throws.
                        staggeredFeeRate = DoubleArray[request.getMonths()-1];
                        logger.Debug("[Prorated Fee From Staggered Rate:LESS THEN 12 Months+"+(request.getMonths()-1));
                        logger.Debug("[For 12 Months: +"+ DoubleArray[11] + " and for  " + (request.getMonths()-1) + " Months " + DoubleArray[request.getMonths()-1]);
                    }else
                    {
                        // Not prorated up to twelve months, the result is the twelve-month rate
                        // scaled by months / 12; a rate of 120 over 4 months gives 120 / 12 * 4 =
                        // 40.
                        staggeredFeeRate = DoubleArray[11];
                        double fourtyPercent = (DoubleArray[11]/12)*(request.getMonths());
                        staggeredFeeRate = fourtyPercent;
                        logger.Debug("[Not Prorated Fee From Staggered Rate: LESS THEN 12 Months + "+(request.getMonths()-12));
                    }
                }
                logger.Debug("staggeredFeeRate :: " + staggeredFeeRate);
            }
            catch (DbException sqle)
            {
                logger.Error(sqle.StackTrace);
                throw sqle;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GetStaggeredInfo + " " + e.Message);
            }
            finally
            {
                disConnect(rs, cmd, dbConn);
            }
            logger.Debug(GetStaggeredInfo + " :: " + staggeredFeeRate);
            logger.Debug("EXIT");
            // Reached only on success, because every failure leaves by a throw first. TryAdd keeps
            // the existing entry if the same key was stored by another call meanwhile.
            rateFeeMap.TryAdd(request.getKey(),""+staggeredFeeRate);
            return staggeredFeeRate;
        }

        /// <summary>
        /// method that retrieves a staggered fee's change date from the DB
        /// </summary>
        /// <param name="juris"></param>
        /// <param name="effDate"></param>
        /// <returns>fee change date for MD</returns>
        public String getStaggeredFeeChangeDate(String juris, String effDate)
        {
            logger.Debug("ENTRY");
            string changeDate = "0";
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            try{
                connection = getDatabaseConnectionSql();
                command = connection.CreateCommand();
                // Passes a jurisdiction and an in_dateyyyymm string to the procedure and returns
                // the out_dateyyyymm output, declared as a six-character string.
                command.CommandText = GetStaggeredFeeChangeDate;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                DbParameter[] parameters = new DbParameter[4];

                for (int i = 0; i < 4; i++){
                    parameters[i] = command.CreateParameter();
                }

                // Initialize the parameter elements
                parameters[0].ParameterName = getParameterString("in_jur");
                parameters[0].Value = juris;
                parameters[1].ParameterName = getParameterString("in_dateyyyymm");
                parameters[1].Value = effDate;
                parameters[2].ParameterName = getParameterString("sql_err_code_out");
                parameters[2].Direction = System.Data.ParameterDirection.Output;
                parameters[2].DbType = DbType.Int32;
           
                parameters[3].ParameterName = getParameterString("out_dateyyyymm");
                parameters[3].Direction = System.Data.ParameterDirection.Output;
                parameters[3].DbType = DbType.String;
                parameters[3].Size = 6;

                for (int i = 0; i < 4; i++){
                    command.Parameters.Add(parameters[i]);
                }
                // The reader only runs the procedure and is closed at once, without reading any
                // rows.
                rs = command.ExecuteReader();
                rs.Close();
                // The output value is read once the reader is closed. Convert.ToString turns a DBNull
                // into an empty string.
                changeDate = Convert.ToString(parameters[3].Value);
            }catch (DbException sqle){
                logger.Error(sqle.StackTrace);
                throw sqle;
            }catch (Exception e){
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GetStaggeredFeeChangeDate);
            }finally{
                disConnect(rs, command, connection);
            }
            logger.Debug(GetStaggeredFeeChangeDate + " :: " + changeDate);
            return changeDate;
        }

        /// <summary>
        /// Returns a new list with repeats removed, keeping the first occurrence of each id in its
        /// original order. Comparison uses List.Contains, which is ordinal string equality, so "7"
        /// and " 7" stay distinct. The input list is not changed, each Contains scans the result
        /// built so far, and a null element throws on ToString.
        /// </summary>
        public List<String> filterIdenticalVehicles(List<String> vehicleList)
        {
            logger.Debug("ENTRY");
            logger.Debug("All vehicles before filtering identical vehicles = " + vehicleList);
            List<String> filteredVehicles = new List<String>();//has only distinct vehicle ids
            for (int i = 0; i < vehicleList.Count; i++)
            {
                String _vehicleId = vehicleList[i].ToString();
                if (!filteredVehicles.Contains(_vehicleId))
                {
                    filteredVehicles.Add(_vehicleId);
                }
            }
            logger.Debug("All vehicles after  filtering identical vehicles = " + filteredVehicles);        
            logger.Debug("EXIT");
            return filteredVehicles;
        }


        /// <summary>
        /// Converts the list to String where values are concatanated by a delimiter
        /// </summary>
        /// <param name="listOfValues">Values to be converted </param>
        /// <param name="delimiter"> Symbol that distincts different values in the List </param>
        /// <returns></returns>
        public String getListAsString(List<String> listOfValues, char delimiter)
        {
            //Eliminates the idential vehicles in the list
            listOfValues = filterIdenticalVehicles(listOfValues); 

            // Values are deduplicated first, and each is then followed by the delimiter, which
            // leaves a trailing delimiter: ["7", "9", "7"] with ',' gives "7,9,", and an empty
            // list gives "". Reassigning listOfValues only rebinds the local, so the caller's list
            // is untouched.
            StringBuilder listOfValuesString = new StringBuilder("");
            for (int loopIndex = listOfValues.Count, i = 0; i < loopIndex; i++)
            {
                listOfValuesString.Append(listOfValues[i]).Append(delimiter);
            }
            return listOfValuesString.ToString();
        }

        /// <summary>
        /// Converts the ArrayList to String where values are concatanated by a delimiter
        /// </summary>
        /// <param name="listofFeeTypes">Values to be converted </param>
        /// <returns></returns>
        public String getAdminFeeTypesAsString(ArrayList listofFeeTypes)
        {
            // Joins the same way but without removing repeats and with a fixed "|" after each
            // item. ["A", "B"] gives "A|B|", and a null item appends nothing, so ["A", null] gives
            // "A||".
            StringBuilder listOfValuesString = new StringBuilder("");
            for (int loopIndex = listofFeeTypes.Count, i = 0; i < loopIndex; i++)
            {
                listOfValuesString.Append(listofFeeTypes[i]).Append("|");
            }
            return listOfValuesString.ToString();
        }
    }
}
