/*
 * Looks up and writes registration rows for a fleet registrant system by running SQL against the
 * registration, vehicle-supplement, fleet-vehicle, vehicle and document tables. Every public
 * method follows one path: log entry, get a connection from the injected IDao, build a command,
 * bind named parameters, then either execute a non-query or read only the first row and map it
 * through rsToDto or a scalar conversion. Failures are logged at fatal level with the call's
 * arguments and rethrown wrapped. A finally block closes the connection and reader and disposes
 * the command on every path. Query texts are instance string fields that prefix each table with
 * SCHEMA_TRANS, and two methods append filters at run time and size their parameter arrays to
 * match the appended placeholders.
 */
#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

using static Utility.Standard.Util.SerializationUtil;
using static Utility.Standard.Util.StringUtil;

#endregion

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Dao Implementation is responsible for DB transactions
    /// </summary>
    public partial class RegistrantDaoSql : BasicDao, RegistrantDao
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Constructor to invoke super class constructor.
        /// </summary>
        public RegistrantDaoSql(IDao daoImpl)
        {
            // Every method obtains connections, commands and parameters through this object and
            // none checks it for null, so a null argument only fails at the first call's
            // getDatabaseConnection, inside that method's try, where it is logged and wrapped.
            _daoImpl = daoImpl;
            // Used for the debug entry and exit lines and for the fatal line written before each
            // wrapped rethrow.
            logger = new AppLogger(typeof(RegistrantDaoSql));
            // Set last, after both dependencies above are assigned.
            _isInitialized = true;
        }

        #endregion

        #region SQLs

        /// <summary>
        /// Base query for searchOnlyOnRegistration. It joins supplement rows S to registration rows
        /// B on REG_ID, filters on the four fleet key parts, and returns only B's columns. It ends
        /// on a complete condition, so the caller can append one more AND clause to a local copy.
        /// </summary>
        string SQL_REG_DETAILS = @" SELECT B.*
                            FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP S,"+ SCHEMA_TRANS + @".MCS_IR_REG B 
                                 WHERE S.REG_ID=B.REG_ID 
                                    AND S.ACCOUNT_NBR= @ACCOUNT_NBR_IN 
                                    AND S.FL_NBR = @FL_NBR_IN 
                                    AND S.FL_EXP_CCYY= @FL_EXP_CCYY_IN 
                                    AND S.FL_EXP_MM = @FL_EXP_MM_IN ";

        /// <summary>
        /// Returns the registration row with the highest REG_ID for one vehicle. If the vehicle has
        /// no registration rows, the subquery yields NULL, the equality matches nothing, and the
        /// result is empty rather than an error.
        /// </summary>
        String FETCH_REG_EXISTS = @"SELECT *                       
               FROM                                            
                     " + SCHEMA_TRANS + @".MCS_IR_REG                 
               WHERE REG_ID =
               ( SELECT MAX(REG_ID)                            
               FROM " + SCHEMA_TRANS + @".MCS_IR_REG                  
               WHERE VEH_ID = @VEH_ID_IN)";

        /// <summary>
        /// Joins vehicle to supplement on both VEH_ID and SEQ_NBR, then supplement to registration
        /// on REG_ID. It returns only owner name and vehicle id for the five-part key: account,
        /// fleet, expiry year, expiry month and supplement number.
        /// </summary>
        String SQL_GET_MCS_IR_REG_DETAILS = @"SELECT " + SCHEMA_TRANS + @".MCS_IR_REG.OWNER_NAME," + SCHEMA_TRANS + @".MCS_IR_VEH.VEH_ID
                            FROM " + SCHEMA_TRANS + @".MCS_IR_VEH INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP ON " + SCHEMA_TRANS + @".MCS_IR_VEH.VEH_ID = " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP.VEH_ID AND " + SCHEMA_TRANS + @".MCS_IR_VEH.SEQ_NBR = " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP.SEQ_NBR INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_REG ON " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP.REG_ID = " + SCHEMA_TRANS + @".MCS_IR_REG.REG_ID
                              WHERE MCS_IR_VEH_SUP.ACCOUNT_NBR= @ACCOUNT_NBR 
                                AND MCS_IR_VEH_SUP.FL_NBR= @FL_NBR 
                                AND MCS_IR_VEH_SUP.FL_EXP_CCYY= @FL_EXP_CCYY 
                                AND MCS_IR_VEH_SUP.FL_EXP_MM= @FL_EXP_MM
                                AND MCS_IR_VEH_SUP.SUP_NBR = @SUP_NBR ";

        /// <summary>
        /// Same joins and five-part key as the preceding query, plus a VIN_ID equality, so the rows
        /// are narrowed to vehicles with that VIN.
        /// </summary>
        String SQL_GET_MCS_IR_REG_DETAIL_REFUND = @"SELECT " + SCHEMA_TRANS + @".MCS_IR_REG.OWNER_NAME," + SCHEMA_TRANS + @".MCS_IR_VEH.VEH_ID
                          FROM " + SCHEMA_TRANS + @".MCS_IR_VEH INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP ON " + SCHEMA_TRANS + @".MCS_IR_VEH.VEH_ID = " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP.VEH_ID AND " + SCHEMA_TRANS + @".MCS_IR_VEH.SEQ_NBR = " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP.SEQ_NBR INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_REG ON " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP.REG_ID = " + SCHEMA_TRANS + @".MCS_IR_REG.REG_ID
                            WHERE MCS_IR_VEH_SUP.ACCOUNT_NBR= @ACCOUNT_NBR
                                AND MCS_IR_VEH_SUP.FL_NBR= @FL_NBR 
                                AND MCS_IR_VEH_SUP.FL_EXP_CCYY= @FL_EXP_CCYY 
                                AND MCS_IR_VEH_SUP.FL_EXP_MM= @FL_EXP_MM
                                AND MCS_IR_VEH_SUP.SUP_NBR = @SUP_NBR 
                                AND MCS_IR_VEH.VIN_ID = @VIN_ID";

        /// <summary>
        /// Holds a {0} placeholder between the account and status conditions, so it must go through
        /// string.Format with an extra filter (possibly empty) before use. It selects active ('A')
        /// fleet vehicles whose registration expiry year equals the latest expiry year recorded for
        /// the same account and fleet number.
        /// </summary>
        String GET_ACTIVE_VEH_4_TEAR_SUSP = @"SELECT *
