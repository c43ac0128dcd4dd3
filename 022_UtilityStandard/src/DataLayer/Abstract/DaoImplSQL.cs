/*
 * Implements the data-access base for SQL Server: it picks connection strings from configuration,
 * hands out SqlConnection objects, and builds T-SQL fragments and paged queries for callers.
 * Paging takes two steps. givePagedCount wraps a query in a COUNT over a derived table, and the
 * caller passes that total to givePaged. givePaged rewrites the query with ROW_NUMBER only when
 * the total exceeds the client-side record limit set at construction. Both paging methods strip a
 * trailing ORDER BY through removeTrailingOrderBy, because SQL Server rejects ORDER BY inside a
 * derived table unless TOP or OFFSET is also given.
 */
using System;
using System.Linq;
using System.Text;
using Utility.Standard.Util;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Interface;

namespace Utility.Standard.DataLayer.Abstract
{
    public class DaoImplSQL : DaoImpl
    {
        /// <summary>
        /// Logger created per instance and handed to the base Init together with the connection
        /// settings.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(DaoImplSQL));

        /// <summary>
        /// Row-count threshold taken from CLIENT_SIDE_MAX_RECORDS; at or below it givePaged returns
        /// the query unpaged.
        /// </summary>
        int _clientSideMaxRecord;

        public DaoImplSQL(IConfiguration configuration, IUtilSettings utilSettings) 
        {

              // The main connection string always comes from MainDatabase; only the second one
              // depends on SwitchDatabase.
              string mcsConnectionString = configuration["ConnectionStrings:MainDatabase"];

              string cviewConnectionString = configuration["ConnectionStrings:MainDatabase"];

            // Exact, case-sensitive match: any other SwitchDatabase value, including null, selects
            // CviewDatabase2.
            if (utilSettings.SwitchDatabase == "CviewDatabase1")
            {
                cviewConnectionString = configuration["ConnectionStrings:CviewDatabase1"];
            }
            else
            {
                cviewConnectionString = configuration["ConnectionStrings:CviewDatabase2"];
            }

            // '@' is the SQL Server parameter prefix; the record limit is stored before the
            // five-argument Init runs.
            Init(logger, '@', true, mcsConnectionString, cviewConnectionString, utilSettings.CLIENT_SIDE_MAX_RECORDS);
        }
        /// <summary>
        /// Records the paging threshold, then forwards the remaining arguments to the five-argument
        /// Init overload.
        /// </summary>
        public void Init(AppLogger logger, char dbParameterSymbol, bool isDbParaSymbolWithName, string mcsConnectionString, string cviewConnectionString, int clientSideMaxRecord) 
        {
            this._clientSideMaxRecord = clientSideMaxRecord;

            Init(logger, dbParameterSymbol, isDbParaSymbolWithName, mcsConnectionString, cviewConnectionString);
        }

        /// <summary>
        /// Returns a new SqlConnection on McsConnectionString without opening it; the caller
        /// decides when to open it.
        /// </summary>
        public override IDbConnection getClosedDatabaseConnection()
        {
            IDbConnection con = getDbConnection();
            return con;
        }

        /// <summary>
        /// Opens the connection before returning it; if Open throws, no connection reaches the
        /// caller.
        /// </summary>
        public override IDbConnection getDatabaseConnection()
        {
            IDbConnection con = getDbConnection();
            con.Open();
            return con;
        }

        /// <summary>
        /// Same as getDatabaseConnection but built on CVIEWConnectionString.
        /// </summary>
        public override IDbConnection getCviewDatabaseConnection()
        {
            IDbConnection con = getCviewDbConnection();
            con.Open();
            return con;
        }

        private IDbConnection getDbConnection()
        {
            IDbConnection con = new SqlConnection(McsConnectionString);
            return con;
        }
        private IDbConnection getCviewDbConnection()
        {
            IDbConnection con = new SqlConnection(CVIEWConnectionString);
            return con;
        }

        public override IDbDataAdapter CreateIDbDataAdapter()
        {
            IDbDataAdapter cda = new SqlDataAdapter();
            return cda;
        }

