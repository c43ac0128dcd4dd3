/*
 * Stores and reads rows of the MV_USER_SESSION table, keyed by USER_ID, as MvUserSessionDto
 * objects through the IDao object given to the constructor. Each public method opens its own
 * connection from that object, builds a command from one of the static SQL strings, binds named
 * parameters, runs it, and then disposes the command and closes the connection in a finally block.
 * No connection outlives a call. The read path passes the first returned row to rsToDto, which
 * copies the six columns into a new DTO. Database exceptions reach the caller unchanged, and in
 * that case the exiting debug message is not written.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// This class is the implementation class of MvUserSessionDao.
    /// It implements all the public business methods related to MvUserSessionDto
    /// </summary>
    public class MvUserSessionDaoSql : BasicDao, MvUserSessionDao
    {

        /// <summary>
        /// Create MvUserSessionDaoSql object with specified dao implementation
        /// </summary>
        /// <param name="daoImpl">the database object to be used for data aceess</param>
        public MvUserSessionDaoSql(IDao daoImpl)
        {
            // Every method uses these inherited fields. If daoImpl is null, construction still
            // succeeds and the first call throws a NullReferenceException at
            // getDatabaseConnection.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvUserSessionDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Insert a MvUserSessionDto object to the database
        /// </summary>
        /// <param name="mvUserSessionDto">the MvUserSessionDto to be inserted</param>
        public void insertMvUserSessionDto(MvUserSessionDto mvUserSessionDto)
        {
            logger.debug("Entering MvUserSessionDaoSql.insertMvUserSessionDto()");

            // Both start as null so the finally block can tell which resources were created if
            // getDatabaseConnection or CreateIDbCommand throws.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_USER_SESSION);
                // The array size must equal the number of PopulateIDbDataParameter calls below.
                // Here i runs from 0 to 5 and fills param[0] through param[5]. A smaller size
                // would make param[i++] throw IndexOutOfRangeException, and a larger one would
                // leave entries that are never populated.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                // Each name matches an @ placeholder in SQL_INSERT_MV_USER_SESSION. All six values
                // come straight from the DTO, and no defaulting or validation is done here.
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_TS", mvUserSessionDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_ACCESS_TS", mvUserSessionDto.LastAccessTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SESSION_ID", mvUserSessionDto.SessionId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SESSN_GUID", mvUserSessionDto.SessnGuid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USER_ID", mvUserSessionDto.UserId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", mvUserSessionDto.WorkstationId);

                _daoImpl.AddRange(cmd, param);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                // The command is disposed before the connection is closed. The null checks cover a
                // failure before either one was assigned.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            // This line is reached only on success, because there is no catch block.
            logger.debug("Exiting MvUserSessionDaoSql.insertMvUserSessionDto()");
        }

        /// <summary>
        /// Get the MvUserSessionDto object given the specified id
        /// </summary>
        /// <param name="userId">id of the object to be retrieved</param>
        /// <returns>requested MvUserSessionDto object</returns>
        public MvUserSessionDto getMvUserSessionDto(String userId)
        {
            logger.debug("Entering MvUserSessionDaoSql.getMvUserSessionDto()");

            Dictionary<string, object> hsParam = new Dictionary<string, object>();
            // This stays null when no row matches, so an unknown userId makes the method return
            // null.
            MvUserSessionDto foundMvUserSessionDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_USER_SESSION);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "USER_ID", userId);

                _daoImpl.AddRange(cmd, param);
                reader = cmd.ExecuteReader();
                // Only the first row is read. If several rows share the USER_ID, the rest are
                // ignored.
                if (reader.Read())
                {
                    foundMvUserSessionDto = rsToDto(reader);
                }
            }
            finally
            {
                // These lines run even when ExecuteReader or rsToDto throws, so the reader is
                // closed on every path where it was created.
                if (cmd != null) cmd.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvUserSessionDaoSql.getMvUserSessionDto()");
            return foundMvUserSessionDto;
        }

        /// <summary>
        /// Update a MvUserSessionDto object in the database
        /// </summary>
        /// <param name="mvUserSessionDto">the MvUserSessionDto object to be updated</param>
        public void updateMvUserSessionDto(MvUserSessionDto mvUserSessionDto)
        {
            logger.debug("Entering MvUserSessionDaoSql.updateMvUserSessionDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_USER_SESSION);
                // USER_ID is bound last and appears only in the WHERE clause. The update therefore
                // rewrites the other five columns of every row with that USER_ID and cannot change
                // USER_ID itself.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_TS", mvUserSessionDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_ACCESS_TS", mvUserSessionDto.LastAccessTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SESSION_ID", mvUserSessionDto.SessionId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SESSN_GUID", mvUserSessionDto.SessnGuid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", mvUserSessionDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USER_ID", mvUserSessionDto.UserId);

                _daoImpl.AddRange(cmd, param);
                // A USER_ID with no row updates nothing, and the call still returns normally
                // because the row count is not checked.
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvUserSessionDaoSql.updateMvUserSessionDto()");
        }

        /// <summary>
        /// Delete a MvUserSessionDto object in the database
        /// </summary>
        /// <param name="userId">id of the object to be deleted</param>
        public void deleteMvUserSessionDto(String userId)
        {
            logger.debug("Entering MvUserSessionDaoSql.deleteMvUserSessionDto()");

            Dictionary<string, object> hsParam = new Dictionary<string, object>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_USER_SESSION);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                // This removes every session row for the user. Deleting a user with no rows
                // changes nothing and returns normally.
                _daoImpl.PopulateIDbDataParameter(param[i++], "USER_ID", userId);

                _daoImpl.AddRange(cmd, param);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvUserSessionDaoSql.deleteMvUserSessionDto()");
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO, reading each column by name, so the
        /// column order of Select * does not matter. The caller must call Read first. It returns
        /// null only for a null reader, which the caller in this class never passes.
        /// </summary>
        private MvUserSessionDto rsToDto(IDataReader dr)
        {
            MvUserSessionDto dto = null;
            if (dr != null)
            {
                dto = new MvUserSessionDto();
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.LastAccessTs = _daoImpl.getDateTimeValue(dr, "LAST_ACCESS_TS");
                dto.SessionId = _daoImpl.getStringValue(dr, "SESSION_ID");
                dto.SessnGuid = _daoImpl.getStringValue(dr, "SESSN_GUID");
                dto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }

            return dto;
        }

        /// <summary>
        /// Built once at class initialization by prefixing BasicDao.SCHEMA_CD to the table name.
        /// The verbatim part supplies the column list and the @ placeholders that the parameter
        /// names must match.
        /// </summary>
        private static String SQL_INSERT_MV_USER_SESSION =
            "Insert into " + BasicDao.SCHEMA_CD + ".MV_USER_SESSION" +
            @"
            (CREATE_TS,
             LAST_ACCESS_TS,
             SESSION_ID,
             SESSN_GUID,
             USER_ID,
             WORKSTATION_ID)
            values
            (@CREATE_TS,
             @LAST_ACCESS_TS,
             @SESSION_ID,
             @SESSN_GUID,
             @USER_ID,
             @WORKSTATION_ID)";

        private static String SQL_GET_MV_USER_SESSION =
            "Select * from " + BasicDao.SCHEMA_CD + ".MV_USER_SESSION" +
            @"
            where USER_ID = @USER_ID";

        /// <summary>
        /// USER_ID is the only key in the WHERE clause, so all rows for that user are updated
        /// together.
        /// </summary>
        private static String SQL_UPDATE_MV_USER_SESSION =
            "Update " + BasicDao.SCHEMA_CD + ".MV_USER_SESSION" +
            @"
            set CREATE_TS = @CREATE_TS,
                LAST_ACCESS_TS = @LAST_ACCESS_TS,
                SESSION_ID = @SESSION_ID,
                SESSN_GUID = @SESSN_GUID,
                WORKSTATION_ID = @WORKSTATION_ID
            where USER_ID = @USER_ID";

        private static String SQL_DELETE_MV_USER_SESSION =
            "Delete from " + BasicDao.SCHEMA_CD + ".MV_USER_SESSION" +
            @"
            where USER_ID = @USER_ID";
    }


}
