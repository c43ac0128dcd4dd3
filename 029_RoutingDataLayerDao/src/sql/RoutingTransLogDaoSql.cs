/*
 * Reads, appends and flags rows of the MCS_TRANS_LOG table through ADO.NET commands built from SQL
 * strings held in static fields. Each public method gets its own connection from the base class,
 * binds named parameters, copies each result row into a RoutingTransLogDto and closes the reader,
 * command and connection in a finally block. openCursor is the exception: it leaves its reader and
 * connection open for the caller. Most reads are limited to one session through a subquery on
 * MCS_SRVC_TRANS, and most skip rows whose control flag is 'B', which is the flag updateTransLog
 * sets. Cursor access must follow a fixed order: openCursor, then fetchCursor until it returns
 * null, then colseCursor.
 */
#region USING DIRECTIVES
using System;
using System.Collections;
using System.Data.Common;
using System.Collections.Generic;

using RoutingGenUtil.Dto;

using GenUtil.Util;
using System.Data;
#endregion

namespace RoutingDataLayer.Dao.sql
{
	/// <summary>
	/// Data access for transaction log rows. SCHEMA, getDatabaseConnection and getParameterString
	/// come from BasicDaoSql. The class holds no instance state, so every call stands alone and
	/// opens and releases its own connection, except the cursor methods, which pass a reader
	/// between calls.
	/// </summary>
	public class RoutingTransLogDaoSql:BasicDaoSql,RoutingTransLogDao 
	{
		#region INTERNAL DATA MEMBERS

		/// <summary>
		/// Static, so one logger is shared by all instances. Every method logs a debug line on
		/// entry and exit, and a fatal line with its inputs before it wraps an exception.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(RoutingTransLogDaoSql));		// for logging

 		/// <summary>
 		/// Returns the log rows of one transaction, newest first, and leaves out rows flagged 'B'.
 		/// The IN subquery ties the transaction to the session. For example, if transaction 500
 		/// belongs to session 10, a call with session 11 returns no rows, even though rows for 500
 		/// exist. openCursor runs this same text.
 		/// </summary>
 		private static String SQL_FETCH_TRANSLOG_TRANSID 
			= " SELECT *  FROM "+SCHEMA+".MCS_TRANS_LOG "
			+ " WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID " 
			+ " AND CONTROL_RECORD_F !='B' " 
			+ " AND SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID " 
			+ " FROM "+SCHEMA+".MCS_SRVC_TRANS "+" WHERE SESSION_NBR = @SESSION_NBR) " 
			+ " ORDER BY LOG_SRVC_TS DESC";

		/// <summary>
		/// Returns every log row in the session that carries the given program group, across all of
		/// its transactions, newest first. Rows flagged 'B' are left out.
		/// </summary>
		private static String SQL_FETCH_TRANSLOG_PROGRAMID 
			= " SELECT * FROM "+SCHEMA+".MCS_TRANS_LOG "
			+ " WHERE PROGRAM_GROUP_IND=@PROGRAM_GROUP_IND " 
			+ " AND CONTROL_RECORD_F !='B' " 
			+ " AND SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID " 
			+ " FROM "+SCHEMA+".MCS_SRVC_TRANS "+" WHERE SESSION_NBR = @SESSION_NBR) " 
			+ " ORDER BY LOG_SRVC_TS DESC";

		/// <summary>
		/// Combines the two queries above. A row must match the program group, the transaction id
		/// and the session's transactions, and must not be flagged 'B'.
		/// </summary>
		private static String SQL_FETCH_TRANSLOG_PROGRAMID_TRANSID 
			= " SELECT * FROM "+SCHEMA+".MCS_TRANS_LOG " 
			+ " WHERE PROGRAM_GROUP_IND=@PROGRAM_GROUP_IND "
			+ " AND CONTROL_RECORD_F !='B' "
			+ " AND SRVC_TRANS_ID = @SRVC_TRANS_ID"
			+ " AND SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID "
            + " FROM " + SCHEMA + ".MCS_SRVC_TRANS " + " WHERE SESSION_NBR = @SESSION_NBR) "
			+ " ORDER BY LOG_SRVC_TS DESC";

		/// <summary>
		/// Returns all log rows of every transaction in the session, newest first. It uses &lt;&gt;
		/// where the queries above use !=, but the filter on 'B' is the same.
		/// </summary>
		private static String SQL_FETCH_TRANSLOG_SESSIONNBR 
			= " SELECT * FROM "+SCHEMA+".MCS_TRANS_LOG "
			+ " WHERE SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID " 
		  	+ " FROM "+SCHEMA+".MCS_SRVC_TRANS "+" WHERE SESSION_NBR = @SESSION_NBR) " 
			+ " AND CONTROL_RECORD_F <> 'B' " 
			+ " ORDER BY LOG_SRVC_TS DESC";

		/// <summary>
		/// The VALUES list names no columns, so the ten parameters must follow the table's column
		/// order exactly. Adding a column to the table, or reordering the values, breaks this
		/// insert or puts values in the wrong columns.
		/// </summary>
		private static String SQL_INSERT_TRANSLOG 
			= " INSERT INTO "+SCHEMA+".MCS_TRANS_LOG "
			+ " VALUES(@SRVC_TRANS_ID,@LOG_SRVC_TS,@DB2_TABLE_NAME,@CONTROL_RECORD_F,@ROW_IMAGE_TXT"
            + ",@TABLE_ACTION_IND,@ROW_IMAGE_TYPE_IND,@PROGRAM_GROUP_IND,@LAST_UPD_TS,@LAST_UPD_USERID)";

		/// <summary>
		/// Returns the IRP_FLEET rows of one transaction whose timestamp equals the largest
		/// timestamp among that transaction's IRP_FLEET rows. In practice this is the latest fleet
		/// image. Unlike the other session queries, this one has no filter on the control flag.
		/// Several rows can come back if they share that latest timestamp.
		/// </summary>
		private static String SQL_FETCH_FlEET_TRANSLOG 
			= " SELECT *  FROM "+SCHEMA+".MCS_TRANS_LOG "
			+ " WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID " 
			+ " AND SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID " 
			+ " FROM "+SCHEMA+".MCS_SRVC_TRANS "+" WHERE SESSION_NBR = @SESSION_NBR) " 
			+ " AND DB2_TABLE_NAME='IRP_FLEET' "
			+ " AND LOG_SRVC_TS IN( SELECT MAX(LOG_SRVC_TS) "
			+ " FROM "+SCHEMA+".MCS_TRANS_LOG "+" WHERE SRVC_TRANS_ID=@MAX_SRVC_TRANS_ID "
			+ " AND SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID " 
			+ " FROM "+SCHEMA+".MCS_SRVC_TRANS "+" WHERE SESSION_NBR =@MAX_SESSION_NBR) " 
			+ " AND DB2_TABLE_NAME='IRP_FLEET')";

