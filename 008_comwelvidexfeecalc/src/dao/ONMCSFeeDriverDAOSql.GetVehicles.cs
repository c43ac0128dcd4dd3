/*
 * Reads the vehicles of one fleet supplement from stored procedures and turns each result row into
 * a VehicleFee that holds a new VehicleBase and, for some supplement types, an old VehicleBase to
 * compare fees against. getVehicles picks one of six procedures from the fee computation type and
 * the supplement type, or hands fleet transfer and renewal with a filled-in old fleet to
 * getVehicles_FTF. While its reader is still open it calls per-row helpers: getVehicleCopy clones
 * the new vehicle base as the start of the old one, and getVehSupEffDtForWgtChange opens its own
 * connection to fetch a supplement effective date. Both database methods build a parameter array
 * whose size and order depend on whether the run is an audit or error correction. Both release the
 * reader, command and connection through disConnect in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;
using System;
using System.Data;
using System.Data.Common;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// This is an implementation of the MCSFeeDriverDAO interface.
    /// </summary>
    public partial class ONMCSFeeDriverDAOSql : com.welvidex.feecalc.dao.BasicDao, com.welvidex.feecalc.dao.MCSFeeDriverDAO
    {
        /// <summary>
        /// This method is used to get all vehicles that are applicable for
        /// calculating fees for a particular service
        /// </summary>
        /// <exception cref="Exception"> when the database access or some
        /// other error has occured.</exception>
        /// <returns>a list which holds the vehicles
        /// filtered for a particular service</returns>
        public List<com.welvidex.feecalc.busobj.VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            // Builds one VehicleFee per result row except rows whose service type is AFF. The
            // outcome depends on the query's fee computation type and supplement type and on each
            // row's own service type. Any database or conversion error stops the whole read and
            // propagates to the caller, so a partial list is never returned.
            logger.Debug("ENTRY");
            System.Data.Common.DbConnection conn = null;
            System.Data.Common.DbCommand stmt = null;
            System.Data.Common.DbDataReader rs = null;
            // Starts empty and stays empty when the procedure returns no rows or every row is
            // skipped as AFF.
            List<com.welvidex.feecalc.busobj.VehicleFee> vehFeeVector = new List<com.welvidex.feecalc.busobj.VehicleFee>();
            com.welvidex.feecalc.busobj.VehicleFee vFee = null;
            com.welvidex.feecalc.busobj.VehicleBase vBase = null;
            // Declared outside the row loop and reassigned only inside the supplement-specific
            // branches. A row's VehicleFee gets an old base only when one of those branches runs
            // for that row.
            com.welvidex.feecalc.busobj.VehicleBase oldVehicleBase = null;
            // Holds the current row's SERVICE_TRANS_ID, which the add-with-transfer branch of the
            // same iteration uses to find the old vehicle.
            int transId = 0;
            int rowCount = 0;
            // The query values are read once, before any database work, and reused for the
            // parameters and for the months-entitled arithmetic in the loop.
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int fleetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            string supplementType = query.getSupplementType();
            string feeComputationType = query.getFeeComputationType();
            // Set per row from SERVICE_TRANS_ID's row, then used both for the AFF skip and, for
            // combined supplements, to choose between the amend and delete handling.
            string serviceType = null;
            logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex);
            logger.Debug("getVehicles --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + fleetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + " supplementType : " + supplementType + ")");
            try
            {
                conn = getDatabaseConnectionSql();
                stmt =(DbCommand) conn.CreateCommand();
                stmt.CommandType = CommandType.StoredProcedure;
                // DbCommand.CommandTimeout is in seconds, so each procedure call may run up to 20
                // minutes before the provider gives up.
                stmt.CommandTimeout = 1200;
                DbParameter[] param = null;
                int actualParamCount = 0;
                // Check for AUDIT
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    // Audit and error-correction procedures take nine parameters, one more than
                    // the regular ones, because they also receive the correction user id.
                    if (StringUtils.equalsIgnoreCase(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        actualParamCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        stmt.CommandText = E_ADJ_VEHICLE_INFO;
                        param = new DbParameter[actualParamCount];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        actualParamCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        stmt.CommandText = E_CHC_VEHICLE_INFO;
                        param = new DbParameter[actualParamCount];
                    }
                    else
                    {
                        // These comparisons use Equals, so they are case-sensitive, unlike the
                        // checks above. The old fleet base must exist and carry a non-zero fleet
                        // number, expiry month and expiry year before getVehicles_FTF takes over.
                        // It returns before any parameter is built, but the finally block still
                        // runs disConnect with the connection and command created above.
                        if ((supplementType.Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.FLEET_TRANSFER) || supplementType.Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.RENEWAL)) && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
                        {
                            vehFeeVector = getVehicles_FTF(query, startIndex, endIndex);
                            return vehFeeVector;
                        }
                        // Every other supplement type in an audit or error-correction run goes
                        // through the general audit vehicle procedure.
                        actualParamCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        stmt.CommandText = E_VEHICLE_INFO;
                        param = new DbParameter[actualParamCount];
                    }
                }
                else
                {
                    // Regular runs use eight-parameter procedures with no correction user id.
                    if (StringUtils.equalsIgnoreCase(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        actualParamCount = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        stmt.CommandText = ADJ_VEHICLE_INFO;
                        param = new DbParameter[actualParamCount];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        actualParamCount = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        stmt.CommandText = CHC_VEHICLE_INFO;
                        param = new DbParameter[actualParamCount];
                    }
                    else
                    {
                        // Same transfer and renewal test as in the audit branch, so both run types
                        // send these cases to getVehicles_FTF.
                        if ((supplementType.Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.FLEET_TRANSFER) || supplementType.Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.RENEWAL)) && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
                        {
                            vehFeeVector = getVehicles_FTF(query, startIndex, endIndex);
                            return vehFeeVector;
                        }
                        // Above condition is to get all vehicles under old plate and adjust the fees accordingly
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        stmt.CommandText = VEHICLE_INFO;
                        actualParamCount = 8;
                        param = new DbParameter[actualParamCount];
                    }
                }
                // Set the values for parameters
                for (int i = 0; i < actualParamCount; i++)
                {
                    // Each slot is created by the command itself, so every parameter is of the
                    // provider's own type. The slots must all exist before the fixed-index
                    // assignments below.
                    param[i] =(DbParameter) stmt.CreateParameter();
                }
                // Positions 0 to 6 have the same names and order in all six procedures. Reordering
                // them here would bind values to the wrong procedure arguments.
                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = accountNbr;
                param[1].ParameterName = getParameterString("fleetNum");
                param[1].Value = fleetNbr;
                param[2].ParameterName = getParameterString("fleetMonth");
                param[2].Value = fleetExpMM;
                param[3].ParameterName = getParameterString("fleetCCYY");
                param[3].Value = fleetExpCCYY;
                param[4].ParameterName = getParameterString("suppNum");
                param[4].Value = supplementNbr;
                // The start and end indices are only passed to the procedure. This method does not
                // cut the result down itself, so the procedure decides which rows fall in the
                // window.
                param[5].ParameterName = getParameterString("startIndex");
                param[5].Value = startIndex;
                param[6].ParameterName = getParameterString("endIndex");
                param[6].Value = endIndex;
                // This check must agree with the one that sized the array. In an audit run the
                // array has nine slots, so indices 7 and 8 exist. In a regular run it has eight,
                // so index 7 is the last slot and must hold the output code.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    param[7].ParameterName = getParameterString("corUid");
                    param[7].Value = query.getCorUid();
                    // The output code has no value to infer a type from, so its DbType is set to
                    // Int32 explicitly.
                    param[8].ParameterName = getParameterString("OUT_SQLCODE");
                    param[8].Direction = ParameterDirection.Output;
                    param[8].DbType = DbType.Int32;
                }
                else
                {
                    param[7].ParameterName = getParameterString("OUT_SQLCODE");
                    param[7].Direction = ParameterDirection.Output;
                    param[7].DbType = DbType.Int32;
                }
                // Add the parameter to the command
                for (int i = 0; i < actualParamCount; i++)
                {
                    // Parameters are added in array order, which keeps the output code last.
                    stmt.Parameters.Add(param[i]);
                }
                // execute the query
                rs =(DbDataReader) stmt.ExecuteReader();
                // retrieve all the vehicles that meets the filter conditions
                while (rs != null && rs.Read())
                {
                    // Fresh objects for every row keep one vehicle's values out of the next one's.
                    vFee = new com.welvidex.feecalc.busobj.VehicleFee();
                    vBase = new com.welvidex.feecalc.busobj.VehicleBase();
                    int numberOfRecords = rs.RecordsAffected;
                    // The raw body style goes into OriginalVehicleType before any mapping, so a TR
                    // vehicle keeps TR there while its working type becomes TK.
                    string vehicleType = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                    vBase.OriginalVehicleType = vehicleType;
                    // From here on a TR vehicle is handled as TK, both by setVehicleType and by
                    // the 3S and 5S test below.
                    if (StringUtils.equalsIgnoreCase(vehicleType, com.welvidex.feecalc.constants.VehicleTypes.TR))
                    {
                        vehicleType = VehicleTypes.TK;
                    }
                    setVehicleType(vBase, vehicleType);
                    // Only 3S and 5S vehicles get a next fee calculation year. A null column
                    // becomes an empty string, and other types leave it unset.
                    if (vehicleType.Equals("3S") || vehicleType.Equals("5S"))
                    {
                        vBase.setNextFeeCalcYear(rs.GetValue(rs.GetOrdinal("TRL_LST_FEE_CCYY")) == DBNull.Value ? "" : rs.GetValue(rs.GetOrdinal("TRL_LST_FEE_CCYY")).ToString());
                    }
                    // ELite Change : New Bonus fields added for back fees
                    vBase.setBackFeeWeight(rs.GetInt32(rs.GetOrdinal("BACK_WEIGHT_Q")));
                    // Back-fee month is read as a 16-bit column and back-fee weight as a 32-bit
                    // column. GetInt16 and GetInt32 need a non-null value, so a null in either
                    // column aborts the read.
                    vBase.setBackFeeMonth(rs.GetInt16(rs.GetOrdinal("BACK_MONTH_Q")));
                    // Personalised plate applicable for this service types
                    if (StringUtils.equalsIgnoreCaseOr(supplementType, "AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV"))
                    {
                        // The personalised plate number is read only for the listed supplement
                        // types, compared without regard to case. Every other type leaves it
                        // unset.
                        vBase.setPersonalisedPlateNumber(rs.GetValue(rs.GetOrdinal("PLATE_NBR")) == DBNull.Value ? "" : rs.GetValue(rs.GetOrdinal("PLATE_NBR")).ToString());
                    }
                    // ADM_F is read again further down into the same setter. Both reads come from
                    // the same column, so the value is unchanged.
                    vBase.setAdmFlag(rs.GetString(rs.GetOrdinal("ADM_F")));
                    // A null invoice date becomes DateTime.MinValue, and Convert.ToDateTime
                    // returns a boxed DateTime as it is. Callers must treat MinValue as "no date".
                    vBase.setTrailerBillReceiptDate(Convert.ToDateTime(rs.GetValue(rs.GetOrdinal("TRL_FEE_INV_DT")) == DBNull.Value ? DateTime.MinValue : rs.GetValue(rs.GetOrdinal("TRL_FEE_INV_DT"))));
                    vBase.setStickerType(rs.GetValue(rs.GetOrdinal("STKR_TYPE")) == DBNull.Value ? "" : rs.GetValue(rs.GetOrdinal("STKR_TYPE")).ToString());
                    vBase.setStickerCCYY(rs.GetValue(rs.GetOrdinal("STKR_CCYY")) == DBNull.Value ? "" : rs.GetValue(rs.GetOrdinal("STKR_CCYY")).ToString());
                    // Columns read straight through GetString, as here, must be non-null. Only the
                    // columns wrapped in a DBNull test get an empty string or MinValue instead.
                    vBase.setCountryPlateNumber(rs.GetString(rs.GetOrdinal("CNTY_PLATE_NBR")));
                    vBase.setCountryPlateType(rs.GetString(rs.GetOrdinal("CNTY_PLATE_TYPE")));
                    vBase.setCreditMmNumber(getShortValue(rs, "CREDIT_MM_NBR"));
                    vBase.setCountyWeight(rs.GetInt32(rs.GetOrdinal("CNTY_WGT")));
                    // The two charge-replacement flags are read only outside audit and
                    // error-correction runs, through the getStringValue helper, so audit rows
                    // leave them unset.
                    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                    {
                        vBase.setChargeReplateVehiclePermitFlag(getStringValue(rs, "CHRG_RPL_VEH_PER_IND"));
                        vBase.setChargeReplaceValidationSticker(getStringValue(rs, "CHRG_RPL_VEH_STKR_IND"));
                    }
                    // VEH_ID is an integer column turned into a trimmed string for the vehicle
                    // base and for the helper lookups. It is parsed back to an int below for
                    // getOldVehicles_AMF.
                    string vehIdString = System.Convert.ToString(rs.GetInt32(rs.GetOrdinal("VEH_ID")));
                    vBase.setVehicleId(vehIdString.Trim());
                    string vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                    vBase.setVin(vin.Trim());
                    // Payment type is fixed at "F" for every vehicle read here.
                    vBase.setPaymentType("F");
                    vBase.setPlateReturnedFlag(rs.GetValue(rs.GetOrdinal("PLATE_RETURNED_F")) == DBNull.Value ? "" : rs.GetValue(rs.GetOrdinal("PLATE_RETURNED_F")).ToString());
                    // A null deletion date becomes DateTime.MinValue. Here the DBNull test comes
                    // before the conversion, while the invoice date above converts after the test.
                    vBase.setDeletionDate(rs.GetValue(rs.GetOrdinal("DELETE_DT")) == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs.GetValue(rs.GetOrdinal("DELETE_DT"))));
                    int vehId = Convert.ToInt32(vehIdString);
                    int regId = rs.GetInt32(rs.GetOrdinal("REG_ID"));
                    vBase.setRegId(regId);
                    int noOfSeats = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("SEATS_Q")));
                    vBase.setSeats(noOfSeats);
                    decimal factoryPrice = getDecimalValue(rs, "FACTORY_M");
                    // Factory price is stored as double and the purchase prices as float, so the
                    // decimal column values are narrowed on the way in.
                    vBase.setFactoryPrice(Convert.ToDouble(factoryPrice));
                    decimal purchasePriceInUSD = getDecimalValue(rs, "PURCH_M_USD");
                    vBase.setPurchasePrice((float)purchasePriceInUSD);
                    decimal purchasePriceInCAD = getDecimalValue(rs, "PURCH_M_CAD");
                    vBase.setPurchasePriceCad((float)purchasePriceInCAD);
                    // PURCHASE_D must be non-null. GetDateTime raises an exception on a null
                    // value.
                    System.DateTime purchaseDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("PURCHASE_D")));
                    vBase.setPurchaseDate(purchaseDate);
                    int grossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                    vBase.setGrossWeight(grossWeight);
                    int unladenWeight = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    // The column value is taken as kilograms. The base keeps the pound figure from
                    // FeeUtil.convertKgToLb as the unladen weight and the original figure as the
                    // weight in kilograms.
                    vBase.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeight));
                    vBase.setUnladenWeightInKg(unladenWeight);
                    string fuelType = rs.GetString(rs.GetOrdinal("FUEL_TYPE_I"));
                    vBase.setFuelType(fuelType);
                    // MODEL_CCYY is a text column parsed as an integer. A non-numeric value raises
                    // a FormatException that ends the whole read.
                    int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                    vBase.setModelYear(modelYear);
                    // Axle counts and the weight group are 16-bit columns widened to int.
                    int axles = rs.GetInt16(rs.GetOrdinal("AXLES_Q"));
                    vBase.setAxels(axles);
                    int combineAxles = rs.GetInt16(rs.GetOrdinal("COMBINED_AXLES"));
                    vBase.setCombinedAxels(combineAxles);
                    int weightGrpNbr = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                    vBase.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));
                    System.DateTime feeComputationDate = DateTime.MinValue;

                    // VEH_SUPP_EFF_D becomes the fee computation date and feeds the
                    // months-entitled arithmetic below, so it must be non-null.
                    feeComputationDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    vBase.setFeeComputationDate(feeComputationDate);
                    // Every vehicle read here starts with the second-half flag set to "N".
                    vBase.setSecondHalfFlag("N");
                    string calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    vBase.setCalrarioFlag(calrarioFlag);
                    string calrarioTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    vBase.setCalrarioTrailerFlag(calrarioTrailerFlag);
                    // RALROREL START
                    string ralrorelSpecialTrackIndicator = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vBase.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);
                    // RALROREL END
                    // CALRARIO START
                    string calrarioSpecialTruckIndicator = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vBase.setCalrarioSpecialTrackIndicator(calrarioSpecialTruckIndicator);
                    // CALRARIO END
                    string mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    vBase.setMcoFlag(mcoFlag);
                    // This overwrites the plate returned flag set earlier; like that read it
                    // treats a null column as an empty string.
                    string plateReturnedFlag = rs.GetValue(rs.GetOrdinal("PLATE_RETURNED_F")) == DBNull.Value ? "" : rs.GetValue(rs.GetOrdinal("PLATE_RETURNED_F")).ToString();
                    vBase.setPlateReturnedFlag(plateReturnedFlag);
                    string cabCardFlag = rs.GetString(rs.GetOrdinal("CAB_CARD_F"));
                    vBase.setCabCardFlag(cabCardFlag);
                    string admFlag = rs.GetString(rs.GetOrdinal("ADM_F"));
                    vBase.setAdmFlag(admFlag);

                    // The transfer-from fleet number comes from a 16-bit column and is stored as
                    // text on the VehicleFee, not on the vehicle base, as is the transfer plate
                    // number.
                    string xferFromFleetNbr = System.Convert.ToString(rs.GetInt16(rs.GetOrdinal("XFR_FRM_FLT_NBR")));// Changes for
                                                                                                                     // EA0008557
                    vFee.setTransferFromFleetNumber(xferFromFleetNbr);//Changes for EA0008557
                    
                    string xferFromPlateNbr = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    vFee.setTransferFromPlateNumber(xferFromPlateNbr);
                    // The raw service type decides the AFF skip and the combined-supplement
                    // branches. A trimmed copy is what gets stored on the VehicleFee.
                    serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vFee.setServiceType(serviceType.Trim());
                    // AFF rows end here. Nothing further is read for them, no helper lookup runs,
                    // and they are not added to the returned list.
                    if (StringUtils.equalsIgnoreCase(serviceType, "AFF"))
                    {
                        // For Change Carrier - AFF occured within 30 days grace period need to skip.
                    }
                    else
                    {
                        //Calculate months entitled here
                        int feeCompMonth = feeComputationDate.Month;
                        int feeCompYear = feeComputationDate.Year;
                        int totalMonth = 0;
                        // Deleted vehicles are entitled to one month fewer than other service
                        // types, because the effective month itself is not counted.
                        if (vFee.getServiceType().Equals(SupplementServiceTypes.DELETE_VEHICLE))
                        {
                            // Example for a delete: expiry month 6 of year Y+1 and an effective
                            // month of 3 in year Y give 6 + 12 − 3 = 15 months.
                            totalMonth = fleetExpMM + (fleetExpCCYY - feeCompYear) * 12 - feeCompMonth;
                        }
                        else
                        {
                            // Example for any other service: the same expiry month 6 of year Y+1
                            // and effective month 3 of year Y give 6 + 12 + 1 − 3 = 16 months,
                            // counting the effective month itself.
                            totalMonth = fleetExpMM + (fleetExpCCYY - feeCompYear) * 12 + 1 - feeCompMonth;
                        }
                        logger.Debug("feeCompdate : " + feeComputationDate.ToString());
                        logger.Debug("effMonth : " + feeCompMonth.ToString());
                        logger.Debug("effYear : " + feeCompYear.ToString());
                        logger.Debug("totalMonth : " + totalMonth.ToString());
                        vBase.setMonths(totalMonth);
                        // Read only for rows that are not skipped. The add-with-transfer branch
                        // below relies on it.
                        transId = rs.GetInt32(rs.GetOrdinal("SERVICE_TRANS_ID"));
                        string personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F")); // Service trans table
                        //flag
                        vBase.setPersonalizedFlag(personalizedFlag);
                        string distinctFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F")); // Service trans table
                        //flag
                        vBase.setDistinctiveTagFlag(distinctFlag);
                        string citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));// Service trans table flag
                        vBase.setCitationFlag(citationFlag);
                        string changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));// Service trans table flag
                        vBase.setChangeOwnerFlag(changeOwnerFlag);
                        string replaceTag = "N";
                        string newPlate = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));// Service trans table flag
                        string xferFromPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                        // Replace tag becomes "Y" only when NEW_PLATE_F is exactly "Y", a
                        // case-sensitive match. Any other value leaves "N".
                        if (newPlate != null && newPlate.Equals("Y"))
                        {
                            replaceTag = "Y";
                        }
                        vBase.setReplaceTag(replaceTag);
                        // Always set the value to N during fee calc
                        string penaltyFlag = "N";//RegularFeeMgr reads from Service_Type
                        vBase.setPenaltyFlag(penaltyFlag);
                        // Audit and error-correction runs attach the vehicle's fee list from
                        // getVehicleFeeList, looked up by the trimmed vehicle id string.
                        if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                        {
                            VehicleFeeList vehicleFeeListFromServiceTransAudit = getVehicleFeeList(query, vehIdString);
                            logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + vehicleFeeListFromServiceTransAudit);
                            vBase.setVehicleFeeList(vehicleFeeListFromServiceTransAudit);
                        }
                        // The new base is attached before the old-base branches run. Several of
                        // them copy its months value.
                        vFee.setNewVehicleBase(vBase);
                        logger.Debug("getVehicles NewVehBaseObj : " + vBase);
                        // For weight changes and carrier type changes the old base starts as a
                        // field copy of the new one. Only its dates are then replaced with
                        // historical values.
                        if (supplementType.Equals(SupplementServiceTypes.WEIGHT_CHANGE) || supplementType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                        {
                            oldVehicleBase = getVehicleCopy(vBase);
                            // WEIGHT_CHANGE
                            /*
                            * According to the requirement, the varable holds the old vehicle details WRT weight change and CHC 
                            */
                            System.DateTime suppEffDtWhenAdded = getVehSupEffDtForWgtChange(query, vehIdString);
                            // Only the fee computation date is replaced. Months and every other
                            // copied value stay as read for the new vehicle.
                            oldVehicleBase.setFeeComputationDate(suppEffDtWhenAdded);
                            System.DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehIdString);
                            oldVehicleBase.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                            vFee.setOldVehicleBase(oldVehicleBase);
                            logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + oldVehicleBase);
                        }
                        // Amend handling runs for an amend supplement, or for a combined
                        // supplement whose row service type is amend. The old base comes from
                        // getOldVehicles_AMF using the integer vehicle id.
                        if (supplementType.Equals(SupplementServiceTypes.AMEND_VEHICLE) || (supplementType.Equals(SupplementServiceTypes.COMBINED) && serviceType.Equals(SupplementServiceTypes.AMEND_VEHICLE)))
                        {
                            oldVehicleBase = new com.welvidex.feecalc.busobj.VehicleBase();
                            oldVehicleBase = getOldVehicles_AMF(query, vehId);
                            // The old base gets the new base's months entitled, so both sides of
                            // the fee comparison cover the same period.
                            int monthsEntitled = vBase.getMonths();
                            oldVehicleBase.setMonths(monthsEntitled);
                            // Changes for 100428_ELitePart2_Nov2010_CR#2 Fee processing for amended vehicles - Audit
                            System.DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehIdString);
                            oldVehicleBase.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                            // End
                            vFee.setOldVehicleBase(oldVehicleBase);
                            logger.Debug("getVehicles OldVehBaseObj for AMF : " + oldVehicleBase);
                        }
                        // For deletes there is no old base. The date the vehicle was added is set
                        // on the new base, next to the deletion-based months computed above.
                        if (supplementType.Equals(SupplementServiceTypes.DELETE_VEHICLE) || (supplementType.Equals(SupplementServiceTypes.COMBINED) && serviceType.Equals(SupplementServiceTypes.DELETE_VEHICLE)))
                        {
                            // Used in the vehicle object in which total months equal to VSED (VEH_SUPP_EFF_DT_WHEN_ADDED) - VSEF (VEH_SUPP_EFF_DT) + SE DATE based on supp num.
                            System.DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehIdString);
                            vBase.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                        }
                        // Add-with-transfer finds the old vehicle through the current row's
                        // service transaction id, not through the vehicle id.
                        if (supplementType.Equals(SupplementServiceTypes.ADD_WITH_TRANSFER))
                        {
                            oldVehicleBase = new VehicleBase();
                            // ADX
                            oldVehicleBase = getOldVehicles_ADX(query, transId);
                            int monthsEntitled = vBase.getMonths();
                            oldVehicleBase.setMonths(monthsEntitled);
                            // The effective date lookup uses the old vehicle's own id, taken from
                            // the base getOldVehicles_ADX returned, rather than the id of the
                            // vehicle being added.
                            string vehIdStr = oldVehicleBase.getVehicleId();
                            System.DateTime suppDt = getVehSupEffDtForAddWithTransfer(query, vehIdStr);
                            oldVehicleBase.setFeeComputationDate(suppDt);
                            vFee.setOldVehicleBase(oldVehicleBase);
                            logger.Debug("getVehicles OldVehBaseObj for ADX : " + oldVehicleBase);
                        }
                        logger.Debug("getVehicles VehicleFee Obj : " + vFee);
                        // Only rows that reach this point, meaning every non-AFF row, are
                        // returned.
                        vehFeeVector.Add(vFee);
                        rowCount++;
                    }
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                // Both catch blocks pass the exception on to the caller. Cleanup is left to the
                // finally block.
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on normal completion, on an exception and on the early getVehicles_FTF
                // return alike. When that early return happens the reader has not been opened.
                disConnect(rs,stmt, conn);
            }
            // List order follows the order in which the procedure returned the rows.
            return vehFeeVector;
        }

        /*
        * Get new VehicleBase object cloned information
        */
        private VehicleBase getVehicleCopy(VehicleBase vehBaseObj)
        {
            // Copies a fixed set of values from the source into a new VehicleBase, field by field.
            // Values not listed here are not carried over: sticker, back-fee, county plate,
            // credit, county weight, deletion date, personalised plate, payment type and
            // charge-replacement values among them. A caller that needs one of them on the copy
            // must set it separately.
            VehicleBase NewvBase = new com.welvidex.feecalc.busobj.VehicleBase();
            NewvBase.setAxels(vehBaseObj.getAxels());
            NewvBase.setCalrarioFlag(vehBaseObj.getCalrarioFlag());
            NewvBase.setCalrarioTrailerFlag(vehBaseObj.getCalrarioTrailerFlag());
            NewvBase.setCombinedAxels(vehBaseObj.getCombinedAxels());
            NewvBase.setFactoryPrice(vehBaseObj.getFactoryPrice());
            // The fee computation date is copied as a DateTime through
            // getFeeComputationDateAsDate. The weight-change branch of getVehicles overwrites it
            // right after copying.
            NewvBase.setFeeComputationDate(vehBaseObj.getFeeComputationDateAsDate());
            NewvBase.setFuelType(vehBaseObj.getFuelType());
            NewvBase.setGrossWeight(vehBaseObj.getGrossWeight());
            NewvBase.setModelYear(vehBaseObj.getModelYear());
            NewvBase.setMonths(vehBaseObj.getMonths());
            NewvBase.setTrailerBillReceiptDate(vehBaseObj.getTrailerBillReceiptDate());
            // The plate returned value is read through isPlateReturnedFlag and written through
            // setPlateReturnedFlag.
            NewvBase.setPlateReturnedFlag(vehBaseObj.isPlateReturnedFlag());
            NewvBase.setPurchaseDate(vehBaseObj.getPurchaseDate());
            NewvBase.setPurchasePrice(vehBaseObj.getPurchasePrice());
            NewvBase.setPurchasePriceCad(vehBaseObj.getPurchasePriceCad());
            NewvBase.setSeats(vehBaseObj.getSeats());
            NewvBase.setUnladenWeight(vehBaseObj.getUnladenWeight());
            NewvBase.setRalrorelSpecialTrackIndicator(vehBaseObj.getRalrorelSpecialTrackIndicator());
            NewvBase.setCalrarioSpecialTrackIndicator(vehBaseObj.getCalrarioSpecialTrackIndicator());
            NewvBase.setMcoFlag(vehBaseObj.getMcoFlag());
            NewvBase.setVehicleId(vehBaseObj.getVehicleId());
            NewvBase.setRegId(vehBaseObj.getRegId());
            // Vehicle type is copied through the plain setter rather than the setVehicleType
            // helper getVehicles uses. IsWrecker is therefore copied on its own on the next line.
            NewvBase.setVehicleType(vehBaseObj.getVehicleType());
            NewvBase.IsWrecker = vehBaseObj.IsWrecker;
            NewvBase.setVin(vehBaseObj.getVin());
            NewvBase.setWeightGroupNumber(vehBaseObj.getWeightGroupNumber());
            NewvBase.setPersonalizedFlag(vehBaseObj.getPersonalizedFlag());
            NewvBase.setDistinctiveTagFlag(vehBaseObj.getDistinctiveTagFlag());
            NewvBase.setCitationFlag(vehBaseObj.getCitationFlag());
            NewvBase.setChangeOwnerFlag(vehBaseObj.getChangeOwnerFlag());
            NewvBase.setReplaceTag(vehBaseObj.getReplaceTag());
            NewvBase.setPenaltyFlag(vehBaseObj.getPenaltyFlag());
            NewvBase.setAdmFlag(vehBaseObj.getAdmFlag());
            NewvBase.setCabCardFlag(vehBaseObj.getCabCardFlag());
            // OriginalVehicleType is taken from the source's original type, so a TR source stays TR
            // in the copy.
            NewvBase.OriginalVehicleType = vehBaseObj.OriginalVehicleType;
            // The copy's identical vehicle is set to the source's vehicle id, which links the old
            // base back to the vehicle it was cloned from.
            NewvBase.setIdenticalVehicle(vehBaseObj.getVehicleId());
            NewvBase.setIdenticalVehicles(vehBaseObj.getIdenticalVehicles());
            NewvBase.setUnladenWeightInKg(vehBaseObj.getUnladenWeightInKg());//added as part of CRS
            NewvBase.IsMobileHomeTotor = vehBaseObj.IsMobileHomeTotor;//Added as part of mobile home enhancements
            NewvBase.IsSpecialMobile = vehBaseObj.IsSpecialMobile; //Added as part of mobile home enhancements
            return NewvBase;
        }


        /// <summary>
        /// The vehSuppEffDate EA0012215
        /// </summary>
        /// <param name="query"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public System.DateTime getVehSupEffDtForWgtChange(Query query, string vehId)
        {
            // Looks up one supplement effective date for a single vehicle, as the old-side date in
            // weight-change and carrier-change handling. It opens its own connection, so
            // getVehicles keeps its reader open while this runs once per matching row.
            logger.Debug("ENTRY");
            System.Data.Common.DbConnection conn = null;
            DbCommand stmt = null;
            System.Data.Common.DbDataReader rs = null;
            // Returned unchanged when the procedure yields no rows, so a vehicle with no match
            // gets the current time as its date.
            System.DateTime vehSuppEffDt = System.DateTime.Now;
            // The id is parsed before the try block. A non-numeric id raises a FormatException
            // directly, not the wrapped exception thrown below.
            int vehIdInt = Convert.ToInt32(vehId);
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int fleetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            logger.Debug("getVehSupEffDtForWgtChange --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + fleetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + " vehId : " + vehIdInt + ")");
            try
            {
                conn = getDatabaseConnectionSql();
                stmt =(DbCommand) conn.CreateCommand();
                stmt.CommandType = CommandType.StoredProcedure;
                stmt.CommandTimeout = 1200;
                DbParameter[] param = null;
                int paramCount = 0;
                // The audit procedure takes an extra correction user id, so its array has eight
                // slots against seven for the regular one.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    paramCount = 8;
                    param = new DbParameter[paramCount];
                    stmt.CommandText = E_OLD_SUP_EFFDT_FOR_WGTCHG;
                }
                else
                {
                    paramCount = 7;
                    stmt.CommandText = OLD_SUP_EFFDT_FOR_WGTCHG;
                    param = new DbParameter[paramCount];
                }
                // Every slot is created before the fixed-index assignments below, which would fail
                // on an unfilled slot.
                for (int n = 0; n < paramCount; n++)
                {
                    param[n] = stmt.CreateParameter();
                }
                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = accountNbr;
                param[1].ParameterName = getParameterString("fleetNum");
                param[1].Value = fleetNbr;
                param[2].ParameterName = getParameterString("fleetMonth");
                param[2].Value = fleetExpMM;
                param[3].ParameterName = getParameterString("fleetCCYY");
                param[3].Value = fleetExpCCYY;
                param[4].ParameterName = getParameterString("suppNum");
                param[4].Value = supplementNbr;
                // Position 5 carries the vehicle id. The first five positions match the fleet
                // parameters used by getVehicles.
                param[5].ParameterName = getParameterString("vehId");
                param[5].Value = vehIdInt;
                // Must agree with the sizing above. Audit runs put the correction user id at 6 and
                // the output code at 7, while regular runs end with the output code at 6.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    param[6].ParameterName = getParameterString("corUid");
                    param[6].Value = query.getCorUid();
                    param[7].ParameterName = getParameterString("OUT_SQLCODE");
                    param[7].Direction = ParameterDirection.Output;
                    param[7].DbType = DbType.Int32;
                }
                else
                {
                    param[6].ParameterName = getParameterString("OUT_SQLCODE");
                    param[6].Direction = ParameterDirection.Output;
                    param[6].DbType = DbType.Int32;
                }
                for (int i = 0; i < paramCount; i++)
                    stmt.Parameters.Add(param[i]);
                rs =(DbDataReader) stmt.ExecuteReader();
                // Each row overwrites the previous value, so with several rows the last one read
                // wins.
                while (rs != null && rs.Read())
                {
                    vehSuppEffDt = rs.GetDateTime(rs.GetOrdinal("SUPP_EFF_D"));
                    logger.Debug("getVehSupEffDtForWgtChange --> (SUPP_EFF_D : " + vehSuppEffDt.ToString() + " )");
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                // Database errors are logged with their stack trace and passed on to the caller.
                logger.Error(ex.StackTrace);
                throw ex;
            }
            catch (System.Exception e)
            {
                // Any other error is logged as a warning and replaced by a new Exception with a
                // fixed message. The original exception is not attached, so its details are kept
                // only in that log line.
                logger.Warn("Exception :: " + e);
                throw new System.Exception("Exception while executing the query :: " + OLD_WEIGHT_GROUP_FOR_WGTCHG);
            }
            finally
            {
                // The reader, command and connection are released whether the lookup succeeds or
                // throws.
                disConnect(rs,stmt, conn);
            }
            return vehSuppEffDt;
        }
    }
}
