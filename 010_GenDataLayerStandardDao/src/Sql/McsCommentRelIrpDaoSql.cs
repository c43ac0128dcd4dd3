/*
 * Stores, changes, deletes and looks up rows of the MCS_COMMENT_REL_IRP table in the
 * BasicDao.SCHEMA_TRANS schema, lists comments by joining that table to MCS_COMMENT, and checks or
 * lists document rows from MCS_DOCUMENT and MCS_DOCUMENT_REL_IRP. Every public method follows the
 * same path. It asks the injected IDao for a connection, creates a command from a SQL string,
 * fills a parameter array sized in advance, adds the array to the command, executes it, maps
 * reader columns into DTOs, and then disposes the command and closes the reader and connection in
 * a finally block. The list queries build their SQL at run time. A filter is appended only when
 * its argument passes a sentinel test, and the same tests are repeated in the same order when the
 * parameters are filled. The class keeps no per-call state between calls; only the logger and the
 * IDao set by the constructor are shared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements McsCommentRelIrpDao on top of BasicDao, whose inherited logger, _daoImpl and
    /// _isInitialized fields the constructor sets. Each method opens and closes its own connection,
    /// so calls do not share a transaction or an open reader.
    /// </summary>
    public class McsCommentRelIrpDaoSql : BasicDao, McsCommentRelIrpDao
    {
        
        /// <summary>
        /// Insert statement with 15 placeholders, one per column listed. insertMcsCommentRelIrpDto
        /// must supply exactly these 15 parameters, so a column added here needs a matching
        /// parameter, and the array size there must be raised.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMENT_REL_IRP = "Insert into " + BasicDao.SCHEMA_TRANS + ".MCS_COMMENT_REL_IRP\r\n" + "            (ACCOUNT_NBR,\r\n" + "             APPLICATION_TYPE,\r\n" + "             COMMENT_EXP_DT,\r\n" + "             COMMENT_NBR,\r\n" + "             COMMENT_TYPE,\r\n" + "             FL_EXP_CCYY,\r\n" + "             FL_EXP_MM,\r\n" + "             FL_NBR,\r\n" + "             LAST_UPD_TS,\r\n" + "             LAST_UPD_USERID,\r\n" + "             SUP_NBR,\r\n" + "             VEH_ID,\r\n" + "             WGT_GROUP_NBR,OFFICE_ID,WORKSTATION_ID)\r\n" + "            values\r\n" + "            (@ACCOUNT_NBR,@APPLICATION_TYPE,@COMMENT_EXP_DT,@COMMENT_NBR,@COMMENT_TYPE,@FL_EXP_CCYY,@FL_EXP_MM,@FL_NBR,@LAST_UPD_TS,@LAST_UPD_USERID,@SUP_NBR,@VEH_ID,@WGT_GROUP_NBR,@OFFICE_ID,@WORKSTATION_ID)";


        /// <summary>
        /// Fetches every column of the rows whose COMMENT_NBR equals the parameter. There is no
        /// ORDER BY, so if several rows share the number, which one the reader returns first is not
        /// fixed.
        /// </summary>
        private static string SQL_GET_MCS_COMMENT_REL_IRP = "Select * from " + BasicDao.SCHEMA_TRANS + ".MCS_COMMENT_REL_IRP\r\n" + "            where COMMENT_NBR =@COMMENT_NBR";


        /// <summary>
        /// Overwrites every column except COMMENT_NBR, which is used only as the row key in the
        /// WHERE clause. All rows with that number are changed together.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMENT_REL_IRP = "Update " + BasicDao.SCHEMA_TRANS + ".MCS_COMMENT_REL_IRP\r\n" + "            set ACCOUNT_NBR =@ACCOUNT_NBR,\r\n" + "                APPLICATION_TYPE =@APPLICATION_TYPE,\r\n" + "                COMMENT_EXP_DT =@COMMENT_EXP_DT,\r\n" + "                COMMENT_TYPE =@COMMENT_TYPE,\r\n" + "                FL_EXP_CCYY =@FL_EXP_CCYY,\r\n" + "                FL_EXP_MM =@FL_EXP_MM,\r\n" + "                FL_NBR =@FL_NBR,\r\n" + "                LAST_UPD_TS =@LAST_UPD_TS,\r\n" + "                LAST_UPD_USERID =@LAST_UPD_USERID,\r\n" + "                SUP_NBR =@SUP_NBR,\r\n" + "                VEH_ID =@VEH_ID,\r\n" + "                WGT_GROUP_NBR =@WGT_GROUP_NBR,OFFICE_ID=@OFFICE_ID,\r\n" + "                WORKSTATION_ID=@WORKSTATION_ID\r\n" + "            where COMMENT_NBR =@COMMENT_NBR";


        /// <summary>
        /// Removes every row with the given COMMENT_NBR. It is a physical delete, unlike the
        /// LOG_DEL = 'N' flag that the list queries filter on in MCS_COMMENT.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMENT_REL_IRP = "Delete from " + BasicDao.SCHEMA_TRANS + ".MCS_COMMENT_REL_IRP\r\n" + "            where COMMENT_NBR =@COMMENT_NBR";

        /// <summary>
        /// Base join used by getCommentDtosForIRP and getCommentDtosMaxSupForIRP. There is no WHERE
        /// clause, so each " AND ..." that the callers append extends the ON condition of the inner
        /// join. For an inner join this filters the result the same way a WHERE would. Only
        /// comments with LOG_DEL = 'N' are matched, and P.COMMENT_TYPE is selected next to all
        /// MCS_COMMENT columns.
        /// </summary>
        private static string SQL_GET_COMMON_COMMENT_LIST = "SELECT  C.*,P.COMMENT_TYPE FROM " + BasicDao.SCHEMA_TRANS + ".MCS_COMMENT C INNER JOIN\r\n" + "        " + BasicDao.SCHEMA_TRANS + ".MCS_COMMENT_REL_IRP P ON C.COMMENT_NBR = P.COMMENT_NBR AND C.LOG_DEL = 'N' ";

        
        /// <summary>
        /// Same join text as SQL_GET_COMMON_COMMENT_LIST, used by getCommentDtosForMISCELLANEOUS.
        /// It has no trailing space, but every fragment appended to it starts with one, so the
        /// concatenated SQL stays well formed.
        /// </summary>
        private static string SQL_GET_MISCELLANEOUS_COMMENT_LIST = "SELECT  C.*,P.COMMENT_TYPE FROM " + BasicDao.SCHEMA_TRANS + ".MCS_COMMENT C INNER JOIN\r\n" + "        " + BasicDao.SCHEMA_TRANS + ".MCS_COMMENT_REL_IRP P ON C.COMMENT_NBR = P.COMMENT_NBR AND C.LOG_DEL = 'N'";

        
        /// <summary>
        /// Same join text again, used by getCommentDtosForSup, which appends exact-match filters to
        /// the ON condition.
        /// </summary>
        private static string SQL_GET_COMMENT_LIST = "SELECT  C.*,P.COMMENT_TYPE FROM " + BasicDao.SCHEMA_TRANS + ".MCS_COMMENT C INNER JOIN\r\n" + "        " + BasicDao.SCHEMA_TRANS + ".MCS_COMMENT_REL_IRP P ON C.COMMENT_NBR = P.COMMENT_NBR AND C.LOG_DEL = 'N' ";


        /// <summary>
        /// The daoImpl passed in supplies connections, commands, parameters and typed column reads
        /// for every method. A null value here is only noticed at the first call, when _daoImpl is
        /// dereferenced.
        /// </summary>
        public McsCommentRelIrpDaoSql(IDao daoImpl)
        {
            logger = new AppLogger(typeof(McsCommentRelIrpDaoSql));
            _daoImpl = daoImpl;
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one relation row built from the DTO. The DTO must not be null, because every
        /// property is read before the command runs. A failure is logged with a serialized copy of
        /// the DTO and rethrown wrapped in a plain Exception that keeps the original as
        /// InnerException.
        /// </summary>
        public void insertMcsCommentRelIrpDto(McsCommentRelIrpDto mcsCommentRelIrpDto)
        {
            logger.debug("Entering McsCommentRelIrpDaoSql.insertMcsCommentRelIrpDto()");
            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            try
            {
                // A new connection is taken for this single statement and closed in the finally
                // block, so nothing stays open between calls.
                databaseConnection = ( this._daoImpl.getDatabaseConnection ( ) );
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, SQL_INSERT_MCS_COMMENT_REL_IRP);
                checked
                {
                    // The array is created with 15 slots, and the 15 calls below fill them through
                    // the post-incremented index i. The checked block makes an overflow of i throw
                    // instead of wrapping, though it only reaches 15 here.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 15);
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mcsCommentRelIrpDto.AccountNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "APPLICATION_TYPE", mcsCommentRelIrpDto.ApplicationType);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_EXP_DT", mcsCommentRelIrpDto.CommentExpDt);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_NBR", mcsCommentRelIrpDto.CommentNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_TYPE", mcsCommentRelIrpDto.CommentType);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", mcsCommentRelIrpDto.FlExpCcyy);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", mcsCommentRelIrpDto.FlExpMm);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", mcsCommentRelIrpDto.FlNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mcsCommentRelIrpDto.LastUpdTs);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mcsCommentRelIrpDto.LastUpdUserid);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", mcsCommentRelIrpDto.SupNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID", mcsCommentRelIrpDto.VehId);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "WGT_GROUP_NBR", mcsCommentRelIrpDto.WeightGroupNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mcsCommentRelIrpDto.OfficeId);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mcsCommentRelIrpDto.WorkStationId);
                    // Parameters are attached only after all of them are populated. Each parameter
                    // is named after the column whose placeholder it feeds, so their order in the
                    // array does not have to follow the column list.
                    _daoImpl.AddRange(cmd, parameters);
                    // The affected-row count returned by ExecuteNonQuery is not checked, so a
                    // statement that succeeds but writes nothing still returns normally.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // SerializationUtil.InvokeMethods renders the DTO's values into the log line, so
                // the failing data can be seen next to the driver's message.
                logger.fatal("Exception in McsCommentRelIrpDaoSql.insertMcsCommentRelIrpDto()-Data[" + SerializationUtil.InvokeMethods(mcsCommentRelIrpDto) + "]:" + ex.Message);
                throw new Exception("Exception in McsCommentRelIrpDaoSql.insertMcsCommentRelIrpDto():" + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs on both success and failure. The null checks cover a failure that
                // happens before the command or connection was created.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql.insertMcsCommentRelIrpDto()");
        }


        /// <summary>
        /// Returns the relation row for commentNbr mapped by rsToDto, or null when no row matches.
        /// Only the first row the reader returns is used. Failures are logged with the argument and
        /// rethrown wrapped in Exception.
        /// </summary>
        public McsCommentRelIrpDto getMcsCommentRelIrpDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelIrpDaoSql.getMcsCommentRelIrpDto()");
            // The map is used only to print the argument in the failure log through
            // SerializationUtil.GiveStringOfParas; the query itself is parameterized separately
            // below.
            var paramMap = new Dictionary<string, object>();
            paramMap.Add("commentNbr", commentNbr);
            McsCommentRelIrpDto mcsCommentRelIrpDto = null;


            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;


            try
            {
                databaseConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, SQL_GET_MCS_COMMENT_REL_IRP);
                checked
                {
                    // A single parameter feeds the @COMMENT_NBR placeholder of
                    // SQL_GET_MCS_COMMENT_REL_IRP.
                    IDbDataParameter[] parameters =_daoImpl.CreateIDbDataParameter(cmd, 1);
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_NBR", commentNbr);
                    _daoImpl.AddRange(cmd, parameters);
                    dr = cmd.ExecuteReader();
                    // Read is called at most once. Extra rows with the same COMMENT_NBR are
                    // ignored, and when no row exists mcsCommentRelIrpDto keeps its initial null.
                    if (dr.Read())
                    {
                        mcsCommentRelIrpDto = rsToDto(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentRelIrpDaoSql.getMcsCommentRelIrpDto()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + ex.Message);
                throw new Exception("Exception in McsCommentRelIrpDaoSql.getMcsCommentRelIrpDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql.getMcsCommentRelIrpDto()");
            // The result is returned after the finally block has closed the reader and connection.
            // Only the already mapped DTO is handed back, never the reader.
            return mcsCommentRelIrpDto;
        }


        /// <summary>
        /// Rewrites the row or rows whose COMMENT_NBR equals the DTO's CommentNbr, with all other
        /// DTO values. A missing row raises no error, because the affected-row count is ignored.
        /// The DTO must not be null.
        /// </summary>
        public void updateMcsCommentRelIrpDto(McsCommentRelIrpDto mcsCommentRelIrpDto)
        {
            logger.debug("Entering McsCommentRelIrpDaoSql.updateMcsCommentRelIrpDto()");
            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;

            try
            {
                databaseConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, SQL_UPDATE_MCS_COMMENT_REL_IRP);
                checked
                {
                    // Fifteen parameters: the fourteen SET columns plus COMMENT_NBR for the WHERE
                    // clause. The count must stay equal to the number of Populate calls below, or
                    // an index will fall outside the array or a slot will be left unset.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 15);
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mcsCommentRelIrpDto.AccountNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "APPLICATION_TYPE", mcsCommentRelIrpDto.ApplicationType);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_EXP_DT", mcsCommentRelIrpDto.CommentExpDt);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_TYPE", mcsCommentRelIrpDto.CommentType);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", mcsCommentRelIrpDto.FlExpCcyy);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", mcsCommentRelIrpDto.FlExpMm);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", mcsCommentRelIrpDto.FlNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mcsCommentRelIrpDto.LastUpdTs);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mcsCommentRelIrpDto.LastUpdUserid);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", mcsCommentRelIrpDto.SupNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID", mcsCommentRelIrpDto.VehId);
                    // COMMENT_NBR sits in the middle of the list, but it is matched to
                    // @COMMENT_NBR by its name, not by its position.
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_NBR", mcsCommentRelIrpDto.CommentNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "WGT_GROUP_NBR", mcsCommentRelIrpDto.WeightGroupNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mcsCommentRelIrpDto.OfficeId);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mcsCommentRelIrpDto.WorkStationId);
                    _daoImpl.AddRange(cmd, parameters);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentRelIrpDaoSql.updateMcsCommentRelIrpDto()-Data[" + SerializationUtil.InvokeMethods(mcsCommentRelIrpDto) + "]:" + ex.Message);
                throw new Exception("Exception in McsCommentRelIrpDaoSql.updateMcsCommentRelIrpDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql.updateMcsCommentRelIrpDto()");
        }


        /// <summary>
        /// Deletes all relation rows for commentNbr. Deleting a number that does not exist
        /// completes without error. Failures are logged with the argument and rethrown wrapped in
        /// Exception.
        /// </summary>
        public void deleteMcsCommentRelIrpDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelIrpDaoSql.deleteMcsCommentRelIrpDto()");
            var paramMap = new Dictionary<string, object>();
            paramMap.Add("commentNbr", commentNbr);
            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;

            try
            {
                databaseConnection = ( this._daoImpl.getDatabaseConnection ( ) );
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, SQL_DELETE_MCS_COMMENT_REL_IRP);
                checked
                {
                    IDbDataParameter[] parameters =_daoImpl.CreateIDbDataParameter(cmd, 1);
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_NBR", commentNbr);
                    _daoImpl.AddRange(cmd, parameters);
                    // No rows affected is treated the same as success, because the count is
                    // discarded.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentRelIrpDaoSql.deleteMcsCommentRelIrpDto()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + ex.Message);
                throw new Exception("Exception in McsCommentRelIrpDaoSql.deleteMcsCommentRelIrpDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql.deleteMcsCommentRelIrpDto()");
        }


        /// <summary>
        /// Copies one reader row into a new McsCommentRelIrpDto by column name, using the IDao's
        /// typed getters for int, string and DateTime columns. It returns null only when the reader
        /// itself is null. The caller must already have advanced the reader to a row.
        /// </summary>
        private McsCommentRelIrpDto rsToDto(IDataReader dr)
        {
            McsCommentRelIrpDto mcsCommentRelIrpDto = null;

            if (dr != null)
            {

                mcsCommentRelIrpDto = new McsCommentRelIrpDto();
                // Every column of SQL_GET_MCS_COMMENT_REL_IRP's Select * is read by name, so a
                // renamed column in the table changes what these lookups find.
                mcsCommentRelIrpDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsCommentRelIrpDto.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                mcsCommentRelIrpDto.CommentExpDt = _daoImpl.getDateTimeValue(dr, "COMMENT_EXP_DT");
                mcsCommentRelIrpDto.CommentNbr = _daoImpl.getIntValue(dr, "COMMENT_NBR");
                mcsCommentRelIrpDto.CommentType = _daoImpl.getStringValue(dr, "COMMENT_TYPE");
                mcsCommentRelIrpDto.FlExpCcyy = _daoImpl.getIntValue(dr, "FL_EXP_CCYY");
                mcsCommentRelIrpDto.FlExpMm = _daoImpl.getIntValue(dr, "FL_EXP_MM");
                mcsCommentRelIrpDto.FlNbr = _daoImpl.getIntValue(dr, "FL_NBR");
                mcsCommentRelIrpDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsCommentRelIrpDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsCommentRelIrpDto.SupNbr = _daoImpl.getIntValue(dr, "SUP_NBR");
                mcsCommentRelIrpDto.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
                mcsCommentRelIrpDto.WeightGroupNbr = _daoImpl.getIntValue(dr, "WGT_GROUP_NBR");
                mcsCommentRelIrpDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsCommentRelIrpDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return mcsCommentRelIrpDto;
        }
		
		 /// <summary>
		 /// Lists non-deleted comments joined to their relation rows, filtered by whichever
		 /// arguments are set, newest first by LAST_UPD_TS. Unlike the single-row methods, failures
		 /// are neither logged nor wrapped here; the caught exception object is thrown again.
		 /// commentType and applicationType must not be null, because Trim is called on both.
		 /// </summary>
		 public List<CommentDtoVO> getCommentDtosForIRP(int commentNbre, int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, int vehId, string commentType, string applicationType, int weightGroupNbr)
        {

            List<CommentDtoVO> collCommentDto = new List<CommentDtoVO>();
            CommentDtoVO commentDto = null;


            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                // paramsCount counts the filters that are switched on, so that the parameter array
                // created later has exactly one slot per appended placeholder.
                int paramsCount = 0;

                string sql = SQL_GET_COMMON_COMMENT_LIST;
                // Each filter is added only when its argument is present, and the tests differ by
                // argument. For example, accountNbr = 500, flNbr = 2, flexpCcYy = 0, flexpMm = 0,
                // supNbr = 0, weightGroupNbr = -1, vehId = -1, commentType = "X" and
                // applicationType = "" adds ACCOUNT_NBR, FL_NBR, SUP_NBR and COMMENT_TYPE, which
                // gives paramsCount = 4.
                if (commentNbre > 0)
                {
                    sql = sql + " AND P.COMMENT_NBR=@COMMENT_NBR";
                    paramsCount = paramsCount + 1;
                }

                if (accountNbr > 0)
                {
                    sql = sql + " AND P.ACCOUNT_NBR=@ACCOUNT_NBR";
                    paramsCount = paramsCount + 1;
                }

                if (flNbr > 0)
                {
                    sql = sql + " AND P.FL_NBR=@FL_NBR";
                    paramsCount = paramsCount + 1;
                }

                // The year and month filters also accept rows that store 0 in that column. Asking
                // for a given year therefore returns the rows for that year plus the rows not tied
                // to any year.
                if (flexpCcYy > 0)
                {
                    sql = sql + " AND (P.FL_EXP_CCYY=@FL_EXP_CCYY OR P.FL_EXP_CCYY=0)";
                    paramsCount = paramsCount + 1;
                }

                if (flexpMm > 0)
                {
                    sql = sql + " AND (P.FL_EXP_MM=@FL_EXP_MM OR P.FL_EXP_MM=0)";
                    paramsCount = paramsCount + 1;
                }

                // For SUP_NBR, WGT_GROUP_NBR and VEH_ID, 0 is a real value to match, and only a
                // negative argument turns the filter off. The five arguments above are turned off
                // by any value of 0 or below.
                if (supNbr >= 0)
                {
                    sql = sql + " AND P.SUP_NBR=@SUP_NBR";
                    paramsCount = paramsCount + 1;
                }
                if (weightGroupNbr >= 0)
                {
                    sql = sql + " AND P.WGT_GROUP_NBR=@WGT_GROUP_NBR";
                    paramsCount = paramsCount + 1;
                }
                if (vehId >= 0)
                {
                    sql = sql + " AND P.VEH_ID=@VEH_ID";
                    paramsCount = paramsCount + 1;
                }

                // A commentType made only of whitespace counts as empty and adds no filter. A
                // non-blank value is bound untrimmed when the parameter is filled below.
                if (commentType.Trim() != "")
                {
                    sql = sql + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    paramsCount = paramsCount + 1;
                }


                if (applicationType.Trim() != "")
                {
                    sql = sql + " AND P.APPLICATION_TYPE=@APPLICATION_TYPE";
                    paramsCount = paramsCount + 1;
                }
                // Rows come back newest first, and the position of each row in this order becomes
                // its TempRowIndex below.
                sql = sql + " ORDER BY LAST_UPD_TS DESC";
                databaseConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, sql);
                checked
                {
                    // The tests below must repeat the tests above exactly and in the same order.
                    // Otherwise the array index i would run past paramsCount or leave a slot
                    // without a name and value.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, paramsCount);
                    int i = 0;
                    if (commentNbre > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_NBR", commentNbre);
                    }

                    if (accountNbr > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);
                    }

                    if (flNbr > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNbr);
                    }

                    if (flexpCcYy > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flexpCcYy);
                    }

                    if (flexpMm > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", flexpMm);
                    }

                    if (supNbr >= 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNbr);
                    }

                    if (weightGroupNbr >= 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "WGT_GROUP_NBR", weightGroupNbr);
                    }

                    if (vehId >= 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID", vehId);
                    }

                    if (commentType.Trim() != "")
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_TYPE", commentType);
                    }


                    if (applicationType.Trim() != "")
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "APPLICATION_TYPE", applicationType);
                    }
                    _daoImpl.AddRange(cmd, parameters);
                    dr = cmd.ExecuteReader();
                    // resultArraySizeCounter numbers the rows from 0 in reader order and is stored
                    // on each VO as its TempRowIndex.
                    int resultArraySizeCounter = 0;
                    while (dr.Read())
                    {
                        if (dr != null)
                        {
                            commentDto = new CommentDtoVO();
                            commentDto.setCommentNbr(_daoImpl.getIntValue(dr, "COMMENT_NBR"));
                            commentDto.setCommentTxt(_daoImpl.getStringValue(dr, "COMMENT_TXT"));
                            commentDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                            commentDto.setDelAllowed(_daoImpl.getStringValue(dr, "DEL_ALLOWED"));
                            commentDto.setLogDel(_daoImpl.getStringValue(dr, "LOG_DEL"));
                            commentDto.setAccessLevel(_daoImpl.getStringValue(dr, "ACCESS_LEVEL"));
                            commentDto.setWorkstationId(_daoImpl.getStringValue(dr, "WORKSTATION_ID"));
                            commentDto.setCommentType(_daoImpl.getStringValue(dr, "COMMENT_TYPE"));
                            commentDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                            commentDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                            commentDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                            commentDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                            // TempRowIndex equals the VO's index in collCommentDto, because the
                            // counter and the list grow together.
                            commentDto.setTempRowIndex(resultArraySizeCounter++);
                            collCommentDto.Add(commentDto);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown without logging. Cleanup in finally still runs before
                // it leaves the method.
                throw ex;
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            // When no row matches, an empty list is returned, never null.
            return collCommentDto;
        }


        /// <summary>
        /// Same filter rules, sentinel tests and row mapping as getCommentDtosForIRP, built on
        /// SQL_GET_MISCELLANEOUS_COMMENT_LIST. The list is returned from inside the try, and the
        /// finally block still disposes the command and closes the reader and connection before the
        /// caller receives it. commentType and applicationType must not be null.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosForMISCELLANEOUS(int commentNbre, int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, int vehId, string commentType, string applicationType, int weightGroupNbr)
        {
            var collCommentDto = new List<CommentDtoVO>();
            CommentDtoVO commentDto = null;
            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                int paramsCount = 0;
                // Each branch appends one filter and raises paramsCount in step with it, using the
                // same > 0, >= 0 and non-blank tests as getCommentDtosForIRP.
                string sql = SQL_GET_MISCELLANEOUS_COMMENT_LIST;
                if (commentNbre > 0)
                {
                    checked
                    {
                        sql = sql + " AND P.COMMENT_NBR=@COMMENT_NBR";
                        paramsCount++;
                    }
                }
                if (accountNbr > 0)
                {
                    checked
                    {
                        sql = sql + " AND P.ACCOUNT_NBR=@ACCOUNT_NBR";
                        paramsCount++;
                    }
                }
                if (flNbr > 0)
                {
                    checked
                    {
                        sql = sql + " AND P.FL_NBR=@FL_NBR";
                        paramsCount++;
                    }
                }
                if (flexpCcYy > 0)
                {
                    checked
                    {
                        sql = sql + " AND (P.FL_EXP_CCYY=@FL_EXP_CCYY OR P.FL_EXP_CCYY=0)";
                        paramsCount++;
                    }
                }
                if (flexpMm > 0)
                {
                    checked
                    {
                        sql = sql + " AND (P.FL_EXP_MM=@FL_EXP_MM OR P.FL_EXP_MM=0)";
                        paramsCount++;
                    }
                }
                if (supNbr >= 0)
                {
                    checked
                    {
                        sql = sql + " AND P.SUP_NBR=@SUP_NBR";
                        paramsCount++;
                    }
                }
                if (weightGroupNbr >= 0)
                {
                    checked
                    {
                        sql = sql + " AND P.WGT_GROUP_NBR=@WGT_GROUP_NBR";
                        paramsCount++;
                    }
                }
                if (vehId >= 0)
                {
                    checked
                    {
                        sql = sql + " AND P.VEH_ID=@VEH_ID";
                        paramsCount++;
                    }
                }
                if (commentType.Trim() != "")
                {
                    checked
                    {
                        sql = sql + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                        paramsCount++;
                    }
                }
                if (applicationType.Trim() != "")
                {
                    checked
                    {
                        sql = sql + " AND P.APPLICATION_TYPE=@APPLICATION_TYPE";
                        paramsCount++;
                    }
                }
                sql += " ORDER BY LAST_UPD_TS DESC";
                databaseConnection = ( this._daoImpl.getDatabaseConnection ( ) );
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, sql);
                // Here the parameters are filled outside a checked block, with index j following
                // the order of the filter tests above.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, paramsCount);
                int j = 0;
                if (commentNbre > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "COMMENT_NBR", commentNbre);
                }
                if (accountNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "ACCOUNT_NBR", accountNbr);
                }
                if (flNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "FL_NBR",flNbr);
                }
                if (flexpCcYy > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "FL_EXP_CCYY", flexpCcYy);
                }
                if (flexpMm > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "FL_EXP_MM", flexpMm);
                }
                if (supNbr >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "SUP_NBR", supNbr);
                }
                if (weightGroupNbr >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "WGT_GROUP_NBR", weightGroupNbr);
                }
                if (vehId >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "VEH_ID", vehId);
                }
                if (commentType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "COMMENT_TYPE", commentType);
                }
                if (applicationType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "APPLICATION_TYPE",applicationType);
                }
                _daoImpl.AddRange(cmd, parameters);
                dr = cmd.ExecuteReader();
                checked
                {
                    int resultArraySizeCounter = 0;
                    while (dr.Read())
                    {
                        if (dr != null)
                        {
                            commentDto = new CommentDtoVO();
                            commentDto.setCommentNbr(_daoImpl.getIntValue(dr, "COMMENT_NBR"));
                            commentDto.setCommentTxt(_daoImpl.getStringValue(dr, "COMMENT_TXT"));
                            commentDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                            commentDto.setDelAllowed(_daoImpl.getStringValue(dr, "DEL_ALLOWED"));
                            commentDto.setLogDel(_daoImpl.getStringValue(dr, "LOG_DEL"));
                            commentDto.setAccessLevel(_daoImpl.getStringValue(dr, "ACCESS_LEVEL"));
                            commentDto.setWorkstationId(_daoImpl.getStringValue(dr, "WORKSTATION_ID"));
                            commentDto.setCommentType(_daoImpl.getStringValue(dr, "COMMENT_TYPE"));
                            commentDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                            commentDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                            commentDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                            commentDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                            commentDto.setTempRowIndex(resultArraySizeCounter++);
                            collCommentDto.Add(commentDto);
                        }
                    }
                    // Returning inside the try means no statement runs after the finally block, so
                    // the method ends here on success.
                    return collCommentDto;
                }
            }
            catch (Exception ex)
            {
                // The caught exception is thrown on unchanged, with no logging or wrapping.
                throw ex;
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
        }


        /// <summary>
        /// Returns non-deleted comments whose relation row has the highest SUP_NBR among the
        /// relation rows that share its ACCOUNT_NBR and pass the same optional filters. For
        /// example, if account 500 with vehId = 3 has relation rows with SUP_NBR 1, 2 and 4, only
        /// the rows with SUP_NBR 4 are returned. The rows are not ordered. commentType must not be
        /// null.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosMaxSupForIRP(int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int vehId, string commentType)
        {

            List<CommentDtoVO> collCommentDto = new List<CommentDtoVO>();
            CommentDtoVO commentDto = null;

            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                int paramsCount = 0;
                string sql = SQL_GET_COMMON_COMMENT_LIST;
                // sqlParam collects the same filters without the P alias, so the MAX(SUP_NBR)
                // subquery is limited to the same rows as the outer query.
                string sqlParam = "";
                if (accountNbr > 0)
                {
                    sql = sql + " AND P.ACCOUNT_NBR=@ACCOUNT_NBR";
                    sqlParam = sqlParam + " AND ACCOUNT_NBR=@ACCOUNT_NBR";
                    paramsCount = paramsCount + 1;
                }

                if (flNbr > 0)
                {
                    sql = sql + " AND P.FL_NBR=@FL_NBR";
                    sqlParam = sqlParam + " AND FL_NBR=@FL_NBR";
                    paramsCount = paramsCount + 1;
                }

                if (flexpCcYy > 0)
                {
                    sql = sql + " AND (P.FL_EXP_CCYY=@FL_EXP_CCYY OR P.FL_EXP_CCYY=0)";
                    sqlParam = sqlParam + " AND (FL_EXP_CCYY=@FL_EXP_CCYY OR FL_EXP_CCYY=0)";
                    paramsCount = paramsCount + 1;
                }

                if (flexpMm > 0)
                {
                    sql = sql + " AND (P.FL_EXP_MM=@FL_EXP_MM OR P.FL_EXP_MM=0)";
                    sqlParam = sqlParam + " AND (FL_EXP_MM=@FL_EXP_MM OR FL_EXP_MM=0)";
                    paramsCount = paramsCount + 1;
                }

                if (vehId >= 0)
                {
                    sql = sql + " AND P.VEH_ID=@VEH_ID";
                    sqlParam = sqlParam + " AND VEH_ID=@VEH_ID";
                    paramsCount = paramsCount + 1;
                }

                if (commentType.Trim() != "")
                {
                    sql = sql + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    sqlParam = sqlParam + " AND COMMENT_TYPE=@COMMENT_TYPE";
                    paramsCount = paramsCount + 1;
                }

                // A correlated subquery. For each outer row it takes the maximum SUP_NBR over the
                // relation rows with the same ACCOUNT_NBR that match sqlParam, and it keeps the
                // outer row only if its own SUP_NBR equals that maximum. The subquery does not
                // check LOG_DEL, so the maximum may come from a relation row whose comment is
                // marked deleted.
                string strSupNbr = " and p.SUP_NBR in (SELECT MAX(SUP_NBR) " +
                           "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_COMMENT_REL_IRP WHERE ACCOUNT_NBR=P.ACCOUNT_NBR " + sqlParam + ") ";
                sql = sql + strSupNbr;
                databaseConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, sql);
                checked
                {
                    // Each placeholder appears twice in the SQL, once in the outer filter and once
                    // in the subquery, but one named parameter feeds both occurrences. paramsCount
                    // therefore counts each filter only once.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, paramsCount);
                    int i = 0;
                    if (accountNbr > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);
                    }

                    if (flNbr > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNbr);
                    }

                    if (flexpCcYy > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flexpCcYy);
                    }

                    if (flexpMm > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", flexpMm);
                    }


                    if (vehId >= 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID", vehId);
                    }

                    if (commentType.Trim() != "")
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[i++], "COMMENT_TYPE", commentType);
                    }
                    _daoImpl.AddRange(cmd, parameters);
                    dr = cmd.ExecuteReader();
                    int resultArraySizeCounter = 0;
                    // Rows are mapped the same way as in getCommentDtosForIRP. Without an ORDER
                    // BY, the TempRowIndex values follow whatever order the database returns.
                    while (dr.Read())
                    {
                        if (dr != null)
                        {
                            commentDto = new CommentDtoVO();
                            commentDto.setCommentNbr(_daoImpl.getIntValue(dr, "COMMENT_NBR"));
                            commentDto.setCommentTxt(_daoImpl.getStringValue(dr, "COMMENT_TXT"));
                            commentDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                            commentDto.setDelAllowed(_daoImpl.getStringValue(dr, "DEL_ALLOWED"));
                            commentDto.setLogDel(_daoImpl.getStringValue(dr, "LOG_DEL"));
                            commentDto.setAccessLevel(_daoImpl.getStringValue(dr, "ACCESS_LEVEL"));
                            commentDto.setWorkstationId(_daoImpl.getStringValue(dr, "WORKSTATION_ID"));
                            commentDto.setCommentType(_daoImpl.getStringValue(dr, "COMMENT_TYPE"));
                            commentDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                            commentDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                            commentDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                            commentDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                            commentDto.setTempRowIndex(resultArraySizeCounter++);
                            collCommentDto.Add(commentDto);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            return collCommentDto;
        }

        /// <summary>
        /// Lists non-deleted comments for an exact account, fleet, year, month and supplement.
        /// Every numeric argument is a filter when it is 0 or above and is skipped when negative.
        /// The year and month must match exactly, with no rows stored as 0 added. OfficeId is not
        /// filled in on these VOs, and the rows are not ordered.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosForSup(int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, string commentType)
        {

            List<CommentDtoVO> collCommentDto = new List<CommentDtoVO>();
            CommentDtoVO commentDto = null;
            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                int paramsCount = 0;
                string sql = SQL_GET_COMMENT_LIST;
                // Because the test is >= 0, passing 0 for accountNbr filters on ACCOUNT_NBR = 0. A
                // negative value is the only way to drop this filter.
                if (accountNbr >= 0)
                {
                    sql = sql + " AND P.ACCOUNT_NBR=@ACCOUNT_NBR";
                    paramsCount = checked(paramsCount + 1);
                }
                if (flNbr >= 0)
                {
                    sql = sql + " AND P.FL_NBR=@FL_NBR";
                    paramsCount = checked(paramsCount + 1);
                }
                // Unlike the other list methods, there is no "OR ... = 0" here, so rows not tied
                // to a year or month are excluded when a year or month is given.
                if (flexpCcYy >= 0)
                {
                    sql = sql + " AND P.FL_EXP_CCYY=@FL_EXP_CCYY";
                    paramsCount = checked(paramsCount + 1);
                }
                if (flexpMm >= 0)
                {
                    sql = sql + " AND P.FL_EXP_MM=@FL_EXP_MM";
                    paramsCount = checked(paramsCount + 1);
                }
                if (supNbr >= 0)
                {
                    sql = sql + " AND P.SUP_NBR=@SUP_NBR";
                    paramsCount = checked(paramsCount + 1);
                }
                // The comparison uses no Trim, so a commentType made only of whitespace is treated
                // as a real filter value and matched literally.
                if (commentType != "")
                {
                    sql = sql + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    paramsCount = checked(paramsCount + 1);
                }
                databaseConnection = (this._daoImpl.getDatabaseConnection() );
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, sql);
                // The parameter array is sized from paramsCount, and the tests below mirror the
                // ones above, so index j ends exactly at paramsCount.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, paramsCount);
                int j = 0;
                if (accountNbr >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "ACCOUNT_NBR", accountNbr);
                }
                if (flNbr >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "FL_NBR", flNbr);
                }
                if (flexpCcYy >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "FL_EXP_CCYY", flexpCcYy);
                }
                if (flexpMm >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "FL_EXP_MM", flexpMm);
                }
                if (supNbr >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "SUP_NBR", supNbr);
                }
                if (commentType != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "COMMENT_TYPE", commentType);
                }
                _daoImpl.AddRange(cmd, parameters);
                dr = cmd.ExecuteReader();
                checked
                {
                    int resultArraySizeCounter = 0;
                    while (dr.Read())
                    {
                        if (dr != null)
                        {
                            commentDto = new CommentDtoVO();
                            commentDto.setCommentNbr(_daoImpl.getIntValue(dr, "COMMENT_NBR"));
                            commentDto.setCommentTxt(_daoImpl.getStringValue(dr, "COMMENT_TXT"));
                            commentDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                            commentDto.setDelAllowed(_daoImpl.getStringValue(dr, "DEL_ALLOWED"));
                            commentDto.setLogDel(_daoImpl.getStringValue(dr, "LOG_DEL"));
                            commentDto.setAccessLevel(_daoImpl.getStringValue(dr, "ACCESS_LEVEL"));
                            commentDto.setWorkstationId(_daoImpl.getStringValue(dr, "WORKSTATION_ID"));
                            commentDto.setCommentType(_daoImpl.getStringValue(dr, "COMMENT_TYPE"));
                            commentDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                            commentDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                            commentDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                            // The mapping here sets no OfficeId, so callers of this method see
                            // whatever CommentDtoVO gives that property by default.
                            commentDto.setTempRowIndex(resultArraySizeCounter++);
                            collCommentDto.Add(commentDto);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            return collCommentDto;
        }


        /// <summary>
        /// Parenthesized query over MCS_DOCUMENT and MCS_DOCUMENT_REL_IRP, joined on ACCOUNT_NBR
        /// and DOC_NBR. It keeps documents with DOC_STAT_IND = 'O' and MODULE_NAME = 'VEH' for one
        /// account, fleet, year, supplement and month. All five placeholders must be bound.
        /// </summary>
        private static string SQL_DocumentOutStanding = "\r\n                    (SELECT * FROM  " + BasicDao.SCHEMA_TRANS + ".MCS_DOCUMENT MD," + BasicDao.SCHEMA_TRANS + ".MCS_DOCUMENT_REL_IRP MDI where MDI.ACCOUNT_NBR = MD.ACCOUNT_NBR\r\n                    AND MD.DOC_NBR=MDI.DOC_NBR\r\n                    AND MD.DOC_STAT_IND='O' AND MDI.MODULE_NAME='VEH'  AND MDI.ACCOUNT_NBR=@ACCOUNT_NBR\r\n                     AND MDI.FL_NBR=@FL_NBR AND MDI.FL_EXP_CCYY=@FL_EXP_CCYY\r\n                    AND MDI.SUP_NBR=@SUP_NBR AND MDI.FL_EXP_MM=@FL_EXP_MM)";

        /// <summary>
        /// Same as SQL_DocumentOutStanding with an added DOC_TYPE IN ('HVUT') condition, which
        /// narrows the match to that document type.
        /// </summary>
        private static string SQL_DocumentOutStandingForCredential = "\r\n                    (SELECT * FROM  " + BasicDao.SCHEMA_TRANS + ".MCS_DOCUMENT MD," + BasicDao.SCHEMA_TRANS + ".MCS_DOCUMENT_REL_IRP MDI where MDI.ACCOUNT_NBR = MD.ACCOUNT_NBR\r\n                    AND MD.DOC_NBR=MDI.DOC_NBR\r\n                    AND MD.DOC_STAT_IND='O' AND MDI.MODULE_NAME='VEH'  AND MDI.ACCOUNT_NBR=@ACCOUNT_NBR\r\n                     AND MDI.FL_NBR=@FL_NBR AND MDI.FL_EXP_CCYY=@FL_EXP_CCYY\r\n                     AND DOC_TYPE IN ('HVUT')\r\n                    AND MDI.SUP_NBR=@SUP_NBR AND MDI.FL_EXP_MM=@FL_EXP_MM)";


        /// <summary>
        /// Same as SQL_DocumentOutStanding with a sixth condition on VEH_ID, which limits the check
        /// to one vehicle.
        /// </summary>
        private static string SQL_DocumentOutStanding_FOR_VEH = "\r\n                    (SELECT * FROM  " + BasicDao.SCHEMA_TRANS + ".MCS_DOCUMENT MD," + BasicDao.SCHEMA_TRANS + ".MCS_DOCUMENT_REL_IRP MDI where MDI.ACCOUNT_NBR = MD.ACCOUNT_NBR\r\n                    AND MD.DOC_NBR=MDI.DOC_NBR\r\n                    AND MD.DOC_STAT_IND='O' AND MDI.MODULE_NAME='VEH'  AND MDI.ACCOUNT_NBR=@ACCOUNT_NBR\r\n                    AND MDI.FL_NBR=@FL_NBR AND MDI.FL_EXP_CCYY=@FL_EXP_CCYY\r\n                    AND MDI.SUP_NBR=@SUP_NBR AND MDI.FL_EXP_MM=@FL_EXP_MM AND MDI.VEH_ID=@VEH_ID)";

        /// <summary>
        /// Returns true when no outstanding 'VEH' document matches the five keys, and false as soon
        /// as one row exists. The fleet, supplement, year and month arrive as short and are bound
        /// as given. Failures are logged and rethrown as DaoException.
        /// </summary>
        public bool GetAnyDocumentFromOutStanding(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)
        {
            logger.debug("Entering McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding()");
            // isEmpty starts as true and changes only when the reader yields a row, so a query
            // that returns nothing reports true.
            bool isEmpty = true;
            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                databaseConnection = ( this._daoImpl.getDatabaseConnection ( ) );
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, SQL_DocumentOutStanding);
                {
                    // Five parameters, one for each placeholder of SQL_DocumentOutStanding. The
                    // order of the Populate calls does not have to match the order of the
                    // placeholders in the SQL.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", fleetNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", fleetExpYr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", suppNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", fleetExpMn);
                    _daoImpl.AddRange(cmd, parameters);
                    dr = cmd.ExecuteReader();
                    // A single Read is enough, because the answer only depends on whether at least
                    // one row exists. No column is read.
                    if (dr.Read())
                    {
                        isEmpty = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding():" + ex);
                // DaoException wraps the original exception as its inner exception, after the full
                // exception text has been logged.
                throw new DaoException("Exception in McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding():" + ex.Message, ex);
            }
            finally
            {
                if(cmd != null)
                {
                    cmd.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if(databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding()");
            return isEmpty;
        }

        /// <summary>
        /// Same check as the five-argument GetAnyDocumentFromOutStanding, but against
        /// SQL_DocumentOutStandingForCredential, so only 'HVUT' documents count. It returns true
        /// when none match.
        /// </summary>
        public bool GetAnyDocumentFromOutStandingFrCred(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)
        {
            logger.debug("Entering McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStandingFrCred()");
            bool isEmpty = true;
            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                databaseConnection = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, SQL_DocumentOutStandingForCredential);
                {
                    // The parameter set is identical to the five-argument overload; the DOC_TYPE
                    // condition needs no parameter because its value is written into the SQL.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", fleetNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", fleetExpYr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", suppNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", fleetExpMn);
                    _daoImpl.AddRange(cmd, parameters);
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        isEmpty = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStandingFrCred():" + ex);
                throw new DaoException("Exception in McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStandingFrCred():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStandingFrCred()");
            return isEmpty;
        }

        /// <summary>
        /// Overload that adds vehId, so a document counts only if its relation row also carries
        /// that VEH_ID. It returns true when no row matches and false otherwise.
        /// </summary>
        public bool GetAnyDocumentFromOutStanding(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn, int vehId)
        {
            logger.debug("Entering McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding()");
            bool isEmpty = true;
            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                databaseConnection = this._daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, SQL_DocumentOutStanding_FOR_VEH);
                {
                    // Six slots: the five shared keys plus VEH_ID for
                    // SQL_DocumentOutStanding_FOR_VEH.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", fleetNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", fleetExpYr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", suppNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", fleetExpMn);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID", vehId);
                    _daoImpl.AddRange(cmd, parameters);
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        isEmpty = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding():" + ex);
                throw new DaoException("Exception in McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (databaseConnection != null)
                {
                    databaseConnection.Close();
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql().GetAnyDocumentFromOutStanding()");
            return isEmpty;
        }

        /// <summary>
        /// Lists every 'VEH' document relation for one account, fleet, year, supplement and
        /// vehicle, whatever its DOC_STAT_IND. It does not filter on FL_EXP_MM, so all months for
        /// the given year are returned.
        /// </summary>
        private static string SQL_DOC_RECORD_FOR_INVOICE = " SELECT * FROM  " + BasicDao.SCHEMA_TRANS + ".MCS_DOCUMENT_REL_IRP MDI," + BasicDao.SCHEMA_TRANS + ".MCS_DOCUMENT MD where MDI.ACCOUNT_NBR = MD.ACCOUNT_NBR\r\n                    AND MD.DOC_NBR=MDI.DOC_NBR AND MDI.MODULE_NAME='VEH'  AND MDI.ACCOUNT_NBR=@ACCOUNT_NBR\r\n                     AND MDI.FL_NBR=@FL_NBR AND MDI.FL_EXP_CCYY=@FL_EXP_CCYY  AND MDI.SUP_NBR=@SUP_NBR AND MDI.VEH_ID=@VEH_ID";
        /// <summary>
        /// Maps document rows into McsCommentRelIrpDto objects, putting document columns into the
        /// comment-named properties. Only those properties are filled, while WeightGroupNbr and
        /// CommentExpDt are not set. It returns an empty list when nothing matches. Failures are
        /// logged and rethrown as DaoException.
        /// </summary>
        public List<McsCommentRelIrpDto> getDocumentListForInvoice(int accNo, short flNo, short flExpYr, short supNo, int vehId)
        {
            logger.debug("Entering McsCommentRelIrpDaoSql().getDocumentListForInvoice()");
            var IrpDtoList = new List<McsCommentRelIrpDto>();
            IDbConnection databaseConnection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                databaseConnection = ( this._daoImpl.getDatabaseConnection ( ) );
                cmd = _daoImpl.CreateIDbCommand(databaseConnection, SQL_DOC_RECORD_FOR_INVOICE);
                {
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flExpYr);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID", vehId);
                    _daoImpl.AddRange(cmd, parameters);
                    dr = cmd.ExecuteReader();
                    // Each row becomes a new DTO appended in reader order. The query has no ORDER
                    // BY, so that order is not fixed.
                    while (dr.Read())
                    {
                        McsCommentRelIrpDto McsDRDto = null;
                        if (dr != null)
                        {
                            McsDRDto = new McsCommentRelIrpDto();
                            McsDRDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                            // ApplicationType carries the document's DOC_TYPE here, not an
                            // application type from the relation table.
                            McsDRDto.ApplicationType = _daoImpl.getStringValue(dr, "DOC_TYPE");
                            // CommentNbr carries DOC_NBR, so callers of this method must read it
                            // as a document number.
                            McsDRDto.CommentNbr = _daoImpl.getIntValue(dr, "DOC_NBR");
                            // CommentType carries DOC_STAT_IND. Because this query does not filter
                            // on status, the value can be 'O' or any other stored status.
                            McsDRDto.CommentType = _daoImpl.getStringValue(dr, "DOC_STAT_IND");
                            McsDRDto.FlExpCcyy = _daoImpl.getIntValue(dr, "FL_EXP_CCYY");
                            McsDRDto.FlExpMm = _daoImpl.getIntValue(dr, "FL_EXP_MM");
                            McsDRDto.FlNbr = _daoImpl.getIntValue(dr, "FL_NBR");
                            McsDRDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                            McsDRDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                            McsDRDto.SupNbr = _daoImpl.getIntValue(dr, "SUP_NBR");
                            McsDRDto.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
                            McsDRDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                            McsDRDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                            IrpDtoList.Add(McsDRDto);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentRelIrpDaoSql().getDocumentListForInvoice():" + ex);
                throw new DaoException("Exception in McsCommentRelIrpDaoSql().getDocumentListForInvoice():" + ex.Message, ex);
            }
            finally
            {
                if ( cmd != null )
                {
                    cmd.Dispose ( );
                }
                if ( dr != null )
                {
                    dr.Close ( );
                }
                if ( databaseConnection != null )
                {
                    databaseConnection.Close ( );
                }
            }
            logger.debug("Exiting McsCommentRelIrpDaoSql().getDocumentListForInvoice()");
            return IrpDtoList;
        }
    }
}