		/// <summary>
		/// Marks one log row with the 'B' flag and stamps the user and time. The transaction id and
		/// the log timestamp together select the row. Once flagged, the row drops out of the fetch
		/// queries that exclude 'B'.
		/// </summary>
		private static String SQL_UPD_TRANSLOG 
			= " UPDATE " + SCHEMA + ".MCS_TRANS_LOG " 
			+ " SET CONTROL_RECORD_F='B'"
			+ ",LAST_UPD_USERID = @LAST_UPDATED_USERID"
			+ ",LAST_UPD_TS= @LAST_UPDATED_TS " 
			+ " WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID" 
			+ " and LOG_SRVC_TS=@LOG_SRVC_TS";

		/// <summary>
		/// Finds the transaction of the newest log entry whose row text matches the pattern.
		/// Matching entries are returned newest first, and only the first row read is used.
		/// </summary>
		private static String SQL_GET_SRVC_TRANS_ID 
			= " SELECT SRVC_TRANS_ID " 
			+ " FROM "+SCHEMA+".MCS_TRANS_LOG "+" WHERE DB2_TABLE_NAME = @DB2_TABLE_NAME " 
			+ " AND CONTROL_RECORD_F <> @CONTROL_RECORD_F"
			+ " AND ROW_IMAGE_TYPE_IND = @ROW_IMAGE_TYPE_IND " 
			+ " AND ROW_IMAGE_TXT LIKE @ROW_IMAGE_TXT "
			+ " ORDER BY LOG_SRVC_TS DESC";

		/// <summary>
		/// Finds update before-images ('U' action, 'B' image type) for a transaction that are
		/// strictly older than the given timestamp, newest first. DB2_TABLE_NAME is matched with
		/// LIKE, so the caller's value works as a prefix once a wildcard is appended.
		/// </summary>
		private static String SQL_FETCH_BEFORE_IMAGE 
			= " SELECT *  " 
			+ " FROM " 
			+ " "+SCHEMA+".MCS_TRANS_LOG "+" WHERE CONTROL_RECORD_F <> 'B' "
			+ " AND DB2_TABLE_NAME LIKE @DB2_TABLE_NAME "
			+ " AND TABLE_ACTION_IND='U' " 
			+ " AND ROW_IMAGE_TYPE_IND='B' "
			+ " AND SRVC_TRANS_ID=@SRVC_TRANS_ID "
			+ " AND LOG_SRVC_TS < @LOG_SRVC_TS "
			+ " ORDER BY LOG_SRVC_TS desc";

		#endregion
		#region Constructors
		/// <summary>
		/// default no-arg constructor.
		///
		/// </summary>
		public RoutingTransLogDaoSql()
		{
		}

		#endregion
		#region PUBLIC METHODS

		/// <summary>
		///fetchTransLog(long sessionNbr):
		///
		/// </summary>
		public RoutingTransLogDto[] fetchTransLog(long sessionNbr) 
		{
			logger.debug("Entering in  RoutingTransLogDaoSql.fetchTransLog()");
			// database connection 
			DbConnection con = null;
			DbCommand stmt = null;
			DbDataReader rs = null;
			// Collects the DTOs in reader order, which the query sorts newest first, so the
			// returned array keeps that order.
			ArrayList retList=new ArrayList();
			
			// Holds the inputs only for the fatal log message. Nothing reads it on the success
			// path.
			Dictionary<String, Object> debugData = new Dictionary<String, Object>(); 

			debugData.Add("sessionNbr",sessionNbr);

			try
			{
				// Each call opens a fresh connection, and the finally block below closes it,
				// whether the method succeeds or fails.
				con=getDatabaseConnection();

				stmt=con.CreateCommand() ;

				stmt.CommandText = SQL_FETCH_TRANSLOG_SESSIONNBR;

				stmt.CommandType = CommandType.Text;
                
                
				// One parameter, because this query binds only the session number, used inside its
				// subquery.
				DbParameter[]param={
								 stmt.CreateParameter()
								};

				param[0].ParameterName = getParameterString("SESSION_NBR");
				param[0].Value =sessionNbr;

				stmt.Parameters.AddRange(param);

				// The reader stays open while rows are copied. All column reads must happen before
				// the finally block closes it.
				rs=stmt.ExecuteReader();

				
				// fetching Translog
				while(rs.Read())
				{
					// A new DTO for each row, so every array element is a separate object.
					RoutingTransLogDto translogDto=new RoutingTransLogDto();  

                	# region for fetching transLog
					// setting the transLog Data ..
					int serviceTransId=rs.GetInt32(rs.GetOrdinal("SRVC_TRANS_ID"));
					// The id is read as a 32-bit integer and widened to the DTO's long setter.
					translogDto.setServiceTransID((long)serviceTransId);				

					DateTime logServiceTs=rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));
					
					translogDto.setLogServiceTs(logServiceTs);
	
					String tableActionInd=rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));

					translogDto.setTableActionInd(tableActionInd);		
	
