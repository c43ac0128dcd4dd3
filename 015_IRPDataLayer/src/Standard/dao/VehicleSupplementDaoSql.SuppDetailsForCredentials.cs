/*
 * Reads vehicle supplement details for one account, fleet, fleet expiry year and month, and
 * supplement number. One method returns a single page of matching rows mapped to DTOs, and the
 * other returns a count of matching rows. Both get a connection through _daoImpl, build a command
 * from a SQL constant, and bind the filter values as named parameters. Each then runs a reader and
 * closes the reader, command and connection in a finally block. On any failure, each logs its
 * filter values and rethrows a new Exception that wraps the original as its inner exception.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;


#endregion

namespace IRPDataLayer.Standard.Dao {
    /// <summary>
    /// This class implements the interface with the database. Contains all the methods to 
    /// support the functionality required by the actions that accesses  a database to 
    /// satisfy the user's request. 
    /// </summary>
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao {

        #region Supplement Details
        /// <summary>
        /// Method to fetch the vehicles for supplement, vehicle supplements, 
        /// </summary>
        /// <param name="accountNbr">an int value.</param>
        /// <param name="fleetNumber">an short value.</param>
        /// <param name="fleetExpYear">an short value.</param>
        ///<param name="fleetExpMonth">an short value.</param>
        ///  <param name="suppNo">an short value.</param>
        /// <returns>A VehicleSupplementDto Object containing the results.</returns>
        public VehicleSupplementDto[] fetchVehicleSuppDetailsForCredentials(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int pageindex, int pagesize) {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsForCredentials()");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader rdr = null;
            // Untyped list that gathers one DTO per row; it is cast to a typed array on return.
            ArrayList vehDtoList = new ArrayList();

            // These values are used only to build the fatal log message, so a failed call records
            // which filter values it ran with.
            Dictionary<string, object> specParams = new Dictionary<string, object>();
            specParams.Add("accountNbr", accountNbr);
            specParams.Add("fleetNumber", fleetNumber);
            specParams.Add("fleetExpYear", fleetExpYear);
            specParams.Add("fleetExpMonth", fleetExpMonth);
            specParams.Add("suppNo", suppNo);
            specParams.Add("pageindex", pageindex);
            specParams.Add("pagesize", pagesize);

            try {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_SUPPLEMENT_DETAILS_FOR_CREDENTIALS1);
                // The count 7 must match the Populate calls below, which fill slots in order
                // through index++. A smaller count makes param[index++] run past the array; a
                // larger one leaves a slot unpopulated.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(dbCommand, 7);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(param[index++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(param[index++], "SUP_NBR_IN", suppNo);
                // The paging values are passed through unchanged, and the SQL decides how they
                // select rows, including whether PageIndex starts at zero or one.
                _daoImpl.PopulateIDbDataParameter(param[index++], "PageIndex", pageindex);
                _daoImpl.PopulateIDbDataParameter(param[index++], "PageSize", pagesize);
                _daoImpl.AddRange(dbCommand, param);

                rdr = dbCommand.ExecuteReader();
                // Rows are mapped by rsToDto and added in the order the query returns them. A
                // query with no rows leaves the list empty.
                while (rdr.Read()) {
                    VehicleSupplementDto aDTO = rsToDto(rdr);
                    vehDtoList.Add(aDTO);
                }
            }

            catch (Exception e) {
                logger.fatal("Exception occured in VehicleSupplementDaoSql.fetchVehicleSuppDetailsForCredentials()-Data[" + SerializationUtil.GiveStringOfParas(specParams) + "] @ " + e);
                // The finally block runs before this exception propagates, so resources are still
                // released on failure.
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsForCredentials() @ " + e.Message, e);
            }
            finally {
                // Resources are released from reader to command to connection. Each null check
                // covers a failure that occurred before that object was created.
                if (rdr != null) rdr.Close();
                if (dbCommand != null) dbCommand.Dispose();
                if (connection != null) connection.Close();
            }

            vehDtoList.TrimToSize();
            logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppDetailsForCredentials()");
            // When no rows matched, this returns an empty array rather than null.
            return (VehicleSupplementDto[])vehDtoList.ToArray(typeof(VehicleSupplementDto));
        }

        /// <summary>
        /// Method to count the vehicles for supplement, vehicle supplements, 
        /// </summary>
        /// <param name="accountNbr">an int value.</param>
        /// <param name="fleetNumber">an short value.</param>
        /// <param name="fleetExpYear">an short value.</param>
        ///<param name="fleetExpMonth">an short value.</param>
        ///  <param name="suppNo">an short value.</param>
        /// <returns>The number of matching records.</returns>
        public int fetchVehicleSuppDetailsForCredentialsCount(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo) {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsForCredentialsCount()");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader rdr = null;
            int rowCount = 0;
            Dictionary<string, object> specParams = new Dictionary<string, object>();
            specParams.Add("accountNbr", accountNbr);
            specParams.Add("fleetNumber", fleetNumber);
            specParams.Add("fleetExpYear", fleetExpYear);
            specParams.Add("fleetExpMonth", fleetExpMonth);
            specParams.Add("suppNo", suppNo);
            try {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_SUPPLEMENT_DETAILS_FOR_CREDENTIALS1_COUNT);
                // Five parameters: the same filter values as the paged fetch, but without
                // PageIndex and PageSize.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(dbCommand, 5);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(param[index++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(param[index++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(param[index++], "SUP_NBR_IN", suppNo);
                _daoImpl.AddRange(dbCommand, param);

                rdr = dbCommand.ExecuteReader();
                // Only the first column of the first row is read. With no row, or a DBNull value,
                // the result stays 0. A provider value such as a decimal or long 42 becomes int 42
                // through Convert.ToInt32.
                if (rdr.Read()) {
                    rowCount = rdr[0].Equals(DBNull.Value) ? 0 : Convert.ToInt32(rdr[0]);
                }
            }

            catch (Exception e) {
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppDetailsForCredentialsCount() -Data[" + SerializationUtil.GiveStringOfParas(specParams) + "] Exception @ " + e);
                // This wraps the failure the same way as the paged fetch, keeping the original
                // exception as the inner exception.
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsForCredentialsCount() @ " + e.Message, e);
            }
            finally {
                // As in the paged fetch, each null check skips releasing any object that was never
                // created because an earlier step failed.
                if (rdr != null) rdr.Close();
                if (dbCommand != null) dbCommand.Dispose();
                if (connection != null) connection.Close();
            }

            logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppDetailsForCredentialsCount()");
            return rowCount;
        }
        #endregion


    }

}
