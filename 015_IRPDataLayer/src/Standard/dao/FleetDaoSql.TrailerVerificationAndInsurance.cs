/*
 * Reads fleet, vehicle-verification notification and insurance-company data, and inserts
 * notification rows, through the _daoImpl helper, which supplies connections, commands, positional
 * parameter arrays and typed column readers. Most methods follow one sequence: open a connection,
 * build a command from a SQL constant or an assembled string, create a parameter array of a set
 * size, fill each slot by index, attach the array with AddRange, execute, map rows into DTOs, then
 * release the reader, command and connection in finally. Notification parameters are bound by
 * setNotificationStatement and notification rows are read back by rsNotiToDto, while fleet rows
 * are mapped by rsToDto or rsFToDto. Failures are logged as fatal and rethrown wrapped in
 * Exception or DaoException, depending on the method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;

using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;


namespace IRPDataLayer.Standard.Dao
{
	///	<summary>
	///	This class (DAO)implements all the functions in the interface related to Fleet ,
	///	dealing with DB operations.
	///	</summary>
	public partial class FleetDaoSql : BasicDao, FleetDao
	{
		#region Functions
		/// <summary>
		/// Returns every row of GET_PWR_UNIT_FLTS_FOR_AUDIT_STARTIFICATION for the account, as
		/// FleetDto objects that hold only the account number, fleet number and expiry year and
		/// month; an account with no matching rows gives an empty list, not null.
		/// </summary>
		public List<FleetDto> getPowerUnitFleetWithActiveVehiclefORaUDIT(int accountNbr)
		{
			logger.debug("entering FleetDaoSql.getPowerUnitFleetWithActiveVehiclefORaUDIT()");
			List<FleetDto> fleetList = new List<FleetDto>();
			IDbConnection conn = null;
			IDbCommand pStmt = null;
			IDataReader rs = null;
			Dictionary<string, object> paramKVMap = new Dictionary<string, object>();
			paramKVMap.Add("accountNbr", accountNbr);
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				pStmt = _daoImpl.CreateIDbCommand(conn, GET_PWR_UNIT_FLTS_FOR_AUDIT_STARTIFICATION);
				var pQuery = _daoImpl.CreateIDbDataParameter(pStmt, 1);
				// The single parameter is named ACCOUNT_NBR_IN, so the SQL constant must use that
				// name rather than ACCOUNT_NBR as the other queries do.
				_daoImpl.PopulateIDbDataParameter(pQuery[0], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.AddRange(pStmt, pQuery);
				rs = pStmt.ExecuteReader();
				while (rs.Read())
				{
					// Only these four columns are copied, so any other FleetDto property stays at
					// its default for callers of this method.
					FleetDto fleetDto = new FleetDto()
					{
						AccountNbr = _daoImpl.getIntValue(rs,"ACCOUNT_NBR"),
						FleetNbr = _daoImpl.getShortValue(rs, "FL_NBR"),
						FltExpYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY"),
						FltExpMonth = _daoImpl.getShortValue(rs, "FL_EXP_MM"),
					};
					fleetList.Add(fleetDto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  FleetDaoSql.getPowerUnitFleetWithActiveVehiclefORaUDIT() " + exp.Message, exp);
				// Any failure, database or mapping, is rethrown as a plain Exception that keeps
				// the original as its inner exception.
				throw new Exception("Exception @ FleetDaoSql.getPowerUnitFleetWithActiveVehiclefORaUDIT() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (rs != null) rs.Close();
				if (pStmt != null) pStmt.Dispose();
			}
			logger.debug("Exit FleetDaoSql.getPowerUnitFleetWithActiveVehiclefORaUDIT()");
			return fleetList;
		}

		/// <summary>
		/// checks if more than one fleet is not active
		/// any one with a status indicator other than 'A' or 'S'
		/// Added 'S' for SPIN
		/// </summary>
		/// <param name="accountNo"></param>
		/// <returns></returns>
		public int getFleetNotActiveCount(int accountNo,int fleetExpYear)
		{
			logger.debug("Entering FleetDaoSql.getFleetNotActiveCount()");

			List<FleetVehicleDto> fleetDtoList = new List<FleetVehicleDto>();

			IDbConnection conn = null;
			IDbCommand pStmt = null;
			int nonActiveFleetCount = 0;
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				pStmt = _daoImpl.CreateIDbCommand(conn, GET_FLEET_NOT_ACTIVE_COUNT);
				var pQuery = _daoImpl.CreateIDbDataParameter(pStmt, 2);
				_daoImpl.PopulateIDbDataParameter(pQuery[0], "ACCOUNT_NBR", accountNo);
				_daoImpl.PopulateIDbDataParameter(pQuery[1], "FL_EXP_CCYY", fleetExpYear);
				_daoImpl.AddRange(pStmt, pQuery);
				// The direct (int) cast unboxes the scalar, so it works only when the query
				// returns an Int32; a NULL, DBNull or wider numeric result throws, and that is
				// caught below and rethrown as DaoException.
				nonActiveFleetCount = (int)pStmt.ExecuteScalar();
			}
			catch (DbException exp)
			{
				logger.fatal("Exception occured in FleetDaoSql.getFleetNotActiveCount()", exp);
				throw new DaoException("SQLException : FleetDaoSql.getFleetNotActiveCount() : " + exp.Message, exp);
			}
			catch (Exception exp)
			{
				logger.fatal("Exception occured in FleetDaoSql.getFleetNotActiveCount()", exp);
				throw new DaoException("Exception : FleetDaoSql.getFleetNotActiveCount() : " + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (pStmt != null) pStmt.Dispose();
			}
			logger.debug("Exiting FleetDaoSql.getFleetNotActiveCount()");
			return nonActiveFleetCount;
		}

		/// <summary>
		/// gets a list of fleet for this account and year that are not in a renewed status ('A')
		/// </summary>
		/// <returns></returns>
		public List<FleetDto> getNonRenewedFleets(int AccountNo, short flExpYear, short flExpMonth, int FleetNbr)
		{
			logger.debug("Entering FleetDaoSql.getNonRenewedFleets()");
			IDbConnection conn = null;
			IDbCommand pStmt = null;
			IDataReader rs = null;
			List<FleetDto> fleetDtoList = new List<FleetDto>();
			string stmt = GET_NON_RENEWED_FLEETS;
			// Starts at the three always-bound parameters; it must stay in step with the optional
			// FL_NBR condition so the array created below has exactly one slot per placeholder.
			int paramCount = 3;
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				short ListPYear = StringUtil.ConvertToShort(StringUtil.numberToString(flExpYear - 1));
				// Example: FleetNbr 5 appends the FL_NBR condition and raises paramCount to 4, so
				// slot 3 is filled below; FleetNbr -1 leaves three parameters and no fleet
				// condition.
				if (FleetNbr != -1)
				{
					stmt = ConcateSqlQueryUtil.concateSqlQuery(stmt, " FL_NBR = @FL_NBR ");
					paramCount++;
				}

				// ORDER BY is appended after the optional condition so it stays at the end of the
				// statement; putting it earlier would leave the FL_NBR condition after the ORDER
				// BY clause.
				stmt += " ORDER BY FL_EXP_CCYY,FL_EXP_MM,ACCOUNT_NBR,FL_NBR";
				pStmt = _daoImpl.CreateIDbCommand(conn, stmt);
				var pQuery = _daoImpl.CreateIDbDataParameter(pStmt, paramCount);
				_daoImpl.PopulateIDbDataParameter(pQuery[0], "FL_EXP_CCYY", flExpYear);
				_daoImpl.PopulateIDbDataParameter(pQuery[1], "FL_EXP_MM", flExpMonth);
				_daoImpl.PopulateIDbDataParameter(pQuery[2], "ACCOUNT_NBR", AccountNo);
				// Same test as above, so slot 3 exists exactly when the FL_NBR placeholder was
				// added to the SQL.
				if (FleetNbr != -1)
				{
					_daoImpl.PopulateIDbDataParameter(pQuery[3], "FL_NBR", FleetNbr);
				}
				_daoImpl.AddRange(pStmt, pQuery);
				rs = pStmt.ExecuteReader();

				while (rs.Read())
				{
					// Each row is mapped by rsToDto, so the FleetDto fields filled here are
					// whatever that mapper reads.
					fleetDtoList.Add(rsToDto(rs));
				}
			}
			catch (DbException exp)
			{
				logger.fatal("Exception in  FleetDaoSql.getNonRenewedFleets() " + exp.Message, exp);
				throw new DaoException("DbException @ FleetDaoSql.getNonRenewedFleets() @ " + exp.Message, exp);
			}
			catch (Exception exp)
			{
				logger.fatal("Exception occured in FleetDaoSql.getNonRenewedFleets()" + exp.Message, exp);
				throw new DaoException("DbException @ FleetDaoSql.getNonRenewedFleets() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (rs != null) rs.Close();
				if (pStmt != null) pStmt.Dispose();
			}
			logger.debug("exiting FleetDaoSql.getNonRenewedFleets()");
			return fleetDtoList;
		}

		/// <summary>
		/// From the CD_FLEET, gets a list of Active fleets which are permanent for input year and month.
		/// </summary>
		/// <returns>Array of MCSNotificationDto</returns>
		public MCSNotificationDto[] getActivePermanentTrailerFleetsForVerification(short Year, short Month, short VarifcationYear)
		{
			logger.debug("Entering at FleetDaoSql.getActiveFleetsForRenewalNotice()");
			IDbConnection conn = null;
			IDbCommand pStmt = null;

			IDataReader rs = null;
			ArrayList fleetDtoList = new ArrayList();
			MCSNotificationDto fltDto = null;
			int paramCount = 3;

			// This map is used only to write the input values into the fatal log entry if the
			// query fails.
			Dictionary<string, object> paramKVMap = new Dictionary<string, object>();
			paramKVMap.Add("fleetYear", Year);
			paramKVMap.Add("fleetMonth", Month);
			paramKVMap.Add("VarifcationYear", VarifcationYear);

			try
			{
				string stmt = GET_ACTIVE_PERMANENT_TRAILER_FLEETS_FOR_VERIFICATION;
				conn = _daoImpl.getDatabaseConnection();
				pStmt = _daoImpl.CreateIDbCommand(conn, stmt);
				var pQuery = _daoImpl.CreateIDbDataParameter(pStmt, paramCount);
				int paramIndex = 0;
				// paramIndex++ fills the slots in call order, so these three calls must stay in
				// the same order as the array positions they are meant to occupy.
				_daoImpl.PopulateIDbDataParameter(pQuery[paramIndex++], "fleetYear", Year);
				_daoImpl.PopulateIDbDataParameter(pQuery[paramIndex++], "fleetMonth", Month);
				_daoImpl.PopulateIDbDataParameter(pQuery[paramIndex++], "VarifcationYear", VarifcationYear);
				_daoImpl.AddRange(pStmt, pQuery);

				rs = pStmt.ExecuteReader();
				while (rs.Read())
				{
					fltDto = rsFToDto(rs);
					fleetDtoList.Add(fltDto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception occured in FleetDaoSql.getActivePermanentTrailerFleetsForVerification()-Data[" + SerializationUtil.GiveStringOfParas(paramKVMap) + "] @ " + exp.Message, exp);
				throw new Exception("Exception @ FleetDaoSql.getActivePermanentTrailerFleetsForVerification() @ " + exp.Message, exp);
			}
			finally
			{
				if (rs != null) rs.Close();
				if (pStmt != null) pStmt.Dispose();
				if (conn != null) conn.Close();
			}
			logger.debug("Exiting from FleetDaoSql.getActivePermanentTrailerFleetsForVerification()");
			// ToArray with a type copies the ArrayList into a typed array; it throws if any
			// element is not an MCSNotificationDto.
			return (MCSNotificationDto[])fleetDtoList.ToArray(typeof(MCSNotificationDto));
		}

		/// <summary>
		/// To get the maximum Verification NotificationID number for MCS Notifications.
		/// </summary>
		/// <returns> maximum Verification NotificationID number for MCS Notifications.</returns>
		public int GetVerificationNotificationID()
		{
			logger.debug("Entering in EntClientDaoSql.GetVerificationNotificationID()");
			int maxCAN = 0;
			IDbConnection conn = conn = null;
			IDbCommand pStmt = null;
			try
			{
				string query = GetMaxCanString;
				conn = _daoImpl.getDatabaseConnection();
				pStmt = _daoImpl.CreateIDbCommand(conn, query);
				object scalar = pStmt.ExecuteScalar();
				// Convert.ToInt32 accepts any numeric scalar type and turns a null reference into
				// 0; for example, a MAX over an empty table comes back as DBNull and gives 0,
				// while a decimal 42 gives 42.
				maxCAN = (scalar == DBNull.Value) ? 0 : Convert.ToInt32(scalar);
			}
			catch (Exception exp)
			{
				logger.fatal("Excepton in EntClientDaoSql.GetVerificationNotificationID()-" + exp.Message, exp);
				throw new System.Exception("Exception in EntClientDaoSql.GetVerificationNotificationID()-" + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
			}
			logger.debug("Exiting from EntClientDaoSql.GetVerificationNotificationID()");
			return maxCAN;
		}

		/// <summary>
		/// Method to set values in notification DTO
		/// </summary>
		/// <param name="methodName"></param>
		/// <param name="pStmt"></param>
		/// <param name="notificationDto"></param>
		private void setNotificationStatement(string methodName, IDbCommand pStmt, MCSNotificationDto notificationDto)
		{
			if (methodName != null)
			{
			}
			else
			{
				// The array size of 15 matches the fifteen Populate calls below; adding or
				// removing a column means changing this number, or an index will overflow or a
				// slot will stay unset.
				var pQuery = _daoImpl.CreateIDbDataParameter(pStmt, 15);
				int paramCount = 0;

				// NOTIFICATION_ID,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "NOTIFICATION_ID", notificationDto.getNofiticationID());
				// NOTIFICATION_TYPE,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "NOTIFICATION_TYPE", notificationDto.FltStatus);
				// NOTIFICATION_DATE,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "NOTIFICATION_DATE", System.DateTime.Now);

				// ACCOUNT_NBR,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "ACCOUNT_NBR", notificationDto.getAccountNbr());
				// FL_NBR,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "FL_NBR", notificationDto.getFleetNbr());
				// FL_EXP_CCYY,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "FL_EXP_CCYY", notificationDto.getFltExpYear());
				// FL_EXP_MM,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "FL_EXP_MM", notificationDto.getFltExpMonth());
				// SUP_NBR,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "SUP_NBR", notificationDto.getSuppNumber());
				// VEH_ID,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "VEH_ID", notificationDto.getVehNbr());
				// VIN_ID,	
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "VIN_ID", notificationDto.getVINNbr());
				// CREATE_TS,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "CREATE_TS", System.DateTime.Now);

				// CREATE_USERID,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "CREATE_USERID", notificationDto.getCreatedUserID());
				// WORKSTATION_ID,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "WORKSTATION_ID", notificationDto.WorkstationId);
				// SUP_EMP_ID,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "SUPPORT_USERID", notificationDto.SupportUserID);
				// OFFICE_ID,
				_daoImpl.PopulateIDbDataParameter(pQuery[paramCount++], "OFFICE_ID", notificationDto.OfficeId);

				_daoImpl.AddRange(pStmt, pQuery);
			}
		}

		/// <summary>
		/// converts recordset to dto
		/// </summary>
		/// <param name="rs">recordset</param>
		/// <returns></returns>
		private MCSNotificationDto rsNotiToDto(IDataReader rs)
		{
			logger.debug("entering FleetDaoOracle.rsToDto()");
			MCSNotificationDto notificationDto = null;
			if (rs != null)
			{
				notificationDto = new MCSNotificationDto();
				int notificationID = _daoImpl.getIntValue(rs, "NOTIFICATION_ID");
				notificationDto.setNofiticationID(notificationID);

				string notificationType = _daoImpl.getStringValue(rs, "NOTIFICATION_TYPE");
				notificationDto.setNotificationType(notificationType);

				DateTime notificationDate = _daoImpl.getDateTimeValue(rs, "NOTIFICATION_DATE");
				notificationDto.setNofiticationDate(notificationDate);

				int accountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
				notificationDto.setAccountNbr(accountNbr);

				short flNbr = _daoImpl.getShortValue(rs, "FL_NBR");
				notificationDto.setFleetNbr(flNbr);

				short flExpCCYY = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
				notificationDto.setFltExpYear(flExpCCYY);

				short flExpMM = _daoImpl.getShortValue(rs, "FL_EXP_MM");
				notificationDto.setFltExpMonth(flExpMM);

				short supNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
				notificationDto.setSuppNumber(supNbr);

				int vehNbr = _daoImpl.getIntValue(rs, "VEH_ID");
				notificationDto.setVehNbr(vehNbr);

				string vinId = _daoImpl.getStringValue(rs, "VIN_ID");
				notificationDto.setVINNbr(vinId);
			}
			logger.debug("exiting FleetDaoOracle.rsToDto()");
			return notificationDto;
		}

		/// <summary>
		/// Inserts a MCS Notification Details into database.
		/// </summary>
		public void insertMCSNotificationDetails(MCSNotificationDto notificationDto)
		{
			logger.debug("Entering FleetDaoSql.insertFleetDtoIntoRenewalEmissionTest()");
			IDbConnection conn = null;
			IDbCommand pStmt = null;
			IDataReader rs = null;

			try
			{
				conn = _daoImpl.getDatabaseConnection();
				pStmt = _daoImpl.CreateIDbCommand(conn, INSERT_MCS_NOTIFICATION_DETAILS);
				// Parameters are bound after the command is created and before it runs, because
				// setNotificationStatement attaches them to this command object.
				setNotificationStatement(null, pStmt, notificationDto);
				pStmt.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				// On failure the DTO's contents, as produced by SerializationUtil.InvokeMethods,
				// are written to the log together with the error.
				logger.fatal("Exception in  FleetDaoSql.insertFleetDtoIntoRenewalEmissionTest()-Data[" + SerializationUtil.InvokeMethods(notificationDto) + "] Exception @ " + exp.Message, exp);
				throw new Exception("Exception @ FleetDaoSql.insertFleetDtoIntoRenewalEmissionTest() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (rs != null) rs.Close();
				if (pStmt != null) pStmt.Dispose();
			}
			logger.debug("Exiting FleetDaoSql.insertFleetDtoIntoRenewalEmissionTest()");
		}
		#endregion Functions
		/// <summary>
		/// From the MCSNotification Table, get the Renewal Notification Dto, based on input days as NotificationDate.
		/// </summary>
		/// <param name="Days">To get List Of UnVerified Permanent Vehicle.</param>
		/// <returns> MCSNotificationDto[] Dto.</returns>
		public MCSNotificationDto[] getListOfUnVerifiedPermanentVehicle(int Days)
		{
			logger.debug("Entering at FleetDaoSql.getListOfUnVerifiedPermanentVehicle()");
			IDbConnection conn = null;
			IDbCommand pStmt = null;
			IDataReader rs = null;
			ArrayList fleetDtoList = new ArrayList();
			MCSNotificationDto notificationDto = null;
			int paramCount = 1;

			Dictionary<string, object> paramKVMap = new Dictionary<string, object>();
			paramKVMap.Add("Days", Days);

			try
			{
				string stmt = GET_LIST_OF_UNVERIFIED_VEHICLE;
				conn = _daoImpl.getDatabaseConnection();
				pStmt = _daoImpl.CreateIDbCommand(conn, stmt);
				var pQuery = _daoImpl.CreateIDbDataParameter(pStmt, paramCount);
				int paramIndex = 0;
				_daoImpl.PopulateIDbDataParameter(pQuery[paramIndex++], "Days", Days);
				_daoImpl.AddRange(pStmt, pQuery);

				rs = pStmt.ExecuteReader();
				while (rs.Read())
				{
					// Every row is added, so the array holds one entry per returned notification,
					// in the order the query returns them.
					notificationDto = rsNotiToDto(rs);
					fleetDtoList.Add(notificationDto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception occured in FleetDaoSql.getListOfUnVerifiedPermanentVehicle()-Data[" + SerializationUtil.GiveStringOfParas(paramKVMap) + "] @ " + exp.Message, exp);
				throw new Exception("Exception @ FleetDaoSql.getListOfUnVerifiedPermanentVehicle() @ " + exp.Message, exp);
			}
			finally
			{
				if (rs != null) rs.Close();
				if (pStmt != null) pStmt.Dispose();
				if (conn != null) conn.Close();
			}
			logger.debug("Exiting from FleetDaoSql.getListOfUnVerifiedPermanentVehicle()");
			return (MCSNotificationDto[])fleetDtoList.ToArray(typeof(MCSNotificationDto));
		}

		/// <summary>
		/// Gets the fleet for the account and fleet type that has an active status
		/// </summary>
		/// <param name="accountNumber">Account Number</param>
		/// <param name="flType">Fleet Carrier Type</param>
		/// <param name="ApplicationType">Fleet Type</param>
		/// <returns>List of FleetDto</returns>
		public List<FleetDto> GetActiveFleetForExternalUser(int accountNumber, string flType, string ApplicationType)
		{
			IDbConnection conn = null;
			IDbCommand pStmt = null;
			IDataReader rs = null;
			List<FleetDto> fldDtoList = new List<FleetDto>();

			logger.debug("Entering FleetDaoSql.GetActiveFleetForExternalUser()");
			try
			{
				string sqlQry = GET_ACTIVE_FLEET_FOR_EXTERNAL_USER;
				int paramCount = 1;

				if (StringUtil.equalsIgnoreCase(ApplicationType, "C"))
				{
					// The status 'A' is written into the SQL text, so only active fleets are
					// returned, whichever branch is taken.
					sqlQry += " AND CMV_FL_TYPE = @CMV_FL_TYPE and FL_CARRIER_TYPE_IND = @FL_CARRIER_TYPE_IND and FL_STATUS_IND = 'A'";
					paramCount = 3;
				}
				else
				{
					sqlQry += " AND CMV_FL_TYPE = @CMV_FL_TYPE and FL_STATUS_IND = 'A'";
					paramCount = 2;
				}

				conn = _daoImpl.getDatabaseConnection();
				pStmt = _daoImpl.CreateIDbCommand(conn, sqlQry);
				var pQuery = _daoImpl.CreateIDbDataParameter(pStmt, paramCount);
				int paramIndex = 0;
				_daoImpl.PopulateIDbDataParameter(pQuery[paramIndex++], "ACCOUNT_NBR", accountNumber);
				_daoImpl.PopulateIDbDataParameter(pQuery[paramIndex++], "CMV_FL_TYPE", ApplicationType);
				// This test repeats the one above, so the third slot is filled exactly when the
				// SQL holds the FL_CARRIER_TYPE_IND placeholder and paramCount is 3.
				if (StringUtil.equalsIgnoreCase(ApplicationType, "C"))
					_daoImpl.PopulateIDbDataParameter(pQuery[paramIndex++], "FL_CARRIER_TYPE_IND", flType);
				_daoImpl.AddRange(pStmt, pQuery);
				rs = pStmt.ExecuteReader();

				// Only the first row is read, so the list holds at most one fleet even when
				// several match.
				if (rs.Read())
				{
					fldDtoList.Add(rsToDto(rs));
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception occured in FleetDaoSql.GetActiveFleetForExternalUser()" + exp.Message, exp);
				throw new Exception("Exception in FleetDaoSql.GetActiveFleetForExternalUser()@" + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (rs != null) rs.Close();
				if (pStmt != null) pStmt.Dispose();
			}
			logger.debug("Exiting FleetDaoSql.GetActiveFleetForExternalUser()");
			return fldDtoList;
		}

		/// <summary>
		/// From the MCSNotification Table, get the Renewal Notification Dto, based on accountNo,flNbr,vinId as input.
		/// </summary>
		/// <param name="ACCOUNT_NBR">Account Number</param>
		/// <param name="FL_NBR">Fleet Number</param>
		/// <param name="VIN_ID">Vehicle Identification Number</param>
		/// <returns> MCSNotificationDto Dto.</returns>
		public MCSNotificationDto getUnVerifiedPermanentVehicle(int ACCOUNT_NBR, short FL_NBR, string VIN_ID)
		{
			logger.debug("Entering at FleetDaoSql.getListOfUnVerifiedPermanentVehicle()");
			IDbConnection conn = null;
			IDbCommand pStmt = null;
			IDataReader rs = null;
			ArrayList fleetDtoList = new ArrayList();
			MCSNotificationDto notificationDto = null;
			// The day threshold comes from settings rather than from the caller, and it is the
			// fourth parameter of GET_UNVERIFIED_PERNANENT_VEHICLE.
			int Days = UtilSettings.PermanentVehicleNotificaitonLetterReturned;
			int paramCount = 4;

			Dictionary<string, object> paramKVMap = new Dictionary<string, object>();
			paramKVMap.Add("ACCOUNT_NBR", ACCOUNT_NBR);
			paramKVMap.Add("FL_NBR", FL_NBR);
			paramKVMap.Add("VIN_ID", VIN_ID);
			paramKVMap.Add("DAYS", Days);

			try
			{
				string stmt = GET_LIST_OF_UNVERIFIED_VEHICLE;
				conn = _daoImpl.getDatabaseConnection();
				pStmt = _daoImpl.CreateIDbCommand(conn, GET_UNVERIFIED_PERNANENT_VEHICLE);
				var pQuery = _daoImpl.CreateIDbDataParameter(pStmt, paramCount);
				int paramIndex = 0;
				_daoImpl.PopulateIDbDataParameter(pQuery[paramIndex++], "ACCOUNT_NBR", ACCOUNT_NBR);
				_daoImpl.PopulateIDbDataParameter(pQuery[paramIndex++], "FL_NBR", FL_NBR);
				_daoImpl.PopulateIDbDataParameter(pQuery[paramIndex++], "VIN_ID", VIN_ID);
				_daoImpl.PopulateIDbDataParameter(pQuery[paramIndex++], "DAYS", Days);
				_daoImpl.AddRange(pStmt, pQuery);

				rs = pStmt.ExecuteReader();
				// Each row overwrites notificationDto, so when several rows match, the last one
				// the reader returns is the result.
				while (rs.Read())
				{
					notificationDto = rsNotiToDto(rs);

				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception occured in FleetDaoSql.getListOfUnVerifiedPermanentVehicle()-Data[" + SerializationUtil.GiveStringOfParas(paramKVMap) + "] @ " + exp.Message, exp);
				throw new Exception("Exception @ FleetDaoSql.getListOfUnVerifiedPermanentVehicle() @ " + exp.Message, exp);
			}
			finally
			{
				if (rs != null) rs.Close();
				if (pStmt != null) pStmt.Dispose();
				if (conn != null) conn.Close();
			}
			logger.debug("Exiting from FleetDaoSql.getListOfUnVerifiedPermanentVehicle()");
			return notificationDto;
		}

		public InsuranceProviderDto getInsuranceProviderByCompanyName(string insuranceCompanyName)
		{
			logger.debug("entering FleetDaoSql.getInsuranceProviderByCompanyName()");
			InsuranceProviderDto insuranceProviderDto = null;
			DbConnection conn = null;
			DbCommand pStmt = null;
			DbDataReader rs = null;
			Dictionary<string, object> paramKVMap = new Dictionary<string, object>();
			paramKVMap.Add("insuranceCompanyName", insuranceCompanyName);

			try
			{
				bool isNameMatched = false;
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  FleetDaoSql.getInsuranceProviderByCompanyName() -Data[" + SerializationUtil.GiveStringOfParas(paramKVMap) + "] Exception @ " + exp.Message, exp);
				throw new Exception("Exception @ FleetDaoSql.getInsuranceProviderByCompanyName() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (rs != null) rs.Close();
				if (pStmt != null) pStmt.Dispose();
			}
			logger.debug("exiting FleetDaoSql.getInsuranceProviderByCompanyName()");
			return insuranceProviderDto;
		}
		/// <summary>
		/// Returns up to count company names from CD_INSURANCE whose upper-cased name starts with
		/// insuranceCompanyName, sorted by name and trimmed.
		/// </summary>
		public List<string> getInsuranceCompanyName(string insuranceCompanyName, int count)
		{
			logger.debug("entering FleetDaoSql.getInsuranceCompanyName()");
			IDbConnection conn = null;
			IDbCommand pStmt = null;
			IDataReader rs = null;
			Dictionary<string, object> paramKVMap = new Dictionary<string, object>();
			paramKVMap.Add("insuranceCompanyName", insuranceCompanyName);
			List<string> insuranceCompanyNameList = new List<string>();

			try
			{
				// count is an int joined into the TOP clause, while the name is sent as a bound
				// parameter; for example, count 5 with the name ACME gives "select top 5 ..." and
				// a LIKE value of ACME%.
				string sql = @"select top " + count + " result.COMPANY_NAME from (select COMPANY_NAME from " + SCHEMA_CD + ".CD_INSURANCE where UPPER(COMPANY_NAME) like @insuranceCompanyName ) result  order by COMPANY_NAME";
				conn = _daoImpl.getDatabaseConnection();
				pStmt = _daoImpl.CreateIDbCommand(conn, sql);
				var pQuery = _daoImpl.CreateIDbDataParameter(pStmt, 1);
				// The trailing % turns the LIKE into a prefix match; the input is not upper-cased
				// here while the column is, and any % or _ in the input also acts as a wildcard.
				_daoImpl.PopulateIDbDataParameter(pQuery[0], "insuranceCompanyName", insuranceCompanyName + "%");

				_daoImpl.AddRange(pStmt, pQuery);
				rs = pStmt.ExecuteReader();
				while (rs.Read())
				{
					// Trim removes padding around the stored names, so the values may differ from
					// the raw column values by surrounding spaces.
					insuranceCompanyNameList.Add(_daoImpl.getStringValue(rs, "COMPANY_NAME").Trim());
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  FleetDaoSql.getInsuranceCompanyName() -Data[" + SerializationUtil.GiveStringOfParas(paramKVMap) + "] Exception @ " + exp.Message, exp);
				throw new Exception("Exception @ FleetDaoSql.getInsuranceCompanyName() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (rs != null) rs.Close();
				if (pStmt != null) pStmt.Dispose();
			}
			logger.debug("exiting FleetDaoSql.getInsuranceCompanyName()");
			return insuranceCompanyNameList;
		}

		/// <summary>
		/// Gets all fleets for a particular Year with status A,I, and P
		/// </summary>
		/// <returns>List of FleetDto</returns>
		public List<FleetDto> getFleetsForMaxRegYear(int CVOR)
		{
			logger.debug("entering FleetDaoSql.getFleetsForMaxRegYear()");
			IDbConnection conn = null;
			IDbCommand pStmt = null;
			IDataReader rs = null;
			Dictionary<string, object> paramKVMap = new Dictionary<string, object>();
			paramKVMap.Add("CVOR", CVOR);
			List<FleetDto> fleetDtoList = new List<FleetDto>();

			try
			{
				conn = _daoImpl.getDatabaseConnection();
				pStmt = _daoImpl.CreateIDbCommand(conn, FL_LIST_BY_CVOR);
				var pQuery = _daoImpl.CreateIDbDataParameter(pStmt, 1);
				int paramIndex = 0;
				_daoImpl.PopulateIDbDataParameter(pQuery[paramIndex++], "FL_CVOR", CVOR);
				_daoImpl.AddRange(pStmt, pQuery);

				rs = pStmt.ExecuteReader();

				while (rs.Read())
				{
					FleetDto fltDto = rsToDto(rs);
					fleetDtoList.Add(fltDto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception occured in FleetDaoSql.getFleetsForMaxRegYear()-Data[" + SerializationUtil.GiveStringOfParas(paramKVMap) + "] @ " + exp.Message, exp);
				// All failures, including those not coming from the database, are rethrown as
				// DaoException, with the input number recorded in the log entry.
				throw new DaoException("DbException @ FleetDaoSql.getFleetsForMaxRegYear() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (rs != null) rs.Close();
				if (pStmt != null) pStmt.Dispose();
			}
			logger.debug("exiting FleetDaoSql.getFleetsForMaxRegYear()");
			return fleetDtoList;
		}
	}
}
