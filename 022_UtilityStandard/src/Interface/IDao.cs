using System;
using System.Data;

namespace Utility.Standard.Interface
{
    /// <summary>
    /// This interface represents all the common database operation available in a dao implementation.
    /// To Work with the Database
    /// </summary>
    public interface IDao
    {
        /// <summary>
        /// Gets the database connection.
        /// It is responsibility of the caller to close the connection.
        /// </summary>
        /// <returns>
        /// IDbConnection object.
        /// </returns>
        IDbConnection getDatabaseConnection();
        IDbConnection getCviewDatabaseConnection();
        /// <summary>
        /// Gets the database connection.
        /// It is NOT reponsibility of the caller to close the connection.
        /// </summary>
        /// <returns>
        /// IDbConnection object.
        /// </returns>
        IDbConnection getClosedDatabaseConnection();
        IDbDataAdapter CreateIDbDataAdapter();

        void DisposeIDbDataAdapter(IDbDataAdapter adapter);

        string getParameterString(string para);

        /// <summary>
        /// Database Parameter
        /// </summary>
        /// <param name="con"></param>
        /// <param name="sqlQuery"></param>
        /// <returns></returns>
        IDbCommand CreateIDbCommand(IDbConnection con, string sqlQuery);

        IDbDataParameter[] CreateIDbDataParameter(IDbCommand cStmt, int paramNo);

        void PopulateIDbDataParameter(IDbDataParameter para, string fieldName, object value);
        void PopulateIDbDataParameterToUpper(IDbDataParameter para, string fieldName, string value);

        void PopulateDBParameterNoCase(IDbDataParameter para, string fieldName, object value);

        /// <summary>
        /// Add To Query array
        /// </summary>

        string addQueryArray(string fieldName, string[] values, bool withIn);

        string addQueryArray(string fieldName, int[] values, bool withIn);

        object getProperDate(DateTime para);

        /// <summary>
        /// Gets the integer value.
        /// </summary>
        /// <param name="rs">The rs.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns></returns>
        int getIntValue(IDataReader rs, string fieldName);
        /// <summary>
        /// getter to int value null able
        /// </summary>
        /// <param name="rs">datareader</param>
        /// <param name="fieldName">fieldname</param>
        /// <returns>Nullable int type </returns>
        int? getIntValueNullable(IDataReader rs, string fieldName);
        /// <summary>
        /// Gets the decimal value.
        /// </summary>
        /// <param name="rs">The rs.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns></returns>
        decimal getDecimalValue(IDataReader rs, string fieldName);

        short getShortValue(IDataReader rs, string fieldName);
        /// <summary>
        /// Gets the double value.
        /// </summary>
        /// <param name="rs">The rs.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns></returns>
        double getDoubleValue(IDataReader rs, string fieldName);

        /// <summary>
        /// Gets the string value.
        /// </summary>
        /// <param name="rs">The rs.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns></returns>
        string getStringValue(IDataReader rs, string fieldName);
        /// <summary>
        /// getting DateTime value
        /// </summary>
        /// <param name="rs"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        DateTime getDateTimeValue(IDataReader rs, string fieldName);

        TimeSpan getTimeStampValue(IDataReader rs, string fieldName);

        /// <summary>
        /// Gets the long value.
        /// </summary>
        /// <param name="rs">The rs.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns></returns>
        long getLongValue(IDataReader rs, string fieldName);


        /// <summary>
        /// Gets the object value.
        /// </summary>
        /// <param name="rs">The rs.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns></returns>
        object getObjectValue(IDataReader rs, string fieldName);

        /// <summary>
        /// Add To Query array
        /// </summary>
        String addQueryArray(String fieldName, String[] values);

        void AddRange(IDbCommand pstmt, IDbDataParameter[] para);

        int givePagedCount(IDbConnection con, IDbDataParameter[] para, string query);

        IDbCommand givePaged(IDbConnection con, IDbDataParameter[] para, string query, int index, int count, string firstField, string dir, int totalCount = -1);

        /// <summary>
        /// Converts the specified SQL Server column into a integer.
        /// This method returns a ready to use SQL query which can be put as part of WHERE or ORDER BY.
        /// Example: CONVERT(INT, NUMBER_COL) = 300
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        string queryForIntegerConversion(string columnName);

        /// <summary>
        /// Converts decimal and float values of Sql server database into a COMMON Format. This method returns a ready to use SQL query which can be put as part of WHERE or ORDER BY.
        /// Example: CONVERT(float, NUMBER_COL) = 300
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        string queryForDecimalFloatConversion(string columnName);

        /// <summary>
        /// Converts the values of varchar, nvarchar of SQL Server database into common format.This method returns a ready to use SQL query which can be put as part of WHERE or ORDER BY.
        /// For IRP database, Oracle does not have Varchar(Max).It has nVarchar(4000).Hence when we use an query containing max then it throws an exception.
        /// This method will ensure that we do not have to handle it by a try catch where the calling method passes the max as it is.
        /// Example: CONVERT(VARCHAR(MAX), COL1) = 'SAMPLE'
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        string queryForStringConversion(string columnName);

        /// <summary>
        /// Converts to DATE format.
        /// This method returns a ready to use SQL query which can be put as part of WHERE or ORDER BY.
        /// Example: CONVERT(DATE, DATE_COL)
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        string queryForDateConversion(string columnName);

        string queryForCurrentDate();

        string queryForWeekConversion(string columnName);

        string queryForYearConversion(string columnName);
        string queryForEncrypt(string key, string value);
        string QueryForDecrypt(string key, string value);
        string queryForTopNRows(string query, int noOfRows);
        string queryForGetSequenceNo(string sequenceName);
        String queryForConcateString(String[] arguments, char delimeter);
        string queryForConvertDateInto24HourFormat(string dateColumn);
        string queryForLength(string columnName);
        string queryForCombineDatepartAndTimePart(string DateColumn, string TimeColumn);
        string getNameSearchWildCard(string value);
    }
}
