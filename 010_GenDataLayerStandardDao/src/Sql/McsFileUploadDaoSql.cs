/*
 * Stores, reads, changes and deletes rows of the MCS_FILE_UPLOAD table in the schema named by
 * SCHEMA_TRANS, with LOAD_ID as the row key. It does this through the injected IDao, which
 * supplies connections, commands, parameters and typed column reads. Each public method opens its
 * own connection, builds a command from one of the static SQL strings, binds named parameters and
 * runs the command. It then disposes the command and closes the connection in a finally block, so
 * no state is shared between calls except the delegate and logger. A failure is logged at fatal
 * level together with the input data, then rethrown wrapped in a new Exception that keeps the
 * original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;

using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// C# allows one base class, so McsFileUploadDao is an interface here, and _daoImpl, logger,
    /// _isInitialized and SCHEMA_TRANS are not declared in this class; they come from BasicDao.
    /// </summary>
    public class McsFileUploadDaoSql : BasicDao, McsFileUploadDao
    {
        /// <summary>
        /// The constructor does not check daoImpl for null; a null delegate shows up only on the
        /// first data call, where the NullReferenceException is caught, logged and rethrown as a
        /// wrapped Exception.
        /// </summary>
        public McsFileUploadDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsFileUploadDaoSql));
            _isInitialized = true;
        }

        /// <summary>insertMcsFileUploadDto</summary>
        public void insertMcsFileUploadDto(McsFileUploadDto mcsFileUploadDto)
        {
            logger.debug("Entering McsFileUploadDaoSql.insertMcsFileUploadDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_FILE_UPLOAD);
                // The count passed here must equal the number of PopulateIDbDataParameter calls
                // below: fifteen calls advance i from 0 to 15. Adding a sixteenth column without
                // raising the count makes parms[15] throw IndexOutOfRangeException.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 15);
                int i = 0;
                // Each name here must match an @ placeholder in SQL_INSERT_MCS_FILE_UPLOAD. A DTO
                // passed as null fails on this first property read, before anything is sent to the
                // database.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_TS", mcsFileUploadDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_USERID", mcsFileUploadDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "END_TS", mcsFileUploadDto.EndTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_NM", mcsFileUploadDto.FileNm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_PATH", mcsFileUploadDto.FilePath);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_STAT_IND", mcsFileUploadDto.FileStatInd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsFileUploadDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsFileUploadDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LOAD_DT", mcsFileUploadDto.LoadDt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LOAD_ID", mcsFileUploadDto.LoadId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LOG_FILE_PATH", mcsFileUploadDto.LogFilePath);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsFileUploadDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "UPLOAD_CD", mcsFileUploadDto.UploadCd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUPPORT_USERID", mcsFileUploadDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mcsFileUploadDto.WorkStationId);
                // Parameters are attached only after all fifteen are populated. The affected-row
                // count returned by ExecuteNonQuery is not read.
                _daoImpl.AddRange(cmd, parms);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The whole DTO is serialized into the log line so the failing row can be
                // reconstructed from the log.
                logger.fatal("Exception in McsFileUploadDaoSql.insertMcsFileUploadDto()-Data[" + SerializationUtil.InvokeMethods(mcsFileUploadDto) + "]:" + e.Message);
                // Callers always receive a plain System.Exception, so code that needs the
                // provider's specific exception type must look at InnerException.
                throw new Exception("Exception in McsFileUploadDaoSql.insertMcsFileUploadDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover failures that happen before the command or connection was
                // assigned, for example when getDatabaseConnection itself throws.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsFileUploadDaoSql.insertMcsFileUploadDto()");
        }

        /// <summary>getMcsFileUploadDto</summary>
        public McsFileUploadDto getMcsFileUploadDto(
            String loadId)
        {
            logger.debug("Entering McsFileUploadDaoSql.getMcsFileUploadDto()");
            // The dictionary is used only to put the key into the fatal log message if the query
            // fails.
            Dictionary<String, Object> paraDic = new Dictionary<String, Object>();
            paraDic.Add("loadId", loadId);


            McsFileUploadDto mcsFileUploadDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_FILE_UPLOAD);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                // The only bound parameter is the key, matching the single @LOAD_ID placeholder in
                // the select.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LOAD_ID", loadId);
                _daoImpl.AddRange(cmd, parms);
                reader = cmd.ExecuteReader();
                // Only the first row is mapped and any further rows are ignored. When no row
                // matches, Read returns false and the method returns null rather than throwing.
                if (reader.Read())
                {
                    mcsFileUploadDto = rsToDto(reader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsFileUploadDaoSql.getMcsFileUploadDto()-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "]:" + e.Message);
                throw new Exception("Exception in McsFileUploadDaoSql.getMcsFileUploadDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the reader is closed, and both are released
                // before the connection is closed.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsFileUploadDaoSql.getMcsFileUploadDto()");
            // Callers must handle a null result, which means no row has this LOAD_ID.
            return mcsFileUploadDto;
        }

        /// <summary>updateMcsFileUploadDto</summary>
        public void updateMcsFileUploadDto(McsFileUploadDto mcsFileUploadDto)
        {
            logger.debug("Entering McsFileUploadDaoSql.updateMcsFileUploadDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_FILE_UPLOAD);
                // The update binds the same fifteen names as the insert. LOAD_ID appears only in
                // the WHERE clause, so this method cannot change a row's key; changing it takes a
                // delete followed by an insert.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 15);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_TS", mcsFileUploadDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_USERID", mcsFileUploadDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "END_TS", mcsFileUploadDto.EndTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_NM", mcsFileUploadDto.FileNm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_PATH", mcsFileUploadDto.FilePath);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_STAT_IND", mcsFileUploadDto.FileStatInd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsFileUploadDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsFileUploadDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LOAD_DT", mcsFileUploadDto.LoadDt);
               // LOG_FILE_PATH comes before OFFICE_ID here, while the key LOAD_ID is bound later;
               // the order of these calls does not have to follow the SET list, but every name
               // must match a placeholder.
               _daoImpl.PopulateIDbDataParameter(parms[i++], "LOG_FILE_PATH", mcsFileUploadDto.LogFilePath);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsFileUploadDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "UPLOAD_CD", mcsFileUploadDto.UploadCd);
                // This value selects the row to change. With a LOAD_ID that matches no row, the
                // statement completes without error and nothing is updated.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LOAD_ID", mcsFileUploadDto.LoadId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUPPORT_USERID", mcsFileUploadDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mcsFileUploadDto.WorkStationId);
                _daoImpl.AddRange(cmd, parms);
                // Because the row count is not checked, callers cannot tell from this method
                // whether a row was actually updated.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsFileUploadDaoSql.updateMcsFileUploadDto()-Data[" + SerializationUtil.InvokeMethods(mcsFileUploadDto) + "]:" + e.Message);
                throw new Exception("Exception in McsFileUploadDaoSql.updateMcsFileUploadDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsFileUploadDaoSql.updateMcsFileUploadDto()");
        }

        /// <summary>deleteMcsFileUploadDto</summary>
        public void deleteMcsFileUploadDto(
            String loadId)
        {
            logger.debug("Entering McsFileUploadDaoSql.deleteMcsFileUploadDto()");
            Dictionary<String, Object> paraDic = new Dictionary<String, Object>();
            // As in the get method, this dictionary exists only so a failure log shows which key
            // was being deleted.
            paraDic.Add("loadId", loadId);


            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_FILE_UPLOAD);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LOAD_ID", loadId);
                _daoImpl.AddRange(cmd, parms);
                // Deleting a LOAD_ID that is not present completes silently, since the
                // affected-row count is not checked.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsFileUploadDaoSql.deleteMcsFileUploadDto()-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "]:" + e.Message);
                throw new Exception("Exception in McsFileUploadDaoSql.deleteMcsFileUploadDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsFileUploadDaoSql.deleteMcsFileUploadDto()");
        }

        /// <summary>
        /// Static field initializers run once, when the class is initialized, so the schema prefix
        /// taken from SCHEMA_TRANS is fixed at that point. The verbatim @ string keeps the line
        /// breaks inside the SQL text, which the database treats as whitespace.
        /// </summary>
        private static string SQL_INSERT_MCS_FILE_UPLOAD = "Insert into " + SCHEMA_TRANS + @".MCS_FILE_UPLOAD
                   (CREATE_TS,
                    CREATE_USERID,
                    END_TS,
                    FILE_NM,
                    FILE_PATH,
                    FILE_STAT_IND,
                    LAST_UPD_TS,
                    LAST_UPD_USERID,
                    LOAD_DT,
                    LOAD_ID,
                    LOG_FILE_PATH,
                    OFFICE_ID,
                    UPLOAD_CD,SUPPORT_USERID,WORKSTATION_ID)
                   values
                   (@CREATE_TS,@CREATE_USERID,@END_TS,@FILE_NM,@FILE_PATH,@FILE_STAT_IND,@LAST_UPD_TS,@LAST_UPD_USERID,@LOAD_DT,@LOAD_ID,@LOG_FILE_PATH,@OFFICE_ID,@UPLOAD_CD,@SUPPORT_USERID,@WORKSTATION_ID)";
        /// <summary>
        /// The select returns every column, and rsToDto picks out the fifteen it needs by column
        /// name.
        /// </summary>
        private static string SQL_GET_MCS_FILE_UPLOAD = "Select * from " + SCHEMA_TRANS + @".MCS_FILE_UPLOAD
                   where LOAD_ID =@LOAD_ID";
        /// <summary>
        /// The SET list names fourteen columns and the WHERE clause names the fifteenth, LOAD_ID,
        /// which is why the update binds fifteen parameters like the insert.
        /// </summary>
        private static string SQL_UPDATE_MCS_FILE_UPLOAD = "Update " + SCHEMA_TRANS + @".MCS_FILE_UPLOAD
                   set CREATE_TS =@CREATE_TS,
                       CREATE_USERID =@CREATE_USERID,
                       END_TS =@END_TS,
                       FILE_NM =@FILE_NM,
                       FILE_PATH =@FILE_PATH,
                       FILE_STAT_IND =@FILE_STAT_IND,
                       LAST_UPD_TS =@LAST_UPD_TS,
                       LAST_UPD_USERID =@LAST_UPD_USERID,
                       LOAD_DT =@LOAD_DT,
                       LOG_FILE_PATH =@LOG_FILE_PATH,
                       OFFICE_ID =@OFFICE_ID,
                       UPLOAD_CD =@UPLOAD_CD,SUPPORT_USERID=@SUPPORT_USERID,WORKSTATION_ID=@WORKSTATION_ID
                   where LOAD_ID =@LOAD_ID
        ";
        /// <summary>
        /// The delete is limited to a single LOAD_ID; a null key binds a null parameter, and under
        /// standard SQL a comparison with NULL matches no row.
        /// </summary>
        private static string SQL_DELETE_MCS_FILE_UPLOAD = "Delete from " + SCHEMA_TRANS + @".MCS_FILE_UPLOAD
                   where LOAD_ID =@LOAD_ID";

        /// <summary>
        /// Maps the reader's current row, so the caller must already have called Read and received
        /// true. It returns null only when the reader itself is null; otherwise every one of the
        /// fifteen fields is set, and how a database NULL becomes a DTO value depends on the IDao
        /// getters.
        /// </summary>
        private McsFileUploadDto rsToDto(IDataReader reader)
        {
            McsFileUploadDto mcsFileUploadDto = null;
            if (reader != null)
            {
                mcsFileUploadDto = new McsFileUploadDto();

                // The four timestamp and date columns are read with getDateTimeValue, and the
                // other eleven are read as strings, so the DTO property types must stay in step
                // with these getters.
                mcsFileUploadDto.CreateTs = _daoImpl.getDateTimeValue(reader, "CREATE_TS");
                mcsFileUploadDto.CreateUserid = _daoImpl.getStringValue(reader, "CREATE_USERID");
                mcsFileUploadDto.EndTs = _daoImpl.getDateTimeValue(reader, "END_TS");
                mcsFileUploadDto.FileNm = _daoImpl.getStringValue(reader, "FILE_NM");
                mcsFileUploadDto.FilePath = _daoImpl.getStringValue(reader, "FILE_PATH");
                mcsFileUploadDto.FileStatInd = _daoImpl.getStringValue(reader, "FILE_STAT_IND");
                mcsFileUploadDto.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
                mcsFileUploadDto.LastUpdUserid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
                mcsFileUploadDto.LoadDt = _daoImpl.getDateTimeValue(reader, "LOAD_DT");
                mcsFileUploadDto.LoadId = _daoImpl.getStringValue(reader, "LOAD_ID");
                mcsFileUploadDto.LogFilePath = _daoImpl.getStringValue(reader, "LOG_FILE_PATH");
                mcsFileUploadDto.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_ID");
                mcsFileUploadDto.UploadCd = _daoImpl.getStringValue(reader, "UPLOAD_CD");
                mcsFileUploadDto.SupportUserId = _daoImpl.getStringValue(reader, "SUPPORT_USERID");
                mcsFileUploadDto.WorkStationId = _daoImpl.getStringValue(reader, "WORKSTATION_ID");
            }
            // The DTO is built new for each call and is not cached, so changing it does not affect
            // later reads.
            return mcsFileUploadDto;
        }
    }
}
