/*
 * Reads active vehicles of one fleet from the fleet-vehicle, vehicle, registration and
 * vehicle-supplement tables under SCHEMA_TRANS. The fleet is identified by account number, fleet
 * number and expiration year, plus month in the first two methods. Those two methods join each
 * vehicle to its newest supplement at or below a given supplement number, drop vehicles whose
 * newest such supplement is that number, and map rows into VehicleSuppSearchDto lists; the second
 * adds ROW_NUMBER paging and returns a total count through a ref argument. The third method builds
 * a filtered query with optional VIN, plate and unit conditions and hands counting, paging and
 * sorting to _daoImpl, returning a DataSet. Each method opens its own connection through _daoImpl,
 * logs its inputs on failure and rethrows a wrapped exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public partial class FleetVehicleDaoSql : BasicDao, FleetVehicleDao
    {
        /// <summary>
        /// Returns active, unsuspended vehicles with a non-blank plate whose newest supplement
        /// before supNo carries NEW_PLATE_F = 'A'. The MAX subquery picks, per vehicle, the highest
        /// supplement number that is no greater than supNo, and the final condition rejects it when
        /// it equals supNo. Example: a vehicle with supplements 1, 3 and 5 is returned for supNo 4
        /// through supplement 3, but is dropped for supNo 5 because its newest qualifying
        /// supplement is 5 itself.
        /// </summary>
        public List<VehicleSuppSearchDto> getActiveVehicleForDuplicateplate(short supNo, int accountNbr, short fleetNo,
            short fleetExpCcyy, short fleetExpMonth)
        {
            logger.debug("Entering FleetVehicleDaoSql.getActiveVehicleForDuplicateplate()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            var list = new List<VehicleSuppSearchDto>();

            // These values feed only the failure log message, not the query.
            Dictionary<string, object> inputValues = new Dictionary<string, object>();
            inputValues.Add("supNo", supNo);
            inputValues.Add("accountNbr", accountNbr);
            inputValues.Add("fleetNo", fleetNo);
            inputValues.Add("fleetExpCcyy", fleetExpCcyy);
            inputValues.Add("fleetExpMonth", fleetExpMonth);
            try
            {
                // Each named parameter appears several times in the text but is bound once; the
                // provider substitutes every occurrence by name.
                String sql = "SELECT A.VEH_ID,B.SEQ_NBR,B.VIN_ID,C.UNIT_NBR,C.PLATE_NBR,C.REG_ID, D.PERSONALIZED_F,\r\n" +
                                    "C.CC_PERMANENT_F,D.TMP_AUTH_F,D.TEMP_AUTH_FEE_OVERRIDE_F,A.ACCOUNT_NBR, A.FL_EXP_CCYY, A.FL_NBR\r\n" +
                                             "FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A," + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP D\r\n" +
                                             "WHERE  A.VEH_ID           = B.VEH_ID  \r\n" +
                                             "AND A.SEQ_NBR          = B.SEQ_NBR \r\n" +
                                             "AND A.REG_ID           = C.REG_ID \r\n" +
                                             "AND A.ACCOUNT_NBR 	   = @ACCOUNT_NBR \r\n" +
                                             "AND A.FL_NBR           = @FL_NBR\r\n" +
                                             "AND A.FL_EXP_CCYY      = @FL_EXP_CCYY  \r\n" +
                                             "AND A.FL_EXP_MM        = @FL_EXP_MM \r\n" +
                                 "AND C.REG_STATUS_CD!='" + RegistrantDto.RegistrationStatus.SUSPENDED + "' \r\n" +
                                 "AND C.PLATE_NBR != ' '  AND A.VEH_STATUS_IND ='A' " +
                                "And D.NEW_PLATE_F = 'A'"
                                +
                                 " AND A.VEH_ID  = D.VEH_ID  \r\n" +
                                                 "AND D.ACCOUNT_NBR 	 = @ACCOUNT_NBR \r\n" +
                                                     "AND	D.FL_NBR     	 = @FL_NBR \r\n" +
                                                     "AND  D.FL_EXP_CCYY     = @FL_EXP_CCYY \r\n" +
                                                     "AND  D.FL_EXP_MM       = @FL_EXP_MM \r\n" +
                                                     "AND  D.SUP_NBR     	 = ( SELECT MAX(E.SUP_NBR ) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP E \r\n" +
                                                 "WHERE E.ACCOUNT_NBR 	 = @ACCOUNT_NBR \r\n" +
                                                     "AND	E.FL_NBR     	 = @FL_NBR \r\n" +
                                                     "AND  E.FL_EXP_CCYY     = @FL_EXP_CCYY \r\n" +
                                                     "AND  E.FL_EXP_MM       = @FL_EXP_MM \r\n" +
                                                     "AND  E.SUP_NBR     	 <= @SUP_NBR AND D.VEH_ID=E.VEH_ID )" +
                                                     "AND D.SUP_NBR != @SUP_NBR ";

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);

                // The array size must equal the number of PopulateIDbDataParameter calls below;
                // binding is by name, so the order inside the array does not affect the SQL.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);

                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY", fleetExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR", supNo);
                 
                _daoImpl.AddRange(cmd, parameters);


                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    var dto = new VehicleSuppSearchDto();
                    dto.setVehId(_daoImpl.getIntValue(reader, "VEH_ID"));
                    dto.setSeqNo(_daoImpl.getIntValue(reader, "SEQ_NBR"));
                    dto.setVinId(_daoImpl.getStringValue(reader, "VIN_ID"));
                    dto.setUnitNo(_daoImpl.getStringValue(reader, "UNIT_NBR"));
                    dto.setPlateNo(_daoImpl.getStringValue(reader, "PLATE_NBR"));
                    dto.setRegId(_daoImpl.getIntValue(reader, "REG_ID"));                  
                    // The CC_PERMANENT_F registration flag is stored as the DTO's sticker type.
                    dto.setsticker_type(_daoImpl.getStringValue(reader, "CC_PERMANENT_F"));
                    dto.setpersonalized_F(_daoImpl.getStringValue(reader, "PERSONALIZED_F"));
                    // TMP_AUTH_F and TEMP_AUTH_FEE_OVERRIDE_F come from the supplement row chosen
                    // by the MAX subquery.
                    dto.TmpAuthF = _daoImpl.getStringValue(reader, "TMP_AUTH_F");
                    dto.TearFeeOvrrd = _daoImpl.getStringValue(reader, "TEMP_AUTH_FEE_OVERRIDE_F");
                    list.Add(dto);
                }
            }
            catch (Exception se)
            {
                // Any failure is logged with the input values and rethrown as a plain Exception
                // that wraps the original as its inner exception, so callers see the message
                // prefixed with this method's name.
                logger.fatal("Exception occured in FleetVehicleDaoSql.getActiveVehicleForDuplicateplate()-Data[" + SerializationUtil.GiveStringOfParas(inputValues) + "]" + se.Message, se);
                throw new Exception("Exception @ FleetVehicleDaoSql.getActiveVehicleForDuplicateplate() @ " + se.Message, se);
            }
            finally
            {
                // Runs on success and failure alike, releasing the connection, reader and command
                // created in the try block.
                if (conn != null)
                    conn.Close();
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("Exiting FleetVehicleDaoSql.getActiveVehicleForDuplicateplate()");

            // An empty list means no vehicle met every condition; it is never null.
            return list;
        }

        /// <summary>
        /// Same vehicle and supplement rules as getActiveVehicleForDuplicateplate, but also
        /// requires a non-blank sticker number and does not filter on NEW_PLATE_F. It returns one
        /// page of rows ordered by the requested column and writes the total number of matching
        /// rows into count.
        /// </summary>
        public List<VehicleSuppSearchDto> getActiveVehicleForDuplicatesticker(string SortExpression, SortDirection SortDirection,
            short supNo, int accountNbr, short fleetNo,
            short fleetExpCcyy, short fleetExpMonth, int pageno, int pagesize, ref int count)
        {
            logger.debug("Entering FleetVehicleDaoSql.getActiveVehicleForDuplicatesticker()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            var list = new List<VehicleSuppSearchDto>();

            // Any direction other than ASC produces DESC.
            string sortDir = (SortDirection == SortDirection.ASC ? "ASC" : "DESC");

            // The ROW_NUMBER ordering is evaluated over the joined tables, so these column names
            // are qualified with the alias of the table that holds them: C for registration
            // columns and B for the vehicle's VIN. Other names pass through unchanged.
            if (StringUtil.equalsIgnoreCaseOr(SortExpression, new[] { "UNIT_NBR", "PLATE_NBR" }))
            {
                SortExpression = "C." + SortExpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(SortExpression, new[] { "VIN_ID" }))
            {
                SortExpression = "B." + SortExpression;
            }

            // The sort expression is spliced into ORDER BY as text, so anything outside letters,
            // digits, underscore and dot is replaced by the vehicle id. An empty or null value
            // is also replaced by the vehicle id.
            if (string.IsNullOrEmpty(SortExpression) || !Regex.IsMatch(SortExpression, "^[A-Za-z0-9_.]+$"))
            {
                SortExpression = "A.VEH_ID";
            }

            // Logged on failure only; SortExpression is recorded after the alias and fallback
            // rules above have been applied.
            Dictionary<string, object> inputValues = new Dictionary<string, object>();
            inputValues.Add("supNo", supNo);
            inputValues.Add("accountNbr", accountNbr);
            inputValues.Add("fleetNo", fleetNo);
            inputValues.Add("fleetExpCcyy", fleetExpCcyy);
            inputValues.Add("fleetExpMonth", fleetExpMonth);
            inputValues.Add("pageno", pageno);
            inputValues.Add("pagesize", pagesize);
            inputValues.Add("SortExpression", SortExpression);
            inputValues.Add("SortDirection", SortDirection);

            try
            {
                // The common table expression numbers every matching row in sort order, so the
                // page can be cut by row number afterwards.
                String sql = " WITH ALLVEHDATA AS \r\n" +
                          "(SELECT ROW_NUMBER() OVER (ORDER BY " + SortExpression + " " + sortDir + ")Row,\r\n" +
                           "A.VEH_ID,B.SEQ_NBR,B.VIN_ID,C.UNIT_NBR,C.PLATE_NBR,C.REG_ID, D.PERSONALIZED_F ,C.CC_PERMANENT_F\r\n" +
                                             "FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, \r\n" +
                                              "" + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP D \r\n" +
                                             "WHERE  A.VEH_ID           = B.VEH_ID  \r\n" +
                                             "AND A.SEQ_NBR          = B.SEQ_NBR\r\n" +
                                             "AND A.REG_ID           = C.REG_ID \r\n" +
                                             "AND A.ACCOUNT_NBR 	   = @ACCOUNT_NBR \r\n" +
                                             "AND A.FL_NBR           = @FL_NBR \r\n" +
                                             "AND A.FL_EXP_CCYY      = @FL_EXP_CCYY  \r\n" +
                                             "AND A.FL_EXP_MM        = @FL_EXP_MM " +
                                             "AND C.REG_STATUS_CD!='" + RegistrantDto.RegistrationStatus.SUSPENDED + "' \r\n" +
                                             "AND C.PLATE_NBR != ' ' \r\n" +
                                             "AND C.STKR_NBR != ' '  \r\n" +
                                             "AND A.VEH_STATUS_IND ='A' \r\n" +
                                             "AND A.VEH_ID  = D.VEH_ID  \r\n" +
                                                 "AND D.ACCOUNT_NBR 	 = @ACCOUNT_NBR \r\n" +
                                                     "AND	D.FL_NBR     	 = @FL_NBR \r\n" +
                                                     "AND  D.FL_EXP_CCYY     = @FL_EXP_CCYY\r\n" +
                                                     "AND  D.FL_EXP_MM       = @FL_EXP_MM \r\n" +
                                                     "AND  D.SUP_NBR     	 = ( SELECT MAX(E.SUP_NBR ) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP E \r\n" +
                                                 "WHERE E.ACCOUNT_NBR 	 = @ACCOUNT_NBR \r\n" +
                                                     "AND	E.FL_NBR     	 = @FL_NBR \r\n" +
                                                     "AND  E.FL_EXP_CCYY     = @FL_EXP_CCYY \r\n" +
                                                     "AND  E.FL_EXP_MM       = @FL_EXP_MM \r\n" +
                                                     "AND  E.SUP_NBR     	 <= @SUP_NBR AND D.VEH_ID=E.VEH_ID )" +
                                                     "AND D.SUP_NBR != @SUP_NBR ";
                // Closes the parenthesis opened after AS, ending the common table expression
                // definition.
                sql += ")";

                // Selects rows (pageno - 1) * pagesize + 1 through pageno * pagesize. Example:
                // pageno 3 and pagesize 10 give rows 21 to 30.
                String sql1 = "SELECT * FROM ALLVEHDATA WHERE row BETWEEN ( @PAGE_N0-1)* @PAGE_SIZE+1 AND @PAGE_N0* @PAGE_SIZE; ";
                String sql2 = " SELECT COUNT(*) FROM ALLVEHDATA";
                // A common table expression applies only to the single statement after it, so the
                // definition is repeated before the COUNT statement. The batch therefore returns
                // two result sets: the page rows, then the total count.
                sql = sql + sql1 + sql + sql2;

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // Seven parameters: the five fleet and supplement values plus page number and page
                // size.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 7);

                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY", fleetExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR", supNo);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "PAGE_N0", pageno);
                _daoImpl.PopulateIDbDataParameter(parameters[6], "PAGE_SIZE", pagesize);

                _daoImpl.AddRange(cmd, parameters);


                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    var dto = new VehicleSuppSearchDto();
                    dto.setVehId(_daoImpl.getIntValue(reader, "VEH_ID"));
                    dto.setSeqNo(_daoImpl.getIntValue(reader, "SEQ_NBR"));
                    dto.setVinId(_daoImpl.getStringValue(reader, "VIN_ID"));
                    dto.setUnitNo(_daoImpl.getStringValue(reader, "UNIT_NBR"));
                    dto.setPlateNo(_daoImpl.getStringValue(reader, "PLATE_NBR"));
                    dto.setRegId(_daoImpl.getIntValue(reader, "REG_ID"));
                    dto.setsticker_type(_daoImpl.getStringValue(reader, "CC_PERMANENT_F"));
                    dto.setpersonalized_F(_daoImpl.getStringValue(reader, "PERSONALIZED_F"));
                    list.Add(dto);
                }
                // Moves from the page rows to the second result set holding COUNT(*).
                reader.NextResult();
                // When the count result has no row, count keeps the value the caller passed in.
                if (reader.Read())
                {
                    // The count covers every matching row, not just the rows on the returned page.
                    count = Convert.ToInt32((reader)[0]);
                }
            }
            catch (Exception se)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.getActiveVehicleForDuplicatesticker()-Data[" + SerializationUtil.GiveStringOfParas(inputValues) + "]" + se.Message, se);
                throw new Exception("Exception @ FleetVehicleDaoSql.getActiveVehicleForDuplicatesticker() @ " + se.Message, se);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("Exiting FleetVehicleDaoSql.getActiveVehicleForDuplicatesticker()");

            return list;
        }

        /// <summary>
        /// Returns vehicles on supplement suppno of the given fleet that are active and absent from
        /// supplement newsuppno. Their supplement service type must be in the listed set, or CVF on
        /// supplement 0. Vehicles whose newest supplement registration is SUS or TRN are excluded.
        /// VIN, plate and unit narrow the result only when non-blank. Paging and sorting come from
        /// currentIndex, count, sortExpression and sortDirection, and totalCount is computed only
        /// when the caller passes -1.
        /// </summary>
        public DataSet getAllVinCorrectionData(int accountno, short fleetno, short fleetexpyear,
            short suppno, short newsuppno, string vinId, string plateno, string unitno, int currentIndex,
            string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering FleetVehicleDaoSql.getAllVinCorrectionData()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            IDbDataAdapter da = null;

            // Any direction other than ASC produces DESC.
            string sortDir = (sortDirection == SortDirection.ASC ? "ASC" : "DESC");

            DataSet ds = new DataSet();

            Dictionary<string, object> inputValues = new Dictionary<string, object>();
            inputValues.Add("supNo", suppno);
            inputValues.Add("newsuppno", newsuppno);
            inputValues.Add("accountNbr", accountno);
            inputValues.Add("fleetNo", fleetno);
            inputValues.Add("fleetExpCcyy", fleetexpyear);
            inputValues.Add("plateNo", plateno);
            inputValues.Add("unitNo", unitno);
            inputValues.Add("vinId", vinId);
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();

                string sql = "";

                // The NOT IN subquery uses SUP_NBR_IN1 (newsuppno), while the outer query uses
                // SUP_NBR_IN (suppno); the same account, fleet and year parameters serve both.
                sql = " SELECT B.VIN_ID,C.PLATE_NBR,C.UNIT_NBR,A.VEH_ID,A.SEQ_NBR\r\n" +
                     "FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV\r\n" +
                     "WHERE A.VEH_ID = B.VEH_ID \r\n" +
                     "AND A.SEQ_NBR = B.SEQ_NBR \r\n" +
                     "AND C.REG_ID = FV.REG_ID \r\n" +
                     "AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                     "AND A.FL_NBR = @FL_NBR_IN \r\n" +
                     "AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                     "AND A.SUP_NBR = @SUP_NBR_IN \r\n" +
                     "AND FV.VEH_STATUS_IND = 'A' \r\n" +
                     "AND FV.VEH_ID = A.VEH_ID \r\n" +
                     "AND FV.VEH_ID = B.VEH_ID \r\n" +
                     "AND FV.ACCOUNT_NBR = A.ACCOUNT_NBR \r\n" +
                     "AND FV.FL_NBR = A.FL_NBR \r\n" +
                     "AND FV.FL_EXP_CCYY = A.FL_EXP_CCYY \r\n" +
                     "AND A.VEH_ID NOT IN ( SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n" +
                                              "WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                                              "AND FL_NBR = @FL_NBR_IN \r\n" +
                                              "AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                                              "AND SUP_NBR = @SUP_NBR_IN1 )\r\n" +
                     "AND (A.SRVC_TYPE_IND IN ('AAC','AFL','AVE','AXT','RWC') \r\n" +
                         "or (A.SRVC_TYPE_IND IN ('CVF') and A.SUP_NBR=0))\r\n" +
                     "AND NOT EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_REG R\r\n" +
                            "WHERE VS.REG_ID=R.REG_ID AND VS.ACCOUNT_NBR=A.ACCOUNT_NBR\r\n" +
                                "AND VS.FL_NBR=A.FL_NBR AND VS.FL_EXP_CCYY=A.FL_EXP_CCYY\r\n" +
                                "AND VS.FL_EXP_MM=A.FL_EXP_MM AND VS.VEH_ID=A.VEH_ID\r\n" +
                                "AND VS.SUP_NBR= (SELECT MAX(SUP_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
                                "WHERE ACCOUNT_NBR=A.ACCOUNT_NBR\r\n" +
                                "AND FL_NBR=A.FL_NBR AND FL_EXP_CCYY=A.FL_EXP_CCYY\r\n" +
                                "AND FL_EXP_MM=A.FL_EXP_MM AND VEH_ID=A.VEH_ID)\r\n" +
                                "AND R.REG_STATUS_CD IN ('SUS','TRN'))";


                // Starts at the five fixed parameters; each optional filter added below raises it
                // by one so the parameter array is sized exactly.
                int param = 5;
                int i = 0;
                // Blank or missing filter values add no condition and no parameter.
                if (StringUtil.isNotBlank(vinId))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "B.VIN_ID = @VIN_ID_IN");
                    param++;
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " C.PLATE_NBR = @PLATE_NBR_IN");
                    param++;
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "C.UNIT_NBR = @UNIT_NBR_IN");
                    param++;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, param);
                // i advances through the array in the same order the conditions were added.
                // Example: with vinId and unitno given and plateno blank, param is 7; slots 0 to 4
                // take the fixed values, 5 takes VIN_ID_IN and 6 takes UNIT_NBR_IN.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN", accountno);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", fleetno);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", fleetexpyear);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR_IN", suppno);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR_IN1", newsuppno);

                // These checks repeat the ones above exactly, so every parameter named in the SQL
                // is bound and no slot is left empty.
                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID_IN", vinId);
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "PLATE_NBR_IN", plateno);
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "UNIT_NBR_IN", unitno);
                }

                // A value of -1 asks for a fresh count; any other value is treated as an already
                // known total and passed through unchanged.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, parameters, sql);
                }


                // The paged command is built from the same SQL and parameters, with currentIndex,
                // count, sortExpression, sortDir and the total count.
                da.SelectCommand = _daoImpl.givePaged(conn, parameters, sql, currentIndex, count, sortExpression, sortDir, totalCount);

	            // Fill executes the paged select command on the adapter and loads its rows into
	            // the DataSet returned below.
	            da.Fill(ds);

            }
            catch (Exception se)
            {
                // Logged inputs cover the search and supplement values but not the paging or sort
                // arguments.
                logger.fatal("Exception occured in FleetVehicleDaoSql.getAllVinCorrectionData()-Data[" + SerializationUtil.GiveStringOfParas(inputValues) + "]" + se.Message, se);
                throw new Exception("Exception @ FleetVehicleDaoSql.getAllVinCorrectionData() @ " + se.Message, se);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (dataReader != null)
                    dataReader.Close();
            }

            logger.debug("Exiting FleetVehicleDaoSql.getAllVinCorrectionData()");

            return ds;
        }


    }
}
