/*
 * Reads fleet, jurisdiction, weight-group and per-vehicle fee data from stored procedures and maps
 * the rows into fee-calculation business objects. Each method follows the same steps: open a
 * connection, pick a procedure and a parameter count from the query's fee computation type, fill
 * identifier slots, append an Int32 output code, read the rows, and call disConnect in finally.
 * Audit-style computations get an extra corUid parameter ahead of the output code.
 * getJursidictionFee can call getOldJursidictionFee to fill the old side of the result.
 * DbExceptions are rethrown, and any other exception is wrapped in a plain Exception that names a
 * command constant.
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
    using ILog = com.welvidex.feecalc.util.ILog;

    public partial class ONMCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {
        /// <summary>
        /// Builds the old fleet's carrier type, commodity class, supplement effective date and
        /// intrastate flag for the fleet, expiry month/year and supplement in the query. If the
        /// procedure returns no rows, the method returns a FleetBase with none of these set.
        /// </summary>
        public FleetBase getOldFleetForCHC(Query query)
        {
            logger.Debug("ENTRY");
            FleetBase oldFleet = new FleetBase();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader resultSet = null;
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int fleetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // corUid is read for every call, but it is sent to the procedure only when the
            // computation is AUDIT or ERROR_CORRECTION.
            int corUid = query.getCorUid();

            logger.Debug("getOldFleetForCHC --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + fleetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + ")");
            
            try
            {
                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                // CommandTimeout is in seconds, so these long-running procedures get a generous
                // limit before the provider gives up.
                cmd.CommandTimeout = 1200;

                DbParameter[] parms = null;
                int parmsLen = 0;

                // AUDIT and ERROR_CORRECTION use the E_ procedure, which takes one extra input.
                // The array length chosen here must match the slots filled below, or an index will
                // be out of range or a slot will be left unnamed.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    parmsLen = 7;
                    cmd.CommandText = E_OLD_FLEET_INFO_CHC;
                    parms = new DbParameter[parmsLen];
                }
                else
                {
                    parmsLen = 6;
                    cmd.CommandText = OLD_FLEET_INFO_CHC;
                    parms = new DbParameter[parmsLen];
                }

                // Every slot must be created by the command before it is named, because the
                // assignments below dereference each element.
                for (int idx = 0; idx < parmsLen; idx++)
                {
                    parms[idx] = cmd.CreateParameter();
                }

                // Slots 0 to 4 are the same in both branches: account, fleet, expiry month, expiry
                // year and supplement. Only the tail of the array differs.
                parms[0].ParameterName = getParameterString("carrAcctNum");
                parms[0].Value = accountNbr;

                parms[1].ParameterName = getParameterString("fleetNum");
                parms[1].Value = fleetNbr;

                parms[2].ParameterName = getParameterString("fleetMonth");
                parms[2].Value = fleetExpMM;

                parms[3].ParameterName = getParameterString("fleetCCYY");
                parms[3].Value = fleetExpCCYY;

                parms[4].ParameterName = getParameterString("suppNum");
                parms[4].Value = supplementNbr;

                // Worked layout: in an audit call there are 7 slots, with corUid at 5 and
                // OUT_SQLCODE at 6. In any other call there are 6 slots, with OUT_SQLCODE at 5.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    parms[5].ParameterName = getParameterString("corUid");
                    parms[5].Value = corUid;

                    parms[6].ParameterName = getParameterString("OUT_SQLCODE");
                    // The output code is declared as Int32 with Output direction, so the provider
                    // does not expect an input value for it.
                    parms[6].Direction = ParameterDirection.Output;
                    parms[6].DbType = DbType.Int32;
                }
                else
                {
                    parms[5].ParameterName = getParameterString("OUT_SQLCODE");
                    parms[5].Direction = ParameterDirection.Output;
                    parms[5].DbType = DbType.Int32;
                }

                for (int idx = 0; idx < parmsLen; idx++)
                {
                    cmd.Parameters.Add((parms[idx]));
                }

                // The parameters must all be added to the command before ExecuteReader runs.
                resultSet = cmd.ExecuteReader();
                
                // Each row overwrites the same FleetBase fields, so with several rows the last row
                // read determines the returned values.
                while (resultSet != null && resultSet.Read())
                {
                    // GetString and GetDateTime throw on a DBNull column, so these three columns
                    // must be non-null in every returned row.
                    string carrierType = resultSet.GetString(resultSet.GetOrdinal("OLD_CARRIER_TYPE_I"));
                    oldFleet.setCarrierType(carrierType);

                    string commdtClass = resultSet.GetString(resultSet.GetOrdinal("OLD_COMMDT_CLASS_I"));
                    oldFleet.setCommadityClass(commdtClass);

                    DateTime effDate = resultSet.GetDateTime(resultSet.GetOrdinal("SUPP_EFF_D"));
                    oldFleet.setEffectiveDate(effDate);

                    // Convert.ToString accepts a DBNull value without throwing, so a null
                    // intrastate flag does not break the read the way GetString would.
                    oldFleet.setWyIntraStF(Convert.ToString(resultSet["WY_INTRA_ST_F"]));
                    // Total travel is reset to zero here rather than read from the row.
                    oldFleet.setTotalTravel(0);

                    // The fleet number comes from the query, not from the result set.
                    oldFleet.setFleetNumber(fleetNbr);
                    // FL_EFF_DT is read only when the reader exposes that column, so procedures
                    // that omit it still map cleanly.
                    if (checkIfExists(resultSet, "FL_EFF_DT"))
                    {
                        oldFleet.FleetEffectiveDate = resultSet.GetDateTime(resultSet.GetOrdinal("FL_EFF_DT"));
                    }

                    logger.Debug("getOldFleetForCHC --> (OLD_CARRIER_TYPE_I : " + carrierType + " OLD_COMMDT_CLASS_I : " + commdtClass + " FLT_NBR : " + fleetNbr + " SUPP_EFF_D : " + effDate + ")");
                }
            }
            catch (DbException de)
            {
                logger.Error(de.StackTrace);
                // Database errors are passed up unchanged after their stack trace is logged.
                throw de;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Any non-database failure, including a cast or missing-column error during
                // mapping, is replaced by a generic Exception whose message names
                // OLD_FLEET_INFO_CHC, even when the E_ procedure ran.
                throw new Exception("Exception while executing the query :: " + OLD_FLEET_INFO_CHC);
            }
            finally
            {
                // disConnect receives the reader, command and connection even if some are still
                // null because the failure happened before they were assigned.
                disConnect(resultSet, cmd, conn);
            }

            return oldFleet;
        }

        /// <summary>
        /// Loads the mileage percentage for each jurisdiction of the query's fleet into a
        /// JurisdictionFee. It then decides, from the computation type, computation style and
        /// supplement type, whether to fill the old jurisdiction from a second procedure call, from
        /// the same data, or not at all.
        /// </summary>
        public JurisdictionFee getJursidictionFee(Query query)
        {
            logger.Debug("ENTRY");
            JurisdictionFee jurisdictionFee = new JurisdictionFee();
            JurisdictionBase jurisdictionBase = new JurisdictionBase();
            JurisdictionBase oldJuristicationBase = new JurisdictionBase();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader resultSet = null;
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int fleetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            string supplementType = query.getSupplementType();
            string feeComputationType = query.getFeeComputationType();

            logger.Debug("getJurisdictionFee --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + fleetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + " supplementType : " + supplementType + " feeComputationType : " + feeComputationType + ")");
            
            try
            {
                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;

                DbParameter[] parms = null;
                int parmsLen = 0;

                // There are four procedures: audit/error-correction versus normal, crossed with
                // ADD_JURISDICTION versus any other supplement type. The audit variants take 7
                // parameters and the normal variants take 6.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        cmd.CommandText = E_ADJ_JURISDICTION_FEE_INFO;
                        parmsLen = 7;

                        parms = new DbParameter[parmsLen];
                    }
                    else
                    {
                        cmd.CommandText = E_JURISDICTION_FEE_INFO;
                        parmsLen = 7;

                        parms = new DbParameter[parmsLen];
                    }
                }
                else
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        cmd.CommandText = ADJ_JURISDICTION_FEE_INFO;
                        parmsLen = 6;

                        parms = new DbParameter[parmsLen];
                    }
                    else
                    {
                        cmd.CommandText = JURISDICTION_FEE_INFO;
                        parmsLen = 6;

                        parms = new DbParameter[parmsLen];
                    }
                }

                for (int idx = 0; idx < parmsLen; idx++)
                {
                    parms[idx] = cmd.CreateParameter();
                }

                parms[0].ParameterName = getParameterString("carrAcctNum");
                parms[0].Value = accountNbr;

                parms[1].ParameterName = getParameterString("fleetNum");
                parms[1].Value = fleetNbr;

                parms[2].ParameterName = getParameterString("fleetMonth");
                parms[2].Value = fleetExpMM;

                parms[3].ParameterName = getParameterString("fleetCCYY");
                parms[3].Value = fleetExpCCYY;

                parms[4].ParameterName = getParameterString("suppNum");
                parms[4].Value = supplementNbr;

                // The two inner branches fill identical parameters; the supplement type changes
                // only the procedure name chosen above.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        parms[5].ParameterName = getParameterString("corUid");
                        parms[5].Value = query.getCorUid();

                        parms[6].ParameterName = getParameterString("OUT_SQLCODE");
                        parms[6].Direction = ParameterDirection.Output;
                        parms[6].DbType = DbType.Int32;
                    }
                    else
                    {
                        parms[5].ParameterName = getParameterString("corUid");
                        parms[5].Value = query.getCorUid();

                        parms[6].ParameterName = getParameterString("OUT_SQLCODE");
                        parms[6].Direction = ParameterDirection.Output;
                        parms[6].DbType = DbType.Int32;
                    }
                }
                else
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        parms[5].ParameterName = getParameterString("OUT_SQLCODE");
                        parms[5].Direction = ParameterDirection.Output;
                        parms[5].DbType = DbType.Int32;
                    }
                    else
                    {
                        parms[5].ParameterName = getParameterString("OUT_SQLCODE");
                        parms[5].Direction = ParameterDirection.Output;
                        parms[5].DbType = DbType.Int32;
                    }
                }

                for (int idx = 0; idx < parmsLen; idx++)
                {
                    cmd.Parameters.Add((parms[idx]));
                }

                resultSet = cmd.ExecuteReader();

                // Each row adds one jurisdiction's percentage to the shared jurisdictionBase. For
                // example, rows (A, 60) and (B, 40) leave both entries set on that one object.
                while (resultSet != null && resultSet.Read())
                {
                    string jurisdiction = resultSet.GetString(resultSet.GetOrdinal("JURIS"));

                    // PERCENT_Q is read as decimal and narrowed to float on the next line, which
                    // keeps only about seven significant digits.
                    decimal mileagePercent = resultSet.GetDecimal(resultSet.GetOrdinal("PERCENT_Q"));

                    jurisdictionBase.setMileagePercentage(jurisdiction, (float)mileagePercent);

                    // setBaseJurisdiction runs on every row, so the base jurisdiction ends up as
                    // the JURIS of the last row read. When no rows are returned, neither the base
                    // nor the new jurisdiction is set.
                    jurisdictionFee.setBaseJurisdiction(jurisdiction);

                    // The same jurisdictionBase instance is passed on each row, so repeating the
                    // call has no effect beyond the first.
                    jurisdictionFee.setNewJurisdiction(jurisdictionBase);

                    logger.Debug("getJurisdictionFee --> (JUR : " + jurisdiction + " PERCENT_Q : " + mileagePercent + ")");
                }

                // Only AUDIT with the SIMPLE computation style triggers this lookup.
                // ERROR_CORRECTION does not reach this branch.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT) && StringUtils.equalsIgnoreCase(FeeComputationStyles.SIMPLE, query.getFeeComputationStyle()))
                {
                    jurisdictionFee.setOldJurisdiction(getOldJursidictionFee(query));
                }

                // A fleet transfer always loads the old jurisdictions. A renewal loads them only
                // when the query's old fleet base exists and has a nonzero fleet number, expiry
                // month and expiry year. These Equals checks are case-sensitive, and a null
                // supplementType throws here, which the general catch below wraps.
                if (supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || (supplementType.Equals(SupplementServiceTypes.RENEWAL) && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && (query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))))
                {
                    // This call can overwrite an old jurisdiction already set by the audit branch
                    // above, because both conditions may hold at once.
                    jurisdictionFee.setOldJurisdiction(getOldJursidictionFee(query));

                }
                // For these supplement types the old side is the very same object as the new side.
                // Since this check runs last, it overrides any earlier assignment to the old
                // jurisdiction.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                {
                    jurisdictionFee.setOldJurisdiction(jurisdictionBase);
                }
            }
            catch (DbException de)
            {
                logger.Error(de.StackTrace);
                throw de;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // The wrapped message always names JURISDICTION_FEE_INFO, whichever of the four
                // procedures was executed.
                throw new Exception("Exception while executing the query :: " + JURISDICTION_FEE_INFO);
            }
            finally
            {
                // Any nested call to getOldJursidictionFee opened and closed its own connection,
                // so only this method's own resources are released here.
                disConnect(resultSet, cmd, conn);
            }

            logger.Debug("jurisdictionFee ==> " + jurisdictionFee);
            return jurisdictionFee;
        }

        /// <summary>
        /// Returns the mileage percentage per jurisdiction for the fleet that the current fee is
        /// compared against. It opens its own connection, so it can be called on its own or from
        /// getJursidictionFee.
        /// </summary>
        public JurisdictionBase getOldJursidictionFee(Query query)
        {
        
            logger.Debug("ENTRY");
            JurisdictionBase jurisdictionBase = new JurisdictionBase();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader resultSet = null;
            // These start at zero and are assigned only inside the try, so the debug line that
            // follows logs zeros rather than the values actually sent.
            int accountNbr = 0;
            int fleetNbr = 0;
            int fleetExpCCYY = 0;
            int fleetExpMM = 0;
            int supplementNbr = 0;
            string feeComputationType = query.getFeeComputationType();

            logger.Debug("getOldJurisdictionFee --> (XFR_FRM_ACCT_NBR : " + accountNbr + " XFR_FRM_FLT_NBR : " + fleetNbr + " XFR_FRM_FLT_CCYY : " + fleetExpCCYY + " XFR_FRM_FLT_MM : " + fleetExpMM + " XFR_FRM_SUPP_NBR : " + supplementNbr + ")");
            
            try
            {
                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;

                DbParameter[] parms = null;
                int parmsLen;

                // Audit and error correction query the current fleet's identifiers through a
                // dedicated E_ procedure that takes the extra corUid.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    accountNbr = query.getCarrierAccountNumber();

                    fleetNbr = query.getFleetNumber();

                    fleetExpCCYY = query.getRegYear();

                    fleetExpMM = query.getRegMonth();

                    supplementNbr = query.getSupplementNumber();
                    parmsLen = 7;

                    cmd.CommandText = E_JURISDICTION_FEE_INFO_OLD;
                    parms = new DbParameter[parmsLen];
                }
                else
                {
                    // Other computations keep the account from the query but take the fleet
                    // number, expiry year and month, and supplement from getOldFleetBase(). A null
                    // old fleet base throws here, and the general catch wraps that error.
                    accountNbr = query.getCarrierAccountNumber();

                    fleetNbr = query.getOldFleetBase().getFleetNumber();

                    fleetExpCCYY = query.getOldFleetBase().getFleetExpiryYear();

                    fleetExpMM = query.getOldFleetBase().getFleetExpiryMonth();

                    supplementNbr = query.getOldFleetBase().getSupplementNumber();
                    parmsLen = 6;

                    // The normal path reuses the same procedure as the new-side lookup in
                    // getJursidictionFee, pointed at the old fleet's identifiers.
                    cmd.CommandText = JURISDICTION_FEE_INFO;
                    parms = new DbParameter[parmsLen];
                }

                for (int idx = 0; idx < parmsLen; idx++)
                {
                    parms[idx] = cmd.CreateParameter();
                }

                parms[0].ParameterName = getParameterString("carrAcctNum");
                parms[0].Value = accountNbr;

                parms[1].ParameterName = getParameterString("fleetNum");
                parms[1].Value = fleetNbr;

                parms[2].ParameterName = getParameterString("fleetMonth");
                parms[2].Value = fleetExpMM;

                parms[3].ParameterName = getParameterString("fleetCCYY");
                parms[3].Value = fleetExpCCYY;

                parms[4].ParameterName = getParameterString("suppNum");
                parms[4].Value = supplementNbr;

                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    parms[5].ParameterName = getParameterString("corUid");
                    parms[5].Value = query.getCorUid();

                    parms[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parms[6].Direction = ParameterDirection.Output;
                    parms[6].DbType = DbType.Int32;

                }
                else
                {
                    parms[5].ParameterName = getParameterString("OUT_SQLCODE");
                    parms[5].Direction = ParameterDirection.Output;
                    parms[5].DbType = DbType.Int32;

                }

                for (int idx = 0; idx < parmsLen; idx++)
                {
                    cmd.Parameters.Add((parms[idx]));
                }

                resultSet = cmd.ExecuteReader();

                // Rows accumulate into one JurisdictionBase keyed by jurisdiction. An empty result
                // returns an object with no percentages.
                while (resultSet != null && resultSet.Read())
                {
                    string jurisdiction = resultSet.GetString(resultSet.GetOrdinal("JURIS"));

                    // The decimal percentage is narrowed to float before it is stored.
                    float perecentQuocient = (float)resultSet.GetDecimal(resultSet.GetOrdinal("PERCENT_Q"));

                    jurisdictionBase.setMileagePercentage(jurisdiction, perecentQuocient);

                    logger.Debug("getOldJurisdictionFee --> (JUR : " + jurisdiction + " PERCENT_Q : " + perecentQuocient + ")");
                }
            }
            catch (DbException de)
            {
                logger.Error(de.StackTrace);
                throw de;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + JURISDICTION_FEE_INFO);
            }
            finally
            {
                disConnect(resultSet, cmd, conn);
            }

            logger.Debug("oldJurisdictionBase ==> " + jurisdictionBase);
            logger.Debug("EXIT");

            return jurisdictionBase;
        }

        /// <summary>
        /// Looks up the old weight group number of one vehicle for an explicitly given fleet and
        /// supplement. The query supplies only the computation type and corUid.
        /// </summary>
        public int getOldWgtGrpNbr(int accountNbr, int fleetNbr, int fleetExpiryMonth, int fleetExpiryCCYY, int supplementNbr, int vehId, Query query)
        {
            
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader resultSet = null;
            int oldWgtGrpNbr = 0;
            
            try
            {
                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200; // 20 minutes

                // dummyWeightGroupNbr is declared here but never read.
                int dummyWeightGroupNbr = -1;
                int parmsLen = 0;
                DbParameter[] parms = null;
                // Unlike the other methods, only AUDIT selects the E_ procedure here.
                // ERROR_CORRECTION takes the normal 7-parameter path.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    cmd.CommandText = E_OLD_WEIGHT_GROUP_NBR;
                    parmsLen = 8;
                    parms = new DbParameter[parmsLen];
                }
                else
                {
                    cmd.CommandText = OLD_WEIGHT_GROUP_NBR;
                    parmsLen = 7;
                    parms = new DbParameter[parmsLen];
                }

                for (int idx = 0; idx < parmsLen; idx++)
                {
                    parms[idx] = cmd.CreateParameter();
                }
                parms[0].ParameterName = getParameterString("carrAcctNum");
                parms[0].Value = accountNbr;

                parms[1].ParameterName = getParameterString("fleetNum");
                parms[1].Value = fleetNbr;

                parms[2].ParameterName = getParameterString("fleetMonth");
                parms[2].Value = fleetExpiryMonth;

                parms[3].ParameterName = getParameterString("fleetCCYY");
                parms[3].Value = fleetExpiryCCYY;

                parms[4].ParameterName = getParameterString("suppNum");
                parms[4].Value = supplementNbr;

                // The vehicle id fills slot 5, which pushes corUid to slot 6 and the output code
                // to slot 7 in the 8-slot audit layout.
                parms[5].ParameterName = getParameterString("vehId");
                parms[5].Value = vehId;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    parms[6].ParameterName = getParameterString("corUid");
                    parms[6].Value = query.getCorUid();

                    parms[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parms[7].Direction = ParameterDirection.Output;
                    parms[7].DbType = DbType.Int32;

                }
                else
                {
                    parms[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parms[6].Direction = ParameterDirection.Output;
                    parms[6].DbType = DbType.Int32;

                }

                for (int idx = 0; idx < parmsLen; idx++)
                {
                    cmd.Parameters.Add((parms[idx]));
                }

                resultSet = cmd.ExecuteReader();

                while (resultSet != null && resultSet.Read())
                {
                    // WEIGHT_GROUP_NBR is read as a 16-bit value and widened to int. With several
                    // rows the last one wins, and with none the method returns 0.
                    oldWgtGrpNbr = Convert.ToInt32(resultSet.GetInt16(resultSet.GetOrdinal("WEIGHT_GROUP_NBR")));

                    logger.Debug("getOldWgtGrpNbr --> (WEIGHT_GROUP_NBR : " + oldWgtGrpNbr + ")");
                }
            }
            catch (DbException d)
            {
                logger.Error(d.StackTrace);
                throw d;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + OLD_WEIGHT_GROUP_NBR);
            }
            finally
            {
                disConnect(resultSet, cmd, conn);
            }

            logger.Debug("oldWgtGrpNbr ==> " + oldWgtGrpNbr);

            return oldWgtGrpNbr;
        }

        /// <summary>
        /// Returns one vehicle's fee components per jurisdiction, keyed by jurisdiction in a
        /// VehicleFeeList. It also collects the distinct vehicle ids seen in the rows.
        /// </summary>
        public VehicleFeeList getVehicleFeeList(Query query, String vehId)
        {
            logger.Debug("ENTRY");
            // This initial record is discarded, because each row replaces it with a fresh
            // instance.
            VehicleFeeRecord vehicleFeeRecord = new VehicleFeeRecord();
            VehicleFeeList vehicleFeeList = new VehicleFeeList();
            Dictionary<String, VehicleFeeRecord> vehicleFeeMap = new Dictionary<String, VehicleFeeRecord>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader resultSet = null;
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int fleetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // vehId is converted before the try, so a non-numeric string raises a FormatException
            // straight to the caller without being wrapped. A null string converts to 0.
            int vehicle_Id = Convert.ToInt32(vehId);

            logger.Debug("getVehicleFeeList --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + fleetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + " vehId " + vehicle_Id + ")");
            
            try
            {
                conn = getDatabaseConnectionSql();

                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 1200;

                int parmsLen = 0;
                DbParameter[] parms = null;
                // Audit and error correction use the 8-parameter E_ procedure; other computations
                // use 7 parameters. Slot 5 holds the vehicle id in both.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    parmsLen = 8;
                    cmd.CommandText = E_VEHICLE_FEE_INFO;
                    parms = new DbParameter[parmsLen];
                }
                else
                {
                    parmsLen = 7;
                    cmd.CommandText = VEHICLE_FEE_INFO;
                    parms = new DbParameter[parmsLen];
                }

                for (int idx = 0; idx < parmsLen; idx++)
                {
                    parms[idx] = cmd.CreateParameter();
                }

                parms[0].ParameterName = getParameterString("carrAcctNum");
                parms[0].Value = accountNbr;

                parms[1].ParameterName = getParameterString("fleetNum");
                parms[1].Value = fleetNbr;

                parms[2].ParameterName = getParameterString("fleetMonth");
                parms[2].Value = fleetExpMM;

                parms[3].ParameterName = getParameterString("fleetCCYY");
                parms[3].Value = fleetExpCCYY;

                parms[4].ParameterName = getParameterString("suppNum");
                parms[4].Value = supplementNbr;

                parms[5].ParameterName = getParameterString("vehId");
                parms[5].Value = vehicle_Id;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    parms[6].ParameterName = getParameterString("corUid");
                    parms[6].Value = query.getCorUid();

                    parms[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parms[7].Direction = ParameterDirection.Output;
                    parms[7].DbType = DbType.Int32;

                }
                else
                {
                    parms[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parms[6].Direction = ParameterDirection.Output;
                    parms[6].DbType = DbType.Int32;

                }

                for (int idx = 0; idx < parmsLen; idx++)
                {
                    cmd.Parameters.Add((parms[idx]));
                }

                resultSet = cmd.ExecuteReader();

                // A null reader is turned into an exception. Because it is thrown inside the try,
                // it is wrapped by the general catch, and its own message is only logged.
                if (resultSet == null)
                {
                    throw new Exception("no Record found for query :" + query);
                }

                // The id list is created once per call, so each record's setVehicleIds call sees
                // the ids gathered up to that row, in first-seen order.
                List<String> vehicleIds = new List<String>();

                while (resultSet != null && resultSet.Read())
                {
                    // A new record is created per row so that map entries are not shared objects.
                    vehicleFeeRecord = new VehicleFeeRecord();
                    int vehicleId = resultSet.GetInt32(resultSet.GetOrdinal("VEH_ID"));
                    // The Contains check keeps ids unique when the same vehicle appears on several
                    // jurisdiction rows.
                    if (!vehicleIds.Contains(vehicleId.ToString()))
                        vehicleIds.Add(vehicleId.ToString());
                    string jurisdiction = resultSet.GetString(resultSet.GetOrdinal("JURIS"));
                    vehicleFeeRecord.setJurisdiction(jurisdiction);

                    string trailerFeeAmount = resultSet.GetString(resultSet.GetOrdinal("TRAILER_FEE_F"));
                    vehicleFeeRecord.setTrailerFeeAmount(trailerFeeAmount);

                    // Each money column is read as decimal and converted to double. A DBNull in
                    // any of them makes GetDecimal throw, and the row is not mapped.
                    double irpFeeAmount = Convert.ToDouble(resultSet.GetDecimal(resultSet.GetOrdinal("IRP_FEE_M")));
                    vehicleFeeRecord.setFeeAmount(irpFeeAmount);

                    double irpFeeAmount2 = Convert.ToDouble(resultSet.GetDecimal(resultSet.GetOrdinal("IRP_FEE_2ND_M")));
                    vehicleFeeRecord.setFeeAmount2(irpFeeAmount2);

                    double vehFullAmount = Convert.ToDouble(resultSet.GetDecimal(resultSet.GetOrdinal("VEH_FULL_M")));
                    vehicleFeeRecord.setVehFullAmount(vehFullAmount);

                    double creditAmount = Convert.ToDouble(resultSet.GetDecimal(resultSet.GetOrdinal("CREDIT_M")));
                    vehicleFeeRecord.setCreditAmount(creditAmount);

                    double permitFeeAmount = Convert.ToDouble(resultSet.GetDecimal(resultSet.GetOrdinal("PERMIT_FEE_M")));
                    vehicleFeeRecord.setPermitFeeAmount(permitFeeAmount);

                    double permitCreditFeeAmount = Convert.ToDouble(resultSet.GetDecimal(resultSet.GetOrdinal("PERMIT_CRD_FEE_M")));
                    vehicleFeeRecord.setPermitCreditFeeAmount(permitCreditFeeAmount);

                    double baseAmount = Convert.ToDouble(resultSet.GetDecimal(resultSet.GetOrdinal("BASE_M")));
                    vehicleFeeRecord.setBaseAmount(baseAmount);

                    double advanceTaxAmount = Convert.ToDouble(resultSet.GetDecimal(resultSet.GetOrdinal("ADVALOREM_TAX_M")));
                    vehicleFeeRecord.setAdvanceTaxAmount(advanceTaxAmount);

                    double baseExtraAmount = Convert.ToDouble(resultSet.GetDecimal(resultSet.GetOrdinal("BASE_EXTRA_M")));
                    vehicleFeeRecord.setBaseExtraAmount(baseExtraAmount);

                    vehicleFeeRecord.setVehicleIds(vehicleIds);

                    vehicleFeeRecord.setQuery(query);

                    // Dictionary.Add throws ArgumentException if two rows share a jurisdiction.
                    // That error is wrapped by the general catch, and the whole call fails.
                    vehicleFeeMap.Add(jurisdiction, vehicleFeeRecord);

                    logger.Debug("getVehicleFeeRecord -->  JURIS : " + jurisdiction + " TRAILER_FEE_F : " + trailerFeeAmount + " IRP_FEE_M : " + irpFeeAmount + " IRP_FEE_2ND_M : " + irpFeeAmount2 + " VEH_FULL_M : " + vehFullAmount + " CREDIT_M : " + creditAmount + " PERMIT_FEE_M : " + permitFeeAmount + " PERMIT_CRD_FEE_M : " + permitCreditFeeAmount + " BASE_M : " + baseAmount + " ADVALOREM_TAX_M : " + advanceTaxAmount + " BASE_EXTRA_M : " + baseExtraAmount + ")");
                }

                logger.Debug("Vehicle Id :" + vehId + " vehicleFeeMap : " + vehicleFeeMap);
                // The map is attached even when empty, so a vehicle with no fee rows yields a list
                // with an empty map rather than null.
                vehicleFeeList.setVehicleFeeMap(vehicleFeeMap);

            }
            catch (DbException d)
            {
                logger.Error(d.StackTrace);
                throw d;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // The wrapped message names VEHICLE_FEE_INFO even when the E_ procedure was
                // executed.
                throw new Exception("Exception while executing the query :: " + VEHICLE_FEE_INFO);
            }
            finally
            {
                // Resources are released before the list is returned or the exception propagates.
                disConnect(resultSet, cmd, conn);
            }
            return vehicleFeeList;
        }
    }
}
