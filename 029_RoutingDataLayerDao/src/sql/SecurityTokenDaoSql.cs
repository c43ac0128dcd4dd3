/*
 * Stores and reads security token rows in the MCS_SECURITY_TOKEN table with parameterized SQL, and
 * obtains new token strings from the database. Each public method opens its own connection through
 * BasicDaoSql, builds and runs one command, and in a finally block closes the reader, disposes the
 * command and closes the connection, so nothing stays open between calls. A token comes from
 * generateToken, is written by insertSecurityTokenDto, is read back by getSecurityTokenDto with
 * the same user and token id, and has its status changed by updateSecurityTokenDto. Failures are
 * logged as fatal and rethrown as a plain Exception wrapping the original.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto;
using GenUtil.Util;
using RoutingDataLayer.Dao;

namespace RoutingDataLayer.Dao.sql
{
    public class SecurityTokenDaoSql : BasicDaoSql, SecurityTokenDao
    {
        /// <summary>
        /// One logger per instance; each public method logs entry and exit at debug level, but the
        /// exit line is reached only on success, since every catch block rethrows.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(SecurityTokenDaoSql));

        public SecurityTokenDaoSql()
        {
        }
        /// <summary>
        /// Inserts one row built from the DTO. A null DTO fails on the first property read inside
        /// the try, so it is logged with an empty user id and rethrown wrapped, like any database
        /// error.
        /// </summary>
        public void insertSecurityTokenDto(SecurityTokenDto securityTokenDto)
        {
            logger.debug("Entering SecurityTokenDaoDb2sp.insertSecurityTokenDto()");

            DbConnection con = null;
            DbCommand cmd = null;

            try
            {
                string strsql = SQL_INSERT_INTO_SECURITY_TOKEN;
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, strsql);
                // Five parameters, one per inserted column; each name given below must match an @
                // placeholder in SQL_INSERT_INTO_SECURITY_TOKEN.
                DbParameter[] dbParameters = CreateDBParameter(cmd, 5);

                PopulateDBParameter(dbParameters[0], "TOKEN_ID_IN", securityTokenDto.TokenId);
                PopulateDBParameter(dbParameters[1], "USER_ID_IN", securityTokenDto.UserId);
                PopulateDBParameter(dbParameters[2], "TOKEN_STAT_IND_IN", securityTokenDto.StatusInd);
                PopulateDBParameter(dbParameters[3], "LAST_UPD_TS_IN", securityTokenDto.LastUpdTs);
                PopulateDBParameter(dbParameters[4], "LAST_UPD_USER_ID_IN", securityTokenDto.LastUpdUserId);

                cmd.Parameters.AddRange(dbParameters);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SecurityTokenDaoDb2sp.insertSecurityTokenDto()-Data[UserId=" + (securityTokenDto != null ? securityTokenDto.UserId : "") + "]" + e.Message, e);
                throw new Exception("Exception in SecurityTokenDaoDb2sp.insertSecurityTokenDto()" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure alike; the command is disposed before its
                // connection is closed.
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting from SecurityTokenDaoDb2sp.insertSecurityTokenDto()");
        }

        /// <summary>
        /// Returns the row matching both user id and token id. When no row matches, the empty DTO
        /// created up front is returned, so callers get a default object rather than null and must
        /// check its fields. If several rows match, only the first is read.
        /// </summary>
        public SecurityTokenDto getSecurityTokenDto(String userId, String tokenId)
        {
            logger.debug("Entering SecurityTokenDaoDb2sp.getSecurityTokenDto()");

            Dictionary<String, Object> paramInfo = new Dictionary<String, Object>();
            // Only the user id goes into the logged data on failure; the token id is not logged.
            paramInfo.Add("userId", userId);

            DbCommand cmd = null;
            DbConnection con = null;
            DbDataReader rs = null;
            SecurityTokenDto securityTokenDto = new SecurityTokenDto();

            try
            {
                string strsql = SQL_GET_SECURITY_TOKEN;
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, strsql);
                DbParameter[] dbParameters = CreateDBParameter(cmd, 2);

                PopulateDBParameter(dbParameters[0], "TOKEN_ID_IN", tokenId);
                PopulateDBParameter(dbParameters[1], "USER_ID_IN", userId);

                cmd.Parameters.AddRange(dbParameters);

                rs = cmd.ExecuteReader();

                // Read moves the reader onto the first row before rsToDto maps it; rsToDto itself
                // never advances the reader.
                if (rs.Read())
                {
                    securityTokenDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SecurityTokenDaoDb2sp.getSecurityTokenDto()-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new Exception("Exception in SecurityTokenDaoDb2sp.getSecurityTokenDto()" + e.Message, e);
            }
            finally
            {
                // The reader is closed first, then the command is disposed, then the connection is
                // closed.
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting from SecurityTokenDaoDb2sp.getSecurityTokenDto()");
            return securityTokenDto;
        }

        /// <summary>
        /// Changes the status, timestamp and last-update user of the row picked by token id and
        /// user id. Those two DTO fields select the row and are not themselves changed. The
        /// affected-row count from ExecuteNonQuery is not checked, so an update that matches no row
        /// returns normally.
        /// </summary>
        public void updateSecurityTokenDto(SecurityTokenDto securityTokenDto)
        {
            logger.debug("Entering SecurityTokenDaoDb2sp.updateSecurityTokenDto()");

            DbCommand cmd = null;
            DbConnection con = null;

            try
            {
                string strsql = SQL_UPDATE_SECURITY_TOKEN;
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, strsql);

                DbParameter[] dbParameters = CreateDBParameter(cmd, 5);

                PopulateDBParameter(dbParameters[0], "TOKEN_ID_IN", securityTokenDto.TokenId);
                PopulateDBParameter(dbParameters[1], "USER_ID_IN", securityTokenDto.UserId);
                PopulateDBParameter(dbParameters[2], "TOKEN_STAT_IND_IN", securityTokenDto.StatusInd);
                PopulateDBParameter(dbParameters[3], "LAST_UPD_TS_IN", securityTokenDto.LastUpdTs);
                // This name differs from the insert's last-user parameter because it matches the
                // @LAST_UPD_USERID_IN placeholder in SQL_UPDATE_SECURITY_TOKEN.
                PopulateDBParameter(dbParameters[4], "LAST_UPD_USERID_IN", securityTokenDto.LastUpdUserId);

                cmd.Parameters.AddRange(dbParameters);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SecurityTokenDaoDb2sp.updateSecurityTokenDto()-Data[UserId=" + (securityTokenDto != null ? securityTokenDto.UserId : "") + "]" + e.Message, e);
                throw new Exception("Exception in SecurityTokenDaoDb2sp.updateSecurityTokenDto()" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }

            logger.debug("Exiting from SecurityTokenDaoDb2sp.updateSecurityTokenDto()");
        }

        /// <summary>
        /// Maps the current row onto a new DTO by column name, so the caller must already have
        /// called Read. With a null reader it returns a DTO with default fields. The column names
        /// come from the SELECT * in SQL_GET_SECURITY_TOKEN.
        /// </summary>
        public SecurityTokenDto rsToDto(DbDataReader rs)
        {
            SecurityTokenDto securityTokenDto = new SecurityTokenDto();
            if (rs != null)
            {
                securityTokenDto.setTokenId(getStringValue(rs, "TOKEN_ID"));
                securityTokenDto.setUserId(getStringValue(rs, "USER_ID"));
                securityTokenDto.setStatusInd(getStringValue(rs, "TOKEN_STAT_IND"));
                securityTokenDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                securityTokenDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
            }
            return securityTokenDto;
        }

        /// <summary>
        /// Asks the database for a new token value and returns it as a string. Nothing is written
        /// to MCS_SECURITY_TOKEN here, so a caller stores the value with insertSecurityTokenDto.
        /// Returns an empty string if the query yields no row.
        /// </summary>
        public string generateToken()
        {
            logger.debug("Entering SecurityTokenDaoDb2sp.generateToken()");

            DbCommand cmd = null;
            DbConnection con = null;
            DbDataReader rs = null;
            String tokenId = "";

            try
            {

                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_GENERATE_TOKEN);
                // SQL_GENERATE_TOKEN calls SQL Server's NEWID(), which yields a new GUID on each
                // call, so the value read from TOKEN is that GUID in text form.
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    tokenId = rs["TOKEN"].ToString();
                }
            }
            catch (DbException e)
            {
                logger.fatal("DaoExcpetion in SecurityTokenDaoDb2sp.generateToken()" + e.Message, e);
                throw new Exception("DaoException in SecurityTokenDaoDb2sp.generateToken()" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SecurityTokenDaoDb2sp.generateToken()" + e.Message, e);
                throw new Exception("Excpetion in SecurityTokenDaoDb2sp.generateToken()" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();

            }
            logger.debug("Exiting from SecurityTokenDaoDb2sp.generateToken()");
            return tokenId;
        }

        //SQL
        private static string SQL_INSERT_INTO_SECURITY_TOKEN = "INSERT INTO MCS_SECURITY_TOKEN \r\n                (TOKEN_ID,\r\n                USER_ID,\r\n                TOKEN_STAT_IND,\r\n                LAST_UPD_TS,\r\n                LAST_UPD_USERID) \r\n                VALUES(@TOKEN_ID_IN,\r\n                       @USER_ID_IN,\r\n                       @TOKEN_STAT_IND_IN,\r\n                       @LAST_UPD_TS_IN,\r\n                       @LAST_UPD_USER_ID_IN)";
        /// <summary>
        /// SELECT * supplies every column that rsToDto reads by name, and the match requires both
        /// TOKEN_ID and USER_ID.
        /// </summary>
        private static string SQL_GET_SECURITY_TOKEN = "SELECT * FROM MCS_SECURITY_TOKEN\r\n             WHERE TOKEN_ID = @TOKEN_ID_IN\r\n             AND USER_ID = @USER_ID_IN";
        private static string SQL_UPDATE_SECURITY_TOKEN = "UPDATE MCS_SECURITY_TOKEN\r\n            SET TOKEN_STAT_IND = @TOKEN_STAT_IND_IN,\r\n            LAST_UPD_TS = @LAST_UPD_TS_IN,\r\n            LAST_UPD_USERID = @LAST_UPD_USERID_IN    \r\n            WHERE TOKEN_ID = @TOKEN_ID_IN    \r\n            AND USER_ID = @USER_ID_IN";
        /// <summary>
        /// Reads no table; it returns one row with a single column named TOKEN.
        /// </summary>
        private static string SQL_GENERATE_TOKEN = "SELECT NEWID() as TOKEN";
    }
}
