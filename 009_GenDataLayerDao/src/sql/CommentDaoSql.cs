/*
 * Reads and writes MCS_COMMENT rows and builds filtered comment lists from two link tables. The
 * single-row methods follow one pattern: open a connection, bind named parameters into an array
 * sized to the exact count, execute, and close everything in finally. Database errors are logged
 * and wrapped in DaoException. getCommentNbr reads the next value of a database sequence, and
 * insertMcsCommentDto writes the COMMENT_NBR already set on the DTO. The two list methods append
 * optional AND clauses to a base query. A second pass must fill the parameters under the same
 * conditions and in the same order.
 */
using GenUtil.Dto;
using GenUtil.Dto.vo;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// DAO for TABLE = MCS_COMMENT
    /// </summary>
    public class CommentDaoSql : BasicDaoSql, CommentDao
    {
        private static AppLogger logger = new AppLogger(typeof(CommentDaoSql));

        /// <summary>
        /// Constructor
        /// </summary>
        public CommentDaoSql()
        {
        }

        /// <summary>
        /// COMMENT_NBR is written explicitly, so this statement does not generate the key; the DTO
        /// must already carry it.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMENT =
            @"Insert into dbo.MCS_COMMENT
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
            (@ACCESS_LEVEL,
             @APPLICATION_TYPE,
             @COMMENT_NBR,
             @COMMENT_TXT,
             @DEL_ALLOWED,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LOG_DEL,
             @OFFICE_ID,
             @WORKSTATION_ID)";

        /// <summary>
        /// Each execution advances the sequence, so every value read is consumed whether or not it
        /// is later inserted.
        /// </summary>
        private string SQL_GET_COMMENT_NBR =
           "SELECT NEXT VALUE FOR dbo.SEQ_MCS_COMMENT__COMMENT_NBR AS seq";

        /// <summary>
        /// Reads the whole row by key; rsToDto maps its columns by name.
        /// </summary>
        private static string SQL_GET_MCS_COMMENT =
            @"Select * from dbo.MCS_COMMENT
            where COMMENT_NBR = @COMMENT_NBR";

        /// <summary>
        /// COMMENT_NBR appears only in the WHERE clause, so an update never changes a row's key.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMENT =
            @"Update dbo.MCS_COMMENT
            set ACCESS_LEVEL = @ACCESS_LEVEL,
                APPLICATION_TYPE = @APPLICATION_TYPE,
                COMMENT_TXT = @COMMENT_TXT,
                DEL_ALLOWED = @DEL_ALLOWED,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                LOG_DEL = @LOG_DEL,
                OFFICE_ID = @OFFICE_ID,
                WORKSTATION_ID = @WORKSTATION_ID
            where COMMENT_NBR = @COMMENT_NBR
";

        /// <summary>
        /// Removes the row physically; the account list query separately hides rows whose LOG_DEL
        /// is not 'N'.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMENT =
         @"Delete from dbo.MCS_COMMENT
            where COMMENT_NBR = @COMMENT_NBR";

        /// <summary>
        /// Already ends in a WHERE clause, so getCommentVOList can append further " AND ..."
        /// filters directly. Only comments with LOG_DEL = 'N' are returned.
        /// </summary>
        private static String SQL_GET_COMMENT_LIST =
        @"SELECT  C.*, P.COMMENT_TYPE FROM dbo.MCS_COMMENT C INNER JOIN
        coo.MCS_COMMENT_REL_CPARS P ON C.COMMENT_NBR = P.COMMENT_NBR WHERE P.ACCOUNT_NBR=@ACCOUNT_NBR AND C.LOG_DEL = 'N'";

        /// <summary>
        /// Has no WHERE clause; conditions appended by getCommonCommentVOList therefore extend the
        /// inner join's ON condition, which filters rows the same way a WHERE would.
        /// </summary>
        private static String SQL_GET_COMMON_COMMENT_LIST =
        "SELECT  C.*, P.COMMENT_TYPE FROM dbo.MCS_COMMENT C INNER JOIN\r\n        dbo.MCS_COMMENT_REL_COMMON P ON C.COMMENT_NBR = P.COMMENT_NBR";

        /// <summary>
        /// The method will insert the given comment dto object into the table.
        /// </summary>
        /// 
        /// <param name="mcsCommentDto">The object containing the inserted values.</param>
        /// 
        /// <exception cref="DaoException">Any errors from database will throw DaoException.</exception>
        /// 
        public void insertMcsCommentDto(CommentDto mcsCommentDto)
        {
            logger.debug("Entering McsCommentDaoSql.insertMcsCommentDto()");

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();

                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_COMMENT);

                // The array size of 10 must equal the number of PopulateDBParameter calls below.
                DbParameter[] parameters = CreateDBParameter(cmd, 10);

                var parameter_index = 0;
                PopulateDBParameter(parameters[parameter_index++], "ACCESS_LEVEL", mcsCommentDto.AcessLevel);
                PopulateDBParameter(parameters[parameter_index++], "APPLICATION_TYPE", mcsCommentDto.getApplicationType());
                // The key comes from the DTO; getCommentNbr supplies the next sequence value.
                PopulateDBParameter(parameters[parameter_index++], "COMMENT_NBR", mcsCommentDto.CommentNbr);
                PopulateDBParameter(parameters[parameter_index++], "COMMENT_TXT", mcsCommentDto.CommentTxt);
                PopulateDBParameter(parameters[parameter_index++], "DEL_ALLOWED", mcsCommentDto.getDelAllowed());
                PopulateDBParameter(parameters[parameter_index++], "LAST_UPD_TS", mcsCommentDto.getLastUpdTs());
                // The user id is stored upper-cased. A null user id makes ToUpper throw
                // NullReferenceException, which the DbException handler does not catch, though
                // finally still closes the connection.
                PopulateDBParameter(parameters[parameter_index++], "LAST_UPD_USERID", mcsCommentDto.getLastUpdUserid().ToUpper());
                PopulateDBParameter(parameters[parameter_index++], "LOG_DEL", mcsCommentDto.LogDel);
                PopulateDBParameter(parameters[parameter_index++], "OFFICE_ID", mcsCommentDto.OfficeId);
                PopulateDBParameter(parameters[parameter_index++], "WORKSTATION_ID", mcsCommentDto.getWorkstationId());

                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The log line includes the DTO's values as rendered by StringUtil.InvokeMethods,
                // so a failed insert can be traced to its data.
                logger.fatal("Exception in McsCommentDaoSql.insertMcsCommentDto()-Data[" + StringUtil.InvokeMethods(mcsCommentDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentDaoSql.insertMcsCommentDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsCommentDaoSql.insertMcsCommentDto()");

            return;
        }

        /// <summary>
        /// The method will retrieve the values in the table and return the CommentDto object.
        /// </summary>
        /// 
        /// <param name="commentNbr">The data to search for.</param>
        /// 
        /// <returns>CommentDto containing the retrieved values.</returns>
        /// 
        /// <exception cref="DaoException">Any errors from database will throw DaoException.</exception>
        /// 
        public CommentDto getMcsCommentDto(int commentNbr)
        {
            logger.debug("Entering McsCommentDaoSql.getMcsCommentDto()");

            // This dictionary is used only to render the key into the error log.
            Dictionary<string, object> paramsDict = new Dictionary<string, object>();
            paramsDict.Add("commentNbr", commentNbr);

            CommentDto mcsCommentDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            try
            {
                conn = getDatabaseConnection();

                cmd = CreateDBCommand(conn, SQL_GET_MCS_COMMENT);

                DbParameter[] parameters = CreateDBParameter(cmd, 1);

                var parameter_index = 0;
                PopulateDBParameter(parameters[parameter_index++], "COMMENT_NBR", commentNbr);

                cmd.Parameters.AddRange(parameters);
                dr = cmd.ExecuteReader();
                // The key is expected to be unique, so at most one row is read; no match returns
                // null.
                if (dr.Read())
                {
                    mcsCommentDto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsCommentDaoSql.getMcsCommentDto()-Data[" + StringUtil.GiveStringOfParas(paramsDict) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentDaoSql.getMcsCommentDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsCommentDaoSql.getMcsCommentDto()");

            return mcsCommentDto;
        }

        /// <summary>
        /// The method will update the values in the given CommentDto object on the table.
        /// </summary>
        /// 
        /// <param name="mcsCommentDto">The object containing the updated values.</param>
        /// 
        /// <exception cref="DaoException">Any errors from database will throw DaoException.</exception>
        /// 
        public void updateMcsCommentDto(CommentDto mcsCommentDto)
        {
            logger.debug("Entering McsCommentDaoSql.updateMcsCommentDto()");

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();

                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_COMMENT);

                // There are ten parameters. COMMENT_NBR is filled last because it only selects the
                // row to change.
                DbParameter[] parameters = CreateDBParameter(cmd, 10);

                var parameter_index = 0;
                PopulateDBParameter(parameters[parameter_index++], "ACCESS_LEVEL", mcsCommentDto.getAcessLevel());
                PopulateDBParameter(parameters[parameter_index++], "APPLICATION_TYPE", mcsCommentDto.getApplicationType());
                PopulateDBParameter(parameters[parameter_index++], "COMMENT_TXT", mcsCommentDto.getCommentTxt());
                PopulateDBParameter(parameters[parameter_index++], "DEL_ALLOWED", mcsCommentDto.getDelAllowed());
                PopulateDBParameter(parameters[parameter_index++], "LAST_UPD_TS", mcsCommentDto.getLastUpdTs());
                // Upper-cased like the insert, so stored user ids keep one case across both
                // writes.
                PopulateDBParameter(parameters[parameter_index++], "LAST_UPD_USERID", mcsCommentDto.getLastUpdUserid().ToUpper());
                PopulateDBParameter(parameters[parameter_index++], "LOG_DEL", mcsCommentDto.getLogDel());
                PopulateDBParameter(parameters[parameter_index++], "WORKSTATION_ID", mcsCommentDto.getWorkstationId());
                PopulateDBParameter(parameters[parameter_index++], "OFFICE_ID", mcsCommentDto.OfficeId);
                // If no row has this number, ExecuteNonQuery affects zero rows, no error is
                // raised, and the return value is ignored.
                PopulateDBParameter(parameters[parameter_index++], "COMMENT_NBR", mcsCommentDto.getCommentNbr());

                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsCommentDaoSql.updateMcsCommentDto()-Data[" + StringUtil.InvokeMethods(mcsCommentDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentDaoSql.updateMcsCommentDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsCommentDaoSql.updateMcsCommentDto()");

            return;
        }

        /// <summary>
        /// This method will delete the row from the comment table.
        /// </summary>
        /// <param name="commentNbr">The data to delete.</param>
        /// <exception cref="DaoException">Any errors from database will throw DaoException.</exception>
        public void deleteMcsCommentDto(int commentNbr)
        {
            logger.debug("Entering McsCommentDaoSql.deleteMcsCommentDto()");

            Dictionary<String, Object> paramsDict = new Dictionary<String, Object>();
            paramsDict.Add("commentNbr", commentNbr);

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();

                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_COMMENT);
                //Create db parameter
                DbParameter[] parameters = CreateDBParameter(cmd, 1);

                var parameter_index = 0;
                PopulateDBParameter(parameters[parameter_index++], "COMMENT_NBR", commentNbr);

                //Assign the parameter values
                cmd.Parameters.AddRange(parameters);
                // Deleting a number that does not exist affects zero rows and completes without
                // error.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsCommentDaoSql.deleteMcsCommentDto()-Data[" + StringUtil.GiveStringOfParas(paramsDict) + "]:" + e.Message);
                throw new DaoException("Exception in McsCommentDaoSql.deleteMcsCommentDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsCommentDaoSql.deleteMcsCommentDto()");
            return;
        }

    
        /// <summary>
        /// Returns the next value of the comment number sequence as an int, on its own connection.
        /// </summary>
        public int getCommentNbr()
        {
            logger.debug("Entering McsCommentDaoSql.getCommentNbr()");

            int commentNbr = 0;
            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();

                cmd = CreateDBCommand(conn, SQL_GET_COMMENT_NBR);

                // A DBNull result maps to 0; otherwise the scalar is converted with
                // Convert.ToInt32.
                commentNbr = (cmd.ExecuteScalar() == DBNull.Value) ? 0 : Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsCommentDaoSql.getCommentNbr():" + e);
                throw new DaoException("Exception in McsCommentDaoSql.getCommentNbr():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsCommentDaoSql.getCommentNbr()");

            return commentNbr;
        }


        /// <summary>
        /// Get the CommentDtoVO list
        /// </summary>
        public List<CommentDtoVO> getCommentVOList(int accountNbr, int permitYear, int seqNbr, int supNbr, String permitNbr, String permitCD, String commentType, short permitMm)
        {
            // Builds the account's comment list, joining link rows for COMMENT_TYPE. The result is
            // never null; no matching rows gives an empty list.
            List<CommentDtoVO> outDtoList = new List<CommentDtoVO>();
            CommentDtoVO dtoVO = null;
            DbCommand cmd = null;
            DbConnection conn = null;
            DbDataReader dr = null;
            // The row counter starts at 1, so TempRowIndex is 1-based here, unlike the 0-based
            // index in getCommonCommentVOList.
            int count = 1;

            try
            {
                conn = getDatabaseConnection();

                // Starts at 1 for the mandatory ACCOUNT_NBR. For example, permitYear 2020, seqNbr
                // -1, supNbr 0, blank permitCD, commentType "X" and permitMm 0 give 1+1+1+1 = 4
                // parameters.
                int paramNbr = 1;
                String cmdTxt = SQL_GET_COMMENT_LIST;

                // Zero or a negative year skips the year filter.
                if (permitYear > 0)
                {
                    cmdTxt = cmdTxt + " AND P.PERMIT_CCYY=@PERMIT_CCYY";
                        paramNbr++;

                }

                // The test is > -1, so 0 is a real filter value; pass -1 to skip sequence and sup
                // numbers.
                if (seqNbr > -1)
                {
                    cmdTxt = cmdTxt + " AND P.SEQ_NBR=@SEQ_NBR";
                    paramNbr++;
                }
                if (supNbr > -1)
                {
                    cmdTxt = cmdTxt + " AND P.SUP_NBR=@SUP_NBR";
                    paramNbr++;
                }
                // Blank or whitespace codes skip the filter. A null permitCD or commentType throws
                // NullReferenceException from Trim.
                if (!permitCD.Trim().Equals(""))
                {
                    cmdTxt = cmdTxt + " AND P.PERMIT_CD=@PERMIT_CD";
                    paramNbr++;
                }
                if (!commentType.Trim().Equals(""))
                {
                    cmdTxt = cmdTxt + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    paramNbr++;
                }

                // Zero or a negative month skips the month filter.
                if (permitMm > 0)
                {
                    cmdTxt = cmdTxt + " AND P.PERMIT_MM = @PERMIT_MM";
                    paramNbr++;
                }
                cmd = CreateDBCommand(conn, cmdTxt);
                // The array is sized to the count built above. The checks below must repeat the
                // same conditions in the same order, or entries stay unfilled or the index runs
                // past the end.
                DbParameter[] parameters = CreateDBParameter(cmd, paramNbr);

                int parameter_index = 0;
                // ACCOUNT_NBR always takes slot 0, matching the base query's mandatory filter.
                PopulateDBParameter(parameters[parameter_index++], "ACCOUNT_NBR", accountNbr);
                if (permitYear > 0)
                {
                    PopulateDBParameter(parameters[parameter_index++], "PERMIT_CCYY", permitYear);

                }

                if (seqNbr > -1)
                {
                    PopulateDBParameter(parameters[parameter_index++], "SEQ_NBR", seqNbr);
                }
                if (supNbr > -1)
                {
                    PopulateDBParameter(parameters[parameter_index++], "SUP_NBR", supNbr);
                }
                if (!permitCD.Trim().Equals(""))
                {
                    PopulateDBParameter(parameters[parameter_index++], "PERMIT_CD", permitCD);
                }
                if (!commentType.Trim().Equals(""))
                {
                    PopulateDBParameter(parameters[parameter_index++], "COMMENT_TYPE", commentType);
                }

                if (permitMm > 0)
                {
                    PopulateDBParameter(parameters[parameter_index++], "PERMIT_MM", permitMm);
                }

                cmd.Parameters.AddRange(parameters);

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    if (dr != null)
                    {
                        dtoVO = new CommentDtoVO();

                        dtoVO.AccessLevel = getStringValue(dr, "ACCESS_LEVEL");
                        dtoVO.ApplicationType = getStringValue(dr, "APPLICATION_TYPE");
                        dtoVO.CommentNbr = getIntValue(dr, "COMMENT_NBR");
                        dtoVO.CommentTxt = getStringValue(dr, "COMMENT_TXT");
                        dtoVO.CommentType = getStringValue(dr, "COMMENT_TYPE");
                        dtoVO.DelAllowed = getStringValue(dr, "DEL_ALLOWED");
                        dtoVO.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                        dtoVO.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                        dtoVO.LogDel = getStringValue(dr, "LOG_DEL");
                        dtoVO.OfficeId = getStringValue(dr, "OFFICE_ID");
                        dtoVO.WorkstationId = getStringValue(dr, "WORKSTATION_ID");

                        // Records the row's position in the result order, counting from 1.
                        dtoVO.TempRowIndex = count;

                        outDtoList.Add(dtoVO);
                        count++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is rethrown as is, without logging or DaoException wrapping;
                // finally still closes the reader and connection.
                throw ex;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            return outDtoList;
        }

        /// <summary>
        /// Get the CommentDtoVO list
        /// </summary>
        public List<CommentDtoVO> getCommonCommentVOList(int commentIdx, String commentIdxType, String commentType, DateTime histTs)
        {
            // Builds the common comment list with every filter optional; the result is an empty
            // list, not null, when nothing matches.
            List<CommentDtoVO> outDtoList = new List<CommentDtoVO>();
            CommentDtoVO dtoVO = null;
            DbCommand cmd = null;
            DbConnection conn = null;
            DbDataReader dr = null;

            try
            {
                conn = getDatabaseConnection();

                // Starts at 0 because there is no mandatory filter. With no filters the array is
                // empty and every joined row is returned.
                int paramNbr = 0;
                String cmdTxt = SQL_GET_COMMON_COMMENT_LIST;

                // StringUtil.isBlank decides, so unlike the account list, null type strings do not
                // reach a Trim call here.
                if (!GenUtil.Util.StringUtil.isBlank(commentIdxType))
                {
                    cmdTxt = cmdTxt + " AND P.COMMENT_IDX_TYPE=@COMMENT_IDX_TYPE";
                    paramNbr++;
                }
                if (!GenUtil.Util.StringUtil.isBlank(commentType))
                {
                    cmdTxt = cmdTxt + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    paramNbr++;
                }

                // DateTime.MinValue means no history cutoff; otherwise only comments last updated
                // at or before histTs are returned.
                if (histTs != DateTime.MinValue)
                {
                    cmdTxt = cmdTxt + " AND C.LAST_UPD_TS <= @LAST_UPD_TS";
                    paramNbr++;
                }

                // Zero or a negative index skips the index filter.
                if (commentIdx > 0)
                {
                    cmdTxt = cmdTxt + " AND P.COMMENT_IDX = @COMMENT_IDX";
                    paramNbr++;
                }

                cmd = CreateDBCommand(conn, cmdTxt);
                DbParameter[] parameters = CreateDBParameter(cmd, paramNbr);

                int parameter_index = 0;
                // Must follow the same order as the clauses appended above: index type, comment
                // type, timestamp, then index.
                if (!GenUtil.Util.StringUtil.isBlank(commentIdxType))
                {
                    PopulateDBParameter(parameters[parameter_index++], "COMMENT_IDX_TYPE", commentIdxType);
                }

                if (!GenUtil.Util.StringUtil.isBlank(commentType))
                {
                    PopulateDBParameter(parameters[parameter_index++], "COMMENT_TYPE", commentType);
                }

                if (histTs != DateTime.MinValue)
                {
                    PopulateDBParameter(parameters[parameter_index++], "LAST_UPD_TS", histTs);
                }

                if (commentIdx > 0)
                {
                    PopulateDBParameter(parameters[parameter_index++], "COMMENT_IDX", commentIdx);
                }

                cmd.Parameters.AddRange(parameters);

                dr = cmd.ExecuteReader();

                // Counting starts at 0, so TempRowIndex is 0-based in this list.
                int index = 0;
                while (dr.Read())
                {
                    if (dr != null)
                    {
                        dtoVO = new CommentDtoVO();

                        dtoVO.ApplicationType = getStringValue(dr, "APPLICATION_TYPE");
                        dtoVO.AccessLevel = getStringValue(dr, "ACCESS_LEVEL");
                        dtoVO.CommentNbr = getIntValue(dr, "COMMENT_NBR");
                        dtoVO.CommentTxt = getStringValue(dr, "COMMENT_TXT");
                        dtoVO.DelAllowed = getStringValue(dr, "DEL_ALLOWED");
                        dtoVO.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                        dtoVO.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                        dtoVO.CommentType = getStringValue(dr, "COMMENT_TYPE");
                        dtoVO.LogDel = getStringValue(dr, "LOG_DEL");
                        dtoVO.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
                        dtoVO.OfficeId = getStringValue(dr, "OFFICE_ID");

                        dtoVO.TempRowIndex = index;

                        outDtoList.Add(dtoVO);
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object without logging or wrapping, leaving cleanup
                // to finally.
                throw ex;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            return outDtoList;
        }


        /// <summary>
        /// Returns null for a null reader. Otherwise it maps the ten MCS_COMMENT columns of the
        /// current row; COMMENT_TYPE is not read because the single-table query does not return it.
        /// </summary>
        private CommentDto rsToDto(DbDataReader dr)
        {
            CommentDto dto = null;

            if (dr != null)
            {
                dto = new CommentDto();

                dto.AcessLevel = getStringValue(dr, "ACCESS_LEVEL");
                dto.setApplicationType(getStringValue(dr, "APPLICATION_TYPE"));
                dto.CommentNbr = getIntValue(dr, "COMMENT_NBR");
                dto.CommentTxt = getStringValue(dr, "COMMENT_TXT");
                dto.setDelAllowed(getStringValue(dr, "DEL_ALLOWED"));
                dto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                dto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                dto.LogDel = getStringValue(dr, "LOG_DEL");
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
                dto.setWorkstationId(getStringValue(dr, "WORKSTATION_ID"));

            }
            return dto;
        }

    }
}
