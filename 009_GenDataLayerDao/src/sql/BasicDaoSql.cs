/*
 * Shared base for the SQL DAO classes. It turns the configured provider name and connection string
 * into open or closed connections and builds text commands and parameters. Parameter names are
 * prefixed to suit the provider, and each value is normalized: strings are uppercased, and null or
 * DateTime.MinValue becomes DBNull. Reader helpers do the reverse, turning DBNull into 0, an empty
 * string, DateTime.MinValue or null. Other helpers build literal IN lists and wrap a query for a
 * row count or a ROW_NUMBER page, dropping a trailing ORDER BY first.
 */
using GenUtil.Dto;
using GenUtil.Util;
using System;
using System.Data.Common;
using System.Text;

namespace GenDataLayer.Dao.Sql
{
    public class BasicDaoSql
    {
        public const string SCHEMA = "dbo";
        public const string OOSCHEMA = "coo";
        public static string RULESCHEMA = "RULE";

        private static AppLogger logger = new AppLogger(typeof(BasicDaoSql));

        /// <summary>
        /// Read once from UtilSettings when the type is first used; getDatabaseConnection and
        /// getParameterString both depend on it.
        /// </summary>
        public static string ProviderName = UtilSettings.EntAuthDatabase.ProviderName;
        /// <summary>
        /// An instance field initializer, so each DAO object reads the connection string from
        /// UtilSettings when it is constructed.
        /// </summary>
        private String ConnectionString = UtilSettings.EntAuthDatabase.ConnectionString;

        protected string getProviderName()
        {
            return ProviderName;
        }

        /// <summary>
        /// Returns an already opened connection; the caller owns it and must close it, as the DAO
        /// methods do in their finally blocks.
        /// </summary>
        protected DbConnection getDatabaseConnection()
        {
            logger.debug("Entering in BasicDaoDb2sp.getDatabaseConnection");
            DbConnection conn = DbProviderFactories.GetFactory(ProviderName).CreateConnection();
            conn.ConnectionString = ConnectionString;
            conn.Open();
            logger.debug("Ending of BasicDaoDb2sp.getDatabaseConnection");
            return conn;
        }

        /// <summary>
        /// The same as getDatabaseConnection but without Open(), for callers that open the
        /// connection themselves.
        /// </summary>
        protected DbConnection getClosedDatabaseConnection()
        {
            logger.debug("Entering in BasicDaoDb2sp.getClosedDatabaseConnection");
            DbConnection conn = DbProviderFactories.GetFactory(ProviderName).CreateConnection();
            conn.ConnectionString = ConnectionString;
            logger.debug("Ending of BasicDaoDb2sp.getClosedDatabaseConnection");
            return conn;
        }


        protected string getParameterString(String para)
        {
            string parameterString = "";
            switch (ProviderName)
            {
                case "System.Data.SqlClient":
                    {
                        parameterString = "@" + para;
                        break;
                    }
                case "System.Data.OleDb":
                    {
                        parameterString = "?";
                        break;
                    }
            }
            return parameterString;
        }

        protected DbCommand CreateDBCommand(DbConnection con, string sqlQuery)
        {
            DbCommand pstmt = con.CreateCommand();
            pstmt.CommandTimeout = 1200; //time out to 20 minutes
            pstmt.CommandText = sqlQuery;
            pstmt.CommandType = System.Data.CommandType.Text;
            return pstmt;
        }

        /// <summary>
        /// Creates paramNo unnamed parameters on the command without adding them to it; callers
        /// fill them with PopulateDBParameter and then add the array to the command's Parameters.
        /// </summary>
        protected DbParameter[] CreateDBParameter(DbCommand cStmt, int paramNo)
        {
            DbParameter[] para = new DbParameter[paramNo];
            for (int index = 0; index < paramNo; index++)
            {
                para[index] = cStmt.CreateParameter();
            }
            return para;
        }

        /// <summary>
        /// The field name is trimmed before the provider prefix is added. DateTime.MinValue is
        /// stored as DBNull through getProperDate. Strings are uppercased and typed AnsiString.
        /// null becomes DBNull. Any other type, such as int or long, is passed as is.
        /// </summary>
        protected void PopulateDBParameter(DbParameter para, String fieldName, Object value)
        {
            para.ParameterName = getParameterString(fieldName.Trim());

            Object val = value;

            if (value is DateTime)
            {
                DateTime dt = (DateTime)value;
                val = getProperDate(dt);
            }
            else if (value is String)
            {
                val = Convert.ToString(value).ToUpper();
                para.DbType = System.Data.DbType.AnsiString;
            }
            else if (value == null)
            {
                val = DBNull.Value;
            }

            para.Value = val;
        }

