/*
 * Reads vehicle and fleet data for fee calculation from SQL Server and writes computed base fees,
 * correction fees, special fees and hand-calculation log rows. Results from stored procedures and
 * text queries are mapped onto VehicleFee, VehicleBase, VehicleFeeList, FleetFee and FleetBase
 * objects. Every public method gets its own connection from getDatabaseConnectionSql, builds a
 * command with named parameters, executes it and releases reader, command and connection in a
 * finally block through disConnect. getVehicles is the main read path: it picks a procedure from
 * the fee computation type and supplement type, may hand the whole call to getVehicles_FTF, and
 * after reading all rows enriches each vehicle through further calls that each open a fresh
 * connection. Audit and error-correction runs mostly add the query's correction uid as a parameter
 * and target the procedure variants marked _E or the COR tables.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data.Common;
using System.Data;
using System.Data.SqlClient;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;
using System.Diagnostics;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// Overrides the base DAO's vehicle, fleet and fee-logging methods so that each one runs on the
    /// T-SQL connection against the procedures and tables in BasicDao.SCHEMA_TRANS named by the
    /// fields below. The parameter helpers (getParameterString, CreateDBParameter,
    /// PopulateDBParameter), the reader helpers (getIntValue, getDecimalValue, checkIfExists and
    /// the like) and disConnect are inherited. The class has no instance fields, so calls share
    /// nothing but the static logger and statement strings.
    /// </summary>
    public class SCMCSFeeDriverDaoSql : FLMCSFeeDriverDaoSql
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(SCMCSFeeDriverDaoSql));
        /// <summary>
        /// Stored procedure run by logVehicleBaseFee. Like every statement field here, it is
        /// prefixed with BasicDao.SCHEMA_TRANS once, when the type is initialised.
        /// </summary>
        private static String INSERTVEHICLEBASEFEE = BasicDao.SCHEMA_TRANS + ".INSERTVEHICLEBASEFEE";
        private static String GET_REFUND_DATE = "SELECT PLATE_RETURN_DT,CLAIM_RECEIPT_DT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_REFUND_FEE WHERE ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR= @FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND VIN_ID=@VIN_IND";

        /// <summary>
        /// Procedure run by logHandcalc. That method passes the log entries of one step as four
        /// parallel '|'-terminated lists plus the vehicle id list.
        /// </summary>
        private static String INSERTHANDCALC = BasicDao.SCHEMA_TRANS + ".INSERTHANDCALC";

        /// <summary>
        /// The six GETVEHICLES names form a grid that getVehicles chooses from. ADJ serves the
        /// add-jurisdiction supplement, CHC serves change carrier type, and the plain name serves
        /// everything else. Each has an _E twin that takes an extra corUid input and is used in
        /// audit or error-correction runs.
        /// </summary>
        private static String E_ADJ_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_ADJ_E";
        private static String E_CHC_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_CHC_E";
        private static String E_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_E";
        private static String ADJ_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_ADJ";
        private static String CHC_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_CHC";
        private static String VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES";
        /// <summary>
        /// Used by getVehicles_FTF. The _E twin is chosen only for an AUDIT run; error-correction
        /// runs take the plain procedure without a correction uid.
        /// </summary>
        private static String FTF_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_FTF";
        private static String E_FTF_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_FTF_E";

        /// <summary>
        /// Old-vehicle lookups for amend supplements. In audit or error correction,
        /// getOldVehicles_AMF uses the _E name when the query's EOD level is "vehicle" and the
        /// _E_AUD name for any other level. The last name is used outside those modes.
        /// </summary>
        private static String E_AMF_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF_E";
        private static String E_AMF_OLD_VEHICLE_INFO_AUDIT = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF_E_AUD";
        private static String AMF_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF";

        /// <summary>
        /// Old-vehicle lookups for add-with-transfer supplements, keyed by a service transaction
        /// id. The _E name is used in audit or error correction.
        /// </summary>
        private static String E_ADX_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_ADX_E";
        private static String ADX_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_ADX";

        /// <summary>
        /// The only procedure getVehicleFeeList runs. Its rows are keyed by JURIS in that method,
        /// so it must return at most one row per jurisdiction for a vehicle.
        /// </summary>
        private static String E_VEHICLE_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEH_FEE_REC_E";

        /// <summary>
        /// One-row insert into MCS_IR_VEH_SPCL_FEES with twelve named values. logVehicleSpecialFee
        /// binds them by name, so the order of its parameter array need not match this column list.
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
                         @lastUpdtUserId)";

        private static String SQL_GET_COR_ORI_VEH_SPECIAL_FEES = @"SELECT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, COR_UID, SUP_NBR, VEH_ID, JUR, FEE_TYPE, IRP_FEE_M, CREDIT_M
                FROM  " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SPCL_FEES
                WHERE  ACCOUNT_NBR = @IN_AC_NO
                       AND FL_NBR = @IN_FL_NO
                       AND FL_EXP_CCYY = @IN_FL_YY
                       AND FL_EXP_MM = @IN_FL_MM
                       AND COR_UID = @IN_CORUID
                       AND SUP_NBR = @IN_SUP_NO
                       AND VEH_ID = @IN_VEH_ID
                       AND JUR = @IN_JUR; ";

        /// <summary>
        /// Copies every original special-fee row of one vehicle, under the given correction uid,
        /// into MCS_IR_COR_VEH_SPCL_FEES in a single INSERT ... SELECT. IRP_FEE_M is set to 0 and
        /// CREDIT_M to the original IRP_FEE_M minus CREDIT_M, while the original timestamp and user
        /// id are carried over. No JUR or FEE_TYPE filter applies, so all jurisdictions and fee
        /// types move at once. Example: an original row with fee 120 and credit 20 arrives with fee
        /// 0 and credit 100.
        /// </summary>
        private static String EU_TRNASFER_VEHICLE_SPECIAL_FEE = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SPCL_FEES " +
            "(ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,FEE_TYPE,IRP_FEE_M,CREDIT_M,LAST_UPD_TS,LAST_UPD_USERID)" +
            "( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,FEE_TYPE,0,IRP_FEE_M-CREDIT_M,LAST_UPD_TS,LAST_UPD_USERID " +
            "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SPCL_FEES WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND " +
            "SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";

        private static String E_INSERTVEHICLESPECIALFEE = "INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SPCL_FEES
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
                         @lastUpdtUserId)";
        /// <summary>
        /// Counts COR special-fee rows that match all nine key values, FEE_TYPE included. A result
        /// of 0 means no row exists yet for that key.
        /// </summary>
        private static String SQL_GET_COR_VEH_SPECIAL_FEES_COUNT = "SELECT Count(1)\r\n                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SPCL_FEES
                WHERE  ACCOUNT_NBR = @IN_AC_NO
                       AND FL_NBR = @IN_FL_NO
                       AND FL_EXP_CCYY = @IN_FL_YY
                       AND FL_EXP_MM = @IN_FL_MM
                       AND COR_UID = @IN_CORUID
                       AND SUP_NBR = @IN_SUP_NO
                       AND VEH_ID = @IN_VEH_ID
                       AND JUR = @IN_JUR
                       AND FEE_TYPE = @IN_FEE_TYPE";

        private static String SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES = "UPDATE " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SPCL_FEES
                SET    CREDIT_M = CREDIT_M + @v_previousFee
                WHERE  ACCOUNT_NBR = @IN_AC_NO
                       AND FL_NBR = @IN_FL_NO
                       AND FL_EXP_MM = @IN_FL_MM
                       AND FL_EXP_CCYY = @IN_FL_YY
                       AND COR_UID = @IN_CORUID
                       AND SUP_NBR = @IN_SUP_NO
                       AND VEH_ID = @IN_VEH_ID
                       AND JUR = @IN_JUR
                       AND FEE_TYPE = @IN_FEE_TYPE";

        private static String SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES = "INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SPCL_FEES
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
                              @IN_LAST_UPD_USERID)";

        /// <summary>
        /// Procedure run by logVehicleCorBaseFee. It takes the same fee values as the plain
        /// base-fee procedure plus COR_UID and a tag credit argument.
        /// </summary>
        private static String INSERTVEHICLECORBASEFEE = BasicDao.SCHEMA_TRANS + ".INSERTVEHICLECORBASEFEE";
        /// <summary>
        /// Procedure run by logVehicleErrorCorrectionAuditFee, which writes one jurisdiction's
        /// amounts per call.
        /// </summary>
        private static String E_INSERTVEHICLE_ERR_CORRECTION_FEE = BasicDao.SCHEMA_TRANS + ".INSERT_COR_VEH_FEE_E";

        /// <summary>
        /// Fleet procedures chosen by getFleetFee. _E_CHC serves change-carrier-type supplements in
        /// audit or error correction, _E serves other supplements in those modes, and the plain one
        /// serves regular runs. getOldFleetFee always uses the plain one.
        /// </summary>
        private static String E_FLEET_FEE_INFO_CHC = BasicDao.SCHEMA_TRANS + ".GETFLEETFEE_E_CHC";
        private static String E_FLEET_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETFLEETFEE_E";
        private static String FLEET_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETFLEETFEE";

        /// <summary>
        /// Writes the base-fee record for the vehicles in record through INSERTVEHICLEBASEFEE and
        /// returns what ExecuteNonQuery reports. For SqlClient that is the number of rows affected,
        /// or -1 when the procedure turns row counts off. Only the tax, base, base-extra, second
        /// IRP fee and credit values come from the record, and the trailer flag is passed through.
        /// Every other fee or credit slot is sent as 0.0.
        /// </summary>
        public override int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);

            // The fleet key (account, fleet, expiry year and month, supplement) and the query id
            // all come from this query. A null query fails at the first getter inside the try
            // block and surfaces as the generic Exception.
            Query query = record.getQuery();

            int rowCount = 0;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            try
            {

                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 
                dbCmd = dbConn.CreateCommand();
                // With CommandType.StoredProcedure, CommandText is just the schema-qualified
                // procedure name, and every parameter below is sent as a named argument.
                dbCmd.CommandType = CommandType.StoredProcedure;
                dbCmd.CommandText = INSERTVEHICLEBASEFEE;

                // CreateDBParameter is asked for exactly 32 slots, one per populate call below.
                // Adding a procedure argument means raising this count too. Otherwise the extra
                // index++ runs past the array, and that failure is reported only as the generic
                // Exception naming the procedure.
                DbParameter[] parameters = CreateDBParameter(dbCmd, 32 /* no of parameters */);

                // index advances after each slot, so the order of the calls below decides where
                // each parameter sits in the array. SqlClient matches stored-procedure arguments
                // by name, so this order matters only for staying inside the 32 slots.
                int index = 0;
                PopulateDBParameter(parameters[index++], "qid", query.getQueryId());
                PopulateDBParameter(parameters[index++], "carrAcctNum", query.getCarrierAccountNumber());
                PopulateDBParameter(parameters[index++], "fltNbr", query.getFleetNumber());
                PopulateDBParameter(parameters[index++], "fleetExpCCYY", query.getRegYear());
                PopulateDBParameter(parameters[index++], "fleetExpMM", query.getRegMonth());
                PopulateDBParameter(parameters[index++], "supNbr", query.getSupplementNumber());
                // All vehicle ids travel in one string joined by getListAsString with '|' as the
                // separator, so a single call carries every vehicle id in the record.
                PopulateDBParameter(parameters[index++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));
                // The weight, permit, age, county, highway, hybrid, electric and light-vehicle
                // slots below, with their credits, are all fixed at 0.0. Only the values read from
                // record differ between calls.
                PopulateDBParameter(parameters[index++], "WEIGHT_FEE_M", 0.0);
                // A null trailer flag becomes an empty string, so this parameter never carries a
                // null.
                PopulateDBParameter(parameters[index++], "TRAILER_FEE_F", record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag());
                PopulateDBParameter(parameters[index++], "PERMIT_CRD_FEE_M", 0.0);
                // The procedure's ADVALOREM_TAX_M argument receives getrufTaxM(). Further down,
                // tag_credit_fee_m receives getrufCreditM().
                PopulateDBParameter(parameters[index++], "ADVALOREM_TAX_M", record.getrufTaxM());
                PopulateDBParameter(parameters[index++], "BASE_M", record.getbaseRegM());
                PopulateDBParameter(parameters[index++], "BASE_EXTRA_M", record.getBaseExtraM());
                PopulateDBParameter(parameters[index++], "WEIGHT_CREDIT_M", 0.0);
                // The user id stored with the row is the constant "FeeCalc", as in the other
                // writes in this class that take a user id.
                PopulateDBParameter(parameters[index++], "lastUpdtUserId", "FeeCalc");
                // add following parameter become stored procedure changed
                PopulateDBParameter(parameters[index++], "AGE_FEE_M", 0.0);
                PopulateDBParameter(parameters[index++], "AGE_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "BASE_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "WEIGHT_EXCESS_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "LIGHT_VEH_FEE_M", 0.0);
                PopulateDBParameter(parameters[index++], "LIGHT_VEH_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "BASE_CNTY_REG_M", 0.0);
                PopulateDBParameter(parameters[index++], "BASE_CNTY_REG_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "EQUAL_HWY_FEE_M", 0.0);
                PopulateDBParameter(parameters[index++], "EQUAL_HWY_FEE_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "HYBRID_FEE_M", 0.0);
                PopulateDBParameter(parameters[index++], "HYBRID_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "ELECTRIC_FEE_M", 0.0);
                PopulateDBParameter(parameters[index++], "ELECTRIC_CREDIT_M", 0.0);

               
                // The second IRP fee and the credit come last, after the zeroed components and
                // before the output slot.
                PopulateDBParameter(parameters[index++], "irp_fee_2nd_m", record.getIrpFeeSecondM());
                PopulateDBParameter(parameters[index++], "tag_credit_fee_m",record.getrufCreditM());
                // OUT_SQLCODE is registered as an Int32 output. This method never reads it back,
                // so whatever the procedure reports there is not checked here.
                PopulateDBParameterForOutput(parameters[index++], "OUT_SQLCODE", DbType.Int32);
                // add parameter
                dbCmd.Parameters.AddRange(parameters);

                rowCount = dbCmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + rowCount);
            }
            catch (DbException dbEx)
            {
                // A DbException is logged with its stack trace and rethrown as the same exception
                // object. Any other exception, such as a null query or an array overrun, is logged
                // as a warning and replaced by an Exception whose message names only the
                // procedure. Most methods below follow the same pattern.
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            }
            finally
            {
                // No reader is used, so null is passed in its place. disConnect receives whatever
                // was created before a failure, including nulls if getDatabaseConnectionSql itself
                // threw.
                disConnect(null, dbCmd, dbConn);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + rowCount);
            logger.Debug("EXIT");
            return rowCount;
        }


        /// <summary>
        /// Correction counterpart of logVehicleBaseFee. The same record fields go to
        /// INSERTVEHICLECORBASEFEE, which also takes COR_UID and a TAG_CREDIT_M argument, for 34
        /// slots in all. It returns ExecuteNonQuery's count under the same SqlClient rules.
        /// </summary>
        public override int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);

            Query query = record.getQuery();

            int rowCount = 0;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            try
            {

                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.StoredProcedure;
                dbCmd.CommandText = INSERTVEHICLECORBASEFEE;

                // 34 slots, matching the populate calls below exactly. As with the 32-slot insert,
                // a new argument needs this count raised as well.
                DbParameter[] parameters = CreateDBParameter(dbCmd, 34);

                int index = 0;
                PopulateDBParameter(parameters[index++], "qid", query.getQueryId());
                PopulateDBParameter(parameters[index++], "carrAcctNum", query.getCarrierAccountNumber());
                PopulateDBParameter(parameters[index++], "fltNbr", query.getFleetNumber());
                PopulateDBParameter(parameters[index++], "fleetExpCCYY", query.getRegYear());
                PopulateDBParameter(parameters[index++], "fleetExpMM", query.getRegMonth());
                PopulateDBParameter(parameters[index++], "supNbr", query.getSupplementNumber());
                // The record's vehicle ids are joined by '|' into one string, as for the plain
                // base-fee insert.
                PopulateDBParameter(parameters[index++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));

                // A null trailer flag becomes an empty string, as in logVehicleBaseFee.
                PopulateDBParameter(parameters[index++], "TRAILER_FEE_F", record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag());

                PopulateDBParameter(parameters[index++], "PERMIT_CREDIT_FEE_M", 0.0);



                // Tax, base and base-extra come from the record exactly as in the non-correction
                // insert, so both tables receive the same computed amounts for one record.
                PopulateDBParameter(parameters[index++], "ADVALOREM_TAX_M", record.getrufTaxM());
                PopulateDBParameter(parameters[index++], "BASE_M", record.getbaseRegM());
                PopulateDBParameter(parameters[index++], "BASE_EXTRA_M", record.getBaseExtraM());
                // getrufCreditM() is sent twice: as TAG_CREDIT_M here and as tag_credit_fee_m near
                // the end.
                PopulateDBParameter(parameters[index++], "TAG_CREDIT_M", record.getrufCreditM());

               
                PopulateDBParameter(parameters[index++], "BASE_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "lastUpdtUserId", "FeeCalc");

                // The correction uid is widened to decimal for the procedure. getFleetFee stores
                // getCorUid() in an int, so this conversion is exact.
                PopulateDBParameter(parameters[index++], "COR_UID", Convert.ToDecimal(query.getCorUid()));
                // add following parameter become stored procedure changed
                PopulateDBParameter(parameters[index++], "WEIGHT_FEE_M", 0.0);
                PopulateDBParameter(parameters[index++], "WEIGHT_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "WEIGHT_EXCESS_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "LIGHT_VEH_FEE_M", 0.0);
                PopulateDBParameter(parameters[index++], "LIGHT_VEH_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "AGE_FEE_M", 0.0);
                PopulateDBParameter(parameters[index++], "AGE_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "BASE_CNTY_REG_M", 0.0);
                PopulateDBParameter(parameters[index++], "BASE_CNTY_REG_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "EQUAL_HWY_FEE_M", 0.0);
                PopulateDBParameter(parameters[index++], "EQUAL_HWY_FEE_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "HYBRID_FEE_M", 0.0);
                PopulateDBParameter(parameters[index++], "HYBRID_CREDIT_M", 0.0);
                PopulateDBParameter(parameters[index++], "ELECTRIC_FEE_M", 0.0);
                PopulateDBParameter(parameters[index++], "ELECTRIC_CREDIT_M", 0.0);

                PopulateDBParameter(parameters[index++], "irp_fee_2nd_m",record.getIrpFeeSecondM());
                PopulateDBParameter(parameters[index++], "tag_credit_fee_m", record.getrufCreditM());

                // The Int32 output code is registered, but this method does not read it after
                // execution.
                PopulateDBParameterForOutput(parameters[index++], "OUT_SQLCODE", DbType.Int32);
                // add parameter
                dbCmd.Parameters.AddRange(parameters);

                rowCount = dbCmd.ExecuteNonQuery();
                logger.Debug("Query Result = " + rowCount);
            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            }
            finally
            {
                disConnect(null, dbCmd, dbConn);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + rowCount);
            logger.Debug("EXIT");
            return rowCount;
        }


        /// <summary>
        /// Returns IRP_FEE_M minus CREDIT_M, aliased AMT_TO_CONSUME, for the vehicle's 'FL' row in
        /// MCS_IR_VEH_FEES. The SQL text is assembled from the integer arguments, which format as
        /// plain digits. When several rows match, each Read overwrites the value, so the last row
        /// wins; with no matching row the result stays 0. Example: IRP_FEE_M 250.00 and CREDIT_M
        /// 40.00 give 210.00.
        /// </summary>
        public override decimal getTotalVehFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {

            logger.Debug("ENTRY");


            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;

            // new decimal() is 0m, and it is returned unchanged when no row matches.
            decimal totVehFees = new decimal();
            int rowCount = 0;

            // The subtraction happens in SQL, so the method receives one ready-made amount per row
            // rather than the two columns.
            StringBuilder query = new StringBuilder("Select (VEHFEES.IRP_FEE_M - VEHFEES.CREDIT_M) AMT_TO_CONSUME");
            query.Append(" FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_FEES VEHFEES ");
            query.Append(" Where VEHFEES.ACCOUNT_NBR = " + accountNo);
            query.Append(" And VEHFEES.FL_NBR = " + fleetNo);
            query.Append(" And VEHFEES.FL_EXP_CCYY = " + flExpYear);
            query.Append(" And VEHFEES.FL_EXP_MM = " + flExpMonth);
            query.Append(" And VEHFEES.SUP_NBR = " + supNbr);
            query.Append(" And VEHFEES.VEH_ID = " + vehId);
            query.Append(" And VEHFEES.JUR = 'FL'");

            try
            {

                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 

                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandText = query.ToString();
                // CommandType.Text runs the assembled string as is; no parameters are attached to
                // this command.
                dbCmd.CommandType = CommandType.Text;

                dbReader = dbCmd.ExecuteReader();

                while (dbReader.Read())
                {
                    // getDecimalValue reads the aliased column, and each row read replaces the
                    // value from the previous one.
                    totVehFees = getDecimalValue(dbReader, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + totVehFees);
            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + query);
            }
            finally
            {
                // The reader is handed to disConnect as well, so reader, command and connection
                // are all released together whether the query succeeded or threw.
                disConnect(dbReader, dbCmd, dbConn);
            }

            logger.Debug(query + " :: " + rowCount);
            logger.Debug("EXIT");

            return totVehFees;


        }


        /// <summary>
        /// Same amount-to-consume lookup as getTotalVehFees, but against MCS_IR_COR_VEH_FEES and
        /// narrowed by COR_UID, so it only sees rows written under that correction uid. The last
        /// matching row wins, and no row gives 0.
        /// </summary>
        public override decimal getTotalVehFeesForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
            int supNbr, int vehId, int corUid)
        {

            logger.Debug("ENTRY");


            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;

            decimal totVehFees = new decimal();
            int rowCount = 0;

            // The expression is the same as in getTotalVehFees, so both methods return comparable
            // amounts, one from the regular fee table and one from the correction table.
            StringBuilder query = new StringBuilder("Select (VEHFEES.IRP_FEE_M - VEHFEES.CREDIT_M) AMT_TO_CONSUME");
            query.Append(" FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEES VEHFEES ");
            query.Append(" Where VEHFEES.ACCOUNT_NBR = " + accountNo);
            query.Append(" And VEHFEES.FL_NBR = " + fleetNo);
            query.Append(" And VEHFEES.FL_EXP_CCYY = " + flExpYear);
            query.Append(" And VEHFEES.FL_EXP_MM = " + flExpMonth);
            query.Append(" And VEHFEES.SUP_NBR = " + supNbr);
            query.Append(" And VEHFEES.VEH_ID = " + vehId);
            // corUid is appended as an integer, so only rows with exactly that numeric uid match.
            query.Append(" And VEHFEES.COR_UID = " + corUid);
            query.Append(" And VEHFEES.JUR = 'FL'");

            try
            {

                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 

                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandText = query.ToString();
                dbCmd.CommandType = CommandType.Text;

                dbReader = dbCmd.ExecuteReader();

                while (dbReader.Read())
                {
                    // Each matching row replaces the previous value, so the amount returned is the
                    // one from the last row read.
                    totVehFees = getDecimalValue(dbReader, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + totVehFees);
            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + query);
            }
            finally
            {
                disConnect(dbReader, dbCmd, dbConn);
            }

            logger.Debug(query + " :: " + rowCount);
            logger.Debug("EXIT");

            return totVehFees;


        }


        /// <summary>
        /// Loads one page of vehicles for the query's fleet and supplement, passing startIndex and
        /// endIndex straight to the procedure. It returns one VehicleFee per kept row, each holding
        /// a filled-in new VehicleBase. Rows whose SERVICE_TYPE_I is "AFF" are dropped. After the
        /// reader is exhausted, a second pass adds payment type and refund dates for some
        /// supplements, the fee list in audit or error correction, and an old-vehicle snapshot for
        /// weight or carrier change, amend and add-with-transfer. Fleet transfer and renewal with a
        /// complete old fleet are handed to getVehicles_FTF as a whole.
        /// </summary>
        public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {


            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;
            List<VehicleFee> vehicleList = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase vehBaseObj = null;
            int transId = 0;
            int cnt = 0;

            // The fleet key, supplement type and fee computation type are read once from query,
            // before the try block. They are reused for the procedure call and for the month
            // arithmetic in every row, and a null query fails here directly.
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // supplementType must be non-null, because several tests below call Equals on it
            // directly.
            String supplementType = query.getSupplementType();
            String feeCompType = query.getFeeComputationType();

            logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex);
            logger.Debug("getVehicles --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : "
                + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : "
                + supplementNbr + " supplementType : " + supplementType + ")");

            try
            {

                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 

                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.StoredProcedure;

                DbParameter[] parameters = null;
                int paramCount = 0;

                // Audit and error-correction runs use the _E procedures with nine parameters,
                // corUid being the extra one; regular runs use eight. The same test is repeated
                // when the slots are filled, which keeps the slot count and the filled slots in
                // step.
                if (StringUtils.equalsIgnoreCaseOr(feeCompType, new String[] { FeeComputationTypes.AUDIT,
                    FeeComputationTypes.ERROR_CORRECTION }))
                {

                    // ADD_JURISDICTION and CHANGE_CARRIER_TYPE are matched ignoring case. The
                    // transfer test below uses case-sensitive Equals, so a transfer code in
                    // another case falls through to the default procedure.
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        paramCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        dbCmd.CommandText = E_ADJ_VEHICLE_INFO;
                        parameters = new DbParameter[paramCount];

                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        paramCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        dbCmd.CommandText = E_CHC_VEHICLE_INFO;
                        parameters = new DbParameter[paramCount];

                    }
                    else if ((supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) ||
                                        supplementType.Equals(SupplementServiceTypes.RENEWAL)) &&
                                        (query.getOldFleetBase() != null &&
                                            query.getOldFleetBase().getFleetNumber() != 0 &&
                                            query.getOldFleetBase().getFleetExpiryMonth() != 0 &&
                                            query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {

                        // Closes this method's connection before getVehicles_FTF gets its own. The
                        // return still runs the finally block, which passes the closed connection
                        // and the unused command to disConnect.
                        dbConn.Close();
                        vehicleList = getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleList;

                    }

                    else
                    {
                        // Default for audit and error correction: GETVEHICLES_E with nine
                        // parameters, the ninth being the output code.
                        paramCount = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        dbCmd.CommandText = E_VEHICLE_INFO;
                        parameters = new DbParameter[paramCount];
                    }

                }
                else
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        // Regular runs use the same supplement-type choices as above, each with
                        // eight parameters because no correction uid is passed.
                        paramCount = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        dbCmd.CommandText = ADJ_VEHICLE_INFO;
                        parameters = new DbParameter[paramCount];

                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        paramCount = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        dbCmd.CommandText = CHC_VEHICLE_INFO;
                        parameters = new DbParameter[paramCount];

                    }
                    else if ((supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) ||
                                        supplementType.Equals(SupplementServiceTypes.RENEWAL)) &&
                                        (query.getOldFleetBase() != null &&
                                            query.getOldFleetBase().getFleetNumber() != 0 &&
                                            query.getOldFleetBase().getFleetExpiryMonth() != 0 &&
                                            query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {

                        // Same delegation as in the audit branch, applied to regular runs.
                        // getVehicles_FTF then makes its own choice between audit and plain
                        // procedures.
                        dbConn.Close();
                        vehicleList = getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleList;

                    }

                    else
                    {
                        // Default for regular runs: GETVEHICLES with eight parameters.
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        dbCmd.CommandText = VEHICLE_INFO;
                        paramCount = 8;
                        parameters = new DbParameter[paramCount];
                    }
                }


                // Each slot is created from dbCmd, so the provider's own parameter type is used.
                // Slots 0 to 6 hold the same values in both modes; only slots 7 and 8 differ.
                for (int i = 0; i < paramCount; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                // Names go through getParameterString, and SqlClient binds stored-procedure
                // arguments by name. The array order therefore need not match the procedure's
                // declaration order; here, for instance, month comes before year.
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
                // startIndex and endIndex are passed unchanged. Which rows make up the page is
                // decided entirely by the procedure.
                parameters[5].ParameterName = getParameterString("startIndex");
                parameters[5].Value = startIndex;
                parameters[6].ParameterName = getParameterString("endIndex");
                parameters[6].Value = endIndex;
                // In audit or error correction, slot 7 carries the correction uid and slot 8 the
                // Int32 output code; otherwise slot 7 is the output. This test matches the one
                // that sized the array, so no slot is left unnamed.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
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




                // Every slot was created above, so each Add receives a real parameter object and
                // the count added equals paramCount.
                for (int i = 0; i < paramCount; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }

                // The reader stays open on this connection for the whole first pass. No helper
                // query runs until the loop has finished and the connection is closed.
                dbReader = dbCmd.ExecuteReader();

                while (dbReader != null && dbReader.Read())
                {

                    vehFeeObj = new VehicleFee();
                    vehBaseObj = new VehicleBase();
                    int rowCount = dbReader.RecordsAffected;
                    // Columns read with typed getters such as GetString, GetInt32 and GetInt16
                    // must be non-null and of exactly that SQL type; GetInt16, for example, needs
                    // a smallint. A NULL or a type change in the procedure throws and aborts the
                    // whole call. Columns that may be NULL are compared with DBNull.Value instead.
                    string bodyStyleInd = dbReader.GetString(dbReader.GetOrdinal("BODY_STYLE_I"));
                    // setVehicleType, overridden at the end of this class, turns the body style
                    // code into the vehicle type and may set the IsWrecker or IsSpecialMobile
                    // flag.
                    setVehicleType(vehBaseObj, bodyStyleInd);

                    // Fix for defect #254 next fee calcyear for next fee computation
                    if (bodyStyleInd.Equals("3S") || bodyStyleInd.Equals("5S"))
                    {
                        // Runs only for body styles "3S" and "5S", compared case-sensitively. A
                        // NULL year becomes an empty string.
                        vehBaseObj.setNextFeeCalcYear(dbReader["TRL_LST_FEE_CCYY"] == DBNull.Value ? "" : dbReader["TRL_LST_FEE_CCYY"].ToString());
                    }

                    // Set back fee weight and back fee month Fee
                    vehBaseObj.setBackFeeWeight(dbReader.GetInt32(dbReader.GetOrdinal("BACK_WEIGHT_Q")));
                    // BACK_MONTH_Q is a smallint widened to int; BACK_WEIGHT_Q above must be an
                    // int.
                    vehBaseObj.setBackFeeMonth(Convert.ToInt32(dbReader.GetInt16(dbReader.GetOrdinal("BACK_MONTH_Q"))));

                    // set value for personalised plate number
                    if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] { "AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV" }))
                    {

                        vehBaseObj.setPersonalisedPlateNumber(dbReader["PLATE_NBR"] == DBNull.Value ? "" : dbReader["PLATE_NBR"].ToString());
                    }

                    vehBaseObj.setAdmFlag(dbReader.GetString(dbReader.GetOrdinal("ADM_F")));
                    // Trailer Bill Receipt Date
                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(dbReader["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dbReader["TRL_FEE_INV_DT"]));
                    // credit month number
                    vehBaseObj.setCreditMmNumber(getIntValue(dbReader, "CREDIT_MM_NBR"));
                    // CNTY_WGT must be a non-null int. getVehicleCopy does not carry it, so old
                    // snapshots built by copying lack it.
                    vehBaseObj.setCountyWeight(dbReader.GetInt32(dbReader.GetOrdinal("CNTY_WGT")));
                    // VEH_ID is an int turned into a string for VehicleBase. The second pass
                    // parses it back with Convert.ToInt32, so the trimmed text stays numeric.
                    string vehId = Convert.ToString(dbReader.GetInt32(dbReader.GetOrdinal("VEH_ID")));
                    vehBaseObj.setVehicleId(vehId.Trim());
                    string vin = dbReader.GetString(dbReader.GetOrdinal("VIN_I"));
                    vehBaseObj.setVin(vin.Trim());
                    vehBaseObj.setPlateReturnedFlag(dbReader["PLATE_RETURNED_F"] == DBNull.Value ? "" : dbReader["PLATE_RETURNED_F"].ToString());
                    // A NULL deletion date becomes DateTime.MinValue. getVehicleCopy does not
                    // carry this date either.
                    vehBaseObj.setDeletionDate(dbReader["DELETE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dbReader["DELETE_DT"]));
                    int vId = Convert.ToInt32(vehId);

                    int regId = dbReader.GetInt32(dbReader.GetOrdinal("REG_ID"));
                    vehBaseObj.setRegId(regId);

                    int seats = dbReader.GetInt16(dbReader.GetOrdinal("SEATS_Q"));
                    vehBaseObj.setSeats(seats);

                    // getDoubleValue reads FACTORY_M here. The transfer and old-vehicle readers
                    // use getDecimalValue with a cast instead.
                    double factoryPrice = getDoubleValue(dbReader, "FACTORY_M");
                    vehBaseObj.setFactoryPrice(factoryPrice);

                    // PURCHASE_M is read as decimal and narrowed to float, which keeps about seven
                    // significant digits. For example, 1234567.89 is stored as roughly 1234568.
                    decimal purchasePrice = dbReader.GetDecimal(dbReader.GetOrdinal("PURCHASE_M"));
                    vehBaseObj.setPurchasePrice((float)purchasePrice);
                    // PURCHASE_D has no DBNull test, so it must be non-null in every row.
                    DateTime invoiceDate = dbReader.GetDateTime(dbReader.GetOrdinal("PURCHASE_D"));
                    vehBaseObj.setPurchaseDate(invoiceDate);

                    DateTime outOfStateDate = dbReader["OUT_OF_STATE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dbReader["OUT_OF_STATE_DT"]);
                    // .Date drops the time of day; a missing date stays DateTime.MinValue.
                    vehBaseObj.setOutOfStateDate(outOfStateDate.Date);

                    // Calculate the Price in dollars
                    decimal evalPriceCad = 0;
                    Query localQuery = new Query();
                    localQuery.setInvoiceDate(invoiceDate);


                    evalPriceCad = purchasePrice;

                    // setPurchasePriceCad receives the same value as the purchase price, narrowed
                    // to float in the same way.
                    vehBaseObj.setPurchasePriceCad((float)evalPriceCad);
                    int grossWeight = dbReader.GetInt32(dbReader.GetOrdinal("GROSS_WEIGHT_Q"));
                    vehBaseObj.setGrossWeight(grossWeight);
                    int unladenWeight = dbReader.GetInt32(dbReader.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    vehBaseObj.setUnladenWeight(unladenWeight);
                    string fuelType = dbReader.GetString(dbReader.GetOrdinal("FUEL_TYPE_I"));
                    vehBaseObj.setFuelType(fuelType);
                    // getIntValue reads MODEL_CCYY here, whereas getVehicles_FTF and the
                    // old-vehicle readers parse it from a string.
                    int modelYear = getIntValue(dbReader, "MODEL_CCYY");
                    vehBaseObj.setModelYear(modelYear);
                    int axels = dbReader.GetInt16(dbReader.GetOrdinal("AXLES_Q"));
                    vehBaseObj.setAxels(axels);
                    int combAxels = dbReader.GetInt16(dbReader.GetOrdinal("COMBINED_AXLES"));
                    vehBaseObj.setCombinedAxels(combAxels);
                    // WEIGHT_GROUP_NBR is a smallint widened to int.
                    short wgtGroupNbr = dbReader.GetInt16(dbReader.GetOrdinal("WEIGHT_GROUP_NBR"));
                    vehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGroupNbr));

                    DateTime veh_eff_dt = DateTime.MinValue;
                    // The supplement effective date must be non-null. It becomes the fee
                    // computation date, and its month and year drive the month count below.
                    veh_eff_dt = dbReader.GetDateTime(Convert.ToInt32(dbReader.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehBaseObj.setFeeComputationDate(veh_eff_dt);
                    int effMonth = veh_eff_dt.Month;
                    int effYear = veh_eff_dt.Year;
                    // Counts the months from the effective month through the fleet expiry month,
                    // both inclusive. Example: expiry 6/2025 with an effective date in 9/2024
                    // gives 6 + 12 + 1 - 9 = 10, and an effective date in the expiry month itself
                    // gives 1. An effective date after expiry gives 0 or a negative number, which
                    // is stored as it is.
                    int totalMonth = fleetExpMM + ((flteetExpCCYY - effYear) * 12) + 1 - effMonth;

                    logger.Debug("feeCompdate : " + veh_eff_dt);
                    logger.Debug("effMonth : " + effMonth);
                    logger.Debug("effYear : " + effYear);
                    logger.Debug("totalMonth : " + totalMonth);

                    vehBaseObj.setMonths(totalMonth);
                    // The second-half flag always starts as "N", and nothing in this method
                    // changes it.
                    vehBaseObj.setSecondHalfFlag("N");

                    // The CALRARIO, special-truck and MCO flags are read with GetString, so each
                    // must be a non-null string in every row.
                    string calrarioFl = dbReader.GetString(dbReader.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFl);
                    string calrarioTrl = dbReader.GetString(dbReader.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrl);
                    string ralrorelSpecialTrackIndicator = dbReader.GetString(dbReader.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    string calrarioSpecialTrackIndicator = dbReader.GetString(dbReader.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(calrarioSpecialTrackIndicator);

                    string mco = dbReader.GetString(dbReader.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mco);
                    // PLATE_RETURNED_F is read again with the same DBNull test, so the flag set
                    // earlier is overwritten with the same value.
                    string existingPlate = dbReader["PLATE_RETURNED_F"] == DBNull.Value ? "" : dbReader["PLATE_RETURNED_F"].ToString();
                    vehBaseObj.setPlateReturnedFlag(existingPlate);
                    string cabCardFlag = dbReader.GetString(dbReader.GetOrdinal("CAB_CARD_F"));
                    vehBaseObj.setCabCardFlag(cabCardFlag);
                    string admFlag = dbReader.GetString(dbReader.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admFlag);

                    // XFR_FRM_FLT_NBR is a smallint stored on the VehicleFee as its decimal text.
                    string fleetTransfer = Convert.ToString(dbReader.GetInt16(dbReader.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehFeeObj.setTransferFromFleetNumber(fleetTransfer);

                    string fleetTransferPlate = dbReader.GetString(dbReader.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(fleetTransferPlate);

                    // The service type is kept on the VehicleFee, not the base. It is used for the
                    // AFF check below and for the combined-supplement tests in the second pass.
                    string serviceInd = dbReader.GetString(dbReader.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceInd);

                    // APPRAISED_FAIR_VALUE , APPRAISED_DT
                    if (checkIfExists(dbReader, "APPRAISED_FAIR_VALUE"))
                    {
                        decimal apvFairVal = getDecimalValue(dbReader, "APPRAISED_FAIR_VALUE");
                        vehBaseObj.setAppraisedFairValue(apvFairVal);
                    }

                    if (checkIfExists(dbReader, "APPRAISED_DT"))
                    {
                        DateTime apprDt = getDateTimeValue(dbReader, "APPRAISED_DT");
                        vehBaseObj.setAppraisedDate(apprDt);
                    }

                    // Rows with service type "AFF", in any case, are skipped after most fields
                    // were read. They never reach the list and so also miss the second pass.
                    if (StringUtils.equalsIgnoreCase(serviceInd, "AFF"))
                    {

                        continue;
                    }
                    // SERVICE_TRANS_ID becomes SrvcTransId, which the add-with-transfer branch
                    // later passes to getOldVehicles_ADX.
                    transId = dbReader.GetInt32(dbReader.GetOrdinal("SERVICE_TRANS_ID"));

                    vehBaseObj.SrvcTransId = transId;

                    string personalizedFlag = dbReader.GetString(dbReader.GetOrdinal("PERSONALIZED_F"));
                    vehBaseObj.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = dbReader.GetString(dbReader.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);
                    string citationFlag = dbReader.GetString(dbReader.GetOrdinal("CITATION_F"));
                    vehBaseObj.setCitationFlag(citationFlag);
                    string ownerChangeFlag = dbReader.GetString(dbReader.GetOrdinal("CHNG_OWNER_F"));
                    vehBaseObj.setChangeOwnerFlag(ownerChangeFlag);

                    string isReplaceTag = "N";
                    string isPlateTransfer = dbReader.GetString(dbReader.GetOrdinal("NEW_PLATE_F"));
                    // NEW_PLATE_F is kept on the object as NewPlateF and also feeds the
                    // replace-tag decision.
                    vehBaseObj.NewPlateF = isPlateTransfer;
                    string plateTypeFlag = dbReader.GetString(dbReader.GetOrdinal("XFR_PLATE_TYPE"));

                    logger.Debug("plate inforation  : " + isPlateTransfer + " fleettransfer: " + fleetTransferPlate + " plateType " + plateTypeFlag);
                    // The replace tag is "Y" only when NEW_PLATE_F is exactly "Y" and both the
                    // transfer plate number and the plate type are non-blank after trimming.
                    // Example: "Y", "ABC123", "P" gives "Y", while "Y", "   ", "P" gives "N".
                    if (isPlateTransfer != null && isPlateTransfer.Equals("Y")
                        && fleetTransferPlate != null && fleetTransferPlate.Trim().Length > 0
                        && plateTypeFlag != null && plateTypeFlag.Trim().Length > 0)
                    {
                        isReplaceTag = "Y";
                    }
                    vehBaseObj.setReplaceTag(isReplaceTag);

                    // The penalty flag is always loaded as "N".
                    string penaltyFlag = "N";
                    vehBaseObj.setPenaltyFlag(penaltyFlag);

                    // The filled base is attached as the new vehicle. The old vehicle, when there
                    // is one, is added only in the second pass.
                    vehFeeObj.setNewVehicleBase(vehBaseObj);
                    logger.Debug("getVehicles NewVehBaseObj : " + vehBaseObj);
                    logger.Debug("getVehicles VehicleFee Obj : " + vehFeeObj);

                    // Only rows that pass the AFF check reach the list, in the order the procedure
                    // returned them.
                    vehicleList.Add(vehFeeObj);
                    cnt++;
                }
                // All rows are read before this close. Each helper in the loop below gets its own
                // connection, so none of them runs while this reader is open. The finally block
                // later calls disConnect on the closed objects.
                dbConn.Close();

                // PickUp Refund dates from mcs_ir_veh_refund_fee

                foreach (VehicleFee vehBase in vehicleList)
                {
                    string vehIdStr = vehBase.getNewVehicleBase().getVehicleId();
                    // The id stored as text in the first pass is parsed back here for the
                    // integer-keyed lookups.
                    int vehId = Convert.ToInt32(vehIdStr);
                    string serviceType = vehBase.getServiceType();
                    VehicleBase newVehBaseObj = vehBase.getNewVehicleBase();

                    /**************************add payment type to vehicles **************************/

                    List<String> vehPaymentInfo = new List<String>();
                    // getPaymentType runs for every vehicle, and its result is read by position.
                    // Entry [1] is compared with the supplement codes, entry [0] is the payment
                    // type, and entry [2] is converted to Int16 for isSecondHalfExist. The list
                    // therefore needs three entries whenever entry [0] is "H" in this branch.
                    vehPaymentInfo = getPaymentType(query, Convert.ToInt32(vehIdStr));

                    //set paymentType
                    if (
                        (supplementType.Equals("DEV")
                        || (supplementType.Equals("CMB") && serviceType.Equals("DEV")))
                        && StringUtils.equalsIgnoreCaseOr(vehPaymentInfo[1], new String[] { "AAC", "AFL", "AVE", "RWC" })
                        )
                    {
                        // When entry [0] is "H", the type becomes "F" if isSecondHalfExist returns
                        // true for entry [2] and the current supplement number, and stays "H"
                        // otherwise. Any other entry [0] is copied unchanged. Converting a
                        // non-numeric entry [2] to Int16 throws a FormatException.
                        if (vehPaymentInfo[0].Equals("H"))
                        {
                            if (isSecondHalfExist(query, Convert.ToInt16(vehPaymentInfo[2]), Convert.ToInt16(query.getSupplementNumber())))
                                newVehBaseObj.setPaymentType("F");
                            else
                                newVehBaseObj.setPaymentType(vehPaymentInfo[0]);
                        }
                        else
                        {
                            newVehBaseObj.setPaymentType(vehPaymentInfo[0]);
                        }

                        // Refund dates are fetched only inside this branch, by VIN, and written
                        // straight onto the new VehicleBase.
                        getRefundDates(query, vehBase.getNewVehicleBase().getVin(), newVehBaseObj);

                    }

                    // In audit or error correction, each vehicle gets its fee list from
                    // getVehicleFeeList. That method sets up its procedure only in these same
                    // modes.
                    if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                    {
                        VehicleFeeList vehicleFeeList = getVehicleFeeList(query, vehIdStr);

                        logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + vehicleFeeList);
                        vehBase.getNewVehicleBase().setVehicleFeeList(vehicleFeeList);
                    }



                    /**
                        * When the supplement is of type WGT/CHC pick up the Old Wts from the table for old transactions.
                        * For new transactions store the weight group number as old wts do not matter.
                        */
                    if (supplementType.Equals(SupplementServiceTypes.WEIGHT_CHANGE) || supplementType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        // getVehicleCopy gives the old snapshot its own object, so overwriting its
                        // fee computation date does not touch the new vehicle. The two date
                        // lookups that follow each run their own query.
                        VehicleBase oldVehBaseObj = getVehicleCopy(newVehBaseObj);
                        DateTime effDate = getVehSupEffDtForWgtChange(query, vehIdStr);
                        oldVehBaseObj.setFeeComputationDate(effDate);

                        // The date the vehicle was added is stored on the old snapshot only; the
                        // new VehicleBase does not receive it.
                        DateTime addEffDate = getVehSupEffDtWhenAdded(query, vehIdStr);
                        oldVehBaseObj.setVehSuppEffDtWhenAdded(addEffDate);

                        vehBase.setOldVehicleBase(oldVehBaseObj);
                        logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + oldVehBaseObj);

                    }

                    // Amend, either directly or as part of a combined supplement. The old snapshot
                    // is loaded from the database through getOldVehicles_AMF and then given the
                    // month count the new vehicle has.
                    if (supplementType.Equals(SupplementServiceTypes.AMEND_VEHICLE)
                        || (supplementType.Equals(SupplementServiceTypes.COMBINED)
                            && serviceType.Equals(SupplementServiceTypes.AMEND_VEHICLE)))
                    {
                        VehicleBase oldVehBaseObj = getOldVehicles_AMF(query, vehId);
                        /**
                                     * Retrieve the new Months as it might be modified due to undo.
                                     */
                        int months = newVehBaseObj.getMonths();
                        oldVehBaseObj.setMonths(months);

                        // As in the weight-change branch, the date the vehicle was added comes
                        // from its own lookup by vehicle id.
                        DateTime addEffDate = getVehSupEffDtWhenAdded(query, vehIdStr);
                        oldVehBaseObj.setVehSuppEffDtWhenAdded(addEffDate);

                        vehBase.setOldVehicleBase(oldVehBaseObj);
                        logger.Debug("getVehicles OldVehBaseObj for AMF : " + oldVehBaseObj);

                    }
                    // Add-with-transfer. The old snapshot is looked up by the service transaction
                    // id read in the first pass and takes the new vehicle's months. Its fee
                    // computation date comes from the old snapshot's own vehicle id, which the
                    // procedure returns and which may differ from the new one.
                    if (supplementType.Equals(SupplementServiceTypes.ADD_WITH_TRANSFER))
                    {

                        VehicleBase oldVehBaseObj = getOldVehicles_ADX(query, vehBase.getNewVehicleBase().SrvcTransId);
                        /**
                                    * Retrieve the new Months as it might be modified due to undo.
                                    */
                        int months = newVehBaseObj.getMonths();
                        oldVehBaseObj.setMonths(months);

                        string vehicleIdStr = oldVehBaseObj.getVehicleId();
                        DateTime effDate = getVehSupEffDtForAddWithTransfer(query, vehicleIdStr);
                        oldVehBaseObj.setFeeComputationDate(effDate);
                        vehBase.setOldVehicleBase(oldVehBaseObj);
                        logger.Debug("getVehicles OldVehBaseObj for ADX : " + oldVehBaseObj);

                    }

                }

            }

            catch (DbException dbEx)
            {
                // getVehicles neither logs nor wraps; both catch blocks rethrow what they caught.
                throw dbEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                disConnect(dbReader, dbCmd, dbConn);
            }
            // An empty result from the procedure returns an empty list, not null.
            return vehicleList;
        }

        /// <summary>
        /// Builds a field-by-field copy of a VehicleBase for use as an old snapshot. Fields not
        /// listed here keep their defaults on the copy: county weight, back-fee weight and month,
        /// credit month number, deletion date, personalised plate number, next fee year,
        /// second-half flag, payment type, SrvcTransId, NewPlateF, sticker year and the fee list. A
        /// caller needing any of these must set them itself, and a new VehicleBase property that
        /// old snapshots should carry has to be added here.
        /// </summary>
        private VehicleBase getVehicleCopy(VehicleBase vehBaseObj)
        {
            VehicleBase oldVehBaseObj = new VehicleBase();
            oldVehBaseObj.setAxels(vehBaseObj.getAxels());
            oldVehBaseObj.setCalrarioFlag(vehBaseObj.getCalrarioFlag());
            oldVehBaseObj.setCalrarioTrailerFlag(vehBaseObj.getCalrarioTrailerFlag());
            oldVehBaseObj.setCombinedAxels(vehBaseObj.getCombinedAxels());
            oldVehBaseObj.setFactoryPrice(vehBaseObj.getFactoryPrice());
            // The fee computation date is copied through its date-typed getter, so callers such as
            // the weight-change branch can overwrite it on the copy alone.
            oldVehBaseObj.setFeeComputationDate(vehBaseObj.getFeeComputationDateAsDate());
            oldVehBaseObj.setFuelType(vehBaseObj.getFuelType());
            oldVehBaseObj.setGrossWeight(vehBaseObj.getGrossWeight());
            oldVehBaseObj.setModelYear(vehBaseObj.getModelYear());
            oldVehBaseObj.setMonths(vehBaseObj.getMonths());
            oldVehBaseObj.setTrailerBillReceiptDate(vehBaseObj.getTrailerBillReceiptDate());
            oldVehBaseObj.setPlateReturnedFlag(vehBaseObj.isPlateReturnedFlag());
            oldVehBaseObj.setPurchaseDate(vehBaseObj.getPurchaseDate());
            oldVehBaseObj.setPurchasePrice(vehBaseObj.getPurchasePrice());
            oldVehBaseObj.setPurchasePriceCad(vehBaseObj.getPurchasePriceCad());
            oldVehBaseObj.setSeats(vehBaseObj.getSeats());
            oldVehBaseObj.setUnladenWeight(vehBaseObj.getUnladenWeight());
            oldVehBaseObj.setRalrorelSpecialTrackIndicator(vehBaseObj.getRalrorelSpecialTrackIndicator());
            oldVehBaseObj.setCalrarioSpecialTrackIndicator(vehBaseObj.getCalrarioSpecialTrackIndicator());
            oldVehBaseObj.setMcoFlag(vehBaseObj.getMcoFlag());
            oldVehBaseObj.setVehicleId(vehBaseObj.getVehicleId());
            oldVehBaseObj.setRegId(vehBaseObj.getRegId());
            oldVehBaseObj.setVehicleType(vehBaseObj.getVehicleType());
            oldVehBaseObj.IsWrecker = vehBaseObj.IsWrecker;
            oldVehBaseObj.setVin(vehBaseObj.getVin());
            oldVehBaseObj.setWeightGroupNumber(vehBaseObj.getWeightGroupNumber());
            oldVehBaseObj.setOutOfStateDate(vehBaseObj.getOutOfStateDate());
            oldVehBaseObj.setPersonalizedFlag(vehBaseObj.getPersonalizedFlag());
            oldVehBaseObj.setDistinctiveTagFlag(vehBaseObj.getDistinctiveTagFlag());
            oldVehBaseObj.setCitationFlag(vehBaseObj.getCitationFlag());
            oldVehBaseObj.setChangeOwnerFlag(vehBaseObj.getChangeOwnerFlag());
            oldVehBaseObj.setReplaceTag(vehBaseObj.getReplaceTag());
            oldVehBaseObj.setPenaltyFlag(vehBaseObj.getPenaltyFlag());
            oldVehBaseObj.setAdmFlag(vehBaseObj.getAdmFlag());
            oldVehBaseObj.setCabCardFlag(vehBaseObj.getCabCardFlag());
            oldVehBaseObj.setIdenticalVehicle(vehBaseObj.getVehicleId());
            oldVehBaseObj.setIdenticalVehicles(vehBaseObj.getIdenticalVehicles());
            oldVehBaseObj.OriginalVehicleType = vehBaseObj.OriginalVehicleType;
            oldVehBaseObj.setUnladenWeightInKg(vehBaseObj.getUnladenWeightInKg());
            oldVehBaseObj.SecondPlateF = vehBaseObj.SecondPlateF;
            oldVehBaseObj.OwnerName = vehBaseObj.OwnerName;
            oldVehBaseObj.OverrideSecondPlateFee = vehBaseObj.OverrideSecondPlateFee;
            oldVehBaseObj.OverridePlateFee = vehBaseObj.OverridePlateFee;
            oldVehBaseObj.IsMobileHomeTotor = vehBaseObj.IsMobileHomeTotor;
            oldVehBaseObj.IsSpecialMobile = vehBaseObj.IsSpecialMobile;

            // The appraisal values are copied as they stand, including their defaults when the
            // source row had no such columns.
            oldVehBaseObj.setAppraisedFairValue(vehBaseObj.getAppraisedFairValue());
            oldVehBaseObj.setAppraisedDate(vehBaseObj.getAppraisedDate());
            return oldVehBaseObj;
        }


        /// <summary>
        /// Loads a page of vehicles for a fleet transfer or renewal, passing both the current fleet
        /// key and the transfer-from key from query.getOldFleetBase(), which must be non-null. Only
        /// an AUDIT run uses the _E procedure with corUid (13 slots); error correction and regular
        /// runs use the plain one (12 slots). Outside audit, each vehicle gets an old snapshot
        /// copied from the new one, with the weight group re-read for the old fleet; in audit no
        /// old snapshot is attached. Unlike getVehicles, no row is skipped by service type and no
        /// second pass runs.
        /// </summary>
        public override List<VehicleFee> getVehicles_FTF(Query query, int startIndex, int endIndex)
        {

            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;

            List<VehicleFee> vehicleList = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase vehBaseObj = null;
            VehicleBase oldVehBaseObj = null;

            int transId = 0;
            int cnt = 0;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // These reads happen before the try block, so a null old fleet base throws a
            // NullReferenceException straight to the caller, without the logging in the catch
            // blocks.
            int xfrFrmFltNbr = query.getOldFleetBase().getFleetNumber();
            int xfrFrmSupsNbr = query.getOldFleetBase().getSupplementNumber();
            int xfrFrmFlteetExpCCYY = query.getOldFleetBase().getFleetExpiryYear();
            int xfrFrmFleetExpMM = query.getOldFleetBase().getFleetExpiryMonth();
            String supplementType = query.getSupplementType();

            logger.Debug("getVehicles_FTF --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : "
                + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : "
                + supplementNbr + " supplementType : " + supplementType + " xfrFrmFltNbr : " + xfrFrmFltNbr + ")");

            try
            {

                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 
                dbCmd = dbConn.CreateCommand();

                DbParameter[] parameters = null;
                dbCmd.CommandType = CommandType.StoredProcedure;

                int paramCount = 0;

                // Only FeeComputationTypes.AUDIT is tested here, not ERROR_CORRECTION, so
                // error-correction runs take the 12-slot procedure without a correction uid.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT }))
                {

                    paramCount = 13;
                    dbCmd.CommandText = E_FTF_VEHICLE_INFO;
                    parameters = new DbParameter[paramCount];
                }
                else
                {
                    paramCount = 12;
                    dbCmd.CommandText = FTF_VEHICLE_INFO;
                    parameters = new DbParameter[paramCount];
                }

                for (int i = 0; i < paramCount; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                // Slots 0 to 6 repeat the getVehicles layout: current fleet key, supplement and
                // page bounds.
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
                // Slots 7 to 10 carry the transfer-from fleet number, supplement, month and year,
                // in that order.
                parameters[7].ParameterName = getParameterString("xfrFromfleetNum");
                parameters[7].Value = xfrFrmFltNbr;
                parameters[8].ParameterName = getParameterString("xfrFromsupNum");
                parameters[8].Value = xfrFrmSupsNbr;
                parameters[9].ParameterName = getParameterString("xfrFromfleetMonth");
                parameters[9].Value = xfrFrmFleetExpMM;
                parameters[10].ParameterName = getParameterString("xfrFromfleetCCYY");
                parameters[10].Value = xfrFrmFlteetExpCCYY;
                // Same audit-only test as above. In audit, slot 11 is the corUid and slot 12 the
                // output; otherwise slot 11 is the output.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT }))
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


                for (int i = 0; i < paramCount; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }



                dbReader = dbCmd.ExecuteReader();

                while (dbReader != null && dbReader.Read())
                {
                    vehFeeObj = new VehicleFee();
                    vehBaseObj = new VehicleBase();
                    // A fresh old snapshot is made for each row and given the trailer invoice
                    // date. Outside audit it is replaced by a copy of the new vehicle, and in
                    // audit it is never attached.
                    oldVehBaseObj = new VehicleBase();

                    // County plate number and type are required non-null strings; only this result
                    // set supplies them.
                    vehBaseObj.setCountryPlateNumber(dbReader.GetString(dbReader.GetOrdinal("CNTY_PLATE_NBR")));
                    vehBaseObj.setCountryPlateType(dbReader.GetString(dbReader.GetOrdinal("CNTY_PLATE_TYPE")));

                    // getShortValue reads the credit month number here, where getVehicles uses
                    // getIntValue.
                    vehBaseObj.setCreditMmNumber(getShortValue(dbReader, "CREDIT_MM_NBR"));

                    // Trailer Bill Receipt Date
                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(dbReader["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dbReader["TRL_FEE_INV_DT"]));
                    oldVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(dbReader["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dbReader["TRL_FEE_INV_DT"]));

                    // Vehicle id and VIN are stored untrimmed here, whereas getVehicles trims
                    // both.
                    string vehId = Convert.ToString(dbReader.GetInt32(dbReader.GetOrdinal("VEH_ID")));
                    vehBaseObj.setVehicleId(vehId);

                    int vId = Convert.ToInt32(vehId);
                    string vin = dbReader.GetString(dbReader.GetOrdinal("VIN_I"));
                    vehBaseObj.setVin(vin);

                    string bodyStyleInd = dbReader.GetString(dbReader.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(vehBaseObj, bodyStyleInd);


                    int seats = dbReader.GetInt16(dbReader.GetOrdinal("SEATS_Q"));
                    vehBaseObj.setSeats(seats);

                    // FACTORY_M is read as decimal and narrowed to float before being stored.
                    float factoryPrice = (float)getDecimalValue(dbReader, "FACTORY_M");
                    vehBaseObj.setFactoryPrice(factoryPrice);

                    decimal purchasePrice = dbReader.GetDecimal(dbReader.GetOrdinal("PURCHASE_M"));
                    // PURCHASE_M goes through the same narrowing to float as in getVehicles, about
                    // seven significant digits.
                    vehBaseObj.setPurchasePrice((float)purchasePrice);
                    DateTime invoiceDate = dbReader.GetDateTime(dbReader.GetOrdinal("PURCHASE_D"));
                    vehBaseObj.setPurchaseDate(invoiceDate);

                    DateTime outOfStateDate = dbReader["OUT_OF_STATE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dbReader["OUT_OF_STATE_DT"]);
                    vehBaseObj.setOutOfStateDate(outOfStateDate.Date);

                    // Calculate the Price in dollars
                    decimal evalPriceCad = 0;
                    Query localQuery = new Query();
                    localQuery.setInvoiceDate(invoiceDate);



                    // The purchase price value is reused for setPurchasePriceCad, as in
                    // getVehicles.
                    evalPriceCad = purchasePrice;

                    vehBaseObj.setPurchasePriceCad((float)evalPriceCad);
                    int grossWeight = dbReader.GetInt32(dbReader.GetOrdinal("GROSS_WEIGHT_Q"));
                    vehBaseObj.setGrossWeight(grossWeight);
                    int unladenWeight = dbReader.GetInt32(dbReader.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    vehBaseObj.setUnladenWeight(unladenWeight);
                    string fuelType = Convert.ToString(dbReader.GetString(dbReader.GetOrdinal("FUEL_TYPE_I")));
                    vehBaseObj.setFuelType(fuelType);
                    // MODEL_CCYY comes back as text and is parsed with Convert.ToInt32. A
                    // non-numeric value throws a FormatException, which is reported as the generic
                    // Exception.
                    int modelYear = Convert.ToInt32(dbReader.GetString(dbReader.GetOrdinal("MODEL_CCYY")));
                    vehBaseObj.setModelYear(modelYear);
                    int axels = dbReader.GetInt16(dbReader.GetOrdinal("AXLES_Q"));
                    vehBaseObj.setAxels(axels);
                    short wgtGroupNbr = dbReader.GetInt16(dbReader.GetOrdinal("WEIGHT_GROUP_NBR"));
                    vehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGroupNbr));

                    DateTime veh_eff_dt = DateTime.MinValue;
                    veh_eff_dt = dbReader.GetDateTime(Convert.ToInt32(dbReader.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehBaseObj.setFeeComputationDate(veh_eff_dt);
                    int effMonth = veh_eff_dt.Month;
                    int effYear = veh_eff_dt.Year;
                    // Same inclusive month count as in getVehicles, measured against the current
                    // (new) fleet expiry.
                    int totalMonth = fleetExpMM + ((flteetExpCCYY - effYear) * 12) + 1 - effMonth;
                    vehBaseObj.setMonths(totalMonth);
                    vehBaseObj.setSecondHalfFlag("N");

                    string calrarioFl = dbReader.GetString(dbReader.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFl);
                    string calrarioTrl = dbReader.GetString(dbReader.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrl);
                    string ralrorelSpecialTrackIndicator = dbReader.GetString(dbReader.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    string calrarioSpecialTrackIndicator = dbReader.GetString(dbReader.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(calrarioSpecialTrackIndicator);

                    string mco = dbReader.GetString(dbReader.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mco);
                    // PLATE_RETURNED_F is read with GetString here, so unlike in getVehicles a
                    // NULL value throws.
                    string existingPlate = dbReader.GetString(dbReader.GetOrdinal("PLATE_RETURNED_F"));
                    vehBaseObj.setPlateReturnedFlag(existingPlate);
                    string cabCardFlag = dbReader.GetString(dbReader.GetOrdinal("CAB_CARD_F"));
                    vehBaseObj.setCabCardFlag(cabCardFlag);
                    string admFlag = dbReader.GetString(dbReader.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admFlag);

                    // The transfer-from fleet number from the row is stored as text, in addition
                    // to the transfer-from key passed in as parameters.
                    string fleetTransfer = Convert.ToString(dbReader.GetInt16(dbReader.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehFeeObj.setTransferFromFleetNumber(fleetTransfer);

                    string fleetTransferPlate = dbReader.GetString(dbReader.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(fleetTransferPlate);

                    string serviceInd = dbReader.GetString(dbReader.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceInd);

                    // SERVICE_TRANS_ID is read only for the debug line; this method does not store
                    // it on the vehicle.
                    transId = dbReader.GetInt32(dbReader.GetOrdinal("SERVICE_TRANS_ID"));

                    string personalizedFlag = dbReader.GetString(dbReader.GetOrdinal("PERSONALIZED_F"));
                    vehBaseObj.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = dbReader.GetString(dbReader.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);
                    string citationFlag = dbReader.GetString(dbReader.GetOrdinal("CITATION_F"));
                    vehBaseObj.setCitationFlag(citationFlag);
                    string ownerChangeFlag = dbReader.GetString(dbReader.GetOrdinal("CHNG_OWNER_F"));
                    vehBaseObj.setChangeOwnerFlag(ownerChangeFlag);

                    // Appraisal columns are read only when present, as in getVehicles.
                    if (checkIfExists(dbReader, "APPRAISED_FAIR_VALUE"))
                    {
                        decimal apvFairVal = getDecimalValue(dbReader, "APPRAISED_FAIR_VALUE");
                        vehBaseObj.setAppraisedFairValue(apvFairVal);
                    }

                    if (checkIfExists(dbReader, "APPRAISED_DT"))
                    {
                        DateTime apprDt = getDateTimeValue(dbReader, "APPRAISED_DT");
                        vehBaseObj.setAppraisedDate(apprDt);
                    }

                    string isReplaceTag = "N";
                    string isPlateTransfer = dbReader.GetString(dbReader.GetOrdinal("NEW_PLATE_F"));
                    string plateTypeFlag = dbReader.GetString(dbReader.GetOrdinal("XFR_PLATE_TYPE"));
                    // Same replace-tag rule as getVehicles, except that lengths are checked
                    // without trimming. A plate number made only of spaces therefore still counts
                    // as present here.
                    if (isPlateTransfer != null && isPlateTransfer.Equals("Y") && fleetTransferPlate != null && fleetTransferPlate.Length > 0 && plateTypeFlag != null && plateTypeFlag.Length > 0)
                    {
                        isReplaceTag = "Y";
                    }
                    vehBaseObj.setReplaceTag(isReplaceTag);

                    // The penalty flag is always "N" here as well.
                    string penaltyFlag = "N";
                    vehBaseObj.setPenaltyFlag(penaltyFlag);

                    vehFeeObj.setNewVehicleBase(vehBaseObj);

                    logger.Debug("getVehicles_FTF --> (VEH_ID : " + vehId + " VIN_I : " + vin + " BODY_STYLE_I : " + bodyStyleInd + " SEATS_Q : " + seats
                        + " FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePrice + " PURCHASE_D : " + invoiceDate + " GROSS_WEIGHT_Q : "
                        + grossWeight + " VEH_SUPP_EFF_D : " + veh_eff_dt + " UNLADEN_WIGHT_Q : " + unladenWeight + " FUEL_TYPE_IND : " + fuelType
                        + " MODEL_CCYY : " + modelYear + " AXLES_Q : " + axels + " WEIGHT_GROUP_NBR : " + wgtGroupNbr + " CALRARIO_F : " + calrarioFl
                        + " CALRARIO_TRL_F : " + calrarioTrl + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrackIndicator + " MCO_F : " + mco + " PLATE_RETURNED_F : " + existingPlate
                        + " XFR_FRM_FLT_NBR : " + fleetTransfer + " XFR_PLATE_NBR : " + fleetTransferPlate + " SERVICE_TYPE_I : " + serviceInd
                        + " SERVICE_TRANS_ID : " + transId + " PERSONALIZED_F : " + personalizedFlag + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                        + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + ownerChangeFlag + " NEW_PLATE_F : " + isPlateTransfer + " XFR_PLATE_TYPE : " + plateTypeFlag + ")");

                    // Outside audit, the old snapshot is the new vehicle copied, with only the
                    // weight group replaced. getOldWgtGrpNbr supplies it for the same account and
                    // vehicle id under the transfer-from fleet key, which is another query per row
                    // while this reader is open.
                    if (!(StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT })))
                    {

                        oldVehBaseObj = getVehicleCopy(vehBaseObj);
                        int oldwgtGrpNbr = getOldWgtGrpNbr(query.getCarrierAccountNumber(), query.getOldFleetBase().getFleetNumber(),
                            query.getOldFleetBase().getFleetExpiryMonth(),
                            query.getOldFleetBase().getFleetExpiryYear(), query.getOldFleetBase().getSupplementNumber(),
                            vId, query);
                        oldVehBaseObj.setWeightGroupNumber(oldwgtGrpNbr);
                        vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                    }
                    logger.Debug("FTF vehFeeObj.getOldVehicleBase ==> " + vehFeeObj.getOldVehicleBase());
                    logger.Debug("!!!!! VehicleFee Obj : " + vehFeeObj);
                    vehicleList.Add(vehFeeObj);
                    cnt++;
                }


                // An empty result is only logged; the method still returns the empty list.
                if (cnt == 0)
                {
                    logger.Debug("going to fetch data in history table..cannot be true--SOM");
                }

                logger.Debug("vehicleList<><><><>:" + vehicleList);

            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + VEHICLE_INFO);
            }
            finally
            {
                disConnect(dbReader, dbCmd, dbConn);
            }

            return vehicleList;
        }


        /// <summary>
        /// Builds the pre-amendment VehicleBase for one vehicle from up to three result sets of one
        /// procedure call. The first set supplies flags and plate data, the second identity and
        /// physical attributes, and the third dates, prices and weights. Each set's rows overwrite
        /// the same object, so the last row of a set wins, and a set the procedure does not return
        /// is skipped. The object is returned even when every set is empty, but its vehicle id is
        /// set only if the first set has a row.
        /// </summary>
        public override VehicleBase getOldVehicles_AMF(Query query, int vehId)
        {

            logger.Debug("ENTRY");

            VehicleFee vehFeeObj = null;
            VehicleBase vehBaseObj = null;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();

            logger.Debug("getOldVehicles_AMF --> ("
             + "accountNbr : " + accountNbr
             + " fleetNbr : " + fleetNbr
             + " flteetExpCCYY : " + flteetExpCCYY
             + " fleetExpMM : " + fleetExpMM
             + " supplementNbr : " + supplementNbr
             + ")");

            try
            {


                /* DB operation starts and fetch
                 * all the vehicle, vehicletype
                 * info for given fleet and supplement
                 * number.
                 */


                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 
                dbCmd = dbConn.CreateCommand();

                DbParameter[] parameters = null;

                dbCmd.CommandType = CommandType.StoredProcedure;

                int paramCount = 0;
                // Audit and error correction use eight slots, corUid included. The EOD level picks
                // the vehicle-level procedure ("vehicle", any case) or the audit one. Regular runs
                // use seven slots.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    paramCount = 8;
                    if (StringUtils.equalsIgnoreCaseOr(query.getEodLevel(), new String[] { "vehicle" }))
                    {
                        dbCmd.CommandText = E_AMF_OLD_VEHICLE_INFO;
                    }
                    else
                    {
                        dbCmd.CommandText = E_AMF_OLD_VEHICLE_INFO_AUDIT;
                    }
                    parameters = new DbParameter[paramCount];

                }
                else
                {
                    paramCount = 7;
                    dbCmd.CommandText = AMF_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[paramCount];
                }

                for (int i = 0; i < paramCount; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                // Slots 0 to 4 are the current fleet key and supplement, and slot 5 is the vehicle
                // id passed by the caller.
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
                // Same mode test as above, so corUid and the output land in slots 6 and 7 exactly
                // when eight slots exist.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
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


                for (int i = 0; i < paramCount; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }


                // One call returns all result sets. They are read in order, and each NextResult
                // below moves forward only.
                dbReader = dbCmd.ExecuteReader();
                vehFeeObj = new VehicleFee();
                vehBaseObj = new VehicleBase();


                while (dbReader != null && dbReader.Read())
                {
                    // The vehicle id comes from the argument, not from the result set.
                    string vehIdStr = Convert.ToString(vehId);
                    vehBaseObj.setVehicleId(vehIdStr);

                    string serviceInd = dbReader.GetString(dbReader.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceInd);

                    // A NULL trailer invoice date becomes DateTime.MinValue, as in the other
                    // readers.
                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(dbReader["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dbReader["TRL_FEE_INV_DT"]));

                    string calrarioFl = dbReader.GetString(dbReader.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFl);
                    string calrarioTrl = dbReader.GetString(dbReader.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrl);



                    string admFlag = dbReader.GetString(dbReader.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admFlag);

                    string ralrorelSpecialTrackIndicator = dbReader.GetString(dbReader.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    string calrarioSpecialTrackIndicator = dbReader.GetString(dbReader.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(calrarioSpecialTrackIndicator);

                    string mco = dbReader.GetString(dbReader.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mco);
                    string existingPlate = dbReader.GetString(dbReader.GetOrdinal("PLATE_RETURNED_F"));
                    vehBaseObj.setPlateReturnedFlag(existingPlate);
                    DateTime vehSuppEffDt = dbReader.GetDateTime(dbReader.GetOrdinal("VEH_SERVICE_TS"));

                    // The second-half flag starts as "N" on the old snapshot, just as on new
                    // vehicles.
                    vehBaseObj.setSecondHalfFlag("N");

                    string personalizedFlag = dbReader.GetString(dbReader.GetOrdinal("PERSONALIZED_F"));
                    vehBaseObj.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = dbReader.GetString(dbReader.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);
                    string citationFlag = dbReader.GetString(dbReader.GetOrdinal("CITATION_F"));
                    vehBaseObj.setCitationFlag(citationFlag);
                    string ownerChangeFlag = dbReader.GetString(dbReader.GetOrdinal("CHNG_OWNER_F"));
                    vehBaseObj.setChangeOwnerFlag(ownerChangeFlag);

                    // APPRAISED_FAIR_VALUE , APPRAISED_DT
                    if (checkIfExists(dbReader, "APPRAISED_FAIR_VALUE"))
                    {
                        decimal apvFairVal = getDecimalValue(dbReader, "APPRAISED_FAIR_VALUE");
                        vehBaseObj.setAppraisedFairValue(apvFairVal);
                    }

                    if (checkIfExists(dbReader, "APPRAISED_DT"))
                    {
                        DateTime apprDt = getDateTimeValue(dbReader, "APPRAISED_DT");
                        vehBaseObj.setAppraisedDate(apprDt);
                    }

                    string isReplaceTag = "N";
                    string isPlateTransfer = dbReader.GetString(dbReader.GetOrdinal("NEW_PLATE_F"));
                    string plateTypeFlag = dbReader.GetString(dbReader.GetOrdinal("XFR_PLATE_TYPE"));
                    string fleetTransferPlate = dbReader.GetString(dbReader.GetOrdinal("XFR_PLATE_NBR"));
                    // Same untrimmed replace-tag rule as getVehicles_FTF.
                    if (isPlateTransfer != null && isPlateTransfer.Equals("Y") && fleetTransferPlate != null &&
                        fleetTransferPlate.Length > 0 && plateTypeFlag != null && plateTypeFlag.Length > 0)
                    {
                        isReplaceTag = "Y";
                    }
                    vehBaseObj.setReplaceTag(isReplaceTag);

                    string penaltyFlag = "N";

                    vehBaseObj.setPenaltyFlag(penaltyFlag);


                    logger.Debug("getOldVehicles_AMF -->  SERVICE_TYPE_I : " + serviceInd
                          + " VEH_SUPP_EFF_D : "
                          + " CALRARIO_F : " + calrarioFl
                          + " CALRARIO_TRL_F : " + calrarioTrl
                          + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrackIndicator
                          + " MCO_F : " + mco
                          + " PLATE_RETURNED_F : " + existingPlate
                          + " PERSONALIZED_F : " + personalizedFlag
                          + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                          + " CITATION_F : " + citationFlag
                          + " CHNG_OWNER_F : " + ownerChangeFlag
                          + " NEW_PLATE_F : " + isPlateTransfer
                          + " XFR_PLATE_TYPE : " + plateTypeFlag
                          + " XFR_PLATE_NBR : " + fleetTransferPlate + " )");
                }
                int rowCount = 0;
                // NextResult moves to the second result set. It returns false when the procedure
                // produced no further set, and this block is then skipped.
                if (dbReader.NextResult())
                {
                    while (dbReader != null && dbReader.Read())
                    {

                        string vin = dbReader.GetString(dbReader.GetOrdinal("VIN_I"));
                        vehBaseObj.setVin(vin);

                        int unladenWeight = dbReader.GetInt32(dbReader.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        vehBaseObj.setUnladenWeight(unladenWeight);


                        string fuelType = dbReader.GetString(dbReader.GetOrdinal("FUEL_TYPE_I"));
                        vehBaseObj.setFuelType(fuelType);

                        // MODEL_CCYY is text in this set and is parsed with Convert.ToInt32, so a
                        // non-numeric value throws.
                        int modelYear = Convert.ToInt32(dbReader.GetString(dbReader.GetOrdinal("MODEL_CCYY")));
                        vehBaseObj.setModelYear(modelYear);

                        int axels = Convert.ToInt32(dbReader.GetInt16(dbReader.GetOrdinal("AXLES_Q")));
                        vehBaseObj.setAxels(axels);

                        string bodyStyleInd = dbReader.GetString(dbReader.GetOrdinal("BODY_STYLE_I"));
                        // The body style from the second set decides the vehicle type, together
                        // with any wrecker or special-mobile flag that setVehicleType sets.
                        setVehicleType(vehBaseObj, bodyStyleInd);

                        int seats = Convert.ToInt32(dbReader.GetInt16(dbReader.GetOrdinal("SEATS_Q")));
                        vehBaseObj.setSeats(seats);

                        // This procedure names the column COMBINED_AXLES_Q, where the GETVEHICLES
                        // procedures return COMBINED_AXLES.
                        int combAxels = Convert.ToInt32(dbReader.GetInt16(dbReader.GetOrdinal("COMBINED_AXLES_Q")));
                        vehBaseObj.setCombinedAxels(combAxels);


                        rowCount++;

                        logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> ("
                          + " VEH_ID : " + vehId
                          + " VIN_I : " + vin
                          + " UNLADEN_WIGHT_Q : " + unladenWeight
                          + " FUEL_TYPE_IND : " + fuelType
                          + " MODEL_CCYY : " + modelYear
                          + " AXLES_Q : " + axels
                          + " BODY_STYLE_I : " + bodyStyleInd
                          + " SEATS_Q : " + seats
                          + "COMBINED_AXLES_Q :" + combAxels
                          + ")");
                    }

                }
                // Third result set: fee computation date, month count, prices, gross weight and
                // weight group.
                if (dbReader.NextResult())
                {
                    while (dbReader != null && dbReader.Read())
                    {

                        DateTime veh_eff_dt = DateTime.MinValue;
                        veh_eff_dt = dbReader.GetDateTime(Convert.ToInt32(dbReader.GetOrdinal("VEH_SUPP_EFF_D")));
                        vehBaseObj.setFeeComputationDate(veh_eff_dt);
                        int effMonth = veh_eff_dt.Month;
                        int effYear = veh_eff_dt.Year;
                        // Months are counted to the current fleet expiry with the same inclusive
                        // formula. getVehicles then replaces this value with the new vehicle's
                        // months.
                        int totalMonth = fleetExpMM + ((flteetExpCCYY - effYear) * 12) + 1 - effMonth;
                        vehBaseObj.setMonths(totalMonth);

                        // FACTORY_M is read as decimal and narrowed to float; PURCHASE_M goes
                        // through the same narrowing below.
                        float factoryPrice = (float)getDecimalValue(dbReader, "FACTORY_M");
                        vehBaseObj.setFactoryPrice(factoryPrice);

                        decimal purchasePrice = dbReader.GetDecimal(dbReader.GetOrdinal("PURCHASE_M"));
                        vehBaseObj.setPurchasePrice((float)purchasePrice);
                        DateTime invoiceDate = dbReader.GetDateTime(dbReader.GetOrdinal("PURCHASE_D"));
                        vehBaseObj.setPurchaseDate(invoiceDate);

                        // A NULL out-of-state date becomes DateTime.MinValue, and its time of day
                        // is dropped.
                        DateTime outOfStateDate = dbReader["OUT_OF_STATE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dbReader["OUT_OF_STATE_DT"]);
                        vehBaseObj.setOutOfStateDate(outOfStateDate.Date);

                        // Calculate the Price in dollars
                        decimal evalPriceCad = 0;
                        Query localQuery = new Query();
                        localQuery.setInvoiceDate(invoiceDate);


                        evalPriceCad = purchasePrice;

                        vehBaseObj.setPurchasePriceCad((float)evalPriceCad);
                        int grossWeight = dbReader.GetInt32(dbReader.GetOrdinal("GROSS_WEIGHT_Q"));
                        vehBaseObj.setGrossWeight(grossWeight);
                        short wgtGroupNbr = dbReader.GetInt16(dbReader.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGroupNbr));
                        // The third set spells the body style column BODY_STYLE_IND. It is used
                        // only for the next-fee-year rule and does not change the vehicle type
                        // chosen from the second set.
                        string bodyStyleInd = Convert.ToString(dbReader.GetString(dbReader.GetOrdinal("BODY_STYLE_IND")));

                        if (bodyStyleInd.Equals("3S") || bodyStyleInd.Equals("5S"))
                        {
                            vehBaseObj.setNextFeeCalcYear(dbReader["TRL_LST_FEE_CCYY"] == DBNull.Value ? "" : dbReader["TRL_LST_FEE_CCYY"].ToString());
                        }
                        logger.Debug("(getOldVehicles_AMF -->  FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : " + invoiceDate
                            + " GROSS_WEIGHT_Q : " + grossWeight + ")");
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
                throw new Exception("Exception while executing the query :: " + AMF_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(dbReader, dbCmd, dbConn);
            }



            return vehBaseObj;
        }


        /// <summary>
        /// Builds the old VehicleBase for an add-with-transfer from a service transaction id,
        /// reading up to four result sets of one call. The first set gives vehicle id, dates and
        /// flags, the second identity and physical attributes, and the third sticker year, weight
        /// group, prices and gross weight. The fourth set is read only when the third had no rows,
        /// and it supplies the same values except the sticker year. As in the AMF reader, later
        /// rows overwrite earlier ones and missing sets are skipped.
        /// </summary>
        public override VehicleBase getOldVehicles_ADX(Query query, int srvcTransId)
        {

            logger.Debug("ENTRY");

            VehicleBase vehBaseObj = null;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();

            DbParameter[] parameters = null;
            logger.Debug("getOldVehicles_ADX --> ("
             + "accountNbr : " + accountNbr
             + " fleetNbr : " + fleetNbr
             + " flteetExpCCYY : " + flteetExpCCYY
             + " fleetExpMM : " + fleetExpMM
             + " supplementNbr : " + supplementNbr
             + ")");

            try
            {


                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 
                dbCmd = dbConn.CreateCommand();

                dbCmd.CommandType = CommandType.StoredProcedure;
                int paramCount = 0;

                // Audit and error correction use eight slots with corUid; regular runs use seven.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    paramCount = 8;
                    dbCmd.CommandText = E_ADX_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[paramCount];

                }

                else
                {
                    paramCount = 7;
                    dbCmd.CommandText = ADX_OLD_VEHICLE_INFO;
                    parameters = new DbParameter[paramCount];
                }

                for (int k = 0; k < paramCount; k++)
                {
                    parameters[k] = dbCmd.CreateParameter();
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
                // Slot 5 is the service transaction id from the new vehicle rather than a vehicle
                // id; the procedure resolves the old vehicle from it.
                parameters[5].ParameterName = getParameterString("srvcTransId");
                parameters[5].Value = srvcTransId;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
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

                int i;
                for (i = 0; i < paramCount; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }


                dbReader = dbCmd.ExecuteReader();

                // result set 1

                vehBaseObj = new VehicleBase();


                while (dbReader != null && dbReader.Read())
                {
                    // The vehicle id comes from the result. getVehicles uses it for the
                    // add-with-transfer effective-date lookup.
                    int newvehId = dbReader.GetInt32(dbReader.GetOrdinal("VEH_ID"));
                    string vehIdStr = Convert.ToString(newvehId);
                    vehBaseObj.setVehicleId(vehIdStr);

                    string serviceInd = dbReader.GetString(dbReader.GetOrdinal("SERVICE_TYPE_I"));
                    vehBaseObj.setSecondHalfFlag("N");

                    // Trailer Bill Receipt Date Setting
                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(dbReader["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : dbReader["TRL_FEE_INV_DT"]));

                    DateTime veh_eff_dt = DateTime.MinValue;
                    veh_eff_dt = dbReader.GetDateTime(Convert.ToInt32(dbReader.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehBaseObj.setFeeComputationDate(veh_eff_dt);
                    int effMonth = veh_eff_dt.Month;
                    int effYear = veh_eff_dt.Year;
                    // Same inclusive month count. getVehicles later replaces both this month count
                    // and the fee computation date set just above.
                    int totalMonth = fleetExpMM + ((flteetExpCCYY - effYear) * 12) + 1 - effMonth;
                    vehBaseObj.setMonths(totalMonth);

                    string admFlag = dbReader.GetString(dbReader.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admFlag);

                    string calrarioFl = dbReader.GetString(dbReader.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFl);
                    string calrarioTrl = dbReader.GetString(dbReader.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrl);
                    string ralrorelSpecialTrackIndicator = dbReader.GetString(dbReader.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrackIndicator);

                    string calrarioSpecialTrackIndicator = dbReader.GetString(dbReader.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(calrarioSpecialTrackIndicator);

                    string mco = dbReader.GetString(dbReader.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mco);
                    string existingPlate = dbReader.GetString(dbReader.GetOrdinal("PLATE_RETURNED_F"));
                    vehBaseObj.setPlateReturnedFlag(existingPlate);
                    DateTime vehSuppEffDt = dbReader.GetDateTime(dbReader.GetOrdinal("VEH_SERVICE_TS"));

                    string personalizedFlag = dbReader.GetString(dbReader.GetOrdinal("PERSONALIZED_F"));
                    vehBaseObj.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = dbReader.GetString(dbReader.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);
                    string citationFlag = dbReader.GetString(dbReader.GetOrdinal("CITATION_F"));
                    vehBaseObj.setCitationFlag(citationFlag);
                    string ownerChangeFlag = dbReader.GetString(dbReader.GetOrdinal("CHNG_OWNER_F"));
                    vehBaseObj.setChangeOwnerFlag(ownerChangeFlag);

                    // APPRAISED_FAIR_VALUE , APPRAISED_DT
                    if (checkIfExists(dbReader, "APPRAISED_FAIR_VALUE"))
                    {
                        decimal apvFairVal = getDecimalValue(dbReader, "APPRAISED_FAIR_VALUE");
                        vehBaseObj.setAppraisedFairValue(apvFairVal);
                    }

                    if (checkIfExists(dbReader, "APPRAISED_DT"))
                    {
                        DateTime apprDt = getDateTimeValue(dbReader, "APPRAISED_DT");
                        vehBaseObj.setAppraisedDate(apprDt);
                    }

                    string isReplaceTag = "N";
                    string isPlateTransfer = dbReader.GetString(dbReader.GetOrdinal("NEW_PLATE_F"));
                    string plateTypeFlag = dbReader.GetString(dbReader.GetOrdinal("XFR_PLATE_TYPE"));
                    string fleetTransferPlate = dbReader.GetString(dbReader.GetOrdinal("XFR_PLATE_NBR"));
                    // Same untrimmed replace-tag rule as the other old-vehicle reader.
                    if (isPlateTransfer != null && isPlateTransfer.Equals("Y") && fleetTransferPlate != null && fleetTransferPlate.Length > 0 && plateTypeFlag != null && plateTypeFlag.Length > 0)
                    {
                        isReplaceTag = "Y";
                    }
                    vehBaseObj.setReplaceTag(isReplaceTag);

                    string penaltyFlag = "N";

                    vehBaseObj.setPenaltyFlag(penaltyFlag);

                    logger.Debug("getOldVehicles_ADX -->  SERVICE_TYPE_I : " + serviceInd
                        + " VEH_SUPP_EFF_D : "
                        + " CALRARIO_F : " + calrarioFl
                        + " CALRARIO_TRL_F : " + calrarioTrl
                        + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecialTrackIndicator
                        + " MCO_F : " + mco
                        + " PLATE_RETURNED_F : " + existingPlate
                        + " PERSONALIZED_F : " + personalizedFlag
                        + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag
                        + " CITATION_F : " + citationFlag
                        + " CHNG_OWNER_F : " + ownerChangeFlag
                        + " NEW_PLATE_F : " + isPlateTransfer
                        + " XFR_PLATE_TYPE : " + plateTypeFlag
                        + " XFR_PLATE_NBR : " + fleetTransferPlate + " )");
                }

                int rowCount = 0;
                // Second result set: VIN, weights, fuel, model year, axles, body style and seats,
                // all written onto the same object.
                if (dbReader.NextResult())
                {
                    while (dbReader != null && dbReader.Read())
                    {

                        int newvehId = dbReader.GetInt32(dbReader.GetOrdinal("VEH_ID"));

                        string vin = dbReader.GetString(dbReader.GetOrdinal("VIN_I"));
                        vehBaseObj.setVin(vin);


                        int unladenWeight = dbReader.GetInt32(dbReader.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        vehBaseObj.setUnladenWeight(unladenWeight);


                        string fuelType = Convert.ToString(dbReader.GetString(dbReader.GetOrdinal("FUEL_TYPE_I")));
                        vehBaseObj.setFuelType(fuelType);


                        // MODEL_CCYY is parsed from text here as well; a non-numeric value throws
                        // a FormatException.
                        int modelYear = Convert.ToInt32(dbReader.GetString(dbReader.GetOrdinal("MODEL_CCYY")));
                        vehBaseObj.setModelYear(modelYear);

                        // AXLES_Q, SEATS_Q and COMBINED_AXLES_Q go through Convert.ToInt32 on the
                        // boxed value, so any integer column type is accepted here, unlike the
                        // GetInt16 reads elsewhere. A DBNull still throws an InvalidCastException.
                        int axels = Convert.ToInt32(dbReader["AXLES_Q"]);
                        vehBaseObj.setAxels(axels);

                        string bodyStyleInd = Convert.ToString(dbReader.GetString(dbReader.GetOrdinal("BODY_STYLE_I")));
                        // The body style from this set decides the old vehicle type through
                        // setVehicleType.
                        setVehicleType(vehBaseObj, bodyStyleInd);

                        int seats = Convert.ToInt32(dbReader["SEATS_Q"]);
                        vehBaseObj.setSeats(seats);


                        int combAxels = Convert.ToInt32(dbReader["COMBINED_AXLES_Q"]);
                        vehBaseObj.setCombinedAxels(combAxels);


                        rowCount++;

                    }
                }


                // newVehDataFlag records whether the third set produced at least one row, and it
                // decides whether the fourth set is consulted.
                bool newVehDataFlag = false;
                if (dbReader.NextResult())
                {
                    while (dbReader != null && dbReader.Read())
                    {
                        newVehDataFlag = true;

                        // A NULL sticker year becomes ""; only the third set supplies it.
                        vehBaseObj.setStickerCCYY(dbReader["STKR_CCYY"] == DBNull.Value ? "" : dbReader["STKR_CCYY"].ToString());

                        int newvehId = dbReader.GetInt32(dbReader.GetOrdinal("VEH_ID"));

                        short wgtGroupNbr = dbReader.GetInt16(dbReader.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGroupNbr));

                        // FACTORY_M is read as decimal and widened to double, while PURCHASE_M is
                        // narrowed to float.
                        decimal factoryPrice = getDecimalValue(dbReader, "FACTORY_M");

                        vehBaseObj.setFactoryPrice((double)factoryPrice);

                        decimal purchasePrice = dbReader.GetDecimal(dbReader.GetOrdinal("PURCHASE_M"));
                        vehBaseObj.setPurchasePrice((float)purchasePrice);
                        DateTime invoiceDate = dbReader.GetDateTime(dbReader.GetOrdinal("PURCHASE_D"));
                        // The purchase date is stored without its time of day here, unlike in
                        // getVehicles.
                        vehBaseObj.setPurchaseDate(invoiceDate.Date);

                        DateTime outOfStateDate = dbReader["OUT_OF_STATE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dbReader["OUT_OF_STATE_DT"]);
                        vehBaseObj.setOutOfStateDate(outOfStateDate.Date);

                        // Calculate the Price in dollars
                        decimal evalPriceCad = 0;
                        Query localQuery = new Query();
                        localQuery.setInvoiceDate(invoiceDate);

                        evalPriceCad = purchasePrice;

                        vehBaseObj.setPurchasePriceCad((float)evalPriceCad);


                        // getIntValue reads gross weight in this set, where the other readers use
                        // GetInt32.
                        int grossWeight = getIntValue(dbReader, "GROSS_WEIGHT_Q");
                        vehBaseObj.setGrossWeight(grossWeight);



                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + newvehId
                            + " FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : " + invoiceDate
                            + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }

                // Fallback: the reader moves on only when the third set was empty or absent. If
                // the third set was absent, NextResult has already returned false, this second
                // call also returns false, and nothing more is read.
                if (!newVehDataFlag)
                {
                    if (dbReader.NextResult())
                    {
                        while (dbReader != null && dbReader.Read())
                        {
                            newVehDataFlag = true;
                            int newvehId = dbReader.GetInt32(dbReader.GetOrdinal("VEH_ID"));

                            short wgtGroupNbr = dbReader.GetInt16(dbReader.GetOrdinal("WEIGHT_GROUP_NBR"));
                            // Weight group, prices and gross weight from the fourth set fill the
                            // same fields the third set would have filled.
                            vehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGroupNbr));

                            decimal factoryPrice = getDecimalValue(dbReader, "FACTORY_M");

                            vehBaseObj.setFactoryPrice((double)factoryPrice);

                            decimal purchasePrice = dbReader.GetDecimal(dbReader.GetOrdinal("PURCHASE_M"));
                            vehBaseObj.setPurchasePrice((float)purchasePrice);
                            DateTime invoiceDate = dbReader.GetDateTime(dbReader.GetOrdinal("PURCHASE_D"));
                            vehBaseObj.setPurchaseDate(invoiceDate.Date);

                            DateTime outOfStateDate = dbReader["OUT_OF_STATE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dbReader["OUT_OF_STATE_DT"]);
                            vehBaseObj.setOutOfStateDate(outOfStateDate.Date);

                            // Calculate the Price in dollars
                            decimal evalPriceCad = 0;
                            Query localQuery = new Query();
                            localQuery.setInvoiceDate(invoiceDate);

                            evalPriceCad = purchasePrice;

                            vehBaseObj.setPurchasePriceCad((float)evalPriceCad);


                            int grossWeight = getIntValue(dbReader, "GROSS_WEIGHT_Q");
                            vehBaseObj.setGrossWeight(grossWeight);



                            logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + newvehId
                                + " FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : " + invoiceDate
                                + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                        }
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
                throw new Exception("Exception while executing the query :: " + ADX_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(dbReader, dbCmd, dbConn);
            }


            return vehBaseObj;
        }


        /// <summary>
        /// Writes one jurisdiction's correction or audit fee for the record's vehicles through
        /// INSERT_COR_VEH_FEE_E, using 21 slots built by hand. Nothing is returned; the
        /// affected-row count is only logged.
        /// </summary>
        public override void logVehicleErrorCorrectionAuditFee(VehicleFeeRecord record)
        {
            logger.Debug("<<<<<<0>>>>>>Vehicle Error Correction/Audit Fee:" + record);
            logger.Debug("Vehicle Error Correction/Audit Fee:" + record.toString());
            logger.Debug("ENTRY");
            logger.Debug("Error Correcttion/Audit FeeRecord --> " + record);

            Query query = record.getQuery();

            int rowCount = 0;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            try
            {

                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.StoredProcedure;
                dbCmd.CommandText = E_INSERTVEHICLE_ERR_CORRECTION_FEE;

                // 21 slots, created and added by loops that also use 21, so adding an argument
                // means changing the size and both loops.
                DbParameter[] parameters = new DbParameter[21];
                for (int i = 0; i < 21; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("in_carrAcctNbr");
                parameters[0].Value = query.getCarrierAccountNumber();
                parameters[1].ParameterName = getParameterString("in_fltNbr");
                // Fleet number, expiry year and month and supplement are narrowed to Int16. A
                // value above 32767 throws an OverflowException, reported as the generic
                // Exception; a year such as 2025 fits.
                parameters[1].Value = Convert.ToInt16(query.getFleetNumber());
                parameters[2].ParameterName = getParameterString("in_flt_expCCYY");
                parameters[2].Value = Convert.ToInt16(query.getRegYear());
                parameters[3].ParameterName = getParameterString("in_flt_expMM");
                parameters[3].Value = Convert.ToInt16(query.getRegMonth());
                parameters[4].ParameterName = getParameterString("in_suppNbr");
                parameters[4].Value = Convert.ToInt16(query.getSupplementNumber());
                parameters[5].ParameterName = getParameterString("in_vinlist");
                // All vehicle ids in the record are joined with '|' into one string, as in the
                // base-fee inserts.
                parameters[5].Value = getListAsString(record.getVehicleIds(), '|');
                parameters[6].ParameterName = getParameterString("in_juris");
                parameters[6].Value = record.getJurisdiction();
                parameters[7].ParameterName = getParameterString("in_irp_fee_m");
                // The fee amounts on the record are converted to decimal for the money parameters.
                parameters[7].Value = Convert.ToDecimal(record.getFeeAmount());
                parameters[8].ParameterName = getParameterString("in_veh_full_m");
                parameters[8].Value = Convert.ToDecimal(record.getVehFullAmount());
                parameters[9].ParameterName = getParameterString("in_credit_m");
                parameters[9].Value = Convert.ToDecimal(record.getCreditAmount());
                parameters[10].ParameterName = getParameterString("in_trailer_fee_f");
                // in_trailer_fee_f receives getTrailerFeeAmount(), which getVehicleFeeList fills
                // from the TRAILER_FEE_F string column.
                parameters[10].Value = record.getTrailerFeeAmount();
                parameters[11].ParameterName = getParameterString("in_permit_fee_m");
                parameters[11].Value = Convert.ToDecimal(record.getPermitFeeAmount());
                parameters[12].ParameterName = getParameterString("in_permit_crd_fee_m");
                parameters[12].Value = Convert.ToDecimal(record.getPermitCreditFeeAmount());
                parameters[13].ParameterName = getParameterString("in_advalorem_tax_m");
                parameters[13].Value = Convert.ToDecimal(record.getAdvanceTaxAmount());
                parameters[14].ParameterName = getParameterString("in_base_m");
                parameters[14].Value = Convert.ToDecimal(record.getBaseAmount());
                parameters[15].ParameterName = getParameterString("in_base_extra_m");
                parameters[15].Value = Convert.ToDecimal(record.getBaseExtraAmount());
                parameters[16].ParameterName = getParameterString("in_corUid");
                parameters[16].Value = query.getCorUid();
                parameters[17].ParameterName = getParameterString("in_last_updt_userid");
                parameters[17].Value = "FeeCalc";
                parameters[18].ParameterName = getParameterString("irp_fee_2nd_m");
                // The second IRP fee and the credit are bound without conversion, so SqlClient
                // infers their types from the values.
                parameters[18].Value = record.getIrpFeeSecondM();
                parameters[19].ParameterName = getParameterString("tag_credit_fee_m");
                parameters[19].Value = record.getrufCreditM();
                // OUT_SQLCODE is registered as an Int32 output but is not read after execution.
                parameters[20].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[20].DbType = DbType.Int32;
                parameters[20].Direction = System.Data.ParameterDirection.Output;

                for (int i = 0; i < 21; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }
                rowCount = dbCmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + rowCount);
            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + E_INSERTVEHICLE_ERR_CORRECTION_FEE);
            }
            finally
            {
                disConnect(null, dbCmd, dbConn);
            }
            logger.Debug(E_INSERTVEHICLE_ERR_CORRECTION_FEE + " :: " + rowCount);
            logger.Debug("EXIT");

        }

        /// <summary>
        /// Fills the plate return and claim receipt dates of vehiclebase from MCS_IR_VEH_REFUND_FEE
        /// for the query's fleet key and the given VIN. NULL dates become DateTime.MinValue. If no
        /// row matches, the object is left untouched, and with several rows the last one read wins.
        /// getVehicles calls it only in its DEV-related payment branch.
        /// </summary>
        public void getRefundDates(Query query, string vinid, VehicleBase vehiclebase)
        {
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();

            logger.Debug("getSupType --> ("
             + "accountNbr : " + accountNbr
             + " fleetNbr : " + fleetNbr
             + " flteetExpCCYY : " + flteetExpCCYY
             + " fleetExpMM : " + fleetExpMM
             + " supplementNbr : " + supplementNbr
             + ")");

            try
            {



                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 
                dbCmd = dbConn.CreateCommand();
                // A text command with six named parameters; the statement itself is the constant
                // GET_REFUND_DATE.
                dbCmd.CommandType = CommandType.Text;

                DbParameter[] parameters = null;
                int paramCount = 6;

                dbCmd.CommandText = GET_REFUND_DATE;
                parameters = new DbParameter[paramCount];

                for (int ii = 0; ii < paramCount; ii++)
                {
                    parameters[ii] = dbCmd.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[0].Value = accountNbr;
                parameters[1].ParameterName = getParameterString("FL_NBR");
                parameters[1].Value = fleetNbr;
                // Month is bound before year here. SqlClient binds text-command parameters by
                // name, so this array order does not matter.
                parameters[2].ParameterName = getParameterString("FL_EXP_MM");
                parameters[2].Value = fleetExpMM;
                parameters[3].ParameterName = getParameterString("FL_EXP_CCYY");
                parameters[3].Value = flteetExpCCYY;
                parameters[4].ParameterName = getParameterString("SUP_NBR");
                parameters[4].Value = supplementNbr;
                parameters[5].ParameterName = getParameterString("VIN_IND");
                // The VIN string is bound to @VIN_IND exactly as given, without trimming.
                parameters[5].Value = vinid;



                for (int ii = 0; ii < paramCount; ii++)
                {
                    dbCmd.Parameters.Add(parameters[ii]);
                }


                dbReader = dbCmd.ExecuteReader();
                while (dbReader.Read() && (dbReader != null))
                {
                    // Both dates are written on each row read, so with several rows the object
                    // ends up holding the last row's dates.
                    vehiclebase.setPlateReturnDate(dbReader["PLATE_RETURN_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dbReader["PLATE_RETURN_DT"]));
                    vehiclebase.setClaimReceiptDate(dbReader["CLAIM_RECEIPT_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dbReader["CLAIM_RECEIPT_DT"]));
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
                throw new Exception("Exception while executing the query :: " + GET_REFUND_DATE);
            }
            finally
            {
                disConnect(dbReader, dbCmd, dbConn);
            }


        }



        /// <summary>
        /// Returns one vehicle's fee records as a VehicleFeeList whose map is keyed by
        /// jurisdiction, reading E_VEHICLE_FEE_INFO with the query's correction uid. Only the audit
        /// or error-correction branch sets the procedure and the parameter array, and getVehicles
        /// calls this method only under that same condition. With no rows, the returned list holds
        /// an empty map.
        /// </summary>
        public override VehicleFeeList getVehicleFeeList(Query query, string vehId)
        {

            logger.Debug("ENTRY");

            VehicleFeeRecord vehicleFeeRecord = new VehicleFeeRecord();
            VehicleFeeList vehFeeList = new VehicleFeeList();

            Dictionary<string, VehicleFeeRecord> vehicleFeeMap = new Dictionary<string, VehicleFeeRecord>();

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;

            // Query the result set and assign values to VehicleFeeRecord object

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // The vehicle id string is parsed with Convert.ToInt32 before the try block, so a
            // non-numeric id throws a FormatException straight to the caller.
            int vId = Convert.ToInt32(vehId);

            logger.Debug("getVehicleFeeList --> ("
                + "accountNbr : " + accountNbr
                + " fleetNbr : " + fleetNbr
                + " flteetExpCCYY : " + flteetExpCCYY
                + " fleetExpMM : " + fleetExpMM
                + " supplementNbr : " + supplementNbr
                + " vehId " + vId + ")");
            try
            {

                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.StoredProcedure;
                int paramCount = 0;

                DbParameter[] parameters = null;


                // Eight slots: the fleet key, supplement, vehicle id, corUid and the Int32 output.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {

                    paramCount = 8;
                    dbCmd.CommandText = E_VEHICLE_FEE_INFO;
                    parameters = new DbParameter[paramCount];

                }

                for (int ii = 0; ii < paramCount; ii++)
                {
                    parameters[ii] = dbCmd.CreateParameter();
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
                parameters[5].ParameterName = getParameterString("vehId");
                parameters[5].Value = vId;

                // Same mode test as the one that sized the array, so slots 6 and 7 exist whenever
                // they are filled here.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    parameters[6].ParameterName = getParameterString("corUid");
                    parameters[6].Value = query.getCorUid();
                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = System.Data.ParameterDirection.Output;
                    parameters[7].DbType = System.Data.DbType.Int32;
                }



                for (int ii = 0; ii < paramCount; ii++)
                {
                    dbCmd.Parameters.Add(parameters[ii]);
                }

                dbReader = dbCmd.ExecuteReader();

                if (dbReader == null)
                {
                    throw new Exception("no Record found for query :" + query);
                }

                /*
                 * if more than one juris present in BaseFee table multiple acks were getting generated for some transactions
                */

                List<String> vehIdList = new List<String>();
                while (dbReader != null && dbReader.Read())
                {

                    // Each row becomes a new VehicleFeeRecord. The one created before the loop is
                    // only a starting value that is never stored.
                    vehicleFeeRecord = new VehicleFeeRecord();
                    int vehIdInt = dbReader.GetInt32(dbReader.GetOrdinal("VEH_ID"));

                    // vehIdList gathers the distinct VEH_ID values as strings, in first-seen
                    // order. Each record is handed the list as it stands when setVehicleIds is
                    // called.
                    if (!vehIdList.Contains((vehIdInt).ToString()))
                        vehIdList.Add((vehIdInt).ToString());

                    string jurisdiction = dbReader.GetString(dbReader.GetOrdinal("JURIS"));
                    vehicleFeeRecord.setJurisdiction(jurisdiction);

                    // TRAILER_FEE_F is a string column, kept on the record as its trailer fee
                    // amount.
                    string trailerFeeAmount = dbReader.GetString(dbReader.GetOrdinal("TRAILER_FEE_F"));
                    vehicleFeeRecord.setTrailerFeeAmount(trailerFeeAmount);

                    // The money columns are decimal in the database and converted to double on the
                    // record. Every one of them must be non-null.
                    double feeAmount = Convert.ToDouble(dbReader.GetDecimal(dbReader.GetOrdinal("IRP_FEE_M")));
                    vehicleFeeRecord.setFeeAmount(feeAmount);

                    double feeAmount2 = Convert.ToDouble(dbReader.GetDecimal(dbReader.GetOrdinal("IRP_FEE_2ND_M")));
                    vehicleFeeRecord.setFeeAmount2(feeAmount2);

                    double vehFull = Convert.ToDouble(dbReader.GetDecimal(dbReader.GetOrdinal("VEH_FULL_M")));
                    vehicleFeeRecord.setVehFullAmount(vehFull);

                    double creditAmount = Convert.ToDouble(dbReader.GetDecimal(dbReader.GetOrdinal("CREDIT_M")));
                    vehicleFeeRecord.setCreditAmount(creditAmount);

                    double permitFeeAmount = Convert.ToDouble(dbReader.GetDecimal(dbReader.GetOrdinal("PERMIT_FEE_M")));
                    vehicleFeeRecord.setPermitFeeAmount(permitFeeAmount);

                    double permitCreditFee = Convert.ToDouble(dbReader.GetDecimal(dbReader.GetOrdinal("PERMIT_CRD_FEE_M")));
                    vehicleFeeRecord.setPermitCreditFeeAmount(permitCreditFee);

                    double baseAmount = Convert.ToDouble(dbReader.GetDecimal(dbReader.GetOrdinal("BASE_M")));
                    vehicleFeeRecord.setBaseAmount(baseAmount);

                    double advTax = Convert.ToDouble(dbReader.GetDecimal(dbReader.GetOrdinal("ADVALOREM_TAX_M")));
                    vehicleFeeRecord.setAdvanceTaxAmount(advTax);

                    double baseExtra = Convert.ToDouble(dbReader.GetDecimal(dbReader.GetOrdinal("BASE_EXTRA_M")));
                    vehicleFeeRecord.setBaseExtraAmount(baseExtra);

                    vehicleFeeRecord.setVehicleIds(vehIdList);
                    // Each record carries the query that produced it, so later writes such as the
                    // correction fee insert can take the fleet key and correction uid from it.
                    vehicleFeeRecord.setQuery(query);


                    // Dictionary.Add throws an ArgumentException when a second row has the same
                    // JURIS, and that is reported as the generic Exception. The procedure must
                    // therefore return at most one row per jurisdiction for the vehicle.
                    vehicleFeeMap.Add(jurisdiction, vehicleFeeRecord);
                    logger.Debug("getVehicleFeeRecord -->  JURIS : " + jurisdiction
                       + " TRAILER_FEE_F : " + trailerFeeAmount
                       + " IRP_FEE_M : " + feeAmount
                       + " IRP_FEE_2ND_M : " + feeAmount2
                       + " VEH_FULL_M : " + vehFull
                       + " CREDIT_M : " + creditAmount
                       + " PERMIT_FEE_M : " + permitFeeAmount
                       + " PERMIT_CRD_FEE_M : " + permitCreditFee
                       + " BASE_M : " + baseAmount
                       + " ADVALOREM_TAX_M : " + advTax
                       + " BASE_EXTRA_M : " + baseExtra + ")");

                }

                logger.Debug("Vehicle Id :" + vehId + " vehicleFeeMap : " + vehicleFeeMap);

                // The map is attached only after all rows are read, so an exception before this
                // point means no list is returned at all.
                vehFeeList.setVehicleFeeMap(vehicleFeeMap);

            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.VEHICLE_FEE_INFO);
            }
            finally
            {
                disConnect(dbReader, dbCmd, dbConn);
            }


            return vehFeeList;

        }

        /// <summary>
        /// Stores one hand-calculation step for one jurisdiction and the record's vehicles through
        /// INSERTHANDCALC, returning the ExecuteNonQuery count. The record's log entries are
        /// flattened into four '|'-terminated strings: keys, values, sequence numbers and record
        /// types. Their segments line up by position.
        /// </summary>
        public int logHandcalc(HandCalcRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("HandCalcRecord --> " + record);
            Query query = record.getQuery();
            int rowCount = 0;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            try
            {
                dbConn = getDatabaseConnectionSql();    // always get the t-sql connection
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.StoredProcedure;
                dbCmd.CommandText = INSERTHANDCALC;

                // Fourteen slots, fixed by the array size and by both loops; nine take the key and
                // list values and one is the output.
                DbParameter[] parameters = new DbParameter[14];
                for (int i = 0; i < 14; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("queryId");
                parameters[0].Value = query.getQueryId();
                parameters[1].ParameterName = getParameterString("carrAcctNum");
                parameters[1].Value = query.getCarrierAccountNumber();
                parameters[2].ParameterName = getParameterString("fltNbr");
                // Fleet number, year, month, supplement and step are narrowed to Int16. A value
                // above 32767 throws an OverflowException.
                parameters[2].Value = Convert.ToInt16(query.getFleetNumber());
                parameters[3].ParameterName = getParameterString("fleetExpCCYY");
                parameters[3].Value = Convert.ToInt16(query.getRegYear());
                parameters[4].ParameterName = getParameterString("fleetExpMM");
                parameters[4].Value = Convert.ToInt16(query.getRegMonth());
                parameters[5].ParameterName = getParameterString("supNbr");
                parameters[5].Value = Convert.ToInt16(query.getSupplementNumber());
                parameters[6].ParameterName = getParameterString("step");
                parameters[6].Value = Convert.ToInt16(record.getStep());
                parameters[7].ParameterName = getParameterString("juris");
                parameters[7].Value = record.getJurisdiction();
                parameters[8].ParameterName = getParameterString("in_vinlist");
                parameters[8].Value = getListAsString(record.getVehicleIds(), '|');

                StringBuilder feeTypeBuffer = new StringBuilder();
                StringBuilder feeValBuffer = new StringBuilder();
                StringBuilder seqBuffer = new StringBuilder();
                StringBuilder recordTypeBuffer = new StringBuilder();

                // getRecordEntries must return a list; a null list fails at .Count and is reported
                // as the generic Exception.
                List<LogRecordEntry> recordEntries = record.getRecordEntries();
                LogRecordEntry entry = null;

                // Entries are processed in list order, and an empty list produces four empty
                // strings.
                for (int j = 0; j < recordEntries.Count; j++)
                {
                    entry = recordEntries[j];
                    String key = entry.getKey();
                    String value = entry.getValueAsString();
                    // For fuel-type keys ending in FUELTYPE or FUEL_TYPE, the values G, D and P
                    // are spelled out as Gas, Diesel and Propane. Other codes, and lower-case
                    // ones, pass through unchanged.
                    if (key != null && (key.EndsWith("FUELTYPE") || key.EndsWith("FUEL_TYPE")))
                    {
                        if (value != null)
                        {
                            if ("G".Equals(value))
                            {
                                value = "Gas";
                            }
                            else if ("D".Equals(value))
                            {
                                value = "Diesel";
                            }
                            else if ("P".Equals(value))
                            {
                                value = "Propane";
                            }
                        }
                    }
                    else if (key != null && (key.EndsWith("VEHICLETYPE") || key.EndsWith("VEHICLE_TYPE")))
                    {
                        if (value != null)
                        {
                            if ("TT".Equals(value))
                            {
                                value = "Tractor Trailer";
                            }
                            else if ("TR".Equals(value))
                            {
                                value = "Tractor";
                            }
                            else if ("TK".Equals(value))
                            {
                                value = "Truck";
                            }
                            else if ("BS".Equals(value) || "BU".Equals(value))
                            {
                                value = "Bus";
                            }
                        }
                    }
                    // Each entry appends one segment plus '|' to all four builders, after the last
                    // entry too, so every string ends with '|'. Example: entries (FUEL_TYPE, "D",
                    // 1, A) and (VEHICLE_TYPE, "TT", 2, B) give "FUEL_TYPE|VEHICLE_TYPE|",
                    // "Diesel|Tractor Trailer|", "1|2|" and "A|B|". A null key or value appends
                    // nothing before its '|'. A value that contains '|' adds an extra segment to
                    // the value list only.
                    feeTypeBuffer.Append(key).Append("|");
                    feeValBuffer.Append(value).Append("|");
                    seqBuffer.Append(entry.getSequenceNumber()).Append("|");
                    recordTypeBuffer.Append(entry.getRecordType()).Append("|");
                }

                logger.Debug("FeeTypeBuffer :: " + feeTypeBuffer);
                // The four strings are bound to in_typenamelist, in_tylevaluelist, in_sequencelist
                // and in_descriptionlist. The record types go into the description list.
                parameters[9].ParameterName = getParameterString("in_typenamelist");
                parameters[9].Value = feeTypeBuffer.ToString();
                parameters[10].ParameterName = getParameterString("in_tylevaluelist");
                parameters[10].Value = feeValBuffer.ToString();
                parameters[11].ParameterName = getParameterString("in_sequencelist");
                parameters[11].Value = seqBuffer.ToString();
                parameters[12].ParameterName = getParameterString("in_descriptionlist");
                parameters[12].Value = recordTypeBuffer.ToString();
                parameters[13].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[13].DbType = DbType.Int16;
                parameters[13].Direction = System.Data.ParameterDirection.Output;

                for (int j = 0; j < 14; j++)
                {
                    dbCmd.Parameters.Add(parameters[j]);
                }
                // The returned count follows SqlClient's rules for procedures and may be -1 when
                // the procedure turns row counts off.
                rowCount = dbCmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + rowCount);
            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + INSERTHANDCALC);
            }
            finally
            {
                disConnect(null, dbCmd, dbConn);
            }
            logger.Debug(INSERTHANDCALC + " :: " + rowCount);
            logger.Debug("EXIT");
            return rowCount;
        }

        /// <summary>
        /// Inserts one special-fee row for a vehicle, jurisdiction and fee type into
        /// MCS_IR_VEH_SPCL_FEES and returns the affected-row count, normally 1 on success. Nothing
        /// here checks for an existing row, so two calls for the same key issue two inserts.
        /// </summary>
        public override int logVehicleSpecialFee(Query query, int vehicleId, String jur, String feeType, double feeM, double creditM, double excessCreditM)
        {


            logger.Debug("Entering logVehicleSpecialFee()");
            logger.Debug("Account No.: " + query.getCarrierAccountNumber() + ", Fleet No.: " + query.getFleetNumber()
                + ", Reg Year: " + query.getRegYear() + ", Reg Month: " + query.getRegMonth()
                + ", Supp No.: " + query.getSupplementNumber() + ", Vehicle Id: " + vehicleId
                + ", Jur: " + jur + ", Fee Type: " + feeType
                + ", Fee M: " + feeM + ", Credit M: " + creditM);

            int rowCount = 0;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            try
            {
                dbConn = getDatabaseConnectionSql();    // always get the t-sql connection
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.Text;
                dbCmd.CommandText = INSERTVEHICLESPECIALFEE;

                // Twelve slots, one for each placeholder in INSERTVEHICLESPECIALFEE, bound by
                // name.
                DbParameter[] parameters = new DbParameter[12];
                for (int i = 0; i < 12; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = query.getCarrierAccountNumber();
                parameters[1].ParameterName = getParameterString("fltNbr");
                parameters[1].Value = query.getFleetNumber();
                parameters[2].ParameterName = getParameterString("fleetExpCCYY");
                parameters[2].Value = query.getRegYear();
                parameters[3].ParameterName = getParameterString("fleetExpMM");
                parameters[3].Value = query.getRegMonth();
                parameters[4].ParameterName = getParameterString("supNbr");
                parameters[4].Value = query.getSupplementNumber();
                parameters[5].ParameterName = getParameterString("vehicleId");
                parameters[5].Value = vehicleId;
                parameters[6].ParameterName = getParameterString("juris");
                parameters[6].Value = jur;
                parameters[7].ParameterName = getParameterString("feeType");
                parameters[7].Value = feeType;
                parameters[8].ParameterName = getParameterString("fee_m");
                // feeM and creditM are bound as doubles, and SqlClient infers the parameter type
                // from each value.
                parameters[8].Value = feeM;
                parameters[9].ParameterName = getParameterString("credit_m");
                parameters[9].Value = creditM;
                parameters[10].ParameterName = getParameterString("v_current_timestamp");
                // The timestamp is the application's local clock at bind time, not the database
                // server's clock.
                parameters[10].Value = DateTime.Now;
                parameters[11].ParameterName = getParameterString("lastUpdtUserId");
                parameters[11].Value = "FeeCalc";

                for (int i = 0; i < 12; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }
                rowCount = dbCmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + rowCount);
            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLESPECIALFEE);
            }
            finally
            {
                disConnect(null, dbCmd, dbConn);
            }

            logger.Debug(INSERTVEHICLESPECIALFEE + " :: " + rowCount);
            logger.Debug("Exiting logVehicleSpecialFee()");
            return rowCount;
        }
        /// <summary>
        /// Runs the INSERT ... SELECT that copies all original special fees of one vehicle into the
        /// COR table, as credits, under the query's correction uid. It returns nothing and discards
        /// the row count, so a call that finds no original rows looks the same to the caller as one
        /// that copied several. Running it twice copies the rows twice.
        /// </summary>
        public override void transferVehSpecialFeeForUndo(Query query, String vehId)
        {

            logger.Debug("ENTRY in transferVehSpecialFeeForUndo in DaoSql");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;

            try
            {

                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.Text;

                dbCmd.CommandText = EU_TRNASFER_VEHICLE_SPECIAL_FEE;
                DbParameter[] parameters = new DbParameter[7];

                for (int i = 0; i < 7; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[0].Value = query.getCarrierAccountNumber();
                parameters[1].ParameterName = getParameterString("FL_NBR");
                // Fleet number, year, month and supplement are narrowed to Int16. vehId is parsed
                // with Convert.ToInt32 inside the try block, so a non-numeric id is reported as
                // the generic Exception.
                parameters[1].Value = Convert.ToInt16(query.getFleetNumber());
                parameters[2].ParameterName = getParameterString("FL_EXP_CCYY");
                parameters[2].Value = Convert.ToInt16(query.getRegYear());
                parameters[3].ParameterName = getParameterString("FL_EXP_MM");
                parameters[3].Value = Convert.ToInt16(query.getRegMonth());
                parameters[4].ParameterName = getParameterString("SUP_NBR");
                parameters[4].Value = Convert.ToInt16(query.getSupplementNumber());
                parameters[5].ParameterName = getParameterString("COR_UID");
                parameters[5].Value = query.getCorUid();
                parameters[6].ParameterName = getParameterString("VEH_ID");
                parameters[6].Value = Convert.ToInt32(vehId);

                for (int i = 0; i < 7; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }

                // The whole copy is a single statement, so all of the vehicle's original rows are
                // inserted together or the statement fails as a whole.
                dbCmd.ExecuteNonQuery();

            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + EU_TRNASFER_VEHICLE_SPECIAL_FEE);
            }
            finally
            {
                disConnect(null, dbCmd, dbConn);
            }

            logger.Debug("EXIT  from transferVehSpecialFeeForUndo in DaoSql");


        }

        /// <summary>
        /// Correction counterpart of logVehicleSpecialFee. It inserts one row into
        /// MCS_IR_COR_VEH_SPCL_FEES with the query's correction uid and returns the affected-row
        /// count. Account, fleet and date values are bound as ints, without the Int16 narrowing
        /// used by the other correction writes.
        /// </summary>
        public override int logVehicleErrorCorrectionAuditSpecialFee(Query query, int vehicleId, String jur, String feeType, double feeM, double creditM)
        {


            logger.Debug("Entering logVehicleErrorCorrectionAuditSpecialFee()");
            logger.Debug("Account No.: " + query.getCarrierAccountNumber() + ", Fleet No.: " + query.getFleetNumber()
                + ", Reg Year: " + query.getRegYear() + ", Reg Month: " + query.getRegMonth()
                + ", Supp No.: " + query.getSupplementNumber() + ", Cor Uid: " + query.getCorUid() + " Vehicle Id: " + vehicleId
                + ", Jur: " + jur + ", Fee Type: " + feeType
                + ", Fee M: " + feeM + ", Credit M: " + creditM);

            int rowCount = 0;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            try
            {
                dbConn = getDatabaseConnectionSql();    // always get the t-sql connection
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.Text;
                dbCmd.CommandText = E_INSERTVEHICLESPECIALFEE;

                // Thirteen slots: the twelve of the plain special-fee insert plus in_corUid.
                DbParameter[] parameters = new DbParameter[13];
                for (int i = 0; i < 13; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = query.getCarrierAccountNumber();
                parameters[1].ParameterName = getParameterString("fltNbr");
                parameters[1].Value = query.getFleetNumber();
                parameters[2].ParameterName = getParameterString("fleetExpCCYY");
                parameters[2].Value = query.getRegYear();
                parameters[3].ParameterName = getParameterString("fleetExpMM");
                parameters[3].Value = query.getRegMonth();
                parameters[4].ParameterName = getParameterString("in_corUid");
                parameters[4].Value = query.getCorUid();
                parameters[5].ParameterName = getParameterString("supNbr");
                parameters[5].Value = query.getSupplementNumber();
                parameters[6].ParameterName = getParameterString("vehicleId");
                parameters[6].Value = vehicleId;
                parameters[7].ParameterName = getParameterString("juris");
                parameters[7].Value = jur;
                parameters[8].ParameterName = getParameterString("feeType");
                parameters[8].Value = feeType;
                parameters[9].ParameterName = getParameterString("fee_m");
                parameters[9].Value = feeM;
                parameters[10].ParameterName = getParameterString("credit_m");
                parameters[10].Value = creditM;
                parameters[11].ParameterName = getParameterString("v_current_timestamp");
                // As in the plain insert, the timestamp is the local application time at bind time
                // and the user id is "FeeCalc".
                parameters[11].Value = DateTime.Now;
                parameters[12].ParameterName = getParameterString("lastUpdtUserId");
                parameters[12].Value = "FeeCalc";

                for (int i = 0; i < 13; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }
                rowCount = dbCmd.ExecuteNonQuery();


                logger.Debug("Query Result = " + rowCount);
            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + E_INSERTVEHICLESPECIALFEE);
            }
            finally
            {
                disConnect(null, dbCmd, dbConn);
            }

            logger.Debug(E_INSERTVEHICLESPECIALFEE + " :: " + rowCount);
            logger.Debug("EXIT");
            return rowCount;
        }

        /// <summary>
        /// Returns how many COR special-fee rows match the full key (query, vehicle, jurisdiction
        /// and fee type) by running ExecuteScalar on a COUNT; 0 means none. The update and insert
        /// methods below use the same nine key values, so a caller can count first and then either
        /// add to the existing credit or insert a new row.
        /// </summary>
        public override int getCorVehSpecialFeesCount(Query query, VehicleBase vb, Jurisdiction juris, String feeType)
        {


            logger.Debug("Entering MCSFeeDriverDAOSql.getCorVehSpecialFeesCount()");
            logger.Debug("Account No.: " + query.getCarrierAccountNumber()
                + ", Fleet No.: " + query.getFleetNumber()
                + ", Reg Year: " + query.getRegYear()
                + ", Reg Month: " + query.getRegMonth()
                + ", Supp No.: " + query.getSupplementNumber()
                + ", Cor Uid: " + query.getCorUid()
                + " Vehicle Id: " + vb.getVehicleId()
                + ", Jur: " + juris.getJurisdiction()
                + ", Fee Type: " + feeType);

            int rowCount = 0;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;

            try
            {
                dbConn = getDatabaseConnectionSql();    // always get the t-sql connection
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.Text;
                dbCmd.CommandText = SQL_GET_COR_VEH_SPECIAL_FEES_COUNT;

                DbParameter[] parameters = new DbParameter[9];
                for (int i = 0; i < 9; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                // Each name is set on parameters[j] and the value on parameters[j++], so both land
                // in the same slot before j advances. Nine pairs fill the nine slots exactly.
                int j = 0;
                parameters[j].ParameterName = getParameterString("IN_AC_NO");
                parameters[j++].Value = query.getCarrierAccountNumber();
                parameters[j].ParameterName = getParameterString("IN_FL_NO");
                parameters[j++].Value = query.getFleetNumber();
                parameters[j].ParameterName = getParameterString("IN_FL_YY");
                parameters[j++].Value = query.getRegYear();
                parameters[j].ParameterName = getParameterString("IN_FL_MM");
                parameters[j++].Value = query.getRegMonth();
                parameters[j].ParameterName = getParameterString("IN_CORUID");
                parameters[j++].Value = query.getCorUid();
                parameters[j].ParameterName = getParameterString("IN_SUP_NO");
                parameters[j++].Value = query.getSupplementNumber();
                parameters[j].ParameterName = getParameterString("IN_VEH_ID");
                // The vehicle id is bound as the string held by VehicleBase, not parsed to an int.
                parameters[j++].Value = vb.getVehicleId();
                parameters[j].ParameterName = getParameterString("IN_JUR");
                // The jurisdiction code is taken from the Jurisdiction object, and the same getter
                // keys the update and insert below.
                parameters[j++].Value = juris.getJurisdiction();
                parameters[j].ParameterName = getParameterString("IN_FEE_TYPE");
                parameters[j++].Value = feeType;

                for (int i = 0; i < 9; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }
                // A COUNT without GROUP BY always returns one row, so ExecuteScalar yields a value
                // here and Convert.ToInt32 gives the count.
                rowCount = Convert.ToInt32(dbCmd.ExecuteScalar());

                logger.Debug("Query Result = " + rowCount);
            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + SQL_GET_COR_VEH_SPECIAL_FEES_COUNT);
            }
            finally
            {
                disConnect(null, dbCmd, dbConn);
            }

            logger.Debug(SQL_GET_COR_VEH_SPECIAL_FEES_COUNT + " :: " + rowCount);
            logger.Debug("Exiting MCSFeeDriverDAOSql.getCorVehSpecialFeesCount()");
            return rowCount;
        }

        /// <summary>
        /// Adds previousFee to CREDIT_M of the COR special-fee rows that match the nine-value key
        /// and returns how many rows changed. A result of 0 means no row matched and nothing was
        /// written. Example: an existing credit of 30 and a previousFee of 50 leave 80.
        /// </summary>
        public override int updateCorVehSpecialFeesForOriginalFees(Query query, VehicleBase vb, Jurisdiction juris, String feeType, decimal previousFee)
        {


            logger.Debug("Entering MCSFeeDriverDAOSql.updateCorVehSpecialFeesForOriginalFees()");
            logger.Debug("Account No.: " + query.getCarrierAccountNumber()
                + ", Fleet No.: " + query.getFleetNumber()
                + ", Reg Year: " + query.getRegYear()
                + ", Reg Month: " + query.getRegMonth()
                + ", Supp No.: " + query.getSupplementNumber()
                + ", Cor Uid: " + query.getCorUid()
                + " Vehicle Id: " + vb.getVehicleId()
                + ", Jur: " + juris.getJurisdiction()
                + ", Fee Type: " + feeType);

            int rowCount = 0;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;

            try
            {
                dbConn = getDatabaseConnectionSql();    // always get the t-sql connection
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.Text;
                dbCmd.CommandText = SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES;

                // Ten slots: the nine key values filled with the same j++ pattern as the count
                // query, plus the amount to add.
                DbParameter[] parameters = new DbParameter[10];
                for (int i = 0; i < 10; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                int j = 0;
                parameters[j].ParameterName = getParameterString("IN_AC_NO");
                parameters[j++].Value = query.getCarrierAccountNumber();
                parameters[j].ParameterName = getParameterString("IN_FL_NO");
                parameters[j++].Value = query.getFleetNumber();
                parameters[j].ParameterName = getParameterString("IN_FL_YY");
                parameters[j++].Value = query.getRegYear();
                parameters[j].ParameterName = getParameterString("IN_FL_MM");
                parameters[j++].Value = query.getRegMonth();
                parameters[j].ParameterName = getParameterString("IN_CORUID");
                parameters[j++].Value = query.getCorUid();
                parameters[j].ParameterName = getParameterString("IN_SUP_NO");
                parameters[j++].Value = query.getSupplementNumber();
                parameters[j].ParameterName = getParameterString("IN_VEH_ID");
                parameters[j++].Value = vb.getVehicleId();
                parameters[j].ParameterName = getParameterString("IN_JUR");
                parameters[j++].Value = juris.getJurisdiction();
                parameters[j].ParameterName = getParameterString("IN_FEE_TYPE");
                parameters[j++].Value = feeType;
                // The tenth slot carries previousFee as a decimal, which the statement adds to the
                // stored credit.
                parameters[j].ParameterName = getParameterString("v_previousFee");
                parameters[j++].Value = previousFee;

                for (int i = 0; i < 10; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }
                // The count returned tells the caller whether any row matched; a zero result
                // leaves the table unchanged.
                rowCount = dbCmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + rowCount);
            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES);
            }
            finally
            {
                disConnect(null, dbCmd, dbConn);
            }

            logger.Debug(SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES + " :: " + rowCount);
            logger.Debug("Exiting MCSFeeDriverDAOSql.updateCorVehSpecialFeesForOriginalFees()");
            return rowCount;
        }

        /// <summary>
        /// Inserts a COR special-fee row with IRP_FEE_M set to 0 and CREDIT_M set to previousFee,
        /// stamped with the local time and "FeeCalc", and returns the affected-row count.
        /// </summary>
        public override int insertCorVehSpecialFeesForOriginalFees(Query query, VehicleBase vb, Jurisdiction juris, String feeType, decimal previousFee)
        {


            logger.Debug("Entering MCSFeeDriverDAOSql.insertCorVehSpecialFeesForOriginalFees()");
            logger.Debug("Account No.: " + query.getCarrierAccountNumber()
                + ", Fleet No.: " + query.getFleetNumber()
                + ", Reg Year: " + query.getRegYear()
                + ", Reg Month: " + query.getRegMonth()
                + ", Supp No.: " + query.getSupplementNumber()
                + ", Cor Uid: " + query.getCorUid()
                + " Vehicle Id: " + vb.getVehicleId()
                + ", Jur: " + juris.getJurisdiction()
                + ", Fee Type: " + feeType);

            int rowCount = 0;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;

            try
            {
                dbConn = getDatabaseConnectionSql();    // always get the t-sql connection
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.Text;
                dbCmd.CommandText = SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES;

                // Thirteen slots: the nine key values, the fee, the credit, the timestamp and the
                // user id.
                DbParameter[] parameters = new DbParameter[13];
                for (int i = 0; i < 13; i++)
                {
                    parameters[i] = dbCmd.CreateParameter();
                }
                int j = 0;
                parameters[j].ParameterName = getParameterString("IN_AC_NO");
                parameters[j++].Value = query.getCarrierAccountNumber();
                parameters[j].ParameterName = getParameterString("IN_FL_NO");
                parameters[j++].Value = query.getFleetNumber();
                parameters[j].ParameterName = getParameterString("IN_FL_YY");
                parameters[j++].Value = query.getRegYear();
                parameters[j].ParameterName = getParameterString("IN_FL_MM");
                parameters[j++].Value = query.getRegMonth();
                parameters[j].ParameterName = getParameterString("IN_CORUID");
                parameters[j++].Value = query.getCorUid();
                parameters[j].ParameterName = getParameterString("IN_SUP_NO");
                parameters[j++].Value = query.getSupplementNumber();
                parameters[j].ParameterName = getParameterString("IN_VEH_ID");
                parameters[j++].Value = vb.getVehicleId();
                parameters[j].ParameterName = getParameterString("IN_JUR");
                parameters[j++].Value = juris.getJurisdiction();
                parameters[j].ParameterName = getParameterString("IN_FEE_TYPE");
                parameters[j++].Value = feeType;
                parameters[j].ParameterName = getParameterString("IN_IRP_FEE_M");
                // The IRP fee is bound as the int 0 for every row, and SqlClient types the
                // parameter from that value.
                parameters[j++].Value = 0;
                parameters[j].ParameterName = getParameterString("IN_PREVIOUS_FEE");
                // previousFee becomes the row's credit in full; no subtraction from an existing
                // amount happens here.
                parameters[j++].Value = previousFee;
                parameters[j].ParameterName = getParameterString("IN_LAST_UPD_TS");
                parameters[j++].Value = DateTime.Now;
                parameters[j].ParameterName = getParameterString("IN_LAST_UPD_USERID");
                parameters[j++].Value = "FeeCalc";

                for (int i = 0; i < 13; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }
                rowCount = dbCmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + rowCount);
            }
            catch (DbException dbEx)
            {
                logger.Error(dbEx.StackTrace);
                throw dbEx;
            }
            catch (Exception ex)
            {
                logger.Warn("Exception :: " + ex);
                throw new Exception("Exception while executing the query :: " + SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES);
            }
            finally
            {
                disConnect(null, dbCmd, dbConn);
            }

            logger.Debug(SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES + " :: " + rowCount);
            logger.Debug("Exiting MCSFeeDriverDAOSql.insertCorVehSpecialFeesForOriginalFees()");
            return rowCount;
        }
        /// <summary>
        /// Loads the current fleet's fee attributes into a FleetFee for the query's fleet key.
        /// Audit and error correction add the correction uid and use the CHC-specific procedure for
        /// change-carrier-type supplements; both branches bind the same seven slots and differ only
        /// in procedure name. When the row's supplement type is CHC, the old fleet is read through
        /// getOldFleetForCHC. After the reader is closed, however, an old fleet already on the
        /// query replaces it.
        /// </summary>
        public override FleetFee getFleetFee(Query query)
        {

            logger.Debug("ENTRY");

            FleetFee fltFeeObj = new FleetFee();
            FleetBase fltObj = new FleetBase();

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;

            int acct_nbr = -1;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // The correction uid is read into an int. It is bound only in audit or error
            // correction.
            int corUid = query.getCorUid();

            logger.Debug("getFleetFee --> ("
             + "accountNbr : " + accountNbr
             + " fleetNbr : " + fleetNbr
             + " flteetExpCCYY : " + flteetExpCCYY
             + " fleetExpMM : " + fleetExpMM
             + " supplementNbr : " + supplementNbr
             + ")");

            try
            {



                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.StoredProcedure;

                DbParameter[] parameters = null;
                int paramCount = 0;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {

                    // The two audit branches set the same slot count and differ only in
                    // CommandText.
                    if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        paramCount = 7;
                        dbCmd.CommandText = E_FLEET_FEE_INFO_CHC;
                        parameters = new DbParameter[paramCount];

                    }

                    else
                    {
                        paramCount = 7;
                        dbCmd.CommandText = E_FLEET_FEE_INFO;
                        parameters = new DbParameter[paramCount];
                    }


                }
                else
                {

                    // Regular runs use six slots: the fleet key, the supplement and the output.
                    paramCount = 6;
                    dbCmd.CommandText = FLEET_FEE_INFO;
                    parameters = new DbParameter[paramCount];
                }

                for (int i = 0; i < paramCount; i++)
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

                // The nested test mirrors the one above, so slot 5 holds corUid and slot 6 the
                // output whenever seven slots exist.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {
                    if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        parameters[5].ParameterName = getParameterString("corUid");
                        parameters[5].Value = corUid;
                        parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                        parameters[6].Direction = System.Data.ParameterDirection.Output;
                        parameters[6].DbType = System.Data.DbType.Int32;

                    }

                    else
                    {

                        parameters[5].ParameterName = getParameterString("corUid");
                        parameters[5].Value = corUid;
                        parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                        parameters[6].Direction = System.Data.ParameterDirection.Output;
                        parameters[6].DbType = System.Data.DbType.Int32;

                    }

                }
                else
                {
                    parameters[5].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[5].Direction = System.Data.ParameterDirection.Output;
                    parameters[5].DbType = System.Data.DbType.Int32;

                }

                for (int i = 0; i < paramCount; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }

                dbReader = dbCmd.ExecuteReader();

                // All rows write into the one FleetBase, so the last row wins. With no row,
                // setNewFleet and setSupplementType are never called, and the FleetFee comes back
                // without a new fleet.
                while (dbReader != null && dbReader.Read())
                {

                    string carrierTypeInd = dbReader.GetString(dbReader.GetOrdinal("FLT_CARRIER_TYPE_I"));
                    fltObj.setCarrierType(carrierTypeInd);

                    string commodityClassInd = dbReader.GetString(dbReader.GetOrdinal("COMMODITY_CLASS_I"));
                    fltObj.setCommadityClass(commodityClassInd);
                    DateTime effDt = dbReader.GetDateTime(dbReader.GetOrdinal("SUPP_EFF_D"));
                    fltObj.setEffectiveDate(effDt);

                    // FL_EFF_DT is read only when the result includes the column; otherwise
                    // FleetEffectiveDate keeps its default.
                    if (checkIfExists(dbReader, "FL_EFF_DT"))
                        fltObj.FleetEffectiveDate = dbReader.GetDateTime(dbReader.GetOrdinal("FL_EFF_DT"));

                    string wyIntraStF = dbReader.GetString(dbReader.GetOrdinal("WY_INTRA_ST_F"));
                    fltObj.setWyIntraStF(wyIntraStF);
                    string mailF = dbReader.GetString(dbReader.GetOrdinal("MAIL_F"));
                    // MAIL_F is stored as the shipping override flag.
                    fltObj.setShippingOverrideF(mailF);
                    // Expiry month and year come from the query, not the result, and total travel
                    // starts at 0.
                    fltObj.setFleetExpiryMonth(query.getRegMonth());
                    fltObj.setFleetExpiryYear(query.getRegYear());
                    fltObj.setTotalTravel(0);

                    fltObj.setFleetNumber(fleetNbr);
                    string suppInd = dbReader.GetString(dbReader.GetOrdinal("SUPP_TYPE_I"));
                    fltObj.CMVFleetType = dbReader.GetString(dbReader.GetOrdinal("CMV_FL_TYPE"));
                    fltObj.CustomHarvester = dbReader.GetString(dbReader.GetOrdinal("CUSTOM_HARVEST_F"));
                    fltObj.CMVFeeExempt = dbReader.GetString(dbReader.GetOrdinal("CMV_FEE_EXEMPT_F"));
                    fltFeeObj.setSupplementType(suppInd);
                    fltFeeObj.setNewFleet(fltObj);

                    // The CMV discount percentage and tier size go through getIntValue, while the
                    // discount availability flag must be a non-null string.
                    fltObj.DiscountedCMVPerc = getIntValue(dbReader, "CMV_DISC_PERC");
                    fltObj.IsDiscountedCMV = dbReader.GetString(dbReader.GetOrdinal("IS_CMV_DISC_AVAILABLE"));
                    fltObj.TierSize = getIntValue(dbReader, "TIER_SIZE");


                    logger.Debug("getFleetFee --> ("
                     + " FLT_CARRIER_TYPE_I : " + carrierTypeInd
                     + " COMMODITY_CLASS_I : " + commodityClassInd
                     + " SUPP_EFF_D : " + effDt
                     + " SUPP_TYPE_I : " + suppInd
                     + " FLT_NBR : " + fleetNbr
                     + " WY_INTRA_ST_F : " + wyIntraStF + ")");

                    // Compared case-sensitively with CHANGE_CARRIER_TYPE. getOldFleetForCHC runs
                    // its own query while this reader is still open.
                    if (suppInd.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        fltFeeObj.setOldFleet(getOldFleetForCHC(query));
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
                throw new Exception("Exception while executing the query :: " + FLEET_FEE_INFO);
            }
            finally
            {
                disConnect(dbReader, dbCmd, dbConn);
            }
            // This runs after the finally block, so an old fleet on the query always takes
            // precedence over the one loaded for CHC.
            if (query != null && query.getOldFleetBase() != null)
                fltFeeObj.setOldFleet(query.getOldFleetBase());

            return fltFeeObj;
        }


        /// <summary>
        /// Reads the carrier type, commodity class and related settings a fleet had before a
        /// change-carrier-type supplement, from the OLD_* columns returned by the procedures named
        /// in MCSFeeDriverDAOSql. Audit and error correction pass corUid in a seventh slot. Unlike
        /// getOldFleetFee, it leaves expiry month, year and supplement number unset. The last row
        /// wins, and an empty result returns a FleetBase with only its defaults.
        /// </summary>
        public override FleetBase getOldFleetForCHC(Query query)
        {

            logger.Debug("ENTRY");

            FleetBase oldFltBase = new FleetBase();

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            int corUid = query.getCorUid();

            logger.Debug("getOldFleetForCHC --> ("
             + "accountNbr : " + accountNbr
             + " fleetNbr : " + fleetNbr
             + " flteetExpCCYY : " + flteetExpCCYY
             + " fleetExpMM : " + fleetExpMM
             + " supplementNbr : " + supplementNbr
             + ")");

            try
            {



                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 
                dbCmd = dbConn.CreateCommand();
                dbCmd.CommandType = CommandType.StoredProcedure;


                DbParameter[] parameters = null;
                int paramCount = 0;

                // Seven slots with corUid in audit or error correction, six otherwise, mirroring
                // getFleetFee's regular layout.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {

                    paramCount = 7;
                    dbCmd.CommandText = MCSFeeDriverDAOSql.E_OLD_FLEET_INFO_CHC;
                    parameters = new DbParameter[paramCount];
                }
                else
                {

                    paramCount = 6;
                    dbCmd.CommandText = MCSFeeDriverDAOSql.OLD_FLEET_INFO_CHC;
                    parameters = new DbParameter[paramCount];
                }

                for (int i = 0; i < paramCount; i++)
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
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                {

                    parameters[5].ParameterName = getParameterString("corUid");
                    parameters[5].Value = corUid;
                    parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[6].Direction = System.Data.ParameterDirection.Output;
                    parameters[6].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parameters[5].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[5].Direction = System.Data.ParameterDirection.Output;
                    parameters[5].DbType = System.Data.DbType.Int32;
                }

                for (int i = 0; i < paramCount; i++)
                {
                    dbCmd.Parameters.Add(parameters[i]);
                }

                dbReader = dbCmd.ExecuteReader();

                while (dbReader != null && dbReader.Read())
                {

                    // The old carrier type and commodity class come from columns prefixed OLD_, so
                    // the new and old fleets can be read from separate procedures without
                    // clashing.
                    string oldCarrInd = dbReader.GetString(dbReader.GetOrdinal("OLD_CARRIER_TYPE_I"));
                    oldFltBase.setCarrierType(oldCarrInd);

                    string oldcommInd = dbReader.GetString(dbReader.GetOrdinal("OLD_COMMDT_CLASS_I"));
                    oldFltBase.setCommadityClass(oldcommInd);

                    DateTime effDt = dbReader.GetDateTime(dbReader.GetOrdinal("SUPP_EFF_D"));
                    oldFltBase.setEffectiveDate(effDt);


                    // Convert.ToString on the boxed value turns a NULL WY_INTRA_ST_F into an empty
                    // string instead of throwing.
                    oldFltBase.setWyIntraStF(Convert.ToString(dbReader["WY_INTRA_ST_F"]));

                    oldFltBase.setTotalTravel(0);
                    oldFltBase.setFleetNumber(fleetNbr);

                    // CMV_DISC_PERC is read with GetInt32 here, so it must be a non-null int.
                    oldFltBase.DiscountedCMVPerc = dbReader.GetInt32(dbReader.GetOrdinal("CMV_DISC_PERC"));
                    oldFltBase.IsDiscountedCMV = dbReader.GetString(dbReader.GetOrdinal("IS_CMV_DISC_AVAILABLE"));
                    oldFltBase.CMVFeeExempt = dbReader.GetString(dbReader.GetOrdinal("CMV_FEE_EXEMPT_F"));
                    string suppInd = dbReader.GetString(dbReader.GetOrdinal("SUPP_TYPE_I"));
                    oldFltBase.CMVFleetType = dbReader.GetString(dbReader.GetOrdinal("CMV_FL_TYPE"));
                    // FL_EFF_DT is optional here too, guarded by checkIfExists.
                    if (checkIfExists(dbReader, "FL_EFF_DT"))
                        oldFltBase.FleetEffectiveDate = dbReader.GetDateTime(dbReader.GetOrdinal("FL_EFF_DT"));

                    logger.Debug("getOldFleetForCHC --> ("
                        + " OLD_CARRIER_TYPE_I : " + oldCarrInd
                        + " OLD_COMMDT_CLASS_I : " + oldcommInd
                        + " FLT_NBR : " + fleetNbr
                        + " SUPP_EFF_D : " + effDt
                        + ")");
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
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.OLD_FLEET_INFO_CHC);
            }
            finally
            {
                disConnect(dbReader, dbCmd, dbConn);
            }


            return oldFltBase;
        }

        /// <summary>
        /// Reads fleet attributes for any fleet key through the plain fleet procedure, whatever the
        /// fee computation type, and stamps the key values onto the returned FleetBase. The last
        /// row wins, and an empty result returns a FleetBase holding only its defaults.
        /// </summary>
        public override FleetBase getOldFleetFee(int acNbr, int fltNbr, int expMM, int expCCYY, int supNbr)
        {
            logger.Debug("ENTRY");

            FleetBase oldFltBase = new FleetBase();

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dbReader = null;
            logger.Debug("getOldFleetFee input  --> (" +
                "XFR_FRM_ACCT_NBR : " + acNbr
                + " XFR_FRM_FLT_NBR : " + fltNbr
                + " XFR_FRM_FLT_CCYY : " + expCCYY
                + " XFR_FRM_FLT_MM : " + expMM
                + " XFR_FRM_SUPP_NBR : " + supNbr
                + ")");

            try
            {



                dbConn = getDatabaseConnectionSql();	// always get the t-sql connection 
                dbCmd = dbConn.CreateCommand();
                // Always FLEET_FEE_INFO with six slots and no correction uid.
                dbCmd.CommandText = FLEET_FEE_INFO;
                dbCmd.CommandType = CommandType.StoredProcedure;
                DbParameter[] parameters = new DbParameter[6];

                for (int j = 0; j < 6; j++)
                {
                    parameters[j] = dbCmd.CreateParameter();
                }
                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = acNbr;
                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = fltNbr;
                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = expMM;
                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = expCCYY;
                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = supNbr;
                parameters[5].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[5].Direction = System.Data.ParameterDirection.Output;
                parameters[5].DbType = System.Data.DbType.Int32;
                for (int i = 0; i < 6; i++)
                    dbCmd.Parameters.Add(parameters[i]);

                // The same procedure getFleetFee uses for regular runs, so the columns read below
                // match its new-fleet mapping.
                dbReader = dbCmd.ExecuteReader();

                while (dbReader != null && dbReader.Read())
                {

                    string carType = dbReader.GetString(dbReader.GetOrdinal("FLT_CARRIER_TYPE_I"));
                    oldFltBase.setCarrierType(carType);

                    string commInd = dbReader.GetString(dbReader.GetOrdinal("COMMODITY_CLASS_I"));
                    oldFltBase.setCommadityClass(commInd);
                    DateTime effDate = dbReader.GetDateTime(dbReader.GetOrdinal("SUPP_EFF_D"));
                    oldFltBase.setEffectiveDate(effDate);

                    string wyIntraStF = dbReader.GetString(dbReader.GetOrdinal("WY_INTRA_ST_F"));
                    oldFltBase.setWyIntraStF(wyIntraStF);

                    oldFltBase.setTotalTravel(0);
                    oldFltBase.setFleetNumber(fltNbr);
                    // Expiry and supplement values come from the arguments, not from the result
                    // set.
                    oldFltBase.setFleetExpiryYear(expCCYY);
                    oldFltBase.setFleetExpiryMonth(expMM);
                    oldFltBase.setSupplementNumber(supNbr);
                    // CMV_DISC_PERC must be a non-null int here, read with GetInt32.
                    oldFltBase.DiscountedCMVPerc = dbReader.GetInt32(dbReader.GetOrdinal("CMV_DISC_PERC"));
                    oldFltBase.IsDiscountedCMV = dbReader.GetString(dbReader.GetOrdinal("IS_CMV_DISC_AVAILABLE"));
                    string suppInd = dbReader.GetString(dbReader.GetOrdinal("SUPP_TYPE_I"));
                    oldFltBase.CMVFleetType = dbReader.GetString(dbReader.GetOrdinal("CMV_FL_TYPE"));


                    // FL_EFF_DT is read only when present, as in the other fleet readers.
                    if (checkIfExists(dbReader, "FL_EFF_DT"))
                        oldFltBase.FleetEffectiveDate = dbReader.GetDateTime(dbReader.GetOrdinal("FL_EFF_DT"));
                    logger.Debug("getOldFleetFee -->  (" +
                        " XFR_FRM_ACCT_NBR : " + acNbr
                        + " XFR_FRM_FLT_NBR : " + fltNbr
                        + " XFR_FRM_FLT_CCYY : " + expCCYY
                        + " XFR_FRM_FLT_MM : " + expMM
                        + " XFR_FRM_SUPP_NBR : " + supNbr
                        + " FLT_CARRIER_TYPE_I : " + carType
                        + " COMMODITY_CLASS_I : " + commInd
                        + " SUPP_EFF_D : " + effDate
                        + " WY_INTRA_ST_F : " + wyIntraStF + ")");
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
                throw new Exception("Exception while executing the query :: " + FLEET_FEE_INFO);
            }
            finally
            {
                disConnect(dbReader, dbCmd, dbConn);
            }
            logger.Debug("getOldFleetFee Before return --> oldFleetBase : " + oldFltBase);
            return oldFltBase;
        }


        /// <summary>
        /// Maps a body style code onto VehicleBase. VehicleTypes.WR and VehicleTypes.SM, compared
        /// ignoring case, both become LIGHT_TRUCK and set IsWrecker or IsSpecialMobile
        /// respectively. Any other code is stored as the vehicle type unchanged. The flags are only
        /// ever set to true here, never cleared.
        /// </summary>
        protected override void setVehicleType(VehicleBase vehBaseObj, String vehType)
        {
            if (StringUtils.equalsIgnoreCase(vehType, VehicleTypes.WR))
            {
                vehBaseObj.setVehicleType(VehicleTypes.LIGHT_TRUCK);
                vehBaseObj.IsWrecker = true;
            }
            else if (StringUtils.equalsIgnoreCase(vehType, VehicleTypes.SM))
            {
                vehBaseObj.setVehicleType(VehicleTypes.LIGHT_TRUCK);
                vehBaseObj.IsSpecialMobile = true;
            }
            else
            {
                // Every code other than the two matched above passes through as the vehicle type
                // without any check against a known list.
                vehBaseObj.setVehicleType(vehType);
            }
        }
    }
}
