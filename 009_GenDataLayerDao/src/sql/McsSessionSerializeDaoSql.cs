/*
 * Stores and fetches a session value, read back as a string, in dbo.MCS_SESSION_SERIALIZE, keyed
 * by a user token. Insert writes a McsSessionSerializeDto's session and token, get maps the first
 * row for a token back into a DTO or returns null, and delete removes the rows for a token. Each
 * call gets its own connection and command, fills parameters through PopulateDBParameterNoCase,
 * and releases both in finally. DbException is logged and rethrown as DaoException. The DTO is
 * read and written through get and set methods rather than properties.
 */
using System;
using System.Collections.Generic;
using GenUtil.Util;
using System.Data.Common;
using GenUtil.Dto;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// Declares no instance fields of its own; every method opens and releases its own connection.
    /// </summary>
    public class McsSessionSerializeDaoSql : BasicDaoSql, McsSessionSerializeDao
    {
        private static AppLogger logger = new AppLogger(typeof(McsSessionSerializeDaoSql));

        //==========================================================================
        // SQLs for operations on MCS_SESSION_SERIALIZE
        //==========================================================================
        private static string SQL_INSERT_MCS_SESSION_SERIALIZE =
            @"Insert into dbo.MCS_SESSION_SERIALIZE
            (SESSION,
             USER_TOKEN)
            values
            (@SESSION,
             @USER_TOKEN)";

        /// <summary>
        /// If more than one row carries the same token, the get method maps only the first row the
        /// database returns.
        /// </summary>
        private static string SQL_GET_MCS_SESSION_SERIALIZE =
            @"Select * from dbo.MCS_SESSION_SERIALIZE WHERE USER_TOKEN=@USER_TOKEN";

        /// <summary>
        /// Removes every row carrying the token, and does nothing if there is none.
        /// </summary>
        private static string SQL_DELETE_MCS_SESSION_SERIALIZE =
            @"Delete from dbo.MCS_SESSION_SERIALIZE WHERE USER_TOKEN=@USER_TOKEN";

        //==================================================================
        // Insert a MCS_SESSION_SERIALIZE record
        //==================================================================
        public void insertMcsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerializeDto)
        {
            logger.debug("Entering McsSessionSerializeDaoSql.insertMcsSessionSerializeDto()");

            DbCommand cmd = null;
            DbConnection conn = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_SESSION_SERIALIZE);
                // The 2 must match the two PopulateDBParameterNoCase calls that follow, since they
                // index into the array through i.
                DbParameter[] colParams = CreateDBParameter(cmd, 2);

                int i = 0;
                // The DTO is read through its getter methods, so SESSION and USER_TOKEN take
                // whatever values those return at call time.
                PopulateDBParameterNoCase(colParams[i++], "SESSION", mcsSessionSerializeDto.getSession());
                PopulateDBParameterNoCase(colParams[i++], "USER_TOKEN", mcsSessionSerializeDto.getUserToken());

                cmd.Parameters.AddRange(colParams);
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // Unlike the other failure logs in this class, this line records only the
                // exception message, not the values being inserted.
                logger.fatal("Exception in McsSessionSerializeDaoSql.insertMcsSessionSerializeDto():" + ex.Message);
                throw new DaoException("Exception in McsSessionSerializeDaoSql.insertMcsSessionSerializeDto():" + ex.Message, ex);
            }
            finally
            {
                if(cmd != null) { cmd.Dispose(); }
                if(conn != null) { conn.Close(); }
            }

            logger.debug("Exiting McsSessionSerializeDaoSql.insertMcsSessionSerializeDto()");

        } // insertMcsSessionSerializeDto()

        //==================================================================
        // Get a MCS_SESSION_SERIALIZE record
        //==================================================================
        public McsSessionSerializeDto getMcsSessionSerializeDto(string UserToken)
        {
            logger.debug("Entering McsSessionSerializeDaoSql.getMcsSessionSerializeDto()");

            // only for exceptions handling
            Dictionary<string, object> colMap = new Dictionary<string, object>();

            McsSessionSerializeDto mcsSessionSerializeDto = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            DbConnection conn = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_SESSION_SERIALIZE);
                // One placeholder, the token, matching the single @USER_TOKEN in the select
                // statement.
                DbParameter[] colParams = CreateDBParameter(cmd, 1);
                int i = 0;
                PopulateDBParameterNoCase(colParams[i++], "USER_TOKEN", UserToken);
                cmd.Parameters.AddRange(colParams);

                reader = cmd.ExecuteReader();
                // Only the first row is mapped. When the token has no row, the method returns
                // null.
                if (reader.Read())
                {
                    mcsSessionSerializeDto = rsToDto(reader);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsSessionSerializeDaoSql.getMcsSessionSerializeDto()-Data[" + StringUtil.GiveStringOfParas(colMap) + "]:" + ex.Message);
                throw new DaoException("Exception in McsSessionSerializeDaoSql.getMcsSessionSerializeDto():" + ex.Message, ex);
            }
            finally
            {
                if(cmd != null) { cmd.Dispose(); }
                if(reader != null) { reader.Close(); }
                if(conn != null) { conn.Close(); }
            }

            logger.debug("Exiting McsSessionSerializeDaoSql.getMcsSessionSerializeDto()");
            // Callers must be ready for null, which means no row exists for this token.
            return mcsSessionSerializeDto;

        } // getMcsSessionSerializeDto()

        //==================================================================
        // Delete a MCS_SESSION_SERIALIZE record
        //==================================================================
        public void deleteMcsSessionSerializeDto(string UserToken)
        {
            logger.debug("Entering McsSessionSerializeDaoSql.deleteMcsSessionSerializeDto()");

            // only for exceptions handling
            Dictionary<string, object> colMap = new Dictionary<string, object>();

            DbCommand cmd = null;
            DbConnection conn = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_SESSION_SERIALIZE);
                DbParameter[] colParams = CreateDBParameter(cmd, 1);
                int i = 0;
                // The token alone chooses which rows are deleted.
                PopulateDBParameterNoCase(colParams[i++], "USER_TOKEN", UserToken);
                cmd.Parameters.AddRange(colParams);
                // The affected count is ignored, so a token with no row completes without error.
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsSessionSerializeDaoSql.deleteMcsSessionSerializeDto()-Data[" + StringUtil.GiveStringOfParas(colMap) + "]:" + ex.Message);
                throw new DaoException("Exception in McsSessionSerializeDaoSql.deleteMcsSessionSerializeDto():" + ex.Message, ex);
            }
            finally
            {
                if(cmd != null) { cmd.Dispose(); }
                if(conn != null) { conn.Close(); }
            }

            logger.debug("Exiting McsSessionSerializeDaoSql.deleteMcsSessionSerializeDto()");

        } // deleteMcsSessionSerializeDto()

        //==================================================================
        // Convert from ResultSet to Dto object
        //==================================================================
        private McsSessionSerializeDto rsToDto(DbDataReader dr)
        {
            McsSessionSerializeDto dto = null;
            // A null reader gives a null DTO. The only caller passes a reader already positioned
            // on a row.
            if(dr != null)
            {
                dto = new McsSessionSerializeDto();
                // Both columns are read as strings and stored through the DTO's setter methods.
                dto.setSession(getStringValue(dr, "SESSION"));
                dto.setUserToken(getStringValue(dr, "USER_TOKEN"));
            }
            return dto;

        } // rsToDto()
    
    } // class
} // namespace
