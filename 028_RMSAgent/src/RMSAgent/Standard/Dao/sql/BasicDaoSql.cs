/*
 * Base class for ADO.NET data access through DbProviderFactories, chosen by the static
 * ProviderName that every instance shares. Connections come from getDatabaseConnection (opened) or
 * getClosedDatabaseConnection (not opened), and commands from CreateDBCommand. Parameters are made
 * with CreateDBParameter, named and filled with PopulateDBParameter, and attached with AddRange,
 * in that order. The typed get*Value readers turn DBNull into fixed defaults. givePagedCount and
 * givePaged wrap a caller's query to count its rows or to return one page of them.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

using Utility.Standard.Util;

namespace RMSAgent.Standard.Dao.sql
{
	/// <summary>
	/// Summary description for BasicDaoSql.
	/// </summary>
    public class BasicDaoSql
    {
        public const string SCHEMA = "dbo";
        public const string OOSCHEMA = "coo";
        /// <summary>
        /// One logger shared by all instances and subclasses, so every message logged here is
        /// attributed to BasicDaoSql.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(BasicDaoSql));
        /// <summary>
        /// Static and public, so setting it changes the provider for every instance at once; it
        /// must be set to a registered invariant name before any connection is created, or
        /// GetFactory throws.
        /// </summary>
        public static string ProviderName = "";
        public static string RULESCHEMA = "RULE";
        /// <summary>
        /// Copied onto each connection that the two connection methods create.
        /// </summary>
        private string ConnectionString = "";
        protected string getProviderName() { return ProviderName; }

        public BasicDaoSql()
        {
        }
        /// <summary>
        /// Returns an open connection that the caller owns and must close; if Open throws, the
        /// connection is not returned.
        /// </summary>
        protected DbConnection getDatabaseConnection()
        {
            logger.debug("Entering in BasicDaoDb2sp.getDatabaseConnection");
            DbProviderFactory fact = DbProviderFactories.GetFactory(ProviderName);

            DbConnection cn = fact.CreateConnection();
            cn.ConnectionString = ConnectionString;
            cn.Open();
            logger.debug("Ending of BasicDaoDb2sp.getDatabaseConnection");
            return cn;
        }

        /// <summary>
        /// Same as getDatabaseConnection but leaves the connection closed, so the caller decides
        /// when to open it.
        /// </summary>
        protected DbConnection getClosedDatabaseConnection()
        {
            logger.debug("Entering in BasicDaoDb2sp.getClosedDatabaseConnection");
            DbProviderFactory fact = DbProviderFactories.GetFactory(ProviderName);

            DbConnection cn = fact.CreateConnection();
            cn.ConnectionString = ConnectionString;
            logger.debug("Ending of BasicDaoDb2sp.getClosedDatabaseConnection");
            return cn;
        }


        protected String getParameterString(String para)
        {
            String rtn = "";
            switch (ProviderName)
            {
                case "System.Data.SqlClient":
                    rtn = "@" + para;
                    break;
                case "System.Data.OleDb":
                    rtn = "?";
                    break;
            }
            return rtn;
        }

        protected DbCommand CreateDBCommand(DbConnection con, String sqlQuery)
        {
            DbCommand pstmt = null;
            pstmt = con.CreateCommand();
            // CommandTimeout is in seconds, so a statement may run for up to 20 minutes before it
            // is cancelled.
            pstmt.CommandTimeout = 1200;
            pstmt.CommandText = sqlQuery;
            pstmt.CommandType = CommandType.Text;
            return pstmt;
        }

        /// <summary>
        /// Creates paramNo parameters that are not yet attached to cStmt; callers fill them and
        /// then pass the array to AddRange.
        /// </summary>
        protected DbParameter[] CreateDBParameter(DbCommand cStmt, int paramNo)
        {
            DbParameter[] para = new DbParameter[paramNo];
            for (int i = 0; i < paramNo; i++)
                para[i] = cStmt.CreateParameter();
            return para;
        }

        /// <summary>
        /// Normalises values before binding: DateTime.MinValue becomes DBNull through
        /// getProperDate, strings are upper-cased and typed AnsiString ("abc" is bound as "ABC"),
        /// and null becomes DBNull. Any other value is bound unchanged.
        /// </summary>
        protected void PopulateDBParameter(DbParameter para, String fieldName, Object value)
        {
            para.ParameterName = getParameterString(fieldName.Trim());
            Object value1 = value;
            if (value is System.DateTime)
            {
                DateTime datatime = (DateTime)value;
                value1 = getProperDate(datatime);
            }
            else if (value is String)
            {
                value1 = Convert.ToString(value).ToUpper();
                para.DbType = System.Data.DbType.AnsiString;
            }
            else if (value == null)
            {
                value1 = System.DBNull.Value;
            }

            para.Value = value1;
        }

        /// <summary>
        /// Same as PopulateDBParameter for strings but keeps their case; null becomes DBNull and
        /// leaves DbType at its default.
        /// </summary>
        protected void PopulateDBParameterNoCase(DbParameter para, String fieldName, String value)
        {
            para.ParameterName = getParameterString(fieldName.Trim());
            Object value1 = value;
            if (value == null)
                value1 = System.DBNull.Value;
            else
                value1 = value;
            if (value != null)
                para.DbType = System.Data.DbType.AnsiString;
            para.Value = value1;
        }

        /// <summary>
        /// convert String [,] to sql:[999' 'or tranzin.externCaseId ='222]
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected String addQueryArray(String fieldName, String[] values, bool withIn)
        {
            //  where state_value in ('aa','bb','cc','dd','ee','ff','gg','hh','ii','jj','ll','mm')
            String rtn = "";
            // A null or empty array produces an empty string, so the caller must not append it
            // after a bare WHERE.
            if (values != null)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    if (i == 0)
                    {
                        if (withIn)
                        {
                            rtn = rtn + " " + fieldName + " in (";
                        }
                        else
                        {
                            rtn = rtn + " " + fieldName + " not in (";
                        }
                    }
                    // Single quotes are doubled for SQL literals; a null entry concatenates as
                    // nothing and yields ''. For example, field "state" with values {"a","o'b"}
                    // and withIn true gives " state in ('a','o''b')".
                    rtn = rtn + "'" + (values[i] == null ? null : values[i].Replace("'", "''")) + "'";
                    if (i == values.Length - 1)
                    {
                        rtn += ")";
                    }
                    else
                    {
                        rtn += ",";
                    }
                }
            }
            return rtn;
        }

        /// <summary>
        /// Integer variant: values are written without quotes, so {1,2} with withIn false gives "
        /// id not in (1,2)". An empty array gives an empty string.
        /// </summary>
        protected String addQueryArray(String fieldName, int[] values, bool withIn)
        {
            //  where state_value in ('aa','bb','cc','dd','ee','ff','gg','hh','ii','jj','ll','mm')
            String rtn = "";
            for (int i = 0; i < values.Length; i++)
            {
                if (i == 0)
                {
                    if (withIn)
                    {
                        rtn = rtn + " " + fieldName + " in (";
                    }
                    else
                    {
                        rtn = rtn + " " + fieldName + " not in (";
                    }
                }
                rtn += values[i];
                if (i == values.Length - 1)
                {
                    rtn += ")";
                }
                else
                {
                    rtn += ",";
                }
            }
            return rtn;
        }

        /// <summary>
        /// Check date null(DateTime.MinValue)
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        protected Object getProperDate(DateTime para)
        {
            // DateTime.MinValue stands for "no date" here, matching getDateTimeValue, which reads
            // DBNull back as MinValue.
            if (para != DateTime.MinValue)
                return para;
            else
                return DBNull.Value;
        }

        //Method to get integer by field name
        protected int getIntValue(DbDataReader rs, String fieldName)
        {
            // Each reader looks the column up by its trimmed name and maps DBNull to a type
            // default; here DBNull becomes 0, so a stored 0 and a stored NULL look the same.
            return rs[fieldName.Trim()] == DBNull.Value ? 0 : Convert.ToInt32(rs[fieldName.Trim()]);
        }

        //Mehod to get decimal value by field name
        protected decimal getDecimalValue(DbDataReader rs, String fieldName)
        {
            return rs[fieldName.Trim()] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(rs[fieldName.Trim()]);
        }

        //Method to get short value by field name
        protected Int16 getShortValue(DbDataReader rs, String fieldName)
        {
            return rs[fieldName.Trim()] == DBNull.Value ? (short)0 : Convert.ToInt16(rs[fieldName.Trim()]);
        }

        //Method to get double value by field name
        protected double getDoubleValue(DbDataReader rs, String fieldName)
        {
            return rs[fieldName.Trim()] == DBNull.Value ? 0 : Convert.ToDouble(rs[fieldName.Trim()]);
        }

        //Method to get String by field name
        protected String getStringValue(DbDataReader rs, String fieldName)
        {
            // Both DBNull and a blank value come back as an empty string, because non-null values
            // are trimmed.
            return rs[fieldName.Trim()] == DBNull.Value ? "" : Convert.ToString(rs[fieldName.Trim()]).Trim();
        }

        //Method to get Integer by field name
        protected int? getIntNullableValue(DbDataReader rs, String fieldName)
        {
            int? tempInt;
            // Unlike getIntValue, this keeps NULL distinct from 0 by returning null.
            tempInt = rs[fieldName.Trim()] != DBNull.Value ? Convert.ToInt32(rs[fieldName.Trim()]) : null as int?;
            return tempInt;
        }
        //Method to get date time value by field name
        protected DateTime getDateTimeValue(DbDataReader rs, String fieldName)
        {
            return rs[fieldName.Trim()] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[fieldName.Trim()]);
        }

        //Method to get time stamp value by field name
        protected TimeSpan getTimeStampValue(DbDataReader rs, String fieldName)
        {
            // Uses a direct cast, so the column must already hold a TimeSpan (for example a SQL
            // time column); any other type throws InvalidCastException.
            return rs[fieldName.Trim()] == DBNull.Value ? TimeSpan.MinValue:(TimeSpan)rs[fieldName.Trim()];
              
        }
        //Method to get long value by field name
        protected long getLongValue(DbDataReader rs, String fieldName)
        {
            return rs[fieldName.Trim()] == DBNull.Value ? 0 : Convert.ToInt64(rs[fieldName.Trim()]);
        }

        //Method to get object value by field name
        protected object getObjectValue(DbDataReader rs, String fieldName)
        {
            // Returns the raw value, with DBNull left as DBNull.
            return rs[fieldName.Trim()];
        }

        /// <summary>
        /// Always builds an "in" list; the array must not be null, because its Length is read
        /// straight away.
        /// </summary>
        protected String addQueryArray(String fieldName, String[] values)
        {
            //  where state_value in ('aa','bb','cc','dd','ee','ff','gg','hh','ii','jj','ll','mm')
            String rtn = "";
            for (int i = 0; i < values.Length; i++)
            {
                if (i == 0)
                {
                    rtn = rtn + " " + fieldName + " in (";
                }
                rtn = rtn + "'" + (values[i] == null ? null : values[i].Replace("'", "''")) + "'";
                if (i == values.Length - 1)
                {
                    rtn += ")";
                }
                else
                {
                    rtn += ",";
                }
            }
            return rtn;
        }

        //Methods to Add recordSet for DB operation

        public void AddRange(DbCommand pstmt, DbParameter[] para)
        {
            for (int i = 0; i < para.Length; i++)
            {
                pstmt.Parameters.Add(para[i]);
            }
        }

        /// <summary>
        /// Counts the rows the query would return by wrapping it as a derived table. Any trailing
        /// ORDER BY is removed first, because SQL Server does not accept ORDER BY in a derived
        /// table without TOP. Returns 0 if no row is read.
        /// </summary>
        protected int givePagedCount(DbConnection con, DbParameter[] para, String query)
        {
            int iRetVal = 0;
            DbDataReader dr=null;
            // A leading ORDER BY at index 0 is not removed. Everything from the last ORDER BY
            // onward is cut. If the cut part closed a bracket opened before it, one ')' is added
            // back so the wrapping stays balanced.
            if (query.ToUpper().IndexOf("ORDER BY") > 0)
            {
                bool isBracea = false;
                // For example, "(select a from t order by a)" has the tail "order by a)", which
                // splits into two pieces on ')' and one on '(', so the closing bracket is added
                // back after the cut.
                if (query[query.Length - 1] == ')' && query.Substring(query.ToUpper().LastIndexOf("ORDER BY")).Split(')').Length > query.Substring(query.ToUpper().LastIndexOf("ORDER BY")).Split('(').Length)
                {
                    isBracea = true;
                }
                query = query.Substring(0, query.ToUpper().LastIndexOf("ORDER BY"));
                if (isBracea) query += ")";

            }
            using (DbCommand cmd = con.CreateCommand())
            {
                StringBuilder sbSQL = new StringBuilder();
                // For example, "select a from t order by a" runs as "select count(1) rcount from
                // (select a from t )as mytable".
                sbSQL.Append("select count(1) rcount from (");
                sbSQL.Append(query);
                sbSQL.Append(")as mytable");

                cmd.CommandText = sbSQL.ToString();

                if (para != null)
                    cmd.Parameters.AddRange(para);

                dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    iRetVal = Convert.ToInt32(dr["rcount"]);
                }

                // Clearing detaches the caller's parameters so that the same DbParameter objects
                // can then be added to the paged command; SqlClient rejects a parameter that still
                // belongs to another command's collection.
                cmd.Parameters.Clear();
                dr.Close();
            }
            return iRetVal;
        }

        /// <summary>
        /// Returns an unexecuted command for one page of the query; the caller executes and
        /// disposes it. Rows are numbered by firstField and dir, which take the place of any ORDER
        /// BY removed below, and are inserted as raw SQL text.
        /// </summary>
        protected DbCommand givePaged(DbConnection con, DbParameter[] para, String query, int index, int count, String firstField, String dir)
        {

            DbCommand cmd = con.CreateCommand();

            StringBuilder sbSQL = new StringBuilder();
            if (query.ToUpper().IndexOf("ORDER BY") > 0)
            {
                bool isBracea = false;
                if (query[query.Length - 1] == ')' && query.Substring(query.ToUpper().LastIndexOf("ORDER BY")).Split(')').Length > query.Substring(query.ToUpper().LastIndexOf("ORDER BY")).Split('(').Length)
                {
                    isBracea = true;
                }
                query = query.Substring(0, query.ToUpper().LastIndexOf("ORDER BY"));
                if (isBracea) query += ")";
            }

            sbSQL.Append("select RESULT.* from (");
            // firstField must be a column of the inner result and dir an ordering keyword such as
            // ASC or DESC; an empty dir falls back to the ascending default.
            sbSQL.Append("select ROW_NUMBER() over (order by " + firstField + "  " + dir + ") rnum,result.* from (");
            sbSQL.Append(query);
            sbSQL.Append(") result");
            // PageIndex is 1-based. For example, PageIndex 3 and PageSize 10 select rnum 21 to 30.
            // OleDb gets positional markers, with the row bounds computed here.
            bool positional = ProviderName == "System.Data.OleDb";
            sbSQL.Append(positional ? ")RESULT where RESULT.rnum between ? and ?" : ")RESULT where RESULT.rnum between (@PageIndex - 1) * (@PageSize) + 1 and (@PageIndex) * (@PageSize)");


            cmd.CommandText = sbSQL.ToString();

            if (para != null)
            {
                // The caller's parameters go in before the two paging parameters, so with OleDb
                // positional markers they bind to the "?" markers inside the query, and the paging
                // values bind to the last two.
                cmd.Parameters.AddRange(para);
            }

            DbParameter[] paraPaged = CreateDBParameter(cmd, 2);
            // With OleDb, index 3 and count 10 bind 21 and 30 directly; with SqlClient, 3 and 10
            // are bound and the SQL computes the same bounds.
            PopulateDBParameter(paraPaged[0], "PageIndex", positional ? (index - 1) * count + 1 : index);
            PopulateDBParameter(paraPaged[1], "PageSize", positional ? index * count : count);
            cmd.Parameters.AddRange(paraPaged);

            return cmd;
        }
    }
}