        /// <summary>
        /// Builds an unexecuted command for one page of query. Example: index 3, count 20 and
        /// totalCount 500 with a limit of 100 give rows 41 to 60, since (3 - 1) * 20 + 1 = 41 and 3
        /// * 20 = 60; index is a 1-based page number, and -1 turns paging off.
        /// </summary>
        public override IDbCommand givePaged(IDbConnection con, IDbDataParameter[] para, string query, int index, int count, string firstField, string dir, int totalCount = -1)
        {
            // The total normally comes from givePagedCount; -1 is the default value and is
            // refused.
            if (totalCount == -1)
            {
                throw new Exception("Please pass total count.");
            }
            IDbCommand stmt = con.CreateCommand();
            if (para != null)
            {
                // Caller parameters are added first, so the page parameters follow them on the
                // same command.
                AddRange(stmt, para);
            }
            // Server-side paging is used only when the result is larger than the client limit;
            // otherwise the whole result set is fetched.
            if ((totalCount > _clientSideMaxRecord) && (index != -1))
            {
                StringBuilder gp = new StringBuilder();
                IDbDataParameter[] gpdp;
                // IndexOf > 0 skips a query that begins with ORDER BY; removeTrailingOrderBy
                // decides whether the clause really ends the query.
                if (query.ToUpper().IndexOf("ORDER BY") > 0)
                {
                    query = removeTrailingOrderBy(query);
                }
                gp.Append("select RESULT.* from (");
                // With no direction, firstField is placed inside OVER as given, so it must carry
                // its own ORDER BY text, e.g. "order by NAME desc".
                if (StringUtil.isNotBlank(firstField) && StringUtil.isBlank(dir))
                {
                    gp.Append("select ROW_NUMBER() over ( " + firstField + ") as rnum, result.* from (");
                }
                else if (StringUtil.isNotBlank(firstField))
                {
                    // firstField and dir are joined into the ORDER BY, e.g. NAME and DESC.
                    gp.Append("select ROW_NUMBER() over (order by " + firstField + "  " + dir + ") as rnum, result.* from (");
                }
                else
                {
                    // With no sort field, ORDER BY (SELECT NULL) satisfies the ORDER BY that
                    // ROW_NUMBER requires, but the row order across pages is not fixed.
                    gp.Append("select ROW_NUMBER() over (order by (select null)) as rnum, result.* from (");
                }
                gp.Append(query);
                gp.Append(") result");
                // rnum starts at 1 and BETWEEN includes both ends, so each page covers exactly
                // PageSize rows.
                gp.Append(")RESULT where RESULT.rnum between (@PageIndex - 1) * (@PageSize) + 1 and (@PageIndex) * (@PageSize)");


                stmt.CommandText = gp.ToString();
                // PageIndex and PageSize are bound as named parameters, so the caller's own
                // parameters should not reuse those names.
                gpdp = CreateIDbDataParameter(stmt, 2);


                PopulateIDbDataParameter(gpdp[0], "PageIndex", index);
                PopulateIDbDataParameter(gpdp[1], "PageSize", count);
                AddRange(stmt, gpdp);

            }
            else
            {
                // Below the threshold, the query keeps any ORDER BY and returns every row.
                stmt.CommandText = query;
            }
            return stmt;


        }



        /// <summary>
        /// Drops only an ORDER BY that ends the query; a trailing ')' closing an outer brace is put
        /// back after the cut. An ORDER BY inside a window clause or subquery is left in place.
        /// </summary>
        private static string removeTrailingOrderBy(string query)
        {
            // Scanning starts at the last ORDER BY. Parentheses are counted only outside single
            // quotes, and a doubled '' toggles twice, so an escaped quote leaves the state
            // unchanged.
            int pos = query.ToUpper().LastIndexOf("ORDER BY");
            int depth = 0;
            bool inQuote = false;
            for (int i = pos; i < query.Length; i++)
            {
                char c = query[i];
                if (c == '\'') inQuote = !inQuote;
                else if (!inQuote && c == '(') depth++;
                else if (!inQuote && c == ')') depth--;
                // A closing parenthesis before the last character means the ORDER BY sits in a
                // group that closes mid-query, such as a window clause, so the query is returned
                // as is.
                if (depth < 0 && i < query.Length - 1)
                    return query;
            }
            // Example: "select * from t order by a" ends at depth 0 and becomes "select * from t
            // ", while "(select * from t order by a)" ends at depth -1 and becomes "(select * from
            // t )". Any other final depth leaves the query unchanged.
            if (depth == 0)
                return query.Substring(0, pos);
            if (depth == -1)
                return query.Substring(0, pos) + ")";
            return query;
        }

        /// <summary>
        /// Runs a COUNT over query as a derived table and returns the first row's rcount, or 0 if
        /// no row is read.
        /// </summary>
        public override int givePagedCount(IDbConnection con, IDbDataParameter[] para, string query)
        {
            int counting = 0;
            IDataReader rscount = null;
            if (query.ToUpper().IndexOf("ORDER BY") > 0)
            {
                query = removeTrailingOrderBy(query);
            }

            using (IDbCommand stmtcount = con.CreateCommand())

            {

                StringBuilder sb = new StringBuilder();
                sb.Append("select count(1) as rcount from (");
                sb.Append(query);
                // SQL Server requires an alias on a derived table, hence "as mytable".
                sb.Append(")as mytable");
                stmtcount.CommandText = sb.ToString();

                if (para != null)
                {
                    AddRange(stmtcount, para);
                }
                rscount = stmtcount.ExecuteReader();
                if (rscount.Read())
                {
                    counting = Convert.ToInt32(rscount["rcount"]);

                }
                // Clearing detaches the caller's parameter objects, which SqlClient lets belong to
                // only one collection at a time, so the same array can then be passed to
                // givePaged.
                stmtcount.Parameters.Clear();
                rscount.Close();

            }
            return counting;

        }

