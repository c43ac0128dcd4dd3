/*
 * Reads and writes supplement fee and weight-group data through ADO.NET commands on connections
 * from getDatabaseConnectionSql. The two fee-logging methods flatten vehicle ids, fee types and
 * fee values into pipe-delimited strings and pass them, with the query's account, fleet and
 * supplement keys, to an insert stored procedure. The lookup methods open a fresh connection per
 * call (getVinMapping opens one per vehicle), read rows into dictionaries, lists or response
 * objects, and release everything through disConnect in a finally block. getWeightGroup calls
 * getWeightGroupBase, which calls getJurisWeightMap once for each weight group number it is given.
 * Every method that runs a command logs and rethrows DbException, and replaces any other exception
 * with a plain Exception naming the command.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;


namespace com.welvidex.feecalc.dao
{
    public partial class MCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {
        /// <returns>StringBuilder</returns>
        public string getAdminFeeValuesAsString(ArrayList listofFeeValues)
        {

            // Joins the fee values into the single feeRateList string that both logging methods
            // pass to their stored procedure.
            StringBuilder strFeeRateList = new StringBuilder("");
            int numFeeValues = listofFeeValues.Count;
            for (int cnt = 0; cnt < numFeeValues; ++cnt)
            {
                // Append(object) writes each element's ToString(), and every element is followed
                // by a pipe, including the last. For example, [12.5, 3] gives "12.5|3|", an empty
                // list gives "", and a null element adds nothing, so [1, null] gives "1||".
                strFeeRateList.Append(listofFeeValues[cnt]);
                strFeeRateList.Append("|");
            }



            // A null listofFeeValues fails earlier, at Count, with a NullReferenceException before
            // anything is built.
            return strFeeRateList.ToString();

        }


        #region Public Methods
        /// <returns>int</returns>
        public int logVehicleSuppFee(VehicleSuppFeeRecord record)
        {


            // Inserts one supplement-fee log entry for the record's vehicles through
            // INSERT_VEH_SUPPFEE. The returned int is whatever ExecuteNonQuery reports for the
            // procedure call.
            logger.Debug("ENTRY");
            logger.Debug("VehicleSuppFeeRecord --> " + record);
            // The account, fleet, registration year and month, and supplement number all come from
            // this Query, so record.getQuery() must not return null.
            Query query = record.getQuery();
            int result = 0;
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;


            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();

                cmd.CommandText = INSERT_VEH_SUPPFEE;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The 11 slots are created, then named and filled, then added to the command. The
                // counts in the three places must stay equal, or the unfilled slots will throw.
                DbParameter[] parameterArray = new DbParameter[11];

                for (int i = 0; i < 11; ++i)
                    parameterArray[i] = cmd.CreateParameter();

                parameterArray[0].ParameterName = getParameterString("queryId");
                parameterArray[0].Value = query.getQueryId();
                parameterArray[1].ParameterName = getParameterString("carrAcctNum");
                parameterArray[1].Value = query.getCarrierAccountNumber();
                parameterArray[2].ParameterName = getParameterString("fltNbr");
                parameterArray[2].Value = query.getFleetNumber();
                parameterArray[3].ParameterName = getParameterString("fleetExpCCYY");
                parameterArray[3].Value = query.getRegYear();
                parameterArray[4].ParameterName = getParameterString("fleetExpMM");
                parameterArray[4].Value = query.getRegMonth();
                parameterArray[5].ParameterName = getParameterString("supNbr");
                parameterArray[5].Value = query.getSupplementNumber();
                parameterArray[6].ParameterName = getParameterString("in_vinlist");
                // Vehicle ids, fee types and fee values are each sent as one delimited string. The
                // procedure relies on their positions lining up, so the nth vehicle, type and
                // value belong together.
                parameterArray[6].Value = getListAsString(record.getVehicleIds(), '|');
                parameterArray[7].ParameterName = getParameterString("feeTypeList");
                // Both fee lists are copied into ArrayLists so they can go through the
                // ArrayList-based helpers.
                parameterArray[7].Value = getAdminFeeTypesAsString(new ArrayList(record.getAdminFeeTypes()));
                parameterArray[8].ParameterName = getParameterString("feeRateList");
                parameterArray[8].Value = getAdminFeeValuesAsString(new ArrayList(record.getAdminFeeValues()));
                parameterArray[9].ParameterName = getParameterString("lastUpdtUserId");
                // Every row this method writes is stamped with the fixed user id "FeeCalc".
                parameterArray[9].Value = "FeeCalc";
                parameterArray[10].ParameterName = getParameterString("OUT_SQLCODE");
                // OUT_SQLCODE is declared as an Int32 output parameter, so it needs a direction
                // and a type but no input value.
                parameterArray[10].Direction = ParameterDirection.Output;
                parameterArray[10].DbType = System.Data.DbType.Int32;

                for (int i = 0; i < 11; ++i)
                    cmd.Parameters.Add(parameterArray[i]);

                result = cmd.ExecuteNonQuery();


            }
            catch (DbException de)
            {
                // Only the stack trace is logged before the DbException is rethrown to the caller.
                logger.Error(de.StackTrace);
                throw de;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Any non-database failure reaches the caller as a plain Exception carrying only
                // the procedure name. The original exception text appears only in the warning log.
                throw new Exception("Exception while executing the query :: " + INSERT_VEH_SUPPFEE);
            }
            finally
            {
                // Runs on success and on failure alike. The reader variable is never assigned in
                // this method, so disConnect receives null for it.
                disConnect(rs, cmd, connection);
            }
            logger.Debug(INSERT_VEH_SUPPFEE + " :: " + result);
            logger.Debug("EXIT");
            return result;
        }

        /// <returns>int</returns>
        public virtual int logVehicleSuppFeeForErrorCorrection(VehicleSuppFeeRecord record)
        {
            // Does the same as logVehicleSuppFee but calls INSERT_VEH_SUPPFEE_E and also passes
            // the query's corUid.
            logger.Debug("ENTRY");
            logger.Debug("VehicleSuppFeeRecord --> " + record);
            Query query = record.getQuery();
            int result = 0;
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;


            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();

                cmd.CommandText = INSERT_VEH_SUPPFEE_E;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // There is one more slot than in logVehicleSuppFee. corUid sits at index 6, which
                // shifts the vehicle list, both fee lists, the user id and OUT_SQLCODE each up by
                // one place.
                DbParameter[] parameterArray = new DbParameter[12];

                for (int i = 0; i < 12; ++i)
                    parameterArray[i] = cmd.CreateParameter();

                parameterArray[0].ParameterName = getParameterString("queryId");
                parameterArray[0].Value = query.getQueryId();
                parameterArray[1].ParameterName = getParameterString("carrAcctNum");
                parameterArray[1].Value = query.getCarrierAccountNumber();
                parameterArray[2].ParameterName = getParameterString("fltNbr");
                parameterArray[2].Value = query.getFleetNumber();
                parameterArray[3].ParameterName = getParameterString("fleetExpCCYY");
                parameterArray[3].Value = query.getRegYear();
                parameterArray[4].ParameterName = getParameterString("fleetExpMM");
                parameterArray[4].Value = query.getRegMonth();
                parameterArray[5].ParameterName = getParameterString("supNbr");
                parameterArray[5].Value = query.getSupplementNumber();
                parameterArray[6].ParameterName = getParameterString("corUid");
                // corUid is the only input that differs from logVehicleSuppFee, so the query must
                // carry it when this method runs.
                parameterArray[6].Value = query.getCorUid();
                parameterArray[7].ParameterName = getParameterString("in_vinlist");
                parameterArray[7].Value = getListAsString(record.getVehicleIds(), '|');
                parameterArray[8].ParameterName = getParameterString("feeTypeList");
                parameterArray[8].Value = getAdminFeeTypesAsString(new ArrayList(record.getAdminFeeTypes()));
                parameterArray[9].ParameterName = getParameterString("feeRateList");
                parameterArray[9].Value = getAdminFeeValuesAsString(new ArrayList(record.getAdminFeeValues()));
                parameterArray[10].ParameterName = getParameterString("lastUpdtUserId");
                parameterArray[10].Value = "FeeCalc";
                parameterArray[11].ParameterName = getParameterString("OUT_SQLCODE");
                parameterArray[11].Direction = ParameterDirection.Output;
                parameterArray[11].DbType = System.Data.DbType.Int32;

                for (int i = 0; i < 12; ++i)
                    cmd.Parameters.Add(parameterArray[i]);

                result = cmd.ExecuteNonQuery();


            }
            catch (DbException de)
            {
                logger.Error(de.StackTrace);
                throw de;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + INSERT_VEH_SUPPFEE_E);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            // On success the log shows the error-correction procedure name together with the
            // ExecuteNonQuery count.
            logger.Debug(INSERT_VEH_SUPPFEE_E + " :: " + result);
            logger.Debug("EXIT");
            return result;
        }


        /// <summary>
        /// Maps each vehicle id in vehicleList to the VIN_ID stored for it in MCS_IR_VEH under this
        /// account, fleet, expiry and supplement. A vehicle with no matching row is left out of the
        /// map, and an empty vehicleList returns an empty map without opening a connection.
        /// </summary>
        public Dictionary<int, string> getVinMapping(int accountnbr, int flnbr, int flexpyr, int flexpmm, int supnbr, List<string> vehicleList)
        {
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            Dictionary<int, string> VinMap = new Dictionary<int, string>();
            for (int count = 0; count < vehicleList.Count; count++)
            {
                // The conversion runs outside the try block, so a non-numeric id raises
                // FormatException directly instead of the wrapped Exception.
                int vehicleId = System.Convert.ToInt32(vehicleList[count]);
                // SCHEMA_TRANS is joined into the SQL text while every other value is bound as a
                // parameter. The subquery chooses the SEQ_NBR of the vehicle's supplement row,
                // limited to the listed service type codes, and it must return at most one value
                // for the equality comparison to work.
                String WHERE_VIN_LIST = "SELECT VIN_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE VEH_ID = @VEH_ID_1   " +
                    "and seq_nbr" +
                    "=(SELECT SEQ_NBR " + "FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP " +
                    " WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_1 AND " +
                    " FL_NBR          = @FL_NBR_1 AND " +
                    " FL_EXP_CCYY     = @FL_EXP_CCYY_1 AND" +
                    " FL_EXP_MM       = @FL_EXP_MM_1 AND " +
                    " VEH_ID        = @VEH_ID_2 AND " +
                    " SRVC_TYPE_IND    IN ('AVE','AXT','CVF','RWC', 'RNC','CWT','AJU','CFF', " +
                    " 'AFT','AAC','AFL','CVN','DEV') AND " +
                     "  SUP_NBR = @SUP_NBR_1)  ";


                try
                {

                    // A new connection and command are created on every pass, and the finally
                    // block below releases them before the next vehicle is queried.
                    connection = getDatabaseConnectionSql();
                    cmd = connection.CreateCommand();
                    cmd.CommandType = System.Data.CommandType.Text;

                    cmd.CommandText = WHERE_VIN_LIST;
                    // The parameter array is filled in a different order from the placeholders in
                    // the SQL text. Each name passed to getParameterString must match one of the @
                    // placeholders in WHERE_VIN_LIST.
                    DbParameter[] parameterArray = new DbParameter[7];
                    for (int i = 0; i < 7; ++i)
                        parameterArray[i] = cmd.CreateParameter();

                    parameterArray[0].ParameterName = getParameterString("VEH_ID_1");
                    parameterArray[0].Value = vehicleId;
                    parameterArray[1].ParameterName = getParameterString("ACCOUNT_NBR_1");
                    parameterArray[1].Value = accountnbr;
                    parameterArray[2].ParameterName = getParameterString("FL_EXP_CCYY_1");
                    parameterArray[2].Value = flexpyr;
                    parameterArray[3].ParameterName = getParameterString("FL_NBR_1");
                    parameterArray[3].Value = flnbr;
                    parameterArray[4].ParameterName = getParameterString("FL_EXP_MM_1");
                    parameterArray[4].Value = flexpmm;
                    // The vehicle id is bound twice: once for the outer MCS_IR_VEH filter and once
                    // inside the subquery.
                    parameterArray[5].ParameterName = getParameterString("VEH_ID_2");
                    parameterArray[5].Value = vehicleId;
                    parameterArray[6].ParameterName = getParameterString("SUP_NBR_1");
                    parameterArray[6].Value = supnbr;

                    for (int i = 0; i < 7; ++i)
                        cmd.Parameters.Add(parameterArray[i]);


                    rs = cmd.ExecuteReader();

                    while (rs.Read() && rs != null)
                    {
                        // Dictionary.Add throws if the key already exists. Two rows for the same
                        // vehicle, or the same id appearing twice in vehicleList, therefore ends
                        // the method with the wrapped Exception, whose message contains the full
                        // SQL text.
                        VinMap.Add(vehicleId, System.Convert.ToString(rs.GetValue(0)));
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
                    throw new Exception("Exception while executing the query :: " + WHERE_VIN_LIST);
                }
                finally
                {
                    disConnect(rs, cmd, connection);
                }
            }
            // The log line prints the dictionary object itself, not its entries.
            logger.Debug("Vin Map = " + VinMap);
            return VinMap;
        }

        /// <summary>
        /// Runs GETHANDCALC_INFO for one carrier fleet supplement, narrowed by jurisdiction and
        /// VIN, and returns one LogRecordEntry per result row in the order the reader returns them.
        /// </summary>
        public virtual List<LogRecordEntry> getHandCalcLogRecords(HandCalcDAORequest request)
        {
            List<LogRecordEntry> list = new List<LogRecordEntry>();

            logger.Debug("ENTRY");
            logger.Debug("HandCalcDAORequest --> " + request);
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = GETHANDCALC_INFO;
                // Seven inputs and the Int32 OUT_SQLCODE output make eight slots. Both loops and
                // the array size have to change together.
                DbParameter[] parameterArray = new DbParameter[8];
                for (int i = 0; i < 8; ++i)
                {
                    parameterArray[i] = cmd.CreateParameter();
                }
                parameterArray[0].ParameterName = getParameterString("carrierAcctNbr");
                parameterArray[0].Value = request.getCarrierAcctNumber();
                parameterArray[1].ParameterName = getParameterString("fltNbr");
                parameterArray[1].Value = request.getFleetNumber();
                parameterArray[2].ParameterName = getParameterString("fltExpCCYY");
                parameterArray[2].Value = request.getFleetExpCCYY();
                parameterArray[3].ParameterName = getParameterString("fltExpMM");
                parameterArray[3].Value = request.getFleetExpMM();
                parameterArray[4].ParameterName = getParameterString("supNbr");
                parameterArray[4].Value = request.getSupplementNumber();
                parameterArray[5].ParameterName = getParameterString("in_juris");
                parameterArray[5].Value = request.getJuris();
                parameterArray[6].ParameterName = getParameterString("in_vin_i");
                parameterArray[6].Value = request.getVin();
                parameterArray[7].ParameterName = getParameterString("OUT_SQLCODE");
                parameterArray[7].Direction = System.Data.ParameterDirection.Output;
                parameterArray[7].DbType = System.Data.DbType.Int32;
                for (int i = 0; i < 8; ++i)
                {
                    cmd.Parameters.Add(parameterArray[i]);
                }
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // Columns are read by position. Column 0 becomes the int argument and columns
                    // 1 to 3 become strings. Convert.ToString turns a NULL into an empty string,
                    // but a NULL in column 0 makes Convert.ToInt32 throw, and that surfaces as the
                    // wrapped Exception.
                    LogRecordEntry entry = new LogRecordEntry(
                        System.Convert.ToInt32(rs.GetValue(0)),
                        System.Convert.ToString(rs.GetValue(1)),
                        System.Convert.ToString(rs.GetValue(2)),
                        System.Convert.ToString(rs.GetValue(3))
                        );
                    list.Add(entry);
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
                throw new Exception("Exception while executing the query :: " + GETHANDCALC_INFO);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            // If no rows come back, the caller gets an empty list rather than null.
            logger.Debug(GETHANDCALC_INFO + " :: " + list);
            logger.Debug("EXIT");
            return list;
        }


        /// <summary>
        /// Collects the jurisdictions and VINs that GETHNDCLCJVINFO returns for one fleet
        /// supplement and stores them as two separate lists on the response.
        /// </summary>
        public HandCalcJurisVinDAOResponse getHandCalcJurisVinInfo(HandCalcJurisVinDAORequest request)
        {
            logger.Debug("ENTRY");
            logger.Debug("getHandCalcJurisVinInfo --> " + request);
            int result = 0;
            HandCalcJurisVinDAOResponse HandCalcJurisVinDAOResponse = new HandCalcJurisVinDAOResponse();
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = GETHNDCLCJVINFO;
                DbParameter[] parameterArray = new DbParameter[6];
                for (int i = 0; i < 6; ++i)
                {
                    parameterArray[i] = cmd.CreateParameter();
                }
                parameterArray[0].ParameterName = getParameterString("carrierAcctNbr");
                parameterArray[0].Value = request.getCarrierAcctNumber();
                parameterArray[1].ParameterName = getParameterString("fltNbr");
                parameterArray[1].Value = request.getFleetNumber();
                parameterArray[2].ParameterName = getParameterString("fltExpCCYY");
                parameterArray[2].Value = request.getFleetExpCCYY();
                parameterArray[3].ParameterName = getParameterString("fltExpMM");
                parameterArray[3].Value = request.getFleetExpMM();
                parameterArray[4].ParameterName = getParameterString("supNbr");
                parameterArray[4].Value = request.getSupplementNumber();
                parameterArray[5].ParameterName = getParameterString("OUT_SQLCODE");
                parameterArray[5].Direction = System.Data.ParameterDirection.Output;
                parameterArray[5].DbType = System.Data.DbType.Int32;
                for (int i = 0; i < 6; ++i)
                {
                    cmd.Parameters.Add(parameterArray[i]);
                }
                rs = cmd.ExecuteReader();
                // The two lists grow in step, one entry each per row, but they are passed
                // separately through General.arrayListToSet below. After that, positions no longer
                // have to pair a jurisdiction with its VIN.
                List<string> jurisList = new List<string>();
                List<string> vinList = new List<string>();
                while (rs.Read())
                {
                    // Columns are found by name, so the procedure's result must expose JURIS and
                    // VIN_I. GetString does not accept a NULL value, and a failure here reaches
                    // the caller as the wrapped Exception.
                    jurisList.Add(rs.GetString(rs.GetOrdinal("JURIS")));
                    vinList.Add(rs.GetString(rs.GetOrdinal("VIN_I")));
                }
                // The same helper processes both lists, and its output is what the response
                // stores, not the raw reader rows.
                List<string> vehiclesList = General.arrayListToSet(vinList);

                List<string> updatedjurisList = General.arrayListToSet(jurisList);

                HandCalcJurisVinDAOResponse.setJurisdictionList(updatedjurisList);
                HandCalcJurisVinDAOResponse.setVehiclesList(vehiclesList);
                 logger.Debug("Query Result = " + result);

            }
            catch (DbException de)
            {
                logger.Error(de.StackTrace);
                throw de;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                throw new Exception("Exception while executing the query :: " + GETHNDCLCJVINFO);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            logger.Debug(GETHNDCLCJVINFO + " :: " + result);
            logger.Debug("EXIT");
            return HandCalcJurisVinDAOResponse;
        }

        /// <summary>
        /// Builds a WeightGroup whose new side always comes from newWgtGrpNbrs. How the old side is
        /// filled depends on the query's supplement type.
        /// </summary>
        public WeightGroup getWeightGroup(Query query, List<string> newWgtGrpNbrs, List<string> oldWgtGrpNbrs)
        {
            logger.Debug("ENTRY");
            WeightGroup weightGroup = new WeightGroup();
            WeightGroupBase newWeightGroup = getWeightGroupBase(query, newWgtGrpNbrs, "NEW");

            weightGroup.setNewWeightGroup(newWeightGroup);
            // The supplement type is compared by calling Equals on it, so a query with a null
            // supplement type throws NullReferenceException here.
            String supplementTpe = query.getSupplementType();
            if (supplementTpe.Equals(SupplementServiceTypes.WEIGHT_CHANGE))
            {
                // For a weight-change supplement, the old weights come from
                // getOldJurisWeightMapForWgtChange and oldWgtGrpNbrs is ignored entirely. This
                // branch returns before the debug summary below is logged.
                WeightGroupBase oldWeightGroup = getOldJurisWeightMapForWgtChange(query);
                weightGroup.setOldWeightGroup(oldWeightGroup);

                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                }

                return weightGroup;
            }
            else
            {
                // For every other supplement type, the old side is loaded only when old group
                // numbers are supplied. Otherwise the WeightGroup is returned with no old weight
                // group set.
                if (oldWgtGrpNbrs != null && oldWgtGrpNbrs.Count != 0)
                {
                    WeightGroupBase oldWeightGroup = getWeightGroupBase(query, oldWgtGrpNbrs, "OLD");
                    weightGroup.setOldWeightGroup(oldWeightGroup);
                }
                logger.Debug(" [* NewWgtGrpNbrs:" + newWgtGrpNbrs + " OldWgtGrpNbrs:" + oldWgtGrpNbrs + " weightGroup:" + weightGroup + " ****[For Query:" + query.toString() + " ]]");
                logger.Debug("EXIT");
                return weightGroup;
            }
        }

        /// <summary>
        /// Builds a WeightGroupBase keyed by weight group number, with one JurisWeightMap per
        /// number. type is passed through unchanged and selects the OLD or non-OLD lookups in
        /// getJurisWeightMap.
        /// </summary>
        public WeightGroupBase getWeightGroupBase(Query query, List<string> wgtGrpNbrs, String type)
        {
            logger.Debug("ENTRY");
            logger.Debug("Query :" + query + ", wgtGrpNbrs" + wgtGrpNbrs + " type:" + type);

            WeightGroupBase weightGroupBase = new WeightGroupBase();
            for (int i = 0; i < wgtGrpNbrs.Count; i++)
            {
                // Group numbers arrive as strings, so a non-numeric entry throws FormatException
                // here before any database call is made for it.
                int wgtGrpNbr = System.Convert.ToInt32(wgtGrpNbrs[i]);
                JurisWeightMap jurisWeightMap = getJurisWeightMap(query, wgtGrpNbr, type);
                // The entry for this number is cleared before it is set. If a number appears twice
                // in wgtGrpNbrs, the map fetched for its last occurrence is the one stored.
                weightGroupBase.deleteFromMap(wgtGrpNbr);
                weightGroupBase.setWeightGroup(wgtGrpNbr, jurisWeightMap);
                
                // The flag is read again for every group. When it is on, each group costs a second
                // lookup that fills the separate kilogram map in the same way.
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    JurisWeightMap kgWeightGroup = getJurisWeightMapInKg(query, wgtGrpNbr, type);
                    weightGroupBase.deleteKgWeightFromMap(wgtGrpNbr);
                    weightGroupBase.setWeightGroupForKg(wgtGrpNbr, kgWeightGroup);
                }
            }
            logger.Debug("[[[Query" + query + "WeightGrpNbrs:" + wgtGrpNbrs + " TYPE:" + type + " WeightGroupBase :" + weightGroupBase);
            logger.Debug("EXIT");
            return weightGroupBase;
        }

        /// <summary>
        /// Returns one weight per jurisdiction for a single weight group, read from the three
        /// result sets of one of four stored procedures.
        /// </summary>
        public virtual JurisWeightMap getJurisWeightMap(Query query, int wgtGrpNbr, String type)
        {
            logger.Debug("ENTRY");
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int account = 0;
            int fltExpYear = 0;
            int fltExpMonth = 0;
            int supNo = 0;
            int flnbr = 0;

            String supplementType = query.getSupplementType();
            account = query.getCarrierAccountNumber();
            String computationType = query.getFeeComputationType();
            JurisWeightMap jurisWeightMap = new JurisWeightMap();

            // The old fleet's number, expiry and supplement are used only when all three
            // conditions hold: type is "OLD", the supplement is a fleet transfer, and an old fleet
            // base exists. For every other combination the current query's values are used,
            // including an OLD lookup on a fleet transfer that has no old fleet base.
            if ("OLD".Equals(type) && query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER)
                && query.getOldFleetBase() != null)
            {
                flnbr = query.getOldFleetBase().getFleetNumber();
                fltExpYear = query.getOldFleetBase().getFleetExpiryYear();
                fltExpMonth = query.getOldFleetBase().getFleetExpiryMonth();
                supNo = query.getOldFleetBase().getSupplementNumber();
            }
            else
            {
                flnbr = query.getFleetNumber();
                fltExpYear = query.getRegYear();
                fltExpMonth = query.getRegMonth();
                supNo = query.getSupplementNumber();
            }
            logger.Debug("getJurisWeightMap --> " +
                                "(accountNbr : " + account +
                                " fleetNbr : " + flnbr +
                                " flteetExpCCYY : " + fltExpYear +
                                " fleetExpMM : " + fltExpMonth +
                                " supplementNbr : " + supNo +
                                " supplementType :" + supplementType + ")");

            try
            {
                connection = getDatabaseConnectionSql();
                cmd = connection.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                int arrayLength = 0;
                DbParameter[] parameterArray = null;


                // Audit and error-correction computations use the E_ procedures, which take corUid
                // as an extra input and so need 8 slots instead of 7. Within each pair, type "OLD"
                // selects the OLD_ procedure.
                if (StringUtils.equalsIgnoreCaseOr(computationType,
                    FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    arrayLength = 8;
                    parameterArray = new DbParameter[arrayLength];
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
                    arrayLength = 7;
                    parameterArray = new DbParameter[arrayLength];
                    if ("OLD".Equals(type))
                    {
                        cmd.CommandText = OLD_WEIGHT_GROUP_INFO_AUDIT;
                    }
                    else
                    {
                        cmd.CommandText = WEIGHT_GROUP_INFO;
                    }
                }

                for (int i = 0; i < arrayLength; ++i)
                {
                    parameterArray[i] = cmd.CreateParameter();
                }

                // Indexes 0 to 5 are the same for all four procedures. Only the slots from index 6
                // onward depend on the computation type, and they are filled in the branch below.
                parameterArray[0].ParameterName = getParameterString("carrAcctNum");
                parameterArray[0].Value = account;
                parameterArray[1].ParameterName = getParameterString("fleetNum");
                parameterArray[1].Value = flnbr;
                parameterArray[2].ParameterName = getParameterString("fleetMonth");
                parameterArray[2].Value = fltExpMonth;
                parameterArray[3].ParameterName = getParameterString("fleetCCYY");
                parameterArray[3].Value = fltExpYear;
                parameterArray[4].ParameterName = getParameterString("suppNum");
                parameterArray[4].Value = supNo;
                parameterArray[5].ParameterName = getParameterString("wgtGrpNbr");
                parameterArray[5].Value = wgtGrpNbr;

                // maxgrosswgtQ stays 0 if the first result set has no rows, and that 0 is then
                // given to every jurisdiction in the second set.
                int maxgrosswgtQ = 0;
                int jurWgt = -1;
                
                if (StringUtils.equalsIgnoreCaseOr(computationType,
                    FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    parameterArray[6].ParameterName = getParameterString("corUid");
                    parameterArray[6].Value = query.getCorUid();
                    parameterArray[7].ParameterName = getParameterString("OUT_SQLCODE");
                    parameterArray[7].Direction = ParameterDirection.Output;
                    parameterArray[7].DbType = System.Data.DbType.Int32;
                }
                else
                {
                    parameterArray[6].ParameterName = getParameterString("OUT_SQLCODE");
                    parameterArray[6].Value = jurWgt;
                    parameterArray[6].DbType = System.Data.DbType.Int32;
                    parameterArray[6].Direction = ParameterDirection.Output;
                }

                for (int i = 0; i < arrayLength; ++i)
                {
                    cmd.Parameters.Add(parameterArray[i]);
                }


                rs = cmd.ExecuteReader();

                // Several rows in the first result set each overwrite the value, so only the last
                // row's MAX_GROSS_WEIGHT_Q is kept.
                while (rs != null && rs.Read())
                {
                    maxgrosswgtQ = getIntValue(rs, "MAX_GROSS_WEIGHT_Q");
                    logger.Debug("getJurisWeightMap --> (WGT_GROUP_NBR : " + wgtGrpNbr +
                        "max_gross_weight_Q : " + maxgrosswgtQ + " )");
                }



                // The second result set lists jurisdictions, and each one starts with the group's
                // maximum gross weight. The third result set replaces these values afterwards, so
                // the order in which the sets are read matters.
                if (rs.NextResult())
                {
                    while (rs != null && rs.Read())
                    {
                        String jurName = rs.GetString(rs.GetOrdinal("JURIS"));
                        jurisWeightMap.setJurisWeight(jurName, maxgrosswgtQ);
                        logger.Debug("getJurisweightMap for max weight ==> jurName => " 
                            + jurName + " max_gross_wgt_q => " + maxgrosswgtQ );
                    }
                }




                // The third result set overrides the starting weight with a jurisdiction's
                // registered WEIGHT_Q, but only when that value is above zero. For example, with a
                // maximum of 80000, a third-set row A=60000 and a row B=0 leave A at 60000 and B
                // at 80000.
                if (rs.NextResult())
                {

                    while (rs != null && rs.Read())
                    {
                        String jurName = rs.GetString(rs.GetOrdinal("JURIS"));
                        // GetInt32 expects the WEIGHT_Q column to be an int and non-NULL. Any
                        // other value throws, and the method reports that as the wrapped
                        // Exception.
                        int regGrossWgtQ = rs.GetInt32(rs.GetOrdinal("WEIGHT_Q"));
                        
                        if (regGrossWgtQ > 0 && jurName != null)
                        {
                            // The jurisdiction's entry is removed before the new weight is set. A
                            // jurisdiction that appears only in the third set is still added.
                            jurisWeightMap.deleteFromMap(jurName);
                            jurisWeightMap.setJurisWeight(jurName, regGrossWgtQ);
                            logger.Debug("getJurisweightMap ==> jurName => " + jurName +
                                " wgt => " + regGrossWgtQ);
                        }
                    }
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
                // The wrapped message names WEIGHT_GROUP_INFO whichever of the four procedures was
                // actually run.
                throw new Exception("Exception while executing the query :: " + WEIGHT_GROUP_INFO);
            }
            finally
            {
                disConnect(rs, cmd, connection);
            }
            return jurisWeightMap;
        }
        #endregion
    }
}
