/*
 * Reads vehicle details, administrative fee amounts, vehicle ids, fee-return amounts and staggered
 * fee rates from a SQL Server database for the fee calculation, and turns string lists into
 * delimited text. Each database method follows the same cycle: it opens a connection with
 * getDatabaseConnectionSql, builds a command whose parameters are filled in fixed slots, reads the
 * rows into its result, and releases reader, command and connection through disConnect in a
 * finally block. A DbException is logged and rethrown, while any other exception is replaced by a
 * plain Exception that names the query or procedure. getStaggeredFeeRate keeps computed rates in
 * rateFeeMap, so repeated requests on the same instance skip the database, and getListAsString
 * removes duplicates through filterIdenticalVehicles before joining.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// This class contains methods to query on NON Mainframe database
    /// such as SQL server.
    /// </summary>
    public partial class ONMCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {
        /// <summary>
        /// This method gets the VehicleBase information from mainframe db of p6500
        /// </summary>
        /// <param name="query"> instance of Query</param>
        /// <param name="srvcTransId"> service transaction id</param>
        /// <returns> instance of VehicleBase</returns>
        public VehicleBase getOldVehicles_ADX(Query query, int srvcTransId)
        {
            // Calls one stored procedure that returns up to three result sets and merges them into
            // a single VehicleBase: identity and flags first, then physical vehicle data, then
            // sticker, weight group and price data. Each row in a set overwrites the same fields,
            // so when a set has several rows the last one decides the values.
            logger.Debug("ENTRY");
            VehicleBase vehicleBase = null;

            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader result = null;

            // These query values are read once and used both as procedure parameters and, for the
            // registration month and year, in the month count computed per row below.
            int carrAcctNum = query.getCarrierAccountNumber();
            int fleetNum = query.getFleetNumber();
            int fleetCCYY = query.getRegYear();
            int fleetMonth = query.getRegMonth();
            int suppNum = query.getSupplementNumber();
            DbParameter[] paramsArray = null;

            logger.Debug("getOldVehicles_ADX --> (accountNbr : " + carrAcctNum + " fleetNbr : " + fleetNum
                + " flteetExpCCYY : " + fleetCCYY + " fleetExpMM : " + fleetMonth
                + " supplementNbr : " + suppNum + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();
                statement.CommandType = CommandType.StoredProcedure;
                // CommandTimeout is in seconds, so 1200 lets the procedure run for up to twenty
                // minutes before the provider gives up; the other methods here use the same value.
                statement.CommandTimeout = 1200;

                int paramCount = 0;
                //New Defect #150043 - Issue with handling Staggered Months                
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT,FeeComputationTypes.ERROR_CORRECTION))
                {
                    // The audit and error-correction procedure takes one extra input, the corUid,
                    // so it needs eight parameters instead of seven; this test is repeated when
                    // the parameters are filled and both tests must agree, or a slot is left
                    // unnamed or indexed past the array.
                    paramCount = 8;
                    statement.CommandText = E_ADX_OLD_VEHICLE_INFO;
                    paramsArray = new DbParameter[paramCount];
                }
                else
                {
                    paramCount = 7;
                    statement.CommandText = ADX_OLD_VEHICLE_INFO;
                    paramsArray = new DbParameter[paramCount];
                }

                // All slots are created first so the assignments below can fill them by index.
                for (int i = 0; i < paramCount; i++)
                {
                    paramsArray[i] = statement.CreateParameter();
                }

                // Slots 0 to 5 are the same for both procedures; only the tail differs.
                paramsArray[0].ParameterName = getParameterString("carrAcctNum");
                paramsArray[0].Value = carrAcctNum;
                paramsArray[1].ParameterName = getParameterString("fleetNum");
                paramsArray[1].Value = fleetNum;
                paramsArray[2].ParameterName = getParameterString("fleetMonth");
                paramsArray[2].Value = fleetMonth;
                paramsArray[3].ParameterName = getParameterString("fleetCCYY");
                paramsArray[3].Value = fleetCCYY;
                paramsArray[4].ParameterName = getParameterString("suppNum");
                paramsArray[4].Value = suppNum;
                paramsArray[5].ParameterName = getParameterString("srvcTransId");
                paramsArray[5].Value = srvcTransId;
                //New Defect #150043 - Issue with handling Staggered Months
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    // corUid goes in slot 6 so that the OUT_SQLCODE output parameter stays in the
                    // last slot in both layouts.
                    paramsArray[6].ParameterName = getParameterString("corUid");
                    paramsArray[6].Value = query.getCorUid();
                    paramsArray[7].ParameterName = getParameterString("OUT_SQLCODE");
                    paramsArray[7].Direction = ParameterDirection.Output;
                    paramsArray[7].DbType = DbType.Int32;
                }
                else
                {
                    paramsArray[6].ParameterName = getParameterString("OUT_SQLCODE");
                    paramsArray[6].Direction = ParameterDirection.Output;
                    paramsArray[6].DbType = DbType.Int32;
                }

                for (int j = 0; j < paramCount; j++)
                {
                    statement.Parameters.Add(paramsArray[j]);
                }
                // From here on the reader is walked set by set with NextResult, so the order of
                // the procedure's result sets must match the order of the three loops below.
                result = statement.ExecuteReader();
                
                //Executing for the first query getVehidAndSpecialTruckTypes, vehicle id, service type
                vehicleBase = new VehicleBase();
                while (result != null && result.Read())
                {
                    int id = result.GetInt32(result.GetOrdinal("VEH_ID"));
                    // The integer VEH_ID is kept as a string, matching the string vehicle ids used
                    // elsewhere, for example in getFeeToReturn, which converts it back.
                    String vehicleId = Convert.ToString(id);
                    vehicleBase.setVehicleId(vehicleId);

                    string serviceType = result.GetString(result.GetOrdinal("SERVICE_TYPE_I"));

                    // Unused Properties
                    vehicleBase.setSecondHalfFlag("N");                    

                    // A missing invoice date is stored as DateTime.MinValue rather than left
                    // unset.
                    vehicleBase.setTrailerBillReceiptDate(Convert.ToDateTime(result["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : result["TRL_FEE_INV_DT"]));

                    //Get Fee Computation Date, Compute Months and set into the Vehicle Base
                    DateTime feeComputationDate = result.GetDateTime(Convert.ToInt32(result.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehicleBase.setFeeComputationDate(feeComputationDate);
                    int currComputationMnth = feeComputationDate.Month;
                    int currComputationYear = feeComputationDate.Year;
                    // Counts the months from the effective month to the registration expiry month,
                    // both included. For example, expiry month 6 of the year after the effective
                    // year and effective month 9 give 6 + 12 + 1 - 9 = 10 months; the same month
                    // and year give 1.
                    int months = fleetMonth + ((fleetCCYY - currComputationYear) * 12) + 1 - currComputationMnth;
                    vehicleBase.setMonths(months);

                    string adminFeeFlag = result.GetString(result.GetOrdinal("ADM_F"));
                    vehicleBase.setAdmFlag(adminFeeFlag);

                    string calrarioFlag = result.GetString(result.GetOrdinal("CALRARIO_F"));
                    vehicleBase.setCalrarioFlag(calrarioFlag);

                    string calrarioTrailerFlag = result.GetString(result.GetOrdinal("CALRARIO_TRL_F"));
                    vehicleBase.setCalrarioTrailerFlag(calrarioTrailerFlag);

                    string ralrorelSpecialTrackIndicator = result.GetString(result.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehicleBase.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    string calrarioSpecialTrackIndicator = result.GetString(result.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehicleBase.setCalrarioSpecialTrackIndicator(calrarioSpecialTrackIndicator);

                    //Vehicle Base MCO flag
                    string mcoFlag = result.GetString(result.GetOrdinal("MCO_F"));
                    vehicleBase.setMcoFlag(mcoFlag);

                    //Vehcle Base PlateReturned Flag
                    string plateReturnedFlag = result.GetString(result.GetOrdinal("PLATE_RETURNED_F"));
                    vehicleBase.setPlateReturnedFlag(plateReturnedFlag);

                    DateTime serviceDate = result.GetDateTime(result.GetOrdinal("VEH_SERVICE_TS"));

                    //Vehicle Base Personalized Flag
                    string personalizedFlag = result.GetString(result.GetOrdinal("PERSONALIZED_F"));
                    vehicleBase.setPersonalizedFlag(personalizedFlag);

                    //Vehicle Base Distinctive Tag Flag
                    string distinctiveTagFlag = result.GetString(result.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehicleBase.setDistinctiveTagFlag(distinctiveTagFlag);

                    //Vehicle Base Citation Flag
                    string citationFlag = result.GetString(result.GetOrdinal("CITATION_F"));
                    vehicleBase.setCitationFlag(citationFlag);

                    // Vehicle Base Change Owner Flag                   
                    string changeOwnerFlag = result.GetString(result.GetOrdinal("CHNG_OWNER_F"));
                    vehicleBase.setChangeOwnerFlag(changeOwnerFlag);
                    
                    // set replace tag into vehicle base
                    string replaceTag = "N";
                    // The tag counts as replaced only when a new plate is flagged and both the
                    // transfer plate type and number are non-empty; otherwise it stays "N".
                    string newPlatfeFlag = result.GetString(result.GetOrdinal("NEW_PLATE_F"));
                    string xfrType = result.GetString(result.GetOrdinal("XFR_PLATE_TYPE"));
                    string xfrNbr = result.GetString(result.GetOrdinal("XFR_PLATE_NBR"));
                    // Equals is case-sensitive here, so only an upper-case "Y" sets the replace
                    // tag.
                    if (newPlatfeFlag != null && newPlatfeFlag.Equals("Y")
                            && xfrNbr != null && xfrNbr.Length > 0
                            && xfrType != null && xfrType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    vehicleBase.setReplaceTag(replaceTag);

                    //PHASE 3 - Unused properties
                    string penaltyFlag = "N";
                    vehicleBase.setPenaltyFlag(penaltyFlag);

                    logger.Debug("getOldVehicles_ADX -->  SERVICE_TYPE_I : " + serviceType
                        + " VEH_SUPP_EFF_D :  "
                        + " CALRARIO_F : " + calrarioFlag
                        + " CALRARIO_TRL_F : " + calrarioTrailerFlag
                        + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrackIndicator
                        + " MCO_F : " + mcoFlag
                        + " PLATE_RETURNED_F : " + plateReturnedFlag
                        + " PERSONALIZED_F : " + personalizedFlag
                        + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                        + " CITATION_F : " + citationFlag
                        + " CHNG_OWNER_F : " + changeOwnerFlag
                        + " NEW_PLATE_F : " + newPlatfeFlag
                        + " XFR_PLATE_TYPE : " + xfrType
                        + " XFR_PLATE_NBR : " + xfrNbr + " )");
                }

                //Executing for the Second query getVehicleInfoForVehid
                int vehicleInfoCount = 0;
                // NextResult is false when the procedure returned no second set; the vehicle then
                // keeps default values for VIN, weights, type, axles and seats.
                if (result.NextResult())
                {
                    while (result != null && result.Read())
                    {
                        int vehIdAssociated = result.GetInt32(result.GetOrdinal("VEH_ID"));
                        string vin = result.GetString(result.GetOrdinal("VIN_I"));
                        vehicleBase.setVin(vin);
                        Int32 unladenWeight = result.GetInt32(result.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        // The stored unladen weight is in kilograms; the pounds value is derived
                        // through FeeUtil.convertKgToLb and the kilogram value is kept as well.
                        vehicleBase.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeight));
                        vehicleBase.setUnladenWeightInKg((int)unladenWeight);
                        String fuelType = Convert.ToString(result.GetString(result.GetOrdinal("FUEL_TYPE_I")));
                        vehicleBase.setFuelType(fuelType);
                        // MODEL_CCYY comes back as text, so a non-numeric value makes
                        // Convert.ToInt32 throw a FormatException, which the general handler below
                        // rewraps.
                        int modelYear = Convert.ToInt32(result.GetString(result.GetOrdinal("MODEL_CCYY")));
                        vehicleBase.setModelYear(modelYear);
                        Int32 axels = Convert.ToInt32(result["AXLES_Q"]);
                        vehicleBase.setAxels(axels);

                        String bodyStyle = Convert.ToString(result.GetString(result.GetOrdinal("BODY_STYLE_I")));
                        vehicleBase.OriginalVehicleType = bodyStyle;
                        // The raw body style is kept in OriginalVehicleType first; a TR body
                        // style, matched without regard to case, is then treated as TK when the
                        // vehicle type is set.
                        if (StringUtils.equalsIgnoreCase(bodyStyle, VehicleTypes.TR))
                        {
                            bodyStyle = VehicleTypes.TK;
                        }
                        setVehicleType(vehicleBase, bodyStyle);

                        Int32 seats = Convert.ToInt32(result["SEATS_Q"]);
                        vehicleBase.setSeats(seats);
                        Int32 combinedAxels = Convert.ToInt32(result["COMBINED_AXLES_Q"]);
                        vehicleBase.setCombinedAxels(combinedAxels);
                        vehicleInfoCount++;
                    }
                }

                // Making 3rd Request
                if (result.NextResult())
                {
                    while (result != null && result.Read())
                    {
                        // Missing sticker type or sticker year values become empty strings instead
                        // of DBNull.
                        vehicleBase.setStickerType(result["STKR_TYPE"] == DBNull.Value ? "" : result["STKR_TYPE"].ToString());
                        vehicleBase.setStickerCCYY(result["STKR_CCYY"] == DBNull.Value ? "" : result["STKR_CCYY"].ToString());
                        int vehId = result.GetInt32(result.GetOrdinal("VEH_ID"));
                        short weightGroupNumber = result.GetInt16(result.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vehicleBase.setWeightGroupNumber(Convert.ToInt32(weightGroupNumber));
                        double factoryPrice = getDoubleValue(result, "FACTORY_M");
                        vehicleBase.setFactoryPrice((double)factoryPrice);
                        double purchasePrice = getDoubleValue(result, "PURCH_M_USD");
                        // Purchase prices are narrowed to float by these setters, so only about
                        // seven significant digits survive, while the factory price stays a
                        // double.
                        vehicleBase.setPurchasePrice((float)purchasePrice);
                        // PHASE 2
                        double purchasePricCAD = getDoubleValue(result, "PURCH_M_CAD");
                        vehicleBase.setPurchasePriceCad((float)purchasePricCAD);
                        DateTime purchaseDate = result.GetDateTime(Convert.ToInt32(result.GetOrdinal("PURCHASE_D")));
                        // Only the calendar day of the purchase date is kept; the time part is
                        // dropped.
                        vehicleBase.setPurchaseDate(purchaseDate.Date);
                        Int32 grossWeight = Convert.ToInt32(result["GROSS_WEIGHT_Q"]);
                        vehicleBase.setGrossWeight(grossWeight);

                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehId + " FACTORY_M : "
                            + factoryPrice + " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : "
                            + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }
            }
            catch (DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                // Database errors keep their type for the caller; any other error is logged and
                // replaced by an Exception whose message names the old-vehicle query, so the
                // original exception appears only in the warning log.
                throw dbException;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + ADX_OLD_VEHICLE_INFO);
            }
            finally
            {
                // Runs on success and on failure; any of the three references may still be null if
                // the failure came before it was assigned.
                disConnect(result, statement, connection);
            }

            return vehicleBase;

        }

        /// <summary>
        /// This method gets AdminFees from MF database p1455
        /// Located at Common/Reference/lookup_table_p1455
        /// </summary>
        /// <param name="adminFeeTypes"></param>
        /// <param name="baseJuris"></param>
        /// <param name="effectiveDate"></param>
        /// <returns>Instance of Dictionary</returns>
        public Dictionary<string, decimal> getAdminFees(List<String> adminFeeTypes, String baseJuris, String effectiveDate)
        {
            // Returns the amount of each requested service fee type that is in force on
            // effectiveDate, keyed by fee type. When a type has several rows whose date range
            // contains the date, the subquery keeps only the row with the latest start date.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader result = null;
            int count = 0;

            // The same @effectiveDate name appears twice in the text, and both uses are bound by
            // the single parameter added below.
            StringBuilder sb = new StringBuilder("SELECT SRVC_FEE_TYPE, SRVC_FEE_AMT FROM dbo.CD_SRVC_FEE_TYPE C WHERE ");
            sb.Append("@effectiveDate").Append(@" BETWEEN SRVC_FEE_TYPE_EFF_DT AND CD_EXP_DT
                        AND SRVC_FEE_TYPE_EFF_DT = (Select MAX(SRVC_FEE_TYPE_EFF_DT) FROM dbo.CD_SRVC_FEE_TYPE
                                where SRVC_FEE_TYPE = C.SRVC_FEE_TYPE
                                and ").Append("@effectiveDate").Append(" BETWEEN SRVC_FEE_TYPE_EFF_DT AND CD_EXP_DT)");

            String feeType = "";
            StringBuilder feeTypeStr = new StringBuilder("");
            List<String> feeTypeValues = new List<String>();
            foreach (String adminFee in adminFeeTypes)
            {
                feeType = adminFee;
                // Each fee type gets its own numbered placeholder; for example, types A and B
                // produce "@feeType0,@feeType1," here, and the trailing comma is cut below.
                feeTypeStr.Append("@feeType").Append(feeTypeValues.Count).Append(",");
                feeTypeValues.Add(feeType);
            }

            // An empty adminFeeTypes list adds no IN clause, so the query then returns every fee
            // type in effect on the date.
            if (feeTypeStr != null && feeTypeStr.Length > 3)
            {
                feeTypeStr.Remove(feeTypeStr.Length - 1, 1);
                sb.Append(" AND SRVC_FEE_TYPE IN (").Append(feeTypeStr).Append(")");
            }           
            logger.Debug("Query = " + sb.ToString());

            Dictionary<string, decimal> adminFeeComputedMap = new Dictionary<string, decimal>(); 

            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();

                statement.CommandText = sb.ToString();

                DbParameter dateParam = statement.CreateParameter();
                dateParam.ParameterName = "@effectiveDate";
                // A null date or fee type is sent as an empty string rather than as a database
                // null.
                dateParam.Value = effectiveDate ?? "";
                statement.Parameters.Add(dateParam);
                for (int i = 0; i < feeTypeValues.Count; i++)
                {
                    DbParameter feeTypeParam = statement.CreateParameter();
                    feeTypeParam.ParameterName = "@feeType" + i;
                    feeTypeParam.Value = feeTypeValues[i] ?? "";
                    statement.Parameters.Add(feeTypeParam);
                }

                statement.CommandType = CommandType.Text;
                statement.CommandTimeout = 1200;

                result = statement.ExecuteReader();

                while (result.Read())
                {                    
                    // Dictionary.Add throws if the query returns the same fee type twice; that
                    // error is caught by the general handler and rethrown as an Exception carrying
                    // the query text.
                    adminFeeComputedMap.Add(Convert.ToString(result.GetValue(0)), Convert.ToDecimal(result.GetValue(1)));
                }

                logger.Debug("Query Result = " + adminFeeComputedMap);

            }
            catch (DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sb);
            }
            finally
            {
                disConnect(result, statement, connection);
            }

            logger.Debug(sb + " :: " + count);
            logger.Debug("EXIT");
            return adminFeeComputedMap;
        }

        /// <summary>
        /// This method gets VEH_ID from MF_DB p0970
        /// </summary>
        /// <param name="vin">vehicle identification number (String) </param>
        /// <returns>Instance String of Veh_Id</returns>
        public String getVehidFromVin(String vin)
        {
            // Looks up the VEH_ID stored for a VIN; returns null when no row matches and the id
            // from the last row read when several match.
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader result = null;
            String vehId = null;

            Hashtable vehidMap = new Hashtable();

            String sqlStmt = "SELECT VEH_ID FROM dbo.MCS_IR_VEH WHERE VIN_ID = @vin";

            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();

                statement.CommandText = sqlStmt;
                statement.CommandType = CommandType.Text;
                statement.CommandTimeout = 1200;

                DbParameter vinParam = statement.CreateParameter();
                vinParam.ParameterName = "@vin";
                // A null VIN is sent as an empty string.
                vinParam.Value = vin ?? "";
                statement.Parameters.Add(vinParam);

                result = statement.ExecuteReader();
                while (result.Read())
                {
                    // Each row overwrites vehId, so only the last row read is returned.
                    vehId = Convert.ToString(result.GetValue(0));
                }

            }
            catch (DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sqlStmt);
            }
            finally
            {
                disConnect(result, statement, connection);
            }

            logger.Debug("Veh_id = " + vehId + " for vin : " + vin);
            return vehId;

        }

        /// <summary>
        /// This method gets IRP Fee to be returned from MF_DB db2p2p6503_stored_procedures
        /// </summary>
        /// <param name="query">instance of Query (Query) </param>
        /// <param name="vb">instance of VehicleBase (VehicleBase) </param>
        /// <param name="juris">instance of Jurisdiction (Jurisdiction) </param>
        /// <returns>IRP fee to be returned (Double) </returns>
        public double getFeeToReturn(Query query, VehicleBase vb, Jurisdiction juris)
        {
            // Runs the E_GET_FEE_RETURN_SC1 text query for one vehicle and jurisdiction within a
            // fleet supplement and returns its IRP_FEE_M value, or 0 when no row comes back.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader result = null;
            double feeToReturn = 0;
            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();

                //query for usage based information
                statement.CommandText = E_GET_FEE_RETURN_SC1;
                statement.CommandType = CommandType.Text;
                statement.CommandTimeout = 1200;
                DbParameter[] paramsArray = new DbParameter[8];

                for (int i = 0; i < paramsArray.Length; i++) paramsArray[i] = statement.CreateParameter();

                paramsArray[0].ParameterName = getParameterString("accountNbr");
                paramsArray[0].Value = query.getCarrierAccountNumber();
                paramsArray[1].ParameterName = getParameterString("fltNbr");
                // Fleet number, expiry year and expiry month are cast to Int16; the cast is
                // unchecked, so values beyond the Int16 range would wrap instead of failing.
                paramsArray[1].Value = (Int16)query.getFleetNumber();
                paramsArray[2].ParameterName = getParameterString("fltExpCCYY");
                paramsArray[2].Value = (Int16)query.getRegYear();
                paramsArray[3].ParameterName = getParameterString("fltExpMM");
                paramsArray[3].Value = (Int16)query.getRegMonth();
                paramsArray[4].ParameterName = getParameterString("corUid");
                paramsArray[4].Value = query.getCorUid();
                paramsArray[5].ParameterName = getParameterString("jur");
                paramsArray[5].Value = juris.getJurisdiction();
                paramsArray[6].ParameterName = getParameterString("vehId");
                // The vehicle id is held as a string and must be numeric; otherwise
                // Convert.ToInt32 throws and the general handler rethrows it as an Exception
                // naming the query.
                paramsArray[6].Value = Convert.ToInt32(vb.getVehicleId());
                paramsArray[7].ParameterName = getParameterString("SUP_NBR");
                paramsArray[7].Value = query.getSupplementNumber();

                //Assign the values to First Statement for usage based fee components.
                for (int i = 0; i < paramsArray.Length; i++) statement.Parameters.Add(paramsArray[i]);
                result = statement.ExecuteReader();
                // Only the first row is read; any further rows are ignored.
                if (result.Read())
                {
                    feeToReturn = Convert.ToDouble(result["IRP_FEE_M"]);
                }
               
            }
            catch (DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                //Defect : 141067
                throw new Exception("Exception while executing the query :: " + E_GET_FEE_RETURN_SC1);
            }
            finally
            {
                disConnect(result, statement, connection);
            }
            return feeToReturn;
        }



        /// <summary>
        /// This method gets Staggered fee rate from MF_DB db2p9904_stored_procedures
        /// </summary>
        /// <param name="request">instance of StaggeredFeeRequest(StaggeredFeeRequest</param>
        /// <returns>Instance of Staggered Fee Rate (Double) </returns>
        public double getStaggeredFeeRate(StaggeredFeeRequest request)
        {
            // Returns the staggered fee for a request, either from the rateFeeMap cache or by
            // reading twelve monthly rates from a stored procedure and combining them according to
            // the month count and whether the fee is prorated.
            logger.Debug("ENTRY");
            logger.Debug("StaggeredFeeRequest --> " + request);
            //Check to see if this rate already exists. Do not go to mainframe if exists
            if (rateFeeMap.ContainsKey(request.getKey()))
            {
                // Cached rates are kept as strings and parsed back to double on each hit.
                String rateFee = rateFeeMap[request.getKey()].ToString();
                return Convert.ToDouble(rateFee);
            }

            double feeRate = 0;
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader result = null;

            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();

                // The kilogram variant of the procedure is chosen for Canadian weights given in
                // kilograms; both take the same eleven parameters.
                if (request.isCanadianWgtInKgs())
                {
                    statement.CommandText = GetStaggeredInfoForKgs;
                }
                else
                {
                    statement.CommandText = GetStaggeredInfo;
                }

                statement.CommandType = CommandType.StoredProcedure;
                statement.CommandTimeout = 1200;
                
                // Ten inputs followed by the OUT_SQLCODE output parameter in the last slot.
                DbParameter[] paramsArray = new DbParameter[11];
                for (int i = 0; i < 11; i++)
                {
                    paramsArray[i] = statement.CreateParameter();
                }
                paramsArray[0].ParameterName = getParameterString("in_juris");
                paramsArray[0].Value = request.getJurisdiction();
                paramsArray[1].ParameterName = getParameterString("feetype");
                paramsArray[1].Value = request.getFeeType();
                paramsArray[2].ParameterName = getParameterString("vehicletype");
                paramsArray[2].Value = request.getVehicleType();
                paramsArray[3].ParameterName = getParameterString("axels_seats");
                // Convert.ToInt16 is checked, so an axle, seat or years-in-service value outside
                // the Int16 range throws an OverflowException before the procedure runs.
                paramsArray[3].Value = Convert.ToInt16(request.getAxles());
                paramsArray[4].ParameterName = getParameterString("in_carrierType");
                paramsArray[4].Value = request.getCarrierType();
                paramsArray[5].ParameterName = getParameterString("in_commodityclass");
                paramsArray[5].Value = request.getCommadityClass();
                paramsArray[6].ParameterName = getParameterString("in_yearsinservice");
                paramsArray[6].Value = Convert.ToInt16(request.getYearsInService());
                paramsArray[7].ParameterName = getParameterString("in_vehweight");
                paramsArray[7].Value = request.getWeight();
                paramsArray[8].ParameterName = getParameterString("in_effec_ccyymm");
                paramsArray[8].Value = request.getEffectiveDate();
                paramsArray[9].ParameterName = getParameterString("month");
                paramsArray[9].Value = request.getMonths();
                paramsArray[10].ParameterName = getParameterString("OUT_SQLCODE");
                paramsArray[10].Direction = ParameterDirection.Output;
                paramsArray[10].DbType = DbType.Int32;

                for (int i = 0; i < 11; i++)
                {
                    statement.Parameters.Add(paramsArray[i]);
                }

                result = statement.ExecuteReader();

                // After the row is read, index i holds the rate for i + 1 months: column
                // FEE_RATE_k_M is stored at index 12 - k, so FEE_RATE_1_M, the twelve-month rate,
                // lands at index 11.
                double[] fee_rate = new double[12];

                if (result != null && result.Read())
                {                    
                    fee_rate[11] = Convert.ToDouble(result.GetDecimal(result.GetOrdinal("FEE_RATE_1_M"))); //Rate for 12 months
                    fee_rate[10] = Convert.ToDouble(result.GetDecimal(result.GetOrdinal("FEE_RATE_2_M"))); //Rate for 11 months and so on
                    fee_rate[9] = Convert.ToDouble(result.GetDecimal(result.GetOrdinal("FEE_RATE_3_M")));
                    fee_rate[8] = Convert.ToDouble(result.GetDecimal(result.GetOrdinal("FEE_RATE_4_M")));
                    fee_rate[7] = Convert.ToDouble(result.GetDecimal(result.GetOrdinal("FEE_RATE_5_M")));
                    fee_rate[6] = Convert.ToDouble(result.GetDecimal(result.GetOrdinal("FEE_RATE_6_M")));
                    fee_rate[5] = Convert.ToDouble(result.GetDecimal(result.GetOrdinal("FEE_RATE_7_M")));
                    fee_rate[4] = Convert.ToDouble(result.GetDecimal(result.GetOrdinal("FEE_RATE_8_M")));
                    fee_rate[3] = Convert.ToDouble(result.GetDecimal(result.GetOrdinal("FEE_RATE_9_M")));
                    fee_rate[2] = Convert.ToDouble(result.GetDecimal(result.GetOrdinal("FEE_RATE_10_M")));
                    fee_rate[1] = Convert.ToDouble(result.GetDecimal(result.GetOrdinal("FEE_RATE_11_M")));
                    fee_rate[0] = Convert.ToDouble(result.GetDecimal(result.GetOrdinal("FEE_RATE_12_M")));

                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[0] ]" + fee_rate[0]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[1] ]" + fee_rate[1]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[2] ]" + fee_rate[2]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[3] ]" + fee_rate[3]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[4] ]" + fee_rate[4]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[5] ]" + fee_rate[5]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[6] ]" + fee_rate[6]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[7] ]" + fee_rate[7]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[8] ]" + fee_rate[8]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[9] ]" + fee_rate[9]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[10] ]" + fee_rate[10]);
                    logger.Debug("[Fee From Staggered Rate:: DoubleArray[11] ]" + fee_rate[11]);
                }
                else
                {
                    // This is thrown inside the try block, so the general handler catches it and
                    // rethrows a new Exception whose message repeats this text after the procedure
                    // name.
                    throw new Exception("Can not find value in stagered rate table. Key value: " + request.getKey());
                }

                // Exactly 12 months takes the second branch, where both the prorated and the
                // non-prorated paths return the twelve-month rate.
                if (request.getMonths() > 12)
                {
                    if (request.isProratedFee())
                    {
                        // A full year plus the prorated rate for the extra months; for 15 months
                        // this is fee_rate[11] + fee_rate[2], the twelve-month rate plus the
                        // three-month rate. Above 24 months the index passes the end of the array
                        // and the resulting exception is rethrown by the general handler.
                        feeRate = fee_rate[11] + fee_rate[request.getMonths() - 12 - 1];                        
                        logger.Debug("[Prorated Fee From Staggered Rate:MORE THEN 12 Months+" + (request.getMonths() - 12 - 1));
                        logger.Debug("[For 12 Months: +" + fee_rate[11] + " and for  " + (request.getMonths() - 12 - 1) + " Months " + fee_rate[(request.getMonths() - 12 - 1)]);
                    }
                    else
                    {
                        feeRate = fee_rate[11];
                        // Without proration the extra months are charged at one twelfth of the
                        // yearly rate each; for a yearly rate of 120 and 15 months this gives 120
                        // + 10 * 3 = 150.
                        double monthyRate = fee_rate[11] / 12 * (request.getMonths() - 12);
                        feeRate = feeRate + monthyRate;
                        logger.Debug("[Not Prorated Fee From Staggered Rate: MORE THEN 12 Months + " + (request.getMonths() - 12));
                        logger.Debug("[For 12 Months: +" + fee_rate[11] + " and for  " + (request.getMonths() - 12 - 1) + " Months " + monthyRate);
                    }
                }
                else
                {
                    //LESS THEN 12 MONTHS
                    if (request.isProratedFee())
                    {
                        // Uses the rate stored for exactly that many months, so 6 months reads
                        // fee_rate[5]; zero or negative months index before the array start and
                        // end up in the general handler.
                        feeRate = fee_rate[request.getMonths() - 1];
                        logger.Debug("[Prorated Fee From Staggered Rate:LESS THEN 12 Months+" + (request.getMonths() - 1));
                        logger.Debug("[For 12 Months: +" + fee_rate[11] + " and for  " + (request.getMonths() - 1) + " Months " + fee_rate[(request.getMonths() - 1)]);
                    }
                    else
                    {
                        feeRate = fee_rate[11];
                        double monthyRate = fee_rate[11] / 12 * request.getMonths();
                        // The non-prorated fee is a straight share of the yearly rate; a yearly
                        // rate of 120 over 6 months gives 120 / 12 * 6 = 60.
                        feeRate = monthyRate;
                        logger.Debug("[Not Prorated Fee From Staggered Rate: LESS THEN 12 Months + " + (request.getMonths() - 12));
                    }
                }

                logger.Debug("staggeredFeeRate :: " + feeRate);
            }
            catch (DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // The original message is appended, so the caller still sees causes such as a
                // missing rate row.
                throw new Exception("Exception while executing the query :: " + GetStaggeredInfo + " " + e.Message);
            }
            finally
            {
                disConnect(result, statement, connection);
            }
            logger.Debug(GetStaggeredInfo + " :: " + feeRate);
            logger.Debug("EXIT");

            //Add rate to hashtable
            rateFeeMap.Add(request.getKey(), feeRate + "");
            return feeRate;
        }

        /// <summary>
        /// This method gets staggared fee date from MF_DB db2p9906_stored_procedures
        /// </summary>
        /// <param name="juris">instance of Juris (String) </param>
        /// <param name="effDate">instance of EffDate (String) </param>
        /// <returns>Instance of staggaredFeeDate (String) </returns>
        public String getStaggeredFeeChangeDate(String juris, String effDate)
        {
            // Calls the staggered fee change date procedure for a jurisdiction and a yyyymm date
            // and returns the yyyymm value from its out_dateyyyymm output parameter as a string.
            logger.Debug("ENTRY");
            String result_out = "0";
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader result = null;
            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();
                statement.CommandText = GetStaggeredFeeChangeDate;
                statement.CommandType = CommandType.StoredProcedure;
                statement.CommandTimeout = 1200;
                DbParameter[] paramsArray = new DbParameter[4];
                for (int i = 0; i < 4; i++)
                {
                    paramsArray[i] = statement.CreateParameter();
                }

                paramsArray[0].ParameterName = getParameterString("in_jur");
                paramsArray[0].Value = juris;
                paramsArray[1].ParameterName = getParameterString("in_dateyyyymm");
                paramsArray[1].Value = effDate;
                paramsArray[2].ParameterName = getParameterString("sql_err_code_out");
                paramsArray[2].Direction = ParameterDirection.Output;
                paramsArray[2].DbType = DbType.Int32;
                paramsArray[3].ParameterName = getParameterString("out_dateyyyymm");
                paramsArray[3].Direction = ParameterDirection.Output;
                paramsArray[3].DbType = DbType.String;
                // Six characters, enough for a year and month in yyyymm form.
                paramsArray[3].Size = 6;

                for (int i = 0; i < 4; i++)
                {
                    statement.Parameters.Add(paramsArray[i]);
                }
                result = statement.ExecuteReader();
                // Output parameter values are filled in only after the reader is closed, so the
                // reader must be closed before slot 3 is read.
                result.Close();
                result_out = Convert.ToString(paramsArray[3].Value);
               
            }
            catch (DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GetStaggeredFeeChangeDate);
            }
            finally
            {
                disConnect(result, statement, connection);
            }
            logger.Debug(GetStaggeredFeeChangeDate + " :: " + GetStaggeredFeeChangeDate);
            return result_out;
        }

        /// <summary>
        /// This method removes duplicate or identical vehicles from a list
        /// </summary>
        /// <param name="vehicleList">list of vehicles</param>
        /// <returns>filtered list</returns>
        public List<String> filterIdenticalVehicles(List<String> vehicleList)
        {
            // Returns a new list holding each vehicle id once, in the order of first appearance;
            // the input list is left as it is.
            logger.Debug("ENTRY");
            logger.Debug("All vehicles before filtering identical vehicles = " + vehicleList);
            List<string> vehicleIdsArr = new List<String>();
            for (int j = 0; j < vehicleList.Count; j++)
            {
                // A null entry makes ToString throw a NullReferenceException, and a null list
                // fails when Count is read.
                string vehIdAssoc = vehicleList[j].ToString();
                // Contains scans the result list on each step, so matching is exact and
                // case-sensitive and the work grows with the square of the list length.
                if (!vehicleIdsArr.Contains(vehIdAssoc))
                {
                    vehicleIdsArr.Add(vehIdAssoc);
                }
            }
            logger.Debug("All vehicles after  filtering identical vehicles = " + vehicleIdsArr);
            logger.Debug("EXIT");
            return vehicleIdsArr;

        }


        /// <summary>
        /// This method gets list of string values seperated by delimiter
        /// </summary>
        /// <param name="listOfValues">list of string values</param>
        /// <param name="delimiter">delimiter</param>
        /// <returns>list of string delimited by delimiter</returns>
        public string getListAsString(List<String> listOfValues, Char delimiter)
        {
            // Duplicates are removed first, so each value is joined once in first-seen order.
            listOfValues = filterIdenticalVehicles(listOfValues);
            StringBuilder stringList = new StringBuilder("");
            for (int i = 0, j = listOfValues.Count; i < j; i++)
            {
                // Every value is followed by the delimiter, including the last; for example, the
                // list 1, 2, 1 with ',' gives "1,2,", and an empty list gives an empty string.
                stringList.Append(listOfValues[i]).Append(delimiter);
            }
            return stringList.ToString();
        }

        /// <summary>
        /// This method gets List of Fee types as string seperated by |
        /// </summary>
        /// <param name="listofFeeTypes">list of Fee Types</param>
        /// <returns>list of fee types as String</returns>
        public string getAdminFeeTypesAsString(ArrayList listofFeeTypes)
        {
            // Joins the fee types with "|", keeping duplicates and leaving a trailing "|"; for
            // example, A and B give "A|B|".
            StringBuilder stringList = new StringBuilder("");
            for (int i = 0, j = listofFeeTypes.Count; i < j; i++)
            {
                stringList.Append(listofFeeTypes[i]).Append("|");
            }
            return stringList.ToString();
        }

        /// <summary>
        /// This method returns List of Fee Values as String seperated by |
        /// </summary>
        /// <param name="listofFeeValues">list of Fee Values as String</param>
        /// <returns>List of Fee Values as String</returns>
        public string getAdminFeeValuesAsString(ArrayList listofFeeValues)
        {
            // Joins the fee values in list order with "|" after each one, including the last; it
            // does not remove duplicates, so it can stay aligned with the fee types list position
            // by position.
            StringBuilder stringList = new StringBuilder("");
            for (int i = 0, j = listofFeeValues.Count; i < j; i++)
            {

                stringList.Append(listofFeeValues[i]).Append("|");
            }
            return stringList.ToString();
        }
    }
}
