/*
 * Reads vehicle data from Microsoft SQL Server for a fleet data layer: a paged list of the deleted
 * vehicles in one supplement with their total, single-vehicle lookups by account, VIN or vehicle
 * id, and counts for temporary-authorization and fleet-vehicle inquiries. Each public method first
 * copies its inputs into a map that is used only for the fatal log. It then gets a connection, a
 * command and a parameter array from _daoImpl, fills the parameters, and runs the query or hands
 * it on. Lookups and the paged list turn reader rows into DTOs through the private rs-to-DTO
 * helpers. Any failure is logged with the input map and rethrown wrapped in a new Exception, and
 * every finally block closes whatever was opened. Where filters are optional, a counter sizes the
 * parameter array, so each filter test appears twice, once for the SQL text and once for the
 * binding, and the two must stay in step.
 */
using System;


using System.Data;

using Utility.Standard.DataLayer.Abstract; 
using Utility.Standard.Dto.IRP;

using Utility.Standard.Util;
using System.Collections.Generic;

namespace IRPDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary:FleetVehicleDaoSql is the implementation of FleetVehicleDao for Microsoft Sql Server.
	/// </summary>
	public partial class FleetVehicleDaoSql: BasicDao,FleetVehicleDao
	{
		///<summary>
		/// This method retrieves one page of the deleted vehicles of a supplement and the total count
		/// </summary>
		public List<DeleteVehicleDto> fetchDeleteVehicleDtoInThisSupplement(int accountNbr, short fltNbr,
			short fltExpYear, short fltExpMonth, short supNbr, String unitNbr, String vin, String plateNbr, String[] srvcTypes, 
			int pageNbr, int pageSize, ref int totalNbr)
		{
			
			// Declared outside the try so that the finally block can close whatever was opened
			// before a failure; each one may still be null if the failure came earlier.
			IDbConnection connection= null;
			IDbCommand cmd = null;
			IDataReader value = null;

			// Returned empty rather than null when no deleted vehicle falls on the requested page.
			List<DeleteVehicleDto> collection = new List<DeleteVehicleDto>();

			// Starts at seven, one for each parameter that is always bound: account, fleet number,
			// expiry year, expiry month, supplement number, page number and page size. Each
			// optional filter below adds one, so with unit number and VIN given the array holds
			// nine slots.
			int count = 7;
			logger.debug("Entering FleetVehicleDaoSql.fetchDeleteVehicleDtoInThisSupplement()");
		
			// Used only so that the catch block can write the inputs into the fatal log; totalNbr
			// is recorded with the value it had on entry.
			Dictionary<string, object> arbritraryDataMap = new Dictionary<string, object>();
			arbritraryDataMap.Add("accountNbr", accountNbr);
			arbritraryDataMap.Add("fltNbr", fltNbr);
			arbritraryDataMap.Add("fltExpYear", fltExpYear);
			arbritraryDataMap.Add("fltExpMonth", fltExpMonth);
			arbritraryDataMap.Add("supNbr", supNbr);
			arbritraryDataMap.Add("unitNbr", unitNbr);
			arbritraryDataMap.Add("vin", vin);
			arbritraryDataMap.Add("plateNbr", plateNbr);	
			arbritraryDataMap.Add("pageNbr", pageNbr);
			arbritraryDataMap.Add("pageSize", pageSize);
			arbritraryDataMap.Add("totalNbr", totalNbr);
			
			try
			{
				
				// SQL Query String
				String queryString = "with TempEntries as (Select row_number() over (order by C.UNIT_NBR) row, " +
					" A.PLATE_RETURN_F, A.CAB_CARD_RETURN_F, A.DEL_REASON_IND, A.DELETE_DT, " +
					" A.MCS_COMMENT, B.VIN_ID, C.UNIT_NBR, C.PLATE_NBR, A.VEH_ID, A.SEQ_NBR ,C.USDOT_NBR , A.REFUND_IND, A.NON_USE_F," +
					" A.PLATE_RETURN_DT, A.BASE_JUR_CREDIT_WAIVE_F" +
					" from "+SCHEMA_TRANS+".MCS_IR_VEH_SUP A, "+SCHEMA_TRANS+".MCS_IR_VEH B, "+SCHEMA_TRANS+".MCS_IR_REG C " +
					" WHERE A.VEH_ID = B.VEH_ID " +
					" AND A.SEQ_NBR = B.SEQ_NBR " +
					" AND A.REG_ID = C.REG_ID " +
					" AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
					" AND A.FL_NBR = @FL_NBR_IN " +
					" AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN " +
					" AND A.FL_EXP_MM = @FL_EXP_MM_IN " +
					" AND A.SUP_NBR = @SUP_NBR_IN " ;
				 

				// srvcTypes must not be null, because Length is read with no check first. An empty
				// array adds no service-type condition, and nothing is added to count for this
				// clause.
				if (srvcTypes.Length != 0)
				{					
					queryString += _daoImpl.addQueryArray(" AND A.SRVC_TYPE_IND" , srvcTypes, true);   
				}
 				
				// An empty string skips the filter, so callers pass "" rather than null to leave
				// it out. The same three tests are repeated in the same order when the parameters
				// are filled, and the two sets have to change together.
				if (unitNbr != "")
				{
					queryString += " AND C.UNIT_NBR = @UNIT_NBR_IN ";	
					count++;
				}
				
				if (vin != "")
				{
					queryString += " AND B.VIN_ID = @VIN_ID_IN ";	
					count ++;
				}
				
				if (plateNbr != "")
				{
					queryString += " AND C.PLATE_NBR = @PLATE_NBR_IN ";	
					count ++;
				}
				// Closes the common table expression that "with TempEntries as (" opened, so any
				// new condition must be appended before this line.
				queryString +=")";

				// Page numbers start at 1: pageNbr 3 with pageSize 20 gives rows 41 through 60,
				// where rows are numbered in UNIT_NBR order by row_number.
				String queryEnties = "SELECT * FROM TempEntries WHERE row BETWEEN ( @PAGE_N0-1)* @PAGE_SIZE+1 AND @PAGE_N0* @PAGE_SIZE; ";
				String queryCount = " SELECT COUNT(1) FROM TempEntries";
				// The CTE text is written twice because a WITH definition covers only the
				// statement that follows it. The batch becomes a page select followed by a count
				// select, which yields two result sets read in that order. The count covers every
				// matching row, not just the page.
				queryString = queryString+queryEnties+queryString+queryCount;
				// Get database Connection
				connection= _daoImpl.getDatabaseConnection();  
				// Create the Command Object
				cmd = _daoImpl.CreateIDbCommand(connection, queryString);  
				// Create the Array of IDbParameter Object
				IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, count);
				// Reset to serve as the array index from here on, so each filled parameter takes
				// the next free slot.
				count = 0;
				// Populate the Parameter Array
				_daoImpl.PopulateIDbDataParameter(parameter[count++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameter[count++], "FL_NBR_IN", fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameter[count++], "FL_EXP_CCYY_IN", fltExpYear);
				_daoImpl.PopulateIDbDataParameter(parameter[count++], "FL_EXP_MM_IN", fltExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameter[count++], "SUP_NBR_IN", supNbr);
				if (unitNbr != "")
				{
					// Values are trimmed before binding, but the emptiness test uses the untrimmed
					// value, so a value made only of spaces still adds the condition and binds an
					// empty string.
					_daoImpl.PopulateIDbDataParameter(parameter[count++], "UNIT_NBR_IN", unitNbr.Trim());			
				}
				if (vin != "")
				{
					_daoImpl.PopulateIDbDataParameter(parameter[count++], "VIN_ID_IN", vin.Trim());
				}
				if (plateNbr != "")
				{
					_daoImpl.PopulateIDbDataParameter(parameter[count++], "PLATE_NBR_IN", plateNbr.Trim());
				}
				
				
				// The paging parameters always take the last two slots. Their names must match
				// @PAGE_N0 and @PAGE_SIZE in the query text exactly.
				_daoImpl.PopulateIDbDataParameter(parameter[count++], "PAGE_N0", pageNbr);
				_daoImpl.PopulateIDbDataParameter(parameter[count++], "PAGE_SIZE", pageSize);
				
				_daoImpl.AddRange(cmd, parameter);  

				// Execute the Query
				value= cmd.ExecuteReader(); 
				// Loop through and retrieve the data from the database
				while (value.Read())
				{
					// Construct the DeleteVehicleDto Object and Add to the collection
					collection.Add(rsToDeleteVehicleDto(value));
				}
				// Moves to the second result set, the COUNT over all matching rows. If that set
				// has no row, totalNbr keeps the value the caller passed in.
				value.NextResult();
				if(value.Read()) {
					totalNbr = Convert.ToInt32(value[0]);
				

				}

			}
			catch(Exception e)
			{
				// Log the Exception
				logger.fatal("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtoInThisSupplement()" +
					"-Data["+ SerializationUtil.GiveStringOfParas(arbritraryDataMap)+"]@"+e.Message,e);
				// Throw the Exception 
				throw new Exception("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtoInThisSupplement()@"+e.Message,e);
			}
			finally
			{ 			
				if (connection != null)
					connection.Close();
				if (cmd != null)
					cmd.Dispose();
				if (value !=null)
					value.Close ();
			}  
			logger.debug("Exiting FleetVehicleDaoSql.fetchDeleteVehicleDtoInThisSupplement()");
			return collection;
		}

		///<summary>
		/// This method retrieves vehicle registered in other accounts with renewal activity
		///</summary>
		///<param name="accountNo">accountNo</param>
		///<returns>FleetVehicleDto, or null when no vehicle is found</returns>
		public FleetVehicleDto vehicleRegisteredInAnotherAccount(int accountNo, String vinId,int vehicleEffectiveYear,int vehicleEffectiveMonth)
		{
			// Binds the account, the trimmed VIN and the vehicle effective year and month to the
			// VEHICLE_REGISTERED_IN_ANOTHER_ACCOUNT query and maps only the first row through
			// rsToDto. Any further rows are ignored, and when there is no row the result stays
			// null.
			logger.debug("Entering FleetVehicleDaoSql.vehicleRegisteredInAnotherAccount()");
			
			IDbConnection connection= null;
			IDbCommand cmd = null;
			IDataReader fleetVehicleDtoRs = null;

			FleetVehicleDto fleetVehicleDto = null;
	
			Dictionary<string, object> arbritraryDataMap = new Dictionary<string, object>();
			arbritraryDataMap.Add("accountNo", accountNo);
			arbritraryDataMap.Add("vinId", vinId);
			
			try
	{
				// Get database Connection
				connection= _daoImpl.getDatabaseConnection();  
				// Create the Command Object
				cmd = _daoImpl.CreateIDbCommand(connection, VEHICLE_REGISTERED_IN_ANOTHER_ACCOUNT);
				// Create the Array of IDbParameter Object
				IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 4);
				// Populate the Parameter Array
				_daoImpl.PopulateIDbDataParameter(parameter[0], "ACCOUNT_NBR_IN", accountNo);
				// vinId must not be null: Trim would throw inside the try, and the catch would log
				// the failure and rethrow it wrapped.
				_daoImpl.PopulateIDbDataParameter(parameter[1], "VIN_ID", vinId.Trim());
				_daoImpl.PopulateIDbDataParameter(parameter[2], "VEH_EFF_CCYY_IN", vehicleEffectiveYear);
				_daoImpl.PopulateIDbDataParameter(parameter[3], "VEH_EFF_MM_IN", vehicleEffectiveMonth);
				// Add Array of parameter Object to the Command Object
				_daoImpl.AddRange(cmd, parameter);  

				// Execute the Query
				fleetVehicleDtoRs= cmd.ExecuteReader(); 
				// Loop through and retrieve the data from the database
				if(fleetVehicleDtoRs.Read())
				{
					// Read is called once, so only the first row of the result is used.
					fleetVehicleDto = rsToDto(fleetVehicleDtoRs); 
				} 
					
			}
			catch(Exception e)
			{
				// Log the Exception
				logger.fatal("Exception in FleetVehicleDaoSql.vehicleRegisteredInAnotherAccount() - Data["+ SerializationUtil.GiveStringOfParas(arbritraryDataMap)+"]@"+e.Message);
				// Throw the Exception 
				throw new Exception("Exception in FleetVehicleDaoSql.vehicleRegisteredInAnotherAccount()@"+e.Message,e);
			}
			finally
			{    
				if (connection != null)
					connection.Close();
				if (cmd != null)
					cmd.Dispose();
				if (fleetVehicleDtoRs !=null)
					fleetVehicleDtoRs.Close ();
			}  
			logger.debug("exiting FleetVehicleDaoSql.vehicleRegisteredInAnotherAccount()");
			return fleetVehicleDto;
		}

		///<summary>
		/// This method retrieves vehicle registered in current account with renewal activity
		///</summary>
		///<param name="accountNo">accountNo</param>
		///<returns>FleetVehicleDto, or null when no vehicle is found</returns>
		public FleetVehicleDto vehicleRegisteredInSameAccount(int accountNo, String vinId)
		{
			// Same pattern with two parameters, the account and the trimmed VIN, against
			// VEHICLE_REGISTERED_IN_SAME_ACCOUNT_BY_VIN. Only the first row is mapped, and the
			// result is null when the query returns nothing.
			logger.debug("Entering FleetVehicleDaoSql.vehicleRegisteredInSameAccount()");
			
			IDbConnection connection= null;
			IDbCommand cmd = null;
			IDataReader fleetVehicleDtoRs = null;

			FleetVehicleDto fleetVehicleDto = null;
	
			Dictionary<string, object> arbritraryDataMap = new Dictionary<string, object>();
			arbritraryDataMap.Add("accountNo", accountNo);
			arbritraryDataMap.Add("vinId", vinId);
			
			try
			{
				// Get database Connection
				connection= _daoImpl.getDatabaseConnection();  
				// Create the Command Object
				cmd = _daoImpl.CreateIDbCommand(connection, VEHICLE_REGISTERED_IN_SAME_ACCOUNT_BY_VIN);
				// Create the Array of IDbParameter Object
				IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 2);
				// Populate the Parameter Array
				_daoImpl.PopulateIDbDataParameter(parameter[0], "ACCOUNT_NBR_IN", accountNo);
				// As in the other lookups, a null vinId fails at Trim and surfaces as the wrapped
				// exception from the catch block.
				_daoImpl.PopulateIDbDataParameter(parameter[1], "VIN_ID", vinId.Trim());
				// Add Array of parameter Object to the Command Object
				_daoImpl.AddRange(cmd, parameter);  

				// Execute the Query
				fleetVehicleDtoRs= cmd.ExecuteReader(); 
				// Loop through and retrieve the data from the database
				if(fleetVehicleDtoRs.Read())
				{
					fleetVehicleDto = rsToDto(fleetVehicleDtoRs); 
				} 
					
			}
			catch(Exception e)
			{
				// Log the Exception
				logger.fatal("Exception in FleetVehicleDaoSql.vehicleRegisteredInSameAccount() - Data["+ SerializationUtil.GiveStringOfParas(arbritraryDataMap)+"]@"+e.Message);
				// Throw the Exception 
				throw new Exception("Exception in FleetVehicleDaoSql.vehicleRegisteredInSameAccount()@"+e.Message,e);
			}
			finally
			{    
				if (connection != null)
					connection.Close();
				if (cmd != null)
					cmd.Dispose();
				if (fleetVehicleDtoRs !=null)
					fleetVehicleDtoRs.Close ();
			}  
			logger.debug("exiting FleetVehicleDaoSql.vehicleRegisteredInSameAccount()");
			return fleetVehicleDto;
		}

		///<summary>
		/// This method retrieves vehicle registered in IRP with renewal activity
		///</summary>
		///<param name="vehId">vehId</param>
		///<param name="fltExpYear">fltExpYear</param>
		///<returns>single instance of FleetVehicleDto, or null when no vehicle is found</returns>
		public FleetVehicleDto vehicleRegisteredInIrp(int vehId, int fltExpYear )
		{
			// Looks up by vehicle id and fleet expiry year alone, with no account, using the
			// VEHICLE_REGISTERED_IN_SAME_ACCOUNT query. Only the first row is mapped, and the
			// result is null when there is none.
			logger.debug("Entering FleetVehicleDaoSql.vehicleRegisteredInIrp()");
			
			IDbConnection connection= null;
			IDbCommand cmd = null;
			IDataReader fleetVehicleDtoRs = null;

			FleetVehicleDto fleetVehicleDto = null;
	
			Dictionary<string, object> arbritraryDataMap = new Dictionary<string, object>();						
			arbritraryDataMap.Add("vehId",vehId);
			arbritraryDataMap.Add("fltExpYear",fltExpYear);
			
			try
			{
				// Get database Connection
				connection= _daoImpl.getDatabaseConnection();  
				// Create the Command Object
				cmd = _daoImpl.CreateIDbCommand(connection, VEHICLE_REGISTERED_IN_SAME_ACCOUNT);
				// Create the Array of IDbParameter Object
				IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 2);
				// Populate the Parameter Array
				_daoImpl.PopulateIDbDataParameter(parameter[0], "VEH_ID_IN", vehId);
				// Two slots for two parameters; the array size and the number of filled slots must
				// match.
				_daoImpl.PopulateIDbDataParameter(parameter[1], "FL_EXP_CCYY_IN", fltExpYear);

				// Add Array of parameter Object to the Command Object
				_daoImpl.AddRange(cmd, parameter);  

				// Execute the Query
				fleetVehicleDtoRs= cmd.ExecuteReader();        
				// Loop through and retrieve the data from the database
				if(fleetVehicleDtoRs.Read())
				{
					fleetVehicleDto = rsToDto(fleetVehicleDtoRs); 
				} 
					
			}
			catch(Exception e)
			{
				logger.fatal("Exception in FleetVehicleDaoSql.vehicleRegisteredInIrp() - Data["+ SerializationUtil.GiveStringOfParas(arbritraryDataMap)+"]@"+e.Message);
				// Throw the Exception 
				throw new Exception("Exception in FleetVehicleDaoSql.vehicleRegisteredInIrp()@"+e.Message,e);
			}
			finally
			{    
				if (connection != null)
					connection.Close();
				if (cmd != null)
					cmd.Dispose();
				if (fleetVehicleDtoRs !=null)
					fleetVehicleDtoRs.Close ();
			}  
			logger.debug("exiting FleetVehicleDaoSql.vehicleRegisteredInIrp()");
			return fleetVehicleDto;
		}

		///<summary>
		/// This method retrieves vehicle registered in IRP with renewal activity
		///</summary>
		///<param name="vehId">vehId</param>
		///<param name="fltExpYear">fltExpYear</param>
		///<returns>single instance of FleetVehicleDto, or null when no vehicle is found</returns>
		public FleetVehicleDto vehicleRegisteredInIrp(int accountNo,int vehId, int fltExpYear)
		{
			// This overload also takes an account number and runs
			// VEHICLE_REGISTERED_IN_SAME_ACCOUNT_rep with three parameters. Only the first row is
			// mapped, and the result is null when there is none.
			logger.debug("Entering FleetVehicleDaoSql.vehicleRegisteredInIrp()");
			
			IDbConnection connection= null;
			IDbCommand cmd = null;
			IDataReader fleetVehicleDtoRs = null;

			FleetVehicleDto fleetVehicleDto = null;
	
			Dictionary<string, object> arbritraryDataMap = new Dictionary<string, object>();						
			arbritraryDataMap.Add("vehId",vehId);
			arbritraryDataMap.Add("fltExpYear",fltExpYear);
			
			try
			{
				// Get database Connection
				connection= _daoImpl.getDatabaseConnection();  
				// Create the Command Object
				cmd = _daoImpl.CreateIDbCommand(connection, VEHICLE_REGISTERED_IN_SAME_ACCOUNT_rep);
				// Create the Array of IDbParameter Object
				IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 3);
				// Populate the Parameter Array
				_daoImpl.PopulateIDbDataParameter(parameter[0], "VEH_ID_IN", vehId);
				_daoImpl.PopulateIDbDataParameter(parameter[1], "FL_EXP_CCYY_IN", fltExpYear);
				// The account is bound under the name ACCOUNT_NBR, not the ACCOUNT_NBR_IN used by
				// the other lookups, so the query text has to refer to it by that name.
				_daoImpl.PopulateIDbDataParameter(parameter[2], "ACCOUNT_NBR", accountNo);
				// Add Array of parameter Object to the Command Object
				_daoImpl.AddRange(cmd, parameter);  

				// Execute the Query
				fleetVehicleDtoRs= cmd.ExecuteReader();        
				// Loop through and retrieve the data from the database
				if(fleetVehicleDtoRs.Read())
				{
					fleetVehicleDto = rsToDto(fleetVehicleDtoRs); 
				} 
					
			}
			catch(Exception e)
			{
				logger.fatal("Exception in FleetVehicleDaoSql.vehicleRegisteredInIrp() - Data["+ SerializationUtil.GiveStringOfParas(arbritraryDataMap)+"]@"+e.Message);
				// Throw the Exception 
				throw new Exception("Exception in FleetVehicleDaoSql.vehicleRegisteredInIrp()@"+e.Message,e);
			}
			finally
			{    
				if (connection != null)
					connection.Close();
				if (cmd != null)
					cmd.Dispose();
				if (fleetVehicleDtoRs !=null)
					fleetVehicleDtoRs.Close ();
			}  
			logger.debug("exiting FleetVehicleDaoSql.vehicleRegisteredInIrp()");
			return fleetVehicleDto;
		}

		/// <summary>
		/// Builds a VehicleSelectionDto from the reader's current row by column name. The row must
		/// carry all eleven columns read here, from ACCOUNT_NBR through REG_ID and VEH_STATUS_IND.
		/// </summary>
		private VehicleSelectionDto rsToVehicleSelectionDto(IDataReader rs)
		{
			logger.debug("Entering FleetVehicleDaoSql.rsToVehicleSelectionDto()");
			
			VehicleSelectionDto dto = new VehicleSelectionDto();

			dto.AccountNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");        
			dto.FleetNo = _daoImpl.getShortValue(rs,"FL_NBR"); 
			dto.FltExpYear = _daoImpl.getShortValue(rs,"FL_EXP_CCYY"); 
			dto.FltExpMonth = _daoImpl.getShortValue(rs,"FL_EXP_MM"); 
			dto.VehicleId = _daoImpl.getIntValue(rs,"VEH_ID");
			dto.SeqNo = _daoImpl.getIntValue(rs,"SEQ_NBR"); 
			dto.Vin = _daoImpl.getStringValue(rs,"VIN_ID");
			dto.UnitNo = _daoImpl.getStringValue(rs,"UNIT_NBR"); 
			dto.PlateNo = _daoImpl.getStringValue(rs,"PLATE_NBR");
			dto.RegId = _daoImpl.getIntValue(rs,"REG_ID");
			dto.VehStsInd = _daoImpl.getStringValue(rs,"VEH_STATUS_IND");

			logger.debug("exiting FleetVehicleDaoSql.rsToVehicleSelectionDto()");
			return dto;
		}

		/// <summary>
		/// Maps one row of the paged deleted-vehicle query. Every column read here appears in the
		/// TempEntries select list, so a new field needs its column added there as well. The row
		/// column produced by row_number is not read.
		/// </summary>
		private DeleteVehicleDto rsToDeleteVehicleDto(IDataReader rs)
		{
			logger.debug("Entering FleetVehicleDaoSql.rsToDeleteVehicleDto()");
			
			DeleteVehicleDto dto = new DeleteVehicleDto();
			dto.PlateReturnF = _daoImpl.getStringValue(rs,"PLATE_RETURN_F"); 
			dto.CabcardReturnF = _daoImpl.getStringValue(rs,"CAB_CARD_RETURN_F"); 
			dto.DelReason = _daoImpl.getStringValue(rs,"DEL_REASON_IND"); 
			dto.DelDate = _daoImpl.getDateTimeValue(rs,"DELETE_DT"); 
			// Only the comment is trimmed; the other string columns are stored exactly as they
			// come back.
			dto.Comment = _daoImpl.getStringValue(rs,"MCS_COMMENT").Trim(); 
			dto.Vin = _daoImpl.getStringValue(rs,"VIN_ID");
			dto.UnitNo = _daoImpl.getStringValue(rs,"UNIT_NBR");
			dto.PlateNbr = _daoImpl.getStringValue(rs,"PLATE_NBR");
			dto.VehId = _daoImpl.getIntValue(rs,"VEH_ID");
			dto.SeqNbr = _daoImpl.getIntValue(rs,"SEQ_NBR");
			// USDOT_NBR is read as an integer, unlike the plate and unit numbers, which are read
			// as strings.
			dto.USDotNo = _daoImpl.getIntValue(rs,"USDOT_NBR");		
			dto.Refund = _daoImpl.getStringValue(rs,"REFUND_IND");
			dto.UnUsed = _daoImpl.getStringValue(rs, "NON_USE_F");
			dto.PlateReturnDate = _daoImpl.getDateTimeValue(rs, "PLATE_RETURN_DT");
			dto.PellavelFlag = _daoImpl.getStringValue(rs, "BASE_JUR_CREDIT_WAIVE_F");
			logger.debug("exiting FleetVehicleDaoSql.rsToDeleteVehicleDto()");
			return dto;
		}


		///<summary >
		/// Gives the result count of temporary authorization vehicles for inquiry
		///</summary >
		public int commonSearchTACountForInquiry(int accountNo, short fleetNo,
			short fleetExpYear, String vinId, String plateNbr, String unitNo, short suppno)
		{
			// Counts vehicle-supplement rows under temporary authorization. A numeric filter is
			// skipped when it is -1, and a string filter is skipped when it is null or empty.
			logger.debug("Entering FleetVehicleDaoSql.commonSearchTACountForInquiry()");

			IDbConnection connection= null;
			IDbCommand querySelect = null;
			IDataReader value = null;
			// count sizes the parameter array, arrayCounter indexes it while it is filled, and
			// totalCount is the result, which stays 0 if no row is read.
			int count = 0;
			int totalCount=0;
			int arrayCounter=0;

			Dictionary<string, object> arbritraryDataMap = new Dictionary<string, object>();						
			arbritraryDataMap.Add("accountNo",accountNo);
			arbritraryDataMap.Add("fleetNo",fleetNo);
			arbritraryDataMap.Add("fleetExpYear",fleetExpYear);
			arbritraryDataMap.Add("vinId",vinId);
			arbritraryDataMap.Add("plateNbr",plateNbr);
			arbritraryDataMap.Add("unitNo",unitNo);
			arbritraryDataMap.Add("suppno",suppno);

			try
			{
				// Primary query statement
				String queryString = "";
				String queryTotalPrefix = "SELECT COUNT (*) AS RecordCount " ;
				// The fixed part joins vehicle-supplement, vehicle, registration and supplement
				// rows. It keeps rows where either the vehicle-supplement or the supplement row
				// has a temporary-authorization flag of 'Y' and TMP_AUTH_NBR is neither null nor
				// empty, and it excludes three service types. The optional filters are appended
				// after the last of these conditions.
				String queryFrom = " FROM "+SCHEMA_TRANS+".MCS_IR_VEH_SUP A, "+SCHEMA_TRANS+".MCS_IR_VEH B, "+SCHEMA_TRANS+".MCS_IR_REG C, "+SCHEMA_TRANS+".MCS_IR_SUP D" +
					" WHERE A.VEH_ID = B.VEH_ID " +
					" AND A.SEQ_NBR=B.SEQ_NBR " +
					" AND A.REG_ID = C.REG_ID " +
					" AND A.ACCOUNT_NBR = D.ACCOUNT_NBR " +
					" AND A.FL_NBR = D.FL_NBR " +
					" AND A.FL_EXP_CCYY = D.FL_EXP_CCYY " +
					" AND A.SUP_NBR = D.SUP_NBR " +
					" AND (A.TMP_AUTH_F = 'Y' OR D.TMP_AUTH_F = 'Y')"+
					" AND (C.TMP_AUTH_NBR IS NOT NULL AND C.TMP_AUTH_NBR != '')"+
					" AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')";

		
							
				// Holds only the optional clauses, each joined on by concateSqlQuery, and starts
				// from a single space.
				queryString =" "  ;
				// Prepare sql query depending on Parameters
				if (accountNo != -1)
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");                
					count ++;
				}
				if (fleetNo != -1)
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " A.FL_NBR = @FL_NBR_IN ");                
					count ++;
				}
				if (fleetExpYear != -1)
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");                
					count ++;
				}
				if (suppno != -1)
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " A.SUP_NBR = @SUP_NBR_IN ");                
					count ++;
				}
				if (unitNo !=null && !unitNo.Equals(""))
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " C.UNIT_NBR = @UNIT_NBR_IN ");                
					count ++;
				}
				if (plateNbr !=null && !plateNbr.Equals(""))
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " C.PLATE_NBR = @PLATE_NBR_IN ");                
					count ++;
				}
				if (vinId !=null && !vinId.Equals(""))
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " B.VIN_ID = @VIN_ID_IN ");                
					count ++;
				}
				// For example, with only accountNo and suppno given, count is 2 and the text gains
				// the ACCOUNT_NBR and SUP_NBR conditions after the fixed ones.
				queryString = queryTotalPrefix+queryFrom+queryString;

				// Get database Connection
				connection= _daoImpl.getDatabaseConnection();  
				// Create the IDbCommand object
				querySelect = _daoImpl.CreateIDbCommand(connection,queryString);
				// Create array of IDbDataParameter object
				IDbDataParameter[] parameter =
					_daoImpl.CreateIDbDataParameter(querySelect, count);
				//Populate the IDbDataParameter object
				if (accountNo != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "ACCOUNT_NBR_IN", accountNo);                
				}
				if (fleetNo != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "FL_NBR_IN", fleetNo);                
				}
				if (fleetExpYear != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "FL_EXP_CCYY_IN", fleetExpYear);                
				}								
				if (vinId !=null && !vinId.Equals(""))
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "VIN_ID_IN", vinId.Trim());                
				}
				if (plateNbr !=null && !plateNbr.Equals(""))
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "PLATE_NBR_IN", plateNbr.Trim());                
				}
				if (unitNo !=null && !unitNo.Equals(""))
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "UNIT_NBR_IN", unitNo.Trim());                
				}
				if (suppno != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "SUP_NBR_IN", suppno);                
				}
				// Add array of IDbDataParameter object to the command object
				_daoImpl.AddRange(querySelect, parameter);
				// Execute the command to get the result
				value = querySelect.ExecuteReader();

				// A COUNT(*) query returns a single row. The loop keeps the last value it reads
				// and maps a DBNull value to 0.
				while(value.Read())
				{
					// Read the record count
					totalCount = (value["RecordCount"] == System.DBNull.Value) ? 0 :Convert.ToInt32(value["RecordCount"]);
				}
			}
			catch(Exception e)
			{
				// Log the Exception
				logger.fatal("Exception occured in FleetVehicleDaoSql.commonSearchTACountForInquiry()"+
					"-Data["+ SerializationUtil.GiveStringOfParas(arbritraryDataMap)+"] @ "+ e.Message, e);
				// throw the Exception
				throw new Exception(
					"Exception @ FleetVehicleDaoSql.commonSearchTACountForInquiry() @ " + e.Message, e);
			}
			finally
			{
				if (connection != null)
				{
					connection.Close () ;
				}
				if (value != null)
				{
					value.Close () ;
				}						
				if (querySelect != null)
				{
					querySelect.Dispose () ;
				}
			}    

			logger.debug("Exiting FleetVehicleDaoSql.commonSearchTACountForInquiry()");

			return totalCount;

		}



		
		///<summary >
		/// Gives the result count of fleet vehicles for inquiry
		///</summary >
		public int commonSearchVehicleCountForInquiry(int accountNo, short fleetNo,
			short fleetExpYear, String vinId, String plateNbr, String titleNbr, String unitNo, String vehStatus)
		{
			// Counts fleet vehicles for an inquiry using the same sentinels: -1 skips a numeric
			// filter, and null or empty skips a string filter. vehStatus is bound without
			// trimming, unlike the other strings.
			logger.debug("Entering FleetVehicleDaoSql.commonSearchVehicleCountForInquiry()");

			IDbConnection connection= null;
			IDbCommand querySelect = null;
			IDataReader value = null;
			int count = 0;
			int totalCount=0;
			int arrayCounter=0;

			Dictionary<string, object> arbritraryDataMap = new Dictionary<string, object>();						
			arbritraryDataMap.Add("accountNo",accountNo);
			arbritraryDataMap.Add("fleetNo",fleetNo);
			arbritraryDataMap.Add("fleetExpYear",fleetExpYear);
			arbritraryDataMap.Add("vinId",vinId);
			arbritraryDataMap.Add("plateNbr",plateNbr);
			arbritraryDataMap.Add("titleNbr",titleNbr);
			arbritraryDataMap.Add("unitNo",unitNo);
			arbritraryDataMap.Add("vehStatus",vehStatus);

			try
			{
				// Primary query statement
				String queryString = "";
				// Holds only the table list and the conditions, with no SELECT. It joins fleet
				// vehicle B to registration A on account, fleet number, expiry year and month,
				// vehicle id and registration id, and joins vehicle C on vehicle id and sequence
				// number.
				String queryFrom = SCHEMA_TRANS+".MCS_IR_FL_VEH B, "+SCHEMA_TRANS+".MCS_IR_REG A ,"+SCHEMA_TRANS+".MCS_IR_VEH C" +
					" WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR " +
					"    AND A.FL_NBR = B.FL_NBR " +
					"    AND A.FL_EXP_CCYY = B.FL_EXP_CCYY " +
					"    AND A.FL_EXP_MM = B.FL_EXP_MM " +
					"    AND A.VEH_ID = B.VEH_ID  and b.reg_id=a.reg_id  and  B.VEH_ID=C.VEH_ID and B.SEQ_NBR=C.SEQ_NBR";
				queryString =" "  ;
				// Prepare sql query depending on Parameters
				if (accountNo != -1)
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " B.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");                
					count ++;
				}
				if (fleetNo != -1)
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " B.FL_NBR = @FL_NBR_IN ");                
					count ++;
				}
				if (fleetExpYear != -1)
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " B.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");                
					count ++;
				}
				if (vinId !=null && !vinId.Equals(""))
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " C.VIN_ID = @VIN_ID_IN  ");                
					count ++;
				}
				if (plateNbr !=null && !plateNbr.Equals(""))
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " A.PLATE_NBR = @PLATE_NBR_IN ");                
					count ++;
				}
				if (titleNbr !=null && !titleNbr.Equals(""))
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " A.TITLE_NBR = @TITLE_NBR_IN ");                
					count ++;
				}
				if (unitNo !=null && !unitNo.Equals(""))
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " A.UNIT_NBR = @UNIT_NBR_IN ");                
					count ++;
				}
				if (vehStatus !=null && !vehStatus.Equals(""))
				{
					queryString =
						ConcateSqlQueryUtil.concateSqlQuery(queryString, " B.VEH_STATUS_IND = @VEH_STATUS_IND_IN ");                
					count ++;
				}
				// The optional clauses are appended straight after the fixed join conditions to
				// form the complete text that is passed on below.
				queryFrom = queryFrom+ queryString;
				// Get database Connection
				connection= _daoImpl.getDatabaseConnection();  
				// Create the IDbCommand object
				querySelect = _daoImpl.CreateIDbCommand(connection,queryFrom);
				// Create array of IDbDataParameter object
				IDbDataParameter[] parameter =
					_daoImpl.CreateIDbDataParameter(querySelect, count);
				//Populate the IDbDataParameter object
				if (accountNo != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "ACCOUNT_NBR_IN", accountNo);                
				}
				if (fleetNo != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "FL_NBR_IN", fleetNo);                
				}
				if (fleetExpYear != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "FL_EXP_CCYY_IN", fleetExpYear);                
				}
				
				// Title is filled before plate here, the reverse of the clause order. count still
				// equals the number of filled slots, because every test is repeated with the same
				// condition.
				if (vinId !=null && !vinId.Equals(""))
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "VIN_ID_IN", vinId.Trim());                
				}
				if (titleNbr !=null && !titleNbr.Equals(""))
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "TITLE_NBR_IN", titleNbr.Trim());                
				}
				if (plateNbr !=null && !plateNbr.Equals(""))
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "PLATE_NBR_IN", plateNbr.Trim());                
				}
				if (unitNo !=null && !unitNo.Equals(""))
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "UNIT_NBR_IN", unitNo.Trim());                
				}
				if (vehStatus !=null && !vehStatus.Equals(""))
				{
					_daoImpl.PopulateIDbDataParameter(parameter[arrayCounter++], "VEH_STATUS_IND_IN", vehStatus);                
				}
				// The total comes from givePagedCount, which is given the open connection, the
				// filled parameter array and the table-and-condition text.
				totalCount = _daoImpl.givePagedCount(connection,parameter,queryFrom);

			}
			catch(Exception e)
			{
				// Log the Exception
				logger.fatal("Exception occured in FleetVehicleDaoSql.commonSearchVehicleCountForInquiry()"+
					"-Data["+ SerializationUtil.GiveStringOfParas(arbritraryDataMap)+"] @ "+ e.Message, e);
				// throw the Exception
				throw new Exception(
					"Exception @ FleetVehicleDaoSql.commonSearchVehicleCountForInquiry() @ " + e.Message, e);
			}
			finally
			{
				if (connection != null)
				{
					connection.Close () ;
				}
				if (value != null)
				{
					value.Close () ;
				}						
				if (querySelect != null)
				{
					querySelect.Dispose () ;
				}
			}    

			logger.debug("Exiting FleetVehicleDaoSql.commonSearchVehicleCountForInquiry()");
			return totalCount;
		}




	}
}
