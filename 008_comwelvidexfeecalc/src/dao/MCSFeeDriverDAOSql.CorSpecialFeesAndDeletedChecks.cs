/*
 * Runs parameterized text SQL against the fee database for corrected-vehicle special fees, vehicle
 * deletion checks, staggered fee lookups and previous-year fleet data. Each database method opens
 * its own connection with getDatabaseConnectionSql and builds a DbCommand from a SQL constant held
 * elsewhere on the class. It then fills a fixed-size parameter array, naming each entry through
 * getParameterString, and runs ExecuteNonQuery, ExecuteScalar or ExecuteReader. No state is kept
 * between calls, so the methods can be called in any order. setVehicleType is the one method that
 * touches no database; it maps a raw vehicle type code onto a VehicleBase.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace com.welvidex.feecalc.dao
{
    public partial class MCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {
		/// <summary>
		/// Binds the nine record keys plus previousFee to the update SQL and returns the affected
		/// row count from ExecuteNonQuery, so a result of 0 means no row matched the keys.
		/// </summary>
		public virtual int updateCorVehSpecialFeesForOriginalFees(Query query, VehicleBase vb, Jurisdiction juris, string feeType, decimal previousFee)
		{
			logger.Debug("Entering MCSFeeDriverDAOSql.updateCorVehSpecialFeesForOriginalFees()");
			logger.Debug(string.Format("Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}, Fee Type: {8}", query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), query.getCorUid(), vb.getVehicleId(), juris.getJurisdiction(), feeType));

			/* Query Return Value */
			int queryReturnValue = 0;

			/* Database Objects */
			System.Data.Common.DbConnection conn = null;
			System.Data.Common.DbCommand stmt = null;

			try
			{
				conn = getDatabaseConnectionSql();

				/* Build The Query */
				stmt = conn.CreateCommand();
				stmt.CommandType = System.Data.CommandType.Text;
				stmt.CommandText = SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES;

				// The array length must equal the number of parameters named below. A smaller
				// array throws IndexOutOfRangeException, which the generic catch turns into a
				// plain Exception, and a larger one adds unnamed parameters to the command.
				DbParameter[] param = new DbParameter[10];
				for (int i = 0; i < 10; i++)
				{
					param[i] = stmt.CreateParameter();
				}
			
				// Each pair of lines uses the same slot: the name is set at the current index, and
				// the post-increment on the Value line moves to the next slot. For example, slot 0
				// gets IN_AC_NO and its value, and index then becomes 1 for IN_FL_NO.
				int index = 0;
				param[index].ParameterName = getParameterString("IN_AC_NO");
				param[index++].Value = query.getCarrierAccountNumber();

				param[index].ParameterName = getParameterString("IN_FL_NO");
				param[index++].Value = query.getFleetNumber();

				param[index].ParameterName = getParameterString("IN_FL_YY");
				param[index++].Value = query.getRegYear();

				param[index].ParameterName = getParameterString("IN_FL_MM");
				param[index++].Value = query.getRegMonth();

				param[index].ParameterName = getParameterString("IN_CORUID");
				param[index++].Value = query.getCorUid();

				param[index].ParameterName = getParameterString("IN_SUP_NO");
				param[index++].Value = query.getSupplementNumber();

				param[index].ParameterName = getParameterString("IN_VEH_ID");
				param[index++].Value = vb.getVehicleId();

				param[index].ParameterName = getParameterString("IN_JUR");
				param[index++].Value = juris.getJurisdiction();

				param[index].ParameterName = getParameterString("IN_FEE_TYPE");
				param[index++].Value = feeType;

				// This key does not follow the IN_ naming of the others, and it must match the
				// placeholder written in the SQL text for binding to succeed.
				param[index].ParameterName = getParameterString("v_previousFee");
				param[index++].Value = previousFee;

				// Parameters are added in the same order they were filled, so a provider that
				// binds by position sees the same sequence as the named keys.
				for (int i = 0; i < 10; i++)
				{
					stmt.Parameters.Add(param[i]);
				}

				/* Execute Query */
				queryReturnValue = stmt.ExecuteNonQuery();

				logger.Debug(string.Format("Query Result = {0}", queryReturnValue));
			}
			catch (DbException de)
			{
				logger.Error(de.StackTrace);
				throw de;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES);
			}
			finally
			{
				// Runs on both success and failure. The reader argument is null because a
				// non-query opens none, and stmt or conn may still be null if getting the
				// connection threw.
				disConnect(null, stmt, conn);
			}

			logger.Debug(SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES + " :: " + queryReturnValue);
			logger.Debug("Exiting MCSFeeDriverDAOSql.updateCorVehSpecialFeesForOriginalFees()");
			return queryReturnValue;
		} // end updateCorVehSpecialFeesForOriginalFees()

		/// <summary>
		/// Inserts a special-fee row for the same nine keys used by the update and count methods,
		/// adding a zero IRP fee, the previous fee, a timestamp and a fixed user id. Returns the
		/// row count from ExecuteNonQuery.
		/// </summary>
		public virtual int insertCorVehSpecialFeesForOriginalFees(Query query, VehicleBase vb, Jurisdiction juris, string feeType, decimal previousFee)
		{
			logger.Debug("Entering MCSFeeDriverDAOSql.insertCorVehSpecialFeesForOriginalFees()");
			logger.Debug(string.Format("Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}, Fee Type: {8}", query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), query.getCorUid(), vb.getVehicleId(), juris.getJurisdiction(), feeType));

			/* Query Return Value */
			int queryReturnValue = 0;

			/* Database Objects */
			System.Data.Common.DbConnection conn = null;
			System.Data.Common.DbCommand stmt = null;

			try
			{
				conn = getDatabaseConnectionSql();

				/* Build The Query */
				stmt = conn.CreateCommand();
				stmt.CommandType = System.Data.CommandType.Text;
				stmt.CommandText = SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES;

				// Thirteen slots hold the nine record keys followed by the four extra insert
				// columns.
				DbParameter[] param = new DbParameter[13];
				for (int i = 0; i < 13; i++)
				{
					param[i] = stmt.CreateParameter();
				}

				int index = 0;
				param[index].ParameterName = getParameterString("IN_AC_NO");
				param[index++].Value = query.getCarrierAccountNumber();

				param[index].ParameterName = getParameterString("IN_FL_NO");
				param[index++].Value = query.getFleetNumber();

				param[index].ParameterName = getParameterString("IN_FL_YY");
				param[index++].Value = query.getRegYear();

				param[index].ParameterName = getParameterString("IN_FL_MM");
				param[index++].Value = query.getRegMonth();

				param[index].ParameterName = getParameterString("IN_CORUID");
				param[index++].Value = query.getCorUid();

				param[index].ParameterName = getParameterString("IN_SUP_NO");
				param[index++].Value = query.getSupplementNumber();

				param[index].ParameterName = getParameterString("IN_VEH_ID");
				param[index++].Value = vb.getVehicleId();

				param[index].ParameterName = getParameterString("IN_JUR");
				param[index++].Value = juris.getJurisdiction();

				param[index].ParameterName = getParameterString("IN_FEE_TYPE");
				param[index++].Value = feeType;

				// The IRP fee is always written as 0 on insert, bound as a boxed Int32 whatever
				// the column type.
				param[index].ParameterName = getParameterString("IN_IRP_FEE_M");
				param[index++].Value = 0;

				param[index].ParameterName = getParameterString("IN_PREVIOUS_FEE");
				param[index++].Value = previousFee;

				// DateTime.Now is local time on the machine running this code, read once at
				// binding, not the database server's clock.
				param[index].ParameterName = getParameterString("IN_LAST_UPD_TS");
				param[index++].Value = System.DateTime.Now;

				// Every row inserted by this method carries the constant user id "FeeCalc".
				param[index].ParameterName = getParameterString("IN_LAST_UPD_USERID");
				param[index++].Value = "FeeCalc";

				for (int i = 0; i < 13; i++)
				{
					stmt.Parameters.Add(param[i]);
				}

				/* Execute Query */
				queryReturnValue = stmt.ExecuteNonQuery();

				logger.Debug(string.Format("Query Result = {0}", queryReturnValue));
			}
			catch (DbException de)
			{
				logger.Error(de.StackTrace);
				throw de;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES);
			}
			finally
			{
				disConnect(null, stmt, conn);
			}

			logger.Debug(SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES + " :: " + queryReturnValue);
			logger.Debug("Exiting MCSFeeDriverDAOSql.insertCorVehSpecialFeesForOriginalFees()");
			return queryReturnValue;
		} // end insertCorVehSpecialFeesForOriginalFees()

		
		/// <summary>
		/// Counts special-fee rows for the nine keys shared with the update and insert methods; no
		/// fee value is bound. The scalar is converted with Convert.ToInt32, so a null scalar,
		/// which ExecuteScalar returns when no row comes back, gives 0.
		/// </summary>
		public virtual int getCorVehSpecialFeesCount(Query query, VehicleBase vb, Jurisdiction juris, string feeType)
		{
			logger.Debug("Entering MCSFeeDriverDAOSql.getCorVehSpecialFeesCount()");
			logger.Debug(string.Format("Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}, Fee Type: {8}", query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), query.getCorUid(), vb.getVehicleId(), juris.getJurisdiction(), feeType));

			/* Query Return Value */
			int queryReturnValue = 0;

			/* Database Objects */
			System.Data.Common.DbConnection conn = null;
			System.Data.Common.DbCommand stmt = null;

			try
			{
				conn = getDatabaseConnectionSql();

				/* Build The Query */
				stmt = conn.CreateCommand();
				stmt.CommandType = System.Data.CommandType.Text;
				stmt.CommandText = SQL_GET_COR_VEH_SPECIAL_FEES_COUNT;

				// Nine slots, one for each key named below; keep this size matched to the names if
				// a key is added.
				DbParameter[] param = new DbParameter[9];
				for (int i = 0; i < 9; i++)
				{
					param[i] = stmt.CreateParameter();
				}

				int index = 0;
				param[index].ParameterName = getParameterString("IN_AC_NO");
				param[index++].Value = query.getCarrierAccountNumber();

				param[index].ParameterName = getParameterString("IN_FL_NO");
				param[index++].Value = query.getFleetNumber();

				param[index].ParameterName = getParameterString("IN_FL_YY");
				param[index++].Value = query.getRegYear();

				param[index].ParameterName = getParameterString("IN_FL_MM");
				param[index++].Value = query.getRegMonth();

				param[index].ParameterName = getParameterString("IN_CORUID");
				param[index++].Value = query.getCorUid();

				param[index].ParameterName = getParameterString("IN_SUP_NO");
				param[index++].Value = query.getSupplementNumber();

				param[index].ParameterName = getParameterString("IN_VEH_ID");
				param[index++].Value = vb.getVehicleId();

				param[index].ParameterName = getParameterString("IN_JUR");
				param[index++].Value = juris.getJurisdiction();

				param[index].ParameterName = getParameterString("IN_FEE_TYPE");
				param[index++].Value = feeType;

				for (int i = 0; i < 9; i++)
				{
					stmt.Parameters.Add(param[i]);
				}

				/* Execute Query */
				queryReturnValue = Convert.ToInt32(stmt.ExecuteScalar());

				logger.Debug(string.Format("Query Result = {0}", queryReturnValue));
			}
			catch (DbException de)
			{
				logger.Error(de.StackTrace);
				throw de;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new System.Exception("Exception while executing the query :: " + SQL_GET_COR_VEH_SPECIAL_FEES_COUNT);
			}
			finally
			{
				disConnect(null, stmt, conn);
			}

			logger.Debug(SQL_GET_COR_VEH_SPECIAL_FEES_COUNT + " :: " + queryReturnValue);
			logger.Debug("Exiting MCSFeeDriverDAOSql.getCorVehSpecialFeesCount()");
			return queryReturnValue;
		} // end getCorVehSpecialFeesCount()

		/// <summary>
		/// Returns true when the scalar from SQL_IS_VEHICLE_DELETED_IN_BASE_SUP, keyed by account,
		/// fleet, expiry year and month, and vehicle id, is greater than zero. For example, a
		/// scalar of 2 gives true, while 0, a null scalar or a negative number gives false.
		/// </summary>
		public virtual bool checkVehicleDeletedInBaseSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMn, int vehId)
		{
			logger.Debug("Entering MCSFeeDriverDAOSql.checkVehicleDeletedInBaseSupplement()");

			System.Data.Common.DbConnection conn = null;
			System.Data.Common.DbCommand stmt = null;
			DbDataReader rs = null;

			bool isVehDeleted = false;
			try
			{
				conn = getDatabaseConnectionSql();

				/* Build The Query */
				stmt = conn.CreateCommand();
				stmt.CommandType = System.Data.CommandType.Text;
				stmt.CommandText = SQL_IS_VEHICLE_DELETED_IN_BASE_SUP;

				// These five keys use different parameter names from the COR special-fee methods,
				// so they must match this SQL constant's placeholders, not those of the other
				// queries.
				DbParameter[] param = new DbParameter[5];
				for (int i = 0; i < 5; i++)
				{
					param[i] = stmt.CreateParameter();
				}

				int index = 0;
				param[index].ParameterName = getParameterString("ACCOUNT_NBR");
				param[index++].Value = accountNbr;

				param[index].ParameterName = getParameterString("FL_NBR");
				param[index++].Value = fltNbr;

				param[index].ParameterName = getParameterString("FL_EXP_CCYY");
				param[index++].Value = fltExpYear;

				param[index].ParameterName = getParameterString("FL_EXP_MM");
				param[index++].Value = fltExpMn;

				param[index].ParameterName = getParameterString("VEH_ID");
				param[index++].Value = vehId;

				for (int i = 0; i < 5; i++)
				{
					stmt.Parameters.Add(param[i]);
				}

				// A null scalar converts to 0 and leaves the result false. A DBNull scalar makes
				// Convert.ToInt32 throw, which the generic catch rethrows as a plain Exception.
				int queryResultCount = Convert.ToInt32(stmt.ExecuteScalar());
				if (queryResultCount > 0)
				{
					isVehDeleted = true;
				}
				logger.Debug(string.Format("Query Result = {0}", isVehDeleted));
			}
			catch (DbException de)
			{
				logger.Error(de.StackTrace);
				throw de;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + SQL_IS_VEHICLE_DELETED_IN_BASE_SUP);
			}
			finally
			{
				disConnect(rs, stmt, conn);
			}

			logger.Debug(SQL_IS_VEHICLE_DELETED_IN_BASE_SUP + " :: " + isVehDeleted);
			logger.Debug("Exiting MCSFeeDriverDAOSql.checkVehicleDeletedInBaseSupplement()");
			return isVehDeleted;
		} // end checkVehicleDeletedInBaseSupplement()

		
		/// <summary>
		/// Same binding and greater-than-zero rule as checkVehicleDeletedInBaseSupplement, but runs
		/// SQL_IS_VEHICLE_DELETED. The two methods differ only in the SQL constant, so keep any
		/// change to their parameters in step.
		/// </summary>
		public virtual bool isVehicleDeleted(int accountNbr, short fltNbr, short fltExpYear, short fltExpMn, int vehId)
		{
			logger.Debug("Entering MCSFeeDriverDAOSql.isVehicleDeleted()");

			System.Data.Common.DbConnection conn = null;
			System.Data.Common.DbCommand stmt = null;
			DbDataReader rs = null;

			bool isVehDeleted = false;
			try
			{
				conn = getDatabaseConnectionSql();

				/* Build The Query */
				stmt = conn.CreateCommand();
				stmt.CommandType = System.Data.CommandType.Text;
				stmt.CommandText = SQL_IS_VEHICLE_DELETED;

				DbParameter[] param = new DbParameter[5];
				for (int i = 0; i < 5; i++)
				{
					param[i] = stmt.CreateParameter();
				}

				int index = 0;
				param[index].ParameterName = getParameterString("ACCOUNT_NBR");
				param[index++].Value = accountNbr;

				param[index].ParameterName = getParameterString("FL_NBR");
				param[index++].Value = fltNbr;

				param[index].ParameterName = getParameterString("FL_EXP_CCYY");
				param[index++].Value = fltExpYear;

				param[index].ParameterName = getParameterString("FL_EXP_MM");
				param[index++].Value = fltExpMn;

				param[index].ParameterName = getParameterString("VEH_ID");
				param[index++].Value = vehId;

				for (int i = 0; i < 5; i++)
				{
					stmt.Parameters.Add(param[i]);
				}

				int queryResultCount = Convert.ToInt32(stmt.ExecuteScalar());
				if (queryResultCount > 0)
				{
					isVehDeleted = true;
				}
				logger.Debug(string.Format("Query Result = {0}", isVehDeleted));
			}
			catch (DbException de)
			{
				logger.Error(de.StackTrace);
				throw de;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new System.Exception("Exception while executing the query :: " + SQL_IS_VEHICLE_DELETED);
			}
			finally
			{
				disConnect(rs, stmt, conn);
			}

			logger.Debug(SQL_IS_VEHICLE_DELETED + " :: " + isVehDeleted);
			logger.Debug("Exiting MCSFeeDriverDAOSql.isVehicleDeleted()");
			return isVehDeleted;
		} // end isVehicleDeleted()
				


		/// <summary>
		/// The checks run top to bottom, and the first match wins. WR and SM both become
		/// LIGHT_TRUCK with a matching flag set, and CR becomes TR only when Settings.BaseJur
		/// equals Jurisdictions.CONNECTICUT. Any other code, including CR under another base
		/// jurisdiction, is stored unchanged. All comparisons ignore case.
		/// </summary>
		protected virtual void setVehicleType(VehicleBase vehBaseObj, string vehType)
		{
			if (StringUtils.equalsIgnoreCase(vehType, VehicleTypes.WR))
			{
				vehBaseObj.setVehicleType(VehicleTypes.LIGHT_TRUCK);
				// The flags are only ever set to true here and never cleared, so a reused
				// VehicleBase keeps a flag set by an earlier call.
				vehBaseObj.IsWrecker = true;
			}
			else if (StringUtils.equalsIgnoreCase(vehType, VehicleTypes.SM))
			{
				vehBaseObj.setVehicleType(VehicleTypes.LIGHT_TRUCK);
				vehBaseObj.IsSpecialMobile = true;
			}
			else if (StringUtils.equalsIgnoreCase(vehType, VehicleTypes.CR) && StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.CONNECTICUT))
			{
				vehBaseObj.setVehicleType(VehicleTypes.TR);
			}
			else
			{
				vehBaseObj.setVehicleType(vehType);
			}
		}

		/// <summary>
		/// Reads every row returned by SQL_GET_ALL_FEE_CALCC without parameters and builds one DTO
		/// per row with its jurisdiction code, calculation class and effective date. An empty
		/// result gives an empty list, never null.
		/// </summary>
		public List<McsIrStagFeeCalcDto> getMcsIrStagFeeCalcDtosAll()
		{

			System.Data.Common.DbConnection conn = null;
			System.Data.Common.DbCommand stmt = null;
			DbDataReader rs = null;

			List<McsIrStagFeeCalcDto> mIrSFCDtos = new List<McsIrStagFeeCalcDto>();

			try
			{
				conn = getDatabaseConnectionSql();
				stmt = conn.CreateCommand();
				stmt.CommandText = SQL_GET_ALL_FEE_CALCC;
				stmt.CommandType = CommandType.Text;

				rs = stmt.ExecuteReader();

				// Columns are read by name through getStringValue and getDateTimeValue, so the
				// query's column order does not matter, but these three aliases must appear in its
				// result.
				while (rs.Read())
				{
					McsIrStagFeeCalcDto mIrSFCDto = new McsIrStagFeeCalcDto();

					mIrSFCDto.JurCd = getStringValue(rs, "JUR_CD");
					mIrSFCDto.CalcClassEffDt = getDateTimeValue(rs, "CALC_CLASS_EFF_DT");
					mIrSFCDto.CalcClass = getStringValue(rs, "CALC_CLASS");
					mIrSFCDtos.Add(mIrSFCDto);
				}
			}
			catch (DbException ex)
			{
					throw new Exception("Exception in McsIrStagFeeCalcDaoSql.getMcsIrStagFeeCalcDto():" + ex.Message,ex);
			}
			finally
			{
				// Cleanup is done by hand here rather than through disConnect. Each object is
				// null-checked because a failure before it was created leaves it unset.
				if (stmt != null)
				{
					stmt.Dispose();
				}
				if (rs != null)
				{
					rs.Close();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			return mIrSFCDtos;
		}

		/// <summary>
		/// Binds eight lookup values from the request and returns the scalar from
		/// SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE as an int. A null scalar gives 0.
		/// </summary>
		public virtual int getMaxVehWeightByVehType(StaggeredFeeRequest request)
		{
			logger.Debug("Entering MCSFeeDriverDAOSql.getMaxVehWeightByVehType()");
			logger.Debug("StaggeredFeeRequest --> " + request);

			int queryReturnValue = 0;

			System.Data.Common.DbConnection conn = null;
			System.Data.Common.DbCommand stmt = null;

			try
			{
				conn = getDatabaseConnectionSql();

				/* Build The Query */
				stmt = conn.CreateCommand();
				stmt.CommandType = System.Data.CommandType.Text;
				stmt.CommandText = SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE;

				DbParameter[] param = new DbParameter[8];
				for (int i = 0; i < 8; i++)
				{
					param[i] = stmt.CreateParameter();
				}

				// Fixed slot numbers are used here instead of a running index, so the slot
				// numbers, the array size of 8 and both loops must change together.
				param[0].ParameterName = getParameterString("in_juris");
				param[0].Value = request.getJurisdiction();

				param[1].ParameterName = getParameterString("feetype");
				param[1].Value = request.getFeeType();

				param[2].ParameterName = getParameterString("vehicletype");
				param[2].Value = request.getVehicleType();

				// Convert.ToInt16 throws OverflowException for values outside -32768 to 32767, and
				// the generic catch then rethrows it as a plain Exception naming the SQL.
				param[3].ParameterName = getParameterString("axels_seats");
				param[3].Value = Convert.ToInt16(request.getAxles());

				param[4].ParameterName = getParameterString("in_carrierType");
				param[4].Value = request.getCarrierType();

				param[5].ParameterName = getParameterString("in_commodityclass");
				param[5].Value = request.getCommadityClass();

				param[6].ParameterName = getParameterString("in_yearsinservice");
				param[6].Value = Convert.ToInt16(request.getYearsInService());

				param[7].ParameterName = getParameterString("in_effec_ccyymm");
				param[7].Value = request.getEffectiveDate();

				for (int i = 0; i < 8; i++)
				{
					stmt.Parameters.Add(param[i]);
				}

				/* Execute Query */
				queryReturnValue = Convert.ToInt32(stmt.ExecuteScalar());

				logger.Debug(string.Format("Query Result = {0}", queryReturnValue));
			}
			catch (DbException de)
			{
				logger.Error(de.StackTrace);
				throw de;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new System.Exception("Exception while executing the query :: " + SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE);
			}
			finally
			{
				disConnect(null, stmt, conn);
			}

			logger.Debug(SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE + " :: " + queryReturnValue);
			logger.Debug("Exiting MCSFeeDriverDAOSql.getMaxVehWeightByVehType()");
			return queryReturnValue;
		} // end getMaxVehWeightByVehType()


		/// <summary>
		/// Always returns a new FleetBase. Only the first row of the result is copied into it, and
		/// if no row comes back the caller gets the object with its default field values.
		/// </summary>
		public FleetBase fetchFleetDtoPreviousYear(int accNbr, int fltNbr, int expMM, int expCCYY)
		{

			logger.Debug("entering MCSFeeDriverDAOSql.fetchFleetDtoPreviousYear()");
			logger.Debug("fetchFleetDtoPreviousYear input  --> (" + "ACCOUNT_NBR : " + accNbr + " FLT_NBR : " + fltNbr + " FLT_CCYY : " + expCCYY + "_FLT_MM : " + expMM + ")");


			FleetBase fleetDto = new FleetBase();

			System.Data.Common.DbConnection conn = null;
			System.Data.Common.DbCommand stmt = null;
			DbDataReader rs = null;

			try
			{
				conn = getDatabaseConnectionSql();

				/* Build The Query */
				stmt = conn.CreateCommand();
				stmt.CommandType = System.Data.CommandType.Text;
				stmt.CommandText = FETCH_FLEET_SQL_PREVIOUS_YEAR;

				DbParameter[] param = new DbParameter[4];

				for (int i = 0; i < 4; i++)
				{
					param[i] = stmt.CreateParameter();
				}

				param[0].ParameterName = getParameterString("ACCOUNT_NBR_IN");
				param[0].Value = accNbr;

				param[1].ParameterName = getParameterString("FL_NBR_IN");
				param[1].Value = fltNbr;

				// The month is bound before the year here, while the log line above prints the
				// year first. The order of these slots must match the SQL placeholders, not the
				// log.
				param[2].ParameterName = getParameterString("FL_EXP_MM_IN");
				param[2].Value = expMM;

				param[3].ParameterName = getParameterString("FL_EXP_CCYY_IN");
				param[3].Value = expCCYY;

				for (int i = 0; i < 4; i++)
				{
					stmt.Parameters.Add(param[i]);
				}

				rs = stmt.ExecuteReader();
				logger.Debug("Query Result = " + rs);
				// GetDateTime and GetInt16 require the columns to hold non-null values of exactly
				// those types. A NULL or a wider integer column throws, and the error reaches the
				// caller as a plain Exception.
				if (rs != null && rs.Read())
				{
					fleetDto.FleetEffectiveDate = rs.GetDateTime(rs.GetOrdinal("FL_EFF_DT"));
					fleetDto.setFleetNumber(rs.GetInt16(rs.GetOrdinal("FL_NBR")));
					fleetDto.setFleetExpiryYear(rs.GetInt16(rs.GetOrdinal("FL_EXP_CCYY")));
					fleetDto.setFleetExpiryMonth(rs.GetInt16(rs.GetOrdinal("FL_EXP_MM")));
				}

			}
			catch (DbException de)
			{
				logger.Error(de.StackTrace);
				throw de;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new System.Exception("Exception while executing the query :: " + FETCH_FLEET_SQL_PREVIOUS_YEAR);
			}
			finally
			{
				// The reader is passed so disConnect can release it along with the statement and
				// connection on every path.
				disConnect(rs, stmt, conn);
			}
			logger.Debug("EXIT");
			return fleetDto;
		} // end fetchFleetDtoPreviousYear()


    }

}
