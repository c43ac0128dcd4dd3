/*
 * Lists, locates and counts vehicles for one fleet supplement, keyed by account number, fleet
 * number, fleet expiry year and month, and supplement number, by running SQL over the vehicle
 * supplement, registration and vehicle tables. Each method builds its SQL text with optional
 * filter clauses and sizes a parameter array to five key slots plus one per filter. It fills that
 * array in the same order the clauses were appended and runs the query on a connection from
 * _daoImpl. List methods map rows to VehicleSelectionDto objects, the page method turns a row
 * number into a page, and the count methods hand SQL and parameters to _daoImpl.givePagedCount.
 * Wherever a sort expression is spliced into SQL it first goes through sanitizeSortExpression, and
 * every failure is logged and rethrown with the original as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Keeps only letters, digits, underscore, period, comma and space, so a sort such as
        /// "R.UNIT_NBR DESC, V.VIN_ID" passes unchanged while "UNIT_NBR);--" becomes "UNIT_NBR". An
        /// empty string stays empty.
        /// </summary>
        private static string sanitizeSortExpression(string sortExpression)
        {
            // Regex.Replace throws ArgumentNullException on a null input, so null is returned as
            // is instead.
            if (sortExpression == null) return sortExpression;
            return Regex.Replace(sortExpression, @"[^A-Za-z0-9_., ]", string.Empty);
        }

        /// <summary>
        /// Runs the class's fetchWebProcessingSubmitVehicleSelectionDtosQry text for one
        /// supplement, optionally narrowed by VIN, and returns every row the query yields as a list
        /// of DTOs. The query text, not this method, decides ordering and row limits, with pageSize
        /// substituted into it before execution.
        /// </summary>
        public List<VehicleSelectionDto> fetchWebProcessingSubmitVehicleSelectionDtos(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize, string prefixText, bool fullVINCompare)
        {
            IDbConnection connection = null;
            IDbCommand iDbCommand = null;
            IDataReader reader = null;

            List<VehicleSelectionDto> vehicleDtos = new List<VehicleSelectionDto>();

            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();

            // Starts at the five key parameters; the VIN branch below adds one so the array length
            // matches the placeholders in the final SQL.
            int sqlParam = 5;

            searchCriteria.Add("accountNo", accountNbr);
            searchCriteria.Add("fleetNo", fleetNo);
            searchCriteria.Add("fleetExpYear", fleetExpYear);
            searchCriteria.Add("fltExpMm", fleetExpMonth);
            searchCriteria.Add("supNbr", suppNo);
            searchCriteria.Add("SortExpression", SortExpression);
            searchCriteria.Add("SortDirection", SortDirection);

            String sortDirec = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
            logger.debug("Entering VehicleSupplementDaoSql.fetchWebProcessingSubmitVehicleSelectionDtos()");

            try
            {
                string sql = string.Empty;

                sql = fetchWebProcessingSubmitVehicleSelectionDtosQry;

                // The VIN clause and its parameter are added only when StringUtil.isEmpty reports
                // text; the same test guards the binding further down so the slot count and the
                // bound values stay in step.
                if (!StringUtil.isEmpty(prefixText)) 
                {
                    if (!fullVINCompare)
                    {
                        // Make it a like search
                        sql += " AND V.VIN_ID LIKE @VIN_TEXT";
                    }
                    else
                    {
                        // Full match
                        sql += " AND V.VIN_ID = @VIN_TEXT";
                    }
                    
                    // Reserves the sixth slot for @VIN_TEXT, which is filled at index 5 after the
                    // five key parameters.
                    sqlParam++;
                }
                
                // Runs after the VIN clause is appended, so any {0} in the combined text becomes
                // the page size, e.g. 25. Any literal brace added to the SQL would have to be
                // doubled or string.Format throws a FormatException.
                sql = string.Format(sql, pageSize);

                connection = _daoImpl.getDatabaseConnection();

                iDbCommand = _daoImpl.CreateIDbCommand(connection, sql);

                // Asks _daoImpl for exactly sqlParam parameter objects; the count variable then
                // walks them in order, so an extra or missing populate would leave a slot unbound
                // or overrun the array.
                IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(iDbCommand, sqlParam);
                int count = 0;
                // Names here must match the @ placeholders in the query text: five key values
                // first, then the optional VIN text.
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[count++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[count++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[count++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[count++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[count++], "SUP_NBR_IN", suppNo);

                if (!StringUtil.isEmpty(prefixText))
                {
                    if (!fullVINCompare)
                    {
                        // Prefix search: a trailing % is appended, so "1HGC" matches every VIN
                        // starting with 1HGC.
                        _daoImpl.PopulateIDbDataParameter(iDbDataParameters[count++], "VIN_TEXT", prefixText + "%");
                    }
                    else
                    {
                        // Exact search binds the text unchanged to match the "=" clause appended
                        // above.
                        _daoImpl.PopulateIDbDataParameter(iDbDataParameters[count++], "VIN_TEXT", prefixText);
                    }
                }
                // Parameters are attached to the command only here, so it has to happen after
                // every populate and before ExecuteReader.
                _daoImpl.AddRange(iDbCommand, iDbDataParameters);

                reader = iDbCommand.ExecuteReader();

                // Reads every row the query returns; _daoImpl's typed getters look columns up by
                // name, so a column renamed in the query must be renamed here too.
                while (reader.Read())
                {
                    VehicleSelectionDto vehicleDto = new VehicleSelectionDto();

                    vehicleDto.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NBR");
                    vehicleDto.Vin = _daoImpl.getStringValue(reader, "Vin_ID");
                    vehicleDto.PlateNo = _daoImpl.getStringValue(reader, "PLATE_NBR");
                    vehicleDto.VehicleId = _daoImpl.getIntValue(reader, "Veh_id");
                    vehicleDto.SeqNo = _daoImpl.getIntValue(reader, "SEQ_NBR");
                    vehicleDto.TitleNo = _daoImpl.getStringValue(reader, "TITLE_NBR");
                    vehicleDto.ServiceTypeInd = _daoImpl.getStringValue(reader, "SRVC_TYPE_IND");
                    vehicleDto.PhoenixVehId = _daoImpl.getIntValue(reader, "PHX_VEH_ID");
                    vehicleDto.TmpAuthF = _daoImpl.getStringValue(reader, "TMP_AUTH_F");
                    vehicleDto.TmpAthFeeOvrrdF = _daoImpl.getStringValue(reader, "TEMP_AUTH_FEE_OVERRIDE_F");

                    vehicleDtos.Add(vehicleDto);
                }
            }
            catch (Exception e)
            {
                // Logs at fatal level, then rethrows a new Exception whose message carries the
                // method name and the original message, keeping the original as InnerException for
                // callers.
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchWebProcessingSubmitVehicleSelectionDtos()" + "@" + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchWebProcessingSubmitVehicleSelectionDtos()()" + "@" + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike; each object is null-checked because an
                // exception may occur before it was created.
                if (connection != null) connection.Close();
                if (connection != null) connection.Close() ;               
                if (reader != null) reader.Close() ;
                if (iDbCommand != null) iDbCommand.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchWebProcessingSubmitVehicleSelectionDtos()");

            return vehicleDtos;
        }

        /// <summary>
        /// Builds the fleet vehicle list query, excluding rows whose SRVC_TYPE_IND is AXF, with
        /// optional LIKE filters on unit, VIN and title number and an ORDER BY from the sanitized
        /// sort. It computes the total only when the caller passes totalCount as -1, then has
        /// _daoImpl.givePaged produce a command for the requested page. The rows it reads become
        /// DTOs that also carry CC_PERMANENT_F.
        /// </summary>
        public List<VehicleSelectionDto> fetchFleetVehicleSelectionDtos(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth,
            short suppNo, int pageNbr, int pageSize, string unitNO, string vin,string permitNo, ref int totalCount)
        {
            IDbConnection connection = null;
            IDbCommand iDbCommand = null;
            IDataReader reader = null;

            List<VehicleSelectionDto> vehicleDtos = new List<VehicleSelectionDto>();

            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();

            searchCriteria.Add("accountNo", accountNbr);
            searchCriteria.Add("fleetNo", fleetNo);
            searchCriteria.Add("fleetExpYear", fleetExpYear);
            searchCriteria.Add("fltExpMm", fleetExpMonth);
            searchCriteria.Add("supNbr", suppNo);
            searchCriteria.Add("SortExpression", SortExpression);
            searchCriteria.Add("SortDirection", SortDirection);
            // Added count after addition to allow only non-AXF vehicle types
            int sqlParam = 5;

            String sortDirec = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";

            // Sanitized before use, because the sort text is concatenated into the ORDER BY and
            // also passed on to givePaged.
            SortExpression = sanitizeSortExpression(SortExpression);
            // With sort "UNIT_NBR" and ascending direction this yields " ORDER BY UNIT_NBR ASC",
            // appended after all filters.
            String pageSQL = " ORDER BY " + SortExpression + " " + sortDirec;

            logger.debug("Entering VehicleSupplementDaoSql.fetchFleetVehicleSelectionDtos()");

            try
            {
                // Joins supplement VS to registration R on REG_ID and to vehicle V on VEH_ID plus
                // SEQ_NBR through WHERE conditions, with every table prefixed by SCHEMA_TRANS; the
                // five key values come from the @..._IN placeholders.
                String sql = "Select  \r\n                     R.UNIT_NBR,R.PLATE_NBR,R.TITLE_NBR,VS.SRVC_TYPE_IND,VS.TMP_AUTH_F,VS.TEMP_AUTH_FEE_OVERRIDE_F,R.CC_PERMANENT_F, V.* \r\n                     FROM " + SCHEMA_TRANS +
                    ".MCS_IR_VEH_SUP VS ," + SCHEMA_TRANS + ". MCS_IR_REG R," + SCHEMA_TRANS + ".MCS_IR_VEH V" +
                    "\r\n                     WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN  AND VS.FL_NBR = @FL_NBR_IN " +
                    "\r\n                     AND VS.FL_EXP_CCYY= @FL_EXP_CCYY_IN  AND VS.FL_EXP_MM= @FL_EXP_MM_IN  AND VS.SUP_NBR= @SUP_NBR_IN AND VS.REG_ID=R.REG_ID  AND " +
                    "\r\n                     VS.VEH_ID=V.VEH_ID AND VS.SEQ_NBR=V.SEQ_NBR AND VS.SRVC_TYPE_IND NOT IN ('AXF')";
                // Each non-empty filter appends a clause and reserves one slot; the same three
                // tests are repeated below in the same order so the slots line up with the values.
                string filterSql = string.Empty;

                if (unitNO != string.Empty)
                {
                    // The value is bound without added wildcards, so LIKE matches exactly unless
                    // the caller includes %, e.g. "12%" matches units starting with 12.
                    filterSql += "AND UNIT_NBR like @UNIT_NBR_IN ";
                    sqlParam++;
                }

                if (vin != string.Empty)
                {
                    filterSql += " AND VIN_ID like @VIN_ID_IN ";
                    sqlParam++;
                }

                if (permitNo != string.Empty)
                {
                    filterSql += " AND TITLE_NBR like @TITLE_NBR ";
                    sqlParam++;
                }

                sql += filterSql;
                // ORDER BY must come last, after the WHERE conditions and filters.
                sql += pageSQL;

                connection = _daoImpl.getDatabaseConnection();

                iDbCommand = _daoImpl.CreateIDbCommand(connection, sql);

                IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(iDbCommand, sqlParam);
                // sqlParam is reused from here on as the fill index, starting again at zero.
                sqlParam = 0;
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "SUP_NBR_IN", suppNo);

                // filters
                if (unitNO != string.Empty)
                {
                    // string.Format("{0}", ...) returns the text unchanged, unlike the page lookup
                    // method, which wraps each filter in %.
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "UNIT_NBR_IN", string.Format("{0}", unitNO));
                }
                if (vin != string.Empty)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "VIN_ID_IN", string.Format("{0}", vin));
                }

                if (permitNo!=string.Empty)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "TITLE_NBR", string.Format("{0}", permitNo));
                }


                // Get total count if not already retrieved (provided as -1)
                if (totalCount == -1)
                {
                    // Get total count
                    totalCount = _daoImpl.givePagedCount(connection, iDbDataParameters, sql);
                }
                   
                // The first command is released because givePaged returns a new command built from
                // the same connection, parameters and SQL; reassigning iDbCommand lets the finally
                // block dispose the paged one.
                iDbCommand.Dispose();
                // givePaged receives the page number, page size, sort, direction and total so it
                // can choose the slice of rows to return.
                iDbCommand = _daoImpl.givePaged(connection, iDbDataParameters, sql, pageNbr, pageSize, SortExpression, sortDirec, totalCount);                          
                
                reader = iDbCommand.ExecuteReader();

                while (reader.Read())
                {
                    VehicleSelectionDto vehicleDto = new VehicleSelectionDto();

                    vehicleDto.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NBR");
                    vehicleDto.Vin = _daoImpl.getStringValue(reader, "Vin_ID");
                    vehicleDto.PlateNo = _daoImpl.getStringValue(reader, "PLATE_NBR");
                    vehicleDto.VehicleId = _daoImpl.getIntValue(reader, "Veh_id");
                    vehicleDto.SeqNo = _daoImpl.getIntValue(reader, "SEQ_NBR");
                    vehicleDto.TitleNo = _daoImpl.getStringValue(reader, "TITLE_NBR");
                    vehicleDto.ServiceTypeInd = _daoImpl.getStringValue(reader, "SRVC_TYPE_IND");
                    vehicleDto.PhoenixVehId = _daoImpl.getIntValue(reader, "PHX_VEH_ID");
                    vehicleDto.TmpAuthF = _daoImpl.getStringValue(reader, "TMP_AUTH_F");
                    vehicleDto.TmpAthFeeOvrrdF = _daoImpl.getStringValue(reader, "TEMP_AUTH_FEE_OVERRIDE_F");
                    // CC_PERMANENT_F is selected only by this method's query, so only these DTOs
                    // have it filled.
                    vehicleDto.CC_PERMANENT_F = _daoImpl.getStringValue(reader, "CC_PERMANENT_F");
                    vehicleDtos.Add(vehicleDto);

                    
                }

            }
            catch (Exception e)
            {
                // Same log-and-wrap pattern as the other methods, so callers see one exception
                // type with the cause as InnerException.
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchFleetVehicleSelectionDtos()" + "@" + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchFleetVehicleSelectionDtos()()" + "@" + e.Message, e);
            }
            finally
            {
                // Cleanup covers whichever command iDbCommand holds at the time, which is the
                // paged command once givePaged has run.
                if (connection != null) connection.Close();
                if (connection != null) connection.Close() ;               
                if (reader != null) reader.Close() ;
                if (iDbCommand != null) iDbCommand.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchFleetVehicleSelectionDtos()");

            return vehicleDtos;
        }

        /// <summary>
        /// Returns the 1-based page on which a filtered vehicle appears, using the same sort and
        /// pageSize as the list. This query excludes AXF service types, as the list does.
        /// </summary>
        public int getPageNoFleetVehicleSelectionDtos(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth,
         short suppNo, int pageNbr, int pageSize, string unitNO, string vin, string plateNo, ref int totalCount)
        {
            IDbConnection connection = null;
            IDbCommand iDbCommand = null;
            IDataReader reader = null;

            List<VehicleSelectionDto> vehicleDtos = new List<VehicleSelectionDto>();

            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();

            searchCriteria.Add("accountNo", accountNbr);
            searchCriteria.Add("fleetNo", fleetNo);
            searchCriteria.Add("fleetExpYear", fleetExpYear);
            searchCriteria.Add("fltExpMm", fleetExpMonth);
            searchCriteria.Add("supNbr", suppNo);
            searchCriteria.Add("SortExpression", SortExpression);
            searchCriteria.Add("SortDirection", SortDirection);

            // Need count for filters
            int sqlParam = 5;

            String sortDirec = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";

            // The sanitized text goes into the row_number() OVER clause, which must use the same
            // sort as the list for the page number to match.
            SortExpression = sanitizeSortExpression(SortExpression);

            logger.debug("Entering VehicleSupplementDaoSql.getPageNoFleetVehicleSelectionDtos()");

            try
            {
				// The CTE numbers every matching row by the sort, as ROW1, before any filter
				// applies, so ROW1 is the row's position in the full list. For example, the 23rd
				// vehicle in sort order keeps ROW1 23 even when a filter leaves it as the only
				// result.
				String sql = "with TempEntries as \r\n                     (Select row_number() over(order by " + SortExpression + " " + sortDirec + ") as ROW1,  \r\n                     R.UNIT_NBR,R.PLATE_NBR,R.TITLE_NBR,VS.SRVC_TYPE_IND,VS.TMP_AUTH_F,VS.TEMP_AUTH_FEE_OVERRIDE_F, V.* \r\n                     FROM " + SCHEMA_TRANS +
                    ".MCS_IR_VEH_SUP VS ," + SCHEMA_TRANS + ". MCS_IR_REG R," + SCHEMA_TRANS + ".MCS_IR_VEH V" +
                    "\r\n                     WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN  AND VS.FL_NBR = @FL_NBR_IN " +
                    "\r\n                     AND VS.FL_EXP_CCYY= @FL_EXP_CCYY_IN  AND VS.FL_EXP_MM= @FL_EXP_MM_IN  AND VS.SUP_NBR= @SUP_NBR_IN AND VS.REG_ID=R.REG_ID  AND " +
                    "\r\n                     VS.VEH_ID=V.VEH_ID AND VS.SEQ_NBR=V.SEQ_NBR AND VS.SRVC_TYPE_IND NOT IN ('AXF'))";
                // Only the row number is needed to compute a page; the filters are appended after
                // this SELECT so they select rows without renumbering them.
                string pageSQL = "SELECT ROW1 FROM TempEntries  ";
                string filterSql = string.Empty;

                // filters
                if (unitNO != string.Empty)
                {
                    // Fragments are combined through ConcateSqlQueryUtil.concateSqlQuery, and each
                    // adds one slot, filled below in the same unit, VIN, plate order.
                    filterSql = ConcateSqlQueryUtil.concateSqlQuery(filterSql, " UNIT_NBR like @UNIT_NBR_IN");
                    sqlParam++;
                }

                if (vin != string.Empty)
                {
                    filterSql = ConcateSqlQueryUtil.concateSqlQuery(filterSql, " VIN_ID like @VIN_ID_IN");
                    sqlParam++;
                }

                if (plateNo != string.Empty)
                {
                    filterSql = ConcateSqlQueryUtil.concateSqlQuery(filterSql, " PLATE_NBR like @PLATE_NBR_IN");
                    sqlParam++;
                }

                // Order matters: CTE, then the outer SELECT, then the filter text.
                sql = sql + pageSQL + filterSql;

                connection = _daoImpl.getDatabaseConnection();

                iDbCommand = _daoImpl.CreateIDbCommand(connection, sql);

                IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(iDbCommand, sqlParam);
                sqlParam = 0;
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "SUP_NBR_IN", suppNo);

                // filters
                if (unitNO != string.Empty)
                {
                    // Wrapped in % on both sides, so "45" matches unit "A45B"; this is a contains
                    // search, not the prefix or exact match used elsewhere.
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "UNIT_NBR_IN", string.Format("%{0}%", unitNO));
                }
                if (vin != string.Empty)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "VIN_ID_IN", string.Format("%{0}%", vin));
                }
                if (plateNo != string.Empty)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "PLATE_NBR_IN", string.Format("%{0}%", plateNo));
                }

                // Attaches the filled parameters before the reader runs; the command is created
                // with the final SQL text above.
                _daoImpl.AddRange(iDbCommand, iDbDataParameters);

                reader = iDbCommand.ExecuteReader();

                // sub query returns the page no based on the sort and filter parameters passed in
                while (reader.Read())
                {
                    // Converts a 1-based row number to a 1-based page: ROW1 10 with pageSize 10
                    // gives 9/10, truncated to 0, plus 1, so page 1; ROW1 11 gives 10/10, so page
                    // 2. Each row overwrites the result, so the last row read wins. A pageSize of
                    // 0 makes the decimal division throw DivideByZeroException, which the catch
                    // wraps.
                    pageNbr = (int)(Math.Truncate((Decimal)((_daoImpl.getIntValue(reader, "ROW1")) - 1) / (Decimal)pageSize) + 1);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.getPageNoFleetVehicleSelectionDtos()" + "@" + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.getPageNoFleetVehicleSelectionDtos()()" + "@" + e.Message, e);
            }
            finally
            {
                if (connection != null) connection.Close();
                if (connection != null) connection.Close() ;               
                if (reader != null) reader.Close() ;
                if (iDbCommand != null) iDbCommand.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.getPageNoFleetVehicleSelectionDtos()");

            // If no row matched the filters, this is the pageNbr the caller passed in.
            return pageNbr;
        }

        /// <summary>
        /// Counts vehicles in one supplement, excluding service types AXF and RWC, with optional
        /// exact-match filters on unit, VIN and plate, and stores the result in totalNbr. It runs
        /// no reader itself; the SQL and parameters go to _daoImpl.givePagedCount.
        /// </summary>
        public void fetchFleetVehicleSelectionDtosCount(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth,
            short suppNo, ref int totalNbr, string unitNO, string vin, string plateNo)
        {
            IDbConnection connection = null;
            IDbCommand iDbCommand = null;
            IDataReader reader = null;

            List<VehicleSelectionDto> vehicleDtos = new List<VehicleSelectionDto>();

            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();

            searchCriteria.Add("accountNo", accountNbr);
            searchCriteria.Add("fleetNo", fleetNo);
            searchCriteria.Add("fleetExpYear", fleetExpYear);
            searchCriteria.Add("fltExpMm", fleetExpMonth);
            searchCriteria.Add("supNbr", suppNo);
            searchCriteria.Add("SortExpression", SortExpression);
            searchCriteria.Add("SortDirection", SortDirection);

            // Added count after addition to allow only non-AXF vehicle types
            int sqlParam = 5;
            String sortDirec = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";

            logger.debug("Entering VehicleSupplementDaoSql.fetchFleetVehicleSelectionDtosCount()");

            try
            {
                String sql = "Select  \r\n                     R.UNIT_NBR,R.PLATE_NBR,R.TITLE_NBR,VS.SRVC_TYPE_IND,VS.TMP_AUTH_F,VS.TEMP_AUTH_FEE_OVERRIDE_F, V.* \r\n                     FROM " + SCHEMA_TRANS +
                    ".MCS_IR_VEH_SUP VS ," + SCHEMA_TRANS + ". MCS_IR_REG R," + SCHEMA_TRANS + ".MCS_IR_VEH V" +
                    "\r\n                     WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN  AND VS.FL_NBR = @FL_NBR_IN " +
                    "\r\n                     AND VS.FL_EXP_CCYY= @FL_EXP_CCYY_IN  AND VS.FL_EXP_MM= @FL_EXP_MM_IN  AND VS.SUP_NBR= @SUP_NBR_IN AND VS.REG_ID=R.REG_ID  AND " +
                    "\r\n                     VS.VEH_ID=V.VEH_ID AND VS.SEQ_NBR=V.SEQ_NBR AND VS.SRVC_TYPE_IND NOT IN ('AXF','RWC')";
                string filterSql = string.Empty;

                if (unitNO != string.Empty)
                {
                    // Uses "=" rather than LIKE, so "12" counts only unit "12", not "123".
                    filterSql += "AND UNIT_NBR = @UNIT_NBR_IN ";
                    sqlParam++;
                }

                if (vin != string.Empty)
                {
                    filterSql += " AND VIN_ID = @VIN_ID_IN ";
                    sqlParam++;
                }
                if (plateNo != string.Empty)
                {
                    filterSql += " AND PLATE_NBR = @PLATE_NBR_IN ";
                    sqlParam++;
                }

                // No ORDER BY is added, since only a count is requested.
                sql += filterSql;

                connection = _daoImpl.getDatabaseConnection();

                iDbCommand = _daoImpl.CreateIDbCommand(connection, sql);

                // The parameters are only filled here, never attached to this command, because
                // givePagedCount receives the array and the SQL directly.
                IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(iDbCommand, sqlParam);
                sqlParam = 0;
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "SUP_NBR_IN", suppNo);

                // filters
                if (unitNO != string.Empty)
                {
                    // Bound exactly as given, matching the equality clauses above.
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "UNIT_NBR_IN", unitNO);
                }
                if (vin != string.Empty)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "VIN_ID_IN", vin);
                }
                if (plateNo != string.Empty)
                {
                    _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "PLATE_NBR_IN", plateNo);
                }

                // Get the total count for searched vehicles
                totalNbr = _daoImpl.givePagedCount(connection, iDbDataParameters, sql);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchFleetVehicleSelectionDtosCount()" + "@" + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchFleetVehicleSelectionDtosCount()()" + "@" + e.Message, e);
            }
            finally
            {
                // The connection is closed here whether or not givePagedCount succeeded.
                if (connection != null) connection.Close();
                if (reader != null) reader.Close() ;
                if (iDbCommand != null) iDbCommand.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchFleetVehicleSelectionDtosCount()");
        }

        /// <summary>
        /// Counts every vehicle in one supplement, excluding AXF and RWC, with no filters, and
        /// stores the result in totalNbr. The sort is sanitized and qualified with a table alias
        /// before it goes into the ordered subquery passed to givePagedCount.
        /// </summary>
        public void fetchVehicleSelectionDtosCount(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth,
            short suppNo, ref int totalNbr)
        {
            IDbConnection connection = null;
            IDbCommand iDbCommand = null;
            IDataReader reader = null;

            List<VehicleSelectionDto> vehicleDtos = new List<VehicleSelectionDto>();

            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();

            searchCriteria.Add("accountNo", accountNbr);
            searchCriteria.Add("fleetNo", fleetNo);
            searchCriteria.Add("fleetExpYear", fleetExpYear);
            searchCriteria.Add("fltExpMm", fleetExpMonth);
            searchCriteria.Add("supNbr", suppNo);
            searchCriteria.Add("SortExpression", SortExpression);
            searchCriteria.Add("SortDirection", SortDirection);

            // Only the five key parameters are needed because this count takes no filters.
            int sqlParam = 5;
            String sortDirec = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";

            // Runs before the alias check, so "UNIT_NBR;" is reduced to "UNIT_NBR" and then
            // matches the comparison below.
            SortExpression = sanitizeSortExpression(SortExpression);

            // to make sure the sort expression value sent matches requisite table alias for substitution if not already qualified.
            if (StringUtil.equalsIgnoreCaseOr(SortExpression, "UNIT_NBR", "TITLE_NBR"))
            {
                // Case-insensitive match, so "unit_nbr" becomes "R.unit_nbr"; sort names not
                // listed, such as PLATE_NBR, are left bare.
                SortExpression = "R." + SortExpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(SortExpression, "VIN_ID", "VEH_ID", "SEQ_NBR"))
            {
                // VIN_ID, VEH_ID and SEQ_NBR get the vehicle alias, e.g. "vin_id" becomes
                // "V.vin_id".
                SortExpression = "V." + SortExpression;
            }

            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSelectionDtosCount()");

            try
            {
                // The SELECT is wrapped in parentheses and ordered by the sort, then account,
                // expiry year descending, then fleet number. sortDirec follows VS.FL_NBR, so it
                // sets that key's direction; the sort column and account use the default ascending
                // order.
                String sql =
                   " (Select \r\n                     R.UNIT_NBR,R.PLATE_NBR,R.TITLE_NBR,VS.SRVC_TYPE_IND,VS.TMP_AUTH_F,V.* " +
                    "\r\n                     FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS ," + SCHEMA_TRANS + ". MCS_IR_REG R," + SCHEMA_TRANS + ".MCS_IR_VEH V" +
                    "\r\n                     WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN  AND VS.FL_NBR = @FL_NBR_IN " +
                    "\r\n                     AND VS.FL_EXP_CCYY= @FL_EXP_CCYY_IN  AND VS.FL_EXP_MM= @FL_EXP_MM_IN  AND VS.SUP_NBR= @SUP_NBR_IN AND VS.REG_ID=R.REG_ID  AND " +
                    "\r\n                     VS.VEH_ID=V.VEH_ID AND VS.SEQ_NBR=V.SEQ_NBR AND VS.SRVC_TYPE_IND NOT IN ('AXF','RWC') " +
                    "order by " + SortExpression + " , VS.ACCOUNT_NBR, VS.FL_EXP_CCYY DESC, VS.FL_NBR " + sortDirec +
                    ")";

                connection = _daoImpl.getDatabaseConnection();

                iDbCommand = _daoImpl.CreateIDbCommand(connection, sql);

                // Filled in placeholder order and handed with the SQL to givePagedCount below
                // rather than attached to this command.
                IDbDataParameter[] iDbDataParameters = _daoImpl.CreateIDbDataParameter(iDbCommand, sqlParam);
                sqlParam = 0;
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(iDbDataParameters[sqlParam++], "SUP_NBR_IN", suppNo);


                // Get the total count for searched vehicles
                totalNbr = _daoImpl.givePagedCount(connection, iDbDataParameters, sql);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSelectionDtosCount()" + "@" + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleSelectionDtosCount()()" + "@" + e.Message, e);
            }
            finally
            {
                // Closes the connection and disposes the command on both paths; each is
                // null-checked in case the failure came before it was created.
                if (connection != null) connection.Close();
                if (reader != null) reader.Close() ;
                if (iDbCommand != null) iDbCommand.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSelectionDtosCount()");
        }
    }
}
