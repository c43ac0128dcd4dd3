/*
 * Returns the newest thought text from the MCS_TODAYS_THOUGHTS table, using an injected IDao to
 * open the connection and build the command. GetTodaysThought runs one query for the row with the
 * highest DAY_ID and reads THOUGHT_TXT from the first row returned. It returns an empty string
 * when there is no row or the text is null. Failures are logged and rethrown, and the reader,
 * command and connection are closed on every path.
 */
using System;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Reads the message of the day from MCS_TODAYS_THOUGHTS.
    /// </summary>
    public class McsTodaysThoughtsDaoSql : BasicDao, McsTodaysThoughtsDao
    {
        /// <summary>
        /// Marks the instance initialized only after the IDao and logger are set.
        /// </summary>
        public McsTodaysThoughtsDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(McsTodaysThoughtsDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// When the table is empty, MAX(DAY_ID) is NULL and no row matches, so the method returns
        /// an empty string.
        /// </summary>
        private static string GET_TODAYS_THOUGHT = " SELECT DAY_ID,                                 \r\n" +
                                                   "                        LAST_UPD_TS,                              \r\n" +
                                                   "                        LAST_UPD_USERID,                          \r\n" +
                                                   "                        THOUGHT_TXT                               \r\n" +
                                                   "                 FROM " + SCHEMA_TRANS + ".MCS_TODAYS_THOUGHTS          \r\n" +
                                                   "                 WHERE DAY_ID =                                   \r\n" +
                                                   "                       (SELECT MAX(DAY_ID)                        \r\n" +
                                                   "                 FROM " + SCHEMA_TRANS + ".MCS_TODAYS_THOUGHTS)";

        public String GetTodaysThought()
        {

            logger.debug("Entering in McsTodaysThoughtsDaoSql.GetTodaysThought()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            // This stays the result when the query returns no row.
            String message = "";
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_TODAYS_THOUGHT);
                dr = command.ExecuteReader();
                // Only the first row is read, so if several rows share the top DAY_ID, the rest
                // are ignored.
                if (dr.Read())
                {
                    message = dr["THOUGHT_TXT"] == System.DBNull.Value ? string.Empty : Convert.ToString(dr["THOUGHT_TXT"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsTodaysThoughtsDaoSql.GetTodaysThought()-" + ex.Message, ex);
                // The caller gets a plain Exception with the original exception kept as its inner
                // exception.
                throw new Exception("Exception in McsTodaysThoughtsDaoSql.GetTodaysThought()-" + ex.Message, ex);
            }
            finally
            {
                // Each object is checked for null because an earlier step may have failed before
                // it was assigned.
                if (dr != null) dr.Close();
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }

            logger.debug("Ending in McsTodaysThoughtsDaoSql.GetTodaysThought()");
            return message;
        }


    }
}
