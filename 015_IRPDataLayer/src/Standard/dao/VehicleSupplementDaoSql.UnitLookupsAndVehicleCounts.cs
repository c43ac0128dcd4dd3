/*
 * Reads vehicle supplement rows and vehicle counts through the _daoImpl helper, opening a new
 * connection for each call. Each method first records its inputs in a dictionary used only in the
 * failure log. It then opens a connection, builds a command from a SQL constant or inline text,
 * fills a fixed-size array of named parameters, runs a reader and maps the rows either through
 * rsToDto or field by field. Several methods extend the SQL at run time with array-based
 * conditions, a closing parenthesis or a date window, so the size of the parameter array has to
 * follow the final text. Failures are logged as fatal and rethrown as a plain Exception whose
 * inner exception is the original, and each finally block closes whatever was opened.
 */
namespace IRPDataLayer.Standard.Dao
{
    using Utility.Standard.DataLayer.Abstract;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Util;
    using Utility.Standard.Vo.Enterprise;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using Utility.Standard.DataLayer; using System.Data;

    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {

        /// <summary>
        /// Returns every supplement row for one account, fleet, fleet expiry year and month, and
        /// supplement number, as a typed array. When nothing matches, the result is a zero-length
        /// array, never null.
        /// </summary>
        public VehicleSupplementDto[] fetchVehicleSuppDetailsByUnitNbr(int accountNbr, short fleetNumber
            , short fleetExpYear, short fleetExpMonth, short suppNo)
        {
                logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsByUnitNbr()");
                IDbConnection conn = null;
                IDbCommand ps = null;
                IDataReader rs = null;
                // Rows are gathered in an untyped ArrayList and turned into a VehicleSupplementDto
                // array only at the end, so callers receive a typed array.
                ArrayList list = new ArrayList();
                

            // The dictionary is only serialized into the fatal log message, so a failure shows the
            // exact key values that were queried; it is never sent to the database.
            Dictionary<String, Object> dic = new Dictionary<string, object>();
            dic.Add("accountNbr", accountNbr);
            dic.Add("fleetNumber", fleetNumber);
            dic.Add("fleetExpYear", fleetExpYear);
            dic.Add("fleetExpMonth", fleetExpMonth);
            dic.Add("suppNo", suppNo);

            try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    ps = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_DETAILS_BY_UNIT_NBR);
                    // The array is created with exactly five slots, one for each Populate call
                    // below. Adding a placeholder to SQL_FETCH_SUPPLEMENT_DETAILS_BY_UNIT_NBR
                    // means raising this count and adding a call in the same order.
                    IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(ps, 5);
                    int startIndex = 0;
                    // The names carry an _IN suffix and must match the placeholder names in the
                    // command text. The post-incremented startIndex fills slots 0 to 4 in order.
                    _daoImpl.PopulateIDbDataParameter(param[startIndex++], "ACCOUNT_NBR_IN", accountNbr);
                    _daoImpl.PopulateIDbDataParameter(param[startIndex++], "FL_NBR_IN", fleetNumber);
                    _daoImpl.PopulateIDbDataParameter(param[startIndex++], "FL_EXP_CCYY_IN", fleetExpYear);
                    _daoImpl.PopulateIDbDataParameter(param[startIndex++], "FL_EXP_MM_IN", fleetExpMonth);
                    _daoImpl.PopulateIDbDataParameter(param[startIndex++], "SUP_NBR_IN", suppNo);
                    // The parameters become part of the command only through AddRange. Populating
                    // them without this call would leave the placeholders unbound when the reader
                    // runs.
                    _daoImpl.AddRange(ps, param);
                    rs = ps.ExecuteReader();
                    while (rs.Read())
                    {
                        // rsToDto maps the reader's current row, so it has to be called inside the
                        // Read loop before the reader advances.
                        VehicleSupplementDto dto = rsToDto(rs);
                        list.Add(dto);
                    }
                }
                catch (Exception e)
                {
                    // The whole exception is logged with its text, together with the serialized
                    // key values, before it is wrapped.
                    logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppDetailsByUnitNbr() -Data["+SerializationUtil.GiveStringOfParas(dic)+ "] Exception @ "+e);
                    // The new exception keeps the original as InnerException, so callers can still
                    // reach the underlying provider error.
                    throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsByUnitNbr() @ " + e.Message, e);
                }
                finally
                {
                    // Each object is checked for null because the failure can happen before the
                    // connection, reader or command is assigned. A failed getDatabaseConnection
                    // call, for example, leaves all three null.
                    if (conn != null)
                        conn.Close();
                    if (rs != null)
                        rs.Close();
                    if (ps != null)
                        ps.Dispose();
                }
                // TrimToSize drops spare capacity in the ArrayList before the copy. ToArray with
                // the element type then gives a VehicleSupplementDto[] rather than object[].
                list.TrimToSize();
                logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSuppDetailsByUnitNbr()");
            return (VehicleSupplementDto[])list.ToArray(typeof(VehicleSupplementDto));
        }




        /// <summary>
        /// Returns the supplement rows that match the given account, fleet, expiry and supplement
        /// keys and the trimmed VIN. Despite the name, the result is a list: an empty list means no
        /// match, and the callers must test its Count themselves.
        /// </summary>
        public List<VehicleSupplementDto> vehicleExistsInFutureSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, String vin)
        {
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            List<VehicleSupplementDto> lst = new List<VehicleSupplementDto>();
            IDataReader rs = null;
            logger.debug("Entering VehicleSupplementDaoSql.vehicleExistsInFutureSupplement()");
            Dictionary<String, Object> dic = new Dictionary<string, object>();
            dic.Add("accountNo", accountNo);
            dic.Add("fltNo", fltNo);
            dic.Add("fltExpYear", fltExpYear);
            dic.Add("fltExpMonth", fltExpMonth);
            dic.Add("suppNo", suppNo);
            // The VIN is logged exactly as it was passed in, before trimming, so any padding sent
            // by the caller shows up in the log.
            dic.Add("vin", vin);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, VEHICLE_EXISTS_IN_FUTURE_SUPPLEMENT_BY_VIN);
                // The six slots map in order to indices 0 to 5, and the last one holds the VIN.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(pStmt, 6);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR", suppNo);
                // The VIN is trimmed so padded input still matches the stored value. A null vin
                // throws at this point inside the try, so it is logged and rethrown wrapped like a
                // database error.
                _daoImpl.PopulateIDbDataParameter(parameters[5], "vin_id", vin.Trim());
                _daoImpl.AddRange(pStmt, parameters);
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    // Every matching row is mapped through the same rsToDto used by the other
                    // supplement queries, so every method returns the same DTO shape.
                    lst.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                // Unlike the first method, this log line holds only e.Message in its text, and the
                // full exception is passed to the logger as a separate argument.
                logger.fatal("Exception in VehicleSupplementDaoSql.vehicleExistsInFutureSupplement()-Data["+SerializationUtil.GiveStringOfParas(dic)+"]@"+e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.vehicleExistsInFutureSupplement()@"+e.Message,e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (pStmt != null)
                    pStmt.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.vehicleExistsInFutureSupplement()");
            return lst;
        }




        /// <summary>
        /// Returns the supplement rows for the given keys that are limited to the listed service
        /// type indicators, mapped through rsToDto.
        /// </summary>
        public List<VehicleSupplementDto> fetchVehicleSuppDetails(int accountNbr, short fltNbr, short fltExpYear
            , short fltExpMonth, short supNbr, String[] srvcTypes)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetails()");
            IDbConnection conn = null;
            IDbCommand ps = null;
            IDataReader rs = null;
            List<VehicleSupplementDto> lstDto = new List<VehicleSupplementDto>();
            // The base text FETCH_VEH_SUP_DTOS_SRVC_TYPE is copied into a local string so the
            // service-type condition can be added without changing the shared constant.
            String query = FETCH_VEH_SUP_DTOS_SRVC_TYPE;
            Dictionary<String, Object> dic = new Dictionary<string, object>();
            dic.Add("accountNbr", accountNbr);
            dic.Add("fltNbr", fltNbr);
            dic.Add("fltExpYear", fltExpYear);
            dic.Add("fltExpMonth", fltExpMonth);
            dic.Add("supNbr", supNbr);
            dic.Add("srvcTypes", srvcTypes);
            try
            {
                // The condition is built by addQueryArray from srvcTypes and appended after " and
                // " every time, with no length check. What an empty or null array produces is
                // therefore decided by addQueryArray, and a throw here is logged and wrapped like
                // any other failure.
                query = query + " and " + _daoImpl.addQueryArray("SRVC_TYPE_IND", srvcTypes, true);
                conn = _daoImpl.getDatabaseConnection();
                ps = _daoImpl.CreateIDbCommand(conn,query);
                // Only the five key values are bound as named parameters. Whatever addQueryArray
                // writes for the service types lives in the SQL text and does not add slots here.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(ps, 5);
                int startIndex = 0;
                // The lower-case names must match the placeholders in
                // FETCH_VEH_SUP_DTOS_SRVC_TYPE. The order follows startIndex from 0 to 4.
                _daoImpl.PopulateIDbDataParameter(param[startIndex++], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[startIndex++], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(param[startIndex++], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[startIndex++], "fl_exp_mm", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(param[startIndex++], "sup_nbr", supNbr);
                _daoImpl.AddRange(ps, param);
                rs = ps.ExecuteReader();
                while (rs.Read())
                {
                    lstDto.Add(rsToDto(rs));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception occured in VehicleSupplementDaoSql.fetchVehicleSuppDetails()-Data["+SerializationUtil.GiveStringOfParas(dic)+"] @ "+exception);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetails() @ " + exception.Message, exception);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (ps != null)
                    ps.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSuppDetails()");
            return lstDto;
        }




        /// <summary>
        /// Returns the first row of FETCH_VEH_SUPP_DTO_WITH_MAX_SUP_NBR_SRVC_TYPE for one vehicle
        /// id in a fleet, narrowed by optional service-type and supplement-status lists. If no row
        /// comes back, the result is null.
        /// </summary>
        public VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbr(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, int vehId, String[] srvcTypes, String[] supStatNotIn)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()");
            IDbConnection conn = null;
            IDbCommand ps = null;
            IDataReader rs = null;
            VehicleSupplementDto dto = null;
            Dictionary<String, Object> dic = new Dictionary<string, object>();
            dic.Add("accountNbr", accountNbr);
            dic.Add("fltNbr", fltNbr);
            dic.Add("fltExpYear", fltExpYear);
            dic.Add("fltExpMonth", fltExpMonth);
            dic.Add("vehId", vehId);
            dic.Add("srvcTypes", srvcTypes);
            try
            {
                // The base text leaves a parenthesis open, which the ")" appended below closes.
                // Any optional conditions are therefore placed inside it.
                string query = FETCH_VEH_SUPP_DTO_WITH_MAX_SUP_NBR_SRVC_TYPE;
                // An empty srvcTypes array adds nothing, so the query is not limited by service
                // type. A null array throws at .Length inside the try and is reported as a wrapped
                // exception.
                if (srvcTypes.Length > 0)
                {
                    query = query + " and "+ _daoImpl.addQueryArray("vs.srvc_type_ind", srvcTypes, true); 
                }
                if (supStatNotIn.Length > 0)
                {
                    // The status list is passed to addQueryArray with false, while the service
                    // types above are passed with true. Each condition is added only when its
                    // array has at least one entry.
                    query = query + " and " + _daoImpl.addQueryArray("sup.sup_stat_ind", supStatNotIn, false);
                }
                // The parenthesis is closed after both optional conditions. For example, with one
                // service type and an empty status list, the text becomes base + " and " + the
                // service-type condition + ")".
                query = query + ")";
                conn = _daoImpl.getDatabaseConnection();
                ps = _daoImpl.CreateIDbCommand(conn,  query);
                // Five slots are created whatever conditions were added, because the list values
                // are placed directly in the SQL text by addQueryArray and not bound as
                // parameters.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(ps, 5);
                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(param[4], "VEH_ID", vehId);
                _daoImpl.AddRange(ps, param);
                rs = ps.ExecuteReader();
                // Only the first row is read, so if the query returns several rows, the rest are
                // ignored.
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()-Data ["+SerializationUtil.GiveStringOfParas(dic)+ "] @ "+e.Message,e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()@"+e.Message,e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                // Here the command is disposed before the reader is closed, which is the reverse
                // of the order used in the methods above.
                if (ps != null) { ps.Dispose(); }
                if (rs != null) { rs.Close(); }
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()");
            return dto;
        }



        /// <summary>
        /// Runs the same max-supplement query as fetchVehicleSupplementWithMaxSupNbr, but with no
        /// service-type or status conditions, filtering only by account, fleet, expiry and vehicle
        /// id. It returns null when no row is found.
        /// </summary>
        public VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbrByVEHID(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, int vehId)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbrByVEHID()");
            IDbConnection conn = null;
            IDbCommand ps = null;
            IDataReader rs = null;
            VehicleSupplementDto dto = null;
            Dictionary<String, Object> dic = new Dictionary<string, object>();
            dic.Add("accountNbr", accountNbr);
            dic.Add("fltNbr", fltNbr);
            dic.Add("fltExpYear", fltExpYear);
            dic.Add("fltExpMonth", fltExpMonth);
            dic.Add("vehId", vehId);          
            try
            {
                string query = FETCH_VEH_SUPP_DTO_WITH_MAX_SUP_NBR_SRVC_TYPE;
                // With no optional conditions, the open parenthesis in the base text is closed
                // straight away, so the result matches calling the filtered method with two empty
                // arrays.
                query = query + ")";
                conn = _daoImpl.getDatabaseConnection();
                ps = _daoImpl.CreateIDbCommand(conn,  query);
                // The five parameter names and their order are the same as in
                // fetchVehicleSupplementWithMaxSupNbr, because both methods share one SQL
                // constant.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(ps, 5);
                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(param[4], "VEH_ID", vehId);
                _daoImpl.AddRange(ps, param);
                rs = ps.ExecuteReader();
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbrByVEHID()-Data [" + SerializationUtil.GiveStringOfParas(dic) + "] @ " + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbrByVEHID()@" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (ps != null) { ps.Dispose(); }
                if (rs != null) { rs.Close(); }
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbrByVEHID()");
            return dto;
        }



        /// <summary>
        /// Returns one page of vehicles on a supplement for selection, ordered by SortExpression
        /// in SortDirection.
        /// </summary>
        public List<VehicleSelectionDto> fetchVehicleSelectionDtos(String SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize)
        {
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            List<VehicleSelectionDto> lst = new List<VehicleSelectionDto>();
            Dictionary<String, Object> dic = new Dictionary<string, object>();
            dic.Add("accountNo", accountNbr);
            dic.Add("fleetNo", fleetNo);
            dic.Add("fleetExpYear", fleetExpYear);
            dic.Add("fltExpMm", fleetExpMonth);
            dic.Add("supNbr", suppNo);
            dic.Add("SortExpression", SortExpression);
            dic.Add("SortDirection", SortDirection);
            // Only SortDirection.ASC gives "ASC"; any other value gives "DESC". This string and
            // SortExpression are handed to givePaged as text for the ordering.
            string sortDirectionString = ((SortDirection is SortDirection.ASC) ? "ASC" : "DESC");

            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSelectionDtos()");
            try
            {
                // The inline select joins the vehicle-supplement, registration and vehicle tables
                // on REG_ID and on VEH_ID with SEQ_NBR, and leaves out rows whose service type is
                // AXF. It is wrapped in parentheses and given to the paging helpers as text rather
                // than run directly. The placeholder names here match the _IN parameter names
                // below.
                String searchSql = " (Select  \r\n                     R.UNIT_NBR,R.PLATE_NBR,R.TITLE_NBR,VS.SRVC_TYPE_IND,VS.TMP_AUTH_F,VS.TEMP_AUTH_FEE_OVERRIDE_F, V.* \r\n                     FROM "+ SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS ,"+ SCHEMA_TRANS + ". MCS_IR_REG R,"+ SCHEMA_TRANS + ".MCS_IR_VEH V\r\n                     WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN  AND VS.FL_NBR = @FL_NBR_IN \r\n                     AND VS.FL_EXP_CCYY= @FL_EXP_CCYY_IN  AND VS.FL_EXP_MM= @FL_EXP_MM_IN  AND VS.SUP_NBR= @SUP_NBR_IN AND VS.REG_ID=R.REG_ID  AND \r\n                     VS.VEH_ID=V.VEH_ID AND VS.SEQ_NBR=V.SEQ_NBR AND VS.SRVC_TYPE_IND NOT IN ('AXF'))";
                conn = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(conn, searchSql);
                // The parameters are created against pStmt, but they are never added with
                // AddRange. Instead they are passed to givePagedCount and givePaged, which receive
                // the connection, the parameters and the SQL text.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                int startIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "SUP_NBR_IN", suppNo);
                // givePagedCount is called first, and its result goes to givePaged as the last
                // argument, so the paged command has the total row count when it is built from
                // pageNbr and pageSize.
                int count = _daoImpl.givePagedCount(conn, parameters, searchSql);
                // The command returned by givePaged replaces pStmt, and that returned command is
                // the one executed.
                pStmt = _daoImpl.givePaged(conn, parameters, searchSql,pageNbr,pageSize, SortExpression, sortDirectionString, count);
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    // The rows are mapped by hand instead of through rsToDto because
                    // VehicleSelectionDto combines registration columns (UNIT_NBR, PLATE_NBR,
                    // TITLE_NBR) with supplement flags and the vehicle columns that V.* brings in.
                    VehicleSelectionDto dto = new VehicleSelectionDto();
                    dto.UnitNo = _daoImpl.getStringValue(rs, "UNIT_NBR");
                    // Vin_ID, Veh_id and PHX_VEH_ID have no alias in the select, so they come from
                    // the V.* part of the column list.
                    dto.Vin = _daoImpl.getStringValue(rs, "Vin_ID");
                    dto.PlateNo = _daoImpl.getStringValue(rs, "PLATE_NBR");
                    dto.VehicleId = _daoImpl.getIntValue(rs, "Veh_id");
                    dto.SeqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");
                    dto.TitleNo = _daoImpl.getStringValue(rs, "TITLE_NBR");
                    dto.ServiceTypeInd = _daoImpl.getStringValue(rs, "SRVC_TYPE_IND");
                    dto.PhoenixVehId = _daoImpl.getIntValue(rs, "PHX_VEH_ID");
                    dto.TmpAuthF = _daoImpl.getStringValue(rs, "TMP_AUTH_F");
                    dto.TmpAthFeeOvrrdF = _daoImpl.getStringValue(rs, "TEMP_AUTH_FEE_OVERRIDE_F");
                    lst.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSelectionDtos()@"+e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleSelectionDtos()()@" + e.Message,e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSelectionDtos()");
            return lst;
        }

         /// <summary>
         /// Counts rows of FETCH_VEH_COUNT_AVE_SUPP for a fleet type, user, port location and badge
         /// number, optionally restricted to one day or to a range of whole days on
         /// VSP.LAST_UPD_TS. It returns 0 when the reader yields no row.
         /// </summary>
         public int FetchVehicleCountForAveSupplement(string CMVFleetType, string userID,
             string BadgeNumber, string PortLocation,
                 DateTime ActivityDate,
                 DateTime FromDate, DateTime ToDate)
        {
            IDbConnection conn = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;
            int vehCount = 0;
            logger.debug("Entering VehicleSupplementDaoSql.FetchVehicleCountForAveSupplement()");
            Dictionary<String, Object> dic = new Dictionary<string, object>();
            dic.Add("CMVFleetType", CMVFleetType);
            dic.Add("BadgeNumber", BadgeNumber);
            dic.Add("PortLocation", PortLocation);
            dic.Add("ActivityDate", ActivityDate);
            dic.Add("FromDate", FromDate);
            dic.Add("ToDate", ToDate);



            try
            {
                // The four fixed parameters are CMV_FL_TYPE, LAST_UPD_USERID, PORT_LOCATION and
                // BADGE_NBR. The count rises to 6 only when the date predicates are added.
                int paramsCount = 4;
                String sql = FETCH_VEH_COUNT_AVE_SUPP;
                // DateTime.MinValue means "not supplied". The window is added when ActivityDate is
                // set, or when both FromDate and ToDate are set. A FromDate without a ToDate, with
                // no ActivityDate either, adds no date filter at all.
                if ((ActivityDate != DateTime.MinValue)     || ((FromDate != DateTime.MinValue) && (ToDate != DateTime.MinValue))      )
                {
                    // The lower bound is inclusive and the upper bound is exclusive. Both are
                    // joined to the base SQL by ConcateSqlQueryUtil.concateSqlQuery.
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " VSP.LAST_UPD_TS >= @ActivityDateFrom");
                    paramsCount++;
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " VSP.LAST_UPD_TS < @ActivityDateTO");
                    paramsCount++;
                }
               
                conn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, paramsCount);
                int startIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "CMV_FL_TYPE", CMVFleetType);
                _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "LAST_UPD_USERID", userID);
                _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "PORT_LOCATION", PortLocation);
                _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "BADGE_NBR", BadgeNumber);
                // A full From/To range takes priority over ActivityDate. This branch is entered
                // whenever both ends are set, which the condition above also tests, so two
                // predicates always come with two values.
                if ((FromDate != DateTime.MinValue) && (ToDate != DateTime.MinValue)) {
                    // Both ends are truncated to midnight, and the upper end moves to the next
                    // midnight. A FromDate at 14:00 on day 3 and a ToDate at 09:00 on day 5 give
                    // day 3 00:00 up to but not including day 6 00:00, so all of day 5 is counted.
                    _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "ActivityDateFrom", FromDate.Date);                   
                    _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "ActivityDateTO", ToDate.Date.AddDays(1));
                }
                else if (ActivityDate!=DateTime.MinValue) {
                    _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "ActivityDateFrom", ActivityDate.Date);
                    _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "ActivityDateTO", ActivityDate.Date.AddDays(1));
                }
                _daoImpl.AddRange(dbCommand, parameters);
                dataReader = dbCommand.ExecuteReader();
                // If several rows come back, each one overwrites vehCount and the last COUNT value
                // is returned. With no rows, the method returns the initial 0.
                while (dataReader.Read())
                {
                    vehCount = _daoImpl.getIntValue(dataReader, "COUNT");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.FetchVehicleCountForAveSupplement()@" + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.FetchVehicleCountForAveSupplement()()@" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (conn != null)
                    conn.Close();
                if (dataReader != null)
                    dataReader.Close();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.FetchVehicleCountForAveSupplement()");
            return vehCount;
        }


        /// <summary>
        /// Counts rows of FETCH_VEH_COUNT_SUSPENDED for a user, port location and badge number,
        /// optionally restricted by REG_STATUS_DT to one day or to a range of whole days. It
        /// returns 0 when the reader yields no row.
        /// </summary>
        public int FetchSuspendedVehicleCount(
            string userID,
            string BadgeNumber, string PortLocation,
                 DateTime ActivityDate,
                 DateTime FromDate, DateTime ToDate)
        {
            IDbConnection conn = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;
            int vehCount = 0;
            logger.debug("Entering VehicleSupplementDaoSql.FetchSuspendedVehicleCount()");
            Dictionary<String, Object> dic = new Dictionary<string, object>();
            dic.Add("BadgeNumber", BadgeNumber);
            dic.Add("PortLocation", PortLocation);
            dic.Add("ActivityDate", ActivityDate);
            dic.Add("FromDate", FromDate);
            dic.Add("ToDate", ToDate);

            try
            {
                // There is no fleet-type parameter here, so the base count is 3, and it rises to 5
                // when the date window is added.
                int paramsCount = 3;
                String sql = FETCH_VEH_COUNT_SUSPENDED;
                // The same rules as in FetchVehicleCountForAveSupplement apply: MinValue means
                // unset, the window needs either ActivityDate or both range ends, and a lone
                // FromDate or ToDate adds no filter.
                if ((ActivityDate != DateTime.MinValue) || ((FromDate != DateTime.MinValue) && (ToDate != DateTime.MinValue)))
                {
                    // The predicates test REG_STATUS_DT instead of a last-update timestamp, using
                    // the same inclusive start and exclusive end.
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "REG_STATUS_DT >= @ActivityDateFrom");
                    paramsCount++;
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "REG_STATUS_DT < @ActivityDateTO");
                    paramsCount++;
                }
                conn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, paramsCount);
                int startIndex = 0;
                // The order here is user id, port location, badge number, followed by the two
                // optional date values. The names have to match the placeholders in
                // FETCH_VEH_COUNT_SUSPENDED.
                _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "LAST_UPD_USERID", userID);
                _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "PORT_LOCATION", PortLocation);
                _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "BADGE_NBR", BadgeNumber);
                if ((FromDate != DateTime.MinValue) && (ToDate != DateTime.MinValue))
                {
                    // As in the other count method, a full range wins over ActivityDate, and
                    // ToDate is pushed to the following midnight so its whole day is included.
                    _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "ActivityDateFrom", FromDate.Date);
                    _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "ActivityDateTO", ToDate.Date.AddDays(1));
                }
                else if (ActivityDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "ActivityDateFrom", ActivityDate.Date);
                    _daoImpl.PopulateIDbDataParameter(parameters[startIndex++], "ActivityDateTO", ActivityDate.Date.AddDays(1));
                }
                _daoImpl.AddRange(dbCommand, parameters);
                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // Only the COUNT column of the last row read is kept, and vehCount stays 0 if
                    // the query yields no row.
                    vehCount = _daoImpl.getIntValue(dataReader, "COUNT");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.FetchSuspendedVehicleCount()@" + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.FetchSuspendedVehicleCount()()@" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (conn != null)
                    conn.Close();
                if (dataReader != null)
                    dataReader.Close();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.FetchSuspendedVehicleCount()");
            return vehCount;
        }

       



    }


}
