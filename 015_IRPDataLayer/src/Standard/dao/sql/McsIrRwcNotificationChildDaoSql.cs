/*
 * Reads and writes rows of the MCS_IR_RWC_NOTIFICATION_CHILD table in the SCHEMA_TRANS schema,
 * converting between table rows and McsIrRwcNotificationChildDto objects. Every public method
 * follows the same steps: take a connection from the IDao passed to the constructor, build a
 * parameterised command, fill its parameters in a fixed order, execute it, and release the command
 * and connection in a finally block. Each call opens and closes its own connection, so separate
 * calls never share a transaction. Any failure is logged at fatal level with the input data and
 * rethrown as a DaoException that wraps the original exception. The read path goes through
 * rsToDto, which maps one reader row to a new DTO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
namespace IRPDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Holds no per-call state beyond the IDao and logger set in the constructor, since each method
    /// keeps its connection, command and reader in local variables.
    /// </summary>
    public class McsIrRwcNotificationChildDaoSql : BasicDao, McsIrRwcNotificationChildDao
    {
        /// <summary>
        /// Supplies only the creation columns; UID and the LAST_UPD_* columns are not set by this
        /// statement, so any values they receive on insert do not come from the DTO.
        /// </summary>
        private static readonly string SQL_INSERT_MCS_IR_RWC_NOTIFICATION_CHILD = "Insert into " + SCHEMA_TRANS +
            @".MCS_IR_RWC_NOTIFICATION_CHILD
            (CREATE_TS,
             CREATE_USERID,
             NOTIFICATION_UID,
             WORKSTATION_ID)
            values
            (@CREATE_TS,
             @CREATE_USERID,
             @NOTIFICATION_UID,
             @WORKSTATION_ID)";

        /// <summary>
        /// rsToDto reads seven columns from this result by name, so all of them must be present in
        /// the selected row.
        /// </summary>
        private static readonly string SQL_GET_MCS_IR_RWC_NOTIFICATION_CHILD = "Select * from " + SCHEMA_TRANS + 
            @".MCS_IR_RWC_NOTIFICATION_CHILD
            where UID = @UID";

        /// <summary>
        /// Overwrites every mapped column, including CREATE_TS and CREATE_USERID, so callers must
        /// pass a DTO that still carries the original creation values or those values will be
        /// replaced.
        /// </summary>
        private static readonly string SQL_UPDATE_MCS_IR_RWC_NOTIFICATION_CHILD = "Update " + SCHEMA_TRANS +
            @".MCS_IR_RWC_NOTIFICATION_CHILD
            set CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                NOTIFICATION_UID = @NOTIFICATION_UID,
                WORKSTATION_ID = @WORKSTATION_ID
            where UID = @UID
";

        /// <summary>
        /// Filters on NOTIFICATION_UID, not on UID, so the argument acts as a parent notification
        /// key and every child row linked to it is removed; zero matching rows is not an error.
        /// </summary>
        private static readonly string SQL_DELETE_MCS_IR_RWC_NOTIFICATION_CHILD_BY_UID = "Delete from " + SCHEMA_TRANS +
            @".MCS_IR_RWC_NOTIFICATION_CHILD
            where NOTIFICATION_UID = @UID";

        /// <summary>
        /// Every method uses _daoImpl without a null check, but inside its try block, so a null
        /// argument here shows up later as a DaoException from the first call.
        /// </summary>
        public McsIrRwcNotificationChildDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrRwcNotificationChildDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// The DTO's properties are read inside the try block, so a null argument ends up as a
        /// DaoException rather than escaping as a raw exception.
        /// </summary>
        public void insertMcsIrRwcNotificationChildDto(McsIrRwcNotificationChildDto mcsIrRwcNotificationChildDto)
        {
            logger.debug("Entering McsIrRwcNotificationChildDaoSql.InsertMcsIrRwcNotificationChildDto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn=_daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_IR_RWC_NOTIFICATION_CHILD);
                // The array size must equal the number of PopulateIDbDataParameter calls below;
                // adding a column means changing both, otherwise paras[i++] runs past the end or a
                // parameter is left unfilled.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(dbCmd, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CREATE_TS", mcsIrRwcNotificationChildDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CREATE_USERID", mcsIrRwcNotificationChildDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "NOTIFICATION_UID", mcsIrRwcNotificationChildDto.NotificationUid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "WORKSTATION_ID", mcsIrRwcNotificationChildDto.WorkstationId);
                _daoImpl.AddRange(dbCmd, paras);
                // The affected-row count returned here is discarded.
                dbCmd.ExecuteNonQuery();
            }

            catch (Exception e)
            {
                // Logs the DTO's contents with the message before wrapping; the original exception
                // is passed as the inner exception, so its stack trace is kept.
                logger.fatal("Exception in McsIrRwcNotificationChildDaoSql.InsertMcsIrRwcNotificationChildDto()" +
                "-Data[" + SerializationUtil.InvokeMethods(mcsIrRwcNotificationChildDto) +
                "]:" + e.Message);
                throw new DaoException("Exception in McsIrRwcNotificationChildDaoSql.InsertMcsIrRwcNotificationChildDto():"
                    + e.Message, e);
            }
	        finally
	        {
                // Runs on success and on failure alike; the connection is closed here rather than
                // by the caller, so the method never hands back an open connection.
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrRwcNotificationChildDaoSql.InsertMcsIrRwcNotificationChildDto()");
        }

        /// <summary>
        /// Returns the row whose UID matches, or null when none does; only the first row read is
        /// mapped and any further rows are ignored.
        /// </summary>
        public McsIrRwcNotificationChildDto getMcsIrRwcNotificationChildDto(Int32 uid)
        {
            logger.debug("Entering McsIrRwcNotificationChildDaoSql.GetMcsIrRwcNotificationChildDto()");
            // This dictionary exists only for the failure log message; the query parameter itself
            // is set separately below.
            var dbParaList = new Dictionary<string, object>();
            dbParaList.Add("uid", uid);
            McsIrRwcNotificationChildDto mcsIrRwcNotificationChildDto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
	        IDataReader iDataReader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_IR_RWC_NOTIFICATION_CHILD);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "UID", uid);
                _daoImpl.AddRange(dbCmd, paras);
                iDataReader = dbCmd.ExecuteReader();
                if (iDataReader.Read())
                {
                    mcsIrRwcNotificationChildDto = rsToDto(iDataReader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrRwcNotificationChildDaoSql.GetMcsIrRwcNotificationChildDto()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(dbParaList) +
                    "]:" + e.Message);
                throw new DaoException("Exception in McsIrRwcNotificationChildDaoSql.GetMcsIrRwcNotificationChildDto():"
                    + e.Message, e);
            }
	        finally
	        {
                // The DTO has already been fully copied out of the reader by this point, so
                // nothing returned depends on the reader staying open after this block.
                if (dbCmd != null) dbCmd.Dispose();
                if (iDataReader != null) iDataReader.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrRwcNotificationChildDaoSql.GetMcsIrRwcNotificationChildDto()");
            return mcsIrRwcNotificationChildDto;
        }

        /// <summary>
        /// Uid identifies the row to change; an unmatched Uid updates nothing and raises no error,
        /// because the row count is ignored.
        /// </summary>
        public void updateMcsIrRwcNotificationChildDto(McsIrRwcNotificationChildDto mcsIrRwcNotificationChildDto)
        {
            logger.debug("Entering McsIrRwcNotificationChildDaoSql.UpdateMcsIrRwcNotificationChildDto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
	        try
	        {
                dbConn=_daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_IR_RWC_NOTIFICATION_CHILD);
                // Seven parameters, one per placeholder in the UPDATE statement: six SET columns
                // plus UID.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(dbCmd, 7);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CREATE_TS", mcsIrRwcNotificationChildDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CREATE_USERID", mcsIrRwcNotificationChildDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", mcsIrRwcNotificationChildDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_USERID", mcsIrRwcNotificationChildDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "NOTIFICATION_UID", mcsIrRwcNotificationChildDto.NotificationUid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "WORKSTATION_ID", mcsIrRwcNotificationChildDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "UID", mcsIrRwcNotificationChildDto.Uid);
                _daoImpl.AddRange(dbCmd, paras);
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrRwcNotificationChildDaoSql.UpdateMcsIrRwcNotificationChildDto()" +
                    "-Data[" + SerializationUtil.InvokeMethods(mcsIrRwcNotificationChildDto) + 
                    "]:" + e.Message);
                throw new DaoException("Exception in McsIrRwcNotificationChildDaoSql.UpdateMcsIrRwcNotificationChildDto():"
                    + e.Message, e);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrRwcNotificationChildDaoSql.UpdateMcsIrRwcNotificationChildDto()");
        }

        /// <summary>
        /// Example: passing 42 deletes every row whose NOTIFICATION_UID is 42, whatever their own
        /// UID values are.
        /// </summary>
        public void deleteMcsIrRwcNotificationChildDtoByUid(Int32 uid)
        {
            logger.debug("Entering McsIrRwcNotificationChildDaoSql.DeleteMcsIrRwcNotificationChildDto()");
            // Used only to show the argument in the fatal log entry if the delete fails.
            var dbParaList = new Dictionary<string, object>();
            dbParaList.Add("uid", uid);
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
	        try
	        {
                dbConn=_daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_IR_RWC_NOTIFICATION_CHILD_BY_UID);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "UID", uid);
                _daoImpl.AddRange(dbCmd, paras);
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrRwcNotificationChildDaoSql.DeleteMcsIrRwcNotificationChildDto()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(dbParaList) +
                    "]:" + e.Message);
                throw new DaoException("Exception in McsIrRwcNotificationChildDaoSql.DeleteMcsIrRwcNotificationChildDto():"
                    + e.Message, e);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting McsIrRwcNotificationChildDaoSql.DeleteMcsIrRwcNotificationChildDto()");
        }

        /// <summary>
        /// Returns null only for a null reader; otherwise it builds a new DTO from the reader's
        /// current row, so the caller must already have called Read and got true.
        /// </summary>
        private McsIrRwcNotificationChildDto rsToDto(IDataReader dr)
        {
        McsIrRwcNotificationChildDto mcsIrRwcNotificationChildDto = null;
	        if (dr != null)
	        {
	            mcsIrRwcNotificationChildDto = new McsIrRwcNotificationChildDto();
                mcsIrRwcNotificationChildDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsIrRwcNotificationChildDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsIrRwcNotificationChildDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrRwcNotificationChildDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                // NotificationUid and Uid are read as integers, matching the Int32 keys that the
                // get and delete methods take.
                mcsIrRwcNotificationChildDto.NotificationUid = _daoImpl.getIntValue(dr, "NOTIFICATION_UID");
                mcsIrRwcNotificationChildDto.Uid = _daoImpl.getIntValue(dr, "UID");
                mcsIrRwcNotificationChildDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return mcsIrRwcNotificationChildDto;
        }
    }
}
