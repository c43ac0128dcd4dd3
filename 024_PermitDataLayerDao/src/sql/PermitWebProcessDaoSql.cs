/*
 * Stores and queries rows of coo.MCS_PERMIT_WEB_PROCESS for the PermitWebProcessDao interface,
 * using connection, command and parameter helpers inherited from BasicDaoSql. The single-row
 * insert, get, update and delete methods bind a fixed set of named parameters, taken from a
 * PermitWebProcessDto or from key arguments, and rsToDto turns rows read back into DTOs. An insert
 * first draws a new UID1 through getUid on a separate connection and stores it in the DTO before
 * the insert runs. The search, count, fetch and check methods append AND clauses to a base query
 * in one pass and bind the matching parameters in a second pass, so the two passes must stay in
 * step. Each method that reaches the database opens its own connection, closes it in a finally
 * block, and logs and rethrows any failure wrapped in a new exception.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;
namespace PermitDataLayer.Dao.sql
{
    using PermitDataLayer.Dao;
    using global::GenUtil.Dto.OO;
    using global::GenUtil.Util;
    using global::GenUtil.Util.OO;
    using System.Collections;
    using System.Collections.Generic;
    using System.Security.AccessControl;
    /// <summary>
    /// Data-access class for the permit web-processing table. It has no instance state of its own,
    /// so every call is independent and gets its own connection from getDatabaseConnection.
    /// </summary>
    public class PermitWebProcessDaoSql : BasicDaoSql, PermitWebProcessDao
    {
        /// <summary>
        /// Shared static logger. Every public method writes a debug line on entry and exit and a
        /// fatal line before rethrowing a failure.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitWebProcessDaoSql));
        #region SQL For MCS_PERMIT_WEB_PROCESS Table
        /// <summary>
        /// Inserts one row with all 19 columns, each bound to a same-named parameter.
        /// insertMcsPermitWebProcessDto must create exactly 19 parameters whose names match these
        /// placeholders; adding a column here means adding a placeholder, a parameter slot and a
        /// PopulateDBParameter call together.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_WEB_PROCESS =
            @"INSERT INTO coo.MCS_PERMIT_WEB_PROCESS
                                                                                (ACCOUNT_NBR,
                                                                                 CREATE_TS,
                                                                                 IMAGEFILE,
                                                                                 LAST_UPD_TS,
                                                                                 LAST_UPD_USERID,
                                                                                 PERMIT_CCYY,
                                                                                 PERMIT_CD,
                                                                                 SEQ_NBR,
                                                                                 STATUS_IND,
                                                                                 SUBMITTED_DT,
                                                                                 SUP_NBR,
                                                                                 WEB_USERID,
                                                                                 OFFICE_ID,
                                                                                 PERMIT_MM,
                                                                                 UID1,
                                                                                 SUP_TYPE_IND,
                                                                                 PRIORITY_IND,
                                                                                 SRVC_LOCATION,
                                                                                 APPLICATION_NBR)
                                                                    VALUES      (@ACCOUNT_NBR,
                                                                                 @CREATE_TS,
                                                                                 @IMAGEFILE,
                                                                                 @LAST_UPD_TS,
                                                                                 @LAST_UPD_USERID,
                                                                                 @PERMIT_CCYY,
                                                                                 @PERMIT_CD,
                                                                                 @SEQ_NBR,
                                                                                 @STATUS_IND,
                                                                                 @SUBMITTED_DT,
                                                                                 @SUP_NBR,
                                                                                 @WEB_USERID,
                                                                                 @OFFICE_ID,
                                                                                 @PERMIT_MM,
                                                                                 @UID1,
                                                                                 @SUP_TYPE_IND,
                                                                                 @PRIORITY_IND,
                                                                                 @SRVC_LOCATION,
                                                                                 @APPLICATION_NBR) 
                                                                    ";

        /// <summary>
        /// Looks up one row by account, permit year, permit code, sequence, supplement, web user,
        /// permit month and UID1. CREATE_TS is commented out inside the SQL, so the creation
        /// timestamp plays no part in the match and no CREATE_TS parameter is bound for this text.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_WEB_PROCESS =
            @"SELECT *
                                                                 FROM   coo.MCS_PERMIT_WEB_PROCESS
                                                                 WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                                                        --AND CREATE_TS = @CREATE_TS
                                                                        AND PERMIT_CCYY = @PERMIT_CCYY
                                                                        AND PERMIT_CD = @PERMIT_CD
                                                                        AND SEQ_NBR = @SEQ_NBR
                                                                        AND SUP_NBR = @SUP_NBR
                                                                        AND WEB_USERID = @WEB_USERID
                                                                        AND PERMIT_MM = @PERMIT_MM
                                                                        AND UID1 = @UID1 
                                                                 ";

        /// <summary>
        /// Narrower lookup that matches on account, permit year, permit code, sequence, supplement
        /// and permit month only, leaving out web user and UID1. Several rows can therefore match,
        /// and the caller gets whichever one the reader returns first.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_WEB_PROCESS2 =
@"SELECT *
                                                                  FROM   coo.MCS_PERMIT_WEB_PROCESS
                                                                  WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                                                         AND PERMIT_CCYY = @PERMIT_CCYY
                                                                         AND PERMIT_CD = @PERMIT_CD
                                                                         AND SEQ_NBR = @SEQ_NBR
                                                                         AND SUP_NBR = @SUP_NBR
                                                                         AND PERMIT_MM = @PERMIT_MM 
                                                                  ";

        /// <summary>
        /// Rewrites the ten editable columns of one row. Unlike the select and delete texts, the
        /// WHERE clause also requires CREATE_TS, WEB_USERID and UID1 to match. The DTO must
        /// therefore carry these key values exactly as they were read, or no row is changed. The 10
        /// SET and 9 WHERE placeholders account for the 19 parameters that
        /// updateMcsPermitWebProcessDto binds.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_WEB_PROCESS =
            @"UPDATE coo.MCS_PERMIT_WEB_PROCESS
                                                                    SET    IMAGEFILE = @IMAGEFILE,
                                                                           LAST_UPD_TS = @LAST_UPD_TS,
                                                                           LAST_UPD_USERID = @LAST_UPD_USERID,
                                                                           STATUS_IND = @STATUS_IND,
                                                                           SUBMITTED_DT = @SUBMITTED_DT,
                                                                           PRIORITY_IND = @PRIORITY_IND,
                                                                           OFFICE_ID = @OFFICE_ID,
                                                                           SRVC_LOCATION = @SRVC_LOCATION,
                                                                           APPLICATION_NBR = @APPLICATION_NBR,
                                                                           SUP_TYPE_IND = @SUP_TYPE_IND
                                                                    WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                                                           AND CREATE_TS = @CREATE_TS
                                                                           AND PERMIT_CCYY = @PERMIT_CCYY
                                                                           AND PERMIT_CD = @PERMIT_CD
                                                                           AND SEQ_NBR = @SEQ_NBR
                                                                           AND SUP_NBR = @SUP_NBR
                                                                           AND WEB_USERID = @WEB_USERID
                                                                           AND UID1 = @UID1
                                                                           AND PERMIT_MM = @PERMIT_MM 
                                                                    
";

        /// <summary>
        /// Deletes rows matching the same eight keys as SQL_GET_MCS_PERMIT_WEB_PROCESS. CREATE_TS
        /// is commented out, so deleteMcsPermitWebProcessDto binds eight parameters and the
        /// timestamp is ignored.
        /// </summary>
        private static string SQL_DELETE_MCS_PERMIT_WEB_PROCESS =
                @"DELETE FROM coo.MCS_PERMIT_WEB_PROCESS
                                                                    WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                                                          -- AND CREATE_TS = @CREATE_TS
                                                                           AND PERMIT_CCYY = @PERMIT_CCYY
                                                                           AND PERMIT_CD = @PERMIT_CD
                                                                           AND SEQ_NBR = @SEQ_NBR
                                                                           AND SUP_NBR = @SUP_NBR
                                                                           AND WEB_USERID = @WEB_USERID
                                                                           AND PERMIT_MM = @PERMIT_MM
                                                                           AND UID1 = @UID1 
                                                                    ";

        /// <summary>
        /// Unlike the other SQL fields, this is only a database object name, not a statement. It is
        /// passed to CreateDBCommand as the command text, and getUid expects the result to contain
        /// a column named seq.
        /// </summary>
        public static string SQL_GET_UID1_FOR_WEB_PROC = "coo.MCS_PERMIT_WEB_PROC_UID_SEQUENCES";
        #endregion

        #region Get Permit Web Processing
        /// <summary>
        /// Inserts the DTO as a new row. It first takes a fresh UID1 from getUid and writes it back
        /// into the DTO, so after the call the caller's object holds the key needed later to get,
        /// update or delete the same row.
        /// </summary>
        public void insertMcsPermitWebProcessDto(PermitWebProcessDto mcsPermitWebProcessDto)
        {
            logger.debug("Entering McsPermitWebProcessDaoSql.insertMcsPermitWebProcessDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                // getUid opens and closes its own connection before this method opens one. If it
                // finds no row, it returns -1, and that value is inserted as UID1 unchanged.
                int uid = getUid();
                mcsPermitWebProcessDto.UID1 = uid;
                // The connection is opened only after the UID has been obtained. A failure in
                // getUid therefore leaves no connection from this method to clean up.
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_WEB_PROCESS);
                // The array size must equal the number of PopulateDBParameter calls that follow
                // (19). Each call advances ctr by one, so a mismatch either leaves an empty slot
                // in the array or runs past its end.
                DbParameter[] param = CreateDBParameter(cmd, 19);
                int ctr = 0;
                // Slots are filled in a different order from the INSERT column list. Each
                // parameter carries its own field-name constant, and the placeholders in the SQL
                // are named, so position in the array does not have to follow column order.
                PopulateDBParameter(param[ctr++],
                  DataLayerConstant.MCS_PERMIT_WEB_PROCESS_ACCOUNT_NBR_FIELD,
                    mcsPermitWebProcessDto.getAccountNbr());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_CREATE_TS_FIELD,
                    mcsPermitWebProcessDto.getCreateTs());
                // String fields are trimmed before they are stored. Trim on a null value throws
                // NullReferenceException, which is not a DbException, so it leaves the method
                // without the fatal log line and without being wrapped.
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_IMAGEFILE_FIELD,
                    mcsPermitWebProcessDto.getImagefile().Trim());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_LAST_UPD_TS_FIELD,
                    mcsPermitWebProcessDto.getLastUpdTs());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_LAST_UPD_USERID_FIELD,
                    mcsPermitWebProcessDto.getLastUpdUserid());
                PopulateDBParameter(param[ctr++],
                   DataLayerConstant.MCS_PERMIT_WEB_PROCESS_OFFICE_ID_FIELD,
                    mcsPermitWebProcessDto.OfficeId.Trim());
                PopulateDBParameter(param[ctr++],
                   DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUP_TYPE_IND_FIELD,
                    mcsPermitWebProcessDto.SuppTypeInd.Trim());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PRIORITY_IND_FIELD,
                    mcsPermitWebProcessDto.PriorityInd.Trim());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SRVC_LOCATION_FIELD,
                    mcsPermitWebProcessDto.SrvcLocation.Trim());
                // ApplicationNbr, like the numeric and date fields, is bound as it stands without
                // any trimming.
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_APPLICATION_NBR_FIELD,
                    mcsPermitWebProcessDto.ApplicationNbr);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CCYY_FIELD,
                    mcsPermitWebProcessDto.getPermitCcyy());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CD_FIELD,
                    mcsPermitWebProcessDto.getPermitCd().Trim());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SEQ_NBR_FIELD,
                    mcsPermitWebProcessDto.getSeqNbr());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_STATUS_IND_FIELD,
                    mcsPermitWebProcessDto.getStatusInd().Trim());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUBMITTED_DT_FIELD,
                    mcsPermitWebProcessDto.getSubmittedDt());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUP_NBR_FIELD,
                    mcsPermitWebProcessDto.getSupNbr());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_WEB_USERID_FIELD,
                    mcsPermitWebProcessDto.getWebUserid().Trim());
                PopulateDBParameter(param[ctr++],
                   DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_MM_FIELD,
                    mcsPermitWebProcessDto.PermitMm);
                // Binds the UID1 value that was assigned from getUid a few lines above, not any
                // value the caller had set on the DTO.
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_UID1_FIELD,
                    mcsPermitWebProcessDto.UID1);
                // Parameters are attached only after every slot is populated. The command then
                // runs as a non-query, and its affected-row count is not read.
                cmd.Parameters.AddRange(param);
                cmd.ExecuteNonQuery();
            }
            catch (DbException d)
            {
                // Only DbException is caught here. The full exception text is logged, and the
                // message is then rethrown inside a plain System.Exception that keeps the original
                // as its inner exception.
                logger.fatal("Exception in McsPermitWebProcessDaoSql.insertMcsPermitWebProcessDto():" + d);
                throw new System.Exception("Exception in McsPermitWebProcessDaoSql.insertMcsPermitWebProcessDto():"
                    + d.Message, d);
            }
            finally
            {
                // Both null checks are needed because either the command or the connection may not
                // have been created when an exception is thrown partway through the try block.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitWebProcessDaoSql.insertMcsPermitWebProcessDto()");
        }

        /// <summary>
        /// Reads the next UID1 value by executing SQL_GET_UID1_FOR_WEB_PROC and reading the seq
        /// column. It returns -1 when the result has no rows; if there are several rows, the last
        /// one read wins.
        /// </summary>
        public int getUid()
        {
            logger.debug("Entering McsPermitWebProcessDaoSql.getUid()");
            // -1 is the result whenever the reader yields no rows, because the loop then never
            // assigns uid.
            int uid = -1;
            DbConnection conn = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                // The command object is created inline and not kept in a variable, so the finally
                // block closes only the connection.
                dr = CreateDBCommand(conn, SQL_GET_UID1_FOR_WEB_PROC).ExecuteReader();
                while (dr.Read())
                {
                    // Convert.ToInt32 throws if seq is DBNull or not numeric. That exception is
                    // not a DbException, so it propagates without the fatal log line.
                    uid = Convert.ToInt32(dr["seq"]);
                }
            }
            catch (DbException d)
            {
                // Unlike the other single-row methods, this one passes the exception object to the
                // logger as a separate argument alongside the message.
                logger.fatal("DbException in McsPermitWebProcessDaoSql.getUid()" + d.Message, d);
                throw new System.Exception("DbException in McsPermitWebProcessDaoSql.getUid()" + d.Message, d);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitWebProcessDaoSql.getUid()");
            return uid;
        }

        /// <summary>
        /// Returns the single row that matches all eight keys, with CREATE_TS not included, or null
        /// when nothing matches. Because UID1 is one of the keys, this overload finds a row only
        /// when the caller has kept the UID assigned at insert time.
        /// </summary>
        public PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr,
            short permitCcyy,
            String permitCd,
            int seqNbr,
            short supNbr,
            String webUserid,
            short permitMm, int UID)
        {
            logger.debug("Entering McsPermitWebProcessDaoSql.getMcsPermitWebProcessDto()");
            PermitWebProcessDto mcsPermitWebProcessDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_WEB_PROCESS);
                // Eight slots, one for each key argument, matching the eight placeholders in
                // SQL_GET_MCS_PERMIT_WEB_PROCESS.
                DbParameter[] param = CreateDBParameter(cmd, 8);
                int ctr = 0;
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_ACCOUNT_NBR_FIELD,
                    accountNbr);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CCYY_FIELD,
                    permitCcyy);
                // permitCd is bound untrimmed. Whether a value that still has padding matches
                // depends on how the column stores and compares it.
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CD_FIELD,
                    permitCd);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SEQ_NBR_FIELD,
                    seqNbr);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUP_NBR_FIELD,
                    supNbr);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_WEB_USERID_FIELD,
                    webUserid);
                PopulateDBParameter(param[ctr++],
                   DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_MM_FIELD,
                    permitMm);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_UID1_FIELD,
                    UID);
                cmd.Parameters.AddRange(param);
                // ExecuteReader leaves the reader open on the connection. It is read at most once
                // here and closed in the finally block.
                dr = cmd.ExecuteReader();
                // If is used rather than while, so when several rows match, only the first is
                // mapped and the rest are ignored.
                if (dr.Read())
                {
                    // rsToDto reads the row the reader is currently on, so it must be called only
                    // after Read has returned true.
                    mcsPermitWebProcessDto = rsToDto(dr);
                }
            }
            catch (DbException d)
            {
                logger.fatal("Exception in McsPermitWebProcessDaoSql.getMcsPermitWebProcessDto():" + d);
                throw new System.Exception("Exception in McsPermitWebProcessDaoSql.getMcsPermitWebProcessDto():"
                    + d.Message, d);
            }
            finally
            {
                // The command is disposed, then the reader closed, then the connection closed.
                // Each step is guarded against null because the try block may have failed before
                // that object was created.
                if (cmd != null)
                {
                    cmd.Dispose();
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
            logger.debug("Exiting McsPermitWebProcessDaoSql.getMcsPermitWebProcessDto()");
            // Null means no matching row. The DbException path throws instead of returning.
            return mcsPermitWebProcessDto;
        }

        /// <summary>
        /// Overload that matches on six keys without web user or UID1. Its argument order (account,
        /// permit code, permit year, sequence, supplement, month) differs from the eight-key
        /// overload, which takes the permit year before the permit code. Callers must follow each
        /// signature exactly, since a short and a string do not convert into each other, so a
        /// swapped argument shows up as a compile error rather than a wrong lookup.
        /// </summary>
        public PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr,
           string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering McsPermitWebProcessDaoSql.getMcsPermitWebProcessDto()");
            PermitWebProcessDto mcsPermitWebProcessDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_WEB_PROCESS2);
                // Six slots, one for each placeholder in SQL_GET_MCS_PERMIT_WEB_PROCESS2.
                DbParameter[] param = CreateDBParameter(cmd, 6);
                int ctr = 0;
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_ACCOUNT_NBR_FIELD,
                    accountNbr);
                // The code is bound before the year here, the reverse of the eight-key overload.
                // The order does not matter because each parameter is named.
                PopulateDBParameter(param[ctr++],
                   DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CD_FIELD,
                    permitCd);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CCYY_FIELD,
                    permitCcyy);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SEQ_NBR_FIELD,
                    seqNbr);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUP_NBR_FIELD,
                    supNbr);
                PopulateDBParameter(param[ctr++],
                   DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_MM_FIELD,
                    permitMm);
                cmd.Parameters.AddRange(param);
                dr = cmd.ExecuteReader();
                // As in the other overload, only the first matching row is returned. With fewer
                // keys there may be several candidates, for example rows from different web users.
                if (dr.Read())
                {
                    mcsPermitWebProcessDto = rsToDto(dr);
                }
            }
            catch (DbException d)
            {
                logger.fatal("Exception in McsPermitWebProcessDaoSql.getMcsPermitWebProcessDto():" + d);
                throw new System.Exception("Exception in McsPermitWebProcessDaoSql.getMcsPermitWebProcessDto():"
                    + d.Message, d);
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
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitWebProcessDaoSql.getMcsPermitWebProcessDto()");
            return mcsPermitWebProcessDto;
        }

        /// <summary>
        /// Overwrites the editable columns of the row identified by the DTO's keys, including
        /// CREATE_TS, WEB_USERID and UID1. No fields are trimmed here, unlike the insert, so values
        /// are written exactly as the DTO holds them.
        /// </summary>
        public void updateMcsPermitWebProcessDto(PermitWebProcessDto mcsPermitWebProcessDto)
        {
            logger.debug("Entering McsPermitWebProcessDaoSql.updateMcsPermitWebProcessDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_WEB_PROCESS);
                // 19 slots: ten SET values followed by nine WHERE keys, in the order of the calls
                // below.
                DbParameter[] param = CreateDBParameter(cmd, 19);
                int ctr = 0;
                // The first five calls fill SET columns. The next seven supply WHERE keys, with
                // OfficeId slipped in among them, and the remaining calls fill the rest. Names,
                // not positions, tie each slot to its placeholder.
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_IMAGEFILE_FIELD,
                        mcsPermitWebProcessDto.getImagefile());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_LAST_UPD_TS_FIELD,
                    mcsPermitWebProcessDto.getLastUpdTs());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_LAST_UPD_USERID_FIELD,
                    mcsPermitWebProcessDto.getLastUpdUserid());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_STATUS_IND_FIELD,
                    mcsPermitWebProcessDto.getStatusInd());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUBMITTED_DT_FIELD,
                    mcsPermitWebProcessDto.getSubmittedDt());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_ACCOUNT_NBR_FIELD,
                    mcsPermitWebProcessDto.getAccountNbr());
                // CREATE_TS takes part in the match here, although the get and delete statements
                // ignore it. A DTO built by hand, rather than read through rsToDto, needs the
                // exact stored timestamp.
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_CREATE_TS_FIELD,
                    mcsPermitWebProcessDto.getCreateTs());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CCYY_FIELD,
                    mcsPermitWebProcessDto.getPermitCcyy());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CD_FIELD,
                    mcsPermitWebProcessDto.getPermitCd());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SEQ_NBR_FIELD,
                    mcsPermitWebProcessDto.getSeqNbr());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUP_NBR_FIELD,
                    mcsPermitWebProcessDto.getSupNbr());
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_WEB_USERID_FIELD,
                    mcsPermitWebProcessDto.getWebUserid());
                PopulateDBParameter(param[ctr++],
                   DataLayerConstant.MCS_PERMIT_WEB_PROCESS_OFFICE_ID_FIELD,
                    mcsPermitWebProcessDto.OfficeId);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_MM_FIELD,
                    mcsPermitWebProcessDto.PermitMm);
                // UID1 is also a key here. A DTO whose UID1 was never loaded or assigned will not
                // match any row.
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_UID1_FIELD,
                    mcsPermitWebProcessDto.UID1);
                PopulateDBParameter(param[ctr++],
                   DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUP_TYPE_IND_FIELD,
                    mcsPermitWebProcessDto.SuppTypeInd);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PRIORITY_IND_FIELD,
                    mcsPermitWebProcessDto.PriorityInd);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SRVC_LOCATION_FIELD,
                    mcsPermitWebProcessDto.SrvcLocation);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_APPLICATION_NBR_FIELD,
                    mcsPermitWebProcessDto.ApplicationNbr);
                cmd.Parameters.AddRange(param);
                // The affected-row count is discarded, so an update whose keys match nothing
                // completes without any error or signal.
                cmd.ExecuteNonQuery();
            }
            catch (DbException d)
            {
                logger.fatal("Exception in McsPermitWebProcessDaoSql.updateMcsPermitWebProcessDto():" + d);
                // As in the other single-row methods, only DbException is wrapped. Other
                // exceptions pass through unchanged.
                throw new System.Exception("Exception in McsPermitWebProcessDaoSql.updateMcsPermitWebProcessDto():"
                    + d.Message, d);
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
            logger.debug("Exiting McsPermitWebProcessDaoSql.updateMcsPermitWebProcessDto()");
        }

        /// <summary>
        /// Removes the rows that match the eight keys. CREATE_TS is not used, so every row sharing
        /// those keys is removed, whatever its creation time.
        /// </summary>
        public void deleteMcsPermitWebProcessDto(int accountNbr,
           short permitCcyy,
           String permitCd,
           int seqNbr,
           short supNbr,
           String webUserid,
           short permitMm,
           int UID)
        {
            logger.debug("Entering McsPermitWebProcessDaoSql.deleteMcsPermitWebProcessDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_PERMIT_WEB_PROCESS);
                // Eight slots, one for each placeholder in SQL_DELETE_MCS_PERMIT_WEB_PROCESS.
                DbParameter[] param = CreateDBParameter(cmd, 8);
                int ctr = 0;
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_ACCOUNT_NBR_FIELD,
                    accountNbr);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CCYY_FIELD,
                    permitCcyy);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CD_FIELD,
                    permitCd);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SEQ_NBR_FIELD,
                    seqNbr);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUP_NBR_FIELD,
                    supNbr);
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_WEB_USERID_FIELD,
                    webUserid);
                PopulateDBParameter(param[ctr++],
                   DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_MM_FIELD,
                    permitMm);
                // The UID argument is bound under the UID1 field name. Passing the UID returned at
                // insert time limits the delete to that one row.
                PopulateDBParameter(param[ctr++],
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_UID1_FIELD,
                    UID);
                cmd.Parameters.AddRange(param);
                // ExecuteNonQuery's count is not checked, so deleting a row that does not exist
                // completes silently.
                cmd.ExecuteNonQuery();
            }
            catch (DbException d)
            {
                logger.fatal("Exception in McsPermitWebProcessDaoSql.deleteMcsPermitWebProcessDto():" + d);
                throw new System.Exception("Exception in McsPermitWebProcessDaoSql.deleteMcsPermitWebProcessDto():"
                    + d.Message, d);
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
            logger.debug("Exiting McsPermitWebProcessDaoSql.deleteMcsPermitWebProcessDto()");
        }

        /// <summary>
        /// Maps the reader's current row to a new DTO, column by column, using the typed getters
        /// inherited from BasicDaoSql. It returns null only when the reader itself is null and does
        /// not advance the reader.
        /// </summary>
        private PermitWebProcessDto rsToDto(DbDataReader dr)
        {
            PermitWebProcessDto mcsPermitWebProcessDto = null;
            // Only a null reader gives a null result. A reader positioned on a row always yields a
            // populated DTO.
            if (dr != null)
            {
                mcsPermitWebProcessDto = new PermitWebProcessDto();
                // Every column read here must be present in the result. All callers select A.* or
                // *, which supplies every column of the web-process table.
                mcsPermitWebProcessDto.setAccountNbr(getIntValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_ACCOUNT_NBR_FIELD));
                mcsPermitWebProcessDto.setCreateTs(getDateTimeValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_CREATE_TS_FIELD));
                mcsPermitWebProcessDto.setImagefile(getStringValue(dr,
                   DataLayerConstant.MCS_PERMIT_WEB_PROCESS_IMAGEFILE_FIELD));
                mcsPermitWebProcessDto.setLastUpdTs(getDateTimeValue(dr,
                   DataLayerConstant.MCS_PERMIT_WEB_PROCESS_LAST_UPD_TS_FIELD));
                mcsPermitWebProcessDto.setLastUpdUserid(getStringValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_LAST_UPD_USERID_FIELD));
                mcsPermitWebProcessDto.setPermitCcyy(getShortValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CCYY_FIELD));
                mcsPermitWebProcessDto.setPermitCd(getStringValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CD_FIELD));
                mcsPermitWebProcessDto.setSeqNbr(getIntValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SEQ_NBR_FIELD));
                mcsPermitWebProcessDto.setStatusInd(getStringValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_STATUS_IND_FIELD));
                mcsPermitWebProcessDto.setSubmittedDt(getDateTimeValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUBMITTED_DT_FIELD));
                mcsPermitWebProcessDto.setSupNbr(getShortValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUP_NBR_FIELD));
                mcsPermitWebProcessDto.setWebUserid(getStringValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_WEB_USERID_FIELD));
                mcsPermitWebProcessDto.OfficeId = getStringValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_OFFICE_ID_FIELD);
                // PermitMm and the fields after it are set through properties, while the earlier
                // fields use setter methods. Both styles write into the same DTO.
                mcsPermitWebProcessDto.PermitMm = getShortValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_MM_FIELD);
                mcsPermitWebProcessDto.UID1 = getIntValue(dr,
                 DataLayerConstant.MCS_PERMIT_WEB_PROCESS_UID1_FIELD);
                mcsPermitWebProcessDto.SuppTypeInd = getStringValue(dr,
                 DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUP_TYPE_IND_FIELD);
                mcsPermitWebProcessDto.PriorityInd = getStringValue(dr,
                   DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PRIORITY_IND_FIELD);
                mcsPermitWebProcessDto.SrvcLocation = getStringValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SRVC_LOCATION_FIELD);
                // ApplicationNbr is read from the web-process row itself, not from the supplement
                // table that searchWebInformation filters on.
                mcsPermitWebProcessDto.ApplicationNbr = getIntValue(dr,
                    DataLayerConstant.MCS_PERMIT_WEB_PROCESS_APPLICATION_NBR_FIELD);
            }
            // The caller decides what happens to the DTO. fetchRecordForUpdate calls this once per
            // row and keeps only the last result.
            return mcsPermitWebProcessDto;
        }
        #endregion

        #region Odow Account
        /// <summary>
        /// Base text for searchWebInformationCountint. It counts joined web-process and ODOW rows
        /// that are not marked DEL. The join matches account, permit code, year and sequence but
        /// not permit month, and it leaves out the supplement table. The WHERE clause is already
        /// open, so appended criteria must start with AND.
        /// </summary>
        private static string GET_WEB_SEARCH_INFO_COUNT = @"SELECT Count (*) AS RecordCount
                                                            FROM   coo.MCS_PERMIT_WEB_PROCESS A,
                                                                   coo.MCS_PERMIT_ODOW B
                                                            WHERE  A.STATUS_IND NOT IN ( 'DEL' )
                                                                   AND A.ACCOUNT_NBR = B.ACCOUNT_NBR
                                                                   AND A.PERMIT_CD = B.PERMIT_CD
                                                                   AND A.PERMIT_CCYY = B.PERMIT_CCYY
                                                                   AND A.SEQ_NBR = B.SEQ_NBR 
                                                            ";

        /// <summary>
        /// Base text for fetchRecordForUpdate. It ends inside an open WHERE clause that excludes
        /// DEL rows, so each filter added later begins with AND.
        /// </summary>
        private static string FETCH_WEB_RECORD_FOR_UPDATE = @"Select * from coo.MCS_PERMIT_WEB_PROCESS WHERE STATUS_IND NOT IN ('DEL') ";

        /// <summary>
        /// Base text for checkWebInformation. It joins the web-process, ODOW and ODOW supplement
        /// tables on their shared keys, including permit month and supplement number, and leaves
        /// out applications with status ST. The with(nolock) hints let the read ignore locks held
        /// by other transactions, so it can see uncommitted changes. Only whether a row exists is
        /// used.
        /// </summary>
        private static string CHECK_WEB_PROCESSING_RECORD = @"SELECT top 1(PERMIT_NBR)
                                        FROM coo.MCS_PERMIT_WEB_PROCESS A with(nolock),
                                             coo.MCS_PERMIT_ODOW B with(nolock),
                                             coo.MCS_PERMIT_ODOW_SUP S with(nolock) 
                                        WHERE  A.STATUS_IND NOT IN ('DEL')
                                                  AND A.ACCOUNT_NBR = B.ACCOUNT_NBR
                                                  AND A.PERMIT_CD  = B.PERMIT_CD
                                                  AND A.PERMIT_CCYY = B.PERMIT_CCYY
                                                  AND A.PERMIT_MM = B.PERMIT_MM
                                                  AND A.SEQ_NBR = B.SEQ_NBR
                                                  AND B.ACCOUNT_NBR = S.ACCOUNT_NBR
                                                  AND B.PERMIT_CD = S.PERMIT_CD
                                                  AND B.PERMIT_CCYY = S.PERMIT_CCYY
                                                  AND B.PERMIT_MM = S.PERMIT_MM
                                                  AND B.SUP_NBR = S.SUP_NBR
                                                  AND B.SEQ_NBR = S.SEQ_NBR
                                                  AND B.PERMIT_APP_STATUS != 'ST'";

        /// <summary>
        /// Returns one page of joined web-process, ODOW, supplement and permit-type rows in a
        /// DataSet. The filters included depend on which arguments carry values. totalCount is
        /// passed by reference and filled with the full match count whenever the caller passes a
        /// value below 1.
        /// </summary>
        public DataSet searchWebInformation(int pageindex, int pagesize, string sortexpression, SortDirection direction,
        int accountNo, short permitYear, string permitType, short suppNo, string status,
                                DateTime fromDt, DateTime toDt, int applicationNo, ref int totalCount, string serviceLocation, string priority)
        {
            logger.debug(@"Entering in McsPermitWebProcessDaoSql.searchWebInformation()");
            // This dictionary is used only to write the argument values into the fatal log line
            // when the search fails.
            System.Collections.Generic.Dictionary<string, object> param = new System.Collections.Generic.Dictionary<string, object>();
            param.Add("accountNo", accountNo);
            param.Add("permitYear", permitYear);
            param.Add("permitType", permitType);
            param.Add("suppNo", suppNo);
            param.Add("status", status);
            param.Add("fromDt", fromDt);
            param.Add("toDt", toDt);
            param.Add("applicationNo", applicationNo);
            param.Add("sortexpression", sortexpression);
            param.Add("direction", direction);
            param.Add("pageindex", pageindex);
            param.Add("pagesize", pagesize);
            param.Add("serviceLocation", serviceLocation);
            param.Add("priority", priority);

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataAdapter da = null;
            DataSet ds = new DataSet();
            int ctr = 0;
            // Any direction other than Ascending sorts descending.
            string directionclause = direction == SortDirection.Ascending ? "ASC" : "DESC";
            string searchCriteria = "";
            // ItemName stays empty unless the caller sorts by permit name. In that case it adds a
            // permit-type name column ahead of A.* in the select list.
            string ItemName = string.Empty;
            // Both values come from UtilSettings. baseJuris is bound as BASE_JUR to pick the
            // permit-type row, and the language preference chooses which name column to select.
            var baseJuris = UtilSettings.BaseJuris;
            var userLanguagePref = UtilSettings.SessionContext.UserLanguagePref;
            // The comparison ignores case, so any casing of the permit-name field constant turns
            // on the extra column.
            if (StringUtil.equalsIgnoreCase(sortexpression,
                DataLayerConstant.CD_PERMIT_TYPE_PERMIT_NAME_FIELD))
            {
                // For French users, the French name column is selected, but it is aliased to the
                // standard field name. The sort expression passed to givePaged then finds a column
                // with the expected name in either language.
                var permitNameField = userLanguagePref.Equals(Constants.LanguagePreferences.FRENCH) ? "PERMIT_NAME_F" :
                    DataLayerConstant.CD_PERMIT_TYPE_PERMIT_NAME_FIELD;
                // The trailing comma and space let this fragment sit directly in front of A.* in
                // the query text below.
                ItemName = "PT."+ permitNameField + " AS " + DataLayerConstant.CD_PERMIT_TYPE_PERMIT_NAME_FIELD + ", ";
            }
            try
            {
                conn = getDatabaseConnection();
                // The adapter comes from the provider factory named by getProviderName, so it
                // matches whichever provider the base class is configured for.
                da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();

                // The NEGATIVE_ONE_VALUE constant means no account filter. Any other value,
                // including 0, adds an equality filter.
                if (accountNo != DataLayerConstant.NEGATIVE_ONE_VALUE)
                {
                    searchCriteria += @" AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    ctr = ctr + 1;
                }

                // The date filter applies only when both ends are set. If either one is
                // DateTime.MinValue, no date filter is added at all, not just that one bound. The
                // filter uses two parameters, so ctr goes up by 2.
                if (fromDt != DateTime.MinValue && toDt != DateTime.MinValue)
                {
                    // The upper bound uses < together with toDt plus one day, bound below. For a
                    // toDt at midnight of day D, a record submitted late on day D still matches,
                    // while one submitted at midnight of day D+1 does not.
                    searchCriteria += @" AND A.SUBMITTED_DT >= @FROM_DT_IN and A.SUBMITTED_DT < @TO_DT_IN";
                    ctr = ctr + 2;
                }
              
                // Blank permit types add no filter. Only a non-blank code narrows the search to
                // that permit type.
                if (StringUtil.isNotBlank(permitType))
                {
                    searchCriteria += @" AND A.PERMIT_CD = @PERMIT_CD ";
                    ctr = ctr + 1;
                }
                // Three cases: a non-blank status other than DEL filters on that exact status; a
                // blank status hides CLS, DEN and INP rows; and DEL adds nothing. The base query
                // already excludes DEL, so passing DEL returns every remaining status, including
                // CLS, DEN and INP.
                if (StringUtil.isNotBlank(status) && status != "DEL")
                {
                    searchCriteria += @" AND A.STATUS_IND = @STATUS_IND ";
                    ctr = ctr + 1;
                }
                else if (StringUtil.isBlank(status))
                    searchCriteria += @" AND A.STATUS_IND NOT IN ('CLS','DEN','INP') ";
                  
                // The expiry filter is added on top of the status equality above. An Approved
                // search therefore needs one parameter for the status and one for the date, and
                // ctr goes up for each.
                if (StringUtil.isNotBlank(status) && status == ODOWConstants.WebprocessingStatus.Approved)
                {
                    // The effective expiry is the first non-null of PERMIT_EXP_DT3, then
                    // PERMIT_EXP_DT2, then PERMIT_EXP_DT, and it must be no earlier than today's
                    // date, which is bound as EXP_DT_IN. For example, with DT3 null and DT2 set,
                    // DT2 is compared and DT is ignored.
                    searchCriteria += @" AND ( CASE WHEN B.PERMIT_EXP_DT3 IS NOT NULL THEN B.PERMIT_EXP_DT3 ELSE ( CASE WHEN B.PERMIT_EXP_DT2 IS NOT NULL THEN B.PERMIT_EXP_DT2 ELSE B.PERMIT_EXP_DT END) END ) >= @EXP_DT_IN";
                    ctr = ctr + 1;
                }
                // Zero or negative means no application filter. The filter is applied to the
                // supplement table's APPLICATION_NBR column.
                if (applicationNo > 0)
                {
                    searchCriteria += @" AND S.APPLICATION_NBR = @APPLICATION_NBR ";
                    ctr = ctr + 1;
                }
                // serviceLocation and priority are trimmed only for this emptiness test, and the
                // untrimmed value is bound later. A null argument throws here; that exception is
                // caught below and rethrown as a DaoException.
                if (serviceLocation.Trim() != string.Empty)
                {
                    searchCriteria += @" AND A.SRVC_LOCATION = @SRVC_LOCATION";
                    ctr = ctr + 1;
                }
                if (priority.Trim() != string.Empty)
                {
                    searchCriteria += @" AND A.PRIORITY_IND = @PRIORITY_IND";
                    ctr = ctr + 1;
                }
                // Zero or negative years add no filter.
                if (permitYear > 0)
                {
                    searchCriteria += @" AND A.PERMIT_CCYY = @PERMIT_CCYY";
                    ctr = ctr + 1;
                }
                // Comma joins link web-process, ODOW and supplement rows on their shared keys, and
                // the INNER JOIN attaches the permit type to the supplement row. For each permit
                // code, the max subquery picks the highest permit-type sequence number in the base
                // jurisdiction. The whole text is wrapped in parentheses before it goes to
                // givePagedCount and givePaged.
                string qry = "(SELECT " + ItemName + @" A.*,  S.PERMIT_NBR, B.PERMIT_STATUS,B.PERMIT_APP_STATUS,S.SUP_STAT_IND,S.PERMIT_SEQ_NBR FROM coo.MCS_PERMIT_WEB_PROCESS A, coo.MCS_PERMIT_ODOW B,coo.MCS_PERMIT_ODOW_SUP S  
                    INNER JOIN coo.CD_PERMIT_TYPE PT ON PT.PERMIT_CD = S.PERMIT_CD 
                    AND PT.PERMIT_SEQ_NBR = (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = PT.PERMIT_CD)
                    WHERE  A.STATUS_IND NOT IN ('DEL')
                           AND A.ACCOUNT_NBR = B.ACCOUNT_NBR
                           AND A.PERMIT_CD  = B.PERMIT_CD
                           AND A.PERMIT_CCYY = B.PERMIT_CCYY
                           AND A.PERMIT_MM = B.PERMIT_MM
                           AND A.SEQ_NBR = B.SEQ_NBR
                           AND B.ACCOUNT_NBR = S.ACCOUNT_NBR
                           AND B.PERMIT_CD = S.PERMIT_CD
                           AND B.PERMIT_CCYY = S.PERMIT_CCYY
                           AND B.PERMIT_MM = S.PERMIT_MM
                           AND B.SUP_NBR = S.SUP_NBR
                           AND B.SEQ_NBR = S.SEQ_NBR
                           AND B.PERMIT_APP_STATUS != 'ST'" + searchCriteria + ")";
                // This adds the one slot for BASE_JUR, which is always bound whatever filters are
                // present.
                ctr = ctr + 1;
                cmd = CreateDBCommand(conn, qry);
                // The array size is the total counted while the filters were built. Each bind
                // block below must run under exactly the same condition as the matching filter
                // block above, or the slots and the placeholders stop lining up.
                DbParameter[] param1 = CreateDBParameter(cmd, ctr);
                int ctr1 = 0;

                // BASE_JUR takes the first slot, and the optional parameters follow in the same
                // order as the filters above.
                PopulateDBParameter(param1[ctr1++],
                    "BASE_JUR",
                    baseJuris);
                if (accountNo != DataLayerConstant.NEGATIVE_ONE_VALUE)
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_ACCOUNT_NBR_FIELD,
                        accountNo);
                }
                if (fromDt != DateTime.MinValue && toDt != DateTime.MinValue)
                {
                    PopulateDBParameter(param1[ctr1++],
                        "FROM_DT_IN",
                        fromDt);
                    // This binds the day after toDt, the exclusive upper bound described above. If
                    // toDt carries a time of day, the bound falls exactly 24 hours after that
                    // time.
                    PopulateDBParameter(param1[ctr1++],
                        "TO_DT_IN",
                        toDt.AddDays(1));
                }
              
                if (StringUtil.isNotBlank(permitType))
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CD_FIELD,
                        permitType);
                }
                if (StringUtil.isNotBlank(status) && status != "DEL")
                {
                    PopulateDBParameter(param1[ctr1++],
                         DataLayerConstant.MCS_PERMIT_WEB_PROCESS_STATUS_IND_FIELD,
                         status);
                }
                if (StringUtil.isNotBlank(status) && status == ODOWConstants.WebprocessingStatus.Approved)
                {
                    // Today's date with no time part, so a permit expiring today still counts as
                    // unexpired under the >= test.
                    PopulateDBParameter(param1[ctr1++],
                        "EXP_DT_IN",
                        DateTime.Now.Date);
                }
                if (applicationNo > 0)
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_APPLICATION_NBR_FIELD,
                        applicationNo);
                }
                if (serviceLocation.Trim() != string.Empty)
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SRVC_LOCATION_FIELD,
                        serviceLocation);
                }
                if (priority.Trim() != string.Empty)
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PRIORITY_IND_FIELD,
                        priority);
                }
                if (permitYear > 0)
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CCYY_FIELD,
                        permitYear);
                }

                // A positive totalCount from an earlier call is kept, so paging through results
                // does not rerun the count. A value of 0 or below triggers a fresh count with the
                // same parameters and query text.
                if (totalCount < 1)
                    totalCount = givePagedCount(conn, param1, qry);

                // givePaged builds the command that selects the requested page, sorted by
                // sortexpression in directionclause order. The same param1 array is handed to both
                // the count call and this one.
                da.SelectCommand = givePaged(conn,
                    param1,
                    qry,
                    pageindex,
                    sortexpression,
                    directionclause,
                    pagesize);
                // Fill runs the paged command and loads its rows into the DataSet, which is
                // returned even when no rows match.
                da.Fill(ds);
            }
            catch (Exception d)
            {
                // Every exception is caught here, including NullReferenceException from a null
                // serviceLocation or priority. The log line includes all the argument values, and
                // the error is rethrown as a DaoException.
                logger.fatal("Exception in McsPermitWebProcessDaoSql.searchWebInformation()-Data["
                    + StringUtil.GiveStringOfParas(param)
                    + "] : " + d.Message, d);
                throw new DaoException("Exception : ODAccountDb2sp.searchWebInformation(): " + d.Message, d);
            }
            finally
            {
                // The connection is closed only if it was opened and is not already closed.
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of McsPermitWebProcessDaoSql.searchWebInformation()");
            return ds;
        }

        /// <summary>
        /// Counts joined web-process and ODOW rows that are not marked DEL, applying the account,
        /// date, permit-type and status filters. Unlike searchWebInformation, a blank status does
        /// not hide CLS, DEN or INP rows, and the join leaves out the supplement table and permit
        /// month, so its count can differ from the rows that search returns.
        /// </summary>
        public int searchWebInformationCountint(int accountNo, short permitYear, string permitType, short suppNo, string status,
                                DateTime fromDt, DateTime toDt, int permitNo)
        {
            logger.debug("Entering in McsPermitWebProcessDaoSql.searchWebInformationCountint()");
            System.Collections.Generic.Dictionary<string, object> param = new System.Collections.Generic.Dictionary<string, object>();
            param.Add("accountNo", accountNo);
            param.Add("permitYear", permitYear);
            param.Add("permitType", permitType);
            param.Add("suppNo", suppNo);
            param.Add("status", status);
            param.Add("fromDt", fromDt);
            param.Add("toDt", toDt);
            param.Add("permitNo", permitNo);

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            int recCount = 0;
            int ctr = 0;
            // The filters are appended directly to the count query text, so searchCriteria ends up
            // holding the whole statement.
            string searchCriteria = GET_WEB_SEARCH_INFO_COUNT;
            try
            {
                conn = getDatabaseConnection();

                // The account, date and permit-type filters follow the same rules as in
                // searchWebInformation, so the same arguments give the same clauses.
                if (accountNo != DataLayerConstant.NEGATIVE_ONE_VALUE)
                {
                    searchCriteria += @" AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    ctr = ctr + 1;
                }

                if (fromDt != DateTime.MinValue && toDt != DateTime.MinValue)
                {
                    // Same exclusive upper bound as the search: the bound value is toDt plus one
                    // day.
                    searchCriteria += @" AND A.SUBMITTED_DT>=@FROM_DT_IN and A.SUBMITTED_DT<@TO_DT_IN ";
                    ctr = ctr + 2;
                }
              
                if (StringUtil.isNotBlank(permitType))
                {
                    searchCriteria += @" AND A.PERMIT_CD = @PERMIT_CD ";
                    ctr = ctr + 1;
                }
                // A status of DEL adds no clause here, and a blank status adds none either, so
                // both count every row that is not marked DEL.
                if (StringUtil.isNotBlank(status) && status != "DEL")
                {
                    searchCriteria += @" AND A.STATUS_IND = @STATUS_IND ";
                    ctr = ctr + 1;
                }
                cmd = CreateDBCommand(conn, searchCriteria);
                // The size is the number of optional parameters. There is no BASE_JUR here, so
                // with no filters the array is empty.
                DbParameter[] param1 = CreateDBParameter(cmd, ctr);
                int ctr1 = 0;

                if (accountNo != DataLayerConstant.NEGATIVE_ONE_VALUE)
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_ACCOUNT_NBR_FIELD,
                        accountNo);
                }
                if (fromDt != DateTime.MinValue && toDt != DateTime.MinValue)
                {
                    PopulateDBParameter(param1[ctr1++],
                        "FROM_DT_IN",
                        fromDt);
                    PopulateDBParameter(param1[ctr1++],
                        "TO_DT_IN",
                        toDt.AddDays(1));
                }
              
                if (StringUtil.isNotBlank(permitType))
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CD_FIELD,
                        permitType);
                }
                if (StringUtil.isNotBlank(status) && status != "DEL")
                {
                    PopulateDBParameter(param1[ctr1++],
                         DataLayerConstant.MCS_PERMIT_WEB_PROCESS_STATUS_IND_FIELD,
                         status);
                }
                // Parameters are attached through the command's collection. fetchRecordForUpdate
                // uses the inherited AddRange helper for the same step.
                cmd.Parameters.AddRange(param1);
                dr = cmd.ExecuteReader();
                // COUNT(*) yields exactly one row. The loop just reads it, and a DBNull count
                // becomes 0.
                while (dr.Read())
                {
                    // A DBNull count is treated as 0.
                    recCount = (dr["RecordCount"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["RecordCount"]);
                }
            }
            catch (Exception d)
            {
                // Failures are logged with the argument values and rethrown as a DaoException, the
                // same pattern as the search.
                logger.fatal("Exception in McsPermitWebProcessDaoSql.searchWebInformationCountint()-Data["
                    + StringUtil.GiveStringOfParas(param)
                    + "] Exception : " + d.Message, d);
                throw new DaoException("Exception : McsPermitWebProcessDaoSql.searchWebInformationCountint(): "
                    + d.Message, d);
            }
            finally
            {
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of McsPermitWebProcessDaoSql.getAccountDtosCountForInquiry()");
            // Returns 0 if the reader yields no rows, since recCount starts at 0.
            return recCount;
        }

        /// <summary>
        /// Finds rows that are not marked DEL, filtering on whichever arguments are set, and maps
        /// each one. Only the last mapped row is returned, or null if none match. The skip markers
        /// differ by argument: accountNo and permitYear must be above 0 to filter, suppNo and seqNo
        /// filter at 0 or above, and status and permitType filter whenever they are not the empty
        /// string.
        /// </summary>
        public PermitWebProcessDto fetchRecordForUpdate(int accountNo, string status, short permitYear, short suppNo, string permitType, int seqNo)
        {
            logger.debug("Entering in McsPermitWebProcessDaoSql.searchWebInformationCountint()");
            System.Collections.Generic.Dictionary<string, object> param = new System.Collections.Generic.Dictionary<string, object>();
            param.Add("accountNo", accountNo);
            param.Add("status", status);
            param.Add("permitYear", permitYear);
            param.Add("suppNo", suppNo);
            param.Add("permitType", permitType);
            param.Add("seqNo", seqNo);

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            PermitWebProcessDto permitWebProcess = null;
            ArrayList list = new ArrayList();

            // The base text already excludes DEL rows, so every appended filter starts with AND.
            string searchCriteria = FETCH_WEB_RECORD_FOR_UPDATE;
            int ctr = 0;
            try
            {
                conn = getDatabaseConnection();

                // Account 0 or any negative value adds no account filter, unlike the search
                // methods, which use the NEGATIVE_ONE_VALUE sentinel.
                if (accountNo > 0)
                {
                    searchCriteria += @" AND ACCOUNT_NBR = @ACCOUNT_NBR ";
                    ctr = ctr + 1;
                }
                // Only the empty string and DEL skip the status filter. A null status passes both
                // tests, so a filter is added and bound with null.
                if (status != "" && status != "DEL")
                {
                    searchCriteria += @" AND STATUS_IND = @STATUS_IND ";
                    ctr = ctr + 1;
                }
                if (permitYear > 0)
                {
                    searchCriteria += @" AND PERMIT_CCYY = @PERMIT_CCYY ";
                    ctr = ctr + 1;
                }
                // A supplement or sequence number of 0 is a real filter value, so callers must
                // pass a negative number to leave either filter out.
                if (suppNo >= 0)
                {
                    searchCriteria += @" AND SUP_NBR = @SUP_NBR ";
                    ctr = ctr + 1;
                }
                // Only the exact empty string skips this filter. A string of spaces is bound and
                // compared as given.
                if (permitType != "")
                {
                    searchCriteria += @" AND PERMIT_CD = @PERMIT_CD ";
                    ctr = ctr + 1;
                }
                if (seqNo >= 0)
                {
                    searchCriteria += @" AND SEQ_NBR = @SEQ_NBR ";
                    ctr = ctr + 1;
                }
                cmd = CreateDBCommand(conn, searchCriteria);
                // The slot count is how many of the six filters were applied. With none, the
                // statement returns every row that is not marked DEL.
                DbParameter[] param1 = CreateDBParameter(cmd, ctr);
                int ctr1 = 0;

                if (accountNo > 0)
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_ACCOUNT_NBR_FIELD,
                        accountNo);
                }
                if (status != "" && status != "DEL")
                {
                    PopulateDBParameter(param1[ctr1++],
                         DataLayerConstant.MCS_PERMIT_WEB_PROCESS_STATUS_IND_FIELD,
                         status);
                }
                if (permitYear > 0)
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CCYY_FIELD,
                        permitYear);
                }
                if (suppNo >= 0)
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SUP_NBR_FIELD,
                        suppNo);
                }
                if (permitType != "")
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_PERMIT_CD_FIELD,
                        permitType);
                }
                if (seqNo >= 0)
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SEQ_NBR_FIELD,
                        seqNo);
                }
                // Attaches the parameters through the inherited AddRange helper rather than the
                // command's own collection.
                AddRange(cmd, param1);
                dr = cmd.ExecuteReader();
                // Every matching row is mapped in turn. Each pass overwrites permitWebProcess, so
                // the value returned is the DTO from the last row the reader produced.
                while (dr.Read())
                {
                    // rsToDto always builds a new DTO here, because the reader is not null.
                    permitWebProcess = rsToDto(dr);
                    list.Add(permitWebProcess);
                }
            }
            catch (Exception d)
            {
                logger.fatal("Exception in McsPermitWebProcessDaoSql.searchWebInformationCountint()-Data["
                    + StringUtil.GiveStringOfParas(param)
                    + "] Exception : " + d.Message, d);
                throw new DaoException("Exception : McsPermitWebProcessDaoSql.searchWebInformationCountint(): "
                    + d.Message, d);
            }
            finally
            {
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of McsPermitWebProcessDaoSql.getAccountDtosCountForInquiry()");
            // Null when no row matched. With several matches, which row comes last depends on the
            // reader's order, since the query has no ORDER BY.
            return permitWebProcess;
        }

        /// <summary>
        /// Reports whether at least one active web-process record exists that matches the status
        /// and service-location rules used by searchWebInformation. It returns true as soon as the
        /// reader has any row.
        /// </summary>
        public bool checkWebInformation(string status, string serviceLocation)
        {
            logger.debug("Entering in McsPermitWebProcessDaoSql.checkWebInformation()");
            System.Collections.Generic.Dictionary<string, object> param = new System.Collections.Generic.Dictionary<string, object>();
            param.Add("status", status);
            param.Add("serviceLocation", serviceLocation);

            DbConnection conn = null;
            DbCommand cmd = null;
            bool record = false;
            int ctr = 0;
            // Same status and service-location rules as searchWebInformation, applied to the
            // three-table base query.
            string searchCriteria = CHECK_WEB_PROCESSING_RECORD;
            try
            {
                // Same three cases as the search: a non-blank status other than DEL filters on
                // that exact status, a blank status hides CLS, DEN and INP, and DEL adds no
                // clause.
                if (StringUtil.isNotBlank(status) && status != "DEL")
                {
                    searchCriteria += @" AND A.STATUS_IND = @STATUS_IND ";
                    ctr = ctr + 1;
                }
                else if (StringUtil.isBlank(status))
                    searchCriteria += @" AND A.STATUS_IND NOT IN ('CLS','DEN','INP') ";

                // An Approved status also requires an effective expiry on or after today, taken
                // from the first non-null of the three expiry dates.
                if (StringUtil.isNotBlank(status) && status == ODOWConstants.WebprocessingStatus.Approved)
                {
                    searchCriteria += @" AND ( CASE WHEN B.PERMIT_EXP_DT3 IS NOT NULL THEN B.PERMIT_EXP_DT3 ELSE ( CASE WHEN B.PERMIT_EXP_DT2 IS NOT NULL THEN B.PERMIT_EXP_DT2 ELSE B.PERMIT_EXP_DT END) END ) >= @EXP_DT_IN";
                    ctr = ctr + 1;
                }
                // A null serviceLocation throws here. The exception is caught below and rethrown
                // as a DaoException.
                if (serviceLocation.Trim() != string.Empty)
                {
                    searchCriteria += @" AND A.SRVC_LOCATION = @SRVC_LOCATION";
                    ctr = ctr + 1;
                }
                // Unlike the other methods, the connection is opened only after the query text is
                // complete, so a failure while building the text never opens one.
                conn = getDatabaseConnection();

                cmd = CreateDBCommand(conn, searchCriteria);
                // The size counts the status, expiry and location parameters that apply, from zero
                // to three.
                DbParameter[] param1 = CreateDBParameter(cmd, ctr);
                int ctr1 = 0;

                if (StringUtil.isNotBlank(status) && status != "DEL")
                {
                    PopulateDBParameter(param1[ctr1++],
                         DataLayerConstant.MCS_PERMIT_WEB_PROCESS_STATUS_IND_FIELD,
                         status);
                }
                // Binds today's date with no time part, matching the >= expiry test.
                if (StringUtil.isNotBlank(status) && status == ODOWConstants.WebprocessingStatus.Approved)
                {
                    PopulateDBParameter(param1[ctr1++],
                        "EXP_DT_IN",
                        DateTime.Now.Date);
                }
                if (serviceLocation.Trim() != string.Empty)
                {
                    PopulateDBParameter(param1[ctr1++],
                        DataLayerConstant.MCS_PERMIT_WEB_PROCESS_SRVC_LOCATION_FIELD,
                        serviceLocation);
                }

                // The parameters are attached just before the query runs, and HasRows is all that
                // is read from the result.
                cmd.Parameters.AddRange(param1);
                // HasRows is true when the query returns any row. The TOP 1 in the base query
                // means at most one row is ever produced.
                record = cmd.ExecuteReader().HasRows;
            }
            catch (Exception d)
            {
                // Any exception, including one from a null service location, is logged with both
                // arguments and rethrown as a DaoException.
                logger.fatal("Exception in McsPermitWebProcessDaoSql.checkWebInformation()-Data["
                    + StringUtil.GiveStringOfParas(param)
                    + "] : " + d.Message, d);
                throw new DaoException("Exception : ODAccountDb2sp.checkWebInformation(): " + d.Message, d);
            }
            finally
            {
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of McsPermitWebProcessDaoSql.searchWebInformation()");
            // False means no matching active record was found. Errors throw instead of returning
            // false.
            return record;
        }
        #endregion Odow Account
    }
}
