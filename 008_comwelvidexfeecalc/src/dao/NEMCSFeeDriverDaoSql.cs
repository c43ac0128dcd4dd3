/*
 * Loads the vehicle data that fee calculation needs from SQL Server, and writes computed fees
 * back. getVehicles is the main read path: it picks a stored procedure from the fee computation
 * type and supplement type, maps each returned row to a VehicleFee holding a new VehicleBase, and
 * for some supplement types adds an old VehicleBase built by getOldVehicles_AMF,
 * getOldVehicles_ADX or inherited helpers. logVehicleSpecialFee and logVehicleFee persist results,
 * while isTitleChanged and getCityTaxRate run inline SQL. Each method opens its own connection
 * through getDatabaseConnectionSql and releases it in a finally block; the class keeps no instance
 * state, only static command texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System.Data.Common;
using System.Data.SqlClient;
namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// Overrides data-access members of FLMCSFeeDriverDaoSql and also calls inherited helpers such
    /// as getVehicles_FTF, getVehicleCopy and the getVehSupEffDt methods. Every command text is
    /// static, so one instance can serve repeated calls without carrying state between them.
    /// </summary>
    public class NEMCSFeeDriverDaoSql : FLMCSFeeDriverDaoSql
    {
        #region Variables
        static readonly ILog logger = LogFactory.GetLogger(typeof(NEMCSFeeDriverDaoSql));
        /// <summary>
        /// Stored procedure names are built once, during type initialization, by prefixing the
        /// transaction schema. Names beginning with E_ are chosen when the fee computation type is
        /// AUDIT or ERROR_CORRECTION. Those procedures take one extra corUid input ahead of the
        /// OUT_SQLCODE output parameter.
        /// </summary>
        private static String E_ADJ_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_ADJ_E";
        private static String E_CHC_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_CHC_E";
        private static String E_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_E";
        private static String ADJ_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_ADJ";
        private static String CHC_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_CHC";
        private static String VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES";
        private static String FTF_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_FTF";
        private static String E_FTF_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_FTF_E";
        /// <summary>
        /// getOldVehicles_AMF runs this procedure in audit or error-correction mode when the EOD
        /// level is "vehicle". For any other EOD level in those modes it runs the _AUD variant on
        /// the next line. Outside those modes it runs AMF_OLD_VEHICLE_INFO.
        /// </summary>
        private static String E_AMF_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF_E";
        private static String E_AMF_OLD_VEHICLE_INFO_AUDIT = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF_E_AUD";
        private static String AMF_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF";
        /// <summary>
        /// Used by getOldVehicles_ADX, which passes a service transaction id instead of a vehicle
        /// id. The E_ form is used in audit or error-correction mode.
        /// </summary>
        private static String E_ADX_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_ADX_E";
        private static String ADX_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_ADX";
        /// <summary>
        /// Returns a single row whose RESULT column is 1 when the vehicle's TITLE_NBR in the
        /// current supplement differs from its TITLE_NBR in the highest-numbered earlier supplement
        /// for the same account, fleet, expiry year, expiry month and vehicle. If either scalar
        /// subquery finds no row, the comparison is NULL and the CASE falls to ELSE 0, so a vehicle
        /// with no earlier supplement reports no change. If a subquery matches more than one row,
        /// SQL Server raises an error. That error reaches isTitleChanged as a DbException.
        /// </summary>
        private static String IS_TITLE_CHANGED = @"SELECT CASE
         WHEN (SELECT TITLE_NBR
               FROM   " + BasicDao.SCHEMA_TRANS + @".mcs_ir_reg
               WHERE  account_nbr = @accountNbr
                      AND fl_nbr = @flNbr
                      AND fl_exp_ccyy = @flYear
                      AND fl_exp_mm = @flMonth
                      AND sup_nbr = @supNbr
                      AND veh_id = @vehId) <> (SELECT TITLE_NBR
                                              FROM   " + BasicDao.SCHEMA_TRANS + @".mcs_ir_reg
                                              WHERE  account_nbr = @accountNbr
                                                     AND fl_nbr = @flNbr
                                                     AND fl_exp_ccyy = @flYear
                                                     AND fl_exp_mm = @flMonth
													 AND veh_id = @vehId
                                                     AND sup_nbr =
                                             (SELECT Max(S.sup_nbr)
                                              FROM   " + BasicDao.SCHEMA_TRANS + @".mcs_ir_veh_sup S
                                              WHERE  S.account_nbr = @accountNbr
                                                     AND S.fl_nbr = @flNbr
                                                     AND S.fl_exp_ccyy = @flYear
                                                     AND S.fl_exp_mm = @flMonth
                                                     AND S.sup_nbr < @supNbr
                                                     AND S.veh_id = @vehId)) THEN 1
         ELSE 0
       END AS RESULT; ";
        /// <summary>
        /// Finds a city or county tax rate for the fleet address whose city or county name matches
        /// a rate row. It only considers addresses with ADDR_TYPE_IND 'P' and APP_TYPE_IND 'I',
        /// last updated before the registration row, and rate rows whose effective range covers the
        /// current server date. TOP 1 has no ORDER BY, so when several rate rows match, SQL Server
        /// may return any of them.
        /// </summary>
        private static String GET_CITY_TAX_RATE = "select top 1 taxRate.TAX_RATE from " + BasicDao.SCHEMA_CD + ".CD_CITY_COUNTY_TAX_RATE as taxRate inner join " + BasicDao.SCHEMA_TRANS + ".MCS_FL_ADDR as FL on FL.CITY = taxRate.CITY_COUNTY_NAME or FL.CNTY = taxRate.CITY_COUNTY_NAME  inner join " + BasicDao.SCHEMA_TRANS + @".MCS_IR_REG as REG on REG.ACCOUNT_NBR = FL.CAN
            where REG.ACCOUNT_NBR = @accountNbr and
            REG.FL_EXP_CCYY = @flYear and
            REG.FL_EXP_MM = @flMonth and
            REG.FL_NBR = @flNbr and
            REG.SUP_NBR = @supNbr and
            REG.VEH_ID = @vehId
            and REG.LAST_UPD_TS > FL.LAST_UPD_TS  
            and FL.ADDR_TYPE_IND = 'P' and FL.APP_TYPE_IND = 'I'
            and getdate() between taxRate.CD_EFF_DT and taxRate.CD_EXP_DT;";
        /// <summary>
        /// Same query as GET_CITY_TAX_RATE except that the registration row comes from
        /// MCS_IR_COR_REG. getCityTaxRate chooses it only for ERROR_CORRECTION.
        /// </summary>
        private static String GET_CITY_TAX_RATE_E = "select top 1 taxRate.TAX_RATE from " + BasicDao.SCHEMA_CD + ".CD_CITY_COUNTY_TAX_RATE as taxRate inner join " + BasicDao.SCHEMA_TRANS + ".MCS_FL_ADDR as FL on FL.CITY = taxRate.CITY_COUNTY_NAME or FL.CNTY = taxRate.CITY_COUNTY_NAME  inner join " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_REG as REG on REG.ACCOUNT_NBR = FL.CAN
            where REG.ACCOUNT_NBR = @accountNbr and
            REG.FL_EXP_CCYY = @flYear and
            REG.FL_EXP_MM = @flMonth and
            REG.FL_NBR = @flNbr and
            REG.SUP_NBR = @supNbr and
            REG.VEH_ID = @vehId
            and REG.LAST_UPD_TS > FL.LAST_UPD_TS  
            and FL.ADDR_TYPE_IND = 'P' and FL.APP_TYPE_IND = 'I'
            and getdate() between taxRate.CD_EFF_DT and taxRate.CD_EXP_DT;";
        /// <summary>
        /// Inserts one special-fee row per call. There are 13 named parameters, and
        /// logVehicleSpecialFee must supply each of them by exactly these names.
        /// </summary>
        private static String INSERTVEHICLESPECIALFEE = "INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SPCL_FEES
                        (ACCOUNT_NBR,
                         FL_NBR,
                         FL_EXP_CCYY,
                         FL_EXP_MM,
                         SUP_NBR,
                         VEH_ID,
                         JUR,
                         FEE_TYPE,
                         IRP_FEE_M,
                         CREDIT_M,
                         EXCESS_CREDIT_M,
                         LAST_UPD_TS,
                         LAST_UPD_USERID)
            VALUES      (@carrAcctNum,
                         @fltNbr,
                         @fleetExpCCYY,
                         @fleetExpMM,
                         @supNbr,
                         @vehicleId,
                         @juris,
                         @feeType,
                         @fee_m,
                         @credit_m,
                         @excess_credit_m,
                         @v_current_timestamp,
                         @lastUpdtUserId);";
        #endregion


        /// <summary>
        /// Writes one special fee for one vehicle and jurisdiction. The fleet key comes from the
        /// query, and the vehicle, fee type and amounts come from the arguments. The return value
        /// is ExecuteNonQuery's affected-row count, which is 1 when the single INSERT succeeds.
        /// </summary>
        public override int logVehicleSpecialFee(Query query, int vehicleId, string jur, string feeType, double feeM, double creditM, double excessCreditM)
        {
            logger.Debug("Entering logVehicleSpecialFee()");
            logger.Debug("Account No.: " + query.getCarrierAccountNumber() + ", Fleet No.: " + query.getFleetNumber() + ", Reg Year: "
              + query.getRegYear() + ", Reg Month: " + query.getRegMonth() + ", Supp No.: " + query.getSupplementNumber() + ", Vehicle Id: "
              + vehicleId + ", Jur: " + jur + ", Fee Type: " + feeType + ", Fee M: " + feeM + ", Credit M: " + creditM);

            int recordsAffected = 0;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbParameter[] parameters = null;


            try
            {
                // The connection is released in the finally block whether the insert succeeds or
                // throws.
                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = INSERTVEHICLESPECIALFEE;

                // The array size must equal the number of PopulateDBParameter calls below. Each
                // call advances var, so adding a column means raising this count as well.
                parameters = CreateDBParameter(cmd, 13);
                int var = 0;
                PopulateDBParameter(parameters[var++], "carrAcctNum", query.getCarrierAccountNumber());
                PopulateDBParameter(parameters[var++], "fltNbr", query.getFleetNumber());
                PopulateDBParameter(parameters[var++], "fleetExpCCYY", query.getRegYear());
                PopulateDBParameter(parameters[var++], "fleetExpMM", query.getRegMonth());
                PopulateDBParameter(parameters[var++], "supNbr", query.getSupplementNumber());
                PopulateDBParameter(parameters[var++], "vehicleId", vehicleId);
                PopulateDBParameter(parameters[var++], "juris", jur);
                PopulateDBParameter(parameters[var++], "feeType", feeType);
                PopulateDBParameter(parameters[var++], "fee_m", feeM);
                PopulateDBParameter(parameters[var++], "credit_m", creditM);
                PopulateDBParameter(parameters[var++], "excess_credit_m", excessCreditM);
                // The timestamp comes from the application server's local clock, not the database
                // clock.
                PopulateDBParameter(parameters[var++], "v_current_timestamp", DateTime.Now);
                // Every row written by this method carries the fixed user id "FeeCalc".
                PopulateDBParameter(parameters[var++], "lastUpdtUserId", "FeeCalc");


                cmd.Parameters.AddRange(parameters);
                // A text command, so no output parameter is read. The row count is the only
                // result.
                recordsAffected = cmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + recordsAffected);
            }
            catch (DbException e)
            {
                // Database errors are logged with their stack trace and rethrown as the same
                // exception object, so callers can still catch DbException.
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                // Any other failure is logged here, then replaced by a plain Exception that
                // carries only the SQL text. The original error's details survive only in this
                // warning log entry.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLESPECIALFEE);
            }
            finally
            {
                // There is no reader here, so null is passed and only the command and connection
                // are released.
                disConnect(null, cmd, conn);
            }

            logger.Debug(INSERTVEHICLESPECIALFEE + " :: " + recordsAffected);
            logger.Debug("Exiting logVehicleSpecialFee()");
            return recordsAffected;
        }


        /// <summary>
        /// Returns the vehicles of one supplement within the startIndex to endIndex window that the
        /// stored procedure applies. Each kept row becomes a VehicleFee whose new VehicleBase is
        /// filled from the row, and an old VehicleBase is attached for weight change, carrier-type
        /// change, amend and add-with-transfer supplements. The result is empty, not null, when no
        /// rows come back.
        /// </summary>
        public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            List<VehicleFee> vehicleFees = new List<VehicleFee>();
            VehicleFee vehicleFee = null;
            VehicleBase newVehicle = null;
            VehicleBase oldVehicle = null;

            // Holds SERVICE_TRANS_ID of the current row. That value is the key getOldVehicles_ADX
            // uses to find the pre-transfer vehicle.
            int vehSrlBase = 0;
            int count = 0;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            String supplementType = query.getSupplementType();
            // The fee computation type decides between the E_ procedures, which take corUid, and
            // the plain ones. The supplement type then picks the procedure family.
            String feeCompType = query.getFeeComputationType();

            String serviceTypeI = null;

            logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex);

            logger.Debug("getVehicles --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " +
                fleetExpMM + " supplementNbr : " + supplementNbr + " supplementType : " + supplementType + ")");

            try
            {
                // Opened before the procedure is chosen. Even the early FTF returns below pass
                // through the finally block, so this connection is always released.
                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;

                DbParameter[] parameters = null;
                int k = 0;

                // In audit or error-correction mode every procedure takes nine parameters: seven
                // inputs, corUid, then OUT_SQLCODE. The normal mode uses eight, without corUid. k
                // records that count for creation, population and binding below.
                if (StringUtils.equalsIgnoreCaseOr(feeCompType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    // Add-jurisdiction supplements use their own procedure. The test ignores case.
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        k = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        cmd.CommandText = E_ADJ_VEHICLE_INFO;
                        parameters = new DbParameter[k];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        // Carrier-type change supplements use their own procedure. The old vehicle
                        // for them is built later, as a copy of the new one.
                        k = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        cmd.CommandText = E_CHC_VEHICLE_INFO;
                        parameters = new DbParameter[k];
                    }

                    else if ((supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || supplementType.Equals(SupplementServiceTypes.RENEWAL))
                        && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0
                            && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {
                        // Fleet transfer and renewal supplements with a fully populated old fleet
                        // (number, expiry month and expiry year all non-zero) are delegated
                        // entirely to getVehicles_FTF, and this method's command is never run.
                        // These comparisons use case-sensitive Equals on supplementType, so a null
                        // supplement type reaching this test throws NullReferenceException.
                        vehicleFees = getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleFees;
                    }

                    else
                    {
                        // Any other audit or error-correction supplement, including fleet transfer
                        // or renewal without a usable old fleet, falls back to the general E_
                        // procedure.
                        k = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        cmd.CommandText = E_VEHICLE_INFO;
                        parameters = new DbParameter[k];
                    }
                }
                else
                {
                    // The normal-mode branches mirror the audit ones above. They differ in using
                    // eight parameters and procedures without the E_ prefix.
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        k = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        cmd.CommandText = ADJ_VEHICLE_INFO;
                        parameters = new DbParameter[k];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        k = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        cmd.CommandText = CHC_VEHICLE_INFO;
                        parameters = new DbParameter[k];
                    }

                    else if ((supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || supplementType.Equals(SupplementServiceTypes.RENEWAL))
                        && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0
                            && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {
                        // Same delegation as in the audit branch. getVehicles_FTF receives the
                        // same query and window and builds the whole result itself.
                        vehicleFees = getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleFees;
                    }

                    else
                    {
                        // The general procedure covers every normal-mode supplement type not
                        // handled above.
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        cmd.CommandText = VEHICLE_INFO;
                        k = 8;
                        parameters = new DbParameter[k];
                    }
                }
                // Parameters come from the command's own provider factory, so they match the
                // connection type returned by getDatabaseConnectionSql.
                for (int i = 0; i < k; i++)
                {
                    parameters[i] = cmd.CreateParameter();
                }
                // Slots 0 to 6 are identical for every procedure chosen above. Month goes before
                // year here, unlike the year-then-month order used in the inline SQL methods.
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

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    parameters[7].ParameterName = getParameterString("corUid");
                    parameters[7].Value = query.getCorUid();
                    // OUT_SQLCODE is declared as an Int32 output. Its value is only available
                    // after the reader is closed, and this method does not read it.
                    parameters[8].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[8].Direction = ParameterDirection.Output;
                    parameters[8].DbType = DbType.Int32;
                }
                else
                {
                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = ParameterDirection.Output;
                    parameters[7].DbType = DbType.Int32;
                }

                // Binding happens only after every slot is filled. Adding a parameter means
                // changing k, this population block and the procedure together.
                for (int i = 0; i < k; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }

                // The stored procedure is expected to return a single result set with one row per
                // vehicle. Every column read below must be present in it, or GetOrdinal throws.
                reader = cmd.ExecuteReader();

                while (reader != null && reader.Read())
                {
                    vehicleFee = new VehicleFee();
                    newVehicle = new VehicleBase();


                    int recordCount = reader.RecordsAffected;

                    // Body style is read without a DBNull check, so a NULL here throws. The value
                    // sets the vehicle type and decides whether a trailer fee year is read.
                    String vehTypeI = reader.GetString(reader.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(newVehicle, vehTypeI);

                    // Only body styles "3S" and "5S" get a next fee calculation year. A NULL year
                    // becomes an empty string, and other body styles leave the property at
                    // whatever VehicleBase defaults to.
                    if (vehTypeI.Equals("3S") || vehTypeI.Equals("5S"))
                    {
                        newVehicle.setNextFeeCalcYear(reader["TRL_LST_FEE_CCYY"] == System.DBNull.Value ? "" : reader["TRL_LST_FEE_CCYY"].ToString());
                    }


                    // These three optional flags default to "N" when the column is NULL, so
                    // downstream checks see a flag value rather than an empty string.
                    String specialPermitFlag = reader["SPL_PMT_F"] == System.DBNull.Value ? "N" : reader["SPL_PMT_F"].ToString();
                    newVehicle.SpecialPermitFlag = specialPermitFlag;

                    String newStickerFlag = reader["NEW_STKR_F"] == System.DBNull.Value ? "N" : reader["NEW_STKR_F"].ToString();
                    newVehicle.NewStickerFlag = newStickerFlag;

                    String luggageRack = reader["LUGGAGE_F"] == System.DBNull.Value ? "N" : reader["LUGGAGE_F"].ToString();
                    newVehicle.LuggageRack = luggageRack;
                    newVehicle.setBackFeeWeight(getIntValue(reader, "BACK_WEIGHT_Q"));
                    newVehicle.setBackFeeMonth(getIntValue(reader, "BACK_MONTH_Q"));
                    newVehicle.setBackFeePenaltyDt(getDateTimeValue(reader, "BCK_FEE_PENALTY_DT"));

                    // A personalised plate number is copied only for the listed supplement codes,
                    // with NULL becoming an empty string. The comparison ignores case.
                    if (StringUtils.equalsIgnoreCaseOr(supplementType, "AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV"))
                    {
                        newVehicle.setPersonalisedPlateNumber(reader["PLATE_NBR"] == System.DBNull.Value ? "" : reader["PLATE_NBR"].ToString());
                    }
                    newVehicle.setAdmFlag(reader.GetString(reader.GetOrdinal("ADM_F")));
                    // A NULL trailer invoice date becomes DateTime.MinValue, so callers test
                    // against MinValue rather than null.
                    newVehicle.setTrailerBillReceiptDate(Convert.ToDateTime(reader["TRL_FEE_INV_DT"] == System.DBNull.Value ? DateTime.MinValue : reader["TRL_FEE_INV_DT"]));
                    newVehicle.setStickerCCYY(reader["STKR_CCYY"] == System.DBNull.Value ? "" : reader["STKR_CCYY"].ToString());
                    // Country plate number and type become string.Empty when NULL. Otherwise they
                    // are read with GetString, so the column must be a string type.
                    newVehicle.setCountryPlateNumber(reader["CNTY_PLATE_NBR"] == System.DBNull.Value ? string.Empty : reader.GetString(reader.GetOrdinal("CNTY_PLATE_NBR")));
                    newVehicle.setCountryPlateType(reader["CNTY_PLATE_TYPE"] == System.DBNull.Value ? string.Empty : reader.GetString(reader.GetOrdinal("CNTY_PLATE_TYPE")));
                    newVehicle.setCreditMmNumber(getIntValue(reader, "CREDIT_MM_NBR"));
                    newVehicle.OverrideStickerFee = getStringValue(reader, "STKR_FEE_OVERRIDE_F");
                    newVehicle.OverrideTAFee = getStringValue(reader, "TEMP_AUTH_FEE_OVERRIDE_F");
                    newVehicle.setCountyWeight(getIntValue(reader, "CNTY_WGT"));
                    newVehicle.setCountyCd(getStringValue(reader, "COUNTY_CD"));
                    String vehicleId = Convert.ToString(getIntValue(reader, "VEH_ID"));
                    newVehicle.setVehicleId(vehicleId.Trim());
                    String vinI = reader.GetString(reader.GetOrdinal("VIN_I"));
                    newVehicle.setVin(vinI.Trim());
                    newVehicle.setPlateReturnedFlag(reader["PLATE_RETURNED_F"] == System.DBNull.Value ? "" : reader["PLATE_RETURNED_F"].ToString());
                    newVehicle.setDeletionDate(reader["DELETE_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["DELETE_DT"]));
                    int vId = Convert.ToInt32(vehicleId);                    
                    int regId = getIntValue(reader, "REG_ID");
                    newVehicle.setRegId(regId);
                    int noOfSeats = getIntValue(reader, "SEATS_Q");
                    newVehicle.setSeats(noOfSeats);
                    newVehicle.setFactoryPrice(getDoubleValue(reader, "FACTORY_M"));                    
                    DateTime purchaseDate = getDateTimeValue(reader, "PURCHASE_D");
                    newVehicle.setPurchaseDate(purchaseDate);                    
                    // PURCHASE_M is read with GetDecimal and no DBNull check, so a NULL purchase
                    // amount throws. The amount is then narrowed to float for VehicleBase.
                    decimal purchasePrice = reader.GetDecimal (reader.GetOrdinal("PURCHASE_M"));
                    newVehicle.setPurchasePrice((float)purchasePrice);
                    decimal purchasePrice1 = 0;
                    Query pQuery = new Query();
                    pQuery.setInvoiceDate(purchaseDate);
                    purchasePrice1 = purchasePrice;                    
                    // The CAD purchase price is the same purchase amount, narrowed to float. No
                    // conversion is applied here.
                    newVehicle.setPurchasePriceCad((float)purchasePrice1);
                    int grossWeight = getIntValue(reader, "GROSS_WEIGHT_Q");
                    newVehicle.setGrossWeight(grossWeight);
                    int unladenWeight = getIntValue(reader, "UNLADEN_WEIGHT_Q");
                    newVehicle.setUnladenWeight(unladenWeight);
                    String fuelType = reader.GetString(reader.GetOrdinal("FUEL_TYPE_I"));
                    newVehicle.setFuelType(fuelType);
                    int modelYear = getIntValue(reader, "MODEL_CCYY");
                    newVehicle.setModelYear(modelYear);
                    int axels = getIntValue(reader, "AXLES_Q");
                    newVehicle.setAxels(axels);
                    int combinedAxel = getIntValue(reader, "COMBINED_AXLES");
                    newVehicle.setCombinedAxels(combinedAxel);
                    // Weight group arrives as a short and is widened to int for VehicleBase.
                    short weightGrpNumber = getShortValue(reader, "WEIGHT_GROUP_NBR");
                    newVehicle.setWeightGroupNumber(Convert.ToInt32(weightGrpNumber));
                    DateTime feeCompDate = DateTime.MinValue;
                    // VEH_SUPP_EFF_D becomes the fee computation date, and its month and year
                    // drive the month count below. It is read without a DBNull check, so a NULL
                    // value throws.
                    feeCompDate = reader.GetDateTime(Convert.ToInt32(reader.GetOrdinal("VEH_SUPP_EFF_D")));
                    newVehicle.setFeeComputationDate(feeCompDate);
                    // New vehicles loaded here always start with second-half flag "N".
                    newVehicle.setSecondHalfFlag("N");

                    String calrarioFlag = reader.GetString(reader.GetOrdinal("CALRARIO_F"));
                    newVehicle.setCalrarioFlag(calrarioFlag);

                    String calrarioTrailerFlag = reader.GetString(reader.GetOrdinal("CALRARIO_TRL_F"));
                    newVehicle.setCalrarioTrailerFlag(calrarioTrailerFlag);

                    String ralrorelSpecialTrackIndicator = reader.GetString(reader.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    newVehicle.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    String coSpecialTruckIndicator = reader.GetString(reader.GetOrdinal("CO_SPECIAL_TRUCK"));
                    newVehicle.setCalrarioSpecialTrackIndicator(coSpecialTruckIndicator);

                    String mcoFlag = reader.GetString(reader.GetOrdinal("MCO_F"));
                    newVehicle.setMcoFlag(mcoFlag);

                    String plateReturnedFlag = reader.GetString(reader.GetOrdinal("PLATE_RETURNED_F"));
                    newVehicle.setPlateReturnedFlag(plateReturnedFlag);

                    String cabCardFlag = reader.GetString(reader.GetOrdinal("CAB_CARD_F"));
                    newVehicle.setCabCardFlag(cabCardFlag);

                    DateTime cabCardIssueDt = getDateTimeValue(reader, "CAB_CARD_ISSUE_DT");
                    newVehicle.setCabCardIssueDt(cabCardIssueDt);

                    String admF = reader.GetString(reader.GetOrdinal("ADM_F"));
                    newVehicle.setAdmFlag(admF);

                    // The transfer-from fleet number arrives as a short and is stored as its
                    // decimal string. The transfer plate number on the next line feeds the
                    // replace-tag test below.
                    String xferFromFrmFltNbr = Convert.ToString(getShortValue(reader, "XFR_FRM_FLT_NBR"));
                    vehicleFee.setTransferFromFleetNumber(xferFromFrmFltNbr);
                    String xferFromFrmPltNbr = reader.GetString(reader.GetOrdinal("XFR_PLATE_NBR"));
                    vehicleFee.setTransferFromPlateNumber(xferFromFrmPltNbr);

                    // The per-vehicle service type is distinct from the supplement type. It
                    // controls the AFF skip, the delete-month rule and the combined-amend case
                    // below.
                    serviceTypeI = reader.GetString(reader.GetOrdinal("SERVICE_TYPE_I"));
                    vehicleFee.setServiceType(serviceTypeI);


                    newVehicle.setNewTire(reader.GetString(reader.GetOrdinal("NEW_TIRE_F")));
                    // When NUMBER_OF_TIRE is NULL, the setter is not called and the vehicle keeps
                    // its default tire count.
                    if (!reader.IsDBNull(reader.GetOrdinal("NUMBER_OF_TIRE")))
                    {
                        newVehicle.setNumberOfTire(reader.GetInt16(reader.GetOrdinal("NUMBER_OF_TIRE")));
                    }
                    // Sales-tax inputs get explicit defaults when NULL: 0 for amounts and
                    // exemption, StringUtils.NO for flags, and "-" for the sales tax number.
                    decimal TRADE_IN_ALLOWANCE_M = !reader.IsDBNull(reader.GetOrdinal("TRADE_IN_ALLOWANCE")) ? reader.GetDecimal(reader.GetOrdinal("TRADE_IN_ALLOWANCE")) : 0;
                    newVehicle.setTradeInAllowance(TRADE_IN_ALLOWANCE_M);
                    String CLAIM_EXEMPT_F = !reader.IsDBNull(reader.GetOrdinal("CLAIM_EXEMPT_F")) ? reader.GetString(reader.GetOrdinal("CLAIM_EXEMPT_F")) : StringUtils.NO;
                    newVehicle.setClaimExemptFlag(CLAIM_EXEMPT_F);

                    String SALES_TAX_NBR = !reader.IsDBNull(reader.GetOrdinal("SALES_TAX_NBR")) ? reader.GetString(reader.GetOrdinal("SALES_TAX_NBR")) : "-";
                    newVehicle.setSalesTaxNumber(SALES_TAX_NBR);

                    int SALES_TAX_EXEMPT = reader.IsDBNull(reader.GetOrdinal("SALES_TAX_EXEMPT")) ? 0 : reader.GetInt16(reader.GetOrdinal("SALES_TAX_EXEMPT"));
                    newVehicle.setSalesTaxExemption(SALES_TAX_EXEMPT);

                    String FORM20_DOC_F = !reader.IsDBNull(reader.GetOrdinal("FORM20_DOC_F")) ? reader.GetString(reader.GetOrdinal("FORM20_DOC_F")) : StringUtils.NO;
                    newVehicle.setForm20DocF(FORM20_DOC_F);

                    String CALCULATE_SALES_TAX_F = !reader.IsDBNull(reader.GetOrdinal("CALCULATE_SALES_TAX_F")) ? reader.GetString(reader.GetOrdinal("CALCULATE_SALES_TAX_F")) : StringUtils.NO;
                    newVehicle.setCalculateSalesTaxF(CALCULATE_SALES_TAX_F);

                    // The new purchase amount defaults to 0 when NULL. The date is read through
                    // getDateTimeValue.
                    newVehicle.NewPurchaseAmount = !reader.IsDBNull(reader.GetOrdinal("NEW_PURCH_AMT")) ? reader.GetDecimal(reader.GetOrdinal("NEW_PURCH_AMT")) : 0;

                    newVehicle.NewPurchaseDate = getDateTimeValue(reader, "NEW_PURCH_DT");

                    newVehicle.IsOwnerShipChange = !reader.IsDBNull(reader.GetOrdinal("OWNERSHIP_CHANGE_F")) ? reader.GetString(reader.GetOrdinal("OWNERSHIP_CHANGE_F")) : StringUtils.NO;

                    newVehicle.IsChargeCityTax = !reader.IsDBNull(reader.GetOrdinal("CHARGE_CITY_TAX_F")) ? reader.GetString(reader.GetOrdinal("CHARGE_CITY_TAX_F")) : StringUtils.NO;

                    newVehicle.IsChargeGLD = !reader.IsDBNull(reader.GetOrdinal("GOOD_LIFE_DIST_F")) ? reader.GetString(reader.GetOrdinal("GOOD_LIFE_DIST_F")) : StringUtils.NO;
                    
                    // These three optional text columns default to string.Empty when NULL.
                    newVehicle.PostageFeeInd = reader["POSTAGE_FEE_IND"] == System.DBNull.Value ? string.Empty : reader.GetString(reader.GetOrdinal("POSTAGE_FEE_IND"));

                    newVehicle.SelfIssuanceInv = reader["SELF_ISSUANCE_INVENTORY"] == System.DBNull.Value ? string.Empty : reader.GetString(reader.GetOrdinal("SELF_ISSUANCE_INVENTORY"));

                    newVehicle.RestrictedPlateType = reader["RESTRICTED_PLATE_TYPE"] == System.DBNull.Value ? string.Empty : reader.GetString(reader.GetOrdinal("RESTRICTED_PLATE_TYPE"));

                    // A row whose service type is AFF (any case) is fully read but not added to
                    // the result, and the objects built for it are discarded.
                    if (StringUtils.equalsIgnoreCase(serviceTypeI, "AFF"))
                    {
                        continue;
                    }
                    else
                    {
                        // The fee computation date's month and year are compared with the fleet
                        // expiry month and year to count the billable months.
                        int effMonth = feeCompDate.Month;
                        int effYear = feeCompDate.Year;
                        int totalMonth = 0;
                        if (vehicleFee.getServiceType().Equals(SupplementServiceTypes.DELETE_VEHICLE))
                        {
                            // Deleted vehicles count one month fewer. For example, expiry month 6
                            // of year Y+1 and effective month 3 of year Y gives 6 + 12 - 3 = 15.
                            totalMonth = fleetExpMM + (flteetExpCCYY - effYear) * 12 - effMonth;
                        }
                        else
                        {
                            // Other service types count the effective month itself. With the same
                            // dates this gives 6 + 12 + 1 - 3 = 16, and an effective month equal
                            // to the expiry month in the same year gives 1.
                            totalMonth = fleetExpMM + (flteetExpCCYY - effYear) * 12 + 1 - effMonth;

                        }

                        logger.Debug("feeCompdate : " + feeCompDate);
                        logger.Debug("effMonth : " + effMonth);
                        logger.Debug("effYear : " + effYear);
                        logger.Debug("totalMonth : " + totalMonth);

                        newVehicle.setMonths(totalMonth);

                        // Only the add-with-transfer branch below uses this value, as the key for
                        // the old vehicle lookup.
                        vehSrlBase = getIntValue(reader, "SERVICE_TRANS_ID");

                        String personalizedFlag = reader.GetString(reader.GetOrdinal("PERSONALIZED_F"));
                        newVehicle.setPersonalizedFlag(personalizedFlag);
                        string distinctiveTagFlag = reader.GetString(reader.GetOrdinal("DISTINCTIVE_TAG_F"));
                        newVehicle.setDistinctiveTagFlag(distinctiveTagFlag);
                        string citationFlag = reader.GetString(reader.GetOrdinal("CITATION_F"));
                        newVehicle.setCitationFlag(citationFlag);
                        string changeOwnerFlag = reader.GetString(reader.GetOrdinal("CHNG_OWNER_F"));
                        newVehicle.setChangeOwnerFlag(changeOwnerFlag);
                        // The replace tag defaults to "N" and becomes "Y" only through the test
                        // below.
                        string replaceTag = "N";

                        string newPlateFlag = reader.GetString(reader.GetOrdinal("NEW_PLATE_F"));
                        newVehicle.NewPlateF = newPlateFlag;
                        string tearInd = reader.GetString(reader.GetOrdinal("TMP_AUTH_F"));
                        newVehicle.TearInd = tearInd;
                        string lienHolder = getStringValue(reader, "LIEN_HOLDER");
                        newVehicle.LienHolder = lienHolder;
                        string xferPltNbr = reader.GetString(reader.GetOrdinal("XFR_PLATE_TYPE"));

                        
                        // The replace tag is "Y" only when NEW_PLATE_F is exactly "Y"
                        // (case-sensitive) and both the transfer plate number and the transfer
                        // plate type are non-blank after trimming.
                        if (newPlateFlag != null && newPlateFlag.Equals("Y") && xferFromFrmPltNbr != null && xferFromFrmPltNbr.Trim().Length > 0 && xferPltNbr != null && xferPltNbr.Trim().Length > 0)
                        {
                            replaceTag = "Y";
                        }

                        newVehicle.setReplaceTag(replaceTag);

                        // New vehicles loaded here always get penalty flag "N".
                        String penaltyFlag = "N";



                        newVehicle.setPenaltyFlag(penaltyFlag);
                        newVehicle.NonUseF = getStringValue(reader, "NON_USE_F");
                        // In audit or error-correction mode, each vehicle also gets its stored fee
                        // list. That costs one extra lookup per row while this reader stays open.
                        if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                        {
                            VehicleFeeList VehicleFeeList = getVehicleFeeList(query, vehicleId);
                            logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + VehicleFeeList);
                            newVehicle.setVehicleFeeList(VehicleFeeList);

                        }
                        // BASE_JUR_CREDIT_WAIVE_F is read with GetString, so it must not be NULL.
                        // Distance and distance type come through the null-handling helpers.
                        newVehicle.BaseJurCreditWaiveF = reader.GetString(reader.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                        newVehicle.Distance = getIntValue(reader, "MLG");
                        newVehicle.DistanceType = getStringValue(reader, "MLG_TYPE_IND");
                        newVehicle.VehOperationTypeInd = getStringValue(reader, "OPERATION_TYPE_CD");

                        // The new vehicle is attached before any old vehicle is built, because the
                        // weight-change branch copies it.
                        vehicleFee.setNewVehicleBase(newVehicle);
                        logger.Debug("getVehicles NewVehBaseObj : " + newVehicle);

                        // For weight change and carrier-type change, the old vehicle starts as a
                        // copy of the new one. Only its fee computation date and added-date are
                        // then replaced with values looked up for the vehicle.
                        if (supplementType.Equals(SupplementServiceTypes.WEIGHT_CHANGE) || supplementType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                        {
                            oldVehicle = getVehicleCopy(newVehicle);
                            DateTime vehSuppEffD = getVehSupEffDtForWgtChange(query, vehicleId);
                            oldVehicle.setFeeComputationDate(vehSuppEffD);
                            DateTime vsEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                            oldVehicle.setVehSuppEffDtWhenAdded(vsEffDtWhenAdded);
                            vehicleFee.setOldVehicleBase(oldVehicle);
                            logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + oldVehicle);
                        }
                        // Amend supplements use a separately loaded old vehicle. So does a
                        // combined supplement whose row service type is an amend. The amend code
                        // match ignores case, but the combined tests are case-sensitive.
                        if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)
                            || (supplementType.Equals(SupplementServiceTypes.COMBINED) && serviceTypeI.Equals(SupplementServiceTypes.AMEND_VEHICLE)))
                        {
                            oldVehicle = new VehicleBase();
                            // The VehicleBase created on the line above is replaced by the one
                            // getOldVehicles_AMF returns.
                            oldVehicle = getOldVehicles_AMF(query, vId);
                            // The old vehicle takes the new vehicle's month count. This replaces
                            // the months getOldVehicles_AMF computed from its own effective date.
                            int months = newVehicle.getMonths();
                            oldVehicle.setMonths(months);
                            DateTime vsEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                            oldVehicle.setVehSuppEffDtWhenAdded(vsEffDtWhenAdded);
                            vehicleFee.setOldVehicleBase(oldVehicle);
                            logger.Debug("getVehicles OldVehBaseObj for AMF : " + oldVehicle);
                        }
                        // For add-with-transfer, the old vehicle is the one identified by this
                        // row's SERVICE_TRANS_ID, not by its vehicle id.
                        if (supplementType.Equals(SupplementServiceTypes.ADD_WITH_TRANSFER))
                        {
                            oldVehicle = new VehicleBase();
                            // getOldVehicles_ADX returns a VehicleBase even when it finds no rows.
                            // In that case its vehicle id stays unset, and that id is passed to
                            // the date lookup below.
                            oldVehicle = getOldVehicles_ADX(query, vehSrlBase);
                            int months = newVehicle.getMonths();
                            oldVehicle.setMonths(months);
                            String vehicleid = oldVehicle.getVehicleId();
                            // The fee computation date read inside getOldVehicles_ADX is replaced
                            // here by the one looked up for the old vehicle's id. Its months are
                            // also replaced by the new vehicle's count.
                            DateTime vehSuppEffD = getVehSupEffDtForAddWithTransfer(query, vehicleid);
                            oldVehicle.setFeeComputationDate(vehSuppEffD);
                            vehicleFee.setOldVehicleBase(oldVehicle);
                            logger.Debug("getVehicles OldVehBaseObj for ADX : " + oldVehicle);
                        }


                        logger.Debug("getVehicles VehicleFee Obj : " + vehicleFee);

                        // Only rows that reach this point are added. count is incremented
                        // alongside but does not limit the loop.
                        vehicleFees.Add(vehicleFee);
                        count++;
                    }
                }
            }
            catch (DbException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The reader is passed too, so it is closed along with the command and connection
                // even when mapping a row throws partway through.
                disConnect(reader, cmd, conn);
            }
            return vehicleFees;
        }

        #region private methods

        /// <summary>
        /// Builds the pre-amendment state of one vehicle from three result sets of one procedure
        /// call: service flags first, vehicle attributes second, and supplement dates and prices
        /// third. Each set writes into the same VehicleBase, so when a set has several rows the
        /// last one wins. A VehicleBase is returned even when every set is empty.
        /// </summary>
        public override VehicleBase getOldVehicles_AMF(Query query, int vehId)
        {
            logger.Debug("ENTRY");

            VehicleFee vehicleFee = null;
            VehicleBase oldVehicleBase = null;

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            logger.Debug("getOldVehicles_AMF --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " +
                fleetExpMM + " supplementNbr : " + supplementNbr + ")");
            try
            {
                conn = getDatabaseConnectionSql();
                cmd = conn.CreateCommand();
                DbParameter[] parameters = null;
                cmd.CommandType = CommandType.StoredProcedure;

                int k = 0;
                // Audit and error-correction mode use eight parameters, with corUid at 6 and the
                // output at 7. Normal mode uses seven, with the output at 6.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    k = 8;
                    // equalsIgnoreCaseOr is given a single candidate here, so this is a
                    // case-insensitive test for the EOD level "vehicle".
                    if (StringUtils.equalsIgnoreCaseOr(query.getEodLevel(), "vehicle"))
                    {
                        cmd.CommandText = E_AMF_OLD_VEHICLE_INFO;
                    }
                    else
                    {
                        cmd.CommandText = E_AMF_OLD_VEHICLE_INFO_AUDIT;
                    }
                    parameters = new DbParameter[k];
                }
                else
                {
                    k = 7;
                    cmd.CommandText = AMF_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[k];
                }

                // As in getVehicles, the slots are created from the command and then bound only
                // after population. The count k must match the chosen procedure's signature.
                for (int i = 0; i < k; i++)
                {
                    parameters[i] = cmd.CreateParameter();
                }
                // The first five inputs carry the fleet key in the same order as getVehicles. Slot
                // 5 is the integer vehicle id.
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
                parameters[5].ParameterName = getParameterString("vehId");
                parameters[5].Value = vehId;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    parameters[6].ParameterName = getParameterString("corUid");
                    parameters[6].Value = query.getCorUid();
                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = ParameterDirection.Output;
                    parameters[7].DbType = DbType.Int32;
                }
                else
                {
                    parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[6].Direction = ParameterDirection.Output;
                    parameters[6].DbType = DbType.Int32;
                }

                for (int i = 0; i < k; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }
                // The procedure must return its result sets in the order these loops read them.
                // Each NextResult call below moves to the next set.
                reader = cmd.ExecuteReader();

                // The VehicleBase is created before reading, which is why callers get an object
                // rather than null when no rows come back.
                vehicleFee = new VehicleFee();
                oldVehicleBase = new VehicleBase();

                // First result set: service-level flags. The vehicle id is set from the argument
                // only inside this loop, so it stays unset when this set is empty.
                while (reader != null && reader.Read())
                {
                    // The id is taken from the argument rather than from the row.
                    String vehicleId = Convert.ToString(vehId);
                    oldVehicleBase.setVehicleId(vehicleId);

                    String vehTypeI = reader.GetString(reader.GetOrdinal("SERVICE_TYPE_I"));
                    vehicleFee.setServiceType(vehTypeI);
                    oldVehicleBase.setTrailerBillReceiptDate(Convert.ToDateTime(reader["TRL_FEE_INV_DT"] == System.DBNull.Value ? DateTime.MinValue : reader["TRL_FEE_INV_DT"]));
                    String calrarioFlag = reader.GetString(reader.GetOrdinal("CALRARIO_F"));
                    oldVehicleBase.setCalrarioFlag(calrarioFlag);
                    String calrarioTrailerFlag = reader.GetString(reader.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehicleBase.setCalrarioTrailerFlag(calrarioTrailerFlag);
                    String admF = reader.GetString(reader.GetOrdinal("ADM_F"));
                    oldVehicleBase.setAdmFlag(admF);
                    String ralrorelSpecialTrackIndicator = reader.GetString(reader.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldVehicleBase.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);
                    String coSpecialTruckIndicator = reader.GetString(reader.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehicleBase.setCalrarioSpecialTrackIndicator(coSpecialTruckIndicator);
                    String mcoFlag = reader.GetString(reader.GetOrdinal("MCO_F"));
                    oldVehicleBase.setMcoFlag(mcoFlag);
                    String plateReturnedFlag = reader.GetString(reader.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehicleBase.setPlateReturnedFlag(plateReturnedFlag);

                    DateTime vehSvcTs = reader.GetDateTime(reader.GetOrdinal("VEH_SERVICE_TS"));
                    oldVehicleBase.setSecondHalfFlag("N");
                    String personalizedFlag = reader.GetString(reader.GetOrdinal("PERSONALIZED_F"));
                    oldVehicleBase.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = reader.GetString(reader.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehicleBase.setDistinctiveTagFlag(distinctiveTagFlag);
                    string citationFlag = reader.GetString(reader.GetOrdinal("CITATION_F"));
                    oldVehicleBase.setCitationFlag(citationFlag);
                    string changeOwnerFlag = reader.GetString(reader.GetOrdinal("CHNG_OWNER_F"));
                    oldVehicleBase.setChangeOwnerFlag(changeOwnerFlag);
                    // The appraisal columns are optional in this result set. checkIfExists guards
                    // them so a procedure variant without them still maps.
                    if (checkIfExists(reader, "APPRAISED_FAIR_VALUE"))
                    {
                        decimal apprFairVal = getDecimalValue(reader, "APPRAISED_FAIR_VALUE");
                        oldVehicleBase.setAppraisedFairValue(apprFairVal);
                    }
                    if (checkIfExists(reader, "APPRAISED_DT"))
                    {
                        DateTime apprDt = getDateTimeValue(reader, "APPRAISED_DT");
                        oldVehicleBase.setAppraisedDate(apprDt);
                    }
                    // The same replace-tag rule as in getVehicles, except that the lengths are
                    // checked without trimming. A transfer plate value made only of spaces
                    // therefore counts as present here.
                    string replaceTag = "N";
                    string newPlateFlag = reader.GetString(reader.GetOrdinal("NEW_PLATE_F"));
                    string xferPltTp = reader.GetString(reader.GetOrdinal("XFR_PLATE_TYPE"));
                    string xferPltNbr = reader.GetString(reader.GetOrdinal("XFR_PLATE_NBR"));
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") && xferPltNbr != null && xferPltNbr.Length > 0 && xferPltTp != null
                        && xferPltTp.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    oldVehicleBase.setReplaceTag(replaceTag);

                    // Old vehicles built here always get penalty flag "N".
                    String penaltyFlag = "N";
                    oldVehicleBase.setPenaltyFlag(penaltyFlag);

                    logger.Debug("getOldVehicles_AMF -->  SERVICE_TYPE_I : " + vehTypeI + " VEH_SUPP_EFF_D :  CALRARIO_F : " +
                        calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrailerFlag + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrackIndicator + " MCO_F : "
                        + mcoFlag + " PLATE_RETURNED_F : " + plateReturnedFlag + " PERSONALIZED_F : " + personalizedFlag + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                        + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + changeOwnerFlag + " NEW_PLATE_F : " + newPlateFlag + " XFR_PLATE_TYPE : "
                        + xferPltTp + " XFR_PLATE_NBR : " + xferPltNbr + " )");
                }

                int vehCount = 0;
                // Second result set: physical attributes of the vehicle. NUMBER_OF_TIRE is read
                // here without a DBNull check, so a NULL throws in this set.
                if (reader.NextResult())
                {
                    while (reader != null && reader.Read())
                    {
                        string vIN = reader.GetString(reader.GetOrdinal("VIN_I"));
                        oldVehicleBase.setVin(vIN);

                        int unladenWeight = reader.GetInt32(reader.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldVehicleBase.setUnladenWeight(unladenWeight);

                        oldVehicleBase.setNewTire(reader.GetString(reader.GetOrdinal("NEW_TIRE_F")));
                        oldVehicleBase.setNumberOfTire(reader.GetInt16(reader.GetOrdinal("NUMBER_OF_TIRE")));

                        string fuelType = reader.GetString(reader.GetOrdinal("FUEL_TYPE_I"));
                        oldVehicleBase.setFuelType(fuelType);

                        // MODEL_CCYY is read as a string and parsed with Convert.ToInt32. A
                        // non-numeric value throws FormatException, which the generic handler
                        // wraps.
                        int modelYear = Convert.ToInt32(reader.GetString(reader.GetOrdinal("MODEL_CCYY")));
                        oldVehicleBase.setModelYear(modelYear);

                        int axels = Convert.ToInt32(reader.GetInt16(reader.GetOrdinal("AXLES_Q")));
                        oldVehicleBase.setAxels(axels);

                        string vehiTypeI = reader.GetString(reader.GetOrdinal("BODY_STYLE_I"));
                        setVehicleType(oldVehicleBase, vehiTypeI);

                        int noOfSeats = Convert.ToInt32(reader.GetInt16(reader.GetOrdinal("SEATS_Q")));
                        oldVehicleBase.setSeats(noOfSeats);

                        int cmbAxels = Convert.ToInt32(reader.GetInt16(reader.GetOrdinal("COMBINED_AXLES_Q")));
                        oldVehicleBase.setCombinedAxels(cmbAxels);

                        vehCount++;
                        logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> (VEH_ID : " + vehId + " VIN_I : " + vIN + " UNLADEN_WIGHT_Q : " + unladenWeight + " FUEL_TYPE_IND : " + fuelType + " MODEL_CCYY : " + modelYear +
                            " AXLES_Q : " + axels + " BODY_STYLE_I : " + vehiTypeI + " SEATS_Q : " + noOfSeats + "COMBINED_AXLES_Q :" + cmbAxels + ")");
                    }
                }
                // Third result set: effective date, month count, prices, tax fields and weight
                // group. Tire fields read in the second set are overwritten here, and here
                // NUMBER_OF_TIRE defaults to 0 when NULL.
                if (reader.NextResult())
                {
                    while (reader != null && reader.Read())
                    {
                        DateTime vehSuppEffD = DateTime.MinValue;
                        vehSuppEffD = reader.GetDateTime(Convert.ToInt32(reader.GetOrdinal("VEH_SUPP_EFF_D")));
                        oldVehicleBase.setFeeComputationDate(vehSuppEffD);
                        int effMonth = vehSuppEffD.Month;
                        int effYear = vehSuppEffD.Year;
                        // Months use the non-delete rule from getVehicles. For example, expiry
                        // month 6 of year Y+1 and effective month 3 of year Y gives 16.
                        // getVehicles later replaces this with the new vehicle's count.
                        int months = fleetExpMM + (flteetExpCCYY - effYear) * 12 + 1 - effMonth;

                        oldVehicleBase.setMonths(months);

                        // The factory price is read as a decimal and narrowed to float before it
                        // is stored.
                        float factoryPrice = (float)getDecimalValue(reader, "FACTORY_M");
                        oldVehicleBase.setFactoryPrice(factoryPrice);

                        decimal purchasePrice = reader.GetDecimal(reader.GetOrdinal("PURCHASE_M"));
                        oldVehicleBase.setPurchasePrice((float) purchasePrice);

                        DateTime purchaseDate = reader.GetDateTime(reader.GetOrdinal("PURCHASE_D"));
                        oldVehicleBase.setPurchaseDate(purchaseDate);

                        oldVehicleBase.setNewTire(reader.GetString(reader.GetOrdinal("NEW_TIRE_F")) ?? StringUtils.NO);
                        int noOfTire = reader.IsDBNull(reader.GetOrdinal("NUMBER_OF_TIRE")) ? 0 : reader.GetInt16(reader.GetOrdinal("NUMBER_OF_TIRE"));
                        oldVehicleBase.setNumberOfTire(noOfTire);

                        decimal TRADE_IN_ALLOWANCE_M = !reader.IsDBNull(reader.GetOrdinal("TRADE_IN_ALLOWANCE")) ? reader.GetDecimal(reader.GetOrdinal("TRADE_IN_ALLOWANCE")) : 0;
                        oldVehicleBase.setTradeInAllowance(TRADE_IN_ALLOWANCE_M);

                        String CLAIM_EXEMPT_F = !reader.IsDBNull(reader.GetOrdinal("CLAIM_EXEMPT_F")) ? reader.GetString(reader.GetOrdinal("CLAIM_EXEMPT_F")) : StringUtils.NO;
                        oldVehicleBase.setClaimExemptFlag(CLAIM_EXEMPT_F);

                        String SALES_TAX_NBR = !reader.IsDBNull(reader.GetOrdinal("SALES_TAX_NBR")) ? reader.GetString(reader.GetOrdinal("SALES_TAX_NBR")) : "-";
                        oldVehicleBase.setSalesTaxNumber(SALES_TAX_NBR);

                        int SALES_TAX_EXEMPT = reader.IsDBNull(reader.GetOrdinal("SALES_TAX_EXEMPT")) ? 0 : reader.GetInt16(reader.GetOrdinal("SALES_TAX_EXEMPT"));
                        oldVehicleBase.setSalesTaxExemption(SALES_TAX_EXEMPT);

                        String FORM20_DOC_F = !reader.IsDBNull(reader.GetOrdinal("FORM20_DOC_F")) ? reader.GetString(reader.GetOrdinal("FORM20_DOC_F")) : StringUtils.NO;
                        oldVehicleBase.setForm20DocF(FORM20_DOC_F);

                        String CALCULATE_SALES_TAX_F = !reader.IsDBNull(reader.GetOrdinal("CALCULATE_SALES_TAX_F")) ? reader.GetString(reader.GetOrdinal("CALCULATE_SALES_TAX_F")) : StringUtils.NO;
                        oldVehicleBase.setCalculateSalesTaxF(CALCULATE_SALES_TAX_F);
                        oldVehicleBase.NewPurchaseAmount = !reader.IsDBNull(reader.GetOrdinal("NEW_PURCH_AMT")) ? reader.GetDecimal(reader.GetOrdinal("NEW_PURCH_AMT")) : 0;
                        oldVehicleBase.NewPurchaseDate = getDateTimeValue(reader, "NEW_PURCH_DT");
                        oldVehicleBase.IsOwnerShipChange = !reader.IsDBNull(reader.GetOrdinal("OWNERSHIP_CHANGE_F")) ? reader.GetString(reader.GetOrdinal("OWNERSHIP_CHANGE_F")) : StringUtils.NO;
                        decimal purchasePrice1 = 0;
                        Query pQuery = new Query();
                        pQuery.setInvoiceDate(purchaseDate);
                        purchasePrice1 = purchasePrice;
                        // The CAD purchase price is the purchase amount unchanged, narrowed to
                        // float.
                        oldVehicleBase.setPurchasePriceCad((float)purchasePrice1);

                        int grossWeight = reader.GetInt32(reader.GetOrdinal("GROSS_WEIGHT_Q"));
                        oldVehicleBase.setGrossWeight(grossWeight);

                        short weightGrpNumber = reader.GetInt16(reader.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehicleBase.setWeightGroupNumber(Convert.ToInt32(weightGrpNumber));

                        // The trailer fee year is read for body styles "3S" and "5S" from this
                        // set's BODY_STYLE_IND column. The body style that sets the vehicle type
                        // comes from the second set's BODY_STYLE_I.
                        String vehTypeI = Convert.ToString(reader.GetString(reader.GetOrdinal("BODY_STYLE_IND")));

                        if (vehTypeI.Equals("3S") || vehTypeI.Equals("5S"))
                        {
                            oldVehicleBase.setNextFeeCalcYear(reader["TRL_LST_FEE_CCYY"] == System.DBNull.Value ? "" : reader["TRL_LST_FEE_CCYY"].ToString());
                        }

                        logger.Debug("(getOldVehicles_AMF -->  FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }
            }
            catch (DbException e)
            {
                // As in the other methods, a DbException is rethrown unchanged and any other
                // exception is replaced by a message-only Exception.
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + AMF_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(reader, cmd, conn);
            }
            // The caller owns the returned object. getVehicles then overrides its months and
            // added-date.
            return oldVehicleBase;
        }

        /// <summary>
        /// Builds the pre-transfer vehicle for an add-with-transfer supplement, keyed by service
        /// transaction id. Up to four result sets are read in order: flags and dates, physical
        /// attributes, sticker and price data, and, only when the third set was empty, a fallback
        /// set with the same price fields but no sticker year. A VehicleBase is returned even when
        /// nothing matches.
        /// </summary>
        public override VehicleBase getOldVehicles_ADX(Query query, int srvcTransId)
        {
            logger.Debug("ENTRY");
            VehicleBase oldVehicleBase = null;

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();

            DbParameter[] parameters = null;

            logger.Debug("getOldVehicles_ADX --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " +
                fleetExpMM + " supplementNbr : " + supplementNbr + ")");

            try
            {
                conn = getDatabaseConnectionSql();
                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                int k = 0;
                // The parameter layout follows the same two-mode rule as getOldVehicles_AMF, with
                // srvcTransId in slot 5 instead of a vehicle id.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    k = 8;
                    cmd.CommandText = E_ADX_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[k];
                }
                else
                {
                    k = 7;
                    cmd.CommandText = ADX_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[k];
                }

                for (int i = 0; i < k; i++)
                {
                    parameters[i] = cmd.CreateParameter();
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
                parameters[5].ParameterName = getParameterString("srvcTransId");
                parameters[5].Value = srvcTransId;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    parameters[6].ParameterName = getParameterString("corUid");
                    parameters[6].Value = query.getCorUid();
                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = ParameterDirection.Output;
                    parameters[7].DbType = DbType.Int32;
                }
                else
                {
                    parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[6].Direction = ParameterDirection.Output;
                    parameters[6].DbType = DbType.Int32;
                }

                for (int i = 0; i < k; i++)
                {
                    cmd.Parameters.Add(parameters[i]);
                }
                reader = cmd.ExecuteReader();

                oldVehicleBase = new VehicleBase();

                // First result set. Unlike the AMF lookup, the vehicle id comes from the row,
                // because the caller only knows the service transaction id.
                while (reader != null && reader.Read())
                {
                    int vehId = reader.GetInt32(reader.GetOrdinal("VEH_ID"));
                    String vehicleId = Convert.ToString(vehId);
                    oldVehicleBase.setVehicleId(vehicleId);

                    String vehTypeI = reader.GetString(reader.GetOrdinal("SERVICE_TYPE_I"));
                    oldVehicleBase.setSecondHalfFlag("N");
                    oldVehicleBase.setTrailerBillReceiptDate(Convert.ToDateTime(reader["TRL_FEE_INV_DT"] == System.DBNull.Value ? DateTime.MinValue : reader["TRL_FEE_INV_DT"]));
                    // The effective date gives both the fee computation date and the month count,
                    // using the non-delete rule. getVehicles later replaces both.
                    DateTime vehSuppEffD = reader.GetDateTime(Convert.ToInt32(reader.GetOrdinal("VEH_SUPP_EFF_D")));
                    oldVehicleBase.setFeeComputationDate(vehSuppEffD);
                    int effMonth = vehSuppEffD.Month;
                    int effYear = vehSuppEffD.Year;
                    int months = fleetExpMM + (flteetExpCCYY - effYear) * 12 + 1 - effMonth;
                    oldVehicleBase.setMonths(months);
                    String admF = reader.GetString(reader.GetOrdinal("ADM_F"));
                    oldVehicleBase.setAdmFlag(admF);
                    String calrarioFlag = reader.GetString(reader.GetOrdinal("CALRARIO_F"));
                    oldVehicleBase.setCalrarioFlag(calrarioFlag);
                    String calrarioTrailerFlag = reader.GetString(reader.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehicleBase.setCalrarioTrailerFlag(calrarioTrailerFlag);
                    String ralrorelSpecialTrackIndicator = reader.GetString(reader.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldVehicleBase.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);
                    String coSpecialTruckIndicator = reader.GetString(reader.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehicleBase.setCalrarioSpecialTrackIndicator(coSpecialTruckIndicator);
                    String mcoFlag = reader.GetString(reader.GetOrdinal("MCO_F"));
                    oldVehicleBase.setMcoFlag(mcoFlag);
                    String plateReturnedFlag = reader.GetString(reader.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehicleBase.setPlateReturnedFlag(plateReturnedFlag);
                    DateTime vehSvcTs = reader.GetDateTime(reader.GetOrdinal("VEH_SERVICE_TS"));
                    String personalizedFlag = reader.GetString(reader.GetOrdinal("PERSONALIZED_F"));
                    oldVehicleBase.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = reader.GetString(reader.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehicleBase.setDistinctiveTagFlag(distinctiveTagFlag);
                    string citationFlag = reader.GetString(reader.GetOrdinal("CITATION_F"));
                    oldVehicleBase.setCitationFlag(citationFlag);
                    string changeOwnerFlag = reader.GetString(reader.GetOrdinal("CHNG_OWNER_F"));
                    oldVehicleBase.setChangeOwnerFlag(changeOwnerFlag);
                    if (checkIfExists(reader, "APPRAISED_FAIR_VALUE"))
                    {
                        decimal apprFairVal = getDecimalValue(reader, "APPRAISED_FAIR_VALUE");
                        oldVehicleBase.setAppraisedFairValue(apprFairVal);
                    }
                    if (checkIfExists(reader, "APPRAISED_DT"))
                    {
                        DateTime apprDt = getDateTimeValue(reader, "APPRAISED_DT");
                        oldVehicleBase.setAppraisedDate(apprDt);
                    }
                    string replaceTag = "N";
                    string newPlateFlag = reader.GetString(reader.GetOrdinal("NEW_PLATE_F"));
                    string xferPltTp = reader.GetString(reader.GetOrdinal("XFR_PLATE_TYPE"));
                    string xferPltNbr = reader.GetString(reader.GetOrdinal("XFR_PLATE_NBR"));
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") && xferPltNbr != null && xferPltNbr.Length > 0 && xferPltTp != null && xferPltTp.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    oldVehicleBase.setReplaceTag(replaceTag);

                    string penaltyFlag = "N";
                    oldVehicleBase.setPenaltyFlag(penaltyFlag);
                    logger.Debug("getOldVehicles_ADX -->  SERVICE_TYPE_I : " + vehTypeI + " VEH_SUPP_EFF_D :  CALRARIO_F : " +
                        calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrailerFlag + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrackIndicator + " MCO_F : "
                        + mcoFlag + " PLATE_RETURNED_F : " + plateReturnedFlag + " PERSONALIZED_F : " + personalizedFlag + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                        + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + changeOwnerFlag + " NEW_PLATE_F : " + newPlateFlag + " XFR_PLATE_TYPE : "
                        + xferPltTp + " XFR_PLATE_NBR : " + xferPltNbr + " )");
                }

                int vehCount = 0;
                // Second result set: physical attributes. The VEH_ID read here is not compared
                // with the one from the first set.
                if (reader.NextResult())
                {
                    while (reader != null && reader.Read())
                    {
                        int vehId = reader.GetInt32(reader.GetOrdinal("VEH_ID"));

                        string vIN = reader.GetString(reader.GetOrdinal("VIN_I"));
                        oldVehicleBase.setVin(vIN);
                        int unladenWeight = reader.GetInt32(reader.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldVehicleBase.setUnladenWeight(unladenWeight);

                        String fuelType = Convert.ToString(reader.GetString(reader.GetOrdinal("FUEL_TYPE_I")));
                        oldVehicleBase.setFuelType(fuelType);
                        int modelYear = Convert.ToInt32(reader.GetString(reader.GetOrdinal("MODEL_CCYY")));
                        oldVehicleBase.setModelYear(modelYear);
                        // The indexer returns an object. Convert.ToInt32 accepts any numeric
                        // column type but throws InvalidCastException on DBNull.
                        int axels = Convert.ToInt32(reader["AXLES_Q"]);
                        oldVehicleBase.setAxels(axels);
                        String vehiTypeI = Convert.ToString(reader.GetString(reader.GetOrdinal("BODY_STYLE_I")));
                        setVehicleType(oldVehicleBase, vehiTypeI);
                        int noOfSeats = Convert.ToInt32(reader["SEATS_Q"]);
                        oldVehicleBase.setSeats(noOfSeats);
                        int cmbAxels = Convert.ToInt32(reader["COMBINED_AXLES_Q"]);
                        oldVehicleBase.setCombinedAxels(cmbAxels);
                        vehCount++;
                    }
                }
                // Records whether the third set produced any row. That decides whether the
                // fallback set is consumed.
                Boolean isStcImported = false;
                // Third result set: sticker year plus weight group, prices, purchase date and
                // out-of-state date. Both dates are truncated to midnight.
                if (reader.NextResult())
                {
                    while (reader != null && reader.Read())
                    {
                        isStcImported = true;
                        oldVehicleBase.setStickerCCYY(reader["STKR_CCYY"] == System.DBNull.Value ? "" : reader["STKR_CCYY"].ToString());
                        int vehId = reader.GetInt32(reader.GetOrdinal("VEH_ID"));
                        short weightGrpNumber = reader.GetInt16(reader.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehicleBase.setWeightGroupNumber(Convert.ToInt32(weightGrpNumber));
                        decimal factoryPrice = getDecimalValue(reader, "FACTORY_M");
                        oldVehicleBase.setFactoryPrice((double)factoryPrice);
                        decimal purchasePrice = reader.GetDecimal(reader.GetOrdinal("PURCHASE_M"));
                        oldVehicleBase.setPurchasePrice((float)purchasePrice);
                        DateTime purchaseDate = reader.GetDateTime(reader.GetOrdinal("PURCHASE_D"));
                        oldVehicleBase.setPurchaseDate(purchaseDate.Date);
                        // A NULL out-of-state date becomes DateTime.MinValue. Its Date part is
                        // still MinValue.
                        DateTime outOfStateDt = reader["OUT_OF_STATE_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["OUT_OF_STATE_DT"]);
                        oldVehicleBase.setOutOfStateDate(outOfStateDt.Date);

                        DateTime purchaseDateCad = purchaseDate;
                        decimal purchasePriceCad = 0;
                        Query pQuery = new Query();
                        pQuery.setInvoiceDate(purchaseDateCad);
                        purchasePriceCad = purchasePrice;
                        oldVehicleBase.setPurchasePriceCad((float)purchasePriceCad);

                        int grossWeight = getIntValue(reader, "GROSS_WEIGHT_Q");
                        oldVehicleBase.setGrossWeight(grossWeight);
                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehId + " FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }
                // The fourth result set is read only when the third had no rows. If the third had
                // rows, any fourth set is left unread and discarded when the reader closes.
                if (!isStcImported)
                {
                    if (reader.NextResult())
                    {
                        while (reader != null && reader.Read())
                        {
                            isStcImported = true;
                            int vehId = reader.GetInt32(reader.GetOrdinal("VEH_ID"));
                            short weightGrpNumber = reader.GetInt16(reader.GetOrdinal("WEIGHT_GROUP_NBR"));
                            oldVehicleBase.setWeightGroupNumber(Convert.ToInt32(weightGrpNumber));
                            decimal factoryPrice = getDecimalValue(reader, "FACTORY_M");
                            oldVehicleBase.setFactoryPrice((double)factoryPrice);
                            decimal purchasePrice = reader.GetDecimal(reader.GetOrdinal("PURCHASE_M"));
                            oldVehicleBase.setPurchasePrice((float)purchasePrice);
                            DateTime purchaseDate = reader.GetDateTime(reader.GetOrdinal("PURCHASE_D"));
                            oldVehicleBase.setPurchaseDate(purchaseDate.Date);
                            DateTime outOfStateDt = reader["OUT_OF_STATE_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["OUT_OF_STATE_DT"]);
                            oldVehicleBase.setOutOfStateDate(outOfStateDt.Date);

                            DateTime purchaseDateCad = purchaseDate;
                            decimal purchasePriceCad = 0;
                            Query pQuery = new Query();
                            pQuery.setInvoiceDate(purchaseDateCad);
                            purchasePriceCad = purchasePrice;
                            oldVehicleBase.setPurchasePriceCad((float)purchasePriceCad);

                            int grossWeight = getIntValue(reader, "GROSS_WEIGHT_Q");
                            oldVehicleBase.setGrossWeight(grossWeight);
                            logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehId + " FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                        }
                    }
                }
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + ADX_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(reader, cmd, conn);
            }
            // The returned object may have only the fields of the sets that had rows.
            return oldVehicleBase;
        }
        #endregion

        /// <summary>
        /// Writes one vehicle fee record through the stored procedure named by
        /// MCSFeeDriverDAOSql.INSERTVEHICLEFEE. The vehicle ids travel as a single delimited
        /// string, so one call can cover several vehicles for one jurisdiction.
        /// </summary>
        public override int logVehicleFee(VehicleFeeRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeRecord --> " + record);
            Query query = record.getQuery();
            int recordsAffected = 0;

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                // The procedure name comes from MCSFeeDriverDAOSql rather than from this class's
                // fields.
                cmd.CommandText = MCSFeeDriverDAOSql.INSERTVEHICLEFEE;
                // There are 14 slots: 13 inputs followed by the OUT_SQLCODE output. The count must
                // equal the number of PopulateDBParameter calls.
                DbParameter[] parameters = CreateDBParameter(cmd, 14);
                int var = 0;
                PopulateDBParameter(parameters[var++], "qid", query.getQueryId());
                PopulateDBParameter(parameters[var++], "carrAcctNum", query.getCarrierAccountNumber());
                // Fleet number, expiry year, expiry month and supplement number are narrowed to
                // Int16. A value above 32767 throws OverflowException, which the generic handler
                // turns into a message-only Exception.
                PopulateDBParameter(parameters[var++], "fltNbr", Convert.ToInt16(query.getFleetNumber()));
                PopulateDBParameter(parameters[var++], "fleetExpCCYY", Convert.ToInt16(query.getRegYear()));
                PopulateDBParameter(parameters[var++], "fleetExpMM", Convert.ToInt16(query.getRegMonth()));
                PopulateDBParameter(parameters[var++], "supNbr", Convert.ToInt16(query.getSupplementNumber()));
                // The vehicle ids are joined with '|' into one string, so the procedure receives
                // every vehicle in a single input parameter.
                PopulateDBParameter(parameters[var++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));
                PopulateDBParameter(parameters[var++], "juris", record.getJurisdiction());
                // The four amounts are converted to decimal before binding, so they reach the
                // procedure as exact decimal values.
                PopulateDBParameter(parameters[var++], "fee_m", Convert.ToDecimal(record.getFeeAmount()));
                PopulateDBParameter(parameters[var++], "vech_full_m", Convert.ToDecimal(record.getVehFullAmount()));
                PopulateDBParameter(parameters[var++], "credit_m", Convert.ToDecimal(record.getCreditAmount()));
                PopulateDBParameter(parameters[var++], "credit_excess_m", Convert.ToDecimal(record.getCreditExcessAmount()));
                PopulateDBParameter(parameters[var++], "lastUpdtUserId", "FeeCalc");
                PopulateDBParameterForOutput(parameters[var++], "OUT_SQLCODE", DbType.Int32);

                cmd.Parameters.AddRange(parameters);
                // For a stored procedure this is the row count SQL Server reports. If the
                // procedure turns row counting off, the count is -1.
                recordsAffected = cmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + recordsAffected);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.INSERTVEHICLEFEE);
            }
            finally
            {
                disConnect(null, cmd, conn);
            }

            logger.Debug(MCSFeeDriverDAOSql.INSERTVEHICLEFEE + " :: " + recordsAffected);
            logger.Debug("EXIT");
            return recordsAffected;
        }

        #region Title Change
        /// <summary>
        /// Reports whether the title number changed for one vehicle in this supplement compared
        /// with the previous supplement. It runs IS_TITLE_CHANGED as inline SQL with six named
        /// parameters and returns false when no row comes back or RESULT is anything other than 1.
        /// </summary>
        public override Boolean isTitleChanged(Query query, string vehId)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            Boolean isTitleChange = false;

            logger.Debug("isTitleChanged --> (Account Number" + query.getCarrierAccountNumber() +
                "fleetNumber" + query.getFleetNumber() + "flteetExpCCYY : " + query.getRegYear() +
                "flteetExpMm : " + query.getRegMonth() + "supNbr : " + query.getSupplementNumber() +
                "vehId : " + vehId + ")");

            try
            {
                // Six parameters match the six distinct names used in IS_TITLE_CHANGED. Each name
                // is bound once even though the SQL refers to it several times.
                int k = 6;
                conn = getDatabaseConnectionSql();
                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = IS_TITLE_CHANGED;
                DbParameter[] parameters = null;
                parameters = new DbParameter[k];
                int i;
                for (i = 0; i < k; i++)
                {
                    parameters[i] = cmd.CreateParameter();
                }
                // The index is reset after creation and advanced by the post-increments below. The
                // last assignment has no increment because vehId is the final slot.
                i = 0;
                parameters[i].ParameterName = getParameterString("accountNbr");
                parameters[i++].Value = query.getCarrierAccountNumber();
                parameters[i].ParameterName = getParameterString("flNbr");
                parameters[i++].Value = query.getFleetNumber();
                parameters[i].ParameterName = getParameterString("flYear");
                parameters[i++].Value = query.getRegYear();
                parameters[i].ParameterName = getParameterString("flMonth");
                parameters[i++].Value = query.getRegMonth();
                parameters[i].ParameterName = getParameterString("supNbr");
                parameters[i++].Value = query.getSupplementNumber();
                parameters[i].ParameterName = getParameterString("vehId");
                // vehId is bound as the string it was passed as. SQL Server converts it when
                // comparing with veh_id.
                parameters[i].Value = vehId;

                for (i = 0; i < k; i++)
                    cmd.Parameters.Add(parameters[i]);

                reader = cmd.ExecuteReader();

                // The SELECT always yields exactly one row. The false default matters only when
                // the reader returns nothing.
                if (reader != null && reader.Read())
                {
                    // Only a RESULT of exactly 1 counts as a change. A 0 from the ELSE branch,
                    // including the no-earlier-supplement case, gives false.
                    isTitleChange = getIntValue(reader, "RESULT") == 1;
                    logger.Debug("isTitleChanged --> (isTitleChange : " + isTitleChange + " )");
                }

            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // If the connection fails before cmd is created, cmd is null here, so the message
                // falls back to the query text itself.
                throw new Exception("Exception while executing the query :: " + (cmd != null ? cmd.CommandText : IS_TITLE_CHANGED));
            }
            finally
            {
                disConnect(reader, cmd, conn);
            }

            return isTitleChange;
        }
        #endregion

        #region Get City Tax Rate
        /// <summary>
        /// Returns the first matching city or county tax rate for the vehicle's registration, or 0
        /// when no rate row matches. It runs one of two inline queries, chosen by fee computation
        /// type, through ExecuteScalar.
        /// </summary>
        public override decimal getCityTaxRate(Query query, string vehId)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            decimal cityTaxRate = 0;

            // Only this literal text is logged. The key values are not included.
            logger.Debug("getCityTaxRate --> (Account Number)");

            try
            {
                int k = 6;
                conn = getDatabaseConnectionSql();
                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;

                DbParameter[] parameters = null;

                // Only ERROR_CORRECTION switches to the correction registration table. AUDIT uses
                // the regular query, unlike the other lookups here, which treat both modes alike.
                if (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION))
                {
                    cmd.CommandText = GET_CITY_TAX_RATE_E;
                }
                else
                {
                    cmd.CommandText = GET_CITY_TAX_RATE;
                }


                // The same six named parameters as isTitleChanged, bound in the same order,
                // matching the names used in both tax-rate queries.
                parameters = new DbParameter[k];
                int i;
                for (i = 0; i < k; i++)
                {
                    parameters[i] = cmd.CreateParameter();
                }
                i = 0;
                parameters[i].ParameterName = getParameterString("accountNbr");
                parameters[i++].Value = query.getCarrierAccountNumber();
                parameters[i].ParameterName = getParameterString("flNbr");
                parameters[i++].Value = query.getFleetNumber();
                parameters[i].ParameterName = getParameterString("flYear");
                parameters[i++].Value = query.getRegYear();
                parameters[i].ParameterName = getParameterString("flMonth");
                parameters[i++].Value = query.getRegMonth();
                parameters[i].ParameterName = getParameterString("supNbr");
                parameters[i++].Value = query.getSupplementNumber();
                parameters[i].ParameterName = getParameterString("vehId");
                parameters[i].Value = vehId;

                for (i = 0; i < k; i++)
                    cmd.Parameters.Add(parameters[i]);

                // ExecuteScalar returns null when no row matches, and Convert.ToDecimal turns null
                // into 0. A NULL TAX_RATE comes back as DBNull, which throws InvalidCastException
                // and is wrapped by the generic handler.
                cityTaxRate = Convert.ToDecimal(cmd.ExecuteScalar());

               
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + (cmd != null ? cmd.CommandText : GET_CITY_TAX_RATE));
            }
            finally
            {
                // No reader is opened on this path, so reader is still null and only the command
                // and connection need releasing.
                disConnect(reader, cmd, conn);
            }

            // The default of 0 is returned only when ExecuteScalar finds no row, because every
            // failure path throws instead.
            return cityTaxRate;
        }
        #endregion
    }
}
