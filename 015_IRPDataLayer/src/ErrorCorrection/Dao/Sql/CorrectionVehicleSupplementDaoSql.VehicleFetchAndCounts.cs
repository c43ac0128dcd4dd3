/*
 * Reads correction vehicle supplement rows for an account's fleet, returning either DTOs built row
 * by row through rsToDto or a single CNT value as a count. Every method follows the same sequence:
 * record the inputs in a dictionary kept only for error logging, optionally extend a base SQL
 * constant with extra filters, open a connection through _daoImpl, create the command, size and
 * fill a parameter array, attach it, then execute a reader and drain it. Any failure is logged
 * with the recorded inputs and rethrown as a plain Exception that wraps the original, and the
 * reader and connection are closed in finally on every path.
 */
using System;
using System.Collections.Generic;
using IRPDataLayer.ErrorCorrection.Dao.Sql;
using IRPDataLayer.ErrorCorrection.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using System.Data;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
	public partial class CorrectionVehicleSupplementDaoSql : BasicDao, CorrectionVehicleSupplementDao
	{

		/*
		 * Fetching CorrectionVehicleSupplementDtos of vehicles whose carrier failed
		 * the USDOT census check, with the latest supplement up to supNbr
		 */
		public List<CorrectionVehicleSupplementDto> fetchVehicleForCensusFailByUsdotEOD(int accountNbr, short fltNbr, short fltExpYear, short supNbr, int coruid)
		{
			logger.debug("Entering at VehicleSupplementDaoDb2sp.fetchVehicleForCensusFailByUsdotEOD()");

			IDataReader rs = null;
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			List<CorrectionVehicleSupplementDto> corrVehicleDtos = new List<CorrectionVehicleSupplementDto>();
			// The param dictionary is never bound to the command; it only feeds the log message in
			// the catch block, so its keys may differ from the SQL parameter names.
			Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
			param.Add("accountNbr", accountNbr);
			param.Add("fltNbr", fltNbr);
			param.Add("fltExpYear", fltExpYear);
			param.Add("supNbr", supNbr);
			param.Add("coruid", coruid);

			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, FETCH_VEHICLE_FOR_CENSUS_FAIL_BYUSDOT_EOD);
				// The array gets exactly five slots, and slots 0 to 4 are filled in the order
				// below; adding a placeholder to the SQL means raising this count and filling the
				// new slot as well.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
				// The lower-case names such as account_nbr are what this command binds by; the
				// count methods further down use upper-case _IN names, so a block copied between
				// methods needs its names adjusted to the target SQL.
				_daoImpl.PopulateIDbDataParameter(parameters[0], "account_nbr", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "fl_nbr", fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "fl_exp_ccyy", fltExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "sup_nbr", supNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "cor_uid", coruid);
				_daoImpl.AddRange(dbCmd, parameters);

				rs = dbCmd.ExecuteReader();
				// Each row becomes one DTO through rsToDto, in reader order; a query with no rows
				// yields an empty list, never null.
				while (rs.Read())
				{
					corrVehicleDtos.Add(rsToDto(rs));
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception occured at VehicleSupplementDaoDb2sp.fetchVehicleForCensusFailByUsdotEOD() -Data[" + SerializationUtil.GiveStringOfParas(param) + "] " + ex);
				// The new Exception keeps ex as its inner exception, so callers catch a plain
				// Exception and must inspect InnerException for the database error type.
				throw new Exception("Exception @ VehicleSupplementDaoDb2sp.fetchVehicleForCensusFailByUsdotEOD() @ " + ex.Message, ex);
			}
			finally
			{
				// These closes run on success and on failure; the null checks cover a failure that
				// happens before the reader or connection was assigned.
				if (rs != null) rs.Close();
				if (dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting VehicleSupplementDaoDb2sp.fetchVehicleForCensusFailByUsdotEOD()");

			return corrVehicleDtos;
		}

		/*
		 * Fetching CorrectionVehicleSupplementDtos of vehicles whose carrier has
		 * safety data recorded in the census, with the latest supplement up to supNbr
		 */
		public List<CorrectionVehicleSupplementDto> fetchVehicleForCarrierSafetyFailForEOD(int accountNbr, short fltNbr, short fltExpYear, short supNbr, int coruid)
		{
			logger.debug("Entering at VehicleSupplementDaoDb2sp.fetchVehicleForCarrierSafetyFailForEOD()");

			IDataReader rs = null;
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			List<CorrectionVehicleSupplementDto> corrVehicleDtos = new List<CorrectionVehicleSupplementDto>();
			Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
			param.Add("accountNbr", accountNbr);
			param.Add("fltNbr", fltNbr);
			param.Add("fltExpYear", fltExpYear);
			param.Add("supNbr", supNbr);
			param.Add("coruid", coruid);

			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				// Same shape as the census-failure fetch with only the SQL constant changed, so
				// both share the five parameters and their order.
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, FETCH_VEHICLE_FOR_CARRIER_SAFETY_FAIL_EOD);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "account_nbr", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "fl_nbr", fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "fl_exp_ccyy", fltExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "sup_nbr", supNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "cor_uid", coruid);
				_daoImpl.AddRange(dbCmd, parameters);

				rs = dbCmd.ExecuteReader();
				while (rs.Read())
				{
					// Rows are mapped by the same rsToDto, so this query must return the columns
					// that method reads.
					corrVehicleDtos.Add(rsToDto(rs));
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception occured at VehicleSupplementDaoDb2sp.fetchVehicleForCarrierSafetyFailForEOD() -Data[" + SerializationUtil.GiveStringOfParas(param) + "] " + ex);
				throw new Exception("Exception @ VehicleSupplementDaoDb2sp.fetchVehicleForCarrierSafetyFailForEOD() @ " + ex.Message, ex);
			}
			finally
			{
				if (rs != null) rs.Close();
				if (dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting VehicleSupplementDaoDb2sp.fetchVehicleForCarrierSafetyFailForEOD()");

			return corrVehicleDtos;
		}

		/*
		 * Fetching vehicle count by using cor_uid,fl_nbr,fl_exp_ccyy,fl_exp_mm,sup_nbr
		 * @params Account number, fl_nbr(Fleet number), flt_exp_ccyy(Fleet year), flt_exp_mm(Fleet month),
		 * cor_uid(correspondence id), supNbr(Supplement no), 
		 */
		public int fetchVehicleSuppCountInv(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int corUid, List<string> notInSrvcTypeInd)
		{
            logger.debug("Entering CorrectionVehicleDaoSql.fetchVehicleSuppCountInv()");

            IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader rs = null;
            // query starts as the base count SQL and is extended only when service types are
            // excluded; the base text must hold placeholders for all six parameters bound below.
            string query = SQL_FETCH_VEHICLE_COUNT_FOR_INVOICE;
			int vehSuppCount = 0;
			int paramIndx = 0;
			Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
			param.Add("accountNbr", accountNbr);
			param.Add("fleetNumber", fleetNumber);
			param.Add("fleetExpYear", fleetExpYear);
			param.Add("fleetExpMonth", fleetExpMonth);
			param.Add("suppNo", suppNo);
			try
			{
			
				// A null or empty list leaves the query unfiltered, so every service type is
				// counted; otherwise addQueryArray builds the SRVC_TYPE_IND condition appended
				// after AND.
				if (notInSrvcTypeInd != null && notInSrvcTypeInd.Count > 0)
				{
					query = query + " and " + _daoImpl.addQueryArray("SRVC_TYPE_IND", notInSrvcTypeInd.ToArray(), false);
				}

				dbConn = _daoImpl.getDatabaseConnection();
				
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, query);
				// Six slots are always created whatever the filter, because the appended
				// SRVC_TYPE_IND condition adds no bound parameters here.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 6);
				// paramIndx++ hands out slots 0 to 5 in call order, so the order of these six
				// lines is the binding order.
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], "SUP_NBR_IN", suppNo);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], "COR_UID_IN", corUid);
				_daoImpl.AddRange(dbCmd, parameters);
				
				rs = dbCmd.ExecuteReader();
				// Each row overwrites vehSuppCount, so the value from the last row read is
				// returned; with no rows the result stays 0.
				while (rs.Read())
				{
					vehSuppCount = _daoImpl.getIntValue(rs, "CNT");
				}
			}
			catch (Exception ex)
			{
                logger.fatal("Exception occured in CorrectionVehicleDaoSql.fetchVehicleSuppCountInv()-Data[" + SerializationUtil.GiveStringOfParas(param) + "] @ " + ex);
                throw new Exception("Exception @ CorrectionVehicleDaoSql.fetchVehicleSuppCountInv() @ " + ex.Message, ex);
			}
			finally
			{
				if (rs != null) rs.Close();
				if (dbCmd != null) dbCmd.Dispose();
				if (dbConn != null) dbConn.Close();
			}
            logger.debug("Exiting CorrectionVehicleDaoSql.fetchVehicleSuppCountInv()");

            return vehSuppCount;
		}

		/*
		 * 	Fetching CorrectionVehicleSupplementDto(s).
		 * @params corUid: correspondenceUID, supNbr: supplement no or -1(for latest supplement)
		 * */
		public List<CorrectionVehicleSupplementDto> fetchCorrVehSuppDtos(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int corUid, params String[] bodyStyles)
		{
			logger.debug("Entering CorrectionVehicleSupplementDaoSql.fetchCorrVehSuppDtos()");

			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader rs = null;
			// paramIndx starts at 5 for account, fleet number, year, month and cor UID and later
			// becomes the array size; it rises to 6 only when the supplement filter is added.
			// Example: suppNo -1 gives 5 slots and every supplement, suppNo 3 gives 6 slots and
			// SUP_NBR = 3.
			int paramIndx = 5;
			List<CorrectionVehicleSupplementDto> corrVehSuppDtos = new List<CorrectionVehicleSupplementDto>();
			Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
			param.Add("accountNbr", accountNbr);
			param.Add("fleetNumber", fleetNumber);
			param.Add("fleetExpYear", fleetExpYear);
			param.Add("fleetExpMonth", fleetExpMonth);
			param.Add("suppNo", suppNo);
			try
			{
				string query = FETCH_CORR_VEH_SUPP_DTOS;
				// Only -1 skips the supplement filter; any other value, including 0, restricts
				// rows to that supplement number.
				if (suppNo != -1)
				{
					query += " AND SUP_NBR = @SUP_NBR_IN";
					paramIndx++;
				}
				// Calling with no body styles gives an empty params array and no body style
				// condition; passing null explicitly makes Length throw inside try, which is then
				// logged and rethrown.
				if (!(bodyStyles.Length == 0))
				{
					query += _daoImpl.addQueryArray(" AND V.BODY_STYLE_IND", bodyStyles, true);
				}

				dbConn = _daoImpl.getDatabaseConnection();
				
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, query);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, paramIndx);
				// A second counter fills slots in order, so COR_UID_IN lands in slot 4 and
				// SUP_NBR_IN, when present, in slot 5, matching the size chosen above.
				int paramIndx2 = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx2++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx2++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx2++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx2++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx2++], "COR_UID_IN", corUid);

				// This test must stay in step with the one that appended the SUP_NBR clause and
				// raised the count; if they diverge, a slot stays unfilled or the write falls
				// outside the array.
				if (suppNo != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[paramIndx2++], "SUP_NBR_IN", suppNo);
				}
				_daoImpl.AddRange(dbCmd, parameters);

				rs = dbCmd.ExecuteReader();
				while (rs.Read())
				{
					corrVehSuppDtos.Add(rsToDto(rs));
				}
			}
			catch (Exception ex)
			{
                logger.fatal("Exception in CorrectionVehicleSupplementDaoSql.fetchCorrVehSuppDtos()-Data[" + SerializationUtil.GiveStringOfParas(param) + "] @ " + ex);
                throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.fetchCorrVehSuppDtos() @ " + ex.Message, ex);
            }
			finally
			{
				if (rs != null) rs.Close();
				if (dbCmd != null) dbCmd.Dispose();
				if (dbConn != null) dbConn.Close();
			}
            logger.debug("Exiting CorrectionVehicleSupplementDaoSql.fetchCorrVehSuppDtos()");

            return corrVehSuppDtos;
		}


		/*
		 * Fetching count of CorrectionVehicleSupplementDtos based on
		 * account, fleet and supplement number
		 * */
		public int fetchVehicleSuppCount(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
		{
			logger.debug("Entering CorrectionVehicleSupplementDaoSql.fetchVehicleSuppCount()");

			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader rs = null;
			int vehSuppCount = 0;
			Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
			param.Add("accountNbr", accountNbr);
			param.Add("fleetNumber", fleetNumber);
			param.Add("fleetExpYear", fleetExpYear);
			param.Add("fleetExpMonth", fleetExpMonth);
			param.Add("suppNo", suppNo);
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				// Five fixed parameters and no optional filters; no cor UID is bound, so the bound
				// values available to SQL_FETCH_VEHICLE_COUNT are account, fleet, expiry and
				// supplement only.
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_VEHICLE_COUNT);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
				int paramIndx = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], "SUP_NBR_IN", suppNo);
				_daoImpl.AddRange(dbCmd, parameters);
			
				rs = dbCmd.ExecuteReader();
				while (rs.Read())
				{
					// As in the other counts, the last row's CNT wins and 0 is returned when no
					// row comes back.
					vehSuppCount = _daoImpl.getIntValue(rs, "CNT");
				}
			}
			catch (Exception ex)
			{
                logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.fetchVehicleSuppCount() -Data[" + SerializationUtil.GiveStringOfParas(param) + "] Exception @ " + ex);
				throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.fetchVehicleSuppCount() @ " + ex.Message, ex);
			}
			finally
			{
				// Here the connection is closed before the reader and command; all three are
				// released whether the query succeeded or threw.
				if (dbConn != null) dbConn.Close();
				if (rs != null) rs.Close();
				if (dbCmd != null) dbCmd.Dispose();

			}
            logger.debug("Exiting CorrectionVehicleSupplementDaoSql.fetchVehicleSuppCount()");

			return vehSuppCount;
		}

		/*
		 * Fetching Count of Vehicle Supplements
		 * @params    
		 *   	 corUid : Cor UID
		 *    	 notInSrvcTypeInd : service type indicator except which count is restricted
		 *    	 plateFlag : New plate flag   
		 */
		public int fetchVehicleSuppCount(int corUid, List<string> notInSrvcTypeInd, String plateFlag, String stickerFlag)
		{
			logger.debug("Entering CorrectionVehicleSupplementDaoSql.fetchVehicleSuppCount()");

			// The base billing count SQL binds only COR_UID_IN; the new-plate and service-type
			// filters are appended with their own parameters collected in queryParams, which fixes
			// both the SQL text and the binding order.
			string query = SQL_FETCH_VEHICLE_COUNT_FOR_BILLING;
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader rs = null;
			int vehSuppCount = 0;
			// paramsCount counts only the optional parameters; the array size is this value plus
			// one for COR_UID_IN.
			int paramsCount = 0;
			int paramIndx = 0;
			string notInSrvcIndParams = "";
			List<KeyValuePair<string, object>> queryParams = new List<KeyValuePair<string, object>>();
			Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
			param.Add("coruid", corUid);
			try
			{
				if (plateFlag != null)
				{
					query = query + " AND NEW_PLATE_F = @NEW_PLATE_F_IN";
					// The flag is trimmed and upper-cased before binding, so " y" matches "Y"; an
					// empty string after trimming is still bound, and only null skips the filter.
					queryParams.Add(new KeyValuePair<string, object>("NEW_PLATE_F_IN", plateFlag.Trim().ToUpper()));
					paramsCount++;
				}
				if (notInSrvcTypeInd != null && notInSrvcTypeInd.Count > 0)
				{
					// Each excluded type gets its own numbered placeholder. Example: ["A", "B"]
					// builds "@SRVC_TYPE_IND_IN0, @SRVC_TYPE_IND_IN1", adds two parameters and
					// appends " AND SRVC_TYPE_IND NOT IN (...)".
					for (int i = 0; i < notInSrvcTypeInd.Count; i++)
					{
						notInSrvcIndParams = notInSrvcIndParams + "@SRVC_TYPE_IND_IN" + i;
						// A null list entry is bound as an empty string rather than as null.
						queryParams.Add(new KeyValuePair<string, object>("SRVC_TYPE_IND_IN" + i, notInSrvcTypeInd[i] ?? ""));
						paramsCount++;
						// The separator goes after every item but the last, so the list has no
						// trailing comma.
						if (i != (notInSrvcTypeInd.Count - 1))
						{
							notInSrvcIndParams = notInSrvcIndParams + ", ";
						}
					}
					query = query + " AND SRVC_TYPE_IND NOT IN (" + notInSrvcIndParams + ")";
				}

				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, query);
				// Size example: a plate flag plus two service types gives 1 + 3 = 4 slots;
				// COR_UID_IN always takes slot 0 and queryParams fill the rest in the order they
				// were added, which is the order their placeholders appear in the SQL.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 1+paramsCount);
				_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], "COR_UID_IN", corUid);
				foreach (KeyValuePair<string, object> qp in queryParams)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[paramIndx++], qp.Key, qp.Value);
				}
				_daoImpl.AddRange(dbCmd, parameters);
				
				rs = dbCmd.ExecuteReader();
				while (rs.Read())
				{
					vehSuppCount = _daoImpl.getIntValue(rs, "CNT");
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.fetchVehicleSuppCount() -Data[" + SerializationUtil.GiveStringOfParas(param) + "] Exception @ " + ex);
				throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.fetchVehicleSuppCount() @ " + ex.Message, ex);
			}
			finally
			{
				if (dbConn != null) dbConn.Close();
				if (rs != null) rs.Close();
				if (dbCmd != null) dbCmd.Dispose();

			}
            logger.debug("Exiting CorrectionVehicleSupplementDaoSql.fetchVehicleSuppCount()");

            return vehSuppCount;
		}


		/*
		 * Fetching CorrectionVehicleSupplementDtos based on
		 * carrier types, status, intra state flag and cor uUid
		 */
		public List<CorrectionVehicleSupplementDto> fetchVehicleForCarrierTypeStatusIntraState(int accountNbr, short fltNbr, short fltExpYear, short supNbr
		, int corUid, String[] carrierTypesStatusIntraStateFlag, String fieldName)
		{
            logger.debug("Entering at CorrectionVehicleSupplementDaoSql.fetchVehicleForCarrierTypeStatusIntraState()");

            IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader rs = null;
			List<CorrectionVehicleSupplementDto> corrVehicleDtos = new List<CorrectionVehicleSupplementDto>();
			Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
			param.Add("accountNbr", accountNbr);
			param.Add("fltNbr", fltNbr);
			param.Add("fltExpYear", fltExpYear);
			param.Add("supNbr", supNbr);
			param.Add("corUid", corUid);

			try
			{
				// At most one filter column is applied per call; fieldName picks it
				// case-insensitively, and an empty array or an unrecognised name leaves the base
				// query unchanged.
				String query = FETCH_VEHICLE_FOR_CARRIER_TYPE_STATUS_INTRASTATE;

				// If carrierTypesStatusIntraStateFlag is null, the Length check throws inside try
				// and the call fails through the catch block.
				if (carrierTypesStatusIntraStateFlag.Length != 0 && StringUtil.equalsIgnoreCase(fieldName, "CARRIER_TYPE"))
				{
					query += _daoImpl.addQueryArray(" and cen.CARRIER_TYPE", carrierTypesStatusIntraStateFlag, true);
				}
				//Following field is a foreign key in DB, so should be treated as char
				else if (carrierTypesStatusIntraStateFlag.Length != 0 && StringUtil.equalsIgnoreCase(fieldName, "CARRIER_STATUS_CD"))
				{
					// This branch passes false as the last addQueryArray argument while the
					// CARRIER_TYPE and INTRASTATE branches pass true, so the value list is built
					// differently for this column.
					query += _daoImpl.addQueryArray(" and cen.CARRIER_STATUS_CD", carrierTypesStatusIntraStateFlag, false);
				}
				else if (carrierTypesStatusIntraStateFlag.Length != 0 && StringUtil.equalsIgnoreCase(fieldName, "INTRASTATE"))
				{
					query += _daoImpl.addQueryArray(" and cen.INTRASTATE", carrierTypesStatusIntraStateFlag, true);
				}

				dbConn = _daoImpl.getDatabaseConnection();
				
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, query);
				// The appended condition adds no bound parameters, so five slots are enough for
				// every fieldName.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "account_nbr", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "fl_nbr", fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "fl_exp_ccyy", fltExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "sup_nbr", supNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "cor_uid", corUid);
				_daoImpl.AddRange(dbCmd, parameters);
				
				rs = dbCmd.ExecuteReader();
				while (rs.Read())
				{
					corrVehicleDtos.Add(rsToDto(rs));
				}
			}
			catch (Exception ex)
			{
                logger.fatal("Exception in CorrectionVehicleSupplementDaoSql.fetchVehicleForCarrierTypeStatusIntraState() -" +
                "Data[" + SerializationUtil.GiveStringOfParas(param) + 
                "] " + ex);
                throw new Exception("Exception in CorrectionVehicleSupplementDaoSql.fetchVehicleForCarrierTypeStatusIntraState()@ " + ex.Message, ex);
			}
			finally
			{
				if (dbConn != null) dbConn.Close();
				if (rs != null) rs.Close();
			}
            logger.debug("Exiting CorrectionVehicleSupplementDaoSql.fetchVehicleForCarrierTypeStatusIntraState()");

            return corrVehicleDtos;
		}


		//Fetching Correction Vehicle Supplement with max sup no
		/*
		 * Fetching fetchVehSupWithMaxSupNo based on account_nbr, fl_nbr, fl_exp_ccyy, fl_exp_mm, veh_id 
		 * and cor_uid
		 *
		 */
		public CorrectionVehicleSupplementDto fetchVehSupWithMaxSupNo(int accountNo, short fleetNo,
		short fltExpCcYy, short fltExpMm, int vehId, int corUid)
		{
			logger.debug("Entering CorrectionVehicleSupplementDaoSql.fetchVehSupWithMaxSupNo()");

			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader rs = null;
			// Stays null when the query returns no row, so callers must handle a null result.
			CorrectionVehicleSupplementDto vehicleSupplementDto = null;
			Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
			param.Add("accountNo", accountNo);
			param.Add("fleetNo", fleetNo);
			param.Add("fltExpCcYy", fltExpCcYy);
			param.Add("fltExpMm", fltExpMm);
			param.Add("vehId", vehId);
			param.Add("corUid", corUid);

			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_VEH_SUP_WTH_MAX_SUP_NO);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 6);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "VEH_ID_IN", vehId);
				_daoImpl.PopulateIDbDataParameter(parameters[5], "COR_UID_IN", corUid);
				_daoImpl.AddRange(dbCmd, parameters);
				
				rs = dbCmd.ExecuteReader();
				// If more than one row comes back, each replaces the previous one and the last row
				// read is returned.
				while (rs.Read())
				{
					vehicleSupplementDto = rsToDto(rs);
				}
			}
			catch (Exception ex)
			{
                // Only ex.Message is logged here, unlike the earlier methods that log the whole
                // exception, so the stack trace survives only in the rethrown inner exception.
                logger.fatal("Exception occured in CorrectionVehicleSupplementDao.fetchVehSupWithMaxSupNo()-" 
				+ "Data[" + SerializationUtil.GiveStringOfParas(param) + "]" + ex.Message);
                throw new Exception("Exception @ CorrectionVehicleSupplementDao.fetchVehSupWithMaxSupNo()@" + ex.Message, ex);
			}
			finally
			{
				// Cleanup sits in its own try so a failure while closing is logged and rethrown;
				// an exception thrown from finally replaces any exception already propagating from
				// the catch block above.
				try
				{
					if (rs != null) rs.Close();
					if (dbConn != null) dbConn.Close();
					if (dbCmd != null) dbCmd.Dispose();
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.fetchVehSupWithMaxSupNo()@" + ex.Message);
					throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.fetchVehSupWithMaxSupNo()@" + ex.Message, ex);
				}
			}
			return vehicleSupplementDto;

		}


		/*
		 * Fetching details of corr vehicle supplement for auditing invoice
		 */
		public CorrectionVehicleSupplementDto[] fetchCorrVehDetailsforAuditInvoice(int accountNo, short fleetNo,
		short fltExpCcYy, short fltExpMm, int corUid)
		{
			logger.debug("Entering CorrectionVehicleSupplementDaoSql.fetchCorrVehDetailsforAuditInvoice()");

			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader rs = null;
			// Holds each row's DTO only long enough for the null check below.
			CorrectionVehicleSupplementDto vehicleSupplementDto = null;
			List<CorrectionVehicleSupplementDto> vehicleSupplementDtos = new List<CorrectionVehicleSupplementDto>();
			Dictionary<string, dynamic> param = new Dictionary<string, dynamic>();
			param.Add("accountNo", accountNo);
			param.Add("fleetNo", fleetNo);
			param.Add("fltExpCcYy", fltExpCcYy);
			param.Add("fltExpMm", fltExpMm);
			param.Add("corUid", corUid);

			try
			{
				dbConn = _daoImpl.getDatabaseConnection();				
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_FETCH_CORR_SUPPLEMENT_DETAILS_FOR_AUDIT_INVOICE);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "COR_UID_IN", corUid);
				_daoImpl.AddRange(dbCmd, parameters);
				
				rs = dbCmd.ExecuteReader();
				while (rs.Read())
				{
					vehicleSupplementDto = rsToDto(rs);
					// Null results from rsToDto are skipped, so the array can be shorter than the
					// number of rows read.
					if (vehicleSupplementDto != null)
						vehicleSupplementDtos.Add(vehicleSupplementDto);
				}
			}
			catch (Exception ex)
			{
                logger.fatal("Exception occured in CorrectionVehicleSupplementDao.fetchCorrVehDetailsforAuditInvoice()-" 
				+ "Data[" + SerializationUtil.GiveStringOfParas(param) + "]" + ex.Message);
                throw new Exception("Exception @ CorrectionVehicleSupplementDao.fetchCorrVehDetailsforAuditInvoice()@" + ex.Message, ex);
			}
			finally
			{
				try
				{
					if (rs != null) rs.Close();
					if (dbConn != null) dbConn.Close();
					if (dbCmd != null) dbCmd.Dispose();
				}
				catch (Exception ex)
				{
					logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.fetchCorrVehDetailsforAuditInvoice()@" + ex.Message);
					throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.fetchCorrVehDetailsforAuditInvoice()@" + ex.Message, ex);
				}
			}
            logger.debug("Exiting CorrectionVehicleSupplementDao.fetchCorrVehDetailsforAuditInvoice()");

            // The list is converted to an array at the end; no rows gives an empty array rather
            // than null.
            return vehicleSupplementDtos.ToArray();
		}



	}
}
