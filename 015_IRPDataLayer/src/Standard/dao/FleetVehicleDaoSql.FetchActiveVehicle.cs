/*
 * Reads active fleet vehicle rows for an account into FleetVehicleDto objects, with one method per
 * query shape: a whole fleet, a fleet filtered by registration status, a given set of vehicle ids,
 * renewal lists, a fleet-to-fleet move, and a single vehicle or unit lookup. Every method follows
 * the same sequence: it records its inputs in a dictionary for logging, opens a connection through
 * _daoImpl, builds the command and its parameter array, runs a reader, and copies columns into
 * DTOs. Three methods append an IN-style list to their base SQL text before the command is
 * created; JoinVehicleIdList builds that list for the vehicle-id query. Any failure is logged with
 * the recorded inputs and rethrown wrapped in a plain Exception, and the finally block releases
 * the connection, reader and command on every path.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;



namespace IRPDataLayer.Standard.Dao
{
	public partial class FleetVehicleDaoSql : BasicDao,FleetVehicleDao
	{
		////
		// fetches all active Vehicles of a given Fleet
		////
		public FleetVehicleDto[] fetchActiveVehicle(int accountNo,short fleetNo,
			short fleetExpYear,short fleetExpMonth,short supNo)  

		{
			// Returns every row of the SQL_FETCH_ACTIVE_VEH1 query for the fleet identified by
			// account, fleet number, expiry year and month, and supplement number; an empty array,
			// not null, comes back when no rows match.
			logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicle()");
			// These locals start as null so the finally block can tell which of them were actually
			// created before a failure.
			IDbConnection connection=null;
			IDbCommand spCommand = null;
      
			IDataReader reader = null;
            
			// Rows go into an untyped ArrayList and become a typed array only at the return.
			ArrayList arrList=new ArrayList();

			// The inputs are recorded before the try so the catch block can include them in the
			// fatal log entry whatever step fails.
			Dictionary<string, object> inpData = new Dictionary<string, object>();
			inpData.Add("accountNo", accountNo);
			inpData.Add("fleetNo", fleetNo);
			inpData.Add("fleetExpYear", fleetExpYear);
			inpData.Add("fleetExpMonth", fleetExpMonth);
			inpData.Add("supNo", supNo);
           
			try
			{
				connection=_daoImpl.getDatabaseConnection();

				spCommand = _daoImpl.CreateIDbCommand(connection,SQL_FETCH_ACTIVE_VEH1);
				
				// Five parameter slots, one per input; the count must match the number of
				// PopulateIDbDataParameter calls below, or an index runs past the array.
				IDbDataParameter[] spParameters = _daoImpl.CreateIDbDataParameter(spCommand, 0x5);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x2], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x3], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x4], "SUP_NBR_IN", supNo);

				// The parameters are attached only after all five are filled, so the command never
				// runs with a partly bound set.
				_daoImpl.AddRange(spCommand, spParameters);

				reader = spCommand.ExecuteReader();

				// Each row becomes a new DTO, so no values carry over between rows.
				while(reader.Read())
				{
            
					FleetVehicleDto fleetVehicalDto=new FleetVehicleDto();

					int acct_no = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
					fleetVehicalDto.setAccountNo(acct_no);
					short fl_nbr = _daoImpl.getShortValue(reader, "FL_NBR");
					fleetVehicalDto.setFltNbr(fl_nbr);
					short fl_yr = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
					fleetVehicalDto.setFltExpCcYy(fl_yr);
					short fl_mm = _daoImpl.getShortValue(reader, "FL_EXP_MM");
					fleetVehicalDto.setFltExpMm(fl_mm);
					int veh_id = _daoImpl.getIntValue(reader, "VEH_ID");
					fleetVehicalDto.setVehId(veh_id);
					string veh_sts = _daoImpl.getStringValue(reader, "VEH_STATUS_IND");
					fleetVehicalDto.setVehStsInd(veh_sts);
                    
					// The two timestamp columns and the user id record the row's service and
					// last-update details and are copied as they are read.
					DateTime veh_srvc_ts = _daoImpl.getDateTimeValue(reader, "VEH_SRVC_TS");
					fleetVehicalDto.setVehSrvcTs(veh_srvc_ts);
					DateTime last_upd_ts = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
					fleetVehicalDto.setLastUpdTs(last_upd_ts);
					string last_upd_userid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
					fleetVehicalDto.setLastUpdUserId(last_upd_userid);
					int seq_nbr = _daoImpl.getIntValue(reader, "SEQ_NBR");
					fleetVehicalDto.setSeqNo(seq_nbr);
					int reg_id = _daoImpl.getIntValue(reader, "REG_ID");
					fleetVehicalDto.setRegId(reg_id);
                    // WORKSTATION_ID is read here and in fetchActiveVehicleDupPlate, but not in
                    // the status-filtered overload.
                    fleetVehicalDto.WorkStationId = _daoImpl.getStringValue(reader, "WORKSTATION_ID");

					arrList.Add(fleetVehicalDto);
				}
			}
			catch(Exception se)
			{
				// The inputs are serialized into the log message so a failed call can be matched
				// to its arguments.
				logger.fatal("Exception occured in FleetVehicleDaoSql.fetchActiveVehicle() -Data["+SerializationUtil.GiveStringOfParas(inpData)+"]@ "+se.Message,se);  // Defect: 5284... Adding Input Parameter data prior Exception being thrown...
				// The original exception is kept as the inner exception, so callers see this
				// method's name in the message and can still reach the first cause.
				throw new System.Exception("Exception @ FleetVehicleDaoSql.fetchActiveVehicle() @ "+se.Message, se);
			}
			finally
			{
				// Each resource is checked for null because the exception may have been thrown
				// before it was assigned.
				if(connection != null)
					connection.Close();

				if(reader != null)
					reader.Close();

				if(spCommand!=null)
					spCommand.Dispose();

			}
			logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehicle()");
			// ToArray with the element type produces a FleetVehicleDto[] directly, so the cast
			// cannot fail on the contents.
			return (FleetVehicleDto[] )arrList.ToArray(typeof(FleetVehicleDto));
		}

		// Fetch list of Active Fleets for Mass Transfer
		public FleetVehicleDto[] fetchActiveVehicle(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short supNo, string[] Regstatus)  
		{
			// Returns the fleet's active vehicles whose registration status is one of the values
			// in Regstatus. The status list is written into the SQL text, while the five fleet
			// keys are bound as parameters. The rows map to the same columns as the first
			// overload, except WORKSTATION_ID, so WorkStationId keeps its default on these DTOs.
			logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicle()");
			IDbConnection connection=null;
			IDbCommand spCommand = null;
            
			IDataReader reader = null;
            
			ArrayList arrList=new ArrayList();

			// The status array is not part of the recorded inputs, so the log entry on failure
			// shows only the five fleet keys.
			Dictionary<string, object> inpData = new Dictionary<string, object>();
			inpData.Add("accountNo", accountNo);
			inpData.Add("fleetNo", fleetNo);
			inpData.Add("fleetExpYear", fleetExpYear);
			inpData.Add("fleetExpMonth", fleetExpMonth);
			inpData.Add("supNo", supNo);
           
			try
			{
             
				// The base text is extended with one quoted value per status; for example, {"A",
				// "B'C"} adds 'A','B''C', and the steps below turn the end into 'A','B''C').
				string sqlStr = SQL_FETCH_ACTIVE_VEH_NEW;

				// A null Regstatus makes foreach throw inside the try, so the caller gets the
				// wrapped exception. A null element adds '' because concatenating a null string
				// adds nothing.
				foreach(string status in Regstatus)
					sqlStr = sqlStr + "'" + (status == null ? status : status.Replace("'", "''")) + "',"; 

				// This removes the comma after the last value. With an empty array, no comma was
				// added, so the last character of the base text is removed instead.
				sqlStr = sqlStr.Substring(0,sqlStr.Length - 1);  
				sqlStr = sqlStr + ")";  

				connection=_daoImpl.getDatabaseConnection();

				spCommand = _daoImpl.CreateIDbCommand(connection,sqlStr);

				// The status values are part of the SQL text and not parameters, so the parameter
				// count stays at five whatever the number of statuses.
				IDbDataParameter[] spParameters =_daoImpl.CreateIDbDataParameter(spCommand, 0x5);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x2], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x3], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x4], "SUP_NBR_IN", supNo);
				_daoImpl.AddRange(spCommand, spParameters);
				reader = spCommand.ExecuteReader();
				while(reader.Read())
				{
					// The columns are read in the same order as in the first overload, so a column
					// change must be made in each copy of this block.
					FleetVehicleDto fleetVehicalDto=new FleetVehicleDto();
					int acct_no = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
					fleetVehicalDto.setAccountNo(acct_no);
					short fl_nbr = _daoImpl.getShortValue(reader, "FL_NBR");
					fleetVehicalDto.setFltNbr(fl_nbr);
					short fl_yr = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
					fleetVehicalDto.setFltExpCcYy(fl_yr);
					short fl_mm = _daoImpl.getShortValue(reader, "FL_EXP_MM");
					fleetVehicalDto.setFltExpMm(fl_mm);
					int veh_id = _daoImpl.getIntValue(reader, "VEH_ID");
					fleetVehicalDto.setVehId(veh_id);
					string veh_sts = _daoImpl.getStringValue(reader, "VEH_STATUS_IND");
					fleetVehicalDto.setVehStsInd(veh_sts);
                    
					DateTime veh_srvc_ts = _daoImpl.getDateTimeValue(reader, "VEH_SRVC_TS");
					fleetVehicalDto.setVehSrvcTs(veh_srvc_ts);
					DateTime last_upd_ts = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
					fleetVehicalDto.setLastUpdTs(last_upd_ts);
					string last_upd_userid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
					fleetVehicalDto.setLastUpdUserId(last_upd_userid);
					int seq_nbr = _daoImpl.getIntValue(reader, "SEQ_NBR");
					fleetVehicalDto.setSeqNo(seq_nbr);
					int reg_id = _daoImpl.getIntValue(reader, "REG_ID");
					fleetVehicalDto.setRegId(reg_id);
					arrList.Add(fleetVehicalDto);
				}
			}
			catch(Exception se)
			{
				logger.fatal("Exception occured in FleetVehicleDaoSql.fetchActiveVehicle() -Data["+SerializationUtil.GiveStringOfParas(inpData)+"]@ "+se.Message,se);  // Defect: 5284... Adding Input Parameter data prior Exception being thrown...
				throw new System.Exception("Exception @ FleetVehicleDaoSql.fetchActiveVehicle() @ "+se.Message, se);
			}
			finally
			{
				if(connection != null)
					connection.Close();

				if(reader != null)
					reader.Close();

				if(spCommand!=null)
					spCommand.Dispose();

			}
			logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehicle()");
			return (FleetVehicleDto[] )arrList.ToArray(typeof(FleetVehicleDto));
		}

		/// <summary>
		/// Returns active vehicles of the fleet whose ids are listed in VEHIDS, a comma-separated
		/// string. The list is normalized by JoinVehicleIdList and appended to
		/// GET_ACTIVE_VEH_DUP_PLATE with a closing parenthesis, and the four fleet keys are bound
		/// as parameters.
		/// </summary>
		public FleetVehicleDto[] fetchActiveVehicleDupPlate(int accountNo,short fleetNo,short fleetExpYear,short fleetExpMonth,string VEHIDS)
		{
			logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicleDupPlate()");

			IDbConnection connection=null;
			IDbCommand spCommand = null;
			IDataReader reader = null;            
			ArrayList arrList=new ArrayList();

			// The base text is copied into a local so the appended id list does not change the
			// shared constant.
			string sqlStr = GET_ACTIVE_VEH_DUP_PLATE;
                                    
			Dictionary<string, object> inpData = new Dictionary<string, object>();
			inpData.Add("accountNo", accountNo);
			inpData.Add("fleetNo", fleetNo);
			inpData.Add("fleetExpYear", fleetExpYear);
			inpData.Add("fleetExpMonth", fleetExpMonth);         
			inpData.Add("VEHIDS", VEHIDS);

			try
			{
				// A null or empty VEHIDS comes back from JoinVehicleIdList unchanged, so only ")"
				// is appended. A malformed id throws FormatException inside the try and is logged
				// and wrapped like any other failure.
				sqlStr =   sqlStr + JoinVehicleIdList(VEHIDS) + ")";  

				connection=_daoImpl.getDatabaseConnection();

				spCommand = _daoImpl.CreateIDbCommand(connection,sqlStr);

				// Four slots here because this query binds no supplement number.
				IDbDataParameter[] spParameters =_daoImpl.CreateIDbDataParameter(spCommand, 0x4);
		
				_daoImpl.PopulateIDbDataParameter(spParameters[0x0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x2], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x3], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.AddRange(spCommand, spParameters);

				reader = spCommand.ExecuteReader();

				while(reader.Read())
				{
					FleetVehicleDto fleetVehicalDto=new FleetVehicleDto();
					int acct_no = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
					fleetVehicalDto.setAccountNo(acct_no);
					short fl_nbr = _daoImpl.getShortValue(reader, "FL_NBR");
					fleetVehicalDto.setFltNbr(fl_nbr);
					short fl_yr = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
					fleetVehicalDto.setFltExpCcYy(fl_yr);
					short fl_mm = _daoImpl.getShortValue(reader, "FL_EXP_MM");
					fleetVehicalDto.setFltExpMm(fl_mm);
					int veh_id = _daoImpl.getIntValue(reader, "VEH_ID");
					fleetVehicalDto.setVehId(veh_id);
					string veh_sts = _daoImpl.getStringValue(reader, "VEH_STATUS_IND");
					fleetVehicalDto.setVehStsInd(veh_sts);
                    
					DateTime veh_srvc_ts = _daoImpl.getDateTimeValue(reader, "VEH_SRVC_TS");
					fleetVehicalDto.setVehSrvcTs(veh_srvc_ts);
					DateTime last_upd_ts = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
					fleetVehicalDto.setLastUpdTs(last_upd_ts);
					string last_upd_userid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
					fleetVehicalDto.setLastUpdUserId(last_upd_userid);
					int seq_nbr = _daoImpl.getIntValue(reader, "SEQ_NBR");
					fleetVehicalDto.setSeqNo(seq_nbr);
					int reg_id = _daoImpl.getIntValue(reader, "REG_ID");
					fleetVehicalDto.setRegId(reg_id);
                    // This is the only other method that fills WorkStationId, matching the first
                    // overload's mapping.
                    fleetVehicalDto.WorkStationId = _daoImpl.getStringValue(reader, "WORKSTATION_ID");
					arrList.Add(fleetVehicalDto);
				}
               
			}
			catch(Exception se)
			{
				// VEHIDS appears in the logged inputs in its original, unnormalized form.
				logger.fatal("Exception occured in FleetVehicleDaoSql.fetchActiveVehicleDupPlate()-Data["+SerializationUtil.GiveStringOfParas(inpData)+"] @ "+se.Message,se); // Defect: 5284... Adding Input Parameter data prior Exception being thrown...
				throw new System.Exception("Exception @ FleetVehicleDaoSql.fetchActiveVehicleDupPlate() @ "+se.Message, se);
			}
			finally
			{
				if(connection != null)
					connection.Close();

				if(reader != null)
					reader.Close();

				if(spCommand!=null)
					spCommand.Dispose();

			}
			logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehicleDupPlate()");
			return (FleetVehicleDto[] )arrList.ToArray(typeof(FleetVehicleDto));
		}

		// Rebuilds a comma-separated list of vehicle ids from their integer values
		private static string JoinVehicleIdList(string vehIds)
		{
			// A null or empty string is returned as it is, with no parsing.
			if(string.IsNullOrEmpty(vehIds))
				return vehIds;

			// Each comma-separated piece is trimmed of whitespace and then of single quotes,
			// parsed as an int, and written back in invariant form. For example, "'12', 34,+7"
			// becomes "12,34,7".
			string[] parts = vehIds.Split(',');
			string[] ids = new string[parts.Length];
			// An empty piece such as the middle of "1,,2", or a space left inside the quotes as in
			// "' 12'", fails to parse because only a leading sign is allowed. A value beyond the
			// int range throws OverflowException.
			for(int i = 0; i < parts.Length; i++)
				ids[i] = int.Parse(parts[i].Trim().Trim('\''), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);

			// Because every piece has been parsed as an integer, only digits, minus signs and
			// commas reach the joined result.
			return string.Join(",", ids);
		}

		/// <summary>
		/// Returns the vehicle id, registration id and sequence number of each row of
		/// SQL_FETCH_ACTIVE_VEH2 for the fleet given by account, number, expiry year and month. The
		/// other DTO fields keep their defaults.
		/// </summary>
		public FleetVehicleDto[] fetchActiveVehicleforRenewAMF(int accountNo,short fleetNo,
			short fleetExpYear,short fleetExpMonth)  
		{
			logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicleforRenewAMF()");
			IDbConnection connection=null;
			IDbCommand spCommand = null;            
			IDataReader reader = null;            
			ArrayList arrList=new ArrayList();

			Dictionary<string, object> inpData = new Dictionary<string, object>();
			inpData.Add("accountNo", accountNo);
			inpData.Add("fleetNo", fleetNo);
			inpData.Add("fleetExpYear", fleetExpYear);
			inpData.Add("fleetExpMonth", fleetExpMonth);
			try
			{
				connection=_daoImpl.getDatabaseConnection();

				spCommand = _daoImpl.CreateIDbCommand(connection,SQL_FETCH_ACTIVE_VEH2);

				// Four parameters, in the same order as the values recorded in inpData.
				IDbDataParameter[] spParameters =_daoImpl.CreateIDbDataParameter(spCommand, 0x4);
		
				_daoImpl.PopulateIDbDataParameter(spParameters[0x0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x2], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x3], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.AddRange(spCommand, spParameters);

				reader = spCommand.ExecuteReader();

				while(reader.Read())
				{
            
					// Only three columns are read, so the query needs to return only VEH_ID,
					// REG_ID and SEQ_NBR.
					FleetVehicleDto fleetVehicalDto=new FleetVehicleDto();
					int veh_id = _daoImpl.getIntValue(reader, "VEH_ID");
					fleetVehicalDto.setVehId(veh_id);
					int reg_id = _daoImpl.getIntValue(reader, "REG_ID");
					fleetVehicalDto.setRegId(reg_id);
					int seq_nbr = _daoImpl.getIntValue(reader, "SEQ_NBR");
					fleetVehicalDto.setSeqNo(seq_nbr);
					arrList.Add(fleetVehicalDto);
				}
			}
			catch(Exception se)
			{
				logger.fatal("Exception occured in FleetVehicleDaoSql.fetchActiveVehicleforRenewAMF()-Data["+SerializationUtil.GiveStringOfParas(inpData)+"] @ "+se.Message,se); // Defect: 5284... Adding Input Parameter data prior Exception being thrown...
				throw new System.Exception("Exception @ FleetVehicleDaoSql.fetchActiveVehicleforRenewAMF() @ "+se.Message, se);
			}
			finally
			{
				if(connection != null)
					connection.Close();

				if(reader != null)
					reader.Close();

				if(spCommand!=null)
					spCommand.Dispose();

			}
			logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehicleforRenewAMF()");
			return (FleetVehicleDto[] )arrList.ToArray(typeof(FleetVehicleDto));

		}

		/// <summary>
		/// Looks up one vehicle of the fleet by vehId with SQL_FETCH_ACTIVE_VEH3. It returns a DTO
		/// holding the vehicle id, registration id and sequence number, or null when no row comes
		/// back.
		/// </summary>
		public FleetVehicleDto fetchActiveVehicleforRenewDEV(int accountNo,short fleetNo,
			short fleetExpYear,short fleetExpMonth,int vehId)  
		{
			logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicleforRenewDEV()");
			IDbConnection connection=null;
			IDbCommand spCommand = null;            
			IDataReader reader = null;            
			// This stays null unless the reader returns a row, and that null is the method's
			// result when there is no match.
			FleetVehicleDto fleetVehicalDto = null;

			Dictionary<string, object> inpData = new Dictionary<string, object>();
			inpData.Add("accountNo", accountNo);
			inpData.Add("fleetNo", fleetNo);
			inpData.Add("fleetExpYear", fleetExpYear);
			inpData.Add("fleetExpMonth", fleetExpMonth);
			inpData.Add("vehId", vehId);

			try
			{
				connection=_daoImpl.getDatabaseConnection();

				spCommand = _daoImpl.CreateIDbCommand(connection,SQL_FETCH_ACTIVE_VEH3);

				IDbDataParameter[] spParameters =_daoImpl.CreateIDbDataParameter(spCommand, 0x5);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x2], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x3], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x4], "VEH_ID_IN", vehId);
		
				_daoImpl.AddRange(spCommand, spParameters);

				reader = spCommand.ExecuteReader();

				// Read is called once, so only the first row is used and any further rows are
				// ignored.
				if(reader.Read())
				{					
					fleetVehicalDto=new FleetVehicleDto();
					int veh_id = _daoImpl.getIntValue(reader, "VEH_ID");
					fleetVehicalDto.setVehId(veh_id);
					int reg_id = _daoImpl.getIntValue(reader, "REG_ID");
					fleetVehicalDto.setRegId(reg_id);
					int seq_nbr = _daoImpl.getIntValue(reader, "SEQ_NBR");
					fleetVehicalDto.setSeqNo(seq_nbr);
				}
			}
			catch(Exception se)
			{
				logger.fatal("Exception occured in FleetVehicleDaoSql.fetchActiveVehicleforRenewDEV()-Data["+SerializationUtil.GiveStringOfParas(inpData)+"] @ "+se.Message,se); // Defect: 5284... Adding Input Parameter data prior Exception being thrown...
				throw new System.Exception("Exception @ FleetVehicleDaoSql.fetchActiveVehicleforRenewDEV() @ "+se.Message, se);
			}
			finally
			{
				if(connection != null)
					connection.Close();

				if(reader != null)
					reader.Close();

				if(spCommand!=null)
					spCommand.Dispose();
			}
			logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehicleforRenewDEV()");
			return fleetVehicalDto;

		}


		/// <summary>
		/// Returns the vehicle id, registration id and sequence number of the account's rows from
		/// SQL_FETCH_ACTIVE_VEH4, which takes an old and a new fleet expiry year but no fleet
		/// number or month.
		/// </summary>
		public FleetVehicleDto[] fetchActiveVehicleRenewalFTF(int accountNo,short oldFleetExpYear, short fleetExpYear)
		{
			logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicleRenewalFTF()");
			IDbConnection connection=null;
			IDbCommand spCommand = null;            
			IDataReader reader = null;		
			ArrayList arrList=new ArrayList();

			Dictionary<string, object> inpData = new Dictionary<string, object>();
			inpData.Add("accountNo", accountNo);
			inpData.Add("oldFleetExpYear", oldFleetExpYear);
			inpData.Add("fleetExpYear", fleetExpYear);

			try
			{
				connection=_daoImpl.getDatabaseConnection();

				spCommand = _daoImpl.CreateIDbCommand(connection,SQL_FETCH_ACTIVE_VEH4);

				// Four slots: the account number is bound twice, once beside each year, so the
				// query gets its own parameter for each occurrence.
				IDbDataParameter[] spParameters = _daoImpl.CreateIDbDataParameter(spCommand,0x4);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x1], "FL_EXP_CCYY_IN", oldFleetExpYear);
				// The same accountNo value fills both account parameters; only the year differs
				// between the two pairs.
				_daoImpl.PopulateIDbDataParameter(spParameters[0x2], "ACCOUNT_NBR2_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x3], "FL_EXP_CCYY2_IN", fleetExpYear);
			
				_daoImpl.AddRange(spCommand, spParameters);

				reader = spCommand.ExecuteReader();

				while(reader.Read())
				{
            
					FleetVehicleDto fleetVehicalDto=new FleetVehicleDto();
					int veh_id = _daoImpl.getIntValue(reader, "VEH_ID");
					fleetVehicalDto.setVehId(veh_id);
					int reg_id = _daoImpl.getIntValue(reader, "REG_ID");
					fleetVehicalDto.setRegId(reg_id);
					int seq_nbr = _daoImpl.getIntValue(reader, "SEQ_NBR");
					fleetVehicalDto.setSeqNo(seq_nbr);
					arrList.Add(fleetVehicalDto);
				}
			}
			catch(Exception se)
			{
				// The inputs are logged here as in the other methods.
				logger.fatal("Exception occured in FleetVehicleDaoSql.fetchActiveVehicleRenewalFTF() -Data["+SerializationUtil.GiveStringOfParas(inpData)+"]@ "+se.Message,se);
				throw new System.Exception("Exception @ FleetVehicleDaoSql.fetchActiveVehicleRenewalFTF() @ "+se.Message, se);
			}
			finally
			{
				if(connection != null)
					connection.Close();

				if(reader != null)
					reader.Close();

				if(spCommand!=null)
					spCommand.Dispose();

			}
			logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehicleRenewalFTF()");
			return (FleetVehicleDto[] )arrList.ToArray(typeof(FleetVehicleDto));

		}

		/// <summary>
		/// Returns the vehicle id, registration id and sequence number of the rows from
		/// SQL_FETCH_ACTIVE_VEH5 for a move between two fleets of the same account. The old fleet's
		/// keys and the new fleet's keys, including its supplement number, are bound as nine
		/// parameters, and a registration-status list is appended to the SQL text as in the
		/// status-filtered overload.
		/// </summary>
		public FleetVehicleDto[] fetchActiveVehicleFTF(int accountNo,short fleetNo,
			short fleetExpYear,short fltExpMm,short supNbr, 
			short oldFleetNo, short oldFleetExpYear,short oldFleetExpMonth,string[] regstatus)  
		{
			logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicleFTF()");
			IDbConnection connection=null;
			IDbCommand spCommand = null;  
			IDataReader reader = null;		
			ArrayList arrList=new ArrayList();

			// As in the other status-filtered method, regstatus is left out of the logged inputs.
			Dictionary<string, object> inpData = new Dictionary<string, object>();
			inpData.Add("accountNo", accountNo);
			inpData.Add("fleetNo", fleetNo);
			inpData.Add("fleetExpYear", fleetExpYear);
			inpData.Add("fltExpMm", fltExpMm);
			inpData.Add("supNbr", supNbr);
			inpData.Add("oldFleetNo", oldFleetNo);
			inpData.Add("oldFleetExpYear", oldFleetExpYear);
			inpData.Add("oldFleetExpMonth", oldFleetExpMonth);
			try
			{   
				string sqlStr = SQL_FETCH_ACTIVE_VEH5;

				// The quoting and comma trimming below match the status-filtered overload,
				// including '' for a null element and losing the base text's last character when
				// the array is empty.
				foreach(string status in regstatus)
					sqlStr = sqlStr + "'" + (status == null ? status : status.Replace("'", "''")) + "',"; 

				sqlStr = sqlStr.Substring(0,sqlStr.Length - 1);  
				sqlStr = sqlStr + ")";  

				connection=_daoImpl.getDatabaseConnection();

				spCommand = _daoImpl.CreateIDbCommand(connection,sqlStr);

				// Nine slots: indexes 0 to 3 hold the old fleet's account, number, year and month,
				// and 4 to 8 hold the new fleet's account, number, year, month and supplement
				// number.
				IDbDataParameter[] spParameters =_daoImpl.CreateIDbDataParameter(spCommand, 9);
				_daoImpl.PopulateIDbDataParameter(spParameters[0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[1], "FL_NBR_IN", oldFleetNo);  // the old fleet's vehicles are returned
				_daoImpl.PopulateIDbDataParameter(spParameters[2], "FL_EXP_CCYY_IN", oldFleetExpYear);
				_daoImpl.PopulateIDbDataParameter(spParameters[3], "FL_EXP_MM_IN", oldFleetExpMonth);

				// accountNo fills both account parameters, because both fleets belong to the same
				// account.
				_daoImpl.PopulateIDbDataParameter(spParameters[4], "ACCOUNT_NBR2_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[5], "FL_NBR2_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[6], "FL_EXP_CCYY2_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(spParameters[7], "FL_EXP_MM2_IN", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(spParameters[8], "SUP_NBR2_IN", supNbr);

			
				_daoImpl.AddRange(spCommand, spParameters);



				reader = spCommand.ExecuteReader();

				while(reader.Read())
				{
            
					// Only the three identifying columns are mapped, as in the renewal methods.
					FleetVehicleDto fleetVehicalDto=new FleetVehicleDto();
					int veh_id = _daoImpl.getIntValue(reader, "VEH_ID");
					fleetVehicalDto.setVehId(veh_id);
					int reg_id = _daoImpl.getIntValue(reader, "REG_ID");
					fleetVehicalDto.setRegId(reg_id);
					int seq_nbr = _daoImpl.getIntValue(reader, "SEQ_NBR");
					fleetVehicalDto.setSeqNo(seq_nbr);
					arrList.Add(fleetVehicalDto);
				}
			}
			catch(Exception se)
			{
				logger.fatal("Exception occured in FleetVehicleDaoSql.fetchActiveVehicleFTF()-Data["+SerializationUtil.GiveStringOfParas(inpData)+"] @ "+se.Message,se); // Defect: 5284... Adding Input Parameter data prior Exception being thrown...
				throw new System.Exception("Exception @ FleetVehicleDaoSql.fetchActiveVehicleFTF() @ "+se.Message, se);
			}
			finally
			{
				if(connection != null)
					connection.Close();

				if(reader != null)
					reader.Close();

				if(spCommand!=null)
					spCommand.Dispose();

			}
			logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehicleFTF()");
			return (FleetVehicleDto[] )arrList.ToArray(typeof(FleetVehicleDto));
		}

		////
		// checks whether the unit is on an active veh for given Fleet expire year and the fleet no.
		////
		public FleetVehicleDto checkUnitOnActiveVehicle(int accountno,short fleetNo,
			short fleetExpYear,short fleetExpMonth,string unitNbr)  
		{
			// Looks for a vehicle on the given fleet that carries unitNbr, using SQL_FL_VEH. It
			// returns a DTO with only the vehicle id and registration id, or null when nothing
			// matches, so callers test the result for null.
			logger.debug("Entering FleetVehicleDaoSql.checkUnitOnActiveVehicle()");
			IDbConnection connection=null;
			IDbCommand spCommand = null;         
			IDataReader reader = null;
			FleetVehicleDto fleetVehicalDto = null;

			// The key here is "accountno", which matches this method's parameter name rather than
			// the spelling used in the other methods.
			Dictionary<string, object> inpData = new Dictionary<string, object>();
			inpData.Add("accountno", accountno);
			inpData.Add("fleetNo", fleetNo);
			inpData.Add("fleetExpYear", fleetExpYear);
			inpData.Add("fleetExpMonth", fleetExpMonth);
			inpData.Add("unitNbr", unitNbr);

			try
			{
				connection=_daoImpl.getDatabaseConnection();

				spCommand = _daoImpl.CreateIDbCommand(connection,SQL_FL_VEH);

				IDbDataParameter[] spParameters =_daoImpl.CreateIDbDataParameter(spCommand, 0x5);

				_daoImpl.PopulateIDbDataParameter(spParameters[0x0], "ACCOUNT_NBR_IN", accountno);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x2], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(spParameters[0x3], "FL_EXP_MM_IN", fleetExpMonth);
				// unitNbr is bound as a string parameter, so a null value goes to the provider as
				// given.
				_daoImpl.PopulateIDbDataParameter(spParameters[0x4], "UNIT_NBR_IN", unitNbr);
				_daoImpl.AddRange(spCommand, spParameters);


				reader = spCommand.ExecuteReader();

				// Only the first matching row is used; if more rows match, the rest are not read.
				if(reader.Read())
				{
					fleetVehicalDto=new FleetVehicleDto();

					int veh_id = _daoImpl.getIntValue(reader, "VEH_ID");
					fleetVehicalDto.setVehId(veh_id);
					int reg_id = _daoImpl.getIntValue(reader, "REG_ID");
					fleetVehicalDto.setRegId(reg_id);
				}
			}
			catch(Exception se)
			{
				logger.fatal("Exception occured in FleetVehicleDaoSql.checkUnitOnActiveVehicle()-Data["+SerializationUtil.GiveStringOfParas(inpData)+"] @ "+se.Message,se); // Defect: 5284... Adding Input Parameter data prior Exception being thrown...
				throw new System.Exception("Exception @ FleetVehicleDaoSql.checkUnitOnActiveVehicle() @ "+se.Message, se);
			}
			finally
			{
				if(connection != null)
					connection.Close();

				if(reader != null)
					reader.Close();

				if(spCommand!=null)
					spCommand.Dispose();

			}
            
			logger.debug("Exiting FleetVehicleDaoSql.checkUnitOnActiveVehicle()");
			// null means no matching row was found; a failure throws instead of returning null.
			return fleetVehicalDto;
		}
	}
}
