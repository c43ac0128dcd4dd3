/*
 * Reads and writes per-vehicle special fee rows and loads weight-group data for fee calculation
 * against a SQL database. Each method opens its own connection with getDatabaseConnectionSql,
 * builds a command with a 1200-second timeout, attaches parameters whose names come from
 * getParameterString, executes it, and releases the command, connection and any reader in a
 * finally block. The special-fee count, update and insert methods share the same nine key
 * parameters, built in the same order from Query, VehicleBase, Jurisdiction and a fee type.
 * getJurisWeightMapInKg reads three result sets from one stored procedure, in order, to fill a
 * JurisWeightMap with a maximum weight per jurisdiction in kilograms or pounds. Apart from the
 * inherited logger and SQL constants, the methods share no state, so calls can come in any order.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace com.welvidex.feecalc.dao
{



    public partial class ONMCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {
        /// <summary>
        /// Counts special fee rows for one key: account, fleet, registration year and month, cor
        /// uid, supplement, vehicle, jurisdiction and fee type. The count is the scalar from
        /// SQL_GET_COR_VEH_SPECIAL_FEES_COUNT. When the query yields no row, ExecuteScalar returns
        /// null and Convert.ToInt32 turns that into 0. A DBNull scalar makes Convert throw instead,
        /// and the general catch below rethrows that as a new Exception.
        /// </summary>
        public virtual int getCorVehSpecialFeesCount(Query query, VehicleBase vb, Jurisdiction juris,
            string feeType)
        {

            logger.Debug("Entering KSMCSFeeDriverDaoSql.getCorVehSpecialFeesCount()");
            logger.Debug(string.Format(
                "Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}, Fee Type: {8}",
                query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(),
                query.getSupplementNumber(), query.getCorUid(), vb.getVehicleId(), juris.getJurisdiction(), feeType));

            // count stays 0 unless the scalar is read, but any failure throws, so 0 is only
            // returned for a real zero or a missing row.
            var count = 0;
            DbConnection con = null;
            DbCommand cmd = null;
            try
            {
                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SQL_GET_COR_VEH_SPECIAL_FEES_COUNT;
                // CommandTimeout is in seconds, so 1200 allows the statement twenty minutes before
                // the provider aborts it.
                cmd.CommandTimeout = 1200;

                // The array size and both loop bounds must equal the number of name and value
                // pairs below. Adding a parameter means changing 9 in all three places, or a slot
                // is left unnamed or the index runs past the array.
                var parameters = new DbParameter[9];
                for (var i = 0; i < 9; i++) parameters[i] = cmd.CreateParameter();
                // Each pair sets the name on slot pCounter and then uses pCounter++ while setting
                // the value. The first pair therefore fills slot 0 completely before the counter
                // becomes 1, and after nine pairs it is 9.
                var pCounter = 0;
                parameters[pCounter].ParameterName = getParameterString("IN_AC_NO");
                parameters[pCounter++].Value = query.getCarrierAccountNumber();
                parameters[pCounter].ParameterName = getParameterString("IN_FL_NO");
                parameters[pCounter++].Value = query.getFleetNumber();
                parameters[pCounter].ParameterName = getParameterString("IN_FL_YY");
                parameters[pCounter++].Value = query.getRegYear();
                parameters[pCounter].ParameterName = getParameterString("IN_FL_MM");
                parameters[pCounter++].Value = query.getRegMonth();
                // The parameters go in as cor uid, then supplement number, which is the reverse of
                // the order in the debug message above.
                parameters[pCounter].ParameterName = getParameterString("IN_CORUID");
                parameters[pCounter++].Value = query.getCorUid();
                parameters[pCounter].ParameterName = getParameterString("IN_SUP_NO");
                parameters[pCounter++].Value = query.getSupplementNumber();
                parameters[pCounter].ParameterName = getParameterString("IN_VEH_ID");
                parameters[pCounter++].Value = vb.getVehicleId();
                parameters[pCounter].ParameterName = getParameterString("IN_JUR");
                parameters[pCounter++].Value = juris.getJurisdiction();
                parameters[pCounter].ParameterName = getParameterString("IN_FEE_TYPE");
                parameters[pCounter++].Value = feeType;
                for (var j = 0; j < 9; j++) cmd.Parameters.Add(parameters[j]);
                // ExecuteScalar reads only the first column of the first row of the result.
                count = Convert.ToInt32(cmd.ExecuteScalar());

                logger.Debug("Query Result = " + count);
            }   //try
            catch (System.Data.Common.DbException be)
            {
                // A DbException is logged and rethrown as the same object, so callers can still
                // catch database errors by type.
                logger.Error(be.StackTrace);
                throw be;
            } //catch
            catch (Exception exc)
            {
                // Any other exception, including a conversion failure on the scalar, is logged and
                // replaced by a plain Exception. Its message carries only the SQL text.
                logger.Warn("Exception :: " + exc);
                throw new Exception("Exception while executing the query :: " + SQL_GET_COR_VEH_SPECIAL_FEES_COUNT);
            } //catch
            finally
            {
                // There is no reader here, so null goes in the reader slot. The finally block runs
                // on success and on both rethrow paths.
                disConnect(null, cmd, con);
            } //finally

            // These lines run only on success, because both catch blocks throw.
            logger.Debug(SQL_GET_COR_VEH_SPECIAL_FEES_COUNT + " :: " + count);
            logger.Debug("Exiting KSMCSFeeDriverDaoSql.getCorVehSpecialFeesCount()");
            return count;
        } //getCorVehSpecialFeesCount

        /// <summary>
        /// Updates special fee rows matching the same nine-part key as the count method and sends
        /// previousFee as a tenth parameter. It returns the value of ExecuteNonQuery, which is the
        /// number of rows the provider reports as affected. So 0 means nothing matched the key, and
        /// the insert method is the way to create such a row.
        /// </summary>
        public virtual int updateCorVehSpecialFeesForOriginalFees(Query query, VehicleBase vb, Jurisdiction juris,
        string feeType, decimal previousFee)
        {

            logger.Debug("Entering KSMCSFeeDriverDaoSql.updateCorVehSpecialFeesForOriginalFees()");
            logger.Debug(string.Format(
                "Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}, Fee Type: {8}",
                query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(),
                query.getSupplementNumber(), query.getCorUid(), vb.getVehicleId(), juris.getJurisdiction(), feeType));

            var count = 0;
            DbConnection con = null;
            DbCommand cmd = null;
            try
            {   

                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES;
                cmd.CommandTimeout = 1200;

                // The size 10 and both loop bounds must stay equal to the ten pairs below, the
                // same nine keys in the same order plus the previous fee.
                var parameters = new DbParameter[10];
                for (var i = 0; i < 10; i++) parameters[i] = cmd.CreateParameter();
                var pCounter = 0;
                parameters[pCounter].ParameterName = getParameterString("IN_AC_NO");
                parameters[pCounter++].Value = query.getCarrierAccountNumber();
                parameters[pCounter].ParameterName = getParameterString("IN_FL_NO");
                parameters[pCounter++].Value = query.getFleetNumber();
                parameters[pCounter].ParameterName = getParameterString("IN_FL_YY");
                parameters[pCounter++].Value = query.getRegYear();
                parameters[pCounter].ParameterName = getParameterString("IN_FL_MM");
                parameters[pCounter++].Value = query.getRegMonth();
                parameters[pCounter].ParameterName = getParameterString("IN_CORUID");
                parameters[pCounter++].Value = query.getCorUid();
                parameters[pCounter].ParameterName = getParameterString("IN_SUP_NO");
                parameters[pCounter++].Value = query.getSupplementNumber();
                parameters[pCounter].ParameterName = getParameterString("IN_VEH_ID");
                parameters[pCounter++].Value = vb.getVehicleId();
                parameters[pCounter].ParameterName = getParameterString("IN_JUR");
                parameters[pCounter++].Value = juris.getJurisdiction();
                parameters[pCounter].ParameterName = getParameterString("IN_FEE_TYPE");
                parameters[pCounter++].Value = feeType;
                // Unlike the IN_-prefixed keys, this parameter's name is passed to
                // getParameterString exactly as written, so it must keep this spelling to bind.
                parameters[pCounter].ParameterName = getParameterString("v_previousFee");
                parameters[pCounter++].Value = previousFee;
                for (var j = 0; j < 10; j++) cmd.Parameters.Add(parameters[j]);
                // ExecuteNonQuery returns affected rows rather than a result set, and count is
                // taken from that.
                count = cmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + count);
            }   //try
            catch (System.Data.Common.DbException be)
            {
                logger.Error(be.StackTrace);
                throw be;
            } //catch
            catch (Exception exc)
            {
                logger.Warn("Exception :: " + exc);
                // Non-database failures are rethrown as a plain Exception naming the update SQL,
                // the same way as in the count method.
                throw new Exception("Exception while executing the query :: " + SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES);
            } //catch
            finally
            {
                disConnect(null, cmd, con);
            } //finally

            logger.Debug(SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES + " :: " + count);
            logger.Debug("Exiting KSMCSFeeDriverDaoSql.updateCorVehSpecialFeesForOriginalFees()");
            return count;
        } //updateCorVehSpecialFeesForOriginalFees

        /// <summary>
        /// Inserts one special fee row for the nine-part key. Besides previousFee, it fills four
        /// fields the caller does not supply: IN_IRP_FEE_M as 0, the last-update timestamp as the
        /// current local time, and the last-update user id as the literal FeeCalc. It returns the
        /// affected-row count from ExecuteNonQuery.
        /// </summary>
        public virtual int insertCorVehSpecialFeesForOriginalFees(Query query, VehicleBase vb,
        Jurisdiction juris, string feeType, decimal previousFee)
        {

            logger.Debug("Entering KSMCSFeeDriverDaoSql.insertCorVehSpecialFeesForOriginalFees()");
            logger.Debug(string.Format(
                "Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}, Fee Type: {8}",
                query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(),
                query.getSupplementNumber(), query.getCorUid(), vb.getVehicleId(), juris.getJurisdiction(), feeType));

            var count = 0;
            DbConnection con = null;
            DbCommand cmd = null;
            try
            {

                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES;
                cmd.CommandTimeout = 1200;

                // Thirteen parameters: the nine shared keys, then fee, previous fee, timestamp and
                // user id. The array size and both loop bounds must change together with the
                // pairs.
                var parameters = new DbParameter[13];
                for (var i = 0; i < 13; i++) parameters[i] = cmd.CreateParameter();
                var pCounter = 0;
                parameters[pCounter].ParameterName = getParameterString("IN_AC_NO");
                parameters[pCounter++].Value = query.getCarrierAccountNumber();
                parameters[pCounter].ParameterName = getParameterString("IN_FL_NO");
                parameters[pCounter++].Value = query.getFleetNumber();
                parameters[pCounter].ParameterName = getParameterString("IN_FL_YY");
                parameters[pCounter++].Value = query.getRegYear();
                parameters[pCounter].ParameterName = getParameterString("IN_FL_MM");
                parameters[pCounter++].Value = query.getRegMonth();
                parameters[pCounter].ParameterName = getParameterString("IN_CORUID");
                parameters[pCounter++].Value = query.getCorUid();
                parameters[pCounter].ParameterName = getParameterString("IN_SUP_NO");
                parameters[pCounter++].Value = query.getSupplementNumber();
                parameters[pCounter].ParameterName = getParameterString("IN_VEH_ID");
                parameters[pCounter++].Value = vb.getVehicleId();
                parameters[pCounter].ParameterName = getParameterString("IN_JUR");
                parameters[pCounter++].Value = juris.getJurisdiction();
                parameters[pCounter].ParameterName = getParameterString("IN_FEE_TYPE");
                parameters[pCounter++].Value = feeType;
                parameters[pCounter].ParameterName = getParameterString("IN_IRP_FEE_M");
                // The fee amount always goes in as the integer 0 here, whatever is being inserted.
                parameters[pCounter++].Value = 0;
                parameters[pCounter].ParameterName = getParameterString("IN_PREVIOUS_FEE");
                parameters[pCounter++].Value = previousFee;
                parameters[pCounter].ParameterName = getParameterString("IN_LAST_UPD_TS");
                // DateTime.Now takes the local clock of the process at insert time, not UTC.
                parameters[pCounter++].Value = DateTime.Now;
                parameters[pCounter].ParameterName = getParameterString("IN_LAST_UPD_USERID");
                // Every row written by this method records the same fixed user id.
                parameters[pCounter++].Value = "FeeCalc";
                for (var j = 0; j < 13; j++) cmd.Parameters.Add(parameters[j]);
                count = cmd.ExecuteNonQuery();

                logger.Debug("Query Result = " + count);
            }   //try
            catch (System.Data.Common.DbException be)
            {
                logger.Error(be.StackTrace);
                throw be;
            } //catch
            catch (Exception exc)
            {
                logger.Warn("Exception :: " + exc);
                // As in the other methods, a DbException keeps its type, while anything else
                // becomes a plain Exception naming the insert SQL.
                throw new Exception("Exception while executing the query :: " + SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES);
            } //catch
            finally
            {
                disConnect(null, cmd, con);
            } //finally

            logger.Debug(SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES + " :: " + count);
            logger.Debug("Exiting KSMCSFeeDriverDaoSql.insertCorVehSpecialFeesForOriginalFees()");
            return count;
        } //insertCorVehSpecialFeesForOriginalFees

        /// <summary>
        /// Maps a raw vehicle type code onto the VehicleBase. Codes equal to WR or SM in any letter
        /// case are stored as LIGHT_TRUCK and set IsWrecker or IsSpecialMobile. For example, "wr"
        /// becomes LIGHT_TRUCK with IsWrecker true. Any other code is stored unchanged. The flags
        /// are only ever set to true here, so an object reused for a second call keeps a flag set
        /// by an earlier one.
        /// </summary>
        protected void setVehicleType(VehicleBase vehBaseObj, string vehType)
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
                // Codes other than WR and SM, including LIGHT_TRUCK itself, pass through as given.
                vehBaseObj.setVehicleType(vehType);
            }
        }

        /// <summary>
        /// Loads every row returned by SQL_GET_ALL_FEE_CALCC, with no parameters, as
        /// McsIrStagFeeCalcDto objects holding jurisdiction code, calc class effective date and
        /// calc class. The list is created before the query, so an empty result returns an empty
        /// list, not null.
        /// </summary>
        public List<McsIrStagFeeCalcDto> getMcsIrStagFeeCalcDtosAll()
        {
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            List<McsIrStagFeeCalcDto> mcsIrStagFeeCalcList = new List<McsIrStagFeeCalcDto>();
            try
            {
                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();

                cmd.CommandText = SQL_GET_ALL_FEE_CALCC;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 1200;
                reader = cmd.ExecuteReader();



                // One DTO is created per row, and rows are appended in the order the query returns
                // them.
                while (reader.Read())
                {
                    McsIrStagFeeCalcDto mcsIrStagFeeCalcDto = new McsIrStagFeeCalcDto();
                    mcsIrStagFeeCalcDto.JurCd = getStringValue(reader, "JUR_CD");
                    mcsIrStagFeeCalcDto.CalcClassEffDt = getDateTimeValue(reader, "CALC_CLASS_EFF_DT");
                    mcsIrStagFeeCalcDto.CalcClass = getStringValue(reader, "CALC_CLASS");
                    mcsIrStagFeeCalcList.Add(mcsIrStagFeeCalcDto);
                }


            }
            catch (DbException dbException)
            {
                // Only DbException is caught here. It is wrapped with its message and kept as the
                // inner exception, while other exceptions pass out unchanged.
                throw new Exception("Exception in McsIrStagFeeCalcDaoSql.getMcsIrStagFeeCalcDto():" + dbException.Message, dbException);
            }
            finally
            {
                // Each object is checked for null because a failure in opening the connection or
                // creating the command leaves the later variables unassigned.
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (con != null)
                    con.Close();
            }
            return mcsIrStagFeeCalcList;
        }

        /// <summary>
        /// Builds a JurisWeightMap for one weight group number. When type is "OLD" and the
        /// supplement is a fleet transfer with an old fleet base present, the fleet key comes from
        /// that old fleet. Otherwise it comes from the query. The fee computation type then chooses
        /// one of four stored procedures and whether a cor uid parameter is sent. The three result
        /// sets are read strictly in order: maximum weights, jurisdiction country codes, then
        /// per-jurisdiction overrides.
        /// </summary>
        public JurisWeightMap getJurisWeightMapInKg(Query query, int wgtGrpNbr, string type)
        {
            logger.Debug("ENTRY");
            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            // These two hold the last row of the first result set. If that set is empty, both stay
            // 0, and every jurisdiction in the second set gets weight 0.
            int maxWeight_lbs = 0;
            int maxWeight_kgs = 0;
            int fleetNumber = 0;
            int regYear = 0;
            int regMonth = 0;
            int suppNumber = 0;
            string supplementTypeTemp = query.getSupplementType();

            int accountNbr = query.getCarrierAccountNumber();
            string feeComputationType = query.getFeeComputationType();

            JurisWeightMap jurisWeightMap = new JurisWeightMap();
            // "OLD".Equals(type) is ordinal and case-sensitive, so "old" takes the current-fleet
            // branch.
            if ("OLD".Equals(type) && query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER) && query.getOldFleetBase() != null)
            {
                // Account number always comes from the query. Only fleet number, expiry year and
                // month, and supplement number switch to the old fleet.
                fleetNumber = query.getOldFleetBase().getFleetNumber();
                regYear = query.getOldFleetBase().getFleetExpiryYear();
                regMonth = query.getOldFleetBase().getFleetExpiryMonth();
                suppNumber = query.getOldFleetBase().getSupplementNumber();
            }
            else
            {
                fleetNumber = query.getFleetNumber();
                regYear = query.getRegYear();
                regMonth = query.getRegMonth();
                suppNumber = query.getSupplementNumber();
            }

            logger.Debug("getJurisWeightMap --> (accountNbr : "
                    + accountNbr.ToString() + " fleetNbr : " + fleetNumber.ToString() + " flteetExpCCYY : " + regYear.ToString()
                    + " fleetExpMM : " + regMonth.ToString() + " supplementNbr : "
                    + suppNumber.ToString() + " supplementType :" + supplementTypeTemp + ")");
            try
            {
                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.CommandTimeout = 1200;
                DbParameter[] parameters = null;
                int iParameterLength = 0;
                // AUDIT and ERROR_CORRECTION (any case) use the E_ procedure names and eight
                // parameters, adding cor uid. All other types use seven. The resulting choices
                // are: E_OLD_WEIGHT_GROUP_INFO_AUDIT or E_WEIGHT_GROUP_INFO for these two types,
                // and OLD_WEIGHT_GROUP_INFO_AUDIT or WEIGHT_GROUP_INFO otherwise.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    iParameterLength = 8;
                    parameters = new DbParameter[iParameterLength];
                    if ("OLD".Equals(type))
                    {
                        cmd.CommandText = E_OLD_WEIGHT_GROUP_INFO_AUDIT;
                    }
                    else
                    {
                        cmd.CommandText = E_WEIGHT_GROUP_INFO;
                    }
                }
                else
                {
                    iParameterLength = 7;
                    parameters = new DbParameter[iParameterLength];
                    if ("OLD".Equals(type))
                    {
                        cmd.CommandText = OLD_WEIGHT_GROUP_INFO_AUDIT;
                    }
                    else
                    {
                        cmd.CommandText = WEIGHT_GROUP_INFO;
                    }
                }

                for (int iCtr = 0; iCtr < iParameterLength; iCtr++)
                {
                    parameters[iCtr] = cmd.CreateParameter();
                }

                // The first six slots are the same in both branches. Month comes before year here,
                // unlike the year-then-month order in the special-fee methods.
                parameters[0].ParameterName = getParameterString("carrAcctNum");
                parameters[0].Value = accountNbr;
                parameters[1].ParameterName = getParameterString("fleetNum");
                parameters[1].Value = fleetNumber;
                parameters[2].ParameterName = getParameterString("fleetMonth");
                parameters[2].Value = regMonth;
                parameters[3].ParameterName = getParameterString("fleetCCYY");
                parameters[3].Value = regYear;
                parameters[4].ParameterName = getParameterString("suppNum");
                parameters[4].Value = suppNumber;
                parameters[5].ParameterName = getParameterString("wgtGrpNbr");
                parameters[5].Value = wgtGrpNbr;
                string countryCode = null;
                string juris = null;
                int SQLCode = -1;
                // This test repeats the one above, so it selects the same branch, and slot 7
                // exists only when the array was sized 8.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    parameters[6].ParameterName = getParameterString("corUid");
                    parameters[6].Value = query.getCorUid();
                    // The output code is the last parameter in both branches: slot 7 with cor uid,
                    // slot 6 without.
                    parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[7].Direction = ParameterDirection.Output;
                    parameters[7].DbType = DbType.Int32;
                }
                else
                {
                    parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameters[6].Value = SQLCode;
                    parameters[6].DbType = DbType.Int32;
                    parameters[6].Direction = ParameterDirection.Output;
                }

                for (int iCtr = 0; iCtr < iParameterLength; iCtr++)
                {
                    cmd.Parameters.Add(parameters[iCtr]);
                }


                {
                    // The reader stays open across all three NextResult calls, so the procedure's
                    // result sets must come in this order.
                    reader = cmd.ExecuteReader();


                    while (reader != null && reader.Read())
                    {
                        // GetInt32 throws on a NULL column. If the first set has several rows,
                        // each overwrites the previous values and the last row wins.
                        maxWeight_lbs = reader.GetInt32(reader.GetOrdinal("MAX_GROSS_WEIGHT_LBS"));
                        maxWeight_kgs = reader.GetInt32(reader.GetOrdinal("MAX_GROSS_WEIGHT_KGS"));
                        logger.Debug("getJurisWeightMap --> (WGT_GROUP_NBR : "
                          + wgtGrpNbr.ToString() + "max_gross_weight_lbs : " + maxWeight_lbs.ToString()
                          + "max_gross_weight_kgs : " + maxWeight_kgs.ToString() + " )");
                    }

                    // The second result set lists jurisdictions with a country code. The code is
                    // recorded in the map first, because the third set relies on it.
                    if (reader.NextResult())
                    {
                        while (reader != null && reader.Read())
                        {

                            juris = getStringValue(reader, "JURIS");
                            countryCode = getStringValue(reader, "COUNTRY_CODE");
                            jurisWeightMap.setJurisCountry(juris, countryCode);
                            // This is an ordinal, case-sensitive string comparison. Jurisdictions
                            // with code "C" get the kilogram maximum. Any other code, including
                            // null, gets the pound maximum.
                            if(countryCode== "C")
                            {
                                jurisWeightMap.setJurisWeight(juris, maxWeight_kgs);
                                logger.Debug("getJurisweightMap for max weight ==> jurName => " + juris
                         + " max_gross_wgt_q => " + maxWeight_kgs.ToString());
                            }
                            else
                            {
                                jurisWeightMap.setJurisWeight(juris, maxWeight_lbs);
                                logger.Debug("getJurisweightMap for max weight ==> jurName => " + juris
                         + " max_gross_wgt_q => " + maxWeight_lbs.ToString());
                            }
                           

                        }
                    }

                    // The third result set carries optional override weights per jurisdiction, in
                    // both units.
                    if (reader.NextResult())
                    {
                        while (reader != null && reader.Read())
                        {

                            string jurisdictionName = reader.GetString(reader.GetOrdinal("JURIS"));
                            // Whether the kilogram or pound column is read depends on the country
                            // recorded from the second result set, not on a column of this row.
                            // For example, first-set maxima of 80000 lbs and 36000 kgs give a "C"
                            // jurisdiction 36000. An override row for it with WEIGHT_KGS 40000
                            // then replaces that with 40000, while a WEIGHT_KGS of 0 leaves 36000
                            // in place.
                            if (jurisWeightMap.getJurisCountry(jurisdictionName) == "C")
                            {
                                int newKgsWeight = reader.GetInt32(reader.GetOrdinal("WEIGHT_KGS"));
                                // Only positive overrides replace the stored weight, so zero or
                                // negative values keep the maximum from the first set.
                                if (newKgsWeight > 0 &&  jurisdictionName != null)
                                {
                                    // The existing entry is removed before the override weight is
                                    // set for that jurisdiction.
                                    jurisWeightMap.deleteFromMap(jurisdictionName);
                                    jurisWeightMap.setJurisWeight(jurisdictionName, newKgsWeight);
                                    logger.Debug("getJurisweightMap ==> jurName => " + jurisdictionName
                                            + " wgt => " + newKgsWeight.ToString());
                                }
                            }
                            else
                            {
                                int newLbsWeight = reader.GetInt32(reader.GetOrdinal("WEIGHT_LBS"));
                                if (newLbsWeight > 0 &&  jurisdictionName != null)
                                {
                                    jurisWeightMap.deleteFromMap(jurisdictionName);
                                    jurisWeightMap.setJurisWeight(jurisdictionName, newLbsWeight);
                                    logger.Debug("getJurisweightMap ==> jurName => " + jurisdictionName
                                            + " wgt => " + newLbsWeight.ToString());
                                }
                            }
                        }
                    }
                }
            }   //try
            catch (System.Data.Common.DbException be)
            {
                // Database errors keep their type. Any other failure, including a NULL read by
                // GetInt32 or GetString, is logged and rethrown as a plain Exception.
                logger.Error(be.StackTrace);
                throw be;
            } //catch
            catch (Exception exc)
            {

                logger.Warn("Exception :: " + exc);

                throw new Exception("Exception while executing the query :: " + WEIGHT_GROUP_INFO);
            } //catch
            finally
            {
                // Unlike the scalar methods, this passes the open reader as well, so it is
                // released along with the command and connection.
                disConnect(reader, cmd, con);
            } //finally


            return jurisWeightMap;
        } //getJurisWeightMapInKg

        /// <summary>
        /// Query to retrieve max weight on vehicle type 
        /// </summary>
        public virtual int getMaxVehWeightByVehType(StaggeredFeeRequest request)
        {
            // Returns a single integer weight from SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE for the
            // request's jurisdiction, fee type, vehicle type, axles, carrier type, commodity
            // class, years in service and effective date. The variable is named count, but it
            // holds that weight. No row gives 0 through Convert.ToInt32(null).
            logger.Debug("Entering ONMCSFeeDriverDAOSql.getMaxVehWeightByVehType()");
            logger.Debug("StaggeredFeeRequest --> " + request);

            int count = 0;
            DbConnection con = null;
            DbCommand cmd = null;
            try
            {
                con = getDatabaseConnectionSql();
                cmd = con.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE;
                cmd.CommandTimeout = 1200;

                // The size 8 and both loop bounds must match the eight fixed slots filled below.
                var parameters = new DbParameter[8];
                for (var i = 0; i < 8; i++) parameters[i] = cmd.CreateParameter();
                parameters[0].ParameterName = getParameterString("in_juris");
                parameters[0].Value = request.getJurisdiction();
                parameters[1].ParameterName = getParameterString("feetype");
                parameters[1].Value = request.getFeeType();
                parameters[2].ParameterName = getParameterString("vehicletype");
                parameters[2].Value = request.getVehicleType();
                parameters[3].ParameterName = getParameterString("axels_seats");
                // Convert.ToInt16 throws OverflowException for values outside -32768 to 32767. It
                // also throws for text that does not parse. Either reaches the general catch and
                // becomes a plain Exception naming this SQL.
                parameters[3].Value = Convert.ToInt16(request.getAxles());
                parameters[4].ParameterName = getParameterString("in_carrierType");
                parameters[4].Value = request.getCarrierType();
                parameters[5].ParameterName = getParameterString("in_commodityclass");
                parameters[5].Value = request.getCommadityClass();
                parameters[6].ParameterName = getParameterString("in_yearsinservice");
                // Years in service is narrowed to Int16 the same way as axles, with the same
                // overflow behaviour.
                parameters[6].Value = Convert.ToInt16(request.getYearsInService());
                parameters[7].ParameterName = getParameterString("in_effec_ccyymm");
                // The effective date is passed in whatever form the request returns, without
                // conversion.
                parameters[7].Value = request.getEffectiveDate();
                for (var j = 0; j < 8; j++) cmd.Parameters.Add(parameters[j]);
                count = Convert.ToInt32(cmd.ExecuteScalar());

                logger.Debug("Query Result = " + count);
            }   //try
            catch (System.Data.Common.DbException be)
            {
                // A DbException is logged with its stack trace and rethrown as the same object, so
                // callers can still catch it by type.
                logger.Error(be.StackTrace);
                throw be;
            } //catch
            catch (Exception exc)
            {
                logger.Warn("Exception :: " + exc);
                throw new Exception("Exception while executing the query :: " + SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE);
            } //catch
            finally
            {
                disConnect(null, cmd, con);
            } //finally

            // These lines run only on success, so the logged value is always the weight that is
            // returned.
            logger.Debug(SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE + " :: " + count);
            logger.Debug("Exiting ONMCSFeeDriverDAOSql.getMaxVehWeightByVehType()");
            return count;
        } //getMaxVehWeightByVehType


    }
}
