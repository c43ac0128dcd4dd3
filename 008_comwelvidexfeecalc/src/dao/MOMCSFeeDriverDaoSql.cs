/*
 * Loads the vehicles on a fee query's supplement from stored procedures and turns each row into a
 * VehicleFee. Each VehicleFee holds the new vehicle state and, for some supplement types, a prior
 * vehicle state. The class also writes computed fee totals through two insert procedures, and
 * reads and updates a county/state credit amount on single vehicle supplement rows. getVehicles
 * chooses one of six procedures from the fee computation type and the supplement type, or hands
 * the whole query to getVehicles_FTF. Each database method opens its own connection and releases
 * it through disConnect in a finally block. Audit and error-correction work adds a correction id
 * and, for the credit methods, uses the correction table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// This class is used to find vehicle fees for supplements
    /// </summary>
    public class MOMCSFeeDriverDaoSql : IDCRSFeeDriverDaoSql
    {
        /// <summary>
        /// Static, so one logger is shared by every instance and every method below.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(MOMCSFeeDriverDaoSql));

        /// <summary>
        /// Qualified with the inherited SCHEMA_TRANS prefix when the type is initialized.
        /// logVehicleBaseFee executes this procedure and also puts its name into its trace and
        /// wrapped-error messages.
        /// </summary>
        private static string INSERTVEHICLEBASEFEE = SCHEMA_TRANS + ".INSERTVEHICLEBASEFEE";

        /// <summary>
        /// The correction counterpart of INSERTVEHICLEBASEFEE, built the same way. It is used only
        /// by logVehicleCorBaseFee.
        /// </summary>
        private static string INSERTVEHICLECORBASEFEE = SCHEMA_TRANS + ".INSERTVEHICLECORBASEFEE";

        /// <summary>
        /// This method gets the Vehicle(for each veh-supp for the selected query) from the db and builds
        /// a VehicleFee object of the new records (no values for old record)
        /// if the query was a weight CHANGE or a change carrier type then the OldVehicleBase is set otherwise it is not
        /// The Old Record is set with an effective date of the vehicle as that might not be the date of the query or the
        /// date of the vehicle's supp so the supp with the same effective date is found
        /// </summary>
        /// <param name="query">The Query Object for which the fees have to be calculated</param>
        /// <param name="startIndex">The starting index for the data page</param>
        /// <param name="endIndex">The Ending index of the data which needs to be retrieved</param>
        /// <returns>Returns a Object of VehicleFee containing a list of VehicleFees</returns>
        public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            // The method first picks the procedure and binds 8 or 9 parameters. It then reads one
            // row per vehicle supplement, fills a new VehicleBase from the row, and computes the
            // months remaining to fleet expiry. Rows with service type AFF are dropped. For
            // weight-change, carrier-type-change, amend and add-with-transfer supplements it also
            // attaches an old VehicleBase, built from helper lookups. Audit and error-correction
            // runs also attach a per-vehicle fee list fetched separately.
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand sqlStatement = null;
            DbDataReader dataReader = null;

            // Returned unchanged when the reader yields no rows, so callers get an empty list
            // rather than null.
            List<VehicleFee> vehicleFeeList = new List<VehicleFee>();
            VehicleFee fleetList = null;

            VehicleBase vehBaseObj;

            // Declared outside the row loop and reassigned per row. Only rows whose supplement
            // type takes one of the old-state branches get it set on their VehicleFee; the others
            // keep the VehicleFee's default.
            VehicleBase oldVehBaseObj = null;
            int count1 = 0;
            // Filled from SERVICE_TRANS_ID on each row. Only the add-with-transfer branch uses it,
            // to look up the vehicle the row was transferred from.
            int jurSuppTxnId = 0; // Transaction id used for ADD_W/TRANSF

            // The fleet key and supplement number are read from the query once. They are bound as
            // the first five procedure parameters, and fleetExpMM and fleetExpCCYY feed the month
            // calculation for every row.
            int carrierAccountNumber = query.getCarrierAccountNumber();
            int fleetNumber = query.getFleetNumber();
            int fleetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNumber = query.getSupplementNumber();
            string suppType = query.getSupplementType();
            string feeComputationType = query.getFeeComputationType();
            string serviceType = null;
            logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex);
            logger.Debug("getVehicles --> (accountNbr : " + carrierAccountNumber + " fleetNbr : " + fleetNumber + " flteetExpCCYY : " + fleetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNumber + " supplementType : " + suppType + ")");
            try
            {
                // This connection and command are released in the finally block on every exit,
                // including the early returns that delegate to getVehicles_FTF.
                conn = getDatabaseConnectionSql();
                sqlStatement = conn.CreateCommand();
                sqlStatement.CommandType = CommandType.StoredProcedure;
                DbParameter[] paramAry;
                int paramCount;
                // Audit and error-correction runs use the E_ procedure variants, which take an
                // extra corUid parameter (9 slots in total). The other runs use 8 slots.
                // ADD_JURISDICTION and CHANGE_CARRIER_TYPE are matched ignoring case.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        paramCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        sqlStatement.CommandText = WVMCSFeeDriverDaoSql.E_ADJ_VEHICLE_INFO;
                        paramAry = new DbParameter[paramCount];
                    }
                    else if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        paramCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        sqlStatement.CommandText = WVMCSFeeDriverDaoSql.E_CHC_VEHICLE_INFO;
                        paramAry = new DbParameter[paramCount];
                    }
                    else
                    {
                        // A fleet transfer or renewal whose old fleet base has a non-zero number,
                        // expiry month and expiry year goes entirely to getVehicles_FTF, and its
                        // list is returned as is. The two types are compared with case-sensitive
                        // Equals here. This call throws if the supplement type is null, so a
                        // supplement type is required on this path.
                        if ((suppType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || suppType.Equals(SupplementServiceTypes.RENEWAL)) && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query
                                          .getOldFleetBase().getFleetExpiryYear() != 0))
                        {
                            vehicleFeeList = getVehicles_FTF(query, startIndex, endIndex);
                            return vehicleFeeList;
                        }
                        paramCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        sqlStatement.CommandText = WVMCSFeeDriverDaoSql.E_VEHICLE_INFO;
                        paramAry = new DbParameter[paramCount];
                    }
                }
                else
                {
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        paramCount = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        sqlStatement.CommandText = WVMCSFeeDriverDaoSql.ADJ_VEHICLE_INFO;
                        paramAry = new DbParameter[paramCount];
                    }
                    else if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        paramCount = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        sqlStatement.CommandText = WVMCSFeeDriverDaoSql.CHC_VEHICLE_INFO;
                        paramAry = new DbParameter[paramCount];
                    }
                    else
                    {
                        // The same delegation rule as in the audit branch applies to non-audit
                        // runs. A transfer or renewal without a complete old fleet base falls
                        // through to the plain vehicle procedure.
                        if ((suppType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || suppType.Equals(SupplementServiceTypes.RENEWAL)) && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query
                                          .getOldFleetBase().getFleetExpiryYear() != 0))
                        {
                            vehicleFeeList = getVehicles_FTF(query, startIndex, endIndex);
                            return vehicleFeeList;
                        }
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        sqlStatement.CommandText = WVMCSFeeDriverDaoSql.VEHICLE_INFO;
                        paramCount = 8;
                        paramAry = new DbParameter[paramCount];
                    }
                }
                // All slots must be created from this command before names and values are set.
                // paramCount, chosen above, decides whether slot 8 exists.
                for (int j = 0; j < paramCount; j++)
                {
                    paramAry[j] = sqlStatement.CreateParameter();
                }
                // Slots 0 to 6 have the same order and names in all six procedures. startIndex and
                // endIndex pass the requested page window to the procedure.
                paramAry[0].ParameterName = getParameterString("carrAcctNum");
                paramAry[0].Value = (object)carrierAccountNumber;
                paramAry[1].ParameterName = getParameterString("fleetNum");
                paramAry[1].Value = (object)fleetNumber;
                paramAry[2].ParameterName = getParameterString("fleetMonth");
                paramAry[2].Value = (object)fleetExpMM;
                paramAry[3].ParameterName = getParameterString("fleetCCYY");
                paramAry[3].Value = (object)fleetExpCCYY;
                paramAry[4].ParameterName = getParameterString("suppNum");
                paramAry[4].Value = (object)supplementNumber;
                paramAry[5].ParameterName = getParameterString("startIndex");
                paramAry[5].Value = (object)startIndex;
                paramAry[6].ParameterName = getParameterString("endIndex");
                paramAry[6].Value = (object)endIndex;
                // The branch test repeats the one above, so slot 7 is corUid and slot 8 is the
                // output code exactly when nine slots were created. In every other case slot 7 is
                // the output code.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    paramAry[7].ParameterName = getParameterString("corUid");
                    paramAry[7].Value = (object)query.getCorUid();

                    // Registered as an Int32 output parameter so the procedure can return its
                    // status code alongside the result set.
                    paramAry[8].ParameterName = getParameterString("OUT_SQLCODE");
                    paramAry[8].Direction = ParameterDirection.Output;
                    paramAry[8].DbType = DbType.Int32;
                }
                else
                {
                    paramAry[7].ParameterName = getParameterString("OUT_SQLCODE");
                    paramAry[7].Direction = ParameterDirection.Output;
                    paramAry[7].DbType = DbType.Int32;
                }
                for (int j = 0; j < paramCount; j++)
                {
                    sqlStatement.Parameters.Add(paramAry[j]);
                }
                dataReader = sqlStatement.ExecuteReader();
                // Each row is one vehicle supplement. Columns read with GetString, GetDateTime or
                // GetDecimal directly must be non-null, because those typed getters throw on a
                // database null. Columns that may be null are compared with DBNull.Value first or
                // read through the get...Value helpers.
                while (dataReader != null && dataReader.Read())
                {
                    fleetList = new VehicleFee();
                    vehBaseObj = new VehicleBase();
                    int recordAffected = dataReader.RecordsAffected;
                    // The raw body style code goes to setVehicleType, which may map it to
                    // LIGHT_TRUCK. The 3S/5S test below still uses the raw code, not the mapped
                    // type.
                    String vehType = dataReader.GetString(dataReader.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(vehBaseObj, vehType);
                    if (vehType.Equals("3S") || vehType.Equals("5S"))
                    {
                        // Only 3S and 5S body styles carry the trailer last-fee year. A null value
                        // becomes an empty string.
                        vehBaseObj.setNextFeeCalcYear(dataReader["TRL_LST_FEE_CCYY"] == DBNull.Value ? "" : dataReader["TRL_LST_FEE_CCYY"].ToString());
                    }
                    // A null special permit, new sticker or luggage flag defaults to "N", not to
                    // an empty string.
                    string specialPermitFlag = dataReader["SPL_PMT_F"] == DBNull.Value ? "N" : dataReader["SPL_PMT_F"].ToString();
                    vehBaseObj.SpecialPermitFlag = specialPermitFlag;
                    string newStickerFlag = dataReader["NEW_STKR_F"] == DBNull.Value ? "N" : dataReader["NEW_STKR_F"].ToString();
                    vehBaseObj.NewStickerFlag = newStickerFlag;
                    String luggageRack = dataReader["LUGGAGE_F"] == DBNull.Value ? "N" : dataReader["LUGGAGE_F"].ToString();
                    vehBaseObj.LuggageRack = luggageRack;
                    vehBaseObj.setBackFeeWeight(getIntValue(dataReader, "BACK_WEIGHT_Q"));
                    vehBaseObj.setBackFeeMonth(getIntValue(dataReader, "BACK_MONTH_Q"));
                    vehBaseObj.setBackFeePenaltyDt(getDateTimeValue(dataReader, "BCK_FEE_PENALTY_DT"));
                    // The personalised plate number is loaded only for the supplement codes listed
                    // here (compared ignoring case). Other supplement types leave it unset.
                    if (StringUtils.equalsIgnoreCaseOr(suppType, "AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV"))
                    {
                        vehBaseObj.setPersonalisedPlateNumber(dataReader["PLATE_NBR"] == DBNull.Value ? "" : dataReader["PLATE_NBR"].ToString());
                    }
                    vehBaseObj.setAdmFlag(dataReader.GetString(dataReader.GetOrdinal("ADM_F")));
                    // A null trailer fee invoice date becomes DateTime.MinValue, which then stands
                    // for "no date" in the VehicleBase.
                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime((dataReader["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dataReader["TRL_FEE_INV_DT"])));
                    vehBaseObj.setStickerCCYY(dataReader["STKR_CCYY"] == DBNull.Value ? "" : dataReader["STKR_CCYY"].ToString());
                    vehBaseObj.setCountryPlateNumber(dataReader.GetString(dataReader.GetOrdinal("CNTY_PLATE_NBR")));
                    vehBaseObj.setCountryPlateType(dataReader.GetString(dataReader.GetOrdinal("CNTY_PLATE_TYPE")));
                    vehBaseObj.setCreditMmNumber(getIntValue(dataReader, "CREDIT_MM_NBR"));
                    vehBaseObj.OverrideStickerFee = getStringValue(dataReader, "STKR_FEE_OVERRIDE_F");
                    vehBaseObj.OverrideTAFee = getStringValue(dataReader, "TEMP_AUTH_FEE_OVERRIDE_F");
                    vehBaseObj.setCountyWeight(getIntValue(dataReader, "CNTY_WGT"));
                    vehBaseObj.setCountyCd(getStringValue(dataReader, "COUNTY_CD"));

                    // VEH_ID is read as an integer, turned into a string for the VehicleBase, and
                    // parsed back with Convert.ToInt32 for the payment type lookup and for
                    // vehicleId.
                    String vehId = System.Convert.ToString(getIntValue(dataReader, "VEH_ID"));
                    vehBaseObj.setVehicleId(vehId.Trim());

                    string vin = dataReader.GetString(dataReader.GetOrdinal("VIN_I"));
                    vehBaseObj.setVin(vin.Trim());

                    List<string> paymentTypeList = new List<string>();
                    paymentTypeList = getPaymentType(query, Convert.ToInt32(vehId));
                    vehBaseObj.setPlateReturnedFlag(dataReader["PLATE_RETURNED_F"] == DBNull.Value ? "" : dataReader["PLATE_RETURNED_F"].ToString());
                    // A null deletion date becomes DateTime.MinValue.
                    vehBaseObj.setDeletionDate(dataReader["DELETE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime((dataReader["DELETE_DT"])));

                    int vehicleId = Convert.ToInt32(vehId);
                    int regId = getIntValue(dataReader, "REG_ID");
                    vehBaseObj.setRegId(regId);

                    int numOfSeats = getIntValue(dataReader, "SEATS_Q");
                    vehBaseObj.setSeats(numOfSeats);

                    double factoryPrice = getDoubleValue(dataReader, "FACTORY_M");
                    vehBaseObj.setFactoryPrice(factoryPrice);

                    DateTime purchaseDate = getDateTimeValue(dataReader, "PURCHASE_D");
                    vehBaseObj.setPurchaseDate(purchaseDate);

                    // PURCHASE_M must be non-null, because GetDecimal throws on a null. The value
                    // is narrowed to float for the VehicleBase, so digits beyond float precision
                    // are lost.
                    decimal purchasePrice = dataReader.GetDecimal(dataReader.GetOrdinal("PURCHASE_M"));
                    vehBaseObj.setPurchasePrice((float)purchasePrice);

                    // The CAD price is taken as the purchase price itself, so both setters receive
                    // the same narrowed value.
                    Decimal purchasePriceCad = 0.00m;
                    Query query2 = new Query();
                    query2.setInvoiceDate(purchaseDate);
                    purchasePriceCad = purchasePrice;
                    vehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                    int grossVehicleWeight = getIntValue(dataReader, "GROSS_WEIGHT_Q");
                    vehBaseObj.setGrossWeight(grossVehicleWeight);

                    int unladenVehicleWeight = getIntValue(dataReader, "UNLADEN_WEIGHT_Q");
                    vehBaseObj.setUnladenWeight(unladenVehicleWeight);

                    String fuelType = dataReader.GetString(dataReader.GetOrdinal("FUEL_TYPE_I"));
                    vehBaseObj.setFuelType(fuelType);

                    int modelYear = getIntValue(dataReader, "MODEL_CCYY");
                    vehBaseObj.setModelYear(modelYear);

                    int axels = getIntValue(dataReader, "AXLES_Q");
                    vehBaseObj.setAxels(axels);

                    int combinedAxel = getIntValue(dataReader, "COMBINED_AXLES");
                    vehBaseObj.setCombinedAxels(combinedAxel);

                    // The weight group arrives as a short and is widened to int for the setter.
                    short weightGroupNumber = getShortValue(dataReader, "WEIGHT_GROUP_NBR");
                    vehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGroupNumber));

                    DateTime effectiveDate = DateTime.MinValue;
                    // The supplement effective date must be non-null. It becomes the fee
                    // computation date, and its month and year drive the remaining-months
                    // calculation below.
                    effectiveDate = dataReader.GetDateTime(Convert.ToInt32(dataReader.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehBaseObj.setFeeComputationDate(effectiveDate);

                    // Rows loaded here always start with the second-half flag off.
                    vehBaseObj.setSecondHalfFlag("N");

                    String calrarioFlag = dataReader.GetString(dataReader.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFlag);
                    String calrarioTrailerFlag = dataReader.GetString(dataReader.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrailerFlag);
                    String ralrorelSpecialTrackIndicator = dataReader.GetString(dataReader.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    String coSpecialTrack = dataReader.GetString(dataReader.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(coSpecialTrack);
                    String mcoFlag = dataReader.GetString(dataReader.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mcoFlag);
                    // This overwrites the plate-returned value set earlier. A null value in this
                    // column becomes "", as in the earlier read.
                    String plateReturnedFlag = dataReader["PLATE_RETURNED_F"] == DBNull.Value ? "" : dataReader["PLATE_RETURNED_F"].ToString();
                    vehBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    String cabCardFlag = dataReader.GetString(dataReader.GetOrdinal("CAB_CARD_F"));
                    vehBaseObj.setCabCardFlag(cabCardFlag);
                    DateTime cabCardIssueDate = getDateTimeValue(dataReader, "CAB_CARD_ISSUE_DT");
                    vehBaseObj.setCabCardIssueDt(cabCardIssueDate);

                    String admf = dataReader.GetString(dataReader.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admf);

                    // The transfer-from fleet number is read as a short and stored as its decimal
                    // string, for example 12 becomes "12".
                    String transferFleetNumber = System.Convert.ToString(getShortValue(dataReader, "XFR_FRM_FLT_NBR"));
                    fleetList.setTransferFromFleetNumber(transferFleetNumber);

                    String transferPlateNumber = dataReader.GetString(dataReader.GetOrdinal("XFR_PLATE_NBR"));
                    fleetList.setTransferFromPlateNumber(transferPlateNumber);

                    // This is the row's own service type. It can differ from the query's suppType,
                    // which matters for COMBINED supplements below.
                    serviceType = dataReader.GetString(dataReader.GetOrdinal("SERVICE_TYPE_I"));
                    fleetList.setServiceType(serviceType);

                    // AFF rows are dropped here, after their fields were read. They are never
                    // added to the result list and get no old-vehicle state.
                    if (StringUtils.equalsIgnoreCase(serviceType, "AFF"))
                    {
                        continue;
                    }
                    // The counted months run from the effective month up to the fleet expiry
                    // month. The effective month counts itself, except for a delete-vehicle
                    // service, where it does not.
                    int feeComputationMonth = effectiveDate.Month;
                    int feeComputationYear = effectiveDate.Year;
                    int totalMonths = 0;

                    if (fleetList.getServiceType().Equals(SupplementServiceTypes.DELETE_VEHICLE))
                    {
                        // For a vehicle deletion, an effective date in month 3 and a fleet
                        // expiring in month 6 of the next year give 6 + 12 - 3 = 15 months.
                        totalMonths = fleetExpMM + ((fleetExpCCYY - feeComputationYear) * 12) - feeComputationMonth;
                    }
                    else
                    {
                        // For other services with the same dates, the result is 6 + 12 + 1 - 3 =
                        // 16 months, because the effective month is included. Expiry in the same
                        // month as the effective date gives 1.
                        totalMonths = fleetExpMM + ((fleetExpCCYY - feeComputationYear) * 12) + 1 - feeComputationMonth;
                    }

                    logger.Debug("feeCompdate : " + effectiveDate);
                    logger.Debug("effMonth : " + feeComputationMonth);
                    logger.Debug("effYear : " + feeComputationYear);
                    logger.Debug("totalMonth : " + totalMonths);

                    vehBaseObj.setMonths(totalMonths);

                    // The transaction id is kept per row for the add-with-transfer lookup below.
                    jurSuppTxnId = getIntValue(dataReader, "SERVICE_TRANS_ID");
                    String personalizedFlag = dataReader.GetString(dataReader.GetOrdinal("PERSONALIZED_F"));
                    vehBaseObj.setPersonalizedFlag(personalizedFlag);
                    String distinctivetagFlag = dataReader.GetString(dataReader.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBaseObj.setDistinctiveTagFlag(distinctivetagFlag);
                    String citationFlag = dataReader.GetString(dataReader.GetOrdinal("CITATION_F"));
                    vehBaseObj.setCitationFlag(citationFlag);
                    String changeOwnerFlag = dataReader.GetString(dataReader.GetOrdinal("CHNG_OWNER_F"));
                    vehBaseObj.setChangeOwnerFlag(changeOwnerFlag);
                    // Starts at "N" for every row. It becomes "Y" only when the row asks for a new
                    // plate and carries both a non-blank transfer plate number and a non-blank
                    // transfer plate type.
                    String replaceTagFlag = "N";
                    string newPlateFlag = dataReader.GetString(dataReader.GetOrdinal("NEW_PLATE_F"));
                    vehBaseObj.NewPlateF = newPlateFlag;

                    string tearIndFlag = dataReader.GetString(dataReader.GetOrdinal("TMP_AUTH_F"));
                    vehBaseObj.TearInd = tearIndFlag;

                    string lienHolder = getStringValue(dataReader, "LIEN_HOLDER");
                    vehBaseObj.LienHolder = lienHolder;

                    string xfrPlateType = dataReader.GetString(dataReader.GetOrdinal("XFR_PLATE_TYPE"));
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") && transferPlateNumber != null && transferPlateNumber.Trim().Length > 0 && (xfrPlateType != null && xfrPlateType.Trim().Length > 0))
                    {
                        replaceTagFlag = "Y";
                    }
                    vehBaseObj.setReplaceTag(replaceTagFlag);
                    // The penalty flag is always set to "N" when a vehicle is loaded here.
                    string penaltyFlag = "N";
                    vehBaseObj.setPenaltyFlag(penaltyFlag);
                    vehBaseObj.NonUseF = getStringValue(dataReader, "NON_USE_F");

                    // Audit and error-correction runs fetch this vehicle's existing fee list with
                    // one extra call per row, while the reader is still open.
                    if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                    {
                        VehicleFeeList newVehList = getVehicleFeeList(query, vehId);
                        logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + newVehList);
                        vehBaseObj.setVehicleFeeList(newVehList);
                    }
                    vehBaseObj.BaseJurCreditWaiveF = dataReader.GetString(dataReader.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                    vehBaseObj.Distance = getIntValue(dataReader, "MLG");
                    vehBaseObj.DistanceType = getStringValue(dataReader, "MLG_TYPE_IND");
                    vehBaseObj.VehOperationTypeInd = getStringValue(dataReader, "OPERATION_TYPE_CD");
                    vehBaseObj.SecondPlateF = getStringValue(dataReader, "SECOND_PLATE_F");
                    vehBaseObj.OverrideSecondPlateFee = getStringValue(dataReader, "SECOND_PLATE_FEE_OVERRIDE_F");
                    // The deletion reason is loaded only for duplicate-plate supplements outside
                    // audit and error correction.
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.DUPLICATE_PLATE) && !StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                    {
                        vehBaseObj.DelReasonInd = getStringValue(dataReader, "DEL_REASON_IND");
                    }
                    // The new state is attached before any old state, so the branches below can
                    // copy values from vehBaseObj, such as its months.
                    fleetList.setNewVehicleBase(vehBaseObj);
                    logger.Debug("getVehicles NewVehBaseObj : " + vehBaseObj);
                    // For weight and carrier-type changes, the old state is a copy of the new
                    // vehicle with two dates replaced: the fee computation date found for the
                    // weight change, and the effective date from when the vehicle was added.
                    if (suppType.Equals(SupplementServiceTypes.WEIGHT_CHANGE) || suppType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        oldVehBaseObj = getVehicleCopy(vehBaseObj);
                        DateTime oldFeeComputationDate = getVehSupEffDtForWgtChange(query, vehId);
                        oldVehBaseObj.setFeeComputationDate(oldFeeComputationDate);
                        DateTime oldEffDate = getVehSupEffDtWhenAdded(query, vehId);
                        oldVehBaseObj.setVehSuppEffDtWhenAdded(oldEffDate);
                        fleetList.setOldVehicleBase(oldVehBaseObj);
                        logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + oldVehBaseObj);
                    }
                    // && binds tighter than ||. So this branch runs for any amend supplement
                    // (AMEND_VEHICLE or AME), or for a COMBINED supplement whose row service type
                    // is AMEND_VEHICLE. The old state comes from getOldVehicles_AMF and takes its
                    // months from the new state.
                    if (StringUtils.equalsIgnoreCaseOr(suppType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME) || suppType.Equals(SupplementServiceTypes.COMBINED) && serviceType.Equals(SupplementServiceTypes.AMEND_VEHICLE))
                    {
                        oldVehBaseObj = new VehicleBase();
                        oldVehBaseObj = getOldVehicles_AMF(query, vehicleId);
                        int oldMonths = vehBaseObj.getMonths();
                        oldVehBaseObj.setMonths(oldMonths);
                        DateTime oldEffDate = getVehSupEffDtWhenAdded(query, vehId);
                        oldVehBaseObj.setVehSuppEffDtWhenAdded(oldEffDate);
                        fleetList.setOldVehicleBase(oldVehBaseObj);
                        logger.Debug("getVehicles OldVehBaseObj for AMF : " + oldVehBaseObj);
                    }
                    // For add-with-transfer, the old vehicle is found by the row's transaction id.
                    // Its fee computation date is then looked up by that old vehicle's own id, not
                    // by the new vehId.
                    if (suppType.Equals(SupplementServiceTypes.ADD_WITH_TRANSFER))
                    {
                        oldVehBaseObj = new VehicleBase();
                        oldVehBaseObj = getOldVehicles_ADX(query, jurSuppTxnId);
                        int oldMonths = vehBaseObj.getMonths();
                        oldVehBaseObj.setMonths(oldMonths);
                        string oldVehId = oldVehBaseObj.getVehicleId();
                        DateTime oldEffDate = getVehSupEffDtForAddWithTransfer(query, oldVehId);
                        oldVehBaseObj.setFeeComputationDate(oldEffDate);
                        fleetList.setOldVehicleBase(oldVehBaseObj);
                        logger.Debug("getVehicles OldVehBaseObj for ADX : " + oldVehBaseObj);
                    }
                    logger.Debug("getVehicles VehicleFee Obj : " + fleetList);
                    // A VehicleFee is added for every row that was not skipped as AFF, in reader
                    // order.
                    vehicleFeeList.Add(fleetList);
                    count1++;
                }
            }
            catch (DbException de)
            {
                // Both catch blocks rethrow the caught exception, so every failure reaches the
                // caller after the finally block runs.
                throw de;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The reader, command and connection are handed to disConnect together. The reader
                // is null if the delegation returned before execution.
                disConnect(dataReader, sqlStatement, conn);
            }
            return vehicleFeeList;
        }

        /// <summary>
        /// Inserts the result of total fee calculation.
        /// </summary>
        /// <param name="record">The incoming VehicleFeeBaseRecord object</param>
        /// <returns>number of rows inserted
        /// @throws Exception </returns>
        public override int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            // Writes one fee total row through INSERTVEHICLEBASEFEE. The key comes from the
            // record's query, and the amounts are taken from the record, with most of them rounded
            // to cents. The weight part, FeeSchedule1 plus TrailerFeeM, is sent as WEIGHT_FEE_M
            // and subtracted from the base amount, so BASE_M holds only the rest. The return value
            // is the row count that ExecuteNonQuery reports.
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            // The query supplies the identifying key (query id, account, fleet, expiry and
            // supplement), so the record must carry a query.
            Query query = record.getQuery();

            int rowCount = 0;
            DbConnection conn = null;
            DbCommand txnHandle = null;

            try
            {
                conn = getDatabaseConnectionSql();
                txnHandle = conn.CreateCommand();
                txnHandle.CommandType = CommandType.StoredProcedure;
                txnHandle.CommandText = INSERTVEHICLEBASEFEE;

                // 30 equals the number of PopulateDBParameter and PopulateDBParameterForOutput
                // calls below. Each call takes the next slot through j++, so the two counts must
                // change together.
                DbParameter[] paramAry = CreateDBParameter(txnHandle, 30);
                int j = 0;

                // The query id is sent only by this insert. The correction insert sends a
                // correction id instead.
                PopulateDBParameter(paramAry[j++], "qid", query.getQueryId());
                PopulateDBParameter(paramAry[j++], "carrAcctNum", (object)query.getCarrierAccountNumber());
                PopulateDBParameter(paramAry[j++], "fltNbr", (object)query.getFleetNumber());
                PopulateDBParameter(paramAry[j++], "fleetExpCCYY", (object)query.getRegYear());
                PopulateDBParameter(paramAry[j++], "fleetExpMM", (object)query.getRegMonth());
                PopulateDBParameter(paramAry[j++], "supNbr", (object)query.getSupplementNumber());
                // The record's vehicle ids are passed as a single value, using '|' as the
                // separator argument.
                PopulateDBParameter(paramAry[j++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));
                // A null trailer fee flag is sent as an empty string.
                PopulateDBParameter(paramAry[j++], "TRAILER_FEE_F", (object)(record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag()));
                // Permit card and ad valorem amounts are always sent as zero.
                PopulateDBParameter(paramAry[j++], "PERMIT_CRD_FEE_M", (object)0.00D);
                PopulateDBParameter(paramAry[j++], "ADVALOREM_TAX_M", (object)0.00D);

                // The weight fee is the sum of FeeSchedule1 and TrailerFeeM, converted to decimal
                // and rounded to two places with midpoints away from zero. For example, 60.125
                // becomes 60.13.
                PopulateDBParameter(paramAry[j++], "WEIGHT_FEE_M",
                    (object)Decimal.Round((decimal)(record.FeeSchedule1 + record.TrailerFeeM), 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(paramAry[j++], "WEIGHT_CREDIT_M",
                    (object)Decimal.Round((decimal)(record.FeeSchedule1Credit + record.TrailerCreditM), 2, MidpointRounding.AwayFromZero));

                // For MO
                PopulateDBParameter(paramAry[j++], "BASE_EXTRA_M", (object)Decimal.Round((decimal)record.BaseCntyRegExtraCreditM, 2, MidpointRounding.AwayFromZero));

                // Every row written here is stamped with the fixed user id "FeeCalc".
                PopulateDBParameter(paramAry[j++], "lastUpdtUserId", "FeeCalc");

                // The status code slot is an Int32 output parameter placed in the middle of the
                // list, and it still counts as one of the 30 slots.
                PopulateDBParameterForOutput(paramAry[j++], "OUT_SQLCODE", DbType.Int32);

                // Age fee and credit are always zero in this insert. The correction insert sends
                // the record's values instead.
                PopulateDBParameter(paramAry[j++], "AGE_FEE_M", (object)0.00D);
                PopulateDBParameter(paramAry[j++], "AGE_CREDIT_M", (object)0.00D);

                // BASE_M is the rounded base minus the rounded weight fee sent above. For example,
                // a base of 100.00 with FeeSchedule1 60.125 and TrailerFeeM 0 gives WEIGHT_FEE_M
                // 60.13 and BASE_M 39.87, so the two columns add back to the base.
                PopulateDBParameter(paramAry[j++], "BASE_M",
                    (object)((Decimal.Round((decimal)record.getBaseM(), 2, MidpointRounding.AwayFromZero)) - (Decimal.Round((decimal)(record.FeeSchedule1 + record.TrailerFeeM), 2, MidpointRounding.AwayFromZero))));
                // Credits are split the same way: the rounded base credit minus the rounded weight
                // credit (FeeSchedule1Credit plus TrailerCreditM).
                PopulateDBParameter(paramAry[j++], "BASE_CREDIT_M",
                    (object)((Decimal.Round((decimal)record.BaseCredit, 2, MidpointRounding.AwayFromZero)) - (Decimal.Round((decimal)(record.FeeSchedule1Credit + record.TrailerCreditM), 2, MidpointRounding.AwayFromZero))));
                // Excess weight credit is rounded to cents on its own.
                PopulateDBParameter(paramAry[j++], "WEIGHT_EXCESS_CREDIT_M",
                    (object)Decimal.Round((decimal)record.WeightExcessCredit, 2, MidpointRounding.AwayFromZero));

                // Light Vehicle Credit is always 0. Hence populating 0.
                PopulateDBParameter(paramAry[j++], "LIGHT_VEH_FEE_M", (object)0.00D);
                PopulateDBParameter(paramAry[j++], "LIGHT_VEH_CREDIT_M", (object)0.00D);

                // The county registration, equal highway, hybrid and electric amounts are passed
                // as the record holds them, without the rounding applied to the amounts above.
                PopulateDBParameter(paramAry[j++], "BASE_CNTY_REG_M", (object)record.CountyRegFee);
                PopulateDBParameter(paramAry[j++], "BASE_CNTY_REG_CREDIT_M", (object)record.CountyRegCredit);

                PopulateDBParameter(paramAry[j++], "EQUAL_HWY_FEE_M", (object)record.EqualHwyFeeM);
                PopulateDBParameter(paramAry[j++], "EQUAL_HWY_FEE_CREDIT_M", (object)record.EqualHwyCreditM);

                PopulateDBParameter(paramAry[j++], "HYBRID_FEE_M", (object)record.HybridFee);
                PopulateDBParameter(paramAry[j++], "HYBRID_CREDIT_M", (object)record.HybridCredit);

                PopulateDBParameter(paramAry[j++], "ELECTRIC_FEE_M", (object)record.ElectricFee);
                PopulateDBParameter(paramAry[j++], "ELECTRIC_CREDIT_M", (object)record.ElectricCredit);

                // All slots are attached in one call, in the order they were filled.
                txnHandle.Parameters.AddRange(paramAry);

                // The count is whatever the provider reports for the procedure call. It is logged
                // and returned without being checked.
                rowCount = txnHandle.ExecuteNonQuery();

                logger.Debug("Query Result = " + rowCount);
            }
            catch (DbException e)
            {
                // A database error is logged with its stack trace and rethrown. Any other error is
                // logged at warning level and replaced by a new Exception naming the procedure,
                // which does not carry the original as an inner exception.
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            }
            finally
            {
                // No reader is opened here, so only the command and connection are released.
                disConnect(null, txnHandle, conn);
            }

            // Log the final query if required later
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + rowCount);
            logger.Debug("EXIT");

            return rowCount;
        }

        /// <summary>
        /// Inserts the correction result of total fee calculation.
        /// </summary>
        /// <param name="record">The incoming VehicleFeeBaseRecord object</param>
        /// <returns>number of rows inserted
        /// @throws Exception </returns>
        public override int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {
            // Writes a correction fee total row through INSERTVEHICLECORBASEFEE. It uses the same
            // key and amount rules as logVehicleBaseFee, with these differences: there is no query
            // id, a correction id (COR_UID) and a zero TAG_CREDIT_M are added, and the light
            // vehicle and age amounts come from the record, rounded to cents.
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            Query query = record.getQuery();

            int rowCount = 0;
            DbConnection conn = null;
            DbCommand txnHandle = null;

            try
            {
                conn = getDatabaseConnectionSql();
                txnHandle = conn.CreateCommand();
                txnHandle.CommandType = CommandType.StoredProcedure;
                txnHandle.CommandText = INSERTVEHICLECORBASEFEE;

                // 31 equals the number of fills below, one more than the plain insert. The count
                // and the j++ fills must change together.
                DbParameter[] paramAry = CreateDBParameter(txnHandle, 31);
                int j = 0;

                // The key starts at the account number, because this procedure takes no query id.
                PopulateDBParameter(paramAry[j++], "carrAcctNum", (object)query.getCarrierAccountNumber());
                PopulateDBParameter(paramAry[j++], "fltNbr", (object)query.getFleetNumber());
                PopulateDBParameter(paramAry[j++], "fleetExpCCYY", (object)query.getRegYear());
                PopulateDBParameter(paramAry[j++], "fleetExpMM", (object)query.getRegMonth());
                PopulateDBParameter(paramAry[j++], "supNbr", (object)query.getSupplementNumber());
                PopulateDBParameter(paramAry[j++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));
                PopulateDBParameter(paramAry[j++], "TRAILER_FEE_F", (object)(record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag()));
                // This procedure names the permit amount PERMIT_CREDIT_FEE_M, unlike
                // PERMIT_CRD_FEE_M in the plain insert. It is always zero.
                PopulateDBParameter(paramAry[j++], "PERMIT_CREDIT_FEE_M", (object)0.00D);
                PopulateDBParameter(paramAry[j++], "ADVALOREM_TAX_M", (object)0.00D);

                // As in the plain insert, BASE_M and BASE_CREDIT_M exclude the rounded weight fee
                // and weight credit that are sent separately further down.
                PopulateDBParameter(paramAry[j++], "BASE_M",
                    (object)((Decimal.Round((decimal)record.getBaseM(), 2, MidpointRounding.AwayFromZero)) - (Decimal.Round((decimal)(record.FeeSchedule1 + record.TrailerFeeM), 2, MidpointRounding.AwayFromZero))));
                PopulateDBParameter(paramAry[j++], "BASE_CREDIT_M",
                    (object)((Decimal.Round((decimal)record.BaseCredit, 2, MidpointRounding.AwayFromZero)) - (Decimal.Round((decimal)(record.FeeSchedule1Credit + record.TrailerCreditM), 2, MidpointRounding.AwayFromZero))));
                PopulateDBParameter(paramAry[j++], "BASE_EXTRA_M", (object)Decimal.Round((decimal)record.BaseCntyRegExtraCreditM, 2, MidpointRounding.AwayFromZero));

                // The tag credit is always sent as zero.
                PopulateDBParameter(paramAry[j++], "TAG_CREDIT_M", (object)0.00D);

                PopulateDBParameter(paramAry[j++], "lastUpdtUserId", "FeeCalc");

                PopulateDBParameterForOutput(paramAry[j++], "OUT_SQLCODE", DbType.Int32);

                // The correction id from the query is converted to decimal before binding.
                PopulateDBParameter(paramAry[j++], "COR_UID", (object)Convert.ToDecimal(query.getCorUid()));

                PopulateDBParameter(paramAry[j++], "WEIGHT_FEE_M",
                    (object)Decimal.Round((decimal)(record.FeeSchedule1 + record.TrailerFeeM), 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(paramAry[j++], "WEIGHT_CREDIT_M",
                    (object)Decimal.Round((decimal)(record.FeeSchedule1Credit + record.TrailerCreditM), 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(paramAry[j++], "WEIGHT_EXCESS_CREDIT_M",
                    (object)Decimal.Round((decimal)record.WeightExcessCredit, 2, MidpointRounding.AwayFromZero));

                // Unlike the plain insert, the light vehicle fee and credit come from the record,
                // rounded to two places with midpoints away from zero.
                PopulateDBParameter(paramAry[j++], "LIGHT_VEH_FEE_M",
                    (object)Decimal.Round((decimal)record.LightVehicleFeeM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(paramAry[j++], "LIGHT_VEH_CREDIT_M",
                    (object)Decimal.Round((decimal)record.LightVehicleCreditM, 2, MidpointRounding.AwayFromZero));

                // The age fee and credit come from the record here and are rounded the same way.
                PopulateDBParameter(paramAry[j++], "AGE_FEE_M", (object)Decimal.Round((decimal)record.AgeFeeM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(paramAry[j++], "AGE_CREDIT_M",
                    (object)Decimal.Round((decimal)record.AgeCreditM, 2, MidpointRounding.AwayFromZero));

                // As in the plain insert, these amounts are passed unrounded.
                PopulateDBParameter(paramAry[j++], "BASE_CNTY_REG_M", (object)record.CountyRegFee);
                PopulateDBParameter(paramAry[j++], "BASE_CNTY_REG_CREDIT_M", (object)record.CountyRegCredit);

                PopulateDBParameter(paramAry[j++], "EQUAL_HWY_FEE_M", (object)record.EqualHwyFeeM);
                PopulateDBParameter(paramAry[j++], "EQUAL_HWY_FEE_CREDIT_M", (object)record.EqualHwyCreditM);

                PopulateDBParameter(paramAry[j++], "HYBRID_FEE_M", (object)record.HybridFee);
                PopulateDBParameter(paramAry[j++], "HYBRID_CREDIT_M", (object)record.HybridCredit);

                PopulateDBParameter(paramAry[j++], "ELECTRIC_FEE_M", (object)record.ElectricFee);
                PopulateDBParameter(paramAry[j++], "ELECTRIC_CREDIT_M", (object)record.ElectricCredit);

                txnHandle.Parameters.AddRange(paramAry);

                // The row count is logged and returned as reported.
                rowCount = txnHandle.ExecuteNonQuery();

                logger.Debug("Query Result = " + rowCount);
            }
            catch (DbException e)
            {
                // Error handling matches logVehicleBaseFee: database errors are rethrown after
                // logging, and other errors are wrapped in a new Exception that names this
                // procedure.
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLECORBASEFEE);
            }
            finally
            {
                // Only the command and connection need releasing.
                disConnect(null, txnHandle, conn);
            }

            // Log the final query if required later
            logger.Debug(INSERTVEHICLECORBASEFEE + " :: " + rowCount);
            logger.Debug("EXIT");

            return rowCount;
        }

        /// <summary>
        /// Maps a raw body style code onto the vehicle type used for fee lookup. The checks run in
        /// order and the first match wins: WR, GG, MT, then the object's existing wrecker flag,
        /// then CG. WR, MT and a "Y" wrecker flag also set the matching boolean. Any unmatched code
        /// is stored unchanged. All code comparisons ignore case.
        /// </summary>
        protected override void setVehicleType(VehicleBase vehBaseObj, string vehType)
        {
            if (StringUtils.equalsIgnoreCase(vehType, VehicleTypes.WR))
            {
                vehBaseObj.setVehicleType(VehicleTypes.LIGHT_TRUCK);
                vehBaseObj.IsWrecker = true;
            }
            else if (StringUtils.equalsIgnoreCase(vehType, VehicleTypes.GG))
            {
                vehBaseObj.setVehicleType(VehicleTypes.LIGHT_TRUCK);
            }
            else if (StringUtils.equalsIgnoreCase(vehType, VehicleTypes.MT))
            {
                vehBaseObj.setVehicleType(VehicleTypes.LIGHT_TRUCK);
                vehBaseObj.IsMobileHomeTotor = true;
            }
            else if (StringUtils.equalsIgnoreCase(vehBaseObj.WreckerFlag, "Y"))
            {
                vehBaseObj.setVehicleType(VehicleTypes.LIGHT_TRUCK);
                vehBaseObj.IsWrecker = true;
            }
            else if (StringUtils.equalsIgnoreCase(vehType, VehicleTypes.CG))
            {
                vehBaseObj.setVehicleType(VehicleTypes.LIGHT_TRUCK);
            }
            else
            {
                vehBaseObj.setVehicleType(vehType);
            }
        }

        /// <summary>
        /// Reads CNTY_STATE_CREDIT_AMT from the vehicle supplement row identified by account,
        /// fleet, expiry year and month, supplement number and vehicle id. It returns 0 when no row
        /// matches.
        /// </summary>
        public override decimal getCountyStateCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand sqlStatement = null;
            DbDataReader result = null;

            decimal countyStateCredit = 0;

            int queryRowCount = 0;

            // A parameterized text query: the @ placeholders are bound by AddQueryParameter below,
            // so no key value is concatenated into the SQL.
            StringBuilder queryStr = new StringBuilder("Select CNTY_STATE_CREDIT_AMT FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP vehSupp");
            queryStr.Append(" Where vehSupp.ACCOUNT_NBR = @accountNo");
            queryStr.Append(" And vehSupp.FL_NBR = @fleetNo");
            queryStr.Append(" And vehSupp.FL_EXP_CCYY = @flExpYear");
            queryStr.Append(" And vehSupp.FL_EXP_MM = @flExpMonth");
            queryStr.Append(" And vehSupp.SUP_NBR = @supNbr");
            queryStr.Append(" And vehSupp.VEH_ID = @vehId");

            try
            {
                conn = getDatabaseConnectionSql();
                sqlStatement = conn.CreateCommand();
                sqlStatement.CommandText = queryStr.ToString();
                sqlStatement.CommandType = CommandType.Text;
                // The parameter names must match the @ placeholders in the text exactly, prefix
                // included.
                AddQueryParameter(sqlStatement, "@accountNo", accountNo);
                AddQueryParameter(sqlStatement, "@fleetNo", fleetNo);
                AddQueryParameter(sqlStatement, "@flExpYear", flExpYear);
                AddQueryParameter(sqlStatement, "@flExpMonth", flExpMonth);
                AddQueryParameter(sqlStatement, "@supNbr", supNbr);
                AddQueryParameter(sqlStatement, "@vehId", vehId);

                result = sqlStatement.ExecuteReader();

                // If several rows match, each one overwrites the result, so the last row read
                // wins.
                while (result.Read())
                {
                    countyStateCredit = getDecimalValue(result, "CNTY_STATE_CREDIT_AMT");
                }

                logger.Debug("Query Result = " + countyStateCredit);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Non-database errors are replaced by a new Exception whose message carries the
                // SQL text, not the bound values.
                throw new Exception("Exception while executing the query :: " + queryStr);
            }
            finally
            {
                // The reader, command and connection are released even when the read throws.
                disConnect(result, sqlStatement, conn);
            }

            // Log the final query if required later
            logger.Debug(queryStr + " :: " + queryRowCount);
            logger.Debug("EXIT");

            return countyStateCredit;
        }

        /// <summary>
        /// The error-correction counterpart of getCountyStateCreditVehSup. It reads the same column
        /// from the correction supplement table, further restricted to the given correction id. It
        /// returns 0 when nothing matches, and the last row wins when several do.
        /// </summary>
        public override decimal getCountyStateCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand sqlStatement = null;
            DbDataReader result = null;

            decimal countyStateCredit = 0;

            int queryRowCount = 0;

            StringBuilder queryStr = new StringBuilder("Select CNTY_STATE_CREDIT_AMT FROM " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP vehSupp");
            queryStr.Append(" Where vehSupp.ACCOUNT_NBR = @accountNo");
            queryStr.Append(" And vehSupp.FL_NBR = @fleetNo");
            queryStr.Append(" And vehSupp.FL_EXP_CCYY = @flExpYear");
            queryStr.Append(" And vehSupp.FL_EXP_MM = @flExpMonth");
            queryStr.Append(" And vehSupp.SUP_NBR = @supNbr");
            queryStr.Append(" And vehSupp.VEH_ID = @vehId");
            // The extra COR_UID filter limits the read to the rows of one correction.
            queryStr.Append(" And vehSupp.COR_UID = @corUid");

            try
            {
                conn = getDatabaseConnectionSql();
                sqlStatement = conn.CreateCommand();
                sqlStatement.CommandText = queryStr.ToString();
                sqlStatement.CommandType = CommandType.Text;
                AddQueryParameter(sqlStatement, "@accountNo", accountNo);
                AddQueryParameter(sqlStatement, "@fleetNo", fleetNo);
                AddQueryParameter(sqlStatement, "@flExpYear", flExpYear);
                AddQueryParameter(sqlStatement, "@flExpMonth", flExpMonth);
                AddQueryParameter(sqlStatement, "@supNbr", supNbr);
                AddQueryParameter(sqlStatement, "@vehId", vehId);
                // corUid is bound last, matching the extra @corUid placeholder.
                AddQueryParameter(sqlStatement, "@corUid", corUid);

                result = sqlStatement.ExecuteReader();

                while (result.Read())
                {
                    countyStateCredit = getDecimalValue(result, "CNTY_STATE_CREDIT_AMT");
                }

                logger.Debug("Query Result = " + countyStateCredit);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + queryStr);
            }
            finally
            {
                disConnect(result, sqlStatement, conn);
            }

            // Log the final query if required later
            logger.Debug(queryStr + " :: " + queryRowCount);
            logger.Debug("EXIT");

            return countyStateCredit;
        }

        /// <summary>
        /// Method to update columns in VEH_SUP for external state other than credit vehicle
        /// </summary>
        public override void updateVehSuppForExternalStateCredit(int accountNo,
            int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0.00M)
        {
            // Writes amountToUpdate into CNTY_STATE_CREDIT_CON_AMT on every vehicle supplement row
            // that matches the six key values. If no row matches, nothing is written and no error
            // is raised; the affected count is only logged.
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand sqlStatement = null;
            DbDataReader result = null;

            int queryRowCount = 0;

            // The update targets the consolidated credit column, not CNTY_STATE_CREDIT_AMT, which
            // getCountyStateCreditVehSup reads.
            StringBuilder queryStr = new StringBuilder("Update " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP SET CNTY_STATE_CREDIT_CON_AMT = @amountToUpdate");
            queryStr.Append(" Where ACCOUNT_NBR = @accountNo");
            queryStr.Append(" And FL_NBR = @fleetNo");
            queryStr.Append(" And FL_EXP_CCYY = @flExpYear");
            queryStr.Append(" And FL_EXP_MM = @flExpMonth");
            queryStr.Append(" And SUP_NBR = @supNbr");
            queryStr.Append(" And VEH_ID = @vehId");

            try
            {
                conn = getDatabaseConnectionSql();
                sqlStatement = conn.CreateCommand();
                sqlStatement.CommandText = queryStr.ToString();
                sqlStatement.CommandType = CommandType.Text;
                // The decimal amount is bound first, and its provider type is inferred from the
                // value.
                AddQueryParameter(sqlStatement, "@amountToUpdate", amountToUpdate);
                AddQueryParameter(sqlStatement, "@accountNo", accountNo);
                AddQueryParameter(sqlStatement, "@fleetNo", fleetNo);
                AddQueryParameter(sqlStatement, "@flExpYear", flExpYear);
                AddQueryParameter(sqlStatement, "@flExpMonth", flExpMonth);
                AddQueryParameter(sqlStatement, "@supNbr", supNbr);
                AddQueryParameter(sqlStatement, "@vehId", vehId);

                // ExecuteNonQuery returns the affected row count, which is used only in the debug
                // log.
                queryRowCount = sqlStatement.ExecuteNonQuery();

                logger.Debug("Query Result = " + queryRowCount);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // As in the reads, non-database errors are rethrown as a new Exception that
                // carries the SQL text.
                throw new Exception("Exception while executing the query :: " + queryStr);
            }
            finally
            {
                disConnect(result, sqlStatement, conn);
            }

            // Log the final query if required later
            logger.Debug(queryStr + " :: " + queryRowCount);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Method to update columns in COR VEH_SUP for external state other than credit vehicle
        /// </summary>
        public override void updateVehSuppForExternalStateCreditForErrorCorrection(int accountNo,
            int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0.00M)
        {
            // The correction-table counterpart of updateVehSuppForExternalStateCredit. It writes
            // CNTY_STATE_CREDIT_CON_AMT only on rows that also match the given correction id. If
            // no row matches, it completes silently.
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand sqlStatement = null;
            DbDataReader result = null;

            int queryRowCount = 0;

            // It updates MCS_IR_COR_VEH_SUP, the same table the error-correction credit read uses.
            StringBuilder queryStr = new StringBuilder("Update " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP SET CNTY_STATE_CREDIT_CON_AMT = @amountToUpdate");
            queryStr.Append(" Where ACCOUNT_NBR = @accountNo");
            queryStr.Append(" And FL_NBR = @fleetNo");
            queryStr.Append(" And FL_EXP_CCYY = @flExpYear");
            queryStr.Append(" And FL_EXP_MM = @flExpMonth");
            queryStr.Append(" And SUP_NBR = @supNbr");
            queryStr.Append(" And VEH_ID = @vehId");
            // The COR_UID filter keeps the update within one correction's rows.
            queryStr.Append(" And COR_UID = @corUid");

            try
            {
                conn = getDatabaseConnectionSql();
                sqlStatement = conn.CreateCommand();
                sqlStatement.CommandText = queryStr.ToString();
                sqlStatement.CommandType = CommandType.Text;
                AddQueryParameter(sqlStatement, "@amountToUpdate", amountToUpdate);
                AddQueryParameter(sqlStatement, "@accountNo", accountNo);
                AddQueryParameter(sqlStatement, "@fleetNo", fleetNo);
                AddQueryParameter(sqlStatement, "@flExpYear", flExpYear);
                AddQueryParameter(sqlStatement, "@flExpMonth", flExpMonth);
                AddQueryParameter(sqlStatement, "@supNbr", supNbr);
                AddQueryParameter(sqlStatement, "@vehId", vehId);
                AddQueryParameter(sqlStatement, "@corUid", corUid);

                // The row count is logged only.
                queryRowCount = sqlStatement.ExecuteNonQuery();

                logger.Debug("Query Result = " + queryRowCount);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + queryStr);
            }
            finally
            {
                disConnect(result, sqlStatement, conn);
            }

            // Log the final query if required later
            logger.Debug(queryStr + " :: " + queryRowCount);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Method to update columns in VEH_SUP for undoing transferred fee.
        /// </summary>
        public override void transferVehSuppFeeForUndo(Query query, string vehId)
        {
        }

        /// <summary>
        /// Creates a parameter on the given command with the given name and value, then adds it. No
        /// DbType is set, so the provider infers the type from the value's runtime type. The name
        /// must include the "@" prefix used in the SQL text.
        /// </summary>
        private static void AddQueryParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
