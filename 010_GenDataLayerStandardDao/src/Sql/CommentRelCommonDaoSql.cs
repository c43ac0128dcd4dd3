/*
 * Stores, changes, reads and deletes rows of the MCS_COMMENT_REL_COMMON link table, which ties a
 * comment number to an index value, and joins that table to MCS_COMMENT to list the linked
 * comments' text. Every public method follows one pattern: get a fresh connection from the
 * injected IDao, build a command from one of the SQL strings, fill a parameter array of the
 * matching size, execute, then dispose the command and close the reader and connection in finally.
 * The only state the methods share is the IDao, the logger and the SQL text, so they can be called
 * in any order. Insert, get and update log the failing data and wrap errors in DaoException.
 * Delete wraps errors in a plain Exception, and the two list methods throw the caught exception
 * again.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// SQL implementation of CommentRelCommonDao. All database work goes through the IDao given to
    /// the constructor, and the schema in every statement comes from the inherited SCHEMA_TRANS
    /// value.
    /// </summary>
    public class CommentRelCommonDaoSql : BasicDao, CommentRelCommonDao
    {
        /// <summary>
        /// The ten placeholders here must stay in step with the ten parameters that
        /// insertMcsCommentRelCommonDto fills. Adding a column means adding a placeholder here and
        /// raising that method's parameter count.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMENT_REL_COMMON = "INSERT INTO " + SCHEMA_TRANS + @".MCS_COMMENT_REL_COMMON
                                                                                (APPLICATION_TYPE,
                                                                                 COMMENT_EXP_DT,
                                                                                 COMMENT_IDX,
                                                                                 COMMENT_IDX_TYPE,
                                                                                 COMMENT_NBR,
                                                                                 COMMENT_TYPE,
                                                                                 LAST_UPD_TS,
                                                                                 LAST_UPD_USERID,
                                                                                 OFFICE_ID,WORKSTATION_ID)
                                                                    VALUES      (@APPLICATION_TYPE,@COMMENT_EXP_DT,@COMMENT_IDX,@COMMENT_IDX_TYPE,@COMMENT_NBR,@COMMENT_TYPE,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@WORKSTATION_ID) 
                                                                    ";

        /// <summary>
        /// Filters on COMMENT_IDX only, so several link rows can match. The query has no ORDER BY,
        /// so it does not fix which of them getMcsCommentRelCommonDto reads first.
        /// </summary>
        private static string SQL_GET_MCS_COMMENT_REL_COMMON =
            "Select * from " + SCHEMA_TRANS + @".MCS_COMMENT_REL_COMMON
            where COMMENT_IDX =@COMMENT_IDX";

        /// <summary>
        /// COMMENT_IDX and COMMENT_NBR together are the WHERE key, so only the one link row
        /// matching both is changed. Other link rows sharing that index are left as they are.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMENT_REL_COMMON = "UPDATE " + SCHEMA_TRANS + @".MCS_COMMENT_REL_COMMON
                                                                    SET    APPLICATION_TYPE =@APPLICATION_TYPE,
                                                                           COMMENT_EXP_DT =@COMMENT_EXP_DT,
                                                                           COMMENT_IDX_TYPE =@COMMENT_IDX_TYPE,
                                                                           COMMENT_NBR =@COMMENT_NBR,
                                                                           COMMENT_TYPE =@COMMENT_TYPE,
                                                                           LAST_UPD_TS =@LAST_UPD_TS,
                                                                           LAST_UPD_USERID =@LAST_UPD_USERID,
                                                                           OFFICE_ID =@OFFICE_ID,WORKSTATION_ID=@WORKSTATION_ID
                                                                    WHERE  COMMENT_IDX =@COMMENT_IDX 
                                                                           AND COMMENT_NBR =@COMMENT_NBR 
                                                                    ";

        /// <summary>
        /// Returns every MCS_COMMENT column plus the link row's COMMENT_TYPE, for the comments
        /// whose link row matches all four parameters. LOG_DEL = 'N' drops logically deleted
        /// comments, and LAST_UPD_TS DESC puts the most recently updated rows first.
        /// </summary>
        private string SQL_GET_COMMON_COMMENT_DTOS = "SELECT C.*,\r\n" + @"                                                              P.COMMENT_TYPE
                                                       FROM   " + SCHEMA_TRANS + @".MCS_COMMENT C
                                                              INNER JOIN " + SCHEMA_TRANS + @".MCS_COMMENT_REL_COMMON P
                                                                      ON C.COMMENT_NBR = P.COMMENT_NBR
                                                       WHERE  P.COMMENT_IDX =@COMMENT_IDX
                                                              AND P.APPLICATION_TYPE =@APPLICATION_TYPE
                                                              AND COMMENT_IDX_TYPE =@COMMENT_IDX_TYPE
                                                              AND COMMENT_TYPE =@COMMENT_TYPE
                                                              AND C.LOG_DEL = 'N' ORDER BY LAST_UPD_TS DESC 
                                                       ";

        /// <summary>
        /// Removes only the link row matching both COMMENT_IDX and COMMENT_NBR. This statement
        /// leaves the MCS_COMMENT row itself in place.
        /// </summary>
        private string SQL_Delete_MCS_COMMENT_REL_COMMON = "DELETE FROM " + SCHEMA_TRANS + @".MCS_COMMENT_REL_COMMON
                                                                   WHERE  COMMENT_IDX =@COMMENT_IDX
                                                                          AND COMMENT_NBR =@COMMENT_NBR 
                                                                   ";

        /// <summary>
        /// Same join, column list and ordering as SQL_GET_COMMON_COMMENT_DTOS, but filtered on
        /// COMMENT_IDX alone. It therefore returns the non-deleted comments linked to that index
        /// under any application type, index type or comment type.
        /// </summary>
        private string SQL_GET_COMMON_COMMENT_DTOS_FOR_BOND = "SELECT C.*,\r\n" + @"                                                              P.COMMENT_TYPE
                                                       FROM   " + SCHEMA_TRANS + @".MCS_COMMENT C
                                                              INNER JOIN " + SCHEMA_TRANS + @".MCS_COMMENT_REL_COMMON P
                                                                      ON C.COMMENT_NBR = P.COMMENT_NBR
                                                       WHERE  P.COMMENT_IDX =@COMMENT_IDX                                                             
                                                              AND C.LOG_DEL = 'N'  ORDER BY LAST_UPD_TS DESC
                                                       ";

        /// <summary>
        /// The IDao supplies connections, commands, parameters and typed column reads for every
        /// method. The inherited _isInitialized flag is set only after the IDao and logger are
        /// assigned.
        /// </summary>
        public CommentRelCommonDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CommentRelCommonDaoSql));
            _isInitialized = true;
        }

        /*
        Description   : Does not allow null for any data value.
        Input params  : HashMap containing data to be inserted.
        Output params : None
        Throws        : DaoException.
        */
        public void insertMcsCommentRelCommonDto(CommentRelCommonDto mcsCommentRelCommonDto)
        {
            logger.debug("Entering McsCommentRelCommonDaoSql.insertMcsCommentRelCommonDto()");
            IDbConnection conn = null;
            IDbCommand st = null;
            try
            {
                // Each call opens its own connection, and the finally block closes it, so no
                // connection outlives the method.
                conn = _daoImpl.getDatabaseConnection();
                st = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_COMMENT_REL_COMMON);
                // The array holds exactly ten parameters, and i runs from 0 to 9 across the ten
                // fills below. An eleventh fill without raising this count would index past the
                // end of the array.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(st, 10);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "APPLICATION_TYPE",
                    mcsCommentRelCommonDto.getApplicationType());
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_EXP_DT",
                    mcsCommentRelCommonDto.getCommentExpDt());
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_IDX", mcsCommentRelCommonDto.getCommentIdx());
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_IDX_TYPE",
                    mcsCommentRelCommonDto.getCommentIdxType());
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_NBR", mcsCommentRelCommonDto.getCommentNbr());
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_TYPE", mcsCommentRelCommonDto.getCommentType());
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_TS", mcsCommentRelCommonDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_USERID",
                    mcsCommentRelCommonDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(param[i++], "OFFICE_ID", mcsCommentRelCommonDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", mcsCommentRelCommonDto.WorkStationId);
                // The parameters must be attached to the command before it runs, or the
                // placeholders have no values.
                _daoImpl.AddRange(st, param);
                st.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The DTO's values are serialized into the log before the error is wrapped, so the
                // row that failed can be found from the log.
                logger.fatal("Exception in McsCommentRelCommonDaoSql.insertMcsCommentRelCommonDto()-Data[" +
                             SerializationUtil.InvokeMethods(mcsCommentRelCommonDto) + "]" + e.Message, e);
                throw new DaoException(
                    "Exception in McsCommentRelCommonDaoSql.insertMcsCommentRelCommonDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure. The command is disposed before its connection is
                // closed.
                if (st != null)
                    st.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsCommentRelCommonDaoSql.insertMcsCommentRelCommonDto()");
        }

        /* 
        Description   : Does not allow null values for Primary Key columns.
        Input params  : Contains Keys to be find record in table.
        Output params : Returns table values matching input columns.
        Throws        : DaoException.
        */
        public CommentRelCommonDto getMcsCommentRelCommonDto(int commentIdx)
        {
            logger.debug("Entering McsCommentRelCommonDaoSql.getMcsCommentRelCommonDto()");
            // The dictionary only carries the argument into the error log below. It plays no part
            // in the query.
            Dictionary<string, object> input = new Dictionary<string, object>();
            input.Add("commentIdx", commentIdx);
            CommentRelCommonDto mcsCommentRelCommonDto = null;
            IDbConnection conn = null;
            IDbCommand st = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                st = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_COMMENT_REL_COMMON);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(st, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_IDX", commentIdx);
                _daoImpl.AddRange(st, param);
                rs = st.ExecuteReader();
                // Only the first row the reader returns is mapped, and any further matching rows
                // are ignored. When nothing matches, the DTO stays null.
                if (rs.Read())
                {
                    mcsCommentRelCommonDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommentRelCommonDaoSql.getMcsCommentRelCommonDto()-Data[" +
                             SerializationUtil.GiveStringOfParas(input) + "]" + e.Message, e);
                throw new DaoException(
                    "Exception in McsCommentRelCommonDaoSql.getMcsCommentRelCommonDto():" + e.Message, e);
            }
            finally
            {
                // The reader, command and connection are released here whether or not the query
                // threw.
                if (st != null)
                    st.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsCommentRelCommonDaoSql.getMcsCommentRelCommonDto()");
            // Returns null when no link row has this COMMENT_IDX, so callers must check for null.
            return mcsCommentRelCommonDto;
        }

        /*
        Description   : Does not allow null for any data value.
        Input params  : HashMap containing data to be updated.
        Output params : None
        Throws        : DaoException.
        */
        public void updateMcsCommentRelCommonDto(CommentRelCommonDto mcsCommentRelCommonDto)
        {
            logger.debug("Entering McsCommentRelCommonDaoSql.updateMcsCommentRelCommonDto()");
            IDbConnection conn = null;
            IDbCommand st = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                st = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_COMMENT_REL_COMMON);
                // Ten parameters cover the nine SET values plus COMMENT_IDX, which appears only in
                // the WHERE clause.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(st, 10);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "APPLICATION_TYPE",
                    mcsCommentRelCommonDto.getApplicationType());
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_EXP_DT",
                    mcsCommentRelCommonDto.getCommentExpDt());
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_IDX_TYPE",
                    mcsCommentRelCommonDto.getCommentIdxType());
                // The single COMMENT_NBR value feeds both the SET list and the WHERE clause. The
                // matched row is therefore rewritten with the same number, and this method cannot
                // move a link to another comment number.
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_NBR", mcsCommentRelCommonDto.getCommentNbr());
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_TYPE", mcsCommentRelCommonDto.getCommentType());
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_TS", mcsCommentRelCommonDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_USERID",
                    mcsCommentRelCommonDto.getLastUpdUserid());
                // COMMENT_IDX is the other half of the WHERE key. Because it is not in the SET
                // list, the row's index value never changes here.
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_IDX", mcsCommentRelCommonDto.getCommentIdx());
                _daoImpl.PopulateIDbDataParameter(param[i++], "OFFICE_ID", mcsCommentRelCommonDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", mcsCommentRelCommonDto.WorkStationId);
                _daoImpl.AddRange(st, param);
                st.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // As with insert, the whole DTO is logged before the error is rethrown as a
                // DaoException.
                logger.fatal("Exception in McsCommentRelCommonDaoSql.updateMcsCommentRelCommonDto()-Data[" +
                             SerializationUtil.InvokeMethods(mcsCommentRelCommonDto) + "]" + e.Message, e);
                throw new DaoException(
                    "Exception in McsCommentRelCommonDaoSql.updateMcsCommentRelCommonDto():" + e.Message, e);
            }
            finally
            {
                if (st != null)
                    st.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsCommentRelCommonDaoSql.updateMcsCommentRelCommonDto()");
        }

        /*
        Description   : Converts db values to Dto.
        Input params  : Resultset from query.
        Output params : Dto with values.
        Throws        : DaoException.
        */
        private CommentRelCommonDto rsToDto(IDataReader dr)
        {
            CommentRelCommonDto mcsCommentRelCommonDto = null;
            // Returns null for a null reader. Otherwise it maps the reader's current row, so
            // callers must call Read() and get true before calling this.
            if (dr != null)
            {
                mcsCommentRelCommonDto = new CommentRelCommonDto();
                mcsCommentRelCommonDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                mcsCommentRelCommonDto.setCommentExpDt(_daoImpl.getDateTimeValue(dr, "COMMENT_EXP_DT"));
                // COMMENT_IDX is read back as a string, even though getMcsCommentRelCommonDto
                // takes the index as an int.
                mcsCommentRelCommonDto.setCommentIdx(_daoImpl.getStringValue(dr, "COMMENT_IDX"));
                mcsCommentRelCommonDto.setCommentIdxType(_daoImpl.getStringValue(dr, "COMMENT_IDX_TYPE"));
                mcsCommentRelCommonDto.setCommentNbr(_daoImpl.getIntValue(dr, "COMMENT_NBR"));
                mcsCommentRelCommonDto.setCommentType(_daoImpl.getStringValue(dr, "COMMENT_TYPE"));
                mcsCommentRelCommonDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsCommentRelCommonDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                mcsCommentRelCommonDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsCommentRelCommonDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return mcsCommentRelCommonDto;
        }

        /// <summary>
        /// Lists the non-deleted comments linked to one index for a given application type, index
        /// type and comment type, newest first. If no row matches, it returns an empty list rather
        /// than null.
        /// </summary>
        public List<CommentDtoVO> getCommentDtos(string appType, string commentIdx, string commentIdxType,
            string commentType)
        {
            List<CommentDtoVO> commentDtoVOArrayList = new List<CommentDtoVO>();
            CommentDtoVO commentDtoVO = null;
            IDbConnection conn = null;
            IDbCommand st = null;
            IDataReader rs = null;
            try
            {
                int i = 0;
                conn = _daoImpl.getDatabaseConnection();

                st = _daoImpl.CreateIDbCommand(conn, SQL_GET_COMMON_COMMENT_DTOS);
                // Four parameters match the four placeholders in SQL_GET_COMMON_COMMENT_DTOS.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(st, 4);

                _daoImpl.PopulateIDbDataParameter(param[i++], "APPLICATION_TYPE", appType);
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_IDX", commentIdx);
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_IDX_TYPE", commentIdxType);
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_TYPE", commentType);
                _daoImpl.AddRange(st, param);
                rs = st.ExecuteReader();
                // j numbers the rows in the order the query returns them. For example, three
                // matching comments get TempRowIndex 0, 1 and 2, with 0 being the most recently
                // updated.
                int j = 0;
                while (rs.Read())
                {
                    if (rs != null)
                    {
                        commentDtoVO = new CommentDtoVO();
                        // The columns come from both joined tables: COMMENT_TXT, DEL_ALLOWED,
                        // LOG_DEL and ACCESS_LEVEL through C.*, and COMMENT_TYPE from the link
                        // row.
                        commentDtoVO.setCommentNbr(_daoImpl.getIntValue(rs, "COMMENT_NBR"));
                        commentDtoVO.setCommentTxt(_daoImpl.getStringValue(rs, "COMMENT_TXT"));
                        commentDtoVO.setApplicationType(_daoImpl.getStringValue(rs, "APPLICATION_TYPE"));
                        commentDtoVO.setDelAllowed(_daoImpl.getStringValue(rs, "DEL_ALLOWED"));
                        commentDtoVO.setLogDel(_daoImpl.getStringValue(rs, "LOG_DEL"));
                        commentDtoVO.setAccessLevel(_daoImpl.getStringValue(rs, "ACCESS_LEVEL"));
                        commentDtoVO.setWorkstationId(_daoImpl.getStringValue(rs, "WORKSTATION_ID"));
                        commentDtoVO.setCommentType(_daoImpl.getStringValue(rs, "COMMENT_TYPE"));
                        commentDtoVO.setApplicationType(_daoImpl.getStringValue(rs, "APPLICATION_TYPE"));
                        commentDtoVO.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                        commentDtoVO.setLastUpdUserid(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                        commentDtoVO.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        // The post-increment gives this row the current value of j, and the next
                        // row gets one more.
                        commentDtoVO.TempRowIndex = j++;
                        commentDtoVOArrayList.Add(commentDtoVO);
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike insert, get and update, this method does not log. The caught exception is
                // thrown again as is, not wrapped in a DaoException.
                throw e;
            }
            finally
            {
                if (st != null)
                    st.Dispose();
                // The reader is closed here even when mapping a row threw partway through the
                // loop.
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            // The list keeps the query's newest-first order, which TempRowIndex mirrors.
            return commentDtoVOArrayList;
        }

        /// <summary>
        /// Deletes one link row, chosen by both the comment number and the index. A pair that
        /// matches no row affects nothing, and no error is raised.
        /// </summary>
        public void DeleteMcsCommentRelCommonDto(int commentnbr, string commentidx)
        {
            logger.debug("Entering CommentRelCommonDaoSql.DeleteMcsCommentRelCommonDto()");
            IDbConnection conn = null;
            IDbCommand st = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                st = _daoImpl.CreateIDbCommand(conn, SQL_Delete_MCS_COMMENT_REL_COMMON);
                // Two parameters, one for each half of the WHERE key in
                // SQL_Delete_MCS_COMMENT_REL_COMMON.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(st, 2);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_IDX", commentidx);
                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_NBR", commentnbr);
                _daoImpl.AddRange(st, param);
                st.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The log line concatenates the whole exception, including its type and stack
                // trace, but does not include the argument values.
                logger.fatal("Exception in CommentRelCommonDaoSql.DeleteMcsCommentRelCommonDto():" + ex);
                // A plain Exception is thrown here instead of a DaoException. A caller that
                // catches only DaoException will not catch a failed delete.
                throw new Exception(
                    "Exception in CommentRelCommonDaoSql.DeleteMcsCommentRelCommonDto():" + ex.Message, ex);
            }
            finally
            {
                if (st != null)
                    st.Dispose();
                if (conn != null)
                    conn.Close();
            }
            // Reached only when the delete succeeded, because the catch block always throws.
            logger.debug("Exiting CommentRelCommonDaoSql.DeleteMcsCommentRelCommonDto()");
        }

        /// <summary>
        /// Lists the non-deleted comments linked to one index with no type filters, newest first.
        /// If none match, it returns an empty list.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosForBond(string commentIdx)
        {
            List<CommentDtoVO> commentDtoVOArrayList = new List<CommentDtoVO>();
            CommentDtoVO commentDtoVO = null;
            IDbConnection conn = null;
            IDbCommand st = null;
            IDataReader rs = null;
            try
            {
                int i = 0;
                conn = _daoImpl.getDatabaseConnection();

                st = _daoImpl.CreateIDbCommand(conn, SQL_GET_COMMON_COMMENT_DTOS_FOR_BOND);
                // One parameter, because SQL_GET_COMMON_COMMENT_DTOS_FOR_BOND filters on
                // COMMENT_IDX alone.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(st, 1);

                _daoImpl.PopulateIDbDataParameter(param[i++], "COMMENT_IDX", commentIdx);
                _daoImpl.AddRange(st, param);
                rs = st.ExecuteReader();
                // Rows are numbered from 0 in query order, as in getCommentDtos. For example, the
                // newest comment gets TempRowIndex 0.
                int j = 0;
                while (rs.Read())
                {
                    if (rs != null)
                    {
                        commentDtoVO = new CommentDtoVO();
                        // The mapping is identical to getCommentDtos. A change to the columns read
                        // in one method would need to be made in the other as well.
                        commentDtoVO.setCommentNbr(_daoImpl.getIntValue(rs, "COMMENT_NBR"));
                        commentDtoVO.setCommentTxt(_daoImpl.getStringValue(rs, "COMMENT_TXT"));
                        commentDtoVO.setApplicationType(_daoImpl.getStringValue(rs, "APPLICATION_TYPE"));
                        commentDtoVO.setDelAllowed(_daoImpl.getStringValue(rs, "DEL_ALLOWED"));
                        commentDtoVO.setLogDel(_daoImpl.getStringValue(rs, "LOG_DEL"));
                        commentDtoVO.setAccessLevel(_daoImpl.getStringValue(rs, "ACCESS_LEVEL"));
                        commentDtoVO.setWorkstationId(_daoImpl.getStringValue(rs, "WORKSTATION_ID"));
                        commentDtoVO.setCommentType(_daoImpl.getStringValue(rs, "COMMENT_TYPE"));
                        commentDtoVO.setApplicationType(_daoImpl.getStringValue(rs, "APPLICATION_TYPE"));
                        commentDtoVO.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                        commentDtoVO.setLastUpdUserid(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                        commentDtoVO.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        commentDtoVO.TempRowIndex = j++;
                        commentDtoVOArrayList.Add(commentDtoVO);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is thrown again without logging or wrapping, matching
                // getCommentDtos.
                throw e;
            }
            finally
            {
                if (st != null)
                    st.Dispose();
                // The reader and connection are closed whether or not the query or the mapping
                // threw.
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            // The rows stay in newest-first order, with TempRowIndex counting up from 0.
            return commentDtoVOArrayList;
        }
    }
}
