/*
 * Reads and writes rows of dbo.MCS_COMMENT_HIST through the connection, command, parameter and
 * column-reading helpers of BasicDaoSql, opening a new connection in each call and closing it
 * before returning. Single rows are addressed by the three key columns COMMENT_NBR, HIST_TS and
 * UID: insert, get, update and delete each bind named parameters to fixed SQL text, and getMaxUID
 * supplies the next UID for a comment number before an insert. The three inquiry methods build
 * their SQL at run time, appending a condition and one parameter for each optional filter that is
 * set. They return a row count, one sorted page in a DataSet, or a list joined with
 * coo.MCS_COMMENT_REL_CPARS. Caught exceptions are logged with the call's inputs and rethrown as
 * DaoException, except in commentHistForAccountInquiry, which rethrows them unchanged.
 */
using GenDataLayer;
using GenDataLayer.Dao;
using GenDataLayer.Dao.Sql;
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Dto.vo;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using System.Data;
using System.Web;



namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// Implements CommentHistDao on top of BasicDaoSql; none of its fields is reassigned in this
    /// class, so instances keep no state between calls.
    /// </summary>
    public class CommentHistDaoSql : BasicDaoSql, CommentHistDao
    {
        private static AppLogger logger = new AppLogger(typeof(CommentHistDaoSql));

        /// <summary>
        /// Yields one more than the highest UID stored for a comment number, e.g. stored UIDs 1, 2
        /// and 4 give 5; with no rows MAX is NULL, so the sum is NULL too, and getMaxUID maps that
        /// to 0.
        /// </summary>
        private string SQL_GET_MAX_UID = "SELECT MAX(UID)+1 FROM dbo.MCS_COMMENT_HIST WHERE COMMENT_NBR=@COMMENT_NBR";


        /// <summary>
        /// Column list and value list run in the same order, and these twelve names are exactly the
        /// ones insertMcsCommentHistDto binds, so a new column must be added to both lists and to
        /// the parameter count there.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMENT_HIST =
            "Insert into dbo.MCS_COMMENT_HIST\r\n" +
            "            (ACCESS_LEVEL,\r\n" +
            "             APPLICATION_TYPE,\r\n" +
            "             COMMENT_NBR,\r\n" +
            "             COMMENT_TXT,\r\n" +
            "             DEL_ALLOWED,\r\n" +
            "             HIST_TS,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             LOG_DEL,\r\n" +
            "             UID,\r\n" +
            "             WORKSTATION_ID,\r\n" +
            "             OFFICE_ID)\r\n" +
            "            values\r\n" +
            "            (@ACCESS_LEVEL,\r\n" +
            "             @APPLICATION_TYPE,\r\n" +
            "             @COMMENT_NBR,\r\n" +
            "             @COMMENT_TXT,\r\n" +
            "             @DEL_ALLOWED,\r\n" +
            "             @HIST_TS,\r\n" +
            "             @LAST_UPD_TS,\r\n" +
            "             @LAST_UPD_USERID,\r\n" +
            "             @LOG_DEL,\r\n" +
            "             @UID,\r\n" +
            "             @WORKSTATION_ID,\r\n" +
            "             @OFFICE_ID)";

        /// <summary>
        /// Filters on all three key columns; getMcsCommentHistDto maps only the first row this
        /// returns.
        /// </summary>
        private static string SQL_GET_MCS_COMMENT_HIST = "Select * from dbo.MCS_COMMENT_HIST\r\n" +
            "            where COMMENT_NBR = @COMMENT_NBR\r\n" +
            "              and HIST_TS = @HIST_TS\r\n" +
            "              and UID = @UID";

        /// <summary>
        /// The key columns COMMENT_NBR, HIST_TS and UID appear only in the WHERE clause, so an
        /// update can never move a row to another key; the nine other columns are all overwritten
        /// from the DTO.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMENT_HIST =
            "Update dbo.MCS_COMMENT_HIST\r\n" +
            "            set ACCESS_LEVEL = @ACCESS_LEVEL,\r\n" +
            "                APPLICATION_TYPE = @APPLICATION_TYPE,\r\n" +
            "                COMMENT_TXT = @COMMENT_TXT,\r\n" +
            "                DEL_ALLOWED = @DEL_ALLOWED,\r\n" +
            "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
            "                LOG_DEL = @LOG_DEL,\r\n" +
            "                WORKSTATION_ID = @WORKSTATION_ID,\r\n" +
            "                OFFICE_ID=@OFFICE_ID\r\n" +
            "            where COMMENT_NBR = @COMMENT_NBR\r\n" +
            "              and HIST_TS = @HIST_TS\r\n" +
            "              and UID = @UID\r\n";

        /// <summary>
        /// Deletes by the full key; when no row matches, nothing is removed and ExecuteNonQuery
        /// raises no error.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMENT_HIST = "Delete from dbo.MCS_COMMENT_HIST\r\n" +
            "            where COMMENT_NBR = @COMMENT_NBR\r\n" +
            "              and HIST_TS = @HIST_TS\r\n" +
            "              and UID = @UID";


        public CommentHistDaoSql()
        {
        }


        /// <summary>
        /// Inserts one history row from the DTO on a fresh connection; the statement does not
        /// compute UID, so the caller must set it beforehand, for instance from getMaxUID for the
        /// same comment number.
        /// </summary>
        public void insertMcsCommentHistDto(CommentHistDto mcsCommentHistDto)
        {
            logger.debug("Entering McsCommentHistDaoSql.insertMcsCommentHistDto()");
            DbConnection connection = null;
            DbCommand selectCommand = null;
            try
            {
                connection = this.getDatabaseConnection();
                selectCommand = this.CreateDBCommand(connection, SQL_INSERT_MCS_COMMENT_HIST);

                // The slot count must equal the twelve PopulateDBParameter calls below, because
                // the whole array is added to the command.
                DbParameter[] parameters = this.CreateDBParameter(selectCommand, 12);

                int index = 0;
                this.PopulateDBParameter(parameters[index++], "ACCESS_LEVEL", mcsCommentHistDto.getAcessLevel());
                this.PopulateDBParameter(parameters[index++], "APPLICATION_TYPE", mcsCommentHistDto.getApplicationType());
                this.PopulateDBParameter(parameters[index++], "COMMENT_NBR", mcsCommentHistDto.getCommentNbr());
                this.PopulateDBParameter(parameters[index++], "COMMENT_TXT", mcsCommentHistDto.getCommentTxt());
                this.PopulateDBParameter(parameters[index++], "DEL_ALLOWED", mcsCommentHistDto.getDelAllowed());
                this.PopulateDBParameter(parameters[index++], "HIST_TS", mcsCommentHistDto.getHistTs());
                this.PopulateDBParameter(parameters[index++], "LAST_UPD_TS", mcsCommentHistDto.getLastUpdTs());
                this.PopulateDBParameter(parameters[index++], "LAST_UPD_USERID", mcsCommentHistDto.getLastUpdUserid());
                this.PopulateDBParameter(parameters[index++], "LOG_DEL", mcsCommentHistDto.getLogDel());
                this.PopulateDBParameter(parameters[index++], "UID", mcsCommentHistDto.getUid());
                this.PopulateDBParameter(parameters[index++], "WORKSTATION_ID", mcsCommentHistDto.getWorkstationId());
                this.PopulateDBParameter(parameters[index++], "OFFICE_ID", mcsCommentHistDto.OfficeId);

                // Parameters are attached only after all values are set, then the insert runs
                // once.
                selectCommand.Parameters.AddRange(parameters);
                selectCommand.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The DTO's contents, rendered by StringUtil.InvokeMethods, go into the log with
                // the error, and the error is wrapped in DaoException; only DbException is caught
                // here, so other exceptions leave unwrapped after the finally block runs.
                logger.fatal("Exception in McsCommentHistDaoSql.insertMcsCommentHistDto()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(mcsCommentHistDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentHistDaoSql.insertMcsCommentHistDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure: the command is disposed first, then the
                // connection is closed.
                if (selectCommand != null)
                    selectCommand.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsCommentHistDaoSql.insertMcsCommentHistDto()");
        }


        /// <summary>
        /// Returns the row with the given key as a CommentHistDto, or null when no row matches; the
        /// dictionary built first only feeds the error log.
        /// </summary>
        public CommentHistDto getMcsCommentHistDto(int commentNbr, DateTime histTs, int uid)
        {
            logger.debug("Entering McsCommentHistDaoSql.getMcsCommentHistDto()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("commentNbr", commentNbr);
            data.Add("histTs", histTs);
            data.Add("uid", uid);

            CommentHistDto mcsCommentHistDto = null;
            DbConnection connection = null;
            DbCommand selectCommand = null;
            DbDataReader dataReader = null;
            try
            {

                connection = this.getDatabaseConnection();
                selectCommand = this.CreateDBCommand(connection, SQL_GET_MCS_COMMENT_HIST);

                // Three slots, one for each key column in the WHERE clause.
                DbParameter[] parameters = this.CreateDBParameter(selectCommand, 3);
                int index = 0;
                this.PopulateDBParameter(parameters[index++], "COMMENT_NBR", commentNbr);
                this.PopulateDBParameter(parameters[index++], "HIST_TS", histTs);
                this.PopulateDBParameter(parameters[index++], "UID", uid);
                selectCommand.Parameters.AddRange(parameters);

                dataReader = selectCommand.ExecuteReader();
                // Only the first row is read, since all three key columns are fixed by the query;
                // with no row, the method returns the initial null.
                if (dataReader.Read())
                {
                    mcsCommentHistDto = rsToDto(dataReader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsCommentHistDaoSql.getMcsCommentHistDto()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentHistDaoSql.getMcsCommentHistDto():" + e.Message, e);
            }
            finally
            {
                if (selectCommand != null)
                    selectCommand.Dispose();
                // The reader is closed before the connection, on both the success and the failure
                // path.
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsCommentHistDaoSql.getMcsCommentHistDto()");
            return mcsCommentHistDto;
        }


        /// <summary>
        /// Overwrites the nine non-key columns of the row matched by the DTO's COMMENT_NBR, HIST_TS
        /// and UID; if no row matches, nothing changes and no error is raised.
        /// </summary>
        public void updateMcsCommentHistDto(CommentHistDto mcsCommentHistDto)
        {
            logger.debug("Entering McsCommentHistDaoSql.updateMcsCommentHistDto()");
            DbConnection connection = null;
            DbCommand selectCommand = null;
            try
            {

                connection = this.getDatabaseConnection();
                selectCommand = this.CreateDBCommand(connection, SQL_UPDATE_MCS_COMMENT_HIST);

                // Twelve slots: the nine columns in the SET clause, OFFICE_ID included, plus the
                // three key columns of the WHERE clause.
                DbParameter[] parameters = this.CreateDBParameter(selectCommand, 12);

                int index = 0;
                this.PopulateDBParameter(parameters[index++], "ACCESS_LEVEL", mcsCommentHistDto.getAcessLevel());
                this.PopulateDBParameter(parameters[index++], "APPLICATION_TYPE", mcsCommentHistDto.getApplicationType());
                this.PopulateDBParameter(parameters[index++], "COMMENT_TXT", mcsCommentHistDto.getCommentTxt());
                this.PopulateDBParameter(parameters[index++], "DEL_ALLOWED", mcsCommentHistDto.getDelAllowed());
                this.PopulateDBParameter(parameters[index++], "LAST_UPD_TS", mcsCommentHistDto.getLastUpdTs());
                this.PopulateDBParameter(parameters[index++], "LAST_UPD_USERID", mcsCommentHistDto.getLastUpdUserid());
                this.PopulateDBParameter(parameters[index++], "LOG_DEL", mcsCommentHistDto.getLogDel());
                this.PopulateDBParameter(parameters[index++], "WORKSTATION_ID", mcsCommentHistDto.getWorkstationId());
                //Identity
                this.PopulateDBParameter(parameters[index++], "COMMENT_NBR", mcsCommentHistDto.getCommentNbr());
                this.PopulateDBParameter(parameters[index++], "HIST_TS", mcsCommentHistDto.getHistTs());
                this.PopulateDBParameter(parameters[index++], "UID", mcsCommentHistDto.getUid());
                this.PopulateDBParameter(parameters[index++], "OFFICE_ID", mcsCommentHistDto.OfficeId);

                selectCommand.Parameters.AddRange(parameters);
                selectCommand.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Logs the DTO's contents with the error and wraps the DbException in
                // DaoException, as the insert does.
                logger.fatal("Exception in McsCommentHistDaoSql.updateMcsCommentHistDto()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(mcsCommentHistDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentHistDaoSql.updateMcsCommentHistDto():" + e.Message, e);
            }
            finally
            {
                if (selectCommand != null)
                    selectCommand.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsCommentHistDaoSql.updateMcsCommentHistDto()");
        }


        /// <summary>
        /// Removes the row with the given key; the dictionary holds the inputs only for the error
        /// message.
        /// </summary>
        public void deleteMcsCommentHistDto(int commentNbr, DateTime histTs, int uid)
        {
            logger.debug("Entering McsCommentHistDaoSql.deleteMcsCommentHistDto()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("commentNbr", commentNbr);
            data.Add("histTs", histTs);
            data.Add("uid", uid);

            DbConnection connection = null;
            DbCommand selectCommand = null;

            try
            {

                connection = this.getDatabaseConnection();
                selectCommand = this.CreateDBCommand(connection, SQL_DELETE_MCS_COMMENT_HIST);

                // Three slots, one per key column, bound in the order the WHERE clause names them.
                DbParameter[] parameters = this.CreateDBParameter(selectCommand, 3);
                int index = 0;
                this.PopulateDBParameter(parameters[index++], "COMMENT_NBR", commentNbr);
                this.PopulateDBParameter(parameters[index++], "HIST_TS", histTs);
                this.PopulateDBParameter(parameters[index++], "UID", uid);
                selectCommand.Parameters.AddRange(parameters);

                selectCommand.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsCommentHistDaoSql.deleteMcsCommentHistDto()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(data) + "]:" + e.Message);
                throw new DaoException("Exception in McsCommentHistDaoSql.deleteMcsCommentHistDto():" + e.Message, e);
            }
            finally
            {
                if (selectCommand != null)
                    selectCommand.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsCommentHistDaoSql.deleteMcsCommentHistDto()");
        }




        /// <summary>
        /// Copies the reader's current row into a new CommentHistDto; the caller must already have
        /// called Read() and got true. Returns null only when the reader itself is null.
        /// </summary>
        private CommentHistDto rsToDto(DbDataReader dr)
        {
            CommentHistDto mcsCommentHistDto = null;

            if (dr != null)
            {
                mcsCommentHistDto = new CommentHistDto();
                // Each getter reads its column by name, so the SELECT * in
                // SQL_GET_MCS_COMMENT_HIST must return all twelve of these columns.
                mcsCommentHistDto.setAcessLevel(this.getStringValue(dr, "ACCESS_LEVEL"));
                mcsCommentHistDto.setApplicationType(this.getStringValue(dr, "APPLICATION_TYPE"));
                mcsCommentHistDto.setCommentNbr(this.getIntValue(dr, "COMMENT_NBR"));
                mcsCommentHistDto.setCommentTxt(this.getStringValue(dr, "COMMENT_TXT"));
                mcsCommentHistDto.setDelAllowed(this.getStringValue(dr, "DEL_ALLOWED"));
                mcsCommentHistDto.setHistTs(this.getDateTimeValue(dr, "HIST_TS"));
                mcsCommentHistDto.setLastUpdTs(this.getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsCommentHistDto.setLastUpdUserid(this.getStringValue(dr, "LAST_UPD_USERID"));
                mcsCommentHistDto.setLogDel(this.getStringValue(dr, "LOG_DEL"));
                mcsCommentHistDto.setUid(this.getIntValue(dr, "UID"));
                mcsCommentHistDto.setWorkstationId(this.getStringValue(dr, "WORKSTATION_ID"));
                mcsCommentHistDto.OfficeId = this.getStringValue(dr, "OFFICE_ID");
            }
            return mcsCommentHistDto;
        }

        /// <summary>
        /// Returns the next UID for a comment number, MAX(UID)+1, or 0 when that number has no
        /// history rows yet; the result is read at the time of the call, so it reflects only rows
        /// already committed or visible to this connection.
        /// </summary>
        public int getMaxUID(int commentNbr)
        {
            logger.debug("Entering McsCommentDaoSql.getMaxUID()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("commentNbr", commentNbr);

            int MaxUID = 0;
            DbConnection connection = null;
            DbCommand selectCommand = null;
            try
            {
                connection = this.getDatabaseConnection();
                selectCommand = CreateDBCommand(connection, SQL_GET_MAX_UID);
                DbParameter[] parameters = this.CreateDBParameter(selectCommand, 1);
                PopulateDBParameter(parameters[0], "COMMENT_NBR", commentNbr);

                selectCommand.Parameters.AddRange(parameters);
                // A DBNull scalar means no rows matched; Convert.ToInt32 on DBNull throws
                // InvalidCastException, so that case is turned into 0 before any conversion.
                MaxUID = selectCommand.ExecuteScalar() == System.DBNull.Value ? 0 : Convert.ToInt32(selectCommand.ExecuteScalar());
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsCommentDaoSql.getMaxUID()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new DaoException("Exception in McsCommentDaoSql.getMaxUID():" + ex.Message, ex);
            }
            finally
            {
                if (selectCommand != null)
                    selectCommand.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsCommentDaoSql.getMaxUID()");
            return MaxUID;
        }


        /// <summary>
        /// Counts the history rows of one comment number that pass the optional date cutoff and
        /// access-level filter, using the same WHERE conditions as getDsCommentHistForInquiry so a
        /// pager can size its pages. Only commentNbr, permitDate and accessLevels shape the query;
        /// the remaining arguments appear only in the error log.
        /// </summary>
        public int getCommentHistDtosCountForInquiry(int commentNbr, int permitno, string permitStatus, int usdot, string plateNo, string permitDate, string clerkName, string issuedTo, string[] accessLevels)
        {
            logger.debug("Entering in McsCommentHistDaoSql.getCommentHistDtosCountForInquiry()");
            DbConnection dbConnection = null;
            DbCommand selectCommand = null;
            DbDataReader dataReader = null;
            int rowcount = 0;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("CommentNbr", commentNbr);
            data.Add("permitno", permitno);
            data.Add("permitStatus", permitStatus);
            data.Add("usdot", usdot);
            data.Add("plateNo", plateNo);
            data.Add("permitDate", permitDate);
            data.Add("clerkName", clerkName);
            data.Add("issuedTo", issuedTo);
            // The base condition always names @COMMENT_NBR, which is why size starts at 1.
            string SQL_QUERY = "SELECT COUNT (*) AS RecordCount FROM dbo.MCS_COMMENT_HIST H WHERE " +
                "\r\n        H.COMMENT_NBR=@COMMENT_NBR";
            string SQL_GET_COMMENT_TYPES = "";

            try
            {
                dbConnection = this.getDatabaseConnection();
                int size = 1;
                // An empty permitDate means no cutoff; any other value adds an upper bound on
                // HIST_TS and one more parameter slot.
                if (permitDate != "")
                {
                    SQL_QUERY += " AND H.HIST_TS <= @HIST_TS";
                    size++;
                }

                // accessLevels must not be null, since its Length is read; the text from
                // addQueryArray is appended to the WHERE clause and size is not raised for it.
                if (accessLevels.Length > 0)
                {
                    SQL_QUERY += this.addQueryArray(" AND H.ACCESS_LEVEL", accessLevels);
                }
                SQL_GET_COMMENT_TYPES = SQL_QUERY;
                selectCommand = CreateDBCommand(dbConnection, SQL_GET_COMMENT_TYPES);
                // size counts the parameters the query text names, keeping the array in step with
                // the populate calls below.
                DbParameter[] parameters = this.CreateDBParameter(selectCommand, size);
                int index = 0;
                if (commentNbr >= 0)
                {
                    PopulateDBParameter(parameters[index], "COMMENT_NBR", commentNbr);
                    index++;
                }
                if (permitDate != "")
                {
                    // Convert.ToDateTime parses with the current culture; a string it can't parse
                    // throws FormatException, which the catch below wraps in DaoException.
                    PopulateDBParameter(parameters[index++], "HIST_TS", Convert.ToDateTime(permitDate));
                }
                selectCommand.Parameters.AddRange(parameters);
                dataReader = selectCommand.ExecuteReader();
                // COUNT(*) always yields exactly one row, so this loop runs once; a DBNull count
                // is read as 0.
                while (dataReader.Read())
                {
                    rowcount = dataReader["RecordCount"] == System.DBNull.Value ? 0 : Convert.ToInt32(dataReader["RecordCount"]);
                }
            }
            catch (Exception e)
            {
                // Any exception, not only DbException, is logged here with the inputs and wrapped,
                // which also covers a failed permitDate parse.
                logger.fatal("Exception in McsCommentHistDaoSql.getCommentHistDtosCountForInquiry() -Data[" +
                    GenUtil.Util.StringUtil.GiveStringOfParas(data) + "] Exception : " + e.Message, e);
                throw new DaoException("Exception : McsCommentHistDaoSql.getCommentHistDtosCountForInquiry() : " + e.Message, e);
            }
            finally
            {
                // Closes the connection only when one was obtained and is not already closed.
                if (dbConnection != null && dbConnection.State != System.Data.ConnectionState.Closed)
                    dbConnection.Close();
            }
            return rowcount;
        }

        /// <summary>
        /// Returns one page of a comment number's history rows in a DataSet, sorted by a
        /// caller-chosen column and filtered exactly as getCommentHistDtosCountForInquiry filters.
        /// Rows are numbered with ROW_NUMBER inside a CTE and only the requested page is selected,
        /// so the database returns just that page.
        /// </summary>
        public DataSet getDsCommentHistForInquiry(int commentNbr,
            int permitno, string permitStatus, int usdot, string plateNo, string permitDate,
            string clerkName, string issuedTo, String sortexpression, SortDirection direction,
            int pagesize, int pageindex, string[] accessLevels)
        {
            logger.debug("Entering in McsCommentHistDaoSql.getDsCommentHistForInquiry()");
            DbConnection dbConnection = null;
            DbCommand selectCommand = null;
            DataSet ds = new DataSet();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("commentNbr", commentNbr);
            data.Add("permitno", permitno);
            data.Add("permitStatus", permitStatus);
            data.Add("usdot", usdot);
            data.Add("plateNo", plateNo);
            data.Add("permitDate", permitDate);
            data.Add("clerkName", clerkName);
            data.Add("issuedTo", issuedTo);
            data.Add("sortexpression", sortexpression);
            data.Add("direction", direction);
            data.Add("pageindex", pageindex);
            data.Add("pagesize", pagesize);
            // Any direction other than Ascending yields DESC; the keyword is spliced into the
            // ORDER BY text.
            string Direction = direction == SortDirection.Ascending ? "ASC" : "DESC";
            // The sort column is concatenated into SQL rather than bound, so it is accepted only
            // when it is a plain identifier or one dotted pair such as H.LAST_UPD_TS; null or
            // anything else falls back to HIST_TS.
            if (sortexpression == null || !Regex.IsMatch(sortexpression, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
                sortexpression = "HIST_TS";
            // When StringUtil.equalsIgnoreCaseOr matches the column against HIST_TS, it gets the
            // table alias, giving H.HIST_TS in the ORDER BY.
            if (GenUtil.Util.StringUtil.equalsIgnoreCaseOr(sortexpression, "HIST_TS"))
                sortexpression = "H." + sortexpression;

            string SQL_QUERY = "";
            // The CTE numbers the filtered rows as Row in sort order and maps DEL_ALLOWED to 'N'
            // for a single space, NULL or 'N', and to 'Y' for 'Y'; any other value has no CASE
            // branch and comes out NULL. APPLICATION_TYPE and LAST_UPD_USERID are upper-cased.
            string Select_Query = "WITH TempEntries AS\r\n" +
                "                (SELECT ROW_NUMBER() OVER (ORDER BY " + sortexpression + " " + Direction + ")Row, " +
                "H.COMMENT_TXT AS COMMENT_TXT,UPPER(H.APPLICATION_TYPE) AS APPLICATION_TYPE," +
                "\r\n                (CASE \r\n         WHEN UPPER(H.DEL_ALLOWED)=' ' THEN 'N'\r\n" +
                "         WHEN UPPER(H.DEL_ALLOWED)IS NULL THEN 'N'\r\n         WHEN UPPER(H.DEL_ALLOWED)='N' THEN 'N'\r\n" +
                "         WHEN UPPER(H.DEL_ALLOWED)='Y' THEN 'Y' \r\n         END) AS DEL_ALLOWED,H.LOG_DEL" +
                "\r\n        ,H.ACCESS_LEVEL,H.LAST_UPD_TS,UPPER(H.LAST_UPD_USERID) AS LAST_UPD_USERID";

            // The WHERE clause is kept apart from the select list so filters can be appended
            // before the CTE is closed with its parenthesis.
            string Select_From_Query = " FROM dbo.MCS_COMMENT_HIST H WHERE\r\n        H.COMMENT_NBR=@COMMENT_NBR";

            try
            {
                dbConnection = this.getDatabaseConnection();
                // The adapter comes from the factory for ProviderName, the same provider setting
                // the base class uses.
                DbDataAdapter adapter = DbProviderFactories.GetFactory(ProviderName).CreateDataAdapter();
                int size = 1;
                if (permitDate != "")
                {
                    Select_From_Query += " AND H.HIST_TS <= @HIST_TS";
                    size++;
                }
                if (accessLevels.Length > 0)
                {
                    Select_From_Query += this.addQueryArray(" AND H.ACCESS_LEVEL", accessLevels);
                }
                // The CTE is closed only after every optional condition has been appended to its
                // WHERE clause.
                SQL_QUERY = Select_Query + Select_From_Query + ")";

                // Pages count from 1: pageindex 3 with pagesize 10 selects Row 21 through 30, and
                // pageindex 0 asks for Row -9 through 0, which matches nothing.
                SQL_QUERY += " SELECT *  FROM TempEntries "
                              + " WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";
                selectCommand = CreateDBCommand(dbConnection, SQL_QUERY);
                // Two more slots for @PageIndex and @PageSize, which are always bound last.
                size += 2;
                DbParameter[] parameters = this.CreateDBParameter(selectCommand, size);
                int index = 0;
                if (commentNbr >= 0)
                {
                    PopulateDBParameter(parameters[index++], "COMMENT_NBR", commentNbr);
                }
                if (permitDate != "")
                {
                    PopulateDBParameter(parameters[index++], "HIST_TS", Convert.ToDateTime(permitDate));
                }
                PopulateDBParameter(parameters[index++], "PageIndex", pageindex);
                PopulateDBParameter(parameters[index++], "PageSize", pagesize);
                selectCommand.Parameters.AddRange(parameters);
                adapter.SelectCommand = selectCommand;
                // Fill runs the query and loads the selected page into the DataSet returned below.
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in McsCommentHistDaoSql.getDsCommentHistForInquiry()-Data[" +
                    GenUtil.Util.StringUtil.GiveStringOfParas(data) + "] : " + e.Message, e);
                throw new DaoException("Exception : McsCommentHistDaoSql.getDsCommentHistForInquiry() : " + e.Message, e);
            }
            finally
            {
                if (dbConnection != null && dbConnection.State != System.Data.ConnectionState.Closed)
                    dbConnection.Close();
            }
            logger.debug("Ending in McsCommentHistDaoSql.getDsCommentHistForInquiry() ");
            return ds;
        }


        /// <summary>
        /// Base query for the account inquiry: each history row joined to its rows in
        /// coo.MCS_COMMENT_REL_CPARS for one account. commentHistForAccountInquiry appends its
        /// filters to this ON clause, and for an inner join they narrow the result just as WHERE
        /// conditions would.
        /// </summary>
        private string SQL_GET_COMMENT_HIST =
            "SELECT H.*, P.COMMENT_TYPE FROM dbo.MCS_COMMENT_HIST H INNER JOIN coo.MCS_COMMENT_REL_CPARS P\r\n" +
            "        ON H.COMMENT_NBR=P.COMMENT_NBR AND P.ACCOUNT_NBR=@ACCOUNT_NBR";

        /// <summary>
        /// Lists comment history for one account, narrowed by each optional filter that is set. A
        /// filter is off when permitYear or permitMm is 0 or less, seqNbr or supNbr is below 0,
        /// VehId is 0, permitNbr is empty, permitCD or commentType is blank after trimming, or
        /// histTs is DateTime.MinValue. permitCD and commentType must not be null, since Trim is
        /// called on them. A history row matched by several link rows appears once per link.
        /// </summary>
        public List<CommentDtoVO> commentHistForAccountInquiry(int accountNbr, int permitYear, int seqNbr, int supNbr,
            string permitNbr, string permitCD, int VehId, string commentType, DateTime histTs, short permitMm)
        {
            List<CommentDtoVO> commentAccounts = new List<CommentDtoVO>();
            CommentDtoVO comment = null;
            DbCommand dbCommand = null;
            DbConnection connection = null;
            DbDataReader reader = null;
            // Numbers the results from 1 in read order; the value is stored in TempRowIndex.
            int rowIndex = 1;
            try
            {
                connection = getDatabaseConnection();
                // ACCOUNT_NBR is always bound, so size starts at 1, and each filter below adds its
                // condition and one slot.
                int size = 1;
                string query = SQL_GET_COMMENT_HIST;
                if (permitYear > 0)
                {
                    query = query + " AND P.PERMIT_CCYY=@PERMIT_CCYY";
                    size++;
                }

                if (seqNbr > -1)
                {
                    query = query + " AND P.SEQ_NBR=@SEQ_NBR";
                    size++;
                }
                if (supNbr > -1)
                {
                    query = query + " AND P.SUP_NBR=@SUP_NBR";
                    size++;
                }
                if (permitNbr != "")
                {
                    query = query + " AND P.PERMIT_NBR=@PERMIT_NBR";
                    size++;
                }
                if (permitCD.Trim() != "")
                {
                    query = query + " AND P.PERMIT_CD=@PERMIT_CD";
                    size++;
                }
                if (VehId != 0)
                {
                    query = query + " AND P.VEH_ID=@VEH_ID";
                    size++;
                }
                if (commentType.Trim() != "")
                {
                    query = query + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    size++;
                }
                if (histTs != DateTime.MinValue)
                {
                    query = query + " AND H.HIST_TS <= @HIST_TS";
                    size++;
                }
                if (permitMm > 0)
                {
                    query = query + " AND P.PERMIT_MM = @PERMIT_MM";
                    size++;
                }
                dbCommand = CreateDBCommand(connection, query);

                // The populate calls below test the same conditions in the same order as the steps
                // that built the query, so each value lands in its own slot and every slot is
                // filled; a change to one sequence needs the same change to the other.
                DbParameter[] parms = CreateDBParameter(dbCommand, size);
                int index = 0;
                PopulateDBParameter(parms[index++], "ACCOUNT_NBR", accountNbr);
                if (permitYear > 0)
                {
                    PopulateDBParameter(parms[index++], "PERMIT_CCYY", permitYear);
                }
                if (seqNbr > -1)
                {
                    PopulateDBParameter(parms[index++], "SEQ_NBR", seqNbr);
                }
                if (supNbr > -1)
                {
                    PopulateDBParameter(parms[index++], "SUP_NBR", supNbr);
                }
                if (permitNbr != "")
                {
                    PopulateDBParameter(parms[index++], "PERMIT_NBR", permitNbr);
                }
                if (permitCD.Trim() != "")
                {
                    PopulateDBParameter(parms[index++], "PERMIT_CD", permitCD);
                }
                if (VehId != 0)
                {
                    PopulateDBParameter(parms[index++], "VEH_ID", VehId);
                }
                if (commentType.Trim() != "")
                {
                    // commentType is bound trimmed, while permitCD above is bound as passed even
                    // though its test used the trimmed value.
                    PopulateDBParameter(parms[index++], "COMMENT_TYPE", commentType.Trim());
                }
                if (histTs != DateTime.MinValue)
                {
                    PopulateDBParameter(parms[index++], "HIST_TS", histTs);
                }
                if (permitMm > 0)
                {
                    PopulateDBParameter(parms[index++], "PERMIT_MM", permitMm);
                }
                dbCommand.Parameters.AddRange(parms);

                reader = dbCommand.ExecuteReader();

                // Each joined row becomes one CommentDtoVO; UID, HIST_TS and ACCESS_LEVEL come
                // back from H.* but are not copied into it.
                while (reader.Read())
                {
                    if (reader != null)
                    {
                        comment = new CommentDtoVO();
                        comment.ApplicationType = getStringValue(reader, "APPLICATION_TYPE");
                        comment.CommentNbr = getIntValue(reader, "COMMENT_NBR");
                        comment.CommentTxt = getStringValue(reader, "COMMENT_TXT");
                        comment.DelAllowed = getStringValue(reader, "DEL_ALLOWED");
                        comment.LastUpdTs = getDateTimeValue(reader, "LAST_UPD_TS");
                        comment.LastUpdUserid = getStringValue(reader, "LAST_UPD_USERID");
                        comment.CommentType = getStringValue(reader, "COMMENT_TYPE");
                        comment.LogDel = getStringValue(reader, "LOG_DEL");
                        comment.WorkstationId = getStringValue(reader, "WORKSTATION_ID");
                        comment.OfficeId = getStringValue(reader, "OFFICE_ID");
                        comment.TempRowIndex = rowIndex;
                        commentAccounts.Add(comment);
                        rowIndex++;
                    }//if (reader != null) ends
                }//end of while
            }//try ends
            catch (Exception e)
            {
                // Rethrows without logging and without wrapping in DaoException, unlike the other
                // methods here.
                throw e;
            }
            finally
            {
                // Runs on both paths: the command is disposed, then the reader and the connection
                // are closed.
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            return commentAccounts;
        }
    }
}
