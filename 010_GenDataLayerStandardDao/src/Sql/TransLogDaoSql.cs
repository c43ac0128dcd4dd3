/*
 * Reads and writes rows of the MCS_TRANS_LOG table for the TransLogDao contract, either alone or
 * joined through MCS_SRVC_TRANS to the session tables of each application. Each method that talks
 * to the database, apart from fetchCursor and colseCursor, gets its own connection from _daoImpl
 * and builds a command from a static statement text or from text assembled on the spot. It then
 * binds named parameters and either maps reader rows into TransLogDto or TransactionLogDto objects
 * or fills a DataSet through the paging helpers of _daoImpl, releasing reader, command and
 * connection in a finally block. The exception is openCursor: its live reader must next be read
 * with fetchCursor and then released with colseCursor, in that order. Most failures are logged and
 * rethrown wrapped with the original as inner exception. The application and session lookup
 * methods rethrow without logging.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq; 
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;

namespace GenDataLayer.Standard.Dao.Sql 
{
		/// <summary>
		/// Every method that queries or updates opens its own connection through _daoImpl and,
		/// apart from openCursor, closes it before returning. An instance therefore keeps no open
		/// database state between calls.
		/// </summary>
		public class TransLogDaoSql : BasicDao, TransLogDao
		{
			/// <summary>
			/// Stores the database helper, creates the logger and marks the instance initialized.
			/// Every public method writes to logger on entry and nearly all of them call _daoImpl
			/// at once, so both fields must be set before the first call.
			/// </summary>
			public TransLogDaoSql(IDao daoImpl) 
			{
				this._daoImpl = daoImpl;
				logger = new AppLogger(typeof(TransLogDaoSql));
				_isInitialized  = true;
			}

			/// <summary>
			/// Sets none of _daoImpl, logger or _isInitialized. They keep whatever values they
			/// already hold, while the data methods dereference both _daoImpl and logger.
			/// </summary>
			public TransLogDaoSql()
			{
			}

			/// <summary>
			/// Returns the log rows of one service transaction, but only when that transaction
			/// belongs to the given session, because the IN subquery limits SRVC_TRANS_ID to that
			/// session's transactions in MCS_SRVC_TRANS. The test CONTROL_RECORD_F != 'B' also
			/// drops rows whose flag is NULL, since a comparison with NULL is never true in SQL.
			/// Rows come newest TRANS_LOG_UID first. Both fetchTransLog(long, long) and openCursor
			/// run this text.
			/// </summary>
			static string SQL_FETCH_TRANSLOG_TRANSID = @"SELECT *                        
                FROM                                             
                " + SCHEMA_TRANS + @".MCS_TRANS_LOG                     
                 WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID              
                     AND CONTROL_RECORD_F !='B'                  
                     AND SRVC_TRANS_ID IN                        
                                ( SELECT SRVC_TRANS_ID           
                                 FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS 
                                 WHERE SESSION_NBR =@SESSION_NBR) 
                                      ORDER BY TRANS_LOG_UID DESC";
		
			/// <summary>
			/// Has no ORDER BY on purpose. fetchTransLog(long, string) may append a
			/// PROGRAM_GROUP_IND filter and then adds the ordering itself, and a filter placed
			/// after an ORDER BY would not be valid SQL.
			/// </summary>
			static string SQL_FETCH_TRANSLOG_PROGRAMID = @"SELECT *                         
                FROM                                              
                " + SCHEMA_TRANS + @".MCS_TRANS_LOG                      
                 WHERE CONTROL_RECORD_F !='B' 
                     AND SRVC_TRANS_ID IN 
                                 ( SELECT SRVC_TRANS_ID 
                                   FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS 
                                   WHERE SESSION_NBR =@SESSION_NBR) ";

			/// <summary>
			/// Same session and transaction checks as SQL_FETCH_TRANSLOG_TRANSID, plus an exact
			/// equality on PROGRAM_GROUP_IND. Unlike the two-argument overload, it does no prefix
			/// matching.
			/// </summary>
			static string SQL_FETCH_TRANSLOG_PROGRAMID_TRANSID = @"SELECT *                           
                FROM                                              
                " + SCHEMA_TRANS + @".MCS_TRANS_LOG                      
                 WHERE PROGRAM_GROUP_IND=@PROGRAM_GROUP_IND       
                 AND CONTROL_RECORD_F !='B'                       
                 AND SRVC_TRANS_ID =@SRVC_TRANS_ID               
                 AND SRVC_TRANS_ID IN                             
                                ( SELECT SRVC_TRANS_ID            
                                  FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS 
                                  WHERE SESSION_NBR =@SESSION_NBR) 
             ORDER BY TRANS_LOG_UID DESC";

			/// <summary>
			/// Returns every log row of every service transaction in the session, excluding rows
			/// flagged 'B', newest first. The text is the same as SQL_GET_TRANUIDBY_SESSIOBID;
			/// fetchTransLog(long) keeps all rows while getDtobySessionNbrLastUID keeps only the
			/// first.
			/// </summary>
			static string SQL_FETCH_TRANSLOG_SESSIONNBR = @"SELECT *                          
                FROM                                             
                " + SCHEMA_TRANS + @".MCS_TRANS_LOG                     
                 WHERE SRVC_TRANS_ID IN 
                                 ( SELECT SRVC_TRANS_ID 
                                   FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS 
                                   WHERE SESSION_NBR =@SESSION_NBR) 
                AND CONTROL_RECORD_F <> 'B'
                ORDER BY TRANS_LOG_UID DESC";

			/// <summary>
			/// Inserts one row with all thirteen columns named explicitly. Each @ placeholder has a
			/// matching binding in insertTransLog, which creates exactly thirteen parameters.
			/// TRANS_LOG_UID is not generated here; the caller must supply it on the DTO, and
			/// getTransLogUid is the method here that draws one from the sequence.
			/// </summary>
			static string SQL_INSERT_TRANSLOG = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_TRANS_LOG      
                              (SRVC_TRANS_ID,                        
                               TRANS_LOG_UID,                          
                               DB2_TABLE_NAME,                             
                               CONTROL_RECORD_F,                         
                               ROW_IMAGE_TXT,                             
                               TABLE_ACTION_IND,                       
                               ROW_IMAGE_TYPE_IND,                           
                               PROGRAM_GROUP_IND,                      
                               LAST_UPD_TS,                           
                               LAST_UPD_USERID,OFFICE_ID,LOG_SRVC_TS,WORKSTATION_ID)                        
                        VALUES                                          
                              (@SRVC_TRANS_ID,@TRANS_LOG_UID,@DB2_TABLE_NAME,@CONTROL_RECORD_F,@ROW_IMAGE_TXT,@TABLE_ACTION_IND,@ROW_IMAGE_TYPE_IND,@PROGRAM_GROUP_IND,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@LOG_SRVC_TS,@WORKSTATION_ID)";

			/// <summary>
			/// The subquery repeats the outer filter under its own parameter names so that the MAX is
			/// taken only over this transaction's IRP_FLEET rows.
			/// </summary>
			static string SQL_FETCH_FlEET_TRANSLOG =  @"SELECT *
                FROM                                              " + SCHEMA_TRANS + @".MCS_TRANS_LOG                       WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID                AND SRVC_TRANS_ID IN                             ( SELECT SRVC_TRANS_ID                  FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS    WHERE SESSION_NBR =@SESSION_NBR)     AND DB2_TABLE_NAME=""IRP_FLEET""               AND TRANS_LOG_UID IN( SELECT MAX(LOS_SRVC_TS)  FROM " + SCHEMA_TRANS + @".MCS_TRANS_LOG  WHERE SRVC_TRANS_ID=@MAX_SRVC_TRANS_ID  AND SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID  FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS  WHERE SESSION_NBR =@MAX_SESSION_NBR)  AND DB2_TABLE_NAME=""IRP_FLEET"")";

			/// <summary>
			/// Flags a single row, located by the pair SRVC_TRANS_ID and TRANS_LOG_UID, with 'B'
			/// and restamps its user and time. Afterwards every fetch here that filters on
			/// CONTROL_RECORD_F other than 'B' stops returning that row.
			/// </summary>
			static string SQL_UPD_TRANSLOG = " UPDATE " + SCHEMA_TRANS + @".MCS_TRANS_LOG 
                 SET CONTROL_RECORD_F='B',LAST_UPD_USERID =@LAST_UPDATED_USERID,LAST_UPD_TS=@LAST_UPDATED_TS 
                 WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID 
                 and TRANS_LOG_UID=@TRANS_LOG_UID";

			/// <summary>
			/// The inner MAX picks the highest TRANS_LOG_UID among rows matching table name, image
			/// type and the ROW_IMAGE_TXT pattern, skipping rows whose flag equals the given value.
			/// The outer query then returns the SRVC_TRANS_ID of that row. When nothing matches,
			/// MAX yields NULL, the equality fails and no row comes back.
			/// </summary>
			static string SQL_GET_SRVC_TRANS_ID = @" SELECT SRVC_TRANS_ID 
                FROM " + SCHEMA_TRANS + @".MCS_TRANS_LOG 
                WHERE TRANS_LOG_UID = 
                           ( SELECT MAX(TRANS_LOG_UID) 
                             FROM " + SCHEMA_TRANS + @".MCS_TRANS_LOG 
                             WHERE DB2_TABLE_NAME =@DB2_TABLE_NAME 
                                AND CONTROL_RECORD_F <> @CONTROL_RECORD_F 
                                AND ROW_IMAGE_TYPE_IND =@ROW_IMAGE_TYPE_IND 
                                AND ROW_IMAGE_TXT LIKE @ROW_IMAGE_TXT)";

			/// <summary>
			/// Selects update rows (TABLE_ACTION_IND 'U') whose image type is 'B' for one
			/// transaction and table pattern, with a TRANS_LOG_UID strictly below the given one,
			/// newest first. fetchBeforeImage reads only the first row, which is therefore the
			/// closest earlier entry.
			/// </summary>
			static string SQL_FETCH_BEFORE_IMAGE = @"SELECT *                         
                FROM                                             
                " + SCHEMA_TRANS + @".MCS_TRANS_LOG                     
                 WHERE CONTROL_RECORD_F <> 'B'                   
                 AND DB2_TABLE_NAME LIKE @DB2_TABLE_NAME         
                 AND TABLE_ACTION_IND='U'                        
                 AND ROW_IMAGE_TYPE_IND='B'                      
                 AND SRVC_TRANS_ID=@SRVC_TRANS_ID                
                 AND TRANS_LOG_UID < @TRANS_LOG_UID                  
                 ORDER BY TRANS_LOG_UID desc";

			/// <summary>
			/// Draws the next value from the TRANS_LOG_UID sequence. Each execution consumes a
			/// value even if no insert follows, so gaps in the numbering are expected.
			/// </summary>
			static string SQL_GET_TRANS_LOG_UID = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + @".SEQ_MCS_TRANS_LOG__TRANS_LOG_UID AS seq";

			/// <summary>
			/// Same text as SQL_FETCH_TRANSLOG_SESSIONNBR. Because the order is descending, the
			/// first row returned carries the session's highest TRANS_LOG_UID among rows not
			/// flagged 'B'.
			/// </summary>
			static string SQL_GET_TRANUIDBY_SESSIOBID = @"SELECT *                          
                FROM                                             
                " + SCHEMA_TRANS + @".MCS_TRANS_LOG                     
                 WHERE SRVC_TRANS_ID IN 
                                 ( SELECT SRVC_TRANS_ID 
                                   FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS 
                                   WHERE SESSION_NBR =@SESSION_NBR) 
                AND CONTROL_RECORD_F <> 'B'
                ORDER BY TRANS_LOG_UID DESC";

			/// <summary>
			/// Looks up a row by TRANS_LOG_UID and SRVC_TRANS_ID together, with no flag filter, so
			/// rows already flagged 'B' are found too.
			/// </summary>
			static string SQL_TansDtoBy = @"SELECT *                          
                FROM                                             
                " + SCHEMA_TRANS + @".MCS_TRANS_LOG                     
                 WHERE TRANS_LOG_UID  =@TRANS_LOG_UID And SRVC_TRANS_ID=@SRVC_TRANS_ID";

			/// <summary>
			/// Does what SQL_UPD_TRANSLOG does and also replaces ROW_IMAGE_TXT in the same
			/// statement, so the flag and the new text are written together or not at all.
			/// </summary>
			static string SQL_UPD_TRANSLOG_For_Error = " UPDATE " + SCHEMA_TRANS + @".MCS_TRANS_LOG 
                 SET CONTROL_RECORD_F='B',LAST_UPD_USERID =@LAST_UPDATED_USERID,LAST_UPD_TS=@LAST_UPDATED_TS, ROW_IMAGE_TXT =@ROW_IMAGE_TXT
                 WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID 
                 and TRANS_LOG_UID=@TRANS_LOG_UID";

			/// <summary>
			/// Rewrites every non-key column of one row. SRVC_TRANS_ID and TRANS_LOG_UID appear
			/// only in the WHERE clause and are never changed, so the row keeps its identity.
			/// </summary>
			static string SQL_UPD_TRANSLOG2 = " UPDATE " + SCHEMA_TRANS + @".MCS_TRANS_LOG 
                 SET LOG_SRVC_TS=@LOG_SRVC_TS,
                    DB2_TABLE_NAME =@DB2_TABLE_NAME,
                    CONTROL_RECORD_F=@CONTROL_RECORD_F,
                    ROW_IMAGE_TXT=@ROW_IMAGE_TXT,
                    TABLE_ACTION_IND=@TABLE_ACTION_IND,
                    ROW_IMAGE_TYPE_IND=@ROW_IMAGE_TYPE_IND,
                    PROGRAM_GROUP_IND=@PROGRAM_GROUP_IND,
                    LAST_UPD_TS=@LAST_UPD_TS,
                    LAST_UPD_USERID=@LAST_UPD_USERID,
                    OFFICE_ID=@OFFICE_ID,WORKSTATION_ID=@WORKSTATION_ID
                 WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID 
                 and TRANS_LOG_UID=@TRANS_LOG_UID";

			/// <summary>
			/// Unlike the other fetches, this one is not tied to a session or transaction. It scans
			/// the whole log for update rows with image type 'B' whose table name and program group
			/// match the given LIKE patterns, newest first. Callers must put any wildcards into the
			/// values themselves.
			/// </summary>
			static string SQL_FETCH_TRANSLOG_IMAGE = @"SELECT *                         
                FROM                                             
                " + SCHEMA_TRANS + @".MCS_TRANS_LOG                     
                 WHERE CONTROL_RECORD_F <> 'B'                   
                 AND DB2_TABLE_NAME LIKE @DB2_TABLE_NAME         
                 AND TABLE_ACTION_IND='U'                        
                 AND ROW_IMAGE_TYPE_IND='B'                      
                 AND Program_Group_Ind LIKE @PROGRAM_GRP_IND
                 ORDER BY TRANS_LOG_UID desc";

			/// <summary>
			/// Returns all log rows of the session not flagged 'B', newest first, as a typed array.
			/// If the session has no rows, the array is empty rather than null.
			/// </summary>
			public TransLogDto[] fetchTransLog(long sessionNbr)
			{
				logger.debug("Entering in  TransLogDaoSql.fetchTransLog()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
			    ArrayList logList  = new ArrayList();
				 // dataValues exists only to render the input values into the fatal log message
				 // when the query fails.
				 Dictionary<string, object> dataValues = new Dictionary<string, object>();
				 dataValues.Add("sessionNbr",  sessionNbr);
				try 
				{
					// Connection and command are assigned inside try, so the finally block sees
					// null for anything not yet created and skips it. For example, if
					// getDatabaseConnection throws, nothing is closed.
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_FETCH_TRANSLOG_SESSIONNBR);
	                					
					IDbDataParameter[] arParms = new IDbDataParameter[1];
					arParms[0] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SESSION_NBR", sessionNbr);
					_daoImpl.AddRange(cmd, arParms);
					
					rs = cmd.ExecuteReader();
					// Rows are read in descending TRANS_LOG_UID order and added in that order, so
					// element 0 of the result is the newest entry of the session.
					while(rs.Read())
					{
						TransLogDto transLog = new TransLogDto();
						int intVal = _daoImpl.getIntValue(rs, "SRVC_TRANS_ID");
						transLog.setServiceTransID((long)intVal);
						intVal = _daoImpl.getIntValue(rs, "TRANS_LOG_UID");
						transLog.setTransLogUid((long)intVal);
						string strVal = _daoImpl.getStringValue(rs, "TABLE_ACTION_IND");
						transLog.setTableActionInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "CONTROL_RECORD_F");
						transLog.setControlRecordF(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TYPE_IND");
						transLog.setRowImageTyeInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "PROGRAM_GROUP_IND");
						transLog.setProgramGroupInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "DB2_TABLE_NAME");
						transLog.setdb2TableName(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TXT");
						transLog.setRowImageText(strVal);
						logList.Add(transLog);
						DateTime dtVal = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					    transLog.setlastUpdTs(dtVal);
						strVal = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					    transLog.setlastUpdUser(strVal);
                        transLog.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        transLog.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
					}
				}
				    catch(Exception e)
					{
						// GiveStringOfParas turns dataValues into text so the log line shows which
						// session failed. The rethrown exception is a plain Exception whose
						// InnerException is the original error, so callers cannot catch
						// provider-specific exception types.
						logger.fatal("Exception in fetching TransLogDaoSql().fetchTransLog()-Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "]" + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.fetchTransLog(long) @ " + e.Message,e);
					} 
					finally 
					{
						// Resources are released in reverse order of creation: reader, then
						// command, then connection. Each is released only if it was created.
						if(rs!=null) rs.Close();
						if(cmd != null) cmd.Dispose(); 
						if(ct != null) ct.Close();
					}
					logger.debug("Ending TransLogDaoSql.fetchTransLog()");
					logList.TrimToSize();
			   // ToArray with typeof(TransLogDto) builds a typed array from the untyped ArrayList.
			   // Every element added above is a TransLogDto, so the cast succeeds.
			   return(TransLogDto[])logList.ToArray(typeof(TransLogDto));
			}

			/// <summary>
			/// Returns the nearest earlier update entry with image type 'B' for the transaction and
			/// table, or null when none exists. The logServiceTs argument is bound to the
			/// TRANS_LOG_UID placeholder, so it is compared with log UIDs. For example, with 500
			/// and earlier rows at 480 and 450, the row at 480 is returned.
			/// </summary>
			public TransLogDto fetchBeforeImage(long serviceTransId,string db2TableName, int logServiceTs)
			{
				logger.debug("Entering in TransLogDaoSql.fetchBeforeImage()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
			    TransLogDto transLog = null;
				 Dictionary<string, object> dataValues = new Dictionary<string, object>();
				 dataValues.Add("serviceTransId",  serviceTransId);
				 dataValues.Add("db2TableName",  db2TableName);
				 dataValues.Add("logServiceTs", logServiceTs);
				
				try 
				{
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_FETCH_BEFORE_IMAGE);
	                					
					IDbDataParameter[] arParms = new IDbDataParameter[3];
					arParms[0] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "DB2_TABLE_NAME+%", db2TableName);
					arParms[1] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[1], "SRVC_TRANS_ID", serviceTransId);
					arParms[2] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[2], "TRANS_LOG_UID", logServiceTs);

					_daoImpl.AddRange(cmd, arParms);
					
					
					rs = cmd.ExecuteReader();
					// Only the first row is read. With the descending order in
					// SQL_FETCH_BEFORE_IMAGE, that first row is the qualifying entry closest below
					// the given UID.
					if(rs.Read())
					{
						transLog = new TransLogDto();
						transLog.setServiceTransID(_daoImpl.getLongValue(rs, "SRVC_TRANS_ID"));
						int intVal = _daoImpl.getIntValue(rs, "TRANS_LOG_UID");
						transLog.setTransLogUid((long)intVal);
						string strVal = _daoImpl.getStringValue(rs, "TABLE_ACTION_IND");
						transLog.setTableActionInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "CONTROL_RECORD_F");
						transLog.setControlRecordF(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TYPE_IND");
						transLog.setRowImageTyeInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "PROGRAM_GROUP_IND");
						transLog.setProgramGroupInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "DB2_TABLE_NAME");
						transLog.setdb2TableName(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TXT");
						transLog.setRowImageText(strVal);
						DateTime dtVal = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					    transLog.setlastUpdTs(dtVal);
						strVal = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					    transLog.setlastUpdUser(strVal);
                        transLog.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        transLog.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
					}
				}
				    catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql().fetchBeforeImage()-Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "] " + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.fetchBeforeImage(long serviceTransId,String db2TableName,Timestamp logServiceTs) @ " + e.Message,e);
					} 
					finally 
					{
						if(rs!=null) rs.Close();
						if(cmd != null) cmd.Dispose(); 
						if(ct != null) ct.Close();
					}
					logger.debug("Ending TransLogDaoSql.fetchBeforeImage()");
			   return transLog;
			}

			/// <summary>
			/// Returns the log rows of one transaction, newest first, provided the transaction
			/// belongs to the session. For example, if transaction 10 belongs to session 7, calling
			/// with session 8 and transaction 10 returns an empty array, because the subquery
			/// filters it out.
			/// </summary>
			public TransLogDto[] fetchTransLog(long sessionNbr, long serviceTransId)
			{
				logger.debug("Entering in TransLogDaoSql.fetchTransLog()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
				ArrayList logList = new ArrayList();
				 Dictionary<string, object> dataValues = new Dictionary<string, object>();
				 dataValues.Add("sessionNbr",  sessionNbr);
				 dataValues.Add("serviceTransId",  serviceTransId);
				try 
				{
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_FETCH_TRANSLOG_TRANSID);
					IDbDataParameter[] arParms = new IDbDataParameter[2];
					arParms[0] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SRVC_TRANS_ID", serviceTransId);
					arParms[1] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[1], "SESSION_NBR", sessionNbr);
					_daoImpl.AddRange(cmd, arParms);
					rs = cmd.ExecuteReader();
					// Reads every qualifying row and maps the same columns as fetchTransLog(long)
					// into one new TransLogDto per row. The result keeps the descending UID order.
					while(rs.Read())
					{
						TransLogDto transLog = new TransLogDto();
						int intVal = _daoImpl.getIntValue(rs, "SRVC_TRANS_ID");
						transLog.setServiceTransID((long)intVal);
						intVal = _daoImpl.getIntValue(rs, "TRANS_LOG_UID");
						transLog.setTransLogUid((long)intVal);
						string strVal = _daoImpl.getStringValue(rs, "DB2_TABLE_NAME");
						transLog.setdb2TableName(strVal);
						strVal = _daoImpl.getStringValue(rs, "TABLE_ACTION_IND");
						transLog.setTableActionInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "CONTROL_RECORD_F");
						transLog.setControlRecordF(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TYPE_IND");
						transLog.setRowImageTyeInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "PROGRAM_GROUP_IND");
						transLog.setProgramGroupInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TXT");
						transLog.setRowImageText(strVal);
						DateTime dtVal = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					    transLog.setlastUpdTs(dtVal);
						strVal = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					    transLog.setlastUpdUser(strVal);
                        transLog.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        transLog.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
						logList.Add(transLog);
					}
				}
				    catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql().fetchTransLog()-Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "] " + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.fetchTransLog(long sessionNbr,long serviceTransId) @ " + e.Message,e);
					} 
					finally 
					{
						if(rs!=null) rs.Close();
						if(cmd != null) cmd.Dispose(); 
						if(ct != null) ct.Close();
					}
					logger.debug("Exiting TransLogDaoSql.fetchTransLog(long sessionNbr,long serviceTransId)");
				logList.TrimToSize();
			   return(TransLogDto[])logList.ToArray(typeof(TransLogDto));
			}

			/// <summary>
			/// Returns the session's log rows, optionally limited to program groups starting with
			/// programGroupInd. For example, "AB" is bound as "AB%" and so matches "AB" and "ABC".
			/// A blank or null value adds no filter at all.
			/// </summary>
			public TransLogDto[] fetchTransLog(long sessionNbr, string programGroupInd)
			{
				logger.debug("Entering in TransLogDaoSql.fetchTransLog()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
				ArrayList logList = new ArrayList();
				 Dictionary<string, object> dataValues = new Dictionary<string, object>();
				 dataValues.Add("sessionNbr",  sessionNbr);
				 dataValues.Add("programGroupInd",  programGroupInd);
				try 
				{
					 // The optional filter must be appended before the ORDER BY, which is why the
					 // base text ends at the subquery and the ordering is added only after the
					 // filter decision.
					 string strSQL = SQL_FETCH_TRANSLOG_PROGRAMID;
                    if (StringUtil.isNotBlank(programGroupInd))
                    {
                        strSQL = strSQL + " AND PROGRAM_GROUP_IND like @PROGRAM_GROUP_IND ";                   
                    }
					strSQL = strSQL + " ORDER BY TRANS_LOG_UID DESC";

					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, strSQL);
					// The array is sized by the same isNotBlank test that added the placeholder.
					// If either test changes, the other must change with it, or the command's
					// parameter count will not match its placeholders.
					IDbDataParameter[] arParms = new IDbDataParameter[StringUtil.isNotBlank(programGroupInd) ? 2 : 1];
					arParms[0] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SESSION_NBR", sessionNbr);
                    if (StringUtil.isNotBlank(programGroupInd))
                    {
                        arParms[1] = cmd.CreateParameter();
                        // The trailing % turns the LIKE into a prefix match. Any wildcard
                        // characters inside programGroupInd itself also take effect.
                        _daoImpl.PopulateIDbDataParameter( arParms[1], "PROGRAM_GROUP_IND", programGroupInd + "%");
                    }
					_daoImpl.AddRange(cmd, arParms);
					rs = cmd.ExecuteReader();
					while(rs.Read())
					{
						TransLogDto transLog = new TransLogDto();
						int intVal = _daoImpl.getIntValue(rs, "SRVC_TRANS_ID");
						transLog.setServiceTransID((long)intVal);
						intVal = _daoImpl.getIntValue(rs, "TRANS_LOG_UID");
						transLog.setTransLogUid((long)intVal);
						string strVal = _daoImpl.getStringValue(rs, "DB2_TABLE_NAME");
						transLog.setdb2TableName(strVal);
						strVal = _daoImpl.getStringValue(rs, "TABLE_ACTION_IND");
						transLog.setTableActionInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "CONTROL_RECORD_F");
						transLog.setControlRecordF(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TYPE_IND");
						transLog.setRowImageTyeInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "PROGRAM_GROUP_IND");
						transLog.setProgramGroupInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TXT");
						transLog.setRowImageText(strVal);
						DateTime dtVal = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					    transLog.setlastUpdTs(dtVal);
						strVal = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					    transLog.setlastUpdUser(strVal);
                        transLog.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        transLog.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
						logList.Add(transLog);
					}
				}
				    catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql().fetchTransLog()-Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "] " + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd) @ " + e.Message,e);
					} 
					finally 
					{
						if(rs!=null) rs.Close();
						if(cmd != null) cmd.Dispose(); 
						if(ct != null) ct.Close();
					}
					logList.TrimToSize();
					logger.debug("Exiting TransLogDaoSql.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd)");
			   return(TransLogDto[])logList.ToArray(typeof(TransLogDto));
			}

			/// <summary>
			/// Returns the rows of one transaction in the session whose program group equals
			/// programGroupInd exactly, newest first. The three bindings cover the three distinct
			/// placeholders of SQL_FETCH_TRANSLOG_PROGRAMID_TRANSID.
			/// </summary>
			public TransLogDto[] fetchTransLog(long sessionNbr, long transId, string programGroupInd)
			{
				logger.debug("Entering in TransLogDaoSql.fetchTransLog()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
				ArrayList logList = new ArrayList();
				 Dictionary<string, object> dataValues = new Dictionary<string, object>();
				 dataValues.Add("sessionNbr",  sessionNbr);
				 dataValues.Add("transId",  transId);
				 dataValues.Add("programGroupInd",  programGroupInd); 
				try 
				{
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_FETCH_TRANSLOG_PROGRAMID_TRANSID);
					IDbDataParameter[] arParms = new IDbDataParameter[3];
					arParms[0] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "PROGRAM_GROUP_IND", programGroupInd);
					arParms[1] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[1], "SESSION_NBR", sessionNbr);
					arParms[2] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[2], "SRVC_TRANS_ID", transId);
					_daoImpl.AddRange(cmd, arParms);
					rs = cmd.ExecuteReader();
					while(rs.Read())
					{
						TransLogDto transLog = new TransLogDto();
						int intVal = _daoImpl.getIntValue(rs, "SRVC_TRANS_ID");
						transLog.setServiceTransID((long)intVal);
						intVal = _daoImpl.getIntValue(rs, "TRANS_LOG_UID");
						transLog.setTransLogUid((long)intVal);
						string strVal = _daoImpl.getStringValue(rs, "DB2_TABLE_NAME");
						transLog.setdb2TableName(strVal);
						strVal = _daoImpl.getStringValue(rs, "TABLE_ACTION_IND");
						transLog.setTableActionInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "CONTROL_RECORD_F");
						transLog.setControlRecordF(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TYPE_IND");
						transLog.setRowImageTyeInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "PROGRAM_GROUP_IND");
						transLog.setProgramGroupInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TXT");
						transLog.setRowImageText(strVal);
						DateTime dtVal = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					    transLog.setlastUpdTs(dtVal);
						strVal = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					    transLog.setlastUpdUser(strVal);
                        transLog.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        transLog.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
						logList.Add(transLog);
					}
				}
				    catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql().fetchTransLog() -Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "]" + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd) @ " + e.Message,e);
					} 
					finally 
					{
						if(rs!=null) rs.Close();
						if(cmd != null) cmd.Dispose(); 
						if(ct != null) ct.Close();
					}
					logList.TrimToSize();
					logger.debug("Exiting TransLogDaoSql.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd)");
			   return(TransLogDto[])logList.ToArray(typeof(TransLogDto));
			}

			/// <summary>
			/// Always returns a TransLogDto, never null. When the query finds no row, it is the
			/// freshly constructed empty DTO. Every row read writes into that same single object,
			/// so with several rows the values of the last row read are the ones returned.
			/// </summary>
			public TransLogDto fetchFleetTransLog(long sessionNbr, long serviceTransID)
			{
				logger.debug("Entering in TransLogDaoSql.fetchFleetTransLog()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
                TransLogDto transLog = new TransLogDto();
				ArrayList logList = new ArrayList();
				 Dictionary<string, object> dataValues = new Dictionary<string, object>();
				 dataValues.Add("sessionNbr",  sessionNbr);
				 dataValues.Add("serviceTransID",  serviceTransID);
				 
				try 
				{
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_FETCH_FlEET_TRANSLOG);
					// Four parameters are created, one for each placeholder in
					// SQL_FETCH_FlEET_TRANSLOG.
					IDbDataParameter[] arParms = new IDbDataParameter[4];
					arParms[0] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SRVC_TRANS_ID", serviceTransID);
					arParms[1] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[1], "SESSION_NBR", sessionNbr);
					arParms[2] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[2], "MAX_SRVC_TRANS_ID", serviceTransID);
					arParms[3] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[3], "MAX_SESSION_NBR", sessionNbr);
					_daoImpl.AddRange(cmd, arParms);
					rs = cmd.ExecuteReader();
					// The same transLog instance is filled on each pass; no new DTO is created
					// inside the loop.
					while(rs.Read())
					{
						int intVal = _daoImpl.getIntValue(rs, "SRVC_TRANS_ID");
						transLog.setServiceTransID((long)intVal);
						intVal = _daoImpl.getIntValue(rs, "TRANS_LOG_UID");
						transLog.setTransLogUid((long)intVal);
						string strVal = _daoImpl.getStringValue(rs, "TABLE_ACTION_IND");
						transLog.setTableActionInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "CONTROL_RECORD_F");
						transLog.setControlRecordF(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TYPE_IND");
						transLog.setRowImageTyeInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "PROGRAM_GROUP_IND");
						transLog.setProgramGroupInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TXT");
						transLog.setRowImageText(strVal);
						logList.Add(transLog);
						DateTime dtVal = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					    transLog.setlastUpdTs(dtVal);
						string lastUpdUser = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					   	// LAST_UPD_USERID is normalised before it is stored. A null or empty value
					   	// becomes "-". A value longer than 14 characters is trimmed and then cut
					   	// to at most 14, so "  ABCDEFGHIJKLMNOP" becomes "ABCDEFGHIJKLMN". A value
					   	// of 14 characters or fewer is kept untouched, including any surrounding
					   	// spaces.
					   	if(lastUpdUser != null && !(lastUpdUser.Equals("")))
						{
							if(lastUpdUser.Length > 14)
								lastUpdUser = lastUpdUser.Trim().Substring(0,Math.Min(14, lastUpdUser.Trim().Length));
						}
						else
						{
							lastUpdUser = "-";
						}
						transLog.setlastUpdUser(lastUpdUser);
                        transLog.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        transLog.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
					}
				}
				    catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql().fetchFleetTransLog()-Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "] " + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.fetchFleetTransLog() @ " + e.Message,e);
					} 
					finally 
					{
						if(rs!=null) rs.Close();
						if(cmd != null) cmd.Dispose(); 
						if(ct != null) ct.Close();
					}
					logger.debug("Exiting TransLogDaoSql.fetchFleetTransLog() ");
			   return transLog;
			}

			/// <summary>
			/// Inserts one new log row from the DTO. CONTROL_RECORD_F is always written as a single
			/// space, so new rows pass every filter here that excludes 'B'. The table name, action
			/// indicator, program group and user id are upper-cased before binding. A null in any
			/// of those raises NullReferenceException, which is caught and rethrown wrapped.
			/// </summary>
			public void insertTransLog(TransLogDto transLog)
			{
				logger.debug("Entering in TransLogDaoSql.insertTransLog()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
				try 
				{
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_INSERT_TRANSLOG);
					// Asks _daoImpl for thirteen parameters, one per placeholder in
					// SQL_INSERT_TRANSLOG. Slots 0 to 12 are then filled in the column order of
					// the statement.
					IDbDataParameter[] arParms = _daoImpl.CreateIDbDataParameter(cmd, 13);
	             
                    _daoImpl.PopulateIDbDataParameter( arParms[0], "SRVC_TRANS_ID", transLog.getServiceTransID());
                   _daoImpl.PopulateIDbDataParameter(arParms[1], "TRANS_LOG_UID", transLog.TransLogUid);
                    _daoImpl.PopulateIDbDataParameter( arParms[2], "DB2_TABLE_NAME", transLog.getdb2TableName().ToUpper());
                    _daoImpl.PopulateIDbDataParameter( arParms[3], "CONTROL_RECORD_F", " ");
                    // A null row image is replaced by an empty string, and the value goes through
                    // the upper-casing variant of the populate call, so the stored text is upper
                    // case. ROW_IMAGE_TYPE_IND, bound below, is passed as given without
                    // upper-casing.
                    _daoImpl.PopulateIDbDataParameterToUpper(arParms[4], "ROW_IMAGE_TXT", (transLog.getRowImageText() != null) ? transLog.getRowImageText() : string.Empty);
                    _daoImpl.PopulateIDbDataParameter( arParms[5], "TABLE_ACTION_IND", transLog.getTableActionInd().ToUpper());
                    _daoImpl.PopulateIDbDataParameter( arParms[6], "ROW_IMAGE_TYPE_IND", transLog.getRowImageTyeInd());
                    _daoImpl.PopulateIDbDataParameter( arParms[7], "PROGRAM_GROUP_IND", transLog.getProgramGroupInd().ToUpper());							
                    _daoImpl.PopulateIDbDataParameter( arParms[8], "LAST_UPD_TS", transLog.getlastUpdTs());
                    _daoImpl.PopulateIDbDataParameter( arParms[9], "LAST_UPD_USERID", transLog.getlastUpdUser().ToUpper());
                    _daoImpl.PopulateIDbDataParameter(arParms[10], "OFFICE_ID",transLog.OfficeId);
                    _daoImpl.PopulateIDbDataParameter(arParms[11], "LOG_SRVC_TS", transLog.LogSrvcTs);
                    _daoImpl.PopulateIDbDataParameter(arParms[12], "WORKSTATION_ID", transLog.WorkStationId);

					_daoImpl.AddRange(cmd, arParms);
					
					cmd.ExecuteNonQuery();                    
				}
				    catch(Exception e)
					{
						// Instead of a parameter dictionary, the whole DTO is rendered through
						// SerializationUtil.InvokeMethods, so the log line shows every value the
						// insert tried to write.
						logger.fatal("Exception in fetching TransLogDaoSql().insertTransLog() -Data[" + SerializationUtil.InvokeMethods(transLog) + "]" + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.insertTransLog() @ " + e.Message,e );
					} 
					finally 
					{
						if(rs!=null) rs.Close();
						if(cmd != null) cmd.Dispose(); 
						if(ct != null) ct.Close();
					}
					logger.debug("Exiting TransLogDao.insertTransLog()");
			}

			/// <summary>
			/// Flags one log row with 'B', stamping the trimmed, upper-cased user id and the local
			/// DateTime.Now. Exactly one row must be affected. Zero rows (no such key) or more than
			/// one raise an exception, which the catch below logs and wraps again, so the "Translog
			/// not updated" text reaches callers as the inner exception's message.
			/// </summary>
			public void updateTransLog(long serviceTransID, long transLogUid, string Userid)
			{
				logger.debug("Entering in TransLogDaoSql.updateTransLog()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				Dictionary<string, object> dataValues = new Dictionary<string, object>(); 
				dataValues.Add("serviceTransID", serviceTransID);
				dataValues.Add("logServiceTs", transLogUid);
				dataValues.Add("Userid", Userid);
				try 
				{
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_UPD_TRANSLOG);
					IDbDataParameter[] arParms = new IDbDataParameter[4];
					arParms[0] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SRVC_TRANS_ID", serviceTransID);
					arParms[1] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[1], "TRANS_LOG_UID", transLogUid);
					arParms[2] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[2], "LAST_UPDATED_USERID", Userid.Trim().ToUpper());
					arParms[3] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[3], "LAST_UPDATED_TS", DateTime.Now);
					_daoImpl.AddRange(cmd, arParms);
					// ExecuteNonQuery returns the affected-row count, and that count drives the
					// exactly-one check that follows.
					int count = cmd.ExecuteNonQuery();
					if(count!=1)
						throw new Exception("Translog not updated for @ Service Trans Id -(" + serviceTransID.ToString() + ") and Service Trans Ts -(" + transLogUid.ToString() + ")"); 
				    }
				    catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql().updateTransLog()-Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "] " + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.updateTransLog() @ " + e.Message,e);
					} 
					finally 
					{
						if(cmd != null) cmd.Dispose(); 
						if(ct != null) ct.Close();
					}
					logger.debug("Entering in TransLogDaoSql.updateTransLog()");
			}

			/// <summary>
			/// Returns a new TransLogDto whose only field set from the database is ServiceTransID,
			/// and only when a row is found; otherwise the DTO is returned as constructed.
			/// controlRecordF names the flag value to exclude, and rowImageText is a LIKE pattern
			/// whose wildcards the caller must supply.
			/// </summary>
			public TransLogDto getSrvcTransId(string db2TableName, string controlRecordF, string rowImageTypeInd, string rowImageText)
			{
				logger.debug("Entering in TransLogDaoSql.getSrvcTransId()");
				TransLogDto transLogDto = new TransLogDto();
				IDataReader rs =null;
				IDbConnection ct = null;
				IDbCommand cmd = null;
				Dictionary<string, object> dataValues = new Dictionary<string, object>();
				 dataValues.Add("db2TableName", db2TableName);
				 dataValues.Add("controlRecordF", controlRecordF);
				 dataValues.Add("rowImageTypeInd", rowImageTypeInd);
				 dataValues.Add("rowImageText", rowImageText);
				 
				
				try 
				{
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_GET_SRVC_TRANS_ID);
					IDbDataParameter[] arParms = new IDbDataParameter[4];
					arParms[0] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "DB2_TABLE_NAME", db2TableName);
					arParms[1] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[1], "CONTROL_RECORD_F", controlRecordF);
					arParms[2] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[2], "ROW_IMAGE_TYPE_IND", rowImageTypeInd);
					arParms[3] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[3], "ROW_IMAGE_TXT", rowImageText);

					_daoImpl.AddRange(cmd, arParms);
					rs =cmd.ExecuteReader();
					// The loop keeps reading, so if several rows share the maximum UID, the
					// SRVC_TRANS_ID of the last row read wins.
					while(rs.Read())
					{
	                    transLogDto.setServiceTransID(_daoImpl.getLongValue(rs, "SRVC_TRANS_ID"));
					}
				    }
				    catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql().getSrvcTransId()-Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "] " + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.getSrvcTransId() @ " + e.Message,e);
					} 
					finally 
					{
						if(rs!=null) rs.Close();
						if(cmd != null) cmd.Dispose(); 
						if(ct != null) ct.Close();
					}
					logger.debug("Ending TransLogDaoSql.getSrvcTransId()");
				 return transLogDto;
			}

			/// <summary>
			/// Runs the same statement as fetchTransLog(long, long) but returns the open reader
			/// instead of mapping rows. CommandBehavior.CloseConnection ties the connection's
			/// lifetime to the reader, so the connection stays open until the reader is closed. The
			/// caller then pulls rows with fetchCursor until it returns null, or releases early
			/// with colseCursor.
			/// </summary>
			public IDataReader openCursor(long sessionNbr, long serviceTransId)
			{
				logger.debug("Entering in TransLogDaoSql.openCursor()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
				bool opened = false;
				Dictionary<string, object> dataValues = new Dictionary<string, object>();
                dataValues.Add("sessionNbr", sessionNbr);
                dataValues.Add("serviceTransId", serviceTransId);
				
				try 
				{
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_FETCH_TRANSLOG_TRANSID);
					IDbDataParameter[] arParms = new IDbDataParameter[2];
					arParms[0] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SRVC_TRANS_ID", serviceTransId);
					arParms[1] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[1], "SESSION_NBR", sessionNbr);
					_daoImpl.AddRange(cmd, arParms);
					rs = cmd.ExecuteReader(CommandBehavior.CloseConnection);
					// Set only after ExecuteReader succeeds. The finally block uses it to tell a
					// failed open from a successful one.
					opened = true;
				}
				    catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql.openCursor() -Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "]" + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.openCursor(long sessionNbr,long serviceTransId) @ " + e.Message,e);
					} 
					finally 
					{
						// Released here only on failure. The opened reader is returned for fetchCursor,
						// and closing it later also closes the connection.
						if(!opened)
						{
							if(rs!=null) rs.Close();
							if(cmd != null) cmd.Dispose(); 
							if(ct != null) ct.Close();
						}
					}
					logger.debug("Ending TransLogDaoSql.openCursor()");
				return rs;
			}

			/// <summary>
			/// Maps the next row of a reader from openCursor into a new TransLogDto. It returns
			/// null either when the reader is null or when no rows remain. In the second case it
			/// also closes the reader, which through CloseConnection closes the connection as well,
			/// so reading to the end releases everything.
			/// </summary>
			public TransLogDto fetchCursor(IDataReader rs)
			{
				logger.debug("Entering in TransLogDaoSql.fetchCursor()");
				TransLogDto transLog = null;
				Dictionary<string, object> dataValues = new Dictionary<string, object>();
				 dataValues.Add("rs", rs);
				try 
				{
					// A null reader returns straight away from inside the try, so the closing
					// debug line below is not written for that case.
					if(rs == null)
						return null;
					if(rs.Read())
					{
						transLog = new TransLogDto();
						int intVal = _daoImpl.getIntValue(rs, "SRVC_TRANS_ID");
						transLog.setServiceTransID((long)intVal);
						intVal = _daoImpl.getIntValue(rs, "TRANS_LOG_UID");
						transLog.setTransLogUid((long)intVal);
						string strVal = _daoImpl.getStringValue(rs, "DB2_TABLE_NAME");
						transLog.setdb2TableName(strVal);
						strVal = _daoImpl.getStringValue(rs, "TABLE_ACTION_IND");
						transLog.setTableActionInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "CONTROL_RECORD_F");
						transLog.setControlRecordF(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TYPE_IND");
						transLog.setRowImageTyeInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "PROGRAM_GROUP_IND");
						transLog.setProgramGroupInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TXT");
						transLog.setRowImageText(strVal);
						DateTime dtVal = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					    transLog.setlastUpdTs(dtVal);
						strVal = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					    transLog.setlastUpdUser(strVal);
                        transLog.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
					}
					else
					{
						// Reached on the first Read that finds no row. After this, the next call
						// to fetchCursor with the same reader calls Read on a closed reader.
						rs.Close();
					}
				    }
				    catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql.fetchCursor()-Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "] " + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.fetchCursor(long sessionNbr,long serviceTransId) @ " + e.Message,e);
					} 
				logger.debug("Ending in TransLogDaoSql.fetchCursor()");	
				return transLog;
			}

			/// <summary>
			/// Closes the reader handed out by openCursor, which also closes its connection. A null
			/// reader is ignored. Use it to stop before fetchCursor has reached the end.
			/// </summary>
			public void colseCursor(IDataReader rs)
			{
				logger.debug("Entering in TransLogDaoSql.colseCursor()");
					Dictionary<string, object> dataValues = new Dictionary<string, object>();
				 dataValues.Add("rs", rs);
				try 
				{
					if(rs == null)
						return;
					rs.Close();
					
				    }
				    catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql.colseCursor()-Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "] " + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.colseCursor(ResultSet rs) @ " + e.Message,e);
					} 
					logger.debug("Ending in TransLogDaoSql.colseCursor()");
			}

			/// <summary>
			/// Pages through log rows joined to MCS_IF_SUP by session number and returns one page
			/// as a DataSet. totalCount is an in-out value: -1 asks for a fresh count through
			/// givePagedCount, while any other value is reused as given. A caller must therefore
			/// pass -1 on the first page and whenever the filters change.
			/// </summary>
			public DataSet fetchTransactionLog(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count,  ref int totalCount)
			{
				DataSet TransLogs = new DataSet();

				IDbDataAdapter oADOAdapter = null;
				IDbConnection ct =null;
				IDbCommand com = null;

				logger.debug("Entering  in SupplementDaoSql.fetchTransactionLog()");

				// Ascending maps to "ASC"; every other SortDirection value maps to "DESC".
				string strSortDirection = (SortDirection == (SortDirection.Ascending)) ? "ASC" : "DESC";

				try
				{	
					 // -1 marks a value as not supplied. Each key is copied from the DTO only when
					 // it is not -1, and later bound only when it is still not -1.
					 int acctNbr = -1;
                    short fltNbr = -1;
                    short fltExpYr = -1;
                    short supNbr = -1;
                    int transId = -1;
                    if (transactionLogDto != null)
                    {                    
                        if (transactionLogDto.getAccountNo() != -1)
                        {
                            acctNbr = transactionLogDto.getAccountNo();
                        }
                        if (transactionLogDto.getFleetNo() != -1)
                        {
                            fltNbr = transactionLogDto.getFleetNo();
                        }
                        if (transactionLogDto.getFleetExpYear() != -1)
                        {
                            fltExpYr = transactionLogDto.getFleetExpYear();
                        }
                        if (transactionLogDto.getSuppNo() != -1)
                        {
                            supNbr = transactionLogDto.getSuppNo();
                        }
                        if (transactionLogDto.getTransId() != -1)
                        {
                            transId = transactionLogDto.getTransId();
                        }
                    }
					string strSQLQuery = @"SELECT B.CAN, B.FL_NBR, B.FL_EXP_CCYY, B.SUP_NBR,
                    B.SUP_TYPE_IND, B.SUP_STAT_IND,A.SRVC_TRANS_ID,A.TRANS_LOG_UID,
                    A.LAST_UPD_TS,A.DB2_TABLE_NAME,A.CONTROL_RECORD_F,A.ROW_IMAGE_TXT,
                    A.TABLE_ACTION_IND,A.ROW_IMAGE_TYPE_IND,
                    A.PROGRAM_GROUP_IND,A.LAST_UPD_USERID
                    FROM " + SCHEMA_TRANS + ".MCS_TRANS_LOG A, " + IftaSCHEMA_TRANS + ".MCS_IF_SUP B, " + SCHEMA_TRANS + ".MCS_SRVC_TRANS C" +
                    @"
                    WHERE A.SRVC_TRANS_ID=C.SRVC_TRANS_ID
                    AND B.SESSION_NBR=C.SESSION_NBR";
                    // This condition is always part of the statement, so the account, fleet number
                    // and fleet year placeholders are present even when their values were not
                    // supplied.
                    string strCondition = " AND B.CAN=@ACCOUNT_NBR AND B.FL_NBR=@FL_NBR AND B.FL_EXP_CCYY=@FL_EXP_CCYY ";

					oADOAdapter = _daoImpl.CreateIDbDataAdapter();

					DateTime fromDate = transactionLogDto.getFromTs();
					// The date bounds are written into the statement text in month-day-year form
					// rather than bound as parameters. The lower bound is exclusive and the upper
					// bound inclusive.
					strCondition = strCondition + " AND TO_CHAR(A.TRANS_LOG_UID,'MM-DD-YYYY') > '" + transactionLogDto.getFromTs().ToString("MM-dd-yyyy") + "'";
					DateTime toDate = transactionLogDto.getToTs();
				
					strCondition = strCondition + " AND TO_CHAR(A.TRANS_LOG_UID,'MM-DD-YYYY') <= '" + transactionLogDto.getToTs().ToString("MM-dd-yyyy") + "'";
				
					// Builds an optional table-name IN list. Supplement only gives IN ('MCS_IF_SUP
					// value'), fleet only gives IN ('MCS_IF_FL value'), and both give the two
					// values separated by a comma. When isAllTable is true, no list is added at
					// all.
					string tableFlag = "false";
					if(!transactionLogDto.isAllTable())
					{
						if(transactionLogDto.isSuppTable()) 
						{
							// tableFlag is always "false" at this point, so this test always
							// passes. The real branching happens in the fleet block, which either
							// opens the list or extends it.
							if(tableFlag.Equals("false",StringComparison.OrdinalIgnoreCase)) 
							{
							strCondition= strCondition + " AND A.DB2_TABLE_NAME IN ( '" + DBTablesNames.MCS_IF_SUP + "'"; 
								tableFlag = "true" ;
							}
						}
						if(transactionLogDto.isFlletTable()) 
						{
							if(tableFlag.Equals("true",StringComparison.OrdinalIgnoreCase)) 
							{
							strCondition= strCondition + " , '" + DBTablesNames.MCS_IF_FL + "'"; 				
								tableFlag = "true" ;
							}
							else{
								if(tableFlag.Equals("false",StringComparison.OrdinalIgnoreCase)) 
								{
									strCondition= strCondition + " AND A.DB2_TABLE_NAME IN ('" + DBTablesNames.MCS_IF_FL + "'"; 
									tableFlag = "true" ;
								}

							}
						}
						
					}				
					
					// The IN list is closed here once, and only when one of the blocks above
					// opened it, keeping the parentheses balanced.
					if(tableFlag.Equals("true",StringComparison.OrdinalIgnoreCase)) 
					{
					   strCondition = strCondition + ")"; 
					}

                    // "true" keeps only rows flagged 'B' and "false" keeps only rows not flagged
                    // 'B'. Any other value, such as an empty string, adds no flag filter.
                    if (StringUtil.equalsIgnoreCase(transactionLogDto.getBackout(), "true"))
                    {
                        strCondition = strCondition + " AND A.CONTROL_RECORD_F = 'B' ";                        
                    }
                    else if (StringUtil.equalsIgnoreCase(transactionLogDto.getBackout(), "false"))
                    {
                        strCondition = strCondition + " AND A.CONTROL_RECORD_F != 'B' ";                                            
                    }

					// The user filter is added only when the id is non-blank after trimming, and
					// the binding further down uses the same test so the placeholder and its
					// parameter come and go together.
					if((transactionLogDto.getUserId().Trim())!="")
                    {
                        strCondition= strCondition + " AND A.LAST_UPD_USERID =@LAST_UPD_USERID";                            
                    }


					// The fixed ordering is written into the text here. sortExpression and the
					// direction are handed to givePaged below rather than being written into this
					// statement.
					strCondition = strCondition +  " ORDER BY B.CAN ASC, B.FL_EXP_CCYY DESC, B.FL_NBR  ";
					string strSQL = strSQLQuery  + strCondition + " ";

					ct = _daoImpl.getDatabaseConnection();
					com = _daoImpl.CreateIDbCommand(ct, strSQL);
					
					// Fixed slots: 0 account, 1 fleet number, 2 fleet year, 3 supplement, 4
					// transaction, 5 user id. Each slot is filled only when its value is present.
					IDbDataParameter[] arParms  = _daoImpl.CreateIDbDataParameter(com,  7);
					                    
                    if (acctNbr != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(arParms[0], "account_nbr", acctNbr);
                    }

                    if (fltNbr != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(arParms[1], "fl_nbr", fltNbr);
                    }

                    if (fltExpYr != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(arParms[2], "fl_exp_ccyy", fltExpYr);
                    }

                    if (supNbr != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(arParms[3], "sup_nbr", supNbr);
                    }

                    if (transId != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(arParms[4], "srvc_trans_id", transId);
                    }

                    if ((transactionLogDto.getUserId().Trim()) != "")
                    {
                        _daoImpl.PopulateIDbDataParameter(arParms[5], "LAST_UPD_USERID", transactionLogDto.getUserId());
                    }


                    // The count query runs only when the caller asks for it with -1. The result
                    // flows back through the ref argument so later pages can skip it.
                    if (totalCount == -1)
                    {
                        totalCount = _daoImpl.givePagedCount(ct, arParms, strSQL);
                    }

					// givePaged builds the select command for the requested page from currentindex
					// and count. Fill then loads that page into the DataSet returned to the
					// caller.
					oADOAdapter.SelectCommand = _daoImpl.givePaged(ct, arParms, strSQL, currentindex, count, sortExpression, strSortDirection, totalCount);
					oADOAdapter.Fill(TransLogs);

				}
					
				catch(Exception exception)
				{
					logger.fatal("Exception in  TransLogDaoSql.fetchTransactionLog()           @ " + exception.Message , exception);
					throw new Exception("Exception @ TransLogDaoSql.fetchTransactionLog() @ " + exception.Message , exception);
				}
				finally 
				{
					if(com != null) com.Dispose(); 
					if(ct != null) ct.Close();
				}

				logger.debug("exiting TransLogDaoSql.fetchTransactionLog()");
				return TransLogs;
			}

			/// <summary>
			/// Does what fetchTransactionLog does, but joins MCS_IF_TAX_RETURN instead of the
			/// supplement table. The return columns are aliased to the same names the supplement
			/// query uses (SUP_NBR, FL_EXP_CCYY, SUP_TYPE_IND, SUP_STAT_IND), so callers can read
			/// both result shapes the same way.
			/// </summary>
			public DataSet fetchTaxReturnTransactionLog(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count,  ref int totalCount)
			{
				DataSet TransLogs = new DataSet();

				IDbConnection ct =null;
				IDbCommand com = null;
				IDbDataAdapter oADOAdapter = null;

				logger.debug("Entering  in SupplementDaoSql.fetchTaxReturnTransactionLog()");

				string strSortDirection = (SortDirection == (SortDirection.Ascending)) ? "ASC" : "DESC";

				try
				{	                    
					oADOAdapter = _daoImpl.CreateIDbDataAdapter();
                    // Unlike fetchTransactionLog, the defaults here are 0, and all five values are
                    // always bound, because the SQL condition itself tests each parameter against
                    // -1 to decide whether it applies.
                    int acctNbr = 0;
                    short fltNbr = 0;
                    short fltExpYr = 0;
                    short supNbr = 0;
                    int transId = transactionLogDto.getTransId();
                    if (transactionLogDto != null)
                    {
                        if (transactionLogDto.getAccountNo() != -1)
                        {
                            acctNbr = transactionLogDto.getAccountNo();
                        }
                        if (transactionLogDto.getFleetNo() != -1)
                        {
                            fltNbr = fltNbr = transactionLogDto.getFleetNo();
                        }
                        if (transactionLogDto.getFleetExpYear() != -1)
                        {
                            fltExpYr = transactionLogDto.getFleetExpYear();
                        }
                        if (transactionLogDto.getSuppNo() != -1)
                        {
                            supNbr = transactionLogDto.getSuppNo();
                        }
                        if (transactionLogDto.getTransId() != -1)
                        {
                            transId = transactionLogDto.getTransId();
                        }
                    }
                    // Amendment number, return year, return type and return status are aliased to
                    // the supplement column names. FL_NBR keeps its own name.
                    string strSQLQuery = @"SELECT B.CAN, B.AMENDMENT_NBR SUP_NBR, B.FL_NBR, B.RETURN_YEAR FL_EXP_CCYY, B.RETURN_TYPE_IND SUP_TYPE_IND, B.RETURN_STATUS SUP_STAT_IND
                    ,A.SRVC_TRANS_ID,A.TRANS_LOG_UID,A.LAST_UPD_TS,A.DB2_TABLE_NAME,A.CONTROL_RECORD_F,A.ROW_IMAGE_TXT,
                    A.TABLE_ACTION_IND,A.ROW_IMAGE_TYPE_IND,
                    A.PROGRAM_GROUP_IND,A.LAST_UPD_USERID
                    FROM " + SCHEMA_TRANS + ".MCS_TRANS_LOG A, " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN B, " + SCHEMA_TRANS + ".MCS_SRVC_TRANS C" +
                    @"
                    WHERE A.SRVC_TRANS_ID=C.SRVC_TRANS_ID
                    AND B.SESSION_NBR=C.SESSION_NBR";
                    // Two alternatives are joined by OR. With SRVC_TRANS_ID 42, rows of
                    // transaction 42 match. When it is -1, the first alternative is false and the
                    // second needs account, fleet and year all different from -1. A SUP_NBR of -1
                    // accepts any amendment, and if both alternatives hold, rows matching either
                    // are returned.
                    string strCondition = @" AND ((@SRVC_TRANS_ID != -1 AND A.SRVC_TRANS_ID =@SRVC_TRANS_ID)
                      OR (@ACCOUNT_NBR != -1 AND @FL_NBR != -1 AND @FL_EXP_CCYY != -1
                      AND B.CAN=@ACCOUNT_NBR AND B.FL_NBR=@FL_NBR AND B.RETURN_YEAR=@FL_EXP_CCYY
                      AND (@SUP_NBR=-1 OR B.AMENDMENT_NBR=@SUP_NBR))) ";

					DateTime fromDate = transactionLogDto.getFromTs();
					strCondition = strCondition + " AND TO_CHAR(A.TRANS_LOG_UID,'MM-DD-YYYY') > '" + transactionLogDto.getFromTs().ToString("MM-dd-yyyy") + "'";
					DateTime toDate = transactionLogDto.getToTs();
				
					strCondition = strCondition + " AND TO_CHAR(A.TRANS_LOG_UID,'MM-DD-YYYY') <= '" + transactionLogDto.getToTs().ToString("MM-dd-yyyy") + "'";
				
					string tableFlag = "false";
					if(!transactionLogDto.isAllTable())
					{
						if(transactionLogDto.isSuppTable()) 
						{
							if(tableFlag.Equals("false",StringComparison.OrdinalIgnoreCase)) 
							{
							strCondition= strCondition + " AND A.DB2_TABLE_NAME IN ( '" + DBTablesNames.MCS_IF_SUP + "'"; 
								tableFlag = "true" ;
							}
						}
						if(transactionLogDto.isFlletTable()) 
						{
							if(tableFlag.Equals("true",StringComparison.OrdinalIgnoreCase)) 
							{
							strCondition= strCondition + " , '" + DBTablesNames.MCS_IF_FL + "'"; 				
								tableFlag = "true" ;
							}
							else{
								if(tableFlag.Equals("false",StringComparison.OrdinalIgnoreCase)) 
								{
								strCondition= strCondition + " AND A.DB2_TABLE_NAME IN ('" + DBTablesNames.MCS_IF_FL +"'"; 
								tableFlag = "true" ;
								}

							}
						}
						
					}				
					
					if(tableFlag.Equals("true",StringComparison.OrdinalIgnoreCase)) 
					{
					   strCondition = strCondition + ")"; 
					}

                    if (StringUtil.equalsIgnoreCase(transactionLogDto.getBackout(), "true"))
                    {
                        strCondition = strCondition + " AND A.CONTROL_RECORD_F = 'B' ";
                    }
                    else if (StringUtil.equalsIgnoreCase(transactionLogDto.getBackout(), "false"))
                    {
                        strCondition = strCondition + " AND A.CONTROL_RECORD_F != 'B' ";                        
                    }

					if((transactionLogDto.getUserId().Trim())!="")
                    {
                        strCondition= strCondition + " AND A.LAST_UPD_USERID =@LAST_UPD_USERID";                            
                    }

					// FL_EXP_CCYY has no table prefix because here it is the alias of
					// B.RETURN_YEAR defined in the select list.
					strCondition = strCondition +  " ORDER BY B.CAN ASC, FL_EXP_CCYY DESC, B.FL_NBR  ";
					string strSQL = strSQLQuery  + strCondition + " ";

					ct = _daoImpl.getDatabaseConnection();
					com = _daoImpl.CreateIDbCommand(ct, strSQL);

					// Slots 0 to 4 are filled unconditionally to satisfy the placeholders in
					// strCondition. Slot 5 is filled only when a user id is given.
					IDbDataParameter[] arParms  = _daoImpl.CreateIDbDataParameter(com , 7);
					_daoImpl.PopulateIDbDataParameter( arParms[0], "account_nbr", acctNbr);
					_daoImpl.PopulateIDbDataParameter( arParms[1], "fl_nbr", fltNbr);
					_daoImpl.PopulateIDbDataParameter( arParms[2], "fl_exp_ccyy", fltExpYr);
					_daoImpl.PopulateIDbDataParameter( arParms[3], "sup_nbr", supNbr);
					_daoImpl.PopulateIDbDataParameter( arParms[4], "srvc_trans_id", transId);
					if((transactionLogDto.getUserId().Trim())!="")
					{
						_daoImpl.PopulateIDbDataParameter( arParms[5], "LAST_UPD_USERID", transactionLogDto.getUserId());
					}
					if (totalCount == -1)
                    {
                        totalCount = _daoImpl.givePagedCount(ct, arParms, strSQL);
                    }

					oADOAdapter.SelectCommand = _daoImpl.givePaged(ct, arParms, strSQL, currentindex, count, sortExpression, strSortDirection, totalCount);
					oADOAdapter.Fill(TransLogs);

				}
					
				catch(Exception exception)
				{
					logger.fatal("Exception in  TransLogDaoSql.fetchTaxReturnTransactionLog()           @ " + exception.Message , exception);
					throw new Exception("Exception @ TransLogDaoSql.fetchTaxReturnTransactionLog() @ " + exception.Message , exception);
				}
				finally 
				{
					if(com != null) com.Dispose(); 
					if(ct != null) ct.Close();
				}

				logger.debug("exiting TransLogDaoSql.fetchTaxReturnTransactionLog()");
				return TransLogs;
			}

			/// <summary>
			/// Yields 'IRP' and the session number only when the transaction's session has a row in
			/// MCS_IR_SUP, because both joins are inner joins.
			/// </summary>
			string SQL_APPLICATION_AND_SESSION_NBR_FOR_TRANSID_IRP = @"SELECT 
             'IRP' AS APPLICATION_NAME,
             C.SESSION_NBR
FROM   " + SCHEMA_TRANS + @".MCS_TRANS_LOG A
       INNER JOIN " + SCHEMA_TRANS + @".MCS_SRVC_TRANS C
               ON ( A.SRVC_TRANS_ID = C.SRVC_TRANS_ID )
       INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_SUP I
              ON ( I.SESSION_NBR = C.SESSION_NBR )
WHERE  A.SRVC_TRANS_ID = @SRVC_TRANS_ID ";

			 /// <summary>
			 /// The left joins keep the log row even without a match. The CASE returns 'IFTA' when
			 /// a supplement row exists, 'IFTA_TAX' when only a tax return row exists, and NULL
			 /// when neither exists.
			 /// </summary>
			 string SQL_APPLICATION_AND_SESSION_NBR_FOR_TRANSID_IFTA = @"SELECT CASE
               WHEN F.can IS NOT NULL THEN 'IFTA'
               WHEN F2.can IS NOT NULL THEN 'IFTA_TAX'
             END as APPLICATION_NAME,
             C.SESSION_NBR
FROM   " + SCHEMA_TRANS + @".MCS_TRANS_LOG A
       INNER JOIN " + SCHEMA_TRANS + @".MCS_SRVC_TRANS C
               ON ( A.SRVC_TRANS_ID = C.SRVC_TRANS_ID )
       LEFT JOIN " + IftaSCHEMA_TRANS + @".MCS_IF_SUP F
              ON ( F.SESSION_NBR = C.SESSION_NBR )
       LEFT JOIN " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN F2
              ON ( F2.SESSION_NBR = C.SESSION_NBR )
WHERE  A.SRVC_TRANS_ID = @SRVC_TRANS_ID ";

			 /// <summary>
			 /// Yields 'FTAX' only when the session has a fuel tax return row in MCS_FT_TAX_RETURN.
			 /// </summary>
			 string SQL_APPLICATION_AND_SESSION_NBR_FOR_TRANSID_FuelTax = @"SELECT
               'FTAX' AS APPLICATION_NAME,
             C.SESSION_NBR
FROM   " + SCHEMA_TRANS + @".MCS_TRANS_LOG A
       INNER JOIN " + SCHEMA_TRANS + @".MCS_SRVC_TRANS C
               ON ( A.SRVC_TRANS_ID = C.SRVC_TRANS_ID )
       INNER JOIN " + FuelTaxSCHEMA_TRANS + @".MCS_FT_TAX_RETURN T
             ON ( T.SESSION_NBR = C.SESSION_NBR )
WHERE  A.SRVC_TRANS_ID = @SRVC_TRANS_ID ";

			 /// <summary>
			 /// Yields 'PRMT' only when the session has a row in MCS_PERMIT_ODOW_SUP.
			 /// </summary>
			 string SQL_APPLICATION_AND_SESSION_NBR_FOR_TRANSID_Permit = @"SELECT
               'PRMT' AS APPLICATION_NAME,
             C.SESSION_NBR
FROM   " + SCHEMA_TRANS + @".MCS_TRANS_LOG A
       INNER JOIN " + SCHEMA_TRANS + @".MCS_SRVC_TRANS C
               ON ( A.SRVC_TRANS_ID = C.SRVC_TRANS_ID )
       INNER JOIN " + OOSCHEMA_TRANS + @".MCS_PERMIT_ODOW_SUP P
             ON ( P.SESSION_NBR = C.SESSION_NBR )
WHERE  A.SRVC_TRANS_ID = @SRVC_TRANS_ID ";

			/// <summary>
			/// Tells which application a service transaction belongs to and which session holds it.
			/// It runs one UNION of the probe queries for the applications that Constants marks as
			/// present, reads only the first result row, and returns its APPLICATION_NAME. With no
			/// row, SessionNbr is 0 and the empty string is returned.
			/// </summary>
			public string getApplicationAndSessionNbrForTransId(int TransID, out int SessionNbr)
			{
                logger.debug("Entering  in SupplementDaoSql.getApplicationAndSessionNbrForTransId()");

				IDbConnection ct = null;
				IDbCommand com = null;
				IDataReader rs = null;
                string rtn = string.Empty;
                                
				try
				{
					string strSQL = "";
					if (Constants.IsIRPAppPresent)
					{						
						// The first section added finds strSQL empty and gets no UNION prefix;
						// each later section is prefixed. For example, with IRP and fuel tax
						// enabled, the text becomes the IRP probe, UNION, then the FTAX probe.
						if (StringUtil.isNotBlank(strSQL))
		                {
		                    strSQL += "\n UNION \n";
		                }
						strSQL += SQL_APPLICATION_AND_SESSION_NBR_FOR_TRANSID_IRP;
					}
					if (Constants.IsIFTAAppPresent)
					{						
						if (StringUtil.isNotBlank(strSQL))
		                {
		                    strSQL += "\n UNION \n";
		                }
						strSQL += SQL_APPLICATION_AND_SESSION_NBR_FOR_TRANSID_IFTA;
					}
					if (Constants.IsFuelTaxAppPresent)
					{						
						if (StringUtil.isNotBlank(strSQL))
		                {
		                    strSQL += "\n UNION \n";
		                }
						strSQL += SQL_APPLICATION_AND_SESSION_NBR_FOR_TRANSID_FuelTax;
					}
					if (Constants.IsPermitAppPresent)
					{						
						if (StringUtil.isNotBlank(strSQL))
		                {
		                    strSQL += "\n UNION \n";
		                }
						strSQL += SQL_APPLICATION_AND_SESSION_NBR_FOR_TRANSID_Permit;
					}
                    
					ct = _daoImpl.getDatabaseConnection();
					com = _daoImpl.CreateIDbCommand(ct, strSQL);

					IDbDataParameter[] arParms = new IDbDataParameter[1];
					arParms[0] = com.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SRVC_TRANS_ID", TransID);
					_daoImpl.AddRange(com, arParms);

					rs = com.ExecuteReader();
					// Only the first row is read. There is no ORDER BY, so when probes for several
					// applications match, the database decides which row comes first. UNION also
					// removes duplicate name and session pairs.
					if(rs.Read())
                    {
                        rtn = _daoImpl.getStringValue(rs, "APPLICATION_NAME");
                        SessionNbr = _daoImpl.getIntValue(rs, "SESSION_NBR");
                        
					}
					else
					{
                        SessionNbr = 0;
					}
				}
				catch (Exception exception)
				{
					throw exception;
				}
				finally
				{
					if (rs != null) rs.Close();
					if (com != null) com.Dispose();
					if (ct != null) ct.Close();
				}

				logger.debug("Entering  in SupplementDaoSql.getApplicationAndSessionNbrForTransId()");
				return rtn;
			}

			string SQL_IRP_TRANSACTION_FOR_SESSION = @"SELECT *
FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP A
WHERE  A.SESSION_NBR = @SESSION_NBR ";

			/// <summary>
			/// Copies account, fleet number, fleet year and supplement number from the session's
			/// first MCS_IR_SUP row. These are the fields fetchIrpTransactionLogForAllApplication
			/// binds for the IRP flag. With no row, the DTO is returned as constructed.
			/// </summary>
			public TransactionLogDto getTransactionLogDtoForIRP(int SessionNbr)
			{
				logger.debug("Entering  in SupplementDaoSql.getTransactionLogDtoForIRP()");

				IDbConnection ct = null;
				IDbCommand com = null;
				IDataReader rs = null;
				TransactionLogDto rtn = new TransactionLogDto();
				
				try
				{
					ct = _daoImpl.getDatabaseConnection();
					com = _daoImpl.CreateIDbCommand(ct, SQL_IRP_TRANSACTION_FOR_SESSION);

					IDbDataParameter[] arParms = new IDbDataParameter[1];
					arParms[0] = com.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SESSION_NBR", SessionNbr);
					_daoImpl.AddRange(com, arParms);

					rs = com.ExecuteReader();
					if(rs.Read())
                    {
                        rtn.setAccountNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
						rtn.setFleetNo(_daoImpl.getShortValue(rs, "FL_NBR"));
						rtn.setFleetExpYear(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
						rtn.setSuppNo(_daoImpl.getShortValue(rs, "SUP_NBR"));
					}

				}
				catch (Exception)
				{
					throw;
				}
				finally
				{
					if (rs != null) rs.Close();
					if (com != null) com.Dispose();
					if (ct != null) ct.Close();
				}

				logger.debug("Entering  in SupplementDaoSql.getTransactionLogDtoForIRP()");
				return rtn;
			}

			string SQL_IFTA_TRANSACTION_FOR_SESSION = @"SELECT *
FROM   " + IftaSCHEMA_TRANS + @".MCS_IF_SUP A
WHERE  A.SESSION_NBR = @SESSION_NBR ";

			string SQL_IFTA_TAX_RETURN_FOR_SESSION = @"SELECT *
FROM   " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN A
WHERE  A.SESSION_NBR = @SESSION_NBR ";

			/// <summary>
			/// taxReturn picks the table. The tax return path fills quarter, year, amendment and
			/// fuel type, and also sets FleetExpYear from RETURN_YEAR. The supplement path fills
			/// fleet year and supplement number. IsTaxReturn is set only when a row is found.
			/// </summary>
			public TransactionLogDto getTransactionLogDtoForIFTA(int SessionNbr, bool taxReturn)
			{
				logger.debug("Entering  in SupplementDaoSql.getTransactionLogDtoForIFTA()");

				IDbConnection ct = null;
				IDbCommand com = null;
				IDataReader rs = null;
				TransactionLogDto rtn = new TransactionLogDto();
				
				try
				{
					string sql = string.Empty;
					// The two statements differ only in the table they read, so everything after
					// this choice works for both.
					if (taxReturn)
					{
						sql = SQL_IFTA_TAX_RETURN_FOR_SESSION;
					}
					else
					{
						sql = SQL_IFTA_TRANSACTION_FOR_SESSION;
					}

					ct = _daoImpl.getDatabaseConnection();
					com = _daoImpl.CreateIDbCommand(ct, sql);

					IDbDataParameter[] arParms = new IDbDataParameter[1];
					arParms[0] = com.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SESSION_NBR", SessionNbr);
					_daoImpl.AddRange(com, arParms);

					rs = com.ExecuteReader();
					if(rs.Read())
                    {
                        rtn.setAccountNo(_daoImpl.getIntValue(rs, "CAN"));
						rtn.setFleetNo(_daoImpl.getShortValue(rs, "FL_NBR"));
						rtn.IsTaxReturn = taxReturn;
						if (taxReturn)
						{
							rtn.ReturnQuarter = _daoImpl.getShortValue(rs, "RETURN_QTR");
							rtn.ReturnYear = _daoImpl.getShortValue(rs, "RETURN_YEAR");
							rtn.AmendmentNo = _daoImpl.getShortValue(rs, "AMENDMENT_NBR");
							rtn.FuelType = _daoImpl.getStringValue(rs, "FUEL_TYPE");
							// RETURN_YEAR is read a second time into FleetExpYear, so code that
							// reads the fleet year gets the return year for tax returns.
							rtn.FleetExpYear = _daoImpl.getShortValue(rs, "RETURN_YEAR");
						}
						else
						{
							rtn.setFleetExpYear(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
							rtn.setSuppNo(_daoImpl.getShortValue(rs, "SUP_NBR"));
						}
					}

				}
				catch (Exception exception)
				{
					throw exception;
				}
				finally
				{
					if (rs != null) rs.Close();
					if (com != null) com.Dispose();
					if (ct != null) ct.Close();
				}

				logger.debug("Entering  in SupplementDaoSql.getTransactionLogDtoForIFTA()");
				return rtn;
			}

			string SQL_FTAX_TRANSACTION_FOR_SESSION = @"SELECT *
FROM   " + FuelTaxSCHEMA_TRANS + @".MCS_FT_TAX_RETURN A
WHERE  A.SESSION_NBR = @SESSION_NBR ";

			/// <summary>
			/// Copies account, location, quarter, year, amendment and fuel type from the session's
			/// first fuel tax return row. These are the fields the FTAX branch of
			/// fetchIrpTransactionLogForAllApplication binds.
			/// </summary>
			public TransactionLogDto getTransactionLogDtoForFTAX(int SessionNbr)
			{
				logger.debug("Entering  in SupplementDaoSql.getTransactionLogDtoForFTAX()");

				IDbConnection ct = null;
				IDbCommand com = null;
				IDataReader rs = null;
				TransactionLogDto rtn = new TransactionLogDto();
				
				try
				{
					ct = _daoImpl.getDatabaseConnection();
					com = _daoImpl.CreateIDbCommand(ct, SQL_FTAX_TRANSACTION_FOR_SESSION);

					IDbDataParameter[] arParms = new IDbDataParameter[1];
					arParms[0] = com.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SESSION_NBR", SessionNbr);
					_daoImpl.AddRange(com, arParms);

					rs = com.ExecuteReader();
					if(rs.Read())
                    {
                        rtn.setAccountNo(_daoImpl.getIntValue(rs, "CAN"));
						rtn.LocationNo = _daoImpl.getShortValue(rs, "LOC_NBR");
						rtn.ReturnQuarter = _daoImpl.getShortValue(rs, "RETURN_QTR");
						rtn.ReturnYear = _daoImpl.getShortValue(rs, "RETURN_YEAR");
						rtn.AmendmentNo = _daoImpl.getShortValue(rs, "AMENDMENT_NBR");
						rtn.FuelType = _daoImpl.getStringValue(rs, "FUEL_TYPE");
					}

				}
				catch (Exception exception)
				{
					throw exception;
				}
				finally
				{
					if (rs != null) rs.Close();
					if (com != null) com.Dispose();
					if (ct != null) ct.Close();
				}

				logger.debug("Entering  in SupplementDaoSql.getTransactionLogDtoForFTAX()");
				return rtn;
			}

			string SQL_PRMT_TRANSACTION_FOR_SESSION = @"SELECT *
FROM   " + OOSCHEMA_TRANS + @".MCS_PERMIT_ODOW_SUP A
WHERE  A.SESSION_NBR = @SESSION_NBR ";

			/// <summary>
			/// Copies account and application number from the session's first MCS_PERMIT_ODOW_SUP
			/// row. These are the two keys the PRMT and O/O branch of
			/// fetchIrpTransactionLogForAllApplication binds.
			/// </summary>
			public TransactionLogDto getTransactionLogDtoForPRMT(int SessionNbr)
			{
				logger.debug("Entering  in SupplementDaoSql.getTransactionLogDtoForPRMT()");

				IDbConnection ct = null;
				IDbCommand com = null;
				IDataReader rs = null;
				TransactionLogDto rtn = new TransactionLogDto();
				
				try
				{
					ct = _daoImpl.getDatabaseConnection();
					com = _daoImpl.CreateIDbCommand(ct, SQL_PRMT_TRANSACTION_FOR_SESSION);

					IDbDataParameter[] arParms = new IDbDataParameter[1];
					arParms[0] = com.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SESSION_NBR", SessionNbr);
					_daoImpl.AddRange(com, arParms);

					rs = com.ExecuteReader();
					if(rs.Read())
                    {
                        rtn.AccountNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
						rtn.ApplicationNo = _daoImpl.getIntValue(rs, "APPLICATION_NBR");
					}

				}
				catch (Exception exception)
				{
					throw exception;
				}
				finally
				{
					if (rs != null) rs.Close();
					if (com != null) com.Dispose();
					if (ct != null) ct.Close();
				}

				logger.debug("Entering  in SupplementDaoSql.getTransactionLogDtoForPRMT()");
				return rtn;
			}

			/// <summary>
			/// Pages through log rows for any one application chosen by Flag. Each branch joins
			/// that application's session table and aliases its key columns to one shared set
			/// (ACCOUNT_NBR, SUP_NBR, FL_NBR, FL_EXP_CCYY, SUP_TYPE_IND, SUP_STAT_IND), so every
			/// flag returns the same column names. Filters are then appended and counted, and the
			/// page is filled exactly as in the other paged searches.
			/// </summary>
			public DataSet fetchIrpTransactionLogForAllApplication(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
			{
				DataSet TransLogs = new DataSet();

				IDbConnection ct =null;
				IDbCommand com = null;
				IDbDataAdapter oADOAdapter = null;

				logger.debug("Entering  in SupplementDaoSql.fetchIrpTransactionLogForAllApplication()");

				string strSortDirection = (SortDirection == (SortDirection.Ascending)) ? "ASC" : "DESC";

				try
				{	                    
					oADOAdapter = _daoImpl.CreateIDbDataAdapter();
                    int acctNbr = transactionLogDto.getAccountNo();
                    short fltNbr = transactionLogDto.getFleetNo();
                    short fltExpYr = transactionLogDto.getFleetExpYear();
                    short supNbr = transactionLogDto.getSuppNo();
                    int transId = transactionLogDto.getTransId();

					string strSQLQuery = string.Empty;
					// The base query is chosen by exact, case-sensitive comparison for "IRP",
					// "IFTA" and "FTAX". Only the permit branch compares without regard to case
					// and accepts both "PRMT" and "O/O".
					if (transactionLogDto.Flag == "IRP")
					{
						strSQLQuery = @"SELECT B.ACCOUNT_NBR,
                                               B.SUP_NBR,
                                               B.FL_NBR,
                                               B.FL_EXP_CCYY,
                                               B.SUP_TYPE_IND,
                                               B.SUP_STAT_IND,
                                               A.SRVC_TRANS_ID,
                                               A.TRANS_LOG_UID,
                                               A.LAST_UPD_TS,
                                               A.DB2_TABLE_NAME,
                                               A.CONTROL_RECORD_F,
                                               A.ROW_IMAGE_TXT,
                                               A.TABLE_ACTION_IND,
                                               A.ROW_IMAGE_TYPE_IND,
                                               A.PROGRAM_GROUP_IND,
                                               A.LAST_UPD_USERID,
                                               A.LOG_SRVC_TS
                                        FROM   " + SCHEMA_TRANS + ".MCS_TRANS_LOG A,"+
                                               SCHEMA_TRANS + ".MCS_IR_SUP B,"+
                                               SCHEMA_TRANS + @".MCS_SRVC_TRANS C
                                        WHERE  A.SRVC_TRANS_ID = C.SRVC_TRANS_ID
                                               AND B.SESSION_NBR = C.SESSION_NBR";
					}
					else if (transactionLogDto.Flag == "IFTA")
					{
						if (!transactionLogDto.IsTaxReturn)
						{
							strSQLQuery = @"SELECT B.CAN AS ACCOUNT_NBR,
                                                   B.SUP_NBR,
                                                   B.FL_NBR,
                                                   B.FL_EXP_CCYY,
                                                   B.SUP_TYPE_IND,
                                                   B.SUP_STAT_IND,
                                                   A.SRVC_TRANS_ID,
                                                   A.TRANS_LOG_UID,
                                                   A.LAST_UPD_TS,
                                                   A.DB2_TABLE_NAME,
                                                   A.CONTROL_RECORD_F,
                                                   A.ROW_IMAGE_TXT,
                                                   A.TABLE_ACTION_IND,
                                                   A.ROW_IMAGE_TYPE_IND,
                                                   A.PROGRAM_GROUP_IND,
                                                   A.LAST_UPD_USERID,
                                                   A.LOG_SRVC_TS
                                            FROM   " + SCHEMA_TRANS + ".MCS_TRANS_LOG A,"+
                                                   IftaSCHEMA_TRANS + ".MCS_IF_SUP B,"+
                                                   SCHEMA_TRANS + ".MCS_SRVC_TRANS C" +
                                           "\r\nWHERE  A.SRVC_TRANS_ID = C.SRVC_TRANS_ID"+
                                                   "\r\nAND B.SESSION_NBR = C.SESSION_NBR";
						}
						else
						{
							strSQLQuery = @"SELECT B.CAN AS ACCOUNT_NBR,
                                                   B.AMENDMENT_NBR AS SUP_NBR,
                                                   B.FL_NBR,
                                                   B.RETURN_YEAR AS FL_EXP_CCYY,
                                                   B.RETURN_TYPE_IND AS SUP_TYPE_IND,
                                                   B.RETURN_STATUS AS SUP_STAT_IND,
                                                   A.SRVC_TRANS_ID,
                                                   A.TRANS_LOG_UID,
                                                   A.LAST_UPD_TS,
                                                   A.DB2_TABLE_NAME,
                                                   A.CONTROL_RECORD_F,
                                                   A.ROW_IMAGE_TXT,
                                                   A.TABLE_ACTION_IND,
                                                   A.ROW_IMAGE_TYPE_IND,
                                                   A.PROGRAM_GROUP_IND,
                                                   A.LAST_UPD_USERID,
                                                   A.LOG_SRVC_TS
                                            FROM   " + SCHEMA_TRANS + ".MCS_TRANS_LOG A,"+
                                                   IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN B,"+
                                                   SCHEMA_TRANS + ".MCS_SRVC_TRANS C";
							strSQLQuery = strSQLQuery + 
                                           "\r\nWHERE  A.SRVC_TRANS_ID = C.SRVC_TRANS_ID"+
                                                   "\r\nAND B.SESSION_NBR = C.SESSION_NBR ";
						}
					}
					else if (transactionLogDto.Flag == "FTAX")
					{
						// For fuel tax, LOC_NBR stands in the FL_NBR position, so the shared
						// column set carries the location number.
						strSQLQuery = @"SELECT B.CAN AS ACCOUNT_NBR,
                                       B.AMENDMENT_NBR AS SUP_NBR,
                                       B.LOC_NBR as FL_NBR,
                                       B.RETURN_YEAR AS FL_EXP_CCYY,
                                       B.RETURN_TYPE_IND AS SUP_TYPE_IND,
                                       B.RETURN_STATUS AS SUP_STAT_IND,
                                       A.SRVC_TRANS_ID,
                                       A.TRANS_LOG_UID,
                                       A.LAST_UPD_TS,
                                       A.DB2_TABLE_NAME,
                                       A.CONTROL_RECORD_F,
                                       A.ROW_IMAGE_TXT,
                                       A.TABLE_ACTION_IND,
                                       A.ROW_IMAGE_TYPE_IND,
                                       A.PROGRAM_GROUP_IND,
                                       A.LAST_UPD_USERID,
                                       A.LOG_SRVC_TS
                                FROM   " + SCHEMA_TRANS + ".MCS_TRANS_LOG A,"+
                                       FuelTaxSCHEMA_TRANS + ".MCS_FT_TAX_RETURN B,"+
                                       SCHEMA_TRANS + ".MCS_SRVC_TRANS C"+
                                @"
                                WHERE  A.SRVC_TRANS_ID = C.SRVC_TRANS_ID
                                       AND B.SESSION_NBR = C.SESSION_NBR ";
					}
					else if (StringUtil.equalsIgnoreCaseOr(transactionLogDto.Flag, new string[]{"PRMT", "O/O"}))
					{
						// For permits, PERMIT_CD fills the FL_NBR position and PERMIT_CCYY the
						// FL_EXP_CCYY position.
						strSQLQuery = @"SELECT B.ACCOUNT_NBR,
                                               B.SUP_NBR,
                                               B.PERMIT_CD as FL_NBR,
                                               B.PERMIT_CCYY AS FL_EXP_CCYY,
                                               B.SUP_TYPE_IND,
                                               B.SUP_STAT_IND,
                                               A.SRVC_TRANS_ID,
                                               A.TRANS_LOG_UID,
                                               A.LAST_UPD_TS,
                                               A.DB2_TABLE_NAME,
                                               A.CONTROL_RECORD_F,
                                               A.ROW_IMAGE_TXT,
                                               A.TABLE_ACTION_IND,
                                               A.ROW_IMAGE_TYPE_IND,
                                               A.PROGRAM_GROUP_IND,
                                               A.LAST_UPD_USERID,
                                               A.LOG_SRVC_TS
                                        FROM   " + SCHEMA_TRANS + ".MCS_TRANS_LOG A,"+
                                               OOSCHEMA_TRANS + ".MCS_PERMIT_ODOW_SUP B,"+
                                               SCHEMA_TRANS + ".MCS_SRVC_TRANS C"+
                                        @"
                                        WHERE  A.SRVC_TRANS_ID = C.SRVC_TRANS_ID
                                               AND B.SESSION_NBR = C.SESSION_NBR";

					}

					// nParams counts placeholders as they are appended and must equal the number
					// of populate calls below. For example, IFTA without tax return, TransId 0,
					// both dates set and no user gives FROM, TO, CAN, FL_NBR, FL_EXP_CCYY and
					// SUP_NBR, so nParams is 6.
					string strCondition = "";
					int nParams = 0;
					if (transactionLogDto.getFromTs() != DateTime.MinValue)
					{
						strCondition += " AND a.LOG_SRVC_TS > @FROM_DATETIME";
						nParams++;
					}
					if (transactionLogDto.getToTs() != DateTime.MinValue)
					{
						strCondition += " AND a.LOG_SRVC_TS <=@TO_DATETIME";
						nParams++;
					}
					// A positive TransId takes precedence. Only the transaction filter is added
					// and none of the application key filters, so the result is every row of that
					// transaction joined to the flag's table.
					if (transactionLogDto.TransId > 0)
					{
						strCondition += " AND A.SRVC_TRANS_ID =@SRVC_TRANS_ID";
						nParams++;
					}
					else 
					{
						if (StringUtil.equalsIgnoreCase(transactionLogDto.Flag, "IRP"))
						{
							strCondition += " AND B.ACCOUNT_NBR =@ACCOUNT_NBR";
							nParams++;
							strCondition += " AND B.FL_NBR =@FL_NBR";
							nParams++;
							strCondition += " AND B.FL_EXP_CCYY =@FL_EXP_CCYY";
							nParams++;
							// For IRP, a SuppNo of -1 drops the supplement filter, so all
							// supplements of the fleet and year match. The other three keys are
							// always required.
							if (transactionLogDto.SuppNo != -1)
							{
								strCondition += " AND B.SUP_NBR =@SUP_NBR";
								nParams++;
							}
						}
						else if (StringUtil.equalsIgnoreCase(transactionLogDto.Flag, "IFTA"))
						{
							strCondition += " AND B.CAN =@CAN";
							nParams++;
							strCondition += " AND B.FL_NBR =@FL_NBR";
							nParams++;
							if (transactionLogDto.IsTaxReturn)
							{
								strCondition += " AND B.RETURN_QTR =@RETURN_QTR";
								nParams++;
								strCondition += " AND B.RETURN_YEAR =@RETURN_YEAR";
								nParams++;
								strCondition += " AND B.AMENDMENT_NBR =@AMENDMENT_NBR";
								nParams++;
								strCondition += " AND B.FUEL_TYPE =@FUEL_TYPE";
								nParams++;
							}
							else
							{
								strCondition += " AND B.FL_EXP_CCYY =@FL_EXP_CCYY";
								nParams++;
								strCondition += " AND B.SUP_NBR =@SUP_NBR";
								nParams++;
							}
						}
						else if (StringUtil.equalsIgnoreCase(transactionLogDto.Flag, "FTAX"))
						{
							strCondition += " AND B.CAN =@CAN";
							nParams++;
							strCondition += " AND B.LOC_NBR =@LOC_NBR";
							nParams++;
							strCondition += " AND B.RETURN_QTR =@RETURN_QTR";
							nParams++;
							strCondition += " AND B.RETURN_YEAR =@RETURN_YEAR";
							nParams++;
							strCondition += " AND B.AMENDMENT_NBR =@AMENDMENT_NBR";
							nParams++;
							strCondition += " AND B.FUEL_TYPE =@FUEL_TYPE";
							nParams++;
						}
						else if (StringUtil.equalsIgnoreCaseOr(transactionLogDto.Flag, new string[]{"PRMT", "O/O"}))
						{
							strCondition += " AND B.ACCOUNT_NBR =@ACCOUNT_NBR";
							nParams++;
							strCondition += " AND B.APPLICATION_NBR =@APPLICATION_NBR";
							nParams++;
						}
					}

					// The table filter lists only tables belonging to the chosen flag. For
					// example, IFTA with supplement and tax return selected gives IN ('MCS_IF_SUP
					// value', 'MCS_IF_TAX_RETURN value'). These names are literals from
					// DBTablesNames, not parameters, so nParams does not change.
					List<string> listTables = new List<string>();
					if (!transactionLogDto.isAllTable())
					{
						if (transactionLogDto.Flag == "IRP")
						{
							if(transactionLogDto.isSuppTable()) 
							{
								listTables.Add(DBTablesNames.MCS_IR_SUP);
							}
							if(transactionLogDto.isFlletTable()) 
							{
								listTables.Add(DBTablesNames.MCS_IR_FL);
							}			
						}
						else if (transactionLogDto.Flag == "IFTA")
						{
							if(transactionLogDto.isSuppTable()) 
							{
								listTables.Add(DBTablesNames.MCS_IF_SUP);
							}
							if(transactionLogDto.isFlletTable()) 
							{
								listTables.Add(DBTablesNames.MCS_IF_FL);
							}	
							if(transactionLogDto.isTaxReturnTable()) 
							{
								listTables.Add(DBTablesNames.MCS_IF_TAX_RETURN);
							}		
						}
						else if (transactionLogDto.Flag == "FTAX")
						{
							if(transactionLogDto.isFlletTable()) 
							{
								listTables.Add(DBTablesNames.MCS_FT_LOCATION);
							}
							if(transactionLogDto.isTaxReturnTable()) 
							{
								listTables.Add(DBTablesNames.MCS_FT_TAX_RETURN);
							}
						}
						else if (StringUtil.equalsIgnoreCaseOr(transactionLogDto.Flag, new string[]{"PRMT", "O/O"}))
						{
							if(transactionLogDto.isFlletTable()) 
							{
								listTables.Add(DBTablesNames.MCS_PERMIT_ODOW);
							}
							if(transactionLogDto.isSuppTable()) 
							{
								listTables.Add(DBTablesNames.MCS_PERMIT_ODOW_SUP);
							}				
						}
					}         
					if (listTables.Count > 0)
					{
						// string.Join puts quotes around each name and commas between them, so one
						// table produces IN ( 'name') and no trailing comma is possible.
						strCondition = strCondition + " AND DB2_TABLE_NAME IN ( " + string.Join(", ", listTables.Select(a => "'" + a + "'")) + ")"; 
					}

                    if (StringUtil.equalsIgnoreCase(transactionLogDto.getBackout(), "true"))
                    {
                        strCondition = strCondition + " AND CONTROL_RECORD_F = 'B' ";                        
                    }
                    else if (StringUtil.equalsIgnoreCase(transactionLogDto.getBackout(), "false"))
                    {
                        strCondition = strCondition + " AND CONTROL_RECORD_F != 'B' ";                   
                    }
                    if ((transactionLogDto.getUserId().Trim())!="")
                    {
                        strCondition= strCondition + " AND A.LAST_UPD_USERID =@LAST_UPD_USERID";                            
                        nParams++;
                    }

					// No ORDER BY is appended here. Ordering is left to givePaged through
					// sortExpression and strSortDirection.
					string strSQL = strSQLQuery + strCondition;

					ct = _daoImpl.getDatabaseConnection();
					com = _daoImpl.CreateIDbCommand(ct, strSQL);

					IDbDataParameter[] arParms  = _daoImpl.CreateIDbDataParameter(com, nParams);
					
					// na walks the slots in binding order: transaction or application keys first,
					// then the dates, then the user id. This differs from the order the
					// placeholders appear in the text, which starts with the dates, and each slot
					// carries the name of its placeholder.
					int na = 0;
					if (transactionLogDto.TransId > 0)
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "SRVC_TRANS_ID", transactionLogDto.TransId);
					}
					else if (StringUtil.equalsIgnoreCase(transactionLogDto.Flag, "IRP"))
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "ACCOUNT_NBR", transactionLogDto.AccountNo);
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "FL_NBR", transactionLogDto.FleetNo);
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "FL_EXP_CCYY", transactionLogDto.FleetExpYear);
						if (transactionLogDto.SuppNo != -1) _daoImpl.PopulateIDbDataParameter( arParms[na++], "SUP_NBR", transactionLogDto.SuppNo);
					}
					else if (StringUtil.equalsIgnoreCase(transactionLogDto.Flag, "IFTA"))
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "CAN", transactionLogDto.AccountNo);
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "FL_NBR", transactionLogDto.FleetNo);
						if (transactionLogDto.IsTaxReturn)
						{
							_daoImpl.PopulateIDbDataParameter( arParms[na++], "RETURN_QTR", transactionLogDto.ReturnQuarter);
							_daoImpl.PopulateIDbDataParameter( arParms[na++], "RETURN_YEAR", transactionLogDto.ReturnYear);
							_daoImpl.PopulateIDbDataParameter( arParms[na++], "AMENDMENT_NBR", transactionLogDto.AmendmentNo);
							_daoImpl.PopulateIDbDataParameter( arParms[na++], "FUEL_TYPE", transactionLogDto.FuelType);
						}
						else
						{
							_daoImpl.PopulateIDbDataParameter( arParms[na++], "FL_EXP_CCYY", transactionLogDto.FleetExpYear);
							_daoImpl.PopulateIDbDataParameter( arParms[na++], "SUP_NBR", transactionLogDto.SuppNo);
						}
					}
					else if (StringUtil.equalsIgnoreCase(transactionLogDto.Flag, "FTAX"))
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "CAN", transactionLogDto.AccountNo);
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "LOC_NBR", transactionLogDto.LocationNo);
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "RETURN_QTR", transactionLogDto.ReturnQuarter);
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "RETURN_YEAR", transactionLogDto.ReturnYear);
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "AMENDMENT_NBR", transactionLogDto.AmendmentNo);
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "FUEL_TYPE", transactionLogDto.FuelType);
					}
					else if (StringUtil.equalsIgnoreCaseOr(transactionLogDto.Flag, new string[]{"PRMT", "O/O"}))
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "ACCOUNT_NBR", transactionLogDto.AccountNo);
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "APPLICATION_NBR", transactionLogDto.ApplicationNo);
					}
					// The date and user bindings repeat the exact tests used when their
					// placeholders were appended, which keeps na equal to nParams once binding
					// ends.
					if (transactionLogDto.getFromTs() != DateTime.MinValue)
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "FROM_DATETIME", transactionLogDto.getFromTs());
					}
					if (transactionLogDto.getToTs() != DateTime.MinValue)
					{						
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "TO_DATETIME", transactionLogDto.getToTs());
					}
					if ((transactionLogDto.getUserId().Trim())!="")
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "LAST_UPD_USERID", transactionLogDto.getUserId());
					}

					if (totalCount == -1)
                    {
                        totalCount = _daoImpl.givePagedCount(ct, arParms, strSQL);
                    }

					oADOAdapter.SelectCommand = _daoImpl.givePaged(ct, arParms, strSQL, currentindex, count, sortExpression, strSortDirection, totalCount);
					oADOAdapter.Fill(TransLogs);

				}
					
				catch(Exception exception)
				{
					logger.fatal("Exception in  TransLogDaoSql.fetchIrpTransactionLogForAllApplication() @ " + exception.Message , exception);
					throw new Exception("Exception @ TransLogDaoSql.fetchIrpTransactionLogForAllApplication() @ " + exception.Message , exception);
				}
				finally 
				{
					if(com != null) com.Dispose(); 
					if(ct != null) ct.Close();
				}

				logger.debug("exiting TransLogDaoSql.fetchIrpTransactionLogForAllApplication()");
				return TransLogs;
			}

			/// <summary>
			/// Pages through IRP log rows with each key filter optional. Every key other than -1
			/// adds its own condition, and a TransId of -1 means no transaction filter. Unlike the
			/// other paged searches, the lower date bound is inclusive (&gt;=) and the upper one
			/// exclusive (&lt;).
			/// </summary>
			public DataSet fetchIrpTransactionLog(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count,  ref int totalCount)
			{
				DataSet TransLogs = new DataSet();

				IDbConnection ct =null;
				IDbCommand com = null;
				IDbDataAdapter oADOAdapter = null;

				logger.debug("Entering  in SupplementDaoSql.fetchIrpTransactionLog()");

				string strSortDirection = (SortDirection == (SortDirection.Ascending)) ? "ASC" : "DESC";

				try
				{	                    
					oADOAdapter = _daoImpl.CreateIDbDataAdapter();
                    int acctNbr = transactionLogDto.getAccountNo();
                    short fltNbr = transactionLogDto.getFleetNo();
                    short fltExpYr = transactionLogDto.getFleetExpYear();
                    short supNbr = transactionLogDto.getSuppNo();
                    int transId = transactionLogDto.getTransId();

					// Table names here use the SCHEMA prefix rather than SCHEMA_TRANS.
					string strSQLQuery = @"select b.ACCOUNT_NBR,
                             b.SUP_NBR,
                             b.FL_NBR,
                             b.FL_EXP_CCYY,
                             b.SUP_TYPE_IND,
                             b.SUP_STAT_IND,
                             a.SRVC_TRANS_ID,
                             a.TRANS_LOG_UID,
                             a.LAST_UPD_TS,
                             a.DB2_TABLE_NAME,
                             a.CONTROL_RECORD_F,
                             a.ROW_IMAGE_TXT,
                             a.TABLE_ACTION_IND,                                                        
                             a.ROW_IMAGE_TYPE_IND,
                             a.PROGRAM_GROUP_IND,
                             a.LAST_UPD_USERID,
                             a.LOG_SRVC_TS
                            from " + SCHEMA + @".mcs_trans_log a ,
                            " + SCHEMA + @".MCS_IR_SUP b,
                            " + SCHEMA + @".mcs_srvc_trans c
                            where a.srvc_trans_id=c.srvc_trans_id
                            and b.session_nbr=c.session_nbr";
					string strCondition = "";
					// nParams counts one slot per placeholder appended below: dates, the five keys
					// and the user id. It sizes the parameter array created after the command.
					int nParams = 0;
					if (transactionLogDto.getFromTs() != DateTime.MinValue)
					{
						strCondition += " AND a.LOG_SRVC_TS >= @FROM_DATETIME";
						nParams++;
					}
					if (transactionLogDto.getToTs() != DateTime.MinValue)
					{
						strCondition += " AND a.LOG_SRVC_TS <@TO_DATETIME";
						nParams++;
					}
					if (transactionLogDto.AccountNo != -1)
					{
						strCondition += " AND b.ACCOUNT_NBR =@ACCOUNT_NBR";
						nParams++;
					}
					if (transactionLogDto.FleetNo != -1)
					{
						strCondition += " AND b.fl_nbr =@Fl_nbr";
						nParams++;
					}
					if (transactionLogDto.FleetExpYear != -1)
					{
						strCondition += " AND b.fl_exp_ccyy =@Fl_exp_ccyy";
						nParams++;
					}
					if (transactionLogDto.SuppNo != -1)
					{
						strCondition += " AND b.sup_nbr =@Sup_nbr";
						nParams++;
					}
					if (transactionLogDto.TransId != -1)
					{
						strCondition += " AND a.srvc_trans_id =@Srvc_trans_id";
						nParams++;
					}

					// Same IN-list assembly as in fetchTransactionLog, but with the IRP supplement
					// and fleet table names.
					string tableFlag = "false";
					if(!transactionLogDto.isAllTable())
					{
						if(transactionLogDto.isSuppTable()) 
						{
							if(tableFlag.Equals("false",StringComparison.OrdinalIgnoreCase)) 
							{
							strCondition= strCondition + " AND DB2_TABLE_NAME IN ( '" + DBTablesNames.MCS_IR_SUP + "'"; 
								tableFlag = "true" ;
							}
						}
						if(transactionLogDto.isFlletTable()) 
						{
							if(tableFlag.Equals("true",StringComparison.OrdinalIgnoreCase)) 
							{
							strCondition= strCondition + " , '" + DBTablesNames.MCS_IR_FL + "'"; 				
								tableFlag = "true" ;
							}
							else{
								if(tableFlag.Equals("false",StringComparison.OrdinalIgnoreCase)) 
								{
									strCondition= strCondition + " AND DB2_TABLE_NAME IN ('" + DBTablesNames.MCS_IR_FL +"'"; 
									tableFlag = "true" ;
								}

							}
						}
						
					}				
					
					if(tableFlag.Equals("true",StringComparison.OrdinalIgnoreCase)) 
					{
					   strCondition = strCondition + ")"; 
					}

                    if (StringUtil.equalsIgnoreCase(transactionLogDto.getBackout(), "true"))
                    {
                        strCondition = strCondition + " AND CONTROL_RECORD_F = 'B' ";                        
                    }
                    else if (StringUtil.equalsIgnoreCase(transactionLogDto.getBackout(), "false"))
                    {
                        strCondition = strCondition + " AND CONTROL_RECORD_F != 'B' ";                   
                    }

					if((transactionLogDto.getUserId().Trim())!="")
                    {
                        strCondition= strCondition + " AND A.LAST_UPD_USERID =@LAST_UPD_USERID";                            
                        nParams++;
                    }

					// sortExpression is concatenated directly into the ORDER BY, so it is first
					// checked against the known result columns. Anything else raises
					// ArgumentException, which the catch below rethrows wrapped in a plain
					// Exception.
					if (!isIrpTransactionLogSortColumn(sortExpression))
					{
						throw new ArgumentException("Invalid sort expression: " + sortExpression);
					}
					// Trimming after validation is consistent with isIrpTransactionLogSortColumn,
					// which also trims before comparing, so " b.FL_NBR " passes and is written as
					// "b.FL_NBR".
					sortExpression = sortExpression.Trim();

					// The caller's column sorts first, then fleet year descending and fleet number
					// ascending break ties.
					strCondition = strCondition + 
					   " ORDER BY " + sortExpression + " " + strSortDirection +" , b.FL_EXP_CCYY DESC, b.FL_NBR ASC ";
					string strSQL = strSQLQuery + strCondition;


					ct = _daoImpl.getDatabaseConnection();
					com = _daoImpl.CreateIDbCommand(ct, strSQL);

					IDbDataParameter[] arParms  = _daoImpl.CreateIDbDataParameter(com, nParams);
					
					// Bindings follow the same not -1 tests as the conditions above, in the order
					// account, fleet, year, supplement, transaction, dates, user, so na ends equal
					// to nParams.
					int na = 0;
					if (acctNbr!=-1)
                    {
                        _daoImpl.PopulateIDbDataParameter( arParms[na++], "account_nbr",  acctNbr);
                    }

                    if (fltNbr !=-1)
                    {
                        _daoImpl.PopulateIDbDataParameter( arParms[na++], "fl_nbr",fltNbr);                        
                    }

                    if (fltExpYr !=-1)
                    {
                        _daoImpl.PopulateIDbDataParameter( arParms[na++], "fl_exp_ccyy",fltExpYr);                        
                    }
                            
                    if (supNbr !=-1)
                    {
                        _daoImpl.PopulateIDbDataParameter( arParms[na++], "sup_nbr",supNbr);                        
                    }
                            
                    if (transId !=-1)
                    {
                        _daoImpl.PopulateIDbDataParameter( arParms[na++], "srvc_trans_id", transId);
					}
					if (transactionLogDto.getFromTs() != DateTime.MinValue)
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "FROM_DATETIME", transactionLogDto.getFromTs());
					}
					if (transactionLogDto.getToTs() != DateTime.MinValue)
					{						
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "TO_DATETIME", transactionLogDto.getToTs());
					}
					if((transactionLogDto.getUserId().Trim())!="")
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "LAST_UPD_USERID", transactionLogDto.getUserId());
					}

					if (totalCount == -1)
                    {
                        totalCount = _daoImpl.givePagedCount(ct, arParms, strSQL);
                    }

					oADOAdapter.SelectCommand = _daoImpl.givePaged(ct, arParms, strSQL, currentindex, count, sortExpression, strSortDirection, totalCount);
					oADOAdapter.Fill(TransLogs);

				}
					
				catch(Exception exception)
				{
					logger.fatal("Exception in  TransLogDaoSql.fetchIrpTransactionLog() @ " + exception.Message , exception);
					throw new Exception("Exception @ TransLogDaoSql.fetchIrpTransactionLog() @ " + exception.Message , exception);
				}
				finally 
				{
					if(com != null) com.Dispose(); 
					if(ct != null) ct.Close();
				}

				logger.debug("exiting TransLogDaoSql.fetchIrpTransactionLog()");
				return TransLogs;
			}

			/// <summary>
			/// Accepts a bare column name or one prefixed with the alias a or b,
			/// case-insensitively, and only names from the result column list. A null or empty
			/// value is rejected. Only the first dot counts: "c.FL_NBR" fails on the alias,
			/// ".FL_NBR" fails with an empty alias, and "a.b.FL_NBR" fails because "b.FL_NBR" is
			/// not a listed column.
			/// </summary>
			private static bool isIrpTransactionLogSortColumn(string sortExpression)
			{
				string[] columns = { "ACCOUNT_NBR", "SUP_NBR", "FL_NBR", "FL_EXP_CCYY", "SUP_TYPE_IND", "SUP_STAT_IND",
					"SRVC_TRANS_ID", "TRANS_LOG_UID", "LAST_UPD_TS", "DB2_TABLE_NAME", "CONTROL_RECORD_F", "ROW_IMAGE_TXT",
					"TABLE_ACTION_IND", "ROW_IMAGE_TYPE_IND", "PROGRAM_GROUP_IND", "LAST_UPD_USERID", "LOG_SRVC_TS" };
				if (sortExpression == null) return false;
				string column = sortExpression.Trim();
				int dot = column.IndexOf('.');
				if (dot >= 0)
				{
					string alias = column.Substring(0, dot);
					if (!alias.Equals("a", StringComparison.OrdinalIgnoreCase) && !alias.Equals("b", StringComparison.OrdinalIgnoreCase))
						return false;
					column = column.Substring(dot + 1);
				}
				return columns.Contains(column, StringComparer.OrdinalIgnoreCase);
			}

			/// <summary>
			/// Pages through log rows joined to MCS_PERMIT_ODOW_SUP. The sort column is forced to
			/// ACCOUNT_NBR, whatever the caller passes. A transaction id other than -1 selects by
			/// transaction; otherwise account, permit number and permit year are used. Optional
			/// date, permit code, flag and user filters follow.
			/// </summary>
			public DataSet fetchOOPermitTransactionLog(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count,  ref int totalCount)
			{
				DataSet TransLogs = new DataSet();
				int paramscount = 0;
				IDbConnection ct =null;
				IDbCommand com = null;
				IDbDataAdapter oADOAdapter = null;
				sortExpression = "ACCOUNT_NBR" ;
				logger.debug("Entering  in SupplementDaoSql.fetchOOPermitTransactionLog()");

				string strSortDirection = (SortDirection == (SortDirection.Ascending)) ? "ASC" : "DESC";

				try
				{	                    
					oADOAdapter = _daoImpl.CreateIDbDataAdapter();
                    int acctNbr = transactionLogDto.AccountNo;
                    string permitNbr	= transactionLogDto.OOPermitNbr; 
                    int permitYear = transactionLogDto.Permityear;
                    string permitType = transactionLogDto.PermitType;
                    int transId = transactionLogDto.TransId;

					string strSQLQuery = @"SELECT B.ACCOUNT_NBR,
                             B.SUP_NBR,
                             B.PERMIT_NBR,
                             B.PERMIT_CCYY,
                             B.SUP_TYPE_IND,
                             B.SUP_STAT_IND,
                             A.SRVC_TRANS_ID,
                             A.TRANS_LOG_UID,
                             A.LAST_UPD_TS,
                             A.DB2_TABLE_NAME,
                             A.CONTROL_RECORD_F,
                             A.ROW_IMAGE_TXT,
                             A.TABLE_ACTION_IND,                                                        
                             A.ROW_IMAGE_TYPE_IND,
                             A.PROGRAM_GROUP_IND,
                             A.LAST_UPD_USERID,
                             A.LOG_SRVC_TS
                            FROM " + SCHEMA + @".MCS_TRANS_LOG A ,
                            " + OOSCHEMA + @".MCS_PERMIT_ODOW_SUP b,
                            " + SCHEMA + @".MCS_SRVC_TRANS C
                            WHERE A.SRVC_TRANS_ID=C.SRVC_TRANS_ID
                            AND B.SESSION_NBR=C.SESSION_NBR ";
					string strCondition = "";
					// Only one branch's placeholders appear in the text, yet all four key values
					// are still bound below, which is why paramscount starts at 4.
					if (transId != -1)
					{
						strCondition = " AND (@SRVC_TRANS_ID != -1 AND A.SRVC_TRANS_ID = @SRVC_TRANS_ID) ";
					}
					else
					{
						// The account branch needs an account other than -1 and a non-empty permit
						// number, together with a matching permit year.
						strCondition = " AND (@ACCOUNT_NBR != -1 AND @PERMIT_NBR != '' AND B.ACCOUNT_NBR=@ACCOUNT_NBR AND (@PERMIT_NBR ='' \r\n                      OR B.PERMIT_NBR=@PERMIT_NBR) AND B.PERMIT_CCYY=@PERMIT_CCYY) ";
					}
					paramscount = 4 ; 
					
						if (transactionLogDto.getFromTs() != DateTime.MinValue)
						{
							strCondition += " AND a.LOG_SRVC_TS > @FROM_DATETIME";
							paramscount++;
						}
						if (transactionLogDto.getToTs() != DateTime.MinValue)
						{
							strCondition += " AND a.LOG_SRVC_TS <= @TO_DATETIME";
							paramscount++;
						}
						if (StringUtil.isNotBlank(permitType.Trim().ToUpper()))
						{
							// This filter is appended to the base query rather than to
							// strCondition. The base text comes first in the final statement, so
							// the permit code test lands right after the join conditions.
							strSQLQuery += " AND b.PERMIT_CD= @PERMIT_CD ";
							paramscount++;
						}

                    if (StringUtil.equalsIgnoreCase(transactionLogDto.getBackout(), "true"))
                    {
                        strCondition = strCondition + " AND CONTROL_RECORD_F = 'B' ";                        
                    }
                    else if (StringUtil.equalsIgnoreCase(transactionLogDto.getBackout(), "false"))
                    {
                        strCondition = strCondition + " AND CONTROL_RECORD_F != 'B' ";                   
                    }

					if((transactionLogDto.getUserId().Trim())!="")
                    {
                        strCondition= strCondition + " AND A.LAST_UPD_USERID =@LAST_UPD_USERID";                            
                        paramscount++;
                    }

					strCondition = strCondition + 
						" ORDER BY " + sortExpression + " " + strSortDirection + " , b.PERMIT_CCYY DESC, b.PERMIT_NBR ASC ";
					string strSQL = strSQLQuery + strCondition;


					ct = _daoImpl.getDatabaseConnection();
					com = _daoImpl.CreateIDbCommand(ct, strSQL);

					IDbDataParameter[] arParms  = _daoImpl.CreateIDbDataParameter(com, paramscount);
					
					int na = 0;
					// When a permit code is given, it takes slot 0, ahead of the four key values.
					// The optional date and user values follow in the order they were counted.
					if (StringUtil.isNotBlank(permitType.Trim().ToUpper()))
                    {
                        _daoImpl.PopulateIDbDataParameter( arParms[na++], "PERMIT_CD",  permitType);
                    }
                    _daoImpl.PopulateIDbDataParameter( arParms[na++], "ACCOUNT_NBR", acctNbr);
                    
                    _daoImpl.PopulateIDbDataParameter( arParms[na++], "PERMIT_NBR", permitNbr);
                    
                    _daoImpl.PopulateIDbDataParameter( arParms[na++], "PERMIT_CCYY", permitYear);
                   
                    _daoImpl.PopulateIDbDataParameter( arParms[na++], "SRVC_TRANS_ID", transId);


					 if (transactionLogDto.getFromTs() != DateTime.MinValue)
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "FROM_DATETIME", transactionLogDto.FromTs);
                    }

                    if (transactionLogDto.getToTs() != DateTime.MinValue)
					{						
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "TO_DATETIME", transactionLogDto.getToTs());
					}

					if((transactionLogDto.getUserId().Trim())!="")
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "LAST_UPD_USERID", transactionLogDto.getUserId());
					}

					if (totalCount == -1)
                    {
                        totalCount = _daoImpl.givePagedCount(ct, arParms, strSQL);
                    }

					oADOAdapter.SelectCommand = _daoImpl.givePaged(ct, arParms, strSQL, currentindex, count, sortExpression, strSortDirection, totalCount);
					oADOAdapter.Fill(TransLogs);

				}
					
				catch(Exception exception)
				{
					logger.fatal("Exception in  TransLogDaoSql.fetchOOPermitTransactionLog()           @ " + exception.Message , exception);
					throw new Exception("Exception @ TransLogDaoSql.fetchOOPermitTransactionLog() @ " + exception.Message , exception);
				}
				finally 
				{
					if(com != null) com.Dispose(); 
					if(ct != null) ct.Close();
				}

				logger.debug("exiting TransLogDaoSql.fetchOOPermitTransactionLog()");
				return TransLogs;
			}


			/// <summary>
			/// Pages through permit log rows joined to MCS_PMT_SUP and MCS_PMT_PERMIT. The sort
			/// column is forced to CAN. The table names carry no schema prefix here, so they
			/// resolve against the connection's default schema.
			/// </summary>
			public DataSet fetchIrpPermitTransactionLog(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count,  ref int totalCount)
			{
				DataSet TransLogs = new DataSet();

				IDbConnection ct =null;
				IDbCommand com = null;
				IDbDataAdapter oADOAdapter = null;
				sortExpression = "CAN" ;
				logger.debug("Entering  in SupplementDaoSql.fetchIrpPermitTransactionLog()");

				string strSortDirection = (SortDirection == (SortDirection.Ascending)) ? "ASC" : "DESC";

				try
				{	                    
					oADOAdapter = _daoImpl.CreateIDbDataAdapter();
                    int acctNbr = transactionLogDto.getAccountNo();
                    // The permit number and permit year travel in the fl_nbr and fl_exp_ccyy
                    // parameters, which the condition compares with f.PERMIT_NBR and
                    // f.PERMIT_CCYY.
                    int fltNbr = transactionLogDto.PermitNbr;
                    int fltExpYr = transactionLogDto.Permityear;
                    short supNbr = transactionLogDto.getSuppNo();
                    int transId = transactionLogDto.getTransId();

					string strSQLQuery = @"select b.CAN,
                             b.SUP_NBR,
                             b.FL_NBR,
                             b.FL_EXP_CCYY,
                             b.SUP_TYPE_IND,
                             b.SUP_STAT_IND,
                             a.SRVC_TRANS_ID,
                             a.TRANS_LOG_UID,
                             a.LAST_UPD_TS,
                             a.DB2_TABLE_NAME,
                             a.CONTROL_RECORD_F,
                             a.ROW_IMAGE_TXT,
                             a.TABLE_ACTION_IND,                                                        
                             a.ROW_IMAGE_TYPE_IND,
                             a.PROGRAM_GROUP_IND,
                             a.LAST_UPD_USERID,
                             a.LOG_SRVC_TS
                            from mcs_trans_log a ,
                            MCS_PMT_SUP b,
                            mcs_srvc_trans c,
                            MCS_PMT_PERMIT f
                            where a.srvc_trans_id=c.srvc_trans_id
                            and b.session_nbr=c.session_nbr
                            and b.CAN=f.CAN
                            and b.FL_NBR=f.FL_NBR
                            and b.FL_EXP_CCYY=f.FL_EXP_CCYY
                            and b.SUP_NBR=f.SUP_NBR";
					// Either the transaction alternative matches, or account and permit year (both
					// other than -1) do. Permit number -1 and supplement -1 each accept any value,
					// and the two alternatives are joined by OR.
					string strCondition = @" and ((@srvc_trans_id != -1 and a.srvc_trans_id = @srvc_trans_id)
                      or (@account_nbr != -1 and @fl_exp_ccyy != -1
                      and b.CAN=@ACCOUNT_NBR and (@fl_nbr =-1 or f.PERMIT_NBR=@fl_nbr) and f.PERMIT_CCYY=@fl_exp_ccyy
                      and (@sup_nbr =-1 or b.sup_nbr=@sup_nbr))) ";
					
					// Starts at five because account, permit number, permit year, supplement and
					// transaction are always bound. The condition text decides through its -1
					// tests which of them take effect.
					int nParams = 5;
					if (transactionLogDto.getFromTs() != DateTime.MinValue)
					{
						strCondition += " AND a.LOG_SRVC_TS > @FROM_DATETIME";
						nParams++;
					}
					if (transactionLogDto.getToTs() != DateTime.MinValue)
					{
						strCondition += " AND a.LOG_SRVC_TS <= @TO_DATETIME";
						nParams++;
					}
					// The supplement choice adds the MCS_PMT_SUP name and the fleet choice adds
					// the MCS_IR_FL name, using the same open, extend and close pattern as the
					// other IN lists.
					string tableFlag = "false";
					if(!transactionLogDto.isAllTable())
					{
						if(transactionLogDto.isSuppTable()) 
						{
							if(tableFlag.Equals("false",StringComparison.OrdinalIgnoreCase)) 
							{
							strCondition= strCondition + " AND DB2_TABLE_NAME IN ( '" + DBTablesNames.MCS_PMT_SUP + "'"; 
								tableFlag = "true" ;
							}
						}
						if(transactionLogDto.isFlletTable()) 
						{
							if(tableFlag.Equals("true",StringComparison.OrdinalIgnoreCase)) 
							{
							strCondition= strCondition + " , '" + DBTablesNames.MCS_IR_FL + "'"; 				
								tableFlag = "true" ;
							}
							else{
								if(tableFlag.Equals("false",StringComparison.OrdinalIgnoreCase)) 
								{
							strCondition= strCondition + " AND DB2_TABLE_NAME IN ('" + DBTablesNames.MCS_IR_FL + "'"; 
									tableFlag = "true" ;
								}

							}
						}
						
					}				
					
					if(tableFlag.Equals("true",StringComparison.OrdinalIgnoreCase)) 
					{
					   strCondition = strCondition + ")"; 
					}

                    if (StringUtil.equalsIgnoreCase(transactionLogDto.getBackout(), "true"))
                    {
                        strCondition = strCondition + " AND CONTROL_RECORD_F = 'B' ";                        
                    }
                    else if (StringUtil.equalsIgnoreCase(transactionLogDto.getBackout(), "false"))
                    {
                        strCondition = strCondition + " AND CONTROL_RECORD_F != 'B' ";                   
                    }

					if((transactionLogDto.getUserId().Trim())!="")
                    {
                        strCondition= strCondition + " AND A.LAST_UPD_USERID =@LAST_UPD_USERID";                            
                        nParams++;
                    }

					strCondition = strCondition + 
						" ORDER BY " + sortExpression + " " + strSortDirection + " , b.FL_EXP_CCYY DESC, b.FL_NBR ASC ";
					string strSQL = strSQLQuery + strCondition;


					ct = _daoImpl.getDatabaseConnection();
					com = _daoImpl.CreateIDbCommand(ct, strSQL);

					IDbDataParameter[] arParms  = _daoImpl.CreateIDbDataParameter(com, nParams);
					
					int na = 0;
					
                    _daoImpl.PopulateIDbDataParameter( arParms[na++], "account_nbr",  acctNbr);
                    _daoImpl.PopulateIDbDataParameter( arParms[na++],"fl_nbr",fltNbr);
                    _daoImpl.PopulateIDbDataParameter( arParms[na++],"fl_exp_ccyy",fltExpYr);
                    _daoImpl.PopulateIDbDataParameter( arParms[na++], "sup_nbr",supNbr);
                    _daoImpl.PopulateIDbDataParameter( arParms[na++], "srvc_trans_id", transId);
					if (transactionLogDto.getFromTs() != DateTime.MinValue)
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "FROM_DATETIME", transactionLogDto.getFromTs());
					}
					if (transactionLogDto.getToTs() != DateTime.MinValue)
					{						
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "TO_DATETIME", transactionLogDto.getToTs());
					}
					if((transactionLogDto.getUserId().Trim())!="")
					{
						_daoImpl.PopulateIDbDataParameter( arParms[na++], "LAST_UPD_USERID", transactionLogDto.getUserId());
					}
					if (totalCount == -1)
                    {
                        totalCount = _daoImpl.givePagedCount(ct, arParms, strSQL);
                    }

					oADOAdapter.SelectCommand = _daoImpl.givePaged(ct, arParms, strSQL, currentindex, count, sortExpression, strSortDirection, totalCount);
					oADOAdapter.Fill(TransLogs);

				}
					
				catch(Exception exception)
				{
					logger.fatal("Exception in  TransLogDaoSql.fetchIrpPermitTransactionLog()           @ " + exception.Message , exception);
					throw new Exception("Exception @ TransLogDaoSql.fetchIrpPermitTransactionLog() @ " + exception.Message , exception);
				}
				finally 
				{
					if(com != null) com.Dispose(); 
					if(ct != null) ct.Close();
				}

				logger.debug("exiting TransLogDaoSql.fetchIrpPermitTransactionLog()");
				return TransLogs;
			}

			/// <summary>
			/// Returns log rows of one transaction, newest LOG_SRVC_TS first, whose TRANS_LOG_UID
			/// matches ts as text or equals the maximum found below it. Rows are mapped into
			/// TransactionLogDto objects.
			/// </summary>
			public TransactionLogDto[] fetchRowImg(string transId, string ts)
			{
				logger.debug("Entering in TransLogDaoSql.fetchRowImg()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
			    string rowImgQuery = null;
				TransactionLogDto  transactionLogDto = null;
				ArrayList translogList = new ArrayList();
				Dictionary<string, object> dataValues = new Dictionary<string, object>();
				 dataValues.Add("transId",  transId);
				 dataValues.Add("ts",  ts);
				
				
    
				try 
				{
					rowImgQuery = " Select *   from " + SCHEMA_TRANS + ".MCS_TRANS_LOG  WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID AND (convert(char(19),TRANS_LOG_UID,120)='"+Convert.ToDateTime(ts).ToString("yyyy-MM-dd hh:Mm:Ss") 
						 + @"' or TRANS_LOG_UID = ( select max(log_srvc_ts)  from " + SCHEMA_TRANS + ".MCS_TRANS_LOG "+
						" where SRVC_TRANS_ID=@SRVC_TRANS_ID  and convert(varchar(19),TRANS_LOG_UID,120)<'"+ Convert.ToDateTime(ts).ToString("yyyy-MM-dd hh:Mm:Ss") +"')) order by log_srvc_ts desc";
        
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, rowImgQuery);
					IDbDataParameter[] arParms = new IDbDataParameter[2];
					arParms[0] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SRVC_TRANS_ID", transId);
					_daoImpl.AddRange(cmd, arParms);
					rs = cmd.ExecuteReader();
					// Reading stops right after the first row whose image type is "B", and that
					// row is kept. For example, if the types read are X, Y, B, Z, three rows are
					// returned.
					while(rs.Read())
					{
						transactionLogDto = new TransactionLogDto();
						transactionLogDto.setTransId(_daoImpl.getIntValue(rs,"SRVC_TRANS_ID"));
						// TRANS_LOG_UID is stored through setLogSrvcTs, so in these
						// TransactionLogDto objects the log-service field holds the log UID.
						transactionLogDto.setLogSrvcTs(_daoImpl.getIntValue(rs,"TRANS_LOG_UID"));
						transactionLogDto.setDb2TableName(_daoImpl.getStringValue(rs,"DB2_TABLE_NAME"));
						transactionLogDto.setBackout(_daoImpl.getStringValue(rs,"CONTROL_RECORD_F"));
						transactionLogDto.setRowImageTxt(_daoImpl.getStringValue(rs,"ROW_IMAGE_TXT"));
						transactionLogDto.setTableActionInd(_daoImpl.getStringValue(rs,"TABLE_ACTION_IND"));
						transactionLogDto.setRowImageTypeInd(_daoImpl.getStringValue(rs,"ROW_IMAGE_TYPE_IND"));
						transactionLogDto.setProgramGroupInd(_daoImpl.getStringValue(rs,"PROGRAM_GROUP_IND"));
						transactionLogDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs,"LAST_UPD_TS"));
						transactionLogDto.setLastUpdUserId(_daoImpl.getStringValue(rs,"LAST_UPD_USERID"));
						transactionLogDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        transactionLogDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

						translogList.Add(transactionLogDto);

						if(StringUtil.equals(transactionLogDto.getRowImageTypeInd(), "B")) 
							break;
					}
					
				}
				catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql.fetchRowImg()-Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "] " + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.fetchRowImg() @ " + e.Message,e);
					} 
				finally 
					{
						if(rs!=null) rs.Close();
						if(cmd != null) cmd.Dispose(); 
						if(ct != null) ct.Close();
					}
				translogList.TrimToSize();
				logger.debug("Ending TransLogDaoSql.fetchRowImg()");
				return (TransactionLogDto[])translogList.ToArray(typeof(TransactionLogDto));
			}

			/// <summary>
			/// Returns rows matching transaction, trimmed table name and log UID, mapped like
			/// fetchRowImg. The stop after a "B" image matters only when more than one row matches
			/// the three values.
			/// </summary>
			public TransactionLogDto[] fetchTransRowImage(string transId, int translogUID, string tableName)
			{
				logger.debug("Entering TransLogDaoSql.fetchTransRowImage()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
			    string rowImgQuery = null;
				TransactionLogDto  transactionLogDto = null;
				ArrayList transLogList = new ArrayList();
				Dictionary<string, object> dataValues = new Dictionary<string, object>();
				 dataValues.Add("transId",  transId);
				 dataValues.Add("translogUID",  translogUID);
				 dataValues.Add("tableName",  tableName);
				
    
				try 
				{
					rowImgQuery =  " Select *  "
						+ @"
                    from " + SCHEMA_TRANS + @".MCS_TRANS_LOG 
                    WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID AND DB2_TABLE_NAME=@DB2_TABLE_NAME 
                      AND TRANS_LOG_UID =@TRANS_LOG_UID";
        
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, rowImgQuery);
					IDbDataParameter[] arParms = _daoImpl.CreateIDbDataParameter(cmd, 3);
					_daoImpl.PopulateIDbDataParameter(arParms[0], "SRVC_TRANS_ID", transId);
					_daoImpl.PopulateIDbDataParameter(arParms[1], "DB2_TABLE_NAME", tableName.Trim());
					_daoImpl.PopulateIDbDataParameter(arParms[2], "TRANS_LOG_UID", translogUID);								_daoImpl.AddRange(cmd, arParms);
					rs = cmd.ExecuteReader();
					while(rs.Read())
					{
						transactionLogDto = new TransactionLogDto();
						transactionLogDto.setTransId(_daoImpl.getIntValue(rs,"SRVC_TRANS_ID"));
						transactionLogDto.setLogSrvcTs(_daoImpl.getIntValue(rs,"TRANS_LOG_UID"));
						transactionLogDto.setDb2TableName(_daoImpl.getStringValue(rs,"DB2_TABLE_NAME"));
						transactionLogDto.setBackout(_daoImpl.getStringValue(rs,"CONTROL_RECORD_F"));
						transactionLogDto.setRowImageTxt(_daoImpl.getStringValue(rs,"ROW_IMAGE_TXT"));
						transactionLogDto.setTableActionInd(_daoImpl.getStringValue(rs,"TABLE_ACTION_IND"));
						transactionLogDto.setRowImageTypeInd(_daoImpl.getStringValue(rs,"ROW_IMAGE_TYPE_IND"));
						transactionLogDto.setProgramGroupInd(_daoImpl.getStringValue(rs,"PROGRAM_GROUP_IND"));
						transactionLogDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs,"LAST_UPD_TS"));
						transactionLogDto.setLastUpdUserId(_daoImpl.getStringValue(rs,"LAST_UPD_USERID"));
						transactionLogDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        transactionLogDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

						transLogList.Add(transactionLogDto);

						if(StringUtil.equals(transactionLogDto.getRowImageTypeInd(), "B")) 
							break;
					}
					
				}
				catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql.fetchTransRowImage() -Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "]" + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.fetchTransRowImage() @ " + e.Message,e);
					} 
				finally 
					{
						if(rs!=null) rs.Close();
						if(cmd != null) cmd.Dispose(); 
						if(ct != null) ct.Close();
					}
				transLogList.TrimToSize();
				logger.debug("Ending TransLogDaoSql.fetchTransRowImage()");
				return (TransactionLogDto[])transLogList.ToArray(typeof(TransactionLogDto));
			}


			/// <summary>
			/// Draws the next TRANS_LOG_UID from the sequence, ready for insertTransLog. Returns 0
			/// if the query yields no row. Failures surface as DaoException, not the plain
			/// Exception most other methods throw.
			/// </summary>
			public long getTransLogUid()
			{
				logger.debug("Entering TransLogDaoSql.getTransLogUid()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
				long transUid = 0;
				try
				{				
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_GET_TRANS_LOG_UID);
					rs = cmd.ExecuteReader();
					if(rs.Read())
					{
						// The value comes back as column 0 of the single row, under the alias seq,
						// and is read by position.
						transUid = Convert.ToInt32(rs.GetValue(0));
					}
				}
				catch (Exception dbe)
				{
					logger.fatal("Exception in  TransLogDaoSql.getTransLogUid() - Exception:" + dbe);
					throw new DaoException("Exception: TransLogDaoSql.getTransLogUid():" + dbe.Message, dbe);
				}
				finally
				{
					if (ct != null) ct.Close();
					if (rs != null) rs.Close();
					if (cmd != null) cmd.Dispose();                  
				}
				logger.debug("Exiting TransLogDaoSql.getTransLogUid()");
				return transUid;
			}

			/// <summary>
			/// Returns the session's log entry with the highest TRANS_LOG_UID among rows not
			/// flagged 'B', taken from the first row of the descending query. With no row, an empty
			/// TransLogDto is returned rather than null. Failures surface as DaoException.
			/// </summary>
			public TransLogDto getDtobySessionNbrLastUID(long sessionNbr)
			{
				logger.debug("Entering TransLogDaoSql.getDtobySessionNbrLastUID()");
				TransLogDto transLogDao = new TransLogDto();
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
				try
				{				
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_GET_TRANUIDBY_SESSIOBID);
					IDbDataParameter[] arParms = _daoImpl.CreateIDbDataParameter(cmd, 1);
					int col = 0;
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "SESSION_NBR", sessionNbr);
					_daoImpl.AddRange(cmd, arParms);
					rs = cmd.ExecuteReader();
					if(rs.Read())
					{
					int intVal = _daoImpl.getIntValue(rs, "SRVC_TRANS_ID");
						transLogDao.setServiceTransID((long)intVal);
						intVal = _daoImpl.getIntValue(rs, "TRANS_LOG_UID");
						transLogDao.setTransLogUid((long)intVal);
						string strVal = _daoImpl.getStringValue(rs, "TABLE_ACTION_IND");
						transLogDao.setTableActionInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "CONTROL_RECORD_F");
						transLogDao.setControlRecordF(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TYPE_IND");
						transLogDao.setRowImageTyeInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "PROGRAM_GROUP_IND");
						transLogDao.setProgramGroupInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "DB2_TABLE_NAME");
						transLogDao.setdb2TableName(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TXT");
						transLogDao.setRowImageText(strVal);
						DateTime dtVal = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					    transLogDao.setlastUpdTs(dtVal);
						strVal = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					    transLogDao.setlastUpdUser(strVal);
						transLogDao.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        transLogDao.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
					}
				}
				catch (Exception dbe)
				{
					logger.fatal("Exception in TransLogDaoSql.getDtobySessionNbrLastUID():" + dbe);
					throw new DaoException("Exception in TransLogDaoSql.getDtobySessionNbrLastUID():" + dbe.Message, dbe);
				}
				finally
				{
					if (cmd != null) cmd.Dispose();
					if (rs != null) rs.Close();
					if (ct != null) ct.Close();               
				}
				logger.debug("Exiting TransLogDaoSql.getDtobySessionNbrLastUID()");
				return transLogDao;
			}

			/// <summary>
			/// Looks up one log row by UID and transaction, including rows flagged 'B'. It is the
			/// only mapper here that fills LogSrvcTs, which updateTransLogDto writes back to
			/// LOG_SRVC_TS. With no row, an empty DTO is returned. Failures surface as
			/// DaoException.
			/// </summary>
			public TransLogDto getTanslogDtobyUID(long tranLogUid, int transId)
			{
				logger.debug("Entering TransLogDaoSql.getTanslogDtobyUID()");
				TransLogDto transLogDao = new TransLogDto();
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
				try
				{				
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_TansDtoBy);
					IDbDataParameter[] arParms = _daoImpl.CreateIDbDataParameter(cmd, 2);
					int col = 0;
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "TRANS_LOG_UID", tranLogUid);
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "SRVC_TRANS_ID", transId);
					_daoImpl.AddRange(cmd, arParms);
					rs = cmd.ExecuteReader();
					if(rs.Read())
					{
						int intVal = _daoImpl.getIntValue(rs, "SRVC_TRANS_ID");
						transLogDao.setServiceTransID((long)intVal);
						intVal = _daoImpl.getIntValue(rs, "TRANS_LOG_UID");
						transLogDao.setTransLogUid((long)intVal);
						transLogDao.LogSrvcTs = _daoImpl.getDateTimeValue(rs, "LOG_SRVC_TS");

						string strVal = _daoImpl.getStringValue(rs, "TABLE_ACTION_IND");
                        transLogDao.setTableActionInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "CONTROL_RECORD_F");
						transLogDao.setControlRecordF(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TYPE_IND");
						transLogDao.setRowImageTyeInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "PROGRAM_GROUP_IND");
						transLogDao.setProgramGroupInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "DB2_TABLE_NAME");
						transLogDao.setdb2TableName(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TXT");
						transLogDao.setRowImageText(strVal);
						DateTime dtVal = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					    transLogDao.setlastUpdTs(dtVal);
						strVal = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					    transLogDao.setlastUpdUser(strVal);
						transLogDao.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        transLogDao.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                    }
				}
				catch (Exception dbe)
				{
					logger.fatal("Exception in TransLogDaoSql.getTanslogDtobyUID():" + dbe);
					throw new DaoException("Exception in TransLogDaoSql.getTanslogDtobyUID():" + dbe.Message, dbe);
				}
				finally
				{
					if (cmd != null) cmd.Dispose();
					if (rs != null) rs.Close();
					if (ct != null) ct.Close(); 
				}
				logger.debug("Exiting TransLogDaoSql.getTanslogDtobyUID()");
				return transLogDao;
			}


			/// <summary>
			/// Flags one row with 'B' and replaces its row image in the same statement; a null
			/// image is stored as an empty string. As in updateTransLog, anything other than
			/// exactly one affected row raises an exception that is logged and rethrown wrapped.
			/// </summary>
			public void updateTransLogForError(long serviceTransID, long transLogUid, string Userid,string rowImageText)
			{
				logger.debug("Entering in TransLogDaoSql.updateTransLogForError()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				Dictionary<string, object> dataValues = new Dictionary<string, object>(); 
				dataValues.Add("serviceTransID", serviceTransID);
				dataValues.Add("logServiceTs", transLogUid);
				dataValues.Add("Userid", Userid);
				dataValues.Add("rowImageText",rowImageText);
				try 
				{
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_UPD_TRANSLOG_For_Error);
					IDbDataParameter[] arParms = new IDbDataParameter[5];
					arParms[0] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "SRVC_TRANS_ID", serviceTransID);
					arParms[1] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[1], "TRANS_LOG_UID", transLogUid);
					arParms[2] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[2], "LAST_UPDATED_USERID", Userid.Trim().ToUpper());
					arParms[3] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[3], "LAST_UPDATED_TS", DateTime.Now);
					arParms[4] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[4], "ROW_IMAGE_TXT",((rowImageText != null) ? rowImageText : string.Empty));
					_daoImpl.AddRange(cmd, arParms);

					int count = cmd.ExecuteNonQuery();
					if(count!=1)
						throw new Exception("Translog not updated for @ Service Trans Id -(" + serviceTransID.ToString() + ") and Service Trans Ts -(" + transLogUid.ToString() + ")"); 
				}
				catch(Exception e)
				{
					logger.fatal("Exception in fetching TransLogDaoSql().updateTransLogForError()-Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "] " + e.Message, e);
					throw new Exception("SQLException @ TransLogDaoSql.updateTransLogForError() @ " + e.Message,e);
				} 
				finally 
				{
					if(cmd != null) cmd.Dispose(); 
					if(ct != null) ct.Close();
				}
				logger.debug("Entering in TransLogDaoSql.updateTransLogForError()");
			}

			/// <summary>
			/// Rewrites all non-key columns of the row identified by the DTO's service transaction
			/// id and log UID, with values bound as given and no upper-casing except the
			/// null-to-empty row image. The affected-row count is not checked, so a key that
			/// matches no row returns normally.
			/// </summary>
			public void updateTransLogDto(TransLogDto transLogDto)
			{
				logger.debug("Entering in TransLogDaoSql.updateTransLogDto()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				try 
				{
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_UPD_TRANSLOG2);
					// Thirteen slots filled in sequence through col. Slots 0 and 1 are the two key
					// columns used only in the WHERE clause; the other eleven are the SET columns.
					IDbDataParameter[] arParms = _daoImpl.CreateIDbDataParameter(cmd, 13);
					int col = 0;
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "SRVC_TRANS_ID", transLogDto.Service_Trans_ID);
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "TRANS_LOG_UID", transLogDto.TransLogUid);
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "LOG_SRVC_TS", transLogDto.LogSrvcTs);
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "DB2_TABLE_NAME", transLogDto.Db2_Table_Name);
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "CONTROL_RECORD_F", transLogDto.Control_Record_F);
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "ROW_IMAGE_TXT", ((transLogDto.Row_Image_Text != null) ? transLogDto.Row_Image_Text : string.Empty));
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "TABLE_ACTION_IND", transLogDto.Table_Action_Ind);
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "ROW_IMAGE_TYPE_IND", transLogDto.Row_Image_Type_Ind);
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "PROGRAM_GROUP_IND", transLogDto.Program_Group_Ind);
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "LAST_UPD_TS", transLogDto.LastUpdTs);
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "LAST_UPD_USERID", transLogDto.LastUpdUser);
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "OFFICE_ID", transLogDto.OfficeId);
					_daoImpl.PopulateIDbDataParameter(arParms[col++], "WORKSTATION_ID", transLogDto.WorkStationId);
					_daoImpl.AddRange(cmd, arParms);
					cmd.ExecuteNonQuery();                    
				}
				catch(Exception e)
				{
					logger.fatal("Exception in TransLogDaoSql.updateTransLogDto():" + e.Message, e);
					throw new Exception("Exception in TransLogDaoSql.updateTransLogDto():" + e.Message, e );
				} 
				finally 
				{
					if(cmd != null) cmd.Dispose(); 
					if(ct != null) ct.Close();
				}
				logger.debug("Entering in TransLogDaoSql.updateTransLogDto()");
			}

			/// <summary>
			/// Returns, as a List, every update entry with image type 'B' across the whole log
			/// whose table name and program group match the given LIKE patterns, newest first. With
			/// no matches, the list is empty rather than null.
			/// </summary>
			public List<TransLogDto> fetchTranslogImage(string prgrmGrpInd, string db2TableName)
			{
				logger.debug("Entering in TransLogDaoSql.fetchTranslogImage()");
				IDbConnection ct = null;
				IDbCommand cmd = null;
				IDataReader rs =null;
			    List<TransLogDto> logList = new List<TransLogDto>();
				Dictionary<string, object> dataValues = new Dictionary<string, object>();
				dataValues.Add("prgrmGRPInd",  prgrmGrpInd);
				dataValues.Add("db2TableName",  db2TableName);
				
				try 
				{
					ct = _daoImpl.getDatabaseConnection();
					cmd = _daoImpl.CreateIDbCommand(ct, SQL_FETCH_TRANSLOG_IMAGE);
	                					
					IDbDataParameter[] arParms = new IDbDataParameter[2];
					arParms[0] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[0], "DB2_TABLE_NAME", db2TableName);
					arParms[1] = cmd.CreateParameter();
					_daoImpl.PopulateIDbDataParameter( arParms[1], "@PROGRAM_GRP_IND", prgrmGrpInd);
					_daoImpl.AddRange(cmd, arParms);
					
					
					rs = cmd.ExecuteReader();
					// Each row gets its own TransLogDto, mapped like fetchBeforeImage, including
					// SRVC_TRANS_ID read through getLongValue.
					while(rs.Read())
					{
						TransLogDto transLog = new TransLogDto();
						transLog.setServiceTransID(_daoImpl.getLongValue(rs, "SRVC_TRANS_ID"));
						int intVal = _daoImpl.getIntValue(rs, "TRANS_LOG_UID");
						transLog.setTransLogUid((long)intVal);
						string strVal = _daoImpl.getStringValue(rs, "TABLE_ACTION_IND");
						transLog.setTableActionInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "CONTROL_RECORD_F");
						transLog.setControlRecordF(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TYPE_IND");
						transLog.setRowImageTyeInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "PROGRAM_GROUP_IND");
						transLog.setProgramGroupInd(strVal);
						strVal = _daoImpl.getStringValue(rs, "DB2_TABLE_NAME");
						transLog.setdb2TableName(strVal);
						strVal = _daoImpl.getStringValue(rs, "ROW_IMAGE_TXT");
						transLog.setRowImageText(strVal);
						DateTime dtVal = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					    transLog.setlastUpdTs(dtVal);
						strVal = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					    transLog.setlastUpdUser(strVal);
                        transLog.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                        transLog.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
						logList.Add(transLog);
					}
				}
				    catch(Exception e)
					{
						logger.fatal("Exception in fetching TransLogDaoSql().fetchTranslogImage()-Data[" + SerializationUtil.GiveStringOfParas(dataValues) + "] " + e.Message, e);
						throw new Exception("SQLException @ TransLogDaoSql.fetchTranslogImage(long serviceTransId,String db2TableName,Timestamp logServiceTs) @ " + e.Message,e);
					} 
					finally 
					{
						if(rs!=null) rs.Close();
						if(cmd != null) cmd.Dispose(); 
						if(ct != null) ct.Close();
					}
					logger.debug("Ending TransLogDaoSql.fetchTranslogImage()");
					return logList;
			}
		}
}
