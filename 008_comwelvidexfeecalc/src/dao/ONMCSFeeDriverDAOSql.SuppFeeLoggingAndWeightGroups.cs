/*
 * Data access for supplement fees: one method logs a calculated fee, others map vehicle IDs to
 * VINs, read hand-calculation log rows and jurisdiction/VIN lists, and build weight-group maps.
 * Each database method follows the same pattern. It opens a connection with
 * getDatabaseConnectionSql, adds parameters named through getParameterString, runs a stored
 * procedure or SQL text, and releases the reader, command and connection in a finally block
 * through disConnect. A DbException is logged and rethrown, and any other exception is replaced by
 * a plain Exception that names the procedure or SQL. Weight groups are built top-down:
 * getWeightGroup calls getWeightGroupBase once per group list, which calls getJurisWeightMap once
 * per group number.
 */
#region Imports
using System;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.dao;

#endregion //Imports

namespace com.welvidex.feecalc.dao
{
	public partial class ONMCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
	{
		#region MCSFeeDriverDAO Implementation Methods

		/// <summary>
		/// Log the calculated fee to VEH_SUP_FEE table
		/// </summary>
		/// <param name="record"></param>
		/// <returns></returns>
		public int logVehicleSuppFee(VehicleSuppFeeRecord record)
		{
			logger.Debug("ENTRY");
			logger.Debug("VehicleSuppFeeRecord --> " + record);
			// The query supplies the account, fleet, registration year/month and supplement keys;
			// the record itself supplies the vehicle IDs and fee types and values.
			Query query = record.getQuery();
			int insertedCount = 0;
			DbConnection conn = null;
			DbCommand stmt = null;
			// No reader is opened in this method, so rs reaches disConnect as null.
			DbDataReader rs = null;
			try
			{
				conn = getDatabaseConnectionSql();
				stmt = conn.CreateCommand();
				stmt.CommandText = INSERT_VEH_SUPPFEE ;
				stmt.CommandType = System.Data.CommandType.StoredProcedure;
				stmt.CommandTimeout = 1200;
				// The array size and the loop bound must match the eleven parameters set below;
				// adding a parameter means raising both.
				DbParameter[] parameters = new DbParameter[11];
				for (int count = 0; count < 11; count++) {
					parameters[count] = stmt.CreateParameter();
				}
				parameters[0].ParameterName = getParameterString("queryId");
				parameters[0].Value =  query.getQueryId();
				parameters[1].ParameterName = getParameterString("carrAcctNum");
				parameters[1].Value =  query.getCarrierAccountNumber();
				parameters[2].ParameterName = getParameterString("fltNbr");
				parameters[2].Value =  query.getFleetNumber();
				parameters[3].ParameterName = getParameterString("fleetExpCCYY");
				parameters[3].Value =  query.getRegYear();
				parameters[4].ParameterName = getParameterString("fleetExpMM");
				parameters[4].Value =  query.getRegMonth();
				parameters[5].ParameterName = getParameterString("supNbr");
				parameters[5].Value =  query.getSupplementNumber();
				parameters[6].ParameterName = getParameterString("in_vinlist");
				// Vehicle IDs are sent as a single '|'-separated string, for example IDs 101 and
				// 205 become one value built by getListAsString.
				parameters[6].Value = getListAsString(record.getVehicleIds(), '|');
				parameters[7].ParameterName = getParameterString("feeTypeList");
				// Fee types and fee rates go as two separate list strings, so the procedure relies
				// on both lists being in the same order so that the Nth type pairs with the Nth
				// rate.
				parameters[7].Value = getAdminFeeTypesAsString(new ArrayList(record.getAdminFeeTypes()));
				parameters[8].ParameterName = getParameterString("feeRateList");
				parameters[8].Value = getAdminFeeValuesAsString(new ArrayList(record.getAdminFeeValues()));
				parameters[9].ParameterName = getParameterString("lastUpdtUserId");
				parameters[9].Value = "FeeCalc";
				// OUT_SQLCODE is registered as an Int32 output but is never read after execution,
				// so a nonzero code does not change the returned count.
				parameters[10].ParameterName = getParameterString("OUT_SQLCODE");
				parameters[10].Direction = System.Data.ParameterDirection.Output;
				parameters[10].DbType = System.Data.DbType.Int32;
				foreach(DbParameter parameter in parameters)
				{
					stmt.Parameters.Add(parameter);
				}
				// The returned count is whatever ExecuteNonQuery reports for the whole procedure
				// call, not a value taken from OUT_SQLCODE.
				insertedCount = stmt.ExecuteNonQuery();
			}
			catch(DbException dbe)
			{
				logger.Error(dbe.StackTrace);
				throw dbe;
			}
			catch(Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + INSERT_VEH_SUPPFEE );
			}
			finally
			{
				disConnect(rs, stmt, conn);
			}
			logger.Debug(INSERT_VEH_SUPPFEE + " :: " + insertedCount);
			logger.Debug("EXIT");
			return insertedCount;
		}

