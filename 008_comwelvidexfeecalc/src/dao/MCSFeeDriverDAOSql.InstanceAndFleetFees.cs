using System;
using System.Data.Common;
using System.Collections.Concurrent;
using System.Text;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.dao{	
	/// <summary> This is the Sql Server version of MCSFeeDriverDAO.java
	/// 
	/// </summary>
	public partial class MCSFeeDriverDAOSql:BasicDao, MCSFeeDriverDAO
	{
		ConcurrentDictionary<string, string> rateFeeMap = new ConcurrentDictionary<string, string>();
		public MCSFeeDriverDAOSql()
		{
		}
		
		/// <summary>
		/// Returns the shared dao instance rather than creating one, so callers share rateFeeMap
		/// and the connection helpers of that single object.
		/// </summary>
		public static MCSFeeDriverDAOSql getInstance()
		{
			return dao;
		}
		
		/// <summary> This method gets the data from dms_common_data.mcs_etl_country_exrate based on the 
		/// country_code and invoice_date.
		/// 
		/// </summary>
		/// <returns> double : Exchange Rate
		/// 
		/// </returns>
		/// <throws>  Exception </throws>
		/// <summary> if any error occur during execution.
		/// 
		/// </summary>
		public double getExchangeRate(Query query, String countryCode)
		{	
			logger.Debug("ENTRY");
			System.Data.Common.DbConnection connection = null;
			System.Data.Common.DbCommand command = null;
			DbDataReader rs = null;
			
			// Stays 0 when the query returns no row, so a country with no rate for the invoice
			// date yields 0 instead of an exception; callers must treat 0 as "no rate found".
			decimal exchangeRate = 0;
			
			int acNbr = query.getCarrierAccountNumber();
			int fltNbr = query.getFleetNumber();
			int flteetExpCCYY = query.getRegYear();
			int fleetExpMM = query.getRegMonth();
			int supNbr = query.getSupplementNumber();
			
			logger.Debug("getExchangeRate --> (accountNbr : " + acNbr + " fleetNbr : " + fltNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supNbr + " countrycode : " + countryCode + ")");
			
			try
			{	
				connection = getDatabaseConnectionSql();

				command = connection.CreateCommand();
				command.CommandText = GET_EXCHANGE_RATE;
				command.CommandType = System.Data.CommandType.Text;
				
				DbParameter[] params_Renamed = new DbParameter[3];
				for (int j = 0; j < 3; j++)
				{
					params_Renamed[j] = command.CreateParameter();
				}
				
				// The country code is bound twice under two names because the query text refers to
				// it in two places; both must carry the same value.
				params_Renamed[0].ParameterName = (getParameterString("COUNTRY_CODE_1"));
				params_Renamed[0].Value = countryCode;
				params_Renamed[1].ParameterName = (getParameterString("COUNTRY_CODE_2"));
				params_Renamed[1].Value = countryCode;
				params_Renamed[2].ParameterName = (getParameterString("INVOICE_DATE"));
				params_Renamed[2].Value = query.getInvoiceDate();
				
				for (int j = 0; j < 3; j++)
				{
					command.Parameters.Add(params_Renamed[j]);
				}
				rs = command.ExecuteReader();
				
				if (rs != null && rs.Read())
				{
					exchangeRate = rs.GetDecimal(rs.GetOrdinal("EXCHANGE_RATE"));
				}
				

				logger.Debug("exchangeRate:" + exchangeRate.ToString());

			}
			catch (DbException se)
			{
				logger.Error(se.StackTrace);
				// Database errors are rethrown as they are, while any other failure is replaced
				// with a generic exception naming the query text, which drops the inner exception.
				throw se;
			}
			catch (System.Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new System.Exception("Exception while executing the query :: " + GET_EXCHANGE_RATE);
			}
			finally
			{
				// Always runs, so the reader, command and connection are released on both success
				// and failure.
				disConnect(rs, command, connection);
			}
			// The rate is read as decimal from the EXCHANGE_RATE column and only converted to
			// double on return, so any rounding happens once here and not inside the reader.
			return Convert.ToDouble(exchangeRate);
		}
		
		
		/// <summary> This method deletes the Fee Entry based on the XFER_FRM_AcctNbr, XFER_FRM_FleetNbr,XFER_FRM_FleetMonth, XFER_FRM_FleetCCYY.
		/// 
		/// </summary>
		/// <throws>  Exception </throws>
		/// <summary> if any error occur during execution.
		/// 
		/// </summary>
		public int deleteFeeEntry(int acctNum, int fltNbr, int fltMM, int fltCCYY, int suppNbr, System.String feeComputationType, int corUid, System.String vin)
		{
			
			logger.Debug("ENTRY");
			int acctNbr = - 1;
			String deleteFeeSQL = null;
			System.Data.Common.DbConnection connection = null;
			System.Data.Common.DbCommand command = null;
			DbParameter[] params_Renamed = null;
			// A null VIN is sent as an empty string so the parameter always carries a value on the
			// normal delete path.
			if (vin == null)
			{
				vin = "";
			}
			try
			{
				connection = getDatabaseConnectionSql();

				command = connection.CreateCommand();
				command.CommandType = System.Data.CommandType.StoredProcedure;

				int noOfElements = 0;
				// Audit and both error-correction types, compared without regard to case, use the
				// _E procedure, which takes corUid; every other type, including null, uses the
				// plain procedure, which takes the VIN instead.
				if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new String[]{FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION, FeeComputationTypes.ERROR_CORRECTION_UNDO}))
				{
					// Both branches pass eight parameters, but in a different order and set, so
					// the positions filled below must match the branch chosen here.
					noOfElements = 8;
					deleteFeeSQL = SCHEMA_TRANS + ".DELETE_FEE_ENTRY_E";
					command.CommandText = deleteFeeSQL;					
					params_Renamed = new DbParameter[noOfElements];
				}
				else
				{
					noOfElements = 8; //7 previously. Incremented for Removal of Junk. Refer: Ticket# 2004210105126729
					deleteFeeSQL = SCHEMA_TRANS + ".DELETE_FEE_ENTRY";
					command.CommandText = deleteFeeSQL;
					params_Renamed = new DbParameter[noOfElements];
				}

				logger.Debug("Delete Sql = " + deleteFeeSQL);

				for (int j = 0; j < noOfElements; j++)
				{
					params_Renamed[j] = command.CreateParameter();
				}
				
				params_Renamed[0].ParameterName = (getParameterString("accountNbr"));
				params_Renamed[0].Value = acctNum;
				params_Renamed[1].ParameterName = (getParameterString("fltNbr"));
				params_Renamed[1].Value = fltNbr;
				params_Renamed[2].ParameterName = (getParameterString("fltExpMM"));
				params_Renamed[2].Value = fltMM;
				params_Renamed[3].ParameterName = (getParameterString("fltExpCCYY"));
				params_Renamed[3].Value = fltCCYY;
				params_Renamed[4].ParameterName = (getParameterString("suppNbr"));
				params_Renamed[4].Value = suppNbr;
				
				// This test must give the same answer as the one that picked the procedure; if
				// they differ, the parameters bound will not match the procedure being called.
				if (StringUtils.equalsIgnoreCaseOr(feeComputationType, new String[]{FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION, FeeComputationTypes.ERROR_CORRECTION_UNDO}))
				{		
					params_Renamed[5].ParameterName = (getParameterString("corUid"));
					params_Renamed[5].Value = corUid;
					//INOUT parameter for output so no need to set anything.
					params_Renamed[6].ParameterName = (getParameterString("OUT_SQLCODE"));
					params_Renamed[6].Direction = System.Data.ParameterDirection.Output;
					params_Renamed[6].DbType = System.Data.DbType.Int32;
					params_Renamed[7].ParameterName = (getParameterString("OUT_TABLE_NAME"));
					params_Renamed[7].Direction = System.Data.ParameterDirection.Output;
					params_Renamed[7].DbType = System.Data.DbType.String;
					// Size is required for a string output parameter; 30 characters is the longest
					// table name the procedure can report back.
					params_Renamed[7].Size = 30;
				}
				else
				{
					// On the normal path the two output parameters sit at positions 5 and 6 and
					// the VIN comes last, unlike the error-correction layout.
					params_Renamed[5].ParameterName = (getParameterString("OUT_SQLCODE"));
					params_Renamed[5].Direction = System.Data.ParameterDirection.Output;
					params_Renamed[5].DbType = System.Data.DbType.Int32;
					params_Renamed[6].ParameterName = (getParameterString("OUT_TABLE_NAME"));
					params_Renamed[6].Direction = System.Data.ParameterDirection.Output;
					params_Renamed[6].DbType = System.Data.DbType.String;
					params_Renamed[6].Size = 30;
					params_Renamed[7].ParameterName = (getParameterString("vin"));
					params_Renamed[7].Value = vin;
				}

				for (int j = 0; j < noOfElements; j++)
				{
					command.Parameters.Add(params_Renamed[j]);
				}
				// Returns the affected-row count reported by ExecuteNonQuery, despite the variable
				// name; -1 stays the value only if the call never completes.
				acctNbr = command.ExecuteNonQuery();
				logger.Debug("Query Result = " + acctNbr.ToString());
			}
			catch (DbException se)
			{
				logger.Error(se.StackTrace);
				throw se;
			}
			catch (System.Exception e)
			{
				logger.Warn("Exception :: " + e);
				// OUT_TABLE_NAME is at position 6 on the normal path and 7 on the
				// error-correction path, so the message picks the slot by procedure.
				throw new System.Exception("Exception while executing the query :: " + deleteFeeSQL + "table_name : " + params_Renamed?[(SCHEMA_TRANS + ".DELETE_FEE_ENTRY_E").Equals(deleteFeeSQL) ? 7 : 6]?.Value?.ToString());
			}
			finally
			{
				// No reader is opened for a delete, so only the command and connection are
				// released.
				disConnect(null, command, connection);
			}

			logger.Debug(deleteFeeSQL + " :: " + acctNbr.ToString());
			logger.Debug("EXIT");
			return acctNbr;
		}
		
		
		/// <summary> This method gets the sup_type_i from the carrier_mcs_supp_v based on the acct_nbr, flt_nbr,fltexpmm, fltexpccyy,suppnbr.
		/// 
		/// </summary>
		/// <param name="acctNbr">              XFR_FRM_ACCT_NBR
		/// </param>
		/// <param name="fltNbr">               XFR_FRM_FLT_NBR
		/// </param>
		/// <param name="fltExpMM">             XFR_FRM_FLT_MM
		/// </param>
		/// <param name="fltExpCCYY">           XFR_FRM_FLT_CCYY
		/// </param>
		/// <param name="supNbr">              	XFR_FRM_SUPP_NBR
		/// </param>
		/// <param name="uidWO">                UID WO
		/// </param>
		/// <returns>           String      oldFleetBase
		/// 
		/// </returns>
		/// <throws>  Exception </throws>
		/// <summary> if any error occur during execution.
		/// 
		/// </summary>
		public String getSupType(Query query)
		{
			logger.Debug("ENTRY");
			System.String supType = null;
			
			System.Data.Common.DbConnection connection = null;
			System.Data.Common.DbCommand command = null;
			DbDataReader rs = null;
			
			int acNbr = query.getCarrierAccountNumber();
			int fltNbr = query.getFleetNumber();
			int flteetExpCCYY = query.getRegYear();
			int fleetExpMM = query.getRegMonth();
			int supNbr = query.getSupplementNumber();
			int corUid = -1;
			
			logger.Debug("getSupType --> (accountNbr : " + acNbr + " fleetNbr : " + fltNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supNbr + ")");
			
			try
			{	
				connection = getDatabaseConnectionSql();

				command = connection.CreateCommand();
				command.CommandType = System.Data.CommandType.StoredProcedure;
				
				DbParameter[] params_Renamed = null;
				int noOfElements = 0;
				// Unlike the delete, ERROR_CORRECTION_UNDO is not in this list, so an undo run
				// reads the supplement type through the normal procedure without corUid.
				if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new System.String[]{FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
				{
					command.CommandText = E_SUP_TYPE_GETINFO;
					noOfElements = 7;
					params_Renamed = new DbParameter[noOfElements];
				}
				else
				{
					command.CommandText = SUP_TYPE_GETINFO;
					noOfElements = 6;
					params_Renamed = new DbParameter[noOfElements];
				}
				
				for (int j = 0; j < noOfElements; j++)
				{
					params_Renamed[j] = command.CreateParameter();
				}
				
				params_Renamed[0].ParameterName = (getParameterString("carrAcctNum"));
				params_Renamed[0].Value = acNbr;
				params_Renamed[1].ParameterName = (getParameterString("fleetNum"));
				params_Renamed[1].Value = fltNbr;
				params_Renamed[2].ParameterName = (getParameterString("fleetMonth"));
				params_Renamed[2].Value = fleetExpMM;
				params_Renamed[3].ParameterName = (getParameterString("fleetCCYY"));
				params_Renamed[3].Value = flteetExpCCYY;
				params_Renamed[4].ParameterName = (getParameterString("suppNum"));
				params_Renamed[4].Value = supNbr;
				
				if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new System.String[]{FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
				{
					params_Renamed[5].ParameterName = (getParameterString("corUid"));
					params_Renamed[5].Value = query.getCorUid();
					//INOUT parameter for output so no need to set anything.
					params_Renamed[6].ParameterName = (getParameterString("OUT_SQLCODE"));
					params_Renamed[6].Direction = System.Data.ParameterDirection.Output;
					params_Renamed[6].DbType = System.Data.DbType.Int32;
				}
				else
				{
					params_Renamed[5].ParameterName = (getParameterString("OUT_SQLCODE"));
					params_Renamed[5].Direction = System.Data.ParameterDirection.Output;
					params_Renamed[5].DbType = System.Data.DbType.Int32;
				}

				for (int j = 0; j < noOfElements; j++)
				{
					command.Parameters.Add(params_Renamed[j]);
				}
				rs = command.ExecuteReader();
				
				// Read runs before the null test, so that test never guards the call; when several
				// rows come back, the last row's SUPP_TYPE_I wins, and null is returned when there
				// are none.
				while (rs.Read() && rs != null)
				{
					supType = rs.GetString(rs.GetOrdinal("SUPP_TYPE_I"));
					logger.Debug("getSupType --> (SUPP_TYPE_I : " + supType + ")");
				}						
			}
			catch (DbException se)
			{
				logger.Error(se.StackTrace);
				throw se;
			}
			catch (System.Exception e)
			{
				logger.Warn("Exception :: " + e);
				// The message always names SUP_TYPE_GETINFO, even when the E_ procedure was the
				// one called.
				throw new System.Exception("Exception while executing the query :: " + SUP_TYPE_GETINFO);
			}
			finally
			{
				disConnect(rs, command, connection);
			}
			
			return supType;
		}
		
		
		/// <summary> This method gets the data from OLD_FLEET_FEE_INFO and populate the FleetBase.
		/// 
		/// </summary>
		/// <param name="acNbr">              XFR_FRM_ACCT_NBR
		/// </param>
		/// <param name="fltNbr">               XFR_FRM_FLT_NBR
		/// </param>
		/// <param name="expMM">             XFR_FRM_FLT_MM
		/// </param>
		/// <param name="expCCYY">           XFR_FRM_FLT_CCYY
		/// </param>
		/// <param name="supNbr">              XFR_FRM_SUPP_NBR
		/// </param>
		/// <param name="uidWO">                UID WO
		/// </param>
		/// <param name="sqlCode">              SQL Code
		/// 
		/// </param>
		/// <returns>           FleetBase   oldfleetbase
		/// 
		/// </returns>
		/// <throws>  Exception </throws>
		/// <summary> if any error occur during execution or while populate the data,
		/// 
		/// </summary>
		public FleetToFleetInfo getFleetToFleetInfo(Query query)
		{
			// Stays null when no transfer rows come back, so callers get null both for "no
			// transfer" and for a source fleet number of 0.
			FleetToFleetInfo fel = null;
			FleetBase fleetBase = new FleetBase();
			System.Data.Common.DbConnection connection = null;
			System.Data.Common.DbCommand command = null;
			DbDataReader rs = null;
			try
			{
				connection = getDatabaseConnectionSql();

				command = connection.CreateCommand();
				command.CommandType = System.Data.CommandType.StoredProcedure;
				
				DbParameter[] params_Renamed = null;
				int elements = 0;
				if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new System.String[]{FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
				{
					elements = 7;
					command.CommandText = E_OLD_FLEET_FEE_INFO;
					params_Renamed = new DbParameter[elements];
				}
				else
				{
					elements = 6;
					command.CommandText = OLD_FLEET_FEE_INFO;
					params_Renamed = new DbParameter[elements];
				}
				
				for (int j = 0; j < elements; j++)
				{
					params_Renamed[j] = command.CreateParameter();
				}
				
				params_Renamed[0].ParameterName = (getParameterString("carrAcctNum"));
				params_Renamed[0].Value = query.getCarrierAccountNumber();
				params_Renamed[1].ParameterName = (getParameterString("fleetNum"));
				params_Renamed[1].Value = query.getFleetNumber();
				params_Renamed[2].ParameterName = (getParameterString("fleetMonth"));
				params_Renamed[2].Value = query.getRegMonth();
				params_Renamed[3].ParameterName = (getParameterString("fleetCCYY"));
				params_Renamed[3].Value = query.getRegYear();
				params_Renamed[4].ParameterName = (getParameterString("suppNum"));
				params_Renamed[4].Value = query.getSupplementNumber();
				if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new System.String[]{FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
				{		
					params_Renamed[5].ParameterName = (getParameterString("corUid"));
					params_Renamed[5].Value = query.getCorUid();
					//INOUT parameter for output so no need to set anything.
					params_Renamed[6].ParameterName = (getParameterString("OUT_SQLCODE"));
					params_Renamed[6].Direction = System.Data.ParameterDirection.Output;
					params_Renamed[6].DbType = System.Data.DbType.Int32;
				}
				else
				{
					params_Renamed[5].ParameterName = (getParameterString("OUT_SQLCODE"));
					params_Renamed[5].Direction = System.Data.ParameterDirection.Output;
					params_Renamed[5].DbType = System.Data.DbType.Int32;
				}

				for (int j = 0; j < elements; j++)
				{
					command.Parameters.Add(params_Renamed[j]);
				}
				rs = command.ExecuteReader();
				
				while (rs != null && rs.Read())
				{
					int xFrFrAcctNbr = (System.Convert.ToInt32(rs.GetValue(0)));
					int xfrFrFltNbr = (System.Convert.ToInt32(rs.GetValue(1)));
					int xfrFrFltCCYY = (System.Convert.ToInt32(rs.GetValue(2)));
					int xfrFrFltMM = (System.Convert.ToInt32(rs.GetValue(3)));
					int xfrFrSuppNbr = (System.Convert.ToInt32(rs.GetValue(4)));
					logger.Debug("getFleetToFleetInfo --> xfr_frm_flt_nbr : " + xfrFrFltNbr + " YY : " + xfrFrFltCCYY + " MM :" + xfrFrFltMM + " sup : " + xfrFrSuppNbr);

					//Added as a part of R41 for handling Fee Transfer on GlobalWare Fleets					
					//If the From fleet is 0, means we have a Global Ware fleet on which we should pull in tax information of To Fleet. 
					if (xfrFrFltNbr == 0)
						return null;


					//None of the supplement type requires the From Fleet info. other than the from-ftol. But from-ftol can be COR-ed as well and hence we need
					//to fetch the acutal info for from-ftol too..
					if(!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new[] {FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
						fleetBase = getOldFleetFee(xFrFrAcctNbr, xfrFrFltNbr, xfrFrFltMM, xfrFrFltCCYY, xfrFrSuppNbr);

					// Built lazily on the first row so that an empty result still returns null;
					// each later row adds one more old fleet to the same object.
					if (fel == null)
					{
						fel = new FleetToFleetInfo();
						fel.setNewFleet(query.getFleetNumber());
					}

					// On audit and error-correction runs the old fleet is not looked up, so the
					// same empty FleetBase created above is added once for every row.
					fel.addOldFleet(fleetBase);
				}
				logger.Debug("FleetToFleetInfo = " + fel);
			}
			catch (DbException se)
			{
				logger.Error(se.StackTrace);
				throw se;
			}
			catch (System.Exception e)
			{
				logger.Warn("Exception :: " + e);
				// The message names GETHNDCLCJVINFO, not the procedure that was actually run here.
				throw new System.Exception("Exception while executing the query :: " + GETHNDCLCJVINFO);
			}
			finally
			{
				disConnect(rs, command, connection);
			}
			
			logger.Debug("EXIT");
			return fel;
		}
		
		
		/// <summary> This method gets the data from OLD_FLEET_FEE_INFO and populate the FleetBase.
		/// 
		/// </summary>
		/// <param name="acNbr">              XFR_FRM_ACCT_NBR
		/// </param>
		/// <param name="fltNbr">               XFR_FRM_FLT_NBR
		/// </param>
		/// <param name="expMM">             XFR_FRM_FLT_MM
		/// </param>
		/// <param name="expCCYY">           XFR_FRM_FLT_CCYY
		/// </param>
		/// <param name="supNbr">              XFR_FRM_SUPP_NBR
		/// </param>
		/// <param name="uidWO">                UID WO
		/// </param>
		/// <param name="sqlCode">              SQL Code
		/// 
		/// </param>
		/// <returns>           FleetBase   oldfleetbase
		/// 
		/// </returns>
		/// <throws>  Exception </throws>
		/// <summary> if any error occur during execution or while populate the data,
		/// 
		/// </summary>
		public virtual FleetBase getOldFleetFee(int acNbr, int fltNbr, int expMM, int expCCYY, int supNbr)
		{
			logger.Debug("ENTRY");
			FleetBase oldFleetBase = new FleetBase();
			System.Data.Common.DbConnection connection = null;
			System.Data.Common.DbCommand command = null;
			DbDataReader rs = null;
			
			logger.Debug("getOldFleetFee input  --> (XFR_FRM_ACCT_NBR : " + acNbr + " XFR_FRM_FLT_NBR : " + fltNbr + " XFR_FRM_FLT_CCYY : " + expCCYY + " XFR_FRM_FLT_MM : " + expMM + " XFR_FRM_SUPP_NBR : " + supNbr + ")");
			
			try
			{
				connection = getDatabaseConnectionSql();

				command = connection.CreateCommand();
				command.CommandText = FLEET_FEE_INFO;
				command.CommandType = System.Data.CommandType.StoredProcedure;
				
				// Five input keys plus one output code, in the same order that the normal path of
				// getFleetFee uses for FLEET_FEE_INFO.
				DbParameter[] params_Renamed = new DbParameter[6]; //Changed to 6 from 5. Refer ticket# 2004210105126729
				for (int j = 0; j < 6; j++)
				{
					params_Renamed[j] = command.CreateParameter();
				}
				params_Renamed[0].ParameterName = (getParameterString("carrAcctNum"));
				params_Renamed[0].Value = acNbr;
				params_Renamed[1].ParameterName = (getParameterString("fleetNum"));
				params_Renamed[1].Value = fltNbr;
				params_Renamed[2].ParameterName = (getParameterString("fleetMonth"));
				params_Renamed[2].Value = expMM;
				params_Renamed[3].ParameterName = (getParameterString("fleetCCYY"));
				params_Renamed[3].Value = expCCYY;
				params_Renamed[4].ParameterName = (getParameterString("suppNum"));
				params_Renamed[4].Value = supNbr;

				//INOUT parameter for output so no need to set anything.
				params_Renamed[5].ParameterName = (getParameterString("OUT_SQLCODE"));
				params_Renamed[5].Direction = System.Data.ParameterDirection.Output;
				params_Renamed[5].DbType = System.Data.DbType.Int32;
				for (int j = 0; j < 6; j++) 
					command.Parameters.Add(params_Renamed[j]);

				rs = command.ExecuteReader();
				// If several rows come back, each one overwrites the same object, so the last
				// row's values are the ones returned; with no rows, an empty FleetBase is returned
				// with none of the key fields set.
				while (rs != null && rs.Read())
				{

					String iN_FLT_CARRIER_TYPE_I = rs.GetString(rs.GetOrdinal("FLT_CARRIER_TYPE_I"));
					oldFleetBase.setCarrierType(iN_FLT_CARRIER_TYPE_I);
					
					String iN_COMMODITY_CLASS_I = rs.GetString(rs.GetOrdinal("COMMODITY_CLASS_I"));
					oldFleetBase.setCommadityClass(iN_COMMODITY_CLASS_I);
					
					DateTime iD_SUPP_EFF_D = rs.GetDateTime(rs.GetOrdinal("SUPP_EFF_D"));
					oldFleetBase.setEffectiveDate(iD_SUPP_EFF_D);
					
					// Travel is reset to 0 on every row and never read from the database.
					oldFleetBase.setTotalTravel(0);
					
					String iN_WY_INTRA_ST_F = (System.String) rs.GetString(rs.GetOrdinal("WY_INTRA_ST_F"));
					oldFleetBase.setWyIntraStF(iN_WY_INTRA_ST_F);
					oldFleetBase.setFleetNumber(fltNbr);
					oldFleetBase.setFleetExpiryYear(expCCYY);
					oldFleetBase.setFleetExpiryMonth(expMM);
					oldFleetBase.setSupplementNumber(supNbr);

					//Added this extra condition to support backward compatibility without breaking TO-FTOL application. Refer ticket#1911180152353515
					if (checkIfExists(rs, "FL_EFF_DT"))
					{
						oldFleetBase.FleetEffectiveDate = rs.GetDateTime(rs.GetOrdinal("FL_EFF_DT"));
					}
					logger.Debug("getOldFleetFee -->  (XFR_FRM_ACCT_NBR : " + acNbr + " XFR_FRM_FLT_NBR : " + fltNbr + " XFR_FRM_FLT_CCYY : " + expCCYY + " XFR_FRM_FLT_MM : " + expMM + " XFR_FRM_SUPP_NBR : " + supNbr + " FLT_CARRIER_TYPE_I : " + iN_FLT_CARRIER_TYPE_I + " COMMODITY_CLASS_I : " + iN_COMMODITY_CLASS_I + " SUPP_EFF_D : " + iD_SUPP_EFF_D + " WY_INTRA_ST_F : " + iN_WY_INTRA_ST_F + ")");
				}
			}
			catch (DbException se)
			{
				logger.Error(se.StackTrace);
				throw se;
			}
			catch (System.Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new System.Exception("Exception while executing the query :: " + FLEET_FEE_INFO);
			}
			finally
			{
				disConnect(rs, command, connection);
			}
			
			logger.Debug("getOldFleetFee Before return --> oldFleetBase : " + oldFleetBase);
			
            return oldFleetBase;
		}
		
		
		/// <summary> This method gets the data from FLEET_FEE_INFO and populate the FleetBase for newFleet.
		/// 
		/// </summary>
		/// <param name="acctNbr">              Car_Acct_Num
		/// </param>
		/// <param name="fltNbr">               Fleet_Num
		/// </param>
		/// <param name="expMM">             Fleet_Month
		/// </param>
		/// <param name="expCCYY">           Fleet_CCYY
		/// </param>
		/// <param name="uidWO">                UID WO
		/// </param>
		/// <param name="suppNbr">              Supplement Number
		/// </param>
		/// <returns>           FleetBase       NewFleet
		/// 
		/// </returns>
		/// <throws>  Exception </throws>
		/// <summary> if any error occur during execution or when populating FleetBase object.
		/// 
		/// </summary>
		public virtual FleetFee getFleetFee(Query query)
		{
			logger.Debug("ENTRY");
			FleetFee fleetFee = new FleetFee();
			FleetBase newFleet = new FleetBase();
			
			System.Data.Common.DbConnection connection = null;
			System.Data.Common.DbCommand command = null;
			DbDataReader rs = null;
			
			int outSqlCode = - 1;
			
			int acctNbr = query.getCarrierAccountNumber();
			int fltNbr = query.getFleetNumber();
			int flteetExpCCYY = query.getRegYear();
			int fleetExpMM = query.getRegMonth();
			int supNbr = query.getSupplementNumber();
			int corUid = query.getCorUid();
			
			logger.Debug("getFleetFee --> (accountNbr : " + acctNbr + " fleetNbr : " + fltNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supNbr + ")");
			
			try
			{					
				connection = getDatabaseConnectionSql();

				command = connection.CreateCommand();
				command.CommandType = System.Data.CommandType.StoredProcedure;
				DbParameter[] params_Renamed = null;
				int no_of_parameters;
				// Both audit branches pass seven parameters in the same layout; only the procedure
				// name differs between change-carrier-type and other supplements.
				if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[]{FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
				{
					// The supplement type from the query picks the procedure here, while the type
					// read back from the row decides below whether the old fleet is loaded.
					if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.CHANGE_CARRIER_TYPE))
					{
						no_of_parameters = 7; //This should be 6 for normal processing.
						command.CommandText = E_FLEET_FEE_INFO_CHC;
						params_Renamed = new DbParameter[no_of_parameters];
					}
					else
					{
						no_of_parameters = 7; //This should be 6.
						command.CommandText = E_FLEET_FEE_INFO;
						params_Renamed = new DbParameter[no_of_parameters];
					}
				}
				else
				{
					no_of_parameters = 6;
					command.CommandText = FLEET_FEE_INFO;
					params_Renamed = new DbParameter[no_of_parameters];
				}
								
				for (int j = 0; j < no_of_parameters; j++)
				{
					params_Renamed[j] = command.CreateParameter();
				}
				
				params_Renamed[0].ParameterName = (getParameterString("carrAcctNum"));
				params_Renamed[0].Value = acctNbr;
				params_Renamed[1].ParameterName = (getParameterString("fleetNum"));
				params_Renamed[1].Value = fltNbr;
				params_Renamed[2].ParameterName = (getParameterString("fleetMonth"));
				params_Renamed[2].Value = fleetExpMM;
				params_Renamed[3].ParameterName = (getParameterString("fleetCCYY"));
				params_Renamed[3].Value = flteetExpCCYY;
				params_Renamed[4].ParameterName = (getParameterString("suppNum"));
				params_Renamed[4].Value = supNbr;
				//Requires the corUid as well in the case of Audit and Error Correction
				if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new String[]{FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
				{
					// If added for R e-43 error correction if statement true for e-43 error correction
					if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.CHANGE_CARRIER_TYPE))
					{
						params_Renamed[5].ParameterName = (getParameterString("corUid"));
						params_Renamed[5].Value = corUid;
						// parameter for output so no need to set anything.
						params_Renamed[6].ParameterName = (getParameterString("OUT_SQLCODE"));
						params_Renamed[6].Direction = System.Data.ParameterDirection.Output;
						params_Renamed[6].DbType = System.Data.DbType.Int32;
					}
					else
					{
						params_Renamed[5].ParameterName = (getParameterString("corUid"));
						params_Renamed[5].Value = corUid;
						params_Renamed[6].ParameterName = (getParameterString("OUT_SQLCODE"));
						params_Renamed[6].Direction = System.Data.ParameterDirection.Output;
						params_Renamed[6].DbType = System.Data.DbType.Int32;
					}
				}
				else
				{
					params_Renamed[5].ParameterName = (getParameterString("OUT_SQLCODE"));
					params_Renamed[5].Direction = System.Data.ParameterDirection.Output;
					params_Renamed[5].DbType = System.Data.DbType.Int32;
				}

				for (int j = 0; j < no_of_parameters; j++)
				{
					command.Parameters.Add(params_Renamed[j]);
				}
				rs = command.ExecuteReader();
				
				while (rs != null && rs.Read())
				{
					String iN_FLT_CARRIER_TYPE_I = rs.GetString(rs.GetOrdinal("FLT_CARRIER_TYPE_I"));
					newFleet.setCarrierType(iN_FLT_CARRIER_TYPE_I);
					
					String iN_COMMODITY_CLASS_I = rs.GetString(rs.GetOrdinal("COMMODITY_CLASS_I"));
					newFleet.setCommadityClass(iN_COMMODITY_CLASS_I);
					
					DateTime iD_SUPP_EFF_D = rs.GetDateTime(rs.GetOrdinal("SUPP_EFF_D"));
					newFleet.setEffectiveDate(iD_SUPP_EFF_D);

					//Added this extra condition to support backward compatibility without breaking TO-FTOL application. Refer ticket#1911180152353515
					if (checkIfExists(rs, "FL_EFF_DT"))
					{
						newFleet.FleetEffectiveDate = rs.GetDateTime(rs.GetOrdinal("FL_EFF_DT"));
					}

					String iN_WY_INTRA_ST_F = (System.String) rs.GetString(rs.GetOrdinal("WY_INTRA_ST_F"));
					newFleet.setWyIntraStF(iN_WY_INTRA_ST_F);
					
					String iN_MAIL_F = (System.String) rs.GetString(rs.GetOrdinal("MAIL_F"));
					newFleet.setShippingOverrideF(iN_MAIL_F);
					
					// Expiry month and year come from the query, not from the row, so they always
					// match the values that were requested.
					newFleet.setFleetExpiryMonth(query.getRegMonth());
					newFleet.setFleetExpiryYear(query.getRegYear());
					newFleet.setTotalTravel(0);
					newFleet.setFleetNumber(fltNbr);
					String iN_SUPP_TYPE_I = (String) rs.GetString(rs.GetOrdinal("SUPP_TYPE_I"));
					fleetFee.setSupplementType(iN_SUPP_TYPE_I);
					
					fleetFee.setNewFleet(newFleet);
					logger.Debug("getFleetFee --> (FLT_CARRIER_TYPE_I : " + iN_FLT_CARRIER_TYPE_I + " COMMODITY_CLASS_I : " + iN_COMMODITY_CLASS_I + " SUPP_EFF_D : " + iD_SUPP_EFF_D + " SUPP_TYPE_I : " + iN_SUPP_TYPE_I + " FLT_NBR : " + fltNbr + " WY_INTRA_ST_F : " + iN_WY_INTRA_ST_F + ")");

					//Fill the old fleet base now for CHC supplements

					if(iN_SUPP_TYPE_I.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
					{
						// Opens a second database call while this reader is still open, which
						// needs a separate connection from getDatabaseConnectionSql.
						fleetFee.setOldFleet(getOldFleetForCHC(query));
					}

				}
			}
			catch (DbException se)
			{
				logger.Error(se.StackTrace);
				throw se;
			}
			catch (System.Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new System.Exception("Exception while executing the query :: " + FLEET_FEE_INFO);
			}
			finally
			{
				disConnect(rs, command, connection);
			}

			// For TO-FTOL/FTOL Updation Purposes. If the Query Object contains the reference of filled up 'oldFleetBase' item then use the same!
			if (query != null && query.getOldFleetBase() != null)
			{
				fleetFee.setOldFleet(query.getOldFleetBase());
			}
			
			return fleetFee;
		}
	}
}
