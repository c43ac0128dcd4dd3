/*
 * Reads and deletes vehicle supplement records for one account and fleet, identified by account
 * number, fleet number and the year and month of the fleet's expiration, plus a supplement number,
 * vehicle id or unit number where a method needs one. Every method follows the same sequence: get
 * a connection and a command from _daoImpl for a SQL constant, create a parameter array of fixed
 * size, fill it by name with a running index, attach it, then execute. Row-returning methods turn
 * rows into VehicleSupplementDto objects through rsToDto, while the count and index methods read a
 * single named column. Failures are logged with the call's arguments and rethrown wrapped, and the
 * finally block releases the connection and command on every path.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.Collections;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.DataLayer;
namespace IRPDataLayer.Standard.Dao
{
	public partial class  VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
	{
		/// <summary>
/// Retrieves all the vehicleSupplement for a given account,fleet and supplementNo
/// </summary>
		/// <param name="accountNbr"> - account number from mobrestrict</param>
		/// <param name="fleetNo">    - fleet number from mobrestrict</param>
		/// <param name="fleetExpYear">    - year portion of fleet's expiration date - VEH_FLEET_MIN_PRM</param>
		/// <param name="fleetExpMonth">    - month portion of fleet's expiration date - VEH_FLEET_MIN_PRM</param>
		/// <param name="vehicleId">      - vehicle Id</param>
		/// <returns> VehicleSupplement object</returns>
		public VehicleSupplementDto getVehicleSupplementDetailsFtf(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId)
		{
			logger.debug("Entering VehicleSupplementDaoSql.getVehicleSupplementDetailsFtf()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			// Stays null unless the query returns at least one row, so callers must handle a null
			// result.
			VehicleSupplementDto vehicleSupplementDto = null;
			// Every method here fills a logDetails dictionary with its arguments before the try,
			// so the values are available to the catch block's fatal log even when the failure
			// happens while opening the connection.
			Dictionary<string, object> logDetails = new Dictionary<string, object>();
			logDetails.Add("accountNbr", accountNbr);
			logDetails.Add("fleetNo", fleetNo);
			logDetails.Add("fleetExpYear", fleetExpYear);
			logDetails.Add("fleetExpMonth", fleetExpMonth);
			logDetails.Add("vehicleId", vehicleId);
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				// The command text used here expects ten named parameters: the account, fleet and
				// expiration values appear twice, with _1 and _2 suffixes, and the vehicle id once
				// under each suffix.
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_DETAILS_FTF);
				// The array size must equal the number of PopulateIDbDataParameter calls below;
				// index is incremented after each call, so with size 10 the last call writes
				// parameters[9], and adding an eleventh call without raising the size would throw
				// IndexOutOfRangeException.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 10);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN_1", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN_1", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN_1", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN_1", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN_2", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN_2", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN_2", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN_2", fleetExpMonth);
				// VEH_ID_IN_2 is bound before VEH_ID_IN_1; names tie values to placeholders, but
				// if the provider binds by position, this order has to match the placeholder order
				// in the command text.
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_ID_IN_2", vehicleId);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_ID_IN_1", vehicleId);
				// Parameters only reach the command once AddRange attaches them, so this call must
				// come after all the Populate calls and before the command is executed.
				_daoImpl.AddRange(cmd, parameters);
				reader = cmd.ExecuteReader();
				// Only the first row is mapped; any further rows the query returns are ignored.
				if (reader.Read())
				{
					vehicleSupplementDto = rsToDto(reader);
				}
			}
			catch (Exception exp)
			{
				// The log entry carries the serialized arguments so the failing lookup can be
				// reproduced from the log alone.
				logger.fatal("Exception in  VehicleSupplementDaoSql.getVehicleSupplementDetailsFtf() -Data[" + SerializationUtil.GiveStringOfParas(logDetails) + "] Exception @ " + (exp != null ? exp.ToString() : null));
				// The original exception is kept as the inner exception, so its type and stack
				// trace survive even though callers only see a plain Exception.
				throw new Exception("Exception @ VehicleSupplementDaoSql.getVehicleSupplementDetailsFtf() @ " + exp.Message, exp);
			}
			finally
			{
				// The finally block runs on success and after the rethrow alike, so the connection
				// is closed and the command disposed whatever happened; each step is guarded
				// because any of these variables may still be null if an earlier step threw.
				if (conn != null)
				{
					conn.Close();
				}
				if(reader != null)
				{
					reader.Close();
				}
				if(cmd != null)
				{
					cmd.Dispose();
				}
			}
			logger.debug("Exiting VehicleSupplementDaoSql.getVehicleSupplementDetailsFtf()");
			return vehicleSupplementDto;
		}
		/// <summary>
/// To remove suppliment vehicle 
/// </summary>
		/// <param name="accountNo"> - account number from mobrestrict</param>
		/// <param name="fleetNo">    - fleet number from mobrestrict</param>
		/// <param name="fleetExpYear">    - year portion of fleet's expiration date - VEH_FLEET_MIN_PRM</param>
		/// <param name="fleetExpMonth">    - month portion of fleet's expiration date - VEH_FLEET_MIN_PRM</param>
		/// <param name="suppNo">  - supplement numer</param>
		/// <param name="vehicleId">  - unique ID to identify a vehicle</param>
		public void removeVehicleSuppDetail(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId)
		{
			logger.debug("Entering VehicleInterestDaoDb2sp.removeVehicleSuppDetail()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			Dictionary<string, object> logDetails = new Dictionary<string, object>();
			logDetails.Add("accountNo", accountNo);
			logDetails.Add("fleetNo", fleetNo);
			logDetails.Add("fleetExpYear", fleetExpYear);
			logDetails.Add("fleetExpMonth", fleetExpMonth);
			logDetails.Add("suppNo", suppNo);
			logDetails.Add("vehicleId", vehicleId);
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_DEL_SUPP_DETAILS);
				// Six parameters identify one supplement vehicle: the four account-and-fleet
				// values, the supplement number and the vehicle id.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR_IN", suppNo);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_ID_IN", vehicleId);
				_daoImpl.AddRange(cmd, parameters);
				// The affected-row count returned by ExecuteNonQuery is ignored, so removing a
				// vehicle that matches no row completes without any error.
				cmd.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.removeVehicleSuppDetail() -Data[" + SerializationUtil.GiveStringOfParas(logDetails) + "] Exception @ " + (exp != null ? exp.ToString() : null));
				// A database failure reaches the caller as a wrapped Exception; this method opens
				// no transaction and retries nothing.
				throw new Exception("Exception @ VehicleSupplementDaoSql.removeVehicleSuppDetail() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
				}
				if(reader != null)
				{
					reader.Close();
				}
				if(cmd != null)
				{
					cmd.Dispose();
				}
			}
			logger.debug("exiting VehicleSupplementDaoSql.removeVehicleSuppDetail()");
		}
		/// <summary>
/// Called to obtain the Unit and Supplement Details
/// </summary>
		/// <param name="accountNbr"> - account number from mobrestrict</param>
		/// <param name="fleetNumber">    - fleet number from mobrestrict</param>
		/// <param name="fleetExpYear">    - year portion of fleet's expiration date - VEH_FLEET_MIN_PRM</param>
		/// <param name="fleetExpMonth">    - month portion of fleet's expiration date - VEH_FLEET_MIN_PRM</param>
		/// <param name="suppNo">  - supplement number</param>
		/// <param name="unitNo">       - Unit Number</param>
		/// <returns> int</returns>
		public int fetchVehicleDetailsIndexForInquiryTree(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string unitNo)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleDetailsIndexForInquiryTree()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			int count = 0;
			// The command text is the shared inquiry-tree prefix
			// SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE1 joined with SQL_GET_SUPP_FOR_TREE4;
			// fetchVehicleDetailsForInquiryTree uses the same prefix with SQL_GET_SUPP_FOR_TREE3,
			// so a change to the prefix affects both methods.
			string cmdText = SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE1 + SQL_GET_SUPP_FOR_TREE4;
			Dictionary<string, object> logDetails = new Dictionary<string, object>();
			logDetails.Add("accountNbr", accountNbr);
			logDetails.Add("fleetNumber", fleetNumber);
			logDetails.Add("fleetExpYear", fleetExpYear);
			logDetails.Add("fleetExpMonth", fleetExpMonth);
			logDetails.Add("suppNo", suppNo);
			logDetails.Add("unitNo", unitNo);
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, cmdText);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR_IN", suppNo);
				// unitNo is a string and is passed through as is; the method does not check it for
				// null or empty before binding.
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "UNIT_NBR", unitNo);
				_daoImpl.AddRange(cmd, parameters);
				reader = cmd.ExecuteReader();
				// Every row overwrites count, so the value from the last row returned wins: rows
				// whose row1 values are 3 and then 7 give 7. With no rows the method returns 0,
				// which the caller cannot tell apart from a real value of 0.
				while (reader.Read())
				{
					// Convert.ToInt32 throws if row1 holds DBNull, and that failure is logged and
					// rethrown by the catch block below like any database error.
					count = Convert.ToInt32(reader["row1"]);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleDetailsIndexForInquiryTree() -Data[" + SerializationUtil.GiveStringOfParas(logDetails) + "] Exception @ " + (exp != null ? exp.ToString() : null));
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleDetailsIndexForInquiryTree() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
				}
				if(reader != null)
				{
					reader.Close();
				}
				if(cmd != null)
				{
					cmd.Dispose();
				}
			}
			logger.debug("Exiting VehicleSupplementDao.fetchVehicleDetailsIndexForInquiryTree()");
			return count;
		}
		/// <summary>
/// Called to get the unit and supplement details
/// </summary>
		/// <param name="accountNbr"> - account number from mobrestrict</param>
		/// <param name="fleetNumber">    - fleet number from mobrestrict</param>
		/// <param name="fleetExpYear">    - year portion of fleet's expiration date - VEH_FLEET_MIN_PRM</param>
		/// <param name="fleetExpMonth">    - month portion of fleet's expiration date - VEH_FLEET_MIN_PRM</param>
		/// <param name="suppNo">  - Supplement No</param>
		/// <returns> int</returns>
		public int fetchVehicleDetailsCountForInquiryTree(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleDetailsCountForInquiryTree()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			int count = 0;
			Dictionary<string, object> logDetails = new Dictionary<string, object>();
			logDetails.Add("accountNbr", accountNbr);
			logDetails.Add("fleetNumber", fleetNumber);
			logDetails.Add("fleetExpYear", fleetExpYear);
			logDetails.Add("fleetExpMonth", fleetExpMonth);
			logDetails.Add("suppNo", suppNo);
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				// Unlike the index and page methods, this one runs
				// SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE2 on its own with no suffix, and it binds
				// no unit number or paging values.
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE2);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR_IN", suppNo);
				_daoImpl.AddRange(cmd, parameters);
				reader = cmd.ExecuteReader();
				// Same last-row-wins loop as the index method: the result is TOTALRECORDS from the
				// final row, or 0 when no row comes back.
				while (reader.Read())
				{
					count = Convert.ToInt32(reader["TOTALRECORDS"]);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleDetailsCountForInquiryTree() -Data[" + SerializationUtil.GiveStringOfParas(logDetails) + "] Exception @ " + (exp != null ? exp.ToString() : null));
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleDetailsCountForInquiryTree() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
				}
				if(reader != null)
				{
					reader.Close();
				}
				if(cmd != null)
				{
					cmd.Dispose();
				}
			}
			logger.debug("Exiting VehicleSupplementDao.fetchVehicleDetailsCountForInquiryTree()");
			return count;
		}
		/// <summary>
/// Called to obtain the Unit and Supplement Details
/// </summary>
		/// <param name="accountNbr"> - account number from mobrestrict</param>
		/// <param name="fleetNumber">    - fleet number from mobrestrict</param>
		/// <param name="fleetExpYear">    - year portion of fleet's expiration date - VEH_FLEET_MIN_PRM</param>
		/// <param name="fleetExpMonth">    - month portion of fleet's expiration date - VEH_FLEET_MIN_PRM</param>
		/// <param name="suppNo">  - supplement number</param>
		/// <param name="startIndex">       - starting Vehicle ID which is fetched</param>
		/// <param name="count">       - number of records to be fetched</param>
		/// <returns> DataSet</returns>
		public DataSet fetchVehicleDetailsForInquiryTree(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int startIndex, int count)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleDetailsForInquiryTree()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			// No IDataReader is used here: the adapter reads and buffers all rows into the
			// DataSet, so the finally block only has the connection and command to release.
			IDbDataAdapter adapter = null;
			string cmdText = SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE1 + SQL_GET_SUPP_FOR_TREE3;
			// Created before the try, so a query that matches nothing still returns a DataSet
			// rather than null.
			DataSet ds = new DataSet();
			Dictionary<string, object> logDetails = new Dictionary<string, object>();
			logDetails.Add("accountNbr", accountNbr);
			logDetails.Add("fleetNumber", fleetNumber);
			logDetails.Add("fleetExpYear", fleetExpYear);
			logDetails.Add("fleetExpMonth", fleetExpMonth);
			logDetails.Add("suppNo", suppNo);
			logDetails.Add("startIndex", startIndex);
			logDetails.Add("count", count);
			try
			{
				// The adapter is created first but has no command until SelectCommand is set
				// further down.
				adapter = _daoImpl.CreateIDbDataAdapter();
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, cmdText);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 7);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR_IN", suppNo);
				// startIndex and count go to the query unchanged under STARTINDEX and COUNT; no
				// range check is made here, so zero or negative values are left to the command
				// text to handle.
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "STARTINDEX", startIndex);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "COUNT", count);
				_daoImpl.AddRange(cmd, parameters);
				// The command must be assigned to SelectCommand before Fill, since Fill runs that
				// command and loads its rows into ds.
				adapter.SelectCommand = cmd;
				adapter.Fill(ds);
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleDetailsForInquiryTree() -Data[" + SerializationUtil.GiveStringOfParas(logDetails) + "] Exception @ " + (exp != null ? exp.ToString() : null));
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleDetailsForInquiryTree() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
				}
				if(cmd != null)
				{
					cmd.Dispose();
				}
			}
			logger.debug("Exiting VehicleSupplementDao.fetchVehicleDetailsForInquiryTree()");
			return ds;
		}
		/// <summary>
/// Called to obtain the Unit and Supplement Details
/// </summary>
		/// <param name="accountNbr"> - account number from mobrestrict</param>
		/// <param name="fleetNumber">    - fleet number from mobrestrict</param>
		/// <param name="fleetExpYear">    - year portion of fleet's expiration date - VEH_FLEET_MIN_PRM</param>
		/// <param name="fleetExpMonth">    - month portion of fleet's expiration date - VEH_FLEET_MIN_PRM</param>
		/// <param name="suppNo">  - supplement number</param>
		/// <returns> VehicleSupplementDto</returns>
		public VehicleSupplementDto[] fetchVehicleSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetails()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			// An untyped ArrayList collects the DTOs and is converted to a typed array at the end;
			// it stays empty when no row matches, so the method returns a zero-length array, never
			// null.
			ArrayList vehicleSuppDetails = new ArrayList();
			Dictionary<string, object> logDetails = new Dictionary<string, object>();
			logDetails.Add("accountNbr", accountNbr);
			logDetails.Add("fleetNumber", fleetNumber);
			logDetails.Add("fleetExpYear", fleetExpYear);
			logDetails.Add("fleetExpMonth", fleetExpMonth);
			logDetails.Add("suppNo", suppNo);
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_DETAILS);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR_IN", suppNo);
				_daoImpl.AddRange(cmd, parameters);
				reader = cmd.ExecuteReader();
				// Unlike getVehicleSupplementDetailsFtf, every row returned is mapped through
				// rsToDto and kept, in the order the reader delivers them.
				while (reader.Read())
				{
					VehicleSupplementDto vehicleSuppDetailsDto = rsToDto(reader);
					vehicleSuppDetails.Add(vehicleSuppDetailsDto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSuppDetails() -Data[" + SerializationUtil.GiveStringOfParas(logDetails) + "] Exception @ " + (exp != null ? exp.ToString() : null));
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetails() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
				}
				if(reader != null)
				{
					reader.Close();
				}
				if(cmd != null)
				{
					cmd.Dispose();
				}
			}
			// TrimToSize shrinks the list's capacity to its count just before the copy; the
			// returned array has exactly one element per row read.
			vehicleSuppDetails.TrimToSize();
			logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppDetails()");
			// ToArray with the element type builds a VehicleSupplementDto[]; it would throw
			// InvalidCastException if the list held anything else, and only rsToDto results are
			// added to it.
			return (VehicleSupplementDto[])vehicleSuppDetails.ToArray(typeof(VehicleSupplementDto));
		}
		/// <summary>
/// Finds all the vehicles of all supplements for a given account and fleet
/// </summary>
		/// <param name="accountNbr">     account number
		/// </param>
		/// <param name="fleetNumber">        fleet number
		/// </param>
		/// <param name="fleetExpYear">    - year portion of fleet's expiration date - VEH_FLEET_MIN_PRM
		/// </param>
		/// <param name="fleetExpMonth">    - month portion of fleet's expiration date - VEH_FLEET_MIN_PRM
		/// </param>
		/// <returns> VehicleSupplementDto[] s
		/// </returns>
		public VehicleSupplementDto[] fetchVehicleSuppDetailsWithoutSuppNo(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsWithoutSuppNo()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			ArrayList vehicleSuppDetails = new ArrayList();
			Dictionary<string, object> logDetails = new Dictionary<string, object>();
			logDetails.Add("accountNbr", accountNbr);
			logDetails.Add("fleetNumber", fleetNumber);
			logDetails.Add("fleetExpYear", fleetExpYear);
			logDetails.Add("fleetExpMonth", fleetExpMonth);
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				// No supplement number is bound, so nothing in this method narrows the result to
				// one supplement; the command text alone decides which rows come back.
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_DETAILS_WITHOUT_SUPPNO);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 4);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.AddRange(cmd, parameters);
				// Rows from every matching supplement are mapped the same way and returned
				// together in one array.
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					VehicleSupplementDto vehicleSuppDetailsDto = rsToDto(reader);
					vehicleSuppDetails.Add(vehicleSuppDetailsDto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSuppDetailsWithoutSuppNo() -Data[" + SerializationUtil.GiveStringOfParas(logDetails) + "] Exception @ " + (exp != null ? exp.ToString() : null));
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsWithoutSuppNo() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
				}
				if(reader != null)
				{
					reader.Close();
				}
				if(cmd != null)
				{
					cmd.Dispose();
				}
			}
			vehicleSuppDetails.TrimToSize();
			logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppDetailsWithoutSuppNo()");
			// A fleet with no matching rows gives a zero-length array rather than null.
			return (VehicleSupplementDto[])vehicleSuppDetails.ToArray(typeof(VehicleSupplementDto));
		}
		/// <summary>
		/// Same shape as fetchVehicleSuppDetails, with the same five parameters and rsToDto mapping
		/// for every row, but it runs SQL_FETCH_SUPPLEMENT_DETAILS_RENEWAL, so the two methods
		/// differ only in the command text they execute.
		/// </summary>
		public VehicleSupplementDto[] fetchVehicleSuppDetailsForRenewal(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsForRenewal()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			ArrayList vehicleSuppDetails = new ArrayList();
			Dictionary<string, object> logDetails = new Dictionary<string, object>();
			logDetails.Add("accountNbr", accountNbr);
			logDetails.Add("fleetNumber", fleetNumber);
			logDetails.Add("fleetExpYear", fleetExpYear);
			logDetails.Add("fleetExpMonth", fleetExpMonth);
			logDetails.Add("suppNo", suppNo);
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_DETAILS_RENEWAL);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR_IN", suppNo);
				_daoImpl.AddRange(cmd, parameters);
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					VehicleSupplementDto vehicleSuppDetailsDto = rsToDto(reader);
					vehicleSuppDetails.Add(vehicleSuppDetailsDto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppDetailsForRenewal() -Data[" + SerializationUtil.GiveStringOfParas(logDetails) + "] Exception @ " + (exp != null ? exp.ToString() : null));
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsForRenewal() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
				}
				if(reader != null)
				{
					reader.Close();
				}
				if(cmd != null)
				{
					cmd.Dispose();
				}
			}
			vehicleSuppDetails.TrimToSize();
			logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSuppDetailsForRenewal()");
			return (VehicleSupplementDto[])vehicleSuppDetails.ToArray(typeof(VehicleSupplementDto));
		}
		/// <summary>
/// Fetches the count of all the vehicles for a  supplement for a given account and fleet
/// </summary>
		/// <param name="accountNbr">     account number
		/// </param>
		/// <param name="fleetNumber">        fleet number
		/// </param>
		/// <param name="fleetExpYear">    - year portion of fleet's expiration date - VEH_FLEET_MIN_PRM
		/// </param>
		/// <param name="fleetExpMonth">    - month portion of fleet's expiration date - VEH_FLEET_MIN_PRM
		/// </param>
		/// <param name="suppNo">         supplement number
		/// </param>
		public int fetchVehicleSuppCount(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppCount()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			ArrayList vehiclecount = new ArrayList();
			// Stays 0 when the query returns no row, so a missing result and a real count of zero
			// look the same to the caller.
			int count = 0;
			Dictionary<string, object> logDetails = new Dictionary<string, object>();
			logDetails.Add("accountNbr", accountNbr);
			logDetails.Add("fleetNumber", fleetNumber);
			logDetails.Add("fleetExpYear", fleetExpYear);
			logDetails.Add("fleetExpMonth", fleetExpMonth);
			logDetails.Add("suppNo", suppNo);
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				// The count is read from the CNT column, so the command text
				// SQL_FETCH_VEHICLE_COUNT must return its count under that name.
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_VEHICLE_COUNT);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR_IN", suppNo);
				_daoImpl.AddRange(cmd, parameters);
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					// The value is read through _daoImpl.getIntValue rather than Convert.ToInt32
					// as in the inquiry-tree methods; if several rows come back, the last one read
					// wins.
					count = _daoImpl.getIntValue(reader, "CNT");
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppCount() -Data[" + SerializationUtil.GiveStringOfParas(logDetails) + "] Exception @ " + (exp != null ? exp.ToString() : null));
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppCount() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
				}
				if(reader != null)
				{
					reader.Close();
				}
				if(cmd != null)
				{
					cmd.Dispose();
				}
			}
			logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppCount()");
			return count;
		}
	}
}
