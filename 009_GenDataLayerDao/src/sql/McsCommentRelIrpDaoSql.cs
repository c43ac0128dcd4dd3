/*
 * Reads and writes rows of dbo.MCS_COMMENT_REL_IRP, which links a comment number to an account,
 * fleet, expiry year and month, supplement, vehicle and weight group, and answers whether
 * outstanding vehicle documents exist for such a key. Each public method opens its own connection
 * through getDatabaseConnection, builds a parameterised command, runs it and closes the command,
 * reader and connection in a finally block, so no connection is shared between calls. The two list
 * queries join MCS_COMMENT to the link table and add one AND filter per supplied argument. Readers
 * are mapped to DTOs or CommentDtoVO objects column by column.
 */
using GenUtil.Dto;
using GenUtil.Dto.vo;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace GenDataLayer.Dao.Sql
{
	/// <summary>
	/// Data access object for the comment link table. Connection, command and parameter plumbing
	/// comes from BasicDaoSql, and the operations fulfil the McsCommentRelIrpDao contract. The
	/// class holds no per-instance state, so all calls are independent.
	/// </summary>
	public class McsCommentRelIrpDaoSql: BasicDaoSql, McsCommentRelIrpDao
	{
        /// <summary>
        /// Shared static logger. Every method writes entry and exit lines at debug level and
        /// database failures at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsCommentRelIrpDaoSql));

        /// <summary>
        /// Column list and value list are in the same order, and each @ name must match a name
        /// passed to PopulateDBParameter in insertMcsCommentRelIrpDto, which supplies exactly 13
        /// values.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMENT_REL_IRP = "Insert into dbo.MCS_COMMENT_REL_IRP\r\n            (ACCOUNT_NBR,\r\n             APPLICATION_TYPE,\r\n             COMMENT_EXP_DT,\r\n             COMMENT_NBR,\r\n             COMMENT_TYPE,\r\n             FL_EXP_CCYY,\r\n             FL_EXP_MM,\r\n             FL_NBR,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             SUP_NBR,\r\n             VEH_ID,\r\n             WGT_GROUP_NBR)\r\n            values\r\n            (@ACCOUNT_NBR,\r\n             @APPLICATION_TYPE,\r\n             @COMMENT_EXP_DT,\r\n             @COMMENT_NBR,\r\n             @COMMENT_TYPE,\r\n             @FL_EXP_CCYY,\r\n             @FL_EXP_MM,\r\n             @FL_NBR,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @SUP_NBR,\r\n             @VEH_ID,\r\n             @WGT_GROUP_NBR)";

        /// <summary>
        /// Selects by COMMENT_NBR alone, so every link row for one comment matches;
        /// getMcsCommentRelIrpDto keeps only the first row returned.
        /// </summary>
        private static string SQL_GET_MCS_COMMENT_REL_IRP = "Select * from dbo.MCS_COMMENT_REL_IRP\r\n            where COMMENT_NBR = @COMMENT_NBR";

        /// <summary>
        /// Overwrites every column except the key COMMENT_NBR, so the DTO passed in must carry
        /// current values for all twelve other fields, not only the changed ones.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMENT_REL_IRP = "Update dbo.MCS_COMMENT_REL_IRP\r\n            set ACCOUNT_NBR = @ACCOUNT_NBR,\r\n                APPLICATION_TYPE = @APPLICATION_TYPE,\r\n                COMMENT_EXP_DT = @COMMENT_EXP_DT,\r\n                COMMENT_TYPE = @COMMENT_TYPE,\r\n                FL_EXP_CCYY = @FL_EXP_CCYY,\r\n                FL_EXP_MM = @FL_EXP_MM,\r\n                FL_NBR = @FL_NBR,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                SUP_NBR = @SUP_NBR,\r\n                VEH_ID = @VEH_ID,\r\n                WGT_GROUP_NBR = @WGT_GROUP_NBR\r\n            where COMMENT_NBR = @COMMENT_NBR";

        /// <summary>
        /// Deletes every link row carrying the given COMMENT_NBR, however many there are.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMENT_REL_IRP = "Delete from dbo.MCS_COMMENT_REL_IRP\r\n            where COMMENT_NBR = @COMMENT_NBR";
        /// <summary>
        /// Base text for getCommentDtosForIRP. It keeps only comments whose LOG_DEL is 'N' and ends
        /// inside the join condition, so the filters appended by the caller begin with AND and
        /// attach to the ON clause.
        /// </summary>
        private static string SQL_GET_COMMON_COMMENT_LIST = "SELECT  C.*,P.COMMENT_TYPE FROM dbo.MCS_COMMENT C INNER JOIN\r\n        dbo.MCS_COMMENT_REL_IRP P ON C.COMMENT_NBR = P.COMMENT_NBR AND C.LOG_DEL = 'N' ";
        /// <summary>
        /// Base text for getCommentDtosForSup, with the same join and LOG_DEL rule. The two list
        /// methods differ only in the filters they append.
        /// </summary>
        private static string SQL_GET_COMMENT_LIST = "SELECT  C.*,P.COMMENT_TYPE FROM dbo.MCS_COMMENT C INNER JOIN\r\n        dbo.MCS_COMMENT_REL_IRP P ON C.COMMENT_NBR = P.COMMENT_NBR AND C.LOG_DEL = 'N' ";

        /// <summary>
        /// Finds open documents (DOC_STAT_IND 'O') in the VEH module for one account, fleet, fleet
        /// expiry year and month, and supplement. It matches MCS_DOCUMENT to MCS_DOCUMENT_REL_IRP
        /// on both account and document number.
        /// </summary>
        private static string SQL_DocumentOutStanding = "\r\n                    (SELECT * FROM  MCS_DOCUMENT MD,MCS_DOCUMENT_REL_IRP MDI where MDI.ACCOUNT_NBR = MD.ACCOUNT_NBR\r\n                    AND MD.DOC_NBR=MDI.DOC_NBR\r\n                    AND MD.DOC_STAT_IND='O' AND MDI.MODULE_NAME='VEH'  AND MDI.ACCOUNT_NBR=@ACCOUNT_NBR\r\n                     AND MDI.FL_NBR=@FL_NBR AND MDI.FL_EXP_CCYY=@FL_EXP_CCYY\r\n                    AND MDI.SUP_NBR=@SUP_NBR AND MDI.FL_EXP_MM=@FL_EXP_MM)";

        /// <summary>
        /// Same lookup as SQL_DocumentOutStanding, narrowed further to one VEH_ID, so it needs a
        /// sixth parameter.
        /// </summary>
        private static string SQL_DocumentOutStanding_FOR_VEH = "\r\n                    (SELECT * FROM  MCS_DOCUMENT MD,MCS_DOCUMENT_REL_IRP MDI where MDI.ACCOUNT_NBR = MD.ACCOUNT_NBR\r\n                    AND MD.DOC_NBR=MDI.DOC_NBR\r\n                    AND MD.DOC_STAT_IND='O' AND MDI.MODULE_NAME='VEH'  AND MDI.ACCOUNT_NBR=@ACCOUNT_NBR\r\n                     AND MDI.FL_NBR=@FL_NBR AND MDI.FL_EXP_CCYY=@FL_EXP_CCYY\r\n                    AND MDI.SUP_NBR=@SUP_NBR AND MDI.FL_EXP_MM=@FL_EXP_MM AND MDI.VEH_ID=@VEH_ID)";

        #region insertMcsCommentRelIrpDto(McsCommentRelIrpDto mcsCommentRelIrpDto)
		
        /// <summary>
        /// Inserts one link row from the DTO. A DbException is logged with the DTO contents and
        /// rethrown wrapped in a plain Exception that keeps the original as its inner exception.
        /// Other exception types pass through unwrapped.
        /// </summary>
        public void insertMcsCommentRelIrpDto(McsCommentRelIrpDto mcsCommentRelIrpDto)
        {
            logger.debug("Entering McsCommentRelIrpDaoSql.insertMcsCommentRelIrpDto()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;

            try
            {
                dbConnection = getDatabaseConnection();
                // The command is bound to the connection just opened. Both are released in the
                // finally block, whether the insert succeeds or fails.
                dbCommand = CreateDBCommand(dbConnection, SQL_INSERT_MCS_COMMENT_REL_IRP);

                // The array size must equal the number of PopulateDBParameter calls that follow. A
                // smaller size makes an index fail, and a larger one leaves a parameter unset when
                // AddRange runs.
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 13);
                int iArg = 0;
                PopulateDBParameter(dbParams[iArg++], "ACCOUNT_NBR", mcsCommentRelIrpDto.AccountNbr);
                PopulateDBParameter(dbParams[iArg++], "APPLICATION_TYPE", mcsCommentRelIrpDto.ApplicationType);
                PopulateDBParameter(dbParams[iArg++], "COMMENT_EXP_DT", mcsCommentRelIrpDto.CommentExpDt);
                PopulateDBParameter(dbParams[iArg++], "COMMENT_NBR", mcsCommentRelIrpDto.CommentNbr);
                PopulateDBParameter(dbParams[iArg++], "COMMENT_TYPE", mcsCommentRelIrpDto.CommentType);
                PopulateDBParameter(dbParams[iArg++], "FL_EXP_CCYY", mcsCommentRelIrpDto.FlExpCcyy);
                PopulateDBParameter(dbParams[iArg++], "FL_EXP_MM", mcsCommentRelIrpDto.FlExpMm);
                PopulateDBParameter(dbParams[iArg++], "FL_NBR", mcsCommentRelIrpDto.FlNbr);
                PopulateDBParameter(dbParams[iArg++], "LAST_UPD_TS", mcsCommentRelIrpDto.LastUpdTs);
                PopulateDBParameter(dbParams[iArg++], "LAST_UPD_USERID", mcsCommentRelIrpDto.LastUpdUserid);
                PopulateDBParameter(dbParams[iArg++], "SUP_NBR", mcsCommentRelIrpDto.SupNbr);
                PopulateDBParameter(dbParams[iArg++], "VEH_ID", mcsCommentRelIrpDto.VehId);
                PopulateDBParameter(dbParams[iArg++], "WGT_GROUP_NBR", mcsCommentRelIrpDto.WeightGroupNbr);

                // Parameters are attached only after all of them are populated, so the command
                // never runs with a partial set.
                dbCommand.Parameters.AddRange(dbParams);
                // The affected-row count is not checked, so the method reports nothing about how
                // many rows were written.
                dbCommand.ExecuteNonQuery();
            }
            catch (DbException exception)
            {
                // The DTO rendered by StringUtil.InvokeMethods goes into the fatal log line, so
                // the failing values can be seen without a debugger.
                logger.fatal("Exception in McsCommentRelIrpDaoSql.insertMcsCommentRelIrpDto()-Data[" + StringUtil.InvokeMethods(mcsCommentRelIrpDto) + "]:" + exception.Message);
                throw new Exception("Exception in McsCommentRelIrpDaoSql.insertMcsCommentRelIrpDto():" + exception.Message, exception);
            }
            finally
            {
                // The command is disposed before the connection is closed. Each null check covers
                // a failure that happens before that object was created.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql.insertMcsCommentRelIrpDto()");
        }
		#endregion
		
		#region getMcsCommentRelIrpDto(int commentNbr)
        /// <summary>
        /// Returns the link row for commentNbr, or null when no row matches. When several rows
        /// share the number, only the first row the database returns is mapped.
        /// </summary>
        public McsCommentRelIrpDto getMcsCommentRelIrpDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelIrpDaoSql.getMcsCommentRelIrpDto()");
            // This dictionary is used only to print the lookup key in the fatal log line. It plays
            // no part in the query itself.
            Dictionary<string, object> mParameters = new Dictionary<string, object>();
            mParameters.Add("commentNbr", commentNbr);

            McsCommentRelIrpDto dto = null;
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dr = null;
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_MCS_COMMENT_REL_IRP);

                DbParameter[] dbParams = CreateDBParameter(dbCommand, 1);
                int iArg = 0;
                PopulateDBParameter(dbParams[iArg++], "COMMENT_NBR", commentNbr);

                dbCommand.Parameters.AddRange(dbParams);
                dr = dbCommand.ExecuteReader();
                // A single Read moves to the first row. rsToDto reads from that current row, so
                // the Read must come before the mapping.
                if (dr.Read())
                {
                    dto = rsToDto(dr);
                }
            }
            catch (DbException exception)
            {
                // Unlike the insert and update methods, this one logs only the key argument rather
                // than a whole DTO.
                logger.fatal("Exception in McsCommentRelIrpDaoSql.getMcsCommentRelIrpDto()-Data[" + StringUtil.GiveStringOfParas(mParameters) + "]:" + exception.Message);
                throw new Exception("Exception in McsCommentRelIrpDaoSql.getMcsCommentRelIrpDto():" + exception.Message, exception);
            }
            finally
            {
                // The reader is closed after the command is disposed, and the connection is closed
                // last.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql.getMcsCommentRelIrpDto()");
            return dto;
        }
		#endregion
		
		#region updateMcsCommentRelIrpDto(McsCommentRelIrpDto mcsCommentRelIrpDto)
		
        /// <summary>
        /// Writes every non-key field of the DTO onto the row whose COMMENT_NBR matches the DTO's
        /// CommentNbr. When no row matches, nothing changes and no error is raised, because the
        /// affected-row count is ignored.
        /// </summary>
        public void updateMcsCommentRelIrpDto(McsCommentRelIrpDto mcsCommentRelIrpDto)
        {
            logger.debug("Entering McsCommentRelIrpDaoSql.updateMcsCommentRelIrpDto()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;

            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_UPDATE_MCS_COMMENT_REL_IRP);

                // The DTO supplies 13 values: 12 for the SET list and 1 for the WHERE key.
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 13);
                int iArg = 0;
                PopulateDBParameter(dbParams[iArg++], "ACCOUNT_NBR", mcsCommentRelIrpDto.AccountNbr);
                PopulateDBParameter(dbParams[iArg++], "APPLICATION_TYPE", mcsCommentRelIrpDto.ApplicationType);
                PopulateDBParameter(dbParams[iArg++], "COMMENT_EXP_DT", mcsCommentRelIrpDto.CommentExpDt);
                PopulateDBParameter(dbParams[iArg++], "COMMENT_TYPE", mcsCommentRelIrpDto.CommentType);
                PopulateDBParameter(dbParams[iArg++], "FL_EXP_CCYY", mcsCommentRelIrpDto.FlExpCcyy);
                PopulateDBParameter(dbParams[iArg++], "FL_EXP_MM", mcsCommentRelIrpDto.FlExpMm);
                PopulateDBParameter(dbParams[iArg++], "FL_NBR", mcsCommentRelIrpDto.FlNbr);
                PopulateDBParameter(dbParams[iArg++], "LAST_UPD_TS", mcsCommentRelIrpDto.LastUpdTs);
                PopulateDBParameter(dbParams[iArg++], "LAST_UPD_USERID", mcsCommentRelIrpDto.LastUpdUserid);
                PopulateDBParameter(dbParams[iArg++], "SUP_NBR", mcsCommentRelIrpDto.SupNbr);
                PopulateDBParameter(dbParams[iArg++], "VEH_ID", mcsCommentRelIrpDto.VehId);
                // COMMENT_NBR feeds only the WHERE clause. Its place in the array does not follow
                // the SQL text, since each value is passed with its placeholder name.
                PopulateDBParameter(dbParams[iArg++], "COMMENT_NBR", mcsCommentRelIrpDto.CommentNbr);
                PopulateDBParameter(dbParams[iArg++], "WGT_GROUP_NBR", mcsCommentRelIrpDto.WeightGroupNbr);

                dbCommand.Parameters.AddRange(dbParams);
                // Failures are handled as in the insert: a DbException is logged with the DTO and
                // rethrown wrapped.
                dbCommand.ExecuteNonQuery();
            }
            catch (DbException exception)
            {
                logger.fatal("Exception in McsCommentRelIrpDaoSql.updateMcsCommentRelIrpDto()-Data[" + StringUtil.InvokeMethods(mcsCommentRelIrpDto) + "]:" + exception.Message);
                throw new Exception("Exception in McsCommentRelIrpDaoSql.updateMcsCommentRelIrpDto():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql.updateMcsCommentRelIrpDto()");
        }
		#endregion
		
		#region deleteMcsCommentRelIrpDto(int commentNbr)
        /// <summary>
        /// Removes all link rows for commentNbr. Deleting a number that has no rows completes
        /// silently. Only the link table is touched here, not MCS_COMMENT.
        /// </summary>
        public void deleteMcsCommentRelIrpDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelIrpDaoSql.deleteMcsCommentRelIrpDto()");
            Dictionary<string, object> mParameters = new Dictionary<string, object>();
            mParameters.Add("commentNbr", commentNbr);

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_DELETE_MCS_COMMENT_REL_IRP);

                DbParameter[] dbParams = CreateDBParameter(dbCommand, 1);
                int iArg = 0;
                PopulateDBParameter(dbParams[iArg++], "COMMENT_NBR", commentNbr);

                dbCommand.Parameters.AddRange(dbParams);
                // The returned row count is ignored, so zero, one or many deletions all look the
                // same to the caller.
                dbCommand.ExecuteNonQuery();
            }
            catch (DbException exception)
            {
                logger.fatal("Exception in McsCommentRelIrpDaoSql.deleteMcsCommentRelIrpDto()-Data[" + StringUtil.GiveStringOfParas(mParameters) + "]:" + exception.Message);
                throw new Exception("Exception in McsCommentRelIrpDaoSql.deleteMcsCommentRelIrpDto():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql.deleteMcsCommentRelIrpDto()");
        }
		#endregion

        #region rsToDto(DbDataReader dr)
        /// <summary>
        /// Copies the current row of an already positioned reader into a new DTO, and returns null
        /// only when the reader itself is null. Column names must match the table's, because each
        /// value is fetched by name.
        /// </summary>
        private McsCommentRelIrpDto rsToDto(DbDataReader dr)
        {
            McsCommentRelIrpDto dto = null;
            if (dr != null)
            {
                dto = new McsCommentRelIrpDto();
                // The account, comment, fleet, expiry, supplement, vehicle and weight-group
                // columns are read as integers, the type and user columns as strings, and the two
                // date columns as DateTime.
                dto.AccountNbr = getIntValue(dr, "ACCOUNT_NBR");
                dto.ApplicationType = getStringValue(dr, "APPLICATION_TYPE");
                dto.CommentExpDt = getDateTimeValue(dr, "COMMENT_EXP_DT");
                dto.CommentNbr = getIntValue(dr, "COMMENT_NBR");
                dto.CommentType = getStringValue(dr, "COMMENT_TYPE");
                dto.FlExpCcyy = getIntValue(dr, "FL_EXP_CCYY");
                dto.FlExpMm = getIntValue(dr, "FL_EXP_MM");
                dto.FlNbr = getIntValue(dr, "FL_NBR");
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.SupNbr = getIntValue(dr, "SUP_NBR");
                dto.VehId = getIntValue(dr, "VEH_ID");
                dto.WeightGroupNbr = getIntValue(dr, "WGT_GROUP_NBR");
            }
            return dto;
        }
        #endregion

        #region "getCommentDtosForIRP"

        public List<CommentDtoVO> getCommentDtosForIRP(int commentNbre, int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, int vehId, string commentType, string applicationType, int weightGroupNbr)
        {
            List<CommentDtoVO> vos = new List<CommentDtoVO>();
            CommentDtoVO vo = null;
            DbCommand dbCommand = null;
            DbConnection conn = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                // count tracks how many placeholders have been appended. It is used later to size
                // the parameter array, so each append is paired with a count++.
                int count = 0;
                string sql = SQL_GET_COMMON_COMMENT_LIST;
                // Zero is a real filter value here; only negative numbers act as "not given".
                if (commentNbre >= 0)
                {
                    sql = sql + " AND P.COMMENT_NBR=@COMMENT_NBR";
                    count++;
                }
                if (accountNbr >= 0)
                {
                    sql = sql + " AND P.ACCOUNT_NBR=@ACCOUNT_NBR";
                    count++;
                }
                if (flNbr >= 0)
                {
                    sql = sql + " AND P.FL_NBR=@FL_NBR";
                    count++;
                }
                if (flexpCcYy >= 0)
                {
                    // A stored fleet expiry year of 0 also matches, so zero-year rows appear for
                    // any requested year. The month filter below works the same way: flexpMm 6
                    // returns rows stored with month 6 or month 0.
                    sql = sql + " AND (P.FL_EXP_CCYY=@FL_EXP_CCYY OR P.FL_EXP_CCYY=0)";
                    count++;
                }
                if (flexpMm >= 0)
                {
                    sql = sql + " AND (P.FL_EXP_MM=@FL_EXP_MM OR P.FL_EXP_MM=0)";
                    count++;
                }
                if (supNbr >= 0)
                {
                    sql = sql + " AND P.SUP_NBR=@SUP_NBR";
                    count++;
                }
                if (weightGroupNbr >= 0)
                {
                    sql = sql + " AND P.WGT_GROUP_NBR=@WGT_GROUP_NBR";
                    count++;
                }
                if (vehId >= 0)
                {
                    sql = sql + " AND P.VEH_ID=@VEH_ID";
                    count++;
                }
                // Trim means a string of spaces counts as blank and adds no filter. The untrimmed
                // value is what gets bound further down.
                if (commentType.Trim() != "")
                {
                    sql = sql + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    count++;
                }
                if (applicationType.Trim() != "")
                {
                    sql = sql + " AND P.APPLICATION_TYPE=@APPLICATION_TYPE";
                    count++;
                }

                // The command is created only after the SQL text is final, because the filter
                // clauses are appended to a plain string.
                dbCommand = CreateDBCommand(conn, sql);
                // The array has exactly one slot per appended clause. The if chain below must test
                // the same conditions in the same order so that iarg fills every slot once.
                DbParameter[] dbParams = CreateDBParameter(dbCommand, count);
                int iarg = 0;
                // This second chain mirrors the first one condition for condition. If a filter is
                // added to one chain and not the other, the parameter count no longer matches the
                // placeholders.
                if (commentNbre >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "COMMENT_NBR", commentNbre);
                }

                if (accountNbr >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "ACCOUNT_NBR", accountNbr);
                }

                if (flNbr >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "FL_NBR", flNbr);
                }

                if (flexpCcYy >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "FL_EXP_CCYY", flexpCcYy);
                }

                if (flexpMm >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "FL_EXP_MM", flexpMm);
                }

                if (supNbr >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "SUP_NBR", supNbr);
                }
                if (weightGroupNbr >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "WGT_GROUP_NBR", weightGroupNbr);
                }
                if (vehId >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "VEH_ID", vehId);
                }
                if (commentType.Trim() != "")
                {
                    PopulateDBParameter(dbParams[iarg++], "COMMENT_TYPE", commentType);
                }
                if (applicationType.Trim() != "")
                {
                    PopulateDBParameter(dbParams[iarg++], "APPLICATION_TYPE", applicationType);
                }
                dbCommand.Parameters.AddRange(dbParams);
                dr = dbCommand.ExecuteReader();
                // tempRowIndex numbers the rows 0, 1, 2 and so on in the order the reader returns
                // them. The SQL has no ORDER BY, so that order is whatever the database produces.
                int tempRowIndex = 0;
                while (dr.Read())
                {
                    if (dr != null)
                    {
                        vo = new CommentDtoVO();
                        // Columns such as COMMENT_TXT, DEL_ALLOWED, ACCESS_LEVEL and
                        // WORKSTATION_ID come from MCS_COMMENT through C.*, while COMMENT_TYPE is
                        // the link table's column added by the select list.
                        vo.setCommentNbr(getIntValue(dr, "COMMENT_NBR"));
                        vo.setCommentTxt(getStringValue(dr, "COMMENT_TXT"));
                        vo.setApplicationType(getStringValue(dr, "APPLICATION_TYPE"));
                        vo.setDelAllowed(getStringValue(dr, "DEL_ALLOWED"));
                        vo.setLogDel(getStringValue(dr, "LOG_DEL"));
                        vo.setAccessLevel(getStringValue(dr, "ACCESS_LEVEL"));
                        vo.setWorkstationId(getStringValue(dr, "WORKSTATION_ID"));
                        vo.setCommentType(getStringValue(dr, "COMMENT_TYPE"));
                        vo.setApplicationType(getStringValue(dr, "APPLICATION_TYPE"));
                        vo.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                        vo.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                        // OFFICE_ID is mapped only in this IRP list and not in
                        // getCommentDtosForSup.
                        vo.OfficeId = getStringValue(dr, "OFFICE_ID");
                        // The index is assigned after a row is mapped, so it always equals that
                        // object's position in the returned list.
                        vo.setTempRowIndex(tempRowIndex++);
                        vos.Add(vo);
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception from the query, including DbException, reaches the caller
                // without being logged here. The finally block still releases the objects.
                throw e;
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return vos;
        }

        #endregion

        #region "getCommentDtosForSup"

        /// <summary>
        /// Builds a filtered comment list by account, fleet, expiry, supplement and comment type. A
        /// negative integer skips its filter, and an empty commentType skips the type filter.
        /// Unlike getCommentDtosForIRP, it has no vehicle, weight-group, application-type or
        /// comment-number filter.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosForSup(int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, string commentType)
        {
            List<CommentDtoVO> vos = new List<CommentDtoVO>();
            CommentDtoVO vo = null;
            DbCommand dbCommand = null;
            DbConnection conn = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                int count = 0;
                string sql = SQL_GET_COMMENT_LIST;
                if (accountNbr >= 0)
                {
                    sql = sql + " AND P.ACCOUNT_NBR=@ACCOUNT_NBR";
                    count++;
                }
                if (flNbr >= 0)
                {
                    sql = sql + " AND P.FL_NBR=@FL_NBR";
                    count++;
                }
                if (flexpCcYy >= 0)
                {
                    // The expiry year and month must match exactly here. Rows stored with 0 are
                    // not included, unlike in the IRP list.
                    sql = sql + " AND P.FL_EXP_CCYY=@FL_EXP_CCYY";
                    count++;
                }
                if (flexpMm >= 0)
                {
                    sql = sql + " AND P.FL_EXP_MM=@FL_EXP_MM";
                    count++;
                }
                if (supNbr >= 0)
                {
                    sql = sql + " AND P.SUP_NBR=@SUP_NBR";
                    count++;
                }
                // There is no Trim in this method, so a commentType of spaces still adds the
                // filter and is bound as spaces.
                if (commentType != "")
                {
                    sql = sql + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    count++;
                }

                dbCommand = CreateDBCommand(conn, sql);
                DbParameter[] dbParams = CreateDBParameter(dbCommand, count);
                int iarg = 0;
                if (accountNbr >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "ACCOUNT_NBR", accountNbr);
                }

                if (flNbr >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "FL_NBR", flNbr);
                }

                if (flexpCcYy >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "FL_EXP_CCYY", flexpCcYy);
                }

                if (flexpMm >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "FL_EXP_MM", flexpMm);
                }

                if (supNbr >= 0)
                {
                    PopulateDBParameter(dbParams[iarg++], "SUP_NBR", supNbr);
                }
                // This chain must stay in step with the clause-building chain above, as in
                // getCommentDtosForIRP, so that the count and order of parameters match.
                if (commentType != "")
                {
                    PopulateDBParameter(dbParams[iarg++], "COMMENT_TYPE", commentType);
                }

                dbCommand.Parameters.AddRange(dbParams);
                dr = dbCommand.ExecuteReader();
                int tempRowIndex = 0;
                while (dr.Read())
                {
                    if (dr != null)
                    {
                        vo = new CommentDtoVO();
                        vo.setCommentNbr(getIntValue(dr, "COMMENT_NBR"));
                        vo.setCommentTxt(getStringValue(dr, "COMMENT_TXT"));
                        vo.setApplicationType(getStringValue(dr, "APPLICATION_TYPE"));
                        vo.setDelAllowed(getStringValue(dr, "DEL_ALLOWED"));
                        vo.setLogDel(getStringValue(dr, "LOG_DEL"));
                        vo.setAccessLevel(getStringValue(dr, "ACCESS_LEVEL"));
                        vo.setWorkstationId(getStringValue(dr, "WORKSTATION_ID"));
                        vo.setCommentType(getStringValue(dr, "COMMENT_TYPE"));
                        vo.setApplicationType(getStringValue(dr, "APPLICATION_TYPE"));
                        vo.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                        vo.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                        // Rows are numbered from 0 in reader order, just as in the IRP list.
                        // OFFICE_ID is not read here.
                        vo.setTempRowIndex(tempRowIndex++);
                        vos.Add(vo);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return vos;
        }

        #endregion

        #region "ForDocumentsAnyOutStanding"

        /// <summary>
        /// Returns true when no open VEH document exists for the account, fleet, supplement and
        /// fleet expiry, and false as soon as one matching row is found. The short arguments are
        /// bound as they are, with no negative-value skipping, so every one of them always filters.
        /// </summary>
        public bool GetAnyDocumentFromOutStanding(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)

        {
            logger.debug("Entering McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding()");

            // The default is true, so an empty result means "nothing outstanding". Only a row that
            // is actually read turns the result to false.
            bool result = true;
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dr = null;
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_DocumentOutStanding);
                // Five parameters, one for each placeholder in SQL_DocumentOutStanding. Each value
                // is bound by name, so the SUP_NBR and FL_EXP_MM positions need not follow the SQL
                // text.
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 5);

                int iArg = 0;
                PopulateDBParameter(dbParams[iArg++], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(dbParams[iArg++], "FL_NBR", fleetNo);
                PopulateDBParameter(dbParams[iArg++], "FL_EXP_CCYY", fleetExpYr);
                PopulateDBParameter(dbParams[iArg++], "SUP_NBR", suppNo);
                PopulateDBParameter(dbParams[iArg++], "FL_EXP_MM", fleetExpMn);

                dbCommand.Parameters.AddRange(dbParams);
                dr = dbCommand.ExecuteReader();
                // Only whether a first row exists matters here; no column of it is read.
                if (dr.Read())
                {

                    result = false;
                }
            }
            catch (DbException exception)
            {
                logger.fatal("Exception in McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding():" + exception);
                // This method wraps a DbException in DaoException, while the CRUD methods use
                // plain Exception. It logs the whole exception rather than only its message.
                throw new DaoException("Exception in McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding()");
            return result;
        }

        /// <summary>
        /// Vehicle-specific form of the check. It returns true only when no open VEH document
        /// exists for the same key narrowed to vehId, and it takes its sixth parameter from vehId.
        /// </summary>
        public bool GetAnyDocumentFromOutStanding(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn, int vehId)

        {
            logger.debug("Entering McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding()");

            bool result = true;
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dr = null;
            try
            {
                dbConnection = getDatabaseConnection();
                // Uses the VEH_ID-filtered query, so a document recorded for another vehicle under
                // the same fleet key does not count.
                dbCommand = CreateDBCommand(dbConnection, SQL_DocumentOutStanding_FOR_VEH);
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 6);

                int iArg = 0;
                PopulateDBParameter(dbParams[iArg++], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(dbParams[iArg++], "FL_NBR", fleetNo);
                PopulateDBParameter(dbParams[iArg++], "FL_EXP_CCYY", fleetExpYr);
                PopulateDBParameter(dbParams[iArg++], "SUP_NBR", suppNo);
                PopulateDBParameter(dbParams[iArg++], "FL_EXP_MM", fleetExpMn);
                PopulateDBParameter(dbParams[iArg++], "VEH_ID", vehId);

                dbCommand.Parameters.AddRange(dbParams);
                dr = dbCommand.ExecuteReader();
                // The first row found means an open document exists for this vehicle, so the
                // result becomes false.
                if (dr.Read())
                {
                    result = false;
                }
            }
            catch (DbException exception)
            {
                logger.fatal("Exception in McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding():" + exception);
                throw new DaoException("Exception in McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding()");
            return result;
        }

        #endregion

    }
}
