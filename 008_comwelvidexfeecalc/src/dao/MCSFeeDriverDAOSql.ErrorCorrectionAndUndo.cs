/*
 * Reads and moves fee rows for error-correction, audit and undo runs of the fee calculation. Each
 * method opens its own connection through getDatabaseConnectionSql, binds values taken from a
 * Query or FeeRequest as named parameters, and runs one stored procedure or SQL text. It then
 * releases the reader, command and connection through disConnect in a finally block. The read
 * methods turn result rows into a WeightGroupBase keyed by weight group number, a list of
 * SpecialFeeObj, or lists of vehicle ids and supplement numbers; the write methods insert credit
 * rows or transfer fee rows. No connection, command or transaction object is passed between
 * methods, so every call stands alone. A DbException is logged and rethrown, while any other
 * exception is logged and replaced by a plain Exception whose message names a command text
 * constant.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Fees.com.welvidex.feecalc.busobj;

namespace com.welvidex.feecalc.dao
{
	public partial class MCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
	{
		/// <summary>
		/// This method gets the Old weight map
		/// This query omits jurisdiction "BASE" from the result
		/// </summary>
		/// <param name="query"> </param>
		/// <returns> WeightGroupBase </returns>
		public virtual WeightGroupBase getOldJurisWeightMapForWgtChange(Query query)
		{
			logger.Debug("ENTRY");
			DbConnection con = null;
			DbCommand cmd = null;
			DbDataReader rs = null;
			// The result object; it is returned as built, so a query that yields no rows gives an
			// empty WeightGroupBase rather than null.
			WeightGroupBase weightGroupBase = new WeightGroupBase();
			JurisWeightMap jurisWeightMap = new JurisWeightMap();
			// Collects one JurisWeightMap per weight group number, so that successive rows for the
			// same group add their jurisdictions to the same map instead of starting a new one.
			Dictionary<int, JurisWeightMap> groupWeightMaps = new Dictionary<int, JurisWeightMap>();

			int accountNumber = query.getCarrierAccountNumber();
			int fleetNumber = query.getFleetNumber();
			int fleetExpiryCCYY = query.getRegYear();
			int fleetExpiryMonth = query.getRegMonth();
			int supplementNumber = query.getSupplementNumber();
			string supplementType = query.getSupplementType();
			// Of these locals only feeComputationType drives logic; the rest feed the debug line,
			// and the parameters below read the query getters again.
			string feeComputationType = query.getFeeComputationType();

			logger.Debug("getOldJurisWeightMapForWgtChange --> (accountNbr : " + accountNumber + " fleetNbr : " + fleetNumber + " flteetExpCCYY : " + fleetExpiryCCYY + " fleetExpMM : " + fleetExpiryMonth + " supplementNbr : " + supplementNumber + " supplementType : " + supplementType + ")");

			try
			{
				con = getDatabaseConnectionSql();
				cmd = con.CreateCommand();
				cmd.CommandType = CommandType.StoredProcedure;
				DbParameter[] param = null;
				int noOfParams = 0;
				// AUDIT or ERROR_CORRECTION, compared without regard to case, selects the E_
				// procedure, which takes the correction id as an extra input and so needs 7
				// parameters; every other computation type uses the 6-parameter procedure.
				if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new string[] {com.welvidex.feecalc.constants.FeeComputationTypes.AUDIT, com.welvidex.feecalc.constants.FeeComputationTypes.ERROR_CORRECTION}))
				{
					noOfParams = 7;
					cmd.CommandText = E_OLD_WEIGHT_GROUP_FOR_WGTCHG;
					param = new DbParameter[noOfParams];
				}
				else
				{
					noOfParams = 6;
					cmd.CommandText = OLD_WEIGHT_GROUP_FOR_WGTCHG;
					param = new DbParameter[noOfParams];
				}

				// All parameter objects are created before any is filled, so the indexed
				// assignments below never touch an empty slot.
				for (int i = 0; i < noOfParams; i++)
				{
					param[i] = cmd.CreateParameter();
				}

				// Positions 0 to 4 are the same for both procedures: account, fleet, month, year,
				// supplement; the names passed to getParameterString must match the procedure's
				// parameter names.
				param[0].ParameterName = getParameterString("carrAcctNum");
				param[0].Value = query.getCarrierAccountNumber();

				param[1].ParameterName = getParameterString("fleetNum");
				param[1].Value = query.getFleetNumber();

				param[2].ParameterName = getParameterString("fleetMonth");
				param[2].Value = query.getRegMonth();

				param[3].ParameterName = getParameterString("fleetCCYY");
				param[3].Value = query.getRegYear();

				param[4].ParameterName = getParameterString("suppNum");
				param[4].Value = query.getSupplementNumber();
				// The output SQL code is not read back after execution; -1 only seeds the output
				// parameter on the 6-parameter path.
				int outSqlcode = -1;
				if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new string[] {com.welvidex.feecalc.constants.FeeComputationTypes.AUDIT, com.welvidex.feecalc.constants.FeeComputationTypes.ERROR_CORRECTION}))
				{
					// On the audit and error-correction path the correction id takes index 5,
					// which moves OUT_SQLCODE to index 6; there it is also given an explicit Int32
					// type.
					param[5].ParameterName = getParameterString("corUid");
					param[5].Value = query.getCorUid();

					param[6].ParameterName = getParameterString("OUT_SQLCODE");
					param[6].Direction = ParameterDirection.Output;
					param[6].DbType = DbType.Int32;
				}
				else
				{
					param[5].ParameterName = getParameterString("OUT_SQLCODE");
					param[5].Value = outSqlcode;
					param[5].Direction = ParameterDirection.Output;
				}
				// Parameters are added in index order, so the array order is the order the command
				// sees them.
				for (int i = 0; i < noOfParams; i++)
				{
					cmd.Parameters.Add(param[i]);
				}

				// Each row is expected to carry WEIGHT_GROUP_NBR, JURIS and OLD_WEIGHT_Q; a
				// database null in JURIS or OLD_WEIGHT_Q makes GetString or GetInt32 throw, which
				// is not a DbException and so ends in the general catch.
				rs = cmd.ExecuteReader();
				while ((rs != null) && rs.Read())
				{
					short weight_Group_Nbr = getShortValue(rs, "WEIGHT_GROUP_NBR");
					string juris = rs.GetString(rs.GetOrdinal("JURIS"));
					int old_weight_q = rs.GetInt32(rs.GetOrdinal("OLD_WEIGHT_Q"));
					// For example, rows (1, CA, 100), (1, OR, 200) and (2, CA, 50) give group 1 a
					// map of CA 100 and OR 200, and group 2 a map of CA 50.
					if (!groupWeightMaps.TryGetValue(Convert.ToInt32(weight_Group_Nbr), out jurisWeightMap))
					{
						jurisWeightMap = new JurisWeightMap();
						groupWeightMaps[Convert.ToInt32(weight_Group_Nbr)] = jurisWeightMap;
					}
					// A repeated jurisdiction within one group is passed to setJurisWeight again
					// with the later row's weight.
					jurisWeightMap.setJurisWeight(juris, old_weight_q);

					// On every row the group's entry is removed and stored again with the same
					// accumulating map, so after the last row of a group the result refers to the
					// map holding all of that group's jurisdictions.
					weightGroupBase.deleteFromMap(Convert.ToInt32(weight_Group_Nbr));
					weightGroupBase.setWeightGroup(Convert.ToInt32(weight_Group_Nbr), jurisWeightMap);

					logger.Debug("getOldJurisWeightMapForWgtChange --> (WGT_GROUP_NBR : " + weight_Group_Nbr + " juris : " + juris + " old_weight_q : " + old_weight_q + " oldWeightGroupBase : " + (weightGroupBase == null ? null : weightGroupBase.ToString()) + " )");
				}
			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				// Rethrowing the DbException lets callers tell database failures apart from the
				// wrapped general errors below.
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
				// The original exception survives only in the warning log; the caller gets a new
				// Exception carrying just the command text constant.
				throw new Exception("Exception while executing the query :: " + OLD_WEIGHT_GROUP_FOR_WGTCHG);
			}
			finally
			{
				// disConnect gets whatever was created before a failure, so any of the three may
				// still be null here.
				disConnect(rs, cmd, con);
			}
			return weightGroupBase;

		}

		/// <summary>
		/// Inserts a record of the credits for the previously calculated vehicle in the audit credit table. This method is used for error correction and audit fee computation
		/// </summary>
		/// <param name="query"> </param>
		/// <returns> int </returns>
		public virtual int returnPreviouslyCalcFeesForECorrOrAudit(Query query, VehicleBase vb, Jurisdiction juris)
		{
			logger.Debug("ENTRY");
			DbConnection con = null;
			DbCommand cmd = null;
			// count is never changed after this line, so a call that succeeds returns 0; failures
			// show only as exceptions.
			int count = 0;
			try
			{
				// The refund indicator is fetched before the connection opens; only "Y", compared
				// without regard to case, selects the refund insert procedure.
				string auditRefundIndicator = getAuditRefundIndicator(query);
				con = getDatabaseConnectionSql();
				cmd = con.CreateCommand();
				cmd.CommandType = CommandType.StoredProcedure;

				if (StringUtils.equalsIgnoreCase("Y", auditRefundIndicator))
				{
					cmd.CommandText = INSERT_ERROR_AUDIT_CREDIT_REFUND;
				}
				else
				{
					cmd.CommandText = INSERT_ERROR_AUDIT_CREDIT;
				}

				// Ten parameters: eight inputs naming the account, fleet, expiry month and year,
				// supplement, correction id, vehicle and jurisdiction, then two outputs.
				DbParameter[] param = new DbParameter[10];
				for (int i = 0; i < 10; i++)
				{
					param[i] = cmd.CreateParameter();
				}
				param[0].ParameterName = getParameterString("IN_AC_NO");
				param[0].Value = query.getCarrierAccountNumber();

				param[1].ParameterName = getParameterString("IN_FL_NO");
				param[1].Value = query.getFleetNumber();

				param[2].ParameterName = getParameterString("IN_FL_MM");
				param[2].Value = query.getRegMonth();

				param[3].ParameterName = getParameterString("IN_FL_YY");
				param[3].Value = query.getRegYear();

				param[4].ParameterName = getParameterString("IN_SUP_NO");
				param[4].Value = query.getSupplementNumber();

				param[5].ParameterName = getParameterString("IN_CORUID");
				param[5].Value = query.getCorUid();

				param[6].ParameterName = getParameterString("IN_VEH_ID");
				// The vehicle id is converted to Int32 before binding; a value that cannot convert
				// throws and is wrapped by the general catch.
				param[6].Value = Convert.ToInt32(vb.getVehicleId());

				param[7].ParameterName = getParameterString("IN_JUR");
				param[7].Value = juris.getJurisdiction();

				param[8].ParameterName = getParameterString("OUT_SQLCODE");
				param[8].DbType = DbType.Int32;
				param[8].Direction = ParameterDirection.Output;

				// A string output parameter needs a Size for the provider to allocate its buffer;
				// here 30 characters are reserved for the table name, and neither output is read
				// after execution.
				param[9].ParameterName = getParameterString("OUT_TABLE_NAME");
				param[9].DbType = DbType.String;
				param[9].Direction = ParameterDirection.Output;
				param[9].Size = 30;

				for (int i = 0; i < 10; i++)
				{
					cmd.Parameters.Add(param[i]);
				}

				// The affected-row count from ExecuteNonQuery is discarded.
				cmd.ExecuteNonQuery();

			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
				throw new Exception("Exception while executing the query :: " + INSERT_ERROR_AUDIT_CREDIT);
			}
			finally
			{
				disConnect(null, cmd, con);
			}
			return count;
		}
		
		/// <summary>
		/// Reads the special fees already calculated for one vehicle and jurisdiction under the
		/// given account, fleet, expiry, supplement and correction id, returning one SpecialFeeObj
		/// per row, or an empty list when nothing matches.
		/// </summary>
		public virtual List<SpecialFeeObj> getPreviouslyCalcSpecialFeesForECorrOrAudit(Query query, VehicleBase vb, Jurisdiction juris)
		{
			logger.Debug("Entering returnPreviouslyCalcSpecialFeesForECorrOrAudit()");

			logger.Debug(string.Format("Account No.: {0}, Fleet No.: {1}, Reg Year: {2}, Reg Month: {3}, Supp No.: {4}, Cor Uid: {5} Vehicle Id: {6}, Jur: {7}"
				, query.getCarrierAccountNumber()
				, query.getFleetNumber()
				, query.getRegYear()
				, query.getRegMonth()
				, query.getSupplementNumber()
				, query.getCorUid()
				, vb.getVehicleId()
				, juris.getJurisdiction()));

			int count = 0;
			DbConnection con = null;
			DbCommand cmd = null;
			DbDataReader rs = null;
			List<SpecialFeeObj> retVal = new List<SpecialFeeObj>();
			
			try
			{
				con = getDatabaseConnectionSql();
				cmd = con.CreateCommand();
				// Plain SQL text rather than a stored procedure, so the eight names must match the
				// placeholders inside SQL_GET_COR_ORI_VEH_SPECIAL_FEES.
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = SQL_GET_COR_ORI_VEH_SPECIAL_FEES;

				//set the values of the parameters in this case
				DbParameter[] param = new DbParameter[8];
				for (int i = 0; i < 8; i++)
				{
					param[i] = cmd.CreateParameter();
				}
				// inNo is advanced only on the Value line of each pair, so the name and value of
				// one parameter land in the same slot; inserting a new pair in the middle shifts
				// every later slot, and more than eight pairs would overrun the array.
				int inNo = 0;

				param[inNo].ParameterName = getParameterString("IN_AC_NO");
				param[inNo++].Value = query.getCarrierAccountNumber();

				param[inNo].ParameterName = getParameterString("IN_FL_NO");
				param[inNo++].Value = query.getFleetNumber();

				// Year is bound before month here, unlike the credit insert above, which binds
				// month before year.
				param[inNo].ParameterName = getParameterString("IN_FL_YY");
				param[inNo++].Value = query.getRegYear();

				param[inNo].ParameterName = getParameterString("IN_FL_MM");
				param[inNo++].Value = query.getRegMonth();

				param[inNo].ParameterName = getParameterString("IN_CORUID");
				param[inNo++].Value = query.getCorUid();

				param[inNo].ParameterName = getParameterString("IN_SUP_NO");
				param[inNo++].Value = query.getSupplementNumber();

				param[inNo].ParameterName = getParameterString("IN_VEH_ID");
				// The vehicle id is bound as returned by getVehicleId, without the Int32
				// conversion used by the credit insert.
				param[inNo++].Value = vb.getVehicleId();

				param[inNo].ParameterName = getParameterString("IN_JUR");
				param[inNo++].Value = juris.getJurisdiction();

				for (int i = 0; i < 8; i++)
				{
					cmd.Parameters.Add(param[i]);
				}

				rs = cmd.ExecuteReader();
				while ((rs != null) && rs.Read())
				{
					string feeType = getStringValue(rs, "FEE_TYPE");
					decimal oldIrpM = getDecimalValue(rs, "IRP_FEE_M");
					decimal oldCreditM = getDecimalValue(rs, "CREDIT_M");
					decimal oldTotalM = oldIrpM - oldCreditM;

					// Every column is read again into the object through the typed helpers; fleet
					// number, expiry year and month and supplement number come back as short.
					SpecialFeeObj specialFeeObj = new SpecialFeeObj();
					specialFeeObj.AccountNo = getIntValue(rs, "ACCOUNT_NBR");
					specialFeeObj.FleetNo = getShortValue(rs, "FL_NBR");
					specialFeeObj.FleetExpYear = getShortValue(rs, "FL_EXP_CCYY");
					specialFeeObj.FleetExpMonth = getShortValue(rs, "FL_EXP_MM");
					specialFeeObj.CorUid = getIntValue(rs, "COR_UID");
					specialFeeObj.SuppNo = getShortValue(rs, "SUP_NBR");
					specialFeeObj.VehId = getIntValue(rs, "VEH_ID");
					specialFeeObj.Jur = getStringValue(rs, "JUR");
					specialFeeObj.FeeType = getStringValue(rs, "FEE_TYPE");
					specialFeeObj.IrpFeeM = getDecimalValue(rs, "IRP_FEE_M");
					specialFeeObj.CreditM = getDecimalValue(rs, "CREDIT_M");
					retVal.Add(specialFeeObj);
				}

				logger.Debug("Query Result = " + count);
			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
				throw new Exception("Exception while executing the query :: " + SQL_GET_COR_ORI_VEH_SPECIAL_FEES);
			}
			finally
			{
				disConnect(null, cmd, con);
			}
			logger.Debug(SQL_GET_COR_ORI_VEH_SPECIAL_FEES + " :: " + count);
			logger.Debug("EXIT");

			return retVal;
		}

		/// <summary>
		/// Method for deletion of deleted jurisdictions in error mode
		/// </summary>
		/// <param name="feeRequest"> </param>
		/// <returns> int </returns>
		public virtual int tranferDeletedJursFeesForErCorrOrAudit(FeeRequest feeRequest)
		{
			logger.Debug("ENTRY");
			DbConnection con = null;
			DbCommand cmd = null;
			int totalCountTransferred = 0;
			try
			{
				con = getDatabaseConnectionSql();
				cmd = con.CreateCommand();
				// The statement uses the same six key values at three separate placeholders, so
				// each of account, fleet, expiry year and month, supplement and correction id is
				// bound three times with the suffixes _1, _2 and _3.
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED;
				DbParameter[] param = new DbParameter[18];
				for (int i = 0; i < 18; i++)
				{
					param[i] = cmd.CreateParameter();
				}
				// The three groups below carry identical values; only the names differ, and all 18
				// names must match the statement's placeholders.
				param[0].ParameterName = getParameterString("ACCOUNT_NBR_1");
				param[0].Value = feeRequest.getAccountNumber();

				param[1].ParameterName = getParameterString("FL_NBR_1");
				param[1].Value = feeRequest.getFleetNumber();

				param[2].ParameterName = getParameterString("FL_EXP_CCYY_1");
				param[2].Value = feeRequest.getFleetExpiryCCYY();

				param[3].ParameterName = getParameterString("FL_EXP_MM_1");
				param[3].Value = feeRequest.getFleetExpiryMonth();

				param[4].ParameterName = getParameterString("SUP_NBR_1");
				param[4].Value = feeRequest.getSupplementNumber();

				param[5].ParameterName = getParameterString("COR_UID_1");
				param[5].Value = feeRequest.getCorUid();

				param[6].ParameterName = getParameterString("ACCOUNT_NBR_2");
				param[6].Value = feeRequest.getAccountNumber();

				param[7].ParameterName = getParameterString("FL_NBR_2");
				param[7].Value = feeRequest.getFleetNumber();

				param[8].ParameterName = getParameterString("FL_EXP_CCYY_2");
				param[8].Value = feeRequest.getFleetExpiryCCYY();

				param[9].ParameterName = getParameterString("FL_EXP_MM_2");
				param[9].Value = feeRequest.getFleetExpiryMonth();

				param[10].ParameterName = getParameterString("SUP_NBR_2");
				param[10].Value = feeRequest.getSupplementNumber();

				param[11].ParameterName = getParameterString("COR_UID_2");
				param[11].Value = feeRequest.getCorUid();

				param[12].ParameterName = getParameterString("ACCOUNT_NBR_3");
				param[12].Value = feeRequest.getAccountNumber();

				param[13].ParameterName = getParameterString("FL_NBR_3");
				param[13].Value = feeRequest.getFleetNumber();

				param[14].ParameterName = getParameterString("FL_EXP_CCYY_3");
				param[14].Value = feeRequest.getFleetExpiryCCYY();

				param[15].ParameterName = getParameterString("FL_EXP_MM_3");
				param[15].Value = feeRequest.getFleetExpiryMonth();

				param[16].ParameterName = getParameterString("SUP_NBR_3");
				param[16].Value = feeRequest.getSupplementNumber();

				param[17].ParameterName = getParameterString("COR_UID_3");
				param[17].Value = feeRequest.getCorUid();

				for (int i = 0; i < 18; i++)
				{
					cmd.Parameters.Add(param[i]);
				}
				// The row count reported by ExecuteNonQuery becomes the method's result.
				totalCountTransferred = Convert.ToInt32(cmd.ExecuteNonQuery());

			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
				throw new Exception("Exception while executing the query :: " + E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED);
			}
			finally
			{
				disConnect(null, cmd, con);
			}
			return totalCountTransferred;
		}

		/// <summary>
		/// Runs E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF and returns the affected row count. Only the
		/// supplement number and the correction id are bound, the correction id four times under
		/// COR_UID_1 to COR_UID_4. Unlike the deleted-jurisdiction transfer, no account, fleet or
		/// expiry value is bound.
		/// </summary>
		public virtual int tranferAxfVehFeesForErCorr(FeeRequest feeRequest)
		{
			logger.Debug("Entering into MCSFeeDriverDAOSql.tranferAxfVehFeesForErCorr()");
			DbConnection con = null;
			DbCommand cmd = null;
			int totalCountTransferred = 0;
			try
			{
				con = getDatabaseConnectionSql();
				cmd = con.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF;
				DbParameter[] param = new DbParameter[5];
				for (int i = 0; i < 5; i++)
				{
					param[i] = cmd.CreateParameter();
				}

				// Slot 0 is the supplement number and slots 1 to 4 repeat the correction id; each
				// name must match a placeholder in the statement text.
				param[0].ParameterName = getParameterString("SUP_NBR");
				param[0].Value = feeRequest.getSupplementNumber();

				param[1].ParameterName = getParameterString("COR_UID_1");
				param[1].Value = feeRequest.getCorUid();

				param[2].ParameterName = getParameterString("COR_UID_2");
				param[2].Value = feeRequest.getCorUid();

				param[3].ParameterName = getParameterString("COR_UID_3");
				param[3].Value = feeRequest.getCorUid();

				param[4].ParameterName = getParameterString("COR_UID_4");
				param[4].Value = feeRequest.getCorUid();

				for (int i = 0; i < 5; i++)
				{
					cmd.Parameters.Add(param[i]);
				}
				// The row count reported by ExecuteNonQuery is returned as it stands.
				totalCountTransferred = cmd.ExecuteNonQuery();

			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
				throw new Exception("Exception while executing the query :: " + E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF);
			}
			finally
			{
				disConnect(null, cmd, con);
			}
			logger.Debug("Exiting from MCSFeeDriverDAOSql.tranferAxfVehFeesForErCorr()");
			return totalCountTransferred;
		}

		/// <summary>
		/// For error mode, if a vehicle for previous supplements is updated or removed then VCORID increases and also that vehicle has to be entered in vehicle_fee
		/// table for subsequent supplements where it was existing. This method gets the list of that vehicle
		/// </summary>
		/// <param name="query"> </param>
		/// <returns> List<String> </returns>
		public List<string> getVehicleListForUndo(Query query)
		{
			logger.Debug("Entering into MCSFeeDriverDAOSql.getVehicleListForUndo()");
			DbConnection con = null;
			DbCommand cmd = null;
			DbDataReader rs = null;
			List<string> vehicleIdList = new List<string>();

			logger.Debug("Query = " + query.toString());
			try
			{

				con = getDatabaseConnectionSql();
				cmd = con.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = EU_GET_VEHICLE_lIST;
				DbParameter[] param = new DbParameter[6];
				for (int i = 0; i < 6; i++)
				{
					param[i] = cmd.CreateParameter();
				}
				param[0].ParameterName = getParameterString("ACCOUNT_NBR");
				param[0].Value = query.getCarrierAccountNumber();

				// Fleet, year, month and supplement are narrowed to Int16 before binding; a value
				// above 32767 throws OverflowException, which the general catch wraps.
				param[1].ParameterName = getParameterString("FL_NBR");
				param[1].Value = Convert.ToInt16(query.getFleetNumber());

				param[2].ParameterName = getParameterString("FL_EXP_CCYY");
				param[2].Value = Convert.ToInt16(query.getRegYear());

				param[3].ParameterName = getParameterString("FL_EXP_MM");
				param[3].Value = Convert.ToInt16(query.getRegMonth());

				param[4].ParameterName = getParameterString("SUP_NBR");
				param[4].Value = Convert.ToInt16(query.getSupplementNumber());

				param[5].ParameterName = getParameterString("COR_UID");
				param[5].Value = query.getCorUid();


				for (int i = 0; i < 6; i++)
				{
					cmd.Parameters.Add(param[i]);
				}

				rs = cmd.ExecuteReader();
				// Only the first column of each row is kept, converted to a string, in the order
				// the statement returns them; duplicates are not removed.
				while (rs.Read())
				{
					vehicleIdList.Add(Convert.ToString(rs.GetValue(0)));
				}
			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
				throw new Exception("Exception while executing the query :: " + EU_GET_VEHICLE_lIST);
			}
			finally
			{
				disConnect(rs, cmd, con);
			}
			logger.Debug("Exiting from MCSFeeDriverDAOSql.getVehicleListForUndo()");
			return vehicleIdList;

		}


		/// <summary>
		/// This method gets the list of supplements for which fees has not been calculated in error mode. For those supplements ,if a vehicle is updated or removed, the fees for that vehicle needs to be shifted as well.
		/// This will give the method where List of this supplements
		/// </summary>
		/// <param name="feeRequest"> </param>
		/// <returns> List<Integer> </returns>
		public List<int> getSupplementListForErrorCorrection(FeeRequest feeRequest)
		{
			logger.Debug("ENTRY");
			DbConnection con = null;
			DbCommand cmd = null;
			DbDataReader rs = null;
			List<int> supplementList = new List<int>();
			logger.Debug("feeRequest = " + feeRequest.ToString());
			try
			{
				con = getDatabaseConnectionSql();
				cmd = con.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = E_GET_SUPPLEMENT_lIST;
				DbParameter[] param = new DbParameter[6];
				for (int i = 0; i < 6; i++)
				{
					param[i] = cmd.CreateParameter();
				}
				param[0].ParameterName = getParameterString("ACCOUNT_NBR");
				// The FeeRequest values are bound without the Int16 narrowing that the Query-based
				// undo methods apply.
				param[0].Value = feeRequest.getAccountNumber();

				param[1].ParameterName = getParameterString("FL_NBR");
				param[1].Value = feeRequest.getFleetNumber();

				param[2].ParameterName = getParameterString("FL_EXP_CCYY");
				param[2].Value = feeRequest.getFleetExpiryCCYY();

				param[3].ParameterName = getParameterString("FL_EXP_MM");
				param[3].Value = feeRequest.getFleetExpiryMonth();

				param[4].ParameterName = getParameterString("SUP_NBR");
				param[4].Value = feeRequest.getSupplementNumber();

				param[5].ParameterName = getParameterString("COR_UID");
				param[5].Value = feeRequest.getCorUid();

				for (int i = 0; i < 6; i++)
				{
					cmd.Parameters.Add(param[i]);
				}

				rs = cmd.ExecuteReader();
				while (rs.Read())
				{
					// Only the first column of each row is used; a database null there makes
					// Convert.ToInt32 throw, which the general catch wraps.
					supplementList.Add(Convert.ToInt32(rs.GetValue(0)));
				}
			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
				throw new Exception("Exception while executing the query :: " + E_GET_SUPPLEMENT_lIST);
			}
			finally
			{
				disConnect(rs, cmd, con);
			}
			return supplementList;
		}

		/// <summary>
		/// This method changes the correction id for a vehicle to move the fee type for that vehicle correctly. This is used in error mode while undoing a transaction.
		/// </summary>
		/// <param name="query"> </param>
		/// <param name="vehId"> </param>
		public virtual void transferVehFeeForUndo(Query query, string vehId)
		{
			// Binds the same six key values as getVehicleListForUndo, with the same Int16
			// narrowing, plus one vehicle id, then runs EU_TRNASFER_VEHICLE_FEE for that single
			// vehicle.
			logger.Debug("ENTRY in transferVehFeeForUndo in DaoSql");

			DbConnection con = null;
			DbCommand cmd = null;
			DbDataReader rs = null;
			try
			{
				con = getDatabaseConnectionSql();
				cmd = con.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = EU_TRNASFER_VEHICLE_FEE;
				DbParameter[] param = new DbParameter[7];
				for (int i = 0; i < 7; i++)
				{
					param[i] = cmd.CreateParameter();
				}
				param[0].ParameterName = getParameterString("ACCOUNT_NBR");
				param[0].Value = query.getCarrierAccountNumber();

				param[1].ParameterName = getParameterString("FL_NBR");
				param[1].Value = Convert.ToInt16(query.getFleetNumber());

				param[2].ParameterName = getParameterString("FL_EXP_CCYY");
				param[2].Value = Convert.ToInt16(query.getRegYear());

				param[3].ParameterName = getParameterString("FL_EXP_MM");
				param[3].Value = Convert.ToInt16(query.getRegMonth());

				param[4].ParameterName = getParameterString("SUP_NBR");
				param[4].Value = Convert.ToInt16(query.getSupplementNumber());

				param[5].ParameterName = getParameterString("COR_UID");
				param[5].Value = query.getCorUid();

				param[6].ParameterName = getParameterString("VEH_ID");
				// vehId arrives as a string, as getVehicleListForUndo produces them, and must hold
				// an integer; otherwise Convert.ToInt32 throws and the general catch wraps it.
				param[6].Value = Convert.ToInt32(vehId);

				for (int i = 0; i < 7; i++)
				{
					cmd.Parameters.Add(param[i]);
				}
				// The affected-row count is discarded; the method reports failure only by
				// throwing.
				cmd.ExecuteNonQuery();
			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
				throw new Exception("Exception while executing the query :: " + EU_TRNASFER_VEHICLE_FEE);
			}
			finally
			{
				disConnect(null, cmd, con);
			}
			logger.Debug("EXIT  from transferVehFeeForUndo in DaoSql");

		}

		public virtual void transferVehSuppFeeForUndo(Query query, string vehId)
		{
		}

		/// <summary>
		/// Same parameter set and flow as transferVehFeeForUndo, but the statement run is
		/// EU_TRNASFER_VEHICLE_SPECIAL_FEE, so it acts on the vehicle's special fee rows.
		/// </summary>
		public virtual void transferVehSpecialFeeForUndo(Query query, string vehId)
		{
			logger.Debug("ENTRY in transferVehSpecialFeeForUndo in DaoSql");

			DbConnection con = null;
			DbCommand cmd = null;
			DbDataReader rs = null;
			try
			{
				con = getDatabaseConnectionSql();
				cmd = con.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = EU_TRNASFER_VEHICLE_SPECIAL_FEE;
				DbParameter[] param = new DbParameter[7];
				for (int i = 0; i < 7; i++)
				{
					param[i] = cmd.CreateParameter();
				}
				param[0].ParameterName = getParameterString("ACCOUNT_NBR");
				param[0].Value = query.getCarrierAccountNumber();

				param[1].ParameterName = getParameterString("FL_NBR");
				param[1].Value = Convert.ToInt16(query.getFleetNumber());

				param[2].ParameterName = getParameterString("FL_EXP_CCYY");
				param[2].Value = Convert.ToInt16(query.getRegYear());

				param[3].ParameterName = getParameterString("FL_EXP_MM");
				param[3].Value = Convert.ToInt16(query.getRegMonth());

				param[4].ParameterName = getParameterString("SUP_NBR");
				param[4].Value = Convert.ToInt16(query.getSupplementNumber());

				param[5].ParameterName = getParameterString("COR_UID");
				param[5].Value = query.getCorUid();

				param[6].ParameterName = getParameterString("VEH_ID");
				// As in transferVehFeeForUndo, a vehicle id that is not an integer string throws
				// before the command runs.
				param[6].Value = Convert.ToInt32(vehId);

				for (int i = 0; i < 7; i++)
				{
					cmd.Parameters.Add(param[i]);
				}
				cmd.ExecuteNonQuery();
			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
				throw new Exception("Exception while executing the query :: " + EU_TRNASFER_VEHICLE_FEE);
			}
			finally
			{
				disConnect(null, cmd, con);
			}
			logger.Debug("EXIT  from transferVehSpecialFeeForUndo in DaoSql");

		}

		public virtual void transferBaseVehFeeForUndo(Query query, string vehId)
		{
		}

	}

}
