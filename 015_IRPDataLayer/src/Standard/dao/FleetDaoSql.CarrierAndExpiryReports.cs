/*
 * Reads fleet, carrier and vehicle data for expiry and report runs from the database and maps each
 * result row into DTOs. Each public method opens its own connection through _daoImpl, builds a
 * command from an SQL constant (some append optional AND clauses first), binds parameters by name
 * and reads the rows. Most rows go through the shared rsToDto mapper; the rest are filled field by
 * field. On failure, each method logs a fatal message and rethrows a new Exception that wraps the
 * original as InnerException. A finally block then releases whichever of the reader, command and
 * connection were created, so calls share no state beyond _daoImpl and the logger and need no set
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Utility.Standard.DataLayer.Abstract;

using Utility.Standard.Dto.IRP;

using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
	public partial class FleetDaoSql : BasicDao, FleetDao
	{
		/// <summary>
		/// Returns one CarrierPrepassDto per row of the carrier report for a fleet expiry year,
		/// with year bound to FL_EXP_CCYY. When no rows match, the result is an empty list rather
		/// than null.
		/// </summary>
		public List<CarrierPrepassDto> getCarrierReportdetail(short year)
		{
			IDbConnection dbConnection = null;
			IDbCommand dbCommand = null;
			IDataReader rs = null;

			logger.debug("Entering FleetDaoSql.getCarrierReportdetail()");

			Dictionary<string, object> LoggingDetails = new Dictionary<string, object>();
			List<CarrierPrepassDto> Fleets = new List<CarrierPrepassDto>();
			CarrierPrepassDto Fleet = null;
			try
			{
				string sqlGet = GET_SQL_FOR_CARRIER_REPORT;
				dbConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(dbConnection, GET_SQL_FOR_CARRIER_REPORT);

				// The array is sized to exactly the number of values populated below. Every slot
				// is added to the command, so the size and the populate calls must change
				// together.
				IDbDataParameter[] databaseParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
				_daoImpl.PopulateIDbDataParameter(databaseParameters[0], "FL_EXP_CCYY", year);

				for (int i = 0; i < databaseParameters.Length; i++) { dbCommand.Parameters.Add(databaseParameters[i]); }
				rs = dbCommand.ExecuteReader();
				// A new DTO is created on each pass, so the list entries are distinct objects even
				// though the Fleet variable is reused.
				while (rs.Read())
				{
					Fleet = new CarrierPrepassDto();
					Fleet.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
					Fleet.FleetNbr = _daoImpl.getShortValue(rs, "FL_NBR");
					// The expiry year goes through a setter while the month is a plain property;
					// both come from the same row.
					Fleet.setFltExpYear(_daoImpl.getShortValue(rs, "Fl_Exp_Ccyy"));
					Fleet.FltExpMM = _daoImpl.getShortValue(rs, "Fl_Exp_Mm");
					Fleet.TinNbr = _daoImpl.getIntValue(rs, "TIN");
					Fleet.UsdotNbr = _daoImpl.getIntValue(rs, "USDOT_NBR");
					// The registrant name is stored in Line2 and the first address line in Line1,
					// so the DTO's line order differs from the column order.
					Fleet.Line2 = _daoImpl.getStringValue(rs, "REGISTRANT_NAME");
					Fleet.DBA = _daoImpl.getStringValue(rs, "FL_DBA_NAME");
					Fleet.Line1 = _daoImpl.getStringValue(rs, "ADDR_LINE1");
					Fleet.CityDesc = _daoImpl.getStringValue(rs, "CITY");
					Fleet.County = _daoImpl.getStringValue(rs, "CNTY");
					Fleet.JUR = _daoImpl.getStringValue(rs, "JUR");
					Fleet.ZIP = _daoImpl.getStringValue(rs, "ZIP");
					Fleet.FleetStatus = _daoImpl.getStringValue(rs, "FL_STATUS_IND");
					Fleet.Miles1 = _daoImpl.getLongValue(rs, "MILES1");
					Fleet.Count1 = _daoImpl.getLongValue(rs, "COUNT1");
					Fleet.FleetType = _daoImpl.getStringValue(rs, "FL_CARRIER_TYPE_IND");
					Fleet.CmvFleetType = _daoImpl.getStringValue(rs, "CMV_FL_TYPE");
					Fleets.Add(Fleet);
				}
			}
			catch (System.Exception exp)
			{
				logger.fatal("Exception occured in FleetDaoSql.getCarrierReportdetail()" + exp.Message, exp);
				throw new System.Exception("Exception in FleetDaoSql.getCarrierReportdetail()@" + exp.Message, exp);
			}
			finally
			{
				// The null checks cover failures partway through setup. For example, if
				// getDatabaseConnection throws, all three handles are still null and nothing is
				// closed.
				if (dbConnection != null)
					dbConnection.Close();

				if (rs != null)
					rs.Close();

				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("Exiting FleetDaoSql.getCarrierReportdetail()");

			return Fleets;
		}

		/// <summary>
		/// Looks up one carrier row using the account (bound as CAN), fleet number, expiry month
		/// and expiry year taken from the passed DTO, and writes the result back into that same
		/// DTO. The caller's object is changed whether or not a row is found.
		/// </summary>
		public List<CarrierPrepassDto> getCarrierReportdetailForOthrYr(CarrierPrepassDto carrierPrepassDto)
		{
			IDbConnection dbConnection = null;
			IDbCommand dbCommand = null;
			IDataReader rs = null;

			logger.debug("Entering FleetDaoSql.getCarrierReportdetailForOthrYr()");

			Dictionary<string, object> LoggingDetails = new Dictionary<string, object>();
			List<CarrierPrepassDto> Fleets = new List<CarrierPrepassDto>();
			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(dbConnection, GET_SQL_FOR_CARRIER_REPORT_FOR_OTHR_YR);

				IDbDataParameter[] databaseParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 4);
				_daoImpl.PopulateIDbDataParameter(databaseParameters[0], "CAN", carrierPrepassDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(databaseParameters[1], "FL_NBR", carrierPrepassDto.FleetNbr);
				_daoImpl.PopulateIDbDataParameter(databaseParameters[2], "FL_EXP_MM", carrierPrepassDto.FltExpMM);
				_daoImpl.PopulateIDbDataParameter(databaseParameters[3], "FL_EXP_CCYY", carrierPrepassDto.getFltExpYear());

				for (int i = 0; i < databaseParameters.Length; i++) { dbCommand.Parameters.Add(databaseParameters[i]); }

				rs = dbCommand.ExecuteReader();
				// Only the first row is read; any further matching rows are ignored.
				if (rs.Read())
				{
					carrierPrepassDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
					carrierPrepassDto.FleetNbr = _daoImpl.getShortValue(rs, "FL_NBR");
					carrierPrepassDto.setFltExpYear(_daoImpl.getShortValue(rs, "Fl_Exp_Ccyy"));
					carrierPrepassDto.FltExpMM = _daoImpl.getShortValue(rs, "Fl_Exp_Mm");
					carrierPrepassDto.Miles1 = _daoImpl.getLongValue(rs, "MILES1");
					carrierPrepassDto.Count1 = _daoImpl.getLongValue(rs, "COUNT1");
					// The list holds the caller's own object, not a copy, so the returned entry
					// and the argument are the same instance.
					Fleets.Add(carrierPrepassDto);
				}
				else
				{
					// With no match, the keys and totals are reset to 0 and the list stays empty.
					// For example, an input for account 1234 and fleet 2 comes back with account
					// 0, fleet 0 and Miles1 0.
					carrierPrepassDto.AccountNbr = 0;
					carrierPrepassDto.FleetNbr = 0;
					carrierPrepassDto.setFltExpYear(0);
					carrierPrepassDto.FltExpMM = 0;
					carrierPrepassDto.Miles1 = 0;
					carrierPrepassDto.Count1 = 0;
				}
			}
			catch (System.Exception exp)
			{
				logger.fatal("Exception occured in FleetDaoSql.getCarrierReportdetailForOthrYr()" + exp.Message, exp);
				throw new System.Exception("Exception in FleetDaoSql.getCarrierReportdetailForOthrYr()@" + exp.Message, exp);
			}
			finally
			{
				if (dbConnection != null)
					dbConnection.Close();

				if (rs != null)
					rs.Close();

				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("Exiting FleetDaoSql.getCarrierReportdetailForOthrYr()");

			return Fleets;
		}
		
		/// <summary>
		/// Fleets for the supplement-not-paid report: the expiry year is always filtered, and the
		/// expiry month only when month &gt; 0. A month of 0 or less therefore covers the whole
		/// year.
		/// </summary>
		public List<FleetDto> getFleetForSupplementNotPaidReport(short calendarYear, short month)
		{
			logger.debug("Entering FleetDaoSql.getFleetForSupplementNotPaidReport()");

			IDbConnection dbConnection = null;
			IDbCommand dbCommand = null;
			IDataReader rs = null;
			List<FleetDto> FleetDtos = new List<FleetDto>();
			string sql = SupplimentNotPaidSQL;
			try
			{
				// count is the number of parameters the final SQL uses: 1 for the year, plus 1
				// when the month clause is appended. With month 7, count is 2 and slot 1 gets
				// FL_EXP_MM_IN = 7; with month 0, count is 1 and there is no slot 1.
				int count = 1;
			
				if (month > 0)
				{
					// The clause is appended as a trailing AND, so it extends whatever condition
					// the base SQL ends with.
					sql = sql + " AND a.FL_EXP_MM = @FL_EXP_MM_IN";
					count++;
				}

				dbConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(dbConnection, sql);
				IDbDataParameter[] databaseParameters = _daoImpl.CreateIDbDataParameter(dbCommand, count);

				_daoImpl.PopulateIDbDataParameter(databaseParameters[0], "FL_EXP_CCYY_IN", calendarYear);

				// This test must match the one that appended the SQL clause. Otherwise the array
				// would hold an unpopulated slot, or the SQL would name a parameter that was never
				// bound.
				if (month > 0)
				{
					_daoImpl.PopulateIDbDataParameter(databaseParameters[1], "FL_EXP_MM_IN", month);
				}
				_daoImpl.AddRange(dbCommand, databaseParameters);

				rs = dbCommand.ExecuteReader();
				while (rs.Read())
				{
					FleetDtos.Add(rsToDto(rs));
				}
			}
			catch (System.Exception exp)
			{
				logger.fatal("Exception in  FleetDaoSql.getFleetForSupplementNotPaidReport() " + exp.Message, exp);
				throw new System.Exception("Exception @ FleetDaoSql.getFleetForSupplementNotPaidReport() @ " + exp.Message, exp);
			}
			finally
			{
				if (dbConnection != null)
					dbConnection.Close();

				if (rs != null)
					rs.Close();

				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("exiting FleetDaoSql.getFleetForSupplementNotPaidReport()");
			return FleetDtos;
		}

		/// <summary>
		/// Builds its query from SupplimentNotPaidSQL exactly as the previous method does: the year
		/// is required and the month is filtered only when month &gt; 0.
		/// </summary>
		public List<FleetDto> getFleetForSupplementsPaidNotCompletedReport(short calendarYear, short month)
		{
			logger.debug("Entering FleetDaoSql.getFleetForSupplementsPaidNotCompletedReport()");

			IDbConnection dbConnection = null;
			IDbCommand dbCommand = null;
			IDataReader rs = null;
			List<FleetDto> FleetDtos = new List<FleetDto>();
			string sql = SupplimentNotPaidSQL;
			try
			{
				int count = 1;

				if (month > 0)
				{
					// This appended clause ends with a semicolon, so any further condition has to
					// be placed before it.
					sql = sql + " AND a.FL_EXP_MM = @FL_EXP_MM_IN;";
					count++;
				}

				dbConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(dbConnection, sql);
				IDbDataParameter[] databaseParameters = _daoImpl.CreateIDbDataParameter(dbCommand, count);

				_daoImpl.PopulateIDbDataParameter(databaseParameters[0], "FL_EXP_CCYY_IN", calendarYear);

				if (month > 0)
				{
					_daoImpl.PopulateIDbDataParameter(databaseParameters[1], "FL_EXP_MM_IN", month);
				}
				_daoImpl.AddRange(dbCommand, databaseParameters);

				rs = dbCommand.ExecuteReader();
				while (rs.Read())
				{
					FleetDtos.Add(rsToDto(rs));
				}
			}
			catch (System.Exception exp)
			{
				logger.fatal("Exception in  FleetDaoSql.getFleetForSupplementsPaidNotCompletedReport() " + exp.Message, exp);
				throw new System.Exception("Exception @ FleetDaoSql.getFleetForSupplementsPaidNotCompletedReport() @ " + exp.Message, exp);
			}
			finally
			{
				if (dbConnection != null)
					dbConnection.Close();

				if (rs != null)
					rs.Close();

				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("exiting FleetDaoSql.getFleetForSupplementsPaidNotCompletedReport()");
			return FleetDtos;
		}

		/// <summary>
		/// Returns fleets selected by SQL_FLEETS_WITH_INSURANCE_EXPIRED for a run date, optionally
		/// narrowed to the given status codes. The run date is bound three ways: as the full date
		/// RUN_DT, its year RUN_DT_CCYY and its month RUN_DT_MM, so a run date in the third month
		/// binds RUN_DT_MM = 3.
		/// </summary>
		public List<FleetDto> getFleetDtosWithInsuranceExpired(DateTime runDate, string[] status)
		{
			logger.debug("Entering FleetDaoSql().getFleetDtosWithInsuranceExpired()");

			List<FleetDto> results = new List<FleetDto>();
			IDbConnection conn = null;
			IDbCommand dbCommand = null;
			IDataReader rs = null;

			try
			{
				string sqlGet = SQL_FLEETS_WITH_INSURANCE_EXPIRED;

				// An empty status array adds no status filter, so any status matches. A null array
				// throws at .Length inside the try and is wrapped like any other failure.
				if (status.Length> 0)
				{
					// The status values go only into the SQL text from addQueryArray; the
					// parameter array below stays at three slots no matter how many statuses are
					// given.
					sqlGet += _daoImpl.addQueryArray(" AND FL_STATUS_IND", status, true);
				}

				conn = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(conn, sqlGet);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 3);
				int cnt = 0;

				// cnt is post-incremented, so the three values fill slots 0, 1 and 2 in order.
				_daoImpl.PopulateIDbDataParameter(parameters[cnt++], "RUN_DT", runDate);
				_daoImpl.PopulateIDbDataParameter(parameters[cnt++], "RUN_DT_CCYY", runDate.Year);
				_daoImpl.PopulateIDbDataParameter(parameters[cnt++], "RUN_DT_MM", runDate.Month);

				_daoImpl.AddRange(dbCommand, parameters);

				rs = dbCommand.ExecuteReader();
				while (rs.Read())
				{
					results.Add(rsToDto(rs));
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in FleetDaoSql().getFleetDtosWithInsuranceExpired():" + exp);
				throw new Exception("Exception in FleetDaoSql().getFleetDtosWithInsuranceExpired():" + exp.Message, exp);
			}
			finally
			{
				if (dbCommand != null)
					dbCommand.Dispose();
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting FleetDaoSql().getFleetDtosWithInsuranceExpired()");
			return results;
		}

		/// <summary>
		/// Returns the vehicles of one fleet, identified by account, fleet number, expiry year and
		/// month, as an array that is empty when nothing matches. The signature takes the month
		/// before the year, while the binding puts the year in slot 2 and the month in slot 3; the
		/// values pair up by parameter name, so callers must follow the signature order.
		/// </summary>
		public FleetVehicleDto[] getAllExpiredFleetVehicles(int accountNbr, short fleetNbr, short fleetExpMm, short fleetExpYear)
		{
			List<FleetVehicleDto> vehicles = new List<FleetVehicleDto>();
			FleetVehicleDto vehicle = null;

			logger.debug("Entering FleetDaoSql.getAllExpiredFleetVehicles()");

			IDbConnection conn = null;
			IDbCommand dbCommand = null;
			IDataReader rs = null;

			try
			{
				conn = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(conn, GET_VEHICLES_FOR_EXPIRED_FLEETS);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 4);

				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMm);

				_daoImpl.AddRange(dbCommand, parameters);

				rs = dbCommand.ExecuteReader();
				while (rs.Read())
				{
					vehicle = new FleetVehicleDto();
					vehicle.setAccountNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
					vehicle.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
					vehicle.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
					vehicle.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
					vehicle.setVehId(_daoImpl.getIntValue(rs, "VEH_ID"));
					// RegId is set through a property while the other fields use setters; all of
					// them come from the current row.
					vehicle.RegId = _daoImpl.getIntValue(rs, "REG_ID");
					vehicles.Add(vehicle);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  FleetDaoSql.getAllExpiredFleetVehicles() " + exp.Message, exp);
				throw new Exception("Exception @ FleetDaoSql.getAllExpiredFleetVehicles() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
					conn.Close();
				if (rs != null)
					rs.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("exiting FleetDaoSql.getAllExpiredFleetVehicles()");
			return vehicles.ToArray();
		}

		/// <summary>
		/// Returns the fleets that expire in the given year and month as an array. The method does
		/// not compute "last month" itself; the caller supplies both values.
		/// </summary>
		public FleetDto[] fetchFleetDtosExpiredLastMonth(short fleetExpCcYy, short fleetExpMonth)
		{
			logger.debug("entering FleetDaoSql.fetchFleetDtosExpiredLastMonth()");

			List<FleetDto> FleetArray = new List<FleetDto>();
			IDbConnection conn = null;
			IDbCommand dbCommand = null;
			IDataReader rs = null;
			Dictionary<string, object> LoggingDetails = new Dictionary<string, object>();
			LoggingDetails.Add("fleetExpMonth", fleetExpMonth);
			LoggingDetails.Add("fleetExpCcYy", fleetExpCcYy);

			try
			{
				conn = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(conn, GET_FLTS_FOR_EXPIRED_FLEETS);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);

				_daoImpl.PopulateIDbDataParameter(parameters[0], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_EXP_CCYY_IN", fleetExpCcYy);
				_daoImpl.AddRange(dbCommand, parameters);

				rs = dbCommand.ExecuteReader();
				while (rs.Read())
				{
					FleetDto Fleet = rsToDto(rs);
					FleetArray.Add(Fleet);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  FleetDaoSql.fetchFleetDtosExpiredLastMonth() " + exp.Message, exp);
				throw new Exception("Exception @ FleetDaoSql.fetchFleetDtosExpiredLastMonth() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
					conn.Close();
				if (rs != null)
					rs.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("exiting FleetDaoSql.fetchFleetDtosExpiredLastMonth()");
			return FleetArray.ToArray();
		}

		/// <summary>
		/// Returns the scalar from GET_NO_OF_FLEET_BY_DATE with fromDate and toDate bound as
		/// FromDate and ToDate. A DBNull scalar makes Convert.ToInt32 throw InvalidCastException,
		/// which the catch wraps.
		/// </summary>
		public int getNumberOfFleetByDateRange(DateTime fromDate, DateTime toDate)
		{
			int count = 0;

			logger.debug("Entering in FleetDaoSql.getNumberOfFleetByDateRange()");

			IDbConnection conn = null;
			IDbCommand dbCommand = null;

			try
			{
				conn = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(conn, GET_NO_OF_FLEET_BY_DATE);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);

				_daoImpl.PopulateIDbDataParameter(parameters[0], "FromDate", fromDate);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "ToDate", toDate);
				_daoImpl.AddRange(dbCommand, parameters);

				// A null scalar becomes 0 through Convert.ToInt32. No reader is opened here, so
				// only the command and the connection need releasing.
				count = Convert.ToInt32(dbCommand.ExecuteScalar());
			}
			catch (Exception exp)
			{
				logger.fatal("Exception occured in FleetDaoSql.getNumberOfFleetByDateRange() @ " + exp);
				throw new Exception("Exception @ FleetDaoSql.getNumberOfFleetByDateRange() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
					conn.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("Ending FleetDaoSql.getNumberOfFleetByDateRange() ");

			return count;
		}

		/// <summary>
		/// For one account and expiry year, returns each fleet's keys paired with two counts: Item2
		/// is read from POWER_UNIT and Item3 from TRAILOR. The year is an int here, while the other
		/// methods take it as a short.
		/// </summary>
		public List<Tuple<FleetDto, int, int>> getPowerUnitFleetWithActiveVehicleCount(int accountNbr, int fleetExpYear)
		{
			logger.debug("entering FleetDaoSql.getPowerUnitFleetWithActiveVehicleCount()");

			List<Tuple<FleetDto, int, int>> fleetDatas = new List<Tuple<FleetDto, int, int>>();
			IDbConnection conn = null;
			IDbCommand dbCommand = null;
			IDataReader rs = null;
			Dictionary<string, object> LoggingDetails = new Dictionary<string, object>();
			LoggingDetails.Add("accountNbr", accountNbr);

			try
			{
				conn = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(conn, GET_PWR_UNIT_FLTS);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
				int cnt = 0;

				_daoImpl.PopulateIDbDataParameter(parameters[cnt++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FL_EXP_CCYY", fleetExpYear);

				_daoImpl.AddRange(dbCommand, parameters);

				rs = dbCommand.ExecuteReader();

				while (rs.Read())
				{
					// Only the four key fields are filled; every other FleetDto property keeps its
					// default.
					FleetDto fleetData = new FleetDto {
													 AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR"),
													 FleetNbr = _daoImpl.getShortValue(rs, "FL_NBR"),
													 FltExpYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY"),
													 FltExpMonth = _daoImpl.getShortValue(rs, "FL_EXP_MM"),
												};

					// A database null in either count column becomes 0. For example, a row with
					// POWER_UNIT 5 and a null TRAILOR yields (fleet, 5, 0).
					fleetDatas.Add(new Tuple<FleetDto, int, int>(fleetData, rs["POWER_UNIT"] == DBNull.Value ? 0 : Convert.ToInt32(rs["POWER_UNIT"]), rs["TRAILOR"] == DBNull.Value ? 0 : Convert.ToInt32(rs["TRAILOR"])));
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  FleetDaoSql.getPowerUnitFleetWithActiveVehicleCount() " + exp.Message, exp);
				throw new Exception("Exception @ FleetDaoSql.getPowerUnitFleetWithActiveVehicleCount() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
					conn.Close();
				if (rs != null)
					rs.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("Exit FleetDaoSql.getPowerUnitFleetWithActiveVehicleCount()");

			return fleetDatas;
		}

		/// <summary>
		/// This method is used for fetching the fleet for non renewed vehicles that has CV expiration greater than vehicle
		/// reg expiration
		/// </summary>
		public FleetDto[] fetchNonRenewedFleetVehiclesFleetForCVWBL()
		{
			logger.debug("entering FleetDaoSql.fetchNonRenewedFleetVehiclesFleetForCVWBL()");

			IDbConnection conn = null;
			IDbCommand dbCommand = null;
			IDataReader rs = null;
			List<FleetDto> FleetArray = new List<FleetDto>();

			try
			{
				conn = _daoImpl.getDatabaseConnection();
				// The query takes no parameters, so the command runs as created.
				dbCommand = _daoImpl.CreateIDbCommand(conn, FETCH_NON_RENEWED_FLEET_VEHICLES_FLEET_FOR_CVIEW);

				rs = dbCommand.ExecuteReader();

				while (rs.Read())
				{
					// The empty FleetDto is replaced at once by the rsToDto result, so only the
					// mapped object reaches the array.
					FleetDto Fleet = new FleetDto();
					Fleet = rsToDto(rs);
					FleetArray.Add(Fleet);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  FleetDaoSql.fetchNonRenewedFleetVehiclesFleetForCVWBL() " + exp.Message, exp);
				throw new Exception("Exception @ FleetDaoSql.fetchNonRenewedFleetVehiclesFleetForCVWBL() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
					conn.Close();
				if (rs != null)
					rs.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("Exit FleetDaoSql.fetchNonRenewedFleetVehiclesFleetForCVWBL()");

			return FleetArray.ToArray();
		}

		/// <summary>
		/// Searches the fleets of an account for a service provider; both are always bound. The
		/// fleet number and expiry year filters apply only when each is &gt; 0. Results are ordered
		/// by fleet number ascending, then by newest expiry first.
		/// </summary>
		public List<FleetDto> searchFleetAccSrvcPrvdrForExternal(int accountNbr, short flNo, short FltExpCcyy, int serviceProvider)
		{
			logger.debug("entering FleetDaoSql.searchFleetAccSrvcPrvdrForExternal()");

			IDbConnection dbConnection = null;
			IDbCommand dbCommand = null;
			IDataReader rs = null;

			Dictionary<string, object> LoggingDetails = new Dictionary<string, object>();
			LoggingDetails.Add("accountNbr", accountNbr);
			LoggingDetails.Add("serviceProvider", serviceProvider);
			List<FleetDto> Fleets = new List<FleetDto>();

			try
			{
				// count starts at 2 for the two required parameters. With flNo 3 and FltExpCcyy 0,
				// count is 3 and the slots are ACCOUNT_NBR_IN, SRVC_PRVDR_ID and FL_NBR.
				int count = 2;
				string sql = SQL_SEARCH_FLEET_ACC_SRVC_PRVDR_FOR_EXTERNAL ;

				if (flNo > 0)
				{
					// The fragment starts directly with AND, so it depends on the text before it
					// ending in whitespace. Each fragment ends with a space so the next one can
					// follow.
					sql += "AND FL_NBR=@FL_NBR ";
					count++;
				}

				if (FltExpCcyy > 0)
				{
					sql += "and FL_EXP_CCYY=@FL_EXP_CCYY ";
					count++;
				}
				// ORDER BY must be the last text appended, so any new optional filter belongs
				// above this line.
				sql += "  ORDER  BY FL_NBR ASC, FL_EXP_CCYY DESC, FL_EXP_MM DESC, FL_EXP_DAY DESC ";

				dbConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(dbConnection, sql);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, count);

				int cnt = 0;

				_daoImpl.PopulateIDbDataParameter(parameters[cnt++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[cnt++], "SRVC_PRVDR_ID", serviceProvider);

				// Slots are taken with cnt++ under the same conditions used to build the SQL, so
				// exactly count slots are filled in order.
				if (flNo > 0)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FL_NBR", flNo);
				}

				if (FltExpCcyy > 0)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[cnt++], "FL_EXP_CCYY", FltExpCcyy);
				}
				_daoImpl.AddRange(dbCommand, parameters);

				rs = dbCommand.ExecuteReader();
				while (rs.Read())
				{
					FleetDto Fleet = rsToDto(rs);
					Fleets.Add(Fleet);
				}
			}
			catch (Exception exp)
			{
				// The account and service provider are serialized into the fatal log entry so the
				// failing search can be identified.
				logger.fatal("Exception occured in FleetDaoSql.searchFleetAccSrvcPrvdrForExternal()-Data[" + SerializationUtil.GiveStringOfParas(LoggingDetails) + "] @ " + exp.Message, exp);
				throw new Exception("Exception @ FleetDaoSql.searchFleetAccSrvcPrvdrForExternal() @ " + exp.Message, exp);
			}
			finally
			{
				if (dbConnection != null)
					dbConnection.Close();

				if (rs != null)
					rs.Close();
				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("exiting FleetDaoSql.searchFleetAccSrvcPrvdrForExternal()");
			return Fleets;
		}

		/// <summary>
		/// Returns the RECORD column from the first row of SQL_FETCHED_GAS_VEHICLE_COUNT_FOR_FLEET
		/// for the given account, fleet number and expiry year.
		/// </summary>
		public int FetchedGasVehiclesForFleet(int accNo, short flNo, short fltYr)
		{
			logger.debug("Entering FleetDaoSql.FetchedGasVehiclesForFleet()");

			IDbConnection dbConnection = null;
			IDbCommand dbCommand = null;
			IDataReader rs = null;
			Dictionary<string, object> LoggingDetails = new Dictionary<string, object>();
			LoggingDetails.Add("accountNumber", accNo);
			LoggingDetails.Add("FleetNo", flNo);
			LoggingDetails.Add("FleetYear", fltYr);
			// count starts at 1 and is overwritten only when a row is read. An empty result
			// therefore returns 1, not 0.
			int count = 1;

			try
			{
				dbConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_FETCHED_GAS_VEHICLE_COUNT_FOR_FLEET);
				IDbDataParameter[] databaseParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 3);
				_daoImpl.PopulateIDbDataParameter(databaseParameters[0], "ACCOUNT_NBR", accNo);
				_daoImpl.PopulateIDbDataParameter(databaseParameters[1], "FL_NBR", flNo);
				_daoImpl.PopulateIDbDataParameter(databaseParameters[2], "FL_EXP_CCYY", fltYr);
				for (int i = 0; i < databaseParameters.Length; i++) { dbCommand.Parameters.Add(databaseParameters[i]); }
				rs = dbCommand.ExecuteReader();
				if (rs.Read())
				{
					count = _daoImpl.getIntValue(rs, "RECORD");
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  FleetDaoSql.FetchedGasVehiclesForFleet() -Data[" + SerializationUtil.GiveStringOfParas(LoggingDetails) + "] Exception @ " + exp.Message, exp);
				throw new Exception("Exception @ FleetDaoSql.FetchedGasVehiclesForFleet() @ " + exp.Message, exp);
			}
			finally
			{
				if (dbConnection != null)
					dbConnection.Close();

				if (rs != null)
					rs.Close();

				if (dbCommand != null)
					dbCommand.Dispose();
			}
			logger.debug("Exiting FleetDaoSql.FetchedGasVehiclesForFleet()");
			return count;
		}
	}
}
