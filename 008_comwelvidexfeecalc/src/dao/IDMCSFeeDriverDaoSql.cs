/*
 * Reads and writes fleet and per-vehicle fee data for the fee calculation by overriding methods
 * inherited from WVMCSFeeDriverDaoSql. Each method opens its own connection with
 * getDatabaseConnectionSql and builds one command, either a stored procedure whose name carries
 * the SCHEMA_TRANS prefix or parameterized text SQL. It binds values under names produced by
 * getParameterString, runs the command and hands the reader, command and connection to disConnect
 * in a finally block. getFleetFee picks one of three read procedures from the query's fee
 * computation type and supplement type. The two log methods write rounded amounts, the getTotalVeh
 * methods read one net amount per vehicle and the two update methods store a consumed county
 * credit. Apart from the static logger and statement strings there is no shared state, so the
 * calls do not depend on one another's order.
 */
using System;
using System.Data;
using System.Data.Common;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;

/// <summary>
/// This class extends the IRP dao and exposes methods specific to IDMCS.
/// </summary>
namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// Every override follows the same shape: the connection, command and reader are declared as
    /// null before the try so that finally can release whatever was created, even when creation
    /// fails part way.
    /// </summary>
    public class IDMCSFeeDriverDaoSql : WVMCSFeeDriverDaoSql
    {
        // Declaration Section
        // =========================
        // DB2 Stored Procedures
        private static readonly ILog logger = LogFactory.GetLogger(typeof (IDMCSFeeDriverDaoSql));

        /// <summary>
        /// Read procedure used by getFleetFee only when the computation type is audit or error
        /// correction and the supplement type is change carrier type; it takes seven parameters,
        /// including corUid.
        /// </summary>
        private static string E_FLEET_FEE_INFO_CHC = BasicDao.SCHEMA_TRANS + ".GETFLEETFEE_E_CHC";

        /// <summary>
        /// Read procedure for audit or error-correction computations with any other supplement
        /// type; its parameter list is the same as the change-carrier variant.
        /// </summary>
        private static string E_FLEET_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETFLEETFEE_E";

        /// <summary>
        /// Default read procedure for every other computation type; it takes six parameters and no
        /// corUid. Its name is also the one quoted in getFleetFee's wrapped exception message.
        /// </summary>
        private static string FLEET_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETFLEETFEE";

        /// <summary>
        /// Insert procedure called by logVehicleBaseFee with 22 parameters in a fixed order.
        /// </summary>
        private static string INSERTVEHICLEBASEFEE = BasicDao.SCHEMA_TRANS + ".INSERTVEHICLEBASEFEE";

        /// <summary>
        /// Insert procedure for corrected records, called by logVehicleCorBaseFee with 23
        /// parameters, including COR_UID.
        /// </summary>
        private static string INSERTVEHICLECORBASEFEE = BasicDao.SCHEMA_TRANS +
                                                        ".INSERTVEHICLECORBASEFEE";

        /// <summary>
        /// Text query for getBaseJurFeeCompDate; the \r\n pieces are only whitespace. Each @
        /// placeholder matches one name passed to getParameterString there, so renaming one side
        /// without the other breaks the binding.
        /// </summary>
        private static string SQL_GET_BASE_JUR_FEE_COMP_DATE = "SELECT REG_SMART_DT\r\n" +
                                                               "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP\r\n" +
                                                               "WHERE  ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                                                               "       AND FL_NBR = @FL_NBR\r\n" +
                                                               "       AND FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
                                                               "       AND FL_EXP_MM = @FL_EXP_MM\r\n" +
                                                               "       AND SUP_NBR = @SUP_NBR";


        /// <summary>
        /// Builds a FleetFee from the row(s) returned by one of the three read procedures. The
        /// query supplies the five-part key (account, fleet, expiry year and month, supplement
        /// number) plus corUid. Each row overwrites fields on the same newFleet object, so with
        /// several rows the last row's values remain. If no row comes back, setNewFleet and
        /// setSupplementType are never called and the returned FleetFee carries only what its
        /// constructor set. After the database work, an old fleet already held by the query
        /// replaces any old fleet loaded here.
        /// </summary>
        public override FleetFee getFleetFee(Query query)
        {
            logger.Debug("ENTRY");


            // Both objects are created before the try so that the method can still return fleetFee
            // after finally has released the database resources.
            FleetFee fleetFee = new FleetFee();
            FleetBase newFleet = new FleetBase();
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            int code = -1;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int fleetExpYear = query.getRegYear();

            int fleetExpMonth = query.getRegMonth();

            int supNbr = query.getSupplementNumber();

            // corUid is read on every path but bound only on the audit and error-correction paths
            // below.
            int corUid = query.getCorUid();


            logger.Debug("getFleetFee --> " +
                         "(accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr +
                         " flteetExpCCYY : " + fleetExpYear + " fleetExpMM : " + fleetExpMonth +
                         " supplementNbr : " + supNbr + ")");
            try
            {
                // Each call gets its own connection; nothing is reused between calls, and
                // disConnect in finally is the only release.
                connection = getDatabaseConnectionSql();

                command = connection.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                DbParameter[] paramList = null;
                int paramLenth = 0;
                // The case-insensitive match on audit or error correction selects a seven-slot
                // list (corUid plus OUT_SQLCODE); anything else selects six slots. The inner
                // change-carrier test changes only CommandText, because both audit procedures
                // share the same parameter shape.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
                {
                    if (StringUtils.equalsIgnoreCase(query.getSupplementType(),
                        SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        // For example, a query of type audit with a change-carrier supplement
                        // lands here: seven slots and E_FLEET_FEE_INFO_CHC.
                        paramLenth = 7;
                        command.CommandText = E_FLEET_FEE_INFO_CHC;
                        paramList = new DbParameter[paramLenth];
                    }
                    else
                    {
                        paramLenth = 7;
                        command.CommandText = E_FLEET_FEE_INFO;
                        paramList = new DbParameter[paramLenth];
                    }
                }
                else
                {
                    // Non-audit path: six slots, so index 5 is the last one and is later given to
                    // OUT_SQLCODE instead of corUid.
                    paramLenth = 6;
                    command.CommandText = FLEET_FEE_INFO;
                    paramList = new DbParameter[paramLenth];
                }
                // Every slot is created before any is named, because the assignments below address
                // slots by fixed index and would hit null entries otherwise.
                for (int i = 0; i < paramLenth; i++)
                {
                    paramList[i] = command.CreateParameter();
                }

                // Slots 0 to 4 are the same for all three procedures. Month is placed before year
                // here, whereas the insert procedures below take year before month.
                paramList[0].ParameterName = getParameterString("carrAcctNum");
                paramList[0].Value = accountNbr;
                paramList[1].ParameterName = getParameterString("fleetNum");
                paramList[1].Value = fleetNbr;
                paramList[2].ParameterName = getParameterString("fleetMonth");
                paramList[2].Value = fleetExpMonth;
                paramList[3].ParameterName = getParameterString("fleetCCYY");
                paramList[3].Value = fleetExpYear;
                paramList[4].ParameterName = getParameterString("suppNum");
                paramList[4].Value = supNbr;



                // This repeats the test at the top with the same getters, so it picks the same
                // branch and the indexes used here always exist in the array sized there. If one
                // test is edited, the other must change with it, or slot 6 would fall outside a
                // six-slot array.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
                {
                    if (StringUtils.equalsIgnoreCase(query.getSupplementType(),
                        SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        paramList[5].ParameterName = getParameterString("corUid");
                        paramList[5].Value = corUid;
                        // The output code is typed Int32 and sits last in the seven-slot list; no
                        // input value is set for it.
                        paramList[6].ParameterName = getParameterString("OUT_SQLCODE");
                        paramList[6].Direction = ParameterDirection.Output;
                        paramList[6].DbType = DbType.Int32;
                    }
                    else
                    {
                        paramList[5].ParameterName = getParameterString("corUid");
                        paramList[5].Value = corUid;
                        paramList[6].ParameterName = getParameterString("OUT_SQLCODE");
                        paramList[6].Direction = ParameterDirection.Output;
                        paramList[6].DbType = DbType.Int32;
                    }
                }
                else
                {
                    // In the six-slot layout the output code moves up to index 5, directly after
                    // the supplement number.
                    paramList[5].ParameterName = getParameterString("OUT_SQLCODE");
                    paramList[5].Direction = ParameterDirection.Output;
                    paramList[5].DbType = DbType.Int32;
                }

                // Parameters are added in slot order, so the final order of the collection is the
                // index order assigned above.
                for (int i = 0; i < paramLenth; i++)
                {
                    command.Parameters.Add(paramList[i]);
                }




                // The procedure's result set is read through the reader; the output parameter is
                // not read in this method.
                rs = command.ExecuteReader();

                // The null check only guards the loop; an empty result set simply skips it and
                // leaves newFleet detached from fleetFee.
                while (rs != null && rs.Read())
                {
                    var carrierType = rs.GetString(rs.GetOrdinal("FLT_CARRIER_TYPE_I" /* tractor/Truck */));
                    newFleet.setCarrierType(carrierType);
                    var commodityClass = rs.GetString(rs.GetOrdinal("COMMODITY_CLASS_I"));
                    newFleet.setCommadityClass(commodityClass);
                    var effectiveDate = rs.GetDateTime(rs.GetOrdinal("SUPP_EFF_D"));
                    newFleet.setEffectiveDate(effectiveDate);
                    // FL_EFF_DT is only read when the result set has that column, so procedures
                    // that don't return it still work; otherwise FleetEffectiveDate keeps its
                    // default.
                    if (checkIfExists(rs, "FL_EFF_DT"))
                    {
                        newFleet.FleetEffectiveDate = rs.GetDateTime(rs.GetOrdinal("FL_EFF_DT"));
                    }

                    // These columns are read with GetString, which throws on a database NULL; the
                    // generic catch below then turns that into the wrapped exception.
                    var wyIntraStF = rs.GetString(rs.GetOrdinal("WY_INTRA_ST_F"));
                    newFleet.setWyIntraStF(wyIntraStF);
                    var shippingOverrideF = rs.GetString(rs.GetOrdinal("MAIL_F"));
                    newFleet.setShippingOverrideF(shippingOverrideF);

                    // Expiry month, year and fleet number come from the query, not from the row,
                    // so they match the key that was sent.
                    newFleet.setFleetExpiryMonth(query.getRegMonth());
                    newFleet.setFleetExpiryYear(query.getRegYear());
                    // Total travel is always reset to 0 here; no travel figure is taken from the
                    // result set.
                    newFleet.setTotalTravel(0);
                    newFleet.setFleetNumber(fleetNbr);

                    var supplementType = rs.GetString(rs.GetOrdinal("SUPP_TYPE_I"));


                    // CMV fleet type, custom harvester and fee-exempt flags are copied as raw
                    // strings, with no conversion.
                    newFleet.CMVFleetType = rs.GetString(rs.GetOrdinal("CMV_FL_TYPE"));
                    newFleet.CustomHarvester = rs.GetString(rs.GetOrdinal("CUSTOM_HARVEST_F"));

                    // NC
                    newFleet.CMVFeeExempt = rs.GetString(rs.GetOrdinal("CMV_FEE_EXEMPT_F"));

                    // newFleet is attached on every row, but it is the same object each time, so
                    // repeated rows only update it.
                    fleetFee.setSupplementType(supplementType);
                    fleetFee.setNewFleet(newFleet);

                    // NC:Reduced Fee
                    newFleet.DiscountedCMVPerc = getIntValue(rs, "CMV_DISC_PERC");

                    newFleet.IsDiscountedCMV = rs.GetString(rs.GetOrdinal("IS_CMV_DISC_AVAILABLE"));

                    // TierSize and DiscountedCMVPerc go through getIntValue instead of a direct
                    // typed getter on the reader.
                    newFleet.TierSize = getIntValue(rs, "TIER_SIZE");

                    logger.Debug("getFleetFee --> " +
                                 "(FLT_CARRIER_TYPE_I : " + carrierType + " COMMODITY_CLASS_I : " + commodityClass +
                                 " SUPP_EFF_D : " + effectiveDate + " SUPP_TYPE_I : " + supplementType +
                                 " FLT_NBR : " + fleetNbr + " WY_INTRA_ST_F : " + wyIntraStF + ")");

                    // This comparison is case-sensitive, unlike the equalsIgnoreCase checks used
                    // to choose the procedure. For a change-carrier row the old fleet is fetched
                    // through getOldFleetForCHC with the same query, while the reader and
                    // connection are still open.
                    if (supplementType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        fleetFee.setOldFleet(getOldFleetForCHC(query));
                    }
                }
            }

            catch (DbException e)
            {
                // Database exceptions are logged and rethrown as the same object. Any other
                // exception, including a cast failure from GetString or GetDateTime, is replaced
                // by a new Exception whose message names FLEET_FEE_INFO, and its details reach
                // only the warning log.
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + FLEET_FEE_INFO);
            }
            finally
            {
                // This runs on success and on every throw path, so the reader, command and
                // connection are handed back even when the read fails part way.
                disConnect(rs, command, connection);
            }

            // Placed after the database work, so an old fleet already carried by the query takes
            // precedence over one loaded for a change-carrier row.
            if (query != null && query.getOldFleetBase() != null)
            {
                fleetFee.setOldFleet(query.getOldFleetBase());
            }
            return fleetFee;
        }


        /// <summary>
        /// Inserts one fee row for the vehicles of a record through INSERTVEHICLEBASEFEE and
        /// returns the value of ExecuteNonQuery. Amounts are rounded to two places with midpoint
        /// away from zero. Each operand is rounded before subtracting, so WEIGHT_FEE_M plus BASE_M
        /// always equals the rounded base amount. Example: baseM 125.455 and TaxM 40.125 give
        /// 125.46 − 40.13 = 85.33 for WEIGHT_FEE_M and 40.13 for BASE_M, which sum back to 125.46.
        /// </summary>
        public override int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            // The key values (account, fleet, year, month, supplement and query id) all come from
            // the query held by the record.
            Query query = record.getQuery();

            int code = 0;

            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnectionSql();
                command = connection.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = INSERTVEHICLEBASEFEE;
                // The array size and both loop bounds are the literal 22, and they must move
                // together if a parameter is added or removed.
                DbParameter[] paramList = new DbParameter[22];
                for (int i = 0; i < 22; i++)
                {
                    paramList[i] = command.CreateParameter();
                }
                // Unlike the corrected insert, this procedure takes the query id as its first
                // parameter.
                paramList[0].ParameterName = getParameterString("qid");
                paramList[0].Value = query.getQueryId();
                paramList[1].ParameterName = getParameterString("carrAcctNum");
                paramList[1].Value = query.getCarrierAccountNumber();
                paramList[2].ParameterName = getParameterString("fltNbr");
                paramList[2].Value = query.getFleetNumber();
                paramList[3].ParameterName = getParameterString("fleetExpCCYY");
                paramList[3].Value = query.getRegYear();
                paramList[4].ParameterName = getParameterString("fleetExpMM");
                paramList[4].Value = query.getRegMonth();
                paramList[5].ParameterName = getParameterString("supNbr");
                paramList[5].Value = query.getSupplementNumber();
                paramList[6].ParameterName = getParameterString("in_vinlist");
                // The vehicle ids are joined by getListAsString with '|' as the separator and sent
                // as one string parameter.
                paramList[6].Value = getListAsString(record.getVehicleIds(), '|');
                paramList[7].ParameterName = getParameterString("WEIGHT_FEE_M");
                // The weight fee is the rounded total base amount minus the rounded tax part,
                // which is the part sent separately as BASE_M.
                paramList[7].Value = Decimal.Round((decimal) record.getBaseM(), 2, MidpointRounding.AwayFromZero) -
                                     Decimal.Round((decimal) record.TaxM, 2, MidpointRounding.AwayFromZero);
                paramList[8].ParameterName = getParameterString("TRAILER_FEE_F");
                // A missing trailer flag is sent as an empty string instead of a database null.
                paramList[8].Value = record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag();
                paramList[9].ParameterName = getParameterString("PERMIT_CRD_FEE_M");
                // Fees this path does not compute are sent as a fixed double zero.
                paramList[9].Value = 0.00;
                paramList[10].ParameterName = getParameterString("ADVALOREM_TAX_M");
                paramList[10].Value = 0.00;
                paramList[11].ParameterName = getParameterString("BASE_M");
                // BASE_M carries only the tax portion (TaxM), rounded the same way as the operands
                // of WEIGHT_FEE_M.
                paramList[11].Value = Decimal.Round((decimal) record.TaxM, 2, MidpointRounding.AwayFromZero);
                paramList[12].ParameterName = getParameterString("BASE_EXTRA_M");
                paramList[12].Value = Decimal.Round((decimal) record.BaseCntyRegExtraCreditM, 2,
                    MidpointRounding.AwayFromZero);
                paramList[13].ParameterName = getParameterString("WEIGHT_CREDIT_M");
                // The credit split mirrors the fee split: WEIGHT_CREDIT_M plus BASE_CREDIT_M
                // equals the rounded BaseCredit. Example: BaseCredit 15.004 and TaxCreditM 5.005
                // give 15.00 − 5.01 = 9.99 and 5.01.
                paramList[13].Value = Decimal.Round((decimal) record.BaseCredit, 2, MidpointRounding.AwayFromZero) -
                                      Decimal.Round((decimal) record.TaxCreditM, 2, MidpointRounding.AwayFromZero);
                paramList[14].ParameterName = getParameterString("lastUpdtUserId");
                // A fixed user id is recorded as the last updater for every row written here.
                paramList[14].Value = "FeeCalc";
                // The output code sits at index 15, between input amounts; the method returns the
                // ExecuteNonQuery result rather than this value.
                paramList[15].ParameterName = getParameterString("OUT_SQLCODE");
                paramList[15].DbType = DbType.Int32;
                paramList[15].Direction = ParameterDirection.Output;
                paramList[16].ParameterName = getParameterString("AGE_FEE_M");
                paramList[16].Value = 0.00;
                paramList[17].ParameterName = getParameterString("AGE_CREDIT_M");
                paramList[17].Value = 0.00;
                paramList[18].ParameterName = getParameterString("BASE_CREDIT_M");
                // Rounded the same way as the subtrahend of WEIGHT_CREDIT_M, so the two credit
                // columns stay consistent.
                paramList[18].Value = Decimal.Round((decimal) record.TaxCreditM, 2, MidpointRounding.AwayFromZero);
                paramList[19].ParameterName = getParameterString("WEIGHT_EXCESS_CREDIT_M");
                // The excess credit is rounded on its own and is not part of the base/weight
                // split.
                paramList[19].Value = Decimal.Round((decimal) record.WeightExcessCredit, 2,
                    MidpointRounding.AwayFromZero);
                paramList[20].ParameterName = getParameterString("LIGHT_VEH_FEE_M");
                paramList[20].Value = 0.00;
                paramList[21].ParameterName = getParameterString("LIGHT_VEH_CREDIT_M");
                paramList[21].Value = 0.00;

                // The parameters are added in index order, which fixes the sequence the procedure
                // receives.
                for (int i = 0; i < 22; i++)
                {
                    command.Parameters.Add(paramList[i]);
                }
                // The value returned is the count reported by the provider for the procedure call,
                // and it is passed back to the caller unchanged.
                code = command.ExecuteNonQuery();
                logger.Debug("Query Result = " + code);
            }
            catch (DbException e)
            {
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
                // No reader is opened for an insert, so null is passed in its place.
                disConnect(null, command, connection);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + code);
            logger.Debug("EXIT");
            return code;
        }


        /// <summary>
        /// Corrected-record counterpart of logVehicleBaseFee with 23 parameters. It drops the query
        /// id and adds COR_UID, and it sends the computed light-vehicle and age amounts instead of
        /// zeros. BASE_EXTRA_M and TAG_CREDIT_M are sent as zero. The same rounding and subtraction
        /// rules keep WEIGHT_FEE_M + BASE_M and WEIGHT_CREDIT_M + BASE_CREDIT_M equal to the
        /// rounded totals. The parameter order differs from the plain insert, because the weight
        /// amounts come after COR_UID.
        /// </summary>
        public override int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            Query query = record.getQuery();

            int code = 0;

            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnectionSql();
                command = connection.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = INSERTVEHICLECORBASEFEE;
                // The size 23 appears here and in both loops; all three must agree.
                DbParameter[] paramList = new DbParameter[23];
                for (int i = 0; i < 23; i++)
                {
                    paramList[i] = command.CreateParameter();
                }

                // Slot 0 is the account number here, because this procedure takes no query id.
                paramList[0].ParameterName = getParameterString("carrAcctNum");
                paramList[0].Value = query.getCarrierAccountNumber();
                paramList[1].ParameterName = getParameterString("fltNbr");
                paramList[1].Value = query.getFleetNumber();
                paramList[2].ParameterName = getParameterString("fleetExpCCYY");
                paramList[2].Value = query.getRegYear();
                paramList[3].ParameterName = getParameterString("fleetExpMM");
                paramList[3].Value = query.getRegMonth();
                paramList[4].ParameterName = getParameterString("supNbr");
                paramList[4].Value = query.getSupplementNumber();
                paramList[5].ParameterName = getParameterString("in_vinlist");
                paramList[5].Value = getListAsString(record.getVehicleIds(), '|');
                // A null trailer flag is sent as an empty string, as in the plain insert.
                paramList[6].ParameterName = getParameterString("TRAILER_FEE_F");
                paramList[6].Value = record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag();
                paramList[7].ParameterName = getParameterString("PERMIT_CREDIT_FEE_M");
                paramList[7].Value = 0.00;
                paramList[8].ParameterName = getParameterString("ADVALOREM_TAX_M");
                paramList[8].Value = 0.00;
                // BASE_M again carries only the rounded tax portion.
                paramList[9].ParameterName = getParameterString("BASE_M");
                paramList[9].Value = Decimal.Round((decimal) record.TaxM, 2, MidpointRounding.AwayFromZero);
                paramList[10].ParameterName = getParameterString("BASE_EXTRA_M");
                paramList[10].Value = 0.00;
                paramList[11].ParameterName = getParameterString("TAG_CREDIT_M");
                paramList[11].Value = 0.00;
                paramList[12].ParameterName = getParameterString("BASE_CREDIT_M");
                paramList[12].Value = Decimal.Round((decimal) record.TaxCreditM, 2, MidpointRounding.AwayFromZero);
                paramList[13].ParameterName = getParameterString("lastUpdtUserId");
                paramList[13].Value = "FeeCalc";
                paramList[14].ParameterName = getParameterString("OUT_SQLCODE");
                paramList[14].DbType = DbType.Int32;
                paramList[14].Direction = ParameterDirection.Output;

                // IDCR
                paramList[15].ParameterName = getParameterString("COR_UID");
                // COR_UID is sent as a decimal here, while getFleetFee binds the same query value
                // as an int.
                paramList[15].Value = Convert.ToDecimal(query.getCorUid());

                // Same split as the plain insert: for baseM 125.455 and TaxM 40.125 this sends
                // 85.33, and BASE_M above carries 40.13.
                paramList[16].ParameterName = getParameterString("WEIGHT_FEE_M");
                paramList[16].Value = Decimal.Round((decimal) record.getBaseM(), 2, MidpointRounding.AwayFromZero) -
                                      Decimal.Round((decimal) record.TaxM, 2, MidpointRounding.AwayFromZero);
                paramList[17].ParameterName = getParameterString("WEIGHT_CREDIT_M");
                paramList[17].Value = Decimal.Round((decimal) record.BaseCredit, 2, MidpointRounding.AwayFromZero) -
                                      Decimal.Round((decimal) record.TaxCreditM, 2, MidpointRounding.AwayFromZero);
                paramList[18].ParameterName = getParameterString("WEIGHT_EXCESS_CREDIT_M");
                paramList[18].Value = Decimal.Round((decimal) record.WeightExcessCredit, 2,
                    MidpointRounding.AwayFromZero);
                paramList[19].ParameterName = getParameterString("LIGHT_VEH_FEE_M");
                // Light-vehicle amounts come from the record here, while the plain insert always
                // sends zero for them.
                paramList[19].Value = Decimal.Round((decimal) record.LightVehicleFeeM, 2,
                    MidpointRounding.AwayFromZero);
                paramList[20].ParameterName = getParameterString("LIGHT_VEH_CREDIT_M");
                paramList[20].Value = Decimal.Round((decimal) record.LightVehicleCreditM, 2,
                    MidpointRounding.AwayFromZero);
                // Age fee and age credit are rounded from the record, whereas the plain insert
                // sends zero.
                paramList[21].ParameterName = getParameterString("AGE_FEE_M");
                paramList[21].Value = Decimal.Round((decimal) record.AgeFeeM, 2, MidpointRounding.AwayFromZero);
                paramList[22].ParameterName = getParameterString("AGE_CREDIT_M");
                paramList[22].Value = Decimal.Round((decimal) record.AgeCreditM, 2, MidpointRounding.AwayFromZero);

                for (int i = 0; i < 23; i++)
                {
                    command.Parameters.Add(paramList[i]);
                }
                code = command.ExecuteNonQuery();
                logger.Debug("Query Result = " + code);
            }
            catch (DbException e)
            {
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
                disConnect(null, command, connection);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + code);
            logger.Debug("EXIT");
            return code;
        }

        /// <summary>
        /// Returns REG_SMART_DT from the first row of MCS_IR_SUP matching the five-part key. When
        /// no row matches, it returns DateTime.MinValue, so callers can test for that value to
        /// detect a missing date. Unlike the other methods, every exception, database ones
        /// included, is wrapped in a new Exception that carries the SQL text.
        /// </summary>
        public override DateTime getBaseJurFeeCompDate(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
            int supNbr)
        {
            logger.Debug("Entering IDMCSFeeDriverDaoSql.getBaseJurFeeCompDate()");


            // DateTime.MinValue is the value returned when the query finds no row.
            var regSmartDate = DateTime.MinValue;

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;

            try
            {
                // Database setup
                // ==========================================
                connection = getDatabaseConnectionSql();
                command = connection.CreateCommand();
                // Plain text command: the values travel as parameters, and only the schema name is
                // part of the statement string.
                command.CommandType = CommandType.Text;
                command.CommandText = SQL_GET_BASE_JUR_FEE_COMP_DATE;

                // Parameters Setup
                // ==========================================
                var paramList = new DbParameter[5];

                for (var i = 0; i < 5; i++)
                {
                    paramList[i] = command.CreateParameter();
                }

                // Each pair of lines sets the name at the current slot and then uses the
                // post-increment on the value line to move on, so the five pairs fill slots 0 to 4
                // in placeholder order.
                var paramCount = 0;

                paramList[paramCount].ParameterName = getParameterString("ACCOUNT_NBR");
                paramList[paramCount++].Value = accountNo;

                paramList[paramCount].ParameterName = getParameterString("FL_NBR");
                paramList[paramCount++].Value = fleetNo;

                paramList[paramCount].ParameterName = getParameterString("FL_EXP_CCYY");
                paramList[paramCount++].Value = flExpYear;

                paramList[paramCount].ParameterName = getParameterString("FL_EXP_MM");
                paramList[paramCount++].Value = flExpMonth;

                paramList[paramCount].ParameterName = getParameterString("SUP_NBR");
                paramList[paramCount++].Value = supNbr;


                for (var i = 0; i < 5; i++)
                {
                    command.Parameters.Add(paramList[i]);
                }


                // Execute the query
                // ==========================================
                rs = command.ExecuteReader();


                // Only the first row is read; any further matching rows are ignored.
                if (rs.Read())
                {
                    regSmartDate = getDateTimeValue(rs, "REG_SMART_DT");
                }
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // The original exception appears only in the warning log; the thrown one carries
                // the statement text as its message.
                throw new Exception("Exception while executing the query :: " + SQL_GET_BASE_JUR_FEE_COMP_DATE);
            }
            finally
            {
                // The reader may still be null if the failure came before ExecuteReader; it is
                // passed to disConnect either way.
                disConnect(rs, command, connection);
            }


            logger.Debug("Exiting IDMCSFeeDriverDaoSql.getBaseJurFeeCompDate()");
            return regSmartDate;
        }

        /// <summary>
        /// Reads the net amount BASE_M − BASE_CREDIT_M for one vehicle of a supplement from
        /// MCS_IR_BASE_VEH_FEES. It returns 0 when no row matches, and if several rows match, the
        /// loop keeps the last one. Example: BASE_M 40.13 and BASE_CREDIT_M 5.01 give 35.12.
        /// </summary>
        public override decimal getTotalVehFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr,
            int vehId)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            decimal amountToConsume = 0;

            int code = 0;

            // Only the schema name is concatenated into the statement; the six key values are
            // bound through addParameter under names that match the @ placeholders.
            var sqlstmt = new System.Text.StringBuilder(
                "Select (VEHFEES.BASE_M - VEHFEES.BASE_CREDIT_M) AMT_TO_CONSUME");
            sqlstmt.Append(" FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES VEHFEES ");
            sqlstmt.Append(" Where VEHFEES.ACCOUNT_NBR = @ACCOUNT_NBR");
            sqlstmt.Append(" And VEHFEES.FL_NBR = @FL_NBR");
            sqlstmt.Append(" And VEHFEES.FL_EXP_CCYY = @FL_EXP_CCYY");
            sqlstmt.Append(" And VEHFEES.FL_EXP_MM = @FL_EXP_MM");
            sqlstmt.Append(" And VEHFEES.SUP_NBR = @SUP_NBR");
            sqlstmt.Append(" And VEHFEES.VEH_ID = @VEH_ID");
            try
            {
                connection = getDatabaseConnectionSql();
                command = connection.CreateCommand();
                command.CommandText = sqlstmt.ToString();
                command.CommandType = CommandType.Text;
                // Named parameters are matched by name, so the order of these calls does not have
                // to follow the WHERE clause.
                addParameter(command, "ACCOUNT_NBR", accountNo);
                addParameter(command, "FL_NBR", fleetNo);
                addParameter(command, "FL_EXP_CCYY", flExpYear);
                addParameter(command, "FL_EXP_MM", flExpMonth);
                addParameter(command, "SUP_NBR", supNbr);
                addParameter(command, "VEH_ID", vehId);

                rs = command.ExecuteReader();
                // The subtraction is done in SQL, and getDecimalValue reads the aliased result
                // column.
                while (rs.Read())
                {
                    amountToConsume = getDecimalValue(rs, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + amountToConsume);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sqlstmt);
            }
            finally
            {
                disConnect(rs, command, connection);
            }
            logger.Debug(sqlstmt + " :: " + code);
            logger.Debug("EXIT");
            return amountToConsume;
        }

        /// <summary>
        /// Same lookup as getTotalVehFees, but it returns WEIGHT_FEE_M − WEIGHT_CREDIT_M instead,
        /// for example 85.33 − 9.99 = 75.34. It returns 0 when no row matches, and the last row
        /// when several match.
        /// </summary>
        public override decimal getTotalVehRegFees2(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
            int supNbr, int vehId)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            decimal amountToConsume = 0;

            int code = 0;

            // The alias REG_2_AMT_TO_CONSUME must match the name read by getDecimalValue below.
            var sqlstmt = new System.Text.StringBuilder("SELECT " +
                                                        "(VEHFEES.WEIGHT_FEE_M - VEHFEES.WEIGHT_CREDIT_M) REG_2_AMT_TO_CONSUME FROM " +
                                                        BasicDao.SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES VEHFEES ");
            sqlstmt.Append(" Where VEHFEES.ACCOUNT_NBR = @ACCOUNT_NBR");
            sqlstmt.Append(" And VEHFEES.FL_NBR = @FL_NBR");
            sqlstmt.Append(" And VEHFEES.FL_EXP_CCYY = @FL_EXP_CCYY");
            sqlstmt.Append(" And VEHFEES.FL_EXP_MM = @FL_EXP_MM");
            sqlstmt.Append(" And VEHFEES.SUP_NBR = @SUP_NBR");
            sqlstmt.Append(" And VEHFEES.VEH_ID = @VEH_ID");
            try
            {
                connection = getDatabaseConnectionSql();
                command = connection.CreateCommand();
                command.CommandText = sqlstmt.ToString();
                command.CommandType = CommandType.Text;
                addParameter(command, "ACCOUNT_NBR", accountNo);
                addParameter(command, "FL_NBR", fleetNo);
                addParameter(command, "FL_EXP_CCYY", flExpYear);
                addParameter(command, "FL_EXP_MM", flExpMonth);
                addParameter(command, "SUP_NBR", supNbr);
                addParameter(command, "VEH_ID", vehId);
                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    amountToConsume = getDecimalValue(rs, "REG_2_AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + amountToConsume);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sqlstmt);
            }
            finally
            {
                disConnect(rs, command, connection);
            }
            logger.Debug(sqlstmt + " :: " + code);
            logger.Debug("EXIT");
            return amountToConsume;
        }

        /// <summary>
        /// Error-correction form of getTotalVehFees: it reads MCS_IR_COR_BASE_VEH_FEES and narrows
        /// the key with COR_UID. It returns 0 when no row matches and the last row's net amount
        /// otherwise.
        /// </summary>
        public override decimal getTotalVehFeesForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            decimal amountToConsume = 0;

            int code = 0;

            // Same expression and alias as the non-correction query, so the same column name is
            // read back.
            var sqlstmt =
                new System.Text.StringBuilder("Select (VEHFEES.BASE_M - VEHFEES.BASE_CREDIT_M) AMT_TO_CONSUME");
            sqlstmt.Append(" FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_BASE_VEH_FEES VEHFEES ");
            sqlstmt.Append(" Where VEHFEES.ACCOUNT_NBR = @ACCOUNT_NBR");
            sqlstmt.Append(" And VEHFEES.FL_NBR = @FL_NBR");
            sqlstmt.Append(" And VEHFEES.FL_EXP_CCYY = @FL_EXP_CCYY");
            sqlstmt.Append(" And VEHFEES.FL_EXP_MM = @FL_EXP_MM");
            sqlstmt.Append(" And VEHFEES.SUP_NBR = @SUP_NBR");
            sqlstmt.Append(" And VEHFEES.VEH_ID = @VEH_ID");
            // COR_UID is the seventh key column, so rows from different corrections of the same
            // supplement are kept apart.
            sqlstmt.Append(" And VEHFEES.COR_UID = @COR_UID");
            try
            {
                connection = getDatabaseConnectionSql();
                command = connection.CreateCommand();
                command.CommandText = sqlstmt.ToString();
                command.CommandType = CommandType.Text;
                addParameter(command, "ACCOUNT_NBR", accountNo);
                addParameter(command, "FL_NBR", fleetNo);
                addParameter(command, "FL_EXP_CCYY", flExpYear);
                addParameter(command, "FL_EXP_MM", flExpMonth);
                addParameter(command, "SUP_NBR", supNbr);
                addParameter(command, "VEH_ID", vehId);
                addParameter(command, "COR_UID", corUid);

                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    amountToConsume = getDecimalValue(rs, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + amountToConsume);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sqlstmt);
            }
            finally
            {
                disConnect(rs, command, connection);
            }
            logger.Debug(sqlstmt + " :: " + code);
            logger.Debug("EXIT");
            return amountToConsume;
        }

        /// <summary>
        /// Error-correction form of getTotalVehRegFees2: the weight fee net of the weight credit,
        /// read from the corrected fee table with the COR_UID filter. It returns 0 when no row
        /// matches.
        /// </summary>
        public override decimal getTotalVehRegFees2ForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            decimal amountToConsume = 0;

            int code = 0;

            var sqlstmt = new System.Text.StringBuilder("SELECT " +
                                                        "(VEHFEES.WEIGHT_FEE_M - VEHFEES.WEIGHT_CREDIT_M) REG_2_AMT_TO_CONSUME FROM " +
                                                        BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_BASE_VEH_FEES VEHFEES ");
            sqlstmt.Append(" Where VEHFEES.ACCOUNT_NBR = @ACCOUNT_NBR");
            sqlstmt.Append(" And VEHFEES.FL_NBR = @FL_NBR");
            sqlstmt.Append(" And VEHFEES.FL_EXP_CCYY = @FL_EXP_CCYY");
            sqlstmt.Append(" And VEHFEES.FL_EXP_MM = @FL_EXP_MM");
            sqlstmt.Append(" And VEHFEES.SUP_NBR = @SUP_NBR");
            sqlstmt.Append(" And VEHFEES.VEH_ID = @VEH_ID");
            sqlstmt.Append(" And VEHFEES.COR_UID = @COR_UID");
            try
            {
                connection = getDatabaseConnectionSql();
                command = connection.CreateCommand();
                command.CommandText = sqlstmt.ToString();
                command.CommandType = CommandType.Text;
                addParameter(command, "ACCOUNT_NBR", accountNo);
                addParameter(command, "FL_NBR", fleetNo);
                addParameter(command, "FL_EXP_CCYY", flExpYear);
                addParameter(command, "FL_EXP_MM", flExpMonth);
                addParameter(command, "SUP_NBR", supNbr);
                addParameter(command, "VEH_ID", vehId);
                addParameter(command, "COR_UID", corUid);

                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    amountToConsume = getDecimalValue(rs, "REG_2_AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + amountToConsume);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sqlstmt);
            }
            finally
            {
                disConnect(rs, command, connection);
            }
            logger.Debug(sqlstmt + " :: " + code);
            logger.Debug("EXIT");
            return amountToConsume;
        }

        /// <summary>
        /// Sets CNTY_CREDIT_CON_AMT to amountToUpdate on the MCS_IR_VEH_SUP rows for one vehicle of
        /// a supplement. The affected-row count is only logged, so a key that matches no row
        /// completes without error. The reader variable is never opened and reaches disConnect as
        /// null.
        /// </summary>
        public override void updateVehSuppForExternalCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
            int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;

            int code = 0;

            // A plain assignment, not an increment: the caller passes the full new amount, and it
            // replaces any earlier value.
            var sqlstmt = new System.Text.StringBuilder("Update " + BasicDao.SCHEMA_TRANS +
                                                        ".MCS_IR_VEH_SUP SET CNTY_CREDIT_CON_AMT = @CNTY_CREDIT_CON_AMT");
            sqlstmt.Append(" Where ACCOUNT_NBR = @ACCOUNT_NBR");
            sqlstmt.Append(" And FL_NBR = @FL_NBR");
            sqlstmt.Append(" And FL_EXP_CCYY = @FL_EXP_CCYY");
            sqlstmt.Append(" And FL_EXP_MM = @FL_EXP_MM");
            sqlstmt.Append(" And SUP_NBR = @SUP_NBR");
            sqlstmt.Append(" And VEH_ID = @VEH_ID");
            try
            {
                connection = getDatabaseConnectionSql();
                command = connection.CreateCommand();
                command.CommandText = sqlstmt.ToString();
                command.CommandType = CommandType.Text;
                // The SET value is bound first, but binding is by name, so its place among the key
                // values doesn't matter.
                addParameter(command, "CNTY_CREDIT_CON_AMT", amountToUpdate);
                addParameter(command, "ACCOUNT_NBR", accountNo);
                addParameter(command, "FL_NBR", fleetNo);
                addParameter(command, "FL_EXP_CCYY", flExpYear);
                addParameter(command, "FL_EXP_MM", flExpMonth);
                addParameter(command, "SUP_NBR", supNbr);
                addParameter(command, "VEH_ID", vehId);

                // The returned count is logged and then discarded; the method returns void.
                code = command.ExecuteNonQuery();
                logger.Debug("Query Result = " + code);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sqlstmt);
            }
            finally
            {
                disConnect(rs, command, connection);
            }
            logger.Debug(sqlstmt + " :: " + code);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Corrected counterpart of updateVehSuppForExternalCredit: it writes the same column on
        /// MCS_IR_COR_VEH_SUP and also filters by COR_UID. A key that matches no row also passes
        /// silently.
        /// </summary>
        public override void updateVehSuppForExternalCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0)
        {
            logger.Debug("ENTRY");

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;

            int code = 0;

            var sqlstmt = new System.Text.StringBuilder("Update " + BasicDao.SCHEMA_TRANS +
                                                        ".MCS_IR_COR_VEH_SUP SET CNTY_CREDIT_CON_AMT = @CNTY_CREDIT_CON_AMT"
                );
            sqlstmt.Append(" Where ACCOUNT_NBR = @ACCOUNT_NBR");
            sqlstmt.Append(" And FL_NBR = @FL_NBR");
            sqlstmt.Append(" And FL_EXP_CCYY = @FL_EXP_CCYY");
            sqlstmt.Append(" And FL_EXP_MM = @FL_EXP_MM");
            sqlstmt.Append(" And SUP_NBR = @SUP_NBR");
            sqlstmt.Append(" And VEH_ID = @VEH_ID");
            // COR_UID narrows the update to one correction, so other corrections of the same
            // vehicle and supplement keep their values.
            sqlstmt.Append(" And COR_UID = @COR_UID");

            try
            {
                connection = getDatabaseConnectionSql();
                command = connection.CreateCommand();
                command.CommandText = sqlstmt.ToString();
                command.CommandType = CommandType.Text;
                addParameter(command, "CNTY_CREDIT_CON_AMT", amountToUpdate);
                addParameter(command, "ACCOUNT_NBR", accountNo);
                addParameter(command, "FL_NBR", fleetNo);
                addParameter(command, "FL_EXP_CCYY", flExpYear);
                addParameter(command, "FL_EXP_MM", flExpMonth);
                addParameter(command, "SUP_NBR", supNbr);
                addParameter(command, "VEH_ID", vehId);
                addParameter(command, "COR_UID", corUid);

                code = command.ExecuteNonQuery();
                logger.Debug("Query Result = " + code);
            }
            catch (DbException e)
            {
                logger.Error(e.StackTrace);
                throw e;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + sqlstmt);
            }
            finally
            {
                disConnect(rs, command, connection);
            }
            logger.Debug(sqlstmt + " :: " + code);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Adds one named input parameter to the command. The name goes through getParameterString
        /// so that it matches the @ placeholders in the text statements. DbType is not set, so the
        /// provider derives the type from the value, for example int for the key values and decimal
        /// for amountToUpdate.
        /// </summary>
        private void addParameter(DbCommand command, string name, object value)
        {
            // The parameter must be created by this command so that it belongs to the same
            // provider before it is added to command.Parameters.
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = getParameterString(name);
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
