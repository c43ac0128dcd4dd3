/*
 * Reads vehicle rows and correction-supplement rows for error correction through the shared
 * data-access helper _daoImpl and hands them back as DTOs or DTO arrays. Every method follows the
 * same sequence: open a connection, build a command from a SQL constant, create a parameter array
 * of fixed size, fill it by index, attach it, run a reader, map the rows, and finally release the
 * reader, command and connection. Five of the methods map rows with rsToDto, so they differ mainly
 * in the SQL constant and the keys they bind; searchVehiclesupp and getVehDetails read their
 * columns directly. A failure is logged as fatal and rethrown as a plain Exception whose message
 * names the method and whose InnerException is the original error.
 */
using System; 
using System.Collections.Generic; 
using System.Data; 
using System.Data.SqlClient; 
using IRPDataLayer.ErrorCorrection.Dao; 
using Utility.Standard.DataLayer.Abstract; 
using Utility.Standard.Dto.Errorcorrection; 
using Utility.Standard.Dto.IRP; 
using Utility.Standard.Util; 

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
	public partial class CorrectionOriginalVehicleSupplementDaoSql : BasicDao, CorrectionOriginalVehicleSupplementDao
	{
		/// <summary>
		/// Searches vehicles by any mix of filters. A numeric filter equal to -1 and a blank string
		/// filter mean "not given" and add neither a condition nor a parameter. Each result row
		/// becomes one SearchVehilceDto with unit, plate, VIN and vehicle id. If nothing matches,
		/// the result is an empty array.
		/// </summary>
		public SearchVehilceDto[] searchVehiclesupp(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, string vinId, string unitNo, string plateNo, int corUid)
		{
			logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.searchVehiclesupp()");
			List<SearchVehilceDto> searchVehDtoList = new List<SearchVehilceDto>();
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			Dictionary<string, object> logPara = new Dictionary<string, object>();
			logPara.Add("accountNo", accountNo);
			logPara.Add("fleetNo", fleetNo);
			logPara.Add("fleetExpYear", fleetExpYear);
			logPara.Add("fltExpMm", fltExpMm);
			logPara.Add("suppNo", suppNo);
			logPara.Add("vinId", vinId);
			logPara.Add("unitNo", unitNo);
			logPara.Add("plateNo", plateNo);
			logPara.Add("corUid", corUid);
			try
			{
				//make query dynamic to take care of default values
				int cnt = 0;
				// cnt counts the conditions added and later sizes the parameter array, so it must
				// equal the number of parameters populated after the command is built.
				string strCondition = "";
				// Each test in this chain is mirrored by one in the binding chain below. Both
				// chains must keep the same tests in the same order, because values are written by
				// position through the running index para; a mismatch would bind a value under the
				// wrong slot or overrun the array.
				if (accountNo != -1)
				{
					strCondition = ConcateSqlQueryUtil.concateSqlQuery(strCondition, "A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
					cnt = cnt + 1;
				}
				if (fleetNo != -1)
				{
					strCondition = ConcateSqlQueryUtil.concateSqlQuery(strCondition, "A.FL_NBR = @FL_NBR_IN ");
					cnt = cnt + 1;
				}
				if (fleetExpYear != -1)
				{
					strCondition = ConcateSqlQueryUtil.concateSqlQuery(strCondition, "A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
					cnt = cnt + 1;
				}
				if (fltExpMm != -1)
				{
					strCondition = ConcateSqlQueryUtil.concateSqlQuery(strCondition, "A.FL_EXP_MM = @FL_EXP_MM_IN ");
					cnt = cnt + 1;
				}
				if (suppNo != -1)
				{
					strCondition = ConcateSqlQueryUtil.concateSqlQuery(strCondition, "A.SUP_NBR = @SUP_NBR_IN ");
					cnt = cnt + 1;
				}
				// String filters go through StringUtil.isNotBlank, so the same test guards both
				// the condition here and the trimmed binding below; null and empty strings never
				// reach Trim.
				if (StringUtil.isNotBlank(vinId))
				{
					strCondition = ConcateSqlQueryUtil.concateSqlQuery(strCondition, "B.VIN_ID = @VIN_ID_IN ");
					cnt = cnt + 1;
				}
				if (StringUtil.isNotBlank(unitNo))
				{
					strCondition = ConcateSqlQueryUtil.concateSqlQuery(strCondition, "C.UNIT_NBR = @UNIT_NBR_IN ");
					cnt = cnt + 1;
				}
				if (StringUtil.isNotBlank(plateNo))
				{
					strCondition = ConcateSqlQueryUtil.concateSqlQuery(strCondition, "C.PLATE_NBR = @PLATE_NBR_IN ");
					cnt = cnt + 1;
				}
				if (corUid != -1)
				{
					// corUid uses the same -1 default as the other numeric filters, so a
					// correction id of -1 can never be searched for explicitly.
					strCondition = ConcateSqlQueryUtil.concateSqlQuery(strCondition, "A.COR_UID = @COR_UID_IN ");
					cnt = cnt + 1;
				}

				// Append the order by code
				strCondition += " ORDER BY  VIN_ID, UNIT_NBR, PLATE_NBR";
				// When any condition is given, the base query is extended with " AND " followed by the collected conditions.
				// The first six characters of the built string are dropped, which removes the
				// leading connector that ConcateSqlQueryUtil puts in front of the first condition.
				// For example, with only account and fleet given, the tail becomes " AND
				// A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ... A.FL_NBR = @FL_NBR_IN  ORDER BY ...".
				strCondition = cnt > 0 ? " AND " + strCondition.Substring(6) : strCondition;
				// The built tail is appended straight to SQL_GET_SUPP_FOR_VEH_ERROR_CORRECTION.
				// That constant must therefore accept either " AND conditions ORDER BY ..." or,
				// when cnt is 0, a bare " ORDER BY ..." as its direct continuation.
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_GET_SUPP_FOR_VEH_ERROR_CORRECTION + strCondition);
				// Add parameters
				int para = 0;
				// The array length is cnt and may be 0 when no filter is given; then nothing is
				// populated and AddRange gets an empty array. For example, accountNo 123, vinId "
				// X1 " and every other filter at -1 or blank give cnt 2, parameters[0]
				// ACCOUNT_NBR_IN = 123 and parameters[1] VIN_ID_IN = "X1".
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, cnt);
				if (accountNo != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[para], " ACCOUNT_NBR_IN ", accountNo);
					para = para + 1;
				}
				if (fleetNo != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[para], " FL_NBR_IN ", fleetNo);
					para = para + 1;
				}
				if (fleetExpYear != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[para], " FL_EXP_CCYY_IN ", fleetExpYear);
					para = para + 1;
				}
				if (fltExpMm != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[para], " FL_EXP_MM_IN ", fltExpMm);
					para = para + 1;
				}
				if (suppNo != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[para], " SUP_NBR_IN ", suppNo);
					para = para + 1;
				}
				if (StringUtil.isNotBlank(vinId))
				{
					// Only the bound value is trimmed. The blank check has already rejected
					// whitespace-only input, so the string bound here is never empty.
					_daoImpl.PopulateIDbDataParameter(parameters[para], " VIN_ID_IN ", vinId.Trim());
					para = para + 1;
				}
				if (StringUtil.isNotBlank(unitNo))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[para], " UNIT_NBR_IN ", unitNo.Trim());
					para = para + 1;
				}
				if (StringUtil.isNotBlank(plateNo))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[para], " PLATE_NBR_IN ", plateNo.Trim());
					para = para + 1;
				}
				if (corUid != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[para], " COR_UID_IN ", corUid);
					para = para + 1;
				}
				_daoImpl.AddRange(command, parameters);
				// The reader is assigned before it is read, so the finally block can close it even
				// if mapping throws halfway through the results.
				reader = command.ExecuteReader();
				// Execute and create List
				while (reader.Read())
				{
					SearchVehilceDto searchVehDto = new SearchVehilceDto();
					// The unitNo, plateNo and vinId parameters are reused here as row temporaries.
					// Their filter values were already bound above, so overwriting them does not
					// change the running query.
					unitNo = _daoImpl.getStringValue(reader, "UNIT_NBR");
					searchVehDto.UnitNo = unitNo;
					plateNo = _daoImpl.getStringValue(reader, "PLATE_NBR");
					searchVehDto.PlateNo = plateNo;
					vinId = _daoImpl.getStringValue(reader, "VIN_ID");
					searchVehDto.VIN = vinId;
					searchVehDto.VehId = _daoImpl.getIntValue(reader, "VEH_ID");
					searchVehDtoList.Add(searchVehDto);
				}
			} // This has to be catch because exception is validated from caller class
			catch (Exception e)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.searchVehiclesupp() ");
				// The wrapper keeps e as InnerException, so the provider's original error and
				// stack trace stay reachable even though the outer type is a plain Exception.
				throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.searchVehicleSupp() @ " + e.Message, e);
			}
			finally
			{

				// This cleanup has no inner try. An exception thrown while closing leaves the
				// finally block and takes the place of any exception already on its way out of the
				// catch.
				if (reader != null)
				reader.Close();
				if (connection != null)
				connection.Close();
				if (command != null)
				command.Dispose();
			}
			logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.searchVehiclesupp()");
			// ToArray on the list always yields an array, never null; it is empty when no rows
			// matched.
			return searchVehDtoList.ToArray();
		}
		/// <summary>
		/// Loads one vehicle by id. It returns null when the query yields no row, and reads only
		/// the first row if several come back.
		/// </summary>
		public VehicleDto getVehDetails(string vehicleId)
		{
			logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.getVehDetails()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			List<VehicleDto> vehicleDtoLst = new List<VehicleDto>();
			VehicleDto vehDto = null;
			Dictionary<string, object> logPara = new Dictionary<string, object>();
			logPara.Add("vehicleId", vehicleId);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_GET_VEHICLE_DETAILS);
				// Add parameters
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
				// The id is bound as the string the caller passed in; it is parsed to an int only
				// when the DTO is built.
				_daoImpl.PopulateIDbDataParameter(parameters[0], "VEH_ID_IN", vehicleId);
				_daoImpl.AddRange(command, parameters);
				reader = command.ExecuteReader();
				if (reader.Read())
				{
					vehDto = new VehicleDto();
					// Convert.ToInt32 parses the same string after the query has run. A
					// non-numeric or out-of-range id throws here and is wrapped by the catch
					// below, while a null id becomes 0.
					vehDto.setVehId(Convert.ToInt32(vehicleId));
					string vin = _daoImpl.getStringValue(reader, "VIN_ID");
					string modelCcyy = _daoImpl.getStringValue(reader, "MODEL_CCYY");
					short axles = _daoImpl.getShortValue(reader, "AXLES");
					short combinedAxles = _daoImpl.getShortValue(reader, "COMBINED_AXLES");
					short seats = _daoImpl.getShortValue(reader, "SEATS");
					int unladenWgt = _daoImpl.getIntValue(reader, "UNLADEN_WGT");
					string color = _daoImpl.getStringValue(reader, "COLOR");
					string modelMakeInd = _daoImpl.getStringValue(reader, "MODEL_MAKE_IND");
					string fuelTypeInd = _daoImpl.getStringValue(reader, "FUEL_TYPE_IND");
					string bodyStyleInd = _daoImpl.getStringValue(reader, "BODY_STYLE_IND");
					// Both timestamps come back as non-nullable DateTime values, so how a null
					// column is represented is decided inside getDateTimeValue.
					DateTime vehicleSrvcTs = _daoImpl.getDateTimeValue(reader, "VEH_SRVC_TS");
					DateTime lastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
					string lastUpdUserId = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
					int seqNo = _daoImpl.getIntValue(reader, "SEQ_NBR");
					vehDto.setVin(vin);
					vehDto.setModelCcYy(modelCcyy);
					vehDto.setAxles(axles);
					vehDto.setCombinedAxles(combinedAxles);
					vehDto.setSeats(seats);
					vehDto.setUnladenWgt(unladenWgt);
					vehDto.setColor(color);
					vehDto.setModelMakeInd(modelMakeInd);
					vehDto.setFuelTypeInd(fuelTypeInd);
					vehDto.setBodyStyleInd(bodyStyleInd);
					vehDto.setVehicleSrvcTs(vehicleSrvcTs);
					vehDto.setLastUpdTs(lastUpdTs);
					vehDto.setLastUpdUserId(lastUpdUserId);
					vehDto.setSeqNo(seqNo);
				}
			} // This has to be catch because exception is validated from caller class
			catch (Exception e)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.getVehDetails()");
				throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.getVehDetails() @ " + e.Message, e);
			}
			finally
			{
				// Cleanup errors are swallowed, so a failure while closing cannot replace an
				// exception from the try block or stop the method from returning vehDto.
				try
				{

					if (reader != null)
					reader.Close();
					if (command != null)
					command.Dispose();
					if (connection != null)
					connection.Close();
				}
				catch (Exception)
				{
				}
			}
			logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.getVehDetails()");
			return vehDto;
		}
		/// <summary>
		/// Lists correction-supplement rows for one vehicle. Each row goes through rsToDto, and any
		/// null it returns is dropped, so the array can be shorter than the row count.
		/// </summary>
		public CorrectionVehicleSupplementDto[] getCorrOriVehSupDetails(string vehicleId)
		{
			logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.getCorrOriVehSupDetails()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			List<CorrectionVehicleSupplementDto> correctionVehicleSupplementDtoLst = new List<CorrectionVehicleSupplementDto>();
			Dictionary<string, object> logPara = new Dictionary<string, object>();
			logPara.Add("vehicleId", vehicleId);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_CORR_VEH_SUPP_DETAILS);
				// Add parameters
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "VEH_ID_IN", vehicleId);
				_daoImpl.AddRange(command, parameters);
				reader = command.ExecuteReader();
				// Execute and create List
				while (reader.Read())
				{
					CorrectionVehicleSupplementDto correctionVehicleSupplementDto1 = null;
					correctionVehicleSupplementDto1 = rsToDto(reader);
					if (correctionVehicleSupplementDto1 == null)
					{
					}
					else
					{
						correctionVehicleSupplementDtoLst.Add(correctionVehicleSupplementDto1);
					}
				}
			} // This has to be catch because exception is validated from caller class
			catch (Exception e)
			{
				// This fatal log also writes the serialized logPara values and the full exception
				// text. searchVehiclesupp, getVehDetails and getPreviouesSuppVeh log only the
				// method name.
				logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.getCorrOriVehSupDetails() -Data[" + SerializationUtil.GiveStringOfParas(logPara) + "] Exception @ " + e?.ToString());
				throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.getCorrOriVehSupDetails() @ " + e.Message, e);
			}
			finally
			{
				try
				{

					if (reader != null)
					reader.Close();

					if (connection != null)
					connection.Close();

					if (command != null)
					command.Dispose();
				}
				catch (Exception)
				{
				}
			}
			logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.getCorrOriVehSupDetails()");
			logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.getCorrOriVehSupDetails()");
			return correctionVehicleSupplementDtoLst.ToArray();
		}
		/// <summary>
		/// Works like getCorrOriVehSupDetails but is narrowed by a correction id. Both keys are
		/// bound as the strings passed in, in the order vehicle then correction.
		/// </summary>
		public CorrectionVehicleSupplementDto[] getCorrOriVehSupDetailsForCMVAudit(string vehicleId, string CorUID)
		{
			logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.getCorrOriVehSupDetailsForCMVAudit()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			List<CorrectionVehicleSupplementDto> correctionVehicleSupplementDtoLst = new List<CorrectionVehicleSupplementDto>();
			Dictionary<string, object> logPara = new Dictionary<string, object>();
			logPara.Add("vehicleId", vehicleId);
			logPara.Add("CorUID", CorUID);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_CORR_VEH_SUPP_DETAILS_CMV_AUD);
				// Add parameters
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "VEH_ID_IN", vehicleId);
				// This parameter is named COR_UID, without the _IN suffix used by every other
				// method, and it must match the placeholder spelled in
				// SQL_FETCH_CORR_VEH_SUPP_DETAILS_CMV_AUD.
				_daoImpl.PopulateIDbDataParameter(parameters[1], "COR_UID", CorUID);
				_daoImpl.AddRange(command, parameters);
				reader = command.ExecuteReader();
				// Execute and create List
				while (reader.Read())
				{
					CorrectionVehicleSupplementDto correctionVehicleSupplementDto1 = null;
					correctionVehicleSupplementDto1 = rsToDto(reader);
					if (correctionVehicleSupplementDto1 == null)
					{
					}
					else
					{
						correctionVehicleSupplementDtoLst.Add(correctionVehicleSupplementDto1);
					}
				}
			} // This has to be catch because exception is validated from caller class
			catch (Exception e)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.getCorrOriVehSupDetailsForCMVAudit() -Data[" + SerializationUtil.GiveStringOfParas(logPara) + "] Exception @ " + e?.ToString());
				throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.getCorrOriVehSupDetailsForCMVAudit() @ " + e.Message, e);
			}
			finally
			{
				try
				{

					if (reader != null)
					reader.Close();

					if (connection != null)
					connection.Close();

					if (command != null)
					command.Dispose();
				}
				catch (Exception)
				{
				}
			}
			logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.getCorrOriVehSupDetailsForCMVAudit()");
			return correctionVehicleSupplementDtoLst.ToArray();
		}
		/// <summary>
		/// Fetches supplement rows for one vehicle, identified by the full fleet key (account,
		/// fleet, expiry year, expiry month, supplement) plus a correction id. Nulls from rsToDto
		/// are dropped.
		/// </summary>
		public CorrectionVehicleSupplementDto[] fetchSubsequentSuppDetails(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, int corUid, int vehicleId)
		{
			logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.fetchSubsequentSuppDetails()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			List<CorrectionVehicleSupplementDto> correctionVehicleSupplementDtoLst = new List<CorrectionVehicleSupplementDto>();
			Dictionary<string, object> logPara = new Dictionary<string, object>();
			logPara.Add("accountNo", accountNo);
			logPara.Add("fleetNo", fleetNo);
			logPara.Add("fleetExpYear", fleetExpYear);
			logPara.Add("fltExpMm", fltExpMm);
			logPara.Add("suppNo", suppNo);
			logPara.Add("corUid", corUid);
			logPara.Add("vehicleId", vehicleId);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_VEH_ID_DETAILS);
				// Add parameters
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 7);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNo);
				// Here VEH_ID_IN takes slot 5 and COR_UID_IN slot 6, the reverse of
				// fetchSupDetails and getPreviouesSuppVeh; keep each method's slots aligned with
				// its own SQL constant.
				_daoImpl.PopulateIDbDataParameter(parameters[5], "VEH_ID_IN", vehicleId);
				_daoImpl.PopulateIDbDataParameter(parameters[6], "COR_UID_IN", corUid);
				_daoImpl.AddRange(command, parameters);
				reader = command.ExecuteReader();
				// Execute and create List
				while (reader.Read())
				{
					CorrectionVehicleSupplementDto correctionVehicleSupplementDto1 = null;
					correctionVehicleSupplementDto1 = rsToDto(reader);
					if (correctionVehicleSupplementDto1 == null)
					{
					}
					else
					{
						correctionVehicleSupplementDtoLst.Add(correctionVehicleSupplementDto1);
					}
				}
			} // This has to be catch because exception is validated from caller class
			catch (Exception e)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.fetchSubsequentSuppDetails() -Data[" + SerializationUtil.GiveStringOfParas(logPara) + "] Exception @ " + e?.ToString());
				throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.fetchSubsequentSuppDetails() @ " + e.Message, e);
			}
			finally
			{
				try
				{

					if (reader != null)
					reader.Close();

					if (connection != null)
					connection.Close();

					if (command != null)
					command.Dispose();
				}
				catch (Exception)
				{
				}
			}
			logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.fetchSubsequentSuppDetails()");
			return correctionVehicleSupplementDtoLst.ToArray();
		}
		/// <summary>
		/// Same key shape as fetchSubsequentSuppDetails, run against SQL_FETCH_COR_ORI_VEH_SUP,
		/// with the supplement number taken from oldSuppNbr.
		/// </summary>
		public CorrectionVehicleSupplementDto[] fetchSupDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short oldSuppNbr, int corUid, int vehId)
		{
			logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.fetchSupDetails()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			List<CorrectionVehicleSupplementDto> correctionVehicleSupplementDtoLst = new List<CorrectionVehicleSupplementDto>();
			Dictionary<string, object> logPara = new Dictionary<string, object>();
			logPara.Add("accountNbr", accountNbr);
			logPara.Add("fltNbr", fltNbr);
			logPara.Add("fltExpCcYy", fltExpCcYy);
			logPara.Add("fltExpMm", fltExpMm);
			logPara.Add("oldSuppNbr", oldSuppNbr);
			logPara.Add("corUid", corUid);
			logPara.Add("vehId", vehId);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_COR_ORI_VEH_SUP);
				// Add parameters
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 7);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", oldSuppNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[5], "COR_UID_IN", corUid);
				_daoImpl.PopulateIDbDataParameter(parameters[6], "VEH_ID_IN", vehId);
				_daoImpl.AddRange(command, parameters);
				reader = command.ExecuteReader();
				// Execute and create List
				while (reader.Read())
				{
					CorrectionVehicleSupplementDto correctionVehicleSupplementDto1 = null;
					correctionVehicleSupplementDto1 = rsToDto(reader);
					// There is no null check here. Whatever rsToDto returns, null included, goes
					// into the list, so this method's array can hold null elements where the other
					// list readers would drop them.
					correctionVehicleSupplementDtoLst.Add(correctionVehicleSupplementDto1);
				}
			} // This has to be catch because exception is validated from caller class
			catch (Exception e)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.fetchSupDetails() -Data[" + SerializationUtil.GiveStringOfParas(logPara) + "] Exception @ " + e?.ToString());
				throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.fetchSupDetails() @ " + e.Message, e);
			}
			finally
			{

				// Cleanup here also has no inner try, and it disposes the command before closing
				// the connection. An exception from either call escapes the finally block.
				if (reader != null)
				reader.Close();
				if (command != null)
				command.Dispose();
				if (connection != null)
				connection.Close();
			}
			logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.fetchSupDetails()");
			return correctionVehicleSupplementDtoLst.ToArray();
		}
		/// <summary>
		/// Reads the row matching the full fleet key, supplement, correction id and vehicle through
		/// SQL_GET_PRE_COR_ORI_VEH_SUP. It returns the first row mapped by rsToDto, or null when
		/// none matches; any further rows are ignored.
		/// </summary>
		public CorrectionVehicleSupplementDto getPreviouesSuppVeh(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid, int vehId)
		{
			logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.getPreviouesSuppVeh()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			CorrectionVehicleSupplementDto corrOriVehSuppDto = null;
			Dictionary<string, object> logPara = new Dictionary<string, object>();
			logPara.Add("accountNbr", accountNbr);
			logPara.Add("fltNbr", fltNbr);
			logPara.Add("fltExpCcYy", fltExpCcYy);
			logPara.Add("fltExpMm", fltExpMm);
			logPara.Add("suppNbr", suppNbr);
			logPara.Add("corUid", corUid);
			logPara.Add("vehId", vehId);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_GET_PRE_COR_ORI_VEH_SUP);
				// Add parameters
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 7);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[5], "COR_UID_IN", corUid);
				_daoImpl.PopulateIDbDataParameter(parameters[6], "VEH_ID_IN", vehId);
				_daoImpl.AddRange(command, parameters);
				reader = command.ExecuteReader();
				// A single Read call rather than a loop is what limits the result to the first
				// row. The SQL constant decides which row comes first.
				if (reader.Read())
				{
					corrOriVehSuppDto = rsToDto(reader);
				}
			} // This has to be catch because exception is validated from caller class
			catch (Exception e)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.getPreviouesSuppVeh()");
				throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.getPreviouesSuppVeh() @ " + e.Message, e);
			}
			finally
			{

				if (reader != null)
				reader.Close();
				if (command != null)
				command.Dispose();
				if (connection != null)
				connection.Close();
			}
			logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.getPreviouesSuppVeh()");
			return corrOriVehSuppDto;
		}
		/// <summary>
		/// Lists supplement rows for a fleet key and correction id without any vehicle filter,
		/// through SQL_FETCH_WTG_DETAILS. It binds six parameters, and nulls from rsToDto are
		/// dropped.
		/// </summary>
		public CorrectionVehicleSupplementDto[] fetchFutureChangeWtGroupNo(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid)
		{
			logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.fetchFutureChangeWtGroupNo()");
			IDbConnection connection = null;
			IDbCommand command = null;
			IDataReader reader = null;
			List<CorrectionVehicleSupplementDto> correctionVehicleSupplementDtoLst = new List<CorrectionVehicleSupplementDto>();
			Dictionary<string, object> logPara = new Dictionary<string, object>();
			logPara.Add("accountNbr", accountNbr);
			logPara.Add("fltNbr", fltNbr);
			logPara.Add("fltExpCcYy", fltExpCcYy);
			logPara.Add("fltExpMm", fltExpMm);
			logPara.Add("suppNbr", suppNbr);
			logPara.Add("corUid", corUid);
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_WTG_DETAILS);
				// Add parameters
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 6);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[5], "COR_UID_IN", corUid);
				_daoImpl.AddRange(command, parameters);
				reader = command.ExecuteReader();

				// Execute and create List
				while (reader.Read())
				{
					CorrectionVehicleSupplementDto correctionVehicleSupplementDto1 = null;
					correctionVehicleSupplementDto1 = rsToDto(reader);
					if (correctionVehicleSupplementDto1 == null)
					{
					}
					else
					{
						correctionVehicleSupplementDtoLst.Add(correctionVehicleSupplementDto1);
					}
				}
			} // This has to be catch because exception is validated from caller class
			catch (Exception e)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.fetchFutureChangeWtGroupNo() -Data[" + SerializationUtil.GiveStringOfParas(logPara) + "] Exception @ " + e?.ToString());
				throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.fetchFutureChangeWtGroupNo() @ " + e.Message, e);
			}
			finally
			{

				// This cleanup is not wrapped either, and the connection is closed before the
				// command is disposed, so a closing error leaves this method as an exception.
				if (reader != null)
				reader.Close();
				if (connection != null)
				connection.Close();
				if (command != null)
				command.Dispose();
			}
			logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.fetchFutureChangeWtGroupNo()");
			// As with the other list readers, an empty result is an empty array rather than null.
			return correctionVehicleSupplementDtoLst.ToArray();
		}



	}

}
