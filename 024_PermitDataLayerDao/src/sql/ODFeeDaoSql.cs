/*
 * Reads and writes rows of the coo.MCS_SRVC_FEE table, where each fee amount is keyed by fee type,
 * base jurisdiction and a service date range, and hands them back as ODFeeDto objects, DataSets or
 * single values. Every data method gets its own connection through the BasicDaoSql helpers, binds
 * named parameters, runs one statement and closes the connection in a finally block, so no
 * connection is shared between calls. Lookups find the rate in force on a given day, list a fee
 * type's rows, or serve paged, sortable grids, each grid query paired with a count method that
 * uses the same filter. Updates locate a row by its type, jurisdiction and both range dates, then
 * change its amount and, in two variants, one end of its range. Failures are logged together with
 * the inputs and rethrown as DaoException.
 */
using System;
using System.Collections.Generic;
using GenUtil.Util;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
	/// <summary>
	/// Summary description for ODFeeDaoSql.
	/// </summary>
	public class ODFeeDaoSql : BasicDaoSql,ODFeeDao
	{
		#region Constructor
		/// <summary>
		/// Adds no setup of its own; the class keeps no instance fields, and connection and
		/// parameter helpers come from BasicDaoSql.
		/// </summary>
		public ODFeeDaoSql()
			: base()
		{
		}

		#endregion
		#region Private Member to write Logger
		/// <summary>
		/// One logger shared by every instance; the data methods write a debug line on entry and
		/// exit and a fatal line with their inputs before rethrowing.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(ODFeeDaoSql));		
		#endregion
		
		#region SQL strings
        /// <summary>
        /// getFeeRate binds the same day to both date placeholders, so a row matches when
        /// SRVC_EFF_DT &lt;= day &lt;= SRVC_EXP_DT, with both ends inclusive; any time part of the
        /// bound value takes part in the comparison.
        /// </summary>
        private static string SQL_GET_FEE_RATE = "SELECT ADM_FEE_M FROM coo.MCS_SRVC_FEE " +
                    "WHERE ADM_FEE_TYPE =@ADM_FEE_TYPE " +
                    "AND BASE_JUR = @BASE_JUR " +
                    "AND SRVC_EFF_DT <=@SRVC_EFF_DT AND SRVC_EXP_DT >=@SRVC_EXP_DT";
        /// <summary>
        /// Newest expiry comes first; the column list matches the seven columns rsToDto reads.
        /// </summary>
        private static string SQL_GET_ADMIN_FEE_BY_TYPE = "SELECT " +
            "BASE_JUR, ADM_FEE_TYPE , ADM_FEE_M , SRVC_EFF_DT, SRVC_EXP_DT,LAST_UPD_TS,LAST_UPD_USERID " +
            "FROM coo.MCS_SRVC_FEE " +
            "WHERE (ADM_FEE_TYPE = @ADM_FEE_TYPE)  " +
            "AND BASE_JUR = @BASE_JUR  " +
            "ORDER BY SRVC_EXP_DT DESC ";
        /// <summary>
        /// Seven placeholders, one per column; insert fills them from the DTO, and the slot count
        /// passed to CreateDBParameter must change whenever this list does.
        /// </summary>
        private static string SQL_INSERT_MCS_SRVC_FEE = "Insert into coo.MCS_SRVC_FEE " +
            "(ADM_FEE_M, " +
            "ADM_FEE_TYPE, " +
            "BASE_JUR, " +
            "LAST_UPD_TS, " +
            "LAST_UPD_USERID, " +
            "SRVC_EFF_DT, " +
            "SRVC_EXP_DT) " +
            "values " +
            "(@ADM_FEE_M, " +
            "@ADM_FEE_TYPE, " +
            "@BASE_JUR, " +
            "@LAST_UPD_TS, " +
            "@LAST_UPD_USERID, " +
            "@SRVC_EFF_DT, " +
            "@SRVC_EXP_DT)";
        
        /// <summary>
        /// Deletes by the full key of type, jurisdiction and both range dates; only rows whose two
        /// dates equal the given ones exactly are removed, and every row sharing that key goes.
        /// </summary>
        private static string SQL_DELETE_FEE_RECORD = "DELETE FROM coo.MCS_SRVC_FEE " +
            "WHERE BASE_JUR = @BASE_JUR " +
            "AND ADM_FEE_TYPE = @ADM_FEE_TYPE " +
            "AND SRVC_EFF_DT = @SRVC_EFF_DT " +
            "AND SRVC_EXP_DT = @SRVC_EXP_DT ";
        /// <summary>
        /// Matches LAST_UPD_TS by calendar day: SQL Server style 101 renders the stored timestamp
        /// as mm/dd/yyyy text, so the bound value must be a string in that same form, and any time
        /// of day on that date matches.
        /// </summary>
        private static string SQL_GET_ADMIN_FEE_BY_TYPE_FOR_UPDATE = "SELECT " +
            "BASE_JUR, ADM_FEE_TYPE , ADM_FEE_M , SRVC_EFF_DT, SRVC_EXP_DT,LAST_UPD_TS,LAST_UPD_USERID " +
            "FROM coo.MCS_SRVC_FEE " +
            "WHERE (ADM_FEE_TYPE = @ADM_FEE_TYPE)  " +
            "AND BASE_JUR = @BASE_JUR  AND convert(varchar, LAST_UPD_TS, 101) = @LAST_UPD_TS";
        /// <summary>
        /// Changes only the amount and the audit columns; the four columns in the WHERE clause
        /// identify the row and stay as they are.
        /// </summary>
        private static string SQL_UPDATE_MCS_SRVC_FEE = "Update coo.MCS_SRVC_FEE " +
            "set ADM_FEE_M = @ADM_FEE_M, " +
            "    LAST_UPD_TS = @LAST_UPD_TS, " +
            "    LAST_UPD_USERID = @LAST_UPD_USERID " +
            "where ADM_FEE_TYPE = @ADM_FEE_TYPE " +
            "  and BASE_JUR = @BASE_JUR " +
            "  and SRVC_EFF_DT = @SRVC_EFF_DT " +
            "  and SRVC_EXP_DT = @SRVC_EXP_DT";
        /// <summary>
        /// Like SQL_UPDATE_MCS_SRVC_FEE but also moves the start of the range: the WHERE clause
        /// uses the old start date while NEW_SRVC_EFF_DT supplies the replacement, so both must be
        /// bound.
        /// </summary>
        private static string SQL_UPDATE_SRVC_FEE_EFF_DATE = "Update coo.MCS_SRVC_FEE " +
            "set ADM_FEE_M = @ADM_FEE_M, " +
            "    SRVC_EFF_DT = @NEW_SRVC_EFF_DT, " +
            "    LAST_UPD_TS = @LAST_UPD_TS, " +
            "    LAST_UPD_USERID = @LAST_UPD_USERID " +
            "where ADM_FEE_TYPE = @ADM_FEE_TYPE " +
            "  and BASE_JUR = @BASE_JUR " +
            "  and SRVC_EFF_DT = @SRVC_EFF_DT " +
            "  and SRVC_EXP_DT = @SRVC_EXP_DT";
        /// <summary>
        /// Counterpart of the effective-date update for the end of the range: the row is found by
        /// its old SRVC_EXP_DT and NEW_SRVC_EXP_DT becomes the stored value.
        /// </summary>
        private static string SQL_UPDATE_SRVC_FEE_EXP_DATE = "Update coo.MCS_SRVC_FEE " +
            "set ADM_FEE_M = @ADM_FEE_M, " +
            "    SRVC_EXP_DT = @NEW_SRVC_EXP_DT, " +
            "    LAST_UPD_TS = @LAST_UPD_TS, " +
            "    LAST_UPD_USERID = @LAST_UPD_USERID " +
            "where ADM_FEE_TYPE = @ADM_FEE_TYPE " +
            "  and BASE_JUR = @BASE_JUR " +
            "  and SRVC_EFF_DT = @SRVC_EFF_DT " +
            "  and SRVC_EXP_DT = @SRVC_EXP_DT";
		#endregion

        /// <summary>
        /// Accepts one identifier of letters, digits and underscores that does not start with a
        /// digit, such as ADM_FEE_M; text with spaces, commas, brackets or a direction word, such
        /// as "ADM_FEE_M DESC", does not match.
        /// </summary>
        private static Regex SORT_COLUMN_PATTERN = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");

        /// <summary>
        /// Produces the column placed in the ORDER BY of the paging queries, where it is spliced
        /// into SQL text because a column name cannot be a bound parameter. Null, empty or
        /// non-matching input falls back to SRVC_EXP_DT. The test runs on the trimmed text and the
        /// trimmed text is returned, so " BASE_JUR " passes and comes back as "BASE_JUR".
        /// </summary>
        private static string getSafeSortExpression(string sortexpression)
        {
            if (string.IsNullOrEmpty(sortexpression) || !SORT_COLUMN_PATTERN.IsMatch(sortexpression.Trim()))
            {
                return "SRVC_EXP_DT";
            }
            return sortexpression.Trim();
        }

        /// <summary>
        /// Returns the amount in force for a fee type and jurisdiction on effDt, using
        /// SQL_GET_FEE_RATE.
        /// </summary>
        public double getFeeRate(string feeType, string baseJuris, DateTime effDt)
        {
            logger.debug("Entering in ODFeeDaoDb2sp.getFeeRate()");

            DbConnection conn = null;
            DbCommand cmd = null;
            // Stays 0 unless the query returns a value.
            double feeRate = 0d;

            // Used only so the fatal log line can show the call's inputs.
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("feeType", feeType);
            inputs.Add("baseJuris", baseJuris);
            inputs.Add("effDt", effDt);

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_FEE_RATE);
                // Exactly four slots, one per placeholder in SQL_GET_FEE_RATE.
                DbParameter[] dbparams = CreateDBParameter(cmd, 4);

                PopulateDBParameter(dbparams[0], "ADM_FEE_TYPE", feeType);
                PopulateDBParameter(dbparams[1], "BASE_JUR", baseJuris);
                // The same date is bound twice: once for the lower-bound test on SRVC_EFF_DT and
                // once for the upper-bound test on SRVC_EXP_DT.
                PopulateDBParameter(dbparams[2], "SRVC_EFF_DT", effDt);
                PopulateDBParameter(dbparams[3], "SRVC_EXP_DT", effDt);

                cmd.Parameters.AddRange(dbparams);

                feeRate = Convert.ToDouble(cmd.ExecuteScalar());
            }
            catch (Exception e)
            {

                // Every exception type is caught, logged with the inputs and rethrown wrapped in
                // DaoException, so callers see one exception type.
                logger.fatal("Excepton in ODFeeDaoDb2sp.getFeeRate()"
                    + "-Data[" + StringUtil.GiveStringOfParas(inputs) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : ODFeeDaoDb2sp.getFeeRate(): " + e.Message, e);
            }
            finally
            {
                // Closes the connection only when it is not already closed.
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of ODFeeDaoDb2sp.getFeeRate()");
            return feeRate;
        }

        /// <summary>
        /// Returns all rows for a fee type and jurisdiction as DTOs, latest expiry first; a pair
        /// with no rows yields an empty list, not null.
        /// </summary>
        public List<ODFeeDto> getRecordsByFeeType(string feetype, string baseJuris)
        {
            // Created before the try block, so a query that returns no rows still hands back a
            // usable list.
            List<ODFeeDto> dtoList = new List<ODFeeDto>();
            logger.debug("Entering of AdminFeeDaoDb2sp.getRecordsByFeeType() ");
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("feetype", feetype);
            inputs.Add("baseJuris", baseJuris);
            DbCommand cmd = null;
            DbConnection conn = null;
            DbDataReader dr = null;

            try
            {
                conn = getDatabaseConnection();

                // The command and its two parameters are built by hand here rather than through
                // CreateDBCommand and PopulateDBParameter; the parameter names come from
                // getParameterString applied to the bare column names.
                cmd = conn.CreateCommand();
                cmd.CommandText = SQL_GET_ADMIN_FEE_BY_TYPE;
                cmd.CommandType = CommandType.Text;

                DbParameter[] dbParams = new DbParameter[2];

                dbParams[0] = cmd.CreateParameter();
                dbParams[0].ParameterName = getParameterString("ADM_FEE_TYPE");
                dbParams[0].Value = feetype;

                dbParams[1] = cmd.CreateParameter();
                dbParams[1].ParameterName = getParameterString("BASE_JUR");
                dbParams[1].Value = baseJuris;

                cmd.Parameters.AddRange(dbParams);

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // Each row is mapped by rsToDto while the reader is still positioned on it.
                    dtoList.Add(rsToDto(dr));
                }
            }
            catch (DbException exc)
            {
                // DbException and other exceptions are logged and wrapped the same way; the two
                // catch blocks differ only in the message prefix.
                logger.fatal("Exception in  AdminFeeDaoDb2sp.getRecordsByFeeType()-Data["
                                + StringUtil.GiveStringOfParas(inputs) + "]" + exc.Message, exc);
                throw new DaoException("SQLException : AdminFeeDaoDb2sp.getRecordsByFeeType() : " + exc.Message, exc);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoDb2sp.getRecordsByFeeType()-Data["
                            + StringUtil.GiveStringOfParas(inputs) + "]" + e.Message, e);
                throw new DaoException("Exception : AdminFeeDaoDb2sp.getRecordsByFeeType : " + e.Message, e);
            }
            finally
            {
                // The reader is closed before the connection, since an open reader keeps the
                // connection busy.
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting of AdminFeeDaoDb2sp.getRecordsByFeeType ");
            return dtoList;
        }
        /// <summary>
        /// Maps the current reader row to an ODFeeDto; the reader must expose all seven columns
        /// under these names, or the indexer throws. A null reader gives back a new DTO with
        /// nothing set.
        /// </summary>
        public ODFeeDto rsToDto(DbDataReader rs)
        {
            ODFeeDto dto = new ODFeeDto();
            if (rs != null)
            {
                // Null columns become neutral values: an empty string for text, DateTime.MinValue
                // for dates and 0 for the amount, so callers never see DBNull. Text is trimmed, so
                // a padded 'AB  ' becomes 'AB'.
                dto.setBaseJuris(rs["BASE_JUR"] == DBNull.Value ? "" : Convert.ToString(rs["BASE_JUR"]).Trim());
                dto.setAdminFeeType(rs["ADM_FEE_TYPE"] == DBNull.Value ? "" : Convert.ToString(rs["ADM_FEE_TYPE"]).Trim());
                dto.setSrvcEffDate(rs["SRVC_EFF_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["SRVC_EFF_DT"]));
                dto.setSrvcExpDate(rs["SRVC_EXP_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["SRVC_EXP_DT"]));
                dto.setAdminFeeM(rs["ADM_FEE_M"] == DBNull.Value ? 0 :Convert.ToDouble(rs["ADM_FEE_M"]));
                dto.setLastUpdTs(rs["LAST_UPD_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
                dto.setLastUpdUserId(rs["LAST_UPD_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]).Trim());
            }

            return dto;
        }
        /// <summary>
        /// Adds one fee row from the DTO; LAST_UPD_TS and LAST_UPD_USERID are stored as the DTO
        /// carries them, and nothing here fills them in.
        /// </summary>
        public void insert(ODFeeDto mcsSrvcFeeDto)
        {
            logger.debug("Entering McsSrvcFeeDaoSql.insert()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_SRVC_FEE);
                DbParameter[] dbparams = CreateDBParameter(cmd, 7);
                // index advances after each call, so the seven calls fill slots 0 to 6 in order.
                var index = 0;
                PopulateDBParameter(dbparams[index++], "ADM_FEE_M", mcsSrvcFeeDto.getAdminFeeM());
                PopulateDBParameter(dbparams[index++], "ADM_FEE_TYPE", mcsSrvcFeeDto.getAdminFeeType());
                PopulateDBParameter(dbparams[index++], "BASE_JUR", mcsSrvcFeeDto.getBaseJuris());
                PopulateDBParameter(dbparams[index++], "LAST_UPD_TS", mcsSrvcFeeDto.getLastUpdTs());
                PopulateDBParameter(dbparams[index++], "LAST_UPD_USERID", mcsSrvcFeeDto.getLastUpdUserId());
                PopulateDBParameter(dbparams[index++], "SRVC_EFF_DT", mcsSrvcFeeDto.getSrvcEffDate());
                PopulateDBParameter(dbparams[index++], "SRVC_EXP_DT", mcsSrvcFeeDto.getSrvcExpDate());
                cmd.Parameters.AddRange(dbparams);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is caught and wrapped; any other exception, such as one from a
                // null DTO, leaves the method unwrapped, though the finally block still closes the
                // connection.
                logger.fatal("Exception in McsSrvcFeeDaoSql.insert()"
                    + "-Data[" + StringUtil.InvokeMethods(mcsSrvcFeeDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsSrvcFeeDaoSql.insert():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsSrvcFeeDaoSql.insert()");
        }
        /// <summary>
        /// Removes the row whose type, jurisdiction and range dates equal the DTO's; this method
        /// reads the DTO through its properties rather than the get methods the other writers use.
        /// </summary>
        public void delete(ODFeeDto odFeeDto)
        {
            logger.debug("Entering in ODFeeDaoDb2sp.delete()");

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_FEE_RECORD);
                DbParameter[] dbparams = CreateDBParameter(cmd, 4);

                // All four values must equal the stored row exactly, including any time part of
                // the two dates, or nothing is deleted.
                PopulateDBParameter(dbparams[0], "BASE_JUR", odFeeDto.BaseJuris);
                PopulateDBParameter(dbparams[1], "ADM_FEE_TYPE", odFeeDto.AdminFeeType);
                PopulateDBParameter(dbparams[2], "SRVC_EFF_DT", odFeeDto.SrvcEffDate);
                PopulateDBParameter(dbparams[3], "SRVC_EXP_DT", odFeeDto.SrvcExpDate);

                cmd.Parameters.AddRange(dbparams);

                // The affected-row count is not read, so a key that matches no row still returns
                // normally.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {

                // Any exception is wrapped here, while insert and update wrap only DbException.
                logger.fatal("Excepton in ODFeeDaoDb2sp.delete()"
                    + "-Data[" + StringUtil.InvokeMethods(odFeeDto) + "]" + e.Message, e);
                throw new DaoException("Exception : ODFeeDaoDb2sp.delete() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of ODFeeDaoDb2sp.delete()");
        }

        /// <summary>
        /// Returns, as DTOs, the rows for a fee type and jurisdiction last updated on the same
        /// calendar day as lastUpdTs; the query has no ORDER BY, so row order is whatever the
        /// database returns.
        /// </summary>
        public List<ODFeeDto> getRecordsByFeeTypeForUpdate(string feetype, string baseJuris, DateTime lastUpdTs)
        {
            List<ODFeeDto> dtoList = new List<ODFeeDto>();
            logger.debug("Entering of AdminFeeDaoDb2sp.getRecordsByFeeTypeForUpdate() ");
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("feetype", feetype);
            inputs.Add("baseJuris", baseJuris);
            inputs.Add("lastUpdTs", lastUpdTs);
            DbCommand cmd = null;
            DbConnection conn = null;
            DbDataReader dr = null;

            try
            {
                conn = getDatabaseConnection();

                cmd = conn.CreateCommand();
                cmd.CommandText = SQL_GET_ADMIN_FEE_BY_TYPE_FOR_UPDATE;
                cmd.CommandType = CommandType.Text;

                DbParameter[] dbParams = new DbParameter[3];

                dbParams[0] = cmd.CreateParameter();
                dbParams[0].ParameterName = getParameterString("ADM_FEE_TYPE");
                dbParams[0].Value = feetype;

                dbParams[1] = cmd.CreateParameter();
                dbParams[1].ParameterName = getParameterString("BASE_JUR");
                dbParams[1].Value = baseJuris;
                dbParams[2] = cmd.CreateParameter();
                dbParams[2].ParameterName = getParameterString("LAST_UPD_TS");
                // .Date drops the time of day before StringUtil.DateTimeToString turns the value
                // into text; the query compares text, so this string must come out in the
                // mm/dd/yyyy form style 101 produces, or no rows match.
                dbParams[2].Value = StringUtil.DateTimeToString(lastUpdTs.Date);
                cmd.Parameters.AddRange(dbParams);

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // Rows are mapped one at a time with rsToDto, the same mapping
                    // getRecordsByFeeType uses.
                    dtoList.Add(rsToDto(dr));
                }
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in  AdminFeeDaoDb2sp.getRecordsByFeeTypeForUpdate-Data["
                                + StringUtil.GiveStringOfParas(inputs) + "]" + exc.Message, exc);
                throw new DaoException("SQLException : AdminFeeDaoDb2sp.getRecordsByFeeTypeForUpdate : " + exc.Message, exc);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoDb2sp.getRecordsByFeeTypeForUpdate-Data["
                            + StringUtil.GiveStringOfParas(inputs) + "]" + e.Message, e);
                throw new DaoException("Exception : AdminFeeDaoDb2sp.getRecordsByFeeTypeForUpdate : " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting of AdminFeeDaoDb2sp.getRecordsByFeeTypeForUpdate ");
            return dtoList;
        }
        /// <summary>
        /// Rewrites amount, update time and user on the row found by the DTO's type, jurisdiction
        /// and range dates; the range itself is changed only through updateSrvEffectiveDate or
        /// updateSrvExpiryDate.
        /// </summary>
        public void update(ODFeeDto odFeeDto)
        {
            logger.debug("Entering ODFeeDaoDb2sp.update()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_SRVC_FEE);
                DbParameter[] dbparams = CreateDBParameter(cmd, 7);
                var index = 0;
                PopulateDBParameter(dbparams[index++], "ADM_FEE_M", odFeeDto.getAdminFeeM());
                PopulateDBParameter(dbparams[index++], "ADM_FEE_TYPE", odFeeDto.getAdminFeeType());
                PopulateDBParameter(dbparams[index++], "BASE_JUR", odFeeDto.getBaseJuris());
                PopulateDBParameter(dbparams[index++], "LAST_UPD_TS", odFeeDto.getLastUpdTs());
                PopulateDBParameter(dbparams[index++], "LAST_UPD_USERID", odFeeDto.getLastUpdUserId());
                PopulateDBParameter(dbparams[index++], "SRVC_EFF_DT", odFeeDto.getSrvcEffDate());
                PopulateDBParameter(dbparams[index++], "SRVC_EXP_DT", odFeeDto.getSrvcExpDate());
                cmd.Parameters.AddRange(dbparams);
                // A DTO whose key matches no row updates nothing and still returns normally, since
                // the count is not read.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in ODFeeDaoDb2sp.update()"
                    + "-Data[" + StringUtil.InvokeMethods(odFeeDto) + "]" + e.Message, e);
                throw new DaoException("Exception in ODFeeDaoDb2sp.update():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting ODFeeDaoDb2sp.update()");
        }
        /// <summary>
        /// Moves the start of a row's range to newSrvcEffDt and also writes the DTO's amount and
        /// audit values. The DTO must still carry the row's current dates, since those locate it: a
        /// row keyed (E, X) with newSrvcEffDt N ends up keyed (N, X).
        /// </summary>
        public void updateSrvEffectiveDate(ODFeeDto odFeeDto, DateTime newSrvcEffDt)
        {
            logger.debug("Entering ODFeeDaoDb2sp.updateSrvEffectiveDate()");

            // Only the new date goes into this map; the DTO is logged separately through
            // StringUtil.InvokeMethods.
            Dictionary<string, Object> inputs = new Dictionary<string, object>();
            inputs.Add("newSrvcEffDt", newSrvcEffDt);

            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_SRVC_FEE_EFF_DATE);
                // Eight slots: the seven values shared with update plus the new start date.
                DbParameter[] dbparams = CreateDBParameter(cmd, 8);
                var index = 0;
                PopulateDBParameter(dbparams[index++], "ADM_FEE_M", odFeeDto.getAdminFeeM());
                PopulateDBParameter(dbparams[index++], "ADM_FEE_TYPE", odFeeDto.getAdminFeeType());
                PopulateDBParameter(dbparams[index++], "BASE_JUR", odFeeDto.getBaseJuris());
                PopulateDBParameter(dbparams[index++], "LAST_UPD_TS", odFeeDto.getLastUpdTs());
                PopulateDBParameter(dbparams[index++], "LAST_UPD_USERID", odFeeDto.getLastUpdUserId());
                // The old start date, used only in the WHERE clause to find the row.
                PopulateDBParameter(dbparams[index++], "SRVC_EFF_DT", odFeeDto.getSrvcEffDate());
                PopulateDBParameter(dbparams[index++], "SRVC_EXP_DT", odFeeDto.getSrvcExpDate());
                PopulateDBParameter(dbparams[index++], "NEW_SRVC_EFF_DT", newSrvcEffDt);

                cmd.Parameters.AddRange(dbparams);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in ODFeeDaoDb2sp.updateSrvEffectiveDate()"
                    + "-Data[" + StringUtil.InvokeMethods(odFeeDto) + "," + StringUtil.GiveStringOfParas(inputs) + "]" + e.Message, e);
                throw new DaoException("Exception in ODFeeDaoDb2sp.updateSrvEffectiveDate():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting ODFeeDaoDb2sp.updateSrvEffectiveDate()");
        }
        /// <summary>
        /// Same as updateSrvEffectiveDate for the other end of the range: a row keyed (E, X) with
        /// newSrvcExpDt Y becomes (E, Y), its amount and audit values taken from the DTO.
        /// </summary>
        public void updateSrvExpiryDate(ODFeeDto odFeeDto, DateTime newSrvcExpDt)
        {
            logger.debug("Entering ODFeeDaoDb2sp.updateSrvExpiryDate()");

            Dictionary<string, Object> inputs = new Dictionary<string, object>();
            inputs.Add("newSrvcExpDt", newSrvcExpDt);

            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_SRVC_FEE_EXP_DATE);
                DbParameter[] dbparams = CreateDBParameter(cmd, 8);
                var index = 0;
                PopulateDBParameter(dbparams[index++], "ADM_FEE_M", odFeeDto.getAdminFeeM());
                PopulateDBParameter(dbparams[index++], "ADM_FEE_TYPE", odFeeDto.getAdminFeeType());
                PopulateDBParameter(dbparams[index++], "BASE_JUR", odFeeDto.getBaseJuris());
                PopulateDBParameter(dbparams[index++], "LAST_UPD_TS", odFeeDto.getLastUpdTs());
                PopulateDBParameter(dbparams[index++], "LAST_UPD_USERID", odFeeDto.getLastUpdUserId());
                PopulateDBParameter(dbparams[index++], "SRVC_EFF_DT", odFeeDto.getSrvcEffDate());
                PopulateDBParameter(dbparams[index++], "SRVC_EXP_DT", odFeeDto.getSrvcExpDate());
                // Bound last, after the old key dates; the old SRVC_EXP_DT still finds the row
                // while this value replaces it.
                PopulateDBParameter(dbparams[index++], "NEW_SRVC_EXP_DT", newSrvcExpDt);

                cmd.Parameters.AddRange(dbparams);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in ODFeeDaoDb2sp.updateSrvExpiryDate()"
                    + "-Data[" + StringUtil.InvokeMethods(odFeeDto) + "," + StringUtil.GiveStringOfParas(inputs) + "]" + e.Message, e);
                throw new DaoException("Exception in ODFeeDaoDb2sp.updateSrvExpiryDate():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting ODFeeDaoDb2sp.updateSrvExpiryDate()");
        }

        /// <summary>
        /// Returns one page of a fee type's rows for a grid, sorted on a caller-chosen column, with
        /// an empty row placed first on page 1; pages are counted from 1.
        /// </summary>
        public DataSet getDSRecordsByFeeTypeForAdd(int pageindex, int pagesize, string sortexpression, SortDirection direction,
                string feeType, string baseJuris)
        {
            logger.debug("Entering of ODFeeDaoDb2sp.getDSRecordsByFeeTypeForAdd() ");
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("pageindex", pageindex);
            inputs.Add("pagesize", pagesize);
            inputs.Add("sortexpression", sortexpression);
            inputs.Add("direction", direction);
            inputs.Add("feeType", feeType);
            inputs.Add("baseJuris", baseJuris);
            DbCommand cmd = null;
            DbConnection conn = null;
            DataSet ds = new DataSet();
            // Any direction other than Ascending sorts descending.
            string sortDirectionString = direction == SortDirection.Ascending ? "ASC" : "DESC";
            string cmdText = "";
            // The common table expression numbers every matching row in the requested order; only
            // the ORDER BY column and direction are built into the text, while the filter values
            // stay bound parameters.
            string paging = "WITH TempEntries AS (SELECT " +
                    "ROW_NUMBER() OVER (ORDER BY " + getSafeSortExpression(sortexpression) + " " + sortDirectionString + ")Row, " +
                    " BASE_JUR, ADM_FEE_TYPE , ADM_FEE_M , SRVC_EFF_DT, SRVC_EXP_DT,LAST_UPD_TS,LAST_UPD_USERID " +
                    "FROM coo.MCS_SRVC_FEE " +
                    " WHERE (ADM_FEE_TYPE = @ADM_FEE_TYPE) "+
                    " AND BASE_JUR = @BASE_JUR " +
                    " ) ";
            try
            {
                conn = getDatabaseConnection();
                // The adapter is created from the provider factory named by getProviderName and
                // runs cmd as its select command below.
                DbDataAdapter daFees = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                cmdText = paging + cmdText;
                 // Keeps the rows whose number falls in the page: pageindex 2 with pagesize 10
                 // gives bounds (2 - 1) * 10 + 1 = 11 and 2 * 10 = 20, so rows 11 to 20 come back;
                 // pageindex 1 gives rows 1 to 10, and a page past the last row gives an empty
                 // table.
                 cmdText += " SELECT *  FROM TempEntries "
                    + " WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";
                cmd = CreateDBCommand(conn, cmdText);
                int noOfParams=2;
                int index=0;
                // Four slots: the two filter values plus PageIndex and PageSize.
                DbParameter[] dbparams = CreateDBParameter(cmd, noOfParams + 2);
                PopulateDBParameter(dbparams[index++], "ADM_FEE_TYPE", feeType);
                PopulateDBParameter(dbparams[index++], "BASE_JUR", baseJuris);
                PopulateDBParameter(dbparams[index++], "PageIndex", pageindex);
                PopulateDBParameter(dbparams[index++], "PageSize", pagesize);
                cmd.Parameters.AddRange(dbparams);
                daFees.SelectCommand = cmd;
                // Fill places the page in the first table of ds, which the blank-row step below
                // reads through Tables[0].
                daFees.Fill(ds);

                // logic to add a blank 1st row for add permit; 
                if (pageindex == 1)
                {
                    // NewRow gives a row with no values set, and InsertAt(0) puts it ahead of the
                    // data rows, so page 1 holds up to pagesize + 1 rows while later pages hold at
                    // most pagesize.
                    DataRow dr = ds.Tables[0].NewRow();
                    ds.Tables[0].Rows.InsertAt(dr, 0);
                }
            }          
            catch (DbException exc)
            {
                logger.fatal("Exception in  ODFeeDaoDb2sp.getDSRecordsByFeeTypeForAdd -Data["
                                + StringUtil.GiveStringOfParas(inputs) + "]" + exc.Message, exc);
                throw new DaoException("SQLException : ODFeeDaoDb2sp.getDSRecordsByFeeTypeForAdd : " + exc.Message, exc);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODFeeDaoDb2sp.getDSRecordsByFeeTypeForAdd -Data["
                            + StringUtil.GiveStringOfParas(inputs) + "]" + e.Message, e);
                throw new DaoException("Exception : ODFeeDaoDb2sp.getDSRecordsByFeeTypeForAdd : " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting of ODFeeDaoDb2sp.getDSRecordsByFeeTypeForAdd ");
            return ds;
        }
        /// <summary>
        /// Counts rows under the same fee type and jurisdiction filter as
        /// getDSRecordsByFeeTypeForAdd, so a caller can work out pages: 25 rows at a page size of
        /// 10 means pages 1 to 3. The blank row that method adds to page 1 is not counted.
        /// </summary>
        public int getDSRecordCountByFeeTypeForAdd(string feeType, string baseJuris)
        {
            logger.debug("Entering of ODFeeDaoDb2sp.getDSRecordCountByFeeTypeForAdd() ");
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("feeType", feeType);
            inputs.Add("baseJuris", baseJuris);

            DbCommand cmd = null;
            DbConnection conn = null;
            DbDataReader dr = null;

            int retval = 0;

            // The RecordCount alias is the name the loop below reads the result by.
            string cmdText = "SELECT COUNT (*) AS RecordCount " +
                "FROM coo.MCS_SRVC_FEE " +
                " WHERE (ADM_FEE_TYPE = @ADM_FEE_TYPE) " +
                " AND BASE_JUR = @BASE_JUR " ;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, cmdText);

                int noOfParams=2;
                int index=0;
                DbParameter[] dbparams = CreateDBParameter(cmd, noOfParams);
                PopulateDBParameter(dbparams[index++], "ADM_FEE_TYPE", feeType);
                PopulateDBParameter(dbparams[index++], "BASE_JUR", baseJuris);
                cmd.Parameters.AddRange(dbparams);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // COUNT yields one row, so this runs once; the DBNull test maps an absent
                    // value to 0.
                    retval = (dr["RecordCount"] == DBNull.Value) ?
                                    0 : Convert.ToInt32(dr["RecordCount"]);
                }
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in  ODFeeDaoDb2sp.getDSRecordCountByFeeTypeForAdd -Data["
                                + StringUtil.GiveStringOfParas(inputs) + "]" + exc.Message, exc);
                throw new DaoException("SQLException : ODFeeDaoDb2sp.getDSRecordCountByFeeTypeForAdd : " + exc.Message, exc);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODFeeDaoDb2sp.getDSRecordCountByFeeTypeForAdd -Data["
                            + StringUtil.GiveStringOfParas(inputs) + "]" + e.Message, e);
                throw new DaoException("Exception : ODFeeDaoDb2sp.getDSRecordCountByFeeTypeForAdd : " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting of ODFeeDaoDb2sp.getDSRecordCountByFeeTypeForAdd ");
            return retval;
        }
        /// <summary>
        /// Paged the same way as getDSRecordsByFeeTypeForAdd, further limited to rows whose
        /// LAST_UPD_TS falls on the day given by lastUpdTs, and with no blank row added. lastUpdTs
        /// is compared as text with the style 101 form of the timestamp, so it must be written as
        /// mm/dd/yyyy.
        /// </summary>
        public DataSet getDSRecordsByFeeTypeForUpdate(int pageindex, int pagesize, string sortexpression, SortDirection direction,
                string feeType, string baseJuris, string lastUpdTs)
        {
            logger.debug("Entering of ODFeeDaoDb2sp.getDSRecordsByFeeTypeForUpdate() ");
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("pageindex", pageindex);
            inputs.Add("pagesize", pagesize);
            inputs.Add("sortexpression", sortexpression);
            inputs.Add("direction", direction);
            inputs.Add("feeType", feeType);
            inputs.Add("baseJuris", baseJuris);
            DbCommand cmd = null;
            DbConnection conn = null;
            DataSet ds = new DataSet();
            string sortDirectionString = direction == SortDirection.Ascending ? "ASC" : "DESC";
            string cmdText = "";
            // This text stops before the closing parenthesis of the common table expression; the
            // parenthesis is added where cmdText is assembled below, so the two must change
            // together.
            string paging = "WITH TempEntries AS (SELECT " +
                    "ROW_NUMBER() OVER (ORDER BY " + getSafeSortExpression(sortexpression) + " " + sortDirectionString + ")Row, " +
                    " BASE_JUR, ADM_FEE_TYPE , ADM_FEE_M , SRVC_EFF_DT, SRVC_EXP_DT,LAST_UPD_TS,LAST_UPD_USERID " +
                    "FROM coo.MCS_SRVC_FEE " +
                    " WHERE (ADM_FEE_TYPE = @ADM_FEE_TYPE) " +
                    " AND BASE_JUR = @BASE_JUR " +
                    " AND convert(varchar, LAST_UPD_TS, 101) = @LAST_UPD_TS" ;
            try
            {
                conn = getDatabaseConnection();
                DbDataAdapter daFees = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                // Closes the common table expression begun in paging, then the page-range select
                // is appended; with pageindex 3 and pagesize 20 it keeps rows 41 to 60.
                cmdText = paging + ") ";
                cmdText += " SELECT *  FROM TempEntries "
                    + " WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";
                cmd = CreateDBCommand(conn, cmdText);
                int noOfParams = 2;
                int index = 0;
                // Five slots: two filters, the update-day string, then PageIndex and PageSize.
                DbParameter[] dbparams = CreateDBParameter(cmd, noOfParams + 3);
                PopulateDBParameter(dbparams[index++], "ADM_FEE_TYPE", feeType);
                PopulateDBParameter(dbparams[index++], "BASE_JUR", baseJuris);
                PopulateDBParameter(dbparams[index++], "LAST_UPD_TS", lastUpdTs);
                PopulateDBParameter(dbparams[index++], "PageIndex", pageindex);
                PopulateDBParameter(dbparams[index++], "PageSize", pagesize);
                cmd.Parameters.AddRange(dbparams);
                daFees.SelectCommand = cmd;
                daFees.Fill(ds);
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in  ODFeeDaoDb2sp.getDSRecordsByFeeTypeForUpdate -Data["
                                + StringUtil.GiveStringOfParas(inputs) + "]" + exc.Message, exc);
                throw new DaoException("SQLException : ODFeeDaoDb2sp.getDSRecordsByFeeTypeForUpdate : " + exc.Message, exc);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODFeeDaoDb2sp.getDSRecordsByFeeTypeForUpdate -Data["
                            + StringUtil.GiveStringOfParas(inputs) + "]" + e.Message, e);
                throw new DaoException("Exception : ODFeeDaoDb2sp.getDSRecordsByFeeTypeForUpdate : " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting of ODFeeDaoDb2sp.getDSRecordsByFeeTypeForUpdate ");
            return ds;
        }
        /// <summary>
        /// Counts rows under the same three filters as getDSRecordsByFeeTypeForUpdate, for the
        /// caller's page count; a lastUpdTs written in any form other than mm/dd/yyyy matches
        /// nothing and the count is 0.
        /// </summary>
        public int getDSRecordCountByFeeTypeForUpdate(string feeType, string baseJuris, string lastUpdTs)
		{
			logger.debug("Entering of ODFeeDaoDb2sp.getDSRecordCountByFeeTypeForUpdate() ");
			Dictionary<string,object> inputs = new Dictionary<string, object>();
            inputs.Add("feeType", feeType);
            inputs.Add("baseJuris", baseJuris);
			inputs.Add("lastUpdTs", lastUpdTs);
			DbCommand cmd = null;
			DbConnection conn = null;
			DbDataReader dr = null;

			int retval = 0;

            string cmdText = "SELECT COUNT (*) AS RecordCount " +
                "FROM coo.MCS_SRVC_FEE " +
                " WHERE (ADM_FEE_TYPE = @ADM_FEE_TYPE) " +
                " AND BASE_JUR = @BASE_JUR " +
                " AND convert(varchar, LAST_UPD_TS, 101) = @LAST_UPD_TS";
            try
			{
				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn,cmdText);

				int noOfParams=3;
				int index=0;
				DbParameter[] dbparams = CreateDBParameter(cmd, noOfParams);

                PopulateDBParameter(dbparams[index++], "ADM_FEE_TYPE", feeType);
                PopulateDBParameter(dbparams[index++], "BASE_JUR", baseJuris);
				// Bound as the caller's string unchanged, with no date conversion, unlike
				// getRecordsByFeeTypeForUpdate.
				PopulateDBParameter(dbparams[index++], "LAST_UPD_TS", lastUpdTs);

				cmd.Parameters.AddRange(dbparams);
				dr = cmd.ExecuteReader();

				while (dr.Read())
				{
					// The single COUNT row is read here; retval stays 0 only when the value is
					// DBNull.
					retval = (dr["RecordCount"]==DBNull.Value)?
									0:Convert.ToInt32(dr["RecordCount"]);
				}

			}
			catch (DbException exc)
			{
				logger.fatal("Exception in  ODFeeDaoDb2sp.getDSRecordCountByFeeTypeForUpdate -Data["
								+ StringUtil.GiveStringOfParas(inputs) + "]" + exc.Message, exc);
				throw new DaoException("SQLException : ODFeeDaoDb2sp.getDSRecordCountByFeeTypeForUpdate : " + exc.Message, exc);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in ODFeeDaoDb2sp.getDSRecordCountByFeeTypeForUpdate -Data["
							+ StringUtil.GiveStringOfParas(inputs) + "]" + e.Message, e);
				throw new DaoException("Exception : ODFeeDaoDb2sp.getDSRecordCountByFeeTypeForUpdate : " + e.Message, e);
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("Exiting of ODFeeDaoDb2sp.getDSRecordCountByFeeTypeForUpdate ");
			return retval;
		}
	}
}
