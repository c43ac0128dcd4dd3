/*
 * Reads and writes rows of the MCS_USER_ACTIVITY table and pages through the DATABASECHANGELOG
 * table of either the CD or the TRANS schema. Each public method opens its own connection through
 * the injected IDao, builds a command from one of the SQL strings held in the fields, fills named
 * parameters through the IDao helpers, runs it, and closes the connection in a finally block. Rows
 * read back are mapped column by column by rsToDto. Failures are logged at fatal level and
 * rethrown as a new Exception that keeps the original as its inner exception; getMcsUserActivity
 * does this only for DbException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// DAO for managing ActivityLog information
    /// </summary>
	public class McsUserActivityDaoSql : BasicDao, McsUserActivityDao
    {
        
		/// <summary>
		/// The column list and the VALUES list both name 29 columns in the same order, each bound
		/// to a parameter of the same name; insertMcsUserActivityDto fills exactly these 29.
		/// </summary>
		private static String SQL_INSERT_MCS_USER_ACTIVITY = "Insert into " + SCHEMA_TRANS + ".MCS_USER_ACTIVITY\r\n            (ACCOUNT_NBR,                              \r\n       ACTIVITY_CODE,                            \r\n       APPLICATION_TYPE,                         \r\n       FL_EXP_CCYY,                              \r\n       FL_EXP_MM,                                \r\n       FL_NBR,                                   \r\n       FUEL_TYPE,                                \r\n       IP_ADDR,                                  \r\n       LAST_UPD_TS,                              \r\n       LAST_UPD_USERID,                          \r\n       SUP_NBR,                                  \r\n       USER_ID,                                  \r\n       USER_TS,                                  \r\n       VEH_ID,                                   \r\n       WEB_USER,                                 \r\n       OFFICE_ID,                                \r\n       WORKSTATION_ID,\r\n       PERMIT_CD,\r\n       PERMIT_CCYY, PERMIT_MM , \r\n       SEQ_NBR,PERMIT_SEQ_NBR,APPLICATION_NBR,PERMIT_NBR,PERMIT_CATEGORY,ACTIVITY_DETAILS,KEY_NAME,KEY_IDX,USER_ACTIVITY_UID)                       \r\nVALUES                                           \r\n      (@ACCOUNT_NBR,                             \r\n       @ACTIVITY_CODE,                           \r\n       @APPLICATION_TYPE,                        \r\n       @FL_EXP_CCYY,                             \r\n       @FL_EXP_MM,                               \r\n       @FL_NBR,                                  \r\n       @FUEL_TYPE,                               \r\n       @IP_ADDR,                                 \r\n       @LAST_UPD_TS,                             \r\n       @LAST_UPD_USERID,                         \r\n       @SUP_NBR,                                 \r\n       @USER_ID,                                 \r\n       @USER_TS,                                 \r\n       @VEH_ID,                                  \r\n       @WEB_USER,                                \r\n       @OFFICE_ID,                               \r\n       @WORKSTATION_ID,\r\n       @PERMIT_CD,\r\n       @PERMIT_CCYY, @PERMIT_MM , \r\n       @SEQ_NBR,@PERMIT_SEQ_NBR,@APPLICATION_NBR,@PERMIT_NBR,@PERMIT_CATEGORY,@ACTIVITY_DETAILS,@KEY_NAME,@KEY_IDX,@USER_ACTIVITY_UID)";
		
		/// <summary>
		/// USER_ID together with USER_TS is the key used for lookup, update and delete; the select
		/// returns every column so rsToDto can read each one by name.
		/// </summary>
		private static String SQL_GET_MCS_USER_ACTIVITY = "Select * from " + SCHEMA_TRANS + ".MCS_USER_ACTIVITY\r\n            where USER_ID = @USER_ID\r\n              and USER_TS = @USER_TS";
		
		/// <summary>
		/// Sets 17 columns and uses USER_ID and USER_TS only to pick the row; the PERMIT columns,
		/// SEQ_NBR, APPLICATION_NBR, KEY_NAME and KEY_IDX are not in the SET list, so an update
		/// keeps their stored values.
		/// </summary>
		private static String SQL_UPDATE_MCS_USER_ACTIVITY = "Update " + SCHEMA_TRANS + ".MCS_USER_ACTIVITY\r\n            set ACCOUNT_NBR = @ACCOUNT_NBR,\r\n                ACTIVITY_CODE = @ACTIVITY_CODE,\r\n                APPLICATION_TYPE = @APPLICATION_TYPE,\r\n                FL_EXP_CCYY = @FL_EXP_CCYY,\r\n                FL_EXP_MM = @FL_EXP_MM,\r\n                FL_NBR = @FL_NBR,\r\n                FUEL_TYPE = @FUEL_TYPE,\r\n                IP_ADDR = @IP_ADDR,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                OFFICE_ID = @OFFICE_ID,\r\n                SUP_NBR = @SUP_NBR,\r\n                VEH_ID = @VEH_ID,\r\n                WEB_USER = @WEB_USER,\r\n                WORKSTATION_ID = @WORKSTATION_ID,\r\n                ACTIVITY_DETAILS = @ACTIVITY_DETAILS,\r\n                USER_ACTIVITY_UID =@USER_ACTIVITY_UID\r\n            where USER_ID = @USER_ID\r\n              and USER_TS = @USER_TS\r\n";
		
		/// <summary>
		/// Removes whichever rows match both key values; when no row matches, the statement still
		/// succeeds.
		/// </summary>
		private static String SQL_DELETE_MCS_USER_ACTIVITY = "Delete from " + SCHEMA_TRANS + ".MCS_USER_ACTIVITY\r\n            where USER_ID = @USER_ID\r\n              and USER_TS = @USER_TS";

        /// <summary>
        /// Reads the change log of the CD schema, newest LAST_UPD_TS first; getDatabaseChangeLog
        /// passes this text to the paging helpers rather than running it directly.
        /// </summary>
        private static String SQL_GET_CD_TABLE_DATABASECHANGELOG = "SELECT * from " + SCHEMA_CD + ".DATABASECHANGELOG ORDER BY LAST_UPD_TS DESC";

        /// <summary>
        /// Same query against the TRANS schema, chosen when the database type is TRANS.
        /// </summary>
        private static String SQL_GET_TRANS_TABLE_DATABASECHANGELOG = "SELECT * from " + SCHEMA_TRANS + ".DATABASECHANGELOG ORDER BY LAST_UPD_TS DESC";

        /// <summary>
        /// Has no WHERE clause of its own; getMcsUserActivity appends the filter built from its
        /// arguments, and the trailing space keeps that text apart from the table name. Unlike the
        /// other strings, it uses BasicDao.SCHEMA and is an instance field.
        /// </summary>
        private String SQL_GET_MCS_USER_ACTIVITY_FROM_INVOICE = "SELECT * FROM " + BasicDao.SCHEMA + ".MCS_USER_ACTIVITY ";

        /// <summary>
        /// implementation class of DAO for MCS_USER_ACTIVITY table
        /// </summary>
        /// <param name="daoImpl">object of implementation class</param>
        public McsUserActivityDaoSql(IDao daoImpl)
        {
            // The IDao does all provider-specific work (connections, commands, parameters, typed
            // column reads), so every method below depends on it being set here.
            _daoImpl = daoImpl;            
            logger = new AppLogger(typeof(McsUserActivityDaoSql));
            _isInitialized = true;            
        }

        /// <summary>
        /// method to insert an record in MCS_USER_ACTIVITY table
        /// </summary>
        /// <param name="activityLogDto">activityLogDto</param>
        public void insertMcsUserActivityDto(McsUserActivityDto activityLogDto)
        {
            logger.debug("Entering McsUserActivityDaoSql.insertMcsUserActivityDto()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            try
            {
                // Every call opens a fresh connection, which the finally block closes whether or
                // not the insert succeeds.
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_INSERT_MCS_USER_ACTIVITY);
                // The slot count must equal the number of Populate calls below, because each call
                // writes the next index; one call too many would run past the end of the array.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCommand, 29);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prams[i++], "USER_ID", activityLogDto.UserId);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "USER_TS", activityLogDto.UserTs);
                // A value longer than 14 characters keeps only its first 14, so a 20-character
                // address is stored as characters 0 to 13; a null IpAddr throws on Length, and the
                // catch below wraps that.
                _daoImpl.PopulateIDbDataParameter(prams[i++], "IP_ADDR", activityLogDto.IpAddr.Length>14? activityLogDto.IpAddr.Substring(0,14):activityLogDto.IpAddr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "ACTIVITY_CODE", activityLogDto.ActivityCode);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "APPLICATION_TYPE", activityLogDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_CCYY", activityLogDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_MM", activityLogDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "VEH_ID", activityLogDto.VehId);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "ACCOUNT_NBR", activityLogDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_NBR", activityLogDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "SUP_NBR", activityLogDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FUEL_TYPE", activityLogDto.FuelType);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "WEB_USER", activityLogDto.WebUser);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "LAST_UPD_TS", activityLogDto.LastUpdTs);
                // The user id is stored upper-cased; a null LastUpdUserid throws here and is
                // wrapped by the catch.
                _daoImpl.PopulateIDbDataParameter(prams[i++], "LAST_UPD_USERID", activityLogDto.LastUpdUserid.ToUpper());
                _daoImpl.PopulateIDbDataParameter(prams[i++], "OFFICE_ID", activityLogDto.OfficeId);
                // Same 14-character cut as the IP address, with the same behaviour on null.
                _daoImpl.PopulateIDbDataParameter(prams[i++], "WORKSTATION_ID", activityLogDto.WorkstationId.Length>14? activityLogDto.WorkstationId.Substring(0,14):activityLogDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "PERMIT_CD", activityLogDto.PermitCode);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "PERMIT_CCYY", activityLogDto.PermitYear);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "SEQ_NBR", activityLogDto.SequenceNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "PERMIT_SEQ_NBR", activityLogDto.PermitSequenceNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "APPLICATION_NBR", activityLogDto.ApplicationNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "PERMIT_NBR", activityLogDto.PermitNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "PERMIT_CATEGORY", activityLogDto.PermitCatagery);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "ACTIVITY_DETAILS", activityLogDto.ActivityDetails);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "PERMIT_MM", activityLogDto.PermitMm);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "KEY_NAME", activityLogDto.KeyName);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "KEY_IDX", activityLogDto.KeyIndex);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "USER_ACTIVITY_UID", activityLogDto.UserActivityUid);
                // AddRange attaches all filled slots to the command at once; it has to run before
                // the command executes, or the named placeholders would have no values.
                _daoImpl.AddRange(dbCommand, prams);
                // Runs the single INSERT; any error raised by the database comes back as an
                // exception and is wrapped below.
                dbCommand.ExecuteNonQuery();
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsUserActivityDaoSql.insertMcsUserActivityDto():" + e.Message);
                // The new Exception repeats the original message after the method name and keeps
                // the original as its inner exception, so callers can still reach the provider
                // error.
                throw new Exception("Exception in McsUserActivityDaoSql.insertMcsUserActivityDto():" + e.Message, e);
            }
            finally
            {
                // Both null checks cover a failure that happened before the command or the
                // connection was created.
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("Exiting McsUserActivityDaoSql.insertMcsUserActivityDto()");
        }
        /// <summary>
        /// method to retrieves an McsUserActivityDto
        /// </summary>
		/// <param name="userId">userId</param>
		/// <param name="userTs">userTs</param>
        /// <returns>McsUserActivityDto</returns>
        public McsUserActivityDto getMcsUserActivityDto(String userId, DateTime userTs)
        {
            logger.debug("Entering McsUserActivityDaoSql.getMcsUserActivityDto()");
            // Stays null unless a row is found, so callers must handle null for a key that is not
            // in the table.
            McsUserActivityDto mcsUserActivityDto = null;
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_MCS_USER_ACTIVITY);
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prams[i++], "USER_ID", userId);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "USER_TS", userTs);
                _daoImpl.AddRange(dbCommand, prams);
               
                dataReader = dbCommand.ExecuteReader();
                // Only the first matching row is mapped; any further rows with the same key are
                // ignored.
                if (dataReader.Read())
                {
                    mcsUserActivityDto = rsToDto(dataReader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsUserActivityDaoSql.getMcsUserActivityDto():" + e.Message);
                throw new Exception("Exception in McsUserActivityDaoSql.getMcsUserActivityDto():" + e.Message, e);
            }
            finally
            {
                // Runs even when mapping fails, so the command, reader and connection are each
                // released on every path once created.
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.debug("Exiting McsUserActivityDaoSql.getMcsUserActivityDto()");
            return mcsUserActivityDto;
        }
		/// <summary>
        /// method to update a record in MCS_USER_ACTIVITY table
        /// </summary>
        /// <param name="mcsUserActivityDto">mcsUserActivityDto</param>
        public void updateMcsUserActivityDto(McsUserActivityDto mcsUserActivityDto) {
            logger.debug("Entering McsUserActivityDaoSql.updateMcsUserActivityDto()");
          	IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            try {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_UPDATE_MCS_USER_ACTIVITY);
                // 19 slots: the 17 SET values plus USER_ID and USER_TS for the WHERE clause.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCommand, 19);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prams[i++], "ACCOUNT_NBR", mcsUserActivityDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "ACTIVITY_CODE", mcsUserActivityDto.ActivityCode);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "APPLICATION_TYPE", mcsUserActivityDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_CCYY", mcsUserActivityDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_MM", mcsUserActivityDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_NBR", mcsUserActivityDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FUEL_TYPE", mcsUserActivityDto.FuelType);
                // Values go in as they are here: insert's 14-character cut on IpAddr and
                // WorkstationId and its upper-casing of LastUpdUserid are not applied in this
                // method.
                _daoImpl.PopulateIDbDataParameter(prams[i++], "IP_ADDR", mcsUserActivityDto.IpAddr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "LAST_UPD_TS", mcsUserActivityDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "LAST_UPD_USERID", mcsUserActivityDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "OFFICE_ID", mcsUserActivityDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "SUP_NBR", mcsUserActivityDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "VEH_ID", mcsUserActivityDto.VehId);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "WEB_USER", mcsUserActivityDto.WebUser);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "WORKSTATION_ID", mcsUserActivityDto.WorkstationId);
                // These two values locate the row rather than change it; the row count from
                // ExecuteNonQuery is not checked, so when no row matches the method still returns
                // normally.
                _daoImpl.PopulateIDbDataParameter(prams[i++], "USER_ID", mcsUserActivityDto.UserId);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "USER_TS", mcsUserActivityDto.UserTs);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "ACTIVITY_DETAILS", mcsUserActivityDto.ActivityDetails);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "USER_ACTIVITY_UID", mcsUserActivityDto.UserActivityUid);             
                _daoImpl.AddRange(dbCommand, prams);
                dbCommand.ExecuteNonQuery();     
            }
            catch(Exception e) {
                logger.fatal("Exception in McsUserActivityDaoSql.updateMcsUserActivityDto():" + e.Message);
                throw new Exception("Exception in McsUserActivityDaoSql.updateMcsUserActivityDto():" + e.Message, e);
            }
            finally {
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("Exiting McsUserActivityDaoSql.updateMcsUserActivityDto()");
        }
		/// <summary>
        /// method to delete a record in MCS_USER_ACTIVITY table
        /// </summary>
		/// <param name="userId">userId</param>
		/// <param name="userTs">userTs</param>
        public void deleteMcsUserActivityDto(String userId, DateTime userTs) {
            logger.debug("Entering McsUserActivityDaoSql.deleteMcsUserActivityDto()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            try {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_DELETE_MCS_USER_ACTIVITY);
                // Two slots for the key pair; every row matching both values is removed.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prams[i++], "USER_ID", userId);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "USER_TS", userTs);
                _daoImpl.AddRange(dbCommand, prams);
                // The affected-row count is discarded, so deleting a key that is not present
                // returns normally.
                dbCommand.ExecuteNonQuery();    
            }
            catch(Exception e) {
                logger.fatal("Exception in McsUserActivityDaoSql.deleteMcsUserActivityDto():" + e.Message);
                throw new Exception("Exception in McsUserActivityDaoSql.deleteMcsUserActivityDto():" + e.Message, e);
            }
            finally {
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("Exiting McsUserActivityDaoSql.deleteMcsUserActivityDto()");
        }
        /// <summary>
        /// method to load McsUserActivityDto from IDataReader
        /// </summary>
		/// <param name="dr">dr</param>
        /// <returns>McsUserActivityDto</returns>
        private McsUserActivityDto rsToDto(IDataReader dr) {
            // Returns null only when dr is null; otherwise it maps the row the reader is currently
            // on, so the caller must already have called Read() and got true.
            McsUserActivityDto mcsUserActivityDto = null;
            if (dr != null) {
                mcsUserActivityDto = new McsUserActivityDto();
                // Each column is read by name through the IDao typed getters, so the query must
                // return every column named here; how NULL database values become int, short, long
                // or DateTime is decided by those getters.
                mcsUserActivityDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsUserActivityDto.ActivityCode = _daoImpl.getStringValue(dr, "ACTIVITY_CODE");
                mcsUserActivityDto.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                mcsUserActivityDto.FlExpCcyy = _daoImpl.getIntValue(dr, "FL_EXP_CCYY");
                mcsUserActivityDto.FlExpMm = _daoImpl.getIntValue(dr, "FL_EXP_MM");
                mcsUserActivityDto.FlNbr = _daoImpl.getIntValue(dr, "FL_NBR");
                mcsUserActivityDto.FuelType = _daoImpl.getStringValue(dr, "FUEL_TYPE");
                mcsUserActivityDto.SupNbr = _daoImpl.getIntValue(dr, "SUP_NBR");
                mcsUserActivityDto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
                mcsUserActivityDto.UserTs = _daoImpl.getDateTimeValue(dr, "USER_TS");
                mcsUserActivityDto.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
                mcsUserActivityDto.WebUser = _daoImpl.getStringValue(dr, "WEB_USER");
                mcsUserActivityDto.ActivityDetails = _daoImpl.getStringValue(dr, "ACTIVITY_DETAILS");
                mcsUserActivityDto.PermitCode = _daoImpl.getStringValue(dr, "PERMIT_CD");
                // PERMIT_CCYY and PERMIT_MM are read as short, while the other year and month
                // columns are read as int.
                mcsUserActivityDto.PermitYear = _daoImpl.getShortValue(dr, "PERMIT_CCYY");
                mcsUserActivityDto.SequenceNbr = _daoImpl.getIntValue(dr, "SEQ_NBR");
                mcsUserActivityDto.PermitSequenceNbr = _daoImpl.getIntValue(dr, "PERMIT_SEQ_NBR");
                mcsUserActivityDto.ApplicationNbr = _daoImpl.getIntValue(dr, "APPLICATION_NBR");
                mcsUserActivityDto.PermitNbr = _daoImpl.getStringValue(dr, "PERMIT_NBR");
                mcsUserActivityDto.PermitCatagery = _daoImpl.getStringValue(dr, "PERMIT_CATEGORY");
                mcsUserActivityDto.PermitMm = _daoImpl.getShortValue(dr, "PERMIT_MM");                
                mcsUserActivityDto.KeyName = _daoImpl.getStringValue(dr, "KEY_NAME");
                mcsUserActivityDto.KeyIndex = _daoImpl.getStringValue(dr, "KEY_IDX");
                mcsUserActivityDto.UserActivityUid = _daoImpl.getLongValue(dr, "USER_ACTIVITY_UID");
                mcsUserActivityDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsUserActivityDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsUserActivityDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsUserActivityDto.IpAddr = _daoImpl.getStringValue(dr, "IP_ADDR");
                mcsUserActivityDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return mcsUserActivityDto;
        }

        /// <summary>
        /// method to get DataBaseChangeLog
        /// </summary>
        /// <param name="currentindex">currentindex</param>
        /// <param name="sortExpression">sortExpression</param>
        /// <param name="SortDirection">sortDirection</param>
        /// <param name="count">count</param>
        /// <param name="DatabaseType">databaseType</param>
        /// <param name="totalCount">totalCount</param>
        /// <returns>dataset</returns>
        public DataSet getDatabaseChangeLog(int currentindex, string sortExpression, SortDirection SortDirection, int count, string DatabaseType, ref int totalCount)
        {
            Dictionary<String, Object> paramList =
                    new Dictionary<string, object>();
            DataSet dataSet = new DataSet();
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDbDataAdapter dbDataAdapter = null;
            // Any value other than ASCENDING sorts descending.
            String order = SortDirection == SortDirection.ASCENDING ? "ASC" : "DESC";
            try
            {
                dbDataAdapter = _daoImpl.CreateIDbDataAdapter();
                String sq=string.Empty;
                // The match ignores case, so "cd" and "Cd" both pick the CD query; any other value
                // than CD or TRANS selects neither query.
                if (StringUtil.equalsIgnoreCase(DatabaseType, "CD"))
                    sq = SQL_GET_CD_TABLE_DATABASECHANGELOG;
                else if (StringUtil.equalsIgnoreCase(DatabaseType, "TRANS"))
                    sq = SQL_GET_TRANS_TABLE_DATABASECHANGELOG;
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, sq);
                // Zero slots, since the change-log queries take no parameters; the paging helpers
                // still expect an array.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCommand, 0);
                // A totalCount of -1 asks givePagedCount for a fresh count; any other value is
                // passed on as it is, so a caller paging through results can keep the count from
                // the first call and skip recounting. Because totalCount is passed by ref, the new
                // count goes back to the caller.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(dbConnection, prams, sq);
                }
                // givePaged builds the command for one page from currentindex, count,
                // sortExpression and order, and that command becomes the adapter's SelectCommand;
                // how currentindex and count map to rows is decided by givePaged.
                dbDataAdapter.SelectCommand = _daoImpl.givePaged(dbConnection, prams, sq, currentindex, count, sortExpression, order, totalCount);
                // Fill runs the paged select and loads its rows into dataSet, which the method
                // returns.
                dbDataAdapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                
                logger.fatal("Exception in McsUserActivityDaoSql.getDatabaseChangeLog()-Data[" + SerializationUtil.GiveStringOfParas(paramList) + "]:" + e.Message);
                throw new Exception("Exception in McsUserActivityDaoSql.getDatabaseChangeLog():" + e.Message, e);
            }
            finally
            {
                // The command created here is disposed and the connection closed. The command
                // built by givePaged is owned by the adapter.
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("Exiting McsUserActivityDaoSql.getDatabaseChangeLog()");
            return dataSet;
        }

        /// <summary>
        /// method to get MCS activity from invoice
        /// </summary>
        /// <param name="activityCode">activityCode</param>
        /// <param name="invoiceNo">invoiceNo</param>
        /// <returns>McsUserActivityDto</returns>
        public McsUserActivityDto getMcsUserActivity(String activityCode, int invoiceNo)
        {

            logger.debug("entering ActivityLogDaoSql.getMcsUserActivity()");
            // Starts as an empty DTO rather than null, so when no row matches the caller gets a
            // blank object, unlike getMcsUserActivityDto, which returns null.
            McsUserActivityDto mcsUserActivityDto = new McsUserActivityDto();
            Dictionary<String, Object> paramList =
                new Dictionary<string, object>();
            // These entries are used only to build the failure log message.
            paramList.Add("activityCode", activityCode);
            paramList.Add("invoiceNo", invoiceNo);
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;
            try
            {
                String query = SQL_GET_MCS_USER_ACTIVITY_FROM_INVOICE;
                String concatQry = "";
                int cntConBindVar = 0;
                int value = 0;
                

                // Each filter is added only when its argument is set: a non-null activityCode and
                // an invoiceNo above zero. cntConBindVar counts them so the parameter array gets
                // one slot per bind variable. With code "X" and invoice 42 both filters apply and
                // two slots are made; with null and 0 no filter is added and the base SELECT runs
                // over the whole table.
                if (activityCode != null)
                {                    
                    // The single @ACTIVITY_CODE placeholder means the IN list holds one bound
                    // value, so a comma-separated activityCode is matched as one whole string.
                    concatQry = ConcateSqlQueryUtil.concateSqlQuery(concatQry, "ACTIVITY_CODE IN (@ACTIVITY_CODE) \n");
                    cntConBindVar++;
                }
                if (invoiceNo > 0)
                {

                    // The invoice number is matched against the KEY_IDX column.
                    concatQry = ConcateSqlQueryUtil.concateSqlQuery(concatQry, "KEY_IDX = @KEY_IDX \n");
                    cntConBindVar++;
                }
              
                String sqlstmt = query + concatQry;
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, sqlstmt);
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCommand, cntConBindVar);

                // These checks repeat the ones above in the same order, so value fills the slots
                // in step with the count made by cntConBindVar.
                if (activityCode != null)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[value++], "ACTIVITY_CODE", activityCode);
                }
                if (invoiceNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[value++], "KEY_IDX", invoiceNo);
                }
                _daoImpl.AddRange(dbCommand, prams);
                dataReader = dbCommand.ExecuteReader();             
              
                // Only the first row is mapped; the query has no ORDER BY, so when several rows
                // match, which one comes first is left to the database.
                if (dataReader.Read())
                {
                    mcsUserActivityDto = rsToDto(dataReader);
                }
            }
            catch (DbException e)
            {
                string paramValues = AppUtil.GiveStringOfParas(paramList);
                logger.fatal("Exception in ActivityLogDaoSql.getMcsUserActivity() -Data[" + paramValues + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ ActivityLogDaoSql.getMcsUserActivity() @ " + e.Message, e);
            }
            finally
            {
                // Same cleanup as in getMcsUserActivityDto: the command, the reader, then the
                // connection, each only if it was created.
                if (dbCommand != null) dbCommand.Dispose(); if (dataReader != null) dataReader.Close(); if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("exiting ActivityLogDaoSql.getMcsUserActivity()");
            return mcsUserActivityDto;
        }
    }
}
