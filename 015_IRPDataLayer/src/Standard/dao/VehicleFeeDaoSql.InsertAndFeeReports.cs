/*
 * Reads and writes vehicle fee records through the inherited _daoImpl helper, and no method shares
 * state with another beyond the inherited logger and _daoImpl. Each method opens its own
 * connection, builds a command from a query constant (some extend it at runtime), binds named
 * parameters, and either runs a reader or runs an insert. Reader results are mapped into a
 * dictionary, a list of VehicleFeeDto, a single decimal or ref arguments. Every method logs any
 * exception as fatal and rethrows a new Exception that keeps the original as its inner exception.
 * Every finally block null-checks and releases each object that was created: it closes the
 * connection and reader and disposes the command.
 */
using System;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using System.Data;
using Utility.Standard.Dto.IRP;
using System.Collections.Generic;

namespace IRPDataLayer.Standard.Dao {
	public partial class VehicleFeeDaoSql : BasicDao, VehicleFeeDao {

		/// <summary>
		/// Returns the base fee of each vehicle in one fleet supplement, keyed by VEH_ID, or an
		/// empty dictionary when no row matches.
		/// </summary>
		public Dictionary<int, decimal> getBaseFeeAmtByVehId(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr) {
			logger.debug("Entering VehicleFeeDaoSql.getBaseFeeAmtByVehId()");

			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader resultSet = null;

			Dictionary<string, Object> fieldValues = new Dictionary<string, object>();
			fieldValues.Add("accountNbr", accountNbr);
			fieldValues.Add("fltNbr", fltNbr);
			fieldValues.Add("fltExpCcYy", fltExpCcYy);
			fieldValues.Add("fltExpMm", fltExpMm);
			fieldValues.Add("supNbr", supNbr);

			Dictionary<int, decimal> baseFeeAmtByVehId = new Dictionary<int, decimal>();

			try {
				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, GET_BASE_FEE_AMT_BY_VEH_ID);

				// The slot count passed here equals the number of PopulateIDbDataParameter calls
				// that follow, so adding a filter means raising this count as well.
				IDbDataParameter[] dbPara = _daoImpl.CreateIDbDataParameter(stmt, 5);
				_daoImpl.PopulateIDbDataParameter(dbPara[0], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(dbPara[1], "FL_NBR", fltNbr);
				_daoImpl.PopulateIDbDataParameter(dbPara[2], "FL_EXP_MM", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(dbPara[3], "FL_EXP_CCYY", fltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(dbPara[4], "SUP_NBR", supNbr);

				_daoImpl.AddRange(stmt, dbPara);

				resultSet = stmt.ExecuteReader();

				while (resultSet.Read()) {
					int vehNbr = _daoImpl.getIntValue(resultSet, "VEH_ID");
					decimal baseFees = _daoImpl.getDecimalValue(resultSet, "BASE_FEES");
					// Dictionary.Add throws ArgumentException on a repeated VEH_ID, which the
					// catch logs and rethrows, so the query has to yield at most one row per
					// vehicle.
					baseFeeAmtByVehId.Add(vehNbr, baseFees);
				}
			} catch (Exception e) {
				logger.fatal("Exception in VehicleFeeDaoSql.getBaseFeeAmtByVehId()@" + e.Message, e);
				throw new Exception("Exception in VehicleFeeDaoSql.getBaseFeeAmtByVehId()@" + e.Message, e);
			} finally {
				if (conn != null) conn.Close();
				if (resultSet != null) resultSet.Close();
				if (stmt != null) stmt.Dispose();
			}

			logger.debug("Exiting Entering VehicleFeeDaoSql.getBaseFeeAmtByVehId()");
			return baseFeeAmtByVehId;

		}

		/// <summary>
		/// Returns the FEES value of the first row for the fleet supplement, or 0.00 when no row
		/// comes back. The jurisdictions array is read before the try block, so a null array throws
		/// NullReferenceException without the fatal log or the wrapping.
		/// </summary>
		public decimal fetchTotalFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr,
													string[] jurisdictions, bool jurisdictionWithIn) {

			logger.debug("Entering VehicleFeeDaoSql.fetchTotalFee()");
			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader resultSet = null;

			Dictionary<string, Object> fieldValues = new Dictionary<string, object>();
			fieldValues.Add("accountNbr", accountNbr);
			fieldValues.Add("fltNbr", fltNbr);
			fieldValues.Add("fltExpCcYy", fltExpCcYy);
			fieldValues.Add("fltExpMm", fltExpMm);
			fieldValues.Add("supNbr", supNbr);

			decimal value = 0.00M;
			String query = FETCH_TOTAL_FEE;
			// An empty array leaves FETCH_TOTAL_FEE as it is, with no jurisdiction clause. A
			// non-empty one gets a clause built by addQueryArray from the array and the
			// jurisdictionWithIn flag. The parameter count below stays at five whatever the clause
			// contains.
			if (jurisdictions.Length > 0) {
				query += _daoImpl.addQueryArray(" AND JUR", jurisdictions, jurisdictionWithIn);
			}

			try {

				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, query);

				IDbDataParameter[] dbPara = _daoImpl.CreateIDbDataParameter(stmt, 5);
				_daoImpl.PopulateIDbDataParameter(dbPara[0], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(dbPara[1], "FL_NBR", fltNbr);
				_daoImpl.PopulateIDbDataParameter(dbPara[2], "FL_EXP_MM", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(dbPara[3], "FL_EXP_CCYY", fltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(dbPara[4], "SUP_NBR", supNbr);

				_daoImpl.AddRange(stmt, dbPara);

				resultSet = stmt.ExecuteReader();
				// Only the first row is read. Any further rows are ignored.
				if (resultSet.Read()) {
					value = _daoImpl.getDecimalValue(resultSet, "FEES");
				}
			} catch (Exception e) {
				logger.fatal("Exception in VehicleFeeDaoSql.fetchTotalFee()@" + e.Message, e);
				throw new Exception("Exception in VehicleFeeDaoSql.fetchTotalFee()@" + e.Message, e);
			} finally {
				if (conn != null) conn.Close();
				if (resultSet != null) resultSet.Close();
				if (stmt != null) stmt.Dispose();
			}
			logger.debug("Exiting Entering VehicleFeeDaoSql.fetchTotalFee()");

			return value;
		}

		/// <summary>
		/// Looks up ADM_FEE_M for a base jurisdiction, fee type and date. It returns 0.00 when
		/// nothing matches, and takes only the first row when several match.
		/// </summary>
		public decimal getServiceFee(String baseJuris, String adminFeeType, DateTime currentDate) {
			logger.debug("Entering VehicleFeeDaoSql.getServiceFee()");
			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader resultSet = null;
			decimal serviceFee = 0.00M;

			Dictionary<string, Object> fieldValues = new Dictionary<string, object>();
			fieldValues.Add("baseJuris", baseJuris);
			fieldValues.Add("adminFeeType", adminFeeType);
			fieldValues.Add("currentDate", currentDate);

			try {

				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, GET_SERVICE_FEE);

				IDbDataParameter[] dbPara = _daoImpl.CreateIDbDataParameter(stmt, 3);
				_daoImpl.PopulateIDbDataParameter(dbPara[0], "BASE_JUR", baseJuris);
				_daoImpl.PopulateIDbDataParameter(dbPara[1], "ADM_FEE_TYPE", adminFeeType);
				_daoImpl.PopulateIDbDataParameter(dbPara[2], "CURRENTDATE", currentDate);

				_daoImpl.AddRange(stmt, dbPara);

				resultSet = stmt.ExecuteReader();
				if (resultSet.Read()) {
					serviceFee = _daoImpl.getDecimalValue(resultSet, "ADM_FEE_M");
				}
			} catch (Exception e) {
				logger.fatal("Exception in VehicleFeeDaoSql.getServiceFee()@" + e.Message, e);
				throw new Exception("Exception in VehicleFeeDaoSql.getServiceFee()@" + e.Message, e);
			} finally {
				if (conn != null) conn.Close();
				if (resultSet != null) resultSet.Close();
				if (stmt != null) stmt.Dispose();
			}
			logger.debug("Exiting VehicleFeeDaoSql.getServiceFee()");

			return serviceFee;
		}

		/// <summary>
		/// Inserts one vehicle fee row built from the DTO's properties and getters using
		/// INSERT_VEH_FEE. The affected-row count from ExecuteNonQuery is not checked. On failure
		/// the fatal log includes the DTO's contents as rendered by
		/// SerializationUtil.InvokeMethods.
		/// </summary>
		public void insert(VehicleFeeDto vehicleFeeDto) {
			logger.debug("Entering at VehicleFeeDaoSql.insert()");
			// Each PopulateIDbDataParameter call advances index, so the call order decides the
			// slot. The 18 calls fill slots 0 to 17. Adding a column without raising the count
			// passed to CreateIDbDataParameter makes the next index++ run past the array with
			// IndexOutOfRangeException.
			int index = 0;
			IDbConnection conn = null;
			IDbCommand stmt = null;

			try {

				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, INSERT_VEH_FEE);

				IDbDataParameter[] dbPara = _daoImpl.CreateIDbDataParameter(stmt, 18);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "ACCOUNT_NBR_IN", vehicleFeeDto.CarrierAcNbr);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "FL_NBR_IN", vehicleFeeDto.FltNbr);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "FL_EXP_CCYY_IN", vehicleFeeDto.FltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "FL_EXP_MM_IN", vehicleFeeDto.FltExpMm);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "SUP_NBR_IN", vehicleFeeDto.SupNbr);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "VEH_ID_IN", vehicleFeeDto.VehId);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "JUR_IN", vehicleFeeDto.Jur);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "LAST_UPD_TS_IN", vehicleFeeDto.getLastUpdTs());
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "LAST_UPD_USERID_IN",
						vehicleFeeDto.getLastUpdUserId());
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "CREDIT_M_IN", vehicleFeeDto.CreditM);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "IRP_FEE_2ND_M_IN", vehicleFeeDto.IrpFee2ndM);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "IRP_FEE_M_IN", vehicleFeeDto.IrpFeeM);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "OFFICE_ID_IN", vehicleFeeDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "VEH_FULL_M_IN", vehicleFeeDto.VehFullM);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "EXCESS_CREDIT_M_IN", vehicleFeeDto.ExcessCreditM);
				// TAX_FEE_M_IN and TAX_CREDIT_M_IN are always written as 0 (a double literal),
				// whatever the DTO holds.
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "TAX_FEE_M_IN", 0d);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "TAX_CREDIT_M_IN", 0d);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "WORKSTATION_ID",vehicleFeeDto.WorkStationId);
				_daoImpl.AddRange(stmt, dbPara);
				stmt.ExecuteNonQuery();
			} catch (Exception e) {
				logger.fatal("Exception in  VehicleFeeDaoSql.insert() -Data[" + SerializationUtil.InvokeMethods(vehicleFeeDto) + "] Exception @ " + e);
				throw new Exception("Exception @ VehicleFeeDaoSql.insert() @ " + e.Message, e);
			} finally {
				// The connection is closed and the command disposed here; an insert opens no reader.
				if (conn != null) conn.Close();
				if (stmt != null) stmt.Dispose();

			}
			logger.debug("Exiting from VehicleFeeDaoSql.insert()");
		}

		/// <summary>
		/// Returns four totals through the ref arguments. When the query yields no row, none of
		/// them is assigned, so the caller keeps the values it passed in. The incoming baseFee and
		/// baseCrdt are used only for the error log.
		/// </summary>
		public void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr,
													   String baseJur, ref decimal baseFee, ref decimal baseCrdt,
													   ref decimal allFee, ref decimal allCreditM, bool axvInConvertedData) {
			logger.debug("Entering VehicleFeeDaoSql getVehiclesFees()");

			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader resultSet = null;
			string sql = "";
			Dictionary<string , Object> fieldValues = new Dictionary<string, object>();
			fieldValues.Add("accountNbr", accountNbr);
			fieldValues.Add("fltNbr", fltNbr);
			fieldValues.Add("fltExpCcYy", fltExpCcYy);
			fieldValues.Add("fltExpMm", fltExpMm);
			fieldValues.Add("supNbr", supNbr);
			fieldValues.Add("baseJur", baseJur);
			fieldValues.Add("baseFee", baseFee);
			fieldValues.Add("baseCrdt", baseCrdt);


			try {
				// FETCH_VEH_FEE_USD has three format placeholders. When axvInConvertedData is true
				// or the VehicleWiseRefund setting is exactly "N", all three become empty strings.
				// Otherwise each gets a condition excluding SRVC_TYPE_IND 'DEV'. For example, a
				// false flag with a setting of "Y" (or "n", since the comparison is
				// case-sensitive) applies the exclusion. A true flag skips it whatever the setting
				// says.
				string VehicleWiseRefund = Constants.UtilSettings.VehicleWiseRefund;
				if (axvInConvertedData || VehicleWiseRefund == "N")
					sql = string.Format(FETCH_VEH_FEE_USD, "", "", "");
				else
					sql = string.Format(FETCH_VEH_FEE_USD, " AND VS.SRVC_TYPE_IND NOT IN ('DEV')", "AND VS.SRVC_TYPE_IND NOT IN ('DEV')", "AND VS.SRVC_TYPE_IND NOT IN ('DEV')");
				
				
				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, sql);

				// Six slots are created: the five fleet keys plus baseJur bound as JUR_IN.
				IDbDataParameter[] dbPara = _daoImpl.CreateIDbDataParameter(stmt, 6);
				_daoImpl.PopulateIDbDataParameter(dbPara[0], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(dbPara[1], "FL_NBR_IN", fltNbr);
				_daoImpl.PopulateIDbDataParameter(dbPara[2], "FL_EXP_MM_IN", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(dbPara[3], "FL_EXP_CCYY_IN", fltExpCcYy);
				_daoImpl.PopulateIDbDataParameter(dbPara[4], "SUP_NBR_IN", supNbr);
				_daoImpl.PopulateIDbDataParameter(dbPara[5], "JUR_IN", baseJur);

				for (int i = 0; i < dbPara.Length; i++) {
					stmt.Parameters.Add(dbPara[i]);
				}

				resultSet = stmt.ExecuteReader();

				// Only the first row is mapped. Its four columns overwrite all four ref arguments
				// together.
				if (resultSet.Read()) {
					baseFee = _daoImpl.getDecimalValue(resultSet, "BASEFEE");
					baseCrdt = _daoImpl.getDecimalValue(resultSet, "BASECRDT");
					allFee = _daoImpl.getDecimalValue(resultSet, "USDALLFEE");
					allCreditM = _daoImpl.getDecimalValue(resultSet, "USDALLCRDT");
				}

			} catch (Exception e) {
				logger.fatal("Exception in VehicleFeeDaoSql getVehiclesFees() -Data[" + SerializationUtil.GiveStringOfParas(fieldValues) + "] Exception @ " + e);
				throw new Exception("Exception :VehicleFeeDaoSql getVehiclesFees() @ " + e.Message, e);
			} finally {
				if (conn != null) conn.Close();
				if (resultSet != null) resultSet.Close();
				if (stmt != null) stmt.Dispose();
			}
			logger.debug("exiting VehicleFeeDaoSql getVehiclesFees()");

		}
		/// <summary>
		/// Builds the jurisdiction fee report for a date range, optionally narrowed to one carrier
		/// type. Each row becomes a VehicleFeeDto holding JUR, IRP_FEE_M and CREDIT_M, with
		/// Jur_Name stored in OfficeId.
		/// </summary>
		public List<VehicleFeeDto> getVehiclesFeesforjurFeeReport(DateTime todate, DateTime fromdate, String FleetType) {
			logger.debug("Entering VehicleFeeDaoSql getVehiclesFeesforjurFeeReport()");

			IDbConnection conn = null;
			IDbCommand command = null;
			IDataReader resultSet = null;
			List<VehicleFeeDto> rstDtoList = new List<VehicleFeeDto>();
			Dictionary<string, Object> fieldValues = new Dictionary<string, object>();
			fieldValues.Add("todate", todate);
			fieldValues.Add("fromdate", fromdate);
			fieldValues.Add("FleetType", FleetType);
			try {
				// paraCount starts at 2 for the two dates and becomes 3 when the carrier-type
				// condition is appended. The same isNotBlank test is repeated below so that the
				// third slot is filled exactly when it exists. A null FleetType throws at Trim
				// inside the try, so it is logged and wrapped.
				int paraCount = 2;

				String strfltTyp = FETCH_VEH_FEE_FOR_JUR_FEE_REPORT;
				if (StringUtil.isNotBlank(FleetType.Trim())) {
					strfltTyp += " AND C.FL_CARRIER_TYPE_IND = @FL_CARRIER_TYPE_IND";
					paraCount = 3;
				}
				// The GROUP BY and ORDER BY text is appended after the optional carrier-type
				// condition, so that the condition stays inside the filter part of the query.
				strfltTyp += " GROUP  BY A.JUR,J.COUNTRY_CODE_IND, J.Jur_Name,J.JUR ORDER BY  J.COUNTRY_CODE_IND DESC, J.JUR ASC  ";

				conn = _daoImpl.getDatabaseConnection();
				command = _daoImpl.CreateIDbCommand(conn, strfltTyp);

				int ParaIndex = 0;
				IDbDataParameter[] dbPara = _daoImpl.CreateIDbDataParameter(command, paraCount);
				_daoImpl.PopulateIDbDataParameter(dbPara[ParaIndex++], "FROM_DT", fromdate);
				// todate is bound one day later than given, while fromdate is bound unchanged.
				// getVehicleFeesForAllJuris and getMTAFeesByDate bind both of their dates
				// unchanged.
				_daoImpl.PopulateIDbDataParameter(dbPara[ParaIndex++], "TO_DT", todate.AddDays(1));

				if (StringUtil.isNotBlank(FleetType.Trim())) {
					_daoImpl.PopulateIDbDataParameter(dbPara[ParaIndex++], "FL_CARRIER_TYPE_IND", FleetType);
				}
				for (int i = 0; i < dbPara.Length; i++) {
					command.Parameters.Add(dbPara[i]);
				}
				resultSet = command.ExecuteReader();

				while (resultSet.Read()) {

					VehicleFeeDto rsDto = new VehicleFeeDto();
					rsDto.Jur=_daoImpl.getStringValue(resultSet, "JUR");
					rsDto.IrpFeeM=_daoImpl.getDecimalValue(resultSet, "IRP_FEE_M");
					rsDto.CreditM=_daoImpl.getDecimalValue(resultSet, "CREDIT_M");
					rsDto.OfficeId=_daoImpl.getStringValue(resultSet,"Jur_Name");
					
					// A row whose JUR equals Constants.UtilSettings.BaseJuris is put at index 0,
					// so the base jurisdiction leads the list ahead of the ORDER BY sequence. If
					// several such rows came back, the last one read would end up first.
					if (rsDto.Jur.Equals(Constants.UtilSettings.BaseJuris))
						rstDtoList.Insert(0, rsDto);
					else
						rstDtoList.Add(rsDto);
				}
			} catch (Exception e) {
				logger.fatal("Exception in VehicleFeeDaoSql getVehiclesFeesforjurFeeReport() -Data[" + SerializationUtil.GiveStringOfParas(fieldValues) + "] Exception @ " + e);
				throw new Exception("Exception :VehicleFeeDaoSql getVehiclesFeesforjurFeeReport() @ " + e.Message, e);
			} finally {
				if (conn != null) conn.Close();
				if (resultSet != null) resultSet.Close();
				if (command != null)
					command.Dispose();
			}
			logger.debug("exiting VehicleFeeDaoSql getVehiclesFeesforjurFeeReport()");
			return rstDtoList;
		}

		/// <summary>
		/// Returns every fee row matching the account, fleet, expiry month and year, and vehicle
		/// id, each mapped by rsToDto. Unlike the other fleet lookups it takes no supplement
		/// number. An empty list means no row matched.
		/// </summary>
		public List<VehicleFeeDto> getVehFeeListForFirstAddedVehSupplement(int accountNbr, short flNbr, short fltExpyr, short fltExpMn, int vehId) {
			logger.debug("Entering VehicleFeeDaoSql.getVehFeeListForFirstAddedVehSupplement()");

			List<VehicleFeeDto> vehFeeList = new List<VehicleFeeDto>();
			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader resultSet = null;

			try {
				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_FIRST_VEH_FEES_LIST);

				// Five slots are created for the account, fleet, expiry month, expiry year and
				// vehicle id, filled in that order through index++.
				IDbDataParameter[] dbPara = _daoImpl.CreateIDbDataParameter(stmt, 5);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "ACCOUNT_NBR", accountNbr);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "FL_NBR", flNbr);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "FL_EXP_MM", fltExpMn);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "FL_EXP_CCYY", fltExpyr);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "VEH_ID", vehId);

				_daoImpl.AddRange(stmt, dbPara);

				resultSet = stmt.ExecuteReader();

				while (resultSet.Read()) {
					VehicleFeeDto vehFeesDto = rsToDto(resultSet);
					vehFeeList.Add(vehFeesDto);
				}
			} catch (Exception e) {
				logger.fatal("Exception in VehicleFeeDaoSql.getVehFeeListForFirstAddedVehSupplement():" + e);
				throw new Exception("Exception in VehicleFeeDaoSql.getVehFeeListForFirstAddedVehSupplement():" + e.Message, e);
			} finally {
				if (stmt != null) stmt.Dispose();
				if (resultSet != null) resultSet.Close();
				if (conn != null) conn.Close();

			}
			logger.debug("Exiting VehicleFeeDaoSql.getVehFeeListForFirstAddedVehSupplement()");
			return vehFeeList;
		}

		/// <summary>
		/// Maps each JUR to a two-element list: index 0 is AMT and index 1 is CREDIT. For example,
		/// a row with JUR "X", AMT 120 and CREDIT 20 yields valMap["X"] = [120, 20]. A repeated JUR
		/// makes Add throw ArgumentException, which is logged and rethrown.
		/// </summary>
		public Dictionary<String, List<decimal>> getVehicleFeesForAllJuris(DateTime fromdate, DateTime todate) {
			logger.debug("Entering VehicleFeeDaoSql.getVehicleFeesForAllJuris()");
			Dictionary<string, List<decimal>> valMap = new Dictionary<string, List<decimal>>();
			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader resultSet = null;

			try {
				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_ALL_JURIS_FEES);

				IDbDataParameter[] dbPara = _daoImpl.CreateIDbDataParameter(stmt, 2);
				int index = 0;
				// FROMDATE and TODATE are bound exactly as passed, with no one-day shift.
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "FROMDATE", fromdate);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "TODATE", todate);

				_daoImpl.AddRange(stmt, dbPara);

				resultSet = stmt.ExecuteReader();

				while (resultSet.Read()) {
					List<decimal> feeCredit = new List<decimal>();

					feeCredit.Add(_daoImpl.getDecimalValue(resultSet, "AMT"));
					feeCredit.Add(_daoImpl.getDecimalValue(resultSet, "CREDIT"));

					valMap.Add(_daoImpl.getStringValue(resultSet, "JUR"), feeCredit);
				}
			} catch (Exception e) {
				logger.fatal("Exception in VehicleFeeDaoSql.getVehicleFeesForAllJuris():" + e);
				throw new Exception("Exception in VehicleFeeDaoSql.getVehicleFeesForAllJuris():" + e.Message, e);
			} finally {
				if (stmt != null) stmt.Dispose();
				if (resultSet != null) resultSet.Close();
				if (conn != null) conn.Close();

			}
			logger.debug("Exiting VehicleFeeDaoSql.getVehicleFeesForAllJuris()");
			return valMap;
		}

		/// <summary>
		/// Binds the two dates unchanged and executes SQL_GET_MTA_FEES with two parameters.
		/// </summary>
		public decimal getMTAFeesByDate(DateTime fromDate, DateTime toDate) {
			logger.debug("Entering VehicleFeeDaoSql.getMTAFeesByDate()");

			decimal valMap = 0.00M;
			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader resultSet = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MTA_FEES);

				IDbDataParameter[] dbPara = _daoImpl.CreateIDbDataParameter(stmt, 2);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "FROMDATE", fromDate);
				_daoImpl.PopulateIDbDataParameter(dbPara[index++], "TODATE", toDate);

				_daoImpl.AddRange(stmt, dbPara);

				resultSet = stmt.ExecuteReader();

				if (resultSet.Read()) {
				}
			} catch (Exception e) {
				logger.fatal("Exception in VehicleFeeDaoSql.getMTAFeesByDate():" + e);
				throw new Exception("Exception in VehicleFeeDaoSql.getMTAFeesByDate():" + e.Message, e);
			} finally {
				if (stmt != null) stmt.Dispose();
				if (resultSet != null) resultSet.Close();
				if (conn != null) conn.Close();

			}
			logger.debug("Exiting VehicleFeeDaoSql.getMTAFeesByDate()");
			return valMap;
		}

		/// <summary>
		/// Returns BASE_VEHICLE_FEES_NY for a fleet supplement, narrowed to one vehicle only when
		/// vehId is greater than zero. A vehId of zero or below leaves the vehicle out of the
		/// filter.
		/// </summary>
		public decimal getBaseVehicleFeesForNY(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehId) {
			logger.debug("Entering VehicleFeeDaoSql.getBaseVehicleFeesForNY()");

			IDbConnection conn = null;
			IDbCommand stmt = null;
			IDataReader resultSet = null;

			decimal baseVehFees = 0.00M;

			Dictionary<string , Object> fieldValues = new Dictionary<string, object>();
			fieldValues.Add("accountNbr", accountNo);
			fieldValues.Add("fltNbr", fleetNo);
			fieldValues.Add("fltExpMm", fltExpMonth);
			fieldValues.Add("fltExpCcYy", fltExpYear);
			fieldValues.Add("supNbr", supNbr);
			fieldValues.Add("vehicleID", vehId);

			
			// The local copy receives the appended condition, while the class-level constant it
			// shadows stays as it is, so every call starts from the unfiltered text.
			string SQL_BASE_VEH_FEES_NY = VehicleFeeDaoSql.SQL_BASE_VEH_FEES_NY;
			int noOfConditions = 5;

			try {
				if (vehId > 0) {
					SQL_BASE_VEH_FEES_NY += " AND VEH_ID= @VEH_ID_IN";
					noOfConditions = 6;
				}

				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_BASE_VEH_FEES_NY);

				IDbDataParameter[] dbPara = _daoImpl.CreateIDbDataParameter(stmt, noOfConditions);
				_daoImpl.PopulateIDbDataParameter(dbPara[0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(dbPara[1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(dbPara[2], "FL_EXP_MM_IN", fltExpMonth);
				_daoImpl.PopulateIDbDataParameter(dbPara[3], "FL_EXP_CCYY_IN", fltExpYear);
				_daoImpl.PopulateIDbDataParameter(dbPara[4], "SUP_NBR_IN", supNbr);

				// Repeats the vehId > 0 test, keeping the slot count and the populated slots in
				// step. A vehId of 7 gives six slots with slot 5 holding 7. A vehId of 0 gives
				// five slots and no VEH_ID_IN.
				if (vehId > 0) {
					_daoImpl.PopulateIDbDataParameter(dbPara[5], "VEH_ID_IN", vehId);
				}

				_daoImpl.AddRange(stmt, dbPara);

				resultSet = stmt.ExecuteReader();
				// Each row read overwrites baseVehFees, so the last row's value is returned. The
				// result stays 0.00 when no row comes back.
				while (resultSet.Read()) {
					baseVehFees = _daoImpl.getDecimalValue(resultSet, "BASE_VEHICLE_FEES_NY");
				}
			} catch (Exception e) {
				logger.fatal("Exception in VehicleFeeDaoSql.getBaseVehicleFeesForNY() -Data[" + SerializationUtil.GiveStringOfParas(fieldValues) + "] Exception @ " + e);
				throw new Exception("Exception :VehicleFeeDaoSql.getBaseVehicleFeesForNY() @ " + e.Message, e);
			} finally {
				if (conn != null) conn.Close();
				if (resultSet != null) resultSet.Close();
				if (stmt != null) stmt.Dispose();
			}
			logger.debug("exiting VehicleFeeDaoSql.getBaseVehicleFeesForNY()");
			return baseVehFees;
		}
	}
}
