/*
 * Stores and reads batch-run records in SQL Server: one header row per batch in MCS_BATCH_PROCESS
 * and activity rows in MCS_BATCH_PROCESS_DETAIL. The inserts do not generate keys, so callers draw
 * numbers from two sequences with getBatchIdNo and getBatchUIdNo, set them on the DTOs, then
 * insert. Each method that runs SQL opens its own connection from the base class, closes it in
 * finally, and rethrows failures as DaoException after logging them. Searches build an optional
 * WHERE clause and a parameter array in two matching passes; the inquiry search adds sorting and
 * paging and returns a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using GenDataLayer.Dao.Sql;
using GenUtil.Dto;
using GenUtil.Util;
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;

namespace GenDataLayer.Dao.Sql
{
	/// <summary>
	/// Holds no instance fields, only the static logger and SQL text, so calls share no state and
	/// each one gets its own connection. The connection, command, parameter and reader helpers come
	/// from BasicDaoSql.
	/// </summary>
	public class OnlineBatchProcessDaoSql : BasicDaoSql, OnlineBatchProcessDao
	{
		#region StaticVariables

		private static AppLogger logger = new AppLogger(typeof(OnlineBatchProcessDaoSql));
		
		/// <summary>
		/// Each execution takes the next value from the sequence whether or not the caller later
		/// inserts a row, so an abandoned call leaves a gap in BATCH_ID values.
		/// </summary>
		private static string SQL_GET_BATCH_ID_NO = "SELECT NEXT VALUE FOR dbo.SEQ_MCS_BATCH_PROCESS__BATCH_ID AS seq"; 

		/// <summary>
		/// Source of UID1 values for detail rows; the detail insert needs UID1 supplied explicitly
		/// because it does not generate one.
		/// </summary>
		private static string SQL_GET_BATCH_UID_NO = "SELECT NEXT VALUE FOR dbo.SEQ_MCS_BATCH_PROCESS_DETAIL__UID1 AS seq"; 


		/// <summary>
		/// Every @..._IN placeholder is filled by the parameter of the same name built in
		/// setStatementFrBatchProcess. Adding a column means adding a placeholder here, adding a
		/// PopulateDBParameter call there, and growing that array beyond 12.
		/// </summary>
		private static string INSERT_INTO_BATCH_PROCESS = @"INSERT INTO dbo.MCS_BATCH_PROCESS
        (BATCH_ID, 
         BATCH_CD, 
         STATUS,
         START_TS,
         END_TS,
         EMAIL_ADDR,
         IP_ADDR,
         CREATE_USERID,
         OFFICE_ID,
         WORKSTATION_ID,
         LAST_UPD_USERID,
         LAST_UPD_TS)        
         VALUES 
        (@BATCH_ID_IN,
         @BATCH_CODE_IN, 
         @STATUS_IN,
         @START_TS_IN,
         @END_TS_IN,
         @EMAIL_ADDR_IN,
         @IP_ADDR_IN,
         @CREATE_USERID_IN,
         @OFFICE_ID_IN,
         @WORKSTATION_ID_IN,
         @LAST_UPD_USERID_IN,
         @LAST_UPD_TS_IN)";

		/// <summary>
		/// The seven placeholders are filled by setStatementFrBatchProcessDetail; UID1 and BATCH_ID
		/// must already be set on the DTO because nothing here generates them.
		/// </summary>
		private static string INSERT_INTO_BATCH_PROCESS_DETAIL = @"INSERT INTO dbo.MCS_BATCH_PROCESS_DETAIL
        (UID1,
         BATCH_ID, 
         ACTIVITY, 
         ACTIVITY_TS,
         OFFICE_ID,
         WORKSTATION_ID,
         LAST_UPD_USERID)        
         VALUES 
        (@UID1_IN,
         @BATCH_ID_IN,
         @ACTIVITY_IN,
         @ACTIVITY_TS_IN,
         @OFFICE_ID_IN,
         @WORKSTATION_ID_IN,
         @LAST_UPD_USERID_IN)";

		/// <summary>
		/// Changes only the status, end time and last-update columns of one batch. When no row has
		/// the given BATCH_ID, the statement affects zero rows and updateBatchProcess returns
		/// without error because the row count is not checked.
		/// </summary>
		private static string UPDATE_BATCH_PROCESS = @"UPDATE dbo.MCS_BATCH_PROCESS
            SET 
            STATUS=@STATUS,
            END_TS=@END_TS, 
            LAST_UPD_TS=@LAST_UPD_TS, 
            LAST_UPD_USERID=@LAST_UPD_USERID
            WHERE BATCH_ID=@BATCH_ID";

		
		/// <summary>
		/// Ordering by UID1 returns a batch's activities in the order their sequence numbers were
		/// drawn.
		/// </summary>
		private static string GET_BATCH_PROCESS_DETAIL_REOCORDS =  @"SELECT UID1,
              BATCH_ID,
              ACTIVITY,
              ACTIVITY_TS,
              OFFICE_ID,
              WORKSTATION_ID,
              LAST_UPD_USERID 
             FROM dbo.MCS_BATCH_PROCESS_DETAIL
             WHERE BATCH_ID=@BATCH_ID
             ORDER BY UID1";

		/// <summary>
		/// Base text for the searches, which append a WHERE clause and, for the inquiry, an ORDER
		/// BY. Selecting all columns lets rsToDto read each field by name.
		/// </summary>
		private static string GET_BATCH_PROCESS_REOCORDS =  @"SELECT * FROM MCS_BATCH_PROCESS";

		/// <summary>
		/// Used by getAllProcessingBatchProcessDtos; both conditions are always applied.
		/// </summary>
		private static string GET_BATCH_PROCESS_REOCORDS_BY_CODE_STAT=@"SELECT *
             FROM   dbo.MCS_BATCH_PROCESS
             WHERE  BATCH_CD = @BATCH_CD
                    AND STATUS = @STATUS 
             ";
		#endregion StaticVariables
		 


		/// <summary>
		/// Returns the next batch id from SQL_GET_BATCH_ID_NO. The loop keeps the value of the last
		/// row read, and the query yields one row; if no row came back, the method would return 0.
		/// </summary>
		public int getBatchIdNo()
		{
			logger.debug("entering OnlineBatchProcessDaoSql.getBatchIdNo()");
			
			var newNo = 0;
			DbConnection conn = null;
			DbDataReader rs = null;
			try
			{
				conn = getDatabaseConnection();
				rs = CreateDBCommand(conn,SQL_GET_BATCH_ID_NO).ExecuteReader();
				
				while (rs.Read())
				{
					// Convert.ToInt32 throws if the sequence value exceeds the Int32 range, and
					// the catch turns that into a DaoException.
					newNo = Convert.ToInt32(rs["seq"]);
				}	
			}
			catch (System.Exception e)
			{
				logger.fatal("Excepton OnlineBatchProcessDaoSql.getBatchIdNo() - Exception @ "+e);
				// Wrapping keeps the original exception as the inner exception, so callers only
				// need to catch DaoException.
				throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getBatchIdNo() @ "+e.Message,e);
			}
			finally
			{
				// Runs on success and on failure, so the connection is released even when the
				// command throws.
				if (conn != null) conn.Close();
			}
			logger.debug("Ending in OnlineBatchProcessDaoSql.getBatchIdNo() ");
			return newNo;
		}//end of method getBatchIdNo

		/// <summary>
		/// Same pattern as getBatchIdNo, but against the detail sequence; its value supplies UID1,
		/// which insertBatchProcessDetail writes as given.
		/// </summary>
		public int getBatchUIdNo()
		{
			logger.debug("entering OnlineBatchProcessDaoSql.getBatchUIdNo()");
			
			var newNo = 0;
			DbConnection conn = null;
			DbDataReader rs = null;
			try
			{
				conn = getDatabaseConnection();
				rs = CreateDBCommand(conn,SQL_GET_BATCH_UID_NO).ExecuteReader();
				while (rs.Read())
				{
					newNo = Convert.ToInt32(rs["seq"]);
				}
			}
			catch (System.Exception e)
			{
				logger.fatal("Excepton OnlineBatchProcessDaoSql.getBatchUIdNo() - Exception @ "+e);
				throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getBatchUIdNo() @ "+e.Message,e);
			}
			finally
			{
				if (conn != null) conn.Close();
			}
			logger.debug("Ending in OnlineBatchProcessDaoSql.getBatchUIdNo() ");
			return newNo;
		}//end of method getBatchUIdNo


		/// <summary>
		/// Writes one header row with every field from the DTO, including BATCH_ID, so getBatchIdNo
		/// must be called first. The header insert and any detail inserts run on separate
		/// connections with no shared transaction, so a failed detail insert leaves the header in
		/// place.
		/// </summary>
		public void insertBatchProcess(OnlineBatchProcessDto batchProcessDto)
		{
			logger.debug("entering OnlineBatchProcessDaoSql.insertBatchProcess()");
			
			DbConnection conn =null;
			DbCommand pstmt =null;
			try
			{
				conn = getDatabaseConnection();
				pstmt = CreateDBCommand(conn,INSERT_INTO_BATCH_PROCESS); 
				// Binds all twelve DTO values to their placeholders before the statement runs.
				setStatementFrBatchProcess(pstmt,batchProcessDto); 
				pstmt.ExecuteNonQuery();
			}
			catch (System.Exception e)
			{
				logger.fatal("Excepton OnlineBatchProcessDaoSql.insertBatchProcess() - Exception @ "+e);
				throw new DaoException("Exception @ OnlineBatchProcessDaoSql.insertBatchProcess() @ "+e.Message,e);
			}
			finally
			{
				if (conn != null) conn.Close();
			}
			logger.debug("Ending in OnlineBatchProcessDaoSql.insertBatchProcess()");
		}

		/// <summary>
		/// Writes one activity row; the DTO must carry a UID1 from getBatchUIdNo and the BATCH_ID
		/// of its header.
		/// </summary>
		public void insertBatchProcessDetail(OnlineBatchProcessDetailDto batchProcessDetailDto)
		{
			logger.debug("entering OnlineBatchProcessDaoSql.insertBatchProcessDetail()");
			
			DbConnection conn =null;
			DbCommand pstmt =null;
			try
			{
				conn = getDatabaseConnection();
				pstmt = CreateDBCommand(conn,INSERT_INTO_BATCH_PROCESS_DETAIL); 
				setStatementFrBatchProcessDetail(pstmt,batchProcessDetailDto); 
				pstmt.ExecuteNonQuery();
			}
			catch (System.Exception e)
			{
				logger.fatal("Excepton OnlineBatchProcessDaoSql.insertBatchProcessDetail() - Exception @ "+e);
				throw new DaoException("Exception @ OnlineBatchProcessDaoSql.insertBatchProcessDetail() @ "+e.Message,e);
			}
			finally
			{
				if (conn != null) conn.Close();
			}
			logger.debug("Ending in OnlineBatchProcessDaoSql.insertBatchProcessDetail()");
		}

        /// <summary>
        /// Creates the parameters through the command so they are of the provider type that command
        /// expects, then names and fills them. The array length of 7 must equal the number of
        /// PopulateDBParameter calls, or an unnamed, unfilled parameter would be added.
        /// </summary>
        public void setStatementFrBatchProcessDetail(DbCommand pstmt,OnlineBatchProcessDetailDto batchProcessDetailDto)
         {
             var parameters = new DbParameter[7];

             //Create parameter objs
             for (int i = 0; i < parameters.Length; i++)
             {
                 parameters[i] = pstmt.CreateParameter();
             }

             PopulateDBParameter(parameters[0], "UID1_IN", batchProcessDetailDto.getUID1());
             PopulateDBParameter(parameters[1], "BATCH_ID_IN", batchProcessDetailDto.getBatchId());
             PopulateDBParameter(parameters[2], "ACTIVITY_IN", batchProcessDetailDto.getActivity());
             PopulateDBParameter(parameters[3], "ACTIVITY_TS_IN", batchProcessDetailDto.getActivityTs());
             PopulateDBParameter(parameters[4], "LAST_UPD_USERID_IN", batchProcessDetailDto.getLastUpdUserId());
             PopulateDBParameter(parameters[5], "OFFICE_ID_IN", batchProcessDetailDto.getOfficeId());
             PopulateDBParameter(parameters[6], "WORKSTATION_ID_IN", batchProcessDetailDto.getWorkStationId());
			// AddRange appends to the command's collection, so calling this twice on one command
			// would add every parameter twice.
			pstmt.Parameters.AddRange(parameters);			
        }

		/// <summary>
		/// Same scheme as the detail version, with twelve slots; EmailAddr is read as a property
		/// while the other fields come from getter methods.
		/// </summary>
		public void setStatementFrBatchProcess(DbCommand pstmt,OnlineBatchProcessDto batchProcessDto)
		{

            var parameters = new DbParameter[12];

             //Create parameter objs
             for (int i = 0; i < parameters.Length; i++)
             {
                 parameters[i] = pstmt.CreateParameter();
             }

				PopulateDBParameter(parameters[0], "BATCH_ID_IN", batchProcessDto.getBatchId());
				PopulateDBParameter(parameters[1], "BATCH_CODE_IN", batchProcessDto.getBatchCode());
				PopulateDBParameter(parameters[2], "STATUS_IN", batchProcessDto.getStatus());
				PopulateDBParameter(parameters[3], "START_TS_IN", batchProcessDto.getStartTs());
				PopulateDBParameter(parameters[4], "END_TS_IN", batchProcessDto.getEndTs());
				PopulateDBParameter(parameters[5], "EMAIL_ADDR_IN", batchProcessDto.EmailAddr);
				PopulateDBParameter(parameters[6], "IP_ADDR_IN", batchProcessDto.getIPAddress());
				PopulateDBParameter(parameters[7], "CREATE_USERID_IN", batchProcessDto.getCreateUserId());
				PopulateDBParameter(parameters[8], "LAST_UPD_USERID_IN", batchProcessDto.getLastUpdUserId());
				PopulateDBParameter(parameters[9], "LAST_UPD_TS_IN", batchProcessDto.getLastUpdTs());
				PopulateDBParameter(parameters[10], "OFFICE_ID_IN", batchProcessDto.getOfficeId());
                PopulateDBParameter(parameters[11], "WORKSTATION_ID_IN", batchProcessDto.getWorkStationId());
            pstmt.Parameters.AddRange(parameters);
         }
		

		/// <summary>
		/// Updates the status, end time and last-update fields of the batch identified by the DTO's
		/// batch id; all other DTO fields are ignored.
		/// </summary>
		public void updateBatchProcess(OnlineBatchProcessDto batchProcessDto)
		{
			logger.debug("entering OnlineBatchProcessDaoSql.updateBatchProcess()");
			
			DbConnection conn =null;
			DbCommand pstmt =null;
			int index = 0;
			try
			{
				conn = getDatabaseConnection();
				pstmt = CreateDBCommand(conn,UPDATE_BATCH_PROCESS); 

                // index++ steps through the five slots in order, so the count passed to
                // CreateDBParameter must equal the number of PopulateDBParameter calls below it.
                DbParameter[] parameters = CreateDBParameter(pstmt, 5);
                PopulateDBParameter(parameters[index++], "STATUS", batchProcessDto.getStatus()); 
				PopulateDBParameter(parameters[index++], "END_TS", batchProcessDto.getEndTs()); 
				PopulateDBParameter(parameters[index++], "LAST_UPD_TS", batchProcessDto.getLastUpdTs());
				PopulateDBParameter(parameters[index++], "LAST_UPD_USERID", batchProcessDto.getLastUpdUserId()); 				
				PopulateDBParameter(parameters[index++], "BATCH_ID", batchProcessDto.getBatchId()); 
				pstmt.Parameters.AddRange(parameters);

				pstmt.ExecuteNonQuery();
			}
			catch (System.Exception e)
			{
				logger.fatal("Excepton OnlineBatchProcessDaoSql.updateBatchProcess() - Exception @ "+e);
				throw new DaoException("Exception @ OnlineBatchProcessDaoSql.updateBatchProcess() @ "+e.Message,e);
			}
			finally
			{
				if (conn != null) conn.Close();
			}

			logger.debug("Ending in OnlineBatchProcessDaoSql.updateBatchProcess()");
		}

		/// <summary>
		/// Returns the activity rows of one batch ordered by UID1; an unknown batch id yields an
		/// empty list, never null.
		/// </summary>
		public List<OnlineBatchProcessDetailDto>  getBatchProcessDetailDtos(int batchId)
		{
			logger.debug("entering OnlineBatchProcessDaoSql.getBatchProcessDetailDtos()");
			
			DbConnection conn =null;
			DbCommand pstmt =null;
			DbDataReader rs = null;
			
			List<OnlineBatchProcessDetailDto> list = new List<OnlineBatchProcessDetailDto>();
			try
			{
				conn = getDatabaseConnection();
				pstmt = CreateDBCommand(conn, GET_BATCH_PROCESS_DETAIL_REOCORDS);

                DbParameter[] parameters = CreateDBParameter(pstmt, 1);
                PopulateDBParameter(parameters[0], "BATCH_ID", batchId); 
				pstmt.Parameters.AddRange(parameters);

				rs = pstmt.ExecuteReader();
				while(rs.Read())
				{
					// rsToDetailDto reads the current row, so it is only called after Read has
					// returned true.
					list.Add(rsToDetailDto(rs));
				}
				
			}
			catch (System.Exception e)
			{
				logger.fatal("exiting OnlineBatchProcessDaoSql.getBatchProcessDetailDtos() - Exception @ "+e, e);
				throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getBatchProcessDetailDtos() @ "+e.Message,e);
			}
			finally
			{
				if (conn != null) conn.Close();
			}
			logger.debug("Ending in OnlineBatchProcessDaoSql.getBatchProcessDetailDtos()");
			return list;
		}

		/// <summary>
		/// Finds header rows matching every field set in the DTO. A field counts as unset when the
		/// batch code is blank, the batch id is 0, another string is null, or a timestamp equals
		/// DateTime.MinValue, so an empty create user id still adds a condition. With nothing set,
		/// the query returns every row.
		/// </summary>
		public List<OnlineBatchProcessDto>  getBatchProcessDtos(OnlineBatchProcessDto batchProcessDto)
		{
			logger.debug("entering OnlineBatchProcessDaoSql.getBatchProcessDtos()");
			
			DbConnection conn =null;
			DbCommand pstmt =null;
			DbDataReader rs = null;
			int parameterCount = 0;
			string whereClause ="";
			OnlineBatchProcessDto onlineBatchProcessDto = null;
			List<OnlineBatchProcessDto> list = new List<OnlineBatchProcessDto>();
			try
			{
				conn = getDatabaseConnection();
				// First pass: each set field appends its condition and increments parameterCount,
				// so the array created later has exactly one slot per placeholder.
				if(StringUtil.isNotBlank(batchProcessDto.getBatchCode()))
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "BATCH_CD = @BATCH_CD ");
					parameterCount++;
				} 

				if(batchProcessDto.getBatchId() != 0)
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "BATCH_ID = @BATCH_ID ");
					parameterCount++;
				} 

				if(batchProcessDto.getCreateUserId() != null)
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "CREATE_USERID = @CREATE_USERID ");
					parameterCount++;
				} 

				if(batchProcessDto.EmailAddr != null)
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "EMAIL_ADDR = @EMAIL_ADDR ");
					parameterCount++;
				} 

				// Timestamps are compared for exact equality, so only rows with that exact END_TS,
				// or START_TS below, match.
				if(batchProcessDto.getEndTs() != DateTime.MinValue)
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "END_TS = @END_TS ");
					parameterCount++;
				} 

				if(batchProcessDto.getIPAddress() != null)
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "IP_ADDR = @IP_ADDR ");
					parameterCount++;
				} 

				

				if(batchProcessDto.getStartTs() != DateTime.MinValue)
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "START_TS = @START_TS ");
					parameterCount++;
				} 

				if(batchProcessDto.getStatus() != null)
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "STATUS = @STATUS ");
					parameterCount++;
				}						

				// Example: with only the batch code and status set, parameterCount is 2 and the
				// two conditions are joined by ConcateSqlQueryUtil after the base SELECT.
				string sqlQry = GET_BATCH_PROCESS_REOCORDS + " " + whereClause ;
				pstmt = CreateDBCommand(conn,sqlQry);

				DbParameter[] parameters = CreateDBParameter(pstmt, parameterCount);

				// Second pass: the tests and their order must mirror the first pass exactly; if
				// they diverge, index overruns the array or a slot is left unnamed.
				int index = 0;
				if (StringUtil.isNotBlank(batchProcessDto.getBatchCode()))
				{
				    PopulateDBParameter(parameters[index++],"BATCH_CD",batchProcessDto.getBatchCode()); 
				}
				

				if (batchProcessDto.getBatchId() != 0)
				{
				    PopulateDBParameter(parameters[index++],"BATCH_ID",batchProcessDto.getBatchId()); 
				}
				

				if (batchProcessDto.getCreateUserId() != null)
				{
				    PopulateDBParameter(parameters[index++],"CREATE_USERID",batchProcessDto.getCreateUserId()); 
				}
				

				if (batchProcessDto.EmailAddr != null)
				{
				    PopulateDBParameter(parameters[index++],"EMAIL_ADDR",batchProcessDto.EmailAddr); 
				}
				

				if (batchProcessDto.getEndTs() != DateTime.MinValue)
				{
				    PopulateDBParameter(parameters[index++],"END_TS",batchProcessDto.getEndTs()); 
				}
				

				if (batchProcessDto.getIPAddress() != null)
				{
				    PopulateDBParameter(parameters[index++],"IP_ADDR",batchProcessDto.getIPAddress()); 
				}
				

				if (batchProcessDto.getStartTs() != DateTime.MinValue)
				{
				    PopulateDBParameter(parameters[index++],"START_TS",batchProcessDto.getStartTs()); 
				}
				

				if (batchProcessDto.getStatus() != null)
				{
				    PopulateDBParameter(parameters[index++],"STATUS",batchProcessDto.getStatus()); 
				}
				
				pstmt.Parameters.AddRange(parameters);
				
				rs = pstmt.ExecuteReader();
				// rsToDto builds a fresh DTO for each row, so list entries share no state.
				while(rs.Read())
				{
					onlineBatchProcessDto = new OnlineBatchProcessDto();
					onlineBatchProcessDto = rsToDto(rs);
					list.Add(onlineBatchProcessDto);
				}
				
			}
			catch (System.Exception e)
			{
				logger.fatal("Excepton OnlineBatchProcessDaoSql.getBatchProcessDtos() - Exception @ "+e);
				throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getBatchProcessDtos() @ "+e.Message,e);
			}
			finally
			{
				if (conn != null) conn.Close();
			}
			logger.debug("Ending in OnlineBatchProcessDaoSql.getBatchProcessDtos()");
			return list;
		}

		/// <summary>
		/// Paged, sorted search that returns a DataSet. A blank batch code restricts results to
		/// codes listed in CD_TABLE_OF under a name chosen by appType, and the dates bound START_TS
		/// as a range. totalcount is passed by ref: -1 asks for a fresh count, and any other value
		/// is kept, so callers can count once and reuse that value across pages.
		/// </summary>
		public DataSet  getBatchProcessDtosForInquiry(OnlineBatchProcessDto batchProcessDto, string appType, int currentIndex, string SortExpression, SortDirection SortDirection, int count, ref int totalcount)
		{
			logger.debug("entering OnlineBatchProcessDaoSql.getBatchProcessDtosForInquiry()");
			
			DbConnection conn =null;
			DbCommand pstmt =null;
			int parameterCount = 0;
			string whereClause ="" ;
			DbDataAdapter da = null;
			DataSet dataSet = new DataSet();

			try
			{

				// Builds the adapter from the provider name the base class exposes; it is used
				// only to fill the DataSet at the end.
				da = DbProviderFactories.GetFactory(BasicDaoSql.ProviderName).CreateDataAdapter();

				if(StringUtil.isNotBlank(batchProcessDto.getBatchCode()))
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "BATCH_CD = @BATCH_CD ");
					parameterCount++;
				} 

				// The table name is chosen from fixed literals per appType, so only those values
				// reach the SQL text. This condition binds no parameter, so parameterCount is not
				// increased.
				if (StringUtil.isBlank(batchProcessDto.getBatchCode()))
				{
					string tableName = string.Empty;
					if (appType == AppType.ENTERPRISE) tableName = "ENTBATCH";
					if (appType == AppType.IRP) tableName = "IRPBATCH";
					if (appType == AppType.OO) tableName = "OOBATCH";
					if (appType == AppType.Audit) tableName = "AUDBATCH";

					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "BATCH_CD IN (SELECT TABLE_CD FROM CD_TABLE_OF WHERE TABLE_NAME='"+tableName+"')");
					
				}

				if(StringUtil.isNotBlank(batchProcessDto.getCreateUserId()))
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "CREATE_USERID = @CREATE_USERID ");
					parameterCount++;
				} 

				// Both date conditions test START_TS: the end date bounds when a batch started,
				// not its END_TS column.
				if(batchProcessDto.getEndTs() != DateTime.MinValue)
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "(START_TS) < @END_TS ");
					parameterCount++;
				}

				if(StringUtil.isNotBlank(batchProcessDto.getIPAddress()))
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "IP_ADDR = @IP_ADDR ");
					parameterCount++;
				} 

				if(batchProcessDto.getStartTs() != DateTime.MinValue)
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "(START_TS) >= @START_TS ");
					parameterCount++;
				} 

				if(StringUtil.isNotBlank(batchProcessDto.getStatus()))
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "STATUS = @STATUS ");
					parameterCount++;
				}
				// The direction maps to one of two fixed words and the column passes through
				// safeSortColumn, because both are concatenated into the SQL text rather than
				// bound.
				string sortMethod = SortDirection == SortDirection.Ascending ? "asc" : "desc";
				SortExpression = safeSortColumn(SortExpression);

				string sqlQry = GET_BATCH_PROCESS_REOCORDS + " " + whereClause + " order by "+SortExpression+" "+sortMethod;
				conn = getDatabaseConnection();
				pstmt = CreateDBCommand(conn,sqlQry);

				DbParameter[] parameters = CreateDBParameter(pstmt, parameterCount);

				// Same second-pass rule as in getBatchProcessDtos: the tests must follow the WHERE
				// pass order of batch code, create user, end, IP, start and status.
				int index = 0;

				if (StringUtil.isNotBlank(batchProcessDto.getBatchCode()))
				{
				    PopulateDBParameter(parameters[index++],"BATCH_CD",batchProcessDto.getBatchCode()); 
				}				

				if (StringUtil.isNotBlank(batchProcessDto.getCreateUserId()))
				{
				    PopulateDBParameter(parameters[index++],"CREATE_USERID",batchProcessDto.getCreateUserId()); 
				}
				
				if (batchProcessDto.getEndTs() != DateTime.MinValue)
				{
					// One day is added and the condition is strictly less-than, so an end value at
					// midnight of a day includes batches started at any time on that day, for
					// example one started at 23:59.
					DateTime endTs = batchProcessDto.getEndTs().AddDays((double)1);

				    PopulateDBParameter(parameters[index++],"END_TS",endTs); 
				}
				
				if (StringUtil.isNotBlank(batchProcessDto.getIPAddress()))
				{
				    PopulateDBParameter(parameters[index++],"IP_ADDR",batchProcessDto.getIPAddress()); 
				}

				if (batchProcessDto.getStartTs() != DateTime.MinValue)
				{
				    PopulateDBParameter(parameters[index++],"START_TS",batchProcessDto.getStartTs()); 
				}

				if (StringUtil.isNotBlank(batchProcessDto.getStatus()))
				{
				    PopulateDBParameter(parameters[index++],"STATUS",batchProcessDto.getStatus()); 
				}

				// The count query runs only when the caller passes -1, and the result is written
				// back through the ref parameter.
				if (totalcount == -1)
					totalcount = givePagedCount(conn, parameters,sqlQry);

				// Replaces the command created above, which served only to create the parameters;
				// givePaged builds the paged query from sqlQry, the page start, the page size and
				// the same sort.
				pstmt = givePaged(conn,parameters,sqlQry,currentIndex,count,SortExpression,sortMethod);
								

				da.SelectCommand = pstmt;
				// Fill runs the paged command and adds its rows to the DataSet as a table.
				da.Fill(dataSet);

			}
			catch (System.Exception e)
			{
				logger.fatal("Excepton OnlineBatchProcessDaoSql.getBatchProcessDtosForInquiry() - Exception @ "+e);
				throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getBatchProcessDtosForInquiry() @ "+e.Message,e);
			}
			finally
			{
				if (conn != null) conn.Close();
			}
			logger.debug("Ending in OnlineBatchProcessDaoSql.getBatchProcessDtosForInquiry()");
			return dataSet;
		}

		/// <summary>
		/// Accepts only a single identifier made of letters, digits and underscores that does not
		/// start with a digit; anything else, including null, falls back to BATCH_ID. Example:
		/// "START_TS" passes, while "START_TS desc" fails on the space and yields BATCH_ID.
		/// </summary>
		private static string safeSortColumn(string sortExpression)
		{
			return sortExpression != null && Regex.IsMatch(sortExpression, "^[A-Za-z_][A-Za-z0-9_]*$") ? sortExpression : "BATCH_ID";
		}

		/// <summary>
		/// Maps the result set to dto.
		/// </summary>
		/// <param name="rs">dto DbDataReader.</param>		
		/// <returns>OnlineBatchProcessDto.</returns>
		private OnlineBatchProcessDto rsToDto(DbDataReader rs)
		{
			// Columns are read by name, so their order in SELECT * does not matter, but each named
			// column must exist in the result.
			OnlineBatchProcessDto dto = new OnlineBatchProcessDto();
			dto.setBatchCode(getStringValue(rs,"BATCH_CD"));
			dto.setBatchId(getIntValue(rs,"BATCH_ID"));
			dto.setCreateUserId(getStringValue(rs,"CREATE_USERID"));
			dto.EmailAddr=getStringValue(rs,"EMAIL_ADDR");
			dto.setEndTs(getDateTimeValue(rs,"END_TS"));
			dto.setIPAddress(getStringValue(rs,"IP_ADDR"));
			dto.setLastUpdTs(getDateTimeValue(rs,"LAST_UPD_TS"));
			dto.setLastUpdUserId(getStringValue(rs,"LAST_UPD_USERID"));
			dto.setOfficeId(getStringValue(rs,"OFFICE_ID"));
			dto.setStartTs(getDateTimeValue(rs,"START_TS"));
			dto.setStatus(getStringValue(rs,"STATUS"));
            dto.setWorkStationId(getStringValue(rs,"WORKSTATION_ID"));
            return dto;	
		}
		/// <summary>
		/// Maps the result set to dto.
		/// </summary>
		/// <param name="rs">dto DbDataReader.</param>		
		/// <returns>OnlineBatchProcessDetailDto.</returns>
		private OnlineBatchProcessDetailDto rsToDetailDto(DbDataReader rs)
		{
			// Reads, by name, the seven columns that GET_BATCH_PROCESS_DETAIL_REOCORDS selects.
			OnlineBatchProcessDetailDto dto = new OnlineBatchProcessDetailDto();
			dto.setUID1(getIntValue(rs,"UID1"));
			dto.setBatchId(getIntValue(rs,"BATCH_ID"));
			dto.setActivity(getStringValue(rs,"ACTIVITY"));
			dto.setActivityTs(getDateTimeValue(rs,"ACTIVITY_TS"));
			dto.setOfficeId(getStringValue(rs,"OFFICE_ID"));
			dto.setWorkStationId(getStringValue(rs,"WORKSTATION_ID"));
			dto.setLastUpdUserId(getStringValue(rs,"LAST_UPD_USERID"));
			return dto;	
		}
		/// <summary>
		/// Returns header rows with the given batch code and status, both always bound as
		/// parameters. Its log and exception text carry the name getBatchProcessDetailDtos, so
		/// entries from this method appear under that name.
		/// </summary>
		public List<OnlineBatchProcessDto>  getAllProcessingBatchProcessDtos(string batchCd, string processStat)
		{
			logger.debug("entering OnlineBatchProcessDaoSql.getBatchProcessDetailDtos()");
			
			DbConnection conn =null;
			DbCommand pstmt =null;
			DbDataReader rs = null;
			
			List<OnlineBatchProcessDto> list = new List<OnlineBatchProcessDto>();
			try
			{
				conn = getDatabaseConnection();
				pstmt = CreateDBCommand(conn,GET_BATCH_PROCESS_REOCORDS_BY_CODE_STAT);
				DbParameter[] parameters = CreateDBParameter(pstmt, 2);

				int index = 0;
				// index++ fills the two slots in the order CreateDBParameter created them,
				// matching BATCH_CD and STATUS by name.
				PopulateDBParameter(parameters[index++],"BATCH_CD",batchCd); 
				PopulateDBParameter(parameters[index++],"STATUS",processStat); 
				pstmt.Parameters.AddRange(parameters);
				
				rs = pstmt.ExecuteReader();
				while(rs.Read())
				{
					list.Add(rsToDto(rs));
				}
				
			}
			catch (System.Exception e)
			{
				logger.fatal("exiting OnlineBatchProcessDaoSql.getBatchProcessDetailDtos() - Exception @ "+e, e);
				throw new DaoException("Exception @ OnlineBatchProcessDaoSql.getBatchProcessDetailDtos() @ "+e.Message,e);
			}
			finally
			{
				if (conn != null) conn.Close();
			}
			logger.debug("Ending in OnlineBatchProcessDaoSql.getBatchProcessDetailDtos()");
			return list;
		}

	}
}
