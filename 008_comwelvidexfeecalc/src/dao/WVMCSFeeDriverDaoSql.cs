/*
 * Reads and writes the SQL Server rows behind vehicle fee calculation. It inserts special and base
 * fees, reads county credit, remaining weight fee and county plate expiry of a vehicle supplement,
 * updates its consumed county credit, and turns stored-procedure result sets into VehicleFee and
 * VehicleBase objects. Most operations have a plain form and an error-correction or audit form
 * that targets the COR tables with COR_UID as an extra key. getVehicles is the main read path: it
 * picks a procedure from fee computation type and supplement type, builds one VehicleFee per row,
 * hands fleet transfers and renewals to getVehicles_FTF, and fills some old vehicles through
 * getOldVehicles_AMF or getOldVehicles_ADX.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;

using Fees.com.welvidex.feecalc.busobj;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// Every field is static, so instances hold no state of their own. Each public method takes a
    /// connection from getDatabaseConnectionSql, runs one command or stored procedure, and releases
    /// the reader, command and connection through disConnect in its finally block, so no connection
    /// outlives a call. The nested calls that getVehicles makes for audit fee lists and old
    /// vehicles each open their own connection while the outer reader is still open.
    /// </summary>
    public class WVMCSFeeDriverDaoSql : MTMCSFeeDriverDaoSql
    {
        /// <summary>
        /// Shared by every instance. The methods log key values and command text at debug level,
        /// DbException stack traces at error level and other exceptions at warning level, then
        /// rethrow.
        /// </summary>
        private static readonly ILog logger =
           LogFactory.GetLogger(typeof(WVMCSFeeDriverDaoSql));
        /// <summary>
        /// Plain-text insert of one special fee row into MCS_IR_VEH_SPCL_FEES, run by
        /// logVehicleSpecialFee. Values are bound only through the twelve named placeholders, so
        /// the names that method passes to getParameterString must stay identical to these;
        /// renaming one side alone leaves a placeholder unbound and the insert fails.
        /// </summary>
        private static string INSERTVEHICLESPECIALFEE =
          @"INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SPCL_FEES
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
                         @v_current_timestamp,
                         @lastUpdtUserId);";
        /// <summary>
        /// Stored procedures called by logVehicleBaseFee and logVehicleCorBaseFee. The names are
        /// qualified with BasicDao.SCHEMA_TRANS when the class is first used, and the parameter
        /// names those methods build must match each procedure's own declaration.
        /// </summary>
        private static string INSERTVEHICLEBASEFEE = BasicDao.SCHEMA_TRANS + @".INSERTVEHICLEBASEFEE";
        private static string INSERTVEHICLECORBASEFEE = BasicDao.SCHEMA_TRANS + @".INSERTVEHICLECORBASEFEE";
        /// <summary>
        /// Vehicle-reading procedures chosen by getVehicles. The three names with an _E suffix are
        /// used when the fee computation type is AUDIT or ERROR_CORRECTION and take a corUid
        /// argument ahead of OUT_SQLCODE; the plain ones take one argument fewer. These fields are
        /// protected and not readonly, so a subclass can read or reassign them.
        /// </summary>
        protected static String E_ADJ_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_ADJ_E";
        protected static String E_CHC_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_CHC_E";
        protected static String E_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_E";
        protected static String ADJ_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_ADJ";
        protected static String CHC_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_CHC";
        protected static String VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES";
        /// <summary>
        /// Fleet transfer procedures used by getVehicles_FTF. There the _E variant is chosen only
        /// for AUDIT, so an ERROR_CORRECTION query that reaches that method runs the plain
        /// procedure.
        /// </summary>
        protected static String FTF_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_FTF";
        protected static String E_FTF_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_FTF_E";
        /// <summary>
        /// Old-vehicle procedures for amendments, used by getOldVehicles_AMF. For AUDIT or
        /// ERROR_CORRECTION the choice between the two _E names depends on whether the query's EOD
        /// level equals vehicle; other fee computation types use the plain name.
        /// </summary>
        protected static String E_AMF_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF_E";
        protected static String E_AMF_OLD_VEHICLE_INFO_AUDIT = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF_E_AUD";
        protected static String AMF_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF";
        /// <summary>
        /// Old-vehicle procedures for an add with transfer, used by getOldVehicles_ADX, which looks
        /// the vehicle up by service transaction ID rather than by vehicle ID.
        /// </summary>
        protected static String E_ADX_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_ADX_E";
        protected static String ADX_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_ADX";
        #region SQL Queries

        /// <summary>
        /// Returns every original special fee row of one vehicle in one jurisdiction under a
        /// COR_UID, for all fee types at once. getPreviouslyCalcSpecialFeesForECorrOrAudit turns
        /// each row into a SpecialFeeObj.
        /// </summary>
        private static string SQL_GET_COR_ORI_VEH_SPECIAL_FEES =
          @"SELECT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, COR_UID, SUP_NBR, VEH_ID, JUR, FEE_TYPE, IRP_FEE_M, CREDIT_M
                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SPCL_FEES
                WHERE  ACCOUNT_NBR = @IN_AC_NO
                       AND FL_NBR = @IN_FL_NO
                       AND FL_EXP_CCYY = @IN_FL_YY
                       AND FL_EXP_MM = @IN_FL_MM
                       AND COR_UID = @IN_CORUID
                       AND SUP_NBR = @IN_SUP_NO
                       AND VEH_ID = @IN_VEH_ID
                       AND JUR = @IN_JUR; ";
        /// <summary>
        /// Copies all original special fee rows of one vehicle under a COR_UID into
        /// MCS_IR_COR_VEH_SPCL_FEES, across every jurisdiction, since no JUR filter is applied.
        /// Each copy carries a fee of 0 and a credit equal to the original fee minus its credit, so
        /// an original fee of 50 with 10 credited becomes a row with fee 0 and credit 40.
        /// LAST_UPD_TS and LAST_UPD_USERID are copied from the original rows rather than set to the
        /// current time and user.
        /// </summary>
        private static string EU_TRNASFER_VEHICLE_SPECIAL_FEE =
          @"INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SPCL_FEES (ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,FEE_TYPE,IRP_FEE_M,CREDIT_M,LAST_UPD_TS,LAST_UPD_USERID)( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,FEE_TYPE,0,IRP_FEE_M-CREDIT_M,LAST_UPD_TS,LAST_UPD_USERID FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SPCL_FEES WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";
        /// <summary>
        /// Same column list as INSERTVEHICLESPECIALFEE, but aimed at the COR table with COR_UID as
        /// the fifth column. It is run by logVehicleErrorCorrectionAuditSpecialFee, whose thirteen
        /// parameter names must match these placeholders.
        /// </summary>
        private static string E_INSERTVEHICLESPECIALFEE =
         @"INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SPCL_FEES
                        (ACCOUNT_NBR,
                         FL_NBR,
                         FL_EXP_CCYY,
                         FL_EXP_MM,
                         COR_UID,
                         SUP_NBR,
                         VEH_ID,
                         JUR,
                         FEE_TYPE,
                         IRP_FEE_M,
                         CREDIT_M,
                         LAST_UPD_TS,
                         LAST_UPD_USERID)
            VALUES      (@carrAcctNum,
                         @fltNbr,
                         @fleetExpCCYY,
                         @fleetExpMM,
                         @in_corUid,
                         @supNbr,
                         @vehicleId,
                         @juris,
                         @feeType,
                         @fee_m,
                         @credit_m,
                         @v_current_timestamp,
                         @lastUpdtUserId);";

        /// <summary>
        /// Counts the COR special fee rows that match the full key including fee type, so the
        /// result is 0 when no such row exists. getCorVehSpecialFeesCount reads it through
        /// ExecuteScalar.
        /// </summary>
        private static string SQL_GET_COR_VEH_SPECIAL_FEES_COUNT =
         @"SELECT Count(1)
                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SPCL_FEES
                WHERE  ACCOUNT_NBR = @IN_AC_NO
                       AND FL_NBR = @IN_FL_NO
                       AND FL_EXP_CCYY = @IN_FL_YY
                       AND FL_EXP_MM = @IN_FL_MM
                       AND COR_UID = @IN_CORUID
                       AND SUP_NBR = @IN_SUP_NO
                       AND VEH_ID = @IN_VEH_ID
                       AND JUR = @IN_JUR
                       AND FEE_TYPE = @IN_FEE_TYPE;";
        private static string SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES =
         @"UPDATE " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SPCL_FEES
                SET    CREDIT_M = CREDIT_M + @v_previousFee
                WHERE  ACCOUNT_NBR = @IN_AC_NO
                       AND FL_NBR = @IN_FL_NO
                       AND FL_EXP_MM = @IN_FL_MM
                       AND FL_EXP_CCYY = @IN_FL_YY
                       AND COR_UID = @IN_CORUID
                       AND SUP_NBR = @IN_SUP_NO
                       AND VEH_ID = @IN_VEH_ID
                       AND JUR = @IN_JUR
                       AND FEE_TYPE = @IN_FEE_TYPE; ";
        /// <summary>
        /// Creates one COR special fee row entirely from parameters.
        /// insertCorVehSpecialFeesForOriginalFees supplies 0 as the fee and the previous fee as the
        /// credit, along with its own timestamp and user ID.
        /// </summary>
        private static string SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES =
         @"INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SPCL_FEES
                            (ACCOUNT_NBR,
                             FL_NBR,
                             FL_EXP_CCYY,
                             FL_EXP_MM,
                             COR_UID,
                             SUP_NBR,
                             VEH_ID,
                             JUR,
                             FEE_TYPE,
                             IRP_FEE_M,
                             CREDIT_M,
                             LAST_UPD_TS,
                             LAST_UPD_USERID)
                VALUES      ( @IN_AC_NO,
                              @IN_FL_NO,
                              @IN_FL_YY,
                              @IN_FL_MM,
                              @IN_CORUID,
                              @IN_SUP_NO,
                              @IN_VEH_ID,
                              @IN_JUR,
                              @IN_FEE_TYPE,
                              @IN_IRP_FEE_M,
                              @IN_PREVIOUS_FEE,
                              @IN_LAST_UPD_TS,
                              @IN_LAST_UPD_USERID); ";
        /// <summary>
        /// Copies the original base fee rows of one vehicle under a COR_UID into
        /// MCS_IR_COR_BASE_VEH_FEES. Each fee component is set to 0 and its credit to the original
        /// fee minus the original credit, with WEIGHT_EXCESS_CREDIT_M set to 0. For example, BASE_M
        /// 100 with BASE_CREDIT_M 30 becomes BASE_M 0 and BASE_CREDIT_M 70, and the weight, age and
        /// light-vehicle pairs are treated the same way. The remaining columns, including OFFICE_ID
        /// and the timestamps, are copied unchanged.
        /// </summary>
        private static string EU_TRNASFER_BASE_VEHICLE_FEE = @"INSERT INTO " + BasicDao.SCHEMA_TRANS + @".[MCS_IR_COR_BASE_VEH_FEES]
                    ([ACCOUNT_NBR],
             [FL_NBR],
             [FL_EXP_CCYY],
             [FL_EXP_MM],
             [SUP_NBR],
             [VEH_ID],
             [COR_UID],
             [LAST_UPD_TS],
             [LAST_UPD_USERID],
             [OFFICE_ID],
             [BASE_M],
             [BASE_CREDIT_M],
             [WEIGHT_FEE_M],
             [WEIGHT_CREDIT_M],
             [AGE_FEE_M],
             [AGE_CREDIT_M],
             [LIGHT_VEH_FEE_M],
             [LIGHT_VEH_CREDIT_M],
             [WEIGHT_EXCESS_CREDIT_M])
        ( SELECT [ACCOUNT_NBR],
        [FL_NBR],
        [FL_EXP_CCYY],
        [FL_EXP_MM],
        [SUP_NBR],
        [VEH_ID],
        [COR_UID],
        [LAST_UPD_TS],
        [LAST_UPD_USERID],
        [OFFICE_ID],
        0,
        [BASE_M] - [BASE_CREDIT_M],
        0,
        [WEIGHT_FEE_M] - [WEIGHT_CREDIT_M],
        0,
        [AGE_FEE_M] - [AGE_CREDIT_M],
        0,
        [LIGHT_VEH_FEE_M] - [LIGHT_VEH_CREDIT_M],
        0
        FROM " + BasicDao.SCHEMA_TRANS + @".[MCS_IR_COR_ORI_BASE_VEH_FEES] WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";
        #endregion

        /// <summary>
        /// Adds a named parameter with the given value to the command.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        private void addQueryParameter(DbCommand command, String name, object value)
        {
            // No DbType is set, so the provider infers the database type from the value's runtime
            // type, which is an int or a decimal for the callers here. The name goes through
            // getParameterString in the same way as in the methods that fill parameter arrays by
            // hand.
            DbParameter commandParam = command.CreateParameter();
            commandParam.ParameterName = getParameterString(name);
            commandParam.Value = value;
            command.Parameters.Add(commandParam);
        }

        /// <summary>
        /// This method is used to log Vehicle Special Fee
        /// </summary>
        /// <param name="query"></param>
        /// <param name="vehicleId"></param>
        /// <param name="jur"></param>
        /// <param name="feeType"></param>
        /// <param name="feeM"></param>
        /// <param name="creditM"></param>
        /// <param name="excessCreditM"></param>
        /// <returns></returns>
        public override int logVehicleSpecialFee(Query query, int vehicleId, String jur, String feeType, double feeM, double creditM, double excessCreditM)
        {
            // Writes exactly one row per call and returns ExecuteNonQuery's affected-row count,
            // which is 1 when the insert succeeds. The key columns come from the query's account,
            // fleet, registration year and month and supplement number; the caller supplies the
            // vehicle, jurisdiction, fee type and amounts.
            logger.Debug("Entering logVehicleSpecialFee()");
            logger.Debug(String.Format("Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Vehicle Id: {5}, Jur: {6}, Fee Type: {7}, Fee M: {8}, Credit M: {9}",
                                            query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(),
                                            vehicleId, jur, feeType, feeM, creditM));
            int result = 0;
            DbConnection conn = null;
            DbCommand command = null;
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = INSERTVEHICLESPECIALFEE;
                // All twelve parameters are created first and then filled. Their array position
                // means nothing to the database, because each is matched to a placeholder by name.
                // Adding a column therefore means changing the array size, both loop bounds and
                // the SQL text together.
                DbParameter[] commandParams = new DbParameter[12];
                for (int i = 0; i < 12; i++)
                { commandParams[i] = command.CreateParameter(); }

                commandParams[0].ParameterName = getParameterString("carrAcctNum");
                commandParams[0].Value = query.getCarrierAccountNumber();
                commandParams[1].ParameterName = getParameterString("fltNbr");
                commandParams[1].Value = query.getFleetNumber();
                commandParams[2].ParameterName = getParameterString("fleetExpCCYY");
                commandParams[2].Value = query.getRegYear();
                commandParams[3].ParameterName = getParameterString("fleetExpMM");
                commandParams[3].Value = query.getRegMonth();
                commandParams[4].ParameterName = getParameterString("supNbr");
                commandParams[4].Value = query.getSupplementNumber();
                commandParams[5].ParameterName = getParameterString("vehicleId");
                commandParams[5].Value = vehicleId;
                commandParams[6].ParameterName = getParameterString("juris");
                commandParams[6].Value = jur;
                commandParams[7].ParameterName = getParameterString("feeType");
                commandParams[7].Value = feeType;
                commandParams[8].ParameterName = getParameterString("fee_m");
                commandParams[8].Value = feeM;
                commandParams[9].ParameterName = getParameterString("credit_m");
                commandParams[9].Value = creditM;
                commandParams[10].ParameterName = getParameterString("v_current_timestamp");
                // The timestamp is the application server's local clock at the moment of the call,
                // not the database server's time.
                commandParams[10].Value = DateTime.Now;
                commandParams[11].ParameterName = getParameterString("lastUpdtUserId");
                // The inserts in this class that set the user ID pass the fixed value FeeCalc
                // rather than a caller-supplied one.
                commandParams[11].Value = "FeeCalc";

                for (int i = 0; i < 12; i++)
                { command.Parameters.Add(commandParams[i]); }

                result = command.ExecuteNonQuery();

                logger.Debug("Query Result = " + result.ToString());
            }
            catch (DbException sqlEx)
            {
                // Database errors are logged with their stack trace and rethrown as the same
                // DbException, so callers can still catch the provider's exception type.
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                // Any other failure, such as a conversion error while building parameters, is
                // logged and replaced by a plain Exception whose message carries the command text.
                // The original exception is kept only in the log, not as an inner exception.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLESPECIALFEE);
            }
            finally
            {
                // Runs on success and failure alike, so the connection is released even when the
                // insert throws. The null stands for the reader, which a non-query command never
                // opens.
                disConnect(null, command, conn);
            }
            logger.Debug(INSERTVEHICLESPECIALFEE + " :: " + result.ToString());
            logger.Debug("Exiting logVehicleSpecialFee()");
            return result;
        }

        /// <summary>
        /// This method is used to log Vehicle Base Fee
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public override int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            // The query held by the record supplies the key columns and the query ID; the fee
            // amounts come from the record itself.
            Query query = record.getQuery();
            int result = 0;
            DbConnection conn = null;
            DbCommand command = null;
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                // Runs as a stored procedure, so the parameter names, not their order, have to
                // match the procedure's declaration.
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = INSERTVEHICLEBASEFEE;
                DbParameter[] commandParams = new DbParameter[22];
                for (int i = 0; i < 22; i++)
                { commandParams[i] = command.CreateParameter(); }

                commandParams[0].ParameterName = getParameterString("qid");
                // The query ID is passed only to this procedure; INSERTVEHICLECORBASEFEE receives
                // COR_UID instead and has no qid argument.
                commandParams[0].Value = query.getQueryId();
                commandParams[1].ParameterName = getParameterString("carrAcctNum");
                commandParams[1].Value = query.getCarrierAccountNumber();
                commandParams[2].ParameterName = getParameterString("fltNbr");
                commandParams[2].Value = query.getFleetNumber();
                commandParams[3].ParameterName = getParameterString("fleetExpCCYY");
                commandParams[3].Value = query.getRegYear();
                commandParams[4].ParameterName = getParameterString("fleetExpMM");
                commandParams[4].Value = query.getRegMonth();
                commandParams[5].ParameterName = getParameterString("supNbr");
                commandParams[5].Value = query.getSupplementNumber();
                commandParams[6].ParameterName = getParameterString("in_vinlist");
                // All vehicle IDs of the record go out as one string, built by getListAsString
                // with '|' as the separator, so a single call carries the whole list to the
                // procedure.
                commandParams[6].Value = getListAsString(record.getVehicleIds(), '|');
                commandParams[7].ParameterName = getParameterString("WEIGHT_FEE_M");
                // The base amount is split in two: WEIGHT_FEE_M gets the rounded base minus the
                // rounded tax, and BASE_M below gets the rounded tax. Each double is cast to
                // decimal and rounded to two places, midpoint away from zero, before the
                // subtraction, so the two parts always add up to the rounded base. For a base of
                // 120.005 and a tax of 20.125, WEIGHT_FEE_M is 120.01 minus 20.13, which is 99.88,
                // and BASE_M is 20.13.
                commandParams[7].Value = decimal.Round((decimal)record.getBaseM(), 2, MidpointRounding.AwayFromZero) - decimal.Round((decimal)record.TaxM, 2, MidpointRounding.AwayFromZero);
                commandParams[8].ParameterName = getParameterString("TRAILER_FEE_F");
                // A null trailer fee flag is sent as an empty string, so the procedure always
                // receives a string value.
                commandParams[8].Value = record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag();
                commandParams[9].ParameterName = getParameterString("PERMIT_CRD_FEE_M");
                // Permit credit and ad valorem tax are always sent as 0.0 from this method,
                // whatever the record holds.
                commandParams[9].Value = 0.0;
                commandParams[10].ParameterName = getParameterString("ADVALOREM_TAX_M");
                commandParams[10].Value = 0.0;
                commandParams[11].ParameterName = getParameterString("BASE_M");
                // Carries the rounded tax, which is the complement of WEIGHT_FEE_M above.
                commandParams[11].Value = decimal.Round((decimal)record.TaxM, 2, MidpointRounding.AwayFromZero);
                commandParams[12].ParameterName = getParameterString("BASE_EXTRA_M");
                // BASE_EXTRA_M takes the record's extra county registration credit, rounded the
                // same way; the COR variant always sends 0 for this column.
                commandParams[12].Value = decimal.Round((decimal)record.BaseCntyRegExtraCreditM, 2, MidpointRounding.AwayFromZero);
                commandParams[13].ParameterName = getParameterString("WEIGHT_CREDIT_M");
                // Credits are split like the fee: WEIGHT_CREDIT_M is the rounded base credit minus
                // the rounded tax credit, and BASE_CREDIT_M below is the rounded tax credit. A
                // base credit of 50.00 with a tax credit of 8.40 therefore gives 41.60 and 8.40.
                commandParams[13].Value = decimal.Round((decimal)record.BaseCredit, 2, MidpointRounding.AwayFromZero) - decimal.Round((decimal)record.TaxCreditM, 2, MidpointRounding.AwayFromZero);
                commandParams[14].ParameterName = getParameterString("lastUpdtUserId");
                commandParams[14].Value = "FeeCalc";
                // Declared as an Int32 output with no value. The figure this method returns is
                // ExecuteNonQuery's count, not this output.
                commandParams[15].ParameterName = getParameterString("OUT_SQLCODE");
                commandParams[15].DbType = DbType.Int32;
                commandParams[15].Direction = ParameterDirection.Output;

                // Age and light-vehicle amounts are sent as 0.0 here, while logVehicleCorBaseFee
                // passes the record's own values for the same columns.
                commandParams[16].ParameterName = getParameterString("AGE_FEE_M");
                commandParams[16].Value = 0.0;
                commandParams[17].ParameterName = getParameterString("AGE_CREDIT_M");
                commandParams[17].Value = 0.0;
                commandParams[18].ParameterName = getParameterString("BASE_CREDIT_M");
                commandParams[18].Value = decimal.Round((decimal)record.TaxCreditM, 2, MidpointRounding.AwayFromZero);
                commandParams[19].ParameterName = getParameterString("WEIGHT_EXCESS_CREDIT_M");
                // Unlike the other credits, the weight excess credit is passed through as its own
                // rounded value without any split.
                commandParams[19].Value = decimal.Round((decimal)record.WeightExcessCredit, 2, MidpointRounding.AwayFromZero);
                commandParams[20].ParameterName = getParameterString("LIGHT_VEH_FEE_M");
                commandParams[20].Value = 0.0;
                commandParams[21].ParameterName = getParameterString("LIGHT_VEH_CREDIT_M");
                commandParams[21].Value = 0.0;

                for (int i = 0; i < 22; i++)
                { command.Parameters.Add(commandParams[i]); }

                // For a stored procedure the count is the total number of rows affected by its
                // statements, or -1 if the procedure turns row counting off with SET NOCOUNT ON,
                // so -1 does not mean the call failed.
                result = command.ExecuteNonQuery();
                logger.Debug("Query Result = " + result.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            }
            finally
            {
                // Releases the command and connection whether the procedure succeeded or threw; no
                // reader was opened.
                disConnect(null, command, conn);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + result.ToString());
            logger.Debug("EXIT");
            return result;
        }

        /// <summary>
        /// COR counterpart of logVehicleBaseFee, writing through INSERTVEHICLECORBASEFEE with 23
        /// parameters. It applies the same split of base and credit into weight and tax parts. It
        /// also adds COR_UID, drops the query ID, sends BASE_EXTRA_M and TAG_CREDIT_M as 0, names
        /// the permit credit PERMIT_CREDIT_FEE_M, and passes the record's light-vehicle and age
        /// amounts instead of zeros.
        /// </summary>
        public override int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            Query query = record.getQuery();
            int result = 0;
            DbConnection conn = null;
            DbCommand command = null;
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = INSERTVEHICLECORBASEFEE;
                DbParameter[] commandParams = new DbParameter[23];
                for (int i = 0; i < 23; i++)
                { commandParams[i] = command.CreateParameter(); }
                commandParams[0].ParameterName = getParameterString("carrAcctNum");
                commandParams[0].Value = query.getCarrierAccountNumber();
                commandParams[1].ParameterName = getParameterString("fltNbr");
                commandParams[1].Value = query.getFleetNumber();
                commandParams[2].ParameterName = getParameterString("fleetExpCCYY");
                commandParams[2].Value = query.getRegYear();
                commandParams[3].ParameterName = getParameterString("fleetExpMM");
                commandParams[3].Value = query.getRegMonth();
                commandParams[4].ParameterName = getParameterString("supNbr");
                commandParams[4].Value = query.getSupplementNumber();
                commandParams[5].ParameterName = getParameterString("in_vinlist");
                // Uses the same '|'-separated vehicle ID list as logVehicleBaseFee, so every
                // vehicle ID of the record travels in one parameter.
                commandParams[5].Value = getListAsString(record.getVehicleIds(), '|');
                commandParams[6].ParameterName = getParameterString("TRAILER_FEE_F");
                commandParams[6].Value = record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag();
                commandParams[7].ParameterName = getParameterString("PERMIT_CREDIT_FEE_M");
                commandParams[7].Value = 0.0;
                commandParams[8].ParameterName = getParameterString("ADVALOREM_TAX_M");
                commandParams[8].Value = 0.0;
                commandParams[9].ParameterName = getParameterString("BASE_M");
                commandParams[9].Value = decimal.Round((decimal)record.TaxM, 2, MidpointRounding.AwayFromZero);
                commandParams[10].ParameterName = getParameterString("BASE_EXTRA_M");
                commandParams[10].Value = 0.0;
                commandParams[11].ParameterName = getParameterString("TAG_CREDIT_M");
                commandParams[11].Value = 0.0;
                commandParams[12].ParameterName = getParameterString("BASE_CREDIT_M");
                commandParams[12].Value = decimal.Round((decimal)record.TaxCreditM, 2, MidpointRounding.AwayFromZero);
                commandParams[13].ParameterName = getParameterString("lastUpdtUserId");
                commandParams[13].Value = "FeeCalc";
                commandParams[14].ParameterName = getParameterString("OUT_SQLCODE");
                commandParams[14].DbType = DbType.Int32;
                commandParams[14].Direction = ParameterDirection.Output;

                commandParams[15].ParameterName = getParameterString("COR_UID");
                // COR_UID is converted to decimal from whatever getCorUid returns. A value that
                // cannot be converted throws before the procedure runs and is reported through the
                // generic exception path.
                commandParams[15].Value = Convert.ToDecimal(query.getCorUid());

                commandParams[16].ParameterName = getParameterString("WEIGHT_FEE_M");
                // Fee and credit are split exactly as in logVehicleBaseFee: for a base of 80.00
                // with a tax of 12.50, WEIGHT_FEE_M is 67.50 and BASE_M is 12.50.
                commandParams[16].Value = decimal.Round((decimal)record.getBaseM(), 2, MidpointRounding.AwayFromZero) - decimal.Round((decimal)record.TaxM, 2, MidpointRounding.AwayFromZero);
                commandParams[17].ParameterName = getParameterString("WEIGHT_CREDIT_M");
                commandParams[17].Value = decimal.Round((decimal)record.BaseCredit, 2, MidpointRounding.AwayFromZero) - decimal.Round((decimal)record.TaxCreditM, 2, MidpointRounding.AwayFromZero);
                commandParams[18].ParameterName = getParameterString("WEIGHT_EXCESS_CREDIT_M");
                commandParams[18].Value = decimal.Round((decimal)record.WeightExcessCredit, 2, MidpointRounding.AwayFromZero);
                commandParams[19].ParameterName = getParameterString("LIGHT_VEH_FEE_M");
                // The light-vehicle and age amounts are rounded to two places, midpoint away from
                // zero, like every other amount in this call.
                commandParams[19].Value = decimal.Round((decimal)record.LightVehicleFeeM, 2, MidpointRounding.AwayFromZero);
                commandParams[20].ParameterName = getParameterString("LIGHT_VEH_CREDIT_M");
                commandParams[20].Value = decimal.Round((decimal)record.LightVehicleCreditM, 2, MidpointRounding.AwayFromZero);
                commandParams[21].ParameterName = getParameterString("AGE_FEE_M");
                commandParams[21].Value = decimal.Round((decimal)record.AgeFeeM, 2, MidpointRounding.AwayFromZero);
                commandParams[22].ParameterName = getParameterString("AGE_CREDIT_M");
                commandParams[22].Value = decimal.Round((decimal)record.AgeCreditM, 2, MidpointRounding.AwayFromZero);

                for (int i = 0; i < 23; i++)
                { command.Parameters.Add(commandParams[i]); }

                result = command.ExecuteNonQuery();
                logger.Debug("Query Result = " + result.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            }
            finally
            {
                disConnect(null, command, conn);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + result.ToString());
            logger.Debug("EXIT");
            return result;
        }


        /// <summary>
        /// This method is used to get the county credit amount of a vehicle supplement.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="flExpYear"></param>
        /// <param name="flExpMonth"></param>
        /// <param name="supNbr"></param>
        /// <param name="vehId"></param>
        /// <returns>decimal</returns>
        public override decimal getCountyCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            // Starts at 0, which is what the caller receives when no supplement row matches the
            // key.
            decimal countyCreditAmt = default(decimal);
            int result = 0;
            // The SQL text is assembled with a StringBuilder, but every key value goes in as a
            // parameter, so the text holds only the schema name and fixed SQL.
            StringBuilder theQuery = new StringBuilder("Select CNTY_CREDIT_AMT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP vehSupp");
            theQuery.Append(" Where vehSupp.ACCOUNT_NBR = @accountNo");
            theQuery.Append(" And vehSupp.FL_NBR = @fleetNo");
            theQuery.Append(" And vehSupp.FL_EXP_CCYY = @flExpYear");
            theQuery.Append(" And vehSupp.FL_EXP_MM = @flExpMonth");
            theQuery.Append(" And vehSupp.SUP_NBR = @supNbr");
            theQuery.Append(" And vehSupp.VEH_ID = @vehId");
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandText = theQuery.ToString();
                command.CommandType = CommandType.Text;
                addQueryParameter(command, "accountNo", accountNo);
                addQueryParameter(command, "fleetNo", fleetNo);
                addQueryParameter(command, "flExpYear", flExpYear);
                addQueryParameter(command, "flExpMonth", flExpMonth);
                addQueryParameter(command, "supNbr", supNbr);
                addQueryParameter(command, "vehId", vehId);
                dr = command.ExecuteReader();
                // If more than one row matches, each read overwrites the value, so the last row
                // returned wins.
                while (dr.Read())
                {
                    countyCreditAmt = getDecimalValue(dr, "CNTY_CREDIT_AMT");
                }
                logger.Debug("Query Result = " + countyCreditAmt.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + theQuery);
            }
            finally
            {
                // The reader is passed here so it is closed together with the command and
                // connection, whether or not the read succeeded.
                disConnect(dr, command, conn);
            }
            logger.Debug(theQuery + " :: " + result.ToString());
            logger.Debug("EXIT");
            return countyCreditAmt;
        }

        /// <summary>
        /// Error-correction form of getCountyCreditVehSup. It reads CNTY_CREDIT_AMT from
        /// MCS_IR_COR_VEH_SUP with COR_UID as an extra key, returns 0 when no row matches, and
        /// returns the last value read when several rows match.
        /// </summary>
        public override decimal getCountyCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            decimal countyCreditAmt = default(decimal);
            int result = 0;
            StringBuilder theQuery = new StringBuilder("Select CNTY_CREDIT_AMT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP vehSupp");
            theQuery.Append(" Where vehSupp.ACCOUNT_NBR = @accountNo");
            theQuery.Append(" And vehSupp.FL_NBR = @fleetNo");
            theQuery.Append(" And vehSupp.FL_EXP_CCYY = @flExpYear");
            theQuery.Append(" And vehSupp.FL_EXP_MM = @flExpMonth");
            theQuery.Append(" And vehSupp.SUP_NBR = @supNbr");
            theQuery.Append(" And vehSupp.VEH_ID = @vehId");
            theQuery.Append(" And vehSupp.COR_UID = @corUid");
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandText = theQuery.ToString();
                command.CommandType = CommandType.Text;
                addQueryParameter(command, "accountNo", accountNo);
                addQueryParameter(command, "fleetNo", fleetNo);
                addQueryParameter(command, "flExpYear", flExpYear);
                addQueryParameter(command, "flExpMonth", flExpMonth);
                addQueryParameter(command, "supNbr", supNbr);
                addQueryParameter(command, "vehId", vehId);
                addQueryParameter(command, "corUid", corUid);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    countyCreditAmt = getDecimalValue(dr, "CNTY_CREDIT_AMT");
                }
                logger.Debug("Query Result = " + countyCreditAmt.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + theQuery);
            }
            finally
            {
                disConnect(dr, command, conn);
            }
            logger.Debug(theQuery + " :: " + result.ToString());
            logger.Debug("EXIT");
            return countyCreditAmt;
        }

        /// <summary>
        /// This method is used to get the remaining weight fee of a vehicle supplement.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="flExpYear"></param>
        /// <param name="flExpMonth"></param>
        /// <param name="supNbr"></param>
        /// <param name="vehId"></param>
        /// <returns>decimal</returns>
        public override decimal getTotalVehFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            decimal totalFees = default(decimal);
            int result = 0;
            // The difference is computed in SQL, so the caller gets the weight fee still left to
            // consume: WEIGHT_FEE_M 300 with WEIGHT_CREDIT_M 120 yields 180. The reader only sees
            // the alias AMT_TO_CONSUME, and the method returns 0 when no base fee row matches.
            StringBuilder theQuery = new StringBuilder("Select (VEHFEES.WEIGHT_FEE_M - VEHFEES.WEIGHT_CREDIT_M) AMT_TO_CONSUME");
            theQuery.Append(" FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES VEHFEES ");
            theQuery.Append(" Where VEHFEES.ACCOUNT_NBR = @accountNo");
            theQuery.Append(" And VEHFEES.FL_NBR = @fleetNo");
            theQuery.Append(" And VEHFEES.FL_EXP_CCYY = @flExpYear");
            theQuery.Append(" And VEHFEES.FL_EXP_MM = @flExpMonth");
            theQuery.Append(" And VEHFEES.SUP_NBR = @supNbr");
            theQuery.Append(" And VEHFEES.VEH_ID = @vehId");
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandText = theQuery.ToString();
                command.CommandType = CommandType.Text;
                addQueryParameter(command, "accountNo", accountNo);
                addQueryParameter(command, "fleetNo", fleetNo);
                addQueryParameter(command, "flExpYear", flExpYear);
                addQueryParameter(command, "flExpMonth", flExpMonth);
                addQueryParameter(command, "supNbr", supNbr);
                addQueryParameter(command, "vehId", vehId);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    totalFees = getDecimalValue(dr, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + totalFees.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + theQuery);
            }
            finally
            {
                disConnect(dr, command, conn);
            }
            logger.Debug(theQuery + " :: " + result.ToString());
            logger.Debug("EXIT");
            return totalFees;
        }

        /// <summary>
        /// The same remaining-weight-fee read as getTotalVehFees, but against
        /// MCS_IR_COR_BASE_VEH_FEES and filtered additionally by COR_UID; 0 comes back when no
        /// corrected row exists.
        /// </summary>
        public override decimal getTotalVehFeesForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            decimal totalFees = default(decimal);
            int result = 0;
            StringBuilder theQuery = new StringBuilder("Select (VEHFEES.WEIGHT_FEE_M - VEHFEES.WEIGHT_CREDIT_M) AMT_TO_CONSUME");
            theQuery.Append(" FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_BASE_VEH_FEES VEHFEES ");
            theQuery.Append(" Where VEHFEES.ACCOUNT_NBR = @accountNo");
            theQuery.Append(" And VEHFEES.FL_NBR = @fleetNo");
            theQuery.Append(" And VEHFEES.FL_EXP_CCYY = @flExpYear");
            theQuery.Append(" And VEHFEES.FL_EXP_MM = @flExpMonth");
            theQuery.Append(" And VEHFEES.SUP_NBR = @supNbr");
            theQuery.Append(" And VEHFEES.VEH_ID = @vehId");
            theQuery.Append(" And VEHFEES.COR_UID = @corUid");
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandText = theQuery.ToString();
                command.CommandType = CommandType.Text;
                addQueryParameter(command, "accountNo", accountNo);
                addQueryParameter(command, "fleetNo", fleetNo);
                addQueryParameter(command, "flExpYear", flExpYear);
                addQueryParameter(command, "flExpMonth", flExpMonth);
                addQueryParameter(command, "supNbr", supNbr);
                addQueryParameter(command, "vehId", vehId);
                addQueryParameter(command, "corUid", corUid);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    totalFees = getDecimalValue(dr, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + totalFees.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + theQuery);
            }
            finally
            {
                disConnect(dr, command, conn);
            }
            logger.Debug(theQuery + " :: " + result.ToString());
            logger.Debug("EXIT");
            return totalFees;
        }

        /// <summary>
        /// This method is used to update the Vehicle Supplement with external credit adjusted amount
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="flExpYear"></param>
        /// <param name="flExpMonth"></param>
        /// <param name="supNbr"></param>
        /// <param name="vehId"></param>
        /// <param name="amountToUpdate"></param>
        /// <param name="originalCredit"></param>
        public override void updateVehSuppForExternalCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0)
        {
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            int result = 0;
            // Both columns are overwritten, not incremented. Because originalCredit defaults to 0,
            // a caller that omits it sets CNTY_CREDIT_AMT to 0 along with the consumed amount.
            StringBuilder theQuery = new StringBuilder("Update " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP" + " SET CNTY_CREDIT_CON_AMT = @amountToUpdate , CNTY_CREDIT_AMT = @originalCredit");
            theQuery.Append(" Where ACCOUNT_NBR = @accountNo");
            theQuery.Append(" And FL_NBR = @fleetNo");
            theQuery.Append(" And FL_EXP_CCYY = @flExpYear");
            theQuery.Append(" And FL_EXP_MM = @flExpMonth");
            theQuery.Append(" And SUP_NBR = @supNbr");
            theQuery.Append(" And VEH_ID = @vehId");
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandText = theQuery.ToString();
                command.CommandType = CommandType.Text;
                addQueryParameter(command, "amountToUpdate", amountToUpdate);
                addQueryParameter(command, "originalCredit", originalCredit);
                addQueryParameter(command, "accountNo", accountNo);
                addQueryParameter(command, "fleetNo", fleetNo);
                addQueryParameter(command, "flExpYear", flExpYear);
                addQueryParameter(command, "flExpMonth", flExpMonth);
                addQueryParameter(command, "supNbr", supNbr);
                addQueryParameter(command, "vehId", vehId);
                // The affected-row count is only logged and the method returns nothing, so a key
                // that matches no row completes without any signal to the caller.
                result = command.ExecuteNonQuery();
                logger.Debug("Query Result = " + result.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + theQuery);
            }
            finally
            {
                disConnect(dr, command, conn);
            }
            logger.Debug(theQuery + " :: " + result.ToString());
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Error-correction form of updateVehSuppForExternalCredit. It overwrites the same two
        /// columns in MCS_IR_COR_VEH_SUP for one COR_UID, and it likewise writes 0 to
        /// CNTY_CREDIT_AMT when originalCredit is left at its default.
        /// </summary>
        public override void updateVehSuppForExternalCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
                                                        int flExpMonth, int supNbr, int vehId, int corUid,
                                                        decimal amountToUpdate, decimal originalCredit=0)
        {
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            int result = 0;
            StringBuilder theQuery = new StringBuilder("Update " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP" + " SET CNTY_CREDIT_CON_AMT = @amountToUpdate , CNTY_CREDIT_AMT = @originalCredit");
            theQuery.Append(" Where ACCOUNT_NBR = @accountNo");
            theQuery.Append(" And FL_NBR = @fleetNo");
            theQuery.Append(" And FL_EXP_CCYY = @flExpYear");
            theQuery.Append(" And FL_EXP_MM = @flExpMonth");
            theQuery.Append(" And SUP_NBR = @supNbr");
            theQuery.Append(" And VEH_ID = @vehId");
            theQuery.Append(" And COR_UID = @corUid");
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandText = theQuery.ToString();
                command.CommandType = CommandType.Text;
                addQueryParameter(command, "amountToUpdate", amountToUpdate);
                addQueryParameter(command, "originalCredit", originalCredit);
                addQueryParameter(command, "accountNo", accountNo);
                addQueryParameter(command, "fleetNo", fleetNo);
                addQueryParameter(command, "flExpYear", flExpYear);
                addQueryParameter(command, "flExpMonth", flExpMonth);
                addQueryParameter(command, "supNbr", supNbr);
                addQueryParameter(command, "vehId", vehId);
                addQueryParameter(command, "corUid", corUid);
                result = command.ExecuteNonQuery();
                logger.Debug("Query Result = " + result.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + theQuery);
            }
            finally
            {
                disConnect(dr, command, conn);
            }
            logger.Debug(theQuery + " :: " + result.ToString());
            logger.Debug("EXIT");
        }

        /// <summary>
        /// This method is used to determine vehicle type
        /// </summary>
        /// <param name="vehBaseObj"></param>
        /// <param name="vehType"></param>
        protected override void setVehicleType(VehicleBase vehBaseObj, String vehType)
        {
            // The checks run in a fixed order and the first match wins. The WR, GG and MT body
            // styles become LIGHT_TRUCK, with WR also setting IsWrecker and MT setting
            // IsMobileHomeTotor. Next, a WreckerFlag of Y turns any other body style into a
            // wrecker LIGHT_TRUCK. Then CR becomes TR only when the base jurisdiction setting is
            // CONNECTICUT. Anything else is stored unchanged. Comparisons ignore case, so cr with
            // a Connecticut base jurisdiction and no wrecker flag becomes TR.
            if (StringUtils.equalsIgnoreCase(vehType, VehicleTypes.WR))
            {
                vehBaseObj.setVehicleType(VehicleTypes.LIGHT_TRUCK);
                vehBaseObj.IsWrecker = true;
            }
            else if (StringUtils.equalsIgnoreCase(vehType, VehicleTypes.GG))
            { vehBaseObj.setVehicleType(VehicleTypes.LIGHT_TRUCK); }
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
            else if (StringUtils.equalsIgnoreCase(vehType, VehicleTypes.CR) && StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.CONNECTICUT))
            {
                vehBaseObj.setVehicleType(VehicleTypes.TR);
            }
            else
            {
                vehBaseObj.setVehicleType(vehType);
            }
        }

        /// <summary>
        /// This method is used to get the vehicles of the supplement corresponding to the query, within the given index range.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            // Returns one VehicleFee per qualifying row of the chosen procedure within the index
            // range. Each carries a new VehicleBase and, for some supplement types, an old one.
            // Fleet transfers and renewals with a complete old fleet are handed to getVehicles_FTF
            // instead. The list is empty, not null, when no rows come back.
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            List<VehicleFee> vehicleFeeList = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase vehBaseObj = null;
            VehicleBase oldVehBaseObj = null;

            int srvcTransId = 0;
            int count = 0;
            int accountNo = query.getCarrierAccountNumber();
            int fleetNo = query.getFleetNumber();
            int regYear = query.getRegYear();
            int regMonth = query.getRegMonth();
            int supNbr = query.getSupplementNumber();
            String suppType = query.getSupplementType();
            string feeComputationType = query.getFeeComputationType();
            String serviceType = null;
            logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex);
            logger.Debug("getVehicles --> (accountNbr : " + accountNo + " fleetNbr : " + fleetNo + " flteetExpCCYY : " + regYear + " fleetExpMM : " + regMonth + " supplementNbr : " + supNbr + " supplementType : " + suppType + ")");

            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;

                DbParameter[] commandParams = null;
                int paramCount = 0;
                // AUDIT and ERROR_CORRECTION select the _E procedures, which take nine parameters
                // because corUid is added; other fee computation types use eight. paramCount
                // decides both the array size and which slot OUT_SQLCODE takes further down, so
                // the two decisions must stay in step.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        paramCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        command.CommandText = E_ADJ_VEHICLE_INFO;
                        commandParams = new DbParameter[paramCount];
                    }
                    else if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        paramCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        command.CommandText = E_CHC_VEHICLE_INFO;
                        commandParams = new DbParameter[paramCount];
                    }
                    else if ((suppType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || suppType.Equals(SupplementServiceTypes.RENEWAL)) &&
                        (query.getOldFleetBase() != null &&
                        query.getOldFleetBase().getFleetNumber() != 0 &&
                        query.getOldFleetBase().getFleetExpiryMonth() != 0 &&
                        query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {
                        // Returning here skips the command already created. The finally block
                        // still releases the connection opened above, and getVehicles_FTF opens
                        // its own.
                        vehicleFeeList = getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleFeeList;
                    }
                    else
                    {
                        paramCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        command.CommandText = E_VEHICLE_INFO;
                        commandParams = new DbParameter[paramCount];
                    }
                }
                else
                {
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        paramCount = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        command.CommandText = ADJ_VEHICLE_INFO;
                        commandParams = new DbParameter[paramCount];
                    }
                    else if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        paramCount = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        command.CommandText = CHC_VEHICLE_INFO;
                        commandParams = new DbParameter[paramCount];
                    }
                    else if ((suppType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || suppType.Equals(SupplementServiceTypes.RENEWAL)) &&
                        (query.getOldFleetBase() != null &&
                        query.getOldFleetBase().getFleetNumber() != 0 &&
                        query.getOldFleetBase().getFleetExpiryMonth() != 0 &&
                        query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {
                        vehicleFeeList = getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleFeeList;
                    }
                    else
                    {
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        command.CommandText = VEHICLE_INFO;
                        paramCount = 8;
                        commandParams = new DbParameter[paramCount];
                    }
                }
                // The first seven parameters are the same for all six procedures; only the slot
                // after endIndex differs.
                for (int i = 0; i < paramCount; i++)
                { commandParams[i] = command.CreateParameter(); }

                commandParams[0].ParameterName = getParameterString("carrAcctNum");
                commandParams[0].Value = accountNo;
                commandParams[1].ParameterName = getParameterString("fleetNum");
                commandParams[1].Value = fleetNo;
                // Month is bound before year here, the reverse of the insert methods. Since
                // parameters are matched by name, the array order only has to agree with the
                // paramCount chosen above.
                commandParams[2].ParameterName = getParameterString("fleetMonth");
                commandParams[2].Value = regMonth;
                commandParams[3].ParameterName = getParameterString("fleetCCYY");
                commandParams[3].Value = regYear;
                commandParams[4].ParameterName = getParameterString("suppNum");
                commandParams[4].Value = supNbr;
                // startIndex and endIndex are passed through untouched; how the range is applied
                // is up to the procedure.
                commandParams[5].ParameterName = getParameterString("startIndex");
                commandParams[5].Value = startIndex;
                commandParams[6].ParameterName = getParameterString("endIndex");
                commandParams[6].Value = endIndex;
                // This test repeats the one that chose the procedure. For the nine-parameter _E
                // procedures, corUid lands in slot 7 and OUT_SQLCODE in slot 8; otherwise
                // OUT_SQLCODE takes slot 7.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    commandParams[7].ParameterName = getParameterString("corUid");
                    commandParams[7].Value = query.getCorUid();
                    commandParams[8].ParameterName = getParameterString("OUT_SQLCODE");
                    commandParams[8].Direction = ParameterDirection.Output;
                    commandParams[8].DbType = DbType.Int32;
                }
                else
                {
                    commandParams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    commandParams[7].Direction = ParameterDirection.Output;
                    commandParams[7].DbType = DbType.Int32;
                }

                for (int i = 0; i < paramCount; i++)
                { command.Parameters.Add(commandParams[i]); }

                dr = command.ExecuteReader();
                // Each row yields fresh VehicleFee and VehicleBase objects, so nothing carries
                // over between rows except srvcTransId, which is reassigned before it is used.
                while (dr != null && dr.Read())
                {
                    vehFeeObj = new VehicleFee();
                    vehBaseObj = new VehicleBase();
                    int rows = dr.RecordsAffected;

                    // Body style is read first so that setVehicleType runs before the flags below.
                    // Columns read with GetString or GetDateTime throw on a database null, while
                    // those read through the DBNull checks fall back to N, an empty string or
                    // DateTime.MinValue.
                    string bodyStyle = dr.GetString(dr.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(vehBaseObj, bodyStyle);
                    // Only the 3S and 5S body styles get a next fee calculation year, taken from
                    // TRL_LST_FEE_CCYY, or empty when that column is null.
                    if (bodyStyle.Equals("3S") || bodyStyle.Equals("5S"))
                    { vehBaseObj.setNextFeeCalcYear((dr["TRL_LST_FEE_CCYY"] == DBNull.Value ? "" : dr["TRL_LST_FEE_CCYY"].ToString())); }
                    // These nullable flags fall back to N, so the VehicleBase always receives a
                    // value for them.
                    String strSPL_PMT_F = dr["SPL_PMT_F"] == DBNull.Value ? "N" : dr["SPL_PMT_F"].ToString();
                    vehBaseObj.SpecialPermitFlag = strSPL_PMT_F;
                    String newSticker = dr["NEW_STKR_F"] == DBNull.Value ? "N" : dr["NEW_STKR_F"].ToString();
                    vehBaseObj.NewStickerFlag = newSticker;
                    string luggageFlag = dr["LUGGAGE_F"] == DBNull.Value ? "N" : dr["LUGGAGE_F"].ToString();
                    vehBaseObj.LuggageRack = luggageFlag;
                    vehBaseObj.setBackFeeWeight(getIntValue(dr, "BACK_WEIGHT_Q"));
                    vehBaseObj.setBackFeeMonth(getIntValue(dr, "BACK_MONTH_Q"));
                    vehBaseObj.setBackFeePenaltyDt(getDateTimeValue(dr, "BCK_FEE_PENALTY_DT"));
                    // The plate number is set only for the supplement types in this list; for
                    // other types it is not assigned.
                    if (StringUtils.equalsIgnoreCaseOr(suppType, "AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV"))
                    {
                        vehBaseObj.setPersonalisedPlateNumber(dr["PLATE_NBR"] == DBNull.Value ? "" : dr["PLATE_NBR"].ToString());
                    }
                    vehBaseObj.setAdmFlag(dr.GetString(dr.GetOrdinal("ADM_F")));
                    // A null invoice date becomes DateTime.MinValue before conversion, so callers
                    // see MinValue rather than an exception.
                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime((dr["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dr["TRL_FEE_INV_DT"])));
                    vehBaseObj.setStickerCCYY(dr["STKR_CCYY"] == DBNull.Value ? "" : dr["STKR_CCYY"].ToString());
                    vehBaseObj.setCountryPlateNumber(dr.GetString(dr.GetOrdinal("CNTY_PLATE_NBR")));
                    vehBaseObj.setCountryPlateType(dr.GetString(dr.GetOrdinal("CNTY_PLATE_TYPE")));
                    vehBaseObj.setCreditMmNumber(getIntValue(dr, "CREDIT_MM_NBR"));
                    vehBaseObj.OverrideStickerFee = getStringValue(dr, "STKR_FEE_OVERRIDE_F");
                    vehBaseObj.OverrideTAFee = getStringValue(dr, "TEMP_AUTH_FEE_OVERRIDE_F");
                    vehBaseObj.setCountyWeight(getIntValue(dr, "CNTY_WGT"));
                    // VEH_ID is read as an integer and turned into a trimmed string for the
                    // VehicleBase, then converted back to an int for the old-vehicle lookups
                    // below.
                    String vehicleId = Convert.ToString(getIntValue(dr, "VEH_ID"));
                    vehBaseObj.setVehicleId(vehicleId.Trim());
                    String vin = dr.GetString(dr.GetOrdinal("VIN_I"));
                    vehBaseObj.setVin(vin.Trim());
                    List<string> paymentType = new List<string>();
                    paymentType = getPaymentType(query, Convert.ToInt32(vehicleId));
                    // PLATE_RETURNED_F is set here with an empty-string fallback. It is set again
                    // further down by a plain GetString read, which overwrites this value and
                    // throws on a database null.
                    vehBaseObj.setPlateReturnedFlag((dr["PLATE_RETURNED_F"] == DBNull.Value ? "" : dr["PLATE_RETURNED_F"].ToString()));
                    vehBaseObj.setDeletionDate(dr["DELETE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["DELETE_DT"]));

                    int vehId = Convert.ToInt32(vehicleId);
                    int regId = getIntValue(dr, "REG_ID");
                    vehBaseObj.setRegId(regId);
                    int seats = getIntValue(dr, "SEATS_Q");
                    vehBaseObj.setSeats(seats);
                    double factoryPrice = getDoubleValue(dr, "FACTORY_M");
                    vehBaseObj.setFactoryPrice(factoryPrice);
                    // The purchase date is required: GetDateTime throws if PURCHASE_D is null.
                    DateTime purchaseDate = dr.GetDateTime(Convert.ToInt32(dr.GetOrdinal("PURCHASE_D")));
                    vehBaseObj.setPurchaseDate(purchaseDate);
                    decimal purchasePriceValue = dr.GetDecimal(dr.GetOrdinal("PURCHASE_M"));
                    // The decimal purchase amount is narrowed to float, which keeps about seven
                    // significant digits, so 12345678.91 is stored as 12345679.
                    vehBaseObj.setPurchasePrice((float)purchasePriceValue);
                    decimal purchasePriceCad = default(decimal);
                    Query invoiceCurrencyQuery = new Query();
                    invoiceCurrencyQuery.setInvoiceDate(purchaseDate);
                    // The CAD purchase price is given the same amount as the purchase price.
                    purchasePriceCad = purchasePriceValue;
                    vehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                    int grossWeight = getIntValue(dr, "GROSS_WEIGHT_Q");
                    vehBaseObj.setGrossWeight(grossWeight);
                    int unladenWeight = getIntValue(dr, "UNLADEN_WEIGHT_Q");
                    vehBaseObj.setUnladenWeight(unladenWeight);
                    String fuelType = dr.GetString(dr.GetOrdinal("FUEL_TYPE_I"));
                    vehBaseObj.setFuelType(fuelType);
                    int modelYear = getIntValue(dr, "MODEL_CCYY");
                    vehBaseObj.setModelYear(modelYear);
                    int axels = getIntValue(dr, "AXLES_Q");
                    vehBaseObj.setAxels(axels);
                    int combinedAxels = getIntValue(dr, "COMBINED_AXLES");
                    vehBaseObj.setCombinedAxels(combinedAxels);
                    // The weight group is read as a short and widened to int for the VehicleBase.
                    short weightGrp = getShortValue(dr, "WEIGHT_GROUP_NBR");
                    vehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrp));
                    DateTime feeCompDate = DateTime.MinValue;
                    // The supplement effective date becomes the fee computation date and drives
                    // the month count computed below.
                    feeCompDate = dr.GetDateTime(Convert.ToInt32(dr.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehBaseObj.setFeeComputationDate(feeCompDate);
                    // The second-half flag is always N for rows read here.
                    vehBaseObj.setSecondHalfFlag("N");
                    String calrarioFlag = dr.GetString(dr.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFlag);
                    String calrarioTrail = dr.GetString(dr.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrail);
                    String ralrorelTruck = dr.GetString(dr.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelTruck);
                    String coSpecialTruck = dr.GetString(dr.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(coSpecialTruck);
                    String mcoFlag = dr.GetString(dr.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mcoFlag);
                    String plateReturnedFlag = dr.GetString(dr.GetOrdinal("PLATE_RETURNED_F"));
                    vehBaseObj.setPlateReturnedFlag(plateReturnedFlag);
                    String cabCardFlag = dr.GetString(dr.GetOrdinal("CAB_CARD_F"));
                    vehBaseObj.setCabCardFlag(cabCardFlag);
                    DateTime cabCardIssueDt = getDateTimeValue(dr, "CAB_CARD_ISSUE_DT");
                    vehBaseObj.setCabCardIssueDt(cabCardIssueDt);
                    String admFlg = dr.GetString(dr.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admFlg);
                    // The transfer-from fleet number is read as a short and stored on the
                    // VehicleFee as a string. The transfer plate number is stored there too and is
                    // reused below in the replace tag rule.
                    String transferFromFltNbr = Convert.ToString(getShortValue(dr, "XFR_FRM_FLT_NBR"));
                    vehFeeObj.setTransferFromFleetNumber(transferFromFltNbr);
                    String transferFromPlateNbr = dr.GetString(dr.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(transferFromPlateNbr);

                    // The service type is stored on the VehicleFee and, together with the
                    // supplement type, decides which old-vehicle branch runs.
                    serviceType = dr.GetString(dr.GetOrdinal("SERVICE_TYPE_I"));

                    vehFeeObj.setServiceType(serviceType);

                    // Rows whose service type is AFF, in any case, are dropped: none of the fields
                    // below are read for them and they are not added to the list. The result can
                    // therefore hold fewer entries than the procedure returned.
                    if (!StringUtils.equalsIgnoreCase(serviceType, "AFF"))
                    {
                        int effMonth = feeCompDate.Month;
                        int effYear = feeCompDate.Year;
                        int totalMonth = 0;

                        // Months run from the effective month to the registration month, counting
                        // the effective month except for a vehicle deletion. With registration
                        // month 6 of year Y and an effective date in month 9 of year Y-1, a
                        // deletion gets 6 + 12 - 9 = 9 months and any other service type gets 10.
                        // Nothing clamps the figure, so an effective month later than the
                        // registration month in the same year gives a zero or negative count.
                        if (vehFeeObj.getServiceType().Equals(SupplementServiceTypes.DELETE_VEHICLE))
                        {
                            totalMonth = (regMonth + ((regYear - effYear) * 12)) - effMonth;
                        }
                        else
                        {
                            totalMonth = (regMonth + ((regYear - effYear) * 12)) + 1 - effMonth;
                        }
                        logger.Debug("feeCompdate : " + feeCompDate);
                        logger.Debug("effMonth : " + effMonth);
                        logger.Debug("effYear : " + effYear);
                        logger.Debug("totalMonth : " + totalMonth);
                        vehBaseObj.setMonths(totalMonth);
                        // Kept for the add-with-transfer lookup later in the same row.
                        srvcTransId = getIntValue(dr, "SERVICE_TRANS_ID");
                        String personalizedFlag = dr.GetString(dr.GetOrdinal("PERSONALIZED_F"));
                        vehBaseObj.setPersonalizedFlag(personalizedFlag);
                        String distincTiveTagFlag = dr.GetString(dr.GetOrdinal("DISTINCTIVE_TAG_F"));
                        vehBaseObj.setDistinctiveTagFlag(distincTiveTagFlag);
                        String citationFlag = dr.GetString(dr.GetOrdinal("CITATION_F"));
                        vehBaseObj.setCitationFlag(citationFlag);
                        String changeOwnerFlag = dr.GetString(dr.GetOrdinal("CHNG_OWNER_F"));
                        vehBaseObj.setChangeOwnerFlag(changeOwnerFlag);
                        String replaceTag = "N";
                        String newPlateFlag = dr.GetString(dr.GetOrdinal("NEW_PLATE_F"));
                        vehBaseObj.NewPlateF = newPlateFlag;
                        String tearInd = dr.GetString(dr.GetOrdinal("TMP_AUTH_F"));
                        vehBaseObj.TearInd = tearInd;
                        String lienHolder = getStringValue(dr, "LIEN_HOLDER");
                        vehBaseObj.LienHolder = lienHolder;
                        String xfrPlateType = dr.GetString(dr.GetOrdinal("XFR_PLATE_TYPE"));
                        // The replace tag is Y only when NEW_PLATE_F is exactly Y and both the
                        // transfer plate number and the plate type are non-blank after trimming,
                        // so a value made only of spaces counts as blank here.
                        if (newPlateFlag != null && newPlateFlag.Equals("Y") && ((transferFromPlateNbr != null) && (transferFromPlateNbr.Trim().Length > 0)) && ((xfrPlateType != null && xfrPlateType.Trim().Length > 0)))
                            replaceTag = "Y";
                        vehBaseObj.setReplaceTag(replaceTag);
                        // The penalty flag always starts as N for rows read by this method.
                        String penaltyFlag = "N";
                        vehBaseObj.setPenaltyFlag(penaltyFlag);
                        vehBaseObj.NonUseF = getStringValue(dr, "NON_USE_F");
                        // For AUDIT and ERROR_CORRECTION, the vehicle's previously stored fees are
                        // attached through getVehicleFeeList. That call opens a second connection
                        // for each row while this reader is still open.
                        if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                        {
                            VehicleFeeList curVehicleFeeList = getVehicleFeeList(query, vehicleId);
                            logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + curVehicleFeeList);
                            vehBaseObj.setVehicleFeeList(curVehicleFeeList);
                        }

                        vehBaseObj.BaseJurCreditWaiveF = dr.GetString(dr.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                        // The new VehicleBase is attached before any old one is built, so the
                        // old-vehicle branches below can read its month count.
                        vehFeeObj.setNewVehicleBase(vehBaseObj);
                        logger.Debug("getVehicles NewVehBaseObj : " + vehBaseObj);

                        // Applies to weight changes and carrier type changes. Besides its
                        // effective date, the old copy also gets the date the vehicle was first
                        // added, taken from getVehSupEffDtWhenAdded.
                        if (suppType.Equals(SupplementServiceTypes.WEIGHT_CHANGE) || suppType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                        {
                            // Copy vehicle base and overwrite the effective computation date.
                            oldVehBaseObj = getVehicleCopy(vehBaseObj);
                            DateTime oldFeeCompDate = getVehSupEffDtForWgtChange(query, vehicleId);
                            oldVehBaseObj.setFeeComputationDate(oldFeeCompDate);
                            DateTime oldVehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                            oldVehBaseObj.setVehSuppEffDtWhenAdded(oldVehSuppEffDtWhenAdded);
                            vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                            logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + oldVehBaseObj);
                        }
                        // Amendments, and combined supplements whose row is an amendment, read the
                        // old vehicle through getOldVehicles_AMF. Its month count is then
                        // overwritten with the new vehicle's, replacing the count that method
                        // computed from its own effective date. The three old-vehicle branches are
                        // independent ifs, so if two ever matched, the later setOldVehicleBase
                        // would replace the earlier one.
                        if ((StringUtils.equalsIgnoreCaseOr(suppType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
                              || ((suppType.Equals(SupplementServiceTypes.COMBINED))
                              && serviceType.Equals(SupplementServiceTypes.AMEND_VEHICLE)))
                        {
                            oldVehBaseObj = new VehicleBase();
                            oldVehBaseObj = getOldVehicles_AMF(query, vehId);
                            int months_Added = vehBaseObj.getMonths();
                            oldVehBaseObj.setMonths(months_Added);
                            DateTime OldVehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                            oldVehBaseObj.setVehSuppEffDtWhenAdded(OldVehSuppEffDtWhenAdded);
                            vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                            logger.Debug("getVehicles OldVehBaseObj for AMF : " + oldVehBaseObj);
                        }
                        // Adds with transfer, and combined rows with service type TRF, look the
                        // old vehicle up by this row's service transaction ID. They take the new
                        // vehicle's month count and replace the old fee computation date with the
                        // result of getVehSupEffDtForAddWithTransfer.
                        if ((suppType.Equals(SupplementServiceTypes.ADD_WITH_TRANSFER))
                                || (suppType.Equals(SupplementServiceTypes.COMBINED) && serviceType.Equals(SupplementServiceTypes.TRF)))
                        {
                            oldVehBaseObj = new VehicleBase();
                            oldVehBaseObj = getOldVehicles_ADX(query, srvcTransId);
                            int months_Added = vehBaseObj.getMonths();
                            oldVehBaseObj.setMonths(months_Added);

                            // The old vehicle's own ID, as read by getOldVehicles_ADX, drives the
                            // effective date lookup, not the new vehicle's ID.
                            string oldVehicleId = oldVehBaseObj.getVehicleId();
                            DateTime oldVehSuppEffDt = getVehSupEffDtForAddWithTransfer(query, oldVehicleId);
                            oldVehBaseObj.setFeeComputationDate(oldVehSuppEffDt);

                            vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                            logger.Debug("getVehicles OldVehBaseObj for ADX : " + oldVehBaseObj);
                        }

                        logger.Debug("getVehicles VehicleFee Obj : " + vehFeeObj);
                        vehicleFeeList.Add(vehFeeObj);
                        count++;
                    }
                }
            }
            catch (DbException sqlEx)
            { throw sqlEx; }
            catch (Exception e)
            { throw e; }
            finally
            {
                disConnect(dr, command, conn);
            }
            return vehicleFeeList;
        }        

        /// <summary>
        /// Reads the vehicles of a fleet transfer or renewal, passing both the current fleet key
        /// and the old fleet's number, supplement, expiry month and year. Only AUDIT selects the _E
        /// procedure with corUid, which takes thirteen parameters against twelve. Every row is
        /// kept, with no AFF filter, and outside AUDIT each row gets an old VehicleBase copied from
        /// the new one, carrying the old fleet's weight group.
        /// </summary>
        public override List<VehicleFee> getVehicles_FTF(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            List<VehicleFee> vehicleFeeList = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase vehBaseObj = null;
            VehicleBase oldVehBaseObj = null;

            int srvcTransId = 0;
            int count = 0;
            int accountNo = query.getCarrierAccountNumber();
            int fleetNo = query.getFleetNumber();
            int regYear = query.getRegYear();
            int regMonth = query.getRegMonth();
            int supNbr = query.getSupplementNumber();
            // These reads sit outside the try block and require a non-null old fleet base.
            // getVehicles checks for one before delegating, but a direct caller passing a query
            // without one gets a NullReferenceException with nothing logged.
            int oldFleetNo = query.getOldFleetBase().getFleetNumber();
            int oldSupNbr = query.getOldFleetBase().getSupplementNumber();
            int oldFleetExpYear = query.getOldFleetBase().getFleetExpiryYear();
            int oldFleetExpMonth = query.getOldFleetBase().getFleetExpiryMonth();
            String suppType = query.getSupplementType();

            logger.Debug("getVehicles_FTF --> (accountNbr : " + accountNo + " fleetNbr : " + fleetNo + " flteetExpCCYY : " + regYear + " fleetExpMM : " + regMonth + " supplementNbr : " + supNbr + " supplementType : " + suppType + " xfrFrmFltNbr : " + oldFleetNo + ")");

            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                DbParameter[] commandParams = null;
                command.CommandType = CommandType.StoredProcedure;
                int paramCount = 0;
                // Only AUDIT counts here, so an ERROR_CORRECTION query runs the plain FTF
                // procedure without corUid.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT }))
                {
                    paramCount = 13;
                    command.CommandText = E_FTF_VEHICLE_INFO;
                    commandParams = new DbParameter[paramCount];
                }
                else
                {
                    paramCount = 12;
                    command.CommandText = FTF_VEHICLE_INFO;
                    commandParams = new DbParameter[paramCount];
                }
                for (int i = 0; i < paramCount; i++)
                { commandParams[i] = command.CreateParameter(); }

                commandParams[0].ParameterName = getParameterString("carrAcctNum");
                commandParams[0].Value = accountNo;
                commandParams[1].ParameterName = getParameterString("fleetNum");
                commandParams[1].Value = fleetNo;
                commandParams[2].ParameterName = getParameterString("fleetMonth");
                commandParams[2].Value = regMonth;
                commandParams[3].ParameterName = getParameterString("fleetCCYY");
                commandParams[3].Value = regYear;
                commandParams[4].ParameterName = getParameterString("suppNum");
                commandParams[4].Value = supNbr;
                commandParams[5].ParameterName = getParameterString("startIndex");
                commandParams[5].Value = startIndex;
                commandParams[6].ParameterName = getParameterString("endIndex");
                commandParams[6].Value = endIndex;
                // The xfrFrom parameters bind the old fleet base values read before the try block.
                commandParams[7].ParameterName = getParameterString("xfrFromfleetNum");
                commandParams[7].Value = oldFleetNo;
                commandParams[8].ParameterName = getParameterString("xfrFromsupNum");
                commandParams[8].Value = oldSupNbr;
                commandParams[9].ParameterName = getParameterString("xfrFromfleetMonth");
                commandParams[9].Value = oldFleetExpMonth;
                commandParams[10].ParameterName = getParameterString("xfrFromfleetCCYY");
                commandParams[10].Value = oldFleetExpYear;
                // Repeats the AUDIT test so that corUid takes slot 11 and OUT_SQLCODE takes slot
                // 12 only when thirteen parameters were allocated.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT }))
                {
                    commandParams[11].ParameterName = getParameterString("corUid");
                    commandParams[11].Value = query.getCorUid();
                    commandParams[12].ParameterName = getParameterString("OUT_SQLCODE");
                    commandParams[12].Direction = ParameterDirection.Output;
                    commandParams[12].DbType = DbType.Int32;
                }
                else
                {
                    commandParams[11].ParameterName = getParameterString("OUT_SQLCODE");
                    commandParams[11].Direction = ParameterDirection.Output;
                    commandParams[11].DbType = DbType.Int32;
                }

                for (int i = 0; i < paramCount; i++)
                { command.Parameters.Add(commandParams[i]); }

                dr = command.ExecuteReader();
                while (dr != null && dr.Read())
                {
                    // The old VehicleBase created for each row receives only the trailer bill
                    // receipt date. Outside AUDIT it is replaced by a copy of the new one further
                    // down; in AUDIT it is never attached to the VehicleFee.
                    vehFeeObj = new VehicleFee();
                    vehBaseObj = new VehicleBase();
                    // The sticker year goes on the new vehicle; the old vehicle copied from it
                    // below is given it too.
                    oldVehBaseObj = new VehicleBase();

                    vehBaseObj.setStickerCCYY(dr["STKR_CCYY"] == DBNull.Value ? "" : dr["STKR_CCYY"].ToString());

                    vehBaseObj.setCountryPlateNumber(dr.GetString(dr.GetOrdinal("CNTY_PLATE_NBR")));
                    vehBaseObj.setCountryPlateType(dr.GetString(dr.GetOrdinal("CNTY_PLATE_TYPE")));
                    vehBaseObj.setCreditMmNumber(getShortValue(dr, "CREDIT_MM_NBR"));
                    vehBaseObj.OverrideStickerFee = getStringValue(dr, "STKR_FEE_OVERRIDE_F");
                    vehBaseObj.OverrideTAFee = getStringValue(dr, "TEMP_AUTH_FEE_OVERRIDE_F");
                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime((dr["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dr["TRL_FEE_INV_DT"])));
                    oldVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime((dr["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dr["TRL_FEE_INV_DT"])));
                    // Unlike getVehicles, this reader uses typed getters directly. GetInt32 and
                    // GetInt16 require the column to have exactly that SQL type and throw on null,
                    // and the vehicle ID is not trimmed.
                    string vehicleId = Convert.ToString(dr.GetInt32(dr.GetOrdinal("VEH_ID")));
                    vehBaseObj.setVehicleId(vehicleId);
                    int vehId = Convert.ToInt32(vehicleId);
                    string vin = dr.GetString(dr.GetOrdinal("VIN_I"));
                    vehBaseObj.setVin(vin);
                    string bodyStyle = dr.GetString(dr.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(vehBaseObj, bodyStyle);
                    int seats = dr.GetInt16(dr.GetOrdinal("SEATS_Q"));
                    vehBaseObj.setSeats(seats);
                    // The local named purchasePrice holds the FACTORY_M value, narrowed from
                    // decimal to float, and it is logged under FACTORY_M below.
                    float purchasePrice = (float)getDecimalValue(dr, "FACTORY_M");
                    vehBaseObj.setFactoryPrice(purchasePrice);
                    decimal purchasePriceValue = dr.GetDecimal(dr.GetOrdinal("PURCHASE_M"));
                    vehBaseObj.setPurchasePrice((float)purchasePriceValue);
                    DateTime purchaseDate = dr.GetDateTime(dr.GetOrdinal("PURCHASE_D"));
                    vehBaseObj.setPurchaseDate(purchaseDate);
                    decimal purchasePriceCad = default(decimal);
                    Query invoiceCurrencyQuery = new Query();
                    invoiceCurrencyQuery.setInvoiceDate(purchaseDate);
                    purchasePriceCad = purchasePriceValue;
                    vehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                    int grossWeight = dr.GetInt32(dr.GetOrdinal("GROSS_WEIGHT_Q"));
                    vehBaseObj.setGrossWeight(grossWeight);
                    int unladenWeight = dr.GetInt32(dr.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    vehBaseObj.setUnladenWeight(unladenWeight);
                    string fuelType = Convert.ToString(dr.GetString(dr.GetOrdinal("FUEL_TYPE_I")));
                    vehBaseObj.setFuelType(fuelType);
                    // MODEL_CCYY is read as a string and parsed, so a blank or non-numeric year
                    // throws a FormatException that ends in the generic exception path.
                    int modelYear = Convert.ToInt32(dr.GetString(dr.GetOrdinal("MODEL_CCYY")));
                    vehBaseObj.setModelYear(modelYear);
                    int axels = dr.GetInt16(dr.GetOrdinal("AXLES_Q"));
                    vehBaseObj.setAxels(axels);
                    short weightGrp = dr.GetInt16(dr.GetOrdinal("WEIGHT_GROUP_NBR"));
                    vehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrp));

                    // The effective date is required; GetDateTime throws when VEH_SUPP_EFF_D is
                    // null.
                    DateTime feeCompDate = DateTime.MinValue;
                    feeCompDate = dr.GetDateTime(dr.GetOrdinal("VEH_SUPP_EFF_D"));
                    vehBaseObj.setFeeComputationDate(feeCompDate);

                    int effMonth = feeCompDate.Month;
                    int effYear = feeCompDate.Year;
                    // Always uses the formula that counts the effective month: registration month
                    // 6 of year Y with an effective month of 9 in year Y-1 gives 10, even for a
                    // deletion.
                    int totalMonth = (regMonth + ((regYear - effYear) * 12)) + 1 - effMonth;
                    vehBaseObj.setMonths(totalMonth);

                    vehBaseObj.setSecondHalfFlag("N");

                    String calrarioFlag = dr.GetString(dr.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFlag);
                    String calrarioTrail = dr.GetString(dr.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrail);
                    String ralrorelTruck = dr.GetString(dr.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelTruck);
                    String coSpecialTruck = dr.GetString(dr.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(coSpecialTruck);
                    String mcoFlag = dr.GetString(dr.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mcoFlag);
                    String plateReturnedFlag = dr.GetString(dr.GetOrdinal("PLATE_RETURNED_F"));
                    vehBaseObj.setPlateReturnedFlag(plateReturnedFlag);
                    String cabCardFlag = dr.GetString(dr.GetOrdinal("CAB_CARD_F"));
                    vehBaseObj.setCabCardFlag(cabCardFlag);
                    String admFlag = dr.GetString(dr.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admFlag);
                    // The transfer-from fleet number must be a smallint column, since GetInt16
                    // performs no conversion.
                    String transferFromFltNbr = Convert.ToString(dr.GetInt16(dr.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehFeeObj.setTransferFromFleetNumber(transferFromFltNbr);
                    String transferFromPlateNbr = dr.GetString(dr.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(transferFromPlateNbr);
                    String serviceType = dr.GetString(dr.GetOrdinal("SERVICE_TYPE_I"));

                    vehFeeObj.setServiceType(serviceType);
                    srvcTransId = dr.GetInt32(dr.GetOrdinal("SERVICE_TRANS_ID"));

                    String personalizedFlag = dr.GetString(dr.GetOrdinal("PERSONALIZED_F"));
                    vehBaseObj.setPersonalizedFlag(personalizedFlag);
                    String distincTiveTagFlag = dr.GetString(dr.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBaseObj.setDistinctiveTagFlag(distincTiveTagFlag);
                    String citationFlag = dr.GetString(dr.GetOrdinal("CITATION_F"));
                    vehBaseObj.setCitationFlag(citationFlag);
                    String changeOwnerFlag = dr.GetString(dr.GetOrdinal("CHNG_OWNER_F"));
                    vehBaseObj.setChangeOwnerFlag(changeOwnerFlag);
                    String replaceTag = "N";
                    String newPlateFlag = dr.GetString(dr.GetOrdinal("NEW_PLATE_F"));
                    vehBaseObj.NewPlateF = newPlateFlag;
                    string newSticker = dr["NEW_STKR_F"] == DBNull.Value ? "N" : dr["NEW_STKR_F"].ToString();
                    vehBaseObj.NewStickerFlag = newSticker;
                    String xfrPlateType = dr.GetString(dr.GetOrdinal("XFR_PLATE_TYPE"));
                    // The same replace tag rule as in getVehicles, except that values are not
                    // trimmed, so a plate number made only of spaces counts as present here.
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") && ((transferFromPlateNbr != null) && (transferFromPlateNbr.Length > 0)) && ((xfrPlateType != null && xfrPlateType.Length > 0)))
                        replaceTag = "Y";
                    vehBaseObj.setReplaceTag(replaceTag);
                    String penaltyFlag = "N";
                    vehBaseObj.setPenaltyFlag(penaltyFlag);
                    // The credit waive and temporary authority flags are read with GetString, so
                    // they must be non-null in every row.
                    vehBaseObj.BaseJurCreditWaiveF = dr.GetString(dr.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                    vehBaseObj.TearInd = dr.GetString(dr.GetOrdinal("TMP_AUTH_F"));
                    vehFeeObj.setNewVehicleBase(vehBaseObj);
                    logger.Debug("getVehicles_FTF --> (VEH_ID : " + vehicleId + " VIN_I : " + vin
                    + " BODY_STYLE_I : " + bodyStyle + " SEATS_Q : " + seats
                    + " FACTORY_M : " + purchasePrice + " PURCHASE_M : " + purchasePriceValue
                    + " PURCHASE_D : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight
                    + " VEH_SUPP_EFF_D : " + feeCompDate.ToString()
                    + " UNLADEN_WIGHT_Q : " + unladenWeight + " FUEL_TYPE_IND : " + fuelType
                    + " MODEL_CCYY : " + modelYear + " AXLES_Q : " + axels + " WEIGHT_GROUP_NBR : " + weightGrp
                    + " CALRARIO_F : " + calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrail
                    + " RALROREL_SPECIAL_TRK_I : " + ralrorelTruck
                    + " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + plateReturnedFlag
                    + " XFR_FRM_FLT_NBR : " + transferFromFltNbr + " XFR_PLATE_NBR : " + transferFromPlateNbr
                    + " SERVICE_TYPE_I : " + serviceType + " SERVICE_TRANS_ID : " + srvcTransId
                    + " PERSONALIZED_F : " + personalizedFlag + " DISTINCTIVE_TAG_F : " + distincTiveTagFlag
                    + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + changeOwnerFlag
                    + " NEW_PLATE_F : " + newPlateFlag + " XFR_PLATE_TYPE : " + xfrPlateType + ")");
                    // Outside AUDIT, the old vehicle is a copy of the new one with its sticker
                    // year set explicitly and its weight group replaced by getOldWgtGrpNbr for the
                    // old fleet's key and this vehicle ID. Month is passed before year in that
                    // call.
                    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT }))
                    {
                        oldVehBaseObj = getVehicleCopy(vehBaseObj);
                        oldVehBaseObj.setStickerCCYY(vehBaseObj.getStickerCCYY());
                        int oldWgtGrpNbr = getOldWgtGrpNbr(query.getCarrierAccountNumber(), query.getOldFleetBase().getFleetNumber(),
                                                query.getOldFleetBase().getFleetExpiryMonth(), query.getOldFleetBase().getFleetExpiryYear(),
                                                query.getOldFleetBase().getSupplementNumber(), vehId, query);
                        oldVehBaseObj.setWeightGroupNumber(oldWgtGrpNbr);
                        vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                    }
                    logger.Debug("FTF vehFeeObj.getOldVehicleBase ==> " + vehFeeObj.getOldVehicleBase());
                    logger.Debug("!!!!! VehicleFee Obj : " + vehFeeObj);

                    vehicleFeeList.Add(vehFeeObj);
                    count++;
                }
                // When no rows come back, the list stays empty and is returned after the log
                // entry.
                if (count == 0)
                { logger.Debug("going to fetch data in history table..cannot be true--KLM"); }
                logger.Debug("vehicleList<><><><>:" + vehicleFeeList);
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + VEHICLE_INFO);
            }
            finally
            {
                disConnect(dr, command, conn);
            }
            return vehicleFeeList;
        }

        /// <summary>
        /// This method is used to get the details regarding the old vehicle.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        public override VehicleBase getOldVehicles_AMF(Query query, int vehId)
        {
            // Builds one VehicleBase from up to three result sets, read in order: service-level
            // flags, then the vehicle's physical attributes, then the supplement's sticker year,
            // effective date, prices and weights. A VehicleBase is returned even when every result
            // set is empty, and in that case even the vehicle ID is unset, because it is assigned
            // only inside the first loop.
            logger.Debug("ENTRY");
            VehicleFee vehFeeObj = null;
            VehicleBase vehBaseObj = null;
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            int accountNo = query.getCarrierAccountNumber();
            int fleetNo = query.getFleetNumber();
            int regYear = query.getRegYear();
            int regMonth = query.getRegMonth();
            int supNbr = query.getSupplementNumber();
            logger.Debug("getOldVehicles_AMF --> (accountNbr : " + accountNo + " fleetNbr : " + fleetNo + " flteetExpCCYY : " + regYear + " fleetExpMM : " + regMonth + " supplementNbr : " + supNbr + ")");
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                DbParameter[] commandParams = null;
                command.CommandType = CommandType.StoredProcedure;
                int paramCount = 0;
                // AUDIT and ERROR_CORRECTION use eight parameters, with corUid ahead of
                // OUT_SQLCODE; other types use seven. The same test further down must agree so
                // that the slots fit the array.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    paramCount = 8;
                    // Within AUDIT and ERROR_CORRECTION, an EOD level of vehicle selects
                    // E_AMF_OLD_VEHICLE_INFO and any other level selects the _AUD procedure; both
                    // take eight parameters.
                    if (StringUtils.equalsIgnoreCaseOr(query.getEodLevel(), new string[] { "vehicle" }))
                    { command.CommandText = E_AMF_OLD_VEHICLE_INFO; }
                    else
                    { command.CommandText = E_AMF_OLD_VEHICLE_INFO_AUDIT; }
                    commandParams = new DbParameter[paramCount];
                }
                else
                {
                    paramCount = 7;
                    command.CommandText = AMF_OLD_VEHICLE_INFO;
                    commandParams = new DbParameter[paramCount];
                }
                for (int i = 0; i < paramCount; i++)
                { commandParams[i] = command.CreateParameter(); }

                commandParams[0].ParameterName = getParameterString("carrAcctNum");
                commandParams[0].Value = accountNo;
                commandParams[1].ParameterName = getParameterString("fleetNum");
                commandParams[1].Value = fleetNo;
                commandParams[2].ParameterName = getParameterString("fleetMonth");
                commandParams[2].Value = regMonth;
                commandParams[3].ParameterName = getParameterString("fleetCCYY");
                commandParams[3].Value = regYear;
                commandParams[4].ParameterName = getParameterString("suppNum");
                commandParams[4].Value = supNbr;
                commandParams[5].ParameterName = getParameterString("vehId");
                commandParams[5].Value = vehId;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    commandParams[6].ParameterName = getParameterString("corUid");
                    commandParams[6].Value = query.getCorUid();
                    commandParams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    commandParams[7].Direction = ParameterDirection.Output;
                    commandParams[7].DbType = DbType.Int32;
                }
                else
                {
                    commandParams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    commandParams[6].Direction = ParameterDirection.Output;
                    commandParams[6].DbType = DbType.Int32;
                }
                for (int i = 0; i < paramCount; i++)
                { command.Parameters.Add(commandParams[i]); }

                dr = command.ExecuteReader();
                vehFeeObj = new VehicleFee();
                vehBaseObj = new VehicleBase();
                // All rows of the first result set write to the same object, so with several rows
                // the last row's values stand.
                while (dr != null && dr.Read())
                {
                    // The vehicle ID comes from the argument rather than from the row.
                    String vehicleId = Convert.ToString(vehId);
                    vehBaseObj.setVehicleId(vehicleId);

                    String serviceType = dr.GetString(dr.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);
                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime((dr["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dr["TRL_FEE_INV_DT"])));
                    String calrarioFlag = dr.GetString(dr.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFlag);
                    String calrarioTrail = dr.GetString(dr.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrail);
                    String admFlag = dr.GetString(dr.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admFlag);

                    String ralrorelTruck = dr.GetString(dr.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelTruck);
                    String coSpecialTruck = dr.GetString(dr.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(coSpecialTruck);

                    String mcoFlag = dr.GetString(dr.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mcoFlag);
                    String plateReturnedFlag = dr.GetString(dr.GetOrdinal("PLATE_RETURNED_F"));
                    vehBaseObj.setPlateReturnedFlag(plateReturnedFlag);
                    DateTime veh_service_ts = dr.GetDateTime(dr.GetOrdinal("VEH_SERVICE_TS"));

                    vehBaseObj.setSecondHalfFlag("N");

                    String personalizedFlag = dr.GetString(dr.GetOrdinal("PERSONALIZED_F"));
                    vehBaseObj.setPersonalizedFlag(personalizedFlag);
                    String distincTiveTagFlag = dr.GetString(dr.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBaseObj.setDistinctiveTagFlag(distincTiveTagFlag);
                    String citationFlag = dr.GetString(dr.GetOrdinal("CITATION_F"));
                    vehBaseObj.setCitationFlag(citationFlag);
                    String changeOwnerFlag = dr.GetString(dr.GetOrdinal("CHNG_OWNER_F"));
                    vehBaseObj.setChangeOwnerFlag(changeOwnerFlag);
                    String replaceTag = "N";
                    String newPlateFlag = dr.GetString(dr.GetOrdinal("NEW_PLATE_F"));
                    String xfrPlateType = dr.GetString(dr.GetOrdinal("XFR_PLATE_TYPE"));
                    String transferFromPlateNbr = dr.GetString(dr.GetOrdinal("XFR_PLATE_NBR"));
                    // The replace tag rule matches getVehicles_FTF: NEW_PLATE_F must be exactly Y,
                    // and the transfer plate number and type must be non-empty without trimming.
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") && ((transferFromPlateNbr != null) && (transferFromPlateNbr.Length > 0)) && ((xfrPlateType != null && xfrPlateType.Length > 0)))
                        replaceTag = "Y";
                    vehBaseObj.setReplaceTag(replaceTag);
                    String penaltyFlag = "N";
                    vehBaseObj.setPenaltyFlag(penaltyFlag);

                    vehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(dr, "CHRG_RPL_VEH_PER_IND"));
                    logger.Debug("getOldVehicles_AMF -->  SERVICE_TYPE_I : " + serviceType +
            " VEH_SUPP_EFF_D : " +
            " CALRARIO_F : " + calrarioFlag +
            " CALRARIO_TRL_F : " + calrarioTrail +
            " RALROREL_SPECIAL_TRK_I : " + ralrorelTruck +
            " MCO_F : " + mcoFlag +
            " PLATE_RETURNED_F : " + plateReturnedFlag +
            " PERSONALIZED_F : " + personalizedFlag +
            " DISTINCTIVE_TAG_F : " + distincTiveTagFlag +
            " CITATION_F : " + citationFlag +
            " CHNG_OWNER_F : " + changeOwnerFlag +
            " NEW_PLATE_F : " + newPlateFlag +
            " XFR_PLATE_TYPE : " + xfrPlateType +
            " XFR_PLATE_NBR : " + transferFromPlateNbr + " )");
                }
                int res = 0;
                // NextResult moves forward only, so the result sets must be consumed in the order
                // the procedure emits them. A missing set simply leaves its fields unset.
                if (dr.NextResult())
                {
                    while (dr != null && dr.Read())
                    {
                        String vin = dr.GetString(dr.GetOrdinal("VIN_I"));
                        vehBaseObj.setVin(vin);
                        int unladenWeight = dr.GetInt32(dr.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        vehBaseObj.setUnladenWeight(unladenWeight);
                        String fuelType = Convert.ToString(dr.GetString(dr.GetOrdinal("FUEL_TYPE_I")));
                        vehBaseObj.setFuelType(fuelType);
                        int modelYear = Convert.ToInt32(dr.GetString(dr.GetOrdinal("MODEL_CCYY")));
                        vehBaseObj.setModelYear(modelYear);
                        // AXLES_Q, SEATS_Q and COMBINED_AXLES_Q are read with GetInt16 and must be
                        // smallint columns in this result set. getVehicles reads combined axles
                        // under the column name COMBINED_AXLES instead.
                        int axels = Convert.ToInt32(dr.GetInt16(dr.GetOrdinal("AXLES_Q")));
                        vehBaseObj.setAxels(axels);
                        String bodyStyle = dr.GetString(dr.GetOrdinal("BODY_STYLE_I"));
                        // The vehicle type is derived from the second result set's body style;
                        // this is the only call to setVehicleType in this method.
                        setVehicleType(vehBaseObj, bodyStyle);

                        int seats = Convert.ToInt32(dr.GetInt16(dr.GetOrdinal("SEATS_Q")));
                        vehBaseObj.setSeats(seats);
                        int combinedAxels = Convert.ToInt32(dr.GetInt16(dr.GetOrdinal("COMBINED_AXLES_Q")));
                        vehBaseObj.setCombinedAxels(combinedAxels);
                        res++;

                        logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> (VEH_ID : " + vehId + " VIN_I : " + vin
                         + " UNLADEN_WIGHT_Q : " + unladenWeight + " FUEL_TYPE_IND : " + fuelType
                         + " MODEL_CCYY : " + modelYear + " AXLES_Q : " + axels + " BODY_STYLE_I : " + bodyStyle + " SEATS_Q : " + seats + "COMBINED_AXLES_Q :" + combinedAxels + ")");
                    }
                }
                // The third result set is reached only after the second has been read to its end.
                if (dr.NextResult())
                {
                    while (dr != null && dr.Read())
                    {
                        vehBaseObj.setStickerCCYY(dr["STKR_CCYY"] == DBNull.Value ? "" : dr["STKR_CCYY"].ToString());
                        DateTime feeCompDate = DateTime.MinValue;
                        // The effective date of the amended supplement becomes the old fee
                        // computation date here.
                        feeCompDate = dr.GetDateTime(Convert.ToInt32(dr.GetOrdinal("VEH_SUPP_EFF_D")));
                        vehBaseObj.setFeeComputationDate(feeCompDate);

                        int effMonth = feeCompDate.Month;
                        int effYear = feeCompDate.Year;
                        // Uses the formula that counts the effective month. getVehicles replaces
                        // this count with the new vehicle's months when it uses this method for an
                        // amendment.
                        int totalMonth = (regMonth + ((regYear - effYear) * 12)) + 1 - effMonth;

                        vehBaseObj.setMonths(totalMonth);

                        // FACTORY_M is narrowed to float here, while getOldVehicles_ADX passes it
                        // on as a double.
                        float factoryPrice = (float)getDecimalValue(dr, "FACTORY_M");
                        vehBaseObj.setFactoryPrice(factoryPrice);
                        decimal purchasePriceValue = dr.GetDecimal(dr.GetOrdinal("PURCHASE_M"));
                        vehBaseObj.setPurchasePrice((float)purchasePriceValue);
                        DateTime purchaseDate = dr.GetDateTime(dr.GetOrdinal("PURCHASE_D"));
                        vehBaseObj.setPurchaseDate(purchaseDate);
                        decimal purchasePriceCad = default(decimal);
                        Query invoiceCurrencyQuery = new Query();
                        invoiceCurrencyQuery.setInvoiceDate(purchaseDate);
                        String strSPL_PMT_F = dr["SPL_PMT_F"] == DBNull.Value ? "N" : dr.GetString(dr.GetOrdinal("SPL_PMT_F"));
                        vehBaseObj.SpecialPermitFlag = strSPL_PMT_F;
                        purchasePriceCad = purchasePriceValue;
                        vehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                        int grossWeight = dr.GetInt32(dr.GetOrdinal("GROSS_WEIGHT_Q"));
                        vehBaseObj.setGrossWeight(grossWeight);
                        short weightGrp = dr.GetInt16(dr.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrp));

                        // This result set names the body style column BODY_STYLE_IND, and it is
                        // used only to decide whether the 3S or 5S styles get a next fee
                        // calculation year.
                        String bodyStyle = Convert.ToString(dr.GetString(dr.GetOrdinal("BODY_STYLE_IND")));
                        if (bodyStyle.Equals("3S") || bodyStyle.Equals("5S"))
                        { vehBaseObj.setNextFeeCalcYear((dr["TRL_LST_FEE_CCYY"] == DBNull.Value ? "" : dr["TRL_LST_FEE_CCYY"].ToString())); }
                        logger.Debug("(getOldVehicles_AMF -->  FACTORY_M : " + factoryPrice
                        + " PURCHASE_M : " + purchasePriceValue
                        + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + AMF_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(dr, command, conn);
            }
            return vehBaseObj;
        }

        /// <summary>
        /// This method is used to get the details regarding an old vehicle added through fleet transfer.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="srvcTransId"></param>
        /// <returns></returns>
        public override VehicleBase getOldVehicles_ADX(Query query, int srvcTransId)
        {
            // Looks the old vehicle up by service transaction ID and fills one VehicleBase from up
            // to four result sets. These are service-level flags and effective date, then vehicle
            // attributes, then supplement data from the third set or, only when the third has no
            // rows, from the fourth. The vehicle ID comes from the first result set, so it stays
            // unset if that set is empty.
            logger.Debug("ENTRY");
            VehicleBase vehBaseObj = null;
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            int accountNo = query.getCarrierAccountNumber();
            int fleetNo = query.getFleetNumber();
            int regYear = query.getRegYear();
            int regMonth = query.getRegMonth();
            int supNbr = query.getSupplementNumber();
            DbParameter[] commandParams = null;
            logger.Debug("getOldVehicles_ADX --> (accountNbr : " + accountNo + " fleetNbr : " + fleetNo + " flteetExpCCYY : " + regYear + " fleetExpMM : " + regMonth + " supplementNbr : " + supNbr + ")");
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                int paramCount = 0;
                // AUDIT and ERROR_CORRECTION give eight parameters including corUid. The lookup
                // key here is srvcTransId in slot 5, where the amendment reader uses the vehicle
                // ID.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    paramCount = 8;
                    command.CommandText = E_ADX_OLD_VEHICLE_INFO;
                    commandParams = new DbParameter[paramCount];
                }
                else
                {
                    paramCount = 7;
                    command.CommandText = ADX_OLD_VEHICLE_INFO;
                    commandParams = new DbParameter[paramCount];
                }
                for (int i = 0; i < paramCount; i++)
                { commandParams[i] = command.CreateParameter(); }

                commandParams[0].ParameterName = getParameterString("carrAcctNum");
                commandParams[0].Value = accountNo;
                commandParams[1].ParameterName = getParameterString("fleetNum");
                commandParams[1].Value = fleetNo;
                commandParams[2].ParameterName = getParameterString("fleetMonth");
                commandParams[2].Value = regMonth;
                commandParams[3].ParameterName = getParameterString("fleetCCYY");
                commandParams[3].Value = regYear;
                commandParams[4].ParameterName = getParameterString("suppNum");
                commandParams[4].Value = supNbr;
                commandParams[5].ParameterName = getParameterString("srvcTransId");
                commandParams[5].Value = srvcTransId;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    commandParams[6].ParameterName = getParameterString("corUid");
                    commandParams[6].Value = query.getCorUid();
                    commandParams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    commandParams[7].Direction = ParameterDirection.Output;
                    commandParams[7].DbType = DbType.Int32;
                }
                else
                {
                    commandParams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    commandParams[6].Direction = ParameterDirection.Output;
                    commandParams[6].DbType = DbType.Int32;
                }
                for (int i = 0; i < paramCount; i++)
                { command.Parameters.Add(commandParams[i]); }

                dr = command.ExecuteReader();
                vehBaseObj = new VehicleBase();
                while (dr != null && dr.Read())
                {
                    int oldVehId = dr.GetInt32(dr.GetOrdinal("VEH_ID"));
                    string vehicleId = Convert.ToString(oldVehId);
                    vehBaseObj.setVehicleId(vehicleId);

                    String serviceType = dr.GetString(dr.GetOrdinal("SERVICE_TYPE_I"));
                    vehBaseObj.setSecondHalfFlag("N");
                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime((dr["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dr["TRL_FEE_INV_DT"])));

                    // The fee computation date and months set here are replaced by getVehicles,
                    // which supplies its own effective date and the new vehicle's month count.
                    DateTime feeCompDate = dr.GetDateTime(Convert.ToInt32(dr.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehBaseObj.setFeeComputationDate(feeCompDate);

                    int effMonth = feeCompDate.Month;
                    int effYear = feeCompDate.Year;
                    int totalMonth = (regMonth + ((regYear - effYear) * 12)) + 1 - effMonth;

                    vehBaseObj.setMonths(totalMonth);

                    String admFlag = dr.GetString(dr.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admFlag);
                    String calrarioFlag = dr.GetString(dr.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFlag);
                    String calrarioTrail = dr.GetString(dr.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrail);

                    String ralrorelTruck = dr.GetString(dr.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelTruck);
                    String coSpecialTruck = dr.GetString(dr.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(coSpecialTruck);

                    String mcoFlag = dr.GetString(dr.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mcoFlag);
                    String plateReturnedFlag = dr.GetString(dr.GetOrdinal("PLATE_RETURNED_F"));
                    vehBaseObj.setPlateReturnedFlag(plateReturnedFlag);
                    DateTime veh_service_ts = dr.GetDateTime(dr.GetOrdinal("VEH_SERVICE_TS"));

                    String personalizedFlag = dr.GetString(dr.GetOrdinal("PERSONALIZED_F"));
                    vehBaseObj.setPersonalizedFlag(personalizedFlag);
                    String distincTiveTagFlag = dr.GetString(dr.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBaseObj.setDistinctiveTagFlag(distincTiveTagFlag);
                    String citationFlag = dr.GetString(dr.GetOrdinal("CITATION_F"));
                    vehBaseObj.setCitationFlag(citationFlag);
                    String changeOwnerFlag = dr.GetString(dr.GetOrdinal("CHNG_OWNER_F"));
                    vehBaseObj.setChangeOwnerFlag(changeOwnerFlag);
                    String replaceTag = "N";
                    String newPlateFlag = dr.GetString(dr.GetOrdinal("NEW_PLATE_F"));
                    String xfrPlateType = dr.GetString(dr.GetOrdinal("XFR_PLATE_TYPE"));
                    String transferFromPlateNbr = dr.GetString(dr.GetOrdinal("XFR_PLATE_NBR"));
                    // The same untrimmed replace tag rule as in getOldVehicles_AMF.
                    if (newPlateFlag != null && newPlateFlag.Equals("Y") && ((transferFromPlateNbr != null) && (transferFromPlateNbr.Length > 0)) && ((xfrPlateType != null && xfrPlateType.Length > 0)))
                        replaceTag = "Y";
                    vehBaseObj.setReplaceTag(replaceTag);
                    String penaltyFlag = "N";
                    vehBaseObj.setPenaltyFlag(penaltyFlag);

                    vehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(dr, "CHRG_RPL_VEH_PER_IND"));

                    logger.Debug("getOldVehicles_ADX -->  SERVICE_TYPE_I : " + serviceType +
                              " VEH_SUPP_EFF_D : " +
                              " CALRARIO_F : " + calrarioFlag +
                              " CALRARIO_TRL_F : " + calrarioTrail +
                              " RALROREL_SPECIAL_TRK_I : " + ralrorelTruck +
                              " MCO_F : " + mcoFlag +
                              " PLATE_RETURNED_F : " + plateReturnedFlag +
                              " PERSONALIZED_F : " + personalizedFlag +
                              " DISTINCTIVE_TAG_F : " + distincTiveTagFlag +
                              " CITATION_F : " + citationFlag +
                              " CHNG_OWNER_F : " + changeOwnerFlag +
                              " NEW_PLATE_F : " + newPlateFlag +
                              " XFR_PLATE_TYPE : " + xfrPlateType +
                              " XFR_PLATE_NBR : " + transferFromPlateNbr + " )");
                }
                int res = 0;
                if (dr.NextResult())
                {
                    while (dr != null && dr.Read())
                    {
                        int vehId = dr.GetInt32(dr.GetOrdinal("VEH_ID"));
                        String vin = dr.GetString(dr.GetOrdinal("VIN_I"));
                        vehBaseObj.setVin(vin);
                        int unladenWeight = dr.GetInt32(dr.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        vehBaseObj.setUnladenWeight(unladenWeight);
                        String fuelType = Convert.ToString(dr.GetString(dr.GetOrdinal("FUEL_TYPE_I")));
                        vehBaseObj.setFuelType(fuelType);
                        int modelYear = Convert.ToInt32(dr.GetString(dr.GetOrdinal("MODEL_CCYY")));
                        vehBaseObj.setModelYear(modelYear);
                        // Convert.ToInt32 on the raw column accepts any numeric type, unlike the
                        // GetInt16 reads in getOldVehicles_AMF, but it throws InvalidCastException
                        // when the value is DBNull.
                        int axels = Convert.ToInt32(dr["AXLES_Q"]);
                        vehBaseObj.setAxels(axels);
                        String bodyStyle = Convert.ToString(dr.GetString(dr.GetOrdinal("BODY_STYLE_I")));
                        setVehicleType(vehBaseObj, bodyStyle);
                        int seats = Convert.ToInt32(dr["SEATS_Q"]);
                        vehBaseObj.setSeats(seats);

                        int combinedAxels = Convert.ToInt32(dr["COMBINED_AXLES_Q"]);
                        vehBaseObj.setCombinedAxels(combinedAxels);
                        res++;
                    }
                }

                // found records whether the third result set had rows, and it decides whether the
                // fourth set is read at all.
                bool found = false;
                if (dr.NextResult())
                {
                    while (dr != null && dr.Read())
                    {
                        found = true;
                        // The sticker year, weight group, prices, special permit and new sticker
                        // flags, gross weight and credit waive flag all come from this set.
                        vehBaseObj.setStickerCCYY(dr["STKR_CCYY"] == DBNull.Value ? "" : dr["STKR_CCYY"].ToString());
                        decimal vehId = dr.GetInt32(dr.GetOrdinal("VEH_ID"));
                        decimal weightGrp = dr.GetInt16(dr.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrp));
                        decimal factoryPrice = getDecimalValue(dr, "FACTORY_M");
                        vehBaseObj.setFactoryPrice((double)factoryPrice);
                        decimal purchasePriceValue = dr.GetDecimal(dr.GetOrdinal("PURCHASE_M"));
                        vehBaseObj.setPurchasePrice((float)purchasePriceValue);
                        String strSPL_PMT_F = dr["SPL_PMT_F"] == DBNull.Value ? "N" : dr.GetString(dr.GetOrdinal("SPL_PMT_F"));
                        vehBaseObj.SpecialPermitFlag = strSPL_PMT_F;
                        String newSticker = dr["NEW_STKR_F"] == DBNull.Value ? "N" : dr["NEW_STKR_F"].ToString();
                        vehBaseObj.NewStickerFlag = newSticker;
                        DateTime purchaseDate = dr.GetDateTime(Convert.ToInt32(dr.GetOrdinal("PURCHASE_D")));
                        // Only the date part of the purchase date is kept here, while the other
                        // readers keep the time of day as read.
                        vehBaseObj.setPurchaseDate(purchaseDate.Date);
                        decimal purchasePriceCad = default(decimal);
                        Query invoiceCurrencyQuery = new Query();
                        invoiceCurrencyQuery.setInvoiceDate(purchaseDate);
                        purchasePriceCad = purchasePriceValue;
                        vehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                        int grossWeight = getIntValue(dr, "GROSS_WEIGHT_Q");
                        vehBaseObj.setGrossWeight(grossWeight);
                        // BASE_JUR_CREDIT_WAIVE_F is read only from the third result set; when the
                        // data comes from the fourth set, that flag is not set on the object.
                        vehBaseObj.BaseJurCreditWaiveF = dr.GetString(dr.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehId + " FACTORY_M : " + factoryPrice
                          + " PURCHASE_M : " + purchasePriceValue
                          + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }
                if (!found)
                {
                    // When the third set was empty, the reader advances to the fourth, which
                    // carries the same supplement columns apart from the credit waive flag. If the
                    // third set had rows, the fourth is left unread and is closed together with
                    // the reader.
                    if (dr.NextResult())
                    {
                        while (dr != null && dr.Read())
                        {
                            found = true;
                            vehBaseObj.setStickerCCYY(dr["STKR_CCYY"] == DBNull.Value ? "" : dr["STKR_CCYY"].ToString());
                            int vehId = dr.GetInt32(dr.GetOrdinal("VEH_ID"));
                            short weightGrp = dr.GetInt16(dr.GetOrdinal("WEIGHT_GROUP_NBR"));
                            vehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrp));
                            decimal factoryPrice = getDecimalValue(dr, "FACTORY_M");
                            vehBaseObj.setFactoryPrice((double)factoryPrice);
                            decimal purchasePriceValue = dr.GetDecimal(dr.GetOrdinal("PURCHASE_M"));
                            vehBaseObj.setPurchasePrice((float)purchasePriceValue);
                            String strSPL_PMT_F = dr["SPL_PMT_F"] == DBNull.Value ? "N" : dr.GetString(dr.GetOrdinal("SPL_PMT_F"));
                            vehBaseObj.SpecialPermitFlag = strSPL_PMT_F;
                            String newSticker = dr["NEW_STKR_F"] == DBNull.Value ? "N" : dr["NEW_STKR_F"].ToString();
                            vehBaseObj.NewStickerFlag = newSticker;
                            DateTime purchaseDate = dr.GetDateTime(Convert.ToInt32(dr.GetOrdinal("PURCHASE_D")));
                            vehBaseObj.setPurchaseDate(purchaseDate.Date);
                            decimal purchasePriceCad = default(decimal);
                            Query invoiceCurrencyQuery = new Query();
                            invoiceCurrencyQuery.setInvoiceDate(purchaseDate);
                            purchasePriceCad = purchasePriceValue;
                            vehBaseObj.setPurchasePriceCad((float)purchasePriceCad);
                            // Gross weight is read with GetInt32 here, which throws on null,
                            // whereas the third-set branch uses getIntValue.
                            int grossWeight = dr.GetInt32(dr.GetOrdinal("GROSS_WEIGHT_Q"));
                            vehBaseObj.setGrossWeight(grossWeight);

                            logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehId + " FACTORY_M : " + factoryPrice
                              + " PURCHASE_M : " + purchasePriceValue
                              + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                        }
                    }
                }
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + ADX_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(dr, command, conn);
            }
            return vehBaseObj;
        }

        /// <summary>
        /// This method is used to get vehicle special Fee if they are to be reversed for error correction.
        /// Called when vehicle special fees have to be reversed for ECorr/Audit
        /// </summary>
        /// <param name="query"></param>
        /// <param name="vb"></param>
        /// <param name="juris"></param>
        /// <returns></returns>
        public override List<SpecialFeeObj> getPreviouslyCalcSpecialFeesForECorrOrAudit(Query query, VehicleBase vb, Jurisdiction juris)
        {
            // Returns one SpecialFeeObj per original special fee row for the vehicle and
            // jurisdiction under the query's COR_UID, or an empty list when there are none.
            logger.Debug("Entering returnPreviouslyCalcSpecialFeesForECorrOrAudit()");
            logger.Debug(String.Format("Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}",
                                                query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(),
                                                query.getCorUid(), vb.getVehicleId(), juris.getJurisdiction()));
            int result = 0;
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader reader = null;
            List<SpecialFeeObj> specialFeesList = new List<SpecialFeeObj>();

            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = SQL_GET_COR_ORI_VEH_SPECIAL_FEES;
                DbParameter[] commandParams = new DbParameter[8];
                for (int i = 0; i < 8; i++)
                { commandParams[i] = command.CreateParameter(); }
                // currIndex is used twice per parameter. The name goes into the current slot, then
                // the value goes into the same slot and the post-increment moves on, so each pair
                // of lines fills exactly one parameter.
                int currIndex = 0;
                commandParams[currIndex].ParameterName = getParameterString("IN_AC_NO");
                commandParams[currIndex++].Value = query.getCarrierAccountNumber();
                commandParams[currIndex].ParameterName = getParameterString("IN_FL_NO");
                commandParams[currIndex++].Value = query.getFleetNumber();
                commandParams[currIndex].ParameterName = getParameterString("IN_FL_YY");
                commandParams[currIndex++].Value = query.getRegYear();
                commandParams[currIndex].ParameterName = getParameterString("IN_FL_MM");
                commandParams[currIndex++].Value = query.getRegMonth();
                commandParams[currIndex].ParameterName = getParameterString("IN_CORUID");
                commandParams[currIndex++].Value = query.getCorUid();
                commandParams[currIndex].ParameterName = getParameterString("IN_SUP_NO");
                commandParams[currIndex++].Value = query.getSupplementNumber();
                commandParams[currIndex].ParameterName = getParameterString("IN_VEH_ID");
                // The vehicle ID is passed as the string held by the VehicleBase, leaving its
                // conversion to VEH_ID's type to the database.
                commandParams[currIndex++].Value = vb.getVehicleId();
                commandParams[currIndex].ParameterName = getParameterString("IN_JUR");
                commandParams[currIndex++].Value = juris.getJurisdiction();
                for (int i = 0; i < 8; i++)
                { command.Parameters.Add(commandParams[i]); }
                reader = command.ExecuteReader();
                while (reader != null && reader.Read())
                {
                    string feeType = getStringValue(reader, "FEE_TYPE");
                    decimal irpfee_m = getDecimalValue(reader, "IRP_FEE_M");
                    decimal credit_m = getDecimalValue(reader, "CREDIT_M");
                    decimal creditAmt = irpfee_m - credit_m;

                    SpecialFeeObj sFeeObj = new SpecialFeeObj();
                    // Key fields are read back from the row rather than copied from the query.
                    // Fleet number, expiry year, expiry month and supplement number come through
                    // getShortValue.
                    sFeeObj.AccountNo = getIntValue(reader, "ACCOUNT_NBR");
                    sFeeObj.FleetNo = getShortValue(reader, "FL_NBR");
                    sFeeObj.FleetExpYear = getShortValue(reader, "FL_EXP_CCYY");
                    sFeeObj.FleetExpMonth = getShortValue(reader, "FL_EXP_MM");
                    sFeeObj.CorUid = getIntValue(reader, "COR_UID");
                    sFeeObj.SuppNo = getShortValue(reader, "SUP_NBR");
                    sFeeObj.VehId = getIntValue(reader, "VEH_ID");
                    sFeeObj.Jur = getStringValue(reader, "JUR");
                    sFeeObj.FeeType = getStringValue(reader, "FEE_TYPE");
                    sFeeObj.IrpFeeM = getDecimalValue(reader, "IRP_FEE_M");
                    sFeeObj.CreditM = getDecimalValue(reader, "CREDIT_M");
                    specialFeesList.Add(sFeeObj);
                }
                logger.Debug("Query Result = " + result.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + SQL_GET_COR_ORI_VEH_SPECIAL_FEES);
            }
            finally
            {
                disConnect(reader, command, conn);
            }
            logger.Debug(SQL_GET_COR_ORI_VEH_SPECIAL_FEES + " :: " + result.ToString());
            logger.Debug("EXIT");
            return specialFeesList;
        }

        /// <summary>
        /// This method is used to transfer the vehicle special fees when a supplement is undone.
        /// Called when transferVehSpecialFeesForUndo has to be carried out
        /// </summary>
        /// <param name="query"></param>
        /// <param name="vehId"></param>
        public override void transferVehSpecialFeeForUndo(Query query, String vehId)
        {
            // Copies the vehicle's original special fees into the COR table as credits through
            // EU_TRNASFER_VEHICLE_SPECIAL_FEE. Nothing checks for rows copied earlier, so each
            // call inserts another set.
            logger.Debug("ENTRY in transferVehSpecialFeeForUndo in DaoSql");
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = EU_TRNASFER_VEHICLE_SPECIAL_FEE;
                DbParameter[] commandParams = new DbParameter[7];
                for (int i = 0; i < 7; i++)
                { commandParams[i] = command.CreateParameter(); }
                commandParams[0].ParameterName = getParameterString("ACCOUNT_NBR");
                commandParams[0].Value = query.getCarrierAccountNumber();
                commandParams[1].ParameterName = getParameterString("FL_NBR");
                // Fleet number, year, month and supplement number are narrowed to Int16, so a
                // value above 32767 throws OverflowException. A non-numeric vehId makes
                // Convert.ToInt32 throw FormatException. Both are reported through the generic
                // exception path before anything is inserted.
                commandParams[1].Value = Convert.ToInt16(query.getFleetNumber());
                commandParams[2].ParameterName = getParameterString("FL_EXP_CCYY");
                commandParams[2].Value = Convert.ToInt16(query.getRegYear());
                commandParams[3].ParameterName = getParameterString("FL_EXP_MM");
                commandParams[3].Value = Convert.ToInt16(query.getRegMonth());
                commandParams[4].ParameterName = getParameterString("SUP_NBR");
                commandParams[4].Value = Convert.ToInt16(query.getSupplementNumber());
                commandParams[5].ParameterName = getParameterString("COR_UID");
                commandParams[5].Value = query.getCorUid();
                commandParams[6].ParameterName = getParameterString("VEH_ID");
                commandParams[6].Value = Convert.ToInt32(vehId);
                for (int i = 0; i < 7; i++)
                { command.Parameters.Add(commandParams[i]); }
                // The row count from ExecuteNonQuery is discarded, so the caller cannot tell how
                // many fee rows were copied.
                command.ExecuteNonQuery();
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + EU_TRNASFER_VEHICLE_SPECIAL_FEE);
            }
            finally
            {
                disConnect(null, command, conn);
            }
            logger.Debug("EXIT  from transferVehSpecialFeeForUndo in DaoSql");
        }
        /// <summary>
        /// This method is used to log the vehicle special fees for error correction and audit reversal
        /// Called when vehicle special fees have to be reversed for ErrorCorrection/Audit
        /// </summary>
        /// <param name="query"></param>
        /// <param name="vehicleId"></param>
        /// <param name="jur"></param>
        /// <param name="feeType"></param>
        /// <param name="feeM"></param>
        /// <param name="creditM"></param>
        /// <returns></returns>
        public override int logVehicleErrorCorrectionAuditSpecialFee(Query query, int vehicleId, String jur, String feeType, double feeM, double creditM)
        {
            // COR counterpart of logVehicleSpecialFee: inserts one row into
            // MCS_IR_COR_VEH_SPCL_FEES with the query's COR_UID and returns the affected-row
            // count, which is 1 on success.
            logger.Debug("Entering logVehicleErrorCorrectionAuditSpecialFee()");
            logger.Debug(String.Format("Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}, Fee Type: {8}, Fee M: {9}, Credit M: {10}",
                                            query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), query.getCorUid(),
                                            vehicleId, jur, feeType, feeM, creditM));
            int result = 0;
            DbConnection conn = null;
            DbCommand command = null;
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = E_INSERTVEHICLESPECIALFEE;
                DbParameter[] commandParams = new DbParameter[13];
                for (int i = 0; i < 13; i++)
                { commandParams[i] = command.CreateParameter(); }

                commandParams[0].ParameterName = getParameterString("carrAcctNum");
                commandParams[0].Value = query.getCarrierAccountNumber();
                commandParams[1].ParameterName = getParameterString("fltNbr");
                commandParams[1].Value = query.getFleetNumber();
                commandParams[2].ParameterName = getParameterString("fleetExpCCYY");
                commandParams[2].Value = query.getRegYear();
                commandParams[3].ParameterName = getParameterString("fleetExpMM");
                commandParams[3].Value = query.getRegMonth();
                // COR_UID sits in slot 4 and shifts every later slot by one compared with
                // logVehicleSpecialFee, which is why the array holds thirteen parameters.
                commandParams[4].ParameterName = getParameterString("in_corUid");
                commandParams[4].Value = query.getCorUid();
                commandParams[5].ParameterName = getParameterString("supNbr");
                commandParams[5].Value = query.getSupplementNumber();
                commandParams[6].ParameterName = getParameterString("vehicleId");
                commandParams[6].Value = vehicleId;
                commandParams[7].ParameterName = getParameterString("juris");
                commandParams[7].Value = jur;
                commandParams[8].ParameterName = getParameterString("feeType");
                commandParams[8].Value = feeType;
                commandParams[9].ParameterName = getParameterString("fee_m");
                commandParams[9].Value = feeM;
                commandParams[10].ParameterName = getParameterString("credit_m");
                commandParams[10].Value = creditM;
                commandParams[11].ParameterName = getParameterString("v_current_timestamp");
                // Stamped with the application server's local time at the moment of the call.
                commandParams[11].Value = DateTime.Now;
                commandParams[12].ParameterName = getParameterString("lastUpdtUserId");
                commandParams[12].Value = "FeeCalc";
                for (int i = 0; i < 13; i++)
                { command.Parameters.Add(commandParams[i]); }

                result = command.ExecuteNonQuery();

                logger.Debug("Query Result = " + result.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + E_INSERTVEHICLESPECIALFEE);
            }
            finally
            {
                disConnect(null, command, conn);
            }
            logger.Debug(E_INSERTVEHICLESPECIALFEE + " :: " + result.ToString());
            logger.Debug("EXIT");
            return result;
        }
        /// <summary>
        /// This method is used to count the corrected vehicle special fees for error correction and audit.
        /// Called when vehicle special fees have to be added for ECorr/Audit
        /// </summary>
        /// <param name="query"></param>
        /// <param name="vb"></param>
        /// <param name="juris"></param>
        /// <param name="feeType"></param>
        /// <returns></returns>
        public override int getCorVehSpecialFeesCount(Query query, VehicleBase vb, Jurisdiction juris, String feeType)
        {
            // Returns how many COR special fee rows already exist for the vehicle, jurisdiction
            // and fee type under the query's COR_UID; 0 means none.
            logger.Debug("Entering MCSFeeDriverDAOSql.getCorVehSpecialFeesCount()");
            logger.Debug(String.Format("Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}, Fee Type: {8}",
                                                query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(),
                                                query.getCorUid(), vb.getVehicleId(), juris.getJurisdiction(), feeType));
            int result = 0;
            DbConnection conn = null;
            DbCommand command = null;

            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = SQL_GET_COR_VEH_SPECIAL_FEES_COUNT;
                DbParameter[] commandParams = new DbParameter[9];
                for (int i = 0; i < 9; i++)
                { commandParams[i] = command.CreateParameter(); }
                int currIndex = 0;
                commandParams[currIndex].ParameterName = getParameterString("IN_AC_NO");
                commandParams[currIndex++].Value = query.getCarrierAccountNumber();
                commandParams[currIndex].ParameterName = getParameterString("IN_FL_NO");
                commandParams[currIndex++].Value = query.getFleetNumber();
                commandParams[currIndex].ParameterName = getParameterString("IN_FL_YY");
                commandParams[currIndex++].Value = query.getRegYear();
                commandParams[currIndex].ParameterName = getParameterString("IN_FL_MM");
                commandParams[currIndex++].Value = query.getRegMonth();
                commandParams[currIndex].ParameterName = getParameterString("IN_CORUID");
                commandParams[currIndex++].Value = query.getCorUid();
                commandParams[currIndex].ParameterName = getParameterString("IN_SUP_NO");
                commandParams[currIndex++].Value = query.getSupplementNumber();
                commandParams[currIndex].ParameterName = getParameterString("IN_VEH_ID");
                commandParams[currIndex++].Value = vb.getVehicleId();
                commandParams[currIndex].ParameterName = getParameterString("IN_JUR");
                commandParams[currIndex++].Value = juris.getJurisdiction();
                commandParams[currIndex].ParameterName = getParameterString("IN_FEE_TYPE");
                commandParams[currIndex++].Value = feeType;
                for (int i = 0; i < 9; i++)
                { command.Parameters.Add(commandParams[i]); }
                // ExecuteScalar returns the single COUNT(1) value, which Convert.ToInt32 turns
                // into an int. An aggregate without GROUP BY always yields one row, so the scalar
                // is never missing.
                result = Convert.ToInt32(command.ExecuteScalar());
                logger.Debug("Query Result = " + result.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + SQL_GET_COR_VEH_SPECIAL_FEES_COUNT);
            }
            finally
            {
                disConnect(null, command, conn);
            }
            logger.Debug(SQL_GET_COR_VEH_SPECIAL_FEES_COUNT + " :: " + result.ToString());
            logger.Debug("Exiting MCSFeeDriverDAOSql.getCorVehSpecialFeesCount()");
            return result;
        }

        /// <summary>
        /// Called when vehicle special fees have to be added for ECorr/Audit and the special fees are to be credited
        /// as a result of analysis of original specialfees
        /// </summary>
        /// <param name="query"></param>
        /// <param name="vb"></param>
        /// <param name="juris"></param>
        /// <param name="feeType"></param>
        /// <param name="previousFee"></param>
        /// <returns></returns>
        public override int updateCorVehSpecialFeesForOriginalFees(Query query, VehicleBase vb, Jurisdiction juris, String feeType, decimal previousFee)
        {
            // Adds previousFee to CREDIT_M of the matching COR row and returns the number of rows
            // changed. When no row exists, nothing is written and 0 comes back;
            // insertCorVehSpecialFeesForOriginalFees is the method here that creates such a row.
            logger.Debug("Entering MCSFeeDriverDAOSql.updateCorVehSpecialFeesForOriginalFees()");
            logger.Debug(String.Format("Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}, Fee Type: {8}",
                                                query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(),
                                                query.getCorUid(), vb.getVehicleId(), juris.getJurisdiction(), feeType));
            int result = 0;
            DbConnection conn = null;
            DbCommand command = null;

            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES;
                DbParameter[] commandParams = new DbParameter[10];
                for (int i = 0; i < 10; i++)
                { commandParams[i] = command.CreateParameter(); }
                int currIndex = 0;
                commandParams[currIndex].ParameterName = getParameterString("IN_AC_NO");
                commandParams[currIndex++].Value = query.getCarrierAccountNumber();
                commandParams[currIndex].ParameterName = getParameterString("IN_FL_NO");
                commandParams[currIndex++].Value = query.getFleetNumber();
                commandParams[currIndex].ParameterName = getParameterString("IN_FL_YY");
                commandParams[currIndex++].Value = query.getRegYear();
                commandParams[currIndex].ParameterName = getParameterString("IN_FL_MM");
                commandParams[currIndex++].Value = query.getRegMonth();
                commandParams[currIndex].ParameterName = getParameterString("IN_CORUID");
                commandParams[currIndex++].Value = query.getCorUid();
                commandParams[currIndex].ParameterName = getParameterString("IN_SUP_NO");
                commandParams[currIndex++].Value = query.getSupplementNumber();
                commandParams[currIndex].ParameterName = getParameterString("IN_VEH_ID");
                commandParams[currIndex++].Value = vb.getVehicleId();
                commandParams[currIndex].ParameterName = getParameterString("IN_JUR");
                commandParams[currIndex++].Value = juris.getJurisdiction();
                commandParams[currIndex].ParameterName = getParameterString("IN_FEE_TYPE");
                commandParams[currIndex++].Value = feeType;
                // previousFee is added on top of the stored credit, so a negative value lowers it:
                // a credit of 20 with -5 ends at 15.
                commandParams[currIndex].ParameterName = getParameterString("v_previousFee");
                commandParams[currIndex++].Value = previousFee;
                for (int i = 0; i < 10; i++)
                { command.Parameters.Add(commandParams[i]); }
                result = command.ExecuteNonQuery();

                logger.Debug("Query Result = " + result.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES);
            }
            finally
            {
                disConnect(null, command, conn);
            }
            logger.Debug(SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES + " :: " + result.ToString());
            logger.Debug("Exiting MCSFeeDriverDAOSql.updateCorVehSpecialFeesForOriginalFees()");
            return result;
        }

        /// <summary>
        /// Called when vehicle special fees have to be added for ECorr/Audit and the special fees are to be debited
        /// as a result of analysis of original specialfees
        /// </summary>
        /// <param name="query"></param>
        /// <param name="vb"></param>
        /// <param name="juris"></param>
        /// <param name="feeType"></param>
        /// <param name="previousFee"></param>
        /// <returns></returns>
        public override int insertCorVehSpecialFeesForOriginalFees(Query query, VehicleBase vb, Jurisdiction juris, String feeType, decimal previousFee)
        {
            // Inserts a fresh COR special fee row whose fee is 0 and whose credit is previousFee,
            // so a previous fee of 40 produces fee 0 and credit 40. It returns the affected-row
            // count, which is 1 on success. Nothing here checks for an existing row with the same
            // key.
            logger.Debug("Entering MCSFeeDriverDAOSql.insertCorVehSpecialFeesForOriginalFees()");
            logger.Debug(String.Format("Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}, Fee Type: {8}",
                                                query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(),
                                                query.getCorUid(), vb.getVehicleId(), juris.getJurisdiction(), feeType));
            int result = 0;
            DbConnection conn = null;
            DbCommand command = null;

            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES;
                DbParameter[] commandParams = new DbParameter[13];
                for (int i = 0; i < 13; i++)
                { commandParams[i] = command.CreateParameter(); }
                int currIndex = 0;
                commandParams[currIndex].ParameterName = getParameterString("IN_AC_NO");
                commandParams[currIndex++].Value = query.getCarrierAccountNumber();
                commandParams[currIndex].ParameterName = getParameterString("IN_FL_NO");
                commandParams[currIndex++].Value = query.getFleetNumber();
                commandParams[currIndex].ParameterName = getParameterString("IN_FL_YY");
                commandParams[currIndex++].Value = query.getRegYear();
                commandParams[currIndex].ParameterName = getParameterString("IN_FL_MM");
                commandParams[currIndex++].Value = query.getRegMonth();
                commandParams[currIndex].ParameterName = getParameterString("IN_CORUID");
                commandParams[currIndex++].Value = query.getCorUid();
                commandParams[currIndex].ParameterName = getParameterString("IN_SUP_NO");
                commandParams[currIndex++].Value = query.getSupplementNumber();
                commandParams[currIndex].ParameterName = getParameterString("IN_VEH_ID");
                commandParams[currIndex++].Value = vb.getVehicleId();
                commandParams[currIndex].ParameterName = getParameterString("IN_JUR");
                commandParams[currIndex++].Value = juris.getJurisdiction();
                commandParams[currIndex].ParameterName = getParameterString("IN_FEE_TYPE");
                commandParams[currIndex++].Value = feeType;
                commandParams[currIndex].ParameterName = getParameterString("IN_IRP_FEE_M");
                // The fee is bound as the int 0, so the provider infers an integer parameter type
                // and the database converts it to the column's type.
                commandParams[currIndex++].Value = 0;
                commandParams[currIndex].ParameterName = getParameterString("IN_PREVIOUS_FEE");
                commandParams[currIndex++].Value = previousFee;
                commandParams[currIndex].ParameterName = getParameterString("IN_LAST_UPD_TS");
                commandParams[currIndex++].Value = DateTime.Now;
                commandParams[currIndex].ParameterName = getParameterString("IN_LAST_UPD_USERID");
                commandParams[currIndex++].Value = "FeeCalc";
                for (int i = 0; i < 13; i++)
                { command.Parameters.Add(commandParams[i]); }
                result = command.ExecuteNonQuery();
                logger.Debug("Query Result = " + result.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES);
            }
            finally
            {
                disConnect(null, command, conn);
            }
            logger.Debug(SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES + " :: " + result.ToString());
            logger.Debug("Exiting MCSFeeDriverDAOSql.insertCorVehSpecialFeesForOriginalFees()");
            return result;
        }
        /// <summary>
        /// Called when plate expiry date for the previous supplement has to be obtained
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="flExpYear"></param>
        /// <param name="flExpMonth"></param>
        /// <param name="supNbr"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        public override DateTime getCountyPlateExpDate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            // DateTime.MinValue is returned when no supplement row matches; when several rows
            // match, the last one read wins.
            DateTime countyPlateExpDate = DateTime.MinValue;
            int result = 0;
            StringBuilder theQuery = new StringBuilder("Select VEH_SUP.CNTY_PLATE_EXP_DT CNTY_PLATE_EXP_DT");
            theQuery.Append(" FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP VEH_SUP ");
            theQuery.Append(" Where VEH_SUP.ACCOUNT_NBR = @accountNo");
            theQuery.Append(" And VEH_SUP.FL_NBR = @fleetNo");
            theQuery.Append(" And VEH_SUP.FL_EXP_CCYY = @flExpYear");
            theQuery.Append(" And VEH_SUP.FL_EXP_MM = @flExpMonth");
            theQuery.Append(" And VEH_SUP.SUP_NBR = @supNbr");
            theQuery.Append(" And VEH_SUP.VEH_ID = @vehId");
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandText = theQuery.ToString();
                command.CommandType = CommandType.Text;
                addQueryParameter(command, "accountNo", accountNo);
                addQueryParameter(command, "fleetNo", fleetNo);
                addQueryParameter(command, "flExpYear", flExpYear);
                addQueryParameter(command, "flExpMonth", flExpMonth);
                addQueryParameter(command, "supNbr", supNbr);
                addQueryParameter(command, "vehId", vehId);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    countyPlateExpDate = getDateTimeValue(dr, "CNTY_PLATE_EXP_DT");
                }
                logger.Debug("Query Result = " + countyPlateExpDate.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + theQuery);
            }
            finally
            {
                disConnect(dr, command, conn);
            }
            logger.Debug(theQuery + " :: " + result.ToString());
            logger.Debug("EXIT");
            return countyPlateExpDate;
        }

        /// <summary>
        /// Called when plate expiry date for the previous supplement has to be obtained for error correction
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="flExpYear"></param>
        /// <param name="flExpMonth"></param>
        /// <param name="supNbr"></param>
        /// <param name="vehId"></param>
        /// <param name="corUid"></param>
        /// <returns></returns>
        public override DateTime getCountyPlateExpDateForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            DateTime countyPlateExpDate = DateTime.MinValue;
            int result = 0;
            // Error-correction form: the same lookup against MCS_IR_COR_VEH_SUP with COR_UID as an
            // extra filter, which also yields DateTime.MinValue when nothing matches.
            StringBuilder theQuery = new StringBuilder("Select VEHSUPP.CNTY_PLATE_EXP_DT CNTY_PLATE_EXP_DT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP VEHSUPP");
            theQuery.Append(" Where VEHSUPP.ACCOUNT_NBR = @accountNo");
            theQuery.Append(" And VEHSUPP.FL_NBR = @fleetNo");
            theQuery.Append(" And VEHSUPP.FL_EXP_CCYY = @flExpYear");
            theQuery.Append(" And VEHSUPP.FL_EXP_MM = @flExpMonth");
            theQuery.Append(" And VEHSUPP.SUP_NBR = @supNbr");
            theQuery.Append(" And VEHSUPP.VEH_ID = @vehId");
            theQuery.Append(" And VEHSUPP.COR_UID = @corUid");
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandText = theQuery.ToString();
                command.CommandType = CommandType.Text;
                addQueryParameter(command, "accountNo", accountNo);
                addQueryParameter(command, "fleetNo", fleetNo);
                addQueryParameter(command, "flExpYear", flExpYear);
                addQueryParameter(command, "flExpMonth", flExpMonth);
                addQueryParameter(command, "supNbr", supNbr);
                addQueryParameter(command, "vehId", vehId);
                addQueryParameter(command, "corUid", corUid);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    countyPlateExpDate = getDateTimeValue(dr, "CNTY_PLATE_EXP_DT");
                }
                logger.Debug("Query Result = " + countyPlateExpDate.ToString());
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + theQuery);
            }
            finally
            {
                disConnect(dr, command, conn);
            }
            logger.Debug(theQuery + " :: " + result.ToString());
            logger.Debug("EXIT");
            return countyPlateExpDate;
        }

        /// <summary>
        /// This method is used to transfer the BaseVehFee for the Undo supplement
        /// </summary>
        /// <param name="query"></param>
        /// <param name="vehId"></param>
        public override void transferBaseVehFeeForUndo(Query query, String vehId)
        {
            // Runs EU_TRNASFER_BASE_VEHICLE_FEE once for the vehicle, turning each remaining base
            // fee component into a COR credit. Like transferVehSpecialFeeForUndo, it does not look
            // for rows copied before, so repeated calls insert again.
            logger.Debug("ENTRY in transferBaseVehFeeForUndo in DaoSql");
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = EU_TRNASFER_BASE_VEHICLE_FEE;
                DbParameter[] commandParams = new DbParameter[7];
                for (int i = 0; i < 7; i++)
                { commandParams[i] = command.CreateParameter(); }
                commandParams[0].ParameterName = getParameterString("ACCOUNT_NBR");
                commandParams[0].Value = query.getCarrierAccountNumber();
                commandParams[1].ParameterName = getParameterString("FL_NBR");
                // The same Int16 narrowing as in transferVehSpecialFeeForUndo applies, so values
                // above 32767 throw OverflowException before the insert runs.
                commandParams[1].Value = Convert.ToInt16(query.getFleetNumber());
                commandParams[2].ParameterName = getParameterString("FL_EXP_CCYY");
                commandParams[2].Value = Convert.ToInt16(query.getRegYear());
                commandParams[3].ParameterName = getParameterString("FL_EXP_MM");
                commandParams[3].Value = Convert.ToInt16(query.getRegMonth());
                commandParams[4].ParameterName = getParameterString("SUP_NBR");
                commandParams[4].Value = Convert.ToInt16(query.getSupplementNumber());
                commandParams[5].ParameterName = getParameterString("COR_UID");
                commandParams[5].Value = query.getCorUid();
                commandParams[6].ParameterName = getParameterString("VEH_ID");
                commandParams[6].Value = Convert.ToInt32(vehId);
                for (int i = 0; i < 7; i++)
                { command.Parameters.Add(commandParams[i]); }
                // The affected-row count is not kept, so the caller learns nothing about how many
                // base fee rows were copied.
                command.ExecuteNonQuery();
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + EU_TRNASFER_BASE_VEHICLE_FEE);
            }
            finally
            {
                disConnect(null, command, conn);
            }
            logger.Debug("EXIT  from transferBaseVehFeeForUndo in DaoSql");
        }

        /// <summary>
        /// This method is used to get the detail of VehicleFeeList corresponding to the query and vehicle Id info.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        public override VehicleFeeList getVehicleFeeList(Query query, String vehId)
        {
            // Builds a map from jurisdiction to VehicleFeeRecord for one vehicle. The first result
            // set gives one record per jurisdiction. The first row of the second result set adds
            // weight, base, age and light-vehicle amounts to the base jurisdiction's record only.
            logger.Debug("ENTRY");
            VehicleFeeRecord record = new VehicleFeeRecord();
            VehicleFeeList vehicleFeeList = new VehicleFeeList();
            Dictionary<String, VehicleFeeRecord> vehicleFeeMap = new Dictionary<String, VehicleFeeRecord>();
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;
            int accountNo = query.getCarrierAccountNumber();
            int fleetNo = query.getFleetNumber();
            int regYear = query.getRegYear();
            int regMonth = query.getRegMonth();
            int supNbr = query.getSupplementNumber();
            int intVehId = Convert.ToInt32(vehId);
            logger.Debug("getVehicleFeeList --> (accountNbr : " + accountNo + " fleetNbr : " + fleetNo + " flteetExpCCYY : " + regYear
              + " fleetExpMM : " + regMonth + " supplementNbr : " + supNbr + " vehId " + intVehId + ")");
            try
            {
                conn = getDatabaseConnectionSql();
                command = conn.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                int paramCount = 0;
                DbParameter[] commandParams = null;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    paramCount = 8;
                    // The procedure names come from static fields of MCSFeeDriverDAOSql. The _E
                    // procedure is chosen for AUDIT and ERROR_CORRECTION and takes corUid as its
                    // seventh of eight parameters.
                    command.CommandText = MCSFeeDriverDAOSql.E_VEHICLE_FEE_INFO;
                    commandParams = new DbParameter[paramCount];
                }
                else
                {
                    paramCount = 7;
                    command.CommandText = MCSFeeDriverDAOSql.VEHICLE_FEE_INFO;
                    commandParams = new DbParameter[paramCount];
                }
                for (int i = 0; i < paramCount; i++)
                { commandParams[i] = command.CreateParameter(); }

                commandParams[0].ParameterName = getParameterString("carrAcctNum");
                commandParams[0].Value = accountNo;
                commandParams[1].ParameterName = getParameterString("fleetNum");
                commandParams[1].Value = fleetNo;
                commandParams[2].ParameterName = getParameterString("fleetMonth");
                commandParams[2].Value = regMonth;
                commandParams[3].ParameterName = getParameterString("fleetCCYY");
                commandParams[3].Value = regYear;
                commandParams[4].ParameterName = getParameterString("suppNum");
                commandParams[4].Value = supNbr;
                commandParams[5].ParameterName = getParameterString("vehId");
                commandParams[5].Value = intVehId;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    commandParams[6].ParameterName = getParameterString("corUid");
                    commandParams[6].Value = query.getCorUid();
                    commandParams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    commandParams[7].Direction = ParameterDirection.Output;
                    commandParams[7].DbType = DbType.Int32;
                }
                else
                {
                    commandParams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    commandParams[6].Direction = ParameterDirection.Output;
                    commandParams[6].DbType = DbType.Int32;
                }
                for (int i = 0; i < paramCount; i++)
                { command.Parameters.Add(commandParams[i]); }

                dr = command.ExecuteReader();
                if (dr == null)
                    throw new Exception("no Record found for query :" + query);

                // One list collects the VEH_ID of every row read so far and is handed to each
                // record as it is built.
                List<String> vehicleIds = new List<String>();
                while (dr != null && dr.Read())
                {
                    record = new VehicleFeeRecord();
                    // VEH_ID is read with GetInt32 for every row, so it must be a non-null int
                    // column.
                    int vehicle_id = dr.GetInt32(dr.GetOrdinal("VEH_ID"));
                    vehicleIds.Add(vehicle_id.ToString());
                    String jurisId = dr.GetString(dr.GetOrdinal("JURIS"));
                    record.setJurisdiction(jurisId);
                    string trailerFee_f = dr.GetString(dr.GetOrdinal("TRAILER_FEE_F"));
                    record.setTrailerFeeAmount(trailerFee_f);
                    // Amount columns are read with GetDecimal, which throws on a database null,
                    // and are then widened to double.
                    double irpFee_m = Convert.ToDouble(dr.GetDecimal(dr.GetOrdinal("IRP_FEE_M")));
                    record.setFeeAmount(irpFee_m);
                    double irpFee_2nd_m = Convert.ToDouble(dr.GetDecimal(dr.GetOrdinal("IRP_FEE_2ND_M")));
                    record.setFeeAmount2(irpFee_2nd_m);
                    double vehFull_m = Convert.ToDouble(dr.GetDecimal(dr.GetOrdinal("VEH_FULL_M")));
                    record.setVehFullAmount(vehFull_m);
                    double credit_m = Convert.ToDouble(dr.GetDecimal(dr.GetOrdinal("CREDIT_M")));
                    record.setCreditAmount(credit_m);
                    double permitFee_m = Convert.ToDouble(dr.GetDecimal(dr.GetOrdinal("PERMIT_FEE_M")));
                    record.setPermitFeeAmount(permitFee_m);
                    double permitCrd_m = Convert.ToDouble(dr.GetDecimal(dr.GetOrdinal("PERMIT_CRD_FEE_M")));
                    record.setPermitCreditFeeAmount(permitCrd_m);
                    double base_m = Convert.ToDouble(dr.GetDecimal(dr.GetOrdinal("BASE_M")));
                    record.setBaseAmount(base_m);
                    double ad_valorem_m = Convert.ToDouble(dr.GetDecimal(dr.GetOrdinal("ADVALOREM_TAX_M")));
                    record.setAdvanceTaxAmount(ad_valorem_m);
                    double base_extra_m = Convert.ToDouble(dr.GetDecimal(dr.GetOrdinal("BASE_EXTRA_M")));
                    record.setBaseExtraAmount(base_extra_m);
                    record.setVehicleIds(vehicleIds);
                    record.setQuery(query);
                    // Dictionary.Add throws on a repeated JURIS value. That ArgumentException is
                    // caught by the generic handler and reported as a query failure.
                    vehicleFeeMap.Add(jurisId, record);
                    logger.Debug("getVehicleFeeRecord -->  JURIS : " + jurisId
                      + " TRAILER_FEE_F : " + trailerFee_f
                      + " IRP_FEE_M : " + irpFee_m + " IRP_FEE_2ND_M : " + irpFee_2nd_m
                      + " VEH_FULL_M : " + vehFull_m + " CREDIT_M : " + credit_m + " PERMIT_FEE_M : " + permitFee_m
                      + " PERMIT_CRD_FEE_M : " + permitCrd_m + " BASE_M : " + base_m
                      + " ADVALOREM_TAX_M : " + ad_valorem_m + " BASE_EXTRA_M : " + base_extra_m + ")");
                }
                // Only the first row of the second result set is read, and it is applied only if
                // the map already holds the query's base jurisdiction; otherwise those amounts are
                // not stored.
                if (dr.NextResult())
                {
                    if (dr != null && dr.Read())
                    {
                        if (vehicleFeeMap.ContainsKey(query.getBaseJurisdiction()))
                        {
                            VehicleFeeRecord baseRecord = vehicleFeeMap[query.getBaseJurisdiction()];
                            double wgtFeeM = getDoubleValue(dr, "WEIGHT_FEE_M");
                            baseRecord.setWgtFeeM(wgtFeeM);
                            double wgtCreditM = getDoubleValue(dr, "WEIGHT_CREDIT_M");
                            baseRecord.setWgtCreditM(wgtCreditM);
                            double baseAmount = getDoubleValue(dr, "BASE_M");
                            // BASE_M from this result set replaces the base amount stored from the
                            // first one: a first-set value of 15 and a second-set value of 20
                            // leave 20 on the base jurisdiction's record.
                            baseRecord.setBaseAmount(baseAmount);
                            double baseCreditM = getDoubleValue(dr, "BASE_CREDIT_M");
                            baseRecord.setBaseCreditM(baseCreditM);
                            double ageFee_m = getDoubleValue(dr, "AGE_FEE_M");
                            baseRecord.setAgeFeeM(ageFee_m);
                            double age_creditM = getDoubleValue(dr, "AGE_CREDIT_M");
                            baseRecord.setAgeCreditM(age_creditM);
                            double light_veh_fee_m = getDoubleValue(dr, "LIGHT_VEH_FEE_M");
                            baseRecord.setLightVehFeeM(light_veh_fee_m);
                            double light_veh_credit_m = getDoubleValue(dr, "LIGHT_VEH_CREDIT_M");
                            baseRecord.setLightVehCreditM(light_veh_credit_m);
                        }
                    }
                }
                logger.Debug("Vehicle Id :" + vehId + " vehicleFeeMap : " + vehicleFeeMap);
                // When the first result set had no rows, an empty map is handed over.
                vehicleFeeList.setVehicleFeeMap(vehicleFeeMap);
            }
            catch (DbException sqlEx)
            {
                logger.Error(sqlEx.StackTrace);
                throw sqlEx;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.VEHICLE_FEE_INFO);
            }
            finally
            {
                disConnect(dr, command, conn);
            }
            return vehicleFeeList;
        }
    }
}
