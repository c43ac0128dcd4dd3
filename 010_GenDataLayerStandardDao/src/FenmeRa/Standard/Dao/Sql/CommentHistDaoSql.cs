/*
 * Stores and reads comment history rows in the MCS_COMMENT_HIST table and runs the history lookups
 * behind the comment inquiry screens. The single-row methods each open a connection from the
 * injected IDao, bind named parameters, run one statement and close everything in a finally block;
 * they wrap any failure in a DaoException after logging it. The inquiry methods build their SQL at
 * run time by appending one AND clause per filter argument that is set, and count those clauses so
 * the parameter array has exactly one slot per placeholder. The query strings are fields, and each
 * method appends to a local copy, so one call's filters never leak into the next.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.Vo.Enterprise;
using System.Linq;
using Utility.Standard.DataLayer.Abstract;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Every database step goes through the IDao held in _daoImpl, so this class holds only SQL
    /// text and the mapping between table columns and DTO or VO properties. Rows are identified by
    /// the composite key COMMENT_NBR, HIST_TS and UID1; the single-row select, update and delete
    /// all filter on those three columns.
    /// </summary>
    public class CommentHistDaoSql : BasicDao, CommentHistDao
    {
        /// <summary>
        /// The column list and the values list must stay in the same order, and every placeholder
        /// needs a matching parameter in insertMcsCommentHistDto, where exactly 13 are created.
        /// UID1 and UID are separate columns with separate placeholders.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMENT_HIST = "Insert into " + SCHEMA_TRANS + @".MCS_COMMENT_HIST
            (ACCESS_LEVEL,
             APPLICATION_TYPE,
             COMMENT_NBR,
             COMMENT_TXT,
             DEL_ALLOWED,
             HIST_TS,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LOG_DEL,
             UID1,
             WORKSTATION_ID,
             OFFICE_ID,
             UID)
            values
            (@ACCESS_LEVEL,@APPLICATION_TYPE,@COMMENT_NBR,@COMMENT_TXT,@DEL_ALLOWED,@HIST_TS,@LAST_UPD_TS,@LAST_UPD_USERID,@LOG_DEL,@UID1,@WORKSTATION_ID,@OFFICE_ID,@UID)";
        /// <summary>
        /// Selects every column of the one history row matching the composite key. rsToDto reads
        /// the columns by name, so the order of columns in the result does not matter.
        /// </summary>
        private static string SQL_GET_MCS_COMMENT_HIST = "Select * from " + SCHEMA_TRANS + @".MCS_COMMENT_HIST
            where COMMENT_NBR =@COMMENT_NBR
              and HIST_TS =@HIST_TS
              and UID1 =@UID1";
        /// <summary>
        /// The three key columns appear only in the WHERE clause, so an update can never move a row
        /// to a different key. OFFICE_ID is the last column in the SET list.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMENT_HIST = "Update " + SCHEMA_TRANS + @".MCS_COMMENT_HIST
            set ACCESS_LEVEL =@ACCESS_LEVEL,
                APPLICATION_TYPE =@APPLICATION_TYPE,
                COMMENT_TXT =@COMMENT_TXT,
                DEL_ALLOWED =@DEL_ALLOWED,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                LOG_DEL =@LOG_DEL,
                WORKSTATION_ID =@WORKSTATION_ID,
                OFFICE_ID=@OFFICE_ID
            where COMMENT_NBR =@COMMENT_NBR
              and HIST_TS =@HIST_TS
              and UID1 =@UID1
";
        /// <summary>
        /// Removes at most the one row that matches the full composite key, as opposed to
        /// SQL_DELETE_MCS_COMMENT_HIST_BY_COMMENT_NBR below, which removes every history row of a
        /// comment.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMENT_HIST = "Delete from " + SCHEMA_TRANS + @".MCS_COMMENT_HIST
            where COMMENT_NBR =@COMMENT_NBR
              and HIST_TS =@HIST_TS
              and UID1 =@UID1";
        /// <summary>
        /// Filters on COMMENT_NBR alone, so one call clears the whole history of that comment,
        /// however many HIST_TS and UID1 values it has.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMENT_HIST_BY_COMMENT_NBR = "Delete from " + SCHEMA_TRANS + @".MCS_COMMENT_HIST
            where COMMENT_NBR =@COMMENT_NBR";


        /// <summary>
        /// Returns the next UID1 for one comment number as the current maximum plus one. When the
        /// comment has no history rows, MAX is NULL, so the whole expression is NULL and getMaxUID
        /// turns it into 0.
        /// </summary>
        private string SQL_GET_MAX_UID =
            "SELECT MAX(UID1)+1 FROM " + SCHEMA_TRANS + ".MCS_COMMENT_HIST WHERE COMMENT_NBR=@COMMENT_NBR";




        /// <summary>
        /// The IDao supplies connections, commands, parameters and typed column readers for every
        /// method here, so it must not be null. The logger is created per instance, tagged with
        /// this type.
        /// </summary>
        public CommentHistDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CommentHistDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Insert  the data into data base
        /// </summary>
        /// <param name="mcsCommentHistDao">Object having the data for insertion</param>

        public void insertMcsCommentHistDto(CommentHistDto mcsCommentHistDto)
        {
            // Writes one history row from the DTO. Nothing is returned, and the ExecuteNonQuery
            // row count is ignored. A failure while connecting, binding or executing is logged
            // along with the DTO's values and rethrown as a DaoException.
            logger.debug("Entering McsCommentHistDaoSql.insertMcsCommentHistDto()");
            IDbConnection con = null;
            IDbCommand cmd = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_INSERT_MCS_COMMENT_HIST);
                // The array size must equal the number of PopulateIDbDataParameter calls below.
                // count is advanced after each call, so adding or removing a column means changing
                // this 13 as well, or an index goes out of range or a slot stays unset.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 13);

                int count = 0;
                //Nullable Columns
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "ACCESS_LEVEL", mcsCommentHistDto.getAcessLevel());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "APPLICATION_TYPE", mcsCommentHistDto.getApplicationType());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "COMMENT_NBR", mcsCommentHistDto.getCommentNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "COMMENT_TXT", mcsCommentHistDto.getCommentTxt());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "DEL_ALLOWED", mcsCommentHistDto.getDelAllowed());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "HIST_TS", mcsCommentHistDto.getHistTs());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "LAST_UPD_TS", mcsCommentHistDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "LAST_UPD_USERID", mcsCommentHistDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "LOG_DEL", mcsCommentHistDto.getLogDel());
                // UID1 here and UID two lines down both take getUid(), so the two columns always
                // hold the same value for rows inserted by this method.
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "UID1", mcsCommentHistDto.getUid());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "WORKSTATION_ID", mcsCommentHistDto.getWorkstationId());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "OFFICE_ID", mcsCommentHistDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "UID", mcsCommentHistDto.getUid());


                // Parameters are attached only after every slot is filled, so the command never
                // runs with a partial set.
                _daoImpl.AddRange(cmd, parameters);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // SerializationUtil.InvokeMethods renders the DTO's values into the log text, so
                // the fatal entry shows the row that failed. The original exception is kept as the
                // inner exception of the DaoException.
                logger.fatal("Exception in McsCommentHistDaoSql.insertMcsCommentHistDto()-Data[" + SerializationUtil.InvokeMethods(mcsCommentHistDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentHistDaoSql.insertMcsCommentHistDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure. The null checks cover a failure before the
                // connection or command was created, so cleanup itself does not throw and hide the
                // first error.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting McsCommentHistDaoSql.insertMcsCommentHistDto()");
        }
        /// <summary>
        /// Select the data from DataBase
        /// </summary>
        /// <param name="mcsCommentHistDao">key for selection</param>
        /// <returns>McsCommentHistDao</returns>

        public CommentHistDto getMcsCommentHistDto(int commentNbr,
            DateTime histTs,
            int uid)
        {
            // Looks up one history row by its full composite key and maps it with rsToDto. The
            // result is null when no row matches; a database error becomes a DaoException.
            logger.debug("Entering McsCommentHistDaoSql.getMcsCommentHistDto()");
            // The key values are collected only so they can be written into the fatal log entry if
            // the query fails.
            Dictionary<string, object> logParamMap = new Dictionary<string, object>();
            logParamMap.Add("commentNbr", commentNbr);
            logParamMap.Add("histTs", histTs);
            logParamMap.Add("uid", uid);
            CommentHistDto returnObject = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_MCS_COMMENT_HIST);
                // Three slots for the three key placeholders in SQL_GET_MCS_COMMENT_HIST; the
                // names bound below must match those placeholders exactly.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 3);

                int count = 0;
                //Non-Nullable columns
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "COMMENT_NBR", commentNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "HIST_TS", histTs);
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "UID1", uid);


                _daoImpl.AddRange(cmd, parameters);

                dr = cmd.ExecuteReader();
                // Only the first row is read. The key is the table's composite key, so more rows
                // are not expected, and any extra rows are left unread.
                if (dr.Read())
                {
                    returnObject = rsToDto(dr);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommentHistDaoSql.getMcsCommentHistDto()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentHistDaoSql.getMcsCommentHistDto():" + e.Message, e);
            }
            finally
            {
                // The command, then the reader, then the connection are released, each only if it
                // was created before any failure.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting McsCommentHistDaoSql.getMcsCommentHistDto()");
            // A null result means no row has this COMMENT_NBR, HIST_TS and UID1, which callers
            // have to tell apart from a row whose columns are empty.
            return returnObject;
        }
        /// <summary>
        /// Update the data into DataBase
        /// </summary>
        /// <param name="mcsCommentHistDao">Object for updation</param>

        public void updateMcsCommentHistDto(CommentHistDto mcsCommentHistDto)
        {
            // Overwrites the non-key columns of the row picked out by the DTO's COMMENT_NBR,
            // HIST_TS and UID. The three key values must already match a stored row for anything
            // to change.
            logger.debug("Entering McsCommentHistDaoSql.updateMcsCommentHistDto()");
            IDbConnection con = null;
            IDbCommand cmd = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_UPDATE_MCS_COMMENT_HIST);
                // Twelve slots: eight for the SET columns above, then the three key columns and
                // OFFICE_ID. Each must match a placeholder in SQL_UPDATE_MCS_COMMENT_HIST.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 12);

                int count = 0;
                //Nullable columns
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "ACCESS_LEVEL", mcsCommentHistDto.getAcessLevel());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "APPLICATION_TYPE", mcsCommentHistDto.getApplicationType());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "COMMENT_TXT", mcsCommentHistDto.getCommentTxt());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "DEL_ALLOWED", mcsCommentHistDto.getDelAllowed());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "LAST_UPD_TS", mcsCommentHistDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "LAST_UPD_USERID", mcsCommentHistDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "LOG_DEL", mcsCommentHistDto.getLogDel());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "WORKSTATION_ID", mcsCommentHistDto.getWorkstationId());
                //Non-Nullable columns
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "COMMENT_NBR", mcsCommentHistDto.getCommentNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "HIST_TS", mcsCommentHistDto.getHistTs());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "UID1", mcsCommentHistDto.getUid());
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "OFFICE_ID", mcsCommentHistDto.OfficeId);


                _daoImpl.AddRange(cmd, parameters);

                // The affected-row count is not checked, so an update whose key matches no row
                // finishes without any error.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommentHistDaoSql.updateMcsCommentHistDto()-Data[" + SerializationUtil.InvokeMethods(mcsCommentHistDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentHistDaoSql.updateMcsCommentHistDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting McsCommentHistDaoSql.updateMcsCommentHistDto()");
        }
        /// <summary>
        /// Delete the data from Database
        /// </summary>
        /// <param name="mcsCommentHistDao">Object for deletion of data</param>

        public void deleteMcsCommentHistDto(int commentNbr)
        {
            // Removes every history row of the given comment number through
            // SQL_DELETE_MCS_COMMENT_HIST_BY_COMMENT_NBR. It is an overload of the three-key
            // delete below, and which one runs depends on whether one argument or three are
            // passed.
            logger.debug("Entering McsCommentHistDaoSql.deleteMcsCommentHistDto()");
            Dictionary<string, object> logParamMap = new Dictionary<string, object>();
            logParamMap.Add("commentNbr", commentNbr);
            IDbConnection con = null;
            IDbCommand cmd = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                // One parameter only, COMMENT_NBR. If no rows match, the statement still succeeds
                // and nothing is removed.
                cmd = _daoImpl.CreateIDbCommand(con, SQL_DELETE_MCS_COMMENT_HIST_BY_COMMENT_NBR);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int count = 0;
                //Non-Nullable columns
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "COMMENT_NBR", commentNbr);


                _daoImpl.AddRange(cmd, parameters);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The comment number goes into the log text, and the DaoException carries the
                // original exception as its inner exception.
                logger.fatal("Exception in McsCommentHistDaoSql.deleteMcsCommentHistDto()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsCommentHistDaoSql.deleteMcsCommentHistDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting McsCommentHistDaoSql.deleteMcsCommentHistDto()");
        }

        public void deleteMcsCommentHistDto(int commentNbr,
            DateTime histTs,
            int uid)
        {
            // Removes the single history row identified by COMMENT_NBR, HIST_TS and UID1. When
            // nothing matches, the call returns normally without deleting anything.
            logger.debug("Entering McsCommentHistDaoSql.deleteMcsCommentHistDto()");
            Dictionary<string, object> logParamMap = new Dictionary<string, object>();
            logParamMap.Add("commentNbr", commentNbr);
            logParamMap.Add("histTs", histTs);
            logParamMap.Add("uid", uid);
            IDbConnection con = null;
            IDbCommand cmd = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_DELETE_MCS_COMMENT_HIST);
                // Three slots for the three WHERE placeholders of SQL_DELETE_MCS_COMMENT_HIST.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 3);

                int count = 0;
                //Non-Nullable columns
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "COMMENT_NBR", commentNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "HIST_TS", histTs);
                _daoImpl.PopulateIDbDataParameter(parameters[count++], "UID1", uid);


                _daoImpl.AddRange(cmd, parameters);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommentHistDaoSql.deleteMcsCommentHistDto()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsCommentHistDaoSql.deleteMcsCommentHistDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting McsCommentHistDaoSql.deleteMcsCommentHistDto()");
        }



        #region "SetDto"

        /// <summary>
        /// Copies the reader's current row into a new CommentHistDto using the IDao typed readers,
        /// looking up each column by name. The caller must already have called Read; a null reader
        /// gives a null result. The method never moves the reader forward, so one call maps exactly
        /// one row.
        /// </summary>
        private CommentHistDto rsToDto(IDataReader dr)
        {
            CommentHistDto mcsCommentHistDto = null;
            if (dr != null)
            {
                mcsCommentHistDto = new CommentHistDto();

                //Nullable Columns
                mcsCommentHistDto.setAcessLevel(_daoImpl.getStringValue(dr, "ACCESS_LEVEL"));
                mcsCommentHistDto.setApplicationType(_daoImpl.getStringValue(dr, "APPLICATION_TYPE"));
                // COMMENT_NBR is read as an int, HIST_TS and LAST_UPD_TS as DateTime, and the
                // remaining columns as strings, matching the setter types on the DTO.
                mcsCommentHistDto.setCommentNbr(_daoImpl.getIntValue(dr, "COMMENT_NBR"));
                mcsCommentHistDto.setCommentTxt(_daoImpl.getStringValue(dr, "COMMENT_TXT"));
                mcsCommentHistDto.setDelAllowed(_daoImpl.getStringValue(dr, "DEL_ALLOWED"));
                mcsCommentHistDto.setHistTs(_daoImpl.getDateTimeValue(dr, "HIST_TS"));
                mcsCommentHistDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsCommentHistDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                mcsCommentHistDto.setLogDel(_daoImpl.getStringValue(dr, "LOG_DEL"));
                // The UID1 column fills the DTO's Uid. The separate UID column written by
                // insertMcsCommentHistDto is not read back here.
                mcsCommentHistDto.setUid(_daoImpl.getIntValue(dr, "UID1"));
                mcsCommentHistDto.setWorkstationId(_daoImpl.getStringValue(dr, "WORKSTATION_ID"));
                // OfficeId is a property, unlike the setter methods above, and it is filled from
                // the OFFICE_ID column.
                mcsCommentHistDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");

            }
            return mcsCommentHistDto;

        }


        #endregion


        /// <summary>
        /// Returns the UID1 to use for the next history row of a comment: with existing UID1 values
        /// 0, 1 and 2 it returns 3, and with no rows it returns 0. The value is only read, not
        /// reserved, so the caller inserts it afterwards.
        /// </summary>
        public int getMaxUID(int commentNbr)
        {
            logger.debug("Entering McsCommentDaoSql.getMaxUID()");

            Dictionary<string, object> logParamMap = new Dictionary<string, object>();

            logParamMap.Add("commentNbr", commentNbr);
            int maxUID = 0;
            IDbConnection con = null;
            IDbCommand cmd = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_MAX_UID);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);

                //Non-Nullable Column Id
                _daoImpl.PopulateIDbDataParameter(parameters[0], "COMMENT_NBR", commentNbr);


                _daoImpl.AddRange(cmd, parameters);

                // DBNull comes back when MAX has no rows to work on; that case maps to 0. Any
                // other result is converted with Convert.ToInt32.
                maxUID = cmd.ExecuteScalar() == DBNull.Value ? 0 : Convert.ToInt32(cmd.ExecuteScalar());

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommentDaoSql.getMaxUID()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentDaoSql.getMaxUID():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting McsCommentDaoSql.getMaxUID()");
            return maxUID;

        }

        #region getCommentHistDtosCountForInquiry
        /// <summary>
        /// To get the CommentHistDtos for history popup
        /// </summary>
        /// <param name="commentNbr"></param>
        /// <param name="permitNo"></param>
        /// <param name="permitStatus"></param>
        /// <param name="usdot"></param>
        /// <param name="plateNo"></param>
        /// <param name="permitDate"></param>
        /// <param name="clerkName"></param>
        /// <param name="issuedTo"></param>
        /// <param name="accessLevels"></param>
        /// <returns></returns>
        public int getCommentHistDtosCountForInquiry(int commentNbr, int permitno, string permitStatus, int usdot, string plateNo, string permitDate, string clerkName, string issuedTo, string[] accessLevels)
        {
            // Counts the history rows of one comment number, optionally limited to HIST_TS on or
            // before permitDate and to the given access levels. It is the count query that goes
            // with the inquiry list. An empty permitDate drops the date filter.
            logger.debug("Entering in McsCommentHistDaoSql.getCommentHistDtosCountForInquiry()");

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            // ret stays 0 if the reader returns no row.
            int ret = 0;
            // use this Dictionary object to log insert parameter
            Dictionary<string, object> logParamMap = new Dictionary<string, object>();
            logParamMap.Add("CommentNbr", commentNbr);
            logParamMap.Add("permitno", permitno);
            logParamMap.Add("permitStatus", permitStatus);
            logParamMap.Add("usdot", usdot);
            logParamMap.Add("plateNo", plateNo);
            logParamMap.Add("permitDate", permitDate);
            logParamMap.Add("clerkName", clerkName);
            logParamMap.Add("issuedTo", issuedTo);


            // The base count query always filters on COMMENT_NBR, so slot 0 of the parameter array
            // belongs to it; the optional clauses are appended after it.
            string SQL_COMMENT_HIST_INQUIRY_COUNT = "SELECT COUNT (*) AS RecordCount FROM " + SCHEMA_TRANS + ".MCS_COMMENT_HIST H WHERE \r\n        " +
                                                                                            "H.COMMENT_NBR=@COMMENT_NBR";
            string SQL = "";

            try
            {
                // arrayLength starts at 1 for COMMENT_NBR and grows by one per optional
                // placeholder. With permitDate set it is 2: COMMENT_NBR, then HIST_TS.
                int arrayLength = 1;
                if (permitDate != "")
                {
                    SQL_COMMENT_HIST_INQUIRY_COUNT = SQL_COMMENT_HIST_INQUIRY_COUNT + " AND H.HIST_TS <=@HIST_TS";
                    arrayLength = arrayLength + 1;
                }

                // An empty array adds no access-level clause, so all levels are counted. A null
                // array throws when Length is read, and that ends up as a DaoException from the
                // catch below.
                if (accessLevels.Length != 0)
                {
                    // The clause text comes from addQueryArray in IDao, given the column prefix
                    // and the access-level values. No extra slot is counted for it in arrayLength
                    // here.
                    SQL_COMMENT_HIST_INQUIRY_COUNT += _daoImpl.addQueryArray(" AND H.ACCESS_LEVEL", accessLevels);
                }

                SQL = SQL_COMMENT_HIST_INQUIRY_COUNT;

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, arrayLength);

                int inc = 0;

                // COMMENT_NBR is bound only for a non-negative comment number, and it takes the
                // first slot because the base query names it first.
                if (commentNbr >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[inc], "COMMENT_NBR", commentNbr);
                    inc = inc + 1;
                }
                if (permitDate != "")
                {
                    // permitDate is turned into a DateTime with Convert.ToDateTime; text that
                    // cannot be parsed throws a FormatException, which the catch turns into a
                    // DaoException.
                    _daoImpl.PopulateIDbDataParameter(parameters[inc++], "HIST_TS", Convert.ToDateTime(permitDate));
                }

                _daoImpl.AddRange(cmd, parameters);
                dr = cmd.ExecuteReader();
                // COUNT(*) returns one row, so the loop runs once. A NULL RecordCount is read as
                // 0.
                while (dr.Read())
                {
                    ret = dr["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(dr["RecordCount"]);
                }
            }
            catch (Exception ex)
            {
                // Every filter argument listed in logParamMap goes into the log text with the
                // exception message, and the exception is kept as the inner exception of the
                // DaoException.
                logger.fatal("Exception in McsCommentHistDaoSql.getCommentHistDtosCountForInquiry() -Data[" +
                             SerializationUtil.GiveStringOfParas(logParamMap) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : McsCommentHistDaoSql.getCommentHistDtosCountForInquiry() : " +
                                       ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            return ret;
        }
        #endregion

        #region  GetDsCommentHistForInquiry
        /// <summary>
        /// To get the DsCommentHistForInquiry for history popup
        /// </summary>
        /// <param name="commentNbr"></param>
        /// <param name="permitDate"></param>
        /// <param name="currentindex"></param>
        /// <param name="sortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="count"></param>
        /// <param name="totalCount"></param>
        /// <param name="accessLevels"></param>
        /// <returns></returns>
        public DataSet getDsCommentHistForInquiry(int commentNbr, string permitDate, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string[] accessLevels)
        {
            // Returns one page of a comment's history rows as a DataSet, sorted by the requested
            // column. When totalCount is -1 on entry it also works out the total number of
            // matching rows, and hands it back through the ref argument.
            logger.debug("Entering in McsCommentHistDaoSql.getDsCommentHistForInquiry()");

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDbDataAdapter da = null;

            DataSet ds = new DataSet();
            //Using a Dictionary<string, object> to create log string
            Dictionary<string, object> logParamMap = new Dictionary<string, object>();
            logParamMap.Add("CommentNbr", commentNbr);
            logParamMap.Add("permitDate", permitDate);
            logParamMap.Add("Sortexpression", sortExpression);
            logParamMap.Add("SortDirection", SortDirection);
            logParamMap.Add("Count", count);
            // totalCount is logged with its value on entry, before it may be recomputed below.
            logParamMap.Add("TotalCount", totalCount);

            //To find sorting Direction
            string Direction = SortDirection == SortDirection.ASC ? "ASC" : "DESC";

            //Only column name characters may reach the ORDER BY clause
            sortExpression = Regex.Replace(sortExpression ?? string.Empty, @"[^A-Za-z0-9_\.]", string.Empty);

            // When StringUtil.equalsIgnoreCaseOr(sortExpression, "HIST_TS") returns true, the
            // column gets the H alias prefix used by the inquiry query. Other column names are
            // left as they are.
            if (StringUtil.equalsIgnoreCaseOr(sortExpression, "HIST_TS"))
            {
                sortExpression = "H." + sortExpression;
            }
            string SQL = string.Empty;
            da = _daoImpl.CreateIDbDataAdapter();
            // Starts from the shared inquiry query, which ends in the COMMENT_NBR filter and a
            // trailing space, so the optional clauses can be appended directly. The appends change
            // only this local string.
            SQL = SQL_COMMENT_HIST_INQUIRY_MCS_COMMENT_HIST;
            try
            {

                da = _daoImpl.CreateIDbDataAdapter();
                int arrayLength = 1;
                // Compared with string.Empty: an empty permitDate disables the date filter, and a
                // set one adds the HIST_TS placeholder and its parameter slot.
                if (permitDate != string.Empty)
                {
                    SQL += " AND H.HIST_TS <=@HIST_TS";
                    arrayLength = arrayLength + 1;
                }
                // Same access-level handling as the count method. An empty array applies no level
                // filter, and the clause is built by addQueryArray.
                if (accessLevels.Length != 0)
                {
                    SQL += _daoImpl.addQueryArray(" AND H.ACCESS_LEVEL", accessLevels);
                }
                // sortExpression holds only the characters allowed by the earlier Regex.Replace,
                // and Direction is either ASC or DESC. For example, a sortExpression of "hist_ts"
                // with SortDirection.DESC ends in " ORDER BY H.hist_ts DESC ".
                SQL = SQL + " ORDER BY " + sortExpression + " " + Direction + " ";
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, arrayLength);
                int position = 0;
                // COMMENT_NBR fills the first slot when it is non-negative, and HIST_TS follows,
                // the same order in which their placeholders were appended.
                if (commentNbr >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[position++], "COMMENT_NBR", commentNbr);
                }

                if (permitDate != string.Empty)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[position++], "HIST_TS", Convert.ToDateTime(permitDate));
                }
                //paged

                if (totalCount == -1)
                {
                    // -1 asks for a fresh total from givePagedCount, using the same filtered SQL
                    // and parameters. Any other value is trusted as the total and passed on
                    // unchanged, so callers can keep the value from the first call and reuse it
                    // for later pages.
                    totalCount = _daoImpl.givePagedCount(con, parameters, SQL);
                }

                // givePaged builds the command for the page that starts at currentindex with count
                // rows, from the full SQL, the sort column, the direction and the total. Fill then
                // loads that page into ds.
                da.SelectCommand = _daoImpl.givePaged(con, parameters, SQL, currentindex, count, sortExpression, Direction, totalCount);
                da.Fill(ds);
            }
            catch (Exception Ex)
            {
                // On failure the filter, sort and paging arguments are logged, and the exception
                // becomes a DaoException. The DataSet is never returned on that path.
                logger.fatal("Exception occured in McsCommentHistDaoSql.getDsCommentHistForInquiry()-Data[" +
                             SerializationUtil.GiveStringOfParas(logParamMap) + "] : " + Ex.Message, Ex);
                throw new DaoException("Exception : McsCommentHistDaoSql.getDsCommentHistForInquiry() : " + Ex.Message, Ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Ending in McsCommentHistDaoSql.getDsCommentHistForInquiry() ");
            return ds;

        }
        #endregion

        #region commentHistForAccountInquiry
        /// <summary>
        /// Get comment history data from mcs comment hist for history screen (CommentHistData.aspx).
        /// </summary>
        /// <returns></returns>
        public List<CommentDtoVO> commentHistForAccountInquiry(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, int VehId, string commentType, DateTime histTs, short permitMm)
        {
            // Returns one CommentDtoVO for each history row of each comment linked to the account,
            // narrowed by whichever optional filters are set. Each row is numbered from 1 in the
            // order the reader returns it; the query has no ORDER BY.
            List<CommentDtoVO> commentDtoVo = new List<CommentDtoVO>();
            CommentDtoVO objVo = null;

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // TempRowIndex is 1 for the first row, 2 for the second, and so on. It is not a
            // database value.
            int tempRowIndex = 1;   //added to give the serial number in the grid
            try
            {

                // arraySize starts at 1 for ACCOUNT_NBR, which the base query always needs. Each
                // filter test below must appear in the same order and with the same condition in
                // the binding block further down, or slots shift or stay unset.
                int arraySize = 1;
                string SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY = SQL_GET_COMMENT_HIST;
                //Making dynamQuery based on user selection
                if (permitYear > 0)
                {
                    // The clauses are appended after the ON condition of the inner join, so they
                    // act as extra join conditions, which for an inner join filters the rows just
                    // as a WHERE clause would.
                    SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY = SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY + " AND P.PERMIT_CCYY=@PERMIT_CCYY";
                    arraySize = arraySize + 1;
                }
                // The "not set" markers differ by argument: permitYear and permitMm must be above
                // 0, seqNbr and supNbr above -1 (so 0 is a real filter value), VehId non-zero, the
                // strings non-empty, and histTs anything but DateTime.MinValue.
                if (seqNbr > -1)
                {
                    SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY = SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY + " AND P.SEQ_NBR=@SEQ_NBR";
                    arraySize = arraySize + 1;
                }
                if (supNbr > -1)
                {
                    SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY = SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY + " AND P.SUP_NBR=@SUP_NBR";
                    arraySize = arraySize + 1;
                }
                if (permitNbr != "")
                {
                    SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY = SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY + " AND P.PERMIT_NBR=@PERMIT_NBR";
                    arraySize = arraySize + 1;
                }
                // permitCD and commentType are tested after Trim, so text of only spaces counts as
                // not set. A null permitCD or commentType throws at this Trim call.
                if (permitCD.Trim() != "")
                {
                    SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY = SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY + " AND P.PERMIT_CD=@PERMIT_CD";
                    arraySize = arraySize + 1;
                }
                if (VehId != 0)
                {
                    SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY = SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY + " AND P.VEH_ID=@VEH_ID";
                    arraySize = arraySize + 1;
                }
                if (commentType.Trim() != "")
                {
                    SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY = SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    arraySize = arraySize + 1;
                }
                // histTs is an upper bound, so rows with HIST_TS on or before it are kept.
                if (histTs != DateTime.MinValue)
                {
                    SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY = SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY + " AND H.HIST_TS <=@HIST_TS";
                    arraySize++;
                }

                if (permitMm > 0)
                {
                    SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY = SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY + " AND P.PERMIT_MM =@PERMIT_MM";
                    arraySize = arraySize + 1;
                }

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_COMMENT_HIST_FOR_ACCOUNT_INQUIRY);
                // Example: accountNbr 7, permitYear 3, seqNbr -1, supNbr 0 and every other filter
                // unset gives arraySize 3, with slots ACCOUNT_NBR, PERMIT_CCYY and SUP_NBR.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, arraySize);
                int Arraypos = 0;

                // ACCOUNT_NBR always takes slot 0 and matches the placeholder in the base join's
                // ON clause.
                _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "ACCOUNT_NBR", accountNbr);
                if (permitYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "PERMIT_CCYY", permitYear);
                }
                if (seqNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "SEQ_NBR", seqNbr);
                }
                if (supNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "SUP_NBR", supNbr);
                }
                if (permitNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "PERMIT_NBR", permitNbr);
                }
                if (permitCD.Trim() != "")
                {
                    // permitCD is bound untrimmed even though its test used Trim, so surrounding
                    // spaces reach the query. commentType below, by contrast, is bound trimmed.
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "PERMIT_CD", permitCD);
                }
                if (VehId != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "VEH_ID", VehId);
                }
                if (commentType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "COMMENT_TYPE", commentType.Trim());
                }
                if (histTs != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "HIST_TS", histTs);
                }
                if (permitMm > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "PERMIT_MM", permitMm);
                }
                _daoImpl.AddRange(cmd, parameters);
                dr = cmd.ExecuteReader();
                // The reader's rows are mapped into the list in the order the database returns
                // them.
                while (dr.Read())
                {

                    if (dr != null)
                    {
                        objVo = new CommentDtoVO();

                        // H.* plus P.COMMENT_TYPE supplies these columns. ACCESS_LEVEL, HIST_TS
                        // and UID1 are not copied into the VO.
                        objVo.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                        objVo.CommentNbr = _daoImpl.getIntValue(dr, "COMMENT_NBR");
                        objVo.CommentTxt = _daoImpl.getStringValue(dr, "COMMENT_TXT");
                        objVo.DelAllowed = _daoImpl.getStringValue(dr, "DEL_ALLOWED");
                        objVo.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                        objVo.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                        objVo.CommentType = _daoImpl.getStringValue(dr, "COMMENT_TYPE");
                        objVo.LogDel = _daoImpl.getStringValue(dr, "LOG_DEL");
                        objVo.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                        objVo.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");

                        // The row number is assigned before the counter is advanced, so the list
                        // carries 1, 2, 3 and so on.
                        objVo.TempRowIndex = tempRowIndex;
                        commentDtoVo.Add(objVo);
                        tempRowIndex = tempRowIndex + 1;
                    }

                }

            }
            catch (Exception ex)
            {
                // Exceptions pass straight to the caller without logging and without being wrapped
                // in DaoException, unlike the methods above. The finally block still releases the
                // reader, command and connection.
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
                if (con != null)
                {
                    con.Close();
                }
            }
            return commentDtoVo;
        }

        #endregion

        #region getcommentDataForHist
        /// <summary>
        /// Get comment data for hist.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="permitYear"></param>
        /// <param name="seqNbr"></param>
        /// <param name="supNbr"></param>
        /// <param name="permitNbr"></param>
        /// <param name="permitCD"></param>
        /// <param name="VehId"></param>
        /// <param name="commentType"></param>
        /// <param name="histTs"></param>
        /// <returns></returns>
        public List<CommentDtoVO> getcommentDataForHist(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, int VehId, string commentType, DateTime histTs, short permitMm)
        {
            // Works like commentHistForAccountInquiry with the same arguments and filters, but
            // reads current comments from MCS_COMMENT instead of history rows. The histTs argument
            // limits C.LAST_UPD_TS rather than HIST_TS.
            List<CommentDtoVO> commentDtoVo = new List<CommentDtoVO>();
            CommentDtoVO objVo = null;

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            int tempRowIndex = 1;   //added to give the serial number in the grid
            try
            {

                int arraySize = 1;
                // The local of the same name shadows the field; this. reads the field's base
                // query, and the appends below change only the local copy.
                string SQL_GET_COMMENT_DATA_FOR_HIST = this.SQL_GET_COMMENT_DATA_FOR_HIST;
                //Making dynamQuery based on user selection
                if (permitYear > 0)
                {
                    SQL_GET_COMMENT_DATA_FOR_HIST = SQL_GET_COMMENT_DATA_FOR_HIST + " AND P.PERMIT_CCYY=@PERMIT_CCYY";
                    arraySize = arraySize + 1;
                }
                if (seqNbr > -1)
                {
                    SQL_GET_COMMENT_DATA_FOR_HIST = SQL_GET_COMMENT_DATA_FOR_HIST + " AND P.SEQ_NBR=@SEQ_NBR";
                    arraySize = arraySize + 1;
                }
                if (supNbr > -1)
                {
                    SQL_GET_COMMENT_DATA_FOR_HIST = SQL_GET_COMMENT_DATA_FOR_HIST + " AND P.SUP_NBR=@SUP_NBR";
                    arraySize = arraySize + 1;
                }
                if (permitNbr != "")
                {
                    SQL_GET_COMMENT_DATA_FOR_HIST = SQL_GET_COMMENT_DATA_FOR_HIST + " AND P.PERMIT_NBR=@PERMIT_NBR";
                    arraySize = arraySize + 1;
                }
                if (permitCD.Trim() != "")
                {
                    SQL_GET_COMMENT_DATA_FOR_HIST = SQL_GET_COMMENT_DATA_FOR_HIST + " AND P.PERMIT_CD=@PERMIT_CD";
                    arraySize = arraySize + 1;
                }
                if (VehId != 0)
                {
                    SQL_GET_COMMENT_DATA_FOR_HIST = SQL_GET_COMMENT_DATA_FOR_HIST + " AND P.VEH_ID=@VEH_ID";
                    arraySize = arraySize + 1;
                }
                if (commentType.Trim() != "")
                {
                    SQL_GET_COMMENT_DATA_FOR_HIST = SQL_GET_COMMENT_DATA_FOR_HIST + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    arraySize = arraySize + 1;
                }
                if (histTs != DateTime.MinValue)
                {
                    // histTs is compared with the comment's last update time, and is bound under
                    // the LAST_UPD_TS parameter name further down.
                    SQL_GET_COMMENT_DATA_FOR_HIST = SQL_GET_COMMENT_DATA_FOR_HIST + " AND C.LAST_UPD_TS <=@LAST_UPD_TS";
                    arraySize++;
                }
                if (permitMm > 0)
                {
                    SQL_GET_COMMENT_DATA_FOR_HIST = SQL_GET_COMMENT_DATA_FOR_HIST + " AND P.PERMIT_MM =@PERMIT_MM";
                    arraySize = arraySize + 1;
                }

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_COMMENT_DATA_FOR_HIST);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, arraySize);
                int Arraypos = 0;

                // ACCOUNT_NBR fills slot 0; the optional slots follow in the same order as the
                // clauses appended above.
                _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "ACCOUNT_NBR", accountNbr);
                if (permitYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "PERMIT_CCYY", permitYear);
                }
                if (seqNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "SEQ_NBR", seqNbr);
                }
                if (supNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "SUP_NBR", supNbr);
                }
                if (permitNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "PERMIT_NBR", permitNbr);
                }
                if (permitCD.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "PERMIT_CD", permitCD);
                }
                if (VehId != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "VEH_ID", VehId);
                }
                if (commentType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "COMMENT_TYPE", commentType.Trim());
                }
                if (histTs != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "LAST_UPD_TS", histTs);
                }
                if (permitMm > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "PERMIT_MM", permitMm);
                }
                _daoImpl.AddRange(cmd, parameters);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {

                    if (dr != null)
                    {
                        objVo = new CommentDtoVO();

                        // The same columns as in the history query are mapped here, except
                        // OfficeId, which this method leaves unset.
                        objVo.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                        objVo.CommentNbr = _daoImpl.getIntValue(dr, "COMMENT_NBR");
                        objVo.CommentTxt = _daoImpl.getStringValue(dr, "COMMENT_TXT");
                        objVo.DelAllowed = _daoImpl.getStringValue(dr, "DEL_ALLOWED");
                        objVo.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                        objVo.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                        objVo.CommentType = _daoImpl.getStringValue(dr, "COMMENT_TYPE");
                        objVo.LogDel = _daoImpl.getStringValue(dr, "LOG_DEL");
                        objVo.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");

                        objVo.TempRowIndex = tempRowIndex;
                        commentDtoVo.Add(objVo);
                        tempRowIndex = tempRowIndex + 1;
                    }

                }

            }
            catch (Exception ex)
            {
                // As in the other list methods, errors reach the caller unwrapped and unlogged,
                // after the finally block closes the resources.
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
                if (con != null)
                {
                    con.Close();
                }
            }
            return commentDtoVo;
        }

        #endregion

        #region getcommentDataForClientHist
        /// <summary>
        /// Get comment data for client hist, used for the history of all comments of a client.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="commentType"></param>
        /// <param name="histTs"></param>
        /// <returns></returns>
        public List<CommentDtoVO> getcommentDataForClientHist(int accountNbr, string commentType, DateTime histTs)
        {
            // Returns the history rows of all comments linked through MCS_COMMENT_REL_COMMON to
            // the given index value, optionally narrowed by comment type and an upper bound on
            // HIST_TS. Rows are numbered from 1 in reader order.
            List<CommentDtoVO> commentDtoVo = new List<CommentDtoVO>();
            CommentDtoVO objVo = null;

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            int tempRowIndex = 1;   //added to give the serial number in the grid
            try
            {

                int arraySize = 1;
                // The local copy shadows the field. Only two optional filters exist here, so
                // arraySize is at most 3.
                string SQL_GET_COMMENT_DATA_FOR_CLIENT_HIST = this.SQL_GET_COMMENT_DATA_FOR_CLIENT_HIST;
                //Making dynamQuery based on user selection

                if (commentType.Trim() != "")
                {
                    SQL_GET_COMMENT_DATA_FOR_CLIENT_HIST = SQL_GET_COMMENT_DATA_FOR_CLIENT_HIST + " AND P.COMMENT_TYPE=@COMMENT_TYPE";
                    arraySize = arraySize + 1;
                }
                if (histTs != DateTime.MinValue)
                {
                    SQL_GET_COMMENT_DATA_FOR_CLIENT_HIST = SQL_GET_COMMENT_DATA_FOR_CLIENT_HIST + " AND H.HIST_TS <=@HIST_TS";
                    arraySize++;
                }

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_COMMENT_DATA_FOR_CLIENT_HIST);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, arraySize);
                int Arraypos = 0;

                // accountNbr is bound to the COMMENT_IDX placeholder of the join, not to an
                // ACCOUNT_NBR column. Slot 0 always holds it.
                _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "COMMENT_IDX", accountNbr);

                if (commentType.Trim() != "")
                {
                    // The type is bound trimmed, matching the Trim used in the test above, so
                    // COMMENT_TYPE and HIST_TS take slots 1 and 2 in that order when both are set.
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "COMMENT_TYPE", commentType.Trim());
                }
                if (histTs != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[Arraypos++], "HIST_TS", histTs);
                }
                _daoImpl.AddRange(cmd, parameters);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {

                    if (dr != null)
                    {
                        objVo = new CommentDtoVO();

                        objVo.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                        objVo.CommentNbr = _daoImpl.getIntValue(dr, "COMMENT_NBR");
                        objVo.CommentTxt = _daoImpl.getStringValue(dr, "COMMENT_TXT");
                        objVo.DelAllowed = _daoImpl.getStringValue(dr, "DEL_ALLOWED");
                        objVo.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                        objVo.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                        objVo.CommentType = _daoImpl.getStringValue(dr, "COMMENT_TYPE");
                        objVo.LogDel = _daoImpl.getStringValue(dr, "LOG_DEL");
                        objVo.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");

                        objVo.TempRowIndex = tempRowIndex;
                        commentDtoVo.Add(objVo);
                        tempRowIndex = tempRowIndex + 1;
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
                if (con != null)
                {
                    con.Close();
                }
            }
            return commentDtoVo;
        }

        #endregion

        #region "Query String"
        /// <summary>
        /// Base query for the paged inquiry list. The CASE maps DEL_ALLOWED blank, NULL or 'N' to
        /// 'N' and 'Y' to 'Y'; it has no ELSE, so any other value comes out as NULL.
        /// APPLICATION_TYPE and LAST_UPD_USERID are upper-cased, and the string ends in a space so
        /// AND clauses can be appended.
        /// </summary>
        private static string SQL_COMMENT_HIST_INQUIRY_MCS_COMMENT_HIST = "SELECT H.COMMENT_TXT AS COMMENT_TXT,UPPER(H.APPLICATION_TYPE) AS APPLICATION_TYPE,\r\n" +
                "        (CASE \r\n" +
                "         WHEN UPPER(H.DEL_ALLOWED)=' ' THEN 'N'\r\n" +
                "         WHEN UPPER(H.DEL_ALLOWED) IS NULL THEN 'N'\r\n" +
                "         WHEN UPPER(H.DEL_ALLOWED) = 'N' THEN 'N'\r\n" +
                "         WHEN UPPER(H.DEL_ALLOWED)='Y' THEN 'Y' \r\n" +
                "         END) AS DEL_ALLOWED,H.LOG_DEL\r\n" +
                "        ,H.ACCESS_LEVEL,H.LAST_UPD_TS,UPPER(H.LAST_UPD_USERID) AS LAST_UPD_USERID FROM " + SCHEMA_TRANS + ".MCS_COMMENT_HIST H WHERE H.COMMENT_NBR=@COMMENT_NBR ";


        /// <summary>
        /// The history table comes from the SCHEMA_TRANS schema and the link table from
        /// OOSCHEMA_TRANS. ACCOUNT_NBR sits in the ON clause, so appended filters extend the join
        /// condition.
        /// </summary>
        private string SQL_GET_COMMENT_HIST = "SELECT H.*, P.COMMENT_TYPE FROM " + SCHEMA_TRANS + ".MCS_COMMENT_HIST H INNER JOIN " + OOSCHEMA_TRANS + ".MCS_COMMENT_REL_CPARS P\r\n        " +
        "ON H.COMMENT_NBR=P.COMMENT_NBR AND P.ACCOUNT_NBR=@ACCOUNT_NBR";
        /// <summary>
        /// Same join as SQL_GET_COMMENT_HIST, but on the MCS_COMMENT table under the alias C, which
        /// is why getcommentDataForHist filters on C.LAST_UPD_TS.
        /// </summary>
        private string SQL_GET_COMMENT_DATA_FOR_HIST = "SELECT C.*, P.COMMENT_TYPE FROM " + SCHEMA_TRANS + ".MCS_COMMENT C INNER JOIN " + OOSCHEMA_TRANS + ".MCS_COMMENT_REL_CPARS P\r\n        " +
        "ON C.COMMENT_NBR=P.COMMENT_NBR AND P.ACCOUNT_NBR=@ACCOUNT_NBR";
        /// <summary>
        /// Both tables come from SCHEMA_TRANS here. The link goes through COMMENT_IDX rather than
        /// an account number, and filters appended by getcommentDataForClientHist extend this ON
        /// clause.
        /// </summary>
        private string SQL_GET_COMMENT_DATA_FOR_CLIENT_HIST = "SELECT H.*, P.COMMENT_TYPE FROM " + SCHEMA_TRANS + ".MCS_COMMENT_HIST H INNER JOIN " + SCHEMA_TRANS + ".MCS_COMMENT_REL_COMMON P\r\n        " +
        "ON H.COMMENT_NBR=P.COMMENT_NBR AND P.COMMENT_IDX=@COMMENT_IDX";


        #endregion

    }
}
