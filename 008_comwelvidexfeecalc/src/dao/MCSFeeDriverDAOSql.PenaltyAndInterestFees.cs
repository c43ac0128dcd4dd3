/*
 * Reads and writes fee-calculation rows with parameterized text commands and one stored procedure,
 * each method opening its own connection from getDatabaseConnectionSql, binding a DbParameter
 * array and running the command. Every method releases its reader, command and connection through
 * disConnect in a finally block, so nothing stays open between calls. Lookups that find no row
 * return a default (0, an empty string, null, an empty array or false) instead of throwing.
 * Database errors are rethrown as DbException, while any other exception is logged and replaced by
 * a plain Exception whose message carries only the command text. Beyond the inherited logger and
 * command-text constants, the methods share no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.dao
{	
	/// <summary>
	/// Encapsulates MCS fee driver database access.
	/// </summary>
	public partial class MCSFeeDriverDAOSql:BasicDao, MCSFeeDriverDAO
	{
		/// <summary>
		/// Gets request factory price of Non Vegicle by vehecle type,
		/// model year and axles from database. 
		/// </summary>
		/// <param name="vehType
		/// 
		///"></param>
		/// <param name="modelYear
		/// 
		///"></param>
		/// <param name="axles
		/// 
		///" />
		/// <returns>
		/// Factory price
		/// </returns>
		public double getFacPriceNV(System.String vehType, int modelYear, int axles)
		{
			logger.Debug("ENTRY");
			DbConnection dbConn = null;
			DbCommand cmd = null;
			DbDataReader reader = null;
			// Returned unchanged as 0 when the query yields no row for the given body style, year
			// and axle count.
			double vehBaseFee = 0;
			logger.Debug("Query = " + NVFACPRICEQUERY);
			try
			{
				dbConn = getDatabaseConnectionSql();
				cmd = dbConn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = NVFACPRICEQUERY;
				// Parameters are created through the command, so each one is of the connection's
				// provider type.
				DbParameter[] param = new DbParameter[3];
				for ( int i = 0; i < param.Length; i++ )
					param[i] = cmd.CreateParameter();
			
				param[0].ParameterName = getParameterString("BODY_STYLE");
				param[0].Value = vehType;
				param[1].ParameterName = getParameterString("VEH_CCYY");
				// The model year is bound as text (2015 becomes "2015") and the axle count as a
				// 16-bit integer; Convert.ToInt16 throws OverflowException above 32767, and the
				// general catch turns that into the generic query exception.
				param[1].Value = Convert.ToString(modelYear);
				param[2].ParameterName = getParameterString("AXLES");
				param[2].Value = Convert.ToInt16(axles);

				for (int i = 0; i < param.Length; i++)
					cmd.Parameters.Add(param[i]);
				reader = cmd.ExecuteReader();
				// Only the first row is read; any further matching rows are ignored.
				if(reader.Read()) 
				{ 
					vehBaseFee = Convert.ToDouble(reader["NV_FACTORY_PRICE"]);
					logger.Debug("NV_FACTORY_PRICE =  " + vehBaseFee.ToString()+" FROM  IRP_NEW_FACT_PRICE ");
				}
			}
			catch(DbException de)
			{
				// Database errors are logged by stack trace and passed on as DbException, so
				// callers can tell them apart from the generic wrapper below.
				logger.Error(de.StackTrace);
				throw de;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: "+e);
				// The caught exception is not attached as an inner exception; its details survive
				// only in this warning log entry.
				throw new Exception("Exception while executing the query :: "+NVFACPRICEQUERY);
			}
			finally 
			{
				// Runs on success and on failure alike, so the reader, command and connection are
				// released even when an exception escapes.
				disConnect(reader, cmd,dbConn);
			}
			logger.Debug("EXIT");
			return vehBaseFee;
		}
		/// <summary>
		/// Inserts vehicle base fee into the database.
		/// </summary>
		/// <param name="record"></param>
		/// <returns>
		/// number of rows affected
		/// </returns>
		public virtual int logVehicleBaseFee(VehicleFeeBaseRecord record)
		{
			logger.Debug("ENTRY");
			logger.Debug("VehicleFeeBaseRecord --> " + record);
			// Every key value below comes from this Query; a null Query makes the first getter
			// inside the try fail, which is reported as the generic exception.
			Query query = record.getQuery();
			int result = 0;
			DbConnection dbConn = null;
			DbCommand cmd = null;
			try
			{
				dbConn = getDatabaseConnectionSql();
				cmd = dbConn.CreateCommand();
				// Unlike the other methods, this one runs a stored procedure rather than a text
				// query.
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = INSERTVEHICLEBASEFEE;
				// Sixteen parameters: six key fields, the flattened vehicle list, six amounts plus
				// the trailer flag, the user id and one output slot.
				DbParameter[] param = new DbParameter[16];
				for ( int rdi = 0; rdi < 16; rdi++ )
					param[rdi] = cmd.CreateParameter();
			
				param[0].ParameterName = getParameterString("qid");
				param[0].Value = query.getQueryId();
				param[1].ParameterName = getParameterString("carrAcctNum");
				param[1].Value = query.getCarrierAccountNumber();
				param[2].ParameterName = getParameterString("fltNbr");
				param[2].Value = query.getFleetNumber();
				param[3].ParameterName = getParameterString("fleetExpCCYY");
				param[3].Value = query.getRegYear();
				param[4].ParameterName = getParameterString("fleetExpMM");
				param[4].Value = query.getRegMonth();
				param[5].ParameterName = getParameterString("supNbr");
				param[5].Value = query.getSupplementNumber();
				param[6].ParameterName = getParameterString("in_vinlist");
				// getListAsString receives the vehicle id list and '|' as its separator argument,
				// so the whole list travels in the single in_vinlist value.
				param[6].Value = getListAsString(record.getVehicleIds(), '|');
				param[7].ParameterName = getParameterString("IRP_FEE_2ND_M");
				// Each amount goes through Convert.ToDecimal so it binds as a decimal value rather
				// than a floating-point one.
				param[7].Value = Convert.ToDecimal(record.getIrpFeeSecondM());
				param[8].ParameterName = getParameterString("TRAILER_FEE_F");
				// A null trailer flag is replaced by an empty string; the cast to object makes the
				// test a plain reference null check whatever the flag's type.
				param[8].Value = ((object) record.getTrailerFeeFlag() == null)?"":record.getTrailerFeeFlag();
				param[9].ParameterName = getParameterString("PERMIT_CRD_FEE_M");
				param[9].Value = Convert.ToDecimal(record.getPermitCreditFeeM());
				param[10].ParameterName = getParameterString("ADVALOREM_TAX_M");
				param[10].Value = Convert.ToDecimal(record.getAdvaloremTaxM());
				param[11].ParameterName = getParameterString("BASE_M");
				param[11].Value = Convert.ToDecimal(record.getBaseM());
				param[12].ParameterName = getParameterString("BASE_EXTRA_M");
				param[12].Value = Convert.ToDecimal(record.getBaseExtraM());
				param[13].ParameterName = getParameterString("TAG_CREDIT_M");
				param[13].Value = Convert.ToDecimal(record.getTagCreditM());
				param[14].ParameterName = getParameterString("lastUpdtUserId");
				// Constant user id passed as lastUpdtUserId on every call.
				param[14].Value = "FeeCalc";
				// Output parameter typed Int32 and given no value; its returned value is not read
				// here, so the caller receives only the affected-row count.
				param[15].ParameterName = getParameterString("OUT_SQLCODE");
				param[15].DbType = DbType.Int32;
				param[15].Direction = ParameterDirection.Output;
				
				for (int i = 0; i < 16; i++)
					cmd.Parameters.Add(param[i]);	
				// result holds the count that ExecuteNonQuery reports and is returned as is.
				result =cmd.ExecuteNonQuery();
				logger.Debug("Query Result = " + result.ToString());
			}
			catch(DbException de)
			{
				logger.Error(de.StackTrace);
				throw de;
			}
			catch (Exception e)
			{
				logger.Warn("Exception :: "+e);
				throw new Exception("Exception while executing the query :: "+INSERTVEHICLEBASEFEE);
			}
			finally 
			{
				// No reader is opened in this method, so null is passed in its place.
				disConnect(null, cmd,dbConn);
			}
			logger.Debug(INSERTVEHICLEBASEFEE + " :: " + result.ToString());
			logger.Debug("EXIT");
			return result;
		}
		/// <summary>
		/// Gets interest rate from the database.
		/// </summary> 
		/// <param name="startDate
		/// 
		///"></param>
		/// <returns>
		/// interest rate object
		/// </returns>
		public InterestReateObj[] logLatePenaltyOrInterestFee(DateTime startDate,DateTime endDate)
		{
			logger.Debug("ENTRY logLatePenaltyOrInterestFee in MCSFEEDRIVERDAOSQL");
			DbConnection dbConn = null;
			DbCommand cmd = null;
			DbDataReader reader = null;
			InterestReateObj[] intRates = null;
			// Rows are gathered in a list because their number is known only once the reader is
			// exhausted; the list becomes the returned array at the end.
			List<InterestReateObj> List_intRates=new List<InterestReateObj>();
			try
			{
				dbConn = getDatabaseConnectionSql();				
				cmd = dbConn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = GET_INTEREST_RETE;
				// Six parameters carry just two values: startDate under three names and endDate
				// under three, each bound under its own name.
				DbParameter[] param = new DbParameter[6];
				for ( int rdi = 0; rdi < 6; rdi++ )
					param[rdi] = cmd.CreateParameter();
				param[0].ParameterName = getParameterString("RATE_BEGIN_DT_1");
				param[0].Value = startDate; 
				param[1].ParameterName = getParameterString("RATE_BEGIN_DT_2");
				param[1].Value = startDate;
				param[2].ParameterName = getParameterString("RATE_END_DT_1");
				param[2].Value = endDate;
				param[3].ParameterName = getParameterString("RATE_END_DT_2");
				param[3].Value = endDate;
				param[4].ParameterName = getParameterString("RATE_BEGIN_DT_3");
				param[4].Value = startDate;
				param[5].ParameterName = getParameterString("RATE_END_DT_3");
				param[5].Value = endDate;
				for (int i = 0; i < 6; i++)
					cmd.Parameters.Add(param[i]);
				
				reader = cmd.ExecuteReader();
				// Each returned row becomes one rate object; with no rows the method returns an
				// empty array, not null.
				while (reader.Read())
				{
					InterestReateObj currentInterestRate=new InterestReateObj();
					currentInterestRate.setIntStartDate(reader.GetDateTime(reader.GetOrdinal("rate_begin_dt")));
					currentInterestRate.setIntEndDate(reader.GetDateTime(reader.GetOrdinal("rate_end_dt")));
					currentInterestRate.setInterestRate(Convert.ToDouble(reader["rate"]));
					List_intRates.Add(currentInterestRate);
				}
				// TrimExcess only shrinks the list's capacity; ToArray below copies exactly Count
				// elements either way.
				List_intRates.TrimExcess();
			}
			catch(DbException de)
			{
				// Database errors pass through here without being logged, unlike in getFacPriceNV.
				throw de;
			}
			catch (System.Exception e)
			{
				logger.Error("Exception :: "+e);
				throw new System.Exception("Exception while executing the query :: "+GET_INTEREST_RETE);
			}
			finally 
			{
				disConnect(reader, cmd, dbConn);
			}
			logger.Debug("EXIT logLatePenaltyOrInterestFee in MCSFEEDRIVERDAOSQL");
			// The array is built after the finally block has run, so only the in-memory list is
			// used at this point.
			intRates=List_intRates.ToArray();
			return intRates;
		}

		/// <summary>
		/// Gets an MCS_CAPPING_ADD_FEE record from the database.
		/// </summary>
			/// <param name="can
		/// 
		///"></param>
		/// <param name="fleetNbr
		/// 
		///"></param>
		/// <param name="fleetExpYear
		/// 
		///"></param>
		/// <param name="fleetExpMonth
		/// 
		///"></param>
		/// <param name="supplement
		/// 
		///"></param>
		/// <param name="vehId
		/// 
		///"></param>
		/// <returns>
		/// late interest or penalty request object
		/// </returns>
		public LateInterestOrPenaltyRequest getVehInterestRecord(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth, int supplement,System.String vehId)
		{
			logger.Debug("ENTRY getVehInterestRecord in MCSFEEDRIVERDAOSQL");
			DbConnection dbConn = null;
			DbCommand cmd = null;
			DbDataReader reader = null;
			// Stays null when no row matches all six key values, so callers must test for null
			// before using the result.
			LateInterestOrPenaltyRequest request = null;
			try
			{
				dbConn = getDatabaseConnectionSql();				
				cmd = dbConn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = GET_VEH_INTEREST_RECORD;
				DbParameter[] param = new DbParameter[6];
				for ( int rdi = 0; rdi < 6; rdi++ )
					param[rdi] = cmd.CreateParameter();
				param[0].ParameterName = getParameterString("ACCOUNT_NBR");
				param[0].Value = can; 
				param[1].ParameterName = getParameterString("FL_NBR");
				param[1].Value = fleetNbr;
				param[2].ParameterName = getParameterString("FL_EXP_CCYY");
				param[2].Value = fleetExpYear;
				param[3].ParameterName = getParameterString("FL_EXP_MM");
				param[3].Value = fleetExpMonth;
				param[4].ParameterName = getParameterString("SUP_NBR");
				param[4].Value = supplement;
				param[5].ParameterName = getParameterString("VEH_ID");
				param[5].Value = vehId;
				for (int i = 0; i < 6; i++)
					cmd.Parameters.Add(param[i]);
				
				reader = cmd.ExecuteReader();
				// Only the first matching row is used.
				if(reader.Read())
				{
					request = new LateInterestOrPenaltyRequest();
					// A null begin or end date becomes DateTime.MinValue, so callers test for
					// MinValue rather than null; a row with only INT_END_DT null yields MinValue
					// for the end while the begin keeps its stored value.
					request.setStartDt((reader["INT_BEGIN_DT"] == System.DBNull.Value) ? System.DateTime.MinValue : reader.GetDateTime(reader.GetOrdinal("INT_BEGIN_DT"))); 
					request.setEndDt((reader["INT_END_DT"] == System.DBNull.Value) ? System.DateTime.MinValue : reader.GetDateTime(reader.GetOrdinal("INT_END_DT"))); 
				}
			}
			catch(DbException de)
			{
				throw de;
			}
			catch (System.Exception e)
			{
				logger.Error("Exception :: "+e);
				throw new System.Exception("Exception while executing the query :: "+GET_VEH_INTEREST_RECORD);
			}
			finally 
			{
				disConnect(reader, cmd, dbConn);
			}
			logger.Debug("EXIT getVehInterestRecord in MCSFEEDRIVERDAOSQL");
			return request;
		}

		/// <summary>
		/// Update a record of MCS_CAPPING_ADD_FEE.
		/// </summary>
			/// <param name="late
		/// 
		///"></param>
		public void setVehInterestRecord(LateInterestOrPenaltyRequest late)
		{
			logger.Debug("ENTRY setVehInterestRecord in MCSFEEDRIVERDAOSQL");
			DbConnection dbConn = null;
			DbCommand cmd = null;
			// No reader is opened; the null reader is passed to disConnect only to fit its
			// signature.
			DbDataReader reader = null;
			try
			{
				dbConn = getDatabaseConnectionSql();				
				cmd = dbConn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = SET_VEH_INTEREST_RECORD;
				// The first four parameters are the values written (added days, base jurisdiction
				// fee, interest amount, end date); the last six use the same names
				// getVehInterestRecord binds its lookup key with.
				DbParameter[] param = new DbParameter[10];
				for ( int rdi = 0; rdi < 10; rdi++ )
					param[rdi] = cmd.CreateParameter();
				param[0].ParameterName = getParameterString("INT_ADD_DAYS");
				// Values are bound exactly as the getters return them, with no conversion or null
				// substitution.
				param[0].Value = late.getIntAddDays();
				param[1].ParameterName = getParameterString("BASE_JUR_FEE_M");
				param[1].Value = late.getBaseJurFee();
				param[2].ParameterName = getParameterString("INT_M");
				param[2].Value = late.getIntMoney();
				param[3].ParameterName = getParameterString("INT_END_DT");
				param[3].Value = late.getEndDt();
				param[4].ParameterName = getParameterString("ACCOUNT_NBR");
				param[4].Value = late.getCan(); 
				param[5].ParameterName = getParameterString("FL_NBR");
				param[5].Value = late.getFleetNbr();
				param[6].ParameterName = getParameterString("FL_EXP_CCYY");
				param[6].Value = late.getFleetYear();
				param[7].ParameterName = getParameterString("FL_EXP_MM");
				param[7].Value = late.getFleetMonth();
				param[8].ParameterName = getParameterString("SUP_NBR");
				param[8].Value = late.getSupplement();
				param[9].ParameterName = getParameterString("VEH_ID");
				param[9].Value = late.getVehId();
				for (int i = 0; i < 10; i++)
					cmd.Parameters.Add(param[i]);	
				// The affected-row count is only logged; when no row matches the key, zero rows
				// change and no error is raised.
				int success = cmd.ExecuteNonQuery();
				logger.Debug(" "+success.ToString());
			}
			catch(DbException de)
			{
				throw de;
			}
			catch (System.Exception e)
			{
				logger.Error("Exception :: "+e);	
				throw new System.Exception("Exception while executing the query :: "+SET_VEH_INTEREST_RECORD);
			}
			finally 
			{
				disConnect(reader, cmd, dbConn);
			}
			logger.Debug("EXIT setVehInterestRecord in MCSFEEDRIVERDAOSQL");

		}		
		/// <summary>
		/// Sets a Supplemental fee penalty record.
		/// </summary>
		/// <param name="can
		/// 
		///"></param>
		/// <param name="fleetNbr
		/// 
		///"></param>
		/// <param name="fleetExpYear
		/// 
		///"></param>
		/// <param name="fleetExpMonth
		/// 
		///"></param>
		/// <param name="supplement
		/// 
		///"></param>
		/// <param name="vehId
		/// 
		///"></param>
		/// <param name="admFeeType
		/// 
		///"></param>
		/// <param name="admFeeMoney
		/// 
		///"></param>
	
		public void setVehSupFeePenalty(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth, int supplement,System.String vehId, System.String admFeeType, double admFeeMoney)
		{
			logger.Debug("ENTRY setVehSupFeePenalty in MCSFEEDRIVERDAOSQL");
			DbConnection dbConn = null;
			DbCommand cmd = null;
			DbDataReader reader = null;
			try
			{
				dbConn = getDatabaseConnectionSql();				
				cmd = dbConn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = SET_VEH_PENALTY_RECORD;
				// Six key fields, then fee type and amount, then the update timestamp and user id.
				DbParameter[] param = new DbParameter[10];
				for ( int rdi = 0; rdi < 10; rdi++ )
					param[rdi] = cmd.CreateParameter();
				param[0].ParameterName = getParameterString("ACCOUNT_NBR");
				param[0].Value = can;
				param[1].ParameterName = getParameterString("FL_NBR");
				param[1].Value = fleetNbr;
				param[2].ParameterName = getParameterString("FL_EXP_CCYY");
				param[2].Value = fleetExpYear;
				param[3].ParameterName = getParameterString("FL_EXP_MM");
				param[3].Value = fleetExpMonth;
				param[4].ParameterName = getParameterString("SUP_NBR");
				param[4].Value = supplement;
				param[5].ParameterName = getParameterString("VEH_ID");
				param[5].Value = vehId;
				// getVehSupFee binds the same six key names plus ADM_FEE_TYPE, so it can report
				// whether a matching penalty row exists.
				param[6].ParameterName = getParameterString("ADM_FEE_TYPE");
				param[6].Value = admFeeType;
				param[7].ParameterName = getParameterString("ADM_FEE_M");
				param[7].Value = admFeeMoney;
				param[8].ParameterName = getParameterString("LAST_UPD_TS");
				// The timestamp is taken from the application's local clock at call time, not from
				// the database.
				param[8].Value = System.DateTime.Now;
				param[9].ParameterName = getParameterString("LAST_UPD_USERID");
				// Written as "Fee Calc" with a space, whereas logVehicleBaseFee passes "FeeCalc".
				param[9].Value = "Fee Calc";
				for (int i = 0; i < 10; i++)
					cmd.Parameters.Add(param[i]);	
				// The affected-row count is neither logged nor returned, so callers learn only
				// whether an exception occurred.
				int success = cmd.ExecuteNonQuery();
			}
			catch(DbException de)
			{
				throw de;
			}
			catch (System.Exception e)
			{
				// Non-database errors are logged at Debug level here, not Error as in most other
				// methods, before being replaced by the generic exception.
				logger.Debug("Exception :: "+e);
                throw new System.Exception("Exception while executing the query :: " + SET_VEH_PENALTY_RECORD);
			}
			finally 
			{
				disConnect(reader, cmd, dbConn);
			}
			logger.Debug("EXIT setVehSupFeePenalty in MCSFEEDRIVERDAOSQL");
		}


		/// <summary>
		/// Gets an Supplemental fee penalty using a where clause.
		/// </summary>
		/// <param name="can
		/// 
		///"></param>
		/// <param name="fleetNbr
		/// 
		///"></param>
		/// <param name="fleetExpYear
		/// 
		///"></param>
		/// <param name="fleetExpMonth
		/// 
		///"></param>
		/// <param name="supplement
		/// 
		///"></param>
		/// <param name="vehId
		/// 
		///"></param>
		/// <param name="feeType
		/// 
		///"></param>
		/// <returns>
		/// has record (yes/ no)
		/// </returns>
		public bool getVehSupFee(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth, int supplement,System.String vehId,System.String feeType)
		{
			logger.Debug("ENTRY getVehSupFee in MCSFEEDRIVERDAOSQL");
			DbConnection dbConn = null;
			DbCommand cmd = null;
			DbDataReader reader = null;
			
			// True only if the query returns at least one row; none of the row's columns are read.
			bool hasRecord = false;
			try
			{
				dbConn = getDatabaseConnectionSql();				
				cmd = dbConn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = GET_ADMIN_FEE_PENALTY_RECORD;
				// ADM_FEE_TYPE is bound before VEH_ID here, the reverse of the order in
				// setVehSupFeePenalty.
				DbParameter[] param = new DbParameter[7];
				for ( int rdi = 0; rdi < 7; rdi++ )
				param[rdi] = cmd.CreateParameter();
				param[0].ParameterName = getParameterString("ACCOUNT_NBR");
				param[0].Value = can; 
				param[1].ParameterName = getParameterString("FL_NBR");
				param[1].Value = fleetNbr;
				param[2].ParameterName = getParameterString("FL_EXP_CCYY");
				param[2].Value = fleetExpYear;
				param[3].ParameterName = getParameterString("FL_EXP_MM");
				param[3].Value = fleetExpMonth;
				param[4].ParameterName = getParameterString("SUP_NBR");
				param[4].Value = supplement;
				param[5].ParameterName = getParameterString("ADM_FEE_TYPE");
				param[5].Value = feeType;
				param[6].ParameterName = getParameterString("VEH_ID");
				param[6].Value = vehId;
				for (int i = 0; i < 7; i++)
					cmd.Parameters.Add(param[i]);
				
				reader = cmd.ExecuteReader();
				if(reader.Read()) 
				{ 
					hasRecord = true;
				}
			}
			catch(DbException de)
			{
				throw de;
			}
			catch (System.Exception e)
			{
				logger.Error("Exception :: "+e);
				throw new System.Exception("Exception while executing the query :: "+GET_ADMIN_FEE_PENALTY_RECORD);
			}
			finally 
			{
				disConnect(reader, cmd, dbConn);
			}
			logger.Debug("EXIT getVehSupFee in MCSFEEDRIVERDAOSQL");
			return hasRecord;
		}
		/// <summary>
		/// Gets an admin fees.
		/// </summary>
		/// <param name="adminFeeType
		/// 
		///"></param>
		/// <param name="juris
		/// 
		///"></param>
		/// <param name="date
		/// 
		///"></param>
		/// <returns>
		/// a Admin fee
		/// </returns>

		public double getAdminFees(System.String adminFeeType,System.String juris,System.DateTime date)
		{
			logger.Debug("ENTRY getAdminFees in MCSFEEDRIVERDAOSQL");
			DbConnection dbConn = null;
			DbCommand cmd = null;
			DbDataReader reader = null;
			// Returned as 0 when no fee row matches the jurisdiction, fee type and date.
			double admFeeM = 0;
			try
			{
				dbConn = getDatabaseConnectionSql();				
				cmd = dbConn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = GET_ADMIN_FEE;
				DbParameter[] param = new DbParameter[4];
				for ( int rdi = 0; rdi < 4; rdi++ )
				param[rdi] = cmd.CreateParameter();
				param[0].ParameterName = getParameterString("BASE_JUR");
				param[0].Value = juris; 
				param[1].ParameterName = getParameterString("ADM_FEE_TYPE");
				param[1].Value = adminFeeType;
				// The same date is bound twice, once as SRVC_EFF_DT and once as SRVC_EXP_DT.
				param[2].ParameterName = getParameterString("SRVC_EFF_DT");
				param[2].Value = date;
				param[3].ParameterName = getParameterString("SRVC_EXP_DT");
				param[3].Value = date;
				for (int i = 0; i < 4; i++)
					cmd.Parameters.Add(param[i]);
				
				reader = cmd.ExecuteReader();
				// If several rows qualify, only the first one the query returns is used.
				if(reader.Read()) 
				{ 
					admFeeM = Convert.ToDouble(reader["ADM_FEE_M"]);
				}
			}
			catch(DbException de)
			{
				throw de;
			}
			catch (System.Exception e)
			{
				logger.Error("Exception :: "+e);
				throw new System.Exception("Exception while executing the query :: "+GET_ADMIN_FEE);
			}
			finally 
			{
				disConnect(reader, cmd, dbConn);
			}
			logger.Debug("EXIT getAdminFees in MCSFEEDRIVERDAO");
			return admFeeM;
		}

		/// <summary>
		/// Reads SUP_TYPE_IND for the request's cor uid and supplement number; an empty string
		/// comes back when no row matches.
		/// </summary>
		public string determineSupTypeForErrorCorrection(FeeRequest request)
		{

			logger.Debug("ENTRY determineSupTypeForErrorCorrection in MCSFEEDRIVERDAO");
			DbConnection dbConn = null;
			DbCommand cmd = null;
			DbDataReader reader = null;
			// Both keys are read before the try, so a null request throws NullReferenceException
			// directly instead of the generic query exception.
			int supNumber = request.getSupplementNumber();
			int corUid = request.getCorUid();
			String supType = "";
			try
			{
				dbConn = getDatabaseConnectionSql();               
				cmd = dbConn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = E_DETERMINE_SUP_TYPE;
				DbParameter[] param = new DbParameter[2];
				for ( int rdi = 0; rdi < 2; rdi++ )
					param[rdi] = cmd.CreateParameter();

				param[0].ParameterName = getParameterString("COR_UID");
				param[0].Value = corUid;
				param[1].ParameterName = getParameterString("SUP_NBR");
				param[1].Value = supNumber;
				for (int i = 0; i < 2; i++)
					cmd.Parameters.Add(param[i]);
				
				reader = cmd.ExecuteReader();
				if(reader.Read()) 
				{ 
					// GetString throws on a null SUP_TYPE_IND, which surfaces as the generic
					// exception rather than an empty result.
					supType = reader.GetString(reader.GetOrdinal("SUP_TYPE_IND"));
				}
			}
			catch(DbException de)
			{
				throw de;
			}
			catch (System.Exception e)
			{
				logger.Warn("Exception :: "+e);
				throw new System.Exception("Exception while executing the query :: "+E_DETERMINE_SUP_TYPE);
			}
			finally 
			{
				disConnect(reader, cmd, dbConn);
			}
			logger.Debug("EXIT E_DETERMINE_SUP_TYPE in MCSFEEDRIVERDAO");
			return supType;
		}
		/// <summary>
		/// Gets audit refund indicator by cor uid.
		/// </summary>
		public string getAuditRefundIndicator(Query query)
		{
			logger.Debug("ENTRY getAuditRefundIndicator in MCSFEEDRIVERDAOSql");
			DbConnection dbConn = null;
			DbCommand cmd = null;
			DbDataReader reader = null;
			String refundIndicator = "";
			try
			{
				dbConn = getDatabaseConnectionSql();
				cmd = dbConn.CreateCommand();
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = E_GET_AUDIT_REFUND_INDICATOR;
				DbParameter[] param = new DbParameter[2];
				for ( int rdi = 0; rdi < 1; rdi++ )
					param[rdi] = cmd.CreateParameter();

				// COR_UID is the only parameter bound to the command.
				param[0].ParameterName = getParameterString("COR_UID");
				param[0].Value = query.getCorUid(); 
				for (int i = 0; i < 1; i++)
					cmd.Parameters.Add(param[i]);
				
				reader = cmd.ExecuteReader();
				if(reader.Read()) 
				{ 
					// RECOMMEND_REFUND_F is kept when it equals "Y" in any case, otherwise
					// FULL_FEE_F is returned: "y" returns "y", while "N" returns whatever
					// FULL_FEE_F holds. ToString turns a database null into an empty string.
					refundIndicator = reader["RECOMMEND_REFUND_F"].ToString();
					if(!StringUtils.equalsIgnoreCase("Y", refundIndicator))
						refundIndicator = reader["FULL_FEE_F"].ToString();
                    
				}
			}
			catch(DbException de)
			{
				logger.Error(de.StackTrace);
				throw de;
			}
			catch (System.Exception e)
			{
				logger.Warn("Exception :: "+e);
				throw new System.Exception("Exception while executing the query :: "+E_GET_AUDIT_REFUND_INDICATOR);
			}
			finally 
			{
			    disConnect(reader, cmd,dbConn);
			}
			logger.Debug("EXIT getAuditRefundIndicator in MCSFEEDRIVERDAO");
			// Stays empty when no row matches the cor uid.
			return refundIndicator;
	  }
	}
}
