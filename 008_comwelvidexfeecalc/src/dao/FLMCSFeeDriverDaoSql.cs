/*
 * Writes and reads per-vehicle fee figures for the fee calculation. Two insert methods pass a
 * VehicleFeeBaseRecord to a stored procedure, one for the regular flow and one for error
 * correction, after splitting the rounded base amount and base credit into weight, light-vehicle,
 * age and remainder parts. Query methods return a vehicle's net fee, its net base-fee components
 * or its county credit amounts as dictionaries keyed by FeeTypes. Update methods write consumed
 * county credit back, and getVehicles runs one of six vehicle procedures and builds a VehicleFee
 * per row. Each method opens its own connection through the base class and releases it in finally.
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
    /// This sql class is to handle all Florida audit fee computation
    /// related data structure (record) to/from MCS database
    /// This is inherited from IDCRSFeeDriverDaoSql because most of the data from Oracle procedure is the same.
    /// </summary>
    public class FLMCSFeeDriverDaoSql : IDCRSFeeDriverDaoSql
    {
        /// <summary>
        /// One static logger is shared by every instance. Each method logs ENTRY at debug level.
        /// All methods except getVehicles also log EXIT on success and log a failure before they
        /// rethrow it.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(FLMCSFeeDriverDaoSql));

        /// <summary>
        /// Fully qualified name of the regular insert procedure, built from the base schema prefix
        /// when the type is initialised. logVehicleBaseFee uses it as command text, and both insert
        /// methods use it in their debug lines and wrapped exception messages.
        /// </summary>
        private static string INSERTVEHICLEBASEFEE = SCHEMA_TRANS + ".INSERTVEHICLEBASEFEE";

        /// <summary>
        /// Command text for logVehicleCorBaseFee only. Like the name above, it is built from
        /// SCHEMA_TRANS, so both procedures resolve in the same schema.
        /// </summary>
        private static string INSERTVEHICLECORBASEFEE = SCHEMA_TRANS + ".INSERTVEHICLECORBASEFEE";

        /// <summary>
        /// This is the method called by BOLAuditFeeIDCRS to create a entry in the base fee results table.
        /// This diff from idcrs is that this has overriden the oracle procedure with small changes
        /// w.r.t credit counties. But the calling has not changed.
        /// </summary>
        public override int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            // The record's Query supplies the key columns (account, fleet, expiry year and month,
            // supplement) and the record supplies the amounts. The procedure runs with
            // ExecuteNonQuery, and the affected-row count is returned. A DbException is logged and
            // rethrown. Any other exception is replaced by a generic Exception that names the
            // procedure, so its original cause appears only in the warning log.
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            // getQuery is called before the try block. A null record therefore throws a
            // NullReferenceException here that is neither logged nor wrapped, and no connection
            // has been opened yet.
            Query query = record.getQuery();
            int result = 0;
            DbConnection connection = null;
            DbCommand procStatement = null;
            try
            {
                // The connection comes from the base class. The finally block below hands it, with
                // the command, to disConnect on success and on every exception path.
                connection = getDatabaseConnectionSql();
                procStatement = connection.CreateCommand();
                procStatement.CommandType = System.Data.CommandType.StoredProcedure;
                procStatement.CommandText = INSERTVEHICLEBASEFEE;
                //Check insert_vehiclebasefee_sql proc to get the correct no of params
                DbParameter[] param = CreateDBParameter(procStatement, 30);
                // CreateDBParameter above is given 30, which equals the number of
                // PopulateDBParameter calls that follow. index advances once per call, so the
                // order of these lines is the order of the array. If a parameter is added without
                // raising the count, param[index++] throws IndexOutOfRangeException, which the
                // generic catch turns into the wrapped exception.
                int index = 0;
                // Only this regular insert sends the query id. The error-correction insert starts
                // at the account number and sends COR_UID later in its list instead.
                PopulateDBParameter(param[index++], "qid", query.getQueryId());
                PopulateDBParameter(param[index++], "carrAcctNum", query.getCarrierAccountNumber());
                PopulateDBParameter(param[index++], "fltNbr", query.getFleetNumber());
                PopulateDBParameter(param[index++], "fleetExpCCYY", query.getRegYear());
                PopulateDBParameter(param[index++], "fleetExpMM", query.getRegMonth());
                PopulateDBParameter(param[index++], "supNbr", query.getSupplementNumber());
                // The procedure receives every vehicle id of the record as one string, built by
                // getListAsString with '|' as the separator. One call therefore writes the same
                // amounts for all those vehicles.
                PopulateDBParameter(param[index++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));
                PopulateDBParameter(param[index++], "WEIGHT_FEE_M", record.RegFee2M);
                // A null trailer fee flag is sent as an empty string, so the parameter never
                // carries a null.
                PopulateDBParameter(param[index++], "TRAILER_FEE_F", record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag());

                // Permit credit fee and ad valorem tax are sent as the constant 0.0 on every call,
                // whatever the record holds for them.
                PopulateDBParameter(param[index++], "PERMIT_CRD_FEE_M", 0.0);
                PopulateDBParameter(param[index++], "ADVALOREM_TAX_M", 0.0);
                // BASE_M is the rounded base minus the three parts that get their own parameters:
                // WEIGHT_FEE_M (RegFee2M), LIGHT_VEH_FEE_M (UnladenWgtFeeM) and AGE_FEE_M
                // (UnladenWgtFee2M). The four values therefore add back up to BaseMRounded. For
                // example, a base of 500 with parts 120, 30 and 50 sends BASE_M 300.
                PopulateDBParameter(param[index++], "BASE_M", record.BaseMRounded - record.RegFee2M - record.UnladenWgtFeeM - record.UnladenWgtFee2M);
                // The county extra credit is cast to decimal and rounded to two places, with
                // midpoints rounded away from zero. For example, 2.125 becomes 2.13 and -2.125
                // becomes -2.13, where banker's rounding would give 2.12.
                PopulateDBParameter(param[index++], "BASE_EXTRA_M", Decimal.Round((decimal)record.BaseCntyRegExtraCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(param[index++], "WEIGHT_CREDIT_M", record.RegCredit2M);
                // The last-update user is the fixed literal FeeCalc for every row this method
                // writes.
                PopulateDBParameter(param[index++], "lastUpdtUserId", "FeeCalc");
                // OUT_SQLCODE is registered as an Int32 output parameter. This method does not
                // read its value after execution, and the value returned to the caller is the
                // affected-row count.
                PopulateDBParameterForOutput(param[index++], "OUT_SQLCODE", DbType.Int32);

                // AGE_FEE_M and AGE_CREDIT_M carry UnladenWgtFee2M and UnladenWgtCredit2M.
                // LIGHT_VEH_FEE_M and LIGHT_VEH_CREDIT_M further down carry UnladenWgtFeeM and
                // UnladenWgtCreditM. Both pairs are subtracted out of BASE_M and BASE_CREDIT_M, so
                // the fields must stay consistent with those two formulas.
                PopulateDBParameter(param[index++], "AGE_FEE_M", record.UnladenWgtFee2M);
                PopulateDBParameter(param[index++], "AGE_CREDIT_M", record.UnladenWgtCredit2M);
                // The base credit is split the same way as the base fee: the total minus the
                // weight, light-vehicle and age credits sent separately. For example, a credit of
                // 200 with parts 50, 10 and 20 sends BASE_CREDIT_M 120.
                PopulateDBParameter(param[index++], "BASE_CREDIT_M", record.BaseCredit - record.RegCredit2M - record.UnladenWgtCreditM - record.UnladenWgtCredit2M);
                //Defect fix - CF21-114 >> Added as part of WF build
                PopulateDBParameter(param[index++], "WEIGHT_EXCESS_CREDIT_M", Decimal.Round((decimal)record.WeightExcessCredit, 2, MidpointRounding.AwayFromZero));

                //defect fix 441 10/13/2011
                PopulateDBParameter(param[index++], "LIGHT_VEH_FEE_M", record.UnladenWgtFeeM);
                // The light-vehicle credit is sent as stored on the record, with no rounding,
                // unlike the weight excess credit and county extra credit, which are rounded to
                // two places.
                PopulateDBParameter(param[index++], "LIGHT_VEH_CREDIT_M", record.UnladenWgtCreditM);
                // The county registration fee and credit pass through unrounded. They are not
                // subtracted from BASE_M or BASE_CREDIT_M, so they travel alongside the base split
                // rather than as part of it.
                PopulateDBParameter(param[index++], "BASE_CNTY_REG_M", record.CountyRegFee);
                PopulateDBParameter(param[index++], "BASE_CNTY_REG_CREDIT_M", record.CountyRegCredit);

                // The equal highway, hybrid and electric fee and credit pairs go straight from the
                // record, with no rounding or netting. They are the last six of the 30 slots.
                PopulateDBParameter(param[index++], "EQUAL_HWY_FEE_M", record.EqualHwyFeeM);
                PopulateDBParameter(param[index++], "EQUAL_HWY_FEE_CREDIT_M", record.EqualHwyCreditM);
                PopulateDBParameter(param[index++], "HYBRID_FEE_M", record.HybridFee);
                PopulateDBParameter(param[index++], "HYBRID_CREDIT_M", record.HybridCredit);
                PopulateDBParameter(param[index++], "ELECTRIC_FEE_M", record.ElectricFee);
                PopulateDBParameter(param[index++], "ELECTRIC_CREDIT_M", record.ElectricCredit);
                //Defect fix 441 10/13/2011

                procStatement.Parameters.AddRange(param);
                // The affected-row count becomes the method's result. It is not checked here, so a
                // call that changes no rows returns zero without raising an error.
                result = procStatement.ExecuteNonQuery();

                // This logs the raw row count returned by the provider before the connection is
                // released in finally.
                logger.Debug("Query Result = " + result);
            }
            catch (System.Data.Common.DbException dbException)
            {
                // Only the stack trace of the database exception is logged, not its message. The
                // same exception object is then thrown on to the caller.
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (System.Exception exception)
            {
                // The full exception, including its message, goes to the warning log. This entry
                // is the only place its details survive.
                logger.Warn("Exception :: " + exception);
                // Non-database failures, such as a too-small parameter array or a failed
                // conversion, are replaced by a plain Exception whose message names the procedure.
                // The original exception is not attached as an inner exception.
                throw new System.Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            }
            finally
            {
                // disConnect receives null for the reader because this call uses ExecuteNonQuery
                // and never opens one.
                disConnect(null, procStatement, connection);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + result);
            logger.Debug("EXIT");
            // Reached only when no exception escaped. The returned value is the affected-row count
            // from the procedure call.
            return result;
        }


        /// <summary>
        /// This is the method called to create the error correction entries in the base fee results table.
        /// This diff from idcrs is that this has overriden the oracle procedure with small changes
        /// w.r.t credit counties. But the calling has not changed.
        /// </summary>
        public override int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {
            // This is the error-correction twin of logVehicleBaseFee. It applies the same base and
            // credit split, but sends no query id, adds TAG_CREDIT_M as 0.0 and the correction id
            // COR_UID, and orders the parameters differently, 31 in all. Failure handling and
            // connection release match the regular insert.
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);
            // As in the regular insert, a null record throws here, outside the try block, before
            // any connection exists.
            Query query = record.getQuery();
            int result = 0;
            DbConnection connection = null;
            DbCommand procStatement = null;
            try
            {
                // Each correction insert opens and releases its own connection.
                connection = getDatabaseConnectionSql();
                procStatement = connection.CreateCommand();
                procStatement.CommandType = System.Data.CommandType.StoredProcedure;
                // The command text is the correction procedure. The parameter list below must
                // follow that procedure's list, not the regular one.
                procStatement.CommandText = INSERTVEHICLECORBASEFEE;
                //Check INSERTVEHICLECORBASEFEE proc to get the correct no of params
                DbParameter[] param = CreateDBParameter(procStatement, 31);
                // The array size passed to CreateDBParameter is 31, one slot per
                // PopulateDBParameter call below. Adding or removing a call means changing that
                // count too, or index overruns the array or leaves an unset slot.
                int index = 0;
                PopulateDBParameter(param[index++], "carrAcctNum", query.getCarrierAccountNumber());
                PopulateDBParameter(param[index++], "fltNbr", query.getFleetNumber());
                PopulateDBParameter(param[index++], "fleetExpCCYY", query.getRegYear());
                PopulateDBParameter(param[index++], "fleetExpMM", query.getRegMonth());
                PopulateDBParameter(param[index++], "supNbr", query.getSupplementNumber());
                // The vehicle ids are joined with '|' exactly as in the regular insert.
                PopulateDBParameter(param[index++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));
                // A null trailer fee flag becomes an empty string here as well.
                PopulateDBParameter(param[index++], "TRAILER_FEE_F", record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag());

                // Permit credit, ad valorem tax and, further down, tag credit are sent as constant
                // zeros on every correction row.
                PopulateDBParameter(param[index++], "PERMIT_CREDIT_FEE_M", 0.0);
                PopulateDBParameter(param[index++], "ADVALOREM_TAX_M", 0.0);
                // BASE_M is computed with the same subtraction as the regular insert. A record
                // written through either path is therefore split into identical weight,
                // light-vehicle, age and remainder parts.
                PopulateDBParameter(param[index++], "BASE_M", record.BaseMRounded - record.RegFee2M - record.UnladenWgtFeeM - record.UnladenWgtFee2M);
                PopulateDBParameter(param[index++], "BASE_EXTRA_M", Decimal.Round((decimal)record.BaseCntyRegExtraCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(param[index++], "TAG_CREDIT_M", 0.0);
                // BASE_CREDIT_M comes before the weight credit here, but its value is the same
                // remainder as in the regular insert, for example 200 - 50 - 10 - 20 = 120.
                PopulateDBParameter(param[index++], "BASE_CREDIT_M", record.BaseCredit - record.RegCredit2M - record.UnladenWgtCreditM - record.UnladenWgtCredit2M);
                PopulateDBParameter(param[index++], "lastUpdtUserId", "FeeCalc");
                // OUT_SQLCODE sits at index 14 of 31 here, against index 15 of 30 in the regular
                // insert. The position moves with the procedure's own list.
                PopulateDBParameterForOutput(param[index++], "OUT_SQLCODE", DbType.Int32);

                // The correction id from the query is passed through Convert.ToDecimal. If that
                // conversion fails, the exception reaches the generic catch and is rethrown as the
                // wrapped Exception.
                PopulateDBParameter(param[index++], "COR_UID", Convert.ToDecimal(query.getCorUid()));

                // The weight fee and credit follow COR_UID here, whereas the regular insert sends
                // the weight fee as its eighth parameter.
                PopulateDBParameter(param[index++], "WEIGHT_FEE_M", record.RegFee2M);
                PopulateDBParameter(param[index++], "WEIGHT_CREDIT_M", record.RegCredit2M);
                //Defect fix - CF21-114 >> Added as part of WF build
                PopulateDBParameter(param[index++], "WEIGHT_EXCESS_CREDIT_M", Decimal.Round((decimal)record.WeightExcessCredit, 2, MidpointRounding.AwayFromZero));

                //defect fix 441 10/13/2011
                PopulateDBParameter(param[index++], "LIGHT_VEH_FEE_M", record.UnladenWgtFeeM);
                // The light-vehicle and age pairs are adjacent in this list and carry the same
                // record fields as in the regular insert.
                PopulateDBParameter(param[index++], "LIGHT_VEH_CREDIT_M", record.UnladenWgtCreditM);
                PopulateDBParameter(param[index++], "AGE_FEE_M", record.UnladenWgtFee2M);
                PopulateDBParameter(param[index++], "AGE_CREDIT_M", record.UnladenWgtCredit2M);
                PopulateDBParameter(param[index++], "BASE_CNTY_REG_M", record.CountyRegFee);
                PopulateDBParameter(param[index++], "BASE_CNTY_REG_CREDIT_M", record.CountyRegCredit);

                // The closing six slots (equal highway, hybrid, electric) match the regular insert
                // in order and content.
                PopulateDBParameter(param[index++], "EQUAL_HWY_FEE_M", record.EqualHwyFeeM);
                PopulateDBParameter(param[index++], "EQUAL_HWY_FEE_CREDIT_M", record.EqualHwyCreditM);
                PopulateDBParameter(param[index++], "HYBRID_FEE_M", record.HybridFee);
                PopulateDBParameter(param[index++], "HYBRID_CREDIT_M", record.HybridCredit);
                PopulateDBParameter(param[index++], "ELECTRIC_FEE_M", record.ElectricFee);
                PopulateDBParameter(param[index++], "ELECTRIC_CREDIT_M", record.ElectricCredit);
                //defect fix 441 10/13/2011

                procStatement.Parameters.AddRange(param);
                // The row count from the correction procedure is returned unchecked, so zero is a
                // normal result.
                result = procStatement.ExecuteNonQuery();

                logger.Debug("Query Result = " + result);
            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (System.Exception exception)
            {
                logger.Warn("Exception :: " + exception);
                throw new System.Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE);
            }
            finally
            {
                // The command and connection are released on every path, and the reader slot is
                // null because none was opened.
                disConnect(null, procStatement, connection);
            }
            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + result);
            logger.Debug("EXIT");
            return result;
        }

        ///<summary>
        /// This method is overriden from the IDCRS class because the old way of calculating the total fees did not
        /// subtract the credit amounts from the total irp fee. So to avoid that and to handle any external county credits,
        /// this method is overriden for MCS.
        /// </summary>
        ///<param name="accountNo">This is the account number of the vehicle for which the query has to be executed</param>
        ///<param name="fleetNo">This is the fleet number of the vehicle for which the query has to be executed</param>
        ///<param name="flExpYear">This is the fleet expire year of the vehicle for which the query has to be executed</param>
        ///<param name="flExpMonth">This is the fleet expire month of the vehicle for which the query has to be executed</param>
        ///<param name="supNbr">This is the supplement number of the vehicle for which the query has to be executed</param>
        ///<param name="vehId">This is the vehicle ID of the vehicle for which the query has to be executed</param>
        ///<returns>This will return the total amount of fees (irp fees)</returns>
        public override decimal getTotalVehFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // Builds a SELECT of IRP_FEE_M minus CREDIT_M from MCS_IR_VEH_FEES for one vehicle of
            // one supplement, limited to jurisdiction 'FL'. The six key values are ints formatted
            // with ToString and concatenated into the SQL text. If no row matches, the result
            // stays zero. If several match, the loop keeps the value of the last row read.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader dataSetResult = null;
            // Both this line and the next leave result at decimal zero, which is what the method
            // returns when the query finds no row.
            decimal result = new System.Decimal();
            result = default(System.Decimal);
            int index = 0;
            // The net is computed in SQL as AMT_TO_CONSUME. For example, IRP_FEE_M 250.00 and
            // CREDIT_M 40.00 give 210.00, and a credit larger than the fee gives a negative
            // amount.
            StringBuilder querybuf = new StringBuilder("Select (VEHFEES.IRP_FEE_M - VEHFEES.CREDIT_M) AMT_TO_CONSUME");
            querybuf.Append(" FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_FEES VEHFEES ");
            querybuf.Append(" Where VEHFEES.ACCOUNT_NBR = " + accountNo.ToString());
            querybuf.Append(" And VEHFEES.FL_NBR = " + fleetNo.ToString());
            querybuf.Append(" And VEHFEES.FL_EXP_CCYY = " + flExpYear.ToString());
            querybuf.Append(" And VEHFEES.FL_EXP_MM = " + flExpMonth.ToString());
            querybuf.Append(" And VEHFEES.SUP_NBR = " + supNbr.ToString());
            querybuf.Append(" And VEHFEES.VEH_ID = " + vehId.ToString());
            // JUR is compared with the literal 'FL', so fee rows of other jurisdictions for the
            // same vehicle key are left out of the total.
            querybuf.Append(" And VEHFEES.JUR = 'FL'");
            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();
                statement.CommandText = querybuf.ToString();
                statement.CommandType = System.Data.CommandType.Text;
                dataSetResult = statement.ExecuteReader();
                while (dataSetResult.Read())
                {
                    // Each row read overwrites result rather than adding to it, so the method
                    // returns a single row's net, not a sum.
                    result = getDecimalValue(dataSetResult, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + result);

            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (System.Exception exception)
            {
                logger.Warn("Exception :: " + exception);
                // The wrapped exception message carries the full SQL text, including the key
                // values of the vehicle.
                throw new System.Exception("Exception while executing the query :: " + querybuf);
            }
            finally
            {
                // The reader is passed along with the command and connection, so it is closed even
                // when reading throws.
                disConnect(dataSetResult, statement, connection);
            }
            logger.Debug(querybuf + " :: " + index);
            logger.Debug("EXIT");
            return result;
        }

        ///<summary>
        /// This method is called to fetch the BASE_M entris from the BASE_VEH_FEES table.
        /// This is used to get the distributed values for the county credit calculation.
        /// This value is used only if the credit amount customer wants is more than what we have.
        ///</summary>
        public override Dictionary<string, decimal> getBaseVehFeeDistributed(
            int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // Reads MCS_IR_BASE_VEH_FEES for one vehicle and returns four net amounts keyed by
            // FeeTypes: FPY is the weight fee minus the weight credit, FPT the base minus the base
            // credit, FPX the light-vehicle fee minus its credit, and FPZ the age fee minus its
            // credit. No jurisdiction filter is applied here, unlike the fee total.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader dataSetResult = null;
            // The dictionary stays empty when no row matches. A caller that indexes it by a
            // FeeTypes key then gets a KeyNotFoundException.
            Dictionary<string, decimal> result = new Dictionary<string, decimal>();
            int index = 0;
            // Each alias is computed in SQL. For example, WEIGHT_FEE_M 120 and WEIGHT_CREDIT_M 20
            // give FPY 100.
            StringBuilder querybuf = new StringBuilder("Select (WEIGHT_FEE_M - WEIGHT_CREDIT_M) FPY,");
            querybuf.Append(" (BASE_M - BASE_CREDIT_M) FPT,");
            querybuf.Append(" (LIGHT_VEH_FEE_M - LIGHT_VEH_CREDIT_M) FPX,");
            querybuf.Append(" (AGE_FEE_M - AGE_CREDIT_M) FPZ");
            querybuf.Append(" FROM " + SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES ");
            querybuf.Append(" Where ACCOUNT_NBR = " + accountNo.ToString());
            querybuf.Append(" And FL_NBR = " + fleetNo.ToString());
            querybuf.Append(" And FL_EXP_CCYY = " + flExpYear.ToString());
            querybuf.Append(" And FL_EXP_MM = " + flExpMonth.ToString());
            querybuf.Append(" And SUP_NBR = " + supNbr.ToString());
            querybuf.Append(" And VEH_ID = " + vehId.ToString());
            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();
                statement.CommandText = querybuf.ToString();
                statement.CommandType = System.Data.CommandType.Text;
                dataSetResult = statement.ExecuteReader();
                // Only the first row is read, and any further rows are ignored. Each key is added
                // once per call, so Add cannot hit a duplicate.
                if (dataSetResult.Read())
                {
                    result.Add(FeeTypes.FPY, getDecimalValue(dataSetResult, "FPY"));
                    result.Add(FeeTypes.FPT, getDecimalValue(dataSetResult, "FPT"));
                    result.Add(FeeTypes.FPX, getDecimalValue(dataSetResult, "FPX"));
                    result.Add(FeeTypes.FPZ, getDecimalValue(dataSetResult, "FPZ"));
                }
            }
            catch (System.Data.Common.DbException dbException)
            {
                // Database exceptions are logged by stack trace and rethrown. An empty result is
                // not treated as a failure.
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (System.Exception exception)
            {
                logger.Warn("Exception :: " + exception);
                throw new System.Exception("Exception while executing the query :: " + querybuf);
            }
            finally
            {
                // The reader, command and connection are released whether the row was read or an
                // exception occurred.
                disConnect(dataSetResult, statement, connection);
            }
            logger.Debug(querybuf + " :: " + index);
            logger.Debug("EXIT");
            return result;
        }

        ///<summary>
        /// This method is overriden from the IDCRS class because the old way of calculating the total fees did not
        /// subtract the credit amounts from the total irp fee. So to avoid that and to handle any external county credits,
        /// this method is overriden for MCS.
        /// </summary>
        public override decimal getTotalVehFeesForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Same total as getTotalVehFees, but read from MCS_IR_COR_VEH_FEES with COR_UID as an
            // extra key, so rows of different correction runs for the same vehicle do not mix.
            // Zero is returned when nothing matches, and the last row read wins when several do.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader dataSetResult = null;
            decimal result = new System.Decimal();
            result = default(System.Decimal);
            int index = 0;
            // For example, IRP_FEE_M 250 with CREDIT_M 40 gives 210.
            StringBuilder querybuf = new StringBuilder("Select (VEHFEES.IRP_FEE_M - VEHFEES.CREDIT_M) AMT_TO_CONSUME");
            querybuf.Append(" FROM " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEES VEHFEES ");
            querybuf.Append(" Where VEHFEES.ACCOUNT_NBR = " + accountNo.ToString());
            querybuf.Append(" And VEHFEES.FL_NBR = " + fleetNo.ToString());
            querybuf.Append(" And VEHFEES.FL_EXP_CCYY = " + flExpYear.ToString());
            querybuf.Append(" And VEHFEES.FL_EXP_MM = " + flExpMonth.ToString());
            querybuf.Append(" And VEHFEES.SUP_NBR = " + supNbr.ToString());
            querybuf.Append(" And VEHFEES.VEH_ID = " + vehId.ToString());
            // The correction id is compared as a plain number appended to the text, like the other
            // keys.
            querybuf.Append(" And VEHFEES.COR_UID = " + corUid.ToString());
            // The jurisdiction filter 'FL' is kept in the correction variant as well.
            querybuf.Append(" And VEHFEES.JUR = 'FL'");
            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();
                statement.CommandText = querybuf.ToString();
                statement.CommandType = System.Data.CommandType.Text;
                dataSetResult = statement.ExecuteReader();
                while (dataSetResult.Read())
                {
                    // Later rows overwrite earlier ones; the result is not accumulated.
                    result = getDecimalValue(dataSetResult, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + result);

            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (System.Exception exception)
            {
                logger.Warn("Exception :: " + exception);
                throw new System.Exception("Exception while executing the query :: " + querybuf);
            }
            finally
            {
                disConnect(dataSetResult, statement, connection);
            }
            logger.Debug(querybuf + " :: " + index);
            logger.Debug("EXIT");
            return result;
        }


        ///<summary>
        /// This method is called to get the county credit fields from the MCS_IR_VEH_SUP_CNTY_INFO table.
        /// These are useful in the case of external county credit (even regular credit in the case of 
        /// mo permit fee credit). Once the external credit is applied, the bal column in this table is
        /// updated to the balance value left.
        /// Note that the con_amt value should have already been set by the base calc before calling this method.
        ///</summary>
        public override Dictionary<string, decimal> getCountyCreditVehSupDistributed(
            int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // Joins MCS_IR_VEH_SUP to MCS_IR_VEH_SUP_CNTY_INFO on all six key columns and filters
            // the VEH_SUP side by the given key. A county row is therefore returned only when a
            // matching vehicle-supplement row exists. The four CNTY_CREDIT_*_AMT columns go into
            // the dictionary under FPT, FPX, FPY and FPZ.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader dataSetResult = null;
            // The dictionary is empty when the join finds no row, for example when the vehicle has
            // no county info row.
            Dictionary<string, decimal> result = new Dictionary<string, decimal>();
            int index = 0;
            StringBuilder querybuf = new StringBuilder(
                "Select CNTY_CREDIT_FPT_AMT, " + 
                "CNTY_CREDIT_FPX_AMT, " + 
                "CNTY_CREDIT_FPY_AMT, " + 
                "CNTY_CREDIT_FPZ_AMT " +
                "FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP vehSupp, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP_CNTY_INFO CNTY");
            // The join uses comma syntax with the join conditions in WHERE. The key values are
            // appended after the last join condition and apply to the VEH_SUP alias.
            querybuf.Append(" Where vehSupp.ACCOUNT_NBR=CNTY.ACCOUNT_NBR AND vehSupp.FL_NBR=CNTY.FL_NBR AND vehSupp.FL_EXP_CCYY=CNTY.FL_EXP_CCYY AND vehSupp.FL_EXP_MM=CNTY.FL_EXP_MM AND vehSupp.SUP_NBR=CNTY.SUP_NBR AND vehSupp.VEH_ID=CNTY.VEH_ID AND vehSupp.ACCOUNT_NBR = " + accountNo.ToString());
            querybuf.Append(" And vehSupp.FL_NBR = " + fleetNo.ToString());
            querybuf.Append(" And vehSupp.FL_EXP_CCYY = " + flExpYear.ToString());
            querybuf.Append(" And vehSupp.FL_EXP_MM = " + flExpMonth.ToString());
            querybuf.Append(" And vehSupp.SUP_NBR = " + supNbr.ToString());
            querybuf.Append(" And vehSupp.VEH_ID = " + vehId.ToString());
            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();
                statement.CommandText = querybuf.ToString();
                statement.CommandType = System.Data.CommandType.Text;
                dataSetResult = statement.ExecuteReader();
                // Only the first joined row is read, and any further rows are ignored.
                if (dataSetResult.Read())
                {
                    // The columns are added in a different order than in getBaseVehFeeDistributed,
                    // but the keys are the same FeeTypes names, so the two dictionaries can be
                    // paired key by key.
                    result.Add(FeeTypes.FPT, getDecimalValue(dataSetResult, "CNTY_CREDIT_FPT_AMT"));
                    result.Add(FeeTypes.FPX, getDecimalValue(dataSetResult, "CNTY_CREDIT_FPX_AMT"));
                    result.Add(FeeTypes.FPY, getDecimalValue(dataSetResult, "CNTY_CREDIT_FPY_AMT"));
                    result.Add(FeeTypes.FPZ, getDecimalValue(dataSetResult, "CNTY_CREDIT_FPZ_AMT"));
                }
            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (System.Exception exception)
            {
                logger.Warn("Exception :: " + exception);
                throw new System.Exception("Exception while executing the query :: " + querybuf);
            }
            finally
            {
                // The reader is closed through disConnect along with the command and connection.
                disConnect(dataSetResult, statement, connection);
            }
            logger.Debug(querybuf + " :: " + index);
            logger.Debug("EXIT");
            return result;
        }




        ///<summary>
        /// This method is called to update the MCS_IR_VEH_SUP_CNTY_INFO table after either 
        /// external county credit has benn applied or not applied.
        /// For details, visit that table view in MCS.
        ///</summary>
        public override void updateVehSuppForExternalCreditDistributed(
            int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, 
            Dictionary<string, decimal> amountsToUpdate)
        {
            // Writes four consumed-credit amounts into the CNTY_CREDIT_*_CON_AMT columns of the
            // MCS_IR_VEH_SUP_CNTY_INFO rows that join to the given vehicle supplement. Nothing is
            // read first, so the values written are exactly those in amountsToUpdate.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader dataSetResult = null;
            int result = 0;
            // The four dictionary lookups run while the SQL text is built, before the try block. A
            // dictionary missing FPT, FPX, FPY or FPZ therefore throws KeyNotFoundException at
            // once, unlogged and before any connection is opened. Each decimal enters the
            // statement as its ToString text.
            StringBuilder querybuf = new StringBuilder(
                "Update CNTY SET " +
                "CNTY_CREDIT_FPT_CON_AMT = " + amountsToUpdate[FeeTypes.FPT].ToString() + 
                ", CNTY_CREDIT_FPX_CON_AMT = " + amountsToUpdate[FeeTypes.FPX].ToString() +
                ", CNTY_CREDIT_FPY_CON_AMT = " + amountsToUpdate[FeeTypes.FPY].ToString() +
                ", CNTY_CREDIT_FPZ_CON_AMT = " + amountsToUpdate[FeeTypes.FPZ].ToString());
            // In this UPDATE ... FROM form the alias after UPDATE names the table that changes.
            // The VEH_SUP table only limits which county rows qualify.
            querybuf.Append(" FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP_CNTY_INFO CNTY ");
            // The join covers all six key columns, and the key values filter the VEH_SUP side.
            querybuf.Append(" Where VS.ACCOUNT_NBR=CNTY.ACCOUNT_NBR AND VS.FL_NBR=CNTY.FL_NBR AND VS.FL_EXP_CCYY=CNTY.FL_EXP_CCYY AND VS.FL_EXP_MM=CNTY.FL_EXP_MM AND VS.SUP_NBR=CNTY.SUP_NBR AND VS.VEH_ID=CNTY.VEH_ID AND vs.ACCOUNT_NBR = " + accountNo.ToString());
            querybuf.Append(" And vs.FL_NBR = " + fleetNo.ToString());
            querybuf.Append(" And vs.FL_EXP_CCYY = " + flExpYear.ToString());
            querybuf.Append(" And vs.FL_EXP_MM = " + flExpMonth.ToString());
            querybuf.Append(" And vs.SUP_NBR = " + supNbr.ToString());
            querybuf.Append(" And vs.VEH_ID = " + vehId.ToString());
            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();
                statement.CommandText = querybuf.ToString();
                statement.CommandType = System.Data.CommandType.Text;
                // The number of updated rows is only logged. It is neither returned nor checked,
                // so a key with no county row completes without error.
                result = statement.ExecuteNonQuery();
                logger.Debug("Query Result = " + result);
            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (System.Exception exception)
            {
                logger.Warn("Exception :: " + exception);
                throw new System.Exception("Exception while executing the query :: " + querybuf);
            }
            finally
            {
                // No reader is ever opened here, so dataSetResult is still null when passed to
                // disConnect.
                disConnect(dataSetResult, statement, connection);
            }
            logger.Debug(querybuf + " :: " + result);
            logger.Debug("EXIT");
        }


        ///<summary>
        /// This method is called to fetch the county credit fields from the MCS_IR_COR_VEH_SUP_CNTY_INFO table.
        /// These are useful in the case of external county credit (even regular credit in the case of 
        /// mo permit fee credit). Once the external credit is applied, the bal column in this table is
        /// updated to the balance value left.
        /// Note that the con_amt value should have already been set by the base calc before calling this method.
        ///</summary>
        public override Dictionary<string, decimal> getCountyCreditVehSupForErrorCorrectionDistributed(
            int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Correction twin of getCountyCreditVehSupDistributed. It reads the same four columns
            // from MCS_IR_COR_VEH_SUP and MCS_IR_COR_VEH_SUP_CNTY_INFO, with COR_UID added both as
            // a join column and as a filter, so only the county credit of one correction run is
            // returned.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader dataSetResult = null;
            // An empty dictionary is returned when no row matches the key with this correction id.
            Dictionary<string, decimal> result = new Dictionary<string, decimal>();
            int index = 0;
            StringBuilder querybuf = new StringBuilder(
                "Select CNTY_CREDIT_FPT_AMT, " +
                "CNTY_CREDIT_FPX_AMT, " +
                "CNTY_CREDIT_FPY_AMT, " +
                "CNTY_CREDIT_FPZ_AMT " +
                "FROM " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP vehSupp, " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP_CNTY_INFO CNTY");
            // COR_UID is part of the join condition, so a county row of one correction run never
            // pairs with the vehicle-supplement row of another.
            querybuf.Append(" Where vehSupp.ACCOUNT_NBR=CNTY.ACCOUNT_NBR AND vehSupp.FL_NBR=CNTY.FL_NBR AND vehSupp.FL_EXP_CCYY=CNTY.FL_EXP_CCYY AND vehSupp.FL_EXP_MM=CNTY.FL_EXP_MM AND vehSupp.SUP_NBR=CNTY.SUP_NBR AND vehSupp.VEH_ID=CNTY.VEH_ID AND vehSupp.COR_UID = CNTY.COR_UID AND vehSupp.ACCOUNT_NBR = " + accountNo.ToString());
            querybuf.Append(" And vehSupp.FL_NBR = " + fleetNo.ToString());
            querybuf.Append(" And vehSupp.FL_EXP_CCYY = " + flExpYear.ToString());
            querybuf.Append(" And vehSupp.FL_EXP_MM = " + flExpMonth.ToString());
            querybuf.Append(" And vehSupp.SUP_NBR = " + supNbr.ToString());
            querybuf.Append(" And vehSupp.VEH_ID = " + vehId.ToString());
            querybuf.Append(" And vehSupp.COR_UID = " + corUid.ToString());
            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();
                statement.CommandText = querybuf.ToString();
                statement.CommandType = System.Data.CommandType.Text;
                dataSetResult = statement.ExecuteReader();
                // Only the first row is read, as in the non-correction variant.
                if (dataSetResult.Read())
                {
                    result.Add(FeeTypes.FPT, getDecimalValue(dataSetResult, "CNTY_CREDIT_FPT_AMT"));
                    result.Add(FeeTypes.FPX, getDecimalValue(dataSetResult, "CNTY_CREDIT_FPX_AMT"));
                    result.Add(FeeTypes.FPY, getDecimalValue(dataSetResult, "CNTY_CREDIT_FPY_AMT"));
                    result.Add(FeeTypes.FPZ, getDecimalValue(dataSetResult, "CNTY_CREDIT_FPZ_AMT"));
                }
            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (System.Exception exception)
            {
                logger.Warn("Exception :: " + exception);
                throw new System.Exception("Exception while executing the query :: " + querybuf);
            }
            finally
            {
                disConnect(dataSetResult, statement, connection);
            }
            logger.Debug(querybuf + " :: " + index);
            logger.Debug("EXIT");
            return result;
        }

        ///<summary>
        /// This method is called to fetch the BASE_M entris from the BASE_COR_VEH_FEES table.
        /// This is used to get the distributed values for the county credit calculation.
        /// This value is used only if the credit amount customer wants is more than what we have.
        ///</summary>
        public override Dictionary<string, decimal> getBaseVehFeeErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Returns the same four net components as getBaseVehFeeDistributed, read from
            // MCS_IR_COR_BASE_VEH_FEES for one COR_UID. The dictionary is empty when no row exists
            // for that correction.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader dataSetResult = null;
            Dictionary<string, decimal> result = new Dictionary<string, decimal>();
            int index = 0;
            // For example, a correction row with BASE_M 300 and BASE_CREDIT_M 120 gives FPT 180.
            StringBuilder querybuf = new StringBuilder("Select (WEIGHT_FEE_M - WEIGHT_CREDIT_M) FPY,");
            querybuf.Append(" (BASE_M - BASE_CREDIT_M) FPT,");
            querybuf.Append(" (LIGHT_VEH_FEE_M - LIGHT_VEH_CREDIT_M) FPX,");
            querybuf.Append(" (AGE_FEE_M - AGE_CREDIT_M) FPZ");
            querybuf.Append(" FROM " + SCHEMA_TRANS + ".MCS_IR_COR_BASE_VEH_FEES ");
            querybuf.Append(" Where ACCOUNT_NBR = " + accountNo.ToString());
            querybuf.Append(" And FL_NBR = " + fleetNo.ToString());
            querybuf.Append(" And FL_EXP_CCYY = " + flExpYear.ToString());
            querybuf.Append(" And FL_EXP_MM = " + flExpMonth.ToString());
            querybuf.Append(" And SUP_NBR = " + supNbr.ToString());
            querybuf.Append(" And VEH_ID = " + vehId.ToString());
            // The correction id narrows the base fee row to one correction run of this vehicle.
            querybuf.Append(" And COR_UID = " + corUid.ToString());
            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();
                statement.CommandText = querybuf.ToString();
                statement.CommandType = System.Data.CommandType.Text;
                dataSetResult = statement.ExecuteReader();
                // Only the first matching row is read.
                if (dataSetResult.Read())
                {
                    result.Add(FeeTypes.FPY, getDecimalValue(dataSetResult, "FPY"));
                    result.Add(FeeTypes.FPT, getDecimalValue(dataSetResult, "FPT"));
                    result.Add(FeeTypes.FPX, getDecimalValue(dataSetResult, "FPX"));
                    result.Add(FeeTypes.FPZ, getDecimalValue(dataSetResult, "FPZ"));
                }
            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (System.Exception exception)
            {
                logger.Warn("Exception :: " + exception);
                throw new System.Exception("Exception while executing the query :: " + querybuf);
            }
            finally
            {
                disConnect(dataSetResult, statement, connection);
            }
            logger.Debug(querybuf + " :: " + index);
            logger.Debug("EXIT");
            return result;
        }

        ///<summary>
        /// This method is called to update the MCS_IR_COR_VEH_SUP_CNTY_INFO table after either 
        /// external county credit has benn applied or not applied.
        /// For details, visit that table view in MCS.
        ///</summary>
        public override void updateVehSuppForExternalCreditForErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, Dictionary<string, decimal> amountsToUpdate)
        {
            // Correction twin of updateVehSuppForExternalCreditDistributed. It writes the four
            // consumed amounts into MCS_IR_COR_VEH_SUP_CNTY_INFO, aliased VCR, for rows that join
            // to the correction vehicle-supplement row with the same COR_UID.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader dataSetResult = null;
            int result = 0;
            // As in the non-correction update, the four lookups happen before the try block. A
            // missing key throws KeyNotFoundException without logging and before a connection
            // exists.
            StringBuilder querybuf = new StringBuilder(
                "Update VCR SET " +
                "CNTY_CREDIT_FPT_CON_AMT = " + amountsToUpdate[FeeTypes.FPT].ToString() +
                ", CNTY_CREDIT_FPX_CON_AMT = " + amountsToUpdate[FeeTypes.FPX].ToString() +
                ", CNTY_CREDIT_FPY_CON_AMT = " + amountsToUpdate[FeeTypes.FPY].ToString() +
                ", CNTY_CREDIT_FPZ_CON_AMT = " + amountsToUpdate[FeeTypes.FPZ].ToString());
            querybuf.Append(" FROM " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP_CNTY_INFO VCR ");
            // COR_UID appears in the join condition and again as a filter value below, so only the
            // rows of this correction run are updated.
            querybuf.Append(" Where VS.ACCOUNT_NBR=VCR.ACCOUNT_NBR AND VS.FL_NBR=VCR.FL_NBR AND VS.FL_EXP_CCYY=VCR.FL_EXP_CCYY AND VS.FL_EXP_MM=VCR.FL_EXP_MM AND VS.SUP_NBR=VCR.SUP_NBR AND VS.VEH_ID=VCR.VEH_ID AND VS.COR_UID = VCR.COR_UID AND vs.ACCOUNT_NBR = " + accountNo.ToString());
            querybuf.Append(" And vs.FL_NBR = " + fleetNo.ToString());
            querybuf.Append(" And vs.FL_EXP_CCYY = " + flExpYear.ToString());
            querybuf.Append(" And vs.FL_EXP_MM = " + flExpMonth.ToString());
            querybuf.Append(" And vs.SUP_NBR = " + supNbr.ToString());
            querybuf.Append(" And vs.VEH_ID = " + vehId.ToString());
            querybuf.Append(" And vs.COR_UID = " + corUid.ToString());
            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();
                statement.CommandText = querybuf.ToString();
                statement.CommandType = System.Data.CommandType.Text;
                // The affected-row count is logged only. Zero rows updated is not reported to the
                // caller.
                result = statement.ExecuteNonQuery();
                logger.Debug("Query Result = " + result);
            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (System.Exception exception)
            {
                logger.Warn("Exception :: " + exception);
                throw new System.Exception("Exception while executing the query :: " + querybuf);
            }
            finally
            {
                disConnect(dataSetResult, statement, connection);
            }
            logger.Debug(querybuf + " :: " + result);
            logger.Debug("EXIT");
        }







        ///<summary>
        /// This method is called to update the MCS_IR_VEH_SUP_CNTY_INFO table after either 
        /// external county credit has benn applied or not applied.
        /// For details, visit that table view in MCS.
        ///
        /// This is no more used since it is not including all types of credit fields.
        ///</summary>
        public override void updateVehSuppForExternalCredit(
            int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0)
        {
            // Writes amountToUpdate, as its ToString text, into the single CNTY_CREDIT_CON_AMT
            // column of the county-info rows joined to the given vehicle supplement. The
            // distributed variant writes four per-component columns instead.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader dataSetResult = null;
            int result = 0;
            // The SET clause and the FROM list are built as one literal. The updated table is the
            // one aliased VCR.
            StringBuilder querybuf = new StringBuilder(
                "Update VCR SET " +
                "CNTY_CREDIT_CON_AMT = " + amountToUpdate.ToString() +
                " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP_CNTY_INFO VCR ");
            querybuf.Append(" Where VS.ACCOUNT_NBR=VCR.ACCOUNT_NBR AND VS.FL_NBR=VCR.FL_NBR AND VS.FL_EXP_CCYY=VCR.FL_EXP_CCYY AND VS.FL_EXP_MM=VCR.FL_EXP_MM AND VS.SUP_NBR=VCR.SUP_NBR AND VS.VEH_ID=VCR.VEH_ID AND vs.ACCOUNT_NBR = " + accountNo.ToString());
            querybuf.Append(" And vs.FL_NBR = " + fleetNo.ToString());
            querybuf.Append(" And vs.FL_EXP_CCYY = " + flExpYear.ToString());
            querybuf.Append(" And vs.FL_EXP_MM = " + flExpMonth.ToString());
            querybuf.Append(" And vs.SUP_NBR = " + supNbr.ToString());
            querybuf.Append(" And vs.VEH_ID = " + vehId.ToString());
            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();
                statement.CommandText = querybuf.ToString();
                statement.CommandType = System.Data.CommandType.Text;
                // The count of updated rows is logged, not returned.
                result = statement.ExecuteNonQuery();
                logger.Debug("Query Result = " + result);
            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (System.Exception exception)
            {
                logger.Warn("Exception :: " + exception);
                throw new System.Exception("Exception while executing the query :: " + querybuf);
            }
            finally
            {
                disConnect(dataSetResult, statement, connection);
            }
            logger.Debug(querybuf + " :: " + result);
            logger.Debug("EXIT");
        }

        ///<summary>
        /// This method is called to update the MCS_IR_COR_VEH_SUP_CNTY_INFO table after either 
        /// external county credit has benn applied or not applied.
        /// For details, visit that table view in MCS.
        /// This is no more used since it is not including all types of credit fields.
        ///</summary>
        public override void updateVehSuppForExternalCreditForErrorCorrection(
            int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid,
            decimal amountToUpdate, decimal originalCredit = 0)
        {
            // Correction twin of updateVehSuppForExternalCredit. It writes one amount into
            // CNTY_CREDIT_CON_AMT of MCS_IR_COR_VEH_SUP_CNTY_INFO, limited by COR_UID both in the
            // join and in the filter.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader dataSetResult = null;
            int result = 0;
            StringBuilder querybuf = new StringBuilder(
                "Update VCR SET " +
                "CNTY_CREDIT_CON_AMT = " + amountToUpdate.ToString() +
                " FROM " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP_CNTY_INFO VCR ");
            querybuf.Append(" Where VS.ACCOUNT_NBR=VCR.ACCOUNT_NBR AND VS.FL_NBR=VCR.FL_NBR AND VS.FL_EXP_CCYY=VCR.FL_EXP_CCYY AND VS.FL_EXP_MM=VCR.FL_EXP_MM AND VS.SUP_NBR=VCR.SUP_NBR AND VS.VEH_ID=VCR.VEH_ID AND VS.COR_UID = VCR.COR_UID AND vs.ACCOUNT_NBR = " + accountNo.ToString());
            querybuf.Append(" And vs.FL_NBR = " + fleetNo.ToString());
            querybuf.Append(" And vs.FL_EXP_CCYY = " + flExpYear.ToString());
            querybuf.Append(" And vs.FL_EXP_MM = " + flExpMonth.ToString());
            querybuf.Append(" And vs.SUP_NBR = " + supNbr.ToString());
            querybuf.Append(" And vs.VEH_ID = " + vehId.ToString());
            // The correction id restricts the update to one correction run's rows.
            querybuf.Append(" And vs.COR_UID = " + corUid.ToString());
            try
            {
                connection = getDatabaseConnectionSql();
                statement = connection.CreateCommand();
                statement.CommandText = querybuf.ToString();
                statement.CommandType = System.Data.CommandType.Text;
                // The row count is only logged. No rows matched is not an error here.
                result = statement.ExecuteNonQuery();
                logger.Debug("Query Result = " + result);
            }
            catch (System.Data.Common.DbException dbException)
            {
                logger.Error(dbException.StackTrace);
                throw dbException;
            }
            catch (System.Exception exception)
            {
                logger.Warn("Exception :: " + exception);
                throw new System.Exception("Exception while executing the query :: " + querybuf);
            }
            finally
            {
                disConnect(dataSetResult, statement, connection);
            }
            logger.Debug(querybuf + " :: " + result);
            logger.Debug("EXIT");
        }


        /// <summary>
        /// Stored procedure - GetVehicles_Adj - Gets the vehicles for Audit
        /// Poiunter to the Stored Procedure from where the data is retrieved.
        /// Procedure name - GetVehicles
        /// Database - DBFEE
        /// </summary>
        protected static string E_ADJ_VEHICLE_INFO = SCHEMA_TRANS + ".GETVEHICLES_ADJ_E";
        ///<summary>
        /// Stored procedure - getVehicles_Chc - Gets the vehicles for Audit
        /// Poiunter to the Stored Procedure from where the data is retrieved.
        /// Procedure name - getVehicles_Chc
        /// Database - DBFEE
        ///</summary>
        protected static string E_CHC_VEHICLE_INFO = SCHEMA_TRANS + ".GETVEHICLES_CHC_E";
        ///<summary>
        /// Stored procedure - getVehicles - Gets the vehicles for Audit
        /// Poiunter to the Stored Procedure from where the data is retrieved.
        /// Procedure name - getVehicles
        /// Database - DBFEE
        ///</summary>
        protected static string E_VEHICLE_INFO = SCHEMA_TRANS + ".GETVEHICLES_E";
        ///<summary>
        /// Stored procedure - GetVehicles_Adj - Gets the vehicles for Audit
        /// Poiunter to the Stored Procedure from where the data is retrieved.
        /// Procedure name - GetVehicles
        /// Database - DBFEE
        ///</summary>

        protected static string ADJ_VEHICLE_INFO = SCHEMA_TRANS + ".GETVEHICLES_ADJ";
        ///<summary>
        /// Stored procedure - getVehicles_Chc - Gets the vehicles for Audit
        /// Poiunter to the Stored Procedure from where the data is retrieved.
        /// Procedure name - getVehicles_Chc
        /// Database - DBFEE
        ///</summary>
        protected static string CHC_VEHICLE_INFO = SCHEMA_TRANS + ".GETVEHICLES_CHC";
        ///<summary>
        /// Stored procedure - getVehicles - Gets the vehicles for Audit
        /// Poiunter to the Stored Procedure from where the data is retrieved.
        /// Procedure name - getVehicles
        /// Database - DBFEE
        ///</summary>
        protected static string VEHICLE_INFO = SCHEMA_TRANS + ".GETVEHICLES";


        /// <summary>
        /// This method is used to collect the list of vehicles which have been input for an
        /// Audit fee computation. This is a overriden method due to stored procedure change between IR and DCR.
        /// </summary>
        /// <param name="query">
        /// Query Object supplied by the awMain for providing inputs to the stored procedure
        /// </param>
        /// <param name="startIndex">The starting point of vehicle index.</param>
        /// <param name="endIndex">The ending point of vehicle index.</param>
        public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            // Chooses one of six vehicle procedures. Computation type AUDIT or ERROR_CORRECTION,
            // compared case-insensitively, selects the _E procedures with nine parameters; any
            // other type selects the plain ones with eight. Within each group, ADD_JURISDICTION
            // picks the ADJ procedure, CHANGE_CARRIER_TYPE the CHC one, and other supplement types
            // the general one. Each returned row becomes a VehicleFee holding a new VehicleBase
            // and, for some supplement types, an old VehicleBase built by further lookups.
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand procStatement = null;
            DbDataReader dataSetResult = null;
            // The list starts empty and is returned unchanged when the procedure yields no rows.
            List<VehicleFee> vehicles = new List<VehicleFee>();
            VehicleFee newVehicle = null;

            // Both bases are declared outside the loop and reassigned per row. An old base is
            // attached to a vehicle only inside the supplement-type branches further down.
            VehicleBase oldVehBase = null;
            VehicleBase vehBase = null;

            // serviceTransId is overwritten by each kept row before that same row's
            // ADD_WITH_TRANSFER branch reads it.
            int serviceTransId = 0;
            // Counts the vehicles actually added. Rows skipped for service type AFF are not
            // counted.
            int totVehicleSize = 0;

            // The key values are read once from the query. fleetMonth and fleetCCYY are also used
            // in the month count of every row.
            int corAcctNumber = query.getCarrierAccountNumber();
            int fleetNumber = query.getFleetNumber();
            int fleetCCYY = query.getRegYear();
            int fleetMonth = query.getRegMonth();
            int supplementNumber = query.getSupplementNumber();
            string suppType = query.getSupplementType();
            // computeType decides both the procedure group and, through the same test further
            // down, the layout of parameter slots 7 and 8.
            string computeType = query.getFeeComputationType();
            string servType = null;

            logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex);
            logger.Debug("getVehicles --> (accountNbr : " + corAcctNumber +
                " fleetNbr : " + fleetNumber + " flteetExpCCYY : " + fleetCCYY + " fleetExpMM : " + fleetMonth +
                " supplementNbr : " + supplementNumber + " supplementType : " + suppType + ")");
            try
            {
                // The connection is opened before the procedure is chosen. The finally block
                // releases it even when the fleet transfer path returns early.
                connection = getDatabaseConnectionSql();
                procStatement = connection.CreateCommand();
                procStatement.CommandType = System.Data.CommandType.StoredProcedure;

                DbParameter[] param = null;
                int countparams = 0;
                // AUDIT and ERROR_CORRECTION share the _E procedures, which take the correction id
                // as an extra input.
                if (StringUtils.equalsIgnoreCaseOr(computeType,
                    new string[]{
                    FeeComputationTypes.AUDIT, 
                    FeeComputationTypes.ERROR_CORRECTION}))
                {
                    // Supplement type is matched case-insensitively here, while the fleet transfer
                    // and renewal test below uses case-sensitive Equals.
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        countparams = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        procStatement.CommandText = E_ADJ_VEHICLE_INFO;
                        param = new DbParameter[countparams];
                    }
                    else if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        countparams = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        procStatement.CommandText = E_CHC_VEHICLE_INFO;
                        param = new DbParameter[countparams];
                    }
                    else
                    {
                        //259 - RWC Fleet Transfer defect
                        if ((suppType.Equals(SupplementServiceTypes.FLEET_TRANSFER) ||
                                suppType.Equals(SupplementServiceTypes.RENEWAL)) &&
                                query.getOldFleetBase() != null &&
                                query.getOldFleetBase().getFleetNumber() != 0 &&
                                query.getOldFleetBase().getFleetExpiryMonth() != 0 &&
                                query.getOldFleetBase().getFleetExpiryYear() != 0)
                        {
                            // Fleet transfer or renewal with a fully populated old fleet (non-zero
                            // fleet number, expiry month and expiry year) is handed to
                            // getVehicles_FTF, and its list is returned at once. The procedure
                            // prepared here is never executed. A null supplement type makes
                            // suppType.Equals throw a NullReferenceException, which the generic
                            // catch rethrows.
                            vehicles = getVehicles_FTF(query, startIndex, endIndex);
                            return vehicles;
                        }
                        // The general _E procedure takes the same nine parameters as its ADJ and
                        // CHC siblings.
                        countparams = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        procStatement.CommandText = E_VEHICLE_INFO;
                        param = new DbParameter[countparams];
                    }
                }
                else
                {
                    // Any computation type other than AUDIT or ERROR_CORRECTION, including a null
                    // one, lands in this group of eight-parameter procedures.
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        countparams = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        procStatement.CommandText = ADJ_VEHICLE_INFO;
                        param = new DbParameter[countparams];
                    }
                    else if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        countparams = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        procStatement.CommandText = CHC_VEHICLE_INFO;
                        param = new DbParameter[countparams];
                    }
                    else
                    {
                        //259 - RWC Fleet Transfer defect
                        if ((suppType.Equals(SupplementServiceTypes.FLEET_TRANSFER) ||
                                suppType.Equals(SupplementServiceTypes.RENEWAL)) &&
                                query.getOldFleetBase() != null &&
                                query.getOldFleetBase().getFleetNumber() != 0 &&
                                query.getOldFleetBase().getFleetExpiryMonth() != 0 &&
                                query.getOldFleetBase().getFleetExpiryYear() != 0)
                        {
                            // Defect fix 383 - The old batch counterpart used this for non-id mode, so need to branch.
                            vehicles = getVehicles_FTF(query, startIndex, endIndex);
                            // The same old-fleet test as in the audit branch hands the call to
                            // getVehicles_FTF for non-audit computations too.
                            return vehicles;
                        }
                        // The general plain procedure is the fallback for every supplement type
                        // not matched above.
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        procStatement.CommandText = VEHICLE_INFO;
                        countparams = 8;
                        param = new DbParameter[countparams];
                    }
                }

                // Parameters are created first and named afterwards by position. Slots 0 to 6 are
                // the same for all six procedures, and only slots 7 and 8 differ by computation
                // type.
                for (int i = 0; i < countparams; i++)
                {
                    param[i] = procStatement.CreateParameter();
                }
                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = corAcctNumber;

                param[1].ParameterName = getParameterString("fleetNum");
                param[1].Value = fleetNumber;

                // Slot 2 carries the fleet month before slot 3 carries the year, the reverse of
                // the insert methods. Each name set through getParameterString has to match the
                // chosen procedure.
                param[2].ParameterName = getParameterString("fleetMonth");
                param[2].Value = fleetMonth;

                param[3].ParameterName = getParameterString("fleetCCYY");
                param[3].Value = fleetCCYY;

                param[4].ParameterName = getParameterString("suppNum");
                param[4].Value = supplementNumber;

                param[5].ParameterName = getParameterString("startIndex");
                param[5].Value = startIndex;

                param[6].ParameterName = getParameterString("endIndex");
                param[6].Value = endIndex;

                // The computation-type test is repeated by reading the query again. The slot
                // layout matches countparams as long as that value is the same as the computeType
                // read earlier.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                        new string[]{ FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
                {
                    // The correction id is passed as returned by the query, without the decimal
                    // conversion used in the correction insert.
                    param[7].ParameterName = getParameterString("corUid");
                    param[7].Value = query.getCorUid();

                    param[8].ParameterName = getParameterString("OUT_SQLCODE");
                    param[8].Direction = System.Data.ParameterDirection.Output;
                    param[8].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    // For eight-parameter procedures the output code takes slot 7, the last one.
                    param[7].ParameterName = getParameterString("OUT_SQLCODE");
                    param[7].Direction = System.Data.ParameterDirection.Output;
                    param[7].DbType = System.Data.DbType.Int32;
                }

                // The parameters are added in array order, which is also the order they were named
                // in.
                for (int i = 0; i < countparams; i++)
                {
                    procStatement.Parameters.Add(param[i]);
                }

                // The result set is read row by row. Columns fetched with GetString, GetDecimal or
                // GetDateTime must be non-null, or that row throws.
                dataSetResult = procStatement.ExecuteReader();
                // Each row yields at most one VehicleFee; AFF rows yield none.
                while ((dataSetResult != null) && dataSetResult.Read())
                {
                    // A fresh VehicleFee and VehicleBase are made for every row, so no field
                    // carries over from the previous row.
                    newVehicle = new VehicleFee();
                    vehBase = new VehicleBase();

                    int recCount = dataSetResult.RecordsAffected;
                    // Setting the Vehicle Type
                    string bodyStyle = dataSetResult.GetString(dataSetResult.GetOrdinal("BODY_STYLE_I"));
                    // The vehicle type is derived by setVehicleType from BODY_STYLE_I, which is
                    // read with GetString and therefore must not be null.
                    setVehicleType(vehBase, bodyStyle);
                    // In connection with Trailer Fee Exemption, Define vehicle
                    // to have this field set to the fiscal year of most recent
                    // fee calc  
                    if (bodyStyle.Equals("3S") || bodyStyle.Equals("5S"))
                    {
                        // Only body styles 3S and 5S, compared case-sensitively, get the next fee
                        // calc year. A null column becomes an empty string, and other body styles
                        // leave the field unset.
                        vehBase.setNextFeeCalcYear(dataSetResult["TRL_LST_FEE_CCYY"] == System.DBNull.Value
                            ? "" : dataSetResult["TRL_LST_FEE_CCYY"].ToString());
                    }

                    // Missing SPL_PMT_F, NEW_STKR_F and LUGGAGE_F values default to "N" rather
                    // than null.
                    string specialPermit = dataSetResult["SPL_PMT_F"] == System.DBNull.Value ? 
                        "N" : dataSetResult["SPL_PMT_F"].ToString();
                    vehBase.SpecialPermitFlag = specialPermit;

                    string newStickerFlag = dataSetResult["NEW_STKR_F"] == System.DBNull.Value ?
                        "N" : dataSetResult["NEW_STKR_F"].ToString();
                    vehBase.NewStickerFlag = newStickerFlag;

                    string luggageRack = dataSetResult["LUGGAGE_F"] == System.DBNull.Value ?
                        "N" : dataSetResult["LUGGAGE_F"].ToString();
                    vehBase.LuggageRack = luggageRack;

                    // The back-fee weight, month and penalty date come through the base-class
                    // getters, not through the direct Get calls used elsewhere in this loop.
                    vehBase.setBackFeeWeight(getIntValue(dataSetResult, "BACK_WEIGHT_Q"));
                    vehBase.setBackFeeMonth(getIntValue(dataSetResult, "BACK_MONTH_Q"));
                    vehBase.setBackFeePenaltyDt(getDateTimeValue(dataSetResult, "BCK_FEE_PENALTY_DT"));

                    //Setting the Personalized Plate Number for the AAC,AFL,AVE, RWC which needs it
                    if (StringUtils.equalsIgnoreCaseOr(suppType, 
                        new string[]{ "AAC", "AFL", "AVE", "RWC","AXV","RNC", "DEV" }))
                    {
                        // The plate number is taken only for the listed supplement types, matched
                        // case-insensitively, with a null column stored as an empty string.
                        vehBase.setPersonalisedPlateNumber(dataSetResult["PLATE_NBR"] == System.DBNull.Value ?
                          "" : dataSetResult["PLATE_NBR"].ToString());
                    }
                    // ADM_F is read with GetString here and set again from the same column further
                    // down, so both calls store the same value.
                    vehBase.setAdmFlag(dataSetResult.GetString(dataSetResult.GetOrdinal("ADM_F")));
                    // A null trailer invoice date becomes DateTime.MinValue before
                    // Convert.ToDateTime runs.
                    vehBase.setTrailerBillReceiptDate(Convert.ToDateTime(dataSetResult["TRL_FEE_INV_DT"] == System.DBNull.Value ?
                            System.DateTime.MinValue : dataSetResult["TRL_FEE_INV_DT"]));
                    vehBase.setStickerCCYY(dataSetResult["STKR_CCYY"] == System.DBNull.Value ?
                            "" : dataSetResult["STKR_CCYY"].ToString());
                    // CNTY_PLATE_NBR and CNTY_PLATE_TYPE are read with GetString and must be
                    // non-null.
                    vehBase.setCountryPlateNumber(dataSetResult.GetString(dataSetResult.GetOrdinal("CNTY_PLATE_NBR")));
                    vehBase.setCountryPlateType(dataSetResult.GetString(dataSetResult.GetOrdinal("CNTY_PLATE_TYPE")));
                    vehBase.setCreditMmNumber(getIntValue(dataSetResult, "CREDIT_MM_NBR"));
                    vehBase.OverrideStickerFee = getStringValue(dataSetResult, "STKR_FEE_OVERRIDE_F");
                    vehBase.OverrideTAFee = getStringValue(dataSetResult, "TEMP_AUTH_FEE_OVERRIDE_F");
                    //This is for Plan type
                    vehBase.setCountyWeight(getIntValue(dataSetResult, "CNTY_WGT"));
                    // The county code and county weight come through base-class getters, unlike
                    // the plate columns above.
                    vehBase.setCountyCd(getStringValue(dataSetResult, "COUNTY_CD"));
                    // VEH_ID is read as an int and stored as text. The text is later turned back
                    // with Convert.ToInt32 for getPaymentType and getOldVehicles_AMF, and it
                    // serves as the key for the fee-list and effective-date lookups.
                    string vehicleId = (Convert.ToString(getIntValue(dataSetResult, "VEH_ID")));
                    vehBase.setVehicleId(vehicleId.Trim());
                    string vin = dataSetResult.GetString(dataSetResult.GetOrdinal("VIN_I"));
                    // The VIN is stored trimmed. VIN_I comes through GetString, so a null VIN
                    // throws.
                    vehBase.setVin(vin.Trim());

                    List<String> suppPaymentType = new List<String>();
                    suppPaymentType = getPaymentType(query, Convert.ToInt32(vehicleId));
                    // The plate returned flag is set here and again further down from the same
                    // column with the same null default.
                    vehBase.setPlateReturnedFlag(dataSetResult["PLATE_RETURNED_F"] == System.DBNull.Value ?
                        "" : dataSetResult["PLATE_RETURNED_F"].ToString());
                    // A null DELETE_DT becomes DateTime.MinValue.
                    vehBase.setDeletionDate(dataSetResult["DELETE_DT"] == System.DBNull.Value ?
                        DateTime.MinValue : Convert.ToDateTime(dataSetResult["DELETE_DT"]));
                    int vehId = Convert.ToInt32(vehicleId);
                    // The registration id and seat count come through getIntValue and are stored
                    // unchanged.
                    int regId = getIntValue(dataSetResult, "REG_ID");
                    vehBase.setRegId(regId);       //defect fix#470

                    int seats = getIntValue(dataSetResult, "SEATS_Q");
                    vehBase.setSeats(seats);       //defect fix#470

                    // The factory price is read as a double through the base getter.
                    vehBase.setFactoryPrice(getDoubleValue(dataSetResult, "FACTORY_M"));
                    DateTime purchaseDate = getDateTimeValue(dataSetResult, "PURCHASE_D");

                    vehBase.setPurchaseDate(purchaseDate);
                    // PURCHASE_M is read with GetDecimal, so a null purchase price throws. The
                    // value is narrowed to float for the VehicleBase.
                    decimal purchasePrice = dataSetResult.GetDecimal(dataSetResult.GetOrdinal("PURCHASE_M"));
                    vehBase.setPurchasePrice((float)purchasePrice);
                    decimal purchasePriceCad = 0;

                    Query purchaseQuery = new Query();
                    purchaseQuery.setInvoiceDate(purchaseDate);

                    // The CAD purchase price is given the plain purchase amount, with no
                    // conversion applied.
                    purchasePriceCad = purchasePrice;

                    vehBase.setPurchasePriceCad((float)purchasePriceCad);

                    // The weights, fuel type, model year and axle counts are copied straight onto
                    // the base. FUEL_TYPE_I is read with GetString and must be present.
                    int grossWgt = getIntValue(dataSetResult, "GROSS_WEIGHT_Q");
                    vehBase.setGrossWeight(grossWgt);
                    int unladenWgt = getIntValue(dataSetResult, "UNLADEN_WEIGHT_Q");
                    vehBase.setUnladenWeight(unladenWgt);
                    string fuel = dataSetResult.GetString(dataSetResult.GetOrdinal("FUEL_TYPE_I"));
                    vehBase.setFuelType(fuel);
                    int year = getIntValue(dataSetResult, "MODEL_CCYY");
                    vehBase.setModelYear(year);
                    int axles = getIntValue(dataSetResult, "AXLES_Q");
                    vehBase.setAxels(axles);
                    int combAxles = getIntValue(dataSetResult, "COMBINED_AXLES");
                    vehBase.setCombinedAxels(combAxles);
                    // The weight group is read as a short and widened to int.
                    short wgtGrp = getShortValue(dataSetResult, "WEIGHT_GROUP_NBR");
                    vehBase.setWeightGroupNumber(Convert.ToInt32(wgtGrp));
                    DateTime feeCompDate = DateTime.MinValue;

                    // VEH_SUPP_EFF_D is read with GetDateTime and has no null default. It becomes
                    // the fee computation date and drives the month count below, replacing the
                    // MinValue set just above.
                    feeCompDate = dataSetResult.GetDateTime(Convert.ToInt32(dataSetResult.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehBase.setFeeComputationDate(feeCompDate);

                    // The second-half flag is fixed to "N" for every vehicle loaded here.
                    vehBase.setSecondHalfFlag("N");
                    //Calrario
                    string colFlag = dataSetResult.GetString(dataSetResult.GetOrdinal("CALRARIO_F"));
                    // This and the following special-truck, motorcycle and cab card flags are read
                    // with GetString, so each must be non-null in every row.
                    vehBase.setCalrarioFlag(colFlag);

                    //Calrario Trailer
                    string colTrlFlag = dataSetResult.GetString(dataSetResult.GetOrdinal("CALRARIO_TRL_F"));
                    vehBase.setCalrarioTrailerFlag(colTrlFlag);

                    //Ralrorel
                    string ralrorelSpecialTrk = dataSetResult.GetString(dataSetResult.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBase.setRalrorelSpecialTrackIndicator(ralrorelSpecialTrk);

                    //Calrario Special Track
                    string coSpecial = dataSetResult.GetString(dataSetResult.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBase.setCalrarioSpecialTrackIndicator(coSpecial);

                    //Motorcycle 
                    string mcoFlag = dataSetResult.GetString(dataSetResult.GetOrdinal("MCO_F"));
                    vehBase.setMcoFlag(mcoFlag);

                    //Plate Returned
                    string plateRetrnd = dataSetResult["PLATE_RETURNED_F"] == System.DBNull.Value ?
                        "" : dataSetResult["PLATE_RETURNED_F"].ToString();
                    vehBase.setPlateReturnedFlag(plateRetrnd);

                    //Cab Card
                    string cabFlag = dataSetResult.GetString(dataSetResult.GetOrdinal("CAB_CARD_F"));
                    vehBase.setCabCardFlag(cabFlag);

                    //Cab Card Issue Date
                    DateTime cabIssueDate = getDateTimeValue(dataSetResult, "CAB_CARD_ISSUE_DT");
                    vehBase.setCabCardIssueDt(cabIssueDate);

                    //Admin
                    string adminFlag = dataSetResult.GetString(dataSetResult.GetOrdinal("ADM_F"));
                    vehBase.setAdmFlag(adminFlag);

                    //Transfer From Fleet(XFR_FRM_FLT_NBR)
                    string transFleet = Convert.ToString(getShortValue(dataSetResult, "XFR_FRM_FLT_NBR"));
                    // The transfer-from fleet number is read as a short and stored as its decimal
                    // text, so a zero value becomes "0".
                    newVehicle.setTransferFromFleetNumber(transFleet);
                    //Transfer from plate(XFR_PLATE_NBR)
					string transPlat = dataSetResult.GetString(dataSetResult.GetOrdinal("XFR_PLATE_NBR"));
                    // The transfer plate number is kept in transPlat because the replace-tag
                    // decision below uses it.
                    newVehicle.setTransferFromPlateNumber(transPlat);

                    // The row's own service type is stored on the vehicle and also steers the skip
                    // and combined-supplement decisions below.
                    servType = dataSetResult.GetString(dataSetResult.GetOrdinal("SERVICE_TYPE_I"));
                    newVehicle.setServiceType(servType);

                    // Rows with service type AFF, in any case, are dropped here after their
                    // VehicleBase has been filled. They are not added or counted, and no fee list
                    // or old base is fetched for them.
                    if (StringUtils.equalsIgnoreCase(servType, "AFF"))
                    {
                        continue;
                    }

                    // The month count runs from the effective month through the fleet expiry
                    // month. Counting twelve months per year of difference, expiry month 6 with
                    // effective month 9 of the year before gives 6 + 12 + 1 - 9 = 10.
                    int effMonth = feeCompDate.Month;
                    int effYear = feeCompDate.Year;
                    int months = 0;
                    // Delete rows count one month less than other rows. In the example above, a
                    // delete gives 9 instead of 10, and with both dates in month 6 of the same
                    // year the counts are 0 and 1. The comparison uses case-sensitive Equals.
                    if (newVehicle.getServiceType().Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.DELETE_VEHICLE))
                    {
                        months = (fleetMonth + ((fleetCCYY - effYear) * 12)) - effMonth;
                    }
                    else
                    {
                        months = (fleetMonth + ((fleetCCYY - effYear) * 12) + 1) - effMonth;
                    }
                    logger.Debug("feeCompdate : " + feeCompDate);
                    logger.Debug("effMonth : " + effMonth);
                    logger.Debug("effYear : " + effYear);
                    logger.Debug("totalMonth : " + months);
                    // The new base's month count is stored here. The amend and add-with-transfer
                    // branches copy it onto their old bases.
                    vehBase.setMonths(months);
                    //Defect fix - 197 Added the below block of code
                    // Get the serrviceTransId when it is the last vehicle to be processed

                    serviceTransId = getIntValue(dataSetResult, "SERVICE_TRANS_ID");

                    //Does this vehicle have personalized plate
                    string personalizedFlag = dataSetResult.GetString(dataSetResult.GetOrdinal("PERSONALIZED_F"));
                    // The personalized, distinctive tag, citation and owner change flags are read
                    // with GetString and must be non-null.
                    vehBase.setPersonalizedFlag(personalizedFlag);

                    //Does this vehicle base have distinctive tags
                    string distinctiveTagFlag = dataSetResult.GetString(dataSetResult.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBase.setDistinctiveTagFlag(distinctiveTagFlag);

                    //Does this vehicle base have outstanding citations
                    string citationFlag = dataSetResult.GetString(dataSetResult.GetOrdinal("CITATION_F"));
                    vehBase.setCitationFlag(citationFlag);

                    //Does this vehicle base have owner change
                    string chngOwnerFlag = dataSetResult.GetString(dataSetResult.GetOrdinal("CHNG_OWNER_F"));
                    vehBase.setChangeOwnerFlag(chngOwnerFlag);

                    // The replace tag defaults to "N" and is raised only by the condition below.
                    string replaceTag = "N";
                    string newPlateFlag = dataSetResult.GetString(dataSetResult.GetOrdinal("NEW_PLATE_F"));
                    vehBase.NewPlateF = newPlateFlag;

                    string tearIndicator = dataSetResult.GetString(dataSetResult.GetOrdinal("TMP_AUTH_F"));
                    vehBase.TearInd = tearIndicator;

                    string lienHolder = getStringValue(dataSetResult, "LIEN_HOLDER");
                    vehBase.LienHolder = lienHolder;

                    // XFR_PLATE_TYPE is read only to decide the replace tag and is not stored on
                    // the base.
                    string xfrPlateType = dataSetResult.GetString(dataSetResult.GetOrdinal("XFR_PLATE_TYPE"));

                    // The replace tag becomes "Y" only when NEW_PLATE_F is exactly "Y" and both
                    // the transfer plate number and type are non-blank after Trim. For example,
                    // NEW_PLATE_F "Y" with a plate number of blanks leaves it at "N".
                    if ((newPlateFlag != null) && newPlateFlag.Equals("Y") && (transPlat != null) && transPlat.Trim().Length > 0
                            && (xfrPlateType != null) && xfrPlateType.Trim().Length > 0)
                    {
                        replaceTag = "Y";
                    }

                    // The result is stored on the new base, which is also what the weight and
                    // carrier change branch copies.
                    vehBase.setReplaceTag(replaceTag);
                    // The penalty flag is not derived here; the CHG_OWNER_F, NEW_PLATE_F and
                    // TMP_AUTH_F values already carry what is needed to decide on a penalty.
                    string penaltyF = "N";
                    vehBase.setPenaltyFlag(penaltyF);

                    // NON_USE_F
                    vehBase.NonUseF = getStringValue(dataSetResult, "NON_USE_F");

                    //Iv) Setting oldVehicleBase & newVehicleBase as VEHICLEBASE objects
                    //New Vehicle Base (.new.)
                    //Updated for defect #86 to go ahead and add the vehicle fee list object here
                    if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                        new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                    {
                        // A VehicleFeeList is fetched per vehicle, by its id text, only for AUDIT
                        // and ERROR_CORRECTION. For other computation types the list stays unset.
                        VehicleFeeList v = getVehicleFeeList(query, vehicleId);
                        logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + v);
                        vehBase.setVehicleFeeList(v);
                    }

                    
                    //for RI project - mileage change
                    vehBase.BaseJurCreditWaiveF = dataSetResult.GetString(dataSetResult.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                    
                    // The distance, distance type, operation type and delete reason come through
                    // base-class getters. BASE_JUR_CREDIT_WAIVE_F above is read with GetString and
                    // must be present.
                    vehBase.Distance = getIntValue(dataSetResult, "MLG");
                    vehBase.DistanceType = getStringValue(dataSetResult, "MLG_TYPE_IND");
                    vehBase.VehOperationTypeInd = getStringValue(dataSetResult, "OPERATION_TYPE_CD");
                    vehBase.DelReasonInd = getStringValue(dataSetResult, "DEL_REASON_IND");
                    
                    
                    // The new base is complete at this point. The old-base branches below either
                    // copy it or take its month count.
                    newVehicle.setNewVehicleBase(vehBase);
                    logger.Debug("getVehicles NewVehBaseObj : " + vehBase);

                    //Old Vehicle Base (.old.)
                    if (suppType.Equals(SupplementServiceTypes.WEIGHT_CHANGE) ||
                        suppType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        // For weight change and carrier-type change, matched case-sensitively, the
                        // old base starts as a copy of the new one. Its fee computation date and
                        // the date the vehicle was added are then replaced by lookups for this
                        // vehicle.
                        oldVehBase = getVehicleCopy(vehBase);
                        DateTime vehSuppEffDtForWgtChange = getVehSupEffDtForWgtChange(query, vehicleId);
                        oldVehBase.setFeeComputationDate(vehSuppEffDtForWgtChange);
                        DateTime veSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                        oldVehBase.setVehSuppEffDtWhenAdded(veSuppEffDtWhenAdded);
                        newVehicle.setOldVehicleBase(oldVehBase);
                        logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + oldVehBase);
                    }
                    if (StringUtils.equalsIgnoreCaseOr(suppType, new string[] { 
                        SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME }) ||
                        //Defect fix #257 - combined suppl
                        (suppType.Equals(SupplementServiceTypes.COMBINED)
                            && servType.Equals(SupplementServiceTypes.AMEND_VEHICLE)))
                    {
                        // For amended vehicles, and for combined supplements whose row is an
                        // amend, the old base comes from getOldVehicles_AMF by numeric vehicle id.
                        // It then receives the new base's month count, so both bases cover the
                        // same number of months.
                        oldVehBase = new VehicleBase();
                        oldVehBase = getOldVehicles_AMF(query, vehId);
                        int newVehMonths = vehBase.getMonths();
                        oldVehBase.setMonths(newVehMonths);
                        DateTime veSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                        oldVehBase.setVehSuppEffDtWhenAdded(veSuppEffDtWhenAdded);
                        newVehicle.setOldVehicleBase(oldVehBase);
                        logger.Debug("getVehicles OldVehBaseObj for AMF : " + oldVehBase);
                    }
                    // Add-with-transfer is matched with case-sensitive Equals, like the weight
                    // change test.
                    if (suppType.Equals(SupplementServiceTypes.ADD_WITH_TRANSFER))
                    {
                        oldVehBase = new VehicleBase();
                        // The old base is loaded by this row's service transaction id. Its fee
                        // computation date then comes from a lookup keyed by the old base's own
                        // vehicle id, not the new vehicle's.
                        oldVehBase = getOldVehicles_ADX(query, serviceTransId);

                        int newVehMonths = vehBase.getMonths();
                        oldVehBase.setMonths(newVehMonths);
                        string getVehSupEffDtWhenAddedFromOldVehBase = oldVehBase.getVehicleId();
                        DateTime vehSuppEffDtForAddWithTransfer = getVehSupEffDtForAddWithTransfer(query, getVehSupEffDtWhenAddedFromOldVehBase);
                        oldVehBase.setFeeComputationDate(vehSuppEffDtForAddWithTransfer);
                        newVehicle.setOldVehicleBase(oldVehBase);
                        logger.Debug("getVehicles OldVehBaseObj for ADX : " + oldVehBase);
                    }

                    // The vehicle is added only after its new base and any old base are attached.
                    logger.Debug("getVehicles VehicleFee Obj : " + newVehicle);
                    // The list keeps the procedure's row order, minus the AFF rows.
                    vehicles.Add(newVehicle);
                    totVehicleSize++;
                }
            }
            catch (DbException dbException)
            {
                // Both catch blocks rethrow without logging. The finally block still releases the
                // reader, command and connection.
                throw dbException;
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
            finally
            {
                // This also runs after the early returns to getVehicles_FTF, closing the
                // connection opened at the start.
                disConnect(dataSetResult, procStatement, connection);
            }
            // The list is returned after all rows are read, and an empty list means no row was
            // kept.
            return vehicles;
        }
    }
}
