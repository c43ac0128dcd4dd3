/*
 * Reads weight-group and vehicle data from stored procedures and writes calculated vehicle fees
 * back; each method opens its own connection through getDatabaseConnectionSql and releases it with
 * disConnect in a finally block. The readers take their identifiers from the Query and switch to
 * E_ procedures with an extra corUid input for AUDIT and, in most readers, ERROR_CORRECTION. They
 * fill a fixed-size parameter array ending in an OUT_SQLCODE output and read result sets in a
 * fixed order. getVehicles hands complete fleet transfers and renewals to getVehicles_FTF, and
 * calls getOldVehicles_AMF or getOldVehicles_ADX per row for a vehicle's earlier state. The log
 * methods insert fee rows and return ExecuteNonQuery's count.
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
    /// Handles database connectivity as well as the DAO to other databases.
    /// </summary>
    public class MBMCSFeeDriverDaoSql : IDCRSFeeDriverDaoSql
    {
        /// <summary>
        /// Shared by all instances. Methods log an entry message at Debug level. Most catch blocks
        /// write DbException stack traces at Error level and other exceptions at Warn level.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(MBMCSFeeDriverDaoSql));

        /// <summary>
        /// Plain-text INSERT run only by logVehicleSpecialFee, the one writer here that uses
        /// CommandType.Text. The thirteen values that method passes correspond one for one to these
        /// @ placeholders. The timestamp and the user id arrive as parameters and are not computed
        /// in SQL.
        /// </summary>
        private static string INSERTVEHICLESPECIALFEE = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SPCL_FEES\r\n" + "                        (ACCOUNT_NBR,\r\n" + "                         FL_NBR,\r\n" + "                         FL_EXP_CCYY,\r\n" + "                         FL_EXP_MM,\r\n" + "                         SUP_NBR,\r\n" + "                         VEH_ID,\r\n" + "                         JUR,\r\n" + "                         FEE_TYPE,\r\n" + "                         IRP_FEE_M,\r\n" + "                         CREDIT_M,\r\n" + "                         EXCESS_CREDIT_M,\r\n" + "                         LAST_UPD_TS,\r\n" + "                         LAST_UPD_USERID)\r\n" + "            VALUES      (@carrAcctNum,\r\n" + "                         @fltNbr,\r\n" + "                         @fleetExpCCYY,\r\n" + "                         @fleetExpMM,\r\n" + "                         @supNbr,\r\n" + "                         @vehicleId,\r\n" + "                         @juris,\r\n" + "                         @feeType,\r\n" + "                         @fee_m,\r\n" + "                         @credit_m,\r\n" + "                         @excess_credit_m,\r\n" + "                         @v_current_timestamp,\r\n" + "                         @lastUpdtUserId);";

        /// <summary>
        /// Stored-procedure name run by logVehicleBaseFee and qualified by BasicDao.SCHEMA_TRANS.
        /// The static initialiser reads SCHEMA_TRANS once, when the class is first used, so a later
        /// change to that value is not picked up here.
        /// </summary>
        private static string INSERTVEHICLEBASEFEE = BasicDao.SCHEMA_TRANS + ".INSERTVEHICLEBASEFEE";

        /// <summary>
        /// Procedure run by logVehicleCorBaseFee. Unlike the one above, it is given a COR_UID input
        /// and no qid.
        /// </summary>
        private static string INSERTVEHICLECORBASEFEE = BasicDao.SCHEMA_TRANS + ".INSERTVEHICLECORBASEFEE";

        /// <summary>
        /// Builds a jurisdiction-to-weight map for one weight group. Jurisdictions whose country
        /// code is C keep the kilogram figures; all others keep the _Q figures. A type of "OLD"
        /// selects the old-weight procedures. The map is filled from three result sets read in
        /// order: group maximums, the jurisdiction list, then per-jurisdiction overrides.
        /// </summary>
        public override JurisWeightMap getJurisWeightMapInKg(Query query, int wgtGrpNbr, string type)
        {
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader rs = null;

            int account = 0;
            int fltNbr = 0;
            int fleetExpiryYear = 0;
            int fleetExpiryMonth = 0;
            int suppNbr = 0;

            string suppType = query.getSupplementType();
            account = query.getCarrierAccountNumber();
            string feeType = query.getFeeComputationType();
            JurisWeightMap currWeightMap = new JurisWeightMap();

            // The && chain short-circuits, so the supplement type is only compared when type is
            // "OLD", and a null supplement type fails here only on that path. The old fleet's
            // identifiers are used only for FLEET_TRANSFER with an old fleet base; other OLD
            // requests still read the current fleet.
            if ("OLD".Equals(type) && query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER)
                && query.getOldFleetBase() != null)
            {
                fltNbr = query.getOldFleetBase().getFleetNumber();
                fleetExpiryYear = query.getOldFleetBase().getFleetExpiryYear();
                fleetExpiryMonth = query.getOldFleetBase().getFleetExpiryMonth();
                suppNbr = query.getOldFleetBase().getSupplementNumber();
            }
            else
            {
                // Current fleet: the query's registration year and month are passed to the
                // procedure as the fleet expiry year and month.
                fltNbr = query.getFleetNumber();
                fleetExpiryYear = query.getRegYear();
                fleetExpiryMonth = query.getRegMonth();
                suppNbr = query.getSupplementNumber();
            }

            logger.Debug("getJurisWeightMap --> (accountNbr : " + account + " fleetNbr : " + fltNbr + " flteetExpCCYY : "
                + fleetExpiryYear + " fleetExpMM : " + fleetExpiryMonth + " supplementNbr : " + suppNbr
                + " supplementType :" + suppType + ")");
            // Everything from the connection to the last read sits in one try, so the finally
            // block can release whatever was opened even when a later step fails.
            try
            {
                dbConn = getDatabaseConnectionSql();

                dbComm = dbConn.CreateCommand();
                dbComm.CommandType = CommandType.StoredProcedure;

                DbParameter[] dbParams = null;
                int max = 0;

                // AUDIT and ERROR_CORRECTION share the E_ procedures, which take one extra corUid
                // input, so their array has 8 slots instead of 7. The same test is repeated below
                // to fill the last slots. Both tests must give the same answer, or the fixed
                // indexes will not match the array size.
                if (StringUtils.equalsIgnoreCaseOr(
                    feeType,
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
                {
                    max = 8;
                    dbParams = new DbParameter[max];

                    if ("OLD".Equals(type))
                    {
                        dbComm.CommandText = MCSFeeDriverDAOSql.E_OLD_WEIGHT_GROUP_INFO_AUDIT;
                    }
                    else
                    {
                        dbComm.CommandText = MCSFeeDriverDAOSql.E_WEIGHT_GROUP_INFO;
                    }
                }
                else
                {
                    max = 7;
                    dbParams = new DbParameter[max];
                    if ("OLD".Equals(type))
                    {
                        dbComm.CommandText = MCSFeeDriverDAOSql.OLD_WEIGHT_GROUP_INFO_AUDIT;
                    }
                    else
                    {
                        dbComm.CommandText = MCSFeeDriverDAOSql.WEIGHT_GROUP_INFO;
                    }
                }

                // Every slot is created from this command before any is named, so no entry is null
                // when the fixed indexes below are assigned.
                for (int i = 0; i < max; i++)
                {
                    dbParams[i] = dbComm.CreateParameter();
                }

                // Slots 0 to 5 are the same for all four procedures. Their order is account,
                // fleet, month, year, supplement, weight group; month comes before year.
                dbParams[0].ParameterName = getParameterString("carrAcctNum");
                dbParams[0].Value = account;
                dbParams[1].ParameterName = getParameterString("fleetNum");
                dbParams[1].Value = fltNbr;
                dbParams[2].ParameterName = getParameterString("fleetMonth");
                dbParams[2].Value = fleetExpiryMonth;
                dbParams[3].ParameterName = getParameterString("fleetCCYY");
                dbParams[3].Value = fleetExpiryYear;
                dbParams[4].ParameterName = getParameterString("suppNum");
                dbParams[4].Value = suppNbr;
                dbParams[5].ParameterName = getParameterString("wgtGrpNbr");
                dbParams[5].Value = wgtGrpNbr;

                int maxWeight = 0;
                int MaxGrossWeightKgs = 0;
                string juris = null;
                string juriCountry = null;

                int returnCode = -1;

                if (StringUtils.equalsIgnoreCaseOr(
                    feeType,
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
                {
                    // Audit layout: corUid goes in slot 6 and OUT_SQLCODE in slot 7 as an Int32
                    // output. In the non-audit layout OUT_SQLCODE moves to slot 6. Either way, the
                    // output parameter is the last one added.
                    dbParams[6].ParameterName = getParameterString("corUid");
                    dbParams[6].Value = query.getCorUid();
                    dbParams[7].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParams[7].Direction = ParameterDirection.Output;
                    dbParams[7].DbType = DbType.Int32;
                }
                else
                {
                    dbParams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParams[6].Value = returnCode;
                    dbParams[6].DbType = DbType.Int32;
                    dbParams[6].Direction = ParameterDirection.Output;
                }

                // The parameters are added in array order, which matches the slot layout chosen
                // above.
                for (int i = 0; i < max; i++)
                {
                    dbComm.Parameters.Add(dbParams[i]);
                }

                // The procedure's result sets are read strictly in sequence. NextResult moves past
                // each one, so reading them in any other order would put the wrong columns under
                // each loop.
                rs = (DbDataReader) dbComm.ExecuteReader();

                // First set: the group maximums. With several rows, only the last row's values
                // survive, because each row overwrites both locals. With no rows both stay 0, so
                // every jurisdiction in the next set starts at 0 unless it is overridden.
                while (rs != null && rs.Read())
                {
                    maxWeight = rs.GetInt32(rs.GetOrdinal("MAX_GROSS_WEIGHT_Q"));
                    MaxGrossWeightKgs = rs.GetInt32(rs.GetOrdinal("MAX_GROSS_WEIGHT_KGS"));
                    logger.Debug("getJurisWeightMap --> (WGT_GROUP_NBR : " + wgtGrpNbr + "max_gross_weight_lbs : "
                        + maxWeight + "max_gross_weight_kgs : " + MaxGrossWeightKgs + " )");
                }

                // Second set: the jurisdictions of the group. Each one's country code is stored
                // first, because the third set looks it up. Its starting weight is the group
                // maximum in the unit that fits that country.
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        juris = getStringValue(rs, "JURIS");
                        juriCountry = getStringValue(rs, "COUNTRY_CODE");
                        currWeightMap.setJurisCountry(juris, juriCountry);
                        // Case-insensitive test for country C. Example: with a _Q maximum of 50000
                        // and a kilogram maximum of 22000, a C jurisdiction starts at 22000 and
                        // any other at 50000.
                        if (StringUtils.equalsIgnoreCase(juriCountry, "C"))
                        {
                            currWeightMap.setJurisWeight(juris, MaxGrossWeightKgs);
                            logger.Debug("getJurisweightMap for max weight ==> jurName => " + juris
                                + " max_gross_wgt_q => " + MaxGrossWeightKgs);
                        }
                        else
                        {
                            currWeightMap.setJurisWeight(juris, maxWeight);
                            logger.Debug("getJurisweightMap for max weight ==> jurName => " + juris
                                + " max_gross_wgt_q => " + MaxGrossWeightKgs);
                        }

                    }
                }

                // Third set: per-jurisdiction weights that replace the group maximum. The country
                // stored from the second set decides which column is read, so overrides rely on
                // the jurisdiction having been listed there.
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        string jurisdiction = rs.GetString(rs.GetOrdinal("JURIS"));
                        if (StringUtils.equalsIgnoreCase(currWeightMap.getJurisCountry(jurisdiction), "C"))
                        {
                            int weight_kgs = rs.GetInt32(rs.GetOrdinal("WEIGHT_KGS"));
                            // Only a positive weight replaces the entry; a zero or negative
                            // override leaves the group maximum in place. The entry is deleted
                            // before it is set again, so the new value replaces the old one
                            // whatever setJurisWeight does with a key that already exists.
                            if (weight_kgs > 0 && jurisdiction != null)
                            {
                                currWeightMap.deleteFromMap(jurisdiction);
                                currWeightMap.setJurisWeight(jurisdiction, weight_kgs);
                                logger.Debug("getJurisweightMap ==> jurName => " + jurisdiction + " wgt => " + weight_kgs);
                            }
                        }
                        else
                        {
                            int weight_q = rs.GetInt32(rs.GetOrdinal("WEIGHT_Q"));
                            if (weight_q > 0 && jurisdiction != null)
                            {
                                currWeightMap.deleteFromMap(jurisdiction);
                                currWeightMap.setJurisWeight(jurisdiction, weight_q);
                                logger.Debug("getJurisweightMap ==> jurName => " + jurisdiction + " wgt => " + weight_q);
                            }
                        }
                    }
                }
            }
            catch (DbException dbe)
            {
                // DbExceptions are logged and rethrown, so callers can still catch the provider's
                // exception type.
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                // Any other failure is logged with its full text and replaced by a plain Exception
                // with a fixed message. The original exception is kept only in the Warn log entry,
                // not attached to the new one.
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.WEIGHT_GROUP_INFO);
            }
            finally
            {
                // Runs on success and on failure alike, releasing the reader, the command and the
                // connection together.
                disConnect(rs, dbComm, dbConn);
            }
            // The map is returned even when later result sets are missing. It is empty when the
            // second set held no jurisdictions.
            return currWeightMap;
        }

        /// <summary>
        /// Uses the same fleet selection, procedures, parameter slots and three result sets as
        /// getJurisWeightMapInKg. The difference is that every country C kilogram figure passes
        /// through FeeUtil.convertKgToLb before it is stored, while the _Q figures of other
        /// countries are stored unchanged. Country tests here use ==, which is an exact,
        /// case-sensitive comparison.
        /// </summary>
        public override JurisWeightMap getJurisWeightMap(Query query, int wgtGrpNbr, string type)
        {
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader rs = null;

            int account = 0;
            int fltNbr = 0;
            int fleetExpiryYear = 0;
            int fleetExpiryMonth = 0;
            int suppNbr = 0;

            string suppType = query.getSupplementType();
            account = query.getCarrierAccountNumber();
            string feeType = query.getFeeComputationType();
            JurisWeightMap currWeightMap = new JurisWeightMap();

            // The old fleet's identifiers apply only to OLD requests on a FLEET_TRANSFER
            // supplement that has an old fleet base; every other request reads the query's current
            // fleet.
            if ("OLD".Equals(type) && query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER)
                && query.getOldFleetBase() != null)
            {
                fltNbr = query.getOldFleetBase().getFleetNumber();
                fleetExpiryYear = query.getOldFleetBase().getFleetExpiryYear();
                fleetExpiryMonth = query.getOldFleetBase().getFleetExpiryMonth();
                suppNbr = query.getOldFleetBase().getSupplementNumber();
            }
            else
            {
                fltNbr = query.getFleetNumber();
                fleetExpiryYear = query.getRegYear();
                fleetExpiryMonth = query.getRegMonth();
                suppNbr = query.getSupplementNumber();
            }

            logger.Debug("getJurisWeightMap --> (accountNbr : " + account + " fleetNbr : " + fltNbr + " flteetExpCCYY : "
                + fleetExpiryYear + " fleetExpMM : " + fleetExpiryMonth + " supplementNbr : " + suppNbr
                + " supplementType :" + suppType + ")");
            try
            {
                dbConn = getDatabaseConnectionSql();

                dbComm = dbConn.CreateCommand();
                dbComm.CommandType = CommandType.StoredProcedure;

                DbParameter[] dbParams = null;
                int max = 0;

                if (StringUtils.equalsIgnoreCaseOr(
                    feeType,
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
                {
                    max = 8;
                    dbParams = new DbParameter[max];

                    if ("OLD".Equals(type))
                    {
                        dbComm.CommandText = MCSFeeDriverDAOSql.E_OLD_WEIGHT_GROUP_INFO_AUDIT;
                    }
                    else
                    {
                        dbComm.CommandText = MCSFeeDriverDAOSql.E_WEIGHT_GROUP_INFO;
                    }
                }
                else
                {
                    max = 7;
                    dbParams = new DbParameter[max];
                    if ("OLD".Equals(type))
                    {
                        dbComm.CommandText = MCSFeeDriverDAOSql.OLD_WEIGHT_GROUP_INFO_AUDIT;
                    }
                    else
                    {
                        dbComm.CommandText = MCSFeeDriverDAOSql.WEIGHT_GROUP_INFO;
                    }
                }

                for (int i = 0; i < max; i++)
                {
                    dbParams[i] = dbComm.CreateParameter();
                }

                dbParams[0].ParameterName = getParameterString("carrAcctNum");
                dbParams[0].Value = account;
                dbParams[1].ParameterName = getParameterString("fleetNum");
                dbParams[1].Value = fltNbr;
                dbParams[2].ParameterName = getParameterString("fleetMonth");
                dbParams[2].Value = fleetExpiryMonth;
                dbParams[3].ParameterName = getParameterString("fleetCCYY");
                dbParams[3].Value = fleetExpiryYear;
                dbParams[4].ParameterName = getParameterString("suppNum");
                dbParams[4].Value = suppNbr;
                dbParams[5].ParameterName = getParameterString("wgtGrpNbr");
                dbParams[5].Value = wgtGrpNbr;

                int maxWeight = 0;
                int MaxGrossWeightKgs = 0;
                string juris = null;
                string juriCountry = null;

                int returnCode = -1;
                if (StringUtils.equalsIgnoreCaseOr(
                    feeType,
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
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
                    dbParams[6].Value = returnCode;
                    dbParams[6].DbType = DbType.Int32;
                    dbParams[6].Direction = ParameterDirection.Output;
                }

                for (int i = 0; i < max; i++)
                {
                    dbComm.Parameters.Add(dbParams[i]);
                }

                // The three result sets come in the same order as in getJurisWeightMapInKg:
                // maximums, jurisdictions, then overrides.
                rs = (DbDataReader) dbComm.ExecuteReader();

                while (rs != null && rs.Read())
                {
                    maxWeight = rs.GetInt32(rs.GetOrdinal("MAX_GROSS_WEIGHT_Q"));
                    MaxGrossWeightKgs = rs.GetInt32(rs.GetOrdinal("MAX_GROSS_WEIGHT_KGS"));
                    logger.Debug("getJurisWeightMap --> (WGT_GROUP_NBR : " + wgtGrpNbr + "MAX_GROSS_WEIGHT_Q : "
                        + maxWeight + "max_gross_weight_kgs : " + MaxGrossWeightKgs + " )");
                }

                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        juris = getStringValue(rs, ("JURIS"));
                        juriCountry = getStringValue(rs, "COUNTRY_CODE");
                        currWeightMap.setJurisCountry(juris, juriCountry);
                        // This is an exact match, so a code of "c" or " C" takes the else branch
                        // and keeps the _Q maximum.
                        if (juriCountry == "C")
                        {
                            // Example: with a group kilogram maximum of 20000, a C jurisdiction
                            // stores FeeUtil.convertKgToLb(20000), while a non-C jurisdiction in
                            // the same group gets the _Q maximum unchanged.
                            currWeightMap.setJurisWeight(juris, FeeUtil.convertKgToLb(MaxGrossWeightKgs));
                            logger.Debug("getJurisweightMap for max weight ==> jurName => " + juris
                                + " max_gross_wgt_q => " + maxWeight);
                        }
                        else
                        {
                            currWeightMap.setJurisWeight(juris, maxWeight);
                            logger.Debug("getJurisweightMap for max weight ==> jurName => " + juris
                                + " max_gross_wgt_q => " + MaxGrossWeightKgs);
                        }

                    }
                }

                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        string jurisdiction = rs.GetString(rs.GetOrdinal("JURIS"));
                        // The country recorded from the second set chooses the column: WEIGHT_KGS,
                        // converted, for C, and WEIGHT_Q as read for the rest.
                        if (currWeightMap.getJurisCountry(jurisdiction) == "C")
                        {
                            int weight_kgs = rs.GetInt32(rs.GetOrdinal("WEIGHT_KGS"));
                            if (weight_kgs > 0 && jurisdiction != null)
                            {
                                currWeightMap.deleteFromMap(jurisdiction);
                                // Positivity is tested on the raw kilograms before conversion, so
                                // a zero override never replaces the group maximum.
                                currWeightMap.setJurisWeight(jurisdiction, FeeUtil.convertKgToLb(weight_kgs));
                                logger.Debug("getJurisweightMap ==> jurName => " + jurisdiction + " wgt => " + weight_kgs);
                            }
                        }
                        else
                        {
                            int weight_q = rs.GetInt32(rs.GetOrdinal("WEIGHT_Q"));
                            if (weight_q > 0 && jurisdiction != null)
                            {
                                currWeightMap.deleteFromMap(jurisdiction);
                                currWeightMap.setJurisWeight(jurisdiction, weight_q);
                                logger.Debug("getJurisweightMap ==> jurName => " + jurisdiction + " wgt => " + weight_q);
                            }
                        }
                    }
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
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.WEIGHT_GROUP_INFO);
            }
            finally
            {
                disConnect(rs, dbComm, dbConn);
            }
            return currWeightMap;
        }

        /// <summary>
        /// For every weight group in the current fleet supplement, collects the old weight of each
        /// jurisdiction. The result is a WeightGroupBase holding two maps per group: one with
        /// FeeUtil.convertKgToLb values and one with raw figures. Unlike the jurisdiction weight
        /// readers, it takes no group number and no OLD switch. A single result set carries the
        /// rows for all groups.
        /// </summary>
        public override WeightGroupBase getOldJurisWeightMapForWgtChange(Query query)
        {
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader rs = null;

            // Result holder. For each group number it gets a converted map through setWeightGroup
            // and a kilogram map through setWeightGroupForKg.
            WeightGroupBase oldWeightGroupBase = new WeightGroupBase();
            // Each group number read gets its own pair of maps, so a group refers only to the
            // jurisdictions collected from its own rows.
            JurisWeightMap oldWgtMap = new JurisWeightMap();
            JurisWeightMap oldWgtKgsMap = new JurisWeightMap();
            // Lookup of the maps already made for each group number. Rows of the same group
            // therefore add to the same map wherever they appear in the result set.
            Dictionary<int, JurisWeightMap> oldWgtMapsByGrp = new Dictionary<int, JurisWeightMap>();
            Dictionary<int, JurisWeightMap> oldWgtKgsMapsByGrp = new Dictionary<int, JurisWeightMap>();

            int account = query.getCarrierAccountNumber();
            int fltNbr = query.getFleetNumber();
            int fleetExpiryYear = query.getRegYear();
            int fleetExpiryMonth = query.getRegMonth();
            int suppNbr = query.getSupplementNumber();
            string suppType = query.getSupplementType();

            string feeType = query.getFeeComputationType();

            logger.Debug("getOldJurisWeightMapForWgtChange --> (accountNbr : " + account + " fleetNbr : " + fltNbr + " flteetExpCCYY : "
                + fleetExpiryYear + " fleetExpMM : " + fleetExpiryMonth + " supplementNbr : " + suppNbr + " supplementType : " + suppType + ")");
            try
            {
                dbConn = getDatabaseConnectionSql();

                dbComm = dbConn.CreateCommand();
                dbComm.CommandType = CommandType.StoredProcedure;

                DbParameter[] dbParams = null;
                int max = 0;

                // Audit and error-correction runs add corUid, giving 7 slots instead of 6. There
                // is no weight-group input, so OUT_SQLCODE lands in slot 6 or slot 5.
                if (StringUtils.equalsIgnoreCaseOr(
                    feeType,
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
                {
                    max = 7;

                    dbComm.CommandText = MCSFeeDriverDAOSql.E_OLD_WEIGHT_GROUP_FOR_WGTCHG;

                    dbParams = new DbParameter[max];

                }
                else
                {
                    max = 6;
                    dbComm.CommandText = MCSFeeDriverDAOSql.OLD_WEIGHT_GROUP_FOR_WGTCHG;
                    dbParams = new DbParameter[max];
                }

                for (int i = 0; i < max; i++)
                {
                    dbParams[i] = dbComm.CreateParameter();
                }

                // The values are read from the query again rather than from the locals above; they
                // are the same figures.
                dbParams[0].ParameterName = getParameterString("carrAcctNum");
                dbParams[0].Value = query.getCarrierAccountNumber();
                dbParams[1].ParameterName = getParameterString("fleetNum");
                dbParams[1].Value = query.getFleetNumber();
                dbParams[2].ParameterName = getParameterString("fleetMonth");
                dbParams[2].Value = query.getRegMonth();
                dbParams[3].ParameterName = getParameterString("fleetCCYY");
                dbParams[3].Value = query.getRegYear();
                dbParams[4].ParameterName = getParameterString("suppNum");
                dbParams[4].Value = query.getSupplementNumber();

                int returnCode = -1;

                if (StringUtils.equalsIgnoreCaseOr(
                    feeType,
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
                {
                    dbParams[5].ParameterName = getParameterString("corUid");
                    dbParams[5].Value = query.getCorUid();
                    dbParams[6].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParams[6].Direction = ParameterDirection.Output;
                    dbParams[6].DbType = DbType.Int32;
                }
                else
                {
                    // Non-audit layout: OUT_SQLCODE is the sixth and last parameter.
                    dbParams[5].ParameterName = getParameterString("OUT_SQLCODE");
                    dbParams[5].Value = returnCode;
                    dbParams[5].Direction = ParameterDirection.Output;
                }

                for (int i = 0; i < max; i++)
                {
                    dbComm.Parameters.Add(dbParams[i]);
                }

                rs = (DbDataReader) dbComm.ExecuteReader();

                // Each row is one jurisdiction in one weight group. The group number is read as a
                // short and widened to int for the dictionary key and for the WeightGroupBase
                // calls.
                while (rs != null && rs.Read())
                {
                    short wgtGrpNbr = getShortValue(rs, "WEIGHT_GROUP_NBR");
                    String juris = getStringValue(rs, "JURIS");
                    string jurCountry = getStringValue(rs, "COUNTRY_CODE");
                    int oldWeight_q = rs.GetInt32(rs.GetOrdinal("OLD_WEIGHT_Q"));
                    int OldWeightKgs = rs.GetInt32(rs.GetOrdinal("OLD_WEIGHT_KGS"));
                    int grpKey = Convert.ToInt32(wgtGrpNbr);
                    // On a miss, TryGetValue sets the out variable to null, which is then replaced
                    // by a fresh map registered under the key. After these two blocks, both locals
                    // point at this group's maps.
                    if (!oldWgtMapsByGrp.TryGetValue(grpKey, out oldWgtMap))
                    {
                        oldWgtMap = new JurisWeightMap();
                        oldWgtMapsByGrp[grpKey] = oldWgtMap;
                    }
                    if (!oldWgtKgsMapsByGrp.TryGetValue(grpKey, out oldWgtKgsMap))
                    {
                        oldWgtKgsMap = new JurisWeightMap();
                        oldWgtKgsMapsByGrp[grpKey] = oldWgtKgsMap;
                    }
                    // For country C (exact match), the first map gets the converted kilograms and
                    // the second gets the raw kilograms. For other countries both maps get
                    // OLD_WEIGHT_Q unchanged. Example: a C row with OLD_WEIGHT_KGS 15000 stores
                    // convertKgToLb(15000) and 15000.
                    if (jurCountry == "C")
                    {
                        oldWgtMap.setJurisWeight(juris, FeeUtil.convertKgToLb(OldWeightKgs));
                        oldWgtKgsMap.setJurisWeight(juris, OldWeightKgs);
                    }
                    else
                    {
                        oldWgtMap.setJurisWeight(juris, oldWeight_q);
                        oldWgtKgsMap.setJurisWeight(juris, oldWeight_q);
                    }
                    // The group's entries are removed and re-added on every row, so the last row
                    // of a group leaves the final reference. Each group's maps accumulate only
                    // that group's rows.
                    oldWeightGroupBase.deleteFromMap(Convert.ToInt32(wgtGrpNbr));
                    oldWeightGroupBase.setWeightGroup(Convert.ToInt32(wgtGrpNbr), oldWgtMap);
                    oldWeightGroupBase.deleteKgWeightFromMap(Convert.ToInt32(wgtGrpNbr));
                    oldWeightGroupBase.setWeightGroupForKg(Convert.ToInt32(wgtGrpNbr), oldWgtKgsMap);
                    logger.Debug("getOldJurisWeightMapForWgtChange --> (WGT_GROUP_NBR : " + wgtGrpNbr + " juris : "
                        + juris + " old_weight_q : " + oldWeight_q + " oldWeightGroupBase : " + oldWeightGroupBase
                        + " )");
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
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.OLD_WEIGHT_GROUP_FOR_WGTCHG);
            }
            finally
            {
                disConnect(rs, dbComm, dbConn);
            }
            // An empty WeightGroupBase comes back when the procedure returns no rows.
            return oldWeightGroupBase;
        }

        /// <summary>
        /// Returns one VehicleFee per vehicle row between startIndex and endIndex. Each holds a new
        /// VehicleBase and, for some supplement types, an old VehicleBase holding the vehicle's
        /// earlier state. The procedure is chosen by fee computation type and supplement type.
        /// Transfers and renewals with a complete old fleet are passed whole to getVehicles_FTF.
        /// Rows whose service type is AFF are read but left out of the result.
        /// </summary>
        public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader rs = null;

            List<VehicleFee> retVehList = new List<VehicleFee>();

            VehicleFee vehFeeObj = null;
            VehicleBase newVehBaseObj = null;
            VehicleBase oldVehBaseObj = null;

            int historyTransId = 0;

            int account = query.getCarrierAccountNumber();
            int fltNbr = query.getFleetNumber();
            int fleetExpiryYear = query.getRegYear();
            int fleetExpiryMonth = query.getRegMonth();
            int suppNbr = query.getSupplementNumber();
            string suppType = query.getSupplementType();

            string feeType = query.getFeeComputationType();

            string serviceType = null;

            logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex);
            logger.Debug("getVehicles --> (accountNbr : " + account + " fleetNbr : " + fltNbr + " flteetExpCCYY : "
                + fleetExpiryYear + " fleetExpMM : " + fleetExpiryMonth + " supplementNbr : " + suppNbr
                + " supplementType : " + suppType + ")");

            try
            {
                dbConn = getDatabaseConnectionSql();

                dbComm = dbConn.CreateCommand();
                dbComm.CommandType = CommandType.StoredProcedure;
                DbParameter[] dbParams = null;
                int max = 0;

                // Six procedures are possible here: ADJ, CHC and plain variants. Each has an E_
                // form for AUDIT and ERROR_CORRECTION with 9 slots including corUid, and a plain
                // form with 8 slots.
                if (StringUtils.equalsIgnoreCaseOr(
                    feeType,
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
                {
                    // ADD_JURISDICTION and CHANGE_CARRIER_TYPE are compared case-insensitively.
                    // The FLEET_TRANSFER and RENEWAL tests below use exact Equals, so a supplement
                    // type in other letter case can match the first two but not the last.
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        max = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        dbComm.CommandText = WVMCSFeeDriverDaoSql.E_ADJ_VEHICLE_INFO;
                        dbParams = new DbParameter[max];
                    }

                    else if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        max = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        dbComm.CommandText = WVMCSFeeDriverDaoSql.E_CHC_VEHICLE_INFO;
                        dbParams = new DbParameter[max];
                    }
                    else if ((suppType.Equals(SupplementServiceTypes.FLEET_TRANSFER)
                        || suppType.Equals(SupplementServiceTypes.RENEWAL))
                        && query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0
                        && query.getOldFleetBase().getFleetExpiryMonth() != 0
                        && query.getOldFleetBase().getFleetExpiryYear() != 0)
                    {
                        // Returning from inside the try still runs the finally block, which
                        // releases the command created above before any parameters were added.
                        retVehList = getVehicles_FTF(query, startIndex, endIndex);
                        return retVehList;
                    }
                    else
                    {
                        max = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        dbComm.CommandText = WVMCSFeeDriverDaoSql.E_VEHICLE_INFO;
                        dbParams = new DbParameter[max];
                    }
                }
                else
                {
                    if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        max = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        dbComm.CommandText = WVMCSFeeDriverDaoSql.ADJ_VEHICLE_INFO;
                        dbParams = new DbParameter[max];
                    }

                    else if (StringUtils.equalsIgnoreCase(suppType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        max = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        dbComm.CommandText = WVMCSFeeDriverDaoSql.CHC_VEHICLE_INFO;
                        dbParams = new DbParameter[max];
                    }
                    else if ((suppType.Equals(SupplementServiceTypes.FLEET_TRANSFER)
                        || suppType.Equals(SupplementServiceTypes.RENEWAL))
                        && query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0
                        && query.getOldFleetBase().getFleetExpiryMonth() != 0
                        && query.getOldFleetBase().getFleetExpiryYear() != 0)
                    {
                        // Same delegation for non-audit runs; getVehicles_FTF then makes its own
                        // audit choice.
                        retVehList = getVehicles_FTF(query, startIndex, endIndex);
                        return retVehList;
                    }
                    else
                    {
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        dbComm.CommandText = WVMCSFeeDriverDaoSql.VEHICLE_INFO;
                        max = 8;
                        dbParams = new DbParameter[max];
                    }
                }

                for (int i = 0; i < max; i++)
                {
                    dbParams[i] = dbComm.CreateParameter();
                }

                // Slots 0 to 6 are common to all six procedures: account, fleet, month, year,
                // supplement, then the startIndex and endIndex that bound the page of vehicles.
                dbParams[0].ParameterName = getParameterString("carrAcctNum");
                dbParams[0].Value = account;
                dbParams[1].ParameterName = getParameterString("fleetNum");
                dbParams[1].Value = fltNbr;
                dbParams[2].ParameterName = getParameterString("fleetMonth");
                dbParams[2].Value = fleetExpiryMonth;
                dbParams[3].ParameterName = getParameterString("fleetCCYY");
                dbParams[3].Value = fleetExpiryYear;
                dbParams[4].ParameterName = getParameterString("suppNum");
                dbParams[4].Value = suppNbr;
                dbParams[5].ParameterName = getParameterString("startIndex");
                dbParams[5].Value = startIndex;
                dbParams[6].ParameterName = getParameterString("endIndex");
                dbParams[6].Value = endIndex;

                // This test reads getFeeComputationType again instead of the cached feeType. It
                // must match the first test, because slots 7 and 8 exist together only in the
                // 9-slot array.
                if (StringUtils.equalsIgnoreCaseOr(
                    query.getFeeComputationType(),
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
                {
                    dbParams[7].ParameterName = getParameterString("corUid");
                    dbParams[7].Value = query.getCorUid();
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

                for (int i = 0; i < max; i++)
                {
                    dbComm.Parameters.Add(dbParams[i]);
                }

                rs = (DbDataReader) dbComm.ExecuteReader();

                // One row per vehicle. A new VehicleFee and VehicleBase are built for every row;
                // historyTransId and serviceType are assigned again before each use, so no
                // vehicle's data carries into the next.
                while (rs != null && rs.Read())
                {
                    vehFeeObj = new VehicleFee();
                    newVehBaseObj = new VehicleBase();

                    int count = rs.RecordsAffected;
                    // The raw BODY_STYLE_I is kept in OriginalVehicleType and also passed to
                    // setVehicleType. The raw value decides below whether the trailer's last fee
                    // year is read.
                    string newBodyStyle = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                    newVehBaseObj.OriginalVehicleType = newBodyStyle;
                    setVehicleType(newVehBaseObj, newBodyStyle);

                    // Only body styles 3S and 5S (exact match) read TRL_LST_FEE_CCYY, and a
                    // database null becomes an empty string. Other body styles leave the next fee
                    // year unset here.
                    if (newBodyStyle.Equals("3S") || newBodyStyle.Equals("5S"))
                    {
                        newVehBaseObj.setNextFeeCalcYear(rs["TRL_LST_FEE_CCYY"] == DBNull.Value ? "" : rs["TRL_LST_FEE_CCYY"].ToString());
                    }

                    // Nullable flag columns default to "N", string columns such as plate and
                    // sticker year to empty, and dates to DateTime.MinValue, so these values never
                    // reach the VehicleBase as DBNull.
                    string splPermitFlag = rs["SPL_PMT_F"] == DBNull.Value ? "N" : rs["SPL_PMT_F"].ToString();
                    newVehBaseObj.SpecialPermitFlag = splPermitFlag;

                    string newStkrFlag = rs["NEW_STKR_F"] == DBNull.Value ? "N" : rs["NEW_STKR_F"].ToString();
                    newVehBaseObj.NewStickerFlag = newStkrFlag;
                    string luggageRack = rs["LUGGAGE_F"] == DBNull.Value ? "N" : rs["LUGGAGE_F"].ToString();
                    newVehBaseObj.LuggageRack = luggageRack;

                    newVehBaseObj.setBackFeeWeight(getIntValue(rs, "BACK_WEIGHT_Q"));
                    newVehBaseObj.setBackFeeMonth(getIntValue(rs, "BACK_MONTH_Q"));
                    newVehBaseObj.setBackFeePenaltyDt(getDateTimeValue(rs, "BCK_FEE_PENALTY_DT"));

                    // Personalised plate numbers are read only for the listed supplement type
                    // codes, compared case-insensitively. For any other type the plate number is
                    // not set.
                    if (StringUtils.equalsIgnoreCaseOr(
                        suppType,
                        new string[] {"AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV"} ))
                    {
                        newVehBaseObj.setPersonalisedPlateNumber(rs["PLATE_NBR"] == DBNull.Value ? "" : rs["PLATE_NBR"].ToString());
                    }

                    newVehBaseObj.setAdmFlag(rs.GetString(rs.GetOrdinal("ADM_F")));

                    // A null invoice date is replaced by DateTime.MinValue before
                    // Convert.ToDateTime, so the conversion never receives DBNull.
                    newVehBaseObj.setTrailerBillReceiptDate(Convert
                    .ToDateTime(rs["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));

                    newVehBaseObj.setStickerCCYY(rs["STKR_CCYY"] == DBNull.Value ? "" : rs["STKR_CCYY"].ToString());

                    newVehBaseObj.setCountryPlateNumber(rs.GetString(rs.GetOrdinal("CNTY_PLATE_NBR")));
                    newVehBaseObj.setCountryPlateType(rs.GetString(rs.GetOrdinal("CNTY_PLATE_TYPE")));
                    newVehBaseObj.setCreditMmNumber(getIntValue(rs, ("CREDIT_MM_NBR")));

                    newVehBaseObj.OverrideStickerFee = getStringValue(rs, "STKR_FEE_OVERRIDE_F");
                    newVehBaseObj.OverrideTAFee = getStringValue(rs, "TEMP_AUTH_FEE_OVERRIDE_F");
                    newVehBaseObj.setCountyWeight(getIntValue(rs, "CNTY_WGT"));
                    newVehBaseObj.setCountyCd(getStringValue(rs, "COUNTY_CD"));

                    // VEH_ID is read as an int and carried as a string. It is converted back to
                    // int for the payment type lookup and for the amend path, so it must stay
                    // numeric.
                    string vehicleId = Convert.ToString(getIntValue(rs, "VEH_ID"));
                    newVehBaseObj.setVehicleId(vehicleId.Trim());

                    string vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                    newVehBaseObj.setVin(vin.Trim());

                    List<string> paymentTypeList = new List<string>();
                    paymentTypeList = getPaymentType(query, Convert.ToInt32(vehicleId));
                    // PLATE_RETURNED_F is set here with null mapped to empty. It is set again
                    // further down from GetString on the same column; that later call decides the
                    // stored value and throws on a null column.
                    newVehBaseObj.setPlateReturnedFlag(rs["PLATE_RETURNED_F"] == DBNull.Value ? "" : rs["PLATE_RETURNED_F"].ToString());
                    newVehBaseObj.setDeletionDate(rs["DELETE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["DELETE_DT"]));
                    int vehIdn = Convert.ToInt32(vehicleId);
                    int regId = getIntValue(rs, "REG_ID");
                    newVehBaseObj.setRegId(regId);
                    int seats = getIntValue(rs, "SEATS_Q");
                    newVehBaseObj.setSeats(seats);
                    newVehBaseObj.setFactoryPrice(getDoubleValue(rs, "FACTORY_M"));
                    DateTime purchaseDt = getDateTimeValue(rs, "PURCHASE_D");
                    newVehBaseObj.setPurchaseDate(purchaseDt);
                    // Purchase prices arrive as decimal and are narrowed to float, so they are
                    // stored with float precision, about seven significant digits.
                    decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCH_M_USD"));
                    newVehBaseObj.setPurchasePrice((float) purchasePrice);
                    decimal purchasePriceCad = rs.GetDecimal(rs.GetOrdinal("PURCH_M_CAD"));
                    Query q = new Query();
                    q.setInvoiceDate(purchaseDt);
                    newVehBaseObj.setPurchasePriceCad((float) purchasePriceCad);
                    int grossWgt = getIntValue(rs, "GROSS_WEIGHT_Q");
                    newVehBaseObj.setGrossWeight(grossWgt);
                    // The raw UNLADEN_WEIGHT_Q goes to the kilogram setter, and its
                    // FeeUtil.convertKgToLb result goes to the other setter.
                    int unladenWgt = getIntValue(rs, "UNLADEN_WEIGHT_Q");
                    newVehBaseObj.setUnladenWeight(FeeUtil.convertKgToLb(unladenWgt));
                    newVehBaseObj.setUnladenWeightInKg(unladenWgt);
                    string fuelType = rs.GetString(rs.GetOrdinal("FUEL_TYPE_I"));
                    newVehBaseObj.setFuelType(fuelType);
                    int modelYr = getIntValue(rs, "MODEL_CCYY");
                    newVehBaseObj.setModelYear(modelYr);
                    int axels = getIntValue(rs, "AXLES_Q");
                    newVehBaseObj.setAxels(axels);

                    int combinedAxels = getIntValue(rs, "COMBINED_AXLES");
                    newVehBaseObj.setCombinedAxels(combinedAxels);

                    short newWgtGrpNbr = getShortValue(rs, "WEIGHT_GROUP_NBR");
                    newVehBaseObj.setWeightGroupNumber(Convert.ToInt32(newWgtGrpNbr));

                    // The effective date is read with GetDateTime, so a null VEH_SUPP_EFF_D throws
                    // and aborts the whole list, not just this row. The date also drives the month
                    // count below.
                    DateTime feeComputationDate = DateTime.MinValue;
                    feeComputationDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    newVehBaseObj.setFeeComputationDate(feeComputationDate);
                    // Every vehicle read here starts with a second-half flag of N.
                    newVehBaseObj.setSecondHalfFlag("N");

                    string calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    newVehBaseObj.setCalrarioFlag(calrarioFlag);
                    string calrarioTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    newVehBaseObj.setCalrarioTrailerFlag(calrarioTrailerFlag);
                    string ralrorelSplptrkInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    newVehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSplptrkInd);
                    string calrarioSplptrkInd = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    newVehBaseObj.setCalrarioSpecialTrackIndicator(calrarioSplptrkInd);
                    string mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    newVehBaseObj.setMcoFlag(mcoFlag);
                    string plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    newVehBaseObj.setPlateReturnedFlag(plateReturnedFlag);
                    string cabCardFlag = rs.GetString(rs.GetOrdinal("CAB_CARD_F"));
                    newVehBaseObj.setCabCardFlag(cabCardFlag);
                    DateTime cabCardIssueDt = getDateTimeValue(rs, "CAB_CARD_ISSUE_DT");
                    newVehBaseObj.setCabCardIssueDt(cabCardIssueDt);
                    string admF = rs.GetString(rs.GetOrdinal("ADM_F"));
                    newVehBaseObj.setAdmFlag(admF);

                    // The transfer-from fleet number is read through getShortValue and stored as
                    // text on the VehicleFee, not on the VehicleBase.
                    vehFeeObj.setTransferFromFleetNumber(Convert.ToString(getShortValue(rs, "XFR_FRM_FLT_NBR")));
                    string transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(transferFromPlateNumber);
                    serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);

                    // Rows with service type AFF (case-insensitive) stop here: none of the fields
                    // below are read and the VehicleFee is not added to the list.
                    if (!StringUtils.equalsIgnoreCase(serviceType, "AFF"))
                    {
                        DateTime calendar = feeComputationDate;

                        int effMonth = calendar.Month;
                        int effYear = calendar.Year;

                        int totalMonth = 0;
                        // Counts months from the effective month to the fleet expiry month.
                        // Example: expiry 6/2025 and effective 3/2024 give 6 + (2025 - 2024) * 12
                        // + 1 - 3 = 16. DELETE_VEHICLE drops the +1 and gets 15. An effective date
                        // after expiry yields zero or a negative count, stored as is.
                        if (serviceType.Equals(SupplementServiceTypes.DELETE_VEHICLE))
                        {
                            totalMonth = (fleetExpiryMonth + ((fleetExpiryYear - effYear) * 12) - effMonth);
                        }
                        else
                        {
                            totalMonth = (fleetExpiryMonth + ((fleetExpiryYear - effYear) * 12) + 1 - effMonth);
                        }

                        logger.Debug("feeCompdate : " + feeComputationDate);
                        logger.Debug("effMonth : " + effMonth);
                        logger.Debug("effYear : " + effYear);
                        logger.Debug("totalMonth : " + totalMonth);

                        newVehBaseObj.setMonths(totalMonth);
                        // SERVICE_TRANS_ID is passed to getOldVehicles_ADX as srvcTransId on the
                        // ADD_WITH_TRANSFER path.
                        historyTransId = getIntValue(rs, "SERVICE_TRANS_ID");

                        string personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                        newVehBaseObj.setPersonalizedFlag(personalizedFlag);
                        string distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                        newVehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                        string citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                        newVehBaseObj.setCitationFlag(citationFlag);
                        string changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                        newVehBaseObj.setChangeOwnerFlag(changeOwnerFlag);
                        // replaceTag becomes Y only when NEW_PLATE_F is exactly Y and both the
                        // transfer plate number and the plate type are non-blank after trimming.
                        // Example: NEW_PLATE_F Y with plate number ABC but a blank plate type
                        // stays N.
                        string replaceTag = "N";
                        string newPlateF = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                        newVehBaseObj.NewPlateF = newPlateF;
                        string tearOffInd = rs.GetString(rs.GetOrdinal("TMP_AUTH_F"));
                        newVehBaseObj.TearInd = tearOffInd;
                        string lienholder = getStringValue(rs, "LIEN_HOLDER");
                        newVehBaseObj.LienHolder = lienholder;
                        string transferFromPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                        if (newPlateF != null && newPlateF.Equals("Y") && transferFromPlateNumber != null && transferFromPlateNumber.Trim().Length > 0 && transferFromPlateType != null && transferFromPlateType.Trim().Length > 0)
                        {
                            replaceTag = "Y";
                        }
                        newVehBaseObj.setReplaceTag(replaceTag);
                        string penaltyFlag = "N";
                        newVehBaseObj.setPenaltyFlag(penaltyFlag);
                        newVehBaseObj.NonUseF = getStringValue(rs, "NON_USE_F");

                        // Audit and error-correction runs also attach the vehicle's existing fee
                        // list, fetched by vehicle id through getVehicleFeeList once per row.
                        if (StringUtils.equalsIgnoreCaseOr(
                            query.getFeeComputationType(),
                            new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
                        {
                            VehicleFeeList vehFeeList = getVehicleFeeList(query, vehicleId);
                            logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + vehFeeList);
                            newVehBaseObj.setVehicleFeeList(vehFeeList);
                        }

                        newVehBaseObj.BaseJurCreditWaiveF = rs.GetString(rs.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                        newVehBaseObj.Distance = getIntValue(rs, "MLG");
                        newVehBaseObj.DistanceType = getStringValue(rs, "MLG_TYPE_IND");
                        newVehBaseObj.VehOperationTypeInd = getStringValue(rs, "OPERATION_TYPE_CD");

                        newVehBaseObj.OwnerName = getStringValue(rs, "OWNER_NAME");
                        newVehBaseObj.OverrideSecondPlateFee = getStringValue(rs, "SECOND_PLATE_FEE_OVERRIDE_F");
                        newVehBaseObj.OverridePlateFee = getStringValue(rs, "PLATE_FEE_OVERRIDE_F");

                        // The new base is attached first, and the branches below read from it:
                        // getVehicleCopy copies it and the month counts are taken from it.
                        vehFeeObj.setNewVehicleBase(newVehBaseObj);
                        logger.Debug("getVehicles NewVehBaseObj : " + newVehBaseObj);

                        // For weight and carrier-type changes, the old base starts as a copy of
                        // the new one. Then the effective date before the change and the date the
                        // vehicle was added are swapped in; this method changes nothing else on
                        // the copy.
                        if (suppType.Equals(SupplementServiceTypes.WEIGHT_CHANGE)
                            || suppType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                        {
                            oldVehBaseObj = getVehicleCopy(newVehBaseObj);
                            DateTime oldFeeDate = getVehSupEffDtForWgtChange(query, vehicleId);
                            oldVehBaseObj.setFeeComputationDate(oldFeeDate);
                            DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                            oldVehBaseObj.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                            vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                            logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + oldVehBaseObj);
                        }

                        // Amendments load the old state through getOldVehicles_AMF by numeric
                        // vehicle id. The old base then takes the new base's month count in place
                        // of the one getOldVehicles_AMF computed, so both bases carry the same
                        // months.
                        if (StringUtils.equalsIgnoreCaseOr(
                            suppType,
                            new string[] {SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME} )
                            || (suppType.Equals(SupplementServiceTypes.COMBINED) && serviceType
                            .Equals(SupplementServiceTypes.AMEND_VEHICLE)))
                        {
                            oldVehBaseObj = new VehicleBase();
                            oldVehBaseObj = getOldVehicles_AMF(query, vehIdn);

                            int oldMonths = newVehBaseObj.getMonths();
                            oldVehBaseObj.setMonths(oldMonths);

                            DateTime vehSuppEffDtWhenAdded = getVehSupEffDtWhenAdded(query, vehicleId);
                            oldVehBaseObj.setVehSuppEffDtWhenAdded(vehSuppEffDtWhenAdded);
                            vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                            logger.Debug("getVehicles OldVehBaseObj for AMF : " + oldVehBaseObj);
                        }

                        // Transfers load the old state through getOldVehicles_ADX by this row's
                        // SERVICE_TRANS_ID and also take the new month count. The old fee date is
                        // looked up with the vehicle id that getOldVehicles_ADX returned, which
                        // can differ from this row's VEH_ID.
                        if (suppType.Equals(SupplementServiceTypes.ADD_WITH_TRANSFER)
                            || (suppType.Equals(SupplementServiceTypes.COMBINED) && serviceType
                            .Equals(SupplementServiceTypes.TRF)))
                        {
                            oldVehBaseObj = new VehicleBase();
                            oldVehBaseObj = getOldVehicles_ADX(query, historyTransId);

                            int oldMonths = newVehBaseObj.getMonths();
                            oldVehBaseObj.setMonths(oldMonths);
                            string oldVehicleId = oldVehBaseObj.getVehicleId();
                            DateTime oldFeeDate = getVehSupEffDtForAddWithTransfer(query, oldVehicleId);
                            oldVehBaseObj.setFeeComputationDate(oldFeeDate);
                            vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                            logger.Debug("getVehicles OldVehBaseObj for ADX : " + oldVehBaseObj);
                        }
                        logger.Debug("getVehicles VehicleFee Obj : " + vehFeeObj);
                        // The result holds every row whose service type is not AFF, in the order
                        // the reader returned them.
                        retVehList.Add(vehFeeObj);
                    }
                }
            }
            catch (DbException dbe)
            {
                // Both catch blocks rethrow without logging, so a failure here reaches the caller
                // with no log entry from this method.
                throw dbe;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                disConnect(rs, dbComm, dbConn);
            }
            return retVehList;
        }

        /// <summary>
        /// Loads the earlier state of a transferred vehicle, identified by a service transaction
        /// id, into one VehicleBase from up to four result sets. The first set holds service flags
        /// and the effective date, the second the physical data, and the third the pricing and
        /// weight group. A fourth set, with the same columns as the third, is read only when the
        /// third returned no rows. A VehicleBase comes back even when every set is empty.
        /// </summary>
        public override VehicleBase getOldVehicles_ADX(Query query, int srvcTransId)
        {
            logger.Debug("ENTRY");

            VehicleBase vehBaseObj = null;

            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader rs = null;

            int account = query.getCarrierAccountNumber();
            int fltNbr = query.getFleetNumber();
            int fleetExpiryYear = query.getRegYear();
            int fleetExpiryMonth = query.getRegMonth();
            int suppNbr = query.getSupplementNumber();

            DbParameter[] dbParams = null;

            logger.Debug("getOldVehicles_ADX --> (accountNbr : " + account + " fleetNbr : " + fltNbr + " flteetExpCCYY : "
                + fleetExpiryYear + " fleetExpMM : " + fleetExpiryMonth + " supplementNbr : " + suppNbr + ")");

            try
            {
                dbConn = getDatabaseConnectionSql();
                dbComm = dbConn.CreateCommand();
                dbComm.CommandType = CommandType.StoredProcedure;

                int max = 0;

                // 8 slots with corUid for AUDIT and ERROR_CORRECTION, 7 otherwise. Slot 5 is
                // srvcTransId in both layouts.
                if (StringUtils.equalsIgnoreCaseOr(
                    query.getFeeComputationType(),
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
                {
                    max = 8;
                    dbComm.CommandText = WVMCSFeeDriverDaoSql.E_ADX_OLD_VEHICLE_INFO;
                    dbParams = new DbParameter[max];
                }
                else
                {
                    max = 7;
                    dbComm.CommandText = WVMCSFeeDriverDaoSql.ADX_OLD_VEHICLE_INFO;
                    dbParams = new DbParameter[max];
                }

                for (int i = 0; i < max; i++)
                {
                    dbParams[i] = dbComm.CreateParameter();
                }

                dbParams[0].ParameterName = getParameterString("carrAcctNum");
                dbParams[0].Value = account;
                dbParams[1].ParameterName = getParameterString("fleetNum");
                dbParams[1].Value = fltNbr;
                dbParams[2].ParameterName = getParameterString("fleetMonth");
                dbParams[2].Value = fleetExpiryMonth;
                dbParams[3].ParameterName = getParameterString("fleetCCYY");
                dbParams[3].Value = fleetExpiryYear;
                dbParams[4].ParameterName = getParameterString("suppNum");
                dbParams[4].Value = suppNbr;
                dbParams[5].ParameterName = getParameterString("srvcTransId");
                dbParams[5].Value = srvcTransId;

                if (StringUtils.equalsIgnoreCaseOr(
                    query.getFeeComputationType(),
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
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

                for (int i = 0; i < max; i++)
                {
                    dbComm.Parameters.Add(dbParams[i]);
                }

                rs = (DbDataReader) dbComm.ExecuteReader();

                // Created once before reading, so every set writes into the same VehicleBase.
                // Within a set, a later row overwrites an earlier one.
                vehBaseObj = new VehicleBase();
                while (rs != null && rs.Read())
                {
                    int vehId = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                    string vehicleId = Convert.ToString(vehId);
                    vehBaseObj.setVehicleId(vehicleId);
                    string serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehBaseObj.setSecondHalfFlag("N");
                    vehBaseObj.setTrailerBillReceiptDate(Convert
                        .ToDateTime(rs["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));
                    // The month count always uses the +1 form here, whatever the service type.
                    // Example: expiry 12/2024 and effective 1/2024 give 12 + 0 + 1 - 1 = 12.
                    DateTime feeComputationDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehBaseObj.setFeeComputationDate(feeComputationDate);
                    int effMonth = feeComputationDate.Month;
                    int effYear = feeComputationDate.Year;
                    int totalMonth = (fleetExpiryMonth
                        + ((fleetExpiryYear - effYear) * 12) + 1 - effMonth);
                    vehBaseObj.setMonths(totalMonth);
                    string admF = rs.GetString(rs.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admF);
                    string calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFlag);
                    string calrarioTrlrFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrlrFlag);
                    string ralrorelSplTrkInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSplTrkInd);
                    string coSplTrk = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(coSplTrk);
                    string mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mcoFlag);
                    string plateReturnedF = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    vehBaseObj.setPlateReturnedFlag(plateReturnedF);
                    DateTime vehServiceTs = rs.GetDateTime(rs.GetOrdinal("VEH_SERVICE_TS"));
                    string personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    vehBaseObj.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    string citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    vehBaseObj.setCitationFlag(citationFlag);
                    string changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    vehBaseObj.setChangeOwnerFlag(changeOwnerFlag);

                    string replaceTag = "N";
                    string newPlateF = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    string transferFromPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    string transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    // The blank test here checks raw length without trimming, so a plate number
                    // made of spaces counts as present; getVehicles trims before the same test.
                    if (newPlateF != null && newPlateF.Equals("Y") && transferFromPlateNumber != null && transferFromPlateNumber.Length > 0 && transferFromPlateType != null && transferFromPlateType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    vehBaseObj.setReplaceTag(replaceTag);
                    string penaltyFlag = "N";
                    vehBaseObj.setPenaltyFlag(penaltyFlag);
                    vehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(rs, "CHRG_RPL_VEH_PER_IND"));
                    vehBaseObj.Distance = getIntValue(rs, "MLG");
                    vehBaseObj.DistanceType = getStringValue(rs, "MLG_TYPE_IND");
                    vehBaseObj.setCountyCd(getStringValue(rs, "COUNTY_CD"));
                    logger.Debug("getOldVehicles_ADX -->  SERVICE_TYPE_I : " + serviceType + " VEH_SUPP_EFF_D : "
                        + " CALRARIO_F : " + calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrlrFlag
                        + " RALROREL_SPECIAL_TRK_I : " + ralrorelSplTrkInd + " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : "
                        + plateReturnedF + " PERSONALIZED_F : " + personalizedFlag + " DISTINCTIVE_TAG_F : "
                        + distinctiveTagFlag + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + changeOwnerFlag
                        + " NEW_PLATE_F : " + newPlateF + " XFR_PLATE_TYPE : " + transferFromPlateType + " XFR_PLATE_NBR : " + transferFromPlateNumber + " )");
                }

                int iCntr = 0;
                // Second set: physical data. MODEL_CCYY arrives as a string and is parsed with
                // Convert.ToInt32. A non-numeric year raises FormatException, which the general
                // catch turns into a plain Exception.
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        int vehicleNumber = rs.GetInt32(rs.GetOrdinal("VEH_ID"));
                        string vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                        vehBaseObj.setVin(vin);
                        int unladenWeight = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        vehBaseObj.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeight));
                        vehBaseObj.setUnladenWeightInKg(unladenWeight);
                        string fuelType = Convert.ToString(rs.GetString(rs.GetOrdinal("FUEL_TYPE_I")));
                        vehBaseObj.setFuelType(fuelType);
                        int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                        vehBaseObj.setModelYear(modelYear);
                        // These counts go through the indexer and Convert.ToInt32, which accepts
                        // any numeric column type but throws InvalidCastException on DBNull.
                        int axels = Convert.ToInt32(rs["AXLES_Q"]);
                        vehBaseObj.setAxels(axels);
                        string bodyStyle = Convert.ToString(rs.GetString(rs.GetOrdinal("BODY_STYLE_I")));
                        setVehicleType(vehBaseObj, bodyStyle);
                        int seats = Convert.ToInt32(rs["SEATS_Q"]);
                        vehBaseObj.setSeats(seats);
                        int combinedAxels = Convert.ToInt32(rs["COMBINED_AXLES_Q"]);
                        vehBaseObj.setCombinedAxels(combinedAxels);
                        iCntr = iCntr + 1;
                    }
                }
                // Records whether the third set had any row; this decides whether the fourth set
                // is opened.
                bool wgtGrpReslt = false;
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        wgtGrpReslt = true;

                        vehBaseObj.setStickerCCYY(rs["STKR_CCYY"] == DBNull.Value ? "" : rs["STKR_CCYY"].ToString());
                        // VEH_ID and WEIGHT_GROUP_NBR are held in decimal locals after being read
                        // as integers. The group number is converted back to int when stored.
                        decimal vehIdn = rs.GetInt32(rs.GetOrdinal("VEH_ID"));

                        decimal wgtGrpNbr = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGrpNbr));
                        decimal factoryPrice = getDecimalValue(rs, "FACTORY_M");
                        vehBaseObj.setFactoryPrice((double) factoryPrice);

                        decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCH_M_USD"));
                        vehBaseObj.setPurchasePrice((float) purchasePrice);

                        string splPermitFlag = rs["SPL_PMT_F"] == DBNull.Value ? "N" : rs.GetString(rs.GetOrdinal("SPL_PMT_F"));
                        vehBaseObj.SpecialPermitFlag = splPermitFlag;
                        string newStkrFlag = rs["NEW_STKR_F"] == DBNull.Value ? "N" : rs["NEW_STKR_F"].ToString();
                        vehBaseObj.NewStickerFlag = newStkrFlag;

                        DateTime purchaseDt = getDateTimeValue(rs, "PURCHASE_D");
                        // Only the date part of PURCHASE_D is stored; any time of day is dropped.
                        vehBaseObj.setPurchaseDate(purchaseDt.Date);
                        decimal purchasePriceCad = rs.GetDecimal(rs.GetOrdinal("PURCH_M_CAD"));
                        Query q = new Query();
                        q.setInvoiceDate(purchaseDt);

                        vehBaseObj.setPurchasePriceCad((float) purchasePriceCad);
                        int grossWeight = getIntValue(rs, "GROSS_WEIGHT_Q");
                        vehBaseObj.setGrossWeight(grossWeight);

                        vehBaseObj.BaseJurCreditWaiveF =
                            rs.GetString(rs.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));

                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehIdn + " FACTORY_M : " + factoryPrice
                            + " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : " + purchaseDt + " GROSS_WEIGHT_Q : "
                            + grossWeight + ")");
                    }
                }
                // The && short-circuits: when the third set had rows, NextResult is not called and
                // the fourth set stays unread. Otherwise the fourth set fills the same fields, but
                // reads GROSS_WEIGHT_Q directly with GetInt32 and does not set
                // BaseJurCreditWaiveF.
                if (!wgtGrpReslt && rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        wgtGrpReslt = true;

                        vehBaseObj.setStickerCCYY(rs["STKR_CCYY"] == DBNull.Value ? "" : rs["STKR_CCYY"].ToString());
                        int vehIdn = rs.GetInt32(rs.GetOrdinal("VEH_ID"));

                        short wgtGrpNbr = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGrpNbr));
                        decimal factoryPrice = getDecimalValue(rs, "FACTORY_M");
                        vehBaseObj.setFactoryPrice((double) factoryPrice);

                        decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCH_M_USD"));
                        vehBaseObj.setPurchasePrice((float) purchasePrice);

                        string splPermitFlag = rs["SPL_PMT_F"] == DBNull.Value ? "N" : rs.GetString(rs.GetOrdinal("SPL_PMT_F"));
                        vehBaseObj.SpecialPermitFlag = splPermitFlag;
                        string newStkrFlag = rs["NEW_STKR_F"] == DBNull.Value ? "N" : rs["NEW_STKR_F"].ToString();
                        vehBaseObj.NewStickerFlag = newStkrFlag;

                        DateTime purchaseDt = getDateTimeValue(rs, "PURCHASE_D");
                        vehBaseObj.setPurchaseDate(purchaseDt.Date);
                        decimal purchasePriceCad = rs.GetDecimal(rs.GetOrdinal("PURCH_M_CAD"));
                        Query q = new Query();
                        q.setInvoiceDate(purchaseDt);

                        vehBaseObj.setPurchasePriceCad((float) purchasePriceCad);
                        int grossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                        vehBaseObj.setGrossWeight(grossWeight);

                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehIdn + " FACTORY_M : " + factoryPrice
                            + " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : " + purchaseDt + " GROSS_WEIGHT_Q : "
                            + grossWeight + ")");
                    }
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
                throw new Exception("Exception while executing the query :: " + WVMCSFeeDriverDaoSql.ADX_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(rs, dbComm, dbConn);
            }

            return vehBaseObj;
        }

        /// <summary>
        /// Returns the vehicles of a fleet transfer or renewal. One procedure receives both the
        /// current fleet's identifiers and the old fleet's number, supplement, expiry month and
        /// expiry year. The old fleet base is read before the try block, so a null one throws
        /// NullReferenceException before any connection opens, and no catch here sees it. Only
        /// AUDIT selects the E_ procedure with corUid; ERROR_CORRECTION uses the plain one.
        /// </summary>
        public override List<VehicleFee> getVehicles_FTF(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");

            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader rs = null;

            List<VehicleFee> retVehList = new List<VehicleFee>();

            VehicleFee vehFeeObj = null;
            VehicleBase newVehBaseObj = null;
            VehicleBase oldVehBaseObj = null;

            int historyTransId = 0;

            int account = query.getCarrierAccountNumber();
            int fltNbr = query.getFleetNumber();
            int fleetExpiryYear = query.getRegYear();
            int fleetExpiryMonth = query.getRegMonth();
            int suppNbr = query.getSupplementNumber();

            int xfrFromfleetNum = query.getOldFleetBase().getFleetNumber();
            int xfrFromsupNum = query.getOldFleetBase().getSupplementNumber();
            int xfrFromfleetCCYY = query.getOldFleetBase().getFleetExpiryYear();
            int xfrFromfleetMonth = query.getOldFleetBase().getFleetExpiryMonth();

            string suppType = query.getSupplementType();

            logger.Debug("getVehicles_FTF --> (accountNbr : " + account + " fleetNbr : " + fltNbr + " flteetExpCCYY : "
                + fleetExpiryYear + " fleetExpMM : " + fleetExpiryMonth + " supplementNbr : " + suppNbr
                + " supplementType : " + suppType + " xfrFrmFltNbr : " + xfrFromfleetNum + ")");
            try
            {
                dbConn = getDatabaseConnectionSql();

                dbComm = dbConn.CreateCommand();

                DbParameter[] dbParams = null;

                dbComm.CommandType = CommandType.StoredProcedure;
                int max = 0;

                // 13 slots for AUDIT, 12 otherwise. Slots 7 to 10 carry the old fleet's number,
                // supplement, month and year, in an order that differs from the current fleet's
                // order in slots 1 to 4.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] {FeeComputationTypes.AUDIT}))
                {
                    max = 13;

                    dbComm.CommandText = WVMCSFeeDriverDaoSql.E_FTF_VEHICLE_INFO;
                    dbParams = new DbParameter[max];
                }
                else
                {
                    max = 12;

                    dbComm.CommandText = WVMCSFeeDriverDaoSql.FTF_VEHICLE_INFO;
                    dbParams = new DbParameter[max];
                }

                for (int i = 0; i < max; i++)
                {
                    dbParams[i] = dbComm.CreateParameter();
                }

                dbParams[0].ParameterName = getParameterString("carrAcctNum");
                dbParams[0].Value = account;
                dbParams[1].ParameterName = getParameterString("fleetNum");
                dbParams[1].Value = fltNbr;
                dbParams[2].ParameterName = getParameterString("fleetMonth");
                dbParams[2].Value = fleetExpiryMonth;
                dbParams[3].ParameterName = getParameterString("fleetCCYY");
                dbParams[3].Value = fleetExpiryYear;
                dbParams[4].ParameterName = getParameterString("suppNum");
                dbParams[4].Value = suppNbr;
                dbParams[5].ParameterName = getParameterString("startIndex");
                dbParams[5].Value = startIndex;
                dbParams[6].ParameterName = getParameterString("endIndex");
                dbParams[6].Value = endIndex;

                dbParams[7].ParameterName = getParameterString("xfrFromfleetNum");
                dbParams[7].Value = xfrFromfleetNum;
                dbParams[8].ParameterName = getParameterString("xfrFromsupNum");
                dbParams[8].Value = xfrFromsupNum;
                dbParams[9].ParameterName = getParameterString("xfrFromfleetMonth");
                dbParams[9].Value = xfrFromfleetMonth;
                dbParams[10].ParameterName = getParameterString("xfrFromfleetCCYY");
                dbParams[10].Value = xfrFromfleetCCYY;

                if (StringUtils.equalsIgnoreCaseOr(
                    query.getFeeComputationType(),
                    new string[] {FeeComputationTypes.AUDIT} ))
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

                for (int i = 0; i < max; i++)
                {
                    dbComm.Parameters.Add(dbParams[i]);
                }
                rs = (DbDataReader) dbComm.ExecuteReader();

                // Each row yields one VehicleFee. No service type is skipped, and every row's
                // month count uses the +1 form.
                while (rs != null && rs.Read())
                {
                    vehFeeObj = new VehicleFee();
                    newVehBaseObj = new VehicleBase();
                    oldVehBaseObj = new VehicleBase();

                    // The sticker year goes on the new base; the old base copied from it below
                    // is given it too.
                    newVehBaseObj.setStickerCCYY(Convert.ToString(rs["STKR_CCYY"] == DBNull.Value ? "" : rs["STKR_CCYY"].ToString()));

                    newVehBaseObj.setCountryPlateNumber(rs.GetString(rs.GetOrdinal("CNTY_PLATE_NBR")));
                    newVehBaseObj.setCountryPlateType(rs.GetString(rs.GetOrdinal("CNTY_PLATE_TYPE")));
                    newVehBaseObj.setCreditMmNumber(getShortValue(rs, "CREDIT_MM_NBR"));

                    newVehBaseObj.OverrideStickerFee = getStringValue(rs, "STKR_FEE_OVERRIDE_F");
                    newVehBaseObj.OverrideTAFee = getStringValue(rs, "TEMP_AUTH_FEE_OVERRIDE_F");
                    newVehBaseObj.setCountyCd(getStringValue(rs, "COUNTY_CD"));

                    newVehBaseObj.setTrailerBillReceiptDate(Convert
                        .ToDateTime(rs["TRL_FEE_INV_DT"] == DBNull.Value ? System.DateTime.MinValue : rs["TRL_FEE_INV_DT"]));

                    // The trailer invoice date is also set on a fresh old base. Under AUDIT that
                    // object is never attached; otherwise it is replaced by the copy made below.
                    oldVehBaseObj.setTrailerBillReceiptDate(Convert
                        .ToDateTime(rs["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));

                    // VEH_ID is read with GetInt32 and kept both as a string for the base and as
                    // an int for the getOldWgtGrpNbr lookup.
                    string vehicleId = Convert.ToString(rs.GetInt32(rs.GetOrdinal("VEH_ID")));
                    newVehBaseObj.setVehicleId(vehicleId);
                    int vehIdn = Convert.ToInt32(vehicleId);

                    string vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                    newVehBaseObj.setVin(vin);

                    string bodyStyle = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(newVehBaseObj, bodyStyle);

                    // SEATS_Q and AXLES_Q are read with GetInt16 here, whereas getVehicles reads
                    // them through getIntValue.
                    int seats = rs.GetInt16(rs.GetOrdinal("SEATS_Q"));
                    newVehBaseObj.setSeats(seats);

                    float factoryPrice = (float) getDecimalValue(rs, "FACTORY_M");
                    newVehBaseObj.setFactoryPrice(factoryPrice);

                    decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCH_M_USD"));
                    newVehBaseObj.setPurchasePrice((float) purchasePrice);

                    DateTime purchaseDt = getDateTimeValue(rs, "PURCHASE_D");
                    newVehBaseObj.setPurchaseDate(purchaseDt);

                    decimal purchasePriceCad = rs.GetDecimal(rs.GetOrdinal("PURCH_M_CAD"));
                    Query q = new Query();
                    q.setInvoiceDate(purchaseDt);
                    newVehBaseObj.setPurchasePriceCad((float) purchasePriceCad);

                    int grossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                    newVehBaseObj.setGrossWeight(grossWeight);

                    int unladenWeight = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    newVehBaseObj.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeight));
                    newVehBaseObj.setUnladenWeightInKg(unladenWeight);

                    string fuelType = Convert.ToString(rs.GetString(rs.GetOrdinal("FUEL_TYPE_I")));
                    newVehBaseObj.setFuelType(fuelType);

                    int modelYr = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                    newVehBaseObj.setModelYear(modelYr);

                    int axels = rs.GetInt16(rs.GetOrdinal("AXLES_Q"));
                    newVehBaseObj.setAxels(axels);

                    short newWgtGrpNbr = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                    newVehBaseObj.setWeightGroupNumber(Convert.ToInt32(newWgtGrpNbr));

                    DateTime feeComputationDate = DateTime.MinValue;
                    feeComputationDate = rs.GetDateTime(Convert.ToInt32(rs.GetOrdinal("VEH_SUPP_EFF_D")));
                    newVehBaseObj.setFeeComputationDate(feeComputationDate);
                    DateTime calendar = feeComputationDate;

                    int effMonth = calendar.Month;
                    int effYear = calendar.Year;
                    // Example: current expiry 3/2026 and effective 5/2025 give 3 + 12 + 1 - 5 =
                    // 11.
                    int totalMonth = (fleetExpiryMonth
                        + ((fleetExpiryYear - effYear) * 12) + 1 - effMonth);

                    newVehBaseObj.setMonths(totalMonth);
                    newVehBaseObj.setSecondHalfFlag("N");

                    string calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    newVehBaseObj.setCalrarioFlag(calrarioFlag);

                    string calrarioTrailerFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    newVehBaseObj.setCalrarioTrailerFlag(calrarioTrailerFlag);

                    string ralrorelSplptrkInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    newVehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSplptrkInd);

                    string calrarioSplptrkInd = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    newVehBaseObj.setCalrarioSpecialTrackIndicator(calrarioSplptrkInd);

                    string mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    newVehBaseObj.setMcoFlag(mcoFlag);

                    string plateReturnedFlag = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    newVehBaseObj.setPlateReturnedFlag(plateReturnedFlag);

                    string cabCardFlag = rs.GetString(rs.GetOrdinal("CAB_CARD_F"));
                    newVehBaseObj.setCabCardFlag(cabCardFlag);

                    string admF = rs.GetString(rs.GetOrdinal("ADM_F"));
                    newVehBaseObj.setAdmFlag(admF);

                    // The transfer-from fleet number is read with GetInt16, so a null value
                    // throws; getVehicles reads the same column through getShortValue.
                    string xfrFromFleetNumber = Convert.ToString(rs.GetInt16(rs.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehFeeObj.setTransferFromFleetNumber(xfrFromFleetNumber);

                    string xfrPlateNbr = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(xfrPlateNbr);

                    string serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);

                    // On this path historyTransId is only logged; no old vehicle is loaded from
                    // it.
                    historyTransId = rs.GetInt32(rs.GetOrdinal("SERVICE_TRANS_ID"));

                    string personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    newVehBaseObj.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    newVehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    string citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    newVehBaseObj.setCitationFlag(citationFlag);
                    string changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    newVehBaseObj.setChangeOwnerFlag(changeOwnerFlag);
                    string replaceTag = "N";
                    string newPlateF = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    newVehBaseObj.NewPlateF = newPlateF;
                    string newStkrFlag = rs["NEW_STKR_F"] == DBNull.Value ? "N" : rs["NEW_STKR_F"].ToString();
                    newVehBaseObj.NewStickerFlag = newStkrFlag;
                    string transferFromPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    if (newPlateF != null && newPlateF.Equals("Y") && xfrPlateNbr != null && xfrPlateNbr.Length > 0 && transferFromPlateType != null && transferFromPlateType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    newVehBaseObj.setReplaceTag(replaceTag);
                    string penaltyFlag = "N";
                    newVehBaseObj.setPenaltyFlag(penaltyFlag);
                    newVehBaseObj.BaseJurCreditWaiveF = rs.GetString(rs.GetOrdinal("BASE_JUR_CREDIT_WAIVE_F"));
                    newVehBaseObj.TearInd = rs.GetString(rs.GetOrdinal("TMP_AUTH_F"));
                    newVehBaseObj.Distance = getIntValue(rs, "MLG");
                    newVehBaseObj.DistanceType = getStringValue(rs, "MLG_TYPE_IND");

                    newVehBaseObj.OwnerName = getStringValue(rs, "OWNER_NAME");
                    newVehBaseObj.OverrideSecondPlateFee = getStringValue(rs, "SECOND_PLATE_FEE_OVERRIDE_F");
                    newVehBaseObj.OverridePlateFee = getStringValue(rs, "PLATE_FEE_OVERRIDE_F");
                    
                    vehFeeObj.setNewVehicleBase(newVehBaseObj);
                    logger.Debug("getVehicles_FTF --> (VEH_ID : " + vehicleId + " VIN_I : " + vin + " BODY_STYLE_I : "
                        + bodyStyle + " SEATS_Q : " + seats + " FACTORY_M : " + factoryPrice + " PURCHASE_M : "
                        + purchasePrice + " PURCHASE_D : " + purchaseDt + " GROSS_WEIGHT_Q : " + grossWeight
                        + " VEH_SUPP_EFF_D : " + feeComputationDate + " UNLADEN_WIGHT_Q : " + unladenWeight
                        + " FUEL_TYPE_IND : " + fuelType + " MODEL_CCYY : " + modelYr + " AXLES_Q : " + axels
                        + " WEIGHT_GROUP_NBR : " + newWgtGrpNbr + " CALRARIO_F : " + calrarioFlag + " CALRARIO_TRL_F : "
                        + calrarioTrailerFlag + " RALROREL_SPECIAL_TRK_I : " + ralrorelSplptrkInd + " MCO_F : " + mcoFlag
                        + " PLATE_RETURNED_F : " + plateReturnedFlag + " XFR_FRM_FLT_NBR : " + xfrFromFleetNumber
                        + " XFR_PLATE_NBR : " + xfrPlateNbr + " SERVICE_TYPE_I : " + serviceType
                        + " SERVICE_TRANS_ID : " + historyTransId + " PERSONALIZED_F : " + personalizedFlag
                        + " DISTINCTIVE_TAG_F : " + distinctiveTagFlag + " CITATION_F : " + citationFlag
                        + " CHNG_OWNER_F : " + changeOwnerFlag + " NEW_PLATE_F : " + newPlateF + " XFR_PLATE_TYPE : "
                        + transferFromPlateType + ")");

                    // For any fee type other than AUDIT, the old base is a copy of the new one
                    // whose weight group is replaced by the vehicle's group in the old fleet.
                    // getOldWgtGrpNbr finds that group from the old fleet's identifiers and the
                    // vehicle id. Under AUDIT no old base is attached, so getOldVehicleBase
                    // returns whatever VehicleFee holds by default.
                    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] {FeeComputationTypes.AUDIT}))
                    {
                        oldVehBaseObj = getVehicleCopy(newVehBaseObj);
                        oldVehBaseObj.setStickerCCYY(newVehBaseObj.getStickerCCYY());
                        int wgtGrpNbr = getOldWgtGrpNbr(query.getCarrierAccountNumber(), query.getOldFleetBase().getFleetNumber(), query.getOldFleetBase().getFleetExpiryMonth(),
                            query.getOldFleetBase().getFleetExpiryYear(), query.getOldFleetBase().getSupplementNumber(), vehIdn, query);
                        oldVehBaseObj.setWeightGroupNumber(wgtGrpNbr);
                        vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                    }
                    logger.Debug("FTF vehFeeObj.getOldVehicleBase ==> " + vehFeeObj.getOldVehicleBase());
                    logger.Debug("!!!!! VehicleFee Obj : " + vehFeeObj);
                    retVehList.Add(vehFeeObj);

                }
                // An empty list is returned as is; this branch only logs.
                if (retVehList.Count == 0)
                {
                    logger.Debug("going to fetch data in history table..cannot be true--ABC");
                }

                logger.Debug("vehicleList<><><><>:" + retVehList);
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + WVMCSFeeDriverDaoSql.VEHICLE_INFO);
            }
            finally
            {
                disConnect(rs, dbComm, dbConn);
            }

            return retVehList;
        }

        /// <summary>
        /// Loads the earlier state of one amended vehicle into a single VehicleBase from three
        /// result sets. The first holds service flags, the second physical data, and the third
        /// sticker year, effective date, pricing and weight group. The vehicle id on the result is
        /// the vehId argument, not a column. The month count comes from the effective date in the
        /// third set.
        /// </summary>
        public override VehicleBase getOldVehicles_AMF(Query query, int vehId)
        {
            logger.Debug("ENTRY");

            VehicleFee vehFeeObj = null;
            VehicleBase vehBaseObj = null;

            DbConnection dbConn = null;
            DbCommand dbComm = null;
            DbDataReader rs = null;

            int account = query.getCarrierAccountNumber();
            int fltNbr = query.getFleetNumber();
            int fleetExpiryYear = query.getRegYear();
            int fleetExpiryMonth = query.getRegMonth();
            int suppNbr = query.getSupplementNumber();

            DbParameter[] dbParams = null;

            logger.Debug("getOldVehicles_AMF --> (accountNbr : " + account + " fleetNbr : " + fltNbr + " flteetExpCCYY : "
                + fleetExpiryYear + " fleetExpMM : " + fleetExpiryMonth + " supplementNbr : " + suppNbr + ")");

            try
            {
                dbConn = getDatabaseConnectionSql();

                dbComm = dbConn.CreateCommand();
                dbComm.CommandType = CommandType.StoredProcedure;
                int max = 0;

                // Audit and error-correction runs use 8 slots. Within them, an EOD level of
                // vehicle (case-insensitive) picks E_AMF_OLD_VEHICLE_INFO, and any other level
                // picks the _AUDIT variant.
                if (StringUtils.equalsIgnoreCaseOr(
                    query.getFeeComputationType(),
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
                {
                    max = 8;
                    if (StringUtils.equalsIgnoreCaseOr(
                        query.getEodLevel(),
                        new string[] {"vehicle"} ))
                    {
                        dbComm.CommandText = WVMCSFeeDriverDaoSql.E_AMF_OLD_VEHICLE_INFO;
                    }
                    else
                    {
                        dbComm.CommandText = WVMCSFeeDriverDaoSql.E_AMF_OLD_VEHICLE_INFO_AUDIT;
                    }
                    dbParams = new DbParameter[max];

                }
                else
                {
                    max = 7;
                    dbComm.CommandText = WVMCSFeeDriverDaoSql.AMF_OLD_VEHICLE_INFO;
                    dbParams = new DbParameter[max];
                }

                for (int i = 0; i < max; i++)
                {
                    dbParams[i] = dbComm.CreateParameter();
                }

                dbParams[0].ParameterName = getParameterString("carrAcctNum");
                dbParams[0].Value = account;
                dbParams[1].ParameterName = getParameterString("fleetNum");
                dbParams[1].Value = fltNbr;
                dbParams[2].ParameterName = getParameterString("fleetMonth");
                dbParams[2].Value = fleetExpiryMonth;
                dbParams[3].ParameterName = getParameterString("fleetCCYY");
                dbParams[3].Value = fleetExpiryYear;
                dbParams[4].ParameterName = getParameterString("suppNum");
                dbParams[4].Value = suppNbr;
                dbParams[5].ParameterName = getParameterString("vehId");
                dbParams[5].Value = vehId;

                if (StringUtils.equalsIgnoreCaseOr(
                    query.getFeeComputationType(),
                    new string[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION} ))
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

                for (int i = 0; i < max; i++)
                {
                    dbComm.Parameters.Add(dbParams[i]);
                }

                rs = (DbDataReader) dbComm.ExecuteReader();

                vehFeeObj = new VehicleFee();
                vehBaseObj = new VehicleBase();

                // First set: service flags. Every row writes the same vehicle id from the
                // argument, and later rows overwrite earlier flags.
                while (rs != null && rs.Read())
                {
                    string vehicleId = Convert.ToString(vehId);
                    vehBaseObj.setVehicleId(vehicleId);
                    string serviceType = rs.GetString(rs.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);
                    vehBaseObj.setTrailerBillReceiptDate(Convert
                        .ToDateTime(rs["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : rs["TRL_FEE_INV_DT"]));
                    string calrarioFlag = rs.GetString(rs.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFlag);
                    string calrarioTrlrFlag = rs.GetString(rs.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrlrFlag);
                    string admF = rs.GetString(rs.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admF);
                    string ralrorelSplTrkInd = rs.GetString(rs.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSplTrkInd);
                    string coSplTrk = rs.GetString(rs.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(coSplTrk);
                    string mcoFlag = rs.GetString(rs.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mcoFlag);
                    string plateReturnedF = rs.GetString(rs.GetOrdinal("PLATE_RETURNED_F"));
                    vehBaseObj.setPlateReturnedFlag(plateReturnedF);
                    DateTime vehServiceTs = rs.GetDateTime(rs.GetOrdinal("VEH_SERVICE_TS"));
                    vehBaseObj.setSecondHalfFlag("N");

                    string personalizedFlag = rs.GetString(rs.GetOrdinal("PERSONALIZED_F"));
                    vehBaseObj.setPersonalizedFlag(personalizedFlag);
                    string distinctiveTagFlag = rs.GetString(rs.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBaseObj.setDistinctiveTagFlag(distinctiveTagFlag);

                    string citationFlag = rs.GetString(rs.GetOrdinal("CITATION_F"));
                    vehBaseObj.setCitationFlag(citationFlag);
                    string changeOwnerFlag = rs.GetString(rs.GetOrdinal("CHNG_OWNER_F"));
                    vehBaseObj.setChangeOwnerFlag(changeOwnerFlag);

                    string replaceTag = "N";
                    string newPlateF = rs.GetString(rs.GetOrdinal("NEW_PLATE_F"));
                    string transferFromPlateType = rs.GetString(rs.GetOrdinal("XFR_PLATE_TYPE"));
                    string transferFromPlateNumber = rs.GetString(rs.GetOrdinal("XFR_PLATE_NBR"));
                    if (newPlateF != null && newPlateF.Equals("Y") && transferFromPlateNumber != null && transferFromPlateNumber.Length > 0 && transferFromPlateType != null && transferFromPlateType.Length > 0)
                    {
                        replaceTag = "Y";
                    }
                    vehBaseObj.setReplaceTag(replaceTag);
                    string penaltyFlag = "N";
                    vehBaseObj.setPenaltyFlag(penaltyFlag);
                    vehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(rs, "CHRG_RPL_VEH_PER_IND"));
                    vehBaseObj.Distance = getIntValue(rs, "MLG");
                    vehBaseObj.DistanceType = getStringValue(rs, "MLG_TYPE_IND");
                    vehBaseObj.setCountyCd(getStringValue(rs, "COUNTY_CD"));
                    logger.Debug("getOldVehicles_AMF -->  SERVICE_TYPE_I : " + serviceType + " VEH_SUPP_EFF_D : "
                        + " CALRARIO_F : " + calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrlrFlag
                        + " RALROREL_SPECIAL_TRK_I : " + ralrorelSplTrkInd + " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : "
                        + plateReturnedF + " PERSONALIZED_F : " + personalizedFlag + " DISTINCTIVE_TAG_F : "
                        + distinctiveTagFlag + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + changeOwnerFlag
                        + " NEW_PLATE_F : " + newPlateF + " XFR_PLATE_TYPE : " + transferFromPlateType + " XFR_PLATE_NBR : " + transferFromPlateNumber + " )");
                }

                int iCntr = 0;
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        string vin = rs.GetString(rs.GetOrdinal("VIN_I"));
                        vehBaseObj.setVin(vin);
                        int unladenWeight = rs.GetInt32(rs.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        vehBaseObj.setUnladenWeight(FeeUtil.convertKgToLb(unladenWeight));
                        vehBaseObj.setUnladenWeightInKg(unladenWeight);
                        string fuelType = rs.GetString(rs.GetOrdinal("FUEL_TYPE_I"));
                        vehBaseObj.setFuelType(fuelType);
                        // MODEL_CCYY is parsed from a string. AXLES_Q, SEATS_Q and
                        // COMBINED_AXLES_Q are read as Int16 and widened to int.
                        int modelYear = Convert.ToInt32(rs.GetString(rs.GetOrdinal("MODEL_CCYY")));
                        vehBaseObj.setModelYear(modelYear);
                        int axels = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("AXLES_Q")));
                        vehBaseObj.setAxels(axels);
                        string bodyStyle = rs.GetString(rs.GetOrdinal("BODY_STYLE_I"));
                        setVehicleType(vehBaseObj, bodyStyle);
                        int seats = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("SEATS_Q")));
                        vehBaseObj.setSeats(seats);
                        int combinedAxels = Convert.ToInt32(rs.GetInt16(rs.GetOrdinal("COMBINED_AXLES_Q")));
                        vehBaseObj.setCombinedAxels(combinedAxels);
                        iCntr = iCntr + 1;
                        logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> (VEH_ID : " + vehId + " VIN_I : " + vin
                            + " UNLADEN_WIGHT_Q : " + unladenWeight + " FUEL_TYPE_IND : " + fuelType + " MODEL_CCYY : "
                            + modelYear + " AXLES_Q : " + axels + " BODY_STYLE_I : " + bodyStyle + " SEATS_Q : " + seats + "COMBINED_AXLES_Q :" + combinedAxels + ")");
                    }
                }
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        vehBaseObj.setStickerCCYY(Convert.ToString(rs["STKR_CCYY"] == DBNull.Value ? "" : rs["STKR_CCYY"].ToString()));
                        DateTime feeComputationDate = rs.GetDateTime(rs.GetOrdinal("VEH_SUPP_EFF_D"));
                        vehBaseObj.setFeeComputationDate(feeComputationDate);
                        int effMonth = feeComputationDate.Month;
                        int effYear = feeComputationDate.Year;
                        // Example: expiry 9/2025 and effective 10/2024 give 9 + 12 + 1 - 10 = 12.
                        // If the third set is empty, the months and fee date stay unset.
                        // getVehicles overwrites the months with the new base's count either way.
                        int totalMonth = (fleetExpiryMonth
                            + ((fleetExpiryYear - effYear) * 12) + 1 - effMonth);
                        vehBaseObj.setMonths(totalMonth);
                        float factoryPrice = (float) getDecimalValue(rs, "FACTORY_M");
                        vehBaseObj.setFactoryPrice(factoryPrice);
                        decimal purchasePrice = rs.GetDecimal(rs.GetOrdinal("PURCH_M_USD"));
                        vehBaseObj.setPurchasePrice((float) purchasePrice);
                        DateTime purchaseDt = getDateTimeValue(rs, "PURCHASE_D");

                        vehBaseObj.setPurchaseDate(purchaseDt);
                        decimal purchasePriceCad = rs.GetDecimal(rs.GetOrdinal("PURCH_M_CAD"));
                        Query q = new Query();
                        q.setInvoiceDate(purchaseDt);
                        string splPermitFlag = rs["SPL_PMT_F"] == DBNull.Value ? "N" : rs.GetString(rs.GetOrdinal("SPL_PMT_F"));
                        vehBaseObj.SpecialPermitFlag = splPermitFlag;
                        vehBaseObj.setPurchasePriceCad((float) purchasePriceCad);
                        int grossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WEIGHT_Q"));
                        vehBaseObj.setGrossWeight(grossWeight);

                        vehBaseObj.OwnerName = getStringValue(rs, "OWNER_NAME");

                        short wgtGrpNbr = rs.GetInt16(rs.GetOrdinal("WEIGHT_GROUP_NBR"));
                        vehBaseObj.setWeightGroupNumber(Convert.ToInt32(wgtGrpNbr));

                        // This set names the column BODY_STYLE_IND rather than BODY_STYLE_I. Only
                        // 3S and 5S, matched exactly, read the trailer's last fee year.
                        string bodyStyleInd = Convert.ToString(rs.GetString(rs.GetOrdinal("BODY_STYLE_IND")));
                        if (bodyStyleInd.Equals("3S") || bodyStyleInd.Equals("5S"))
                        {
                            vehBaseObj.setNextFeeCalcYear(rs["TRL_LST_FEE_CCYY"] == DBNull.Value ? "" : rs["TRL_LST_FEE_CCYY"].ToString());
                        }
                        logger.Debug("(getOldVehicles_AMF -->  FACTORY_M : " + factoryPrice + " PURCHASE_M : "
                            + purchasePrice + " PURCHASE_D  : " + purchaseDt + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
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
                throw new Exception("Exception while executing the query :: " + WVMCSFeeDriverDaoSql.AMF_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(rs, dbComm, dbConn);
            }
            return vehBaseObj;
        }

        /// <summary>
        /// Writes one fee row for a group of vehicles in one jurisdiction through INSERTVEHICLEFEE
        /// and returns the count ExecuteNonQuery reports. CreateDBParameter makes 14 slots and j
        /// walks them in order. Adding or removing a value means changing that count too, or a slot
        /// stays unfilled or the index runs past the array.
        /// </summary>
        public override int logVehicleFee(VehicleFeeRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeRecord --> " + record);

            Query query = record.getQuery();
            int count = 0;

            DbConnection dbConn = null;
            DbCommand dbComm = null;
            try
            {
                dbConn = getDatabaseConnectionSql();

                dbComm = dbConn.CreateCommand();
                dbComm.CommandType = CommandType.StoredProcedure;
                dbComm.CommandText = MCSFeeDriverDAOSql.INSERTVEHICLEFEE;

                DbParameter[] dbParams = CreateDBParameter(dbComm, 14);

                int j = 0;

                PopulateDBParameter(dbParams[j++], "qid", query.getQueryId());
                PopulateDBParameter(dbParams[j++], "carrAcctNum", query.getCarrierAccountNumber());
                // These four identifiers are narrowed with Convert.ToInt16, which throws
                // OverflowException outside -32768 to 32767. That surfaces as the plain Exception
                // from the general catch.
                PopulateDBParameter(dbParams[j++], "fltNbr", Convert.ToInt16(query.getFleetNumber()));
                PopulateDBParameter(dbParams[j++], "fleetExpCCYY", Convert.ToInt16(query.getRegYear()));
                PopulateDBParameter(dbParams[j++], "fleetExpMM", Convert.ToInt16(query.getRegMonth()));
                PopulateDBParameter(dbParams[j++], "supNbr", Convert.ToInt16(query.getSupplementNumber()));
                // The vehicle ids are joined into one string with '|' as the separator for the
                // in_vinlist input.
                PopulateDBParameter(dbParams[j++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));
                PopulateDBParameter(dbParams[j++], "juris", record.getJurisdiction());
                // The amounts are converted to decimal without rounding, unlike logVehicleBaseFee,
                // which rounds to two places.
                PopulateDBParameter(dbParams[j++], "fee_m", Convert.ToDecimal(record.getFeeAmount()));
                PopulateDBParameter(dbParams[j++], "vech_full_m", Convert.ToDecimal(record.getVehFullAmount()));
                PopulateDBParameter(dbParams[j++], "credit_m", Convert.ToDecimal(record.getCreditAmount()));
                PopulateDBParameter(dbParams[j++], "credit_excess_m", Convert.ToDecimal(record.getCreditExcessAmount()));
                PopulateDBParameter(dbParams[j++], "lastUpdtUserId", "FeeCalc");
                PopulateDBParameterForOutput(dbParams[j++], "OUT_SQLCODE", DbType.Int32);
                dbComm.Parameters.AddRange(dbParams);

                // ExecuteNonQuery's return value is passed straight back as the method's result.
                count = dbComm.ExecuteNonQuery();
                logger.Debug("Query Result = " + count);
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.INSERTVEHICLEFEE);
            }
            finally
            {
                // There is no reader here, so null is passed in its place.
                disConnect(null, dbComm, dbConn);
            }

            logger.Debug(MCSFeeDriverDAOSql.INSERTVEHICLEFEE + " :: " + count);
            logger.Debug("EXIT");
            return count;
        }

        /** This logs info on the MCS_IR_VEH_SPCL_FEES table. */

        public override int logVehicleSpecialFee(Query query, int vehicleId, string jur, string feeType, double feeM, double creditM, double excessCreditM)
        {
            // Inserts one special-fee row for a single vehicle and jurisdiction with the
            // plain-text INSERTVEHICLESPECIALFEE statement instead of a stored procedure. There is
            // therefore no OUT_SQLCODE parameter, and the 13 values are filled in placeholder
            // order.
            logger.Debug("Entering logVehicleSpecialFee()");
            logger.Debug("Account No.: " + query.getCarrierAccountNumber() + ", Fleet No.: " + query.getFleetNumber()
                + ", Reg Year: " + query.getRegYear() + ", Reg Month: " + query.getRegMonth() + ", Supp No.: "
                + query.getSupplementNumber() + ", Vehicle Id: " + vehicleId + ", Jur: " + jur + ", Fee Type: " + feeType
                + ", Fee M: " + feeM + ", Credit M: " + creditM);
            int count = 0;

            DbConnection dbConn = null;
            DbCommand dbComm = null;

            try
            {
                dbConn = getDatabaseConnectionSql();
                dbComm = dbConn.CreateCommand();
                // CommandType.Text is needed because the command text is a full INSERT statement,
                // not a procedure name.
                dbComm.CommandType = CommandType.Text;
                dbComm.CommandText = INSERTVEHICLESPECIALFEE;

                DbParameter[] dbParams = CreateDBParameter(dbComm, 13);

                int j = 0;
                PopulateDBParameter(dbParams[j++], "carrAcctNum", query.getCarrierAccountNumber());
                // The identifiers go in as int here, with no Int16 narrowing.
                PopulateDBParameter(dbParams[j++], "fltNbr", query.getFleetNumber());
                PopulateDBParameter(dbParams[j++], "fleetExpCCYY", query.getRegYear());
                PopulateDBParameter(dbParams[j++], "fleetExpMM", query.getRegMonth());
                PopulateDBParameter(dbParams[j++], "supNbr", query.getSupplementNumber());
                PopulateDBParameter(dbParams[j++], "vehicleId", vehicleId);
                PopulateDBParameter(dbParams[j++], "juris", jur);
                PopulateDBParameter(dbParams[j++], "feeType", feeType);
                // Fee and credit amounts are passed as double, without rounding.
                PopulateDBParameter(dbParams[j++], "fee_m", feeM);
                PopulateDBParameter(dbParams[j++], "credit_m", creditM);
                PopulateDBParameter(dbParams[j++], "excess_credit_m", excessCreditM);
                // LAST_UPD_TS comes from the application's local clock through DateTime.Now, not
                // from the database.
                PopulateDBParameter(dbParams[j++], "v_current_timestamp", DateTime.Now);
                // LAST_UPD_USERID is the fixed value FeeCalc, as in the other log methods.
                PopulateDBParameter(dbParams[j++], "lastUpdtUserId", "FeeCalc");

                dbComm.Parameters.AddRange(dbParams);
                count = dbComm.ExecuteNonQuery();
                logger.Debug("Query Result = " + count);
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLESPECIALFEE);
            }
            finally
            {
                disConnect(null, dbComm, dbConn);
            }

            logger.Debug(INSERTVEHICLESPECIALFEE + " :: " + count);
            logger.Debug("Exiting logVehicleSpecialFee()");
            return count;
        }

        /// <summary>
        /// Writes the base-fee breakdown for a group of vehicles through INSERTVEHICLEBASEFEE with
        /// 30 parameters, filled in the order j walks them. The weight fee, credit and excess
        /// credit each include the matching seat amount. Weight and base figures are rounded to two
        /// places with MidpointRounding.AwayFromZero. Several fee columns are sent as fixed zeros,
        /// and the county, highway, hybrid and electric amounts are passed unrounded.
        /// </summary>
        public override int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);

            Query query = record.getQuery();
            int count = 0;

            DbConnection dbConn = null;
            DbCommand dbComm = null;
            try
            {
                dbConn = getDatabaseConnectionSql();

                dbComm = dbConn.CreateCommand();
                dbComm.CommandType = CommandType.StoredProcedure;
                dbComm.CommandText = MBMCSFeeDriverDaoSql.INSERTVEHICLEBASEFEE;

                DbParameter[] dbParams = CreateDBParameter(dbComm, 30);

                int j = 0;

                PopulateDBParameter(dbParams[j++], "qid", query.getQueryId());
                PopulateDBParameter(dbParams[j++], "carrAcctNum", query.getCarrierAccountNumber());
                PopulateDBParameter(dbParams[j++], "fltNbr", query.getFleetNumber());
                PopulateDBParameter(dbParams[j++], "fleetExpCCYY", query.getRegYear());
                PopulateDBParameter(dbParams[j++], "fleetExpMM", query.getRegMonth());
                PopulateDBParameter(dbParams[j++], "supNbr", query.getSupplementNumber());
                PopulateDBParameter(dbParams[j++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));
                // A null trailer fee flag is sent as an empty string.
                PopulateDBParameter(dbParams[j++], "TRAILER_FEE_F",
                    (record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag()));
                // PERMIT_CRD_FEE_M and ADVALOREM_TAX_M are always 0.00, and so are the age and
                // light-vehicle columns below. logVehicleCorBaseFee fills the age and
                // light-vehicle columns from the record instead.
                PopulateDBParameter(dbParams[j++], "PERMIT_CRD_FEE_M", 0.00);
                PopulateDBParameter(dbParams[j++], "ADVALOREM_TAX_M", 0.00);
                // The seat amount is added before rounding, so the sum is rounded once. Example: a
                // WeightFeeM of 100.125 with VehicleSeatFees 0 becomes 100.13.
                PopulateDBParameter(dbParams[j++], "WEIGHT_FEE_M", Decimal.Round((decimal) (record.WeightFeeM + record.VehicleSeatFees), 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "WEIGHT_CREDIT_M", Decimal.Round((decimal) (record.WeightCreditM + record.VehicleSeatCredit), 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "WEIGHT_EXCESS_CREDIT_M", Decimal.Round((decimal) (record.WeightExcessCredit + record.VehicleSeatExcessCredit), 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "lastUpdtUserId", "FeeCalc");
                // The output parameter sits at position 15 of 30, between the user id and the age
                // columns; the array is added to the command in this order.
                PopulateDBParameterForOutput(dbParams[j++], "OUT_SQLCODE", DbType.Int32);
                PopulateDBParameter(dbParams[j++], "AGE_FEE_M", 0.00);
                PopulateDBParameter(dbParams[j++], "AGE_CREDIT_M", 0.00);
                // Each tax figure maps to one BASE_ column and is rounded on its own.
                // Away-from-zero rounding also applies to negatives: a TaxCreditM of -0.125
                // becomes -0.13.
                PopulateDBParameter(dbParams[j++], "BASE_M", Decimal.Round((decimal) record.TaxM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "BASE_CREDIT_M", Decimal.Round((decimal) record.TaxCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "BASE_EXTRA_M", Decimal.Round((decimal) record.TaxExcessCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "LIGHT_VEH_FEE_M", 0.00);
                PopulateDBParameter(dbParams[j++], "LIGHT_VEH_CREDIT_M", 0.00);
                // These eight values reach the procedure as the record holds them, with no
                // rounding.
                PopulateDBParameter(dbParams[j++], "BASE_CNTY_REG_M", record.CountyRegFee);
                PopulateDBParameter(dbParams[j++], "BASE_CNTY_REG_CREDIT_M", record.CountyRegCredit);
                PopulateDBParameter(dbParams[j++], "EQUAL_HWY_FEE_M", record.EqualHwyFeeM);
                PopulateDBParameter(dbParams[j++], "EQUAL_HWY_FEE_CREDIT_M", record.EqualHwyCreditM);
                PopulateDBParameter(dbParams[j++], "HYBRID_FEE_M", record.HybridFee);
                PopulateDBParameter(dbParams[j++], "HYBRID_CREDIT_M", record.HybridCredit);
                PopulateDBParameter(dbParams[j++], "ELECTRIC_FEE_M", record.ElectricFee);
                PopulateDBParameter(dbParams[j++], "ELECTRIC_CREDIT_M", record.ElectricCredit);
                dbComm.Parameters.AddRange(dbParams);
                count = dbComm.ExecuteNonQuery();

                logger.Debug("Query Result = " + count);
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + MBMCSFeeDriverDaoSql.INSERTVEHICLEBASEFEE);
            }
            finally
            {
                disConnect(null, dbComm, dbConn);
            }
            logger.Debug(MBMCSFeeDriverDaoSql.INSERTVEHICLEBASEFEE + " :: " + count);
            logger.Debug("EXIT");
            return count;
        }

        // Logs the vehicle base fee for ACC/COR using the COR UID held by the query.

        public override int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {
            // Differs from logVehicleBaseFee in four ways: 31 parameters with no qid, a COR_UID
            // converted to decimal, TAG_CREDIT_M fixed at zero, and light-vehicle and age fees
            // taken from the record and rounded. The weight and base columns follow the same
            // seat-inclusive, two-place rounding.
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + record);

            Query query = record.getQuery();
            int count = 0;

            DbConnection dbConn = null;
            DbCommand dbComm = null;

            try
            {
                dbConn = getDatabaseConnectionSql();

                dbComm = dbConn.CreateCommand();
                dbComm.CommandType = CommandType.StoredProcedure;
                dbComm.CommandText = MBMCSFeeDriverDaoSql.INSERTVEHICLECORBASEFEE;

                DbParameter[] dbParams = CreateDBParameter(dbComm, 31);
                int j = 0;

                PopulateDBParameter(dbParams[j++], "carrAcctNum", query.getCarrierAccountNumber());
                PopulateDBParameter(dbParams[j++], "fltNbr", query.getFleetNumber());
                PopulateDBParameter(dbParams[j++], "fleetExpCCYY", query.getRegYear());
                PopulateDBParameter(dbParams[j++], "fleetExpMM", query.getRegMonth());
                PopulateDBParameter(dbParams[j++], "supNbr", query.getSupplementNumber());
                PopulateDBParameter(dbParams[j++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));
                PopulateDBParameter(dbParams[j++], "TRAILER_FEE_F",
                    (record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag()));
                // The fixed zeros here are PERMIT_CREDIT_FEE_M, ADVALOREM_TAX_M and TAG_CREDIT_M.
                // This procedure's permit parameter is named PERMIT_CREDIT_FEE_M, not
                // PERMIT_CRD_FEE_M as in logVehicleBaseFee.
                PopulateDBParameter(dbParams[j++], "PERMIT_CREDIT_FEE_M", 0.00);
                PopulateDBParameter(dbParams[j++], "ADVALOREM_TAX_M", 0.00);
                PopulateDBParameter(dbParams[j++], "BASE_M", Decimal.Round((decimal) record.TaxM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "BASE_CREDIT_M", Decimal.Round((decimal) record.TaxCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "BASE_EXTRA_M", Decimal.Round((decimal) record.TaxExcessCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "TAG_CREDIT_M", 0.00);
                PopulateDBParameter(dbParams[j++], "lastUpdtUserId", "FeeCalc");
                PopulateDBParameterForOutput(dbParams[j++], "OUT_SQLCODE", DbType.Int32);
                // Convert.ToDecimal throws when the COR UID cannot be converted, and the general
                // catch reports that as a plain Exception.
                PopulateDBParameter(dbParams[j++], "COR_UID", Convert.ToDecimal(query.getCorUid()));
                PopulateDBParameter(dbParams[j++], "WEIGHT_FEE_M", Decimal.Round((decimal) (record.WeightFeeM + record.VehicleSeatFees), 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "WEIGHT_CREDIT_M", Decimal.Round((decimal) (record.WeightCreditM + record.VehicleSeatCredit), 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "WEIGHT_EXCESS_CREDIT_M", Decimal.Round((decimal) (record.WeightExcessCredit + record.VehicleSeatExcessCredit), 2, MidpointRounding.AwayFromZero));
                // Light-vehicle and age amounts are rounded to two places away from zero. Example:
                // an AgeFeeM of 7.125 becomes 7.13.
                PopulateDBParameter(dbParams[j++], "LIGHT_VEH_FEE_M", Decimal.Round((decimal) record.LightVehicleFeeM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "LIGHT_VEH_CREDIT_M", Decimal.Round((decimal) record.LightVehicleCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "AGE_FEE_M", Decimal.Round((decimal) record.AgeFeeM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "AGE_CREDIT_M", Decimal.Round((decimal) record.AgeCreditM, 2, MidpointRounding.AwayFromZero));
                PopulateDBParameter(dbParams[j++], "BASE_CNTY_REG_M", record.CountyRegFee);
                PopulateDBParameter(dbParams[j++], "BASE_CNTY_REG_CREDIT_M", record.CountyRegCredit);
                PopulateDBParameter(dbParams[j++], "EQUAL_HWY_FEE_M", record.EqualHwyFeeM);
                PopulateDBParameter(dbParams[j++], "EQUAL_HWY_FEE_CREDIT_M", record.EqualHwyCreditM);
                PopulateDBParameter(dbParams[j++], "HYBRID_FEE_M", record.HybridFee);
                PopulateDBParameter(dbParams[j++], "HYBRID_CREDIT_M", record.HybridCredit);
                PopulateDBParameter(dbParams[j++], "ELECTRIC_FEE_M", record.ElectricFee);
                PopulateDBParameter(dbParams[j++], "ELECTRIC_CREDIT_M", record.ElectricCredit);
                dbComm.Parameters.AddRange(dbParams);
                count = dbComm.ExecuteNonQuery();
                logger.Debug("Query Result = " + count);
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + MBMCSFeeDriverDaoSql.INSERTVEHICLEBASEFEE);
            }
            finally
            {
                disConnect(null, dbComm, dbConn);
            }
            logger.Debug(MBMCSFeeDriverDaoSql.INSERTVEHICLEBASEFEE + " :: " + count);
            logger.Debug("EXIT");
            return count;
        }
    }
}
