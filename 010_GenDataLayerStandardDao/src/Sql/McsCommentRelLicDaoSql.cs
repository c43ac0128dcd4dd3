/*
 * Reads and writes rows of the MCS_COMMENT_REL_LIC table, which links comment numbers to account,
 * license, expiry and supervisor values, and lists comments matching those values. Every public
 * method follows the same path: get a connection from the injected IDao, build a command from a
 * static SQL string, fill a parameter array sized in advance, execute, then dispose the command
 * and close the connection in a finally block. Single-row methods key on COMMENT_NBR, while
 * getCommentDtosForLic builds its WHERE clause from whichever filter fields of the passed DTO are
 * set. Failures in insert, get, update and delete are logged at fatal level with the input data
 * and rethrown wrapped in a new Exception that keeps the original as its inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Utility.Standard.Dto.License;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Interface;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Holds no connection of its own; all database work goes through the IDao given to the
    /// constructor, so one instance can serve many calls as long as that IDao can hand out
    /// connections.
    /// </summary>
    public class McsCommentRelLicDaoSql : BasicDao, McsCommentRelLicDao
    {
        /// <summary>
        /// Stores the IDao and creates the logger in fields that this class does not declare, then
        /// sets _isInitialized; every method relies on _daoImpl and logger being set here.
        /// </summary>
        public McsCommentRelLicDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsCommentRelLicDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// The thirteen columns and thirteen @ placeholders must stay in step with the thirteen
        /// parameters filled in insertMcsCommentRelLicDto; adding a column means changing the list
        /// here, the values list, the array size and the populate calls together.
        /// </summary>
        static string SQL_INSERT_MCS_COMMENT_REL_LIC = @"INSERT INTO
                                                                      " + SCHEMA_TRANS + @".MCS_COMMENT_REL_LIC
                                                                      (
                                                                        COMMENT_NBR,
                                                                        ACCOUNT_NBR,
                                                                        LIC_ID,
                                                                        LIC_EXP_CCYY,
                                                                        LIC_EXP_MM,
                                                                        SUP_NBR,
                                                                        COMMENT_TYPE,
                                                                        APPLICATION_TYPE,
                                                                        COMMENT_EXP_DT,
                                                                        WORKSTATION_ID,
                                                                        LAST_UPD_TS,
                                                                        LAST_UPD_USERID,
                                                                        OFFICE_ID
                                                                      )
                                                                      VALUES
                                                                      (
                                                                        @COMMENT_NBR,
																		@ACCOUNT_NBR,
																		@LIC_ID,
																		@LIC_EXP_CCYY,
																		@LIC_EXP_MM,
																		@SUP_NBR,
																		@COMMENT_TYPE,
																		@APPLICATION_TYPE,
																		@COMMENT_EXP_DT,
																		@WORKSTATION_ID,
																		@LAST_UPD_TS,
																		@LAST_UPD_USERID,
																		@OFFICE_ID
                                                                      )";

        /// <summary>
        /// Inserts one row built from every field of the DTO, including COMMENT_NBR, so the caller
        /// supplies the key; the DTO must not be null, since its properties are read before any
        /// check.
        /// </summary>
        public void insertMcsCommentRelLicDto(McsCommentRelLicDto mcsCommentRelLicDto)
        {
            logger.debug("Entering McsCommentRelLicDaoSql.insertMcsCommentRelLicDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_COMMENT_REL_LIC);
                // The array holds exactly 13 slots and loopCtr walks them one by one, so a
                // fourteenth populate call would index past the end and a missing one would leave
                // an unfilled slot added to the command.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 13);

                int loopCtr = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "COMMENT_NBR", mcsCommentRelLicDto.CommentNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "ACCOUNT_NBR", mcsCommentRelLicDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LIC_ID", mcsCommentRelLicDto.LicID);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LIC_EXP_CCYY", mcsCommentRelLicDto.LicExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LIC_EXP_MM", mcsCommentRelLicDto.LicExpMM);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "SUP_NBR", mcsCommentRelLicDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "COMMENT_TYPE", mcsCommentRelLicDto.CommentType);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "APPLICATION_TYPE", mcsCommentRelLicDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "COMMENT_EXP_DT", mcsCommentRelLicDto.CommentExpDt);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "WORKSTATION_ID", mcsCommentRelLicDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LAST_UPD_TS", mcsCommentRelLicDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LAST_UPD_USERID", mcsCommentRelLicDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "OFFICE_ID", mcsCommentRelLicDto.OfficeId);
                // The parameters are attached to the command only after all of them are filled, so
                // the SQL never runs with a partial set.
                _daoImpl.AddRange(cmd, parameter);
                // The affected-row count is discarded, so the method reports success whenever the
                // statement does not throw.
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // The whole DTO is serialized into the log line so the failing values can be seen,
                // not just the error message.
                logger.fatal("Exception in McsCommentRelLicDaoSql.insertMcsCommentRelLicDto()-Data["
                    + SerializationUtil.InvokeMethods(mcsCommentRelLicDto) + "]:" + ex.Message);

                // The new exception keeps the original as its inner exception, so callers still
                // get the provider error and stack behind the added method name.
                throw new Exception("Exception in McsCommentRelLicDaoSql.insertMcsCommentRelLicDto():" + ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure; the null checks cover a failure before the
                // connection or command was created.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsCommentRelLicDaoSql.insertMcsCommentRelLicDto()");
        }


        /// <summary>
        /// Selects all columns of the row with the given COMMENT_NBR; rsToDto reads columns by
        /// name, so the column order returned by the asterisk does not matter.
        /// </summary>
        static string SQL_GET_MCS_COMMENT_REL_LIC = @"Select * from " + SCHEMA_TRANS + @".MCS_COMMENT_REL_LIC
            where COMMENT_NBR =@COMMENT_NBR";
        /// <summary>
        /// Returns the row for commentNbr as a DTO, or null when no row matches; if several rows
        /// share the number, only the first one read is returned.
        /// </summary>
        public McsCommentRelLicDto getMcsCommentRelLicDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelLicDaoSql.getMcsCommentRelLicDto()");

            // This dictionary is used only to describe the input in the fatal log line when the
            // query fails.
            Dictionary<string, object> _args = new Dictionary<string, object>();
            _args.Add("commentNbr", commentNbr);

            McsCommentRelLicDto resultDTO = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_COMMENT_REL_LIC);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int loopCtr = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "COMMENT_NBR", commentNbr);
                _daoImpl.AddRange(cmd, parameter);

                dr = cmd.ExecuteReader();

                // A single Read call means at most one row is mapped; when the reader is empty
                // resultDTO stays null and that null is returned.
                if (dr.Read())
                {
                    resultDTO = rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentRelLicDaoSql.getMcsCommentRelLicDto()-Data["
                    + SerializationUtil.GiveStringOfParas(_args) + "]:" + ex.Message);

                throw new Exception("Exception in McsCommentRelLicDaoSql.getMcsCommentRelLicDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                // The reader is closed before the connection, and the null check covers a failure
                // before ExecuteReader returned.
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsCommentRelLicDaoSql.getMcsCommentRelLicDto()");

            return resultDTO;
        }

        /// <summary>
        /// Sets every column except COMMENT_NBR, which only selects the row, so the key of an
        /// existing link cannot be changed through this statement.
        /// </summary>
        static string SQL_UPDATE_MCS_COMMENT_REL_LIC = @"UPDATE  " + SCHEMA_TRANS + @".MCS_COMMENT_REL_LIC SET
                                                                   ACCOUNT_NBR        =@ACCOUNT_NBR
                                                                   , LIC_ID           =@LIC_ID
                                                                   , LIC_EXP_CCYY     =@LIC_EXP_CCYY
                                                                   , LIC_EXP_MM       =@LIC_EXP_MM
                                                                   , SUP_NBR          =@SUP_NBR
                                                                   , COMMENT_TYPE     =@COMMENT_TYPE
                                                                   , APPLICATION_TYPE =@APPLICATION_TYPE
                                                                   , COMMENT_EXP_DT   =@COMMENT_EXP_DT
                                                                   , WORKSTATION_ID   =@WORKSTATION_ID
                                                                   , LAST_UPD_TS      =@LAST_UPD_TS
                                                                   , LAST_UPD_USERID  =@LAST_UPD_USERID
                                                                   , OFFICE_ID        =@OFFICE_ID
                                                                    WHERE
                                                                   COMMENT_NBR        =@COMMENT_NBR";

        /// <summary>
        /// Overwrites all twelve non-key columns of the row whose COMMENT_NBR matches the DTO;
        /// fields the caller leaves unset are written as whatever default values the DTO holds, not
        /// skipped.
        /// </summary>
        public void updateMcsCommentRelLicDto(McsCommentRelLicDto mcsCommentRelLicDto)
        {
            logger.debug("Entering McsCommentRelLicDaoSql.updateMcsCommentRelLicDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_COMMENT_REL_LIC);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 13);

                int loopCtr = 0;
                // COMMENT_NBR is filled first although it appears last in the SQL; the parameters
                // carry their names, and the count still has to be 13 to match the calls below.
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "COMMENT_NBR", mcsCommentRelLicDto.CommentNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "ACCOUNT_NBR", mcsCommentRelLicDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LIC_ID", mcsCommentRelLicDto.LicID);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LIC_EXP_CCYY", mcsCommentRelLicDto.LicExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LIC_EXP_MM", mcsCommentRelLicDto.LicExpMM);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "SUP_NBR", mcsCommentRelLicDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "COMMENT_TYPE", mcsCommentRelLicDto.CommentType);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "APPLICATION_TYPE", mcsCommentRelLicDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "COMMENT_EXP_DT", mcsCommentRelLicDto.CommentExpDt);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "WORKSTATION_ID", mcsCommentRelLicDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LAST_UPD_TS", mcsCommentRelLicDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LAST_UPD_USERID", mcsCommentRelLicDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "OFFICE_ID", mcsCommentRelLicDto.OfficeId);

                _daoImpl.AddRange(cmd, parameter);
                // When no row has the given COMMENT_NBR the update affects zero rows and, since
                // the count is discarded, the method returns normally.
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentRelLicDaoSql.updateMcsCommentRelLicDto()-Data["
                    + SerializationUtil.InvokeMethods(mcsCommentRelLicDto) + "]:" + ex.Message);

                throw new Exception("Exception in McsCommentRelLicDaoSql.updateMcsCommentRelLicDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsCommentRelLicDaoSql.updateMcsCommentRelLicDto()");
        }


        /// <summary>
        /// Removes every link row carrying the given COMMENT_NBR; it touches only this table, not
        /// the comment it points to.
        /// </summary>
        static string SQL_DELETE_MCS_COMMENT_REL_LIC = @"Delete from " + SCHEMA_TRANS + @".MCS_COMMENT_REL_LIC
            where COMMENT_NBR =@COMMENT_NBR";
        /// <summary>
        /// Deleting a number that has no rows affects zero rows and raises no error, so a repeated
        /// call behaves the same as the first.
        /// </summary>
        public void deleteMcsCommentRelLicDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelLicDaoSql.deleteMcsCommentRelLicDto()");

            Dictionary<string, object> _args = new Dictionary<string, object>();
            _args.Add("commentNbr", commentNbr);

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_COMMENT_REL_LIC);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int loopCtr = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "COMMENT_NBR", commentNbr);
                _daoImpl.AddRange(cmd, parameter);
                // The affected-row count is discarded here as well, so callers cannot tell whether
                // anything was removed.
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCommentRelLicDaoSql.deleteMcsCommentRelLicDto()-Data["
                    + SerializationUtil.GiveStringOfParas(_args) + "]:" + ex.Message);

                throw new Exception("Exception in McsCommentRelLicDaoSql.deleteMcsCommentRelLicDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsCommentRelLicDaoSql.deleteMcsCommentRelLicDto()");
        }

        /// <summary>
        /// Maps the reader's current row to a new DTO by column name, using the integer, string and
        /// date readers of the IDao for each column's type; the caller must already have called
        /// Read, and null comes back only when the reader itself is null.
        /// </summary>
        private McsCommentRelLicDto rsToDto(IDataReader dr)
        {
            McsCommentRelLicDto resultDTO = null;

            if (dr != null)
            {
                resultDTO = new McsCommentRelLicDto();
                resultDTO.CommentNbr = _daoImpl.getIntValue(dr, "COMMENT_NBR");
                resultDTO.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                resultDTO.LicID = _daoImpl.getIntValue(dr, "LIC_ID");
                resultDTO.LicExpCcyy = _daoImpl.getIntValue(dr, "LIC_EXP_CCYY");
                resultDTO.LicExpMM = _daoImpl.getIntValue(dr, "LIC_EXP_MM");
                resultDTO.SupNbr = _daoImpl.getIntValue(dr, "SUP_NBR");
                resultDTO.CommentType = _daoImpl.getStringValue(dr, "COMMENT_TYPE");
                resultDTO.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                resultDTO.CommentExpDt = _daoImpl.getDateTimeValue(dr, "COMMENT_EXP_DT");
                resultDTO.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                resultDTO.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                resultDTO.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                resultDTO.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }

            return resultDTO;
        }

        /// <summary>
        /// Returns the comments linked through MCS_COMMENT_REL_LIC that match the filled-in filter
        /// fields of the DTO, newest LAST_UPD_TS first; an empty list, never null, comes back when
        /// nothing matches.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosForLic(McsCommentRelLicDto mcsCommentRelLicDto)
        {
            List<CommentDtoVO> commentDtoList = new List<CommentDtoVO>();
            CommentDtoVO commentDtoVO = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                // ctr counts the filter clauses appended below and later sizes the parameter
                // array, so each condition that adds a clause must add exactly one to it.
                int ctr = 0;
                // The base query already ends with a condition on LOG_DEL, which is why every
                // filter can simply be appended with a leading AND.
                string sql = SQL_GET_COMMON_COMMENT_LIS;

                // Numeric filters apply only when the value is greater than zero, so zero or a
                // negative value means no filter and a search for a stored zero cannot be written
                // through this method.
                if (mcsCommentRelLicDto.CommentNbr > 0)
                {
                    sql += " AND P.COMMENT_NBR=@COMMENT_NBR";
                    ctr++;
                }

                if (mcsCommentRelLicDto.AccountNbr > 0)
                {
                    sql += " AND P.ACCOUNT_NBR=@ACCOUNT_NBR";
                    ctr++;
                }

                if (mcsCommentRelLicDto.LicID > 0)
                {
                    sql += " AND P.LIC_ID=@LIC_ID";
                    ctr++;
                }

                if (mcsCommentRelLicDto.LicExpCcyy > 0)
                {
                    sql += " AND P.LIC_EXP_CCYY=@LIC_EXP_CCYY";
                    ctr++;
                }

                if (mcsCommentRelLicDto.LicExpMM > 0)
                {
                    sql += " AND P.LIC_EXP_MM=@LIC_EXP_MM";
                    ctr++;
                }

                if (mcsCommentRelLicDto.SupNbr > 0)
                {
                    sql += " AND P.SUP_NBR=@SUP_NBR ";
                    ctr++;
                }

                // CommentType and ApplicationType must not be null because Trim is called on them;
                // blank or whitespace-only text means no filter, while non-blank text is bound
                // untrimmed.
                if (mcsCommentRelLicDto.CommentType.Trim() != "")
                {
                    sql += " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    ctr++;
                }

                if (mcsCommentRelLicDto.ApplicationType.Trim() != "")
                {
                    sql += " AND P.APPLICATION_TYPE=@APPLICATION_TYPE";
                    ctr++;
                }

                // Example: CommentNbr 5 and LicID 7 with every other filter zero or blank gives
                // ctr 2 and a query ending in AND P.COMMENT_NBR=@COMMENT_NBR AND P.LIC_ID=@LIC_ID
                // ORDER BY LAST_UPD_TS DESC.
                sql += " ORDER BY LAST_UPD_TS DESC";

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // With no filters set ctr is 0, the array is empty and the query returns every
                // linked comment whose LOG_DEL is 'N'.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, ctr);

                // This second pass repeats the same tests in the same order as the first, so the
                // slots filled here match the count from the first pass; for the example above
                // slot 0 gets COMMENT_NBR 5 and slot 1 gets LIC_ID 7.
                int loopCtr = 0;

                if (mcsCommentRelLicDto.CommentNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "COMMENT_NBR", mcsCommentRelLicDto.CommentNbr);
                }

                if (mcsCommentRelLicDto.AccountNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "ACCOUNT_NBR", mcsCommentRelLicDto.AccountNbr);
                }

                if (mcsCommentRelLicDto.LicID > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LIC_ID", mcsCommentRelLicDto.LicID);
                }

                if (mcsCommentRelLicDto.LicExpCcyy > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LIC_EXP_CCYY", mcsCommentRelLicDto.LicExpCcyy);
                }

                if (mcsCommentRelLicDto.LicExpMM > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "LIC_EXP_MM", mcsCommentRelLicDto.LicExpMM);
                }

                if (mcsCommentRelLicDto.SupNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "SUP_NBR", mcsCommentRelLicDto.SupNbr);
                }

                if (mcsCommentRelLicDto.CommentType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "COMMENT_TYPE", mcsCommentRelLicDto.CommentType);
                }
                if (mcsCommentRelLicDto.ApplicationType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[loopCtr++], "APPLICATION_TYPE", mcsCommentRelLicDto.ApplicationType);
                }


                _daoImpl.AddRange(cmd, parameter);
                dr = cmd.ExecuteReader();
                // Counts rows as they are read, so each returned item records its 0-based position
                // in the newest-first result.
                int tempRowIndexCtr = 0;

                while (dr.Read())
                {
                    if (dr != null)
                    {
                        // Most values come from the MCS_COMMENT columns through C.*, while
                        // COMMENT_TYPE comes from the link table because the query selects
                        // P.COMMENT_TYPE explicitly.
                        commentDtoVO = new CommentDtoVO();
                        commentDtoVO.setCommentNbr(_daoImpl.getIntValue(dr, "COMMENT_NBR"));
                        commentDtoVO.setCommentTxt(_daoImpl.getStringValue(dr, "COMMENT_TXT"));
                        commentDtoVO.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                        commentDtoVO.setDelAllowed(_daoImpl.getStringValue(dr, "DEL_ALLOWED"));
                        commentDtoVO.setLogDel(_daoImpl.getStringValue(dr, "LOG_DEL"));
                        commentDtoVO.setAccessLevel(_daoImpl.getStringValue(dr, "ACCESS_LEVEL"));
                        commentDtoVO.setWorkstationId(_daoImpl.getStringValue(dr, "WORKSTATION_ID"));
                        commentDtoVO.setCommentType(_daoImpl.getStringValue(dr, "COMMENT_TYPE"));
                        commentDtoVO.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                        commentDtoVO.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                        commentDtoVO.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                        commentDtoVO.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                        // For the first row read the index is 0, the second 1, and so on; it
                        // reflects list position only, not anything stored in the database.
                        commentDtoVO.setTempRowIndex(tempRowIndexCtr++);
                        commentDtoList.Add(commentDtoVO);
                    }
                }//while	
            }
            catch (Exception ex)
            {
                // Unlike the other methods, failures here are passed on without a fatal log entry
                // or an added message.
                throw ex;
            }
            finally
            {
                // The same cleanup as the other methods runs whether or not the read loop
                // finished.
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            return commentDtoList;
        }

        /// <summary>
        /// Joins each comment to its link rows on COMMENT_NBR and keeps only comments whose LOG_DEL
        /// is 'N'; a comment linked by several rows appears once per matching row.
        /// </summary>
        static string SQL_GET_COMMON_COMMENT_LIS = @"SELECT  C.*,P.COMMENT_TYPE FROM " + SCHEMA_TRANS + @".MCS_COMMENT C INNER JOIN
        " + SCHEMA_TRANS + @".MCS_COMMENT_REL_LIC P ON C.COMMENT_NBR = P.COMMENT_NBR AND C.LOG_DEL = 'N' ";


    }
}
