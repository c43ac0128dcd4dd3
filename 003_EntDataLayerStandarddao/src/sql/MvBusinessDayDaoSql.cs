/*
 * Reads and writes rows of the MV_BUSINESS_DAY table in the BasicDao.SCHEMA_TRANS schema and maps
 * them to MvBusinessDayDto. Each data method follows the same path: it gets a connection from the
 * injected IDao, builds a command, creates a parameter array of a precomputed size, fills it
 * through a running index j, attaches it with AddRange, executes, and then releases the reader,
 * command and connection in finally. The query methods build optional filters, treating an empty
 * locId and DateTime.MinValue as "no filter", and keep paramCount in step with the placeholders
 * they add. rsToDto turns each row into a DTO. Failures are logged at fatal level and rethrown
 * wrapped around the original exception.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using System;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
	
	/// <summary>
	/// Implements MvBusinessDayDao on top of BasicDao. The class declares no instance fields of its
	/// own, so every call opens and closes its own connection and nothing is shared between calls
	/// except the inherited _daoImpl and logger.
	/// </summary>
	public class MvBusinessDayDaoSql : BasicDao, MvBusinessDayDao
	{
	
		/// <summary>
		/// The injected IDao supplies connections, commands, parameter helpers and typed column
		/// readers to every method. It and the logger are stored in fields inherited from BasicDao,
		/// and _isInitialized is set only after both are assigned.
		/// </summary>
		public MvBusinessDayDaoSql(IDao daoImpl) 	 
		{
			_daoImpl = daoImpl;
			logger = new AppLogger(typeof(MvBusinessDayDaoSql));	
			_isInitialized = true;
		}

    /// <summary>
    /// Lists thirteen columns with matching named placeholders. insertMvBusinessDayDto must bind
    /// exactly these thirteen names, so adding a column means changing this SQL, the parameter
    /// count and the bindings together.
    /// </summary>
    private static string SQL_INSERT_MV_BUSINESS_DAY = "Insert into " + BasicDao.SCHEMA_TRANS + ".MV_BUSINESS_DAY\r\n            (BUS_DT,\r\n             BUS_FL_AMT_CAD,BUS_FL_AMT_USD,\r\n             CREATE_TS,\r\n             CREATE_USERID,\r\n             END_TS,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             LOC_ID,\r\n             START_TS,\r\n             STATUS_IND,\r\n            OFFICE_ID,WORKSTATION_ID)\r\n            values\r\n            ( @BUS_DT,\r\n                    @BUS_FL_AMT_CAD, @BUS_FL_AMT_USD,\r\n                    @CREATE_TS,\r\n                    @CREATE_USERID,\r\n                    @END_TS,\r\n                    @LAST_UPD_TS,\r\n                    @LAST_UPD_USERID,\r\n                    @LOC_ID,\r\n                    @START_TS,\r\n                    @STATUS_IND,\r\n                    @OFFICE_ID, @WORKSTATION_ID)";

    /// <summary>
    /// The row is keyed on BUS_DT and LOC_ID, and the SET list never changes either one, so an
    /// update cannot move a row to another day or location. When no row matches, ExecuteNonQuery
    /// affects zero rows and no error is raised here.
    /// </summary>
    private static string SQL_UPDATE_MV_BUSINESS_DAY = "Update " + BasicDao.SCHEMA_TRANS + ".MV_BUSINESS_DAY\r\n            set BUS_FL_AMT_CAD = @BUS_FL_AMT_CAD,BUS_FL_AMT_USD = @BUS_FL_AMT_USD,\r\n                CREATE_TS = @CREATE_TS,\r\n                CREATE_USERID = @CREATE_USERID,\r\n                END_TS = @END_TS,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                START_TS = @START_TS,\r\n                STATUS_IND = @STATUS_IND,\r\n                OFFICE_ID= @OFFICE_ID,WORKSTATION_ID= @WORKSTATION_ID\r\n            where BUS_DT = @BUS_DT\r\n              and LOC_ID = @LOC_ID";

    /// <summary>
    /// Deletes by the same two-column key as update and get. Zero matched rows is not treated as an
    /// error.
    /// </summary>
    private static string SQL_DELETE_MV_BUSINESS_DAY = "Delete from " + BasicDao.SCHEMA_TRANS + ".MV_BUSINESS_DAY\r\n            where BUS_DT = @BUS_DT\r\n              and LOC_ID = @LOC_ID";

    /// <summary>
    /// Single-row lookup by the BUS_DT and LOC_ID key. getMvBusinessDayDto reads only the first row
    /// returned.
    /// </summary>
    private static string SQL_GET_MV_BUSINESS_DAY = "Select * from " + BasicDao.SCHEMA_TRANS + ".MV_BUSINESS_DAY\r\n            where BUS_DT = @BUS_DT\r\n              and LOC_ID = @LOC_ID";

    /// <summary>
    /// This is the base for the dynamic queries. It ends in a space and has no WHERE, and the
    /// filter text and ORDER BY text are appended directly after it.
    /// </summary>
    private static string FETCH_BUSINESS_DAY = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MV_BUSINESS_DAY ";

    /// <summary>
    /// getLatestBusinessDayForLocId appends the filter and an ORDER BY BUS_DT DESC to this, so TOP
    /// 1 yields the row with the greatest BUS_DT.
    /// </summary>
    private static string FETCH_LATEST_BUSINESS_DAY =
			"SELECT TOP 1 * FROM " + BasicDao.SCHEMA_TRANS + ".MV_BUSINESS_DAY";

		private static string GET_FUTURE_BUSINESS_DAY =
			"SELECT * FROM  " + BasicDao.SCHEMA_TRANS + ".MV_BUSINESS_DAY ";

    /// <summary>
    /// Finds a location's business days whose START_TS..END_TS window contains the given time, with
    /// both ends inclusive. A row with a NULL END_TS never matches, because comparisons with NULL
    /// are not true. BUS_DT desc puts the latest such day first.
    /// </summary>
    private static string SQL_VALIDATE_STRAT_TS = "SELECT *\r\n                                                    FROM   " + BasicDao.SCHEMA_TRANS + ".MV_BUSINESS_DAY B\r\n                                                    WHERE  LOC_ID = @LOC_ID\r\n                                                    AND START_TS <= @START_TS AND END_TS >= @START_TS  order by BUS_DT desc";

    /// <summary>
    /// Writes one row taken from the DTO as it stands, including CREATE_TS, LAST_UPD_TS and the
    /// user ids. The caller must set those values, since nothing here fills them in.
    /// </summary>
    public void insertMvBusinessDayDto(MvBusinessDayDto mvBusinessDayDto)
		{
			logger.debug("Entering MvBusinessDayDaoSql.insertMvBusinessDayDto()");
									
			IDbConnection sqlConnection = null;
			IDbCommand sqlCommand = null;
			
			try 
			{		
				sqlConnection = _daoImpl.getDatabaseConnection();			
				sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, SQL_INSERT_MV_BUSINESS_DAY);
				// The 13 here must equal the number of PopulateIDbDataParameter calls below. Each
				// call takes the next slot through j++, so one extra binding throws
				// IndexOutOfRangeException.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand,13);
				int j=0;
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"BUS_DT",mvBusinessDayDto.BusDt);
				// BusFlAmt feeds the CAD column and UsBusFlAmt, bound further down, feeds the USD
				// column. rsToDto maps them back the same way.
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"BUS_FL_AMT_CAD",mvBusinessDayDto.BusFlAmt);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"CREATE_TS",mvBusinessDayDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"CREATE_USERID",mvBusinessDayDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"END_TS",mvBusinessDayDto.EndTs);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"LAST_UPD_TS",mvBusinessDayDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"LAST_UPD_USERID",mvBusinessDayDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"LOC_ID",mvBusinessDayDto.LocId);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"START_TS",mvBusinessDayDto.StartTs);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"STATUS_IND",mvBusinessDayDto.StatusInd);
			    _daoImpl.PopulateIDbDataParameter(parameters[j++], "BUS_FL_AMT_USD", mvBusinessDayDto.UsBusFlAmt);
			    _daoImpl.PopulateIDbDataParameter(parameters[j++], "OFFICE_ID", mvBusinessDayDto.OfficeId);
			    _daoImpl.PopulateIDbDataParameter(parameters[j++], "WORKSTATION_ID", mvBusinessDayDto.WorkStationId);				
			    // The parameters are attached only after every slot is filled. The statement then
			    // runs on the connection obtained above.
			    _daoImpl.AddRange(sqlCommand,parameters);
				sqlCommand.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				// The log entry carries the DTO's data as rendered by
				// SerializationUtil.InvokeMethods. The rethrown exception keeps the original as
				// its inner exception, so callers still see the database error.
				logger.fatal("Exception in MvBusinessDayDaoSql.insertMvBusinessDayDto()-Data[" 
						+ SerializationUtil.InvokeMethods(mvBusinessDayDto) + "]:"+e.Message);
				throw new Exception("Exception in MvBusinessDayDaoSql.insertMvBusinessDayDto():"+ e.Message,e);
			}
			finally
			{
				// The command is disposed and the connection closed on both success and failure.
				// The null checks cover a failure that happens before either one was created.
				if(sqlCommand != null) 
				{
					sqlCommand.Dispose();
				}				
				if(sqlConnection != null)
				{
					sqlConnection.Close();
				}						
			}
			
			logger.debug("Exiting MvBusinessDayDaoSql.insertMvBusinessDayDto()");
		}
			
		/// <summary>
		/// Overwrites every non-key column of the row identified by the DTO's BusDt and LocId with
		/// the DTO's values, CREATE_TS and CREATE_USERID included. Passing a DTO with blank
		/// creation fields therefore overwrites the stored ones.
		/// </summary>
		public void updateMvBusinessDayDto(MvBusinessDayDto mvBusinessDayDto)
		{
			logger.debug("Entering MvBusinessDayDaoSql.updateMvBusinessDayDto()");
					
			IDbConnection sqlConnection = null;
			IDbCommand sqlCommand = null;
			
			try 
			{
				sqlConnection = _daoImpl.getDatabaseConnection();				
				sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, SQL_UPDATE_MV_BUSINESS_DAY);
				// The same thirteen-slot rule as insert applies: the SET values, the two key
				// columns and OFFICE_ID/WORKSTATION_ID together fill all thirteen.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand,13);
				
					int j=0;
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"BUS_FL_AMT_CAD",mvBusinessDayDto.BusFlAmt);
				 _daoImpl.PopulateIDbDataParameter(parameters[j++], "BUS_FL_AMT_USD", mvBusinessDayDto.UsBusFlAmt);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"CREATE_TS",mvBusinessDayDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"CREATE_USERID",mvBusinessDayDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"END_TS",mvBusinessDayDto.EndTs);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"LAST_UPD_TS",mvBusinessDayDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"LAST_UPD_USERID",mvBusinessDayDto.LastUpdUserid);				
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"START_TS",mvBusinessDayDto.StartTs);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"STATUS_IND",mvBusinessDayDto.StatusInd);
				
				// These two values do not change the row. They select it in the WHERE clause.
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"BUS_DT",mvBusinessDayDto.BusDt);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"LOC_ID",mvBusinessDayDto.LocId);
				 _daoImpl.PopulateIDbDataParameter(parameters[j++], "OFFICE_ID", mvBusinessDayDto.OfficeId);
				 _daoImpl.PopulateIDbDataParameter(parameters[j++], "WORKSTATION_ID", mvBusinessDayDto.WorkStationId);

				_daoImpl.AddRange(sqlCommand,parameters);
				sqlCommand.ExecuteNonQuery();			 
			}
			catch(Exception e)
			{
				logger.fatal("Exception in MvBusinessDayDaoSql.updateMvBusinessDayDto()-Data[" 
						+ SerializationUtil.InvokeMethods(mvBusinessDayDto) + "]:" +e.Message);
				throw new Exception("Exception in MvBusinessDayDaoSql.updateMvBusinessDayDto():"+ e.Message,e);
			}
			finally
			{
				if(sqlCommand != null)
				{
					sqlCommand.Dispose();
				}				
				if(sqlConnection != null)
				{
					sqlConnection.Close();
				}
			}			
			logger.debug("Exiting MvBusinessDayDaoSql.updateMvBusinessDayDto()");
		}
			
		/// <summary>
		/// Removes the single row for the given day and location. The arguments must match the
		/// stored BUS_DT exactly, time of day included.
		/// </summary>
		public void deleteMvBusinessDayDto(System.DateTime busDt,string locId)
		{
			logger.debug("Entering MvBusinessDayDaoSql.deleteMvBusinessDayDto()");
			
			// args is used only for the failure log, so the key that failed appears in the
			// message. It is not sent to the database.
			Dictionary<string,object> args = new Dictionary<string,object>(); 
			args.Add("busDt",busDt);
			args.Add("locId",locId);
			IDbConnection sqlConnection = null;
			IDbCommand sqlCommand = null;
			
			try 
			{
				sqlConnection = _daoImpl.getDatabaseConnection();				
				sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, SQL_DELETE_MV_BUSINESS_DAY);
				// Two slots, one for each key placeholder.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand,2);
				
				int j=0;
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"BUS_DT",busDt);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"LOC_ID",locId);
				_daoImpl.AddRange(sqlCommand,parameters);
				sqlCommand.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				logger.fatal("Exception in MvBusinessDayDaoSql.deleteMvBusinessDayDto()-Data[" 
						+ SerializationUtil.GiveStringOfParas(args) + "]:" +e.Message);
				throw new Exception("Exception in MvBusinessDayDaoSql.deleteMvBusinessDayDto():"+ e.Message,e);
			}
			finally
			{
				if(sqlCommand != null)
				{
					sqlCommand.Dispose();
				}				
				if(sqlConnection != null)
				{
					sqlConnection.Close();
				}
			}			
			logger.debug("Exiting MvBusinessDayDaoSql.deleteMvBusinessDayDto()");
		}
			
		/// <summary>
		/// Fetches one row by its exact BUS_DT and LOC_ID key.
		/// </summary>
		public MvBusinessDayDto getMvBusinessDayDto(System.DateTime busDt,string locId)
		{
			logger.debug("Entering MvBusinessDayDaoSql.getMvBusinessDayDto()");
			
			Dictionary<string,object> args = new Dictionary<string,object>(); 
			args.Add("busDt",busDt);
			args.Add("locId",locId);
			MvBusinessDayDto mvBusinessDayDto = null;
			IDbConnection sqlConnection = null;
			IDbCommand sqlCommand = null;
			IDataReader sqlDataReader = null;
			
			try
			{
				sqlConnection = _daoImpl.getDatabaseConnection();
				sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, SQL_GET_MV_BUSINESS_DAY);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand,2);

				int j=0;
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"BUS_DT",busDt);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"LOC_ID",locId);
				_daoImpl.AddRange(sqlCommand,parameters);
				sqlDataReader = sqlCommand.ExecuteReader();
				
				// Only the first row is read. With no match the method returns null rather than
				// throwing.
				if(sqlDataReader.Read())
				{
					mvBusinessDayDto = rsToDto(sqlDataReader);
				}
			}
			catch(Exception e)
			{
				logger.fatal("Exception in MvBusinessDayDaoSql.getMvBusinessDayDto()-Data[" 
						+ SerializationUtil.GiveStringOfParas(args) + "]:" +e.Message);
				throw new Exception("Exception in MvBusinessDayDaoSql.getMvBusinessDayDto():"+ e.Message,e);
			}
			finally
			{
				if(sqlCommand != null)
				{
					sqlCommand.Dispose();
				}
				if(sqlDataReader != null)
				{
					sqlDataReader.Close();
				}
				if(sqlConnection != null)
				{
					sqlConnection.Close();
				}
			}
			
			logger.debug("Exiting MvBusinessDayDaoSql.getMvBusinessDayDto()");
			return mvBusinessDayDto;
		}
			
		/// <summary>
		/// Lists business days, optionally filtered by location and by the one-day window starting
		/// at busDt, newest BUS_DT first.
		/// </summary>
		public List<MvBusinessDayDto> getMvBusinessDayDtos(System.DateTime busDt,string locId)
		{
			logger.debug("Entering MvBusinessDayDaoSql.getMvBusinessDayDtos()");
			
			// The method returns an empty list, never null, when nothing matches.
			List<MvBusinessDayDto> mvBusinessDayDtos = new List<MvBusinessDayDto>();
			Dictionary<string,object> args = new Dictionary<string,object>(); 
			args.Add("busDt",busDt);
			args.Add("locId",locId);
			MvBusinessDayDto mvBusinessDayDto = null;
			IDbConnection sqlConnection = null;
			IDbCommand sqlCommand = null;
			IDataReader sqlDataReader = null;
			
			try
			{
				string query = "";
				string orderBy = "order by BUS_DT desc";
				int paramCount =0;
				int j =0;

				// An empty locId means all locations, so it adds no LOC_ID condition and no
				// parameter slot. paramCount is counted while the text is built so that the array
				// created later has exactly as many slots as placeholders.
				if(locId != "")
				{
					query = ConcateSqlQueryUtil.concateSqlQuery(query, " LOC_ID = @LOC_ID ");
					paramCount++;
				}

				// DateTime.MinValue means no date filter. A real date adds two placeholders,
				// FROM_DATE and TO_DATE, which is why paramCount is raised twice.
				if (!busDt.Equals(System.DateTime.MinValue))
				{
					query = ConcateSqlQueryUtil.concateSqlQuery(query, " BUS_DT >= @FROM_DATE AND BUS_DT< @TO_DATE ");
					paramCount++;
					paramCount++;
				}
				string sql = FETCH_BUSINESS_DAY + query + orderBy;

				sqlConnection = _daoImpl.getDatabaseConnection();
				sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, sql);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand,paramCount);

				// These checks must mirror the ones above in the same order, because j walks the
				// array in the order the conditions were counted.
				if(locId != "")
				{
	_daoImpl.PopulateIDbDataParameter(parameters[j],"LOC_ID",locId);
	j++;
                }
                if (!busDt.Equals(System.DateTime.MinValue))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j], "FROM_DATE", busDt);
                    // The window runs from busDt up to, but not including, busDt plus 24 hours.
                    // For a busDt at 00:00, rows stamped 00:00 and 23:59 that day match, and 00:00
                    // the next day does not. A busDt that carries a time of day shifts the whole
                    // window by that time.
                    DateTime toDate = busDt.AddDays(1);
                    j++; 
                    _daoImpl.PopulateIDbDataParameter(parameters[j], "TO_DATE", toDate);
                    j++; 
				}
				
				_daoImpl.AddRange(sqlCommand, parameters);
				sqlDataReader = sqlCommand.ExecuteReader();
				// Rows are mapped in reader order, so the list follows the ORDER BY, newest BUS_DT
				// first.
				while(sqlDataReader.Read())
				{
					mvBusinessDayDto = rsToDto(sqlDataReader);
					mvBusinessDayDtos.Add(mvBusinessDayDto);
				}
			}
			catch(Exception e)
			{
				logger.fatal("Exception in MvBusinessDayDaoSql.getMvBusinessDayDtos()-Data[" 
						+ SerializationUtil.GiveStringOfParas(args) + "]:" +e.Message);
				throw new Exception("Exception in MvBusinessDayDaoSql.getMvBusinessDayDtos():"+ e.Message,e);
			}
			finally
			{
				if(sqlCommand != null)
				{
					sqlCommand.Dispose();
				}
				if(sqlDataReader != null)
				{
					sqlDataReader.Close();
				}
				if(sqlConnection != null)
				{
					sqlConnection.Close();
				}
			}
			
			logger.debug("Exiting MvBusinessDayDaoSql.getMvBusinessDayDtos()");
			return mvBusinessDayDtos;
		}
		
		/// <summary>
		/// Works like getMvBusinessDayDtos, with an optional status list and the arguments in a
		/// different order. The status condition adds nothing to paramCount, so no status values
		/// are bound here, and whatever addQueryArray returns is placed into the SQL as is.
		/// </summary>
		public List<MvBusinessDayDto> fetchBusinessDay(string locId, DateTime busDt, string[] statuses)
		{
			logger.debug("Entering MvBusinessDayDaoSql.fetchBusinessDay()");
			
			List<MvBusinessDayDto> mvBusinessDayDtos = new List<MvBusinessDayDto>();
			IDbConnection sqlConnection = null;
			IDbCommand sqlCommand = null;
			IDataReader sqlDataReader = null;
			
			try
			{
				string query = "";
				// A null or empty statuses array drops the status condition, so rows of every
				// status are returned.
				if( statuses != null && statuses.Length != 0 )
				{
					string statusQuery = _daoImpl.addQueryArray("STATUS_IND",statuses);
					query = ConcateSqlQueryUtil.concateSqlQuery(query, statusQuery);
				}
				string orderBy="";
				int paramCount =0;
				int j =0;

				if(locId != "")
				{
					query = ConcateSqlQueryUtil.concateSqlQuery(query, " LOC_ID = @LOC_ID ");
					paramCount++;
				}

				if (!busDt.Equals(System.DateTime.MinValue))
				{
					// The same half-open one-day window as getMvBusinessDayDtos, written with the
					// column on the right: BUS_DT >= busDt and BUS_DT < busDt + 1 day.
					query = ConcateSqlQueryUtil.concateSqlQuery(query, "@BUS_DT <= BUS_DT  AND @TO_DT>BUS_DT");
					paramCount++;
					paramCount++;
				}

				orderBy = ConcateSqlQueryUtil.concateSqlOrderBy(orderBy, " BUS_DT DESC ");
				string sql = FETCH_BUSINESS_DAY + query + orderBy;

				sqlConnection = _daoImpl.getDatabaseConnection();
				sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, sql);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand,paramCount);

				// Binding follows the counting order above: LOC_ID first when present, then BUS_DT
				// and TO_DT.
				if(locId != "")
				{
					_daoImpl.PopulateIDbDataParameter(parameters[j++],"LOC_ID",locId);
				}
                if (!busDt.Equals(System.DateTime.MinValue))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "BUS_DT", busDt);

                    DateTime toDate = busDt.AddDays(1);

                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "TO_DT", toDate);
                }

				_daoImpl.AddRange(sqlCommand,parameters);
				sqlDataReader = sqlCommand.ExecuteReader();

				while(sqlDataReader.Read())
				{
					MvBusinessDayDto mvBusinessDayDto = rsToDto(sqlDataReader);
					mvBusinessDayDtos.Add(mvBusinessDayDto);
				}
			}
			catch(Exception e)
			{
				logger.fatal("Exception in MvBusinessDayDaoSql.fetchBusinessDay():" + e);
				throw new Exception("Exception in MvBusinessDayDaoSql.fetchBusinessDay():"+ e.Message,e);
			}
			finally
			{
				// The reader is closed before its command is disposed and before the connection is
				// closed.
				if(sqlDataReader != null)
				{
					sqlDataReader.Close();
				}								
				if(sqlCommand != null)
				{
					sqlCommand.Dispose();
				}						
				if(sqlConnection != null)
				{
					sqlConnection.Close();
				}						
			}
			
			logger.debug("Exiting MvBusinessDayDaoSql.fetchBusinessDay()");
			return mvBusinessDayDtos;
		}

		/// <summary>
		/// Returns the location's days strictly after busDt. With busDt at DateTime.MinValue, every
		/// day for the location is returned. There is no ORDER BY, so row order is whatever the
		/// database returns.
		/// </summary>
		public List<MvBusinessDayDto> getFutureBusinessDays(string locId, DateTime busDt)
		{
			logger.debug("Entering MvBusinessDayDaoSql.getFutureBusinessDays()");
			
			List<MvBusinessDayDto> mvBusinessDayDtos = new List<MvBusinessDayDto>();
			IDbConnection sqlConnection = null;
			IDbCommand sqlCommand = null;
			IDataReader sqlDataReader = null;
			int paramCount =0;
			int j =0;
			string query = "";
			string sql = "";
			
			try
			{
				if(locId != "")
				{				
					query = ConcateSqlQueryUtil.concateSqlQuery(query, " LOC_ID = @LOC_ID ");
					paramCount++;
				}
								
				if (!busDt.Equals(System.DateTime.MinValue))
				{
					// The comparison is strict, so the row for busDt itself is excluded.
					query = ConcateSqlQueryUtil.concateSqlQuery(query, " BUS_DT > @BUS_DT");
					paramCount++;
				}
				sql = FETCH_BUSINESS_DAY + query;
				
				sqlConnection =  _daoImpl.getDatabaseConnection();
				sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, sql); 
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand,paramCount);

				if(locId != "")
				{
					_daoImpl.PopulateIDbDataParameter(parameters[j],"LOC_ID",locId);
					j++;
				}
				if (!busDt.Equals(System.DateTime.MinValue))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[j],"BUS_DT",busDt);					
					j++;
				}
				_daoImpl.AddRange(sqlCommand,parameters);
				sqlDataReader = sqlCommand.ExecuteReader();

				while(sqlDataReader.Read())
				{
					MvBusinessDayDto mvBusinessDayDto = rsToDto(sqlDataReader);
					mvBusinessDayDtos.Add(mvBusinessDayDto);
				}
			}
			catch(Exception e)
			{
				logger.fatal("Exception in MvBusinessDayDaoSql.getFutureBusinessDays():" + e);
				throw new Exception("Exception in MvBusinessDayDaoSql.getFutureBusinessDays():"+ e.Message,e);
			}
			finally
			{
				if(sqlDataReader != null)
				{
					sqlDataReader.Close();
				}								
				if(sqlCommand != null)
				{
					sqlCommand.Dispose();
				}						
				if(sqlConnection != null)
				{
					sqlConnection.Close();
				}						
			}
			
			logger.debug("Exiting MvBusinessDayDaoSql.getFutureBusinessDays()");
			return mvBusinessDayDtos;
		}

		/// <summary>
		/// fetchUnExpBusinessDay
		/// </summary>
		/// <returns>List of MvBusinessDayDto</returns>
		public List<MvBusinessDayDto> fetchUnExpBusinessDay(string locId,string status,DateTime endTs)
		{
			// Returns the location's days in any of the given statuses that end after endTs or
			// have no END_TS, newest BUS_DT first.
			logger.debug("Entering MvBusinessDayDaoSql.fetchUnExpBusinessDay()");
			
			List<MvBusinessDayDto> mvBusinessDayDtos = new List<MvBusinessDayDto>();
			IDbConnection sqlConnection = null;
			IDbCommand sqlCommand = null;
			IDataReader sqlDataReader = null;
			int paramCount =0;
			int j =0;
			string query = "";
			// status is a comma-separated list. A null status is treated as an empty string, which
			// splits into one empty value, so there is always at least one STATUS_IND placeholder.
			string[] statusValues = (status ?? "").Split(',');
			string statusParams = "";
			for (int i = 0; i < statusValues.Length; i++)
			{
				// One numbered placeholder is built per value. For example, "A,B" gives
				// "@STATUS_IND0, @STATUS_IND1".
				statusParams += (i > 0 ? ", " : "") + "@STATUS_IND" + i;
			}
			// Unlike the other query methods, this filter text starts with its own WHERE, and the
			// remaining conditions are appended after it.
			string statusWhereClause = "WHERE STATUS_IND IN ( "+statusParams+" ) ";
			string orderBy ="";
			string sql = "";
			
			try
			{
				query = statusWhereClause;
				paramCount += statusValues.Length;
				// LOC_ID is always filtered and bound here, even when locId is empty, unlike the
				// other query methods.
				query = ConcateSqlQueryUtil.concateSqlQuery(query, " LOC_ID = @LOC_ID  ");
				paramCount++;	

				if (!endTs.Equals(System.DateTime.MinValue))
				{
					// Keeps days that end after endTs or that have not ended at all (NULL END_TS).
					// An endTs of DateTime.MinValue drops this condition and its parameter slot.
					query = ConcateSqlQueryUtil.concateSqlQuery(query, " (END_TS > @END_TS OR END_TS IS NULL) ");
					paramCount++;
				}

				orderBy = ConcateSqlQueryUtil.concateSqlOrderBy(orderBy, " BUS_DT DESC ");
				sql = FETCH_BUSINESS_DAY + query + orderBy;
				
				sqlConnection =  _daoImpl.getDatabaseConnection();
				sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, sql); 
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand,paramCount);
				for (int i = 0; i < statusValues.Length; i++)
				{
					// Each value is trimmed of spaces and then of single quotes, so "'O', 'C'"
					// binds O to STATUS_IND0 and C to STATUS_IND1. The index i keeps these names
					// in step with the placeholders built above.
					_daoImpl.PopulateIDbDataParameter(parameters[j++],"STATUS_IND" + i,statusValues[i].Trim().Trim('\''));
				}
					_daoImpl.PopulateIDbDataParameter(parameters[j++],"LOC_ID",locId);
				
					if (!endTs.Equals(System.DateTime.MinValue))
					{
					_daoImpl.PopulateIDbDataParameter(parameters[j++],"END_TS",endTs); 
					}
				
				_daoImpl.AddRange(sqlCommand,parameters);
				sqlDataReader = sqlCommand.ExecuteReader();

				while(sqlDataReader.Read())
				{
					MvBusinessDayDto mvBusinessDayDto = rsToDto(sqlDataReader);
					mvBusinessDayDtos.Add(mvBusinessDayDto);
				}
			}
			catch(Exception e)
			{
				logger.fatal("Exception in MvBusinessDayDaoSql.fetchUnExpBusinessDay():" + e);
				throw new Exception("Exception in MvBusinessDayDaoSql.fetchUnExpBusinessDay():"+ e.Message,e);
			}
			finally
			{
				if(sqlDataReader != null)
				{
					sqlDataReader.Close();
				}								
				if(sqlCommand != null)
				{
					sqlCommand.Dispose();
				}						
				if(sqlConnection != null)
				{
					sqlConnection.Close();
				}						
			}
			
			logger.debug("Exiting MvBusinessDayDaoSql.fetchUnExpBusinessDay()");
			return mvBusinessDayDtos;
		}

		/// <summary>
		/// Both range ends are inclusive, and either bound at DateTime.MinValue is left open. A
		/// status that StringUtil.isBlank treats as blank drops the status filter. Results are
		/// sorted by LAST_UPD_TS desc and then BUS_DT desc, so the most recently updated rows come
		/// first.
		/// </summary>
		public List<MvBusinessDayDto> fetchBusinessDayforRange(string locId, DateTime fromDate, DateTime toDate,string status)
		{
			logger.debug("Entering MvBusinessDayDaoSql.fetchBusinessDayforRange()");
			
			List<MvBusinessDayDto> mvBusinessDayDtos = new List<MvBusinessDayDto>();
			IDbConnection sqlConnection = null;
			IDbCommand sqlCommand = null;
			IDataReader sqlDataReader = null;
			int paramCount =0;
			int j =0;
			string query = "";
			string orderBy ="";
			string sql = "";
			
			try
			{
				if(locId != "")
				{				
					query = ConcateSqlQueryUtil.concateSqlQuery(query, " LOC_ID = @LOC_ID ");
					paramCount++;
				}
				if (!fromDate.Equals(System.DateTime.MinValue))
				{
					query = ConcateSqlQueryUtil.concateSqlQuery(query, " BUS_DT >= @BUS_FROM_DT ");
					paramCount++;
				}

				if (!toDate.Equals(System.DateTime.MinValue))
				{
					// Inclusive on the exact instant: a toDate at 00:00 matches a BUS_DT of
					// exactly that time, but not later times on the same day.
					query = ConcateSqlQueryUtil.concateSqlQuery(query, " BUS_DT <= @BUS_TO_DT");
					paramCount++;
				}
				
				if (!StringUtil.isBlank(status))
				{
					query = ConcateSqlQueryUtil.concateSqlQuery(query, " STATUS_IND = @STATUS_IND ");
					paramCount++;
				}
				orderBy = ConcateSqlQueryUtil.concateSqlOrderBy(orderBy, "LAST_UPD_TS DESC, BUS_DT DESC ");
				sql = FETCH_BUSINESS_DAY + query + orderBy;
				
				sqlConnection =  _daoImpl.getDatabaseConnection();
				sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, sql); 
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand,paramCount);

				if(locId != "")
				{
					_daoImpl.PopulateIDbDataParameter(parameters[j],"LOC_ID",locId);
					j++;
				}
				if (!fromDate.Equals(System.DateTime.MinValue))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[j],"BUS_FROM_DT",fromDate);					
					j++;
				}
				if (!toDate.Equals(System.DateTime.MinValue))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[j],"BUS_TO_DT",toDate);					
					j++;
				}
				
				if (!StringUtil.isBlank(status))
				{
					// parameters[j] is the last slot here, because each earlier filter that was
					// added advanced j by one.
					_daoImpl.PopulateIDbDataParameter(parameters[j],"STATUS_IND",status);					
					paramCount++;
				}
				_daoImpl.AddRange(sqlCommand,parameters);
				sqlDataReader = sqlCommand.ExecuteReader();

				while(sqlDataReader.Read())
				{
					MvBusinessDayDto mvBusinessDayDto = rsToDto(sqlDataReader);
					mvBusinessDayDtos.Add(mvBusinessDayDto);
				}
			}
			catch(Exception e)
			{
				logger.fatal("Exception in MvBusinessDayDaoSql.fetchBusinessDayforRange():" + e);
				throw new Exception("Exception in MvBusinessDayDaoSql.fetchBusinessDayforRange():"+ e.Message,e);
			}
			finally
			{
				if(sqlDataReader != null)
				{
					sqlDataReader.Close();
				}								
				if(sqlCommand != null)
				{
					sqlCommand.Dispose();
				}						
				if(sqlConnection != null)
				{
					sqlConnection.Close();
				}						
			}
			
			logger.debug("Exiting MvBusinessDayDaoSql.fetchBusinessDayforRange()");
			return mvBusinessDayDtos;
		}

		/// <summary>
		/// Returns the row with the greatest BUS_DT for the location, or across all locations when
		/// locId is empty. It returns null when no row matches.
		/// </summary>
		public MvBusinessDayDto getLatestBusinessDayForLocId(string locId)
		{
			logger.debug("Entering MvBusinessDayDaoSql.getLatestBusinessDayForLocId()");			
			MvBusinessDayDto mvBusinessDayDto = null;
			IDbConnection sqlConnection = null;
			IDbCommand sqlCommand = null;
			IDataReader sqlDataReader = null;
			int paramCount =0;
			int j =0;
			string query = "";
			string orderBy ="";
			string sql = "";			
			
			try
			{
				if(locId != "")
				{				
					query = ConcateSqlQueryUtil.concateSqlQuery(query, " LOC_ID = @LOC_ID ");
					paramCount++;
				}
				// The filter text comes first and the ORDER BY second, so TOP 1 picks from rows
				// that are already filtered and sorted.
				sql = FETCH_LATEST_BUSINESS_DAY + query;				
				
				orderBy = ConcateSqlQueryUtil.concateSqlOrderBy(orderBy, " BUS_DT DESC ");
				sql += orderBy;
				
				sqlConnection =  _daoImpl.getDatabaseConnection();
				sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, sql); 
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand,paramCount);

				if(locId != "")
				{
					_daoImpl.PopulateIDbDataParameter(parameters[j],"LOC_ID",locId);
					j++;
				}				
				
				_daoImpl.AddRange(sqlCommand,parameters);
				sqlDataReader = sqlCommand.ExecuteReader();

				if(sqlDataReader.Read())
				{
					mvBusinessDayDto = rsToDto(sqlDataReader);					
				}
			}
			catch(Exception e)
			{
				logger.fatal("Exception in MvBusinessDayDaoSql.getLatestBusinessDayForLocId():" + e);
				throw new Exception("Exception in MvBusinessDayDaoSql.getLatestBusinessDayForLocId():"+ e.Message,e);
			}
			finally
			{
				if(sqlDataReader != null)
				{
					sqlDataReader.Close();
				}								
				if(sqlCommand != null)
				{
					sqlCommand.Dispose();
				}						
				if(sqlConnection != null)
				{
					sqlConnection.Close();
				}						
			}
			
			logger.debug("Exiting MvBusinessDayDaoSql.getLatestBusinessDayForLocId()");
			return mvBusinessDayDto;
		}

		/// <summary>
		/// Copies the reader's current row into a new DTO using the IDao typed getters. Callers
		/// must have called Read() and received true first. A null reader gives null.
		/// BUS_FL_AMT_CAD maps to BusFlAmt and BUS_FL_AMT_USD maps to UsBusFlAmt.
		/// </summary>
		private MvBusinessDayDto rsToDto(IDataReader dr)
		{
			MvBusinessDayDto mvBusinessDayDto = null;

			if(dr != null)
			{
				mvBusinessDayDto = new MvBusinessDayDto();		    
				mvBusinessDayDto.BusDt = _daoImpl.getDateTimeValue(dr,"BUS_DT");
				mvBusinessDayDto.BusFlAmt = _daoImpl.getDecimalValue(dr,"BUS_FL_AMT_CAD");
			    mvBusinessDayDto.UsBusFlAmt = _daoImpl.getDecimalValue(dr, "BUS_FL_AMT_USD");
				mvBusinessDayDto.CreateTs = _daoImpl.getDateTimeValue(dr,"CREATE_TS");
				mvBusinessDayDto.CreateUserid = _daoImpl.getStringValue(dr,"CREATE_USERID");
				mvBusinessDayDto.EndTs = _daoImpl.getDateTimeValue(dr,"END_TS");
				mvBusinessDayDto.LastUpdTs = _daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
				mvBusinessDayDto.LastUpdUserid = _daoImpl.getStringValue(dr,"LAST_UPD_USERID");
				mvBusinessDayDto.LocId = _daoImpl.getStringValue(dr,"LOC_ID");
				mvBusinessDayDto.StartTs = _daoImpl.getDateTimeValue(dr,"START_TS");
				mvBusinessDayDto.StatusInd = _daoImpl.getStringValue(dr,"STATUS_IND");
				mvBusinessDayDto.OfficeId = _daoImpl.getStringValue(dr,"OFFICE_ID");
                mvBusinessDayDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
			}

			return mvBusinessDayDto;
		}

		/// <summary>
		/// Get the latest MvBusinessDayDto for a given locId and startTs.
		/// </summary>
		/// <returns>MvBusinessDayDto</returns>
		public MvBusinessDayDto getMvBusinessDayFromLocIdStartTs(string locId,DateTime StartTs )
		{
			// Reads only the first row of SQL_VALIDATE_STRAT_TS. The result is the latest business
			// day for the location whose window contains StartTs, or null when no window does.
			logger.debug("Entering MvBusinessDayDaoSql.getMvBusinessDayFromLocIdStartTs()");			
            MvBusinessDayDto mvBusinessDayDto = null;
			IDbConnection sqlConnection = null;
			IDbCommand sqlCommand = null;
			IDataReader sqlDataReader = null;
			int j =0;			

			try
			{
				sqlConnection = _daoImpl.getDatabaseConnection();
				sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, SQL_VALIDATE_STRAT_TS);
				// Exactly two placeholders are bound, LOC_ID and START_TS. The single StartTs
				// value is compared in the query against both the START_TS and END_TS columns.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand,2);

				_daoImpl.PopulateIDbDataParameter(parameters[j++],"LOC_ID",locId);
				_daoImpl.PopulateIDbDataParameter(parameters[j++],"START_TS",StartTs);
				_daoImpl.AddRange(sqlCommand,parameters);
				sqlDataReader = sqlCommand.ExecuteReader();

				if(sqlDataReader.Read())
				{
					mvBusinessDayDto = rsToDto(sqlDataReader);					
				}

            }
			catch(Exception e)
			{
				logger.fatal("Exception in MvBusinessDayDaoSql.getMvBusinessDayFromLocIdStartTs():" + e);
				throw new Exception("Exception in MvBusinessDayDaoSql.getMvBusinessDayFromLocIdStartTs():"+ e.Message,e);
			}
			finally
			{
				if(sqlDataReader != null)
				{
					sqlDataReader.Close();
				}								
				if(sqlCommand != null)
				{
					sqlCommand.Dispose();
				}						
				if(sqlConnection != null)
				{
					sqlConnection.Close();
				}						
			}
			
			logger.debug("Exiting MvBusinessDayDaoSql.getMvBusinessDayFromLocIdStartTs()");
			return mvBusinessDayDto;
		}		
	}
}
