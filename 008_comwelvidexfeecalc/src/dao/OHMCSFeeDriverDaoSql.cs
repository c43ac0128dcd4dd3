/*
 * Loads vehicle and fee data for one fleet supplement and maps each result row into VehicleFee
 * objects that carry a new VehicleBase and, for some supplement types, an old VehicleBase.
 * getVehicles picks a stored procedure from the fee computation type (AUDIT or ERROR_CORRECTION
 * versus regular) and the supplement type. It hands fleet transfer and renewal with a known old
 * fleet to getVehicles_FTF, and per row calls getOldVehicles_AMF, getOldVehicles_ADX and the
 * tax-district lookups, each on its own connection while the outer reader stays open. The other
 * methods return single values or copy base fees into the correction table as credits.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Text;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;

using ConstantsFeeType = com.welvidex.feecalc.constants.FeeTypes;

using Constants = com.welvidex.feecalc.constants.FeeComputationTypes;
using ConstantsSupplementService = com.welvidex.feecalc.constants.SupplementServiceTypes;


namespace com.welvidex.feecalc.dao
{
	/// <summary>
	/// Every public method here overrides the base DAO. The two tax-district lookups are private
	/// helpers and are called only from getVehicles and getVehicles_FTF. Every method that touches
	/// the database gets a connection from getDatabaseConnectionSql and hands reader, command and
	/// connection to disConnect in a finally block, so no connection outlives the call that opened
	/// it.
	/// </summary>
	public class OHMCSFeeDriverDaoSql : IDCRSFeeDriverDaoSql
    {
		/// <summary>
		/// Shared by all methods. Most messages are Debug traces of parameters and mapped objects.
		/// Failures are logged at Error, Warn or Fatal, depending on the method, before being
		/// rethrown.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(OHMCSFeeDriverDaoSql));

        /// <summary>
        /// Finds the township for one vehicle on one fleet supplement. It joins the
        /// vehicle-supplement rows to their registration and to the owner address whose ADDR_TYPE
        /// is 'G'. The six @ placeholders are filled by getTaxDistrict with the same names. Only
        /// the first returned row is read, so if several addresses match, the database's row order
        /// decides which township is used.
        /// </summary>
        private static string SQL_GET_TAX_DISTRICT = "SELECT TOWNSHIP_ID FROM MCS_IR_VEH_SUP VS, MCS_IR_REG R, MCS_IR_REG_OWNER_ADDR ROA\r\n" + "WHERE VS.REG_ID=R.REG_ID\r\n" + "AND R.REG_ID=ROA.REG_ID\r\n" + "AND ROA.ADDR_TYPE='G'\r\n" + "AND VS.ACCOUNT_NBR=@ACCOUNT_NBR\r\n" + "AND VS.FL_NBR=@FL_NBR\r\n" + "AND VS.FL_EXP_CCYY=@FL_EXP_CCYY\r\n" + "AND VS.FL_EXP_MM=@FL_EXP_MM\r\n" + "AND VS.SUP_NBR=@SUP_NBR\r\n" + "AND VS.VEH_ID=@VEH_ID";

        private static string SQL_GET_TAX_DISTRICT_FOR_ERROR_CORRECTION = "SELECT TOWNSHIP_ID FROM MCS_IR_COR_VEH_SUP CVS, MCS_IR_COR_REG_OWNER_ADDR CROA\r\n" + "                WHERE CVS.REG_ID=CROA.REG_ID\r\n" + "                AND CROA.COR_UID=CVS.COR_UID\r\n" + "                AND CROA.ADDR_TYPE='G'\r\n" + "                AND CVS.ACCOUNT_NBR=@ACCOUNT_NBR\r\n" + "                AND CVS.FL_NBR=@FL_NBR\r\n" + "                AND CVS.FL_EXP_CCYY=@FL_EXP_CCYY\r\n" + "                AND CVS.FL_EXP_MM=@FL_EXP_MM\r\n" + "                AND CVS.SUP_NBR=@SUP_NBR\r\n" + "                AND CVS.VEH_ID=@VEH_ID\r\n" + "                AND CVS.COR_UID=@COR_UID";

        /// <summary>
        /// Returns the permissive tax amount for one township id. getDistrictTax reads at most one
        /// row of this result.
        /// </summary>
        private static string SQL_GET_DISTRICT_TAX = "SELECT PERMISSIVE_TAX_M FROM CD_TAX_TOWNSHIP WHERE ADDR_TOWN_ID=@ADDR_TOWN_ID";

        /// <summary>
        /// Copies one vehicle's row from the ORI base-fees correction table into the base-fees
        /// correction table. Every fee column is set to 0 and each paired credit column is set to
        /// fee minus credit; for example BASE_M 100 with BASE_CREDIT_M 30 becomes BASE_M 0 and
        /// BASE_CREDIT_M 70. WEIGHT_EXCESS_CREDIT_M and BASE_CNTY_REG_M are written as 0. Key,
        /// timestamp, user and office columns are copied unchanged, COR_UID included.
        /// </summary>
        private static string EU_TRNASFER_BASE_VEHICLE_FEE = "INSERT INTO dbo.[MCS_IR_COR_BASE_VEH_FEES]\r\n" + "                    ([ACCOUNT_NBR],\r\n" + "             [FL_NBR],\r\n" + "             [FL_EXP_CCYY],\r\n" + "             [FL_EXP_MM],\r\n" + "             [SUP_NBR],\r\n" + "             [VEH_ID],\r\n" + "             [COR_UID],\r\n" + "             [LAST_UPD_TS],\r\n" + "             [LAST_UPD_USERID],\r\n" + "             [OFFICE_ID],\r\n" + "             [BASE_M],\r\n" + "             [BASE_CREDIT_M],\r\n" + "             [WEIGHT_FEE_M],\r\n" + "             [WEIGHT_CREDIT_M],\r\n" + "             [AGE_FEE_M],\r\n" + "             [AGE_CREDIT_M],\r\n" + "             [LIGHT_VEH_FEE_M],\r\n" + "             [LIGHT_VEH_CREDIT_M],\r\n" + "             [WEIGHT_EXCESS_CREDIT_M],\r\n" + "             [BASE_CNTY_REG_M],\r\n" + "             [BASE_CNTY_REG_CREDIT_M],             \r\n" + "             [EQUAL_HWY_FEE_M],\r\n" + "             [EQUAL_HWY_FEE_CREDIT_M])\r\n" + "        ( SELECT [ACCOUNT_NBR],\r\n" + "        [FL_NBR],\r\n" + "        [FL_EXP_CCYY],\r\n" + "        [FL_EXP_MM],\r\n" + "        [SUP_NBR],\r\n" + "        [VEH_ID],\r\n" + "        [COR_UID],\r\n" + "        [LAST_UPD_TS],\r\n" + "        [LAST_UPD_USERID],\r\n" + "        [OFFICE_ID],\r\n" + "        0,\r\n" + "        [BASE_M] - [BASE_CREDIT_M],\r\n" + "        0,\r\n" + "        [WEIGHT_FEE_M] - [WEIGHT_CREDIT_M],\r\n" + "        0,\r\n" + "        [AGE_FEE_M] - [AGE_CREDIT_M],\r\n" + "        0,\r\n" + "        [LIGHT_VEH_FEE_M] - [LIGHT_VEH_CREDIT_M],\r\n" + "        0,0,\r\n" + "        [BASE_CNTY_REG_M] - [BASE_CNTY_REG_CREDIT_M],\r\n" + "        0,        \r\n" + "        [EQUAL_HWY_FEE_M] - [EQUAL_HWY_FEE_CREDIT_M]\r\n" + "        FROM [MCS_IR_COR_ORI_BASE_VEH_FEES] WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";
		
		/// <summary>
		/// Returns one VehicleFee per result row, except rows with service type AFF. startIndex and
		/// endIndex go straight to the procedure as its paging window. The new VehicleBase is
		/// filled from the row. An old VehicleBase is attached only for weight change, change
		/// carrier type, amend and add-with-transfer cases. Each row triggers several further
		/// lookups on separate connections while this reader is open, so the cost grows with the
		/// page size.
		/// </summary>
		public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");

            // Reader, command and connection start as null so the finally block can pass whichever
            // of them were created to disConnect, even after an early failure.
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader drVehFees = null;

            // Starts empty. It is returned empty when the procedure yields no rows or only AFF
            // rows.
            List<VehicleFee> vehicleFeeList = new List<VehicleFee>();
            VehicleFee vehicleFee = null;
            VehicleBase vehicleBase = null;
            VehicleBase vehicleBaseObj = null;

            // Holds the SERVICE_TRANS_ID of the current row. It is overwritten on every row and
            // used by getOldVehicles_ADX within the same iteration.
            int auditAMFObjTransId = 0;
            int auditAMFObjCount = 0;

            // The fleet key parts (account, fleet, expiry year and month, supplement) are read
            // once here. They are reused for every procedure parameter and every per-vehicle
            // lookup below.
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int regYear = query.getRegYear();
            int regMonth = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            String supplementType = query.getSupplementType();
            String feeComputationType = query.getFeeComputationType();
            // Declared outside the loop and reassigned for each row. The COMBINED checks near the
            // end of the loop compare against the current row's value.
            String serviceType = null;
            logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex );
            logger.Debug("getVehicles --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + regYear + " fleetExpMM : " + regMonth + " supplementNbr : " + supplementNbr + " supplementType : " + supplementType + ")");

            try
            {
                // The connection opened here is closed by the finally block, even when a
                // fleet-transfer case returns early below.
                dbConn = getDatabaseConnectionSql();
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.StoredProcedure;
                DbParameter[] dbParams = null;
                int totalNumOfParam = 0;
                // AUDIT and ERROR_CORRECTION runs send an extra corUid, so their procedures take 9
                // parameters against 8 for regular runs. The count chosen in each branch must stay
                // in step with the parameter block after the branches.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, Constants.AUDIT, Constants.ERROR_CORRECTION))
                {
                    // ADD_JURISDICTION and CHANGE_CARRIER_TYPE are compared ignoring case. The
                    // fleet-transfer test below uses case-sensitive Equals on the supplement type.
                    if (StringUtils.equalsIgnoreCase(supplementType, ConstantsSupplementService.ADD_JURISDICTION))
                    {
                        totalNumOfParam = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_ADJ_VEHICLE_INFO;
                        dbParams = new DbParameter[totalNumOfParam];
                    }
                    else if(StringUtils.equalsIgnoreCase(supplementType, ConstantsSupplementService.CHANGE_CARRIER_TYPE))
                    {
                        totalNumOfParam = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_CHC_VEHICLE_INFO;
                        dbParams = new DbParameter[totalNumOfParam];
                    }
                    else if ((supplementType.Equals(ConstantsSupplementService.FLEET_TRANSFER) || supplementType.Equals(ConstantsSupplementService.RENEWAL)) && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
					{
                        vehicleFeeList = getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleFeeList;
                    }
                    else
                    {
                        // Any supplement type not handled above, including fleet transfer or
                        // renewal without a complete old fleet, uses the general correction
                        // procedure.
                        totalNumOfParam = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_VEHICLE_INFO;
                        dbParams = new DbParameter[totalNumOfParam];
                    }
                }
                else
                {
                    // Regular runs mirror the correction branches with the non-E procedure
                    // constants. They take one parameter fewer because no corUid is sent.
                    if (StringUtils.equalsIgnoreCase(supplementType, ConstantsSupplementService.ADD_JURISDICTION))
                    {
                        totalNumOfParam = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.ADJ_VEHICLE_INFO;
                        dbParams = new DbParameter[totalNumOfParam];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, ConstantsSupplementService.CHANGE_CARRIER_TYPE))
                    {
                        totalNumOfParam = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.CHC_VEHICLE_INFO;
                        dbParams = new DbParameter[totalNumOfParam];
                    }
                    else if ((supplementType.Equals(ConstantsSupplementService.FLEET_TRANSFER) || supplementType.Equals(ConstantsSupplementService.RENEWAL)) && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
					{
                        vehicleFeeList = getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleFeeList;
                    }
                    else
                    {
                        // Fallback for regular runs. Like the correction fallback, it also covers
                        // fleet transfer and renewal when the old fleet is not fully set.
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        dbCmd.CommandText = WVMCSFeeDriverDaoSql.VEHICLE_INFO;
                        totalNumOfParam = 8;
                        dbParams = new DbParameter[totalNumOfParam];
                    }
                }
                // Parameters are created from the command so that their provider type matches the
                // connection. Every slot up to totalNumOfParam must exist before the assignments
                // by index below.
                for (int i = 0; i < totalNumOfParam; i++)
                {
                    dbParams[i] = dbCmd.CreateParameter();
                }

                // Slots 0 to 6 are the same for all eight procedure variants: account, fleet,
                // month before year, supplement, then the two paging bounds. The names and this
                // order must match what each called procedure declares.
                dbParams[0].ParameterName = getParameterString("carrAcctNum");
                dbParams[0].Value = accountNbr;
                dbParams[1].ParameterName = getParameterString("fleetNum");
                dbParams[1].Value = fleetNbr;
                dbParams[2].ParameterName = getParameterString("fleetMonth");
                dbParams[2].Value = regMonth;
                dbParams[3].ParameterName = getParameterString("fleetCCYY");
                dbParams[3].Value = regYear;
                dbParams[4].ParameterName = getParameterString("suppNum");
                dbParams[4].Value = supplementNbr;

                dbParams[5].ParameterName = getParameterString("startIndex");
                dbParams[5].Value = startIndex;

                dbParams[6].ParameterName = getParameterString("endIndex");
                dbParams[6].Value = endIndex;
                // This test repeats the one that chose the parameter count. If the two ever
                // disagreed, slot 8 would be indexed past the array or left unnamed.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), Constants.AUDIT, Constants.ERROR_CORRECTION))
                {
                    dbParams[7].ParameterName = getParameterString("corUid");
                    dbParams[7].Value = query.getCorUid();
                    // The output code always takes the last slot, after corUid when it is present.
                    dbParams[8].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParams[8].Direction = ParameterDirection.Output;
                    dbParams[8].DbType = DbType.Int32;
                }
                else
				{
                    dbParams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParams[7].Direction = ParameterDirection.Output;
                    dbParams[7].DbType = DbType.Int32;
                }

                // Parameters are attached only after all of them are named, so the command's
                // collection keeps the array order.
                for (int i = 0; i < totalNumOfParam; i++)
				{
                    dbCmd.Parameters.Add(dbParams[i]);
                }
                // The reader stays open for the whole loop. The per-vehicle helpers called below
                // open further connections of their own.
                drVehFees = dbCmd.ExecuteReader();
                while (drVehFees != null && drVehFees.Read())
				{
                    vehicleFee = new VehicleFee();
                    vehicleBase = new VehicleBase();
                    //Set the vehicle type.
                    int resultRowCount = drVehFees.RecordsAffected;
                    // BODY_STYLE_I is read with GetString, so it must be non-NULL. It is passed to
                    // setVehicleType together with the new base.
                    String vehBodyStyleInd = drVehFees.GetString(drVehFees.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(vehicleBase, vehBodyStyleInd);
                    // Only body styles 3S and 5S get a next fee calculation year, taken from
                    // TRL_LST_FEE_CCYY with NULL mapped to an empty string. Other styles leave it
                    // unset.
                    if (vehBodyStyleInd.Equals("3S") || vehBodyStyleInd.Equals("5S"))
					{
                        vehicleBase.setNextFeeCalcYear(drVehFees["TRL_LST_FEE_CCYY"] == DBNull.Value ? "" : drVehFees["TRL_LST_FEE_CCYY"].ToString());
                    }
                    // The special permit, new sticker and luggage flags default to "N" when their
                    // column is NULL, so the base never holds a null for them.
                    String specialPermitFlag = (drVehFees["SPL_PMT_F"] == DBNull.Value)?"N": drVehFees["SPL_PMT_F"].ToString();
                    vehicleBase.SpecialPermitFlag = specialPermitFlag;
                    String newStickerFlag = (drVehFees["NEW_STKR_F"] == DBNull.Value)?"N": drVehFees["NEW_STKR_F"].ToString();
                    vehicleBase.NewStickerFlag = newStickerFlag;
                    String luggageF = (drVehFees["LUGGAGE_F"] == DBNull.Value)?"N":drVehFees["LUGGAGE_F"].ToString();
                    vehicleBase.LuggageRack = luggageF;
                    // The back-fee weight, month and penalty date and the county weight go through
                    // the getIntValue and getDateTimeValue helpers instead of typed reader calls.
                    vehicleBase.setBackFeeWeight(getIntValue(drVehFees, "BACK_WEIGHT_Q"));
                    vehicleBase.setBackFeeMonth(getIntValue(drVehFees, "BACK_MONTH_Q"));          
                    vehicleBase.setBackFeePenaltyDt(getDateTimeValue(drVehFees, "BCK_FEE_PENALTY_DT"));
                    vehicleBase.setCountyWeight(getIntValue(drVehFees, "CNTY_WGT"));
                    // The plate number is copied only for the seven listed supplement codes,
                    // matched ignoring case. For every other type the personalised plate number
                    // stays unset.
                    if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] { "AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV" }))
					{
                        vehicleBase.setPersonalisedPlateNumber(drVehFees["PLATE_NBR"] == DBNull.Value ? "" : drVehFees["PLATE_NBR"].ToString());
                    }
                    vehicleBase.setAdmFlag(drVehFees.GetString(drVehFees.GetOrdinal("ADM_F")));

                    // A NULL trailer invoice date becomes DateTime.MinValue before conversion, so
                    // the base receives DateTime.MinValue instead of a null.
                    vehicleBase.setTrailerBillReceiptDate(System.Convert.ToDateTime(drVehFees["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : drVehFees["TRL_FEE_INV_DT"]));
                    vehicleBase.setStickerCCYY(drVehFees["STKR_CCYY"] == DBNull.Value ? "" : drVehFees["STKR_CCYY"].ToString());
                    vehicleBase.setCountryPlateNumber(drVehFees.GetString(drVehFees.GetOrdinal("CNTY_PLATE_NBR")));
                    vehicleBase.setCountryPlateType(drVehFees.GetString(drVehFees.GetOrdinal("CNTY_PLATE_TYPE")));
                    vehicleBase.setCreditMmNumber(getIntValue(drVehFees, "CREDIT_MM_NBR"));
                    vehicleBase.OverrideStickerFee = getStringValue(drVehFees, "STKR_FEE_OVERRIDE_F");

                    vehicleBase.OverrideTAFee = getStringValue(drVehFees, "TEMP_AUTH_FEE_OVERRIDE_F");

                    // VEH_ID is read as an int and kept as text on the base. Later calls convert
                    // it back with Convert.ToInt32, so the text must stay a plain integer.
                    string vehicleId = System.Convert.ToString(getIntValue(drVehFees, "VEH_ID"));
                    vehicleBase.setVehicleId(vehicleId.Trim());
				String vin = drVehFees.GetString(drVehFees.GetOrdinal("VIN_I"));
                    vehicleBase.setVin(vin.Trim());
                    
                // getPaymentType is called for every row, including AFF rows that are skipped
                // further down.
                List<String> paymentTypes = new List<String>();
                paymentTypes =  getPaymentType(query, System.Convert.ToInt32(vehicleId));
                // A NULL plate-returned flag becomes an empty string, and a NULL deletion date
                // becomes DateTime.MinValue.
                vehicleBase.setPlateReturnedFlag(drVehFees["PLATE_RETURNED_F"] == DBNull.Value ? "" : drVehFees["PLATE_RETURNED_F"].ToString());
                vehicleBase.setDeletionDate(drVehFees["DELETE_DT"] == DBNull.Value ? DateTime.MinValue : System.Convert.ToDateTime(drVehFees["DELETE_DT"]));
                int vehicleIdInt = System.Convert.ToInt32(vehicleId);
                int regId = getIntValue(drVehFees, "REG_ID");
                vehicleBase.setRegId(regId);
				int seats = getIntValue(drVehFees, "SEATS_Q");
                vehicleBase.setSeats(seats);
                vehicleBase.setFactoryPrice(getDoubleValue(drVehFees, "FACTORY_M"));
                // PURCHASE_D and PURCHASE_M use typed getters, so these columns must be non-NULL
                // datetime and decimal values. The decimal is narrowed to float for the base.
                DateTime purchaseDate = drVehFees.GetDateTime(System.Convert.ToInt32(drVehFees.GetOrdinal("PURCHASE_D")));
                vehicleBase.setPurchaseDate(purchaseDate);
                Decimal price = drVehFees.GetDecimal(drVehFees.GetOrdinal("PURCHASE_M"));
                vehicleBase.setPurchasePrice((float)price);
                decimal purchasePriceCAD;
                purchasePriceCAD = 0;
                Query queryObj = new Query();
                queryObj.setInvoiceDate(purchaseDate);

                // The CAD purchase price is taken directly from PURCHASE_M, so both price fields
                // on the base hold the same float value.
                purchasePriceCAD = price;
                vehicleBase.setPurchasePriceCad((float)purchasePriceCAD);
                int grossWeight = getIntValue(drVehFees, "GROSS_WEIGHT_Q");
                vehicleBase.setGrossWeight(grossWeight);
                int unLadenWeight = getIntValue(drVehFees, "UNLADEN_WEIGHT_Q");
                vehicleBase.setUnladenWeight(unLadenWeight);
                String fuelType = drVehFees.GetString(drVehFees.GetOrdinal("FUEL_TYPE_I"));
                vehicleBase.setFuelType(fuelType);
                int modelYear = getIntValue(drVehFees, "MODEL_CCYY");
                vehicleBase.setModelYear(modelYear);
                int axels = getIntValue(drVehFees, "AXLES_Q");
                vehicleBase.setAxels(axels);

                int combinedAxels = getIntValue(drVehFees, "COMBINED_AXLES");
                vehicleBase.setCombinedAxels(combinedAxels);

                // WEIGHT_GROUP_NBR is read as a 16-bit value and widened to int.
                short weightGrpNum = getShortValue(drVehFees, "WEIGHT_GROUP_NBR");
                vehicleBase.setWeightGroupNumber((int)weightGrpNum);

                // Fee Computation Date
                DateTime feeCompDt = DateTime.MinValue;

                // VEH_SUPP_EFF_D becomes the fee computation date and must be non-NULL. Its month
                // and year drive the month count further down.
                feeCompDt = drVehFees.GetDateTime(System.Convert.ToInt32(drVehFees.GetOrdinal("VEH_SUPP_EFF_D")));
                vehicleBase.setFeeComputationDate(feeCompDt);

                // Second half is set to "N" for every row of this procedure.
                vehicleBase.setSecondHalfFlag("N");

                // These indicator columns are read with GetString, so each must be non-NULL in the
                // result set.
                String calrarioFlag = drVehFees.GetString(drVehFees.GetOrdinal("CALRARIO_F"));
                vehicleBase.setCalrarioFlag(calrarioFlag);

                String calrarioTrlFlag = drVehFees.GetString(drVehFees.GetOrdinal("CALRARIO_TRL_F"));
                vehicleBase.setCalrarioTrailerFlag(calrarioTrlFlag);

                String ralrorelSpclTrkInd = drVehFees.GetString(drVehFees.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                vehicleBase.setRalrorelSpecialTrackIndicator(ralrorelSpclTrkInd);

                String coSpecialTrk = drVehFees.GetString(drVehFees.GetOrdinal("CO_SPECIAL_TRUCK"));
                vehicleBase.setCalrarioSpecialTrackIndicator(coSpecialTrk);

                String mcoFlag = drVehFees.GetString(drVehFees.GetOrdinal("MCO_F"));
                vehicleBase.setMcoFlag(mcoFlag);

                // This sets PLATE_RETURNED_F again from the same column and replaces the value set
                // above. This read has no NULL mapping.
                String plateReturnF = drVehFees.GetString(drVehFees.GetOrdinal("PLATE_RETURNED_F"));
                vehicleBase.setPlateReturnedFlag(plateReturnF);

                String cabCardFlag = drVehFees.GetString(drVehFees.GetOrdinal("CAB_CARD_F"));
                vehicleBase.setCabCardFlag(cabCardFlag);

                DateTime cabCardIssueDt = getDateTimeValue(drVehFees, "CAB_CARD_ISSUE_DT");
                vehicleBase.setCabCardIssueDt(cabCardIssueDt);

                // ADM_F was already set on the base above; this sets it again from the same
                // column.
                String admFlag = drVehFees.GetString(drVehFees.GetOrdinal("ADM_F"));
                vehicleBase.setAdmFlag(admFlag);
                vehicleBase.LogoPlateF = getStringValue(drVehFees, "LOGO_PLATE_F");
                // The transfer-from fleet number comes back as a 16-bit value. It is stored as
                // text on the VehicleFee, not on the base.
                String xfrFrmFltNbr = System.Convert.ToString(getShortValue(drVehFees, "XFR_FRM_FLT_NBR"));
                vehicleFee.setTransferFromFleetNumber(xfrFrmFltNbr);
                String xferPlateNbr = drVehFees.GetString(drVehFees.GetOrdinal("XFR_PLATE_NBR"));
                vehicleFee.setTransferFromPlateNumber(xferPlateNbr);

                serviceType = drVehFees.GetString(drVehFees.GetOrdinal("SERVICE_TYPE_I"));
                vehicleFee.setServiceType(serviceType);
                // Rows with service type AFF (ignoring case) are dropped. The objects built so far
                // for the row are discarded, the counter is not incremented and nothing is added
                // to the list.
                if (StringUtils.equalsIgnoreCase(serviceType, "AFF"))
                {
                    //Just ignore the vehicle and move to the next vehicle
                    continue;
                }
                else
                {
                    int mm = feeCompDt.Month;
                    int ccYY = feeCompDt.Year;
                    int months = 0;
                    // Months run from the effective month to the fleet expiry month, counting both
                    // ends except for a deleted vehicle. For example, expiry month 6 of the
                    // following year with effective month 3 gives 6 + 12 + 1 - 3 = 16, or 15 for
                    // DELETE_VEHICLE. An effective date after expiry gives zero or a negative
                    // count, and that value is stored unchanged.
                    if (vehicleFee.getServiceType().Equals(ConstantsSupplementService.DELETE_VEHICLE))
                    {
                        months = regMonth + ((regYear - ccYY) * 12) - mm;
                    }
                    else
                    {
                        months = regMonth + ((regYear - ccYY) * 12) + 1 - mm;
                    }
                    logger.Debug("feeCompdate : " + feeCompDt);
                    logger.Debug("effMonth : " + mm);
                    logger.Debug("effYear : " + ccYY);
                    logger.Debug("totalMonth : " + months);
                    vehicleBase.setMonths(months);

                    auditAMFObjTransId = getIntValue(drVehFees, "SERVICE_TRANS_ID");

                    String persFlag = drVehFees.GetString(drVehFees.GetOrdinal("PERSONALIZED_F"));
                    vehicleBase.setPersonalizedFlag(persFlag);

                    String distTag = drVehFees.GetString(drVehFees.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehicleBase.setDistinctiveTagFlag(distTag);

                    String citFlag = drVehFees.GetString(drVehFees.GetOrdinal("CITATION_F"));
                    vehicleBase.setCitationFlag(citFlag);

                    String chngOwner = drVehFees.GetString(drVehFees.GetOrdinal("CHNG_OWNER_F"));
                    vehicleBase.setChangeOwnerFlag(chngOwner);

                    String replaceTag = "N";
                    String newPlateFlag = drVehFees.GetString(drVehFees.GetOrdinal("NEW_PLATE_F"));
                    vehicleBase.NewPlateF = newPlateFlag;

                    String tearFlag = drVehFees.GetString(drVehFees.GetOrdinal("TMP_AUTH_F"));
                    vehicleBase.TearInd = tearFlag;
				String lienHolder = getStringValue(drVehFees, "LIEN_HOLDER");
				vehicleBase.LienHolder = lienHolder;

                String xferPlateType = drVehFees.GetString(drVehFees.GetOrdinal("XFR_PLATE_TYPE"));
                // The tag counts as replaced only when NEW_PLATE_F is exactly "Y" (case-sensitive)
                // and both the transfer plate number and the plate type contain text after
                // trimming. Otherwise replaceTag stays "N".
                if (newPlateFlag != null && newPlateFlag.Equals("Y") && xferPlateNbr != null && xferPlateNbr.Trim().Length > 0 && xferPlateType != null && xferPlateType.Trim().Length > 0)
                {
                    replaceTag = "Y";
                }
                vehicleBase.setReplaceTag(replaceTag);

                // The penalty flag is set to "N" for every row here.
                String penaltyFl = "N";
                vehicleBase.setPenaltyFlag(penaltyFl);

                vehicleBase.NonUseF = getStringValue(drVehFees, "NON_USE_F");

                //Setting the Vehicle fee list for Error/Audit computation.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), Constants.AUDIT, Constants.ERROR_CORRECTION))
                {
                    VehicleFeeList vehicleFeelist = getVehicleFeeList(query, vehicleId);
                    logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + vehicleFeelist);
                    vehicleBase.setVehicleFeeList(vehicleFeelist);
                }
                vehicleBase.BaseJurCreditWaiveF = drVehFees.GetString(drVehFees.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                //Change for Permissive Tax
                int taxDistrictId = 0;
                // Correction runs read the township from the correction tables for this COR_UID,
                // and other runs use the live tables. Both return 0 when no address row matches.
                // In an unchecked context the short casts keep only the low 16 bits, so fleet,
                // year, month and supplement must fit in an Int16.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), Constants.AUDIT, Constants.ERROR_CORRECTION))
                {
                    taxDistrictId = getTaxDistrictForErrorCorrection(accountNbr, (short)fleetNbr, (short)regYear, (short)regMonth, (short)supplementNbr, System.Convert.ToInt32(vehicleId), query.getCorUid());
                }
                else
                {
                    taxDistrictId = getTaxDistrict(accountNbr, (short)fleetNbr, (short)regYear, (short)regMonth, (short)supplementNbr, System.Convert.ToInt32(vehicleId));
                }
                vehicleBase.TaxDistrictId = taxDistrictId;
                // The new base is attached here with all its fields set. The old-base branches
                // below read vehicleBase directly, so every field they rely on must be set before
                // this point.
                vehicleFee.setNewVehicleBase(vehicleBase);
                logger.Debug("getVehicles NewVehBaseObj : " + vehicleBase);

                //Setting the Old Vehicle Base for vehicle detail input pages of transaction Weight change, Change carrier type

                if (supplementType.Equals(ConstantsSupplementService.WEIGHT_CHANGE) || supplementType.Equals(ConstantsSupplementService.CHANGE_CARRIER_TYPE))
				{
                    vehicleBaseObj = getVehicleCopy(vehicleBase);

                    DateTime vehSuppEffDt = getVehSupEffDtForWgtChange(query, vehicleId);
                    vehicleBaseObj.setFeeComputationDate(vehSuppEffDt);
                    
                    DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                    vehicleBaseObj.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                    vehicleFee.setOldVehicleBase(vehicleBaseObj);
                    logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + vehicleBaseObj);

                }
                //Setting the Old Vehicle Base for vehicle detail input pages of transaction Amend
                if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] { ConstantsSupplementService.AMEND_VEHICLE, ConstantsSupplementService.AME })
                        || (supplementType.Equals(ConstantsSupplementService.COMBINED) && serviceType.Equals(ConstantsSupplementService.AMEND_VEHICLE)))
				{
                    vehicleBaseObj = new VehicleBase();
                    vehicleBaseObj = getOldVehicles_AMF(query, vehicleIdInt);
                    int noOfMonths = vehicleBase.getMonths();
                    vehicleBaseObj.setMonths(noOfMonths);
                    DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                    vehicleBaseObj.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                    vehicleFee.setOldVehicleBase(vehicleBaseObj);
                    logger.Debug("getVehicles OldVehBaseObj for AMF : " + vehicleBaseObj);

                }
                //Setting the Old Vehicle Base for vehicle deatil input pages of transaction ADD WITH TRANSFER
                if (supplementType.Equals(ConstantsSupplementService.ADD_WITH_TRANSFER)
                        || (supplementType.Equals(ConstantsSupplementService.COMBINED) && serviceType.Equals(ConstantsSupplementService.TRF)))
				{
                    vehicleBaseObj = new VehicleBase();
                    vehicleBaseObj = getOldVehicles_ADX(query, auditAMFObjTransId);
                    int noOfMonths = vehicleBase.getMonths();
                    vehicleBaseObj.setMonths(noOfMonths);

                    String vehId = vehicleBaseObj.getVehicleId();
                    DateTime feeCompDate = getVehSupEffDtForAddWithTransfer(query, vehId);
                    vehicleBaseObj.setFeeComputationDate(feeCompDate);
                    vehicleFee.setOldVehicleBase(vehicleBaseObj);
                    logger.Debug("getVehicles OldVehBaseObj for ADX : " + vehicleBaseObj);

                }
                logger.Debug("getVehicles VehicleFee Obj : " + vehicleFee);
                // Only rows that reach this point are counted and returned, in the procedure's row
                // order.
                vehicleFeeList.Add(vehicleFee);
                auditAMFObjCount++;
                }
            }
}
        catch (DbException dbEx)
        {
            // Database errors are rethrown. The finally block still closes reader, command and
            // connection.
            throw dbEx;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            disConnect(drVehFees, dbCmd, dbConn);
        }

        return vehicleFeeList;
    }

    /// <summary>getVehicles_FTF Select list of all vehicles that were assigned to fleet before the Fleet Transfer Transaction</summary>
    /// <param name="query"> object </param>
    /// <param name="startIndex"> </param>
    /// <param name="endIndex"> </param>
    /// <returns> List</returns>
    /// <exception cref="FeeCalculationException"> </exception>
    /// <exception cref="DbException"> </exception>
    public override List<VehicleFee> getVehicles_FTF(Query query, int startIndex, int endIndex)
    {
        // Each row becomes a VehicleFee with a new base. Outside AUDIT runs it also gets an old
        // base copied from the new one, whose weight group comes from the old fleet. Both the new
        // fleet key and the old fleet's number, supplement, month and year are passed to the
        // procedure. getVehicles routes here only when the old fleet's number, month and year are
        // nonzero.
        logger.Debug("ENTRY");
        DbConnection dbConn = null;
        DbCommand dbCmd = null;
        DbDataReader drVehFees = null;

        List<VehicleFee> vehicleFeeList = new List<VehicleFee>();
        VehicleFee vehicleFee = null;
        VehicleBase vehicleBase = null;
        VehicleBase oldVehicleBase = null;


        int auditAMFObjTransId = 0;
        int auditAMFObjCount = 0;

        int accountNbr = query.getCarrierAccountNumber();
        int fleetNbr = query.getFleetNumber();
        int regYear = query.getRegYear();
        int regMonth = query.getRegMonth();
        int supplementNbr = query.getSupplementNumber();
        // Requires a non-null old fleet base of type FleetBase. Its four values become procedure
        // parameters 7 to 10.
        int xfrFromfleetNbr = ((FleetBase)query.getOldFleetBase()).getFleetNumber();
        int xfrFromSuppNbr = ((FleetBase)query.getOldFleetBase()).getSupplementNumber();
        int xfrFromFltCCYY = ((FleetBase)query.getOldFleetBase()).getFleetExpiryYear();
        int xfrFromFltMM = ((FleetBase)query.getOldFleetBase()).getFleetExpiryMonth();
        String supplementType = query.getSupplementType();

        
        logger.Debug("getVehicles_FTF --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : "
                + regYear + " fleetExpMM : " + regMonth + " supplementNbr : " + supplementNbr + " supplementType : " + supplementType + " xfrFrmFltNbr : " + xfrFromfleetNbr + ")");
        try
        {
            dbConn = getDatabaseConnectionSql();
            dbCmd = dbConn.CreateCommand();
            DbParameter[] dbParams = null;
            dbCmd.CommandType = CommandType.StoredProcedure;
            int totalNumOfParam = 0;
            // Only AUDIT selects the correction procedure here and adds corUid, giving 13
            // parameters. ERROR_CORRECTION runs use the regular 12-parameter procedure, while the
            // tax-district lookup further down treats both types as correction runs.
            if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), Constants.AUDIT))
            {
                totalNumOfParam = 13;
                dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_FTF_VEHICLE_INFO;
                dbParams = new DbParameter[totalNumOfParam];

            }
            else
            {
                totalNumOfParam = 12;
                dbCmd.CommandText = WVMCSFeeDriverDaoSql.FTF_VEHICLE_INFO;
                dbParams = new DbParameter[totalNumOfParam];
            }

            for (int i = 0; i < totalNumOfParam; i++)
            {
                dbParams[i] = dbCmd.CreateParameter();
            }

            // Slots 0 to 6 follow the same order as in getVehicles. Slots 7 to 10 carry the old
            // fleet number, supplement, month and year.
            dbParams[0].ParameterName = getParameterString("carrAcctNum");
            dbParams[0].Value = accountNbr;
            dbParams[1].ParameterName = getParameterString("fleetNum");
            dbParams[1].Value = fleetNbr;
            dbParams[2].ParameterName = getParameterString("fleetMonth");
            dbParams[2].Value = regMonth;
            dbParams[3].ParameterName = getParameterString("fleetCCYY");
            dbParams[3].Value = regYear;
            dbParams[4].ParameterName = getParameterString("suppNum");
            dbParams[4].Value = supplementNbr;
            dbParams[5].ParameterName = getParameterString("startIndex");
            dbParams[5].Value = startIndex;
            dbParams[6].ParameterName = getParameterString("endIndex");
            dbParams[6].Value = endIndex;
            dbParams[7].ParameterName = getParameterString("xfrFromfleetNum");
            dbParams[7].Value = xfrFromfleetNbr;
            dbParams[8].ParameterName = getParameterString("xfrFromsupNum");
            dbParams[8].Value = xfrFromSuppNbr;
            dbParams[9].ParameterName = getParameterString("xfrFromfleetMonth");
            dbParams[9].Value = xfrFromFltMM;
            dbParams[10].ParameterName = getParameterString("xfrFromfleetCCYY");
            dbParams[10].Value = xfrFromFltCCYY;
            // The same AUDIT-only test as above decides whether slot 11 is corUid or the output
            // code, which keeps the count and the assignments in step.
            if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), Constants.AUDIT))
            {
                dbParams[11].ParameterName = getParameterString("corUid");
                dbParams[11].Value = query.getCorUid();
                dbParams[12].ParameterName = getParameterString("OUT_SQLCODE");
                dbParams[12].Direction = ParameterDirection.Output;
                dbParams[12].DbType = DbType.Int32;
                
            }
            else
            {
               	dbParams[11].ParameterName = getParameterString("OUT_SQLCODE");
                dbParams[11].Direction = ParameterDirection.Output;
                dbParams[11].DbType = DbType.Int32;

            }
            
            for (int i = 0; i < totalNumOfParam; i++)
            {
                dbCmd.Parameters.Add(dbParams[i]);
            }
            drVehFees = dbCmd.ExecuteReader();
            // Each row is mapped mostly with typed getters. The columns read with GetInt16,
            // GetInt32, GetDecimal, GetDateTime and GetString must be non-NULL and of exactly
            // those types.
            while (drVehFees != null && drVehFees.Read())
            {
                vehicleFee = new VehicleFee();
                vehicleBase = new VehicleBase();
                // A fresh old base is created for each row. Outside AUDIT it is replaced by a copy
                // of the new base further down. In AUDIT runs this object holds only the trailer
                // invoice date and is not attached to the VehicleFee.
                oldVehicleBase = new VehicleBase();
                // The sticker year goes on the new base; the old base copied from it below is
                // given it too.
                vehicleBase.setStickerCCYY(drVehFees["STKR_CCYY"] == DBNull.Value ? "" : drVehFees["STKR_CCYY"].ToString());
                vehicleBase.setCountryPlateNumber(drVehFees.GetString(drVehFees.GetOrdinal("CNTY_PLATE_NBR")));
                vehicleBase.setCountryPlateType(drVehFees.GetString(drVehFees.GetOrdinal("CNTY_PLATE_TYPE")));
                // CREDIT_MM_NBR is read here with the 16-bit helper. getVehicles reads the same
                // column through getIntValue.
                vehicleBase.setCreditMmNumber(getShortValue(drVehFees, "CREDIT_MM_NBR"));
                vehicleBase.OverrideStickerFee = getStringValue(drVehFees, "STKR_FEE_OVERRIDE_F");

                vehicleBase.OverrideTAFee = getStringValue(drVehFees, "TEMP_AUTH_FEE_OVERRIDE_F");

                vehicleBase.setTrailerBillReceiptDate(System.Convert.ToDateTime(drVehFees["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : drVehFees["TRL_FEE_INV_DT"]));
                oldVehicleBase.setTrailerBillReceiptDate(System.Convert.ToDateTime(drVehFees["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : drVehFees["TRL_FEE_INV_DT"]));
                String vehicleId = System.Convert.ToString(drVehFees.GetInt32(drVehFees.GetOrdinal("VEH_ID")));
                vehicleBase.setVehicleId(vehicleId);
                int vehicleIdInt = System.Convert.ToInt32(vehicleId);
                String vin = drVehFees.GetString(drVehFees.GetOrdinal("VIN_I"));
                vehicleBase.setVin(vin);
                // Set the vehicle type.
                String vehBodyStyleInd = drVehFees.GetString(drVehFees.GetOrdinal("BODY_STYLE_I"));
                setVehicleType(vehicleBase, vehBodyStyleInd);

                // SEATS_Q and AXLES_Q are read as 16-bit values and widened to int.
                int seats = drVehFees.GetInt16(drVehFees.GetOrdinal("SEATS_Q"));
                vehicleBase.setSeats(seats);

                float factoryPrice = (float)getDecimalValue(drVehFees, "FACTORY_M");
                vehicleBase.setFactoryPrice(factoryPrice);

                Decimal price = drVehFees.GetDecimal(drVehFees.GetOrdinal("PURCHASE_M"));
                vehicleBase.setPurchasePrice((float)price);

                DateTime purchaseDate = drVehFees.GetDateTime(drVehFees.GetOrdinal("PURCHASE_D"));
                vehicleBase.setPurchaseDate(purchaseDate);
                decimal purchasePriceCAD;
                purchasePriceCAD = 0;
                Query queryObj = new Query();
                queryObj.setInvoiceDate(purchaseDate);

                purchasePriceCAD = price;
                vehicleBase.setPurchasePriceCad((float)purchasePriceCAD);
                int grossWeight = drVehFees.GetInt32(drVehFees.GetOrdinal("GROSS_WEIGHT_Q"));
                vehicleBase.setGrossWeight(grossWeight);

                int unLadenWeight = drVehFees.GetInt32(drVehFees.GetOrdinal("UNLADEN_WEIGHT_Q"));
                vehicleBase.setUnladenWeight(unLadenWeight);

                String fuelType = System.Convert.ToString(drVehFees.GetString(drVehFees.GetOrdinal("FUEL_TYPE_I")));
                vehicleBase.setFuelType(fuelType);

                // MODEL_CCYY arrives as text and is parsed with Convert.ToInt32, so it must hold
                // an integer. A non-numeric value throws a FormatException, which the generic
                // catch below rewraps.
                int modelYear = System.Convert.ToInt32(drVehFees.GetString(drVehFees.GetOrdinal("MODEL_CCYY")));
                vehicleBase.setModelYear(modelYear);

                int axels = drVehFees.GetInt16(drVehFees.GetOrdinal("AXLES_Q"));
                vehicleBase.setAxels(axels);

                short weightGrpNum = drVehFees.GetInt16(drVehFees.GetOrdinal("WEIGHT_GROUP_NBR"));
                vehicleBase.setWeightGroupNumber((int)weightGrpNum);

                // Fee Computation Date
                DateTime feeCompDt = DateTime.MinValue;

                feeCompDt = drVehFees.GetDateTime(System.Convert.ToInt32(drVehFees.GetOrdinal("VEH_SUPP_EFF_D")));
                vehicleBase.setFeeComputationDate(feeCompDt);

                int mm = feeCompDt.Month;
                int ccYY = feeCompDt.Year;
                // Unlike getVehicles, there is no delete-vehicle case here, so the effective month
                // is always counted. For example, effective month 11 and expiry month 2 of the
                // next year give 2 + 12 + 1 - 11 = 4.
                int months = regMonth + ((regYear - ccYY) * 12) + 1 - mm;
                vehicleBase.setMonths(months);

                vehicleBase.setSecondHalfFlag("N");

                String calrarioFlag = drVehFees.GetString(drVehFees.GetOrdinal("CALRARIO_F"));
                vehicleBase.setCalrarioFlag(calrarioFlag);

                String calrarioTrlFlag = drVehFees.GetString(drVehFees.GetOrdinal("CALRARIO_TRL_F"));
                vehicleBase.setCalrarioTrailerFlag(calrarioTrlFlag);

                String ralrorelSpclTrkInd = drVehFees.GetString(drVehFees.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                vehicleBase.setRalrorelSpecialTrackIndicator(ralrorelSpclTrkInd);

                String coSpecialTrk = drVehFees.GetString(drVehFees.GetOrdinal("CO_SPECIAL_TRUCK"));
                vehicleBase.setCalrarioSpecialTrackIndicator(coSpecialTrk);

                String mcoFlag = drVehFees.GetString(drVehFees.GetOrdinal("MCO_F"));
                vehicleBase.setMcoFlag(mcoFlag);

                String plateReturnF = drVehFees.GetString(drVehFees.GetOrdinal("PLATE_RETURNED_F"));
                vehicleBase.setPlateReturnedFlag(plateReturnF);

                String cabCardFlag = drVehFees.GetString(drVehFees.GetOrdinal("CAB_CARD_F"));
                vehicleBase.setCabCardFlag(cabCardFlag);

                String admFlag = drVehFees.GetString(drVehFees.GetOrdinal("ADM_F"));
                vehicleBase.setAdmFlag(admFlag);

                vehicleBase.LogoPlateF = getStringValue(drVehFees, "LOGO_PLATE_F");

                String xfrFrmFltNbr = System.Convert.ToString(drVehFees.GetInt16(drVehFees.GetOrdinal("XFR_FRM_FLT_NBR")));
                vehicleFee.setTransferFromFleetNumber(xfrFrmFltNbr);
                String xferPlateNbr = drVehFees.GetString(drVehFees.GetOrdinal("XFR_PLATE_NBR"));
                vehicleFee.setTransferFromPlateNumber(xferPlateNbr);

                String serviceType = drVehFees.GetString(drVehFees.GetOrdinal("SERVICE_TYPE_I"));
                vehicleFee.setServiceType(serviceType);

                auditAMFObjTransId = drVehFees.GetInt32(drVehFees.GetOrdinal("SERVICE_TRANS_ID"));

                String persFlag = drVehFees.GetString(drVehFees.GetOrdinal("PERSONALIZED_F"));
                vehicleBase.setPersonalizedFlag(persFlag);

                String distTag = drVehFees.GetString(drVehFees.GetOrdinal("DISTINCTIVE_TAG_F"));
                vehicleBase.setDistinctiveTagFlag(distTag);

                String citFlag = drVehFees.GetString(drVehFees.GetOrdinal("CITATION_F"));
                vehicleBase.setCitationFlag(citFlag);

                String chngOwner = drVehFees.GetString(drVehFees.GetOrdinal("CHNG_OWNER_F"));
                vehicleBase.setChangeOwnerFlag(chngOwner);

                String replaceTag = "N";
                String newPlateFlag = drVehFees.GetString(drVehFees.GetOrdinal("NEW_PLATE_F"));
                vehicleBase.NewPlateF = newPlateFlag;

                String newStickerFlag = drVehFees["NEW_STKR_F"] == DBNull.Value ? "N" : drVehFees["NEW_STKR_F"].ToString();
                vehicleBase.NewStickerFlag = newStickerFlag;

                String xferPlateType = drVehFees.GetString(drVehFees.GetOrdinal("XFR_PLATE_TYPE"));
                // Same replaced-tag rule as in getVehicles, except that plate number and type are
                // not trimmed, so whitespace-only values count as present here.
                if (newPlateFlag != null && newPlateFlag.Equals("Y") && xferPlateNbr != null && xferPlateNbr.Length > 0 && xferPlateType != null && xferPlateType.Length > 0)
                {
                    replaceTag = "Y";
                }
                vehicleBase.setReplaceTag(replaceTag);

                String penaltyFl = "N";
                vehicleBase.setPenaltyFlag(penaltyFl);

                vehicleBase.BaseJurCreditWaiveF = drVehFees.GetString(drVehFees.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                vehicleBase.TearInd = drVehFees.GetString(drVehFees.GetOrdinal("TMP_AUTH_F"));
                //Setting the taxdistrict for permissive tax
                int taxDistrictId = 0;
                // The tax district comes from the correction tables for both AUDIT and
                // ERROR_CORRECTION. The lookup uses the new fleet key and this vehicle's id.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), Constants.AUDIT, Constants.ERROR_CORRECTION))
                {
                    taxDistrictId = getTaxDistrictForErrorCorrection(accountNbr, (short)fleetNbr, (short)regYear, (short)regMonth, (short)supplementNbr, System.Convert.ToInt32(vehicleId), query.getCorUid());
                }
                else
                {
                    taxDistrictId = getTaxDistrict(accountNbr, (short)fleetNbr, (short)regYear, (short)regMonth, (short)supplementNbr, System.Convert.ToInt32(vehicleId));
                }
                vehicleBase.TaxDistrictId = taxDistrictId;
                vehicleFee.setNewVehicleBase(vehicleBase);
                logger.Debug("getVehicles_FTF --> (VEH_ID : " + vehicleId + " VIN_I : " + vin + " BODY_STYLE_I : "
                        + vehBodyStyleInd + " SEATS_Q : " + seats + " FACTORY_M : " + factoryPrice + " PURCHASE_M : "
                        + price + " PURCHASE_D : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight
                        + " VEH_SUPP_EFF_D : " + feeCompDt + " UNLADEN_WIGHT_Q : " + unLadenWeight + " FUEL_TYPE_IND : "
                        + fuelType + " MODEL_CCYY : " + modelYear + " AXLES_Q : " + axels + " WEIGHT_GROUP_NBR : " + weightGrpNum + " CALRARIO_F : " + calrarioFlag
                        + " CALRARIO_TRL_F : " + calrarioTrlFlag + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpclTrkInd + " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + plateReturnF + " XFR_FRM_FLT_NBR : " + xfrFrmFltNbr + " XFR_PLATE_NBR : "
                        + xferPlateNbr + " SERVICE_TYPE_I : " + serviceType + " SERVICE_TRANS_ID : " + auditAMFObjTransId
                        + " PERSONALIZED_F : " + persFlag + " DISTINCTIVE_TAG_F : " + distTag + " CITATION_F : "
                        + citFlag + " CHNG_OWNER_F : " + chngOwner + " NEW_PLATE_F : " + newPlateFlag + " XFR_PLATE_TYPE : " + xferPlateType + ")");
				// Outside AUDIT runs, the old base is a copy of the new base whose weight group is
				// replaced by the value getOldWgtGrpNbr returns. In AUDIT runs the VehicleFee gets
				// no old base from this method.
				if(!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), Constants.AUDIT)){
					oldVehicleBase = getVehicleCopy(vehicleBase);
					oldVehicleBase.setStickerCCYY(vehicleBase.getStickerCCYY());
					// The arguments are the account, then the old fleet's number, expiry month,
					// expiry year and supplement from the query, then the current vehicle id and
					// the query itself.
					int oldWgtGrpNbr = getOldWgtGrpNbr(query.getCarrierAccountNumber(), query.getOldFleetBase().getFleetNumber(), query.getOldFleetBase().getFleetExpiryMonth(), query.getOldFleetBase().getFleetExpiryYear(), query.getOldFleetBase().getSupplementNumber(), vehicleIdInt,query);
					//Setting old wgt grp nbr
					oldVehicleBase.setWeightGroupNumber(oldWgtGrpNbr);
					vehicleFee.setOldVehicleBase(oldVehicleBase);
				}

                logger.Debug("FTF vehFeeObj.getOldVehicleBase ==> " + vehicleFee.getOldVehicleBase());
                logger.Debug("!!!!! VehicleFee Obj : " + vehicleFee);
                vehicleFeeList.Add(vehicleFee);
                auditAMFObjCount++;
            } //while

            // A zero count is only logged. The method still returns the empty list and reads no
            // other source.
            if (auditAMFObjCount == 0)
            {
                logger.Debug("going to fetch data in history table..cannot be true--SOM");
            }
			logger.Debug("vehicleList<><><><>:"+ vehicleFeeList);
        }
        catch (DbException dbEx)
        {
            logger.Error(dbEx.StackTrace);
            throw dbEx;
        }
        catch (Exception ex)
        {
            logger.Warn("Exception :: " + ex);
            // Non-database errors are logged at Warn level. They are replaced by a plain Exception
            // whose message carries the VEHICLE_INFO command constant, so the details of the first
            // exception appear only in the log.
            throw new Exception("Exception while executing the query :: " + WVMCSFeeDriverDaoSql.VEHICLE_INFO);
        }
        finally
        {
            disConnect(drVehFees, dbCmd, dbConn);
        }

        return vehicleFeeList;
    }


    /// <summary>getOldVehicles_ADX Select list of old vehicles for transaction ADD WITH TRANSFER</summary>
    /// <param name="query"> object </param>
    /// <param name="srvcTransId"> </param>
    /// <returns> List</returns>
    /// <exception cref="FeeCalculationException"> </exception>
    /// <exception cref="DbException"> </exception>
    public override VehicleBase getOldVehicles_ADX(Query query, int srvcTransId)
    {
        // Builds one old VehicleBase from up to four result sets of a single procedure call:
        // service flags first, then vehicle details, then weight and price data. A fourth set is
        // read as the weight data when the third had no rows. Within each set every row overwrites
        // the same fields, so the last row wins. With no rows at all, an empty, non-null
        // VehicleBase is returned.
        logger.Debug("ENTRY");
        VehicleBase oldVehicleBase = null;

        DbConnection dbConn = null;
        DbCommand dbCmd = null;
        DbDataReader drVehFees = null;

        int accountNbr = query.getCarrierAccountNumber();
        int fleetNbr = query.getFleetNumber();
        int regYear = query.getRegYear();
        int regMonth = query.getRegMonth();
        int supplementNbr = query.getSupplementNumber();

        logger.Debug("getOldVehicles_ADX --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr
                + " flteetExpCCYY : " + regYear + " fleetExpMM : " + regMonth + " supplementNbr : " + supplementNbr + ")");

        DbParameter[] dbParams = null;
        try
        {
            dbConn = getDatabaseConnectionSql();
            dbCmd = dbConn.CreateCommand();
            dbCmd.CommandType = CommandType.StoredProcedure;
            int totalNumOfParam = 0;
            // Correction runs add corUid, which makes 8 parameters instead of 7. Slot 5 always
            // carries the service transaction id that getVehicles passes in.
            if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), Constants.AUDIT, Constants.ERROR_CORRECTION))
            {
                totalNumOfParam = 8;
                dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_ADX_OLD_VEHICLE_INFO;
                dbParams = new DbParameter[totalNumOfParam];
            }
            else
            {
                totalNumOfParam = 7;
                dbCmd.CommandText = WVMCSFeeDriverDaoSql.ADX_OLD_VEHICLE_INFO;
                dbParams = new DbParameter[totalNumOfParam];
            }

            for (int i = 0; i < totalNumOfParam; i++)
            {
                dbParams[i] = dbCmd.CreateParameter();
            }

            dbParams[0].ParameterName = getParameterString("carrAcctNum");
            dbParams[0].Value = accountNbr;
            dbParams[1].ParameterName = getParameterString("fleetNum");
            dbParams[1].Value = fleetNbr;
            dbParams[2].ParameterName = getParameterString("fleetMonth");
            dbParams[2].Value = regMonth;
            dbParams[3].ParameterName = getParameterString("fleetCCYY");
            dbParams[3].Value = regYear;
            dbParams[4].ParameterName = getParameterString("suppNum");
            dbParams[4].Value = supplementNbr;
            dbParams[5].ParameterName = getParameterString("srvcTransId");
            dbParams[5].Value = srvcTransId;
            if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), Constants.AUDIT, Constants.ERROR_CORRECTION))
            {
                dbParams[6].ParameterName = getParameterString("corUid");
                dbParams[6].Value = query.getCorUid();
                dbParams[7].ParameterName = getParameterString("OUT_SQLCODE");
                dbParams[7].Direction = ParameterDirection.Output;
                dbParams[7].DbType = DbType.Int32;
            }
            else
			{
                dbParams[6].ParameterName = getParameterString("OUT_SQLCODE");
                dbParams[6].Direction = ParameterDirection.Output;
                dbParams[6].DbType = DbType.Int32;
            }

            for (int i = 0; i < totalNumOfParam; i++)
            {
                dbCmd.Parameters.Add(dbParams[i]);
            }
            drVehFees = dbCmd.ExecuteReader();

            // The result is created before reading so that a VehicleBase exists even when the
            // procedure returns no rows.
            oldVehicleBase = new VehicleBase();

            while (drVehFees != null && drVehFees.Read())
            {
                int vehID =  drVehFees.GetInt32(drVehFees.GetOrdinal("VEH_ID"));
                String vehicleId = System.Convert.ToString(vehID);
                oldVehicleBase.setVehicleId(vehicleId);

                String serviceType = drVehFees.GetString(drVehFees.GetOrdinal("SERVICE_TYPE_I"));

                oldVehicleBase.setTrailerBillReceiptDate(System.Convert.ToDateTime(drVehFees["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : drVehFees["TRL_FEE_INV_DT"]));

                DateTime vehSuppEffDt = drVehFees.GetDateTime(System.Convert.ToInt32(drVehFees.GetOrdinal("VEH_SUPP_EFF_D")));
                oldVehicleBase.setFeeComputationDate(vehSuppEffDt);

                int mm = vehSuppEffDt.Month;
                int ccYY = vehSuppEffDt.Year;
                // The month count and fee computation date set here do not reach the caller:
                // getVehicles replaces the months with the new base's count and resets the fee
                // computation date after this returns.
                int months = regMonth + ((regYear - ccYY) * 12) + 1 - mm;
                oldVehicleBase.setMonths(months);

                String admFlag = drVehFees.GetString(drVehFees.GetOrdinal("ADM_F"));
                oldVehicleBase.setAdmFlag(admFlag);

                String calrarioFlag = drVehFees.GetString(drVehFees.GetOrdinal("CALRARIO_F"));
                oldVehicleBase.setCalrarioFlag(calrarioFlag);

                String calrarioTrlFlag = drVehFees.GetString(drVehFees.GetOrdinal("CALRARIO_TRL_F"));
                oldVehicleBase.setCalrarioTrailerFlag(calrarioTrlFlag);

                String ralrorelSpclTrkInd = drVehFees.GetString(drVehFees.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                oldVehicleBase.setRalrorelSpecialTrackIndicator(ralrorelSpclTrkInd);

                String coSpecialTrk = drVehFees.GetString(drVehFees.GetOrdinal("CO_SPECIAL_TRUCK"));
                oldVehicleBase.setCalrarioSpecialTrackIndicator(coSpecialTrk);

                String mcoFlag = drVehFees.GetString(drVehFees.GetOrdinal("MCO_F"));
                oldVehicleBase.setMcoFlag(mcoFlag);

                String plateReturnF = drVehFees.GetString(drVehFees.GetOrdinal("PLATE_RETURNED_F"));
                oldVehicleBase.setPlateReturnedFlag(plateReturnF);

                // VEH_SERVICE_TS is read with GetDateTime, so the column must be present and
                // non-NULL in the first set.
                DateTime vehSvcTs = drVehFees.GetDateTime(drVehFees.GetOrdinal("VEH_SERVICE_TS"));

                //Value For Second Half will always be N.
                oldVehicleBase.setSecondHalfFlag("N");

                String personalizedFlag = drVehFees.GetString(drVehFees.GetOrdinal("PERSONALIZED_F"));
                oldVehicleBase.setPersonalizedFlag(personalizedFlag);

                String distinctiveTagFlag = drVehFees.GetString(drVehFees.GetOrdinal("DISTINCTIVE_TAG_F"));
                oldVehicleBase.setDistinctiveTagFlag(distinctiveTagFlag);

                String citationFlag = drVehFees.GetString(drVehFees.GetOrdinal("CITATION_F"));
                oldVehicleBase.setCitationFlag(citationFlag);

                String changeOwnerFlag = drVehFees.GetString(drVehFees.GetOrdinal("CHNG_OWNER_F"));
                oldVehicleBase.setChangeOwnerFlag(changeOwnerFlag);

                oldVehicleBase.LogoPlateF = getStringValue(drVehFees, "LOGO_PLATE_F");

                String replaceTag = "N";
                String newPlateFlag = drVehFees.GetString(drVehFees.GetOrdinal("NEW_PLATE_F"));
                String xferPlateType = drVehFees.GetString(drVehFees.GetOrdinal("XFR_PLATE_TYPE"));
                String xferPlateNbr = drVehFees.GetString(drVehFees.GetOrdinal("XFR_PLATE_NBR"));
                // Same replaced-tag rule as getVehicles_FTF: "Y" in NEW_PLATE_F plus non-empty,
                // untrimmed transfer plate number and type.
                if (newPlateFlag != null && newPlateFlag.Equals("Y") && xferPlateNbr != null && xferPlateNbr.Length > 0 && xferPlateType != null && xferPlateType.Length > 0)
                {
                    replaceTag = "Y";
                }
                oldVehicleBase.setReplaceTag(replaceTag);

                String penaltyFl = "N";
                oldVehicleBase.setPenaltyFlag(penaltyFl);

                oldVehicleBase.setChargeReplateVehiclePermitFlag(getStringValue(drVehFees, "CHRG_RPL_VEH_PER_IND"));

                logger.Debug("getOldVehicles_ADX -->  SERVICE_TYPE_I : " + serviceType + " VEH_SUPP_EFF_D :  CALRARIO_F : "
                        + calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrlFlag
                        + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpclTrkInd + " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + plateReturnF
                        + " PERSONALIZED_F : " + personalizedFlag + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag + " CITATION_F : "
                        + citationFlag + " CHNG_OWNER_F : " + changeOwnerFlag + " NEW_PLATE_F : " + newPlateFlag + " XFR_PLATE_TYPE : " + xferPlateType
                        + " XFR_PLATE_NBR : " + xferPlateNbr + " )");

            }

            int vehInfoCount = 0;
            // The second result set holds the vehicle details. If the procedure returns only one
            // set, NextResult is false and these fields stay unset.
            if (drVehFees.NextResult())
            {
                while (drVehFees != null && drVehFees.Read())
                {
                    //Fetch Vehicle Information.*********************************************
                    int vehID = drVehFees.GetInt32(drVehFees.GetOrdinal("VEH_ID"));
                    String vin = drVehFees.GetString(drVehFees.GetOrdinal("VIN_I"));
                    oldVehicleBase.setVin(vin);
                    int unLadenWeight = drVehFees.GetInt32(drVehFees.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    oldVehicleBase.setUnladenWeight(unLadenWeight);
                    String fuelType = System.Convert.ToString(drVehFees.GetString(drVehFees.GetOrdinal("FUEL_TYPE_I")));
                    oldVehicleBase.setFuelType(fuelType);
                    int modelYear = System.Convert.ToInt32(drVehFees.GetString(drVehFees.GetOrdinal("MODEL_CCYY")));
                    oldVehicleBase.setModelYear(modelYear);
                    // AXLES_Q, SEATS_Q and COMBINED_AXLES_Q go through Convert.ToInt32 on the raw
                    // value. Any integer width works, but a DBNull throws an InvalidCastException.
                    int axels = System.Convert.ToInt32(drVehFees["AXLES_Q"]);
                    oldVehicleBase.setAxels(axels);
                    String bodyStyle = drVehFees.GetString(drVehFees.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(oldVehicleBase, bodyStyle);
                    int seats = System.Convert.ToInt32(drVehFees["SEATS_Q"]);
                    oldVehicleBase.setSeats(seats);
                    int combinedAxels = System.Convert.ToInt32(drVehFees["COMBINED_AXLES_Q"]);
                    oldVehicleBase.setCombinedAxels(combinedAxels);
                    vehInfoCount++;
                }
            }

            // Records whether the third result set produced a row, so the fallback below reads the
            // fourth set only when the third was empty.
            bool weightRowFound = false;
            if (drVehFees.NextResult())
            {
                // weight
                while (drVehFees != null && drVehFees.Read())
                {
                    weightRowFound = true;
                    oldVehicleBase.setStickerCCYY(drVehFees["STKR_CCYY"] == DBNull.Value ? "" : drVehFees["STKR_CCYY"].ToString());

                    // The vehicle id is held here only for the debug message of this set.
                    decimal vehId = drVehFees.GetInt32(drVehFees.GetOrdinal("VEH_ID"));

                    decimal weightGroupNo = drVehFees.GetInt16(drVehFees.GetOrdinal("WEIGHT_GROUP_NBR"));
                    oldVehicleBase.setWeightGroupNumber(System.Convert.ToInt32(weightGroupNo));

                    decimal factoryPrice = getDecimalValue(drVehFees, "FACTORY_M");
                    oldVehicleBase.setFactoryPrice((double)factoryPrice);

                    Decimal price = drVehFees.GetDecimal(drVehFees.GetOrdinal("PURCHASE_M"));
                    oldVehicleBase.setPurchasePrice((float)price);

                    String specialPermitFlag = (drVehFees["SPL_PMT_F"] == DBNull.Value)?"N":drVehFees.GetString(drVehFees.GetOrdinal("SPL_PMT_F"));
                    oldVehicleBase.SpecialPermitFlag = specialPermitFlag;

                    String newStickerFlag = (drVehFees["NEW_STKR_F"] == DBNull.Value)?"N":drVehFees["NEW_STKR_F"].ToString();
                    oldVehicleBase.NewStickerFlag = newStickerFlag;

                    DateTime purchaseDt = drVehFees.GetDateTime(System.Convert.ToInt32(drVehFees.GetOrdinal("PURCHASE_D")));
                    oldVehicleBase.setPurchaseDate(purchaseDt.Date);
                    decimal purchasePriceCAD;
                    purchasePriceCAD = 0;
                    Query queryObj = new Query();
                    queryObj.setInvoiceDate(purchaseDt);

                    purchasePriceCAD = price;

                    oldVehicleBase.setPurchasePriceCad((float)purchasePriceCAD);

                    int grossWeight = getIntValue(drVehFees, "GROSS_WEIGHT_Q");
                    oldVehicleBase.setGrossWeight(grossWeight);

                    // BASE_JUR_CREDIT_WAIVE_F is taken only from the third set; the fallback set
                    // below does not set it.
                    oldVehicleBase.BaseJurCreditWaiveF = drVehFees.GetString(drVehFees.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));

                    logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehId + " FACTORY_M : " + factoryPrice + " PURCHASE_M : " + price +
                            " PURCHASE_D  : " + purchaseDt + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                }
            }

            // weight from the next result set when the previous one had no rows
            if (!weightRowFound && drVehFees.NextResult())
            {
                // This set is read with the same column names as the third. The short-circuit in
                // the condition means NextResult is called only when the third set had no rows.
                while (drVehFees != null && drVehFees.Read())
                {
                    weightRowFound = true;
                    oldVehicleBase.setStickerCCYY(drVehFees["STKR_CCYY"] == DBNull.Value ? "" : drVehFees["STKR_CCYY"].ToString());

                    int vehId = drVehFees.GetInt32(drVehFees.GetOrdinal("VEH_ID"));

                    short weightGroupNo = drVehFees.GetInt16(drVehFees.GetOrdinal("WEIGHT_GROUP_NBR"));
                    oldVehicleBase.setWeightGroupNumber(System.Convert.ToInt32(weightGroupNo));

                    decimal factoryPrice = getDecimalValue(drVehFees, "FACTORY_M");
                    oldVehicleBase.setFactoryPrice((double)factoryPrice);

                    Decimal price = drVehFees.GetDecimal(drVehFees.GetOrdinal("PURCHASE_M"));
                    oldVehicleBase.setPurchasePrice((float)price);

                    String specialPermitFlag = (drVehFees["SPL_PMT_F"] == DBNull.Value)?"N":drVehFees.GetString(drVehFees.GetOrdinal("SPL_PMT_F"));
                    oldVehicleBase.SpecialPermitFlag = specialPermitFlag;

                    String newStickerFlag = (drVehFees["NEW_STKR_F"] == DBNull.Value)?"N":drVehFees["NEW_STKR_F"].ToString();
                    oldVehicleBase.NewStickerFlag = newStickerFlag;

                    DateTime purchaseDt = drVehFees.GetDateTime(System.Convert.ToInt32(drVehFees.GetOrdinal("PURCHASE_D")));
                    oldVehicleBase.setPurchaseDate(purchaseDt.Date);
                    decimal purchasePriceCAD;
                    purchasePriceCAD = 0;
                    Query queryObj = new Query();
                    queryObj.setInvoiceDate(purchaseDt);

                    purchasePriceCAD = price;

                    oldVehicleBase.setPurchasePriceCad((float)purchasePriceCAD);

                    int grossWeight = getIntValue(drVehFees, "GROSS_WEIGHT_Q");
                    oldVehicleBase.setGrossWeight(grossWeight);

                    logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehId + " FACTORY_M : " + factoryPrice + " PURCHASE_M : " + price +
                            " PURCHASE_D  : " + purchaseDt + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                }
            }

        }
        catch (DbException dbEx)
        {
            logger.Error(dbEx.StackTrace);
            throw dbEx;
        }
        catch (Exception ex)
        {
            logger.Warn("Exception :: " + ex);
            throw new Exception("Exception while executing the query :: " + WVMCSFeeDriverDaoSql.ADX_OLD_VEHICLE_INFO);
        }
        finally
        {
            disConnect(drVehFees, dbCmd, dbConn);
        }
        return oldVehicleBase;
    }


    /// <summary>getOldVehicles_AMF Select list of old vehicles for transaction Ammend Fee</summary>
    /// <param name="query"> object </param>
    /// <param name="vehId"> </param>
    /// <returns> List</returns>
    /// <exception cref="FeeCalculationException"> </exception>
    /// <exception cref="DbException"> </exception>
    public override VehicleBase getOldVehicles_AMF(Query query, int vehId)
    {
        // Builds one old VehicleBase for the given vehicle id from three result sets: service
        // flags, vehicle details, then weight, price and effective-date data. The vehicle id on
        // the result comes from the argument, not from a column. Later rows in a set overwrite
        // earlier ones. An empty VehicleBase carrying no vehicle id is returned when the first set
        // has no rows.
        logger.Debug("ENTRY");
        VehicleFee vehFeeObj = null;
        VehicleBase oldVehicleBase = null;

        DbConnection dbConn = null;
        DbCommand dbCmd = null;
        DbDataReader drVehFees = null;

        int accountNbr = query.getCarrierAccountNumber();
        int fleetNbr = query.getFleetNumber();
        int regYear = query.getRegYear();
        int regMonth = query.getRegMonth();
        int supplementNbr = query.getSupplementNumber();

        logger.Debug("getOldVehicles_AMF --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr
                + " flteetExpCCYY : " + regYear + " fleetExpMM : " + regMonth + " supplementNbr : " + supplementNbr + ")");


        try
        {
            dbConn = getDatabaseConnectionSql();
            dbCmd = dbConn.CreateCommand();

            DbParameter[] dbParams = null;
            dbCmd.CommandType = CommandType.StoredProcedure;
            int totalNumOfParam = 0;
            if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), Constants.AUDIT, Constants.ERROR_CORRECTION))
            {
                totalNumOfParam = 8;
                // For correction runs, the EOD level picks the procedure. A case-insensitive match
                // on "vehicle" uses E_AMF_OLD_VEHICLE_INFO, and any other level uses the _AUDIT
                // variant. Both take the same 8 parameters.
                if (StringUtils.equalsIgnoreCaseOr(query.getEodLevel(),"vehicle")){
                    dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_AMF_OLD_VEHICLE_INFO;
                }
                else
                {
                    dbCmd.CommandText = WVMCSFeeDriverDaoSql.E_AMF_OLD_VEHICLE_INFO_AUDIT;
                }
                dbParams = new DbParameter[totalNumOfParam];
            }
            else
            {
                totalNumOfParam = 7;
                dbCmd.CommandText = WVMCSFeeDriverDaoSql.AMF_OLD_VEHICLE_INFO;
                dbParams = new DbParameter[totalNumOfParam];
            }

            for (int i = 0; i < totalNumOfParam; i++)
            {
                dbParams[i] = dbCmd.CreateParameter();
            }

            dbParams[0].ParameterName = getParameterString("carrAcctNum");
            dbParams[0].Value = accountNbr;
            dbParams[1].ParameterName = getParameterString("fleetNum");
            dbParams[1].Value = fleetNbr;
            dbParams[2].ParameterName = getParameterString("fleetMonth");
            dbParams[2].Value = regMonth;
            dbParams[3].ParameterName = getParameterString("fleetCCYY");
            dbParams[3].Value = regYear;
            dbParams[4].ParameterName = getParameterString("suppNum");
            dbParams[4].Value = supplementNbr;
            // Slot 5 is the vehicle id passed by getVehicles, where getOldVehicles_ADX sends the
            // service transaction id instead.
            dbParams[5].ParameterName = getParameterString("vehId");
            dbParams[5].Value = vehId;
            if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), Constants.AUDIT, Constants.ERROR_CORRECTION))
            {
                dbParams[6].ParameterName = getParameterString("corUid");
                dbParams[6].Value = query.getCorUid();
                dbParams[7].ParameterName = getParameterString("OUT_SQLCODE");
                dbParams[7].Direction = ParameterDirection.Output;
                dbParams[7].DbType = DbType.Int32;
            }
            else
			{
                dbParams[6].ParameterName = getParameterString("OUT_SQLCODE");
                dbParams[6].Direction = ParameterDirection.Output;
                dbParams[6].DbType = DbType.Int32;
            }

            for (int i = 0; i < totalNumOfParam; i++)
            {
                dbCmd.Parameters.Add(dbParams[i]);
            }
            drVehFees = dbCmd.ExecuteReader();
            vehFeeObj = new VehicleFee();
            oldVehicleBase = new VehicleBase();
            while (drVehFees != null && drVehFees.Read())
            {
                String vehicleId = System.Convert.ToString(vehId);
                oldVehicleBase.setVehicleId(vehicleId);
                String serviceType = drVehFees.GetString(drVehFees.GetOrdinal("SERVICE_TYPE_I"));
                // The service type goes onto a local VehicleFee. Only the VehicleBase is returned
                // to the caller.
                vehFeeObj.setServiceType(serviceType);

                oldVehicleBase.setTrailerBillReceiptDate(System.Convert.ToDateTime(drVehFees["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : drVehFees["TRL_FEE_INV_DT"]));

                String calrarioFlag = drVehFees.GetString(drVehFees.GetOrdinal("CALRARIO_F"));
                oldVehicleBase.setCalrarioFlag(calrarioFlag);

                String calrarioTrlFlag = drVehFees.GetString(drVehFees.GetOrdinal("CALRARIO_TRL_F"));
                oldVehicleBase.setCalrarioTrailerFlag(calrarioTrlFlag);

                String admFlag = drVehFees.GetString(drVehFees.GetOrdinal("ADM_F"));
                oldVehicleBase.setAdmFlag(admFlag);

                String ralrorelSpclTrkInd = drVehFees.GetString(drVehFees.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                oldVehicleBase.setRalrorelSpecialTrackIndicator(ralrorelSpclTrkInd);

                String coSpecialTrk = drVehFees.GetString(drVehFees.GetOrdinal("CO_SPECIAL_TRUCK"));
                oldVehicleBase.setCalrarioSpecialTrackIndicator(coSpecialTrk);

                String mcoFlag = drVehFees.GetString(drVehFees.GetOrdinal("MCO_F"));
                oldVehicleBase.setMcoFlag(mcoFlag);

                String plateReturnF = drVehFees.GetString(drVehFees.GetOrdinal("PLATE_RETURNED_F"));
                oldVehicleBase.setPlateReturnedFlag(plateReturnF);

                DateTime vehSvcTs = drVehFees.GetDateTime(drVehFees.GetOrdinal("VEH_SERVICE_TS"));
                oldVehicleBase.setSecondHalfFlag("N");
               
                String personalizedFlag = drVehFees.GetString(drVehFees.GetOrdinal("PERSONALIZED_F"));
                oldVehicleBase.setPersonalizedFlag(personalizedFlag);

                String distinctiveTagFlag = drVehFees.GetString(drVehFees.GetOrdinal("DISTINCTIVE_TAG_F"));
                oldVehicleBase.setDistinctiveTagFlag(distinctiveTagFlag);

                String citationFlag = drVehFees.GetString(drVehFees.GetOrdinal("CITATION_F"));
                oldVehicleBase.setCitationFlag(citationFlag);

                String changeOwnerFlag = drVehFees.GetString(drVehFees.GetOrdinal("CHNG_OWNER_F"));
                oldVehicleBase.setChangeOwnerFlag(changeOwnerFlag);

                oldVehicleBase.LogoPlateF = getStringValue(drVehFees, "LOGO_PLATE_F");

                String replaceTag = "N";
                String newPlateFlag = drVehFees.GetString(drVehFees.GetOrdinal("NEW_PLATE_F"));
                String xferPlateType = drVehFees.GetString(drVehFees.GetOrdinal("XFR_PLATE_TYPE"));
                String xferPlateNbr = drVehFees.GetString(drVehFees.GetOrdinal("XFR_PLATE_NBR"));
                if (newPlateFlag != null && newPlateFlag.Equals("Y") && xferPlateNbr != null && xferPlateNbr.Length > 0 && xferPlateType != null && xferPlateType.Length > 0)
                {
                    replaceTag = "Y";
                }
                oldVehicleBase.setReplaceTag(replaceTag);

                String penaltyFl = "N";
                oldVehicleBase.setPenaltyFlag(penaltyFl);

                oldVehicleBase.setChargeReplateVehiclePermitFlag(getStringValue(drVehFees, "CHRG_RPL_VEH_PER_IND"));

                logger.Debug("getOldVehicles_AMF -->  SERVICE_TYPE_I : " + serviceType + " VEH_SUPP_EFF_D :  CALRARIO_F : "
                        + calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrlFlag
                        + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpclTrkInd + " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + plateReturnF
                        + " PERSONALIZED_F : " + personalizedFlag + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag + " CITATION_F : "
                        + citationFlag + " CHNG_OWNER_F : " + changeOwnerFlag + " NEW_PLATE_F : " + newPlateFlag + " XFR_PLATE_TYPE : " + xferPlateType + " XFR_PLATE_NBR : " + xferPlateNbr + " )");

            }
            int vehInfoCount = 0;
            // Vehicle details come from the second set. Only the fields read here change, and the
            // rest keep the values from the first set.
            if (drVehFees.NextResult())
            {
                while (drVehFees != null && drVehFees.Read())
                {
                    //Fetch Vehicle Information.*********************************************
                    String vin = drVehFees.GetString(drVehFees.GetOrdinal("VIN_I"));
                    oldVehicleBase.setVin(vin);

                    int unLadenWeight = drVehFees.GetInt32(drVehFees.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    oldVehicleBase.setUnladenWeight(unLadenWeight);

                    String fuelType = drVehFees.GetString(drVehFees.GetOrdinal("FUEL_TYPE_I"));
                    oldVehicleBase.setFuelType(fuelType);

                    int modelYear = System.Convert.ToInt32(drVehFees.GetString(drVehFees.GetOrdinal("MODEL_CCYY")));
                    oldVehicleBase.setModelYear(modelYear);

                    // Unlike the ADX reader, these counts use GetInt16, so they require non-NULL
                    // 16-bit columns.
                    int axels = System.Convert.ToInt32(drVehFees.GetInt16(drVehFees.GetOrdinal("AXLES_Q")));
                    oldVehicleBase.setAxels(axels);

                    String bodyStyle = drVehFees.GetString(drVehFees.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(oldVehicleBase, bodyStyle);

                    int seats = System.Convert.ToInt32(drVehFees.GetInt16(drVehFees.GetOrdinal("SEATS_Q")));
                    oldVehicleBase.setSeats(seats);
                    int combinedAxels = System.Convert.ToInt32(drVehFees.GetInt16(drVehFees.GetOrdinal("COMBINED_AXLES_Q")));
                    oldVehicleBase.setCombinedAxels(combinedAxels);

                    logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> (VEH_ID : " + vehId + " VIN_I : " + vin
                            + " UNLADEN_WIGHT_Q : " + unLadenWeight + " FUEL_TYPE_IND : " + fuelType + " MODEL_CCYY : "
                            + modelYear + " AXLES_Q : " + axels + " BODY_STYLE_I : " + bodyStyle + " SEATS_Q : " + seats + "COMBINED_AXLES_Q :" + combinedAxels + ")");
                    vehInfoCount++;
                }
            }
            // The third set carries the weight row, including the effective date. getVehicles
            // replaces the month count computed here with the new base's months but keeps the fee
            // computation date set here.
            if (drVehFees.NextResult())
            {
                while (drVehFees != null && drVehFees.Read())
                {
                    oldVehicleBase.setStickerCCYY(drVehFees["STKR_CCYY"] == DBNull.Value ? "" : drVehFees["STKR_CCYY"].ToString());
                    //Fetch Data from Weight Table.***********************************

                    DateTime vehSuppEffDt = drVehFees.GetDateTime(System.Convert.ToInt32(drVehFees.GetOrdinal("VEH_SUPP_EFF_D")));
                    oldVehicleBase.setFeeComputationDate(vehSuppEffDt);

                    int mm = vehSuppEffDt.Month;
                    int ccYY = vehSuppEffDt.Year;
                    // For example, expiry month 6 and effective month 6 of the same year give 6 +
                    // 0 + 1 - 6 = 1.
                    int months = regMonth + ((regYear - ccYY) * 12) + 1 - mm;
                    oldVehicleBase.setMonths(months);

                    float factoryPrice = (float)getDecimalValue(drVehFees, "FACTORY_M");
                    oldVehicleBase.setFactoryPrice(factoryPrice);

                    Decimal price = drVehFees.GetDecimal(drVehFees.GetOrdinal("PURCHASE_M"));
                    oldVehicleBase.setPurchasePrice((float)price);
                    String specialPermitFlag = (drVehFees["SPL_PMT_F"] == DBNull.Value)?"N":drVehFees.GetString(drVehFees.GetOrdinal("SPL_PMT_F"));
                    oldVehicleBase.SpecialPermitFlag = specialPermitFlag;
                    DateTime purchaseDt = drVehFees.GetDateTime(drVehFees.GetOrdinal("PURCHASE_D"));
                    oldVehicleBase.setPurchaseDate(purchaseDt);
                    decimal purchasePriceCAD;
                    purchasePriceCAD = 0;
                    Query queryObj = new Query();
                    queryObj.setInvoiceDate(purchaseDt);

                    purchasePriceCAD = price;

                    oldVehicleBase.setPurchasePriceCad((float)purchasePriceCAD);

                    int grossWeight = drVehFees.GetInt32(drVehFees.GetOrdinal("GROSS_WEIGHT_Q"));
                    oldVehicleBase.setGrossWeight(grossWeight);

                    short weightGrpNum = drVehFees.GetInt16(drVehFees.GetOrdinal("WEIGHT_GROUP_NBR"));
                    oldVehicleBase.setWeightGroupNumber((int)weightGrpNum);

                    // This set names the body-style column BODY_STYLE_IND, not BODY_STYLE_I as in
                    // the vehicle-details set. Only 3S and 5S take the next fee calculation year.
                    String vehBodyStyleInd = System.Convert.ToString(drVehFees.GetString(drVehFees.GetOrdinal("BODY_STYLE_IND")));
                    if (vehBodyStyleInd.Equals("3S") || vehBodyStyleInd.Equals("5S"))
					{
                        oldVehicleBase.setNextFeeCalcYear(drVehFees["TRL_LST_FEE_CCYY"] == DBNull.Value?"" : drVehFees["TRL_LST_FEE_CCYY"].ToString());
                    }

                    logger.Debug("(getOldVehicles_AMF -->  FACTORY_M : " + factoryPrice
                            + " PURCHASE_M : " + price + " PURCHASE_D  : "
                            + purchaseDt + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                }
            }
        }
        catch (DbException dbEx)
        {
            logger.Error(dbEx.StackTrace);
            throw dbEx;
        }
        catch (Exception ex)
        {
            logger.Warn("Exception :: " + ex);
            throw new Exception("Exception while executing the query :: " + WVMCSFeeDriverDaoSql.AMF_OLD_VEHICLE_INFO);
        }
        finally
        {
            disConnect(drVehFees, dbCmd, dbConn);
        }

        return oldVehicleBase;
    }

    /// <summary>
    /// Returns the TOWNSHIP_ID of the first matching owner address, or 0 when no row matches. The
    /// arguments arrive as short where getVehicles or getVehicles_FTF narrowed them, and the
    /// parameter names match the @ placeholders in SQL_GET_TAX_DISTRICT.
    /// </summary>
    private int getTaxDistrict(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr, int vehId)
    {
        logger.Debug("Entering OHMCSFeeDriverDaoSql.getTaxDistrict()");
        DbConnection dbConn = null;
        DbCommand dbCmd = null;
        DbDataReader dr = null;
        int taxDistrictId = 0;
        try
        {
            dbConn = getDatabaseConnectionSql();
            dbCmd = dbConn.CreateCommand();
            dbCmd.CommandType = CommandType.Text;
            dbCmd.CommandText = SQL_GET_TAX_DISTRICT;
            // CreateDBParameter makes six parameters for the six placeholders. The running index
            // must reach exactly six, or a slot stays unfilled or the array is overrun.
            DbParameter[] dbParams = CreateDBParameter(dbCmd, 6);
            int i = 0;
            {
                PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbParams[i++], "FL_NBR", fltNbr);
                PopulateDBParameter(dbParams[i++], "FL_EXP_CCYY", fltExpCcyy);
                PopulateDBParameter(dbParams[i++], "FL_EXP_MM", fltExpMm);
                PopulateDBParameter(dbParams[i++], "SUP_NBR", supNbr);
                PopulateDBParameter(dbParams[i++], "VEH_ID", vehId);
            }
            dbCmd.Parameters.AddRange(dbParams);
            dr = dbCmd.ExecuteReader();
            if (dr.Read())
            {
                taxDistrictId = getIntValue(dr, "TOWNSHIP_ID");
            }
        }
        catch (Exception ex)
        {
            logger.Fatal(("Exception in OHMCSFeeDriverDaoSql.getTaxDistrict():" + ex.Message), ex);
            // Any failure is logged at Fatal level and rethrown with its stack intact, so the
            // caller's catch blocks handle it next.
            throw;
        }
        finally
        {
            disConnect(dr, dbCmd, dbConn);
        }
        logger.Debug("Exiting OHMCSFeeDriverDaoSql.getTaxDistrict()");
        return taxDistrictId;
    }


    /// <summary>
    /// Correction-table version of getTaxDistrict with the same return rules. COR_UID is sent as a
    /// seventh parameter, so the address row must belong to that correction.
    /// </summary>
    private int getTaxDistrictForErrorCorrection(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr, int vehId, int corUid)
    {
        logger.Debug("Entering OHMCSFeeDriverDaoSql.getTaxDistrictForErrorCorrection()");
        DbConnection dbConn = null;
        DbCommand dbCmd = null;
        DbDataReader dr = null;
        int taxDistrictId = 0;
        try
        {
            dbConn = getDatabaseConnectionSql();
            dbCmd = dbConn.CreateCommand();
            dbCmd.CommandType = CommandType.Text;
            dbCmd.CommandText = SQL_GET_TAX_DISTRICT_FOR_ERROR_CORRECTION;
            // Seven parameters match the seven placeholders in
            // SQL_GET_TAX_DISTRICT_FOR_ERROR_CORRECTION.
            DbParameter[] dbParams = CreateDBParameter(dbCmd, 7);
            int i = 0;
            {
                PopulateDBParameter(dbParams[i++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbParams[i++], "FL_NBR", fltNbr);
                PopulateDBParameter(dbParams[i++], "FL_EXP_CCYY", fltExpCcyy);
                PopulateDBParameter(dbParams[i++], "FL_EXP_MM", fltExpMm);
                PopulateDBParameter(dbParams[i++], "SUP_NBR", supNbr);
                PopulateDBParameter(dbParams[i++], "VEH_ID", vehId);
                PopulateDBParameter(dbParams[i++], "COR_UID", corUid);
            }
            dbCmd.Parameters.AddRange(dbParams);
            dr = dbCmd.ExecuteReader();
            if (dr.Read())
            {
                taxDistrictId = getIntValue(dr, "TOWNSHIP_ID");
            }
        }
        catch (Exception ex)
        {
            logger.Fatal(("Exception in OHMCSFeeDriverDaoSql.getTaxDistrictForErrorCorrection():" + ex.Message), ex);
            throw;
        }
        finally
        {
            disConnect(dr, dbCmd, dbConn);
        }
        logger.Debug("Exiting OHMCSFeeDriverDaoSql.getTaxDistrictForErrorCorrection()");
        return taxDistrictId;
    }



    /// <summary>
    /// get the Permissive tax for the tax district
    /// </summary>
    /// <param name="taxDistrictId"></param>
    /// <returns></returns>
    public override decimal getDistrictTax(int taxDistrictId)
    {
        // Returns PERMISSIVE_TAX_M for the township id, or 0.0 when no CD_TAX_TOWNSHIP row has
        // that id. That includes the 0 the township lookups return when no address matched, unless
        // a township with id 0 exists.
        logger.Debug("Entering OHMCSFeeDriverDaoSql.getDistrictTax()");
        DbConnection dbConn = null;
        DbCommand dbCmd = null;
        DbDataReader dr = null;
        decimal permissiveTax = 0.0m;
        try
        {
            dbConn = getDatabaseConnectionSql();
            dbCmd = dbConn.CreateCommand();
            dbCmd.CommandType = CommandType.Text;
            dbCmd.CommandText = SQL_GET_DISTRICT_TAX;
            DbParameter[] dbParams = CreateDBParameter(dbCmd, 1);
            int i = 0;
            {
                PopulateDBParameter(dbParams[i++], "ADDR_TOWN_ID", taxDistrictId);
            }
            dbCmd.Parameters.AddRange(dbParams);
            dr = dbCmd.ExecuteReader();
            if (dr.Read())
            {
                permissiveTax = getDecimalValue(dr, "PERMISSIVE_TAX_M");
            }
        }
        catch (Exception ex)
        {
            logger.Fatal(("Exception in OHMCSFeeDriverDaoSql.getDistrictTax():" + ex.Message), ex);
            throw;
        }
        finally
        {
            disConnect(dr, dbCmd, dbConn);
        }
        logger.Debug("Exiting OHMCSFeeDriverDaoSql.getDistrictTax()");
        return permissiveTax;
    }

/// <summary>
/// This API retrieves Total veh fees from MCS_IR_VEH_FEES based on supplement number.
/// </summary>
/// <param name="accountNo"></param>
/// <param name="fleetNo"></param>
/// <param name="flExpYear"></param>
/// <param name="flExpMonth"></param>
/// <param name="supNbr"></param>
/// <param name="vehId"></param>
/// <returns></returns>
	public override decimal getTotalVehFees(int accountNo, int fleetNo,
			int flExpYear, int flExpMonth, int supNbr, int vehId)
	{
		// Returns IRP_FEE_M minus CREDIT_M for the vehicle's OH row on that supplement, or 0 when
		// there is none. The loop overwrites totalfee on every row, so if several rows match, only
		// the last one read is returned. For example, IRP_FEE_M 250 and CREDIT_M 40 return 210.
		logger.Debug("ENTRY");
		DbConnection dbConn = null;
		DbCommand dbCmd = null;
		DbDataReader drVehFees = null;
		decimal totalfee = 0;
		int i=0;


		StringBuilder str = new StringBuilder(
				"Select (VEHFEES.IRP_FEE_M - VEHFEES.CREDIT_M) AMT_TO_CONSUME");
		str.Append(" FROM MCS_IR_VEH_FEES VEHFEES ");
		str.Append(" Where VEHFEES.ACCOUNT_NBR = @ACCOUNT_NBR");
		str.Append(" And VEHFEES.FL_NBR = @FL_NBR");
		str.Append(" And VEHFEES.FL_EXP_CCYY = @FL_EXP_CCYY");
		str.Append(" And VEHFEES.FL_EXP_MM = @FL_EXP_MM");
		str.Append(" And VEHFEES.SUP_NBR = @SUP_NBR");
		str.Append(" And VEHFEES.VEH_ID = @VEH_ID");
		// The jurisdiction filter is a fixed literal, so rows for any other JUR value are never
		// considered.
		str.Append(" And VEHFEES.JUR = 'OH'");

		try
		{
			dbConn = getDatabaseConnectionSql();
			dbCmd = dbConn.CreateCommand();
			dbCmd.CommandText = str.ToString();
			dbCmd.CommandType = CommandType.Text;
			DbParameter[] dbParams = CreateDBParameter(dbCmd, 6);
			// These parameters are passed as int, without the short narrowing used by the
			// tax-district lookups.
			PopulateDBParameter(dbParams[0], "ACCOUNT_NBR", accountNo);
			PopulateDBParameter(dbParams[1], "FL_NBR", fleetNo);
			PopulateDBParameter(dbParams[2], "FL_EXP_CCYY", flExpYear);
			PopulateDBParameter(dbParams[3], "FL_EXP_MM", flExpMonth);
			PopulateDBParameter(dbParams[4], "SUP_NBR", supNbr);
			PopulateDBParameter(dbParams[5], "VEH_ID", vehId);
			dbCmd.Parameters.AddRange(dbParams);
			drVehFees = dbCmd.ExecuteReader();

			while (drVehFees.Read())
			{
				totalfee = getDecimalValue(drVehFees, "AMT_TO_CONSUME");
			}
			logger.Debug("Query Result = " + totalfee);
		}
		catch (DbException dbEx)
		{
			logger.Error(dbEx.StackTrace);
			throw dbEx;
		}
		catch (Exception ex)
		{
			logger.Warn("Exception :: " + ex);
			// Non-database errors are replaced by a plain Exception whose message carries the
			// whole SQL text. The first exception is only written to the Warn log.
			throw new Exception("Exception while executing the query :: "
					+ str);
		}
		finally
		{
			disConnect(drVehFees, dbCmd, dbConn);
		}
		logger.Debug(str + " :: " + i);
		logger.Debug("EXIT");

		return totalfee;
	}

	/// <summary>
	/// This API retrieves Total veh fees from MCS_IR_COR_VEH_FEES based on supplement number and correction id.
	/// </summary>
	/// <param name="accountNo"></param>
	/// <param name="fleetNo"></param>
	/// <param name="flExpYear"></param>
	/// <param name="flExpMonth"></param>
	/// <param name="supNbr"></param>
	/// <param name="vehId"></param>
	/// <param name="corUid"></param>
	/// <returns></returns>
	public override decimal getTotalVehFeesForErrorCorrection(int accountNo,
			int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
	{
		// Same as getTotalVehFees but against the correction fee table and limited to one COR_UID.
		// The last-row-wins and 0-when-empty rules are the same.
		logger.Debug("ENTRY");
		DbConnection dbConn = null;
		DbCommand dbCmd = null;
		DbDataReader drVehFees = null;
		decimal totalfee = 0;
		int i=0;


		StringBuilder str = new StringBuilder(
				"Select (VEHFEES.IRP_FEE_M - VEHFEES.CREDIT_M) AMT_TO_CONSUME");
		str.Append(" FROM MCS_IR_COR_VEH_FEES VEHFEES ");
		str.Append(" Where VEHFEES.ACCOUNT_NBR = @ACCOUNT_NBR");
		str.Append(" And VEHFEES.FL_NBR = @FL_NBR");
		str.Append(" And VEHFEES.FL_EXP_CCYY = @FL_EXP_CCYY");
		str.Append(" And VEHFEES.FL_EXP_MM = @FL_EXP_MM");
		str.Append(" And VEHFEES.SUP_NBR = @SUP_NBR");
		str.Append(" And VEHFEES.VEH_ID = @VEH_ID");
		// COR_UID narrows the rows to one correction before the jurisdiction filter.
		str.Append(" And VEHFEES.COR_UID = @COR_UID");
		str.Append(" And VEHFEES.JUR = 'OH'");

		try
		{
			dbConn = getDatabaseConnectionSql();
			dbCmd = dbConn.CreateCommand();
			dbCmd.CommandText = str.ToString();
			dbCmd.CommandType = CommandType.Text;
			DbParameter[] dbParams = CreateDBParameter(dbCmd, 7);
			PopulateDBParameter(dbParams[0], "ACCOUNT_NBR", accountNo);
			PopulateDBParameter(dbParams[1], "FL_NBR", fleetNo);
			PopulateDBParameter(dbParams[2], "FL_EXP_CCYY", flExpYear);
			PopulateDBParameter(dbParams[3], "FL_EXP_MM", flExpMonth);
			PopulateDBParameter(dbParams[4], "SUP_NBR", supNbr);
			PopulateDBParameter(dbParams[5], "VEH_ID", vehId);
			PopulateDBParameter(dbParams[6], "COR_UID", corUid);
			dbCmd.Parameters.AddRange(dbParams);
			drVehFees = dbCmd.ExecuteReader();

			while (drVehFees.Read())
			{
				totalfee = getDecimalValue(drVehFees, "AMT_TO_CONSUME");
			}
			logger.Debug("Query Result = " + totalfee);
		}
		catch (DbException dbEx)
		{
			logger.Error(dbEx.StackTrace);
			throw dbEx;
		}
		catch (Exception ex)
		{
			logger.Warn("Exception :: " + ex);
			throw new Exception("Exception while executing the query :: "
					+ str);
		}
		finally
		{
			disConnect(drVehFees, dbCmd, dbConn);
		}
		logger.Debug(str + " :: " + i);
		logger.Debug("EXIT");

		return totalfee;
	}

    //CountryFee Uniformity fix start
	/// <summary>This method used to transfer the vehicle</summary>
	/// <param name="query"> </param>
	/// <param name="vehId"> </param>
	/// <exception cref="FeeCalculationException"> </exception>
	/// <exception cref="DbException"> </exception>
	public override void transferBaseVehFeeForUndo(Query query, String vehId) {
		// Runs the base-fee transfer insert for one vehicle of the current correction, which turns
		// the ORI base fees into credits. The row count from ExecuteNonQuery is discarded. When no
		// ORI row matches, nothing is inserted and no error is raised. A second call for the same
		// key inserts again unless a table constraint rejects it.
		logger.Debug("ENTRY in transferBaseVehFeeForUndo in DaoSql");
		DbConnection dbConn = null;
		DbCommand dbCmd = null;
		DbDataReader dr = null;
		
		try {
			dbConn = getDatabaseConnectionSql();
			dbCmd = dbConn.CreateCommand();
			dbCmd.CommandType = CommandType.Text;
			dbCmd.CommandText = EU_TRNASFER_BASE_VEHICLE_FEE;
			// Seven parameters match the WHERE placeholders by name. Fleet, year, month and
			// supplement are sent as Int16, so values above 32767 make Convert.ToInt16 throw an
			// OverflowException.
			DbParameter[] dbParams = new DbParameter[7];
			for (int i = 0; i < 7; i++) {
				dbParams[i] = dbCmd.CreateParameter();
			}
			dbParams[0].ParameterName = getParameterString("ACCOUNT_NBR");
			dbParams[0].Value = query.getCarrierAccountNumber();
			dbParams[1].ParameterName = getParameterString("FL_NBR");
			dbParams[1].Value = Convert.ToInt16(query.getFleetNumber());
			dbParams[2].ParameterName = getParameterString("FL_EXP_CCYY");
			dbParams[2].Value = Convert.ToInt16(query.getRegYear());
			dbParams[3].ParameterName = getParameterString("FL_EXP_MM");
			dbParams[3].Value = Convert.ToInt16(query.getRegMonth());
			dbParams[4].ParameterName = getParameterString("SUP_NBR");
			dbParams[4].Value = Convert.ToInt16(query.getSupplementNumber());
			dbParams[5].ParameterName = getParameterString("COR_UID");
			dbParams[5].Value = query.getCorUid();
			dbParams[6].ParameterName = getParameterString("VEH_ID");
			// vehId arrives as text and must parse as an integer, or Convert.ToInt32 throws a
			// FormatException, which the generic catch rewraps.
			dbParams[6].Value = Convert.ToInt32(vehId);
			for (int i = 0; i < 7; i++) {
				dbCmd.Parameters.Add(dbParams[i]);
			}
			
			dbCmd.ExecuteNonQuery();
		} catch (DbException dbEx) {
			logger.Error(dbEx.StackTrace);
			throw dbEx;
		} catch (Exception ex) {
			logger.Warn("Exception :: " + ex);
			throw new Exception("Exception while executing the query :: "
					+ EU_TRNASFER_BASE_VEHICLE_FEE);
		} finally {
			// No reader is opened here, so null is passed in its place and only the command and
			// connection are released.
			disConnect(null, dbCmd, dbConn);
		}
		logger.Debug("EXIT  from transferBaseVehFeeForUndo in DaoSql");
	}
	//CountryFee Uniformity fix end
 }

}