		/// <summary>
		/// Log the calculated fee as Correction Record to VEH_SUP_FEE table
		/// </summary>
		/// <param name="record"></param>
		/// <returns></returns>
		public int logVehicleSuppFeeForErrorCorrection (VehicleSuppFeeRecord record)
		{
			throw new Exception("Not Implemented");
		}

		/// <summary>
		/// Maps vehicle IDs to their VINs for a supplement
		/// </summary>
		/// <param name="accountnbr"></param>
		/// <param name="flnbr"></param>
		/// <param name="flexpyr"></param>
		/// <param name="flexpmm"></param>
		/// <param name="supnbr"></param>
		/// <param name="vehicleList"></param>
		/// <returns></returns>
		public Dictionary<int, string> getVinMapping(int  accountnbr,int flnbr,
			int flexpyr,int flexpmm,
			int supnbr,List<String> vehicleList)

		{

			DbConnection conn = null;
			DbCommand stmt =null;
			DbDataReader rs=null;
			Dictionary<int, string> vinMap = new Dictionary<int, string>();

			// Each vehicle gets its own connection and query, so N vehicles cost N round trips; an
			// empty list returns an empty map without touching the database.
			for(int i=0;i<vehicleList.Count;i++)
			{
				// Entries must be numeric strings, because Convert.ToInt32 throws a
				// FormatException on text such as "A12"; that exception is then wrapped by the
				// general catch.
				int vehid = Convert.ToInt32(vehicleList[i]);

				// The inner SELECT is compared with '=', so it must yield at most one SEQ_NBR for
				// the vehicle, fleet, supplement and listed service types; more than one row makes
				// SQL Server raise an error that surfaces as a DbException.
				string selectStmt = "SELECT VIN_ID FROM dbo.MCS_IR_VEH WHERE VEH_ID = @VEH_ID_1 "

					+ "  and seq_nbr"

					+ "=(SELECT SEQ_NBR FROM " + "[dbo].MCS_IR_VEH_SUP"

					+ "  WHERE " + " ACCOUNT_NBR = @ACCOUNT_NBR_1 AND" + "  FL_NBR          = @FL_NBR_1 AND"

					+ "  FL_EXP_CCYY     = @FL_EXP_CCYY_1 AND" + " " + "FL_EXP_MM       = @FL_EXP_MM_1 AND"

					+ "  VEH_ID        = @VEH_ID_2 AND"

					+ "  SRVC_TYPE_IND    IN" + " ('AVE','AXT','CVF','RWC', 'RNC','CWT','AJU','CFF',"

					+ "  'AFT','AAC','AFL','CVN','DEV') AND"

                    + "   SUP_NBR = @SUP_NBR_1"

					+ ")  "

					;



				try

				{

					conn = getDatabaseConnectionSql();
					stmt = conn.CreateCommand();
					stmt.CommandType = System.Data.CommandType.Text;
					stmt.CommandText = selectStmt;
					stmt.CommandTimeout = 1200;

					DbParameter [] parameters = new DbParameter[7];
					for(int count = 0; count < 7; count++){
						parameters[count] = stmt.CreateParameter();}
					// The vehicle ID is bound twice, as VEH_ID_1 for the outer table and VEH_ID_2
					// for the subquery. Parameters bind by name here, so their order in the array
					// need not follow their order in the SQL.
					parameters[0].ParameterName = getParameterString("VEH_ID_1");
					parameters[0].Value = vehid;

					parameters[1].ParameterName = getParameterString("ACCOUNT_NBR_1");
					parameters[1].Value = accountnbr;

					parameters[2].ParameterName = getParameterString("FL_EXP_CCYY_1");
					parameters[2].Value = flexpyr;

					parameters[3].ParameterName =getParameterString("FL_NBR_1");
					parameters[3].Value = flnbr;

					parameters[4].ParameterName = getParameterString("FL_EXP_MM_1");
					parameters[4].Value = flexpmm;

					parameters[5].ParameterName = getParameterString("VEH_ID_2");
					parameters[5].Value = vehid;

					parameters[6].ParameterName = getParameterString("SUP_NBR_1");
					parameters[6].Value = supnbr;

					foreach(DbParameter parameter in parameters)
	{
						stmt.Parameters.Add(parameter);
					}

					rs = stmt.ExecuteReader();

					// A vehicle with no matching row simply has no key in the result. If the query
					// returns two rows for one vehicle, or if the list repeats an ID,
					// Dictionary.Add throws and the general catch turns it into an Exception.
					while(rs.Read() && rs!=null){
						vinMap.Add(vehid, Convert.ToString(rs.GetValue(0)));}
				}

				catch(DbException dbe)
				{
					logger.Error(dbe.StackTrace);
					throw dbe;
				}
				catch(Exception e)
				{
					logger.Warn("Exception :: " + e);
					throw new Exception("Exception while executing the query :: " + selectStmt);
				}
				finally
				{
					disConnect(rs, stmt, conn);
				}
			}
			logger.Debug("Vin Map = " + vinMap);
			return vinMap;
		}

		
		/// <summary>
		/// Gets the Hand Calculated Records from VEH_SUP_FEE table to cross check the valid jurisdictions that are calculated through the Hand Calc
		/// Calculation. This is used for Hand Calculation check
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public List<LogRecordEntry> getHandCalcLogRecords(HandCalcDAORequest request)
		{
			// The list is created before the try, so on success with no rows the caller receives
			// an empty list rather than null.
			List<LogRecordEntry> logRecords = new List<LogRecordEntry>();
			logger.Debug("ENTRY");
			logger.Debug("HandCalcDAORequest --> " + request);
			DbConnection conn = null;
			DbCommand stmt = null;
			DbDataReader rs = null;
			try
			{
				conn = getDatabaseConnectionSql();
				stmt = conn.CreateCommand();
				stmt.CommandType = System.Data.CommandType.StoredProcedure;
				stmt.CommandText = GETHANDCALC_INFO ;
				stmt.CommandTimeout = 1200;
				DbParameter[] parameters = new DbParameter[8];
				for (int count = 0; count < 8; count++) {
					parameters[count] = stmt.CreateParameter();
				}
				parameters[0].ParameterName = getParameterString("carrierAcctNbr");
				parameters[0].Value = request.getCarrierAcctNumber();
				parameters[1].ParameterName = getParameterString("fltNbr");
				parameters[1].Value = request.getFleetNumber();
				parameters[2].ParameterName = getParameterString("fltExpCCYY");
				parameters[2].Value =  request.getFleetExpCCYY();
				parameters[3].ParameterName = getParameterString("fltExpMM");
				parameters[3].Value =  request.getFleetExpMM();
				parameters[4].ParameterName = getParameterString("supNbr");
				parameters[4].Value =  request.getSupplementNumber();
				// The jurisdiction and VIN narrow the lookup to one vehicle/jurisdiction pair
				// within the supplement given by the first five keys.
				parameters[5].ParameterName = getParameterString("in_juris");
				parameters[5].Value =  request.getJuris();
				parameters[6].ParameterName = getParameterString("in_vin_i");
				parameters[6].Value =  request.getVin();
				parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
				parameters[7].Direction = System.Data.ParameterDirection.Output;
				parameters[7].DbType = System.Data.DbType.Int32;
				foreach(DbParameter parameter in parameters)
				{
					stmt.Parameters.Add(parameter);
				}
				rs = stmt.ExecuteReader();
				while(rs.Read())
				{
					// Columns are read by position. Column 0 is converted to int and columns 1 to
					// 3 to strings, passed to LogRecordEntry in that order, so the procedure's
					// select order must stay fixed.
					LogRecordEntry record = new LogRecordEntry(Convert.ToInt32(rs.GetValue(0)),Convert.ToString(rs.GetValue(1)),Convert.ToString(rs.GetValue(2)),Convert.ToString(rs.GetValue(3)));
					logRecords.Add(record);
				}
			}
			catch(DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch(Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + GETHANDCALC_INFO);
			}
			finally
			{
				disConnect(rs, stmt, conn);
			}
			logger.Debug(GETHANDCALC_INFO + " :: " + logRecords);
			logger.Debug("EXIT");
			return logRecords;
		}

