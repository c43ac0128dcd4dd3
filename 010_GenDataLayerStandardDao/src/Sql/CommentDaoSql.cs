/*
 * Stores and reads comment records in the MCS_COMMENT table and reads comment code rows from
 * CD_COMMENT, all through an injected IDao helper that supplies connections, commands, parameters
 * and typed column reads. Every public method opens its own connection, builds a parameterized
 * command from one of the SQL strings below, runs it, and closes the command, reader and
 * connection in a finally block, so no connection or transaction is shared between calls. The
 * single-row and CD_COMMENT methods log failures and wrap them in DaoException, while the two list
 * methods rethrow the original exception. Callers wanting a new key call getCommentNbr before
 * insertMcsCommentDto, because the insert writes whatever COMMENT_NBR the DTO already carries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Concrete class to Comment Dao
    /// </summary>
    public class CommentDaoSql : BasicDao, CommentDao
    {

        #region [SQLs]
        /// <summary>
        /// Insert text for one MCS_COMMENT row; its ten named placeholders are filled by
        /// insertMcsCommentDto, which creates exactly ten parameters to match them.
        /// </summary>
        private static String SQL_INSERT_MCS_COMMENT = "Insert into "+ BasicDao.SCHEMA_TRANS + @".MCS_COMMENT
            (ACCESS_LEVEL,
             APPLICATION_TYPE,
             COMMENT_NBR,
             COMMENT_TXT,
             DEL_ALLOWED,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LOG_DEL,
             OFFICE_ID,
             WORKSTATION_ID)
            values
            (@ACCESS_LEVEL,@APPLICATION_TYPE,@COMMENT_NBR,@COMMENT_TXT,@DEL_ALLOWED,@LAST_UPD_TS,@LAST_UPD_USERID,@LOG_DEL,@OFFICE_ID,@WORKSTATION_ID)";

        /// <summary>
        /// Fetches a row by its comment number; getMcsCommentDto reads only the first row returned.
        /// </summary>
        private static String SQL_GET_MCS_COMMENT = "Select * from " + BasicDao.SCHEMA_TRANS + @".MCS_COMMENT
            where COMMENT_NBR =@COMMENT_NBR";

        /// <summary>
        /// COMMENT_NBR appears only in the WHERE clause, so an update can change every column
        /// except the key that identifies the row.
        /// </summary>
        private static String SQL_UPDATE_MCS_COMMENT = "Update " + BasicDao.SCHEMA_TRANS + @".MCS_COMMENT
            set ACCESS_LEVEL =@ACCESS_LEVEL,
                APPLICATION_TYPE =@APPLICATION_TYPE,
                COMMENT_TXT =@COMMENT_TXT,
                DEL_ALLOWED =@DEL_ALLOWED,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                LOG_DEL =@LOG_DEL,
                OFFICE_ID =@OFFICE_ID,
                WORKSTATION_ID =@WORKSTATION_ID
            where COMMENT_NBR =@COMMENT_NBR
";

        /// <summary>
        /// Removes the row physically, as opposed to the LOG_DEL flag that the list query filters
        /// on.
        /// </summary>
        private static String SQL_DELETE_MCS_COMMENT = "Delete from " + BasicDao.SCHEMA_TRANS + @".MCS_COMMENT
            where COMMENT_NBR =@COMMENT_NBR";


        /// <summary>
        /// Base query for getCommentVOList: it joins each comment to its relation row (in the
        /// OOSCHEMA_TRANS schema) to pick up COMMENT_TYPE, and it already ends in a WHERE clause,
        /// which is why every optional filter added later begins with AND. Rows with LOG_DEL other
        /// than 'N' are excluded.
        /// </summary>
        private static String SQL_GET_COMMENT_LIST = "SELECT  C.*, P.COMMENT_TYPE FROM " + BasicDao.SCHEMA_TRANS + @".MCS_COMMENT C INNER JOIN
        " + BasicDao.OOSCHEMA_TRANS + @".MCS_COMMENT_REL_CPARS P ON C.COMMENT_NBR = P.COMMENT_NBR WHERE P.ACCOUNT_NBR=@ACCOUNT_NBR AND C.LOG_DEL = 'N'" ;
        /// <summary>
        /// Base query for getCommonCommentVOList; it joins comments to the common relation table
        /// for COMMENT_TYPE and, unlike the account query, applies no LOG_DEL filter.
        /// </summary>
        private static String SQL_GET_COMMON_COMMENT_LIST = "SELECT  C.*, P.COMMENT_TYPE FROM " + BasicDao.SCHEMA_TRANS + @".MCS_COMMENT C INNER JOIN
        " + BasicDao.SCHEMA_TRANS + @".MCS_COMMENT_REL_COMMON P ON C.COMMENT_NBR = P.COMMENT_NBR";


        /// <summary>
        /// Reads code rows from CD_COMMENT under BasicDao.SCHEMA rather than the transaction schema
        /// used by the other statements; getCdCommentDto may append a COMMENT_TYPE condition.
        /// </summary>
        private static string SQL_GET_CD_COMMENT = @"Select * from " + BasicDao.SCHEMA + @".CD_COMMENT
            where APPLICATION_TYPE =@APPLICATION_TYPE ";

        #endregion [SQL]

        /// <summary>
        /// Draws the next value of the comment number sequence under the alias seq; each execution
        /// consumes a value whether or not the caller then inserts a row.
        /// </summary>
        private String SQL_GET_MAX_COMMENT_NBR = @"SELECT NEXT VALUE FOR " + BasicDao.SCHEMA_TRANS + ".SEQ_MCS_COMMENT__COMMENT_NBR AS seq";
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public CommentDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            // The helper kept here is used by every method for connections, commands, parameters
            // and column reads.
            _daoImpl = daoImpl;
            // The logger records entry, exit and failures, including serialized input data on
            // errors.
            logger = new AppLogger(typeof(CommentDaoSql));
            _isInitialized = true;
            
        }
        #endregion Constructors

        #region insertMcsCommentDto(McsCommentDto mcsCommentDto) methods
        /// <summary>
        /// This method inserts a row into the MCS_COMMENT table. 
        /// It takes Dto McsCommentDto  and Maps the values to the columns on the table.
        /// It throws DaoException if it encounters any errors during Database transaction.
        /// </summary>
        /// <param name="mcsCommentDto">McsCommentDto</param>
        public void insertMcsCommentDto(CommentDto mcsCommentDto)
        {

            // The DTO is read for all ten values, so a null DTO fails at the first parameter and
            // surfaces as DaoException.
            logger.debug("Entering McsCommentDaoSql.insertMcsCommentDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_COMMENT);

                // Ten parameter slots, one per placeholder; iParam walks the array so each
                // Populate call fills the next slot in turn.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cmd, 10);

                int iParam = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "ACCESS_LEVEL", mcsCommentDto.AcessLevel);
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "APPLICATION_TYPE", mcsCommentDto.getApplicationType());
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "COMMENT_NBR", mcsCommentDto.CommentNbr);
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "COMMENT_TXT", mcsCommentDto.CommentTxt);
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "DEL_ALLOWED", mcsCommentDto.getDelAllowed());
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "LAST_UPD_TS", mcsCommentDto.getLastUpdTs());
                // The user id is stored upper-cased; a null user id throws inside the try and is
                // reported as DaoException.
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "LAST_UPD_USERID", mcsCommentDto.getLastUpdUserid().ToUpper());
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "LOG_DEL", mcsCommentDto.LogDel);
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "OFFICE_ID", mcsCommentDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "WORKSTATION_ID", mcsCommentDto.getWorkstationId());
                _daoImpl.AddRange(cmd, sqlParams);
                // The row count is not checked, so success only means the statement ran without
                // error.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The whole DTO is serialized into the log message so the failing values can be
                // seen alongside the error.
                logger.fatal("Exception in McsCommentDaoSql.insertMcsCommentDto()-Data[" + SerializationUtil.InvokeMethods(mcsCommentDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception in McsCommentDaoSql.insertMcsCommentDto():" + ex.Message, ex);
            }
            finally
            {
                // Command and connection are released in the finally block whether the insert
                // succeeded or threw.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsCommentDaoSql.insertMcsCommentDto()");
        }


        #endregion insertMcsCommentDto(McsCommentDto mcsCommentDto) method

        #region getMcsCommentDto(int commentNbr) methods

        /// <summary>
        /// This method retrieves a unique McsCommentDto from the MCS_COMMENT 
        /// table for a given unique value commentNbr.
        /// It has RuntimeException for any Database errors.
        /// </summary>
        /// <param name="commentNbr">int</param>
        /// <returns>McsCommentDto</returns>
        public CommentDto getMcsCommentDto(int commentNbr)
        {
            logger.debug("Entering McsCommentDaoSql.getMcsCommentDto()");
            // This dictionary feeds only the error log message; the query itself uses the
            // parameter built below.
            Dictionary<string, object> paramValues = new Dictionary<string, object>();

            paramValues.Add("commentNbr", commentNbr);

            CommentDto mcsCommentDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_COMMENT);

                // One slot for the single COMMENT_NBR placeholder.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int iParam = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "COMMENT_NBR", commentNbr);
                _daoImpl.AddRange(cmd, sqlParams);

                dr = cmd.ExecuteReader();

                // Only the first row is mapped; when no row matches, the method returns null
                // instead of throwing.
                if (dr.Read())
                {
                    // rsToDto relies on Read having already positioned the reader on a row.
                    mcsCommentDto = rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentDaoSql.getMcsCommentDto()-Data["
                             + SerializationUtil.GiveStringOfParas(paramValues) + "]"
                             + ex.Message, ex);
                // Any provider or mapping error is logged with the requested number and rethrown
                // wrapped in DaoException.
                throw new DaoException("Exception in McsCommentDaoSql.getMcsCommentDto():" + ex.Message, ex);
            }
            finally
            {
                // The command is disposed before the reader is closed here; both are released
                // before the connection is closed.
                if (cmd != null)
                    cmd.Dispose();

                if (dr != null)
                    dr.Close();

                if (conn != null)
                    conn.Close();

            }
            logger.debug("Exiting McsCommentDaoSql.getMcsCommentDto()");
            // Returns the mapped DTO, or null when no row had the given number.
            return mcsCommentDto;
        }

        #endregion getMcsCommentDto(int commentNbr) methods

        #region updateMcsCommentDto(McsCommentDto mcsCommentDto) methods
        /// <summary>
        /// This method updates a unique row in the MCS_COMMENT table
        /// It takes McsCommentDto and Maps the column values onto the 
        /// columns on thhe database table.
        /// It has a Runtime exception to count for any Database Errors.
        /// </summary>
        /// <param name="mcsCommentDto">McsCommentDto</param>
        public void updateMcsCommentDto(CommentDto mcsCommentDto)
        {
            // Overwrites every non-key column with the DTO's values, so fields left unset on the
            // DTO replace stored data.
            logger.debug("Entering McsCommentDaoSql.updateMcsCommentDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_COMMENT);

                // Ten slots: nine SET columns plus the COMMENT_NBR key.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cmd, 10);

                int iParam = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "ACCESS_LEVEL", mcsCommentDto.getAcessLevel());
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "APPLICATION_TYPE", mcsCommentDto.getApplicationType());
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "COMMENT_TXT", mcsCommentDto.getCommentTxt());
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "DEL_ALLOWED", mcsCommentDto.getDelAllowed());
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "LAST_UPD_TS", mcsCommentDto.getLastUpdTs());
                // As in the insert, the user id is upper-cased, and a null value ends in
                // DaoException.
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "LAST_UPD_USERID", mcsCommentDto.getLastUpdUserid().ToUpper());
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "LOG_DEL", mcsCommentDto.getLogDel());
                // Parameters are populated by name, so WORKSTATION_ID and OFFICE_ID appear in a
                // different order than in the SET list.
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "WORKSTATION_ID", mcsCommentDto.getWorkstationId());
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "OFFICE_ID", mcsCommentDto.OfficeId);
                // The key goes last and selects which row the SET clause changes; a number
                // matching no row updates nothing and raises no error.
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "COMMENT_NBR", mcsCommentDto.getCommentNbr());
                _daoImpl.AddRange(cmd, sqlParams);
                // Affected rows are not counted, so an update of a missing row returns normally.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The full DTO is logged with the error message before wrapping in DaoException.
                logger.fatal("Exception in McsCommentDaoSql.updateMcsCommentDto()-Data[" + SerializationUtil.InvokeMethods(mcsCommentDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception in McsCommentDaoSql.updateMcsCommentDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsCommentDaoSql.updateMcsCommentDto()");
        }



        #endregion updateMcsCommentDto(McsCommentDto mcsCommentDto) methods

        #region deleteMcsCommentDto(int commentNbr) methods
        /// <summary>
        /// This method deletes a unique row in the MCS_COMMENT table
        /// for a given primary key value commentNbr.
        /// It has a Runtime exception if it encounters any database errors.
        /// </summary>
        /// <param name="commentNbr">int</param>
        public void deleteMcsCommentDto(int commentNbr)
        {
            // Physically deletes by key; deleting a number that does not exist runs without error.
            logger.debug("Entering McsCommentDaoSql.deleteMcsCommentDto()");

            Dictionary<string, object> paramValues = new Dictionary<string, object>();

            // Used only to include the requested number in the error log text.
            paramValues.Add("commentNbr", commentNbr);

            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_COMMENT);

                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int iParam = 0;
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "COMMENT_NBR", commentNbr);
                _daoImpl.AddRange(cmd, sqlParams);

                // The affected-row count is ignored, so zero deleted rows is indistinguishable
                // from one.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the exception object is not passed to the logger here,
                // only its message.
                logger.fatal("Exception in McsCommentDaoSql.deleteMcsCommentDto()-Data["
                             + SerializationUtil.GiveStringOfParas(paramValues)
                             + "]:"
                             + ex.Message);
                throw new DaoException("Exception in McsCommentDaoSql.deleteMcsCommentDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsCommentDaoSql.deleteMcsCommentDto()");
        }


        #endregion deleteMcsCommentDto(int commentNbr) methods

        /// <summary>
        /// This Method gets the next value of the comment number sequence.
        /// It has a RuntimeException for any database errors.
        /// </summary>
        /// <returns>int</returns>
        public int getCommentNbr()
        {
            // Returns the next sequence value to use as COMMENT_NBR for a new comment.
            logger.debug("Entering McsCommentDaoSql.getCommentNbr()");

            // Starts at 1, which is what the caller receives if the reader yields no row.
            int intReturn = 1;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MAX_COMMENT_NBR);
                // The command already holds this text from CreateIDbCommand; it is set again and
                // marked as plain text.
                cmd.CommandText = SQL_GET_MAX_COMMENT_NBR;
                cmd.CommandType = CommandType.Text;
                dr = cmd.ExecuteReader();
                // The sequence query yields one row; the loop keeps the last value read, so with
                // one row it is that value.
                while (dr.Read())
                {
                    // Convert.ToInt32 turns the provider's numeric type into an int; a value
                    // beyond int range throws and becomes DaoException.
                    intReturn = Convert.ToInt32(dr["seq"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentDaoSql.getCommentNbr():" + ex);
                throw new DaoException("Exception in McsCommentDaoSql.getCommentNbr():" + ex.Message, ex);
            }
            finally
            {
                // Reader, then command, then connection are released in that order.
                if (dr != null)
                    dr.Close();

                if(cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsCommentDaoSql.getCommentNbr()");
            return intReturn;
        }


        #region getCommentVOList(...) method
        /// <summary>
        /// This Method gets the Comments List
        /// </summary>
        /// <param name="accountNbr">int</param>
        /// <param name="permitYear">int</param>
        /// <param name="seqNbr">int</param>
        /// <param name="supNbr">int</param>
        /// <param name="permitNbr">String</param>
        /// <param name="permitCD">String</param>
        /// <param name="commentType">String</param>
        /// <param name="permitMm">short</param>
        /// <returns>List of CommentVO</returns>
        public List<CommentDtoVO> getCommentVOList(int accountNbr, int permitYear, int seqNbr, int supNbr, String permitNbr, string permitCD, string commentType, short permitMm)
        {

            // Builds the WHERE clause from the arguments, so the SQL text and the parameter count
            // vary per call; the result is empty, not null, when nothing matches.
            List<CommentDtoVO> vos = new List<CommentDtoVO>();
            CommentDtoVO vo = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // One-based position counter stored on each returned item in result order.
            int RowOrder = 1;

            try
            {
                // Starts at 1 because ACCOUNT_NBR is always bound; each optional filter below adds
                // one.
                int paramCount = 1;
                string sql = SQL_GET_COMMENT_LIST;

                // Sentinel rules: permitYear and permitMm are filters only when above zero, seqNbr
                // and supNbr when zero or more, and the strings when not blank after trimming.
                // Example: permitYear 5, seqNbr -1, supNbr 0, permitCD "", commentType "A",
                // permitMm 0 adds PERMIT_CCYY, SUP_NBR and COMMENT_TYPE, giving paramCount 4.
                if (permitYear > 0)
                {
                    sql += " AND P.PERMIT_CCYY=@PERMIT_CCYY";
                    paramCount++;
                }
                // -1 means no filter, so zero is a real sequence number that is matched.
                if (seqNbr > -1)
                {
                    sql += " AND P.SEQ_NBR=@SEQ_NBR";
                    paramCount++;
                }
                if (supNbr > -1)
                {
                    sql += " AND P.SUP_NBR=@SUP_NBR";
                    paramCount++;
                }
                // Trim is called directly, so permitCD and commentType must not be null; an
                // all-space value counts as no filter.
                if (permitCD.Trim() != "")
                {
                    sql += " AND P.PERMIT_CD=@PERMIT_CD";
                    paramCount++;
                }
                if (commentType.Trim() != "")
                {
                    sql += " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    paramCount++;
                }
                if (permitMm > 0)
                {
                    sql += " AND P.PERMIT_MM =@PERMIT_MM";
                    paramCount++;
                }
                // Newest comments come first; the column is unqualified in the ORDER BY.
                sql += " ORDER BY LAST_UPD_TS DESC";

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // The array is sized from the count gathered above, so it holds exactly the
                // account number plus one slot per active filter.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cmd, paramCount);


                // This second pass repeats the same conditions in the same order as the SQL
                // building above; if the two ever disagree, slots are left unfilled or the index
                // runs past the array.
                int iParam = 0;
                // The account number is always bound and always occupies the first slot.
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "ACCOUNT_NBR", accountNbr);
                if (permitYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "PERMIT_CCYY", permitYear);
                }
                if (seqNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "SEQ_NBR", seqNbr);
                }
                if (supNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "SUP_NBR", supNbr);
                }
                if (permitCD.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "PERMIT_CD", permitCD);
                }
                if (commentType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "COMMENT_TYPE", commentType);
                }
                if (permitMm > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "PERMIT_MM", permitMm);
                }

                // All slots are attached at once after filling; the provider binds them by name.
                _daoImpl.AddRange(cmd, sqlParams);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    if (dr != null)
                    {
                        // Each row becomes a new CommentDtoVO with the comment columns plus
                        // COMMENT_TYPE from the relation table.
                        vo = new CommentDtoVO();
                        vo.AccessLevel = _daoImpl.getStringValue(dr, "ACCESS_LEVEL");
                        vo.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                        vo.CommentNbr = _daoImpl.getIntValue(dr, "COMMENT_NBR");
                        vo.CommentTxt = _daoImpl.getStringValue(dr, "COMMENT_TXT");
                        vo.CommentType = _daoImpl.getStringValue(dr, "COMMENT_TYPE");
                        vo.DelAllowed = _daoImpl.getStringValue(dr, "DEL_ALLOWED");
                        vo.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                        vo.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                        vo.LogDel = _daoImpl.getStringValue(dr, "LOG_DEL");
                        vo.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                        vo.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                        // Example: the third row read gets TempRowIndex 3, matching its position
                        // under the newest-first ordering.
                        vo.TempRowIndex = RowOrder;
                        vos.Add(vo);
                        RowOrder = RowOrder + 1;
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is rethrown as is, without logging and without wrapping in
                // DaoException, so callers see the provider's own exception type here.
                throw ex;
            }
            finally
            {

                // Command, reader and connection are all released whether the loop finished or
                // threw.
                if (cmd != null)
                    cmd.Dispose();

                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                    conn.Close();
            }

            // Returns the list in newest-first order; it is empty when no row passes the filters.
            return vos;
        }



        #endregion getCommentVOList(...) method
        /// <summary>
        /// Lists comments through the common relation table, with each filter optional: a blank
        /// commentIdxType or commentType, a histTs of DateTime.MinValue and a null or empty
        /// commentIdx each leave that condition out.
        /// </summary>
        public List<CommentDtoVO> getCommonCommentVOList(string commentIdx, string commentIdxType, string commentType, DateTime histTs)
        {

            List<CommentDtoVO> vos = new List<CommentDtoVO>();
            CommentDtoVO vo = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                // Starts at 0 because, unlike the account query, no parameter is always present.
                int paramCount = 0;
                string sql = SQL_GET_COMMON_COMMENT_LIST;

                // StringUtil.isBlank decides whether the index-type filter applies; the same check
                // is repeated when binding below.
                if (!StringUtil.isBlank(commentIdxType))
                {
                    sql += " AND P.COMMENT_IDX_TYPE=@COMMENT_IDX_TYPE";
                    paramCount++;
                }

                if (!StringUtil.isBlank(commentType))
                {
                    sql += " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    paramCount++;
                }
                // DateTime.MinValue means no cutoff; any other value keeps only comments last
                // updated at or before histTs.
                if (histTs != DateTime.MinValue)
                {
                    sql += @" AND C.LAST_UPD_TS <=@LAST_UPD_TS";
                    paramCount++;
                }
                // Only null or exactly empty skip this filter, so a string of spaces is still
                // bound and matched literally.
                if (commentIdx != null && commentIdx != String.Empty)
                {
                    sql += " AND P.COMMENT_IDX =@COMMENT_IDX";
                    paramCount++;
                }
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // With no filters active this array has zero slots and the base join runs with no
                // parameters.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cmd, paramCount);


                // The binding pass mirrors the four conditions above in the same order so each
                // slot matches one appended placeholder.
                int iParam = 0;
                if (!StringUtil.isBlank(commentIdxType))
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "COMMENT_IDX_TYPE", commentIdxType);
                }

                if (!StringUtil.isBlank(commentType))
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "COMMENT_TYPE", commentType);
                }
                if (histTs != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "LAST_UPD_TS", histTs);
                }
                if (commentIdx != null && commentIdx != String.Empty)
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "COMMENT_IDX", commentIdx);
                }

                _daoImpl.AddRange(cmd, sqlParams);
                dr = cmd.ExecuteReader();


                // Zero-based row counter, unlike the one-based counter in getCommentVOList.
                int temp = 0;
                while (dr.Read())
                {
                    if (dr != null)
                    {
                        // The same columns as the account list are copied into a new CommentDtoVO
                        // per row, in reader order since no ORDER BY is added.
                        vo = new CommentDtoVO();
                        vo.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                        vo.AccessLevel = _daoImpl.getStringValue(dr, "ACCESS_LEVEL");
                        vo.CommentNbr = _daoImpl.getIntValue(dr, "COMMENT_NBR");
                        vo.CommentTxt = _daoImpl.getStringValue(dr, "COMMENT_TXT");
                        vo.DelAllowed = _daoImpl.getStringValue(dr, "DEL_ALLOWED");
                        vo.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                        vo.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                        vo.CommentType = _daoImpl.getStringValue(dr, "COMMENT_TYPE");
                        vo.LogDel = _daoImpl.getStringValue(dr, "LOG_DEL");
                        vo.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                        vo.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                        // Example: the first row read gets TempRowIndex 0, the second 1.
                        vo.TempRowIndex = temp;
                        vos.Add(vo);
                        temp++;
                    }
                }

            }
            catch (Exception ex)
            {
                // As in getCommentVOList, the original exception propagates unwrapped and
                // unlogged.
                throw ex;
            }
            finally
            {

                if (cmd != null)
                    cmd.Dispose();

                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                    conn.Close();
            }

            // The list is empty, not null, when no row matches.
            return vos;
        }

        #region rsToDto(IDataReader dr)

        /// <summary>
        /// Maps the reader's current row to a CommentDto; it returns null only when the reader
        /// itself is null, and the caller must already have advanced it with Read.
        /// </summary>
        private CommentDto rsToDto(IDataReader dr)
        {
            CommentDto mcsCommentDto = null;

            if (dr != null)
            {
                mcsCommentDto = new CommentDto();

                // Column reads go through the helper's typed getters, which handle conversion of
                // each column's value.
                mcsCommentDto.AcessLevel = _daoImpl.getStringValue(dr, "ACCESS_LEVEL");
                mcsCommentDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                mcsCommentDto.CommentNbr = _daoImpl.getIntValue(dr, "COMMENT_NBR");
                mcsCommentDto.CommentTxt = _daoImpl.getStringValue(dr, "COMMENT_TXT");
                mcsCommentDto.setDelAllowed(_daoImpl.getStringValue(dr, "DEL_ALLOWED"));
                mcsCommentDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsCommentDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                mcsCommentDto.LogDel = _daoImpl.getStringValue(dr, "LOG_DEL");
                mcsCommentDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsCommentDto.setWorkstationId(_daoImpl.getStringValue(dr, "WORKSTATION_ID"));
            }
            return mcsCommentDto;
        }

        #endregion rsToDto(IDataReader dr)


        #region getCdCommentDto(CdCommentDto cdCommentDto)

        /// <summary>
        /// This method retrieves the CdCommentDto rows from the CD_COMMENT 
        /// table for a given application type and optional comment type.
        /// It has RuntimeException for any Database errors.
        /// </summary>
        /// <param name="applicationType">string</param>
        /// <param name="commentType">string</param>
        /// <returns>List of CdCommentDto</returns>
        public List<CdCommentDto> getCdCommentDto(string applicationType, string commentType)
        {
            // Returns every CD_COMMENT row for the application type, optionally narrowed to one
            // comment type; the list is empty when none match.
            logger.debug("Entering CdCommentDaoSql.getCdCommentDto()");

            // Both inputs are recorded only for the error log message.
            Dictionary<string, object> paramValues = new Dictionary<string, object>();

            paramValues.Add("applicationType", applicationType);
            paramValues.Add("commentType", commentType);

            CdCommentDto cdCommentDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            List<CdCommentDto> cdcommentList = new List<CdCommentDto>();
            try
            {
                string sSQL = SQL_GET_CD_COMMENT;
                // Starts at 1 because APPLICATION_TYPE is always bound.
                int paramCount = 1;
                // Trim is called directly, so commentType must not be null; blank or all-space
                // means all comment types.
                if (commentType.Trim() != "")
                {
                    sSQL += " and COMMENT_TYPE =@COMMENT_TYPE";
                    paramCount++;
                }
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sSQL);

                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cmd, paramCount);

                int iParam = 0;
                // Application type always fills the first slot, even when it is null or blank.
                _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "APPLICATION_TYPE", applicationType);

                // Repeats the condition used when building the SQL so the second slot is filled
                // exactly when its placeholder exists.
                if (commentType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(sqlParams[iParam++], "COMMENT_TYPE", commentType);

                }

                _daoImpl.AddRange(cmd, sqlParams);

                dr = cmd.ExecuteReader();

                // Every row is mapped; rsToCdCommentDto returns null only for a null reader, so in
                // practice each row is added.
                while (dr.Read())
                {
                    cdCommentDto = rsToCdCommentDto(dr);
                    if (cdCommentDto != null)
                    {
                        cdcommentList.Add(cdCommentDto);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdCommentDaoSql.getCdCommentDto()-Data["
                             + SerializationUtil.GiveStringOfParas(paramValues) + "]"
                             + ex.Message, ex);
                // Errors are logged with both input values and wrapped in DaoException.
                throw new DaoException("Exception in CdCommentDaoSql.getCdCommentDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                // The reader is closed after the command is disposed and before the connection is
                // closed.
                if (dr != null)
                    dr.Close();

                if (conn != null)
                    conn.Close();

            }
            logger.debug("Exiting CdCommentDaoSql.getCdCommentDto()");
            return cdcommentList;
        }



        #endregion getCdCommentDto(CdCommentDto cdCommentDto)
        #region rsToCdCommentDto(IDataReader dr)

        /// <summary>
        /// Copies the current CD_COMMENT row into a new CdCommentDto, including effective, expiry,
        /// creation and history-flag columns; a null reader yields null, and the caller must have
        /// positioned the reader with Read.
        /// </summary>
        private CdCommentDto rsToCdCommentDto(IDataReader dr)
        {
            CdCommentDto cdCommentDto = null;

            if (dr != null)
            {
                cdCommentDto = new CdCommentDto();

                cdCommentDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                cdCommentDto.setCdDesc(_daoImpl.getStringValue(dr, "CD_DESC"));
                cdCommentDto.setCdEffDt(_daoImpl.getDateTimeValue(dr, "CD_EFF_DT"));
                cdCommentDto.setCdExpDt(_daoImpl.getDateTimeValue(dr, "CD_EXP_DT"));
                cdCommentDto.setCommentType(_daoImpl.getStringValue(dr, "COMMENT_TYPE"));
                cdCommentDto.setCreateTs(_daoImpl.getDateTimeValue(dr, "CREATE_TS"));
                cdCommentDto.setCreateUserid(_daoImpl.getStringValue(dr, "CREATE_USERID"));
                cdCommentDto.setDelAllowed(_daoImpl.getStringValue(dr, "DEL_ALLOWED"));
                cdCommentDto.setHistF(_daoImpl.getStringValue(dr, "HIST_F"));
                cdCommentDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                cdCommentDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                cdCommentDto.setWorkstationId(_daoImpl.getStringValue(dr, "WORKSTATION_ID"));

            }
            return cdCommentDto;
        }

        #endregion rsToCdCommentDto(IDataReader dr)


    }
}