        /// <summary>
        /// Same as PopulateDBParameter for strings, but keeps the original case. A null value
        /// becomes DBNull and leaves DbType unset.
        /// </summary>
        protected void PopulateDBParameterNoCase(DbParameter para, String fieldName, String value)
        {
            para.ParameterName = getParameterString(fieldName.Trim());

            Object val = value;

            if (value == null)
            {
                val = DBNull.Value;
            }
            else
            {
                val = value;
            }

            if (value != null)
            {
                para.DbType = System.Data.DbType.AnsiString;
            }

            para.Value = val;
        }

        /// <summary>
        /// method to add Array to Query
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="values"></param>
        /// <param name="withIn"></param>
        /// <returns></returns>
        protected string addQueryArray(String fieldName, String[] values, bool withIn)
        {
            string query = "";

            if (values != null)
            {
                for (int count = 0; count < values.Length; count++)
                {
                    if (count == 0)
                    {
                        if (withIn)
                        {
                            query += " " + fieldName + " in (";
                        }
                        else
                        {
                            query += " " + fieldName + " not in (";
                        }
                    }
                    query += "'" + (values[count] ?? "").Replace("'", "''") + "'";

                    if (count == (values.Length - 1))
                    {
                        query += ")";
                    }
                    else
                    {
                        query += ",";
                    }
                }
            }
            return query;
        }

        /// <summary>
        /// method to add Array to Query
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="values"></param>
        /// <param name="withIn"></param>
        /// <returns></returns>
        protected string addQueryArray(String fieldName, int[] values, bool withIn)
        {
            string query = "";

            for (int count = 0; count < values.Length; count++)
            {
                if (count == 0)
                {
                    if (withIn)
                    {
                        query += " " + fieldName + " in (";
                    }
                    else
                    {
                        query += " " + fieldName + " not in (";
                    }
                }
                query += values[count].ToString();

                if (count == (values.Length - 1))
                {
                    query += ")";
                }
                else
                {
                    query += ",";
                }
            }
            return query;
        }

        /// <summary>
        /// The inverse of getDateTimeValue: DateTime.MinValue, which that method returns for NULL,
        /// is written back as DBNull.
        /// </summary>
        protected Object getProperDate(DateTime para)
        {
            if (para != DateTime.MinValue)
            {
                return para;
            }
            return DBNull.Value;
        }

        /// <summary>
        /// In this and the following readers the field name is trimmed and looked up by name, so a
        /// column missing from the result set throws; DBNull gives the type's default shown at the
        /// end of each method.
        /// </summary>
        protected int getIntValue(DbDataReader rs, String fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
            {
                return Convert.ToInt32((rs[fieldName.Trim()]));
            }
            return 0;
        }

        protected decimal getDecimalValue(DbDataReader rs, String fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
            {
                return Convert.ToDecimal((rs[fieldName.Trim()]));
            }
            return 0;
        }


        protected short getShortValue(DbDataReader rs, String fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
            {
                return Convert.ToInt16((rs[fieldName.Trim()]));
            }
            return 0;
        }

        protected double getDoubleValue(DbDataReader rs, String fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
            {
                return Convert.ToDouble((rs[fieldName.Trim()]));
            }
            return 0;
        }

        protected String getStringValue(DbDataReader rs, String fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
            {
                return Convert.ToString(rs[fieldName.Trim()]).Trim();
            }
            return "";
        }

        protected int? getIntNullableValue(DbDataReader rs, String fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
            {
                int? i = Convert.ToInt32((rs[fieldName.Trim()]));
                return i;
            }
            return null;
        }

