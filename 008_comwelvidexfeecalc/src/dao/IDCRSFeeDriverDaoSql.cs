/*
 * Loads vehicle, per-jurisdiction fee and permit-credit data for one fleet supplement from the
 * transaction schema, and writes computed base fees back to it. getVehicles is the main reader. It
 * picks a stored procedure from the query's fee computation type and supplement type, and turns
 * each row into a VehicleFee carrying a new VehicleBase; for some supplement types it also
 * attaches an old VehicleBase built by getVehicleCopy, getOldVehicles_AMF or getOldVehicles_ADX.
 * Fleet-transfer and renewal requests that carry a filled old fleet base go to getVehicles_FTF
 * instead, and in audit and error-correction runs each new base also gets the fee map from
 * getVehicleFeeList. The two log methods and transferBaseVehFeeForUndo insert fee rows, and the
 * permit-credit methods read and update credit amounts per vehicle and permit. Every database
 * method takes a connection from getDatabaseConnectionSql and hands it to disConnect in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;
using System.Data.Common;
using System.Text;
using System.Linq;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// Overrides the vehicle, fee and permit-credit methods of IDMCSFeeDriverDaoSql and relies on
    /// inherited helpers for connections (getDatabaseConnectionSql, disConnect), parameter names
    /// (getParameterString) and column reads (getIntValue, getStringValue and the like). Procedure
    /// names come from constants on WVMCSFeeDriverDaoSql and MCSFeeDriverDAOSql. Every call fills
    /// its parameters into an array at fixed indexes, so any change to a procedure's parameter list
    /// must be matched by the array size and by the index used for each name here.
    /// </summary>
    public class IDCRSFeeDriverDaoSql : IDMCSFeeDriverDaoSql
    {
        /// <summary>
        /// One logger is shared by all instances. Most methods log ENTRY and their key values at
        /// Debug level, and log stack traces or exception text at Error or Warn level before
        /// rethrowing.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(IDCRSFeeDriverDaoSql));
        /// <summary>
        /// Schema-qualified name of the procedure that logVehicleBaseFee runs. The string is
        /// concatenated once, when the class is first initialised, from whatever
        /// BasicDao.SCHEMA_TRANS holds at that moment, so a later change to the schema value does
        /// not reach it.
        /// </summary>
        private static String INSERTVEHICLEBASEFEE = BasicDao.SCHEMA_TRANS + ".INSERTVEHICLEBASEFEE";
        /// <summary>
        /// Built the same way, for the procedure that logVehicleCorBaseFee runs. That procedure
        /// takes a COR_UID and no query id, unlike the plain base-fee insert.
        /// </summary>
        private static String INSERTVEHICLECORBASEFEE = BasicDao.SCHEMA_TRANS + ".INSERTVEHICLECORBASEFEE";
        /// <summary>
        /// Text SQL run by transferBaseVehFeeForUndo. It copies the rows of
        /// MCS_IR_COR_ORI_BASE_VEH_FEES that match the seven key parameters into
        /// MCS_IR_COR_BASE_VEH_FEES. The ten key and audit columns are kept, every fee column gets
        /// 0, and each credit column gets the original fee minus its credit. For example, an
        /// original BASE_M of 100 with a BASE_CREDIT_M of 30 gives a new row with BASE_M 0 and
        /// BASE_CREDIT_M 70. WEIGHT_EXCESS_CREDIT_M is written as a plain 0. The column list and
        /// the SELECT list pair by position, 27 entries each, so both must change together.
        /// </summary>
        private static readonly String EU_TRNASFER_BASE_VEHICLE_FEE =
                  "INSERT INTO " + BasicDao.SCHEMA_TRANS +
                  ".[MCS_IR_COR_BASE_VEH_FEES]\r\n" +
                    "                    ([ACCOUNT_NBR],\r\n" +
                    "			[FL_NBR],\r\n" +
                    "			[FL_EXP_CCYY],\r\n" +
                    "			[FL_EXP_MM],\r\n" +
                    "			[SUP_NBR],\r\n" +
                    "			[VEH_ID],\r\n" +
                    "			[COR_UID],\r\n" +
                    "			[LAST_UPD_TS],\r\n" +
                    "			[LAST_UPD_USERID],\r\n" +
                    "			[OFFICE_ID],\r\n" +
                    "			[BASE_M],\r\n" +
                    "			[BASE_CREDIT_M],\r\n" +
                    "			[WEIGHT_FEE_M],\r\n" +
                    "			[WEIGHT_CREDIT_M],\r\n" +
                    "			[AGE_FEE_M],\r\n" +
                    "			[AGE_CREDIT_M],\r\n" +
                    "			[LIGHT_VEH_FEE_M],\r\n" +
                    "			[LIGHT_VEH_CREDIT_M],\r\n" +
                    "			[WEIGHT_EXCESS_CREDIT_M],\r\n" +
                    "			[BASE_CNTY_REG_M],\r\n" +
                    "			[BASE_CNTY_REG_CREDIT_M],\r\n" +
                    "			[HYBRID_FEE_M],\r\n" +
                    "			[HYBRID_CREDIT_M],\r\n" +
                    "			[ELECTRIC_FEE_M],\r\n" +
                    "			[ELECTRIC_CREDIT_M],\r\n" +
                    "			[EQUAL_HWY_FEE_M],\r\n" +
                    "			[EQUAL_HWY_FEE_CREDIT_M])\r\n" +
                    "        ( SELECT [ACCOUNT_NBR],\r\n" +
                    "		[FL_NBR],\r\n" +
                    "		[FL_EXP_CCYY],\r\n" +
                    "		[FL_EXP_MM],\r\n" +
                    "		[SUP_NBR],\r\n" +
                    "		[VEH_ID],\r\n" +
                    "		[COR_UID],\r\n" +
                    "		[LAST_UPD_TS],\r\n" +
                    "		[LAST_UPD_USERID],\r\n" +
                    "		[OFFICE_ID],\r\n" +
                    "		0,\r\n" +
                    "		[BASE_M] - [BASE_CREDIT_M],\r\n" +
                    "		0,\r\n" +
                    "		[WEIGHT_FEE_M] - [WEIGHT_CREDIT_M],\r\n" +
                    "		0,\r\n" +
                    "		[AGE_FEE_M] - [AGE_CREDIT_M],\r\n" +
                    "		0,\r\n" +
                    "		[LIGHT_VEH_FEE_M] - [LIGHT_VEH_CREDIT_M],\r\n" +
                    "		0,0,\r\n" +
                    "		[BASE_CNTY_REG_M] - [BASE_CNTY_REG_CREDIT_M],\r\n" +
                    "       0,\r\n" +
                    "       [HYBRID_FEE_M] - [HYBRID_CREDIT_M], \r\n" +
                    "       0, \r\n" +
                    "       [ELECTRIC_FEE_M] - [ELECTRIC_CREDIT_M], \r\n" +
                    "       0,\r\n" +
                    "       [EQUAL_HWY_FEE_M] - [EQUAL_HWY_FEE_CREDIT_M]\r\n" +
                    "        FROM " + BasicDao.SCHEMA_TRANS + ".[MCS_IR_COR_ORI_BASE_VEH_FEES] WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";

        /// <summary>
        /// Returns one page of vehicles, from startIndex to endIndex as the stored procedure
        /// applies them, for the supplement named by query. The branch picks an ADJ, CHC or default
        /// procedure, in its E_ form for AUDIT and ERROR_CORRECTION and in its plain form
        /// otherwise, or hands the whole call to getVehicles_FTF. Each returned VehicleFee holds a
        /// new VehicleBase built from the row. WEIGHT_CHANGE, CHANGE_CARRIER_TYPE, amend and
        /// ADD_WITH_TRANSFER supplements also get an old VehicleBase, built by further lookups made
        /// for each row.
        /// </summary>
        public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");

            // The connection, command and reader start null and are assigned only as each step
            // succeeds. The finally block therefore hands disConnect whichever of them exist when
            // control leaves, including after an exception in getDatabaseConnectionSql itself.
            DbConnection conistena = null;
            DbCommand cstmna = null;
            DbDataReader dtrstna = null;
            List<VehicleFee> vehicleList = new List<VehicleFee>();
            // vehFeeObj and vehBaseObj are recreated for every row. oldVehicleBase keeps its last
            // object between rows, but every branch that attaches it assigns it first, so no row
            // receives an old base left over from a previous row.
            VehicleFee vehFeeObj = null;
            VehicleBase vehBaseObj = null;
            VehicleBase oldVehicleBase = null;
            // Holds the SERVICE_TRANS_ID of the current row. It is read only for rows that are not
            // AFF, and it is what getOldVehicles_ADX uses to find the old vehicle of an
            // ADD_WITH_TRANSFER row.
            int srvcTransId = 0;
            // Counts the rows added to vehicleList. AFF rows are read but not counted.
            int cnter = 0;

            // The five fleet keys read here (account, fleet number, expiry year, expiry month and
            // supplement number) are the first five arguments of every procedure this method can
            // call. The expiry month and year also set the end of each vehicle's month count.
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // supplementType picks the procedure and the old-base branches. Several checks below
            // call supplementType.Equals directly, so a null value that reaches one of them throws
            // NullReferenceException, which the general catch passes on. It must therefore not be
            // null.
            string supplementType = query.getSupplementType();
            // Only values that match AUDIT or ERROR_CORRECTION select the E_ procedures, which
            // take an extra corUid argument. Any other value takes the plain procedures.
            string feeComputationType = query.getFeeComputationType();
            // Holds the SERVICE_TYPE_I of the current row. It decides whether the row is dropped
            // as AFF and, for COMBINED supplements, whether the amend branch applies.
            String serviceType = null;

            // The page bounds are logged before any database work, so the log shows the request
            // even when the connection fails.
            logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex);
            logger.Debug("getVehicles --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr
                    + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM
                    + " supplementNbr : " + supplementNbr
                    + " supplementType : " + supplementType
                    + ")");

            try
            {

                // The connection and command are created before the procedure is chosen. On the
                // FTF path getVehicles_FTF opens its own, and these two are still released by the
                // finally block.
                conistena = getDatabaseConnectionSql();
                cstmna = conistena.CreateCommand();
                // Every procedure this method chooses is a stored procedure, so CommandText holds
                // a procedure name rather than SQL text.
                cstmna.CommandType = System.Data.CommandType.StoredProcedure;

                // Every branch that continues past the selection sets parameters and
                // parameterLength together. The size is 9 for the E_ procedures (seven shared
                // values, corUid and OUT_SQLCODE) and 8 for the plain ones (the seven shared
                // values and OUT_SQLCODE).
                DbParameter[] parameters = null;
                int parameterLength = 0;

                // The outer test separates audit and error-correction runs from all others. The
                // same test runs again when the trailing parameters are filled, and the two must
                // agree: index 8 exists only in the 9-slot array.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT,
                  FeeComputationTypes.ERROR_CORRECTION))
                {
                    // ADD_JURISDICTION is tested before the FTF case, so an ADD_JURISDICTION
                    // supplement never reaches getVehicles_FTF, even when an old fleet base is
                    // present.
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        parameterLength = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        // The procedure name comes from a constant on WVMCSFeeDriverDaoSql. The
                        // audit-side ADJ, CHC and default procedures all share the same 9-argument
                        // layout filled below.
                        cstmna.CommandText = WVMCSFeeDriverDaoSql.E_ADJ_VEHICLE_INFO;
                        parameters = new DbParameter[parameterLength];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        // CHANGE_CARRIER_TYPE uses the same argument layout as ADJ. Its rows later
                        // also get an old base copied from the new one.
                        parameterLength = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        cstmna.CommandText = WVMCSFeeDriverDaoSql.E_CHC_VEHICLE_INFO;
                        parameters = new DbParameter[parameterLength];
                    }
                    else if ((supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || supplementType.Equals(SupplementServiceTypes.RENEWAL))
                          && query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0)
                    {
                        //FTF
                        vehicleList = getVehicles_FTF(query, startIndex, endIndex);
                        // Returning here skips the parameter setup and the row loop below, because
                        // getVehicles_FTF builds and returns the whole list itself. The FTF test
                        // needs FLEET_TRANSFER or RENEWAL plus an old fleet base whose fleet
                        // number, expiry month and expiry year are all non-zero.
                        return vehicleList;
                    }
                    else
                    {
                        // Also reached by FLEET_TRANSFER or RENEWAL supplements whose old fleet
                        // base is null, or has 0 for the fleet number, expiry month or expiry
                        // year. For example, an old fleet base with expiry month 0 sends a fleet
                        // transfer in an audit run to E_VEHICLE_INFO.
                        parameterLength = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        cstmna.CommandText = WVMCSFeeDriverDaoSql.E_VEHICLE_INFO;
                        parameters = new DbParameter[parameterLength];
                    }
                }
                else
                {

                    // The non-audit path tests the same three cases as above, using the plain
                    // procedures. These take no corUid and so have one argument fewer.
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        parameterLength = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        cstmna.CommandText = WVMCSFeeDriverDaoSql.ADJ_VEHICLE_INFO;
                        parameters = new DbParameter[parameterLength];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        parameterLength = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        cstmna.CommandText = WVMCSFeeDriverDaoSql.CHC_VEHICLE_INFO;
                        parameters = new DbParameter[parameterLength];
                    }
                    else if ((supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || supplementType.Equals(SupplementServiceTypes.RENEWAL))
                          && query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0)
                    {
                        //FTF
                        vehicleList = getVehicles_FTF(query, startIndex, endIndex);
                        // Same hand-over as on the audit path. getVehicles_FTF makes its own
                        // choice between its audit procedure and its plain procedure.
                        return vehicleList;
                    }
                    else
                    {
                        // Default procedure for every other supplement type, including
                        // WEIGHT_CHANGE, amend, COMBINED and ADD_WITH_TRANSFER, whose old bases
                        // are fetched row by row below.
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        cstmna.CommandText = WVMCSFeeDriverDaoSql.VEHICLE_INFO;
                        parameterLength = 8;
                        parameters = new DbParameter[parameterLength];
                    }
                }

                // All slots are created from the command, so each one is the provider's own
                // parameter type. Every slot exists before any is named, which lets the fixed
                // indexes below be filled in any order.
                for (int it = 0; it < parameterLength; it++)
                {
                    parameters[it] = cstmna.CreateParameter();
                }
                // Indexes 0 to 6 are the same for all procedures chosen here: account, fleet,
                // month, year, supplement, then the two page bounds. The month is bound before the
                // year.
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
                // startIndex and endIndex are passed through unchanged. How the range is applied,
                // and whether the bounds are inclusive, is decided by the procedure.
                parameters[5].ParameterName = getParameterString("startIndex");
                parameters[5].Value = startIndex;
                parameters[6].ParameterName = getParameterString("endIndex");
                parameters[6].Value = endIndex;


                // Repeats the outer test to place the trailing values. The 9-slot array gets
                // corUid at 7 and OUT_SQLCODE at 8; the 8-slot array gets OUT_SQLCODE at 7.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    parameters[7].ParameterName = getParameterString("corUid");
                    parameters[7].Value = query.getCorUid();
                    // Declared as an Int32 output so that the argument list matches the procedure.
                    // This method does not read its value after execution.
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

                // Parameters are added to the command only after all of them are filled, in index
                // order.
                for (int iu = 0; iu < parameterLength; iu++)
                {
                    cstmna.Parameters.Add(parameters[iu]);
                }

                // The reader stays open for the whole loop. Meanwhile getVehicleFeeList,
                // getOldVehicles_AMF, getOldVehicles_ADX and the date lookups run their own
                // queries for each row.
                dtrstna = cstmna.ExecuteReader();

                // One pass per returned row. Each row becomes one VehicleFee unless its service
                // type is AFF.
                while (dtrstna != null && dtrstna.Read())
                {
                    // Fresh objects for each row, so no field carries over from the previous
                    // vehicle.
                    vehFeeObj = new VehicleFee();
                    vehBaseObj = new VehicleBase();

                    int recordsAffected = dtrstna.RecordsAffected;
                    // The body style is read with GetString. This column, like every other column
                    // read here through GetString, GetDecimal or GetDateTime, must not be NULL:
                    // the reader throws, and that ends the whole call. setVehicleType receives the
                    // raw code.
                    string vehicleType = dtrstna.GetString(dtrstna.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(vehBaseObj, vehicleType);

                    // TRL_LST_FEE_CCYY is copied into the next fee calculation year only for body
                    // styles 3S and 5S. A NULL becomes an empty string, and other body styles
                    // leave the value as VehicleBase initialises it.
                    if (vehicleType.Equals("3S") || vehicleType.Equals("5S"))
                    {
                        vehBaseObj.setNextFeeCalcYear((dtrstna["TRL_LST_FEE_CCYY"] == System.DBNull.Value) ? "" : dtrstna["TRL_LST_FEE_CCYY"].ToString());

                    }
                    // SPL_PMT_F, NEW_STKR_F and LUGGAGE_F fall back to "N" when NULL. Most flags
                    // below are read with GetString and must be present.
                    string specialPermitFlag = dtrstna["SPL_PMT_F"] == System.DBNull.Value ? "N" : dtrstna["SPL_PMT_F"].ToString();
                    vehBaseObj.SpecialPermitFlag = specialPermitFlag;

                    string newStickerFlag = dtrstna["NEW_STKR_F"] == System.DBNull.Value ? "N" : dtrstna["NEW_STKR_F"].ToString();
                    vehBaseObj.NewStickerFlag = newStickerFlag;

                    string LuggageRack = dtrstna["LUGGAGE_F"] == System.DBNull.Value ? "N" : dtrstna["LUGGAGE_F"].ToString();
                    vehBaseObj.LuggageRack = LuggageRack;

                    // Back-fee weight, month and penalty date are read through the inherited typed
                    // helpers rather than the reader's own getters.
                    vehBaseObj.setBackFeeWeight(getIntValue(dtrstna, "BACK_WEIGHT_Q"));
                    vehBaseObj.setBackFeeMonth(getIntValue(dtrstna, "BACK_MONTH_Q"));
                    vehBaseObj.setBackFeePenaltyDt(getDateTimeValue(dtrstna, "BCK_FEE_PENALTY_DT"));

                    // PLATE_NBR is copied only for the seven supplement codes listed. For other
                    // supplement types the personalised plate number keeps whatever value
                    // VehicleBase starts with.
                    if (StringUtils.equalsIgnoreCaseOr(supplementType, "AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV"))
                    {
                        vehBaseObj.setPersonalisedPlateNumber(dtrstna["PLATE_NBR"] == System.DBNull.Value ? "" : dtrstna["PLATE_NBR"].ToString());
                    }
                    // The ADM flag is set here and again further down from the same column. The
                    // later assignment is the one that remains.
                    vehBaseObj.setAdmFlag(dtrstna.GetString(dtrstna.GetOrdinal("ADM_F")));
                    // A NULL invoice date becomes DateTime.MinValue, so an absent trailer fee
                    // invoice date shows up as MinValue rather than null.
                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(dtrstna["TRL_FEE_INV_DT"] == System.DBNull.Value ? DateTime.MinValue : dtrstna["TRL_FEE_INV_DT"]));
                    // A NULL sticker year is stored as an empty string instead of failing the
                    // read.
                    vehBaseObj.setStickerCCYY((dtrstna["STKR_CCYY"] == System.DBNull.Value) ? "" : dtrstna["STKR_CCYY"].ToString());
                    vehBaseObj.setCountryPlateNumber(dtrstna.GetString(dtrstna.GetOrdinal("CNTY_PLATE_NBR")));
                    vehBaseObj.setCountryPlateType(dtrstna.GetString(dtrstna.GetOrdinal("CNTY_PLATE_TYPE")));
                    vehBaseObj.setCreditMmNumber(getIntValue(dtrstna, "CREDIT_MM_NBR"));

                    vehBaseObj.OverrideStickerFee = getStringValue(dtrstna, "STKR_FEE_OVERRIDE_F");
                    vehBaseObj.OverrideTAFee = getStringValue(dtrstna, "TEMP_AUTH_FEE_OVERRIDE_F");

                    // County weight and county code come through helpers, so the procedure need
                    // not return the exact integer and string types.
                    vehBaseObj.setCountyWeight(getIntValue(dtrstna, "CNTY_WGT"));
                    vehBaseObj.setCountyCd(getStringValue(dtrstna, "COUNTY_CD"));

                    // VEH_ID is read as an integer and stored on the base as its string form. The
                    // same string is parsed back to an int for getPaymentType and vehIdInt, and is
                    // passed as-is to getVehicleFeeList and the date lookups.
                    string vehIdThis = Convert.ToString(getIntValue(dtrstna, "VEH_ID"));
                    vehBaseObj.setVehicleId(vehIdThis.Trim());
                    string vin = dtrstna.GetString(dtrstna.GetOrdinal("VIN_I"));
                    vehBaseObj.setVin(vin.Trim());

                    List<String> fields = new List<string>();
                    fields = getPaymentType(query, Convert.ToInt32(vehIdThis));


                    // PLATE_RETURNED_F is first set with a NULL guard and later set again from
                    // GetString on the same column. The second read decides the stored value.
                    vehBaseObj.setPlateReturnedFlag(dtrstna["PLATE_RETURNED_F"] == System.DBNull.Value ? "" : dtrstna["PLATE_RETURNED_F"].ToString());
                    // A NULL deletion date becomes DateTime.MinValue.
                    vehBaseObj.setDeletionDate(dtrstna["DELETE_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dtrstna["DELETE_DT"]));

                    int vehIdInt = Convert.ToInt32(vehIdThis);

                    // REG_ID and SEATS_Q go through getIntValue here, where getVehicles_FTF reads
                    // seats with GetInt16.
                    int regId = getIntValue(dtrstna, "REG_ID");
                    vehBaseObj.setRegId(regId);
                    int seats = getIntValue(dtrstna, "SEATS_Q");
                    vehBaseObj.setSeats(seats);

                    // FACTORY_M is read as a double through getDoubleValue.
                    double factoryMsrp = getDoubleValue(dtrstna, "FACTORY_M");
                    vehBaseObj.setFactoryPrice(factoryMsrp);

                    DateTime purchaseDate = getDateTimeValue(dtrstna, "PURCHASE_D");
                    vehBaseObj.setPurchaseDate(purchaseDate);

                    // PURCHASE_M is read as a decimal and narrowed to float, which keeps about
                    // seven significant digits. For example, 123456.78 is stored as 123456.78125.
                    decimal purchasePrice = dtrstna.GetDecimal(dtrstna.GetOrdinal("PURCHASE_M"));
                    vehBaseObj.setPurchasePrice((float)purchasePrice);

                    var purchasePriceCad = (decimal)0;
                    var dat8 = new Query();
                    dat8.setInvoiceDate(purchaseDate);
                    // The Cad price receives the purchase price unchanged, so both setters get the
                    // same float value.
                    purchasePriceCad = purchasePrice;
                    vehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                    // Gross and unladen weights are read through getIntValue.
                    int grossWeight = getIntValue(dtrstna, "GROSS_WEIGHT_Q");
                    vehBaseObj.setGrossWeight(grossWeight);
                    int unladenWeight = getIntValue(dtrstna, "UNLADEN_WEIGHT_Q");
                    vehBaseObj.setUnladenWeight(unladenWeight);

                    string fuelType = dtrstna.GetString(dtrstna.GetOrdinal("FUEL_TYPE_I"));
                    vehBaseObj.setFuelType(fuelType);
                    // Model year, axles and combined axles come through getIntValue.
                    // getVehicles_FTF parses the model year from text instead.
                    int modelYear = getIntValue(dtrstna, "MODEL_CCYY");
                    vehBaseObj.setModelYear(modelYear);
                    int axels = getIntValue(dtrstna, "AXLES_Q");
                    vehBaseObj.setAxels(axels);
                    int combinedAxle = getIntValue(dtrstna, "COMBINED_AXLES");
                    vehBaseObj.setCombinedAxels(combinedAxle);
                    // WEIGHT_GROUP_NBR is read as a short and widened to int.
                    short weightGroupNbr = getShortValue(dtrstna, "WEIGHT_GROUP_NBR");
                    vehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGroupNbr));

                    // VEH_SUPP_EFF_D is read with GetDateTime, so it must be non-NULL. It becomes
                    // the fee computation date and the start of the month count below.
                    DateTime feeComputationDate = DateTime.MinValue;
                    feeComputationDate = dtrstna.GetDateTime(
                            Convert.ToInt32(dtrstna.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehBaseObj.setFeeComputationDate(feeComputationDate);
                    // Every new base starts with the second-half flag "N", and this method never
                    // sets any other value.
                    vehBaseObj.setSecondHalfFlag("N");

                    // The CALRARIO, RALROREL, CO_SPECIAL_TRUCK, MCO, PLATE_RETURNED, CAB_CARD and
                    // ADM columns are all read with GetString, so each must be non-NULL in every
                    // row.
                    string calrarioFlag = dtrstna.GetString(dtrstna.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFlag);

                    string calrarioTrailerFlag = dtrstna.GetString(dtrstna.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrailerFlag);

                    string ralrorelSpecialTrackIndicator = dtrstna.GetString(dtrstna.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    string calrarioSpecialTrackIndicator = dtrstna.GetString(dtrstna.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(calrarioSpecialTrackIndicator);

                    string mcoFlag = dtrstna.GetString(dtrstna.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mcoFlag);

                    string plateReturnedFlag = dtrstna.GetString(dtrstna.GetOrdinal("PLATE_RETURNED_F"));
                    vehBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    string cabCardFlag = dtrstna.GetString(dtrstna.GetOrdinal("CAB_CARD_F"));
                    vehBaseObj.setCabCardFlag(cabCardFlag);

                    DateTime cabCardIssueDt = getDateTimeValue(dtrstna, "CAB_CARD_ISSUE_DT");
                    vehBaseObj.setCabCardIssueDt(cabCardIssueDt);

                    string admFlag = dtrstna.GetString(dtrstna.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admFlag);

                    // XFR_FRM_FLT_NBR is read as a short. Its decimal string is stored on the
                    // VehicleFee, not on the base.
                    String transferFromFleetNumber =
                            Convert.ToString(getShortValue(dtrstna, "XFR_FRM_FLT_NBR"));
                    vehFeeObj.setTransferFromFleetNumber(transferFromFleetNumber);

                    // XFR_PLATE_NBR is kept in a local because the replace-tag test below needs it
                    // together with XFR_PLATE_TYPE.
                    String transferFromPlateNumber = dtrstna.GetString(dtrstna.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(transferFromPlateNumber);

                    // Rows whose service type matches AFF fall into the empty branch below. Their
                    // columns are read, but the row is never added to vehicleList, so it produces
                    // no VehicleFee at all.
                    serviceType = dtrstna.GetString(dtrstna.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);

                    // Affidavit
                    if (StringUtils.equalsIgnoreCase(serviceType, "AFF"))
                    {

                    }
                    else
                    {

                        // Months are counted from the effective month to the fleet expiry month.
                        // For DELETE_VEHICLE the effective month is left out; for every other
                        // service type it is counted. With expiry month 6 of the year after the
                        // effective year and effective month 3, a deletion gives 6 + 12 - 3 = 15
                        // and any other service gives 16.
                        int effMonth = feeComputationDate.Month;
                        int effYear = feeComputationDate.Year;
                        int totalMonth = 0;
                        // The service type tested here is the row's SERVICE_TYPE_I, read back from
                        // vehFeeObj, not the supplement type of the query.
                        if (vehFeeObj.getServiceType().Equals(SupplementServiceTypes.DELETE_VEHICLE))
                        {

                            // The count is not clamped. With the effective month equal to the
                            // expiry month in the same year, a deletion gives 0; an effective date
                            // after expiry gives a negative count.
                            totalMonth = fleetExpMM
                                    + ((flteetExpCCYY - effYear) * 12)
                                    - effMonth;
                        }
                        else
                        {
                            totalMonth = fleetExpMM
                                    + ((flteetExpCCYY - effYear) * 12) + 1
                                    - effMonth;
                        }
                        logger.Debug("feeCompdate : " + feeComputationDate);
                        logger.Debug("effMonth : " + effMonth);
                        logger.Debug("effYear : " + effYear);
                        logger.Debug("totalMonth : " + totalMonth);
                        // This month count is also copied onto the old base in the amend and ADX
                        // branches below.
                        vehBaseObj.setMonths(totalMonth);

                        // Read only on this branch and used below only by getOldVehicles_ADX.
                        srvcTransId = getIntValue(dtrstna, "SERVICE_TRANS_ID");

                        //Personalized Flag
                        string personalizedFlag =
                                dtrstna.GetString(dtrstna.GetOrdinal("PERSONALIZED_F"));
                        vehBaseObj.setPersonalizedFlag(personalizedFlag);

                        //Distinctive Tag flag
                        string distinctiveTagFlag =
                                dtrstna.GetString(dtrstna.GetOrdinal("DISTINCTIVE_TAG_F"));
                        vehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                        //Citation Flag
                        string citationFlag =
                                dtrstna.GetString(dtrstna.GetOrdinal("CITATION_F"));
                        vehBaseObj.setCitationFlag(citationFlag);

                        //Change Owner Flag
                        string changeOwnerFlag =
                                dtrstna.GetString(dtrstna.GetOrdinal("CHNG_OWNER_F"));
                        vehBaseObj.setChangeOwnerFlag(changeOwnerFlag);

                        String replaceTag = "N";

                        // NEW_PLATE_F is stored on the base and also drives the replace-tag test
                        // below.
                        string NewPlateF = dtrstna.GetString(dtrstna.GetOrdinal("NEW_PLATE_F"));
                        vehBaseObj.NewPlateF = NewPlateF;

                        string TMP_AUTH_F = dtrstna.GetString(dtrstna.GetOrdinal("TMP_AUTH_F"));
                        // TMP_AUTH_F is stored in the TearInd property.
                        vehBaseObj.TearInd = TMP_AUTH_F;

                        // LIEN_HOLDER goes through getStringValue, so it need not be present as a
                        // string column in the same way as the GetString reads.
                        string LienHolder = getStringValue(dtrstna, "LIEN_HOLDER");
                        vehBaseObj.LienHolder = LienHolder;
                        String transferFromPlateType = dtrstna.GetString(dtrstna.GetOrdinal("XFR_PLATE_TYPE"));
                        // replaceTag becomes "Y" only when NEW_PLATE_F is exactly "Y" and both the
                        // transfer plate number and the plate type have text after trimming. For
                        // example, NEW_PLATE_F "Y" with an XFR_PLATE_NBR of only spaces gives "N"
                        // here. getVehicles_FTF, getOldVehicles_ADX and getOldVehicles_AMF test
                        // the untrimmed length and would give "Y" for the same value.
                        if (NewPlateF != null && NewPlateF.Equals("Y") &&
                          transferFromPlateNumber != null
                          && transferFromPlateNumber.Trim().Length > 0
                          && transferFromPlateType != null
                          && transferFromPlateType.Trim().Length > 0)
                        {
                            replaceTag = "Y";
                        }
                        vehBaseObj.setReplaceTag(replaceTag);

                        // The penalty flag is always "N" at this point.
                        String penaltyFlag = "N";
                        vehBaseObj.setPenaltyFlag(penaltyFlag);

                        // NON_USE_F is copied through getStringValue.
                        vehBaseObj.NonUseF = getStringValue(dtrstna, "NON_USE_F");

                        // Only in audit and error-correction runs does each vehicle get its
                        // per-jurisdiction fee map from getVehicleFeeList. That method runs its
                        // own procedure while this reader is still open. Other runs leave the
                        // base's fee list as VehicleBase initialises it.
                        if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                                 FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                        {
                            VehicleFeeList feeList = getVehicleFeeList(query, vehIdThis);
                            logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:"
                                    + feeList);
                            vehBaseObj.setVehicleFeeList(feeList);
                        }

                        // BASE_JUR_CREDIT_WAIVE_F is read with GetString and must be present. MLG,
                        // MLG_TYPE_IND and OPERATION_TYPE_CD go through helpers.
                        vehBaseObj.BaseJurCreditWaiveF = dtrstna.GetString(dtrstna.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                        vehBaseObj.Distance = getIntValue(dtrstna, "MLG");
                        vehBaseObj.DistanceType = getStringValue(dtrstna, "MLG_TYPE_IND");
                        vehBaseObj.VehOperationTypeInd = getStringValue(dtrstna,"OPERATION_TYPE_CD");
                        // The new base is attached before any old base is built. The
                        // WEIGHT_CHANGE/CHANGE_CARRIER_TYPE branch copies from it, so every field
                        // the old base should share must be set above this point.
                        vehFeeObj.setNewVehicleBase(vehBaseObj);
                        logger.Debug("getVehicles NewVehBaseObj : " + vehBaseObj);

                        // For WEIGHT_CHANGE and CHANGE_CARRIER_TYPE supplements, the old base is a
                        // copy of the new one in which only the fee computation date and the
                        // date-when-added are then replaced. These two tests use String.Equals,
                        // which matches the constants exactly.
                        if (supplementType.Equals(SupplementServiceTypes.WEIGHT_CHANGE)
                                || supplementType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                        {
                            oldVehicleBase = getVehicleCopy(vehBaseObj);

                            // The old fee computation date comes from getVehSupEffDtForWgtChange,
                            // looked up with the same query and vehicle id string.
                            DateTime oldFeeCompDt = getVehSupEffDtForWgtChange(query, vehIdThis);
                            oldVehicleBase.setFeeComputationDate(oldFeeCompDt);

                            //Setting this to compare and calculate old Vic Fee
                            DateTime vehsuppeffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehIdThis);
                            oldVehicleBase.setVehSuppEffDtWhenAdded(vehsuppeffDtWhenAdded);

                            // Replaces any old base the VehicleFee might hold; nothing earlier in
                            // this row sets one.
                            vehFeeObj.setOldVehicleBase(oldVehicleBase);
                            logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : "
                                   + oldVehicleBase);
                        }

                        // The amend branch applies to AMEND_VEHICLE or AME supplements, or to a
                        // COMBINED supplement when this row's own service type is AMEND_VEHICLE.
                        // Within one COMBINED supplement, some rows can get an amend old base and
                        // others none.
                        if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)
                                || (supplementType.Equals(SupplementServiceTypes.COMBINED)
                                && serviceType.Equals(SupplementServiceTypes.AMEND_VEHICLE)))
                        {
                            // The empty VehicleBase is replaced at once by what getOldVehicles_AMF
                            // returns. That method creates its result before reading, so the
                            // result is never null.
                            oldVehicleBase = new VehicleBase();
                            oldVehicleBase = getOldVehicles_AMF(query, vehIdInt);
                            // The old base takes the new base's month count, which replaces the
                            // count getOldVehicles_AMF derived from its own effective date. If
                            // that method computed 10 months and the new base has 16, the old base
                            // ends with 16.
                            int oMonths = vehBaseObj.getMonths();
                            oldVehicleBase.setMonths(oMonths);

                            //Setting this to compare and calculate old Vic Fee
                            DateTime vehsuppeffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehIdThis);
                            oldVehicleBase.setVehSuppEffDtWhenAdded(vehsuppeffDtWhenAdded);

                            vehFeeObj.setOldVehicleBase(oldVehicleBase);
                            logger.Debug("getVehicles OldVehBaseObj for AMF : " + oldVehicleBase);
                        }
                        // For ADD_WITH_TRANSFER the old vehicle is found by the row's service
                        // transaction id, not by this row's vehicle id.
                        if (supplementType.Equals(SupplementServiceTypes.ADD_WITH_TRANSFER))
                        {
                            oldVehicleBase = new VehicleBase();
                            // getOldVehicles_ADX always returns an object, left empty if its query
                            // found nothing. In that case getVehicleId below gives whatever a
                            // fresh VehicleBase holds.
                            oldVehicleBase = getOldVehicles_ADX(query, srvcTransId);
                            int oMonths = vehBaseObj.getMonths();
                            oldVehicleBase.setMonths(oMonths);

                            // The effective date is looked up for the old vehicle's id, not this
                            // row's. It replaces the fee computation date that getOldVehicles_ADX
                            // read, and the months are taken from the new base as in the amend
                            // branch.
                            string oldVehId = oldVehicleBase.getVehicleId();
                            //ADX: get Eff Date on Amend or ADD Trans or WGT
                            DateTime oldFeeCompDt = getVehSupEffDtForAddWithTransfer(query, oldVehId);
                            oldVehicleBase.setFeeComputationDate(oldFeeCompDt);

                            vehFeeObj.setOldVehicleBase(oldVehicleBase);
                            logger.Debug("getVehicles OldVehBaseObj for ADX : " + oldVehicleBase);
                        }

                        logger.Debug("getVehicles VehicleFee Obj : " + vehFeeObj);
                        // Only rows that are not AFF reach this point. List order follows the
                        // reader's row order.
                        vehicleList.Add(vehFeeObj);
                        cnter++;
                    }
                }
            }
            catch (System.Data.Common.DbException dbe)
            {
                throw dbe;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs on normal return, on the early FTF return and on any exception, releasing
                // the reader, command and connection through disConnect.
                disConnect(dtrstna, cstmna, conistena);
            }
            // The list is empty when the procedure yields no rows, or only AFF rows.
            return vehicleList;
        }




        /// <summary>
        /// Builds the per-jurisdiction fee map for one vehicle. The first result set gives one
        /// VehicleFeeRecord per jurisdiction. The first row of an optional second result set adds
        /// detailed fee and credit amounts, but only to the record of the query's base
        /// jurisdiction. The E_ procedure with corUid is used for AUDIT and ERROR_CORRECTION, and
        /// the plain one otherwise.
        /// </summary>
        public override VehicleFeeList getVehicleFeeList(Query query, String vehId)
        {
            logger.Debug("ENTRY");
            VehicleFeeRecord vehFeeRecord = new VehicleFeeRecord();
            VehicleFeeList vehicleFeeObj = new VehicleFeeList();
            // Keyed by the JURIS value exactly as read. The default Dictionary comparer is
            // case-sensitive, so the base jurisdiction used for the merge below must match a key
            // character for character.
            Dictionary<String, VehicleFeeRecord> vehicleFeeMap =
                    new Dictionary<String, VehicleFeeRecord>();
            DbConnection con = null;
            DbCommand cstmt = null;
            DbDataReader dtrst = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // vehId is parsed with Convert.ToInt32, which throws FormatException for non-numeric
            // text and gives 0 for null. The throw is rewrapped by the general catch.
            int vehicleId = Convert.ToInt32(vehId);

            logger.Debug("getVehicleFeeList --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr
                    + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM
                    + " supplementNbr : " + supplementNbr + " vehId " + vehicleId + ")");

            try
            {
                con = getDatabaseConnectionSql();
                cstmt = con.CreateCommand();
                cstmt.CommandType = System.Data.CommandType.StoredProcedure;
                int parameterLength = 0;
                DbParameter[] parameters = null;

                // The E_ form has 8 slots: six shared values (five fleet keys and vehId), corUid
                // and OUT_SQLCODE. The plain form has 7 slots, without corUid.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    parameterLength = 8;
                    cstmt.CommandText = MCSFeeDriverDAOSql.E_VEHICLE_FEE_INFO;
                    parameters = new DbParameter[parameterLength];
                }
                else
                {
                    parameterLength = 7;
                    cstmt.CommandText = MCSFeeDriverDAOSql.VEHICLE_FEE_INFO;
                    parameters = new DbParameter[parameterLength];
                }
                for (int it = 0; it < parameterLength; it++)
                {
                    parameters[it] = cstmt.CreateParameter();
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
                // vehId takes index 5, where getVehicles puts the page bounds.
                parameters[5].ParameterName = getParameterString("vehId");
                parameters[5].Value = vehicleId;

                // Same test as above, so the 8-slot array always gets corUid at 6 and OUT_SQLCODE
                // at 7.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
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
                for (int it = 0; it < parameterLength; it++)
                {
                    cstmt.Parameters.Add(parameters[it]);
                }

                dtrst = cstmt.ExecuteReader();
                // A null reader becomes an exception, which the general catch below replaces with
                // its own message.
                if (dtrst == null)
                {
                    throw new Exception("no Record found for query :" + query);
                }
                // One list collects the VEH_ID of every row read so far, and the same list object
                // is passed to each record's setVehicleIds.
                List<String> vehicleIds = new List<String>();
                while (dtrst != null && dtrst.Read())
                {
                    vehFeeRecord = new VehicleFeeRecord();
                    // VEH_ID is read with GetInt32, so the column must be a non-NULL integer.
                    int vehIdInt = dtrst.GetInt32(dtrst.GetOrdinal("VEH_ID"));
                    vehicleIds.Add(vehIdInt.ToString());
                    // JURIS and TRAILER_FEE_F are read with GetString and the amounts with
                    // GetDecimal, so none of these columns may be NULL.
                    string juris = dtrst.GetString(dtrst.GetOrdinal("JURIS"));
                    vehFeeRecord.setJurisdiction(juris);
                    // The TRAILER_FEE_F flag string is passed to setTrailerFeeAmount.
                    string trailerFee = dtrst.GetString(dtrst.GetOrdinal("TRAILER_FEE_F"));
                    vehFeeRecord.setTrailerFeeAmount(trailerFee);
                    // Each money column is read as a decimal and converted to double for the
                    // record. For example, 12.34 becomes the nearest double to 12.34.
                    double irpFee = Convert.ToDouble(dtrst.GetDecimal(dtrst.GetOrdinal("IRP_FEE_M")));
                    vehFeeRecord.setFeeAmount(irpFee);
                    double irpFee2 = Convert.ToDouble(dtrst.GetDecimal(dtrst.GetOrdinal("IRP_FEE_2ND_M")));
                    vehFeeRecord.setFeeAmount2(irpFee2);
                    double vehFull = Convert.ToDouble(dtrst.GetDecimal(dtrst.GetOrdinal("VEH_FULL_M")));
                    vehFeeRecord.setVehFullAmount(vehFull);
                    double credit = Convert.ToDouble(dtrst.GetDecimal(dtrst.GetOrdinal("CREDIT_M")));
                    vehFeeRecord.setCreditAmount(credit);
                    double permitFee = Convert.ToDouble(dtrst.GetDecimal(dtrst.GetOrdinal("PERMIT_FEE_M")));
                    vehFeeRecord.setPermitFeeAmount(permitFee);
                    double permitCrd = Convert.ToDouble(dtrst.GetDecimal(dtrst.GetOrdinal("PERMIT_CRD_FEE_M")));
                    vehFeeRecord.setPermitCreditFeeAmount(permitCrd);


                    double baseAmt = Convert.ToDouble(dtrst.GetDecimal(dtrst.GetOrdinal("BASE_M")));
                    vehFeeRecord.setBaseAmount(baseAmt);
                    double tax = Convert.ToDouble(dtrst.GetDecimal(dtrst.GetOrdinal("ADVALOREM_TAX_M")));
                    vehFeeRecord.setAdvanceTaxAmount(tax);


                    // BASE_EXTRA_M is stored through setBaseExtraAmount.
                    double baseExtraCreditM = Convert.ToDouble(dtrst.GetDecimal(dtrst.GetOrdinal("BASE_EXTRA_M")));
                    vehFeeRecord.setBaseExtraAmount(baseExtraCreditM);

                    vehFeeRecord.setVehicleIds(vehicleIds);
                    // Each record keeps a reference to the query it came from.
                    vehFeeRecord.setQuery(query);
                    // Dictionary.Add throws ArgumentException when two rows share a jurisdiction.
                    // The general catch below turns that into a generic exception, and no map is
                    // returned.
                    vehicleFeeMap.Add(juris, vehFeeRecord);

                    logger.Debug("getVehicleFeeRecord -->  JURIS : " + juris + " TRAILER_FEE_F : " + trailerFee
                           + " IRP_FEE_M : " + irpFee
                           + " IRP_FEE_2ND_M : " + irpFee2
                           + " VEH_FULL_M : " + vehFull + " CREDIT_M : " + credit
                           + " PERMIT_FEE_M : " + permitFee
                           + " PERMIT_CRD_FEE_M : " + permitCrd
                           + " BASE_M : " + baseAmt
                           + " ADVALOREM_TAX_M : " + tax
                           + " BASE_EXTRA_M : " + baseExtraCreditM
                           + ")");

                }
                // The detail row is optional. If there is no second result set, if it is empty, or
                // if the base jurisdiction has no record, every record keeps only the first set's
                // values.
                if (dtrst.NextResult())
                {
                    if (dtrst != null && dtrst.Read())
                    {
                        // Only the first row of the second set is read; any further rows are
                        // ignored.
                        if (vehicleFeeMap.ContainsKey(query.getBaseJurisdiction()))
                        {
                            VehicleFeeRecord irpRecord = vehicleFeeMap[query.getBaseJurisdiction()];

                            double weightFee = getDoubleValue(dtrst, "WEIGHT_FEE_M");
                            irpRecord.setWgtFeeM(weightFee);

                            double weightCredit = getDoubleValue(dtrst, "WEIGHT_CREDIT_M");
                            irpRecord.setWgtCreditM(weightCredit);

                            double vehBaseMoney = getDoubleValue(dtrst, "BASE_M");
                            // Replaces the BASE_M that the first result set stored on the same
                            // record.
                            irpRecord.setBaseAmount(vehBaseMoney);

                            double vehBaseCredit = getDoubleValue(dtrst, "BASE_CREDIT_M");
                            irpRecord.setBaseCreditM(vehBaseCredit);

                            double ageFee = getDoubleValue(dtrst, "AGE_FEE_M");
                            irpRecord.setAgeFeeM(ageFee);

                            double ageCredit = getDoubleValue(dtrst, "AGE_CREDIT_M");
                            irpRecord.setAgeCreditM(ageCredit);

                            double lightVehFee = getDoubleValue(dtrst, "LIGHT_VEH_FEE_M");
                            irpRecord.setLightVehFeeM(lightVehFee);

                            double lightVehCredit = getDoubleValue(dtrst, "LIGHT_VEH_CREDIT_M");
                            irpRecord.setLightVehCreditM(lightVehCredit);

                            // The county-registration, equal-highway, hybrid and electric pairs
                            // are set through properties, while the weight, base, age and
                            // light-vehicle amounts use setter methods.
                            double CntyReg = getDoubleValue(dtrst, "BASE_CNTY_REG_M");
                            irpRecord.CntyRegFeeM = CntyReg;

                            double CntyRegCredit = getDoubleValue(dtrst, "BASE_CNTY_REG_CREDIT_M");
                            irpRecord.CntyRegCredimtM = CntyRegCredit;

                            double EqualHighway = getDoubleValue(dtrst, "EQUAL_HWY_FEE_M");
                            irpRecord.EqualisedHWYFee = EqualHighway;

                            double EqualHighwayCredit = getDoubleValue(dtrst, "EQUAL_HWY_FEE_CREDIT_M");
                            irpRecord.EqualisedHWYCredit = EqualHighwayCredit;

                            double HybridFee = getDoubleValue(dtrst, "HYBRID_FEE_M");
                            irpRecord.HybridFeeM = HybridFee;

                            double HybridCredit = getDoubleValue(dtrst, "HYBRID_CREDIT_M");
                            irpRecord.HybridCreditM = HybridCredit;

                            double ElectricFee = getDoubleValue(dtrst, "ELECTRIC_FEE_M");
                            irpRecord.ElectricFeeM = ElectricFee;

                            double ElectricCredit = getDoubleValue(dtrst, "ELECTRIC_CREDIT_M");
                            irpRecord.ElectricCreditM = ElectricCredit;
                        }
                    }
                }
                logger.Debug("Vehicle Id :" + vehId + " vehicleFeeMap : " + vehicleFeeMap);
                // Set even when empty, so callers receive a VehicleFeeList whose map has no
                // entries rather than null.
                vehicleFeeObj.setVehicleFeeMap(vehicleFeeMap);
            }
            catch (DbException dbe)
            {
                // Database exceptions are logged with their stack trace and passed on.
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                // Any other exception, such as a duplicate jurisdiction or a non-numeric vehId, is
                // replaced by a new Exception quoting VEHICLE_FEE_INFO. Its own text goes only to
                // the Warn log.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: "
                        + MCSFeeDriverDAOSql.VEHICLE_FEE_INFO);
            }
            finally
            {
                disConnect(dtrst, cstmt, con);
            }
            return vehicleFeeObj;
        }

        /// <summary>
        /// Reads one page of vehicles for a fleet transfer or renewal that names an old fleet,
        /// passing both the new and the old fleet keys to the procedure. Each row becomes a
        /// VehicleFee with a new base. Outside AUDIT runs it also gets an old base copied from the
        /// new one, with the old fleet's weight group. Unlike getVehicles, no row is dropped by
        /// service type and no per-jurisdiction fee list is attached.
        /// </summary>
        public override List<VehicleFee> getVehicles_FTF(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");

            DbConnection conistena = null;
            DbCommand cstmna = null;
            DbDataReader dtrstna = null;
            List<VehicleFee> vehicleList = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase vehBaseObj = null;
            VehicleBase oldVehicleBase = null;
            int srvcTransId = 0;
            int cnter = 0;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // query.getOldFleetBase() must be non-null. getVehicles calls this method only after
            // checking that, so any other caller must ensure it too.
            int xfrFrmFltNbr = query.getOldFleetBase().getFleetNumber();
            int xfrFrmSupNbr = query.getOldFleetBase().getSupplementNumber();
            int xfrFormFlExpYear = query.getOldFleetBase().getFleetExpiryYear();
            int xfrFormFlExpMonth = query.getOldFleetBase().getFleetExpiryMonth();
            string supplementType = query.getSupplementType();
            logger.Debug("getVehicles_FTF --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr
                    + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM
                    + " supplementNbr : " + supplementNbr
                    + " supplementType : " + supplementType
                    + " xfrFrmFltNbr : " + xfrFrmFltNbr
                    + ")");

            try
            {

                conistena = getDatabaseConnectionSql();
                cstmna = conistena.CreateCommand();
                DbParameter[] parametersList = null;
                cstmna.CommandType = System.Data.CommandType.StoredProcedure;
                int parameterLength = 0;
                // Only AUDIT selects the E_ procedure and corUid here. ERROR_CORRECTION, which
                // getVehicles groups with AUDIT, falls through to the plain FTF procedure.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT)
                  )
                {
                    // 13 slots: seven shared values, four transfer-from values, corUid and
                    // OUT_SQLCODE. The plain form has 12.
                    parameterLength = 13;
                    cstmna.CommandText = WVMCSFeeDriverDaoSql.E_FTF_VEHICLE_INFO;
                    parametersList = new DbParameter[parameterLength];
                }
                else
                {
                    parameterLength = 12;
                    cstmna.CommandText = WVMCSFeeDriverDaoSql.FTF_VEHICLE_INFO;
                    parametersList = new DbParameter[parameterLength];
                }

                for (int it = 0; it < parameterLength; it++)
                {
                    parametersList[it] = cstmna.CreateParameter();
                }
                parametersList[0].ParameterName = getParameterString("carrAcctNum");
                parametersList[0].Value = accountNbr;
                parametersList[1].ParameterName = getParameterString("fleetNum");
                parametersList[1].Value = fleetNbr;
                parametersList[2].ParameterName = getParameterString("fleetMonth");
                parametersList[2].Value = fleetExpMM;
                parametersList[3].ParameterName = getParameterString("fleetCCYY");
                parametersList[3].Value = flteetExpCCYY;
                parametersList[4].ParameterName = getParameterString("suppNum");
                parametersList[4].Value = supplementNbr;
                parametersList[5].ParameterName = getParameterString("startIndex");
                parametersList[5].Value = startIndex;
                parametersList[6].ParameterName = getParameterString("endIndex");
                parametersList[6].Value = endIndex;
                // Indexes 7 to 10 carry the old fleet's number, supplement, month and year. As
                // with the new fleet, the month is bound before the year.
                parametersList[7].ParameterName = getParameterString("xfrFromfleetNum");
                parametersList[7].Value = xfrFrmFltNbr;
                parametersList[8].ParameterName = getParameterString("xfrFromsupNum");
                parametersList[8].Value = xfrFrmSupNbr;
                parametersList[9].ParameterName = getParameterString("xfrFromfleetMonth");
                parametersList[9].Value = xfrFormFlExpMonth;
                parametersList[10].ParameterName = getParameterString("xfrFromfleetCCYY");
                parametersList[10].Value = xfrFormFlExpYear;


                // Same AUDIT-only test, which keeps the slot count and the trailing indexes in
                // step.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT)
                )
                {
                    parametersList[11].ParameterName = getParameterString("corUid");
                    parametersList[11].Value = query.getCorUid();
                    parametersList[12].ParameterName = getParameterString("OUT_SQLCODE");
                    parametersList[12].Direction = System.Data.ParameterDirection.Output;
                    parametersList[12].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parametersList[11].ParameterName = getParameterString("OUT_SQLCODE");
                    parametersList[11].Direction = System.Data.ParameterDirection.Output;
                    parametersList[11].DbType = System.Data.DbType.Int32;
                }

                for (int it = 0; it < parameterLength; it++)
                {
                    cstmna.Parameters.Add(parametersList[it]);
                }

                dtrstna = cstmna.ExecuteReader();
                // Every row yields a VehicleFee. The new base, and outside AUDIT runs the old
                // base, are built fresh for each row.
                while (dtrstna != null && dtrstna.Read())
                {

                    vehFeeObj = new VehicleFee();
                    vehBaseObj = new VehicleBase();
                    // The sticker year goes on the new base; the old base copied from it below
                    // is given it too.
                    oldVehicleBase = new VehicleBase();

                    // A NULL sticker year becomes an empty string. The old base copied below gets
                    // this value again explicitly.
                    vehBaseObj.setStickerCCYY((dtrstna["STKR_CCYY"] == System.DBNull.Value) ? "" : dtrstna["STKR_CCYY"].ToString());

                    vehBaseObj.setCountryPlateNumber(dtrstna.GetString(dtrstna.GetOrdinal("CNTY_PLATE_NBR")));
                    vehBaseObj.setCountryPlateType(dtrstna.GetString(dtrstna.GetOrdinal("CNTY_PLATE_TYPE")));
                    // CREDIT_MM_NBR is read as a short here, where getVehicles reads the same
                    // column with getIntValue.
                    vehBaseObj.setCreditMmNumber(getShortValue(dtrstna, "CREDIT_MM_NBR"));

                    vehBaseObj.OverrideStickerFee = getStringValue(dtrstna, "STKR_FEE_OVERRIDE_F");
                    vehBaseObj.OverrideTAFee = getStringValue(dtrstna, "TEMP_AUTH_FEE_OVERRIDE_F");


                    vehBaseObj.setCountyCd(getStringValue(dtrstna, "COUNTY_CD"));



                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(dtrstna["TRL_FEE_INV_DT"] == System.DBNull.Value ? DateTime.MinValue : dtrstna["TRL_FEE_INV_DT"]));
                    // Sets the date on the empty old base. Outside AUDIT runs that object is
                    // replaced below by the copy from getVehicleCopy; in AUDIT runs it is never
                    // attached to vehFeeObj.
                    oldVehicleBase.setTrailerBillReceiptDate(Convert.ToDateTime(dtrstna["TRL_FEE_INV_DT"] == System.DBNull.Value ? DateTime.MinValue : dtrstna["TRL_FEE_INV_DT"]));

                    // VEH_ID is read with GetInt32 and kept both as a string for the base and as
                    // an int for getOldWgtGrpNbr.
                    string vehId = Convert.ToString(dtrstna.GetInt32(dtrstna.GetOrdinal("VEH_ID")));
                    vehBaseObj.setVehicleId(vehId);
                    int vehIdInt = Convert.ToInt32(vehId);

                    string vin = dtrstna.GetString(dtrstna.GetOrdinal("VIN_I"));
                    vehBaseObj.setVin(vin);

                    string vehicleType = dtrstna.GetString(dtrstna.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(vehBaseObj, vehicleType);

                    // Several columns here use the reader's typed getters directly: GetInt16 for
                    // seats, axles and weight group, GetInt32 for weights and the service
                    // transaction id. The procedure must return exactly those types and no NULLs,
                    // whereas getVehicles reads the same columns through helpers.
                    int seats = dtrstna.GetInt16(dtrstna.GetOrdinal("SEATS_Q"));
                    vehBaseObj.setSeats(seats);

                    float factoryMsrp = (float)getDecimalValue(dtrstna, "FACTORY_M");
                    vehBaseObj.setFactoryPrice(factoryMsrp);

                    // PURCHASE_M is narrowed from decimal to float, with the same seven-digit
                    // precision as in getVehicles.
                    decimal purchasePrice = dtrstna.GetDecimal(dtrstna.GetOrdinal("PURCHASE_M"));
                    vehBaseObj.setPurchasePrice((float)purchasePrice);


                    DateTime purchaseDate = getDateTimeValue(dtrstna, "PURCHASE_D");
                    vehBaseObj.setPurchaseDate(purchaseDate);


                    var purchasePriceCad = (decimal)0;
                    var dat13 = new Query();
                    dat13.setInvoiceDate(purchaseDate);

                    // The Cad price is again simply the purchase price.
                    purchasePriceCad = purchasePrice;
                    vehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                    int grossWeight = dtrstna.GetInt32(dtrstna.GetOrdinal("GROSS_WEIGHT_Q"));
                    vehBaseObj.setGrossWeight(grossWeight);
                    int unladenWeight = dtrstna.GetInt32(dtrstna.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    vehBaseObj.setUnladenWeight(unladenWeight);

                    string fuelType = Convert.ToString(dtrstna.GetString(dtrstna.GetOrdinal("FUEL_TYPE_I")));
                    vehBaseObj.setFuelType(fuelType);
                    // MODEL_CCYY arrives as text and is parsed with Convert.ToInt32. Text that is
                    // not a number throws FormatException and ends the call.
                    int modelYear = Convert.ToInt32(dtrstna.GetString(dtrstna.GetOrdinal("MODEL_CCYY")));
                    vehBaseObj.setModelYear(modelYear);
                    int axels = dtrstna.GetInt16(dtrstna.GetOrdinal("AXLES_Q"));
                    vehBaseObj.setAxels(axels);

                    short weightGroupNbr = dtrstna.GetInt16(dtrstna.GetOrdinal("WEIGHT_GROUP_NBR"));
                    vehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGroupNbr));

                    // The same inclusive count as the non-deletion case in getVehicles, done in
                    // three steps. With expiry month 6 one year after effective month 3: (1) × 12
                    // = 12, then 6 + 12 + 1 - 3 = 16. There is no deletion case here.
                    DateTime feeComputationDate = DateTime.MinValue;
                    feeComputationDate = dtrstna.GetDateTime(
                            Convert.ToInt32(dtrstna.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehBaseObj.setFeeComputationDate(feeComputationDate);
                    int effMonth = feeComputationDate.Month;
                    int effYear = feeComputationDate.Year;
                    int totalMonth = flteetExpCCYY
                            - effYear;
                    totalMonth = totalMonth * 12;
                    totalMonth = fleetExpMM + totalMonth + 1 - effMonth;

                    vehBaseObj.setMonths(totalMonth);
                    // The second-half flag is fixed at "N", as in getVehicles.
                    vehBaseObj.setSecondHalfFlag("N");

                    string calrarioFlag = dtrstna.GetString(dtrstna.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFlag);

                    string calrarioTrailerFlag = dtrstna.GetString(dtrstna.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrailerFlag);

                    string ralrorelSpecialTrackIndicator = dtrstna.GetString(dtrstna.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    string calrarioSpecialTrackIndicator = dtrstna.GetString(dtrstna.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(calrarioSpecialTrackIndicator);

                    string mcoFlag = dtrstna.GetString(dtrstna.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mcoFlag);

                    string plateReturnedFlag = dtrstna.GetString(dtrstna.GetOrdinal("PLATE_RETURNED_F"));
                    vehBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    string cabCardFlag = dtrstna.GetString(dtrstna.GetOrdinal("CAB_CARD_F"));
                    vehBaseObj.setCabCardFlag(cabCardFlag);

                    string admFlag = dtrstna.GetString(dtrstna.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admFlag);

                    // XFR_FRM_FLT_NBR is read with GetInt16 here, not through getShortValue, so it
                    // must be non-NULL.
                    String transferFromFleetNumber =
                            Convert.ToString(dtrstna.GetInt16(dtrstna.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehFeeObj.setTransferFromFleetNumber(transferFromFleetNumber);

                    String transferFromPlateNumber = dtrstna.GetString(dtrstna.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(transferFromPlateNumber);

                    string serviceType = dtrstna.GetString(dtrstna.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);

                    // SERVICE_TRANS_ID is read with GetInt32 and only logged in this method.
                    srvcTransId = dtrstna.GetInt32(dtrstna.GetOrdinal("SERVICE_TRANS_ID"));

                    string personalizedFlag = dtrstna.GetString(dtrstna.GetOrdinal("PERSONALIZED_F"));
                    vehBaseObj.setPersonalizedFlag(personalizedFlag);

                    string distinctiveTagFlag = dtrstna.GetString(dtrstna.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    string citationFlag = dtrstna.GetString(dtrstna.GetOrdinal("CITATION_F"));
                    vehBaseObj.setCitationFlag(citationFlag);

                    string changeOwnerFlag = dtrstna.GetString(dtrstna.GetOrdinal("CHNG_OWNER_F"));
                    vehBaseObj.setChangeOwnerFlag(changeOwnerFlag);

                    String replaceTag = "N";

                    string NewPlateF = dtrstna.GetString(dtrstna.GetOrdinal("NEW_PLATE_F"));
                    vehBaseObj.NewPlateF = NewPlateF;

                    // NEW_STKR_F falls back to "N" when NULL, like in getVehicles.
                    string newStickerFlag = dtrstna["NEW_STKR_F"] == System.DBNull.Value ? "N" : dtrstna["NEW_STKR_F"].ToString();
                    vehBaseObj.NewStickerFlag = newStickerFlag;

                    String transferFromPlateType = dtrstna.GetString(dtrstna.GetOrdinal("XFR_PLATE_TYPE"));

                    // Lengths are tested without trimming here, so a transfer plate number made
                    // only of spaces counts as present.
                    if (NewPlateF != null && NewPlateF.Equals("Y") &&
                        transferFromPlateNumber != null
                        && transferFromPlateNumber.Length > 0 && transferFromPlateType != null && transferFromPlateType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    vehBaseObj.setReplaceTag(replaceTag);
                    String penaltyFlag = "N";
                    vehBaseObj.setPenaltyFlag(penaltyFlag);

                    // BASE_JUR_CREDIT_WAIVE_F and TMP_AUTH_F are read with GetString and must be
                    // present.
                    vehBaseObj.BaseJurCreditWaiveF = dtrstna.GetString(dtrstna.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                    vehBaseObj.TearInd = dtrstna.GetString(dtrstna.GetOrdinal("TMP_AUTH_F"));
                    vehBaseObj.Distance = getIntValue(dtrstna, "MLG");
                    vehBaseObj.DistanceType = getStringValue(dtrstna, "MLG_TYPE_IND");
                    // The new base is attached before the old base is copied from it, so the copy
                    // sees every field set above.
                    vehFeeObj.setNewVehicleBase(vehBaseObj);
                    logger.Debug("getVehicles_FTF --> (VEH_ID : " + vehId
                        + " VIN_I : " + vin
                        + " BODY_STYLE_I : " + vehicleType
                        + " SEATS_Q : " + seats
                        + " FACTORY_M : " + factoryMsrp
                        + " PURCHASE_M : " + purchasePrice
                        + " PURCHASE_D : " + purchaseDate
                        + " GROSS_WEIGHT_Q : " + grossWeight
                        + " VEH_SUPP_EFF_D : " + feeComputationDate
                        + " UNLADEN_WIGHT_Q : " + unladenWeight
                        + " FUEL_TYPE_IND : " + fuelType
                        + " MODEL_CCYY : " + modelYear
                        + " AXLES_Q : " + axels
                        + " WEIGHT_GROUP_NBR : " + weightGroupNbr
                        + " CALRARIO_F : " + calrarioFlag
                        + " CALRARIO_TRL_F : " + calrarioTrailerFlag
                        + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrackIndicator
                        + " MCO_F : " + mcoFlag
                        + " PLATE_RETURNED_F : " + plateReturnedFlag
                        + " XFR_FRM_FLT_NBR : " + transferFromFleetNumber
                        + " XFR_PLATE_NBR : " + transferFromPlateNumber
                        + " SERVICE_TYPE_I : " + serviceType
                        + " SERVICE_TRANS_ID : " + srvcTransId
                        + " PERSONALIZED_F : " + personalizedFlag
                        + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                        + " CITATION_F : " + citationFlag
                        + " CHNG_OWNER_F : " + changeOwnerFlag
                        + " NEW_PLATE_F : " + NewPlateF
                        + " XFR_PLATE_TYPE : " + transferFromPlateType
                        + ")");
                    // Outside AUDIT runs the old base is a copy of the new base. Its weight group
                    // number is replaced by the one getOldWgtGrpNbr finds for this vehicle under
                    // the old fleet's account, fleet, month, year and supplement. In AUDIT runs no
                    // old base is attached.
                    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                    {
                        oldVehicleBase = getVehicleCopy(vehBaseObj);
                        oldVehicleBase.setStickerCCYY(vehBaseObj.getStickerCCYY());

                        int OldWgtGrpNbr = getOldWgtGrpNbr(query.getCarrierAccountNumber(), query.getOldFleetBase().getFleetNumber(),
                            query.getOldFleetBase().getFleetExpiryMonth(),
                            query.getOldFleetBase().getFleetExpiryYear(),
                            query.getOldFleetBase().getSupplementNumber(),
                            vehIdInt, query);
                        oldVehicleBase.setWeightGroupNumber(OldWgtGrpNbr);
                        vehFeeObj.setOldVehicleBase(oldVehicleBase);
                    }
                    // In AUDIT runs this logs whatever old base a new VehicleFee holds by default.
                    logger.Debug("FTF vehFeeObj.getOldVehicleBase ==> " + vehFeeObj.getOldVehicleBase());
                    logger.Debug("!!!!! VehicleFee Obj : " + vehFeeObj);
                    vehicleList.Add(vehFeeObj);
                    cnter++;
                }

                // Zero rows only produce a debug message; the method still returns the empty list.
                if (cnter == 0)
                {
                    logger.Debug("going to fetch data in history table..cannot be true--SOM");
                }

                logger.Debug("vehicleList<><><><>:" + vehicleList);

            }


            catch (System.Data.Common.DbException dbe)
            {
                // Database exceptions are logged and passed on unchanged.
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                // Other exceptions, such as a failed model-year parse, are replaced by one quoting
                // VEHICLE_INFO. Their own text goes to the Warn log.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: "
                        + WVMCSFeeDriverDaoSql.VEHICLE_INFO);
            }
            finally
            {
                // Releases this method's own connection. The one getVehicles opened before
                // delegating is released by getVehicles' finally block.
                disConnect(dtrstna, cstmna, conistena);
            }
            return vehicleList;

        }


        /// <summary>
        /// Builds the old VehicleBase for an ADD_WITH_TRANSFER row from up to four result sets of
        /// one procedure, selected by the service transaction id. The sets hold service and flag
        /// data, then vehicle master data, then supplement data; a fourth set is read only when the
        /// third had no rows. All sets write into the same object, so within each set the last row
        /// read decides the fields that set covers.
        /// </summary>
        public override VehicleBase getOldVehicles_ADX(Query query, int srvcTransId)
        {
            logger.Debug("ENTRY");
            VehicleBase vehicleObj = null;
            DbConnection con = null;
            DbCommand cstmt = null;
            DbDataReader dtrst = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            DbParameter[] parameters = null;

            logger.Debug("getOldVehicles_ADX --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr
                    + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM
                    + " supplementNbr : " + supplementNbr
                    + ")");
            try
            {
                con = getDatabaseConnectionSql();
                cstmt = con.CreateCommand();
                cstmt.CommandType = System.Data.CommandType.StoredProcedure;

                int parameterLength = 0;
                // The procedure choice and the corUid slot follow the same AUDIT/ERROR_CORRECTION
                // test as getVehicles: 8 slots with corUid, 7 without.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT,
                  FeeComputationTypes.ERROR_CORRECTION)
                )
                {
                    parameterLength = 8;
                    cstmt.CommandText = WVMCSFeeDriverDaoSql.E_ADX_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[parameterLength];

                }
                else
                {
                    parameterLength = 7;
                    cstmt.CommandText = WVMCSFeeDriverDaoSql.ADX_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[parameterLength];
                }

                for (int it = 0; it < parameterLength; it++)
                {
                    parameters[it] = cstmt.CreateParameter();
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
                // srvcTransId takes index 5, where getVehicleFeeList puts the vehicle id.
                parameters[5].ParameterName = getParameterString("srvcTransId");
                parameters[5].Value = srvcTransId;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT,
                   FeeComputationTypes.ERROR_CORRECTION)
                )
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

                for (int it = 0; it < parameterLength; it++)
                {
                    cstmt.Parameters.Add(parameters[it]);
                }

                dtrst = cstmt.ExecuteReader();
                // The result object exists before any row is read, so the method returns an empty
                // VehicleBase, never null, when the procedure returns nothing.
                vehicleObj = new VehicleBase();
                while (dtrst != null && dtrst.Read())
                {
                    // The vehicle id comes from the row. getVehicles passes it on to find the old
                    // vehicle's effective date.
                    int vehId = dtrst.GetInt32(dtrst.GetOrdinal("VEH_ID"));
                    string vehIdStr = Convert.ToString(vehId);
                    vehicleObj.setVehicleId(vehIdStr);
                    string serviceType = dtrst.GetString(dtrst.GetOrdinal("SERVICE_TYPE_I"));
                    vehicleObj.setSecondHalfFlag("N");

                    // A NULL trailer invoice date becomes DateTime.MinValue.
                    vehicleObj.setTrailerBillReceiptDate(Convert.ToDateTime(dtrst["TRL_FEE_INV_DT"] == System.DBNull.Value ? DateTime.MinValue : dtrst["TRL_FEE_INV_DT"]));

                    // Months use the same inclusive formula as the non-deletion case in
                    // getVehicles. getVehicles later overwrites both these months and this fee
                    // computation date on the ADX old base.
                    DateTime feeComputationDate = dtrst.GetDateTime(
                            Convert.ToInt32(dtrst.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehicleObj.setFeeComputationDate(feeComputationDate);

                    int effMonth = feeComputationDate.Month;
                    int effYear = feeComputationDate.Year;
                    int totalMonth = flteetExpCCYY
                            - effYear;
                    totalMonth = totalMonth * 12;
                    totalMonth = fleetExpMM + totalMonth + 1 - effMonth;

                    vehicleObj.setMonths(totalMonth);

                    // The ADM, CALRARIO, RALROREL, CO_SPECIAL_TRUCK, MCO and PLATE_RETURNED
                    // columns are read with GetString and must be non-NULL.
                    string admFlag = dtrst.GetString(dtrst.GetOrdinal("ADM_F"));
                    vehicleObj.setAdmFlag(admFlag);

                    string calrarioFlag = dtrst.GetString(dtrst.GetOrdinal("CALRARIO_F"));
                    vehicleObj.setCalrarioFlag(calrarioFlag);

                    string calrarioTrailerFlag = dtrst.GetString(dtrst.GetOrdinal("CALRARIO_TRL_F"));
                    vehicleObj.setCalrarioTrailerFlag(calrarioTrailerFlag);

                    string ralrorelSpecialTrackIndicator = dtrst.GetString(dtrst.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehicleObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    string calrarioSpecialTrackIndicator = dtrst.GetString(dtrst.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehicleObj.setCalrarioSpecialTrackIndicator(calrarioSpecialTrackIndicator);

                    string mcoFlag = dtrst.GetString(dtrst.GetOrdinal("MCO_F"));
                    vehicleObj.setMcoFlag(mcoFlag);

                    string plateReturnedFlag = dtrst.GetString(dtrst.GetOrdinal("PLATE_RETURNED_F"));
                    vehicleObj.setPlateReturnedFlag(plateReturnedFlag);

                    // VEH_SERVICE_TS is read with GetDateTime, so a NULL in that column ends the
                    // call even though the value is not stored.
                    DateTime vehServTs = dtrst.GetDateTime(dtrst.GetOrdinal("VEH_SERVICE_TS"));

                    //Personalized Flag
                    string personalizedFlag =
                            dtrst.GetString(dtrst.GetOrdinal("PERSONALIZED_F"));
                    vehicleObj.setPersonalizedFlag(personalizedFlag);

                    //Distinctive Tag flag
                    string distinctiveTagFlag =
                            dtrst.GetString(dtrst.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehicleObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    //Citation Flag
                    string citationFlag =
                            dtrst.GetString(dtrst.GetOrdinal("CITATION_F"));
                    vehicleObj.setCitationFlag(citationFlag);

                    //Change Owner Flag
                    string changeOwnerFlag =
                            dtrst.GetString(dtrst.GetOrdinal("CHNG_OWNER_F"));
                    vehicleObj.setChangeOwnerFlag(changeOwnerFlag);

                    String replaceTag = "N";
                    string newPlateF = dtrst.GetString(dtrst.GetOrdinal("NEW_PLATE_F"));
                    string transferFromPlateType = dtrst.GetString(dtrst.GetOrdinal("XFR_PLATE_TYPE"));
                    string transferFromPlateNumber = dtrst.GetString(dtrst.GetOrdinal("XFR_PLATE_NBR"));
                    // Same replace-tag rule as in getVehicles, but without trimming.
                    if (newPlateF != null && newPlateF.Equals("Y") &&
                      transferFromPlateNumber != null
                      && transferFromPlateNumber.Length > 0
                      && transferFromPlateType != null
                      && transferFromPlateType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    vehicleObj.setReplaceTag(replaceTag);

                    String penaltyFlag = "N";
                    vehicleObj.setPenaltyFlag(penaltyFlag);

                    // CHRG_RPL_VEH_PER_IND, MLG, MLG_TYPE_IND and COUNTY_CD come through helpers.
                    vehicleObj.setChargeReplateVehiclePermitFlag(getStringValue(dtrst, "CHRG_RPL_VEH_PER_IND"));
                    vehicleObj.Distance = getIntValue(dtrst, "MLG");
                    vehicleObj.DistanceType = getStringValue(dtrst, "MLG_TYPE_IND");
                    vehicleObj.setCountyCd(getStringValue(dtrst, "COUNTY_CD"));
                    logger.Debug("getOldVehicles_ADX -->  SERVICE_TYPE_I : " + serviceType
                           + " VEH_SUPP_EFF_D : "
                           + " CALRARIO_F : " + calrarioFlag
                           + " CALRARIO_TRL_F : " + calrarioTrailerFlag
                           + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrackIndicator
                           + " MCO_F : " + mcoFlag
                           + " PLATE_RETURNED_F : " + plateReturnedFlag
                           + " PERSONALIZED_F : " + personalizedFlag
                           + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                           + " CITATION_F : " + citationFlag
                           + " CHNG_OWNER_F : " + changeOwnerFlag
                           + " NEW_PLATE_F : " + newPlateF
                           + " XFR_PLATE_TYPE : " + transferFromPlateType
                           + " XFR_PLATE_NBR : " + transferFromPlateNumber + " )");
                }


                int vehicleMasterCounter = 0;
                // Result sets must be read in order. NextResult moves to the vehicle master set
                // and returns false if the procedure produced no further set, in which case the
                // master fields stay unset.
                if (dtrst.NextResult())
                {
                    // VEH_ID is read but not compared with the first set's id, so with several
                    // master rows the last one decides the VIN, weights, axles and the rest.
                    while (dtrst != null && dtrst.Read())
                    {
                        int vehIdMaster = dtrst.GetInt32(dtrst.GetOrdinal("VEH_ID"));
                        string vin = dtrst.GetString(dtrst.GetOrdinal("VIN_I"));
                        vehicleObj.setVin(vin);
                        int unladenWeight = dtrst.GetInt32(dtrst.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        vehicleObj.setUnladenWeight(unladenWeight);
                        string fuelType = Convert.ToString(dtrst.GetString(dtrst.GetOrdinal("FUEL_TYPE_I")));
                        vehicleObj.setFuelType(fuelType);
                        int modelYear = Convert.ToInt32(dtrst.GetString(dtrst.GetOrdinal("MODEL_CCYY")));
                        vehicleObj.setModelYear(modelYear);
                        // Convert.ToInt32 on the raw column value accepts any numeric column type,
                        // but throws InvalidCastException for a NULL.
                        int axels = Convert.ToInt32(dtrst["AXLES_Q"]);
                        vehicleObj.setAxels(axels);
                        string vehicleType = Convert.ToString(dtrst.GetString(dtrst.GetOrdinal("BODY_STYLE_I")));
                        setVehicleType(vehicleObj, vehicleType);
                        int seats = Convert.ToInt32(dtrst["SEATS_Q"]);
                        vehicleObj.setSeats(seats);
                        int combinedAxle = Convert.ToInt32(dtrst["COMBINED_AXLES_Q"]);
                        vehicleObj.setCombinedAxels(combinedAxle);

                        vehicleMasterCounter++;
                    }
                }

                // Records whether the supplement data came from the third result set, so that the
                // fourth set is consulted only as a fallback.
                bool isVehicleSuppFound = false;

                // The third set carries the old vehicle's sticker year, weight group, prices,
                // flags and gross weight.
                if (dtrst.NextResult())
                {
                    while (dtrst != null && dtrst.Read())
                    {
                        isVehicleSuppFound = true;
                        vehicleObj.setStickerCCYY((dtrst["STKR_CCYY"] == System.DBNull.Value) ? "" : dtrst["STKR_CCYY"].ToString());

                        decimal vehIdMF = dtrst.GetInt32(dtrst.GetOrdinal("VEH_ID"));

                        // The short weight group widens into a decimal and is converted back to
                        // int for the setter.
                        decimal weightGrpNbr = dtrst.GetInt16(dtrst.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vehicleObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                        decimal factoryMsrp = getDecimalValue(dtrst, "FACTORY_M");
                        // FACTORY_M stays decimal until it is cast to double for setFactoryPrice,
                        // so it is not narrowed to float as on the other paths.
                        vehicleObj.setFactoryPrice((double)factoryMsrp);

                        decimal purchasePrice = dtrst.GetDecimal(dtrst.GetOrdinal("PURCHASE_M"));
                        vehicleObj.setPurchasePrice((float)purchasePrice);

                        // SPL_PMT_F and NEW_STKR_F fall back to "N" when NULL.
                        string specialPermitFlag = dtrst["SPL_PMT_F"] == System.DBNull.Value ? "N" : dtrst.GetString(dtrst.GetOrdinal("SPL_PMT_F"));
                        vehicleObj.SpecialPermitFlag = specialPermitFlag;

                        string newStickerFlag = dtrst["NEW_STKR_F"] == System.DBNull.Value ? "N" : dtrst["NEW_STKR_F"].ToString();
                        vehicleObj.NewStickerFlag = newStickerFlag;

                        DateTime purchaseDate = getDateTimeValue(dtrst, "PURCHASE_D");
                        // Only the date part of the purchase date is kept, dropping any time of
                        // day. getVehicles and getOldVehicles_AMF keep the full value.
                        vehicleObj.setPurchaseDate(purchaseDate.Date);

                        var purchasePriceCad = (decimal)0;
                        var dat23 = new Query();
                        dat23.setInvoiceDate(purchaseDate);
                        purchasePriceCad = purchasePrice;

                        vehicleObj.setPurchasePriceCad((float)purchasePriceCad);

                        int grossWeight = getIntValue(dtrst, "GROSS_WEIGHT_Q");
                        vehicleObj.setGrossWeight(grossWeight);
                        // BASE_JUR_CREDIT_WAIVE_F is set only from the third set; the fallback set
                        // below does not touch it.
                        vehicleObj.BaseJurCreditWaiveF = dtrst.GetString(dtrst.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));

                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehIdMF + " FACTORY_M : "
                                + factoryMsrp + " PURCHASE_M : " + purchasePrice
                                + " PURCHASE_D  : " + purchaseDate
                                + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }
                // Read only when the third set returned no rows. If the third set itself was
                // absent, NextResult is simply called again and returns false. The fallback sets
                // the same fields as the third set, except BASE_JUR_CREDIT_WAIVE_F, and reads
                // gross weight with GetInt32 instead of the helper.
                if (!isVehicleSuppFound && dtrst.NextResult())
                {
                    while (dtrst != null && dtrst.Read())
                    {
                        isVehicleSuppFound = true;
                        vehicleObj.setStickerCCYY((dtrst["STKR_CCYY"] == System.DBNull.Value) ? "" : dtrst["STKR_CCYY"].ToString());

                        int vehIdMF = dtrst.GetInt32(dtrst.GetOrdinal("VEH_ID"));

                        short weightGrpNbr = dtrst.GetInt16(dtrst.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vehicleObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                        decimal factoryMsrp = getDecimalValue(dtrst, "FACTORY_M");
                        vehicleObj.setFactoryPrice((double)factoryMsrp);

                        decimal purchasePrice = dtrst.GetDecimal(dtrst.GetOrdinal("PURCHASE_M"));
                        vehicleObj.setPurchasePrice((float)purchasePrice);

                        string specialPermitFlag = dtrst["SPL_PMT_F"] == System.DBNull.Value ? "N" : dtrst.GetString(dtrst.GetOrdinal("SPL_PMT_F"));
                        vehicleObj.SpecialPermitFlag = specialPermitFlag;

                        string newStickerFlag = dtrst["NEW_STKR_F"] == System.DBNull.Value ? "N" : dtrst["NEW_STKR_F"].ToString();
                        vehicleObj.NewStickerFlag = newStickerFlag;

                        DateTime purchaseDate = getDateTimeValue(dtrst, "PURCHASE_D");
                        vehicleObj.setPurchaseDate(purchaseDate.Date);

                        var purchasePriceCad = (decimal)0;
                        var dat23 = new Query();
                        dat23.setInvoiceDate(purchaseDate);
                        purchasePriceCad = purchasePrice;

                        vehicleObj.setPurchasePriceCad((float)purchasePriceCad);

                        int grossWeight = dtrst.GetInt32(dtrst.GetOrdinal("GROSS_WEIGHT_Q"));
                        vehicleObj.setGrossWeight(grossWeight);

                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehIdMF + " FACTORY_M : "
                                + factoryMsrp + " PURCHASE_M : " + purchasePrice
                                + " PURCHASE_D  : " + purchaseDate
                                + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }
            }
            catch (DbException dbe)
            {
                // Database exceptions are logged and passed on.
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                // Other exceptions are replaced by one quoting ADX_OLD_VEHICLE_INFO; the original
                // text goes to the Warn log.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: "
                        + WVMCSFeeDriverDaoSql.ADX_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(dtrst, cstmt, con);
            }
            // Returns the shared object that every result set wrote into.
            return vehicleObj;

        }


        /// <summary>
        /// Builds the old VehicleBase of an amended vehicle from three result sets of one
        /// procedure: service and flag data, then vehicle master data, then supplement data with
        /// the effective date, prices and weight group. Like getOldVehicles_ADX, it returns a new
        /// and possibly empty VehicleBase, and later rows overwrite earlier ones.
        /// </summary>
        public override VehicleBase getOldVehicles_AMF(Query query, int vehId)
        {
            logger.Debug("ENTRY");
            VehicleFee vehicleFeeObj = null;
            VehicleBase vehicleObj = null;
            DbConnection con = null;
            DbCommand cstmt = null;
            DbDataReader dtrst = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            DbParameter[] parameters = null;
            logger.Debug("getOldVehicles_AMF --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr
                    + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM
                    + " supplementNbr : " + supplementNbr
                    + ")");
            try
            {
                con = getDatabaseConnectionSql();
                cstmt = con.CreateCommand();
                cstmt.CommandType = System.Data.CommandType.StoredProcedure;
                int parameterLength = 0;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT,
                   FeeComputationTypes.ERROR_CORRECTION)
                )
                {
                    parameterLength = 8;
                    // Within audit and error-correction runs, the EOD level picks the procedure:
                    // "vehicle" selects E_AMF_OLD_VEHICLE_INFO and any other value selects the
                    // _AUDIT variant. Both take the same 8 arguments.
                    if (StringUtils.equalsIgnoreCaseOr(query.getEodLevel(), "vehicle"))
                    {
                        cstmt.CommandText = WVMCSFeeDriverDaoSql.E_AMF_OLD_VEHICLE_INFO;
                    }
                    else
                    {
                        cstmt.CommandText = WVMCSFeeDriverDaoSql.E_AMF_OLD_VEHICLE_INFO_AUDIT;
                    }


                    parameters = new DbParameter[parameterLength];
                }
                else
                {


                    // Plain runs use AMF_OLD_VEHICLE_INFO with 7 arguments, whatever the EOD
                    // level.
                    parameterLength = 7;
                    cstmt.CommandText = WVMCSFeeDriverDaoSql.AMF_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[parameterLength];
                }
                for (int it = 0; it < parameterLength; it++)
                {
                    parameters[it] = cstmt.CreateParameter();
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
                // vehId is both a procedure argument and, below, the id written into the result.
                parameters[5].ParameterName = getParameterString("vehId");
                parameters[5].Value = vehId;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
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
                for (int it = 0; it < parameterLength; it++)
                {
                    cstmt.Parameters.Add(parameters[it]);
                }


                dtrst = cstmt.ExecuteReader();
                vehicleFeeObj = new VehicleFee();
                vehicleObj = new VehicleBase();
                while (dtrst != null && dtrst.Read())
                {
                    // The id is taken from the vehId argument rather than from the row.
                    string vehIdStr = Convert.ToString(vehId);
                    vehicleObj.setVehicleId(vehIdStr);
                    string serviceType = dtrst.GetString(dtrst.GetOrdinal("SERVICE_TYPE_I"));
                    vehicleFeeObj.setServiceType(serviceType);
                    // A NULL trailer invoice date becomes DateTime.MinValue.
                    vehicleObj.setTrailerBillReceiptDate(Convert.ToDateTime(dtrst["TRL_FEE_INV_DT"] == System.DBNull.Value ? DateTime.MinValue : dtrst["TRL_FEE_INV_DT"]));


                    string calrarioFlag = dtrst.GetString(dtrst.GetOrdinal("CALRARIO_F"));
                    vehicleObj.setCalrarioFlag(calrarioFlag);

                    string calrarioTrailerFlag = dtrst.GetString(dtrst.GetOrdinal("CALRARIO_TRL_F"));
                    vehicleObj.setCalrarioTrailerFlag(calrarioTrailerFlag);

                    string admFlag = dtrst.GetString(dtrst.GetOrdinal("ADM_F"));
                    vehicleObj.setAdmFlag(admFlag);



                    string ralrorelSpecialTrackIndicator = dtrst.GetString(dtrst.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehicleObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    string calrarioSpecialTrackIndicator = dtrst.GetString(dtrst.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehicleObj.setCalrarioSpecialTrackIndicator(calrarioSpecialTrackIndicator);
                    string mcoFlag = dtrst.GetString(dtrst.GetOrdinal("MCO_F"));
                    vehicleObj.setMcoFlag(mcoFlag);
                    string plateReturnedFlag = dtrst.GetString(dtrst.GetOrdinal("PLATE_RETURNED_F"));
                    vehicleObj.setPlateReturnedFlag(plateReturnedFlag);
                    // VEH_SERVICE_TS is read with GetDateTime, so it must be non-NULL even though
                    // the value is not stored.
                    DateTime vehServTs = dtrst.GetDateTime(dtrst.GetOrdinal("VEH_SERVICE_TS"));
                    vehicleObj.setSecondHalfFlag("N");
                    //Personalized Flag
                    string personalizedFlag =
                            dtrst.GetString(dtrst.GetOrdinal("PERSONALIZED_F"));
                    vehicleObj.setPersonalizedFlag(personalizedFlag);

                    //Distinctive Tag flag
                    string distinctiveTagFlag =
                            dtrst.GetString(dtrst.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehicleObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    //Citation Flag
                    string citationFlag =
                            dtrst.GetString(dtrst.GetOrdinal("CITATION_F"));
                    vehicleObj.setCitationFlag(citationFlag);

                    //Change Owner Flag
                    string changeOwnerFlag =
                            dtrst.GetString(dtrst.GetOrdinal("CHNG_OWNER_F"));
                    vehicleObj.setChangeOwnerFlag(changeOwnerFlag);

                    String replaceTag = "N";
                    string newPlateF = dtrst.GetString(dtrst.GetOrdinal("NEW_PLATE_F"));
                    string transferFromPlateType = dtrst.GetString(dtrst.GetOrdinal("XFR_PLATE_TYPE"));
                    string transferFromPlateNumber = dtrst.GetString(dtrst.GetOrdinal("XFR_PLATE_NBR"));
                    // Same untrimmed replace-tag rule as in getOldVehicles_ADX.
                    if (newPlateF != null && newPlateF.Equals("Y") &&
                      transferFromPlateNumber != null
                      && transferFromPlateNumber.Length > 0
                      && transferFromPlateType != null
                      && transferFromPlateType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    vehicleObj.setReplaceTag(replaceTag);

                    String penaltyFlag = "N";
                    vehicleObj.setPenaltyFlag(penaltyFlag);

                    vehicleObj.setChargeReplateVehiclePermitFlag(getStringValue(dtrst, "CHRG_RPL_VEH_PER_IND"));
                    vehicleObj.Distance = getIntValue(dtrst, "MLG");
                    vehicleObj.DistanceType = getStringValue(dtrst, "MLG_TYPE_IND");
                    vehicleObj.setCountyCd(getStringValue(dtrst, "COUNTY_CD"));
                    logger.Debug("getOldVehicles_AMF -->  SERVICE_TYPE_I : " + serviceType
                           + " VEH_SUPP_EFF_D : "
                           + " CALRARIO_F : " + calrarioFlag
                           + " CALRARIO_TRL_F : " + calrarioTrailerFlag
                           + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrackIndicator
                           + " MCO_F : " + mcoFlag
                           + " PLATE_RETURNED_F : " + plateReturnedFlag
                           + " PERSONALIZED_F : " + personalizedFlag
                           + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                           + " CITATION_F : " + citationFlag
                           + " CHNG_OWNER_F : " + changeOwnerFlag
                           + " NEW_PLATE_F : " + newPlateF
                           + " XFR_PLATE_TYPE : " + transferFromPlateType
                           + " XFR_PLATE_NBR : " + transferFromPlateNumber + " )");
                }
                int vehicleMasterCounter = 0;
                // The second set holds vehicle master attributes. As in getOldVehicles_ADX, an
                // absent set leaves them unset.
                if (dtrst.NextResult())
                {
                    while (dtrst != null && dtrst.Read())
                    {
                        string vin = dtrst.GetString(dtrst.GetOrdinal("VIN_I"));
                        vehicleObj.setVin(vin);
                        int unladenWeight = dtrst.GetInt32(dtrst.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        vehicleObj.setUnladenWeight(unladenWeight);
                        string fuelType = dtrst.GetString(dtrst.GetOrdinal("FUEL_TYPE_I"));
                        vehicleObj.setFuelType(fuelType);
                        // MODEL_CCYY is parsed from text, so a non-numeric value throws
                        // FormatException.
                        int modelYear = Convert.ToInt32(dtrst.GetString(dtrst.GetOrdinal("MODEL_CCYY")));
                        vehicleObj.setModelYear(modelYear);
                        // Axles, seats and combined axles are read with GetInt16, so those columns
                        // must be smallint-sized and non-NULL here. getOldVehicles_ADX instead
                        // converts them from whatever numeric type arrives.
                        int axels = Convert.ToInt32(dtrst.GetInt16(dtrst.GetOrdinal("AXLES_Q")));
                        vehicleObj.setAxels(axels);
                        string vehicleType = dtrst.GetString(dtrst.GetOrdinal("BODY_STYLE_I"));
                        setVehicleType(vehicleObj, vehicleType);
                        int seats = Convert.ToInt32(dtrst.GetInt16(dtrst.GetOrdinal("SEATS_Q")));
                        vehicleObj.setSeats(seats);
                        int combinedAxle = Convert.ToInt32(dtrst.GetInt16(dtrst.GetOrdinal("COMBINED_AXLES_Q")));
                        vehicleObj.setCombinedAxels(combinedAxle);
                        vehicleMasterCounter++;
                        logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> (VEH_ID : " + vehId
                                    + " VIN_I : " + vin
                                    + " UNLADEN_WIGHT_Q : " + unladenWeight
                                    + " FUEL_TYPE_IND : " + fuelType
                                    + " MODEL_CCYY : " + modelYear
                                    + " AXLES_Q : " + axels
                                    + " BODY_STYLE_I : " + vehicleType
                                    + " SEATS_Q : " + seats
                                    + "COMBINED_AXLES_Q :" + combinedAxle
                                    + ")");
                    }
                }

                // The third set holds the effective date and the month count, unlike
                // getOldVehicles_ADX, where they come from the first set. getVehicles then
                // overwrites the months with the new base's count but keeps this fee computation
                // date.
                if (dtrst.NextResult())
                {
                    while (dtrst != null && dtrst.Read())
                    {
                        vehicleObj.setStickerCCYY((dtrst["STKR_CCYY"] == System.DBNull.Value) ? "" : dtrst["STKR_CCYY"].ToString());
                        DateTime feeComputationDate = DateTime.MinValue;
                        feeComputationDate = dtrst.GetDateTime(
                                Convert.ToInt32(dtrst.GetOrdinal("VEH_SUPP_EFF_D")));
                        vehicleObj.setFeeComputationDate(feeComputationDate);
                        int effMonth = feeComputationDate.Month;
                        int effYear = feeComputationDate.Year;
                        // Same inclusive formula: expiry month 6 one year after effective month 3
                        // gives 6 + 12 + 1 - 3 = 16.
                        int totalMonth = flteetExpCCYY
                                - effYear;
                        totalMonth = totalMonth * 12;
                        totalMonth = fleetExpMM + totalMonth + 1 - effMonth;

                        vehicleObj.setMonths(totalMonth);
                        // FACTORY_M is narrowed from decimal to float before it is stored.
                        float factoryMsrp = (float)getDecimalValue(dtrst, "FACTORY_M");
                        vehicleObj.setFactoryPrice(factoryMsrp);
                        decimal purchasePrice = dtrst.GetDecimal(dtrst.GetOrdinal("PURCHASE_M"));
                        vehicleObj.setPurchasePrice((float)purchasePrice);
                        DateTime purchaseDate = getDateTimeValue(dtrst, "PURCHASE_D");
                        vehicleObj.setPurchaseDate(purchaseDate);
                        var purchasePriceCad = (decimal)0;
                        var dat29 = new Query();
                        dat29.setInvoiceDate(purchaseDate);
                        // SPL_PMT_F falls back to "N" when NULL; NEW_STKR_F is not read on this
                        // path.
                        string specialPermitFlag = dtrst["SPL_PMT_F"] == System.DBNull.Value ? "N" : dtrst.GetString(dtrst.GetOrdinal("SPL_PMT_F"));
                        vehicleObj.SpecialPermitFlag = specialPermitFlag;
                        purchasePriceCad = purchasePrice;

                        vehicleObj.setPurchasePriceCad((float)purchasePriceCad);

                        // Gross weight and weight group are read with GetInt32 and GetInt16 and
                        // must be non-NULL.
                        int grossWeight = dtrst.GetInt32(dtrst.GetOrdinal("GROSS_WEIGHT_Q"));
                        vehicleObj.setGrossWeight(grossWeight);

                        short weightGrpNbr = dtrst.GetInt16(dtrst.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vehicleObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                        // The body style for the 3S/5S test is read from BODY_STYLE_IND in this
                        // set, while setVehicleType above used BODY_STYLE_I from the master set.
                        string vehicleType = Convert.ToString(dtrst.GetString(dtrst.GetOrdinal("BODY_STYLE_IND")));

                        if (vehicleType.Equals("3S") || vehicleType.Equals("5S"))
                        {
                            // A NULL TRL_LST_FEE_CCYY becomes an empty string.
                            vehicleObj.setNextFeeCalcYear((dtrst["TRL_LST_FEE_CCYY"] == System.DBNull.Value) ? "" : dtrst["TRL_LST_FEE_CCYY"].ToString());

                        }

                        logger.Debug("(getOldVehicles_AMF -->  FACTORY_M : "
                                + factoryMsrp + " PURCHASE_M : " + purchasePrice
                                + " PURCHASE_D  : " + purchaseDate
                                + " GROSS_WEIGHT_Q : " + grossWeight + ")");

                    }
                }
            }
            catch (DbException dbe)
            {
                // Database exceptions are logged and passed on.
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                // Other exceptions are replaced by one quoting AMF_OLD_VEHICLE_INFO; the original
                // text goes to the Warn log.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: "
                        + WVMCSFeeDriverDaoSql.AMF_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(dtrst, cstmt, con);
            }
            return vehicleObj;

        }

        /// <summary>
        /// Inserts the computed base fees of one VehicleFeeBaseRecord through a stored procedure
        /// and returns what ExecuteNonQuery reports. The fleet keys and query id come from the
        /// record's Query. Age, light-vehicle, permit-credit and ad valorem amounts are always sent
        /// as 0, whereas logVehicleCorBaseFee sends the record's age and light-vehicle values.
        /// </summary>
        public override int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            Query query = record.getQuery();
            int recordCount = 0;
            DbConnection con = null;
            DbCommand cstmt = null;

            try
            {
                con = getDatabaseConnectionSql();
                cstmt = con.CreateCommand();
                cstmt.CommandType = System.Data.CommandType.StoredProcedure;
                cstmt.CommandText = INSERTVEHICLEBASEFEE;
                // 30 is the number of PopulateDBParameter calls below, and index++ fills the slots
                // in call order. Adding or removing a call therefore means changing this count as
                // well.
                DbParameter[] parameters = CreateDBParameter(cstmt, 30);
                int index = 0;
                // The query id is the first value, and only this insert sends it; the correction
                // insert has none.
                PopulateDBParameter(parameters[index++], "qid", query.getQueryId());
                PopulateDBParameter(parameters[index++], "carrAcctNum",
                        query.getCarrierAccountNumber());
                PopulateDBParameter(parameters[index++], "fltNbr",
                        query.getFleetNumber());
                PopulateDBParameter(parameters[index++], "fleetExpCCYY",
                        query.getRegYear());
                PopulateDBParameter(parameters[index++], "fleetExpMM",
                        query.getRegMonth());
                PopulateDBParameter(parameters[index++], "supNbr",
                        query.getSupplementNumber());
                // The record's vehicle ids go through getListAsString with '|' as the separator
                // argument, so one call can cover several vehicles.
                PopulateDBParameter(parameters[index++], "in_vinlist",
                        getListAsString(record.getVehicleIds(), '|'));
                PopulateDBParameter(parameters[index++], "WEIGHT_FEE_M",
                        record.WeightFeeM);

                // A null trailer fee flag is sent as the same value an absent flag gets.
                PopulateDBParameter(parameters[index++], "TRAILER_FEE_F", record.getTrailerFeeFlag() == null ? "" :
                        record.getTrailerFeeFlag());
                // Permit credit and ad valorem tax are sent as a double 0, not taken from the
                // record.
                PopulateDBParameter(parameters[index++], "PERMIT_CRD_FEE_M", ((double)0));
                PopulateDBParameter(parameters[index++], "ADVALOREM_TAX_M",
                       ((double)0));
                // BASE_M carries tax plus trailer fee: TaxM 40 and TrailerFeeM 10 send 50.
                // BASE_CREDIT_M sums the two credits the same way.
                PopulateDBParameter(parameters[index++], "BASE_M",
                        record.TaxM + record.TrailerFeeM);
                // Rounded to cents with halves away from zero, after casting the double to
                // decimal: 12.345 becomes 12.35 and -12.345 becomes -12.35.
                PopulateDBParameter(parameters[index++], "BASE_EXTRA_M",
                       Decimal.Round((decimal)record.BaseCntyRegExtraCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[index++], "WEIGHT_CREDIT_M",
                        record.WeightCreditM);
                // Every row is stamped with the literal user id "FeeCalc".
                PopulateDBParameter(parameters[index++], "lastUpdtUserId",
                        "FeeCalc");
                // OUT_SQLCODE is declared as an Int32 output in the sixteenth slot; its returned
                // value is not read.
                PopulateDBParameterForOutput(parameters[index++], "OUT_SQLCODE",
                        System.Data.DbType.Int32);
                // Age and light-vehicle amounts are fixed at 0 in this insert, whatever the record
                // holds.
                PopulateDBParameter(parameters[index++], "AGE_FEE_M",
                       ((double)0));
                PopulateDBParameter(parameters[index++], "AGE_CREDIT_M",
                       ((double)0));
                // This credit sum is sent without rounding, whereas the correction insert rounds
                // it to cents.
                PopulateDBParameter(parameters[index++], "BASE_CREDIT_M",
                        record.TaxCreditM + record.TrailerCreditM);
                // The weight excess credit is rounded to cents, halves away from zero.
                PopulateDBParameter(parameters[index++], "WEIGHT_EXCESS_CREDIT_M",
                        Decimal.Round((decimal)record.WeightExcessCredit, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[index++], "LIGHT_VEH_FEE_M",
                     ((double)0));
                PopulateDBParameter(parameters[index++], "LIGHT_VEH_CREDIT_M",
                     ((double)0));
                // County-registration, equal-highway, hybrid and electric amounts are sent exactly
                // as the record holds them, without rounding.
                PopulateDBParameter(parameters[index++], "BASE_CNTY_REG_M",
                        record.CountyRegFee);
                PopulateDBParameter(parameters[index++], "BASE_CNTY_REG_CREDIT_M",
                        record.CountyRegCredit);
                PopulateDBParameter(parameters[index++], "EQUAL_HWY_FEE_M",
                        record.EqualHwyFeeM);
                PopulateDBParameter(parameters[index++], "EQUAL_HWY_FEE_CREDIT_M",
                        record.EqualHwyCreditM);
                PopulateDBParameter(parameters[index++], "HYBRID_FEE_M",
                            record.HybridFee);
                PopulateDBParameter(parameters[index++], "HYBRID_CREDIT_M",
                        record.HybridCredit);
                PopulateDBParameter(parameters[index++], "ELECTRIC_FEE_M",
                            record.ElectricFee);
                PopulateDBParameter(parameters[index++], "ELECTRIC_CREDIT_M",
                        record.ElectricCredit);
                cstmt.Parameters.AddRange(parameters);
                // The count returned is the provider's rows-affected figure from ExecuteNonQuery.
                recordCount = cstmt.ExecuteNonQuery();
                logger.Debug("Query Result = " + recordCount);
            }
            catch (System.Data.Common.DbException exSql)
            {
                // Database exceptions are logged and passed on; others are replaced by one quoting
                // the procedure name.
                logger.Error(exSql.StackTrace);
                throw exSql;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: "
                        + INSERTVEHICLEBASEFEE);
            }
            finally
            {
                // An insert has no reader, so null is passed in its place.
                disConnect(null, cstmt, con);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + recordCount);
            logger.Debug("EXIT");

            return recordCount;

        }

        /// <summary>
        /// The correction counterpart of logVehicleBaseFee: the same fleet keys but no query id,
        /// plus COR_UID and a zero TAG_CREDIT_M, 31 values in all. It rounds the base credit,
        /// weight excess, light-vehicle and age amounts to cents, and sends the record's
        /// light-vehicle and age values where the plain insert sends zeros.
        /// </summary>
        public override int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {

            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            Query query = record.getQuery();
            int recordCount = 0;
            DbConnection con = null;
            DbCommand cstmt = null;

            try
            {
                con = getDatabaseConnectionSql();
                cstmt = con.CreateCommand();
                cstmt.CommandType = System.Data.CommandType.StoredProcedure;
                cstmt.CommandText = INSERTVEHICLECORBASEFEE;
                // 31 matches the PopulateDBParameter calls below, which index++ fills in call
                // order.
                DbParameter[] parameters = CreateDBParameter(cstmt, 31);
                int index = 0;
                PopulateDBParameter(parameters[index++], "carrAcctNum",
                        query.getCarrierAccountNumber());
                PopulateDBParameter(parameters[index++], "fltNbr",
                        query.getFleetNumber());
                PopulateDBParameter(parameters[index++], "fleetExpCCYY",
                        query.getRegYear());
                PopulateDBParameter(parameters[index++], "fleetExpMM",
                        query.getRegMonth());
                PopulateDBParameter(parameters[index++], "supNbr",
                        query.getSupplementNumber());
                PopulateDBParameter(parameters[index++], "in_vinlist",
                        getListAsString(record.getVehicleIds(), '|'));
                PopulateDBParameter(parameters[index++], "TRAILER_FEE_F", record.getTrailerFeeFlag() == null ? "" :
                        record.getTrailerFeeFlag());
                // This procedure names its permit value PERMIT_CREDIT_FEE_M, where the plain
                // insert uses PERMIT_CRD_FEE_M. Both send 0.
                PopulateDBParameter(parameters[index++], "PERMIT_CREDIT_FEE_M", ((double)0));
                PopulateDBParameter(parameters[index++], "ADVALOREM_TAX_M",
                       ((double)0));
                // Tax plus trailer fee, summed but not rounded, as in the plain insert.
                PopulateDBParameter(parameters[index++], "BASE_M",
                        record.TaxM + record.TrailerFeeM);
                PopulateDBParameter(parameters[index++], "BASE_EXTRA_M",
                       Decimal.Round((decimal)record.BaseCntyRegExtraCreditM, 2, MidpointRounding.AwayFromZero));
                // TAG_CREDIT_M is always sent as 0.
                PopulateDBParameter(parameters[index++], "TAG_CREDIT_M",
                    ((double)0));
                // The credit sum is rounded after adding: TaxCreditM 10.125 and TrailerCreditM 5
                // give 15.125, which is sent as 15.13.
                PopulateDBParameter(parameters[index++], "BASE_CREDIT_M",
                        Decimal.Round((decimal)(record.TaxCreditM + record.TrailerCreditM), 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[index++], "lastUpdtUserId",
                        "FeeCalc");
                PopulateDBParameterForOutput(parameters[index++], "OUT_SQLCODE",
                        System.Data.DbType.Int32);
                // COR_UID is converted to decimal before binding.
                PopulateDBParameter(parameters[index++], "COR_UID",
                        Convert.ToDecimal(query.getCorUid()));
                PopulateDBParameter(parameters[index++], "WEIGHT_FEE_M",
                        record.WeightFeeM);
                PopulateDBParameter(parameters[index++], "WEIGHT_CREDIT_M",
                        record.WeightCreditM);
                PopulateDBParameter(parameters[index++], "WEIGHT_EXCESS_CREDIT_M",
                        Decimal.Round((decimal)record.WeightExcessCredit, 2, MidpointRounding.AwayFromZero));
                // Light-vehicle and age amounts are taken from the record and rounded to cents,
                // halves away from zero.
                PopulateDBParameter(parameters[index++], "LIGHT_VEH_FEE_M",
                        Decimal.Round((decimal)record.LightVehicleFeeM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[index++], "LIGHT_VEH_CREDIT_M",
                        Decimal.Round((decimal)record.LightVehicleCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[index++], "AGE_FEE_M",
                     Decimal.Round((decimal)record.AgeFeeM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(parameters[index++], "AGE_CREDIT_M",
                        Decimal.Round((decimal)record.AgeCreditM, 2, MidpointRounding.AwayFromZero));
                // County-registration, equal-highway, hybrid and electric amounts pass through
                // unrounded.
                PopulateDBParameter(parameters[index++], "BASE_CNTY_REG_M",
                        record.CountyRegFee);
                PopulateDBParameter(parameters[index++], "BASE_CNTY_REG_CREDIT_M",
                        record.CountyRegCredit);
                PopulateDBParameter(parameters[index++], "EQUAL_HWY_FEE_M",
                        record.EqualHwyFeeM);
                PopulateDBParameter(parameters[index++], "EQUAL_HWY_FEE_CREDIT_M",
                        record.EqualHwyCreditM);
                PopulateDBParameter(parameters[index++], "HYBRID_FEE_M",
                    record.HybridFee);
                PopulateDBParameter(parameters[index++], "HYBRID_CREDIT_M",
                        record.HybridCredit);
                PopulateDBParameter(parameters[index++], "ELECTRIC_FEE_M",
                    record.ElectricFee);
                PopulateDBParameter(parameters[index++], "ELECTRIC_CREDIT_M",
                        record.ElectricCredit);
                cstmt.Parameters.AddRange(parameters);
                // Returns the rows-affected figure from ExecuteNonQuery, as the plain insert does.
                recordCount = cstmt.ExecuteNonQuery();
                logger.Debug("Query Result = " + recordCount);
            }
            catch (System.Data.Common.DbException exSql)
            {
                logger.Error(exSql.StackTrace);
                throw exSql;
            }
            catch (Exception e)
            {
                // Non-database exceptions are replaced by a new Exception; the original text goes
                // to the Warn log.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: "
                        + INSERTVEHICLEBASEFEE);
            }
            finally
            {
                // An insert has no reader, so null is passed in its place.
                disConnect(null, cstmt, con);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + recordCount);
            logger.Debug("EXIT");

            return recordCount;

        }

        /// <summary>
        /// Runs the EU_TRNASFER_BASE_VEHICLE_FEE insert for one vehicle and one correction id. It
        /// returns nothing and does not report how many rows were copied.
        /// </summary>
        public override void transferBaseVehFeeForUndo(Query query, string vehId)
        {
            logger.Debug("ENTRY in transferBaseVehFeeForUndo in DaoSql");

            DbConnection con = null;
            DbCommand cstmt = null;
            DbDataReader dtrst = null;

            try
            {

                con = getDatabaseConnectionSql();
                cstmt = con.CreateCommand();
                // Plain SQL text rather than a stored procedure, so the parameter names must match
                // the @ placeholders written into the SQL.
                cstmt.CommandType = System.Data.CommandType.Text;
                cstmt.CommandText = EU_TRNASFER_BASE_VEHICLE_FEE;
                DbParameter[] parameters = new DbParameter[7];
                for (int it = 0; it < 7; it++)
                {
                    parameters[it] = cstmt.CreateParameter();
                }

                // The SQL spells @ACCOUNT_NBR and the other placeholders literally, so
                // getParameterString must return exactly those names for the values to bind. The
                // permit-credit queries instead build their placeholders with getParameterString
                // itself.
                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[0].Value = query.getCarrierAccountNumber();
                parameters[1].ParameterName = getParameterString("FL_NBR");
                // Fleet number, expiry year, expiry month and supplement number are sent as Int16.
                // Convert.ToInt16 throws OverflowException for values above 32767, such as a fleet
                // number of 40000.
                parameters[1].Value = Convert.ToInt16(query.getFleetNumber());
                parameters[2].ParameterName = getParameterString("FL_EXP_CCYY");
                parameters[2].Value = Convert.ToInt16(query.getRegYear());
                parameters[3].ParameterName = getParameterString("FL_EXP_MM");
                parameters[3].Value = Convert.ToInt16(query.getRegMonth());
                parameters[4].ParameterName = getParameterString("SUP_NBR");
                parameters[4].Value = Convert.ToInt16(query.getSupplementNumber());
                parameters[5].ParameterName = getParameterString("COR_UID");
                // corUid is bound as the query returns it, with no conversion.
                parameters[5].Value = query.getCorUid();
                parameters[6].ParameterName = getParameterString("VEH_ID");
                // vehId is parsed with Convert.ToInt32: non-numeric text throws FormatException
                // and null becomes 0.
                parameters[6].Value = Convert.ToInt32(vehId);
                for (int it = 0; it < 7; it++)
                {
                    cstmt.Parameters.Add(parameters[it]);
                }

                cstmt.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                // Database exceptions are logged and passed on.
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                // Other exceptions, such as an Int16 overflow, are replaced by one that quotes the
                // whole SQL text.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: "
                        + EU_TRNASFER_BASE_VEHICLE_FEE);
            }
            finally
            {
                disConnect(null, cstmt, con);
            }
            logger.Debug("EXIT  from transferBaseVehFeeForUndo in DaoSql");
        }

        #region PermitCredit

        /// <summary>
        /// Adds one input parameter named through getParameterString, leaving DbType for the
        /// provider to infer from the value's CLR type. The permit-credit queries use the same
        /// helper for their placeholders, so each placeholder and its parameter get their names
        /// from one source.
        /// </summary>
        private void addTextParameter(DbCommand cmd, String name, object value)
        {
            DbParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = getParameterString(name);
            parameter.Value = value;
            cmd.Parameters.Add(parameter);
        }

        /// <summary>
        /// Returns PERMIT_CREDIT_AMT from MCS_IR_VEH_SUP for one vehicle of one supplement. If
        /// several rows match, the last one read wins; if none match, 0 is returned.
        /// </summary>
        public override decimal getPermitCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            logger.Debug("ENTRY");
            DbConnection con = null;
            DbCommand cstmt = null;
            DbDataReader dtrst = null;
            decimal enDCommonIRPGig = 0;
            int cnter = 0;

            // Only the key values are parameterised; the schema name from BasicDao.SCHEMA_TRANS is
            // concatenated into the text.
            StringBuilder mySelectSQL = new StringBuilder("Select PERMIT_CREDIT_AMT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP vehSupp");
            mySelectSQL.Append(" Where vehSupp.ACCOUNT_NBR = " + getParameterString("ACCOUNT_NBR"));
            mySelectSQL.Append(" And vehSupp.FL_NBR = " + getParameterString("FL_NBR"));
            mySelectSQL.Append(" And vehSupp.FL_EXP_CCYY = " + getParameterString("FL_EXP_CCYY"));
            mySelectSQL.Append(" And vehSupp.FL_EXP_MM = " + getParameterString("FL_EXP_MM"));
            mySelectSQL.Append(" And vehSupp.SUP_NBR = " + getParameterString("SUP_NBR"));
            mySelectSQL.Append(" And vehSupp.VEH_ID = " + getParameterString("VEH_ID"));
            try
            {
                con = getDatabaseConnectionSql();
                cstmt = con.CreateCommand();
                cstmt.CommandText = mySelectSQL.ToString();
                cstmt.CommandType = System.Data.CommandType.Text;
                addTextParameter(cstmt, "ACCOUNT_NBR", accountNo);
                addTextParameter(cstmt, "FL_NBR", fleetNo);
                addTextParameter(cstmt, "FL_EXP_CCYY", flExpYear);
                addTextParameter(cstmt, "FL_EXP_MM", flExpMonth);
                addTextParameter(cstmt, "SUP_NBR", supNbr);
                addTextParameter(cstmt, "VEH_ID", vehId);
                // Parameters are added in the same order as their placeholders appear in the SQL.
                dtrst = cstmt.ExecuteReader();
                while (dtrst.Read())
                {
                    // Each row's amount overwrites the previous one.
                    enDCommonIRPGig = getDecimalValue(dtrst, "PERMIT_CREDIT_AMT");
                }
                logger.Debug("Query Result = " + enDCommonIRPGig);
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                // Non-database exceptions are replaced by one quoting the SQL text.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + mySelectSQL);
            }
            finally
            {
                disConnect(dtrst, cstmt, con);
            }
            logger.Debug(mySelectSQL + " :: " + cnter);
            logger.Debug("EXIT");
            return enDCommonIRPGig;
        }

        /// <summary>
        /// Returns every permit's credit for one vehicle from MCS_IR_VEH_PMT_CREDIT, keyed by
        /// PERMIT_NUMBER. An empty dictionary, not null, comes back when nothing matches.
        /// </summary>
        public override Dictionary<string, decimal> getPermitCreditVehSupDictionary(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            logger.Debug("ENTRY IN getPermitCreditVehSupDictionary()");
            DbConnection con = null;
            DbCommand cstmt = null;
            DbDataReader dtrst = null;
            decimal enDCommonIRPGig = 0;
            string permitNumber = string.Empty;
            Dictionary<string, decimal> permitCreditList = new Dictionary<string, decimal>();
            int cnter = 0;

            // The named columns are listed before *, so PERMIT_NUMBER and PERMIT_CREDIT_AMT appear
            // twice in each result row.
            StringBuilder mySelectSQL = new StringBuilder("SELECT PERMIT_NUMBER, PERMIT_CREDIT_AMT, * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_PMT_CREDIT VehPMTCrdt");
            mySelectSQL.Append(" WHERE VehPMTCrdt.ACCOUNT_NBR = " + getParameterString("ACCOUNT_NBR"));
            mySelectSQL.Append(" AND VehPMTCrdt.FL_NBR = " + getParameterString("FL_NBR"));
            mySelectSQL.Append(" AND VehPMTCrdt.FL_EXP_CCYY = " + getParameterString("FL_EXP_CCYY"));
            mySelectSQL.Append(" AND VehPMTCrdt.FL_EXP_MM = " + getParameterString("FL_EXP_MM"));
            mySelectSQL.Append(" AND VehPMTCrdt.SUP_NBR = " + getParameterString("SUP_NBR"));
            mySelectSQL.Append(" AND VehPMTCrdt.VEH_ID = " + getParameterString("VEH_ID"));
            try
            {
                con = getDatabaseConnectionSql();
                cstmt = con.CreateCommand();
                cstmt.CommandText = mySelectSQL.ToString();
                cstmt.CommandType = System.Data.CommandType.Text;
                addTextParameter(cstmt, "ACCOUNT_NBR", accountNo);
                addTextParameter(cstmt, "FL_NBR", fleetNo);
                addTextParameter(cstmt, "FL_EXP_CCYY", flExpYear);
                addTextParameter(cstmt, "FL_EXP_MM", flExpMonth);
                addTextParameter(cstmt, "SUP_NBR", supNbr);
                addTextParameter(cstmt, "VEH_ID", vehId);
                dtrst = cstmt.ExecuteReader();
                while (dtrst.Read())
                {
                    enDCommonIRPGig = getDecimalValue(dtrst, "PERMIT_CREDIT_AMT");
                    permitNumber = getStringValue(dtrst, "PERMIT_NUMBER");
                    // Dictionary.Add throws ArgumentException on a repeated permit number. The
                    // general catch turns that into an exception quoting the SQL, and no partial
                    // dictionary is returned.
                    permitCreditList.Add(permitNumber, (getDecimalValue(dtrst, "PERMIT_CREDIT_AMT")));
                }

                if (permitCreditList != null && permitCreditList.Count > 0)
                {
                    // Logged as key=value pairs joined by commas, for example P1=10.00,P2=5.50.
                    logger.Debug("Query Result = " + String.Join(",", permitCreditList.Select(x => x.Key + "=" + x.Value).ToArray()));
                }
                else
                {
                    logger.Debug("Query Result = No data for Permit Credit.");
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
                throw new Exception("Exception while executing the query :: " + mySelectSQL);
            }
            finally
            {
                disConnect(dtrst, cstmt, con);
            }
            logger.Debug(mySelectSQL + " :: " + cnter);
            logger.Debug("EXIT FROM getPermitCreditVehSupDictionary()");
            return permitCreditList;
        }

        /// <summary>
        /// The error-correction form of getPermitCreditVehSup. It reads MCS_IR_COR_VEH_SUP and also
        /// filters on COR_UID; a later matching row still overwrites an earlier one, and no match
        /// gives 0.
        /// </summary>
        public override decimal getPermitCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");
            DbConnection con = null;
            DbCommand cstmt = null;
            DbDataReader dtrst = null;
            decimal enDCommonIRPGig = 0;
            int cnter = 0;

            StringBuilder mySelectSQL = new StringBuilder("Select PERMIT_CREDIT_AMT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP vehSupp");
            mySelectSQL.Append(" Where vehSupp.ACCOUNT_NBR = " + getParameterString("ACCOUNT_NBR"));
            mySelectSQL.Append(" And vehSupp.FL_NBR = " + getParameterString("FL_NBR"));
            mySelectSQL.Append(" And vehSupp.FL_EXP_CCYY = " + getParameterString("FL_EXP_CCYY"));
            mySelectSQL.Append(" And vehSupp.FL_EXP_MM = " + getParameterString("FL_EXP_MM"));
            mySelectSQL.Append(" And vehSupp.SUP_NBR = " + getParameterString("SUP_NBR"));
            mySelectSQL.Append(" And vehSupp.VEH_ID = " + getParameterString("VEH_ID"));
            // COR_UID narrows the match to one correction, so credits of other corrections of the
            // same vehicle are not read.
            mySelectSQL.Append(" And vehSupp.COR_UID = " + getParameterString("COR_UID"));
            try
            {
                con = getDatabaseConnectionSql();
                cstmt = con.CreateCommand();
                cstmt.CommandText = mySelectSQL.ToString();
                cstmt.CommandType = System.Data.CommandType.Text;
                addTextParameter(cstmt, "ACCOUNT_NBR", accountNo);
                addTextParameter(cstmt, "FL_NBR", fleetNo);
                addTextParameter(cstmt, "FL_EXP_CCYY", flExpYear);
                addTextParameter(cstmt, "FL_EXP_MM", flExpMonth);
                addTextParameter(cstmt, "SUP_NBR", supNbr);
                addTextParameter(cstmt, "VEH_ID", vehId);
                addTextParameter(cstmt, "COR_UID", corUid);
                dtrst = cstmt.ExecuteReader();
                while (dtrst.Read())
                {
                    enDCommonIRPGig = getDecimalValue(dtrst, "PERMIT_CREDIT_AMT");
                }
                logger.Debug("Query Result = " + enDCommonIRPGig);
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + mySelectSQL);
            }
            finally
            {
                disConnect(dtrst, cstmt, con);
            }
            logger.Debug(mySelectSQL + " :: " + cnter);
            logger.Debug("EXIT");
            return enDCommonIRPGig;
        }

        /// <summary>
        /// The error-correction form of the dictionary read, on MCS_IR_COR_VEH_PMT_CREDIT and also
        /// filtered by COR_UID. A repeated permit number fails the call here too, and an empty
        /// match gives an empty dictionary.
        /// </summary>
        public override Dictionary<string, decimal> getPermitCreditVehSupDictionaryForErroCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY IN getPermitCreditVehSupDictionaryForErroCorrection()");
            DbConnection con = null;
            DbCommand cstmt = null;
            DbDataReader dtrst = null;
            decimal enDCommonIRPGig = 0;
            string permitNumber = string.Empty;
            Dictionary<string, decimal> permitCreditList = new Dictionary<string, decimal>();
            int cnter = 0;

            StringBuilder mySelectSQL = new StringBuilder("SELECT PERMIT_NUMBER, PERMIT_CREDIT_AMT, * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_PMT_CREDIT corVehPMTCrdt");
            mySelectSQL.Append(" WHERE corVehPMTCrdt.ACCOUNT_NBR = " + getParameterString("ACCOUNT_NBR"));
            mySelectSQL.Append(" AND corVehPMTCrdt.FL_NBR = " + getParameterString("FL_NBR"));
            mySelectSQL.Append(" AND corVehPMTCrdt.FL_EXP_CCYY = " + getParameterString("FL_EXP_CCYY"));
            mySelectSQL.Append(" AND corVehPMTCrdt.FL_EXP_MM = " + getParameterString("FL_EXP_MM"));
            mySelectSQL.Append(" AND corVehPMTCrdt.SUP_NBR = " + getParameterString("SUP_NBR"));
            mySelectSQL.Append(" AND corVehPMTCrdt.VEH_ID = " + getParameterString("VEH_ID"));
            mySelectSQL.Append(" AND corVehPMTCrdt.COR_UID = " + getParameterString("COR_UID"));
            try
            {
                con = getDatabaseConnectionSql();
                cstmt = con.CreateCommand();
                cstmt.CommandText = mySelectSQL.ToString();
                cstmt.CommandType = System.Data.CommandType.Text;
                addTextParameter(cstmt, "ACCOUNT_NBR", accountNo);
                addTextParameter(cstmt, "FL_NBR", fleetNo);
                addTextParameter(cstmt, "FL_EXP_CCYY", flExpYear);
                addTextParameter(cstmt, "FL_EXP_MM", flExpMonth);
                addTextParameter(cstmt, "SUP_NBR", supNbr);
                addTextParameter(cstmt, "VEH_ID", vehId);
                addTextParameter(cstmt, "COR_UID", corUid);
                dtrst = cstmt.ExecuteReader();
                while (dtrst.Read())
                {
                    enDCommonIRPGig = getDecimalValue(dtrst, "PERMIT_CREDIT_AMT");
                    permitNumber = getStringValue(dtrst, "PERMIT_NUMBER");
                    // A permit number repeated under the same correction id fails the whole call,
                    // as in the non-correction read.
                    permitCreditList.Add(permitNumber, (getDecimalValue(dtrst, "PERMIT_CREDIT_AMT")));
                }

                if (permitCreditList != null && permitCreditList.Count > 0)
                {
                    logger.Debug("Query Result = " + String.Join(",", permitCreditList.Select(x => x.Key + "=" + x.Value).ToArray()));
                }
                else
                {
                    logger.Debug("Query Result = No data for Permit Credit.");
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
                throw new Exception("Exception while executing the query :: " + mySelectSQL);
            }
            finally
            {
                disConnect(dtrst, cstmt, con);
            }
            logger.Debug(mySelectSQL + " :: " + cnter);
            logger.Debug("EXIT FROM getPermitCreditVehSupDictionaryForErroCorrection()");
            return permitCreditList;
        }

        /// <summary>
        /// Writes amountToUpdate into PERMIT_CREDIT_CON_AMT of the MCS_IR_VEH_PMT_CREDIT rows that
        /// match the vehicle key and permit number. It returns nothing, so a call that matches no
        /// row finishes with no sign to the caller beyond the debug log.
        /// </summary>
        public override void updateVehSuppForPermitCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, string permitNumber = "")
        {
            logger.Debug("ENTRY");
            DbConnection con = null;
            DbCommand cstmt = null;
            DbDataReader dtrst = null;
            int cnter = 0;

            // The new amount is bound as a parameter, like the keys, rather than written into the
            // SQL text.
            StringBuilder mySelectSQL = new StringBuilder("UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_PMT_CREDIT SET PERMIT_CREDIT_CON_AMT = " + getParameterString("PERMIT_CREDIT_CON_AMT"));
            mySelectSQL.Append(" WHERE ACCOUNT_NBR = " + getParameterString("ACCOUNT_NBR"));
            mySelectSQL.Append(" AND FL_NBR = " + getParameterString("FL_NBR"));
            mySelectSQL.Append(" AND FL_EXP_CCYY = " + getParameterString("FL_EXP_CCYY"));
            mySelectSQL.Append(" AND FL_EXP_MM = " + getParameterString("FL_EXP_MM"));
            mySelectSQL.Append(" AND SUP_NBR = " + getParameterString("SUP_NBR"));
            mySelectSQL.Append(" AND VEH_ID = " + getParameterString("VEH_ID"));
            mySelectSQL.Append(" AND PERMIT_NUMBER = " + getParameterString("PERMIT_NUMBER"));
            try
            {
                con = getDatabaseConnectionSql();
                cstmt = con.CreateCommand();
                cstmt.CommandText = mySelectSQL.ToString();
                cstmt.CommandType = System.Data.CommandType.Text;
                // The decimal amount is bound as-is, so any rounding must already be done by the
                // caller.
                addTextParameter(cstmt, "PERMIT_CREDIT_CON_AMT", amountToUpdate);
                addTextParameter(cstmt, "ACCOUNT_NBR", accountNo);
                addTextParameter(cstmt, "FL_NBR", fleetNo);
                addTextParameter(cstmt, "FL_EXP_CCYY", flExpYear);
                addTextParameter(cstmt, "FL_EXP_MM", flExpMonth);
                addTextParameter(cstmt, "SUP_NBR", supNbr);
                addTextParameter(cstmt, "VEH_ID", vehId);
                // A null permit number is sent as the same value as an omitted one.
                addTextParameter(cstmt, "PERMIT_NUMBER", permitNumber ?? "");
                // The rows-affected count is only logged.
                cnter = cstmt.ExecuteNonQuery();

                logger.Debug("Query Result = " + cnter);
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                // Non-database exceptions are replaced by one quoting the SQL text.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + mySelectSQL);
            }
            finally
            {
                disConnect(dtrst, cstmt, con);
            }
            logger.Debug(mySelectSQL + " :: " + cnter);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// The error-correction form of the update: the same change on MCS_IR_COR_VEH_PMT_CREDIT,
        /// also narrowed by COR_UID.
        /// </summary>
        public override void updateVehSuppForPermitCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, string permitNumber = "")
        {
            logger.Debug("ENTRY");
            DbConnection con = null;
            DbCommand cstmt = null;
            DbDataReader dtrst = null;
            int cnter = 0;

            StringBuilder mySelectSQL = new StringBuilder("Update " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_PMT_CREDIT SET PERMIT_CREDIT_CON_AMT = " + getParameterString("PERMIT_CREDIT_CON_AMT"));
            mySelectSQL.Append(" Where ACCOUNT_NBR = " + getParameterString("ACCOUNT_NBR"));
            mySelectSQL.Append(" And FL_NBR = " + getParameterString("FL_NBR"));
            mySelectSQL.Append(" And FL_EXP_CCYY = " + getParameterString("FL_EXP_CCYY"));
            mySelectSQL.Append(" And FL_EXP_MM = " + getParameterString("FL_EXP_MM"));
            mySelectSQL.Append(" And SUP_NBR = " + getParameterString("SUP_NBR"));
            mySelectSQL.Append(" And VEH_ID = " + getParameterString("VEH_ID"));
            mySelectSQL.Append(" And COR_UID = " + getParameterString("COR_UID"));
            mySelectSQL.Append(" AND PERMIT_NUMBER = " + getParameterString("PERMIT_NUMBER"));
            try
            {
                con = getDatabaseConnectionSql();
                cstmt = con.CreateCommand();
                cstmt.CommandText = mySelectSQL.ToString();
                cstmt.CommandType = System.Data.CommandType.Text;
                addTextParameter(cstmt, "PERMIT_CREDIT_CON_AMT", amountToUpdate);
                addTextParameter(cstmt, "ACCOUNT_NBR", accountNo);
                addTextParameter(cstmt, "FL_NBR", fleetNo);
                addTextParameter(cstmt, "FL_EXP_CCYY", flExpYear);
                addTextParameter(cstmt, "FL_EXP_MM", flExpMonth);
                addTextParameter(cstmt, "SUP_NBR", supNbr);
                addTextParameter(cstmt, "VEH_ID", vehId);
                addTextParameter(cstmt, "COR_UID", corUid);
                // A null permit number is sent as the same value as an omitted one, as in the
                // non-correction update.
                addTextParameter(cstmt, "PERMIT_NUMBER", permitNumber ?? "");
                // Rows affected are counted but only logged, so zero matches are not signalled to
                // the caller.
                cnter = cstmt.ExecuteNonQuery();

                logger.Debug("Query Result = " + cnter);
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + mySelectSQL);
            }
            finally
            {
                disConnect(dtrst, cstmt, con);
            }
            logger.Debug(mySelectSQL + " :: " + cnter);
            logger.Debug("EXIT");
        }

        #endregion PermitCredit
    }
}
