/*
 * Answers two yes/no questions from the function tables: whether a function URL exists at all, and
 * whether a given user holds a role mapped to that URL. Each method runs a COUNT query over its
 * own connection, reads the single count row and turns it into a bool with a greater-than-zero
 * test. Errors of any type are logged and rethrown wrapped in a plain Exception with the original
 * as inner exception. The finally block releases the command, reader and connection on every path.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao.Sql;
using System.Data.Common;
using GenUtil.Util;

namespace GenDataLayer.Dao.Sql
{
    public class MvRoleFunctionDaoSql : BasicDaoSql, MvRoleFunctionDao
    {
        private static AppLogger logger = new AppLogger(typeof(MvRoleFunctionDaoSql));

        /* The query for isFunctionAssignedToUser*/
        private static String SQL_IS_FUNCTION_ASSIGNED_TO_USER = "  SELECT Count(1) AS TOTAL_COUNT\r\n" +
                                                                    "                                                                    FROM   dbo.MV_USER_ROLE USER_ROLE,\r\n" +
                                                                    "                                                                           dbo.MV_ROLE_FUNCTION ROLE_FUNCTION,\r\n" +
                                                                    "                                                                           dbo.CD_FUNCTION FUNC\r\n" +
                                                                    "                                                                    WHERE  USER_ROLE.ROLE_ID = ROLE_FUNCTION.ROLE_ID\r\n" +
                                                                    "                                                                            AND FUNC.FUNCTION_ID = ROLE_FUNCTION.FUNCTION_ID\r\n" +
                                                                    "                                                                            AND FUNC.FUNCTION_URL = @FUNCTION_URL\r\n" +
                                                                    "                                                                            AND USER_ROLE.USER_ID = @USER_ID";
        /// <summary>
        /// Counts the rows where the user's roles join to a function with exactly this URL, and
        /// returns true for any count above zero. The join can produce several rows. For example, a
        /// user holding two roles that both map to the function gives a count of 2, which still
        /// returns true, while no matching role gives 0 and false.
        /// </summary>
        public bool isFunctionAssignedToUser(String userId, String functionUrl)
        {

            logger.debug("Entering MvRoleFunctionDaoSql().isFunctionAssignedToUser()");

            var result = false;

            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader resultSet = null;

            try
            {

                connection = getDatabaseConnection();
                statement = CreateDBCommand(connection, SQL_IS_FUNCTION_ASSIGNED_TO_USER);
                // Two entries, one per placeholder. They are filled in a different order from the
                // one in which the placeholders appear in the SQL text, and each entry carries its
                // placeholder's name.
                DbParameter[] parms = CreateDBParameter(statement, 2);

                int i = 0;
                PopulateDBParameter(parms[i++], "USER_ID", userId);
                // The URL is compared with =, so it must equal the stored FUNCTION_URL exactly for
                // any row to count.
                PopulateDBParameter(parms[i++], "FUNCTION_URL", functionUrl);

                statement.Parameters.AddRange(parms);

                resultSet = statement.ExecuteReader();
                // COUNT without GROUP BY returns exactly one row, so this loop body runs once, and
                // result stays false only when the count is 0.
                while (resultSet.Read())
                {

                    result = getIntValue(resultSet, "TOTAL_COUNT") > 0;

                }
            }
            catch (Exception e)
            {

                logger.fatal("Exception in MvRoleFunctionDaoSql().isFunctionAssignedToUser():" + e);
                throw new Exception("Exception in MvRoleFunctionDaoSql().isFunctionAssignedToUser():" + e.Message, e);
            }
            finally
            {
                if (statement != null)
                {
                    statement.Dispose();
                }

                if (resultSet != null)
                {
                    resultSet.Close();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvRoleFunctionDaoSql().isFunctionAssignedToUser()");
            return result;
        }

        /* The query for isFunctionUrlPresent*/
        private static String SQL_IS_FUNCTION_URL_PRESENT = "  SELECT Count(1) AS TOTAL_COUNT\r\n" +
                                                                    "                                                                    FROM  dbo.CD_FUNCTION FUNC\r\n" +
                                                                    "                                                                    WHERE FUNC.FUNCTION_URL = @FUNCTION_URL";
        /// <summary>
        /// Returns true when at least one function row has this exact URL, however many roles
        /// reference it. Unlike isFunctionAssignedToUser, it does not look at users or roles.
        /// </summary>
        public bool isFunctionUrlPresent(String functionUrl)
        {

            logger.debug("Entering MvRoleFunctionDaoSql().isFunctionUrlPresent()");

            var result = false;

            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader resultSet = null;

            try
            {

                connection = getDatabaseConnection();
                statement = CreateDBCommand(connection, SQL_IS_FUNCTION_URL_PRESENT);
                DbParameter[] parms = CreateDBParameter(statement, 1);

                int i = 0;
                PopulateDBParameter(parms[i++], "FUNCTION_URL", functionUrl);
                statement.Parameters.AddRange(parms);

                resultSet = statement.ExecuteReader();
                while (resultSet.Read())
                {

                    // Same single-row count as above: a URL stored twice gives 2 and true, and an
                    // unknown URL gives 0 and false.
                    result = getIntValue(resultSet, "TOTAL_COUNT") > 0;

                }
            }
            catch (Exception e)
            {

                logger.fatal("Exception in MvRoleFunctionDaoSql().isFunctionUrlPresent():" + e);
                throw new Exception("Exception in MvRoleFunctionDaoSql().isFunctionUrlPresent():" + e.Message, e);
            }
            finally
            {
                if (statement != null)
                {
                    statement.Dispose();
                }

                if (resultSet != null)
                {
                    resultSet.Close();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvRoleFunctionDaoSql().isFunctionUrlPresent()");
            return result;
        }
    }
}