		/// <summary>
		/// Gets the valid jurisdictions and vehicle IDs from VEH_SUP_JURIS_WT_MAP table with the respective Weight Group Numbers that are 
		/// underwent the Hand Calc Calculation for a particular supplement
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public HandCalcJurisVinDAOResponse getHandCalcJurisVinInfo(HandCalcJurisVinDAORequest request)
		{
			logger.Debug("ENTRY");
			logger.Debug("getHandCalcJurisVinInfo --> " + request);
			// resultCount is logged twice but never assigned, so those log lines always show 0.
			int resultCount = 0;
			HandCalcJurisVinDAOResponse response=new HandCalcJurisVinDAOResponse();
			DbConnection conn = null;
			DbCommand stmt = null;
			DbDataReader rs = null;
			try
			{
				conn = getDatabaseConnectionSql();
				stmt = conn.CreateCommand();
				stmt.CommandType = System.Data.CommandType.StoredProcedure;
				stmt.CommandText = GETHNDCLCJVINFO ;
				stmt.CommandTimeout = 1200;
				DbParameter[] parameters = new DbParameter[6];
				for (int count = 0; count < 6; count++) {
					parameters[count] = stmt.CreateParameter();
				}
				parameters[0].ParameterName = getParameterString("carrierAcctNbr");
				parameters[0].Value = request.getCarrierAcctNumber();
				parameters[1].ParameterName = getParameterString("fltNbr");
				parameters[1].Value = request.getFleetNumber();
				parameters[2].ParameterName = getParameterString("fltExpCCYY");
				parameters[2].Value =  request.getFleetExpCCYY();
				parameters[3].ParameterName = getParameterString("fltExpMM");
				parameters[3].Value =  request.getFleetExpMM();
				parameters[4].ParameterName = getParameterString("supNbr");
				parameters[4].Value =  request.getSupplementNumber();
				parameters[5].ParameterName = getParameterString("OUT_SQLCODE");
				parameters[5].Direction = System.Data.ParameterDirection.Output;
				parameters[5].DbType = System.Data.DbType.Int32;
				foreach(DbParameter parameter in parameters)
				{
					stmt.Parameters.Add(parameter);
				}
				rs = stmt.ExecuteReader();
				List<string> jurisList =new List<string>();
				List<string> vinList=new List<string>();
				while(rs.Read())
				{
					// GetString is used with named columns, so a NULL in JURIS or VIN_I throws and
					// the general catch rethrows it as a plain Exception.
					jurisList.Add(rs.GetString(rs.GetOrdinal("JURIS")));
					vinList.Add(rs.GetString(rs.GetOrdinal("VIN_I")));
				}

				// The two lists are filled row by row but passed separately through
				// General.arrayListToSet. The response therefore carries two independent lists,
				// with no pairing of a jurisdiction to a VIN.
				List<string> vehiclesList=General.arrayListToSet(vinList);
				List<string> juristList=General.arrayListToSet(jurisList);
                
				response.setJurisdictionList(juristList);
				response.setVehiclesList(vehiclesList);
				logger.Debug("Query Result = " + resultCount);
			}

			catch(DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch(Exception e)
			{
				logger.Warn("Exception :: " + e);
				throw new Exception("Exception while executing the query :: " + GETHNDCLCJVINFO);
			}
			finally
			{
				disConnect(rs, stmt, conn);
			}
			logger.Debug(GETHNDCLCJVINFO + " :: " + resultCount);
			logger.Debug("EXIT");
			return response;
		}
		#endregion //MCSFeeDriverDAO Implementation Methods

		#region WeightGroup Methods

		/// <summary>
		/// Builds the new weight group from newWgtGrpNbrs, then picks the old weight group in one
		/// of two ways. For a weight-change supplement it loads the old group with
		/// getOldJurisWeightMapForWgtChange and returns at once, ignoring oldWgtGrpNbrs and
		/// skipping the summary log. For other supplements it builds the old group from
		/// oldWgtGrpNbrs only when that list is non-empty, and otherwise leaves it unset.
		/// getSupplementType must not return null, because Equals is called on it.
		/// </summary>
		public  WeightGroup getWeightGroup(Query query,List<String> newWgtGrpNbrs,List<String> oldWgtGrpNbrs)
		{
			logger.Debug("ENTRY");
			WeightGroup weightGroup = new WeightGroup();
			WeightGroupBase newWeightGroup = getWeightGroupBase(query,newWgtGrpNbrs,"NEW");
			weightGroup.setNewWeightGroup(newWeightGroup);
			string supType = query.getSupplementType();
			if(supType.Equals(SupplementServiceTypes.WEIGHT_CHANGE))
			{
				WeightGroupBase oldWeightGroup = getOldJurisWeightMapForWgtChange(query);
				weightGroup.setOldWeightGroup(oldWeightGroup);
				return weightGroup;

			}
			if(oldWgtGrpNbrs!=null && oldWgtGrpNbrs.Count !=0)
			{
				WeightGroupBase oldWeightGroup = getWeightGroupBase(query,oldWgtGrpNbrs,"OLD");
				weightGroup.setOldWeightGroup(oldWeightGroup);
			}

			logger.Debug(" [* NewWgtGrpNbrs:" + newWgtGrpNbrs +
			             " OldWgtGrpNbrs:" + oldWgtGrpNbrs +
			             " weightGroup:" + weightGroup +
			             " ****[For Query:" + query.toString() + " ]]");
			logger.Debug("EXIT");
			return weightGroup;
		}


		/// <summary>
		/// type ("NEW" or "OLD") is passed through to getJurisWeightMap, where it selects the
		/// procedure and, for fleet transfers, the fleet keys. Each group number string must
		/// convert with Convert.ToInt32.
		/// </summary>
		public WeightGroupBase getWeightGroupBase(Query query,List<String> wgtGrpNbrs,String type)
		{
			logger.Debug("ENTRY");
			logger.Debug("Query :" + query + ", wgtGrpNbrs" + wgtGrpNbrs + " type:" + type);
			WeightGroupBase weightGroupBase = new WeightGroupBase();
			for(int count = 0;count<wgtGrpNbrs.Count;count++)
			{
				int wgtGrpNbr = Convert.ToInt32(wgtGrpNbrs[count]);

				JurisWeightMap jurisWeightMap = getJurisWeightMap(query,wgtGrpNbr,type);
				// The group's entry is cleared before the freshly fetched map is stored, so the
				// stored map is the one from this fetch.
				weightGroupBase.deleteFromMap(wgtGrpNbr);
				weightGroupBase.setWeightGroup(wgtGrpNbr,jurisWeightMap);
				// The config flag is read on every iteration. When it is true, a second database
				// fetch runs per group to fill the kilogram map alongside the pound map.
				if(ConfigManager.getBooleanValue("feecalc-config","canadian-wgt-in-kg"))
				{
					JurisWeightMap wgtMapInKg = getJurisWeightMapInKg(query,wgtGrpNbr,type);
					weightGroupBase.deleteKgWeightFromMap(wgtGrpNbr);
					weightGroupBase.setWeightGroupForKg(wgtGrpNbr,wgtMapInKg);
				}
			}

			logger.Debug("[[[Query" + query + "WeightGrpNbrs:" + wgtGrpNbrs
			             + " TYPE:" + type + " WeightGroupBase :" + weightGroupBase);
			logger.Debug("EXIT");
			return weightGroupBase;
		}

		/// <summary>
		/// Returns one jurisdiction-to-weight map for a single weight group by reading three result
		/// sets in order. The first gives the group's maximum gross weight in pounds and kilograms.
		/// The second gives each jurisdiction and its country code, with the group maximum as its
		/// starting weight. The third gives per-jurisdiction weights that replace that maximum.
		/// </summary>
		public JurisWeightMap getJurisWeightMap(Query query,int wgtGrpNbr,String type)
		{
			logger.Debug("ENTRY");
			DbConnection  conn = null;
			DbCommand  stmt =null;
			DbDataReader rs=null;

			int accountNbr=0;
			int  fleetNbr = 0;
			int  flteetExpCCYY = 0;
			int fleetExpMM = 0;
			int supplementNbr=0;
			string supplementType = query.getSupplementType();
			accountNbr = query.getCarrierAccountNumber();

			string feeComputationType = query.getFeeComputationType();



			// Only an "OLD" lookup on a fleet-transfer supplement with an old fleet present uses
			// the previous fleet's number, expiry and supplement. Every other case, including an
			// "OLD" lookup on a transfer that has no old fleet, uses the current query's keys.
			if ("OLD".Equals(type) && query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER) && query.getOldFleetBase() != null)
			{
				fleetNbr = query.getOldFleetBase().getFleetNumber();
				flteetExpCCYY = query.getOldFleetBase().getFleetExpiryYear();
				fleetExpMM = query.getOldFleetBase().getFleetExpiryMonth();
				supplementNbr = query.getOldFleetBase().getSupplementNumber();
			}
			else
			{
				fleetNbr = query.getFleetNumber();
				flteetExpCCYY =query.getRegYear();
				fleetExpMM =  query.getRegMonth();
				supplementNbr = query.getSupplementNumber();
			}
			logger.Debug("getJurisWeightMap --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr+ " flteetExpCCYY : "
			             + flteetExpCCYY + " fleetExpMM : " +fleetExpMM + " supplementNbr : " +  supplementNbr + " supplementType :" + supplementType +")");


			JurisWeightMap jurisWeightMap = new JurisWeightMap();
			try

			{
				conn = getDatabaseConnectionSql();
				stmt = conn.CreateCommand();
				stmt.CommandType = System.Data.CommandType.StoredProcedure;
				stmt.CommandTimeout = 1200;
				DbParameter[] parameters = null;
				int count=0;
				// Audit and error-correction runs take an extra corUid parameter, giving 8 instead
				// of 7. Since count drives both the array size and the creation loop, the two
				// branches below must agree with it.
				if (StringUtils.equalsIgnoreCaseOr(feeComputationType,
				                                   new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
				{
					count=8;
					parameters = new DbParameter[count];
					if ("OLD".Equals(type))
					{
						stmt.CommandText = E_OLD_WEIGHT_GROUP_INFO_AUDIT ;
					}
					else
					{
						stmt.CommandText =E_WEIGHT_GROUP_INFO  ;
					}
				}
				else
				{
					count =7;
					parameters = new DbParameter[count];
					if ("OLD".Equals(type))
					{
						stmt.CommandText =OLD_WEIGHT_GROUP_INFO_AUDIT  ;
					}
					else
					{
						stmt.CommandText =WEIGHT_GROUP_INFO  ;
					}
				}

				for (int i = 0; i < count; i++) {
					parameters[i] = stmt.CreateParameter();
				}
				// Parameter slots 0 to 5 are shared by all four procedures. Slot 6 onward differs
				// by computation type and is filled in the second branch below.
				parameters[0].ParameterName = getParameterString("carrAcctNum");
				parameters[0].Value = accountNbr;
				parameters[1].ParameterName = getParameterString("fleetNum");
				parameters[1].Value = fleetNbr;
				parameters[2].ParameterName = getParameterString("fleetMonth");
				parameters[2].Value =  fleetExpMM;
				parameters[3].ParameterName = getParameterString("fleetCCYY");
				parameters[3].Value =  flteetExpCCYY;
				parameters[4].ParameterName = getParameterString("suppNum");
				parameters[4].Value =  supplementNbr;
				parameters[5].ParameterName = getParameterString("wgtGrpNbr");
				parameters[5].Value =  wgtGrpNbr;


				int weight_max_lbs = 0;
				int weight_max_kgs = 0;
				string jurisName = null;
				string country = null;
				// sqlcode is only used as the initial value of the non-audit output parameter; it
				// is never read back.
				int sqlcode = -1;

				if (StringUtils.equalsIgnoreCaseOr(feeComputationType,
				                                   new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
				{

					parameters[6].ParameterName = getParameterString("corUid");
					parameters[6].Value = query.getCorUid();
					parameters[7].ParameterName = getParameterString("OUT_SQLCODE");
					parameters[7].Direction =System.Data.ParameterDirection.Output ;
					parameters[7].DbType = System.Data.DbType.Int32;
				}
				else
				{

					parameters[6].ParameterName = getParameterString("OUT_SQLCODE");
					parameters[6].Value = sqlcode;
					parameters[6].DbType = System.Data.DbType.Int32;
					parameters[6].Direction = System.Data.ParameterDirection.Output;

				}
				foreach(DbParameter parameter in parameters)
				{
					stmt.Parameters.Add(parameter);
				}
				rs = stmt.ExecuteReader();
				// If the first result set has several rows, each overwrites the previous one, so
				// the last row's lbs/kgs maximum is the one applied to the jurisdictions. With no
				// rows, both maximums stay 0.
				while(rs!=null && rs.Read())
				{
					weight_max_lbs = rs.GetInt32(rs.GetOrdinal("MAX_GROSS_WEIGHT_LBS"));
					weight_max_kgs = rs.GetInt32(rs.GetOrdinal("MAX_GROSS_WEIGHT_KGS"));
					logger.Debug("getJurisWeightMap --> (WGT_GROUP_NBR : " + wgtGrpNbr+ "max_gross_weight_lbs : "
					             + weight_max_lbs+ "max_gross_weight_kgs : " + weight_max_kgs+" )");
				}
				if(rs.NextResult())
				{
					while(rs!=null && rs.Read())
					{
						jurisName = getStringValue(rs,"JURIS");
						country = getStringValue(rs,"COUNTRY_CODE");
						jurisWeightMap.setJurisCountry(jurisName,country);
						// Country code "C" takes the kilogram maximum converted with
						// FeeUtil.convertKgToLb, so its stored weight is still in pounds. Every
						// other code takes the pound maximum directly. For example, with lbs 80000
						// and kgs 36287, a "C" jurisdiction stores convertKgToLb(36287) and a "U"
						// jurisdiction stores 80000.
						if (country == "C")
						{
							// The debug text on either branch prints the other unit's value, so
							// the logged max_gross_wgt_q does not show what was stored.
							jurisWeightMap.setJurisWeight(jurisName, FeeUtil.convertKgToLb(weight_max_kgs));
							logger.Debug("getJurisweightMap for max weight ==> jurName => " + jurisName +" max_gross_wgt_q => "
							             + weight_max_lbs);
						}
						else
						{
							jurisWeightMap.setJurisWeight(jurisName ,weight_max_lbs);
							logger.Debug("getJurisweightMap for max weight ==> jurName => " + jurisName +" max_gross_wgt_q => "
							             + weight_max_kgs);
						}

					}
				}
				// This third result set overrides per jurisdiction. The country recorded from the
				// second set decides whether WEIGHT_KGS (converted to pounds) or WEIGHT_LBS is
				// read.
				if(rs.NextResult())
				{
					while(rs!=null && rs.Read())
					{
						string jurName = rs.GetString(rs.GetOrdinal("JURIS"));
						if(jurisWeightMap.getJurisCountry(jurName) == "C")
						{
							int wgt = rs.GetInt32(rs.GetOrdinal("WEIGHT_KGS"));
							// Only a positive weight replaces the group maximum; a row with 0
							// leaves the value from the second result set in place.
							if(wgt > 0 && jurName != null)
							{
								jurisWeightMap.deleteFromMap(jurName);
								jurisWeightMap.setJurisWeight(jurName ,FeeUtil.convertKgToLb(wgt));
								logger.Debug("getJurisweightMap ==> jurName => " + jurName + " wgt => "+ wgt);
							}
						}
						else
						{
							int wgt = rs.GetInt32(rs.GetOrdinal("WEIGHT_LBS"));
							if(wgt > 0 && jurName != null)
							{
								jurisWeightMap.deleteFromMap(jurName);
								jurisWeightMap.setJurisWeight(jurName ,wgt);
								logger.Debug("getJurisweightMap ==> jurName => " + jurName + " wgt => "+ wgt);
							}	
						}
					}
				}
			}

			catch(DbException e)
			{
				logger.Error(e.StackTrace);
				throw e;
			}
			catch(Exception e)
			{
				logger.Warn("Exception :: " + e);
				// Whichever of the four procedures ran, the message names WEIGHT_GROUP_INFO.
				throw new Exception("Exception while executing the query :: " + WEIGHT_GROUP_INFO );
			}
			finally
			{
				disConnect(rs, stmt, conn);
			}
			return jurisWeightMap;
		}

		#endregion

	}
}