        protected DateTime getDateTimeValue(DbDataReader rs, String fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
            {
                return Convert.ToDateTime(rs[fieldName.Trim()]);
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Casts the value straight to TimeSpan, so the column must come back as a TimeSpan; NULL
        /// gives TimeSpan.MinValue.
        /// </summary>
        protected TimeSpan getTimeStampValue(DbDataReader rs, String fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
            {
                return (TimeSpan)rs[fieldName.Trim()];
            }
            return TimeSpan.MinValue;
        }

        protected long getLongValue(DbDataReader rs, String fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
            {
                return Convert.ToInt64(rs[fieldName.Trim()]);
            }
            return 0;
        }

        protected Object getObjectValue(DbDataReader rs, String fieldName)
        {
            return rs[fieldName.Trim()];
        }

        /// <summary>
        /// method to add Array to Query
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        protected string addQueryArray(String fieldName, String[] values)
        {
            string query = "";

            for (int count = 0; count < values.Length; count++)
            {
                if (count == 0)
                {
                    query += " " + fieldName + " in (";
                }
                query += "'" + (values[count] ?? "").Replace("'", "''") + "'";

                if (count == (values.Length - 1))
                {
                    query += ")";
                }
                else
                {
                    query += ",";
                }
            }
            return query;
        }


        /// <summary>
        /// Adds the parameters to the command one by one.
        /// </summary>
        /// <param name="pstmt"></param>
        /// <param name="para"></param>

        public void AddRange(DbCommand pstmt, DbParameter[] para)
        {
            for (int j = 0; j < para.Length; j++)
            {
                pstmt.Parameters.Add(para[j]);
            }
        }

        /// <summary>
        /// pos must be at least 0; both callers check IndexOf(...) &gt; 0 before calling. The scan
        /// from the last ORDER BY keeps a bracket depth that ignores brackets inside quotes. If
        /// depth drops below zero before the final character, the ORDER BY sits inside a subquery
        /// and the query is returned unchanged. "select a from t order by a" ends at depth 0 and is
        /// cut to "select a from t ". "select * from (select a from t order by a)" ends at -1 on
        /// its last character, so it is cut and gets ")" put back.
        /// </summary>
        private static string removeTrailingOrderBy(string query)
        {
            int pos = query.ToUpper().LastIndexOf("ORDER BY");
            int depth = 0;
            bool inQuote = false;
            for (int i = pos; i < query.Length; i++)
            {
                char c = query[i];
                if (c == '\'') inQuote = !inQuote;
                else if (!inQuote && c == '(') depth++;
                else if (!inQuote && c == ')') depth--;
                if (depth < 0 && i < query.Length - 1)
                    return query;
            }
            if (depth == 0)
                return query.Substring(0, pos);
            if (depth == -1)
                return query.Substring(0, pos) + ")";
            return query;
        }

        protected int givePagedCount(DbConnection con, DbParameter[] para, string query)
        {
            int results = 0;
            DbDataReader rs = null;
            //Remove the order by clause at the end if there..
            if (query.ToUpper().IndexOf("ORDER BY") > 0)
            {
                // Only an ORDER BY that ends the query is dropped; a trailing ')' closing an
                // outer brace is put back after the cut.
                query = removeTrailingOrderBy(query);
            }
            using (DbCommand retCount = con.CreateCommand())
            {
                StringBuilder qryBuilder = new StringBuilder();
                // Example: "select a from t" becomes "select count(1) rcount from (select a from
                // t)as mytable", and the single rcount value is the result.
                qryBuilder.Append("select count(1) rcount from (");
                qryBuilder.Append(query);
                qryBuilder.Append(")as mytable");
                retCount.CommandText = qryBuilder.ToString();
                if (para != null)
                    retCount.Parameters.AddRange(para);

                rs = retCount.ExecuteReader();

                if (rs.Read())
                {
                    results = Convert.ToInt32(rs["rcount"]);
                }
                // Clearing detaches the parameters, so the same array can then be attached to
                // another command, such as the one from givePaged. SqlClient refuses a parameter
                // that still belongs to another command's collection. Calling this after givePaged
                // with the same array would fail for that reason.
                retCount.Parameters.Clear();
                rs.Close();
            }
            return results;
        }
        /// <summary>
        /// Returns a new command that the caller must run and dispose. The command is made with
        /// con.CreateCommand rather than CreateDBCommand, so the 1200-second timeout is not
        /// applied. The caller's parameters are attached, then PageIndex and PageSize are added
        /// after them.
        /// </summary>
        protected DbCommand givePaged(DbConnection con, DbParameter[] para, string query, int index, int count, string firstField, string dir)
        {
            DbCommand pstmt = con.CreateCommand();
            StringBuilder qryBuilder = new StringBuilder();
            //Remove the order by clause at the end if there..
            if (query.ToUpper().IndexOf("ORDER BY") > 0)
            {
                query = removeTrailingOrderBy(query);
            }
            // Any dir other than "DESC", ignoring case and surrounding spaces, gives "ASC",
            // including null.
            string sortDir = string.Equals(dir == null ? null : dir.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
            qryBuilder.Append("select RESULT.* from (");
            // firstField is placed into the SQL text as given and sets the row numbering, so it
            // must name a column of the inner query's result.
            qryBuilder.Append("select ROW_NUMBER() over (order by " + firstField + "  " + sortDir + ") rnum,result.* from (");
            qryBuilder.Append(query);
            qryBuilder.Append(") result");
            // index is 1-based. Example: index 3 and count 20 keep rnum 41 through 60. index 0
            // asks for rnum -19 through 0 and returns no rows.
            qryBuilder.Append(")RESULT where RESULT.rnum between (@PageIndex - 1) * (@PageSize) + 1 and (@PageIndex) * (@PageSize)");

            pstmt.CommandText = qryBuilder.ToString();
            if (para != null)
                pstmt.Parameters.AddRange(para);
            DbParameter[] setPara = CreateDBParameter(pstmt, 2);
            PopulateDBParameter(setPara[0], "PageIndex", index);
            PopulateDBParameter(setPara[1], "PageSize", count);
            pstmt.Parameters.AddRange(setPara);
            return pstmt;
        }
    }
}
