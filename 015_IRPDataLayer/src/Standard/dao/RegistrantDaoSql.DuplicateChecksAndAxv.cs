/*
 * Looks up and updates vehicle registration rows for a fleet account through the class-level
 * _daoImpl helper and logger. Each method opens its own connection, builds a command, binds named
 * parameters, runs it, and maps rows into RegistrantDto or OldVehicleDto objects. The finally
 * block then releases whichever of reader, command and connection were created. The lookups cover
 * duplicate plate or unit numbers, registration by vehicle id, unit number existence, and AXV
 * searches for active vehicles, most of which leave out vehicles tied to a given supplemental. Any
 * failure is logged as fatal with the inputs and rethrown as System.Exception with the original as
 * inner exception, and the methods share no state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
	///<summary>
	///This is the database implementation for RegistrantDao 
	///</summary> 
	public partial class RegistrantDaoSql : BasicDao, RegistrantDao
	{
		/// <summary>
		/// Returns the registrant matching account, fleet, fleet expiry year and month, and
		/// supplemental, narrowed by plate number or else unit number. The list holds at most one
		/// entry because only the first row is read. For example, PlateNo "ABC1" with unitNo "U9"
		/// adds only the plate filter, so count becomes 1 and six parameters are bound.
		/// </summary>
		public List<RegistrantDto> getRegDtoforDuplicatePlateOrUnitNo(int accountnbr,short fleetNo,short fleetExpYr,short fleetExpMn,int suppNo,string PlateNo,string unitNo)
		{
			//getting logger instance
			logger.debug("Entering RegistrantDaoSql.getRegDtoforDuplicatePlateOrUnitNo()");
			// The list is returned empty, not null, when nothing matches, so callers can test its
			// Count.
			List<RegistrantDto> dtoList = new List<RegistrantDto>();

			// These start as null so the finally block can tell which resources were actually
			// created before a failure.
			IDbConnection connection = null;
			IDbCommand selectCmd = null;
			IDataReader rs = null;

			try
			{
				// The base query is copied into a local string so the shared SQL_GET_REGISTRANT
				// text is never changed by the appended filter.
				string SQL_GET_REGISTRANT_WITHCONDITION = SQL_GET_REGISTRANT;
				// Counts the optional filters added, 0 or 1, so the parameter array below is sized
				// to match the SQL text exactly.
				int count = 0;
				// The plate number wins when both values are given, and the unit number is used
				// only when the plate is blank.
				if(StringUtil.isNotBlank(PlateNo))
				{
					SQL_GET_REGISTRANT_WITHCONDITION = SQL_GET_REGISTRANT_WITHCONDITION + " AND R.PLATE_NBr=@PLATE_NBR";
				    count++;
				}
				else if(StringUtil.isNotBlank(unitNo))
				{
					SQL_GET_REGISTRANT_WITHCONDITION = SQL_GET_REGISTRANT_WITHCONDITION + " AND R.UNIT_NBR=@UNIT_NBR";
				    count++;
				}
				// A new connection is taken for each call and closed in finally, so no connection
				// outlives the method.
				connection = _daoImpl.getDatabaseConnection();
				selectCmd = _daoImpl.CreateIDbCommand(connection, SQL_GET_REGISTRANT_WITHCONDITION);

				// Five fixed parameters cover account, fleet, expiry year, expiry month and
				// supplemental, plus one more when a plate or unit filter was appended.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCmd, 5+count);

				// The running index puts the optional plate or unit parameter at slot 5, right
				// after the fixed ones.
				int counter = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[counter++], "ACCOUNT_NBR",(object)accountnbr);
				_daoImpl.PopulateIDbDataParameter(parameters[counter++], "FL_NBR",(object)fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[counter++], "FL_EXP_CCYY",(object)fleetExpYr);
				_daoImpl.PopulateIDbDataParameter(parameters[counter++], "FL_EXP_MM",(object)fleetExpMn);
				_daoImpl.PopulateIDbDataParameter(parameters[counter++], "SUP_NBR",(object)suppNo);
				// This test must repeat the one used to build the SQL. Otherwise the bound
				// parameter would not match the appended condition and the command would fail or
				// filter on the wrong column.
				if(StringUtil.isNotBlank(PlateNo))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[counter++], "PLATE_NBR",(object)PlateNo);
				}
				else if(StringUtil.isNotBlank(unitNo))
				{ 
					_daoImpl.PopulateIDbDataParameter(parameters[counter++], "UNIT_NBR",(object)unitNo);
				}
				
				// The filled parameters are attached to the command only here, so they must all be
				// populated before this call.
				_daoImpl.AddRange(selectCmd, parameters);

				rs = selectCmd.ExecuteReader();
				// Only the first row is mapped, so further matching rows are ignored and the
				// result size is 0 or 1.
				if(rs.Read())
				{
					RegistrantDto regDto = new RegistrantDto();
					dtoList.Add(rsToDto(rs));
				}

			}  
			catch(Exception e)
			{
				// The fatal log records the full exception text, and the rethrow keeps it as the
				// inner exception so its stack trace is preserved.
				logger.fatal("Exception in  " + "RegistrantDaoSql.getRegDtoforDuplicatePlateOrUnitNo() -Data Exception @ " + e);
				throw new System.Exception("Exception @ " + "RegistrantDaoSql.getRegDtoforDuplicatePlateOrUnitNo() @ " + e.Message, e);
			}
			finally
			{
				// Each release is guarded against null because an exception may occur before the
				// reader, command or connection was assigned.
				if(rs != null)
					rs.Close();

				if(selectCmd != null)
					selectCmd.Dispose();

				if (connection != null)
					connection.Close();
			}
			logger.debug("Exiting RegistrantDaoSql.getRegDtoforDuplicatePlateOrUnitNo()");
			return dtoList;
		}

        /// <summary>
        /// This methods checks if the vehicleId for the given fleet exists. Called from services program
        /// </summary>
        /// <param name="vehicleId">VehicleId to be searched</param>
        /// <returns>RegistrantDto </returns>
        public RegistrantDto registrationCheck(int vehicleId)
		{
			//getting logger instance
			logger.debug("Entering RegistrantDaoSql.registrationCheck()");

			// Stays null when no row is found, so a null return means the vehicle id has no
			// registration.
			RegistrantDto regDto = null;
			IDbConnection connection = null;			
			IDbCommand selectCmd = null;
			IDataReader rs = null;
			// The map is only used to list the inputs in the fatal log message if the query fails.
			Dictionary<String, Object> inputParamMap = new Dictionary<String, Object>();
			inputParamMap.Add("vehicleId", vehicleId);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
                // FETCH_REG_EXISTS must take exactly one parameter named VEH_ID_IN, as bound
                // below.
                selectCmd = _daoImpl.CreateIDbCommand(connection, FETCH_REG_EXISTS);
					
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCmd, 1);

				_daoImpl.PopulateIDbDataParameter(parameters[0], "VEH_ID_IN",(object)vehicleId);
				
				_daoImpl.AddRange(selectCmd, parameters);

				rs = selectCmd.ExecuteReader();
				// Only the first row is mapped through rsToDto, and any further rows are ignored.
				if(rs.Read())
				{
					regDto = rsToDto(rs);
				}
			} 
			catch(Exception e)
			{					
				// The input map is serialized into the log so the failing vehicle id can be seen
				// alongside the exception.
				logger.fatal("Exception in  " + "RegistrantDaoSql.registrationCheck() -Data[" +
					SerializationUtil.GiveStringOfParas(inputParamMap) + "] Exception @ " + e);
				throw new System.Exception("Exception @ " + "RegistrantDaoSql.registrationCheck() @ " + e.Message, e);
			}
			finally
			{
				// Each resource is released only if it was created, so a failure during connection
				// setup does not cause a second exception here.
				if(connection != null)
					connection.Close();
				if(rs != null)
					rs.Close();
				if(selectCmd != null)
					selectCmd.Dispose();
			}
			//getting logger instance
			logger.debug("Exiting RegistrantDaoSql.registrationCheck()");
			return regDto;
		}

        /// <summary>
        /// This methods checks if the Unit no exists in the db. Called from Update Program
        /// </summary>
        /// <param name="account_nbr">Account Number </param>
        /// <param name="fl_nbr">Fleet Number</param>
        /// <param name="fltExpMm">Fleet Expiration Month</param>
        /// <param name="fltExpCcYy">Fleet Expiration Year</param>
        /// <param name="suppNo">Supplemental Number</param>
        /// <param name="unitNo">Unit NO</param>
        /// <returns>RegistrantDto[] </returns>
		public RegistrantDto[] unitNoExists(int account_nbr,short fl_nbr,short fltExpMm,short fltExpCcYy,short suppNo,string unitNo)
		{
			//getting logger instance
			logger.debug("Entering RegistrantDaoSql.unitNoExists()");

			// The signature takes the month before the year (fltExpMm, fltExpCcYy), but the
			// bindings below place the year at index 2 and the month at index 3, so callers must
			// pass them in signature order.
			IDbConnection connection = null;			
			IDbCommand selectCmd = null;
			IDataReader rs = null;
			// Rows are collected in an untyped ArrayList and converted to a typed array at the
			// end.
			ArrayList regDtos = new ArrayList();
			// The input map is only used to describe the call in the fatal log if the query fails.
			Dictionary<String, Object> inputParamMap = new Dictionary<String, Object>();
			inputParamMap.Add("account_nbr", (object) account_nbr);
			inputParamMap.Add("fl_nbr", (object) fl_nbr);
			inputParamMap.Add("fltExpMm", (object) fltExpMm);
			inputParamMap.Add("fltExpCcYy", (object) fltExpCcYy);
			inputParamMap.Add("suppNo", (object) suppNo);
			inputParamMap.Add("unitNo", (object) unitNo);

			try
			{
				connection = _daoImpl.getDatabaseConnection();
				selectCmd = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_UNIT_NO);
					
				// Ten parameters are needed because account, fleet, expiry year and expiry month
				// are bound twice under different names (_IN and 2_IN). The supplemental and unit
				// number are also bound, so SQL_FETCH_UNIT_NO must use these exact names.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCmd, 10);

				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN",(object)account_nbr);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN",(object)fl_nbr);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN",(object)fltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN",(object)fltExpMm);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "ACCOUNT_NBR2_IN",(object)account_nbr);
				_daoImpl.PopulateIDbDataParameter(parameters[5], "FL_NBR2_IN",(object)fl_nbr);
				_daoImpl.PopulateIDbDataParameter(parameters[6], "FL_EXP_CCYY2_IN",(object)fltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(parameters[7], "FL_EXP_MM2_IN",(object)fltExpMm);
 				_daoImpl.PopulateIDbDataParameter(parameters[8], "SUP_NBR2_IN",(object)suppNo);		
				// The unit number is bound as given, with no trimming or wildcard, so it is
				// compared as the caller passed it.
				_daoImpl.PopulateIDbDataParameter(parameters[9], "UNIT_NBR3_IN",(object)unitNo);  
		
				_daoImpl.AddRange(selectCmd, parameters);

				rs = selectCmd.ExecuteReader();
				
				
				// Unlike the lookups above, every returned row is mapped, so several registrants
				// can come back for one unit number.
				while(rs.Read())
				{
					RegistrantDto regDto =rsToDto(rs);										
					regDtos.Add(regDto);
				}
			} 
			catch(Exception e)
			{
				logger.fatal("Exception in  " + "RegistrantDaoSql.unitNoExists() -Data[" +
					SerializationUtil.GiveStringOfParas(inputParamMap) + "] Exception @ " + e);
				throw new System.Exception("Exception @ " + "RegistrantDaoSql.unitNoExists() @ " + e.Message, e);
			}
			finally
			{
				if(rs != null)
					rs.Close();

				if(selectCmd != null)
					selectCmd.Dispose();
				
				if(connection != null)
					connection.Close();
			}
			
			// Shrinks the list's capacity to its count before the copy. This affects memory only,
			// not the result.
			regDtos.TrimToSize();

			//getting logger instance
			logger.debug("Exiting RegistrantDaoSql.unitNoExists()");

			// ToArray with the element type yields a RegistrantDto[]. With no rows this is an
			// empty array, never null.
			return (RegistrantDto[])regDtos.ToArray(typeof(RegistrantDto));
		}

        /// <summary>
        /// This method is called to update the reg dto
        /// </summary>
        /// <param name="registrantDto">Registration Dto to be updated</param>
        public void updateRegistrant(RegistrantDto registrantDto)
		{
			//getting logger instance
			logger.debug("Entering RegistrantDaoSql.updateRegistrant()");
			
			IDbConnection connection = null;
			IDbCommand updateCmd = null;
			IDataReader rs = null;
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				// UPDATE_REG_TBL is the statement text, and its parameters are filled from the DTO
				// in the next step.
				updateCmd = _daoImpl.CreateIDbCommand(connection, UPDATE_REG_TBL);
										
				// setStatement is handed the update command and the DTO to bind values; the first
				// argument is passed as null here.
				setStatement(null, updateCmd, registrantDto);
				// The affected-row count is discarded, so an update that matches no row completes
				// without error.
				updateCmd.ExecuteNonQuery();
			} 
			catch(Exception e)
			{
				// On failure the DTO's values are written to the log through
				// SerializationUtil.InvokeMethods before rethrowing.
				logger.fatal("Exception in  " + "RegistrantDaoSql.updateRegistrant() -Data[" +
					SerializationUtil.InvokeMethods(registrantDto) + "] Exception @ " + e);
				throw new System.Exception("Exception @ " + "RegistrantDaoSql.updateRegistrant() @ " + e.Message, e);
			}
			finally
			{
				if(connection != null)
					connection.Close();
				if(rs != null)
					rs.Close();
				if(updateCmd != null)
					updateCmd.Dispose();
			}
			//getting logger instance
			logger.debug("exiting RegistrantDaoSql.updateRegistrant()");
		}

		/// <summary>
		/// This method returns all the active vehicles and are not supplementals for a given fleet.
		/// </summary>
		/// <param name="accountNo">Account Number</param>
		/// <param name="fleetNo">Fleet Number</param>
		/// <param name="fleetExpYr">Fleet Year</param>
		/// <param name="fleetExpMonth">Fleet Month</param>
		/// <param name="supNo">Supplemental number</param>
		/// <returns>OldVehicleDto[]</returns>
		public OldVehicleDto[] getActiveVehiclesListForAXV(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo, string unitNoOld, string vinOld, string tag,string flag)
		{
			//getting logger instance
			logger.debug("Entering RegistrantDaoSql.getActiveVehiclesListForAXV()");

			// Holds one OldVehicleDto per matching row and is converted to a typed array on
			// return.
			ArrayList arrList = new ArrayList();

			IDbConnection connection = null;
			IDbCommand selectCmd = null;
			IDataReader rs = null;
			// The SQL is chosen at run time from the flag, so it starts empty and is set in one of
			// the two branches.
			string sqlString = "";
			// All nine inputs are recorded so the fatal log shows exactly which search failed.
			Dictionary<String, Object> inputParamMap = new Dictionary<String, Object>();
			inputParamMap.Add("accountNo", (object) accountNo);
			inputParamMap.Add("fleetNo", (object) fleetNo);
			inputParamMap.Add("fleetExpYr", (object) fleetExpYr);
			inputParamMap.Add("fleetExpMonth",(object) fleetExpMonth);
			inputParamMap.Add("supNo", (object) supNo);
			inputParamMap.Add("unitNoOld", (object) unitNoOld);
			inputParamMap.Add("vinOld", (object) vinOld);
			inputParamMap.Add("tag", (object) tag);
			inputParamMap.Add("flag", (object) flag);

			try
			{
				// Only the exact value "TEMP_PERMIT" selects the first query. Any other flag,
				// including null, takes the else branch, since string == compares values.
				if(flag == "TEMP_PERMIT")
				{
					// Lists active vehicles (VEH_STATUS_IND 'A') on the fleet whose VIN starts
					// with vinOld. The fleet and expiry filters sit on the registration table A,
					// supplementals are not excluded, and model year and make indicator are also
					// selected.
					sqlString = " SELECT A.UNIT_NBR,\r\n" +
						        "                                            A.PLATE_NBR,\r\n" +
						        "                                            C.VIN_ID,\r\n" +
						        "                                            C.MODEL_CCYY,\r\n" +
						        "                                            C.MODEL_MAKE_IND \r\n" +
						        "                                    FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG A," + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH B," + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH C \r\n" +
						        "                                    WHERE \r\n" +
						        "                                        B.VEH_ID = C.VEH_ID \r\n" +
						        "                                        AND B.SEQ_NBR = C.SEQ_NBR \r\n" +
						        "                                        AND B.VEH_STATUS_IND='A' \r\n" +
						        "                                        AND B.REG_ID = A.REG_ID \r\n" +
						        "                                        AND B.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
						        "                                        AND A.FL_NBR = @FL_NBR_IN \r\n" +
						        "                                        AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
						        "                                        AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
						        "                                        AND A.VEH_ID IN \r\n" +
						        "                                                (SELECT VEH_ID \r\n" +
						        "                                                    FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH \r\n" +
						        "                                                    WHERE  VIN_ID LIKE @VIN_ID_IN) ";

					connection = _daoImpl.getDatabaseConnection();
					selectCmd = _daoImpl.CreateIDbCommand(connection, sqlString);

					// This query uses only five parameters, since it has no supplemental subquery
					// and no unit or plate filter.
					IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCmd, 5);

					_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN",(object)accountNo);
					_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN",(object)fleetNo);
					_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN",(object)fleetExpYr);
					_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN",(object)fleetExpMonth);
					// vinOld is trimmed and suffixed with "%" for a prefix match; for example, "
					// 1FT " becomes "1FT%". A null vinOld throws here and is wrapped by the catch
					// below.
					_daoImpl.PopulateIDbDataParameter(parameters[4], "VIN_ID_IN",(object)(vinOld.Trim() + "%"));
					
					_daoImpl.AddRange(selectCmd, parameters);

					rs = selectCmd.ExecuteReader();

					while(rs.Read())
					{	
						// A scratch DTO is filled through its setters, and its values are then
						// read back and trimmed to build the object that is stored.
						OldVehicleDto oldVehicleDtoArr = new OldVehicleDto();                             
            
						String unitNbr = _daoImpl.getStringValue(rs, "UNIT_NBR");
						oldVehicleDtoArr.setUnitNo(unitNbr);

						String plateNbr = _daoImpl.getStringValue(rs, "PLATE_NBR");
						oldVehicleDtoArr.setTag(plateNbr);

						String vinId = _daoImpl.getStringValue(rs, "VIN_ID");
						oldVehicleDtoArr.setVin(vinId);

						String modelCcyy = _daoImpl.getStringValue(rs, "MODEL_CCYY");
						oldVehicleDtoArr.setModelCcYy(modelCcyy);

						String modelMakeInd = _daoImpl.getStringValue(rs, "MODEL_MAKE_IND");
						oldVehicleDtoArr.setMakeInd(modelMakeInd);

						// The sixth constructor argument joins VIN, make and model year with
						// slashes. For example, VIN "1FT123", make "AB" and year "2019" give
						// "1FT123/AB/2019".
						arrList.Add(new OldVehicleDto(oldVehicleDtoArr.getUnitNo().Trim(),oldVehicleDtoArr.getVin().Trim(),oldVehicleDtoArr.getMakeInd().Trim(),oldVehicleDtoArr.getModelCcYy().Trim(),oldVehicleDtoArr.getTag().Trim(),oldVehicleDtoArr.getVin().Trim() + "/" + oldVehicleDtoArr.getMakeInd().Trim() + "/" + oldVehicleDtoArr.getModelCcYy().Trim()));

					}
				}
				else
				{
					// Lists active vehicles on the fleet, filtering on the fleet-vehicle table B.
					// It drops any vehicle listed in MCS_IR_VEH_SUP for the same fleet and
					// supplemental, then prefix-matches unit number, VIN and plate.
					sqlString = " SELECT A.UNIT_NBR,\r\n" +
						        "                                            A.PLATE_NBR,\r\n" +
						        "                                            C.VIN_ID \r\n" +
						        "                                    FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG A," + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH B," + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH C \r\n" +
						        "                                    WHERE \r\n" +
						        "                                            B.VEH_ID = C.VEH_ID \r\n" +
						        "                                        AND B.SEQ_NBR = C.SEQ_NBR \r\n" +
						        "                                        AND B.VEH_STATUS_IND='A' \r\n" +
						        "                                        AND B.REG_ID = A.REG_ID \r\n" +
						        "                                        AND B.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
						        "                                        AND B.FL_NBR = @FL_NBR_IN \r\n" +
						        "                                        AND B.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
						        "                                        AND B.FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
						        "                                        AND \r\n" +
						        "                                            B.VEH_ID NOT IN (SELECT VEH_ID \r\n" +
						        "                                                              FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP D \r\n" +
						        "                                                              WHERE D.ACCOUNT_NBR = @ACCOUNT_NBR2_IN \r\n" +
						        "                                                              AND D.FL_NBR = @FL_NBR2_IN \r\n" +
						        "                                                              AND D.FL_EXP_CCYY = @FL_EXP_CCYY2_IN \r\n" +
						        "                                                              AND D.FL_EXP_MM = @FL_EXP_MM2_IN \r\n" +
						        "                                                              AND SUP_NBR= @SUP_NBR2_IN ) \r\n" +
						        "                                        AND A.UNIT_NBR LIKE @UNIT_NBR_IN \r\n" +
						        "                                        AND C.VIN_ID LIKE @VIN_ID_IN \r\n" +
						        "                                        AND A.PLATE_NBR LIKE @PLATE_NBR_IN";

					connection = _daoImpl.getDatabaseConnection();
					selectCmd = _daoImpl.CreateIDbCommand(connection, sqlString);

					// Twelve parameters are needed: the fleet keys twice (main query and
					// supplemental subquery), the supplemental number, and the three LIKE
					// patterns.
					IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCmd, 12);

					_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN",(object)accountNo);
					_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN",(object)fleetNo);
					_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN",(object)fleetExpYr);
					_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN",(object)fleetExpMonth);
					_daoImpl.PopulateIDbDataParameter(parameters[4], "ACCOUNT_NBR2_IN", (object)accountNo);
					_daoImpl.PopulateIDbDataParameter(parameters[5], "FL_NBR2_IN", (object)fleetNo);
					_daoImpl.PopulateIDbDataParameter(parameters[6], "FL_EXP_CCYY2_IN", (object)fleetExpYr);
					_daoImpl.PopulateIDbDataParameter(parameters[7], "FL_EXP_MM2_IN", (object)fleetExpMonth);
					_daoImpl.PopulateIDbDataParameter(parameters[8], "SUP_NBR2_IN", (object)supNo);	
					// Each search value is trimmed and given a trailing "%". A blank value becomes
					// "%", which matches any non-null column, so that filter has no narrowing
					// effect.
					_daoImpl.PopulateIDbDataParameter(parameters[9], "UNIT_NBR_IN",(object)(unitNoOld.Trim() + "%"));
					_daoImpl.PopulateIDbDataParameter(parameters[10], "VIN_ID_IN",(object)(vinOld.Trim() + "%"));
					// tag is the plate number search value, and like unitNoOld and vinOld it must
					// be non-null or Trim throws.
					_daoImpl.PopulateIDbDataParameter(parameters[11], "PLATE_NBR_IN",(object)(tag.Trim() + "%"));
					
					_daoImpl.AddRange(selectCmd, parameters);

					rs = selectCmd.ExecuteReader();

					// Every matching row is mapped, so the result can hold many vehicles.
					while(rs.Read())
					{
						OldVehicleDto oldVehicleDtoArr = new OldVehicleDto();    

						String unitNbr = _daoImpl.getStringValue(rs, "UNIT_NBR");
						oldVehicleDtoArr.setUnitNo(unitNbr);

						String plateNbr = _daoImpl.getStringValue(rs, "PLATE_NBR");
						oldVehicleDtoArr.setTag(plateNbr);

						String vinId = _daoImpl.getStringValue(rs, "VIN_ID");
						oldVehicleDtoArr.setVin(vinId);
                       
			     
						// This branch uses the three-argument constructor, so model year, make and
						// the combined description are not filled.
						arrList.Add(new OldVehicleDto(oldVehicleDtoArr.getUnitNo().Trim(),oldVehicleDtoArr.getVin().Trim(),oldVehicleDtoArr.getTag().Trim()));
					} 
				}
			} 
			catch(Exception e)
			{
				logger.fatal("Exception occured in RegistrantDaoSql.getActiveVehiclesListForAXV()-Data[" +
					SerializationUtil.GiveStringOfParas(inputParamMap) + "]" +e );
				throw new System.Exception("Exception @ " + "RegistrantDaoSql.getActiveVehiclesListForAXV() @ " + e.Message, e);
			}
			finally
			{
				// Each resource is closed only if it was created before any failure.
				if(connection != null)
					connection.Close();

				if(rs != null)
					rs.Close();

				if(selectCmd != null)
					selectCmd.Dispose();
			}    

			//getting logger instance
			logger.debug("Exiting RegistrantDaoSql.getActiveVehiclesListForAXV()");
			// The ArrayList is copied into a typed OldVehicleDto[], which is empty when no row
			// matched.
			return (OldVehicleDto[])arrList.ToArray(typeof(OldVehicleDto));
		}


		/// <summary>
		/// This method returns an active vehicle that is not a supplemental for a given fleet.
		/// This is called from UpdProgram only
		/// </summary>
		/// <param name="accountNo">Account Number</param>
		/// <param name="fleetNo">Fleet Number</param>
		/// <param name="fleetExpYr">Fleet Year</param>
		/// <param name="fleetExpMonth">Fleet Month</param>
		/// <param name="supNo">Supplemental number</param>
		/// <param name="paramValue">Unit number, VIN or plate number to be searched</param>
		/// <param name="flag">U for unit number, V for VIN, T for plate number</param>
		/// <returns>OldVehicleDto</returns>
		public OldVehicleDto getActiveVehicleForAXV(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo, string paramValue, char flag)
		{

			//getting logger instance
			logger.debug("Entering RegistrantDaoSql.getActiveVehicleForAXV()");

			ArrayList arrList = new ArrayList();

			IDbConnection connection = null;
			IDbCommand selectCmd = null;
			IDataReader rs = null;
			string sqlString = "";
			// Stays null when no row is found, so callers receive null rather than an empty DTO
			// for a miss.
			OldVehicleDto oldVehicleDtoArrLst=null;
			// The input map, including the flag, is only used for the fatal log message.
			Dictionary<String, Object> inputParamMap = new Dictionary<String, Object>();
			inputParamMap.Add("accountNo", (object) accountNo);
			inputParamMap.Add("fleetNo", (object) fleetNo);
			inputParamMap.Add("fleetExpYr", (object) fleetExpYr);
			inputParamMap.Add("fleetExpMonth",(object) fleetExpMonth);
			inputParamMap.Add("supNo", (object) supNo);
			inputParamMap.Add("paramValue", (object) paramValue);
			inputParamMap.Add("flag", (object) flag);

			try
			{
				// The flag picks the column compared with paramValue: 'U' for unit number, 'V' for
				// VIN, 'T' for plate number. All three queries name that value @UNIT_NBR3_IN, so
				// the same binding below serves every branch.
				if(flag == 'U' )
				{
					// The unit number search applies the fleet and expiry filters to the
					// registration table A and uses DISTINCT to collapse repeated rows.
					sqlString = " SELECT DISTINCT  A.UNIT_NBR,\r\n" +
						        "                                            A.PLATE_NBR,\r\n" +
						        "                                            C.VIN_ID \r\n" +
						        "                                FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG A," + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH B," + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH C \r\n" +
						        "                            WHERE \r\n" +
						        "                                    B.VEH_ID = C.VEH_ID \r\n" +
						        "                                AND B.SEQ_NBR = C.SEQ_NBR \r\n" +
						        "                                AND B.VEH_STATUS_IND='A' \r\n" +
						        "                                AND B.REG_ID = A.REG_ID \r\n" +
						        "                                AND B.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
						        "                                AND A.FL_NBR = @FL_NBR_IN \r\n" +
						        "                                AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
						        "                                AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
						        "                                AND \r\n" +
						        "                                        B.VEH_ID NOT IN (SELECT VEH_ID \r\n" +
						        "                                                          FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP D \r\n" +
						        "                                                          WHERE D.ACCOUNT_NBR = @ACCOUNT_NBR2_IN \r\n" +
						        "                                                          AND D.FL_NBR = @FL_NBR2_IN \r\n" +
						        "                                                          AND D.FL_EXP_CCYY = @FL_EXP_CCYY2_IN \r\n" +
						        "                                                          AND D.FL_EXP_MM = @FL_EXP_MM2_IN \r\n" +
						        "                                                          AND SUP_NBR= @SUP_NBR2_IN ) \r\n" +
						        "                                AND A.UNIT_NBR = @UNIT_NBR3_IN ";

			    }
				else if(flag == 'V' )
				{
					// The VIN search applies the fleet and expiry filters to the fleet-vehicle
					// table B rather than A.
					sqlString = " SELECT DISTINCT A.UNIT_NBR,\r\n" +
						        "                                            A.PLATE_NBR,\r\n" +
						        "                                            C.VIN_ID \r\n" +
						        "                                FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG A," + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH B," + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH C \r\n" +
						        "                                WHERE \r\n" +
						        "                                        B.VEH_ID = C.VEH_ID \r\n" +
						        "                                    AND B.SEQ_NBR = C.SEQ_NBR \r\n" +
						        "                                    AND B.VEH_STATUS_IND='A'\r\n" +
						        "                                    AND B.REG_ID = A.REG_ID \r\n" +
						        "                                    AND B.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
						        "                                    AND B.FL_NBR = @FL_NBR_IN \r\n" +
						        "                                    AND B.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
						        "                                    AND B.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
						        "                                    AND \r\n" +
						        "                                            B.VEH_ID NOT IN (SELECT D.VEH_ID \r\n" +
						        "                                                              FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP D \r\n" +
						        "                                                              WHERE D.ACCOUNT_NBR = @ACCOUNT_NBR2_IN \r\n" +
						        "                                                              AND D.FL_NBR = @FL_NBR2_IN \r\n" +
						        "                                                              AND D.FL_EXP_CCYY = @FL_EXP_CCYY2_IN \r\n" +
						        "                                                              AND D.FL_EXP_MM = @FL_EXP_MM2_IN \r\n" +
						        "                                                              AND D.SUP_NBR= @SUP_NBR2_IN ) \r\n" +
						        "                                    AND C.VIN_ID = @UNIT_NBR3_IN";
			    }
				else if(flag=='T')
				{
					// The plate search filters the fleet on table A and, unlike the other two
					// branches, selects without DISTINCT.
					sqlString = " SELECT A.UNIT_NBR,\r\n" +
						        "                                      A.PLATE_NBR,\r\n" +
						        "                                      C.VIN_ID \r\n" +
						        "                                FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG A," + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH B," + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH C \r\n" +
						        "                             WHERE \r\n" +
						        "                                    B.VEH_ID = C.VEH_ID\r\n" +
						        "                                AND B.SEQ_NBR = C.SEQ_NBR \r\n" +
						        "                                AND B.VEH_STATUS_IND='A'\r\n" +
						        "                                AND B.REG_ID = A.REG_ID \r\n" +
						        "                                AND B.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
						        "                                AND A.FL_NBR = @FL_NBR_IN \r\n" +
						        "                                AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
						        "                                AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
						        "                                AND \r\n" +
						        "                                        B.VEH_ID NOT IN (SELECT VEH_ID \r\n" +
						        "                                                          FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP D \r\n" +
						        "                                                          WHERE D.ACCOUNT_NBR = @ACCOUNT_NBR2_IN \r\n" +
						        "                                                          AND D.FL_NBR = @FL_NBR2_IN \r\n" +
						        "                                                          AND D.FL_EXP_CCYY = @FL_EXP_CCYY2_IN \r\n" +
						        "                                                          AND D.FL_EXP_MM = @FL_EXP_MM2_IN \r\n" +
						        "                                                          AND SUP_NBR= @SUP_NBR2_IN ) \r\n" +
						        "                                 AND A.PLATE_NBR = @UNIT_NBR3_IN";
				}

				// The connection is opened only after the SQL text has been chosen.
				connection = _daoImpl.getDatabaseConnection();
				selectCmd = _daoImpl.CreateIDbCommand(connection, sqlString);

				// Ten parameters fit every branch: the fleet keys for the main query, the same
				// keys plus supplemental for the exclusion subquery, and the search value.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCmd, 10);

				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN",(object)accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN",(object)fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN",(object)fleetExpYr);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN",(object)fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "ACCOUNT_NBR2_IN", (object)accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[5], "FL_NBR2_IN", (object)fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[6], "FL_EXP_CCYY2_IN", (object)fleetExpYr);
				_daoImpl.PopulateIDbDataParameter(parameters[7], "FL_EXP_MM2_IN", (object)fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[8], "SUP_NBR2_IN", (object)supNo);	
				// paramValue is bound as-is, with no trimming or wildcard, so it must equal the
				// stored unit number, VIN or plate exactly.
				_daoImpl.PopulateIDbDataParameter(parameters[9], "UNIT_NBR3_IN",(object)paramValue);  
		
				_daoImpl.AddRange(selectCmd, parameters);

				rs = selectCmd.ExecuteReader();

				// Only the first matching row is returned, even if the query yields several.
				if(rs.Read())
				{
					// Only unit number, plate and VIN are set on the returned DTO.
					oldVehicleDtoArrLst = new OldVehicleDto();                             
           
					string unitNbr = _daoImpl.getStringValue(rs, "UNIT_NBR");
					oldVehicleDtoArrLst.setUnitNo(unitNbr);

					string plateNbr = _daoImpl.getStringValue(rs, "PLATE_NBR");
					oldVehicleDtoArrLst.setTag(plateNbr);

					string vinId = _daoImpl.getStringValue(rs, "VIN_ID");
					oldVehicleDtoArrLst.setVin(vinId);

				}

			} 
			catch(Exception e)
			{
				logger.fatal("Exception occured in RegistrantDaoSql.getActiveVehicleForAXV()-Data[" +
					SerializationUtil.GiveStringOfParas(inputParamMap) + "]" +e );
				// The rethrown exception keeps the original as its inner exception so the database
				// error is not lost.
				throw new System.Exception("Exception @ " + "exiting RegistrantDaoSql.getActiveVehicleForAXV() @ " + e.Message, e);
			}
			finally
			{
				if(connection != null)
					connection.Close();

				if(rs != null)
					rs.Close();

				if(selectCmd != null)
					selectCmd.Dispose();
			}    

		

			//getting logger instance
			logger.debug("Exiting RegistrantDaoSql.getActiveVehicleForAXV()");
			// This is a DTO for the first match, or null when no vehicle matched.
			return oldVehicleDtoArrLst;
		}

	}
}
