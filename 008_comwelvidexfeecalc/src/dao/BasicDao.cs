/*
 * Gives derived data-access classes shared helpers for opening SQL Server connections, building
 * named command parameters, reading typed column values and releasing ADO.NET objects. The helpers
 * fit together in one path: getDatabaseConnectionSql opens a connection, CreateDBParameter makes
 * parameters that PopulateDBParameter or PopulateDBParameterForOutput fill, the get...Value
 * methods read reader columns, and disConnect releases reader, command and connection. The schema
 * strings are static, computed once when the type initializes and shared by every instance.
 * Database nulls become type defaults on read, and DateTime.MinValue or null becomes DBNull on
 * write.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
    public class BasicDao
    {
        #region protected

        private static readonly ILog logger = LogFactory.GetLogger(typeof(BasicDao));
        private string ConnectionString = Settings.IrpMainDataBase_NetStandard;
        private string ProviderName = string.Empty;
        /// <summary>
        /// Read once at type initialization from the "feecalc-config" property "schema"; later
        /// changes to that setting are not seen.
        /// </summary>
        private static string configSchema = ConfigManager.getProperty("feecalc-config", "schema");
        /// <summary>
        /// Static initializers run in textual order, so configSchema is already set here and SCHEMA
        /// is set before the two prefixes below use it.
        /// </summary>
        protected static string SCHEMA = configSchema == string.Empty ? "dbo" : configSchema;
        /// <summary>
        /// Builds a database-qualified prefix; with a code-table database named CD and schema dbo
        /// this yields "CD.dbo".
        /// </summary>
        protected static string SCHEMA_CD = Databases.CodeTable_DB + "." + SCHEMA;
        protected static string SCHEMA_TRANS = Databases.TRANS_DB + "." + SCHEMA;
        /// <summary>
        /// Expression-bodied, so Databases.TIMEOUT is read again on every access rather than
        /// cached.
        /// </summary>
        protected static int TIMEOUT => Databases.TIMEOUT;

        protected DbConnection getDatabaseConnectionSql()
        {
            logger.Debug("Entry :getDatabaseConnectionSql() for SQL Server");
            DbConnection conxn = null;
            try
            {
                // A positive timeout sets the builder's ConnectTimeout, replacing any value in the
                // configured string; for example, 30 makes the connection wait 30 seconds at most.
                // Zero or negative keeps the configured string exactly.
                if (TIMEOUT > 0)
                {
                    SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(ConnectionString)
                    {
                        ConnectTimeout = TIMEOUT
                    };

                    conxn = new SqlConnection(csb.ToString());
                }
                else
                {
                    conxn = new SqlConnection(ConnectionString)
                    {
                        ConnectionString = ConnectionString
                    };
                }

                // The connection is returned already open; the caller owns it and must release it
                // through closeConnection or disConnect.
                conxn.Open();
                logger.Debug("Got SQL Server connection");
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e?.ToString());
                throw new Exception("Exception while getting SQL Server Database Connection");
            }

            return conxn;
        }

        protected string getParameterString(string para)
        {
            string parameter = "@" + para;
            return parameter;
        }

        /// <summary>
        /// DateTime.MinValue is the "no date" marker here, the same value getDateTimeValue returns
        /// for a database null, so a date read and written back stays null.
        /// </summary>
        protected object getProperDate(DateTime para)
        {
            if (para != DateTime.MinValue)
                return para;
            else
                return DBNull.Value;
        }

        protected void closeConnection(DbConnection conxn)
        {
            logger.Debug("Entry  to closeConnection ");
            try
            {
                // Null or already closed connections are skipped, so a second call on the same
                // connection does nothing.
                if (conxn != null && conxn.State != ConnectionState.Closed)
                {
                    logger.Debug("Close Database Connection...");
                    conxn.Close();
                }
            }
            catch (DbException dbe)
            {
                logger.Error("Exception while closing Connection", dbe);
                throw dbe;
            }
            logger.Debug("EXIT");
        }

        protected void closeResultSet(DbDataReader resultSet)
        {
            logger.Debug("Entry to closeResultSet");
            try
            {
                if (resultSet != null)
                {
                    logger.Debug("Close Database ResultSet...");
                    resultSet.Close();
                }
            }
            catch (DbException dbe)
            {
                logger.Error("Exception while closing ResultSet", dbe);
                throw dbe;
            }
            logger.Debug("Exiting ...");
        }

        protected void closeStatement(DbCommand statement)
        {
            logger.Debug("ENTRY");
            try
            {
                if (statement != null)
                {
                    logger.Debug("Close Database Statement...");
                    // The command is disposed rather than closed; it must not be reused after this
                    // call.
                    statement.Dispose();
                }
            }
            catch (DbException dbe)
            {
                logger.Error("Exception while closing Statement", dbe);
                throw dbe;
            }
            logger.Debug("Exiting....");
        }

        protected void disConnect(DbDataReader resultSet, DbCommand statement, DbConnection conxn)
        {
            logger.Debug("Entry to close resultSet,statement,connection ");
            try
            {
                // Reader first, then command, then connection; a DbException from an earlier step
                // still lets the later objects be closed.
                try
                {
                    closeResultSet(resultSet);
                }
                finally
                {
                    try
                    {
                        closeStatement(statement);
                    }
                    finally
                    {
                        closeConnection(conxn);
                    }
                }
            }
            catch (DbException dbe)
            {
                logger.Error("Exception while closing resultSet or statement or connection ", dbe);
                throw dbe;
            }
            logger.Debug("Exit after closing all");
        }

        /// <summary>
        /// The column is looked up by name on each access, and Convert throws for values that do
        /// not fit; checkIfExists can test first whether the column is present.
        /// </summary>
        protected int getIntValue(System.Data.Common.DbDataReader rs, string fieldName)
        {
            int intVal;
            // A database null becomes 0, so callers cannot tell a null column from a stored zero.
            if (rs[fieldName] == DBNull.Value)
                intVal = default(System.Int32);
            else
                intVal = Convert.ToInt32(rs[fieldName]);

            return intVal;
        }

        protected short getShortValue(System.Data.Common.DbDataReader rs, string fieldName)
        {
            short shortVal;
            if (rs[fieldName] == DBNull.Value)
                shortVal = default(System.Int16);
            else
                shortVal = Convert.ToInt16(rs[fieldName]);

            return shortVal;
        }

        protected decimal getDecimalValue(DbDataReader rs, string fieldName)
        {
            decimal decimalVal;
            if (rs[fieldName] == DBNull.Value)
                decimalVal = 0;
            else
                decimalVal = Convert.ToDecimal(rs[fieldName]);

            return decimalVal;
        }

        /// <summary>
        /// Unlike the numeric readers, a database null stays null here rather than becoming an
        /// empty string.
        /// </summary>
        protected string getStringValue(System.Data.Common.DbDataReader rs, string fieldName)
        {
            string stringVal;
            if (rs[fieldName] == DBNull.Value)
                stringVal = null;
            else
                stringVal = Convert.ToString(rs[fieldName]);

            return stringVal;
        }

        protected double getDoubleValue(System.Data.Common.DbDataReader rs, string fieldName)
        {
            double doubleVal;
            if (rs[fieldName] == DBNull.Value)
                doubleVal = 0d;
            else
                doubleVal = Convert.ToDouble(rs[fieldName]);

            return doubleVal;
        }

        protected DateTime getDateTimeValue(System.Data.Common.DbDataReader rs, string fieldName)
        {
            DateTime dateTimeVal;
            if (rs[fieldName] == DBNull.Value)
                dateTimeVal = DateTime.MinValue;
            else
                dateTimeVal = Convert.ToDateTime(rs[fieldName]);

            return dateTimeVal;
        }

        /// <summary>
        /// The parameters are only created, not added to cStmt.Parameters, so the caller must add
        /// them. A paramNo of 0 gives an empty array, and a negative count throws when the array is
        /// allocated.
        /// </summary>
        protected DbParameter[] CreateDBParameter(DbCommand cStmt, int paramNo)
        {
            DbParameter[] parameters = new DbParameter[paramNo];
            for (int i = 0; i < paramNo; i++)
                parameters[i] = cStmt.CreateParameter();
            return parameters;
        }

        protected void PopulateDBParameter(DbParameter para, string fieldName, object value)
        {
            // The name is trimmed and prefixed, so " FEE_ID " becomes "@FEE_ID".
            para.ParameterName = getParameterString(fieldName.Trim());
            object paraValue = value;
            // Dates pass through getProperDate, so DateTime.MinValue is sent as DBNull.
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                paraValue = getProperDate(date);
            }
            else if (value is string)
            {
                // Strings are upper-cased and typed as AnsiString (non-Unicode), so "abc" is sent
                // as "ABC". Values of any other type keep their provider-inferred DbType.
                paraValue = Convert.ToString(value).ToUpper();
                para.DbType = DbType.AnsiString;
            }
            else if (value == null)
            {
                paraValue = DBNull.Value;
            }
            para.Value = paraValue;
        }

        protected void PopulateDBParameterForOutput(DbParameter para, string fieldName, DbType dbType)
        {
            para.ParameterName = getParameterString(fieldName.Trim());
            para.DbType = dbType;
            // Output parameters get no value; the result appears in para.Value after the command
            // executes.
            para.Direction = ParameterDirection.Output;
        }

        protected bool checkIfExists(DbDataReader reader, string columnName)
        {
            // Linear scan over the reader's columns, comparing with the invariant culture and
            // ignoring case, so "fee_amt" matches a column named "FEE_AMT". A reader with no
            // columns returns false.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion //protected
    }
}
