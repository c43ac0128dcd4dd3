/*
 * Writes security token rows and produces new token strings through SQL Server. Both methods open
 * their own connection through the base class helpers, build a command from a fixed SQL text and
 * run it. Each method disposes its command and closes its connection in a finally block, whether
 * the call succeeds or fails. Failures are logged as fatal and rethrown as System.Exception, with
 * the original kept as the inner exception. The class keeps no state beyond its logger, so the two
 * methods can be called in any order.
 */
using System;
using System.Data.Common;
using GenUtil.Dto;
using GenUtil.Util;

namespace GenDataLayer.Dao.Sql
{
    public class SecurityTokenDaoSql : BasicDaoSql, SecurityTokenDao
    {
        private AppLogger logger = new AppLogger(typeof(SecurityTokenDaoSql));

        /// <summary>
        /// Each @ placeholder corresponds to one of the six parameters filled in
        /// insertSecurityTokenDto, so a column added here needs a matching parameter there as well.
        /// </summary>
        private static String SQL_INSERT_INTO_SECURITY_TOKEN = "INSERT INTO coo.MCS_SECURITY_TOKEN \r\n                (TOKEN_ID,\r\n                USER_ID,\r\n                TOKEN_STAT_IND,\r\n                LAST_UPD_TS,\r\n                LAST_UPD_USERID,\r\n                OFFICE_ID) \r\n                VALUES(@TOKEN_ID_IN,\r\n                       @USER_ID_IN,\r\n                       @TOKEN_STAT_IND_IN,\r\n                       @LAST_UPD_TS_IN,\r\n                       @LAST_UPD_USER_ID_IN,\r\n                       @OFFICE_ID)";

        /// <summary>
        /// NEWID() makes the database produce a fresh uniqueidentifier, which comes back as one row
        /// with one column named TOKEN.
        /// </summary>
        private static String SQL_GENERATE_TOKEN = "SELECT NEWID() as TOKEN";

        public SecurityTokenDaoSql() : base()
        {
        }

        /// <summary>
        /// Inserts one token row with every column taken from the DTO, including the timestamp and
        /// the update user, so the caller must fill all of them. Success means ExecuteNonQuery
        /// completed, and any failure reaches the caller as an exception.
        /// </summary>
        public void insertSecurityTokenDto(SecurityTokenDto securityTokenDto)
        {
            logger.debug("Entering SecurityTokenDaoDb2sp.insertSecurityTokenDto()");
            DbConnection returnConn = null;
            DbCommand dbCommand = null;
            try
            {
                String strQuery = SQL_INSERT_INTO_SECURITY_TOKEN;
                returnConn = getDatabaseConnection();
                dbCommand = CreateDBCommand(returnConn, strQuery);

                // Positions 0 to 5 follow the column order of the INSERT, and the array size must
                // stay equal to the number of placeholders.
                DbParameter[] dbParam = CreateDBParameter(dbCommand, 6);
                PopulateDBParameter(dbParam[0], "TOKEN_ID_IN", securityTokenDto.TokenId);
                PopulateDBParameter(dbParam[1], "USER_ID_IN", securityTokenDto.UserId);
                PopulateDBParameter(dbParam[2], "TOKEN_STAT_IND_IN", securityTokenDto.StatusInd);
                PopulateDBParameter(dbParam[3], "LAST_UPD_TS_IN", securityTokenDto.LastUpdTs);
                PopulateDBParameter(dbParam[4], "LAST_UPD_USER_ID_IN", securityTokenDto.LastUpdUserId);
                PopulateDBParameter(dbParam[5], "OFFICE_ID", securityTokenDto.OfficeId);

                dbCommand.Parameters.AddRange(dbParam);

                dbCommand.ExecuteNonQuery();

            }
            catch (Exception exp)
            {
                // Catching Exception wraps database errors and parameter errors alike, and the
                // original stays the inner exception so callers can still inspect it.
                logger.fatal("Exception in SecurityTokenDaoDb2sp.insertSecurityTokenDto()" + exp.Message, exp);
                throw new System.Exception("Exception in SecurityTokenDaoDb2sp.insertSecurityTokenDto()" + exp.Message, exp);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (returnConn != null)
                {
                    returnConn.Close();
                }
            }
            logger.debug("Exiting from SecurityTokenDaoDb2sp.insertSecurityTokenDto()");
        }

        /// <summary>
        /// Returns the TOKEN column as text, in the string form that ToString gives the
        /// uniqueidentifier value. If no row comes back, the result stays an empty string.
        /// </summary>
        public String generateToken()
        {
            logger.debug("Entering SecurityTokenDaoSql.generateToken()");
            DbCommand dbCommand = null;
            DbConnection returnConn = null;
            DbDataReader dataReader = null;
            String strToken = "";
            try
            {
                returnConn = getDatabaseConnection();
                dbCommand = CreateDBCommand(returnConn, SQL_GENERATE_TOKEN);

                dataReader = dbCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    strToken = dataReader["TOKEN"].ToString();
                }
            }
            catch (DbException dbe)
            {
                // Database errors are caught first only to get their own log text. Both branches
                // rethrow as System.Exception.
                logger.fatal("DaoExcpetion in SecurityTokenDaoSql.generateToken()" + dbe.Message, dbe);
                throw new System.Exception("DaoException in SecurityTokenDaoSql.generateToken()" + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SecurityTokenDaoSql.generateToken()" + e.Message, e);
                throw new System.Exception("Excpetion in SecurityTokenDaoSql.generateToken()" + e.Message, e);
            }
            finally
            {
                if (dataReader != null)
                {
                    // The reader is closed before the command and connection it reads through are
                    // released.
                    dataReader.Close();
                }
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (returnConn != null)
                {
                    returnConn.Close();
                }
            }
            logger.debug("Exiting from SecurityTokenDaoSql.generateToken()");
            return strToken;
        }
    }
}
