/*
 * Reads vehicle records for a fleet supplement from the database and maps each row into
 * VehicleBase and VehicleFee objects. Every method takes its keys from a Query: carrier account,
 * fleet number, expiry month and year, and supplement number. Each method gets its own connection
 * from getDatabaseConnectionSql, picks a command variant and parameter count from the fee
 * computation type, binds positional parameters ending in an OUT_SQLCODE output, reads the rows by
 * column name, and releases everything through disConnect in a finally block. getVehicles_FTF
 * returns a page of vehicles, each with a new vehicle and, outside AUDIT, an old copy.
 * getOldVehicles_AMF fills one old vehicle from three result sets in order. Two of the methods
 * work out a month count from a supplement effective date to a fleet expiry.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
    public partial class ONMCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {		
        /// <summary>
        /// Returns the supplement effective date stored for vehicle vehId in the fleet supplement
        /// that query describes. vehId must be a numeric string. It is converted before the try
        /// block, so a bad value escapes as the raw FormatException rather than the wrapped
        /// exception that the handlers below produce.
        /// </summary>
        public DateTime getVehSupEffDtWhenAdded(Query query, String vehId)
        {
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand callStmt = null;
            DbDataReader rset = null;

            // This is the result when the command returns no rows: the current time captured at
            // entry, not MinValue. By value alone, a missing row cannot be told apart from a real
            // date.
            DateTime veh_supp_eff_date = System.DateTime.Now;

            int vehId2 = System.Convert.ToInt32(vehId);
            // The same five fleet keys are bound in the same order, in slots 0 to 4, in all three
            // methods of this class.
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
                
            logger.Debug("getVehSupEffDtWhenAdded --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr
                                                     + " flteetExpCCYY : " + flteetExpCCYY 
                                                     + " fleetExpMM : " + fleetExpMM 
                                                     + " supplementNbr : " + supplementNbr 
                                                     + " vehId : " + vehId2 + ")");
            try 
            {
                // The connection belongs to this call alone and is handed to disConnect in the
                // finally block, whatever happens.
                conn = getDatabaseConnectionSql();
                callStmt = conn.CreateCommand();
                // Text command type: the selected constant is run as SQL text, whereas the other
                // two methods run stored procedures.
                callStmt.CommandType = System.Data.CommandType.Text;
                // CommandTimeout is in seconds, so 1200 allows a single execution up to twenty
                // minutes before the provider aborts it. The other two methods use the same limit.
                callStmt.CommandTimeout = 1200;

                DbParameter[] queryParams = null;
                // underun holds the parameter count for the chosen command. It sizes the array and
                // bounds both loops, so it must equal the number of slots filled below.
                int underun = 0;

                // AUDIT and ERROR_CORRECTION, compared case-insensitively, select the E_ query
                // with one extra input, corUid, giving 8 slots. Any other type selects the plain
                // query with 7. Example: for AUDIT, slots 0 to 5 are keys and vehicle id, slot 6
                // is corUid and slot 7 is OUT_SQLCODE.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION })) {
                    underun = 8;
                    queryParams = new DbParameter[underun];
                    callStmt.CommandText = E_GET_SUPP_EFF_DT_WHEN_ADDED;
                }
                else{
                    underun = 7;
                    callStmt.CommandText = GET_SUPP_EFF_DT_WHEN_ADDED;
                    queryParams = new DbParameter[underun];
                }

                // All slots are created before any is named, so the assignments below can index
                // freely. Any slot left unassigned would still be added with no name.
                for (int i = 0; i < underun; i++)
                    queryParams[i] = callStmt.CreateParameter();

                queryParams[0].ParameterName = getParameterString("carrAcctNum");
                queryParams[0].Value = accountNbr;

                queryParams[1].ParameterName = getParameterString("fleetNum");
                queryParams[1].Value = fleetNbr;

                queryParams[2].ParameterName = getParameterString("fleetMonth");
                queryParams[2].Value = fleetExpMM;

                queryParams[3].ParameterName = getParameterString("fleetCCYY");
                queryParams[3].Value = flteetExpCCYY;

                queryParams[4].ParameterName = getParameterString("suppNum");
                queryParams[4].Value = supplementNbr;

                queryParams[5].ParameterName = getParameterString("vehId");
                queryParams[5].Value = vehId2;

                // This test repeats the one that sized the array and must stay identical to it. If
                // only one of them changes, index 7 can fall outside a 7-slot array and throw
                // IndexOutOfRangeException.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT,
                        FeeComputationTypes.ERROR_CORRECTION })) {
                    queryParams[6].ParameterName = getParameterString("corUid");
                    queryParams[6].Value = query.getCorUid();
                    // OUT_SQLCODE is always the last slot and is declared as an Int32 output. Its
                    // value is not read back in this method.
                    queryParams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    queryParams[7].Direction = System.Data.ParameterDirection.Output;
                    queryParams[7].DbType = System.Data.DbType.Int32;
                }
                else{
                    queryParams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    queryParams[6].Direction = System.Data.ParameterDirection.Output;
                    queryParams[6].DbType = System.Data.DbType.Int32;
                }

                // Parameters are added in array order, so corUid, when present, sits just before
                // OUT_SQLCODE.
                for (int i = 0; i < underun; i++)
                    callStmt.Parameters.Add(queryParams[i]);

                rset = callStmt.ExecuteReader();
                // Each row overwrites the result, so if several rows come back the last one read
                // wins.
                while (rset != null && rset.Read()) 
                {
                    // The column is found by name through GetOrdinal, so its position in the
                    // result does not matter. A missing column throws IndexOutOfRangeException,
                    // which the general handler below replaces.
                    veh_supp_eff_date = rset.GetDateTime(rset.GetOrdinal("SUPP_EFF_D"));

                    logger.Debug("getVehSupEffDtWhenAdded --> (SUPP_EFF_D : " + veh_supp_eff_date + " )");
                }
            }
            catch (DbException sqle)
            {
                // A database error is logged with its stack trace and thrown again as the same
                // object, so callers can still catch it as a DbException.
                logger.Error(sqle.StackTrace);
                throw sqle;
            }
            catch (Exception e)
            {
                // Any other failure inside the try block, such as a cast or a missing column, is
                // logged and replaced by a plain Exception whose message carries the named
                // constant's text.
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + OLD_WEIGHT_GROUP_FOR_WGTCHG);
            }
            finally
            {
                // This runs on every exit, success or throw. It receives the reader, command and
                // connection even when an earlier step failed and left some of them null.
                disConnect(rset, callStmt, conn);
            }
            return veh_supp_eff_date;
        }
        /// <summary>
        /// Returns one page of vehicles for the fleet supplement in query, passing along the
        /// transfer-from fleet held in query.getOldFleetBase(). Each row becomes a VehicleFee that
        /// carries a new vehicle. Outside AUDIT it also carries an old vehicle, priced against the
        /// transfer-from fleet. startIndex and endIndex are handed to the procedure unchanged.
        /// </summary>
        public List<VehicleFee> getVehicles_FTF(Query query,
                                                int startIndex,
                                                int endIndex)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand callStmt = null;
            DbDataReader rset = null;

            // The list exists before any database work, so a page with no rows returns an empty
            // list, never null.
            List<VehicleFee> vehicleList = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase newVehicleBase = null;
            VehicleBase oldVehicleBase = null;

            int serviceTransId = 0;
            int vehCount = 0;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // getOldFleetBase() is dereferenced before the try block, so query must carry a
            // transfer-from fleet. If it is null, a NullReferenceException escapes unwrapped.
            int xfrFrmFltNbr = query.getOldFleetBase().getFleetNumber();
            int xfrFrmSupNbr = query.getOldFleetBase().getSupplementNumber();
            int xfrFrmFltExpYear = query.getOldFleetBase().getFleetExpiryYear();
            int xfrFrmFltExpMonth = query.getOldFleetBase().getFleetExpiryMonth();
            String supplementType = query.getSupplementType();

            logger.Debug("getVehicles_FTF --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr
                                                + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : "+ fleetExpMM
                                                + " supplementNbr : " + supplementNbr + " supplementType : "+  supplementType
                                                + " xfrFrmFltNbr : " + xfrFrmFltNbr + ")");

            try {
                conn = getDatabaseConnectionSql();
                callStmt = conn.CreateCommand();

                DbParameter[] queryParams = null;
                callStmt.CommandType = System.Data.CommandType.StoredProcedure;
                callStmt.CommandTimeout = 1200;

                // Adding two new fields :: Start
                int underun = 0;
                // Only AUDIT switches to the E_ procedure with the extra corUid input, giving 13
                // slots. ERROR_CORRECTION, which selects the E_ variant in the other two methods,
                // takes the 12-slot path here.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT })) {
                    underun = 13;
                    callStmt.CommandText = E_FTF_VEHICLE_INFO;
                    queryParams = new DbParameter[underun];
                }
                else{
                    underun = 12;
                    callStmt.CommandText = FTF_VEHICLE_INFO;
                    queryParams = new DbParameter[underun];
                }
                        
                for (int i = 0; i < underun; i++)
                    queryParams[i] = callStmt.CreateParameter();

                queryParams[0].ParameterName = getParameterString("carrAcctNum");
                queryParams[0].Value = accountNbr;

                queryParams[1].ParameterName = getParameterString("fleetNum");
                queryParams[1].Value = fleetNbr;

                queryParams[2].ParameterName = getParameterString("fleetMonth");
                queryParams[2].Value = fleetExpMM;

                queryParams[3].ParameterName = getParameterString("fleetCCYY");
                queryParams[3].Value = flteetExpCCYY;

                queryParams[4].ParameterName = getParameterString("suppNum");
                queryParams[4].Value = supplementNbr;

                // The paging window is applied by the procedure. Nothing here checks that
                // startIndex is below endIndex or that either is non-negative.
                queryParams[5].ParameterName = getParameterString("startIndex");
                queryParams[5].Value =  startIndex;

                queryParams[6].ParameterName = getParameterString("endIndex");
                queryParams[6].Value = endIndex;

                // Slots 7 to 10 identify the transfer-from fleet, in the same number, supplement,
                // month, year order as the current fleet keys.
                queryParams[7].ParameterName = getParameterString("xfrFromfleetNum");
                queryParams[7].Value = xfrFrmFltNbr;

                queryParams[8].ParameterName = getParameterString("xfrFromsupNum");
                queryParams[8].Value = xfrFrmSupNbr;

                queryParams[9].ParameterName = getParameterString("xfrFromfleetMonth");
                queryParams[9].Value = xfrFrmFltExpMonth;

                queryParams[10].ParameterName = getParameterString("xfrFromfleetCCYY");
                queryParams[10].Value = xfrFrmFltExpYear;

                // This must remain the same AUDIT-only test that sized the array, or slot 12 is
                // either missing or left unnamed.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT }))
                {
                    queryParams[11].ParameterName = getParameterString("corUid");
                    queryParams[11].Value = query.getCorUid();
                    queryParams[12].ParameterName = getParameterString("OUT_SQLCODE");
                    queryParams[12].Direction = System.Data.ParameterDirection.Output;
                    queryParams[12].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    queryParams[11].ParameterName = getParameterString("OUT_SQLCODE");
                    queryParams[11].Direction = System.Data.ParameterDirection.Output;
                    queryParams[11].DbType = System.Data.DbType.Int32;
                }
                // Adding two new fields :: End

                for (int i = 0; i < underun; i++)
                {
                    callStmt.Parameters.Add(queryParams[i]);
                }

                rset = callStmt.ExecuteReader();
                // Each row gets fresh VehicleFee and VehicleBase objects, so no values carry over
                // from one vehicle to the next.
                while (rset != null && rset.Read())
                {
                    vehFeeObj = new VehicleFee();
                    newVehicleBase = new VehicleBase();
                    oldVehicleBase = new VehicleBase();
                    
                    // Sticker values go on the new vehicle; the old vehicle copied from it below
                    // is given them too.
                    newVehicleBase.setStickerType(rset["STKR_TYPE"] == DBNull.Value ? "" : rset["STKR_TYPE"].ToString());
                    newVehicleBase.setStickerCCYY(rset["STKR_CCYY"] == DBNull.Value ? "" : rset["STKR_CCYY"].ToString());
                    // 0014918: OKC:ON:Incorrecr tags applied to the vehicles in revision.
                    // OKC:ON:Incorrecr tags applied to the vehicles in revision.
                    
                    // CHANGES FOR enhance  to Penalty and Regeneration
                    newVehicleBase.setCountryPlateNumber(rset.GetString(rset.GetOrdinal("CNTY_PLATE_NBR")));
                    // Plate number and plate type are read with GetString and have no null check,
                    // unlike the sticker columns above, which turn a database null into an empty
                    // string.
                    newVehicleBase.setCountryPlateType(rset.GetString(rset.GetOrdinal("CNTY_PLATE_TYPE")));
                    // end of addition for Enhance to Penalty and Regeneration
                    newVehicleBase.setCreditMmNumber(getShortValue(rset, "CREDIT_MM_NBR"));//Harmonization of
                    // ____reg504 - 2012
                    newVehicleBase.setTrailerBillReceiptDate(Convert.ToDateTime(rset["TRL_FEE_INV_DT"] == DBNull.Value ? System.DateTime.MinValue : rset["TRL_FEE_INV_DT"]));
                    oldVehicleBase.setTrailerBillReceiptDate(Convert.ToDateTime(rset["TRL_FEE_INV_DT"] == DBNull.Value ? System.DateTime.MinValue : rset["TRL_FEE_INV_DT"]));
                    // ____ Note : used mostly for imported vehicle.

                    String vehicleId = System.Convert.ToString(rset.GetInt32(rset.GetOrdinal("VEH_ID")));
                    newVehicleBase.setVehicleId(vehicleId);
                    // The id makes an int-to-string-to-int round trip. The string form goes on the
                    // vehicle, and the int form is passed to getOldWgtGrpNbr for the old weight
                    // group lookup.
                    int vehicleId2 = Convert.ToInt32(vehicleId);

                    String vin = rset.GetString(rset.GetOrdinal("VIN_I"));
                    newVehicleBase.setVin(vin);

                    // Set OriginalVehicleType first, so it can be replaced with "TK"
                    String bodyStyleInd = rset.GetString(rset.GetOrdinal("BODY_STYLE_I"));
                    newVehicleBase.OriginalVehicleType = bodyStyleInd;
                    // The comparison ignores case, so any casing of TR reaches setVehicleType as
                    // TK. The debug log below prints the mapped value, not the raw one.
                    if (StringUtils.equalsIgnoreCase(bodyStyleInd, VehicleTypes.TR)) {
                        bodyStyleInd = VehicleTypes.TK;
                    }
                    setVehicleType(newVehicleBase, bodyStyleInd);

                    // GetInt16 expects a 16-bit column type. The integer is widened to int for the
                    // setter.
                    int seats = rset.GetInt16(rset.GetOrdinal("SEATS_Q"));
                    newVehicleBase.setSeats(seats);

                    double factoryPrice = getDoubleValue(rset, "FACTORY_M");
                    newVehicleBase.setFactoryPrice(factoryPrice);

                    // Both purchase prices arrive as decimal and are narrowed to float, which
                    // keeps only about seven significant digits. USD goes to setPurchasePrice and
                    // CAD to setPurchasePriceCad.
                    decimal purchasePrice = rset.GetDecimal(rset.GetOrdinal("PURCH_M_USD"));
                    newVehicleBase.setPurchasePrice((float)purchasePrice);

                    decimal purchasePriceCad = rset.GetDecimal(rset.GetOrdinal("PURCH_M_CAD"));
                    newVehicleBase.setPurchasePriceCad((float)purchasePriceCad);

                    DateTime purchaseDate = rset.GetDateTime(rset.GetOrdinal("PURCHASE_D"));
                    newVehicleBase.setPurchaseDate(purchaseDate);

                    int grossWeight = rset.GetInt32(rset.GetOrdinal("GROSS_WEIGHT_Q"));
                    newVehicleBase.setGrossWeight(grossWeight);

                    int unladen = rset.GetInt32(rset.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    // The column value is treated as kilograms. The pound figure from
                    // FeeUtil.convertKgToLb goes to setUnladenWeight and the raw kilograms to
                    // setUnladenWeightInKg, so both units are available downstream.
                    newVehicleBase.setUnladenWeight(FeeUtil.convertKgToLb(unladen));//__FAS-102.
                    newVehicleBase.setUnladenWeightInKg(unladen);

                    String fuelType = System.Convert.ToString(rset.GetString(rset.GetOrdinal("FUEL_TYPE_I")));
                    newVehicleBase.setFuelType(fuelType);

                    // MODEL_CCYY is a string column parsed to int. Anything other than digits
                    // throws FormatException, which the general handler replaces with its own
                    // exception.
                    int modelYear = System.Convert.ToInt32(rset.GetString(rset.GetOrdinal("MODEL_CCYY")));
                    newVehicleBase.setModelYear(modelYear);

                    int axels = rset.GetInt16(rset.GetOrdinal("AXLES_Q"));
                    newVehicleBase.setAxels(axels);

                    int combinedAxels = rset.GetInt16(rset.GetOrdinal("COMBINED_AXLES"));
                    newVehicleBase.setCombinedAxels(combinedAxels);

                    short groupNumber = rset.GetInt16(rset.GetOrdinal("WEIGHT_GROUP_NBR"));
                    newVehicleBase.setWeightGroupNumber(Convert.ToInt32(groupNumber));//_VRT_46

                    DateTime vehSuppEffDate = System.DateTime.MinValue;

                    // The vehicle's supplement effective date serves both as the fee computation
                    // date and as the start of the month count below.
                    vehSuppEffDate = rset.GetDateTime(Convert.ToInt32(rset.GetOrdinal("VEH_SUPP_EFF_D")));//  Harmonization

                    newVehicleBase.setFeeComputationDate(vehSuppEffDate);

                    int vehSuppEffDateMonth = vehSuppEffDate.Month;
                    int vehSuppEffDateYear = vehSuppEffDate.Year;
                    // This counts the months from the effective month through the fleet expiry
                    // month, both inclusive. Example: expiry month 6 in the year after an
                    // effective date in month 3 gives 6 + 1 * 12 + 1 - 3 = 16. An effective date
                    // after the expiry month gives zero or a negative count, which is stored
                    // unchanged.
                    int months = fleetExpMM + 
                        ((flteetExpCCYY - vehSuppEffDateYear) * 12) + 1 - 
                        vehSuppEffDateMonth;

                    newVehicleBase.setMonths(months);
                    // The second-half flag is set to N for every vehicle built by this method.
                    newVehicleBase.setSecondHalfFlag("N");

                    String calrarioFlag = rset.GetString(rset.GetOrdinal("CALRARIO_F"));
                    newVehicleBase.setCalrarioFlag(calrarioFlag);

                    String calrarioTrailerFlag = rset.GetString(rset.GetOrdinal("CALRARIO_TRL_F"));
                    newVehicleBase.setCalrarioTrailerFlag(calrarioTrailerFlag);

                    String ralrorelSpecialTrackIndicator = rset.GetString(rset.GetOrdinal("RALROREL_SPECIAL_TRK_I"));//changes
                    // ______ done for vrt47
                    // ______ REVISION
                    newVehicleBase.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    String calrarioSpecialTrackIndicator = rset.GetString(rset.GetOrdinal("CO_SPECIAL_TRUCK"));//changes
                    // ______ done for vrt47_Calrario
                    newVehicleBase.setCalrarioSpecialTrackIndicator(calrarioSpecialTrackIndicator);

                    String mcoFlag = rset.GetString(rset.GetOrdinal("MCO_F"));
                    newVehicleBase.setMcoFlag(mcoFlag);

                    String plateReturnedFlag = rset.GetString(rset.GetOrdinal("PLATE_RETURNED_F"));
                    newVehicleBase.setPlateReturnedFlag(plateReturnedFlag);

                    //0013371: cabcard
                    String cabCardFlag = rset.GetString(rset.GetOrdinal("CAB_CARD_F"));
                    newVehicleBase.setCabCardFlag(cabCardFlag);

                    String admFlag = rset.GetString(rset.GetOrdinal("ADM_F"));
                    newVehicleBase.setAdmFlag(admFlag);

                    // The transfer-from fleet number comes back as a 16-bit value. It is stored as
                    // its decimal string on the VehicleFee, not on the vehicle base.
                    String xfrFromFltNbr = System.Convert.ToString(rset.GetInt16(rset.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehFeeObj.setTransferFromFleetNumber(xfrFromFltNbr);

                    String xfrFromPlateNbr = rset.GetString(rset.GetOrdinal("XFR_PLATE_NBR")); //For Identification Tag Transfer
                    vehFeeObj.setTransferFromPlateNumber(xfrFromPlateNbr);

                    String serviceType = rset.GetString(rset.GetOrdinal("SERVICE_TYPE_I"));//Harmonization 2013
                    vehFeeObj.setServiceType(serviceType);

                    serviceTransId = rset.GetInt32(rset.GetOrdinal("SERVICE_TRANS_ID")); //For Identification Tag  -- used in ListProc.generatelist
                    //Transfer //for FTF DucState would be null
                    
                    String personalizedFlag = rset.GetString(rset.GetOrdinal("PERSONALIZED_F"));
                    newVehicleBase.setPersonalizedFlag(personalizedFlag);
                    
                    String distinctiveTagFlag = rset.GetString(rset.GetOrdinal("DISTINCTIVE_TAG_F"));
                    newVehicleBase.setDistinctiveTagFlag(distinctiveTagFlag);
                    
                    //New field for City Uses Program
                    String citationFlag = rset.GetString(rset.GetOrdinal("CITATION_F"));
                    newVehicleBase.setCitationFlag(citationFlag);
                                        
                    String changeOwnerFlag = rset.GetString(rset.GetOrdinal("CHNG_OWNER_F")); // for MN Modal Year
                    newVehicleBase.setChangeOwnerFlag(changeOwnerFlag);
                    
                    
                    // replaceTag becomes Y only when NEW_PLATE_F equals Y exactly (this test is
                    // case-sensitive, unlike the body style test) and both the transfer-from plate
                    // number and the plate type are non-empty. Example: NEW_PLATE_F Y with a plate
                    // number but an empty plate type leaves N.
                    String replaceTag = "N";
					String newPlateFlag = rset.GetString(rset.GetOrdinal("NEW_PLATE_F"));
                    String xfrPlateType = rset.GetString(rset.GetOrdinal("XFR_PLATE_TYPE"));
                    if(newPlateFlag != null && newPlateFlag.Equals("Y")) {
						if(xfrFromPlateNbr != null && xfrFromPlateNbr.Length > 0) {
						    if(xfrPlateType != null && xfrPlateType.Length > 0) {
						        // Unable to reproduce the case when transfer from plate is not of type 'P' (like was the case
						        //   in former COBOL code). It may be more correct to also look at transfer from license plate
						        // type and to set the Change Tag Code accordingly
						        replaceTag = "Y";
							}
						}
					}
                    
                    newVehicleBase.setReplaceTag(replaceTag);
					
					// The penalty flag is set to N for every vehicle read here.
					String penaltyFlag = "N";
					newVehicleBase.setPenaltyFlag(penaltyFlag);
					//MN MODAL YEAR END

                    vehFeeObj.setNewVehicleBase(newVehicleBase);

                    logger.Debug("getVehicles_FTF --> (VEH_ID : " + vehicleId + " VIN_I : " + vin
                                                            + " BODY_STYLE_I : " + bodyStyleInd + " SEATS_Q : " + seats
                                                            + " FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePrice
                                                            + " PURCHASE_D : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight
                                                            + " VEH_SUPP_EFF_D : " + vehSuppEffDate
                                                            + " UNLADEN_WIGHT_Q : " + unladen
                                                            + " FUEL_TYPE_IND : " + fuelType + " MODEL_CCYY : " + modelYear
                                                            + " AXLES_Q : " + axels + " WEIGHT_GROUP_NBR : " +groupNumber                                                                    
                                                            + " CALRARIO_F : " + calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrailerFlag
                                                            + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrackIndicator
                                                            + " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + plateReturnedFlag
                                                            + " XFR_FRM_FLT_NBR : " + xfrFromFltNbr + " XFR_PLATE_NBR : " + xfrFromPlateNbr
                                                            + " SERVICE_TYPE_I : " + serviceType + " SERVICE_TRANS_ID : " + serviceTransId                                                                    
                                                            + " PERSONALIZED_F : " + personalizedFlag 
                                                            + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + changeOwnerFlag
                                                            + " NEW_PLATE_F : " + newPlateFlag + " XFR_PLATE_TYPE : " + xfrPlateType + ")");

                    // Adding below condition where we are calling
                    // getOldWgtGrpNbr(...) as this call should not be done if the
                    // computation is OCDV, because it involves an exception being
                    // thrown in getOldWgtGrpNbr(...)if the data is not in the overpunch
                    // table. OCDV not supported for FTF

                    // Adding below conditions for EC ::
                    if(!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT })) 
                    {

                        // Outside AUDIT, the old vehicle starts as a copy of the new one from
                        // getVehicleCopy. It then takes the old fleet's weight group and a month
                        // count measured against the old fleet's expiry. In AUDIT, no old vehicle
                        // is set on the VehicleFee by this method.
                        oldVehicleBase = getVehicleCopy(newVehicleBase);
                        oldVehicleBase.setStickerType(newVehicleBase.getStickerType());
                        oldVehicleBase.setStickerCCYY(newVehicleBase.getStickerCCYY());

                        // This runs once per row while the reader is still open, using the
                        // transfer-from fleet keys rather than the current ones. An exception from
                        // it ends the whole page through the handlers below, and rows already
                        // built are not returned.
                        int weightGrpNumberOld = getOldWgtGrpNbr(query.getCarrierAccountNumber(),
                                query.getOldFleetBase().getFleetNumber(),
                                query.getOldFleetBase().getFleetExpiryMonth(),
                                query.getOldFleetBase().getFleetExpiryYear(),
                                query.getOldFleetBase().getSupplementNumber(),
                                vehicleId2, query);//Bug# 11073396 - Error in CORRECTION REFUND for an AMF

                        oldVehicleBase.setWeightGroupNumber(weightGrpNumberOld);

                        // The same inclusive month count, but ending at the transfer-from fleet's
                        // expiry. Example: old expiry month 2 in the same year as an effective
                        // date in month 2 gives 2 + 0 + 1 - 2 = 1.
                        int oldMonths = xfrFrmFltExpMonth +
                        ((xfrFrmFltExpYear - vehSuppEffDateYear) * 12) + 1 - 
                        vehSuppEffDateMonth;

                        oldVehicleBase.setMonths(oldMonths);

                        vehFeeObj.setOldVehicleBase(oldVehicleBase);
                    }

                    logger.Debug("FTF vehFeeObj.getOldVehicleBase ==> " + vehFeeObj.getOldVehicleBase());

                    logger.Debug("!!!!! VehicleFee Obj : " + vehFeeObj );

                    // vehCount only feeds the debug message below when the page turns out empty.
                    vehicleList.Add(vehFeeObj);
                    ++vehCount;
                }

                if (vehCount == 0) {
                    logger.Debug("going to fetch data in history table..cannot be true--SOM");
                }

                logger.Debug("vehicleList<><><><>:" + (vehicleList != null ? vehicleList.ToString() : null));
            }
            catch (DbException sqle)
            {
                // This has the same handling as in getVehSupEffDtWhenAdded: database errors are
                // thrown again as they are, and anything else becomes a plain Exception whose
                // message carries VEHICLE_INFO.
                logger.Error(sqle.StackTrace);
                throw sqle;

            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + VEHICLE_INFO);
            }
            finally
            {
                // The reader, command and connection are released on every exit, including when
                // the per-row getOldWgtGrpNbr call throws.
                disConnect(rset, callStmt, conn);
            }
            return vehicleList;        
        }

	    /// <summary>
	    /// Builds one old VehicleBase for vehicle vehId from a stored procedure that can return
	    /// three result sets, read strictly in order: flags and plate data, then physical
	    /// attributes, then stickers, dates, prices and weight group. Every row writes into the
	    /// same object, so when a set has several rows the last one's values stand.
	    /// </summary>
	    public VehicleBase getOldVehicles_AMF(Query query, int vehId)
        {
            logger.Debug("ENTRY");
            VehicleFee vehFeeObj = null;
            VehicleBase oldVehicleBase = null;

            DbConnection conn = null;
            DbCommand callStmt = null;
            DbDataReader rset = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            // As in getVehSupEffDtWhenAdded, only the current fleet keys and the vehicle id are
            // bound; the transfer-from fleet is not used by this method.
            int supplementNbr = query.getSupplementNumber();
                
            logger.Debug("getOldVehicles_AMF --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr
                                                     + " flteetExpCCYY : " + flteetExpCCYY 
                                                     + " fleetExpMM : " + fleetExpMM 
                                                     + " supplementNbr : " + supplementNbr + ")");
            try 
            {
                conn = getDatabaseConnectionSql();
                callStmt = conn.CreateCommand();

                DbParameter[] queryParams = null;
                callStmt.CommandType = System.Data.CommandType.StoredProcedure;
                callStmt.CommandTimeout = 1200;

                int underrun = 0;
                // AUDIT and ERROR_CORRECTION both select the E_ procedure with 8 slots here,
                // matching getVehSupEffDtWhenAdded rather than the AUDIT-only rule in
                // getVehicles_FTF.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION })) {
                    underrun = 8;
                    callStmt.CommandText = E_AMF_OLD_VEHICLE_INFO;
                    queryParams = new DbParameter[underrun];
                }
                else
                {
                    underrun = 7;
                    callStmt.CommandText = AMF_OLD_VEHICLE_INFO;
                    queryParams = new DbParameter[underrun];
                }
                for (int i = 0; i < underrun; i++)
                    queryParams[i] = callStmt.CreateParameter();
                queryParams[0].ParameterName = getParameterString("carrAcctNum");
                queryParams[0].Value = accountNbr;

                queryParams[1].ParameterName = getParameterString("fleetNum");
                queryParams[1].Value = fleetNbr;

                queryParams[2].ParameterName = getParameterString("fleetMonth");
                queryParams[2].Value = fleetExpMM;

                queryParams[3].ParameterName = getParameterString("fleetCCYY");
                queryParams[3].Value = flteetExpCCYY;

                queryParams[4].ParameterName = getParameterString("suppNum");
                queryParams[4].Value = supplementNbr;

                // vehId is bound as the integer given, and this same value, not a column, becomes
                // the returned vehicle's id.
                queryParams[5].ParameterName = getParameterString("vehId");
                queryParams[5].Value = vehId;

                //// Adding Two Param Start /////////
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    // Index 6 holds corUid only in the 8-slot layout. The enclosing test must
                    // equal the one that sized the array.
                    queryParams[6].ParameterName = getParameterString("corUid");
                    queryParams[6].Value = query.getCorUid();
                    queryParams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    queryParams[7].Direction = System.Data.ParameterDirection.Output;
                    queryParams[7].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    queryParams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    queryParams[6].Direction = System.Data.ParameterDirection.Output;
                    queryParams[6].DbType = System.Data.DbType.Int32;
                }
                //// Adding Two Param End ///////


                for (int i=0;i<underrun;i++)
                {
                    callStmt.Parameters.Add(queryParams[i]);
                }
                rset = callStmt.ExecuteReader();
                vehFeeObj = new VehicleFee();
                // The object exists before any row is read. If every result set is empty, the
                // caller still gets a VehicleBase holding only default values, never null.
                oldVehicleBase = new VehicleBase();
                while (rset != null && rset.Read()) {

                    // Vehicle ID
                    String vehicleId = System.Convert.ToString(vehId);
                    // The id is taken from the vehId argument, not from the row.
                    oldVehicleBase.setVehicleId(vehicleId);

                    String serviceType = rset.GetString(rset.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);

                    // A null TRL_FEE_INV_DT becomes DateTime.MinValue instead of failing. The
                    // columns read here with GetString or GetDateTime have no such check.
                    oldVehicleBase.setTrailerBillReceiptDate(Convert.ToDateTime(rset["TRL_FEE_INV_DT"] == DBNull.Value ? System.DateTime.MinValue : rset["TRL_FEE_INV_DT"]));

                    String calrarioFlag = rset.GetString(rset.GetOrdinal("CALRARIO_F")); // vrt47_Calrario
                    oldVehicleBase.setCalrarioFlag(calrarioFlag);

                    String calrarioTrailerFlag = rset.GetString(rset.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehicleBase.setCalrarioTrailerFlag(calrarioTrailerFlag);

                    String admFlag = rset.GetString(rset.GetOrdinal("ADM_F"));
                    oldVehicleBase.setAdmFlag(admFlag);

                    String ralrorelSpecialTrackIndicator = rset.GetString(rset.GetOrdinal("RALROREL_SPECIAL_TRK_I"));//changes done for vrt47 REVISION
                    oldVehicleBase.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    String calrarioSpecialTrackIndicator = rset.GetString(rset.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehicleBase.setCalrarioSpecialTrackIndicator(calrarioSpecialTrackIndicator);

                    String mcoFlag = rset.GetString(rset.GetOrdinal("MCO_F"));
                    oldVehicleBase.setMcoFlag(mcoFlag);

                    String plateReturnedFlag = rset.GetString(rset.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehicleBase.setPlateReturnedFlag(plateReturnedFlag);

                    //AMF
                    DateTime vehServicesTS = rset.GetDateTime(rset.GetOrdinal("VEH_SERVICE_TS"));

                    // Adding for Second Half Refugee Year :: 0014342
                    oldVehicleBase.setSecondHalfFlag("N");
                    //Adding for Id Tag for Prorating
                    String personalizedFlag = rset.GetString(rset.GetOrdinal("PERSONALIZED_F"));
                    oldVehicleBase.setPersonalizedFlag(personalizedFlag);
                   
                    String distinctiveTagFlag = rset.GetString(rset.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehicleBase.setDistinctiveTagFlag(distinctiveTagFlag);
                    // City uses Program :: Start

                    String citationFlag = rset.GetString(rset.GetOrdinal("CITATION_F"));
                    oldVehicleBase.setCitationFlag(citationFlag);
                    // City uses Program :: End
                    
                    //Changed for MN Modal Year
                    String changeOwnerFlag = rset.GetString(rset.GetOrdinal("CHNG_OWNER_F"));//_Bug#:12811450
                    oldVehicleBase.setChangeOwnerFlag(changeOwnerFlag);
                    
                    // This follows the same replace-tag rule as getVehicles_FTF, here using the
                    // XFR_PLATE_NBR column from this first result set.
                    String replaceTag = "N";
					String newPlateFlag = rset.GetString(rset.GetOrdinal("NEW_PLATE_F"));
                    String xfrPlateType = rset.GetString(rset.GetOrdinal("XFR_PLATE_TYPE"));
                    String xfrPlateNbr = rset.GetString(rset.GetOrdinal("XFR_PLATE_NBR"));
                    if(newPlateFlag != null && newPlateFlag.Equals("Y")) {
						if(xfrPlateNbr != null && xfrPlateNbr.Length > 0) {
						    if(xfrPlateType != null && xfrPlateType.Length > 0) {
						        // Unable to reproduce the case when transfer from plate is not of type 'P' (like was the case
						        //   in former COBOL code). It may be more correct to also look at transfer from license plate
						        // type and to set the Change Tag Code accordingly
						        replaceTag = "Y";
							}
						}
					}
                    
                    oldVehicleBase.setReplaceTag(replaceTag);
					
					String penaltyFlag = "N";
					oldVehicleBase.setPenaltyFlag(penaltyFlag);
					//MN MODAL YEAR END

                    logger.Debug("getOldVehicles_AMF -->  SERVICE_TYPE_I : " + serviceType + " VEH_SUPP_EFF_D : "
                             + " CALRARIO_F : " + calrarioFlag
                             + " CALRARIO_TRL_F : " + calrarioTrailerFlag + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrackIndicator
                             + " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + plateReturnedFlag
                             + " PERSONALIZED_F : " + personalizedFlag 
                             + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + changeOwnerFlag
							 + " NEW_PLATE_F : " + newPlateFlag + " XFR_PLATE_TYPE : " + xfrPlateType + " XFR_PLATE_NBR : " + xfrPlateNbr + " )");

                }
                // The second result set, when present, holds the physical attributes. If it is
                // absent, NextResult returns false and these fields keep their defaults.
                int rowCount = 0;
                // 23rd call to database
                if (rset.NextResult()) {
                    while (rset != null && rset.Read()) {

                        // Vin
                        String vin = rset.GetString(rset.GetOrdinal("VIN_I"));
                        oldVehicleBase.setVin(vin);

                        // Unladen Weight
                        int unladen = rset.GetInt32(rset.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        // Kilograms again go through FeeUtil.convertKgToLb for the pound figure,
                        // with the raw value kept separately.
                        oldVehicleBase.setUnladenWeight(FeeUtil.convertKgToLb(unladen));
                        oldVehicleBase.setUnladenWeightInKg(unladen);

                        // Fuel Type
                        String fuelType = rset.GetString(rset.GetOrdinal("FUEL_TYPE_I"));
                        oldVehicleBase.setFuelType(fuelType);

                        // Model Year
                        int modelYear = System.Convert.ToInt32(rset.GetString(rset.GetOrdinal("MODEL_CCYY")));
                        oldVehicleBase.setModelYear(modelYear);

                        // Axels
                        int axels = System.Convert.ToInt32( rset.GetInt16(rset.GetOrdinal("AXLES_Q")));
                        oldVehicleBase.setAxels(axels);

                        // Body Style
                        String bodyStyleInd = rset.GetString(rset.GetOrdinal("BODY_STYLE_I"));
                        oldVehicleBase.OriginalVehicleType = bodyStyleInd;
                        // This applies the same case-insensitive TR to TK mapping as
                        // getVehicles_FTF, after keeping the raw value in OriginalVehicleType.
                        if(StringUtils.equalsIgnoreCase(bodyStyleInd, VehicleTypes.TR)) {
                            bodyStyleInd = VehicleTypes.TK;
                        }
                        setVehicleType(oldVehicleBase, bodyStyleInd);

                        // Seats
                        int seats = System.Convert.ToInt32(rset.GetInt16(rset.GetOrdinal("SEATS_Q")));
                        oldVehicleBase.setSeats(seats);

                        // The column here is COMBINED_AXLES_Q, while getVehicles_FTF reads
                        // COMBINED_AXLES. Each name must match what its own procedure returns.
                        int combinedAxels = System.Convert.ToInt32(rset.GetInt16(rset.GetOrdinal("COMBINED_AXLES_Q")));
                        oldVehicleBase.setCombinedAxels(combinedAxels);
                        rowCount++;
                        logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> (VEH_ID : " + vehId + " VIN_I : " + vin
                                 + " UNLADEN_WIGHT_Q : " + unladen + " FUEL_TYPE_IND : " + fuelType
                                 + " MODEL_CCYY : " + modelYear + " AXLES_Q : " + axels + " BODY_STYLE_I : "
                                 + bodyStyleInd + " SEATS_Q : " + seats + "COMBINED_AXLES_Q :" + combinedAxels + ")");
                    }
                    }

                // 24th call to database
                if (rset.NextResult()) {
                    // The third result set carries stickers, the effective date, prices and weight
                    // group. A null sticker column becomes an empty string.
                    while (rset != null && rset.Read()) {

                        oldVehicleBase.setStickerType(rset["STKR_TYPE"] == DBNull.Value ? "" : rset["STKR_TYPE"].ToString()); // Used in VIC and
                        // Payment Program
                        oldVehicleBase.setStickerCCYY(rset["STKR_CCYY"] == DBNull.Value ? "" : rset["STKR_CCYY"].ToString()); // Used in VIC and
                        // Payment Program
                        // 0014918: OKC:ON:Incorrecr tags applied to the vehicles in revision.
                        DateTime vehSuppEffDate = System.DateTime.MinValue;

                        // 0014918: OKC:ON:Incorrecr tags applied to the
                        // ____vehicles in
                        // revision.
                        vehSuppEffDate = rset.GetDateTime(Convert.ToInt32(rset.GetOrdinal("VEH_SUPP_EFF_D")));//  Harmonization

                        // The effective date from this set becomes the fee computation date and
                        // the start of the month count.
                        oldVehicleBase.setFeeComputationDate(vehSuppEffDate);

                        int vehSuppEffDateMonth = vehSuppEffDate.Month;
                        int vehSuppEffDateYear = vehSuppEffDate.Year;
                        // The month count runs to the current fleet's expiry taken from query,
                        // with the same inclusive arithmetic as getVehicles_FTF. Example: expiry
                        // month 12 in the effective year, effective month 10, gives 12 + 0 + 1 -
                        // 10 = 3.
                        int months = fleetExpMM + 
                            ((flteetExpCCYY - vehSuppEffDateYear) * 12) + 1 - 
                            vehSuppEffDateMonth;

                        oldVehicleBase.setMonths(months);

                        // Prices come through getDoubleValue and are then cast to float, whereas
                        // getVehicles_FTF reads the USD and CAD prices with GetDecimal.
                        double factoryPrice = getDoubleValue(rset, "FACTORY_M");
                        oldVehicleBase.setFactoryPrice((float)factoryPrice);

                        double purchasePrice = getDoubleValue(rset, "PURCH_M_USD");
                        oldVehicleBase.setPurchasePrice((float)purchasePrice);

                        double purchasePriceCad = getDoubleValue(rset, "PURCH_M_CAD");
                        oldVehicleBase.setPurchasePriceCad((float)purchasePriceCad);

                        DateTime purchaseDate = rset.GetDateTime(rset.GetOrdinal("PURCHASE_D"));
                        oldVehicleBase.setPurchaseDate(purchaseDate);

                        // Gross Weight
                        int grossWeight = rset.GetInt32(rset.GetOrdinal("GROSS_WEIGHT_Q"));
                        oldVehicleBase.setGrossWeight(grossWeight);

                        // Weight Group Number
                        short groupNumber = rset.GetInt16(rset.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehicleBase.setWeightGroupNumber(Convert.ToInt32(groupNumber));


                        // The next fee calculation year is set only when BODY_STYLE_IND equals 3S
                        // or 5S exactly (a case-sensitive match). Other styles leave it unset, and
                        // a null TRL_LST_FEE_CCYY becomes an empty string. This column name
                        // differs from the BODY_STYLE_I read in the second set.
                        String bodyStyleIdCode = rset.GetString(rset.GetOrdinal("BODY_STYLE_IND"));
                        if(bodyStyleIdCode.Equals("3S") || bodyStyleIdCode.Equals("5S")) 
                        {//51-3S = Trailer
                            oldVehicleBase.setNextFeeCalcYear(rset["TRL_LST_FEE_CCYY"] == DBNull.Value ? "" : rset["TRL_LST_FEE_CCYY"].ToString());//_IRPSPS3.8.0
                        }
                        
                        logger.Debug("(getOldVehicles_AMF -->  FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePrice
                                    + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                        }

                    }

            }
            catch (DbException sqle)
            {
                // Database errors are thrown again unchanged. Any other failure becomes a plain
                // Exception whose message carries AMF_OLD_VEHICLE_INFO.
                logger.Error(sqle.StackTrace);
                throw sqle;

            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + AMF_OLD_VEHICLE_INFO);
            }
            finally
            {
                // The reader, command and connection are released on every exit path, even if they
                // were never opened.
                disConnect(rset, callStmt, conn);
            }
            // Returns the single shared object. Any field whose result set was missing or empty
            // keeps its default value.
            return oldVehicleBase;
        }


    }
}
