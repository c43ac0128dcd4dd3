/*
 * Reads vehicle supplement rows through the shared _daoImpl helper: each public method opens its
 * own connection, runs one parameterized query held in a class constant, and maps the rows to
 * DTOs. Lookups go by account, fleet number, fleet expiry year and month, plate, vehicle id or
 * VIN. The two list methods return every row as a typed array, which is empty when nothing
 * matches; the single-record methods take only the first row and return null when there is none.
 * Rows become VehicleSupplementDto objects through rsToDto, or through rsToDtoForPlateNbr for the
 * plate query, while rsToSupplementDto maps a wider row into a SupplementDto. Every query method
 * follows one pattern: record the inputs in a dictionary for the failure log, bind parameters in a
 * fixed order, close the connection, reader and command in finally, and on error log at fatal and
 * rethrow a plain Exception that wraps the original.
 */
using System;
using Utility.Standard.Dto.IRP;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.Standard.Dao
{
	/// <summary>
	/// Title:        VehicleSupplementDaoSql
	/// Description:  SQL implementation of the VehicleSupplementDao interface.
	/// Version:      1.0
	/// </summary>
	public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
	{

		/// <summary>
		/// This method-getVehicleSupplementForPlateNbr - retrieves the VehicleSupplementDtos for the plateNbr.
		/// </summary>
		/// <param name="accountNbr">accountNbr</param>
		/// <param name="plateNbr">plateNbr</param>
		/// <param name="fleetExpYear">fleetExpYear</param>
		/// <param name="fleetExpMonth">fleetExpMonth</param>
		/// <returns>VehicleSupplementDto[]</returns>
		public VehicleSupplementDto [] getVehicleSupplementForPlateNbr(int accountNbr,string plateNbr,short fleetExpYear, short fleetExpMonth)
		{      
			logger.debug("Entering VehicleSupplementDaoSql.getVehicleSupplementForPlateNbr()");
			IDbConnection conn = null;	
			IDbCommand cmd = null;
			IDataReader resultset = null;
			// Rows are collected in an untyped ArrayList and converted to a VehicleSupplementDto
			// array on return, so a query with no matching rows yields a zero-length array rather
			// than null.
			ArrayList al = new ArrayList();
			Dictionary<string,object> inputParameterMap = new Dictionary<string,object>();
			// Only accountNbr is recorded here, so the failure log for this method shows the
			// account but not the plate or the expiry values.
			inputParameterMap.Add("accountNbr",accountNbr);
			try
			{	
				// Each call opens its own connection from _daoImpl and shares nothing with other
				// calls; the finally block below closes it whether or not the query succeeds.
				conn = _daoImpl.getDatabaseConnection();			
				cmd = _daoImpl.CreateIDbCommand(conn, GET_VEH_SUP_DTO_FOR_CHECK_PLATE_NBR);	
				// The count given to CreateIDbDataParameter must equal the number of
				// PopulateIDbDataParameter calls below: i runs 0, 1, 2, 3 for four parameters, and
				// a fifth call would index past the end of the array.
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 4);
				int i = 0;
				// These names must match the placeholders in GET_VEH_SUP_DTO_FOR_CHECK_PLATE_NBR.
				// The plate value is bound exactly as given, without the Trim that the VIN lookups
				// in this class apply.
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "PLATE_NBR_IN", plateNbr);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.AddRange(cmd,paramArray);
				resultset = cmd.ExecuteReader();
				// Every returned row is mapped with rsToDtoForPlateNbr rather than rsToDto, so
				// these DTOs carry only the fields that mapper sets.
				while (resultset.Read())
				{					
					VehicleSupplementDto vehSupTO = rsToDtoForPlateNbr(resultset);
					al.Add(vehSupTO);
				}
			}
			catch (Exception e)
			{
				// The serialized input map goes into the fatal log. The rethrown Exception keeps e
				// as its InnerException, so callers still reach the original error and its stack
				// trace.
				logger.fatal("Exception in  VehicleSupplementDaoSql.getVehicleSupplementForPlateNbr() -Data["+ SerializationUtil.GiveStringOfParas(inputParameterMap) +"] Exception @ "+ e);
				throw new Exception("Exception @ VehicleSupplementDaoSql.getVehicleSupplementForPlateNbr() @ " + e.Message, e);
			}
			finally
			{
				// The finally block runs both on success and after the rethrow above, so the
				// connection, reader and command are released in every case.
				if(conn != null)
					conn.Close();
				if(resultset != null)
					resultset.Close();	
				if (cmd != null)
					cmd.Dispose();
			}
			// TrimToSize shrinks the list's capacity to its count, and ToArray then copies the
			// items into a new array typed as VehicleSupplementDto.
			al.TrimToSize();
			logger.debug("Exiting VehicleSupplementDao.getVehicleSupplementForPlateNbr()");
			return (VehicleSupplementDto[]) al.ToArray (typeof (VehicleSupplementDto));
		}//End getVehicleSupplementForPlateNbr()

		/// <summary>
		/// This method - getVehicleSupplementDetails- retrieves the VehicleSupplementDtos based on the parameter.
		/// </summary>
		/// <param name="accountNbr">accountNbr</param>
		/// <param name="fleetNo">fleetNo</param>
		/// <param name="fleetExpYear">fleetExpYear</param>
		/// <param name="fleetExpMonth">fleetExpMonth</param>
		/// <param name="suppNo">suppNo</param>
		/// <param name="parameter">parameter</param>
		/// <param name="parameterType">parameterType</param>
		/// <returns>VehicleSupplementDto</returns>
		public VehicleSupplementDto getVehicleSupplementDetails(int accountNbr, short fleetNo, Int16 fleetExpYear, Int16 fleetExpMonth, short suppNo, string parameter, String parameterType) 
		{
			logger.debug("Entering VehicleSupplementDaoSql.getVehicleSupplementDetails()");
			IDbConnection conn = null;	
			IDbCommand cmd = null;
			IDataReader resultSet = null;
			VehicleSupplementDto vehicleSupplementDto = null;
			// All seven inputs are recorded for the failure log, including parameterType, which
			// only picks the extra SQL text and is never bound itself.
			Dictionary<string,object> inputParameterMap = new Dictionary<string,object>();
			inputParameterMap.Add("accountNbr",accountNbr);
			inputParameterMap.Add("fleetNo",fleetNo);
			inputParameterMap.Add("fleetExpYear",fleetExpYear);
			inputParameterMap.Add("fleetExpMonth",fleetExpMonth);
			inputParameterMap.Add("suppNo",suppNo);
			inputParameterMap.Add("parameter",parameter);
			inputParameterMap.Add("parameterType",parameterType);
			string sqlString = "";
			try
			{
				// The base query gets at most one extra condition, chosen by parameterType, and
				// every appended condition compares against @PARAMETER, which is bound below from
				// parameter.
				sqlString = SQL_FETCH_SUPP_DETAILS_VIN_UNIT_PLATE;
				// String == compares by value and is case sensitive, so "u" or null matches no
				// branch. Any value other than U, V, T, S or O appends nothing. S trims blanks on
				// both sides of the comparison. Example: parameterType "V" with parameter "ABC123"
				// appends AND B.VIN_ID = @PARAMETER and matches on that VIN.
				if(parameterType == "U")
				{
					// "U" and "T" both filter on C.UNIT_NBR; their appended text differs only in
					// spacing.
					sqlString = sqlString + " AND C.UNIT_NBR = @PARAMETER "; 
				}
				else if(parameterType == "V")
				{
					sqlString = sqlString + " AND B.VIN_ID = @PARAMETER ";
				}
				else if(parameterType == "T")
				{
					sqlString = sqlString + " AND C.UNIT_NBR= @PARAMETER";
				}
				else if(parameterType == "S")
				{
					//aded ltrim(rtrim()) for blanks
					sqlString = sqlString + " AND ltrim(rtrim(B.PHX_VEH_ID))= ltrim(rtrim(@PARAMETER))";
				}
				//Title selection option
				else if(parameterType == "O")
				{
					// "O" matches on the title number in C.TITLE_NBR.
					sqlString = sqlString + " AND C.TITLE_NBR= @PARAMETER";
				}
				conn = _daoImpl.getDatabaseConnection();			
				cmd = _daoImpl.CreateIDbCommand(conn,sqlString);	
				// Six parameters cover the five key values plus PARAMETER, so i runs from 0 to 5.
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 6);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "SUP_NBR_IN", suppNo);
				// PARAMETER is bound on every call, whichever branch parameterType selected.
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "PARAMETER", parameter);
				_daoImpl.AddRange(cmd,paramArray);
				resultSet = cmd.ExecuteReader();
				// Only the first row is read and any further matching rows are ignored; when no
				// row matches, vehicleSupplementDto stays null and null is returned.
				if (resultSet.Read())
				{
					vehicleSupplementDto = rsToDto (resultSet);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.getVehicleSupplementDetails() -Data["+ SerializationUtil.GiveStringOfParas(inputParameterMap) +"] Exception @ "+ e);
				throw new Exception("Exception @ VehicleSupplementDaoSql.getVehicleSupplementDetails() @ " + e.Message, e);
			}
			finally
			{
				if(conn != null)
					conn.Close();
				if(resultSet != null)
					resultSet.Close();	
				if (cmd != null)
					cmd.Dispose();
			}
			logger.debug("Exiting VehicleSupplementDaoSql.getVehicleSupplementDetails()");
			return vehicleSupplementDto;
		}//End getVehicleSupplementDetails()
		
		/// <summary>
		/// Maps the current row of the plate query into a VehicleSupplementDto: account, fleet
		/// number, fleet expiry year, supplement number, personalized flag, vehicle id and sequence
		/// number. The remaining DTO fields keep whatever defaults VehicleSupplementDto gives them.
		/// A null reader yields null instead of a DTO, and callers here pass the reader only after
		/// Read has returned true.
		/// </summary>
		private VehicleSupplementDto  rsToDtoForPlateNbr (IDataReader resultSet)
		{
			logger.debug("entering VehicleSupplementDaoSql.rsToDtoForPlateNbr()");
			VehicleSupplementDto aVehicleSupplementDto = null;
			if (resultSet != null)
			{
				aVehicleSupplementDto = new VehicleSupplementDto();			
				aVehicleSupplementDto.setAccountNo(_daoImpl.getIntValue(resultSet, "ACCOUNT_NBR"));
				aVehicleSupplementDto.setFleetNo(_daoImpl.getShortValue(resultSet,"FL_NBR"));
				aVehicleSupplementDto.setFltExpCcYy(_daoImpl.getShortValue(resultSet,"FL_EXP_CCYY"));
				aVehicleSupplementDto.setSupNo(_daoImpl.getShortValue(resultSet,"SUP_NBR"));
				string personalized_F = _daoImpl.getStringValue(resultSet,"PERSONALIZED_F");
				aVehicleSupplementDto.setPersonalizedF(personalized_F);
				aVehicleSupplementDto.setVehId(_daoImpl.getIntValue(resultSet,"VEH_ID"));
				int seqNo = _daoImpl.getIntValue(resultSet,"SEQ_NBR");
				aVehicleSupplementDto.setSeqNo(seqNo);
			}	
			logger.debug("Exiting VehicleSupplementDaoSql.rsToDtoForPlateNbr()");
			return aVehicleSupplementDto;	
		}//End rsToDtoForPlateNbr()

		/// <summary>
		/// This method -fetchFirstVehSuppDto- returns the VehicleSupplementDtos based on the flExpYear and vehId.
		/// </summary>
		/// <param name="flExpYear">flExpYear</param>
		/// <param name="vehId">vehId</param>
		/// <returns>VehicleSupplementDto</returns>
		public VehicleSupplementDto fetchFirstVehSuppDto(short flExpYear, int vehId)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchFirstVehSuppDto()");
			IDbConnection conn = null;	
			IDbCommand cmd = null;
			IDataReader resultSet = null;
			VehicleSupplementDto aVehicleSupplementDto = null;
			// Four overloads of fetchFirstVehSuppDto differ by lookup key: expiry year with
			// vehicle id, vehicle id alone, expiry year with VIN, and VIN alone. Each reads only
			// the first row its query returns.
			Dictionary<string,object> inputParameterMap = new Dictionary<string,object>();
			inputParameterMap.Add("flExpYear",flExpYear);
			inputParameterMap.Add("vehId",vehId);
			try
			{	
				conn = _daoImpl.getDatabaseConnection();			
				cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEH_SUPP_DTOS);	
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 2);
				// These parameter names are lowercase and lack the _IN suffix used by the other
				// methods, so they must match the placeholders in FETCH_VEH_SUPP_DTOS, not those
				// of the other queries.
				_daoImpl.PopulateIDbDataParameter(paramArray[0], "fl_exp_ccyy", flExpYear);
				_daoImpl.PopulateIDbDataParameter(paramArray[1], "veh_id", vehId);
				_daoImpl.AddRange(cmd,paramArray);
				resultSet = cmd.ExecuteReader();
				// The ordering in FETCH_VEH_SUPP_DTOS decides which row comes first; null is
				// returned when no row matches the year and vehicle id.
				if (resultSet.Read())
				{
					aVehicleSupplementDto = rsToDto (resultSet);
				}
			}
			catch (Exception e)
			{
				// Unlike the earlier methods, this log call puts only e.Message in the text and
				// passes e as a separate argument.
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchFirstVehSuppDto() - Data["+SerializationUtil.GiveStringOfParas(inputParameterMap)+"] Exception @"+ e.Message, e);
				throw new Exception("Exception in VehicleSupplementDaoSql.fetchFirstVehSuppDto() Exception @" + e.Message, e);
			}
			finally
			{
				if(conn != null)
					conn.Close();
				if(resultSet != null)
					resultSet.Close();	
				if (cmd != null)
					cmd.Dispose();
			}
			logger.debug("Exiting VehicleSupplementDaoSql.fetchFirstVehSuppDto()");
			return aVehicleSupplementDto;
		}//End fetchFirstVehSuppDto()

		/// <summary>
		/// This method -fetchFirstVehSuppDto- returns the VehicleSupplementDtos based on the vehId.
		/// </summary>
		/// <param name="vehId">vehId</param>
		/// <returns>VehicleSupplementDto</returns>
		public VehicleSupplementDto fetchFirstVehSuppDto(int vehId)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchFirstVehSuppDto()");
			IDbConnection conn = null;	
			IDbCommand cmd = null;
			IDataReader resultSet = null;
			VehicleSupplementDto aVehicleSupplementDto = null;
			Dictionary<string,object> inputParameterMap = new Dictionary<string,object>();
			inputParameterMap.Add("vehId",vehId);
			try
			{	
				conn = _daoImpl.getDatabaseConnection();			
				// This is the same flow as the year-and-vehicle overload, but
				// FETCH_VEH_SUPP_DTOS_VEH_ID takes the vehicle id alone, so only one parameter is
				// created.
				cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEH_SUPP_DTOS_VEH_ID);	
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 1);
				_daoImpl.PopulateIDbDataParameter(paramArray[0], "veh_id", vehId);
				_daoImpl.AddRange(cmd,paramArray);
				resultSet = cmd.ExecuteReader();
				// With no expiry year to narrow the match, the result is whichever row the query
				// yields first, or null when there is none.
				if (resultSet.Read())
				{
					aVehicleSupplementDto = rsToDto (resultSet);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchFirstVehSuppDto() - Data["+SerializationUtil.GiveStringOfParas(inputParameterMap)+"] Exception @"+ e.Message, e);
				throw new Exception("Exception in VehicleSupplementDaoSql.fetchFirstVehSuppDto() Exception @" + e.Message, e);
			}
			finally
			{
				if(conn != null)
					conn.Close();
				if(resultSet != null)
					resultSet.Close();	
				if (cmd != null)
					cmd.Dispose();
			}
			logger.debug("Exiting VehicleSupplementDaoSql.fetchFirstVehSuppDto()");
			return aVehicleSupplementDto;
		}//End fetchFirstVehSuppDto()
		
		/// <summary>
		/// This method -fetchVehicleSuppDetailsByVinInd- retrieves the VehicleSupplementDtos for the vin.
		/// </summary>
		/// <param name="accountNbr">accountNbr</param>
		/// <param name="fleetNumber">fleetNumber</param>
		/// <param name="fleetExpYear">fleetExpYear</param>
		/// <param name="fleetExpMonth">fleetExpMonth</param>
		/// <param name="vin">vin</param>
		/// <returns>VehicleSupplementDto[]</returns>
		public VehicleSupplementDto[] fetchVehicleSuppDetailsByVinInd(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, string vin)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinInd()");
			IDbConnection conn = null;	
			IDbCommand cmd = null;
			IDataReader resultset = null;
			// Collects full DTOs for every supplement row that matches the account, fleet, expiry
			// and VIN; the result is an empty array, not null, when nothing matches.
			ArrayList vehicleSupDtos = new ArrayList();
			Dictionary<string,object> inputParameterMap = new Dictionary<string,object>();
			inputParameterMap.Add("accountNbr",accountNbr);
			inputParameterMap.Add("fleetNumber",fleetNumber);
			inputParameterMap.Add("fleetExpYear",fleetExpYear);
			inputParameterMap.Add("fleetExpMonth",fleetExpMonth);
			inputParameterMap.Add("vin",vin);
			try
			{
				conn = _daoImpl.getDatabaseConnection();			
				cmd = _daoImpl.CreateIDbCommand(conn,SQL_FETCH_SUPPLEMENT_DETAILS_BT_VIN);	
				// Five parameters fill indexes 0 to 4 in the order shown, and the names must match
				// SQL_FETCH_SUPPLEMENT_DETAILS_BT_VIN.
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM_IN", fleetExpMonth);
				// vin is trimmed before binding, so leading or trailing blanks do not affect the
				// match. A null vin throws in Trim inside the try, is logged, and surfaces as the
				// wrapped Exception.
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "VIN_ID_IN", vin.Trim());
				_daoImpl.AddRange(cmd,paramArray);
				resultset = cmd.ExecuteReader();
				// Every matching row is mapped with rsToDto, so these DTOs are fuller than those
				// from the plate lookup.
				while (resultset.Read())
				{
					VehicleSupplementDto aVehicleSupplementDto = rsToDto(resultset);
					vehicleSupDtos.Add(aVehicleSupplementDto);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinInd() -Data["+ SerializationUtil.GiveStringOfParas(inputParameterMap) +"] Exception @ "+ e);
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinInd() @ " + e.Message, e);
			}
			finally
			{
				if(conn != null)
					conn.Close();
				if(resultset != null)
					resultset.Close();	
				if (cmd != null)
					cmd.Dispose();
			}
			vehicleSupDtos.TrimToSize();
			logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppDetailsByVinInd()");
			return (VehicleSupplementDto[]) vehicleSupDtos.ToArray(typeof(VehicleSupplementDto));
		}//End fetchVehicleSuppDetailsByVinInd()

		/// <summary>
		/// This method -fetchVehicleSupplementWithMaxSupNbr- retrieves the VehicleSupplementDtos with Max SupNbr.
		/// </summary>
		/// <param name="accountNbr">accountNbr</param>
		/// <param name="fleetNo">fleetNo</param>
		/// <param name="fleetExpYear">fleetExpYear</param>
		/// <param name="fleetExpMonth">fleetExpMonth</param>
		/// <param name="vin">vin</param>
		/// <returns>VehicleSupplementDto</returns>
		public VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbr(int accountNbr, short fleetNo, Int16 fleetExpYear, Int16 fleetExpMonth, string vin)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()");
			IDbConnection conn = null;	
			IDbCommand cmd = null;
			IDataReader resultSet = null;
			VehicleSupplementDto aVehicleSupplementDto = null;
			Dictionary<string,object> inputParameterMap = new Dictionary<string,object>();
			inputParameterMap.Add("accountNbr",accountNbr);
			inputParameterMap.Add("fleetNo",fleetNo);
			inputParameterMap.Add("fleetExpYear",fleetExpYear);
			inputParameterMap.Add("fleetExpMonth",fleetExpMonth);
			inputParameterMap.Add("vin",vin);
			try
			{
				conn = _daoImpl.getDatabaseConnection();			
				// The five parameters mirror the VIN list lookup above, but only the first row is
				// used here. Which row that is, and so which supplement number comes back, is
				// decided by FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR_BY_VIN.
				cmd = _daoImpl.CreateIDbCommand(conn,FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR_BY_VIN);	
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(paramArray[i++], "VIN_ID_IN", vin.Trim());
				_daoImpl.AddRange(cmd,paramArray);
				resultSet = cmd.ExecuteReader();
				// Returns null when no supplement row exists for the given account, fleet, expiry
				// and trimmed VIN.
				if (resultSet.Read())
				{
					aVehicleSupplementDto = rsToDto (resultSet);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()-Data[" + SerializationUtil.GiveStringOfParas(inputParameterMap)+ "]@"+ e.Message, e);
				throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()@" + e.Message, e);
			}
			finally
			{
				if(conn != null)
					conn.Close();
				if(resultSet != null)
					resultSet.Close();	
				if (cmd != null)
					cmd.Dispose();
			}
			logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()");
			return aVehicleSupplementDto;
		}//End fetchVehicleSupplementWithMaxSupNbr()

		/// <summary>
		/// Maps the current reader row into a SupplementDto column by column and returns null for a
		/// null reader. Several setters differ from their column names: VEH, VEH_DEL, VEH_AMEND and
		/// VEH_FTF feed the Q setters, INV_DELIVERY_F feeds setRadio, SHIP_FEE_OVR_F feeds
		/// setShipChk, UID1 feeds setUId and INV_NBR_IND feeds setInvoiceNbrInd. Call it only after
		/// Read has returned true.
		/// </summary>
		public SupplementDto rsToSupplementDto(IDataReader resultSet)
		{
			logger.debug("entering VehicleSupplementDaoSql.rsToSupplementDto()");
			SupplementDto aSupplementDto = null;
			if (resultSet != null)
			{
				aSupplementDto = new SupplementDto();
				int accountNbr = _daoImpl.getIntValue(resultSet,"ACCOUNT_NBR");
				aSupplementDto.setAccountNbr(accountNbr);
				Int16 fltNbr = _daoImpl.getShortValue(resultSet,"FL_NBR");
				aSupplementDto.setFltNbr(fltNbr);
				Int16 fltExpCcYy = _daoImpl.getShortValue(resultSet,"FL_EXP_CCYY");
				aSupplementDto.setFltExpCcYy(fltExpCcYy);
				Int16 fltExpMm = _daoImpl.getShortValue(resultSet,"FL_EXP_MM");
				aSupplementDto.setFltExpMm(fltExpMm);
				Int16 suppNbr = _daoImpl.getShortValue(resultSet,"SUP_NBR");
				aSupplementDto.setSuppNbr(suppNbr);
				aSupplementDto.setFinancialTrans(_daoImpl.getIntValue(resultSet,"FINANCIAL_TRANS"));
				// Fee amounts and PENALTY_PERCENT are read as decimals, flag columns as strings,
				// and vehicle counts as shorts.
				aSupplementDto.setBaseTrlFeeM(_daoImpl.getDecimalValue(resultSet,"BASE_TRL_FEE_M"));
				aSupplementDto.setRplFeeOverF(_daoImpl.getStringValue(resultSet,"RPL_FEE_OVR_F"));
				aSupplementDto.setFirstHalfYrM(_daoImpl.getDecimalValue(resultSet,"FIRST_HALF_YR_M"));
				aSupplementDto.setSecondHaldYrM(_daoImpl.getDecimalValue(resultSet,"SECOND_HALF_YR_M"));
				aSupplementDto.setSuppNbrXref(_daoImpl.getShortValue(resultSet,"SUP_NBR_XREF"));
				aSupplementDto.setPenaltyPercent(_daoImpl.getDecimalValue(resultSet,"PENALTY_PERCENT"));
				aSupplementDto.setMailF(_daoImpl.getStringValue(resultSet,"MAIL_F"));
				aSupplementDto.setBatchCredF(_daoImpl.getStringValue(resultSet,"BATCH_CRED_F"));
				aSupplementDto.setTempAuthF(_daoImpl.getStringValue(resultSet,"TMP_AUTH_F"));
				aSupplementDto.setMcs150F(_daoImpl.getStringValue(resultSet,"MCS150_F"));
				aSupplementDto.setFedVehUseTaxF(_daoImpl.getStringValue(resultSet,"FED_VEH_USE_TAX_F"));
				aSupplementDto.setBatchFeeF(_daoImpl.getStringValue(resultSet,"BATCH_FEE_F"));
				aSupplementDto.setVehQ(_daoImpl.getShortValue(resultSet,"VEH"));
				aSupplementDto.setVehDeleteQ(_daoImpl.getShortValue(resultSet,"VEH_DEL"));
				aSupplementDto.setVehAmendQ(_daoImpl.getShortValue(resultSet,"VEH_AMEND"));
				aSupplementDto.setMlgComment(_daoImpl.getStringValue(resultSet,"MLG_COMMENT"));
				aSupplementDto.setCrossXref(_daoImpl.getIntValue(resultSet,"CROSS_XREF"));
				aSupplementDto.setRprntComment(_daoImpl.getStringValue(resultSet,"RPRNT_COMMENT"));
				aSupplementDto.setVehFtfQ(_daoImpl.getShortValue(resultSet,"VEH_FTF"));
				aSupplementDto.setAdvarolemF(_daoImpl.getStringValue(resultSet,"ADVALOREM_F"));
				aSupplementDto.setNonUseF(_daoImpl.getStringValue(resultSet,"NON_USE_F"));
				aSupplementDto.setDuesFeeOverF(_daoImpl.getStringValue(resultSet,"DUES_FEE_OVR_F"));
				aSupplementDto.setNonuseFeeOverF(_daoImpl.getStringValue(resultSet,"NONUSE_FEE_OVR_F"));
				aSupplementDto.setDistFeeOverF(_daoImpl.getStringValue(resultSet,"DIST_FEE_OVR_F"));
				aSupplementDto.setPenaltyOverF(_daoImpl.getStringValue(resultSet,"PENALTY_OVR_F"));
				aSupplementDto.setLatepayPenOverF((_daoImpl.getStringValue(resultSet,"LATEPAY_PEN_OVR_F")));
				int sessionNbr = _daoImpl.getIntValue(resultSet,"SESSION_NBR");
				aSupplementDto.setSessionNbr(sessionNbr);
				aSupplementDto.setTempAuthDaysNbr(_daoImpl.getShortValue(resultSet,"TMP_AUTH_DAYS_NBR"));
				String suppTypeInd = _daoImpl.getStringValue(resultSet,"SUP_TYPE_IND");
				aSupplementDto.setSuppTypeInd(suppTypeInd);
				String suppStateInd = _daoImpl.getStringValue(resultSet,"SUP_STAT_IND");
				aSupplementDto.setSuppStateInd(suppStateInd);
				aSupplementDto.setOldCarrierTypeInd(_daoImpl.getStringValue(resultSet,"OLD_CARRIER_TYPE_IND"));
				aSupplementDto.setOldCommdtClassInd(_daoImpl.getStringValue(resultSet,"OLD_COMMDT_CLASS_IND"));
				aSupplementDto.setInvoiceNbrInd(_daoImpl.getIntValue(resultSet,"INV_NBR_IND"));
				// Date columns all go through getDateTimeValue, so how a database NULL date
				// appears in the DTO is decided by that helper.
				DateTime suppEffDate = _daoImpl.getDateTimeValue(resultSet,"SUP_EFF_DT");
				aSupplementDto.setSuppEffDate(suppEffDate);
				aSupplementDto.setPayReceiptDt(_daoImpl.getDateTimeValue(resultSet,"PAY_RECEIPT_DT"));
				aSupplementDto.setBillReceiptD(_daoImpl.getDateTimeValue(resultSet,"BILL_RECEIPT_DT"));
				aSupplementDto.setInvoiceD(_daoImpl.getDateTimeValue(resultSet,"INV_DT"));
				aSupplementDto.setPaymentD(_daoImpl.getDateTimeValue(resultSet,"PAYMENT_DT"));
				aSupplementDto.setRemmitedD(_daoImpl.getDateTimeValue(resultSet,"REMITTED_DT"));
				aSupplementDto.setDelinLetterD(_daoImpl.getDateTimeValue(resultSet,"DELIN_LETTER_DT"));
				aSupplementDto.setTvrIssueD(_daoImpl.getDateTimeValue(resultSet,"TVR_ISSUE_DT"));
				aSupplementDto.setCabCardIssD(_daoImpl.getDateTimeValue(resultSet,"CAB_CARD_ISSUE_DT"));
				aSupplementDto.setShipmentD(_daoImpl.getDateTimeValue(resultSet,"SHIPMENT_DT"));
				aSupplementDto.setCreateTS(_daoImpl.getDateTimeValue(resultSet,"CREATE_TS"));
				aSupplementDto.setCreateUserId(_daoImpl.getStringValue(resultSet,"CREATE_USERID"));
				aSupplementDto.setLastUpdTs(_daoImpl.getDateTimeValue(resultSet,"LAST_UPD_TS"));
				aSupplementDto.setLastUpdUserId(_daoImpl.getStringValue(resultSet,"LAST_UPD_USERID"));
				aSupplementDto.setRadio(_daoImpl.getStringValue(resultSet,"INV_DELIVERY_F"));
				aSupplementDto.setManualAdjAmt(_daoImpl.getDecimalValue(resultSet,"MANUAL_ADJ_AMT"));
				aSupplementDto.setManualAdjReason(_daoImpl.getStringValue(resultSet,"MANUAL_ADJ_REASON"));
				aSupplementDto.setFeesOverrideReason(_daoImpl.getStringValue(resultSet,"FEES_OVERRIDE_REASON"));
				aSupplementDto.setShipChk(_daoImpl.getStringValue(resultSet,"SHIP_FEE_OVR_F"));
				aSupplementDto.setPrevInvNo(_daoImpl.getIntValue(resultSet,"PREV_INV_NBR"));
				aSupplementDto.setPrevInvDate(_daoImpl.getDateTimeValue(resultSet,"PREV_INV_DT"));
				aSupplementDto.setUId(_daoImpl.getIntValue(resultSet,"UID1"));
				aSupplementDto.setPaymentOption(_daoImpl.getStringValue(resultSet,"PAY_OPTION"));
                                aSupplementDto.setAPPEAL_F(_daoImpl.getStringValue(resultSet, "APPEAL_F"));
                                aSupplementDto.setAppealDate(_daoImpl.getDateTimeValue(resultSet, "APPEAL_DT"));
			}	
			logger.debug("exiting VehicleSupplementDaoSql.rsToSupplementDto()");
			return aSupplementDto;
		}

		/// <summary>
		/// This method -fetchFirstVehSuppDto- returns VehicleSupplementDtos based on flExpYear and vin.
		/// </summary>
		/// <param name="flExpYear">flExpYear</param>
		/// <param name="vin">vin</param>
		/// <returns>VehicleSupplementDto</returns>
		public VehicleSupplementDto fetchFirstVehSuppDto(short flExpYear, string vin)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchFirstVehSuppDto()");
			IDbConnection conn = null;	
			IDbCommand cmd = null;
			IDataReader resultSet = null;
			VehicleSupplementDto aVehicleSupplementDto = null;
			Dictionary<string,object> inputParameterMap = new Dictionary<string,object>();
			inputParameterMap.Add("flExpYear",flExpYear);
			inputParameterMap.Add("vin",vin);
			try
			{	
				conn = _daoImpl.getDatabaseConnection();			
				// The VIN is trimmed and bound as vin_id together with the expiry year as
				// fl_exp_ccyy; a null vin fails in Trim and is reported through the catch below.
				cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEH_SUPP_DTOS_YEAR_VIN);	
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 2);
				_daoImpl.PopulateIDbDataParameter(paramArray[0], "fl_exp_ccyy", flExpYear);
				_daoImpl.PopulateIDbDataParameter(paramArray[1], "vin_id", vin.Trim());
				_daoImpl.AddRange(cmd,paramArray);
				resultSet = cmd.ExecuteReader();
				// Only the first row is taken, so several supplements for the same VIN and year
				// collapse to one; null is returned when none match.
				if (resultSet.Read())
				{
					aVehicleSupplementDto = rsToDto (resultSet);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchFirstVehSuppDto() - Data["+SerializationUtil.GiveStringOfParas(inputParameterMap)+"] Exception @"+ e.Message, e);
				throw new Exception("Exception in VehicleSupplementDaoSql.fetchFirstVehSuppDto() Exception @" + e.Message, e);
			}
			finally
			{
				if(conn != null)
					conn.Close();
				if(resultSet != null)
					resultSet.Close();	
				if (cmd != null)
					cmd.Dispose();
			}
			logger.debug("Exiting VehicleSupplementDaoSql.fetchFirstVehSuppDto()");
			return aVehicleSupplementDto;
		}//End fetchFirstVehSuppDto()

		/// <summary>
		/// This method -fetchFirstVehSuppDto- returns VehicleSupplementDtos based on vin.
		/// </summary>
		/// <param name="vin">vin</param>
		/// <returns>VehicleSupplementDto</returns>
		public VehicleSupplementDto fetchFirstVehSuppDto(string vin)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchFirstVehSuppDto()");
			IDbConnection conn = null;	
			IDbCommand cmd = null;
			IDataReader resultSet = null;
			VehicleSupplementDto aVehicleSupplementDto = null;
			Dictionary<string,object> inputParameterMap = new Dictionary<string,object>();
			inputParameterMap.Add("vin",vin);
			try
			{	
				conn = _daoImpl.getDatabaseConnection();			
				// Looks up by trimmed VIN alone using FETCH_VEH_SUPP_DTOS_VIN. A single string
				// argument resolves to this overload, and a single int to the vehicle id overload.
				cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEH_SUPP_DTOS_VIN);	
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 1);
				_daoImpl.PopulateIDbDataParameter(paramArray[0], "vin_id", vin.Trim());
				_daoImpl.AddRange(cmd,paramArray);
				resultSet = cmd.ExecuteReader();
				// The first row, as ordered by FETCH_VEH_SUPP_DTOS_VIN, becomes the result; an
				// unknown VIN gives null rather than an exception.
				if (resultSet.Read())
				{
					aVehicleSupplementDto = rsToDto (resultSet);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchFirstVehSuppDto() - Data["+SerializationUtil.GiveStringOfParas(inputParameterMap)+"] Exception @"+ e.Message, e);
				throw new Exception("Exception in VehicleSupplementDaoSql.fetchFirstVehSuppDto() Exception @" + e.Message, e);
			}
			finally
			{
				if(conn != null)
					conn.Close();
				if(resultSet != null)
					resultSet.Close();	
				if (cmd != null)
					cmd.Dispose();
			}
			logger.debug("Exiting VehicleSupplementDaoSql.fetchFirstVehSuppDto()");
			return aVehicleSupplementDto;
		}//End fetchFirstVehSuppDto()	
	
	}//End VehicleSupplementDaoSql
}
