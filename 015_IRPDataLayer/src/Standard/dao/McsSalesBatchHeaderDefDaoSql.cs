/*
 * Stores and loads rows of the MCS_SALES_BATCH_HEADER_DEF table through ADO.NET interfaces. Every
 * connection, command and parameter is made by the injected IDao. Each public method opens its own
 * connection, builds a command from one of the static SQL strings, binds named parameters from a
 * DTO or an int, runs it and closes everything in a finally block, so no connection or transaction
 * is shared between calls. Reads pass through rsToDto, which maps one reader row into a
 * McsSalesBatchHeaderDefDto, and two aggregate queries report the highest SEQ_NBR and RUN_NUMBER
 * stored. Database errors are logged as fatal together with the input data, then rethrown wrapped
 * around the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// The logger, _daoImpl and _isInitialized fields used by every method are set once by the
    /// constructor and are not changed afterwards by any method shown here.
    /// </summary>
    public class McsSalesBatchHeaderDefDaoSql : BasicDao, McsSalesBatchHeaderDefDao
    {
        /// <summary>
        /// The header is keyed by SEQ_NBR, and the caller supplies both SEQ_NBR and RUN_NUMBER.
        /// This statement writes eleven columns, SUPPORT_USERID and WORKSTATION_ID as well.
        /// </summary>
        private static String SQL_INSERT_MCS_SALES_BATCH_HEADER_DEF = "Insert into " + SCHEMA_TRANS + ".MCS_SALES_BATCH_HEADER_DEF\r\n" +
           "            (END_DT,\r\n             FILE_ID,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n" +
           "             RECORD_ID,\r\n             SEQ_NBR,\r\n\t\t\t RUN_NUMBER,\r\n             START_DT,\r\n" +
           "             SYSTEM_DT,\r\n             SUPPORT_USERID,\r\n             WORKSTATION_ID)\r\n            values\r\n            (@END_DT,\r\n             @FILE_ID,\r\n" +
           "             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @RECORD_ID,\r\n             @SEQ_NBR,\r\n" +
           "\t\t\t @RUN_NUMBER,\r\n             @START_DT,\r\n             @SYSTEM_DT,\r\n             @SUPPORT_USERID,\r\n             @WORKSTATION_ID)";

        /// <summary>
        /// Fetches every column of the matching row. rsToDto then reads eleven of them by name, so
        /// the table must keep each column it maps.
        /// </summary>
        private static String SQL_GET_MCS_SALES_BATCH_HEADER_DEF =
            "Select * from " + SCHEMA_TRANS + ".MCS_SALES_BATCH_HEADER_DEF\r\n" +
            "            where SEQ_NBR = @SEQ_NBR";

        /// <summary>
        /// Rewrites nine columns of the row whose SEQ_NBR matches. RUN_NUMBER is not in the SET
        /// list, so an update leaves the stored run number as it was, whatever the DTO holds.
        /// SEQ_NBR only selects the row and is never changed by this statement.
        /// </summary>
        private static String SQL_UPDATE_MCS_SALES_BATCH_HEADER_DEF =
            "Update " + SCHEMA_TRANS + ".MCS_SALES_BATCH_HEADER_DEF\r\n" +
            "            set END_DT = @END_DT,\r\n" +
            "                FILE_ID = @FILE_ID,\r\n" +
            "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
            "                RECORD_ID = @RECORD_ID,\r\n" +
            "                START_DT = @START_DT,\r\n" +
            "                SYSTEM_DT = @SYSTEM_DT,\r\n" +
			"\t\t\t\tSUPPORT_USERID=@SUPPORT_USERID,\r\n" +
			"\t\t\t\tWORKSTATION_ID=@WORKSTATION_ID\r\n" +
            "            where SEQ_NBR = @SEQ_NBR\r\n";

        /// <summary>
        /// Removes only the row with the given SEQ_NBR. If no row matches, nothing is removed and
        /// the statement still succeeds.
        /// </summary>
        private static String SQL_DELETE_MCS_SALES_BATCH_HEADER_DEF =
            "Delete from " + SCHEMA_TRANS + ".MCS_SALES_BATCH_HEADER_DEF\r\n" +
            "            where SEQ_NBR = @SEQ_NBR";

        /// <summary>
        /// MAX without GROUP BY always yields exactly one row, even on an empty table, where
        /// MAX_NBR is then NULL.
        /// </summary>
        private static String SQL_SELECT_MAX_SEQ_NBR =
            "select MAX(SEQ_NBR) AS MAX_NBR from " + SCHEMA_TRANS + ".MCS_SALES_BATCH_HEADER_DEF";

        /// <summary>
        /// Same shape as the sequence query but over RUN_NUMBER. It also uses the alias MAX_NBR, so
        /// both readers look up the same column name.
        /// </summary>
        private static String SQL_SELECT_MAX_RUN_NO =
            "select MAX(RUN_NUMBER) AS MAX_NBR from " + SCHEMA_TRANS + ".MCS_SALES_BATCH_HEADER_DEF";

        /// <summary>
        /// Stores the IDao that every method uses to open connections, create commands and
        /// parameters, and read typed column values, then marks the instance as initialized.
        /// </summary>
        public McsSalesBatchHeaderDefDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsSalesBatchHeaderDefDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// Adds one header row built from the DTO. Nothing is generated here: SeqNbr and RunNumber
        /// go in exactly as the caller set them, while getMaxSeqNbr and getMaxRunNo report the
        /// highest values already stored.
        /// </summary>
        public void insertMcsSalesBatchHeaderDefDto(McsSalesBatchHeaderDefDto mcsSalesBatchHeaderDefDto)
        {
            logger.debug("Entering McsSalesBatchHeaderDefDaoSql.insertMcsSalesBatchHeaderDefDto()");
            IDbConnection conn = null;
            IDbCommand comm = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_SALES_BATCH_HEADER_DEF);
                // The count must equal the number of PopulateIDbDataParameter calls below. For
                // example, eleven columns need 11 entries; one more call would overrun the array.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, 11);
                // index advances after each use, so the parameters fill slots 0 through 10 in the
                // order written, each labelled with the column name given beside it.
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(paras[index++], "END_DT", mcsSalesBatchHeaderDefDto.EndDt);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "FILE_ID", mcsSalesBatchHeaderDefDto.FileId);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "LAST_UPD_TS", mcsSalesBatchHeaderDefDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "LAST_UPD_USERID",
                    mcsSalesBatchHeaderDefDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "RECORD_ID", mcsSalesBatchHeaderDefDto.RecordId);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "SEQ_NBR", mcsSalesBatchHeaderDefDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "RUN_NUMBER", mcsSalesBatchHeaderDefDto.RunNumber);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "START_DT", mcsSalesBatchHeaderDefDto.StartDt);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "SYSTEM_DT", mcsSalesBatchHeaderDefDto.SystemDt);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "SUPPORT_USERID", mcsSalesBatchHeaderDefDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "WORKSTATION_ID", mcsSalesBatchHeaderDefDto.WorkStationId);
                // The parameters are attached only after all eleven are filled. The command runs
                // once, and its affected-row count is discarded.
                _daoImpl.AddRange(comm, paras);
                comm.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // Only DbException is caught here. Anything else, such as the
                // NullReferenceException a null DTO causes when its properties are read, skips
                // this log entry but still runs the finally block. The log line serializes the
                // whole DTO so the failing values can be seen.
                logger.fatal("Exception in McsSalesBatchHeaderDefDaoSql.insertMcsSalesBatchHeaderDefDto()" +
                             "-Data[" + SerializationUtil.InvokeMethods(mcsSalesBatchHeaderDefDto) + "]:" + ex.Message);
                // The new Exception keeps ex as InnerException, so the provider's error detail
                // survives the rethrow.
                throw new Exception("Exception in McsSalesBatchHeaderDefDaoSql.insertMcsSalesBatchHeaderDefDto():" + ex.Message,
                    ex);
            }
            finally
            {
                // Runs on success and on failure. The null checks cover a failure that happens
                // before the connection or the command was created.
                if (comm != null) comm.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSalesBatchHeaderDefDaoSql.insertMcsSalesBatchHeaderDefDto()");
        }

        /// <summary>
        /// Returns the header whose SEQ_NBR equals seqNbr, or null when no row matches.
        /// </summary>
        public McsSalesBatchHeaderDefDto getMcsSalesBatchHeaderDefDto(int seqNbr)
        {
            logger.debug("Entering McsSalesBatchHeaderDefDaoSql.getMcsSalesBatchHeaderDefDto()");
            // Holds the input only so that a failure log can show which seqNbr was requested.
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("seqNbr", seqNbr);
            McsSalesBatchHeaderDefDto mcsSalesBatchHeaderDefDto = null;
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_SALES_BATCH_HEADER_DEF);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(paras[index++], "SEQ_NBR", seqNbr);
                _daoImpl.AddRange(comm, paras);
                reader = comm.ExecuteReader();
                // Only the first row is read. Because the lookup is by SEQ_NBR, at most one row is
                // expected.
                if (reader.Read())
                {
                    mcsSalesBatchHeaderDefDto = rsToDto(reader);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsSalesBatchHeaderDefDaoSql.getMcsSalesBatchHeaderDefDto()" +
                             "-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]:" + ex.Message);
                throw new Exception("Exception in McsSalesBatchHeaderDefDaoSql.getMcsSalesBatchHeaderDefDto():" + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs whether or not a row was found or an error was thrown. The
                // connection is closed last.
                if (comm != null) comm.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSalesBatchHeaderDefDaoSql.getMcsSalesBatchHeaderDefDto()");
            return (mcsSalesBatchHeaderDefDto);
        }

        /// <summary>
        /// Returns the largest SEQ_NBR in the table. For example, with stored values 3, 7 and 12,
        /// the reader's single row holds 12, which getIntValue converts and the method returns.
        /// </summary>
        public int getMaxSeqNbr()
        {
            logger.debug("Entering McsSalesBatchHeaderDefDaoSql.getMaxSeqNbr()");
            // Stays empty because this query takes no input, so a failure log shows an empty data
            // list.
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader reader = null;
            // Is returned as 0 only if the reader yields no row. An empty table still yields one
            // row with a NULL MAX_NBR, and the result then depends on how getIntValue treats NULL.
            int number = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_SELECT_MAX_SEQ_NBR);
                reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    number = _daoImpl.getIntValue(reader, "MAX_NBR");
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsSalesBatchHeaderDefDaoSql.getMaxSeqNbr()" +
                             "-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]:" + ex.Message);
                throw new Exception("Exception in McsSalesBatchHeaderDefDaoSql.getMaxSeqNbr():" + ex.Message, ex);
            }
            finally
            {
                if (comm != null) comm.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSalesBatchHeaderDefDaoSql.getMaxSeqNbr()");
            return (number);
        }

        /// <summary>
        /// Returns the largest RUN_NUMBER over all header rows. It reads and converts the value the
        /// same way as getMaxSeqNbr, including the one-row result on an empty table.
        /// </summary>
        public int getMaxRunNo()
        {
            logger.debug("Entering McsSalesBatchHeaderDefDaoSql.getMaxRunNo()");
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader reader = null;
            int number = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_SELECT_MAX_RUN_NO);
                reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    number = _daoImpl.getIntValue(reader, "MAX_NBR");
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsSalesBatchHeaderDefDaoSql.getMaxRunNo()" +
                             "-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]:" + ex.Message);
                // Failures here are rethrown as DaoException, whereas getMaxSeqNbr, the insert and
                // the get throw a plain Exception. A caller catching DaoException therefore sees
                // this method's errors but not theirs.
                throw new DaoException("Exception in McsSalesBatchHeaderDefDaoSql.getMaxRunNo():" + ex.Message, ex);
            }
            finally
            {
                if (comm != null) comm.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSalesBatchHeaderDefDaoSql.getMaxRunNo()");
            return (number);
        }

        /// <summary>
        /// Overwrites the stored header with the DTO's values, locating the row by SeqNbr. When no
        /// row has that SEQ_NBR, nothing changes and no error is raised, since the affected count
        /// is not checked.
        /// </summary>
        public void updateMcsSalesBatchHeaderDefDto(McsSalesBatchHeaderDefDto mcsSalesBatchHeaderDefDto)
        {
            logger.debug("Entering McsSalesBatchHeaderDefDaoSql.updateMcsSalesBatchHeaderDefDto()");
            IDbConnection conn = null;
            IDbCommand comm = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_SALES_BATCH_HEADER_DEF);
                // Ten parameters: nine SET columns plus SEQ_NBR for the WHERE clause. RUN_NUMBER
                // has no parameter because the statement does not touch it.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, 10);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(paras[index++], "END_DT", mcsSalesBatchHeaderDefDto.EndDt);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "FILE_ID", mcsSalesBatchHeaderDefDto.FileId);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "LAST_UPD_TS", mcsSalesBatchHeaderDefDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "LAST_UPD_USERID",
                    mcsSalesBatchHeaderDefDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "RECORD_ID", mcsSalesBatchHeaderDefDto.RecordId);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "START_DT", mcsSalesBatchHeaderDefDto.StartDt);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "SYSTEM_DT", mcsSalesBatchHeaderDefDto.SystemDt);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "SEQ_NBR", mcsSalesBatchHeaderDefDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "SUPPORT_USERID", mcsSalesBatchHeaderDefDto.SupportUserId);
				_daoImpl.PopulateIDbDataParameter(paras[index++], "WORKSTATION_ID", mcsSalesBatchHeaderDefDto.WorkStationId);
                _daoImpl.AddRange(comm, paras);
                comm.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsSalesBatchHeaderDefDaoSql.updateMcsSalesBatchHeaderDefDto()" +
                             "-Data[" + SerializationUtil.InvokeMethods(mcsSalesBatchHeaderDefDto) + "]:" + ex.Message);
                // Rethrown as DaoException, the same type as getMaxRunNo and the delete use.
                throw new DaoException("Exception in McsSalesBatchHeaderDefDaoSql.updateMcsSalesBatchHeaderDefDto():" + ex.Message,
                    ex);
            }
            finally
            {
                if (comm != null) comm.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSalesBatchHeaderDefDaoSql.updateMcsSalesBatchHeaderDefDto()");
        }

        /// <summary>
        /// Deletes the header with this SEQ_NBR. The value is also put into logParameters, so a
        /// failure log names the row that could not be removed.
        /// </summary>
        public void deleteMcsSalesBatchHeaderDefDto(int seqNbr)
        {
            logger.debug("Entering McsSalesBatchHeaderDefDaoSql.deleteMcsSalesBatchHeaderDefDto()");
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("seqNbr", seqNbr);
            IDbConnection conn = null;
            IDbCommand comm = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_SALES_BATCH_HEADER_DEF);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(paras[index++], "SEQ_NBR", seqNbr);
                _daoImpl.AddRange(comm, paras);
                // The affected-row count is discarded, so deleting a SEQ_NBR that is not stored
                // looks the same to the caller as a successful delete.
                comm.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsSalesBatchHeaderDefDaoSql.deleteMcsSalesBatchHeaderDefDto()" +
                             "-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]:" + ex.Message);
                throw new DaoException("Exception in McsSalesBatchHeaderDefDaoSql.deleteMcsSalesBatchHeaderDefDto():" + ex.Message,
                    ex);
            }
            finally
            {
                if (comm != null) comm.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSalesBatchHeaderDefDaoSql.deleteMcsSalesBatchHeaderDefDto()");
        }

        /// <summary>
        /// Builds a DTO from the reader's current row, so the caller must already have called Read
        /// and got true. A null reader gives null. Each column is fetched by name with a typed
        /// getter: the four dates through getDateTimeValue, RECORD_ID as short, SEQ_NBR and
        /// RUN_NUMBER as int, and the rest as strings.
        /// </summary>
        private McsSalesBatchHeaderDefDto rsToDto(IDataReader reader)
        {
            McsSalesBatchHeaderDefDto mcsSalesBatchHeaderDefDto = null;
            if (reader != null)
            {
                mcsSalesBatchHeaderDefDto = new McsSalesBatchHeaderDefDto();

                // These names must match the columns returned by SELECT *. A renamed or dropped
                // column can no longer be found by its lookup when the row is read.
                mcsSalesBatchHeaderDefDto.EndDt = _daoImpl.getDateTimeValue(reader, "END_DT");
                mcsSalesBatchHeaderDefDto.FileId = _daoImpl.getStringValue(reader, "FILE_ID");
                mcsSalesBatchHeaderDefDto.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
                mcsSalesBatchHeaderDefDto.LastUpdUserid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
                mcsSalesBatchHeaderDefDto.RecordId = _daoImpl.getShortValue(reader, "RECORD_ID");
                mcsSalesBatchHeaderDefDto.SeqNbr = _daoImpl.getIntValue(reader, "SEQ_NBR");
                mcsSalesBatchHeaderDefDto.RunNumber = _daoImpl.getIntValue(reader, "RUN_NUMBER");
                mcsSalesBatchHeaderDefDto.StartDt = _daoImpl.getDateTimeValue(reader, "START_DT");
                mcsSalesBatchHeaderDefDto.SystemDt = _daoImpl.getDateTimeValue(reader, "SYSTEM_DT");
                mcsSalesBatchHeaderDefDto.SupportUserId = _daoImpl.getStringValue(reader, "SUPPORT_USERID");
                mcsSalesBatchHeaderDefDto.WorkStationId = _daoImpl.getStringValue(reader, "WORKSTATION_ID");
            }
            return (mcsSalesBatchHeaderDefDto);
        }
    }
}
