/*
 * Loads the vehicle, supplement and credit data that a fee calculation needs, and writes the
 * computed base fees back. Each database method opens a connection through
 * getDatabaseConnectionSql and releases reader, command and connection through disConnect in its
 * finally block. getVehicles picks a stored procedure from the fee computation type and the
 * supplement type, and passes complete fleet transfers and renewals to getVehicles_FTF. For amend
 * and add-with-transfer rows it calls getOldVehicles_AMF or getOldVehicles_ADX, which attach the
 * vehicle's earlier state next to its new one. AUDIT and ERROR_CORRECTION runs switch to E_
 * procedures or correction tables, which take the correction id as an extra parameter. The other
 * methods run single lookups, two inserts and two updates, and keep no fields beyond the static
 * command texts and the logger.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// SQL data access for the BC fee driver.
    /// </summary>
    public class BCMCSFeeDriverDaoSql : MBMCSFeeDriverDaoSql
    {
        /// <summary>
        /// the logger
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(BCMCSFeeDriverDaoSql));

        /// <summary>
        /// Stored-procedure name, prefixed with the inherited SCHEMA_TRANS, that logVehicleBaseFee
        /// executes. The cor variant on the next line is executed by logVehicleCorBaseFee.
        /// </summary>
        private static String INSERTVEHICLEBASEFEE = SCHEMA_TRANS + ".INSERTVEHICLEBASEFEE";
        private static String INSERTVEHICLECORBASEFEE = SCHEMA_TRANS + ".INSERTVEHICLECORBASEFEE";

        /// <summary>
        /// Overridden for BC to update the condition 
        /// </summary>
        /// <param name="query"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            // Returns one VehicleFee for each kept row that the chosen procedure returns for the
            // window startIndex to endIndex. Each entry carries the new vehicle state. Weight
            // change, carrier-type change, amend and add-with-transfer supplements also get an old
            // state, filled in by further lookups for that row. The reader, command and connection
            // opened here are released in the finally block on every exit path.
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader drVeh = null;

            List<VehicleFee> lstVehicles = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase newVehBaseObj = null;
            VehicleBase oldVehBaseObj = null;

            // Service transaction id of the current row. The add-with-transfer branch passes it to
            // getOldVehicles_ADX to find the earlier vehicle record.
            int transId = 0;
            int index = 0;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            // Fleet expiry year and month. Together with each row's supplement effective date they
            // give the months count that is computed for every kept row.
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            String supplementType = query.getSupplementType();
            // Compared ignoring case against AUDIT and ERROR_CORRECTION. That comparison picks
            // between the E_ procedures and the live ones, and it decides whether corUid is sent
            // and whether the stored fee list is loaded per vehicle.
            String feeComputationType = query.getFeeComputationType();
            String svcTypeInd = null;

            logger.Debug("Start Index : " + startIndex.ToString() + " End Index: " + endIndex.ToString());
            logger.Debug("getVehicles --> (accountNbr : " + accountNbr.ToString()
                                    + " fleetNbr : " + fleetNbr.ToString()
                                    + " flteetExpCCYY : " + flteetExpCCYY.ToString()
                                    + " fleetExpMM : " + fleetExpMM.ToString()
                                    + " supplementNbr : " + supplementNbr.ToString()
                                    + " supplementType : " + supplementType + ")");

            try
            {

                // The connection and command are opened before the procedure is chosen. So the FTF
                // branch, which returns early, still passes through the finally block, which hands
                // them to disConnect.
                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
                DbParameter[] parameters = null;
                int parmLen = 0;
                // Audit and error-correction runs use the E_ procedures, which take the correction
                // id as an extra input. Their arrays therefore hold 9 slots against 8 for the live
                // procedures. Inside each half, the supplement type then selects ADD_JURISDICTION,
                // CHANGE_CARRIER_TYPE, the fleet transfer/renewal hand-off, or the general vehicle
                // procedure.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        // ADD_JURISDICTION is matched ignoring case. It uses the add-jurisdiction
                        // procedure for correction runs, with nine parameter slots.
                        parmLen = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_ADJ_VEHICLE_INFO;
                        parameters = new DbParameter[parmLen];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        parmLen = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_CHC_VEHICLE_INFO;
                        parameters = new DbParameter[parmLen];
                    }
                    else if ((supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || supplementType.Equals(SupplementServiceTypes.RENEWAL)) &&
                            (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {
                        // Only a FLEET_TRANSFER or RENEWAL reaches this line, and only when the
                        // old fleet base is present with a non-zero fleet number, expiry month and
                        // expiry year. These two types are compared with case-sensitive Equals,
                        // unlike the checks before them, so supplementType must be non-null by
                        // this point. The whole list then comes from getVehicles_FTF, and none of
                        // the row handling below runs.
                        lstVehicles = getVehicles_FTF(query, startIndex, endIndex);
                        return lstVehicles;
                    }
                    else
                    {
                        // Any other supplement type in an audit or correction run falls through to
                        // the general E_ vehicle procedure.
                        parmLen = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_VEHICLE_INFO;
                        parameters = new DbParameter[parmLen];
                    }
                }
                else
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        // The live branches mirror the correction ones, with 8 slots, because
                        // corUid is not sent.
                        parmLen = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.ADJ_VEHICLE_INFO;
                        parameters = new DbParameter[parmLen];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        parmLen = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.CHC_VEHICLE_INFO;
                        parameters = new DbParameter[parmLen];
                    }
                    else if ((supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || supplementType.Equals(SupplementServiceTypes.RENEWAL)) &&
                            (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {
                        lstVehicles = getVehicles_FTF(query, startIndex, endIndex);
                        return lstVehicles;
                    }
                    else
                    {
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.VEHICLE_INFO;
                        parmLen = 8;
                        parameters = new DbParameter[parmLen];
                    }
                }
                // Every slot is created from this command before any is named. The first seven
                // inputs have the same names and order in all four procedures that can be chosen,
                // so a single block fills them.
                for (int i = 0; i < parmLen; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                // Parameter names go through the inherited getParameterString. The values come
                // straight from the query, with startIndex and endIndex limiting which vehicles
                // the procedure returns.
                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNbr;
                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = fleetNbr;
                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = fleetExpMM;
                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = flteetExpCCYY;
                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = supplementNbr;
                parameters[5].ParameterName = getParameterString("startIndex");
                parameters[5].Value = startIndex;
                parameters[6].ParameterName = getParameterString("endIndex");
                parameters[6].Value = endIndex;
                // For correction runs, slot 7 is corUid and slot 8 is the Int32 OUT_SQLCODE
                // output. The live procedures put OUT_SQLCODE in slot 7. The test repeats the
                // fee-type test that sized the array, so the highest index written matches its
                // length.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    parameters[7].ParameterName = getParameterString("corUid");
                    parameters[7].Value = query.getCorUid();
                    parameters[8].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[8].Direction = System.Data.ParameterDirection.Output;
                    parameters[8].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = System.Data.ParameterDirection.Output;
                    parameters[7].DbType = System.Data.DbType.Int32;
                }
                // Parameters are added to the command only after they are all configured, in the
                // array's order.
                for (int i = 0; i < parmLen; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }
                // One execution returns every row in the window. The loop below builds a fresh
                // VehicleFee and VehicleBase per row, so no field values carry from one row to the
                // next.
                drVeh = dbCmd.ExecuteReader();

                while (drVeh != null && drVeh.Read())
                {
                    vehFeeObj = new VehicleFee();
                    newVehBaseObj = new VehicleBase();

                    int recordsAffected = drVeh.RecordsAffected;

                    #region setting data loaded from database in vehicle base object

                    //Body style should not be assigned directly to Vehbase class because some cases such as AIR, will depend on OriginalVehicleType l8r for calculating vehicle type.
                    String BodyStyle = drVeh.GetString(drVeh.GetOrdinal("BODY_STYLE_I"));
                    // setVehicleType works from the same raw BODY_STYLE_I string.
                    // OriginalVehicleType keeps it unchanged for the later vehicle-type logic.
                    newVehBaseObj.OriginalVehicleType = BodyStyle;
                    setVehicleType(newVehBaseObj, BodyStyle);
                    // Only the body styles 3S and 5S get a next fee calculation year. It is read
                    // from TRL_LST_FEE_CCYY as text, with NULL turned into an empty string; other
                    // rows keep the VehicleBase default.
                    if (BodyStyle.Equals("3S") || BodyStyle.Equals("5S"))//Added for AAC,AXT Weight fee Exemption
                    {
                        newVehBaseObj.setNextFeeCalcYear(drVeh["TRL_LST_FEE_CCYY"] == System.DBNull.Value ? "" : drVeh["TRL_LST_FEE_CCYY"].ToString());
                    }
                    // A NULL special-permit flag becomes "N", and so do NULL new-sticker and
                    // luggage-rack flags on the lines that follow. Downstream code therefore sees
                    // N rather than an empty or missing flag.
                    string splPmtFlag = drVeh["SPL_PMT_F"] == System.DBNull.Value ? "N" : drVeh["SPL_PMT_F"].ToString();
                    newVehBaseObj.SpecialPermitFlag = splPmtFlag;
                    string newStickerFlag = drVeh["NEW_STKR_F"] == System.DBNull.Value ? "N" : drVeh["NEW_STKR_F"].ToString();
                    newVehBaseObj.NewStickerFlag = newStickerFlag;
                    string sLuggageRack = drVeh["LUGGAGE_F"] == System.DBNull.Value ? "N" : drVeh["LUGGAGE_F"].ToString();
                    newVehBaseObj.LuggageRack = sLuggageRack;

                    // Back-fee weight, month and penalty date go through the inherited getIntValue
                    // and getDateTimeValue helpers rather than typed getters. How these helpers
                    // treat NULL is decided there.
                    newVehBaseObj.setBackFeeWeight(getIntValue(drVeh, "BACK_WEIGHT_Q"));
                    newVehBaseObj.setBackFeeMonth(getIntValue(drVeh, "BACK_MONTH_Q"));
                    newVehBaseObj.setBackFeePenaltyDt(getDateTimeValue(drVeh, "BCK_FEE_PENALTY_DT"));

                    // The personalised plate number is read only for these seven supplement types,
                    // compared ignoring case. For any other type it keeps the VehicleBase default;
                    // a NULL column becomes an empty string.
                    if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] { "AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV" }))
                    {
                        newVehBaseObj.setPersonalisedPlateNumber(drVeh["PLATE_NBR"] == System.DBNull.Value ? "" : drVeh["PLATE_NBR"].ToString());
                    }

                    //set flag for handling ADM condition
                    String admFlag = drVeh.GetString(drVeh.GetOrdinal("ADM_F"));
                    newVehBaseObj.setAdmFlag(admFlag);

                    //Trailer Bill- Receipt Date
                    newVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(drVeh["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : drVeh["TRL_FEE_INV_DT"]));

                    // The sticker year is kept as text, and NULL becomes an empty string.
                    // getVehicles_FTF later copies this value onto the old state explicitly.
                    newVehBaseObj.setStickerCCYY((drVeh["STKR_CCYY"] == System.DBNull.Value ? "" : drVeh["STKR_CCYY"].ToString()));
                    // CNTY_PLATE_NBR and CNTY_PLATE_TYPE are read with GetString, which throws on
                    // NULL, so the procedure has to return a value in both columns for every row.
                    newVehBaseObj.setCountryPlateNumber(drVeh.GetString(drVeh.GetOrdinal("CNTY_PLATE_NBR")));
                    newVehBaseObj.setCountryPlateType(drVeh.GetString(drVeh.GetOrdinal("CNTY_PLATE_TYPE")));
                    // The credit month number goes through getIntValue here, while getVehicles_FTF
                    // reads the same column with getShortValue.
                    newVehBaseObj.setCreditMmNumber(getIntValue(drVeh, "CREDIT_MM_NBR"));


                    // The sticker-fee and temporary-authority override flags go through
                    // getStringValue, so the inherited helper decides what a NULL becomes.
                    newVehBaseObj.OverrideStickerFee = getStringValue(drVeh, "STKR_FEE_OVERRIDE_F");
                    newVehBaseObj.OverrideTAFee = getStringValue(drVeh, "TEMP_AUTH_FEE_OVERRIDE_F");

                    // County weight and county code are read for every row, before the AFF test,
                    // even though an AFF row is not kept.
                    newVehBaseObj.setCountyWeight(getIntValue(drVeh, "CNTY_WGT"));
                    newVehBaseObj.setCountyCd(getStringValue(drVeh, "COUNTY_CD"));

                    //if using a number i will get an error message like Unable to cast object of type 'System.Int16' to type 'System.Int32'
                    String vehId = Convert.ToString(getIntValue(drVeh, "VEH_ID"));
                    // The id is stored trimmed, as text. vehIdInt parses it back to int for the
                    // amend lookup, while the fee-list, weight-change and when-added lookups take
                    // this text form.
                    newVehBaseObj.setVehicleId(vehId.Trim());

                    // VIN_I is read with GetString and trimmed before it is stored.
                    // getVehicles_FTF stores it untrimmed.
                    String vin = drVeh.GetString(drVeh.GetOrdinal("VIN_I"));
                    newVehBaseObj.setVin(vin.Trim());

                    // First assignment of the plate-returned flag, with NULL turned into an empty
                    // string. A later line sets it again from the same column with GetString.
                    newVehBaseObj.setPlateReturnedFlag((drVeh["PLATE_RETURNED_F"] == System.DBNull.Value ? "" : drVeh["PLATE_RETURNED_F"].ToString()));

                    // A NULL deletion date becomes DateTime.MinValue; otherwise the value is
                    // converted with Convert.ToDateTime.
                    newVehBaseObj.setDeletionDate(drVeh["DELETE_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(drVeh["DELETE_DT"]));
                    // Integer form of the id. getOldVehicles_AMF needs it as int.
                    int vehIdInt = Convert.ToInt32(vehId);

                    int regID = getIntValue(drVeh, "REG_ID");
                    newVehBaseObj.setRegId(regID);

                    int iSeats = getIntValue(drVeh, "SEATS_Q");
                    newVehBaseObj.setSeats(iSeats);

                    // Factory price arrives through getDoubleValue here. The FTF and old-state
                    // readers take it through getDecimalValue instead.
                    newVehBaseObj.setFactoryPrice(getDoubleValue(drVeh, "FACTORY_M"));

                    DateTime purchaseDate = getDateTimeValue(drVeh, "PURCHASE_D");
                    newVehBaseObj.setPurchaseDate(purchaseDate);

                    // PURCHASE_M and PURCHASE_M_CAD are read with GetDecimal, which throws on
                    // NULL. Both are narrowed to float when stored, so only about seven
                    // significant digits survive: 12345678.91 is stored as 12345679.
                    decimal purPriceInDecimal = drVeh.GetDecimal(drVeh.GetOrdinal("PURCHASE_M"));
                    newVehBaseObj.setPurchasePrice((float)purPriceInDecimal);

                    // The Canadian-dollar purchase price is read here, and setPurchasePriceCad
                    // stores it as a float a few lines further on.
                    decimal purPriceCadDec = drVeh.GetDecimal(drVeh.GetOrdinal("PURCHASE_M_CAD"));

                    com.welvidex.feecalc.busobj.Query queryObj = new Query();
                    queryObj.setInvoiceDate(purchaseDate);
                    newVehBaseObj.setPurchasePriceCad((float)purPriceCadDec);

                    int grossWeight = getIntValue(drVeh, "GROSS_WEIGHT_Q");
                    newVehBaseObj.setGrossWeight(grossWeight);

                    int unladenWeight = getIntValue(drVeh, "UNLADEN_WEIGHT_Q");
                    // The unladen weight column is taken as kilograms. The kilogram figure is kept
                    // on its own, and FeeUtil.convertKgToLb supplies the figure stored as the main
                    // unladen weight.
                    newVehBaseObj.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeight));
                    newVehBaseObj.setUnladenWeightInKg(unladenWeight);

                    String fuelType = Convert.ToString(drVeh.GetString(drVeh.GetOrdinal("FUEL_TYPE_I")));
                    // This goes to the class's own setFuelType override, which folds two hybrid
                    // codes into one before storing.
                    setFuelType(newVehBaseObj, fuelType);

                    int modelYear = getIntValue(drVeh, "MODEL_CCYY");
                    // MODEL_CCYY goes through getIntValue here. The FTF and old-state readers
                    // parse it from a string with Convert.ToInt32.
                    newVehBaseObj.setModelYear(modelYear);

                    int axles = getIntValue(drVeh, "AXLES_Q");
                    newVehBaseObj.setAxels(axles);

                    // Combined axles come from the COMBINED_AXLES column here. The two old-state
                    // readers read COMBINED_AXLES_Q.
                    int combinedAxles = getIntValue(drVeh, "COMBINED_AXLES");
                    newVehBaseObj.setCombinedAxels(combinedAxles);

                    // WEIGHT_GROUP_NBR is read as a short and widened to int before it is stored.
                    short wgtGrpNbr = getShortValue(drVeh, "WEIGHT_GROUP_NBR");
                    newVehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGrpNbr));

                    DateTime feeCompDate = DateTime.MinValue;
                    // VEH_SUPP_EFF_D is read without a NULL check and becomes the new state's fee
                    // computation date. Its month and year drive the months count for the row.
                    feeCompDate = drVeh.GetDateTime(Convert.ToInt32(drVeh.GetOrdinal("VEH_SUPP_EFF_D")));
                    newVehBaseObj.setFeeComputationDate(feeCompDate);

                    // Initialize the secondHalfFlag
                    newVehBaseObj.setSecondHalfFlag("N");

                    // These flag columns, like the others read with GetString in this loop, must
                    // be non-NULL in every row, or the read throws and the whole call fails.
                    String calrarioFlag = drVeh.GetString(drVeh.GetOrdinal("CALRARIO_F"));
                    newVehBaseObj.setCalrarioFlag(calrarioFlag);

                    String calrarioTrlFlag = drVeh.GetString(drVeh.GetOrdinal("CALRARIO_TRL_F"));
                    newVehBaseObj.setCalrarioTrailerFlag(calrarioTrlFlag);

                    String ralrorelTruckTypeInd = drVeh.GetString(drVeh.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    newVehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelTruckTypeInd);

                    String calrarioTruckTypeInd = drVeh.GetString(drVeh.GetOrdinal("CO_SPECIAL_TRUCK"));
                    newVehBaseObj.setCalrarioSpecialTrackIndicator(calrarioTruckTypeInd);

                    String mcoFlag = drVeh.GetString(drVeh.GetOrdinal("MCO_F"));
                    newVehBaseObj.setMcoFlag(mcoFlag);

                    String plateReturnedFlag = drVeh.GetString(drVeh.GetOrdinal("PLATE_RETURNED_F"));
                    // Replaces the plate-returned value set earlier from the same column. This
                    // read has no NULL check, so a NULL here throws.
                    newVehBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    //CabCardIssueRqHandler--added for termination of cab card handling
                    String cabCardFlag = drVeh.GetString(drVeh.GetOrdinal("CAB_CARD_F"));
                    newVehBaseObj.setCabCardFlag(cabCardFlag);

                    //CabCardIssueRqHandler--added for termination of cab card handling
                    DateTime cabCardIssueDt = getDateTimeValue(drVeh, "CAB_CARD_ISSUE_DT");
                    newVehBaseObj.setCabCardIssueDt(cabCardIssueDt);

                    //set flag for handling ADM condition
                    String admFlag1 = drVeh.GetString(drVeh.GetOrdinal("ADM_F"));
                    newVehBaseObj.setAdmFlag(admFlag1);

                    #endregion

                    #region setting data loaded from database in vehicle fee object
                    // setting the transfer plate and transfer from fleet
                    String transferFromFleetNbr = Convert.ToString(getShortValue(drVeh, "XFR_FRM_FLT_NBR"));
                    // The transfer-from fleet number is read as a short and kept as text on the
                    // VehicleFee. The transfer plate number next to it also feeds the replace-tag
                    // test.
                    vehFeeObj.setTransferFromFleetNumber(transferFromFleetNbr);
                    String transferFromPlateNbr = drVeh.GetString(drVeh.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(transferFromPlateNbr);

                    // Get the service type
                    svcTypeInd = drVeh.GetString(drVeh.GetOrdinal("SERVICE_TYPE_I"));

                    // The service type read here decides whether the row is kept. A row whose type
                    // equals AFF, ignoring case, falls into an empty branch and is never added to
                    // the result. The returned list can therefore be shorter than the number of
                    // rows read.
                    vehFeeObj.setServiceType(svcTypeInd);
                    #endregion
                    // AFF service type vehicles are skipped
                    if (StringUtils.equalsIgnoreCase(svcTypeInd, "AFF")) {

                    } else {

                        #region Calculating the Months
                        //calculate the months left
                        int effMonth = feeCompDate.Month;
                        int effYear = feeCompDate.Year;
                        int totalMonth = 0;

                        // Counts the months from the effective month to the fleet expiry month,
                        // both ends included. A row whose own service type is DELETE_VEHICLE
                        // leaves out the effective month. Example: expiry month 3 of year Y+1 and
                        // effective month 10 of year Y give 3 + 12 + 1 - 10 = 6, or 5 for a
                        // delete. An effective date after expiry gives zero or less, stored as is.
                        if (vehFeeObj.getServiceType().Equals(SupplementServiceTypes.DELETE_VEHICLE))
                            totalMonth = fleetExpMM + (flteetExpCCYY - effYear) * 12 - effMonth;
                        else
                            totalMonth = fleetExpMM + (flteetExpCCYY - effYear) * 12 + 1 - effMonth;

                        logger.Debug("feeCompdate : " + feeCompDate.ToString());
                        logger.Debug("effMonth : " + effMonth.ToString());
                        logger.Debug("effYear : " + effYear.ToString());
                        logger.Debug("totalMonth : " + totalMonth.ToString());
                        // The months count is stored on the new state. The AMF and ADX blocks
                        // later copy it onto the old state.
                        newVehBaseObj.setMonths(totalMonth);
                        #endregion

                        #region setting data loaded from database in vehicle fee object

                        // This row's service transaction id. Only the add-with-transfer block uses
                        // it, as the key for getOldVehicles_ADX.
                        transId = getIntValue(drVeh, "SERVICE_TRANS_ID");

                        String personalizedFlag = drVeh.GetString(drVeh.GetOrdinal("PERSONALIZED_F"));
                        newVehBaseObj.setPersonalizedFlag(personalizedFlag);

                        //set the distinctive tag flag
                        String distinctiveTagFlag = drVeh.GetString(drVeh.GetOrdinal("DISTINCTIVE_TAG_F"));
                        newVehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                        //set the citation flag
                        String citationFlag = drVeh.GetString(drVeh.GetOrdinal("CITATION_F"));
                        newVehBaseObj.setCitationFlag(citationFlag);

                        String chgOwnerFlag = drVeh.GetString(drVeh.GetOrdinal("CHNG_OWNER_F"));
                        newVehBaseObj.setChangeOwnerFlag(chgOwnerFlag);

                        String replaceTag = "N";
                        // NEW_PLATE_F is stored as read and also feeds the replace-tag test a few
                        // lines further on.
                        String newPlateFlag = drVeh.GetString(drVeh.GetOrdinal("NEW_PLATE_F"));
                        newVehBaseObj.NewPlateF = newPlateFlag;

                        String tearInd = drVeh.GetString(drVeh.GetOrdinal("TMP_AUTH_F"));
                        newVehBaseObj.TearInd = tearInd;
                        
                        String lienHolder = getStringValue(drVeh, "LIEN_HOLDER");
                        newVehBaseObj.LienHolder = lienHolder;

                        String transferPlateType = drVeh.GetString(drVeh.GetOrdinal("XFR_PLATE_TYPE"));
                        // The replace tag becomes Y only when the new-plate flag is exactly "Y"
                        // (case-sensitive) and both the transfer plate number and the transfer
                        // plate type are non-blank after trimming. Any other combination leaves it
                        // N.
                        if (newPlateFlag != null && newPlateFlag.Equals("Y") && transferFromPlateNbr != null &&
                            transferFromPlateNbr.Trim().Length > 0 && transferPlateType != null && transferPlateType
                                .Trim().Length > 0)
                        {
                            replaceTag = "Y";
                        }

                        newVehBaseObj.setReplaceTag(replaceTag);

                        // The penalty flag starts as N for every kept row. Nothing in this method
                        // sets it otherwise.
                        String penaltyFlag = "N";
                        newVehBaseObj.setPenaltyFlag(penaltyFlag);

                        // The non-use flag goes through getStringValue, so the helper decides the
                        // value for a NULL column.
                        newVehBaseObj.NonUseF = getStringValue(drVeh, "NON_USE_F");

                        #region setting vehicle fee details

                        // For audit and correction runs, each kept vehicle also gets its stored
                        // fee list from getVehicleFeeList, keyed by the text vehicle id. That is
                        // one extra lookup per row while this reader is still open.
                        if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                        {
                            VehicleFeeList vehicleFeeList = getVehicleFeeList(query, vehId);
                            logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + vehicleFeeList);
                            newVehBaseObj.setVehicleFeeList(vehicleFeeList);
                        }

                        // The base-jurisdiction credit waive flag is read with GetString and so
                        // must be non-NULL. The distance and distance type next to it go through
                        // the helpers.
                        newVehBaseObj.BaseJurCreditWaiveF = drVeh.GetString(drVeh.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                        newVehBaseObj.Distance = getIntValue(drVeh, "MLG");
                        newVehBaseObj.DistanceType = getStringValue(drVeh, "MLG_TYPE_IND");

                        // The operation type code, owner name, the two plate-fee override flags
                        // and the exit-tax and MJV fields all go through getStringValue onto the
                        // new state.
                        newVehBaseObj.VehOperationTypeInd = getStringValue(drVeh, "OPERATION_TYPE_CD");

                        newVehBaseObj.OwnerName = getStringValue(drVeh, "OWNER_NAME");
                        newVehBaseObj.OverrideSecondPlateFee = getStringValue(drVeh, "SECOND_PLATE_FEE_OVERRIDE_F");  //Added for BC-11
                        newVehBaseObj.OverridePlateFee = getStringValue(drVeh, "PLATE_FEE_OVERRIDE_F");
                        newVehBaseObj.ExitTaxApplicable = getStringValue(drVeh, "APPLICABLE_EXIT_TAX");
                        newVehBaseObj.OwnerCustNbr = getStringValue(drVeh, "OWNER_CUST_NBR");
                        newVehBaseObj.VehOwnerChangeAmend = getStringValue(drVeh, "VEH_OWNER_CHANGE");
                        newVehBaseObj.ExitTaxResponsibility = getStringValue(drVeh, "EXIT_TAX_RESPONSIBILITY");
                        newVehBaseObj.UseMJVTax = getStringValue(drVeh, "USE_MJV_CREDIT");
                        // Traded IN
                        if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] { SupplementServiceTypes.ADD_WITH_TRANSFER,
                            SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.COMBINED }))
                        {
                            // The trade-in flag is read only for add-with-transfer, delete,
                            // renewal and combined supplements. Otherwise TradeInF keeps its
                            // default, and the add-with-transfer block copies whichever value it
                            // has onto the old state for the British Columbia jurisdiction.
                            newVehBaseObj.TradeInF = getStringValue(drVeh, "TRADE_IN_F");
                        }
                        // Owner type is read for every kept row.
                        newVehBaseObj.OwnerType = getStringValue(drVeh, "OWNER_TYPE");


                        // The new state is attached only after all of its fields are set. The
                        // old-state blocks that follow read from it: the copy, the months count
                        // and the trade-in flag.
                        vehFeeObj.setNewVehicleBase(newVehBaseObj);
                        logger.Debug("getVehicles NewVehBaseObj : " + newVehBaseObj);
                        #endregion
                        //assigning old Vehicle Base Object if it is WEIGHT_CHANGE OR CHANGE_CARRIER_TYPE
                        if (supplementType.Equals(SupplementServiceTypes.WEIGHT_CHANGE)
                                || supplementType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                        {
                            #region WgtChg
                            // Weight and carrier-type changes start the old state from
                            // getVehicleCopy of the finished new state. They then replace its fee
                            // computation date with the date returned by
                            // getVehSupEffDtForWgtChange and record the date the vehicle was
                            // added.
                            oldVehBaseObj = getVehicleCopy(newVehBaseObj);

                            //Added for BC-MF implementation-Issue#7
                            DateTime vehSuppEffDt = getVehSupEffDtForWgtChange(query, vehId);

                            // Re-applies this class's fuel-type mapping to the fuel code now held
                            // by the old state.
                            setFuelType(oldVehBaseObj, oldVehBaseObj.getFuelType());

                            //Added for BC-MF impelmentation-Issue#7
                            oldVehBaseObj.setFeeComputationDate(vehSuppEffDt);
                            //added to find out the old update in VSRS for defect 62-306 6/16/2016
                            DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehId);
                            // getVehSupEffDtWhenAdded uses the same query and text vehicle id here
                            // as in the amend block.
                            oldVehBaseObj.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                            // The three old-state blocks are separate if statements. If more than
                            // one matched, the last setOldVehicleBase call would decide the old
                            // state.
                            vehFeeObj.setOldVehicleBase(oldVehBaseObj);

                            logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + oldVehBaseObj);
                            #endregion
                        }

                        // If it is AMF, call a new routine and fill the old vehicle base obj
                        if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME })
                                || supplementType.Equals(SupplementServiceTypes.COMBINED) && svcTypeInd.Equals(SupplementServiceTypes.AMEND_VEHICLE))
                        {
                            #region AMF  
                            // Reached for AMEND_VEHICLE or AME supplements (case ignored), or for
                            // a COMBINED supplement whose row service type is AMEND_VEHICLE. The
                            // && binds tighter than ||. The earlier state comes from
                            // getOldVehicles_AMF, which is called with the integer id.
                            oldVehBaseObj = new VehicleBase();
                            oldVehBaseObj = getOldVehicles_AMF(query, vehIdInt);
                            // getOldVehicles_AMF computed months from the older supplement's
                            // effective date. That value is replaced by the new state's months, so
                            // old and new carry the same count.
                            int months = newVehBaseObj.getMonths();
                            oldVehBaseObj.setMonths(months);
                            
                            // The when-added date is looked up with the text id, the same way as
                            // in the weight-change block.
                            DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehId);
                            oldVehBaseObj.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                            
                            // The amend old state is attached here. It overwrites any old state
                            // set by the weight-change block if both matched.
                            vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                            logger.Debug("getVehicles OldVehBaseObj for AMF : " + oldVehBaseObj);
                            #endregion
                        }

                        // If it is ADX, call a new routine and fill the old vehicle base obj
                        if (supplementType.Equals(SupplementServiceTypes.ADD_WITH_TRANSFER)
                                || supplementType.Equals(SupplementServiceTypes.COMBINED) &&
                                svcTypeInd.Equals(SupplementServiceTypes.TRF))
                        {
                            #region ADF
                            // Reached for an add-with-transfer supplement, or for a COMBINED
                            // supplement whose row service type is TRF (&& binds tighter than ||).
                            // The earlier record is found by this row's transaction id, not by
                            // vehicle id.
                            oldVehBaseObj = new VehicleBase();
                            oldVehBaseObj = getOldVehicles_ADX(query, transId);
                            int months = newVehBaseObj.getMonths();
                            oldVehBaseObj.setMonths(months);
                            // Only when the query's base jurisdiction equals
                            // Jurisdictions.BRITISH_COLUMBIA. NewSupEffDate keeps the fee
                            // computation date that getOldVehicles_ADX returned, captured before
                            // it is replaced further down, and the trade-in flag is copied from
                            // the new state.
                            if (query.getBaseJurisdiction().Equals(Jurisdictions.BRITISH_COLUMBIA))
                            {
                                oldVehBaseObj.NewSupEffDate = oldVehBaseObj.getFeeComputationDateAsDate();
                                oldVehBaseObj.TradeInF = newVehBaseObj.TradeInF;
                            }
                            // The vehicle id comes from the earlier record's VEH_ID as read by
                            // getOldVehicles_ADX, not from the current row. That id keys the
                            // add-with-transfer date lookup.
                            string vehIdInSrvcTyp = oldVehBaseObj.getVehicleId();
                            //Added for BC-MF impelmentation-Issue#7
                            DateTime vehSuppEffDt = getVehSupEffDtForAddWithTransfer(query, vehIdInSrvcTyp);
                            // This replaces the old state's fee computation date. NewSupEffDate,
                            // set before this line, is unaffected.
                            oldVehBaseObj.setFeeComputationDate(vehSuppEffDt);
                            vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                            logger.Debug("getVehicles OldVehBaseObj for ADX : " + oldVehBaseObj);
                            #endregion
                        }

                        logger.Debug("getVehicles VehicleFee Obj : " + vehFeeObj);
                        // Only rows outside the AFF branch are added, in the order the procedure
                        // returned them.
                        lstVehicles.Add(vehFeeObj);
                        index++;
                        #endregion
                    }
                }
            }
            catch (DbException dbe)
            {
                throw dbe;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs on every exit, including the early return to getVehicles_FTF and any
                // exception. A null reader is also passed when the procedure call itself failed.
                disConnect(drVeh, dbCmd, dbConn);
            }
            // The list holds zero or more entries and is never null on normal return.
            return lstVehicles;
        }

        /// <summary>
        /// Overridden for BC to update the condition 
        /// </summary>
        /// <param name="query"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public override List<VehicleFee> getVehicles_FTF(Query query, int startIndex, int endIndex)
        {
            // Builds the vehicle list for a fleet transfer or renewal. The procedure it calls
            // takes both the current fleet and the transfer-from fleet, read from
            // query.getOldFleetBase(), which must be non-null. getVehicles checks this before
            // delegating. Here only AUDIT selects the E_ procedure, so ERROR_CORRECTION runs use
            // the live one. Every row is kept, with no AFF test.
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader drVeh = null;

            List<VehicleFee> lstVehicles = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase newVehBaseObj = null;
            VehicleBase oldVehBaseObj = null;

            int transId = 0;
            int index = 0;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // Transfer-from fleet number, supplement number and expiry year and month, all taken
            // from the old fleet base. They fill parameter slots 7 to 10.
            int xfrFrmFltNbr = query.getOldFleetBase().getFleetNumber();
            int xfrFrmSupNbr = query.getOldFleetBase().getSupplementNumber();
            int xfrFrmFltExpCCYY = query.getOldFleetBase().getFleetExpiryYear();
            int xfrFrmFltExpMM = query.getOldFleetBase().getFleetExpiryMonth();
            String supplementType = query.getSupplementType();

            logger.Debug("getVehicles_FTF --> (accountNbr : " + accountNbr.ToString()
                                    + " fleetNbr : " + fleetNbr.ToString()
                                    + " flteetExpCCYY : " + flteetExpCCYY.ToString()
                                    + " fleetExpMM : " + fleetExpMM.ToString()
                                    + " supplementNbr : " + supplementNbr.ToString()
                                    + " supplementType : " + supplementType
                                    + " xfrFrmFltNbr : " + xfrFrmFltNbr.ToString() + ")");
            try
            {

                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                DbParameter[] parameters = null;
                dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
                int parmLen = 0;
                // AUDIT, compared ignoring case, needs 13 slots because corUid is added. All other
                // runs use 12.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT }))
                {
                    parmLen = 13;
                    dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_FTF_VEHICLE_INFO;
                    parameters = new DbParameter[parmLen];
                }
                else
                {
                    parmLen = 12;
                    dbCmd.CommandText = WVMCSFeeDriverDaoSql.FTF_VEHICLE_INFO;
                    parameters = new DbParameter[parmLen];
                }

                // All slots are created from this command before any is named, as in getVehicles.
                for (int i = 0; i < parmLen; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNbr;
                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = fleetNbr;
                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = fleetExpMM;
                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = flteetExpCCYY;
                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = supplementNbr;
                parameters[5].ParameterName = getParameterString("startIndex");
                parameters[5].Value = startIndex;
                parameters[6].ParameterName = getParameterString("endIndex");
                parameters[6].Value = endIndex;

                // Slots 7 to 10 carry the transfer-from fleet's number, supplement number, expiry
                // month and expiry year. Both procedures share this layout up to slot 10.
                parameters[7].ParameterName = getParameterString("xfrFromfleetNum");
                parameters[7].Value = xfrFrmFltNbr;
                parameters[8].ParameterName = getParameterString("xfrFromsupNum");
                parameters[8].Value = xfrFrmSupNbr;
                parameters[9].ParameterName = getParameterString("xfrFromfleetMonth");
                parameters[9].Value = xfrFrmFltExpMM;
                parameters[10].ParameterName = getParameterString("xfrFromfleetCCYY");
                parameters[10].Value = xfrFrmFltExpCCYY;

                // AUDIT ends with corUid in slot 11 and OUT_SQLCODE in slot 12. Other runs put
                // OUT_SQLCODE in slot 11, which matches the array sizes chosen earlier.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT }))
                {
                    parameters[11].ParameterName = getParameterString("corUid");
                    parameters[11].Value = query.getCorUid();
                    parameters[12].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[12].Direction = System.Data.ParameterDirection.Output;
                    parameters[12].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parameters[11].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[11].Direction = System.Data.ParameterDirection.Output;
                    parameters[11].DbType = System.Data.DbType.Int32;
                }

                for (int i = 0; i < parmLen; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }
                // One execution returns the whole window of rows. Each row becomes one VehicleFee.
                drVeh = dbCmd.ExecuteReader();

                // Most columns here are read with typed getters (GetInt16, GetInt32, GetString,
                // GetDecimal), so each must hold exactly that type and be non-NULL. getVehicles
                // reads several of the same columns through the getIntValue and getShortValue
                // helpers instead.
                while (drVeh != null && drVeh.Read())
                {
                    vehFeeObj = new VehicleFee();
                    newVehBaseObj = new VehicleBase();
                    // A fresh old state is made for each row. In non-AUDIT runs it is replaced by
                    // a copy of the finished new state near the end of the loop.
                    oldVehBaseObj = new VehicleBase();
                    // STKR_CCYY is put on the new state; the copied old state below is given it too.
                    newVehBaseObj.setStickerCCYY((drVeh["STKR_CCYY"] == System.DBNull.Value ? "" : drVeh["STKR_CCYY"].ToString()));
                    newVehBaseObj.setCountryPlateNumber(drVeh.GetString(drVeh.GetOrdinal("CNTY_PLATE_NBR")));
                    newVehBaseObj.setCountryPlateType(drVeh.GetString(drVeh.GetOrdinal("CNTY_PLATE_TYPE")));
                    // CREDIT_MM_NBR is read through getShortValue here, while getVehicles uses
                    // getIntValue.
                    newVehBaseObj.setCreditMmNumber(getShortValue(drVeh, "CREDIT_MM_NBR"));


                    newVehBaseObj.OverrideStickerFee = getStringValue(drVeh, "STKR_FEE_OVERRIDE_F");
                    newVehBaseObj.OverrideTAFee = getStringValue(drVeh, "TEMP_AUTH_FEE_OVERRIDE_F");
                    newVehBaseObj.setCountyCd(getStringValue(drVeh, "COUNTY_CD"));

                    newVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(drVeh["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : drVeh["TRL_FEE_INV_DT"]));
                    oldVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(drVeh["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : drVeh["TRL_FEE_INV_DT"]));

                    // VEH_ID must be an Int32 column here. The id is not trimmed, unlike in
                    // getVehicles.
                    String vehId = Convert.ToString(drVeh.GetInt32(drVeh.GetOrdinal("VEH_ID")));
                    newVehBaseObj.setVehicleId(vehId);
                    int vehIdInt = Convert.ToInt32(vehId);

                    String vin = drVeh.GetString(drVeh.GetOrdinal("VIN_I"));
                    // VIN_I is stored untrimmed here.
                    newVehBaseObj.setVin(vin);

                    String bodyStyle = drVeh.GetString(drVeh.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(newVehBaseObj, bodyStyle);

                    // SEATS_Q and AXLES_Q must be smallint, because GetInt16 is used on them.
                    int iSeats = drVeh.GetInt16(drVeh.GetOrdinal("SEATS_Q"));
                    newVehBaseObj.setSeats(iSeats);

                    // The factory price comes through getDecimalValue and is narrowed to float.
                    float factPrice = (float)getDecimalValue(drVeh, "FACTORY_M");
                    newVehBaseObj.setFactoryPrice(factPrice);

                    decimal purPriceInDecimal = drVeh.GetDecimal(drVeh.GetOrdinal("PURCHASE_M"));
                    newVehBaseObj.setPurchasePrice((float)purPriceInDecimal);

                    DateTime purchaseDate = getDateTimeValue(drVeh, "PURCHASE_D");
                    newVehBaseObj.setPurchaseDate(purchaseDate);

                    decimal purPriceCadDec = drVeh.GetDecimal(drVeh.GetOrdinal("PURCHASE_M_CAD"));

                    com.welvidex.feecalc.busobj.Query queryObj = new Query();
                    queryObj.setInvoiceDate(purchaseDate);

                    newVehBaseObj.setPurchasePriceCad((float)purPriceCadDec);


                    int grossWeight = drVeh.GetInt32(drVeh.GetOrdinal("GROSS_WEIGHT_Q"));
                    newVehBaseObj.setGrossWeight(grossWeight);

                    int unladenWeight = drVeh.GetInt32(drVeh.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    newVehBaseObj.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeight));
                    newVehBaseObj.setUnladenWeightInKg(unladenWeight);


                    String fuelType = Convert.ToString(drVeh.GetString(drVeh.GetOrdinal("FUEL_TYPE_I")));
                    setFuelType(newVehBaseObj, fuelType);

                    // MODEL_CCYY arrives as text and is parsed. Non-numeric text throws
                    // FormatException, which the general catch logs and replaces with a plain
                    // Exception.
                    int modelYear = Convert.ToInt32(drVeh.GetString(drVeh.GetOrdinal("MODEL_CCYY")));
                    newVehBaseObj.setModelYear(modelYear);

                    int axles = drVeh.GetInt16(drVeh.GetOrdinal("AXLES_Q"));
                    newVehBaseObj.setAxels(axles);

                    short wgtGrpNbr = drVeh.GetInt16(drVeh.GetOrdinal("WEIGHT_GROUP_NBR"));
                    newVehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGrpNbr));

                    DateTime feeCompDate = DateTime.MinValue;
                    feeCompDate = drVeh.GetDateTime(Convert.ToInt32(drVeh.GetOrdinal("VEH_SUPP_EFF_D")));
                    newVehBaseObj.setFeeComputationDate(feeCompDate);

                    //calculate the months left
                    int effMonth = feeCompDate.Month;
                    int effYear = feeCompDate.Year;
                    // Same count as the non-delete case in getVehicles, with no delete variant.
                    // Expiry month 3 of year Y+1 and effective month 10 of year Y give 3 + 12 + 1
                    // - 10 = 6.
                    int totalMonth = fleetExpMM + (flteetExpCCYY - effYear) * 12 + 1 - effMonth;
                    newVehBaseObj.setMonths(totalMonth);

                    // Initialize the secondHalfFlag
                    newVehBaseObj.setSecondHalfFlag("N");

                    String calrarioFlag = drVeh.GetString(drVeh.GetOrdinal("CALRARIO_F"));
                    newVehBaseObj.setCalrarioFlag(calrarioFlag);

                    String calrarioTrlFlag = drVeh.GetString(drVeh.GetOrdinal("CALRARIO_TRL_F"));
                    newVehBaseObj.setCalrarioTrailerFlag(calrarioTrlFlag);

                    String ralrorelTruckTypeInd = drVeh.GetString(drVeh.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    newVehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelTruckTypeInd);

                    String calrarioTruckTypeInd = drVeh.GetString(drVeh.GetOrdinal("CO_SPECIAL_TRUCK"));
                    newVehBaseObj.setCalrarioSpecialTrackIndicator(calrarioTruckTypeInd);

                    String mcoFlag = drVeh.GetString(drVeh.GetOrdinal("MCO_F"));
                    newVehBaseObj.setMcoFlag(mcoFlag);

                    String plateReturnedFlag = drVeh.GetString(drVeh.GetOrdinal("PLATE_RETURNED_F"));
                    newVehBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    String cabCardFlag = drVeh.GetString(drVeh.GetOrdinal("CAB_CARD_F"));
                    newVehBaseObj.setCabCardFlag(cabCardFlag);

                    //set flag for handling ADM condition
                    String admFlag = drVeh.GetString(drVeh.GetOrdinal("ADM_F"));
                    newVehBaseObj.setAdmFlag(admFlag);

                    // XFR_FRM_FLT_NBR must be smallint here and is kept as text on the VehicleFee.
                    String transferFromFleetNbr = Convert.ToString(drVeh.GetInt16(drVeh.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehFeeObj.setTransferFromFleetNumber(transferFromFleetNbr);
                    String transferFromPlateNbr = drVeh.GetString(drVeh.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(transferFromPlateNbr);
                    String svcTypeInd = drVeh.GetString(drVeh.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(svcTypeInd);
                    transId = drVeh.GetInt32(drVeh.GetOrdinal("SERVICE_TRANS_ID"));

                    //set the personalized flag
                    String personalizedFlag = drVeh.GetString(drVeh.GetOrdinal("PERSONALIZED_F"));
                    newVehBaseObj.setPersonalizedFlag(personalizedFlag);

                    //set the distinctive tag flag
                    String distinctiveTagFlag = drVeh.GetString(drVeh.GetOrdinal("DISTINCTIVE_TAG_F"));
                    newVehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    //set the citation flag
                    String citationFlag = drVeh.GetString(drVeh.GetOrdinal("CITATION_F"));
                    newVehBaseObj.setCitationFlag(citationFlag);

                    String chgOwnerFlag = drVeh.GetString(drVeh.GetOrdinal("CHNG_OWNER_F"));
                    newVehBaseObj.setChangeOwnerFlag(chgOwnerFlag);

                    String replaceTag = "N";
                    String newPlateFlag = drVeh.GetString(drVeh.GetOrdinal("NEW_PLATE_F"));
                    newVehBaseObj.NewPlateF = newPlateFlag;

                    string newStickerFlag = drVeh["NEW_STKR_F"] == System.DBNull.Value ? "N" : drVeh["NEW_STKR_F"].ToString();
                    newVehBaseObj.NewStickerFlag = newStickerFlag;

                    String transferPlateType = drVeh.GetString(drVeh.GetOrdinal("XFR_PLATE_TYPE"));
                    // Unlike getVehicles, the lengths are tested without trimming. A plate number
                    // or plate type made only of spaces still counts and sets the tag to Y.
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") && transferFromPlateNbr != null &&
                        transferFromPlateNbr.Length > 0 && transferPlateType != null && transferPlateType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    newVehBaseObj.setReplaceTag(replaceTag);

                    // The penalty flag starts as N for every row, as in getVehicles.
                    String penaltyFlag = "N";
                    newVehBaseObj.setPenaltyFlag(penaltyFlag);
                    //Added on 12/11-TFS #176628: To fetch real values for bca,tempauth and usemjvtax
                    newVehBaseObj.BaseJurCreditWaiveF = drVeh.GetString(drVeh.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                    newVehBaseObj.TearInd = drVeh.GetString(drVeh.GetOrdinal("TMP_AUTH_F"));
                    //Added for BC-MF Implementation
                    newVehBaseObj.Distance = getIntValue(drVeh, "MLG");
                    newVehBaseObj.DistanceType = getStringValue(drVeh, "MLG_TYPE_IND");

                    newVehBaseObj.OwnerName = getStringValue(drVeh, "OWNER_NAME");
                    newVehBaseObj.OverrideSecondPlateFee = getStringValue(drVeh, "SECOND_PLATE_FEE_OVERRIDE_F");  //Added for BC-11
                    newVehBaseObj.OverridePlateFee = getStringValue(drVeh, "PLATE_FEE_OVERRIDE_F");
                    newVehBaseObj.ExitTaxApplicable = getStringValue(drVeh, "APPLICABLE_EXIT_TAX");
                    newVehBaseObj.OwnerCustNbr = getStringValue(drVeh, "OWNER_CUST_NBR");
                    newVehBaseObj.VehOwnerChangeAmend = getStringValue(drVeh, "VEH_OWNER_CHANGE");
                    newVehBaseObj.ExitTaxResponsibility = getStringValue(drVeh, "EXIT_TAX_RESPONSIBILITY");
                    newVehBaseObj.UseMJVTax = getStringValue(drVeh, "USE_MJV_CREDIT");
                    vehFeeObj.setNewVehicleBase(newVehBaseObj);

                    logger.Debug("getVehicles_FTF --> (VEH_ID : " + vehId
                                + " VIN_I : " + vin
                                + " BODY_STYLE_I : " + bodyStyle
                                + " SEATS_Q : " + iSeats.ToString()
                                + " FACTORY_M : " + factPrice.ToString()
                                + " PURCHASE_M : " + purPriceInDecimal.ToString()
                                + " PURCHASE_M_CAD : " + purPriceCadDec.ToString()
                                + " PURCHASE_D : " + purchaseDate.ToString()
                                + " GROSS_WEIGHT_Q : " + grossWeight.ToString()
                                + " VEH_SUPP_EFF_D : " + feeCompDate.ToString()
                                + " UNLADEN_WIGHT_Q : " + unladenWeight.ToString()
                                + " FUEL_TYPE_IND : " + fuelType
                                + " MODEL_CCYY : " + modelYear.ToString()
                                + " AXLES_Q : " + axles.ToString()
                                + " WEIGHT_GROUP_NBR : " + wgtGrpNbr.ToString()
                                + " CALRARIO_F : " + calrarioFlag
                                + " CALRARIO_TRL_F : " + calrarioTrlFlag
                                + " RALROREL_SPECIAL_TRK_I : " + ralrorelTruckTypeInd
                                + " MCO_F : " + mcoFlag
                                + " PLATE_RETURNED_F : " + plateReturnedFlag
                                + " XFR_FRM_FLT_NBR : " + transferFromFleetNbr
                                + " XFR_PLATE_NBR : " + transferFromPlateNbr
                                + " SERVICE_TYPE_I : " + svcTypeInd
                                + " SERVICE_TRANS_ID : " + transId.ToString()
                                + " PERSONALIZED_F : " + personalizedFlag
                                + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                                + " CITATION_F : " + citationFlag
                                + " CHNG_OWNER_F : " + chgOwnerFlag
                                + " NEW_PLATE_F : " + newPlateFlag
                                + " XFR_PLATE_TYPE : " + transferPlateType
                                + ")");

                    // Only non-AUDIT runs build an old state. AUDIT entries leave whatever
                    // getOldVehicleBase returns by default.
                    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT }))
                    {
                        // The old state starts as getVehicleCopy of the fully built new state. The
                        // sticker year is then set on it explicitly from the new state.
                        oldVehBaseObj = getVehicleCopy(newVehBaseObj);
                        oldVehBaseObj.setStickerCCYY(newVehBaseObj.getStickerCCYY());
                        // The old weight group comes from getOldWgtGrpNbr for this vehicle in the
                        // transfer-from fleet, using that fleet's number, expiry month, expiry
                        // year and supplement. It replaces the weight group copied from the new
                        // state.
                        int oldWgtGrpNbr = getOldWgtGrpNbr(query.getCarrierAccountNumber(), query.getOldFleetBase().getFleetNumber(), query.getOldFleetBase().getFleetExpiryMonth(),
                                                                            query.getOldFleetBase().getFleetExpiryYear(), query.getOldFleetBase().getSupplementNumber(), vehIdInt, query);
                        oldVehBaseObj.setWeightGroupNumber(oldWgtGrpNbr);
                        // Re-applies the fuel-type mapping to the code copied onto the old state.
                        setFuelType(oldVehBaseObj, oldVehBaseObj.getFuelType());
                        vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                    }
                    // The null-conditional operator keeps this log line from throwing when no old
                    // state has been attached, as can happen in AUDIT runs.
                    logger.Debug("FTF vehFeeObj.getOldVehicleBase ==> " + vehFeeObj.getOldVehicleBase()?.ToString());


                    logger.Debug("!!!!! VehicleFee Obj : " + vehFeeObj);
                    lstVehicles.Add(vehFeeObj);
                    index++;
                }
                // An empty result only produces this debug line. The caller still gets an empty
                // list, not an exception.
                if (index == 0)
                {
                    logger.Debug("going to fetch data in history table..cannot be true--SOM");
                }
                logger.Debug("vehicleList<><><><>:" + lstVehicles);

            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Non-database failures, such as the FormatException from MODEL_CCYY, are logged
                // as a warning and replaced by a new Exception whose message names VEHICLE_INFO.
                // The original exception appears only in the warning log.
                throw new Exception("Exception while executing the query :: " + WVMCSFeeDriverDaoSql.VEHICLE_INFO);
            }
            finally
            {
                disConnect(drVeh, dbCmd, dbConn);
            }
            // The result holds one entry per row read and is never null on normal return.
            return lstVehicles;
        }

        // Vehicle info based on all supplements for a vehicle id
        public override VehicleBase getOldVehicles_AMF(Query query, int vehId)
        {
            // Rebuilds a vehicle's state as of the supplement being amended. One procedure call
            // returns up to three result sets: service-record flags, then vehicle attributes, then
            // supplement price and weight data. Every row of every set writes into the same
            // VehicleBase, so the last row of a set wins, and a missing set leaves its fields at
            // their defaults. getVehicles then overwrites the months count computed here.
            logger.Debug("ENTRY");
            VehicleFee vehFeeObj = null;
            VehicleBase oldVehBaseObj = null;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();

            logger.Debug("getOldVehicles_AMF --> (accountNbr : " + accountNbr.ToString()
                                    + " fleetNbr : " + fleetNbr.ToString()
                                    + " flteetExpCCYY : " + flteetExpCCYY.ToString()
                                    + " fleetExpMM : " + fleetExpMM.ToString()
                                    + " supplementNbr : " + supplementNbr.ToString() + ")");

            try
            {

                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();

                DbParameter[] parameters = null;
                dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
                int parmLen = 0;
                // Audit and correction runs take 8 slots, with corUid. When getEodLevel equals
                // "vehicle", ignoring case, E_AMF_OLD_VEHICLE_INFO is used; any other level,
                // including null, gets the _AUDIT variant.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    parmLen = 8;
                    if (StringUtils.equalsIgnoreCaseOr(query.getEodLevel(),new String[] {"vehicle" }))
                    {
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_AMF_OLD_VEHICLE_INFO;
                    }
                    else
                    {
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_AMF_OLD_VEHICLE_INFO_AUDIT;
                    }
                    
                    parameters = new DbParameter[parmLen];
                }
                else
                {
                    // Live runs take 7 slots and the single live AMF procedure.
                    parmLen = 7;
                    dbCmd.CommandText = WVMCSFeeDriverDaoSql.AMF_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[parmLen];
                }

                for (int i = 0; i < parmLen; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNbr;
                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = fleetNbr;
                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = fleetExpMM;
                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = flteetExpCCYY;
                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = supplementNbr;
                // Slot 5 carries the integer vehicle id passed in by getVehicles. The slot layout
                // that follows matches getOldVehicles_ADX.
                parameters[5].ParameterName = getParameterString("vehId");
                parameters[5].Value = vehId;
                
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    parameters[6].ParameterName = getParameterString("corUid");
                    parameters[6].Value = query.getCorUid();
                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = System.Data.ParameterDirection.Output;
                    parameters[7].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[6].Direction = System.Data.ParameterDirection.Output;
                    parameters[6].DbType = System.Data.DbType.Int32;
                }
                for (int i = 0; i < parmLen; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }

                // A single ExecuteReader returns all three sets. NextResult moves between them,
                // and the reader is disposed in the finally block.
                dr = dbCmd.ExecuteReader();

                vehFeeObj = new VehicleFee(); // for setting the servicetypr later
                oldVehBaseObj = new VehicleBase(); // original contents to be stored

                // First set: the flags of the service record. The vehicle id written here comes
                // from the argument, not from a column.
                while (dr != null && dr.Read())
                {
                    String vehIdStr = Convert.ToString(vehId);
                    oldVehBaseObj.setVehicleId(vehIdStr);
                    String svcTypeInd = dr.GetString(dr.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(svcTypeInd);
                    // A NULL trailer bill receipt date becomes DateTime.MinValue, the same
                    // convention used in the other readers.
                    oldVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(dr["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dr["TRL_FEE_INV_DT"]));

                    String calrarioFlag = dr.GetString(dr.GetOrdinal("CALRARIO_F"));
                    oldVehBaseObj.setCalrarioFlag(calrarioFlag);

                    String calrarioTrlFlag = dr.GetString(dr.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehBaseObj.setCalrarioTrailerFlag(calrarioTrlFlag);

                    String admFlag = dr.GetString(dr.GetOrdinal("ADM_F"));
                    oldVehBaseObj.setAdmFlag(admFlag);

                    String ralrorelTruckTypeInd = dr.GetString(dr.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldVehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelTruckTypeInd);

                    String calrarioTruckTypeInd = dr.GetString(dr.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehBaseObj.setCalrarioSpecialTrackIndicator(calrarioTruckTypeInd);

                    String mcoFlag = dr.GetString(dr.GetOrdinal("MCO_F"));
                    oldVehBaseObj.setMcoFlag(mcoFlag);

                    String plateReturnedFlag = dr.GetString(dr.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    DateTime vehServiceTS = dr.GetDateTime(dr.GetOrdinal("VEH_SERVICE_TS"));

                    // Initialize the secondHalfFlag
                    oldVehBaseObj.setSecondHalfFlag("N");

                    String personalizedFlag = dr.GetString(dr.GetOrdinal("PERSONALIZED_F"));
                    oldVehBaseObj.setPersonalizedFlag(personalizedFlag);

                    //set the distinctive tag flag
                    String distinctiveTagFlag = dr.GetString(dr.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    //set the citation flag
                    String citationFlag = dr.GetString(dr.GetOrdinal("CITATION_F"));
                    oldVehBaseObj.setCitationFlag(citationFlag);

                    String chgOwnerFlag = dr.GetString(dr.GetOrdinal("CHNG_OWNER_F"));
                    oldVehBaseObj.setChangeOwnerFlag(chgOwnerFlag);

                    String replaceTag = "N";
                    String newPlateFlag = dr.GetString(dr.GetOrdinal("NEW_PLATE_F"));
                    String transferPlateType = dr.GetString(dr.GetOrdinal("XFR_PLATE_TYPE"));
                    String transferPlateNbr = dr.GetString(dr.GetOrdinal("XFR_PLATE_NBR"));

                    // The replace-tag test uses the same rule as in getVehicles_FTF, with
                    // untrimmed lengths and a case-sensitive "Y".
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") && transferPlateNbr != null &&
                                transferPlateNbr.Length > 0 && transferPlateType != null && transferPlateType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    oldVehBaseObj.setReplaceTag(replaceTag);

                    String penaltyFlag = "N";
                    oldVehBaseObj.setPenaltyFlag(penaltyFlag);
                    // The charge-replate vehicle-permit flag is set only by this reader and by
                    // getOldVehicles_ADX.
                    oldVehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(dr, "CHRG_RPL_VEH_PER_IND"));
                    //Added for BC-MF Implementation
                    oldVehBaseObj.Distance = getIntValue(dr, "MLG");
                    oldVehBaseObj.DistanceType = getStringValue(dr, "MLG_TYPE_IND");
                    oldVehBaseObj.setCountyCd(getStringValue(dr, "COUNTY_CD"));

                    logger.Debug("getOldVehicles_AMF -->  SERVICE_TYPE_I : " + svcTypeInd
                                + " VEH_SUPP_EFF_D : "
                                + " CALRARIO_F : " + calrarioFlag
                                + " CALRARIO_TRL_F : " + calrarioTrlFlag
                                + " RALROREL_SPECIAL_TRK_I : " + ralrorelTruckTypeInd
                                + " MCO_F : " + mcoFlag
                                + " PLATE_RETURNED_F : " + plateReturnedFlag
                                + " PERSONALIZED_F : " + personalizedFlag
                                + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                                + " CITATION_F : " + citationFlag
                                + " CHNG_OWNER_F : " + chgOwnerFlag
                                + " NEW_PLATE_F : " + newPlateFlag
                                + " XFR_PLATE_TYPE : " + transferPlateType
                                + " XFR_PLATE_NBR : " + transferPlateNbr
                                + " )");

                }


                // next result  if it came properly
                int index = 0; // just used as a counter.. will not go bigger than one always
                // Second set, if the procedure returned it: vehicle attributes. Fuel type goes
                // through the class's mapping, and the vehicle type is derived from BODY_STYLE_I.
                if (dr.NextResult())
                {

                    while (dr != null && dr.Read())
                    {

                        String vin = dr.GetString(dr.GetOrdinal("VIN_I"));
                        oldVehBaseObj.setVin(vin);
                        // UNLADEN_WEIGHT_Q is taken as kilograms, as in getVehicles, and kept in
                        // both kilograms and the figure from convertKgToLb.
                        int unladenWeight = dr.GetInt32(dr.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldVehBaseObj.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeight));
                        oldVehBaseObj.setUnladenWeightInKg(unladenWeight);
                        String fuelType = Convert.ToString(dr.GetString(dr.GetOrdinal("FUEL_TYPE_I")));
                        setFuelType(oldVehBaseObj, fuelType);

                        // MODEL_CCYY is parsed from text, so non-numeric text throws
                        // FormatException.
                        int modelYear = Convert.ToInt32(dr.GetString(dr.GetOrdinal("MODEL_CCYY")));

                        oldVehBaseObj.setModelYear(modelYear);


                        // AXLES_Q, SEATS_Q and COMBINED_AXLES_Q must be smallint, because they are
                        // read with GetInt16 and then widened.
                        int axles = Convert.ToInt32(dr.GetInt16(dr.GetOrdinal("AXLES_Q")));
                        oldVehBaseObj.setAxels(axles);
                        String bodyStyle = dr.GetString(dr.GetOrdinal("BODY_STYLE_I"));
                        setVehicleType(oldVehBaseObj, bodyStyle);

                        int seats = Convert.ToInt32(dr.GetInt16(dr.GetOrdinal("SEATS_Q")));
                        oldVehBaseObj.setSeats(seats);

                        //Added for BC-MF Implmentation
                        int combinedAxels = Convert.ToInt32(dr.GetInt16(dr.GetOrdinal("COMBINED_AXLES_Q")));
                        oldVehBaseObj.setCombinedAxels(combinedAxels);
                        index++;

                        logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> (VEH_ID : " + vehId.ToString()
                                + " VIN_I : " + vin
                                + " UNLADEN_WIGHT_Q : " + unladenWeight.ToString()
                                + " FUEL_TYPE_IND : " + fuelType
                                + " MODEL_CCYY : " + modelYear.ToString()
                                + " AXLES_Q : " + axles.ToString()
                                + " BODY_STYLE_I : " + bodyStyle
                                + " SEATS_Q : " + seats.ToString()
                                + "COMBINED_AXLES_Q :" + combinedAxels.ToString() + ")"
                                );


                    }
                }

                // Third set: supplement data, including the sticker year, effective date, prices,
                // gross weight, owner fields and weight group.
                if (dr.NextResult())
                {

                    while (dr != null && dr.Read())
                    {
                        // A NULL sticker year becomes an empty string.
                        oldVehBaseObj.setStickerCCYY((dr["STKR_CCYY"] == System.DBNull.Value ? "" : dr["STKR_CCYY"].ToString()));
                        DateTime veh_supp_eff_d = DateTime.MinValue;
                        veh_supp_eff_d = dr.GetDateTime(Convert.ToInt32(dr.GetOrdinal("VEH_SUPP_EFF_D")));
                        oldVehBaseObj.setFeeComputationDate(veh_supp_eff_d);

                        //calculate the months left
                        int effMonth = veh_supp_eff_d.Month;
                        int effYear = veh_supp_eff_d.Year;
                        // Same months formula as the non-delete case in getVehicles, from this
                        // older supplement's effective date. Expiry month 3 of year Y+1 and
                        // effective month 10 of year Y give 6. getVehicles replaces it with the
                        // new state's months.
                        int totalMonth = fleetExpMM + (flteetExpCCYY - effYear) * 12 + 1 - effMonth;
                        oldVehBaseObj.setMonths(totalMonth);

                        float factPrice = (float)getDecimalValue(dr, "FACTORY_M");
                        oldVehBaseObj.setFactoryPrice(factPrice);

                        decimal purPriceInDecimal = dr.GetDecimal(dr.GetOrdinal("PURCHASE_M"));
                        oldVehBaseObj.setPurchasePrice((float)purPriceInDecimal);

                        DateTime purchaseDate = getDateTimeValue(dr, "PURCHASE_D");
                        oldVehBaseObj.setPurchaseDate(purchaseDate);

                        decimal purPriceCadDec = dr.GetDecimal(dr.GetOrdinal("PURCHASE_M_CAD"));

                        com.welvidex.feecalc.busobj.Query queryObj = new Query();
                        queryObj.setInvoiceDate(purchaseDate);
                        // A NULL special-permit flag becomes "N"; otherwise the column is read
                        // with GetString.
                        string splPmtFlag = dr["SPL_PMT_F"] == System.DBNull.Value ? "N" : dr.GetString(dr.GetOrdinal("SPL_PMT_F"));
                        oldVehBaseObj.SpecialPermitFlag = splPmtFlag;

                        oldVehBaseObj.setPurchasePriceCad((float)purPriceCadDec);
                        //Setting gross weight for paid weight
                        int grossWeight = dr.GetInt32(dr.GetOrdinal("GROSS_WEIGHT_Q"));
                        oldVehBaseObj.setGrossWeight(grossWeight);
                        oldVehBaseObj.OwnerName = getStringValue(dr, "OWNER_NAME");
                        oldVehBaseObj.ExitTaxApplicable = getStringValue(dr, "APPLICABLE_EXIT_TAX");
                        oldVehBaseObj.OwnerCustNbr = getStringValue(dr, "OWNER_CUST_NBR");
                        oldVehBaseObj.VehOwnerChangeAmend = getStringValue(dr, "VEH_OWNER_CHANGE");
                        oldVehBaseObj.ExitTaxResponsibility = getStringValue(dr, "EXIT_TAX_RESPONSIBILITY");
                        oldVehBaseObj.UseMJVTax = getStringValue(dr, "USE_MJV_CREDIT");

                        short wgtGrpNbr = dr.GetInt16(dr.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGrpNbr));
                        // This set names the body-style column BODY_STYLE_IND. It is used only for
                        // the 3S/5S next-fee-year test, and the vehicle type stays as the second
                        // set derived it.
                        String bodyStyle = Convert.ToString(dr.GetString(dr.GetOrdinal("BODY_STYLE_IND")));
                        if (bodyStyle.Equals("3S") || bodyStyle.Equals("5S"))//Added for AAC,AXT Weight fee Exemption
                        {
                            oldVehBaseObj.setNextFeeCalcYear(dr["TRL_LST_FEE_CCYY"] == System.DBNull.Value ? "" : dr["TRL_LST_FEE_CCYY"].ToString());
                        }

                        logger.Debug("(getOldVehicles_AMF -->  FACTORY_M : " + factPrice.ToString()
                                + " PURCHASE_M : " + purPriceInDecimal.ToString()
                                + " PURCHASE_M_CAD : " + purPriceCadDec.ToString()
                                + " PURCHASE_D  : " + purchaseDate.ToString()
                                + " GROSS_WEIGHT_Q : " + grossWeight.ToString()
                                + ")");

                    }
                }

            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Non-database failures are logged and replaced by an Exception naming
                // AMF_OLD_VEHICLE_INFO, whichever procedure actually ran.
                throw new Exception("Exception while executing the query :: " + WVMCSFeeDriverDaoSql.AMF_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(dr, dbCmd, dbConn);
            }
            // On normal return this is a VehicleBase, never null. When all sets are empty it holds
            // only defaults.
            return oldVehBaseObj;


        }

    /// <summary>
    /// TFS-394864 Missing vehicle type in ADX supplement
    /// </summary>
    /// <param name="query"></param>
    /// <param name="srvcTransId"></param>
    /// <returns></returns>
    public override VehicleBase  getOldVehicles_ADX(Query query, int srvcTransId)
        {
            // Reads the earlier vehicle for an add-with-transfer from up to four result sets of
            // one procedure keyed by the service transaction id. The sets are the service row, the
            // vehicle attributes, the supplement fees, and a fallback supplement set read only
            // when the third set yields no rows. All write into one VehicleBase, so a later set
            // overrides fields an earlier one set, such as ExitTaxApplicable and
            // VehOwnerChangeAmend.
            logger.Debug("ENTRY");
            VehicleBase oldVehBaseObj = null;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            DbParameter[] parameters = null;

            logger.Debug("getOldVehicles_ADX --> (accountNbr : " + accountNbr.ToString()
                                    + " fleetNbr : " + fleetNbr.ToString()
                                    + " flteetExpCCYY : " + flteetExpCCYY.ToString()
                                    + " fleetExpMM : " + fleetExpMM.ToString()
                                    + " supplementNbr : " + supplementNbr.ToString() + ")");

            try
            {

                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
                int parmLen = 0;
                // Audit and correction runs take 8 slots and the single E_ADX procedure; this
                // reader does not check the EOD level. Live runs take 7 slots.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    parmLen = 8;
                    dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_ADX_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[parmLen];
                }
                else
                {
                    parmLen = 7;
                    dbCmd.CommandText = WVMCSFeeDriverDaoSql.ADX_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[parmLen];
                }
                for (int i = 0; i < parmLen; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNbr;
                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = fleetNbr;
                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = fleetExpMM;
                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = flteetExpCCYY;
                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = supplementNbr;
                // Slot 5 is the service transaction id, where getOldVehicles_AMF sends a vehicle
                // id.
                parameters[5].ParameterName = getParameterString("srvcTransId");
                parameters[5].Value = srvcTransId;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    parameters[6].ParameterName = getParameterString("corUid");
                    parameters[6].Value = query.getCorUid();
                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = System.Data.ParameterDirection.Output;
                    parameters[7].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[6].Direction = System.Data.ParameterDirection.Output;
                    parameters[6].DbType = System.Data.DbType.Int32;
                }

                for (int i = 0; i < parmLen; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }

                // One execution returns all the sets. Each is reached with NextResult, in order.
                dr = dbCmd.ExecuteReader();

                oldVehBaseObj = new VehicleBase(); // original contents to be stored

                // First set: the service row. Its VEH_ID becomes the old state's id, which
                // getVehicles uses for the add-with-transfer date lookup.
                while (dr != null && dr.Read())
                {
                    int vehIdInt = dr.GetInt32(dr.GetOrdinal("VEH_ID"));
                    String vehIdStr = Convert.ToString(vehIdInt);
                    oldVehBaseObj.setVehicleId(vehIdStr);
                    String svcTypeInd = dr.GetString(dr.GetOrdinal("SERVICE_TYPE_I"));
                    oldVehBaseObj.setSecondHalfFlag("N");
                    oldVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(dr["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dr["TRL_FEE_INV_DT"]));

                    DateTime vehSuppEffDt = dr.GetDateTime(Convert.ToInt32(dr.GetOrdinal("VEH_SUPP_EFF_D")));
                    oldVehBaseObj.setFeeComputationDate(vehSuppEffDt);
                    // A NULL deletion date becomes DateTime.MinValue.
                    oldVehBaseObj.setDeletionDate(dr["DELETE_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["DELETE_DT"]));

                    //calculate the months left
                    int effMonth = vehSuppEffDt.Month;
                    int effYear = vehSuppEffDt.Year;
                    // Months from this record's effective date to the current query's fleet
                    // expiry, using the same formula as the non-delete case: expiry month 3 of
                    // year Y+1 and effective month 10 of year Y give 6. getVehicles then
                    // overwrites it with the new state's months.
                    int totalMonth = fleetExpMM + (flteetExpCCYY - effYear) * 12 + 1 - effMonth;
                    oldVehBaseObj.setMonths(totalMonth);

                    String admFlag = dr.GetString(dr.GetOrdinal("ADM_F"));
                    oldVehBaseObj.setAdmFlag(admFlag);

                    String calrarioFlag = dr.GetString(dr.GetOrdinal("CALRARIO_F"));
                    oldVehBaseObj.setCalrarioFlag(calrarioFlag);

                    String calrarioTrlFlag = dr.GetString(dr.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehBaseObj.setCalrarioTrailerFlag(calrarioTrlFlag);

                    String ralrorelTruckTypeInd = dr.GetString(dr.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldVehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelTruckTypeInd);

                    String calrarioTruckTypeInd = dr.GetString(dr.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehBaseObj.setCalrarioSpecialTrackIndicator(calrarioTruckTypeInd);

                    String mcoFlag = dr.GetString(dr.GetOrdinal("MCO_F"));
                    oldVehBaseObj.setMcoFlag(mcoFlag);

                    String plateReturnedFlag = dr.GetString(dr.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    DateTime vehServiceTS = dr.GetDateTime(dr.GetOrdinal("VEH_SERVICE_TS"));
                    String personalizedFlag = dr.GetString(dr.GetOrdinal("PERSONALIZED_F"));
                    oldVehBaseObj.setPersonalizedFlag(personalizedFlag);

                    //set the distinctive tag flag
                    String distinctiveTagFlag = dr.GetString(dr.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    //set the citation flag
                    String citationFlag = dr.GetString(dr.GetOrdinal("CITATION_F"));
                    oldVehBaseObj.setCitationFlag(citationFlag);

                    String chgOwnerFlag = dr.GetString(dr.GetOrdinal("CHNG_OWNER_F"));
                    oldVehBaseObj.setChangeOwnerFlag(chgOwnerFlag);

                    String replaceTag = "N";
                    String newPlateFlag = dr.GetString(dr.GetOrdinal("NEW_PLATE_F"));
                    String transferPlateType = dr.GetString(dr.GetOrdinal("XFR_PLATE_TYPE"));
                    String transferPlateNbr = dr.GetString(dr.GetOrdinal("XFR_PLATE_NBR"));

                    if (newPlateFlag != null && newPlateFlag.Equals("Y") && transferPlateNbr != null &&
                                transferPlateNbr.Length > 0 && transferPlateType != null && transferPlateType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    oldVehBaseObj.setReplaceTag(replaceTag);

                    String penaltyFlag = "N";
                    oldVehBaseObj.setPenaltyFlag(penaltyFlag);

                    // The charge-replate flag, distance and county code are read only in the first
                    // set.
                    oldVehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(dr, "CHRG_RPL_VEH_PER_IND"));
                    //Added for BC-MF Implementation
                    oldVehBaseObj.Distance = getIntValue(dr, "MLG");
                    oldVehBaseObj.DistanceType = getStringValue(dr, "MLG_TYPE_IND");
                    oldVehBaseObj.setCountyCd(getStringValue(dr, "COUNTY_CD"));
                    oldVehBaseObj.ExitTaxApplicable = getStringValue(dr, "APPLICABLE_EXIT_TAX");
                    oldVehBaseObj.VehOwnerChangeAmend = getStringValue(dr, "VEH_OWNER_CHANGE");
                    oldVehBaseObj.ExitTaxResponsibility = getStringValue(dr, "EXIT_TAX_RESPONSIBILITY");
                    oldVehBaseObj.UseMJVTax = getStringValue(dr, "USE_MJV_CREDIT");
                    // A NULL USE_MJV_CREDIT is normalised to an empty string, here and in the
                    // fallback set. The third set does not touch it, so this value stands when the
                    // third set has rows.
                    if (oldVehBaseObj.UseMJVTax == null) oldVehBaseObj.UseMJVTax = String.Empty;

                    logger.Debug("getOldVehicles_ADX -->  SERVICE_TYPE_I : " + svcTypeInd
                                + " VEH_SUPP_EFF_D : "
                                + " CALRARIO_F : " + calrarioFlag
                                + " CALRARIO_TRL_F : " + calrarioTrlFlag
                                + " RALROREL_SPECIAL_TRK_I : " + ralrorelTruckTypeInd
                                + " MCO_F : " + mcoFlag
                                + " PLATE_RETURNED_F : " + plateReturnedFlag
                                + " PERSONALIZED_F : " + personalizedFlag
                                + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                                + " CITATION_F : " + citationFlag
                                + " CHNG_OWNER_F : " + chgOwnerFlag
                                + " NEW_PLATE_F : " + newPlateFlag
                                + " XFR_PLATE_TYPE : " + transferPlateType
                                + " XFR_PLATE_NBR : " + transferPlateNbr
                                + " )");



                }

                // next result  if it came properly
                int index = 0; // just used as a counter.. will not go bigger than one always
                // Second set: vehicle attributes. VIN, unladen weight, fuel, model year, axles,
                // body style, seats and combined axles are written onto the same object.
                if (dr.NextResult()) {

                    while (dr != null && dr.Read())
                    {
                        int vehIdInt = dr.GetInt32(dr.GetOrdinal("VEH_ID"));

                        String vin = dr.GetString(dr.GetOrdinal("VIN_I"));
                        oldVehBaseObj.setVin(vin);

                        int unladenWeight = dr.GetInt32(dr.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldVehBaseObj.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeight));
                        oldVehBaseObj.setUnladenWeightInKg(unladenWeight);

                        String fuelType = Convert.ToString(dr.GetString(dr.GetOrdinal("FUEL_TYPE_I")));
                        setFuelType(oldVehBaseObj, fuelType);

                        int modelYear = Convert.ToInt32(dr.GetString(dr.GetOrdinal("MODEL_CCYY")));
                        oldVehBaseObj.setModelYear(modelYear);

                        // Convert.ToInt32 on the column value accepts either a smallint or an int
                        // column here. A NULL makes it throw InvalidCastException.
                        int axles = Convert.ToInt32(dr["AXLES_Q"]);
                        oldVehBaseObj.setAxels(axles);

                        String bodyStyle = Convert.ToString(dr.GetString(dr.GetOrdinal("BODY_STYLE_I")));
                        setVehicleType(oldVehBaseObj, bodyStyle);

                        int seats = Convert.ToInt32(dr["SEATS_Q"]);
                        oldVehBaseObj.setSeats(seats);

                        int combinedAxels = Convert.ToInt32(dr["COMBINED_AXLES_Q"]);
                        oldVehBaseObj.setCombinedAxels(combinedAxels);

                        index++;

                    }
                }

                // Becomes true once any row of the third set is read. That decides whether the
                // fallback set is consumed.
                bool hasRowsInResultSet = false;


                // Third set: supplement fees for the record. Sticker year, weight group, prices,
                // flags, purchase date, gross weight and owner fields come from here.
                if (dr.NextResult())
                {

                    while (dr != null && dr.Read())
                    {
                        hasRowsInResultSet = true;
                        oldVehBaseObj.setStickerCCYY((dr["STKR_CCYY"] == System.DBNull.Value ? "" : dr["STKR_CCYY"].ToString()));

                        int vehIdInt = dr.GetInt32(dr.GetOrdinal("VEH_ID"));
                        decimal vehId = vehIdInt;

                        //added for Light Vehicle fee for MF2 vehicles
                        decimal wgtGrpNbr = dr.GetInt16(dr.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGrpNbr));

                        decimal factPrice = getDecimalValue(dr, "FACTORY_M");
                        oldVehBaseObj.setFactoryPrice(Convert.ToDouble(factPrice));

                        decimal purPriceInDecimal = dr.GetDecimal(dr.GetOrdinal("PURCHASE_M"));
                        oldVehBaseObj.setPurchasePrice((float)purPriceInDecimal);

                        // A NULL special-permit flag becomes "N", and so does a NULL new-sticker
                        // flag.
                        string splPmtFlag =  dr["SPL_PMT_F"]==System.DBNull.Value ? "N" : dr.GetString(dr.GetOrdinal("SPL_PMT_F"));
                        oldVehBaseObj.SpecialPermitFlag = splPmtFlag;

                        string newStickerFlag = dr["NEW_STKR_F"] == System.DBNull.Value ? "N" : dr["NEW_STKR_F"].ToString();
                        oldVehBaseObj.NewStickerFlag = newStickerFlag;

                        DateTime purchaseDate = getDateTimeValue(dr, "PURCHASE_D");
                        // The purchase date is cut to midnight with .Date. The AMF reader keeps
                        // the time part.
                        oldVehBaseObj.setPurchaseDate(purchaseDate.Date);

                        decimal purPriceCadDec = dr.GetDecimal(dr.GetOrdinal("PURCHASE_M_CAD"));

                        com.welvidex.feecalc.busobj.Query queryObj = new Query();
                        queryObj.setInvoiceDate(purchaseDate);

                        oldVehBaseObj.setPurchasePriceCad((float)purPriceCadDec);

                        //Setting gross weight for paid weight
                        int grossWeight = getIntValue(dr, "GROSS_WEIGHT_Q");
                        oldVehBaseObj.setGrossWeight(grossWeight);
                        oldVehBaseObj.OwnerName = getStringValue(dr, "OWNER_NAME");
                        oldVehBaseObj.ExitTaxApplicable = getStringValue(dr, "APPLICABLE_EXIT_TAX");
                        oldVehBaseObj.OwnerCustNbr = getStringValue(dr, "OWNER_CUST_NBR");
                        oldVehBaseObj.VehOwnerChangeAmend = getStringValue(dr, "VEH_OWNER_CHANGE");
                        oldVehBaseObj.OwnerType = getStringValue(dr, "OWNER_TYPE");
                        // The base-jurisdiction credit waive flag is set only in the third set.
                        // When the fallback set is used, the flag keeps its default.
                        oldVehBaseObj.BaseJurCreditWaiveF = dr.GetString(dr.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));

                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehId.ToString()
                                + " FACTORY_M : " + factPrice.ToString()
                                + " PURCHASE_M : " + purPriceInDecimal.ToString()
                                + " PURCHASE_M_CAD : " + purPriceCadDec.ToString()
                                + " PURCHASE_D  : " + purchaseDate.ToString()
                                + " GROSS_WEIGHT_Q : " + grossWeight.ToString()
                                + ")");

                    }
                }

                // Fallback result set, read only when the previous one returned no rows
                if (!hasRowsInResultSet && dr.NextResult())
                {

                    // The fallback set fills the same supplement fields as the third set. It also
                    // sets ExitTaxResponsibility and UseMJVTax, with null turned into an empty
                    // string, but not BaseJurCreditWaiveF.
                    while (dr != null && dr.Read())
                    {
                        hasRowsInResultSet = true;
                        oldVehBaseObj.setStickerCCYY((dr["STKR_CCYY"] == System.DBNull.Value ? "" : dr["STKR_CCYY"].ToString()));
                        int vehIdInt = dr.GetInt32(dr.GetOrdinal("VEH_ID"));
                        decimal vehId = vehIdInt;

                        //added for Light Vehicle fee for MF2 vehicles
                        decimal wgtGrpNbr = dr.GetInt16(dr.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGrpNbr));

                        decimal factPrice = getDecimalValue(dr, "FACTORY_M");
                        oldVehBaseObj.setFactoryPrice(Convert.ToDouble(factPrice));

                        decimal purPriceInDecimal = dr.GetDecimal(dr.GetOrdinal("PURCHASE_M"));
                        oldVehBaseObj.setPurchasePrice((float)purPriceInDecimal);

                        string splPmtFlag = dr["SPL_PMT_F"] == System.DBNull.Value ? "N" : dr.GetString(dr.GetOrdinal("SPL_PMT_F"));
                        oldVehBaseObj.SpecialPermitFlag = splPmtFlag;

                        string newStickerFlag = dr["NEW_STKR_F"] == System.DBNull.Value ? "N" : dr["NEW_STKR_F"].ToString();
                        oldVehBaseObj.NewStickerFlag = newStickerFlag;

                        DateTime purchaseDate = getDateTimeValue(dr, "PURCHASE_D");
                        oldVehBaseObj.setPurchaseDate(purchaseDate.Date);

                        decimal purPriceCadDec = dr.GetDecimal(dr.GetOrdinal("PURCHASE_M_CAD"));

                        com.welvidex.feecalc.busobj.Query queryObj = new Query();
                        queryObj.setInvoiceDate(purchaseDate);

                        oldVehBaseObj.setPurchasePriceCad((float)purPriceCadDec);

                        //Setting gross weight for paid weight
                        int grossWeight = dr.GetInt32(dr.GetOrdinal("GROSS_WEIGHT_Q"));
                        // As in the third set, gross weight is stored as the paid weight figure.
                        oldVehBaseObj.setGrossWeight(grossWeight);
                        oldVehBaseObj.OwnerName = getStringValue(dr, "OWNER_NAME");
                        oldVehBaseObj.ExitTaxApplicable = getStringValue(dr, "APPLICABLE_EXIT_TAX");
                        oldVehBaseObj.OwnerCustNbr = getStringValue(dr, "OWNER_CUST_NBR");
                        oldVehBaseObj.VehOwnerChangeAmend = getStringValue(dr, "VEH_OWNER_CHANGE");
                        oldVehBaseObj.ExitTaxResponsibility = getStringValue(dr, "EXIT_TAX_RESPONSIBILITY");
                        oldVehBaseObj.UseMJVTax = getStringValue(dr, "USE_MJV_CREDIT");
                        if (oldVehBaseObj.UseMJVTax == null) oldVehBaseObj.UseMJVTax = String.Empty;
                        oldVehBaseObj.OwnerType = getStringValue(dr, "OWNER_TYPE");

                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehId.ToString()
                                + " FACTORY_M : " + factPrice.ToString()
                                + " PURCHASE_M : " + purPriceInDecimal.ToString()
                                + " PURCHASE_M_CAD : " + purPriceCadDec.ToString()
                                + " PURCHASE_D  : " + purchaseDate.ToString()
                                + " GROSS_WEIGHT_Q : " + grossWeight.ToString()
                                + ")");

                    }
                }

            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Non-database failures are logged and replaced by an Exception naming
                // ADX_OLD_VEHICLE_INFO, whichever procedure ran.
                throw new Exception("Exception while executing the query :: " + WVMCSFeeDriverDaoSql.ADX_OLD_VEHICLE_INFO);
            } finally
            {
                disConnect(dr, dbCmd, dbConn);
            }
            // On normal return this is never null. Sets that were missing or empty leave their
            // fields at defaults.
            return oldVehBaseObj;
        }

        public override int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            // Writes one base-fee record for the record's vehicles through INSERTVEHICLEBASEFEE
            // and returns the count from ExecuteNonQuery. Permit credit, ad valorem, age, light
            // vehicle, equal highway, hybrid and electric amounts are sent as fixed zeros. The
            // weight amounts come from the record's exit-tax fields and the base amounts from its
            // tax fields, each rounded to cents.
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            // The fleet key values and the query id all come from the query the record carries.
            Query query = record.getQuery();
            int queryResult = 0;

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            try
            {

                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
                dbCmd.CommandText = INSERTVEHICLEBASEFEE;
                // CreateDBParameter makes exactly 30 slots, and the 30 PopulateDBParameter calls
                // fill them in order through p++. Adding a parameter without raising the count
                // makes the last call index past the array, which surfaces as the generic
                // Exception.
                DbParameter[] parameters = CreateDBParameter(dbCmd, 30);
                int p = 0;
                PopulateDBParameter(parameters[p++], "qid", query.getQueryId());
                PopulateDBParameter(parameters[p++], "carrAcctNum", query.getCarrierAccountNumber());
                PopulateDBParameter(parameters[p++], "fltNbr", query.getFleetNumber());
                PopulateDBParameter(parameters[p++], "fleetExpCCYY", query.getRegYear());
                PopulateDBParameter(parameters[p++], "fleetExpMM", query.getRegMonth());
                PopulateDBParameter(parameters[p++], "supNbr", query.getSupplementNumber());
                // All the record's vehicle ids go in one string that getListAsString builds with a
                // '|' separator argument.
                PopulateDBParameter(parameters[p++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));
                // A null trailer-fee flag is sent as an empty string rather than as a null value.
                PopulateDBParameter(parameters[p++], "TRAILER_FEE_F", record.getTrailerFeeFlag() == null ? System.String.Empty : record.getTrailerFeeFlag());
                // Literal 0.00 values are passed as double, not as rounded decimals like the
                // computed amounts.
                PopulateDBParameter(parameters[p++], "PERMIT_CRD_FEE_M", 0.00);
                PopulateDBParameter(parameters[p++], "ADVALOREM_TAX_M", 0.00);
                // Each amount is cast to decimal and rounded to two places with midpoints away
                // from zero, so 12.345 becomes 12.35 and -12.345 becomes -12.35.
                PopulateDBParameter(parameters[p++], "WEIGHT_FEE_M", decimal.Round((decimal)record.ExitTax, 2, MidpointRounding.AwayFromZero)); //setting paid weight fee to weight fee
                PopulateDBParameter(parameters[p++], "WEIGHT_CREDIT_M", decimal.Round((decimal)record.ExitTaxCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[p++], "WEIGHT_EXCESS_CREDIT_M", decimal.Round((decimal)record.WeightExcessCredit, 2, MidpointRounding.AwayFromZero));


                // The last-update user is the fixed text "FeeCalc".
                PopulateDBParameter(parameters[p++], "lastUpdtUserId", "FeeCalc");
                // OUT_SQLCODE is an Int32 output placed among the inputs. Its value is not read
                // back in this method.
                PopulateDBParameterForOutput(parameters[p++], "OUT_SQLCODE", System.Data.DbType.Int32);

                //BC related fee
                PopulateDBParameter(parameters[p++], "AGE_FEE_M", 0.00);
                PopulateDBParameter(parameters[p++], "AGE_CREDIT_M", 0.00);
                // The base fee, base credit and base extra come from the record's TaxM, TaxCreditM
                // and TaxExcessCreditM, rounded the same way.
                PopulateDBParameter(parameters[p++], "BASE_M", decimal.Round((decimal)record.TaxM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[p++], "BASE_CREDIT_M", decimal.Round((decimal)record.TaxCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[p++], "BASE_EXTRA_M", decimal.Round((decimal)record.TaxExcessCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[p++], "LIGHT_VEH_FEE_M", 0.00);
                PopulateDBParameter(parameters[p++], "LIGHT_VEH_CREDIT_M", 0.00);
                // County registration fee and credit are passed as the record holds them, without
                // the two-place rounding.
                PopulateDBParameter(parameters[p++], "BASE_CNTY_REG_M", record.CountyRegFee);
                PopulateDBParameter(parameters[p++], "BASE_CNTY_REG_CREDIT_M", record.CountyRegCredit);

                PopulateDBParameter(parameters[p++], "EQUAL_HWY_FEE_M", 0.00);
                PopulateDBParameter(parameters[p++], "EQUAL_HWY_FEE_CREDIT_M", 0.00);
                PopulateDBParameter(parameters[p++], "HYBRID_FEE_M", 0.00);
                PopulateDBParameter(parameters[p++], "HYBRID_CREDIT_M", 0.00);
                PopulateDBParameter(parameters[p++], "ELECTRIC_FEE_M", 0.00);
                PopulateDBParameter(parameters[p++], "ELECTRIC_CREDIT_M", 0.00);
                // AddRange adds all 30 slots at once, in array order.
                dbCmd.Parameters.AddRange(parameters);
                // The count reflects what the procedure reports as rows affected. The caller
                // receives it unchanged.
                queryResult = dbCmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + queryResult.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            } finally
            {
                disConnect(null, dbCmd, dbConn);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + queryResult);
            logger.Debug("EXIT");
            // Zero is returned only if the procedure reports zero. Failures throw rather than
            // return.
            return queryResult;
        }

        public override int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {
            // Correction-table counterpart of logVehicleBaseFee, with 31 slots. It sends no query
            // id and adds COR_UID and TAG_CREDIT_M. Seat fees and credits are folded into the
            // weight amounts, and the age, light-vehicle, equal-highway, hybrid and electric
            // amounts come from the record instead of zeros.
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            Query query = record.getQuery();
            int queryResult = 0;

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            try
            {

                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
                dbCmd.CommandText = INSERTVEHICLECORBASEFEE;
                // The 31 PopulateDBParameter calls fill exactly the 31 slots created here, in
                // order.
                DbParameter[] parameters = CreateDBParameter(dbCmd, 31);
                int p = 0;
                // The fleet key comes from the record's query, as in logVehicleBaseFee, but the
                // query id is not sent.
                PopulateDBParameter(parameters[p++], "carrAcctNum", query.getCarrierAccountNumber());
                PopulateDBParameter(parameters[p++], "fltNbr", query.getFleetNumber());
                PopulateDBParameter(parameters[p++], "fleetExpCCYY", query.getRegYear());
                PopulateDBParameter(parameters[p++], "fleetExpMM", query.getRegMonth());
                PopulateDBParameter(parameters[p++], "supNbr", query.getSupplementNumber());
                PopulateDBParameter(parameters[p++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));
                PopulateDBParameter(parameters[p++], "TRAILER_FEE_F", record.getTrailerFeeFlag() == null ? System.String.Empty : record.getTrailerFeeFlag());
                //Old db account data
                PopulateDBParameter(parameters[p++], "PERMIT_CREDIT_FEE_M", 0.00);
                PopulateDBParameter(parameters[p++], "ADVALOREM_TAX_M", 0.00);
                PopulateDBParameter(parameters[p++], "BASE_M", decimal.Round((decimal)record.TaxM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[p++], "BASE_CREDIT_M", decimal.Round((decimal)record.TaxCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[p++], "BASE_EXTRA_M", decimal.Round((decimal)record.TaxExcessCreditM, 2, MidpointRounding.AwayFromZero));
                // The tag credit is always sent as zero.
                PopulateDBParameter(parameters[p++], "TAG_CREDIT_M", 0.00);
                PopulateDBParameter(parameters[p++], "lastUpdtUserId", "FeeCalc");
                PopulateDBParameterForOutput(parameters[p++], "OUT_SQLCODE", System.Data.DbType.Int32);
                // The correction id is converted to decimal for the procedure.
                PopulateDBParameter(parameters[p++], "COR_UID", Convert.ToDecimal(query.getCorUid()));
                // The two parts are added before rounding. Exit tax 100.12 plus seat fees 20.005
                // gives 120.125, which is stored as 120.13. The two credit lines and the
                // excess-credit line that follow add their seat parts the same way.
                PopulateDBParameter(parameters[p++], "WEIGHT_FEE_M", decimal.Round((decimal)(record.ExitTax + record.VehicleSeatFees), 2, MidpointRounding.AwayFromZero));//(Vehicle Seats fee) + (weight fee - Paid Weight Calc)
                PopulateDBParameter(parameters[p++], "WEIGHT_CREDIT_M", decimal.Round((decimal)(record.ExitTaxCreditM + record.VehicleSeatCredit), 2, MidpointRounding.AwayFromZero));//Weight credit + vehicle Seat credit  
                PopulateDBParameter(parameters[p++], "WEIGHT_EXCESS_CREDIT_M", decimal.Round((decimal)(record.WeightExcessCredit + record.VehicleSeatExcessCredit), 2, MidpointRounding.AwayFromZero));//Weight Excess + Vehicle Excess 
                // Light-vehicle and age fees and credits come from the record, each rounded to two
                // places.
                PopulateDBParameter(parameters[p++], "LIGHT_VEH_FEE_M", decimal.Round((decimal)record.LightVehicleFeeM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[p++], "LIGHT_VEH_CREDIT_M", decimal.Round((decimal)record.LightVehicleCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[p++], "AGE_FEE_M", decimal.Round((decimal)record.AgeFeeM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[p++], "AGE_CREDIT_M", decimal.Round((decimal)record.AgeCreditM, 2, MidpointRounding.AwayFromZero));
                // County registration, equal-highway, hybrid and electric amounts are passed
                // unrounded, as the record holds them.
                PopulateDBParameter(parameters[p++], "BASE_CNTY_REG_M", record.CountyRegFee);
                PopulateDBParameter(parameters[p++], "BASE_CNTY_REG_CREDIT_M", record.CountyRegCredit);
                PopulateDBParameter(parameters[p++], "EQUAL_HWY_FEE_M", record.EqualHwyFeeM);
                PopulateDBParameter(parameters[p++], "EQUAL_HWY_FEE_CREDIT_M", record.EqualHwyCreditM);
                PopulateDBParameter(parameters[p++], "HYBRID_FEE_M", record.HybridFee);
                PopulateDBParameter(parameters[p++], "HYBRID_CREDIT_M", record.HybridCredit);
                PopulateDBParameter(parameters[p++], "ELECTRIC_FEE_M", record.ElectricFee);
                PopulateDBParameter(parameters[p++], "ELECTRIC_CREDIT_M", record.ElectricCredit);
                dbCmd.Parameters.AddRange(parameters);
                queryResult = dbCmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + queryResult.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            } finally
            {
                disConnect(null, dbCmd, dbConn);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + queryResult);
            logger.Debug("EXIT");
            // Returns the procedure's reported row count. Failures throw instead.
            return queryResult;
        }

        /// <summary>
        /// Text query for the MLG_PERCENT rows of one fleet, up to and including the given
        /// supplement, with JUR 'BC'. Rows with MLG_PLAN_F 'R' or MLG_TYPE_IND 'N' are excluded.
        /// The values are bound through the @ names in the text.
        /// </summary>
        private static String GETMLGDETAILS = "SELECT [MLG_PERCENT] AS PERCENT_Q   \r\n                FROM " + SCHEMA_TRANS + ".MCS_IR_MLG WHERE  \r\n                        ACCOUNT_NBR = @carrAcctNum AND  \r\n                        FL_NBR          = @fleetNum AND  \r\n                        FL_EXP_CCYY     = @fleetCCYY AND  \r\n                        FL_EXP_MM       = @fleetMonth AND  \r\n                        SUP_NBR         <= @suppNum AND \r\n\t\t\t\t\t\tJUR = 'BC' AND \r\n                        MLG_PLAN_F <> 'R' AND  \r\n                        MLG_TYPE_IND <> 'N'  \r\n                 ORDER BY JUR;";

        public override decimal getMlgDetails(int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr)
        {
            // Returns PERCENT_Q from the last row read, or 0 when no row matches. Only a general
            // catch is present, so database errors are also logged as warnings and replaced by an
            // Exception naming the query text.
            logger.Debug("ENTRY");
            decimal jurFee;
            jurFee = default(decimal);
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;

            logger.Debug("getJurisdictionFee --> (accountNbr : " + accountNbr.ToString()
                                  + " fleetNbr : " + fleetNbr.ToString()
                                  + " flteetExpCCYY : " + fleetExpiryCCYY.ToString()
                                  + " fleetExpMM : " + fleetExpiryMonth.ToString()
                                  + " supplementNbr : " + supplementNbr.ToString() + ")");
            try
            {
                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = System.Data.CommandType.Text;
                DbParameter[] parameters1 = null;
                int length = 0;
                dbCmd.CommandText = GETMLGDETAILS;
                // Six slots: the five fleet and supplement inputs plus the Int32 OUT_SQLCODE
                // output.
                length = 6;
                parameters1 = new DbParameter[length];
                for (int i = 0; i < length; i++)
                {
                    parameters1[i] = dbCmd.CreateParameter();
                }
                parameters1[0].ParameterName = getParameterString("carrAcctNum");
                parameters1[0].Value = accountNbr;
                parameters1[1].ParameterName = getParameterString("fleetNum");
                parameters1[1].Value = fleetNbr;
                parameters1[2].ParameterName = getParameterString("fleetMonth");
                parameters1[2].Value = fleetExpiryMonth;
                parameters1[3].ParameterName = getParameterString("fleetCCYY");
                parameters1[3].Value = fleetExpiryCCYY;
                parameters1[4].ParameterName = getParameterString("suppNum");
                parameters1[4].Value = supplementNbr;
                parameters1[5].ParameterName = getParameterString("OUT_SQLCODE");
                parameters1[5].Direction = System.Data.ParameterDirection.Output;
                parameters1[5].DbType = System.Data.DbType.Int32;
                for (int i = 0; i < length; i++)
                {
                    dbCmd.Parameters.Add(parameters1[i]);
                }
                // The reader may return several BC rows. Each row overwrites jurFee, so the last
                // one read is returned.
                dr = dbCmd.ExecuteReader();
                while (dr != null && dr.Read())
                {
                    jurFee = dr.GetDecimal(dr.GetOrdinal("PERCENT_Q"));
                    logger.Debug("getMlgDetails --> (PERCENT_Q : " + jurFee.ToString() + ")");
                }
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GETMLGDETAILS);
            }
            finally
            {
                disConnect(dr, dbCmd, dbConn);
            }
            // The result is the default decimal zero when no row matched.
            return jurFee;
        }

        /// <summary>
        /// The {0} slot inside the subquery is filled by String.Format, with either nothing or an
        /// owner filter. Any brace added to this text must therefore be doubled. A row is kept when
        /// its supplement number is one the subquery finds for the vehicle in the fleet year among
        /// the listed service types, a CVF at supplement 0, or a CVF/CVN whose immediately
        /// preceding supplement has a DEV row. Rows come newest effective date first.
        /// </summary>
        private static String GET_VEH_INFO_WHEN_ADDED = "SELECT VS.ACCOUNT_NBR,VS.FL_NBR, VS.FL_EXP_CCYY,VS.FL_EXP_MM,VS.SUP_NBR,VS.SRVC_TYPE_IND,VS.VEH_ID, VS.VEH_SUP_EFF_DT, R.OWNER_CUST_NBR \r\nFROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_REG R WHERE\r\n                        VS.REG_ID = R.REG_ID AND \r\n                        VS.FL_EXP_CCYY     = @fleetCCYY AND\r\n                        VS.VEH_ID       = @vehId  AND \r\n                        VS.SUP_NBR         IN (SELECT VS2.SUP_NBR\r\n                                                    FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS2, " + SCHEMA_TRANS + ".MCS_IR_REG R2\r\n                                                    WHERE  VS2.REG_ID = R2.REG_ID AND VS2.FL_EXP_CCYY = @fleetCCYY AND VS2.ACCOUNT_NBR = VS.ACCOUNT_NBR AND VS2.FL_NBR = VS.FL_NBR \r\n                                                    AND  VS2.VEH_ID = @vehId {0}\r\n                                                    AND  (VS2.SRVC_TYPE_IND  IN  ('AVE','RWC','RNC','AFT','AXT','AAC','AFL')\r\n                                                    OR (VS2.SRVC_TYPE_IND IN ('CVF') AND VS2.SUP_NBR=0)\r\n\t\t\t\t\t\t\t\t\t\t\t\t\tOR (VS2.SRVC_TYPE_IND IN ('CVF','CVN') AND EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR=VS2.ACCOUNT_NBR AND FL_NBR=VS2.FL_NBR\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t    AND FL_EXP_CCYY=VS2.FL_EXP_CCYY AND FL_EXP_MM=VS2.FL_EXP_MM AND VEH_ID=VS2.VEH_ID AND SRVC_TYPE_IND='DEV' \r\n                                                        AND SUP_NBR = (SELECT MAX(SUP_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR=VS2.ACCOUNT_NBR AND FL_NBR=VS2.FL_NBR\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t    AND FL_EXP_CCYY=VS2.FL_EXP_CCYY AND FL_EXP_MM=VS2.FL_EXP_MM AND VEH_ID=VS2.VEH_ID AND SUP_NBR < VS2.SUP_NBR)))\r\n                                                    )) ORDER BY VS.VEH_SUP_EFF_DT DESC;";

        public override List<Dictionary<string, object>> getVehInfoWhenAdded(int flExpYear, string vehId, string vehOwnerNbr)
        {
            // Returns one dictionary per matching supplement, newest effective date first. An
            // empty owner number drops the owner filter.
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            List<Dictionary<string, object>> lstVehInfo = new List<Dictionary<string, object>>();
            // The id is parsed before the try block. A non-numeric id throws FormatException
            // straight to the caller, without the logging and wrapping below.
            int vehIdInt = Convert.ToInt32(vehId);

            logger.Debug("getVehInfoWhenAdded --> (flteetExpCCYY : " + flExpYear.ToString()
                + " vehId : " + vehId
                                    + " vehOwnerNbr : " + vehOwnerNbr + ")");

            try
            {
                int noOfParam = 3;
                StringBuilder sb = new StringBuilder();
                // The parameter count is 3 without an owner filter (year, vehicle id, OUT_SQLCODE)
                // or 4 with it. The same isNotEmpty test later decides whether the owner slot is
                // filled, so the two stay in step.
                if (StringUtils.isNotEmpty(vehOwnerNbr)) { sb.Append(" AND R.OWNER_CUST_NBR = @vehOwnrNbr"); noOfParam++; }

                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = System.Data.CommandType.Text;
                DbParameter[] parameters = null;

                // Only the fixed filter text is formatted into the SQL. The owner number itself
                // travels as a parameter.
                dbCmd.CommandText = String.Format(GET_VEH_INFO_WHEN_ADDED, sb.ToString());

                parameters = new DbParameter[noOfParam];
                for (int i = 0; i < noOfParam; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();

                }

                // k advances with each filled slot, so OUT_SQLCODE lands in the last slot
                // whichever count was chosen.
                int k = 0;
                parameters[k].ParameterName = getParameterString("fleetCCYY");
                parameters[k++].Value = flExpYear;

                parameters[k].ParameterName = getParameterString("vehId");
                parameters[k++].Value = vehIdInt;

                if (StringUtils.isNotEmpty(vehOwnerNbr))
                {
                    parameters[k].ParameterName = getParameterString("vehOwnrNbr");
                    parameters[k++].Value = vehOwnerNbr;
                }

                // OUT_SQLCODE is an Int32 output. This method does not read it back.
                parameters[k].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[k].Direction = System.Data.ParameterDirection.Output;
                parameters[k++].DbType = System.Data.DbType.Int32;

                for (int i = 0; i < noOfParam; i++) dbCmd.Parameters.Add(parameters[i]);

                dr = dbCmd.ExecuteReader();

                // Each row becomes a new dictionary with the same fixed keys, so a key is never
                // added twice.
                while (dr != null && dr.Read())
                {
                    Dictionary<string, object> dict = new Dictionary<string, object>();

                    // Numeric columns are stored as strings from getStringValue. Only
                    // VEH_SUP_EFF_DT is stored as a DateTime, so callers must cast each entry to
                    // match.
                    string accountNbr = getStringValue(dr, "ACCOUNT_NBR");
                    logger.Debug("getVehInfoWhenAdded --> (ACCOUNT_NBR : " + accountNbr + " )");
                    dict.Add("ACCOUNT_NBR", accountNbr);

                    string flNbr = getStringValue(dr, "FL_NBR");
                    logger.Debug("getVehInfoWhenAdded --> (FL_NBR : " + flNbr + " )");
                    dict.Add("FL_NBR", flNbr);

                    string flExpCCYY = getStringValue(dr, "FL_EXP_CCYY");
                    logger.Debug("getVehInfoWhenAdded --> (FL_EXP_CCYY : " + flExpCCYY + " )");
                    dict.Add("FL_EXP_CCYY", flExpCCYY);

                    string flExpMM = getStringValue(dr, "FL_EXP_MM");
                    logger.Debug("getVehInfoWhenAdded --> (FL_EXP_MM : " + flExpMM + " )");
                    dict.Add("FL_EXP_MM", flExpMM);

                    string supNbr = getStringValue(dr, "SUP_NBR");
                    logger.Debug("getVehInfoWhenAdded --> (SUP_NBR : " + supNbr + " )");
                    dict.Add("SUP_NBR", supNbr);

                    string vehicleId = getStringValue(dr, "VEH_ID");
                    logger.Debug("getVehInfoWhenAdded --> (VEH_ID : " + vehicleId + " )");
                    dict.Add("VEH_ID", vehicleId);

                    string svcTypeInd = getStringValue(dr, "SRVC_TYPE_IND");
                    logger.Debug("getVehInfoWhenAdded --> (SRVC_TYPE_IND : " + svcTypeInd + " )");
                    dict.Add("SRVC_TYPE_IND", svcTypeInd);

                    // The effective date goes through getDateTimeValue, so the helper decides what
                    // a NULL becomes.
                    DateTime effDt = getDateTimeValue(dr, "VEH_SUP_EFF_DT");
                    logger.Debug("getVehInfoWhenAdded --> (VEH_SUP_EFF_DT : " + effDt.ToString() + " )");
                    dict.Add("VEH_SUP_EFF_DT", effDt);

                    string vehOwnrNbr = getStringValue(dr, "OWNER_CUST_NBR");
                    logger.Debug("getVehInfoWhenAdded --> (OWNER_CUST_NBR : " + vehOwnrNbr + " )");
                    dict.Add("OWNER_CUST_NBR", vehOwnrNbr);
                    lstVehInfo.Add(dict);
                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + (dbCmd != null ? dbCmd.CommandText : GET_VEH_INFO_WHEN_ADDED));
            } finally
            {
                disConnect(dr, dbCmd, dbConn);
            }
            // An empty list means no qualifying supplement was found. It is never null on normal
            // return.
            return lstVehInfo;
        }

        /// <summary>
        /// Text query for the DEV or AXF supplements of one vehicle after the given supplement
        /// number, in the same fleet and expiry, ordered by supplement number.
        /// </summary>
        private static String GET_VEH_INFO_WHEN_DELETED = "SELECT VS.FL_EXP_CCYY,VS.FL_EXP_MM,VS.VEH_SUP_EFF_DT \r\nFROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS WHERE VS.ACCOUNT_NBR = @accountNbr AND VS.FL_NBR = @fleetNbr AND VS.FL_EXP_CCYY = @fleetCCYY AND                        \r\n                        VS.FL_EXP_MM = @fleetExpMM AND\r\n                        VS.VEH_ID = @vehId AND VS.SUP_NBR > @supNbr AND SRVC_TYPE_IND  IN  ('DEV','AXF') ORDER BY SUP_NBR;";
        public override Dictionary<String, object> getVehInfoWhenDeleted(int account_nbr, int fl_Nbr, int fl_exp_year, int fl_exp_mm, int sup_nbr, string veh_id)
        {
            // Returns the expiry year, expiry month and effective date of the first later DEV or
            // AXF supplement. The dictionary is empty when none exists.
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            Dictionary<String, object> dict = new Dictionary<string, object>();
            // The vehicle id is parsed before the try block, so a non-numeric id throws
            // FormatException without being logged or wrapped.
            int vehId = Convert.ToInt32(veh_id);

            logger.Debug("getVehInfoWhenDeleted --> (flteetExpCCYY : " + fl_exp_year.ToString()
                + " vehId : " + veh_id
                + " account_nbr : " + account_nbr
                + " fl_Nbr : " + fl_Nbr
                + " fl_exp_year : " + fl_exp_year
                + " fl_exp_mm : " + fl_exp_mm
                + " sup_nbr : " + sup_nbr + ")");

            try
            {

                dbConn = getDatabaseConnectionSql();

                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = System.Data.CommandType.Text;
                DbParameter[] parameters = null;
                // Seven slots: account, fleet, expiry year, expiry month, supplement number,
                // vehicle id and the Int32 OUT_SQLCODE output.
                int len = 7;

                dbCmd.CommandText = GET_VEH_INFO_WHEN_DELETED;
                parameters = new DbParameter[len];

                for (int i = 0; i < len; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();

                }

                parameters[0].ParameterName = getParameterString("accountNbr");
                parameters[0].Value = account_nbr;

                parameters[1].ParameterName = getParameterString("fleetNbr");
                parameters[1].Value = fl_Nbr;

                parameters[2].ParameterName = getParameterString("fleetCCYY");
                parameters[2].Value = fl_exp_year;

                parameters[3].ParameterName = getParameterString("fleetExpMM");
                parameters[3].Value = fl_exp_mm;

                parameters[4].ParameterName = getParameterString("supNbr");
                parameters[4].Value = sup_nbr;

                parameters[5].ParameterName = getParameterString("vehId");
                parameters[5].Value = vehId;

                parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[6].Direction = System.Data.ParameterDirection.Output;
                parameters[6].DbType = System.Data.DbType.Int32;

                for (int i = 0; i < len; i++)
                    dbCmd.Parameters.Add(parameters[i]);

                dr = dbCmd.ExecuteReader();

                // Only the first row is read, which is the lowest later supplement number because
                // of the ORDER BY.
                if (dr != null && dr.Read())
                {
                    string flExpCCYY = getStringValue(dr, "FL_EXP_CCYY");
                    logger.Debug("getVehInfoWhenDeleted --> (FL_EXP_CCYY : " + flExpCCYY + " )");
                    dict.Add("FL_EXP_CCYY", flExpCCYY);

                    string flExpMM = getStringValue(dr, "FL_EXP_MM");
                    logger.Debug("getVehInfoWhenDeleted --> (FL_EXP_MM : " + flExpMM + " )");
                    dict.Add("FL_EXP_MM", flExpMM);

                    DateTime veh_supp_eff_d = getDateTimeValue(dr, "VEH_SUP_EFF_DT");
                    logger.Debug("getVehInfoWhenDeleted --> (VEH_SUP_EFF_DT : " + veh_supp_eff_d.ToString() + " )");
                    dict.Add("VEH_SUP_EFF_DT", veh_supp_eff_d);
                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + (dbCmd != null ? dbCmd.CommandText : GET_VEH_INFO_WHEN_DELETED));
            } finally
            {
                disConnect(dr, dbCmd, dbConn);
            }
            // The year and month are strings, and VEH_SUP_EFF_DT is a DateTime.
            return dict;


        }

        private static string GET_PREVIOUS_SUPP_MJV_TAX_CHARGED = "SELECT BASE_M,BASE_CREDIT_M,VS.VEH_SUP_EFF_DT, VS.FL_EXP_CCYY, VS.FL_EXP_MM, CNTY_CREDIT_AMT,CNTY_CREDIT_CON_AMT FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP vs, " + SCHEMA_TRANS + @".MCS_IR_BASE_VEH_FEES bvf
                WHERE  vs.ACCOUNT_NBR = bvf.ACCOUNT_NBR
                       AND vs.FL_NBR = bvf.FL_NBR
                       AND vs.FL_EXP_CCYY = bvf.FL_EXP_CCYY
                       AND vs.FL_EXP_MM = bvf.FL_EXP_MM
                       AND vs.SUP_NBR = bvf.SUP_NBR
                       AND vs.VEH_ID = bvf.VEH_ID
                       AND vs.ACCOUNT_NBR = @ACCOUNT_NBR
                       AND vs.FL_NBR = @FL_NBR
                       AND vs.FL_EXP_CCYY = @FL_EXP_CCYY
                       AND vs.FL_EXP_MM = @FL_EXP_MM
                       AND vs.VEH_ID = @VEH_ID
                       AND vs.SUP_NBR = (SELECT Max(vs1.SUP_NBR)
                                         FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP vs1, " + SCHEMA_TRANS + @".MCS_IR_BASE_VEH_FEES bvf
                                         WHERE  vs1.ACCOUNT_NBR = vs.ACCOUNT_NBR
                                                AND vs1.FL_NBR = vs.FL_NBR
                                                AND vs1.FL_EXP_CCYY = vs.FL_EXP_CCYY
                                                AND vs1.FL_EXP_MM = vs.FL_EXP_MM
                                                AND vs1.VEH_ID = vs.VEH_ID
                                                AND vs1.SUP_NBR < @SUP_NBR
                                                AND vs1.SRVC_TYPE_IND IN ( 'AAC', 'AFL', 'AVE', 'AXT',
                                                                       'AFT', 'RWC', 'CVF', 'CFF', 'CWT' )
                                                AND bvf.ACCOUNT_NBR = vs1.ACCOUNT_NBR
                                                AND bvf.FL_NBR = vs1.FL_NBR
                                                AND bvf.FL_EXP_CCYY = vs1.FL_EXP_CCYY
                                                AND bvf.FL_EXP_MM = vs1.FL_EXP_MM
                                                AND bvf.SUP_NBR = vs1.SUP_NBR
                                                AND bvf.VEH_ID = vs1.VEH_ID
                                                AND bvf.BASE_M > 0)";

        /// <summary>
        /// The same lookup on the correction tables. Every row is also matched on COR_UID, so each
        /// correction sees only its own supplements.
        /// </summary>
        private static string GET_PREVIOUS_SUPP_MJV_TAX_CHARGED_E = "SELECT BASE_M,BASE_CREDIT_M,VS.VEH_SUP_EFF_DT, VS.FL_EXP_CCYY, VS.FL_EXP_MM, CNTY_CREDIT_AMT,CNTY_CREDIT_CON_AMT FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP vs, " + SCHEMA_TRANS + @".MCS_IR_COR_BASE_VEH_FEES bvf
                WHERE  vs.ACCOUNT_NBR = bvf.ACCOUNT_NBR
                       AND vs.FL_NBR = bvf.FL_NBR
                       AND vs.FL_EXP_CCYY = bvf.FL_EXP_CCYY
                       AND vs.FL_EXP_MM = bvf.FL_EXP_MM
                       AND vs.SUP_NBR = bvf.SUP_NBR
                       AND vs.VEH_ID = bvf.VEH_ID
                       AND vs.ACCOUNT_NBR = @ACCOUNT_NBR
                       AND vs.FL_NBR = @FL_NBR
                       AND vs.FL_EXP_CCYY = @FL_EXP_CCYY
                       AND vs.FL_EXP_MM = @FL_EXP_MM
                       AND vs.VEH_ID = @VEH_ID
                       AND vs.COR_UID = @COR_UID
                       AND vs.SUP_NBR = (SELECT Max(vs1.SUP_NBR)
                                         FROM   " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP vs1, " + SCHEMA_TRANS + @".MCS_IR_COR_BASE_VEH_FEES bvf
                                         WHERE  vs1.ACCOUNT_NBR = vs.ACCOUNT_NBR
                                                AND vs1.FL_NBR = vs.FL_NBR
                                                AND vs1.FL_EXP_CCYY = vs.FL_EXP_CCYY
                                                AND vs1.FL_EXP_MM = vs.FL_EXP_MM
                                                AND vs1.VEH_ID = vs.VEH_ID
                                                AND vs1.COR_UID = vs.COR_UID
                                                AND vs1.SUP_NBR < @SUP_NBR
                                                AND vs1.SRVC_TYPE_IND IN ( 'AAC', 'AFL', 'AVE', 'AXT',
                                                                       'AFT', 'RWC', 'CVF', 'CFF', 'CWT' )
                                                AND bvf.ACCOUNT_NBR = vs1.ACCOUNT_NBR
                                                AND bvf.FL_NBR = vs1.FL_NBR
                                                AND bvf.FL_EXP_CCYY = vs1.FL_EXP_CCYY
                                                AND bvf.FL_EXP_MM = vs1.FL_EXP_MM
                                                AND bvf.SUP_NBR = vs1.SUP_NBR
                                                AND bvf.VEH_ID = vs1.VEH_ID
                                                AND bvf.COR_UID = vs1.COR_UID
                                                AND bvf.BASE_M > 0)";

        /// <summary>
        /// The same lookup as the correction variant, run against the COR_ORI tables.
        /// </summary>
        private static string GET_PREVIOUS_SUPP_MJV_TAX_CHARGED_FOR_DO_VEHICLE_E = "SELECT BASE_M,BASE_CREDIT_M,VS.VEH_SUP_EFF_DT, VS.FL_EXP_CCYY, VS.FL_EXP_MM, CNTY_CREDIT_AMT,CNTY_CREDIT_CON_AMT FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP vs, " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_BASE_VEH_FEES bvf
                WHERE  vs.ACCOUNT_NBR = bvf.ACCOUNT_NBR
                       AND vs.FL_NBR = bvf.FL_NBR
                       AND vs.FL_EXP_CCYY = bvf.FL_EXP_CCYY
                       AND vs.FL_EXP_MM = bvf.FL_EXP_MM
                       AND vs.SUP_NBR = bvf.SUP_NBR
                       AND vs.VEH_ID = bvf.VEH_ID
                       AND vs.ACCOUNT_NBR = @ACCOUNT_NBR
                       AND vs.FL_NBR = @FL_NBR
                       AND vs.FL_EXP_CCYY = @FL_EXP_CCYY
                       AND vs.FL_EXP_MM = @FL_EXP_MM
                       AND vs.VEH_ID = @VEH_ID
                       AND vs.COR_UID = @COR_UID
                       AND vs.SUP_NBR = (SELECT Max(vs1.SUP_NBR)
                                         FROM   " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SUP vs1, " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_BASE_VEH_FEES bvf
                                         WHERE  vs1.ACCOUNT_NBR = vs.ACCOUNT_NBR
                                                AND vs1.FL_NBR = vs.FL_NBR
                                                AND vs1.FL_EXP_CCYY = vs.FL_EXP_CCYY
                                                AND vs1.FL_EXP_MM = vs.FL_EXP_MM
                                                AND vs1.VEH_ID = vs.VEH_ID
                                                AND vs1.COR_UID = vs.COR_UID
                                                AND vs1.SUP_NBR < @SUP_NBR
                                                AND vs1.SRVC_TYPE_IND IN ( 'AAC', 'AFL', 'AVE', 'AXT',
                                                                       'AFT', 'RWC', 'CVF', 'CFF', 'CWT' )
                                                AND bvf.ACCOUNT_NBR = vs1.ACCOUNT_NBR
                                                AND bvf.FL_NBR = vs1.FL_NBR
                                                AND bvf.FL_EXP_CCYY = vs1.FL_EXP_CCYY
                                                AND bvf.FL_EXP_MM = vs1.FL_EXP_MM
                                                AND bvf.SUP_NBR = vs1.SUP_NBR
                                                AND bvf.VEH_ID = vs1.VEH_ID
                                                AND bvf.COR_UID = vs1.COR_UID
                                                AND bvf.BASE_M > 0)";

        public override decimal getPrevSuppBaseVehFee(Query query, int accountNbr, int fleetNbr, int fleetExpiryCCYY,
            int fleetExpiryMonth, int supplementNbr, String vehId, out List<object> lstPrevSupVehEffExpDt)
        {
            // Returns BASE_M of the last row read, or 0 when there is none. It also fills
            // lstPrevSupVehEffExpDt with four values per row, in order: effective date (DateTime),
            // expiry year and month (both short), and CNTY_CREDIT_CON_AMT (decimal). Callers read
            // them by position, so the order of the Add calls is part of the contract.
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            decimal previousFeBase;
            previousFeBase = default(decimal);
            lstPrevSupVehEffExpDt = new List<object>();
            int vehIdInt = Convert.ToInt32(vehId);
            String feeComputationType = query.getFeeComputationType();
            try
            {
                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = System.Data.CommandType.Text;
                DbParameter[] parameters = null;
                // Live runs bind six inputs. Audit and correction runs add COR_UID as a seventh,
                // and no OUT_SQLCODE is added in either case.
                int parmLength = 6;
                String strQuery = GET_PREVIOUS_SUPP_MJV_TAX_CHARGED;
                // AUDIT always uses the correction-table query. ERROR_CORRECTION does too when the
                // EOD level is "Distance", ignoring case; any other level takes the COR_ORI query.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    parmLength = 7;
                    // The EOD level is tested only for ERROR_CORRECTION. AUDIT runs never reach
                    // the COR_ORI query.
                    if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new string[] { FeeComputationTypes.ERROR_CORRECTION })
                        &&  !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
                    {
                        strQuery = GET_PREVIOUS_SUPP_MJV_TAX_CHARGED_FOR_DO_VEHICLE_E;
                    }
                    else
                    {
                        strQuery = GET_PREVIOUS_SUPP_MJV_TAX_CHARGED_E;
                    }
                    
                }
                // The command text is fixed after the choice, and the slot count was set in the
                // same branch, so COR_UID is bound only for the two correction queries.
                dbCmd.CommandText = strQuery;
                parameters = new DbParameter[parmLength];


                for (int i = 0; i < parmLength; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[0].Value = accountNbr;
                parameters[1].ParameterName = getParameterString("FL_NBR");
                parameters[1].Value = fleetNbr;
                parameters[2].ParameterName = getParameterString("FL_EXP_MM");
                parameters[2].Value = fleetExpiryMonth;
                parameters[3].ParameterName = getParameterString("FL_EXP_CCYY");
                parameters[3].Value = fleetExpiryCCYY;
                parameters[4].ParameterName = getParameterString("SUP_NBR");
                parameters[4].Value = supplementNbr;
                parameters[5].ParameterName = getParameterString("VEH_ID");
                parameters[5].Value = vehIdInt;


                // Repeats the fee-type test that set parmLength to 7, so slot 6 exists exactly
                // when it is filled.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    parameters[6].ParameterName = getParameterString("COR_UID");
                    parameters[6].Value = query.getCorUid();
                }

                for (int i = 0; i < parmLength; i++) dbCmd.Parameters.Add(parameters[i]);

                dr = dbCmd.ExecuteReader();

                // The key join normally yields one row. If several are returned, BASE_M keeps the
                // last one and the out list grows by four entries per row.
                while (dr != null && dr.Read())
                {
                    previousFeBase = dr.GetDecimal(dr.GetOrdinal("BASE_M"));
                    lstPrevSupVehEffExpDt.Add(dr.GetDateTime(dr.GetOrdinal("VEH_SUP_EFF_DT")));
                    lstPrevSupVehEffExpDt.Add(dr.GetInt16(dr.GetOrdinal("FL_EXP_CCYY")));
                    lstPrevSupVehEffExpDt.Add(dr.GetInt16(dr.GetOrdinal("FL_EXP_MM")));
                    // A NULL CNTY_CREDIT_CON_AMT makes GetDecimal throw, and the general catch
                    // turns that into an Exception naming the query.
                    lstPrevSupVehEffExpDt.Add(dr.GetDecimal(dr.GetOrdinal("CNTY_CREDIT_CON_AMT")));
                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + (dbCmd != null ? dbCmd.CommandText : GET_PREVIOUS_SUPP_MJV_TAX_CHARGED));
            }
            finally
            {
                disConnect(dr, dbCmd, dbConn);
            }
            // A zero result with an empty out list means no earlier charged supplement was found.
            return previousFeBase;
        }

        /// <summary>
        /// Sums the consumed BC credit of types MJV and RSD for one vehicle on one exact
        /// supplement. The vehicle-owner query after it is declared beside it.
        /// </summary>
        private static string GET_PREVIOUS_SUPP_VEH_CREDIT_CONSUMED = "SELECT SUM(CON_CRDT_M) AS CONSUMEDCREDIT FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_CREDIT \r\nWHERE JUR = 'BC' AND CRDT_STATUS_IND = 'CON' AND CRDT_TYPE_IND IN('MJV','RSD')\r\nAND ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM \r\nAND SUP_NBR = @SUP_NBR AND VEH_ID = @VEH_ID ";
        private static String GET_PREVIOUS_SUPP_VEH_CREDIT = "SELECT ACCOUNT_NBR, CON_CRDT_M FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_CREDIT WHERE VEH_ID = @VEH_ID \r\n                                AND VEH_OWNER_NBR = @VEH_OWNER_NBR AND JUR = 'BC' AND CRDT_STATUS_IND = 'CON' AND CRDT_TYPE_IND IN('MJV','RSD')";

        public override decimal getPrevSuppVehCreditConsumed(int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr, String vehId)
        {
            // Returns the consumed-credit total for one vehicle on one supplement, or 0 when
            // nothing matches.
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            decimal consumedCredit;
            consumedCredit = default(decimal);
            // The id is parsed before the try block, so a non-numeric id throws FormatException
            // directly.
            int vehIdInt = Convert.ToInt32(vehId);

            try
            {
                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = System.Data.CommandType.Text;
                DbParameter[] parameters = null;
                int parmLength = 6;

                dbCmd.CommandText = GET_PREVIOUS_SUPP_VEH_CREDIT_CONSUMED;
                parameters = new DbParameter[parmLength];


                for (int i = 0; i < parmLength; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[0].Value = accountNbr;
                parameters[1].ParameterName = getParameterString("FL_NBR");
                parameters[1].Value = fleetNbr;
                parameters[2].ParameterName = getParameterString("FL_EXP_MM");
                parameters[2].Value = fleetExpiryMonth;
                parameters[3].ParameterName = getParameterString("FL_EXP_CCYY");
                parameters[3].Value = fleetExpiryCCYY;
                parameters[4].ParameterName = getParameterString("SUP_NBR");
                parameters[4].Value = supplementNbr;
                parameters[5].ParameterName = getParameterString("VEH_ID");
                parameters[5].Value = vehIdInt;

                for (int i = 0; i < parmLength; i++) dbCmd.Parameters.Add(parameters[i]);

                // ExecuteScalar returns the single SUM value. SUM over no rows gives NULL, which
                // arrives as DBNull.
                var consumedCreditValue = dbCmd.ExecuteScalar();
                // DBNull becomes decimal zero, and any other value is converted with
                // Convert.ToDecimal.
                consumedCredit = (consumedCreditValue == System.DBNull.Value ? decimal.Zero : Convert.ToDecimal(consumedCreditValue));
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + (dbCmd != null ? dbCmd.CommandText : GET_PREVIOUS_SUPP_VEH_CREDIT_CONSUMED));
            }
            finally
            {
                disConnect(dr, dbCmd, dbConn);
            }
            // The reader variable is never opened here, so disConnect receives null for it.
            return consumedCredit;
        }

        /// <summary>
        /// Stored-procedure name, under SCHEMA_TRANS, that getHandCalcLogRecords executes.
        /// </summary>
        private static string GETHANDCALC_INFO = SCHEMA_TRANS + ".GETHANDCALC_INFO";
        public override List<LogRecordEntry> getHandCalcLogRecords(dto.HandCalcDAORequest request)
        {
            // Returns one LogRecordEntry per row the procedure returns for the fleet, supplement
            // and VIN in the request. The list is empty when nothing matches.
            List<LogRecordEntry> lstEntries = new List<LogRecordEntry>();
            logger.Debug("ENTRY");
            logger.Debug("HandCalcDAORequest --> " + request);
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dataReader = null;
            try
            {
                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
                dbCmd.CommandText = GETHANDCALC_INFO;
                // Eight slots are created, but only the first seven are filled and added.
                DbParameter[] parameters = new DbParameter[8];

                for (int j = 0; j < 8; j++)
                {
                    parameters[j] = dbCmd.CreateParameter();
                }
 
                parameters[0].ParameterName = getParameterString("carrierAcctNbr");
                parameters[0].Value = request.getCarrierAcctNumber();
                parameters[1].ParameterName = getParameterString("fltNbr");
                parameters[1].Value = request.getFleetNumber();
                parameters[2].ParameterName = getParameterString("fltExpCCYY");
                parameters[2].Value = request.getFleetExpCCYY();
                parameters[3].ParameterName = getParameterString("fltExpMM");
                parameters[3].Value = request.getFleetExpMM();
                parameters[4].ParameterName = getParameterString("supNbr");
                parameters[4].Value = request.getSupplementNumber();
                parameters[5].ParameterName = getParameterString("in_vin_i");
                parameters[5].Value = request.getVin();
                parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[6].Direction = System.Data.ParameterDirection.Output;
                parameters[6].DbType = System.Data.DbType.Int32;

                // The loop stops at seven, matching the six inputs plus OUT_SQLCODE.
                for (int i = 0; i < (7); i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }
                dataReader = dbCmd.ExecuteReader();
                // Columns are read by position, so the procedure's first five output columns must
                // stay in this order.
                while (dataReader.Read())
                {
                    // Column 0 is converted to int, and a NULL there throws InvalidCastException.
                    // Columns 1 to 4 pass through Convert.ToString, which turns DBNull into an
                    // empty string.
                    LogRecordEntry entry = new LogRecordEntry(Convert.ToInt32(dataReader.GetValue(0)),
                        Convert.ToString(dataReader.GetValue(1)), Convert.ToString(dataReader.GetValue(2)),
                        Convert.ToString(dataReader.GetValue(3)), Convert.ToString(dataReader.GetValue(4)));
                    lstEntries.Add(entry);
                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GETHANDCALC_INFO);
            } finally
            {
                disConnect(dataReader, dbCmd, dbConn);
            }
            logger.Debug(GETHANDCALC_INFO + " :: " + lstEntries);
            logger.Debug("EXIT");
            return lstEntries;
        }

        public override decimal getTotalVehFees(int accountNo, int fleetNo,
        int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // Returns BASE_M from the live base-fee table for one vehicle on one exact supplement,
            // or 0 when no row matches.
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;

            decimal amtToConsume;
            amtToConsume = default(decimal);
            int resultCount = 0;

            // The SQL text is assembled from fixed pieces. Every value travels through named
            // parameters added with addQueryParameter.
            StringBuilder strQuery = new StringBuilder("Select VEHFEES.BASE_M AS AMT_TO_CONSUME");
            strQuery.Append(" FROM " + SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES VEHFEES ");
            strQuery.Append(" Where VEHFEES.ACCOUNT_NBR = @ACCOUNT_NBR");
            strQuery.Append(" And VEHFEES.FL_NBR = @FL_NBR");
            strQuery.Append(" And VEHFEES.FL_EXP_CCYY = @FL_EXP_CCYY");
            strQuery.Append(" And VEHFEES.FL_EXP_MM = @FL_EXP_MM");
            strQuery.Append(" And VEHFEES.SUP_NBR = @SUP_NBR");
            strQuery.Append(" And VEHFEES.VEH_ID = @VEH_ID");

            try
            {
                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandText = strQuery.ToString();
                dbCmd.CommandType = System.Data.CommandType.Text;
                addQueryParameter(dbCmd, "ACCOUNT_NBR", accountNo);
                addQueryParameter(dbCmd, "FL_NBR", fleetNo);
                addQueryParameter(dbCmd, "FL_EXP_CCYY", flExpYear);
                addQueryParameter(dbCmd, "FL_EXP_MM", flExpMonth);
                addQueryParameter(dbCmd, "SUP_NBR", supNbr);
                addQueryParameter(dbCmd, "VEH_ID", vehId);
                dr = dbCmd.ExecuteReader();

                // If several rows match, the last one read wins.
                while (dr.Read())
                {
                    amtToConsume = getDecimalValue(dr, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + amtToConsume.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + strQuery.ToString());
            }
            finally
            {
                disConnect(dr, dbCmd, dbConn);
            }

            logger.Debug(strQuery + " :: " + resultCount.ToString());
            logger.Debug("EXIT");
            // resultCount is never set, so the log line before this always shows 0. The amount
            // returned is the one read.
            return amtToConsume;
        }

        public override decimal getTotalVehFeesForErrorCorrection(int accountNo, int fleetNo,
        int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Correction-table version of getTotalVehFees, with COR_UID as an extra filter.
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;

            decimal amtToConsume;
            amtToConsume = default(decimal);
            int resultCount = 0;

            StringBuilder strQuery = new StringBuilder("Select VEHFEES.BASE_M AS AMT_TO_CONSUME");
            // Reads from the correction base-fee table rather than the live one.
            strQuery.Append(" FROM " + SCHEMA_TRANS + ".MCS_IR_COR_BASE_VEH_FEES VEHFEES ");
            strQuery.Append(" Where VEHFEES.ACCOUNT_NBR = @ACCOUNT_NBR");
            strQuery.Append(" And VEHFEES.FL_NBR = @FL_NBR");
            strQuery.Append(" And VEHFEES.FL_EXP_CCYY = @FL_EXP_CCYY");
            strQuery.Append(" And VEHFEES.FL_EXP_MM = @FL_EXP_MM");
            strQuery.Append(" And VEHFEES.SUP_NBR = @SUP_NBR");
            strQuery.Append(" And VEHFEES.VEH_ID = @VEH_ID");
            // Filtering on COR_UID limits the result to the given correction.
            strQuery.Append(" And VEHFEES.COR_UID = @COR_UID");

            try
            {
                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandText = strQuery.ToString();
                dbCmd.CommandType = System.Data.CommandType.Text;
                addQueryParameter(dbCmd, "ACCOUNT_NBR", accountNo);
                addQueryParameter(dbCmd, "FL_NBR", fleetNo);
                addQueryParameter(dbCmd, "FL_EXP_CCYY", flExpYear);
                addQueryParameter(dbCmd, "FL_EXP_MM", flExpMonth);
                addQueryParameter(dbCmd, "SUP_NBR", supNbr);
                addQueryParameter(dbCmd, "VEH_ID", vehId);
                addQueryParameter(dbCmd, "COR_UID", corUid);
                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    amtToConsume = getDecimalValue(dr, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + amtToConsume.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + strQuery.ToString());
            }
            finally
            {
                disConnect(dr, dbCmd, dbConn);
            }

            logger.Debug(strQuery + " :: " + resultCount.ToString());
            logger.Debug("EXIT");
            return amtToConsume;
        }

        public override void updateVehSuppForExternalCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0)
        {
            // Sets one county credit column on a live supplement row for one vehicle.
            // originalCredit equal to 1 writes CNTY_CREDIT_AMT, and any other value, including the
            // default 0, writes CNTY_CREDIT_CON_AMT.
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            int resultCount = 0;
            // Only the column name is chosen in code, from the two fixed alternatives. The amount
            // and the key values go in as parameters.
            StringBuilder strQuery = new StringBuilder("Update " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP SET ");
            // The comparison is exact decimal equality, so 1 or 1.0 selects CNTY_CREDIT_AMT, while
            // 2 or 0.5 falls through to CNTY_CREDIT_CON_AMT.
            if (originalCredit == 1)
            {
                strQuery.Append(" CNTY_CREDIT_AMT = @AMOUNT");
            }
            else
            {
                strQuery.Append(" CNTY_CREDIT_CON_AMT = @AMOUNT");
            }
            
            strQuery.Append(" Where ACCOUNT_NBR = @ACCOUNT_NBR");
            strQuery.Append(" And FL_NBR = @FL_NBR");
            strQuery.Append(" And FL_EXP_CCYY = @FL_EXP_CCYY");
            strQuery.Append(" And FL_EXP_MM = @FL_EXP_MM");
            strQuery.Append(" And SUP_NBR = @SUP_NBR");
            strQuery.Append(" And VEH_ID = @VEH_ID");
            try
            {
                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandText = strQuery.ToString();
                dbCmd.CommandType = System.Data.CommandType.Text;
                addQueryParameter(dbCmd, "AMOUNT", amountToUpdate);
                addQueryParameter(dbCmd, "ACCOUNT_NBR", accountNo);
                addQueryParameter(dbCmd, "FL_NBR", fleetNo);
                addQueryParameter(dbCmd, "FL_EXP_CCYY", flExpYear);
                addQueryParameter(dbCmd, "FL_EXP_MM", flExpMonth);
                addQueryParameter(dbCmd, "SUP_NBR", supNbr);
                addQueryParameter(dbCmd, "VEH_ID", vehId);
                // The affected-row count is only logged. Matching no row does not raise an error,
                // and the method returns nothing.
                resultCount = dbCmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + resultCount.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + strQuery.ToString());
            }
            finally
            {
                disConnect(dr, dbCmd, dbConn);
            }

            logger.Debug(strQuery + " :: " + resultCount.ToString());
            logger.Debug("EXIT");
        }

        public override void updateVehSuppForExternalCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0)
        {
            // Correction-table version of updateVehSuppForExternalCredit. COR_UID is added to the
            // key and the same originalCredit rule picks the column.
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            int resultCount = 0;
            // Updates the correction supplement table instead of the live one.
            StringBuilder strQuery = new StringBuilder("Update " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP SET ");
            if (originalCredit == 1)
            {
                strQuery.Append(" CNTY_CREDIT_AMT = @AMOUNT");
            }
            else
            {
                strQuery.Append(" CNTY_CREDIT_CON_AMT = @AMOUNT");
            }

            strQuery.Append(" Where ACCOUNT_NBR = @ACCOUNT_NBR");
            strQuery.Append(" And FL_NBR = @FL_NBR");
            strQuery.Append(" And FL_EXP_CCYY = @FL_EXP_CCYY");
            strQuery.Append(" And FL_EXP_MM = @FL_EXP_MM");
            strQuery.Append(" And SUP_NBR = @SUP_NBR");
            strQuery.Append(" And VEH_ID = @VEH_ID");
            strQuery.Append(" And COR_UID = @COR_UID");
            try
            {
                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandText = strQuery.ToString();
                dbCmd.CommandType = System.Data.CommandType.Text;
                addQueryParameter(dbCmd, "AMOUNT", amountToUpdate);
                addQueryParameter(dbCmd, "ACCOUNT_NBR", accountNo);
                addQueryParameter(dbCmd, "FL_NBR", fleetNo);
                addQueryParameter(dbCmd, "FL_EXP_CCYY", flExpYear);
                addQueryParameter(dbCmd, "FL_EXP_MM", flExpMonth);
                addQueryParameter(dbCmd, "SUP_NBR", supNbr);
                addQueryParameter(dbCmd, "VEH_ID", vehId);
                addQueryParameter(dbCmd, "COR_UID", corUid);
                resultCount = dbCmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + resultCount.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + strQuery.ToString());
            }
            finally
            {
                disConnect(dr, dbCmd, dbConn);
            }

            logger.Debug(strQuery + " :: " + resultCount.ToString());
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Adds a named input parameter to a text command.
        /// </summary>
        private void addQueryParameter(DbCommand dbCmd, String name, object value)
        {
            // The DbType is not set, so the provider infers it from the runtime type of value. An
            // int and a decimal therefore bind as different parameter types.
            DbParameter parameter = dbCmd.CreateParameter();
            parameter.ParameterName = getParameterString(name);
            parameter.Value = value;
            dbCmd.Parameters.Add(parameter);
        }

        protected override void setFuelType(VehicleBase vehBaseObj, String fuelType)
        {
            // GASOLINE_ELECTRIC and PLUGIN_HYBRID, compared ignoring case, are stored as
            // HYBRID_ELECTRIC_GASOLINE. Any other code is stored unchanged. Every fuel type set in
            // this class, including the ones re-applied to copied old states, goes through this
            // override.
            if (StringUtils.equalsIgnoreCaseOr(fuelType,new String[] { FuelTypes.GASOLINE_ELECTRIC, FuelTypes.PLUGIN_HYBRID }))
            {
                vehBaseObj.setFuelType(FuelTypes.HYBRID_ELECTRIC_GASOLINE);
            }
            else {
                vehBaseObj.setFuelType(fuelType);
            }
        }
    }
}
