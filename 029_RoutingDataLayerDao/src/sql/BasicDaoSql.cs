/*
 * Base class for the SQL data-access objects. It opens connections to a main database and a GIS
 * database from configured provider names and connection strings, builds text commands, fills
 * parameters and reads typed column values with null defaults. A subclass method gets a
 * connection, calls CreateDBCommand, creates parameters with CreateDBParameter, fills each with
 * PopulateDBParameter, adds them to the command, executes it and reads rows with the get*Value
 * helpers. Closing connections and disposing commands is left to the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web.Configuration;
using GenUtil.Util;
using RoutingGenUtil;

namespace RoutingDataLayer.Dao.sql
{
    public class BasicDaoSql
    {
        private static AppLogger logger = new AppLogger(typeof(BasicDaoSql));
        /// <summary>
        /// Public and mutable. Subclasses concatenate it into static SQL strings when their type
        /// initializes, so changing it later does not alter statements already built.
        /// </summary>
        public static string SCHEMA = "dbo";

        public const string OOSCHEMA = "coo";
        /// <summary>
        /// Instance initializers read Settings each time a DAO object is constructed; nothing here
        /// caches them across instances.
        /// </summary>
        private string ConnectionString = Settings.MainDatabase.ConnectionString;
        private string ProviderName = Settings.MainDatabase.ProviderName;
        private string geoConnectionStringCELTICGIS = Settings.GeoDatabaseCELTICGIS.ConnectionString;
        private string geoProviderNameCELTICGIS = Settings.GeoDatabaseCELTICGIS.ProviderName;

        protected string getProviderName()
        {
            return ProviderName;
        }//getProviderName


        /// <summary>
        /// Returns an already opened connection. The caller owns it and must close it, in a finally
        /// block as the subclasses do.
        /// </summary>
        protected DbConnection getDatabaseConnection()
        {
            logger.debug("Entering in BasicDaoDb2sp.getDatabaseConnection");
            DbConnection dbConnection = DbProviderFactories.GetFactory(ProviderName).CreateConnection();
            dbConnection.ConnectionString = ConnectionString;
            dbConnection.Open();
            logger.debug("Ending in BasicDaoDb2sp.getDatabaseConnection");
            return dbConnection;
        }//getDatabaseConnection

        protected DbConnection getGeoDatabaseConnectionCGIS()
        {
            logger.debug("Entering in BasicDaoDb2sp.getGeoDatabaseConnectionCGIS");
            DbConnection dbConnection = DbProviderFactories.GetFactory(geoProviderNameCELTICGIS).CreateConnection();
            dbConnection.ConnectionString = geoConnectionStringCELTICGIS;
            dbConnection.Open();
            logger.debug("Ending in BasicDaoDb2sp.getGeoDatabaseConnectionCGIS");
            return dbConnection;
        }//getGeoDatabaseConnectionCGIS

        /// <summary>
        /// Left unopened, so the caller must call Open before executing anything on it.
        /// </summary>
        protected DbConnection getClosedDatabaseConnection()
        {
            logger.debug("Entering in BasicDaoDb2sp.getClosedDatabaseConnection");
            DbConnection dbConnection = DbProviderFactories.GetFactory(ProviderName).CreateConnection();
            dbConnection.ConnectionString = ConnectionString;
            logger.debug("Ending in BasicDaoDb2sp.getClosedDatabaseConnection");
            return dbConnection;
        }//getClosedDatabaseConnection

        protected DbConnection getGeoCGISClosedDatabaseConnection()
        {
            logger.debug("Entering in BasicDaoDb2sp.getGeoCGISClosedDatabaseConnection");
            DbConnection dbConnection = DbProviderFactories.GetFactory(geoProviderNameCELTICGIS).CreateConnection();
            dbConnection.ConnectionString = geoConnectionStringCELTICGIS;
            logger.debug("Ending in BasicDaoDb2sp.getGeoCGISClosedDatabaseConnection");
            return dbConnection;
        }//getGeoCGISClosedDatabaseConnection

        protected string getParameterString(string para)
        {
            string result = "";

            switch (ProviderName)
            {
                case "System.Data.SqlClient":
                    result = "@" + para;
                    break;
                case "System.Data.OleDb":
                    result = "?";
                    break;
            }//switch

            return result;
        }//getParameterString


        #region DbCommand

        protected DbCommand CreateDBCommand(DbConnection con, string sqlQuery)
        {
            DbCommand cStmt;
            cStmt = con.CreateCommand();
            // CommandTimeout is in seconds, so 1200 lets a statement run up to 20 minutes before
            // the provider raises a timeout.
            cStmt.CommandTimeout = 1200;
            cStmt.CommandText = sqlQuery;
            cStmt.CommandType = CommandType.Text;

            return cStmt;
        }//createDBCommand


        /// <summary>
        /// Creates paramNo unnamed parameters from the command but does not attach them; the caller
        /// fills them and adds them with Parameters.AddRange. A count of zero gives an empty array.
        /// </summary>
        protected DbParameter[] CreateDBParameter(DbCommand cStmt, int paramNo)
        {
            DbParameter[] aParams = new DbParameter[paramNo];

            for (int i = 0; i < paramNo; i++)
            {
                aParams[i] = cStmt.CreateParameter();
            }//for

            return aParams;
        }//createDBParameter
        #endregion

        #region DbParameter

        protected void PopulateDBParameter(DbParameter para, string fieldName, Object value)
        {
            para.ParameterName = getParameterString(fieldName.Trim());

            Object tmpValue = value;
            // A DateTime equal to DateTime.MinValue is sent as SQL NULL, which mirrors
            // getDateTimeValue returning MinValue for a NULL column. A null reference also becomes
            // DBNull.Value, because a parameter must carry DBNull.Value to send NULL.
            if (value is DateTime)
            {
                DateTime dtValue = (DateTime)value;
                tmpValue = getProperDate(dtValue);
            }//if
            else if (value == null)
            {
                tmpValue = DBNull.Value;
            }//elif

            para.Value = tmpValue;
        }//populateDBParameter

        protected void PopulateDBParameterToUpper(DbParameter para, string fieldName, string value)
        {
            para.ParameterName = getParameterString(fieldName.Trim());

            Object tmpValue = value;
            if (value == null)
            {
                tmpValue = DBNull.Value;
            }//if
            else
            {
                // ToUpper uses the current culture, so the uppercased text follows the process's
                // culture settings.
                tmpValue = value.ToUpper();
            }

            para.Value = tmpValue;
        }//populateDBParameterToUpper

        protected Object getProperDate(DateTime para)
        {
            if (para == DateTime.MinValue)
            {
                return DBNull.Value;
            }
            else
            {
                return para;
            }
        }
        #endregion

        #region DataReader

        //getIntValue
        protected int getIntValue(DbDataReader rs, string fieldName)
        {
            // Every reader helper trims the column name and looks the column up by name, so an
            // unknown name throws from the reader. Each turns NULL into a default: 0,
            // Decimal.Zero, 0, 0.0, "", DateTime.MinValue, TimeSpan.MinValue or 0. Callers
            // therefore cannot tell a NULL from a real zero or empty string.
            if (rs[fieldName.Trim()] != DBNull.Value)
                return Convert.ToInt32(rs[fieldName.Trim()]);

            return 0;
        }//getIntValue


        //getDecimalValue
        protected decimal getDecimalValue(DbDataReader rs, string fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
                return Convert.ToDecimal(rs[fieldName.Trim()]);

            return Decimal.Zero;
        }//getDecimalValue

        //getShortValue
        protected short getShortValue(DbDataReader rs, string fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
                return Convert.ToInt16(rs[fieldName.Trim()]);

            return 0;
        } //getShortValue

        //getDoubleValue
        protected double getDoubleValue(DbDataReader rs, string fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
                return Convert.ToDouble(rs[fieldName.Trim()]);

            return 0;
        }//getDoubleValue

        //getStringValue
        protected string getStringValue(DbDataReader rs, string fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
                return Convert.ToString(rs[fieldName.Trim()]);

            return "";
        }//getStringValue

        //getDateTimeValue
        protected DateTime getDateTimeValue(DbDataReader rs, string fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
                return Convert.ToDateTime(rs[fieldName.Trim()]);

            return DateTime.MinValue;
        }//getDateTimeValue

        //getTimeStampValue
        protected TimeSpan getTimeStampValue(DbDataReader rs, string fieldName)
        {
            // Unlike the other helpers this casts rather than converts, so the column must already
            // come back as a TimeSpan; any other type throws InvalidCastException.
            if (rs[fieldName.Trim()] != DBNull.Value)
                return (TimeSpan)rs[fieldName.Trim()];

            return TimeSpan.MinValue;
        }//getTimeStampValue

        //getLongValue
        protected long getLongValue(DbDataReader rs, string fieldName)
        {
            if (rs[fieldName.Trim()] != DBNull.Value)
                return Convert.ToInt64(rs[fieldName.Trim()]);

            return 0;
        }//getLongValue

		 /// <summary>
		 /// Builds an IN clause with each value quoted and embedded quotes doubled. For example,
		 /// fieldName "ROUTE_UID" with {"A", "O'B"} gives " ROUTE_UID in ('A','O''B')". A null
		 /// entry becomes '', and an empty array returns an empty string, so the caller must handle
		 /// that case before appending the result to a WHERE clause.
		 /// </summary>
		 protected string addQueryArray(string fieldName, string[] values)
        {
            string str = "";
            for(int index=0; index< values.Length; index++)
            {
                if (index == 0)
                    str = str + " " + fieldName + " in (";
                
                str = str + "'" + (values[index] ?? "").Replace("'", "''") + "'";

                if (index == values.Length - 1)
                    str += ")";
                else
                    str += ",";
            }
            return str;
        }
        #endregion
    }//End of class
}
