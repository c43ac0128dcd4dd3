/*
 * Reads one text value from the coo.MCS_TODAYS_THOUGHTS table through the connection and provider
 * name that BasicDaoSql supplies. GetTodaysThought runs a fixed query through a provider-specific
 * data adapter, takes the THOUGHT_TXT column of the first returned row, and logs and rethrows any
 * failure as a DaoException.
 */
using System;
using System.Data;
using System.Data.Common;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitDataLayer.Dao.sql
{ 
  /// <summary>
  /// To get the Todays Thought from Db 
  /// </summary>
  public class TodaysThoughtDaoSql : BasicDaoSql, TodaysThoughtDao
  {    
    #region Local Variable Declaration

    private static AppLogger logger = new AppLogger(typeof(TodaysThoughtDaoSql));
    /// <summary>
    /// Every row sharing the highest DAY_ID matches, so duplicates of that id all come back; on an
    /// empty table MAX yields NULL and no row matches.
    /// </summary>
    private static string GET_TODAYS_THOUGHT = "SELECT * "
                                                        + "FROM coo.MCS_TODAYS_THOUGHTS "
                                                        + "WHERE DAY_ID =(SELECT MAX(DAY_ID) FROM coo.MCS_TODAYS_THOUGHTS)";
    #endregion

    #region Constructor
    /// <summary>
    /// Constructor
    /// </summary>
    public TodaysThoughtDaoSql(){}
        
    #endregion

    /// <summary>
    /// This method gets todays thought
    /// </summary>
    /// <returns>string</returns>
    public string GetTodaysThought()
    {    	
        logger.debug("Entering in TodaysThoughtDaoDb2sp.GetTodaysThought()");
        DbCommand dbCommand = null;
        DbConnection objConn = null;
        DataSet dataSet = new DataSet();
        string description = "";

        try
        {
            #region  Generic Code - DO NOT Modify
            objConn = getDatabaseConnection();
            dbCommand = objConn.CreateCommand();
            // The adapter is built from the factory named by getProviderName rather than from a
            // fixed provider type, and it runs dbCommand when Fill is called.
            DbDataAdapter objDataAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
            dbCommand.CommandText = GET_TODAYS_THOUGHT;
            dbCommand.CommandType = CommandType.Text;
            objDataAdapter.SelectCommand = dbCommand;
            objDataAdapter.Fill(dataSet);
            #endregion
            
            // Only the first row is read; an empty result throws IndexOutOfRangeException, which
            // the general catch wraps, while a database NULL in THOUGHT_TXT becomes an empty
            // string through DBNull.ToString.
            description = dataSet.Tables[0].Rows[0]["THOUGHT_TXT"].ToString();
        }
        catch (DbException se)
        {
            // Database errors are caught ahead of the general handler to get their own message
            // prefix; both handlers keep the original as the inner exception.
            logger.fatal("Exception in  TodaysThoughtDaoDb2sp.GetTodaysThought() - Exception : " + se); 
            throw new DaoException("SQLException : TodaysThoughtDaoDb2sp.GetTodaysThought(): " + se.Message ,se);
        }
        catch (Exception e)
        {
            logger.fatal("Exception in  TodaysThoughtDaoDb2sp.GetTodaysThought() - Exception : " + e); 
            throw new DaoException("Exception : TodaysThoughtDaoDb2sp.GetTodaysThought(): " + e.Message ,e);
        }        
        finally
        {
            #region  Generic Code - DO NOT Modify
            try
            {
                // Close errors are swallowed so they neither hide an exception already in flight
                // nor discard a result already read.
                if (objConn != null) objConn.Close();
            }
            catch (DbException)
            {
            }
            #endregion
        }
        logger.debug("Ending in TodaysThoughtDaoDb2sp.GetTodaysThought()");
        return description;
    }
  }
}
