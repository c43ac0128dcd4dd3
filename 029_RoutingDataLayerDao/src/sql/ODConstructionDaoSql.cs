/*
 * Stores and reads construction records and their notification rows in the SCHEMA-qualified
 * MCS_PERMIT_CONSTRUCTION tables, and reads or closes lane and county rows in
 * DIRECTION_LANE_WITHRESND and COUNTY_BOUNDARY through a second connection configured inside each
 * of those methods. Every query method follows one pattern: it takes or opens a connection, builds
 * a command with the BasicDaoSql helpers CreateDBCommand, CreateDBParameter and
 * PopulateDBParameter, runs it, and maps rows with rsToDto, rsToNotificationDto or DrToDto, or
 * fills a DataSet. Only the static SQL strings and the logger are shared; no state survives
 * between calls. Every failure is logged and rethrown as DaoException with the original as inner
 * exception. The construction searches keep only the row with the largest UID for each IDNUM and
 * turn optional arguments into prefix LIKE filters.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using GenUtil.Dto.OO;
using GenUtil.Util;

#endregion

namespace RoutingDataLayer.Dao.sql
{
    /// <summary>
    /// Implements ODConstructionDao on top of BasicDaoSql, from which it takes SCHEMA,
    /// getDatabaseConnection, getProviderName and the typed reader and parameter helpers. It
    /// declares no instance fields, so nothing carries over from one call to the next.
    /// </summary>
    public class ODConstructionDaoSql : BasicDaoSql, ODConstructionDao
    {
        #region Fields

        /// <summary>
        /// Shared by all instances; query methods log entry at debug level and log each failure
        /// before wrapping it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODConstructionDaoSql));
        #endregion

        #region Add Construction

        /// <summary>
        /// Thirty columns and thirty named placeholders. insertConstruction fills exactly one
        /// parameter per placeholder, so adding a column means changing the column list, the VALUES
        /// list, the count passed to CreateDBParameter and the PopulateDBParameter calls together.
        /// SCHEMA is concatenated once, when the static field is initialised.
        /// </summary>
        private static string SQL_INS_CONST_TBL = @" INSERT INTO " + SCHEMA +
                                                  @".MCS_PERMIT_CONSTRUCTION (IDNUM,UID,CNSTRCN_COMPANY,CONTRACTOR_CELL_NO,CONTRACTOR_OFF_NO,CNSTRCN_WORK_TIME,CNSTRCN_CITY,CNSTRCN_COUNTY,
                                                  WD_LIM,HT_LIM,LEN_LIM,GVW_LIM,REDUCE_LANE_F,REDUCE_LANE_NO,REDUCE_LANE_DIR,REDUCE_LANE_HW,REDUCE_LANE_CITY,
                                                  CNSTRCN_START_DT,CNSTRCN_END_DT,MCS_TIME_COMMENT,FROM_HW,FROM_PLACE,FROM_PLACE_DIR,TO_HW,TO_PLACE,
                                                  TO_PLACE_DIR,CNSTRCN_BRIDGE,MCS_ROAD_COMMENT,LAST_UPD_TS,LAST_UPD_USERID)
                                                  VALUES(@IDNUM,@UID,@CNSTRCN_COMPANY,@CONTRACTOR_CELL_NO,@CONTRACTOR_OFF_NO,@CNSTRCN_WORK_TIME,@CNSTRCN_CITY,@CNSTRCN_COUNTY,
                                                  @WD_LIM,@HT_LIM,@LEN_LIM,@GVW_LIM,@REDUCE_LANE_F,@REDUCE_LANE_NO,@REDUCE_LANE_DIR,@REDUCE_LANE_HW,@REDUCE_LANE_CITY,
                                                  @CNSTRCN_START_DT,@CNSTRCN_END_DT,@MCS_TIME_COMMENT,@FROM_HW,@FROM_PLACE,@FROM_PLACE_DIR,@TO_HW,@TO_PLACE,
                                                  @TO_PLACE_DIR,@CNSTRCN_BRIDGE,@MCS_ROAD_COMMENT,@LAST_UPD_TS,@LAST_UPD_USERID)";


        /// <summary>
        /// Both names are schema-qualified and run as stored procedures rather than as SQL text.
        /// The first column of the first result row becomes the returned number.
        /// </summary>
        private static string PERMIT_CONSTRUCTION_SEQUENCE = SCHEMA + @".PERMIT_CONSTRUCTION_SEQUENCE";
        private static string PERMIT_CONST_IDNUM_SEQUENCE = SCHEMA + @".PERMIT_CONST_IDNUM_SEQUENCE";

        /// <summary>
        /// Copies the row the reader is currently on into a new DTO, one column at a time, using
        /// the base class readers for int, string, double and DateTime. It never calls Read, so the
        /// caller must have advanced the reader first. A null reader yields null rather than an
        /// empty DTO. Its callers pass SELECT * results from MCS_PERMIT_CONSTRUCTION, which carry
        /// every column named here.
        /// </summary>
        public ODConstructionDto rsToDto(DbDataReader rs)
        {
            ODConstructionDto odPermitConstructionMCSDto = null;

            if (rs != null)
            {
                odPermitConstructionMCSDto = new ODConstructionDto();

                // UID, IDNUM and REDUCE_LANE_NO are read as int, and the four limit columns
                // WD_LIM, HT_LIM, LEN_LIM and GVW_LIM are read as double.
                odPermitConstructionMCSDto.setUId(getIntValue(rs, "UID"));
                odPermitConstructionMCSDto.setCellNo(getStringValue(rs, "CONTRACTOR_CELL_NO"));
                odPermitConstructionMCSDto.setConstBridge(getStringValue(rs, "CNSTRCN_BRIDGE"));
                odPermitConstructionMCSDto.setConstCity(getStringValue(rs, "CNSTRCN_CITY"));
                odPermitConstructionMCSDto.setConstCounty(getStringValue(rs, "CNSTRCN_COUNTY"));
                odPermitConstructionMCSDto.setConstEndDate(getDateTimeValue(rs, "CNSTRCN_END_DT"));
                odPermitConstructionMCSDto.setConstructionCompany(getStringValue(rs,
                    "CNSTRCN_COMPANY"));
                odPermitConstructionMCSDto.setConstStartDate(getDateTimeValue(rs,
                    "CNSTRCN_START_DT"));
                odPermitConstructionMCSDto.setConstWorkTime(getStringValue(rs,
                    "CNSTRCN_WORK_TIME"));
                odPermitConstructionMCSDto.setFromHW(getStringValue(rs, "FROM_HW"));
                odPermitConstructionMCSDto.setFromPlace(getStringValue(rs, "FROM_PLACE"));
                odPermitConstructionMCSDto.setFromPlaceDir(getStringValue(rs, "FROM_PLACE_DIR"));
                odPermitConstructionMCSDto.setGVWLimit(getDoubleValue(rs, "GVW_LIM"));
                odPermitConstructionMCSDto.setHeightLimit(getDoubleValue(rs, "HT_LIM"));
                odPermitConstructionMCSDto.setIdNum(getIntValue(rs, "IDNUM"));
                odPermitConstructionMCSDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                odPermitConstructionMCSDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                odPermitConstructionMCSDto.setLengthLimit(getDoubleValue(rs, "LEN_LIM"));
                odPermitConstructionMCSDto.setOfficeNo(getStringValue(rs, "CONTRACTOR_OFF_NO"));
                odPermitConstructionMCSDto.setReduceLaneCity(getStringValue(rs,
                    "REDUCE_LANE_CITY"));
                odPermitConstructionMCSDto.setReduceLaneDir(getStringValue(rs, "REDUCE_LANE_DIR"));
                odPermitConstructionMCSDto.setReduceLaneF(getStringValue(rs, "REDUCE_LANE_F"));
                odPermitConstructionMCSDto.setReduceLaneHW(getStringValue(rs, "REDUCE_LANE_HW"));
                odPermitConstructionMCSDto.setReduceLaneNo(getIntValue(rs, "REDUCE_LANE_NO"));
                odPermitConstructionMCSDto.setRoadComment(getStringValue(rs, "MCS_ROAD_COMMENT"));
                odPermitConstructionMCSDto.setTimeComment(getStringValue(rs, "MCS_TIME_COMMENT"));
                odPermitConstructionMCSDto.setToHW(getStringValue(rs, "TO_HW"));
                odPermitConstructionMCSDto.setToPlace(getStringValue(rs, "TO_PLACE"));
                odPermitConstructionMCSDto.setToPlaceDir(getStringValue(rs, "TO_PLACE_DIR"));
                odPermitConstructionMCSDto.setWidthLimit(getDoubleValue(rs, "WD_LIM"));


            }

            return odPermitConstructionMCSDto;
        }


        /// <summary>
        /// Uses the same pattern for a MCS_PERMIT_CONSTRUCTION_NOTIFICATION row: it reads only the
        /// current row, never advances the reader, and returns null for a null reader.
        /// getConstructionForReport calls it once per row.
        /// </summary>
        public ODConstructionNotificationDto rsToNotificationDto(DbDataReader rs)
        {
            ODConstructionNotificationDto odConstructionNotificationDto = null;
            if (rs != null)
            {
                odConstructionNotificationDto = new ODConstructionNotificationDto();
                odConstructionNotificationDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                odConstructionNotificationDto.setConstructionReason(getStringValue(rs, "CONSTRUCTION_REASON"));
                odConstructionNotificationDto.setEmailId(getStringValue(rs, "EMAIL_ID"));
                odConstructionNotificationDto.setNotificationDate(getDateTimeValue(rs, "NOTIFICATION_DATE"));
                odConstructionNotificationDto.setPermitExpDT(getDateTimeValue(rs, "PERMIT_EXPIRY_DATE"));
                odConstructionNotificationDto.setPermitIssueTS(getDateTimeValue(rs, "PERMIT_ISSUE_DATE"));
                odConstructionNotificationDto.setPermitNbr(getIntValue(rs, "PERMIT_NBR"));
                odConstructionNotificationDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                odConstructionNotificationDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                odConstructionNotificationDto.setPermitStatus(getStringValue(rs, "PERMIT_STATUS"));
            }

            return odConstructionNotificationDto;
        }

        /// <summary>
        /// Runs the IDNUM stored procedure on a connection from getDatabaseConnection and converts
        /// its scalar result with Convert.ToInt32. The initial value 1 is never returned: either
        /// ExecuteScalar's result replaces it or the catch block throws. A DBNull result makes
        /// Convert.ToInt32 throw InvalidCastException, which surfaces as DaoException.
        /// </summary>
        public int getIdNumSeq()
        {
            logger.debug("Entering ODConstructionDaoSql.getIdNumSeq()");
            DbConnection objConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int seq = 1;
            try
            {
                objConn = getDatabaseConnection();
                cmd = objConn.CreateCommand();
                cmd.CommandText = PERMIT_CONST_IDNUM_SEQUENCE;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // ExecuteScalar returns the first column of the first row. Convert.ToInt32 accepts
                // any integer or decimal type the procedure returns.
                seq = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODConstructionDaoSql.getIdNumSeq():" + ex.Message, ex);
                // The original exception stays attached as the inner exception, so callers see one
                // DaoException type for every failure here, connection failures included.
                throw new DaoException("Exception in ODConstructionDaoSql.getIdNumSeq():" + ex.Message, ex);
            }
            finally
            {
                // This block runs on both the success and the failure path, so the connection is
                // closed even when the procedure throws.
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (objConn != null)
                {
                    objConn.Close();
                }
            }
            logger.debug("Ending ODConstructionDaoSql.getIdNumSeq()");
            return seq;

        }

        /// <summary>
        /// Works the same way as getIdNumSeq but runs the UID procedure. The two counters are
        /// independent, so a record's IDNUM and UID come from separate calls.
        /// </summary>
        public int getNewConstructionUid()
        {
            logger.debug("Entering ODConstructionDaoSql.getNewConstructionUid()");
            DbConnection objConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int seq = 1;
            try
            {
                objConn = getDatabaseConnection();
                cmd = objConn.CreateCommand();
                cmd.CommandText = PERMIT_CONSTRUCTION_SEQUENCE;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                seq = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch(Exception ex)
            {
                logger.fatal("Exception in ODConstructionDaoSql.getNewConstructionUid():" + ex.Message, ex);
                throw new DaoException("Exception in ODConstructionDaoSql.getNewConstructionUid():" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (objConn != null)
                {
                    objConn.Close();
                }
            }
            logger.debug("Ending ODConstructionDaoSql.getNewConstructionUid()");
            return seq;
        }

        /// <summary>
        /// Inserts one row exactly as the DTO holds it. IDNUM, UID, LAST_UPD_TS and LAST_UPD_USERID
        /// all come from the DTO; none is generated here. A caller that needs fresh numbers must
        /// fetch them from getIdNumSeq or getNewConstructionUid before calling.
        /// </summary>
        public void insertConstruction(ODConstructionDto oDConstructionDto)
        {
            logger.debug("entering ODConstructionDaoSql.insertConstruction()");
            DbConnection objConn = null;
            DbCommand cmd = null;

            try
            {
                objConn = getDatabaseConnection();
                cmd = CreateDBCommand(objConn, SQL_INS_CONST_TBL);
                // The array must hold thirty parameters, one for each placeholder. The index
                // counter must end at exactly the array length; a mismatch either leaves a
                // placeholder without a value or indexes past the end of the array.
                DbParameter[] parameters = CreateDBParameter(cmd, 30);
                int index = 0;
                // The parameters are filled in a different order from the column list. The SQL
                // uses named placeholders, so each value is tied to its placeholder by the name
                // passed here. Every name must match a placeholder in SQL_INS_CONST_TBL.
                PopulateDBParameter(parameters[index++], "IDNUM", oDConstructionDto.getIdNum());                
                PopulateDBParameter(parameters[index++], "UID", oDConstructionDto.getUId());                
                PopulateDBParameter(parameters[index++], "CONTRACTOR_CELL_NO", oDConstructionDto.getCellNo());
                PopulateDBParameter(parameters[index++], "CNSTRCN_BRIDGE", oDConstructionDto.getConstBridge());
                PopulateDBParameter(parameters[index++], "CNSTRCN_CITY", oDConstructionDto.getConstCity());
                PopulateDBParameter(parameters[index++], "CNSTRCN_COUNTY", oDConstructionDto.getConstCounty());
                PopulateDBParameter(parameters[index++], "CNSTRCN_END_DT", oDConstructionDto.getConstEndDate());
                PopulateDBParameter(parameters[index++], "CNSTRCN_COMPANY", oDConstructionDto.getConstructionCompany());
                PopulateDBParameter(parameters[index++], "CNSTRCN_START_DT", oDConstructionDto.getConstStartDate());
                PopulateDBParameter(parameters[index++], "CNSTRCN_WORK_TIME", oDConstructionDto.getConstWorkTime());
                PopulateDBParameter(parameters[index++], "FROM_HW", oDConstructionDto.getFromHW());
                PopulateDBParameter(parameters[index++], "FROM_PLACE", oDConstructionDto.getFromPlace());
                PopulateDBParameter(parameters[index++], "FROM_PLACE_DIR", oDConstructionDto.getFromPlaceDir());
                PopulateDBParameter(parameters[index++], "GVW_LIM", oDConstructionDto.getGVWLimit());
                PopulateDBParameter(parameters[index++], "HT_LIM", oDConstructionDto.getHeightLimit());
                PopulateDBParameter(parameters[index++], "LAST_UPD_TS", oDConstructionDto.getLastUpdTs());
                PopulateDBParameter(parameters[index++], "LAST_UPD_USERID", oDConstructionDto.getLastUpdUserId());
                PopulateDBParameter(parameters[index++], "LEN_LIM", oDConstructionDto.getLengthLimit());
                PopulateDBParameter(parameters[index++], "CONTRACTOR_OFF_NO", oDConstructionDto.getOfficeNo());
                PopulateDBParameter(parameters[index++], "REDUCE_LANE_CITY", oDConstructionDto.getReduceLaneCity());
                PopulateDBParameter(parameters[index++], "REDUCE_LANE_DIR", oDConstructionDto.getReduceLaneDir());
                PopulateDBParameter(parameters[index++], "REDUCE_LANE_F", oDConstructionDto.getReduceLaneF());
                PopulateDBParameter(parameters[index++], "REDUCE_LANE_HW", oDConstructionDto.getReduceLaneHW());
                PopulateDBParameter(parameters[index++], "REDUCE_LANE_NO", oDConstructionDto.getReduceLaneNo());
                PopulateDBParameter(parameters[index++], "MCS_ROAD_COMMENT", oDConstructionDto.getRoadComment());
                PopulateDBParameter(parameters[index++], "MCS_TIME_COMMENT", oDConstructionDto.getTimeComment());
                PopulateDBParameter(parameters[index++], "TO_HW", oDConstructionDto.getToHW());
                PopulateDBParameter(parameters[index++], "TO_PLACE", oDConstructionDto.getToPlace());
                PopulateDBParameter(parameters[index++], "TO_PLACE_DIR", oDConstructionDto.getToPlaceDir());
                PopulateDBParameter(parameters[index++], "WD_LIM", oDConstructionDto.getWidthLimit());


                cmd.Parameters.AddRange(parameters);
                // The affected-row count is ignored. Any constraint violation raised by the
                // database comes back as an exception and is rethrown as DaoException.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The DTO's values are written out through StringUtil.InvokeMethods so that the
                // failing row can be rebuilt from the log.
                logger.fatal("Excepton ODConstructionDaoSql.insertConstruction()-Data[" +
                                     StringUtil.InvokeMethods(oDConstructionDto) + "] Exception :" + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.insertConstruction() : " + ex.Message,
                    ex);
            }
            finally
            {
                // No reader is opened in this method, so only the command and the connection need
                // releasing.
                if (cmd != null) cmd.Cancel();
                if (objConn != null) objConn.Close();
            }
            logger.debug("exiting ODConstructionDaoSql.insertConstruction()");
        }
        #endregion



        /// <summary>
        /// Method to get a construction record using idnum and uid
        /// </summary>

        private static string FETCH_SINGLE_RECORD = @" SELECT * FROM " + SCHEMA +
                                                       @".MCS_PERMIT_CONSTRUCTION  WHERE IDNUM = @IDNUM  AND UID = @UID ";
        /// <summary>
        /// Looks up the row matching both IDNUM and UID and maps only the first row read. When
        /// nothing matches it returns null, so callers must test for null rather than for an empty
        /// DTO. kvDebug exists only to put the arguments into the failure log.
        /// </summary>
        public ODConstructionDto getsingleRecord(int IdNum, int Uid)
        {
            logger.debug("Entering ODConstructionDaoSql.getsingleRecord()");
            DbConnection objConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            ODConstructionDto odPermitConstructionMCSDto = null;

            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            kvDebug.Add("IdNum", IdNum);
            kvDebug.Add("Uid", Uid);
            try
            {
                objConn = getDatabaseConnection();
                cmd = CreateDBCommand(objConn, FETCH_SINGLE_RECORD);
                DbParameter[] parameters = CreateDBParameter(cmd, 2);
              
                PopulateDBParameter(parameters[0], "IDNUM", IdNum);
                PopulateDBParameter(parameters[1], "UID", Uid);
                cmd.Parameters.AddRange(parameters);

                rs = cmd.ExecuteReader();
                // Read returns false when no row matches, which leaves the result null.
                if (rs.Read())
                {
                    odPermitConstructionMCSDto = new ODConstructionDto();
                    // rsToDto creates its own instance, so the instance built on the previous line
                    // is replaced.
                    odPermitConstructionMCSDto = rsToDto(rs);
                }

            }
            catch (DbException ex)
            {
                logger.fatal("Exception in  ODConstructionDaoSql.getsingleRecord() -Data[" +
                               StringUtil.GiveStringOfParas(kvDebug) + "] Exception : " + ex.ToString());
                throw new DaoException("DbException : ODConstructionDaoSql.getsingleRecord() : " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in ODConstructionDaoSql.getsingleRecord()-Data[" + StringUtil.GiveStringOfParas(kvDebug) + "]: " + ex.ToString());
                throw new DaoException("Exception : ODConstructionDaoSql.getsingleRecord() : " + ex.Message, ex);
            }
            finally
            {
                // The reader is closed first, then the command, then the connection, so the reader
                // is released before its connection closes.
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (objConn != null)
                    objConn.Close();
            }

            return odPermitConstructionMCSDto;
        }

        /// <summary>
        /// Method to getConstructionDetails
        /// </summary>

        private static string SQL_FETCH_CONSTRUCTION_DATA = @" SELECT * FROM " + SCHEMA +
                                                         @".MCS_PERMIT_CONSTRUCTION A  WHERE A.UID =(SELECT MAX(UID) FROM " + SCHEMA +
                                                         @".MCS_PERMIT_CONSTRUCTION  WHERE IDNUM = A.IDNUM)";
        /// <summary>
        /// Returns matching rows as an array. The base query keeps, for each IDNUM, only the row
        /// whose UID equals the largest UID for that IDNUM, using a correlated subquery, so older
        /// rows of the same IDNUM are left out. Each argument that StringUtil.isNotBlank accepts
        /// appends an AND ... LIKE clause with the value plus '%', which is a prefix match:
        /// 'Spring' matches 'Springfield' but not 'West Springfield'. Other arguments add no
        /// filter, so with all three blank every such row is returned.
        /// </summary>
        public ODConstructionDto[] getConstructionDetails(string constructionname, string city, string county)
        {
            logger.debug("Entering ODConstructionDaoSql.getConstructionDetails()");
            DbConnection objConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            ArrayList aoODConstInfo = new ArrayList();
            ODConstructionDto odConstruction = null;

            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            kvDebug.Add("constructionname", constructionname);
            kvDebug.Add("city", city);
            kvDebug.Add("county", county);

            try
            {
                objConn = getDatabaseConnection();

                string strSQL = "";
                
                int index = 0;
                // count tracks how many filters were appended, so CreateDBParameter is asked for
                // exactly that many. The second pass below must test the same arguments in the
                // same order so that index lands on each slot. For example, giving only city and
                // county yields count 2, with city in slot 0 and county in slot 1.
                int count = 0;
                strSQL = SQL_FETCH_CONSTRUCTION_DATA;
                if (StringUtil.isNotBlank(constructionname))
                {
                    strSQL += " AND A.CNSTRCN_COMPANY LIKE @CNSTRCN_COMPANY";
                    count++;
                }
                if (StringUtil.isNotBlank(city))
                {
                    strSQL += " AND A.CNSTRCN_CITY LIKE @CNSTRCN_CITY";
                    count++;
                }
                if (StringUtil.isNotBlank(county))
                {
                    strSQL += " AND A.CNSTRCN_COUNTY LIKE @CNSTRCN_COUNTY";
                    count++;
                }
                   
                
                cmd = CreateDBCommand(objConn, strSQL);
                // With no filters, count is 0 and the command carries no parameters.
                DbParameter[] parameters = CreateDBParameter(cmd, count);
                if (StringUtil.isNotBlank(constructionname))
                {
                    // The appended '%' makes LIKE a starts-with test. Any % or _ that the caller
                    // supplies also acts as a wildcard.
                    PopulateDBParameter(parameters[index++], "CNSTRCN_COMPANY", constructionname + "%");
                }
                if (StringUtil.isNotBlank(city))
                {
                    PopulateDBParameter(parameters[index++], "CNSTRCN_CITY", city + "%");
                }
                if (StringUtil.isNotBlank(county))
                {
                    PopulateDBParameter(parameters[index++], "CNSTRCN_COUNTY", county + "%");
                }
                cmd.Parameters.AddRange(parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    odConstruction = rsToDto(rs);
                    aoODConstInfo.Add(odConstruction);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODConstructionDaoSql.getConstructionDetails()-Data[" +
                                     StringUtil.GiveStringOfParas(kvDebug) + "] Exception :" + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getConstructionDetails() : " + ex.Message,
                    ex);
            }
            finally
            {
                if (cmd != null) cmd.Cancel();
                if (objConn != null) objConn.Close();
                if (rs != null) rs.Close();
            }
            // Converts the untyped ArrayList into a typed array. A search with no matches returns
            // a zero-length array, never null.
            aoODConstInfo.TrimToSize();
            logger.debug("exiting ODConstructionDaoSql.getConstructionDetails()");
            return (ODConstructionDto[])aoODConstInfo.ToArray(typeof(ODConstructionDto));
        }

        /// <summary>
        /// Method to get a page of constructions for the inquiry
        /// </summary>
        
        public System.Data.DataSet getDsConstructionForInquiry(string contactname, string city, string county, string sortexpression, System.Web.UI.WebControls.SortDirection direction, int pagesize, int pageindex)
        {
            // Fills a DataSet with one page of the same largest-UID rows, with columns Row,
            // CNSTRCN_COMPANY, CNSTRCN_CITY, CNSTRCN_COUNTY, IDNUM and UID. A CTE numbers the
            // filtered rows with ROW_NUMBER in the requested order, and the outer SELECT keeps
            // rows (pageindex - 1) * pagesize + 1 through pageindex * pagesize. pageindex is
            // therefore 1-based: pageindex 3 with pagesize 10 returns rows 21 to 30, and pageindex
            // 0 returns nothing. getConstructionDtosCountForInquiry applies the same filters and
            // supplies the total.
            logger.debug("Entering in ODConstructionDaoSql.getDsConstructionForInquiry()");

            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            kvDebug.Add("contactname", contactname);
            kvDebug.Add("city", city);
            kvDebug.Add("county", county);
            kvDebug.Add("sortexpression", sortexpression);
            kvDebug.Add("direction", direction);
            kvDebug.Add("pageindex", pageindex);
            kvDebug.Add("pagesize", pagesize);

            DbConnection objConn = null;
            DbCommand cmd = null;
            System.Data.DataSet ret = new System.Data.DataSet();

            // Only Ascending maps to ASC; the other SortDirection value gives DESC.
            string strdirection = direction == System.Web.UI.WebControls.SortDirection.Ascending ? "ASC" : "DESC";
            // The three company, city and county column names are matched case-insensitively and
            // qualified with the alias A, so 'cnstrcn_city' becomes 'A.cnstrcn_city'. Any other
            // name passes through unchanged.
            if (StringUtil.equalsIgnoreCaseOr(sortexpression, new string[] { 
                        "CNSTRCN_COMPANY", "CNSTRCN_CITY", "CNSTRCN_COUNTY" }))
            {
                sortexpression = "A."+sortexpression;
            }
            // The sort expression is spliced into the SQL text rather than bound as a parameter,
            // so only letters, digits, underscore and dot are accepted. Null, or any text
            // containing spaces, commas, quotes or semicolons, such as 'UID DESC', falls back to
            // A.UID.
            if (sortexpression == null || !Regex.IsMatch(sortexpression, @"^[A-Za-z0-9_\.]+$"))
            {
                sortexpression = "A.UID";
            }

            string SQL = "";
           
            // ROW_NUMBER is computed over the filtered set, so page boundaries depend on the sort.
            // Rows with equal sort values can swap places between calls and move across a page
            // edge.
            string strSQL2 = "WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + sortexpression + " " + strdirection + ")Row,A.CNSTRCN_COMPANY,A.CNSTRCN_CITY,A.CNSTRCN_COUNTY,A.IDNUM,A.UID";

            // Uses the same correlated MAX(UID) condition as SQL_FETCH_CONSTRUCTION_DATA. Filters
            // are appended to this string inside the CTE, before the CTE is closed.
            string FROM = " FROM " + SCHEMA + ".MCS_PERMIT_CONSTRUCTION A " +
                                                         " WHERE A.UID =(SELECT MAX(UID) FROM " + SCHEMA + ".MCS_PERMIT_CONSTRUCTION " +
                                                         " WHERE IDNUM = A.IDNUM)";
          
            try
            {
                objConn = getDatabaseConnection();
                // The adapter comes from the factory for the base class provider name, so it
                // matches the connection's provider.
                var factory = DbProviderFactories.GetFactory(getProviderName());
                var adapter = factory.CreateDataAdapter();
                // index first counts the filter placeholders, then two more are added for
                // PageIndex and PageSize. For example, giving contactname and county yields 2 + 2
                // = 4 parameters, filled as company, county, PageIndex, PageSize.
                int index = 0;
                if (StringUtil.isNotBlank(contactname))
                {
                    FROM += " AND A.CNSTRCN_COMPANY LIKE @CNSTRCN_COMPANY";
                    index++;                   
                }
                if (StringUtil.isNotBlank(city))
                {
                    FROM += " AND A.CNSTRCN_CITY LIKE @CNSTRCN_CITY";
                    index++;                    
                }
                if (StringUtil.isNotBlank(county))
                {
                    FROM += " AND A.CNSTRCN_COUNTY LIKE @CNSTRCN_COUNTY";
                    index++;                   
                }
                // The closing parenthesis ends the CTE. TempEntries exists only within this one
                // statement.
                SQL = strSQL2 + FROM + ")" ;
                SQL += " SELECT *  FROM TempEntries " +
                         " WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";
                cmd = CreateDBCommand(objConn, SQL);
                index += 2;
                DbParameter[] parameters = CreateDBParameter(cmd, index);
                int i = 0;
                if (StringUtil.isNotBlank(contactname))
                {
                    PopulateDBParameter(parameters[i++], "CNSTRCN_COMPANY", contactname + "%");
                }
                if (StringUtil.isNotBlank(city))
                {
                    PopulateDBParameter(parameters[i++], "CNSTRCN_CITY", city+ "%");
                }
                if (StringUtil.isNotBlank(county))
                {
                    PopulateDBParameter(parameters[i++], "CNSTRCN_COUNTY", county+ "%");
                }
                // The paging parameters are bound after the filter parameters, so they always
                // occupy the last two slots, whichever filters were given.
                PopulateDBParameter(parameters[i++], "PageIndex", pageindex);
                PopulateDBParameter(parameters[i++], "PageSize", pagesize);
                cmd.Parameters.AddRange(parameters);              
                adapter.SelectCommand = cmd;
                // Fill leaves an already open connection open, which is why the finally block
                // closes the connection whenever its State is not Closed.
                adapter.Fill(ret);

            }

            catch (Exception ex)
            {
                logger.fatal("Exception occured in ODConstructionDaoSql.getDsConstructionForInquiry()-Data[" +
                               StringUtil.GiveStringOfParas(kvDebug) + "] : " + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getDsConstructionForInquiry() : " + ex.Message, ex);
            }
            finally
            {
                if (objConn != null && objConn.State != System.Data.ConnectionState.Closed) objConn.Close();
            }
            logger.debug("Ending in ODConstructionDaoSql.getDsConstructionForInquiry() ");
            return ret;
        }

        /// <summary>
        /// Method to get the number of constructions for the inquiry
        /// </summary>
        
        
        public int getConstructionDtosCountForInquiry(string contactname, string city, string county)
        {
            // Counts the rows that the inquiry page query would page through, using the same base
            // condition and the same prefix filters. The count stays consistent with
            // getDsConstructionForInquiry only while both methods build identical WHERE clauses.
            // The whole SELECT is wrapped in parentheses before it runs. No matching rows gives 0,
            // and a DBNull count is also read as 0.
            logger.debug("Entering in ODConstructionDaoSql.getConstructionDtosCountForInquiry()");

            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            kvDebug.Add("contactname", contactname);
            kvDebug.Add("city", city);
            kvDebug.Add("county", county);

            DbConnection objConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int count = 0;
           

            string strSQL = "(SELECT COUNT (*) AS RecordCount ";
            string FROM = " FROM " + SCHEMA + ".MCS_PERMIT_CONSTRUCTION A " +
                                                         " WHERE A.UID =(SELECT MAX(UID) FROM " + SCHEMA + ".MCS_PERMIT_CONSTRUCTION " +
                                                         " WHERE IDNUM = A.IDNUM)";
            string SQL = "";
            try
            {
                objConn = getDatabaseConnection();

                int i = 0;
                if (StringUtil.isNotBlank(contactname))
                {
                    FROM += " AND A.CNSTRCN_COMPANY LIKE @CNSTRCN_COMPANY";
                    i++;
                }
                if (StringUtil.isNotBlank(city))
                {
                    FROM += " AND A.CNSTRCN_CITY LIKE @CNSTRCN_CITY";
                    i++;
                }
                if (StringUtil.isNotBlank(county))
                {
                    FROM += " AND A.CNSTRCN_COUNTY LIKE @CNSTRCN_COUNTY";
                    i++;
                }
                SQL = strSQL + FROM + ")";
                // i counts the appended filters and sizes the parameter array. The second pass
                // must test the same arguments in the same order.
                cmd = CreateDBCommand(objConn, SQL);
                DbParameter[] parameters = CreateDBParameter(cmd, i);
                int index = 0;
                if (StringUtil.isNotBlank(contactname))
                {
                    PopulateDBParameter(parameters[index++], "CNSTRCN_COMPANY", contactname + "%");
                }
                if (StringUtil.isNotBlank(city))
                {
                    PopulateDBParameter(parameters[index++], "CNSTRCN_CITY", city + "%");
                }
                if (StringUtil.isNotBlank(county))
                {
                    PopulateDBParameter(parameters[index++], "CNSTRCN_COUNTY", county + "%");
                }                
                cmd.Parameters.AddRange(parameters);
                rs = cmd.ExecuteReader();
                // COUNT returns a single row, so the loop body runs once and keeps that value.
                while (rs.Read())
                {
                    count = rs["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in ODConstructionDaoSql.getConstructionDtosCountForInquiry() -Data[" +
                               StringUtil.GiveStringOfParas(kvDebug) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getConstructionDtosCountForInquiry() : " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODConstructionDaoSql.getConstructionDtosCountForInquiry() -Data[" +
                               StringUtil.GiveStringOfParas(kvDebug) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getConstructionDtosCountForInquiry() : " + ex.Message, ex);
            }
            finally
            {
                if (objConn != null && objConn.State != System.Data.ConnectionState.Closed) objConn.Close();
            }
            return count;
        }
        #region Construction Inquiry

        /// <summary>
        /// Selects every column of DIRECTION_LANE_WITHRESND for rows whose OpenClose is 1.
        /// updateConstructionDetails sets that flag to 0, which drops a row from this query.
        /// </summary>
        private static string CONSTRUCTIONDETAILSBYCOUNTY = @" SELECT * FROM " + SCHEMA +
                                                 @".DIRECTION_LANE_WITHRESND WHERE OpenClose=1  ";
        public System.Collections.Generic.List<ODConstructionDto> getConstructionInquiryByCounty(int county)
        {
            logger.debug("Entering ODConstructionDaoSql.getConstructionInquiryByCounty()");

            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            kvDebug.Add("county", county);

            DbConnection objConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            ODConstructionDto odConstructorInquirySheetMCSDto =null;
            var list = new List<ODConstructionDto>();
            String ProviderName = "System.Data.SqlClient";            
            String connectionString = "Data Source=mapdb.example;Initial Catalog=MapData;persist security info=false;user id=<DB_USER>;password=<DB_PASSWORD>;Asynchronous Processing=true";

            try
            {
                // The factory creates an unopened connection, so Open must be called before any
                // command runs. The methods that use getDatabaseConnection run their commands
                // without calling Open.
                objConn = System.Data.Common.DbProviderFactories.GetFactory(ProviderName).CreateConnection();
                objConn.ConnectionString = connectionString;
                objConn.Open();

                string query = CONSTRUCTIONDETAILSBYCOUNTY;
                // 0 is treated as all counties, so this path creates no parameter.
                if (county == 0)
                {
                    cmd = CreateDBCommand(objConn, query);
                    rs = cmd.ExecuteReader();
                   
                }
                else
                {
                    query += " And COUNTYNO = @COUNTYNO ";                    
                    cmd = CreateDBCommand(objConn, query);
                    DbParameter[] parameters = CreateDBParameter(cmd, 1);
                    PopulateDBParameter(parameters[0], "COUNTYNO", county);
                    cmd.Parameters.AddRange(parameters);
                    rs = cmd.ExecuteReader();
                }
                while (rs.Read())
                {
                    odConstructorInquirySheetMCSDto = new ODConstructionDto();
                    
                    odConstructorInquirySheetMCSDto.setStreetName(getStringValue(rs, "NINEONEONE"));
                    odConstructorInquirySheetMCSDto.setSysCode(getIntValue(rs, "SYSCODE"));
                    // SYSCODE selects the route prefix and STATEROU_1 supplies the number; both
                    // come from the current row.
                    int syscode = getIntValue(rs, "SYSCODE");
                    
                    string name = getStringValue(rs, "STATEROU_1");
                    var routename = getRouteNameByNumber(syscode, name);
                    odConstructorInquirySheetMCSDto.setRouteName(routename);
                    odConstructorInquirySheetMCSDto.setConstruction(getStringValue(rs, "Construction"));
                    // OBJECTID, not MSLINK, goes into the MSLink field here. It is the same key
                    // that updateConstructionDetails and the restriction methods filter on.
                    odConstructorInquirySheetMCSDto.setMSLink(getIntValue(rs, "OBJECTID"));

                    list.Add(odConstructorInquirySheetMCSDto);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in ODConstructionDaoSql.getConstructionInquiryByCounty() -Data[" +
                               StringUtil.GiveStringOfParas(kvDebug) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getConstructionInquiryByCounty() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (objConn != null) objConn.Close();
            }
            return list;
        }

        /// <summary>
        /// Closes a row by setting OpenClose to 0; the row itself stays in the table.
        /// </summary>
        private static string UPDATECONSTRUCTIONDETAILS = @" UPDATE " + SCHEMA +
                                                 @".DIRECTION_LANE_WITHRESND SET OpenClose=0 WHERE OBJECTID = @OBJECTID ";
        /// <summary>
        /// Marks one DIRECTION_LANE_WITHRESND row, found by OBJECTID, as closed, using a separately
        /// configured connection like the inquiry methods. An OBJECTID that matches no row changes
        /// nothing and raises no error, and repeating the call on a closed row leaves it closed.
        /// Afterwards the row no longer appears in getConstructionInquiryByCounty, getConstruction
        /// or getConstructionData, which all require OpenClose = 1.
        /// </summary>
        public void updateConstructionDetails(int objectId)
        {
            logger.debug("Entering ODConstructionDaoSql.updateConstructionDetails()");

            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            kvDebug.Add("objectId", objectId);

            DbConnection objConn = null;
            DbCommand cmd = null;           
            
            String ProviderName = "System.Data.SqlClient";                    
            String connectionString = "Data Source=mapdb.example;Initial Catalog=MapData;persist security info=false;user id=<DB_USER>;password=<DB_PASSWORD>;Asynchronous Processing=true";

            try
            {
                objConn = System.Data.Common.DbProviderFactories.GetFactory(ProviderName).CreateConnection(); 
                objConn.ConnectionString = connectionString;
                objConn.Open();
                cmd = CreateDBCommand(objConn, UPDATECONSTRUCTIONDETAILS);
                DbParameter[] parameters = CreateDBParameter(cmd, 1);
                PopulateDBParameter(parameters[0], "OBJECTID", objectId);
                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                logger.fatal("Exception occured in ODConstructionDaoSql.updateConstructionDetails() -Data[" +
                               StringUtil.GiveStringOfParas(kvDebug) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.updateConstructionDetails() : " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (objConn != null) objConn.Close();
            }
        }
        #endregion

        #region getRouteNameByNumber
        /// <summary>
        /// Builds a display route name from a system code and a zero-padded route number. The code
        /// selects a prefix: 2 gives 'I', 1 gives 'US', 3 gives 'ZALLEREL', and anything else gives
        /// none. Leading zeros are dropped by position: '0035' starts with '00' and keeps two
        /// characters from index 2, giving 'I 35' for code 2; '0123' starts with one '0' and keeps
        /// three characters from index 1, giving 'US 123' for code 1. The final Trim removes the
        /// leading space when there is no prefix, so code 9 with '35' gives '35'.
        /// </summary>
        public string getRouteNameByNumber(int syscode, string routeNumber)
        {
            string sys = "";
            string route_Name = "";
            switch (syscode)
            {
                case 2:
                    sys = "I";
                    break;
                case 1:
                    sys = "US";
                    break;
                case 3:
                    sys = "ZALLEREL";
                    break;
                default:
                    sys = "";
                    break;
            }
            // Substring(2, 2) and Substring(1, 3) both need at least four characters. A shorter
            // value such as '007' throws ArgumentOutOfRangeException, and a null routeNumber
            // throws before any test runs.
            if (routeNumber.Trim().StartsWith("00"))
            {
                route_Name = sys + " " + routeNumber.Substring(2, 2);
            }
            else if (routeNumber.Trim().StartsWith("0"))
            {
                route_Name = sys + " " + routeNumber.Substring(1, 3);
            }
            else
            {
                route_Name = sys + " " + routeNumber.Trim();
            }
            return route_Name.Trim();
        }
        #endregion
        /// <summary>
        /// Eleven columns and eleven placeholders. insertConstructionNotification fills them by
        /// fixed slots 0 to 10, so a new column means adjusting the count and every later slot
        /// together.
        /// </summary>
        private static string 
            INSERT_CONSTRUCTION_NOTIFICATION = @"INSERT INTO " + SCHEMA +
                                               @".MCS_PERMIT_CONSTRUCTION_NOTIFICATION
                                   (ACCOUNT_NBR
                                   ,PERMIT_NBR
                                   ,EMAIL_ID
                                   ,NOTIFICATION_DATE
                                   ,CONSTRUCTION_REASON
                                   ,LAST_UPD_TS
                                   ,LAST_UPD_USERID
                                   ,PHONE_NBR
                                   ,PERMIT_STATUS
                                   ,PERMIT_ISSUE_DATE
                                   ,PERMIT_EXPIRY_DATE)
                             VALUES
                                   (@ACCOUNT_NBR
                                   ,@PERMIT_NBR
                                   ,@EMAIL_ID
                                   ,@NOTIFICATION_DATE
                                   ,@CONSTRUCTION_REASON
                                   ,@LAST_UPD_TS
                                   ,@LAST_UPD_USERID
                                   ,@PHONE_NBR
                                   ,@PERMIT_STATUS
                                   ,@PERMIT_ISSUE_DATE
                                   ,@PERMIT_EXPIRY_DATE)";


        /// <summary>
        /// Writes one notification row exactly as the DTO holds it, including PHONE_NBR and the
        /// permit status and dates; nothing is generated or defaulted here. It runs on the base
        /// class connection, not the separately configured one.
        /// </summary>
        public void insertConstructionNotification(
            ODConstructionNotificationDto constructionNotificationDto)
        {
            logger.debug("Entering ODConstructionDaoSql.insertConstructionNotification()");
            DbConnection objConn = null;
            DbCommand cmd = null;

            try
            {
                objConn = getDatabaseConnection();
                cmd = CreateDBCommand(objConn, INSERT_CONSTRUCTION_NOTIFICATION);
                // The count 11 must equal the highest slot used plus one.
                DbParameter[] parameters = CreateDBParameter(cmd, 11);
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", constructionNotificationDto.getAccountNbr());
                PopulateDBParameter(parameters[1], "PERMIT_NBR", constructionNotificationDto.getPermitNbr());
                PopulateDBParameter(parameters[2], "EMAIL_ID", constructionNotificationDto.getEmailId());
                PopulateDBParameter(parameters[3], "NOTIFICATION_DATE", constructionNotificationDto.getNotificationDate());
                PopulateDBParameter(parameters[4], "CONSTRUCTION_REASON", constructionNotificationDto.getConstructionReason());
                PopulateDBParameter(parameters[5], "LAST_UPD_TS", constructionNotificationDto.getLastUpdTs());
                PopulateDBParameter(parameters[6], "LAST_UPD_USERID", constructionNotificationDto.getLastUpdUserId());
                PopulateDBParameter(parameters[7], "PHONE_NBR", constructionNotificationDto.getPhoneNbr());
                PopulateDBParameter(parameters[8], "PERMIT_STATUS", constructionNotificationDto.getPermitStatus());
                PopulateDBParameter(parameters[9], "PERMIT_ISSUE_DATE", constructionNotificationDto.getPermitIssueTS());
                PopulateDBParameter(parameters[10], "PERMIT_EXPIRY_DATE", constructionNotificationDto.getPermitExpDT());
                

                cmd.Parameters.AddRange(parameters);

                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal(
                    "Exception occured in ODConstructionDaoSql.insertConstructionNotification() -Data[" +
                    StringUtil.InvokeMethods(constructionNotificationDto) +
                    "]" + ex.Message, ex);
                throw new DaoException(
                    "Exception : ODConstructionDaoSql.insertConstructionNotification() : " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (objConn != null) objConn.Close();
            }
            logger.debug("Exiting ODConstructionDaoSql.insertConstructionNotification()");
        }


        /// <summary>
        /// Matches NOTIFICATION_DATE by equality, so the DateTime passed in must equal the stored
        /// value exactly, time of day included. A value at midnight finds only rows stored at
        /// midnight.
        /// </summary>
        public static string SQL_GET_REPORT_DATA = "SELECT * FROM " + SCHEMA +
                                                   ".MCS_PERMIT_CONSTRUCTION_NOTIFICATION WHERE NOTIFICATION_DATE = @DATE2";

        /// <summary>
        /// Returns every notification row whose NOTIFICATION_DATE equals the argument, each mapped
        /// by rsToNotificationDto. No match gives an empty list, never null.
        /// </summary>
        public List<ODConstructionNotificationDto> getConstructionForReport(DateTime date)
        {
            logger.debug("Entering ODConstructionDaoSql.getConstructionForReport()");
            DbConnection objConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            ArrayList aoPermitNotificationInfo = new ArrayList();
            List<ODConstructionNotificationDto> oPermitNotificationInfo
                = new List<ODConstructionNotificationDto>();

            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            kvDebug.Add("notificationDate", date);
            
            try
            {
                objConn = getDatabaseConnection();

                cmd = CreateDBCommand(objConn, SQL_GET_REPORT_DATA);
                DbParameter[] parameters = CreateDBParameter(cmd, 1);
                PopulateDBParameter(parameters[0], "DATE2", date);

                cmd.Parameters.AddRange(parameters);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    oPermitNotificationInfo.Add(rsToNotificationDto(rs));
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODConstructionDaoSql.getConstructionForReport()-Data[" +
                                     StringUtil.GiveStringOfParas(kvDebug) + "] Exception :" + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getConstructionForReport() : " + ex.Message,
                    ex);
            }
            finally
            {
                if (cmd != null) cmd.Cancel();
                if (objConn != null) objConn.Close();
                if (rs != null) rs.Close();
            }
            logger.debug("exiting ODConstructionDaoSql.getConstructionForReport()");
            return oPermitNotificationInfo;
        }


        #region County_List 

        /// <summary>
        /// Uses a fixed DBO prefix rather than SCHEMA; getCounties runs this query on its
        /// separately configured connection.
        /// </summary>
        public static string SQLQry_FetchCounties = "select co_name from DBO.COUNTY_BOUNDARY";

        /// <summary>
        /// Method to fetch the counties
        /// </summary>
        public System.Collections.Generic.List<string> getCounties()
        {
            // Returns every co_name in COUNTY_BOUNDARY in whatever order the database returns
            // them, because the query has no ORDER BY. A name stored more than once is returned
            // once per stored row. No rows gives an empty list.
            logger.debug("Entering ODConstructionDaoSql.getCounties()");

            DbConnection objConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            ArrayList aoCountyName = new ArrayList();
            System.Collections.Generic.List<string> oCountyNames = new System.Collections.Generic.List<string>();
            
            String ProviderName = "System.Data.SqlClient";            
            String connectionString = "Data Source=mapdb.example;Initial Catalog=MapData;persist security info=false;user id=<DB_USER>;password=<DB_PASSWORD>;Asynchronous Processing=true";

            try
            {
                objConn = System.Data.Common.DbProviderFactories.GetFactory(ProviderName).CreateConnection();

                objConn.ConnectionString = connectionString;
                objConn.Open();
                cmd = CreateDBCommand(objConn, SQLQry_FetchCounties);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    oCountyNames.Add(getStringValue(rs, "co_name"));
                }

            }
            catch (DbException ex)
            {
                logger.fatal("Exception in  ODConstructionDaoSql.getCounties() -Data Exception : " + ex);
                throw new DaoException("DbException : ODConstructionDaoSql.getCounties() : " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in ODConstructionDaoSql.getCounties)-Data " + ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getCounties() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (objConn != null)
                    objConn.Close();
            }
            aoCountyName.TrimToSize();
            logger.debug("exiting ODConstructionDaoSql.getCounties()");
            return oCountyNames;
        }
        #endregion

        #region County_Num

        /// <summary>
        /// DISTINCT over the CAST collapses duplicate rows for one name into a single number. If a
        /// name maps to several numbers, only the first row read is used.
        /// </summary>
        public static string SQLQry_FetchCountyNum = @"select distinct CAST(CO_NUMBER as numeric) from COUNTY_BOUNDARY 
                            where CO_NAME = @CO_NAME";

        /// <summary>
        /// Method to fetch the county number of a county name
        /// </summary>
        public int getCountyNum(string CountyName)
        {
            // Looks up a county's number by exact name on the separately configured connection. No
            // match leaves the result at 0. getConstructionInquiryByCounty treats 0 as all
            // counties, so an unknown name passed through both calls widens that search instead of
            // narrowing it.
            logger.debug("entering ODConstructionDaoSql.getCountyNum()");
            // count is the county number
            int count = 0;
            DbConnection objConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            String ProviderName = "System.Data.SqlClient";
            String connectionString = "Data Source=mapdb.example;Initial Catalog=MapData;persist security info=false;user id=<DB_USER>;password=<DB_PASSWORD>;Asynchronous Processing=true";

            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            kvDebug.Add("County_Name", CountyName);

            try
            {
                objConn = System.Data.Common.DbProviderFactories.GetFactory(ProviderName).CreateConnection();
                objConn.ConnectionString = connectionString;

                objConn.Open();
                cmd = CreateDBCommand(objConn, SQLQry_FetchCountyNum);
                DbParameter[] parameters = CreateDBParameter(cmd, 1);
                PopulateDBParameter(parameters[0], "CO_NAME", CountyName);
                cmd.Parameters.AddRange(parameters);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    // rs[0] is the unnamed CAST column, so it is read by position.
                    count = Convert.ToInt32(rs[0]);
                }
            }


            catch (Exception ex)
            {
                logger.debug("exiting ODConstructionDaoSql.getCountyNum()-Data[" + StringUtil.GiveStringOfParas(kvDebug) + "]" + ex.Message);
                throw new DaoException("Exception : ODConstructionDaoSql.getCountyNum() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (objConn != null)
                    objConn.Close();
            }

            return count;
        }
        #endregion

        #region Construction_InquirySheet 

        /// <summary>
        /// Selects open rows of one county with four columns. An empty NINEONEONE is replaced by
        /// 'Street' and a NULL Highway by 0; a NULL NINEONEONE is not replaced, only an empty one.
        /// </summary>
        public static string SQLQry_FetchConstruction = "select OBJECTID,(Case When NINEONEONE='' Then 'Street' else NINEONEONE End) as NINEONEONE, MSLINK, ISNULL(Highway,0)as Highway from DIRECTION_LANE_WITHRESND where OpenClose = 1 and COUNTYNO = @COUNTYNO ";

        /// <summary>
        /// Method to get Construction
        /// </summary>

        public System.Data.DataSet getConstruction(int CountyNumber)
        {
            // Returns the open rows of the given county as a DataSet, filled through a data
            // adapter on the separately configured connection. Unlike
            // getConstructionInquiryByCounty, a county of 0 has no special meaning here: it
            // matches only rows whose COUNTYNO is 0.
            logger.debug("Entering in ODConstructionDaoSql.getConstruction()");
            DbConnection objConn = null;
            DbCommand cmd = null;
            System.Data.DataSet ret = new System.Data.DataSet();
            String ProviderName = "System.Data.SqlClient";
            String connectionString = "Data Source=mapdb.example;Initial Catalog=MapData;persist security info=false;user id=<DB_USER>;password=<DB_PASSWORD>;Asynchronous Processing=true";

            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            kvDebug.Add("CountyNbr", CountyNumber);

            try
            {
                // One factory creates both the connection and the adapter, so both belong to the
                // SqlClient provider.
                var factory = DbProviderFactories.GetFactory(ProviderName);

                objConn = factory.CreateConnection();

                objConn.ConnectionString = connectionString;
                objConn.Open();
                
                var adapter = factory.CreateDataAdapter();
                cmd = CreateDBCommand(objConn, SQLQry_FetchConstruction);
                DbParameter[] parameters = CreateDBParameter(cmd, 1);
                PopulateDBParameter(parameters[0], "COUNTYNO", CountyNumber);
                cmd.CommandText = SQLQry_FetchConstruction;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddRange(parameters);
                adapter.SelectCommand = cmd;
                // Fill adds one table with the four selected columns. When no row matches, the
                // table is empty but still present.
                adapter.Fill(ret);

            }

            catch (DbException ex)
            {
                logger.fatal("Exception in ODConstructionDaoSql.getConstruction() -Data[" + StringUtil.GiveStringOfParas(kvDebug) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getConstruction() : " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODConstructionDaoSql.getConstruction() -Data[" + StringUtil.GiveStringOfParas(kvDebug) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getConstruction() : " + ex.Message, ex);
            }
            finally
            {
                if (objConn != null && objConn.State != System.Data.ConnectionState.Closed) objConn.Close();
            }

            return ret;
        }
        #endregion

        #region GetConstructionData
        #region Construction_InquirySheet 

        /// <summary>
        /// Method to get Construction
        /// </summary>

        public System.Collections.Generic.List<ODConstructionDto> getConstructionData(int CountyNumber)
        {
            // Runs the same query as getConstruction but maps each row with DrToDto into a list,
            // so callers get OBJECTID, NINEONEONE, MSLINK and Highway as DTO fields instead of a
            // DataSet. No match gives an empty list.
            logger.debug("Entering in ODConstructionDaoSql.getConstructionData()");
            DbConnection objConn = null;
            DbCommand cmd = null;
            DbDataReader rs;
            string providerName = "System.Data.SqlClient";
            string connectionString = "Data Source=mapdb.example;Initial Catalog=MapData;persist security info=false;user id=<DB_USER>;password=<DB_PASSWORD>;Asynchronous Processing=true";

            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            kvDebug.Add("CountyNbr", CountyNumber);
            var list = new System.Collections.Generic.List<ODConstructionDto>();
            try
            {
                objConn = DbProviderFactories.GetFactory(providerName).CreateConnection();

                objConn.ConnectionString = connectionString;
                objConn.Open();

                cmd = CreateDBCommand(objConn, SQLQry_FetchConstruction);
                DbParameter[] parameters = CreateDBParameter(cmd, 1);
                PopulateDBParameter(parameters[0], "COUNTYNO", CountyNumber);
                cmd.CommandText = SQLQry_FetchConstruction;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddRange(parameters);
                rs =  cmd.ExecuteReader();

                while (rs.Read())
                {
                    var odConstructionDto = new ODConstructionDto();
                    odConstructionDto = DrToDto(rs);
                    list.Add(odConstructionDto);
                }
            }

            catch (DbException ex)
            {
                logger.fatal("Exception in ODConstructionDaoSql.getConstructionData() -Data[" + StringUtil.GiveStringOfParas(kvDebug) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getConstructionData() : " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODConstructionDaoSql.getConstructionData() -Data[" + StringUtil.GiveStringOfParas(kvDebug) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getConstructionData() : " + ex.Message, ex);
            }
            finally
            {
                if (objConn != null && objConn.State != System.Data.ConnectionState.Closed) objConn.Close();
            }

            return list;
        }
        #endregion
        #endregion

        #region Restriction

        /// <summary>
        /// Requires both OBJECTID and COUNTYNO to match and does not check OpenClose, so closed
        /// rows still return their restriction columns.
        /// </summary>
        public static string SQLQry_FetchRestriction = "select  Construction, TEMP_RESTRICTION,  RESTRICTION_EFF_DATE ,RESTRICTION_EXP_DATE from DIRECTION_LANE_WITHRESND where OBJECTID = @OBJECTID and COUNTYNO = @COUNTYNO";

        /// <summary>
        /// Method to get Restriction
        /// </summary>
        public System.Data.DataSet getRestrictionDetails(int ObjectId, int CountyNbr)
        {
            // Fills a DataSet with the Construction text, TEMP_RESTRICTION and the effective and
            // expiry dates for one object in one county. An OBJECTID paired with a different
            // COUNTYNO gives an empty table; getRestrictionCountyNBR returns the COUNTYNO stored
            // for an OBJECTID.
            logger.debug("Entering in ODConstructionDaoSql.getRestrictionDetails()");
            DbConnection objConn = null;
            DbCommand cmd = null;
            System.Data.DataSet ret = new System.Data.DataSet();

            String ProviderName = "System.Data.SqlClient";
            String connectionString = "Data Source=mapdb.example;Initial Catalog=MapData;persist security info=false;user id=<DB_USER>;password=<DB_PASSWORD>;Asynchronous Processing=true";

            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            kvDebug.Add("ObjectId", ObjectId);
            kvDebug.Add("COUNTYNO", CountyNbr);

            try
            {
                var factory = DbProviderFactories.GetFactory(ProviderName);

                objConn = factory.CreateConnection();

                objConn.ConnectionString = connectionString;
                objConn.Open();

                var adapter = factory.CreateDataAdapter();
                cmd = CreateDBCommand(objConn, SQLQry_FetchRestriction);
                DbParameter[] parameters = CreateDBParameter(cmd, 2);
                PopulateDBParameter(parameters[0], "OBJECTID", ObjectId);
                PopulateDBParameter(parameters[1], "COUNTYNO", CountyNbr);
                cmd.CommandText = SQLQry_FetchRestriction;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddRange(parameters);
                adapter.SelectCommand = cmd;
                adapter.Fill(ret);
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in ODConstructionDaoSql.getRestrictionDetails() -Data[" + StringUtil.GiveStringOfParas(kvDebug) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getRestrictionDetails() : " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODConstructionDaoSql.getRestrictionDetails() -Data[" + StringUtil.GiveStringOfParas(kvDebug) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getRestrictionDetails() : " + ex.Message, ex);
            }
            finally
            {
                if (objConn != null && objConn.State != System.Data.ConnectionState.Closed) objConn.Close();
            }

            return ret;
        }

        /// <summary>
        /// Method to get RestrictionDetail by Objectid 
        /// </summary>
        public List<string> getRestrictionDetailsT(int objectid, int CountyNbr)
        {
            // Performs the same lookup as getRestrictionDetails, flattened into strings. Each
            // matching row adds four entries in column order: Construction, TEMP_RESTRICTION,
            // RESTRICTION_EFF_DATE, RESTRICTION_EXP_DATE. One row fills indexes 0 to 3, and a
            // second row continues at 4. A NULL column becomes an empty string through
            // DBNull.ToString, and dates take the current culture's ToString format. No match
            // gives an empty list.
            logger.debug("Entering ODConstructionDaoSql.getRestrictionDetailsT()");

            DbConnection objConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            ArrayList aoRestrictionInfo = new ArrayList();
            List<string> oRestrictionInfo
                = new List<string>();
            String ProviderName = "System.Data.SqlClient";
            String connectionString = "Data Source=mapdb.example;Initial Catalog=MapData;persist security info=false;user id=<DB_USER>;password=<DB_PASSWORD>;Asynchronous Processing=true";
            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            
            kvDebug.Add("ObjectId", objectid);
            kvDebug.Add("COUNTYNO", CountyNbr);

            try
            {
                objConn = System.Data.Common.DbProviderFactories.GetFactory(ProviderName).CreateConnection();
                objConn.ConnectionString = connectionString;
                objConn.Open();
                cmd = CreateDBCommand(objConn, SQLQry_FetchRestriction);
                DbParameter[] parameters = CreateDBParameter(cmd, 2);
                PopulateDBParameter(parameters[0], "OBJECTID", objectid);
                PopulateDBParameter(parameters[1], "COUNTYNO", CountyNbr);
                cmd.Parameters.AddRange(parameters);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // Positions follow the SELECT list, so reordering the query's columns reorders
                    // these entries.
                    oRestrictionInfo.Add(rs[0].ToString());
                    oRestrictionInfo.Add(rs[1].ToString());
                    oRestrictionInfo.Add(rs[2].ToString());
                    oRestrictionInfo.Add(rs[3].ToString());
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in ODConstructionDaoSql.getRestrictionDetailsT()-Data[" +
                               StringUtil.GiveStringOfParas(kvDebug) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODConstructionDaoSql.getRestrictionDetailsT() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (objConn != null)
                {
                    objConn.Close();
                }
            }
            aoRestrictionInfo.TrimToSize();
            logger.debug("exiting ODConstructionDaoSql.getRestrictionDetailsT()");
            return oRestrictionInfo;
        }
        #endregion


        #region RestrictionCounty

        /// <summary>
        /// Reads only COUNTYNO for an OBJECTID, with no OpenClose condition.
        /// </summary>
        public static string SQLQry_RestrictionCountyNBR = "select COUNTYNO from DIRECTION_LANE_WITHRESND where OBJECTID = @ObjectId";

        /// <summary>
        /// Method to get the county number of a restriction by Objectid 
        /// </summary>
        public int getRestrictionCountyNBR(int ObjectId)
        {
            // Returns the COUNTYNO of the first row with the given OBJECTID, or 0 when no row
            // matches. A NULL COUNTYNO makes Convert.ToInt32 throw InvalidCastException, which is
            // rethrown as DaoException.
            logger.debug("entering ODConstructionDaoSql.getRestrictionCountyNBR()");
            int Nbr = 0;            
            DbConnection objConn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            String ProviderName = "System.Data.SqlClient";
            String connectionString = "Data Source=mapdb.example;Initial Catalog=MapData;persist security info=false;user id=<DB_USER>;password=<DB_PASSWORD>;Asynchronous Processing=true";
            

            Dictionary<string, object> kvDebug = new Dictionary<string, object>();
            kvDebug.Add("OBJECTID", ObjectId);

            try
            {

                objConn = System.Data.Common.DbProviderFactories.GetFactory(ProviderName).CreateConnection();

                objConn.ConnectionString = connectionString;
                objConn.Open();

                cmd = CreateDBCommand(objConn, SQLQry_RestrictionCountyNBR);
                DbParameter[] parameters = CreateDBParameter(cmd, 1);
                PopulateDBParameter(parameters[0], "OBJECTID", ObjectId);
                cmd.Parameters.AddRange(parameters);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    Nbr = Convert.ToInt32(rs[0]);
                }
            }
            catch (Exception ex)
            {
                logger.debug("exiting ODConstructionDaoSql.getRestrictionCountyNBR()-Data[" +
                               StringUtil.GiveStringOfParas(kvDebug) + "]" + ex.Message);
                throw new DaoException("Exception : ODConstructionDaoSql.getRestrictionCountyNBR() : " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (objConn != null)
                    objConn.Close();
            }

            return Nbr;
        }
        #endregion

        /// <summary>
        /// Maps a row of SQLQry_FetchConstruction into a DTO holding only OBJECTID, NINEONEONE,
        /// MSLINK and Highway; every other field keeps its default. The reader must already be
        /// positioned by Read, and a null reader returns null.
        /// </summary>
        public ODConstructionDto DrToDto(DbDataReader dr)
        {
            ODConstructionDto odConstructionDataDto = null;
            if (dr != null)
            {
                odConstructionDataDto = new ODConstructionDto();
                odConstructionDataDto.setObjectId(getIntValue(dr, "OBJECTID"));
                odConstructionDataDto.setNineOneOne(getStringValue(dr, "NINEONEONE"));
                odConstructionDataDto.setMSLink(getIntValue(dr, "MSLINK"));
                odConstructionDataDto.setHIGHWAY(getStringValue(dr, "Highway"));
            }
            return odConstructionDataDto;
        }

    }
}
