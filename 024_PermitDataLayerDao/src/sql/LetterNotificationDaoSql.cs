/*
 * Reads and writes rows of coo.LETTER_NOTIFICATION through parameterized SQL commands, using the
 * connection, command and reader helpers inherited from BasicDaoSql. Each public method opens its
 * own connection, builds a command from one of the SQL string fields, binds parameters by name,
 * executes, and releases the command, any reader and the connection in a finally block. Any
 * DbException is logged and rethrown wrapped in a DaoException. The search method joins to
 * coo.LETTER and appends one AND clause per filled search field, mapping each row through rsToDto.
 * Insert leaves NOTIFICATION_ID out of its column list, and getMaxNotificationId reports the
 * largest existing id, or 0 when the table is empty.
 */
namespace PermitDataLayer.Dao.sql
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using GenUtil.Dto.OO;
    using GenUtil.Util;


    /// <summary>
    /// Dao for LETTER_NOTIFICATION table insert, retrieve, update operations
    /// </summary>

    public class LetterNotificationDaoSql:BasicDaoSql, LetterNotificationDao   
    {
       
        /// <summary>
        /// Insert a row in LETTER_NOTIFICATION
        /// </summary>
        /// <param name="LetterNotificationDto">information to be inserted</param>
        public void insertLetterNotificationDto(LetterNotificationDto letterNotificationDto)
        {
            logger.debug("Entering LetterNotificationDaoDb2sp.insertLetterNotificationDto()");

            DbConnection dbConn = null;
            DbCommand statement = null;
            try
            {
            	dbConn = getDatabaseConnection();
                statement = CreateDBCommand(dbConn, SQL_INSERT_LETTER_NOTIFICATION);

                // Six slots, one per placeholder in SQL_INSERT_LETTER_NOTIFICATION; the i++ calls
                // fill slots 0 to 4 and the last call uses slot 5 without incrementing, so adding
                // a column means raising this count as well.
                DbParameter[] dbParams = CreateDBParameter(statement,6);
				
                int i=0;
                PopulateDBParameter(dbParams[i++], "LAST_UPD_TS", letterNotificationDto.getLastUpdTs());
                PopulateDBParameter(dbParams[i++], "LAST_UPD_USERID", letterNotificationDto.getLastUpdUserid());
                PopulateDBParameter(dbParams[i++], "LETTER_ID", letterNotificationDto.getLetterId());
                PopulateDBParameter(dbParams[i++], "LOCATION_OF_RECORD", letterNotificationDto.getLocationOfRecord());
            
                PopulateDBParameter(dbParams[i++], "NOTIFICATION_TARGET", letterNotificationDto.getNotificationTarget());
                PopulateDBParameter(dbParams[i], "NOTIFICATION_TYPE", letterNotificationDto.getNotificationType());
                
                // Parameters are attached only after all of them are populated, and they bind by
                // name to the @ placeholders in the insert text.
                statement.Parameters.AddRange(dbParams);
             
			    statement.ExecuteNonQuery();
            }

            catch (DbException e)
            {
                // The DTO's values, as rendered by StringUtil.InvokeMethods, are written to the
                // log so the failing row can be identified before the exception is wrapped.
                logger.fatal("Exception in LetterNotificationDaoDb2sp.insertLetterNotificationDto()-Data[" + StringUtil.InvokeMethods(letterNotificationDto) + "]" + e.Message, e);

                throw new DaoException("Exception in LetterNotificationDaoDb2sp.insertLetterNotificationDto():" + e.Message, e);
            }

            finally
            {
             // Runs whether the insert succeeded or threw, so the command is disposed and the
             // connection closed on every path.
             if (statement != null )
                   statement.Dispose();
             
                     
                if (dbConn != null )
                   dbConn.Close();
            }
            
            logger.debug("Exiting LetterNotificationDaoDb2sp.insertLetterNotificationDto()");

        }
        
       
		
        /// <summary>
        /// The WHERE clause already holds the join condition, so every optional filter below can be
        /// appended as " And ...". SELECT * returns the columns of both tables, and rsToDto relies
        /// on this to read CAN from LETTER.
        /// </summary>
        private string SQL_GET_LETTER_NOTIFICATION = "Select * from coo.LETTER_NOTIFICATION LN,coo.LETTER LT Where LN.LETTER_ID=LT.LETTER_ID";
        /// <summary>
        /// Gets all LetterNotificationDto 
        ///   
        /// </summary>
        /// <param name="searchValues">LetterNotificationDtoSearchValues</param>
        /// <param name="can">Place Can</param>
		/// <returns>LetterNotificationDto</returns>
        
        public List<LetterNotificationDto> getLetterNotificationDtos(LetterNotificationDto searchValues,int can)
        {
            logger.debug("Entering LetterNotificationDaoDb2sp.getLetterNotificationDtos()");

            // This map is used only to add the can argument to the error log message.
            Dictionary<string, object> searchValueMap = new Dictionary<string, object>();
            searchValueMap.Add("can", can);
            LetterNotificationDto LetterNotificationDtoObj = null;
            List<LetterNotificationDto> letterNotificationDtos = new List<LetterNotificationDto>();
            DbConnection dbConn = null;
            DbCommand statement = null; 
            DbDataReader dr = null;
            try
            {
            	dbConn = getDatabaseConnection();
                // The command starts with the base text; its CommandText is replaced further down,
                // once every filter has been appended and its parameter added.
                statement = CreateDBCommand(dbConn, SQL_GET_LETTER_NOTIFICATION);
                string sql = SQL_GET_LETTER_NOTIFICATION;
				
                DbParameter dbParam =null;
               
				// A can of zero or less means no CAN filter. For example, can = 0 with only
				// LetterId = 12 set yields the base query plus " And LN.LETTER_ID = @LETTER_ID"
				// and one bound parameter.
				if (can > 0)
                {
                    dbParam = statement.CreateParameter();   
                    PopulateDBParameter(dbParam, "CAN", can);
                    sql += " And LT.CAN=@CAN";
                    statement.Parameters.Add(dbParam);
                   
                }

                // searchValues is dereferenced here without a null check, so a null argument
                // throws a NullReferenceException, which the DbException handler does not catch.
                if (searchValues.LetterId > 0)
                {
                    dbParam = statement.CreateParameter();    
                    PopulateDBParameter(dbParam, "LETTER_ID", searchValues.LetterId);
                    sql += " And LN.LETTER_ID = @LETTER_ID";
                    statement.Parameters.Add(dbParam);
                   
                    
                }
                
                if (searchValues.NotificationId>0)
                {
                    dbParam = statement.CreateParameter();    
                    PopulateDBParameter(dbParam, "NOTIFICATION_ID", searchValues.NotificationId);
                    sql += " And LN.NOTIFICATION_ID = @NOTIFICATION_ID";
                    statement.Parameters.Add(dbParam);
                
                }

				// A null or empty NotificationType adds no filter.
				if (!( String.IsNullOrEmpty(searchValues.NotificationType)))
                {
                   dbParam = statement.CreateParameter();  
                    PopulateDBParameter(dbParam, "NOTIFICATION_TYPE", searchValues.NotificationType);
                    sql += " And LN.NOTIFICATION_TYPE = @NOTIFICATION_TYPE";
                    statement.Parameters.Add(dbParam);
                    
                
                }

                // DateTime.MinValue stands for no date filter. CONVERT style 101 renders both
                // sides as a 10-character mm/dd/yyyy string, so rows match on calendar day alone;
                // a row updated in the afternoon matches a search value at midnight of the same
                // day.
                if (searchValues.LastUpdTs!=DateTime.MinValue)
                {
                    dbParam = statement.CreateParameter();    
                    PopulateDBParameter(dbParam, "LAST_UPD_TS", searchValues.LastUpdTs);
                    sql += " And CONVERT(CHAR(10), LN.LAST_UPD_TS,101) = CONVERT(CHAR(10),@LAST_UPD_TS,101)";
                    statement.Parameters.Add(dbParam);
                    

                    
                
                }

                // The final text, with every appended clause, is set just before execution so it
                // matches the parameters added above.
                statement.CommandText = sql;
				dr = statement.ExecuteReader();

                // Each row becomes one DTO; with no matching rows the method returns an empty
                // list, not null.
                while (dr.Read())
                {
                    
                    LetterNotificationDtoObj = rsToDto(dr);
                    letterNotificationDtos.Add(LetterNotificationDtoObj);
                    
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in LetterNotificationDaoDb2sp.getLetterNotificationDtos()-Data[" + StringUtil.InvokeMethods(searchValues) + "," + StringUtil.GiveStringOfParas(searchValueMap) + "]" + e.Message, e);

                throw new DaoException("Exception in LetterNotificationDaoDb2sp.getLetterNotificationDtos():" + e.Message, e);
            }

            finally
            {
             
                // Cleanup runs on every path; each object is released only if it was created
                // before any failure.
                if (statement != null)
                    statement.Dispose();

                if (dr != null)
                    dr.Close();

                if (dbConn != null )
                   dbConn.Close();
            }
            
            logger.debug("Exiting LetterNotificationDaoDb2sp.getLetterNotificationDtos()");

            return letterNotificationDtos;

        }

		
        /// <summary>
        /// update a row in LETTER_NOTIFICATION
        /// </summary>
        /// <param name="LetterNotificationDto">information to be updated</param>
        public void updateLetterNotificationDto(LetterNotificationDto letterNotificationDto)
        {
            logger.debug("Entering LetterNotificationDaoDb2sp.updateLetterNotificationDto()");

            DbConnection dbConn = null;
            DbCommand statement = null;
            try
            {
            	dbConn = getDatabaseConnection();
                statement = CreateDBCommand(dbConn, SQL_UPDATE_LETTER_NOTIFICATION);

                // Seven parameters here, one more than the insert, because NOTIFICATION_ID appears
                // in the update's WHERE clause.
                DbParameter[] dbParams = CreateDBParameter(statement,7);
				
                int i=0;
                PopulateDBParameter(dbParams[i++], "LAST_UPD_TS", letterNotificationDto.getLastUpdTs());
                PopulateDBParameter(dbParams[i++], "LAST_UPD_USERID", letterNotificationDto.getLastUpdUserid());
                PopulateDBParameter(dbParams[i++], "LETTER_ID", letterNotificationDto.getLetterId());
                PopulateDBParameter(dbParams[i++], "LOCATION_OF_RECORD", letterNotificationDto.getLocationOfRecord());
                PopulateDBParameter(dbParams[i++], "NOTIFICATION_ID", letterNotificationDto.getNotificationId());
                PopulateDBParameter(dbParams[i++], "NOTIFICATION_TARGET", letterNotificationDto.getNotificationTarget());
                // LETTER_ID, NOTIFICATION_ID and NOTIFICATION_TYPE bind only to the WHERE clause
                // of the update, so they select the row and are never changed by this method.
                PopulateDBParameter(dbParams[i], "NOTIFICATION_TYPE", letterNotificationDto.getNotificationType());
                
                statement.Parameters.AddRange(dbParams);
              
			    // The affected-row count is discarded, so a DTO whose key matches no row completes
			    // without error and changes nothing.
			    statement.ExecuteNonQuery();
            }

            catch (DbException e)
            {
                // The same logging and wrapping pattern as the insert, with the updated DTO's
                // values in the message.
                logger.fatal("Exception in LetterNotificationDaoDb2sp.updateLetterNotificationDto()-Data[" + StringUtil.InvokeMethods(letterNotificationDto) + "]" + e.Message, e);

                throw new DaoException("Exception in LetterNotificationDaoDb2sp.updateLetterNotificationDto():" + e.Message, e);
            }

            finally
            {
             if (statement != null )
                   statement.Dispose();
             
             
                if (dbConn != null )
                   dbConn.Close();
            }
            
            logger.debug("Exiting LetterNotificationDaoDb2sp.updateLetterNotificationDto()");

        }

        /// <summary>
        /// Maps the results from the query to Data object.
        /// </summary>
        /// <param name="dr">DbDataReader</param>
        /// <returns>Data object</returns>

        private LetterNotificationDto rsToDto(DbDataReader dr)
        {
            // The result stays null only when the reader is null; getLetterNotificationDtos always
            // passes a reader positioned on a row.
            LetterNotificationDto letterNotificationDto = null;

            if (dr != null)
            {
                letterNotificationDto = new LetterNotificationDto();
                // Columns are read by name through the base-class getters, so the column aliases
                // in the query must keep these names.
                letterNotificationDto.setLastUpdTs(getDateTimeValue(dr,"LAST_UPD_TS"));
                letterNotificationDto.setLastUpdUserid(getStringValue(dr,"LAST_UPD_USERID"));
                letterNotificationDto.setLetterId(getIntValue(dr,"LETTER_ID"));
                letterNotificationDto.setLocationOfRecord(getStringValue(dr,"LOCATION_OF_RECORD"));
                letterNotificationDto.setNotificationId(getIntValue(dr,"NOTIFICATION_ID"));
                letterNotificationDto.setNotificationTarget(getStringValue(dr,"NOTIFICATION_TARGET"));
                letterNotificationDto.setNotificationType(getStringValue(dr,"NOTIFICATION_TYPE"));
                // CAN belongs to coo.LETTER, so this mapper works only with a query joined to that
                // table, such as SQL_GET_LETTER_NOTIFICATION.
                letterNotificationDto.setCAN(getIntValue(dr, "CAN"));
            }

            return letterNotificationDto;
        }

        /// <summary>
        /// The placeholder names must match the names given to the parameters in
        /// insertLetterNotificationDto. NOTIFICATION_ID is not in the column list, so this
        /// statement never supplies a value for it.
        /// </summary>
        private static String SQL_INSERT_LETTER_NOTIFICATION = "Insert into coo.LETTER_NOTIFICATION\r\n            (LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             LETTER_ID,\r\n             LOCATION_OF_RECORD,\r\n           \r\n             NOTIFICATION_TARGET,\r\n             NOTIFICATION_TYPE)\r\n            values\r\n            (@LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @LETTER_ID,\r\n             @LOCATION_OF_RECORD,\r\n            \r\n             @NOTIFICATION_TARGET,\r\n             @NOTIFICATION_TYPE)";

        /// <summary>
        /// Updates four columns. A row is found by the three WHERE keys, so a change of type or
        /// letter cannot be written through this statement.
        /// </summary>
        private static String SQL_UPDATE_LETTER_NOTIFICATION = "Update coo.LETTER_NOTIFICATION\r\n            set LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                LOCATION_OF_RECORD = @LOCATION_OF_RECORD,\r\n                NOTIFICATION_TARGET = @NOTIFICATION_TARGET\r\n            where LETTER_ID = @LETTER_ID\r\n              and NOTIFICATION_ID = @NOTIFICATION_ID\r\n              and NOTIFICATION_TYPE = @NOTIFICATION_TYPE\r\n";

        /// <summary>
        /// Returns a single row; MAX gives NULL when the table has no rows.
        /// </summary>
        private static String SQL_GET_MAX_NOTIFICATION_ID = "SELECT MAX(NOTIFICATION_ID) from coo.LETTER_NOTIFICATION";

        /// <summary>
        /// Creates a new instance of the class <c>LetterNotificationDaoSql</c>
        /// </summary>
        public LetterNotificationDaoSql()
        {}
        
        /// <summary>
        /// Shared by all instances, and used by every method for its entry, exit and failure
        /// messages.
        /// </summary>
        private static AppLogger logger =
            new AppLogger(typeof(LetterNotificationDaoSql));

        	
      	/// <summary>
        /// Get the Maximum notification id from LETTER_NOTIFICATION table
		/// </summary>
		/// <returns>Max NotificationId</returns>
		public int getMaxNotificationId()
		{
            logger.debug("Entering LetterNotificationDaoDb2sp.getMaxNotificationId()");
            DbConnection dbConn = null;
            DbCommand statement = null; 
            DbDataReader dbDataReader = null;
    
            int maxNotificationId =0;
            try
            {
            	dbConn = getDatabaseConnection();
                statement = CreateDBCommand(dbConn, SQL_GET_MAX_NOTIFICATION_ID);
               
				dbDataReader = statement.ExecuteReader();

                // MAX always yields one row, so Read only fails if the query returns nothing at
                // all, and the result then stays at its initial 0.
                if ( dbDataReader.Read())
                {
                    // A NULL maximum, from an empty table, becomes 0; with existing ids 3 and 7
                    // the method returns 7.
                    maxNotificationId = dbDataReader[0] == DBNull.Value ? 0 : Convert.ToInt32(dbDataReader[0]);
                }
            

            }
            catch (DbException sqle)
            {
            	// Only the exception text is logged here, since this query takes no input data.
            	logger.fatal("Exception in LetterNotificationDaoDb2sp.getMaxNotificationId():" + sqle);
            	throw new DaoException("Exception in LetterNotificationDaoDb2sp.getMaxNotificationId():" + sqle.Message,sqle);
            }
            finally
            {
             
                if (statement != null)
                    statement.Dispose();

                if (dbDataReader != null)
                    dbDataReader.Close();
                    
                if (dbConn != null )
                   dbConn.Close();
            }
	     logger.debug("Exiting LetterNotificationDaoDb2sp.getMaxNotificationId()");

         

	     // The value is read, not reserved, so it can change once another row is inserted after
	     // this call returns.
	     return maxNotificationId;
	  }
	  
    }
}
