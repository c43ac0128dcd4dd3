/*
 * Runs a parameterized SQL query and collects the result set column by column into a
 * caller-supplied dictionary keyed by column name, each list holding that column's values in row
 * order. The connection and command come from the inherited helpers, and each entry of the
 * parameter dictionary becomes one bound parameter. Database errors are logged and rethrown as
 * DaoException, and the reader, command and connection are released in the finally block either
 * way.
 */
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    public class FreeFromDaoSql : BasicDaoSql, FreeFromDao
    {
        private AppLogger logger = new AppLogger(typeof(FreeFromDaoSql));
        /// <summary>
        /// The passed-in result is filled in place and also returned, so reusing one dictionary
        /// across calls appends rows to existing lists; fieldLabelsToBeFetchedFromSQL is only used
        /// in the error log.
        /// </summary>
        public Dictionary<string, List<object>> fetchNonFreeFormFieldValues
            (string sql, List<string> fieldLabelsToBeFetchedFromSQL, Dictionary<string, object> fieldLabelsParameter, Dictionary<string, List<object>> result)
        {
            logger.debug("Entering FreeFromDaoDb2sp.fetchNonFreeFormFieldValues()");
            Dictionary<string, object> debugMap = new Dictionary<string, object>();
            debugMap.Add("sql", sql);
            debugMap.Add("fieldLabelsToBeFetchedFromSQL", fieldLabelsToBeFetchedFromSQL);
            DbConnection conn = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            try
            {
                conn = getDatabaseConnection();
                dbCommand = CreateDBCommand(conn, sql);
                // The array is sized to the dictionary's count, and i pairs slots with entries in
                // enumeration order, each key serving as the parameter name.
                DbParameter[] sqlCommandParameters = CreateDBParameter(dbCommand, fieldLabelsParameter.Count);
                int i = 0;
                foreach (KeyValuePair<string, object> pair in fieldLabelsParameter)
                {
                    PopulateDBParameter(sqlCommandParameters[i++], (string)pair.Key, pair.Value);
                }
                dbCommand.Parameters.AddRange(sqlCommandParameters);
                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    for (int i1 = 0; i1 < dataReader.FieldCount; i1++)
                    {
                        string columnName = dataReader.GetName(i1);
                        // With 3 rows each column's list ends with 3 entries; two columns sharing
                        // a name share one list, which then gets 6.
                        if (!result.ContainsKey(columnName))
                        {
                            result.Add(columnName, new List<object>());
                        }
                        // DBNull is turned into a plain null so callers can test for null rather
                        // than DBNull.Value; the value is looked up by position, so with duplicate
                        // column names each entry gets its own column's value.
                        result[columnName].Add(dataReader[i1] == DBNull.Value ? null : dataReader[i1]);
                    }
                }
            }
            catch (DbException e)
            {
                // Only DbException is logged and wrapped; other exceptions propagate as they are,
                // though the finally block still runs.
                logger.fatal("Exception in FreeFromDaoDb2sp.fetchNonFreeFormFieldValues()-Data[" + StringUtil.GiveStringOfParas(debugMap) + "," + StringUtil.GiveStringOfParas(fieldLabelsParameter) + "]" + e.Message, e);
                throw new DaoException("Exception in FreeFromDaoDb2sp.fetchNonFreeFormFieldValues():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting FreeFromDaoDb2sp.fetchNonFreeFormFieldValues()");
            return result;
        }
    }
}
