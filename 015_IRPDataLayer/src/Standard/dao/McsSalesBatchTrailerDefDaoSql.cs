/*
 * Stores and loads rows of the MCS_SALES_BATCH_TRAILER_DEF table through the injected IDao, using
 * the same per-call open, bind, run and close pattern as the header DAO. None of its statements
 * has a WHERE clause, so they act on the whole table. The read returns whichever row the database
 * yields first, the update writes the same values into every row, and the delete empties the
 * table. Every exception, not only database errors, is logged as fatal with the input data and
 * rethrown wrapped around the original.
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
    public class McsSalesBatchTrailerDefDaoSql : BasicDao, McsSalesBatchTrailerDefDao
    {
        /// <summary>
        /// SEQ_NBR comes from the DTO as given, and this statement generates no value for any
        /// column.
        /// </summary>
        private static String SQL_INSERT_MCS_SALES_BATCH_TRAILER_DEF = "Insert into " + SCHEMA_TRANS + ".MCS_SALES_BATCH_TRAILER_DEF\r\n" +
           "           (LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             RECORD_COUNT,\r\n             RECORD_ID,\r\n             SEQ_NBR,\r\n             SUPPORT_USERID,\r\n             WORKSTATION_ID)\r\n" +
           "            values\r\n            ( @LAST_UPD_TS,\r\n" +
            "\t\t\t\t@LAST_UPD_USERID,\r\n\t\t\t\t@RECORD_COUNT,\r\n\t\t\t\t@RECORD_ID,\r\n" +
            "\t\t\t\t@SEQ_NBR,\r\n\t\t\t\t@SUPPORT_USERID,\r\n\t\t\t\t@WORKSTATION_ID)";

        /// <summary>
        /// Has no filter and no ORDER BY, so when several rows exist, which one comes back first is
        /// up to the database.
        /// </summary>
        private static String SQL_GET_MCS_SALES_BATCH_TRAILER_DEF =
            "Select * from " + SCHEMA_TRANS + ".MCS_SALES_BATCH_TRAILER_DEF";

        /// <summary>
        /// With no WHERE clause, this sets every trailer row, SEQ_NBR included, to the same values.
        /// On an empty table it changes nothing and adds no row.
        /// </summary>
        private static String SQL_UPDATE_MCS_SALES_BATCH_TRAILER_DEF =
            "Update " + SCHEMA_TRANS + ".MCS_SALES_BATCH_TRAILER_DEF\r\n" +
            "            set LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
            "                RECORD_COUNT = @RECORD_COUNT,\r\n" +
            "                RECORD_ID = @RECORD_ID,\r\n" +
            "                SEQ_NBR = @SEQ_NBR,\r\n" +
			"\t\t\t\tSUPPORT_USERID=@SUPPORT_USERID,WORKSTATION_ID= @WORKSTATION_ID\r\n";

        /// <summary>
        /// Removes all rows of the table at once.
        /// </summary>
        private static String SQL_DELETE_MCS_SALES_BATCH_TRAILER_DEF =
            "Delete from " + SCHEMA_TRANS + ".MCS_SALES_BATCH_TRAILER_DEF";

        /// <summary>
        /// Stores the IDao used for all connections, commands, parameters and typed reads, creates
        /// this class's logger, and marks the instance as initialized.
        /// </summary>
        public McsSalesBatchTrailerDefDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsSalesBatchTrailerDefDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// Adds one trailer row from the DTO. A null DTO throws while its properties are read, and
        /// that error is also caught, logged and wrapped, because the catch takes any Exception.
        /// </summary>
        public void insertMcsSalesBatchTrailerDefDto(McsSalesBatchTrailerDefDto mcsSalesBatchTrailerDefDto)
        {
            logger.debug("Entering McsSalesBatchTrailerDefDaoSql.insertMcsSalesBatchTrailerDefDto()");
            IDbConnection conn = null;
            IDbCommand comm = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_SALES_BATCH_TRAILER_DEF);
                // Seven parameters, matching the seven inserted columns. The count and the number of
                // Populate calls must stay equal.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, 7);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(paras[index++], "LAST_UPD_TS", mcsSalesBatchTrailerDefDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "LAST_UPD_USERID",
                    mcsSalesBatchTrailerDefDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "RECORD_COUNT", mcsSalesBatchTrailerDefDto.RecordCount);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "RECORD_ID", mcsSalesBatchTrailerDefDto.RecordId);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "SEQ_NBR", mcsSalesBatchTrailerDefDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "SUPPORT_USERID", mcsSalesBatchTrailerDefDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "WORKSTATION_ID", mcsSalesBatchTrailerDefDto.WorkStationId);

                _daoImpl.AddRange(comm, paras);
                // Runs once. The affected-row count is discarded, so no check confirms that
                // exactly one row was written.
                comm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Catching Exception means failures while building the command or parameters are
                // logged here as well, with the DTO serialized into the message.
                logger.fatal("Exception in McsSalesBatchTrailerDefDaoSql.insertMcsSalesBatchTrailerDefDto()" +
                             "-Data[" + SerializationUtil.InvokeMethods(mcsSalesBatchTrailerDefDto) + "]:" + ex.Message);
                throw new Exception("Exception in McsSalesBatchTrailerDefDaoSql.insertMcsSalesBatchTrailerDefDto():" + ex.Message,
                    ex);
            }
            finally
            {
                if (comm != null) comm.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSalesBatchTrailerDefDaoSql.insertMcsSalesBatchTrailerDefDto()");
        }

        /// <summary>
        /// Returns the first row the unfiltered select yields, mapped by rsToDto, or null when the
        /// table is empty.
        /// </summary>
        public McsSalesBatchTrailerDefDto getMcsSalesBatchTrailerDefDto()
        {
            logger.debug("Entering McsSalesBatchTrailerDefDaoSql.getMcsSalesBatchTrailerDefDto()");
            // Stays empty because the method has no input, so a failure log shows an empty data
            // list.
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            McsSalesBatchTrailerDefDto mcsSalesBatchTrailerDefDto = null;
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_SALES_BATCH_TRAILER_DEF);
                // A zero-length parameter array, because the query has no placeholders. AddRange
                // therefore attaches nothing.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, 0);
                _daoImpl.AddRange(comm, paras);
                reader = comm.ExecuteReader();
                // Only one row is read. Any further rows in the table are ignored.
                if (reader.Read())
                {
                    mcsSalesBatchTrailerDefDto = rsToDto(reader);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSalesBatchTrailerDefDaoSql.getMcsSalesBatchTrailerDefDto()" +
                             "-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]:" + ex.Message);
                throw new Exception("Exception in McsSalesBatchTrailerDefDaoSql.getMcsSalesBatchTrailerDefDto():" + ex.Message, ex);
            }
            finally
            {
                if (comm != null) comm.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSalesBatchTrailerDefDaoSql.getMcsSalesBatchTrailerDefDto()");
            return (mcsSalesBatchTrailerDefDto);
        }

        /// <summary>
        /// Writes the DTO's seven values into every row of the table. The affected count is not
        /// checked, so on an empty table the call succeeds without storing anything.
        /// </summary>
        public void updateMcsSalesBatchTrailerDefDto(McsSalesBatchTrailerDefDto mcsSalesBatchTrailerDefDto)
        {
            logger.debug("Entering McsSalesBatchTrailerDefDaoSql.updateMcsSalesBatchTrailerDefDto()");
            IDbConnection conn = null;
            IDbCommand comm = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_SALES_BATCH_TRAILER_DEF);
                // Seven parameters for the seven SET columns. SEQ_NBR is one of them, so it is
                // overwritten rather than used to pick a row.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, 7);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(paras[index++], "LAST_UPD_TS", mcsSalesBatchTrailerDefDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "LAST_UPD_USERID",
                    mcsSalesBatchTrailerDefDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "RECORD_COUNT", mcsSalesBatchTrailerDefDto.RecordCount);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "RECORD_ID", mcsSalesBatchTrailerDefDto.RecordId);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "SEQ_NBR", mcsSalesBatchTrailerDefDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "SUPPORT_USERID", mcsSalesBatchTrailerDefDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "WORKSTATION_ID", mcsSalesBatchTrailerDefDto.WorkStationId);

                _daoImpl.AddRange(comm, paras);
                comm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSalesBatchTrailerDefDaoSql.updateMcsSalesBatchTrailerDefDto()" +
                             "-Data[" + SerializationUtil.InvokeMethods(mcsSalesBatchTrailerDefDto) + "]:" + ex.Message);
                throw new Exception("Exception in McsSalesBatchTrailerDefDaoSql.updateMcsSalesBatchTrailerDefDto():" + ex.Message,
                    ex);
            }
            finally
            {
                if (comm != null) comm.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSalesBatchTrailerDefDaoSql.updateMcsSalesBatchTrailerDefDto()");
        }

        /// <summary>
        /// Deletes every trailer row. It takes no key, and an already empty table is not an error.
        /// </summary>
        public void deleteMcsSalesBatchTrailerDefDto()
        {
            logger.debug("Entering McsSalesBatchTrailerDefDaoSql.deleteMcsSalesBatchTrailerDefDto()");
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            IDbConnection conn = null;
            IDbCommand comm = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_SALES_BATCH_TRAILER_DEF);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(comm, 0);
                _daoImpl.AddRange(comm, paras);
                comm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSalesBatchTrailerDefDaoSql.deleteMcsSalesBatchTrailerDefDto()" +
                             "-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]:" + ex.Message);
                throw new Exception("Exception in McsSalesBatchTrailerDefDaoSql.deleteMcsSalesBatchTrailerDefDto():" + ex.Message,
                    ex);
            }
            finally
            {
                if (comm != null) comm.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSalesBatchTrailerDefDaoSql.deleteMcsSalesBatchTrailerDefDto()");
        }

        /// <summary>
        /// Maps the reader's current row into a new DTO, so Read must already have returned true. A
        /// null reader gives null. Each column is read by name: RECORD_COUNT and SEQ_NBR as int,
        /// RECORD_ID as short, LAST_UPD_TS as a date, and the user and workstation columns as
        /// strings.
        /// </summary>
        private McsSalesBatchTrailerDefDto rsToDto(IDataReader reader)
        {
            logger.debug("Entering McsIrWebProcessDocDaoSql().rsToDto()");
            McsSalesBatchTrailerDefDto mcsSalesBatchTrailerDefDto = null;
            if (reader != null)
            {
                mcsSalesBatchTrailerDefDto = new McsSalesBatchTrailerDefDto();

                mcsSalesBatchTrailerDefDto.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
                mcsSalesBatchTrailerDefDto.LastUpdUserid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
                mcsSalesBatchTrailerDefDto.RecordCount = _daoImpl.getIntValue(reader, "RECORD_COUNT");
                mcsSalesBatchTrailerDefDto.RecordId = _daoImpl.getShortValue(reader, "RECORD_ID");
                mcsSalesBatchTrailerDefDto.SeqNbr = _daoImpl.getIntValue(reader, "SEQ_NBR");
                mcsSalesBatchTrailerDefDto.SupportUserId = _daoImpl.getStringValue(reader, "SUPPORT_USERID");
                mcsSalesBatchTrailerDefDto.WorkStationId = _daoImpl.getStringValue(reader, "WORKSTATION_ID");
            }
            logger.debug("Exiting McsIrWebProcessDocDaoSql().rsToDto()");
            return (mcsSalesBatchTrailerDefDto);
        }
    }
}
