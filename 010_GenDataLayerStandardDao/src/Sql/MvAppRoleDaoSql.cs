/*
 * Maps rows of the MV_APP_ROLE table, keyed by APP_ID together with ROLE_ID, to and from
 * MvAppRoleDto, and writes copies into MV_APP_ROLE_HIST. Every public method follows one pattern:
 * get a connection from the injected IDao, build a command from a static SQL string, create and
 * name its parameters, execute, and release the command, any reader and the connection in a
 * finally block. Read paths turn each row into a DTO through rsToDto, which copies columns by
 * name. The history insert takes its UID1 key from the DTO, and getMvAppRoleUidSeq can supply such
 * a key by drawing the next value of a database sequence. The only state kept between calls is the
 * IDao helper, the logger and the initialized flag set in the constructor.
 */
using System;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System.Collections.Generic;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements MvAppRoleDao on top of BasicDao; this class holds only SQL text, parameter names
    /// and the column-to-property mapping, while connections, commands and value conversion all go
    /// through the IDao helper.
    /// </summary>
    public class MvAppRoleDaoSql : BasicDao, MvAppRoleDao
    {
        /// <summary>
        /// The IDao passed in is used by every method, so it must be non-null before any call; the
        /// constructor does not check it.
        /// </summary>
        public MvAppRoleDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvAppRoleDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// SCHEMA_CD is joined into the statement once, when the static field is initialized, so
        /// every command built from this string targets the same schema.
        /// </summary>
        private static string SQL_INSERT_MV_APP_ROLE =
            @"Insert into " + SCHEMA_CD + @".MV_APP_ROLE
            (APP_ID,
             CREATE_TS,
             CREATE_USERID,
             FEE_OVER_ALLOWED_F,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OVER_ALLOWED_F,
             ROLE_ID,
             WORKSTATION_ID,
             OFFICE_ID)
            values
            (@APP_ID,@CREATE_TS,@CREATE_USERID,@FEE_OVER_ALLOWED_F,@LAST_UPD_TS,@LAST_UPD_USERID,@OVER_ALLOWED_F,@ROLE_ID,@WORKSTATION_ID,@OFFICE_ID)"
            ;
       
        /// <summary>
        /// Writes all ten columns from the DTO, including both create and last-update audit fields,
        /// so the caller must fill them; a failure such as a duplicate key surfaces as the wrapped
        /// exception below.
        /// </summary>
        public void insertMvAppRoleDto(MvAppRoleDto mvAppRoleDto)
        {
            logger.debug("Entering MvAppRoleDaoSql.insertMvAppRoleDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                //connection
                conn = _daoImpl.getDatabaseConnection();
                // If getting the connection throws, conn stays null and the finally block skips
                // closing it; the same holds for cmd.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_APP_ROLE);
                //Create parameter
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(cmd, 10);
                //populate parameter
                int i = 0;
                // Each parameter name must match an @ placeholder in the statement, and the count
                // passed to CreateIDbDataParameter must cover every index taken here through i++.
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "APP_ID", mvAppRoleDto.AppId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "CREATE_TS", mvAppRoleDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "CREATE_USERID", mvAppRoleDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "FEE_OVER_ALLOWED_F", mvAppRoleDto.FeeOverAllowedF);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "LAST_UPD_TS", mvAppRoleDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "LAST_UPD_USERID", mvAppRoleDto.LastUpdUserid);
                // The DTO property OvrAllowedF is the one bound to the OVER_ALLOWED_F column,
                // while FeeOverAllowedF goes to FEE_OVER_ALLOWED_F.
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "OVER_ALLOWED_F", mvAppRoleDto.OvrAllowedF);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "ROLE_ID", mvAppRoleDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "WORKSTATION_ID", mvAppRoleDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "OFFICE_ID", mvAppRoleDto.OfficeId);
                //Add Parameters
                _daoImpl.AddRange(cmd, dataParameters);
                //execute
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in MvAppRoleDaoSql.insertMvAppRoleDto():" + e.Message);
                // Any failure is logged at fatal level and rethrown as a plain System.Exception
                // carrying the original as its inner exception, so callers cannot catch a
                // provider-specific type directly.
                throw new System.Exception("Exception in MvAppRoleDaoSql.insertMvAppRoleDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike, so the command and connection are released
                // even when the insert throws.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting MvAppRoleDaoSql.insertMvAppRoleDto()");

        }
        /// <summary>
        /// Select * is safe here because rsToDto reads each column by name rather than by position.
        /// </summary>
        private static string SQL_GET_MV_APP_ROLE =
            @"Select * from " + SCHEMA_CD + @".MV_APP_ROLE
            where APP_ID =@APP_ID
              and ROLE_ID =@ROLE_ID"
            ;
        /// <summary>
        /// Returns null when no row has this APP_ID and ROLE_ID; if more than one row matched, only
        /// the first read is mapped.
        /// </summary>
        public MvAppRoleDto getMvAppRoleDto(string appId, int roleId)
        {
            logger.debug("Entering MvAppRoleDaoSql.getMvAppRoleDto()");
            MvAppRoleDto mvAppRoleDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                //connection
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_APP_ROLE);
                //Create parameter
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
                //populate parameter
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "APP_ID", appId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "ROLE_ID", roleId);
                //Add Parameters
                _daoImpl.AddRange(cmd, dataParameters);
                //execute
                dr = cmd.ExecuteReader();
                // A single Read is enough because the WHERE clause names the full key; no loop is
                // needed.
                if (dr.Read())
                {
                    mvAppRoleDto = rsToDto(dr);
                }

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in MvAppRoleDaoSql.getMvAppRoleDto():" + e.Message);
                throw new System.Exception("Exception in MvAppRoleDaoSql.getMvAppRoleDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                // dr is still null if the failure happened before ExecuteReader, so the check
                // keeps the finally block from throwing over the original exception.
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }

            }
            logger.debug("Exiting MvAppRoleDaoSql.getMvAppRoleDto()");
            return mvAppRoleDto;
        }
        /// <summary>
        /// CREATE_TS and CREATE_USERID are absent from the SET list, so an update keeps the
        /// original creation audit values; APP_ID and ROLE_ID only select the row and are never
        /// changed.
        /// </summary>
        private static string SQL_UPDATE_MV_APP_ROLE =
            @"Update " + SCHEMA_CD + @".MV_APP_ROLE
            set FEE_OVER_ALLOWED_F =@FEE_OVER_ALLOWED_F,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                OVER_ALLOWED_F =@OVER_ALLOWED_F,
                WORKSTATION_ID =@WORKSTATION_ID,
                OFFICE_ID=@OFFICE_ID
            where APP_ID =@APP_ID
              and ROLE_ID =@ROLE_ID"
            ;
        /// <summary>
        /// The affected-row count from ExecuteNonQuery is ignored, so updating a key that does not
        /// exist completes without error and changes nothing.
        /// </summary>
        public void updateMvAppRoleDto(MvAppRoleDto mvAppRoleDto)
        {
            logger.debug("Entering MvAppRoleDaoSql.updateMvAppRoleDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                //connection
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_APP_ROLE);
                //Create parameter
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(cmd, 8);
                //populate parameter
                int i = 0;
                // The parameters are filled in a different order from the placeholders, for
                // example APP_ID and ROLE_ID come before OFFICE_ID, so binding depends on the
                // names matching, not on position.
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "FEE_OVER_ALLOWED_F", mvAppRoleDto.FeeOverAllowedF);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "LAST_UPD_TS", mvAppRoleDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "LAST_UPD_USERID", mvAppRoleDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "OVER_ALLOWED_F", mvAppRoleDto.OvrAllowedF);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "WORKSTATION_ID", mvAppRoleDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "APP_ID", mvAppRoleDto.AppId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "ROLE_ID", mvAppRoleDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "OFFICE_ID", mvAppRoleDto.OfficeId);
                //Add Parameters
                _daoImpl.AddRange(cmd, dataParameters);
                //execute
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in MvAppRoleDaoSql.updateMvAppRoleDto():" + e.Message);
                throw new System.Exception("Exception in MvAppRoleDaoSql.updateMvAppRoleDto():" + e.Message, e);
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
            logger.debug("Exiting MvAppRoleDaoSql.updateMvAppRoleDto()");

        }
        /// <summary>
        /// Deletes by the full key, so at most the rows with this APP_ID and ROLE_ID pair are
        /// removed.
        /// </summary>
        private static string SQL_DELETE_MV_APP_ROLE =
            @"Delete from " + SCHEMA_CD + @".MV_APP_ROLE
            where APP_ID =@APP_ID
              and ROLE_ID =@ROLE_ID"
            ;
        /// <summary>
        /// Like the update, it does not check how many rows were deleted, so deleting an absent key
        /// returns normally.
        /// </summary>
        public void deleteMvAppRoleDto(string appId, int roleId)
        {
            logger.debug("Entering MvAppRoleDaoSql.deleteMvAppRoleDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                //connection
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_APP_ROLE);
                //Create parameter
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
                //populate parameter
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "APP_ID", appId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "ROLE_ID", roleId);
                //Add Parameters
                _daoImpl.AddRange(cmd, dataParameters);
                //execute
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in MvAppRoleDaoSql.deleteMvAppRoleDto():" + e.Message);
                throw new System.Exception("Exception in MvAppRoleDaoSql.deleteMvAppRoleDto():" + e.Message, e);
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
            logger.debug("Exiting MvAppRoleDaoSql.deleteMvAppRoleDto()");
        }

        /// <summary>
        /// Builds a new DTO from the reader's current row, so the caller must already have called
        /// Read and got true; a null reader gives null instead of an exception.
        /// </summary>
        private MvAppRoleDto rsToDto(IDataReader dr)
        {
            MvAppRoleDto mvAppRoleDto = null;
            if (dr != null)
            {
                mvAppRoleDto = new MvAppRoleDto();
                // Strings, timestamps and integers are read through the IDao getters by column
                // name, so any handling of DBNull is whatever those getters do.
                mvAppRoleDto.AppId = _daoImpl.getStringValue(dr, "APP_ID");
                mvAppRoleDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvAppRoleDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvAppRoleDto.FeeOverAllowedF = _daoImpl.getStringValue(dr, "FEE_OVER_ALLOWED_F");
                mvAppRoleDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvAppRoleDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvAppRoleDto.OvrAllowedF = _daoImpl.getStringValue(dr, "OVER_ALLOWED_F");
                // ROLE_ID is the only integer column mapped; every other field here is a string or
                // a DateTime.
                mvAppRoleDto.RoleId = _daoImpl.getIntValue(dr, "ROLE_ID");
                mvAppRoleDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvAppRoleDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return mvAppRoleDto;
        }

        /// <summary>
        /// Same column mapping as rsToDto but into MvAppRoleHistDto; it does not read UID1, so the
        /// Uid of the result is left unset.
        /// </summary>
        private MvAppRoleHistDto rsToDtoHist(IDataReader dr)
        {
            MvAppRoleHistDto mvAppRoleDto = null;
            if (dr != null)
            {
                mvAppRoleDto = new MvAppRoleHistDto();
                mvAppRoleDto.AppId = _daoImpl.getStringValue(dr, "APP_ID");
                mvAppRoleDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvAppRoleDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvAppRoleDto.FeeOverAllowedF = _daoImpl.getStringValue(dr, "FEE_OVER_ALLOWED_F");
                mvAppRoleDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvAppRoleDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvAppRoleDto.OvrAllowedF = _daoImpl.getStringValue(dr, "OVER_ALLOWED_F");
                mvAppRoleDto.RoleId = _daoImpl.getIntValue(dr, "ROLE_ID");
                mvAppRoleDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvAppRoleDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return mvAppRoleDto;
        }
        /// <summary>
        /// Filters on ROLE_ID alone, so one role can return rows for several APP_ID values.
        /// </summary>
        private static string SQL_GET_APP_ROLE_LIST_BY_ROLE_ID =
            @"Select * from " + SCHEMA_CD + @".MV_APP_ROLE
            where ROLE_ID =@ROLE_ID"
            ;

        /// <summary>
        /// Returns an empty list, never null, when no rows match, so callers can iterate the result
        /// without a null check.
        /// </summary>
        public List<MvAppRoleDto> getMvAppRoleDtoList(int roleId)
        {
            logger.debug("Entering MvAppRoleDaoSql().getMvAppRoleDtoList()");
            List<MvAppRoleDto> resultList = new List<MvAppRoleDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_APP_ROLE_LIST_BY_ROLE_ID);
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "ROLE_ID", roleId);
                _daoImpl.AddRange(cmd, dataParameters);
                dr = cmd.ExecuteReader();
                // Each Read moves to the next row, and rsToDto builds a fresh DTO for it, so list
                // entries share no objects.
                while (dr.Read())
                {
                    resultList.Add(rsToDto(dr));
                }
            }
            catch (System.Exception e)
            {
                // Unlike the other methods, this log line writes the full exception text with its
                // stack trace, while the rethrown message still carries only e.Message.
                logger.fatal("Exception in MvAppRoleDaoSql().getMvAppRoleDtoList():" + e?.ToString());
                throw new System.Exception("Exception in MvAppRoleDaoSql().getMvAppRoleDtoList():" + e.Message, e);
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

            logger.debug("Exiting MvAppRoleDaoSql().getMvAppRoleDtoList()");
            return resultList;
        }
        /// <summary>
        /// UID1 is listed first because it is the history table's own key, followed by the same ten
        /// columns as MV_APP_ROLE.
        /// </summary>
        private static string SQL_INSERT_MV_APP_ROLE_HIST =
            @"Insert into " + SCHEMA_CD + @".MV_APP_ROLE_HIST
            (  UID1,
              APP_ID,
             CREATE_TS,
             CREATE_USERID,
             FEE_OVER_ALLOWED_F,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OVER_ALLOWED_F,
             ROLE_ID,
             WORKSTATION_ID,
             OFFICE_ID)
            values
            (@UID1,@APP_ID,@CREATE_TS,@CREATE_USERID,@FEE_OVER_ALLOWED_F,@LAST_UPD_TS,@LAST_UPD_USERID,@OVER_ALLOWED_F,@ROLE_ID,@WORKSTATION_ID,@OFFICE_ID)"
            ;
        /// <summary>
        /// Copies a role row into the history table; the DTO must already carry a Uid, such as one
        /// drawn from getMvAppRoleUidSeq, because this method does not generate it.
        /// </summary>
        public void insertMvAppRoleDtoHist(MvAppRoleHistDto mvAppRoleDto)
        {
            logger.debug("Entering MvAppRoleDaoSql.insertMvAppRoleDtoHist()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                //connection
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_APP_ROLE_HIST);
                //Create parameter
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(cmd, 11);
                //populate parameter
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "APP_ID", mvAppRoleDto.AppId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "CREATE_TS", mvAppRoleDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "CREATE_USERID", mvAppRoleDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "FEE_OVER_ALLOWED_F", mvAppRoleDto.FeeOverAllowedF);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "LAST_UPD_TS", mvAppRoleDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "LAST_UPD_USERID", mvAppRoleDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "OVER_ALLOWED_F", mvAppRoleDto.OvrAllowedF);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "ROLE_ID", mvAppRoleDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "WORKSTATION_ID", mvAppRoleDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "OFFICE_ID", mvAppRoleDto.OfficeId);
                // UID1 is filled last although it comes first in the statement, which again
                // depends on name binding; the parameter count of 11 covers this final index.
                _daoImpl.PopulateIDbDataParameter(dataParameters[i++], "UID1", mvAppRoleDto.Uid);
                //Add Parameters
                _daoImpl.AddRange(cmd, dataParameters);
                //execute
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in MvAppRoleDaoSql.insertMvAppRoleDtoHist():" + e.Message);
                throw new System.Exception("Exception in MvAppRoleDaoSql.insertMvAppRoleDtoHist():" + e.Message, e);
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
            logger.debug("Exiting MvAppRoleDaoSql.insertMvAppRoleDtoHist()");

        }
        /// <summary>
        /// NEXT VALUE FOR draws from a database sequence, so every call consumes a value whether or
        /// not a history row is later written with it.
        /// </summary>
        private static string GET_MV_APP_ROLE_HIST_UID_SEQ =
            @"SELECT NEXT VALUE FOR " + SCHEMA_CD + @".SEQ_MV_APP_ROLE_HIST__UID1 AS seq"
            ;

        /// <summary>
        /// Needs no parameters; a new connection and command are made for each call and released in
        /// finally like the other methods.
        /// </summary>
        public int getMvAppRoleUidSeq()
        {
            logger.debug("Entering MvAppRoleDaoSql().getMvAppRoleUidSeq()");
            int seq = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_MV_APP_ROLE_HIST_UID_SEQ);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Returns 0 if the query yields no row or a null value; a sequence value above
                    // Int32.MaxValue makes Convert.ToInt32 throw an OverflowException, which the
                    // catch block wraps like any other failure.
                    seq = dr["seq"] == DBNull.Value ? 0 : Convert.ToInt32(dr["seq"]);
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in MvAppRoleDaoSql().getMvAppRoleUidSeq():" + e?.ToString());
                throw new System.Exception("Exception in MvAppRoleDaoSql().getMvAppRoleUidSeq():" + e.Message, e);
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

            logger.debug("Exiting MvAppRoleDaoSql().getMvAppRoleUidSeq()");
            return seq;
        }
    }
}
//END OF MvAppRoleDaoSql.cs
