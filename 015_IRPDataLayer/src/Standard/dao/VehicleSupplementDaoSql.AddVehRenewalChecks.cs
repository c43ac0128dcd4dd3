/*
 * Runs parameterized SQL lookups against vehicle supplement data: a filtered record count, three
 * renewal-check queries that return lists of supplement DTOs, a single previous-supplement lookup
 * and a summed county credit amount. Each method records its inputs in a dictionary used only for
 * error logging. It then gets a connection from _daoImpl, builds a command from a SQL constant
 * (some methods append AND clauses), and fills a parameter array sized to match. Rows are mapped
 * through rsToDto or read directly. Failures are logged with the inputs and rethrown wrapped, and
 * the connection is closed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IRPDataLayer.Standard.Dao;
using System.Linq;
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
	/// Inherits from BasicDao and implements the VehicleSupplementDao
	public partial class VehicleSupplementDaoSql: BasicDao, VehicleSupplementDao
	{
		/// <summary>
		/// Counts the rows that match the optional filters and writes the count into totalCount as
		/// well as returning it. Numeric filters count as set when above -1, and string filters
		/// when StringUtil.isNotBlank is true. The paging and sorting arguments are only recorded
		/// in dataMap.
		/// </summary>
		public int getDsForVehicleTransactionInquiryCount(int AccountNo, short FleetNo,short FleetExpYear,short FleetExpMonth,short SupplementNo, String VIN, String PlateNo, String UnitNo, int WgtGroupNo, String TitleNo, String FleetType, 
											int currentIndex,String sortingText,SortDirection sortDirection, int Count, ref int totalCount,String supplementType)
		{
			logger.debug("Entering  in VehicleSupplementDaoSql.getDsForVehicleTransactionInquiry()");
			// Holds the arguments only so the catch blocks can serialize them into the log
			// message.
			Dictionary<String, Object> dataMap = new Dictionary<string, Object>();			
			dataMap.Add("AccountNbr", AccountNo);
			dataMap.Add("FleetNbr", FleetNo);
			dataMap.Add("FleetExpYear", FleetExpYear);
			dataMap.Add("FleetExpMonth", FleetExpMonth);
			dataMap.Add("SupplementNo", SupplementNo);
			dataMap.Add("VIN", VIN);
			dataMap.Add("PlateNo", PlateNo);
			dataMap.Add("UnitNo", UnitNo);
			dataMap.Add("WgtGroupNo", WgtGroupNo);
			dataMap.Add("TitleNo", TitleNo);
			dataMap.Add("currentIndex", currentIndex);
			dataMap.Add("sortingText", sortingText);
			dataMap.Add("SortDirection", sortDirection.ToString());
			dataMap.Add("Count", Count);
			// Records the value totalCount had on entry, before the query replaces it.
			dataMap.Add("TotalCount", totalCount);
			
			IDbConnection connection = null;
			IDbCommand command = null;
			IDbDataAdapter adapter = null;
			DataSet dataSet = new DataSet();
			// paramsCounter counts the clauses appended to SQL and sizes the parameter array; i is
			// the next array slot to fill in the second pass.
			int paramsCounter = 0;
			int i = 0;
			try
			{
				adapter = _daoImpl.CreateIDbDataAdapter();

				string SQL = SQL_VEHICLE_TRANSACTION_INQUIRY;
				string sortDir = (sortDirection == SortDirection.Ascending) ? "ASC" : "DESC";

				// -1 means no filter, so zero is a real value here: AccountNo 0 still adds the
				// ACCOUNT_NBR clause.
				if (AccountNo > -1)
				{
					SQL = SQL + " AND A.ACCOUNT_NBR= @ACCOUNT_NBR";
					paramsCounter++;
				}

				if (FleetNo > -1)
				{
					SQL = SQL + " AND A.FL_NBR= @FL_NBR";
					paramsCounter++;
				}

				if (FleetExpYear > -1)
				{
					SQL = SQL + " AND A.FL_EXP_CCYY= @FL_EXP_CCYY";
					paramsCounter++;
				}

				if (FleetExpMonth > -1)
				{
					SQL = SQL + " AND A.FL_EXP_MM= @FL_EXP_MM";
					paramsCounter++;
				}

				if (SupplementNo > -1)
				{
					SQL = SQL + " AND A.SUP_NBR= @SUP_NBR";
					paramsCounter++;
				}

				// Null, empty or blank strings add no clause, so they never appear as a parameter
				// either.
				if (StringUtil.isNotBlank(VIN))
				{
					SQL = SQL + " AND B.VIN_ID= @VIN_ID";
					paramsCounter++;
				}

				if (StringUtil.isNotBlank(PlateNo))
				{
					SQL = SQL + " AND C.PLATE_NBR= @PLATE_NBR";
					paramsCounter++;
				}

				if (StringUtil.isNotBlank(UnitNo))
				{
					SQL = SQL + " AND C.UNIT_NBR= @UNIT_NBR";
					paramsCounter++;
				}

				if (WgtGroupNo > -1)
				{
					SQL = SQL + " AND C.WGT_GROUP_NBR= @WGT_GROUP_NBR";
					paramsCounter++;
				}

				if (StringUtil.isNotBlank(TitleNo))
				{
					SQL = SQL + " AND C.TITLE_NBR= @TITLE_NBR";
					paramsCounter++;
				}

				if (StringUtil.isNotBlank(FleetType))
				{
					SQL = SQL + " AND F.FL_CARRIER_TYPE_IND = @FL_CARRIER_TYPE_IND";
					paramsCounter++;
				}

				if (StringUtil.isNotBlank(supplementType))
				{
					SQL = SQL + " AND A.SRVC_TYPE_IND = @SRVC_TYPE_IND";
					paramsCounter++;
				}
				
								
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL);
				// The array holds exactly paramsCounter slots, so it has no spare entries.
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, paramsCounter);

				// This second chain must test the same conditions in the same order as the SQL
				// chain above. Example: only AccountNo 100 and a non-blank VIN set gives
				// paramsCounter 2, dbParams[0] ACCOUNT_NBR and dbParams[1] VIN_ID. An extra or
				// missing branch would overrun the array or leave a slot unfilled.
				if (AccountNo > -1)
				{					
					_daoImpl.PopulateIDbDataParameter(dbParams[i++], "ACCOUNT_NBR", AccountNo);
				}

				if (FleetNo > -1)
				{					
					_daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_NBR", FleetNo);
				}

				if (FleetExpYear > -1)
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_CCYY", FleetExpYear);
				}

				if (FleetExpMonth > -1)
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_EXP_MM", FleetExpMonth);
				}

				if (SupplementNo > -1)
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[i++], "SUP_NBR", SupplementNo);
				}

				if (StringUtil.isNotBlank(VIN))
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[i++], "VIN_ID", VIN);
				}

				if (StringUtil.isNotBlank(PlateNo))
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[i++], "PLATE_NBR", PlateNo);
				}

				if (StringUtil.isNotBlank(UnitNo))
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[i++], "UNIT_NBR", UnitNo);
				}

				if (WgtGroupNo > -1)
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[i++], "WGT_GROUP_NBR", WgtGroupNo);
				}

				if (StringUtil.isNotBlank(TitleNo))
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[i++], "TITLE_NBR", TitleNo);
				}

				if (StringUtil.isNotBlank(FleetType))
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[i++], "FL_CARRIER_TYPE_IND", FleetType);
				}

				if (StringUtil.isNotBlank(supplementType))
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[i++], "SRVC_TYPE_IND", supplementType);
				}

				// The parameters go to givePagedCount together with the SQL text, rather than
				// through AddRange and an executed command as in the other methods.
				totalCount = _daoImpl.givePagedCount(connection, dbParams, SQL);
				
			}
			catch (DbException dbe)
			{
				// DbException is caught before the general Exception clause; both paths log the
				// inputs and wrap the error in a DaoException.
				logger.fatal("Exception in  VehicleSupplementDaoSql.getDsForVehicleTransactionInquiry() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + dbe);
				throw new DaoException("Exception @ FeetDaoSql.getDsFleetDtoForInquiry() @ " + dbe.Message, dbe);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.getDsForVehicleTransactionInquiry() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);
				throw new DaoException("Exception @ VehicleSupplementDaoSql.getDsForVehicleTransactionInquiry() @ " + e.Message, e);
			}
			finally
			{
				// Runs on success and failure alike, so the connection is closed even when the
				// count query throws.
				if(command != null)command.Dispose();
				if(connection != null)connection.Close();
			}
			logger.debug("Exiting in VehicleSupplementDaoSql.getDsForVehicleTransactionInquiry()") ;
			return totalCount;
		}

		/// <summary>
		/// Returns every supplement row that SQL_CHECK_ADD_VEH_RENEWAL matches for the account, the
		/// old fleet expiry year and month, and the VIN. An empty list means no row matched.
		/// </summary>
		public List<VehicleSupplementDto> fetchVehSuppDtosForCheckAddVehRenewal(int accountNbr, short oldFlExpYear, short oldFlExpMonth, string vin)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehSuppDtosForCheckAddVehRenewal()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			List<VehicleSupplementDto> vehSuppDtos = new List<VehicleSupplementDto>();
			Dictionary<String, Object> dataMap = new Dictionary<String, Object>();			
			dataMap.Add("accountNbr", accountNbr);
			dataMap.Add("oldFlExpYear", oldFlExpYear);
			dataMap.Add("oldFlExpMonth", oldFlExpMonth);
			dataMap.Add("Vin", vin);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_CHECK_ADD_VEH_RENEWAL);
				// All four parameters are always bound, so each argument, including a null or
				// empty vin, goes to the query unchanged.
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 4);

				_daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_EXP_CCYY", oldFlExpYear);
				_daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_MM", oldFlExpMonth);
				_daoImpl.PopulateIDbDataParameter(dbParams[3], "VIN_ID", vin);

				// The parameters must be attached to the command before ExecuteReader, or the
				// query runs without its values.
				_daoImpl.AddRange(command, dbParams);
				reader = command.ExecuteReader();
				// Each row becomes one DTO through rsToDto, in the order the reader returns them.
				while(reader.Read())
				{
					vehSuppDtos.Add(rsToDto(reader));
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehSuppDtosForCheckAddVehRenewal() - Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @" + e.Message,e);
				// The error is wrapped in a plain Exception rather than a DaoException, so a
				// caller that catches only DaoException will not catch it.
				throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehSuppDtosForCheckAddVehRenewal() Exception @" + e.Message, e);
			}
			finally
			{
				// The connection is closed before the reader, and the command is disposed last.
				if (connection != null)
					connection.Close();
				if (reader != null)
					reader.Close();
				if (command != null)
					command.Dispose();
			}
			logger.debug("Exiting VehicleSupplementDaoSql.fetchVehSuppDtosForCheckAddVehRenewal()");
			return vehSuppDtos;
		}

		/// <summary>
		/// Works like fetchVehSuppDtosForCheckAddVehRenewal but runs
		/// SQL_CHECK_ADD_VEH_RENEWAL_STARTED and also binds the fleet number, so five parameters
		/// are filled in a fixed order.
		/// </summary>
		public List<VehicleSupplementDto> fetchVehSuppDtosForCheckAddVehRenewalStarted(int accountNbr, short flNbr, short oldFlExpYear, short oldFlExpMonth, string vin)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehSuppDtosForCheckAddVehRenewalStarted()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			List<VehicleSupplementDto> vehSuppDtos = new List<VehicleSupplementDto>();
			Dictionary<String, Object> dataMap = new Dictionary<String, Object>();			
			dataMap.Add("accountNbr", accountNbr);
			dataMap.Add("flNbr", flNbr);
			dataMap.Add("oldFlExpYear", oldFlExpYear);
			dataMap.Add("oldFlExpMonth", oldFlExpMonth);
			dataMap.Add("Vin", vin);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_CHECK_ADD_VEH_RENEWAL_STARTED);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 5);

				_daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR", flNbr);
				_daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY", oldFlExpYear);
				_daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM", oldFlExpMonth);
				_daoImpl.PopulateIDbDataParameter(dbParams[4], "VIN_ID", vin);

				_daoImpl.AddRange(command, dbParams);
				reader = command.ExecuteReader();
				while (reader.Read())
				{
					vehSuppDtos.Add(rsToDto(reader));
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehSuppDtosForCheckAddVehRenewalStarted() - Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @" + e.Message,e);
				throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehSuppDtosForCheckAddVehRenewalStarted() Exception @" + e.Message, e);
			}
			finally
			{
				if (connection != null)
					connection.Close();
				if (reader != null)
					reader.Close();
				if (command != null)
					command.Dispose();
			}
			logger.debug("Exiting VehicleSupplementDaoSql.fetchVehSuppDtosForCheckAddVehRenewalStarted()");
			return vehSuppDtos;
		}

		/// <summary>
		/// Runs SQL_CHECK_VEH_USED_OTHER_FLEET_RENEWAL with the same five fixed parameters as the
		/// renewal-started check and returns each matching row as a DTO. An empty list means no
		/// match.
		/// </summary>
		public List<VehicleSupplementDto> fetchVehSuppDtosForcheckVehiclesUsedInOtherFleetForRenewal(int accountNbr, short flNbr, short oldFlExpYear, short oldFlExpMonth, string vin)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehSuppDtosForcheckVehiclesUsedInOtherFleetForRenewal()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			List<VehicleSupplementDto> vehSuppDtos = new List<VehicleSupplementDto>();
			Dictionary<String, Object> dataMap = new Dictionary<String, Object>();			
			dataMap.Add("accountNbr", accountNbr);
			dataMap.Add("flNbr", flNbr);
			dataMap.Add("oldFlExpYear", oldFlExpYear);
			dataMap.Add("oldFlExpMonth", oldFlExpMonth);
			dataMap.Add("Vin", vin);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_CHECK_VEH_USED_OTHER_FLEET_RENEWAL);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, 5);

				_daoImpl.PopulateIDbDataParameter(dbParams[0], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(dbParams[1], "FL_NBR", flNbr);
				_daoImpl.PopulateIDbDataParameter(dbParams[2], "FL_EXP_CCYY", oldFlExpYear);
				_daoImpl.PopulateIDbDataParameter(dbParams[3], "FL_EXP_MM", oldFlExpMonth);
				_daoImpl.PopulateIDbDataParameter(dbParams[4], "VIN_ID", vin);

				_daoImpl.AddRange(command, dbParams);
				reader = command.ExecuteReader();
				while (reader.Read())
				{
					vehSuppDtos.Add(rsToDto(reader));
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehSuppDtosForcheckVehiclesUsedInOtherFleetForRenewal() - Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @" + e.Message,e);
				throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehSuppDtosForcheckVehiclesUsedInOtherFleetForRenewal() Exception @" + e.Message, e);
			}
			finally
			{
				if (connection != null)
					connection.Close();
				if (reader != null)
					reader.Close();
				if (command != null)
					command.Dispose();
			}
			logger.debug("Exiting VehicleSupplementDaoSql.fetchVehSuppDtosForcheckVehiclesUsedInOtherFleetForRenewal()");
			return vehSuppDtos;
		}

		/// <summary>
		/// Returns the first matching supplement row for one vehicle in a fleet supplement,
		/// optionally narrowed to a set of service type indicators.
		/// </summary>
		public VehicleSupplementDto fetchPrevVehicleSuppDetails(int accountNbr,short fltNbr,short fltExpYear,short fltExpMonth,short supNbr,int vehId,string[] srvcTypes)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchPrevVehicleSuppDetails()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			// When no row matches, this new empty DTO is returned, so callers get an object rather
			// than null.
			VehicleSupplementDto retValue = new VehicleSupplementDto();
			Dictionary<String,Object> dataMap = new Dictionary<String,Object>();
			dataMap.Add("accountNbr", accountNbr);
			dataMap.Add("fltNbr", fltNbr);
			dataMap.Add("fltExpYear", fltExpYear);
			dataMap.Add("fltExpMonth", fltExpMonth);
			dataMap.Add("supNbr", supNbr);
			dataMap.Add("vehId", vehId);
			dataMap.Add("srvcTypes", srvcTypes);
			try
			{
				// The SQL constant is a format string. Its placeholder gets nothing for an empty
				// srvcTypes, or an AND condition on SRVC_TYPE_IND built by addQueryArray. A null
				// srvcTypes throws here, and the catch block wraps that in a DaoException.
				string srvcTypesStr = string.Format(SQL_FETCH_PREV_VEH_SUPP_DETAILS, ((srvcTypes.Length==0)?"":(" AND "+_daoImpl.addQueryArray("SRVC_TYPE_IND", srvcTypes,true))));
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection,srvcTypesStr);
				// Only the six key values are bound as parameters; the service type condition goes
				// into the SQL text itself, so the count stays six whatever srvcTypes holds.
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command,6);
				
				int dataBaseParameterCounter = 0;
				_daoImpl.PopulateIDbDataParameter(dbParams[dataBaseParameterCounter++],"ACCOUNT_NBR",accountNbr);
				_daoImpl.PopulateIDbDataParameter(dbParams[dataBaseParameterCounter++],"FL_NBR",fltNbr);
				_daoImpl.PopulateIDbDataParameter(dbParams[dataBaseParameterCounter++],"FL_EXP_CCYY",fltExpYear);
				_daoImpl.PopulateIDbDataParameter(dbParams[dataBaseParameterCounter++],"FL_EXP_MM",fltExpMonth);
				_daoImpl.PopulateIDbDataParameter(dbParams[dataBaseParameterCounter++],"SUP_NBR",supNbr);
				_daoImpl.PopulateIDbDataParameter(dbParams[dataBaseParameterCounter++],"VEH_ID",vehId);
				
				_daoImpl.AddRange(command, dbParams);
				reader = command.ExecuteReader();
				// Only the first row is read; any further rows are ignored.
				if(reader.Read()){
					retValue = rsToDto(reader);
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchPrevVehicleSuppDetails()-Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] @ " + ex);
				throw new DaoException("Exception in VehicleSupplementDaoSql.fetchPrevVehicleSuppDetails(): " + ex.Message, ex);
			}
			finally
			{
				if(connection != null)connection.Close();
				if(reader!=null )reader.Close();
				if(command != null)command.Dispose();
			}
			logger.debug("Exiting VehicleSupplementDaoSql.fetchPrevVehicleSuppDetails()") ;
			return retValue;
		}

		/// <summary>
		/// Reads CNTY_CREDIT_CON_AMT for an account, optionally narrowed by fleet, expiry year, VIN
		/// and supplement, and returns 0 when no row comes back.
		/// </summary>
		public decimal getTotalCountyCreditConsume(int accountNbr, int fltNbr, int fltExpYear, int supNbr, string vin)
		{
			logger.debug("Entering VehicleSupplementDaoSql.getTotalCountyCreditConsume()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			Dictionary<String, Object> dataMap = new Dictionary<String, Object>();
			dataMap.Add("accountNbr", accountNbr);
			dataMap.Add("fltNbr", fltNbr);
			dataMap.Add("fltExpYear", fltExpYear);
			dataMap.Add("supNbr", supNbr);
			dataMap.Add("vin", vin);
			decimal TotalCountyCreditConsume;

			TotalCountyCreditConsume = 0M;
			try
			{
				string sql = SQL_FETCH_TOTAL_COUNTY_CREDIT_CONSUME;
				// Starts at 1 because ACCOUNT_NBR is always bound; each optional clause below adds
				// one.
				int dynamicCall = 1;
				// Unlike the inquiry count, this filter is skipped for zero as well as negatives:
				// fltNbr 0 adds no FL_NBR clause. Example: fltNbr 3, fltExpYear 0, blank vin and
				// supNbr -1 leave dynamicCall at 2.
				if (fltNbr > 0)
				{
					sql = sql + " AND A.FL_NBR = @FL_NBR";
					dynamicCall++;
				}
				if (fltExpYear > 0)
				{
					sql = sql + " AND A.FL_EXP_CCYY = @FL_EXP_CCYY";
					dynamicCall++;
				}
				if (!String.IsNullOrWhiteSpace(vin))
				{
					sql = sql + " AND B.VIN_ID = @VIN_ID";
					dynamicCall++;
				}
				// Only -1 turns the supplement filter off, so supNbr 0 or another negative value
				// is still bound and compared.
				if (supNbr != -1)
				{
					sql = sql + " AND A.SUP_NBR = @SUP_NBR";
					dynamicCall++;
				}
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, sql);
				IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(command, dynamicCall);

				int dataBaseParameterCounter = 0;
				// Binding follows the same order and conditions as the clauses above, with
				// ACCOUNT_NBR always in slot 0.
				_daoImpl.PopulateIDbDataParameter(dbParams[dataBaseParameterCounter++], "ACCOUNT_NBR", accountNbr);
				if (fltNbr > 0)
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[dataBaseParameterCounter++], "FL_NBR", fltNbr);
				}
				if (fltExpYear > 0)
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[dataBaseParameterCounter++], "FL_EXP_CCYY", fltExpYear);
				}
				if (!String.IsNullOrWhiteSpace(vin))
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[dataBaseParameterCounter++], "VIN_ID", vin);
				}
				if (supNbr != -1)
				{
					_daoImpl.PopulateIDbDataParameter(dbParams[dataBaseParameterCounter++], "SUP_NBR", supNbr);
				}
				_daoImpl.AddRange(command, dbParams);
				reader = command.ExecuteReader();
				// The amount comes from the first row only; with no row the method keeps the
				// initial 0M.
				if (reader.Read())
				{
					TotalCountyCreditConsume = _daoImpl.getDecimalValue(reader, "CNTY_CREDIT_CON_AMT");
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.getTotalCountyCreditConsume()-Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] @ " + ex);
				throw new DaoException("Exception in VehicleSupplementDaoSql.getTotalCountyCreditConsume(): " + ex.Message, ex);
			}
			finally
			{
				// Here the reader is closed first, then the command is disposed, then the
				// connection is closed.
				if (reader != null)
					reader.Close();
				if (command != null)
					command.Dispose();
				if (connection != null)
					connection.Close();

			}
			logger.debug("Exiting VehicleSupplementDaoSql.getTotalCountyCreditConsume()");
			return TotalCountyCreditConsume;
		}
	}//end of class VehicleSupplementDaoSql
} // End of namespace
