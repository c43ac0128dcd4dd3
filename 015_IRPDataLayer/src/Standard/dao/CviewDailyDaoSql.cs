/*
 * Reads registration data for a daily export. The caller passes account and fleet keys or a
 * run-date window; each method binds them as named parameters on a command built from one of the
 * SQL strings at the end of the class, runs it, and returns a DataSet or DTOs filled column by
 * column. Key lookups (mileage, weight, addresses, account status) go through a data adapter and
 * givePaged, while the window extracts stream rows through an IDataReader. Every public method
 * gets its own connection from the shared _daoImpl and closes it in finally, so calls share no
 * state and need no order. Failures are logged and rethrown wrapped in a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using System.Data.Common;


namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Implements CviewDailyDao on top of BasicDao, using the inherited _daoImpl and logger fields.
    /// _daoImpl supplies connections, commands, parameters, adapters and the typed column readers
    /// such as getStringValue and getDateTimeValue. This class itself holds only the SQL text and
    /// the mapping from result column names to DTO properties, so a column rename must be changed
    /// in both the SQL string and the matching reader call.
    /// </summary>
    public class CviewDailyDaoSql : BasicDao, CviewDailyDao
    {

        // This is the CONSTRUCTOR of CviewDailydaoSql class
        public CviewDailyDaoSql(IDao daoImpl)
        {
            // No null check is made here. A null daoImpl shows up later as a
            // NullReferenceException inside the first method's try block, where it is logged and
            // wrapped like any other database failure.
            _daoImpl = daoImpl;
            // Created once per instance for this type; every debug and fatal call in the methods
            // below goes through it.
            logger = new AppLogger(typeof(CviewDailyDaoSql));
            // Set only after _daoImpl and logger both have values.
            _isInitialized = true;
        }
        /// <summary>
        /// Returns the jurisdictions in the mileage table for one fleet and one expiry year and
        /// month, one row per matching record. Each row has IRP_JURISDICTION and a constant empty
        /// IRP_WEIGHT_CARRIED. Rows whose MLG_TYPE_IND is 'N' or whose MLG_PLAN_F is 'R' are
        /// dropped by the SQL.
        /// </summary>
        public DataSet getTrT0022_Milage(int accountNbr, int flNbr,
                           int flExpYy, int flExpMm)
        {
            logger.debug("Entering at CviewDailyDaoSql.getTrT0022_Milage()");

            // These start as null and are set inside try, so the finally block can tell how far
            // setup got. If getDatabaseConnection throws, conn stays null and nothing is closed.
            IDbDataAdapter da = null;
            // Created before try, so the method never returns null. When nothing matches, the
            // caller gets this DataSet with no data rows.
            DataSet dataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            int getTrT0022_Milage = 1;

            // Used only for the failure log, where SerializationUtil turns it into text. The keys
            // are the C# argument names, not the SQL parameter names.
            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            inputParameters.Add("accountNbr", accountNbr);
            inputParameters.Add("flNbr", flNbr);
            inputParameters.Add("flExpYy", flExpYy);
            inputParameters.Add("flExpMm", flExpMm);
         

            try
            {
                // Obtained from _daoImpl and typed only as IDbDataAdapter, so nothing in this
                // method names a concrete database provider.
                da = _daoImpl.CreateIDbDataAdapter();
                // The connection is obtained after the adapter. If this call throws, conn stays
                // null and the finally block closes nothing.
                conn = _daoImpl.getDatabaseConnection();
                // The command is built over conn with the GET_TRT0022_MILAGE text. Here it is used
                // to create the parameter slots, and the finally block disposes it.
                statement = _daoImpl.CreateIDbCommand(conn, GET_TRT0022_MILAGE);
                // The array size must equal the number of PopulateIDbDataParameter calls below.
                // index++ walks slots 0 to 3, so a fifth call would throw IndexOutOfRangeException
                // and a missing call would leave a slot unnamed.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 4);
                int index = 0;
                // Each name must match a placeholder in the SQL text: @ACCOUNT_NBR, @FL_NBR,
                // @FL_EXP_CCYY and @FL_EXP_MM. Renaming only one side breaks the binding.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_NBR", flNbr);
                // flExpYy is bound under FL_EXP_CCYY and compared as-is with the stored column, so
                // it must be in the same year form the table holds.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_CCYY", flExpYy);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_MM", flExpMm);
               


                if (getTrT0022_Milage == -1)
                {
                    getTrT0022_Milage = _daoImpl.givePagedCount(conn, parameter, GET_TRT0022_MILAGE);
                }

                // givePaged receives the connection, the filled parameter array, the SQL text,
                // zero and empty-string arguments and the local value, and returns the command the
                // adapter runs. The parameters reach the query through this call, not through
                // AddRange as in the reader-based methods.
                da.SelectCommand = _daoImpl.givePaged(conn, parameter, GET_TRT0022_MILAGE, 0, 0, string.Empty, string.Empty, getTrT0022_Milage);
                // Fill loads the result rows into dataSet. Callers should check Tables.Count and
                // Rows.Count before reading, as checkVehicleStatus does.
                da.Fill(dataSet);
            }

            catch (Exception e)
            {
                // The fatal entry records the serialized arguments and the message. The new
                // Exception keeps the original as InnerException, so callers only see the base
                // Exception type and must look at InnerException for the provider's own error.
                logger.fatal("Exception occured in CviewDailyDaoSql.getTrT0022_Milage()-Data[" +
                SerializationUtil.GiveStringOfParas(inputParameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ CviewDailyDaoSql.getTrT0022_Milage() @ " + e.Message, e);
            }
            finally
            {
                // Both calls are null-guarded because either object may be missing if an earlier
                // step threw. The connection is closed before the command is disposed.
                if (conn != null) conn.Close();
                if (statement != null) statement.Dispose();
            }

            logger.debug("Exiting from CviewDailyDaoSql.getTrT0022_Milage()");
            return dataSet;
        }

        /// <summary>
        /// Returns every column of the weight-group table for one account, fleet and group number.
        /// No expiry filter is applied, and the column set follows the table because the SQL uses
        /// SELECT *.
        /// </summary>
        public DataSet getTrT0022_WeightGrp(int accountNbr, int flNbr,
                           int wgtGrpNbr)
        {
            logger.debug("Entering at CviewDailyDaoSql.getTrT0022_WeightGrp()");

            IDbDataAdapter da = null;
            DataSet dataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            int getTrT0022_WeightGrp = 1;

            // Three entries, one per argument, used only in the failure log.
            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            inputParameters.Add("accountNbr", accountNbr);
            inputParameters.Add("flNbr", flNbr);
            inputParameters.Add("wgtGrpNbr", wgtGrpNbr);

            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                // Same sequence as getTrT0022_Milage: adapter, then connection, then command, so
                // an early failure leaves conn null for the finally block.
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, GET_TRT0022_WEIGHT_GROUP);
                // Three slots for ACCOUNT_NBR, FL_NBR and WGT_GROUP_NBR. The count must match the
                // placeholders in GET_TRT0022_WEIGHT_GROUP.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 3);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_NBR", flNbr);
                // wgtGrpNbr is compared with WGT_GROUP_NBR. Unlike getTrT0022_Milage, no fleet
                // expiry value is bound.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "WGT_GROUP_NBR", wgtGrpNbr);


                if (getTrT0022_WeightGrp == -1)
                {
                    getTrT0022_WeightGrp = _daoImpl.givePagedCount(conn, parameter, GET_TRT0022_WEIGHT_GROUP);
                }

                // Same givePaged path as the mileage lookup, with GET_TRT0022_WEIGHT_GROUP as the
                // text.
                da.SelectCommand = _daoImpl.givePaged(conn, parameter, GET_TRT0022_WEIGHT_GROUP, 0, 0, string.Empty, string.Empty, getTrT0022_WeightGrp);
                da.Fill(dataSet);
            }

            catch (Exception e)
            {
                // The logged inputs are accountNbr, flNbr and wgtGrpNbr, enough to rerun the query
                // by hand.
                logger.fatal("Exception occured in CviewDailyDaoSql.getTrT0022_WeightGrp()-Data[" +
                SerializationUtil.GiveStringOfParas(inputParameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ CviewDailyDaoSql.getTrT0022_WeightGrp() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (statement != null) statement.Dispose();
            }

            logger.debug("Exiting from CviewDailyDaoSql.getTrT0022_WeightGrp()");
            return dataSet;
        }

        /// <summary>
        /// Returns the weight rows for one account, fleet, weight group and jurisdiction. The SQL
        /// narrows them to the latest expiry year, then the latest month in that year, then the
        /// highest supplement number in that year and month. GET_TRT0022_WEIGHT shows a traced
        /// example.
        /// </summary>
        public DataSet getTrT0022_Weight(int accountNbr, int flNbr,
                           int wgtGrpNbr, string jur)
        {
            logger.debug("Entering at CviewDailyDaoSql.getTrT0022_Weight()");

            IDbDataAdapter da = null;
            DataSet dataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            int getTrT0022_Weight = 1;

            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            inputParameters.Add("accountNbr", accountNbr);
            inputParameters.Add("flNbr", flNbr);
            inputParameters.Add("wgtGrpNbr", wgtGrpNbr);
            // jur is the only string argument. It is logged and bound the same way as the numbers.
            inputParameters.Add("jur", jur);

            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, GET_TRT0022_WEIGHT);
                // Only four slots, although the SQL uses each placeholder several times. Every
                // subquery repeats @ACCOUNT_NBR, @FL_NBR, @WGT_GROUP_NBR and @JUR, and these four
                // named parameters serve all of them.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 4);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "WGT_GROUP_NBR", wgtGrpNbr);
                // The same jurisdiction value filters the outer row and all three MAX subqueries,
                // so rows come back only if that jurisdiction has weight data for the group.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "JUR", jur);


                if (getTrT0022_Weight == -1)
                {

                    getTrT0022_Weight = _daoImpl.givePagedCount(conn, parameter, GET_TRT0022_WEIGHT);
                }

                // No expiry is passed in, because GET_TRT0022_WEIGHT picks the latest period
                // itself through its subqueries.
                da.SelectCommand = _daoImpl.givePaged(conn, parameter, GET_TRT0022_WEIGHT, 0, 0, string.Empty, string.Empty, getTrT0022_Weight);
                da.Fill(dataSet);
            }

            catch (Exception e)
            {
                logger.fatal("Exception occured in CviewDailyDaoSql.getTrT0022_Weight()-Data[" +
                SerializationUtil.GiveStringOfParas(inputParameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ CviewDailyDaoSql.getTrT0022_Weight() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (statement != null) statement.Dispose();
            }

            logger.debug("Exiting from CviewDailyDaoSql.getTrT0022_Weight()");
            return dataSet;
        }

        // get Data o TR T0019 Address
        public DataSet getT0019Address(int accountNbr, int fltNbr, int fltExpyy, int fltExpmm, String appType)
        {
            // Returns the newest P and M fleet addresses for one account, fleet, expiry year and
            // application type. When appType is exactly "I", the expiry month is added as a
            // further filter. Otherwise fltExpmm is logged but takes no part in the query.
            logger.debug("Entering at CviewDailyDaoSql.getT0019Address()");
            IDbDataAdapter da = null;
            DataSet dataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            int getT0019Address = 1;

            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            inputParameters.Add("accountNbr", accountNbr);
            inputParameters.Add("fltNbr", fltNbr);
            inputParameters.Add("fltExpyy", fltExpyy);
            inputParameters.Add("fltExpmm", fltExpmm);
            inputParameters.Add("appType", appType);

            // The query starts as the static T0019Address, and input counts its four fixed
            // placeholders. Both can grow by one below.
            string query = T0019Address;
            int input = 4;
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                // This is C# string equality, which is ordinal and case-sensitive. "I" appends the
                // month clause and raises input to 5; "i", "P" or null leave four placeholders.
                // For "I" the parameters are CAN, FL_NBR, FL_EXP_CCYY, APP_TYPE_IND and FL_EXP_MM,
                // in that order.
                if (appType == "I")
                {
                    // The clause goes after the closing parenthesis of the ADDR_SRVC_TS subquery,
                    // so it filters the outer ADDR rows only. The leading space separates it from
                    // that parenthesis.
                    query = query + " AND ADDR.FL_EXP_MM = @FL_EXP_MM";
                    // Keeps the parameter count equal to the number of placeholders in the
                    // extended text.
                    ++input;
                }
                // The connection is obtained only after the query text is final, so the command
                // below is built from the finished string.
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, query);
                // Sized from input, 4 or 5. The same appType test guards the fifth populate call,
                // so the slot count and the number of calls always agree.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, input);
                int index = 0;
                // accountNbr is bound as CAN because T0019Address filters ADDR.CAN = @CAN. The
                // fleet address query T0021Address names the same value ACCOUNT_NBR.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "CAN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_CCYY", fltExpyy);
                // appType is bound for every value, so the SQL always filters APP_TYPE_IND by it,
                // even when no month clause is added.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "APP_TYPE_IND", appType);
                if (appType == "I")
                {
                    // Fills slot 4, which exists only when the array was created with five slots.
                    _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_MM", fltExpmm);

                }

                if (getT0019Address == -1)
                {
                    getT0019Address = _daoImpl.givePagedCount(conn, parameter, query);
                }

                // query, not T0019Address, goes to givePaged, so the appended month clause takes
                // effect.
                da.SelectCommand = _daoImpl.givePaged(conn, parameter, query, 0, 0, string.Empty, string.Empty, getT0019Address);
                da.Fill(dataSet);
            }

            catch (Exception e)
            {
                logger.fatal("Exception occured in CviewDailyDaoSql.getT0019Address()-Data[" +
                SerializationUtil.GiveStringOfParas(inputParameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ CviewDailyDaoSql.getT0019Address() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (statement != null) statement.Dispose();
            }

            logger.debug("Exiting from CviewDailyDaoSql.getT0019Address()");
            return dataSet;
        }

        /// <summary>
        /// Checks whether a carrier, given by USDOT number, has a vehicle whose latest registration
        /// has status SUS or SUP with a status date between fromDt and toDt inclusive. Returns null
        /// when nothing matches. Otherwise returns a two-element array: the first column's text,
        /// and the formatted date from the first row.
        /// </summary>
        public string[] checkVehicleStatus(string usdotNumber, DateTime fromDt, DateTime toDt)
        {
            logger.debug("Entering at CviewDailyDaoSql.checkVehicleStatus()");

            IDbDataAdapter da = null;
            DataSet dataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            int checkVehicleStatus = 1;
            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            inputParameters.Add("usdotNumber", usdotNumber);
            inputParameters.Add("fromDt", fromDt);
            inputParameters.Add("toDt", toDt);

            // Stays null unless a row is found, and that null is what the caller receives for no
            // match.
            string[] tempArrr = null;
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, CHECKVEHICLESTATUS);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 3);
                int index = 0;
                // usdotNumber is bound as a string against the registration's USDOT_NBR. fromDt
                // and toDt are bound as DateTime values for the inclusive BETWEEN on
                // REG_STATUS_DT.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "USDOT_NBR", usdotNumber);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FROM_DT", fromDt);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "TO_DT", toDt);

                if (checkVehicleStatus == -1)
                {

                    checkVehicleStatus = _daoImpl.givePagedCount(conn, parameter, CHECKVEHICLESTATUS);
                }

                da.SelectCommand = _daoImpl.givePaged(conn, parameter, CHECKVEHICLESTATUS, 0, 0, string.Empty, string.Empty, checkVehicleStatus);
                // The data set is only a carrier for this check and never leaves the method; the
                // caller gets a string array.
                da.Fill(dataSet);

                // All three checks must pass before indexing. A query with no match gives no rows,
                // and the method goes on to return null.
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    tempArrr = new string[2];
                    // Column 0 is the literal 'OOS' that CHECKVEHICLESTATUS selects, read by
                    // position.
                    tempArrr[0] = dataSet.Tables[0].Rows[0][0].ToString();
                    // Column 1 is COALESCE(REG_STATUS_DT, last_upd_ts). It is turned into text,
                    // parsed back with Convert.ToDateTime and formatted by
                    // StringUtil.DateTimeToString; the ToString and the parse both use the current
                    // culture. Only row 0 is read, and the SQL has no ORDER BY, so with several
                    // matching vehicles the row order decides which date is returned.
                    tempArrr[1] = StringUtil.DateTimeToString(Convert.ToDateTime(dataSet.Tables[0].Rows[0][1].ToString().ToString()));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in CviewDailyDaoSql.checkVehicleStatus()-Data[" +
                SerializationUtil.GiveStringOfParas(inputParameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ CviewDailyDaoSql.checkVehicleStatus() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (statement != null) statement.Dispose();
            }

            logger.debug("Exiting from CviewDailyDaoSql.checkVehicleStatus()");
            // null when no row matched. Callers must test for it before reading either element.
            return tempArrr;
        }

        // get Client Address
        public DataSet getClientAddress(int accountNbr)
        {
            // Returns the newest P and M addresses of a client account from the client address
            // table, one row per address type when UID1 values are distinct. No fleet or expiry is
            // involved.
            logger.debug("Entering at CviewDailyDaoSql.getClientAddress()");
            IDbDataAdapter da = null;
            DataSet dataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            int getClientAddress = 1;

            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            inputParameters.Add("accountNbr", accountNbr);

            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                // clientAddress filters A.CAN = @ACCOUNT_NBR, so the single parameter is named
                // ACCOUNT_NBR even though it is matched against CAN.
                statement = _daoImpl.CreateIDbCommand(conn, clientAddress);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "ACCOUNT_NBR", accountNbr);

                if (getClientAddress == -1)
                {

                    getClientAddress = _daoImpl.givePagedCount(conn, parameter, clientAddress);
                }

                // Same givePaged path as the other lookups; the one-slot parameter array is passed
                // whole.
                da.SelectCommand = _daoImpl.givePaged(conn, parameter, clientAddress, 0, 0,string.Empty, string.Empty, getClientAddress);

                da.Fill(dataSet);
            }

            catch (Exception e)
            {
                logger.fatal("Exception occured in CviewDailyDaoSql.getClientAddress()-Data[" +
                SerializationUtil.GiveStringOfParas(inputParameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ CviewDailyDaoSql.getClientAddress() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (statement != null) statement.Dispose();
            }

            logger.debug("Exiting from CviewDailyDaoSql.getClientAddress()");
            return dataSet;


        }


        // get fleet Address
        public DataSet getFleetAddress(int accountNbr, int fltNbr, int fltExpyy,int fltExpmm)
        {
            // Returns the newest P and M addresses for one fleet and an exact expiry year and
            // month, for application type 'I' only, with a county name looked up as well. Unlike
            // getT0019Address, the month is always a filter and the application type is fixed in
            // the SQL, not passed in.
            logger.debug("Entering at CviewDailyDaoSql.getFleetAddress()");
            IDbDataAdapter da = null;
            DataSet dataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            int getFleetAddress = 1;

            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            inputParameters.Add("accountNbr", accountNbr);
            inputParameters.Add("fltNbr", fltNbr);
            inputParameters.Add("fltExpyy", fltExpyy);
            inputParameters.Add("fltExpmm", fltExpmm);

            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                // T0021Address has four placeholders, matched by the four slots and populate calls
                // that follow.
                statement = _daoImpl.CreateIDbCommand(conn, T0021Address);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 4);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_CCYY", fltExpyy);
                // fltExpmm is always bound here, because T0021Address always filters
                // ADDR.FL_EXP_MM.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_MM", fltExpmm);

                if (getFleetAddress == -1)
                {

                    getFleetAddress = _daoImpl.givePagedCount(conn, parameter, T0021Address);
                }

                // Same givePaged path as the other lookups, with T0021Address as the text.
                da.SelectCommand = _daoImpl.givePaged(conn, parameter, T0021Address, 0, 0, string.Empty, string.Empty, getFleetAddress);
                da.Fill(dataSet);
            }

            catch (Exception e)
            {
                logger.fatal("Exception occured in CviewDailyDaoSql.getFleetAddress()-Data[" +
                SerializationUtil.GiveStringOfParas(inputParameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ CviewDailyDaoSql.getFleetAddress() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (statement != null) statement.Dispose();
            }

            logger.debug("Exiting from CviewDailyDaoSql.getFleetAddress()");
            return dataSet;


        }

        // get Client Account status
        public DataSet getClientAccountStatus(int accountNbr)
        {
            // Returns the account status of one IRP account, joined with the client's newest
            // client row. The columns are CLIENT_LAST_UPD_TS, CLIENT_STATUS, AC_STAT_IND and
            // IrpAccStatusDate, and callers reading by name must use these aliases.
            logger.debug("Entering at CviewDailyDaoSql.getClientAccountStatus()");
            IDbDataAdapter da = null;
            DataSet dataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            int getClientAccountStatus = 1;

            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            inputParameters.Add("accountNbr", accountNbr);

            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                // clientAccountStatus matches the IRP client's ACCOUNT_NBR against the argument.
                statement = _daoImpl.CreateIDbCommand(conn, clientAccountStatus);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "ACCOUNT_NBR", accountNbr);

                if (getClientAccountStatus == -1)
                {

                    getClientAccountStatus = _daoImpl.givePagedCount(conn, parameter, clientAccountStatus);
                }

                // Same givePaged path as the other single-key lookups.
                da.SelectCommand = _daoImpl.givePaged(conn, parameter, clientAccountStatus, 0, 0, string.Empty, string.Empty, getClientAccountStatus);
                da.Fill(dataSet);
            }

            catch (Exception e)
            {
                logger.fatal("Exception occured in CviewDailyDaoSql.getClientAccountStatus()-Data[" +
                SerializationUtil.GiveStringOfParas(inputParameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ CviewDailyDaoSql.getClientAccountStatus() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (statement != null) statement.Dispose();
            }

            logger.debug("Exiting from CviewDailyDaoSql.getClientAccountStatus()");
            return dataSet;


        }

        // get IFTA account status
        public DataSet getClientIFTAAccountStatus(int accountNbr)
        {
            // Same shape as getClientAccountStatus, but reads the IFTA client table matched by CAN
            // and names the date column IFTAAccStatusDate. Code reading both results cannot use
            // one column name for the date.
            logger.debug("Entering at CviewDailyDaoSql.getClientIFTAAccountStatus()");
            IDbDataAdapter da = null;
            DataSet dataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            int getClientIFTAAccountStatus = 1;

            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            inputParameters.Add("accountNbr", accountNbr);

            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                // clientIftaAccountStatus takes the IFTA client table from the IftaSCHEMA_TRANS
                // schema and the client table from SCHEMA_TRANS.
                statement = _daoImpl.CreateIDbCommand(conn, clientIftaAccountStatus);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "ACCOUNT_NBR", accountNbr);

                if (getClientIFTAAccountStatus == -1)
                {

                    getClientIFTAAccountStatus = _daoImpl.givePagedCount(conn, parameter, clientIftaAccountStatus);
                }

                da.SelectCommand = _daoImpl.givePaged(conn, parameter, clientIftaAccountStatus, 0, 0, string.Empty, string.Empty, getClientIFTAAccountStatus);
                da.Fill(dataSet);
            }

            catch (Exception e)
            {
                logger.fatal("Exception occured in CviewDailyDaoSql.getClientIFTAAccountStatus()-Data[" +
                SerializationUtil.GiveStringOfParas(inputParameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ CviewDailyDaoSql.getClientIFTAAccountStatus() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (statement != null) statement.Dispose();
            }

            logger.debug("Exiting from CviewDailyDaoSql.getClientIFTAAccountStatus()");
            return dataSet;


        }

        /// <summary>
        /// Lists IRP accounts with a change inside the run-date window, one DTO per distinct row of
        /// SQL_T0020, ordered by account number. Returns an empty array, not null, when nothing
        /// qualifies.
        /// </summary>
        public CViewXMLDailyDto[] getTrT0020givenRunDateFromTo(DateTime runDateFrom, DateTime runDateTo)
        {
            logger.debug("Entering at CviewDailyDaoSql.getTrT0020givenRunDateFromTo()");
            IDataReader dataReader = null;
            List<CViewXMLDailyDto> list = new List<CViewXMLDailyDto>();
            IDbConnection conn = null;
            IDbCommand statement = null;

            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            inputParameters.Add("runDateFrom", runDateFrom);
            inputParameters.Add("runDateTo", runDateTo);
            try
            {
                // Connection first, then the command over it; the reader-based methods create no
                // adapter.
                conn = _daoImpl.getDatabaseConnection();
                // SQL_T0020 joins each account's newest client and business-client rows (highest
                // UID1 per CAN) with its IRP client row. It keeps the account when any of these
                // falls in the window: an IRP client update; a client update that changed
                // CLIENT_STATUS from its last value before DATE1, on an active account holding an
                // 'I' fleet expiring this month or later; an 'I' fleet update; an 'I' fleet
                // address update; a SUP or SUS registration status date; a C, R or P supplement
                // payment; or a qualifying vehicle registration or temporary-authority update.
                statement = _daoImpl.CreateIDbCommand(conn, SQL_T0020);
                // Some tests in SQL_T0020 cast DATE1 and DATE2 to DATE, which drops their time of
                // day, while others compare full timestamps. The two kinds of test can therefore
                // disagree for values near the ends of the window.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 2);
                int index = 0;
                // DATE1 is the window start and DATE2 its end. SQL_T0020 reuses both names many
                // times, so these two parameters serve every occurrence.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "DATE1", runDateFrom);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "DATE2", runDateTo);
                // Reader-based methods attach the filled array to the command with AddRange before
                // running it. The adapter-based lookups above pass the array to givePaged instead.
                _daoImpl.AddRange(statement, parameter);

                // ExecuteReader runs the command from CreateIDbCommand directly, with no givePaged
                // step in between, so every row of the result is read.
                dataReader = statement.ExecuteReader();
                // One DTO per row. DISTINCT in SQL_T0020 removes exact duplicate rows, and nothing
                // here merges rows further.
                while (dataReader.Read())
                {
                    CViewXMLDailyDto vhtRec = new CViewXMLDailyDto();
                    // The account number arrives under the alias CarrierAccountNumber and is read
                    // as a string. The client's CAN is read separately as an integer below.
                    vhtRec.CarrierAccountNumber = _daoImpl.getStringValue(dataReader, "CarrierAccountNumber");
                    vhtRec.IrpAccountStatus = _daoImpl.getStringValue(dataReader, "IrpAccountStatus");
                    // The alias IrpAccStatusDate feeds AccountStatusEffDate. Reader calls must use
                    // the SQL alias, not the property name.
                    vhtRec.AccountStatusEffDate = _daoImpl.getDateTimeValue(dataReader, "IrpAccStatusDate");
                    vhtRec.IrpAccLastUpdatdDate = _daoImpl.getDateTimeValue(dataReader, "IrpAccLastUpdatdDate");
                    vhtRec.AccountUsDotNumber = _daoImpl.getIntValue(dataReader, "AccountUsDotNumber");
                    vhtRec.AccountName = _daoImpl.getStringValue(dataReader, "AccountName");
                    // CLIENT_STATUS has no alias in SQL_T0020, so it keeps the table column name.
                    vhtRec.ClientStatus = _daoImpl.getStringValue(dataReader, "CLIENT_STATUS");
                    vhtRec.ClientLastUpdts = _daoImpl.getDateTimeValue(dataReader, "CLIENT_LAST_UPD_TS");
                    vhtRec.CAN = _daoImpl.getIntValue(dataReader, "CAN");
                    vhtRec.DBAName = _daoImpl.getStringValue(dataReader, "DBAName");
                    list.Add(vhtRec);
                }//end of while
            }//end of try
            catch (Exception e)
            {
                // Records the window through inputParameters. The List-returning methods further
                // down log only the message.
                logger.fatal("Exception occured in CviewDailyDaoSql.getTrT0020givenRunDateFromTo()-Data[" +
                SerializationUtil.GiveStringOfParas(inputParameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ CviewDailyDaoSql.getTrT0020givenRunDateFromTo() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (statement != null) statement.Dispose();
            }

            logger.debug("Exiting from CviewDailyDaoSql.getTrT0020givenRunDateFromTo()");
            // ToArray copies the list, so with no rows the caller gets an empty array.
            return list.ToArray();
        }

        /// <summary>
        /// Fetches one vehicle registration by account, fleet, expiry year and month, supplement
        /// number, vehicle id and registration id. Returns a DTO filled from the first matching
        /// row, or null when none match.
        /// </summary>
        public CViewXMLDailyDto getT0022ByRegInfo(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr, int vehId, int regId)
        {
            logger.debug("Entering CviewDailyDaoSql.getT0022ByRegInfo");
            IDbConnection conn = null;
            IDbCommand statement = null;
            IDataReader rs = null;
            CViewXMLDailyDto dao = null;
            DateTime cabCardIssueDt;
            DateTime paymentDate = DateTime.MinValue;
            try
            {
                cabCardIssueDt = DateTime.Now;
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, GET_T0022_BY_REG_INFO);
                // Seven slots for the seven placeholders in GET_T0022_BY_REG_INFO. The short
                // arguments are passed as they are.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 7);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "FL_EXP_MM", flExpMm);
                // supNbr filters the supplement's SUP_NBR, while vehId and regId filter the
                // registration row. Together with the fleet keys they narrow the join to one
                // registration within one supplement, as far as those keys are unique.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "VEH_ID", vehId);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "REG_ID", regId);
                _daoImpl.AddRange(statement, parameter);
                rs = statement.ExecuteReader();
                // if, not while: only the first row is mapped and any further rows are ignored.
                // The reader is disposed in finally.
                if (rs.Read())
                {
                    // commonT0022RsToDto creates the DTO and fills the shared columns. The lines
                    // below add columns that GET_T0022_BY_REG_INFO selects but the shared mapper
                    // does not read, so they must run after it has returned the object.
                    dao = commonT0022RsToDto(rs);
                    // The supplement's CREATE_TS, type, invoice date and the vehicle-supplement
                    // service type are specific to this lookup and the daily lists.
                    dao.SupCreateTs = _daoImpl.getDateTimeValue(rs, "SUP_CREATE_TS");
                    dao.SuppTypeInd = _daoImpl.getStringValue(rs, "SUP_TYPE");
                    dao.InvoiceDate = _daoImpl.getDateTimeValue(rs, "INVOICE_DATE");
                    dao.ServiceTypeInd = _daoImpl.getStringValue(rs, "VEH_SRVC_TYPE");
                    // The TEAR fields come from the registration's temporary-authority number and
                    // its issue, effective and expiry dates, renamed in the SQL.
                    dao.TearNbr = _daoImpl.getStringValue(rs, "TEAR_NUMBER");
                    dao.TearIssueDt = _daoImpl.getDateTimeValue(rs, "TEAR_ISSUE_DATE");
                    dao.TearEffectiveDt = _daoImpl.getDateTimeValue(rs, "TEAR_EFF_DATE");
                    dao.TearExpiryDt = _daoImpl.getDateTimeValue(rs, "TEAR_EXP_DATE");
                    // CabCardIssueDt comes from the registration row's CAB_CARD_ISSUE_DT column.
                    dao.CabCardIssueDt = _daoImpl.getDateTimeValue(rs, "CAB_CARD_ISSUE_DT");
                    dao.FleetDBAName = _daoImpl.getStringValue(rs, "FleetDBAName");
                    // AccountName and FleetDBAName come from the fleet's REGISTRANT_NAME and
                    // FL_DBA_NAME through the aliases in GET_T0022_BY_REG_INFO.
                    dao.AccountName = _daoImpl.getStringValue(rs, "AccountName"); 
                    // LICENSE_NO is the fleet TIN left-padded with zeros to nine characters by
                    // RIGHT('000000000' + ..., 9). For example, a TIN of 12345 arrives as
                    // "000012345".
                    dao.TIN = _daoImpl.getStringValue(rs, "LICENSE_NO");
                     dao.RegSttusDt = _daoImpl.getDateTimeValue(rs, "REG_STATUS_DT");
                   
                }
            }//end of try
            catch (Exception e)
            {
                // This failure log records only the exception, not the seven arguments.
                logger.fatal("Exception in  CViewXMLDaoDb2sp.getT0022ByRegInfo()- Exception :input: ", e);
                throw new Exception("SQLException : CViewXMLDaoDb2sp.getT0022ByRegInfo() : " + e.Message, e);
            }
            finally
            {
                // The reader is disposed first, then the command, then the connection is closed,
                // each only if it was created.
                if (rs != null) rs.Dispose();
                if (statement != null) statement.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting CViewXMLDaoDb2sp.getT0022ByRegInfo()");
            // null when rs.Read() found no row.
            return dao;
        } // end of getT0022ByRegInfo method

        /// <summary>
        /// Copies the columns shared by the registration lookup from the reader's current row into
        /// a new DTO. The caller must already have called Read and got true, because every value
        /// comes from the row the reader is on.
        /// </summary>
        private CViewXMLDailyDto commonT0022RsToDto(IDataReader rs)
        {
            logger.debug("Entering CViewXMLDaoDb2sp.commonT0022RsToDto()");
            CViewXMLDailyDto cViewXMLDto = new CViewXMLDailyDto();
            try
            {
              
         
                // CARRIER_ACCT_NBR is the fleet's ACCOUNT_NBR under an alias, stored as an int in
                // IrpAccountNumber.
                cViewXMLDto.IrpAccountNumber = _daoImpl.getIntValue(rs, "CARRIER_ACCT_NBR");
                // Expiry year, month, day and fleet number are read as short, the same type
                // getT0022ByRegInfo takes for its key arguments.
                cViewXMLDto.FleetExpireYear = _daoImpl.getShortValue(rs, "FLT_EXP_CCYY");
                cViewXMLDto.FleetExpireMonth = _daoImpl.getShortValue(rs, "FLT_EXP_MM");
                cViewXMLDto.FleetExpireDay = _daoImpl.getShortValue(rs, "FLT_EXP_DAY");
                cViewXMLDto.FleetNumber = _daoImpl.getShortValue(rs, "FLT_NBR");
                // IRP_CARRIER_ID_NUMBER, the fleet's USDOT_NBR, is read here as a string and read
                // again below as an int into USDOTNo.
                cViewXMLDto.IrpCarrierIDNumber = _daoImpl.getStringValue(rs, "IRP_CARRIER_ID_NUMBER");
                cViewXMLDto.SuppNbr = _daoImpl.getIntValue(rs, "SUPP_NBR");
                cViewXMLDto.PaymentDate = _daoImpl.getDateTimeValue(rs, "PAYMENT_DATE");
                cViewXMLDto.VehId = _daoImpl.getIntValue(rs, "VEH_ID");
                cViewXMLDto.VehServiceTS = _daoImpl.getDateTimeValue(rs, "VEH_SERVICE_TS");
                // WEIGHT_GROUP_NBR is read as an int here, while the daily list mappers read the
                // same column as a short.
                cViewXMLDto.WgtgroupNo = _daoImpl.getIntValue(rs, "WEIGHT_GROUP_NBR");
                cViewXMLDto.DeleteReasonInd = _daoImpl.getStringValue(rs, "DELETE_REASON_I");
                cViewXMLDto.PlateNbr = _daoImpl.getStringValue(rs, "LICENSE_PLATE_NUMBER");
                cViewXMLDto.UnitNbr = _daoImpl.getStringValue(rs, "UNIT_NUMBER");
                // OPERATOR_NAME is the registration's OWNER_NAME under an alias.
                cViewXMLDto.LessorNm = _daoImpl.getStringValue(rs, "OPERATOR_NAME");
                cViewXMLDto.USDOTNo = (_daoImpl.getIntValue(rs, "IRP_CARRIER_ID_NUMBER"));
                cViewXMLDto.TitleNo = _daoImpl.getStringValue(rs, "TITLE_NUMBER");
                cViewXMLDto.TitleJur = _daoImpl.getStringValue(rs, "TITLE_JURISDICTION");
                // GVW is the registration's GROSS_WGT_LBS.
                cViewXMLDto.GrossWgtQ = _daoImpl.getIntValue(rs, "GVW");
                cViewXMLDto.RegStautsCd = _daoImpl.getStringValue(rs, "REG_STATUS_CD");
                cViewXMLDto.VIN = _daoImpl.getStringValue(rs, "VIN");
                cViewXMLDto.ModelYear = _daoImpl.getStringValue(rs, "MODEL_YEAR");
                cViewXMLDto.ModelMakeInd = _daoImpl.getStringValue(rs, "MAKE");
                // MTYPE is the vehicle's BODY_STYLE_IND, the column the SQL limits to power-unit
                // and trailer body types.
                cViewXMLDto.BodyStyleInd = _daoImpl.getStringValue(rs, "MTYPE");
                cViewXMLDto.ModelFuelTypeInd = _daoImpl.getStringValue(rs, "FUEL");
                cViewXMLDto.UnladenWgt = _daoImpl.getIntValue(rs, "UNLADEN_WEIGHT");
                cViewXMLDto.Axles = _daoImpl.getShortValue(rs, "NUMBER_OF_AXLES");
                cViewXMLDto.CombinedAxles = _daoImpl.getShortValue(rs, "COMBINED_AXLES");
                cViewXMLDto.Seats = _daoImpl.getShortValue(rs, "SEATS");
                cViewXMLDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                // SAFETY_CARRIER is the registration row's USDOT_NBR, a separate column from the
                // fleet's USDOT_NBR read above.
                cViewXMLDto.SafetyCarrier = _daoImpl.getIntValue(rs, "SAFETY_CARRIER");
                cViewXMLDto.ClientStatus = _daoImpl.getStringValue(rs, "CLIENT_STATUS");
                cViewXMLDto.ClientLastUpdts = _daoImpl.getDateTimeValue(rs, "CLIENT_LAST_UPD_TS");
                // AC_STAT_IND and AC_STAT_EFF_DT come from the IRP client table; CLIENT_STATUS and
                // CLIENT_LAST_UPD_TS come from the newest client row.
                cViewXMLDto.IrpAccountStatus = _daoImpl.getStringValue(rs, "AC_STAT_IND");
                cViewXMLDto.AccountStatusEffDate = _daoImpl.getDateTimeValue(rs, "AC_STAT_EFF_DT");
                cViewXMLDto.FleetStatus = _daoImpl.getStringValue(rs, "FLEETSTATUS");
                cViewXMLDto.FleetStatusDate = _daoImpl.getDateTimeValue(rs, "FL_STATUS_EFF_DT");
                // VEH_STATUS_IND comes from the fleet-vehicle link table, and DELETE_DT from the
                // vehicle-supplement table.
                cViewXMLDto.FlvehStatus = _daoImpl.getStringValue(rs, "VEH_STATUS_IND");
                cViewXMLDto.VehDeleteDate = _daoImpl.getDateTimeValue(rs, "DELETE_DT");
                cViewXMLDto.RegEffDt = _daoImpl.getDateTimeValue(rs, "REG_EFF_DT");
                // REGISTRATION_START_DATE is the supplement's SUP_EFF_DT.
                cViewXMLDto.RegistrationStartDate = _daoImpl.getDateTimeValue(rs, "REGISTRATION_START_DATE");
                cViewXMLDto.FleetType = _daoImpl.getStringValue(rs, "FLT_TYPE");

            }
            catch (Exception e)
            {

                // Rethrows to getT0022ByRegInfo, whose own catch logs and wraps it.
                throw e;
            }
            logger.debug("exiting CViewXMLDaoDb2sp.commonT0022RsToDto()");
            // The returned DTO holds only the shared fields; the caller adds the supplement and
            // TEAR fields.
            return cViewXMLDto;
        }

        /// <summary>
        /// Lists IRP fleets of type 'I' that expire this month or later and had a change in the
        /// run-date window. Returns one DTO per distinct fleet row of SQL_T0021, ordered by
        /// account, fleet and expiry year, as a List that is empty when nothing matches.
        /// </summary>
        public List<CViewXMLDailyDto> getTrT0021givenRunDateFromTo(DateTime runDateFrom, DateTime runDateTo)
        {
            logger.debug("Entering CViewXMLBaseLineDaoSql.getTrT0021givenRunDateFromTo()");
            List<CViewXMLDailyDto> list = new List<CViewXMLDailyDto>();
            IDbConnection conn = null;
            IDbCommand statement = null;
            IDataReader dataReader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // SQL_T0021 runs directly through the reader, with the window bound once by name
                // and reused throughout the text.
                statement = _daoImpl.CreateIDbCommand(conn, SQL_T0021);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 2);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "DATE1", runDateFrom);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "DATE2", runDateTo);
                _daoImpl.AddRange(statement, parameter);
                dataReader = statement.ExecuteReader();
                // Each row carries fleet-level fields only; no vehicle or registration columns are
                // read.
                while (dataReader.Read())
                {
                    CViewXMLDailyDto cViewXMLDailyDto = new CViewXMLDailyDto();
                    // The aliases read here, such as CarrierAccountNumber, FleetNumber and
                    // FleetExpireYear, are set in SQL_T0021 and must stay in step with it.
                    cViewXMLDailyDto.CarrierAccountNumber = _daoImpl.getStringValue(dataReader, "CarrierAccountNumber");
                    cViewXMLDailyDto.AccountUsDotNumber = _daoImpl.getIntValue(dataReader, "AccountUsDotNumber");
                    cViewXMLDailyDto.FleetStatus = _daoImpl.getStringValue(dataReader, "FleetStatus");
                    cViewXMLDailyDto.FleetNumber = _daoImpl.getShortValue(dataReader, "FleetNumber");
                    cViewXMLDailyDto.FleetExpireYear = _daoImpl.getShortValue(dataReader, "FleetExpireYear");
                    cViewXMLDailyDto.FleetExpireMonth = _daoImpl.getShortValue(dataReader, "FleetExpireMonth");
                    cViewXMLDailyDto.FleetExpireDay = _daoImpl.getShortValue(dataReader, "FleetExpireDay");
                    cViewXMLDailyDto.AccountName = _daoImpl.getStringValue(dataReader, "AccountName");
                    cViewXMLDailyDto.FleetDBAName = _daoImpl.getStringValue(dataReader, "FleetDBAName");
                    cViewXMLDailyDto.FleetStatusDate = _daoImpl.getDateTimeValue(dataReader, "FleetStatusDate");
                    cViewXMLDailyDto.FleetUpdateDate = _daoImpl.getDateTimeValue(dataReader, "FleetUpdateDate");
                    // The FleetEffectiveDate alias carries the fleet's FL_EFF_DT into
                    // FleetEffDate.
                    cViewXMLDailyDto.FleetEffDate = _daoImpl.getDateTimeValue(dataReader, "FleetEffectiveDate");
                    // FLT_TYPE is the fleet's FL_CARRIER_TYPE_IND.
                    cViewXMLDailyDto.FleetType = _daoImpl.getStringValue(dataReader, "FLT_TYPE");
                    list.Add(cViewXMLDailyDto);
                }//end of while
            }//end of try
            catch (Exception e)
            {
                // Only the message is logged here, not the window.
                logger.fatal("Exception in CViewXMLBaseLineDaoSql.getTrT0021givenRunDateFromTo():" + e.Message);
                throw new Exception("Exception in CViewXMLBaseLineDaoSql.getTrT0021givenRunDateFromTo():" + e.Message, e);
            }
            finally
            {
                // Disposes the command, closes the reader, then closes the connection; each guard
                // skips objects never created.
                if (statement != null) statement.Dispose();
                if (dataReader != null) dataReader.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting CViewXMLBaseLineDaoSql.getTrT0021givenRunDateFromTo()");
            return list;
        }

        /// <summary>
        /// Lists vehicle registrations on current IRP fleets of type 'I' with activity in the
        /// run-date window. Each row uses the newest qualifying supplement for that vehicle and
        /// fleet period, and becomes a DTO with fleet, supplement, account, registration and
        /// vehicle fields.
        /// </summary>
        public List<CViewXMLDailyDto> getT0022ForCview(DateTime runDateFrom, DateTime runDateTo)
        {
            logger.debug("Entering CViewXMLBaseLineDaoSql.getT0022ForCview()");
            List<CViewXMLDailyDto> list = new List<CViewXMLDailyDto>();
            IDbConnection conn = null;
            IDbCommand statement = null;
            IDataReader dataReader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // All rows of SQL_T0022_DAILY are read into the list before the connection closes
                // in finally.
                statement = _daoImpl.CreateIDbCommand(conn, SQL_T0022_DAILY);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 2);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "DATE1", runDateFrom);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "DATE2", runDateTo);
                _daoImpl.AddRange(statement, parameter);
                dataReader = statement.ExecuteReader();
                while (dataReader.Read())
                {
                    CViewXMLDailyDto cViewXMLDailyDto = new CViewXMLDailyDto();
                    // The column names are the aliases SQL_T0022_DAILY shares with
                    // GET_T0022_BY_REG_INFO. The mapping is written out in full here instead of
                    // going through commonT0022RsToDto.
                    cViewXMLDailyDto.IrpAccountNumber = _daoImpl.getIntValue(dataReader, "CARRIER_ACCT_NBR");
                    cViewXMLDailyDto.FleetExpireYear = _daoImpl.getShortValue(dataReader, "FLT_EXP_CCYY");
                    cViewXMLDailyDto.FleetExpireMonth = _daoImpl.getShortValue(dataReader, "FLT_EXP_MM");
                    cViewXMLDailyDto.FleetExpireDay = _daoImpl.getShortValue(dataReader, "FLT_EXP_DAY");
                    cViewXMLDailyDto.FleetNumber = _daoImpl.getShortValue(dataReader, "FLT_NBR");
                    cViewXMLDailyDto.FleetStatus = _daoImpl.getStringValue(dataReader, "FLEETSTATUS");
                    cViewXMLDailyDto.FleetStatusDate = _daoImpl.getDateTimeValue(dataReader, "FL_STATUS_EFF_DT");
                    cViewXMLDailyDto.IrpCarrierIDNumber = _daoImpl.getStringValue(dataReader, "IRP_CARRIER_ID_NUMBER");
                    cViewXMLDailyDto.VehId = _daoImpl.getIntValue(dataReader, "VEH_ID");
                    cViewXMLDailyDto.IrpAccountStatus = _daoImpl.getStringValue(dataReader, "AC_STAT_IND");
                    cViewXMLDailyDto.PaymentDate = _daoImpl.getDateTimeValue(dataReader, "PAYMENT_DATE");
                    cViewXMLDailyDto.ClientStatus = _daoImpl.getStringValue(dataReader, "CLIENT_STATUS");
                    cViewXMLDailyDto.PlateNbr = _daoImpl.getStringValue(dataReader, "LICENSE_PLATE_NUMBER");
                    cViewXMLDailyDto.UnitNbr = _daoImpl.getStringValue(dataReader, "UNIT_NUMBER");
                    cViewXMLDailyDto.LessorNm = _daoImpl.getStringValue(dataReader, "OPERATOR_NAME");
                    cViewXMLDailyDto.TitleNo = _daoImpl.getStringValue(dataReader, "TITLE_NUMBER");
                    cViewXMLDailyDto.TitleJur = _daoImpl.getStringValue(dataReader, "TITLE_JURISDICTION");
                    // WEIGHT_GROUP_NBR is read as short here, while commonT0022RsToDto reads it as
                    // int.
                    cViewXMLDailyDto.WgtgroupNo = _daoImpl.getShortValue(dataReader, "WEIGHT_GROUP_NBR");
                    cViewXMLDailyDto.GrossWgtQ = _daoImpl.getIntValue(dataReader, "GVW");
                    cViewXMLDailyDto.LastUpdTs = _daoImpl.getDateTimeValue(dataReader, "LAST_UPD_TS");
                    cViewXMLDailyDto.RegStautsCd = _daoImpl.getStringValue(dataReader, "REG_STATUS_CD");
                    cViewXMLDailyDto.RegSttusDt = _daoImpl.getDateTimeValue(dataReader, "REG_STATUS_DT");
                    cViewXMLDailyDto.RegEffDt = _daoImpl.getDateTimeValue(dataReader, "REG_EFF_DT");
                    cViewXMLDailyDto.VIN = _daoImpl.getStringValue(dataReader, "VIN");
                    cViewXMLDailyDto.ModelYear = _daoImpl.getStringValue(dataReader, "MODEL_YEAR");
                    cViewXMLDailyDto.ModelMakeInd = _daoImpl.getStringValue(dataReader, "MAKE");
                    cViewXMLDailyDto.BodyStyleInd = _daoImpl.getStringValue(dataReader, "MTYPE");
                    cViewXMLDailyDto.ModelFuelTypeInd = _daoImpl.getStringValue(dataReader, "FUEL");
                    cViewXMLDailyDto.UnladenWgt = _daoImpl.getIntValue(dataReader, "UNLADEN_WEIGHT");
                    cViewXMLDailyDto.Axles = _daoImpl.getShortValue(dataReader, "NUMBER_OF_AXLES");
                    cViewXMLDailyDto.CombinedAxles = _daoImpl.getShortValue(dataReader, "COMBINED_AXLES");
                    cViewXMLDailyDto.Seats = _daoImpl.getShortValue(dataReader, "SEATS");
                    cViewXMLDailyDto.FlvehStatus = _daoImpl.getStringValue(dataReader, "VEH_STATUS_IND");
                    cViewXMLDailyDto.ClientLastUpdts = _daoImpl.getDateTimeValue(dataReader, "CLIENT_LAST_UPD_TS");
                    cViewXMLDailyDto.AccountStatusEffDate = _daoImpl.getDateTimeValue(dataReader, "AC_STAT_EFF_DT");
                    // The TEAR fields map the registration's temporary-authority number and dates.
                    cViewXMLDailyDto.TearNbr = _daoImpl.getStringValue(dataReader, "TEAR_NUMBER");
                    cViewXMLDailyDto.TearEffectiveDt = _daoImpl.getDateTimeValue(dataReader, "TEAR_EFF_DATE");
                    cViewXMLDailyDto.TearIssueDt = _daoImpl.getDateTimeValue(dataReader, "TEAR_ISSUE_DATE");
                    cViewXMLDailyDto.TearExpiryDt = _daoImpl.getDateTimeValue(dataReader, "TEAR_EXP_DATE");
                    cViewXMLDailyDto.CabCardIssueDt = _daoImpl.getDateTimeValue(dataReader, "CAB_CARD_ISSUE_DT");
                    // SAFETY_CARRIER is the registration's USDOT_NBR, separate from
                    // IRP_CARRIER_ID_NUMBER above.
                    cViewXMLDailyDto.SafetyCarrier = _daoImpl.getIntValue(dataReader, "SAFETY_CARRIER");
                    cViewXMLDailyDto.VehDeleteDate = _daoImpl.getDateTimeValue(dataReader, "DELETE_DT");
                    // SUPP_NBR is the supplement chosen by the MAX subquery in SQL_T0022_DAILY,
                    // that is, the vehicle's highest qualifying supplement for the fleet period.
                    cViewXMLDailyDto.SuppNbr = _daoImpl.getIntValue(dataReader, "SUPP_NBR");
                    cViewXMLDailyDto.RegistrationStartDate = _daoImpl.getDateTimeValue(dataReader, "REGISTRATION_START_DATE");
                    cViewXMLDailyDto.ServiceTypeInd = _daoImpl.getStringValue(dataReader, "VEH_SRVC_TYPE");
                    cViewXMLDailyDto.SupCreateTs = _daoImpl.getDateTimeValue(dataReader, "SUP_CREATE_TS");
                    cViewXMLDailyDto.SuppTypeInd = _daoImpl.getStringValue(dataReader, "SUP_TYPE");
                    cViewXMLDailyDto.InvoiceDate = _daoImpl.getDateTimeValue(dataReader, "INVOICE_DATE");
                    // SUP_STAT_IND is limited to I, P, C or R by SQL_T0022_DAILY.
                    // commonT0022RsToDto does not read it.
                    cViewXMLDailyDto.SupStatusInd = _daoImpl.getStringValue(dataReader, "SUP_STAT_IND");
                    // FleetDBAName, AccountName and TIN are not set, because SQL_T0022_DAILY does
                    // not select them. getT0028ForCview reads them from its own query.
                    cViewXMLDailyDto.FleetType = _daoImpl.getStringValue(dataReader, "FLT_TYPE");
                    list.Add(cViewXMLDailyDto);
                }//end of while
            }//end of try
            catch (Exception e)
            {
                logger.fatal("Exception in CViewXMLBaseLineDaoSql.getT0022ForCview():" + e.Message);
                throw new Exception("Exception in CViewXMLBaseLineDaoSql.getT0022ForCview():" + e.Message, e);
            }
            finally
            {
                if (statement != null) statement.Dispose();
                if (dataReader != null) dataReader.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting CViewXMLBaseLineDaoSql.getT0022ForCview()");
            // An empty list when no rows qualify.
            return list;

        }

        /// <summary>
        /// Same mapping as getT0022ForCview, run against SQL_T0028_DAILY. That query selects fleets
        /// of type 'C' instead of 'I', excludes the foreign power fleet type, and adds registrant
        /// name, DBA name and the padded TIN.
        /// </summary>
        public List<CViewXMLDailyDto> getT0028ForCview(DateTime runDateFrom, DateTime runDateTo)
        {
            logger.debug("Entering CViewXMLBaseLineDaoSql.getT0028ForCview()");
            List<CViewXMLDailyDto> list = new List<CViewXMLDailyDto>();
            IDbConnection conn = null;
            IDbCommand statement = null;
            IDataReader dataReader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // SQL_T0028_DAILY takes the same two parameters, DATE1 and DATE2.
                statement = _daoImpl.CreateIDbCommand(conn, SQL_T0028_DAILY);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 2);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "DATE1", runDateFrom);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "DATE2", runDateTo);
                _daoImpl.AddRange(statement, parameter);
                dataReader = statement.ExecuteReader();
                while (dataReader.Read())
                {
                    CViewXMLDailyDto cViewXMLDailyDto = new CViewXMLDailyDto();
                    cViewXMLDailyDto.IrpAccountNumber = _daoImpl.getIntValue(dataReader, "CARRIER_ACCT_NBR");
                    cViewXMLDailyDto.FleetExpireYear = _daoImpl.getShortValue(dataReader, "FLT_EXP_CCYY");
                    cViewXMLDailyDto.FleetExpireMonth = _daoImpl.getShortValue(dataReader, "FLT_EXP_MM");
                    cViewXMLDailyDto.FleetExpireDay = _daoImpl.getShortValue(dataReader, "FLT_EXP_DAY");
                    cViewXMLDailyDto.FleetNumber = _daoImpl.getShortValue(dataReader, "FLT_NBR");
                    cViewXMLDailyDto.FleetStatus = _daoImpl.getStringValue(dataReader, "FLEETSTATUS");
                    cViewXMLDailyDto.FleetStatusDate = _daoImpl.getDateTimeValue(dataReader, "FL_STATUS_EFF_DT");
                    cViewXMLDailyDto.IrpCarrierIDNumber = _daoImpl.getStringValue(dataReader, "IRP_CARRIER_ID_NUMBER");
                    cViewXMLDailyDto.VehId = _daoImpl.getIntValue(dataReader, "VEH_ID");
                    cViewXMLDailyDto.IrpAccountStatus = _daoImpl.getStringValue(dataReader, "AC_STAT_IND");
                    cViewXMLDailyDto.PaymentDate = _daoImpl.getDateTimeValue(dataReader, "PAYMENT_DATE");
                    cViewXMLDailyDto.ClientStatus = _daoImpl.getStringValue(dataReader, "CLIENT_STATUS");
                    cViewXMLDailyDto.PlateNbr = _daoImpl.getStringValue(dataReader, "LICENSE_PLATE_NUMBER");
                    cViewXMLDailyDto.UnitNbr = _daoImpl.getStringValue(dataReader, "UNIT_NUMBER");
                    cViewXMLDailyDto.LessorNm = _daoImpl.getStringValue(dataReader, "OPERATOR_NAME");
                    cViewXMLDailyDto.TitleNo = _daoImpl.getStringValue(dataReader, "TITLE_NUMBER");
                    cViewXMLDailyDto.TitleJur = _daoImpl.getStringValue(dataReader, "TITLE_JURISDICTION");
                    // As in the type 'I' list, WEIGHT_GROUP_NBR is read as short.
                    cViewXMLDailyDto.WgtgroupNo = _daoImpl.getShortValue(dataReader, "WEIGHT_GROUP_NBR");
                    cViewXMLDailyDto.GrossWgtQ = _daoImpl.getIntValue(dataReader, "GVW");
                    cViewXMLDailyDto.LastUpdTs = _daoImpl.getDateTimeValue(dataReader, "LAST_UPD_TS");
                    cViewXMLDailyDto.RegStautsCd = _daoImpl.getStringValue(dataReader, "REG_STATUS_CD");
                    cViewXMLDailyDto.RegSttusDt = _daoImpl.getDateTimeValue(dataReader, "REG_STATUS_DT");
                    cViewXMLDailyDto.RegEffDt = _daoImpl.getDateTimeValue(dataReader, "REG_EFF_DT");
                    cViewXMLDailyDto.VIN = _daoImpl.getStringValue(dataReader, "VIN");
                    cViewXMLDailyDto.ModelYear = _daoImpl.getStringValue(dataReader, "MODEL_YEAR");
                    cViewXMLDailyDto.ModelMakeInd = _daoImpl.getStringValue(dataReader, "MAKE");
                    cViewXMLDailyDto.BodyStyleInd = _daoImpl.getStringValue(dataReader, "MTYPE");
                    cViewXMLDailyDto.ModelFuelTypeInd = _daoImpl.getStringValue(dataReader, "FUEL");
                    cViewXMLDailyDto.UnladenWgt = _daoImpl.getIntValue(dataReader, "UNLADEN_WEIGHT");
                    cViewXMLDailyDto.Axles = _daoImpl.getShortValue(dataReader, "NUMBER_OF_AXLES");
                    cViewXMLDailyDto.CombinedAxles = _daoImpl.getShortValue(dataReader, "COMBINED_AXLES");
                    cViewXMLDailyDto.Seats = _daoImpl.getShortValue(dataReader, "SEATS");
                    cViewXMLDailyDto.FlvehStatus = _daoImpl.getStringValue(dataReader, "VEH_STATUS_IND");
                    cViewXMLDailyDto.ClientLastUpdts = _daoImpl.getDateTimeValue(dataReader, "CLIENT_LAST_UPD_TS");
                    cViewXMLDailyDto.AccountStatusEffDate = _daoImpl.getDateTimeValue(dataReader, "AC_STAT_EFF_DT");
                    cViewXMLDailyDto.TearNbr = _daoImpl.getStringValue(dataReader, "TEAR_NUMBER");
                    cViewXMLDailyDto.TearEffectiveDt = _daoImpl.getDateTimeValue(dataReader, "TEAR_EFF_DATE");
                    cViewXMLDailyDto.TearIssueDt = _daoImpl.getDateTimeValue(dataReader, "TEAR_ISSUE_DATE");
                    cViewXMLDailyDto.TearExpiryDt = _daoImpl.getDateTimeValue(dataReader, "TEAR_EXP_DATE");
                    cViewXMLDailyDto.CabCardIssueDt = _daoImpl.getDateTimeValue(dataReader, "CAB_CARD_ISSUE_DT");
                    cViewXMLDailyDto.SafetyCarrier = _daoImpl.getIntValue(dataReader, "SAFETY_CARRIER");
                    cViewXMLDailyDto.VehDeleteDate = _daoImpl.getDateTimeValue(dataReader, "DELETE_DT");
                    cViewXMLDailyDto.SuppNbr = _daoImpl.getIntValue(dataReader, "SUPP_NBR");
                    cViewXMLDailyDto.RegistrationStartDate = _daoImpl.getDateTimeValue(dataReader, "REGISTRATION_START_DATE");
                    cViewXMLDailyDto.ServiceTypeInd = _daoImpl.getStringValue(dataReader, "VEH_SRVC_TYPE");
                    cViewXMLDailyDto.SupCreateTs = _daoImpl.getDateTimeValue(dataReader, "SUP_CREATE_TS");
                    cViewXMLDailyDto.SuppTypeInd = _daoImpl.getStringValue(dataReader, "SUP_TYPE");
                    cViewXMLDailyDto.InvoiceDate = _daoImpl.getDateTimeValue(dataReader, "INVOICE_DATE");
                    cViewXMLDailyDto.SupStatusInd = _daoImpl.getStringValue(dataReader, "SUP_STAT_IND");
                    cViewXMLDailyDto.FleetType = _daoImpl.getStringValue(dataReader, "FLT_TYPE");
                    // Of the two daily vehicle queries, only SQL_T0028_DAILY selects these
                    // columns. AccountName is REGISTRANT_NAME and FleetDBAName is FL_DBA_NAME.
                    cViewXMLDailyDto.FleetDBAName = _daoImpl.getStringValue(dataReader, "FleetDBAName");
                    cViewXMLDailyDto.AccountName = _daoImpl.getStringValue(dataReader, "AccountName"); 
                    // TIN is LICENSE_NO, padded with zeros to nine characters by the SQL.
                    cViewXMLDailyDto.TIN = _daoImpl.getStringValue(dataReader, "LICENSE_NO"); 
                    list.Add(cViewXMLDailyDto);
                }
            }//end of try
            catch (Exception e)
            {
                logger.fatal("Exception in CViewXMLBaseLineDaoSql.getT0028ForCview():" + e.Message);
                throw new Exception("Exception in CViewXMLBaseLineDaoSql.getT0028ForCview():" + e.Message, e);
            }
            finally
            {
                if (statement != null) statement.Dispose();
                if (dataReader != null) dataReader.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting CViewXMLBaseLineDaoSql.getT0028ForCview()");
            return list;
        }

        /// <summary>
        /// Lists vehicle registrations from C or R supplements, excluding type 'AUD'. A
        /// registration qualifies if its cab card was issued in the window, or if its DEV service
        /// was paid in the window. Each needs a plate and an active or DEV vehicle, and must have
        /// no matching record in MCS_DESTINY_DRIVER. Each row becomes a DestinyDto.
        /// </summary>
        public List<DestinyDto> getDataForDestiny(DateTime runDateFrom, DateTime runDateTo, bool isConverted)
        {
            logger.debug("Entering CviewDailyDaoSql.getDataForDestiny()");
            List<DestinyDto> list = new List<DestinyDto>();

            IDbConnection conn = null;
            IDbCommand statement = null;
            IDataReader dataReader = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, SQL_DESTINY);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 2);
                // counter plays the same role as index in the other methods: it walks the two
                // slots in order.
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[counter++], "DATE1", runDateFrom);
                _daoImpl.PopulateIDbDataParameter(parameter[counter++], "DATE2", runDateTo);
                _daoImpl.AddRange(statement, parameter);

                dataReader = statement.ExecuteReader();
                while (dataReader.Read())
                {
                    DestinyDto destinyDto = new DestinyDto();
                    
                    // Fleet keys: account, expiry year, month, day and fleet number, read with the
                    // same types as in the CView mappers.
                    destinyDto.CarrierAcctNbr = _daoImpl.getIntValue(dataReader, "CARRIER_ACCT_NBR");
                    destinyDto.FlExpCcyy = _daoImpl.getShortValue(dataReader, "FLT_EXP_CCYY");
                    destinyDto.FlExpMm = _daoImpl.getShortValue(dataReader, "FLT_EXP_MM");
                    destinyDto.FlExpDay = _daoImpl.getShortValue(dataReader, "FLT_EXP_DAY");
                    destinyDto.FlNbr = _daoImpl.getShortValue(dataReader, "FLT_NBR");

                    destinyDto.VehId = _daoImpl.getIntValue(dataReader, "VEH_ID");
                    // REG_ID is read only by this mapper. Together with VEH_ID and the fleet keys
                    // it identifies the registration row.
                    destinyDto.RegId = _daoImpl.getIntValue(dataReader, "REG_ID");

                    // TransDate takes the supplement's SUP_EFF_DT, which SQL_DESTINY selects both
                    // under that name and as REGISTRATION_START_DATE.
                    destinyDto.TransDate = _daoImpl.getDateTimeValue(dataReader, "SUP_EFF_DT");
                    destinyDto.PlateNbr = _daoImpl.getStringValue(dataReader, "LICENSE_PLATE_NUMBER");
                    destinyDto.UnitNbr = _daoImpl.getStringValue(dataReader, "UNIT_NUMBER");
                    destinyDto.OwnerName = _daoImpl.getStringValue(dataReader, "OPERATOR_NAME");
                    destinyDto.TitleNbr = _daoImpl.getStringValue(dataReader, "TITLE_NUMBER");
                    destinyDto.WgtGroupNbr = _daoImpl.getShortValue(dataReader, "WEIGHT_GROUP_NBR");
                    destinyDto.GrossWgtLbs = _daoImpl.getIntValue(dataReader, "GVW");
                    // VehStatusInd is filled from REG_STATUS_CD, the registration status.
                    // VEH_STATUS_IND goes to FlvehStatus further down.
                    destinyDto.VehStatusInd = _daoImpl.getStringValue(dataReader, "REG_STATUS_CD");
                    destinyDto.RegEffDt = _daoImpl.getDateTimeValue(dataReader, "REG_EFF_DT");

                    destinyDto.VinId = _daoImpl.getStringValue(dataReader, "VIN");
                    destinyDto.ModelCcyy = _daoImpl.getStringValue(dataReader, "MODEL_YEAR");
                    destinyDto.ModelMakeInd = _daoImpl.getStringValue(dataReader, "MAKE");
                    destinyDto.BodyStyleInd = _daoImpl.getStringValue(dataReader, "MTYPE");
                    destinyDto.FuelTypeInd = _daoImpl.getStringValue(dataReader, "FUEL");
                    destinyDto.UnladenWgt = _daoImpl.getIntValue(dataReader, "UNLADEN_WEIGHT");
                    // In SQL_DESTINY the alias NUMBER_OF_AXLES holds the vehicle table's
                    // COMBINED_AXLES, so CombinedAxles receives the combined-axle count.
                    destinyDto.CombinedAxles = _daoImpl.getShortValue(dataReader, "NUMBER_OF_AXLES");
                    // SEATS and DELETE_DT are selected without aliases and keep their table column
                    // names.
                    destinyDto.Seats = _daoImpl.getShortValue(dataReader, "SEATS");
                    destinyDto.FlvehStatus = _daoImpl.getStringValue(dataReader, "VEH_STATUS_IND");

                    destinyDto.CabCardIssueDt = _daoImpl.getDateTimeValue(dataReader, "CAB_CARD_ISSUE_DT");
                    destinyDto.VehDeleteDate = _daoImpl.getDateTimeValue(dataReader, "DELETE_DT");
                    // SUPP_NBR is read as short here, while the CView mappers read it as int.
                    destinyDto.SupNbr = _daoImpl.getShortValue(dataReader, "SUPP_NBR");
                    destinyDto.ServiceTypeInd = _daoImpl.getStringValue(dataReader, "VEH_SRVC_TYPE");
                    // CreateTs is the supplement's CREATE_TS, through the SUP_CREATE_TS alias.
                    destinyDto.CreateTs = _daoImpl.getDateTimeValue(dataReader, "SUP_CREATE_TS");
                    destinyDto.SuppTypeInd = _daoImpl.getStringValue(dataReader, "SUP_TYPE");
                    destinyDto.InvoiceDate = _daoImpl.getDateTimeValue(dataReader, "INVOICE_DATE");
                    destinyDto.SupStatusInd = _daoImpl.getStringValue(dataReader, "SUP_STAT_IND");
                    destinyDto.PurchDt = _daoImpl.getDateTimeValue(dataReader, "PURCH_DT");
                    // PURCH_M_USD is read as decimal, and FACTORY_M as int.
                    destinyDto.PurchMUsd = _daoImpl.getDecimalValue(dataReader, "PURCH_M_USD");
                    destinyDto.FactoryM = _daoImpl.getIntValue(dataReader, "FACTORY_M");
                    // TIN here is the registration's own TIN column, unpadded, unlike the
                    // LICENSE_NO the CView queries build.
                    destinyDto.TIN = _daoImpl.getStringValue(dataReader, "TIN");
                    destinyDto.RegistrantName = _daoImpl.getStringValue(dataReader, "REGISTRANT_NAME");
                    destinyDto.FlContactName = _daoImpl.getStringValue(dataReader, "FL_CONTACT_NAME");

                    // PLATE_NBR and LICENSE_PLATE_NUMBER both come from the registration's
                    // PLATE_NBR, so this second assignment leaves PlateNbr with the same value.
                    destinyDto.PlateNbr = _daoImpl.getStringValue(dataReader, "PLATE_NBR");
                    destinyDto.Color = _daoImpl.getStringValue(dataReader, "COLOR");
                    // SupUserid is the supplement's CREATE_USERID.
                    destinyDto.SupUserid = _daoImpl.getStringValue(dataReader, "CREATE_USERID");
                    destinyDto.StkrNbr = _daoImpl.getStringValue(dataReader, "STKR_NBR");
                    // HORSE_POWER comes from the vehicle-supplement table.
                    destinyDto.HorsePower = _daoImpl.getIntValue(dataReader, "HORSE_POWER");

                    list.Add(destinyDto);
                }
            }//end of try
            catch (Exception e)
            {
                // Only the message is logged; the window is not recorded.
                logger.fatal("Exception in CviewDailyDaoSql.getDataForDestiny():" + e.Message);
                throw new Exception("Exception in CviewDailyDaoSql.getDataForDestiny():" + e.Message, e);
            }
            finally
            {
                if (statement != null) statement.Dispose();
                if (dataReader != null) dataReader.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting CviewDailyDaoSql.getDataForDestiny()");
            return list;
        }

        /// <summary>
        /// Lists IFTA fleets of type 'I' with status A, C or R, for the latest expiry year that is
        /// this year or later, that changed in the half-open window from DATE1 up to but not
        /// including DATE2. Returns an array, empty when none match.
        /// </summary>
        public CViewXMLDailyDto[] getTrT0019givenRunDateFromTo(DateTime runDateFrom, DateTime runDateTo)
        {
            logger.debug("Entering at CviewDailyDaoSql.getTrT0019givenRunDateFromTo()");
            IDataReader dataReader = null;
            List<CViewXMLDailyDto> list = new List<CViewXMLDailyDto>();
            IDbConnection conn = null;
            IDbCommand statement = null;

            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            inputParameters.Add("runDateFrom", runDateFrom);
            inputParameters.Add("runDateTo", runDateTo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // T0019Cmd uses >= DATE1 and < DATE2, so a row stamped exactly at DATE2 belongs to
                // the next window. The IRP queries use inclusive BETWEEN, which takes it in both.
                statement = _daoImpl.CreateIDbCommand(conn, T0019Cmd);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(statement, 2);
                int index = 0;
                // Both bounds are bound as DateTime and compared with the fleet, client and
                // supplement LAST_UPD_TS columns.
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "DATE1", runDateFrom);
                _daoImpl.PopulateIDbDataParameter(parameter[index++], "DATE2", runDateTo);
                _daoImpl.AddRange(statement, parameter);

                dataReader = statement.ExecuteReader();
                // One DTO per row. DISTINCT in T0019Cmd removes only exact duplicates, so a fleet
                // appears once per distinct combination of selected columns.
                while (dataReader.Read())
                {
                    CViewXMLDailyDto vhtRec = new CViewXMLDailyDto();
                    // ACCOUNT_NBR here is the IFTA fleet's CAN, read as a string.
                    vhtRec.CarrierAccountNumber = _daoImpl.getStringValue(dataReader, "ACCOUNT_NBR");
                    // CARRIER_ID is the client's USDOT_NBR, read as an int into USDOTNo.
                    vhtRec.USDOTNo= _daoImpl.getIntValue(dataReader, "CARRIER_ID");
                    vhtRec.FleetStatusDate = _daoImpl.getDateTimeValue(dataReader, "STATUS_EFF_DT");
                    vhtRec.FleetStatus = _daoImpl.getStringValue(dataReader, "STATUS_CODE");
                    // The ISSUE_DT alias carries the fleet's FL_EFF_DT into FleetEffDate.
                    vhtRec.FleetEffDate = _daoImpl.getDateTimeValue(dataReader, "ISSUE_DT");
                    // LICENSE_NO is the client TIN padded to nine characters; for example, 987
                    // becomes "000000987".
                    vhtRec.TIN = _daoImpl.getStringValue(dataReader, "LICENSE_NO");
                    vhtRec.FleetUpdateDate = _daoImpl.getDateTimeValue(dataReader, "UPDATED_DT");
                    vhtRec.AccountName = _daoImpl.getStringValue(dataReader, "ACCOUNTNAME");
                    vhtRec.FleetDBAName = _daoImpl.getStringValue(dataReader, "FLDBANAME");
                    // EXP_YR is the expiry year only; the query selects no expiry month or day.
                    vhtRec.FleetExpireYear = _daoImpl.getShortValue(dataReader, "EXP_YR");
                    vhtRec.ClientLastUpdts = _daoImpl.getDateTimeValue(dataReader, "CLIENT_LAST_UPD_TS");
                    // SUP_STAT_IND comes from supplement number 0 of the same expiry year. Only
                    // the supplement-update branch limits it to P or C.
                    vhtRec.SupStatusInd = _daoImpl.getStringValue(dataReader, "SUP_STAT_IND");
                    vhtRec.ClientStatus = _daoImpl.getStringValue(dataReader, "CLIENT_STATUS");
                    list.Add(vhtRec);
                }//end of while
            }//end of try
            catch (Exception e)
            {
                // Records the window through inputParameters, as getTrT0020givenRunDateFromTo
                // does.
                logger.fatal("Exception occured in CviewDailyDaoSql.getTrT0019givenRunDateFromTo()-Data[" +
                SerializationUtil.GiveStringOfParas(inputParameters) + "] @ " + e.Message, e);
                throw new Exception("Exception @ CviewDailyDaoSql.getTrT0019givenRunDateFromTo() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (statement != null) statement.Dispose();
            }

            logger.debug("Exiting from CviewDailyDaoSql.getTrT0019givenRunDateFromTo()");
            // The rows keep T0019Cmd's order: padded TIN, then expiry year descending, then CAN.
            return list.ToArray();
        }


        //Queries
        private string SQL_T0020 = "SELECT DISTINCT IC.ACCOUNT_NBR    AS CarrierAccountNumber,\r\n                                    IC.AC_STAT_IND    AS IrpAccountStatus,\r\n                                    IC.AC_STAT_EFF_DT AS IrpAccStatusDate,\r\n                                    IC.LAST_UPD_TS    AS IrpAccLastUpdatdDate,\r\n                                    MC.USDOT_NBR      AS AccountUsDotNumber,\r\n                                    BC.BUS_NAME       AS AccountName,\r\n                                    BC.DBA_NAME       AS DBAName,\r\n                                    MC.CAN,\r\n                                    MC.LAST_UPD_TS    AS CLIENT_LAST_UPD_TS,\r\n                                    MC.CLIENT_STATUS\r\n"
            + "                    FROM " + SCHEMA_TRANS + ".MCS_CLIENT MC,\r\n                         " + SCHEMA_TRANS + ".MCS_IR_CLIENT IC,\r\n                         " + SCHEMA_TRANS + ".MCS_BUS_CLIENT BC\r\n"
            + "                    WHERE  MC.CAN = IC.CAN\r\n                           AND MC.UID1 = (SELECT Max(UID1)\r\n                                          FROM " + SCHEMA_TRANS + ".MCS_CLIENT\r\n                                          WHERE  CAN = MC.CAN)\r\n"
            + "                           AND MC.CAN = BC.CAN\r\n                           AND BC.UID1 = (SELECT Max(UID1)\r\n                                          FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT\r\n                                          WHERE  CAN = BC.CAN)\r\n"
            + "                           AND ( ( IC.LAST_UPD_TS ) BETWEEN @DATE1 AND @DATE2\r\n                                  OR ( MC.LAST_UPD_TS BETWEEN @DATE1 AND @DATE2\r\n                                       AND IC.AC_STAT_IND = 'A'\r\n"
            + "                                       AND EXISTS (SELECT 1 from MCS_IR_FL where ACCOUNT_NBR = MC.CAN AND CMV_FL_TYPE IN ('I')\r\n\t\t\t\t\t\t\t\t\t   AND ((FL_EXP_CCYY = YEAR(GETDATE()) AND FL_EXP_MM >= MONTH(GETDATE())) OR FL_EXP_CCYY > YEAR(GETDATE())))\r\n"
            + "                                       AND MC.CLIENT_STATUS != (SELECT ISNULL(CLIENT_STATUS, mc.CLIENT_STATUS)\r\n                                                                FROM   " + SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                                WHERE  LAST_UPD_TS < @DATE1\r\n                                                                       AND CAN = MC.CAN\r\n                                                                       AND UID1 = (SELECT Max(UID1)\r\n                                                                                   FROM   " + SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                                                   WHERE  CAN = MC.CAN\r\n                                                                                          AND LAST_UPD_TS < @DATE1)) )\r\n"
            + "                                  OR ( EXISTS (SELECT 1\r\n                                               FROM " + SCHEMA_TRANS + ".MCS_IR_FL\r\n                                               WHERE  ACCOUNT_NBR = IC.CAN AND CMV_FL_TYPE IN ('I')\r\n                                                      AND ( LAST_UPD_TS ) BETWEEN @DATE1 AND @DATE2) )\r\n"
            + "                                  OR ( EXISTS (SELECT 1\r\n                                               FROM " + SCHEMA_TRANS + ".MCS_FL_ADDR\r\n                                               WHERE  CAN = IC.ACCOUNT_NBR\r\n                                                      AND APP_TYPE_IND = 'I'\r\n                                                      AND ( LAST_UPD_TS ) BETWEEN @DATE1 AND @DATE2) )\r\n"
            + "                                  OR ( EXISTS (SELECT 1\r\n                                               FROM " + SCHEMA_TRANS + ".MCS_IR_REG R\r\n                                               WHERE  R.ACCOUNT_NBR = IC.ACCOUNT_NBR\r\n                                                      AND R.USDOT_NBR = MC.USDOT_NBR\r\n                                                      AND R.REG_STATUS_DT BETWEEN CAST(@DATE1 AS DATE) AND CAST(@DATE2 AS DATE)\r\n                                                      AND R.REG_STATUS_CD IN ( 'SUP', 'SUS')) )\r\n"
            + "                                  OR ( EXISTS (SELECT 1\r\n                                               FROM " + SCHEMA_TRANS + ".MCS_IR_SUP SUP\r\n                                               WHERE  SUP.ACCOUNT_NBR = IC.ACCOUNT_NBR\r\n                                                      AND SUP.SUP_STAT_IND IN ( 'C', 'R', 'P' )\r\n                                                      AND SUP.PAYMENT_DT BETWEEN CAST(@DATE1 AS DATE) AND CAST(@DATE2 AS DATE)) )\r\n"
            + "                                  OR ( EXISTS (SELECT 1\r\n                                               FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FLTV,\r\n                                                    " + SCHEMA_TRANS + ".MCS_IR_REG REG,\r\n                                                    " + SCHEMA_TRANS + ".MCS_IR_VEH VEH\r\n"
            + "                                               WHERE  FLTV.ACCOUNT_NBR = IC.ACCOUNT_NBR\r\n                                                      AND FLTV.REG_ID = REG.REG_ID\r\n                                                      AND FLTV.VEH_ID = VEH.VEH_ID\r\n                                                      AND FLTV.SEQ_NBR = VEH.SEQ_NBR\r\n"
            + "                                                      AND VEH.BODY_STYLE_IND IN (  " + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ", " + StringUtil.getCommaSeparatedStringFromArray(Constants.TrailerFleetBodyTypes.ToArray()) + ")\r\n"
            + "                                                      AND ( ( REG.PLATE_NBR != ''\r\n                                                              AND REG.PLATE_NBR IS NOT NULL\r\n                                                              AND ( REG_STATUS_CD IN ( 'ACT', 'SUP','SUS' )\r\n                                                                    AND REG.REG_EFF_DT IS NOT NULL )\r\n"
            + "                                                              AND ( REG.REG_ISSUE_DT BETWEEN CAST(@DATE1 AS DATE) AND CAST(@DATE2 AS DATE)\r\n                                                                     OR REG.REG_STATUS_DT BETWEEN CAST(@DATE1 AS DATE) AND CAST(@DATE2 AS DATE) ) )\r\n"
            + "                                                             OR ( REG.TMP_AUTH_NBR != ''\r\n                                                                  AND REG.TMP_AUTH_NBR IS NOT NULL\r\n                                                                  AND ( REG.LAST_UPD_TS ) BETWEEN @DATE1 AND @DATE2 ) )) ) )\r\n"
            + "                    ORDER  BY CarrierAccountNumber ";

        /// <summary>
        /// Mileage jurisdictions for one fleet period. The second column is the constant '', so
        /// every row has an empty IRP_WEIGHT_CARRIED. MLG_TYPE_IND &lt;&gt; 'N' also drops rows
        /// where that column is NULL, because a comparison with NULL is never true. Like the other
        /// static query strings, it is built once when the class's static fields are set up, with
        /// SCHEMA_TRANS prefixed to the table.
        /// </summary>
        private static String GET_TRT0022_MILAGE = "SELECT JUR AS IRP_JURISDICTION,\r\n       ''  AS IRP_WEIGHT_CARRIED\r\n        FROM   " + SCHEMA_TRANS + ".MCS_IR_MLG WHERE ACCOUNT_NBR = @ACCOUNT_NBR\r\n            AND FL_NBR = @FL_NBR\r\n            AND FL_EXP_CCYY = @FL_EXP_CCYY\r\n            AND FL_EXP_MM = @FL_EXP_MM\r\n            AND MLG_TYPE_IND <> 'N' AND MLG_PLAN_F NOT IN ('R')"; 

        /// <summary>
        /// All weight-group columns for one account, fleet and group, with no expiry filter.
        /// </summary>
        private static String GET_TRT0022_WEIGHT_GROUP = "SELECT *\r\n                FROM   " + SCHEMA_TRANS + ".MCS_IR_WGT_GROUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR\r\n                    AND FL_NBR = @FL_NBR\r\n                    AND WGT_GROUP_NBR = @WGT_GROUP_NBR";

        /// <summary>
        /// Picks the newest weight row for the given keys in three steps. Example with rows (Y,
        /// month 6, supplement 0), (Y+1, 3, 0), (Y+1, 3, 2) and (Y+1, 1, 5): the year step keeps
        /// Y+1, the month step within Y+1 keeps 3, and the supplement step within Y+1 and month 3
        /// keeps 2. Only (Y+1, 3, 2) is returned.
        /// </summary>
        private static String GET_TRT0022_WEIGHT = "SELECT  *\r\nFROM   " + SCHEMA_TRANS + ".MCS_IR_WGT WG\r\nWHERE  WG.ACCOUNT_NBR = @ACCOUNT_NBR\r\n       AND WG.FL_NBR = @FL_NBR\r\n       AND WG.WGT_GROUP_NBR = @WGT_GROUP_NBR\r\n       AND WG.JUR = @JUR\r\n       AND WG.FL_EXP_CCYY = (SELECT Max(FL_EXP_CCYY)\r\n                          FROM   "+ SCHEMA_TRANS + ".MCS_IR_WGT\r\n                          WHERE  ACCOUNT_NBR = @ACCOUNT_NBR\r\n                                 AND FL_NBR = @FL_NBR\r\n                                 AND WGT_GROUP_NBR = @WGT_GROUP_NBR\r\n                                 AND JUR = @JUR)\r\n       AND WG.FL_EXP_MM = (SELECT Max(FL_EXP_MM)\r\n                        FROM   "+ SCHEMA_TRANS + ".MCS_IR_WGT\r\n                        WHERE  ACCOUNT_NBR = @ACCOUNT_NBR\r\n                               AND FL_NBR = @FL_NBR\r\n                               AND WGT_GROUP_NBR =@WGT_GROUP_NBR\r\n                               AND JUR = @JUR\r\n                               AND FL_EXP_CCYY =WG.FL_EXP_CCYY)\r\n       AND WG.SUP_NBR = (SELECT Max(SUP_NBR)\r\n                      FROM   "+ SCHEMA_TRANS + ".MCS_IR_WGT\r\n                      WHERE  ACCOUNT_NBR = @ACCOUNT_NBR\r\n                             AND FL_NBR = @FL_NBR\r\n                             AND WGT_GROUP_NBR =@WGT_GROUP_NBR\r\n                             AND JUR = @JUR\r\n                             AND FL_EXP_CCYY = WG.FL_EXP_CCYY\r\n                             AND FL_EXP_MM = WG.FL_EXP_MM)";

        /// <summary>
        /// Joins each IFTA fleet with its client's newest client row (highest UID1), newest IFTA
        /// client row (highest AC_SEQ_NBR) and supplement 0 of the same expiry year. It keeps type
        /// 'I' fleets with status A, C or R whose expiry year is the largest one not before the
        /// current year. One of three must hold: a fleet update in the window; a client update with
        /// a changed CLIENT_STATUS while the fleet or account is active; or a P or C supplement
        /// update.
        /// </summary>
        private static String T0019Cmd = "SELECT DISTINCT A.CAN AS ACCOUNT_NBR,\r\n                                          B.USDOT_NBR AS CARRIER_ID,\r\n                                          A.FL_STATUS_EFF_DT  AS STATUS_EFF_DT,\r\n                                          A.FL_STATUS_IND AS STATUS_CODE,\r\n                                          A.FL_EFF_DT AS ISSUE_DT,\r\n                                          RIGHT('000000000' + CONVERT(VARCHAR, B.TIN), 9) AS LICENSE_NO,\r\n                                          A.LAST_UPD_TS AS UPDATED_DT,\r\n                                          A.REGISTRANT_NAME AS ACCOUNTNAME,\r\n                                          A.FL_DBA_NAME AS FLDBANAME,\r\n                                          A.FL_EXP_CCYY AS EXP_YR,\r\n                                          B.LAST_UPD_TS AS CLIENT_LAST_UPD_TS,\r\n                                          B.CLIENT_STATUS,\r\n                                          S.SUP_STAT_IND\r\n                                        FROM   "+  IftaSCHEMA_TRANS + ".MCS_IF_FL A,\r\n                                               "+  IftaSCHEMA_TRANS + ".MCS_IF_SUP S,\r\n                                               "+  SCHEMA_TRANS + ".MCS_CLIENT B,\r\n                                               "+  IftaSCHEMA_TRANS + ".MCS_IF_CLIENT C\r\n                                        WHERE  A.CAN = B.CAN\r\n                                               AND A.CAN = S.CAN\r\n                                               AND A.CAN = C.CAN\r\n\t\t\t\t\t\t\t\t\t\t\t   AND C.CAN = B.CAN\r\n\t\t\t\t\t\t\t\t\t\t\t   AND C.AC_SEQ_NBR = (SELECT MAX(AC_SEQ_NBR) FROM  "+  IftaSCHEMA_TRANS + ".MCS_IF_CLIENT WHERE CAN=C.CAN)\r\n                                               AND A.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n                                               AND S.SUP_NBR = 0\r\n                                               AND B.UID1 = (SELECT Max(C.UID1)\r\n                                                            FROM   "+  SCHEMA_TRANS + ".MCS_CLIENT C\r\n                                                            WHERE  C.CAN = A.CAN)\r\n                                               AND A.FL_STATUS_IND IN ( 'A', 'C', 'R' )\r\n                                                AND A.CMV_FL_TYPE IN ('I')\r\n                                               AND A.FL_EXP_CCYY = (SELECT Max(FL_EXP_CCYY)\r\n                                                                    FROM   "+  IftaSCHEMA_TRANS + ".MCS_IF_FL\r\n                                                                    WHERE  CAN = A.CAN\r\n                                                                    AND (FL_EXP_CCYY = Year(Getdate()) OR FL_EXP_CCYY > Year(Getdate())))\r\n                                               AND ( ( A.LAST_UPD_TS >= @DATE1\r\n                                                       AND A.LAST_UPD_TS < @DATE2 )\r\n                                                      OR ( B.LAST_UPD_TS >= @DATE1\r\n                                                           AND B.LAST_UPD_TS < @DATE2\r\n                                                           AND (A.FL_STATUS_IND ='A' OR C.AC_STAT_IND='A') \r\n                                                           AND B.CLIENT_STATUS != (SELECT ISNULL(CLIENT_STATUS, B.CLIENT_STATUS)\r\n                                                                FROM "+  SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                                WHERE  LAST_UPD_TS < @DATE1\r\n                                                                       AND CAN = B.CAN\r\n                                                                       AND UID1 = (SELECT Max(UID1)\r\n                                                                                   FROM   "+  SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                                                   WHERE  CAN = B.CAN\r\n                                                                                          AND LAST_UPD_TS < @DATE1)) )\r\n                                                      OR ( S.LAST_UPD_TS >= @DATE1  \r\n                                                          AND S.LAST_UPD_TS < @DATE2\r\n                                                          AND S.SUP_STAT_IND IN ('P','C') ) )\r\n                                        ORDER  BY LICENSE_NO ASC,\r\n                                                  A.FL_EXP_CCYY DESC,\r\n                                                  A.CAN ASC";
        /// <summary>
        /// Built with string.Concat once, at class initialisation. It returns P and M addresses
        /// whose ADDR_SRVC_TS is the newest for the same account, fleet, expiry year, application
        /// type and address type. getT0019Address can append a FL_EXP_MM clause to this text, so it
        /// must keep ending with the subquery's closing parenthesis and have no ORDER BY.
        /// </summary>
        private static String T0019Address = string.Concat(new string[] {

        "SELECT ADDR.ADDR_TYPE_IND  AS AddressType,\r\n        ADDR.ADDR_LINE1             AS Address1,\r\n        ADDR.ADDR_LINE2             AS Address2,\r\n        ADDR.CITY                   AS City,\r\n        ADDR.CNTY_CD                AS CountyCode,\r\n        ADDR.JUR                    AS Juris,\r\n        ADDR.ZIP                    AS Zip,\r\n        ADDR.COUNTRY                AS COUNTRY  \r\n\t    FROM ", SCHEMA_TRANS, ".MCS_FL_ADDR ADDR  \r\n\t    where ADDR.CAN = @CAN  \r\n\t    \tAND ADDR.FL_NBR = @FL_NBR\r\n\t    \tAND ADDR.FL_EXP_CCYY = @FL_EXP_CCYY\t    \t\r\n\t    \tAND ADDR.ADDR_TYPE_IND IN ('P','M') \r\n\t    \tAND ADDR.APP_TYPE_IND= @APP_TYPE_IND\r\n\t       AND ADDR.ADDR_SRVC_TS = (SELECT MAX(ADDR_SRVC_TS) FROM ", SCHEMA_TRANS, ".MCS_FL_ADDR \r\n\t    \t\tWHERE CAN=ADDR.CAN  \r\n\t    \t\tAND FL_NBR= ADDR.FL_NBR  \r\n\t    \t\tAND FL_EXP_CCYY = ADDR.FL_EXP_CCYY  \r\n\t    \t\tAND APP_TYPE_IND=ADDR.APP_TYPE_IND\r\n\t    \t\tAND ADDR_TYPE_IND = ADDR.ADDR_TYPE_IND)"   });
        private static String CHECKVEHICLESTATUS = "SELECT 'OOS',\r\n       COALESCE(REG_STATUS_DT, last_upd_ts)\r\nFROM   "+  SCHEMA_TRANS + ".MCS_IR_REG R\r\nWHERE  REG_STATUS_CD IN ('SUS', 'SUP')\r\n       AND REG_ID = (SELECT Max(REG_ID)\r\n                     FROM   "+  SCHEMA_TRANS + ".MCS_IR_REG RI\r\n                     WHERE  RI.VEH_ID = R.VEH_ID)\r\n       AND R.USDOT_NBR = @USDOT_NBR\r\n       AND R.REG_STATUS_DT BETWEEN @FROM_DT AND @TO_DT";
        /// <summary>
        /// Newest P and M client addresses: for each address type, the row with the highest UID1
        /// for the CAN. CNTY is returned as CountyCode, and no county name is looked up.
        /// </summary>
        private static String clientAddress = "SELECT ADDR_TYPE AS AddressType, \r\n\t\tADDR_LINE1 AS Address1 , \r\n\t\tADDR_LINE2 AS Address2, \r\n\t\tCITY AS City , \r\n\t\tJUR AS Juris, \r\n\t\tZIP AS Zip, \r\n\t\tCNTY AS CountyCode, \r\n\t\tCOUNTRY   \r\n\t    FROM  " + SCHEMA_TRANS + ".MCS_CLIENT_ADDR A  \r\n\t    WHERE A.ADDR_TYPE IN ('P', 'M') \r\n\t       AND A.UID1 = (SELECT MAX(UID1) FROM  " + SCHEMA_TRANS + ".MCS_CLIENT_ADDR \r\n\t    \t\tWHERE ADDR_TYPE=A.ADDR_TYPE  \r\n\t    \t\tAND CAN= A.CAN )  \r\n\t    AND A.CAN= @ACCOUNT_NBR";
       
       /// <summary>
       /// Fleet addresses for application type 'I' and an exact expiry year and month. CountyDesc
       /// comes from a TOP 1 lookup in the code schema's CD_COUNTY where CNTY_ABBR equals the
       /// address's CNTY_CD, and is NULL when no county matches; CountyCode itself is the CNTY
       /// column. The ADDR_SRVC_TS subquery groups by account, fleet, expiry year and address type.
       /// </summary>
       private static String T0021Address = "SELECT ADDR.ADDR_TYPE_IND AS AddressType,\r\n       ADDR.ADDR_LINE1    AS Address1,\r\n       ADDR.ADDR_LINE2    AS Address2,\r\n       ADDR.CITY          AS City,\r\n       ADDR.CNTY       AS CountyCode,\r\n       ADDR.JUR           AS Juris,\r\n       ADDR.ZIP           AS Zip,\r\n       ADDR.COUNTRY       AS COUNTRY,\r\n       (SELECT TOP 1 CNTY_NAME\r\n        FROM   "+ SCHEMA_CD + ".CD_COUNTY\r\n        WHERE  CNTY_ABBR = ADDR.CNTY_CD ) AS CountyDesc\r\nFROM  " + SCHEMA_TRANS + ".MCS_FL_ADDR ADDR\r\nWHERE  ADDR.CAN = @ACCOUNT_NBR\r\n       AND ADDR.FL_NBR = @FL_NBR\r\n       AND ADDR.FL_EXP_CCYY = @FL_EXP_CCYY\r\n       AND ADDR.FL_EXP_MM = @FL_EXP_MM\r\n       AND ADDR.ADDR_TYPE_IND IN ( 'P', 'M' )\r\n       AND ADDR.APP_TYPE_IND = 'I'\r\n       AND ADDR.ADDR_SRVC_TS = (SELECT Max(ADDR_SRVC_TS)\r\n                                FROM   " + SCHEMA_TRANS + ".MCS_FL_ADDR\r\n                                WHERE  CAN = ADDR.CAN\r\n                                       AND FL_NBR = ADDR.FL_NBR\r\n                                       AND FL_EXP_CCYY = ADDR.FL_EXP_CCYY\r\n                                       AND APP_TYPE_IND = 'I'\r\n                                       AND ADDR_TYPE_IND = ADDR.ADDR_TYPE_IND) ";
       
       
       /// <summary>
       /// IRP account status joined to the client's newest client row by highest UID1. It is
       /// filtered by the IRP client's ACCOUNT_NBR, giving one row per IRP client row for that
       /// account.
       /// </summary>
       private static String clientAccountStatus = "SELECT MC.LAST_UPD_TS    AS CLIENT_LAST_UPD_TS,\r\n                                           MC.CLIENT_STATUS,\r\n                                           IC.AC_STAT_IND,\r\n                                           IC.AC_STAT_EFF_DT AS IrpAccStatusDate\r\n                                    FROM   " + SCHEMA_TRANS + ".MCS_CLIENT MC,\r\n                                           " + SCHEMA_TRANS + ".MCS_IR_CLIENT IC\r\n                                    WHERE  IC.ACCOUNT_NBR = @ACCOUNT_NBR\r\n                                           AND MC.CAN = IC.CAN\r\n                                           AND MC.UID1 = (SELECT Max(UID1)\r\n                                                         FROM   " + SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                         WHERE  CAN = MC.CAN)";

        /// <summary>
        /// Like clientAccountStatus, but against the IFTA client table matched on CAN. It does not
        /// limit to the newest AC_SEQ_NBR the way T0019Cmd does, so an account with several IFTA
        /// client rows returns one row for each.
        /// </summary>
        private static String clientIftaAccountStatus = "SELECT MC.LAST_UPD_TS    AS CLIENT_LAST_UPD_TS,\r\n                                           MC.CLIENT_STATUS,\r\n                                           IC.AC_STAT_IND,\r\n                                           IC.AC_STAT_EFF_DT AS IFTAAccStatusDate\r\n                                    FROM   " + SCHEMA_TRANS + ".MCS_CLIENT MC,\r\n                                           " + IftaSCHEMA_TRANS + ".MCS_IF_CLIENT IC\r\n                                    WHERE  IC.CAN = @ACCOUNT_NBR\r\n                                           AND MC.CAN = IC.CAN\r\n                                           AND MC.UID1 = (SELECT Max(UID1)\r\n                                                         FROM   " + SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                         WHERE  CAN = MC.CAN)";

        /// <summary>
        /// Joins registration, fleet-vehicle link, vehicle, fleet, supplement, vehicle-supplement,
        /// IRP client and the newest client row for one exact registration. Supplements must have
        /// status I, P, C or R, and vehicles a power-unit or trailer body type. The Constants
        /// body-type lists are put into the IN list once, when the string is built, and LICENSE_NO
        /// pads the fleet TIN to nine characters.
        /// </summary>
        private static string GET_T0022_BY_REG_INFO = "SELECT FL.ACCOUNT_NBR      AS CARRIER_ACCT_NBR,\r\n                                               FL.FL_EXP_CCYY      AS FLT_EXP_CCYY,\r\n                                               FL.FL_EXP_MM        AS FLT_EXP_MM,\r\n                                               FL.FL_EXP_DAY       AS FLT_EXP_DAY,\r\n                                               FL.FL_NBR           AS FLT_NBR,\r\n                                               FL.FL_STATUS_IND    AS FLEETSTATUS,\r\n                                               FL.FL_STATUS_EFF_DT,\r\n                                               FL.USDOT_NBR        AS IRP_CARRIER_ID_NUMBER,\r\n                                               FL.FL_CARRIER_TYPE_IND   AS FLT_TYPE,\r\n                                               S.SUP_NBR           AS SUPP_NBR,\r\n                                               S.SUP_EFF_DT        AS REGISTRATION_START_DATE,\r\n                                               S.PAYMENT_DT        AS PAYMENT_DATE,\r\n                                               S.CREATE_TS         AS SUP_CREATE_TS,\r\n                                               S.SUP_TYPE_IND      AS SUP_TYPE,\r\n                                               S.INVOICE_DT        AS INVOICE_DATE,\r\n                                               IC.AC_STAT_IND,\r\n                                               IC.AC_STAT_EFF_DT,\r\n                                               MC.CLIENT_STATUS,\r\n                                               MC.LAST_UPD_TS      AS CLIENT_LAST_UPD_TS,\r\n                                               B.REG_ID            AS REG_ID,\r\n                                               B.VEH_ID            AS VEH_ID,\r\n                                               B.SEQ_NBR           AS SEQ_NBR,\r\n                                               B.VEH_STATUS_IND,\r\n                                               B.VEH_SRVC_TS       AS VEH_SERVICE_TS,\r\n                                               B.VEH_STATUS_IND,\r\n                                               A.REG_STATUS_CD     AS REG_STATUS_CD,\r\n                                               A.REG_STATUS_DT     AS REG_STATUS_DT,\r\n                                               A.PLATE_NBR         AS LICENSE_PLATE_NUMBER,\r\n                                               A.UNIT_NBR          AS UNIT_NUMBER,\r\n                                               A.OWNER_NAME        AS OPERATOR_NAME,\r\n                                               A.TITLE_NBR         AS TITLE_NUMBER,\r\n                                               A.TITLE_JUR         AS TITLE_JURISDICTION,\r\n                                               A.GROSS_WGT_LBS     AS GVW,\r\n                                               A.USDOT_NBR         AS SAFETY_CARRIER,\r\n                                               A.REG_EFF_DT        AS REG_EFF_DT,\r\n                                               A.LAST_UPD_TS       AS LAST_UPD_TS,\r\n                                               A.TMP_AUTH_NBR      AS TEAR_NUMBER,\r\n                                               A.TMP_AUTH_ISSUE_DT AS TEAR_ISSUE_DATE,\r\n                                               A.TMP_AUTH_EFF_DT   AS TEAR_EFF_DATE,\r\n                                               A.TMP_AUTH_EXP_DT   AS TEAR_EXP_DATE,\r\n                                               A.CAB_CARD_ISSUE_DT AS CAB_CARD_ISSUE_DT,\r\n                                               D.VIN_ID            AS VIN,\r\n                                               D.MODEL_CCYY        AS MODEL_YEAR,\r\n                                               D.MODEL_MAKE_IND    AS MAKE,\r\n                                               D.BODY_STYLE_IND    AS MTYPE,\r\n                                               D.FUEL_TYPE_IND     AS FUEL,\r\n                                               D.UNLADEN_WGT       AS UNLADEN_WEIGHT,\r\n                                               D.AXLES             AS NUMBER_OF_AXLES,\r\n                                               D.COMBINED_AXLES    AS COMBINED_AXLES,\r\n                                               D.SEATS             AS SEATS,\r\n                                               VS.DELETE_DT        AS DELETE_DT,\r\n                                               A.WGT_GROUP_NBR     AS WEIGHT_GROUP_NBR,\r\n                                               VS.DEL_REASON_IND   AS DELETE_REASON_I,\r\n                                               VS.SRVC_TYPE_IND    AS VEH_SRVC_TYPE,\r\n                                               FL.REGISTRANT_NAME  AS AccountName,\r\n                                               FL.FL_DBA_NAME      AS FleetDBAName,\r\n                                               RIGHT('000000000' + CONVERT(VARCHAR, FL.TIN), 9) AS LICENSE_NO\r\n                                        FROM "+   SCHEMA_TRANS + ".MCS_IR_REG A,\r\n                                             "+   SCHEMA_TRANS + ".MCS_IR_FL_VEH B,\r\n                                             "+   SCHEMA_TRANS + ".MCS_IR_VEH D,\r\n                                             "+   SCHEMA_TRANS + ".MCS_IR_FL FL,\r\n                                             "+   SCHEMA_TRANS + ".MCS_IR_SUP S,\r\n                                             "+   SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n                                             "+   SCHEMA_TRANS + ".MCS_IR_CLIENT IC,\r\n                                             "+   SCHEMA_TRANS + ".MCS_CLIENT MC\r\n                                        WHERE  A.REG_ID = B.REG_ID\r\n                                               AND IC.CAN = MC.CAN\r\n                                               AND MC.UID1 = (SELECT Max(UID1)\r\n                                                              FROM           "+   SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                              WHERE  CAN = MC.CAN)\r\n                                               AND B.ACCOUNT_NBR = IC.ACCOUNT_NBR\r\n                                               AND B.ACCOUNT_NBR = FL.ACCOUNT_NBR\r\n                                               AND B.FL_NBR = FL.FL_NBR\r\n                                               AND B.FL_EXP_CCYY = FL.FL_EXP_CCYY\r\n                                               AND B.FL_EXP_MM = FL.FL_EXP_MM\r\n                                               AND B.VEH_ID = D.VEH_ID\r\n                                               AND B.SEQ_NBR = D.SEQ_NBR\r\n                                               AND B.REG_ID = VS.REG_ID\r\n                                               AND S.ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n                                               AND S.FL_NBR = VS.FL_NBR\r\n                                               AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n                                               AND S.FL_EXP_MM = VS.FL_EXP_MM\r\n                                               AND S.SUP_NBR = VS.SUP_NBR\r\n                                               AND S.SUP_STAT_IND IN ( 'I', 'P', 'C', 'R' )\r\n                                               AND D.BODY_STYLE_IND IN (  "+ StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray())+", "+StringUtil.getCommaSeparatedStringFromArray(Constants.TrailerFleetBodyTypes.ToArray())+ @")
                                               AND A.ACCOUNT_NBR = @ACCOUNT_NBR
                                               AND A.FL_NBR = @FL_NBR
                                               AND A.FL_EXP_CCYY = @FL_EXP_CCYY
                                               AND A.FL_EXP_MM = @FL_EXP_MM
                                               AND A.VEH_ID = @VEH_ID
                                               AND S.SUP_NBR = @SUP_NBR
                                               AND A.REG_ID = @REG_ID
                                        ORDER  BY FL.ACCOUNT_NBR,
                                                  FL.FL_NBR,
                                                  FL.FL_EXP_CCYY DESC ";

        /// <summary>
        /// Fleets of type 'I' expiring this month or later, joined to their IRP client row, kept
        /// when any of these falls in the window: a fleet update, a client update on an active
        /// account or fleet, an account status change, an 'I' fleet address update, a SUS
        /// registration status date, a C, R or P supplement payment, or a registration or
        /// temporary-authority change. With current year Y and month 6, Y/5 is dropped while Y/6
        /// and Y+1/1 are kept.
        /// </summary>
        private static string SQL_T0021 = "SELECT DISTINCT A.ACCOUNT_NBR      AS CarrierAccountNumber,\r\n                                                A.USDOT_NBR        AS AccountUsDotNumber,\r\n                                                A.FL_NBR           AS FleetNumber,\r\n                                                A.FL_EXP_CCYY      AS FleetExpireYear,\r\n                                                A.FL_EXP_MM        AS FleetExpireMonth,\r\n                                                A.FL_EXP_DAY       AS FleetExpireDay,\r\n                                                A.REGISTRANT_NAME  AS AccountName,\r\n                                                A.FL_DBA_NAME      AS FleetDBAName,\r\n                                                A.FL_CARRIER_TYPE_IND   AS FLT_TYPE,\r\n                                                A.FL_STATUS_EFF_DT AS FleetStatusDate,\r\n                                                A.LAST_UPD_TS      AS FleetUpdateDate,\r\n                                                A.FL_STATUS_IND    AS FleetStatus,\r\n                                                A.FL_EFF_DT        AS FleetEffectiveDate\r\n                                FROM  "+   SCHEMA_TRANS + ".MCS_IR_FL A\r\n                                , "+   SCHEMA_TRANS + ".MCS_IR_CLIENT AC\r\n                                 WHERE (( A.FL_EXP_MM >= MONTH(GETDATE())\r\n\t\t\t\t\t\t\t\t\t        AND A.FL_EXP_CCYY = YEAR(GETDATE()))\r\n                                        OR FL_EXP_CCYY > YEAR(GETDATE()))\r\n                                       AND A.CMV_FL_TYPE IN ('I')\r\n                                       AND  AC.ACCOUNT_NBR = A.ACCOUNT_NBR\r\n                                       AND ( (A.LAST_UPD_TS  BETWEEN @DATE1 AND @DATE2 )\r\n                                              OR ( EXISTS (SELECT 1\r\n                                                           FROM  "+   SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                           WHERE  CAN = A.ACCOUNT_NBR\r\n                                                                  AND ( LAST_UPD_TS ) BETWEEN @DATE1 AND @DATE2\r\n                                                                  AND (AC.AC_STAT_IND='A' OR A.FL_STATUS_IND='A') \r\n                                                                  AND CLIENT_STATUS NOT IN  (SELECT ISNULL(CLIENT_STATUS, CLIENT_STATUS)\r\n                                                                  FROM   "+   SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                                    WHERE  LAST_UPD_TS < @DATE1\r\n                                                                           AND CAN = CAN\r\n                                                                           AND UID1 = (SELECT Max(UID1)\r\n                                                                                       FROM   "+   SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                                                       WHERE  CAN = CAN\r\n                                                                                              AND LAST_UPD_TS < @DATE1))))\r\n                                     \r\n                                              OR ( EXISTS (SELECT 1\r\n                                                           FROM  "+   SCHEMA_TRANS + ".MCS_IR_CLIENT\r\n                                                           WHERE  ACCOUNT_NBR = A.ACCOUNT_NBR\r\n                                                                  AND ( AC_STAT_EFF_DT ) BETWEEN @DATE1 AND @DATE2) )\r\n                                              OR ( EXISTS (SELECT 1\r\n                                                           FROM   "+   SCHEMA_TRANS + ".MCS_FL_ADDR\r\n                                                           WHERE  CAN = A.ACCOUNT_NBR\r\n                                                                  AND FL_NBR = A.FL_NBR\r\n                                                                  AND APP_TYPE_IND = 'I'\r\n                                                                  AND FL_EXP_CCYY = A.FL_EXP_CCYY\r\n                                                                  AND ( LAST_UPD_TS ) BETWEEN @DATE1 AND @DATE2) )\r\n                                              OR ( EXISTS (SELECT 1\r\n                                                           FROM  "+   SCHEMA_TRANS + ".MCS_IR_REG R\r\n                                                           WHERE  R.ACCOUNT_NBR = A.ACCOUNT_NBR\r\n                                                                  AND R.FL_NBR = A.FL_NBR\r\n                                                                  AND R.FL_EXP_CCYY = A.FL_EXP_CCYY\r\n                                                                  AND R.USDOT_NBR = A.USDOT_NBR\r\n                                                                  AND R.REG_STATUS_DT BETWEEN CAST(@DATE1 AS DATE) AND CAST(@DATE2 AS DATE)\r\n                                                                  AND R.REG_STATUS_CD = 'SUS') )\r\n                                              OR ( EXISTS (SELECT 1\r\n                                                           FROM  "+   SCHEMA_TRANS + ".MCS_IR_SUP SUP\r\n                                                           WHERE  SUP.ACCOUNT_NBR = A.ACCOUNT_NBR\r\n                                                                  AND SUP.FL_NBR = A.FL_NBR\r\n                                                                  AND SUP.FL_EXP_CCYY = A.FL_EXP_CCYY\r\n                                                                  AND SUP.FL_EXP_MM = A.FL_EXP_MM\r\n                                                                  AND SUP.SUP_STAT_IND IN ( 'C', 'R', 'P' )\r\n                                                                  AND SUP.PAYMENT_DT BETWEEN CAST(@DATE1 AS DATE) AND CAST(@DATE2 AS DATE)) )\r\n                                              OR ( EXISTS (SELECT 1\r\n                                                           FROM  "+   SCHEMA_TRANS + ".MCS_IR_FL_VEH FLTV,\r\n                                                                 "+   SCHEMA_TRANS + ".MCS_IR_REG REG,\r\n                                                                 "+   SCHEMA_TRANS + ".MCS_IR_VEH VEH\r\n                                                           WHERE  FLTV.ACCOUNT_NBR = A.ACCOUNT_NBR\r\n                                                                  AND FLTV.FL_NBR = A.FL_NBR\r\n                                                                  AND FLTV.FL_EXP_CCYY = A.FL_EXP_CCYY\r\n                                                                  AND FLTV.FL_EXP_MM = A.FL_EXP_MM\r\n                                                                  AND FLTV.REG_ID = REG.REG_ID\r\n                                                                  AND FLTV.VEH_ID = VEH.VEH_ID\r\n                                                                  AND FLTV.SEQ_NBR = VEH.SEQ_NBR\r\n                                                                  AND VEH.BODY_STYLE_IND IN (  " + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ", " + StringUtil.getCommaSeparatedStringFromArray(Constants.TrailerFleetBodyTypes.ToArray()) + @") "
                                                                  + @" 
                                                                  AND ( ( REG.PLATE_NBR != ''
                                                                          AND REG.PLATE_NBR IS NOT NULL
                                                                          AND ( REG_STATUS_CD IN ( 'ACT', 'SUP', 'SUS' )
                                                                                AND REG.REG_EFF_DT IS NOT NULL )
                                                                          AND ( REG.REG_ISSUE_DT BETWEEN CAST(@DATE1 AS DATE) AND CAST(@DATE2 AS DATE)
                                                                                 OR REG.REG_STATUS_DT BETWEEN CAST(@DATE1 AS DATE) AND CAST(@DATE2 AS DATE) ) )
                                                                         OR ( REG.TMP_AUTH_NBR != ''
                                                                              AND REG.TMP_AUTH_NBR IS NOT NULL
                                                                              AND ( REG.LAST_UPD_TS ) BETWEEN @DATE1 AND @DATE2 ) )
                                                                  AND ( A.FL_EXP_CCYY > Year(Getdate())
                                                                         OR ( A.FL_EXP_MM >= Month(Getdate())
                                                                              AND A.FL_EXP_CCYY = Year(Getdate()) )) ) ) )
                                ORDER  BY A.ACCOUNT_NBR,
                                          A.FL_NBR,
                                          A.FL_EXP_CCYY ";


        /// <summary>
        /// Vehicle-level rows for type 'I' fleets, one per registration at the highest I, P, C or R
        /// supplement for that vehicle and fleet period. Supplements typed 'AUD' and numbers listed
        /// in MCS_IR_CORRECTION with OPERATION_TYPE 'DISTANCE' are excluded. A plate or temporary
        /// authority number is required, and so is a cab card or temporary authority issue date. A
        /// row qualifies on a cab card issue, payment, invoice, registration update, status change
        /// or client status change in the window.
        /// </summary>
        private static string SQL_T0022_DAILY = "SELECT FL.ACCOUNT_NBR      AS CARRIER_ACCT_NBR,\r\n       FL.FL_EXP_CCYY      AS FLT_EXP_CCYY,\r\n       FL.FL_EXP_MM        AS FLT_EXP_MM,\r\n       FL.FL_EXP_DAY       AS FLT_EXP_DAY,\r\n       FL.FL_NBR           AS FLT_NBR,\r\n       FL.FL_STATUS_IND    AS FLEETSTATUS,\r\n       FL.FL_STATUS_EFF_DT,\r\n       FL.USDOT_NBR        AS IRP_CARRIER_ID_NUMBER,\r\n       FL.FL_CARRIER_TYPE_IND   AS FLT_TYPE,\r\n       S.SUP_NBR           AS SUPP_NBR,\r\n       S.SUP_EFF_DT        AS REGISTRATION_START_DATE,\r\n       S.PAYMENT_DT        AS PAYMENT_DATE,\r\n       S.CREATE_TS         AS SUP_CREATE_TS,\r\n       S.SUP_TYPE_IND      AS SUP_TYPE,\r\n       S.SUP_STAT_IND,\r\n       S.INVOICE_DT        AS INVOICE_DATE,\r\n       IC.AC_STAT_IND,\r\n       IC.AC_STAT_EFF_DT,\r\n       MC.CLIENT_STATUS,\r\n       MC.LAST_UPD_TS      AS CLIENT_LAST_UPD_TS,\r\n       B.REG_ID            AS REG_ID,\r\n       B.VEH_ID            AS VEH_ID,\r\n       B.SEQ_NBR           AS SEQ_NBR,\r\n       B.VEH_STATUS_IND,\r\n       B.VEH_SRVC_TS       AS VEH_SERVICE_TS,\r\n       B.VEH_STATUS_IND,\r\n       A.REG_STATUS_CD     AS REG_STATUS_CD,\r\n       A.REG_STATUS_DT     AS REG_STATUS_DT,\r\n       A.PLATE_NBR         AS LICENSE_PLATE_NUMBER,\r\n       A.UNIT_NBR          AS UNIT_NUMBER,\r\n       A.OWNER_NAME        AS OPERATOR_NAME,\r\n       A.TITLE_NBR         AS TITLE_NUMBER,\r\n       A.TITLE_JUR         AS TITLE_JURISDICTION,\r\n       A.GROSS_WGT_LBS     AS GVW,\r\n       A.USDOT_NBR         AS SAFETY_CARRIER,\r\n       A.REG_EFF_DT        AS REG_EFF_DT,\r\n       A.LAST_UPD_TS       AS LAST_UPD_TS,\r\n       A.TMP_AUTH_NBR      AS TEAR_NUMBER,\r\n       A.TMP_AUTH_ISSUE_DT AS TEAR_ISSUE_DATE,\r\n       A.TMP_AUTH_EFF_DT   AS TEAR_EFF_DATE,\r\n       A.TMP_AUTH_EXP_DT   AS TEAR_EXP_DATE,\r\n       A.CAB_CARD_ISSUE_DT AS CAB_CARD_ISSUE_DT,\r\n       D.VIN_ID            AS VIN,\r\n       D.MODEL_CCYY        AS MODEL_YEAR,\r\n       D.MODEL_MAKE_IND    AS MAKE,\r\n       D.BODY_STYLE_IND    AS MTYPE,\r\n       D.FUEL_TYPE_IND     AS FUEL,\r\n       D.UNLADEN_WGT       AS UNLADEN_WEIGHT,\r\n       D.AXLES             AS NUMBER_OF_AXLES,\r\n       D.COMBINED_AXLES    AS COMBINED_AXLES,\r\n       D.SEATS             AS SEATS,\r\n       VS.DELETE_DT        AS DELETE_DT,\r\n       A.WGT_GROUP_NBR     AS WEIGHT_GROUP_NBR,\r\n       VS.DEL_REASON_IND   AS DELETE_REASON_I,\r\n       VS.SRVC_TYPE_IND    AS VEH_SRVC_TYPE\r\nFROM  " + SCHEMA_TRANS + ".MCS_IR_REG A,\r\n      " + SCHEMA_TRANS + ".MCS_IR_FL_VEH B,\r\n      " + SCHEMA_TRANS + ".MCS_IR_VEH D,\r\n      " + SCHEMA_TRANS + ".MCS_IR_FL FL,\r\n      " + SCHEMA_TRANS + ".MCS_IR_SUP S,\r\n      " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n      " + SCHEMA_TRANS + ".MCS_IR_CLIENT IC,\r\n      " + SCHEMA_TRANS + ".MCS_CLIENT MC\r\nWHERE  A.REG_ID = B.REG_ID\r\n       AND IC.CAN = MC.CAN\r\n       AND MC.UID1 = (SELECT Max(UID1)\r\n                      FROM  " + SCHEMA_TRANS + ".MCS_CLIENT\r\n                      WHERE  CAN = MC.CAN)\r\n      AND ( FL.FL_EXP_CCYY = (SELECT Max(FL_EXP_CCYY)\r\n                               FROM " + SCHEMA_TRANS + ".MCS_IR_FL\r\n                               WHERE  ACCOUNT_NBR = FL.ACCOUNT_NBR\r\n                                      AND FL_NBR = FL.FL_NBR\r\n                                      AND ( ( FL_EXP_MM >= Month(Getdate())\r\n                                              AND FL_EXP_CCYY = Year(Getdate()) )\r\n                                             OR FL_EXP_CCYY > Year(Getdate()) ))\r\n            OR ( FL.FL_EXP_MM >= Month(Getdate())\r\n                 AND FL.FL_EXP_CCYY = Year(Getdate()) ) )\r\n       AND B.ACCOUNT_NBR = IC.ACCOUNT_NBR\r\n       AND B.ACCOUNT_NBR = FL.ACCOUNT_NBR\r\n       AND B.FL_NBR = FL.FL_NBR\r\n       AND B.FL_EXP_CCYY = FL.FL_EXP_CCYY\r\n       AND B.FL_EXP_MM = FL.FL_EXP_MM\r\n       AND B.VEH_ID = D.VEH_ID\r\n       AND B.SEQ_NBR = D.SEQ_NBR\r\n       AND B.REG_ID = VS.REG_ID\r\n       AND S.ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n       AND S.FL_NBR = VS.FL_NBR\r\n       AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n       AND S.FL_EXP_MM = VS.FL_EXP_MM\r\n       AND S.SUP_NBR = VS.SUP_NBR\r\n       AND VS.SUP_NBR = (SELECT Max(S1.SUP_NBR)\r\n                         FROM  " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS2,\r\n                               " + SCHEMA_TRANS + ".MCS_IR_SUP S1\r\n                         WHERE  VS2.ACCOUNT_NBR = S1.ACCOUNT_NBR\r\n                                AND VS2.FL_NBR = S1.FL_NBR\r\n                                AND VS2.FL_EXP_CCYY = S1.FL_EXP_CCYY\r\n                                AND VS2.FL_EXP_MM = S1.FL_EXP_MM\r\n                                AND VS2.SUP_NBR = S1.SUP_NBR\r\n                                AND VS.ACCOUNT_NBR = VS2.ACCOUNT_NBR\r\n                                AND VS.FL_NBR = VS2.FL_NBR\r\n                                AND VS.FL_EXP_CCYY = VS2.FL_EXP_CCYY\r\n                                AND VS.FL_EXP_MM = VS2.FL_EXP_MM\r\n                                AND VS.VEH_ID = VS2.VEH_ID\r\n                                AND S1.SUP_STAT_IND IN ( 'I', 'P', 'C', 'R' )\r\n                                AND S1.SUP_TYPE_IND <> ' AUD')\r\n       AND S.SUP_STAT_IND IN ( 'I', 'P', 'C', 'R' ) \r\n       AND FL.CMV_FL_TYPE IN ('I')\r\n       AND D.BODY_STYLE_IND IN (  " + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ", " + StringUtil.getCommaSeparatedStringFromArray(Constants.TrailerFleetBodyTypes.ToArray()) + @") 
       AND S.SUP_TYPE_IND NOT IN ('AUD')
       AND S.SUP_NBR NOT IN (SELECT CORR.COR_SUP_NBR FROM " + SCHEMA_TRANS + ".MCS_IR_CORRECTION CORR \r\n                             WHERE CORR.COR_UID=S.UID1 \r\n                             AND CORR.OPERATION_TYPE='DISTANCE')" + @"
       AND ( ( A.PLATE_NBR IS NOT NULL
               AND A.PLATE_NBR != '' )
              OR ( A.TMP_AUTH_NBR IS NOT NULL
                   AND A.TMP_AUTH_NBR != '' ) )
       AND ( A.CAB_CARD_ISSUE_DT IS NOT NULL
              OR A.TMP_AUTH_ISSUE_DT IS NOT NULL )
       AND ( ( A.CAB_CARD_ISSUE_DT BETWEEN CAST(@DATE1 AS DATE) AND CAST(@DATE2 AS DATE) )
              OR ( S.PAYMENT_DT BETWEEN CAST(@DATE1 AS DATE) AND CAST(@DATE2 AS DATE) )
              OR ( S.INVOICE_DT BETWEEN CAST(@DATE1 AS DATE) AND CAST(@DATE2 AS DATE) )
              OR ( ( A.LAST_UPD_TS ) BETWEEN @DATE1 AND @DATE2 )
              OR ( IC.AC_STAT_EFF_DT BETWEEN @DATE1 AND @DATE2
                   AND FL.FL_EXP_CCYY = (SELECT MIN(Q.FL_EXP_CCYY)
                                         FROM  " + SCHEMA_TRANS + @".MCS_IR_FL_VEH Q
                                         WHERE  Q.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                                AND Q.VEH_ID = VS.VEH_ID
                                                AND ( Q.FL_EXP_CCYY > Year(Getdate())
                                                       OR Q.FL_EXP_CCYY = Year(Getdate())
                                                          AND Q.FL_EXP_MM >= Month(Getdate()) )) )
              OR ( FL.FL_STATUS_EFF_DT BETWEEN @DATE1 AND @DATE2
                   AND FL.FL_EXP_CCYY = (SELECT MIN(Q.FL_EXP_CCYY)
                                         FROM  " + SCHEMA_TRANS + @".MCS_IR_FL_VEH Q
                                         WHERE  Q.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                                AND Q.VEH_ID = VS.VEH_ID
                                                AND ( Q.FL_EXP_CCYY > Year(Getdate())
                                                       OR Q.FL_EXP_CCYY = Year(Getdate())
                                                          AND Q.FL_EXP_MM >= Month(Getdate()) )) )
              OR ( MC.last_upd_ts BETWEEN @DATE1 AND @DATE2
                   AND (IC.AC_STAT_IND='A' OR FL.FL_STATUS_IND='A')
                   AND MC.CLIENT_STATUS != (SELECT ISNULL(CLIENT_STATUS, MC.CLIENT_STATUS)
                                                                FROM   " + SCHEMA_TRANS + @".MCS_CLIENT
                                                                WHERE  LAST_UPD_TS < @DATE1
                                                                       AND CAN = MC.CAN
                                                                       AND UID1 = (SELECT Max(UID1)
                                                                                   FROM   " + SCHEMA_TRANS + @".MCS_CLIENT
                                                                                   WHERE  CAN = MC.CAN
                                                                                          AND LAST_UPD_TS < @DATE1))
                   AND FL.FL_EXP_CCYY = (SELECT Max(Q.FL_EXP_CCYY)
                                         FROM  " + SCHEMA_TRANS + @".MCS_IR_FL_VEH Q
                                         WHERE  Q.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                                AND Q.VEH_ID = VS.VEH_ID
                                                AND ( Q.FL_EXP_CCYY > Year(Getdate())
                                                       OR Q.FL_EXP_CCYY = Year(Getdate())
                                                          AND Q.FL_EXP_MM >= Month(Getdate()) )) ) ) 
    ORDER  BY FL.ACCOUNT_NBR,
          FL.FL_NBR,
          FL.FL_EXP_CCYY DESC ";

        private static string SQL_T0028_DAILY = "SELECT FL.ACCOUNT_NBR      AS CARRIER_ACCT_NBR,\r\n       FL.FL_EXP_CCYY      AS FLT_EXP_CCYY,\r\n       FL.FL_EXP_MM        AS FLT_EXP_MM,\r\n       FL.FL_EXP_DAY       AS FLT_EXP_DAY,\r\n       FL.FL_NBR           AS FLT_NBR,\r\n       FL.FL_STATUS_IND    AS FLEETSTATUS,\r\n       FL.FL_STATUS_EFF_DT,\r\n       FL.USDOT_NBR        AS IRP_CARRIER_ID_NUMBER,\r\n       FL.FL_CARRIER_TYPE_IND   AS FLT_TYPE,\r\n       S.SUP_NBR           AS SUPP_NBR,\r\n       S.SUP_EFF_DT        AS REGISTRATION_START_DATE,\r\n       S.PAYMENT_DT        AS PAYMENT_DATE,\r\n       S.CREATE_TS         AS SUP_CREATE_TS,\r\n       S.SUP_TYPE_IND      AS SUP_TYPE,\r\n       S.SUP_STAT_IND,\r\n       S.INVOICE_DT        AS INVOICE_DATE,\r\n       IC.AC_STAT_IND,\r\n       IC.AC_STAT_EFF_DT,\r\n       MC.CLIENT_STATUS,\r\n       MC.LAST_UPD_TS      AS CLIENT_LAST_UPD_TS,\r\n       B.REG_ID            AS REG_ID,\r\n       B.VEH_ID            AS VEH_ID,\r\n       B.SEQ_NBR           AS SEQ_NBR,\r\n       B.VEH_STATUS_IND,\r\n       B.VEH_SRVC_TS       AS VEH_SERVICE_TS,\r\n       B.VEH_STATUS_IND,\r\n       A.REG_STATUS_CD     AS REG_STATUS_CD,\r\n       A.REG_STATUS_DT     AS REG_STATUS_DT,\r\n       A.PLATE_NBR         AS LICENSE_PLATE_NUMBER,\r\n       A.UNIT_NBR          AS UNIT_NUMBER,\r\n       A.OWNER_NAME        AS OPERATOR_NAME,\r\n       A.TITLE_NBR         AS TITLE_NUMBER,\r\n       A.TITLE_JUR         AS TITLE_JURISDICTION,\r\n       A.GROSS_WGT_LBS     AS GVW,\r\n       A.USDOT_NBR         AS SAFETY_CARRIER,\r\n       A.REG_EFF_DT        AS REG_EFF_DT,\r\n       A.LAST_UPD_TS       AS LAST_UPD_TS,\r\n       A.TMP_AUTH_NBR      AS TEAR_NUMBER,\r\n       A.TMP_AUTH_ISSUE_DT AS TEAR_ISSUE_DATE,\r\n       A.TMP_AUTH_EFF_DT   AS TEAR_EFF_DATE,\r\n       A.TMP_AUTH_EXP_DT   AS TEAR_EXP_DATE,\r\n       A.CAB_CARD_ISSUE_DT AS CAB_CARD_ISSUE_DT,\r\n       D.VIN_ID            AS VIN,\r\n       D.MODEL_CCYY        AS MODEL_YEAR,\r\n       D.MODEL_MAKE_IND    AS MAKE,\r\n       D.BODY_STYLE_IND    AS MTYPE,\r\n       D.FUEL_TYPE_IND     AS FUEL,\r\n       D.UNLADEN_WGT       AS UNLADEN_WEIGHT,\r\n       D.AXLES             AS NUMBER_OF_AXLES,\r\n       D.COMBINED_AXLES    AS COMBINED_AXLES,\r\n       D.SEATS             AS SEATS,\r\n       VS.DELETE_DT        AS DELETE_DT,\r\n       A.WGT_GROUP_NBR     AS WEIGHT_GROUP_NBR,\r\n       VS.DEL_REASON_IND   AS DELETE_REASON_I,\r\n       VS.SRVC_TYPE_IND    AS VEH_SRVC_TYPE,\r\n       FL.REGISTRANT_NAME  AS AccountName,\r\n       FL.FL_DBA_NAME      AS FleetDBAName,\r\n       RIGHT('000000000' + CONVERT(VARCHAR, FL.TIN), 9) AS LICENSE_NO\r\nFROM  " + SCHEMA_TRANS + ".MCS_IR_REG A,\r\n      " + SCHEMA_TRANS + ".MCS_IR_FL_VEH B,\r\n      " + SCHEMA_TRANS + ".MCS_IR_VEH D,\r\n      " + SCHEMA_TRANS + ".MCS_IR_FL FL,\r\n      " + SCHEMA_TRANS + ".MCS_IR_SUP S,\r\n      " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n      " + SCHEMA_TRANS + ".MCS_IR_CLIENT IC,\r\n      " + SCHEMA_TRANS + ".MCS_CLIENT MC\r\nWHERE  A.REG_ID = B.REG_ID\r\n       AND IC.CAN = MC.CAN\r\n       AND MC.UID1 = (SELECT Max(UID1)\r\n                      FROM  " + SCHEMA_TRANS + ".MCS_CLIENT\r\n                      WHERE  CAN = MC.CAN)\r\n       AND ( FL.FL_EXP_CCYY = (SELECT Max(FL_EXP_CCYY)\r\n                               FROM " + SCHEMA_TRANS + ".MCS_IR_FL\r\n                               WHERE  ACCOUNT_NBR = FL.ACCOUNT_NBR\r\n                                      AND FL_NBR = FL.FL_NBR\r\n                                      AND ( ( FL_EXP_MM >= Month(Getdate())\r\n                                              AND FL_EXP_CCYY = Year(Getdate()) )\r\n                                             OR FL_EXP_CCYY > Year(Getdate()) ))\r\n            OR ( FL.FL_EXP_MM >= Month(Getdate())\r\n                 AND FL.FL_EXP_CCYY = Year(Getdate()) ) )\r\n       AND B.ACCOUNT_NBR = IC.ACCOUNT_NBR\r\n       AND B.ACCOUNT_NBR = FL.ACCOUNT_NBR\r\n       AND B.FL_NBR = FL.FL_NBR\r\n       AND B.FL_EXP_CCYY = FL.FL_EXP_CCYY\r\n       AND B.FL_EXP_MM = FL.FL_EXP_MM\r\n       AND B.VEH_ID = D.VEH_ID\r\n       AND B.SEQ_NBR = D.SEQ_NBR\r\n       AND B.REG_ID = VS.REG_ID\r\n       AND S.ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n       AND S.FL_NBR = VS.FL_NBR\r\n       AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n       AND S.FL_EXP_MM = VS.FL_EXP_MM\r\n       AND S.SUP_NBR = VS.SUP_NBR\r\n       AND VS.SUP_NBR = (SELECT Max(S1.SUP_NBR)\r\n                         FROM  " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS2,\r\n                               " + SCHEMA_TRANS + ".MCS_IR_SUP S1\r\n                         WHERE  VS2.ACCOUNT_NBR = S1.ACCOUNT_NBR\r\n                                AND VS2.FL_NBR = S1.FL_NBR\r\n                                AND VS2.FL_EXP_CCYY = S1.FL_EXP_CCYY\r\n                                AND VS2.FL_EXP_MM = S1.FL_EXP_MM\r\n                                AND VS2.SUP_NBR = S1.SUP_NBR\r\n                                AND VS.ACCOUNT_NBR = VS2.ACCOUNT_NBR\r\n                                AND VS.FL_NBR = VS2.FL_NBR\r\n                                AND VS.FL_EXP_CCYY = VS2.FL_EXP_CCYY\r\n                                AND VS.FL_EXP_MM = VS2.FL_EXP_MM\r\n                                AND VS.VEH_ID = VS2.VEH_ID\r\n                                AND S1.SUP_STAT_IND IN ( 'I', 'P', 'C', 'R' )\r\n                                AND S1.SUP_TYPE_IND <> ' AUD')\r\n       AND S.SUP_STAT_IND IN ( 'I', 'P', 'C', 'R' ) \r\n       AND FL.CMV_FL_TYPE IN ('C')\r\n       AND FL.FL_CARRIER_TYPE_IND != ('" + Constants.CMVFleetTypes.Foreign_Power_Fleet + @"')
       AND D.BODY_STYLE_IND IN (  " + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ", " + StringUtil.getCommaSeparatedStringFromArray(Constants.TrailerFleetBodyTypes.ToArray()) + @") 
       AND S.SUP_TYPE_IND NOT IN ('AUD')
       AND S.SUP_NBR NOT IN (SELECT CORR.COR_SUP_NBR FROM " + SCHEMA_TRANS + ".MCS_IR_CORRECTION CORR \r\n                             WHERE CORR.COR_UID=S.UID1 \r\n                             AND CORR.OPERATION_TYPE='DISTANCE')" + @"
       AND ( ( A.PLATE_NBR IS NOT NULL
               AND A.PLATE_NBR != '' )
              OR ( A.TMP_AUTH_NBR IS NOT NULL
                   AND A.TMP_AUTH_NBR != '' ) )
       AND ( A.CAB_CARD_ISSUE_DT IS NOT NULL
              OR A.TMP_AUTH_ISSUE_DT IS NOT NULL )
       AND ( ( S.CAB_CARD_ISSUE_DT BETWEEN @DATE1 AND @DATE2 )
              OR ( S.PAYMENT_DT BETWEEN @DATE1 AND @DATE2 )
              OR ( S.INVOICE_DT BETWEEN @DATE1 AND @DATE2 )
              OR ( ( A.LAST_UPD_TS ) BETWEEN @DATE1 AND @DATE2 )
              OR ( IC.AC_STAT_EFF_DT BETWEEN @DATE1 AND @DATE2
                   AND FL.FL_EXP_CCYY = (SELECT MIN(Q.FL_EXP_CCYY)
                                         FROM  " + SCHEMA_TRANS + @".MCS_IR_FL_VEH Q
                                         WHERE  Q.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                                AND Q.VEH_ID = VS.VEH_ID
                                                AND ( Q.FL_EXP_CCYY > Year(Getdate())
                                                       OR Q.FL_EXP_CCYY = Year(Getdate())
                                                          AND Q.FL_EXP_MM >= Month(Getdate()) )) )
              OR ( FL.FL_STATUS_EFF_DT BETWEEN @DATE1 AND @DATE2
                   AND FL.FL_EXP_CCYY = (SELECT MIN(Q.FL_EXP_CCYY)
                                         FROM  " + SCHEMA_TRANS + @".MCS_IR_FL_VEH Q
                                         WHERE  Q.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                                AND Q.VEH_ID = VS.VEH_ID
                                                AND ( Q.FL_EXP_CCYY > Year(Getdate())
                                                       OR Q.FL_EXP_CCYY = Year(Getdate())
                                                          AND Q.FL_EXP_MM >= Month(Getdate()) )) )
              OR ( MC.last_upd_ts BETWEEN @DATE1 AND @DATE2
                   AND (IC.AC_STAT_IND='A' OR FL.FL_STATUS_IND='A')
                   AND MC.CLIENT_STATUS != (SELECT ISNULL(CLIENT_STATUS, MC.CLIENT_STATUS)
                                                                FROM   " + SCHEMA_TRANS + @".MCS_CLIENT
                                                                WHERE  LAST_UPD_TS < @DATE1
                                                                       AND CAN = MC.CAN
                                                                       AND UID1 = (SELECT Max(UID1)
                                                                                   FROM   " + SCHEMA_TRANS + @".MCS_CLIENT
                                                                                   WHERE  CAN = MC.CAN
                                                                                          AND LAST_UPD_TS < @DATE1))
                   AND FL.FL_EXP_CCYY = (SELECT Max(Q.FL_EXP_CCYY)
                                         FROM  " + SCHEMA_TRANS + @".MCS_IR_FL_VEH Q
                                         WHERE  Q.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                                AND Q.VEH_ID = VS.VEH_ID
                                                AND ( Q.FL_EXP_CCYY > Year(Getdate())
                                                       OR Q.FL_EXP_CCYY = Year(Getdate())
                                                          AND Q.FL_EXP_MM >= Month(Getdate()) )) ) ) 
    ORDER  BY FL.ACCOUNT_NBR,
          FL.FL_NBR,
          FL.FL_EXP_CCYY DESC ";
        /// <summary>
        /// Registrations on the vehicle's highest C or R supplement for its fleet period, excluding
        /// 'AUD' types and DISTANCE corrections. A cab card issue date is required, and the row
        /// qualifies on a cab card issue in the window or a DEV service paid in it. The vehicle
        /// link must be 'A' or the service DEV. Rows already in MCS_DESTINY_DRIVER for the same
        /// account, supplement, fleet period and vehicle are left out, so results shrink as rows
        /// are added there. Lines starting with -- are SQL comments.
        /// </summary>
        private static String SQL_DESTINY = @"SELECT FL.ACCOUNT_NBR AS CARRIER_ACCT_NBR,
                                        FL.FL_EXP_CCYY AS FLT_EXP_CCYY,
                                        FL.FL_EXP_MM AS FLT_EXP_MM,
                                        FL.FL_EXP_DAY AS FLT_EXP_DAY,
                                        FL.FL_NBR AS FLT_NBR,
                                        FL.FL_STATUS_IND AS FLEETSTATUS,
                                        FL.FL_STATUS_EFF_DT,
                                        FL.USDOT_NBR AS IRP_CARRIER_ID_NUMBER,
                                        FL.FL_CARRIER_TYPE_IND AS FLT_TYPE,
                                        S.SUP_NBR AS SUPP_NBR,
                                        S.SUP_EFF_DT AS REGISTRATION_START_DATE,
                                        S.PAYMENT_DT AS PAYMENT_DATE,
                                        S.CREATE_TS AS SUP_CREATE_TS,
                                        S.SUP_TYPE_IND AS SUP_TYPE,
                                        S.SUP_STAT_IND,
                                        S.INVOICE_DT AS INVOICE_DATE,
                                        S.SUP_EFF_DT,
                                        S.CREATE_USERID,
                                        B.REG_ID AS REG_ID,
                                        B.VEH_ID AS VEH_ID,
                                        B.SEQ_NBR AS SEQ_NBR,
                                        B.VEH_STATUS_IND,
                                        B.VEH_SRVC_TS AS VEH_SERVICE_TS,
                                        B.VEH_STATUS_IND,
                                        A.REG_STATUS_CD AS REG_STATUS_CD,
                                        A.REG_STATUS_DT AS REG_STATUS_DT,
                                        A.PLATE_NBR AS LICENSE_PLATE_NUMBER,
                                        A.UNIT_NBR AS UNIT_NUMBER,
                                        A.OWNER_NAME AS OPERATOR_NAME,
                                        A.TITLE_NBR AS TITLE_NUMBER,
                                        A.TITLE_JUR AS TITLE_JURISDICTION,
                                        A.GROSS_WGT_LBS AS GVW,
                                        A.USDOT_NBR AS SAFETY_CARRIER,
                                        A.REG_EFF_DT AS REG_EFF_DT,
                                        A.LAST_UPD_TS AS LAST_UPD_TS,
                                        A.TMP_AUTH_NBR AS TEAR_NUMBER,
                                        A.TMP_AUTH_ISSUE_DT AS TEAR_ISSUE_DATE,
                                        A.TMP_AUTH_EFF_DT AS TEAR_EFF_DATE,
                                        A.TMP_AUTH_EXP_DT AS TEAR_EXP_DATE,
                                        A.CAB_CARD_ISSUE_DT AS CAB_CARD_ISSUE_DT,
                                        D.VIN_ID AS VIN,
                                        D.MODEL_CCYY AS MODEL_YEAR,
                                        D.MODEL_MAKE_IND AS MAKE,
                                        D.BODY_STYLE_IND AS MTYPE,
                                        D.FUEL_TYPE_IND AS FUEL,
                                        D.UNLADEN_WGT AS UNLADEN_WEIGHT,
                                        D.COMBINED_AXLES AS NUMBER_OF_AXLES,
                                        D.SEATS,
                                        VS.DELETE_DT,
                                        A.WGT_GROUP_NBR AS WEIGHT_GROUP_NBR,
                                        VS.DEL_REASON_IND AS DELETE_REASON_I,
                                        VS.SRVC_TYPE_IND AS VEH_SRVC_TYPE,
                                        VS.HORSE_POWER,
                                        A.PURCH_DT,
                                        A.PURCH_M_USD,
                                        A.MSRP_M,
                                        A.FACTORY_M,
                                        A.TIN,
                                        A.USDOT_NBR,
                                        A.PLATE_NBR,
                                        A.PLATE_CCYY,
                                        A.STKR_NBR,
                                        FL.FL_CONTACT_NAME,
                                        FL.REGISTRANT_NAME,
                                        FL.FL_PHONE,
                                        FL.FL_FAX,
                                        FL.FL_DBA_NAME,
                                        D.COLOR,
                                        D.MODEL_MODEL_IND,
                                        A.GROSS_WGT_KGS 
                                FROM    " + SCHEMA_TRANS + @".MCS_IR_REG A,
                                        " + SCHEMA_TRANS + @".MCS_IR_FL_VEH B,
                                        " + SCHEMA_TRANS + @".MCS_IR_VEH D,
                                        " + SCHEMA_TRANS + @".MCS_IR_FL FL,
                                        " + SCHEMA_TRANS + @".MCS_IR_SUP S,
                                        " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS
                                WHERE A.REG_ID = B.REG_ID
                                    AND B.ACCOUNT_NBR = FL.ACCOUNT_NBR
                                    AND B.FL_NBR = FL.FL_NBR
                                    AND B.FL_EXP_CCYY = FL.FL_EXP_CCYY
                                    AND B.FL_EXP_MM = FL.FL_EXP_MM
                                    AND B.VEH_ID = D.VEH_ID
                                    AND B.SEQ_NBR = D.SEQ_NBR
                                    AND B.REG_ID = VS.REG_ID
                                    AND S.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                    AND S.FL_NBR = VS.FL_NBR
                                    AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                    AND S.FL_EXP_MM = VS.FL_EXP_MM
                                    AND S.SUP_NBR = VS.SUP_NBR
                                  --  AND VS.FL_EXP_CCYY = (SELECT Max(FL_EXP_CCYY)
                                  --                                            FROM   " + SCHEMA_TRANS + @".MCS_IR_FL_VEH Q
                                  -- Commented for issue  59980                 WHERE  VS.ACCOUNT_NBR = Q.ACCOUNT_NBR 
                                  --                                            AND VS.VEH_ID = Q.VEH_ID)
                                    AND VS.SUP_NBR =
                                    (SELECT Max(S1.SUP_NBR)
                                        FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS2,
                                            " + SCHEMA_TRANS + @".MCS_IR_SUP S1
                                        WHERE VS2.ACCOUNT_NBR = S1.ACCOUNT_NBR
                                        AND VS2.FL_NBR = S1.FL_NBR
                                        AND VS2.FL_EXP_CCYY = S1.FL_EXP_CCYY
                                        AND VS2.FL_EXP_MM = S1.FL_EXP_MM
                                        AND VS2.SUP_NBR = S1.SUP_NBR
                                        AND VS.ACCOUNT_NBR = VS2.ACCOUNT_NBR
                                        AND VS.FL_NBR = VS2.FL_NBR
                                        AND VS.FL_EXP_CCYY = VS2.FL_EXP_CCYY
                                        AND VS.FL_EXP_MM = VS2.FL_EXP_MM
                                        AND VS.VEH_ID = VS2.VEH_ID
                                        AND S1.SUP_STAT_IND IN ('C',
                                                                'R')
                                        AND S1.SUP_TYPE_IND <> 'AUD')
                                    AND S.SUP_STAT_IND IN ('C',
                                                            'R')
                                    AND S.SUP_TYPE_IND NOT IN ('AUD')
                                    AND S.SUP_NBR NOT IN
                                    (SELECT CORR.COR_SUP_NBR
                                        FROM " + SCHEMA_TRANS + @".MCS_IR_CORRECTION CORR
                                        WHERE CORR.COR_UID=S.UID1
                                        AND CORR.OPERATION_TYPE='DISTANCE')
                                    AND (A.PLATE_NBR IS NOT NULL
                                        AND A.PLATE_NBR != ' ')
                                    AND A.CAB_CARD_ISSUE_DT IS NOT NULL
                                    AND ((A.CAB_CARD_ISSUE_DT BETWEEN @DATE1 AND @DATE2) or ( VS.SRVC_TYPE_IND = 'DEV' and s.PAYMENT_DT BETWEEN @DATE1 AND @DATE2))
                                    AND (B.VEH_STATUS_IND ='A' or VS.SRVC_TYPE_IND = 'DEV')
									AND NOT EXISTS (select 1 from MCS_DESTINY_DRIVER where CARRIER_ACCT_NBR = vs.ACCOUNT_NBR 
                                                    and SUP_NBR = vs.SUP_NBR 
                                                    and FL_NBR = vs.FL_NBR 
                                                    and FL_EXP_CCYY = vs.FL_EXP_CCYY 
                                                    and FL_EXP_MM = vs.FL_EXP_MM 
                                                    and VEH_ID = vs.VEH_ID)
                                ORDER BY S.ACCOUNT_NBR,
                                            S.FL_NBR,
                                            S.FL_EXP_CCYY DESC,
                                            S.FL_EXP_MM,
                                            S.SUP_NBR ";
    }
}