					String controlRecordF=rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));

					translogDto.setControlRecordF(controlRecordF);
	
					String rowImageTypeInd=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));

					translogDto.setRowImageTyeInd(rowImageTypeInd);		
	
					String programGroupInd=rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));		

					translogDto.setProgramGroupInd(programGroupInd);
	
					String db2TableName=rs.GetString(rs.GetOrdinal("DB2_TABLE_NAME"));

					translogDto.setdb2TableName(db2TableName);

					String rowImageText=rs. GetString(rs.GetOrdinal("ROW_IMAGE_TXT")).ToString();

					translogDto.setRowImageText(rowImageText);

					// The list holds a reference to the DTO, so the two setters that follow still
					// fill in the object stored in the list.
					retList.Add(translogDto);

					DateTime lastUpdTs=rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));

					translogDto.setlastUpdTs(lastUpdTs);

					String lastUpdUser=rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));

					translogDto.setlastUpdUser(lastUpdUser);	
                	#endregion for fetching transLog 
				}
			}
			catch (DbException dse)
			{
				// The DbException handler must come before the general Exception handler, because
				// C# rejects a general catch placed ahead of a more specific one. Both handlers
				// log the inputs and rethrow as DaoException, keeping the original as the inner
				// exception.
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().fetchTransLog()-Data["+StringUtil.GiveStringOfParas(debugData)+"]" + dse.Message, dse);
				
				throw new DaoException("SQLException : RoutingTransLogDaoSql.fetchTransLog(long) : " + dse.Message,dse);					
			}
			catch (Exception e)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().fetchTransLog()-Data["+StringUtil.GiveStringOfParas(debugData)+"]" + e.Message	, e);
				
				throw new DaoException("Exception : RoutingTransLogDaoSql.fetchTransLog(long) : " + e.Message,	e);
			}
			finally
			{
				// Release runs in order: reader first, then command, then connection. Each step is
				// guarded by a null check, because a failure can happen before any of them exists.
				if (rs != null)
					rs.Close();
				
				if (stmt != null)
					stmt.Cancel();
				
				if (con != null)
					con.Close();
			}
			logger.debug("Ending RoutingTransLogDaoSql.fetchTransLog()");

            retList.TrimToSize();

            RoutingTransLogDto[] array = new RoutingTransLogDto[retList.Count];

            // Gives a typed array. The cast holds because only RoutingTransLogDto objects are ever
            // added. With no matching rows the result is an empty array, not null.
            return (RoutingTransLogDto[])retList.ToArray(typeof(RoutingTransLogDto));
        }

		/// <summary>
		///fetchBeforeImage(long serviceTransId,String db2TableName,Timestamp logServiceTs) :
		///
		/// </summary>
        public RoutingTransLogDto fetchBeforeImage(long serviceTransId, string db2TableName, DateTime logServiceTs)
		{	
			logger.debug("Entering in RoutingTransLogDaoSql.fetchBeforeImage()");
			// database connection 
			DbConnection con = null;
			DbCommand stmt = null;
			DbDataReader rs = null;
			// Stays null when no earlier before-image exists, so callers must check for null.
			RoutingTransLogDto translogDto=null;

			Dictionary<String, Object> debugData = new Dictionary<String, Object>(); 

			debugData.Add("serviceTransId",serviceTransId);
			debugData.Add("db2TableName",db2TableName);
			debugData.Add("logServiceTs",logServiceTs);
			
			try
			{
				//connection getting 
				con = getDatabaseConnection();

				stmt= con.CreateCommand();

				//The sql string set for the statement.
				stmt.CommandText = SQL_FETCH_BEFORE_IMAGE;

				stmt.CommandType= CommandType.Text; 
                
				DbParameter[] param={ stmt.CreateParameter()	
									,stmt.CreateParameter()
									,stmt.CreateParameter()
									};	
				
				param[0].ParameterName = getParameterString("DB2_TABLE_NAME");
				// The appended wildcard turns the name into a prefix match. For example,
				// "IRP_FLEET" becomes "IRP_FLEET%" and also matches any longer table name that
				// begins with IRP_FLEET.
				param[0].Value = db2TableName + "%";
				param[1].ParameterName = getParameterString("SRVC_TRANS_ID");
				// Only rows of this transaction are searched. There is no session filter here.
				param[1].Value = serviceTransId;
				param[2].ParameterName = getParameterString("LOG_SRVC_TS");
				// The strict < in the query excludes a row logged exactly at this timestamp, so
				// the entry being examined never comes back as its own before-image.
				param[2].Value = logServiceTs;

				stmt.Parameters.AddRange(param);
				//Executing the SQL.			
				rs= stmt.ExecuteReader() ;
				//Extracting the Dto based on the obtained result .
				if(rs.Read())
				{		
					// Only the first row is read, and the query sorts newest first, so this is the
					// before-image closest to, but before, the given timestamp.
					translogDto=new RoutingTransLogDto();                 
					# region for fetching transLog

					//setting the transLog Dto
					translogDto.setServiceTransID(Convert.ToInt64(rs.GetValue(rs.GetOrdinal("SRVC_TRANS_ID"))));					
					
					// The id above goes through Convert.ToInt64 on the raw value, which accepts
					// any numeric column type. The other readers in this class use GetInt32
					// instead.
					DateTime logServ_Ts=rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));

					translogDto.setLogServiceTs(logServ_Ts);
	
					String tabl_Action_Ind=rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));

					translogDto.setTableActionInd(tabl_Action_Ind);		

					String controlRecordind=rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));

					translogDto.setControlRecordF(controlRecordind);	
	
					String rowImageTypeind=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));		

					translogDto.setRowImageTyeInd(rowImageTypeind);
	
					String groupIndicator=rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));	

					translogDto.setProgramGroupInd(groupIndicator);
	
					String db2TableName1=rs.GetString(rs.GetOrdinal("DB2_TABLE_NAME"));

					translogDto.setdb2TableName(db2TableName1);

					String rowImagetext=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));					

					translogDto.setRowImageText(rowImagetext);
					
					DateTime lastUpdTs=rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));

					translogDto.setlastUpdTs(lastUpdTs);

					String lastUpdUser=rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));

					translogDto.setlastUpdUser(lastUpdUser);
					#endregion  // for fetching transLog
				}				
			}
			catch (DbException dse)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().fetchBeforeImage()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + dse.Message, dse);
				
				throw new DaoException("SQLException : RoutingTransLogDaoSql.fetchBeforeImage(long serviceTransId,String db2TableName,Timestamp logServiceTs) : " + dse.Message, dse);	
			}
			catch (Exception e)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().fetchBeforeImage()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + e.Message	, e);
				
				throw new DaoException("Exception : RoutingTransLogDaoSql.fetchBeforeImage(long serviceTransId,String db2TableName,Timestamp logServiceTs) : " + e.Message, e);
			}
			finally
			{
				if (rs != null)
					rs.Close();
				
				if (stmt != null)
					stmt.Cancel();
				
				if (con != null)
					con.Close();
			}
			logger.debug("Ending RoutingTransLogDaoSql.fetchBeforeImage()");

			// Null when no row matched, otherwise a fully populated DTO.
			return translogDto;
		}

		/// <summary>
		///fetchTransLog(long sessionNbr,long serviceTransId) :
		///
		/// </summary>
        public RoutingTransLogDto[] fetchTransLog(long sessionNbr, long serviceTransId)
		{
			// Returns the non-'B' rows of one transaction, newest first, only if the transaction
			// belongs to the given session. The parameters are bound by name, so their order in
			// the array does not have to match their order in the SQL.
			logger.debug("Entering in RoutingTransLogDaoSql.fetchTransLog()");
			// database connection 
			DbConnection con = null;
			DbCommand stmt = null;
			DbDataReader rs = null;
			ArrayList retList=new ArrayList();			

			Dictionary<String, Object> debugData = new Dictionary<String, Object>(); 

			debugData.Add("sessionNbr", sessionNbr);
			debugData.Add("serviceTransId", serviceTransId);
			
			try
			{
				//connection getting 
				con = getDatabaseConnection();

				stmt= con.CreateCommand();

				//The sql string set for the statement.
				stmt.CommandText = SQL_FETCH_TRANSLOG_TRANSID;

				stmt.CommandType=CommandType.Text; 

                DbParameter[] param={stmt.CreateParameter()
                            		,stmt.CreateParameter()
									}; 

				// Binds the transaction id filter in the outer WHERE clause.
				param[0].ParameterName = getParameterString("SRVC_TRANS_ID");
				param[0].Value =  serviceTransId;	
				
				// Binds the session number used in the subquery that checks the transaction's
				// session.
				param[1].ParameterName = getParameterString("SESSION_NBR");
				param[1].Value =  sessionNbr;

				stmt.Parameters.AddRange(param);

				rs = stmt.ExecuteReader();
		
				// Reads until the reader is exhausted. A transaction that does not belong to the
				// session yields no rows and an empty array.
				while(rs.Read())
				{
					RoutingTransLogDto translogDto=new RoutingTransLogDto(); 
					# region for fetching transLog

					//setting the transLog Dto
					int serviceTransid=rs.GetInt32(rs.GetOrdinal("SRVC_TRANS_ID"));

					translogDto.setServiceTransID((long)serviceTransid);					
					
					DateTime logService_Ts=rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));
					
					translogDto.setLogServiceTs(logService_Ts);
	
					String db2tableName=rs.GetString(rs.GetOrdinal("DB2_TABLE_NAME"));

					translogDto.setdb2TableName(db2tableName);
	
					String tableActionInd=rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));

					translogDto.setTableActionInd(tableActionInd);		
	
					String controlRecordF=rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));
					
					translogDto.setControlRecordF(controlRecordF);
					
					String rowImageTyeInd=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));

					translogDto.setRowImageTyeInd(rowImageTyeInd);		
	
					String groupIndicator=rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));
					
					translogDto.setProgramGroupInd(groupIndicator);
	
					String rowImageText=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));

					translogDto.setRowImageText(rowImageText);
					
					DateTime lastUpdTs=rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));

					translogDto.setlastUpdTs(lastUpdTs);

					String lastUpdUser=rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));

					translogDto.setlastUpdUser(lastUpdUser);

					// The DTO is added only after every setter has run.
					retList.Add(translogDto);
					#endregion  // for fetching transLog
				}
			}

			catch (DbException dse)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().fetchTransLog()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + dse.Message, dse);
				
				throw new DaoException("SQLException : RoutingTransLogDaoSql.fetchTransLog(long sessionNbr,long serviceTransId) : " + dse.Message, dse);	
			}

			catch (Exception e)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().fetchTransLog()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + e.Message, e);
				
				throw new DaoException("Exception : RoutingTransLogDaoSql.fetchTransLog(long sessionNbr,long serviceTransId) : " + e.Message, e);

			}
			finally
			{
				if (rs != null)
					rs.Close();
				
				if (stmt != null)
					stmt.Cancel();
				
				if (con != null)
					con.Close();
			}
			logger.debug("Exiting RoutingTransLogDaoSql.fetchTransLog(long sessionNbr,long serviceTransId)");

            retList.TrimToSize();

            RoutingTransLogDto[] routingTransLogDtos = new RoutingTransLogDto[retList.Count];

			return (RoutingTransLogDto[])retList.ToArray(typeof(RoutingTransLogDto));
        }

		/// <summary>
		///   fetchTransLog(long sessionNbr, String programGroupInd)  :
		///   
		/// </summary>
        public RoutingTransLogDto[] fetchTransLog(long sessionNbr, string programGroupInd)
		{
			// Returns rows of every transaction in the session that match the program group, so
			// one call can span many transactions.
			logger.debug("Entering in RoutingTransLogDaoSql.fetchTransLog()");
			// database connection 
			DbConnection con = null;
			DbCommand stmt = null;
			DbDataReader rs = null;
			ArrayList retList=new ArrayList();

			Dictionary<String, Object> debugData = new Dictionary<String, Object>(); 

			debugData.Add("sessionNbr", sessionNbr);
			debugData.Add("programGroupInd", programGroupInd);
			
			
			try
			{
				//connection getting 
				con = getDatabaseConnection();

				stmt= con.CreateCommand();

				//The sql string set for the statement.
				stmt.CommandText = SQL_FETCH_TRANSLOG_PROGRAMID;

				stmt.CommandType= CommandType.Text; 

				DbParameter[] param={ 
									 stmt.CreateParameter()
									,stmt.CreateParameter()
									}; 

				// The group value is bound exactly as passed. insertTransLog stores groups
				// upper-cased, so a lower-case value here will not match rows written by that
				// method.
				param[0].ParameterName = getParameterString("PROGRAM_GROUP_IND"); 
				param[0].Value = programGroupInd; 
			
				param[1].ParameterName = getParameterString("SESSION_NBR");
				param[1].Value = sessionNbr;

				stmt.Parameters.AddRange(param);

				// Rows arrive newest first, across every matching transaction.
				rs = stmt.ExecuteReader();
				
				// fetching Translog
				while(rs.Read())
				{
					RoutingTransLogDto translogDto=new RoutingTransLogDto();
					# region for fetching transLog

					//setting the transLog Dto
					int serviceTransId=rs.GetInt32(rs.GetOrdinal("SRVC_TRANS_ID"));
					translogDto.setServiceTransID((long)serviceTransId);					

					DateTime logService_Ts=rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));
					
					translogDto.setLogServiceTs(logService_Ts);
	
					String db2tableName=rs.GetString(rs.GetOrdinal("DB2_TABLE_NAME"));

					translogDto.setdb2TableName(db2tableName);
	
					String tableActionInd=rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));

					translogDto.setTableActionInd(tableActionInd);		
	
					String controlRecordF=rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));

					translogDto.setControlRecordF(controlRecordF);
	
					String rowImageTyeInd=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));

					translogDto.setRowImageTyeInd(rowImageTyeInd);		
	
					String groupind=rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));

					translogDto.setProgramGroupInd(groupind);
	
					String rowImageText=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));

					translogDto.setRowImageText(rowImageText);
					
					DateTime lastUpdTs=rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));

					translogDto.setlastUpdTs(lastUpdTs);

					String lastUpdUser=rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));

					translogDto.setlastUpdUser(lastUpdUser);	
					retList.Add(translogDto);
					# endregion //for fetching transLog
				}
			}
			catch (DbException dse)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().fetchTransLog()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + dse.Message, dse);
				
				throw new DaoException("SQLException : RoutingTransLogDaoSql.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd) : " + dse.Message, dse);		
			}

			catch (Exception e)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().fetchTransLog()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + e.Message, e);
				
				throw new DaoException("Exception : RoutingTransLogDaoSql.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd) : " + e.Message, e);

			}
			finally
			{
				if (rs != null)
					rs.Close();
				
				if (stmt != null)
					stmt.Cancel();
				
				if (con != null)
					con.Close();
			}

            retList.TrimToSize();

            RoutingTransLogDto[] routingTransLogDtos = new RoutingTransLogDto[retList.Count];

			logger.debug("Exiting RoutingTransLogDaoSql.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd)");

			// An empty array when the session has no rows for this group.
			return (RoutingTransLogDto[])retList.ToArray(typeof(RoutingTransLogDto));
        }

		/// <summary>
		///fetchTransLog(long sessionNbr, long transId, String programGroupInd) 
		///
		/// </summary>
		/// 
        public RoutingTransLogDto[] fetchTransLog(long sessionNbr, long transId, string programGroupInd)
		{
			// Narrows the result to one transaction and one program group within the session. All
			// three filters must match.
			logger.debug("Entering in RoutingTransLogDaoSql.fetchTransLog()");
			// database connection 
			DbConnection con = null;
			DbCommand stmt = null;
			DbDataReader rs = null;
			ArrayList retList=new ArrayList();

			Dictionary<String, Object> debugData = new Dictionary<String, Object>(); 

			debugData.Add("sessionNbr", sessionNbr);
			debugData.Add("transId", transId);
			debugData.Add("programGroupInd", programGroupInd);

			try
			{
				//connection getting 
				con = getDatabaseConnection();

				stmt= con.CreateCommand();

				//The sql string set for the statement.
				stmt.CommandText = SQL_FETCH_TRANSLOG_PROGRAMID_TRANSID;

				stmt.CommandType = CommandType.Text;

				DbParameter[] param={ stmt.CreateParameter()
									 ,stmt.CreateParameter()
									 ,stmt.CreateParameter()
									 }; 

				// This method binds three names, PROGRAM_GROUP_IND, SESSION_NBR and SRVC_TRANS_ID,
				// matching the three placeholders in SQL_FETCH_TRANSLOG_PROGRAMID_TRANSID.
				param[0].ParameterName = getParameterString("PROGRAM_GROUP_IND");
				param[0].Value = programGroupInd; 

				param[1].ParameterName = getParameterString("SESSION_NBR"); 
				param[1].Value = sessionNbr;

				param[2].ParameterName = getParameterString("SRVC_TRANS_ID");
				param[2].Value = transId;
					
                stmt.Parameters.AddRange(param);

					// Each matching row becomes a new DTO, added to the list in newest-first
					// order.
					rs=stmt.ExecuteReader();
							
					// fetching the Translog
					while(rs.Read())
					{
						RoutingTransLogDto translogDto=new RoutingTransLogDto(); 
						# region for fetching transLog

						//setting the transLog Dto
						int serviceTransId=rs.GetInt32(rs.GetOrdinal("SRVC_TRANS_ID"));

						translogDto.setServiceTransID((long)serviceTransId);				

						DateTime logService_Ts=rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));

						translogDto.setLogServiceTs(logService_Ts);
	
                        String db2tableName = rs.GetString(rs.GetOrdinal("DB2_TABLE_NAME"));
					
						translogDto.setdb2TableName(db2tableName);
	
						String tableActionInd=rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));

						translogDto.setTableActionInd(tableActionInd);		
	
						String controlRecordF=rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));

						translogDto.setControlRecordF(controlRecordF);
	
						String rowImageTyeInd=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));
					
						translogDto.setRowImageTyeInd(rowImageTyeInd);		
	
						String groupInd=rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));

						translogDto.setProgramGroupInd(groupInd);
	
						String rowImageText=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));

						translogDto.setRowImageText(rowImageText);
					
						DateTime lastUpdTs=rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));

						translogDto.setlastUpdTs(lastUpdTs);

						String lastUpdUser=rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));

						translogDto.setlastUpdUser(lastUpdUser);	
						retList.Add(translogDto);
						# endregion//for fetching transLog
					}
			}
			catch (DbException dse)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().fetchTransLog() -Data["+StringUtil.GiveStringOfParas(debugData)+"]" + dse.Message, dse);
				
				throw new DaoException("SQLException : RoutingTransLogDaoSql.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd) : " + dse.Message, dse);		
			}

			catch (Exception e)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().fetchTransLog() -Data["+StringUtil.GiveStringOfParas(debugData)+"]" + e.Message, e);
				
				throw new DaoException("Exception : RoutingTransLogDaoSql.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd) : " + e.Message, e);

			}
			finally
			{
				if (rs != null)
					rs.Close();
				
				if (stmt != null)
					stmt.Cancel();
				
				if (con != null)
					con.Close();
			}

            retList.TrimToSize();

            RoutingTransLogDto[] routingTransLogDtos = new RoutingTransLogDto[retList.Count];

            logger.debug("Exiting RoutingTransLogDaoSql.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd)");

			// An empty array if no row matches all three filters.
			return (RoutingTransLogDto[])retList.ToArray(typeof(RoutingTransLogDto));
        }

		/// <summary>
		///  fetchFleetTransLog(long sessionNbr, long serviceTransID)  :
		/// 
		/// </summary>
        public RoutingTransLogDto fetchFleetTransLog(long sessionNbr, long serviceTransID)
		{
			logger.debug("Entering in RoutingTransLogDaoSql.fetchFleetTransLog()");
			// database connection 
			DbConnection con = null;
			DbCommand stmt = null;
			DbDataReader rs = null;
			// A single DTO is created before the loop and refilled for each row, so with several
			// rows the last one read wins. With no rows, the method returns this empty DTO rather
			// than null, unlike fetchBeforeImage.
			RoutingTransLogDto translogDto=new RoutingTransLogDto();
			ArrayList retList=new ArrayList();

			Dictionary<String, Object> debugData = new Dictionary<String, Object>(); 

			debugData.Add("sessionNbr", sessionNbr);
			debugData.Add("serviceTransID", serviceTransID);
			
			try
			{
				//connection getting 
				con = getDatabaseConnection();

				stmt= con.CreateCommand();

				//The sql string set for the statement.
				stmt.CommandText = SQL_FETCH_FlEET_TRANSLOG;

				stmt.CommandType = CommandType.Text;
                
				// The outer filter and the MAX subquery take the same values under separate
				// parameter names, so a parameter is created for each.
				DbParameter[] param={stmt.CreateParameter()
									,stmt.CreateParameter()
									,stmt.CreateParameter()
									,stmt.CreateParameter()
									};
                
				// The transaction id and session number are bound twice. The outer filter uses
				// SRVC_TRANS_ID and SESSION_NBR, and the MAX subquery uses MAX_SRVC_TRANS_ID and
				// MAX_SESSION_NBR. Both pairs get the same values, so the latest timestamp is
				// taken from the same transaction's fleet rows.
				param[0].ParameterName = getParameterString("SRVC_TRANS_ID");
				param[0].Value =  serviceTransID;

				param[1].ParameterName = getParameterString("SESSION_NBR");
				param[1].Value =  sessionNbr;

				param[2].ParameterName = getParameterString("MAX_SRVC_TRANS_ID");
				param[2].Value =  serviceTransID;

				param[3].ParameterName = getParameterString("MAX_SESSION_NBR");
				param[3].Value= sessionNbr;

				stmt.Parameters.AddRange(param);
				
				// Usually one row, the latest IRP_FLEET image. More than one only if several rows
				// share that timestamp.
				rs = stmt.ExecuteReader();						

					// fetching Translog
				while(rs.Read())
				{
					# region for fetching transLog

					//setting the transLog Dto
					int serviceTransId=rs.GetInt32(rs.GetOrdinal("SRVC_TRANS_ID"));

					// Each column read here overwrites the value that the previous row, if any,
					// left in the shared DTO.
					translogDto.setServiceTransID((long)serviceTransId);				

					DateTime logService_Ts=rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));
					
					translogDto.setLogServiceTs(logService_Ts);

					String tableActionInd=rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));

					translogDto.setTableActionInd(tableActionInd);
	
					String controlRecordF=rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));

					translogDto.setControlRecordF(controlRecordF);
	
					String rowImageTyeInd=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));

					translogDto.setRowImageTyeInd(rowImageTyeInd);		

					String groupIndicator=rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));

					translogDto.setProgramGroupInd(groupIndicator);
	
					String rowImageText=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));

					translogDto.setRowImageText(rowImageText);

					retList.Add(translogDto);
					
					DateTime lastUpdTs=rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));

					translogDto.setlastUpdTs(lastUpdTs);

					String lastUpdUser=rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));

					// A non-empty user id is kept and capped in length. An empty one is replaced
					// by a dash.
					if (lastUpdUser != null && !(lastUpdUser.Equals("")))
					{
						// The length is tested before trimming. For example, a 20-character id
						// with no padding is cut to its first 14 characters, and a 10-character id
						// passes through unchanged.
						if (lastUpdUser.Length>14)
						{
							lastUpdUser=((lastUpdUser.Trim())).Substring(0,14);
						}
					}
					else
					{
						// An empty user id becomes "-", so the DTO never holds an empty user field
						// from this method.
						lastUpdUser="-";
					}
					translogDto.setlastUpdUser(lastUpdUser);					
					# endregion//for fetching transLog
				}
			}
			catch (DbException dse)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().fetchFleetTransLog()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + dse.Message, dse);
				
				throw new DaoException("SQLException : RoutingTransLogDaoSql.fetchFleetTransLog() : " + dse.Message, dse);					
			}
			catch (Exception e)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().fetchFleetTransLog()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + e.Message, e);
				
				throw new DaoException("Exception : RoutingTransLogDaoSql.fetchFleetTransLog() : " + e.Message, e);
			}
			finally
			{
				if (rs != null)
					rs.Close();
				
				if (stmt != null)
					stmt.Cancel();
				
				if (con != null)
					con.Close();
			}
			logger.debug("Exiting RoutingTransLogDaoSql.fetchFleetTransLog() ");

			// The DTO from the last row read, or a DTO with only default values if the query
			// matched nothing.
			return translogDto;
        }

		/// <summary>
		///insertTransLog(TransLogDto transLog) 
		/// </summary>
        public void insertTransLog(RoutingTransLogDto transLog)
		{
			// Writes one log row from the DTO, using a single connection and one INSERT. Nothing
			// is returned, and a failed insert surfaces only as a DaoException.
			logger.debug("Entering in RoutingTransLogDaoSql.insertTransLog()");
		
			// database connection 
			DbConnection con = null;
			DbCommand stmt = null;
			DbDataReader rs = null;
			
			try
			{
				//connection getting 
				con = getDatabaseConnection();

				stmt= con.CreateCommand();

				//The sql string set for the statement.
				stmt.CommandText = SQL_INSERT_TRANSLOG;

				stmt.CommandType = CommandType.Text; 

				// Ten parameters, one for each value in the insert's VALUES list.
				DbParameter[] param={stmt.CreateParameter()
									,stmt.CreateParameter()
									,stmt.CreateParameter()
									,stmt.CreateParameter()
									,stmt.CreateParameter()		
		                            ,stmt.CreateParameter()
									,stmt.CreateParameter()
									,stmt.CreateParameter()
									,stmt.CreateParameter()
									,stmt.CreateParameter()
									};			

				// The service transaction id and log timestamp are the values that updateTransLog
				// later uses to find this row.
				param[0].ParameterName = getParameterString("SRVC_TRANS_ID");
				param[0].Value = transLog.getServiceTransID();	
                                
			    param[1].ParameterName = getParameterString("LOG_SRVC_TS");
				param[1].Value = transLog.getLogServiceTs();
				
				param[2].ParameterName = getParameterString("DB2_TABLE_NAME");
				// The table name, action, image type, group and user are upper-cased before they
				// are stored. Lookups that bind these fields without LIKE, such as the group
				// filter, compare with = and must pass the upper-case form.
				param[2].Value = transLog.getdb2TableName().ToUpper();
				
				param[3].ParameterName = getParameterString("CONTROL_RECORD_F");
				// The control flag is not taken from the DTO. Every new row gets this fixed value,
				// which is never 'B', so it is visible to the fetch queries.
				param[3].Value= "";

				param[4].ParameterName = getParameterString("ROW_IMAGE_TXT");
				param[4].Value =transLog.getRowImageText();
				
				param[5].ParameterName = getParameterString("TABLE_ACTION_IND");
				param[5].Value = transLog.getTableActionInd().ToUpper();
				
				param[6].ParameterName = getParameterString("ROW_IMAGE_TYPE_IND");
				param[6].Value = transLog.getRowImageTyeInd().ToUpper();
				
				param[7].ParameterName = getParameterString("PROGRAM_GROUP_IND");
				param[7].Value = transLog.getProgramGroupInd().ToUpper();
				
				param[8].ParameterName = getParameterString("LAST_UPD_TS");
				// The last-update timestamp comes from the DTO. updateTransLog, in contrast, takes
				// it from the clock.
				param[8].Value = transLog.getlastUpdTs();
				
				param[9].ParameterName = getParameterString("LAST_UPD_USERID");
				param[9].Value = transLog.getlastUpdUser().ToUpper();

				stmt.Parameters.AddRange(param);

				// The affected-row count is not checked here, unlike updateTransLog.
				stmt.ExecuteNonQuery();				
			}
			catch (DbException dse)
            {
				// The failure log shows the DTO through StringUtil.InvokeMethods, because this
				// method keeps no debugData dictionary.
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().insertTransLog() -Data[" + StringUtil.InvokeMethods(transLog) + "]" + dse.Message, dse);
				
				throw new DaoException("SQLException : RoutingTransLogDaoSql.insertTransLog() : " + dse.Message, dse);					
			}

			catch (Exception e)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().insertTransLog()-Data[" + StringUtil.InvokeMethods(transLog) + "] " + e.Message, e);
				
				throw new DaoException("Exception : RoutingTransLogDaoSql.insertTransLog() : " + e.Message, e);
			}
			finally
			{
				if (rs != null)
					rs.Close();
				
				if (stmt != null)
					stmt.Cancel();
				
				if (con != null)
					con.Close();
			}
			logger.debug("Exiting TransLogDao.insertTransLog()");
		}

		/// <summary>
		///updateTransLog(long serviceTransID, Timestamp logServiceTs,String Userid) 
		///
		/// </summary>
        public void updateTransLog(long serviceTransID, DateTime logServiceTs, string Userid)
		{
			// Flags exactly one log row as 'B' and stamps it with the caller's user id and the
			// current time. Any other affected-row count is treated as a failure.
			logger.debug("Entering in RoutingTransLogDaoSql.updateTransLog()");

			// database connection 
			DbConnection con = null;
			DbCommand stmt = null;

			Dictionary<String, Object> debugData = new Dictionary<String, Object>(); 

			debugData.Add("serviceTransID", serviceTransID);
			debugData.Add("logServiceTs", logServiceTs);
			debugData.Add("Userid", Userid);

			try
			{
				//connection getting 
				con = getDatabaseConnection();

				stmt= con.CreateCommand();

				//The sql string set for the statement.
				stmt.CommandText = SQL_UPD_TRANSLOG;                

				stmt.CommandType = CommandType.Text;

                
				DbParameter[] param={stmt.CreateParameter()
									,stmt.CreateParameter()
									,stmt.CreateParameter()
									,stmt.CreateParameter()
									};
                
				// The transaction id and log timestamp fill the WHERE clause and must match the
				// stored row exactly. A timestamp that differs even slightly from the stored value
				// matches nothing.
				param[0].ParameterName = getParameterString("SRVC_TRANS_ID");
				param[0].Value = serviceTransID;

                param[1].ParameterName = getParameterString("LOG_SRVC_TS");
                param[1].Value = logServiceTs;

                param[2].ParameterName = getParameterString("LAST_UPDATED_USERID");
                // The user id is trimmed and upper-cased, matching the upper-casing insertTransLog
                // applies to the user column.
                param[2].Value = Userid.Trim().ToUpper();

                param[3].ParameterName = getParameterString("LAST_UPDATED_TS");
                // The update time comes from the local clock at the moment of the call, not from
                // the caller.
                param[3].Value = DateTime.Now;

                stmt.Parameters.AddRange(param);
							
                // ExecuteNonQuery returns the number of rows changed. Zero means no row had this
                // id and timestamp. More than one means the pair was not unique.
                if (stmt.ExecuteNonQuery() != 1)
				{
					// This DaoException is thrown inside the try, so a catch block below catches
					// it, logs it and wraps it in another DaoException.
					throw new DaoException("Translog not updated for : Service Trans Id -(" + serviceTransID.ToString() + ") and Service Trans Ts -(" + logServiceTs.ToString() + ")");					
				}
			}
			catch (DbException dse)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().updateTransLog()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + dse.Message, dse);
				
				throw new DaoException("SQLException : RoutingTransLogDaoSql.updateTransLog() : " + dse.Message, dse);					
			}
			catch (Exception e)
			{
				logger.fatal("Exception in fetching RoutingTransLogDaoSql().updateTransLog()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + e.Message, e);
				
				throw new DaoException("Exception : RoutingTransLogDaoSql.updateTransLog() : " + e.Message, e);
			}
			finally
			{
				// There is no reader in this method, so only the command and the connection are
				// released.
				if (stmt != null)
					stmt.Cancel();
				
				if (con != null)
					con.Close();
			}
			logger.debug("Entering in RoutingTransLogDaoSql.updateTransLog()");
		}

		/// <summary>
		///getSrvcTransId
		/// </summary>
		/// <returns> RoutingTransLogDto
		/// </returns>
        public RoutingTransLogDto getSrvcTransId(string db2TableName, string controlRecordF, string rowImageTypeInd, string rowImageText)
        {
            logger.debug("Entering in RoutingTransLogDaoSql.getSrvcTransId()");

            // Created up front, so the method never returns null. When no row matches, the DTO
            // keeps its default id.
            RoutingTransLogDto retDto = new RoutingTransLogDto();
            DbDataReader rs = null;

            //database connection 
            DbConnection conn = null;
            DbCommand pstmt = null;
            Dictionary<String, Object> debugData = new Dictionary<String, Object>();

            debugData.Add("db2TableName", db2TableName);
            debugData.Add("controlRecordF", controlRecordF);
            debugData.Add("rowImageTypeInd", rowImageTypeInd);
            debugData.Add("rowImageText", rowImageText);

            try
            {
                //connection getting 
                conn = getDatabaseConnection();

                pstmt = conn.CreateCommand();

                //The sql string set for the statement.
                pstmt.CommandText = SQL_GET_SRVC_TRANS_ID;

                pstmt.CommandType = CommandType.Text;
                
                DbParameter[] param = {pstmt.CreateParameter()
									,pstmt.CreateParameter()
									,pstmt.CreateParameter()
									,pstmt.CreateParameter()
									};

                param[0].ParameterName = getParameterString("DB2_TABLE_NAME");
                param[0].Value = db2TableName;

                param[1].ParameterName = getParameterString("CONTROL_RECORD_F");
                // The query tests this value with <>, so it names the control flag to exclude, not
                // the one to match.
                param[1].Value = controlRecordF;

                param[2].ParameterName = getParameterString("ROW_IMAGE_TYPE_IND");
                param[2].Value = rowImageTypeInd;

                param[3].ParameterName = getParameterString("ROW_IMAGE_TXT");
                // The row text is bound as a LIKE pattern without changes. Any wildcards must come
                // from the caller. For example, "%ABC%" matches any text containing ABC, while
                // "ABC" matches only that exact text.
                param[3].Value = rowImageText;

                pstmt.Parameters.AddRange(param);

                rs = pstmt.ExecuteReader();

                // Only the first row, the newest match, is read. If nothing
                // matches, the DTO comes back with its default id rather than null.
                if (rs.Read())
                {
                    // Convert.ToInt64 on the raw value accepts whichever numeric type the provider
                    // returns for the id column.
                    retDto.setServiceTransID(Convert.ToInt64(rs.GetValue(rs.GetOrdinal("SRVC_TRANS_ID"))));
                }
            }
            catch(DbException dse)
            {
                logger.fatal("Exception in fetching RoutingTransLogDaoSql().getSrvcTransId()-Data["+StringUtil.GiveStringOfParas(debugData)+"] "
                                + dse.Message, dse);

                throw new DaoException("SQLException : RoutingTransLogDaoSql.getSrvcTransId() : " + dse.Message, dse);
            }
            catch(Exception e)
            {
                logger.fatal("Exception in fetching RoutingTransLogDaoSql().getSrvcTransId()-Data["+StringUtil.GiveStringOfParas(debugData)+"] "
                                + e.Message, e);

                throw new DaoException("Exception : RoutingTransLogDaoSql.getSrvcTransId() : " + e.Message, e);

            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (pstmt != null)
                    pstmt.Cancel();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending RoutingTransLogDaoSql.getSrvcTransId()");

			// Holds only the id. All other DTO fields keep their defaults.
			return retDto;
		}

		/// <summary>
		///openCursor(long sessionNbr,long serviceTransId)
		/// </summary>
		/// <returns> DbDataReader
		/// </returns>
        public DbDataReader openCursor(long sessionNbr, long serviceTransId)
        {
            // Opens a forward-only reader over the same rows fetchTransLog(sessionNbr,
            // serviceTransId) returns. The reader is handed to the caller, who then pulls rows one
            // at a time through fetchCursor instead of loading them all into an array.
            logger.debug("Entering in RoutingTransLogDaoSql.openCursor()");
            // database connection 
            DbConnection conn = null;
            DbCommand pstmt = null;
            DbDataReader rs = null;
            // Set only after ExecuteReader succeeds. The finally block uses it to decide whether
            // to release resources.
            bool cursorOpened = false;

            Dictionary<String, Object> debugData = new Dictionary<String, Object>(); 

            debugData.Add("sessionNbr", sessionNbr);
            debugData.Add("serviceTransId", serviceTransId);

            try
            {
                //connection getting 
                conn = getDatabaseConnection();

                pstmt = conn.CreateCommand();

                //The sql string set for the statement.
                pstmt.CommandText = SQL_FETCH_TRANSLOG_TRANSID;

                pstmt.CommandType = CommandType.Text; 

                DbParameter[] param = {pstmt.CreateParameter()
                                      ,pstmt.CreateParameter()
                                      }; 

				// Uses the same SQL text and parameter names as fetchTransLog(sessionNbr,
				// serviceTransId), so the rows match that method's, newest first.
				param[0].ParameterName = getParameterString("SRVC_TRANS_ID");
				param[0].Value = serviceTransId;	
				
				param[1].ParameterName = getParameterString("SESSION_NBR");
				param[1].Value= sessionNbr;

                pstmt.Parameters.AddRange(param);

                // CloseConnection ties the connection's lifetime to the reader. Closing the reader
                // in fetchCursor or colseCursor also closes the connection this method opened.
                rs = pstmt.ExecuteReader(CommandBehavior.CloseConnection);
                // From here on, the caller owns the reader and the connection behind it.
                cursorOpened = true;
            }

            catch (DbException dse)
            {
                logger.fatal("Exception in fetching RoutingTransLogDaoSql.openCursor() -Data["+StringUtil.GiveStringOfParas(debugData)+"]" + dse.Message, dse);
				
                throw new DaoException("SQLException : RoutingTransLogDaoSql.openCursor(long sessionNbr,long serviceTransId) : " + dse.Message, dse);

            }
		    catch (Exception e)
		    {
                logger.fatal("Exception in fetching RoutingTransLogDaoSql.openCursor() -Data["+StringUtil.GiveStringOfParas(debugData)+"]" + e.Message, e);
				
                throw new DaoException("Exception : RoutingTransLogDaoSql.openCursor(long sessionNbr,long serviceTransId) : " + e.Message, e);		
		    }
            finally
            {
                // Resources are released here only on failure. An opened reader is returned for
                // fetchCursor, and closing it later also closes the connection.
                if (!cursorOpened)
                {
                    if (pstmt != null)
                        pstmt.Cancel();

                    if (rs != null)
                        rs.Close();

                    if (conn != null)
                        conn.Close();
                }
            }
            logger.debug("Ending RoutingTransLogDaoSql.openCursor()");

			// The open reader. The caller must eventually close it, either by reading to the end
			// through fetchCursor or by calling colseCursor.
			return rs;
        }

		/// <summary>
		///fetchCursor(ResultSet rs)
		/// </summary>
		/// <returns> RoutingTransLogDto
		/// </returns>
        public RoutingTransLogDto fetchCursor(DbDataReader rs)
        {
            // Reads the next row from a reader opened by openCursor and maps it into a new DTO.
            // One call consumes one row.
            logger.debug("Entering in RoutingTransLogDaoSql.fetchCursor()");

            // Stays null when the reader is null or has no more rows, and null is the caller's
            // signal to stop.
            RoutingTransLogDto translogDto = null;

            Dictionary<String, Object> debugData = new Dictionary<String, Object>(); 

            debugData.Add("rs", rs);

            try
            {
                // A null reader gives null without logging an exit line. This return runs inside
                // the try, so the catch blocks do not apply to it.
                if (rs == null)
                {
                    return null;
                }
                // Each call advances the reader by one row. Rows arrive newest first, as the query
                // in openCursor sorts them.
                if (rs.Read())
                {
                    translogDto = new RoutingTransLogDto();

					// The id is read as a 32-bit integer and widened, in the same way as the
					// array-returning fetch methods.
					int serviceTransId=rs.GetInt32(rs.GetOrdinal("SRVC_TRANS_ID"));

					translogDto.setServiceTransID((long)serviceTransId);					
					
					DateTime logService_Ts=rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));

					translogDto.setLogServiceTs(logService_Ts);
	
                    String db2TableName = rs.GetString(rs.GetOrdinal("DB2_TABLE_NAME"));

					translogDto.setdb2TableName(db2TableName);
	
					String tableActionInd=rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));

					translogDto.setTableActionInd(tableActionInd);		
	
					String controlRecordF=rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));

					translogDto.setControlRecordF(controlRecordF);
	
					String rowImageTyeInd=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));

					translogDto.setRowImageTyeInd(rowImageTyeInd);		
	
					String groupInd=rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));

					translogDto.setProgramGroupInd(groupInd);
	
					String rowImageText=rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));

					translogDto.setRowImageText(rowImageText);
					
					DateTime lastUpdTs=rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));

					translogDto.setlastUpdTs(lastUpdTs);

					String lastUpdUser=rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));

					translogDto.setlastUpdUser(lastUpdUser);	
                }
                else
                {
                    // At the end of the rows the reader is closed here. Because of
                    // CloseConnection, this also closes the connection. The caller still sees null
                    // and can stop.
                    rs.Close();
                }
            }
            catch (DbException dse)
            {
                // On an exception the reader is left open and the error is rethrown as
                // DaoException. The caller can still release the reader through colseCursor.
                logger.fatal("Exception in fetching RoutingTransLogDaoSql.fetchCursor()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + dse.Message, dse);
				
                throw new DaoException("SQLException : RoutingTransLogDaoSql.fetchCursor(long sessionNbr,long serviceTransId) : " + dse.Message, dse);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RoutingTransLogDaoSql.fetchCursor()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + e.Message, e);
				
                throw new DaoException("Exception : RoutingTransLogDaoSql.fetchCursor(ResultSet rs) : " + e.Message, e);
            }

            logger.debug("Ending in RoutingTransLogDaoSql.fetchCursor()");
			// A new DTO for the row just read, or null when there was no reader or no row left.
			return translogDto;
        }

		/// <summary>
		///colseCursor(ResultSet rs)
		/// </summary>
		/// <returns> void
		/// </returns>
        public void colseCursor(DbDataReader rs)
        {
            // Closes a reader from openCursor. Because of CloseConnection, this also closes its
            // connection. The caller uses it when it stops reading before fetchCursor reaches the
            // end.
            logger.debug("Entering in RoutingTransLogDaoSql.colseCursor()");

            Dictionary<String, Object> debugData = new Dictionary<String, Object>(); 

            debugData.Add("rs", rs);

            try
            {
                // A null reader is ignored, so the method can be called even if openCursor never
                // produced one.
                if(rs == null)
                {
                    return;
                }

                // Closing the reader also closes the connection that openCursor opened.
                rs.Close();
            }
            catch (DbException dse)
            {
                logger.fatal("Exception in fetching RoutingTransLogDaoSql.colseCursor()-Data["+StringUtil.GiveStringOfParas(debugData)+"] " + dse.Message, dse);
				
                throw new DaoException("SQLException : RoutingTransLogDaoSql.colseCursor(ResultSet rs) : " + dse.Message, dse);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RoutingTransLogDaoSql.colseCursor() -Data["+StringUtil.GiveStringOfParas(debugData)+"]" + e.Message, e);
				
                throw new DaoException("Exception : RoutingTransLogDaoSql.colseCursor(ResultSet rs) : " + e.Message, e);
            }
            logger.debug("Ending in RoutingTransLogDaoSql.colseCursor()");
        }


		#endregion
	}
}
