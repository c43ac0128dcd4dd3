/*
 * Reads and moves fee data for error-correction, audit and undo runs through SQL text commands and
 * stored procedures, each method working on its own connection. The methods with a body share one
 * pattern: get a connection from getDatabaseConnectionSql, build a command with a 1200-second
 * timeout, create a DbParameter array, name each entry through getParameterString, add the entries
 * in array order, execute, and release reader, command and connection in disConnect inside
 * finally. A DbException is logged and rethrown unchanged. Any other exception is logged and
 * replaced by a plain Exception naming a command text constant. Reader methods map each row into a
 * business object or list.
 */
using com.welvidex.feecalc.busobj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace com.welvidex.feecalc.dao
{
    public partial class ONMCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {

        /// <summary>
        /// Builds two parallel per-weight-group maps of old jurisdiction weights and returns both
        /// inside one WeightGroupBase. One map is in pounds. The other keeps kilograms for rows
        /// with COUNTRY_CODE "C". The fee computation type selects which stored procedure runs and
        /// how many parameters it takes. Rows are grouped by WEIGHT_GROUP_NBR, so several
        /// jurisdictions of one group land in the same JurisWeightMap. An empty result returns an
        /// empty WeightGroupBase, not null.
        /// </summary>
        public WeightGroupBase getOldJurisWeightMapForWgtChange(Query query)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            WeightGroupBase oldWeightGroupBase = new WeightGroupBase();
            JurisWeightMap oldWeightGroup = new JurisWeightMap();
            JurisWeightMap oldWeightGroupForKg = new JurisWeightMap();
            // Per-call caches keyed by weight group number. They keep one JurisWeightMap per group
            // across rows, so later rows of a group add to the map already filled by earlier rows.
            Dictionary<int, JurisWeightMap> groupMaps = new Dictionary<int, JurisWeightMap>();
            Dictionary<int, JurisWeightMap> groupMapsForKg = new Dictionary<int, JurisWeightMap>();

            // These locals feed only the debug line below; the parameter values are filled by
            // calling the query getters again.
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int fleetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            string supplementType = query.getSupplementType();
            string feeComputationType = query.getFeeComputationType();

            logger.Debug("getOldJurisWeightMapForWgtChange --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr
                    + " flteetExpCCYY : " + fleetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr
                    + " supplementType : " + supplementType + ")");

            try
            {
                // conn, stmt and rs start null so that finally can release whatever was created
                // before a failure, including nothing if getting the connection throws.
                conn = getDatabaseConnectionSql();
                stmt = conn.CreateCommand();
                stmt.CommandType = CommandType.StoredProcedure;
                // 1200 seconds, that is 20 minutes; the same timeout is set on every command in
                // this file.
                stmt.CommandTimeout = 1200;

                DbParameter[] parameters = null;
                int paramSize = 0;

                // AUDIT and ERROR_CORRECTION runs use the E_ procedure, which takes an extra
                // corUid input, so the array is 7 long; every other type uses 6. The same test is
                // repeated below. Both tests must stay in step so that the array length matches
                // the entries that get named and filled.
                if (util.StringUtils.equalsIgnoreCaseOr(feeComputationType, constants.FeeComputationTypes.AUDIT, constants.FeeComputationTypes.ERROR_CORRECTION))
                {
                    paramSize = 7;
                    stmt.CommandText = E_OLD_WEIGHT_GROUP_FOR_WGTCHG;
                    parameters = new DbParameter[paramSize];
                }
                else
                {
                    paramSize = 6;
                    stmt.CommandText = OLD_WEIGHT_GROUP_FOR_WGTCHG;
                    parameters = new DbParameter[paramSize];
                }

                // Every slot must be created before names are set, since the assignments below
                // index into the array directly.
                for (int i = 0; i < paramSize; i++)
                {
                    parameters[i] = stmt.CreateParameter();
                }

                // Indices 0 to 4 are identical for both procedures; month is bound before year
                // here.
                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = query.getCarrierAccountNumber();

                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = query.getFleetNumber();

                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = query.getRegMonth();

                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = query.getRegYear();

                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = query.getSupplementNumber();

                // -1 is given as the initial value of the output parameter on the non-E path only.
                int paramInitIndex = -1;
                if (util.StringUtils.equalsIgnoreCaseOr(feeComputationType, constants.FeeComputationTypes.AUDIT, constants.FeeComputationTypes.ERROR_CORRECTION))
                {
                    parameters[5].ParameterName = getParameterString("corUid");
                    parameters[5].Value = query.getCorUid();

                    // On the E path the output code sits at index 6 with an explicit Int32 type.
                    // On the other path it sits at index 5 with no DbType set, so its type comes
                    // from the -1 value.
                    parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[6].Direction = ParameterDirection.Output;
                    parameters[6].DbType = DbType.Int32;
                }
                else
                {
                    parameters[5].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[5].Value = paramInitIndex;
                    parameters[5].Direction = ParameterDirection.Output;
                }

                // Parameters are added in array order, so the index order above is the order the
                // command receives them.
                for (int i = 0; i < paramSize; i++)
                {
                    stmt.Parameters.Add(parameters[i]);
                }

                // The reader stays open while the loop below runs and is closed only by disConnect
                // in finally.
                rs = stmt.ExecuteReader();

                // rs is checked for null before each Read; an empty result set ends the loop at
                // once and leaves the returned base empty.
                while (rs != null && rs.Read())
                {
                    short weightGroupNbr = getShortValue(rs, "WEIGHT_GROUP_NBR");
                    string juris = getStringValue(rs, "JURIS");
                    string countryCode = getStringValue(rs, "COUNTRY_CODE");

                    // TryGetValue sets the out variable to null when the key is absent, so a new
                    // map must be created and cached. On a hit, the existing group map is reused
                    // and the row adds one more jurisdiction to it.
                    if (!groupMaps.TryGetValue(weightGroupNbr, out oldWeightGroup))
                    {
                        oldWeightGroup = new JurisWeightMap();
                        groupMaps[weightGroupNbr] = oldWeightGroup;
                    }
                    if (!groupMapsForKg.TryGetValue(weightGroupNbr, out oldWeightGroupForKg))
                    {
                        oldWeightGroupForKg = new JurisWeightMap();
                        groupMapsForKg[weightGroupNbr] = oldWeightGroupForKg;
                    }

                    // GetInt32 throws if either weight column is NULL. That exception is caught
                    // below and rethrown as the generic Exception.
                    int oldWeightLbs = rs.GetInt32(rs.GetOrdinal("OLD_WEIGHT_LBS"));
                    int oldWeightKgs = rs.GetInt32(rs.GetOrdinal("OLD_WEIGHT_KGS"));

                    // For COUNTRY_CODE "C" rows the kilogram value drives both maps. For example,
                    // OLD_WEIGHT_KGS 1000 puts FeeUtil.convertKgToLb(1000) in the pound map and
                    // 1000 in the kilogram map. For all other rows OLD_WEIGHT_LBS goes into both
                    // maps unchanged, so the kilogram map holds pounds for them. The comparison is
                    // exact and case-sensitive.
                    if (countryCode == "C")
                    {
                        oldWeightGroup.setJurisWeight(juris, util.FeeUtil.convertKgToLb(oldWeightKgs));
                        oldWeightGroupForKg.setJurisWeight(juris, oldWeightKgs);
                    }
                    else
                    {
                        oldWeightGroup.setJurisWeight(juris, oldWeightLbs);
                        oldWeightGroupForKg.setJurisWeight(juris, oldWeightLbs);
                    }

                    // Each row deletes and re-sets the group entry with the cached map, which by
                    // then holds every jurisdiction read so far for that group. So the last row of
                    // a group leaves its full map in the base. The kilogram side follows the same
                    // two steps through its own delete and set calls.
                    oldWeightGroupBase.deleteFromMap(Convert.ToInt32(weightGroupNbr));
                    oldWeightGroupBase.setWeightGroup(Convert.ToInt32(weightGroupNbr), oldWeightGroup);

                    oldWeightGroupBase.deleteKgWeightFromMap(Convert.ToInt32(weightGroupNbr));
                    oldWeightGroupBase.setWeightGroupForKg(Convert.ToInt32(weightGroupNbr), oldWeightGroupForKg);

                    logger.Debug("getOldJurisWeightMapForWgtChange --> (WGT_GROUP_NBR : " + weightGroupNbr
                            + " juris : " + juris + " old_weight_q : " + oldWeightLbs
                            + " oldWeightGroupBase : " + oldWeightGroupBase + " )");
                }
            }
            catch (DbException exc)
            {
                // DbExceptions keep their type for callers; only the stack trace is logged before
                // the rethrow.
                logger.Error(exc.StackTrace);
                throw exc;
            }
            catch (Exception e6)
            {
                // Any other failure, such as a cast or conversion error while reading rows, is
                // logged as a warning. It is then replaced by a plain Exception whose message
                // carries only the command constant, so the original detail reaches only the log.
                logger.Warn("Exception :: " + e6);
                throw new Exception("Exception while executing the query :: " + OLD_WEIGHT_GROUP_FOR_WGTCHG);
            }
            finally
            {
                // disConnect runs on success and failure alike and receives null for any object
                // that was never created.
                disConnect(rs, stmt, conn);
            }

            return oldWeightGroupBase;
        }

        /// <summary>
        /// Runs one of two stored procedures for a single vehicle and jurisdiction in an
        /// error-correction or audit run, chosen by the audit refund indicator. It binds eight
        /// inputs and two outputs and executes without reading rows.
        /// </summary>
        public int returnPreviouslyCalcFeesForECorrOrAudit(Query query, VehicleBase vb, Jurisdiction juris)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand stmt = null;
            int numUpdates = 0;

            try
            {
                // The indicator is fetched before this method opens its own connection. "Y",
                // compared through StringUtils.equalsIgnoreCase, selects the refund procedure; any
                // other value selects the plain credit one.
                string auditIndic = getAuditRefundIndicator(query);
                conn = getDatabaseConnectionSql();
                stmt = conn.CreateCommand();
                stmt.CommandType = CommandType.StoredProcedure;
                stmt.CommandTimeout = 1200;

                if (util.StringUtils.equalsIgnoreCase("Y", auditIndic))
                {
                    stmt.CommandText = INSERT_ERROR_AUDIT_CREDIT_REFUND;
                }
                else
                {
                    stmt.CommandText = INSERT_ERROR_AUDIT_CREDIT;
                }

                // Ten slots: indices 0 to 7 are inputs and 8 and 9 are outputs; both procedures
                // are given the same list.
                DbParameter[] parameters = new DbParameter[10];
                for (int i = 0; i < 10; i++)
                {
                    parameters[i] = stmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("IN_AC_NO");
                parameters[0].Value = query.getCarrierAccountNumber();

                parameters[1].ParameterName = getParameterString("IN_FL_NO");
                parameters[1].Value = query.getFleetNumber();

                // Month is bound before year, the same order as in the weight group method.
                parameters[2].ParameterName = getParameterString("IN_FL_MM");
                parameters[2].Value = query.getRegMonth();

                parameters[3].ParameterName = getParameterString("IN_FL_YY");
                parameters[3].Value = query.getRegYear();

                parameters[4].ParameterName = getParameterString("IN_SUP_NO");
                parameters[4].Value = query.getSupplementNumber();

                parameters[5].ParameterName = getParameterString("IN_CORUID");
                parameters[5].Value = query.getCorUid();

                parameters[6].ParameterName = getParameterString("IN_VEH_ID");
                // Convert.ToInt32 turns the vehicle id into an int; a value it cannot convert
                // throws and surfaces through the generic catch below.
                parameters[6].Value = Convert.ToInt32(vb.getVehicleId());

                parameters[7].ParameterName = getParameterString("IN_JUR");
                parameters[7].Value = juris.getJurisdiction();

                // Both outputs carry an explicit DbType. The string output also needs a Size, here
                // 30 characters, because SqlClient rejects a variable-length output parameter
                // whose size is 0.
                parameters[8].ParameterName = getParameterString("OUT_SQLCODE");
                parameters[8].DbType = DbType.Int32;
                parameters[8].Direction = ParameterDirection.Output;

                parameters[9].ParameterName = getParameterString("OUT_TABLE_NAME");
                parameters[9].DbType = DbType.String;
                parameters[9].Direction = ParameterDirection.Output;
                parameters[9].Size = 30;

                for (int i = 0; i < 10; i++)
                {
                    stmt.Parameters.Add(parameters[i]);
                }

                stmt.ExecuteNonQuery();
            }
            catch (DbException exc)
            {
                logger.Error(exc.StackTrace);
                throw exc;
            }
            catch (Exception e6)
            {
                logger.Warn("Exception :: " + e6);
                throw new Exception("Exception while executing the query :: " + INSERT_ERROR_AUDIT_CREDIT);
            }
            finally
            {
                disConnect(null, stmt, conn);
            }

            return numUpdates;
        }

        /// <summary>
        /// Reads the special fee rows recorded for one vehicle and jurisdiction of a correction and
        /// returns them as SpecialFeeObj items in result order. It runs a text command with eight
        /// inputs. An empty result gives an empty list, never null.
        /// </summary>
        public List<Fees.com.welvidex.feecalc.busobj.SpecialFeeObj> getPreviouslyCalcSpecialFeesForECorrOrAudit(Query query, VehicleBase vb, Jurisdiction juris)
        {
            logger.Debug("Entering returnPreviouslyCalcSpecialFeesForECorrOrAudit()");
            logger.Debug(string.Format(
                    "Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}",
                    query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), query.getCorUid(), vb.getVehicleId(),
                    juris.getJurisdiction()));

            int numUpdates = 0;

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            List<Fees.com.welvidex.feecalc.busobj.SpecialFeeObj> special_fees_obj = new List<Fees.com.welvidex.feecalc.busobj.SpecialFeeObj>();

            try
            {
                conn = getDatabaseConnectionSql();
                stmt = conn.CreateCommand();
                stmt.CommandType = CommandType.Text;
                stmt.CommandText = SQL_GET_COR_ORI_VEH_SPECIAL_FEES;
                stmt.CommandTimeout = 1200;

                DbParameter[] parameters = new DbParameter[8];

                for (int i = 0; i < 8; i++)
                {
                    parameters[i] = stmt.CreateParameter();
                }

                // k advances after each Value assignment, so each name and value pair lands in the
                // next slot. Year is bound before month here, unlike the stored procedure calls
                // above.
                int k = 0;
                parameters[k].ParameterName = getParameterString("IN_AC_NO");
                parameters[k++].Value = query.getCarrierAccountNumber();

                parameters[k].ParameterName = getParameterString("IN_FL_NO");
                parameters[k++].Value = query.getFleetNumber();

                parameters[k].ParameterName = getParameterString("IN_FL_YY");
                parameters[k++].Value = query.getRegYear();

                parameters[k].ParameterName = getParameterString("IN_FL_MM");
                parameters[k++].Value = query.getRegMonth();

                parameters[k].ParameterName = getParameterString("IN_CORUID");
                parameters[k++].Value = query.getCorUid();

                parameters[k].ParameterName = getParameterString("IN_SUP_NO");
                parameters[k++].Value = query.getSupplementNumber();

                parameters[k].ParameterName = getParameterString("IN_VEH_ID");
                // The vehicle id is passed as getVehicleId returns it, without the int conversion
                // used in the credit method above.
                parameters[k++].Value = vb.getVehicleId();

                parameters[k].ParameterName = getParameterString("IN_JUR");
                parameters[k++].Value = juris.getJurisdiction();

                for (int i = 0; i < 8; i++)
                {
                    stmt.Parameters.Add(parameters[i]);
                }

                rs = stmt.ExecuteReader();

                while (rs != null && rs.Read())
                {
                    string feeType = getStringValue(rs, "FEE_TYPE");

                    decimal irpFeeM = getDecimalValue(rs, "IRP_FEE_M");
                    decimal creditM = getDecimalValue(rs, "CREDIT_M");
                    decimal suppFee = irpFeeM - creditM;

                    Fees.com.welvidex.feecalc.busobj.SpecialFeeObj special_fee_obj = new Fees.com.welvidex.feecalc.busobj.SpecialFeeObj();
                    // Key fields are read back from the row rather than copied from the inputs, so
                    // each object carries the stored values.
                    special_fee_obj.AccountNo = getIntValue(rs, "ACCOUNT_NBR");
                    special_fee_obj.FleetNo = getShortValue(rs, "FL_NBR");
                    special_fee_obj.FleetExpYear = getShortValue(rs, "FL_EXP_CCYY");
                    special_fee_obj.FleetExpMonth = getShortValue(rs, "FL_EXP_MM");
                    special_fee_obj.CorUid = getIntValue(rs, "COR_UID");
                    special_fee_obj.SuppNo = getShortValue(rs, "SUP_NBR");
                    special_fee_obj.VehId = getIntValue(rs, "VEH_ID");
                    special_fee_obj.Jur = getStringValue(rs, "JUR");
                    special_fee_obj.FeeType = getStringValue(rs, "FEE_TYPE");
                    special_fee_obj.IrpFeeM = getDecimalValue(rs, "IRP_FEE_M");
                    special_fee_obj.CreditM = getDecimalValue(rs, "CREDIT_M");
                    special_fees_obj.Add(special_fee_obj);
                }

                logger.Debug("Query Result = " + numUpdates);
            }
            catch (DbException exc)
            {
                logger.Error(exc.StackTrace);
                throw exc;
            }
            catch (Exception e6)
            {
                logger.Warn("Exception :: " + e6);
                throw new Exception("Exception while executing the query :: " + SQL_GET_COR_ORI_VEH_SPECIAL_FEES);
            }
            finally
            {
                // The reader is passed here, as in the weight group method.
                disConnect(rs, stmt, conn);

            }

            logger.Debug(SQL_GET_COR_ORI_VEH_SPECIAL_FEES + " :: " + numUpdates);
            logger.Debug("EXIT");

            return special_fees_obj;
        }

        /// <summary>
        /// Runs one text command that moves fees for jurisdictions deleted in an error-correction
        /// or audit run. It returns the number of rows affected as ExecuteNonQuery reports it. The
        /// six request keys are bound three times under names ending _1, _2 and _3. So the same
        /// account, fleet, expiry, supplement and cor uid values appear under each suffix.
        /// </summary>
        public int tranferDeletedJursFeesForErCorrOrAudit(FeeRequest feeRequest)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand stmt = null;
            int numUpdates = 0;

            try
            {
                conn = getDatabaseConnectionSql();
                stmt = conn.CreateCommand();
                stmt.CommandType = CommandType.Text;
                stmt.CommandText = E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED;
                stmt.CommandTimeout = 1200;

                // 18 slots, three groups of six; the loop counts below must match the array
                // length.
                DbParameter[] parameters = new DbParameter[18];

                for (int i = 0; i < 18; i++)
                {
                    parameters[i] = stmt.CreateParameter();
                }

                // Each group of six keeps the same order of keys and the same getters. A change to
                // one group's source values has to be repeated in the other two, or the suffixed
                // copies will disagree.
                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR_1");
                parameters[0].Value = feeRequest.getAccountNumber();

                parameters[1].ParameterName = getParameterString("FL_NBR_1");
                parameters[1].Value = feeRequest.getFleetNumber();

                parameters[2].ParameterName = getParameterString("FL_EXP_CCYY_1");
                parameters[2].Value = feeRequest.getFleetExpiryCCYY();

                parameters[3].ParameterName = getParameterString("FL_EXP_MM_1");
                parameters[3].Value = feeRequest.getFleetExpiryMonth();

                parameters[4].ParameterName = getParameterString("SUP_NBR_1");
                parameters[4].Value = feeRequest.getSupplementNumber();

                parameters[5].ParameterName = getParameterString("COR_UID_1");
                parameters[5].Value = feeRequest.getCorUid();

                parameters[6].ParameterName = getParameterString("ACCOUNT_NBR_2");
                parameters[6].Value = feeRequest.getAccountNumber();

                parameters[7].ParameterName = getParameterString("FL_NBR_2");
                parameters[7].Value = feeRequest.getFleetNumber();

                parameters[8].ParameterName = getParameterString("FL_EXP_CCYY_2");
                parameters[8].Value = feeRequest.getFleetExpiryCCYY();

                parameters[9].ParameterName = getParameterString("FL_EXP_MM_2");
                parameters[9].Value = feeRequest.getFleetExpiryMonth();

                parameters[10].ParameterName = getParameterString("SUP_NBR_2");
                parameters[10].Value = feeRequest.getSupplementNumber();

                parameters[11].ParameterName = getParameterString("COR_UID_2");
                parameters[11].Value = feeRequest.getCorUid();

                parameters[12].ParameterName = getParameterString("ACCOUNT_NBR_3");
                parameters[12].Value = feeRequest.getAccountNumber();

                parameters[13].ParameterName = getParameterString("FL_NBR_3");
                parameters[13].Value = feeRequest.getFleetNumber();

                parameters[14].ParameterName = getParameterString("FL_EXP_CCYY_3");
                parameters[14].Value = feeRequest.getFleetExpiryCCYY();

                parameters[15].ParameterName = getParameterString("FL_EXP_MM_3");
                parameters[15].Value = feeRequest.getFleetExpiryMonth();

                parameters[16].ParameterName = getParameterString("SUP_NBR_3");
                parameters[16].Value = feeRequest.getSupplementNumber();

                parameters[17].ParameterName = getParameterString("COR_UID_3");
                parameters[17].Value = feeRequest.getCorUid();

                for (int i = 0; i < 18; i++)
                {
                    stmt.Parameters.Add(parameters[i]);
                }

                // ExecuteNonQuery returns the affected row count, or -1 when the server reports
                // none, for example under SET NOCOUNT ON; callers get that number unchanged.
                numUpdates = Convert.ToInt32(stmt.ExecuteNonQuery());
            }
            catch (DbException exc)
            {
                logger.Error(exc.StackTrace);
                throw exc;
            }
            catch (Exception e6)
            {
                logger.Warn("Exception :: " + e6);
                throw new Exception("Exception while executing the query :: " + E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED);
            }
            finally
            {
                disConnect(null, stmt, conn);
            }

            return numUpdates;
        }

        /// <summary>
        /// Moves vehicle fees for an error-correction run with one text command and returns its
        /// affected row count. Only the supplement number and cor uid are bound. The cor uid is
        /// bound four times as COR_UID_1 to COR_UID_4, with no account, fleet or expiry keys.
        /// </summary>
        public int tranferAxfVehFeesForErCorr(FeeRequest feeRequest)
        {
            logger.Debug("Entering into MCSFeeDriverDAOSql.tranferAxfVehFeesForErCorr()");

            DbConnection conn = null;
            DbCommand stmt = null;
            int numUpdates = 0;

            try
            {
                conn = getDatabaseConnectionSql();
                stmt = conn.CreateCommand();
                stmt.CommandType = CommandType.Text;
                stmt.CommandText = E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF;
                stmt.CommandTimeout = 1200;

                // Five slots: one supplement number followed by four copies of the cor uid.
                DbParameter[] parameters = new DbParameter[5];

                for (int i = 0; i < 5; i++)
                {
                    parameters[i] = stmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("SUP_NBR");
                parameters[0].Value = feeRequest.getSupplementNumber();

                parameters[1].ParameterName = getParameterString("COR_UID_1");
                parameters[1].Value = feeRequest.getCorUid();

                parameters[2].ParameterName = getParameterString("COR_UID_2");
                parameters[2].Value = feeRequest.getCorUid();

                parameters[3].ParameterName = getParameterString("COR_UID_3");
                parameters[3].Value = feeRequest.getCorUid();

                parameters[4].ParameterName = getParameterString("COR_UID_4");
                parameters[4].Value = feeRequest.getCorUid();

                for (int i = 0; i < 5; i++)
                {
                    stmt.Parameters.Add(parameters[i]);
                }

                numUpdates = stmt.ExecuteNonQuery();
            }
            catch (DbException exc)
            {
                logger.Error(exc.StackTrace);
                throw exc;
            }
            catch (Exception e6)
            {
                logger.Warn("Exception :: " + e6);
                throw new Exception("Exception while executing the query :: " + E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF);
            }
            finally
            {
                disConnect(null, stmt, conn);
            }

            logger.Debug("Exiting from MCSFeeDriverDAOSql.tranferAxfVehFeesForErCorr()");

            return numUpdates;
        }

        /// <summary>
        /// Lists the vehicle ids that an undo must process for one correction, taking the first
        /// column of each row as a string, in result order.
        /// </summary>
        public List<string> getVehicleListForUndo(Query query)
        {
            logger.Debug("Entering into MCSFeeDriverDAOSql.getVehicleListForUndo()");

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            List<string> getVehicleList = new List<string>();

            logger.Debug("Query = " + query.toString());

            try
            {
                conn = getDatabaseConnectionSql();
                stmt = conn.CreateCommand();
                stmt.CommandType = CommandType.Text;
                stmt.CommandText = EU_GET_VEHICLE_lIST;
                stmt.CommandTimeout = 1200;

                // Six inputs, no outputs; the array length and both loop counts must agree.
                DbParameter[] parameters = new DbParameter[6];

                for (int i = 0; i < 6; i++)
                {
                    parameters[i] = stmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[0].Value = query.getCarrierAccountNumber();

                parameters[1].ParameterName = getParameterString("FL_NBR");
                // Fleet, year, month and supplement are narrowed to Int16. A value outside -32768
                // to 32767 throws OverflowException, which the generic catch rewraps.
                parameters[1].Value = (Convert.ToInt16(query.getFleetNumber()));

                parameters[2].ParameterName = getParameterString("FL_EXP_CCYY");
                parameters[2].Value = Convert.ToInt16(query.getRegYear());

                parameters[3].ParameterName = getParameterString("FL_EXP_MM");
                parameters[3].Value = Convert.ToInt16(query.getRegMonth());

                parameters[4].ParameterName = getParameterString("SUP_NBR");
                parameters[4].Value = Convert.ToInt16(query.getSupplementNumber());

                parameters[5].ParameterName = getParameterString("COR_UID");
                parameters[5].Value = query.getCorUid();

                for (int i = 0; i < 6; i++)
                {
                    stmt.Parameters.Add(parameters[i]);
                }
                rs = stmt.ExecuteReader();

                // No null check on rs here, unlike the weight method; ExecuteReader on SqlClient
                // returns a reader or throws.
                while (rs.Read())
                {
                    getVehicleList.Add(Convert.ToString((rs.GetValue(0))));
                }
            }
            catch (DbException exc)
            {
                logger.Error(exc.StackTrace);
                throw exc;
            }
            catch (Exception e6)
            {
                logger.Warn("Exception :: " + e6);
                throw new Exception("Exception while executing the query :: " + EU_GET_VEHICLE_lIST);
            }
            finally
            {
                disConnect(rs, stmt, conn);
            }

            logger.Debug("Exiting from MCSFeeDriverDAOSql.getVehicleListForUndo()");

            return getVehicleList;
        }

        /// <summary>
        /// Returns the supplement numbers found for an error-correction request, one int per row
        /// from the first column, in result order. Unlike the undo methods, the request values are
        /// bound as given, without narrowing to Int16.
        /// </summary>
        public List<int> getSupplementListForErrorCorrection(FeeRequest feeRequest)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            List<int> getSupplementList = new List<int>();

            logger.Debug("feeRequest = " + feeRequest.ToString());
            try
            {
                conn = getDatabaseConnectionSql();
                stmt = conn.CreateCommand();
                stmt.CommandType = CommandType.Text;
                stmt.CommandText = E_GET_SUPPLEMENT_lIST;
                stmt.CommandTimeout = 1200;

                DbParameter[] parameters = new DbParameter[6];

                for (int i = 0; i < 6; i++)
                {
                    parameters[i] = stmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[0].Value = feeRequest.getAccountNumber();

                parameters[1].ParameterName = getParameterString("FL_NBR");
                parameters[1].Value = feeRequest.getFleetNumber();

                parameters[2].ParameterName = getParameterString("FL_EXP_CCYY");
                parameters[2].Value = feeRequest.getFleetExpiryCCYY();

                parameters[3].ParameterName = getParameterString("FL_EXP_MM");
                parameters[3].Value = feeRequest.getFleetExpiryMonth();

                parameters[4].ParameterName = getParameterString("SUP_NBR");
                parameters[4].Value = feeRequest.getSupplementNumber();

                parameters[5].ParameterName = getParameterString("COR_UID");
                parameters[5].Value = feeRequest.getCorUid();

                for (int i = 0; i < 6; i++)
                {
                    stmt.Parameters.Add(parameters[i]);
                }

                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    // Convert.ToInt32 on a NULL first column throws InvalidCastException, which
                    // the generic catch rewraps. An empty result returns an empty list.
                    getSupplementList.Add(Convert.ToInt32(rs.GetValue(0)));
                }
            }
            catch (DbException exc)
            {
                logger.Error(exc.StackTrace);
                throw exc;
            }
            catch (Exception e6)
            {
                logger.Warn("Exception :: " + e6);
                throw new Exception("Exception while executing the query :: " + E_GET_SUPPLEMENT_lIST);
            }
            finally
            {
                disConnect(rs, stmt, conn);
            }

            return getSupplementList;
        }

        /// <summary>
        /// Transfers one vehicle's fees for an undo with a text command keyed by the six correction
        /// values plus the vehicle id. Nothing is returned, so callers learn of failure only
        /// through exceptions. rs is never assigned and reaches disConnect as null.
        /// </summary>
        public void transferVehFeeForUndo(Query query, String vehId)
        {
            logger.Debug("ENTRY in transferVehFeeForUndo in DaoSql");

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            try
            {
                conn = getDatabaseConnectionSql();
                stmt = conn.CreateCommand();
                stmt.CommandType = CommandType.Text;
                stmt.CommandText = EU_TRNASFER_VEHICLE_FEE;
                stmt.CommandTimeout = 1200;

                DbParameter[] parameters = new DbParameter[7];

                for (int i = 0; i < 7; i++)
                {
                    parameters[i] = stmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[0].Value = query.getCarrierAccountNumber();

                parameters[1].ParameterName = getParameterString("FL_NBR");
                // Narrowed to Int16 as in getVehicleListForUndo, so the same range limit applies
                // to fleet, year, month and supplement.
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
                // The vehicle id arrives as a string. Convert.ToInt32 gives 0 for null and throws
                // FormatException for non-numeric text, which the generic catch rewraps. For
                // example, "1042" binds as 1042.
                parameters[6].Value = Convert.ToInt32(vehId);

                for (int i = 0; i < 7; i++)
                {
                    stmt.Parameters.Add(parameters[i]);
                }

                // The affected row count from ExecuteNonQuery is not kept.
                stmt.ExecuteNonQuery();
            }
            catch (DbException exc)
            {
                logger.Error(exc.StackTrace);
                throw exc;
            }
            catch (Exception e6)
            {
                logger.Warn("Exception :: " + e6);
                throw new Exception("Exception while executing the query :: " + EU_TRNASFER_VEHICLE_FEE);

            }
            finally
            {
                disConnect(rs, stmt, conn);
            }

            logger.Debug("EXIT  from transferVehFeeForUndo in DaoSql");
        }

        public virtual void transferVehSuppFeeForUndo(Query query, String vehId)
        {
        }
        
        /// <summary>
        /// Binds the same seven values as transferVehFeeForUndo but runs the special fee transfer
        /// command. It is virtual, so a subclass may replace it.
        /// </summary>
        public virtual void transferVehSpecialFeeForUndo(Query query, String vehId)
        {
            logger.Debug("ENTRY in transferVehSpecialFeeForUndo in DaoSql");

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            
            try
            {
                conn = getDatabaseConnectionSql();
                stmt = conn.CreateCommand();
                stmt.CommandType = CommandType.Text;
                stmt.CommandText = EU_TRNASFER_VEHICLE_SPECIAL_FEE;
                stmt.CommandTimeout = 1200;

                DbParameter[] parameters = new DbParameter[7];

                for (int i = 0; i < 7; i++)
                {
                    parameters[i] = stmt.CreateParameter();
                }

                parameters[0].ParameterName = getParameterString("ACCOUNT_NBR");
                parameters[0].Value = query.getCarrierAccountNumber();

                parameters[1].ParameterName = getParameterString("FL_NBR");
                parameters[1].Value = Convert.ToInt16(query.getFleetNumber());

                parameters[2].ParameterName = getParameterString("FL_EXP_CCYY");
                // Year and month are narrowed to Int16 here as well; the order after fleet is
                // year, then month.
                parameters[2].Value = Convert.ToInt16(query.getRegYear());

                parameters[3].ParameterName = getParameterString("FL_EXP_MM");
                parameters[3].Value = Convert.ToInt16(query.getRegMonth());

                parameters[4].ParameterName = getParameterString("SUP_NBR");
                parameters[4].Value = Convert.ToInt16(query.getSupplementNumber());

                parameters[5].ParameterName = getParameterString("COR_UID");
                parameters[5].Value = query.getCorUid();

                parameters[6].ParameterName = getParameterString("VEH_ID");
                // Same string-to-int conversion of the vehicle id as in transferVehFeeForUndo,
                // with the same null and format behavior.
                parameters[6].Value = Convert.ToInt32(vehId);

                for (int i = 0; i < 7; i++)
                {
                    stmt.Parameters.Add(parameters[i]);
                }

                stmt.ExecuteNonQuery();
            }
            catch (DbException exc)
            {
                logger.Error(exc.StackTrace);
                throw exc;
            }
            catch (Exception e6)
            {
                logger.Warn("Exception :: " + e6);
                throw new Exception("Exception while executing the query :: " + EU_TRNASFER_VEHICLE_SPECIAL_FEE);

            }
            finally
            {
                // As in transferVehFeeForUndo, rs is never assigned here and is passed to
                // disConnect as null.
                disConnect(rs, stmt, conn);
            }

            logger.Debug("EXIT  from transferVehSpecialFeeForUndo in DaoSql");
        }

        public void transferBaseVehFeeForUndo(Query query, String vehId)
        {
        }
    }
}
