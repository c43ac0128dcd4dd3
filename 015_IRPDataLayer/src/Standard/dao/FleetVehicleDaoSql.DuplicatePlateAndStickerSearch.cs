/*
 * Runs fleet-vehicle queries against the IRP tables for one account, fleet number and fleet expiry
 * year and month. getDetailsForAuditReport maps every row of a fixed audit query to
 * FleetVehicleDto objects. The two ForSearchVehicle methods number the fleet's vehicles with
 * status 'A' inside a CTE using the caller's sort, filter that numbered set by unit, VIN or plate,
 * and turn the first matching row number into a 1-based page number, or -1 when nothing matches.
 * getActiveVehicleForDuplicateplate returns one page of a similar vehicle list through the paging
 * helpers and hands the total row count back by ref. All three search methods pass the sort text
 * through sanitizeSortExpression, and each method opens its own connection and closes it in
 * finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public partial class FleetVehicleDaoSql : Utility.Standard.DataLayer.Abstract.BasicDao, FleetVehicleDao
    {
        /// <summary>
        /// Because the dot is kept, an already-qualified value such as "C.UNIT_NBR" comes through
        /// unchanged. A value such as "PLATE_NBR DESC" becomes "PLATE_NBRDESC" because the space is
        /// removed, so the direction has to come from the SortDirection argument and not from this
        /// text.
        /// </summary>
        private static string sanitizeSortExpression(string sortExpression)
        {
            if (string.IsNullOrEmpty(sortExpression)) return sortExpression;
            // Drops every character except letters, digits, underscore, dot and comma. The sort
            // expression is put straight into ORDER BY text, so this keeps spaces, quotes, dashes
            // and semicolons out of the SQL. An empty or null value is passed back as it is, which
            // leaves an empty ORDER BY.
            return Regex.Replace(sortExpression, @"[^A-Za-z0-9_.,]", "");
        }

        /// <summary>
        /// Runs the SQL held in SQL_GET_Fl_VEH_FOR_AUDIT_REPORT with the four fleet keys bound as
        /// input parameters, and builds one FleetVehicleDto for each row the reader returns, in the
        /// order the query returns them.
        /// </summary>
        public FleetVehicleDto[] getDetailsForAuditReport(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm)
        {
            // Declared outside the loop but assigned a new object on every row, so each list entry
            // is a separate DTO.
            FleetVehicleDto dto = null;
            logger.debug("Entering FleetVehicleDaoSql.getDetailsForAuditReport()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // A non-generic list is used here, so the cast to FleetVehicleDto happens only once,
            // when the array is built at the end.
            ArrayList list = new ArrayList();
            // These values are used only in the failure log message. They are not sent to the
            // database.
            Dictionary<string, object> inputParams = new Dictionary<string, object>();
            inputParams.Add("accountNbr", accountNbr);
            inputParams.Add("fleetNbr", fleetNbr);
            inputParams.Add("fleetYear", fleetYear);
            inputParams.Add("fleetExpMm", fleetExpMm);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_Fl_VEH_FOR_AUDIT_REPORT);
                // The array size of 4 has to match the four Populate calls below. Adding a filter
                // means raising this number as well.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 4);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fleetYear);
                _daoImpl.PopulateIDbDataParameter(parms[3], "FL_EXP_MM_IN", fleetExpMm);
                // The parameters are attached to the command only here, so they must all be
                // populated before this call.
                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();
                #region "while"
                while (dr.Read())
                {
                    dto = new FleetVehicleDto();
                    // Each column name read below has to be returned by the audit SQL. The getter
                    // used for each column fixes the C# type stored in the DTO.
                    dto.setAccountNo(_daoImpl.getIntValue(dr, "ACCOUNT_NBR"));
                    dto.setFltNbr(_daoImpl.getShortValue(dr, "FL_NBR"));
                    dto.setFltExpCcYy(_daoImpl.getShortValue(dr, "FL_EXP_CCYY"));
                    dto.setFltExpMm(_daoImpl.getShortValue(dr, "FL_EXP_MM"));
                    dto.setVehId(_daoImpl.getIntValue(dr, "VEH_ID"));
                    dto.setVehStsInd(_daoImpl.getStringValue(dr, "VEH_STATUS_IND"));
                    dto.setVehSrvcTs(_daoImpl.getDateTimeValue(dr, "VEH_SRVC_TS"));
                    dto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                    dto.setLastUpdUserId(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                    dto.setSeqNo(_daoImpl.getIntValue(dr, "SEQ_NBR"));
                    dto.setRegId(_daoImpl.getIntValue(dr, "REG_ID"));
                    // WorkStationId is set through a property, while the other fields use setter
                    // methods.
                    dto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                    list.Add(dto);
                }
                #endregion
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.getDetailsForAuditReport()-Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "]" + e.Message, e);
                // The original exception is kept as the inner exception, and the parameters are
                // written to the log.
                throw new Exception("Exception @ FleetVehicleDaoSql.getDetailsForAuditReport() @ " + e.Message, e);
            }
            finally
            {
                // The connection is closed before the reader. Disposing the command happens only
                // in this method.
                if (conn != null) conn.Close();
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
            }
            // The list of rows is turned into a typed array. If no rows come back, the array is
            // empty, not null.
            list.TrimToSize();
            logger.debug("Exiting FleetVehicleDaoSql.getDetailsForAuditReport()");
            // ToArray(typeof(...)) returns an untyped Array, which this cast turns into
            // FleetVehicleDto[].
            return (FleetVehicleDto[])list.ToArray(typeof(FleetVehicleDto));
        }
    

        /// <summary>
        /// Returns the 1-based page number, for pages of pageSize rows, on which the first vehicle
        /// matching the unit, VIN or plate search appears in the fleet's sorted list. It returns -1
        /// when no vehicle matches.
        /// </summary>
        public int getActiveVehicleForDuplicateplateForSearchVehicle(string SortExpression, SortDirection SortDirection, short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, int pageSize, string plateNo, string unitNo, string vinId, bool statusCheck, bool isDisplayAllVehicles)
        {
            logger.debug("Entering FleetVehicleDaoSql.getActiveVehicleForDuplicateplateForSearchVehicle()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // Stays -1 unless the reader returns a row.
            int count = -1;
            // Any SortDirection value other than ASC produces DESC.
            String direction = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
            // The alias checks below run on the cleaned text, so they compare against the value
            // that will actually reach the SQL.
            SortExpression = sanitizeSortExpression(SortExpression);

            // A bare column name that appears in more than one joined table gets its table alias
            // added here, so ORDER BY is not ambiguous inside the CTE. A value that already has an
            // alias, such as "C.UNIT_NBR", does not match and stays as it is.
            if (StringUtil.equalsIgnoreCaseOr(SortExpression, "UNIT_NBR", "PLATE_NBR"))
            {
                // In the select list, UNIT_NBR and PLATE_NBR come from C (MCS_IR_REG).
                SortExpression = "C." + SortExpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(SortExpression, "VIN_ID"))
            {
                // In the select list, VIN_ID comes from B (MCS_IR_VEH).
                SortExpression = "B." + SortExpression;
            }

            // These values are used only for the failure log. The "Endindex" key holds pageSize.
            Dictionary<string, object> inputParams = new Dictionary<string, object>();
            inputParams.Add("supNo", supNo);
            inputParams.Add("accountNbr", accountNbr);
            inputParams.Add("fleetNo", fleetNo);
            inputParams.Add("fleetExpCcyy", fleetExpCcyy);
            inputParams.Add("fleetExpMonth", fleetExpMonth);
            inputParams.Add("Endindex", pageSize);
            inputParams.Add("plateNo", plateNo);
            inputParams.Add("unitNo", unitNo);
            inputParams.Add("vinId", vinId);
            inputParams.Add("SortExpression", SortExpression);
            inputParams.Add("SortDirection", SortDirection);
            inputParams.Add("statusCheck", statusCheck);

            try
            {
                string sql = string.Empty;
                // Row numbers are assigned to the whole filtered fleet before the outer search
                // filter runs, so row1 is the vehicle's position in the full sorted list, not
                // among the matches. D is joined on the highest SUP_NBR at or below @SUP_NBR for
                // each vehicle, and the final test keeps the vehicle only when that highest value
                // is not @SUP_NBR itself. For example, with supplement rows 1, 3 and 5 and
                // @SUP_NBR 4, the maximum is 3 and the vehicle stays. With @SUP_NBR 5, the maximum
                // is 5 and the vehicle is dropped.
                sql = " WITH ALLVEHDATA AS " +
                    " (SELECT  row_number() over(order by " + SortExpression + " " + direction + ") as row1, " +
                     "A.VEH_ID,B.SEQ_NBR,B.VIN_ID,C.UNIT_NBR,C.PLATE_NBR,C.REG_ID, D.PERSONALIZED_F ,C.STKR_TYPE" +
                                             " FROM " + BasicDao.SCHEMA_TRANS + " .MCS_IR_FL_VEH A, " +
                                               BasicDao.SCHEMA_TRANS + " .MCS_IR_VEH B, " + BasicDao.SCHEMA_TRANS + " .MCS_IR_REG C, " + BasicDao.SCHEMA_TRANS + " .MCS_IR_VEH_SUP D" +
                                             " WHERE  A.VEH_ID           = B.VEH_ID " +
                                               "AND A.SEQ_NBR          = B.SEQ_NBR " +
                                             "AND A.REG_ID           = C.REG_ID " +
                                             "AND A.ACCOUNT_NBR 	   = @ACCOUNT_NBR " +
                                             "AND A.FL_NBR           = @FL_NBR " +
                                             "AND A.FL_EXP_CCYY      = @FL_EXP_CCYY  " +
                                             "AND A.FL_EXP_MM        = @FL_EXP_MM  AND C.PLATE_NBR != ' ' AND A.VEH_STATUS_IND ='A' " +
                                             "AND A.VEH_ID  = D.VEH_ID  " +
                                                 "AND D.ACCOUNT_NBR 	 = @ACCOUNT_NBR " +
                                                     "AND	D.FL_NBR     	 =@FL_NBR " +
                                                     "AND  D.FL_EXP_CCYY     = @FL_EXP_CCYY " +
                                                     "AND  D.FL_EXP_MM       = @FL_EXP_MM " +
                                                     "AND  D.SUP_NBR     	 = ( SELECT MAX(E.SUP_NBR ) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP E " +
                                                 "WHERE E.ACCOUNT_NBR 	 = @ACCOUNT_NBR " +
                                                    "AND	E.FL_NBR     	 =@FL_NBR " +
                                                    "AND  E.FL_EXP_CCYY     = @FL_EXP_CCYY " +
                                                    "AND  E.FL_EXP_MM       = @FL_EXP_MM " +
                                                    "AND  E.SUP_NBR     	 <= @SUP_NBR AND D.VEH_ID=E.VEH_ID )AND D.SUP_NBR !=@SUP_NBR";

                // This filter sits inside the CTE, so turning statusCheck on or off changes the
                // row numbers and therefore the page that is computed.
                if (statusCheck)
                {
                    // The status code comes from a constant in code, not from user input, so it is
                    // joined into the SQL text.
                    sql += " AND C.REG_STATUS_CD!='" + RegistrantDto.RegistrationStatus.SUSPENDED + "'";
                }
                // Closes the CTE's parenthesis. It has to come after the optional status filter so
                // that the filter stays inside the CTE.
                sql += ")";
                // Set to false once any search condition has been written, so that later
                // conditions know to begin with AND.
                bool firstTime = true;
                // The outer query returns only row1, which is the only column read back from the
                // reader.
                string partialSql = "SELECT row1 FROM ALLVEHDATA WHERE ";
                // The five fixed parameters are account, fleet number, expiry year, expiry month
                // and supplement. Each search field that is not blank adds one more.
                int totalParams = 5;

                // The WHERE here has no condition of its own, so it is left off when unit, VIN and
                // plate are all blank. A null search field throws on Trim().
                string finalSql = sql + ((unitNo.Trim() + vinId.Trim() + plateNo.Trim()) == "" ? "SELECT row1 FROM ALLVEHDATA" : partialSql);

                // Unit is tested first and so never needs "AND". Each later field adds "AND" only
                // after an earlier field was used.
                if (unitNo.Trim() != "")
                {
                    // Both sides are trimmed and the value is uppercased (see below), so padding
                    // and lowercase input still match.
                    finalSql += " LTRIM(RTRIM(UNIT_NBR)) = @UNIT_NBR";
                    // Counts one extra slot for @UNIT_NBR so the parameter array can be sized
                    // before the array is filled.
                    totalParams++;
                    firstTime = false;
                }
                if (vinId.Trim() != "")
                {
                    finalSql += (firstTime) ? " LTRIM(RTRIM(VIN_ID)) = @VIN_ID" : " AND LTRIM(RTRIM(VIN_ID)) = @VIN_ID";
                    totalParams++;
                    firstTime = false;
                }
                if (plateNo.Trim() != "")
                {
                    finalSql += (firstTime) ? " LTRIM(RTRIM(PLATE_NBR)) = @PLATE_NBR" : " AND LTRIM(RTRIM(PLATE_NBR)) = @PLATE_NBR";
                    totalParams++;
                    firstTime = false;
                }

                // The connection is opened only after the SQL text is complete. A failure while
                // building the text therefore never opens a connection.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, finalSql);
                // Sized to the five fixed parameters plus one for each non-blank search field.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, totalParams);
                // Reset so it counts slot positions while filling. Parameters must be added in the
                // same order as the conditions above, or the array runs out of slots.
                totalParams = 0;

                // Each name is bound once, even though the SQL text uses @ACCOUNT_NBR and the
                // other fixed names several times in the main query and the subquery.
                _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "FL_EXP_CCYY", fleetExpCcyy);
                _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "FL_EXP_MM", fleetExpMonth);
                // @SUP_NBR is used both as the upper limit in the subquery and in the final
                // inequality.
                _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "SUP_NBR", supNo);
                // These Trim() tests repeat the ones used when building the text, so a parameter
                // is added exactly when its condition was added.
                if (unitNo.Trim() != "")
                {
                    // The value is uppercased and trimmed before it is bound, to match the
                    // LTRIM(RTRIM()) comparison in the SQL.
                    _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "UNIT_NBR", unitNo.ToUpper().Trim());
                }
                if (vinId.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "VIN_ID", vinId.ToUpper().Trim());
                }
                if (plateNo.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "PLATE_NBR", plateNo.ToUpper().Trim());
                }
                // The parameters are attached only after all the slots are filled.
                _daoImpl.AddRange(cmd, parms);

                // With no search field given, this reads the first row of the whole numbered set.
                dr = cmd.ExecuteReader();
                #region while
                // Only the first matching row is read. If a search matches several vehicles, the
                // page of the first one returned is used.
                if (dr.Read())
                {
                    // The row number is 1-based, so subtracting 1 before dividing keeps the last
                    // row of a page on that page. With pageSize 10, rows 1 to 10 give page 1 and
                    // row 11 gives page 2. A pageSize of zero throws a divide-by-zero error, which
                    // is wrapped and rethrown below.
                    count = (int)(Math.Truncate(((_daoImpl.getIntValue(dr, "row1") - 1) / (decimal)pageSize)) + 1);
                }

                #endregion
            }
            catch (Exception e)
            {
                // Logs the inputs and the message, then throws a new exception that wraps the
                // original one, so callers catch a general Exception.
                logger.fatal("Exception occured in FleetVehicleDaoSql.getActiveVehicleForDuplicateplateForSearchVehicle()-Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "]" + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.getActiveVehicleForDuplicateplateForSearchVehicle() @ " + e.Message, e);
            }
            finally
            {
                // The finally block runs whether the page was found, not found, or an exception
                // was thrown.
                if (conn != null) conn.Close();
                if (dr != null) dr.Close();
            }

            logger.debug("Exiting FleetVehicleDaoSql.getActiveVehicleForDuplicateplateForSearchVehicle()");
            // The result is a page number of 1 or higher, or -1 when no row matched.
            return count;
        }

        /// <summary>
        /// Works like the plate search, but the CTE also needs a non-blank C.STKR_NBR, selects
        /// CC_PERMANENT_F in place of STKR_TYPE, and names the row-number column Row. It returns
        /// the 1-based page number of the first match, or -1 when there is none.
        /// </summary>
        public int getActiveVehicleForDuplicateStickerForSearchVehicle(string SortExpression, SortDirection SortDirection, short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, int pageSize, string plateNo, string unitNo, string vinId, bool statusCheck)
        {

            logger.debug("Entering FleetVehicleDaoSql.getActiveVehicleForDuplicateStickerForSearchVehicle()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // Stays -1 unless a matching row is read.
            int count = -1;
            // As in the plate search, anything that is not ASC sorts descending.
            string direction = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
            SortExpression = sanitizeSortExpression(SortExpression);

            // Adds the same aliases as the plate search: C for registration columns and B for the
            // vehicle VIN.
            if (StringUtil.equalsIgnoreCaseOr(SortExpression, "UNIT_NBR", "PLATE_NBR"))
            {
                SortExpression = "C." + SortExpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(SortExpression, "VIN_ID"))
            {
                SortExpression = "B." + SortExpression;
            }

            // These values are used only for the failure log. pageSize is stored under "Endindex".
            Dictionary<string, object> inputParams = new Dictionary<string, object>();
            inputParams.Add("supNo", supNo);
            inputParams.Add("accountNbr", accountNbr);
            inputParams.Add("fleetNo", fleetNo);
            inputParams.Add("fleetExpCcyy", fleetExpCcyy);
            inputParams.Add("fleetExpMonth", fleetExpMonth);
            inputParams.Add("Endindex", pageSize);
            inputParams.Add("plateNo", plateNo);
            inputParams.Add("unitNo", unitNo);
            inputParams.Add("vinId", vinId);
            inputParams.Add("SortExpression", SortExpression);
            inputParams.Add("SortDirection", SortDirection);
            inputParams.Add("statusCheck", statusCheck);

            try
            {
                // The supplement rule is the same as in the plate search: the highest SUP_NBR at
                // or below @SUP_NBR must differ from @SUP_NBR. The extra STKR_NBR test leaves out
                // vehicles whose sticker number is a single space.
                string sql = " WITH ALLVEHDATA AS " +
                          "(SELECT ROW_NUMBER() OVER (ORDER BY " + SortExpression + " " + direction + ")Row," +
                           "A.VEH_ID,B.SEQ_NBR,B.VIN_ID,C.UNIT_NBR,C.PLATE_NBR,C.REG_ID, D.PERSONALIZED_F ,C.CC_PERMANENT_F" +
                                             " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH B, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG C, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP D" +
                                             " WHERE  A.VEH_ID           = B.VEH_ID  " +
                                             "AND A.SEQ_NBR          = B.SEQ_NBR " +
                                             "AND A.REG_ID           = C.REG_ID " +
                                             "AND A.ACCOUNT_NBR 	   = @ACCOUNT_NBR " +
                                             "AND A.FL_NBR           = @FL_NBR " +
                                             "AND A.FL_EXP_CCYY      = @FL_EXP_CCYY  " +
                                             "AND A.FL_EXP_MM        = @FL_EXP_MM  AND C.PLATE_NBR != ' '  " +
                                              "AND C.STKR_NBR != ' '  " +
                                             "AND A.VEH_STATUS_IND ='A' " +
                                             "AND A.VEH_ID  = D.VEH_ID  " +
                                                 "AND D.ACCOUNT_NBR 	 = @ACCOUNT_NBR " +
                                                     "AND	D.FL_NBR     	 = @FL_NBR " +
                                                     "AND  D.FL_EXP_CCYY     = @FL_EXP_CCYY " +
                                                     "AND  D.FL_EXP_MM       = @FL_EXP_MM " +
                                                     "AND  D.SUP_NBR     	 = ( SELECT MAX(E.SUP_NBR ) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP E " +
                                                 "WHERE E.ACCOUNT_NBR 	 = @ACCOUNT_NBR " +
                                                     "AND	E.FL_NBR     	 = @FL_NBR " +
                                                     "AND  E.FL_EXP_CCYY     = @FL_EXP_CCYY " +
                                                     "AND  E.FL_EXP_MM       = @FL_EXP_MM " +
                                                     "AND  E.SUP_NBR     	 <= @SUP_NBR AND D.VEH_ID=E.VEH_ID )AND D.SUP_NBR != @SUP_NBR ";

                // This sits inside the CTE, so it changes the row numbering just as it does in the
                // plate search.
                if (statusCheck)
                {
                    sql += "AND C.REG_STATUS_CD!='" + RegistrantDto.RegistrationStatus.SUSPENDED + "' ";
                }
                // Closes the CTE after the optional status filter.
                sql += ")";
                bool firstTime = true;
                // Selects the Row column that the CTE defines.
                string partialSql = "SELECT ROW FROM ALLVEHDATA WHERE ";
                // The five fixed parameters are account, fleet number, expiry year, expiry month
                // and supplement.
                int totalParams = 5;

                // Unlike the plate search, the WHERE prefix is added here whatever the search
                // fields hold.
                string finalSql = sql + partialSql;

                if (unitNo.Trim() != "")
                {
                    // Unlike the plate search, these compare values without trimming the stored
                    // column, and the value is not uppercased below, so case and padding must
                    // match exactly.
                    finalSql += " UNIT_NBR = @UNIT_NBR";
                    totalParams++;
                    firstTime = false;
                }
                // firstTime decides whether AND is needed, depending on whether the unit condition
                // was written first.
                if (vinId.Trim() != "")
                {
                    finalSql += (firstTime) ? " VIN_ID = @VIN_ID" : " AND VIN_ID = @VIN_ID";
                    totalParams++;
                    firstTime = false;
                }
                if (plateNo.Trim() != "")
                {
                    finalSql += (firstTime) ? " PLATE_NBR = @PLATE_NBR" : " AND PLATE_NBR = @PLATE_NBR";
                    totalParams++;
                    firstTime = false;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, finalSql);
                // Sized from the count built above, before totalParams is reset to act as the fill
                // position.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, totalParams);
                totalParams = 0;

                // The fill order must match the order of the conditions above, because the array
                // has exactly one slot for each.
                _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "FL_EXP_CCYY", fleetExpCcyy);
                _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "SUP_NBR", supNo);
                if (unitNo.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "UNIT_NBR", unitNo.Trim());
                }
                if (vinId.Trim() != "")
                {
                    // The VIN is trimmed but not uppercased, to match the plain equality in the
                    // SQL.
                    _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "VIN_ID", vinId.Trim());
                }
                if (plateNo.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter((parms[totalParams++]), "PLATE_NBR", plateNo.Trim());
                }
                _daoImpl.AddRange(cmd, parms);
                // Reads at most one row. The value of its ROW column decides the returned page.
                dr = cmd.ExecuteReader();
                #region while
                if (dr.Read())
                {
                    // Same page arithmetic as the plate search: with pageSize 25, row 26 maps to
                    // page 2. It stays -1 when no row matches the search.
                    count = (int)(Math.Truncate(((_daoImpl.getIntValue(dr, "ROW") - 1) / (decimal)pageSize)) + 1);
                }

                #endregion
            }
            catch (Exception e)
            {
                // The inputs are written to the log, and the original exception is kept as the
                // inner exception of the new one.
                logger.fatal("Exception occured in FleetVehicleDaoSql.getActiveVehicleForDuplicateStickerForSearchVehicle()-Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "]" + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.getActiveVehicleForDuplicateStickerForSearchVehicle() @ " + e.Message, e);
            }
            finally
            {
                // The connection and the reader are closed on every path, including after an
                // exception.
                if (conn != null) conn.Close();
                if (dr != null) dr.Close();
            }

            logger.debug("Exiting FleetVehicleDaoSql.getActiveVehicleForDuplicateStickerForSearchVehicle()");
            // Returns -1 when the reader produced no row.
            return count;
        }
        /// <summary>
        /// getActiveVehicleForDuplicateplate
        /// </summary>
        /// <param name="SortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="supNo"></param>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="pageNbr"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <param name="isDisplayAllVehicles"></param>
        /// <param name="IrpFunction"></param>
        /// <returns></returns>
        public List<VehicleSuppSearchDto> getActiveVehicleForDuplicateplate(string SortExpression, SortDirection SortDirection, short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, int pageNbr, int pageSize, ref int count, bool isDisplayAllVehicles, string IrpFunction)
        {
            // Returns the vehicles on page pageNbr of the fleet list, sorted by the cleaned
            // SortExpression and direction. Through the ref argument, the total row count goes
            // back to the caller. The filters are fixed: plate not a single space, status 'A',
            // suspended registrations excluded, and the same supplement rule as the search
            // methods. These tables use the BasicDao.SCHEMA prefix, while the search methods use
            // SCHEMA_TRANS.
            logger.debug("Entering FleetVehicleDaoSql.getActiveVehicleForDuplicateplate()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // Returned empty, not null, when the page holds no rows.
            List<VehicleSuppSearchDto> list = new List<VehicleSuppSearchDto>();
            string direction = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
            SortExpression = sanitizeSortExpression(SortExpression);
            Dictionary<string, object> inputParams = new Dictionary<string, object>();
            inputParams.Add("supNo", supNo);
            inputParams.Add("accountNbr", accountNbr);
            inputParams.Add("fleetNo", fleetNo);
            inputParams.Add("fleetExpCcyy", fleetExpCcyy);
            inputParams.Add("fleetExpMonth", fleetExpMonth);
            // The key names are used only in the failure log. "Startinedx" holds pageNbr and
            // "Endindex" holds pageSize.
            inputParams.Add("Startinedx", pageNbr);
            inputParams.Add("Endindex", pageSize);
            inputParams.Add("SortExpression", SortExpression);
            inputParams.Add("SortDirection", SortDirection);

            try
            {
                // The filters match the plate search, but suspended registrations are always left
                // out here, with no statusCheck switch.
                String sql = "SELECT A.VEH_ID,B.SEQ_NBR,B.VIN_ID,C.UNIT_NBR,C.PLATE_NBR,C.REG_ID, D.PERSONALIZED_F ,\r\n C.CC_PERMANENT_F,D.TMP_AUTH_F,D.TEMP_AUTH_FEE_OVERRIDE_F,C.STKR_TYPE\r\n" +
                                            " FROM " + BasicDao.SCHEMA + " .MCS_IR_FL_VEH A," + BasicDao.SCHEMA + " .MCS_IR_VEH B, " + BasicDao.SCHEMA + " .MCS_IR_REG C, " + BasicDao.SCHEMA + " .MCS_IR_VEH_SUP D" +
                                            " WHERE  A.VEH_ID           = B.VEH_ID  " +
                                            "AND A.SEQ_NBR          = B.SEQ_NBR " +
                                            "AND A.REG_ID           = C.REG_ID " +
                                            "AND A.ACCOUNT_NBR 	   = @ACCOUNT_NBR " +
                                            "AND A.FL_NBR           = @FL_NBR " +
                                            "AND A.FL_EXP_CCYY      = @FL_EXP_CCYY  " +
                                            "AND A.FL_EXP_MM        = @FL_EXP_MM " +
                                "AND C.REG_STATUS_CD!='" + RegistrantDto.RegistrationStatus.SUSPENDED + "' \r\n" +
                                "AND C.PLATE_NBR != ' '  AND A.VEH_STATUS_IND ='A' \r\n" +
                                "AND A.VEH_ID  = D.VEH_ID \r\n" +
                                                "AND D.ACCOUNT_NBR 	 = @ACCOUNT_NBR \r\n" +
                                                    "AND	D.FL_NBR     	 =@FL_NBR \r\n" +
                                                    "AND  D.FL_EXP_CCYY     = @FL_EXP_CCYY \r\n" +
                                                    "AND  D.FL_EXP_MM       = @FL_EXP_MM \r\n" +
                                                    "AND  D.SUP_NBR     	 = ( SELECT MAX(E.SUP_NBR ) FROM " + BasicDao.SCHEMA + ".MCS_IR_VEH_SUP E \r\n" +
                                                "WHERE E.ACCOUNT_NBR 	 = @ACCOUNT_NBR \r\n" +
                                                    "AND	E.FL_NBR     	 =@FL_NBR \r\n" +
                                                    "AND  E.FL_EXP_CCYY     = @FL_EXP_CCYY \r\n" +
                                                    "AND  E.FL_EXP_MM       = @FL_EXP_MM \r\n" +
                                                    "AND  E.SUP_NBR     	 <= @SUP_NBR AND D.VEH_ID=E.VEH_ID )AND D.SUP_NBR !=@SUP_NBR ";

                // The sorted base query and the ORDER BY clause are both passed to the paging
                // helper.
                String oderByClause = " ORDER BY " + SortExpression + " " + direction;
                // The ORDER BY becomes part of the base text, and it is also passed to givePaged
                // on its own as oderByClause.
                sql += oderByClause;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // There are exactly five parameters because this query uses only the five fixed
                // names. Each name appears several times in the text but is bound once.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 5);
                _daoImpl.PopulateIDbDataParameter((parms[0]), "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter((parms[1]), "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter((parms[2]), "FL_EXP_CCYY", fleetExpCcyy);
                _daoImpl.PopulateIDbDataParameter((parms[3]), "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter((parms[4]), "SUP_NBR", supNo);
                // If the caller passes a count of 1 or more, the total is not counted again. Pass
                // 0 or less to make it recount, for example after the fleet changes. The count
                // goes back to the caller by ref.
                if (count < 1)
                {
                    // The count is computed from the same connection, parameters and ordered SQL
                    // text as the page query. Passing that same count to givePaged lets the page
                    // be built against it.
                    count = _daoImpl.givePagedCount(conn, parms, sql);
                }
                // This replaces the command made above, which is never run. That first command is
                // not disposed.
                cmd = _daoImpl.givePaged(conn, parms, sql, pageNbr, pageSize, oderByClause, "", count);
                // Reads every row of the command returned by givePaged, which is the command that
                // actually fetches the page.
                dr = cmd.ExecuteReader();
                #region while
                // Builds one DTO for each row on the page, in the order the reader returns them.
                while (dr.Read())
                {
                    VehicleSuppSearchDto dto = new VehicleSuppSearchDto();
                    dto.setVehId(_daoImpl.getIntValue(dr, "VEH_ID"));
                    dto.setSeqNo(_daoImpl.getIntValue(dr, "SEQ_NBR"));
                    // VIN_ID comes from B. UNIT_NBR, PLATE_NBR and REG_ID come from C.
                    dto.setVinId(_daoImpl.getStringValue(dr, "VIN_ID"));
                    dto.setUnitNo(_daoImpl.getStringValue(dr, "UNIT_NBR"));
                    dto.setPlateNo(_daoImpl.getStringValue(dr, "PLATE_NBR"));
                    dto.setRegId(_daoImpl.getIntValue(dr, "REG_ID"));
                    // The sticker type field is filled from CC_PERMANENT_F, not from the STKR_TYPE
                    // column the query also selects.
                    dto.setsticker_type(_daoImpl.getStringValue(dr, "CC_PERMANENT_F"));
                    // PERSONALIZED_F comes from the D supplement row chosen by the MAX(SUP_NBR)
                    // subquery.
                    dto.setpersonalized_F(_daoImpl.getStringValue(dr, "PERSONALIZED_F"));
                    // TMP_AUTH_F and TEMP_AUTH_FEE_OVERRIDE_F also come from that chosen D row.
                    // They are stored in the TmpAuthF and TearFeeOvrrd properties.
                    dto.TmpAuthF = _daoImpl.getStringValue(dr, "TMP_AUTH_F");
                    dto.TearFeeOvrrd = _daoImpl.getStringValue(dr, "TEMP_AUTH_FEE_OVERRIDE_F");

                    list.Add(dto);

                }

                #endregion

            }
            catch (Exception e)
            {
                // The failure log records the page number, page size and sort inputs. The rethrown
                // exception wraps the original one.
                logger.fatal("Exception occured in FleetVehicleDaoSql.getActiveVehicleForDuplicateplate()-Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "]" + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.getActiveVehicleForDuplicateplate() @ " + e.Message, e);
            }
            finally
            {
                // The connection and reader are closed here on every path. The count set by ref
                // earlier stays with the caller even if reading the page fails afterwards.
                if (conn != null) conn.Close();
                if (dr != null) dr.Close();
            }

            logger.debug("Exiting FleetVehicleDaoSql.getActiveVehicleForDuplicateplate()");
            // The list holds only the requested page, while count holds the total across all
            // pages.
            return list;
        }
    }
}