FROM    " + SCHEMA_TRANS + @".MCS_IR_REG reg,
       " + SCHEMA_TRANS + @".MCS_IR_FL_VEH flv
WHERE  flv.REG_ID = reg.REG_ID
       AND flv.ACCOUNT_NBR = @ACCOUNT_NBR
       {0}
       AND flv.VEH_STATUS_IND = 'A'
       AND reg.FL_EXP_CCYY = (SELECT Max(FL_EXP_CCYY)
                              FROM   " + SCHEMA_TRANS + @".MCS_IR_FL_VEH
                              WHERE  ACCOUNT_NBR = flv.ACCOUNT_NBR
                                     AND FL_NBR = flv.FL_NBR)  ";

        /// <summary>
        /// Returns registration columns for one VIN under the five-part key, reached through
        /// fleet-vehicle and vehicle rows matched on VEH_ID and SEQ_NBR. If several fleet-vehicle
        /// rows link to the same registration, that registration repeats, sorted by USDOT number
        /// and then fleet key.
        /// </summary>
        String GET_DETAIL_FOR_SUSPENSION_REPORT = @"SELECT R.*
                FROM   " + SCHEMA_TRANS + @".MCS_IR_FL_VEH FV,
                       " + SCHEMA_TRANS + @".MCS_IR_VEH V,
                       " + SCHEMA_TRANS + @".MCS_IR_REG R
                WHERE  FV.VEH_ID = V.VEH_ID
                       AND FV.SEQ_NBR = V.SEQ_NBR
                       AND FV.REG_ID = R.REG_ID
                       AND V.VIN_ID = @VIN_ID
                       AND R.ACCOUNT_NBR= @ACCOUNT_NBR
                       AND R.FL_NBR = @FL_NBR
                       AND R.FL_EXP_CCYY = @FL_EXP_CCYY
                       AND R.FL_EXP_MM = @FL_EXP_MM
                       AND R.SUP_NBR = @SUP_NBR
                ORDER  BY R.USDOT_NBR,
                          FV.ACCOUNT_NBR,
                          FV.FL_NBR,
                          FV.FL_EXP_CCYY
                          ";


        private string SQL_GET_OLDEST_REG_FOR_2290 = @"SELECT R.*
                                                        FROM " + SCHEMA_TRANS + @".MCS_IR_REG R
                                                        INNER JOIN " + SCHEMA_TRANS + @".MCS_DOCUMENT_REL_IRP DI ON DI.ACCOUNT_NBR = R.ACCOUNT_NBR
                                                        AND DI.FL_NBR = R.FL_NBR
                                                        AND DI.FL_EXP_CCYY = R.FL_EXP_CCYY
                                                        AND DI.FL_EXP_MM = R.FL_EXP_MM
                                                        AND DI.SUP_NBR = R.sup_nbr
                                                        AND DI.VEH_ID = R.VEH_ID
                                                        AND DI.DOC_TYPE = 'HVUT'
                                                        INNER JOIN " + SCHEMA_TRANS + @".MCS_DOCUMENT D ON D.DOC_NBR = DI.DOC_NBR
                                                        AND D.DOC_STAT_IND IN ('N','O')
                                                        WHERE R.ACCOUNT_NBR = @ACCOUNT_NBR
                                                            AND R.FL_NBR = @FL_NBR
                                                            AND R.FL_EXP_CCYY = @FL_EXP_CCYY
                                                            AND R.FL_EXP_MM = @FL_EXP_MM
                                                            AND R.SUP_NBR = @SUP_NBR
                                                            AND R.GROSS_WGT_LBS > @GROSS_WGT_LBS
                                                            AND DATEADD(day, @DAYS, R.purch_dt)  < @RUNDATE";

        #endregion

        #region FUNCTIONS

