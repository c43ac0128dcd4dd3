/*
 * Reads and writes rows of the MCS_IR_AUDIT_SUMMARY_HEADER table, keyed by RUN_NBR, through an
 * injected IDao that supplies connections, commands, parameters and typed column reads. Each
 * public method opens its own connection, binds named parameters, runs one statement and then
 * releases the command, any reader and the connection in a finally block. On insert, a RunNbr of 0
 * is replaced by the next value of a database sequence before the row is written. Failures are
 * logged at fatal level along with the DTO or key, then rethrown wrapping the original exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements the McsIrAuditSummaryHeaderDao contract. Its only state is the IDao handed to the
    /// constructor and the logger, so calls share nothing beyond those.
    /// </summary>
    public class McsIrAuditSummaryHeaderDaoSql : BasicDao, McsIrAuditSummaryHeaderDao
    {
        /// <summary>
        /// Every later database call goes through daoImpl, so it must be usable before any method
        /// here is called. _isInitialized is set true at once because no other setup takes place.
        /// </summary>
        public McsIrAuditSummaryHeaderDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrAuditSummaryHeaderDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Built once as a static string, so SCHEMA_TRANS is read a single time. The nine @-names
        /// must match the names given to PopulateIDbDataParameter in
        /// insertMcsIrAuditSummaryHeaderDto.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_AUDIT_SUMMARY_HEADER = "Insert into " + SCHEMA_TRANS + @".MCS_IR_AUDIT_SUMMARY_HEADER
            (DESCRIPTION,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             RECORD_COUNT,
             RECORD_TYPE,
             RUN_NBR,SUPPORT_USERID,WORKSTATION_ID)
            values
            (@DESCRIPTION,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@RECORD_COUNT,@RECORD_TYPE,@RUN_NBR,@SUPPORT_USERID,@WORKSTATION_ID)";


        public void insertMcsIrAuditSummaryHeaderDto(McsIrAuditSummaryHeaderDto mcsIrAuditSummaryHeaderDto)
        {
            logger.debug("Entering McsIrAuditSummaryHeaderDaoSql.insertMcsIrAuditSummaryHeaderDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                // A RunNbr of 0 means no key has been assigned yet. The next sequence value is
                // then written back into the caller's DTO, so the caller can read the new key
                // after the call returns. For example, if the sequence yields 1042, the row is
                // stored with RUN_NBR 1042 and the DTO's RunNbr becomes 1042. Any nonzero RunNbr
                // is inserted as given.
                if(mcsIrAuditSummaryHeaderDto.RunNbr == 0)
                {
                    mcsIrAuditSummaryHeaderDto.RunNbr = getMcsIrAuditIdSeq();
                }
                // The sequence lookup above ran on its own connection, which is already closed by
                // this point. An exception from that lookup is caught by this method's catch and
                // rewrapped as a DaoException.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_AUDIT_SUMMARY_HEADER);
                // The array is sized for exactly nine parameters, and i++ fills them in turn.
                // Adding or removing a column means changing this count and the Populate calls
                // together; otherwise parms[i++] runs past the end or an unfilled parameter gets
                // attached.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 9);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "DESCRIPTION",
                                                  mcsIrAuditSummaryHeaderDto.Description);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS",
                                                  mcsIrAuditSummaryHeaderDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID",
                                                  mcsIrAuditSummaryHeaderDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID",
                                                  mcsIrAuditSummaryHeaderDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RECORD_COUNT",
                                                  mcsIrAuditSummaryHeaderDto.RecordCount);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RECORD_TYPE",
                                                  mcsIrAuditSummaryHeaderDto.RecordType);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RUN_NBR",
                                                  mcsIrAuditSummaryHeaderDto.RunNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUPPORT_USERID",
                                                  mcsIrAuditSummaryHeaderDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID",
                                                  mcsIrAuditSummaryHeaderDto.WorkStationId);
                _daoImpl.AddRange(cmd, parms);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The whole DTO is serialized into the log entry so the failing values can be
                // seen. The rethrow keeps ex as the inner exception.
                logger.fatal("Exception in McsIrAuditSummaryHeaderDaoSql.insertMcsIrAuditSummaryHeaderDto()-Data[" +
                             SerializationUtil.InvokeMethods(mcsIrAuditSummaryHeaderDto) + "]:" + ex.Message);
                throw new DaoException(
                    "Exception in McsIrAuditSummaryHeaderDaoSql.insertMcsIrAuditSummaryHeaderDto():" + ex.Message, ex);
            }
            finally
            {
                // The null checks matter because an exception may occur before conn or cmd is
                // assigned. The connection is closed on both the success path and the failure
                // path.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrAuditSummaryHeaderDaoSql.insertMcsIrAuditSummaryHeaderDto()");
        }

        /// <summary>
        /// The alias seq lets getMcsIrAuditIdSeq read the value by column name rather than by
        /// position.
        /// </summary>
        private static string GET_MCS_IR_AUDIT_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS +
                                                        ".SEQ_MCS_IR_AUDIT_SUMMARY_HEADER__RUN_NBR AS seq";

        /// <summary>
        /// Returns 0 if the query produces no row. Convert.ToInt32 throws if the value is DBNull or
        /// does not fit in an int. Errors are rethrown as a plain Exception rather than a
        /// DaoException.
        /// </summary>
        public int getMcsIrAuditIdSeq()
        {
            logger.debug("Entering McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditIdSeq()");
            int id = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rdr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_MCS_IR_AUDIT_ID_SEQ);
                rdr = cmd.ExecuteReader();
                if (rdr.Read())
                {
                    // Only the first row is read, and the single value is converted to an int.
                    id = Convert.ToInt32(rdr["seq"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditIdSeq():" + ex);
                throw new Exception("Exception in McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditIdSeq():" + ex.Message,
                    ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rdr != null) rdr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditIdSeq()");
            return id;
        }

        /// <summary>
        /// All columns are selected. rsToDto picks out only the columns it names, so any other
        /// columns in the table are ignored.
        /// </summary>
        private static string SQL_GET_MCS_IR_AUDIT_SUMMARY_HEADER = "Select * from " + SCHEMA_TRANS +
                                                                    @".MCS_IR_AUDIT_SUMMARY_HEADER
            where RUN_NBR =@RUN_NBR";

        /// <summary>
        /// Returns null when no row has this RUN_NBR. If several rows matched, only the first would
        /// be mapped.
        /// </summary>
        public McsIrAuditSummaryHeaderDto getMcsIrAuditSummaryHeaderDto(int runNbr)
        {
            logger.debug("Entering McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditSummaryHeaderDto()");
            // This map is used only to show the key in the failure log and plays no part in the
            // query.
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("runNbr", runNbr);
            McsIrAuditSummaryHeaderDto headerDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rdr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_AUDIT_SUMMARY_HEADER);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RUN_NBR", runNbr);
                _daoImpl.AddRange(cmd, parms);
                rdr = cmd.ExecuteReader();
                // rsToDto is called only after Read() returns true, so the reader is positioned on
                // a row when the columns are read.
                if (rdr.Read())
                {
                    headerDto = rsToDto(rdr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditSummaryHeaderDto()-Data[" +
                             SerializationUtil.GiveStringOfParas(paraMap) + "]:" + ex.Message);
                throw new DaoException(
                    "Exception in McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditSummaryHeaderDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rdr != null) rdr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditSummaryHeaderDto()");
            return headerDto;
        }

        /// <summary>
        /// Every column except RUN_NBR is overwritten, and RUN_NBR serves only as the WHERE key.
        /// This means the run number of an existing row cannot be changed through this statement.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_AUDIT_SUMMARY_HEADER = "Update " + SCHEMA_TRANS +
                                                                      @".MCS_IR_AUDIT_SUMMARY_HEADER
            set DESCRIPTION =@DESCRIPTION,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                OFFICE_ID =@OFFICE_ID,
                RECORD_COUNT =@RECORD_COUNT,
                RECORD_TYPE =@RECORD_TYPE,SUPPORT_USERID=@SUPPORT_USERID,WORKSTATION_ID=@WORKSTATION_ID
            where RUN_NBR =@RUN_NBR
";

        /// <summary>
        /// Writes all eight non-key fields from the DTO to the row whose RUN_NBR equals the DTO's
        /// RunNbr. The affected-row count from ExecuteNonQuery is discarded, so a RunNbr with no
        /// matching row completes without an error.
        /// </summary>
        public void updateMcsIrAuditSummaryHeaderDto(McsIrAuditSummaryHeaderDto mcsIrAuditSummaryHeaderDto)
        {
            logger.debug("Entering McsIrAuditSummaryHeaderDaoSql.updateMcsIrAuditSummaryHeaderDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_AUDIT_SUMMARY_HEADER);
                // Nine parameters are needed: the eight SET values plus the RUN_NBR key. They are
                // filled in a different order from the SQL text, and each is matched to its
                // placeholder by name.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 9);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "DESCRIPTION",
                                                  mcsIrAuditSummaryHeaderDto.Description);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS",
                                                  mcsIrAuditSummaryHeaderDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID",
                                                  mcsIrAuditSummaryHeaderDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID",
                                                  mcsIrAuditSummaryHeaderDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RECORD_COUNT",
                                                  mcsIrAuditSummaryHeaderDto.RecordCount);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RECORD_TYPE",
                                                  mcsIrAuditSummaryHeaderDto.RecordType);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RUN_NBR",
                                                  mcsIrAuditSummaryHeaderDto.RunNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUPPORT_USERID",
                                                  mcsIrAuditSummaryHeaderDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID",
                                                  mcsIrAuditSummaryHeaderDto.WorkStationId);
                _daoImpl.AddRange(cmd, parms);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditSummaryHeaderDaoSql.updateMcsIrAuditSummaryHeaderDto()-Data[" +
                             SerializationUtil.InvokeMethods(mcsIrAuditSummaryHeaderDto) + "]:" + ex.Message);
                throw new DaoException(
                    "Exception in McsIrAuditSummaryHeaderDaoSql.updateMcsIrAuditSummaryHeaderDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrAuditSummaryHeaderDaoSql.updateMcsIrAuditSummaryHeaderDto()");
        }

        private static string SQL_DELETE_MCS_IR_AUDIT_SUMMARY_HEADER = "Delete from " + SCHEMA_TRANS +
                                                                       @".MCS_IR_AUDIT_SUMMARY_HEADER
            where RUN_NBR =@RUN_NBR";

        /// <summary>
        /// Removes the row with this run number. The affected-row count is discarded, so deleting a
        /// number that does not exist is not reported as a failure.
        /// </summary>
        public void deleteMcsIrAuditSummaryHeaderDto(int runNbr)
        {
            logger.debug("Entering McsIrAuditSummaryHeaderDaoSql.deleteMcsIrAuditSummaryHeaderDto()");
            // This map is used only to record the key in the failure log.
            Dictionary<string, object> _paraMap = new Dictionary<string, object>();
            _paraMap.Add("runNbr", runNbr);
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_AUDIT_SUMMARY_HEADER);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RUN_NBR", runNbr);
                _daoImpl.AddRange(cmd, parms);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditSummaryHeaderDaoSql.deleteMcsIrAuditSummaryHeaderDto()-Data[" +
                             SerializationUtil.GiveStringOfParas(_paraMap) + "]:" + ex.Message);
                throw new DaoException(
                    "Exception in McsIrAuditSummaryHeaderDaoSql.deleteMcsIrAuditSummaryHeaderDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsIrAuditSummaryHeaderDaoSql.deleteMcsIrAuditSummaryHeaderDto()");
        }

        /// <summary>
        /// Maps the row the reader is currently on into a new DTO and returns null only when the
        /// reader itself is null. The caller must have advanced the reader with Read() first. Each
        /// column is fetched by name through the IDao typed getters, so changing a column's name
        /// requires changing it both here and in the SQL above.
        /// </summary>
        private McsIrAuditSummaryHeaderDto rsToDto(IDataReader reader)
        {
            McsIrAuditSummaryHeaderDto retObj = null;
            if (reader != null)
            {
                retObj = new McsIrAuditSummaryHeaderDto();
                retObj.Description = _daoImpl.getStringValue(reader, "DESCRIPTION");
                retObj.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
                retObj.LastUpdUserid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
                retObj.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_ID");
                retObj.RecordCount = _daoImpl.getIntValue(reader, "RECORD_COUNT");
                retObj.RecordType = _daoImpl.getStringValue(reader, "RECORD_TYPE");
                retObj.RunNbr = _daoImpl.getIntValue(reader, "RUN_NBR");
                retObj.SupportUserId = _daoImpl.getStringValue(reader, "SUPPORT_USERID");
                retObj.WorkStationId = _daoImpl.getStringValue(reader, "WORKSTATION_ID");
            }

            return retObj;
        }
    }
}
