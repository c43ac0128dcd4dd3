/*
 * Reads and writes fee-calculation data for one account, fleet, registration year and month and
 * supplement, each method opening its own connection from getDatabaseConnectionSql and passing
 * reader, command and connection to disConnect in its finally block. Key values come from the
 * Query object and are bound as named parameters whose names come from getParameterString, so each
 * name must match a placeholder in the SQL text constant the method runs. Lookups return a date, a
 * flag or a flat list of strings, or write dates onto a VehicleBase. Writes store special fees or
 * a trailer bill receipt date and return or log the affected row count. In each database method a
 * DbException is logged and rethrown unchanged, while any other exception is replaced by a plain
 * Exception naming the SQL constant.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
namespace com.welvidex.feecalc.dao
{
	public partial class MCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
	{
		/// <summary>
		/// Finds the supplement effective date for a vehicle added with a transfer, returning
		/// DateTime.MinValue when no row matches. Audit and error-correction runs key on the
		/// correction id, and all other runs key on account, fleet and registration period.
		/// </summary>
		public virtual DateTime getVehSupEffDtForAddWithTransfer(Query query, String vehId)
		{
			logger.Debug("ENTRY getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAOSql");
			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader rs = null;
			DateTime supEffDt = DateTime.MinValue;
			// This conversion runs before the try block, so a non-numeric vehId throws
			// FormatException straight to the caller without the error log or wrapping below. A
			// null vehId converts to 0.
			int vid = System.Convert.ToInt32(vehId);
			int accountNo = query.getCarrierAccountNumber();
			int fleetNo = query.getFleetNumber();
			int flExpYear = query.getRegYear();
			int flExpMonth = query.getRegMonth();
			int supNbr = query.getSupplementNumber();
			int corUid = query.getCorUid();
			try
			{
				conn = getDatabaseConnectionSql();
				cmd = conn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				// Audit and error-correction runs go through this branch, as decided by
				// equalsIgnoreCaseOr on the fee computation type. The same test is repeated below
				// to decide whether a second query is tried.
				if (com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[]{FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
				{
					cmd.CommandText = E_OLD_SUP_EFFDT_FOR_ADX;
					DbParameter[] parameter = new DbParameter[5];
					for (int i = 0;i < 5;i++)
					{
						parameter[i] = cmd.CreateParameter();
					}
					// The correction id and vehicle id are each bound twice under separate names
					// (_1 and _2), so the SQL text must use each pair of placeholders. The
					// supplement number is bound once.
					parameter[0].ParameterName = getParameterString("COR_UID_1");
					parameter[0].Value = query.getCorUid();
					parameter[1].ParameterName = getParameterString(QueryProperty.VEH_ID_1);
					parameter[1].Value = vid;
					parameter[2].ParameterName = getParameterString("COR_UID_2");
					parameter[2].Value = query.getCorUid();
					parameter[3].ParameterName = getParameterString(QueryProperty.VEH_ID_2);
					parameter[3].Value = vid;
					parameter[4].ParameterName = getParameterString(QueryProperty.SUP_NBR);
					parameter[4].Value = supNbr;
					for (int i = 0;i < 5;i++)
					{
						cmd.Parameters.Add(parameter[i]);
					}
					rs = cmd.ExecuteReader();
				}
				else
				{
					cmd.CommandText = OLD_SUP_EFFDT_FOR_ADX;
					// Eleven parameters: account, fleet, expiry year, expiry month and vehicle id
					// are each bound twice under _1 and _2 names, plus one supplement number.
					DbParameter[] parameter = new DbParameter[11];
					for (int i = 0;i < 11;i++)
					{
						parameter[i] = cmd.CreateParameter();
					}
					parameter[0].ParameterName = getParameterString(QueryProperty.ACCOUNT_NBR_1);
					parameter[0].Value = accountNo;
					parameter[1].ParameterName = getParameterString(QueryProperty.FL_NBR_1);
					parameter[1].Value = fleetNo;
					parameter[2].ParameterName = getParameterString(QueryProperty.FL_EXP_CCYY_1);
					parameter[2].Value = flExpYear;
					parameter[3].ParameterName = getParameterString(QueryProperty.FL_EXP_MM_1);
					parameter[3].Value = flExpMonth;
					parameter[4].ParameterName = getParameterString(QueryProperty.VEH_ID_1);
					parameter[4].Value = vid;
					parameter[5].ParameterName = getParameterString(QueryProperty.ACCOUNT_NBR_2);
					parameter[5].Value = accountNo;
					parameter[6].ParameterName = getParameterString(QueryProperty.FL_NBR_2);
					parameter[6].Value = fleetNo;
					parameter[7].ParameterName = getParameterString(QueryProperty.FL_EXP_CCYY_2);
					parameter[7].Value = flExpYear;
					parameter[8].ParameterName = getParameterString(QueryProperty.FL_EXP_MM_2);
					parameter[8].Value = flExpMonth;
					parameter[9].ParameterName = getParameterString(QueryProperty.VEH_ID_2);
					parameter[9].Value = vid;
					parameter[10].ParameterName = getParameterString(QueryProperty.SUP_NBR);
					parameter[10].Value = supNbr;
					for (int i = 0;i < 11;i++)
					{
						cmd.Parameters.Add(parameter[i]);
					}
					rs = cmd.ExecuteReader();
				}
				// Only the first row is read, so if the query returns several rows the date comes
				// from whichever row the SQL orders first.
				if (rs.Read())
				{
					supEffDt = System.Convert.ToDateTime(rs[SuppFeeProperty2.SUPP_EFF_D]);
				}
				else
				{
					// A second query, E_OLD_SUP_EFFDT_FOR_ADX_ORI, is tried only for audit and
					// error-correction runs. Other runs with no row keep DateTime.MinValue.
					if (com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[]{FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
					{
						// The open reader is closed before the same command executes again,
						// because a connection cannot run a new reader while one is still open.
						rs.Close();
						cmd.CommandText = E_OLD_SUP_EFFDT_FOR_ADX_ORI;
						DbParameter[] parameter = new DbParameter[5];
						for (int i = 0;i < 5;i++)
						{
							parameter[i] = cmd.CreateParameter();
						}
						// The fallback uses the _3 and _4 names for correction and vehicle ids and
						// SUP_NBR_1 for the supplement, so these placeholders must exist in
						// E_OLD_SUP_EFFDT_FOR_ADX_ORI.
						parameter[0].ParameterName = getParameterString("COR_UID_3");
						parameter[0].Value = query.getCorUid();
						parameter[1].ParameterName = getParameterString(QueryProperty.VEH_ID_3);
						parameter[1].Value = vid;
						parameter[2].ParameterName = getParameterString("COR_UID_4");
						parameter[2].Value = query.getCorUid();
						parameter[3].ParameterName = getParameterString(QueryProperty.VEH_ID_4);
						parameter[3].Value = vid;
						parameter[4].ParameterName = getParameterString(QueryProperty.SUP_NBR_1);
						parameter[4].Value = supNbr;
						for (int i = 0;i < 5;i++)
						{
							cmd.Parameters.Add(parameter[i]);
						}
						rs = cmd.ExecuteReader();
						if (rs.Read())
						{
							supEffDt = System.Convert.ToDateTime(rs[SuppFeeProperty2.SUPP_EFF_D]);
						}
					}
				}
			}
			catch (DbException ex)
			{
				logger.Error("error in getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAO:" + query + "-" + vehId, ex);
				throw ex;
			}
			catch (Exception ex)
			{
				logger.Error("error in getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAO:" + query + "-" + vehId, ex);
				// The message always names OLD_SUP_EFFDT_FOR_ADX, whichever branch was running
				// when the error occurred.
				throw new Exception("Exception while executing the query :: " + OLD_SUP_EFFDT_FOR_ADX);
			}
			finally
			{
				disConnect(rs, cmd, conn);
			}
			logger.Debug("EXIT getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAO");
			return supEffDt;
		}
		/// <summary>
		/// Returns a flat list holding three strings per matching row: pay option, supplement type
		/// indicator and supplement number. For example, two rows give six entries [p1, t1, n1, p2,
		/// t2, n2], so callers must read it in triples. No rows give an empty list.
		/// </summary>
		public List<string> getPaymentType(Query query, int vehid)
		{
			logger.Debug("ENTRY");
			string PAY_OPTION = null;
			string SUP_TYPE_IND = null;
			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader rs = null;
			List<string> paymentTypeList = new List<string>();
			int accountNbr = query.getCarrierAccountNumber();
			int fleetNbr = query.getFleetNumber();
			int flteetExpCCYY = query.getRegYear();
			int fleetExpMM = query.getRegMonth();
			int supplementNbr = query.getSupplementNumber();
			short supd_nbr = 0;
			logger.Debug("getSupType --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + ")");
			try
			{
				conn = getDatabaseConnectionSql();
				cmd = conn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				DbParameter[] dbParameters = null;
				int size = 10;
				cmd.CommandText = GET_PAYMENT_TYPE;
				dbParameters = new DbParameter[size];
				for (int i = 0;i < size;i++)
				{
					dbParameters[i] = cmd.CreateParameter();
				}
				// The period and account keys are bound twice under _1 and _2 names, and the
				// vehicle id once. Those names must match GET_PAYMENT_TYPE's placeholders.
				dbParameters[0].ParameterName = getParameterString(QueryProperty.ACCOUNT_NBR_1);
				dbParameters[0].Value = accountNbr;
				dbParameters[1].ParameterName = getParameterString(QueryProperty.FL_NBR_1);
				dbParameters[1].Value = (int) fleetNbr;
				dbParameters[2].ParameterName = getParameterString(QueryProperty.FL_EXP_MM_1);
				dbParameters[2].Value = fleetExpMM;
				dbParameters[3].ParameterName = getParameterString(QueryProperty.FL_EXP_CCYY_1);
				dbParameters[3].Value = flteetExpCCYY;
				dbParameters[4].ParameterName = getParameterString(QueryProperty.ACCOUNT_NBR_2);
				dbParameters[4].Value = accountNbr;
				dbParameters[5].ParameterName = getParameterString(QueryProperty.FL_NBR_2);
				dbParameters[5].Value = (int) fleetNbr;
				dbParameters[6].ParameterName = getParameterString(QueryProperty.FL_EXP_CCYY_2);
				dbParameters[6].Value = flteetExpCCYY;
				dbParameters[7].ParameterName = getParameterString(QueryProperty.FL_EXP_MM_2);
				dbParameters[7].Value = fleetExpMM;
				dbParameters[8].ParameterName = getParameterString(QueryProperty.SUP_NBR);
				dbParameters[8].Value = supplementNbr;
				dbParameters[9].ParameterName = getParameterString(QueryProperty.VEH_ID);
				dbParameters[9].Value = vehid;
				for (int i = 0;i < size;i++)
				{
					cmd.Parameters.Add(dbParameters[i]);
				}
				rs = cmd.ExecuteReader();
				while (rs.Read() && rs != null)
				{
					PAY_OPTION = rs.GetString(rs.GetOrdinal(SuppFeeProperty2.PAY_OPTION));
					paymentTypeList.Add(PAY_OPTION);
					SUP_TYPE_IND = rs.GetString(rs.GetOrdinal(SuppFeeProperty2.SUP_TYPE_IND));
					paymentTypeList.Add(SUP_TYPE_IND);
					// Convert.ToInt16 throws OverflowException for a supplement number above
					// 32767. That exception is caught by the general handler below and resurfaces
					// as a plain Exception.
					supd_nbr = System.Convert.ToInt16(rs[SuppFeeProperty2.SUP_NBR]);
					paymentTypeList.Add(supd_nbr.ToString());
					logger.Debug("getPaymentType --> (GET_PAYMENT_TYPE : " + PAY_OPTION + ")");
				}
			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + GET_PAYMENT_TYPE);
			}
			finally
			{
				disConnect(rs, cmd, conn);
			}
			return paymentTypeList;
		}
		/// <summary>
		/// Copies the plate return date and claim receipt date for the matching vehicle onto
		/// vehiclebase rather than returning them. If no row matches, the object is left as it was.
		/// </summary>
		public void getRefundDates(Query query, String vinid, VehicleBase vehiclebase)
		{
			logger.Debug("ENTRY");
			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader rs = null;
			int accountNbr = query.getCarrierAccountNumber();
			int fleetNbr = query.getFleetNumber();
			int flteetExpCCYY = query.getRegYear();
			int fleetExpMM = query.getRegMonth();
			int supplementNbr = query.getSupplementNumber();
			logger.Debug("getSupType --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + ")");
			try
			{
				conn = getDatabaseConnectionSql();
				cmd = conn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				DbParameter[] dbParameters = null;
				int size = 6;
				cmd.CommandText = GET_REFUND_DATE;
				dbParameters = new DbParameter[size];
				for (int i = 0;i < size;i++)
				{
					dbParameters[i] = cmd.CreateParameter();
				}
				// Six single-use parameters: the period and supplement keys from the query, plus
				// the caller's vinid bound as VIN_IND.
				dbParameters[0].ParameterName = getParameterString(QueryProperty.ACCOUNT_NBR);
				dbParameters[0].Value = accountNbr;
				dbParameters[1].ParameterName = getParameterString(QueryProperty.FL_NBR);
				dbParameters[1].Value = fleetNbr;
				dbParameters[2].ParameterName = getParameterString(QueryProperty.FL_EXP_MM);
				dbParameters[2].Value = fleetExpMM;
				dbParameters[3].ParameterName = getParameterString(QueryProperty.FL_EXP_CCYY);
				dbParameters[3].Value = flteetExpCCYY;
				dbParameters[4].ParameterName = getParameterString(QueryProperty.SUP_NBR);
				dbParameters[4].Value = supplementNbr;
				dbParameters[5].ParameterName = getParameterString("VIN_IND");
				dbParameters[5].Value = vinid;
				for (int i = 0;i < size;i++)
				{
					cmd.Parameters.Add(dbParameters[i]);
				}
				rs = cmd.ExecuteReader();
				// Every row overwrites both dates, so with several rows the values from the last
				// row read are the ones that remain.
				while (rs.Read() && rs != null)
				{
					// A database NULL becomes DateTime.MinValue, which readers of VehicleBase must
					// treat as "no date".
					vehiclebase.setPlateReturnDate(rs["PLATE_RETURN_DT"] == System.DBNull.Value ? DateTime.MinValue : System.Convert.ToDateTime(rs["PLATE_RETURN_DT"]));
					vehiclebase.setClaimReceiptDate(rs["CLAIM_RECEIPT_DT"] == System.DBNull.Value ? DateTime.MinValue : System.Convert.ToDateTime(rs["CLAIM_RECEIPT_DT"]));
				}
			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + GET_REFUND_DATE);
			}
			finally
			{
				disConnect(rs, cmd, conn);
			}
		}
		/// <summary>
		/// Writes the query's bill receipt date as the trailer fee invoice date for one vehicle in
		/// the given supplement. No reader is used, so rs stays null when passed to disConnect.
		/// </summary>
		public void setTrailerBillReceiptDate(VehicleBase vehiclebase, Query query)
		{
			logger.Debug("ENTRY setTrailerBillReceiptDate in MCSFEEDRIVERDAOSQL");
			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader rs = null;
			try
			{
				conn = getDatabaseConnectionSql();
				cmd = conn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = SET_TRAILER_BILL_RECEIPT_DATE;
				DbParameter[] queryPara = new DbParameter[7];
				for (int i = 0;i < 7;i++)
				{
					queryPara[i] = cmd.CreateParameter();
				}
				queryPara[0].ParameterName = getParameterString(QueryProperty.ACCOUNT_NBR);
				queryPara[0].Value = query.getCarrierAccountNumber();
				queryPara[1].ParameterName = getParameterString(QueryProperty.FL_NBR);
				queryPara[1].Value = query.getFleetNumber();
				queryPara[2].ParameterName = getParameterString(QueryProperty.FL_EXP_CCYY);
				queryPara[2].Value = query.getRegYear();
				queryPara[3].ParameterName = getParameterString(QueryProperty.FL_EXP_MM);
				queryPara[3].Value = query.getRegMonth();
				queryPara[4].ParameterName = getParameterString(QueryProperty.SUP_NBR);
				queryPara[4].Value = query.getSupplementNumber();
				queryPara[5].ParameterName = getParameterString(QueryProperty.VEH_ID);
				queryPara[5].Value = vehiclebase.getVehicleId();
				// DateTime.MinValue is the in-memory "no date" marker. It is swapped for DBNull so
				// the column is set to NULL instead of to the year-one date.
				System.Object billReceiptDate = query.getBillReceiptDate();
				if (query.getBillReceiptDate() == DateTime.MinValue)
				{
					billReceiptDate = System.DBNull.Value;
				}
				queryPara[6].ParameterName = getParameterString(QueryProperty.TRL_FEE_INV_DT);
				queryPara[6].Value = billReceiptDate;
				for (int i = 0;i < 7;i++)
				{
					cmd.Parameters.Add(queryPara[i]);
				}
				// The affected row count is only logged, so a caller cannot tell whether any row
				// was updated.
				int result = cmd.ExecuteNonQuery();
				logger.Debug(" " + result);
			}
			catch (DbException sQLE)
			{
				// Unlike the other methods, a DbException is rethrown here without being logged
				// first.
				throw sQLE;
			}
			catch (Exception e)
			{
				logger.Error("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + SET_TRAILER_BILL_RECEIPT_DATE);
			}
			finally
			{
				disConnect(rs, cmd, conn);
			}
			logger.Debug("EXIT setTrailerBillReceiptDate in MCSFEEDRIVERDAOSQL");
		}
		/// <summary>
		/// Returns true when IS_SECOND_HALF_EXIST yields at least one row for the first-half
		/// supplement (bound as sup_nbr_xref) and the current supplement. No column value is read.
		/// </summary>
		public bool isSecondHalfExist(Query query, short firstHalfSuppNbr, short currentSuppNbr)
		{
			logger.Debug("ENTRY");
			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader rs = null;
			int accountNbr = query.getCarrierAccountNumber();
			int fleetNbr = query.getFleetNumber();
			int flteetExpCCYY = query.getRegYear();
			int fleetExpMM = query.getRegMonth();
			bool cnt = false;
			logger.Debug("getSupType --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " firstHalfSuppNbr : " + firstHalfSuppNbr + ")");
			try
			{
				conn = getDatabaseConnectionSql();
				cmd = conn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				DbParameter[] dbParameters = null;
				int size = 6;
				cmd.CommandText = IS_SECOND_HALF_EXIST;
				dbParameters = new DbParameter[size];
				for (int i = 0;i < size;i++)
				{
					dbParameters[i] = cmd.CreateParameter();
				}
				// These parameter names are lower-case literals rather than QueryProperty
				// constants, so they must match the SQL placeholders exactly as written.
				dbParameters[0].ParameterName = getParameterString("account_nbr");
				dbParameters[0].Value = accountNbr;
				dbParameters[1].ParameterName = getParameterString("fl_nbr");
				dbParameters[1].Value = fleetNbr;
				dbParameters[2].ParameterName = getParameterString("fl_exp_ccyy");
				dbParameters[2].Value = flteetExpCCYY;
				dbParameters[3].ParameterName = getParameterString("fl_exp_mm");
				dbParameters[3].Value = fleetExpMM;
				dbParameters[4].ParameterName = getParameterString("sup_nbr_xref");
				dbParameters[4].Value = firstHalfSuppNbr;
				dbParameters[5].ParameterName = getParameterString("sup_nbr");
				dbParameters[5].Value = currentSuppNbr;
				for (int i = 0;i < size;i++)
				{
					cmd.Parameters.Add(dbParameters[i]);
				}
				rs = cmd.ExecuteReader();
				// A single Read is enough: any row counts as existence, and zero rows leave cnt
				// false.
				if (rs.Read())
				{
					cnt = true;
				}
			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + IS_SECOND_HALF_EXIST);
			}
			finally
			{
				disConnect(rs, cmd, conn);
			}
			return cnt;
		}
		/// <summary>
		/// Makes no database call. Each call returns a new list holding the single entry
		/// AdminFeeTypesInFees.CabCard, so callers may change it freely.
		/// </summary>
		public List<string> getAdminFeesForAJU()
		{
			logger.Debug("ENTRY");
			List<string> list = new List<string>();
			list.Add(AdminFeeTypesInFees.CabCard);
			return list;
		}
		public virtual System.Collections.Generic.List<double> getPreviousSupplementCMVFeesVINCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
		{
			System.Collections.Generic.List<double> result = new System.Collections.Generic.List<double>() { 0.0};
			return result;
		}
		/// <summary>
		/// Inserts one special-fee row for a vehicle, keyed by the query's account, fleet, period
		/// and supplement, and returns the row count from ExecuteNonQuery.
		/// </summary>
		public virtual int logVehicleSpecialFee(Query query, int vehicleId, String jur, String feeType, double feeM, double creditM, double excessCreditM)
		{
			logger.Debug("Entering logVehicleSpecialFee()");
			// The format string has placeholders 0 to 9 only, so excessCreditM is not shown in
			// this log line.
			logger.Debug(String.Format("Account No.: {0}, " + "Fleet No.: {1}, Reg Year: {2}, " + "Reg Month: {3}, Supp No.: {4}, " + "Vehicle Id: {5}, Jur: {6}, " + "Fee Type: {7}, Fee M: {8}, " + "Credit M: {9}", query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), vehicleId, jur, feeType, feeM, creditM));
			int insertCount = 0;
			DbConnection conn = null;
			DbCommand cmd = null;
			try
			{
				conn = getDatabaseConnectionSql();
				cmd = conn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = INSERTVEHICLESPECIALFEE;
				DbParameter[] dbParameters = new DbParameter[12];
				for (int i = 0;i < 12;i++)
				{
					dbParameters[i] = cmd.CreateParameter();
				}
				dbParameters[0].ParameterName = getParameterString("carrAcctNum");
				dbParameters[0].Value = query.getCarrierAccountNumber();
				dbParameters[1].ParameterName = getParameterString("fltNbr");
				dbParameters[1].Value = query.getFleetNumber();
				dbParameters[2].ParameterName = getParameterString("fleetExpCCYY");
				dbParameters[2].Value = query.getRegYear();
				dbParameters[3].ParameterName = getParameterString("fleetExpMM");
				dbParameters[3].Value = query.getRegMonth();
				dbParameters[4].ParameterName = getParameterString("supNbr");
				dbParameters[4].Value = query.getSupplementNumber();
				dbParameters[5].ParameterName = getParameterString("vehicleId");
				dbParameters[5].Value = vehicleId;
				dbParameters[6].ParameterName = getParameterString("juris");
				dbParameters[6].Value = jur;
				dbParameters[7].ParameterName = getParameterString("feeType");
				dbParameters[7].Value = feeType;
				dbParameters[8].ParameterName = getParameterString("fee_m");
				dbParameters[8].Value = feeM;
				dbParameters[9].ParameterName = getParameterString("credit_m");
				dbParameters[9].Value = creditM;
				// The timestamp is the application server's local time from DateTime.Now, not a
				// database clock. The last-update user is a fixed literal for every row.
				dbParameters[10].ParameterName = getParameterString("v_current_timestamp");
				dbParameters[10].Value = System.DateTime.Now;
				dbParameters[11].ParameterName = getParameterString("lastUpdtUserId");
				dbParameters[11].Value = "FeeCalc";
				for (int i = 0;i < 12;i++)
				{
					cmd.Parameters.Add(dbParameters[i]);
				}
				insertCount = cmd.ExecuteNonQuery();
				logger.Debug("Query Result = " + insertCount);
			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + INSERTVEHICLESPECIALFEE);
			}
			finally
			{
				// No reader is opened for an insert, so null is passed in its place.
				disConnect(null, cmd, conn);
			}
			logger.Debug(INSERTVEHICLESPECIALFEE + " :: " + insertCount);
			logger.Debug("Exiting logVehicleSpecialFee()");
			return insertCount;
		}
		/// <summary>
		/// Inserts a special-fee row for audit or error-correction runs into
		/// E_INSERTVEHICLESPECIALFEE. It binds the same values as logVehicleSpecialFee plus the
		/// query's correction id.
		/// </summary>
		public virtual int logVehicleErrorCorrectionAuditSpecialFee(Query query, int vehicleId, String jur, String feeType, double feeM, double creditM)
		{
			logger.Debug("Entering logVehicleErrorCorrectionAuditSpecialFee()");
			logger.Debug(String.Format("Account No.: {0}, " + "Fleet No.: {1}, Reg Year: {2}, " + "Reg Month: {3}, Supp No.: {4}, " + "Cor Uid: {5} " + "Vehicle Id: {6}, Jur: {7}, " + "Fee Type: {8}, Fee M: {9}, " + "Credit M: {10}", query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), query.getCorUid(), vehicleId, jur, feeType, feeM, creditM));
			int insertCount = 0;
			DbConnection conn = null;
			DbCommand cmd = null;
			try
			{
				conn = getDatabaseConnectionSql();
				cmd = conn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = E_INSERTVEHICLESPECIALFEE;
				DbParameter[] dbParameters = new DbParameter[13];
				for (int i = 0;i < 13;i++)
				{
					dbParameters[i] = cmd.CreateParameter();
				}
				dbParameters[0].ParameterName = getParameterString("carrAcctNum");
				dbParameters[0].Value = query.getCarrierAccountNumber();
				dbParameters[1].ParameterName = getParameterString("fltNbr");
				dbParameters[1].Value = query.getFleetNumber();
				dbParameters[2].ParameterName = getParameterString("fleetExpCCYY");
				dbParameters[2].Value = query.getRegYear();
				dbParameters[3].ParameterName = getParameterString("fleetExpMM");
				dbParameters[3].Value = query.getRegMonth();
				// The correction id is bound as in_corUid in fifth position, which moves the rest
				// of the parameters one slot down compared with logVehicleSpecialFee. That gives
				// 13 parameters in total.
				dbParameters[4].ParameterName = getParameterString("in_corUid");
				dbParameters[4].Value = query.getCorUid();
				dbParameters[5].ParameterName = getParameterString("supNbr");
				dbParameters[5].Value = query.getSupplementNumber();
				dbParameters[6].ParameterName = getParameterString("vehicleId");
				dbParameters[6].Value = vehicleId;
				dbParameters[7].ParameterName = getParameterString("juris");
				dbParameters[7].Value = jur;
				dbParameters[8].ParameterName = getParameterString("feeType");
				dbParameters[8].Value = feeType;
				dbParameters[9].ParameterName = getParameterString("fee_m");
				dbParameters[9].Value = feeM;
				dbParameters[10].ParameterName = getParameterString("credit_m");
				dbParameters[10].Value = creditM;
				dbParameters[11].ParameterName = getParameterString("v_current_timestamp");
				dbParameters[11].Value = System.DateTime.Now;
				dbParameters[12].ParameterName = getParameterString("lastUpdtUserId");
				dbParameters[12].Value = "FeeCalc";
				for (int i = 0;i < 13;i++)
				{
					cmd.Parameters.Add(dbParameters[i]);
				}
				insertCount = cmd.ExecuteNonQuery();
				logger.Debug("Query Result = " + insertCount);
			}
			catch (DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + E_INSERTVEHICLESPECIALFEE);
			}
			finally
			{
				disConnect(null, cmd, conn);
			}
			logger.Debug(E_INSERTVEHICLESPECIALFEE + " :: " + insertCount);
			logger.Debug("EXIT");
			return insertCount;
		}
	}
}
