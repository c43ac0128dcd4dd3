/*
 * Runs fleet lookups, a fleet close update and a fleet insert for FleetDaoSql. Each method gets
 * its own connection from _daoImpl, builds a command, binds named parameters, executes, and
 * releases the reader, command and connection in a finally block. Optional filters follow one
 * pattern: each argument that is not at its "unset" value appends a fixed condition and grows a
 * parameter count, then a second pass fills the sized parameter array in the same order. The two
 * DataSet methods page through givePagedCount and givePaged, reusing the caller's total unless it
 * is -1. Every failure is logged as fatal and rethrown as a plain Exception wrapping the original.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using System.Data.SqlClient;

namespace IRPDataLayer.Standard.Dao
{
	/// <summary>
	/// Provides DAO interface implementation for Entity 'FleetDao'.
	/// </summary>
	public partial class FleetDaoSql : BasicDao, FleetDao
	{
		#region API
			#region getShippingDocData
			/// <summary>
			/// Returns the first row matching whichever of account, fleet number, expiration year
			/// and expiration month are supplied, mapped by rsToDto, or null when no row matches.
			/// An argument at its unset value adds no condition and no parameter, so a call with
			/// all four unset runs the base statement alone with an empty parameter array.
			/// </summary>
			public FleetDto getShippingDocData(int can, short flNbr, short flExpYear, short flExpMm) 
			{ 
				logger.debug("Entering FleetDaoSql.getShippingDocData()");
				IDbConnection connection = null;
				IDbCommand sqlCommand = null;
				IDataReader reader = null;
				// Only fixed condition text is concatenated onto the base statement; the values
				// themselves travel as bound parameters.
				string sql = GET_DATA_FOR_SHIPPING_DOC;
				string conditionStr = "";
				int count = 0;
				FleetDto mFleetDto = null;
				try
				{
					//Add conditions and count.
					if (can > 0) { count++; conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "ACCOUNT_NBR= @ACCOUNT_NBR"); }
					// The tests differ by argument: account and month must be positive to filter,
					// while fleet number and year filter on any nonzero value, negatives included.
					if (flNbr != 0) { count++; conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "FL_NBR= @FL_NBR"); }

					if (flExpYear != 0) { count++; conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "FL_EXP_CCYY= @FL_EXP_CCYY"); }
					if (flExpMm > 0) { count++; conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "FL_EXP_MM= @FL_EXP_MM"); }

					sql += conditionStr;

					connection = _daoImpl.getDatabaseConnection();
					sqlCommand = _daoImpl.CreateIDbCommand(connection, sql);

					// The array is sized by count, one slot per condition added above; the
					// population tests below must stay identical to the condition tests or an
					// index overruns or a slot stays empty.
					IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand, count);
					int paraCount = 0;

					// Slots are filled in the order the conditions were added. Example: can 1001,
					// flNbr 0, flExpYear 2024, flExpMm 0 gives count 2, with ACCOUNT_NBR in slot 0
					// and FL_EXP_CCYY in slot 1.
					if (can > 0) { _daoImpl.PopulateIDbDataParameter(parameters[paraCount++], "ACCOUNT_NBR", can); }
					if (flNbr != 0) { _daoImpl.PopulateIDbDataParameter(parameters[paraCount++], "FL_NBR", flNbr); }

					if (flExpYear != 0) { _daoImpl.PopulateIDbDataParameter(parameters[paraCount++], "FL_EXP_CCYY", flExpYear); }
					if (flExpMm > 0) { _daoImpl.PopulateIDbDataParameter(parameters[paraCount++], "FL_EXP_MM", flExpMm); }
					_daoImpl.AddRange(sqlCommand, parameters);
					
					reader = sqlCommand.ExecuteReader();
					// Only the first row is read; any further matches are ignored, so which row
					// wins depends on the base statement's ordering.
					if (reader.Read())
					{
						mFleetDto = rsToDto(reader);
					}
				}
				catch (Exception exception)
				{
					logger.fatal("Exception in FleetDaoSql.getShippingDocData()" + exception.Message, exception);
				    // The new exception keeps the original as its inner exception, so callers get
				    // one exception type from these methods while the cause stays available.
				    throw new Exception("Exception@ FleetDaoSql.getShippingDocData()" + exception.Message, exception);
				}
                finally
                {
                    // Cleanup runs on success and failure; each resource is null-checked because
                    // the exception may come before it was created.
                    if (reader != null) reader.Close();
                    if (sqlCommand != null) sqlCommand.Dispose();
                    if (connection != null) connection.Close();
                }

                logger.debug("ending FleetDaoSql.getShippingDocData()");
				return mFleetDto; 
			} // End of method 'getShippingDocData'
			#endregion

			#region fetchActiveAccountsForActivity
			/// <summary>
			/// Returns the COUNT column of the first result row for the window bounded by fromDate
			/// and toDate, or 0 when the statement returns no row. Both bounds are always bound, so
			/// neither side can be left open.
			/// </summary>
			public int fetchActiveAccountsForActivity(DateTime fromDate, DateTime toDate) 
			{ 
				logger.debug("Entering FleetDaoSql.fetchActiveAccountsForActivity()");
				IDbConnection connection = null;
				IDbCommand sqlCommand = null;
                IDataReader reader = null;

				int count = 0;
				try
				{
					connection = _daoImpl.getDatabaseConnection();
					sqlCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_ACTIVE_ACCOUNTS_FOR_ACTIVITY);
					
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand, 2);
                    _daoImpl.PopulateIDbDataParameter(parameters[0], "FROM_DT", fromDate);
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "TO_DT", toDate);
                    _daoImpl.AddRange(sqlCommand, parameters);

                    reader = sqlCommand.ExecuteReader();

					if (reader.Read()) 
					{
						// getIntValue reads the column by name, so the statement's result must
						// carry a column named COUNT.
						count = _daoImpl.getIntValue(reader, "COUNT");
					}
				}
				catch (Exception exception)
				{
				 	logger.fatal("Exception in FleetDaoSql.fetchActiveAccountsForActivity()" + exception.Message, exception);
					throw new Exception("Exception in FleetDaoSql.fetchActiveAccountsForActivity()" + exception.Message, exception);
				}
                finally
                {
                    if (reader != null) reader.Close();
                    if (sqlCommand != null) sqlCommand.Dispose();
                    if (connection != null) connection.Close();
                }

                logger.debug("Exiting from FleetDaoSql.fetchActiveAccountsForActivity()");
				return count;
			} // End of method 'fetchActiveAccountsForActivity'
			#endregion

			#region getFleetDtosInYearRange
			/// <summary>
			/// Lists every row for one account and fleet number, newest expiration year first,
			/// optionally bounded by year. Passing -1 for fromYear or toYear leaves that side open;
			/// both bounds are inclusive, so fromYear 2022 and toYear 2024 admits 2022, 2023 and
			/// 2024.
			/// </summary>
			public List<FleetDto> getFleetDtosInYearRange(int accountNbr, short fltNbr, short fromYear, short toYear) 
			{ 

				logger.debug("Entering FleetDaoSql.getFleetDtosInYearRange()");
				IDbConnection connection = null;
				IDbCommand sqlCommand = null;
				IDataReader reader = null;
				List<FleetDto> results = new List<FleetDto>();
                // Starts at 2 because ACCOUNT_NBR and FL_NBR are bound on every call; each year
                // bound that is not -1 adds one.
                int count = 2;
				try
				{
                    string sql = SQL_GET_FLTS_YEAR_RANGE;
					if (fromYear != -1)
                    {
                        // The appended clauses begin with AND, so they extend the condition the
                        // base statement ends with rather than opening a WHERE of their own.
                        sql += " AND FL_EXP_CCYY>= @FROM_YEAR";
                        count ++;
                    }
                    if (toYear != -1)
                    {
                        sql += " AND FL_EXP_CCYY<= @TO_YEAR";
                        count++;
                    }
                    // The ORDER BY has to come last, after both optional bounds have been
                    // appended.
                    sql += " ORDER BY FL_EXP_CCYY DESC";

					connection = _daoImpl.getDatabaseConnection();
				    sqlCommand = _daoImpl.CreateIDbCommand(connection, sql);
                    IDbDataParameter[]parameters = _daoImpl.CreateIDbDataParameter(sqlCommand, count);

                    int paramCount = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "ACCOUNT_NBR", accountNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FL_NBR", fltNbr); 
                    if (fromYear != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FROM_YEAR", fromYear);
                    }
                    if (toYear != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "TO_YEAR", toYear);
                    }
                    _daoImpl.AddRange(sqlCommand, parameters);

					reader = sqlCommand.ExecuteReader();
					while(reader.Read()) 
					{
						// A fleet with no matching rows yields an empty list, not null.
						results.Add(this.rsToDto(reader));
					}
				}
				catch (Exception exception)
				{
				   logger.fatal("Exception in FleetDaoSql.getFleetDtosInYearRange()" + exception.Message, exception);
					throw new Exception("Exception in FleetDaoSql.getFleetDtosInYearRange()" + exception.Message, exception);
				}
                finally
                {
                    if (connection != null) connection.Close();
                    if (reader != null) reader.Close();
                    if (sqlCommand != null) sqlCommand.Dispose();
                }

                logger.debug("exiting FleetDaoSql.getFleetDtosInYearRange()");
				return results;
			} // End of method 'getFleetDtosInYearRange'
			#endregion

		    #region searchFleetNoNYearForAcc
			/// <summary>
			/// Returns the FLT_YEAR string of every row for an account and service provider, in the
			/// order the statement produces them, or an empty list when none match.
			/// </summary>
			public List<string> searchFleetNoNYearForAcc(int accountNbr, int srvcProviderId) 
			{
				logger.debug("entering FleetDaoSql.searchFleetNoNYearForAcc()");
			    IDbConnection  connection=null;
			    IDbCommand  sqlCommand=null;
			    IDataReader  reader=null;
				
				// The map serves only to render data into the failure logs, and it carries the
				// account number but not the provider id.
				Dictionary<string, Object>parameterMap = new Dictionary<string, Object>();
				parameterMap.Add("accountNbr",accountNbr);
				List<string> results=new List<string>();
			    try
			    {
			        connection=_daoImpl.getDatabaseConnection();
			        sqlCommand=_daoImpl.CreateIDbCommand(connection,SQL_GET_FLEETNO_YEAR);
			        IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(sqlCommand, 2);
					_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNbr);
					_daoImpl.PopulateIDbDataParameter(parameters[1], "SRVC_PRVDR_ID", srvcProviderId);
					
					// Parameters are added one by one here instead of through AddRange; both slots
					// were populated above, so every entry added is a filled parameter.
					for(int i=0; i<parameters.Length;i++) 
					{
						sqlCommand.Parameters.Add(parameters[i]);
					}
			        
			        reader = sqlCommand.ExecuteReader();
			        while(reader.Read())
			        {
						// getStringValue reads by column name, so the statement must return a
						// column named FLT_YEAR.
						results.Add(_daoImpl.getStringValue(reader,"FLT_YEAR"));
			        }
			    }
			    catch (Exception exception)
			    {
			        logger.fatal("Exception in  FleetDaoSql.searchFleetNoNYearForAcc() - Data[" + SerializationUtil.GiveStringOfParas(parameterMap) + "]" + "Exception @ " + exception.Message, exception);
					throw new Exception("Exception @ FleetDaoSql.searchFleetNoNYearForAcc() @ "+exception.Message, exception);
			    }
			    finally
			    {
			        if(connection!=null) connection.Close();
			        // The connection is closed before this inner block, so it is released even if
			        // closing the reader or disposing the command throws; an exception thrown from
			        // this finally block replaces any exception already propagating from the try
			        // block.
			        try
			        {
			            if(reader!=null) reader.Close();
			            if(sqlCommand!=null) sqlCommand.Dispose();
			        }
			        catch (Exception exception)
			        {
			            logger.fatal("Exception occured in FleetDaoSql.searchFleetNoNYearForAcc()-" + "Data[" + SerializationUtil.GiveStringOfParas(parameterMap) + "]"+ "Exception @ " + exception.Message, exception);
						throw new Exception("Exception @ FleetDaoSql.searchFleetNoNYearForAcc() @ "+exception.Message, exception);
			        }
			    }
				logger.debug("exiting FleetDaoSql.searchFleetNoNYearForAcc()");
				return results;
			} // End of method 'searchFleetNoNYearForAcc'
			#endregion

			#region searchFleetToClose
			/// <summary>
			/// Returns every row SQL_GET_FLEET_CLOSE yields for the given expiration year and
			/// month, each mapped by rsToDto; both values are always bound, and an empty list means
			/// no row matched.
			/// </summary>
			public List<FleetDto> searchFleetToClose(short flExpYear,short flExpMon)
			{
				logger.debug("Entering FleetDaoSql.searchFleetToClose()");
				IDbConnection connection = null;
				IDbCommand sqlCommand = null;
				IDataReader reader = null;
                List<FleetDto> resultsList = new List<FleetDto>();
                try
				{
					connection = _daoImpl.getDatabaseConnection();
					sqlCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_FLEET_CLOSE);
                    IDbDataParameter[]sqlParameters= _daoImpl.CreateIDbDataParameter(sqlCommand, 2);
					// These names carry an _IN suffix, unlike the plain names used by the lookups
					// above, and must match the names the statement declares.
					_daoImpl.PopulateIDbDataParameter(sqlParameters[0],"FL_EXP_CCYY_IN",flExpYear);
					_daoImpl.PopulateIDbDataParameter(sqlParameters[1],"FL_EXP_MM_IN",flExpMon);
					_daoImpl.AddRange(sqlCommand, sqlParameters);

					reader = sqlCommand.ExecuteReader();

					while (reader.Read()) 
					{ 
					    resultsList.Add(this.rsToDto(reader)); 
					}
				}
				catch (Exception exception)
				{
				   logger.fatal("Exception in FleetDaoSql.searchFleetToClose()" + exception.Message, exception);
					throw new Exception("Exception in FleetDaoOtacle.searchFleetToClose()" + exception.Message, exception);
				}
                finally
                {
                    if (reader != null) reader.Close();
                    if (sqlCommand != null) sqlCommand.Dispose();
                    if (connection != null) connection.Close();
                }

                logger.debug("exiting FleetDaoSql.searchFleetToClose()");
				return resultsList;
			} // End of method 'searchFleetToClose'
			#endregion

			#region closeFleet
			/// <summary>
			/// Runs SQL_CLOSE_FLEET for one fleet identified by account, fleet number, expiration
			/// year and month. The result is true whenever the statement executes, with no check of
			/// how many rows changed, so a key matching nothing also returns true; a failure throws
			/// rather than returning false, so false is never returned.
			/// </summary>
			public bool closeFleet(int accountNbr,short flNbr, short flExpYear,short flExpMon)
			{
				logger.debug("Entering FleetDaoSql.closeFleet()");
				IDbConnection connection = null;
				IDbCommand sqlCommand = null;
                bool recordStatus = false;

				try
				{
					connection = _daoImpl.getDatabaseConnection();
					sqlCommand = _daoImpl.CreateIDbCommand(connection, SQL_CLOSE_FLEET);
                    IDbDataParameter[] sqlParameters = _daoImpl.CreateIDbDataParameter(sqlCommand, 4);

					_daoImpl.PopulateIDbDataParameter(sqlParameters[0],"ACCOUNT_NBR_IN",accountNbr);
					_daoImpl.PopulateIDbDataParameter(sqlParameters[1],"FL_NBR_IN",flNbr);
					_daoImpl.PopulateIDbDataParameter(sqlParameters[2],"FL_EXP_CCYY_IN",flExpYear);
					_daoImpl.PopulateIDbDataParameter(sqlParameters[3],"FL_EXP_MM_IN",flExpMon);

					_daoImpl.AddRange(sqlCommand, sqlParameters);
					sqlCommand.ExecuteNonQuery();
					recordStatus = true;
				}
				catch (Exception exception)
				{
					logger.fatal("Exception in FleetDaoSql.closeFleet()" + exception.Message, exception);
					throw new Exception("Exception in FleetDaoSql.closeFleet()" + exception.Message, exception);
				}
                finally
                {
                    if (sqlCommand != null) sqlCommand.Dispose();
                    if (connection != null) connection.Close();
                }

                logger.debug("exiting FleetDaoSql.closeFleet()");
				return recordStatus;
			} // End of method 'closeFleet'
			#endregion

			#region getFleetDtoForUpdate
            /// <summary>
            /// Returns one page of fleet search results as a DataSet, filtered by whichever
            /// criteria are set and sorted by the caller's column and direction with FL_NBR as
            /// tiebreaker. When the caller passes totalCount as -1 the full match count is computed
            /// and written back; any other value is reused as given, so later pages of the same
            /// search skip the count query.
            /// </summary>
            public DataSet getFleetDtoForUpdate(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, string accountNameFirst, string accountNameLast, string firstNm, string lastNM, bool inquiryFlag, string sortExpression,
														SortDirection sortDirection, int currentIndex, int count, ref int totalCount, bool isSupplement = true,bool isDisplayOnlyIrpFleets=false)

            { 
				logger.debug("Entering at FleetDaoSql.getFleetDtoForUpdate()");
				IDbDataAdapter dataAdapter = null;
				DataSet dataSet = new DataSet();
				IDbConnection connection = null;
				IDbCommand sqlCommand = null;
				// The map mirrors the arguments only for the failure log; it plays no part in the
				// query.
				var parameterMap = new Dictionary<string, Object>();
				parameterMap.Add("accountNbr", accountNbr);
				parameterMap.Add("fleetNumber", fleetNumber);
				parameterMap.Add("fleetExpYear", fleetExpYear);
				parameterMap.Add("tinNo", tinNo);
				parameterMap.Add("usDot", usDot);
				parameterMap.Add("legalname", accountNameFirst);
				parameterMap.Add("dbaname", accountNameLast);
                parameterMap.Add("isDisplayOnlyIrpFleets", isDisplayOnlyIrpFleets);
                parameterMap.Add("firstNM", firstNm);
				parameterMap.Add("lastNM", lastNM);
				try
				{
					dataAdapter = _daoImpl.CreateIDbDataAdapter();
					string conditionStr = "";
					// The sort column is spliced into the SQL text rather than bound, so it passes
					// through SafeSortExpression first; the direction can only become ASC or DESC.
					string sortExp = SafeSortExpression(sortExpression);
					string sortDir = (SortDirection.Ascending == sortDirection ? "ASC" : "DESC");
					int count2 = 0;

					// Sentinels differ: account, TIN and USDOT are skipped only when exactly -1,
					// while fleet number and year must be positive to filter. count2 tracks how
					// many parameters the conditions need.
					if (accountNbr != -1) { conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "ACCOUNT_NBR = @ACCOUNT_NBR_IN "); count2++; }
					if (fleetNumber > 0) { conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "FL_NBR = @FL_NBR_IN "); count2++; }
					if (fleetExpYear > 0) { conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "FL_EXP_CCYY = @FL_EXP_CCYY_IN "); count2++; }
					if (tinNo != -1) { conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "TIN = @TIN_IN "); count2++; }
					if (usDot != -1) { conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "USDOT_NBR = @USDOT_NBR_IN "); count2++; }

					// Blank names add no condition; set names become LIKE conditions whose values
					// are wrapped further down.
					if (StringUtil.isNotBlank(accountNameFirst)) { conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "REGISTRANT_NAME LIKE @REGISTRANT_NAME_IN "); count2++; }
					if (StringUtil.isNotBlank(accountNameLast)) { conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "FL_DBA_NAME LIKE @FL_DBA_NAME_IN"); count2++; }
					if (StringUtil.isNotBlank(firstNm)) { conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "FIRST_NAME LIKE @FIRST_NAME"); count2++; }

					if (StringUtil.isNotBlank(lastNM)) { conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "LAST_NAME LIKE @LAST_NAME"); count2++; }

					// Outside inquiry mode, and when a registrant or DBA name is given, two
					// subqueries keep only accounts whose MCS_CLIENT status and MCS_IR_CLIENT
					// status are not 'C'. They bind nothing, so count2 is unchanged.
					if (inquiryFlag == false && (!string.IsNullOrEmpty(accountNameFirst) || StringUtil.isNotBlank(accountNameLast)))
					{ 
						conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "ACCOUNT_NBR IN (SELECT CAN FROM "+ BasicDao.SCHEMA_TRANS +".MCS_CLIENT WHERE CLIENT_STATUS!='C')");
						conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "ACCOUNT_NBR IN ( Select ACCOUNT_NBR from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_CLIENT WHERE AC_STAT_IND != 'C' )"); 
					}

                    if (isDisplayOnlyIrpFleets)
                    {
                        // Drops rows whose carrier type is TRL; like the subqueries it adds no
                        // parameter.
                        conditionStr = ConcateSqlQueryUtil.concateSqlQuery(conditionStr, "FL_CARRIER_TYPE_IND !='TRL'");
                    }

					// Example: sortExpression "FL_EXP_CCYY" with Descending gives " ORDER BY
					// FL_EXP_CCYY DESC ,FL_NBR". The same clause is also passed on its own to
					// givePaged below.
					string orderByCondition = " ORDER BY " + sortExp + " " + sortDir + " ,FL_NBR";
					conditionStr = conditionStr + orderByCondition;

					connection = _daoImpl.getDatabaseConnection();
					sqlCommand = _daoImpl.CreateIDbCommand(connection, GET_FLEET_DTO_FOR_SQL + conditionStr);
                    // Sized by count2 and filled below in the same order as the conditions above,
                    // so each population test must match its twin condition test.
                    IDbDataParameter[] sqlParameters = _daoImpl.CreateIDbDataParameter(sqlCommand, count2);
					int paraCount = 0;
					if (accountNbr != -1) { _daoImpl.PopulateIDbDataParameter(sqlParameters[paraCount++], "ACCOUNT_NBR_IN", accountNbr); }
					if (fleetNumber > 0) { _daoImpl.PopulateIDbDataParameter(sqlParameters[paraCount++], "FL_NBR_IN", fleetNumber); }
					if (fleetExpYear > 0) { _daoImpl.PopulateIDbDataParameter(sqlParameters[paraCount++], "FL_EXP_CCYY_IN", fleetExpYear); }
					if (tinNo != -1) { _daoImpl.PopulateIDbDataParameter(sqlParameters[paraCount++], "TIN_IN", tinNo); }
					if (usDot != -1) { _daoImpl.PopulateIDbDataParameter(sqlParameters[paraCount++], "USDOT_NBR_IN", usDot); }

					// Each name is upper-cased and wrapped in % so LIKE matches it anywhere in the
					// column; "smith" becomes "%SMITH%".
					if (StringUtil.isNotBlank(accountNameFirst)) { _daoImpl.PopulateIDbDataParameter(sqlParameters[paraCount++], "REGISTRANT_NAME_IN", ("%" + accountNameFirst.ToUpper() + "%")); }
					if (StringUtil.isNotBlank(accountNameLast)) { _daoImpl.PopulateIDbDataParameter(sqlParameters[paraCount++], "FL_DBA_NAME_IN", ("%" + accountNameLast.ToUpper() + "%")); }
					if (StringUtil.isNotBlank(firstNm)) { _daoImpl.PopulateIDbDataParameter(sqlParameters[paraCount++], "FIRST_NAME", ("%" + firstNm.ToUpper() + "%")); }

					if (StringUtil.isNotBlank(lastNM)) { _daoImpl.PopulateIDbDataParameter(sqlParameters[paraCount++], "LAST_NAME", ("%" + lastNM.ToUpper() + "%")); }

					string sql = (GET_FLEET_DTO_FOR_SQL + conditionStr);

					// -1 asks for a fresh count of all matches; the count query receives the same
					// connection, parameters and SQL as the page query.
					if (totalCount == -1) 
					{ 
						totalCount = _daoImpl.givePagedCount(connection, sqlParameters, sql); 
					} // End if

					// The adapter's select command comes from givePaged, with currentIndex and
					// count picking the page. Here the sort argument gets the whole ORDER BY
					// clause and the direction argument is empty, unlike
					// getFleetDtobyExpyYearAndMonth, which passes column and direction separately.
					dataAdapter.SelectCommand = _daoImpl.givePaged(connection, sqlParameters, GET_FLEET_DTO_FOR_SQL + conditionStr, currentIndex, count, orderByCondition, "", totalCount);
					dataAdapter.Fill(dataSet);
				}
				catch (Exception exception)
				{
				   logger.fatal("Exception occured in FleetDaoSql.getFleetDtoForUpdate()-" + "Data[" + SerializationUtil.GiveStringOfParas(parameterMap) + "] @ " + exception.Message, exception);
					throw new Exception("Exception @ FleetDaoSql.getFleetDtoForUpdate() @ "+exception.Message, exception);
				}
                finally
                {
                    if (connection != null) connection.Close();
                    if (sqlCommand != null) sqlCommand.Dispose();
                }

				logger.debug("Exiting from FleetDaoSql.getFleetDtoForUpdate()");
				return dataSet;
			} // End of method 'getFleetDtoForUpdate'
			#endregion

			#region isFleetExist
			/// <summary>
			/// Returns true when SQL_FL_EXIST reports a COUNT above zero for the account and fleet
			/// number, and false when it reports zero or returns no row. Expiration year and month
			/// are not passed.
			/// </summary>
			public bool isFleetExist(int accountNbr, short flNbr) 
			{  
				logger.debug("entering FleetDaoSql.isFleetExist()");
				IDbConnection connection = null;
				IDbCommand sqlCommand = null;

				IDataReader reader = null;
				int count = -1;
				bool fleetExists=false;
				var parameterMap = new Dictionary<string, Object>();
				parameterMap.Add("accountNbr",accountNbr);
				parameterMap.Add("flNbr", flNbr);
				try
				{
					connection = _daoImpl.getDatabaseConnection();
					sqlCommand = _daoImpl.CreateIDbCommand(connection, SQL_FL_EXIST);
                    IDbDataParameter[] sqlParameters = _daoImpl.CreateIDbDataParameter(sqlCommand, 2);
					_daoImpl.PopulateIDbDataParameter(sqlParameters[0], "ACCOUNT_NBR", accountNbr);
					_daoImpl.PopulateIDbDataParameter(sqlParameters[1], "FL_NBR", flNbr);
					_daoImpl.AddRange(sqlCommand, sqlParameters);
					
					reader = sqlCommand.ExecuteReader();

					if (reader.Read()) 
					{
						// Convert.ToInt32 accepts whichever numeric type the provider returns for
						// COUNT; a DBNull value would throw and surface through the catch below.
						count = Convert.ToInt32(reader["COUNT"]);
						if (count > 0)
						{
						    fleetExists=true;
						} // End if
					} // End if
				}
				catch (Exception exception)
				{
					logger.fatal("Excepton FleetDaoSql.isFleetExist()-"+"Data["+ SerializationUtil.GiveStringOfParas(parameterMap) + "] Exception @ " + exception.Message, exception);
					// Unlike the other methods, this message appends the base exception object
					// itself, so it carries the innermost exception's full text rather than just a
					// Message.
					throw new Exception("Exception @ FleetDaoSql.isFleetExist() @ " + exception.GetBaseException(), exception);
				}
                finally
                {
                    if (connection != null) connection.Close();
                    if (reader != null) reader.Close();
                }

                logger.debug("exiting FleetDaoSql.isFleetExist()");
				return fleetExists;
			} // End of method 'isFleetExist'
			#endregion

			#region getFleetDtobyFleetNbr
			/// <summary>
			/// Returns the first row of SQL for the fleet number and account, mapped by rsToDto, or
			/// null when nothing matches; getFleetDtosbyFleetNbr runs the same statement and keeps
			/// every row.
			/// </summary>
			public FleetDto getFleetDtobyFleetNbr(int fleetnbr, int accountNbr) 
			{ 
				logger.debug("Entering FleetDaoSql().getFleetDtobyFleetNbr()");

				FleetDto dto = null;
				IDbConnection connection = null;
				IDbCommand sqlCommand = null;
				IDataReader reader = null;

				try
				{
					connection = _daoImpl.getDatabaseConnection();
					sqlCommand = _daoImpl.CreateIDbCommand(connection, SQL);
                    IDbDataParameter[] sqlParameters = _daoImpl.CreateIDbDataParameter(sqlCommand, 2);
					int count = 0;
					// FL_NBR goes in slot 0 and ACCOUNT_NBR in slot 1; the counter only steps
					// through the two fixed slots.
					_daoImpl.PopulateIDbDataParameter(sqlParameters[count++], "FL_NBR", fleetnbr);
					_daoImpl.PopulateIDbDataParameter(sqlParameters[count++], "ACCOUNT_NBR", accountNbr);	
					_daoImpl.AddRange(sqlCommand, sqlParameters);				

					reader = sqlCommand.ExecuteReader();

					if (reader.Read())
					{
						dto = this.rsToDto(reader);
					}
				}
				catch (Exception exception)
				{
				    // This log call concatenates the exception into the message text instead of
				    // passing it as a separate argument.
				    logger.fatal("Exception in FleetDaoSql().getFleetDtobyFleetNbr():"+exception);
					throw new Exception("Exception in FleetDaoSql().getFleetDtobyFleetNbr():"+exception.Message,exception);
                }
                finally
                {
                    if (sqlCommand != null) sqlCommand.Dispose();
                    if (reader != null) reader.Close();
                    if (connection != null) connection.Close();
                }

                logger.debug("Exiting FleetDaoSql().getFleetDtobyFleetNbr()");
				return dto;
			} // End of method 'getFleetDtobyFleetNbr'
			#endregion

			#region getFleetDtosbyFleetNbr
			/// <summary>
			/// Returns every row of SQL for the fleet number and account in statement order, or an
			/// empty list when nothing matches.
			/// </summary>
			public List<FleetDto> getFleetDtosbyFleetNbr(int fleetnbr, int accountNbr) 
			{ 
				logger.debug("Entering FleetDaoSql().getFleetDtosbyFleetNbr()");

				List<FleetDto> dtos = new List<FleetDto>();
				IDbConnection connection = null;
				IDbCommand sqlCommand = null;
				IDataReader reader = null;

				try
				{
					connection = _daoImpl.getDatabaseConnection();
					sqlCommand = _daoImpl.CreateIDbCommand(connection, SQL);

                    IDbDataParameter[] sqlParameters = _daoImpl.CreateIDbDataParameter(sqlCommand, 2);
					int count = 0;
					_daoImpl.PopulateIDbDataParameter(sqlParameters[count++], "FL_NBR", fleetnbr);
					_daoImpl.PopulateIDbDataParameter(sqlParameters[count++], "ACCOUNT_NBR", accountNbr);				
					_daoImpl.AddRange(sqlCommand, sqlParameters);				

					reader = sqlCommand.ExecuteReader();

					while(reader.Read())
					{
						dtos.Add(this.rsToDto(reader));
					}
				}
				catch (Exception exception)
				{
					logger.fatal("Exception in FleetDaoSql().getFleetDtosbyFleetNbr():"+exception);
					throw new Exception("Exception in FleetDaoSql().getFleetDtosbyFleetNbr():"+exception.Message,exception);
				}
                finally
                {
                    if (sqlCommand != null) sqlCommand.Dispose();
                    if (reader != null) reader.Close();
                    if (connection != null) connection.Close();
                }
                logger.debug("Exiting FleetDaoSql().getFleetDtosbyFleetNbr()");
				return dtos;
			} // End of method 'getFleetDtosbyFleetNbr'
			#endregion

			#region insertFleetDtoIntoRenewalEmissionTest
			/// <summary>
			/// Inserts one fleet row with SQL_INS_FLT_TBL: the command and the DTO go to
			/// setStatement, then the insert runs with nothing read back. On failure the log
			/// includes the DTO's data as rendered by SerializationUtil.InvokeMethods.
			/// </summary>
			public void insertFleetDtoIntoRenewalEmissionTest(FleetDto fleetDto) 
			{ 

				logger.debug("Entering FleetDaoSql.insertFleetDtoIntoRenewalEmissionTest()");

				IDbConnection connection = null;
				IDbCommand sqlCommand = null;
				IDataReader reader = null;
				try
				{
					connection = _daoImpl.getDatabaseConnection();
				    sqlCommand = _daoImpl.CreateIDbCommand(connection, SQL_INS_FLT_TBL);
					// Called between creating the command and executing it, the only point where
					// the DTO reaches the command; the first argument is passed as null.
					setStatement(null, sqlCommand, fleetDto);
					sqlCommand.ExecuteNonQuery();
				}
				catch (Exception exception)
				{
					logger.fatal("Exception in  FleetDaoSql.insertFleetDtoIntoRenewalEmissionTest()-" + "Data["+ SerializationUtil.InvokeMethods(fleetDto) +"] Exception @ " + exception.Message, exception);
					throw new Exception("Exception @ FleetDaoSql.insertFleetDtoIntoRenewalEmissionTest() @ " + exception.Message, exception);
                }
                finally
                {
                    if (connection != null) connection.Close();
                    if (reader != null) reader.Close();
                    if (sqlCommand != null) sqlCommand.Dispose();
                }

                logger.debug("Exiting FleetDaoSql.insertFleetDtoIntoRenewalEmissionTest()");
			} // End of method 'insertFleetDtoIntoRenewalEmissionTest'
			#endregion

			#region getFleetDtobyExpyYearAndMonth
			/// <summary>
			/// Returns one page of rows for an expiration year, optionally narrowed to one month,
			/// sorted by the caller's column and direction. The year is always bound; a month of 0
			/// or less drops the month condition. A totalCount of -1 triggers a fresh count that is
			/// written back to the caller.
			/// </summary>
			public DataSet getFleetDtobyExpyYearAndMonth(int flExpYr, int flExpMonth, int CurrentIndex, int BlockSize,string SortExpression, SortDirection SortDirection,ref int totalCount) 
			{ 
                logger.debug("Entering ClassName().getFleetDtobyExpyYearAndMonth()");
                DataSet dataSet = new DataSet();
                IDbConnection connection = null;
                IDbCommand sqlCommand = null;
                IDbDataAdapter dataAdapter = null;
                string conditionStr = "";
                string sql = "";
                logger.debug("Entering  in FleetDaoSql.getFleetDtobyExpyYearAndMonth()");
                string sortDir = (SortDirection.Ascending == SortDirection ? "ASC" : "DESC");

                try
                {
                    dataAdapter = _daoImpl.CreateIDbDataAdapter();
                    int count = 0;
                    if (flExpMonth > 0)
                    {
                        // The month condition begins with AND, extending the condition the base
                        // statement ends with.
                        sql = SQL_DTO_BY_FLEXPYEAY_MNTHS + " AND Fl.FL_EXP_MM= @FL_EXP_MM";
                        count++;
                    }
                    else
                    {
                        sql = SQL_DTO_BY_FLEXPYEAY_MNTHS;
                    }

                    // conditionStr starts empty, so it ends up holding only the ORDER BY clause
                    // built from the sanitized column and ASC or DESC.
                    conditionStr = conditionStr + " ORDER BY " + SafeSortExpression(SortExpression) + " " + sortDir;
                    sql = sql + conditionStr;

                    connection = _daoImpl.getDatabaseConnection();
                    sqlCommand = _daoImpl.CreateIDbCommand(connection, sql);
                    // One slot for the year plus one when the month filters: month 3 gives two
                    // slots, month 0 gives one.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(sqlCommand, 1 + count);
                    int paramCount = 0;
                    _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FL_EXP_CCYY", flExpYr);
                    if (flExpMonth > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[paramCount++], "FL_EXP_MM", flExpMonth);
                    }
                   
                    if (totalCount == -1)
                    {
                        totalCount = _daoImpl.givePagedCount(connection, parameters, sql);
                    } // End if

                    // The sanitized column and the direction are also handed to givePaged
                    // separately, on top of the ORDER BY already inside sql.
                    dataAdapter.SelectCommand = _daoImpl.givePaged(connection, parameters, sql, CurrentIndex, 
																	BlockSize, SafeSortExpression(SortExpression), sortDir, totalCount);
                    dataAdapter.Fill(dataSet);
                }
                catch (Exception exception)
                {
                    logger.fatal("Exception in ClassName().getFleetDtobyExpyYearAndMonth():" + exception);
                    throw new Exception("Exception in ClassName().getFleetDtobyExpyYearAndMonth():" + exception.Message, exception);
                }
                finally
                {
                    // Only the connection and command are released here; this method opens no
                    // reader.
                    if (connection != null) connection.Close();
                    if (sqlCommand != null) sqlCommand.Dispose();
                    if (connection != null) connection.Close();
                }
                logger.debug("Exiting ClassName().getFleetDtobyExpyYearAndMonth()");
                return dataSet;
			} // End of method 'getFleetDtobyExpyYearAndMonth'
			#endregion
		#endregion

		#region Helpers
			// Allows only column names, commas and spaces in a sort expression; anything else falls back to the fleet number.
			private static string SafeSortExpression(string sortExpression)
			{
				// A null or empty expression is returned unchanged; only non-empty text is checked
				// against the pattern.
				if (string.IsNullOrEmpty(sortExpression)) return sortExpression;
				// The pattern admits letters, digits, underscores, dots, commas and spaces, so
				// "FL_NBR DESC, FL_EXP_CCYY" passes, while text containing a quote, parenthesis or
				// semicolon becomes FL_NBR.
				return Regex.IsMatch(sortExpression, @"^[A-Za-z0-9_., ]+$") ? sortExpression : "FL_NBR";
			}
		#endregion
	} // End of class : FleetDaoSql
} // End of namespace : IRPDataLayer.Standard.Dao
