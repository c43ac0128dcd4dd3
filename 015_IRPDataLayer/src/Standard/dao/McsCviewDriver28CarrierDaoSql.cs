/*
 * Provides create, read, update, delete, truncate and next-id operations for rows of the
 * MCS_CVIEW_DRIVER_28_CARRIER table, mapping each row to and from a McsCviewDriver28CarrierDto.
 * Each public method opens its own connection through the injected IDao, builds a command from one
 * of the static SQL strings, binds parameters by index and column name, executes, and closes
 * everything in a finally block. Reads pass the current reader row through rsToDto to build the
 * DTO. When a DTO arrives with Uid1 of zero, the insert takes a static lock, asks getMaxId for the
 * next id, and holds the lock until its own insert has run, so callers sharing that lock cannot
 * pick the same id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access class for the carrier table: the state it uses, _daoImpl, logger and
    /// _isInitialized, is set by the constructor, and every operation goes through _daoImpl for
    /// connections, commands, parameters and typed column reads.
    /// </summary>
    public class McsCviewDriver28CarrierDaoSql : BasicDao, McsCviewDriver28CarrierDao
    {

        /// <summary>
        /// The IDao supplied here is used by every method, so it must be able to open connections
        /// and create commands for the database that holds the table; _isInitialized is set only
        /// after _daoImpl and logger are assigned.
        /// </summary>
        public McsCviewDriver28CarrierDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsCviewDriver28CarrierDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// One lock shared by all instances because it is static, so id assignment is serialized
        /// across every McsCviewDriver28CarrierDaoSql object that uses it, not just within one
        /// instance.
        /// </summary>
        private static readonly object uidAssignLock = new object();

        /// <summary>
        /// Inserts one row from the DTO; if Uid1 is zero the method first assigns the next id and
        /// writes it back into the caller's DTO, so the caller can read the new id after the call
        /// returns.
        /// </summary>
        public void insertMcsCviewDriver28CarrierDto(McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto)
        {
            logger.debug("Entering McsCviewDriver28CarrierDaoSql.insertMcsCviewDriver28CarrierDto()");
            
            IDbConnection connection = null;
            IDbCommand command = null;
            // Set by Monitor.Enter only once the lock is really acquired; the finally block checks
            // it so Monitor.Exit is never called on a lock this call does not hold.
            bool uidLockTaken = false;
            try
            {
                // Any non-zero Uid1 is used as given, with no lock taken and no check that the id
                // is free; only zero triggers automatic assignment.
                if (mcsCviewDriver28CarrierDto.Uid1 == 0)
                {
                    // The lock is taken before reading the maximum and released only in finally,
                    // after ExecuteNonQuery, so a second caller cannot read the same maximum
                    // between this call's read and its insert.
                    Monitor.Enter(uidAssignLock, ref uidLockTaken);
                    // getMaxId uses its own connection and returns the current maximum plus one,
                    // for example 42 when the highest stored UID1 is 41; if it throws, the
                    // exception is not a DbException and so passes this method's catch, but the
                    // finally block still releases the lock.
                    mcsCviewDriver28CarrierDto.Uid1 = getMaxId();
                }

                // This connection is separate from the one getMaxId opened and closed, so the id
                // read and the insert do not share a transaction.
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MCS_CVIEW_DRIVER_28_CARRIER);

                // The count 27 must equal the number of PopulateIDbDataParameter calls below;
                // adding a column means raising this number, adding a call and editing
                // SQL_INSERT_MCS_CVIEW_DRIVER_28_CARRIER together, or the i++ index runs past the
                // array.
                IDbDataParameter[] vParams = _daoImpl.CreateIDbDataParameter(command, 27);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "ACCOUNT_STATUS", mcsCviewDriver28CarrierDto.AccountStatus);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "CLIENT_STATUS", mcsCviewDriver28CarrierDto.ClientStatus);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "CREATE_TS", mcsCviewDriver28CarrierDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "DBA_NAME", mcsCviewDriver28CarrierDto.DbaName);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "FLEET_EXPIRE_DATE", mcsCviewDriver28CarrierDto.FleetExpireDate);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "FLEET_NUMBER", mcsCviewDriver28CarrierDto.FleetNumber);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "FLEET_STATUS", mcsCviewDriver28CarrierDto.FleetStatus);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "IRP_ACCOUNT_NUMBER", mcsCviewDriver28CarrierDto.IrpAccountNumber);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "IRP_CARRIER_ID_NUMBER", mcsCviewDriver28CarrierDto.IrpCarrierIdNumber);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "LEGAL_NAME", mcsCviewDriver28CarrierDto.LegalName);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_CITY", mcsCviewDriver28CarrierDto.MailCity);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_COUNTRY", mcsCviewDriver28CarrierDto.MailCountry);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_COUNTY", mcsCviewDriver28CarrierDto.MailCounty);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_STATE", mcsCviewDriver28CarrierDto.MailState);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_STREET_LINE_1", mcsCviewDriver28CarrierDto.MailStreetLine1);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_STREET_LINE_2", mcsCviewDriver28CarrierDto.MailStreetLine2);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_ZIP_CODE", mcsCviewDriver28CarrierDto.MailZipCode);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_CITY", mcsCviewDriver28CarrierDto.PhyCity);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_COUNTRY", mcsCviewDriver28CarrierDto.PhyCountry);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_COUNTY", mcsCviewDriver28CarrierDto.PhyCounty);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_STATE", mcsCviewDriver28CarrierDto.PhyState);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_STREET_LINE_1", mcsCviewDriver28CarrierDto.PhyStreetLine1);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_STREET_LINE_2", mcsCviewDriver28CarrierDto.PhyStreetLine2);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_ZIP_CODE", mcsCviewDriver28CarrierDto.PhyZipCode);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "TIN", mcsCviewDriver28CarrierDto.Tin);
                // Uid1 here is either the caller's own id or the one assigned above under the
                // lock.
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "UID1", mcsCviewDriver28CarrierDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "XML_GEN_TS", mcsCviewDriver28CarrierDto.XmlGenTs);

                // Parameters are attached only after all 27 are filled, so the command never runs
                // with a partly bound set.
                _daoImpl.AddRange(command, vParams);

                // The number of affected rows is not checked; success is simply the absence of an
                // exception.
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                
                

                // The whole DTO is serialized into the log so the failing values can be seen; only
                // DbException is caught, other exceptions propagate unchanged and unlogged.
                logger.fatal("Exception in McsCviewDriver28CarrierDaoSql.insertMcsCviewDriver28CarrierDto()"
                    + "-Data[" + SerializationUtil.InvokeMethods(mcsCviewDriver28CarrierDto) + "]:" + ex.Message);


                // The DbException is wrapped in DaoException with the original kept as the inner
                // exception, so callers see one exception type for database failures.
                throw new DaoException("Exception in McsCviewDriver28CarrierDaoSql.insertMcsCviewDriver28CarrierDto():" + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs on both success and failure: the command is disposed, then the
                // connection is closed, and the uid lock is released last so no other insert can
                // start assigning ids until this row is written or has failed.
                if(command != null)
                    command.Dispose();
                if(connection != null)
                    connection.Close();
                // Releasing here rather than straight after getMaxId keeps the
                // read-maximum-then-insert pair atomic for callers sharing the lock.
                if(uidLockTaken)
                    Monitor.Exit(uidAssignLock);
            }

            logger.debug("Exiting McsCviewDriver28CarrierDaoSql.insertMcsCviewDriver28CarrierDto()");
        }

        /// <summary>
        /// Looks up one row by UID1 and returns it as a DTO, or null when no row matches.
        /// </summary>
        public McsCviewDriver28CarrierDto getMcsCviewDriver28CarrierDto(int uid1)
        {
            logger.debug("Entering McsCviewDriver28CarrierDaoSql.getMcsCviewDriver28CarrierDto()");

            Dictionary<string, object> htLogData = new Dictionary<string, object>();

            McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MCS_CVIEW_DRIVER_28_CARRIER);

                // One parameter for the single UID1 placeholder in
                // SQL_GET_MCS_CVIEW_DRIVER_28_CARRIER.
                IDbDataParameter[] vParams = _daoImpl.CreateIDbDataParameter(command, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "UID1", uid1);

                _daoImpl.AddRange(command, vParams);

                dr = command.ExecuteReader();

                // Only the first row is read; any further rows with the same UID1 would be
                // ignored.
                if (dr.Read())
                {
                    mcsCviewDriver28CarrierDto = rsToDto(dr);
                }
            }
            catch (DbException ex)
            {
                

                // On failure the exception is logged with htLogData and rethrown as DaoException;
                // a null result never means an error, only that nothing matched.
                logger.fatal("Exception in McsCviewDriver28CarrierDaoSql.getMcsCviewDriver28CarrierDto()-Data["
                    + SerializationUtil.GiveStringOfParas(htLogData) + "]:" + ex.Message);


                throw new DaoException("Exception in McsCviewDriver28CarrierDaoSql.getMcsCviewDriver28CarrierDto():" + ex.Message, ex);
            }
            finally
            {
                if(command != null)
                    command.Dispose();
                // The reader is closed before the connection so the connection is not closed while
                // a reader is still open on it.
                if(dr != null)
                    dr.Close();
                if(connection != null)
                    connection.Close();
            }
            
            logger.debug("Exiting McsCviewDriver28CarrierDaoSql.getMcsCviewDriver28CarrierDto()");

            return mcsCviewDriver28CarrierDto;
        }

        /// <summary>
        /// Looks up a row by the natural key of account number, fleet number and fleet expiry date,
        /// the same three columns the update statement uses in its WHERE clause.
        /// </summary>
        public McsCviewDriver28CarrierDto getMcsCviewDriver28CarrierDto(
                int accountNbr, int fleetNbr, DateTime fleetExpirationDate)
        {
            logger.debug("Entering McsCviewDriver28CarrierDaoSql.getMcsCviewDriver28CarrierDto()");
            
            Dictionary<string, object> htLogData = new Dictionary<string, object>();
            McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                // The SQL compares FLEET_EXPIRE_DATE with equality, so the DateTime passed in must
                // match the stored value exactly, including any time part, or no row is found.
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MCS_CVIEW_DRIVER_28_CARRIER_BY_ACCOUNT_AND_FLEET);

                IDbDataParameter[] vParams = _daoImpl.CreateIDbDataParameter(command, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "IRP_ACCOUNT_NUMBER", accountNbr);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "FLEET_NUMBER", fleetNbr);
                // Parameters are bound in the order the three placeholders appear in
                // SQL_GET_MCS_CVIEW_DRIVER_28_CARRIER_BY_ACCOUNT_AND_FLEET.
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "FLEET_EXPIRE_DATE", fleetExpirationDate);

                _daoImpl.AddRange(command, vParams);

                dr = command.ExecuteReader();

                // If several rows share this key, the first one the database returns is mapped and
                // the rest are skipped; with none, null is returned.
                if (dr.Read())
                {
                    mcsCviewDriver28CarrierDto = rsToDto(dr);
                }
            }
            catch (DbException ex)
            {
                

                logger.fatal("Exception in McsCviewDriver28CarrierDaoSql.getMcsCviewDriver28CarrierDto()-Data["
                    + SerializationUtil.GiveStringOfParas(htLogData) + "]:" + ex.Message);


                throw new DaoException("Exception in McsCviewDriver28CarrierDaoSql.getMcsCviewDriver28CarrierDto():" + ex.Message, ex);
            }
            finally
            {
                if(command != null)
                    command.Dispose();
                if(dr != null)
                    dr.Close();
                if(connection != null)
                    connection.Close();
            }

            logger.debug("Exiting McsCviewDriver28CarrierDaoSql.getMcsCviewDriver28CarrierDto()");
            
            return mcsCviewDriver28CarrierDto;
        }

        /// <summary>
        /// Overwrites the data columns of the rows found by the DTO's IRP account number, fleet
        /// number and fleet expiry date; Uid1 is neither bound nor changed.
        /// </summary>
        public void updateMcsCviewDriver28CarrierDto(McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto)
        {
            logger.debug("Entering McsCviewDriver28CarrierDaoSql.updateMcsCviewDriver28CarrierDto()");
            
            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MCS_CVIEW_DRIVER_28_CARRIER);

                // 26 parameters, one fewer than the insert because UID1 is left out; the same
                // named values fill both the SET list and the WHERE clause, so the three key
                // columns are set to the values they are matched on.
                IDbDataParameter[] vParams = _daoImpl.CreateIDbDataParameter(command, 26);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "ACCOUNT_STATUS", mcsCviewDriver28CarrierDto.AccountStatus);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "CLIENT_STATUS", mcsCviewDriver28CarrierDto.ClientStatus);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "CREATE_TS", mcsCviewDriver28CarrierDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "DBA_NAME", mcsCviewDriver28CarrierDto.DbaName);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "FLEET_EXPIRE_DATE", mcsCviewDriver28CarrierDto.FleetExpireDate);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "FLEET_NUMBER", mcsCviewDriver28CarrierDto.FleetNumber);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "FLEET_STATUS", mcsCviewDriver28CarrierDto.FleetStatus);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "IRP_ACCOUNT_NUMBER", mcsCviewDriver28CarrierDto.IrpAccountNumber);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "IRP_CARRIER_ID_NUMBER", mcsCviewDriver28CarrierDto.IrpCarrierIdNumber);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "LEGAL_NAME", mcsCviewDriver28CarrierDto.LegalName);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_CITY", mcsCviewDriver28CarrierDto.MailCity);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_COUNTRY", mcsCviewDriver28CarrierDto.MailCountry);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_COUNTY", mcsCviewDriver28CarrierDto.MailCounty);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_STATE", mcsCviewDriver28CarrierDto.MailState);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_STREET_LINE_1", mcsCviewDriver28CarrierDto.MailStreetLine1);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_STREET_LINE_2", mcsCviewDriver28CarrierDto.MailStreetLine2);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "MAIL_ZIP_CODE", mcsCviewDriver28CarrierDto.MailZipCode);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_CITY", mcsCviewDriver28CarrierDto.PhyCity);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_COUNTRY", mcsCviewDriver28CarrierDto.PhyCountry);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_COUNTY", mcsCviewDriver28CarrierDto.PhyCounty);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_STATE", mcsCviewDriver28CarrierDto.PhyState);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_STREET_LINE_1", mcsCviewDriver28CarrierDto.PhyStreetLine1);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_STREET_LINE_2", mcsCviewDriver28CarrierDto.PhyStreetLine2);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "PHY_ZIP_CODE", mcsCviewDriver28CarrierDto.PhyZipCode);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "TIN", mcsCviewDriver28CarrierDto.Tin);
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "XML_GEN_TS", mcsCviewDriver28CarrierDto.XmlGenTs);

                _daoImpl.AddRange(command, vParams);

                // If no row matches the key, zero rows change and no exception is raised, so the
                // caller cannot tell from this method that nothing was updated.
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                

                // The full DTO is logged so the key values and data of the failed update are
                // visible.
                logger.fatal("Exception in McsCviewDriver28CarrierDaoSql.updateMcsCviewDriver28CarrierDto()"
                    + "-Data[" + SerializationUtil.InvokeMethods(mcsCviewDriver28CarrierDto) + "]:" + ex.Message);


                throw new DaoException("Exception in McsCviewDriver28CarrierDaoSql.updateMcsCviewDriver28CarrierDto():" + ex.Message, ex);
            }
            finally
            {
                if(command != null)
                    command.Dispose();
                if(connection != null)
                    connection.Close();
            }

            logger.debug("Exiting McsCviewDriver28CarrierDaoSql.updateMcsCviewDriver28CarrierDto()");
        }

        /// <summary>
        /// Deletes the row whose UID1 equals the given value; a missing row is not an error.
        /// </summary>
        public void deleteMcsCviewDriver28CarrierDto(int uid1) 
        {
            logger.debug("Entering McsCviewDriver28CarrierDaoSql.deleteMcsCviewDriver28CarrierDto()");
            // The uid is stored so the failure log below can show which row the delete was for.
            Dictionary<string, object> htLogData = new Dictionary<string, object>();
            htLogData.Add("uid1", uid1);
            

            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MCS_CVIEW_DRIVER_28_CARRIER);

                IDbDataParameter[] vParams = _daoImpl.CreateIDbDataParameter(command, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(vParams[i++], "UID1", uid1);

                _daoImpl.AddRange(command, vParams);

                // The affected-row count is discarded, so deleting a row that does not exist
                // succeeds silently.
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                

                logger.fatal("Exception in McsCviewDriver28CarrierDaoSql.deleteMcsCviewDriver28CarrierDto()-Data["
                    + SerializationUtil.GiveStringOfParas(htLogData) + "]:" + ex.Message);


                throw new DaoException("Exception in McsCviewDriver28CarrierDaoSql.deleteMcsCviewDriver28CarrierDto():" + ex.Message, ex);
            }
            finally
            {
                if(command != null)
                    command.Dispose();
                if(connection != null)
                    connection.Close();
            }

            logger.debug("Exiting McsCviewDriver28CarrierDaoSql.deleteMcsCviewDriver28CarrierDto()");
        }

        /// <summary>
        /// Removes every row of the table in one statement and returns whatever count
        /// ExecuteNonQuery reports.
        /// </summary>
        public int truncateMcsCviewDriver28Carrier()
        {
            logger.debug("entering McsCviewDriver28CarrierDaoSql.truncateMcsCviewDriver28Carrier()");

            IDbConnection connection = null;
            IDbCommand command = null;
            Int32 retVal = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                // No parameters are needed; the statement is the fixed
                // TRUNCATE_FROM_MCS_CVIEW_DRIVER_28_CARRIER text.
                command = _daoImpl.CreateIDbCommand(connection, TRUNCATE_FROM_MCS_CVIEW_DRIVER_28_CARRIER);

                // The returned value comes straight from the provider and is passed back to the
                // caller unchanged.
                retVal = command.ExecuteNonQuery();

                
            }
            catch (System.Exception ex)
            {
                // Unlike the other methods, this catch takes any exception, not just DbException,
                // logs it with the exception object and wraps it in DaoException.
                logger.fatal("Exception in  McsCviewDriver28CarrierDaoSql.truncateMcsCviewDriver28Carrier()" 
                    + " - Exception : " + ex.Message, ex);
                throw new DaoException("McsCviewDriver28CarrierDaoSql.truncateMcsCviewDriver28Carrier() : "
                    + ex.Message, ex);
            }
            finally
            {
                // This debug line runs on every exit, including failures, before the connection is
                // closed; a second exit line follows on success.
                logger.debug("exiting McsCviewDriver28CarrierDaoSql.truncateMcsCviewDriver28Carrier() ");
                if(command != null)
                    command.Dispose();
                if(connection != null)
                    connection.Close();
            }

            logger.debug("Exiting McsCviewDriver28CarrierDaoSql.truncateMcsCviewDriver28Carrier()");
            return retVal;
        }

        /// <summary>
        /// Computes the next id as the current maximum UID1 plus one;
        /// insertMcsCviewDriver28CarrierDto calls it under uidAssignLock, while any other caller
        /// gets a value that another insert may claim first.
        /// </summary>
        public int getMaxId()
        {
            logger.debug("Entering McsCviewDriver28CarrierDaoSql.getMaxId()");
            
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            // Starts at -1 so that, when the reader yields no row, the increment below gives 0.
            int maxId = -1;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, GET_MAX_ID);

                dr = command.ExecuteReader();
                // The MAX query is an aggregate, so a single row is read when there is one.
                if (dr.Read())
                {
                    // The value is read by the MAX_ID alias set in GET_MAX_ID; how an empty
                    // table's NULL maximum is turned into an int is up to getIntValue.
                    maxId = _daoImpl.getIntValue(dr, "MAX_ID");
                }
                // The increment is applied whether or not a row was read: a maximum of 41 gives
                // 42, and no row gives 0.
                maxId = (maxId + 1);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCviewDriver28CarrierDaoSql.getMaxId()" + ex.Message, ex);
                // Wrapped in a plain Exception, not DaoException, so callers that catch only
                // DaoException or DbException will not catch it.
                throw new Exception("Exception in McsCviewDriver28CarrierDaoSql.getMaxId()" + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("exiting McsCviewDriver28CarrierDaoSql.getMaxId()");
            return maxId;
        }

        /// <summary>
        /// Builds a DTO from the row the reader is currently positioned on; callers must have
        /// called Read and got true first, and a null reader gives a null result.
        /// </summary>
        private McsCviewDriver28CarrierDto rsToDto(IDataReader dr)
        {
            McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto = null;

            // Every column is read by name, so SELECT * must return columns with exactly these
            // names.
            if (dr != null)
            {
                mcsCviewDriver28CarrierDto = new McsCviewDriver28CarrierDto();

                // Each typed getter on _daoImpl turns one column into its DTO property type; which
                // getter is used fixes the expected column type, so a column type change needs the
                // matching getter here.
                mcsCviewDriver28CarrierDto.AccountStatus = _daoImpl.getStringValue(dr, "ACCOUNT_STATUS");
                mcsCviewDriver28CarrierDto.ClientStatus = _daoImpl.getStringValue(dr, "CLIENT_STATUS");
                mcsCviewDriver28CarrierDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsCviewDriver28CarrierDto.DbaName = _daoImpl.getStringValue(dr, "DBA_NAME");
                mcsCviewDriver28CarrierDto.FleetExpireDate = _daoImpl.getDateTimeValue(dr, "FLEET_EXPIRE_DATE");
                // FLEET_NUMBER is read as a short, while the by-account lookup binds an int for
                // the same column.
                mcsCviewDriver28CarrierDto.FleetNumber = _daoImpl.getShortValue(dr, "FLEET_NUMBER");
                mcsCviewDriver28CarrierDto.FleetStatus = _daoImpl.getStringValue(dr, "FLEET_STATUS");
                mcsCviewDriver28CarrierDto.IrpAccountNumber = _daoImpl.getIntValue(dr, "IRP_ACCOUNT_NUMBER");
                mcsCviewDriver28CarrierDto.IrpCarrierIdNumber = _daoImpl.getIntValue(dr, "IRP_CARRIER_ID_NUMBER");
                mcsCviewDriver28CarrierDto.LegalName = _daoImpl.getStringValue(dr, "LEGAL_NAME");
                mcsCviewDriver28CarrierDto.MailCity = _daoImpl.getStringValue(dr, "MAIL_CITY");
                mcsCviewDriver28CarrierDto.MailCountry = _daoImpl.getStringValue(dr, "MAIL_COUNTRY");
                mcsCviewDriver28CarrierDto.MailCounty = _daoImpl.getStringValue(dr, "MAIL_COUNTY");
                mcsCviewDriver28CarrierDto.MailState = _daoImpl.getStringValue(dr, "MAIL_STATE");
                mcsCviewDriver28CarrierDto.MailStreetLine1 = _daoImpl.getStringValue(dr, "MAIL_STREET_LINE_1");
                mcsCviewDriver28CarrierDto.MailStreetLine2 = _daoImpl.getStringValue(dr, "MAIL_STREET_LINE_2");
                mcsCviewDriver28CarrierDto.MailZipCode = _daoImpl.getStringValue(dr, "MAIL_ZIP_CODE");
                mcsCviewDriver28CarrierDto.PhyCity = _daoImpl.getStringValue(dr, "PHY_CITY");
                mcsCviewDriver28CarrierDto.PhyCountry = _daoImpl.getStringValue(dr, "PHY_COUNTRY");
                mcsCviewDriver28CarrierDto.PhyCounty = _daoImpl.getStringValue(dr, "PHY_COUNTY");
                mcsCviewDriver28CarrierDto.PhyState = _daoImpl.getStringValue(dr, "PHY_STATE");
                mcsCviewDriver28CarrierDto.PhyStreetLine1 = _daoImpl.getStringValue(dr, "PHY_STREET_LINE_1");
                mcsCviewDriver28CarrierDto.PhyStreetLine2 = _daoImpl.getStringValue(dr, "PHY_STREET_LINE_2");
                mcsCviewDriver28CarrierDto.PhyZipCode = _daoImpl.getStringValue(dr, "PHY_ZIP_CODE");
                // TIN is read as an int, unlike the address fields, which are strings.
                mcsCviewDriver28CarrierDto.Tin = _daoImpl.getIntValue(dr, "TIN");
                // UID1 is mapped back into the DTO so a row fetched by the natural key carries its
                // id for a later delete by uid.
                mcsCviewDriver28CarrierDto.Uid1 = _daoImpl.getIntValue(dr, "UID1");
                mcsCviewDriver28CarrierDto.XmlGenTs = _daoImpl.getDateTimeValue(dr, "XML_GEN_TS");
            }
            return mcsCviewDriver28CarrierDto;
        }

        /// <summary>
        /// Column list and values list are in the same order, one @ placeholder per column; the
        /// parameter names bound in the insert method must match these placeholders, and
        /// SCHEMA_TRANS qualifies the table name.
        /// </summary>
        private static String SQL_INSERT_MCS_CVIEW_DRIVER_28_CARRIER = @"Insert into " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28_CARRIER
            (ACCOUNT_STATUS,
             CLIENT_STATUS,
             CREATE_TS,
             DBA_NAME,
             FLEET_EXPIRE_DATE,
             FLEET_NUMBER,
             FLEET_STATUS,
             IRP_ACCOUNT_NUMBER,
             IRP_CARRIER_ID_NUMBER,
             LEGAL_NAME,
             MAIL_CITY,
             MAIL_COUNTRY,
             MAIL_COUNTY,
             MAIL_STATE,
             MAIL_STREET_LINE_1,
             MAIL_STREET_LINE_2,
             MAIL_ZIP_CODE,
             PHY_CITY,
             PHY_COUNTRY,
             PHY_COUNTY,
             PHY_STATE,
             PHY_STREET_LINE_1,
             PHY_STREET_LINE_2,
             PHY_ZIP_CODE,
             TIN,
             UID1,
             XML_GEN_TS)
            values
            (@ACCOUNT_STATUS,
             @CLIENT_STATUS,
             @CREATE_TS,
             @DBA_NAME,
             @FLEET_EXPIRE_DATE,
             @FLEET_NUMBER,
             @FLEET_STATUS,
             @IRP_ACCOUNT_NUMBER,
             @IRP_CARRIER_ID_NUMBER,
             @LEGAL_NAME,
             @MAIL_CITY,
             @MAIL_COUNTRY,
             @MAIL_COUNTY,
             @MAIL_STATE,
             @MAIL_STREET_LINE_1,
             @MAIL_STREET_LINE_2,
             @MAIL_ZIP_CODE,
             @PHY_CITY,
             @PHY_COUNTRY,
             @PHY_COUNTY,
             @PHY_STATE,
             @PHY_STREET_LINE_1,
             @PHY_STREET_LINE_2,
             @PHY_ZIP_CODE,
             @TIN,
             @UID1,
             @XML_GEN_TS)";

        /// <summary>
        /// Lookup by UID1; SELECT * returns every column that rsToDto reads by name.
        /// </summary>
        private static String SQL_GET_MCS_CVIEW_DRIVER_28_CARRIER = @"Select * from " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28_CARRIER
            where UID1 = @UID1";
        
        /// <summary>
        /// Lookup by account number, fleet number and exact fleet expiry date, the same key the
        /// update statement matches on.
        /// </summary>
        private static String SQL_GET_MCS_CVIEW_DRIVER_28_CARRIER_BY_ACCOUNT_AND_FLEET = @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28_CARRIER 
            WHERE IRP_ACCOUNT_NUMBER = @IRP_ACCOUNT_NUMBER AND FLEET_NUMBER = @FLEET_NUMBER AND FLEET_EXPIRE_DATE = @FLEET_EXPIRE_DATE";

        /// <summary>
        /// Sets every data column except UID1 and matches rows on account number, fleet number and
        /// fleet expiry date, so every row sharing that key is updated with the same values.
        /// </summary>
        private static String SQL_UPDATE_MCS_CVIEW_DRIVER_28_CARRIER = @"Update " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28_CARRIER
            set ACCOUNT_STATUS = @ACCOUNT_STATUS,
                CLIENT_STATUS = @CLIENT_STATUS,
                CREATE_TS = @CREATE_TS,
                DBA_NAME = @DBA_NAME,
                FLEET_EXPIRE_DATE = @FLEET_EXPIRE_DATE,
                FLEET_NUMBER = @FLEET_NUMBER,
                FLEET_STATUS = @FLEET_STATUS,
                IRP_ACCOUNT_NUMBER = @IRP_ACCOUNT_NUMBER,
                IRP_CARRIER_ID_NUMBER = @IRP_CARRIER_ID_NUMBER,
                LEGAL_NAME = @LEGAL_NAME,
                MAIL_CITY = @MAIL_CITY,
                MAIL_COUNTRY = @MAIL_COUNTRY,
                MAIL_COUNTY = @MAIL_COUNTY,
                MAIL_STATE = @MAIL_STATE,
                MAIL_STREET_LINE_1 = @MAIL_STREET_LINE_1,
                MAIL_STREET_LINE_2 = @MAIL_STREET_LINE_2,
                MAIL_ZIP_CODE = @MAIL_ZIP_CODE,
                PHY_CITY = @PHY_CITY,
                PHY_COUNTRY = @PHY_COUNTRY,
                PHY_COUNTY = @PHY_COUNTY,
                PHY_STATE = @PHY_STATE,
                PHY_STREET_LINE_1 = @PHY_STREET_LINE_1,
                PHY_STREET_LINE_2 = @PHY_STREET_LINE_2,
                PHY_ZIP_CODE = @PHY_ZIP_CODE,
                TIN = @TIN,
                XML_GEN_TS = @XML_GEN_TS
			    where 
				IRP_ACCOUNT_NUMBER = @IRP_ACCOUNT_NUMBER
				and FLEET_NUMBER = @FLEET_NUMBER
				and FLEET_EXPIRE_DATE = @FLEET_EXPIRE_DATE
";

        /// <summary>
        /// Removes only the row with the given UID1; rows are never deleted here by the natural
        /// key.
        /// </summary>
        private static String SQL_DELETE_MCS_CVIEW_DRIVER_28_CARRIER = @"Delete from " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28_CARRIER
            where UID1 = @UID1";

        /// <summary>
        /// TRUNCATE empties the whole table at once; no WHERE clause is possible.
        /// </summary>
        private static String TRUNCATE_FROM_MCS_CVIEW_DRIVER_28_CARRIER = "TRUNCATE TABLE " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_28_CARRIER";

        /// <summary>
        /// Returns a single column aliased MAX_ID, which getMaxId reads by that name.
        /// </summary>
        private static String GET_MAX_ID = @"SELECT MAX(UID1) AS MAX_ID FROM " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_28_CARRIER";
    }
}
