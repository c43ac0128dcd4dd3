/*
 * Reads vehicle supplement rows for an account's fleet and returns them either as a paged DataSet,
 * as lists or arrays of VehicleSupplementDto mapped by rsToDto, or as a single count. Every method
 * follows the same sequence: open a connection from _daoImpl, create a command on a SQL constant,
 * bind parameters in a fixed order, execute, then close the connection, reader and command in
 * finally. The two paged methods first ask givePagedCount for a total when the caller's ref count
 * is unset, then let givePaged build the paged command that is actually run. A parallel
 * inputParams dictionary mirrors the arguments only so a failure can be logged with its inputs
 * before the exception is wrapped and rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using System.Data;
using System.Data.SqlClient;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {

        /// <summary>
        /// fetchVehicleDataForIntrastateRenewal method defines to get all vehicle listing 
        /// associated with a fleet/supplement for processing intrastate renewals
        /// </summary>      
        /// <param name="accountNbr">
        /// accountNbr
        /// </param>
        /// <param name="fleetNumber">
        /// fleetNumber
        /// </param>
        /// <param name="fleetExpYear">
        /// fleetExpYear
        /// </param>
        /// <param name="fleetExpMonth">
        /// fleetExpMonth
        /// </param>
        /// <param name="supNbr">
        /// suppNo
        /// </param>
        /// <param name="currentindex">
        /// currentindex
        /// </param>
        /// <param name="sortDirection">
        /// sortDirection
        /// </param>
        /// <param name="count">
        /// count
        /// </param>
        /// <param name="sortExpr">
        /// sortExpr
        /// </param>
        /// <param name="allTablesCount">
        /// allTablesCount
        /// </param>
        /// <returns>
        /// DataSet
        /// </returns>
        /// <exception cref="Exception">
        /// DataLayerException
        /// </exception>
        public DataSet fetchVehicleDataForIntrastateRenewal(int accountNbr, short fleetNumber, 
            short fleetExpYear, short fleetExpMonth, short supNbr, int currentindex, SortDirection sortDirection,
            int count, string sortExpr, ref int allTablesCount)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleDataForIntrastateRenewal()");

            // Declaration section 
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            // Only SortDirection.ASC maps to "ASC"; any other value, including an undefined enum
            // value, sorts descending.
            string strSortDirection = sortDirection.Equals(SortDirection.ASC) ? "ASC" : "DESC";
            DataSet ds = new DataSet();
            // This dictionary is read only by the fatal log in the catch block, so its keys need
            // not match the SQL parameter names.
            Dictionary<string, object> inputParams = new Dictionary<string, object>();

            inputParams.Add("accountNbr", accountNbr);
            inputParams.Add("fleetNumber", fleetNumber);
            inputParams.Add("fleetExpYear", fleetExpYear);
            inputParams.Add("fleetExpMonth", fleetExpMonth);
            inputParams.Add("supNbr", supNbr);
            
            IDbDataAdapter adapter = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                adapter = _daoImpl.CreateIDbDataAdapter();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_TO_GET_VEHICLE_INFORMATION);
                // Five parameter slots are created and filled by the five calls below; paramtr
                // walks them in order, so adding a parameter means raising this count and adding
                // its call together.
                IDbDataParameter[] dataparams = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int paramtr = 0;
  
                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "ACCOUNT_NBR", accountNbr);

                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_NBR", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "SUP_NBR", supNbr);

                // -1 is the sentinel that asks for the total to be computed; any other value the
                // caller passes in, even 0, is reused unchanged and passed to givePaged, so a
                // caller paging through results can pass back the total from the first call to
                // skip the count query.
                if (allTablesCount == -1)
                {
                    allTablesCount = _daoImpl.givePagedCount(con, dataparams, SQL_TO_GET_VEHICLE_INFORMATION);
                }
                // givePaged returns a separate command built from the same parameters, start
                // index, page size and sort expression; it becomes the adapter's SelectCommand,
                // which is why finally disposes it in addition to cmd.
                adapter.SelectCommand = _daoImpl.givePaged(con, dataparams, SQL_TO_GET_VEHICLE_INFORMATION, currentindex, count, 
                    sortExpr, strSortDirection, allTablesCount);

                // Fill runs the paged SelectCommand and loads its result into ds, which is what
                // the caller receives.
                adapter.Fill(ds);

            }
            catch (Exception e)
            {
                // The log includes the serialized arguments; the rethrown plain Exception keeps
                // the original as its inner exception.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleDataForIntrastateRenewal() -Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleDataForIntrastateRenewal() @ " + e.Message, e);
            }
            finally
            {
                // finally runs on both success and failure, so each resource is checked for null
                // because the failure may have happened before it was created.
                if (con != null) con.Close();
                if (reader != null) reader.Close();
                if (cmd != null) cmd.Dispose();
                // The adapter's SelectCommand is a different object from cmd, so it needs its own
                // Dispose.
                if (adapter != null && adapter.SelectCommand != null) adapter.SelectCommand.Dispose();
            }


            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleDataForIntrastateRenewal()");
            return ds;
        }

        /// <summary>
        /// fetchVehSuppDtosbyVehIdForNJFees method defines to get the vehicle supplements of an account and fleet
        /// for a weight group, optionally limited to the given fuel types
        /// </summary>
        /// <param name="accountNbr">
        /// accountNbr
        /// </param>
        /// <param name="flNbr">
        /// flNbr
        /// </param>
        /// <param name="fleetYear">
        /// fleetYear
        /// </param>
        /// <param name="fleetMonth">
        /// fleetMonth
        /// </param>
        /// <param name="WeightGroupNbr">
        /// WeightGroupNbr
        /// </param>
        /// <param name="fuelTypes">
        /// fuelTypes
        /// </param>
        /// <returns>
        /// List of VehicleSupplementDto
        /// </returns>
        /// <exception cref="Exception">
        /// DataLayerException
        /// </exception>

        public List<VehicleSupplementDto> fetchVehSuppDtosbyVehIdForNJFees(int accountNbr, short flNbr,
                                                                              short fleetYear,
                                                                              short fleetMonth, int WeightGroupNbr,
                                                                              List<string> fuelTypes)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehSuppDtosbyVehIdForNJFees()");

            // Declaration section 
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            List<VehicleSupplementDto> vehicleSuppDtos = new List<VehicleSupplementDto>();
            Dictionary<string, object> inputParams = new Dictionary<string, object>();

            inputParams.Add("accountNbr", accountNbr);
            inputParams.Add("flNbr", flNbr);
            inputParams.Add("fleetYear", fleetYear);
            inputParams.Add("fleetMonth", fleetMonth);
            inputParams.Add("WeightGroupNbr", WeightGroupNbr);
            // The whole fuel type list is logged under the key "fuelType".
            inputParams.Add("fuelType", fuelTypes);

            try
            {
                string SQL = SQL_GET_VEHICLESUPP_DTOS;
                // The fuel filter is appended only for a non-null, non-empty list; with null or an
                // empty list the query returns rows for every fuel type.
                if (fuelTypes != null && fuelTypes.Count > 0)
                {
                    // The clause that addQueryArray builds for C.FUEL_TYPE_IND from the list
                    // values is concatenated straight onto the base SQL text after "AND".
                    SQL = SQL + "AND" +
                          _daoImpl.addQueryArray("C.FUEL_TYPE_IND ", fuelTypes.ToArray(), false);
                }

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL);
                // Only these five values are bound as parameters; the fuel type values reach the
                // query solely through the SQL text built above.
                IDbDataParameter[] dataparams = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int paramtr = 0;

                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_EXP_CCYY", fleetYear);
                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_EXP_MM", fleetMonth);
                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "WGT_GROUP_NBR", WeightGroupNbr);
                // The bound parameters must be attached to cmd before ExecuteReader, because this
                // command is executed directly rather than through givePaged.
                _daoImpl.AddRange(cmd, dataparams);
                reader = cmd.ExecuteReader();
                // Each row becomes one DTO through rsToDto; when no row matches, the method
                // returns an empty list, not null.
                while (reader.Read())
                {
                    vehicleSuppDtos.Add(rsToDto(reader));
                }


            }
            catch (Exception e)
            {
                // Failures here are wrapped in DaoException, unlike the plain Exception used by
                // the fetch methods that return a DataSet or an array.
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehSuppDtosbyVehIdForNJFees() - Data[" + AppUtil.GiveStringOfParas(inputParams) + "] Exception @" + e.Message, e);
                throw new DaoException("Exception in VehicleSupplementDaoSql.fetchVehSuppDtosbyVehIdForNJFees() Exception @" + e.Message, e);
            }
            finally
            {
                if (con != null) con.Close();
                if (reader != null) reader.Close();
                if (cmd != null) cmd.Dispose();
            }


            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehSuppDtosbyVehIdForNJFees()");
            return vehicleSuppDtos;
        }

        /// <summary>
        /// getVehicleCountByRegStatus defines to get the count of vehicles of an account 
        /// expiring in the current month with the given registration status
        /// </summary>
        /// <param name="accountNbr">
        /// accountNbr
        /// </param>
        /// <param name="regStatusCd">
        /// regStatusCd
        /// </param>
        /// <returns>
        /// count
        /// </returns>
        /// <exception cref="Exception">
        /// DataLayerException
        /// </exception>
        public int getVehicleCountByRegStatus(int accountNbr, String regStatusCd)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getVehicleCountByRegStatus()");

            // Declaration section 
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            Dictionary<string, object> inputParams = new Dictionary<string, object>();
            // count stays 0 when the query returns no row, so "no row" and "zero vehicles" look
            // the same to the caller.
            int count = 0;
            inputParams.Add("accountNbr", accountNbr);
            inputParams.Add("regStatusCd", regStatusCd);

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_VEH_COUNT_BY_REG_STATUS);
                // Four slots: the account, the expiry year, the expiry month and the status code.
                IDbDataParameter[] dataparams = _daoImpl.CreateIDbDataParameter(cmd, 4);
                int paramtr = 0;

                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "ACCOUNT_NBR", accountNbr);
                // The expiry year and month come from the local clock at the moment of the call,
                // not from the caller; a call made in the third month of a year binds that year
                // and FL_EXP_MM = 3.
                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_EXP_CCYY", DateTime.Now.Year);
                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_EXP_MM", DateTime.Now.Month);

                _daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "REG_STATUS_CD", regStatusCd);
              
                _daoImpl.AddRange(cmd, dataparams);
                reader = cmd.ExecuteReader();
                // Only the first row is read, and its CNT column is converted through getIntValue.
                if (reader.Read())
                {
                    count = _daoImpl.getIntValue(reader, "CNT");
                }


            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.getVehicleCountByRegStatus() - Data[" + AppUtil.GiveStringOfParas(inputParams) + "] Exception @" + e.Message, e);
                // Wrapped in DaoException with the original exception kept as the inner exception.
                throw new DaoException("Exception in VehicleSupplementDaoSql.getVehicleCountByRegStatus() Exception @" + e.Message, e);
            }
            finally
            {
                if (con != null) con.Close();
                if (reader != null) reader.Close();
                if (cmd != null) cmd.Dispose();
            }


            logger.debug("Exiting VehicleSupplementDaoSql.getVehicleCountByRegStatus()");
            return count;
        }
		/// <summary>
		/// fetchVehicleACTSuppDetails defines method to get Vehicle Suppplement 
		/// details without Deleted vehicles
		/// </summary>
		/// <param name="accountNbr">
		/// accountNbr
		/// </param>
		/// <param name="fleetNumber">
		/// fleetNumber
		/// </param>
		/// <param name="fleetExpYear">
		/// fleetExpYear
		/// </param>
		/// <param name="fleetExpMonth">
		/// fleetExpMonth
		/// </param>
		/// <param name="suppNo">
		/// suppNo
		/// </param>
		/// <returns>
		/// Vehicle Supplement details
		/// </returns>
		/// <exception cref="Exception">
		/// DataLayerException
		/// </exception>
		public VehicleSupplementDto[] fetchVehicleACTSuppDetails(int accountNbr, short fleetNumber,
			short fleetExpYear, short fleetExpMonth, short suppNo)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleACTSuppDetails()");

			// Declaration section 
			IDbConnection con = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			// An untyped ArrayList collects the DTOs and is converted to a typed array only after
			// the reader is done.
			ArrayList vehicleList = new ArrayList();
			Dictionary<string, object> inputParams = new Dictionary<string, object>();

			inputParams.Add("accountNbr", accountNbr);
			inputParams.Add("fleetNumber", fleetNumber);
			inputParams.Add("fleetExpYear", fleetExpYear);
			inputParams.Add("fleetExpMonth", fleetExpMonth);
			inputParams.Add("suppNo", suppNo);

			try
			{
				con = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(con, SQL_FETCH_SUPPLEMENT_DETAILS_EXC_DEL_VEH);
				IDbDataParameter[] dataparams = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int paramtr = 0;

				// This query uses parameter names with an _IN suffix, so names cannot be shared
				// with the queries above.
				_daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "SUP_NBR_IN", suppNo);

				_daoImpl.AddRange(cmd, dataparams);

				reader = cmd.ExecuteReader();
				// Every returned row is mapped by rsToDto, in the order the query returns the
				// rows.
				while (reader.Read())
				{
					VehicleSupplementDto vehicleDto = rsToDto(reader);
					vehicleList.Add(vehicleDto);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleACTSuppDetails() -Data["+ SerializationUtil.GiveStringOfParas(inputParams) + "] Exception @ " + e);
				// A plain Exception is thrown here, carrying the original exception as its inner
				// exception.
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleACTSuppDetails() @ " + e.Message, e);
			}
			finally
			{
				if (con != null) con.Close();
				if (reader != null) reader.Close();
				if (cmd != null) cmd.Dispose();
			}

			vehicleList.TrimToSize();
			logger.debug("Exiting VehicleSupplementDao.fetchVehicleACTSuppDetails()");
			// ToArray with typeof(VehicleSupplementDto) yields a typed array; zero rows give an
			// empty array.
			return (VehicleSupplementDto[])vehicleList.ToArray(typeof(VehicleSupplementDto));
		}
		/// <summary>
		/// fetchVehicleSuppDetails method defines to fetch all vehicles  
		/// 
		/// </summary>
		/// <param name="accountNbr">
		/// account number
		/// </param>
		/// <param name="fleetNumber">
		/// fleet number
		/// </param>
		/// <param name="fleetExpYear">
		/// fleetExpYear
		/// </param>
		/// <param name="fleetExpMonth">
		/// fleetExpMonth
		/// </param>
		/// <param name="suppNo">
		/// suppNo
		/// </param>
		/// <param name="pageNo">
		/// The page no fom where records must be fetched
		/// </param>
		/// <param name="pageSize">
		/// The number of records to fetch in the current page
		/// </param>
		/// <param name="totalCount">
		/// The total count of records retrtieved by the query
		/// </param>
		/// <returns>
		/// array of VehicleSupplementDto
		/// </returns>
		/// <exception cref="Exception">
		/// DataLayerException
		/// </exception>

		public VehicleSupplementDto[] fetchVehicleSuppDetails(int accountNbr, short fleetNumber,
			short fleetExpYear, 
			short fleetExpMonth, 
			short suppNo,int pageNo,int pageSize,
			ref int totalCount)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetails()");
			
			// Declaration section 
			IDbConnection	con						= null;
			IDbCommand		cmd						= null;
			IDataReader		reader					= null;
			ArrayList		vehicleList				= new ArrayList();
			Dictionary<string, object> inputParams = new Dictionary<string, object>();
			
			inputParams.Add("accountNbr", accountNbr);
			inputParams.Add("fleetNumber", fleetNumber);
			inputParams.Add("fleetExpYear", fleetExpYear);
			inputParams.Add("fleetExpMonth", fleetExpMonth);
			inputParams.Add("suppNo", suppNo);

			try
			{
				con = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(con,SQL_FETCH_VEHICLE_DETAILS);
				IDbDataParameter[] dataparams = _daoImpl.CreateIDbDataParameter(cmd,5);
				int paramtr = 0;

				_daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_NBR_IN", fleetNumber);
				_daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(dataparams[paramtr++], "SUP_NBR_IN", suppNo);
				// Unlike the -1 sentinel above, any total of 0 or less triggers a recount; a
				// caller passing 0 or -1 gets the total recomputed, while a positive value such as
				// 57 is reused as is.
				if(totalCount <= 0)
				{
					totalCount = _daoImpl.givePagedCount(con,dataparams,SQL_FETCH_VEHICLE_DETAILS);
				}
				// The first command is disposed before cmd is reassigned, because finally can only
				// dispose whichever command cmd refers to last.
				cmd.Dispose();
				// Pages are always ordered by VEH_ID; an empty direction string is passed, and
				// pageNo, pageSize and the total are forwarded to givePaged.
				cmd = _daoImpl.givePaged(con,dataparams,SQL_FETCH_VEHICLE_DETAILS,pageNo,pageSize,"VEH_ID","",totalCount);
				// The command returned by givePaged is executed directly, and it is the one
				// finally disposes.
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					VehicleSupplementDto vehicleDto = rsToDto(reader);
					vehicleList.Add(vehicleDto);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSuppDetails() -Data["+SerializationUtil.GiveStringOfParas(inputParams)+"] Exception @ "+e);
				// The log and the wrapped exception carry the same method name, so failures from
				// the count query and from the page query cannot be told apart by the message.
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetails() @ "+e.Message, e);
			}
			finally
			{
				if( con!=null)     con.Close();
				if( reader!=null )  reader.Close();
				if(  cmd!=null )  cmd.Dispose();
			}
						
			// The list is trimmed to its element count before it is copied into the typed result
			// array.
			vehicleList.TrimToSize();
			logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppDetails()");
			return (VehicleSupplementDto[])vehicleList.ToArray(typeof(VehicleSupplementDto));	
		}

    }
}
