/*
 * Reads and writes lock rows in the MCS_IR_INVENTORY_LOCK table, keyed by office and registration
 * fleet type, through an injected IDao that supplies connections, commands and parameters. Two
 * readers share one query that takes the most recently updated row for the pair: one returns that
 * row's LOCK_FLAG text, falling back to InventoryLockStatus.IUnlock, and the other reports whether
 * a non-empty flag is present. Two writers insert a new lock row or update the existing rows for
 * the pair, and each returns the affected row count. Each method opens its own connection,
 * releases its resources in a finally block, and logs any failure before rethrowing it as a
 * DaoException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public class InventoryLockDaoSql : BasicDao, InventoryLockDao
    {
        // SQLs
        String SQL_LockStatus_Lock_IRP_Inventory = @"SELECT TOP 1 *
        FROM   " + SCHEMA_TRANS + @".MCS_IR_INVENTORY_LOCK
        WHERE  OFFICE_ID = @OFFICE_ID AND REG_FL_TYPE = @REG_FL_TYPE
                order by LAST_UPD_TS desc 
               ";

        /// <summary>
        /// Changes every row that matches the office and type, not only the newest one. FL_EXP_MM
        /// and WORKSTATION_ID are not in the SET list, so they keep the values written at insert
        /// time.
        /// </summary>
        String SQL_UPDATE_Lock_IRP_Inventory = @"UPDATE " + SCHEMA_TRANS + @".MCS_IR_INVENTORY_LOCK
            SET    LOCK_FLAG = @LOCK_FLAG,
                    LAST_UPD_TS = @LAST_UPD_TS,
                    LAST_UPD_USERID = @LAST_UPD_USERID,
                    ACCOUNT_NBR = @ACCOUNT_NBR,
                    FL_NBR = @FL_NBR,
                    FL_EXP_CCYY = @FL_EXP_CCYY,                    
                    SUP_NBR = @SUP_NBR                         
            WHERE  OFFICE_ID = @OFFICE_ID       
                    AND REG_FL_TYPE = @REG_FL_TYPE   
                ";

        /// <summary>
        /// Writes all eleven columns for one new row, including FL_EXP_MM and WORKSTATION_ID, which
        /// the update never touches.
        /// </summary>
        String LOCK_IRP_INVENTORY = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_INVENTORY_LOCK
                                            (LOCK_FLAG
                                            ,LAST_UPD_TS
                                            ,ACCOUNT_NBR
                                            ,FL_NBR
                                            ,FL_EXP_CCYY
                                            ,FL_EXP_MM
                                            ,SUP_NBR
                                            ,LAST_UPD_USERID
                                            ,REG_FL_TYPE
                                            ,OFFICE_ID
                                            ,WORKSTATION_ID
                                            )
                                      VALUES
                                            ( @LOCK_FLAG
                                            , @LAST_UPD_TS
                                            , @ACCOUNT_NBR
                                            , @FL_NBR
                                            , @FL_EXP_CCYY
                                            , @FL_EXP_MM
                                            , @SUP_NBR
                                            , @LAST_UPD_USERID
                                            , @REG_FL_TYPE
                                            , @OFFICE_ID
                                            , @WORKSTATION_ID
                                            )";

        /// <summary>
        /// The inherited _daoImpl, logger and _isInitialized are all set here, so every data method
        /// relies on this constructor having run with a usable IDao.
        /// </summary>
        public InventoryLockDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(InventoryLockDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// Returns the stored flag text as it is. A missing row or a NULL LOCK_FLAG both come back
        /// as IUnlock, so callers cannot tell "no row" from "unlocked".
        /// </summary>
        public String searchLockStatus_Lock_IRP_Inventory(String cmv_fl_type, String office_id)
        {
            logger.debug("Entering InventoryLockDaoSql.searchLockStatus_Lock_IRP_Inventory()");
            IDbConnection objCnn = null;
            IDbCommand objCmd = null;
            IDataReader objReader = null;
            try
            {
                objCnn = _daoImpl.getDatabaseConnection();
                objCmd = _daoImpl.CreateIDbCommand(objCnn, SQL_LockStatus_Lock_IRP_Inventory);

                // Two parameters are created to match the @REG_FL_TYPE and @OFFICE_ID placeholders
                // in the shared query.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(objCmd, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "REG_FL_TYPE", cmv_fl_type);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "OFFICE_ID", office_id);

                _daoImpl.AddRange(objCmd, parameters);
                objReader = objCmd.ExecuteReader();
                if (objReader != null)
                {
                    if (objReader.Read())
                    {
                        // Only the first row is read, which is the newest because of the ORDER BY.
                        // A NULL flag maps to IUnlock; any other value is converted to its string
                        // form unchanged.
                        String strLockFlg = objReader["LOCK_FLAG"] == System.DBNull.Value ? InventoryLockStatus.IUnlock : Convert.ToString(objReader["LOCK_FLAG"]);
                        return strLockFlg;
                    }
                    else
                    {
                        return InventoryLockStatus.IUnlock;
                    }
                }
                else
                {
                    return InventoryLockStatus.IUnlock;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton InventoryLockDaoSql.searchLockStatus_Lock_IRP_Inventory() Exception @ " + e.Message, e);
                throw new DaoException("Exception @ InventoryLockDaoSql.searchLockStatus_Lock_IRP_Inventory() @ " + e.Message, e);
            }
            finally
            {
                // Resources are released in reverse order of creation: reader, then command, then
                // connection. This runs on both the return and the exception paths.
                if (objReader != null) objReader.Close();
                if (objCmd != null) { objCmd.Cancel(); objCmd.Dispose(); }
                if (objCnn != null) objCnn.Close();
                logger.debug("Exiting InventoryLockDaoSql.searchLockStatus_Lock_IRP_Inventory()");
            }
        }

        /// <summary>
        /// Runs the same query as searchLockStatus_Lock_IRP_Inventory but asks a narrower question.
        /// The result is true only when the newest row for the pair has a non-NULL, non-empty
        /// LOCK_FLAG.
        /// </summary>
        public Boolean checkExist_Lock_IRP_Inventory(String cmv_fl_type, String office_id)
        {
            logger.debug("Entering InventoryLockDaoSql.checkExist_Lock_IRP_Inventory()");
            IDbConnection objCnn = null;
            IDbCommand objCmd = null;
            IDataReader objReader = null;
            try
            {
                objCnn = _daoImpl.getDatabaseConnection();
                objCmd = _daoImpl.CreateIDbCommand(objCnn, SQL_LockStatus_Lock_IRP_Inventory);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(objCmd, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "REG_FL_TYPE", cmv_fl_type);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "OFFICE_ID", office_id);

                _daoImpl.AddRange(objCmd, parameters);
                objReader = objCmd.ExecuteReader();
                if (objReader != null)
                {
                    if (objReader.Read())
                    {
                        // NULL maps to an empty string here rather than to IUnlock, so a row whose
                        // flag is NULL counts as not existing. For example, a newest row with
                        // LOCK_FLAG NULL yields false even though a row is present.
                        String strLockFlg = objReader["LOCK_FLAG"] == System.DBNull.Value ? "" : Convert.ToString(objReader["LOCK_FLAG"]);
                        if (strLockFlg != string.Empty)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton InventoryLockDaoSql.checkExist_Lock_IRP_Inventory() Exception @ " + e.Message, e);
                throw new DaoException("Exception @ InventoryLockDaoSql.checkExist_Lock_IRP_Inventory() @ " + e.Message, e);
            }
            finally
            {
                if (objReader != null) objReader.Close();
                if (objCmd != null) { objCmd.Cancel(); objCmd.Dispose(); }
                if (objCnn != null) objCnn.Close();
                logger.debug("Exiting InventoryLockDaoSql.checkExist_Lock_IRP_Inventory()");
            }
        }

        /// <summary>
        /// The inner try logs any failure and wraps it as a DaoException, and the outer finally
        /// then releases the connection objects. A result of 0 means no row matched the office and
        /// type.
        /// </summary>
        public int updateLock_IRP_Inventory(String lockOpFlag, int can, int fleetNo, int flExpCcYy, int suppNo, String lastUpdUserId, DateTime lastUpdTS, String cmv_fl_type, String office_id)
        {
            logger.debug("Entering InventoryLockDaoSql.updateLock_IRP_Inventory()");
            IDbConnection objCnn = null;
            IDbCommand objCmd = null;
            IDataReader objReader = null;
            int upd = 0;
            try
            {
                try
                {
                    objCnn = _daoImpl.getDatabaseConnection();
                    objCmd = _daoImpl.CreateIDbCommand(objCnn, SQL_UPDATE_Lock_IRP_Inventory);

                    // Nine parameters are created, matching the nine placeholders in the UPDATE.
                    // OFFICE_ID and REG_FL_TYPE feed only the WHERE clause.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(objCmd, 9);
                    _daoImpl.PopulateIDbDataParameter(parameters[0], "LOCK_FLAG", lockOpFlag);
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "ACCOUNT_NBR", can);
                    _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_NBR", fleetNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_CCYY", flExpCcYy);
                    _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR", suppNo);
                    _daoImpl.PopulateIDbDataParameter(parameters[5], "LAST_UPD_USERID", lastUpdUserId);
                    _daoImpl.PopulateIDbDataParameter(parameters[6], "LAST_UPD_TS", lastUpdTS);

                    _daoImpl.PopulateIDbDataParameter(parameters[7], "REG_FL_TYPE", cmv_fl_type);
                    _daoImpl.PopulateIDbDataParameter(parameters[8], "OFFICE_ID", office_id);

                    _daoImpl.AddRange(objCmd, parameters);
                    // The value is the number of rows changed. It can exceed 1 when several rows
                    // share the same office and type.
                    upd = objCmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    logger.fatal("Excepton InventoryLockDaoSql.updateLock_IRP_Inventory() Exception @ " + e.Message, e);
                    throw new DaoException("Exception @ InventoryLockDaoSql.updateLock_IRP_Inventory() @ " + e.Message, e);
                }
            }
            finally
            {
                if (objReader != null) objReader.Close();
                if (objCmd != null) { objCmd.Cancel(); objCmd.Dispose(); }
                if (objCnn != null) objCnn.Close();
            }
            // This is reached only after a successful update, because a thrown DaoException leaves
            // the method before this line.
            logger.debug("Exiting InventoryLockDaoSql.updateLock_IRP_Inventory()");
            return upd;
        }

        /// <summary>
        /// Inserts one new lock row without checking for an existing row for the pair. The read
        /// queries then pick whichever row has the latest LAST_UPD_TS.
        /// </summary>
        public int lock_IRP_Inventory(String lockOpFlag, int can, int fleetNo, int flExpCcYy, int flExpMonth, int suppNo, String lastUpdUserId, DateTime lastUpdTS, String cmv_fl_type, String office_id, String workstationId)
        {
            logger.debug("Entering  in InventoryLockDaoSql.lock_IRP_Inventory()");
            int recordsInserted = 0;
            IDbConnection objCnn = null;
            IDbCommand objCmd = null;
            IDataReader objReader = null;
            try
            {
                objCnn = _daoImpl.getDatabaseConnection();
                objCmd = _daoImpl.CreateIDbCommand(objCnn, LOCK_IRP_INVENTORY);
                // Eleven parameters are created, one for each column in the INSERT list. FL_EXP_MM
                // and WORKSTATION_ID appear here but not in the update.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(objCmd, 11);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "LOCK_FLAG", lockOpFlag);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "ACCOUNT_NBR", can);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "FL_EXP_MM", flExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(parameters[6], "LAST_UPD_USERID", lastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parameters[7], "LAST_UPD_TS", lastUpdTS);

                _daoImpl.PopulateIDbDataParameter(parameters[8], "REG_FL_TYPE", cmv_fl_type);
                _daoImpl.PopulateIDbDataParameter(parameters[9], "OFFICE_ID", office_id);
                _daoImpl.PopulateIDbDataParameter(parameters[10], "WORKSTATION_ID", workstationId);

                _daoImpl.AddRange(objCmd, parameters);
                // The affected-row count from ExecuteNonQuery is passed through ToString and
                // int.Parse, so the returned value equals that count. One VALUES row is inserted.
                recordsInserted = int.Parse(objCmd.ExecuteNonQuery().ToString());
            }
            catch (Exception e)
            {
                // Logs the whole exception text, including its stack trace, rather than only its
                // Message.
                logger.fatal("Exception in InventoryLockDaoSql.lock_IRP_Inventory() - Exception @ " + e);
                throw new DaoException("Exception @  InventoryLockDaoSql.lock_IRP_Inventory() @ " + e.Message, e);
            }
            finally
            {
                // The reader is never assigned in this method, so only the command and the
                // connection are actually released here.
                if (objReader != null) objReader.Close();
                if (objCmd != null) objCmd.Dispose();
                if (objCnn != null) objCnn.Close();
            }
            // Logged only after a successful insert, because an exception leaves the method from
            // the catch block before this line.
            logger.debug("Ending of InventoryLockDaoSql.lock_IRP_Inventory()");

            return recordsInserted;
        }
    }
}