/// <summary>
        /// Insert Registrant details
        /// </summary>
        /// <param name="registrantDto"></param>
        public void insertRegistrant(RegistrantDto registrantDto)
        {
            // Inserts one registration row from the DTO using SQL_INS_VEH_REG_TBL. It opens its
            // own connection per call, so several inserts in a row are not grouped in one
            // transaction here.
            logger.debug("Entering RegistrantDaoSql.insertRegistrant()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INS_VEH_REG_TBL);

                // setStatement fills the command's parameters from registrantDto. It has to run
                // before ExecuteNonQuery so the statement has its values bound.
                setStatement(null, cmd, registrantDto);

                // The affected-row count is discarded, so an insert that changes no rows returns
                // normally; only a thrown exception reports failure to the caller.
                cmd.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // The fatal log includes the whole DTO rendered by InvokeMethods, so the failing
                // values can be seen. The wrapping exception keeps the provider error as
                // InnerException.
                logger.fatal("Exception in  RegistrantDaoSql.insertRegistrant() -Data["
                    + SerializationUtil.InvokeMethods(registrantDto) + "] Exception @ " + e);
                throw new Exception("Exception @ RegistrantDaoSql.insertRegistrant() @ "
                    + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure alike, releasing what was created; each check
                // guards against a failure before that object existed.
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting RegistrantDaoSql.insertRegistrant()");

        }
        /// <summary>
        /// Fetches the next registration id.
        /// </summary>
        /// <returns></returns>
        public int getRegId()
        {
            logger.debug("Entering RegistrantDaoSql.getRegId()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Starts at 1, so when SQL_REG_Id returns no row the caller receives 1 rather than an
            // error.
            int regId = 1;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Only the first column of the first row returned by SQL_REG_Id is used as the id;
                // any further rows or columns are ignored.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_REG_Id);

                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    // Convert.ToInt32 accepts whatever numeric type the provider returns, such as
                    // decimal or long. It throws OverflowException beyond the int range, and
                    // InvalidCastException for DBNull; both are caught below and rethrown wrapped.
                    regId = Convert.ToInt32(rs.GetValue(0));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  RegistrantDaoSql.getRegId() - Exception @ " + e);
                throw new Exception("Exception @ RegistrantDaoSql.getRegId() @ "
                    + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.getRegId()");

            return regId;
        }
        /// <summary>
        /// Fetches the registration of a fleet by unit number, VIN or vehicle id.
        /// </summary>
        /// <returns></returns>

        public RegistrantDto searchOnlyOnRegistration(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, string paramValue, string searchType)
        {
            logger.debug("Entering RegistrantDaoSql.searchOnlyOnRegistration()");
            // Works on a local copy so the clause appended below never alters the shared
            // SQL_REG_DETAILS field between calls.
            string SQL_BS = SQL_REG_DETAILS;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            RegistrantDto result = null;

            // Checked before the try, so this exception is neither logged nor wrapped. An empty
            // searchType sends the value to the VEH_ID branch, which needs a number.
            if (StringUtil.isEmpty(searchType) && !isNumeric(paramValue))
                throw new Exception("Parameter @ paramValue must be numeric when searchType is null or empty.");

            // Collects the arguments only so the fatal log can show them if the query fails.
            Dictionary<String, Object> debugParmMap = new Dictionary<String, Object>();

            debugParmMap.Add("accountNbr", accountNbr);
            debugParmMap.Add("fltNbr", fltNbr);
            debugParmMap.Add("fltExpCcYy", fltExpCcYy);
            debugParmMap.Add("fltExpMm", fltExpMm);
            debugParmMap.Add("paramValue", paramValue);
            debugParmMap.Add("searchType", searchType);
            try
            {
                // Counts the extra placeholders appended to the query. Each branch adds exactly
                // one, so the parameter array always has five slots: four for the fleet key and
                // one for the search value.
                int qryAdd = 0;
                // The comparison ignores case: "U" or "u" filters by unit number, "V" or "v" by
                // VIN, and any other value, including empty, by vehicle id.
                if (equalsIgnoreCase(searchType, "U"))
                {
                    SQL_BS += " AND B.UNIT_NBR = @UNIT_NBR ";
                    qryAdd++;
                }
                else if (equalsIgnoreCase(searchType, "V"))
                {
                    // Matches every vehicle id whose trimmed stored VIN equals the bound value.
                    // Registrations for several vehicle ids can therefore qualify, though only the
                    // first row read is returned.
                    SQL_BS += " AND B.VEH_ID in ( SELECT  DISTINCT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH  WHERE trim(VIN_ID)= @VIN_ID ) ";
                    qryAdd++;
                }
                else
                {
                    SQL_BS += " AND B.VEH_ID = @VEH_ID";
                    qryAdd++;
                }
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_BS);

                // Slot 4 must carry the name that the clause appended above uses, so these
                // branches have to stay in the same order and conditions as the ones that built
                // SQL_BS.
                IDbDataParameter[] iDatabaseParameters = _daoImpl.CreateIDbDataParameter(cmd, 4+qryAdd);

                _daoImpl.PopulateIDbDataParameter(iDatabaseParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(iDatabaseParameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(iDatabaseParameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(iDatabaseParameters[3], "FL_EXP_MM_IN", fltExpMm);
                if (equalsIgnoreCase(searchType, "U"))
                {
                    // Trimmed and upper-cased before binding, so the match succeeds only against
                    // stored unit numbers in upper case.
                    _daoImpl.PopulateIDbDataParameter(iDatabaseParameters[4], "UNIT_NBR", trimToEmpty(paramValue).ToUpper());
                }
                else if (equalsIgnoreCase(searchType, "V"))
                {
                    // The input VIN is trimmed to line up with the trim applied to the stored VIN
                    // inside the subquery.
                    _daoImpl.PopulateIDbDataParameter(iDatabaseParameters[4], "VIN_ID", trimToEmpty(paramValue));
                }
                else
                {
                    // defaultIfEmpty is given "0" as the value to bind in place of an empty
                    // paramValue.
                    _daoImpl.PopulateIDbDataParameter(iDatabaseParameters[4], "VEH_ID", defaultIfEmpty(paramValue, "0"));
                }
                _daoImpl.AddRange(cmd, iDatabaseParameters);

                rs = cmd.ExecuteReader();
                // Only the first row is mapped; with no ORDER BY, which registration comes first
                // among several matches is up to the database. The result stays null when nothing
                // matches.
                if (rs.Read())
                {
                    result = rsToDto(rs);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  RegistrantDaoSql.searchOnlyOnRegistration() -Data[" + SerializationUtil.GiveStringOfParas(debugParmMap) + "] Exception @ " + e);
                throw new Exception("Exception @ RegistrantDaoSql.searchOnlyOnRegistration() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.searchOnlyOnRegistration()");

            return result;
        }
        /// <summary>
        /// Checks whether the fleet holds an active or transferred vehicle counted for the given key.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="suppNo"></param>
        /// <param name="unitNo"></param>
        /// <param name="vin"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public bool isDeleted(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm,
                short suppNo, String unitNo, String vin, String tag)
        {
            logger.debug("Entering RegistrantDaoSql.isDeleted()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int vehCount = 0;
            Dictionary<String, Object> debugParmMap = new Dictionary<String, Object>();
            debugParmMap.Add("accountNo", accountNo);
            debugParmMap.Add("fleetNo", fleetNo);
            debugParmMap.Add("fleetExpYear", fleetExpYear);
            debugParmMap.Add("fleetExpMm", fleetExpMm);
            debugParmMap.Add("suppNo", suppNo);
            debugParmMap.Add("unitNo", unitNo);
            debugParmMap.Add("vin", vin);
            debugParmMap.Add("tag", tag);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // AXV_VEHICLE_STATUS is a count query whose first column of the first row gives
                // the number of matching vehicles.
                cmd = _daoImpl.CreateIDbCommand(conn, AXV_VEHICLE_STATUS);

                // Eleven slots. The first five carry the key with supplement number, and the last
                // six repeat account, fleet, year and month under separate names plus unit and
                // tag. Each placeholder in the command text needs its own uniquely named
                // parameter.
                IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(cmd, 11);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[1], "FLEET_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[2], "FLEET_YEAR_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[3], "FLEET_MONTH_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[4], "SUPP_NBR_IN", suppNo);


                // These repeat the first set's values, so a change to how the key is bound must be
                // made in both groups.
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[5], "ACCOUNT_NBR2_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[6], "FLEET_NBR2_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[7], "FLEET_YEAR2_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[8], "FLEET_MONTH2_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[9], "UNIT_NO2_IN", unitNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[10], "TAG2_IN", tag);

                _daoImpl.AddRange(cmd, iDbDataParameters);

                String flag = "N1";

                rs = cmd.ExecuteReader();
                // Convert.ToInt16 throws OverflowException for a count above 32767, which is then
                // wrapped. When no row comes back the count stays 0.
                if (rs.Read())
                    vehCount = Convert.ToInt16(rs.GetValue(0));

                // Any positive count gives true, for example a count of 2. Zero gives false.
                if (vehCount > 0)
                    flag = "Y";
                else
                    flag = "N";

                // Returning from inside the try still runs the finally block, but it skips the
                // exit debug line written further down.
                if (equals(flag, "Y"))
                    return true;
            }
            catch (Exception e)
            {

                logger.fatal("Exception in  RegistrantDaoSql.isDeleted() -Data["
                    + SerializationUtil.GiveStringOfParas(debugParmMap) + "] Exception @ " + e);
                throw new Exception("Exception @ RegistrantDaoSql.isDeleted() @ "
                    + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.isDeleted()");

            // Reached only when the count was zero or no row was returned.
            return false;
        }

        /// <summary>
        /// Fetches the fleet vehicle and registration details for the given key.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="suppNo"></param>
        /// <param name="vehicleId"></param>
        /// <returns></returns>
        public RegistrantDto getAllRegDetails(int accountNo, short fleetNo, short fleetExpYear,
            short fleetExpMm, short suppNo, int vehicleId)
        {
            logger.debug("Entering RegistrantDaoSql.getAllRegDetails()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            RegistrantDto registrant = null;

            Dictionary<String, Object> debugParmMap = new Dictionary<String, Object>();

            debugParmMap.Add("accountNo", accountNo);
            debugParmMap.Add("fleetNo", fleetNo);
            debugParmMap.Add("fleetExpYear", fleetExpYear);
            debugParmMap.Add("fleetExpMm", fleetExpMm);
            debugParmMap.Add("suppNo", suppNo);
            debugParmMap.Add("vehicleId", vehicleId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Binds all six key parts, including supplement number and vehicle id. The names
                // must match the _IN placeholders in SQL_FETCH_ALL_REG_DETAILS.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_ALL_REG_DETAILS);

                IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[4], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[5], "VEH_ID_IN", vehicleId);
                _daoImpl.AddRange(cmd, iDbDataParameters);


                rs = cmd.ExecuteReader();
                // Maps only the first row through rsToDto and returns null when the key matches
                // nothing.
                if (rs.Read())
                {
                    registrant = rsToDto(rs);
                }
            }
            catch (Exception e)
            {

                logger.fatal("Exception in  RegistrantDaoSql.getAllRegDetails() -Data["
                    + SerializationUtil.GiveStringOfParas(debugParmMap) + "] Exception @ " + e);
                throw new Exception("Exception @ RegistrantDaoSql.getAllRegDetails() @ "
                    + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.getAllRegDetails()");

            return registrant;
        }

        /// <summary>
        /// Fetches the registration info for the given key.Empty registrant if not found.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpCcYy"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="Searchparameter">
        /// VIN:@Searchparameter != VIN 
        /// UNIT NO:@Searchparameter != UNIT NO 
        /// PLATE NO:@Searchparameter != PLATE NO
        ///OWNER TITLE NO :@Searchparameter != OWNER TITLE NO 
        /// PHX_VEH_ID :@Searchparameter != PHX_VEH_ID </param>
        /// <param name="Searchflags">
        /// UNIT NO:Searchflags="U";
        ///VIN NO: Searchflags="V";
        /// OWNER's TITLE NBR: Searchflags="O";
        /// PLATE NBR: Searchflags="T";
        /// PHX_VEH_ID: Searchflags="S";
        ///For multiple search Combination=Searchflags=UV query By UNITNO & VINNO;
        ///For multiple search Combination=Searchflags=ABC where A=U,B=V,C=O;
        /// </param>
        /// <param name="forAxvOnly"></param>
        /// <returns>Vehicle Registration info </returns>
        public RegistrantDto getActiveRegDetails(int accountNo, short fleetNo, short fleetExpCcYy,
                                                 short fleetExpMm, List<string> Searchparameters,
                                                 string Searchflags, Boolean forAxvOnly = false)
        {
            logger.debug("Entering RegistrantDaoSql.getActiveRegDetails()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            RegistrantDto registrant = null;
            Dictionary<String, Object> debugParmMap = new Dictionary<String, Object>();
            debugParmMap.Add("accountNo", accountNo);
            debugParmMap.Add("fleetNo", fleetNo);
            debugParmMap.Add("fleetExpYear", fleetExpCcYy);
            debugParmMap.Add("fleetExpMm", fleetExpMm);
            debugParmMap.Add("nbr", Searchparameters);
            debugParmMap.Add("flag", Searchflags);

            try
            {
                String query = string.Empty;
                // Each character of the trimmed flags picks one filter, and it is paired by
                // position with Searchparameters. Example: flags "UV" take the unit from index 0
                // and the VIN from index 1. A null flags string throws here, inside the try, and
                // is wrapped.
                char[] listlength = Searchflags.Trim().ToCharArray();
                // One parameter per flag character on top of the four key parts, so "UV" gives six
                // slots.
                int statementlength = 4 + listlength.Length;
                string unit = string.Empty;
                string vin = string.Empty;
                string plate = string.Empty;
                string title = string.Empty;
                string phx_veh_id = string.Empty;

                // The base text must end so that each flag's AND clauses can be appended directly
                // after it.
                query = SQL_FETCH_REG_DETAILS_ACTIVE;
                for (int i = 0; i < listlength.Length; i++)
                {
                    if (listlength[i] == 'U')
                    {
                        query += SQL_FETCH_REG_DETAILS_ACTIVE_U;
                        // U and O always accept active vehicles or deleted ones whose registration
                        // is TRANSFERRED. V, T, P and S accept that only when forAxvOnly is true,
                        // and otherwise only active. The status clauses are ANDed together, so
                        // with forAxvOnly false, flags "UV" end up requiring active status.
                        query = query + @" AND (A.VEH_STATUS_IND='A' OR (A.VEH_STATUS_IND='D' and B.REG_STATUS_CD='" + RegistrantDto.RegistrationStatus.TRANSFERRED + "'))";
                        // A Searchparameters list shorter than the flags throws
                        // ArgumentOutOfRangeException here, which is logged and wrapped.
                        unit = Searchparameters[i];
                    }
                    else if (listlength[i] == 'V')
                    {
                        query += SQL_FETCH_REG_DETAILS_ACTIVE_V;

                        if (forAxvOnly)
                        {
                            query = query + @" AND (A.VEH_STATUS_IND='A' OR (A.VEH_STATUS_IND='D' and B.REG_STATUS_CD='" + RegistrantDto.RegistrationStatus.TRANSFERRED + "'))";
                        }
                        else
                        {
                            query += @" AND A.VEH_STATUS_IND='A'";
                        }
                        vin = Searchparameters[i];
                    }
                    else if (listlength[i] == 'O')
                    {
                        query += SQL_FETCH_REG_DETAILS_ACTIVE_O;
                        query = query + @" AND (A.VEH_STATUS_IND='A' OR (A.VEH_STATUS_IND='D' and B.REG_STATUS_CD='" + RegistrantDto.RegistrationStatus.TRANSFERRED + "'))";
                        title = Searchparameters[i];
                    }
                    else if (listlength[i] == 'T')
                    {
                        query += SQL_FETCH_REG_DETAILS_ACTIVE_T;

                        if (forAxvOnly)
                        {
                            query = query + @" AND (A.VEH_STATUS_IND='A' OR (A.VEH_STATUS_IND='D' and B.REG_STATUS_CD='" + RegistrantDto.RegistrationStatus.TRANSFERRED + "'))";
                        }
                        else
                        {
                            query += @" AND A.VEH_STATUS_IND='A'";
                        }
                        plate = Searchparameters[i];
                    }
                    else if (listlength[i] == 'P')
                    {
                        query += SQL_FETCH_REG_DETAILS_ACTIVE_P;

                        if (forAxvOnly)
                        {
                            query = query + @" AND (A.VEH_STATUS_IND='A' OR (A.VEH_STATUS_IND='D' and B.REG_STATUS_CD='" + RegistrantDto.RegistrationStatus.TRANSFERRED + "'))";
                        }
                        else
                        {
                            query += @" AND A.VEH_STATUS_IND='A'";
                        }

                        // P stores into the same title variable as O and later binds under
                        // TITLE_NBR_IN too. With both O and P in the flags, both slots receive
                        // whichever value was read last.
                        title = Searchparameters[i];
                    }
                    else if (listlength[i] == 'S')
                    {
                        query += SQL_FETCH_REG_DETAILS_ACTIVE_S;

                        if (forAxvOnly)
                        {
                            query = query + @" AND (A.VEH_STATUS_IND='A' OR (A.VEH_STATUS_IND='D' and B.REG_STATUS_CD='" + RegistrantDto.RegistrationStatus.TRANSFERRED + "'))";
                        }
                        else
                        {
                            query += @" AND A.VEH_STATUS_IND='A'";
                        }



                        // Bound later under PHX_VEH_ID, with no _IN suffix, so the S clause must
                        // use exactly that placeholder name.
                        phx_veh_id = Searchparameters[i];
                    }



                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, query);

                IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(cmd, statementlength);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[3], "FL_EXP_MM_IN", fleetExpMm);
                // Starts after the four key slots. The loop walks the same characters in the same
                // order as the query builder, so each bound value lands in the slot matching its
                // appended filter.
                int i1 = 4;
                foreach (char ch in listlength)
                {
                    if (ch == 'U')
                    {
                        // Each value is trimmed before binding; a null entry taken from
                        // Searchparameters throws at Trim and is wrapped.
                        _daoImpl.PopulateIDbDataParameter(iDbDataParameters[i1++], "UNIT_NBR_IN", unit.Trim());
                    }
                    else if (ch == 'V')
                    {
                        _daoImpl.PopulateIDbDataParameter(iDbDataParameters[i1++], "VIN_ID_IN", vin.Trim());
                    }
                    else if (ch == 'O')
                    {
                        _daoImpl.PopulateIDbDataParameter(iDbDataParameters[i1++], "TITLE_NBR_IN", title.Trim());
                    }
                    else if (ch == 'T')
                    {
                        _daoImpl.PopulateIDbDataParameter(iDbDataParameters[i1++], "PLATE_NBR_IN", plate.Trim());
                    }
                    else if (ch == 'P')
                    {
                        _daoImpl.PopulateIDbDataParameter(iDbDataParameters[i1++], "TITLE_NBR_IN", title.Trim());
                    }
                    else if (ch=='S')
                        _daoImpl.PopulateIDbDataParameter(iDbDataParameters[i1++], "PHX_VEH_ID", phx_veh_id.Trim());
                }
                _daoImpl.AddRange(cmd, iDbDataParameters);
                rs = cmd.ExecuteReader();
                // Only the first matching row is mapped; the method returns null when no vehicle
                // meets the key, filters and status conditions.
                if (rs.Read())
                {
                    registrant = rsToDto(rs);
                }

            }
            catch (Exception e)
            {

                // The fatal log carries the key, the parameter list and the flags, so a failed
                // combination can be reproduced.
                logger.fatal("Exception in  RegistrantDaoSql.getActiveRegDetails() -Data["
                    + SerializationUtil.GiveStringOfParas(debugParmMap) + "] Exception @ " + e);
                throw new Exception("Exception @ RegistrantDaoSql.getActiveRegDetails() @ "
                    + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.getActiveRegDetails()");

            return registrant;
        }
        #endregion
    }
}