        /// <summary>
        /// Returns expression text only; columnName is spliced in as given and can be any T-SQL
        /// expression.
        /// </summary>
        public override String queryForIntegerConversion(String columnName)
        {
            return "CONVERT(INT, " + columnName + ")";
        }

        /// <summary>
        /// Converts SQL Server decimal and float data types into a common format, which helps to do numeric operations in the future.
        /// Example: CONVERT(float, NUMBER_COL)
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public override String queryForDecimalFloatConversion(String columnName)
        {
            return "CONVERT(FLOAT, " + columnName + ")";
        }

        /// <summary>
        /// Converts SQL Server varchar and nvarchar data types into a common format, which helps to compare string in the future.
        /// Example: CONVERT(VARCHAR(MAX), COL1) = 'SAMPLE'
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public override String queryForStringConversion(String columnName)
        {
            return "CONVERT(VARCHAR(MAX), " + columnName + ")";
        }

        public override String queryForDateConversion(String columnName)
        {
            return "CONVERT(DATE, " + columnName + ")";
        }

        public override String queryForCurrentDate()
        {
            return "GETDATE()";
        }

        /// <summary>
        /// DATEPART(WEEK, ...) counts weeks from 1 January and depends on the session's DATEFIRST
        /// setting.
        /// </summary>
        public override String queryForWeekConversion(String columnName)
        {
            return "DATEPART(WEEK," + columnName + ")";
        }

        public override String queryForYearConversion(String columnName)
        {
            return "DATEPART(YEAR," + columnName + ")";
        }

        public override String queryForEncrypt(String key, String value)
        {
            return "ENCRYPTBYPASSPHRASE(" + key + " , CONVERT(NVARCHAR(MAX), " + value + "))";
        }

        public override String QueryForDecrypt(String key, String value)
        {
            // The NVARCHAR(MAX) conversion mirrors queryForEncrypt; the decrypted bytes read back
            // as the original text only if both sides use NVARCHAR.
            return "CONVERT(NVARCHAR(MAX), DECRYPTBYPASSPHRASE(" + key + ", " + value + "))";
        }

        public override String queryForTopNRows(String query, int noOfRows)
        {
            // Substring(6) drops the first six characters of the trimmed query, so query must
            // start with SELECT. For example, "select a from t" with 5 gives "SELECT TOP 5  a from
            // t".
            return "SELECT TOP " + noOfRows + " " + query.Trim().Substring(6);
        }

        public override String queryForGetSequenceNo(String sequenceName)
        {
            return "SELECT NEXT VALUE FOR " + sequenceName;
        }

        /// <summary>
        /// Joins the expressions with T-SQL + and a quoted delimiter. A, B and C with '-' give "A +
        /// '-' + B + '-' + C"; one element is returned alone, and an empty array gives an empty
        /// string.
        /// </summary>
        public override String queryForConcateString(String[] arguments, char delimeter)
        {
            StringBuilder concatQuery = new StringBuilder();

            for (int i = 0; i < arguments.Length; i++)
            {
                if (i != arguments.Length - 1)
                {
                    concatQuery.Append(arguments[i] + " + '" + delimeter + "' + ");
                }
                else
                {
                    concatQuery.Append(arguments[i]);
                }
            }
            return concatQuery.ToString();
        }

        public override string queryForConvertDateInto24HourFormat(string dateColumn)
        {
            // Style 120 is the ODBC canonical form yyyy-mm-dd hh:mi:ss, which is exactly 19
            // characters long.
            return "CONVERT(VARCHAR(19)," + dateColumn + " , 120)";
        }

        public override string queryForLength(string columnName)
        {
            // LEN does not count trailing spaces.
            return " LEN(" + columnName + ")";
        }

        public override string queryForCombineDatepartAndTimePart(string DateColumn, string TimeColumn)
        {
            // Adding two DATETIME values adds the time part, which casts to 1900-01-01 plus the
            // time, onto the date, giving one combined DATETIME.
            return " (CAST(" + DateColumn + " as DATETIME) + CAST(" + TimeColumn + " as DATETIME))";
        }
        /// <summary>
        /// Only a SqlDataAdapter is disposed; any other adapter type is left as is.
        /// </summary>
        public override void DisposeIDbDataAdapter(IDbDataAdapter adapter)
        {
            if (adapter is SqlDataAdapter)
            {
                (adapter as SqlDataAdapter).Dispose();
            }
        }
    }
}
