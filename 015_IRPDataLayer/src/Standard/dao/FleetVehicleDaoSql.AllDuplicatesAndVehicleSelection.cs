/*
 * Searches a fleet's vehicles and returns them as search or selection DTOs, and checks whether a
 * VIN is registered. Every method follows the same path. It records its arguments in a dictionary
 * used only for the failure log, gets a connection from _daoImpl, and builds a command from fixed
 * or assembled SQL. It then fills a parameter array whose size must equal the number of names it
 * binds, reads the rows, and closes everything in finally. Any failure is logged with the argument
 * dump and rethrown as a plain Exception that keeps the original as its inner exception. The two
 * fetch methods append an optional equality clause and grow the parameter count to match, so the
 * SQL text and the binding code must change together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class FleetVehicleDaoSql : BasicDao, FleetVehicleDao
    {
        /// <summary>
        /// Returns active vehicles ('A') of one fleet and expiry whose plate, unit and VIN match
        /// the LIKE patterns, ordered by unit number. The caller supplies any wildcards; plateNo,
        /// unitNo and vinId must not be null because they are trimmed before binding.
        /// </summary>
        public List<VehicleSuppSearchDto> getAllActiveVehicleduplicateplate(short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, string plateNo, string unitNo, string vinId, bool isDisplayAllVehicles, string IrpFunction)
        {
            logger.debug("Entering FleetVehicleDaoSql.getAllActiveVehicleduplicateplate()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader _rs = null;
            List<VehicleSuppSearchDto> list = new List<VehicleSuppSearchDto>();
            // The dictionary is never bound to the command; it exists only to feed
            // SerializationUtil.GiveStringOfParas in the catch block, so it lists the caller's
            // arguments rather than the values sent to the database.
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("supNo", supNo);
            param.Add("accountNbr", accountNbr);
            param.Add("fleetNo", fleetNo);
            param.Add("fleetExpCcyy", fleetExpCcyy);
            param.Add("fleetExpMonth", fleetExpMonth);
            param.Add("plateNo", plateNo);
            param.Add("unitNo", unitNo);
            param.Add("vinId", vinId);
            try
            {
                // Both branches overwrite this value. IrpFunction affects the text only in the
                // else branch, so with isDisplayAllVehicles true the function code makes no
                // difference to the result.
                string sqlString = string.Empty;
                if ((isDisplayAllVehicles))
                {
                    // Showing all vehicles skips the blank-plate filter entirely; otherwise this
                    // text matches the query in the else branch line for line, so an edit to the
                    // joins or the supplement rule has to be made in both.
                    sqlString = "SELECT A.VEH_ID,B.SEQ_NBR,B.VIN_ID,C.UNIT_NBR,C.PLATE_NBR,C.REG_ID,C.TRL_LST_FEE_CCYY\r\n" +
                    "                                                                            ,D.TMP_AUTH_F,D.TEMP_AUTH_FEE_OVERRIDE_F \r\n" +
                    "                                                                          FROM {0}.MCS_IR_FL_VEH A, \r\n";
                    // The subquery lets D join only the vehicle's supplement row with the highest
                    // SUP_NBR not above @SUP_NBR. For example, with supplement rows 1, 3 and 5 for
                    // a vehicle and supNo 4, only row 3 joins; with supNo 0 no row qualifies and
                    // the vehicle drops out.
                    sqlString += "                                                     {0}.MCS_IR_VEH B, {0}.MCS_IR_REG C, {0}.MCS_IR_VEH_SUP D , {0}.MCS_IR_FL F\r\n" + 
                    "                                                   WHERE  A.VEH_ID           = B.VEH_ID  \r\n" +
                    "                                                     AND A.SEQ_NBR          = B.SEQ_NBR\r\n" +
                    "                                                   AND A.REG_ID           = C.REG_ID \r\n" +
                    "                                                   AND A.ACCOUNT_NBR \t   = @ACCOUNT_NBR\r\n" +
                    "                                                   AND A.FL_NBR           = @FL_NBR \r\n" +
                    "                                                   AND A.FL_EXP_CCYY      = @FL_EXP_CCYY  \r\n" +
                    "                                                   AND A.FL_EXP_MM        = @FL_EXP_MM  \r\n" +
                    "                                                   AND F.ACCOUNT_NBR = A.ACCOUNT_NBR\r\n" +
                    "                                                   AND F.FL_NBR = A.FL_NBR\r\n" +
                    "                                                   AND F.FL_EXP_CCYY = A.FL_EXP_CCYY\r\n" +
                    "                                                   AND F.FL_EXP_MM = A.FL_EXP_MM\r\n" +
                    "                                                   AND C.PLATE_NBR LIKE @PLATE_NBR \r\n" +
                    "                                                   AND C.UNIT_NBR LIKE @UNIT_NBR \r\n" +
                    "                                                   AND B.VIN_ID   LIKE @VIN_ID  AND A.VEH_STATUS_IND ='A' \r\n" +
                    "                                                   AND A.VEH_ID  = D.VEH_ID \r\n" +
                    "                                                           AND D.ACCOUNT_NBR \t = @ACCOUNT_NBR \r\n" +
                    "                                                           AND\tD.FL_NBR     \t = @FL_NBR \r\n" +
                    "                                                           AND  D.FL_EXP_CCYY     = @FL_EXP_CCYY \r\n" +
                    "                                                           AND  D.FL_EXP_MM       = @FL_EXP_MM \r\n" +
                    "                                                           AND  (D.SUP_NBR     \t = ( SELECT MAX(E.SUP_NBR ) FROM {0}.MCS_IR_VEH_SUP E \r\n" +
                    "                                                       WHERE E.ACCOUNT_NBR \t = @ACCOUNT_NBR \r\n" +
                    "                                                           AND\tE.FL_NBR     \t = @FL_NBR \r\n" +
                    "                                                           AND  E.FL_EXP_CCYY     = @FL_EXP_CCYY \r\n" +
                    "                                                           AND  E.FL_EXP_MM       = @FL_EXP_MM \r\n" +
                    "                                                           AND  E.SUP_NBR     \t <= @SUP_NBR AND D.VEH_ID=E.VEH_ID ) \r\n" +
                    "                                                           )  order by C.UNIT_NBR ASC ";
                    
                }
                else
                {
                    // The blank-plate test is assembled from pieces. When
                    // StringUtil.equalsIgnoreCaseOr matches IrpFunction against RST or RCC, the
                    // text becomes "(C.PLATE_NBR != ' ' OR F.FL_CARRIER_TYPE_IND = 'FPF' )". A
                    // vehicle with a blank plate is then kept when its fleet's carrier type is
                    // FPF. For any other function the parentheses hold only the plate test.
                    sqlString = "SELECT A.VEH_ID,B.SEQ_NBR,B.VIN_ID,C.UNIT_NBR,C.PLATE_NBR,C.REG_ID,C.TRL_LST_FEE_CCYY\r\n" +
                    "                                                                            ,D.TMP_AUTH_F,D.TEMP_AUTH_FEE_OVERRIDE_F \r\n" +
                    "                                                                          FROM {0}.MCS_IR_FL_VEH A, \r\n";
                    sqlString += "                                                     {0}.MCS_IR_VEH B, {0}.MCS_IR_REG C, {0}.MCS_IR_VEH_SUP D , {0}.MCS_IR_FL F\r\n" + 
                    "                                                   WHERE  A.VEH_ID           = B.VEH_ID  \r\n" +
                    "                                                     AND A.SEQ_NBR          = B.SEQ_NBR\r\n" +
                    "                                                   AND A.REG_ID           = C.REG_ID \r\n" +
                    "                                                   AND A.ACCOUNT_NBR \t   = @ACCOUNT_NBR\r\n" +
                    "                                                   AND A.FL_NBR           = @FL_NBR \r\n" +
                    "                                                   AND A.FL_EXP_CCYY      = @FL_EXP_CCYY  \r\n" +
                    "                                                   AND A.FL_EXP_MM        = @FL_EXP_MM  \r\n" +
                    "                                                   AND F.ACCOUNT_NBR = A.ACCOUNT_NBR\r\n" +
                    "                                                   AND F.FL_NBR = A.FL_NBR\r\n" +
                    "                                                   AND F.FL_EXP_CCYY = A.FL_EXP_CCYY\r\n" +
                    "                                                   AND F.FL_EXP_MM = A.FL_EXP_MM\r\n" +
                    "                                                   AND C.PLATE_NBR LIKE @PLATE_NBR \r\n" +
                    "                                                   AND C.UNIT_NBR LIKE @UNIT_NBR \r\n" +
                    "                                                   AND B.VIN_ID   LIKE @VIN_ID  \r\n" +
                    "                                                   AND (C.PLATE_NBR != ' ' " +
                    (StringUtil.equalsIgnoreCaseOr(IrpFunction, new string[] { "RST", "RCC" }) == true ? "OR F.FL_CARRIER_TYPE_IND = 'FPF'" : string.Empty) +
                    " )AND A.VEH_STATUS_IND ='A' \r\n" +
                    "                                                   AND A.VEH_ID  = D.VEH_ID \r\n" +
                    "                                                           AND D.ACCOUNT_NBR \t = @ACCOUNT_NBR \r\n" +
                    "                                                           AND\tD.FL_NBR     \t = @FL_NBR \r\n" +
                    "                                                           AND  D.FL_EXP_CCYY     = @FL_EXP_CCYY \r\n" +
                    "                                                           AND  D.FL_EXP_MM       = @FL_EXP_MM \r\n" +
                    "                                                           AND  (D.SUP_NBR     \t = ( SELECT MAX(E.SUP_NBR ) FROM {0}.MCS_IR_VEH_SUP E \r\n" +
                    "                                                       WHERE E.ACCOUNT_NBR \t = @ACCOUNT_NBR \r\n" +
                    "                                                           AND\tE.FL_NBR     \t = @FL_NBR \r\n" +
                    "                                                           AND  E.FL_EXP_CCYY     = @FL_EXP_CCYY \r\n" +
                    "                                                           AND  E.FL_EXP_MM       = @FL_EXP_MM \r\n" +
                    "                                                           AND  E.SUP_NBR     \t <= @SUP_NBR AND D.VEH_ID=E.VEH_ID ) \r\n" +
                    "                                                           )  order by C.UNIT_NBR ASC ";
                }
                // {0} in the query text is the schema placeholder, so every table reference
                // resolves to SCHEMA_TRANS; the SQL is never formatted with user input, which only
                // travels as parameters.
                string sql = string.Format(sqlString, SCHEMA_TRANS);
                // The connection is requested only after the SQL text is complete. From here on,
                // any failure goes through the catch block, is logged with the argument dump and
                // is rethrown.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);

                // The array holds exactly eight parameters; adding a placeholder to the query
                // means raising this count and filling the new slot, or the command runs with an
                // unbound name.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 8);
                // Names are given without the @ prefix and are matched to the @ placeholders by
                // name. ACCOUNT_NBR and the other fleet keys appear several times in the text
                // (outer query, D join and subquery), but each is bound once and serves every
                // occurrence.
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY", fleetExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM", fleetExpMonth);
                // Trimming keeps trailing blanks from the caller out of the LIKE pattern, where
                // they would have to match literally.
                _daoImpl.PopulateIDbDataParameter(parms[4], "PLATE_NBR", plateNo.Trim());
                _daoImpl.PopulateIDbDataParameter(parms[5], "UNIT_NBR", unitNo.Trim());
                _daoImpl.PopulateIDbDataParameter(parms[6], "VIN_ID", vinId.Trim());
                // SUP_NBR is used only as the upper bound inside the MAX subquery. It never
                // compares directly against the outer rows.
                _daoImpl.PopulateIDbDataParameter(parms[7], "SUP_NBR", supNo);

                _daoImpl.AddRange(cmd, parms);
                _rs = cmd.ExecuteReader();
                while (_rs.Read())
                {
                    VehicleSuppSearchDto dto = new VehicleSuppSearchDto();
                    // Columns are read by name, so the order of the SELECT list does not matter.
                    // Each name read here must still appear in that list, or the lookup fails
                    // inside the loop and the whole call is rethrown.
                    dto.setVehId(_daoImpl.getIntValue(_rs, "VEH_ID"));
                    dto.setSeqNo(_daoImpl.getIntValue(_rs, "SEQ_NBR"));
                    dto.setVinId(_daoImpl.getStringValue(_rs, "VIN_ID"));
                    dto.setUnitNo(_daoImpl.getStringValue(_rs, "UNIT_NBR"));
                    dto.setPlateNo(_daoImpl.getStringValue(_rs, "PLATE_NBR"));
                    dto.setRegId(_daoImpl.getIntValue(_rs, "REG_ID"));
                    dto.setTmpAuthF(_daoImpl.getStringValue(_rs, "TMP_AUTH_F"));
                    // Two columns land in properties whose names differ from the column names:
                    // TEMP_AUTH_FEE_OVERRIDE_F goes to TearFeeOvrrd and TRL_LST_FEE_CCYY to
                    // PlateExp1Date. Callers reading those properties depend on this mapping.
                    dto.TearFeeOvrrd = _daoImpl.getStringValue(_rs, "TEMP_AUTH_FEE_OVERRIDE_F");
                    dto.PlateExp1Date = _daoImpl.getStringValue(_rs, "TRL_LST_FEE_CCYY");
                    // Rows are appended in reader order, so the list keeps the query's ascending
                    // unit-number order.
                    list.Add(dto);
                }
            }
            catch (Exception e)
            {
                // The logged parameter dump uses the caller's untrimmed values, which can differ
                // from what was bound.
                logger.fatal("Exception occured in FleetVehicleDaoSql.getAllActiveVehicleduplicateplate()-Data["
                        + SerializationUtil.GiveStringOfParas(param) + "]" + e.Message, e);
                // Callers receive a plain Exception whose message is prefixed with the method
                // name. The original exception type is reachable only through InnerException.
                throw new Exception("Exception @ FleetVehicleDaoSql.getAllActiveVehicleduplicateplate() @ " + e.Message, e);
            }
            finally
            {
                // The connection is closed before the reader; both are closed on success and on
                // failure, and the command is disposed last.
                if (conn != null)
                    conn.Close();
                if (_rs != null)
                    _rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            // This exit log is reached only when no exception escaped. An empty result still gets
            // here.
            logger.debug("Exiting FleetVehicleDaoSql.getAllActiveVehicleduplicateplate()");
            // When no row matches, this returns an empty list rather than null.
            return list;
        }

        /// <summary>
        /// Same search as the duplicate-plate case but with a query kept in
        /// GET_ALL_ACTIVE_VEHICLES_FOR_DUPLICATE_STICKER. Plate and unit are bound as given while
        /// only the VIN is trimmed, so padding on plate or unit reaches the query unchanged.
        /// </summary>
        public List<VehicleSuppSearchDto> getAllActiveVehicleduplicatesticker(short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, string plateNo, string unitNo, string vinId)
        {
            logger.debug("Entering FleetVehicleDaoSql.getAllActiveVehicleduplicatesticker()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader _rs = null;
            List<VehicleSuppSearchDto> list = new List<VehicleSuppSearchDto>();
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("supNo", supNo);
            param.Add("accountNbr", accountNbr);
            param.Add("fleetNo", fleetNo);
            param.Add("fleetExpCcyy", fleetExpCcyy);
            param.Add("fleetExpMonth", fleetExpMonth);
            param.Add("plateNo", plateNo);
            param.Add("unitNo", unitNo);
            param.Add("vinId", vinId);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The constant is passed as is, with no string.Format call. Unlike the
                // duplicate-plate search, no schema name is substituted into this text here.
                cmd = _daoImpl.CreateIDbCommand(conn, GET_ALL_ACTIVE_VEHICLES_FOR_DUPLICATE_STICKER);

                // The same eight names as the duplicate-plate search are bound. The constant's
                // placeholders must use exactly these names for the call to succeed.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 8);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY", fleetExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parms[4], "PLATE_NBR", plateNo);
                _daoImpl.PopulateIDbDataParameter(parms[5], "UNIT_NBR", unitNo);
                // vinId must not be null because of Trim. plateNo and unitNo are passed straight
                // through, so nulls there reach PopulateIDbDataParameter unchanged.
                _daoImpl.PopulateIDbDataParameter(parms[6], "VIN_ID", vinId.Trim());
                _daoImpl.PopulateIDbDataParameter(parms[7], "SUP_NBR", supNo);

                _daoImpl.AddRange(cmd, parms);
                _rs = cmd.ExecuteReader();
                while (_rs.Read())
                {
                    // Only six fields are filled. The temporary-authority flags and the fee year
                    // stay at whatever VehicleSuppSearchDto sets by default.
                    VehicleSuppSearchDto dto = new VehicleSuppSearchDto();
                    dto.setVehId(_daoImpl.getIntValue(_rs, "VEH_ID"));
                    dto.setSeqNo(_daoImpl.getIntValue(_rs, "SEQ_NBR"));
                    dto.setVinId(_daoImpl.getStringValue(_rs, "VIN_ID"));
                    dto.setUnitNo(_daoImpl.getStringValue(_rs, "UNIT_NBR"));
                    dto.setPlateNo(_daoImpl.getStringValue(_rs, "PLATE_NBR"));
                    dto.setRegId(_daoImpl.getIntValue(_rs, "REG_ID"));
                    list.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.getAllActiveVehicleduplicatesticker()-Data["
                        + SerializationUtil.GiveStringOfParas(param) + "]" + e.Message, e);
                // As in the other methods, the finally block still closes the connection and
                // reader after this throw.
                throw new Exception("Exception @ FleetVehicleDaoSql.getAllActiveVehicleduplicatesticker() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (_rs != null)
                    _rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting FleetVehicleDaoSql.getAllActiveVehicleduplicatesticker()");
            return list;
        }

        /// <summary>
        /// Looks up active vehicles for a supplement, optionally narrowed to one vehicle by VIN
        /// ("V"), unit ("U") or plate ("P"). Any other inputType adds no filter, so the whole fleet
        /// is returned and vehicleInput is ignored.
        /// </summary>
        public List<VehicleSelectionDto> fetchActiveVehicles(int accountNo, short fltNo, short fltExpYear, short fltExpMonth,
                       short supNbr, string vehicleInput, string inputType, string[] regstatus)
        {
            logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicles()");
            // Optional clauses are appended to the end of this text. The text must therefore end
            // at a point where another AND condition can follow.
            string sql = FETCH_ACTIVE_VEHICLE;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader _rs = null;
            // Five parameters are always bound (account, fleet, expiry year and month,
            // supplement); the match on vehicleInput adds a sixth only when an input type filter
            // is appended.
            int count = 5;
            List<VehicleSelectionDto> list = new List<VehicleSelectionDto>();
            {
                // Only the exact strings "V", "U" and "P" are recognized, case-sensitively; the
                // same test at binding time keeps the SQL placeholder and its parameter in step.
                if (inputType == "V")
                {
                    // For example, with inputType "U" and vehicleInput " ab12 ", the unit clause
                    // is appended, count becomes 6, and parms[5] is later bound to "AB12".
                    sql = sql + " AND D.VIN_ID = @VEHICLEINPUT";
                    count += 1;
                }
                else if (inputType == "U")
                {
                    sql = sql + " AND C.UNIT_NBR = @VEHICLEINPUT";
                    count += 1;
                }
                else if (inputType == "P")
                {
                    sql = sql + " AND C.PLATE_NBR = @VEHICLEINPUT";
                    count += 1;
                }


                // An empty regstatus array leaves registration status unfiltered. A null array
                // throws here, before the try block, so it is neither logged nor wrapped. Values
                // are added through addQueryArray and not through the parameter array sized by
                // count.
                if (regstatus.Length != 0)
                {
                    // The status clause is appended after any vehicle clause. The text comes from
                    // _daoImpl.addQueryArray with the regstatus values, and nothing is added to
                    // the count-sized array for it.
                    sql += _daoImpl.addQueryArray(" and C.REG_STATUS_CD", regstatus, false);
                }

                logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicles()");
                // The logged arguments include inputType but not regstatus, so a failure log does
                // not show which status values were requested.
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("accountNo", accountNo);
                param.Add("fltNo", fltNo);
                param.Add("fltExpYear", fltExpYear);
                param.Add("fltExpMonth", fltExpMonth);
                param.Add("supNbr", supNbr);
                param.Add("vehicleInput", vehicleInput);
                param.Add("inputType", inputType);

                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, sql);

                    // When inputType is not V, U or P, the array has five slots and only indexes 0
                    // to 4 are filled. When one of those three matched earlier, the sixth slot at
                    // index 5 is filled below.
                    IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, count);
                    // These names carry an _IN suffix, unlike the duplicate searches. They have to
                    // match the placeholders inside FETCH_ACTIVE_VEHICLE, while VEHICLEINPUT
                    // matches the clause appended above.
                    _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                    _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fltNo);
                    _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fltExpYear);
                    _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fltExpMonth);
                    _daoImpl.PopulateIDbDataParameter(parms[4], "SUP_NBR_IN", supNbr);

                    // This test repeats the one used to build the SQL. If the two ever diverge,
                    // either a placeholder goes unbound or parms[5] is out of range.
                    if ("V" == inputType || "U" == inputType || "P" == inputType)
                    {
                        // The input is trimmed and upper-cased so it can match by equality against
                        // the stored value; an empty or padded entry does not act as a wildcard.
                        // vehicleInput must not be null whenever inputType is V, U or P.
                        _daoImpl.PopulateIDbDataParameter(parms[5], "VEHICLEINPUT", vehicleInput.Trim().ToUpper());
                    }

                    _daoImpl.AddRange(cmd, parms);
                    _rs = cmd.ExecuteReader();
                    while (_rs.Read())
                    {
                        // Row mapping is delegated to rsToVehicleSelectionDto. The renewal lookup
                        // below maps its rows inline instead, so changes to the selected columns
                        // may need edits in both places.
                        list.Add(rsToVehicleSelectionDto(_rs));
                    }
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in FleetVehicleDaoSql.fetchActiveVehicles()-Data["
                            + SerializationUtil.GiveStringOfParas(param) + "]@" + e.Message, e);
                    throw new Exception("Exception in FleetVehicleDaoSql.fetchActiveVehicles()@" + e.Message, e);
                }
                finally
                {
                    if (conn != null)
                        conn.Close();
                    if (_rs != null)
                        _rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                }
                logger.debug("Exiting in FleetVehicleDaoSql.fetchActiveVehicles()");
                // Returns the filled list, or an empty one when nothing matched.
                return list;
            }
        }

        /// <summary>
        /// Renewal version of the lookup with no supplement number: four base parameters plus an
        /// optional vehicle match. Unlike fetchActiveVehicles, the input is bound without trimming
        /// or case change, so it has to match the stored value exactly.
        /// </summary>
        public List<VehicleSelectionDto> fetchActiveVehiclesForRenewal(int accountNo, short fltNo, short fltExpYear, short fltExpMonth,
                       string vehicleInput, string inputType)
        {
            logger.debug("Entering in FleetVehicleDaoSql.fetchActiveVehiclesForRenewal()");
            String sql = FETCH_ACTIVE_VEHICLE_FOR_RENEWAL;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader _rs = null;
            List<VehicleSelectionDto> list = new List<VehicleSelectionDto>();
            // Four base parameters are bound: account, fleet, expiry year and expiry month.
            // Matching on V, U or P raises the count to five.
            int count = 4;
            if (inputType == "V")
            {
                // This clause compares B.VIN_ID, while the supplement lookup uses D.VIN_ID. Each
                // alias refers to the joins of its own query constant, and the placeholder here is
                // VEHICLE_INPUT, with an underscore.
                sql = sql + " AND B.VIN_ID = @VEHICLE_INPUT";
                count += 1;
            }
            else if (inputType == "U")
            {
                sql = sql + " AND C.UNIT_NBR = @VEHICLE_INPUT";
                count += 1;
            }
            else if (inputType == "P")
            {
                sql = sql + " AND C.PLATE_NBR = @VEHICLE_INPUT";
                count += 1;
            }

            logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehiclesForRenewal()");
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("accountNo", accountNo);
            param.Add("fltNo", fltNo);
            param.Add("fltExpYear", fltExpYear);
            param.Add("fltExpMonth", fltExpMonth);
            param.Add("vehicleInput", vehicleInput);
            param.Add("inputType", inputType);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, count);
                // Running index i fills the slots in order, so the optional parameter always lands
                // in the last slot, which exists only when count was raised.
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM_IN", fltExpMonth);

                if ("V" == inputType || "U" == inputType || "P" == inputType)
                {
                    // The value is bound without Trim or ToUpper. For example, " AB12" keeps its
                    // leading blank and is compared as is against the stored plate, unit or VIN.
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "VEHICLE_INPUT", vehicleInput);
                }

                _daoImpl.AddRange(cmd, parms);
                _rs = cmd.ExecuteReader();
                while (_rs.Read())
                {
                    VehicleSelectionDto dto = new VehicleSelectionDto();
                    // The fleet key fields are read as shorts, matching the short arguments used
                    // for the lookup. The account, vehicle, sequence and registration ids are read
                    // as ints.
                    dto.AccountNo = _daoImpl.getIntValue(_rs, "ACCOUNT_NBR");
                    dto.FleetNo = _daoImpl.getShortValue(_rs, "FL_NBR");
                    dto.FltExpYear = _daoImpl.getShortValue(_rs, "FL_EXP_CCYY");
                    dto.FltExpMonth = _daoImpl.getShortValue(_rs, "FL_EXP_MM");
                    dto.VehicleId = _daoImpl.getIntValue(_rs, "VEH_ID");
                    dto.SeqNo = _daoImpl.getIntValue(_rs, "SEQ_NBR");
                    dto.Vin = _daoImpl.getStringValue(_rs, "VIN_ID");
                    dto.UnitNo = _daoImpl.getStringValue(_rs, "UNIT_NBR");
                    dto.PlateNo = _daoImpl.getStringValue(_rs, "PLATE_NBR");
                    dto.RegId = _daoImpl.getIntValue(_rs, "REG_ID");
                    list.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in FleetVehicleDaoSql.fetchActiveVehiclesForRenewal()-Data["
                        + SerializationUtil.GiveStringOfParas(param) + "]@" + e.Message, e);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchActiveVehiclesForRenewal()@" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (_rs != null)
                    _rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("Exiting in FleetVehicleDaoSql.fetchActiveVehiclesForRenewal()");
            return list;
        }

        /// <summary>
        /// True when the query returns at least one row for the VIN; only the first row is read.
        /// The VIN is bound as given, with no trimming.
        /// </summary>
        public bool isVehicleRegistered(string vin)
        {
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader _rs = null;
            // The flag starts false and stays false when the query returns no rows.
            bool isVehicleRegistered = false;
            logger.debug("Entering FleetVehicleDaoSql.isVehicleRegistered()");
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("vin", vin);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The query text is taken directly from IS_VEHICLE_REGISTERED, and its only
                // placeholder must be named VIN_ID_IN.
                cmd = _daoImpl.CreateIDbCommand(conn, IS_VEHICLE_REGISTERED);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(parms[0], "VIN_ID_IN", vin);

                _daoImpl.AddRange(cmd, parms);
                _rs = cmd.ExecuteReader();
                // A single Read decides the answer. Any further rows are never read, and the
                // reader is closed in finally.
                if (_rs.Read())
                {
                    isVehicleRegistered = true;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in FleetVehicleDaoSql.isVehicleRegistered()-Data["
                        + SerializationUtil.GiveStringOfParas(param) + "]@" + e.Message, e);
                throw new Exception("Exception in FleetVehicleDaoSql.isVehicleRegistered()@" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                // Cleanup failures are logged and rethrown here; an exception from this block
                // replaces any exception already leaving the try block, and the result is not
                // returned.
                try
                {
                    if (cmd != null)
                        cmd.Dispose();
                    // Unlike the other methods, the command is disposed before the reader is
                    // closed.
                    if (_rs != null)
                        _rs.Close();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in FleetVehicleDaoSql.isVehicleRegistered()-Data["
                            + SerializationUtil.GiveStringOfParas(param) + "]@" + e.Message, e);
                    throw new Exception("Exception in FleetVehicleDaoSql.isVehicleRegistered()@" + e.Message, e);
                }
            }
            logger.debug("Exiting FleetVehicleDaoSql.isVehicleRegistered()");
            // Returns true only when at least one row came back for the given VIN.
            return isVehicleRegistered;
        }
    }
}
