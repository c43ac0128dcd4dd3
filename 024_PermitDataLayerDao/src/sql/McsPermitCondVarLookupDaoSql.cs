/*
 * Provides insert, single-row read, update and delete of rows in the
 * coo.MCS_PERMIT_COND_VAR_LOOKUP table, with VAR_ID as the key for the read, update and delete.
 * Every public method follows one pattern: get a connection from the base class, build a command
 * from one of the static SQL strings, fill a fixed-size parameter array by name, execute it, and
 * close the command and connection in a finally block. Reads map a data-reader row to a
 * McsPermitCondVarLookupDto through the private rsToDto helper. No state is kept between calls
 * other than the static logger and SQL text, so calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto;
using System.Web;



namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Each method opens and closes its own connection, so one call is one round trip and no
    /// transaction spans two calls.
    /// </summary>
    public class McsPermitCondVarLookupDaoSql : BasicDaoSql, McsPermitCondVarLookupDao
    {
        /// <summary>
        /// Shared by all instances; every public method logs entry and exit at debug level and logs
        /// database failures at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitCondVarLookupDaoSql));
        /// <summary>
        /// The eight @-placeholders here must match, by name, the eight parameters filled in
        /// insertMcsPermitCondVarLookupDto, including OFFICE_ID.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_COND_VAR_LOOKUP = "Insert into coo.MCS_PERMIT_COND_VAR_LOOKUP\r\n            (DISPLAY_FORMAT,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             VAR_DESC,\r\n             VAR_ID,\r\n             VAR_NAME,\r\n             VAR_TYPE,OFFICE_ID)\r\n            values\r\n            (@DISPLAY_FORMAT,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @VAR_DESC,\r\n             @VAR_ID,\r\n             @VAR_NAME,\r\n             @VAR_TYPE,@OFFICE_ID)";
        private static string SQL_GET_MCS_PERMIT_COND_VAR_LOOKUP = "Select * from coo.MCS_PERMIT_COND_VAR_LOOKUP\r\n            where VAR_ID = @VAR_ID";
        /// <summary>
        /// VAR_ID appears only in the WHERE clause, so an update can change every column except the
        /// key itself.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_COND_VAR_LOOKUP = "Update coo.MCS_PERMIT_COND_VAR_LOOKUP\r\n            set DISPLAY_FORMAT = @DISPLAY_FORMAT,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                VAR_DESC = @VAR_DESC,\r\n                VAR_NAME = @VAR_NAME,\r\n                VAR_TYPE = @VAR_TYPE,OFFICE_ID=@OFFICE_ID\r\n            where VAR_ID = @VAR_ID\r\n";
        /// <summary>
        /// Removes at most the rows whose VAR_ID equals the given id; a missing id deletes nothing
        /// and raises no error here.
        /// </summary>
        private static string SQL_DELETE_MCS_PERMIT_COND_VAR_LOOKUP = "Delete from coo.MCS_PERMIT_COND_VAR_LOOKUP\r\n            where VAR_ID = @VAR_ID";

        /// <summary>
        /// Writes every DTO field as a new row, with VarId supplied by the caller rather than
        /// generated here. A DbException is logged with a dump of the DTO and rethrown wrapped in a
        /// plain Exception that keeps the original as its inner exception; any other exception
        /// propagates unwrapped, while the finally block still releases the command and connection.
        /// </summary>
        public void insertMcsPermitCondVarLookupDto(McsPermitCondVarLookupDto mcsPermitCondVarLookupDto)
        {
            logger.debug("Entering McsPermitCondVarLookupDaoSql.insertMcsPermitCondVarLookupDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_COND_VAR_LOOKUP);
                // The count passed here must equal the number of PopulateDBParameter calls below,
                // because pos walks from 0 to 7; adding a column means raising it to 9.
                DbParameter[] parms = CreateDBParameter(cmd, 8);
                int pos = 0;
                PopulateDBParameter(parms[(pos++)], "DISPLAY_FORMAT", mcsPermitCondVarLookupDto.DisplayFormat);
                PopulateDBParameter(parms[(pos++)], "LAST_UPD_TS", mcsPermitCondVarLookupDto.LastUpdTs);
                PopulateDBParameter(parms[(pos++)], "LAST_UPD_USERID", mcsPermitCondVarLookupDto.LastUpdUserid);
                PopulateDBParameter(parms[(pos++)], "VAR_DESC", mcsPermitCondVarLookupDto.VarDesc);
                PopulateDBParameter(parms[(pos++)], "VAR_ID", mcsPermitCondVarLookupDto.VarId);
                PopulateDBParameter(parms[(pos++)], "VAR_NAME", mcsPermitCondVarLookupDto.VarName);
                PopulateDBParameter(parms[(pos++)], "VAR_TYPE", mcsPermitCondVarLookupDto.VarType);
                PopulateDBParameter(parms[(pos++)], "OFFICE_ID", mcsPermitCondVarLookupDto.OfficeId);
                cmd.Parameters.AddRange(parms);
                // The row count returned by ExecuteNonQuery is ignored, so the caller gets no
                // signal beyond the absence of an exception.
                cmd.ExecuteNonQuery();
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in McsPermitCondVarLookupDaoSql.insertMcsPermitCondVarLookupDto()-Data[" + StringUtil.InvokeMethods((object)mcsPermitCondVarLookupDto) + "]:" + exc.Message);
                throw new Exception("Exception in McsPermitCondVarLookupDaoSql.insertMcsPermitCondVarLookupDto():" + exc.Message, exc);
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
            logger.debug("Exiting McsPermitCondVarLookupDaoSql.insertMcsPermitCondVarLookupDto()");
        }

        /// <summary>
        /// Returns the row whose VAR_ID equals varId, or null when no row matches. Only the first
        /// row the reader yields is mapped.
        /// </summary>
        public McsPermitCondVarLookupDto getMcsPermitCondVarLookupDto(int varId)
        {
            logger.debug("Entering McsPermitCondVarLookupDaoSql.getMcsPermitCondVarLookupDto()");
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            // paramMap exists only to put the key into the fatal log message if the query fails;
            // it is never bound to the command.
            paramMap.Add("varId", varId);
            McsPermitCondVarLookupDto mcsPermitCondVarLookup = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_COND_VAR_LOOKUP);
                DbParameter[] parms = CreateDBParameter(cmd, 1);
                int pos = 0;
                PopulateDBParameter(parms[(pos++)], "VAR_ID", varId);
                cmd.Parameters.AddRange(parms);
                dr = cmd.ExecuteReader();
                // An if rather than a loop: at most one row is read, and mcsPermitCondVarLookup
                // stays null when the reader is empty.
                if (dr.Read())
                {
                    mcsPermitCondVarLookup = rsToDto(dr);
                }
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in McsPermitCondVarLookupDaoSql.getMcsPermitCondVarLookupDto()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]:" + exc.Message);
                throw new Exception("Exception in McsPermitCondVarLookupDaoSql.getMcsPermitCondVarLookupDto():" + exc.Message, exc);
            }
            finally
            {
                // Command, reader and connection are each released only if they were created, so a
                // failure inside getDatabaseConnection or CreateDBCommand still reaches this block
                // without a null dereference.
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
            logger.debug("Exiting McsPermitCondVarLookupDaoSql.getMcsPermitCondVarLookupDto()");
            return mcsPermitCondVarLookup;
        }

        /// <summary>
        /// Overwrites all non-key columns of the row identified by the DTO's VarId, including
        /// OFFICE_ID. If no row has that VarId, nothing changes and no exception is raised.
        /// </summary>
        public void updateMcsPermitCondVarLookupDto(McsPermitCondVarLookupDto mcsPermitCondVarLookupDto)
        {
            logger.debug("Entering McsPermitCondVarLookupDaoSql.updateMcsPermitCondVarLookupDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_COND_VAR_LOOKUP);
                // Eight parameters again: seven SET values plus VAR_ID for the WHERE clause. They
                // are filled in a different order from the insert, so each one is tied to its
                // placeholder only by its name.
                DbParameter[] parms = CreateDBParameter(cmd, 8);
                int pos = 0;
                PopulateDBParameter(parms[(pos++)], "DISPLAY_FORMAT", mcsPermitCondVarLookupDto.DisplayFormat);
                PopulateDBParameter(parms[(pos++)], "LAST_UPD_TS", mcsPermitCondVarLookupDto.LastUpdTs);
                PopulateDBParameter(parms[(pos++)], "LAST_UPD_USERID", mcsPermitCondVarLookupDto.LastUpdUserid);
                PopulateDBParameter(parms[(pos++)], "VAR_DESC", mcsPermitCondVarLookupDto.VarDesc);
                PopulateDBParameter(parms[(pos++)], "VAR_NAME", mcsPermitCondVarLookupDto.VarName);
                PopulateDBParameter(parms[(pos++)], "VAR_TYPE", mcsPermitCondVarLookupDto.VarType);
                PopulateDBParameter(parms[(pos++)], "VAR_ID", mcsPermitCondVarLookupDto.VarId);
                PopulateDBParameter(parms[(pos++)], "OFFICE_ID", mcsPermitCondVarLookupDto.OfficeId);
                cmd.Parameters.AddRange(parms);
                cmd.ExecuteNonQuery();
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in McsPermitCondVarLookupDaoSql.updateMcsPermitCondVarLookupDto()-Data[" + StringUtil.InvokeMethods((object)mcsPermitCondVarLookupDto) + "]:" + exc.Message);
                throw new Exception("Exception in McsPermitCondVarLookupDaoSql.updateMcsPermitCondVarLookupDto():" + exc.Message, exc);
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
            logger.debug("Exiting McsPermitCondVarLookupDaoSql.updateMcsPermitCondVarLookupDto()");
        }

        /// <summary>
        /// Deletes by key only. Failures are logged with the varId from paramMap and rethrown in
        /// the same wrapped form as the other methods.
        /// </summary>
        public void deleteMcsPermitCondVarLookupDto(int varId)
        {
            logger.debug("Entering McsPermitCondVarLookupDaoSql.deleteMcsPermitCondVarLookupDto()");
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("varId", varId);
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_PERMIT_COND_VAR_LOOKUP);
                DbParameter[] parms = CreateDBParameter(cmd, 1);
                int pos = 0;
                PopulateDBParameter(parms[(pos++)], "VAR_ID", varId);
                cmd.Parameters.AddRange(parms);
                cmd.ExecuteNonQuery();
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in McsPermitCondVarLookupDaoSql.deleteMcsPermitCondVarLookupDto()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]:" + exc.Message);
                throw new Exception("Exception in McsPermitCondVarLookupDaoSql.deleteMcsPermitCondVarLookupDto():" + exc.Message, exc);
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
            logger.debug("Exiting McsPermitCondVarLookupDaoSql.deleteMcsPermitCondVarLookupDto()");
        }

        /// <summary>
        /// Builds a DTO from the reader's current row, reading each column by name through the base
        /// class getters. It returns null only when the reader itself is null, so the caller must
        /// already have called Read successfully.
        /// </summary>
        private McsPermitCondVarLookupDto rsToDto(DbDataReader dr)
        {
            McsPermitCondVarLookupDto dto = null;
            if (dr != null)
            {
                dto = new McsPermitCondVarLookupDto();
                dto.DisplayFormat = getStringValue(dr, "DISPLAY_FORMAT");
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.VarDesc = getStringValue(dr, "VAR_DESC");
                // VAR_ID and VAR_TYPE are read as integers; the other columns are read as strings,
                // except LAST_UPD_TS, which is read as a date-time.
                dto.VarId = getIntValue(dr, "VAR_ID");
                dto.VarName = getStringValue(dr, "VAR_NAME");
                dto.VarType = getIntValue(dr, "VAR_TYPE");
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
            }
            return dto;
        }
    }
}
